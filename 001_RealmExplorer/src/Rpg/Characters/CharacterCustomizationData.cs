/*
 * Carries one character's chosen name, definition and subtype ids, gender, three customization
 * bytes and three colors. These line up with the parameters of
 * CharacterCustomizationDefinitions.GenerateDummy.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters
{
  public class CharacterCustomizationData
  {
    public string Name { get; set; }
    public ushort CharacterDefinitionId { get; set; }
    public ushort SubTypeId { get; set; }
    public Gender Gender { get; set; }
    public byte Customization { get; set; }
    public byte HairCustomization { get; set; }
    public byte FacialHairCustomization { get; set; }

    public StyleColor CustomizationColor { get; set; }
    public StyleColor HairColor { get; set; }
    public StyleColor FacialHairColor { get; set; }

    /// <summary>
    /// Gives each color a fresh StyleColor, so none starts null and no two properties share one
    /// instance.
    /// </summary>
    public CharacterCustomizationData()
    {
      CustomizationColor = new StyleColor();
      HairColor = new StyleColor();
      FacialHairColor = new StyleColor();
    }
  }
}
