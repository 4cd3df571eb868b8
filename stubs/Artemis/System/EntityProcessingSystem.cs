// Stand-in for the Artemis entity-component-system library, written for this project: a system
// that handles its entities one at a time.

using System;
using System.Collections.Generic;
using System.Linq;

namespace Artemis.System
{
    /// <summary>
    /// A system that calls <see cref="Process"/> for each entity its aspect accepts, once per update.
    /// </summary>
    public class EntityProcessingSystem : EntitySystem
    {
        /// <summary>
        /// Creates a system working on the entities that <paramref name="aspect"/> accepts.
        /// </summary>
        public EntityProcessingSystem(Aspect aspect)
            : base(aspect)
        {
        }

        /// <summary>
        /// Creates a system working on the entities that have components of all the given types.
        /// </summary>
        public EntityProcessingSystem(Type requiredType, params Type[] otherTypes)
            : base(Aspect.All(new[] { requiredType }.Concat(otherTypes ?? new Type[0]).ToArray()))
        {
        }

        /// <summary>
        /// Handles one entity. Does nothing unless overridden.
        /// </summary>
        /// <param name="entity">The entity being processed.</param>
        public virtual void Process(Entity entity)
        {
        }

        internal override void ProcessEntities(IEnumerable<Entity> entities)
        {
            foreach (Entity entity in entities)
            {
                this.Process(entity);
            }
        }
    }
}
