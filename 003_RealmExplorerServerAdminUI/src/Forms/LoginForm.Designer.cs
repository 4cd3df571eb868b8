namespace RealmExplorer.Server.Admin.UI.Forms
{
    partial class LoginForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealmExplorer.Server.Admin.UI.Forms.LoginForm));
            this.vLabelIP = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxIP = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabelPort = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxPort = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabelPassword = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxPassword = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabelRealm = new VIBlend.WinForms.Controls.vLabel();
            this.vComboBoxRealms = new VIBlend.WinForms.Controls.vComboBox();
            this.vCheckBoxStartServer = new VIBlend.WinForms.Controls.vCheckBox();
            this.vButtonOK = new VIBlend.WinForms.Controls.vButton();
            this.vButtonCancel = new VIBlend.WinForms.Controls.vButton();
            this.SuspendLayout();
            // 
            // maximizeButton
            // 
            this.maximizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.maximizeButton.Location = new System.Drawing.Point(364, 4);
            this.maximizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.maximizeButton.Visible = false;
            // 
            // closeButton
            // 
            this.closeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.closeButton.Location = new System.Drawing.Point(383, 4);
            this.closeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // minimizeButton
            // 
            this.minimizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.minimizeButton.Location = new System.Drawing.Point(345, 4);
            this.minimizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.minimizeButton.Visible = false;
            // 
            // vLabelIP
            // 
            this.vLabelIP.BackColor = System.Drawing.Color.Transparent;
            this.vLabelIP.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelIP.Ellipsis = false;
            this.vLabelIP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelIP.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelIP.Location = new System.Drawing.Point(20, 48);
            this.vLabelIP.Multiline = true;
            this.vLabelIP.Name = "vLabelIP";
            this.vLabelIP.Size = new System.Drawing.Size(110, 25);
            this.vLabelIP.TabIndex = 0;
            this.vLabelIP.Text = "Host / IP:";
            this.vLabelIP.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelIP.UseMnemonics = true;
            this.vLabelIP.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxIP
            // 
            this.vTextBoxIP.BackColor = System.Drawing.Color.White;
            this.vTextBoxIP.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxIP.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxIP.DefaultText = "Empty...";
            this.vTextBoxIP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxIP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxIP.Location = new System.Drawing.Point(140, 45);
            this.vTextBoxIP.MaxLength = 32767;
            this.vTextBoxIP.Name = "vTextBoxIP";
            this.vTextBoxIP.PasswordChar = '\0';
            this.vTextBoxIP.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxIP.SelectionLength = 0;
            this.vTextBoxIP.SelectionStart = 0;
            this.vTextBoxIP.Size = new System.Drawing.Size(260, 27);
            this.vTextBoxIP.TabIndex = 1;
            this.vTextBoxIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxIP.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabelPort
            // 
            this.vLabelPort.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPort.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelPort.Ellipsis = false;
            this.vLabelPort.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelPort.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelPort.Location = new System.Drawing.Point(20, 82);
            this.vLabelPort.Multiline = true;
            this.vLabelPort.Name = "vLabelPort";
            this.vLabelPort.Size = new System.Drawing.Size(110, 25);
            this.vLabelPort.TabIndex = 2;
            this.vLabelPort.Text = "Port:";
            this.vLabelPort.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelPort.UseMnemonics = true;
            this.vLabelPort.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxPort
            // 
            this.vTextBoxPort.BackColor = System.Drawing.Color.White;
            this.vTextBoxPort.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxPort.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxPort.DefaultText = "Empty...";
            this.vTextBoxPort.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxPort.Location = new System.Drawing.Point(140, 79);
            this.vTextBoxPort.MaxLength = 32767;
            this.vTextBoxPort.Name = "vTextBoxPort";
            this.vTextBoxPort.PasswordChar = '\0';
            this.vTextBoxPort.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxPort.SelectionLength = 0;
            this.vTextBoxPort.SelectionStart = 0;
            this.vTextBoxPort.Size = new System.Drawing.Size(260, 27);
            this.vTextBoxPort.TabIndex = 3;
            this.vTextBoxPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxPort.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabelPassword
            // 
            this.vLabelPassword.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPassword.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelPassword.Ellipsis = false;
            this.vLabelPassword.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelPassword.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelPassword.Location = new System.Drawing.Point(20, 116);
            this.vLabelPassword.Multiline = true;
            this.vLabelPassword.Name = "vLabelPassword";
            this.vLabelPassword.Size = new System.Drawing.Size(110, 25);
            this.vLabelPassword.TabIndex = 4;
            this.vLabelPassword.Text = "Password:";
            this.vLabelPassword.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelPassword.UseMnemonics = true;
            this.vLabelPassword.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxPassword
            // 
            this.vTextBoxPassword.BackColor = System.Drawing.Color.White;
            this.vTextBoxPassword.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxPassword.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxPassword.DefaultText = "Empty...";
            this.vTextBoxPassword.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxPassword.Location = new System.Drawing.Point(140, 113);
            this.vTextBoxPassword.MaxLength = 32767;
            this.vTextBoxPassword.Name = "vTextBoxPassword";
            this.vTextBoxPassword.PasswordChar = '*';
            this.vTextBoxPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxPassword.SelectionLength = 0;
            this.vTextBoxPassword.SelectionStart = 0;
            this.vTextBoxPassword.Size = new System.Drawing.Size(260, 27);
            this.vTextBoxPassword.TabIndex = 5;
            this.vTextBoxPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxPassword.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabelRealm
            // 
            this.vLabelRealm.BackColor = System.Drawing.Color.Transparent;
            this.vLabelRealm.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelRealm.Ellipsis = false;
            this.vLabelRealm.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelRealm.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelRealm.Location = new System.Drawing.Point(20, 150);
            this.vLabelRealm.Multiline = true;
            this.vLabelRealm.Name = "vLabelRealm";
            this.vLabelRealm.Size = new System.Drawing.Size(110, 25);
            this.vLabelRealm.TabIndex = 6;
            this.vLabelRealm.Text = "Local Realm:";
            this.vLabelRealm.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelRealm.UseMnemonics = true;
            this.vLabelRealm.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vComboBoxRealms
            // 
            this.vComboBoxRealms.BackColor = System.Drawing.Color.White;
            this.vComboBoxRealms.DisplayMember = "";
            this.vComboBoxRealms.DropDownMaximumSize = new System.Drawing.Size(1000, 1000);
            this.vComboBoxRealms.DropDownMinimumSize = new System.Drawing.Size(10, 10);
            this.vComboBoxRealms.DropDownResizeDirection = VIBlend.WinForms.Controls.SizingDirection.Vertical;
            this.vComboBoxRealms.DropDownWidth = 260;
            this.vComboBoxRealms.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vComboBoxRealms.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vComboBoxRealms.ItemHeight = 32;
            this.vComboBoxRealms.Location = new System.Drawing.Point(140, 147);
            this.vComboBoxRealms.Name = "vComboBoxRealms";
            this.vComboBoxRealms.RoundedCornersMaskListItem = ((byte)(15));
            this.vComboBoxRealms.Size = new System.Drawing.Size(260, 27);
            this.vComboBoxRealms.TabIndex = 7;
            this.vComboBoxRealms.UseThemeBackColor = false;
            this.vComboBoxRealms.UseThemeDropDownArrowColor = true;
            this.vComboBoxRealms.ValueMember = "";
            this.vComboBoxRealms.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vComboBoxRealms.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vComboBoxRealms.SelectedItemChanged += new System.EventHandler(this.vComboBoxRealms_SelectedItemChanged);
            // 
            // vCheckBoxStartServer
            // 
            this.vCheckBoxStartServer.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxStartServer.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxStartServer.Location = new System.Drawing.Point(140, 184);
            this.vCheckBoxStartServer.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vCheckBoxStartServer.Name = "vCheckBoxStartServer";
            this.vCheckBoxStartServer.Size = new System.Drawing.Size(260, 24);
            this.vCheckBoxStartServer.TabIndex = 8;
            this.vCheckBoxStartServer.Text = "Start the Realm's Server";
            this.vCheckBoxStartServer.UseThemeTextColor = false;
            this.vCheckBoxStartServer.UseVisualStyleBackColor = false;
            this.vCheckBoxStartServer.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vButtonOK
            // 
            this.vButtonOK.AllowAnimations = true;
            this.vButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.vButtonOK.Location = new System.Drawing.Point(140, 225);
            this.vButtonOK.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.vButtonOK.Name = "vButtonOK";
            this.vButtonOK.RoundedCornersMask = ((byte)(15));
            this.vButtonOK.Size = new System.Drawing.Size(125, 30);
            this.vButtonOK.TabIndex = 9;
            this.vButtonOK.Text = "Connect";
            this.vButtonOK.UseVisualStyleBackColor = false;
            this.vButtonOK.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonOK.Click += new System.EventHandler(this.vButtonOK_Click);
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.AllowAnimations = true;
            this.vButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.vButtonCancel.Location = new System.Drawing.Point(275, 225);
            this.vButtonCancel.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.RoundedCornersMask = ((byte)(15));
            this.vButtonCancel.Size = new System.Drawing.Size(125, 30);
            this.vButtonCancel.TabIndex = 10;
            this.vButtonCancel.Text = "Cancel";
            this.vButtonCancel.UseVisualStyleBackColor = false;
            this.vButtonCancel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.vButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(420, 275);
            this.Controls.Add(this.vLabelIP);
            this.Controls.Add(this.vTextBoxIP);
            this.Controls.Add(this.vLabelPort);
            this.Controls.Add(this.vTextBoxPort);
            this.Controls.Add(this.vLabelPassword);
            this.Controls.Add(this.vTextBoxPassword);
            this.Controls.Add(this.vLabelRealm);
            this.Controls.Add(this.vComboBoxRealms);
            this.Controls.Add(this.vCheckBoxStartServer);
            this.Controls.Add(this.vButtonOK);
            this.Controls.Add(this.vButtonCancel);
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Realm Explorer Server - Login";
            this.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.Controls.SetChildIndex(this.maximizeButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.minimizeButton, 0);
            this.Controls.SetChildIndex(this.vLabelIP, 0);
            this.Controls.SetChildIndex(this.vTextBoxIP, 0);
            this.Controls.SetChildIndex(this.vLabelPort, 0);
            this.Controls.SetChildIndex(this.vTextBoxPort, 0);
            this.Controls.SetChildIndex(this.vLabelPassword, 0);
            this.Controls.SetChildIndex(this.vTextBoxPassword, 0);
            this.Controls.SetChildIndex(this.vLabelRealm, 0);
            this.Controls.SetChildIndex(this.vComboBoxRealms, 0);
            this.Controls.SetChildIndex(this.vCheckBoxStartServer, 0);
            this.Controls.SetChildIndex(this.vButtonOK, 0);
            this.Controls.SetChildIndex(this.vButtonCancel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private VIBlend.WinForms.Controls.vLabel vLabelIP;
        private VIBlend.WinForms.Controls.vTextBox vTextBoxIP;
        private VIBlend.WinForms.Controls.vLabel vLabelPort;
        private VIBlend.WinForms.Controls.vTextBox vTextBoxPort;
        private VIBlend.WinForms.Controls.vLabel vLabelPassword;
        private VIBlend.WinForms.Controls.vTextBox vTextBoxPassword;
        private VIBlend.WinForms.Controls.vLabel vLabelRealm;
        private VIBlend.WinForms.Controls.vComboBox vComboBoxRealms;
        private VIBlend.WinForms.Controls.vCheckBox vCheckBoxStartServer;
        private VIBlend.WinForms.Controls.vButton vButtonOK;
        private VIBlend.WinForms.Controls.vButton vButtonCancel;
    }
}
