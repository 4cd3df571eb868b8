/*
 * Character info control that carries no data and reports its type as Divider.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoDivider : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.Divider; }
    }
  }
}
