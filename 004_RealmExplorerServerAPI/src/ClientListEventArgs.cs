using System.Collections.Generic;

namespace RealmExplorer.Server.API
{
    /// <summary>
    /// Event payload carrying the current list of clients
    /// </summary>
    public class ClientListEventArgs : System.EventArgs
    {
        /// <summary>
        /// The current list of clients
        /// </summary>
        public List<RemoteClient> Clients { get; internal set; }
    }
}
