/*
 * Processes Inventory components. On the first pass it creates 256 slots and works out which
 * general slots are enabled. Whenever the component is dirty, it runs the pending InventoryAction
 * (swap, drop, equip, unequip, split, split-drop or tidy) and flushes the result to the network.
 * The public helpers pick items up (Acquire), drop or transfer them, consume stackable quantities
 * and report equipped items. A slot refers to its item only through the Identity Id stored in
 * ItemId, which is resolved by scanning every entity that has Identity, Item and InventoryItem.
 * Slot changes pass through SlotUpdated, which toggles Equipped/UnEquipped components and dirties
 * the owner's Style and Status; drops and pickups also update the TerrainInventory and queue a
 * crafting refresh.
 */
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Components.Interactions;
using RealmExplorer.Rpg.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;
using RealmExplorer.Rpg.Items.Crafting;

namespace RealmExplorer.Server.Systems
{
    /// <summary>
    /// Besides the per-entity Process pass, the public methods can be called directly with any
    /// Inventory. They change slots in place and flush the inventory themselves where the code
    /// below does so.
    /// </summary>
    [ArtemisEntitySystem(Layer = 0)]
    public sealed class InventoryProcessor : GameProcessingSystem, IInternal
    {
        /// <summary>
        /// The base constructor receives the Inventory component type, so Process is run for
        /// entities that carry an Inventory.
        /// </summary>
        public InventoryProcessor()
            : base(typeof(Components.Inventory.Inventory))
        {
        }

        /// <summary>
        /// Works in two phases. Initialization is retried on every call until Initialized is set.
        /// The action itself runs only when the component is dirty, so an unchanged inventory costs
        /// just two flag checks.
        /// </summary>
        public override void Process(Entity entity)
        {
            // Get inventory
            Components.Inventory.Inventory inventory = this.EntityLayer.GetComponent<Components.Inventory.Inventory>(entity);

            // If inventory is uninitialized, then do it
            if (!inventory.Initialized)
            {
                // If inventory slots are empty, then this is a first time login
                if (inventory.InventorySlots == null)
                {
                    // A null slot list means the inventory has never been built. A non-null list
                    // on an uninitialized inventory keeps its existing slots and only has their
                    // types recalculated.
                    inventory.InventorySlots = new List<InventorySlot>();
                    
                    // Default to max of 0x100 slots
                    for (int i = 0; i < 0x100; i++)
                    {
                        // Each new slot starts with Guid.Empty and type Nothing;
                        // RecalculateInventorySlots then enables the first ones as Anything.
                        // SlotId equals the slot's list position (0 to 255, which fits the byte).
                        // Index-based lookups such as SlotUpdated(inventory, slotId) and
                        // TransferItem depend on that match.
                        inventory.InventorySlots.Add(new InventorySlot()
                        {
                            ItemId = Guid.Empty,
                            SlotId = Convert.ToByte(i),
                            SlotType = InventorySlotType.Nothing
                        });
                    }
                }

                // Update inventory structure
                RecalculateInventorySlots(inventory);

                // The flag is set only after the slot types are recalculated, so later passes skip
                // straight to the dirty check.
                inventory.Initialized = true;
            }

            // Check dirty
            if (!inventory.IsDirty)
            {
                // A clean inventory leaves here without touching its pending action.
                return;
            }

            // Process
            inventory.ClearDirty();

            // Get action bar selection
            var actionBarSelection = this.EntityLayer.GetComponent<ActionBarSelection>(entity);

            // Process inventory action
            var anyProcessed = ProcessInventoryAction(entity, inventory, inventory,
                                          actionBarSelection, actionBarSelection, inventory.Action);
            
            // Clear action
            inventory.Action.ActionType = InventoryActionType.None;

            // Network has to be flushed from this system
            if (anyProcessed)
            {
                // A flush happens only when ProcessInventoryAction reports the action as handled.
                // The action type was already reset to None above, so the next dirty pass will not
                // replay the action.
                EntityLayer.NetworkFlush(inventory);
            }
        }

