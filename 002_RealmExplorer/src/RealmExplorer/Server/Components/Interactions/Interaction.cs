/*
 * Component on an interactable entity that collects the actors interacting with it and broadcasts
 * its interaction type. Interact adds each actor once and flags the component dirty through the
 * entity layer; a repeat from an actor already in the list is dropped. Only the interaction type
 * byte is serialized. The actor list is excluded from XML and is not sent. Incoming updates are
 * ignored.
 */
using System.Collections.Generic;
using Artemis;
using Artemis.Attributes;
using Artemis.Interface;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Interaction;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems;
using RealmExplorer.Utilities;
using System.Xml.Serialization;

namespace RealmExplorer.Server.Components.Interactions
{
    public sealed class Interaction : Component, RealmExplorer.Components.Interactions.IInteraction, INetworkComponent, IPersistableComponent
    {
        /// <summary>
        /// Filled only through Interact; the private setter keeps the list instance fixed after
        /// construction.
        /// </summary>
        [XmlIgnore]
        public List<Entity> Actors { get; private set; }

        public InteractionType InteractionType { get; set; }

        public Interaction()
        {
            Actors = new List<Entity>();
        }

        public void Interact(Entity actor)
        {
            // Ignore any interactions from the same Actor until it's been 'Acted' on
            if (Actors.Contains(actor))
            {
                return;
            }

            // Reached only for actors not yet listed, so two calls with the same actor dirty the
            // component once.
            SetDirty();
            Actors.Add(actor);
        }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            OutgoingMessage m = networkProcessor.CreateMessage(this, Entity.UniqueId);

            m.Message.Write((byte)InteractionType);

            return m;
        }

        /// <summary>
        /// Incoming messages are ignored.
        /// </summary>
        public void NetworkUpdate(NetIncomingMessage msg)
        {
            // Empty method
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
            return OutgoingMessage.RecipientTargets.EveryoneLocal;
        }

        public OutgoingMessage.ExclusionTargets GetExclusionTargets()
        {
            return OutgoingMessage.ExclusionTargets.None;
        }

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentInteraction;
        }
    }
}
