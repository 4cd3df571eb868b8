// Stand-in for the Artemis entity-component-system library, written for this project: an entity,
// a unique id with its components, at most one of each exact component type.

using System;
using System.Collections.Generic;
using System.Threading;
using Artemis.Interface;

namespace Artemis
{
    /// <summary>
    /// An entity of an <see cref="EntityWorld"/>: a unique id with its components. Created by
    /// <see cref="EntityWorld.CreateEntity"/>.
    /// </summary>
    public sealed class Entity
    {
        private static long lastUniqueId;

        private readonly Dictionary<Type, IComponent> components = new Dictionary<Type, IComponent>();

        internal Entity()
        {
            this.UniqueId = NextUniqueId();
        }

        /// <summary>
        /// Gets the id of the entity: never 0 and never given twice, also across restarts of the
        /// program (ids grow with the clock), so ids written to disk or sent to clients stay unique.
        /// </summary>
        public ulong UniqueId { get; private set; }

        /// <summary>
        /// Gets the component of exactly type <typeparamref name="T"/>, or null when the entity has none.
        /// </summary>
        public T GetComponent<T>() where T : IComponent
        {
            IComponent component;
            lock (this.components)
            {
                this.components.TryGetValue(typeof(T), out component);
            }
            return component is T ? (T)component : default(T);
        }

        /// <summary>
        /// Whether the entity has a component of exactly type <typeparamref name="T"/>.
        /// </summary>
        public bool HasComponent<T>() where T : IComponent
        {
            return this.HasComponent(typeof(T));
        }

        /// <summary>
        /// Adds the component under its runtime type, replacing a component of that type.
        /// </summary>
        public void AddComponent(IComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            lock (this.components)
            {
                this.components[component.GetType()] = component;
            }
        }

        /// <summary>
        /// Removes the component of exactly type <typeparamref name="T"/>, if any.
        /// </summary>
        public void RemoveComponent<T>() where T : IComponent
        {
            lock (this.components)
            {
                this.components.Remove(typeof(T));
            }
        }

        internal bool HasComponent(Type type)
        {
            lock (this.components)
            {
                return this.components.ContainsKey(type);
            }
        }

        /// <summary>
        /// A copy of the components, safe to enumerate while the entity changes.
        /// </summary>
        internal List<IComponent> GetComponents()
        {
            lock (this.components)
            {
                return new List<IComponent>(this.components.Values);
            }
        }

        /// <summary>
        /// The next id: the current time in ticks, or one more than the last id where that is not larger.
        /// </summary>
        private static ulong NextUniqueId()
        {
            while (true)
            {
                long last = Interlocked.Read(ref lastUniqueId);
                long next = Math.Max(last + 1, DateTime.UtcNow.Ticks);
                if (Interlocked.CompareExchange(ref lastUniqueId, next, last) == last)
                {
                    return (ulong)next;
                }
            }
        }
    }
}
