// Stand-in for the Lidgren.Network library, written for this project: the server peer, listening on TCP.
namespace Lidgren.Network
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>A peer that listens on <see cref="NetPeerConfiguration.LocalAddress"/>:<see cref="NetPeerConfiguration.Port"/> and accepts clients.</summary>
    public class NetServer : NetPeer
    {
        private TcpListener listener;

        public NetServer(NetPeerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>Starts listening; throws when the port can't be bound.</summary>
        public override void Start()
        {
            if (this.listener != null) return;

            var started = new TcpListener(this.Configuration.LocalAddress ?? IPAddress.Any, this.Configuration.Port);
            started.Start();
            this.listener = started;
            new Thread(() => this.AcceptClients(started)) { IsBackground = true, Name = "Lidgren.Network listener" }.Start();
        }

        /// <summary>Stops listening and disconnects every client with the bye text.</summary>
        public override void Shutdown(string bye)
        {
            var stopped = this.listener;
            this.listener = null;
            if (stopped != null) stopped.Stop();
            base.Shutdown(bye);
        }

        private void AcceptClients(TcpListener from)
        {
            try
            {
                while (true)
                {
                    var socket = from.AcceptSocket();
                    var connection = new NetConnection(this, NetConnectionStatus.None);
                    this.Add(connection);
                    connection.Accept(socket);
                }
            }
            catch (Exception e)
            {
                if (this.listener == from) this.Log(NetIncomingMessageType.ErrorMessage, "Stopped listening: " + e.Message);
            }
        }
    }
}
