// Stand-in for the VIBlend WinForms controls library, written for this project: vProgressBar and
// vCircularProgressBar, self-drawn controls (unlike ProgressBar they take a transparent back colour).
namespace VIBlend.WinForms.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    /// <summary>
    /// Shared range logic: Value stays between Minimum and Maximum.
    /// </summary>
    public abstract class vProgressControl : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;

        protected vProgressControl()
        {
            this.SetStyle(
                ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw,
                true);
        }

        public int Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; this.maximum = Math.Max(this.maximum, value); this.Value = this.value; }
        }

        public int Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; this.minimum = Math.Min(this.minimum, value); this.Value = this.value; }
        }

        /// <summary>
        /// The progress; a value outside the range is set to the nearest bound.
        /// </summary>
        public int Value
        {
            get { return this.value; }
            set { this.value = Math.Max(this.minimum, Math.Min(this.maximum, value)); this.Invalidate(); }
        }

        public VIBLEND_THEME VIBlendTheme { get; set; }

        /// <summary>
        /// How much of the range is done, from 0 to 1.
        /// </summary>
        protected float Fraction
        {
            get { return this.maximum == this.minimum ? 0f : (float)(this.value - this.minimum) / (this.maximum - this.minimum); }
        }
    }

    /// <summary>
    /// A horizontal bar filled from the left.
    /// </summary>
    public class vProgressBar : vProgressControl
    {
        public byte RoundedCornersMask { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            int filled = (int)(bounds.Width * this.Fraction);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, 1, 1, Math.Max(0, filled - 1), Math.Max(0, bounds.Height - 1));
            e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
        }
    }

    /// <summary>
    /// A ring of indicators, as many of them lit as the progress covers.
    /// </summary>
    public class vCircularProgressBar : vProgressControl
    {
        public vCircularProgressBar()
        {
            this.IndicatorsCount = 8;
        }

        public bool AllowAnimations { get; set; }

        public int IndicatorsCount { get; set; }

        public bool UseThemeBackground { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int count = Math.Max(1, this.IndicatorsCount);
            float size = Math.Min(this.Width, this.Height);
            float dot = size / 6f;
            float radius = (size - dot) / 2f;
            int lit = (int)Math.Round(count * this.Fraction);
            for (int i = 0; i < count; i++)
            {
                double angle = (2 * Math.PI * i / count) - (Math.PI / 2);
                float x = (this.Width / 2f) + (float)(radius * Math.Cos(angle)) - (dot / 2f);
                float y = (this.Height / 2f) + (float)(radius * Math.Sin(angle)) - (dot / 2f);
                e.Graphics.FillEllipse(i < lit ? SystemBrushes.Highlight : SystemBrushes.ControlDark, x, y, dot, dot);
            }
        }
    }
}
