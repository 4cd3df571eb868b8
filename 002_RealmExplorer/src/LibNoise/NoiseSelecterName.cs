using System.Collections.Generic;

namespace LibNoise
{
    /// <summary>
    /// Passes its source through unchanged and reports, as a biome, the name of the first entry
    /// whose range holds the source value.
    /// </summary>
    public class NoiseSelecterName : IModule
    {
        private readonly IModule SourceModule;
        private readonly List<NoiseNameValues> Names;

        public NoiseSelecterName(IModule SourceModule, List<NoiseNameValues> Names)
        {
            this.SourceModule = SourceModule;
            this.Names = Names;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            double Value = SourceModule.GetValue(x, y, z, Modules);

            if (Modules != null)
            {
                Modules.Append(NameHashcode);

                if (Names != null)
                {
                    for (int i = 0; i < Names.Count; i++)
                    {
                        if (Names[i].Contains(Value))
                        {
                            Modules.Append(Names[i].Name.GetHashCode());
                            break;
                        }
                    }
                }
            }

            return Value;
        }
    }
}
