namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: the world weather state.
  /// </summary>
  public interface IWeather
  {
  }
}
