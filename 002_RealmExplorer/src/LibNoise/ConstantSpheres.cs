namespace LibNoise
{
    /// <summary>
    /// Spheres of one size on a regular lattice, without randomness: 1 at each centre, falling to
    /// -1 at the radius, -1 between the spheres.
    /// </summary>
    public class ConstantSpheres : IModule
    {
        /// <summary>
        /// Distance between the centres of two neighbouring spheres.
        /// </summary>
        public double Lacunarity { get; set; }

        /// <summary>
        /// Radius, as a part of half the distance between the centres (1: the spheres touch).
        /// </summary>
        public double Persistence { get; set; }

        /// <summary>
        /// Scale of y before the lattice is applied: above 1 the spheres are flattened.
        /// </summary>
        public double YFrequency { get; set; }

        public ConstantSpheres()
        {
            Lacunarity = 2.0;
            Persistence = 0.5;
            YFrequency = 1.0;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            y *= YFrequency;

            // Offset from the nearest centre.
            double dx = x - Floor(x / Lacunarity + 0.5) * Lacunarity;
            double dy = y - Floor(y / Lacunarity + 0.5) * Lacunarity;
            double dz = z - Floor(z / Lacunarity + 0.5) * Lacunarity;

            double Radius = Persistence * Lacunarity * 0.5;
            double Value = 1.0 - 2.0 * System.Math.Sqrt(dx * dx + dy * dy + dz * dz) / Radius;

            return Value < -1.0 ? -1.0 : Value;
        }
    }
}
