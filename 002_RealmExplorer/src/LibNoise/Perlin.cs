namespace LibNoise
{
    /// <summary>
    /// Fractal gradient noise: OctaveCount layers of coherent noise, each Lacunarity times the frequency and Persistence times the amplitude of the one before.
    /// </summary>
    public class Perlin : IModule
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

        public Perlin()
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
                Value += Signal * Amplitude;

                x *= Lacunarity;
                y *= Lacunarity;
                z *= Lacunarity;
                Amplitude *= Persistence;
            }

            return Value;
        }
    }
}
