/*
 * Undoes what EquippedProcessor set up by switching off the owner's Actor and TerrainModifier when
 * an item's UnEquipped marker is dirty, then sends those components over the network. The system
 * takes entities that carry Identity, InventoryItem, Item and UnEquipped. Process clears the dirty
 * flag, finds the owner whose Identity.Id equals InventoryItem.OwnerId, and disables only the
 * owner components for which the item has a matching Actable or TerrainTool. Values copied onto
 * the owner stay in place, and only Enabled changes.
 */
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Items;
using System.Linq;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Systems.Items
{
    [ArtemisEntitySystem]
    public class UnEquippedProcessor : GameProcessingSystem, IInternal
    {
        public UnEquippedProcessor()
            : base(typeof(Identity),
                   typeof(InventoryItem),
                   typeof(Item),
                   typeof(UnEquipped))
        {
        }

        /// <summary>
        /// Invoked once for each Entity in a system.
        /// </summary>
        /// <param name="entity">The entity that is being processed.</param>
        public override void Process(Artemis.Entity entity)
        {
            // Clean
            UnEquipped unEquipped = EntityLayer.GetComponent<UnEquipped>(entity);
            if (!unEquipped.IsDirty)
                return;
            // Cleared before the owner lookup, so a missing owner is not retried until UnEquipped
            // is dirty again.
            unEquipped.ClearDirty();

            // Find inventory entity
            InventoryItem item = EntityLayer.GetComponent<InventoryItem>(entity);
            // The first entity whose Identity.Id matches is used. With no match, nothing is
            // disabled or logged.
            var ownerEntity = EntityLayer.GetEntities(Aspect.All(typeof(Identity))).FirstOrDefault(e => EntityLayer.GetComponent<Identity>(e).Id == item.OwnerId);
            if (ownerEntity != null)
            {
                ProcessTerrainTool(entity, ownerEntity);
                ProcessActable(entity, ownerEntity);
                Logger.Log("UnEquipped: " + entity.GetComponent<Item>().Name);
            }
        }

        public void ProcessActable(Artemis.Entity itemEntity, Artemis.Entity ownerEntity)
        {
            // Grab the actable
            var actableComponent = EntityLayer.GetComponent<Actable>(itemEntity);
            // If the item has no Actable, the owner's Actor is left as it is, even when it is
            // enabled.
            if (actableComponent == null)
                return;

            // Grab the actor
            var actorComponent = EntityLayer.GetComponent<Actor>(ownerEntity);
            if (actorComponent == null)
                return;

            // Disable it
            actorComponent.Enabled = false;

            // Flush it
            EntityLayer.NetworkFlush(actorComponent);
        }

        public void ProcessTerrainTool(Artemis.Entity itemEntity, Artemis.Entity ownerEntity)
        {
            // Grab the terrain tool
            var terrainToolComponent = EntityLayer.GetComponent<TerrainTool>(itemEntity);
            if (terrainToolComponent == null)
                return;

            // Grab the terrain modifier
            var terrainModifierComponent = EntityLayer.GetComponent<TerrainModifier>(ownerEntity);
            if (terrainModifierComponent == null)
                return;

            // Disable it
            terrainModifierComponent.Enabled = false;

            // Flush it
            EntityLayer.NetworkFlush(terrainModifierComponent);
        }
    }
}
