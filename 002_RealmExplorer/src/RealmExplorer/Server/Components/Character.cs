/*
 * Server-side character component that holds name, gender, definition id, subtype id and three
 * customization slots, each with its own style color, and serializes them for network broadcast.
 * NetworkSerialize writes the fields in a fixed order, and each color is preceded by its Used
 * flag, so the color data is written only when that flag is true. A reader must consume the fields
 * in exactly this order. SubTypeId, TemplateName and InteractTarget are not written to the
 * network. Incoming network updates are not applied; NetworkUpdate only logs a message.
 */
using System;
using RealmExplorer.Utilities;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using Lidgren.Network;

using RealmExplorer.Rpg.Characters;

using RealmExplorer.Rpg.Common;

using Artemis;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Items.Crafting;
using RealmExplorer.Server.Extensions;
using System.Xml.Serialization;

namespace RealmExplorer.Server.Components
{
    public class Character : Component, RealmExplorer.Components.ICharacter, INetworkComponent, IPersistableComponent
    {
		
        
        public string Name { get; set; }

        public Gender Gender { get; set; }

        public ushort CharacterDefinitionId { get; set; }

        public ushort SubTypeId { get; set; }

        // Head Pieces
        public byte Customization { get; set; }
        public StyleColor CustomizationColor { get; set; }
        public byte HairCustomization { get; set; }
        public StyleColor HairColor { get; set; }
        public byte FacialHairCustomization { get; set; }
        public StyleColor FacialHairColor { get; set; }

        /// <summary>
        /// Excluded from XML serialization, so the interaction target is not saved with the
        /// persisted component.
        /// </summary>
        [XmlIgnore]
        public Entity InteractTarget { get; set; }

		/// <summary>
		/// Starts with an empty name, no gender, zero ids, zero customization indices and default
		/// colors.
		/// </summary>
		public Character()
        {
			Name = String.Empty;
			Gender = Gender.None;
			CharacterDefinitionId = 0;
			SubTypeId = 0;
			
			Customization = 0;
		    CustomizationColor = StyleColor.Default;
		    HairCustomization = 0;
			HairColor = StyleColor.Default;
			FacialHairCustomization = 0;
			FacialHairColor = StyleColor.Default;
			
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

        /// <summary>
        /// Character state goes to every local recipient, with no exclusions.
        /// </summary>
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
            return MessageHeaders.ComponentCharacter;
        }

        public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
        {
            // write entity state
            OutgoingMessage message = networkProcessor.CreateMessage(this, Entity.UniqueId);

            // After the header that CreateMessage builds for the entity's unique id, the name
            // comes first, then gender narrowed to a byte, then the definition id.
            message.Message.Write(Name);
            message.Message.Write((byte)Gender);
            message.Message.Write(CharacterDefinitionId);

            // write customization 
            message.Message.Write(Customization);
            // Each slot is written as its index, then its Used flag, then the color data only when
            // the flag is true, so an unused hair color adds only the index and the flag.
            message.Message.Write(CustomizationColor.Used);
            if(CustomizationColor.Used) {
                CustomizationColor.WriteToNetwork(message.Message);
            }

            message.Message.Write(HairCustomization);
            message.Message.Write(HairColor.Used);
            if(HairColor.Used) {
                HairColor.WriteToNetwork(message.Message);
            }

            message.Message.Write(FacialHairCustomization);
            message.Message.Write(FacialHairColor.Used);
            if(FacialHairColor.Used) {
                FacialHairColor.WriteToNetwork(message.Message);
            }

            return message;
        }

        public void NetworkUpdate(NetIncomingMessage msg)
        {
            // The incoming message is never read, so client changes to the character have no
            // effect.
            Logger.Log("Character.NetworkUpdate() Not Implemented!");
            return;
        }

        public string TemplateName { get; set; }
    }
}
