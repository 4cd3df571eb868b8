namespace RealmExplorer.Components.Items
{
  /// <summary>
  /// Component contract shared by client and server: an item standing for a terrain type.
  /// </summary>
  public interface ITerrainItem
  {
  }
}
