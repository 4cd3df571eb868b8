/*
 * Base class for the game's entity systems, holding the entity layer, network processor, terrain
 * layer and text messenger that subclasses use while processing. The constructors only pass the
 * component aspect on to the Artemis base. The public setters supply the four services, so they
 * must be called before any Process call that uses them.
 */
using System;
using Artemis;
using Artemis.Attributes;
using Artemis.System;
using RealmExplorer.Rpg;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server.Systems
{
	public class GameProcessingSystem : EntityProcessingSystem
	{
		/// <summary>
		/// Only SetEntityLayer writes this, so it stays null until that call; subclass Process
		/// methods read components through it.
		/// </summary>
		protected IEntityLayer EntityLayer { get; private set; }
		public const int DefaultLayer = 1000000;
		protected internal INetworkProcessor NetworkProcessor { get; private set; }
		protected ITerrainLayer TerrainLayer { get; private set; }
		protected ITextMessenger TextMessenger { get; private set; }

		
		public void SetEntityLayer(IEntityLayer entityLayer)
		{
			EntityLayer = entityLayer;
		}
		
		public void SetNetworkProcessor(INetworkProcessor networkProcessor)
		{
			NetworkProcessor = networkProcessor;
		}
		
		public void SetTerrainLayer(ITerrainLayer terrainLayer)
		{
			TerrainLayer = terrainLayer;
		}
		
		public void SetTextMessenger(ITextMessenger textMessenger)
		{
			TextMessenger = textMessenger;
		}
		
		public GameProcessingSystem(Aspect aspect) : base(aspect){}
		
		/// <summary>
		/// Subclasses pass their required component types here, as ActionBarSelectionProcessor
		/// passes Inventory and ActionBarSelection.
		/// </summary>
		public GameProcessingSystem(Type requiredType, params Type[] otherTypes) : base(requiredType, otherTypes){}
		

	}
}
