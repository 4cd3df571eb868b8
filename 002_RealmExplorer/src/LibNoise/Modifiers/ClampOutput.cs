/*
 * Limits one source module's value to a range that can be changed after construction, unlike the
 * source.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Its source value kept between a lower and an upper bound.
    /// </summary>
    public class ClampOutput : IModule
    {
        private readonly IModule SourceModule;

        /// <summary>
        /// These defaults of -1..1 hold until SetBounds is called.
        /// </summary>
        private double LowerBound = -1.0;
        private double UpperBound = 1.0;

        public ClampOutput(IModule SourceModule)
        {
            this.SourceModule = SourceModule;
        }

        public void SetBounds(double LowerBound, double UpperBound)
        {
            this.LowerBound = LowerBound;
            this.UpperBound = UpperBound;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            double Value = SourceModule.GetValue(x, y, z, Modules);
            // With the bounds at -1..1, a source value of 1.4 returns 1, -2 returns -1 and 0.3
            // comes back unchanged.
            if (Value < LowerBound)
                return LowerBound;
            if (Value > UpperBound)
                return UpperBound;
            return Value;
        }
    }
}
