/*
 * Character info control holding only a title string, reporting its control type as Title.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoTitle : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.Title; }
    }

    public string Title { get; set; }
  }
}
