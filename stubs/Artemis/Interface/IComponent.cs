// Stand-in for the Artemis entity-component-system library, written for this project: the marker
// interface of every component an Entity can carry.

namespace Artemis.Interface
{
    /// <summary>
    /// Marks a class as a component that can be added to an <see cref="Artemis.Entity"/>.
    /// </summary>
    public interface IComponent
    {
    }
}
