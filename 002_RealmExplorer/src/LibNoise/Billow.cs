namespace LibNoise
{
    /// <summary>
    /// Fractal noise of folded (absolute) gradient noise: billowing, cloud-like hills.
    /// </summary>
    public class Billow : IModule
    {
        public double Frequency { get; set; }
        public double Lacunarity { get; set; }
        public double Persistence { get; set; }
        public int OctaveCount { get; set; }
        public int Seed { get; set; }

        /// <summary>
        /// Set by the Fast variant: the cheaper cubic curve between lattice points.
        /// </summary>
        protected bool Fast;

        public Billow()
        {
            Frequency = 1.0;
            Lacunarity = 2.0;
            Persistence = 0.5;
            OctaveCount = 6;
            Seed = 0;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            double Value = 0.0;
            double Amplitude = 1.0;

            x *= Frequency;
            y *= Frequency;
            z *= Frequency;

            for (int Octave = 0; Octave < OctaveCount; Octave++)
            {
                double Signal = GradientCoherentNoise(x, y, z, Seed + Octave, Fast);
                // Folded: valleys where the noise crosses 0, round hills elsewhere.
                Signal = 2.0 * System.Math.Abs(Signal) - 1.0;
                Value += Signal * Amplitude;

                x *= Lacunarity;
                y *= Lacunarity;
                z *= Lacunarity;
                Amplitude *= Persistence;
            }

            return Value + 0.5;
        }
    }
}
