namespace RealmExplorer.Components.Inventory
{
  /// <summary>
  /// Component contract shared by client and server: an entity that holds items for others to take.
  /// </summary>
  public interface IContainer
  {
  }
}
