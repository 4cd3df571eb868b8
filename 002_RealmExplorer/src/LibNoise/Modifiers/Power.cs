/*
 * Raises the first source's value at a position to the power of the second source's value there,
 * appending its NameHashcode first.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// The first module raised to the power of the second.
    /// </summary>
    public class Power : IModule
    {
        private readonly IModule SourceModule1;
        private readonly IModule SourceModule2;

        public Power(IModule SourceModule1, IModule SourceModule2)
        {
            this.SourceModule1 = SourceModule1;
            this.SourceModule2 = SourceModule2;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            // Math.Pow gives NaN for a negative base with a fractional exponent, e.g. Pow(-0.5,
            // 0.5), and infinity for Pow(0, -1).
            return System.Math.Pow(SourceModule1.GetValue(x, y, z, Modules), SourceModule2.GetValue(x, y, z, Modules));
        }
    }
}
