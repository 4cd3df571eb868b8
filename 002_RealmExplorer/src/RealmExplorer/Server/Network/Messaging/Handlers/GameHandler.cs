/*
 * Handles a client's gameplay requests to choose an interaction target, act on another entity's
 * container, or rotate another entity. Each handler takes the Player from the connection's Tag,
 * requires a Character on its entity, reads an entity id, and treats 0 or the sender's own id
 * specially. Changes are written to components and flagged with SetDirty rather than applied or
 * sent here.
 */
using Artemis;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Interactions;

namespace RealmExplorer.Server.Network.Messaging.Handlers
{
	public class GameHandler : MessageHandler
	{
		public GameHandler( INetworkProcessor networkProcessor, IEntityLayer entityLayer, ITerrainLayer terrainLayer )
			: base( networkProcessor, entityLayer, terrainLayer ) { }

		[MessageHandler( (byte)MessageHeaders.Interact, "Interact" )]
		public void Interact( NetIncomingMessage message )
		{
			var player = message.SenderConnection.Tag as Player;
			if( player == null ) return;

			Character character = NetworkProcessor.EntityLayer.GetComponent<Character>( player.Entity );
			if( character == null ) return;

			ulong entityId = message.ReadUInt64();
			// An id of 0 or the sender's own id clears the interaction target instead of selecting
			// an entity.
			if( entityId == 0 || entityId == player.Entity.UniqueId )
			{
				SetInteractTarget( character, null );
				return;
			}

			// The lookup result is assigned without a null check.
			Entity target = EntityLayer.GetEntity( entityId );
			SetInteractTarget( character, target );
		}

		[MessageHandler( (byte)MessageHeaders.Container, "Container" )]
		public void Container( NetIncomingMessage message )
		{
			var player = message.SenderConnection.Tag as Player;
			if( player == null ) return;

			Character character = NetworkProcessor.EntityLayer.GetComponent<Character>( player.Entity );
			if( character == null ) return;

			ulong entityId = message.ReadUInt64();
			// The action fields are read only after the target and its Container are found, so an
			// early return leaves them unread.
			if( entityId == 0 || entityId == player.Entity.UniqueId ) return;

			Entity target = EntityLayer.GetEntity( entityId );
			if( target == null ) return;

			var container = EntityLayer.GetComponent<Container>( target );
			if( container == null ) return;

			// The action is only queued, with the sender's id as ActorId, and no items are moved
			// here.
			var action = new ContainerAction
						 {
							 ActionType = (ContainerActionType)message.ReadByte(),
							 SourceSlot = message.ReadByte(),
							 TargetSlot = message.ReadByte(),
							 Quantity = message.ReadFloat(),
							 ActorId = player.Entity.UniqueId,
						 };

			container.Actions.Add( action );
			container.SetDirty();
		}

		/// <summary>
		/// Interact uses this both to select and to clear a target.
		/// </summary>
		private void SetInteractTarget( Character character, Entity target )
		{
			character.InteractTarget = target;
			character.SetDirty();
		}

		[MessageHandler( (byte)MessageHeaders.Rotate, "Rotate" )]
		public void Rotate( NetIncomingMessage message )
		{
			var player = message.SenderConnection.Tag as Player;
			if( player == null ) return;

			Character character = NetworkProcessor.EntityLayer.GetComponent<Character>( player.Entity );
			if( character == null ) return;

			// Both fields are read before the id check, so the full payload is consumed even when
			// the request is ignored.
			ulong entityId = message.ReadUInt64();
			float rotation = message.ReadFloat();

			if( entityId == 0 || entityId == player.Entity.UniqueId ) return;

			Entity target = EntityLayer.GetEntity( entityId );
			if( target != null )
			{
				var rotatable = EntityLayer.GetComponent<Rotatable>( target );
				if( rotatable != null )
				{
					// Only the Y Euler angle is set, using the client's value as received.
					rotatable.RotationEulerY = rotation;
					rotatable.SetDirty();
				}
			}
		}
	}
}
