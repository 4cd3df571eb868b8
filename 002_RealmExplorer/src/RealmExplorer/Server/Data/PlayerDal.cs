using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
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
    /// Stores the characters of each account in the realm folder, one file per account
    /// (Players/[account].xml) holding the account's characters in creation order; a character's
    /// index is its place in that list. A stored character is its persistable components plus the
    /// item entities it owns. Characters in play are saved again by SaveAll and when unloaded.
    /// </summary>
    public class PlayerDal
    {
        private const string PlayersFolderName = "Players";

        private readonly GameServer server;
        private readonly Settings settings;
        private readonly object storeLock = new object();

        /// <summary>
        /// Player entities whose character was loaded, with their account name.
        /// </summary>
        private readonly Dictionary<Entity, string> loadedCharacters = new Dictionary<Entity, string>();

        private XmlSerializer serializer;

        public PlayerDal(GameServer server, Settings settings)
        {
            this.server = server;
            this.settings = settings;
        }

        /// <summary>
        /// Builds the serializer; the known types are every persistable component type.
        /// </summary>
        public void Initialize(Type[] knownTypes)
        {
            serializer = new XmlSerializer(typeof(List<StoredCharacter>), knownTypes);
        }

        /// <summary>
        /// Saves every character in play.
        /// </summary>
        public void SaveAll()
        {
            List<Entity> entities;
            lock (storeLock)
            {
                entities = loadedCharacters.Keys.ToList();
            }

            foreach (Entity entity in entities)
            {
                try
                {
                    Save(entity);
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                }
            }
        }

        /// <summary>
        /// Stores the character of the entity for the account of its Player component: replaces the
        /// stored character with the same Identity, or adds it at the end of the account's list.
        /// </summary>
        public void Save(Entity entity)
        {
            Player player = server.GetComponent<Player>(entity);
            Identity identity = server.GetComponent<Identity>(entity);

            StoredCharacter character = new StoredCharacter
            {
                Id = identity.Id,
                Components = Store(entity),
                Items = GetOwnedItems(identity.Id).Select(Store).ToList()
            };

            lock (storeLock)
            {
                List<StoredCharacter> characters = Read(player.Username);
                int index = characters.FindIndex(c => c.Id == character.Id);
                if (index < 0)
                {
                    characters.Add(character);
                }
                else
                {
                    characters[index] = character;
                }
                Write(player.Username, characters);
            }
        }

        /// <summary>
        /// Loads the character at the index for the account of the entity's Player component: its
        /// item entities are created in the world, its components are returned for the caller to
        /// add to the entity. Null when there is no such character.
        /// </summary>
        public IEnumerable<Component> Load(Entity playerEntity, byte index)
        {
            Player player = server.GetComponent<Player>(playerEntity);
            if (player == null)
            {
                return null;
            }

            StoredCharacter character;
            lock (storeLock)
            {
                List<StoredCharacter> characters = Read(player.Username);
                if (index >= characters.Count)
                {
                    return null;
                }
                character = characters[index];
                loadedCharacters[playerEntity] = player.Username;
            }

            foreach (List<StoredComponent> item in character.Items)
            {
                Entity itemEntity = server.CreateEntity();
                server.AddComponents(itemEntity, Restore(item));
            }

            return Restore(character.Components);
        }

        /// <summary>
        /// The components of every stored character of the account, in index order.
        /// </summary>
        public List<List<Component>> LoadAll(string username)
        {
            lock (storeLock)
            {
                return Read(username).Select(c => Restore(c.Components)).ToList();
            }
        }

        /// <summary>
        /// Removes the stored character at the index; later characters move up by one.
        /// </summary>
        public void Delete(string username, byte index)
        {
            lock (storeLock)
            {
                List<StoredCharacter> characters = Read(username);
                if (index < characters.Count)
                {
                    characters.RemoveAt(index);
                    Write(username, characters);
                }
            }
        }

        /// <summary>
        /// Takes a leaving player's entity out of the world: a loaded character is saved first and
        /// its item entities go with it.
        /// </summary>
        public void Unload(Entity entity)
        {
            bool loaded;
            lock (storeLock)
            {
                loaded = loadedCharacters.Remove(entity);
            }

            if (loaded)
            {
                Save(entity);

                Identity identity = server.GetComponent<Identity>(entity);
                if (identity != null)
                {
                    foreach (Entity item in GetOwnedItems(identity.Id))
                    {
                        server.DeleteEntity(item);
                    }
                }
            }

            server.DeleteEntity(entity);
        }

        private List<Entity> GetOwnedItems(Guid ownerId)
        {
            return server.GetEntities(Aspect.All(typeof(InventoryItem)))
                .Where(e => server.GetComponent<InventoryItem>(e).OwnerId == ownerId)
                .ToList();
        }

        private List<StoredComponent> Store(Entity entity)
        {
            return server.GetComponents(entity).Where(c => c is IPersistableComponent).Select(c => new StoredComponent(c)).ToList();
        }

        private static List<Component> Restore(List<StoredComponent> stored)
        {
            return stored.Where(s => s.Component != null).Select(s => s.Component).ToList();
        }

        private List<StoredCharacter> Read(string username)
        {
            return DataStore.Read<List<StoredCharacter>>(serializer, AccountFile(username)) ?? new List<StoredCharacter>();
        }

        private void Write(string username, List<StoredCharacter> characters)
        {
            DataStore.Write(serializer, AccountFile(username), characters);
        }

        /// <summary>
        /// [realm folder]/Players/[account].xml; characters other than letters, digits, '-' and
        /// '_' are written as %XX so that every account name gives its own valid file name.
        /// </summary>
        private string AccountFile(string username)
        {
            StringBuilder name = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(username ?? string.Empty))
            {
                char c = (char)b;
                if (b < 128 && (char.IsLetterOrDigit(c) || c == '-' || c == '_'))
                {
                    name.Append(c);
                }
                else
                {
                    name.AppendFormat("%{0:X2}", b);
                }
            }
            return Path.Combine(Path.Combine(RealmDataManager.GetRealmFolder(settings.RealmId), PlayersFolderName), name + ".xml");
        }
    }
}
