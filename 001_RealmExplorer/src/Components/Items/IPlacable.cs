namespace RealmExplorer.Components.Items
{
  /// <summary>
  /// Component contract shared by client and server: an item that can be placed in the world.
  /// </summary>
  public interface IPlacable
  {
  }
}
