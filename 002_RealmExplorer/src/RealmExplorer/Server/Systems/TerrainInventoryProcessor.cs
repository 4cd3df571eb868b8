/*
 * Applies the one pending terrain action of each dirty TerrainInventory and can rebuild its
 * per-type totals from an inventory. An entity with an Inventory routes Acquire and Consume
 * through InventoryProcessor as terrain items named by the terrain type's template, and one
 * without keeps the volume in TerrainInventory itself. After a handled action the type is reset to
 * None and the component flushed. RecalculateAvailableTerrain sums terrain item quantities into
 * AvailableTerrain.
 */
using System.Linq;
using Artemis.Attributes;
using RealmExplorer.Rpg.Inventory;

namespace RealmExplorer.Server.Systems
{
    [ArtemisEntitySystem(Layer = 0)]
    internal sealed class TerrainInventoryProcessor : GameProcessingSystem, IInternal
    {
        public TerrainInventoryProcessor() : base(typeof(Components.Inventory.TerrainInventory))
        {
        }

        public override void Process(Artemis.Entity entity)
        {
            var terrainInventory = EntityLayer.GetComponent<Components.Inventory.TerrainInventory>(entity);
            var inventory = EntityLayer.GetComponent<Components.Inventory.Inventory>(entity);

            if (!terrainInventory.IsDirty)
            {
                return;
            }

            // The flag is cleared before dispatch, so a None action only uses up the dirty flag,
            // with no reset and no flush.
            terrainInventory.ClearDirty();

            switch (terrainInventory.Action.ActionType)
            {
                case TerrainInventoryActionType.Acquire:
                    {
                        // if we have an inventory, then we need to create a terrain item and add into our inventory so it can be managed
                        if (inventory != null)
                        {
                            // A terrain type with no template name is skipped, but the action is
                            // still reset and flushed below.
                            var templateName = EntityLayer.GetTerrainTemplateName(terrainInventory.Action.TerrainType);

                            if (!string.IsNullOrEmpty(templateName))
                            {
                                var invSystem = EntityLayer.GetSystem<InventoryProcessor>();
                                // A fresh item entity from the template takes the volume as its
                                // Quantity; it goes to InventoryProcessor.Acquire only when it has
                                // an Item component.
                                var itemEntity = EntityLayer.CreateEntity(templateName);
                                var item = EntityLayer.GetComponent<Components.Items.Item>(itemEntity);


                                if (item != null)
                                {
                                    item.Quantity = terrainInventory.Action.Volume;
                                    invSystem.Acquire(inventory, itemEntity);
                                }
                            }
                        }
                        else
                        {
                            terrainInventory.Acquire(terrainInventory.Action.TerrainType, terrainInventory.Action.Volume);
                        }
                    }
                    break;
                case TerrainInventoryActionType.Consume:
                    {
                        // if we have an inventory, it means that it is a character and the volume consumed came from his inventory
                        if (inventory != null)
                        {
                            var templateName = EntityLayer.GetTerrainTemplateName(terrainInventory.Action.TerrainType);

                            if (!string.IsNullOrEmpty(templateName))
                            {
                                var invSystem = EntityLayer.GetSystem<InventoryProcessor>();

                                // Taking the volume out of items of this template is left to
                                // InventoryProcessor.Consume.
                                invSystem.Consume(inventory, templateName, terrainInventory.Action.Volume);
                            }
                        }
                        else
                        {
                            terrainInventory.Consume(terrainInventory.Action.TerrainType, terrainInventory.Action.Volume);
                        }
                    }
                    break;
                case TerrainInventoryActionType.None:
                    return;
            }

            // Resetting to None keeps a later dirty pass from repeating the same action.
            terrainInventory.Action.ActionType = TerrainInventoryActionType.None;
            EntityLayer.NetworkFlush(terrainInventory);
        }

        public void RecalculateAvailableTerrain(Components.Inventory.TerrainInventory terrainInventory, Components.Inventory.Inventory inventory)
        {
            if (inventory == null || terrainInventory == null)
            {
                return;
            }
            var invSystem = EntityLayer.GetSystem<InventoryProcessor>();

            // purge it
            for (var i = 0; i < terrainInventory.AvailableTerrain.Length; i++) terrainInventory.AvailableTerrain[i] = 0.0f;

            // Totals are zeroed, then rebuilt from every non-Backpack slot, so action bar, worn
            // and Anything slots all count. Example: two slots holding type-3 terrain items with
            // Quantity 10 and 5 give AvailableTerrain[3] = 15.
            foreach (var slot in inventory.InventorySlots.Where(s => s.SlotType != InventorySlotType.Backpack))
            {
                if (slot.IsEmpty)
                    continue;

                var slotEntity = slot;
                var itemEntity = invSystem.GetItemEntityInSlot(inventory, slotEntity);
                var terrain = EntityLayer.GetComponent<Components.Items.TerrainItem>(itemEntity);

                if (terrain != null)
                {
                    var item = EntityLayer.GetComponent<Components.Items.Item>(itemEntity);
                    // The terrain type's integer value is the array index, so every type must fit
                    // within AvailableTerrain.
                    terrainInventory.AvailableTerrain[(int)terrain.Type] += item.Quantity;
                }
            }

            EntityLayer.NetworkFlush(terrainInventory);
        }
    }
}
