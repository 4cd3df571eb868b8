/*
 * Stretches or shrinks a source's features by multiplying each input coordinate by its own fixed
 * factor before sampling it.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Samples its source at the position scaled on each axis.
    /// </summary>
    public class ScaleInput : IModule
    {
        private readonly IModule SourceModule;

        private readonly double X;
        private readonly double Y;
        private readonly double Z;

        public ScaleInput(IModule SourceModule, double X, double Y, double Z)
        {
            this.SourceModule = SourceModule;
            this.X = X;
            this.Y = Y;
            this.Z = Z;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            // With X = 2 the source is read at twice x, so its features become half as wide along
            // x; a factor of 0 reads the source at 0 on that axis.
            return SourceModule.GetValue(x * X, y * Y, z * Z, Modules);
        }
    }
}
