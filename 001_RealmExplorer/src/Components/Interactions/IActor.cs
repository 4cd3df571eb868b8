namespace RealmExplorer.Components.Interactions
{
  /// <summary>
  /// Component contract shared by client and server: an entity acting on a target.
  /// </summary>
  public interface IActor
  {
  }
}
