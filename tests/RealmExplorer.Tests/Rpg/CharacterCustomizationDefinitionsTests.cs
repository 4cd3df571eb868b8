/*
 * Checks CharacterCustomizationDefinitions, a static store that each test fills with Load before
 * using it. Being in the same collection as the player tests keeps these tests from running while
 * a realm is using the store. One test checks that only Playable definitions are handed out as
 * playable, while GetDefinition still finds every definition. The other checks that each
 * GenerateDummy call gets the color passed to it.
 */
using System.Collections.Generic;
using System.Linq;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Rpg.Common;
using Xunit;

namespace RealmExplorer.Tests.Rpg
{
  [Collection("CharacterCustomizationDefinitions")]
  public class CharacterCustomizationDefinitionsTests
  {
    [Fact]
    public void OnlyPlayableDefinitionsAreHandedOutAsPlayable()
    {
      CharacterCustomizationDefinitions.Load(new List<CharacterCustomizationDefinition>
      {
        new CharacterCustomizationDefinition { Id = 1, Name = "Human", Playable = true },
        new CharacterCustomizationDefinition { Id = 2, Name = "Wolf", Playable = false }
      });

      // Wolf is left out of the playable list and GetPlayableDefinition returns null for it, yet
      // GetDefinition still finds it.
      Assert.Equal(new ushort[] { 1 }, CharacterCustomizationDefinitions.GetPlayableDefinitions().Select(d => d.Id));
      Assert.NotNull(CharacterCustomizationDefinitions.GetPlayableDefinition(1));
      Assert.Null(CharacterCustomizationDefinitions.GetPlayableDefinition(2));
      Assert.NotNull(CharacterCustomizationDefinitions.GetDefinition(2));
    }

    [Fact]
    public void TwoCharactersOfOneDefinitionKeepTheirOwnHairColor()
    {
      CharacterCustomizationDefinitions.Load(new List<CharacterCustomizationDefinition>
      {
        new CharacterCustomizationDefinition
        {
          Id = 1,
          AvailableGenders = new List<Gender> { Gender.Female },
          StyleKeyPartDefinitions = new List<CharacterStyleKeyPartDefinition>
          {
            new CharacterStyleKeyPartDefinition { Gender = Gender.Female, StyleKey = new StyleKey { Key = 7, Part = StyleKeyPart.Hair } }
          }
        }
      });
      StyleColor red = new StyleColor { Red = 255, Used = true }, blue = new StyleColor { Blue = 255, Used = true };

      // With a single female hair part, the dummy has exactly one style key, whose Key 7 comes
      // from the definition.
      StyleKey first = CharacterCustomizationDefinitions.GenerateDummy(1, Gender.Female, 0, 0, 0, null, red, null).Single();
      StyleKey second = CharacterCustomizationDefinitions.GenerateDummy(1, Gender.Female, 0, 0, 0, null, blue, null).Single();

      Assert.Equal(7, first.Key);
      // Checked after both calls: the first key still holds the same red object, so the second
      // call's blue did not overwrite it.
      Assert.Same(red, first.Color);
      Assert.Same(blue, second.Color);
    }
  }
}
