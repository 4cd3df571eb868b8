/*
 * Names one subtype of a character definition by int id, name and description, set either one by
 * one or all three through the constructor.
 */
namespace RealmExplorer.Rpg.Characters
{
  public class CharacterCustomizationDefinitionSubType
  {
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }

    public CharacterCustomizationDefinitionSubType()
    {
    }

    public CharacterCustomizationDefinitionSubType(int id, string name, string description)
    {
      this.Id = id;
      this.Name = name;
      this.Description = description;
    }
  }
}
