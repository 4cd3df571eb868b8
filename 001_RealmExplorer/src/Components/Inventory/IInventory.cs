namespace RealmExplorer.Components.Inventory
{
  /// <summary>
  /// Component contract shared by client and server: the item slots of an entity.
  /// </summary>
  public interface IInventory
  {
  }
}
