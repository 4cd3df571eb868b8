namespace RealmExplorer.Network.Message
{
  /// <summary>
  /// What a client terrain message (header Terrain_Create) carries, the first byte after the
  /// header.
  /// </summary>
  public enum TerrainOpcodes : byte
  {
    SEND_VOXELS = 0
  }
}
