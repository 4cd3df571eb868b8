namespace LibNoise.Modifiers
{
    /// <summary>
    /// Mix of two modules weighted by a control module: control -1 (or below) gives the first one,
    /// 1 (or above) the second one. A source with no weight is not sampled and reports nothing; the
    /// control never reports.
    /// </summary>
    public class Blend : IModule
    {
        private readonly IModule SourceModule1;
        private readonly IModule SourceModule2;
        private readonly IModule WeightModule;

        public Blend(IModule SourceModule1, IModule SourceModule2, IModule WeightModule)
        {
            this.SourceModule1 = SourceModule1;
            this.SourceModule2 = SourceModule2;
            this.WeightModule = WeightModule;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            double Alpha = (WeightModule.GetValue(x, y, z, null) + 1.0) * 0.5;

            if (Alpha <= 0.0)
                return SourceModule1.GetValue(x, y, z, Modules);
            if (Alpha >= 1.0)
                return SourceModule2.GetValue(x, y, z, Modules);

            return LinearInterpolate(SourceModule1.GetValue(x, y, z, Modules), SourceModule2.GetValue(x, y, z, Modules), Alpha);
        }
    }
}
