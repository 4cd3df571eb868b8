/*
 * Applies a linear map, value times Scale plus Bias, to one source module's output.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Its source value times Scale, plus Bias.
    /// </summary>
    public class ScaleBiasOutput : IModule
    {
        private readonly IModule SourceModule;

        public double Scale { get; set; }
        public double Bias { get; set; }

        /// <summary>
        /// Scale 1 and Bias 0 leave the source unchanged until the properties are set.
        /// </summary>
        public ScaleBiasOutput(IModule SourceModule)
        {
            this.SourceModule = SourceModule;
            Scale = 1.0;
            Bias = 0.0;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            // Example: source 0.4, Scale 2, Bias -1 gives 0.4 * 2 - 1 = -0.2.
            return SourceModule.GetValue(x, y, z, Modules) * Scale + Bias;
        }
    }
}
