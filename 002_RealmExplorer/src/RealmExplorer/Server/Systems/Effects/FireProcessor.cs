/*
 * Spreads fire outward over successive passes. On each pass, an entity with a Fire component and a
 * Transform adds Fire to every other Flammable entity within 5 units that is not already burning.
 */
using System;
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components.Effects;
using RealmExplorer.Server.Network.Messaging;
using System.Linq;
using UnityEngine;

namespace RealmExplorer.Server.Systems.Effects
{
	[ArtemisEntitySystem(Layer = 0)]
	internal sealed class FireProcessor : GameProcessingSystem, IInternal
	{
		public FireProcessor() : base(typeof(Components.Effects.Fire))
		{
		}

		public override void Process(Entity entity)
		{
			var fire = entity.GetComponent<Components.Effects.Fire>();
			var transform = entity.GetComponent<Components.Transform>();

			// Without a position, distances cannot be measured, so this fire spreads nowhere.
			if (transform == null) return;

			// Distance is straight-line in three dimensions, so an offset of (3, 4, 0) measures
			// exactly 5 and still counts as nearby.
			var entityManager = EntityWorld.EntityManager;

			// Find nearby entities within 5 units that can be affected by fire
			var entities = entityManager.GetEntities(Aspect.All(typeof(Components.Transform), typeof(Flammable)))
				.Where(e => e != entity) // Exclude the fire itself
				.Where(e => Math.Sqrt(
					Math.Pow(transform.Position.x - e.GetComponent<Components.Transform>().Position.x, 2) +
					Math.Pow(transform.Position.y - e.GetComponent<Components.Transform>().Position.y, 2) +
					Math.Pow(transform.Position.z - e.GetComponent<Components.Transform>().Position.z, 2)
				) <= 5)
				.ToList();

			foreach (var nearbyEntity in entities)
			{
				var nextFire = nearbyEntity.GetComponent<Components.Effects.Fire>();
				// Skipping entities that are already burning avoids giving them a second Fire
				// component.
				if (nextFire == null)
				{
					NetworkProcessor.EntityLayer.AddComponent(nearbyEntity, new Components.Effects.Fire());
				}
			}
		}
	}
}
