using System;
using System.Windows.Forms;
using RealmExplorer.Server.Configuration;
using RealmExplorer.UI.Common;
using RealmExplorer.Server;
using VIBlend.WinForms.Controls;
using VIBlend.Utilities;
using RealmExplorer.Server.API;

namespace RealmExplorer.Server.Configuration.UI.Forms
{
    public partial class RealmConfigurationForm : RibbonForm
    {
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealmConfigurationForm));
            this.groupBoxConfigureControl = new VIBlend.WinForms.Controls.vGroupBox();
            this.vButtonSelectNewRealm = new VIBlend.WinForms.Controls.vButton();
            this.vButtonOpenRealmDirectory = new VIBlend.WinForms.Controls.vButton();
            this.vLabelConfigureTime = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel35 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabelRealmId = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel3 = new VIBlend.WinForms.Controls.vLabel();
            this.vButtonSaveSettings = new VIBlend.WinForms.Controls.vButton();
            this.vButtonServerDelete = new VIBlend.WinForms.Controls.vButton();
            this.vButtonServerStart = new VIBlend.WinForms.Controls.vButton();
            this.vTabControlConfigure = new VIBlend.WinForms.Controls.vTabControl();
            this.vTabPageBasic = new VIBlend.WinForms.Controls.vTabPage();
            this.vNumericUpDownMaxThreads = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vLabel15 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel14 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxRemoteAdminPassword = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel45 = new VIBlend.WinForms.Controls.vLabel();
            this.vButtonRandomSeed = new VIBlend.WinForms.Controls.vButton();
            this.vLabel7 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel6 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel2 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxPassword = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxSeed = new VIBlend.WinForms.Controls.vTextBox();
            this.vCheckBoxPublic = new VIBlend.WinForms.Controls.vCheckBox();
            this.vTextBoxServerName = new VIBlend.WinForms.Controls.vTextBox();
            this.vTabPageNetworking = new VIBlend.WinForms.Controls.vTabPage();
            this.vGroupBox2 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabel32 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDownMaxPlayers = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vCheckBoxAnnouncePlayerJoins = new VIBlend.WinForms.Controls.vCheckBox();
            this.vLabel12 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDownMaxCharactersPerPlayer = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vGroupBox3 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabel4 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDownPort = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vLabel9 = new VIBlend.WinForms.Controls.vLabel();
            this.vComboBoxServerType = new VIBlend.WinForms.Controls.vComboBox();
            this.vGroupBox1 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabel19 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel18 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel17 = new VIBlend.WinForms.Controls.vLabel();
            this.vCheckBoxConfigureTimeFreeze = new VIBlend.WinForms.Controls.vCheckBox();
            this.vCheckBoxWeatherFrozen = new VIBlend.WinForms.Controls.vCheckBox();
            this.vCheckBoxGlobalChatEnabled = new VIBlend.WinForms.Controls.vCheckBox();
            this.vTabPageMessaging = new VIBlend.WinForms.Controls.vTabPage();
            this.vGroupBox5 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vButtonDeletePeriodicMessage = new VIBlend.WinForms.Controls.vButton();
            this.vLabel8 = new VIBlend.WinForms.Controls.vLabel();
            this.vListBoxPeriodicMessage = new VIBlend.WinForms.Controls.vListBox();
            this.vGroupBox4 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vGroupBox6 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vTextBoxMOTD = new VIBlend.WinForms.Controls.vTextBox();
            this.groupBoxAddPeriodicMessage = new VIBlend.WinForms.Controls.vGroupBox();
            this.vNumericUpDownPeriodicMessageInterval = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vButtonSavePeriodicMessage = new VIBlend.WinForms.Controls.vButton();
            this.vTextBoxPeriodicMessage = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel10 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel11 = new VIBlend.WinForms.Controls.vLabel();
            this.vTabPageWhiteList = new VIBlend.WinForms.Controls.vTabPage();
            this.vGroupBox8 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vCheckBoxWhiteListEnabled = new VIBlend.WinForms.Controls.vCheckBox();
            this.vListBoxWhiteList = new VIBlend.WinForms.Controls.vListBox();
            this.vTextBoxWhiteListKickMessage = new VIBlend.WinForms.Controls.vTextBox();
            this.vButtonDeleteWhiteListEntry = new VIBlend.WinForms.Controls.vButton();
            this.vLabel13 = new VIBlend.WinForms.Controls.vLabel();
            this.vGroupBox7 = new VIBlend.WinForms.Controls.vGroupBox();
            this.groupBox1 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vButtonAddToWhiteList = new VIBlend.WinForms.Controls.vButton();
            this.vTextBoxWhiteList = new VIBlend.WinForms.Controls.vTextBox();
            this.vTabPageAdmins = new VIBlend.WinForms.Controls.vTabPage();
            this.vGroupBox10 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabel42 = new VIBlend.WinForms.Controls.vLabel();
            this.vListBoxConfigureInGameAdmins = new VIBlend.WinForms.Controls.vListBox();
            this.vLabel41 = new VIBlend.WinForms.Controls.vLabel();
            this.vButtonDeleteSelectedAdmin = new VIBlend.WinForms.Controls.vButton();
            this.vButtonDeleteSelectedModerator = new VIBlend.WinForms.Controls.vButton();
            this.vListBoxConfigureInGameModerators = new VIBlend.WinForms.Controls.vListBox();
            this.vGroupBox9 = new VIBlend.WinForms.Controls.vGroupBox();
            this.groupBox3 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vComboBoxServerAdminAccountType = new VIBlend.WinForms.Controls.vComboBox();
            this.vButtonSaveServerAdmin = new VIBlend.WinForms.Controls.vButton();
            this.vTextBoxServerAdminAccountName = new VIBlend.WinForms.Controls.vTextBox();
            this.vTabPageScripts = new VIBlend.WinForms.Controls.vTabPage();
            this.vGroupBox12 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vListBoxScriptDirectories = new VIBlend.WinForms.Controls.vListBox();
            this.vButtonMoveScriptItemUp = new VIBlend.WinForms.Controls.vButton();
            this.vButtonDeleteScriptDirectory = new VIBlend.WinForms.Controls.vButton();
            this.vButtonMoveScriptItemDown = new VIBlend.WinForms.Controls.vButton();
            this.vGroupBox11 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vComboBoxScripts = new VIBlend.WinForms.Controls.vComboBox();
            this.vButtonOpenScriptsFolder = new VIBlend.WinForms.Controls.vButton();
            this.vButtonAddScript = new VIBlend.WinForms.Controls.vButton();
            this.vCheckBoxEnableWebQueryServer = new VIBlend.WinForms.Controls.vCheckBox();
            this.vNumericUpDownWebQueryListenPort = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vLabel1 = new VIBlend.WinForms.Controls.vLabel();
            this.groupBoxConfigureControl.SuspendLayout();
            this.vTabControlConfigure.SuspendLayout();
            this.vTabPageBasic.SuspendLayout();
            this.vTabPageNetworking.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vTabPageMessaging.SuspendLayout();
            this.vGroupBox5.SuspendLayout();
            this.vGroupBox4.SuspendLayout();
            this.vGroupBox6.SuspendLayout();
            this.groupBoxAddPeriodicMessage.SuspendLayout();
            this.vTabPageWhiteList.SuspendLayout();
            this.vGroupBox8.SuspendLayout();
            this.vGroupBox7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.vTabPageAdmins.SuspendLayout();
            this.vGroupBox10.SuspendLayout();
            this.vGroupBox9.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.vTabPageScripts.SuspendLayout();
            this.vGroupBox12.SuspendLayout();
            this.vGroupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximizeButton
            // 
            this.maximizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.maximizeButton.Location = new System.Drawing.Point(990, 4);
            this.maximizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // closeButton
            // 
            this.closeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.closeButton.Location = new System.Drawing.Point(1009, 4);
            this.closeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // minimizeButton
            // 
            this.minimizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.minimizeButton.Location = new System.Drawing.Point(971, 4);
            this.minimizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // groupBoxConfigureControl
            // 
            this.groupBoxConfigureControl.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxConfigureControl.Controls.Add(this.vButtonSelectNewRealm);
            this.groupBoxConfigureControl.Controls.Add(this.vButtonOpenRealmDirectory);
            this.groupBoxConfigureControl.Controls.Add(this.vLabelConfigureTime);
            this.groupBoxConfigureControl.Controls.Add(this.vLabel35);
            this.groupBoxConfigureControl.Controls.Add(this.vLabelRealmId);
            this.groupBoxConfigureControl.Controls.Add(this.vLabel3);
            this.groupBoxConfigureControl.Controls.Add(this.vButtonSaveSettings);
            this.groupBoxConfigureControl.Controls.Add(this.vButtonServerDelete);
            this.groupBoxConfigureControl.Controls.Add(this.vButtonServerStart);
            this.groupBoxConfigureControl.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConfigureControl.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxConfigureControl.Location = new System.Drawing.Point(17, 39);
            this.groupBoxConfigureControl.Margin = new System.Windows.Forms.Padding(10);
            this.groupBoxConfigureControl.Name = "groupBoxConfigureControl";
            this.groupBoxConfigureControl.Size = new System.Drawing.Size(176, 600);
            this.groupBoxConfigureControl.TabIndex = 23;
            this.groupBoxConfigureControl.TabStop = false;
            this.groupBoxConfigureControl.Text = "Server Control";
            this.groupBoxConfigureControl.UseThemeBorderColor = true;
            this.groupBoxConfigureControl.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonSelectNewRealm
            // 
            this.vButtonSelectNewRealm.AllowAnimations = true;
            this.vButtonSelectNewRealm.BackColor = System.Drawing.Color.Transparent;
            this.vButtonSelectNewRealm.Location = new System.Drawing.Point(13, 559);
            this.vButtonSelectNewRealm.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonSelectNewRealm.Name = "vButtonSelectNewRealm";
            this.vButtonSelectNewRealm.RoundedCornersMask = ((byte)(15));
            this.vButtonSelectNewRealm.Size = new System.Drawing.Size(150, 28);
            this.vButtonSelectNewRealm.TabIndex = 8;
            this.vButtonSelectNewRealm.Text = "Select New Realm";
            this.vButtonSelectNewRealm.UseVisualStyleBackColor = false;
            this.vButtonSelectNewRealm.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonSelectNewRealm.Click += new System.EventHandler(this.vButtonSelectNewRealm_Click);
            // 
            // vButtonOpenRealmDirectory
            // 
            this.vButtonOpenRealmDirectory.AllowAnimations = true;
            this.vButtonOpenRealmDirectory.BackColor = System.Drawing.Color.Transparent;
            this.vButtonOpenRealmDirectory.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonOpenRealmDirectory.Location = new System.Drawing.Point(13, 388);
            this.vButtonOpenRealmDirectory.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonOpenRealmDirectory.Name = "vButtonOpenRealmDirectory";
            this.vButtonOpenRealmDirectory.RoundedCornersMask = ((byte)(15));
            this.vButtonOpenRealmDirectory.Size = new System.Drawing.Size(150, 28);
            this.vButtonOpenRealmDirectory.TabIndex = 16;
            this.vButtonOpenRealmDirectory.Text = "Open Realm Directory";
            this.vButtonOpenRealmDirectory.UseVisualStyleBackColor = false;
            this.vButtonOpenRealmDirectory.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonOpenRealmDirectory.Click += new System.EventHandler(this.vButtonOpenRealmDirectory_Click);
            // 
            // vLabelConfigureTime
            // 
            this.vLabelConfigureTime.BackColor = System.Drawing.Color.Transparent;
            this.vLabelConfigureTime.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelConfigureTime.Ellipsis = false;
            this.vLabelConfigureTime.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelConfigureTime.Location = new System.Drawing.Point(13, 217);
            this.vLabelConfigureTime.Margin = new System.Windows.Forms.Padding(5);
            this.vLabelConfigureTime.Multiline = true;
            this.vLabelConfigureTime.Name = "vLabelConfigureTime";
            this.vLabelConfigureTime.Size = new System.Drawing.Size(150, 62);
            this.vLabelConfigureTime.TabIndex = 14;
            this.vLabelConfigureTime.Text = "<TIME>";
            this.vLabelConfigureTime.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabelConfigureTime.UseMnemonics = true;
            this.vLabelConfigureTime.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel35
            // 
            this.vLabel35.BackColor = System.Drawing.Color.Transparent;
            this.vLabel35.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel35.Ellipsis = false;
            this.vLabel35.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel35.Location = new System.Drawing.Point(13, 189);
            this.vLabel35.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel35.Multiline = true;
            this.vLabel35.Name = "vLabel35";
            this.vLabel35.Size = new System.Drawing.Size(150, 25);
            this.vLabel35.TabIndex = 15;
            this.vLabel35.Text = "Server Time";
            this.vLabel35.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel35.UseMnemonics = true;
            this.vLabel35.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabelRealmId
            // 
            this.vLabelRealmId.BackColor = System.Drawing.Color.Transparent;
            this.vLabelRealmId.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelRealmId.Ellipsis = false;
            this.vLabelRealmId.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelRealmId.Location = new System.Drawing.Point(13, 160);
            this.vLabelRealmId.Margin = new System.Windows.Forms.Padding(5);
            this.vLabelRealmId.Multiline = true;
            this.vLabelRealmId.Name = "vLabelRealmId";
            this.vLabelRealmId.Size = new System.Drawing.Size(150, 25);
            this.vLabelRealmId.TabIndex = 12;
            this.vLabelRealmId.Text = "<ID>";
            this.vLabelRealmId.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabelRealmId.UseMnemonics = true;
            this.vLabelRealmId.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel3.Ellipsis = false;
            this.vLabel3.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel3.Location = new System.Drawing.Point(13, 125);
            this.vLabel3.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel3.Multiline = true;
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(150, 25);
            this.vLabel3.TabIndex = 13;
            this.vLabel3.Text = "Realm ID";
            this.vLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel3.UseMnemonics = true;
            this.vLabel3.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonSaveSettings
            // 
            this.vButtonSaveSettings.AllowAnimations = true;
            this.vButtonSaveSettings.BackColor = System.Drawing.Color.Transparent;
            this.vButtonSaveSettings.Location = new System.Drawing.Point(13, 286);
            this.vButtonSaveSettings.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonSaveSettings.Name = "vButtonSaveSettings";
            this.vButtonSaveSettings.RoundedCornersMask = ((byte)(15));
            this.vButtonSaveSettings.Size = new System.Drawing.Size(150, 28);
            this.vButtonSaveSettings.TabIndex = 8;
            this.vButtonSaveSettings.Text = "Save Settings";
            this.vButtonSaveSettings.UseVisualStyleBackColor = false;
            this.vButtonSaveSettings.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonSaveSettings.Click += new System.EventHandler(this.vButtonSaveSettings_Click);
            // 
            // vButtonServerDelete
            // 
            this.vButtonServerDelete.AllowAnimations = true;
            this.vButtonServerDelete.BackColor = System.Drawing.Color.Transparent;
            this.vButtonServerDelete.Location = new System.Drawing.Point(13, 480);
            this.vButtonServerDelete.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonServerDelete.Name = "vButtonServerDelete";
            this.vButtonServerDelete.RoundedCornersMask = ((byte)(15));
            this.vButtonServerDelete.Size = new System.Drawing.Size(150, 28);
            this.vButtonServerDelete.TabIndex = 7;
            this.vButtonServerDelete.Text = "Delete Server";
            this.vButtonServerDelete.UseVisualStyleBackColor = false;
            this.vButtonServerDelete.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonServerDelete.Click += new System.EventHandler(this.vButtonServerDelete_Click);
            // 
            // vButtonServerStart
            // 
            this.vButtonServerStart.AllowAnimations = true;
            this.vButtonServerStart.BackColor = System.Drawing.Color.Transparent;
            this.vButtonServerStart.Location = new System.Drawing.Point(13, 35);
            this.vButtonServerStart.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonServerStart.Name = "vButtonServerStart";
            this.vButtonServerStart.RoundedCornersMask = ((byte)(15));
            this.vButtonServerStart.Size = new System.Drawing.Size(150, 28);
            this.vButtonServerStart.TabIndex = 7;
            this.vButtonServerStart.Text = "Start Server";
            this.vButtonServerStart.UseVisualStyleBackColor = false;
            this.vButtonServerStart.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonServerStart.Click += new System.EventHandler(this.vButtonServerStart_Click);
            // 
            // vTabControlConfigure
            // 
            this.vTabControlConfigure.AllowAnimations = true;
            this.vTabControlConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlConfigure.Controls.Add(this.vTabPageBasic);
            this.vTabControlConfigure.Controls.Add(this.vTabPageNetworking);
            this.vTabControlConfigure.Controls.Add(this.vTabPageMessaging);
            this.vTabControlConfigure.Controls.Add(this.vTabPageWhiteList);
            this.vTabControlConfigure.Controls.Add(this.vTabPageAdmins);
            this.vTabControlConfigure.Controls.Add(this.vTabPageScripts);
            this.vTabControlConfigure.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabControlConfigure.Location = new System.Drawing.Point(206, 48);
            this.vTabControlConfigure.Name = "vTabControlConfigure";
            this.vTabControlConfigure.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            this.vTabControlConfigure.Size = new System.Drawing.Size(801, 598);
            this.vTabControlConfigure.TabAlignment = VIBlend.WinForms.Controls.vTabPageAlignment.Top;
            this.vTabControlConfigure.TabIndex = 24;
            this.vTabControlConfigure.TabPages.Add(this.vTabPageBasic);
            this.vTabControlConfigure.TabPages.Add(this.vTabPageNetworking);
            this.vTabControlConfigure.TabPages.Add(this.vTabPageMessaging);
            this.vTabControlConfigure.TabPages.Add(this.vTabPageWhiteList);
            this.vTabControlConfigure.TabPages.Add(this.vTabPageAdmins);
            this.vTabControlConfigure.TabPages.Add(this.vTabPageScripts);
            this.vTabControlConfigure.TabsAreaBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vTabControlConfigure.TabsShape = VIBlend.WinForms.Controls.TabsShape.Button;
            this.vTabControlConfigure.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTabPageBasic
            // 
            this.vTabPageBasic.Controls.Add(this.vNumericUpDownMaxThreads);
            this.vTabPageBasic.Controls.Add(this.vLabel15);
            this.vTabPageBasic.Controls.Add(this.vLabel14);
            this.vTabPageBasic.Controls.Add(this.vTextBoxRemoteAdminPassword);
            this.vTabPageBasic.Controls.Add(this.vLabel45);
            this.vTabPageBasic.Controls.Add(this.vButtonRandomSeed);
            this.vTabPageBasic.Controls.Add(this.vLabel7);
            this.vTabPageBasic.Controls.Add(this.vLabel6);
            this.vTabPageBasic.Controls.Add(this.vLabel2);
            this.vTabPageBasic.Controls.Add(this.vTextBoxPassword);
            this.vTabPageBasic.Controls.Add(this.vTextBoxSeed);
            this.vTabPageBasic.Controls.Add(this.vCheckBoxPublic);
            this.vTabPageBasic.Controls.Add(this.vTextBoxServerName);
            this.vTabPageBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageBasic.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageBasic.Location = new System.Drawing.Point(0, 45);
            this.vTabPageBasic.Name = "vTabPageBasic";
            this.vTabPageBasic.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageBasic.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageBasic.Size = new System.Drawing.Size(801, 553);
            this.vTabPageBasic.TabIndex = 6;
            this.vTabPageBasic.Text = "Basic";
            this.vTabPageBasic.TextFont = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageBasic.TooltipText = "Basic";
            this.vTabPageBasic.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTabPageBasic.Visible = false;
            // 
            // vNumericUpDownMaxThreads
            // 
            this.vNumericUpDownMaxThreads.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownMaxThreads.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownMaxThreads.EnableBorderHighlight = false;
            this.vNumericUpDownMaxThreads.Location = new System.Drawing.Point(185, 216);
            this.vNumericUpDownMaxThreads.MaxLength = 32767;
            this.vNumericUpDownMaxThreads.Name = "vNumericUpDownMaxThreads";
            this.vNumericUpDownMaxThreads.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownMaxThreads.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownMaxThreads.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownMaxThreads.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownMaxThreads.Size = new System.Drawing.Size(96, 23);
            this.vNumericUpDownMaxThreads.TabIndex = 61;
            this.vNumericUpDownMaxThreads.UseThemeForeColor = true;
            this.vNumericUpDownMaxThreads.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel15
            // 
            this.vLabel15.BackColor = System.Drawing.Color.Transparent;
            this.vLabel15.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel15.Ellipsis = false;
            this.vLabel15.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel15.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel15.Location = new System.Drawing.Point(9, 334);
            this.vLabel15.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel15.Multiline = true;
            this.vLabel15.Name = "vLabel15";
            this.vLabel15.Size = new System.Drawing.Size(724, 33);
            this.vLabel15.TabIndex = 60;
            this.vLabel15.Text = "Leave blank to disable. This will also disable the \"Admin UI\" application after y" +
                "ou click \"Start Server\".";
            this.vLabel15.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.vLabel15.UseMnemonics = true;
            this.vLabel15.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel14
            // 
            this.vLabel14.BackColor = System.Drawing.Color.Transparent;
            this.vLabel14.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel14.Ellipsis = false;
            this.vLabel14.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel14.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel14.Location = new System.Drawing.Point(9, 309);
            this.vLabel14.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel14.Multiline = true;
            this.vLabel14.Name = "vLabel14";
            this.vLabel14.Size = new System.Drawing.Size(198, 25);
            this.vLabel14.TabIndex = 59;
            this.vLabel14.Text = "Remote Admin Password:";
            this.vLabel14.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel14.UseMnemonics = true;
            this.vLabel14.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTextBoxRemoteAdminPassword
            // 
            this.vTextBoxRemoteAdminPassword.BackColor = System.Drawing.Color.White;
            this.vTextBoxRemoteAdminPassword.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxRemoteAdminPassword.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxRemoteAdminPassword.DefaultText = "Enter Remote Server Password...";
            this.vTextBoxRemoteAdminPassword.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxRemoteAdminPassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxRemoteAdminPassword.Location = new System.Drawing.Point(217, 311);
            this.vTextBoxRemoteAdminPassword.Margin = new System.Windows.Forms.Padding(5);
            this.vTextBoxRemoteAdminPassword.MaxLength = 32767;
            this.vTextBoxRemoteAdminPassword.Name = "vTextBoxRemoteAdminPassword";
            this.vTextBoxRemoteAdminPassword.PasswordChar = '\0';
            this.vTextBoxRemoteAdminPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxRemoteAdminPassword.SelectionLength = 0;
            this.vTextBoxRemoteAdminPassword.SelectionStart = 0;
            this.vTextBoxRemoteAdminPassword.Size = new System.Drawing.Size(378, 23);
            this.vTextBoxRemoteAdminPassword.TabIndex = 58;
            this.vTextBoxRemoteAdminPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxRemoteAdminPassword.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel45
            // 
            this.vLabel45.BackColor = System.Drawing.Color.Transparent;
            this.vLabel45.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel45.Ellipsis = false;
            this.vLabel45.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel45.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel45.Location = new System.Drawing.Point(9, 217);
            this.vLabel45.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel45.Multiline = true;
            this.vLabel45.Name = "vLabel45";
            this.vLabel45.Size = new System.Drawing.Size(163, 25);
            this.vLabel45.TabIndex = 54;
            this.vLabel45.Text = "Max CPU Threads:";
            this.vLabel45.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel45.UseMnemonics = true;
            this.vLabel45.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonRandomSeed
            // 
            this.vButtonRandomSeed.AllowAnimations = true;
            this.vButtonRandomSeed.BackColor = System.Drawing.Color.Transparent;
            this.vButtonRandomSeed.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonRandomSeed.Location = new System.Drawing.Point(602, 49);
            this.vButtonRandomSeed.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonRandomSeed.Name = "vButtonRandomSeed";
            this.vButtonRandomSeed.RoundedCornersMask = ((byte)(15));
            this.vButtonRandomSeed.Size = new System.Drawing.Size(131, 26);
            this.vButtonRandomSeed.TabIndex = 42;
            this.vButtonRandomSeed.Text = "Random Seed";
            this.vButtonRandomSeed.UseVisualStyleBackColor = false;
            this.vButtonRandomSeed.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonRandomSeed.Click += new System.EventHandler(this.vButtonRandomSeed_Click);
            // 
            // vLabel7
            // 
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel7.Ellipsis = false;
            this.vLabel7.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel7.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel7.Location = new System.Drawing.Point(9, 49);
            this.vLabel7.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel7.Multiline = true;
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(163, 25);
            this.vLabel7.TabIndex = 45;
            this.vLabel7.Text = "Realm Seed:";
            this.vLabel7.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel7.UseMnemonics = true;
            this.vLabel7.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel6.Ellipsis = false;
            this.vLabel6.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel6.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel6.Location = new System.Drawing.Point(9, 157);
            this.vLabel6.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel6.Multiline = true;
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(163, 25);
            this.vLabel6.TabIndex = 49;
            this.vLabel6.Text = "Password:";
            this.vLabel6.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel6.UseMnemonics = true;
            this.vLabel6.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel2.Ellipsis = false;
            this.vLabel2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel2.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel2.Location = new System.Drawing.Point(9, 9);
            this.vLabel2.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel2.Multiline = true;
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(163, 25);
            this.vLabel2.TabIndex = 44;
            this.vLabel2.Text = "Server Name:";
            this.vLabel2.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel2.UseMnemonics = true;
            this.vLabel2.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTextBoxPassword
            // 
            this.vTextBoxPassword.BackColor = System.Drawing.Color.White;
            this.vTextBoxPassword.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxPassword.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxPassword.DefaultText = "Enter Server Password...";
            this.vTextBoxPassword.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxPassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxPassword.Location = new System.Drawing.Point(185, 157);
            this.vTextBoxPassword.Margin = new System.Windows.Forms.Padding(5);
            this.vTextBoxPassword.MaxLength = 32767;
            this.vTextBoxPassword.Name = "vTextBoxPassword";
            this.vTextBoxPassword.PasswordChar = '\0';
            this.vTextBoxPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxPassword.SelectionLength = 0;
            this.vTextBoxPassword.SelectionStart = 0;
            this.vTextBoxPassword.Size = new System.Drawing.Size(410, 23);
            this.vTextBoxPassword.TabIndex = 37;
            this.vTextBoxPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxPassword.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTextBoxSeed
            // 
            this.vTextBoxSeed.BackColor = System.Drawing.Color.White;
            this.vTextBoxSeed.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxSeed.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxSeed.DefaultText = "Enter a Realm Seed...";
            this.vTextBoxSeed.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxSeed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxSeed.Location = new System.Drawing.Point(185, 51);
            this.vTextBoxSeed.Margin = new System.Windows.Forms.Padding(5);
            this.vTextBoxSeed.MaxLength = 32767;
            this.vTextBoxSeed.Name = "vTextBoxSeed";
            this.vTextBoxSeed.PasswordChar = '\0';
            this.vTextBoxSeed.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxSeed.SelectionLength = 0;
            this.vTextBoxSeed.SelectionStart = 0;
            this.vTextBoxSeed.Size = new System.Drawing.Size(410, 23);
            this.vTextBoxSeed.TabIndex = 36;
            this.vTextBoxSeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxSeed.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vCheckBoxPublic
            // 
            this.vCheckBoxPublic.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPublic.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxPublic.Location = new System.Drawing.Point(185, 81);
            this.vCheckBoxPublic.Margin = new System.Windows.Forms.Padding(5);
            this.vCheckBoxPublic.Name = "vCheckBoxPublic";
            this.vCheckBoxPublic.Size = new System.Drawing.Size(237, 24);
            this.vCheckBoxPublic.TabIndex = 38;
            this.vCheckBoxPublic.Text = "Display in Public Server List";
            this.vCheckBoxPublic.UseThemeTextColor = false;
            this.vCheckBoxPublic.UseVisualStyleBackColor = false;
            this.vCheckBoxPublic.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTextBoxServerName
            // 
            this.vTextBoxServerName.BackColor = System.Drawing.Color.White;
            this.vTextBoxServerName.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxServerName.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxServerName.DefaultText = "Enter Server Name...";
            this.vTextBoxServerName.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxServerName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxServerName.Location = new System.Drawing.Point(185, 9);
            this.vTextBoxServerName.Margin = new System.Windows.Forms.Padding(5);
            this.vTextBoxServerName.MaxLength = 32767;
            this.vTextBoxServerName.Name = "vTextBoxServerName";
            this.vTextBoxServerName.PasswordChar = '\0';
            this.vTextBoxServerName.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxServerName.SelectionLength = 0;
            this.vTextBoxServerName.SelectionStart = 0;
            this.vTextBoxServerName.Size = new System.Drawing.Size(410, 23);
            this.vTextBoxServerName.TabIndex = 34;
            this.vTextBoxServerName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxServerName.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTabPageNetworking
            // 
            this.vTabPageNetworking.Controls.Add(this.vGroupBox2);
            this.vTabPageNetworking.Controls.Add(this.vGroupBox3);
            this.vTabPageNetworking.Controls.Add(this.vGroupBox1);
            this.vTabPageNetworking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageNetworking.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageNetworking.Location = new System.Drawing.Point(0, 45);
            this.vTabPageNetworking.Name = "vTabPageNetworking";
            this.vTabPageNetworking.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageNetworking.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageNetworking.Size = new System.Drawing.Size(801, 553);
            this.vTabPageNetworking.TabIndex = 7;
            this.vTabPageNetworking.Text = "Advanced";
            this.vTabPageNetworking.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageNetworking.TooltipText = "Network";
            this.vTabPageNetworking.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTabPageNetworking.Visible = false;
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vLabel32);
            this.vGroupBox2.Controls.Add(this.vNumericUpDownMaxPlayers);
            this.vGroupBox2.Controls.Add(this.vCheckBoxAnnouncePlayerJoins);
            this.vGroupBox2.Controls.Add(this.vLabel12);
            this.vGroupBox2.Controls.Add(this.vNumericUpDownMaxCharactersPerPlayer);
            this.vGroupBox2.Location = new System.Drawing.Point(16, 181);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(771, 154);
            this.vGroupBox2.TabIndex = 81;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Players";
            this.vGroupBox2.UseThemeBorderColor = true;
            this.vGroupBox2.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vLabel32
            // 
            this.vLabel32.BackColor = System.Drawing.Color.Transparent;
            this.vLabel32.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel32.Ellipsis = false;
            this.vLabel32.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel32.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel32.Location = new System.Drawing.Point(8, 21);
            this.vLabel32.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel32.Multiline = true;
            this.vLabel32.Name = "vLabel32";
            this.vLabel32.Size = new System.Drawing.Size(163, 25);
            this.vLabel32.TabIndex = 61;
            this.vLabel32.Text = "Max Players:";
            this.vLabel32.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel32.UseMnemonics = true;
            this.vLabel32.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vNumericUpDownMaxPlayers
            // 
            this.vNumericUpDownMaxPlayers.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownMaxPlayers.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownMaxPlayers.EnableBorderHighlight = false;
            this.vNumericUpDownMaxPlayers.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownMaxPlayers.Location = new System.Drawing.Point(275, 24);
            this.vNumericUpDownMaxPlayers.Margin = new System.Windows.Forms.Padding(5);
            this.vNumericUpDownMaxPlayers.Maximum = 65535;
            this.vNumericUpDownMaxPlayers.MaxLength = 5;
            this.vNumericUpDownMaxPlayers.Minimum = 1;
            this.vNumericUpDownMaxPlayers.Name = "vNumericUpDownMaxPlayers";
            this.vNumericUpDownMaxPlayers.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownMaxPlayers.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownMaxPlayers.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownMaxPlayers.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownMaxPlayers.Size = new System.Drawing.Size(80, 22);
            this.vNumericUpDownMaxPlayers.TabIndex = 60;
            this.vNumericUpDownMaxPlayers.UseThemeForeColor = true;
            this.vNumericUpDownMaxPlayers.Value = 1;
            this.vNumericUpDownMaxPlayers.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vCheckBoxAnnouncePlayerJoins
            // 
            this.vCheckBoxAnnouncePlayerJoins.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAnnouncePlayerJoins.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxAnnouncePlayerJoins.Location = new System.Drawing.Point(8, 97);
            this.vCheckBoxAnnouncePlayerJoins.Margin = new System.Windows.Forms.Padding(5);
            this.vCheckBoxAnnouncePlayerJoins.Name = "vCheckBoxAnnouncePlayerJoins";
            this.vCheckBoxAnnouncePlayerJoins.Size = new System.Drawing.Size(414, 24);
            this.vCheckBoxAnnouncePlayerJoins.TabIndex = 64;
            this.vCheckBoxAnnouncePlayerJoins.Text = "Display Player Join Messages";
            this.vCheckBoxAnnouncePlayerJoins.UseThemeTextColor = false;
            this.vCheckBoxAnnouncePlayerJoins.UseVisualStyleBackColor = false;
            this.vCheckBoxAnnouncePlayerJoins.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel12
            // 
            this.vLabel12.BackColor = System.Drawing.Color.Transparent;
            this.vLabel12.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel12.Ellipsis = false;
            this.vLabel12.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel12.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel12.Location = new System.Drawing.Point(8, 64);
            this.vLabel12.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel12.Multiline = true;
            this.vLabel12.Name = "vLabel12";
            this.vLabel12.Size = new System.Drawing.Size(214, 25);
            this.vLabel12.TabIndex = 63;
            this.vLabel12.Text = "Max Characters Per Player:";
            this.vLabel12.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel12.UseMnemonics = true;
            this.vLabel12.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vNumericUpDownMaxCharactersPerPlayer
            // 
            this.vNumericUpDownMaxCharactersPerPlayer.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownMaxCharactersPerPlayer.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownMaxCharactersPerPlayer.EnableBorderHighlight = false;
            this.vNumericUpDownMaxCharactersPerPlayer.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownMaxCharactersPerPlayer.Location = new System.Drawing.Point(275, 65);
            this.vNumericUpDownMaxCharactersPerPlayer.Margin = new System.Windows.Forms.Padding(5);
            this.vNumericUpDownMaxCharactersPerPlayer.Maximum = 255;
            this.vNumericUpDownMaxCharactersPerPlayer.MaxLength = 5;
            this.vNumericUpDownMaxCharactersPerPlayer.Minimum = 1;
            this.vNumericUpDownMaxCharactersPerPlayer.Name = "vNumericUpDownMaxCharactersPerPlayer";
            this.vNumericUpDownMaxCharactersPerPlayer.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownMaxCharactersPerPlayer.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownMaxCharactersPerPlayer.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownMaxCharactersPerPlayer.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownMaxCharactersPerPlayer.Size = new System.Drawing.Size(80, 22);
            this.vNumericUpDownMaxCharactersPerPlayer.TabIndex = 62;
            this.vNumericUpDownMaxCharactersPerPlayer.UseThemeForeColor = true;
            this.vNumericUpDownMaxCharactersPerPlayer.Value = 1;
            this.vNumericUpDownMaxCharactersPerPlayer.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.vNumericUpDownWebQueryListenPort);
            this.vGroupBox3.Controls.Add(this.vLabel1);
            this.vGroupBox3.Controls.Add(this.vCheckBoxEnableWebQueryServer);
            this.vGroupBox3.Controls.Add(this.vLabel4);
            this.vGroupBox3.Controls.Add(this.vNumericUpDownPort);
            this.vGroupBox3.Controls.Add(this.vLabel9);
            this.vGroupBox3.Controls.Add(this.vComboBoxServerType);
            this.vGroupBox3.Location = new System.Drawing.Point(11, 7);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(776, 168);
            this.vGroupBox3.TabIndex = 82;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = " ";
            this.vGroupBox3.UseThemeBorderColor = true;
            this.vGroupBox3.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel4.Ellipsis = false;
            this.vLabel4.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel4.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel4.Location = new System.Drawing.Point(8, 21);
            this.vLabel4.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel4.Multiline = true;
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(163, 25);
            this.vLabel4.TabIndex = 57;
            this.vLabel4.Text = "Server Type:";
            this.vLabel4.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel4.UseMnemonics = true;
            this.vLabel4.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vNumericUpDownPort
            // 
            this.vNumericUpDownPort.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownPort.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownPort.EnableBorderHighlight = false;
            this.vNumericUpDownPort.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownPort.Location = new System.Drawing.Point(184, 59);
            this.vNumericUpDownPort.Margin = new System.Windows.Forms.Padding(5);
            this.vNumericUpDownPort.Maximum = 65535;
            this.vNumericUpDownPort.MaxLength = 5;
            this.vNumericUpDownPort.Minimum = 1;
            this.vNumericUpDownPort.Name = "vNumericUpDownPort";
            this.vNumericUpDownPort.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownPort.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownPort.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownPort.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownPort.Size = new System.Drawing.Size(80, 22);
            this.vNumericUpDownPort.TabIndex = 54;
            this.vNumericUpDownPort.UseThemeForeColor = true;
            this.vNumericUpDownPort.Value = 1;
            this.vNumericUpDownPort.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel9
            // 
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel9.Ellipsis = false;
            this.vLabel9.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel9.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel9.Location = new System.Drawing.Point(8, 56);
            this.vLabel9.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel9.Multiline = true;
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(163, 25);
            this.vLabel9.TabIndex = 55;
            this.vLabel9.Text = "Listen Port:";
            this.vLabel9.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel9.UseMnemonics = true;
            this.vLabel9.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vComboBoxServerType
            // 
            this.vComboBoxServerType.BackColor = System.Drawing.Color.White;
            this.vComboBoxServerType.DisplayMember = "";
            this.vComboBoxServerType.DropDownMaximumSize = new System.Drawing.Size(1000, 1000);
            this.vComboBoxServerType.DropDownMinimumSize = new System.Drawing.Size(10, 10);
            this.vComboBoxServerType.DropDownResizeDirection = VIBlend.WinForms.Controls.SizingDirection.OnFooter;
            this.vComboBoxServerType.DropDownWidth = 409;
            this.vComboBoxServerType.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vComboBoxServerType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vComboBoxServerType.ItemHeight = 32;
            this.vComboBoxServerType.Location = new System.Drawing.Point(184, 21);
            this.vComboBoxServerType.Name = "vComboBoxServerType";
            this.vComboBoxServerType.RoundedCornersMaskListItem = ((byte)(15));
            this.vComboBoxServerType.Size = new System.Drawing.Size(409, 23);
            this.vComboBoxServerType.TabIndex = 56;
            this.vComboBoxServerType.UseThemeBackColor = false;
            this.vComboBoxServerType.UseThemeDropDownArrowColor = true;
            this.vComboBoxServerType.ValueMember = "";
            this.vComboBoxServerType.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vComboBoxServerType.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel19);
            this.vGroupBox1.Controls.Add(this.vLabel18);
            this.vGroupBox1.Controls.Add(this.vLabel17);
            this.vGroupBox1.Controls.Add(this.vCheckBoxConfigureTimeFreeze);
            this.vGroupBox1.Controls.Add(this.vCheckBoxWeatherFrozen);
            this.vGroupBox1.Controls.Add(this.vCheckBoxGlobalChatEnabled);
            this.vGroupBox1.Location = new System.Drawing.Point(16, 341);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(776, 144);
            this.vGroupBox1.TabIndex = 80;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Game Systems";
            this.vGroupBox1.UseThemeBorderColor = true;
            this.vGroupBox1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vLabel19
            // 
            this.vLabel19.BackColor = System.Drawing.Color.Transparent;
            this.vLabel19.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel19.Ellipsis = false;
            this.vLabel19.Enabled = false;
            this.vLabel19.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel19.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel19.Location = new System.Drawing.Point(374, 98);
            this.vLabel19.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel19.Multiline = true;
            this.vLabel19.Name = "vLabel19";
            this.vLabel19.Size = new System.Drawing.Size(368, 25);
            this.vLabel19.TabIndex = 85;
            this.vLabel19.Text = "Does the time of day advance?";
            this.vLabel19.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.vLabel19.UseMnemonics = true;
            this.vLabel19.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel18
            // 
            this.vLabel18.BackColor = System.Drawing.Color.Transparent;
            this.vLabel18.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel18.Ellipsis = false;
            this.vLabel18.Enabled = false;
            this.vLabel18.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel18.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel18.Location = new System.Drawing.Point(376, 59);
            this.vLabel18.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel18.Multiline = true;
            this.vLabel18.Name = "vLabel18";
            this.vLabel18.Size = new System.Drawing.Size(368, 25);
            this.vLabel18.TabIndex = 84;
            this.vLabel18.Text = "Does the weather change?";
            this.vLabel18.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.vLabel18.UseMnemonics = true;
            this.vLabel18.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel17
            // 
            this.vLabel17.BackColor = System.Drawing.Color.Transparent;
            this.vLabel17.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel17.Ellipsis = false;
            this.vLabel17.Enabled = false;
            this.vLabel17.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel17.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel17.Location = new System.Drawing.Point(405, 21);
            this.vLabel17.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel17.Multiline = true;
            this.vLabel17.Name = "vLabel17";
            this.vLabel17.Size = new System.Drawing.Size(347, 25);
            this.vLabel17.TabIndex = 83;
            this.vLabel17.Text = "Can players talk on a global channel visible to everyone?";
            this.vLabel17.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.vLabel17.UseMnemonics = true;
            this.vLabel17.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vCheckBoxConfigureTimeFreeze
            // 
            this.vCheckBoxConfigureTimeFreeze.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxConfigureTimeFreeze.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxConfigureTimeFreeze.Location = new System.Drawing.Point(8, 99);
            this.vCheckBoxConfigureTimeFreeze.Margin = new System.Windows.Forms.Padding(5);
            this.vCheckBoxConfigureTimeFreeze.Name = "vCheckBoxConfigureTimeFreeze";
            this.vCheckBoxConfigureTimeFreeze.Size = new System.Drawing.Size(208, 24);
            this.vCheckBoxConfigureTimeFreeze.TabIndex = 82;
            this.vCheckBoxConfigureTimeFreeze.Text = "Time Frozen";
            this.vCheckBoxConfigureTimeFreeze.UseThemeTextColor = false;
            this.vCheckBoxConfigureTimeFreeze.UseVisualStyleBackColor = false;
            this.vCheckBoxConfigureTimeFreeze.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vCheckBoxWeatherFrozen
            // 
            this.vCheckBoxWeatherFrozen.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxWeatherFrozen.Enabled = false;
            this.vCheckBoxWeatherFrozen.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxWeatherFrozen.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.vCheckBoxWeatherFrozen.Location = new System.Drawing.Point(8, 60);
            this.vCheckBoxWeatherFrozen.Margin = new System.Windows.Forms.Padding(5);
            this.vCheckBoxWeatherFrozen.Name = "vCheckBoxWeatherFrozen";
            this.vCheckBoxWeatherFrozen.Size = new System.Drawing.Size(208, 24);
            this.vCheckBoxWeatherFrozen.TabIndex = 81;
            this.vCheckBoxWeatherFrozen.Text = "Weather Frozen";
            this.vCheckBoxWeatherFrozen.UseThemeTextColor = false;
            this.vCheckBoxWeatherFrozen.UseVisualStyleBackColor = false;
            this.vCheckBoxWeatherFrozen.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vCheckBoxGlobalChatEnabled
            // 
            this.vCheckBoxGlobalChatEnabled.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxGlobalChatEnabled.Checked = true;
            this.vCheckBoxGlobalChatEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxGlobalChatEnabled.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxGlobalChatEnabled.Location = new System.Drawing.Point(8, 22);
            this.vCheckBoxGlobalChatEnabled.Margin = new System.Windows.Forms.Padding(5);
            this.vCheckBoxGlobalChatEnabled.Name = "vCheckBoxGlobalChatEnabled";
            this.vCheckBoxGlobalChatEnabled.Size = new System.Drawing.Size(208, 24);
            this.vCheckBoxGlobalChatEnabled.TabIndex = 80;
            this.vCheckBoxGlobalChatEnabled.Text = "Enable Global Chat";
            this.vCheckBoxGlobalChatEnabled.UseThemeTextColor = false;
            this.vCheckBoxGlobalChatEnabled.UseVisualStyleBackColor = false;
            this.vCheckBoxGlobalChatEnabled.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTabPageMessaging
            // 
            this.vTabPageMessaging.Controls.Add(this.vGroupBox5);
            this.vTabPageMessaging.Controls.Add(this.vGroupBox4);
            this.vTabPageMessaging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageMessaging.Enabled = false;
            this.vTabPageMessaging.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageMessaging.Location = new System.Drawing.Point(0, 45);
            this.vTabPageMessaging.Name = "vTabPageMessaging";
            this.vTabPageMessaging.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageMessaging.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageMessaging.Size = new System.Drawing.Size(801, 553);
            this.vTabPageMessaging.TabIndex = 4;
            this.vTabPageMessaging.Text = "Messaging";
            this.vTabPageMessaging.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageMessaging.TooltipText = "Messaging";
            this.vTabPageMessaging.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTabPageMessaging.Visible = false;
            // 
            // vGroupBox5
            // 
            this.vGroupBox5.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox5.Controls.Add(this.vButtonDeletePeriodicMessage);
            this.vGroupBox5.Controls.Add(this.vLabel8);
            this.vGroupBox5.Controls.Add(this.vListBoxPeriodicMessage);
            this.vGroupBox5.Location = new System.Drawing.Point(11, 291);
            this.vGroupBox5.Name = "vGroupBox5";
            this.vGroupBox5.Size = new System.Drawing.Size(783, 205);
            this.vGroupBox5.TabIndex = 46;
            this.vGroupBox5.TabStop = false;
            this.vGroupBox5.Text = "Messaging Configuration";
            this.vGroupBox5.UseThemeBorderColor = true;
            this.vGroupBox5.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vButtonDeletePeriodicMessage
            // 
            this.vButtonDeletePeriodicMessage.AllowAnimations = true;
            this.vButtonDeletePeriodicMessage.BackColor = System.Drawing.Color.Transparent;
            this.vButtonDeletePeriodicMessage.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonDeletePeriodicMessage.Location = new System.Drawing.Point(615, 155);
            this.vButtonDeletePeriodicMessage.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonDeletePeriodicMessage.Name = "vButtonDeletePeriodicMessage";
            this.vButtonDeletePeriodicMessage.RoundedCornersMask = ((byte)(15));
            this.vButtonDeletePeriodicMessage.Size = new System.Drawing.Size(96, 28);
            this.vButtonDeletePeriodicMessage.TabIndex = 44;
            this.vButtonDeletePeriodicMessage.Text = "Delete";
            this.vButtonDeletePeriodicMessage.UseVisualStyleBackColor = false;
            this.vButtonDeletePeriodicMessage.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonDeletePeriodicMessage.Click += new System.EventHandler(this.vButtonDeletePeriodicMessage_Click);
            // 
            // vLabel8
            // 
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel8.Ellipsis = false;
            this.vLabel8.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel8.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel8.Location = new System.Drawing.Point(13, 21);
            this.vLabel8.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel8.Multiline = true;
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(163, 25);
            this.vLabel8.TabIndex = 12;
            this.vLabel8.Text = "Periodic Messages:";
            this.vLabel8.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel8.UseMnemonics = true;
            this.vLabel8.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vListBoxPeriodicMessage
            // 
            this.vListBoxPeriodicMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxPeriodicMessage.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.vListBoxPeriodicMessage.ItemHeight = 32;
            this.vListBoxPeriodicMessage.Location = new System.Drawing.Point(26, 54);
            this.vListBoxPeriodicMessage.Name = "vListBoxPeriodicMessage";
            this.vListBoxPeriodicMessage.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxPeriodicMessage.Size = new System.Drawing.Size(576, 129);
            this.vListBoxPeriodicMessage.TabIndex = 13;
            this.vListBoxPeriodicMessage.Text = "vListBoxPeriodicMessage";
            this.vListBoxPeriodicMessage.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxPeriodicMessage.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxPeriodicMessage.ItemMouseUp += new System.EventHandler<VIBlend.WinForms.Controls.ListItemMouseEventArgs>(this.vListBoxPeriodicMessage_ItemMouseUp);
            // 
            // vGroupBox4
            // 
            this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox4.Controls.Add(this.vGroupBox6);
            this.vGroupBox4.Controls.Add(this.groupBoxAddPeriodicMessage);
            this.vGroupBox4.Location = new System.Drawing.Point(11, 7);
            this.vGroupBox4.Name = "vGroupBox4";
            this.vGroupBox4.Size = new System.Drawing.Size(783, 284);
            this.vGroupBox4.TabIndex = 45;
            this.vGroupBox4.TabStop = false;
            this.vGroupBox4.Text = "Configure";
            this.vGroupBox4.UseThemeBorderColor = true;
            this.vGroupBox4.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vGroupBox6
            // 
            this.vGroupBox6.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox6.Controls.Add(this.vTextBoxMOTD);
            this.vGroupBox6.Location = new System.Drawing.Point(13, 91);
            this.vGroupBox6.Name = "vGroupBox6";
            this.vGroupBox6.Size = new System.Drawing.Size(764, 187);
            this.vGroupBox6.TabIndex = 42;
            this.vGroupBox6.TabStop = false;
            this.vGroupBox6.Text = "Server Join Message";
            this.vGroupBox6.UseThemeBorderColor = true;
            this.vGroupBox6.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vTextBoxMOTD
            // 
            this.vTextBoxMOTD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vTextBoxMOTD.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxMOTD.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxMOTD.DefaultText = "Enter an optional Server Message...";
            this.vTextBoxMOTD.DefaultTextColor = System.Drawing.SystemColors.ControlLight;
            this.vTextBoxMOTD.DefaultTextFont = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxMOTD.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxMOTD.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.vTextBoxMOTD.Location = new System.Drawing.Point(13, 21);
            this.vTextBoxMOTD.Margin = new System.Windows.Forms.Padding(5);
            this.vTextBoxMOTD.MaxLength = 32767;
            this.vTextBoxMOTD.Multiline = true;
            this.vTextBoxMOTD.Name = "vTextBoxMOTD";
            this.vTextBoxMOTD.PasswordChar = '\0';
            this.vTextBoxMOTD.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxMOTD.SelectionLength = 0;
            this.vTextBoxMOTD.SelectionStart = 0;
            this.vTextBoxMOTD.Size = new System.Drawing.Size(733, 141);
            this.vTextBoxMOTD.TabIndex = 10;
            this.vTextBoxMOTD.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxMOTD.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // groupBoxAddPeriodicMessage
            // 
            this.groupBoxAddPeriodicMessage.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxAddPeriodicMessage.Controls.Add(this.vNumericUpDownPeriodicMessageInterval);
            this.groupBoxAddPeriodicMessage.Controls.Add(this.vButtonSavePeriodicMessage);
            this.groupBoxAddPeriodicMessage.Controls.Add(this.vTextBoxPeriodicMessage);
            this.groupBoxAddPeriodicMessage.Controls.Add(this.vLabel10);
            this.groupBoxAddPeriodicMessage.Controls.Add(this.vLabel11);
            this.groupBoxAddPeriodicMessage.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAddPeriodicMessage.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxAddPeriodicMessage.Location = new System.Drawing.Point(13, 19);
            this.groupBoxAddPeriodicMessage.Name = "groupBoxAddPeriodicMessage";
            this.groupBoxAddPeriodicMessage.Size = new System.Drawing.Size(764, 66);
            this.groupBoxAddPeriodicMessage.TabIndex = 41;
            this.groupBoxAddPeriodicMessage.TabStop = false;
            this.groupBoxAddPeriodicMessage.Text = "Send periodic message every few minutes...";
            this.groupBoxAddPeriodicMessage.UseThemeBorderColor = true;
            this.groupBoxAddPeriodicMessage.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vNumericUpDownPeriodicMessageInterval
            // 
            this.vNumericUpDownPeriodicMessageInterval.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownPeriodicMessageInterval.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownPeriodicMessageInterval.EnableBorderHighlight = false;
            this.vNumericUpDownPeriodicMessageInterval.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownPeriodicMessageInterval.Location = new System.Drawing.Point(377, 27);
            this.vNumericUpDownPeriodicMessageInterval.Margin = new System.Windows.Forms.Padding(5);
            this.vNumericUpDownPeriodicMessageInterval.Maximum = 65535;
            this.vNumericUpDownPeriodicMessageInterval.MaxLength = 255;
            this.vNumericUpDownPeriodicMessageInterval.Minimum = 1;
            this.vNumericUpDownPeriodicMessageInterval.Name = "vNumericUpDownPeriodicMessageInterval";
            this.vNumericUpDownPeriodicMessageInterval.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownPeriodicMessageInterval.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownPeriodicMessageInterval.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownPeriodicMessageInterval.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownPeriodicMessageInterval.Size = new System.Drawing.Size(87, 26);
            this.vNumericUpDownPeriodicMessageInterval.TabIndex = 44;
            this.vNumericUpDownPeriodicMessageInterval.UseThemeForeColor = true;
            this.vNumericUpDownPeriodicMessageInterval.Value = 1;
            this.vNumericUpDownPeriodicMessageInterval.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonSavePeriodicMessage
            // 
            this.vButtonSavePeriodicMessage.AllowAnimations = true;
            this.vButtonSavePeriodicMessage.BackColor = System.Drawing.Color.Transparent;
            this.vButtonSavePeriodicMessage.Location = new System.Drawing.Point(479, 25);
            this.vButtonSavePeriodicMessage.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonSavePeriodicMessage.Name = "vButtonSavePeriodicMessage";
            this.vButtonSavePeriodicMessage.RoundedCornersMask = ((byte)(15));
            this.vButtonSavePeriodicMessage.Size = new System.Drawing.Size(96, 28);
            this.vButtonSavePeriodicMessage.TabIndex = 43;
            this.vButtonSavePeriodicMessage.Text = "Save";
            this.vButtonSavePeriodicMessage.UseVisualStyleBackColor = false;
            this.vButtonSavePeriodicMessage.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonSavePeriodicMessage.Click += new System.EventHandler(this.vButtonSavePeriodicMessage_Click);
            // 
            // vTextBoxPeriodicMessage
            // 
            this.vTextBoxPeriodicMessage.BackColor = System.Drawing.Color.White;
            this.vTextBoxPeriodicMessage.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxPeriodicMessage.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxPeriodicMessage.DefaultText = "Enter a Message";
            this.vTextBoxPeriodicMessage.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxPeriodicMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxPeriodicMessage.Location = new System.Drawing.Point(13, 27);
            this.vTextBoxPeriodicMessage.Margin = new System.Windows.Forms.Padding(5);
            this.vTextBoxPeriodicMessage.MaxLength = 32767;
            this.vTextBoxPeriodicMessage.Name = "vTextBoxPeriodicMessage";
            this.vTextBoxPeriodicMessage.PasswordChar = '\0';
            this.vTextBoxPeriodicMessage.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxPeriodicMessage.SelectionLength = 0;
            this.vTextBoxPeriodicMessage.SelectionStart = 0;
            this.vTextBoxPeriodicMessage.Size = new System.Drawing.Size(354, 26);
            this.vTextBoxPeriodicMessage.TabIndex = 41;
            this.vTextBoxPeriodicMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxPeriodicMessage.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTextBoxPeriodicMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vTextBoxPeriodicMessage_KeyDown);
            // 
            // vLabel10
            // 
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel10.Ellipsis = false;
            this.vLabel10.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel10.Location = new System.Drawing.Point(8, 448);
            this.vLabel10.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel10.Multiline = true;
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(155, 25);
            this.vLabel10.TabIndex = 4;
            this.vLabel10.Text = "<ID>";
            this.vLabel10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel10.UseMnemonics = true;
            this.vLabel10.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel11
            // 
            this.vLabel11.BackColor = System.Drawing.Color.Transparent;
            this.vLabel11.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel11.Ellipsis = false;
            this.vLabel11.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel11.Location = new System.Drawing.Point(13, 413);
            this.vLabel11.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel11.Multiline = true;
            this.vLabel11.Name = "vLabel11";
            this.vLabel11.Size = new System.Drawing.Size(150, 25);
            this.vLabel11.TabIndex = 9;
            this.vLabel11.Text = "Realm ID";
            this.vLabel11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel11.UseMnemonics = true;
            this.vLabel11.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTabPageWhiteList
            // 
            this.vTabPageWhiteList.Controls.Add(this.vGroupBox8);
            this.vTabPageWhiteList.Controls.Add(this.vGroupBox7);
            this.vTabPageWhiteList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageWhiteList.Enabled = false;
            this.vTabPageWhiteList.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageWhiteList.Location = new System.Drawing.Point(0, 45);
            this.vTabPageWhiteList.Name = "vTabPageWhiteList";
            this.vTabPageWhiteList.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageWhiteList.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageWhiteList.Size = new System.Drawing.Size(801, 553);
            this.vTabPageWhiteList.TabIndex = 4;
            this.vTabPageWhiteList.Text = "Whitelist";
            this.vTabPageWhiteList.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageWhiteList.TooltipText = "Whitelist";
            this.vTabPageWhiteList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTabPageWhiteList.Visible = false;
            // 
            // vGroupBox8
            // 
            this.vGroupBox8.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox8.Controls.Add(this.vCheckBoxWhiteListEnabled);
            this.vGroupBox8.Controls.Add(this.vListBoxWhiteList);
            this.vGroupBox8.Controls.Add(this.vTextBoxWhiteListKickMessage);
            this.vGroupBox8.Controls.Add(this.vButtonDeleteWhiteListEntry);
            this.vGroupBox8.Controls.Add(this.vLabel13);
            this.vGroupBox8.Location = new System.Drawing.Point(7, 106);
            this.vGroupBox8.Name = "vGroupBox8";
            this.vGroupBox8.Size = new System.Drawing.Size(781, 377);
            this.vGroupBox8.TabIndex = 49;
            this.vGroupBox8.TabStop = false;
            this.vGroupBox8.Text = "Whitelist Configuration";
            this.vGroupBox8.UseThemeBorderColor = true;
            this.vGroupBox8.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vCheckBoxWhiteListEnabled
            // 
            this.vCheckBoxWhiteListEnabled.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxWhiteListEnabled.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxWhiteListEnabled.Location = new System.Drawing.Point(13, 21);
            this.vCheckBoxWhiteListEnabled.Margin = new System.Windows.Forms.Padding(5);
            this.vCheckBoxWhiteListEnabled.Name = "vCheckBoxWhiteListEnabled";
            this.vCheckBoxWhiteListEnabled.Size = new System.Drawing.Size(597, 24);
            this.vCheckBoxWhiteListEnabled.TabIndex = 36;
            this.vCheckBoxWhiteListEnabled.Text = "White List Mode (Only players whose accounts are named below may join)";
            this.vCheckBoxWhiteListEnabled.UseThemeTextColor = false;
            this.vCheckBoxWhiteListEnabled.UseVisualStyleBackColor = false;
            this.vCheckBoxWhiteListEnabled.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vListBoxWhiteList
            // 
            this.vListBoxWhiteList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxWhiteList.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxWhiteList.ItemHeight = 32;
            this.vListBoxWhiteList.Location = new System.Drawing.Point(14, 88);
            this.vListBoxWhiteList.Name = "vListBoxWhiteList";
            this.vListBoxWhiteList.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxWhiteList.Size = new System.Drawing.Size(588, 265);
            this.vListBoxWhiteList.TabIndex = 1;
            this.vListBoxWhiteList.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxWhiteList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxWhiteList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vListBoxWhiteList_MouseUp);
            // 
            // vTextBoxWhiteListKickMessage
            // 
            this.vTextBoxWhiteListKickMessage.BackColor = System.Drawing.Color.White;
            this.vTextBoxWhiteListKickMessage.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxWhiteListKickMessage.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxWhiteListKickMessage.DefaultText = "Empty...";
            this.vTextBoxWhiteListKickMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxWhiteListKickMessage.Location = new System.Drawing.Point(218, 53);
            this.vTextBoxWhiteListKickMessage.MaxLength = 32767;
            this.vTextBoxWhiteListKickMessage.Name = "vTextBoxWhiteListKickMessage";
            this.vTextBoxWhiteListKickMessage.PasswordChar = '\0';
            this.vTextBoxWhiteListKickMessage.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxWhiteListKickMessage.SelectionLength = 0;
            this.vTextBoxWhiteListKickMessage.SelectionStart = 0;
            this.vTextBoxWhiteListKickMessage.Size = new System.Drawing.Size(388, 26);
            this.vTextBoxWhiteListKickMessage.TabIndex = 47;
            this.vTextBoxWhiteListKickMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxWhiteListKickMessage.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonDeleteWhiteListEntry
            // 
            this.vButtonDeleteWhiteListEntry.AllowAnimations = true;
            this.vButtonDeleteWhiteListEntry.BackColor = System.Drawing.Color.Transparent;
            this.vButtonDeleteWhiteListEntry.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonDeleteWhiteListEntry.Location = new System.Drawing.Point(617, 173);
            this.vButtonDeleteWhiteListEntry.Name = "vButtonDeleteWhiteListEntry";
            this.vButtonDeleteWhiteListEntry.RoundedCornersMask = ((byte)(15));
            this.vButtonDeleteWhiteListEntry.Size = new System.Drawing.Size(113, 28);
            this.vButtonDeleteWhiteListEntry.TabIndex = 4;
            this.vButtonDeleteWhiteListEntry.Text = "Delete";
            this.vButtonDeleteWhiteListEntry.UseVisualStyleBackColor = false;
            this.vButtonDeleteWhiteListEntry.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonDeleteWhiteListEntry.Click += new System.EventHandler(this.vButtonDeleteWhiteListEntry_Click);
            // 
            // vLabel13
            // 
            this.vLabel13.BackColor = System.Drawing.Color.Transparent;
            this.vLabel13.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel13.Ellipsis = false;
            this.vLabel13.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel13.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel13.Location = new System.Drawing.Point(13, 55);
            this.vLabel13.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel13.Multiline = true;
            this.vLabel13.Name = "vLabel13";
            this.vLabel13.Size = new System.Drawing.Size(197, 25);
            this.vLabel13.TabIndex = 46;
            this.vLabel13.Text = "White List Kick Message:";
            this.vLabel13.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel13.UseMnemonics = true;
            this.vLabel13.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vGroupBox7
            // 
            this.vGroupBox7.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox7.Controls.Add(this.groupBox1);
            this.vGroupBox7.Location = new System.Drawing.Point(7, 7);
            this.vGroupBox7.Name = "vGroupBox7";
            this.vGroupBox7.Size = new System.Drawing.Size(781, 99);
            this.vGroupBox7.TabIndex = 48;
            this.vGroupBox7.TabStop = false;
            this.vGroupBox7.Text = "Configure";
            this.vGroupBox7.UseThemeBorderColor = true;
            this.vGroupBox7.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.vButtonAddToWhiteList);
            this.groupBox1.Controls.Add(this.vTextBoxWhiteList);
            this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBox1.Location = new System.Drawing.Point(6, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(769, 66);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Add account...";
            this.groupBox1.UseThemeBorderColor = true;
            this.groupBox1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonAddToWhiteList
            // 
            this.vButtonAddToWhiteList.AllowAnimations = true;
            this.vButtonAddToWhiteList.BackColor = System.Drawing.Color.Transparent;
            this.vButtonAddToWhiteList.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonAddToWhiteList.Location = new System.Drawing.Point(512, 25);
            this.vButtonAddToWhiteList.Name = "vButtonAddToWhiteList";
            this.vButtonAddToWhiteList.RoundedCornersMask = ((byte)(15));
            this.vButtonAddToWhiteList.Size = new System.Drawing.Size(71, 26);
            this.vButtonAddToWhiteList.TabIndex = 5;
            this.vButtonAddToWhiteList.Text = "Save";
            this.vButtonAddToWhiteList.UseVisualStyleBackColor = false;
            this.vButtonAddToWhiteList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonAddToWhiteList.Click += new System.EventHandler(this.vButtonAddToWhiteList_Click);
            // 
            // vTextBoxWhiteList
            // 
            this.vTextBoxWhiteList.BackColor = System.Drawing.Color.White;
            this.vTextBoxWhiteList.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxWhiteList.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxWhiteList.DefaultText = "Empty...";
            this.vTextBoxWhiteList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxWhiteList.Location = new System.Drawing.Point(13, 27);
            this.vTextBoxWhiteList.MaxLength = 32767;
            this.vTextBoxWhiteList.Name = "vTextBoxWhiteList";
            this.vTextBoxWhiteList.PasswordChar = '\0';
            this.vTextBoxWhiteList.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxWhiteList.SelectionLength = 0;
            this.vTextBoxWhiteList.SelectionStart = 0;
            this.vTextBoxWhiteList.Size = new System.Drawing.Size(493, 24);
            this.vTextBoxWhiteList.TabIndex = 4;
            this.vTextBoxWhiteList.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxWhiteList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTextBoxWhiteList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vTextBoxWhiteList_KeyDown);
            // 
            // vTabPageAdmins
            // 
            this.vTabPageAdmins.Controls.Add(this.vGroupBox10);
            this.vTabPageAdmins.Controls.Add(this.vGroupBox9);
            this.vTabPageAdmins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageAdmins.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageAdmins.Location = new System.Drawing.Point(0, 45);
            this.vTabPageAdmins.Name = "vTabPageAdmins";
            this.vTabPageAdmins.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageAdmins.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageAdmins.Size = new System.Drawing.Size(801, 553);
            this.vTabPageAdmins.TabIndex = 6;
            this.vTabPageAdmins.Text = "Admins";
            this.vTabPageAdmins.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageAdmins.TooltipText = "TabPage";
            this.vTabPageAdmins.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTabPageAdmins.Visible = false;
            // 
            // vGroupBox10
            // 
            this.vGroupBox10.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox10.Controls.Add(this.vLabel42);
            this.vGroupBox10.Controls.Add(this.vListBoxConfigureInGameAdmins);
            this.vGroupBox10.Controls.Add(this.vLabel41);
            this.vGroupBox10.Controls.Add(this.vButtonDeleteSelectedAdmin);
            this.vGroupBox10.Controls.Add(this.vButtonDeleteSelectedModerator);
            this.vGroupBox10.Controls.Add(this.vListBoxConfigureInGameModerators);
            this.vGroupBox10.Location = new System.Drawing.Point(7, 151);
            this.vGroupBox10.Name = "vGroupBox10";
            this.vGroupBox10.Size = new System.Drawing.Size(787, 390);
            this.vGroupBox10.TabIndex = 42;
            this.vGroupBox10.TabStop = false;
            this.vGroupBox10.Text = "Admin/Moderator Configuration";
            this.vGroupBox10.UseThemeBorderColor = true;
            this.vGroupBox10.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vLabel42
            // 
            this.vLabel42.BackColor = System.Drawing.Color.Transparent;
            this.vLabel42.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel42.Ellipsis = false;
            this.vLabel42.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel42.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel42.Location = new System.Drawing.Point(31, 21);
            this.vLabel42.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel42.Multiline = true;
            this.vLabel42.Name = "vLabel42";
            this.vLabel42.Size = new System.Drawing.Size(328, 25);
            this.vLabel42.TabIndex = 37;
            this.vLabel42.Text = "In Game Admins";
            this.vLabel42.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel42.UseMnemonics = true;
            this.vLabel42.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vListBoxConfigureInGameAdmins
            // 
            this.vListBoxConfigureInGameAdmins.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxConfigureInGameAdmins.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxConfigureInGameAdmins.ItemHeight = 32;
            this.vListBoxConfigureInGameAdmins.Location = new System.Drawing.Point(29, 48);
            this.vListBoxConfigureInGameAdmins.Name = "vListBoxConfigureInGameAdmins";
            this.vListBoxConfigureInGameAdmins.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxConfigureInGameAdmins.Size = new System.Drawing.Size(330, 280);
            this.vListBoxConfigureInGameAdmins.TabIndex = 2;
            this.vListBoxConfigureInGameAdmins.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxConfigureInGameAdmins.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxConfigureInGameAdmins.ItemMouseUp += new System.EventHandler<VIBlend.WinForms.Controls.ListItemMouseEventArgs>(this.vListBoxConfigureInGameAdmins_ItemMouseUp);
            // 
            // vLabel41
            // 
            this.vLabel41.BackColor = System.Drawing.Color.Transparent;
            this.vLabel41.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel41.Ellipsis = false;
            this.vLabel41.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel41.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel41.Location = new System.Drawing.Point(432, 21);
            this.vLabel41.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel41.Multiline = true;
            this.vLabel41.Name = "vLabel41";
            this.vLabel41.Size = new System.Drawing.Size(329, 25);
            this.vLabel41.TabIndex = 40;
            this.vLabel41.Text = "In Game Moderators";
            this.vLabel41.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel41.UseMnemonics = true;
            this.vLabel41.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonDeleteSelectedAdmin
            // 
            this.vButtonDeleteSelectedAdmin.AllowAnimations = true;
            this.vButtonDeleteSelectedAdmin.BackColor = System.Drawing.Color.Transparent;
            this.vButtonDeleteSelectedAdmin.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonDeleteSelectedAdmin.Location = new System.Drawing.Point(129, 334);
            this.vButtonDeleteSelectedAdmin.Name = "vButtonDeleteSelectedAdmin";
            this.vButtonDeleteSelectedAdmin.RoundedCornersMask = ((byte)(15));
            this.vButtonDeleteSelectedAdmin.Size = new System.Drawing.Size(96, 28);
            this.vButtonDeleteSelectedAdmin.TabIndex = 23;
            this.vButtonDeleteSelectedAdmin.Text = "Delete";
            this.vButtonDeleteSelectedAdmin.UseVisualStyleBackColor = false;
            this.vButtonDeleteSelectedAdmin.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonDeleteSelectedAdmin.Click += new System.EventHandler(this.vButtonDeleteSelectedAdmin_Click);
            // 
            // vButtonDeleteSelectedModerator
            // 
            this.vButtonDeleteSelectedModerator.AllowAnimations = true;
            this.vButtonDeleteSelectedModerator.BackColor = System.Drawing.Color.Transparent;
            this.vButtonDeleteSelectedModerator.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonDeleteSelectedModerator.Location = new System.Drawing.Point(564, 334);
            this.vButtonDeleteSelectedModerator.Name = "vButtonDeleteSelectedModerator";
            this.vButtonDeleteSelectedModerator.RoundedCornersMask = ((byte)(15));
            this.vButtonDeleteSelectedModerator.Size = new System.Drawing.Size(96, 28);
            this.vButtonDeleteSelectedModerator.TabIndex = 39;
            this.vButtonDeleteSelectedModerator.Text = "Delete";
            this.vButtonDeleteSelectedModerator.UseVisualStyleBackColor = false;
            this.vButtonDeleteSelectedModerator.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonDeleteSelectedModerator.Click += new System.EventHandler(this.vButtonDeleteSelectedModerator_Click);
            // 
            // vListBoxConfigureInGameModerators
            // 
            this.vListBoxConfigureInGameModerators.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxConfigureInGameModerators.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxConfigureInGameModerators.ItemHeight = 32;
            this.vListBoxConfigureInGameModerators.Location = new System.Drawing.Point(432, 48);
            this.vListBoxConfigureInGameModerators.Name = "vListBoxConfigureInGameModerators";
            this.vListBoxConfigureInGameModerators.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxConfigureInGameModerators.Size = new System.Drawing.Size(329, 280);
            this.vListBoxConfigureInGameModerators.TabIndex = 38;
            this.vListBoxConfigureInGameModerators.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxConfigureInGameModerators.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxConfigureInGameModerators.ItemMouseUp += new System.EventHandler<VIBlend.WinForms.Controls.ListItemMouseEventArgs>(this.vListBoxConfigureInGameModerators_ItemMouseUp);
            // 
            // vGroupBox9
            // 
            this.vGroupBox9.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox9.Controls.Add(this.groupBox3);
            this.vGroupBox9.Location = new System.Drawing.Point(7, 3);
            this.vGroupBox9.Name = "vGroupBox9";
            this.vGroupBox9.Size = new System.Drawing.Size(787, 142);
            this.vGroupBox9.TabIndex = 41;
            this.vGroupBox9.TabStop = false;
            this.vGroupBox9.Text = "Configure";
            this.vGroupBox9.UseThemeBorderColor = true;
            this.vGroupBox9.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.vComboBoxServerAdminAccountType);
            this.groupBox3.Controls.Add(this.vButtonSaveServerAdmin);
            this.groupBox3.Controls.Add(this.vTextBoxServerAdminAccountName);
            this.groupBox3.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBox3.Location = new System.Drawing.Point(18, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(589, 97);
            this.groupBox3.TabIndex = 24;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Add account...";
            this.groupBox3.UseThemeBorderColor = true;
            this.groupBox3.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vComboBoxServerAdminAccountType
            // 
            this.vComboBoxServerAdminAccountType.BackColor = System.Drawing.Color.White;
            this.vComboBoxServerAdminAccountType.DefaultText = "";
            this.vComboBoxServerAdminAccountType.DisplayMember = "";
            this.vComboBoxServerAdminAccountType.DropDownMaximumSize = new System.Drawing.Size(1000, 1000);
            this.vComboBoxServerAdminAccountType.DropDownMinimumSize = new System.Drawing.Size(400, 150);
            this.vComboBoxServerAdminAccountType.DropDownResizeDirection = VIBlend.WinForms.Controls.SizingDirection.OnFooter;
            this.vComboBoxServerAdminAccountType.DropDownWidth = 493;
            this.vComboBoxServerAdminAccountType.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vComboBoxServerAdminAccountType.ForeColor = System.Drawing.SystemColors.Desktop;
            this.vComboBoxServerAdminAccountType.ItemHeight = 32;
            this.vComboBoxServerAdminAccountType.Location = new System.Drawing.Point(13, 57);
            this.vComboBoxServerAdminAccountType.Name = "vComboBoxServerAdminAccountType";
            this.vComboBoxServerAdminAccountType.RoundedCornersMaskListItem = ((byte)(15));
            this.vComboBoxServerAdminAccountType.Size = new System.Drawing.Size(493, 23);
            this.vComboBoxServerAdminAccountType.TabIndex = 60;
            this.vComboBoxServerAdminAccountType.UseThemeBackColor = false;
            this.vComboBoxServerAdminAccountType.UseThemeDropDownArrowColor = true;
            this.vComboBoxServerAdminAccountType.ValueMember = "";
            this.vComboBoxServerAdminAccountType.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vComboBoxServerAdminAccountType.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vButtonSaveServerAdmin
            // 
            this.vButtonSaveServerAdmin.AllowAnimations = true;
            this.vButtonSaveServerAdmin.BackColor = System.Drawing.Color.Transparent;
            this.vButtonSaveServerAdmin.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonSaveServerAdmin.Location = new System.Drawing.Point(512, 25);
            this.vButtonSaveServerAdmin.Name = "vButtonSaveServerAdmin";
            this.vButtonSaveServerAdmin.RoundedCornersMask = ((byte)(15));
            this.vButtonSaveServerAdmin.Size = new System.Drawing.Size(71, 55);
            this.vButtonSaveServerAdmin.TabIndex = 5;
            this.vButtonSaveServerAdmin.Text = "Save";
            this.vButtonSaveServerAdmin.UseVisualStyleBackColor = false;
            this.vButtonSaveServerAdmin.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonSaveServerAdmin.Click += new System.EventHandler(this.vButtonSaveServerAdmin_Click);
            // 
            // vTextBoxServerAdminAccountName
            // 
            this.vTextBoxServerAdminAccountName.BackColor = System.Drawing.Color.White;
            this.vTextBoxServerAdminAccountName.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxServerAdminAccountName.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxServerAdminAccountName.DefaultText = "Empty...";
            this.vTextBoxServerAdminAccountName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxServerAdminAccountName.Location = new System.Drawing.Point(13, 27);
            this.vTextBoxServerAdminAccountName.MaxLength = 32767;
            this.vTextBoxServerAdminAccountName.Name = "vTextBoxServerAdminAccountName";
            this.vTextBoxServerAdminAccountName.PasswordChar = '\0';
            this.vTextBoxServerAdminAccountName.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxServerAdminAccountName.SelectionLength = 0;
            this.vTextBoxServerAdminAccountName.SelectionStart = 0;
            this.vTextBoxServerAdminAccountName.Size = new System.Drawing.Size(493, 24);
            this.vTextBoxServerAdminAccountName.TabIndex = 4;
            this.vTextBoxServerAdminAccountName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxServerAdminAccountName.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vTabPageScripts
            // 
            this.vTabPageScripts.Controls.Add(this.vGroupBox12);
            this.vTabPageScripts.Controls.Add(this.vGroupBox11);
            this.vTabPageScripts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageScripts.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageScripts.Location = new System.Drawing.Point(0, 45);
            this.vTabPageScripts.Name = "vTabPageScripts";
            this.vTabPageScripts.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageScripts.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageScripts.Size = new System.Drawing.Size(801, 553);
            this.vTabPageScripts.TabIndex = 10;
            this.vTabPageScripts.Text = "Scripts";
            this.vTabPageScripts.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageScripts.TooltipText = "Scripts";
            this.vTabPageScripts.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vTabPageScripts.Visible = false;
            // 
            // vGroupBox12
            // 
            this.vGroupBox12.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox12.Controls.Add(this.vListBoxScriptDirectories);
            this.vGroupBox12.Controls.Add(this.vButtonMoveScriptItemUp);
            this.vGroupBox12.Controls.Add(this.vButtonDeleteScriptDirectory);
            this.vGroupBox12.Controls.Add(this.vButtonMoveScriptItemDown);
            this.vGroupBox12.Location = new System.Drawing.Point(7, 87);
            this.vGroupBox12.Name = "vGroupBox12";
            this.vGroupBox12.Size = new System.Drawing.Size(787, 339);
            this.vGroupBox12.TabIndex = 72;
            this.vGroupBox12.TabStop = false;
            this.vGroupBox12.Text = "Scripts Configuration";
            this.vGroupBox12.UseThemeBorderColor = true;
            this.vGroupBox12.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vListBoxScriptDirectories
            // 
            this.vListBoxScriptDirectories.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxScriptDirectories.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxScriptDirectories.ItemHeight = 32;
            this.vListBoxScriptDirectories.Location = new System.Drawing.Point(19, 19);
            this.vListBoxScriptDirectories.Name = "vListBoxScriptDirectories";
            this.vListBoxScriptDirectories.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxScriptDirectories.Size = new System.Drawing.Size(584, 300);
            this.vListBoxScriptDirectories.TabIndex = 55;
            this.vListBoxScriptDirectories.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxScriptDirectories.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vListBoxScriptDirectories.ItemMouseUp += new System.EventHandler<VIBlend.WinForms.Controls.ListItemMouseEventArgs>(this.vListBoxScriptDirectories_ItemMouseUp);
            // 
            // vButtonMoveScriptItemUp
            // 
            this.vButtonMoveScriptItemUp.AllowAnimations = true;
            this.vButtonMoveScriptItemUp.BackColor = System.Drawing.Color.Transparent;
            this.vButtonMoveScriptItemUp.Enabled = false;
            this.vButtonMoveScriptItemUp.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonMoveScriptItemUp.Location = new System.Drawing.Point(616, 19);
            this.vButtonMoveScriptItemUp.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonMoveScriptItemUp.Name = "vButtonMoveScriptItemUp";
            this.vButtonMoveScriptItemUp.RoundedCornersMask = ((byte)(15));
            this.vButtonMoveScriptItemUp.Size = new System.Drawing.Size(158, 28);
            this.vButtonMoveScriptItemUp.TabIndex = 65;
            this.vButtonMoveScriptItemUp.Text = "Move Up";
            this.vButtonMoveScriptItemUp.UseVisualStyleBackColor = false;
            this.vButtonMoveScriptItemUp.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonMoveScriptItemUp.Click += new System.EventHandler(this.vButtonMoveScriptItemUp_Click);
            // 
            // vButtonDeleteScriptDirectory
            // 
            this.vButtonDeleteScriptDirectory.AllowAnimations = true;
            this.vButtonDeleteScriptDirectory.BackColor = System.Drawing.Color.Transparent;
            this.vButtonDeleteScriptDirectory.Enabled = false;
            this.vButtonDeleteScriptDirectory.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonDeleteScriptDirectory.Location = new System.Drawing.Point(616, 291);
            this.vButtonDeleteScriptDirectory.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonDeleteScriptDirectory.Name = "vButtonDeleteScriptDirectory";
            this.vButtonDeleteScriptDirectory.RoundedCornersMask = ((byte)(15));
            this.vButtonDeleteScriptDirectory.Size = new System.Drawing.Size(158, 28);
            this.vButtonDeleteScriptDirectory.TabIndex = 67;
            this.vButtonDeleteScriptDirectory.Text = "Delete";
            this.vButtonDeleteScriptDirectory.UseVisualStyleBackColor = false;
            this.vButtonDeleteScriptDirectory.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonDeleteScriptDirectory.Click += new System.EventHandler(this.vButtonDeleteScriptDirectory_Click);
            // 
            // vButtonMoveScriptItemDown
            // 
            this.vButtonMoveScriptItemDown.AllowAnimations = true;
            this.vButtonMoveScriptItemDown.BackColor = System.Drawing.Color.Transparent;
            this.vButtonMoveScriptItemDown.Enabled = false;
            this.vButtonMoveScriptItemDown.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonMoveScriptItemDown.Location = new System.Drawing.Point(616, 57);
            this.vButtonMoveScriptItemDown.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonMoveScriptItemDown.Name = "vButtonMoveScriptItemDown";
            this.vButtonMoveScriptItemDown.RoundedCornersMask = ((byte)(15));
            this.vButtonMoveScriptItemDown.Size = new System.Drawing.Size(158, 28);
            this.vButtonMoveScriptItemDown.TabIndex = 66;
            this.vButtonMoveScriptItemDown.Text = "Move Down";
            this.vButtonMoveScriptItemDown.UseVisualStyleBackColor = false;
            this.vButtonMoveScriptItemDown.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonMoveScriptItemDown.Click += new System.EventHandler(this.vButtonMoveScriptItemDown_Click);
            // 
            // vGroupBox11
            // 
            this.vGroupBox11.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox11.Controls.Add(this.vComboBoxScripts);
            this.vGroupBox11.Controls.Add(this.vButtonOpenScriptsFolder);
            this.vGroupBox11.Controls.Add(this.vButtonAddScript);
            this.vGroupBox11.Location = new System.Drawing.Point(7, 7);
            this.vGroupBox11.Name = "vGroupBox11";
            this.vGroupBox11.Size = new System.Drawing.Size(787, 74);
            this.vGroupBox11.TabIndex = 71;
            this.vGroupBox11.TabStop = false;
            this.vGroupBox11.Text = "Configure";
            this.vGroupBox11.UseThemeBorderColor = true;
            this.vGroupBox11.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013WHITE;
            // 
            // vComboBoxScripts
            // 
            this.vComboBoxScripts.BackColor = System.Drawing.Color.White;
            this.vComboBoxScripts.DefaultText = "Select a folder to add.";
            this.vComboBoxScripts.DisplayMember = "";
            this.vComboBoxScripts.DropDownMaximumSize = new System.Drawing.Size(1000, 1000);
            this.vComboBoxScripts.DropDownMinimumSize = new System.Drawing.Size(10, 10);
            this.vComboBoxScripts.DropDownResizeDirection = VIBlend.WinForms.Controls.SizingDirection.OnFooter;
            this.vComboBoxScripts.DropDownWidth = 302;
            this.vComboBoxScripts.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vComboBoxScripts.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vComboBoxScripts.ItemHeight = 32;
            this.vComboBoxScripts.Location = new System.Drawing.Point(8, 21);
            this.vComboBoxScripts.Margin = new System.Windows.Forms.Padding(5);
            this.vComboBoxScripts.Name = "vComboBoxScripts";
            this.vComboBoxScripts.RoundedCornersMaskListItem = ((byte)(15));
            this.vComboBoxScripts.Size = new System.Drawing.Size(302, 28);
            this.vComboBoxScripts.TabIndex = 68;
            this.vComboBoxScripts.UseThemeBackColor = false;
            this.vComboBoxScripts.UseThemeDropDownArrowColor = true;
            this.vComboBoxScripts.UseThemeFont = false;
            this.vComboBoxScripts.ValueMember = "";
            this.vComboBoxScripts.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vComboBoxScripts.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vComboBoxScripts.SelectedItemChanged += new System.EventHandler(this.vComboBoxScripts_SelectedItemChanged);
            // 
            // vButtonOpenScriptsFolder
            // 
            this.vButtonOpenScriptsFolder.AllowAnimations = true;
            this.vButtonOpenScriptsFolder.BackColor = System.Drawing.Color.Transparent;
            this.vButtonOpenScriptsFolder.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonOpenScriptsFolder.Location = new System.Drawing.Point(616, 21);
            this.vButtonOpenScriptsFolder.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonOpenScriptsFolder.Name = "vButtonOpenScriptsFolder";
            this.vButtonOpenScriptsFolder.RoundedCornersMask = ((byte)(15));
            this.vButtonOpenScriptsFolder.Size = new System.Drawing.Size(146, 28);
            this.vButtonOpenScriptsFolder.TabIndex = 70;
            this.vButtonOpenScriptsFolder.Text = "Open Scripts Folder";
            this.vButtonOpenScriptsFolder.UseVisualStyleBackColor = false;
            this.vButtonOpenScriptsFolder.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonOpenScriptsFolder.Click += new System.EventHandler(this.vButtonOpenScriptsFolder_Click);
            // 
            // vButtonAddScript
            // 
            this.vButtonAddScript.AllowAnimations = true;
            this.vButtonAddScript.BackColor = System.Drawing.Color.Transparent;
            this.vButtonAddScript.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonAddScript.Location = new System.Drawing.Point(325, 21);
            this.vButtonAddScript.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonAddScript.Name = "vButtonAddScript";
            this.vButtonAddScript.RoundedCornersMask = ((byte)(15));
            this.vButtonAddScript.Size = new System.Drawing.Size(115, 28);
            this.vButtonAddScript.TabIndex = 69;
            this.vButtonAddScript.Text = "Add";
            this.vButtonAddScript.UseVisualStyleBackColor = false;
            this.vButtonAddScript.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.vButtonAddScript.Click += new System.EventHandler(this.vButtonAddScript_Click);
            // 
            // vCheckBoxEnableWebQueryServer
            // 
            this.vCheckBoxEnableWebQueryServer.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxEnableWebQueryServer.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxEnableWebQueryServer.Location = new System.Drawing.Point(13, 91);
            this.vCheckBoxEnableWebQueryServer.Margin = new System.Windows.Forms.Padding(5);
            this.vCheckBoxEnableWebQueryServer.Name = "vCheckBoxEnableWebQueryServer";
            this.vCheckBoxEnableWebQueryServer.Size = new System.Drawing.Size(580, 24);
            this.vCheckBoxEnableWebQueryServer.TabIndex = 65;
            this.vCheckBoxEnableWebQueryServer.Text = "Enable Web Query Server (http://localhost:port/info)";
            this.vCheckBoxEnableWebQueryServer.UseThemeTextColor = false;
            this.vCheckBoxEnableWebQueryServer.UseVisualStyleBackColor = false;
            this.vCheckBoxEnableWebQueryServer.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vNumericUpDownWebQueryListenPort
            // 
            this.vNumericUpDownWebQueryListenPort.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownWebQueryListenPort.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownWebQueryListenPort.EnableBorderHighlight = false;
            this.vNumericUpDownWebQueryListenPort.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownWebQueryListenPort.Location = new System.Drawing.Point(280, 125);
            this.vNumericUpDownWebQueryListenPort.Margin = new System.Windows.Forms.Padding(5);
            this.vNumericUpDownWebQueryListenPort.Maximum = 65535;
            this.vNumericUpDownWebQueryListenPort.MaxLength = 5;
            this.vNumericUpDownWebQueryListenPort.Minimum = 1;
            this.vNumericUpDownWebQueryListenPort.Name = "vNumericUpDownWebQueryListenPort";
            this.vNumericUpDownWebQueryListenPort.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownWebQueryListenPort.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownWebQueryListenPort.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownWebQueryListenPort.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownWebQueryListenPort.Size = new System.Drawing.Size(80, 22);
            this.vNumericUpDownWebQueryListenPort.TabIndex = 66;
            this.vNumericUpDownWebQueryListenPort.UseThemeForeColor = true;
            this.vNumericUpDownWebQueryListenPort.Value = 1;
            this.vNumericUpDownWebQueryListenPort.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel1.Ellipsis = false;
            this.vLabel1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel1.Location = new System.Drawing.Point(13, 125);
            this.vLabel1.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel1.Multiline = true;
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(251, 25);
            this.vLabel1.TabIndex = 67;
            this.vLabel1.Text = "Web Query Server Listen Port:";
            this.vLabel1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel1.UseMnemonics = true;
            this.vLabel1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            // 
            // RealmConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(1035, 656);
            this.Controls.Add(this.vTabControlConfigure);
            this.Controls.Add(this.groupBoxConfigureControl);
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RealmConfigurationForm";
            this.Text = "Realm Explorer Server Configuration";
            this.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010BLUE;
            this.Load += new System.EventHandler(this.RealmConfigurationForm_Load);
            this.Controls.SetChildIndex(this.groupBoxConfigureControl, 0);
            this.Controls.SetChildIndex(this.vTabControlConfigure, 0);
            this.Controls.SetChildIndex(this.maximizeButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.minimizeButton, 0);
            this.groupBoxConfigureControl.ResumeLayout(false);
            this.vTabControlConfigure.ResumeLayout(false);
            this.vTabPageBasic.ResumeLayout(false);
            this.vTabPageNetworking.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vTabPageMessaging.ResumeLayout(false);
            this.vGroupBox5.ResumeLayout(false);
            this.vGroupBox4.ResumeLayout(false);
            this.vGroupBox6.ResumeLayout(false);
            this.groupBoxAddPeriodicMessage.ResumeLayout(false);
            this.vTabPageWhiteList.ResumeLayout(false);
            this.vGroupBox8.ResumeLayout(false);
            this.vGroupBox7.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.vTabPageAdmins.ResumeLayout(false);
            this.vGroupBox10.ResumeLayout(false);
            this.vGroupBox9.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.vTabPageScripts.ResumeLayout(false);
            this.vGroupBox12.ResumeLayout(false);
            this.vGroupBox11.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
