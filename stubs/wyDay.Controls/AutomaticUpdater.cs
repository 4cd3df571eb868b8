// Stand-in for wyDay's AutomaticUpdater control, written for this project. The update server of
// the original can't be had, so this stand-in works offline: a check finds no update, raises no
// event and touches no network, and there is never anything to install.
namespace wyDay.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// What the updater may do by itself.
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// Only look for an update and report it through UpdateAvailable.
        /// </summary>
        OnlyCheck,
    }

    /// <summary>
    /// Checks for a newer version of the program it sits on.
    /// </summary>
    public class AutomaticUpdater : Control, ISupportInitialize
    {
        /// <summary>
        /// Raised when a check has found an update; here it never is.
        /// </summary>
#pragma warning disable 0067
        public event EventHandler UpdateAvailable;
#pragma warning restore 0067

        /// <summary>
        /// The form the updater belongs to.
        /// </summary>
        public Form ContainerForm { get; set; }

        public UpdateType UpdateType { get; set; }

        /// <summary>
        /// Extra arguments for the updater program.
        /// </summary>
        public string wyUpdateCommandline { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Looks for an update now. No update server can be reached here, so none is ever found
        /// and UpdateAvailable is not raised.
        /// </summary>
        public void ForceCheckForUpdate()
        {
        }

        /// <summary>
        /// Installs the update that a check found. A check never finds one, so there is nothing
        /// to install.
        /// </summary>
        public void InstallNow()
        {
        }
    }
}
