// Stand-in for the VIBlend WinForms controls library, written for this project: vTabControl and
// vTabPage over the standard TabControl and TabPage.
namespace VIBlend.WinForms.Controls
{
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class vTabControl : TabControl
    {
        private vTabPageAlignment tabAlignment;

        public bool AllowAnimations { get; set; }

        /// <summary>
        /// Space around the pages (VIBlend's Padding is a Padding, the TabControl's a Point).
        /// </summary>
        public new Padding Padding { get; set; }

        /// <summary>
        /// Side of the tab headers, handed on to the TabControl's Alignment.
        /// </summary>
        public vTabPageAlignment TabAlignment
        {
            get
            {
                return this.tabAlignment;
            }

            set
            {
                this.tabAlignment = value;
                switch (value)
                {
                    case vTabPageAlignment.Bottom:
                        this.Alignment = System.Windows.Forms.TabAlignment.Bottom;
                        break;
                    case vTabPageAlignment.Left:
                        this.Alignment = System.Windows.Forms.TabAlignment.Left;
                        break;
                    case vTabPageAlignment.Right:
                        this.Alignment = System.Windows.Forms.TabAlignment.Right;
                        break;
                    default:
                        this.Alignment = System.Windows.Forms.TabAlignment.Top;
                        break;
                }
            }
        }

        public Color TabsAreaBackColor { get; set; }

        public TabsShape TabsShape { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }

    public class vTabPage : TabPage
    {
        public Font SelectedTextFont { get; set; }

        public Font TextFont { get; set; }

        /// <summary>
        /// Tool tip of the tab header, handed on to the TabPage's ToolTipText.
        /// </summary>
        public string TooltipText
        {
            get { return this.ToolTipText; }
            set { this.ToolTipText = value; }
        }

        public VIBLEND_THEME VIBlendTheme { get; set; }
    }
}
