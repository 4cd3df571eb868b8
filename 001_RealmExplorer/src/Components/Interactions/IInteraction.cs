namespace RealmExplorer.Components.Interactions
{
  /// <summary>
  /// Component contract shared by client and server: what other entities can do with an entity.
  /// </summary>
  public interface IInteraction
  {
  }
}
