namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: the appearance keys and mounted items of an entity.
  /// </summary>
  public interface IStyle
  {
  }
}
