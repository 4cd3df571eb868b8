// Stand-in for the VIBlend WinForms controls library, written for this project: vGroupBox and
// vCheckBox, standard controls with the VIBlend look settings kept as plain properties.
namespace VIBlend.WinForms.Controls
{
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class vGroupBox : GroupBox
    {
        public bool UseThemeBorderColor { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }

    public class vCheckBox : CheckBox
    {
        public bool UseThemeTextColor { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }
}
