/*
 * Applies queued container actions on the server. For an entity holding a Container, Transform and
 * inventory, Process turns the container's pending ContainerAction list into InventoryAction
 * requests for the InventoryProcessor, which move items within the container or between it and an
 * actor's inventory. The container's dirty flag gates that work, and the action list is cleared
 * once the loop has gone through it. Open and Close add or remove an observer on the container's
 * inventory. Process, Open and Close all finish through UpdateContainer, which prunes dead or
 * disconnected player observers, recomputes the open and has-items flags, and flushes both
 * components to the network.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Artemis;
using Artemis.Attributes;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Inventory;
using InventoryComponent = RealmExplorer.Server.Components.Inventory.Inventory;
using Container = RealmExplorer.Server.Components.Inventory.Container;
using RealmExplorer.Server.Systems;

namespace RealmExplorer.Server.Systems.Items
{
    /// <summary>
    /// Matches only entities that carry a Container, a Transform and an inventory component
    /// together, as passed to the base constructor below.
    /// </summary>
    [ArtemisEntitySystem(Layer = 1)]
    public sealed class ContainerProcessor : GameProcessingSystem, IInternal
    {
        /// <summary>
        /// Resolved from the entity layer the first time Process handles a dirty container, then
        /// reused; Open, Close and UpdateContainer never use it.
        /// </summary>
        private InventoryProcessor InventoryProcessor { get; set; }

        /// <summary>
        ///  Instantiates a new <see cref="ContainerProcessor"/>.
        /// </summary>
        public ContainerProcessor()
            : base(typeof(Container),
                   typeof(Transform),
                   typeof(InventoryComponent))
        {
        }

        /// <summary>
        /// Invoked once for each Entity in a system.
        /// </summary>
        /// <param name="entity">The entity that is being processed.</param>
        public override void Process(Artemis.Entity entity)
        {
            Container container = EntityLayer.GetComponent<Container>(entity);
            InventoryComponent inventory = EntityLayer.GetComponent<InventoryComponent>(entity);

            // An inventory change with no pending container work still resends the container.
            if (inventory.IsDirty && !container.IsDirty)
                EntityLayer.NetworkFlush(container);

            if (!container.IsDirty)
                return;
            // The flag is cleared before the actions run, while the actions themselves are only
            // dropped after the loop, so each queued action is looked at once in this pass.
            container.ClearDirty();

            if (InventoryProcessor == null)
                InventoryProcessor = EntityLayer.GetSystem<InventoryProcessor>();

            foreach (ContainerAction action in container.Actions)
            {
                // Reset for each action so the flush after the switch fires only for actions that
                // involved a second inventory; actions confined to this container leave it null
                // and rely on the final UpdateContainer flush.
                InventoryComponent otherInventory = null;

                bool changed = false;
                switch (action.ActionType)
                {
                    case ContainerActionType.Swap:
                        // Swap inside the container: the same inventory is both source and target,
                        // and no action bar selection is passed.
                        changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, inventory, null, null, new InventoryAction() { ActionType = InventoryActionType.Swap, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot });
                        break;
                    case ContainerActionType.TakeFrom:
                        // ActorId names the entity pulling the item; a missing entity, or one
                        // without an inventory, skips just this action, because continue moves on
                        // to the next item of the foreach rather than only leaving the switch.
                        Artemis.Entity pullingEntity = EntityLayer.GetEntity(action.ActorId);
                        if (pullingEntity == null)
                            continue;

                        otherInventory = EntityLayer.GetComponent<InventoryComponent>(pullingEntity);
                        if (otherInventory == null)
                            continue;

                        // The swap is attempted only when the container's source slot holds an
                        // item; the container is the source, the actor's inventory is the target,
                        // and the actor's action bar selection goes in the target position.
                        Artemis.Entity pullingItem = InventoryProcessor.GetItemEntityInSlot(inventory, action.SourceSlot);
                        if (pullingItem != null)
                            changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, otherInventory, null, EntityLayer.GetComponent<ActionBarSelection>(pullingEntity), new InventoryAction() { ActionType = InventoryActionType.Swap, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot });
                        break;
                    case ContainerActionType.PutInto:
                        Artemis.Entity receivingEntity = EntityLayer.GetEntity(action.ActorId);
                        if (receivingEntity == null)
                            continue;

                        otherInventory = EntityLayer.GetComponent<InventoryComponent>(receivingEntity);
                        if (otherInventory == null)
                            continue;

                        // Mirrors TakeFrom: the source slot is read from the actor's inventory,
                        // and the actor becomes the first argument with its action bar selection
                        // in the source position, so the item travels from the actor into the
                        // container.
                        Artemis.Entity receivingItem = InventoryProcessor.GetItemEntityInSlot(otherInventory, action.SourceSlot);
                        if (receivingItem != null)
                            changed = InventoryProcessor.ProcessInventoryAction(receivingEntity, otherInventory, inventory, EntityLayer.GetComponent<ActionBarSelection>(receivingEntity), null, new InventoryAction() { ActionType = InventoryActionType.Swap, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot });
                        break;
                    case ContainerActionType.Tidy:
                        changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, inventory, null, null, new InventoryAction { ActionType = InventoryActionType.Tidy });
                        break;
                    case ContainerActionType.Close:
                        Artemis.Entity actor = EntityLayer.GetEntity(action.ActorId);
                        if (actor == null)
                            continue;
                        // Only the observer list is edited here, unlike the Close method; IsOpen
                        // is refreshed by the UpdateContainer call after the loop. changed stays
                        // false, so nothing extra is flushed for this action.
                        inventory.Observers.Remove(actor);
                        break;
                    case ContainerActionType.Drop:
                        // Drop and SplitDrop pass Quantity along and use this container as both
                        // sides; what happens to the item is left to the InventoryProcessor.
                        changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, inventory, null, null, new InventoryAction() { ActionType = InventoryActionType.Drop, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot, Quantity = action.Quantity });
                        break;
                    case ContainerActionType.Equip:
                        Artemis.Entity receiverItemEntityAsStart = EntityLayer.GetEntity(action.ActorId);
                        if (receiverItemEntityAsStart == null)
                            continue;

                        otherInventory = EntityLayer.GetComponent<InventoryComponent>(receiverItemEntityAsStart);
                        if (otherInventory == null)
                            continue;

                        // Equip moves from a container slot to the actor's inventory, with the
                        // same argument layout as TakeFrom but the Equip action type and a
                        // quantity.
                        Artemis.Entity gainhItemEntity = InventoryProcessor.GetItemEntityInSlot(inventory, action.SourceSlot);
                        if (gainhItemEntity != null)
                            changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, otherInventory, null, EntityLayer.GetComponent<ActionBarSelection>(receiverItemEntityAsStart), new InventoryAction() { ActionType = InventoryActionType.Equip, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot, Quantity = action.Quantity });
                        break;
                    case ContainerActionType.Split:
                        // Split within the container runs only when the source slot is occupied.
                        Artemis.Entity gainItemEntity = InventoryProcessor.GetItemEntityInSlot(inventory, action.SourceSlot);
                        if (gainItemEntity != null)
                            changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, inventory, null, null, new InventoryAction() { ActionType = InventoryActionType.Split, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot, Quantity = action.Quantity });
                        break;
                    case ContainerActionType.SplitPutInto:
                        Artemis.Entity receiverItemEntityAsGain = EntityLayer.GetEntity(action.ActorId);
                        if (receiverItemEntityAsGain == null)
                            continue;

                        otherInventory = EntityLayer.GetComponent<InventoryComponent>(receiverItemEntityAsGain);
                        if (otherInventory == null)
                            continue;

                        // SplitPutInto and SplitTakeFrom are the Split counterparts of PutInto and
                        // TakeFrom, with the same source-slot checks and argument order.
                        Artemis.Entity harvestItemEntity = InventoryProcessor.GetItemEntityInSlot(otherInventory, action.SourceSlot);
                        if (harvestItemEntity != null)
                            changed = InventoryProcessor.ProcessInventoryAction(receiverItemEntityAsGain, otherInventory, inventory, EntityLayer.GetComponent<ActionBarSelection>(receiverItemEntityAsGain), null, new InventoryAction() { ActionType = InventoryActionType.Split, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot, Quantity = action.Quantity });
                        break;
                    case ContainerActionType.SplitTakeFrom:
                        Artemis.Entity returningEntity = EntityLayer.GetEntity(action.ActorId);
                        if (returningEntity == null)
                            continue;

                        otherInventory = EntityLayer.GetComponent<InventoryComponent>(returningEntity);
                        if (otherInventory == null)
                            continue;

                        Artemis.Entity returningItem = InventoryProcessor.GetItemEntityInSlot(inventory, action.SourceSlot);
                        if (returningItem != null)
                            changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, otherInventory, null, EntityLayer.GetComponent<ActionBarSelection>(returningEntity), new InventoryAction() { ActionType = InventoryActionType.Split, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot, Quantity = action.Quantity });
                        break;
                    case ContainerActionType.SplitDrop:
                        changed = InventoryProcessor.ProcessInventoryAction(entity, inventory, inventory, null, null, new InventoryAction() { ActionType = InventoryActionType.SplitDrop, SourceSlot = action.SourceSlot, TargetSlot = action.TargetSlot, Quantity = action.Quantity });
                        break;
                }

                // For example, a successful TakeFrom sends the actor's inventory and recalculates
                // it, while a failed TakeFrom or any Swap leaves it alone.
                if (changed && otherInventory != null)
                {
                    EntityLayer.NetworkFlush(otherInventory);
                    InventoryProcessor.RecalculateTerrainInventory(otherInventory);
                }
            }

            // Emptied only after the loop, so all actions queued for this container are applied in
            // list order within one pass.
            container.Actions.Clear();
            UpdateContainer(container, inventory);
        }

        /// <summary>
        /// Used to open a container.
        /// </summary>
        /// <param name="container">The <see cref="Container"/> that was opened.</param>
        /// <param name="actor">The <see cref="Entity"/> that opened the container.</param>
        public void Open(Container container, Artemis.Entity actor)
        {
            // Sanity checks
            if (container == null || actor == null)
                return;
            // Observers live on the inventory of the entity that owns the container, not on the
            // Container itself; without that inventory the call does nothing.
            var inventory = EntityLayer.GetComponent<InventoryComponent>(container.Entity);
            if (inventory == null)
                return;

            // Add the observer
            if (inventory.Observers.Contains(actor))
                inventory.Observers.Remove(actor);
            // Removing first and then adding keeps the actor listed once and moves it to the end
            // of the list, so reopening never duplicates it.
            inventory.Observers.Add(actor);

            UpdateContainer(container, inventory);
        }

        /// <summary>
        /// Used to close a container.
        /// </summary>
        /// <param name="container">The <see cref="Container"/> that was closed.</param>
        /// <param name="actor">The <see cref="Entity"/> that closed the container.</param>
        public void Close(Container container, Artemis.Entity actor)
        {
            // Sanity checks
            if (container == null || actor == null)
                return;
            var inventory = EntityLayer.GetComponent<InventoryComponent>(container.Entity);
            if (inventory == null)
                return;
            // Closing a container the actor never opened returns before UpdateContainer, so
            // nothing is flushed.
            if (!inventory.Observers.Contains(actor))
                return;

            // Remove the observer
            inventory.Observers.Remove(actor);

            // Update the container
            UpdateContainer(container, inventory);
        }

        /// <summary>
        /// Shared finish for Process, Open and Close; a null inventory skips the cleanup and leaves
        /// IsOpen and ContainsItems false.
        /// </summary>
        public void UpdateContainer(Container container, InventoryComponent inventory)
        {
            // Clean observers
            if (inventory != null)
            {
                // Builds a new list without null entries, so the observers list object is replaced
                // rather than edited in place.
                inventory.Observers = inventory.Observers.Where(o => o != null).ToList();

                // Clean players
                List<Artemis.Entity> cleanupList = new List<Artemis.Entity>();
                // Removals are collected first because the list cannot change while it is being
                // enumerated. Only observers with a Player component are checked; other entities
                // stay. For example, observers [A, null, B], where B is a player whose connection
                // is not connected, end up as [A].
                foreach (var observer in inventory.Observers)
                {
                    var player = EntityLayer.GetComponent<Player>(observer);
                    if (player != null)
                        if (player.Connection == null ||
                            player.Ready == false ||
                            player.Connection.Status != Lidgren.Network.NetConnectionStatus.Connected)
                            cleanupList.Add(observer);
                }

                foreach (var observer in cleanupList)
                    inventory.Observers.Remove(observer);
            }

            // Update the status of the container
            container.IsOpen = inventory != null && inventory.Observers != null && inventory.Observers.Count > 0;
            // True when at least one slot is not empty; a null slot list counts as no items.
            container.ContainsItems = inventory != null && inventory.InventorySlots != null && inventory.InventorySlots.FirstOrDefault(s => !s.IsEmpty) != null;

            // Force updates
            EntityLayer.NetworkFlush(container);
            // Both components are sent even when nothing changed, so observers get the current
            // state after each open, close or processed batch that reaches this method.
            EntityLayer.NetworkFlush(inventory);
        }
    }
}
