namespace RealmExplorer.UI.Common.Forms.Dialogs
{
    partial class InputForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputForm));
            this.vLabelQuestion = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxReason = new VIBlend.WinForms.Controls.vTextBox();
            this.vButtonCancel = new VIBlend.WinForms.Controls.vButton();
            this.vButtonRemove = new VIBlend.WinForms.Controls.vButton();
            this.SuspendLayout();
            // 
            // maximizeButton
            // 
            this.maximizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.maximizeButton.Location = new System.Drawing.Point(545, 4);
            this.maximizeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            ((VIBlend.WinForms.Controls.vButton)(this.maximizeButton)).VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            this.maximizeButton.Visible = false;
            // 
            // closeButton
            // 
            this.closeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.closeButton.Location = new System.Drawing.Point(564, 4);
            this.closeButton.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            ((VIBlend.WinForms.Controls.vButton)(this.closeButton)).VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // minimizeButton
            // 
            this.minimizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.minimizeButton.Location = new System.Drawing.Point(526, 4);
            this.minimizeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.minimizeButton.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            ((VIBlend.WinForms.Controls.vButton)(this.minimizeButton)).VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            this.minimizeButton.Visible = false;
            // 
            // vLabelQuestion
            // 
            this.vLabelQuestion.BackColor = System.Drawing.Color.Transparent;
            this.vLabelQuestion.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelQuestion.Ellipsis = false;
            this.vLabelQuestion.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelQuestion.Location = new System.Drawing.Point(18, 50);
            this.vLabelQuestion.Margin = new System.Windows.Forms.Padding(10);
            this.vLabelQuestion.Multiline = true;
            this.vLabelQuestion.Name = "vLabelQuestion";
            this.vLabelQuestion.Size = new System.Drawing.Size(544, 25);
            this.vLabelQuestion.TabIndex = 4;
            this.vLabelQuestion.Text = "Reason:";
            this.vLabelQuestion.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelQuestion.UseMnemonics = true;
            this.vLabelQuestion.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            // 
            // vTextBoxReason
            // 
            this.vTextBoxReason.BackColor = System.Drawing.Color.White;
            this.vTextBoxReason.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxReason.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxReason.DefaultText = "Empty...";
            this.vTextBoxReason.DefaultTextColor = System.Drawing.Color.Black;
            this.vTextBoxReason.DefaultTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxReason.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.vTextBoxReason.Location = new System.Drawing.Point(18, 75);
            this.vTextBoxReason.Margin = new System.Windows.Forms.Padding(10);
            this.vTextBoxReason.MaxLength = 32767;
            this.vTextBoxReason.Multiline = true;
            this.vTextBoxReason.Name = "vTextBoxReason";
            this.vTextBoxReason.PasswordChar = '\0';
            this.vTextBoxReason.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxReason.SelectionLength = 0;
            this.vTextBoxReason.SelectionStart = 0;
            this.vTextBoxReason.Size = new System.Drawing.Size(544, 31);
            this.vTextBoxReason.TabIndex = 5;
            this.vTextBoxReason.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxReason.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.AllowAnimations = true;
            this.vButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.vButtonCancel.Location = new System.Drawing.Point(436, 126);
            this.vButtonCancel.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.RoundedCornersMask = ((byte)(15));
            this.vButtonCancel.Size = new System.Drawing.Size(125, 30);
            this.vButtonCancel.TabIndex = 6;
            this.vButtonCancel.Text = "Cancel";
            this.vButtonCancel.UseVisualStyleBackColor = false;
            this.vButtonCancel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
            // 
            // vButtonRemove
            // 
            this.vButtonRemove.AllowAnimations = true;
            this.vButtonRemove.BackColor = System.Drawing.Color.Transparent;
            this.vButtonRemove.Location = new System.Drawing.Point(291, 126);
            this.vButtonRemove.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonRemove.Name = "vButtonRemove";
            this.vButtonRemove.RoundedCornersMask = ((byte)(15));
            this.vButtonRemove.Size = new System.Drawing.Size(125, 30);
            this.vButtonRemove.TabIndex = 7;
            this.vButtonRemove.Text = "OK";
            this.vButtonRemove.UseVisualStyleBackColor = false;
            this.vButtonRemove.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            this.vButtonRemove.Click += new System.EventHandler(this.vButtonRemove_Click);
            // 
            // InputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.ClientSize = new System.Drawing.Size(590, 177);
            this.Controls.Add(this.vButtonRemove);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.vTextBoxReason);
            this.Controls.Add(this.vLabelQuestion);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximumSize = new System.Drawing.Size(590, 177);
            this.MinimumSize = new System.Drawing.Size(590, 177);
            this.Name = "InputForm";
            this.Padding = new System.Windows.Forms.Padding(8, 40, 8, 10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "{0} Player - {1}";
            this.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            this.Load += new System.EventHandler(this.RemoveForm_Load);
            this.Shown += new System.EventHandler(this.RemoveForm_Shown);
            this.Controls.SetChildIndex(this.maximizeButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.minimizeButton, 0);
            this.Controls.SetChildIndex(this.vLabelQuestion, 0);
            this.Controls.SetChildIndex(this.vTextBoxReason, 0);
            this.Controls.SetChildIndex(this.vButtonCancel, 0);
            this.Controls.SetChildIndex(this.vButtonRemove, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private VIBlend.WinForms.Controls.vLabel vLabelQuestion;
        private VIBlend.WinForms.Controls.vTextBox vTextBoxReason;
        private VIBlend.WinForms.Controls.vButton vButtonCancel;
        private VIBlend.WinForms.Controls.vButton vButtonRemove;
    }
}
