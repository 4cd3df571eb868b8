/*
 * Hands an interacted item to the characters recorded as its actors. If the entity has a Container
 * component, the container is opened for every character actor. Otherwise the item goes into an
 * actor's inventory through InventoryProcessor. Actors are read here but not cleared.
 */
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems.Items;

namespace RealmExplorer.Server.Systems.Interactions
{
	[ArtemisEntitySystem(Layer = 0)]
	internal sealed class InteractionTakeProcessor : GameProcessingSystem, IInternal
	{
		public InteractionTakeProcessor()
			: base(typeof(Interaction), typeof(Transform), typeof(Item))
		{
		}

		public override void Process(Entity entity)
		{
			var interaction = EntityLayer.GetComponent<Interaction>(entity);
			// With no recorded actors there is nothing to take or open.
			if (interaction.Actors.Count == 0) return;

			var item = EntityLayer.GetComponent<Item>(interaction.Entity);
			// Non-acquirable items are skipped unless they hold a container to be opened
			// here.
			if (!item.CanAcquire && EntityLayer.GetComponent<Container>(entity) == null) return;

			var inventoryProcessor = EntityLayer.GetSystem<InventoryProcessor>();
			var container = EntityLayer.GetComponent<Container>(entity);
			var containerProcessor = EntityLayer.GetSystem<ContainerProcessor>();

			RealmExplorer.Server.Components.Inventory.Inventory inventory;

			foreach (var actor in interaction.Actors)
			{
				var character = EntityLayer.GetComponent<Character>(actor);
				// Actors without a Character component are skipped, and the loop moves on to the
				// next actor.
				if (character == null) continue;

				if (container != null)
				{
					containerProcessor.Open(container, actor);
				}
				else
				{ 
					inventory = EntityLayer.GetComponent<RealmExplorer.Server.Components.Inventory.Inventory>(actor);
					// An actor with no inventory gets nothing, but the Transform check below still
					// runs for that actor.
					if (inventory != null)
					{
						// Once the item entity no longer has a Transform, the loop ends, so later
						// actors cannot take it too.
						inventoryProcessor.Acquire(inventory, entity);
					}

					// Only allow a single actor to pick up an item
					if (!EntityLayer.HasComponent<Transform>(interaction.Entity)) break; // Already picked up
				}
			}
		}
	}
}
