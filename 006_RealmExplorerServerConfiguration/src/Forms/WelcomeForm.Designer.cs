namespace RealmExplorer.Server.Configuration.UI.Forms
{
    partial class WelcomeForm
    {
        private const VIBlend.Utilities.VIBLEND_THEME FormTheme = (VIBlend.Utilities.VIBLEND_THEME)18;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeForm));
            this.automaticUpdater = new wyDay.Controls.AutomaticUpdater();
            this.vLabelWelcome = new VIBlend.WinForms.Controls.vLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.vListBoxRealmList = new VIBlend.WinForms.Controls.vListBox();
            ((System.ComponentModel.ISupportInitialize)(this.automaticUpdater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // maximizeButton
            // 
            this.maximizeButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.maximizeButton.VIBlendTheme = FormTheme;
            // 
            // closeButton
            // 
            this.closeButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.closeButton.Location = new System.Drawing.Point(778, 4);
            this.closeButton.VIBlendTheme = FormTheme;
            // 
            // minimizeButton
            // 
            this.minimizeButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.minimizeButton.Location = new System.Drawing.Point(757, 4);
            this.minimizeButton.VIBlendTheme = FormTheme;
            // 
            // automaticUpdater
            // 
            this.automaticUpdater.ContainerForm = this;
            this.automaticUpdater.Location = new System.Drawing.Point(10, 32);
            this.automaticUpdater.Name = "automaticUpdater";
            this.automaticUpdater.Size = new System.Drawing.Size(16, 16);
            this.automaticUpdater.TabIndex = 4;
            this.automaticUpdater.UpdateType = wyDay.Controls.UpdateType.OnlyCheck;
            this.automaticUpdater.wyUpdateCommandline = null;
            // 
            // vLabelWelcome
            // 
            this.vLabelWelcome.BackColor = System.Drawing.Color.Transparent;
            this.vLabelWelcome.DisplayStyle = default(VIBlend.WinForms.Controls.LabelItemStyle);
            this.vLabelWelcome.Ellipsis = false;
            this.vLabelWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelWelcome.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.vLabelWelcome.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelWelcome.Location = new System.Drawing.Point(24, 188);
            this.vLabelWelcome.Multiline = true;
            this.vLabelWelcome.Name = "vLabelWelcome";
            this.vLabelWelcome.Size = new System.Drawing.Size(750, 28);
            this.vLabelWelcome.TabIndex = 5;
            this.vLabelWelcome.Text = "Select a Realm to run below.";
            this.vLabelWelcome.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.vLabelWelcome.UseMnemonics = true;
            this.vLabelWelcome.VIBlendTheme = FormTheme;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::RealmExplorer.Server.Configuration.UI.Properties.Resources.realmExplorerLogo;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(24, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(750, 148);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // vListBoxRealmList
            // 
            this.vListBoxRealmList.BackColor = System.Drawing.Color.FromArgb(89, 89, 89);
            this.vListBoxRealmList.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxRealmList.ItemHeight = 64;
            this.vListBoxRealmList.Location = new System.Drawing.Point(11, 222);
            this.vListBoxRealmList.Name = "vListBoxRealmList";
            this.vListBoxRealmList.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxRealmList.Size = new System.Drawing.Size(779, 368);
            this.vListBoxRealmList.SmartScrollEnabled = true;
            this.vListBoxRealmList.TabIndex = 7;
            this.vListBoxRealmList.Text = "vListBox1";
            this.vListBoxRealmList.VIBlendScrollBarsTheme = FormTheme;
            this.vListBoxRealmList.VIBlendTheme = FormTheme;
            this.vListBoxRealmList.MouseHover += new System.EventHandler(this.vListBoxRealmList_MouseHover);
            this.vListBoxRealmList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vListBoxRealmList_MouseUp);
            // 
            // WelcomeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.vLabelWelcome);
            this.Controls.Add(this.vListBoxRealmList);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.automaticUpdater);
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "WelcomeForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Welcome to Realm Explorer Server UI!";
            this.VIBlendTheme = FormTheme;
            this.Load += new System.EventHandler(this.WelcomeForm_Load);
            this.Controls.SetChildIndex(this.maximizeButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.minimizeButton, 0);
            this.Controls.SetChildIndex(this.automaticUpdater, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.vListBoxRealmList, 0);
            this.Controls.SetChildIndex(this.vLabelWelcome, 0);
            ((System.ComponentModel.ISupportInitialize)(this.automaticUpdater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private wyDay.Controls.AutomaticUpdater automaticUpdater;
        private VIBlend.WinForms.Controls.vLabel vLabelWelcome;
        private VIBlend.WinForms.Controls.vListBox vListBoxRealmList;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
