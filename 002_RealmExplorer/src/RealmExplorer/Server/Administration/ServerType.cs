namespace RealmExplorer.Server.Administration
{
    /// <summary>
    /// Kind of realm server; sent to admins as a byte. Internet servers check each player's
    /// session with the game service, SinglePlayer ones only admit the host machine. Regular and
    /// HeadlessSinglePlayer are the choices the configuration program offers.
    /// </summary>
    public enum ServerType : byte
    {
        Internet = 0,
        SinglePlayer = 1,
        Regular = 2,
        HeadlessSinglePlayer = 3
    }
}
