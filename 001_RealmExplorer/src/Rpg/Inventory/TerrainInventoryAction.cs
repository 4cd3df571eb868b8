/*
 * Describes a terrain inventory action by terrain type byte and volume.
 */
namespace RealmExplorer.Rpg.Inventory
{
  public class TerrainInventoryAction
  {
    public TerrainInventoryActionType ActionType { get; set; }
    public byte TerrainType { get; set; }
    public float Volume { get; set; }
  }
}
