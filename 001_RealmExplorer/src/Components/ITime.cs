namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: the world clock.
  /// </summary>
  public interface ITime
  {
  }
}
