namespace RealmExplorer.Components.Items
{
  /// <summary>
  /// Component contract shared by client and server: an item.
  /// </summary>
  public interface IItem
  {
  }
}
