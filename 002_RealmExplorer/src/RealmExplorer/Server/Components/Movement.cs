/*
 * Holds a character's movement input and motion state and relays it between a client and the other
 * clients. NetworkUpdate overwrites all fifteen state fields from a client message and marks the
 * component dirty. NetworkSerialize writes the same fields in the same order to all local clients.
 * The entity's own client is excluded unless ForceNetworkSync is set, and the next serialization
 * clears that flag. Every field carries XmlIgnore, so none of this state is part of XML
 * serialization.
 */
using RealmExplorer.Components;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Network;
using System.Xml.Serialization;
using Lidgren.Network;


namespace RealmExplorer.Server.Components
{
    public class Movement : Component, RealmExplorer.Components.IMovement, INetworkComponent, IPersistableComponent
    {
        [XmlIgnore]
        public bool Forward { get; set; }

        [XmlIgnore]
        public bool Backward { get; set; }

        [XmlIgnore]
        public bool Left { get; set; }

        [XmlIgnore]
        public bool Right { get; set; }

        [XmlIgnore]
        public bool Walk { get; set; }

        [XmlIgnore]
        public bool Jump { get; set; }

        [XmlIgnore]
        public bool PrimaryAction { get; set; }

        [XmlIgnore]
        public bool SecondaryAction { get; set; }

        /// <summary>
        /// Rotation is the only float in the message; every other field is a single boolean.
        /// </summary>
        [XmlIgnore]
        public float Rotation { get; set; }

        [XmlIgnore]
        public bool Submerged { get; set; }

        [XmlIgnore]
        public bool Swimming { get; set; }

        [XmlIgnore]
        public bool Grounded { get; set; }

        [XmlIgnore]
        public bool Landed { get; set; }

        [XmlIgnore]
        public bool Jumped { get; set; }

        [XmlIgnore]
        public bool Falling { get; set; }

        [XmlIgnore]
        public bool IsNetworkDirty { get; set; }

        [XmlIgnore]
        public bool ForceNetworkSync { get; set; }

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
            // While ForceNetworkSync is true, the entity's own client also receives the update;
            // otherwise Self is excluded, since that client sent the values.
            return ForceNetworkSync ? OutgoingMessage.ExclusionTargets.None : OutgoingMessage.ExclusionTargets.Self;
        }

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentMovement;
        }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            var message = networkProcessor.CreateMessage(this, Entity.UniqueId);
            // Fields are written in a different order from their declarations: Swimming goes
            // before Submerged. NetworkUpdate reads in this same order, so the two methods must
            // change together.
            message.Message.Write(Forward);
            message.Message.Write(Backward);
            message.Message.Write(Left);
            message.Message.Write(Right);
            message.Message.Write(Walk);
            message.Message.Write(Jump);
            message.Message.Write(PrimaryAction);
            message.Message.Write(SecondaryAction);
            message.Message.Write(Rotation);
            message.Message.Write(Swimming);
            message.Message.Write(Submerged);
            message.Message.Write(Grounded);
            message.Message.Write(Landed);
            message.Message.Write(Jumped);
            message.Message.Write(Falling);

            // A forced sync covers only one message. GetExclusionTargets returns None only while
            // the flag is set, so it must be queried before this call clears the flag.
            ForceNetworkSync = false;
            return message;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
            // Every field is replaced on each update. There is no partial update, so the client
            // must send the full set in the order NetworkSerialize writes it.
            Forward = msg.ReadBoolean();
            Backward = msg.ReadBoolean();
            Left = msg.ReadBoolean();
            Right = msg.ReadBoolean();
            Walk = msg.ReadBoolean();
            Jump = msg.ReadBoolean();
            PrimaryAction = msg.ReadBoolean();
            SecondaryAction = msg.ReadBoolean();
            Rotation = msg.ReadFloat();
            Swimming = msg.ReadBoolean();
            Submerged = msg.ReadBoolean();
            Grounded = msg.ReadBoolean();
            Landed = msg.ReadBoolean();
            Jumped = msg.ReadBoolean();
            Falling = msg.ReadBoolean();

            // The component is marked dirty only after all fifteen fields have been read.
            SetIsDirty(true);
        }
    }
}
