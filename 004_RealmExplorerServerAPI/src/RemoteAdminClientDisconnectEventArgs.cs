using System;

namespace RealmExplorer.Server.API
{
    /// <summary>
    /// Provides data about disconnected admin tools.
    /// </summary>
    public class RemoteAdminClientDisconnectEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the disconnect code, indicating why a <see cref="RealmExplorer.Network.RemoteAdminClient"/> disconnected.
        /// </summary>
        public string DisconnectCode { get; internal set; }
    }
}
