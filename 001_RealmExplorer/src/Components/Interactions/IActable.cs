namespace RealmExplorer.Components.Interactions
{
  /// <summary>
  /// Component contract shared by client and server: something that can act on a target.
  /// </summary>
  public interface IActable
  {
  }
}
