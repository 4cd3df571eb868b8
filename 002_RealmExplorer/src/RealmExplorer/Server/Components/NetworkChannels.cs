using RealmExplorer.Network;

namespace RealmExplorer.Server.Components
{
    /// <summary>
    /// Sequence channels of broadcast component data, under the numbers of SequenceChannels.
    /// </summary>
    public enum NetworkChannels
    {
        ComponentData = SequenceChannels.GameObject,
        Timekeeping = SequenceChannels.Time,
        Weather = SequenceChannels.Weather
    }
}
