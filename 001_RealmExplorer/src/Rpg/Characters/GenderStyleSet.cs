/*
 * Pairs a gender with the style set name that GetStyleSet returns.
 */
namespace RealmExplorer.Rpg.Characters
{
  public class GenderStyleSet
  {
    public Gender Gender { get; set; }
    public string StyleSet { get; set; }
  }
}
