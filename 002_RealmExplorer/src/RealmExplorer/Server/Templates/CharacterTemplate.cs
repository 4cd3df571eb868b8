/*
 * Base for character templates. Each instance gets an ID from a counter shared by all subclasses,
 * and CreateCharacter builds the common entity every character starts with. It holds identity,
 * character, movement, actor and action bar components, a 256-slot inventory laid out as action
 * bar, worn, free and backpack slots, and terrain inventory, status, style, craft and terrain
 * modifier components. Subclasses implement Create and may override the base speeds and status
 * levels.
 */
using System;
using System.Xml.Serialization;
using Artemis;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Templates
{
    public abstract class CharacterTemplate : Template, IEntityTemplate
    {
        [XmlIgnore]
        public ushort TemplateId { get; private set; }

        protected CharacterTemplate()
        {
            // The counter is static, so IDs follow construction order across every subclass; the
            // first template built gets 1.
            TemplateId = ++LastTemplateId;
        }

        public abstract Entity Create(IEntityLayer entityLayer, object customization);

        [XmlIgnore]
        private static ushort LastTemplateId { get; set; }

        protected Entity CreateCharacter(IEntityLayer entityLayer)
        {
            // TemplateName comes from a TemplateNameAttribute such as CharacterTemplate(...).
            // Without one, no entity is made and null is returned, so callers must handle null.
            if (string.IsNullOrEmpty(TemplateName))
            {
                Logger.LogError($"Character Template '{GetType().FullName}' does not implement [CharacterTemplate(...)] attribute!");
                return null;
            }

            var entity = entityLayer.CreateEntity();

            // base components
            entityLayer.AddComponent(entity, new Components.Identity());
            entityLayer.AddComponent(entity, new Components.Character { TemplateName = TemplateName });
            entityLayer.AddComponent(entity, new Components.Movement());
            entityLayer.AddComponent(entity, new Components.Interactions.Actor());

            // action bar
            entityLayer.AddComponent(entity, new Components.Inventory.ActionBarSelection());

            // inventory
            var inventory = entityLayer.AddComponent(entity, new Components.Inventory.Inventory { BaseFreeSlots = 25 });
            inventory.InventorySlots = new System.Collections.Generic.List<InventorySlot>();

            // All 256 slots start as empty Backpack slots whose SlotId equals their index, which
            // fits in a byte; later loops only retag them.
            for (int i = 0; i < 256; i++)
            {
                inventory.InventorySlots.Add(new InventorySlot
                {
                    ItemId = Guid.Empty,
                    SlotId = (byte)i,
                    SlotType = InventorySlotType.Backpack
                });
            }

            // Slots 0 to 9 form the action bar and all share MountSlot.RightHand.
            for (int i = 0; i < 10; i++)
            {
                inventory.InventorySlots[i].SlotType = InventorySlotType.ActionBar;
                inventory.InventorySlots[i].MountSlot = MountSlot.RightHand;
            }

            // Slots 10 to 25 are worn slots. Those given a MountSlot here show as mounted items in
            // StyleProcessor, and the rest add style keys; 20 and 21 share type Hand, and 23 and
            // 24 share Wrist.
            inventory.InventorySlots[10].SlotType = InventorySlotType.Head;
            inventory.InventorySlots[11].SlotType = InventorySlotType.HeadAccessory;
            inventory.InventorySlots[12].SlotType = InventorySlotType.Body;
            inventory.InventorySlots[13].SlotType = InventorySlotType.BodyAccessory;
            inventory.InventorySlots[14].SlotType = InventorySlotType.Hands;
            inventory.InventorySlots[15].SlotType = InventorySlotType.Arms;
            inventory.InventorySlots[16].SlotType = InventorySlotType.Waist;
            inventory.InventorySlots[17].SlotType = InventorySlotType.Legs;
            inventory.InventorySlots[18].SlotType = InventorySlotType.Feet;
            inventory.InventorySlots[18].MountSlot = MountSlot.Reserved10;
            inventory.InventorySlots[19].SlotType = InventorySlotType.Back;
            inventory.InventorySlots[19].MountSlot = MountSlot.Back;
            inventory.InventorySlots[20].SlotType = InventorySlotType.Hand;
            inventory.InventorySlots[21].SlotType = InventorySlotType.Hand;
            inventory.InventorySlots[22].SlotType = InventorySlotType.Shoulder;
            inventory.InventorySlots[22].MountSlot = MountSlot.Reserved11;
            inventory.InventorySlots[23].SlotType = InventorySlotType.Wrist;
            inventory.InventorySlots[23].MountSlot = MountSlot.Reserved12;
            inventory.InventorySlots[24].SlotType = InventorySlotType.Wrist;
            inventory.InventorySlots[24].MountSlot = MountSlot.Reserved13;
            inventory.InventorySlots[25].SlotType = InventorySlotType.Tool;

            // Free slots follow the worn ones: with BaseFreeSlots 25 they are 26 to 50, and 51 to
            // 255 stay Backpack. 26 plus BaseFreeSlots must not exceed 256, or the index runs past
            // the list.
            for (int i = 26; i < 26 + inventory.BaseFreeSlots; i++)
            {
                inventory.InventorySlots[i].SlotType = InventorySlotType.Anything;
            }

            entityLayer.AddComponent(entity, new Components.Inventory.TerrainInventory());

            // Current and base speeds start equal, each read from the overridable getters.
            entityLayer.AddComponent(entity, new Components.Status
            {
                StatusLevels = GetStatusLevels(),
                WalkSpeed = GetBaseWalkSpeed(),
                RunSpeed = GetBaseRunSpeed(),
                BaseWalkSpeed = GetBaseWalkSpeed(),
                BaseRunSpeed = GetBaseRunSpeed()
            });

            entityLayer.AddComponent(entity, new Components.Style());
            entityLayer.AddComponent(entity, new Components.Craft());

            entityLayer.AddComponent(entity, new Components.Interactions.TerrainModifier());
            
            return entity;
        }

        /// <summary>
        /// Defaults used unless a subclass overrides them; the base run speed is double the walk
        /// speed.
        /// </summary>
        public virtual float GetBaseWalkSpeed()
        {
            return 3.0f;
        }

        public virtual float GetBaseRunSpeed()
        {
            return 6.0f;
        }

        /// <summary>
        /// The base version builds a new list on each call, so characters never share StatusLevel
        /// objects. Health is public while Mana and Stamina are not, and all three start full at
        /// 100.
        /// </summary>
        public virtual System.Collections.Generic.List<StatusLevel> GetStatusLevels()
        {
            return new System.Collections.Generic.List<StatusLevel>
            {
                new StatusLevel
                {
                    Color = 8,
                    Current = 100,
                    Max = 100,
                    Name = "Health",
                    Public = true
                },
                new StatusLevel
                {
                    Color = 13,
                    Current = 100.0f,
                    Max = 100.0f,
                    Name = "Mana",
                    Public = false
                },
                new StatusLevel
                {
                    Color = 17,
                    Current = 100.0f,
                    Max = 100.0f,
                    Name = "Stamina",
                    Public = false
                }
            };
        }
    }
}
