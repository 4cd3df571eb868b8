// Stand-in for the Lidgren.Network library, written for this project: outgoing and incoming messages.
namespace Lidgren.Network
{
    /// <summary>A message being written; made by <see cref="NetPeer.CreateMessage"/>, sent by <see cref="NetPeer.SendMessage(NetOutgoingMessage, NetConnection, NetDeliveryMethod, int)"/>.</summary>
    public class NetOutgoingMessage : NetBuffer
    {
        internal NetOutgoingMessage() : base(new byte[16], 0)
        {
        }
    }

    /// <summary>A message taken from <see cref="NetPeer.ReadMessage"/>, or a connection's hail message.</summary>
    public class NetIncomingMessage : NetBuffer
    {
        internal NetIncomingMessage(NetIncomingMessageType messageType, NetConnection senderConnection, byte[] data, int lengthBits)
            : base(data, lengthBits)
        {
            this.MessageType = messageType;
            this.SenderConnection = senderConnection;
        }

        public NetIncomingMessageType MessageType { get; private set; }

        /// <summary>The connection the message came over (null for the library's own log messages).</summary>
        public NetConnection SenderConnection { get; private set; }

        /// <summary>Makes an incoming message holding what <paramref name="buffer"/> holds.</summary>
        internal static NetIncomingMessage From(NetIncomingMessageType messageType, NetConnection senderConnection, NetBuffer buffer)
        {
            return new NetIncomingMessage(messageType, senderConnection, buffer.Data, buffer.LengthBits);
        }

        public override string ToString()
        {
            return "[NetIncomingMessage " + this.MessageType + ", " + this.LengthBytes + " bytes]";
        }
    }
}
