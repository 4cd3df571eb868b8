namespace RealmExplorer.Server.Admin.UI.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Dynamic;
    using System.Windows.Forms;
    using VIBlend.Utilities;
    using VIBlend.WinForms.Controls;
    using System.Drawing.Drawing2D;

    partial class RealmRunningForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealmExplorer.Server.Admin.UI.Forms.RealmRunningForm));
            this.vTabControlServerControl = new VIBlend.WinForms.Controls.vTabControl();
            this.vTabPageServerVitals = new VIBlend.WinForms.Controls.vTabPage();
            this.groupBoxVitals = new VIBlend.WinForms.Controls.vGroupBox();
            this.vCheckBoxVitalsGlobalChat = new VIBlend.WinForms.Controls.vCheckBox();
            this.vLabel23 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxVitalsRealmId = new VIBlend.WinForms.Controls.vTextBox();
            this.vCheckBoxVitalsWhiteList = new VIBlend.WinForms.Controls.vCheckBox();
            this.vCheckBoxVitalsDisplayJoins = new VIBlend.WinForms.Controls.vCheckBox();
            this.vCheckBoxVitalsPublic = new VIBlend.WinForms.Controls.vCheckBox();
            this.vTextBoxVitalsMaxChars = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel19 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel20 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxVitalsPort = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel18 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel17 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxVitalsAddress = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxVitalsType = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxVitalsPlayers = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxVitalsWeather = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel16 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxVitalsTime = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel15 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel14 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxCurrentMaxPlayers = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxServerCurrentPassword = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel31 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel30 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel29 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel28 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel27 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxServerCurrentSeed = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxServerCurrentMaxThreads = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxServerCurrentName = new VIBlend.WinForms.Controls.vTextBox();
            this.vTabPageServerControl = new VIBlend.WinForms.Controls.vTabPage();
            this.vGroupBox1 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vButtonStopServer = new VIBlend.WinForms.Controls.vButton();
            this.vButtonForceRealmSave = new VIBlend.WinForms.Controls.vButton();
            this.vButtonToggleServerConsole = new VIBlend.WinForms.Controls.vButton();
            this.groupBoxWeatherControl = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabelCurrentWeather = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel3 = new VIBlend.WinForms.Controls.vLabel();
            this.vButtonUpdateWeather = new VIBlend.WinForms.Controls.vButton();
            this.vCheckBoxVitalsFreezeWeather = new VIBlend.WinForms.Controls.vCheckBox();
            this.vLabel21 = new VIBlend.WinForms.Controls.vLabel();
            this.vComboBoxWeatherSystems = new VIBlend.WinForms.Controls.vComboBox();
            this.vGroupBoxTimeControl = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabel8 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel_CurrentTime = new VIBlend.WinForms.Controls.vLabel();
            this.vCheckBoxVitalsFreezeTime = new VIBlend.WinForms.Controls.vCheckBox();
            this.vGroupBox4 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabel1 = new VIBlend.WinForms.Controls.vLabel();
            this.vTextBoxTimeDilationFactor = new VIBlend.WinForms.Controls.vTextBox();
            this.vButton_UpdateDayLength = new VIBlend.WinForms.Controls.vButton();
            this.vGroupBox3 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vButton_UpdateTime = new VIBlend.WinForms.Controls.vButton();
            this.vNumericUpDownVitalHour = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vLabel40 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel9 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDown_Minute = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vLabel10 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDown_Second = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vGroupBox2 = new VIBlend.WinForms.Controls.vGroupBox();
            this.vLabel2 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDownVitalYear = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vLabel26 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDownVitalDay = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vButton_UpdateDay = new VIBlend.WinForms.Controls.vButton();
            this.vLabel36 = new VIBlend.WinForms.Controls.vLabel();
            this.vNumericUpDownVitalMonth = new VIBlend.WinForms.Controls.vNumericUpDown();
            this.vPanel1 = new VIBlend.WinForms.Controls.vPanel();
            this.vListBoxStatus = new VIBlend.WinForms.Controls.vListBox();
            this.vLabelPort = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel7 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabelPassword = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel6 = new VIBlend.WinForms.Controls.vLabel();
            this.vLabelHost = new VIBlend.WinForms.Controls.vLabel();
            this.vLabel5 = new VIBlend.WinForms.Controls.vLabel();
            this.vProgressBar1 = new VIBlend.WinForms.Controls.vProgressBar();
            this.vLabel4 = new VIBlend.WinForms.Controls.vLabel();
            this.vTabPageChat = new VIBlend.WinForms.Controls.vTabPage();
            this.groupBoxAllServerChat = new VIBlend.WinForms.Controls.vGroupBox();
            this.vListBoxServerChat = new VIBlend.WinForms.Controls.vListBox();
            this.vButtonSendChat = new VIBlend.WinForms.Controls.vButton();
            this.vTextBoxAdminChat = new VIBlend.WinForms.Controls.vTextBox();
            this.vTabPagePlayerList = new VIBlend.WinForms.Controls.vTabPage();
            this.groupBoxPlayerList = new VIBlend.WinForms.Controls.vGroupBox();
            this.groupBoxPlayerControl = new VIBlend.WinForms.Controls.vGroupBox();
            this.vTextBoxCurrentPlayerIPAddress = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxCurrentPlayerCharacterName = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxCurrentPlayerUsername = new VIBlend.WinForms.Controls.vTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.vButtonPlayerListPlayerBan = new VIBlend.WinForms.Controls.vButton();
            this.vButtonPlayerListPlayerKick = new VIBlend.WinForms.Controls.vButton();
            this.vButtonPlayerListSendPlayerWhisper = new VIBlend.WinForms.Controls.vButton();
            this.vListBoxPlayerList = new VIBlend.WinForms.Controls.vListBox();
            this.vTabPageBans = new VIBlend.WinForms.Controls.vTabPage();
            this.groupBoxBanList = new VIBlend.WinForms.Controls.vGroupBox();
            this.groupBoxBanControl = new VIBlend.WinForms.Controls.vGroupBox();
            this.vTextBoxCurrentBanIP = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxCurrentBanReason = new VIBlend.WinForms.Controls.vTextBox();
            this.vTextBoxCurrentBanUsername = new VIBlend.WinForms.Controls.vTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.vButtonBanListBanLift = new VIBlend.WinForms.Controls.vButton();
            this.vListBoxServerBans = new VIBlend.WinForms.Controls.vListBox();
            this.vTabPageWhispers = new VIBlend.WinForms.Controls.vTabPage();
            this.vTabControlWhispers = new VIBlend.WinForms.Controls.vTabControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer_GameTimeSimulation = new System.Windows.Forms.Timer(this.components);
            this.vTabControlServerControl.SuspendLayout();
            this.vTabPageServerVitals.SuspendLayout();
            this.groupBoxVitals.SuspendLayout();
            this.vTabPageServerControl.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.groupBoxWeatherControl.SuspendLayout();
            this.vGroupBoxTimeControl.SuspendLayout();
            this.vLabel8.SuspendLayout();
            this.vGroupBox4.SuspendLayout();
            this.vLabel1.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vLabel9.SuspendLayout();
            this.vLabel10.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vLabel2.SuspendLayout();
            this.vLabel26.SuspendLayout();
            this.vLabel36.SuspendLayout();
            this.vPanel1.Content.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.vTabPageChat.SuspendLayout();
            this.groupBoxAllServerChat.SuspendLayout();
            this.vTabPagePlayerList.SuspendLayout();
            this.groupBoxPlayerList.SuspendLayout();
            this.groupBoxPlayerControl.SuspendLayout();
            this.vTabPageBans.SuspendLayout();
            this.groupBoxBanList.SuspendLayout();
            this.groupBoxBanControl.SuspendLayout();
            this.vTabPageWhispers.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximizeButton
            // 
            this.maximizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.maximizeButton.Location = new System.Drawing.Point(1023, 4);
            this.maximizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // closeButton
            // 
            this.closeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.closeButton.Location = new System.Drawing.Point(1042, 4);
            this.closeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // minimizeButton
            // 
            this.minimizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.minimizeButton.Location = new System.Drawing.Point(1004, 4);
            this.minimizeButton.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTabControlServerControl
            // 
            this.vTabControlServerControl.AllowAnimations = true;
            this.vTabControlServerControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlServerControl.Controls.Add(this.vTabPageServerVitals);
            this.vTabControlServerControl.Controls.Add(this.vTabPageServerControl);
            this.vTabControlServerControl.Controls.Add(this.vTabPageChat);
            this.vTabControlServerControl.Controls.Add(this.vTabPagePlayerList);
            this.vTabControlServerControl.Controls.Add(this.vTabPageBans);
            this.vTabControlServerControl.Enabled = false;
            this.vTabControlServerControl.Location = new System.Drawing.Point(10, 32);
            this.vTabControlServerControl.Name = "vTabControlServerControl";
            this.vTabControlServerControl.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            this.vTabControlServerControl.Size = new System.Drawing.Size(1048, 534);
            this.vTabControlServerControl.TabAlignment = VIBlend.WinForms.Controls.vTabPageAlignment.Top;
            this.vTabControlServerControl.TabIndex = 9;
            this.vTabControlServerControl.TabPages.Add(this.vTabPageServerVitals);
            this.vTabControlServerControl.TabPages.Add(this.vTabPageServerControl);
            this.vTabControlServerControl.TabPages.Add(this.vTabPageChat);
            this.vTabControlServerControl.TabPages.Add(this.vTabPagePlayerList);
            this.vTabControlServerControl.TabPages.Add(this.vTabPageBans);
            this.vTabControlServerControl.TabsAreaBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vTabControlServerControl.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTabPageServerVitals
            // 
            this.vTabPageServerVitals.Controls.Add(this.groupBoxVitals);
            this.vTabPageServerVitals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageServerVitals.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageServerVitals.Location = new System.Drawing.Point(0, 45);
            this.vTabPageServerVitals.Name = "vTabPageServerVitals";
            this.vTabPageServerVitals.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageServerVitals.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageServerVitals.Size = new System.Drawing.Size(1048, 489);
            this.vTabPageServerVitals.TabIndex = 10;
            this.vTabPageServerVitals.Text = "Vitals";
            this.vTabPageServerVitals.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageServerVitals.TooltipText = "Vitals";
            this.vTabPageServerVitals.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vTabPageServerVitals.Visible = false;
            // 
            // groupBoxVitals
            // 
            this.groupBoxVitals.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxVitals.Controls.Add(this.vCheckBoxVitalsGlobalChat);
            this.groupBoxVitals.Controls.Add(this.vLabel23);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsRealmId);
            this.groupBoxVitals.Controls.Add(this.vCheckBoxVitalsWhiteList);
            this.groupBoxVitals.Controls.Add(this.vCheckBoxVitalsDisplayJoins);
            this.groupBoxVitals.Controls.Add(this.vCheckBoxVitalsPublic);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsMaxChars);
            this.groupBoxVitals.Controls.Add(this.vLabel19);
            this.groupBoxVitals.Controls.Add(this.vLabel20);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsPort);
            this.groupBoxVitals.Controls.Add(this.vLabel18);
            this.groupBoxVitals.Controls.Add(this.vLabel17);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsAddress);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsType);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsPlayers);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsWeather);
            this.groupBoxVitals.Controls.Add(this.vLabel16);
            this.groupBoxVitals.Controls.Add(this.vTextBoxVitalsTime);
            this.groupBoxVitals.Controls.Add(this.vLabel15);
            this.groupBoxVitals.Controls.Add(this.vLabel14);
            this.groupBoxVitals.Controls.Add(this.vTextBoxCurrentMaxPlayers);
            this.groupBoxVitals.Controls.Add(this.vTextBoxServerCurrentPassword);
            this.groupBoxVitals.Controls.Add(this.vLabel31);
            this.groupBoxVitals.Controls.Add(this.vLabel30);
            this.groupBoxVitals.Controls.Add(this.vLabel29);
            this.groupBoxVitals.Controls.Add(this.vLabel28);
            this.groupBoxVitals.Controls.Add(this.vLabel27);
            this.groupBoxVitals.Controls.Add(this.vTextBoxServerCurrentSeed);
            this.groupBoxVitals.Controls.Add(this.vTextBoxServerCurrentMaxThreads);
            this.groupBoxVitals.Controls.Add(this.vTextBoxServerCurrentName);
            this.groupBoxVitals.Enabled = false;
            this.groupBoxVitals.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxVitals.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxVitals.Location = new System.Drawing.Point(7, 7);
            this.groupBoxVitals.Name = "groupBoxVitals";
            this.groupBoxVitals.Size = new System.Drawing.Size(702, 448);
            this.groupBoxVitals.TabIndex = 7;
            this.groupBoxVitals.TabStop = false;
            this.groupBoxVitals.Text = "Vitals";
            this.groupBoxVitals.UseThemeBorderColor = true;
            this.groupBoxVitals.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vCheckBoxVitalsGlobalChat
            // 
            this.vCheckBoxVitalsGlobalChat.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxVitalsGlobalChat.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxVitalsGlobalChat.Location = new System.Drawing.Point(448, 158);
            this.vCheckBoxVitalsGlobalChat.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vCheckBoxVitalsGlobalChat.Name = "vCheckBoxVitalsGlobalChat";
            this.vCheckBoxVitalsGlobalChat.Size = new System.Drawing.Size(232, 24);
            this.vCheckBoxVitalsGlobalChat.TabIndex = 57;
            this.vCheckBoxVitalsGlobalChat.Text = "Global Chat Enabled";
            this.vCheckBoxVitalsGlobalChat.UseThemeTextColor = false;
            this.vCheckBoxVitalsGlobalChat.UseVisualStyleBackColor = false;
            this.vCheckBoxVitalsGlobalChat.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel23
            // 
            this.vLabel23.BackColor = System.Drawing.Color.Transparent;
            this.vLabel23.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel23.Ellipsis = false;
            this.vLabel23.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel23.Location = new System.Drawing.Point(7, 111);
            this.vLabel23.Multiline = true;
            this.vLabel23.Name = "vLabel23";
            this.vLabel23.Size = new System.Drawing.Size(104, 25);
            this.vLabel23.TabIndex = 56;
            this.vLabel23.Text = "Realm Id";
            this.vLabel23.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel23.UseMnemonics = true;
            this.vLabel23.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsRealmId
            // 
            this.vTextBoxVitalsRealmId.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsRealmId.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsRealmId.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsRealmId.DefaultText = "Empty...";
            this.vTextBoxVitalsRealmId.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsRealmId.Location = new System.Drawing.Point(117, 113);
            this.vTextBoxVitalsRealmId.MaxLength = 32767;
            this.vTextBoxVitalsRealmId.Name = "vTextBoxVitalsRealmId";
            this.vTextBoxVitalsRealmId.PasswordChar = '\0';
            this.vTextBoxVitalsRealmId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsRealmId.SelectionLength = 0;
            this.vTextBoxVitalsRealmId.SelectionStart = 0;
            this.vTextBoxVitalsRealmId.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsRealmId.TabIndex = 55;
            this.vTextBoxVitalsRealmId.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsRealmId.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vCheckBoxVitalsWhiteList
            // 
            this.vCheckBoxVitalsWhiteList.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxVitalsWhiteList.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxVitalsWhiteList.Location = new System.Drawing.Point(448, 124);
            this.vCheckBoxVitalsWhiteList.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vCheckBoxVitalsWhiteList.Name = "vCheckBoxVitalsWhiteList";
            this.vCheckBoxVitalsWhiteList.Size = new System.Drawing.Size(254, 24);
            this.vCheckBoxVitalsWhiteList.TabIndex = 54;
            this.vCheckBoxVitalsWhiteList.Text = "White List Mode";
            this.vCheckBoxVitalsWhiteList.UseThemeTextColor = false;
            this.vCheckBoxVitalsWhiteList.UseVisualStyleBackColor = false;
            this.vCheckBoxVitalsWhiteList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vCheckBoxVitalsDisplayJoins
            // 
            this.vCheckBoxVitalsDisplayJoins.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxVitalsDisplayJoins.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxVitalsDisplayJoins.Location = new System.Drawing.Point(448, 90);
            this.vCheckBoxVitalsDisplayJoins.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vCheckBoxVitalsDisplayJoins.Name = "vCheckBoxVitalsDisplayJoins";
            this.vCheckBoxVitalsDisplayJoins.Size = new System.Drawing.Size(254, 24);
            this.vCheckBoxVitalsDisplayJoins.TabIndex = 53;
            this.vCheckBoxVitalsDisplayJoins.Text = "Display Player Join Messages";
            this.vCheckBoxVitalsDisplayJoins.UseThemeTextColor = false;
            this.vCheckBoxVitalsDisplayJoins.UseVisualStyleBackColor = false;
            this.vCheckBoxVitalsDisplayJoins.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vCheckBoxVitalsPublic
            // 
            this.vCheckBoxVitalsPublic.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxVitalsPublic.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxVitalsPublic.Location = new System.Drawing.Point(448, 27);
            this.vCheckBoxVitalsPublic.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vCheckBoxVitalsPublic.Name = "vCheckBoxVitalsPublic";
            this.vCheckBoxVitalsPublic.Size = new System.Drawing.Size(254, 24);
            this.vCheckBoxVitalsPublic.TabIndex = 39;
            this.vCheckBoxVitalsPublic.Text = "Display in Public Server List";
            this.vCheckBoxVitalsPublic.UseThemeTextColor = false;
            this.vCheckBoxVitalsPublic.UseVisualStyleBackColor = false;
            this.vCheckBoxVitalsPublic.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsMaxChars
            // 
            this.vTextBoxVitalsMaxChars.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsMaxChars.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsMaxChars.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsMaxChars.DefaultText = "Empty...";
            this.vTextBoxVitalsMaxChars.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsMaxChars.Location = new System.Drawing.Point(117, 328);
            this.vTextBoxVitalsMaxChars.MaxLength = 32767;
            this.vTextBoxVitalsMaxChars.Name = "vTextBoxVitalsMaxChars";
            this.vTextBoxVitalsMaxChars.PasswordChar = '\0';
            this.vTextBoxVitalsMaxChars.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsMaxChars.SelectionLength = 0;
            this.vTextBoxVitalsMaxChars.SelectionStart = 0;
            this.vTextBoxVitalsMaxChars.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsMaxChars.TabIndex = 5;
            this.vTextBoxVitalsMaxChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsMaxChars.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel19
            // 
            this.vLabel19.BackColor = System.Drawing.Color.Transparent;
            this.vLabel19.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel19.Ellipsis = false;
            this.vLabel19.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel19.Location = new System.Drawing.Point(7, 202);
            this.vLabel19.Multiline = true;
            this.vLabel19.Name = "vLabel19";
            this.vLabel19.Size = new System.Drawing.Size(104, 25);
            this.vLabel19.TabIndex = 10;
            this.vLabel19.Text = "Port";
            this.vLabel19.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel19.UseMnemonics = true;
            this.vLabel19.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel20
            // 
            this.vLabel20.BackColor = System.Drawing.Color.Transparent;
            this.vLabel20.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel20.Ellipsis = false;
            this.vLabel20.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel20.Location = new System.Drawing.Point(7, 328);
            this.vLabel20.Multiline = true;
            this.vLabel20.Name = "vLabel20";
            this.vLabel20.Size = new System.Drawing.Size(104, 25);
            this.vLabel20.TabIndex = 6;
            this.vLabel20.Text = "Max Chars";
            this.vLabel20.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel20.UseMnemonics = true;
            this.vLabel20.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsPort
            // 
            this.vTextBoxVitalsPort.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsPort.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsPort.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsPort.DefaultText = "Empty...";
            this.vTextBoxVitalsPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsPort.Location = new System.Drawing.Point(117, 204);
            this.vTextBoxVitalsPort.MaxLength = 32767;
            this.vTextBoxVitalsPort.Name = "vTextBoxVitalsPort";
            this.vTextBoxVitalsPort.PasswordChar = '\0';
            this.vTextBoxVitalsPort.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsPort.SelectionLength = 0;
            this.vTextBoxVitalsPort.SelectionStart = 0;
            this.vTextBoxVitalsPort.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsPort.TabIndex = 9;
            this.vTextBoxVitalsPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsPort.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel18
            // 
            this.vLabel18.BackColor = System.Drawing.Color.Transparent;
            this.vLabel18.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel18.Ellipsis = false;
            this.vLabel18.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel18.Location = new System.Drawing.Point(7, 171);
            this.vLabel18.Multiline = true;
            this.vLabel18.Name = "vLabel18";
            this.vLabel18.Size = new System.Drawing.Size(104, 25);
            this.vLabel18.TabIndex = 6;
            this.vLabel18.Text = "Address";
            this.vLabel18.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel18.UseMnemonics = true;
            this.vLabel18.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel17
            // 
            this.vLabel17.BackColor = System.Drawing.Color.Transparent;
            this.vLabel17.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel17.Ellipsis = false;
            this.vLabel17.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel17.Location = new System.Drawing.Point(7, 142);
            this.vLabel17.Multiline = true;
            this.vLabel17.Name = "vLabel17";
            this.vLabel17.Size = new System.Drawing.Size(104, 25);
            this.vLabel17.TabIndex = 8;
            this.vLabel17.Text = "Server Type";
            this.vLabel17.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel17.UseMnemonics = true;
            this.vLabel17.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsAddress
            // 
            this.vTextBoxVitalsAddress.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsAddress.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsAddress.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsAddress.DefaultText = "Empty...";
            this.vTextBoxVitalsAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsAddress.Location = new System.Drawing.Point(117, 173);
            this.vTextBoxVitalsAddress.MaxLength = 32767;
            this.vTextBoxVitalsAddress.Name = "vTextBoxVitalsAddress";
            this.vTextBoxVitalsAddress.PasswordChar = '\0';
            this.vTextBoxVitalsAddress.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsAddress.SelectionLength = 0;
            this.vTextBoxVitalsAddress.SelectionStart = 0;
            this.vTextBoxVitalsAddress.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsAddress.TabIndex = 5;
            this.vTextBoxVitalsAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsAddress.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsType
            // 
            this.vTextBoxVitalsType.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsType.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsType.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsType.DefaultText = "Empty...";
            this.vTextBoxVitalsType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsType.Location = new System.Drawing.Point(117, 144);
            this.vTextBoxVitalsType.MaxLength = 32767;
            this.vTextBoxVitalsType.Name = "vTextBoxVitalsType";
            this.vTextBoxVitalsType.PasswordChar = '\0';
            this.vTextBoxVitalsType.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsType.SelectionLength = 0;
            this.vTextBoxVitalsType.SelectionStart = 0;
            this.vTextBoxVitalsType.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsType.TabIndex = 7;
            this.vTextBoxVitalsType.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsType.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsPlayers
            // 
            this.vTextBoxVitalsPlayers.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsPlayers.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsPlayers.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsPlayers.DefaultText = "Empty...";
            this.vTextBoxVitalsPlayers.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsPlayers.Location = new System.Drawing.Point(117, 266);
            this.vTextBoxVitalsPlayers.MaxLength = 32767;
            this.vTextBoxVitalsPlayers.Name = "vTextBoxVitalsPlayers";
            this.vTextBoxVitalsPlayers.PasswordChar = '\0';
            this.vTextBoxVitalsPlayers.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsPlayers.SelectionLength = 0;
            this.vTextBoxVitalsPlayers.SelectionStart = 0;
            this.vTextBoxVitalsPlayers.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsPlayers.TabIndex = 5;
            this.vTextBoxVitalsPlayers.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsPlayers.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsWeather
            // 
            this.vTextBoxVitalsWeather.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsWeather.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsWeather.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsWeather.DefaultText = "Empty...";
            this.vTextBoxVitalsWeather.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsWeather.Location = new System.Drawing.Point(117, 390);
            this.vTextBoxVitalsWeather.MaxLength = 32767;
            this.vTextBoxVitalsWeather.Name = "vTextBoxVitalsWeather";
            this.vTextBoxVitalsWeather.PasswordChar = '\0';
            this.vTextBoxVitalsWeather.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsWeather.SelectionLength = 0;
            this.vTextBoxVitalsWeather.SelectionStart = 0;
            this.vTextBoxVitalsWeather.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsWeather.TabIndex = 4;
            this.vTextBoxVitalsWeather.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsWeather.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel16
            // 
            this.vLabel16.BackColor = System.Drawing.Color.Transparent;
            this.vLabel16.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel16.Ellipsis = false;
            this.vLabel16.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel16.Location = new System.Drawing.Point(7, 266);
            this.vLabel16.Multiline = true;
            this.vLabel16.Name = "vLabel16";
            this.vLabel16.Size = new System.Drawing.Size(104, 25);
            this.vLabel16.TabIndex = 6;
            this.vLabel16.Text = "Players";
            this.vLabel16.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel16.UseMnemonics = true;
            this.vLabel16.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxVitalsTime
            // 
            this.vTextBoxVitalsTime.BackColor = System.Drawing.Color.White;
            this.vTextBoxVitalsTime.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxVitalsTime.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxVitalsTime.DefaultText = "Empty...";
            this.vTextBoxVitalsTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVitalsTime.Location = new System.Drawing.Point(117, 359);
            this.vTextBoxVitalsTime.MaxLength = 32767;
            this.vTextBoxVitalsTime.Name = "vTextBoxVitalsTime";
            this.vTextBoxVitalsTime.PasswordChar = '\0';
            this.vTextBoxVitalsTime.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxVitalsTime.SelectionLength = 0;
            this.vTextBoxVitalsTime.SelectionStart = 0;
            this.vTextBoxVitalsTime.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxVitalsTime.TabIndex = 4;
            this.vTextBoxVitalsTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxVitalsTime.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel15
            // 
            this.vLabel15.BackColor = System.Drawing.Color.Transparent;
            this.vLabel15.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel15.Ellipsis = false;
            this.vLabel15.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel15.Location = new System.Drawing.Point(7, 390);
            this.vLabel15.Multiline = true;
            this.vLabel15.Name = "vLabel15";
            this.vLabel15.Size = new System.Drawing.Size(104, 25);
            this.vLabel15.TabIndex = 5;
            this.vLabel15.Text = "Weather";
            this.vLabel15.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel15.UseMnemonics = true;
            this.vLabel15.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel14
            // 
            this.vLabel14.BackColor = System.Drawing.Color.Transparent;
            this.vLabel14.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel14.Ellipsis = false;
            this.vLabel14.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel14.Location = new System.Drawing.Point(7, 359);
            this.vLabel14.Multiline = true;
            this.vLabel14.Name = "vLabel14";
            this.vLabel14.Size = new System.Drawing.Size(104, 25);
            this.vLabel14.TabIndex = 5;
            this.vLabel14.Text = "Time";
            this.vLabel14.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel14.UseMnemonics = true;
            this.vLabel14.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxCurrentMaxPlayers
            // 
            this.vTextBoxCurrentMaxPlayers.BackColor = System.Drawing.Color.White;
            this.vTextBoxCurrentMaxPlayers.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxCurrentMaxPlayers.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxCurrentMaxPlayers.DefaultText = "Empty...";
            this.vTextBoxCurrentMaxPlayers.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxCurrentMaxPlayers.Location = new System.Drawing.Point(117, 297);
            this.vTextBoxCurrentMaxPlayers.MaxLength = 32767;
            this.vTextBoxCurrentMaxPlayers.Name = "vTextBoxCurrentMaxPlayers";
            this.vTextBoxCurrentMaxPlayers.PasswordChar = '\0';
            this.vTextBoxCurrentMaxPlayers.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxCurrentMaxPlayers.SelectionLength = 0;
            this.vTextBoxCurrentMaxPlayers.SelectionStart = 0;
            this.vTextBoxCurrentMaxPlayers.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxCurrentMaxPlayers.TabIndex = 3;
            this.vTextBoxCurrentMaxPlayers.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxCurrentMaxPlayers.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxServerCurrentPassword
            // 
            this.vTextBoxServerCurrentPassword.BackColor = System.Drawing.Color.White;
            this.vTextBoxServerCurrentPassword.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxServerCurrentPassword.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxServerCurrentPassword.DefaultText = "Empty...";
            this.vTextBoxServerCurrentPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxServerCurrentPassword.Location = new System.Drawing.Point(117, 235);
            this.vTextBoxServerCurrentPassword.MaxLength = 32767;
            this.vTextBoxServerCurrentPassword.Name = "vTextBoxServerCurrentPassword";
            this.vTextBoxServerCurrentPassword.PasswordChar = '\0';
            this.vTextBoxServerCurrentPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxServerCurrentPassword.SelectionLength = 0;
            this.vTextBoxServerCurrentPassword.SelectionStart = 0;
            this.vTextBoxServerCurrentPassword.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxServerCurrentPassword.TabIndex = 3;
            this.vTextBoxServerCurrentPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxServerCurrentPassword.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel31
            // 
            this.vLabel31.BackColor = System.Drawing.Color.Transparent;
            this.vLabel31.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel31.Ellipsis = false;
            this.vLabel31.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel31.Location = new System.Drawing.Point(7, 297);
            this.vLabel31.Multiline = true;
            this.vLabel31.Name = "vLabel31";
            this.vLabel31.Size = new System.Drawing.Size(104, 25);
            this.vLabel31.TabIndex = 4;
            this.vLabel31.Text = "Max Players";
            this.vLabel31.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel31.UseMnemonics = true;
            this.vLabel31.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel30
            // 
            this.vLabel30.BackColor = System.Drawing.Color.Transparent;
            this.vLabel30.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel30.Ellipsis = false;
            this.vLabel30.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel30.Location = new System.Drawing.Point(7, 233);
            this.vLabel30.Multiline = true;
            this.vLabel30.Name = "vLabel30";
            this.vLabel30.Size = new System.Drawing.Size(104, 25);
            this.vLabel30.TabIndex = 4;
            this.vLabel30.Text = "Password";
            this.vLabel30.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel30.UseMnemonics = true;
            this.vLabel30.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel29
            // 
            this.vLabel29.BackColor = System.Drawing.Color.Transparent;
            this.vLabel29.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel29.Ellipsis = false;
            this.vLabel29.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel29.Location = new System.Drawing.Point(7, 81);
            this.vLabel29.Multiline = true;
            this.vLabel29.Name = "vLabel29";
            this.vLabel29.Size = new System.Drawing.Size(104, 25);
            this.vLabel29.TabIndex = 4;
            this.vLabel29.Text = "Seed";
            this.vLabel29.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel29.UseMnemonics = true;
            this.vLabel29.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel28
            // 
            this.vLabel28.BackColor = System.Drawing.Color.Transparent;
            this.vLabel28.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel28.Ellipsis = false;
            this.vLabel28.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel28.Location = new System.Drawing.Point(7, 52);
            this.vLabel28.Multiline = true;
            this.vLabel28.Name = "vLabel28";
            this.vLabel28.Size = new System.Drawing.Size(104, 25);
            this.vLabel28.TabIndex = 4;
            this.vLabel28.Text = "Max Threads";
            this.vLabel28.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel28.UseMnemonics = true;
            this.vLabel28.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel27
            // 
            this.vLabel27.BackColor = System.Drawing.Color.Transparent;
            this.vLabel27.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel27.Ellipsis = false;
            this.vLabel27.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel27.Location = new System.Drawing.Point(7, 22);
            this.vLabel27.Multiline = true;
            this.vLabel27.Name = "vLabel27";
            this.vLabel27.Size = new System.Drawing.Size(104, 25);
            this.vLabel27.TabIndex = 3;
            this.vLabel27.Text = "Server Name";
            this.vLabel27.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel27.UseMnemonics = true;
            this.vLabel27.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxServerCurrentSeed
            // 
            this.vTextBoxServerCurrentSeed.BackColor = System.Drawing.Color.White;
            this.vTextBoxServerCurrentSeed.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxServerCurrentSeed.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxServerCurrentSeed.DefaultText = "Empty...";
            this.vTextBoxServerCurrentSeed.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxServerCurrentSeed.Location = new System.Drawing.Point(117, 83);
            this.vTextBoxServerCurrentSeed.MaxLength = 32767;
            this.vTextBoxServerCurrentSeed.Name = "vTextBoxServerCurrentSeed";
            this.vTextBoxServerCurrentSeed.PasswordChar = '\0';
            this.vTextBoxServerCurrentSeed.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxServerCurrentSeed.SelectionLength = 0;
            this.vTextBoxServerCurrentSeed.SelectionStart = 0;
            this.vTextBoxServerCurrentSeed.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxServerCurrentSeed.TabIndex = 2;
            this.vTextBoxServerCurrentSeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxServerCurrentSeed.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxServerCurrentMaxThreads
            // 
            this.vTextBoxServerCurrentMaxThreads.BackColor = System.Drawing.Color.White;
            this.vTextBoxServerCurrentMaxThreads.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxServerCurrentMaxThreads.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxServerCurrentMaxThreads.DefaultText = "Empty...";
            this.vTextBoxServerCurrentMaxThreads.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxServerCurrentMaxThreads.Location = new System.Drawing.Point(117, 54);
            this.vTextBoxServerCurrentMaxThreads.MaxLength = 32767;
            this.vTextBoxServerCurrentMaxThreads.Name = "vTextBoxServerCurrentMaxThreads";
            this.vTextBoxServerCurrentMaxThreads.PasswordChar = '\0';
            this.vTextBoxServerCurrentMaxThreads.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxServerCurrentMaxThreads.SelectionLength = 0;
            this.vTextBoxServerCurrentMaxThreads.SelectionStart = 0;
            this.vTextBoxServerCurrentMaxThreads.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxServerCurrentMaxThreads.TabIndex = 1;
            this.vTextBoxServerCurrentMaxThreads.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxServerCurrentMaxThreads.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxServerCurrentName
            // 
            this.vTextBoxServerCurrentName.BackColor = System.Drawing.Color.White;
            this.vTextBoxServerCurrentName.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxServerCurrentName.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxServerCurrentName.DefaultText = "Empty...";
            this.vTextBoxServerCurrentName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxServerCurrentName.Location = new System.Drawing.Point(117, 25);
            this.vTextBoxServerCurrentName.MaxLength = 32767;
            this.vTextBoxServerCurrentName.Name = "vTextBoxServerCurrentName";
            this.vTextBoxServerCurrentName.PasswordChar = '\0';
            this.vTextBoxServerCurrentName.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxServerCurrentName.SelectionLength = 0;
            this.vTextBoxServerCurrentName.SelectionStart = 0;
            this.vTextBoxServerCurrentName.Size = new System.Drawing.Size(290, 23);
            this.vTextBoxServerCurrentName.TabIndex = 0;
            this.vTextBoxServerCurrentName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxServerCurrentName.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTabPageServerControl
            // 
            this.vTabPageServerControl.Controls.Add(this.vGroupBox1);
            this.vTabPageServerControl.Controls.Add(this.groupBoxWeatherControl);
            this.vTabPageServerControl.Controls.Add(this.vGroupBoxTimeControl);
            this.vTabPageServerControl.Controls.Add(this.vPanel1);
            this.vTabPageServerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageServerControl.Enabled = false;
            this.vTabPageServerControl.Location = new System.Drawing.Point(0, 45);
            this.vTabPageServerControl.Name = "vTabPageServerControl";
            this.vTabPageServerControl.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageServerControl.Size = new System.Drawing.Size(1048, 489);
            this.vTabPageServerControl.TabIndex = 12;
            this.vTabPageServerControl.Text = "Server Control";
            this.vTabPageServerControl.TooltipText = "TabPage";
            this.vTabPageServerControl.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vTabPageServerControl.Visible = false;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vButtonStopServer);
            this.vGroupBox1.Controls.Add(this.vButtonForceRealmSave);
            this.vGroupBox1.Controls.Add(this.vButtonToggleServerConsole);
            this.vGroupBox1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vGroupBox1.Location = new System.Drawing.Point(7, 7);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(208, 424);
            this.vGroupBox1.TabIndex = 21;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Basic Control";
            this.vGroupBox1.UseThemeBorderColor = true;
            this.vGroupBox1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vButtonStopServer
            // 
            this.vButtonStopServer.AllowAnimations = true;
            this.vButtonStopServer.BackColor = System.Drawing.Color.Transparent;
            this.vButtonStopServer.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonStopServer.Location = new System.Drawing.Point(6, 366);
            this.vButtonStopServer.Name = "vButtonStopServer";
            this.vButtonStopServer.RoundedCornersMask = ((byte)(15));
            this.vButtonStopServer.Size = new System.Drawing.Size(193, 30);
            this.vButtonStopServer.TabIndex = 16;
            this.vButtonStopServer.Text = "Stop Server";
            this.vButtonStopServer.UseVisualStyleBackColor = false;
            this.vButtonStopServer.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonStopServer.Click += new System.EventHandler(this.vButtonStopServer_Click);
            // 
            // vButtonForceRealmSave
            // 
            this.vButtonForceRealmSave.AllowAnimations = true;
            this.vButtonForceRealmSave.BackColor = System.Drawing.Color.Transparent;
            this.vButtonForceRealmSave.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonForceRealmSave.Location = new System.Drawing.Point(6, 54);
            this.vButtonForceRealmSave.Name = "vButtonForceRealmSave";
            this.vButtonForceRealmSave.RoundedCornersMask = ((byte)(15));
            this.vButtonForceRealmSave.Size = new System.Drawing.Size(193, 30);
            this.vButtonForceRealmSave.TabIndex = 17;
            this.vButtonForceRealmSave.Text = "Force Realm Save";
            this.vButtonForceRealmSave.UseVisualStyleBackColor = false;
            this.vButtonForceRealmSave.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonForceRealmSave.Click += new System.EventHandler(this.vButtonForceRealmSave_Click);
            // 
            // vButtonToggleServerConsole
            // 
            this.vButtonToggleServerConsole.AllowAnimations = true;
            this.vButtonToggleServerConsole.BackColor = System.Drawing.Color.Transparent;
            this.vButtonToggleServerConsole.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonToggleServerConsole.Location = new System.Drawing.Point(6, 104);
            this.vButtonToggleServerConsole.Name = "vButtonToggleServerConsole";
            this.vButtonToggleServerConsole.RoundedCornersMask = ((byte)(15));
            this.vButtonToggleServerConsole.Size = new System.Drawing.Size(193, 30);
            this.vButtonToggleServerConsole.TabIndex = 20;
            this.vButtonToggleServerConsole.Text = "Toggle Server Console";
            this.vButtonToggleServerConsole.UseVisualStyleBackColor = false;
            this.vButtonToggleServerConsole.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonToggleServerConsole.Click += new System.EventHandler(this.vButtonToggleServerConsole_Click);
            // 
            // groupBoxWeatherControl
            // 
            this.groupBoxWeatherControl.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxWeatherControl.Controls.Add(this.vLabelCurrentWeather);
            this.groupBoxWeatherControl.Controls.Add(this.vLabel3);
            this.groupBoxWeatherControl.Controls.Add(this.vButtonUpdateWeather);
            this.groupBoxWeatherControl.Controls.Add(this.vCheckBoxVitalsFreezeWeather);
            this.groupBoxWeatherControl.Controls.Add(this.vLabel21);
            this.groupBoxWeatherControl.Controls.Add(this.vComboBoxWeatherSystems);
            this.groupBoxWeatherControl.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxWeatherControl.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxWeatherControl.Location = new System.Drawing.Point(221, 7);
            this.groupBoxWeatherControl.Name = "groupBoxWeatherControl";
            this.groupBoxWeatherControl.Size = new System.Drawing.Size(309, 424);
            this.groupBoxWeatherControl.TabIndex = 18;
            this.groupBoxWeatherControl.TabStop = false;
            this.groupBoxWeatherControl.Text = "Weather Control";
            this.groupBoxWeatherControl.UseThemeBorderColor = true;
            this.groupBoxWeatherControl.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabelCurrentWeather
            // 
            this.vLabelCurrentWeather.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCurrentWeather.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelCurrentWeather.Ellipsis = false;
            this.vLabelCurrentWeather.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelCurrentWeather.Location = new System.Drawing.Point(19, 141);
            this.vLabelCurrentWeather.Multiline = true;
            this.vLabelCurrentWeather.Name = "vLabelCurrentWeather";
            this.vLabelCurrentWeather.Size = new System.Drawing.Size(270, 173);
            this.vLabelCurrentWeather.TabIndex = 54;
            this.vLabelCurrentWeather.Text = "Label";
            this.vLabelCurrentWeather.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelCurrentWeather.UseMnemonics = true;
            this.vLabelCurrentWeather.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel3.Ellipsis = false;
            this.vLabel3.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel3.Location = new System.Drawing.Point(19, 83);
            this.vLabel3.Multiline = true;
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(270, 25);
            this.vLabel3.TabIndex = 51;
            this.vLabel3.Text = "Weather System:";
            this.vLabel3.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel3.UseMnemonics = true;
            this.vLabel3.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vButtonUpdateWeather
            // 
            this.vButtonUpdateWeather.AllowAnimations = true;
            this.vButtonUpdateWeather.BackColor = System.Drawing.Color.Transparent;
            this.vButtonUpdateWeather.Location = new System.Drawing.Point(19, 366);
            this.vButtonUpdateWeather.Name = "vButtonUpdateWeather";
            this.vButtonUpdateWeather.RoundedCornersMask = ((byte)(15));
            this.vButtonUpdateWeather.Size = new System.Drawing.Size(270, 30);
            this.vButtonUpdateWeather.TabIndex = 2;
            this.vButtonUpdateWeather.Text = "Set Weather";
            this.vButtonUpdateWeather.UseVisualStyleBackColor = false;
            this.vButtonUpdateWeather.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonUpdateWeather.Click += new System.EventHandler(this.vButtonUpdateWeather_Click);
            // 
            // vCheckBoxVitalsFreezeWeather
            // 
            this.vCheckBoxVitalsFreezeWeather.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxVitalsFreezeWeather.Enabled = false;
            this.vCheckBoxVitalsFreezeWeather.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxVitalsFreezeWeather.Location = new System.Drawing.Point(19, 322);
            this.vCheckBoxVitalsFreezeWeather.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vCheckBoxVitalsFreezeWeather.Name = "vCheckBoxVitalsFreezeWeather";
            this.vCheckBoxVitalsFreezeWeather.Size = new System.Drawing.Size(278, 24);
            this.vCheckBoxVitalsFreezeWeather.TabIndex = 36;
            this.vCheckBoxVitalsFreezeWeather.Text = "Freeze Weather";
            this.vCheckBoxVitalsFreezeWeather.UseThemeTextColor = false;
            this.vCheckBoxVitalsFreezeWeather.UseVisualStyleBackColor = false;
            this.vCheckBoxVitalsFreezeWeather.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel21
            // 
            this.vLabel21.BackColor = System.Drawing.Color.Transparent;
            this.vLabel21.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel21.Ellipsis = false;
            this.vLabel21.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel21.Location = new System.Drawing.Point(19, 52);
            this.vLabel21.Multiline = true;
            this.vLabel21.Name = "vLabel21";
            this.vLabel21.Size = new System.Drawing.Size(270, 25);
            this.vLabel21.TabIndex = 1;
            this.vLabel21.Text = "Force Immediate Weather Change:";
            this.vLabel21.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel21.UseMnemonics = true;
            this.vLabel21.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vComboBoxWeatherSystems
            // 
            this.vComboBoxWeatherSystems.BackColor = System.Drawing.Color.White;
            this.vComboBoxWeatherSystems.DisplayMember = "";
            this.vComboBoxWeatherSystems.DropDownMaximumSize = new System.Drawing.Size(1000, 1000);
            this.vComboBoxWeatherSystems.DropDownMinimumSize = new System.Drawing.Size(10, 10);
            this.vComboBoxWeatherSystems.DropDownResizeDirection = VIBlend.WinForms.Controls.SizingDirection.Vertical;
            this.vComboBoxWeatherSystems.DropDownWidth = 270;
            this.vComboBoxWeatherSystems.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vComboBoxWeatherSystems.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vComboBoxWeatherSystems.ItemHeight = 32;
            this.vComboBoxWeatherSystems.Location = new System.Drawing.Point(19, 111);
            this.vComboBoxWeatherSystems.Name = "vComboBoxWeatherSystems";
            this.vComboBoxWeatherSystems.RoundedCornersMaskListItem = ((byte)(15));
            this.vComboBoxWeatherSystems.Size = new System.Drawing.Size(270, 23);
            this.vComboBoxWeatherSystems.TabIndex = 0;
            this.vComboBoxWeatherSystems.UseThemeBackColor = false;
            this.vComboBoxWeatherSystems.UseThemeDropDownArrowColor = true;
            this.vComboBoxWeatherSystems.ValueMember = "";
            this.vComboBoxWeatherSystems.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vComboBoxWeatherSystems.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vGroupBoxTimeControl
            // 
            this.vGroupBoxTimeControl.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxTimeControl.Controls.Add(this.vLabel8);
            this.vGroupBoxTimeControl.Controls.Add(this.vCheckBoxVitalsFreezeTime);
            this.vGroupBoxTimeControl.Controls.Add(this.vGroupBox4);
            this.vGroupBoxTimeControl.Controls.Add(this.vGroupBox3);
            this.vGroupBoxTimeControl.Controls.Add(this.vGroupBox2);
            this.vGroupBoxTimeControl.Enabled = false;
            this.vGroupBoxTimeControl.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vGroupBoxTimeControl.Location = new System.Drawing.Point(536, 7);
            this.vGroupBoxTimeControl.Name = "vGroupBoxTimeControl";
            this.vGroupBoxTimeControl.Size = new System.Drawing.Size(505, 424);
            this.vGroupBoxTimeControl.TabIndex = 19;
            this.vGroupBoxTimeControl.TabStop = false;
            this.vGroupBoxTimeControl.Text = "Day/Time";
            this.vGroupBoxTimeControl.UseThemeBorderColor = true;
            this.vGroupBoxTimeControl.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel8
            // 
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.Controls.Add(this.vLabel_CurrentTime);
            this.vLabel8.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel8.Ellipsis = false;
            this.vLabel8.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel8.Location = new System.Drawing.Point(20, 27);
            this.vLabel8.Multiline = true;
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(455, 69);
            this.vLabel8.TabIndex = 73;
            this.vLabel8.Text = "Current Time:";
            this.vLabel8.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel8.UseMnemonics = true;
            this.vLabel8.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel_CurrentTime
            // 
            this.vLabel_CurrentTime.BackColor = System.Drawing.Color.Transparent;
            this.vLabel_CurrentTime.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel_CurrentTime.Ellipsis = false;
            this.vLabel_CurrentTime.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel_CurrentTime.Location = new System.Drawing.Point(26, 27);
            this.vLabel_CurrentTime.Multiline = true;
            this.vLabel_CurrentTime.Name = "vLabel_CurrentTime";
            this.vLabel_CurrentTime.Size = new System.Drawing.Size(429, 30);
            this.vLabel_CurrentTime.TabIndex = 75;
            this.vLabel_CurrentTime.Text = "xx:yy:zz";
            this.vLabel_CurrentTime.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel_CurrentTime.UseMnemonics = true;
            this.vLabel_CurrentTime.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vCheckBoxVitalsFreezeTime
            // 
            this.vCheckBoxVitalsFreezeTime.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxVitalsFreezeTime.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vCheckBoxVitalsFreezeTime.Location = new System.Drawing.Point(21, 104);
            this.vCheckBoxVitalsFreezeTime.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vCheckBoxVitalsFreezeTime.Name = "vCheckBoxVitalsFreezeTime";
            this.vCheckBoxVitalsFreezeTime.Size = new System.Drawing.Size(270, 24);
            this.vCheckBoxVitalsFreezeTime.TabIndex = 37;
            this.vCheckBoxVitalsFreezeTime.Text = "Freeze Time";
            this.vCheckBoxVitalsFreezeTime.UseThemeTextColor = false;
            this.vCheckBoxVitalsFreezeTime.UseVisualStyleBackColor = false;
            this.vCheckBoxVitalsFreezeTime.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vCheckBoxVitalsFreezeTime.CheckedChanged += new System.EventHandler(this.vCheckBoxVitalsFreezeTime_CheckedChanged);
            // 
            // vGroupBox4
            // 
            this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox4.Controls.Add(this.vLabel1);
            this.vGroupBox4.Controls.Add(this.vButton_UpdateDayLength);
            this.vGroupBox4.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vGroupBox4.Location = new System.Drawing.Point(10, 338);
            this.vGroupBox4.Name = "vGroupBox4";
            this.vGroupBox4.Size = new System.Drawing.Size(485, 72);
            this.vGroupBox4.TabIndex = 72;
            this.vGroupBox4.TabStop = false;
            this.vGroupBox4.Text = "Day Length";
            this.vGroupBox4.UseThemeBorderColor = true;
            this.vGroupBox4.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.Controls.Add(this.vTextBoxTimeDilationFactor);
            this.vLabel1.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel1.Ellipsis = false;
            this.vLabel1.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel1.Location = new System.Drawing.Point(10, 25);
            this.vLabel1.Multiline = true;
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(364, 30);
            this.vLabel1.TabIndex = 62;
            this.vLabel1.Text = "In Minutes:";
            this.vLabel1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel1.UseMnemonics = true;
            this.vLabel1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxTimeDilationFactor
            // 
            this.vTextBoxTimeDilationFactor.BackColor = System.Drawing.Color.White;
            this.vTextBoxTimeDilationFactor.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxTimeDilationFactor.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxTimeDilationFactor.DefaultText = "Empty...";
            this.vTextBoxTimeDilationFactor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxTimeDilationFactor.Location = new System.Drawing.Point(99, 0);
            this.vTextBoxTimeDilationFactor.MaxLength = 32767;
            this.vTextBoxTimeDilationFactor.Name = "vTextBoxTimeDilationFactor";
            this.vTextBoxTimeDilationFactor.PasswordChar = '\0';
            this.vTextBoxTimeDilationFactor.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxTimeDilationFactor.SelectionLength = 0;
            this.vTextBoxTimeDilationFactor.SelectionStart = 0;
            this.vTextBoxTimeDilationFactor.Size = new System.Drawing.Size(257, 23);
            this.vTextBoxTimeDilationFactor.TabIndex = 63;
            this.vTextBoxTimeDilationFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxTimeDilationFactor.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vButton_UpdateDayLength
            // 
            this.vButton_UpdateDayLength.AllowAnimations = true;
            this.vButton_UpdateDayLength.BackColor = System.Drawing.Color.Transparent;
            this.vButton_UpdateDayLength.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButton_UpdateDayLength.Location = new System.Drawing.Point(395, 25);
            this.vButton_UpdateDayLength.Name = "vButton_UpdateDayLength";
            this.vButton_UpdateDayLength.RoundedCornersMask = ((byte)(15));
            this.vButton_UpdateDayLength.Size = new System.Drawing.Size(71, 30);
            this.vButton_UpdateDayLength.TabIndex = 69;
            this.vButton_UpdateDayLength.Text = "Update";
            this.vButton_UpdateDayLength.UseVisualStyleBackColor = false;
            this.vButton_UpdateDayLength.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButton_UpdateDayLength.Click += new System.EventHandler(this.vButton_UpdateDayLength_Click);
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.vButton_UpdateTime);
            this.vGroupBox3.Controls.Add(this.vNumericUpDownVitalHour);
            this.vGroupBox3.Controls.Add(this.vLabel40);
            this.vGroupBox3.Controls.Add(this.vLabel9);
            this.vGroupBox3.Controls.Add(this.vLabel10);
            this.vGroupBox3.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vGroupBox3.Location = new System.Drawing.Point(10, 265);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(485, 72);
            this.vGroupBox3.TabIndex = 71;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Time";
            this.vGroupBox3.UseThemeBorderColor = true;
            this.vGroupBox3.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vButton_UpdateTime
            // 
            this.vButton_UpdateTime.AllowAnimations = true;
            this.vButton_UpdateTime.BackColor = System.Drawing.Color.Transparent;
            this.vButton_UpdateTime.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButton_UpdateTime.Location = new System.Drawing.Point(395, 19);
            this.vButton_UpdateTime.Name = "vButton_UpdateTime";
            this.vButton_UpdateTime.RoundedCornersMask = ((byte)(15));
            this.vButton_UpdateTime.Size = new System.Drawing.Size(71, 30);
            this.vButton_UpdateTime.TabIndex = 65;
            this.vButton_UpdateTime.Text = "Update";
            this.vButton_UpdateTime.UseVisualStyleBackColor = false;
            this.vButton_UpdateTime.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButton_UpdateTime.Click += new System.EventHandler(this.vButton_UpdateTime_Click);
            // 
            // vNumericUpDownVitalHour
            // 
            this.vNumericUpDownVitalHour.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalHour.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownVitalHour.EnableBorderHighlight = false;
            this.vNumericUpDownVitalHour.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownVitalHour.Location = new System.Drawing.Point(54, 22);
            this.vNumericUpDownVitalHour.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vNumericUpDownVitalHour.Maximum = 23;
            this.vNumericUpDownVitalHour.MaxLength = 5;
            this.vNumericUpDownVitalHour.Minimum = 1;
            this.vNumericUpDownVitalHour.Name = "vNumericUpDownVitalHour";
            this.vNumericUpDownVitalHour.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalHour.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownVitalHour.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownVitalHour.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownVitalHour.Size = new System.Drawing.Size(61, 22);
            this.vNumericUpDownVitalHour.TabIndex = 55;
            this.vNumericUpDownVitalHour.UseThemeForeColor = true;
            this.vNumericUpDownVitalHour.Value = 1;
            this.vNumericUpDownVitalHour.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vNumericUpDownVitalHour.Enter += new System.EventHandler(this.vNumericUpDownVitalHour_Enter);
            this.vNumericUpDownVitalHour.Leave += new System.EventHandler(this.vNumericUpDownVitalHour_Leave);
            // 
            // vLabel40
            // 
            this.vLabel40.BackColor = System.Drawing.Color.Transparent;
            this.vLabel40.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel40.Ellipsis = false;
            this.vLabel40.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel40.Location = new System.Drawing.Point(11, 24);
            this.vLabel40.Multiline = true;
            this.vLabel40.Name = "vLabel40";
            this.vLabel40.Size = new System.Drawing.Size(109, 25);
            this.vLabel40.TabIndex = 56;
            this.vLabel40.Text = "Hour";
            this.vLabel40.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel40.UseMnemonics = true;
            this.vLabel40.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel9
            // 
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.Controls.Add(this.vNumericUpDown_Minute);
            this.vLabel9.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel9.Ellipsis = false;
            this.vLabel9.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel9.Location = new System.Drawing.Point(131, 19);
            this.vLabel9.Multiline = true;
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(123, 25);
            this.vLabel9.TabIndex = 67;
            this.vLabel9.Text = "Minute";
            this.vLabel9.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel9.UseMnemonics = true;
            this.vLabel9.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vNumericUpDown_Minute
            // 
            this.vNumericUpDown_Minute.BackColor = System.Drawing.Color.White;
            this.vNumericUpDown_Minute.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDown_Minute.EnableBorderHighlight = false;
            this.vNumericUpDown_Minute.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDown_Minute.Location = new System.Drawing.Point(57, 3);
            this.vNumericUpDown_Minute.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vNumericUpDown_Minute.Maximum = 59;
            this.vNumericUpDown_Minute.MaxLength = 5;
            this.vNumericUpDown_Minute.Minimum = 1;
            this.vNumericUpDown_Minute.Name = "vNumericUpDown_Minute";
            this.vNumericUpDown_Minute.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDown_Minute.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDown_Minute.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDown_Minute.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDown_Minute.Size = new System.Drawing.Size(61, 22);
            this.vNumericUpDown_Minute.TabIndex = 55;
            this.vNumericUpDown_Minute.UseThemeForeColor = true;
            this.vNumericUpDown_Minute.Value = 1;
            this.vNumericUpDown_Minute.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vNumericUpDown_Minute.Enter += new System.EventHandler(this.vNumericUpDown_Minute_Enter);
            this.vNumericUpDown_Minute.Leave += new System.EventHandler(this.vNumericUpDown_Minute_Leave);
            // 
            // vLabel10
            // 
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.Controls.Add(this.vNumericUpDown_Second);
            this.vLabel10.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel10.Ellipsis = false;
            this.vLabel10.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel10.Location = new System.Drawing.Point(260, 19);
            this.vLabel10.Multiline = true;
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(123, 25);
            this.vLabel10.TabIndex = 68;
            this.vLabel10.Text = "Second";
            this.vLabel10.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel10.UseMnemonics = true;
            this.vLabel10.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vNumericUpDown_Second
            // 
            this.vNumericUpDown_Second.BackColor = System.Drawing.Color.White;
            this.vNumericUpDown_Second.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDown_Second.EnableBorderHighlight = false;
            this.vNumericUpDown_Second.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDown_Second.Location = new System.Drawing.Point(57, 3);
            this.vNumericUpDown_Second.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vNumericUpDown_Second.Maximum = 59;
            this.vNumericUpDown_Second.MaxLength = 5;
            this.vNumericUpDown_Second.Minimum = 1;
            this.vNumericUpDown_Second.Name = "vNumericUpDown_Second";
            this.vNumericUpDown_Second.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDown_Second.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDown_Second.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDown_Second.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDown_Second.Size = new System.Drawing.Size(61, 22);
            this.vNumericUpDown_Second.TabIndex = 55;
            this.vNumericUpDown_Second.UseThemeForeColor = true;
            this.vNumericUpDown_Second.Value = 1;
            this.vNumericUpDown_Second.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vNumericUpDown_Second.Enter += new System.EventHandler(this.vNumericUpDown_Second_Enter);
            this.vNumericUpDown_Second.Leave += new System.EventHandler(this.vNumericUpDown_Second_Leave);
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vLabel2);
            this.vGroupBox2.Controls.Add(this.vLabel26);
            this.vGroupBox2.Controls.Add(this.vButton_UpdateDay);
            this.vGroupBox2.Controls.Add(this.vLabel36);
            this.vGroupBox2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vGroupBox2.Location = new System.Drawing.Point(10, 187);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(485, 72);
            this.vGroupBox2.TabIndex = 70;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Day";
            this.vGroupBox2.UseThemeBorderColor = true;
            this.vGroupBox2.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.Controls.Add(this.vNumericUpDownVitalYear);
            this.vLabel2.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel2.Ellipsis = false;
            this.vLabel2.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel2.Location = new System.Drawing.Point(11, 25);
            this.vLabel2.Multiline = true;
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(109, 25);
            this.vLabel2.TabIndex = 52;
            this.vLabel2.Text = "Year";
            this.vLabel2.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel2.UseMnemonics = true;
            this.vLabel2.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vNumericUpDownVitalYear
            // 
            this.vNumericUpDownVitalYear.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalYear.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownVitalYear.EnableBorderHighlight = false;
            this.vNumericUpDownVitalYear.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownVitalYear.Location = new System.Drawing.Point(40, 3);
            this.vNumericUpDownVitalYear.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vNumericUpDownVitalYear.Maximum = 10000;
            this.vNumericUpDownVitalYear.MaxLength = 5;
            this.vNumericUpDownVitalYear.Minimum = 1;
            this.vNumericUpDownVitalYear.Name = "vNumericUpDownVitalYear";
            this.vNumericUpDownVitalYear.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalYear.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownVitalYear.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownVitalYear.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownVitalYear.Size = new System.Drawing.Size(67, 22);
            this.vNumericUpDownVitalYear.TabIndex = 51;
            this.vNumericUpDownVitalYear.UseThemeForeColor = true;
            this.vNumericUpDownVitalYear.Value = 1;
            this.vNumericUpDownVitalYear.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vNumericUpDownVitalYear.Enter += new System.EventHandler(this.vNumericUpDownVitalYear_Enter);
            this.vNumericUpDownVitalYear.Leave += new System.EventHandler(this.vNumericUpDownVitalYear_Leave);
            // 
            // vLabel26
            // 
            this.vLabel26.BackColor = System.Drawing.Color.Transparent;
            this.vLabel26.Controls.Add(this.vNumericUpDownVitalDay);
            this.vLabel26.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel26.Ellipsis = false;
            this.vLabel26.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel26.Location = new System.Drawing.Point(260, 25);
            this.vLabel26.Multiline = true;
            this.vLabel26.Name = "vLabel26";
            this.vLabel26.Size = new System.Drawing.Size(112, 25);
            this.vLabel26.TabIndex = 50;
            this.vLabel26.Text = "Day";
            this.vLabel26.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel26.UseMnemonics = true;
            this.vLabel26.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vNumericUpDownVitalDay
            // 
            this.vNumericUpDownVitalDay.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalDay.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownVitalDay.EnableBorderHighlight = false;
            this.vNumericUpDownVitalDay.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownVitalDay.Location = new System.Drawing.Point(40, 3);
            this.vNumericUpDownVitalDay.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vNumericUpDownVitalDay.Maximum = 30;
            this.vNumericUpDownVitalDay.MaxLength = 5;
            this.vNumericUpDownVitalDay.Minimum = 1;
            this.vNumericUpDownVitalDay.Name = "vNumericUpDownVitalDay";
            this.vNumericUpDownVitalDay.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalDay.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownVitalDay.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownVitalDay.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownVitalDay.Size = new System.Drawing.Size(67, 22);
            this.vNumericUpDownVitalDay.TabIndex = 49;
            this.vNumericUpDownVitalDay.UseThemeForeColor = true;
            this.vNumericUpDownVitalDay.Value = 1;
            this.vNumericUpDownVitalDay.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vNumericUpDownVitalDay.Enter += new System.EventHandler(this.vNumericUpDownVitalDay_Enter);
            this.vNumericUpDownVitalDay.Leave += new System.EventHandler(this.vNumericUpDownVitalDay_Leave);
            // 
            // vButton_UpdateDay
            // 
            this.vButton_UpdateDay.AllowAnimations = true;
            this.vButton_UpdateDay.BackColor = System.Drawing.Color.Transparent;
            this.vButton_UpdateDay.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButton_UpdateDay.Location = new System.Drawing.Point(395, 25);
            this.vButton_UpdateDay.Name = "vButton_UpdateDay";
            this.vButton_UpdateDay.RoundedCornersMask = ((byte)(15));
            this.vButton_UpdateDay.Size = new System.Drawing.Size(71, 30);
            this.vButton_UpdateDay.TabIndex = 69;
            this.vButton_UpdateDay.Text = "Update";
            this.vButton_UpdateDay.UseVisualStyleBackColor = false;
            this.vButton_UpdateDay.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButton_UpdateDay.Click += new System.EventHandler(this.vButton_UpdateDay_Click);
            // 
            // vLabel36
            // 
            this.vLabel36.BackColor = System.Drawing.Color.Transparent;
            this.vLabel36.Controls.Add(this.vNumericUpDownVitalMonth);
            this.vLabel36.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel36.Ellipsis = false;
            this.vLabel36.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel36.Location = new System.Drawing.Point(126, 25);
            this.vLabel36.Multiline = true;
            this.vLabel36.Name = "vLabel36";
            this.vLabel36.Size = new System.Drawing.Size(128, 25);
            this.vLabel36.TabIndex = 51;
            this.vLabel36.Text = "Month";
            this.vLabel36.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel36.UseMnemonics = true;
            this.vLabel36.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vNumericUpDownVitalMonth
            // 
            this.vNumericUpDownVitalMonth.BackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalMonth.DropDownArrowBackgroundEnabled = true;
            this.vNumericUpDownVitalMonth.EnableBorderHighlight = false;
            this.vNumericUpDownVitalMonth.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vNumericUpDownVitalMonth.Location = new System.Drawing.Point(62, 3);
            this.vNumericUpDownVitalMonth.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.vNumericUpDownVitalMonth.Maximum = 12;
            this.vNumericUpDownVitalMonth.MaxLength = 5;
            this.vNumericUpDownVitalMonth.Minimum = 1;
            this.vNumericUpDownVitalMonth.Name = "vNumericUpDownVitalMonth";
            this.vNumericUpDownVitalMonth.OverrideBackColor = System.Drawing.Color.White;
            this.vNumericUpDownVitalMonth.OverrideBorderColor = System.Drawing.Color.Gray;
            this.vNumericUpDownVitalMonth.OverrideFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.vNumericUpDownVitalMonth.OverrideForeColor = System.Drawing.Color.Black;
            this.vNumericUpDownVitalMonth.Size = new System.Drawing.Size(61, 22);
            this.vNumericUpDownVitalMonth.TabIndex = 53;
            this.vNumericUpDownVitalMonth.UseThemeForeColor = true;
            this.vNumericUpDownVitalMonth.Value = 1;
            this.vNumericUpDownVitalMonth.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vNumericUpDownVitalMonth.Enter += new System.EventHandler(this.vNumericUpDownVitalMonth_Enter);
            this.vNumericUpDownVitalMonth.Leave += new System.EventHandler(this.vNumericUpDownVitalMonth_Leave);
            // 
            // vPanel1
            // 
            this.vPanel1.AllowAnimations = true;
            this.vPanel1.BorderRadius = 0;
            this.vPanel1.Content.AutoScroll = true;
            this.vPanel1.Content.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vPanel1.Content.Controls.Add(this.vListBoxStatus);
            this.vPanel1.Content.Controls.Add(this.vLabelPort);
            this.vPanel1.Content.Controls.Add(this.vLabel7);
            this.vPanel1.Content.Controls.Add(this.vLabelPassword);
            this.vPanel1.Content.Controls.Add(this.vLabel6);
            this.vPanel1.Content.Controls.Add(this.vLabelHost);
            this.vPanel1.Content.Controls.Add(this.vLabel5);
            this.vPanel1.Content.Controls.Add(this.vProgressBar1);
            this.vPanel1.Content.Controls.Add(this.vLabel4);
            this.vPanel1.Content.Location = new System.Drawing.Point(1, 1);
            this.vPanel1.Content.Name = "Content";
            this.vPanel1.Content.Size = new System.Drawing.Size(789, 487);
            this.vPanel1.Content.TabIndex = 3;
            this.vPanel1.CustomScrollersIntersectionColor = System.Drawing.Color.Empty;
            this.vPanel1.Location = new System.Drawing.Point(828, 437);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Opacity = 1F;
            this.vPanel1.PanelBorderColor = System.Drawing.Color.Transparent;
            this.vPanel1.Size = new System.Drawing.Size(791, 489);
            this.vPanel1.TabIndex = 10;
            this.vPanel1.Text = "vPanel1";
            this.vPanel1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.WHITE;
            // 
            // vListBoxStatus
            // 
            this.vListBoxStatus.BackColor = System.Drawing.SystemColors.GrayText;
            this.vListBoxStatus.ForeColor = System.Drawing.Color.Gold;
            this.vListBoxStatus.ItemHeight = 25;
            this.vListBoxStatus.Location = new System.Drawing.Point(17, 209);
            this.vListBoxStatus.Name = "vListBoxStatus";
            this.vListBoxStatus.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxStatus.Size = new System.Drawing.Size(761, 273);
            this.vListBoxStatus.TabIndex = 8;
            this.vListBoxStatus.Text = "vListBoxStatus";
            this.vListBoxStatus.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vListBoxStatus.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabelPort
            // 
            this.vLabelPort.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPort.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelPort.Ellipsis = false;
            this.vLabelPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelPort.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelPort.Location = new System.Drawing.Point(301, 166);
            this.vLabelPort.Multiline = true;
            this.vLabelPort.Name = "vLabelPort";
            this.vLabelPort.Size = new System.Drawing.Size(330, 22);
            this.vLabelPort.TabIndex = 7;
            this.vLabelPort.Text = "Label";
            this.vLabelPort.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabelPort.UseMnemonics = true;
            this.vLabelPort.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel7
            // 
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel7.Ellipsis = false;
            this.vLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel7.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel7.Location = new System.Drawing.Point(152, 166);
            this.vLabel7.Multiline = true;
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(140, 22);
            this.vLabel7.TabIndex = 4;
            this.vLabel7.Text = "Port:";
            this.vLabel7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel7.UseMnemonics = true;
            this.vLabel7.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabelPassword
            // 
            this.vLabelPassword.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPassword.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelPassword.Ellipsis = false;
            this.vLabelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelPassword.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelPassword.Location = new System.Drawing.Point(301, 138);
            this.vLabelPassword.Multiline = true;
            this.vLabelPassword.Name = "vLabelPassword";
            this.vLabelPassword.Size = new System.Drawing.Size(330, 22);
            this.vLabelPassword.TabIndex = 6;
            this.vLabelPassword.Text = "Label";
            this.vLabelPassword.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabelPassword.UseMnemonics = true;
            this.vLabelPassword.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel6.Ellipsis = false;
            this.vLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel6.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel6.Location = new System.Drawing.Point(152, 138);
            this.vLabel6.Multiline = true;
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(140, 22);
            this.vLabel6.TabIndex = 3;
            this.vLabel6.Text = "Password:";
            this.vLabel6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel6.UseMnemonics = true;
            this.vLabel6.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabelHost
            // 
            this.vLabelHost.BackColor = System.Drawing.Color.Transparent;
            this.vLabelHost.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabelHost.Ellipsis = false;
            this.vLabelHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelHost.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabelHost.Location = new System.Drawing.Point(301, 110);
            this.vLabelHost.Multiline = true;
            this.vLabelHost.Name = "vLabelHost";
            this.vLabelHost.Size = new System.Drawing.Size(330, 26);
            this.vLabelHost.TabIndex = 5;
            this.vLabelHost.Text = "Label";
            this.vLabelHost.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabelHost.UseMnemonics = true;
            this.vLabelHost.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel5.Ellipsis = false;
            this.vLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel5.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel5.Location = new System.Drawing.Point(152, 110);
            this.vLabel5.Multiline = true;
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(140, 26);
            this.vLabel5.TabIndex = 2;
            this.vLabel5.Text = "Host:";
            this.vLabel5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel5.UseMnemonics = true;
            this.vLabel5.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vProgressBar1
            // 
            this.vProgressBar1.BackColor = System.Drawing.Color.Transparent;
            this.vProgressBar1.Location = new System.Drawing.Point(146, 84);
            this.vProgressBar1.Maximum = 90;
            this.vProgressBar1.Name = "vProgressBar1";
            this.vProgressBar1.RoundedCornersMask = ((byte)(15));
            this.vProgressBar1.Size = new System.Drawing.Size(491, 20);
            this.vProgressBar1.TabIndex = 1;
            this.vProgressBar1.Text = "vProgressBar1";
            this.vProgressBar1.Value = 0;
            this.vProgressBar1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel4.Ellipsis = false;
            this.vLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel4.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel4.Location = new System.Drawing.Point(17, 29);
            this.vLabel4.Multiline = true;
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(761, 49);
            this.vLabel4.TabIndex = 0;
            this.vLabel4.Text = "Connecting... ";
            this.vLabel4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabel4.UseMnemonics = true;
            this.vLabel4.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTabPageChat
            // 
            this.vTabPageChat.Controls.Add(this.groupBoxAllServerChat);
            this.vTabPageChat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageChat.Enabled = false;
            this.vTabPageChat.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageChat.Location = new System.Drawing.Point(0, 45);
            this.vTabPageChat.Name = "vTabPageChat";
            this.vTabPageChat.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageChat.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageChat.Size = new System.Drawing.Size(1048, 489);
            this.vTabPageChat.TabIndex = 4;
            this.vTabPageChat.Text = "Chat";
            this.vTabPageChat.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageChat.TooltipText = "Chat";
            this.vTabPageChat.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vTabPageChat.Visible = false;
            // 
            // groupBoxAllServerChat
            // 
            this.groupBoxAllServerChat.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxAllServerChat.Controls.Add(this.vListBoxServerChat);
            this.groupBoxAllServerChat.Controls.Add(this.vButtonSendChat);
            this.groupBoxAllServerChat.Controls.Add(this.vTextBoxAdminChat);
            this.groupBoxAllServerChat.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAllServerChat.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxAllServerChat.Location = new System.Drawing.Point(13, 7);
            this.groupBoxAllServerChat.Name = "groupBoxAllServerChat";
            this.groupBoxAllServerChat.Size = new System.Drawing.Size(1028, 400);
            this.groupBoxAllServerChat.TabIndex = 13;
            this.groupBoxAllServerChat.TabStop = false;
            this.groupBoxAllServerChat.Text = "All Server Chat - (Ctrl+C to Copy Lines)";
            this.groupBoxAllServerChat.UseThemeBorderColor = true;
            this.groupBoxAllServerChat.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vListBoxServerChat
            // 
            this.vListBoxServerChat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxServerChat.ItemHeight = 32;
            this.vListBoxServerChat.Location = new System.Drawing.Point(6, 25);
            this.vListBoxServerChat.Name = "vListBoxServerChat";
            this.vListBoxServerChat.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxServerChat.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.vListBoxServerChat.Size = new System.Drawing.Size(1011, 331);
            this.vListBoxServerChat.TabIndex = 7;
            this.vListBoxServerChat.Text = "vListBox1";
            this.vListBoxServerChat.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vListBoxServerChat.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vButtonSendChat
            // 
            this.vButtonSendChat.AllowAnimations = true;
            this.vButtonSendChat.BackColor = System.Drawing.Color.Transparent;
            this.vButtonSendChat.Location = new System.Drawing.Point(951, 362);
            this.vButtonSendChat.Name = "vButtonSendChat";
            this.vButtonSendChat.RoundedCornersMask = ((byte)(15));
            this.vButtonSendChat.Size = new System.Drawing.Size(66, 23);
            this.vButtonSendChat.TabIndex = 4;
            this.vButtonSendChat.Text = "Send";
            this.vButtonSendChat.UseVisualStyleBackColor = false;
            this.vButtonSendChat.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonSendChat.Click += new System.EventHandler(this.vButtonSendChat_Click);
            // 
            // vTextBoxAdminChat
            // 
            this.vTextBoxAdminChat.BackColor = System.Drawing.Color.White;
            this.vTextBoxAdminChat.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxAdminChat.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxAdminChat.DefaultText = "Empty...";
            this.vTextBoxAdminChat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxAdminChat.Location = new System.Drawing.Point(6, 362);
            this.vTextBoxAdminChat.MaxLength = 32767;
            this.vTextBoxAdminChat.Name = "vTextBoxAdminChat";
            this.vTextBoxAdminChat.PasswordChar = '\0';
            this.vTextBoxAdminChat.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxAdminChat.SelectionLength = 0;
            this.vTextBoxAdminChat.SelectionStart = 0;
            this.vTextBoxAdminChat.Size = new System.Drawing.Size(939, 23);
            this.vTextBoxAdminChat.TabIndex = 3;
            this.vTextBoxAdminChat.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxAdminChat.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vTextBoxAdminChat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vTextBoxAdminChat_KeyDown);
            // 
            // vTabPagePlayerList
            // 
            this.vTabPagePlayerList.Controls.Add(this.groupBoxPlayerList);
            this.vTabPagePlayerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPagePlayerList.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPagePlayerList.Location = new System.Drawing.Point(0, 45);
            this.vTabPagePlayerList.Name = "vTabPagePlayerList";
            this.vTabPagePlayerList.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPagePlayerList.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPagePlayerList.Size = new System.Drawing.Size(1048, 489);
            this.vTabPagePlayerList.TabIndex = 8;
            this.vTabPagePlayerList.Text = "Players";
            this.vTabPagePlayerList.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPagePlayerList.TooltipText = "Players";
            this.vTabPagePlayerList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vTabPagePlayerList.Visible = false;
            // 
            // groupBoxPlayerList
            // 
            this.groupBoxPlayerList.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPlayerList.Controls.Add(this.groupBoxPlayerControl);
            this.groupBoxPlayerList.Controls.Add(this.vListBoxPlayerList);
            this.groupBoxPlayerList.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPlayerList.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxPlayerList.Location = new System.Drawing.Point(7, 7);
            this.groupBoxPlayerList.Name = "groupBoxPlayerList";
            this.groupBoxPlayerList.Size = new System.Drawing.Size(1034, 400);
            this.groupBoxPlayerList.TabIndex = 11;
            this.groupBoxPlayerList.TabStop = false;
            this.groupBoxPlayerList.Text = "Player List-  (Ctrl+C to Copy Lines)";
            this.groupBoxPlayerList.UseThemeBorderColor = true;
            this.groupBoxPlayerList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // groupBoxPlayerControl
            // 
            this.groupBoxPlayerControl.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPlayerControl.Controls.Add(this.vTextBoxCurrentPlayerIPAddress);
            this.groupBoxPlayerControl.Controls.Add(this.vTextBoxCurrentPlayerCharacterName);
            this.groupBoxPlayerControl.Controls.Add(this.vTextBoxCurrentPlayerUsername);
            this.groupBoxPlayerControl.Controls.Add(this.label3);
            this.groupBoxPlayerControl.Controls.Add(this.label2);
            this.groupBoxPlayerControl.Controls.Add(this.label1);
            this.groupBoxPlayerControl.Controls.Add(this.vButtonPlayerListPlayerBan);
            this.groupBoxPlayerControl.Controls.Add(this.vButtonPlayerListPlayerKick);
            this.groupBoxPlayerControl.Controls.Add(this.vButtonPlayerListSendPlayerWhisper);
            this.groupBoxPlayerControl.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPlayerControl.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxPlayerControl.Location = new System.Drawing.Point(715, 25);
            this.groupBoxPlayerControl.Name = "groupBoxPlayerControl";
            this.groupBoxPlayerControl.Size = new System.Drawing.Size(308, 360);
            this.groupBoxPlayerControl.TabIndex = 13;
            this.groupBoxPlayerControl.TabStop = false;
            this.groupBoxPlayerControl.Text = "Player Control";
            this.groupBoxPlayerControl.UseThemeBorderColor = true;
            this.groupBoxPlayerControl.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxCurrentPlayerIPAddress
            // 
            this.vTextBoxCurrentPlayerIPAddress.BackColor = System.Drawing.Color.White;
            this.vTextBoxCurrentPlayerIPAddress.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxCurrentPlayerIPAddress.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxCurrentPlayerIPAddress.DefaultText = "Empty...";
            this.vTextBoxCurrentPlayerIPAddress.DefaultTextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentPlayerIPAddress.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentPlayerIPAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxCurrentPlayerIPAddress.Location = new System.Drawing.Point(25, 158);
            this.vTextBoxCurrentPlayerIPAddress.MaxLength = 32767;
            this.vTextBoxCurrentPlayerIPAddress.Name = "vTextBoxCurrentPlayerIPAddress";
            this.vTextBoxCurrentPlayerIPAddress.PasswordChar = '\0';
            this.vTextBoxCurrentPlayerIPAddress.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxCurrentPlayerIPAddress.SelectionLength = 0;
            this.vTextBoxCurrentPlayerIPAddress.SelectionStart = 0;
            this.vTextBoxCurrentPlayerIPAddress.Size = new System.Drawing.Size(270, 27);
            this.vTextBoxCurrentPlayerIPAddress.TabIndex = 25;
            this.vTextBoxCurrentPlayerIPAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxCurrentPlayerIPAddress.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxCurrentPlayerCharacterName
            // 
            this.vTextBoxCurrentPlayerCharacterName.BackColor = System.Drawing.Color.White;
            this.vTextBoxCurrentPlayerCharacterName.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxCurrentPlayerCharacterName.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxCurrentPlayerCharacterName.DefaultText = "Empty...";
            this.vTextBoxCurrentPlayerCharacterName.DefaultTextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentPlayerCharacterName.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentPlayerCharacterName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxCurrentPlayerCharacterName.Location = new System.Drawing.Point(26, 103);
            this.vTextBoxCurrentPlayerCharacterName.MaxLength = 32767;
            this.vTextBoxCurrentPlayerCharacterName.Name = "vTextBoxCurrentPlayerCharacterName";
            this.vTextBoxCurrentPlayerCharacterName.PasswordChar = '\0';
            this.vTextBoxCurrentPlayerCharacterName.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxCurrentPlayerCharacterName.SelectionLength = 0;
            this.vTextBoxCurrentPlayerCharacterName.SelectionStart = 0;
            this.vTextBoxCurrentPlayerCharacterName.Size = new System.Drawing.Size(270, 27);
            this.vTextBoxCurrentPlayerCharacterName.TabIndex = 24;
            this.vTextBoxCurrentPlayerCharacterName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxCurrentPlayerCharacterName.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxCurrentPlayerUsername
            // 
            this.vTextBoxCurrentPlayerUsername.BackColor = System.Drawing.Color.White;
            this.vTextBoxCurrentPlayerUsername.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxCurrentPlayerUsername.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxCurrentPlayerUsername.DefaultText = "Empty...";
            this.vTextBoxCurrentPlayerUsername.DefaultTextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentPlayerUsername.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentPlayerUsername.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxCurrentPlayerUsername.Location = new System.Drawing.Point(26, 48);
            this.vTextBoxCurrentPlayerUsername.MaxLength = 32767;
            this.vTextBoxCurrentPlayerUsername.Name = "vTextBoxCurrentPlayerUsername";
            this.vTextBoxCurrentPlayerUsername.PasswordChar = '\0';
            this.vTextBoxCurrentPlayerUsername.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxCurrentPlayerUsername.SelectionLength = 0;
            this.vTextBoxCurrentPlayerUsername.SelectionStart = 0;
            this.vTextBoxCurrentPlayerUsername.Size = new System.Drawing.Size(269, 27);
            this.vTextBoxCurrentPlayerUsername.TabIndex = 23;
            this.vTextBoxCurrentPlayerUsername.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxCurrentPlayerUsername.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 22);
            this.label3.TabIndex = 22;
            this.label3.Text = "IP Address";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 22);
            this.label2.TabIndex = 21;
            this.label2.Text = "Character Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 22);
            this.label1.TabIndex = 20;
            this.label1.Text = "Username";
            // 
            // vButtonPlayerListPlayerBan
            // 
            this.vButtonPlayerListPlayerBan.AllowAnimations = true;
            this.vButtonPlayerListPlayerBan.BackColor = System.Drawing.Color.Transparent;
            this.vButtonPlayerListPlayerBan.Location = new System.Drawing.Point(167, 319);
            this.vButtonPlayerListPlayerBan.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.vButtonPlayerListPlayerBan.Name = "vButtonPlayerListPlayerBan";
            this.vButtonPlayerListPlayerBan.RoundedCornersMask = ((byte)(15));
            this.vButtonPlayerListPlayerBan.Size = new System.Drawing.Size(128, 28);
            this.vButtonPlayerListPlayerBan.TabIndex = 11;
            this.vButtonPlayerListPlayerBan.Text = "Ban Player";
            this.vButtonPlayerListPlayerBan.UseVisualStyleBackColor = false;
            this.vButtonPlayerListPlayerBan.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonPlayerListPlayerBan.Click += new System.EventHandler(this.vButtonPlayerListPlayerBan_Click);
            // 
            // vButtonPlayerListPlayerKick
            // 
            this.vButtonPlayerListPlayerKick.AllowAnimations = true;
            this.vButtonPlayerListPlayerKick.BackColor = System.Drawing.Color.Transparent;
            this.vButtonPlayerListPlayerKick.Location = new System.Drawing.Point(25, 319);
            this.vButtonPlayerListPlayerKick.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.vButtonPlayerListPlayerKick.Name = "vButtonPlayerListPlayerKick";
            this.vButtonPlayerListPlayerKick.RoundedCornersMask = ((byte)(15));
            this.vButtonPlayerListPlayerKick.Size = new System.Drawing.Size(134, 28);
            this.vButtonPlayerListPlayerKick.TabIndex = 7;
            this.vButtonPlayerListPlayerKick.Text = "Kick Player";
            this.vButtonPlayerListPlayerKick.UseVisualStyleBackColor = false;
            this.vButtonPlayerListPlayerKick.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonPlayerListPlayerKick.Click += new System.EventHandler(this.vButtonPlayerListPlayerKick_Click);
            // 
            // vButtonPlayerListSendPlayerWhisper
            // 
            this.vButtonPlayerListSendPlayerWhisper.AllowAnimations = true;
            this.vButtonPlayerListSendPlayerWhisper.BackColor = System.Drawing.Color.Transparent;
            this.vButtonPlayerListSendPlayerWhisper.Enabled = false;
            this.vButtonPlayerListSendPlayerWhisper.Location = new System.Drawing.Point(25, 255);
            this.vButtonPlayerListSendPlayerWhisper.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.vButtonPlayerListSendPlayerWhisper.Name = "vButtonPlayerListSendPlayerWhisper";
            this.vButtonPlayerListSendPlayerWhisper.RoundedCornersMask = ((byte)(15));
            this.vButtonPlayerListSendPlayerWhisper.Size = new System.Drawing.Size(134, 28);
            this.vButtonPlayerListSendPlayerWhisper.TabIndex = 5;
            this.vButtonPlayerListSendPlayerWhisper.Text = "Send PM";
            this.vButtonPlayerListSendPlayerWhisper.UseVisualStyleBackColor = false;
            this.vButtonPlayerListSendPlayerWhisper.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vListBoxPlayerList
            // 
            this.vListBoxPlayerList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxPlayerList.ItemHeight = 32;
            this.vListBoxPlayerList.Location = new System.Drawing.Point(6, 25);
            this.vListBoxPlayerList.Name = "vListBoxPlayerList";
            this.vListBoxPlayerList.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxPlayerList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.vListBoxPlayerList.Size = new System.Drawing.Size(703, 360);
            this.vListBoxPlayerList.TabIndex = 3;
            this.vListBoxPlayerList.Text = "vListBox2";
            this.vListBoxPlayerList.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vListBoxPlayerList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vListBoxPlayerList.ItemMouseUp += new System.EventHandler<VIBlend.WinForms.Controls.ListItemMouseEventArgs>(this.vListBoxPlayerList_ItemMouseUp);
            // 
            // vTabPageBans
            // 
            this.vTabPageBans.Controls.Add(this.groupBoxBanList);
            this.vTabPageBans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageBans.Enabled = false;
            this.vTabPageBans.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageBans.Location = new System.Drawing.Point(0, 45);
            this.vTabPageBans.Name = "vTabPageBans";
            this.vTabPageBans.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageBans.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageBans.Size = new System.Drawing.Size(1048, 489);
            this.vTabPageBans.TabIndex = 5;
            this.vTabPageBans.Text = "Bans";
            this.vTabPageBans.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageBans.TooltipText = "Bans";
            this.vTabPageBans.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vTabPageBans.Visible = false;
            // 
            // groupBoxBanList
            // 
            this.groupBoxBanList.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxBanList.Controls.Add(this.groupBoxBanControl);
            this.groupBoxBanList.Controls.Add(this.vListBoxServerBans);
            this.groupBoxBanList.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxBanList.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxBanList.Location = new System.Drawing.Point(7, 7);
            this.groupBoxBanList.Name = "groupBoxBanList";
            this.groupBoxBanList.Size = new System.Drawing.Size(1034, 403);
            this.groupBoxBanList.TabIndex = 12;
            this.groupBoxBanList.TabStop = false;
            this.groupBoxBanList.Text = "Server Bans -  (Ctrl+C to Copy Lines)";
            this.groupBoxBanList.UseThemeBorderColor = true;
            this.groupBoxBanList.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // groupBoxBanControl
            // 
            this.groupBoxBanControl.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxBanControl.Controls.Add(this.vTextBoxCurrentBanIP);
            this.groupBoxBanControl.Controls.Add(this.vTextBoxCurrentBanReason);
            this.groupBoxBanControl.Controls.Add(this.vTextBoxCurrentBanUsername);
            this.groupBoxBanControl.Controls.Add(this.label4);
            this.groupBoxBanControl.Controls.Add(this.label5);
            this.groupBoxBanControl.Controls.Add(this.label6);
            this.groupBoxBanControl.Controls.Add(this.vButtonBanListBanLift);
            this.groupBoxBanControl.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxBanControl.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.groupBoxBanControl.Location = new System.Drawing.Point(718, 17);
            this.groupBoxBanControl.Name = "groupBoxBanControl";
            this.groupBoxBanControl.Size = new System.Drawing.Size(305, 367);
            this.groupBoxBanControl.TabIndex = 16;
            this.groupBoxBanControl.TabStop = false;
            this.groupBoxBanControl.Text = "Ban Control";
            this.groupBoxBanControl.UseThemeBorderColor = true;
            this.groupBoxBanControl.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxCurrentBanIP
            // 
            this.vTextBoxCurrentBanIP.BackColor = System.Drawing.Color.White;
            this.vTextBoxCurrentBanIP.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxCurrentBanIP.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxCurrentBanIP.DefaultText = "Empty...";
            this.vTextBoxCurrentBanIP.DefaultTextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentBanIP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentBanIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxCurrentBanIP.Location = new System.Drawing.Point(22, 158);
            this.vTextBoxCurrentBanIP.MaxLength = 32767;
            this.vTextBoxCurrentBanIP.Name = "vTextBoxCurrentBanIP";
            this.vTextBoxCurrentBanIP.PasswordChar = '\0';
            this.vTextBoxCurrentBanIP.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxCurrentBanIP.SelectionLength = 0;
            this.vTextBoxCurrentBanIP.SelectionStart = 0;
            this.vTextBoxCurrentBanIP.Size = new System.Drawing.Size(270, 27);
            this.vTextBoxCurrentBanIP.TabIndex = 31;
            this.vTextBoxCurrentBanIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxCurrentBanIP.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxCurrentBanReason
            // 
            this.vTextBoxCurrentBanReason.BackColor = System.Drawing.Color.White;
            this.vTextBoxCurrentBanReason.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxCurrentBanReason.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxCurrentBanReason.DefaultText = "Empty...";
            this.vTextBoxCurrentBanReason.DefaultTextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentBanReason.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentBanReason.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxCurrentBanReason.Location = new System.Drawing.Point(23, 103);
            this.vTextBoxCurrentBanReason.MaxLength = 32767;
            this.vTextBoxCurrentBanReason.Name = "vTextBoxCurrentBanReason";
            this.vTextBoxCurrentBanReason.PasswordChar = '\0';
            this.vTextBoxCurrentBanReason.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxCurrentBanReason.SelectionLength = 0;
            this.vTextBoxCurrentBanReason.SelectionStart = 0;
            this.vTextBoxCurrentBanReason.Size = new System.Drawing.Size(270, 27);
            this.vTextBoxCurrentBanReason.TabIndex = 30;
            this.vTextBoxCurrentBanReason.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxCurrentBanReason.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTextBoxCurrentBanUsername
            // 
            this.vTextBoxCurrentBanUsername.BackColor = System.Drawing.Color.White;
            this.vTextBoxCurrentBanUsername.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxCurrentBanUsername.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxCurrentBanUsername.DefaultText = "Empty...";
            this.vTextBoxCurrentBanUsername.DefaultTextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentBanUsername.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxCurrentBanUsername.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxCurrentBanUsername.Location = new System.Drawing.Point(23, 48);
            this.vTextBoxCurrentBanUsername.MaxLength = 32767;
            this.vTextBoxCurrentBanUsername.Name = "vTextBoxCurrentBanUsername";
            this.vTextBoxCurrentBanUsername.PasswordChar = '\0';
            this.vTextBoxCurrentBanUsername.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxCurrentBanUsername.SelectionLength = 0;
            this.vTextBoxCurrentBanUsername.SelectionStart = 0;
            this.vTextBoxCurrentBanUsername.Size = new System.Drawing.Size(269, 27);
            this.vTextBoxCurrentBanUsername.TabIndex = 29;
            this.vTextBoxCurrentBanUsername.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxCurrentBanUsername.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 22);
            this.label4.TabIndex = 28;
            this.label4.Text = "IP Address";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 22);
            this.label5.TabIndex = 27;
            this.label5.Text = "Ban Reason";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 22);
            this.label6.TabIndex = 26;
            this.label6.Text = "Username";
            // 
            // vButtonBanListBanLift
            // 
            this.vButtonBanListBanLift.AllowAnimations = true;
            this.vButtonBanListBanLift.BackColor = System.Drawing.Color.Transparent;
            this.vButtonBanListBanLift.Location = new System.Drawing.Point(13, 326);
            this.vButtonBanListBanLift.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.vButtonBanListBanLift.Name = "vButtonBanListBanLift";
            this.vButtonBanListBanLift.RoundedCornersMask = ((byte)(15));
            this.vButtonBanListBanLift.Size = new System.Drawing.Size(280, 28);
            this.vButtonBanListBanLift.TabIndex = 7;
            this.vButtonBanListBanLift.Text = "Lift Ban";
            this.vButtonBanListBanLift.UseVisualStyleBackColor = false;
            this.vButtonBanListBanLift.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vButtonBanListBanLift.Click += new System.EventHandler(this.vButtonBanListBanLift_Click);
            // 
            // vListBoxServerBans
            // 
            this.vListBoxServerBans.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxServerBans.ItemHeight = 32;
            this.vListBoxServerBans.Location = new System.Drawing.Point(6, 25);
            this.vListBoxServerBans.Name = "vListBoxServerBans";
            this.vListBoxServerBans.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxServerBans.Size = new System.Drawing.Size(706, 359);
            this.vListBoxServerBans.TabIndex = 3;
            this.vListBoxServerBans.Text = "vListBoxServerBans";
            this.vListBoxServerBans.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vListBoxServerBans.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // vTabPageWhispers
            // 
            this.vTabPageWhispers.Controls.Add(this.vTabControlWhispers);
            this.vTabPageWhispers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPageWhispers.Enabled = false;
            this.vTabPageWhispers.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageWhispers.Location = new System.Drawing.Point(0, 45);
            this.vTabPageWhispers.Name = "vTabPageWhispers";
            this.vTabPageWhispers.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPageWhispers.SelectedTextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageWhispers.Size = new System.Drawing.Size(1048, 489);
            this.vTabPageWhispers.TabIndex = 11;
            this.vTabPageWhispers.Text = "Private Messages";
            this.vTabPageWhispers.TextFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTabPageWhispers.TooltipText = "Private Messages";
            this.vTabPageWhispers.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.vTabPageWhispers.Visible = false;
            // 
            // vTabControlWhispers
            // 
            this.vTabControlWhispers.AllowAnimations = true;
            this.vTabControlWhispers.Location = new System.Drawing.Point(7, 7);
            this.vTabControlWhispers.Name = "vTabControlWhispers";
            this.vTabControlWhispers.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            this.vTabControlWhispers.Size = new System.Drawing.Size(1034, 475);
            this.vTabControlWhispers.TabAlignment = VIBlend.WinForms.Controls.vTabPageAlignment.Top;
            this.vTabControlWhispers.TabIndex = 9;
            this.vTabControlWhispers.TabsAreaBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vTabControlWhispers.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer_GameTimeSimulation
            // 
            this.timer_GameTimeSimulation.Enabled = true;
            this.timer_GameTimeSimulation.Interval = 1000;
            this.timer_GameTimeSimulation.Tick += new System.EventHandler(this.timer_GameTimeSimulation_Tick);
            // 
            // RealmRunningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(1068, 576);
            this.Controls.Add(this.vTabControlServerControl);
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RealmRunningForm";
            this.Text = "Realm Explorer Server";
            this.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.BLACK;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealmRunningForm_FormClosing);
            this.Load += new System.EventHandler(this.RealmRunningForm_Load);
            this.Shown += new System.EventHandler(this.RealmRunningForm_Shown);
            this.Controls.SetChildIndex(this.vTabControlServerControl, 0);
            this.Controls.SetChildIndex(this.maximizeButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.minimizeButton, 0);
            this.vTabControlServerControl.ResumeLayout(false);
            this.vTabPageServerVitals.ResumeLayout(false);
            this.groupBoxVitals.ResumeLayout(false);
            this.vTabPageServerControl.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.groupBoxWeatherControl.ResumeLayout(false);
            this.vGroupBoxTimeControl.ResumeLayout(false);
            this.vLabel8.ResumeLayout(false);
            this.vGroupBox4.ResumeLayout(false);
            this.vLabel1.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vLabel9.ResumeLayout(false);
            this.vLabel10.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vLabel2.ResumeLayout(false);
            this.vLabel26.ResumeLayout(false);
            this.vLabel36.ResumeLayout(false);
            this.vPanel1.Content.ResumeLayout(false);
            this.vPanel1.ResumeLayout(false);
            this.vTabPageChat.ResumeLayout(false);
            this.groupBoxAllServerChat.ResumeLayout(false);
            this.vTabPagePlayerList.ResumeLayout(false);
            this.groupBoxPlayerList.ResumeLayout(false);
            this.groupBoxPlayerControl.ResumeLayout(false);
            this.groupBoxPlayerControl.PerformLayout();
            this.vTabPageBans.ResumeLayout(false);
            this.groupBoxBanList.ResumeLayout(false);
            this.groupBoxBanControl.ResumeLayout(false);
            this.groupBoxBanControl.PerformLayout();
            this.vTabPageWhispers.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
