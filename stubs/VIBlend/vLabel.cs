// Stand-in for the VIBlend WinForms controls library, written for this project: vLabel, a
// standard Label whose VIBlend-named settings map onto the Label's own ones.
namespace VIBlend.WinForms.Controls
{
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class vLabel : Label
    {
        public LabelItemStyle DisplayStyle { get; set; }

        /// <summary>
        /// Cuts text that does not fit with "...".
        /// </summary>
        public bool Ellipsis
        {
            get { return this.AutoEllipsis; }
            set { this.AutoEllipsis = value; }
        }

        /// <summary>
        /// A Label already wraps its text over several lines; the setting is kept.
        /// </summary>
        public bool Multiline { get; set; }

        public ContentAlignment ImageAlignment
        {
            get { return this.ImageAlign; }
            set { this.ImageAlign = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return this.TextAlign; }
            set { this.TextAlign = value; }
        }

        /// <summary>
        /// A single '&amp;' marks an access key instead of showing.
        /// </summary>
        public bool UseMnemonics
        {
            get { return this.UseMnemonic; }
            set { this.UseMnemonic = value; }
        }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }
}
