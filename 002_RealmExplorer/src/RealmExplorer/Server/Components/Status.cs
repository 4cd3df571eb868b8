/*
 * Holds a character's status levels and its movement and condition values. It is persisted and
 * sent reliably to all local clients on sequence channel 2. NetworkSerialize writes a level count
 * and then each level's current value, max, color, name and public flag. After the levels come
 * walk speed, run speed, animation set, and the injured, dead and immobilized flags. Incoming
 * status messages are only logged and change nothing; GetStatusLevel finds a level by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using RealmExplorer.Utilities;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Network;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Network;
using System.Xml.Serialization;
using RealmExplorer.Components;


namespace RealmExplorer.Server.Components
{
    public class Status : Component, RealmExplorer.Components.IStatus, INetworkComponent, IPersistableComponent
    {
        public Status()
        {
            StatusLevels = new List<StatusLevel>();
        }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            var message = networkProcessor.CreateMessage(this, Entity.UniqueId);

           
            // The count is cast to a byte, so with more than 255 levels only the low eight bits go
            // out, while every level is still written.
            message.Message.Write((byte)StatusLevels.Count);
            foreach (var s in StatusLevels)
            {
                message.Message.Write(s.Current);
                message.Message.Write(s.Max);
                message.Message.Write(s.Color);
                message.Message.Write(s.Name);
		        message.Message.Write(s.Public);
            }

            // Only the current WalkSpeed and RunSpeed are sent; BaseWalkSpeed and BaseRunSpeed
            // never leave the server.
            message.Message.Write(WalkSpeed);
            message.Message.Write(RunSpeed);
            message.Message.Write(AnimationSet);
            message.Message.Write(Injured);
            message.Message.Write(Dead);
            message.Message.Write(Immobilized);

            return message;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
            Logger.Log("Status.NetworkUpdate() Not Implemented!");
        }

        public StatusLevel GetStatusLevel(string name)
        {
            // Matching is exact and case-sensitive. With duplicate names the first level wins, and
            // null is returned when no name matches.
            return StatusLevels.FirstOrDefault(l => l.Name == name);
        }

        public List<StatusLevel> StatusLevels { get; set; }

        public bool Injured { get; set; }

        public float WalkSpeed { get; set; }

        public float RunSpeed { get; set; }

        public float BaseWalkSpeed { get; set; }

        public float BaseRunSpeed { get; set; }

        public byte AnimationSet { get; set; }

        public bool Dead { get; set; }

        public bool Immobilized { get; set; }

        #region NETWORK INTERFACE

        public bool IsNetworkDirty { get; set; }

        public Lidgren.Network.NetDeliveryMethod GetDeliveryMethod()
        {
            return Lidgren.Network.NetDeliveryMethod.ReliableOrdered;
        }

        public int GetSequenceChannel()
        {
            // Sequence channel 2 is shared with Container, Item and Movement in these files.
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

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentStatus;
        }

        #endregion
    }
}
