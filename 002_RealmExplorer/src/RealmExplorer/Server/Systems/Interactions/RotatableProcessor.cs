/*
 * Copies a Rotatable component's Y rotation onto the entity's Transform whenever the Rotatable is
 * dirty, then marks the Transform dirty.
 */
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server.Systems.Interactions
{
	[ArtemisEntitySystem(Layer = 0)]
	public sealed class RotatableProcessor : GameProcessingSystem, IInternal
	{
		public RotatableProcessor()
			: base(typeof(Rotatable), typeof(Transform))
		{
		}

		public override void Process(Entity entity)
		{
			var rotatable = EntityLayer.GetComponent<Rotatable>(entity);
			// The dirty check, the clear and the copy run under a lock on the component, so other
			// code that locks it cannot interleave a change.
			lock (rotatable)
			{
				// Check when we need to update based on dirty values
				if (!rotatable.IsDirty) return;
				rotatable.ClearDirty();

				// Set the object as rotatable
				var transform = EntityLayer.GetComponent<Transform>(entity);
				transform.RotationEulerY = rotatable.RotationEulerY;
				transform.SetDirty();
			}
		}
	}
}
