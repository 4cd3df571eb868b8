/*
 * Builds the message that tells nearby clients how a player character looks: its character
 * definition, gender, colored style keys and mounted items. NetworkSerialize reads the Character
 * component from the same entity and produces nothing for entities without one. The Get* methods
 * route the message reliably and in order on the component-data channel to every local recipient,
 * the owner included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Artemis;
using Lidgren.Network;
using RealmExplorer.Components;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Components
{
	public class Style : Component, IStyle, INetworkComponent, IPersistableComponent
	{
		public List<StyleKey> StyleKeys { get; set; }
		public List<MountedItem> MountedItems { get; set; }
		public bool IsNetworkDirty { get; set; }

		public NetDeliveryMethod GetDeliveryMethod()
		{
			return NetDeliveryMethod.ReliableOrdered;
		}

		public int GetSequenceChannel()
		{
			return (int) NetworkChannels.ComponentData;
		}

		public RealmExplorer.Server.Network.Messaging.OutgoingMessage.RecipientTargets GetRecipientTargets()
		{
			return RealmExplorer.Server.Network.Messaging.OutgoingMessage.RecipientTargets.EveryoneLocal;
		}

		public RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets GetExclusionTargets()
		{
			return RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets.None;
		}

		public MessageHeaders GetMessageHeader()
		{
			return MessageHeaders.ComponentStyle;
		}

		public Style()
		{
			StyleKeys = new List<StyleKey>();
			MountedItems = new List<MountedItem>();
		}
		
		public RealmExplorer.Server.Network.Messaging.OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
		{
			var character = Entity.GetComponent<Character>();

			// A null result means no Style message is produced for this entity at all.
			if (character == null)
			{
				//This is a Non-Player Character
				return null;
			}

			// Keys of zero or below are dropped, so only these entries are counted and written.
			List<StyleKey> mappedStyles =
				this.StyleKeys.Where(s => s.Key > 0).ToList();
			OutgoingMessage retMessage = networkProcessor.CreateMessage(this, Entity.UniqueId);

			retMessage.Message.Write(character.CharacterDefinitionId);
			retMessage.Message.Write((byte)character.Gender);
			
            // Counts go out as a single byte, so the reader sees the count modulo 256: 300 entries
            // would be announced as 44 while all 300 are still written.
            retMessage.Message.Write((byte) mappedStyles.Count);
			foreach (var appearance in mappedStyles)
			{
				retMessage.Message.Write(appearance.Key);
				// The Used flag comes first so the reader knows whether three color values follow;
				// an unused color costs only the flag.
				retMessage.Message.Write(appearance.Color.Used);
				if (appearance.Color.Used)
				{
					retMessage.Message.Write(appearance.Color.Red);
					retMessage.Message.Write(appearance.Color.Green);
					retMessage.Message.Write(appearance.Color.Blue);
				}
			}

			retMessage.Message.Write((byte)MountedItems.Count);
			foreach (var mi in MountedItems)
			{
				retMessage.Message.Write(mi.AppearanceId);
				retMessage.Message.Write((byte)mi.MountSlot);
			}

			return retMessage;
		}

		public void NetworkUpdate(NetIncomingMessage msg)
		{
			Logger.Log("Style.NetworkUpdate() Not Implemented!");
		}
	}
}
