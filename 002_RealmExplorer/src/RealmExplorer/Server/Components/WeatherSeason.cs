namespace RealmExplorer.Server.Components
{
    /// <summary>
    /// Season of a weather region's year; sent as a uint.
    /// </summary>
    public enum WeatherSeason : uint
    {
        Invalid = 0,
        Spring = 1,
        Summer = 2,
        Fall = 3,
        Winter = 4
    }
}
