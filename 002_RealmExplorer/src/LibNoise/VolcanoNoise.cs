namespace LibNoise
{
    /// <summary>
    /// Volcano cones on a regular lattice of the xz plane, each with a crater at its top and lava
    /// rivers down its sides. The value is -1 on the plain and up to 1 at the crater rim. A sample
    /// in a crater also reports the name + "center", one in a river the name + "river".
    /// </summary>
    public class VolcanoNoise : IModule
    {
        /// <summary>
        /// Rivers running down each volcano.
        /// </summary>
        private const int RiverCount = 4;

        private int CenterHashcode;
        private int RiverHashcode;

        /// <summary>
        /// Distance between the centres of two neighbouring volcanoes.
        /// </summary>
        public double Lacunarity { get; set; }

        /// <summary>
        /// Radius of a cone, as a part of half the distance between the centres.
        /// </summary>
        public double Persistence { get; set; }

        /// <summary>
        /// The value falls by y times YFrequency, so that sampled in 3D the volcano is solid where
        /// the value is above 0.
        /// </summary>
        public double YFrequency { get; set; }

        /// <summary>
        /// Radius of the crater, as a part of the cone radius.
        /// </summary>
        public double CraterSize { get; set; }

        /// <summary>
        /// Depth of the crater below its rim (the rivers are half as deep), in cone heights.
        /// </summary>
        public double CraterHeight { get; set; }

        public VolcanoNoise()
        {
            Lacunarity = 2.0;
            Persistence = 0.5;
            YFrequency = 1.0;
            CraterSize = 0.1;
            CraterHeight = 0.1;
        }

        public override void SetName(string Name)
        {
            base.SetName(Name);
            CenterHashcode = (Name + "center").GetHashCode();
            RiverHashcode = (Name + "river").GetHashCode();
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            int CellX = Floor(x / Lacunarity + 0.5);
            int CellZ = Floor(z / Lacunarity + 0.5);
            double dx = x - CellX * Lacunarity;
            double dz = z - CellZ * Lacunarity;

            double Radius = Persistence * Lacunarity * 0.5;
            // 0 at the centre, 1 at the foot of the cone.
            double t = System.Math.Sqrt(dx * dx + dz * dz) / Radius;

            // Height over the plain, 0..1.
            double Height;
            if (t >= 1.0)
                Height = 0.0;
            else if (t < CraterSize)
            {
                Height = 1.0 - CraterSize - CraterHeight * (1.0 - t / CraterSize);
                if (Modules != null && NameHashcode != 0)
                    Modules.Append(CenterHashcode);
            }
            else
            {
                Height = 1.0 - t;

                // The rivers run along RiverCount directions, turned at random for each volcano.
                double Turn = System.Math.Atan2(dz, dx) / (2.0 * System.Math.PI) * RiverCount + UnitNoise(CellX, 0, CellZ, 0);
                double Across = System.Math.Abs(Turn - System.Math.Round(Turn)) * (2.0 * System.Math.PI / RiverCount) * t * Radius;
                double Width = CraterSize * Radius * 0.5;
                if (Across < Width)
                {
                    Height -= CraterHeight * 0.5 * (1.0 - Across / Width);
                    if (Modules != null && NameHashcode != 0)
                        Modules.Append(RiverHashcode);
                }
            }

            return Height * 2.0 - 1.0 - y * YFrequency;
        }
    }
}
