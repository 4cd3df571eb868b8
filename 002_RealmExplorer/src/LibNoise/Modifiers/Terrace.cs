using System.Collections.Generic;

namespace LibNoise.Modifiers
{
    /// <summary>
    /// Maps its source value onto terraces: each control point (in ascending order) is a flat
    /// step, and between two points the value climbs along a curve, steep near the upper point
    /// (near the lower one with InvertTerraces). Below the first point it gives the first, above
    /// the last the last. With no control points the source passes unchanged.
    /// </summary>
    public class Terrace : IModule
    {
        private readonly IModule SourceModule;

        /// <summary>
        /// The list is kept, not copied: later changes to it apply.
        /// </summary>
        public List<float> ControlPoints { get; set; }

        public bool InvertTerraces { get; set; }

        public Terrace(IModule SourceModule)
        {
            this.SourceModule = SourceModule;
            ControlPoints = new List<float>();
        }

        public override double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            if (Modules != null)
                Modules.Append(NameHashcode);

            double Value = SourceModule.GetValue(x, y, z, Modules);

            List<float> Points = ControlPoints;
            if (Points == null || Points.Count == 0)
                return Value;

            int Upper = 0;
            while (Upper < Points.Count && Points[Upper] < Value)
                Upper++;

            if (Upper == 0)
                return Points[0];
            if (Upper == Points.Count)
                return Points[Points.Count - 1];

            double Low = Points[Upper - 1];
            double High = Points[Upper];
            if (High <= Low)
                return High;

            double Alpha = (Value - Low) / (High - Low);
            if (InvertTerraces)
            {
                Alpha = 1.0 - Alpha;
                double Swap = Low;
                Low = High;
                High = Swap;
            }

            return LinearInterpolate(Low, High, Alpha * Alpha);
        }
    }
}
