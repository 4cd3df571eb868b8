namespace LibNoise
{
    /// <summary>
    /// Cells around seed points (one per lattice cube, placed at random in it): every position
    /// takes the random value, in -1..1, of the cell whose seed point is nearest.
    /// </summary>
    public class Voronoi : IModule
    {
        public double Frequency { get; set; }
        public int Seed { get; set; }

        public Voronoi()
        {
            Frequency = 1.0;
            Seed = 0;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            x *= Frequency;
            y *= Frequency;
            z *= Frequency;

            int xi = Floor(x), yi = Floor(y), zi = Floor(z);

            double MinDistance = double.MaxValue;
            int xn = 0, yn = 0, zn = 0;

            // A seed point lies anywhere in its cube, so the nearest can be two cubes away.
            for (int cz = zi - 2; cz <= zi + 2; cz++)
                for (int cy = yi - 2; cy <= yi + 2; cy++)
                    for (int cx = xi - 2; cx <= xi + 2; cx++)
                    {
                        double px = cx + UnitNoise(cx, cy, cz, Seed) - x;
                        double py = cy + UnitNoise(cx, cy, cz, Seed + 1) - y;
                        double pz = cz + UnitNoise(cx, cy, cz, Seed + 2) - z;
                        double d = px * px + py * py + pz * pz;
                        if (d < MinDistance)
                        {
                            MinDistance = d;
                            xn = cx;
                            yn = cy;
                            zn = cz;
                        }
                    }

            return ValueNoise(xn, yn, zn, Seed + 3);
        }
    }
}
