// Stand-in for the Artemis entity-component-system library, written for this project: the set of
// component types that decides which entities a system or a query is interested in.

using System;
using System.Collections.Generic;
using System.Linq;

namespace Artemis
{
    /// <summary>
    /// Describes the entities of interest by their component types.
    /// </summary>
    public class Aspect
    {
        private readonly Type[] allTypes;
        private readonly Type[] oneTypes;

        private Aspect(Type[] allTypes, Type[] oneTypes)
        {
            this.allTypes = allTypes;
            this.oneTypes = oneTypes;
        }

        /// <summary>
        /// An aspect accepting entities that have a component of every one of the given types.
        /// </summary>
        public static Aspect All(params Type[] types)
        {
            return new Aspect(types ?? new Type[0], new Type[0]);
        }

        /// <summary>
        /// An aspect accepting entities that have a component of at least one of the given types.
        /// </summary>
        public static Aspect One(params Type[] types)
        {
            return new Aspect(new Type[0], types ?? new Type[0]);
        }

        /// <summary>
        /// The component types this aspect names, the required ones first.
        /// </summary>
        internal IEnumerable<Type> Types
        {
            get { return this.allTypes.Concat(this.oneTypes); }
        }

        /// <summary>
        /// Whether the entity has every required component type and, where alternatives are
        /// named, at least one of them. Components are matched by their exact type.
        /// </summary>
        public bool Interests(Entity entity)
        {
            if (entity == null)
            {
                return false;
            }

            foreach (Type type in this.allTypes)
            {
                if (!entity.HasComponent(type))
                {
                    return false;
                }
            }

            if (this.oneTypes.Length == 0)
            {
                return true;
            }

            foreach (Type type in this.oneTypes)
            {
                if (entity.HasComponent(type))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
