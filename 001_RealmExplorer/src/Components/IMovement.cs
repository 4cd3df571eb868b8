namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: the movement input of a moving entity.
  /// </summary>
  public interface IMovement
  {
  }
}
