/*
 * Turns two kinds of player messages into terrain changes. Interactions with terrain objects are
 * packaged and handed to the world's TerrainObjectInteractionTracker, and batches of voxel edits
 * are applied through TerrainLayer.TerrainServer. Both require the sender's connection Tag to be a
 * Player whose entity has a Character component. After a voxel batch, every entity registered
 * under each edited block id is flagged as block-updated and dirty.
 */
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Network.Message;
using RealmExplorer.Server.Components.Environment;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Rpg.Interaction;
using TerrainEngine;
using System;
using RealmExplorer.Server.Components;
using RealmExplorer.Utilities;
namespace RealmExplorer.Server.Network.Messaging.Handlers
{
    public class TerrainHandler : MessageHandler
    {
        public TerrainHandler(INetworkProcessor networkProcessor, IEntityLayer entityLayer, ITerrainLayer terrainLayer) : base(networkProcessor, entityLayer, terrainLayer) { }

        /// <summary>
        /// Found lazily from the first entity holding this component, then kept for later messages.
        /// </summary>
        private TerrainObjectInteractionTracker TerrainObjectInteractionTracker
        { get; set; }

        [MessageHandler((byte)MessageHeaders.InteractTerrainObject, "Interact With Terrain Object")]
        public void InteractTerrainObject(NetIncomingMessage message)
        {
            if (TerrainObjectInteractionTracker == null)
            {
                var entity = EntityLayer.GetEntities(Artemis.Aspect.One(typeof(TerrainObjectInteractionTracker))).FirstOrDefault();

                // While no tracker entity exists, the interaction is dropped and the lookup is
                // retried on the next message.
                if (entity == null)
                {
                    return;
                }

                TerrainObjectInteractionTracker = EntityLayer.GetComponent<TerrainObjectInteractionTracker>(entity);
            }

            var player = message.SenderConnection.Tag as Player;

            if (player == null)
            {
                return;
            }

            var character = NetworkProcessor.EntityLayer.GetComponent<Character>(player.Entity);

            if (character == null)
            {
                return;
            }

            // The payload order is: target type byte, block id, voxel x, y and z as 32-bit ints,
            // hit flag, processor id byte.
            InteractionTargetType targetType = (InteractionTargetType)message.ReadByte();
            ushort blockId = message.ReadUInt16();
            var voxelX = message.ReadInt32();
            var voxelY = message.ReadInt32();
            var voxelZ = message.ReadInt32();
            var voxel = new global::VectorI3(voxelX, voxelY, voxelZ);
            var hit = message.ReadBoolean();
            var processorId = message.ReadByte();

            // Actor comes from the connection's Player, not from the payload.
            var interaction = new TerrainObjectInteraction
            {
                BlockId = blockId,
                Actor = player.Entity,
                Hit = hit,
                Voxel = voxel,
                TargetType = targetType,
                ProcessorId = processorId
            };

            TerrainObjectInteractionTracker.Interact(interaction);
        }

        [MessageHandler((byte)MessageHeaders.Terrain_Create, "Terrain")]
        public void Terrain_Create(NetIncomingMessage message)
        {
            var player = message.SenderConnection.Tag as Player;

            if (player == null)
            {
                return;
            }

            var character = NetworkProcessor.EntityLayer.GetComponent<Character>(player.Entity);

            if (character == null)
            {
                return;
            }

            // Collects the distinct block ids this packet touches, so the entities for each id are
            // flagged only once at the end.
            List<ushort> ids = new List<ushort>();

            TerrainOpcodes Opcode = (TerrainOpcodes)message.ReadByte();

            if (global::GeneralLog.DrawLogs)
            {
                global::GeneralLog.Log("Received Terrain Packet :" + Opcode);
            }

            switch (Opcode)
            {
                case TerrainOpcodes.SEND_VOXELS:
                    {
                        // Each voxel record is 14 bytes: four UInt16 values (id, x, y, z = 8
                        // bytes), one byte, one float (4 bytes) and a modification-type byte. The
                        // opcode byte is already read, so remaining bytes divided by 14 gives the
                        // record count. For example, 43 remaining bytes give 3 records, and the
                        // leftover byte is ignored.
                        int Count = (message.LengthBytes - message.PositionInBytes) / 14;

                        if (global::GeneralLog.DrawLogs)
                        {
                            global::GeneralLog.Log("Received Voxels :" + Count);
                        }

                        // The lock on ModifiedVoxels is held for the whole batch, so other code
                        // that locks that collection cannot interleave with this packet's edits.
                        lock (TerrainLayer.TerrainServer.ModifiedVoxels)
                            for (int i = 0; i < Count; i++)
                            {
                                ushort ID = message.ReadUInt16();

                                if (!ids.Contains(ID))
                                {
                                    ids.Add(ID);
                                }

                                // Arguments are evaluated left to right, so after the id the reads
                                // take x, y, z, a byte, a float and the modification type; the
                                // final 0 is passed as a constant.
                                TerrainLayer.TerrainServer.ModifyVoxel(player.TerrainObject, ID, message.ReadUInt16(), message.ReadUInt16(), message.ReadUInt16(), message.ReadByte(), message.ReadFloat(), (global::VoxelModificationType)message.ReadByte(), 0);
                            }


                        break;
                    }
            }

            // This runs for any opcode; for opcodes other than SEND_VOXELS, ids stays empty and
            // nothing is flagged.
            foreach (var id in ids)
            {
                foreach (var transform in TerrainLayer.GetEntities(id))
                {
                    transform.BlockUpdated = true;
                    transform.SetDirty();
                }
            }
        }
    }
}
