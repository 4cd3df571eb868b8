namespace LibNoise.Modifiers
{
    /// <summary>
    /// The larger value of two modules. Only the module whose value is taken reports its biome names.
    /// </summary>
    public class LargerOutput : IModule
    {
        private readonly IModule SourceModule1;
        private readonly IModule SourceModule2;

        public LargerOutput(IModule SourceModule1, IModule SourceModule2)
        {
            this.SourceModule1 = SourceModule1;
            this.SourceModule2 = SourceModule2;
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            int Start = Modules != null ? Modules.Test.Count : 0;
            double Value1 = SourceModule1.GetValue(x, y, z, Modules);
            double Value2 = SourceModule2.GetValue(x, y, z, null);

            if (Value1 >= Value2)
                return Value1;

            // The second one is taken: drop what the first one reported, then sample the second
            // one again to report its own names.
            if (Modules == null)
                return Value2;
            Modules.RemoveToEnd(Start);
            return SourceModule2.GetValue(x, y, z, Modules);
        }
    }
}
