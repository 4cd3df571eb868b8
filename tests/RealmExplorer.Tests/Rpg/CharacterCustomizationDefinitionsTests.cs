using System.Collections.Generic;
using System.Linq;
using RealmExplorer.Rpg.Characters;
using Xunit;

namespace RealmExplorer.Tests.Rpg
{
  /// <summary>
  /// Load fills static definitions that a started GameServer also loads; xUnit runs tests of one
  /// collection one at a time, so neither test sees the other's set.
  /// </summary>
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

      Assert.Equal(new ushort[] { 1 }, CharacterCustomizationDefinitions.GetPlayableDefinitions().Select(d => d.Id));
      Assert.NotNull(CharacterCustomizationDefinitions.GetPlayableDefinition(1));
      Assert.Null(CharacterCustomizationDefinitions.GetPlayableDefinition(2));
      // GetDefinition is not filtered by Playable, so non-playable definitions stay reachable by
      // id.
      Assert.NotNull(CharacterCustomizationDefinitions.GetDefinition(2));
    }
  }
}