        /// <summary>
        /// Runs one InventoryAction between a source and a target inventory; Process passes the
        /// same object for both. Returns false when a precondition rejects the action. Equip,
        /// UnEquip and Split can rewrite the action as a Swap and call this method again, so the
        /// Swap case holds the shared move rules. Cases that break out of the switch, and action
        /// types with no case such as None, return true whether or not a slot changed.
        /// </summary>
        public bool ProcessInventoryAction(Entity entity, Components.Inventory.Inventory sourceInventory, Components.Inventory.Inventory targetInventory, ActionBarSelection sourceInventoryActionBarSelection, ActionBarSelection targetInventoryActionBarSelection, InventoryAction action)
        {
            // Set only when a typed swap moves the item out of the source's selected action-bar
            // slot. It reverses the order of the two SlotUpdated calls after the switch.
            bool selectedChanged = false;
            
            // Process action
            switch (action.ActionType)
            {
                // Moves, merges or exchanges items between two slots. Both indexes must be in
                // range, neither slot may be Nothing, and the source must hold an item. An empty
                // target takes the item if the target is an Anything slot or matches the item's
                // own SlotType. An occupied target either merges same-template stacks or exchanges
                // items when the slot types are compatible.
                case InventoryActionType.Swap:
                    // Dropping a slot onto itself in the same inventory does nothing and is
                    // reported as not processed.
                    if (action.SourceSlot == action.TargetSlot && sourceInventory == targetInventory)
                    {
                        return false;
                    }

                    // Both indexes are checked before the lists are indexed; IsValidSlotIndex also
                    // rejects a null slot list.
                    if (!IsValidSlotIndex(sourceInventory, action.SourceSlot) ||
                        !IsValidSlotIndex(targetInventory, action.TargetSlot))
                    {
                        return false;
                    }

                    var sourceSlot = sourceInventory.InventorySlots[action.SourceSlot];

                    // Nothing slots are disabled, so they can be neither the source nor the target
                    // of a move.
                    if (sourceSlot.SlotType == InventorySlotType.Nothing)
                    {
                        return false;
                    }

                    var targetSlot = targetInventory.InventorySlots[action.TargetSlot];

                    if (targetSlot.SlotType == InventorySlotType.Nothing)
                    {
                        return false;
                    }

                    // If source slot is empty ignore
                    if (sourceSlot.IsEmpty)
                    {
                        // A source that holds no item gives nothing to move.
                        return false;
                    }

                    // If destination slot is empty, then given rules we allow it
                    if (targetSlot.IsEmpty)
                    {
                        // If slot is a quick slot then it's fine, quick slots don't have validation
                        if (targetSlot.SlotType == InventorySlotType.Anything)
                        {
                            // Move items into free slot
                            targetSlot.ItemId = sourceSlot.ItemId;
                            // An Anything target accepts any item without looking up its entity.
                            // Only the Guid is copied across, and then the source slot is cleared.
                            sourceSlot.Clear();
                        }
                        else
                        {
                            // Try to get item in source slot
                            var sourceSlotItemEntity = GetItemEntityInSlot(sourceInventory, sourceSlot);

                            // Check for a source item
                            if (sourceSlotItemEntity != null)
                            {
                                // Get item
                                var sourceSlotItem = sourceSlotItemEntity.GetComponent<Item>();

                                // If types don't match, then don't continue
                                if (sourceSlotItem.SlotType != targetSlot.SlotType)
                                {
                                    // A typed target only accepts an item whose Item.SlotType
                                    // equals the slot type. If the source id resolves to no
                                    // entity, nothing moves, but execution still reaches the
                                    // SlotUpdated calls and returns true.
                                    return false;
                                }

                                // Move items into free slot, all validation is done
                                targetSlot.ItemId = sourceSlot.ItemId;
                                sourceSlot.Clear();
                            }
                        }
                    }
                    else
                    {
                        // Try to get item in source slot
                        var sourceSlotItemEntity = GetItemEntityInSlot(sourceInventory, sourceSlot);

                        // Check for a source and target item
                        if (sourceSlotItemEntity != null)
                        {
                            // Get item
                            var sourceSlotItem = sourceSlotItemEntity.GetComponent<Item>();

                            // Try to get item in target slot
                            var targetSlotItemEntity = GetItemEntityInSlot(targetInventory, targetSlot);

                            // Check for a destination item
                            if (targetSlotItemEntity != null)
                            {
                                // Get item
                                var targetSlotItem = targetSlotItemEntity.GetComponent<Item>();

                                // Stacks merge only when the source item is Stackable and both
                                // items share a TemplateName. Otherwise the slot-type test further
                                // down decides whether the two items are exchanged.
                                if (sourceSlotItem.Stackable && sourceSlotItem.TemplateName == targetSlotItem.TemplateName)
                                {
                                    // If target slot is full
                                    if (targetSlotItem.Quantity < targetSlotItem.MaxQuantity)
                                    {
                                        // Get difference
                                        var overflow = targetSlotItem.MaxQuantity - targetSlotItem.Quantity;

                                        // Check overflow against source quantity
                                        if (overflow >= sourceSlotItem.Quantity)
                                        {
                                            // If overflow doesn't reach capacity, then do a simple merge
                                            targetSlotItem.Quantity += sourceSlotItem.Quantity;

                                            // Remove source item
                                            sourceSlot.Clear();
                                            // The whole source stack fits, for example target 7 of
                                            // 10 receiving 3 ends at 10. The source slot is then
                                            // cleared and its entity deleted.
                                            this.EntityLayer.DeleteEntity(sourceSlotItemEntity);
                                        }
                                        else if (overflow > 0)
                                        {
                                            // Do partial merge
                                            targetSlotItem.Quantity += overflow;
                                            // Partial merge. Example: a target at 7 of 10 with a
                                            // source of 5 gives overflow 3, so the target ends at
                                            // 10 and the source keeps 2 in its own slot. Overflow
                                            // is positive here because a full target takes the
                                            // exchange branch instead.
                                            sourceSlotItem.Quantity -= overflow;
                                        }
                                    }
                                    else
                                    {
                                        // Swap items
                                        var tmpId = targetSlot.ItemId;
                                        // A full target stack of the same template is simply
                                        // exchanged with the source. This path skips the slot-type
                                        // compatibility test used in the next branch.
                                        targetSlot.ItemId = sourceSlot.ItemId;
                                        sourceSlot.ItemId = tmpId;
                                    }
                                }
                                else if (sourceSlot.SlotType == targetSlot.SlotType ||
                                        (sourceSlot.SlotType == InventorySlotType.Anything && targetSlot.SlotType == sourceSlotItem.SlotType) ||
                                        (targetSlot.SlotType == InventorySlotType.Anything && sourceSlot.SlotType == targetSlotItem.SlotType))
                                {
                                    // Swap items
                                    var tmpId = targetSlot.ItemId;
                                    // An exchange is allowed when both slots have the same type,
                                    // or when one is an Anything slot and the item leaving it fits
                                    // the other slot's type. For example, an Anything slot holding
                                    // an item of SlotType X can swap with an occupied slot of type
                                    // X.
                                    targetSlot.ItemId = sourceSlot.ItemId;
                                    sourceSlot.ItemId = tmpId;

                                    // If we are moving the selected active slot, set it as the previous selected
                                    if (sourceInventoryActionBarSelection != null &&
                                        sourceSlot.SlotId == sourceInventoryActionBarSelection.SelectedSlot)
                                    {
                                        // The source was the selected action-bar slot, so
                                        // PreviousSelectedSlot now points at the target slot.
                                        // Because selectedChanged sends the target through
                                        // SlotUpdated first, the item that left the selected slot
                                        // is unequipped before the incoming item is equipped
                                        // there.
                                        sourceInventoryActionBarSelection.PreviousSelectedSlot = targetSlot.SlotId;
                                        selectedChanged = true;
                                    }

                                    if (targetInventoryActionBarSelection != null &&
                                        targetSlot.SlotId == targetInventoryActionBarSelection.SelectedSlot)
                                    {
                                        // Mirror case where the target is the selected slot.
                                        // selectedChanged stays false, so the source (now holding
                                        // the outgoing item) is updated first and receives
                                        // UnEquipped, then the target receives Equipped.
                                        targetInventoryActionBarSelection.PreviousSelectedSlot = sourceSlot.SlotId;
                                    }
                                }
                                else
                                {
                                    // Incompatible slot types: nothing has been changed yet, so
                                    // the swap is rejected.
                                    return false;
                                }
                            }
                        }
                    }

                    // Check quick slot selection
                    if (selectedChanged)
                    {
                        // The order matters because SlotUpdated sends UnEquipped and Equipped as
                        // side effects. The slot that lost the selected item is processed before
                        // the slot that receives it.
                        SlotUpdated(targetInventory, targetSlot, targetInventoryActionBarSelection);
                        SlotUpdated(sourceInventory, sourceSlot, sourceInventoryActionBarSelection);
                    }
                    else
                    {
                        SlotUpdated(sourceInventory, sourceSlot, sourceInventoryActionBarSelection);
                        SlotUpdated(targetInventory, targetSlot, targetInventoryActionBarSelection);
                    }

                    // Update selection states
                    if (sourceInventoryActionBarSelection != null)
                    {
                        // PreviousSelectedSlot is set back to SelectedSlot, so the temporary
                        // redirection above only affects this swap's SlotUpdated calls.
                        sourceInventoryActionBarSelection.PreviousSelectedSlot =
                            sourceInventoryActionBarSelection.SelectedSlot;
                    }

                    if (targetInventoryActionBarSelection != null)
                    {
                        targetInventoryActionBarSelection.PreviousSelectedSlot =
                            targetInventoryActionBarSelection.SelectedSlot;
                    }

                    break;

                // Drops the item that the source slot points at. A slot id that resolves to no
                // entity, or a drop refused by DoDropItem (missing Item or Identity, or CanDrop
                // false), changes nothing but still ends in the final return true.
                case InventoryActionType.Drop:
                    if (!IsValidSlotIndex(sourceInventory, action.SourceSlot))
                    {
                        return false;
                    }

                    var dropSourceSlot = sourceInventory.InventorySlots[action.SourceSlot];

                    if (dropSourceSlot.SlotType == InventorySlotType.Nothing)
                    {
                        return false;
                    }

                    var dropItemEntity = GetItemEntityInSlot(sourceInventory, dropSourceSlot);

                    if (dropItemEntity != null)
                    {
                        if (DoDropItem(sourceInventory, dropItemEntity))
                        {
                            // DoDropItem has already cleared the slot; this call recomputes the
                            // owner's style, animation and equip flags for that slot.
                            SlotUpdated(sourceInventory, dropSourceSlot, sourceInventoryActionBarSelection);
                        }
                    }
                    break;

                // Moves an item into a slot of the item's own SlotType. The
                // Where/OrderByDescending/ThenBy query prefers empty slots first, then the lowest
                // SlotId. If every matching slot is occupied, the lowest-id one is chosen, and the
                // Swap rules then merge or exchange the two items.
                case InventoryActionType.Equip:
                    if (!IsValidSlotIndex(sourceInventory, action.SourceSlot))
                    {
                        return false;
                    }

                    var quickSourceSlot = sourceInventory.InventorySlots[action.SourceSlot];

                    if (quickSourceSlot.SlotType == InventorySlotType.Nothing)
                    {
                        return false;
                    }

                    if (quickSourceSlot.IsEmpty)
                    {
                        return false;
                    }
                    
                    var quickItemEntity = GetItemEntityInSlot(sourceInventory, quickSourceSlot);

                    // Check for an item
                    if (quickItemEntity != null)
                    {
                        // Get item
                        Item sourceItem = quickItemEntity.GetComponent<Item>();

                        // Check if item is equippable or if it doesn't belong in an inventory slot
                        if (sourceItem.SlotType == InventorySlotType.Anything)
                        {
                            // Items whose SlotType is Anything have no dedicated slot to go to, so
                            // the request is rejected.
                            return false;
                        }

                        // Find empty free slot in target
                        var quickTargetSlot = targetInventory.InventorySlots
                            .Where(s => s.SlotType == sourceItem.SlotType)
                            .OrderByDescending(s => s.IsEmpty)
                            .ThenBy(s => s.SlotId)
                            .FirstOrDefault();

                        // Check target slot
                        if (quickTargetSlot != null)
                        {
                            // Prepare next action
                            action.ActionType = InventoryActionType.Swap;
                            // The caller's action object is rewritten in place into a Swap with
                            // these slot ids and processed recursively; Process resets its type to
                            // None afterwards. If no slot of the item's type exists, the case
                            // breaks instead.
                            action.SourceSlot = quickSourceSlot.SlotId;
                            action.TargetSlot = quickTargetSlot.SlotId;

                            // Move item
                            return ProcessInventoryAction(entity, sourceInventory, targetInventory,
                                sourceInventoryActionBarSelection, targetInventoryActionBarSelection, action);
                        }
                    }

                    // Reached when the item entity is missing or no slot has the item's type; the
                    // method returns true with nothing changed.
                    break;

                // Moves the item to the first empty Anything slot of the target inventory through
                // a recursive Swap. When no such slot exists, the item is dropped with forceDrop
                // instead.
                case InventoryActionType.UnEquip:
                    if (!IsValidSlotIndex(sourceInventory, action.SourceSlot))
                    {
                        return false;
                    }

                    var selectSourceSlot = sourceInventory.InventorySlots[action.SourceSlot];

                    if (selectSourceSlot.SlotType == InventorySlotType.Nothing || 
                        selectSourceSlot.IsEmpty)
                    {
                        // Disabled or empty slots have nothing to unequip.
                        return false;
                    }

                    // Get target item
                    var quickItem = targetInventory.InventorySlots
                            .Where(s => s.SlotType == InventorySlotType.Anything && s.IsEmpty)
                            .FirstOrDefault();

                    // Check result
                    if (quickItem == null)
                    {
                        // Storage is full, try to get rid of the item
                        var sourceSlotItemEntity = GetItemEntityInSlot(sourceInventory, selectSourceSlot);

                        // Add back to terrain
                        if (sourceSlotItemEntity == null)
                        {
                            // The slot points at no entity, so only the slot's client-side state
                            // is refreshed.
                            SlotUpdated(sourceInventory, selectSourceSlot, sourceInventoryActionBarSelection);
                            break;
                        }
                        else
                        {
                            // With forceDrop true, CanDrop cannot block the drop. DoDropItem
                            // clears the slot and, for a worn or selected action-bar slot, sends
                            // UnEquipped.
                            DoDropItem(sourceInventory, sourceSlotItemEntity, null, true);
                        }
                    }
                    else
                    {
                        // Prepare next action
                        action.ActionType = InventoryActionType.Swap;
                        action.SourceSlot = selectSourceSlot.SlotId;
                        action.TargetSlot = quickItem.SlotId;

                        // Move item
                        return ProcessInventoryAction(entity, sourceInventory, targetInventory,
                            sourceInventoryActionBarSelection, targetInventoryActionBarSelection, action);
                    }
                    break;

                // Moves Quantity units of a stackable item to another slot. An empty target
                // receives a newly created entity of the same template. An occupied target of the
                // same template is topped up to its MaxQuantity. The source stack keeps whatever
                // is not moved.
                case InventoryActionType.Split:
                    if (!IsValidSlotIndex(sourceInventory, action.SourceSlot) ||
                        !IsValidSlotIndex(targetInventory, action.TargetSlot) ||
                        !(action.Quantity > 0))
                    {
                        return false;
                    }

                    var splitSourceSlot = sourceInventory.InventorySlots[action.SourceSlot];

                    if (splitSourceSlot.SlotType == InventorySlotType.Nothing || 
                        splitSourceSlot.IsEmpty)
                    {
                        return false;
                    }

                    var splitTargetSlot = targetInventory.InventorySlots[action.TargetSlot];

                    if (splitTargetSlot.SlotType == InventorySlotType.Nothing)
                    {
                        return false;
                    }

                    var splitSourceItemEntity = GetItemEntityInSlot(sourceInventory, splitSourceSlot);
                    var splitSourceItem = EntityLayer.GetComponent<Item>(splitSourceItemEntity);

                    // Non-stackable items are rejected outright. A Quantity of at least the whole
                    // stack (for example 10 of 10) is passed on as a fresh Swap action, so it
                    // merges or exchanges by the Swap rules. The caller's own action object is
                    // left unchanged in that case.
                    if (!splitSourceItem.Stackable)
                    {
                        return false;
                    }

                    // If split is higher or equal to quantity, treat it as a move
                    if (action.Quantity >= splitSourceItem.Quantity)
                    {    
                        // Prepare next action
                        return ProcessInventoryAction(entity, sourceInventory, targetInventory,
                            sourceInventoryActionBarSelection, targetInventoryActionBarSelection,
                            new InventoryAction()
                            {
                                ActionType = InventoryActionType.Swap,
                                SourceSlot = action.SourceSlot,
                                TargetSlot = action.TargetSlot
                            });
                    }
                    else if (splitTargetSlot.IsEmpty)
                    {
                        // Typed slots only take items of their own type, as in MOVE
                        if (splitTargetSlot.SlotType != InventorySlotType.Anything &&
                            splitSourceItem.SlotType != splitTargetSlot.SlotType)
                        {
                            // An empty typed target only takes an item of the same SlotType; an
                            // Anything target takes any item.
                            return false;
                        }

                        // Create copy of item
                        var newItemEntity = this.EntityLayer.CreateEntity(splitSourceItem.TemplateName);
                        // The new entity is built from the source's TemplateName. Its Item and
                        // Identity components are read right after creation, and the slot will
                        // refer to the Identity.Id the new entity received.
                        var newSplitItem = this.EntityLayer.GetComponent<Item>(newItemEntity);
                        var newSplitIdentity = this.EntityLayer.GetComponent<global::RealmExplorer.Server.Components.Identity>(newItemEntity);

                        // The owner id for the new InventoryItem comes from the target inventory's
                        // entity. If that entity has no Identity, Guid.Empty is stored.
                        var targetIdentity = this.EntityLayer.GetComponent<global::RealmExplorer.Server.Components.Identity>(targetInventory.Entity);

                        // Flag component
                        if (!this.EntityLayer.HasComponent<InventoryItem>(newItemEntity))
                        {
                            // InventoryItem is added only when the template did not already supply
                            // it. GetItemEntityInSlot filters on this component, so the new entity
                            // could not be found from its slot without it.
                            this.EntityLayer.AddComponent(newItemEntity, new InventoryItem()
                            {
                                OwnerId = targetIdentity != null ? targetIdentity.Id : Guid.Empty
                            });
                        }

                        // If split is lower than quantity we need to split, set new quantity
                        newSplitItem.Quantity = action.Quantity;
                        // Example: splitting 4 off a stack of 10 gives the new entity 4 and leaves
                        // 6 in the source slot, keeping the total at 10.
                        splitSourceItem.Quantity -= action.Quantity;
                        
                        // Set item id in empty slot
                        splitTargetSlot.ItemId = newSplitIdentity.Id;

                        // Source slot
                        this.SlotUpdated(sourceInventory, splitSourceSlot);

                        // Update target
                        this.SlotUpdated(targetInventory, splitTargetSlot);
                    }
                    else
                    {
                        // We have an existing stack, get item
                        var targetSplitItemStackEntity = GetItemEntityInSlot(targetInventory, splitTargetSlot);
                        // An occupied target is only merged into, never exchanged. A different
                        // template or a full target stack rejects the split.
                        var targetSplitItemStack = EntityLayer.GetComponent<Item>(targetSplitItemStackEntity);

                        // Check if stackable is supported
                        if (splitSourceItem.TemplateName != targetSplitItemStack.TemplateName)
                        {
                            return false;
                        }

                        // Check if slot is full
                        if (targetSplitItemStack.Quantity >= targetSplitItemStack.MaxQuantity)
                        {
                            return false;
                        }

                        // Free room in the target stack; it is positive because the full case
                        // returned above.
                        var overflow = targetSplitItemStack.MaxQuantity - targetSplitItemStack.Quantity;

                        // Check overflow against source quantity
                        if (action.Quantity <= overflow)
                        {
                            // If overflow doesn't reach capacity, then do a simple merge
                            targetSplitItemStack.Quantity += action.Quantity;
                            // Example: a target at 7 of 10 with Quantity 2 has overflow 3, which
                            // covers it; the target becomes 9 and the source loses 2.
                            splitSourceItem.Quantity -= action.Quantity;
                        }
                        else
                        {
                            // Do partial merge
                            targetSplitItemStack.Quantity += overflow;
                            // Example: a target at 7 of 10 with Quantity 5 receives only the
                            // overflow of 3. The target ends at 10, and the source loses 3 rather
                            // than the 5 requested.
                            splitSourceItem.Quantity -= overflow;
                        }

                        // Update
                        this.SlotUpdated(sourceInventory, splitSourceSlot);
                        this.SlotUpdated(targetInventory, splitTargetSlot);
                    }
                    break;
                
                // Drops Quantity units of a stackable item, leaving the rest in the slot. A
                // Quantity at or above the stack size drops the whole entity and returns
                // DoDropItem's result.
                case InventoryActionType.SplitDrop:
                    if (!IsValidSlotIndex(sourceInventory, action.SourceSlot) ||
                        !(action.Quantity > 0))
                    {
                        return false;
                    }

                    var consumeSourceSlot = sourceInventory.InventorySlots[action.SourceSlot];

                    if (consumeSourceSlot.SlotType == InventorySlotType.Nothing || 
                        consumeSourceSlot.IsEmpty)
                    {
                        return false;
                    }

                    var consumeSourceItemEntity = GetItemEntityInSlot(sourceInventory, consumeSourceSlot);
                    var consumeSourceItem = EntityLayer.GetComponent<Item>(consumeSourceItemEntity);

                    if (!consumeSourceItem.Stackable)
                    {
                        return false;
                    }

                    // Check quantity amounts
                    if (action.Quantity >= consumeSourceItem.Quantity)
                    {
                        return DoDropItem(sourceInventory, consumeSourceItemEntity);
                    }
                    else
                    {
                        // Create copy of item
                        var newConsumeItemEntity = this.EntityLayer.CreateEntity(consumeSourceItem.TemplateName);
                        // The dropped part is a new entity of the same template holding Quantity
                        // units and is not put into any slot. DoDropItem therefore has no slot to
                        // clear; it only reduces terrain stock, places the entity at the owner's
                        // Transform, or deletes it if the owner has no Transform.
                        var newConsumeItem = this.EntityLayer.GetComponent<Item>(newConsumeItemEntity);

                        // If split is lower than quantity we need to split, set new quantity
                        newConsumeItem.Quantity = action.Quantity;

                        // Drop it on the floor
                        if (!this.DoDropItem(sourceInventory, newConsumeItemEntity))
                        {
                            // If the drop is refused, for example because the template's CanDrop
                            // is false, the temporary entity is deleted. The source stack keeps
                            // its full quantity, because the reduction below only happens after a
                            // successful drop.
                            this.EntityLayer.DeleteEntity(newConsumeItemEntity);
                            return false;
                        }

                        // Reduce original quantity
                        consumeSourceItem.Quantity -= action.Quantity;

                        // Update
                        this.SlotUpdated(sourceInventory, consumeSourceSlot);
                    }
                    break;
                // Consolidates partial stacks of the same template within the source inventory.
                // Non-full stackable stacks are grouped by TemplateName in slot order, and later
                // stacks are then poured into earlier ones.
                case InventoryActionType.Tidy:
                    // Gather all stackable items that still have room
                    var stackableSlots = new Dictionary<string, List<InventorySlot>>();
                    // Slots are scanned by list position, which also sets the fill order inside
                    // each group.
                    for (var i = 0; i < sourceInventory.InventorySlots.Count; i++)
                    {
                        var slot = sourceInventory.InventorySlots[i];
                        if (slot.SlotType == InventorySlotType.Nothing || slot.IsEmpty)
                        {
                            continue;
                        }

                        var itemEntity = GetItemEntityInSlot(sourceInventory, slot);
                        var item = this.EntityLayer.GetComponent<Item>(itemEntity);

                        if (!item.Stackable)
                        {
                            continue;
                        }

                        // Full stacks are left out of the groups, so they neither give nor receive
                        // units.
                        if (item.Quantity >= item.MaxQuantity)
                        {
                            continue;
                        }
                        
                        if (!stackableSlots.ContainsKey(item.TemplateName))
                        {
                            stackableSlots[item.TemplateName] = new List<InventorySlot>();
                        }

                        // Each group keeps its slots in ascending list order.
                        stackableSlots[item.TemplateName].Add(slot);
                    }

                    // ElementAt only serves to visit each template group once. Inside a group, j
                    // walks backwards from the last slot and k forwards from the first, so units
                    // flow toward the lowest positions.
                    for (var i = 0; i < stackableSlots.Count; i++)
                    {
                        var currentItem = stackableSlots.ElementAt(i);

                        var slots = currentItem.Value;

                        // j stops at 1 because the group's first slot has no earlier stack to pour
                        // into.
                        for (var j = slots.Count - 1; j > 0; j--)
                        {
                            var currentFrom = slots[j];

                            var currentFromEntity = GetItemEntityInSlot(sourceInventory, currentFrom);
                            var currentFromItem = this.EntityLayer.GetComponent<Item>(currentFromEntity);
                            
                            // Records whether this donor stack moved any units at all.
                            var hadNext = false;

                            // Find free spot, yeah worst case is n^2 but I don't have Paul the Octopus
                            for (var k = 0; k < j; k++)
                            {
                                var currentTo = slots[k];

                                var currentToEntity = GetItemEntityInSlot(sourceInventory, currentTo);
                                var currentToItem = this.EntityLayer.GetComponent<Item>(currentToEntity);

                                // If there's space
                                if (currentToItem.Quantity < currentToItem.MaxQuantity)
                                {
                                    // Example with MaxQuantity 10 and group stacks 6, 8, 5. The
                                    // donor 5 first gives 4 to the 6 (now 10, donor left with 1),
                                    // then 1 to the 8 (now 9), and is deleted. Next the donor 9
                                    // finds the 10 full, moves nothing, and the group ends.
                                    var overflow = currentToItem.MaxQuantity - currentToItem.Quantity;

                                    // If it's enough to cover completely
                                    if (overflow >= currentFromItem.Quantity)
                                    {
                                        hadNext = true;

                                        // If overflow doesn't reach capacity, then do a simple merge
                                        currentToItem.Quantity += currentFromItem.Quantity;

                                        // Remove source item
                                        currentFrom.Clear();
                                        this.EntityLayer.DeleteEntity(currentFromEntity);

                                        SlotUpdated(sourceInventory, currentFrom);
                                        SlotUpdated(targetInventory, currentTo);

                                        // No need to keep looping planet
                                        break;
                                    }
                                    else if (overflow > 0)
                                    {
                                        // If there's space, but not enough to cover,
                                        // do temporary merge in case there's more space down the line
                                        hadNext = true;

                                        // Do partial merge
                                        currentToItem.Quantity += overflow;
                                        currentFromItem.Quantity -= overflow;

                                        SlotUpdated(sourceInventory, currentFrom);
                                        SlotUpdated(targetInventory, currentTo);
                                    }
                                }
                            }

                            // If no item in this slot was merged, we should stop looking for matches
                            if (!hadNext)
                            {
                                // A donor that moved nothing proves every earlier stack in the
                                // group is full. The remaining donors are among those earlier
                                // stacks, so nothing more can move.
                                break;
                            }
                        }
                    }

                    break;
            }
            
            // Every case that breaks, and every action type without a case, ends here. Callers
            // therefore see true whenever validation did not reject the action.
            return true;
        }

