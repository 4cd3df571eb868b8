namespace RealmExplorer.Components.Inventory
{
  /// <summary>
  /// Component contract shared by client and server: the terrain volumes an entity carries.
  /// </summary>
  public interface ITerrainInventory
  {
  }
}
