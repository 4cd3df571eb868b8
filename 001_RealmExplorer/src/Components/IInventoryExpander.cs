namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: an item that adds inventory slots.
  /// </summary>
  public interface IInventoryExpander
  {
  }
}
