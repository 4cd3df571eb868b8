namespace LibNoise
{
    /// <summary>
    /// Ridged multifractal noise with the cheaper cubic curve between lattice points.
    /// </summary>
    public class FastRidgedMultifractal : RidgedMultifractal
    {
        public FastRidgedMultifractal()
        {
            Fast = true;
        }
    }
}
