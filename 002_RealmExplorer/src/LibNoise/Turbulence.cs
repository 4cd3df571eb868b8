namespace LibNoise
{
    /// <summary>
    /// Moves the input positions of its source by fractal noise, twisting its features.
    /// </summary>
    public class Turbulence : IModule
    {
        private readonly Perlin DistortX;
        private readonly Perlin DistortY;
        private readonly Perlin DistortZ;

        private readonly IModule SourceModule;

        /// <summary>
        /// How far, in input units, the positions are moved (about).
        /// </summary>
        private const double Power = 1.0;

        public Turbulence(IModule SourceModule)
            : this(SourceModule, false)
        {
        }

        /// <summary>
        /// Fast distorts with the faster noise.
        /// </summary>
        protected Turbulence(IModule SourceModule, bool Fast)
        {
            this.SourceModule = SourceModule;
            DistortX = Fast ? new FastNoise() : new Perlin();
            DistortY = Fast ? new FastNoise() : new Perlin();
            DistortZ = Fast ? new FastNoise() : new Perlin();
            Frequency = 1.0;
            Seed = 0;
            DistortX.OctaveCount = DistortY.OctaveCount = DistortZ.OctaveCount = 3;
        }

        /// <summary>
        /// Frequency of the distortion.
        /// </summary>
        public double Frequency
        {
            get { return DistortX.Frequency; }
            set { DistortX.Frequency = DistortY.Frequency = DistortZ.Frequency = value; }
        }

        public int Seed
        {
            get { return DistortX.Seed; }
            set
            {
                DistortX.Seed = value;
                DistortY.Seed = value + 1;
                DistortZ.Seed = value + 2;
            }
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            // The three distortions are sampled at offset positions, so they do not move together.
            double dx = x + DistortX.GetValue(x + 0.1894, y + 0.9937, z + 0.4781, null) * Power;
            double dy = y + DistortY.GetValue(x + 0.6402, y + 0.2167, z + 0.8553, null) * Power;
            double dz = z + DistortZ.GetValue(x + 0.3321, y + 0.5709, z + 0.0486, null) * Power;

            return SourceModule.GetValue(dx, dy, dz, Modules);
        }
    }
}