        /// <summary>
        /// Guards every list index taken from an action; a null slot list counts as invalid.
        /// </summary>
        private static bool IsValidSlotIndex(Components.Inventory.Inventory inventory, int slotIndex)
        {
            return inventory.InventorySlots != null &&
                   slotIndex >= 0 &&
                   slotIndex < inventory.InventorySlots.Count;
        }

        /// <summary>
        /// Applies a pending action-bar selection change. Both slots are refreshed while
        /// PreviousSelectedSlot points at the old slot, so for action-bar slots the old item gets
        /// UnEquipped and the new one gets Equipped. PreviousSelectedSlot is then brought level
        /// with SelectedSlot. Nothing happens without a selection or when RequestedSlot already
        /// equals SelectedSlot.
        /// </summary>
        public void SelectSlot(Components.Inventory.Inventory inventory, ActionBarSelection actionBarSelection)
        {
            if (actionBarSelection == null)
            {
                return;
            }

            if (actionBarSelection.SelectedSlot == actionBarSelection.RequestedSlot)
            {
                return;
            }

            // Update selected slot
            actionBarSelection.PreviousSelectedSlot = actionBarSelection.SelectedSlot;
            actionBarSelection.SelectedSlot = actionBarSelection.RequestedSlot;

            // Inform slots about updates
            SlotUpdated(inventory, actionBarSelection.PreviousSelectedSlot);
            // The byte overload indexes the slot list directly, so the requested slot id must be a
            // valid list index.
            SlotUpdated(inventory, actionBarSelection.SelectedSlot);

            // Update state
            actionBarSelection.PreviousSelectedSlot = actionBarSelection.SelectedSlot;
        }

