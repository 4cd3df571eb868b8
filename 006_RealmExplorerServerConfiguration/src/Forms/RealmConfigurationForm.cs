/*
 * Edits one realm's settings in a Windows form, and from there can save them, delete the realm, or
 * launch the server admin program for it. LoadSettings wraps the given settings in a Realm and
 * posts PopulateConfigureRealmTab to the captured UI context, which copies every value into the
 * controls. After that, the list-editing handlers change only the controls. LoadInputsIntoSettings
 * reads the controls back into a fresh Settings object on ThisRealm, so it must run before each
 * Save, and it depends on the populate step having stored the realm version in vLabelRealmId.Tag.
 * Starting the server checks the inputs and script folders, saves, and then launches a separate
 * process whose arguments are built from the saved settings.
 */
#region

using RealmExplorer.Server.API;
using RealmExplorer.Server.Administration;
using RealmExplorer.UI.Common.Forms;
using RealmExplorer.UI.Common.Controls.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VIBlend.WinForms.Controls;

#endregion

namespace RealmExplorer.Server.Configuration.UI.Forms
{
    using Forms = global::RealmExplorer.UI.Common.Forms.Forms;

    public partial class RealmConfigurationForm : RibbonForm
    {
        private System.ComponentModel.IContainer components;
        private vGroupBox groupBoxConfigureControl;
        private vButton vButtonSaveSettings;
        private vButton vButtonServerDelete;
        private vButton vButtonServerStart;
        private vLabel vLabelConfigureTime;
        private vLabel vLabel35;
        /// <summary>
        /// Besides showing the realm id, this label's Tag carries the settings Version from
        /// PopulateConfigureRealmTab to LoadInputsIntoSettings, because no control edits that
        /// value.
        /// </summary>
        private vLabel vLabelRealmId;
        private vLabel vLabel3;
        private vTabControl vTabControlConfigure;
        private vTabPage vTabPageBasic;
        private vLabel vLabel45;
        private vButton vButtonRandomSeed;
        private vLabel vLabel7;
        private vLabel vLabel6;
        private vLabel vLabel2;
        private vTextBox vTextBoxPassword;
        private vTextBox vTextBoxSeed;
        private vCheckBox vCheckBoxPublic;
        private vTextBox vTextBoxServerName;
        private vTabPage vTabPageNetworking;
        private vLabel vLabel4;
        private vComboBox vComboBoxServerType;
        private vLabel vLabel9;
        private vNumericUpDown vNumericUpDownPort;
        private vTabPage vTabPageMessaging;
        private vButton vButtonDeletePeriodicMessage;
        private vGroupBox groupBoxAddPeriodicMessage;
        private vNumericUpDown vNumericUpDownPeriodicMessageInterval;
        private vButton vButtonSavePeriodicMessage;
        private vTextBox vTextBoxPeriodicMessage;
        private vLabel vLabel10;
        private vLabel vLabel11;
        private vListBox vListBoxPeriodicMessage;
        private vLabel vLabel8;
        private vTextBox vTextBoxMOTD;
        private vTabPage vTabPageWhiteList;
        private vTextBox vTextBoxWhiteListKickMessage;
        private vLabel vLabel13;
        private vCheckBox vCheckBoxWhiteListEnabled;
        private vGroupBox groupBox1;
        private vButton vButtonAddToWhiteList;
        private vTextBox vTextBoxWhiteList;
        private vButton vButtonDeleteWhiteListEntry;
        private vListBox vListBoxWhiteList;
        private vTabPage vTabPageAdmins;
        private vLabel vLabel41;
        private vButton vButtonDeleteSelectedModerator;
        private vListBox vListBoxConfigureInGameModerators;
        private vLabel vLabel42;
        private vGroupBox groupBox3;
        private vComboBox vComboBoxServerAdminAccountType;
        private vButton vButtonSaveServerAdmin;
        private vTextBox vTextBoxServerAdminAccountName;
        private vButton vButtonDeleteSelectedAdmin;
        private vListBox vListBoxConfigureInGameAdmins;
        private vButton vButtonOpenRealmDirectory;
        private vLabel vLabel14;
        private vTextBox vTextBoxRemoteAdminPassword;
        private vLabel vLabel15;
        private vButton vButtonSelectNewRealm;
        private vTabPage vTabPageScripts;
        private vButton vButtonMoveScriptItemDown;
        private vButton vButtonMoveScriptItemUp;
        private vListBox vListBoxScriptDirectories;
        private vButton vButtonOpenScriptsFolder;
        private vButton vButtonAddScript;
        private vComboBox vComboBoxScripts;
        private vButton vButtonDeleteScriptDirectory;
        private vGroupBox vGroupBox3;
        private vGroupBox vGroupBox2;
        private vLabel vLabel32;
        private vNumericUpDown vNumericUpDownMaxPlayers;
        private vCheckBox vCheckBoxAnnouncePlayerJoins;
        private vLabel vLabel12;
        private vNumericUpDown vNumericUpDownMaxCharactersPerPlayer;
        private vGroupBox vGroupBox1;
        private vLabel vLabel19;
        private vLabel vLabel18;
        private vLabel vLabel17;
        private vCheckBox vCheckBoxConfigureTimeFreeze;
        private vCheckBox vCheckBoxWeatherFrozen;
        private vCheckBox vCheckBoxGlobalChatEnabled;
        private vGroupBox vGroupBox5;
        private vGroupBox vGroupBox4;
        private vGroupBox vGroupBox6;
        private vGroupBox vGroupBox8;
        private vGroupBox vGroupBox7;
        private vGroupBox vGroupBox10;
        private vGroupBox vGroupBox9;
        private vGroupBox vGroupBox12;
        private vGroupBox vGroupBox11;
        private vNumericUpDown vNumericUpDownMaxThreads;
        private vNumericUpDown vNumericUpDownWebQueryListenPort;
        private vLabel vLabel1;
        private vCheckBox vCheckBoxEnableWebQueryServer;

