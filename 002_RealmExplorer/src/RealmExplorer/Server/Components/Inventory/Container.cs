/*
 * Server-side container component that reports two flags to clients: whether it is open and
 * whether it holds items. NetworkSerialize writes IsOpen and then ContainsItems after the message
 * created for this entity, so a reader must take them in that order. The interface methods send
 * the message reliable and ordered on sequence channel 2 to all local recipients, with no one
 * excluded. Actions starts as an empty list, and it is excluded from XML serialization, as are
 * both flags.
 */
using System.Collections.Generic;
using RealmExplorer.Components.Inventory;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Network;
using System.Xml.Serialization;


namespace RealmExplorer.Server.Components.Inventory
{
    public class Container : Component, RealmExplorer.Components.Inventory.IContainer, INetworkComponent, IPersistableComponent
    {
         
        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            var message = networkProcessor.CreateMessage(this, Entity.UniqueId);

            // Is open flag
            message.Message.Write(IsOpen);

            // Contains Items Flag
            message.Message.Write(ContainsItems);

            return message;
        }

        /// <summary>
        /// Incoming container messages are ignored: nothing is read from msg, and the component is
        /// not marked dirty.
        /// </summary>
        public void NetworkUpdate(Lidgren.Network.NetIncomingMessage msg)
        {
            
        }

        [XmlIgnore]
        public List<ContainerAction> Actions { get; private set; }

        public Container()
        {
            Actions = new List<ContainerAction>();
        }

        #region NETWORK INTERFACE

        public bool IsNetworkDirty { get; set; }

        public Lidgren.Network.NetDeliveryMethod GetDeliveryMethod()
        {
            return Lidgren.Network.NetDeliveryMethod.ReliableOrdered;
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

        public MessageHeaders GetMessageHeader()
        {
            return MessageHeaders.ComponentContainer;
        }

        [XmlIgnore]
        public bool IsOpen { get; set; }

        [XmlIgnore]
        public bool ContainsItems { get; set; }

        #endregion
    }
}
