namespace RealmExplorer.Network
{
  /// <summary>
  /// Kind of event in an admin event stream message (header ClientCharacterSelection), the first
  /// byte after the header.
  /// </summary>
  public enum AdminEventMessages : byte
  {
    PlayerSelectedCharacter = 0
  }
}
