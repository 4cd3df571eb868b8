namespace LibNoise
{
    /// <summary>
    /// Turbulence whose distortion uses the faster noise.
    /// </summary>
    public class FastTurbulence : Turbulence
    {
        public FastTurbulence(IModule SourceModule)
            : base(SourceModule, true)
        {
        }
    }
}
