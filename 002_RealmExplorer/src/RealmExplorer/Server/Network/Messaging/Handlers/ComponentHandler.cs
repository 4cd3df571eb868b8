/*
 * Applies updates sent by a client to components on that client's own entity, with one handler per
 * component message header. Each handler calls ProcessComponentUpdate, which takes the Player from
 * the connection's Tag, finds the matching component on the player's entity and lets that
 * component read the rest of the message through INetworkComponent. Movement and Transform updates
 * then run through their processor system and are pushed out with NetworkFlush, while the other
 * components are only updated in place.
 */
using System;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Systems;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Network.Messaging.Handlers
{
	public class ComponentHandler : MessageHandler
	{
		public ComponentHandler( INetworkProcessor networkProcessor, IEntityLayer entityLayer, ITerrainLayer terrainLayer )
			: base( networkProcessor, entityLayer, terrainLayer ) { }

		[MessageHandler( (byte)MessageHeaders.ComponentCharacter, "Character Component" )]
		public void Character( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Components.Character>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentMovement, "Movement Component" )]
		public void Movement( NetIncomingMessage message )
		{
			// A null result means either the connection has no Player or the entity has no
			// Movement, and in both cases nothing is processed or flushed.
			Movement movement = ProcessComponentUpdate<Movement>( message );
			if( movement != null )
			{
				// Process runs on the entity before NetworkFlush, so whatever the processor
				// changes is in place when the component is flushed.
				var movementProcessor = EntityLayer.GetSystem<MovementProcessor>();
				movementProcessor.Process( movement.Entity );

				EntityLayer.NetworkFlush( movement );
			}
		}

		[MessageHandler( (byte)MessageHeaders.ComponentStyle, "Style Component" )]
		public void Style( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Style>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentTransform, "Transform Component" )]
		public void Transform( NetIncomingMessage message )
		{
			// This follows the same sequence as Movement: update the component, run
			// TransformProcessor on the owning entity, then flush.
			Transform transform = ProcessComponentUpdate<Transform>( message );
			if( transform != null )
			{
				var transformProcessor = EntityLayer.GetSystem<TransformProcessor>();
				transformProcessor.Process( transform.Entity );

				EntityLayer.NetworkFlush( transform );
			}
		}

		[MessageHandler( (byte)MessageHeaders.ComponentInventory, "Inventory Component" )]
		public void Inventory( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Inventory>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentStatus, "Status Component" )]
		public void Status( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Status>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentCraft, "Craft Component" )]
		public void Craft( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Craft>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentTerrainInventory, "TerrainInventory Component" )]
		public void TerrainInventory( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Components.Inventory.TerrainInventory>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentActor, "Actor Component" )]
		public void Actor( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Actor>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentActionBarSelection, "Action Bar Selection Component" )]
		public void ActionBarSelection( NetIncomingMessage message )
		{
			ProcessComponentUpdate<ActionBarSelection>( message );
		}

		[MessageHandler( (byte)MessageHeaders.ComponentRotatable, "Rotatable Component" )]
		public void Rotatable( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Rotatable>( message );
		}

		/// <summary>
		/// Returns the sender's component of type T after it has read the message, or null when
		/// there is no Player or no T. If a T does not implement INetworkComponent, it is returned
		/// without reading the message, and Movement and Transform still process and flush it.
		/// </summary>
		private T ProcessComponentUpdate<T>( NetIncomingMessage message ) where T : Components.Component
		{
			// A connection whose Tag is not a Player gets a warning and is ignored.
			var player = message.SenderConnection.Tag as Player;
			if( player == null )
			{
				Logger.LogWarning( "ComponentHandler.ProcessComponentUpdate() failed! Connection had no Player!" );
				return default( T );
			}

			// The target is always the sender's own entity, and no entity id is read from the
			// message here.
			T component = EntityLayer.GetComponent<T>( player.Entity );
			if( component != null )
			{
				INetworkComponent networkComponent = component as INetworkComponent;
				// Each component type reads its own fields, so the payload layout after the header
				// depends on the component.
				if( networkComponent != null ) networkComponent.NetworkUpdate( message );
			}

			return component;
		}
	}
}
