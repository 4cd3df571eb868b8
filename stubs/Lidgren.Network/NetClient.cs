// Stand-in for the Lidgren.Network library, written for this project: the client peer, one connection to a server.
namespace Lidgren.Network
{
    using System;

    /// <summary>A peer that connects to one server.</summary>
    public class NetClient : NetPeer
    {
        private volatile NetConnection connection;

        public NetClient(NetPeerConfiguration configuration) : base(configuration)
        {
        }

        public NetConnection Connect(string host, int port)
        {
            return this.Connect(host, port, null);
        }

        /// <summary>
        /// Connects in the background. StatusChanged(Connected) is queued once the server accepted, or
        /// StatusChanged(Disconnected, reason) when it could not connect; while nothing listens on the port it
        /// retries for about 15 s. The server reads the hail message
        /// as the connection's RemoteHailMessage. A new Connect is allowed once the last one is disconnected.
        /// </summary>
        public NetConnection Connect(string host, int port, NetOutgoingMessage hailMessage)
        {
            var current = this.connection;
            if (current != null && !current.Closed)
                throw new InvalidOperationException("Already connected or connecting; disconnect first.");

            this.Start();
            var opened = new NetConnection(this, NetConnectionStatus.InitiatedConnect);
            this.Add(opened);
            this.connection = opened;
            opened.Connect(host, port, hailMessage);
            return opened;
        }

        /// <summary>Disconnects from the server with the bye text.</summary>
        public void Disconnect(string byeMessage)
        {
            var current = this.connection;
            if (current != null) current.Disconnect(byeMessage);
        }

        /// <summary>Sends the message to the server (dropped when not connected).</summary>
        public void SendMessage(NetOutgoingMessage message, NetDeliveryMethod deliveryMethod, int sequenceChannel = 0)
        {
            var current = this.connection;
            if (current != null) current.SendData(message);
        }
    }
}
