using System.Collections.Generic;

namespace LibNoise.Modifiers
{
    /// <summary>
    /// Takes the module of the first entry whose range holds the control value (0 where none
    /// does, or where that entry has no module). Only that module is sampled with the builder, so
    /// only its biome names are reported; the control reports none.
    /// </summary>
    public class NoiseSelecter : IModule
    {
        private readonly IModule ControlModule;
        private readonly List<NoiseNameValues> Noises;

        public NoiseSelecter(IModule ControlModule, List<NoiseNameValues> Noises)
        {
            this.ControlModule = ControlModule;
            this.Noises = Noises;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            double Control = ControlModule.GetValue(x, y, z, null);

            for (int i = 0; i < Noises.Count; i++)
            {
                if (Noises[i].Contains(Control))
                    return Noises[i].Module != null ? Noises[i].Module.GetValue(x, y, z, Modules) : 0.0;
            }

            return 0.0;
        }
    }
}