        /// <summary>
        /// Resolves a slot to its item by scanning every entity that has Identity, Item and
        /// InventoryItem for a matching Identity.Id. Each call is linear in the number of such
        /// entities and returns null when none matches. An entity without InventoryItem is not
        /// found even if a slot still holds its id.
        /// </summary>
        public Entity GetItemEntityInSlot(Components.Inventory.Inventory inventory, InventorySlot slot)
        {
            return this.EntityLayer
                .GetEntities(
                    Aspect
                        .All(
                            typeof (Identity),
                            typeof (Item),
                            typeof (InventoryItem)
                        )
                )
                .FirstOrDefault(
                    e =>
                        e.GetComponent<Identity>()
                            .Id == slot.ItemId);
        }

        /// <summary>
        /// Finds the slot by SlotId rather than by list position, and returns null for an unknown
        /// id.
        /// </summary>
        public Entity GetItemEntityInSlot(Components.Inventory.Inventory inventory, byte slotId)
        {
            var slot = inventory.InventorySlots.FirstOrDefault(s => s.SlotId == slotId);
            if (slot != null)
            {
                return GetItemEntityInSlot(inventory, slot);
            }
            return null;
        }

        /// <summary>
        /// Returns the item in the owner's selected action-bar slot, or null when the owner has no
        /// ActionBarSelection.
        /// </summary>
        public Entity GetSelectedItemEntity(Components.Inventory.Inventory inventory)
        {
            var actionBarSelection = this.EntityLayer.GetComponent<ActionBarSelection>(inventory.Entity);

            if (actionBarSelection == null)
            {
                return null;
            }

            return GetItemEntityInSlot(inventory, actionBarSelection.SelectedSlot);
        }
        
