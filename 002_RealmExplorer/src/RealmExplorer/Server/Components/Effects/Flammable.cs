namespace RealmExplorer.Server.Components.Effects
{
    /// <summary>
    /// Marker Component that denotes that an Entity can be 'Fuel' for a 'Fire'
    /// </summary>
    public class Flammable : Component, IPersistableComponent
    {

    }
}
