namespace LibNoise
{
    /// <summary>
    /// Base of every module: the shared helpers of coherent noise (lattice hashing, gradient and
    /// value noise, interpolation curves). Written for this project.
    /// </summary>
    public class Math
    {
        private const int XPrime = 1619;
        private const int YPrime = 31337;
        private const int ZPrime = 6971;
        private const int SeedPrime = 1013;

        /// <summary>
        /// The 12 edge directions of a cube, 4 of them twice so that a 4-bit hash picks one.
        /// </summary>
        private static readonly double[] Gradients =
        {
            1, 1, 0,  -1, 1, 0,  1, -1, 0,  -1, -1, 0,
            1, 0, 1,  -1, 0, 1,  1, 0, -1,  -1, 0, -1,
            0, 1, 1,  0, -1, 1,  0, 1, -1,  0, -1, -1,
            1, 1, 0,  -1, 1, 0,  0, -1, 1,  0, -1, -1,
        };

        /// <summary>
        /// Well mixed 32-bit hash of a lattice point and a seed.
        /// </summary>
        protected static uint Hash(int x, int y, int z, int Seed)
        {
            unchecked
            {
                uint h = (uint)(XPrime * x + YPrime * y + ZPrime * z + SeedPrime * Seed);
                h ^= h >> 16;
                h *= 0x7feb352d;
                h ^= h >> 15;
                h *= 0x846ca68b;
                h ^= h >> 16;
                return h;
            }
        }

        /// <summary>
        /// Value of a lattice point, in -1..1.
        /// </summary>
        protected static double ValueNoise(int x, int y, int z, int Seed)
        {
            return 1.0 - Hash(x, y, z, Seed) / 2147483648.0;
        }

        /// <summary>
        /// Value of a lattice point, in 0..1 (excluded).
        /// </summary>
        protected static double UnitNoise(int x, int y, int z, int Seed)
        {
            return Hash(x, y, z, Seed) / 4294967296.0;
        }

        /// <summary>
        /// Dot product of the gradient of lattice point (ix,iy,iz) with the offset to (x,y,z).
        /// </summary>
        protected static double GradientNoise(double x, double y, double z, int ix, int iy, int iz, int Seed)
        {
            int g = (int)(Hash(ix, iy, iz, Seed) & 15) * 3;
            return Gradients[g] * (x - ix) + Gradients[g + 1] * (y - iy) + Gradients[g + 2] * (z - iz);
        }

        /// <summary>
        /// Coherent gradient noise, about -1..1, 0 on every lattice point. Fast uses the cubic
        /// curve between lattice points, otherwise the smoother quintic one.
        /// </summary>
        protected static double GradientCoherentNoise(double x, double y, double z, int Seed, bool Fast)
        {
            int x0 = Floor(x), y0 = Floor(y), z0 = Floor(z);
            int x1 = x0 + 1, y1 = y0 + 1, z1 = z0 + 1;

            double xs = Fast ? SCurve3(x - x0) : SCurve5(x - x0);
            double ys = Fast ? SCurve3(y - y0) : SCurve5(y - y0);
            double zs = Fast ? SCurve3(z - z0) : SCurve5(z - z0);

            double a = LinearInterpolate(GradientNoise(x, y, z, x0, y0, z0, Seed), GradientNoise(x, y, z, x1, y0, z0, Seed), xs);
            double b = LinearInterpolate(GradientNoise(x, y, z, x0, y1, z0, Seed), GradientNoise(x, y, z, x1, y1, z0, Seed), xs);
            double Near = LinearInterpolate(a, b, ys);

            a = LinearInterpolate(GradientNoise(x, y, z, x0, y0, z1, Seed), GradientNoise(x, y, z, x1, y0, z1, Seed), xs);
            b = LinearInterpolate(GradientNoise(x, y, z, x0, y1, z1, Seed), GradientNoise(x, y, z, x1, y1, z1, Seed), xs);
            double Far = LinearInterpolate(a, b, ys);

            return LinearInterpolate(Near, Far, zs);
        }

        protected static int Floor(double Value)
        {
            return Value >= 0 ? (int)Value : (int)Value - ((int)Value == Value ? 0 : 1);
        }

        protected static double LinearInterpolate(double a, double b, double t)
        {
            return a + (b - a) * t;
        }

        /// <summary>
        /// Cubic ease curve: 0 and 1 at the ends, flat slope there.
        /// </summary>
        protected static double SCurve3(double t)
        {
            return t * t * (3.0 - 2.0 * t);
        }

        /// <summary>
        /// Quintic ease curve: 0 and 1 at the ends, flat slope and curvature there.
        /// </summary>
        protected static double SCurve5(double t)
        {
            return t * t * t * (t * (t * 6.0 - 15.0) + 10.0);
        }
    }
}
