/*
 * Keeps a float amount for each terrain type, indexed by a byte type, and syncs these amounts to
 * the entity's own client only (Self). Consume, Acquire and GetAvailable read and change the
 * array. NetworkUpdate stores a client's request in Action (action type, terrain type and volume,
 * in that wire order) and marks the component dirty. NetworkSerialize writes back the first 32
 * amounts.
 */
using System;
using RealmExplorer.Components.Inventory;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Network;
using System.Xml.Serialization;




namespace RealmExplorer.Server.Components.Inventory
{
    public class TerrainInventory : Component, RealmExplorer.Components.Inventory.ITerrainInventory, INetworkComponent, IPersistableComponent
    {
        public TerrainInventory()
        {
            // 256 entries cover every byte value, so while this array is kept, any byte type
            // indexes it without a range error.
            AvailableTerrain = new float[256];
            Action = new TerrainInventoryAction();
        }

        public float[] AvailableTerrain { get; set; }

        public TerrainInventoryAction Action { get; set; }

        #region NETWORK INTERFACE

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            var message = networkProcessor.CreateMessage(this, Entity.UniqueId);
            // Only types 0 to 31 are sent, as 32 floats in index order; amounts for types 32 and
            // above stay on the server.
            for (int i = 0; i < 32; ++i)
            {
                // Write terrain remaining volume.
                message.Message.Write(AvailableTerrain[i]);
            }

            return message;
        }

        public void NetworkUpdate(Lidgren.Network.NetIncomingMessage msg)
        {
            Action.ActionType = (TerrainInventoryActionType)msg.ReadByte();
            Action.TerrainType = msg.ReadByte();
            Action.Volume = msg.ReadFloat();

            SetIsDirty(true);
        }

        public bool IsNetworkDirty { get; set; }

        public Lidgren.Network.NetDeliveryMethod GetDeliveryMethod()
        {
            return Lidgren.Network.NetDeliveryMethod.ReliableOrdered;
        }

        public int GetSequenceChannel()
        {
            return 7;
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
            return MessageHeaders.ComponentTerrainInventory;
        }

        #endregion

        /// <summary>
        /// Returns the amount actually removed, capped at what is stored. Example: with 3.5 stored,
        /// Consume(type, 5) sets the amount to 0 and returns 3.5, while Consume(type, 2) leaves 1.5
        /// and returns 2.
        /// </summary>
        public float Consume(byte type, float amount)
        {
            if (AvailableTerrain[type] >= amount)
            {
                AvailableTerrain[type] -= amount;
                 return amount;
            }
            else
            {
                amount = AvailableTerrain[type];
                AvailableTerrain[type] = 0;
                return amount;
            }
        }

        public void Acquire(byte type, float amount)
        {
            // Adds with no upper limit.
            AvailableTerrain[type] += amount;
        }

        public float GetAvailable(byte type)
        {
            return AvailableTerrain[type];
        }
    }
}
