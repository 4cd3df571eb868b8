namespace RealmExplorer.Components.Interactions
{
  /// <summary>
  /// Component contract shared by client and server: an entity that can be turned.
  /// </summary>
  public interface IRotatable
  {
  }
}
