/*
 * Wraps one noise module and rescales its value, appending its own name to the builder before the
 * source appends any.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Its source value plus Bias, times Scale (Bias 1 and Scale 0.5 map -1..1 onto 0..1).
    /// </summary>
    public class BiasScaleOutput : IModule
    {
        private readonly IModule SourceModule;

        public double Scale { get; set; }
        public double Bias { get; set; }

        public BiasScaleOutput(IModule SourceModule)
        {
            this.SourceModule = SourceModule;
            // With these defaults the source value passes through unchanged until Bias or Scale is
            // set.
            Scale = 1.0;
            Bias = 0.0;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            // Bias is added before scaling, so it is in source units: source 0.2, Bias 1, Scale
            // 0.5 gives (0.2 + 1) * 0.5 = 0.6.
            return (SourceModule.GetValue(x, y, z, Modules) + Bias) * Scale;
        }
    }
}
