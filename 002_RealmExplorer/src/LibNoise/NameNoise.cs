namespace LibNoise
{
    /// <summary>
    /// Carries only a name: the value is 0 everywhere, and every sample reports the name, so a
    /// preset can mark an area as a biome without changing its height.
    /// </summary>
    public class NameNoise : IModule
    {
        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            return 0.0;
        }
    }
}
