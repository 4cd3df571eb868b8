/*
 * Component for a terrain tool that sends its tool settings to the owning client. When Enabled is
 * true, NetworkSerialize writes a byte count of property sets, then for each set its default power
 * and type, shape, a byte count of terrain powers each written as type and power, modify type,
 * range, and the acquire and consume flags. When Enabled is false, only the false flag is sent.
 * Incoming updates are ignored, and messages target only the owner.
 */
using System;
using System.Collections.Generic;
using Artemis;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Interaction;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems;
using RealmExplorer.Utilities;
using System.Xml.Serialization;

namespace RealmExplorer.Server.Components.Interactions
{
    /// <summary>
    /// Defines how a TerrainModifier behaves.
    /// </summary>
	public class TerrainModifier : Component, RealmExplorer.Components.Interactions.ITerrainModifier, RealmExplorer.Components.Interactions.ITerrainTool, IPersistableComponent, INetworkComponent
    {
        public List<TerrainToolProperties> TerrainToolProperties { get; set; }

        public bool Enabled { get; set; }
		

        public TerrainModifier()
        {
            // Starts empty, so an enabled tool with no settings sends the flag and a zero count.
            TerrainToolProperties = new List<TerrainToolProperties>();
        }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            OutgoingMessage m = networkProcessor.CreateMessage(this, Entity.UniqueId);

            m.Message.Write(Enabled);
            if(Enabled) {
                // Both counts are cast to a byte, so the reader sees the count modulo 256 (300
                // entries arrive as 44) while every entry is still written.
                m.Message.Write((byte)TerrainToolProperties.Count);
                foreach(TerrainToolProperties terrainToolProperties in TerrainToolProperties) {

                    m.Message.Write(terrainToolProperties.DefaultPower);
                    m.Message.Write(terrainToolProperties.DefaultType);
                    // Shape and, further down, ModifyType are written as single bytes.
                    m.Message.Write((byte)terrainToolProperties.Shape);

                    m.Message.Write((byte)terrainToolProperties.TerrainPowers.Count);
                    foreach(var power in terrainToolProperties.TerrainPowers) {
                        m.Message.Write(power.Type);
                        m.Message.Write(power.Power);
                    }

                    m.Message.Write((byte)terrainToolProperties.ModifyType);
                    m.Message.Write(terrainToolProperties.Range);

                    m.Message.Write(terrainToolProperties.AcquireOnUse);
                    m.Message.Write(terrainToolProperties.ConsumeOnUse);
                }
            }

            return m;
        }

        /// <summary>
        /// Incoming messages are ignored, so settings flow only from server to client.
        /// </summary>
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
            return OutgoingMessage.RecipientTargets.Self;
        }

        public OutgoingMessage.ExclusionTargets GetExclusionTargets()
        {
            return OutgoingMessage.ExclusionTargets.None;
        }

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentTerrainModifier;
        }
    }
}
