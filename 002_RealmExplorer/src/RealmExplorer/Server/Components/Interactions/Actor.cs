/*
 * Component for an entity that can act on others. It broadcasts its interaction settings and turns
 * client input into an Action on the item in the currently selected slot. NetworkSerialize writes
 * Enabled and, only when it is true, the range and delay values plus ShowItem, followed by the
 * appearance id when ShowItem is set. NetworkUpdate finds the entity's Inventory,
 * ActionBarSelection and selected item, reuses or adds that item's Action, then reads a
 * target-type byte and the payload that type carries. A missing piece returns early.
 */
using System;
using System.Xml.Serialization;
using Artemis;
using Artemis.Attributes;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems;
using RealmExplorer.Utilities;
using RealmExplorer.Rpg.Interaction;
using UnityEngine;

namespace RealmExplorer.Server.Components.Interactions
{
    /// <summary>
    /// An Actor is an entity that can interact with other entities in the realm.
    /// This can be a character in the game world, or any item or non-playable entity 
    /// that is interacted with.
    /// </summary>
	public class Actor : Component, RealmExplorer.Components.Interactions.IActor, RealmExplorer.Components.Interactions.IActable, IPersistableComponent, INetworkComponent
    {
        public float Range { get; set; }
        public float DelayBetweenActs { get; set; }
        public float ActionCommitDelay { get; set; }
        public bool Enabled { get; set; }
        public bool ShowItem { get; set; }
        public ushort AppearanceId { get; set; }
		

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            OutgoingMessage m = networkProcessor.CreateMessage(this, Entity.UniqueId);

            m.Message.Write(Enabled);
            // A disabled actor sends only the false flag, so a reader must stop after it.
            if(Enabled) {

                m.Message.Write(Range);
                m.Message.Write(DelayBetweenActs);
                m.Message.Write(ActionCommitDelay);

                m.Message.Write(ShowItem);
                if(ShowItem) {
                    m.Message.Write(AppearanceId);
                }
            }
            return m;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
            // The inventory, selection and item checks all return before any message bytes are
            // read, so no Action is created or changed when one is missing.
            Inventory.Inventory inventory = EntityLayer.GetComponent<Inventory.Inventory>(this.Entity);
            if(inventory == null) {
                return;
            }

            ActionBarSelection actionBarSelection = EntityLayer.GetComponent<ActionBarSelection>(this.Entity);
            if(actionBarSelection == null) {
                return;
            }

            InventoryProcessor inventoryProcessor = EntityLayer.GetSystem<InventoryProcessor>();
            Artemis.Entity item = inventoryProcessor.GetItemEntityInSlot(inventory, actionBarSelection.SelectedSlot);
            if(item == null) {
                return;
            }

            // An existing Action is reused, so Target, Position or TerrainObjectInteraction from
            // an earlier request stay unless this message overwrites them.
            Action action = EntityLayer.GetComponent<Action>(item);
            if(action == null) {
                action = EntityLayer.AddComponent<Action>(item, new Action());
            }

            action.User = this.Entity;

            var targetType = (InteractionTargetType)msg.ReadByte();
            action.TargetType = targetType;

            // Payload by type: Actor sends a ulong entity id; terrain types send a block id, chunk
            // and local block bytes and a processor id; Position and unknown types send three
            // floats; None and Entity send nothing.
            switch (targetType) {
                case InteractionTargetType.None:
                    // Returns before SetDirty, although User and TargetType have already been
                    // stored.
                    return;
                case InteractionTargetType.Actor:
					
					ulong targetEntityUniqueId = msg.ReadUInt64();
					// An id of zero, or an id that no entity has, returns without marking the
					// Action dirty.
					if(targetEntityUniqueId == 0) {
						return;
					}
					
					Artemis.Entity target = EntityLayer.GetEntity(targetEntityUniqueId);
					if(target == null) {
						return;
					}
					
                    action.Target = target;
                    break;
                case InteractionTargetType.TerrainObject:
                case InteractionTargetType.TerrainObjectSurface: {
                        ushort blockId = msg.ReadUInt16();
                        byte chunkX = msg.ReadByte();
                        byte chunkY = msg.ReadByte();
                        byte chunkZ = msg.ReadByte();
                        byte blockX = msg.ReadByte();
                        byte blockY = msg.ReadByte();
                        byte blockZ = msg.ReadByte();

						// Each world voxel axis is chunk index * Chunk.SIZE + local offset; if
						// Chunk.SIZE were 16, chunk 2 with block 5 would give 37.
						VectorI3 blockVoxel = new VectorI3(chunkX*Chunk.SIZE + blockX,
                            chunkY*Chunk.SIZE + blockY,
                            chunkZ*Chunk.SIZE + blockZ); 
						
						byte processorId = msg.ReadByte();
						
						// Hit is set true, and Actor is this entity, not the item.
						action.TerrainObjectInteraction = new TerrainObjectInteraction {
							BlockId = blockId,
							Actor = this.Entity,
							Hit = true,
							Voxel = blockVoxel,
							TargetType = targetType,
							ProcessorId = processorId
						};
					}                    
                    break;
                case InteractionTargetType.Position:
                // Because default shares this branch, any unrecognized type byte is read as three
                // floats.
                default:
                    action.Position = new Vector3(msg.ReadFloat(), msg.ReadFloat(), msg.ReadFloat());
                    break;
                // Entity reads no payload and changes nothing beyond User and TargetType, yet
                // still reaches SetDirty.
                case InteractionTargetType.Entity:
                    break;
            }
            // Marks the item's Action dirty through the entity layer, not this Actor.
            action.SetDirty();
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
            return MessageHeaders.ComponentActor;
        }
    }
}
