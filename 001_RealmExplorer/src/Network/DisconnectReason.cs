namespace RealmExplorer.Network
{
  /// <summary>
  /// Why the server drops a connection; sent as a byte after the DisconnectReason header and as
  /// the number text of the disconnect itself.
  /// </summary>
  public enum DisconnectReason : byte
  {
    Unknown = 0,
    ServerFull = 1,
    HailMessageRead = 2,
    HailMessageMissing = 3,
    InvalidPassword = 4,
    Banned = 5,
    Kick = 6,
    Forced = 7,
    ClientErrorDetected = 8,
    AlreadyLoggedIntoAccount = 9,
    LogoutInterval = 10
  }
}
