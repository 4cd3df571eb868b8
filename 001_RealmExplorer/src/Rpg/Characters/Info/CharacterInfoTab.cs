/*
 * Groups character info controls under a title; the constructor starts the control list empty
 * rather than null.
 */
using System.Collections.Generic;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoTab
  {
    public CharacterInfoTab()
    {
      Controls = new List<ICharacterInfoControl>();
    }

    public List<ICharacterInfoControl> Controls { get; set; }
    public string Title { get; set; }
  }
}
