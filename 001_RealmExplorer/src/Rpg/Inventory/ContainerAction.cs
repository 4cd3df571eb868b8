/*
 * Describes one container operation between two byte slots, with a quantity and an actor id. The
 * constructor sets ActionType to None, and ActorId stays 0.
 */
namespace RealmExplorer.Rpg.Inventory
{
  public class ContainerAction
  {
    public ContainerActionType ActionType { get; set; }
    public byte SourceSlot { get; set; }
    public byte TargetSlot { get; set; }
    public float Quantity { get; set; }
    public ulong ActorId { get; set; }

    public ContainerAction()
    {
      ActionType = ContainerActionType.None;
      SourceSlot = 0;
      TargetSlot = 0;
      Quantity = 0;
    }
  }
}
