// Stand-in for the Lidgren.Network library, written for this project: the enums the server and the admin client switch on.
namespace Lidgren.Network
{
    /// <summary>How a message is to be delivered. Over the stand-in's TCP connections every method arrives, in order.</summary>
    public enum NetDeliveryMethod
    {
        UnreliableSequenced,
        ReliableUnordered,
        ReliableSequenced,
        ReliableOrdered
    }

    /// <summary>What an incoming message carries.</summary>
    public enum NetIncomingMessageType
    {
        /// <summary>Application data sent by the remote peer.</summary>
        Data,
        /// <summary>A connection changed status: byte <see cref="NetConnectionStatus"/>, then string reason.</summary>
        StatusChanged,
        /// <summary>Log text from the library (one string).</summary>
        VerboseDebugMessage,
        DebugMessage,
        WarningMessage,
        ErrorMessage
    }

    /// <summary>Life of a connection.</summary>
    public enum NetConnectionStatus
    {
        None,
        InitiatedConnect,
        Connected,
        Disconnecting,
        Disconnected
    }
}
