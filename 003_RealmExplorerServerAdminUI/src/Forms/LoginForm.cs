using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.UI.Common.Controls.Helpers;
using VIBlend.WinForms.Controls;

namespace RealmExplorer.Server.Admin.UI.Forms
{
    /// <summary>
    /// Asks for the realm server to administer: its address, port and remote admin password, and
    /// optionally a local realm whose server should be started first. The answers are read from
    /// the properties after ShowDialog returns OK; on any other result they keep the values given
    /// to the constructor.
    /// </summary>
    public partial class LoginForm : RibbonForm
    {
        #region Properties

        public string IP { get; private set; }
        public int Port { get; private set; }
        public string Password { get; private set; }

        /// <summary>
        /// Id of the realm chosen in the list, or -1 when none is chosen.
        /// </summary>
        public int RealmId { get; private set; }

        /// <summary>
        /// True when the chosen realm's server is to be started before connecting.
        /// </summary>
        public bool StartServer { get; private set; }

        #endregion

        #region Execution Code

        /// <summary>
        /// The fields are prefilled from the given values; callers pass "" and -1 for what they
        /// don't know, which leaves that field empty.
        /// </summary>
        public LoginForm(string ip, int port, string password)
        {
            IP = ip;
            Port = port;
            Password = password;
            RealmId = -1;

            InitializeComponent();

            vTextBoxIP.Text = ip;
            vTextBoxPort.Text = port >= 0 ? port.ToString(CultureInfo.InvariantCulture) : string.Empty;
            vTextBoxPassword.Text = password;
        }

        /// <summary>
        /// Offers the multi-player realms of this machine, as the configuration program lists them.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            foreach (var settings in Realm.GetMultiPlayerServers())
            {
                vComboBoxRealms.Items.Add(ControlBuilder.GetGenericListItem(settings.ServerName, settings, StringAlignment.Near));
            }
        }

        /// <summary>
        /// Choosing a realm fills in the port and admin password it is reached with, and the local
        /// host when no address is given yet.
        /// </summary>
        private void vComboBoxRealms_SelectedItemChanged(object sender, EventArgs e)
        {
            var settings = vComboBoxRealms.SelectedItem == null ? null : vComboBoxRealms.SelectedItem.Value as Settings;
            if (settings == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(vTextBoxIP.Text))
            {
                vTextBoxIP.Text = "localhost";
            }

            vTextBoxPort.Text = settings.Port.ToString(CultureInfo.InvariantCulture);
            vTextBoxPassword.Text = settings.RemoteAdminPassword;
        }

        private void vButtonOK_Click(object sender, EventArgs e)
        {
            int port;
            if (!int.TryParse(vTextBoxPort.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
            {
                RealmExplorer.UI.Common.Forms.Forms.ShowErrorForm(this, "Invalid Port Specified!", "OK", "Error");
                return;
            }

            var settings = vComboBoxRealms.SelectedItem == null ? null : vComboBoxRealms.SelectedItem.Value as Settings;

            IP = vTextBoxIP.Text;
            Port = port;
            Password = vTextBoxPassword.Text;
            RealmId = settings != null ? settings.RealmId : -1;
            StartServer = vCheckBoxStartServer.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void vButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
