// Stand-in for the Artemis entity-component-system library, written for this project: the
// enumerable collection the world hands out (its systems, the entities of an aspect, the
// components of an entity).

using System.Collections;
using System.Collections.Generic;

namespace Artemis.Utils
{
    /// <summary>
    /// An ordered collection of items. The world fills a bag and hands it out; callers enumerate it.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public class Bag<T> : IEnumerable<T>
    {
        private readonly List<T> items;

        internal Bag()
        {
            this.items = new List<T>();
        }

        internal Bag(IEnumerable<T> items)
        {
            this.items = new List<T>(items);
        }

        internal void Add(T item)
        {
            this.items.Add(item);
        }

        /// <summary>
        /// Enumerates the items in the order they were added.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
