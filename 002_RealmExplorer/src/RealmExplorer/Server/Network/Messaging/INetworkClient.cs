using Lidgren.Network;

namespace RealmExplorer.Server.Network.Messaging
{
    /// <summary>
    /// A connected client, player or remote admin; Ready once it asked for its data.
    /// </summary>
    public interface INetworkClient
    {
        NetConnection Connection { get; set; }

        bool Ready { get; set; }
    }
}
