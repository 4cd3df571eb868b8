namespace LibNoise
{
    /// <summary>
    /// Billow noise with the cheaper cubic curve between lattice points.
    /// </summary>
    public class FastBillow : Billow
    {
        public FastBillow()
        {
            Fast = true;
        }
    }
}
