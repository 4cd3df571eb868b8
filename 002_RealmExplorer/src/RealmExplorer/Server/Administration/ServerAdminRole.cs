namespace RealmExplorer.Server.Administration
{
    /// <summary>
    /// Role of a server administrator; sent as a byte.
    /// </summary>
    public enum ServerAdminRole : byte
    {
        Admin = 0,
        GameAdmin = 1,
        Moderator = 2
    }
}
