/*
 * Sends terrain events to one player over the network. Each send override builds a
 * reliable-ordered generic message on channel 3, addressed only to Plr. The message starts with a
 * one-byte tag (0 generating, 1 abort, 2 block, 3 allowed positions, 4 voxel modifications, 5
 * script), then the payload, and goes to the player's server network processor. Plr must be
 * assigned before any send method runs, because every send reads Plr.Server and adds Plr as the
 * recipient. CreateBlock appends the block's compressed voxels through WriteBlock.
 */
using System.Collections.Generic;
using System.Linq;
using RealmExplorer.Network;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Network;
using TerrainEngine;
using RealmExplorer.Server.Network.Messaging;
using System.IO;
using System;
using FrameWork;
using Lidgren.Network;
using RealmExplorer.Rpg.Items;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server
{
    public class NetworkTerrainObject : ITerrainObjectHandlers
    {
        /// <summary>
        /// The only recipient of every message built here; each send method dereferences it.
        /// </summary>
        public Player Plr;

        #region Write Block
        /// <summary>
        /// Write a block on a net connexion
        /// </summary>
        /// <param name="Block"></param>
        public static void WriteBlock(TerrainBlockServer Block,OutgoingMessage Message)
        {

            // s collects the compressed output, and zStream compresses into it at the level given
            // by the block's compression mode.
            using (MemoryStream s = new MemoryStream())
            {
                using (ZOutputStream zStream = new ZOutputStream(s, (int) Block.Information.CompressionMode))
                {
                    // Full flush makes each write push all pending compressed data through to s.
                    zStream.FlushMode = zlibConst.Z_FULL_FLUSH;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The voxels are first serialized uncompressed into ms, so the whole
                        // buffer can be handed to the compressor in one write.
                        using (BinaryWriter bw = new BinaryWriter(ms))
                        {
                            //Save...
                            Block.Voxels.SaveData(bw);
                            //Reset...
                            ms.Position = 0;
                            // Copies the serialized bytes from the rewound stream; without
                            // resetting Position the read would start at the end and return
                            // nothing.
                            byte[] buf = new byte[ms.Length];
                            ms.Read(buf, 0, buf.Length);
                            zStream.Write(buf, 0, buf.Length);
                        }
                    }
                }
                // This runs after zStream's using block has ended, so s is read only once the
                // compressor has been disposed.
                s.Flush();
                // The compressed voxel bytes are the last field of the block message, after the
                // tag, position and UID that CreateBlock writes.
                Message.Message.Write(s.ToArray());
            }

        }
        #endregion

        public override void Init(TerrainObjectServer Owner)
        {
            // Only logs; Owner is not stored here.
            GeneralLog.Log("Initing Handlers :");



        }
        public override void SendGeneratingBlock(VectorI3 Position, float Pct)
        {
            GeneralLog.Log("Send Generating :" + Position);

            // Custom recipients with no exclusions means only the players added to
            // CustomRecipients receive it; the other send methods use the same settings.
            OutgoingMessage message = Plr.Server.NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered,
                                                                            3,
                                                                            OutgoingMessage.RecipientTargets.Custom,
                                                                            OutgoingMessage.ExclusionTargets.None,
                                                                            MessageHeaders.GenericMessage);

            // Tag 0 marks a block being generated; only the position follows, and Pct is not sent.
            message.Message.Write((byte)0);
            message.Message.Write(Position.x);
            message.Message.Write(Position.y);
            message.Message.Write(Position.z);
            message.CustomRecipients.Add(Plr);
            Plr.Server.NetworkProcessor.SendMessage(message, true);

        }
        public override void SendGeneratingAbord(VectorI3 Position)
        {
            OutgoingMessage message = Plr.Server.NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered,
                                                                            3,
                                                                            OutgoingMessage.RecipientTargets.Custom,
                                                                            OutgoingMessage.ExclusionTargets.None,
                                                                            MessageHeaders.GenericMessage);

            // Tag 1 marks an aborted generation, with the same position layout as tag 0.
            message.Message.Write((byte) 1);
            message.Message.Write(Position.x);
            message.Message.Write(Position.y);
            message.Message.Write(Position.z);
            message.CustomRecipients.Add(Plr);
            Plr.Server.NetworkProcessor.SendMessage(message, true);
        }

        public override void CreateBlock(TerrainBlockServer Block)
        {
            try
            {
                GeneralLog.Log("Sending Block : " + Block.LocalPosition + Block.Voxels.UID + " TO " + Plr.IpAddress);

                OutgoingMessage message = Plr.Server.NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered,
                                                                                3,
                                                                                OutgoingMessage.RecipientTargets.Custom,
                                                                                OutgoingMessage.ExclusionTargets.None,
                                                                                MessageHeaders.GenericMessage);

                // Tag 2 layout: local x, y, z, block UID, then the compressed voxel data from
                // WriteBlock.
                message.Message.Write((byte)2);
                message.Message.Write(Block.LocalPosition.x);
                message.Message.Write(Block.LocalPosition.y);
                message.Message.Write(Block.LocalPosition.z);
                message.Message.Write(Block.UID); 

                WriteBlock(Block, message);

                message.CustomRecipients.Add(Plr);
                Plr.Server.NetworkProcessor.SendMessage(message, true);
            }
            catch (Exception e)
            {
                // Any exception while building or sending is logged and swallowed, so that block
                // is simply not sent to this player.
                GeneralLog.LogException(e);
            }

        }

        public override void SendAllowedBlocks(List<VectorI3> Positions)
        {
            OutgoingMessage message = Plr.Server.NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered,
                                                                         3,
                                                                         OutgoingMessage.RecipientTargets.Custom,
                                                                         OutgoingMessage.ExclusionTargets.None,
                                                                         MessageHeaders.GenericMessage);

            message.Message.Write((byte)3);
            // The count comes before the positions so the receiver knows how many x, y, z triples
            // follow; an empty list sends just the tag and a zero count.
            message.Message.Write((ushort)Positions.Count);
            foreach (VectorI3 Pos in Positions)
            {
                message.Message.Write(Pos.x);
                message.Message.Write(Pos.y);
                message.Message.Write(Pos.z);
            }
  
            message.CustomRecipients.Add(Plr);
            Plr.Server.NetworkProcessor.SendMessage(message, true);
        }

        //Apply some modification on targeted voxels, resulting from a scripted object
        public override void SendModifiedVoxels(List<ServerVoxelModification> Voxels)
        {
            GeneralLog.Log("Send Modified Voxels :" + Voxels.Count);

            OutgoingMessage message = Plr.Server.NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered,
                                                                         3,
                                                                         OutgoingMessage.RecipientTargets.Custom,
                                                                         OutgoingMessage.ExclusionTargets.None,
                                                                         MessageHeaders.GenericMessage);

            // Tag 4: a count, then one fixed-order record per modification.
            message.Message.Write((byte)4);
            message.Message.Write((ushort)Voxels.Count);
            foreach (ServerVoxelModification U in Voxels)
            {
                message.Message.Write(U.UID);
                message.Message.Write(U.ProcessorID);
                message.Message.Write(U.x);
                message.Message.Write(U.y);
                message.Message.Write(U.z);
                message.Message.Write(U.Type);
                message.Message.Write(U.Volume);
                // ModType is narrowed to a single byte on the wire.
                message.Message.Write((byte)U.ModType);
                message.Message.Write(U.TObject);
            }

            message.CustomRecipients.Add(Plr);
            Plr.Server.NetworkProcessor.SendMessage(message, true);
        }



        public override void SendScript(byte ProcessorID, ushort x, ushort y, ushort z, string ScriptName, byte Active)
        {
            GeneralLog.Log("Send Script " + ProcessorID + "," + ScriptName + ",Active:" + Active);

            OutgoingMessage message = Plr.Server.NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered,
                                                                         3,
                                                                         OutgoingMessage.RecipientTargets.Custom,
                                                                         OutgoingMessage.ExclusionTargets.None,
                                                                         MessageHeaders.GenericMessage);

            // Tag 5 layout: processor id, x, y, z, script name, then the active flag.
            message.Message.Write((byte)5);
            message.Message.Write(ProcessorID);
            message.Message.Write(x);
            message.Message.Write(y);
            message.Message.Write(z);
            message.Message.Write(ScriptName);
            message.Message.Write(Active);
            message.CustomRecipients.Add(Plr);
            Plr.Server.NetworkProcessor.SendMessage(message, true);
        }


        /// <summary>
        /// Left empty, as are the two range hooks below, so these events send nothing to the
        /// player.
        /// </summary>
        public override void SendMeTo(TerrainObjectServer Object)
        {


        }
        public override void OnAddObjectInRange(TerrainObjectServer Object)
        {

        }
        public override void OnRemoveObjectInRange(TerrainObjectServer Object)
        {
 

        }
    }
}
