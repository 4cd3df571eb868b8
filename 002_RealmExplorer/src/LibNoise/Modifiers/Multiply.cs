/*
 * Multiplies the values two source modules give at the same position, after appending its
 * NameHashcode to the builder when one is passed.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Product of two modules.
    /// </summary>
    public class Multiply : IModule
    {
        private readonly IModule SourceModule1;
        private readonly IModule SourceModule2;

        public Multiply(IModule SourceModule1, IModule SourceModule2)
        {
            this.SourceModule1 = SourceModule1;
            this.SourceModule2 = SourceModule2;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            // The left operand is sampled first, so the first source's entries come before the
            // second's in the builder.
            return SourceModule1.GetValue(x, y, z, Modules) * SourceModule2.GetValue(x, y, z, Modules);
        }
    }
}
