/*
 * Reads command-line switches, then either returns early for single-player mode or runs the
 * welcome form with the parsed realm id. An unhandled-exception logger is registered just before
 * the message loop starts.
 */
using System;
using System.Windows.Forms;

namespace RealmExplorer.Server.Configuration.UI
{
    using RealmExplorer.Server.Configuration.UI.Forms;
    using RealmExplorer.Utilities;
    using RealmExplorer.UI.Common.Controls.Helpers;
    using RealmExplorer.Server.Administration;

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Stays -1 unless -realm is given; int.TryParse sets it to 0 on failure, so "-realm
            // abc" yields 0 and "abc" is then read as a switch itself.
            int realmId = -1;
            bool skip = false; // This is a flag that will skip the GUI and start up in single player mode
            if (args != null)
            {
                for (var i = 0; i < args.Length; i++)
                {
                    // Matching is case-insensitive; unknown tokens are ignored.
                    var argument = args[i].ToLower();
                    switch (argument)
                    {
                        case "-realm":
                            // A trailing -realm with nothing after it leaves the id at -1.
                            if (i + 1 < args.Length)
                            {
                                var realmIdString = args[i + 1];
                                if (int.TryParse(realmIdString, out realmId))
                                {
                                    i++;
                                }
                            }
                            break;
                        case "-singleplayer":
                            skip = true;
                            break;
                    }
                }
            }

            if (skip)
            {
                // Create a new realm configuration
                int threadCount = Environment.ProcessorCount;
                // MaxThreads is half the processors, rounded up, when there are more than two: 8
                // gives 4, 3 gives 2; with one or two, all are used.
                Settings realm = new Settings()
                {
                    MaxClients = 1, //  Single Player
                    PublishToServerList = false, // Single Player
                    Type = ServerType.HeadlessSinglePlayer,
                    MaxThreads = threadCount > 2 ? (int)Math.Ceiling((double)threadCount / 2) : threadCount, // Single Player
                    RealmId = realmId
                };

                // Returns without showing any window.
                return;
            }

            VIBlend.Utilities.Licensing.LicenseContent = "YOUR_VIBLEND_LICENSE_KEY";
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // Registered before Application.Run so failures anywhere in the process are logged;
            // logging does not keep the process alive.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WelcomeForm(realmId));
        }


        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            // Message, inner message (empty when there is none) and stack trace are separated by
            // blank lines, since {1} is the newline written twice.
            Logger.Log(string.Format("UnhandledException : {0}{1}{1}{2}{1}{1}{3}", e.Message, Environment.NewLine, e.InnerException != null ? e.InnerException.Message : string.Empty, e.StackTrace));
        }
    }
}
