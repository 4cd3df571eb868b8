using RealmExplorer.Server.Administration;
using RealmExplorer.Server.Network.Messaging;
using Lidgren.Network;


namespace RealmExplorer.Server.Components
{
    /// <summary>
    /// A connected remote administrator client with a role and a connection.
    /// </summary>
    public class RemoteServerAdmin : Component, Network.Messaging.INetworkClient
    {
        /// <summary>
        /// The administrator role.
        /// </summary>
        public ServerAdminRole AdminRole { get; set; }
        
        /// <summary>
        /// Username, Used when waiting for acknowledgment.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Connection.
        /// </summary>
        public NetConnection Connection { get; set; }

        /// <summary>
        /// True when player is ready for data.
        /// </summary>
        public bool Ready { get; set; }

        /// <summary>
        /// Player IP Address.
        /// </summary>
        public System.Net.IPAddress IpAddress
        {
            get
            {
                // Returns a zero-built address when there is no connection, never null.
                return Connection != null ? Connection.RemoteEndPoint.Address : new System.Net.IPAddress(0);
            }
        }
    }
}
