namespace RealmExplorer.Components.Interactions
{
  /// <summary>
  /// Component contract shared by client and server: an entity that can change the terrain.
  /// </summary>
  public interface ITerrainModifier
  {
  }
}
