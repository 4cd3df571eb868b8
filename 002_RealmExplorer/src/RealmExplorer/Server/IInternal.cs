namespace RealmExplorer.Server
{
    /// <summary>
    /// Marks the server's own systems and event processors, which are trusted with the network
    /// processor and the game server.
    /// </summary>
    public interface IInternal
    {
    }
}