        /// <summary>
        ///   Gets or sets the this realm.
        /// </summary>
        /// <value>
        ///   The this realm.
        /// </value>
        private Realm ThisRealm { get; set; }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        private SynchronizationContext Context { get; set; }

        /// <summary>
        /// Starts as true, and only the delete handler sets it to false before closing. Code that
        /// reads it after the form closes can tell the delete path apart from the others.
        /// </summary>
        public bool CloseWelcome = true;
        /// <summary>
        ///   Initializes a new instance of the <see cref="RealmConfigurationForm" /> class.
        /// </summary>
        public RealmConfigurationForm()
        {
            // The context is captured on the thread that builds the form, so that
            // PopulateConfigureRealmTab can later Post control updates back to that same thread.
            Context = SynchronizationContext.Current;
            InitializeComponent();
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="realmSettings">The realm settings.</param>
        public void LoadSettings(Settings realmSettings)
        {
            // The new Realm wraps the caller's settings, and the controls are filled from
            // ThisRealm.Settings.
            ThisRealm = new Realm(realmSettings);
            // PopulateConfigureRealmTab only queues its work with Post. The controls are filled
            // once the message loop runs the delegate, which is after Show returns and not before
            // it.
            PopulateConfigureRealmTab(ThisRealm.Settings);
            Show();
        }

        /// <summary>
        /// Handles the Click event of the vButtonServerStart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonServerStart_Click(object sender, EventArgs e)
        {
            // A blank seed is filled with a random one before the inputs are read, so the saved
            // settings never carry an empty FriendlySeed on this path.
            if (vTextBoxSeed.Text.Equals(string.Empty))
            {
                vButtonRandomSeed_Click(sender, e);
            }

            // The checks below read ThisRealm.Settings rather than the controls, so the inputs
            // must be copied in first.
            LoadInputsIntoSettings();

            bool proceed = true;
            // These are else-if branches, so only the first failing check is reported. The
            // white-list question is asked only when a server name is present, and the scripts
            // check runs only when neither earlier branch matched.
            if (string.IsNullOrEmpty(ThisRealm.Settings.ServerName))
            {
                proceed = false;
                Forms.ShowErrorForm(this, "You must specify a server name!");
            }
            else if (ThisRealm.Settings.WhiteListEnabled && ThisRealm.Settings.WhiteList.Count == 0)
            {
                DialogResult result = Forms.ShowQuestionForm(this,
                    "Error",
                    "Server white listing is enabled, but you have no white listed accounts configured. No one will be able to join. Do you want to continue?");
                // Only a Yes answer lets the start go ahead when the white list is empty. Any
                // other dialog result cancels it.
                proceed = result == DialogResult.Yes;
            }
            else if (ThisRealm.Settings.ScriptsList == null || ThisRealm.Settings.ScriptsList.Count == 0)
            {
                proceed = false;
                Forms.ShowErrorForm(this, "You have no scripts directories defined!");
            }

            if (!proceed) return;

            // Script folders are resolved under a Server\Scripts folder next to the running
            // assembly. For example, the entry "Default" becomes <assembly
            // dir>\Server\Scripts\Default.
            string runtimePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Server");
            string scriptsPath = Path.Combine(runtimePath, "Scripts");
            List<string> scriptFiles = new List<string>();
            foreach (string scriptDir in ThisRealm.Settings.ScriptsList)
            {
                try
                {
                    // Collects every .cs file in the folder and all its subfolders. If any listed
                    // folder can't be read, an error is shown and the whole start is abandoned
                    // before anything is saved.
                    scriptFiles.AddRange(Directory.GetFiles(Path.Combine(scriptsPath, scriptDir), "*.cs", SearchOption.AllDirectories));
                }
                catch (Exception)
                {
                    Forms.ShowErrorForm(this, "Error getting files from:\n" + Path.Combine(scriptsPath, scriptDir));
                    return;
                }
            }

            // Folders that exist but hold no .cs files also block the start.
            if (scriptFiles.Count == 0)
            {
                Forms.ShowErrorForm(this, "You have no scripts in your scripts directories!");
                return;
            }

            // Saving happens only after every check has passed, so a start that fails validation
            // leaves the stored settings unchanged.
            ThisRealm.Save();

            const string startupArgs = "-ip localhost";
            string portArg = "";
            string passwordArg = "";
            string realmArg = "";
            // Each optional argument starts with a space and is left out when its value isn't set.
            // For example, port 7777, password x and realm 5 give "-ip localhost -port 7777
            // -password "x" -realm 5". A realm id of -1 (not generated) leaves out -realm.
            if (ThisRealm.Settings.Port > 0)
            {
                portArg = " -port " + ThisRealm.Settings.Port;
            }

            if (!string.IsNullOrEmpty(ThisRealm.Settings.RemoteAdminPassword))
            {
                // The password is quoted so that spaces or quote characters in it still reach the
                // admin program as one argument.
                passwordArg = " -password " + QuoteArgument(ThisRealm.Settings.RemoteAdminPassword);
            }

            if (ThisRealm.Settings.RealmId > 0)
            {
                realmArg = " -realm " + ThisRealm.Settings.RealmId;
            }

            var configureProgramInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Normal,
                Arguments = startupArgs + portArg + passwordArg + realmArg,
                FileName = @".\RealmExplorer.Server.Admin.UI.exe"
            };

            Process.Start(configureProgramInfo);
            // The form closes right after the process is launched, whether or not the started
            // program keeps running.
            Close();
        }

