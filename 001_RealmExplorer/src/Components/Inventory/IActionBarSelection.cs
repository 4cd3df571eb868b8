namespace RealmExplorer.Components.Inventory
{
  /// <summary>
  /// Component contract shared by client and server: the selected action bar slot.
  /// </summary>
  public interface IActionBarSelection
  {
  }
}
