/*
 * Shows an error message in a fixed-size dialog whose only answer is one button. The constructor
 * stores the title, message and button text, and the Load handler writes them over the placeholder
 * texts that InitializeComponent gives the controls. The Shown handler then focuses the button.
 * WndProc lets the window be dragged from any point of its body.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VIBlend.WinForms.Controls;

namespace RealmExplorer.UI.Common.Forms.Dialogs
{
    /// <summary>
    /// Dialog that shows an error with a single button to dismiss it; callers ignore the result.
    /// </summary>
    public class ErrorForm : RibbonForm
    {
        #region Constructors and Destructors

        public ErrorForm(string title, string error, string buttonText)
        {
            InitializeComponent();

            Title = title;
            Error = error;
            ButtonText = buttonText;
        }

        #endregion

        #region Properties

        private string Title { get; set; }
        private string Error { get; set; }
        private string ButtonText { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The default handling hit-tests first. Only a hit on the client area is then reported as
        /// a hit on the caption, so Windows moves the window when its body is dragged. Every other
        /// hit result stays as it was.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCHITTEST:
                    base.WndProc(ref m);
                    if ((int)m.Result == HTCLIENT)
                    {
                        m.Result = (IntPtr)HTCAPTION;
                    }
                    return;
            }

            base.WndProc(ref m);
        }

        void ErrorForm_Load(object sender, EventArgs e)
        {
            Text = Title;
            vLabelError.Text = Error;
            vButtonOK.Text = ButtonText;
        }

        void vButtonOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Focus moves to the button once the dialog is visible, so the keyboard acts on it at
        /// once.
        /// </summary>
        void ErrorForm_Shown(object sender, EventArgs e)
        {
            vButtonOK.Focus();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            vLabelError = new VIBlend.WinForms.Controls.vLabel();
            vButtonOK = new VIBlend.WinForms.Controls.vButton();
            SuspendLayout();
            // 
            // maximizeButton
            // 
            maximizeButton.ForeColor = Color.FromArgb(176, 176, 176);
            maximizeButton.Location = new Point(545, 4);
            maximizeButton.Margin = new Padding(3, 4, 3, 4);
            maximizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            maximizeButton.Visible = false;
            // 
            // closeButton
            // 
            closeButton.ForeColor = Color.FromArgb(176, 176, 176);
            closeButton.Location = new Point(564, 4);
            closeButton.Margin = new Padding(6, 7, 6, 7);
            closeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            closeButton.Click += new EventHandler(closeButton_Click);
            // 
            // minimizeButton
            // 
            minimizeButton.ForeColor = Color.FromArgb(176, 176, 176);
            minimizeButton.Location = new Point(526, 4);
            minimizeButton.Margin = new Padding(3, 4, 3, 4);
            minimizeButton.Padding = new Padding(3, 4, 3, 4);
            minimizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            minimizeButton.Visible = false;
            // 
            // vLabelError
            // 
            vLabelError.BackColor = Color.Transparent;
            vLabelError.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            vLabelError.Ellipsis = false;
            vLabelError.ImageAlignment = ContentAlignment.TopLeft;
            vLabelError.Location = new Point(18, 50);
            vLabelError.Margin = new Padding(10);
            vLabelError.Multiline = true;
            vLabelError.Name = "vLabelError";
            vLabelError.Size = new Size(544, 56);
            vLabelError.TabIndex = 4;
            vLabelError.Text = "<ERROR>";
            vLabelError.TextAlignment = ContentAlignment.TopLeft;
            vLabelError.UseMnemonics = false;
            vLabelError.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            // 
            // vButtonOK
            // 
            vButtonOK.AllowAnimations = true;
            vButtonOK.BackColor = Color.Transparent;
            vButtonOK.Location = new Point(436, 126);
            vButtonOK.Margin = new Padding(10);
            vButtonOK.Name = "vButtonOK";
            vButtonOK.RoundedCornersMask = ((byte)(15));
            vButtonOK.Size = new Size(125, 30);
            vButtonOK.TabIndex = 5;
            vButtonOK.Text = "OK";
            vButtonOK.UseVisualStyleBackColor = false;
            vButtonOK.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            vButtonOK.Click += new EventHandler(vButtonOK_Click);
            // 
            // ErrorForm
            // 
            AutoScaleDimensions = new SizeF(7F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(98, 98, 98);
            ClientSize = new Size(590, 177);
            Controls.Add(vButtonOK);
            Controls.Add(vLabelError);
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ForeColor = SystemColors.ControlLight;
            Margin = new Padding(3, 4, 3, 4);
            MaximumSize = new Size(590, 177);
            MinimumSize = new Size(590, 177);
            Name = "ErrorForm";
            Padding = new Padding(8, 40, 8, 10);
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "<TITLE>";
            VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            Load += new EventHandler(ErrorForm_Load);
            Shown += new EventHandler(ErrorForm_Shown);
            Controls.SetChildIndex(maximizeButton, 0);
            Controls.SetChildIndex(closeButton, 0);
            Controls.SetChildIndex(minimizeButton, 0);
            Controls.SetChildIndex(vLabelError, 0);
            Controls.SetChildIndex(vButtonOK, 0);
            ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Fields

        private const int HTCLIENT = 0x1;
        private const int WM_NCHITTEST = 0x84;
        private const int HTCAPTION = 0x2;
        private IContainer components;
        private vLabel vLabelError;
        private vButton vButtonOK;
        #endregion
    }
}
