/*
 * Character info control holding a label and a string value, reporting its control type as
 * LabelledString.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoLabelledString : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.LabelledString; }
    }

    public string Label { get; set; }
    public string Value { get; set; }
  }
}
