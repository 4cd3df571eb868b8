/*
 * Lists the realms that can be run, opens a configuration form for the chosen one, and can start a
 * realm straight from a command-line id. The constructor stores the id and, when it is negative,
 * starts an update check whose handler asks twice before installing. On load, the list is filled,
 * any matching realm is started, and one configuration form is built and then reused: picking an
 * item disables and hides this form, and closing the configuration form either closes this one too
 * or is cancelled so the list is reloaded and this form shown again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using VIBlend.Utilities;
using VIBlend.WinForms.Controls;
using System.Windows.Forms;

using RealmExplorer.Server.API;
using RealmExplorer.Server.Administration;
using RealmExplorer.UI.Common.Controls.Helpers;
using RealmExplorer.UI.Common.Forms;

namespace RealmExplorer.Server.Configuration.UI.Forms
{
    public partial class WelcomeForm : RibbonForm
    {
        #region Private fields

        /// <summary>
        /// Program passes -1 when no id was given, and only values above zero trigger the automatic
        /// start in WelcomeForm_Load.
        /// </summary>
        private int CommandLineRealmId
        {
            get;
            set;
        }

        /// <summary>
        /// Used here only to start the realm chosen from the command line.
        /// </summary>
        private RealmExplorerServer Server
        {
            get;
            set;
        }

        /// <summary>
        /// Null until the end of WelcomeForm_Load, which the MouseUp handler checks before using
        /// it.
        /// </summary>
        RealmConfigurationForm realmConfigForm
        {
            get;
            set;
        }
        #endregion Private fields

        #region Public methods

        public WelcomeForm(int realmId)
        {
            this.CommandLineRealmId = realmId;
            InitializeComponent();
            Server = new RealmExplorerServer();;

            // Only a negative id runs the update check, so a command-line start is not held up by
            // update prompts; an id of exactly 0 neither checks for updates nor auto-starts a
            // realm.
            if (realmId < 0)
            {
                automaticUpdater.UpdateAvailable += AutomaticUpdaterOnUpdateAvailable;
                automaticUpdater.ForceCheckForUpdate();
            }
        }
        #endregion Public methods

        #region Event Handlers

        // Tell the user an update is available  
        private void AutomaticUpdaterOnUpdateAvailable(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result = RealmExplorer.UI.Common.Forms.Forms.ShowQuestionForm(this, "Update Available!", "An update is available for the server, would you like to update?", "Update", "Cancel");
            // Installing needs two Yes answers in a row; No at either prompt leaves the update
            // alone.
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                result = RealmExplorer.UI.Common.Forms.Forms.ShowQuestionForm(this, "All servers must be closed!", "All servers must be closed. Click Yes to confirm that no other servers are running.", "Yes", "No");
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    automaticUpdater.InstallNow();
                }
            }
        }

        private void CheckForUpdatesToolStripMenuItemClick(object sender, EventArgs e)
        {
            automaticUpdater.ForceCheckForUpdate();
        }

        private void WelcomeForm_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("{0} ({1})", this.Text, "0.27.0a");

            // The list must be filled before the search below, which walks its items.
            this.LoadServerList();


            // If I have a passed in realm to launch from the command line
            if (this.CommandLineRealmId > 0)
            {
                // Find it in the panel
                foreach (ListItem container in this.vListBoxRealmList.Items)
                {
                    Settings server = container.Value as Settings;
                    if (server != null && server.RealmId == this.CommandLineRealmId)
                    {
                        Server.Start(server.RealmId);

                        // Start up Admin UI too
                        if (!string.IsNullOrEmpty(server.RemoteAdminPassword))
                        {
                            // The password is quoted, with inner quotes escaped, so it stays one
                            // argument; the admin UI is pointed at this realm's port on localhost.
                            var startInfo = new ProcessStartInfo()
                            {
                                WindowStyle = ProcessWindowStyle.Normal,
                                Arguments = "-ip localhost -port " + server.Port + " -password \"" + server.RemoteAdminPassword.Replace("\"", "\\\"") + "\"",
                                FileName = ".\\RealmExplorer.Server.Admin.UI.exe"
                            };

                            Process.Start(startInfo);
                        }

                        this.Close();
                    }
                }
            }

            // Intialize the RealmConfigurationForm
            this.realmConfigForm  =  new RealmConfigurationForm();
            this.realmConfigForm.StartPosition = FormStartPosition.CenterParent;
            this.realmConfigForm.Closing += (object o, System.ComponentModel.CancelEventArgs args) =>
            {
                // Undoes the disable done in vListBoxRealmList_MouseUp; Mono does not close a disabled form.
                this.Enabled = true;
                // True ends the welcome form along with the configuration form; false returns the
                // user to the list.
                if (this.realmConfigForm.CloseWelcome)
                {
                    this.Close();
                }
                else
                {
                    // Resetting the flag and cancelling the close keeps the same form instance for
                    // reuse; the list is rebuilt from the current multiplayer servers.
                    this.realmConfigForm.CloseWelcome = true;
                    args.Cancel = true;
                    this.realmConfigForm.Hide();
                    LoadServerList();
                    this.Show();
                }                
            };
        }


        private void LoadServerList()
        {
            // The create entry always comes first and is selected, carrying a new Settings so
            // choosing it passes a fresh object to the configuration form.
            this.vListBoxRealmList.Items.Clear();
            // First create a brand new realm item
            ListItem newRealmItem = ControlBuilder.GetGenericListItem("CREATE A NEW REALM", new Settings(), StringAlignment.Center);
            this.vListBoxRealmList.SelectedItem = this.vListBoxRealmList.Items.Add(newRealmItem);

            var multiPlayerServers = RealmExplorer.Server.API.Realm.GetMultiPlayerServers();
            // Each server's Settings becomes the item value that MouseUp reads back.
            foreach (ListItem item in multiPlayerServers.Select(server => ControlBuilder.GetGenericListItem(server.ServerName, server, StringAlignment.Center)))
            {
                this.vListBoxRealmList.Items.Add(item);
            }
        }

        private void vListBoxRealmList_MouseHover(object sender, EventArgs e)
        {
            this.vListBoxRealmList.Focus();
        }

        private void vListBoxRealmList_MouseUp(object sender, MouseEventArgs e)
        {
            var selectedItem = this.vListBoxRealmList.SelectedItem.Value as Settings;
            if (selectedItem != null && this.realmConfigForm != null)
            {
                // This is undone by the Closing handler registered in WelcomeForm_Load.
                this.Enabled = false;
                this.realmConfigForm.LoadSettings(selectedItem);
                this.Hide();
            }
        }
        #endregion Event Handlers
    }
}
