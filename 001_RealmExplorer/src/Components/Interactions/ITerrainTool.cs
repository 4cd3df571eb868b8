namespace RealmExplorer.Components.Interactions
{
  /// <summary>
  /// Component contract shared by client and server: a tool that changes the terrain.
  /// </summary>
  public interface ITerrainTool
  {
  }
}
