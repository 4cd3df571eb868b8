using Lidgren.Network;
using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Server.Extensions
{
    /// <summary>
    /// Network writing of the shared style types.
    /// </summary>
    public static class StyleColorExtensions
    {
        /// <summary>
        /// Writes the colour as red, green and blue bytes.
        /// </summary>
        public static void WriteToNetwork(this StyleColor color, NetOutgoingMessage message)
        {
            message.Write(color.Red);
            message.Write(color.Green);
            message.Write(color.Blue);
        }
    }
}
