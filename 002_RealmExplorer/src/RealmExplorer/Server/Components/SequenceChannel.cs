using RealmExplorer.Network;

namespace RealmExplorer.Server.Components
{
    /// <summary>
    /// Sequence channels of component messages, under the numbers of SequenceChannels: state
    /// updates share the game object channel, craft and action bar state the inventory channel.
    /// </summary>
    public enum SequenceChannel
    {
        UpdateState = SequenceChannels.GameObject,
        CraftState = SequenceChannels.Inventory
    }
}
