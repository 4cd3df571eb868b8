/*
 * Server-side inventory component that sends each occupied slot's item details to the owning
 * player and to any observer entities. NetworkSerialize turns the owner and observers into Player
 * recipients and finds each slot's item entity by Identity id. It then writes one record per slot,
 * with full item details only the first time a template appears in the message. NetworkUpdate
 * reads one client action into Action and marks the component dirty. That action holds a type, a
 * source slot, a target slot and, for splits only, a quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Artemis;
using Lidgren.Network;
using RealmExplorer.Components.Inventory;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Network;
using System.Xml.Serialization;


namespace RealmExplorer.Server.Components.Inventory
{
    public class Inventory : Component, RealmExplorer.Components.Inventory.IInventory, INetworkComponent, IPersistableComponent
    {
        public Inventory()
        {
            Action = new InventoryAction();
            Observers = new List<Entity>();
        }

        [XmlIgnore]
        public List<Entity> Observers { get; set; } 

        public InventoryAction Action { get; set; }

        public List<InventorySlot> InventorySlots { get; set; }

        public byte BaseFreeSlots { get; set; }

        public bool Initialized { get; set; }

        #region NETWORK INTERFACE

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
           
            // Add entity owner
            var entities = new List<INetworkClient> {EntityLayer.GetComponent<Player>(Entity)};

            // Add any observers.
            foreach (var entity in Observers)
                entities.Add(EntityLayer.GetComponent<Player>(entity));

            // GetComponent<Player> yields null for the owner or an observer that has no Player
            // component, so those entities are dropped and receive nothing.
            entities = entities.Where(r => r != null).ToList();

            // With no recipients left, no message is built and null is returned, so callers must
            // accept a null result.
            if (entities.Count == 0) return null;

            // Keyed by template id, so each template's details go out once per message. Example:
            // two slots holding template 5 both write their quantity and id 5, but only the first
            // also writes max quantity, icon, slot type, name and droppable flag. A reader must
            // reuse those details for the second slot.
            var itemOutgoingComponentsSent = new Dictionary<ushort, Items.Item>();

            var message = networkProcessor.CreateMessage(this, Entity.UniqueId);
          
            // Slots of type Nothing are filtered out before counting, so the count matches the
            // records that follow. The count is cast to a byte, so above 255 only its low eight
            // bits are written.
            var slots = InventorySlots.Where(s => s.SlotType != InventorySlotType.Nothing).ToList();
            
            // Total slots
            message.Message.Write((byte)slots.Count);
            foreach (var slot in slots)
            {
                // Write Slot Type
                message.Message.Write(slot.SlotType);

                // Write slot components
                if (slot.SlotType != InventorySlotType.Nothing)
                {
                    // Find the item.
                    var item = EntityLayer.GetEntities(Aspect.All(typeof(Identity), typeof(Items.Item))).
                        FirstOrDefault(e => EntityLayer.GetComponent<Identity>(e) != null && EntityLayer.GetComponent<Identity>(e).Id == slot.ItemId);

                    if (item == null)
                    {
                        // The slot type has already been written, so a missing item produces a
                        // short record: the type and a zero quantity, with no template id. The
                        // slot itself is cleared on the server.
                        slot.Clear();
                        message.Message.Write((float)0);
                    }
                    else
                    {
                        var itemComponent = item.GetComponent<Items.Item>();
                        // The template name is mapped to a numeric id, and that id goes on the
                        // wire in place of the name.
                        var templateId = EntityLayer.GetTemplateId(itemComponent.TemplateName);

                        // Write Quantity
                        message.Message.Write(itemComponent.Quantity);

                        // Write Item Name Id
                        message.Message.Write(templateId);

                        if (!itemOutgoingComponentsSent.ContainsKey(templateId))
                        {
                            itemOutgoingComponentsSent.Add(templateId, itemComponent);

                            // Write Max Quantity
                            message.Message.Write(itemComponent.MaxQuantity);

                            // Write Icon Id
                            message.Message.Write(itemComponent.IconId);

                            // Write Slot Type
                            message.Message.Write(itemComponent.SlotType);

                            // Write Name
                            message.Message.Write(itemComponent.Name);

                            // Write Display Droppable
                            message.Message.Write(itemComponent.CanDrop);
                        }

                    }
                }
            }

            // Recipients are attached here because GetRecipientTargets returns Custom.
            message.CustomRecipients.AddRange(entities);

            return message;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
            // Wire order is an action type byte, a source slot byte and a target slot byte. A
            // float quantity follows only for Split and SplitDrop; every other action sets
            // Quantity to 0.
            Action.ActionType = (InventoryActionType)msg.ReadByte();
            Action.SourceSlot = msg.ReadByte();
            Action.TargetSlot = msg.ReadByte();
            Action.Quantity = Action.ActionType == InventoryActionType.Split ||
                              Action.ActionType == InventoryActionType.SplitDrop
                                  ? msg.ReadFloat()
                                  : 0;

            SetIsDirty(true);
        }

        public bool IsNetworkDirty { get; set; }

        public NetDeliveryMethod GetDeliveryMethod()
        {
            return NetDeliveryMethod.ReliableOrdered;
        }

        public int GetSequenceChannel()
        {
            // Uses sequence channel 7, the same channel TerrainInventory uses.
            return 7;
        }

        public OutgoingMessage.RecipientTargets GetRecipientTargets()
        {
            return OutgoingMessage.RecipientTargets.Custom;
        }

        public OutgoingMessage.ExclusionTargets GetExclusionTargets()
        {
            return OutgoingMessage.ExclusionTargets.None;
        }

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentInventory;
        }

        #endregion
    }
}
