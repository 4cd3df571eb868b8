/*
 * Describes one outgoing network message: the Lidgren payload, its delivery method and sequence
 * channel, and the clients that receive it. Recipients chooses those clients and Exclusions
 * narrows them, with the Custom values using the two lists.
 */
using System.Collections.Generic;
using Lidgren.Network;

namespace RealmExplorer.Server.Network.Messaging
{
    public class OutgoingMessage
    {
        public enum RecipientTargets
        {
            Custom = 0,
            Self,
            EveryoneLocal,
            EveryoneGlobal
        }

        public enum ExclusionTargets
        {
            None = 0,
            Custom,
            Self
        }

        public ulong UniqueId { get; set; }
        public NetOutgoingMessage Message { get; set; }
        public NetDeliveryMethod DeliveryMethod { get; set; }
        public int SequenceChannel { get; set; }

        public RecipientTargets Recipients { get; set; }
        public ExclusionTargets Exclusions { get; set; }

        public List<INetworkClient> CustomRecipients { get; set; }
        public List<INetworkClient> CustomExclusions { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can AddRange clients straight away.
        /// </summary>
        public OutgoingMessage()
        {
            CustomRecipients = new List<INetworkClient>();
            CustomExclusions = new List<INetworkClient>();
        }
    }
}
