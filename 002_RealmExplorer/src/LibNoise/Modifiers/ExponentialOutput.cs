namespace LibNoise.Modifiers
{
    /// <summary>
    /// Bends its source value, taken as -1..1, by an exponent: above 1 the low values are spread
    /// and the high ones pressed together.
    /// </summary>
    public class ExponentialOutput : IModule
    {
        private readonly IModule SourceModule;

        private readonly double Exponent;

        public ExponentialOutput(IModule SourceModule, double Exponent)
        {
            this.SourceModule = SourceModule;
            this.Exponent = Exponent;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            double Value = SourceModule.GetValue(x, y, z, Modules);
            return System.Math.Pow(System.Math.Abs((Value + 1.0) * 0.5), Exponent) * 2.0 - 1.0;
        }
    }
}
