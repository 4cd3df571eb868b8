// Stand-in for the Artemis entity-component-system library, written for this project: the base of
// a system, which works on the entities its aspect accepts.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Artemis.System
{
    /// <summary>
    /// Base of all systems. A world runs each of its systems once per update.
    /// </summary>
    public abstract class EntitySystem
    {
        /// <summary>
        /// Creates a system working on the entities that <paramref name="aspect"/> accepts.
        /// </summary>
        protected EntitySystem(Aspect aspect)
        {
            this.Aspect = aspect;
            this.Types = new ReadOnlyCollection<Type>(aspect.Types.ToList());
        }

        /// <summary>
        /// Gets the aspect choosing the entities of this system.
        /// </summary>
        public Aspect Aspect { get; private set; }

        /// <summary>
        /// Gets the world the system belongs to (set when the world takes the system).
        /// </summary>
        public EntityWorld EntityWorld { get; internal set; }

        /// <summary>
        /// Gets the component types the system was built with.
        /// </summary>
        public IList<Type> Types { get; private set; }

        /// <summary>
        /// Runs the system once over the given entities (those its aspect accepts). Does nothing
        /// here; <see cref="EntityProcessingSystem"/> handles them one by one.
        /// </summary>
        internal virtual void ProcessEntities(IEnumerable<Entity> entities)
        {
        }
    }
}
