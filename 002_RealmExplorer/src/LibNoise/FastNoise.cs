namespace LibNoise
{
    /// <summary>
    /// Perlin noise with the cheaper cubic curve between lattice points.
    /// </summary>
    public class FastNoise : Perlin
    {
        public FastNoise()
        {
            Fast = true;
        }
    }
}
