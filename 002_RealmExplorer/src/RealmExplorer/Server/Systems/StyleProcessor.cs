/*
 * Rebuilds a character's appearance whenever its Style is dirty. Style keys and mounted items are
 * cleared, then filled from worn items, mount-slot items and the selected action bar slot, and
 * finally completed from the character's customization template. Item entities are found by
 * matching Identity.Id against a slot's ItemId. Each expected part ends with at most one key, the
 * highest Priority winning, and the Style is then network-flushed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Artemis.Attributes;
using RealmExplorer.Rpg.Inventory;

namespace RealmExplorer.Server.Systems
{
    [ArtemisEntitySystem(Layer = 0)]
    internal sealed class StyleProcessor : GameProcessingSystem, IInternal
    {
        public StyleProcessor()
            : base(typeof(Components.Style), typeof(Components.Character))
        {
        }

        public override void Process(Artemis.Entity entity)
        {
            var style = EntityLayer.GetComponent<Components.Style>(entity);
            var character = EntityLayer.GetComponent<Components.Character>(entity);

            if (!style.IsDirty)
            {
                return;
            }

            style.ClearDirty();

            // Both lists are rebuilt from scratch each pass, so keys from items no longer worn
            // never survive.
            style.StyleKeys.Clear();
            style.MountedItems.Clear();

            // inventory driven style updates        
            var inventory = EntityLayer.GetComponent<Components.Inventory.Inventory>(entity);
            var actionBarSelection = EntityLayer.GetComponent<Components.Inventory.ActionBarSelection>(entity);

            // Without an inventory or an action bar selection, no item keys or mounted items are
            // added, and the style comes only from the template below.
            if (inventory != null && actionBarSelection != null)
            {
                // Worn slots without a mount slot contribute style keys. Anything, Backpack and
                // ActionBar slots are skipped, so carried items never change appearance.
                foreach (
                    var slot in
                        inventory.InventorySlots.Where(i => i.SlotType != InventorySlotType.Anything && i.SlotType != InventorySlotType.Backpack && i.SlotType != InventorySlotType.ActionBar && !i.IsEmpty && i.MountSlot == Rpg.Characters.MountSlot.None))
                {
                    var slotEntity = slot;
                    // Scans every entity with Identity and Item for the one whose Id equals the
                    // slot's ItemId; if no item entity matches, the slot adds nothing.
                    var itemEntity =
                        EntityLayer.GetEntities(Artemis.Aspect.All(typeof(Components.Identity), typeof(Components.Items.Item)))
                            .FirstOrDefault(e => e.GetComponent<Components.Identity>().Id == slotEntity.ItemId);

                    if (itemEntity != null)
                    {
                        var item = EntityLayer.GetComponent<Components.Items.Item>(itemEntity);
                        style.StyleKeys.AddRange(item.StyleKeys);
                    }
                }

                // Every worn slot with a mount slot yields one MountedItem, empty or not, so each
                // such slot gets an entry; in CharacterTemplate these are slots 18, 19, 22, 23 and
                // 24.
                foreach (var slot in inventory.InventorySlots.Where(i => i.SlotType != InventorySlotType.Anything && i.SlotType != InventorySlotType.Backpack && i.SlotType != InventorySlotType.ActionBar && i.MountSlot != Rpg.Characters.MountSlot.None))
                {
                    var slotEntity = slot;
                    var itemEntity =
                        EntityLayer.GetEntities(Artemis.Aspect.All(typeof(Components.Identity), typeof(Components.Items.Item)))
                            .FirstOrDefault(e => e.GetComponent<Components.Identity>().Id == slotEntity.ItemId);

                    if (itemEntity != null)
                    {
                        var item = EntityLayer.GetComponent<Components.Items.Item>(itemEntity);
                        style.MountedItems.Add(new Rpg.Common.MountedItem
                        {
                            MountSlot = slot.MountSlot,
                            AppearanceId = item.AppearanceId
                        });
                    }
                    else
                    {
                        // No matching item entity, so the entry carries only the mount slot and
                        // AppearanceId keeps its default.
                        style.MountedItems.Add(new Rpg.Common.MountedItem
                        {
                            MountSlot = slot.MountSlot
                        });
                    }
                }

                // action bar
                var currentActionBarSlot = inventory.InventorySlots[actionBarSelection.SelectedSlot];

                // SelectedSlot indexes InventorySlots directly, so it must fall inside the list.
                // In CharacterTemplate the action bar is slots 0 to 9, all at RightHand. An empty
                // or unresolved selected slot still adds an entry with AppearanceId 0.
                if (currentActionBarSlot.IsEmpty)
                {
                    style.MountedItems.Add(new Rpg.Common.MountedItem
                    {
                        AppearanceId = 0,
                        MountSlot = currentActionBarSlot.MountSlot
                    });
                }
                else
                {
                    var itemEntity =
                        EntityLayer.GetEntities(Artemis.Aspect.All(typeof(Components.Identity), typeof(Components.Items.Item)))
                            .FirstOrDefault(e => e.GetComponent<Components.Identity>().Id == currentActionBarSlot.ItemId);

                    if (itemEntity != null)
                    {
                        var item = EntityLayer.GetComponent<Components.Items.Item>(itemEntity);

                        style.MountedItems.Add(new Rpg.Common.MountedItem
                        {
                            AppearanceId = item.AppearanceId,
                            MountSlot = currentActionBarSlot.MountSlot
                        });
                    }
                    else
                    {
                        style.MountedItems.Add(
                            new Rpg.Common.MountedItem
                            {
                                AppearanceId = 0,
                                MountSlot = currentActionBarSlot.MountSlot
                            });
                    }
                }
            }

            // customization is retrieved from the character treemplate
            var template = Rpg.Characters.CharacterCustomizationDefinitions.GetDefinition(character.CharacterDefinitionId);

            // A missing part is filled from the template and duplicates are cut to one. A part
            // with exactly one key is left alone, so an item's key beats the customization
            // default.
            foreach (var part in Rpg.Characters.CharacterCustomizationDefinitions.ExpectedParts)
            {
                var count = style.StyleKeys.Count(s => s.Part == part);

                // the part is missing, we need to fill it
                if (count == 0)
                {
                    var styleKey = default(Rpg.Common.StyleKey);

                    switch (part)
                    {
                        case Rpg.Common.StyleKeyPart.Hair:
                            // Hair and facial hair each have their own customization choice and
                            // color; every other part uses Customization and CustomizationColor.
                            styleKey = template.GetStyleKey(character.Gender, part, character.HairCustomization);

                            if (styleKey != null)
                            {
                                styleKey.Color = character.HairColor;
                            }

                            break;
                        case Rpg.Common.StyleKeyPart.FacialHair:
                            styleKey = template.GetStyleKey(character.Gender, part, character.FacialHairCustomization);

                            if (styleKey != null)
                            {
                                styleKey.Color = character.FacialHairColor;
                            }
                            break;
                        default:
                            styleKey = template.GetStyleKey(character.Gender, part, character.Customization);

                            if (styleKey != null)
                            {
                                styleKey.Color = character.CustomizationColor;
                            }
                            break;
                    }

                    // The template may have no key for this gender, part and choice; the part then
                    // stays missing.
                    if (styleKey != null)
                    {
                        style.StyleKeys.Add(styleKey);
                    }
                }
                else if (count > 1)
                {
                    // Example: Hair keys with Priority 2 and 5 sort as 5, 2, so the 5 is kept and
                    // the 2 is removed from StyleKeys. OrderByDescending is stable, so among equal
                    // priorities the earliest added key wins.
                    var keys =
                        style.StyleKeys.Where(s => s.Part == part)
                            .OrderByDescending(s => s.Priority)
                            .ToList();
                    var key = keys.FirstOrDefault();

                    // keep the first one and remove the rest
                    keys.Remove(key);
                    foreach (var k in keys)
                    {
                        style.StyleKeys.Remove(k);
                    }
                }
            }

            // Flushed once after every change, so the finished style goes out in one send.
            EntityLayer.NetworkFlush(style);
        }
    }
}
