using System;
using Lidgren.Network;
using RealmExplorer.Extensions;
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

		[MessageHandler( (byte)MessageTypes.Character, "Character Component" )]
		public void Character( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Components.Character>( message );
		}

		[MessageHandler( (byte)MessageTypes.Movement, "Movement Component" )]
		public void Movement( NetIncomingMessage message )
		{
			Movement movement = ProcessComponentUpdate<Movement>( message );
			if( movement != null )
			{
				var movementProcessor = EntityLayer.GetSystem<MovementProcessor>();
				movementProcessor.Process( movement.Entity );

				EntityLayer.NetworkFlush( movement );
			}
		}

		[MessageHandler( (byte)MessageTypes.Style, "Style Component" )]
		public void Style( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Style>( message );
		}

		[MessageHandler( (byte)MessageTypes.Transform, "Transform Component" )]
		public void Transform( NetIncomingMessage message )
		{
			Transform transform = ProcessComponentUpdate<Transform>( message );
			if( transform != null )
			{
				var transformProcessor = EntityLayer.GetSystem<TransformProcessor>();
				transformProcessor.Process( transform.Entity );

				EntityLayer.NetworkFlush( transform );
			}
		}

		[MessageHandler( (byte)MessageTypes.Inventory, "Inventory Component" )]
		public void Inventory( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Inventory>( message );
		}

		[MessageHandler( (byte)MessageTypes.Status, "Status Component" )]
		public void Status( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Status>( message );
		}

		[MessageHandler( (byte)MessageTypes.Craft, "Craft Component" )]
		public void Craft( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Craft>( message );
		}

		[MessageHandler( (byte)MessageTypes.TerrainInventory, "TerrainInventory Component" )]
		public void TerrainInventory( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Components.Inventory.TerrainInventory>( message );
		}

		[MessageHandler( (byte)MessageTypes.Actor, "Actor Component" )]
		public void Actor( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Actor>( message );
		}

		[MessageHandler( (byte)MessageTypes.ActionBarSelection, "Action Bar Selection Component" )]
		public void ActionBarSelection( NetIncomingMessage message )
		{
			ProcessComponentUpdate<ActionBarSelection>( message );
		}

		[MessageHandler( (byte)MessageTypes.Rotatable, "Rotatable Component" )]
		public void Rotatable( NetIncomingMessage message )
		{
			ProcessComponentUpdate<Rotatable>( message );
		}

		private T ProcessComponentUpdate<T>( NetIncomingMessage message ) where T : Components.Component
		{
			var player = message.SenderConnection.Tag as Player;
			if( player == null )
			{
				Logger.LogWarning( "ComponentHandler.ProcessComponentUpdate() failed! Connection had no Player!" );
				return default( T );
			}

			T component = EntityLayer.GetComponent<T>( player.Entity );
			if( component != null )
			{
				INetworkComponent networkComponent = component as INetworkComponent;
				if( networkComponent != null ) networkComponent.NetworkUpdate( message );
			}

			return component;
		}
	}
}
