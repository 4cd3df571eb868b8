using RealmExplorer.Network;

namespace RealmExplorer
{
  /// <summary>
  /// Message names of the game's chat and connection events, standing for the same header bytes
  /// as their MessageHeaders members.
  /// </summary>
  public enum RpgMessageName : byte
  {
    Chat = MessageHeaders.Chat,
    ClientConection = MessageHeaders.ClientConnection
  }
}
