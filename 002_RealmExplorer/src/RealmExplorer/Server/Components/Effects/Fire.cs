/*
 * Network-visible component that marks an entity as a fire effect. Its serialized message carries
 * only the header that CreateMessage builds for the entity's unique id, with no payload. Incoming
 * updates are ignored. It is delivered reliably and in order, on the update-state channel, to
 * every local recipient.
 */
#region Using Statements


using RealmExplorer.Utilities;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using Lidgren.Network;
using RealmExplorer.Network;

#endregion

namespace RealmExplorer.Server.Components.Effects
{
    /// <summary>
    /// Component denoting that an Entity is a 'fire'( aka smoldering, licking flames type fire )
    /// </summary>

    public class Fire : Component, RealmExplorer.Components.Effects.IFire, INetworkComponent, IPersistableComponent
    {
        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            // No fields are written after the header.
            OutgoingMessage message = networkProcessor.CreateMessage(this, Entity.UniqueId);
            return message;
        }

        /// <summary>
        /// Nothing is read from incoming messages.
        /// </summary>
        public void NetworkUpdate(NetIncomingMessage msg)
        {
            //Empty Method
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
            return MessageHeaders.ComponentFire;
        }
    }
}
