using RealmExplorer.Server.Components;

namespace RealmExplorer.Server.Network
{
    /// <summary>
    /// A player with a character joined the game or left it.
    /// </summary>
    public delegate void OnJoinedPlayerConnectionChange(Player player, Character character);
}
