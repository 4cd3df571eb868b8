namespace RealmExplorer.Server.API
{
    /// <summary>
    /// One payload serves both directions; check Banned before treating Ban as newly applied.
    /// </summary>
    public class BanEventArgs : System.EventArgs
    {
        public Ban Ban { get; internal set; }

        /// <summary>
        /// True if banned, false if unbanned.
        /// </summary>
        public bool Banned { get; internal set; }
    }
}
