namespace RealmExplorer.Components.Effects
{
  /// <summary>
  /// Component contract shared by client and server: a burning effect.
  /// </summary>
  public interface IFire
  {
  }
}
