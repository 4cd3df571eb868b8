namespace RealmExplorer.Components
{
  /// <summary>
  /// Component contract shared by client and server: a character: name, gender and customization.
  /// </summary>
  public interface ICharacter
  {
  }
}
