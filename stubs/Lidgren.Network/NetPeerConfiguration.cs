// Stand-in for the Lidgren.Network library, written for this project: the settings a peer is created with.
namespace Lidgren.Network
{
    using System.Net;

    /// <summary>Settings of a <see cref="NetPeer"/>. Peers only talk to peers with the same application identifier.</summary>
    public class NetPeerConfiguration
    {
        public NetPeerConfiguration(string appIdentifier)
        {
            this.AppIdentifier = appIdentifier;
            this.LocalAddress = IPAddress.Any;
            this.SendBufferSize = 131071;
            this.ReceiveBufferSize = 131071;
        }

        public string AppIdentifier { get; private set; }

        /// <summary>Port a server listens on (0: any free port).</summary>
        public int Port { get; set; }

        /// <summary>Address a server listens on.</summary>
        public IPAddress LocalAddress { get; set; }

        /// <summary>Socket send buffer size in bytes.</summary>
        public int SendBufferSize { get; set; }

        /// <summary>Socket receive buffer size in bytes.</summary>
        public int ReceiveBufferSize { get; set; }

        /// <summary>Kept for the callers; a TCP stream has no MTU to expand, messages of any size arrive whole.</summary>
        public bool AutoExpandMTU { get; set; }
    }
}
