// Stand-in for the Artemis entity-component-system library, written for this project: the world
// that owns the entities and runs the systems over them.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Artemis.Attributes;
using Artemis.Manager;
using Artemis.System;

namespace Artemis
{
    /// <summary>
    /// The entities and systems of one game world. Entities are created at once; deletions wait for
    /// the next <see cref="Update"/>, which applies them and then runs every system by layer.
    /// </summary>
    public sealed class EntityWorld
    {
        private readonly object deleteLock = new object();
        private readonly List<Entity> entitiesToDelete = new List<Entity>();
        private readonly Stopwatch clock = new Stopwatch();
        private readonly bool processAttributes;
        private bool systemsCreated;
        private SystemManager systemManager;

        /// <summary>
        /// Creates a world.
        /// </summary>
        /// <param name="isSortedEntities">Whether entities are handed out in id (creation) order.</param>
        /// <param name="processAttributes">Whether to create every class marked
        /// <see cref="ArtemisEntitySystemAttribute"/> in the assemblies loaded into the application domain.</param>
        /// <param name="initializeAll">Whether those systems are created now; otherwise they are
        /// created when the systems are first asked for or the world first updates.</param>
        public EntityWorld(bool isSortedEntities, bool processAttributes, bool initializeAll)
        {
            this.processAttributes = processAttributes;
            this.EntityManager = new EntityManager(isSortedEntities);
            this.systemManager = new SystemManager();
            this.clock.Start();

            if (initializeAll)
            {
                this.CreateSystems();
            }
        }

        /// <summary>
        /// Gets the time between the last two updates (for the first update, since the world was
        /// created), in ticks of 100 ns.
        /// </summary>
        public long Delta { get; private set; }

        /// <summary>
        /// Gets the entities of the world.
        /// </summary>
        public EntityManager EntityManager { get; private set; }

        /// <summary>
        /// Gets the systems of the world.
        /// </summary>
        public SystemManager SystemManager
        {
            get
            {
                this.CreateSystems();
                return this.systemManager;
            }
        }

        /// <summary>
        /// Creates an empty entity with a new unique id; it is live at once.
        /// </summary>
        public Entity CreateEntity()
        {
            return this.EntityManager.Create();
        }

        /// <summary>
        /// Marks the entity for deletion; it leaves the world at the next <see cref="Update"/>.
        /// </summary>
        public void DeleteEntity(Entity entity)
        {
            if (entity == null)
            {
                return;
            }

            lock (this.deleteLock)
            {
                if (!this.entitiesToDelete.Contains(entity))
                {
                    this.entitiesToDelete.Add(entity);
                }
            }
        }

        /// <summary>
        /// Removes every entity, including those waiting for deletion. The systems stay.
        /// </summary>
        public void Clear()
        {
            lock (this.deleteLock)
            {
                this.entitiesToDelete.Clear();
            }
            this.EntityManager.RemoveAll();
        }

        /// <summary>
        /// Sets <see cref="Delta"/>, applies the pending deletions, then runs each system (lowest layer
        /// first) over the entities its aspect accepts at the time the system runs.
        /// </summary>
        public void Update()
        {
            this.Delta = this.clock.Elapsed.Ticks;
            this.clock.Restart();

            List<Entity> deletions;
            lock (this.deleteLock)
            {
                deletions = new List<Entity>(this.entitiesToDelete);
                this.entitiesToDelete.Clear();
            }
            foreach (Entity entity in deletions)
            {
                this.EntityManager.Remove(entity);
            }

            foreach (EntitySystem system in this.SystemManager.Systems)
            {
                system.ProcessEntities(this.EntityManager.GetEntities(system.Aspect));
            }
        }

        /// <summary>
        /// Creates, once, the systems marked with <see cref="ArtemisEntitySystemAttribute"/> (when the
        /// world processes attributes) and hands each its world.
        /// </summary>
        private void CreateSystems()
        {
            if (this.systemsCreated)
            {
                return;
            }
            this.systemsCreated = true;

            if (!this.processAttributes)
            {
                return;
            }

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type type in GetLoadableTypes(assembly))
                {
                    if (!type.IsClass || type.IsAbstract || !typeof(EntitySystem).IsAssignableFrom(type))
                    {
                        continue;
                    }

                    ArtemisEntitySystemAttribute attribute = (ArtemisEntitySystemAttribute)type
                        .GetCustomAttributes(typeof(ArtemisEntitySystemAttribute), false).FirstOrDefault();
                    if (attribute == null)
                    {
                        continue;
                    }

                    EntitySystem system = (EntitySystem)Activator.CreateInstance(type, true);
                    system.EntityWorld = this;
                    this.systemManager.Add(system, attribute.Layer);
                }
            }
        }

        /// <summary>
        /// The types of the assembly that can be loaded; dynamic assemblies and types whose
        /// dependencies are missing are skipped.
        /// </summary>
        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            if (assembly.IsDynamic)
            {
                return new Type[0];
            }

            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
