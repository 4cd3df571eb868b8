/*
 * A modal dialog that asks for a reason before an action on a named player. The caller passes the
 * player name and an action word to the constructor, shows the dialog, then reads DialogResult and
 * ActionReason. The Load handler builds the button and title text from those two values. The
 * confirm button refuses an empty reason; otherwise it stores the text, sets Yes and closes.
 * WndProc lets the user drag the window by its empty client area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VIBlend.WinForms.Controls;

namespace RealmExplorer.UI.Common.Forms.Dialogs
{
    public class RemoveForm : RibbonForm
    {
        #region Constructors and Destructors

        public RemoveForm(string playerName, string action)
        {
            InitializeComponent();

            DialogResult = System.Windows.Forms.DialogResult.No;

            PlayerName = playerName;
            Action = action;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Filled only by the confirm button, so it stays null after cancel or the close button.
        /// </summary>
        public string ActionReason
        {
            get;
            set;
        }

        #endregion

        #region Properties

        private string PlayerName { get; set; }
        private string Action { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Only the hit-test message is altered: a client-area hit is reported as a caption hit, so
        /// Windows drags the window. Hits on child controls and all other messages pass through
        /// unchanged.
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

        void RemoveForm_Load(object sender, EventArgs e)
        {
            // For an Action of "Ban", the button reads "Ban player" and the title reads "Ban
            // player - " followed by the name.
            vButtonRemove.Text = String.Format("{0} player", Action);
            Text = String.Format("{0} player - {1}", Action, PlayerName);
        }

        void vButtonRemove_Click(object sender, EventArgs e)
        {
            // Only an empty string is rejected, so a whitespace-only reason passes; on rejection
            // the dialog stays open.
            if (String.IsNullOrEmpty(vTextBoxReason.Text))
            {
                System.Windows.Forms.MessageBox.Show(String.Format("You must specifiy a {0} reason", Action), "Error");
                return;
            }

            ActionReason = vTextBoxReason.Text;
            
            DialogResult = System.Windows.Forms.DialogResult.Yes;
            Close();
        }

        void vButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Focus is set on Shown rather than Load because a control cannot take focus before it is
        /// visible.
        /// </summary>
        void RemoveForm_Shown(object sender, EventArgs e)
        {
            vTextBoxReason.Focus();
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveForm));
            vLabel1 = new VIBlend.WinForms.Controls.vLabel();
            vTextBoxReason = new VIBlend.WinForms.Controls.vTextBox();
            vButtonCancel = new VIBlend.WinForms.Controls.vButton();
            vButtonRemove = new VIBlend.WinForms.Controls.vButton();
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
            // vLabel1
            // 
            vLabel1.BackColor = Color.Transparent;
            vLabel1.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.System;
            vLabel1.Ellipsis = false;
            vLabel1.ImageAlignment = ContentAlignment.TopLeft;
            vLabel1.Location = new Point(18, 50);
            vLabel1.Margin = new Padding(10);
            vLabel1.Multiline = true;
            vLabel1.Name = "vLabel1";
            vLabel1.Size = new Size(62, 25);
            vLabel1.TabIndex = 4;
            vLabel1.Text = "Reason:";
            vLabel1.TextAlignment = ContentAlignment.TopLeft;
            vLabel1.UseMnemonics = true;
            vLabel1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            // 
            // vTextBoxReason
            // 
            vTextBoxReason.BackColor = Color.White;
            vTextBoxReason.BoundsOffset = new Size(1, 1);
            vTextBoxReason.ControlBorderColor = Color.FromArgb(39, 39, 39);
            vTextBoxReason.DefaultText = "Empty...";
            vTextBoxReason.DefaultTextColor = Color.Black;
            vTextBoxReason.DefaultTextFont = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            vTextBoxReason.ForeColor = SystemColors.ActiveCaptionText;
            vTextBoxReason.Location = new Point(87, 50);
            vTextBoxReason.Margin = new Padding(10);
            vTextBoxReason.MaxLength = 32767;
            vTextBoxReason.Multiline = true;
            vTextBoxReason.Name = "vTextBoxReason";
            vTextBoxReason.PasswordChar = '\0';
            vTextBoxReason.ScrollBars = ScrollBars.None;
            vTextBoxReason.SelectionLength = 0;
            vTextBoxReason.SelectionStart = 0;
            vTextBoxReason.Size = new Size(475, 56);
            vTextBoxReason.TabIndex = 5;
            vTextBoxReason.TextAlign = HorizontalAlignment.Left;
            vTextBoxReason.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            // 
            // vButtonCancel
            // 
            vButtonCancel.AllowAnimations = true;
            vButtonCancel.BackColor = Color.Transparent;
            vButtonCancel.Location = new Point(436, 126);
            vButtonCancel.Margin = new Padding(10);
            vButtonCancel.Name = "vButtonCancel";
            vButtonCancel.RoundedCornersMask = ((byte)(15));
            vButtonCancel.Size = new Size(125, 30);
            vButtonCancel.TabIndex = 6;
            vButtonCancel.Text = "Cancel";
            vButtonCancel.UseVisualStyleBackColor = false;
            vButtonCancel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            vButtonCancel.Click += new EventHandler(vButtonCancel_Click);
            // 
            // vButtonRemove
            // 
            vButtonRemove.AllowAnimations = true;
            vButtonRemove.BackColor = Color.Transparent;
            vButtonRemove.Location = new Point(291, 126);
            vButtonRemove.Margin = new Padding(10);
            vButtonRemove.Name = "vButtonRemove";
            vButtonRemove.RoundedCornersMask = ((byte)(15));
            vButtonRemove.Size = new Size(125, 30);
            vButtonRemove.TabIndex = 7;
            vButtonRemove.Text = "<ACTION> Player";
            vButtonRemove.UseVisualStyleBackColor = false;
            vButtonRemove.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            vButtonRemove.Click += new EventHandler(vButtonRemove_Click);
            // 
            // RemoveForm
            // 
            AutoScaleDimensions = new SizeF(7F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(98, 98, 98);
            ClientSize = new Size(590, 177);
            Controls.Add(vButtonRemove);
            Controls.Add(vButtonCancel);
            Controls.Add(vTextBoxReason);
            Controls.Add(vLabel1);
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ForeColor = SystemColors.ControlLight;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(3, 4, 3, 4);
            MaximumSize = new Size(590, 177);
            MinimumSize = new Size(590, 177);
            Name = "RemoveForm";
            Padding = new Padding(8, 40, 8, 10);
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "{0} Player - {1}";
            VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            Load += new EventHandler(RemoveForm_Load);
            Shown += new EventHandler(RemoveForm_Shown);
            Controls.SetChildIndex(maximizeButton, 0);
            Controls.SetChildIndex(closeButton, 0);
            Controls.SetChildIndex(minimizeButton, 0);
            Controls.SetChildIndex(vLabel1, 0);
            Controls.SetChildIndex(vTextBoxReason, 0);
            Controls.SetChildIndex(vButtonCancel, 0);
            Controls.SetChildIndex(vButtonRemove, 0);
            ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Standard Win32 values for the hit-test message and its client-area and caption results.
        /// </summary>
        private const int HTCLIENT = 0x1;
        private const int WM_NCHITTEST = 0x84;
        private const int HTCAPTION = 0x2;
        private IContainer components;
        private vLabel vLabel1;
        private vTextBox vTextBoxReason;
        private vButton vButtonCancel;
        private vButton vButtonRemove;
        #endregion
    }
}
