namespace RealmExplorer.Network.Message
{
  /// <summary>
  /// Chat channel of a server broadcast, written as the channel byte of a chat message; World is
  /// the server-forced channel every client shows.
  /// </summary>
  public enum MessageChannel : byte
  {
    World = ChatChannels.ServerForced
  }
}
