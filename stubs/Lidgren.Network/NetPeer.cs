// Stand-in for the Lidgren.Network library, written for this project: what server and client peers share
// (connections, the queue of incoming messages, sending). Every method may be called from any thread.
namespace Lidgren.Network
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    /// <summary>A peer: holds its connections and queues what arrives on them until <see cref="ReadMessage"/> takes it.</summary>
    public class NetPeer
    {
        private readonly List<NetConnection> connections = new List<NetConnection>();
        private readonly Queue<NetIncomingMessage> incoming = new Queue<NetIncomingMessage>();

        public NetPeer(NetPeerConfiguration configuration)
        {
            this.Configuration = configuration;
        }

        public NetPeerConfiguration Configuration { get; private set; }

        /// <summary>A copy of the list of connected connections.</summary>
        public List<NetConnection> Connections
        {
            get
            {
                lock (this.connections)
                {
                    return this.connections.Where(c => c.Status == NetConnectionStatus.Connected).ToList();
                }
            }
        }

        public int ConnectionsCount
        {
            get { return this.Connections.Count; }
        }

        /// <summary>Gets the peer going (a server starts listening).</summary>
        public virtual void Start()
        {
        }

        /// <summary>Disconnects every connection with the bye text.</summary>
        public virtual void Shutdown(string bye)
        {
            List<NetConnection> all;
            lock (this.connections)
            {
                all = this.connections.ToList();
            }
            foreach (var connection in all)
            {
                connection.Disconnect(bye);
            }
        }

        public NetOutgoingMessage CreateMessage()
        {
            return new NetOutgoingMessage();
        }

        /// <summary>The next incoming message, or null when none is queued.</summary>
        public NetIncomingMessage ReadMessage()
        {
            lock (this.incoming)
            {
                return this.Dequeue();
            }
        }

        /// <summary>The next incoming message, waiting up to <paramref name="maxMillis"/> ms for one; null when none came.</summary>
        public NetIncomingMessage WaitMessage(int maxMillis)
        {
            lock (this.incoming)
            {
                if (this.incoming.Count == 0) Monitor.Wait(this.incoming, maxMillis);
                return this.Dequeue();
            }
        }

        /// <summary>Hands a read message back; the stand-in pools nothing and leaves it to the garbage collector.</summary>
        public void Recycle(NetIncomingMessage message)
        {
        }

        /// <summary>Sends the message to one connection. Every delivery method and channel arrives in order.</summary>
        public void SendMessage(NetOutgoingMessage message, NetConnection recipient, NetDeliveryMethod deliveryMethod, int sequenceChannel)
        {
            recipient.SendData(message);
        }

        /// <summary>Sends the message to each of the connections.</summary>
        public void SendMessage(NetOutgoingMessage message, IList<NetConnection> recipients, NetDeliveryMethod deliveryMethod, int sequenceChannel)
        {
            foreach (var recipient in recipients)
            {
                recipient.SendData(message);
            }
        }

        internal void Add(NetConnection connection)
        {
            lock (this.connections)
            {
                this.connections.Add(connection);
            }
        }

        internal void Remove(NetConnection connection)
        {
            lock (this.connections)
            {
                this.connections.Remove(connection);
            }
        }

        internal void Enqueue(NetIncomingMessage message)
        {
            lock (this.incoming)
            {
                this.incoming.Enqueue(message);
                Monitor.PulseAll(this.incoming);
            }
        }

        /// <summary>Takes the next message (under the queue's lock); reading StatusChanged(Disconnected) makes its connection Disconnected.</summary>
        private NetIncomingMessage Dequeue()
        {
            if (this.incoming.Count == 0) return null;
            var message = this.incoming.Dequeue();
            // The status byte is the first byte of a StatusChanged message.
            if (message.MessageType == NetIncomingMessageType.StatusChanged && message.Data[0] == (byte)NetConnectionStatus.Disconnected)
                message.SenderConnection.DisconnectRead();
            return message;
        }

        /// <summary>Queues a StatusChanged message: byte status, then string reason.</summary>
        internal void StatusChanged(NetConnection connection, NetConnectionStatus status, string reason)
        {
            var buffer = new NetOutgoingMessage();
            buffer.Write((byte)status);
            buffer.Write(reason);
            this.Enqueue(NetIncomingMessage.From(NetIncomingMessageType.StatusChanged, connection, buffer));
        }

        /// <summary>Queues a log message of the library (one string).</summary>
        internal void Log(NetIncomingMessageType type, string text)
        {
            var buffer = new NetOutgoingMessage();
            buffer.Write(text);
            this.Enqueue(NetIncomingMessage.From(type, null, buffer));
        }
    }
}
