/*
 * Component holding a Y-axis Euler rotation for an entity and registered for network sync. Its
 * serialized message has only the header that CreateMessage builds for the entity's unique id;
 * RotationEulerY itself is not written. Incoming updates are ignored. It goes reliably and in
 * order, on the update-state channel, to every local recipient.
 */
#region Using Statements


using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Network;
using RealmExplorer.Network;
using RealmExplorer.Utilities;
using Lidgren.Network;

using Artemis;

#endregion

namespace RealmExplorer.Server.Components.Interactions
{
    public class Rotatable : Component, RealmExplorer.Components.Interactions.IRotatable, IPersistableComponent, INetworkComponent
    {
        /// <summary>
        /// NetworkSerialize does not write this value, so clients do not receive it from this
        /// component.
        /// </summary>
        public float RotationEulerY { get; set; }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            OutgoingMessage m = networkProcessor.CreateMessage(this, Entity.UniqueId);
            return m;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
            return;
        }

        public bool IsNetworkDirty { get; set; }

        public NetDeliveryMethod GetDeliveryMethod()
        {
            return NetDeliveryMethod.ReliableOrdered;
        }

        public int GetSequenceChannel()
        {
            return (int)SequenceChannel.UpdateState;
        }

        public OutgoingMessage.RecipientTargets GetRecipientTargets()
        {
            return OutgoingMessage.RecipientTargets.EveryoneLocal;
        }

        public OutgoingMessage.ExclusionTargets GetExclusionTargets()
        {
            return OutgoingMessage.ExclusionTargets.None;
        }

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentRotatable;
        }
    }
}
