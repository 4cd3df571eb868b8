// Stand-in for the Artemis entity-component-system library, written for this project: the live
// entities of a world, found by id or by aspect.

using System.Collections.Generic;
using Artemis.Interface;
using Artemis.Utils;

namespace Artemis.Manager
{
    /// <summary>
    /// Holds the live entities of an <see cref="EntityWorld"/>. Lookups may come from other threads
    /// (persistence); they get copies and never see a half-made change.
    /// </summary>
    public sealed class EntityManager
    {
        private readonly IDictionary<ulong, Entity> entities;

        /// <param name="isSortedEntities">Whether entities are handed out in id (creation) order.</param>
        internal EntityManager(bool isSortedEntities)
        {
            if (isSortedEntities)
            {
                this.entities = new SortedDictionary<ulong, Entity>();
            }
            else
            {
                this.entities = new Dictionary<ulong, Entity>();
            }
        }

        /// <summary>
        /// The live entities that the aspect accepts (a copy).
        /// </summary>
        public Bag<Entity> GetEntities(Aspect aspect)
        {
            Bag<Entity> result = new Bag<Entity>();
            foreach (Entity entity in this.GetEntities())
            {
                if (aspect.Interests(entity))
                {
                    result.Add(entity);
                }
            }
            return result;
        }

        /// <summary>
        /// The components of the entity (a copy).
        /// </summary>
        public Bag<IComponent> GetComponents(Entity entity)
        {
            return new Bag<IComponent>(entity.GetComponents());
        }

        /// <summary>
        /// The live entity with this id, or null.
        /// </summary>
        public Entity GetEntityByUniqueId(ulong uniqueId)
        {
            Entity entity;
            lock (this.entities)
            {
                this.entities.TryGetValue(uniqueId, out entity);
            }
            return entity;
        }

        internal Entity Create()
        {
            Entity entity = new Entity();
            lock (this.entities)
            {
                this.entities.Add(entity.UniqueId, entity);
            }
            return entity;
        }

        internal void Remove(Entity entity)
        {
            lock (this.entities)
            {
                Entity current;
                // Only the live entity under that id is removed, not a stale reference.
                if (this.entities.TryGetValue(entity.UniqueId, out current) && current == entity)
                {
                    this.entities.Remove(entity.UniqueId);
                }
            }
        }

        internal void RemoveAll()
        {
            lock (this.entities)
            {
                this.entities.Clear();
            }
        }

        internal List<Entity> GetEntities()
        {
            lock (this.entities)
            {
                return new List<Entity>(this.entities.Values);
            }
        }
    }
}
