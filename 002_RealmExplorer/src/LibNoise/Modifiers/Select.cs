namespace LibNoise.Modifiers
{
    /// <summary>
    /// Takes the second source where the control value lies within the bounds, the first one
    /// elsewhere; within EdgeFalloff of a bound the two are mixed. Only the sources that are taken
    /// are sampled with the builder, so only their biome names are reported; the control reports
    /// none.
    /// </summary>
    public class Select : IModule
    {
        private readonly IModule ControlModule;
        private readonly IModule SourceModule1;
        private readonly IModule SourceModule2;

        private double LowerBound = -1.0;
        private double UpperBound = 1.0;
        private double Falloff = 0.0;

        public Select(IModule ControlModule, IModule SourceModule1, IModule SourceModule2)
        {
            this.ControlModule = ControlModule;
            this.SourceModule1 = SourceModule1;
            this.SourceModule2 = SourceModule2;
        }

        public void SetBounds(double LowerBound, double UpperBound)
        {
            this.LowerBound = LowerBound;
            this.UpperBound = UpperBound;
            EdgeFalloff = Falloff;
        }

        /// <summary>
        /// Half the width of the mixing band around each bound; at most half the distance between
        /// the bounds, so that the two bands do not overlap.
        /// </summary>
        public double EdgeFalloff
        {
            get { return Falloff; }
            set
            {
                double Half = (UpperBound - LowerBound) * 0.5;
                Falloff = value > Half ? Half : value;
            }
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            double Control = ControlModule.GetValue(x, y, z, null);

            if (Falloff > 0.0)
            {
                if (Control > LowerBound - Falloff && Control < LowerBound + Falloff)
                {
                    double Alpha = SCurve3((Control - (LowerBound - Falloff)) / (2.0 * Falloff));
                    return LinearInterpolate(SourceModule1.GetValue(x, y, z, Modules), SourceModule2.GetValue(x, y, z, Modules), Alpha);
                }

                if (Control > UpperBound - Falloff && Control < UpperBound + Falloff)
                {
                    double Alpha = SCurve3((Control - (UpperBound - Falloff)) / (2.0 * Falloff));
                    return LinearInterpolate(SourceModule2.GetValue(x, y, z, Modules), SourceModule1.GetValue(x, y, z, Modules), Alpha);
                }
            }

            if (Control < LowerBound || Control > UpperBound)
                return SourceModule1.GetValue(x, y, z, Modules);

            return SourceModule2.GetValue(x, y, z, Modules);
        }
    }
}
