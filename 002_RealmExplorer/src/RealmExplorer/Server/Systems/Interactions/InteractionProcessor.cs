using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network.Messaging;
using InteractionType = RealmExplorer.Rpg.Interaction.InteractionType;

namespace RealmExplorer.Server.Systems.Interactions
{
	[ArtemisEntitySystem(Layer = 0)]
	public sealed class InteractionProcessor : GameProcessingSystem, IInternal
	{
		public InteractionProcessor()
			: base(typeof(Interaction), typeof(Transform))
		{
		}

		public override void Process(Entity entity)
		{
			var interaction = EntityLayer.GetComponent<Interaction>(entity);
			if (!interaction.IsDirty) return;

			interaction.ClearDirty();

			// The type is recomputed from scratch each time and then sent to clients.
			UpdateInteractionType(interaction);

			EntityLayer.NetworkFlush(interaction);
		}

		private void UpdateInteractionType(Interaction interaction)
		{
			// Currently we don't know how to deal with this
			interaction.InteractionType = InteractionType.None;

			// Currently we can only deal with entities
			var entity = interaction.Entity;

			// This should not be consumed in any way at this stage
			var item = EntityLayer.GetComponent<Item>(entity);

			// it's an item lying around
			if (item != null)
			{
				// we can pickup the item
				if (item.CanAcquire)
				{
					// Being acquirable takes precedence, so an acquirable item with a container is
					// reported as takeable.
					interaction.InteractionType = InteractionType.Take;
				}
				// it a container lying around
				else if (entity.HasComponent<Container>())
				{
					interaction.InteractionType = InteractionType.Container;
				}
			}
		}
	}
}
