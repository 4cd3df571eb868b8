/*
 * Describes one inventory operation from a source slot to a target slot with a quantity, with
 * ActionType defaulting to None.
 */
namespace RealmExplorer.Rpg.Inventory
{
  public class InventoryAction
  {
    public InventoryActionType ActionType { get; set; }
    public byte SourceSlot { get; set; }
    public byte TargetSlot { get; set; }
    public float Quantity { get; set; }

    public InventoryAction()
    {
      ActionType = InventoryActionType.None;
      SourceSlot = 0;
      TargetSlot = 0;
      Quantity = 0;
    }
  }
}
