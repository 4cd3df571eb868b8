// The Default script folder: what a new single-player realm needs from scripts for its players to
// play. Compiled at run time by the server's CSharpScriptCompiler (C# 3, against RealmExplorer.dll,
// RealmExplorer.Server.dll, Artemis.dll, UnityEngine.dll and the System assemblies).
// The realm's Time and Weather entities are made by RealmDal for a realm without stored data.

namespace RealmExplorer.Scripts.Default
{
    using System.Collections.Generic;

    using Artemis;
    using RealmExplorer.Rpg.Characters;
    using RealmExplorer.Rpg.Common;
    using RealmExplorer.Rpg.Items.Crafting;
    using RealmExplorer.Server;
    using RealmExplorer.Server.Templates;

    using CharacterComponent = RealmExplorer.Server.Components.Character;
    using ContainerComponent = RealmExplorer.Server.Components.Inventory.Container;
    using InventoryComponent = RealmExplorer.Server.Components.Inventory.Inventory;
    using TerrainItemComponent = RealmExplorer.Server.Components.Items.TerrainItem;

    /// <summary>
    /// The playable character kind: male and female, one customization (0) with a style key for
    /// every expected part. Its Id is the definition id clients send when they create a character.
    /// </summary>
    public class HumanDefinition : CharacterCustomizationDefinition
    {
        public HumanDefinition()
        {
            Id = 1;
            Name = "Human";
            Description = "A human.";
            Playable = true;
            SubTypes = new List<CharacterCustomizationDefinitionSubType>();
            AvailableGenders = new List<Gender> { Gender.Male, Gender.Female };
            StyleSets = new List<GenderStyleSet>
            {
                new GenderStyleSet { Gender = Gender.Male, StyleSet = "HumanMale" },
                new GenderStyleSet { Gender = Gender.Female, StyleSet = "HumanFemale" }
            };
            CustomizationColorsAllowed = StyleColorsAllowed.Any;
            CustomizationColors = new List<StyleColor>();
            HairColorsAllowed = StyleColorsAllowed.Any;
            HairColors = new List<StyleColor>();
            FacialHairColorsAllowed = StyleColorsAllowed.Any;
            FacialHairColors = new List<StyleColor>();

            // Keys are 100 + part for men and 200 + part for women (sent keys must be above 0);
            // men have no skirt and women no facial hair.
            StyleKeyPartDefinitions = new List<CharacterStyleKeyPartDefinition>();
            foreach (StyleKeyPart part in CharacterCustomizationDefinitions.ExpectedParts)
            {
                if (part != StyleKeyPart.Skirt)
                {
                    AddPart(Gender.Male, part, 100);
                }
                if (part != StyleKeyPart.FacialHair)
                {
                    AddPart(Gender.Female, part, 200);
                }
            }
        }

        private void AddPart(Gender gender, StyleKeyPart part, int keyBase)
        {
            StyleKeyPartDefinitions.Add(new CharacterStyleKeyPartDefinition
            {
                Name = gender + " " + part,
                Gender = gender,
                Customization = 0,
                StyleKey = new StyleKey { Key = (ushort)(keyBase + (int)part), Part = part }
            });
        }
    }

    /// <summary>
    /// The template every player character is made from; CreateCharacter passes the client's
    /// CharacterCustomizationData, which becomes the Character component's name and looks.
    /// </summary>
    [CharacterTemplate("Player")]
    public class PlayerTemplate : CharacterTemplate
    {
        public override Entity Create(IEntityLayer entityLayer, object customization)
        {
            Entity entity = CreateCharacter(entityLayer);
            CharacterCustomizationData data = customization as CharacterCustomizationData;
            if (entity == null || data == null)
            {
                return entity;
            }

            CharacterComponent character = entityLayer.GetComponent<CharacterComponent>(entity);
            character.Name = data.Name;
            character.CharacterDefinitionId = data.CharacterDefinitionId;
            character.SubTypeId = data.SubTypeId;
            character.Gender = data.Gender;
            character.Customization = data.Customization;
            character.CustomizationColor = data.CustomizationColor;
            character.HairCustomization = data.HairCustomization;
            character.HairColor = data.HairColor;
            character.FacialHairCustomization = data.FacialHairCustomization;
            character.FacialHairColor = data.FacialHairColor;
            return entity;
        }
    }

    /// <summary>
    /// "/talk text" (and all plain chat, which the chat handler rewrites to it): said to the
    /// players in range of the speaker.
    /// </summary>
    [ChatCommand("talk", ChatCommandPermissions.None)]
    public class TalkCommand : ChatCommandTemplate
    {
        public override void Process(Entity speaker, string text)
        {
            TextMessenger.SendTalkMessage(speaker, text);
        }
    }

    /// <summary>
    /// Grass dug from the terrain (terrain type 1, the world palette's Grass): a stack of volume
    /// that the terrain inventory counts and terrain placing consumes.
    /// </summary>
    [ItemTemplate("Grass")]
    public class GrassTemplate : TerrainItemTemplate
    {
        public override Entity Create(IEntityLayer entityLayer, object customization)
        {
            Entity item = CreateItem(entityLayer);
            if (item != null)
            {
                entityLayer.AddComponent(item, new TerrainItemComponent { Type = GetTerrainType() });
            }
            return item;
        }

        public override string GetName()
        {
            return "Grass";
        }

        public override ushort GetAppearanceId()
        {
            return 1;
        }

        public override float GetMaxQuantity()
        {
            return 100;
        }

        public override byte GetTerrainType()
        {
            return 1;
        }
    }

    /// <summary>
    /// A basket woven from 10 grass: a container with 8 slots, opened by interacting with it once
    /// it lies in the world, and turned by players.
    /// </summary>
    [ItemTemplate("Basket")]
    public class BasketTemplate : ItemTemplate
    {
        public override Entity Create(IEntityLayer entityLayer, object customization)
        {
            Entity item = CreateItem(entityLayer);
            if (item != null)
            {
                entityLayer.AddComponent(item, new ContainerComponent());
                entityLayer.AddComponent(item, new InventoryComponent { BaseFreeSlots = 8 });
            }
            return item;
        }

        public override string GetName()
        {
            return "Basket";
        }

        public override ushort GetAppearanceId()
        {
            return 2;
        }

        public override bool GetCanRotate()
        {
            return true;
        }

        public override List<CraftRecipe> GetCraftRecipes()
        {
            return new List<CraftRecipe>
            {
                new CraftRecipe { CraftIngredients = new List<CraftIngredient> { new CraftIngredient("Grass", 10) } }
            };
        }
    }
}