        /// <summary>
        /// Takes up to quantity units of a template from occupied action-bar and Anything slots, in
        /// list order, and returns the amount it could not take. Example: asking for 5 with stacks
        /// of 3 and 4 empties and deletes the first (2 still needed), leaves 2 in the second, and
        /// returns 0.
        /// </summary>
        public float Consume(Components.Inventory.Inventory inventory, string templateName, float quantity)
        {
            // A zero or negative request returns 0 immediately with nothing taken.
            if (quantity <= 0)
            {
                return 0;
            }

            var actionBarSelection = this.EntityLayer.GetComponent<ActionBarSelection>(inventory.Entity);

            if (actionBarSelection == null)
            {
                // An owner without an ActionBarSelection has nothing taken and also gets 0 back.
                return 0;
            }

            var anyUpdate = false;
            // Running total taken so far. It is compared with its value before each slot so that
            // each slot's share can be measured.
            var consumedQuantity = 0f;

            // Consume from left to right until wallet has the result or runs dry
            var itemSlots = inventory.InventorySlots
                .Where(s => !s.IsEmpty && (s.SlotType == InventorySlotType.ActionBar 
                                        || s.SlotType == InventorySlotType.Anything))
                .ToList();

            // itemSlots is a snapshot made with ToList, so clearing slots inside the loop does not
            // disturb the iteration.
            foreach (var currentSlot in itemSlots)
            {
                var itemEntity = GetItemEntityInSlot(inventory, currentSlot);
                
                if (itemEntity != null)
                { 
                    var item = this.EntityLayer.GetComponent<Item>(itemEntity);
                    var consumedBefore = consumedQuantity;

                    if (item.TemplateName == templateName)
                    {
                        // If quantity is lesser or equals, use all item
                        if (item.Quantity <= quantity)
                        {
                            // The whole stack is used up. Its slot is cleared, and if it was the
                            // selected slot UnEquipped is forced through before the entity is
                            // deleted, so equip effects are undone first.
                            consumedQuantity += item.Quantity;
                            quantity -= item.Quantity;
                            item.Quantity = 0;

                            // Empty slot
                            currentSlot.Clear();

                            // Unequip if active slot
                            if (currentSlot.SlotId == actionBarSelection.SelectedSlot)
                            {
                                // Send unequip
                                this.EntityLayer.ForceSystemProcessing(
                                    itemEntity,
                                    this.EntityLayer.AddComponent(itemEntity, new UnEquipped())
                                    );
                            }

                            // Delete item
                            this.EntityLayer.DeleteEntity(itemEntity);

                            // Flag as updated
                            anyUpdate = true;

                            // Update slot in client
                            SlotUpdated(inventory, currentSlot.SlotId);
                        }
                        else if (item.Quantity > quantity)
                        {
                            // Partial use leaves the entity in its slot with a smaller Quantity;
                            // no SlotUpdated is sent for it.
                            consumedQuantity += quantity;
                            item.Quantity -= quantity;
                            quantity = 0;

                            anyUpdate = true;
                        }
                    }

                    // Update terrain
                    var terrainItem = this.EntityLayer.GetComponent<TerrainItem>(itemEntity);
                    // The terrain stock is reduced only by what was taken from this slot.
                    if (terrainItem != null && consumedQuantity > consumedBefore)
                    {
                        // Fire and forget
                        var terrainInventory = this.EntityLayer.GetComponent<TerrainInventory>(inventory.Entity);
                        if (terrainInventory != null)
                        {
                            // Example: if the running total went from 3 to 5 on this slot, the
                            // owner's TerrainInventory is told to consume 2 of the item's terrain
                            // type.
                            terrainInventory.Consume(terrainItem.Type, consumedQuantity - consumedBefore);

                            this.EntityLayer.NetworkFlush(terrainInventory);
                        }
                    }
                }

                // Stops once the request is met. quantity cannot drop below zero, because each
                // step takes at most what remains.
                if (quantity <= 0)
                {
                    break;
                }
            }

            // Result
            if (anyUpdate)
            {
                // Crafting is re-evaluated and the inventory flushed only when some stack actually
                // changed.
                UpdateCraft(inventory);
                this.EntityLayer.NetworkFlush(inventory);
            }

            // The unmet remainder; for example, asking for 5 when only 3 are held returns 2.
            return quantity;
        }

        /// <summary>
        /// Moves an item entity between inventories in three steps. DropItem removes it from the
        /// owner and places it at the owner's Transform. Acquire picks it up into the target by
        /// topping up stacks or using a free slot. If it landed in a slot and the requested slot is
        /// empty, a Swap then moves it to the requested slot.
        /// </summary>
        public void TransferItem(Components.Inventory.Inventory ownerInventory, Components.Inventory.Inventory targetInventory, Entity item, byte targetSlotId)
        {
            if (item == null ||
                ownerInventory == null ||
                targetInventory == null)
            {
                return;
            }

            // Remove from owner
            if (DropItem(ownerInventory, item, null, false))
            {
                // Transfer to target inventory
                Acquire(targetInventory,
                        item);

                // If Acquire merged the item entirely into existing stacks, no slot holds its id,
                // itemSlot is null, and no swap follows.
                var itemIdentity =
                    this.EntityLayer.GetComponent<Identity>(item);

                // Get slot that item went into
                var itemSlot = GetSlotContainingItem(targetInventory, itemIdentity);

                // Check if slot was found
                if (itemSlot != null)
                {
                    // Find target slot
                    var toSlot = targetInventory.InventorySlots[targetSlotId];

                    // targetSlotId indexes the slot list directly. The move only happens into an
                    // empty slot, and the Swap runs without any action-bar selection.
                    if (toSlot.IsEmpty)
                    {
                        this.ProcessInventoryAction(targetInventory.Entity, targetInventory, targetInventory, null, null,
                                           new InventoryAction()
                                           {
                                               ActionType = InventoryActionType.Swap,
                                               SourceSlot = itemSlot.SlotId,
                                               TargetSlot = targetSlotId
                                           });
                    }
                }
            }
        }

        /// <summary>
        /// Overload that respects the item's CanAcquire flag.
        /// </summary>
        public void Acquire(Components.Inventory.Inventory inventory, Entity itemEntity)
        {
            Acquire(inventory, itemEntity, false);
        }

