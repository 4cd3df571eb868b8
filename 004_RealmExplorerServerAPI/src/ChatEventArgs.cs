/*
 * Event payload for one chat message: speaker id, channel and text; only this assembly sets them.
 */
using RealmExplorer.Network;

namespace RealmExplorer.Server.API
{
    public class ChatEventArgs : System.EventArgs
    {
        public ulong SpeakerId { get; internal set; }
        public ChatChannels Channel { get; internal set; }
        public string Message { get; internal set; }
    }
}
