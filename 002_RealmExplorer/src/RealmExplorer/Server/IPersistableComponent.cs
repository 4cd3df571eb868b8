namespace RealmExplorer.Server
{
    /// <summary>
    /// Marks a component that is saved with its player or realm; every such class is a known type
    /// of the stores.
    /// </summary>
    public interface IPersistableComponent
    {
    }
}
