/*
 * Server-side item component holding an item's template name, display data, quantities and flags.
 * It is persisted and sent reliably to all local clients on sequence channel 2. Inventory reads
 * MaxQuantity, IconId, SlotType, Name and CanDrop from this class to describe slots, and those
 * fields are absent from this class's own message. Incoming item messages are ignored.
 */
using System.Collections.Generic;
using RealmExplorer.Components.Items;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using Lidgren.Network;
using RealmExplorer.Network;

using System.Xml.Serialization;


namespace RealmExplorer.Server.Components.Items
{
    public class Item : Component, RealmExplorer.Components.Items.IItem, INetworkComponent, IPersistableComponent
    {
        public string TemplateName { get; set; }

        public string Name { get; set; }

        public ushort IconId { get; set; }

        public ushort AppearanceId { get; set; }

        public float Quantity { get; set; }

        public float MaxQuantity { get; set; }

        public byte SlotType { get; set; }

        public byte AnimationSet { get; set; }

        public bool Stackable
        {
            // An item stacks only when more than one unit fits, so the default MaxQuantity of 1
            // makes a new item non-stackable.
            get { return MaxQuantity > 1; }
            
        }

        public bool CanAcquire { get; set; }

        public bool CanDrop { get; set; }

        public bool CanInteract { get; set; }

        public List<StyleKey> StyleKeys { get; set; }

        public Item()
        {
            Quantity = 1;
            MaxQuantity = 1;
            StyleKeys = new List<StyleKey>();
        }

        #region NETWORK INTERFACE
        
        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            var message = networkProcessor.CreateMessage(this, Entity.UniqueId);

            // Wire order is template name, name, appearance id, icon id, quantity, can-acquire
            // flag, then can-interact flag; a reader must take them in exactly this order.
            message.Message.Write(TemplateName);

            message.Message.Write(Name);

            message.Message.Write(AppearanceId);

            message.Message.Write(IconId);

            message.Message.Write(Quantity);

            message.Message.Write(CanAcquire);

            message.Message.Write(CanInteract);

            return message;
        }

        /// <summary>
        /// Nothing is read from incoming messages, so a client cannot change an item through this
        /// component.
        /// </summary>
        public void NetworkUpdate(NetIncomingMessage msg)
        {
        }

        public bool IsNetworkDirty { get; set; }

        public NetDeliveryMethod GetDeliveryMethod()
        {
            return NetDeliveryMethod.ReliableOrdered;
        }

        public int GetSequenceChannel()
        {
            return 2;
        }

        public OutgoingMessage.RecipientTargets GetRecipientTargets()
        {
            return OutgoingMessage.RecipientTargets.EveryoneLocal;
        }

        public OutgoingMessage.ExclusionTargets GetExclusionTargets()
        {
            return OutgoingMessage.ExclusionTargets.None;
        }
        
        #endregion

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentItem;
        }

        
    }
}
