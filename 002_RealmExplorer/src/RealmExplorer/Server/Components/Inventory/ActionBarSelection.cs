/*
 * Component tracking which action-bar slot an entity has selected, along with the previously
 * selected slot and the slot the client asked for. NetworkSerialize sends only SelectedSlot, and
 * only to the owning client. NetworkUpdate stores the requested slot and sets IsDirty directly
 * only when it differs from the current selection. SelectedSlot itself is left unchanged there.
 */
using Artemis;
using Lidgren.Network;
using RealmExplorer.Components.Inventory;
using RealmExplorer.Network;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Components.Inventory
{
	public class ActionBarSelection : Component, RealmExplorer.Components.Inventory.IActionBarSelection, IPersistableComponent, INetworkComponent
    {

        /// <summary>
        /// Actor.NetworkUpdate reads this slot to find the item an action applies to.
        /// </summary>
        public byte SelectedSlot { get; set; }
        public byte PreviousSelectedSlot { get; set; }
        public byte RequestedSlot { get; set; }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            OutgoingMessage m = networkProcessor.CreateMessage(this, Entity.UniqueId);

            m.Message.Write(SelectedSlot);

            return m;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
            this.RequestedSlot = msg.ReadByte();

            // Asking for the current slot, for example 3 while 3 is selected, records the request
            // but sets no dirty flag.
            if (this.RequestedSlot == this.SelectedSlot)
            {
                return;
            }

            SetIsDirty(true);
        }

        public bool IsNetworkDirty { get; set; }

        public NetDeliveryMethod GetDeliveryMethod()
        {
            return NetDeliveryMethod.ReliableOrdered;
        }

        public int GetSequenceChannel()
        {
            // Sent on the craft-state channel, not the update-state channel the broadcast
            // components use.
            return (int)SequenceChannel.CraftState;
        }

        public OutgoingMessage.RecipientTargets GetRecipientTargets()
        {
            return OutgoingMessage.RecipientTargets.Self;
        }

        public OutgoingMessage.ExclusionTargets GetExclusionTargets()
        {
            return OutgoingMessage.ExclusionTargets.None;
        }

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentActionBarSelection;
        }
    }
}
