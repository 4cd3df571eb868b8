/*
 * Character info control holding a label, a float progress amount and a byte color, reporting its
 * type as LabelledProgressBar.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters.Info
{
  public class CharacterInfoLabelledProgressBar : ICharacterInfoControl
  {
    public CharacterInfoControlType ControlType
    {
      get { return CharacterInfoControlType.LabelledProgressBar; }
    }

    public string Label { get; set; }
    public float Progress { get; set; }
    public byte Color { get; set; }
  }
}
