// Stand-in for the VIBlend WinForms controls library, written for this project: vPanel, a standard
// Panel holding a Content panel (where callers put the children) inside a one-pixel border.
namespace VIBlend.WinForms.Controls
{
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class vPanel : Panel
    {
        private readonly Panel content;

        public vPanel()
        {
            this.Padding = new Padding(1);
            this.content = new Panel { Name = "Content", Dock = DockStyle.Fill };
            this.Controls.Add(this.content);
        }

        /// <summary>
        /// The inner panel that fills this one; children go into Content.Controls.
        /// </summary>
        public Panel Content
        {
            get { return this.content; }
        }

        public bool AllowAnimations { get; set; }

        public int BorderRadius { get; set; }

        public Color CustomScrollersIntersectionColor { get; set; }

        public float Opacity { get; set; }

        /// <summary>
        /// Colour of the one-pixel border around Content.
        /// </summary>
        public Color PanelBorderColor { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.PanelBorderColor.A != 0)
            {
                using (Pen pen = new Pen(this.PanelBorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }
    }
}
