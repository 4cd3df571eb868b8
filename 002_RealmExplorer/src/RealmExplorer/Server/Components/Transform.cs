/*
 * Keeps an entity's position and yaw on the server, sends them to nearby clients and accepts
 * movement reported by a client. NetworkUpdate validates the incoming floats. It then either takes
 * the full move or, for an immobilized or dead entity, lets it only fall and sets
 * ForceNetworkSync. While that flag is set, GetExclusionTargets includes the owner in the next
 * send. NetworkSerialize writes position and yaw and clears the flag, so later sends skip the
 * owner again.
 */
using System;
using Artemis;
using Lidgren.Network;
using UnityEngine;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Network;
using RealmExplorer.Components;
using RealmExplorer.Server.Network;
using System.Xml.Serialization;

namespace RealmExplorer.Server.Components
{
	public class Transform : Component, RealmExplorer.Components.ITransform, INetworkComponent, IPersistableComponent
	{
		public Vector3 Position { get; set; }
		public VectorI3 CurrentBlock { get; set; }
		[XmlIgnore]
		public bool BlockUpdated { get; set; }
		public bool Initialized { get; set; }
		public bool CustomInitialized { get; set; }

		//INetworkComponent
		public bool IsNetworkDirty { get; set; }

		public float RotationEulerY { get; set; }
		
		public Transform()
		{
			Position = Vector3.zero;
			CurrentBlock = new Vector3(Single.MinValue, Single.MinValue, Single.MinValue);
		}

		public NetDeliveryMethod GetDeliveryMethod()
		{
			// Position packets that arrive after a newer one are dropped rather than applied.
			return NetDeliveryMethod.UnreliableSequenced;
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
			if (ForceNetworkSync)
			{
				// Allow the animation updates for pain to update the owner,
                // even though movement is restricted.
				return RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets.None;
			}
			// Normally the owning client is excluded from its own transform messages.
			return RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets.Self;
		}

		public MessageHeaders GetMessageHeader()
		{
			return MessageHeaders.ComponentTransform;
		}

		public RealmExplorer.Server.Network.Messaging.OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
		{
			OutgoingMessage retMessage = networkProcessor.CreateMessage(this, Entity.UniqueId);

			retMessage.Message.Write(Position.x);
			retMessage.Message.Write(Position.y);
			retMessage.Message.Write(Position.z);

			retMessage.Message.Write(RotationEulerY);

			// Cleared after writing, so only the first message after a forced correction also
			// reaches the owner.
			ForceNetworkSync = false;

			return retMessage;
		}

		[XmlIgnore]
		public bool ForceNetworkSync { get; set; }

		public void NetworkUpdate(NetIncomingMessage msg)
		{
			var status = Entity.GetComponent<Status>();

			var newPosition = new Vector3(
				msg.ReadFloat(),
				msg.ReadFloat(),
				msg.ReadFloat()
				);

			// A NaN or infinite coordinate rejects the whole message before anything is stored.
			if (!IsFinite(newPosition.x) || !IsFinite(newPosition.y) || !IsFinite(newPosition.z))
			{
				return;
			}

			// An entity without a Status component always takes the full move.
			if (status == null || (!status.Immobilized && !status.Dead))
			{
				// Rotation is read only in this branch and must also be finite before position and
				// rotation are applied together.
				var rotation = msg.ReadFloat();
				if (!IsFinite(rotation))
				{
					return;
				}
				Position = newPosition;
				RotationEulerY = rotation;
				this.SetIsDirty(true);
			}
			else
			{
				//ONLY VALID ON THE SERVER!
				//Only apply a downward Y movement, which allows
				// the character to fall as gravity is applied
				// but ignores attempts to defy it.
				if (newPosition.y < Position.y)
				{
					// Example: stored Y 10 and reported Y 9.5 gives Y 9.5 with X and Z kept;
					// reported Y 11 leaves the position unchanged, yet the sync below still
					// resends it.
					Position = new Vector3(Position.x, newPosition.y, Position.z);
				}
				ForceNetworkSync = true; //Ensures that position overrides are sent
				this.SetIsDirty(true);
			}
		}

		private static bool IsFinite(float value)
		{
			return !float.IsNaN(value) && !float.IsInfinity(value);
		}
	}
}
