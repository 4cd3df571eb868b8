/*
 * Character info control holding a label and an int value, reporting its control type as
 * LabelledInt.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoLabelledInt : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.LabelledInt; }
    }

    public string Label { get; set; }
    public int Value { get; set; }
  }
}