        /// <summary>
        /// Picks an item entity up in a fixed order. It first tops up occupied action-bar stacks of
        /// the same template. Any remainder goes to the first empty action-bar slot if the item's
        /// SlotType is ActionBar; otherwise it tops up Anything stacks and then takes the first
        /// empty Anything slot. acquired sums what was taken for the terrain inventory, and a fully
        /// absorbed entity is deleted.
        /// </summary>
        public void Acquire(Components.Inventory.Inventory inventory, Entity itemEntity, bool forceAcquire)
        {
            var item = this.EntityLayer.GetComponent<Item>(itemEntity);

            if (item == null)
            {
                return;
            }

            // forceAcquire skips only the CanAcquire test; the ownership check below still
            // applies.
            if (!item.CanAcquire && !forceAcquire)
            {
                return;
            }

            // Get owner identity
            var ownerIdentity = this.EntityLayer.GetComponent<Identity>(inventory.Entity);
            if (ownerIdentity == null)
            {
                return;
            }

            // Check owner
            var inventoryItem = this.EntityLayer.GetComponent<InventoryItem>(itemEntity);
            if (inventoryItem != null)
            {
                // Inventory items are not for stealing
                if (ownerIdentity.Id != inventoryItem.OwnerId)
                {
                    // An item already marked with InventoryItem can only be picked up by the
                    // inventory whose owner Identity matches its OwnerId.
                    return;
                }
            }

            // Get template
            var templateName = item.Name;

            // Get identity
            var identity = this.EntityLayer.GetComponent<Identity>(itemEntity);

            if (identity == null)
            {
                return;
            }

            // Pickup process

            // Delta pickup for wallet
            var acquired = 0f;

            // Whether or not it was actually processed
            var anyUpdate = false;


            // Stack
            if (item.Stackable)
            {
                // Try to find stackable space in existing slots
                var itemSlots = inventory.InventorySlots
                    .Where(s => !s.IsEmpty && s.SlotType == InventorySlotType.ActionBar)
                    .ToList();

                // The first stacking pass covers occupied action-bar slots, whatever the incoming
                // item's SlotType.
                foreach (var currentSlot in itemSlots)
                {
                    // Get entity
                    var currentItemEntity = GetItemEntityInSlot(inventory, currentSlot);

                    if (currentItemEntity != null)
                    {
                        var currentItem = this.EntityLayer.GetComponent<Item>(currentItemEntity);

                        if (currentItem.TemplateName == item.TemplateName &&
                            currentItem.Quantity < currentItem.MaxQuantity) // IF slot is NOT full 
                        {
                            // Flag as updated
                            anyUpdate = true;

                            // Add item to slot
                            // Get overflow
                            var overflow = currentItem.MaxQuantity - currentItem.Quantity;

                            // If overflow doesn't reach capacity, then do a simple merge
                            if (overflow >= item.Quantity)
                            {
                                // Everything fits: the incoming entity drops to 0, which later
                                // leads to its deletion.
                                acquired += item.Quantity;
                                currentItem.Quantity += item.Quantity;
                                item.Quantity = 0;
                            }
                            else
                            {
                                // Do partial merge
                                acquired += overflow;
                                // Example: a stack at 8 of 10 receiving 5 takes the overflow of 2.
                                // The incoming item keeps 3 for later slots, and acquired grows by
                                // 2.
                                currentItem.Quantity += overflow;
                                item.Quantity -= overflow;
                            }
                        }
                    }

                    if (item.Quantity <= 0)
                    {
                        break;
                    }
                }
            }

            // If we still haven't pick up the item completely, maybe we should refer to an empty slot
            if (item.Quantity > 0)
            {
                // Check first if it belongs in an action bar slot
                var freeQuickSlot =
                    inventory.InventorySlots
                        .FirstOrDefault(s => s.SlotType == InventorySlotType.ActionBar && s.IsEmpty);

                // The whole remaining entity goes into an empty action-bar slot only when its
                // SlotType is ActionBar. The slot then refers to this entity's own Identity, so
                // the picked-up entity itself becomes the held item.
                if (item.SlotType == InventorySlotType.ActionBar && freeQuickSlot != null)
                {
                    acquired += item.Quantity;

                    // Fill action bar slot
                    freeQuickSlot.ItemId = identity.Id;

                    // Flag as updated
                    anyUpdate = true;

                    // Terrain items don't have a transform
                    if (EntityLayer.HasComponent<Transform>(itemEntity))
                    {
                        // A held item carries no Transform; DoDropItem adds a fresh one when the
                        // item is dropped again.
                        EntityLayer.RemoveComponent<Transform>(itemEntity);
                    }

                    // Add flag
                    if (!this.EntityLayer.HasComponent<InventoryItem>(itemEntity))
                    {
                        // Marks ownership, so GetItemEntityInSlot can find the entity and other
                        // inventories cannot Acquire it.
                        this.EntityLayer.AddComponent(itemEntity, new InventoryItem()
                        {
                            OwnerId = ownerIdentity.Id
                        });
                    }

                    SlotUpdated(inventory, freeQuickSlot);
                }
                else
                {
                    // If item is stackable, try to find space on quick slots
                    if (item.Stackable)
                    {
                        // Try to find stackable space in existing slots
                        var itemSlots = inventory.InventorySlots
                            .Where(s => !s.IsEmpty && s.SlotType == InventorySlotType.Anything)
                            .ToList();

                        // Second stacking pass over occupied Anything slots, using the same
                        // overflow arithmetic as the action-bar pass.
                        foreach (var currentSlot in itemSlots)
                        {
                            // Get entity
                            var currentItemEntity = GetItemEntityInSlot(inventory, currentSlot);

                            if (currentItemEntity != null)
                            {
                                var currentItem = this.EntityLayer.GetComponent<Item>(currentItemEntity);

                                if (currentItem.TemplateName == item.TemplateName &&
                                    currentItem.Quantity < currentItem.MaxQuantity) // IF slot is NOT full 
                                {
                                    // Flag as updated
                                    anyUpdate = true;

                                    // Add item to slot
                                    // Get overflow
                                    var overflow = currentItem.MaxQuantity - currentItem.Quantity;

                                    // If overflow doesn't reach capacity, then do a simple merge
                                    if (overflow >= item.Quantity)
                                    {
                                        acquired += item.Quantity;
                                        currentItem.Quantity += item.Quantity;
                                        item.Quantity = 0;
                                    }
                                    else
                                    {
                                        // Do partial merge
                                        acquired += overflow;
                                        currentItem.Quantity += overflow;
                                        item.Quantity -= overflow;
                                    }
                                }
                            }

                            if (item.Quantity <= 0)
                            {
                                break;
                            }
                        }
                    }

                    // If item is still available, and we don't have quick space, 
                    // ignore type and attempt safekeeping slot
                    if (item.Quantity > 0)
                    {
                        // Add it to free slot
                        var freeSlot =
                            inventory.InventorySlots.FirstOrDefault(s => s.SlotType == InventorySlotType.Anything && s.IsEmpty);

                        // Whatever is left goes whole into the first empty Anything slot. If no
                        // such slot exists, the entity keeps its remaining Quantity and is neither
                        // placed nor deleted, and acquired counts only what merged.
                        if (freeSlot != null)
                        {
                            acquired += item.Quantity;
                            freeSlot.ItemId = identity.Id;

                            // Flag as updated
                            anyUpdate = true;

                            // Terrain items don't have a transform
                            if (EntityLayer.HasComponent<Transform>(itemEntity))
                            {
                                EntityLayer.RemoveComponent<Transform>(itemEntity);
                            }

                            // Add flag
                            if (!this.EntityLayer.HasComponent<InventoryItem>(itemEntity))
                            {
                                this.EntityLayer.AddComponent(itemEntity, new InventoryItem()
                                {
                                    OwnerId = ownerIdentity.Id
                                });
                            }

                            SlotUpdated(inventory, freeSlot);
                        } 
                    }
                }
    
                // Delete entity clientside
                if (item.Quantity <= 0)
                {
                    // I originally intended to keep this in Stackable, but then
                    // EntityLayer.ForceSystemProcessing will cause the entity
                    // to get deleted automatically
                    this.EntityLayer.DeleteEntity(itemEntity);
                }
            }
            else
            {
                // An empty removal should always succeed
                this.EntityLayer.DeleteEntity(itemEntity);
            }

            // Get item
            var terrainItem = this.EntityLayer.GetComponent<TerrainItem>(itemEntity);

            // If this is a terrain item, reflect on terrain inventory
            if (terrainItem != null)
            {
                // An entity that arrived with zero quantity was deleted by the branch above
                // without being placed, so acquired is 0 for it. Otherwise only the units actually
                // taken are added to the terrain stock.
                var terrainInventory = this.EntityLayer.GetComponent<TerrainInventory>(inventory.Entity);
                if (terrainInventory != null)
                {
                    terrainInventory.Acquire(terrainItem.Type, acquired);

                    this.EntityLayer.NetworkFlush(terrainInventory);
                }
            }
            
            // Only if we picked up anything
            if (anyUpdate)
            {
                // The pickup message and crafting refresh happen only if some slot changed. The
                // message uses Item.Name, read before any quantities changed, and is sent only
                // when the owner has a Player component.
                var ownerPlayerComponent = this.EntityLayer.GetComponent<Components.Player>(inventory.Entity);
                if (ownerPlayerComponent != null)
                {
                    TextMessenger.SendInfoMessage(ownerPlayerComponent, string.Format("Acquired {0}.", templateName), "ItemAcquire");
                }

                UpdateCraft(inventory);

                // Flush changes
                EntityLayer.NetworkFlush(inventory);
            }
        }

