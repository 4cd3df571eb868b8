/*
 * Empties the Actors list of each Interaction component on layer int.MaxValue, while the take
 * processor that reads Actors sits on layer 0. Clearing the list means recorded actors are not
 * acted on again.
 */
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network.Messaging;
using UnityEngine;

namespace RealmExplorer.Server.Systems.Interactions
{
	[ArtemisEntitySystem(Layer = int.MaxValue)]
	public sealed class InteractionPostProcessor : GameProcessingSystem, IInternal
	{
		public InteractionPostProcessor()
			: base(typeof(Interaction))
		{
		}

		public override void Process(Entity entity)
		{
			var interaction = EntityLayer.GetComponent<Interaction>(entity);
			// Recorded actors are cleared here once the take processing has seen them.
			if (interaction.Actors.Count == 0) return;

			interaction.Actors.Clear();
		}
	}
}
