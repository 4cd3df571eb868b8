/*
 * Pairs a recipe with a float maximum quantity.
 */
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Items.Crafting
{
  public class CraftableRecipe
  {
    public CraftRecipe CraftRecipe { get; set; }
    public float MaxQuantity { get; set; }
  }
}
