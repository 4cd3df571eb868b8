namespace RealmExplorer.Server.Components
{
    /// <summary>
    /// Climate of a weather region; sent as a uint.
    /// </summary>
    public enum RegionType : uint
    {
        Temperate = 0
    }
}
