/*
 * Character info control pairing a label with a CharacterInfoProgressItem value, reporting its
 * type as LabelledProgressItem.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoLabelledProgressItem : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.LabelledProgressItem; }
    }

    public string Label { get; set; }
    public CharacterInfoProgressItem Value { get; set; }
  }
}
