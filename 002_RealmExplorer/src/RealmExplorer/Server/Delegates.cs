using Artemis;
using RealmExplorer.Server.Components;

namespace RealmExplorer.Server
{
    /// <summary>
    /// A server lifecycle event: start, stop, shut down.
    /// </summary>
    public delegate void OnEvent();

    /// <summary>
    /// An entity was created or is being deleted.
    /// </summary>
    public delegate void OnEntity(Entity entity);

    /// <summary>
    /// A component was added to an entity.
    /// </summary>
    public delegate void OnAddComponent(Entity entity, Component component);

    /// <summary>
    /// A component is being removed from an entity.
    /// </summary>
    public delegate void OnRemoveComponent(Entity entity, Component component);
}
