/*
 * Samples depend only on the distance from the origin after scaling by Frequency, so the pattern
 * repeats every 1/Frequency units outward.
 */
namespace LibNoise
{
    /// <summary>
    /// Concentric spherical shells around the origin: 1 on each shell, -1 half way between two.
    /// </summary>
    public class Spheres : IModule
    {
        public double Frequency { get; set; }

        public Spheres()
        {
            Frequency = 1.0;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            x *= Frequency;
            y *= Frequency;
            z *= Frequency;

            double Distance = System.Math.Sqrt(x * x + y * y + z * z);
            double Inside = Distance - System.Math.Floor(Distance);
            // Nearest is the distance to the closest shell, from 0 to 0.5: at Distance 2.3, Inside
            // is 0.3, Nearest is 0.3, and the result is 1 - 1.2 = -0.2.
            double Nearest = System.Math.Min(Inside, 1.0 - Inside);

            return 1.0 - Nearest * 4.0;
        }
    }
}
