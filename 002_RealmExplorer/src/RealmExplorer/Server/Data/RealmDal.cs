using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Artemis;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Inventory;
using RealmExplorer.Utilities;
using Component = RealmExplorer.Server.Components.Component;

namespace RealmExplorer.Server.Data
{
    /// <summary>
    /// Stores the realm's own entities (everything with a persistable component that is not a
    /// player, a remote admin or an item a player owns) in [realm folder]/Realm.xml. A realm with
    /// no store yet starts with a Time entity made from the settings and a Weather entity.
    /// </summary>
    public class RealmDal
    {
        private const string RealmFileName = "Realm.xml";

        private readonly GameServer server;
        private readonly Settings settings;
        private readonly object storeLock = new object();

        private XmlSerializer serializer;
        private Type[] persistableTypes;

        public RealmDal(GameServer server, Settings settings)
        {
            this.server = server;
            this.settings = settings;
        }

        /// <summary>
        /// Builds the serializer; the known types are every persistable component type.
        /// </summary>
        public void Initialize(Type[] knownTypes)
        {
            serializer = new XmlSerializer(typeof(List<List<StoredComponent>>), knownTypes);
            persistableTypes = knownTypes.Where(t => typeof(IPersistableComponent).IsAssignableFrom(t) && typeof(Component).IsAssignableFrom(t)).ToArray();
        }

        private string RealmFile
        {
            get { return Path.Combine(RealmDataManager.GetRealmFolder(settings.RealmId), RealmFileName); }
        }

        /// <summary>
        /// Recreates the stored entities in the world.
        /// </summary>
        public void Load()
        {
            List<List<StoredComponent>> entities;
            lock (storeLock)
            {
                entities = DataStore.Read<List<List<StoredComponent>>>(serializer, RealmFile);
            }

            if (entities == null)
            {
                Logger.Log("No stored realm data, creating the realm's time and weather.");

                Entity time = server.CreateEntity();
                server.AddComponent(time, new Identity());
                server.AddComponent(time, new Time
                {
                    Date = settings.RealmTime,
                    FreezeTime = settings.FreezeTime,
                    DayLengthInMinutes = settings.DayLengthInMinutes
                });

                Entity weather = server.CreateEntity();
                server.AddComponent(weather, new Identity());
                server.AddComponent(weather, new Weather());
                return;
            }

            foreach (List<StoredComponent> stored in entities)
            {
                Entity entity = server.CreateEntity();
                server.AddComponents(entity, stored.Where(s => s.Component != null).Select(s => s.Component).ToList());
            }
            Logger.Log(string.Format("{0} realm entities loaded.", entities.Count));
        }

        /// <summary>
        /// Writes the realm's entities. A new realm (RealmId -1) takes its id here, so that its data
        /// lands in the folder its settings are saved to.
        /// </summary>
        public void Save()
        {
            if (settings.RealmId == -1)
            {
                settings.RealmId = RealmDataManager.GetNextRealmId();
            }

            // The world keeps changing on the game thread while this runs on the persistence
            // thread; a failed save is logged and the previous store stays.
            try
            {
                List<Entity> all = server.GetEntities(Aspect.One(persistableTypes)).ToList();

                HashSet<Guid> playerIds = new HashSet<Guid>(all
                    .Where(e => server.GetComponent<Player>(e) != null && server.GetComponent<Identity>(e) != null)
                    .Select(e => server.GetComponent<Identity>(e).Id));

                List<List<StoredComponent>> entities = new List<List<StoredComponent>>();
                foreach (Entity entity in all)
                {
                    if (server.GetComponent<Player>(entity) != null || server.GetComponent<RemoteServerAdmin>(entity) != null)
                    {
                        continue;
                    }

                    InventoryItem inventoryItem = server.GetComponent<InventoryItem>(entity);
                    if (inventoryItem != null && playerIds.Contains(inventoryItem.OwnerId))
                    {
                        continue;
                    }

                    entities.Add(server.GetComponents(entity).Where(c => c is IPersistableComponent).Select(c => new StoredComponent(c)).ToList());
                }

                lock (storeLock)
                {
                    DataStore.Write(serializer, RealmFile, entities);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }
    }
}
