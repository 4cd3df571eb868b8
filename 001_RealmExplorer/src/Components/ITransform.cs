namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: position and rotation in the world.
  /// </summary>
  public interface ITransform
  {
  }
}
