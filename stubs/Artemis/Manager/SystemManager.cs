// Stand-in for the Artemis entity-component-system library, written for this project: the systems
// of a world in the order they run.

using System.Collections.Generic;
using System.Linq;
using Artemis.System;
using Artemis.Utils;

namespace Artemis.Manager
{
    /// <summary>
    /// Holds the systems of an <see cref="EntityWorld"/>, ordered by layer (lowest first; systems of
    /// one layer in the order they were found).
    /// </summary>
    public sealed class SystemManager
    {
        private readonly List<KeyValuePair<int, EntitySystem>> layered = new List<KeyValuePair<int, EntitySystem>>();

        internal SystemManager()
        {
            this.Systems = new Bag<EntitySystem>();
        }

        /// <summary>
        /// Gets the systems in the order they run.
        /// </summary>
        public Bag<EntitySystem> Systems { get; private set; }

        /// <summary>
        /// The first system (in running order) that is a <typeparamref name="T"/>, or null.
        /// </summary>
        public T GetSystem<T>() where T : EntitySystem
        {
            foreach (EntitySystem system in this.Systems)
            {
                T found = system as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal void Add(EntitySystem system, int layer)
        {
            this.layered.Add(new KeyValuePair<int, EntitySystem>(layer, system));
            // OrderBy is stable, so systems of one layer keep the order they were added in.
            this.Systems = new Bag<EntitySystem>(this.layered.OrderBy(p => p.Key).Select(p => p.Value));
        }
    }
}