        /// <summary>
        /// Public drop: checks Identity and CanDrop (unless forced), then delegates to DoDropItem.
        /// On success it refreshes the slot the item occupied and flushes the inventory; otherwise
        /// it returns false.
        /// </summary>
        public bool DropItem(Components.Inventory.Inventory inventory, Entity itemEntity, Transform transform, bool forceDrop)
        {
            var item = itemEntity.GetComponent<Item>();
            var identity = itemEntity.GetComponent<Identity>();

            if (identity == null)
            {
                return false;
            }

            if (!item.CanDrop && !forceDrop)
            {
                return false;
            }

            // The slot is looked up before DoDropItem, because that call clears it and the item id
            // could no longer be matched afterwards.
            var foundSlot = GetSlotContainingItem(inventory, identity);

            // forceDrop is passed on so the inner CanDrop check agrees with the one above.
            if (DoDropItem(inventory, itemEntity, transform, forceDrop))
            {
                SlotUpdated(inventory, foundSlot);
                EntityLayer.NetworkFlush(inventory);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Overload that respects CanDrop and places the item at the owner's Transform.
        /// </summary>
        private bool DoDropItem(Components.Inventory.Inventory inventory, Entity itemEntity)
        {
            return DoDropItem(inventory, itemEntity, null, false);
        }

        /// <summary>
        /// Core drop. It unequips the item when it sat in a worn slot or the selected action-bar
        /// slot, clears that slot, and removes its quantity from the terrain stock. The entity is
        /// then either deleted (no position available) or put back into the world without its
        /// inventory and equip components. It also works for entities held in no slot, which
        /// SplitDrop relies on.
        /// </summary>
        private bool DoDropItem(Components.Inventory.Inventory inventory, Entity itemEntity, Transform transform, bool forceDrop)
        {
            var actionBarSelection = EntityLayer.GetComponent<ActionBarSelection>(inventory.Entity);

            var item = EntityLayer.GetComponent<Item>(itemEntity);

            if (item == null)
            {
                return false;
            }

            var identity = EntityLayer.GetComponent<Identity>(itemEntity);

            if (identity == null)
            {
                return false;
            }

            if (!item.CanDrop && !forceDrop)
            {
                return false;
            }

            var foundSlot = GetSlotContainingItem(inventory, identity);

            if (foundSlot != null)
            {
                // Anything and Nothing slots hold nothing equipped. Any other typed slot (a wear
                // slot) always unequips, while an action-bar slot unequips only when it is the
                // selected one.
                if (foundSlot.SlotType != InventorySlotType.Anything &&
                    foundSlot.SlotType != InventorySlotType.Nothing)
                {
                    // If slot isn't quick or empty, then it's not equipped
                    if (foundSlot.SlotType != InventorySlotType.ActionBar ||
                        actionBarSelection != null &&
                        foundSlot.SlotType == InventorySlotType.ActionBar &&
                        foundSlot.SlotId == actionBarSelection.SelectedSlot)
                    {
                        // We can accept both unequip slots
                        // Send unequip
                        this.EntityLayer.ForceSystemProcessing(
                            itemEntity,
                            this.EntityLayer.AddComponent(itemEntity, new UnEquipped())
                            );
                    }
                }

                // Remove from slot no matter what
                foundSlot.Clear();
            }

            // Get item
            var terrainItem = this.EntityLayer.GetComponent<TerrainItem>(itemEntity);

            // This is a terrain item only. Reflect on terrain inventory
            if (terrainItem != null)
            {
                // Fire and forget
                var terrainInventory = this.EntityLayer.GetComponent<TerrainInventory>(inventory.Entity);
                if (terrainInventory != null)
                {
                    // The entity's entire Quantity is removed from terrain stock; for SplitDrop
                    // that equals the split-off amount.
                    terrainInventory.Consume(terrainItem.Type, item.Quantity);

                    this.EntityLayer.NetworkFlush(terrainInventory);
                }
            }

            if (transform == null)
            {
                // Without an explicit transform, the item lands at its owner's position.
                transform = inventory.Entity.GetComponent<Transform>();
            }

            // No transform, delete forcibly
            if (transform == null)
            {
                // Neither the caller nor the owner supplied a Transform, so the item cannot be
                // placed and is deleted.
                EntityLayer.DeleteEntity(itemEntity);
            }
            else
            {
                // Remove inventory item and equip properties
                if (EntityLayer.HasComponent<InventoryItem>(itemEntity))
                {
                    // Without InventoryItem, GetItemEntityInSlot ignores the entity and any
                    // inventory may Acquire it again, since ownership is only checked while that
                    // component exists.
                    EntityLayer.RemoveComponent<InventoryItem>(itemEntity);
                }

                if (EntityLayer.HasComponent<Equipped>(itemEntity))
                {
                    EntityLayer.RemoveComponent<Equipped>(itemEntity);
                }

                if (EntityLayer.HasComponent<UnEquipped>(itemEntity))
                {
                    EntityLayer.RemoveComponent<UnEquipped>(itemEntity);
                }

                // Add to player spot, and allocate a new slot
                EntityLayer.AddComponent(itemEntity, new Transform()
                {
                    Position = transform.Position,
                    RotationEulerY = transform.RotationEulerY,
                    BlockUpdated = true
                });

                // If we can force a player to drop someone else elsewhere,
                // we need to facilitate the interaction again
                var itemInteraction = EntityLayer.GetComponent<Interaction>(itemEntity);
                if (itemInteraction != null)
                {
                    // The item's Interaction is marked dirty so it is processed again now that the
                    // item is back in the world.
                    itemInteraction.SetDirty();
                }

                // The entity's new world state is flushed on its own, separately from the
                // inventory.
                EntityLayer.NetworkFlush(itemEntity);
            }

            // Reached by every successful drop, whether the entity was placed or deleted.
            UpdateCraft(inventory);

            return true;
        }

        // Forcefully recalculate
        public void RecalculateTerrainInventory(Components.Inventory.Inventory inventory)
        {
            // Delegates to TerrainInventoryProcessor to rebuild the terrain stock from this
            // inventory; owners without a TerrainInventory are skipped.
            var terrainInventory = this.EntityLayer.GetComponent<TerrainInventory>(inventory.Entity);
            if (terrainInventory == null)
            {
                return;
            }

            var terrainProcessor = EntityLayer.GetSystem<TerrainInventoryProcessor>();
            terrainProcessor.RecalculateAvailableTerrain(terrainInventory, inventory);
        }

        public InventorySlot GetSlotContainingItem(Components.Inventory.Inventory inventory, Identity identity)
        {
            // Matches by Identity.Id and returns the first slot that holds it, or null.
            return inventory.InventorySlots.FirstOrDefault(s => s.ItemId == identity.Id);
        }

        /// <summary>
        /// Queues a CraftRecipes action on the owner's Craft component, replacing any pending craft
        /// action, and marks it dirty. Owners without Craft are ignored.
        /// </summary>
        public void UpdateCraft(Components.Inventory.Inventory inventory)
        {
            var craft = this.EntityLayer.GetComponent<Craft>(inventory.Entity);

            if (craft == null)
            {
                return;
            }

            craft.Action = new CraftAction()
            {
                ActionType = CraftActionType.CraftRecipes
            };

            craft.SetDirty();
        }

        /// <summary>
        /// Treats slotId as a list index, which holds because slots are created with SlotId equal
        /// to their position.
        /// </summary>
        private void SlotUpdated(Components.Inventory.Inventory inventory, byte slotId)
        {
            var slot = inventory.InventorySlots[slotId];
            SlotUpdated(inventory, slot);
        }

        private void SlotUpdated(Components.Inventory.Inventory inventory, InventorySlot slot)
        {
            SlotUpdated(inventory, slot, null);
        }

        /// <summary>
        /// Reconciles side effects after a slot's content changed, according to its type. For
        /// action-bar slots, the selected one refreshes the owner's Style and Status animation set
        /// and equips its item; a non-selected one loses Equipped, and gets UnEquipped if it was
        /// the previously selected slot. Wear slots dirty Style, equip their item and recompute the
        /// general slots. Anything slots unequip an item still marked Equipped.
        /// </summary>
        private void SlotUpdated(Components.Inventory.Inventory inventory, InventorySlot slot, ActionBarSelection actionBarSelection)
        {
            // Get owner
            var ownerEntity = inventory.Entity;

            // Get item
            var stackableItemEntity = GetItemEntityInSlot(inventory, slot);

            if (actionBarSelection == null)
            {
                // Callers that pass no selection get the owner's own ActionBarSelection.
                actionBarSelection = EntityLayer.GetComponent<ActionBarSelection>(ownerEntity);
            }

            // Slot is stackable, don't worry about equipping things, unless it's the active slot
            if (slot.SlotType == InventorySlotType.ActionBar)
            {
                // Active slot?
                if (actionBarSelection != null && slot.SlotId == actionBarSelection.SelectedSlot)
                {
                    // Flag weapon drawn/preview
                    var ownerStyle = ownerEntity.GetComponent<Style>();

                    if (ownerStyle != null)
                    {
                        ownerStyle.SetDirty();
                    }

                    // Flag animation
                    var ownerStatus = ownerEntity.GetComponent<Status>();

                    if (ownerStatus != null)
                    {
                        if (slot.ItemId == Guid.Empty)
                        {
                            // An empty selected slot, or an id that resolves to no entity, sets
                            // animation set 1; otherwise the item's own AnimationSet is used.
                            ownerStatus.AnimationSet = 1;
                        }
                        else
                        {
                            ownerStatus.AnimationSet = stackableItemEntity == null
                                ? Convert.ToByte(1)
                                : stackableItemEntity.GetComponent<Components.Items.Item>().AnimationSet;
                        }

                        ownerStatus.SetDirty();
                    }

                    // If we have the item entity, flag as equipped
                    if (stackableItemEntity != null)
                    {
                        // UnEquipped is removed before Equipped is added, so the item never
                        // carries both.
                        if (EntityLayer.HasComponent<UnEquipped>(stackableItemEntity))
                        {
                            EntityLayer.RemoveComponent<UnEquipped>(stackableItemEntity);
                        }

                        this.EntityLayer.ForceSystemProcessing(
                            stackableItemEntity,
                            EntityLayer.AddComponent(stackableItemEntity, new Equipped())
                            );
                    }
                }
                else
                {
                    // This slot isn't active, is it the last one?
                    if (stackableItemEntity != null)
                    {
                        if (EntityLayer.HasComponent<Equipped>(stackableItemEntity))
                        {
                            EntityLayer.RemoveComponent<Equipped>(stackableItemEntity);
                        }

                        // Only the slot that was selected before receives UnEquipped; other
                        // inactive action-bar items just lose Equipped.
                        if (actionBarSelection != null && slot.SlotId == actionBarSelection.PreviousSelectedSlot)
                        {
                            // Send unequip
                            this.EntityLayer.ForceSystemProcessing(
                                stackableItemEntity,
                                this.EntityLayer.AddComponent(stackableItemEntity, new UnEquipped())
                                );
                        }   
                    }
                }
            }
            else if (slot.SlotType != InventorySlotType.Anything &&
                     slot.SlotType != InventorySlotType.Nothing)
            {
                // We can assume this slot is equipped
                var ownerStyle = ownerEntity.GetComponent<Style>();

                if (ownerStyle != null)
                {
                    ownerStyle.SetDirty();
                }

                // A wear-slot change can add or remove InventoryExpander bonuses, so the general
                // slot layout is recalculated afterwards. That step can move or drop items held in
                // general slots.
                if (stackableItemEntity != null)
                {
                    this.EntityLayer.ForceSystemProcessing(
                        stackableItemEntity,
                        this.EntityLayer.AddComponent(stackableItemEntity, new Equipped())
                        );
                }
                
                // Recalculate slot expansions
                RecalculateInventorySlots(inventory);
            }
            else if (stackableItemEntity != null && 
                    this.EntityLayer.HasComponent<Equipped>(stackableItemEntity))
            {
                // If there's entity and equipped, then unequip
                this.EntityLayer.RemoveComponent<Equipped>(stackableItemEntity);
                // An item moved from a worn or selected slot into an Anything slot may still carry
                // Equipped; the flag is removed and UnEquipped is forced.
                this.EntityLayer.ForceSystemProcessing(
                    stackableItemEntity,
                    this.EntityLayer.AddComponent(stackableItemEntity, new UnEquipped())
                    );
            }
        }

        /// <summary>
        /// Finds the slot whose SlotId equals the selected slot and resolves its item. Returns null
        /// when there is no selection, no such slot, or no entity.
        /// </summary>
        public Entity GetEquippedItem(Components.Inventory.Inventory inventory)
        {
            // Get owner selection
            var actionBarSelection = EntityLayer.GetComponent<ActionBarSelection>(inventory.Entity);

            if (actionBarSelection == null)
            {
                return null;
            }

            // Get active slot item
            return inventory.InventorySlots.
                Where(s => s.SlotId == actionBarSelection.SelectedSlot).
                Select(s => GetItemEntityInSlot(inventory, s)).
                FirstOrDefault();
        }

        /// <summary>
        /// Collects the items in occupied wear slots, meaning every slot type except Nothing,
        /// Anything and ActionBar. An id that resolves to no entity contributes a null entry.
        /// </summary>
        public List<Entity> GetEquippedItems(Components.Inventory.Inventory inventory)
        {
            // Get active wear slot items
            return inventory.InventorySlots.
                Where(s => s.SlotType != InventorySlotType.Nothing &&
                      s.SlotType != InventorySlotType.Anything &&
                      s.SlotType != InventorySlotType.ActionBar &&
                      !s.IsEmpty).
                Select(s => GetItemEntityInSlot(inventory, s)).
                ToList();
        }

        /// <summary>
        /// Sets how many general slots are enabled: BaseFreeSlots plus the SizeModification of
        /// every equipped InventoryExpander, floored at 0. That many Anything/Nothing slots, in
        /// SlotId order, become Anything and the rest become Nothing. Example: a base of 20 plus an
        /// expander of 10 enables the first 30. Items in disabled slots move to enabled empty
        /// slots, and any that do not fit are force-dropped.
        /// </summary>
        public void RecalculateInventorySlots(Components.Inventory.Inventory inventory)
        {
            // Get base free slots
            int freeSlots = inventory.BaseFreeSlots;

            // Get all equipped items
            var equippedItems = GetEquippedItems(inventory);

            // Increases
            foreach (var equippedItem in equippedItems)
            {
                // Has any expander?
                if (equippedItem.HasComponent<InventoryExpander>())
                {
                    var expander = equippedItem.GetComponent<InventoryExpander>();
                    freeSlots += expander.SizeModification;
                }
            }
            
            // A negative total enables no general slot at all.
            freeSlots = Math.Max(0, freeSlots);
            
            // Decreases
            var freeSlotsList = inventory.InventorySlots
                .Where(s => s.SlotType == InventorySlotType.Anything ||
                            s.SlotType == InventorySlotType.Nothing)
                .OrderBy(s => s.SlotId)
                .ToList();

            // Items displaced from slots that are no longer available
            var displacedItems = new List<Entity>();

            // Slots that remain available and empty
            var emptySlots = new List<InventorySlot>();

            // Do empty slots first
            foreach (var freeSlot in freeSlotsList)
            {
                // Only Anything and Nothing slots are candidates, so wear and action-bar slots
                // never change type here; the first freeSlots candidates by SlotId are enabled.
                if (freeSlots > 0)
                {
                    freeSlot.SlotType = InventorySlotType.Anything;

                    if (freeSlot.IsEmpty)
                    {
                        emptySlots.Add(freeSlot);
                    }
                }
                else
                {
                    // Beyond the limit, the slot is disabled and its item is set aside for
                    // relocation before the slot is cleared.
                    freeSlot.SlotType = InventorySlotType.Nothing;

                    if (!freeSlot.IsEmpty)
                    {
                        displacedItems.Add(GetItemEntityInSlot(inventory, freeSlot));
                        freeSlot.Clear();
                    }
                }

                // Decremented for every candidate, so once it reaches 0 all later candidates are
                // disabled.
                freeSlots--;
            }

            // Move displaced items into the remaining empty slots
            var movedCount = 0;
            foreach (var displacedItem in displacedItems)
            {
                if (emptySlots.Count == 0)
                {
                    break;
                }

                var emptySlot = emptySlots[0];
                emptySlots.RemoveAt(0);

                // Displaced items fill the enabled empty slots in SlotId order; only the id is
                // written, and the entity keeps its components.
                emptySlot.ItemId = displacedItem.GetComponent<Identity>().Id;
                movedCount++;
            }

            // Drop whatever didn't fit
            foreach (var displacedItem in displacedItems.Skip(movedCount))
            {
                // Items with no room left are dropped with forceDrop, so CanDrop cannot keep them.
                // Their slots were already cleared, so DoDropItem finds no slot holding them.
                DoDropItem(inventory, displacedItem, null, true);
            }
        }
    }
}
