/*
 * Asks a yes-or-no question in a fixed-size dialog and reports the answer through DialogResult.
 * The constructor stores the title, message and both button texts, and the Load handler writes
 * them over the placeholder texts that InitializeComponent gives the controls. Each answer button
 * sets its own result before closing, while the close button only closes. WndProc makes the whole
 * body a handle for dragging the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VIBlend.WinForms.Controls;

namespace RealmExplorer.UI.Common.Forms.Dialogs
{
    /// <summary>
    /// Dialog that asks a question with two answers; callers check for DialogResult.Yes, which
    /// only the yes button gives.
    /// </summary>
    public class QuestionForm : RibbonForm
    {
        #region Constructors and Destructors

        public QuestionForm(string title, string message, string yesText, string noText)
        {
            InitializeComponent();

            // Preset to No so that the no button, the close button or any other way out reports
            // the question as not agreed to; only the yes button sets Yes.
            DialogResult = System.Windows.Forms.DialogResult.No;

            Title = title;
            Message = message;
            YesText = yesText;
            NoText = noText;
        }

        #endregion

        #region Properties

        private string Title { get; set; }
        private string Message { get; set; }
        private string YesText { get; set; }
        private string NoText { get; set; }

        #endregion

        #region Methods

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Default hit-testing runs first. Only a hit in the client area is reported as the
                // caption, which makes Windows move the window when its body is dragged.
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

        void QuestionForm_Load(object sender, EventArgs e)
        {
            Text = Title;
            vLabelMessage.Text = Message;
            vButtonYes.Text = YesText;
            vButtonNo.Text = NoText;
        }

        /// <summary>
        /// Yes is set only here, and setting it before Close makes it the result that callers read
        /// after the dialog ends.
        /// </summary>
        void vButtonYes_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Yes;
            Close();
        }

        void vButtonNo_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.No;
            Close();
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The keyboard starts on the no answer, even though the tab order from TabIndex puts yes
        /// before it.
        /// </summary>
        void QuestionForm_Shown(object sender, EventArgs e)
        {
            vButtonNo.Focus();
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
            vLabelMessage = new VIBlend.WinForms.Controls.vLabel();
            vButtonNo = new VIBlend.WinForms.Controls.vButton();
            vButtonYes = new VIBlend.WinForms.Controls.vButton();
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
            // vLabelMessage
            // 
            vLabelMessage.BackColor = Color.Transparent;
            vLabelMessage.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            vLabelMessage.Ellipsis = false;
            vLabelMessage.ImageAlignment = ContentAlignment.TopLeft;
            vLabelMessage.Location = new Point(18, 50);
            vLabelMessage.Margin = new Padding(10);
            vLabelMessage.Multiline = true;
            vLabelMessage.Name = "vLabelMessage";
            vLabelMessage.Size = new Size(544, 56);
            vLabelMessage.TabIndex = 4;
            vLabelMessage.Text = "<MESSAGE>";
            vLabelMessage.TextAlignment = ContentAlignment.TopLeft;
            vLabelMessage.UseMnemonics = false;
            vLabelMessage.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            // 
            // vButtonNo
            // 
            vButtonNo.AllowAnimations = true;
            vButtonNo.BackColor = Color.Transparent;
            vButtonNo.Location = new Point(436, 126);
            vButtonNo.Margin = new Padding(10);
            vButtonNo.Name = "vButtonNo";
            vButtonNo.RoundedCornersMask = ((byte)(15));
            vButtonNo.Size = new Size(125, 30);
            vButtonNo.TabIndex = 6;
            vButtonNo.Text = "No";
            vButtonNo.UseVisualStyleBackColor = false;
            vButtonNo.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            vButtonNo.Click += new EventHandler(vButtonNo_Click);
            // 
            // vButtonYes
            // 
            vButtonYes.AllowAnimations = true;
            vButtonYes.BackColor = Color.Transparent;
            vButtonYes.Location = new Point(291, 126);
            vButtonYes.Margin = new Padding(10);
            vButtonYes.Name = "vButtonYes";
            vButtonYes.RoundedCornersMask = ((byte)(15));
            vButtonYes.Size = new Size(125, 30);
            vButtonYes.TabIndex = 5;
            vButtonYes.Text = "Yes";
            vButtonYes.UseVisualStyleBackColor = false;
            vButtonYes.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            vButtonYes.Click += new EventHandler(vButtonYes_Click);
            // 
            // QuestionForm
            // 
            AutoScaleDimensions = new SizeF(7F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(98, 98, 98);
            ClientSize = new Size(590, 177);
            Controls.Add(vButtonYes);
            Controls.Add(vButtonNo);
            Controls.Add(vLabelMessage);
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ForeColor = SystemColors.ControlLight;
            Margin = new Padding(3, 4, 3, 4);
            MaximumSize = new Size(590, 177);
            MinimumSize = new Size(590, 177);
            Name = "QuestionForm";
            Padding = new Padding(8, 40, 8, 10);
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "<TITLE>";
            VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            Load += new EventHandler(QuestionForm_Load);
            Shown += new EventHandler(QuestionForm_Shown);
            Controls.SetChildIndex(maximizeButton, 0);
            Controls.SetChildIndex(closeButton, 0);
            Controls.SetChildIndex(minimizeButton, 0);
            Controls.SetChildIndex(vLabelMessage, 0);
            Controls.SetChildIndex(vButtonNo, 0);
            Controls.SetChildIndex(vButtonYes, 0);
            ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// These are the Win32 hit-test results and the hit-test message id that WndProc compares
        /// against.
        /// </summary>
        private const int HTCLIENT = 0x1;
        private const int WM_NCHITTEST = 0x84;
        private const int HTCAPTION = 0x2;
        private IContainer components;
        private vLabel vLabelMessage;
        private vButton vButtonNo;
        private vButton vButtonYes;
        #endregion
    }
}