        /// <summary>
        /// Quotes a value so that it is passed as a single command line argument.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The quoted value.</returns>
        private static string QuoteArgument(string value)
        {
            // Follows the usual Windows command line parsing rules. Backslashes are counted and
            // held back until the next character shows whether they come before a quote.
            var builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    // Backslashes before a quote are doubled and one more is added to escape the
                    // quote itself. For example, a\"b becomes a\\\"b, which parses back to a\"b.
                    builder.Append('\\', backslashes * 2 + 1).Append('"');
                }
                else
                {
                    // Backslashes that aren't followed by a quote keep their meaning, so they are
                    // written out unchanged.
                    builder.Append('\\', backslashes).Append(c);
                }

                backslashes = 0;
            }

            // Trailing backslashes are doubled so they can't escape the closing quote. For
            // example, C:\dir\ becomes "C:\dir\\".
            builder.Append('\\', backslashes * 2).Append('"');
            return builder.ToString();
        }

        /// <summary>
        /// Handles the Click event of the vButtonRandomSeed control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonRandomSeed_Click(object sender, EventArgs e)
        {
            var rand = new Random();
            // The seed is a non-negative number from 0 up to int.MaxValue - 1, formatted with the
            // invariant culture so that no group separators appear in it.
            string seed = rand.Next(0, int.MaxValue).ToString(CultureInfo.InvariantCulture);
            vTextBoxSeed.Text = seed;
        }

        /// <summary>
        /// Handles the Click event of the vButtonSaveSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonSaveSettings_Click(object sender, EventArgs e)
        {
            // Save writes only what LoadInputsIntoSettings has just copied from the controls.
            // Calling Save alone would keep the earlier settings.
            LoadInputsIntoSettings();
            ThisRealm.Save();
        }

        /// <summary>
        /// Handles the Click event of the vButtonServerDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonServerDelete_Click(object sender, EventArgs e)
        {
            DialogResult result = Forms.ShowQuestionForm(
                this,
                "Delete Server?",
                "Are you sure you want to delete this server forever?");

            if (result == DialogResult.Yes)
            {
                // Only a Yes answer deletes the realm, but the form closes and CloseWelcome is
                // cleared whatever the answer.
                ThisRealm.Delete();
            }
            CloseWelcome = false;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the vButtonOpenRealmDirectory control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonOpenRealmDirectory_Click(object sender, EventArgs e)
        {
            // Opens the folder for the current RealmId as loaded. Edits that haven't been saved
            // don't change it.
            RealmExplorerServer.OpenRealmDirectory(ThisRealm.Settings.RealmId);
        }

        /// <summary>
        /// Loads the inputs into settings.
        /// </summary>
        private void LoadInputsIntoSettings()
        {
            // The realm id is taken from the current settings rather than from any control, so
            // saving never changes which realm is written.
            int oldRealmId = ThisRealm.Settings.RealmId;
            // Replaces the whole Settings object. What the form has no field for, such as the
            // bans and RealmTime, is carried over from the loaded settings.
            Settings oldSettings = ThisRealm.Settings;
            // The collections below (white list, announcements, admins, script list) are filled by
            // Add calls on the new object. Nothing from the old object is copied into them, so the
            // controls alone decide their contents.
            ThisRealm.Settings = new Settings
            {
                ServerName = vTextBoxServerName.Text,
                PublishToServerList = vCheckBoxPublic.Checked,
                FriendlySeed = vTextBoxSeed.Text,
                Port = vNumericUpDownPort.Value,
                EnableWebQuery = vCheckBoxEnableWebQueryServer.Checked,
                WebQueryPort = vNumericUpDownWebQueryListenPort.Value,
                Password = vTextBoxPassword.Text,
                MaxClients = vNumericUpDownMaxPlayers.Value,
                MaxThreads = vNumericUpDownMaxThreads.Value,
                Type = (ServerType)vComboBoxServerType.SelectedItem.Value,
                ServerMOTD = vTextBoxMOTD.Text,
                MaxCharactersPerAccount = (byte)vNumericUpDownMaxCharactersPerPlayer.Value,
                AnnounceLogins = vCheckBoxAnnouncePlayerJoins.Checked,
                WhiteListEnabled = vCheckBoxWhiteListEnabled.Checked,
                WhiteListKickMessage = vTextBoxWhiteListKickMessage.Text,
                GlobalChatEnabled = vCheckBoxGlobalChatEnabled.Checked,
                RealmId = oldRealmId,
                FreezeWeather = vCheckBoxWeatherFrozen.Checked,
                FreezeTime = vCheckBoxConfigureTimeFreeze.Checked,
                Version = (int)vLabelRealmId.Tag,
                RemoteAdminPassword = vTextBoxRemoteAdminPassword.Text,
                Bans = oldSettings.Bans,
                RealmTime = oldSettings.RealmTime,
                DayLengthInMinutes = oldSettings.DayLengthInMinutes,
                TimeDilationFactor = oldSettings.TimeDilationFactor,
                SpawnBlock = oldSettings.SpawnBlock,
                CurrentWeather = oldSettings.CurrentWeather,
                Running = oldSettings.Running
            };

            foreach (ListItem item in vListBoxWhiteList.Items)
            {
                ThisRealm.Settings.WhiteList.Add(item.Text);
            }

            foreach (ListItem item in vListBoxPeriodicMessage.Items)
            {
                ThisRealm.Settings.Announcements.Add(new Announcement
                {
                    Interval = (int)item.Value,
                    Message = item.Text
                });
            }

            // Moderators and game admins go into the same Admins list, moderators first.
            // PopulateConfigureRealmTab separates them again by Role. Admins whose role is neither
            // of the two are never shown, so they are not written back on save.
            foreach (GameAdmin admin in vListBoxConfigureInGameModerators.Items.Select(item => item.Value).OfType<GameAdmin>())
            {
                ThisRealm.Settings.Admins.Add(admin);
            }

            foreach (GameAdmin admin in vListBoxConfigureInGameAdmins.Items.Select(item => item.Value).OfType<GameAdmin>())
            {
                ThisRealm.Settings.Admins.Add(admin);
            }

            foreach (ListItem item in vListBoxScriptDirectories.Items)
            {
                ThisRealm.Settings.ScriptsList.Add(item.Text);
            }
        }

        /// <summary>
        /// Populates the configure realm tab.
        /// </summary>
        /// <param name="realmSettings">The realm settings.</param>
        private void PopulateConfigureRealmTab(Settings realmSettings)
        {
            // All control updates run inside one posted delegate on the captured context, so they
            // happen together on the UI thread.
            Context.Post(
                d =>
                {
                    Text = @"Realm Explorer Server Configuration - " + realmSettings.ServerName;
                    // Lists are cleared before they are refilled, so running this again doesn't
                    // duplicate entries.
                    vListBoxPeriodicMessage.Items.Clear();
                    vListBoxWhiteList.Items.Clear();
                    vComboBoxServerType.Items.Clear();
                    vListBoxConfigureInGameModerators.Items.Clear();
                    vListBoxConfigureInGameAdmins.Items.Clear();

                    //Load server type combo box. Select Regular by default.
                    ControlHelper.LoadEnumIntoComboBox<ServerType>(vComboBoxServerType, ServerType.Regular);

                    //Load admin account type combo box. Select game admin by default.
                    ControlHelper.LoadEnumIntoComboBox<ServerAdminRole>(vComboBoxServerAdminAccountType, ServerAdminRole.GameAdmin);

                    //Load white list entries
                    foreach (
                        ListItem item in
                            realmSettings.WhiteList.Select(
                                account => ControlBuilder.GetGenericListItem(account, account, StringAlignment.Near)))
                    {
                        vListBoxWhiteList.Items.Add(item);
                    }

                    //Add periodic messages entries.
                    foreach (
                        ListItem item in
                            realmSettings.Announcements.Select(
                                announcement =>
                                    ControlBuilder.GetGenericListItem(announcement.Message, announcement.Interval,
                                        StringAlignment.Near)))
                    {
                        vListBoxPeriodicMessage.Items.Add(item);
                    }

                    //Add game admins to list
                    foreach (GameAdmin admin in realmSettings.Admins)
                    {
                        switch (admin.Role)
                        {
                            case ServerAdminRole.GameAdmin:
                                vListBoxConfigureInGameAdmins.Items.Add(ControlBuilder.GetGenericListItem(
                                    admin.AccountName,
                                    admin,
                                    StringAlignment.Near));
                                break;
                            case ServerAdminRole.Moderator:
                                vListBoxConfigureInGameModerators.Items.Add(ControlBuilder.GetGenericListItem(
                                    admin.AccountName,
                                    admin,
                                    StringAlignment.Near));
                                break;
                        }
                    }

                    vTextBoxServerName.Text = realmSettings.ServerName;
                    vCheckBoxPublic.Checked = realmSettings.PublishToServerList;
                    vLabelRealmId.Text = realmSettings.RealmId == -1
                        ? "Not Generated"
                        : realmSettings.RealmId.ToString(CultureInfo.InvariantCulture);
                    vLabelRealmId.Tag = realmSettings.Version;
                    // Realm time is shown as the short date and the short time on two lines, using
                    // the current culture's formats.
                    vLabelConfigureTime.Text = realmSettings.RealmTime.ToShortDateString() + Environment.NewLine +
                                               realmSettings.RealmTime.ToShortTimeString();
                    vTextBoxSeed.Text = realmSettings.FriendlySeed;
                    vNumericUpDownPort.Value = realmSettings.Port;
                    vCheckBoxEnableWebQueryServer.Checked = realmSettings.EnableWebQuery;
                    vNumericUpDownWebQueryListenPort.Value = realmSettings.WebQueryPort;
                    vTextBoxPassword.Text = realmSettings.Password;
                    vNumericUpDownMaxPlayers.Value = realmSettings.MaxClients;
                    vNumericUpDownMaxThreads.Value = realmSettings.MaxThreads;
                    vNumericUpDownMaxCharactersPerPlayer.Value = realmSettings.MaxCharactersPerAccount;
                    vCheckBoxAnnouncePlayerJoins.Checked = realmSettings.AnnounceLogins;
                    vCheckBoxWhiteListEnabled.Checked = realmSettings.WhiteListEnabled;
                    vTextBoxWhiteListKickMessage.Text = realmSettings.WhiteListKickMessage;
                    vCheckBoxGlobalChatEnabled.Checked = realmSettings.GlobalChatEnabled;
                    vTextBoxMOTD.Text = realmSettings.ServerMOTD;

                    //Set max processors.
                    vNumericUpDownMaxThreads.Maximum = Environment.ProcessorCount;

                    //Enable/disable controls according to whether this is a new server or not.
                    vButtonRandomSeed.Enabled =
                    vButtonSaveSettings.Enabled =
                    vButtonServerDelete.Enabled = realmSettings.RealmId != -1;
                    vTextBoxSeed.Enabled = realmSettings.RealmId == -1;
                    vCheckBoxWeatherFrozen.Checked = realmSettings.FreezeWeather;
                    vCheckBoxConfigureTimeFreeze.Checked = realmSettings.FreezeTime;
                    vTextBoxRemoteAdminPassword.Text = realmSettings.RemoteAdminPassword;

                    //Load scripts
                    vListBoxScriptDirectories.Items.Clear();

                    // An empty script list is given a "Default" entry. This changes the settings
                    // object itself, not just what the form shows.
                    if (realmSettings.ScriptsList.Count == 0)
                    {
                        realmSettings.ScriptsList.Add("Default");
                    }

                    foreach (ListItem item in realmSettings.ScriptsList.Select(folder => ControlBuilder.GetGenericListItem(folder, folder, StringAlignment.Near)))
                    {
                        vListBoxScriptDirectories.Items.Add(item);
                    }

                    var options = Realm.GetScriptFoldersList();
                    vComboBoxScripts.Items.Clear();
                    foreach (ListItem item in options.Select(folder => ControlBuilder.GetGenericListItem(folder, folder, StringAlignment.Near)))
                    {
                        item.TextColor = Color.Black;
                        vComboBoxScripts.Items.Add(item);
                    }

                    // Selects the first available script folder, which assumes
                    // GetScriptFoldersList returned at least one. Setting SelectedIndex in code
                    // doesn't go through user input, so the change handler is called directly
                    // afterwards.
                    vComboBoxScripts.SelectedIndex = 0;
                    vComboBoxScripts_SelectedItemChanged(this, EventArgs.Empty);
                }, null);
        }

        /// <summary>
        /// Handles the Load event of the RealmConfigurationForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RealmConfigurationForm_Load(object sender, EventArgs e)
        {
            // Appends a fixed version tag in parentheses to whatever title the form has when it
            // loads.
            Text = string.Format("{0} ({1})", Text, "0.27.0a");
        }

        /// <summary>
        /// Handles the Click event of the vButtonDeleteWhiteListEntry control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonDeleteWhiteListEntry_Click(object sender, EventArgs e)
        {
            // With nothing selected, the click does nothing.
            ListItem selectedItem = vListBoxWhiteList.SelectedItem;
            if (selectedItem != null)
            {
                vListBoxWhiteList.Items.Remove(selectedItem);
            }
        }

        /// <summary>
        /// Handles the Click event of the vButtonAddToWhiteList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonAddToWhiteList_Click(object sender, EventArgs e)
        {
            string accountname = vTextBoxWhiteList.Text;
            if (!string.IsNullOrEmpty(accountname))
            {
                bool proceed = false;
                // The duplicate check compares exact, case-sensitive text, so names that differ
                // only in case are both accepted.
                if (vListBoxWhiteList.Items.Any(item => item.Text.Equals(accountname)))
                {
                    // Here proceed marks a duplicate. Setting it to true skips the add below, and
                    // the typed name stays in the box.
                    proceed = true;
                    Forms.ShowErrorForm(this, "User already in white list");
                }

                if (!proceed)
                {
                    ListItem item = ControlBuilder.GetGenericListItem(accountname, accountname, StringAlignment.Near);
                    vListBoxWhiteList.Items.Add(item);
                    // The box is cleared only after a successful add.
                    vTextBoxWhiteList.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the vButtonDeleteSelectedAdmin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonDeleteSelectedAdmin_Click(object sender, EventArgs e)
        {
            if (vListBoxConfigureInGameAdmins.SelectedItem != null)
            {
                vListBoxConfigureInGameAdmins.Items.Remove(vListBoxConfigureInGameAdmins.SelectedItem);
                // Both lists lose their selection, so neither one still points at a removed or
                // stale entry.
                vListBoxConfigureInGameAdmins.SelectedIndex = -1;
                vListBoxConfigureInGameModerators.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Handles the Click event of the vButtonDeleteSelectedModerator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonDeleteSelectedModerator_Click(object sender, EventArgs e)
        {
            if (vListBoxConfigureInGameModerators.SelectedItem != null)
            {
                vListBoxConfigureInGameModerators.Items.Remove(vListBoxConfigureInGameModerators.SelectedItem);
                vListBoxConfigureInGameAdmins.SelectedIndex = -1;
                vListBoxConfigureInGameModerators.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Handles the Click event of the vButtonSaveServerAdmin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonSaveServerAdmin_Click(object sender, EventArgs e)
        {
            ListItem selectedRoleItem = vComboBoxServerAdminAccountType.SelectedItem;
            // An entry is added only when both a role is selected and an account name is typed.
            // Duplicate names aren't checked.
            if (selectedRoleItem != null && !string.IsNullOrEmpty(vTextBoxServerAdminAccountName.Text))
            {
                var selectedRole = (ServerAdminRole)selectedRoleItem.Value;

                var admin = new GameAdmin
                {
                    Role = selectedRole,
                    AccountName = vTextBoxServerAdminAccountName.Text
                };

                // The name box is cleared before the role switch. If the role is neither GameAdmin
                // nor Moderator, the typed name is dropped and nothing is added.
                vTextBoxServerAdminAccountName.Text = string.Empty;
                switch (selectedRole)
                {
                    case ServerAdminRole.GameAdmin:
                        vListBoxConfigureInGameAdmins.Items.Add(ControlBuilder.GetGenericListItem(admin.AccountName, admin,
                            StringAlignment.Near));
                        break;
                    case ServerAdminRole.Moderator:
                        vListBoxConfigureInGameModerators.Items.Add(ControlBuilder.GetGenericListItem(admin.AccountName,
                            admin,
                            StringAlignment.Near));
                        break;
                }
                vListBoxConfigureInGameAdmins.SelectedIndex = -1;
                vListBoxConfigureInGameModerators.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Handles the Click event of the vButtonDeletePeriodicMessage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonDeletePeriodicMessage_Click(object sender, EventArgs e)
        {
            ListItem selectedItem = vListBoxPeriodicMessage.SelectedItem;
            if (selectedItem != null)
            {
                vListBoxPeriodicMessage.Items.Remove(selectedItem);
            }
        }

        /// <summary>
        /// Handles the Click event of the vButtonSavePeriodicMessage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void vButtonSavePeriodicMessage_Click(object sender, EventArgs e)
        {
            string message = vTextBoxPeriodicMessage.Text;
            if (!string.IsNullOrEmpty(message))
            {
                // The interval is stored as the item's Value, and LoadInputsIntoSettings reads it
                // back as the announcement's Interval.
                ListItem item = ControlBuilder.GetGenericListItem(vTextBoxPeriodicMessage.Text, vNumericUpDownPeriodicMessageInterval.Value, StringAlignment.Near);
                vListBoxPeriodicMessage.Items.Add(item);
                // After each add, the interval goes back to 1 and the message box is cleared,
                // ready for the next entry.
                vNumericUpDownPeriodicMessageInterval.Value = 1;
                vTextBoxPeriodicMessage.Text = string.Empty;
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the vListBoxWhiteList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void vListBoxWhiteList_MouseUp(object sender, MouseEventArgs e)
        {
            if (vListBoxWhiteList.SelectedItem != null)
            {
                // Releasing the mouse over the list copies the selected name into the entry box so
                // it can be edited or re-added.
                string itemText = vListBoxWhiteList.SelectedItem.Text;
                vTextBoxWhiteList.Text = itemText;
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the vTextBoxWhiteList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void vTextBoxWhiteList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Pressing Enter in the box runs the same add logic as the button, including the
                // duplicate check.
                vButtonAddToWhiteList_Click(sender, e);
            }
        }
    }
}
