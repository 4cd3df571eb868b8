namespace LibNoise
{
    /// <summary>
    /// Perlin noise with the cheaper cubic curve between lattice points.
    /// </summary>
    public class FastNoise : IModule
    {
        public double Frequency { get; set; }
        public double Lacunarity { get; set; }
        public double Persistence { get; set; }
        public int OctaveCount { get; set; }
        public int Seed { get; set; }

        public FastNoise()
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
                double Signal = GradientCoherentNoise(x, y, z, Seed + Octave, true);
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
