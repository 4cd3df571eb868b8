/*
 * Parses command-line options, may start a realm server, asks for connection details through a
 * login dialog when the address or port is missing, and then opens the realm running window.
 * Control runs one way: the arguments set local values, the server may start from them, the dialog
 * may replace them, and the window gets the final values along with the server object and whether
 * it was started here.
 */
using System;
using System.Windows.Forms;
using RealmExplorer.Server.API;
using RealmExplorer.Server.Admin.UI.Forms;

namespace RealmExplorer.Server.Admin.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // default IP and port
            string ip = "";
            int port = -1;
            int realmId = -1;
            string password = "";
            bool noUi = false;
            bool startedServer = false;
            bool noServerStart = false;

            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Matching ignores case because each argument is lowercased, while option
                    // values are read unchanged from the original array.
                    string arg = args[i].ToLower();

                    switch (arg)
                    {
                        case "-port":
                            if (i + 1 < args.Length)
                            {
                                string s = args[i + 1];
                                // int.TryParse sets port to 0 when parsing fails, so "-port abc"
                                // leaves 0 rather than -1, and the login dialog is then skipped if
                                // an IP was also given; the index moves past the value only when
                                // parsing succeeds.
                                if (int.TryParse(s, out port))
                                {
                                    i++;
                                }
                            }
                            break;

                        case "-ip":
                            if (i + 1 < args.Length)
                            {
                                // Unlike -port and -realm, the index is not advanced here, so this
                                // value is also matched as an option on the next pass.
                                ip = args[i + 1];
                            }
                            break;

                        case "-password":
                            if (i + 1 < args.Length)
                            {
                                password = args[i + 1];
                            }
                            break;

                        case "-realm":
                            if (i + 1 < args.Length)
                            {
                                string s = args[i + 1];
                                // A failed parse leaves realmId at 0, which stops the automatic
                                // start below because that needs a positive id.
                                if (int.TryParse(s, out realmId))
                                {
                                    i++;
                                }
                            }
                            break;

                        case "-noui":
                            noUi = true;
                            break;

                        case "-noserver":
                            noServerStart = true;
                            break;

                        default:
                            // Nothing.
                            break;
                    }
                }
            }

            // This is set before any form is created.
            VIBlend.Utilities.Licensing.LicenseContent = "<VIBLEND_LICENSE_KEY>";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            RealmExplorerServer server = new RealmExplorerServer();

            // auto server start
            if (realmId > 0 && !noServerStart)
            {
                server.Start(realmId);
                startedServer = true;
            }

            // The dialog opens when the port is negative or the IP is empty, and it is prefilled
            // with the values parsed so far.
            if (port < 0 || string.IsNullOrEmpty(ip))
            {
                LoginForm loginForm = new LoginForm(ip, port, password);
                DialogResult loginResult = loginForm.ShowDialog();
                if (loginResult == DialogResult.OK)
                {
                    // The dialog's choice replaces any realm given on the command line, and a
                    // realm chosen without the start-server option becomes -1.
                    if (loginForm.RealmId > 0 && loginForm.StartServer)
                    {
                        realmId = loginForm.RealmId;
                    }
                    else
                    {
                        realmId = -1;
                    }

                    ip = loginForm.IP;
                    port = loginForm.Port;
                    password = loginForm.Password;

                    if (realmId > 0 && !noServerStart)
                    {
                        // If the command line already started the server, a second Start can
                        // throw, and any exception here is reported as "already started".
                        try
                        {
                            server.Start(realmId);
                            startedServer = true;
                        }
                        catch (Exception)
                        {
                            RealmExplorer.UI.Common.Forms.Forms.ShowErrorForm(null, "Server already started.", "OK", "Error");
                        }
                    }
                }
            }

            // Without a password the program ends here, which includes the case where the dialog
            // is cancelled and no -password was given.
            if (!noUi && !string.IsNullOrEmpty(password))
            {
                RealmRunningForm runningForm = new RealmRunningForm(ip, port, password, startedServer, server);
                Application.Run(runningForm);
            }
        }
    }
}
