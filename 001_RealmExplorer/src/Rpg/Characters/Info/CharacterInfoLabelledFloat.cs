/*
 * Character info control holding a label and a float value, reporting its control type as
 * LabelledFloat.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoLabelledFloat : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.LabelledFloat; }
    }

    public string Label { get; set; }
    public float Value { get; set; }
  }
}
