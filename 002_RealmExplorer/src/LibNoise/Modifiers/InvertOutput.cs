/*
 * Negates its source's value at the same point, so a source value of 0.7 becomes -0.7. The builder
 * passes through unchanged.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// The opposite of its source value.
    /// </summary>
    public class InvertOutput : IModule
    {
        private readonly IModule SourceModule;

        public InvertOutput(IModule SourceModule)
        {
            this.SourceModule = SourceModule;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            return -SourceModule.GetValue(x, y, z, Modules);
        }
    }
}
