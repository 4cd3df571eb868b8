// Stand-in for the VIBlend WinForms controls library, written for this project: vTextBox, a
// standard TextBox with the VIBlend look settings kept as plain properties.
namespace VIBlend.WinForms.Controls
{
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class vTextBox : TextBox
    {
        public Size BoundsOffset { get; set; }

        public Color ControlBorderColor { get; set; }

        /// <summary>
        /// Placeholder meant to show while the box is empty; it never becomes the Text.
        /// </summary>
        public string DefaultText { get; set; }

        public Color DefaultTextColor { get; set; }

        public Font DefaultTextFont { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }
}
