namespace RealmExplorer.Network
{
  /// <summary>
  /// Kind of connected client in the admin client lists, sent as a byte: 1 a remote admin, 2 a
  /// player.
  /// </summary>
  public enum ClientType : byte
  {
    None = 0,
    Server = 1,
    Player = 2
  }
}
