/*
 * Event payload naming the remote client whose connection the event reports.
 */
using System;

namespace RealmExplorer.Server.API
{
    public class ClientConnectionEventArgs : System.EventArgs
    {
        public RemoteClient Client { get; internal set; }
    }
}
