namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: a crafting state: recipes and the craft request.
  /// </summary>
  public interface ICraft
  {
  }
}
