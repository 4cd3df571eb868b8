/*
 * For each entity with a Movement, a dirty Movement has its flag cleared and is network-flushed,
 * while a missing or clean one is skipped, so unchanged movement is never resent.
 */
using Artemis.Attributes;
using RealmExplorer.Server.Components;

namespace RealmExplorer.Server.Systems
{
    [ArtemisEntitySystem(Layer = 0)]
    internal sealed class MovementProcessor : GameProcessingSystem, IInternal
    {
        public MovementProcessor() : base(typeof(Movement))
        {
        }

        public override void Process(Artemis.Entity entity)
        {
            var movement = entity.GetComponent<Movement>();

            if (movement == null)
            {
                return;
            }

            if (!movement.IsDirty)
            {
                return;
            }

            movement.ClearDirty();
            EntityLayer.NetworkFlush(movement);
        }
    }
}
