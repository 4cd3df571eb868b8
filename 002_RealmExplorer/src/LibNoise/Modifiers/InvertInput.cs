/*
 * Samples its source at the point mirrored through the origin, so (2, -1, 0.5) reads the source at
 * (-2, 1, -0.5). Names still reach the builder.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Samples its source at the opposite position.
    /// </summary>
    public class InvertInput : IModule
    {
        private readonly IModule SourceModule;

        public InvertInput(IModule SourceModule)
        {
            this.SourceModule = SourceModule;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            return SourceModule.GetValue(-x, -y, -z, Modules);
        }
    }
}
