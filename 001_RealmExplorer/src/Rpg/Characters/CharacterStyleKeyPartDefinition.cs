/*
 * Binds a gender and customization byte to a style key.
 * CharacterCustomizationDefinition.GetStyleKey matches on gender, key part and customization, and
 * the constructor starts with a default key.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters
{
  public class CharacterStyleKeyPartDefinition
  {
    public CharacterStyleKeyPartDefinition()
    {
      StyleKey = new StyleKey();
    }
    
    public string Name { get; set; }
    public Gender Gender { get; set; }
    public byte Customization { get; set; }
    public StyleKey StyleKey { get; set; } 
    public int Group { get; set; }
    public int SubGroup { get; set; }

    public override string ToString()
    {
      return string.Format("{0} [{1}] Customization: {2} | StyleKey: {3}", Name, Gender, Customization, StyleKey);
    }
  }
}
