// Stand-in for the VIBlend WinForms controls library, written for this project: vButton, a
// standard Button with the VIBlend look settings kept as plain properties.
namespace VIBlend.WinForms.Controls
{
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class vButton : Button
    {
        public bool AllowAnimations { get; set; }

        /// <summary>
        /// Which corners are rounded, one bit per corner.
        /// </summary>
        public byte RoundedCornersMask { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }
}
