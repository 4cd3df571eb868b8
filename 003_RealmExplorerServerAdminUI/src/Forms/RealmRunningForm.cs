/*
 * Runs an admin window for a realm server and talks to the server through a RemoteAdminClient. On
 * load it starts listening to debug output, connects with the IP, port and password given to the
 * constructor, and subscribes to the client's chat, player, settings, time, weather and ban
 * events. Most handlers change controls by posting to the SynchronizationContext captured in the
 * constructor. A settings event builds ThisRealm, fills the vitals controls and enables the tabs.
 * After that, time and ban events also copy their values into ThisRealm.Settings, and closing
 * detaches the client handlers and disposes the client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RealmExplorer.Network;
using RealmExplorer.Server.API;
using RealmExplorer.Server.Components;
using RealmExplorer.UI.Common.Controls.Helpers;
using VIBlend.WinForms.Controls;

namespace RealmExplorer.Server.Admin.UI.Forms
{
    public partial class RealmRunningForm : RibbonForm
    {
        #region Properties

        /// <summary>
        /// Created in RealmRunningForm_Load and disposed in RealmRunningForm_FormClosing, so it
        /// exists only between those two events.
        /// </summary>
        private RemoteAdminClient Client { get; set; }
        private string IP { get; set; }
        private string Password { get; set; }
        private int Port { get; set; }
        private int _maxCount;
        /// <summary>
        /// Stays null until the posted block in OnServerSettings runs; while it is null, the time
        /// and ban handlers skip their local copy.
        /// </summary>
        private Realm ThisRealm { get; set; }
        private List<RemoteClient> Clients { get; set; }
        /// <summary>
        /// Holds the context that was current when the form was constructed, so every Context.Post
        /// below runs its block on that thread rather than on the thread that raised the event.
        /// </summary>
        private SynchronizationContext Context { get; set; }
        private List<WeatherPattern> WeatherPatterns { get; set; }
        private RealmExplorerServer Server { get; set; }

        private bool ServerIsLocal { get; set; }

        #endregion

        #region Controls

        private vTabControl vTabControlServerControl;
        private vTabPage vTabPageChat;
        private vGroupBox groupBoxAllServerChat;
        private vListBox vListBoxServerChat;
        private vButton vButtonSendChat;
        private vTextBox vTextBoxAdminChat;
        private vTabPage vTabPageBans;
        private vGroupBox groupBoxBanList;
        private vListBox vListBoxServerBans;
        private vTabPage vTabPagePlayerList;
        private vGroupBox groupBoxPlayerList;
        private vListBox vListBoxPlayerList;
        private vTabPage vTabPageServerVitals;
        private vGroupBox groupBoxVitals;
        private vCheckBox vCheckBoxVitalsGlobalChat;
        private vLabel vLabel23;
        private vTextBox vTextBoxVitalsRealmId;
        private vCheckBox vCheckBoxVitalsWhiteList;
        private vCheckBox vCheckBoxVitalsDisplayJoins;
        private vCheckBox vCheckBoxVitalsPublic;
        private vTextBox vTextBoxVitalsMaxChars;
        private vLabel vLabel19;
        private vLabel vLabel20;
        private vTextBox vTextBoxVitalsPort;
        private vLabel vLabel18;
        private vLabel vLabel17;
        private vTextBox vTextBoxVitalsAddress;
        private vTextBox vTextBoxVitalsType;
        private vTextBox vTextBoxVitalsPlayers;
        private vTextBox vTextBoxVitalsWeather;
        private vLabel vLabel16;
        private vTextBox vTextBoxVitalsTime;
        private vLabel vLabel15;
        private vLabel vLabel14;
        private vTextBox vTextBoxCurrentMaxPlayers;
        private vTextBox vTextBoxServerCurrentPassword;
        private vLabel vLabel31;
        private vLabel vLabel30;
        private vLabel vLabel29;
        private vLabel vLabel28;
        private vLabel vLabel27;
        private vTextBox vTextBoxServerCurrentSeed;
        private vTextBox vTextBoxServerCurrentMaxThreads;
        private vTextBox vTextBoxServerCurrentName;
        private vTabPage vTabPageWhispers;
        private vTabControl vTabControlWhispers;
        private vGroupBox groupBoxBanControl;
        private vButton vButtonBanListBanLift;
        private vGroupBox groupBoxPlayerControl;
        private vButton vButtonPlayerListPlayerBan;
        private vButton vButtonPlayerListPlayerKick;
        private vButton vButtonPlayerListSendPlayerWhisper;
        private vTextBox vTextBoxCurrentPlayerIPAddress;
        private vTextBox vTextBoxCurrentPlayerCharacterName;
        private vTextBox vTextBoxCurrentPlayerUsername;
        private Label label3;
        private Label label2;
        private Label label1;
        private vTextBox vTextBoxCurrentBanIP;
        private vTextBox vTextBoxCurrentBanReason;
        private vTextBox vTextBoxCurrentBanUsername;
        private Label label4;
        private Label label5;
        private Label label6;
        private vTabPage vTabPageServerControl;
        private vGroupBox vGroupBox1;
        private vButton vButtonStopServer;
        private vButton vButtonForceRealmSave;
        private vButton vButtonToggleServerConsole;
        private vGroupBox groupBoxWeatherControl;
        private vButton vButtonUpdateWeather;
        private vCheckBox vCheckBoxVitalsFreezeWeather;
        private vLabel vLabel21;
        private vComboBox vComboBoxWeatherSystems;
        private vGroupBox vGroupBoxTimeControl;
        private vLabel vLabel2;
        private vNumericUpDown vNumericUpDownVitalYear;
        private vNumericUpDown vNumericUpDownVitalMonth;
        private vNumericUpDown vNumericUpDownVitalHour;
        private vTextBox vTextBoxTimeDilationFactor;
        private vLabel vLabel1;
        private vLabel vLabel40;
        private vLabel vLabel36;
        private vLabel vLabel26;
        private vNumericUpDown vNumericUpDownVitalDay;
        private vCheckBox vCheckBoxVitalsFreezeTime;
        private vLabel vLabel3;
        private vLabel vLabelCurrentWeather;
        private vPanel vPanel1;
        private vProgressBar vProgressBar1;
        private vLabel vLabel4;
        private System.Windows.Forms.Timer timer1;
        private vLabel vLabelPort;
        private vLabel vLabel7;
        private vLabel vLabelPassword;
        private vLabel vLabel6;
        private vLabel vLabelHost;
        private vLabel vLabel5;
        private vListBox vListBoxStatus;
        private vGroupBox vGroupBox2;
        private vButton vButton_UpdateTime;
        private vButton vButton_UpdateDay;
        private vLabel vLabel10;
        private vNumericUpDown vNumericUpDown_Second;
        private vLabel vLabel9;
        private vNumericUpDown vNumericUpDown_Minute;
        private vGroupBox vGroupBox3;
        private vLabel vLabel8;
        private vLabel vLabel_CurrentTime;
        private vGroupBox vGroupBox4;
        private vButton vButton_UpdateDayLength;
        private System.Windows.Forms.Timer timer_GameTimeSimulation;

        #endregion

        [DllImport("User32.dll")]
        public static extern int SetForegroundWindow(int hWnd);

        private bool serverShown = true;

        #region Execution Code
        public RealmRunningForm(String ipadress, int port, String password, bool serverIsLocal, RealmExplorerServer server)
        {
            // Default day length, used until a time event supplies the server's value.
            DayLengthInMinutes = 60f;

            Clients = new List<RemoteClient>();

            IP = ipadress;
            Port = port;
            Password = password;

            Context = SynchronizationContext.Current;

            this.Server = server;

            ServerIsLocal = serverIsLocal;
            InitializeComponent();
        }

        private void DebugMonitorOnOnOutputDebugString(int pid, string text)
        {
            Context.Post(u =>
            {
                // Only debug lines from this process are shown; each new line is inserted at index
                // 0, so the newest appears at the top.
                if (pid == Process.GetCurrentProcess().Id)
                {
                    var item = ControlBuilder.GetGenericListItem(text, text, StringAlignment.Near);
                    item.TextColor = Color.Gold;
                    vListBoxStatus.Items.Insert(item, 0);
                }
            }, null);
        }

        private void RealmRunningForm_Load(object sender, EventArgs e)
        {
            // The monitor is subscribed and started before Connect, so debug output written while
            // connecting is captured; OnServerSettings and FormClosing stop it.
            DebugMonitor.OnOutputDebugString += DebugMonitorOnOnOutputDebugString;

            DebugMonitor.Start();

            // Shrinks the panel to 101 pixels and takes the status list and the host, password and
            // port labels out of it; the rest of the panel stays visible until OnServerSettings
            // hides it.
            vPanel1.Height = 101;
            vPanel1.Content.Controls.Remove(vListBoxStatus);
            vPanel1.Content.Controls.Remove(vLabel5);
            vPanel1.Content.Controls.Remove(vLabel6);
            vPanel1.Content.Controls.Remove(vLabel7);
            vPanel1.Content.Controls.Remove(vLabelHost);
            vPanel1.Content.Controls.Remove(vLabelPassword);
            vPanel1.Content.Controls.Remove(vLabelPort);

            // The ten events wired here are unwired as the same set in FormClosing, so any handler
            // added here also needs a matching removal there.
            Client = new RemoteAdminClient();
            Client.OnChat += OnChat;
            Client.OnRemoteAdminClientDisconnect += OnDisconnect;
            Client.OnClientCharacterSelection += OnClientCharacterSelection;
            Client.OnClientConnection += OnClientConnection;
            Client.OnClientList += OnClientList;
            Client.OnServerSettings += OnServerSettings;
            Client.OnTimeUpdated += OnTimeUpdated;
            Client.OnWeatherUpdated += OnWeatherUpdated;
            Client.OnWeatherPatterns += OnWeatherPatterns;
            Client.OnBan += OnBan;
            // Connect comes only after every handler is attached, so early settings, list, pattern
            // or ban events already have a listener.
            Client.Connect(IP, Port, Password);

            vTabControlServerControl.SelectedTab = vTabPageServerVitals;
        }

        private void OnWeatherPatterns(object sender, WeatherPatternsEventArgs e)
        {
            foreach (var pattern in e.Patterns)
            {
                // Each pattern adds its clear-weather name and then one entry per system, in that
                // order, so two patterns with two systems each give six entries. This handler
                // writes to the combo box directly rather than through Context. OnServerSettings
                // clears the combo box in its posted block, so entries added before that block
                // runs are removed.
                vComboBoxWeatherSystems.Items.Add(pattern.ClearWeather.Name);
                foreach (var system in pattern.Systems)
                {
                    vComboBoxWeatherSystems.Items.Add(system.Name);
                }
            }
        }

        private void OnBan(object sender, BanEventArgs e)
        {
            Context.Post(u =>
            {
                if (e.Banned)
                {
                    // Existing entries are matched through the Ban stored as the item value, by
                    // Username only; a repeated ban for the same user keeps the first entry and
                    // its reason.
                    var toRemove = vListBoxServerBans.Items.Select(item => new {item, banValue = item.Value as Ban})
                        .Where(b => b.banValue != null && b.banValue.Username == e.Ban.Username)
                        .Select(b => b.item).ToList();
                    if (toRemove.Count == 0)
                    {
                        // Shows text such as "[player1]: spam" and keeps the Ban object itself as
                        // the item value so later ban or unban events can find it.
                        var item = ControlBuilder.GetGenericListItem(String.Format("[{0}]: {1}", e.Ban.Username, e.Ban.Reason), e.Ban, StringAlignment.Near);
                        vListBoxServerBans.Items.Add(item);
                    }
                }
                else
                {
                    // An unban removes every list entry with that username, including any entry
                    // whose reason differs.
                    var toRemove = vListBoxServerBans.Items.Select(item => new { item, banValue = item.Value as Ban })
                        .Where(b => b.banValue != null && b.banValue.Username == e.Ban.Username)
                        .Select(b => b.item).ToList();
                    foreach (var item in toRemove)
                    {
                        vListBoxServerBans.Items.Remove(item);
                    }
                }
            },
            null);

            // This local copy of the bans is updated every time, even when the list box already
            // had the entry, so repeated ban events can add duplicates here. ThisRealm is only
            // created when settings arrive, so a ban event before that skips the local copy.
            if (ThisRealm == null)
                return;

            if (e.Banned)
            {
                ThisRealm.Settings.Bans.Add(e.Ban);
            }
            else
            {
                // ToList copies the matches first, so removing from Bans does not change the
                // collection while it is being enumerated.
                var toRemove = ThisRealm.Settings.Bans.Where(b => b.Username == e.Ban.Username).ToList();
                foreach (var item in toRemove)
                {
                    ThisRealm.Settings.Bans.Remove(item);
                }
            }
        }

        private void OnWeatherUpdated(object sender, WeatherStateEventArgs e)
        {
            Context.Post(u =>
            {
                // Builds a multi-line summary from the start state, the start and end times and
                // the target state, each value shown through its default ToString.
                vLabelCurrentWeather.Text = "Current Cloud Type: " + e.StartState.CloudType + Environment.NewLine +
                                            "Current Weather Type: " + e.StartState.WeatherType + Environment.NewLine +
                                            "Started " + e.StartTime + Environment.NewLine + "Ending " + e.EndTime +
                                            " with: " + Environment.NewLine + "Target Cloud Type: " +
                                            e.TargetState.CloudType + Environment.NewLine + "Target Weather Type: " +
                                            e.TargetState.WeatherType + Environment.NewLine;
            }, null);
        }

        /// <summary>
        /// Holds the most recent time event so OnServerSettings can replay it after it builds a new
        /// ThisRealm and refills the controls.
        /// </summary>
        private ServerTimeEventArgs LastServerTimeEventArgs { get; set; }
        private void UpdateTimeMetaControls()
        {
            Context.Post(u => {
                vCheckBoxVitalsFreezeTime.Checked = TimeFrozen;
                vTextBoxTimeDilationFactor.Text = DayLengthInMinutes.ToString();
            }, null);
        }
        private void UpdateTimeControls(DateTime time)
        {
            Context.Post(u =>
            {
                // Enabled is set on every update, so the time group becomes usable as soon as the
                // first time event arrives.
                vGroupBoxTimeControl.Enabled = true;

                // Only hour, minute and second are written here, and UpdateDayControls writes day,
                // month and year, so each half can be held back separately.
                vNumericUpDownVitalHour.Value = time.Hour;
                vNumericUpDown_Minute.Value = time.Minute;
                vNumericUpDown_Second.Value = time.Second;
            }, null);
        }
        private void UpdateDayControls(DateTime time)
        {
            Context.Post(u =>
            {
                vGroupBoxTimeControl.Enabled = true;

                vNumericUpDownVitalDay.Value = time.Day;
                vNumericUpDownVitalMonth.Value = time.Month;
                vNumericUpDownVitalYear.Value = time.Year;
            }, null);
        }
        private void OnTimeUpdated(object sender, ServerTimeEventArgs e)
        {
            // Stored before anything else, so a later settings event can replay exactly this
            // event.
            LastServerTimeEventArgs = e;
            CurrentTime = e.Time;
            TimeFrozen = e.TimeFrozen;
            DayLengthInMinutes = e.DayLengthInMinutes;

            // The local game-time simulation timer runs only while the server reports time as not
            // frozen.
            Context.Post(u => { timer_GameTimeSimulation.Enabled = !e.TimeFrozen; }, null);

            // With DontUpdateTimeControls set, the hour, minute and second controls keep what they
            // show, although CurrentTime above still takes the new value.
            if (!DontUpdateTimeControls)
            {
                UpdateTimeControls(e.Time);
            }

            // With DontUpdateDayControls set, the date controls are likewise left untouched.
            if (!DontUpdateDayControls)
            {
                UpdateDayControls(e.Time);
            }

            UpdateTimeMetaControls();

            if (ThisRealm == null)
                return;

            // Copies time, freeze flag and day length into the local realm settings once ThisRealm
            // exists.
            ThisRealm.Settings.RealmTime = e.Time;
            ThisRealm.Settings.FreezeTime = e.TimeFrozen;
            ThisRealm.Settings.DayLengthInMinutes = e.DayLengthInMinutes;
        }


        private void OnServerSettings(object sender, ServerSettingsEventArgs e)
        {
            // Debug output stops being collected once settings arrive, because the panel holding
            // the status display is hidden below.
            DebugMonitor.Stop();

            Context.Post(u => {
                timer1.Enabled = false;

                vPanel1.Visible = false;

                // A new Realm replaces any earlier one on each settings event, so bans or time
                // copied into the previous instance are kept only if e.Settings already holds
                // them.
                ThisRealm = new Realm(e.Settings);

                Text = "Realm Explorer Server - " + e.Settings.ServerName;
                // Numbers are formatted with InvariantCulture, so they read the same on any
                // machine culture.
                vTextBoxServerCurrentMaxThreads.Text = e.Settings.MaxThreads.ToString(CultureInfo.InvariantCulture);
                vTextBoxServerCurrentName.Text = e.Settings.ServerName;
                vTextBoxServerCurrentSeed.Text = e.Settings.FriendlySeed;
                vTextBoxServerCurrentPassword.Text = e.Settings.Password;
                vTextBoxCurrentMaxPlayers.Text = e.Settings.MaxClients.ToString(CultureInfo.InvariantCulture);
                vTextBoxVitalsType.Text = e.Settings.Type.ToString();
                vTextBoxVitalsPort.Text = e.Settings.Port.ToString(CultureInfo.InvariantCulture);
                vTextBoxVitalsMaxChars.Text = e.Settings.MaxCharactersPerAccount.ToString(CultureInfo.InvariantCulture);
                vCheckBoxVitalsPublic.Checked = e.Settings.PublishToServerList;
                vCheckBoxVitalsDisplayJoins.Checked = e.Settings.AnnounceLogins;
                vCheckBoxVitalsWhiteList.Checked = e.Settings.WhiteListEnabled;
                vTextBoxVitalsRealmId.Text = e.Settings.RealmId.ToString(CultureInfo.InvariantCulture);
                vCheckBoxVitalsGlobalChat.Checked = e.Settings.GlobalChatEnabled;
                vCheckBoxVitalsFreezeTime.Checked = e.Settings.FreezeTime;
                vCheckBoxVitalsFreezeWeather.Checked = e.Settings.FreezeWeather;
                vTabControlServerControl.SelectedTab = vTabPageServerVitals;
                // The weather list is emptied on each settings event; only OnWeatherPatterns fills
                // it.
                vComboBoxWeatherSystems.Items.Clear();

                // The tab control and the chat, control, player and ban pages are switched on
                // here, after the settings have been written to the controls.
                vTabControlServerControl.Enabled = true;
                vTabPageChat.Enabled = true;
                vTabPageServerControl.Enabled = true;
                vTabPagePlayerList.Enabled = true;
                vTabPageBans.Enabled = true;
            }, null);

            // The replay's own posts queue behind the block above, so the time controls end up
            // showing the last server time. If this handler runs off the UI thread, the replay's
            // ThisRealm step may still see the previous instance, or null, because the posted
            // block may not have run yet.
            if (LastServerTimeEventArgs != null)
                OnTimeUpdated(this, LastServerTimeEventArgs);
        }

        private void RealmRunningForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DebugMonitor.Stop();

            try
            {
                // Only a server flagged as local is sent a stop. Any exception from SendStop is
                // swallowed, so the handlers are still detached and the client is still disposed.
                if (ServerIsLocal)
                {
                    Client.SendStop();
                }
            }
            catch (Exception)
            {
            }
            // Handlers are removed before Disconnect, so no event raised during disconnect or
            // disposal calls back into the closing form.
            Client.OnChat -= OnChat;
            Client.OnRemoteAdminClientDisconnect -= OnDisconnect;
            Client.OnClientCharacterSelection -= OnClientCharacterSelection;
            Client.OnClientConnection -= OnClientConnection;
            Client.OnClientList -= OnClientList;
            Client.OnServerSettings -= OnServerSettings;
            Client.OnTimeUpdated -= OnTimeUpdated;
            Client.OnWeatherUpdated -= OnWeatherUpdated;
            Client.OnWeatherPatterns -= OnWeatherPatterns;
            Client.OnBan -= OnBan;
            Client.Disconnect();
            Client.Dispose();
        }
        #endregion

        private void RealmRunningForm_Shown(object sender, EventArgs e)
        {
            // Activate brings the window to the foreground once it is first shown.
            Activate();
        }

        private void OnClientList(object sender, ClientListEventArgs e)
        {
            // Each client in the list takes the same UpdatePlayerConnection path as single
            // connection and character selection events.
            foreach (var client in e.Clients)
            {
                this.UpdatePlayerConnection(client);
            }
        }

        #region Client Event Handling

        private void OnClientConnection(object sender, ClientConnectionEventArgs e)
        {
            // A connection event and a character selection event both go to UpdatePlayerConnection
            // with the client they carry.
            this.UpdatePlayerConnection(e.Client);
        }

        private void OnClientCharacterSelection(object sender, ClientCharacterSelectionEventArgs e)
        {
            this.UpdatePlayerConnection(e.Client);
        }
        #endregion
    }
}
