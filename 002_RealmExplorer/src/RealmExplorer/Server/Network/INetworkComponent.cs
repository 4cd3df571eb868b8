using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server.Network
{
    /// <summary>
    /// A component with its own wire form: how, to whom and under which header it is sent, and how
    /// a client's update of it is read.
    /// </summary>
    public interface INetworkComponent
    {
        /// <summary>
        /// True while the component waits in the send queue.
        /// </summary>
        bool IsNetworkDirty { get; set; }

        NetDeliveryMethod GetDeliveryMethod();
        int GetSequenceChannel();
        OutgoingMessage.RecipientTargets GetRecipientTargets();
        OutgoingMessage.ExclusionTargets GetExclusionTargets();
        MessageHeaders GetMessageHeader();

        /// <summary>
        /// Builds the message to send, or null to send nothing.
        /// </summary>
        OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor);

        void NetworkUpdate(NetIncomingMessage message);
    }
}
