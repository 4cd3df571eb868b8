// Stand-in for the VIBlend WinForms controls library, written for this project: the theme and
// layout enums the designers set. The values only need to exist; the stand-in draws in the
// standard WinForms look whatever theme is chosen.
namespace VIBlend.Utilities
{
    /// <summary>
    /// Colour themes of the controls. WelcomeForm also casts the number 18.
    /// </summary>
    public enum VIBLEND_THEME
    {
        BLACK,
        OFFICE2010BLUE,
        OFFICE2010SILVER,
        OFFICE2013WHITE,
        DEVCOLLECTION,
        LAVENDER,
        ORANGE,
        WHITE,
    }
}

namespace VIBlend.WinForms.Controls
{
    /// <summary>
    /// How a vLabel draws its text.
    /// </summary>
    public enum LabelItemStyle
    {
        Text,
        System,
    }

    /// <summary>
    /// Where a vTabControl places its tab headers.
    /// </summary>
    public enum vTabPageAlignment
    {
        Top,
        Bottom,
        Left,
        Right,
    }

    /// <summary>
    /// Shape of the tab headers of a vTabControl.
    /// </summary>
    public enum TabsShape
    {
        Button,
        ExtraWide,
    }

    /// <summary>
    /// How the drop-down of a vComboBox may be resized.
    /// </summary>
    public enum SizingDirection
    {
        Vertical,
        OnFooter,
    }
}
