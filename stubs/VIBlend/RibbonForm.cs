// Stand-in for the VIBlend WinForms controls library, written for this project: RibbonForm, a
// borderless Form that draws its own caption (the title at the top left) and carries its own
// minimize, maximize and close buttons, already placed in Controls.
namespace VIBlend.WinForms.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    public class RibbonForm : Form
    {
        private enum CaptionGlyph
        {
            Minimize,
            Maximize,
            Close,
        }

        /// <summary>
        /// The caption buttons; designers move them and may hide them.
        /// </summary>
        protected vButton minimizeButton;
        protected vButton maximizeButton;
        protected vButton closeButton;

        public RibbonForm()
        {
            // With no border, and nothing here handling mouse drags on the caption, the user
            // cannot move or resize this window with the mouse, unlike the VIBlend RibbonForm.
            this.FormBorderStyle = FormBorderStyle.None;
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.minimizeButton = new CaptionButton("minimizeButton", CaptionGlyph.Minimize);
            this.maximizeButton = new CaptionButton("maximizeButton", CaptionGlyph.Maximize);
            this.closeButton = new CaptionButton("closeButton", CaptionGlyph.Close);

            this.minimizeButton.Click += this.MinimizeButtonClick;
            this.maximizeButton.Click += this.MaximizeButtonClick;
            this.closeButton.Click += this.CloseButtonClick;

            this.Controls.Add(this.minimizeButton);
            this.Controls.Add(this.maximizeButton);
            this.Controls.Add(this.closeButton);
        }

        /// <summary>
        /// The theme is only stored; nothing in this stub reads it, so the form keeps the standard
        /// WinForms colours, unlike VIBlend, whose forms restyle themselves by it.
        /// </summary>
        public VIBLEND_THEME VIBlendTheme { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(10, 8), this.ForeColor);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        private void MinimizeButtonClick(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void MaximizeButtonClick(object sender, EventArgs e)
        {
            this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A flat caption button that draws its glyph (a bar, a box or a cross) in its ForeColor.
        /// </summary>
        private sealed class CaptionButton : vButton
        {
            private readonly CaptionGlyph glyph;

            public CaptionButton(string name, CaptionGlyph glyph)
            {
                this.glyph = glyph;
                this.Name = name;
                this.Size = new Size(19, 19);
                this.TabStop = false;
                this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
                this.BackColor = Color.Transparent;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (this.Parent != null)
                {
                    using (Brush back = new SolidBrush(this.Parent.BackColor))
                    {
                        e.Graphics.FillRectangle(back, this.ClientRectangle);
                    }
                }

                int size = Math.Min(this.Width, this.Height) / 2;
                Rectangle box = new Rectangle((this.Width - size) / 2, (this.Height - size) / 2, size, size);
                using (Pen pen = new Pen(this.ForeColor, 2))
                {
                    switch (this.glyph)
                    {
                        case CaptionGlyph.Minimize:
                            e.Graphics.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Bottom);
                            break;
                        case CaptionGlyph.Maximize:
                            e.Graphics.DrawRectangle(pen, box);
                            break;
                        default:
                            e.Graphics.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                            e.Graphics.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
                            break;
                    }
                }
            }
        }
    }
}
