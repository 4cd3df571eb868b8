/*
 * Copies an equipped item's action and terrain-tool settings onto the entity that owns it, then
 * sends the owner's updated components over the network. The system takes entities that carry
 * Identity, InventoryItem, Item and Equipped. Process acts only while the Equipped marker is
 * dirty: it clears the flag, finds the owner whose Identity.Id equals InventoryItem.OwnerId, and
 * passes item and owner to the two copy methods. Each copy method returns unchanged if the item
 * lacks its source component or the owner lacks its target, so an item may configure either, both
 * or neither.
 */
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Network;
using System.Collections.Generic;
using System.Linq;
using RealmExplorer.Rpg.Interaction;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Systems.Items
{
    [ArtemisEntitySystem(Layer = 1000001)]
    public class EquippedProcessor : GameProcessingSystem, IInternal
    {
        /// <summary>
        ///  Instantiates a new <see cref="EquippedProcessor"/>.
        /// </summary>
        public EquippedProcessor()
            : base(typeof(Identity),
                   typeof(InventoryItem),
                   typeof(Item),
                   typeof(Equipped))
        {
        }

        /// <summary>
        /// Invoked once for each Entity in a system.
        /// </summary>
        /// <param name="entity">The entity that is being processed.</param>
        public override void Process(Artemis.Entity entity)
        {
            // Clean
            Equipped equipped = EntityLayer.GetComponent<Equipped>(entity);
            if (!equipped.IsDirty)
                return;
            // The flag is cleared before the owner lookup, so an item whose owner is not found is
            // not tried again until Equipped becomes dirty again.
            equipped.ClearDirty();

            // Find inventory entity
            InventoryItem item = EntityLayer.GetComponent<InventoryItem>(entity);
            // Scans every entity that has an Identity on each dirty pass. The first match wins, so
            // duplicate Ids resolve to whichever entity the enumeration yields first. With no
            // match, nothing is copied or logged.
            var ownerEntity = EntityLayer.GetEntities(Aspect.All(typeof(Identity))).FirstOrDefault(e => EntityLayer.GetComponent<Identity>(e).Id == item.OwnerId);
            if (ownerEntity != null)
            {
                ProcessTerrainTool(entity, ownerEntity);
                ProcessActable(entity, ownerEntity);
                Logger.Log("Equipped: " + entity.GetComponent<Item>().Name);
            }
        }

        public void ProcessActable(Artemis.Entity itemEntity, Artemis.Entity ownerEntity)
        {
            // Grab the actable
            var actableComponent = EntityLayer.GetComponent<Actable>(itemEntity);
            if (actableComponent == null)
                return;

            // Grab the actor
            var actorComponent = EntityLayer.GetComponent<Actor>(ownerEntity);
            if (actorComponent == null)
                return;

            // Copy item data
            actorComponent.DelayBetweenActs = actableComponent.DelayBetweenActs;
            actorComponent.ActionCommitDelay = actableComponent.ActionCommitDelay;
            actorComponent.Range = actableComponent.Range;
            actorComponent.ShowItem = actableComponent.ShowItem;
            actorComponent.AppearanceId = actableComponent.AppearanceId;
            // Setting Enabled after the copy turns the Actor back on, undoing the Enabled = false
            // that UnEquippedProcessor writes.
            actorComponent.Enabled = true;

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

            // Copy item data
            terrainModifierComponent.TerrainToolProperties.Clear();
            foreach (var modifier in terrainToolComponent.TerrainToolProperties)
            {
                // Each property set is rebuilt with a new TerrainPowers list, and each power
                // becomes a new TerrainModifyPower object. For example, an item with two sets, the
                // first holding three powers, gives the owner two new sets and three new power
                // objects, so adding or removing owner powers leaves the item's lists alone.
                var newModifier = new TerrainToolProperties()
                {
                    DefaultPower = modifier.DefaultPower,
                    DefaultType = modifier.DefaultType,
                    Shape = modifier.Shape,
                    TerrainPowers = new List<TerrainModifyPower>(),
                    ModifyType = modifier.ModifyType,
                    AcquireOnUse = modifier.AcquireOnUse,
                    ConsumeOnUse = modifier.ConsumeOnUse,
                    Range = modifier.Range
                };
                foreach (TerrainModifyPower power in modifier.TerrainPowers)
                    newModifier.TerrainPowers.Add(new TerrainModifyPower() { Type = power.Type, Power = power.Power });
                terrainModifierComponent.TerrainToolProperties.Add(newModifier);
            }
            terrainModifierComponent.Enabled = true;

            // Flush it
            EntityLayer.NetworkFlush(terrainModifierComponent);
        }
    }
}
