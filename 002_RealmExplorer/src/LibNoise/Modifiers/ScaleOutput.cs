/*
 * Multiplies one source module's value by a fixed factor set at construction.
 */
namespace LibNoise.Modifiers
{
    /// <summary>
    /// Its source value times a scale.
    /// </summary>
    public class ScaleOutput : IModule
    {
        private readonly IModule SourceModule;

        private readonly double Scale;

        public ScaleOutput(IModule SourceModule, double Scale)
        {
            this.SourceModule = SourceModule;
            this.Scale = Scale;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            // Example: source 0.5 with Scale 3 gives 1.5; a negative Scale flips the sign of every
            // value.
            return SourceModule.GetValue(x, y, z, Modules) * Scale;
        }
    }
}
