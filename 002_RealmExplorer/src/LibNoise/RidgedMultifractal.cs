namespace LibNoise
{
    /// <summary>
    /// Ridged multifractal noise: sharp mountain ridges and valleys.
    /// </summary>
    public class RidgedMultifractal : IModule
    {
        public double Frequency { get; set; }
        public double Lacunarity { get; set; }
        public int OctaveCount { get; set; }
        public int Seed { get; set; }

        /// <summary>
        /// Set by the Fast variant: the cheaper cubic curve between lattice points.
        /// </summary>
        protected bool Fast;

        public RidgedMultifractal()
        {
            Frequency = 1.0;
            Lacunarity = 2.0;
            OctaveCount = 6;
            Seed = 0;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            const double Offset = 1.0;
            const double Gain = 2.0;

            double Value = 0.0;
            double Weight = 1.0;
            double SpectralWeight = 1.0;

            x *= Frequency;
            y *= Frequency;
            z *= Frequency;

            for (int Octave = 0; Octave < OctaveCount; Octave++)
            {
                // Sharp ridges where the noise crosses 0; each octave is weighted by the one
                // before, so the detail gathers on the ridges.
                double Signal = Offset - System.Math.Abs(GradientCoherentNoise(x, y, z, Seed + Octave, Fast));
                Signal *= Signal * Weight;

                Weight = Signal * Gain;
                if (Weight > 1.0)
                    Weight = 1.0;
                else if (Weight < 0.0)
                    Weight = 0.0;

                Value += Signal * SpectralWeight;

                x *= Lacunarity;
                y *= Lacunarity;
                z *= Lacunarity;
                SpectralWeight /= Lacunarity;
            }

            return Value * 1.25 - 1.0;
        }
    }
}
