/*
 * Shifts one source module's value by a fixed bias set at construction. For example, a source
 * value of 0.3 with Bias -0.5 gives -0.2, and the builder passes through unchanged.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Its source value plus a bias.
    /// </summary>
    public class BiasOutput : IModule
    {
        private readonly IModule SourceModule;

        private readonly double Bias;

        public BiasOutput(IModule SourceModule, double Bias)
        {
            this.SourceModule = SourceModule;
            this.Bias = Bias;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            return SourceModule.GetValue(x, y, z, Modules) + Bias;
        }
    }
}
