using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server.Systems
{
    /// <summary>
    /// A system used to send changed status components to the network.
    /// </summary>
    [ArtemisEntitySystem]
    internal sealed class StatusProcessor : GameProcessingSystem, IInternal
    {
        /// <summary>
        /// Instantiates a new <see cref="StatusProcessor"/>.
        /// </summary>
        public StatusProcessor()
            : base(typeof(Components.Status))
        {
        }

        /// <summary>
        /// Invoked once for each Entity in this system.
        /// </summary>
        /// <param name="entity">The entity that is being processed.</param>
        public override void Process(Artemis.Entity entity)
        {
            // Only changed status components are sent. The flag is cleared before flushing, so
            // each change goes out once.
            Components.Status status = entity.GetComponent<Components.Status>();
            if (!status.IsDirty)
                return;
            status.ClearDirty();

            EntityLayer.NetworkFlush(status);
        }
    }
}
