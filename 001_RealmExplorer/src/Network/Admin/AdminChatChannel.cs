namespace RealmExplorer.Network.Admin
{
  /// <summary>
  /// Where an admin console shows a ban notice, written as an int before it.
  /// </summary>
  public enum AdminChatChannel
  {
    Local = 0
  }
}
