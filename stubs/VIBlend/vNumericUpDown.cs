// Stand-in for the VIBlend WinForms controls library, written for this project: vNumericUpDown, a
// standard NumericUpDown that takes whole numbers and clamps values outside its range instead of
// throwing.
namespace VIBlend.WinForms.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class vNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// The value; one below Minimum or above Maximum is set to that bound.
        /// </summary>
        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, value)); }
        }

        public new int Minimum
        {
            get { return (int)base.Minimum; }
            set { base.Minimum = value; }
        }

        public new int Maximum
        {
            get { return (int)base.Maximum; }
            set { base.Maximum = value; }
        }

        public int MaxLength { get; set; }

        public bool DropDownArrowBackgroundEnabled { get; set; }

        public bool EnableBorderHighlight { get; set; }

        public Color OverrideBackColor { get; set; }

        public Color OverrideBorderColor { get; set; }

        public Font OverrideFont { get; set; }

        public Color OverrideForeColor { get; set; }

        public bool UseThemeForeColor { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }
}
