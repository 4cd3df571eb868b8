/*
 * Character info control with a label and text value, set apart from LabelledString only by
 * reporting the Paragraph type.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoParagraph : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.Paragraph; }
    }

    public string Label { get; set; }
    public string Value { get; set; }
  }
}
