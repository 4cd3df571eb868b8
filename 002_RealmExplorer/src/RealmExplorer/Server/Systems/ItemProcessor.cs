using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Items;

namespace RealmExplorer.Server.Systems
{
    ///<summary>
    ///  A system used to manage the state of all base <see cref="Item"/> entities.
    ///</summary>
    [ArtemisEntitySystem]
    internal sealed class ItemProcessor : GameProcessingSystem, IInternal
    {
        /// <summary>
        ///  Instantiates a new <see cref="ItemProcessor"/>.
        /// </summary>
        public ItemProcessor()
            : base(typeof(Item),
                   typeof(Transform))
        {
        }

        /// <summary>
        /// Invoked once for each Entity in this system.
        /// </summary>
        /// <param name="entity">The entity that is being processed.</param>
        public override void Process(Artemis.Entity entity)
        {
            // Only items whose state changed are sent, and the flag is cleared first so each
            // change goes out once. An Item entity without a Transform never reaches this system.
            Item component = EntityLayer.GetComponent<Item>(entity);
            if (!component.IsDirty)
                return;
            component.ClearDirty();

            EntityLayer.NetworkFlush(component);
        }
    }
}
