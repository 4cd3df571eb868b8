/*
 * Event payload with no data; raising the event is the signal.
 */
namespace RealmExplorer.Server.API
{
    public class HelloEventArgs : System.EventArgs
    {
    }
}
