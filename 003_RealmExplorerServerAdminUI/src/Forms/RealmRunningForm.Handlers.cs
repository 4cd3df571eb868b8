/*
 * Event handlers for the realm admin form. Network callbacks (player updates, chat, disconnect)
 * keep the Clients collection and the player list box in step and render chat lines coloured by
 * channel; work that touches controls is marshalled onto the UI thread through Context.Post.
 * Button handlers forward admin commands (stop, kick, ban, unban, save, weather, announcements,
 * time) to Client, using RemoveForm as a confirmation step where a player is removed. timer1 acts
 * as a connection watchdog that ends in OnDisconnect. timer_GameTimeSimulation advances a local
 * copy of the game clock, while the Dont* flags keep it from overwriting numeric controls the user
 * is editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using RealmExplorer.Network;
using RealmExplorer.Server.API;
using RealmExplorer.UI.Common.Controls.Helpers;
using RealmExplorer.UI.Common.Forms.Dialogs;
using RealmExplorer.UI.Common.Forms;
using VIBlend.WinForms.Controls;
using DialogResult = System.Windows.Forms.DialogResult;

namespace RealmExplorer.Server.Admin.UI.Forms
{
    public partial class RealmRunningForm : RibbonForm
    {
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

        private void UpdatePlayerConnection(RemoteClient client)
        {
            // A status update for a known client replaces its entry: the old entry is dropped from
            // Clients and the list box by UniqueId, and a fresh one is added only while the client
            // is still connected. A disconnect therefore removes the player outright.
            var currentClient = Clients.FirstOrDefault(c => c.UniqueId == client.UniqueId);
            if (currentClient != null)
            {
                Clients.Remove(currentClient);
                // List items carry their RemoteClient in Value, so the match is on the stored
                // client's UniqueId rather than on the displayed text. Items whose Value is not a
                // RemoteClient are ignored.
                var listItem = vListBoxPlayerList.Items.Select(item =>
                                                  new
                                                  {
                                                      item,
                                                      playerValue = item.Value as RemoteClient
                                                  })
                                                  .Where(b=> (b.playerValue != null) && (b.playerValue.UniqueId == client.UniqueId))
                                                  .Select(b => b.item)
                                                  .FirstOrDefault();
                if (listItem != null)
                {
                    vListBoxPlayerList.Items.Remove(listItem);
                }
            }
            if (client.Connected)
            {
                Clients.Add(client);

                AddPlayerToPlayerList(client);
            }
        }

        /// <summary>
        /// Builds the display label from an optional admin prefix, the username and an optional
        /// bracketed character name. For example, a Server-type client "alice" with no character
        /// shows as "[ADMIN] alice". A normal client "bob" playing "Hero" shows as "bob [Hero]".
        /// </summary>
        private void AddPlayerToPlayerList(RemoteClient client)
        {
            var isAdmin = "";
            var hasCharacter = "";

            if (client.ClientType == ClientType.Server)
                isAdmin = "[ADMIN] ";

            if (client.CharacterName.Length > 0)
                hasCharacter = " [" + client.CharacterName + "]";

            // The RemoteClient itself is stored as the item's value; selection, kick and ban
            // handlers read it back from there.
            var playerListItem = ControlBuilder.GetGenericListItem(isAdmin + client.Username + hasCharacter, client,
                                                                   StringAlignment.Near);
            vListBoxPlayerList.Items.Add(playerListItem);
        }

        private void OnDisconnect(object sender, RemoteAdminClientDisconnectEventArgs remoteAdminClientDisconnectEventArgs)
        {
            // The disconnect callback may arrive off the UI thread, so all form and dialog work is
            // posted to Context. The watchdog is stopped first so it cannot fire again while the
            // dialog is open.
            Context.Post(d =>
                             {
                                 timer1.Enabled = false;
                                 // A null ThisRealm means the connection never produced realm
                                 // data, so it is treated as a failed login. The user can correct
                                 // the details and reconnect; any other disconnect simply closes
                                 // the form.
                                 if (ThisRealm == null)
                                 {
                                     RealmExplorer.UI.Common.Forms.Forms.ShowErrorForm(this, "Invalid Connection Information!", "OK", "Error");
                                     var loginForm = new LoginForm(IP, Port, Password);
                                     var login = loginForm.ShowDialog();
                                     if (login == DialogResult.OK)
                                     {
                                         // A local server is started only when the login form asks
                                         // for it and supplies a positive realm id. ServerIsLocal
                                         // later enables the console toggle.
                                         if (loginForm.StartServer && loginForm.RealmId > 0)
                                         {
                                             Server = new RealmExplorerServer();
                                             Server.Start(loginForm.RealmId);
                                             ServerIsLocal = true;
                                         }
                                         IP = loginForm.IP;
                                         Port = loginForm.Port;
                                         Password = loginForm.Password;
                                         // After reconnecting, the watchdog is re-armed from zero:
                                         // _maxCount and the progress bar are reset so the new
                                         // attempt gets the full timeout.
                                         Client.Connect(IP, Port, Password);
                                         timer1.Enabled = true;
                                         _maxCount = 0;
                                         vProgressBar1.Value = 0;
                                     }
                                     else
                                     {
                                         Close();
                                         return;
                                     }
                                 }
                                 else
                                     Close();
                             }, null);
        }

        private void OnChat(object sender, ChatEventArgs e)
        {
            var speaker = Clients.FirstOrDefault(c => c.UniqueId == e.SpeakerId);
            // The speaker label defaults to the raw SpeakerId. For a known speaker it is replaced
            // by the character name, or by the IP address when the speaker has no character.
            var speakerUinqueId = e.SpeakerId.ToString(CultureInfo.InvariantCulture);

            var speakerUsername = "Unknown";
            if (speaker != null)
            {
                speakerUsername = speaker.Username;
                speakerUinqueId = string.IsNullOrEmpty(speaker.CharacterName)
                                      ? speaker.IPAddress
                                      : speaker.CharacterName;
            }

            // Placeholders are reordered into "time: [channel] (username) - id: message". For
            // example, a Public message "hi" from alice playing Hero becomes something like
            // "10:15:02 AM: [Public] (alice) - Hero: hi"; the time format follows the current
            // culture.
            var chatMessage = string.Format("{3}: [{0}] ({4}) - {2}: {1}", e.Channel, e.Message, speakerUinqueId, DateTime.Now.ToLongTimeString(), speakerUsername);
            var chatListItem = GetChatListItem(e.Channel, chatMessage, chatMessage);

            // Inserting at Items.Count appends the line at the bottom. This is posted to the UI
            // thread because chat events come from the network side.
            Context.Post(d => vListBoxServerChat.Items.Insert(chatListItem, vListBoxServerChat.Items.Count), null);
        }

        private void vButtonStopServer_Click(object sender, EventArgs e)
        {
            Client.SendStop();
            Close();
        }

        private void vButtonSendChat_Click(object sender, EventArgs e)
        {
            var message = vTextBoxAdminChat.Text;
            // The box is cleared before sending, so the typed text is gone even if the
            // announcement call fails.
            vTextBoxAdminChat.Text = string.Empty;

            Client.AdminAnnouncement(message);
        }

        private void vTextBoxAdminChat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                vButtonSendChat_Click(sender, e);
                // Suppressing the key press stops Enter from also being handled as text input by
                // the box after the message is sent.
                e.SuppressKeyPress = true;
            }
        }

        private ListItem GetChatListItem(ChatChannels channel, string message, object value)
        {
            // UseThemeTextColor is false so that the per-channel colours set below take effect.
            // Text, selected and highlight colours are set together so a line keeps its colour
            // when selected. A channel without a case here keeps the item's default colours.
            var chatListItemmm = new ListItem { Text = message, Value = value,
                                  Font = new Font("Trebuchet MS", 12, FontStyle.Bold, GraphicsUnit.Point, 0), 
                                  StringAlignment = StringAlignment.Near,
                                  UseThemeTextColor = false
                                  };

            switch (channel)
            {
                case ChatChannels.Events:
                    chatListItemmm.TextColor
                        = chatListItemmm.SelectedTextColor = chatListItemmm.HighlightTextColor = Color.Cyan;
                    break;
                case ChatChannels.Friends:
                    chatListItemmm.TextColor
                        = chatListItemmm.SelectedTextColor = chatListItemmm.HighlightTextColor = Color.Blue;
                    break;
                case ChatChannels.Party:
                    chatListItemmm.TextColor
                        = chatListItemmm.SelectedTextColor = chatListItemmm.HighlightTextColor = Color.Gold;
                    break;
                case ChatChannels.Public:
                    chatListItemmm.TextColor
                        = chatListItemmm.SelectedTextColor = chatListItemmm.HighlightTextColor = Color.White;
                    break;
                case ChatChannels.ServerForced:
                    chatListItemmm.TextColor
                        = chatListItemmm.SelectedTextColor = chatListItemmm.HighlightTextColor = Color.Red;
                    break;
                case ChatChannels.Combat:
                    chatListItemmm.TextColor
                        = chatListItemmm.SelectedTextColor = chatListItemmm.HighlightTextColor = Color.Orange;
                    break;
            }
            return chatListItemmm;
        }

        private void vButtonToggleServerConsole_Click(object sender, EventArgs e)
        {
            // The console exists only for a server started by this form. For a remote server, the
            // first click just disables the button.
            if (ServerIsLocal)
            {
                serverShown = !serverShown;
                Server.ToggleConsole(serverShown);
            }
            else
            {
                vButtonToggleServerConsole.Enabled = false;
            }
        }

        private void vListBoxPlayerList_ItemMouseUp(object sender, ListItemMouseEventArgs e)
        {
            var selected = vListBoxPlayerList.SelectedItem;

            if (selected == null) return;

            var player = (selected.Value as RemoteClient);
            if (player != null)
            {
                vTextBoxCurrentPlayerUsername.Text = player.Username;
                vTextBoxCurrentPlayerIPAddress.Text = player.IPAddress;
                vTextBoxCurrentPlayerCharacterName.Text = player.CharacterName;
                // Kick and ban are enabled only for non-server clients, so admin connections
                // listed with the [ADMIN] prefix cannot be kicked or banned from here. A selected
                // item without a RemoteClient value disables both buttons.
                if (player.ClientType != ClientType.Server)
                {
                    vButtonPlayerListPlayerBan.Enabled = true;
                    vButtonPlayerListPlayerKick.Enabled = true;
                }
                else
                {
                    vButtonPlayerListPlayerBan.Enabled = false;
                    vButtonPlayerListPlayerKick.Enabled = false;
                }
            }
            else
            {
                vButtonPlayerListPlayerBan.Enabled = false;
                vButtonPlayerListPlayerKick.Enabled = false;
            }
        }

        private void vButtonPlayerListPlayerKick_Click(object sender, EventArgs e)
        {
            if (vListBoxPlayerList.SelectedItem == null) return;
            var user = vListBoxPlayerList.SelectedItem.Value as RemoteClient;

            if (user != null)
            {
                // RemoveForm acts as a confirmation dialog; only a Yes result sends the command.
                // The reason is read from the dialog after it closes.
                var removeForm = new RemoveForm(user.Username, "Kick") { StartPosition = FormStartPosition.CenterParent };
                var removeResult = removeForm.ShowDialog(this);
                if (removeResult == DialogResult.Yes)
                {
                    Client.KickPlayer(user.Username, removeForm.ActionReason);
                }
            }
        }

        private void vButtonPlayerListPlayerBan_Click(object sender, EventArgs e)
        {
            if (vListBoxPlayerList.SelectedItem == null) return;
            var user = vListBoxPlayerList.SelectedItem.Value as RemoteClient;

            if (user != null)
            {
                var removeForm = new RemoveForm(user.Username, "Ban") { StartPosition = FormStartPosition.CenterParent };
                var removeResult = removeForm.ShowDialog(this);
                if (removeResult == DialogResult.Yes)
                {
                    // The final argument selects ban (true) versus unban (false); the Ban List
                    // lift handler uses the same call with false.
                    Client.BanPlayer(user.Username, removeForm.ActionReason, true);
                }
            }
        }

        private void vButtonForceRealmSave_Click(object sender, EventArgs e)
        {
            Client.ForceSave();
        }

        private void vButtonUpdateWeather_Click(object sender, EventArgs e)
        {
            if (vComboBoxWeatherSystems.SelectedItem == null) return;
            // The weather system is sent by the selected item's display text, so the combo entries
            // must match names the server accepts.
            var weatherName = vComboBoxWeatherSystems.SelectedItem.Text;
            Client.SetWeather(weatherName);
        }

        private void vButtonBanListBanLift_Click(object sender, EventArgs e)
        {
            // Ban list items carry a Ban object in Value; any other value is ignored.
            if (vListBoxServerBans.SelectedItem == null) return;
            var ban = vListBoxServerBans.SelectedItem.Value as Ban;

            if (ban != null)
            {
                var removeForm = new RemoveForm(ban.Username, "Unban") { StartPosition = FormStartPosition.CenterParent };
                var removeResult = removeForm.ShowDialog();
                if (removeResult == DialogResult.Yes)
                {
                    Client.BanPlayer(ban.Username, removeForm.ActionReason, false);
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick adds 3 to the bar. Once it reaches Maximum, every further tick increments
            // _maxCount, and the fourth such tick is handled as a disconnect. The shown handlers
            // reset this count only after a fresh login in OnDisconnect.
            vProgressBar1.Value += 3;
            if (vProgressBar1.Value >= vProgressBar1.Maximum)
            {
                _maxCount++;
                if (_maxCount > 3)
                {
                    OnDisconnect(this, new RemoteAdminClientDisconnectEventArgs());
                }
            }
        }

        /// <summary>
        /// Local copy of the game clock; the simulation timer advances it and it supplies the
        /// unchanged fields when only the date or only the time is edited.
        /// </summary>
        DateTime CurrentTime { get; set; }
        /// <summary>
        /// Real-time minutes for one full game day; it scales the simulated clock and is sent with
        /// every SetTime.
        /// </summary>
        float DayLengthInMinutes { get; set; }
        bool TimeFrozen { get; set; }

        /// <summary>
        /// Sends the edited date while keeping the current time of day from CurrentTime.
        /// </summary>
        private void vButton_UpdateDay_Click(object sender, EventArgs e)
        {
            var year = vNumericUpDownVitalYear.Value;
            var month = vNumericUpDownVitalMonth.Value;
            var day = vNumericUpDownVitalDay.Value;

            UpdateTime(CurrentTime.Hour, CurrentTime.Minute, CurrentTime.Second, year, month, day);
        }

        /// <summary>
        /// Sends the edited time of day while keeping the current date from CurrentTime.
        /// </summary>
        private void vButton_UpdateTime_Click(object sender, EventArgs e)
        {
            var hour = vNumericUpDownVitalHour.Value;
            var minute = this.vNumericUpDown_Minute.Value;
            var second = this.vNumericUpDown_Second.Value;

            UpdateTime(hour, minute, second, CurrentTime.Year, CurrentTime.Month, CurrentTime.Day);
        }

        private void UpdateTime(int hour, int minute, int second, int year, int month, int day)
        {
            try
            {
                // TimeFrozen and DayLengthInMinutes are sent with every time change, so each
                // SetTime also restates the freeze state and day length.
                Client.SetTime(hour, minute, second, year, month, day, TimeFrozen, DayLengthInMinutes);
            }
            catch (Exception)
            {
                // Any exception from SetTime is reported as an invalid date, and CurrentTime is
                // left unchanged.
                RealmExplorer.UI.Common.Forms.Forms.ShowErrorForm(this, "Invalid Date Specified!", "OK", "Error");
            }
        }

        private void UpdateCurrentTime()
        {
            // Resends the clock unchanged so that a new day length or freeze state reaches the
            // server without moving the time.
            UpdateTime(CurrentTime.Hour, CurrentTime.Minute, CurrentTime.Second, CurrentTime.Year, CurrentTime.Month, CurrentTime.Day);
        }

        /// <summary>
        /// Conversion chain from DayLengthInMinutes. With a 24-minute day: 1 real minute per game
        /// hour, 60 real seconds per game hour, 1 real second per game minute.
        /// RealMillisecondsPerSecond is then (1/60)*1000, about 16.67 real milliseconds per game
        /// second.
        /// </summary>
        public float RealMinutesPerHour { get { return DayLengthInMinutes / 24; } }
        public float RealSecondsPerHour { get { return RealMinutesPerHour * 60; } }
        public float RealSecondsPerMinute { get { return RealSecondsPerHour / 60; } }
        public float RealMillisecondsPerHour { get { return RealSecondsPerHour * 1000; } }
        public float RealMillisecondsPerMinute { get { return RealSecondsPerMinute * 1000; } }
        public float RealMillisecondsPerSecond { get { return (RealSecondsPerMinute / 60) * 1000; } }
        public float RealMillisecondsPerMillisecond { get { return RealMillisecondsPerSecond / 1000; } }

        private void timer_GameTimeSimulation_Tick(object sender, EventArgs e)
        {
            // Converts the timer interval into game seconds. With a 24-minute day and a 1000 ms
            // interval, 1000 / 16.67 gives 60 game seconds per tick. A day length of 0 makes
            // RealMillisecondsPerSecond 0 and the quotient infinite, so the clock is left
            // unchanged instead of throwing in AddSeconds.
            var adjustMillisecondsToSeconds = timer_GameTimeSimulation.Interval / RealMillisecondsPerSecond;
            if (!float.IsInfinity(adjustMillisecondsToSeconds))
                CurrentTime = CurrentTime.AddSeconds(adjustMillisecondsToSeconds);
            vLabel_CurrentTime.Text = CurrentTime.ToLongDateString() + " " + CurrentTime.ToLongTimeString();

            // Controls the user is currently editing are not refreshed, so the ticking clock does
            // not overwrite a value being typed.
            if (!DontUpdateDayControls)
                UpdateDayControls(CurrentTime);
            if (!DontUpdateTimeControls)
                UpdateTimeControls(CurrentTime);
        }

        private void vButton_UpdateDayLength_Click(object sender, EventArgs e)
        {
            float speed;
            // Parsing uses the current culture. Only a parsed value is applied, and it is pushed
            // to the server at once through UpdateCurrentTime.
            var valid = float.TryParse(vTextBoxTimeDilationFactor.Text, out speed);
            if (valid)
            {
                DayLengthInMinutes = speed;
                UpdateCurrentTime();
            }
            else
            {
                RealmExplorer.UI.Common.Forms.Forms.ShowErrorForm(this, "Invalid Time Dilation specified- it must be in decimal format!", "OK", "Error");
            }
        }

        private void vCheckBoxVitalsFreezeTime_CheckedChanged(object sender, EventArgs e)
        {
            TimeFrozen = vCheckBoxVitalsFreezeTime.Checked;
            // Freezing stops the local simulation so the displayed clock matches the server; the
            // new state is then sent with the unchanged time.
            timer_GameTimeSimulation.Enabled = !TimeFrozen;
            UpdateCurrentTime();
        }

        /// <summary>
        /// Set while any hour, minute or second control has focus; the Enter and Leave handlers
        /// below toggle it and the simulation tick checks it.
        /// </summary>
        bool DontUpdateTimeControls { get; set; }
        private void vNumericUpDownVitalHour_Enter(object sender, EventArgs e)
        {
            DontUpdateTimeControls = true;
        }
        private void vNumericUpDownVitalHour_Leave(object sender, EventArgs e)
        {
            DontUpdateTimeControls = false;
        }
        private void vNumericUpDown_Minute_Enter(object sender, EventArgs e)
        {
            DontUpdateTimeControls = true;
        }
        private void vNumericUpDown_Minute_Leave(object sender, EventArgs e)
        {
            DontUpdateTimeControls = false;
        }
        private void vNumericUpDown_Second_Enter(object sender, EventArgs e)
        {
            DontUpdateTimeControls = true;
        }
        private void vNumericUpDown_Second_Leave(object sender, EventArgs e)
        {
            DontUpdateTimeControls = false;
        }

        /// <summary>
        /// Same as DontUpdateTimeControls but for the year, month and day controls. Each Leave
        /// clears it even if focus moves straight to another date control, whose Enter sets it
        /// again.
        /// </summary>
        bool DontUpdateDayControls { get; set; }
        private void vNumericUpDownVitalYear_Enter(object sender, EventArgs e)
        {
            DontUpdateDayControls = true;
        }
        private void vNumericUpDownVitalYear_Leave(object sender, EventArgs e)
        {
            DontUpdateDayControls = false;
        }
        private void vNumericUpDownVitalMonth_Enter(object sender, EventArgs e)
        {
            DontUpdateDayControls = true;
        }
        private void vNumericUpDownVitalMonth_Leave(object sender, EventArgs e)
        {
            DontUpdateDayControls = false;
        }
        private void vNumericUpDownVitalDay_Enter(object sender, EventArgs e)
        {
            DontUpdateDayControls = true;
        }
        private void vNumericUpDownVitalDay_Leave(object sender, EventArgs e)
        {
            DontUpdateDayControls = false;
        }
    }
}
