/*
 * Event payload naming the remote client involved in a character selection.
 */
using System;

namespace RealmExplorer.Server.API
{
    public class ClientCharacterSelectionEventArgs : System.EventArgs
    {
        public RemoteClient Client { get; internal set; }
    }
}
