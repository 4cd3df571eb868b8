namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: health, mana and stamina levels.
  /// </summary>
  public interface IStatus
  {
  }
}
