using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using RealmExplorer.Server.Administration;

namespace RealmExplorer.Server.API
{
    /// <summary>
    /// Basic server functions -> start/open folder/toggle console.
    /// </summary>
    public class RealmExplorerServer
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern bool ShowWindow(IntPtr handle, int state);

        private ProcessWindowStyle _state;

        private Process ServerProcess { get; set; }

        /// <summary>
        /// Gets the realm folder.
        /// </summary>
        /// <param name="realmId">The realm identifier.</param>
        /// <returns>System.String.</returns>
        private static string GetRealmFolder(int realmId)
        {
            return Path.Combine(
                RealmDataManager.ServerStorageInfo.RealmsFolder, realmId.ToString(CultureInfo.InvariantCulture)
            );
        }

        /// <summary>
        /// Starts a server instance with the specified server realm.
        /// </summary>
        /// <param name="realmId"> The ID of a realm in the servers database. </param>
        /// <exception cref="InvalidOperationException">A server has already been started with this instance.</exception>
        public void Start(int realmId)
        {
            // One instance drives one process; ServerProcess is never cleared here, so a second
            // Start on the same instance always throws.
            if (ServerProcess != null)
            {
                throw new InvalidOperationException(
                    "You must call Stop() before starting another server with the same RealmExplorerServer instance."
                );
            }

            var serverStartInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Normal,
                Arguments = "-realm " + realmId,
                FileName = Path.Combine("Server", "RealmExplorer.Server.BasicServer.exe")
            };

            this.ServerProcess = Process.Start(serverStartInfo);
        }

        /// <summary>
        /// Toggles the visibility of the console window.
        /// </summary>
        public void ToggleConsole(bool visible)
        {
            // A hidden or console-less process can report a zero main window handle; in that case
            // the call does nothing.
            if (this.ServerProcess == null || this.ServerProcess.MainWindowHandle == IntPtr.Zero)
            {
                return;
            }

            this._state = visible ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden;

            switch (this._state)
            {
                case ProcessWindowStyle.Hidden:
                    // Win32 ShowWindow command 0 hides the window and 1 shows it in its normal
                    // state; the return value is ignored.
                    ShowWindow(this.ServerProcess.MainWindowHandle, 0);

                    break;

                case ProcessWindowStyle.Normal:
                    ShowWindow(this.ServerProcess.MainWindowHandle, 1);

                    break;
            }
        }

        /// <summary>
        /// Opens the realm directory.
        /// </summary>
        /// <param name="realmId">The realm identifier.</param>
        /// <returns><c>true</c> if the directory opened; <c>false</c> otherwise.</returns>
        /// <remarks>
        /// This will open the parent folder holding all realms if the realm identifier is not positive.
        /// </remarks>
        public static bool OpenRealmDirectory(int realmId)
        {
            // A positive id must have its own folder; zero or negative ids fall through to the
            // parent realms folder.
            if (realmId > 0 && !Directory.Exists(GetRealmFolder(realmId)))
            {
                return false;
            }

            if (realmId <= 0 && !Directory.Exists(RealmDataManager.ServerStorageInfo.RealmsFolder))
            {
                return false;
            }

            // The folder is handed to the desktop, which opens it in the file explorer.
            OpenFolder(realmId > 0 ? GetRealmFolder(realmId) : RealmDataManager.ServerStorageInfo.RealmsFolder);
            return true;
        }

        /// <summary>
        /// Opens the directory with all custom and standard scripts in it.
        /// </summary>
        public static bool OpenScriptsDirectory()
        {
            if (!Directory.Exists(RealmDataManager.ServerStorageInfo.ScriptsFolder))
            {
                return false;
            }

            // Returns false when the folder is absent instead of letting the shell report an
            // error.
            OpenFolder(RealmDataManager.ServerStorageInfo.ScriptsFolder);
            return true;
        }

        /// <summary>
        /// Hands a folder to the desktop: on Windows the shell opens a started folder path; under
        /// Mono on Linux a folder path cannot be started, so xdg-open is given it. The returned
        /// process is discarded.
        /// </summary>
        private static void OpenFolder(string folder)
        {
            _ = Environment.OSVersion.Platform == PlatformID.Unix ? Process.Start("xdg-open", "\"" + folder + "\"") : Process.Start(folder);
        }
    }
}
