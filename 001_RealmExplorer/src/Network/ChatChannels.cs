namespace RealmExplorer.Network
{
  /// <summary>
  /// Channel of a chat line, sent as a byte after the speaker's name. The server speaks on Talk to
  /// SelfAction; the admin console colours Events to Combat.
  /// </summary>
  public enum ChatChannels : byte
  {
    Talk = 0,
    Shout = 1,
    Whisper = 2,
    GlobalPlayer = 3,
    Tell = 4,
    SelfAction = 5,
    System = 6,
    Info = 7,
    Events = 8,
    Friends = 9,
    Party = 10,
    Public = 11,
    ServerForced = 12,
    Combat = 13
  }
}
