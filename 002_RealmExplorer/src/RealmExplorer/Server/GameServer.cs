/*
 * Runs one realm's game server. Start sets up logging, terrain, compiled scripts, the data access
 * layers, the Artemis entity world and networking. It then loads the templates, chat commands and
 * event processors it finds by reflection, and launches a game loop thread and a persistence
 * thread. The game loop updates the entity world about every 32 ms, applying queued dirty-flag
 * changes before and after each update, and pumps the network processor between updates. The
 * persistence thread saves roughly every two minutes or on request, and Stop waits for its final
 * save before tearing down. The class is also the entity and terrain layer that systems, templates
 * and chat commands call back into, and it raises the events that discovered IGameEvents
 * processors subscribe to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Artemis;
using Artemis.System;
using System.Threading;
using System.Reflection;
using RealmExplorer.Server.Components;
using System.CodeDom.Compiler;
using RealmExplorer.Server.Scripting;
using RealmExplorer.Server.Network;
using Component = RealmExplorer.Server.Components.Component;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Templates;
using RealmExplorer.Utilities;
using RealmExplorer.Server.Systems;
using System.Xml.Serialization;
using RealmExplorer.Server.Network.Messaging.Handlers;
using TerrainEngine;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Rpg.Items.Crafting;
using System.Threading.Tasks;
using System.Diagnostics;
using RealmExplorer.Server.Data;
using RealmExplorer.Server.Administration;

namespace RealmExplorer.Server
{
    /// <summary>
    /// Acts as both the entity layer and the terrain layer handed to systems, templates, chat
    /// commands and event processors, so they reach the entity world and the terrain server only
    /// through this object.
    /// </summary>
    public sealed class GameServer : IEntityLayer, ITerrainLayer
    {
        private const string RealmExplorerFolderName = ".RealmExplorer";
        private const string RealmsFolderName = "Realms";
        private const string WorldsPath = "Worlds";
        private const string GlobalBiomesPath = "GlobalBiome";
        private const string BiomesPath = "Biomes";
        private const string WorldGeneratorFileName = "WorldGenerator.xml";

        /// <summary>
        /// Save data and logs live under the current user's roaming application-data folder, not
        /// beside the executable.
        /// </summary>
        private static readonly string BasePath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), RealmExplorerFolderName);
        /// <summary>
        /// Resolved once from the directory of the running assembly, giving &lt;exe
        /// dir&gt;/Worlds/GlobalBiome/Biomes/WorldGenerator.xml, and passed to the terrain server
        /// in Start.
        /// </summary>
        private static readonly string WorldGenerator =
            Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), WorldsPath), GlobalBiomesPath), BiomesPath), WorldGeneratorFileName);

        /// <summary>
        /// Each realm gets a subfolder of this folder named by its numeric id; see RealmFolder and
        /// StaticRealmFolder.
        /// </summary>
        public static readonly string RealmsFolder =
            Path.Combine(BasePath, RealmsFolderName);

        /// <summary>
        /// Set only when Settings.EnableWebQuery is on and the web server was built without
        /// throwing; Stop checks it for null before stopping it.
        /// </summary>
        private WebServer webResponder;

        /// <summary>
        /// Boolean value if the game server should be running.
        /// </summary>
        private bool Enabled { get; set; }
        /// <summary>
        /// Server Configuration Settings.
        /// </summary>
        public Settings Settings { get; set; }

        /// <summary>
        /// The thread that processes game.
        /// </summary>
        private Thread MainThread { get; set; }

        /// <summary>
        /// The persistence thread.
        /// </summary>
        private Thread PersistenceThread { get; set; }

        /// <summary>
        /// The current Artemis EntityWorld for this server instance.
        /// </summary>
        private EntityWorld EntityWorld { get; set; }

        /// <summary>
        /// The C# Script Compiler.
        /// </summary>
        private IScriptCompiler CSharpScriptCompiler { get; set; }

        /// <summary>
        /// The Visual Basic Script Compiler.
        /// </summary>
        private IScriptCompiler vbScriptCompiler { get; set; }

        /// <summary>
        /// The Network Processor implementation.
        /// </summary>
        public INetworkProcessor NetworkProcessor { get; private set; }

        /// <summary>
        /// The types that are recognized as Network Serializable.
        /// </summary>
        private Type[] NetworkSerializableTypes { get; set; }
        
        /// <summary>
        /// The IGameEvents processors. All callbacks wired to events.
        /// </summary>
        private List<IGameEvents> GameEventProcessors { get; set; }

        /// <summary>
        /// The Player data access layer.
        /// </summary>
        public PlayerDal PlayerDal { get; private set; }

        /// <summary>
        /// The Realm data access layer.
        /// </summary>
        public RealmDal RealmDal { get; private set; }

        /// <summary>
        /// The list of all chat command templates available.
        /// </summary>
        public List<ChatCommandTemplate> ChatCommandTemplates { get; set; }

        /// <summary>
        /// The terrain template names available oon the server indexed by terrain type.
        /// </summary>
        private string[] TerrainTemplates = new String[256];

        /// <summary>
        /// The terrain server instance.
        /// </summary>
        public TerrainWorldServer TerrainServer { get; private set; }

        /// <summary>
        /// Boolean value true when final save has completed.
        /// </summary>
        private bool FinalSaveComplete { get; set; }

        /// <summary>
        /// Boolean value true when Server has completely stopped, 
        /// as in server actually stopped/killed, appdomain removed etc.
        /// </summary>
        public bool ServerStopped { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GameServer" /> class.
        /// </summary>
        /// <param name="settings"></param>
        public GameServer(Settings settings)
        {
            Settings = settings;

            // Both compilers are created here, but scripts are compiled only in Start.
            CSharpScriptCompiler = new CSharpScriptCompiler();
            vbScriptCompiler = new VBScriptCompiler();

            // Filled by WireUpGameEvents; the list holds every processor instance whose handlers
            // were attached to this server's events.
            GameEventProcessors = new List<IGameEvents>();
        }

        #region Lifecycle

        /// <summary>
        /// Raised once near the end of Start, after all definitions and realm data are loaded and
        /// before the threads begin. WireUpGameEvents attaches handlers with +=, so they run in the
        /// order the processors were found.
        /// </summary>
        public OnEvent OnStart { get; set; }
        /// <summary>
        /// Guarded by the MainThread null check, so a second call only logs an error. Any exception
        /// in the setup is logged and rethrown, and whatever was built before it stays in place.
        /// </summary>
        public void Start()
        {
            if (MainThread == null)
            {
                try
                {
                    // The log path is overridden before Logger.Init, so the start message and
                    // everything after it are written to this realm's Logs folder.
                    FileLogger.OverrideLogsPath(Path.Combine(RealmFolder, "Logs"));

                    Logger.Init(FileLogger.Log, FileLogger.LogWarning, FileLogger.LogError, FileLogger.LogException);

                    Logger.Log(string.Format("GameServer Starting (RealmId: {0}) ({1})...", Settings.RealmId, RealmFolder));
                    
                    GeneralLog.Init();

                    // Must be true before the two threads start, because both of their loops exit
                    // as soon as it reads false.
                    Enabled = true;

                    // Create the terrain server, generated from the realm's seed.
                    TerrainServer = new TerrainWorldServer(WorldGenerator, new Data.RealmTerrainSave(Settings.RealmId), Settings.FriendlySeed);

                    #region Load Scripts

                    Logger.Log("Loading Scripts...");

                    Logger.Log(string.Format("{0} configured Script {1}. [{2}]",
                        Settings.ScriptsList.Count,
                        Settings.ScriptsList.Count == 1 ? "Directory" : "Directories",
                        string.Join(",", Settings.ScriptsList.ToArray())));

                    // Both compilers receive the same list of script directories.
                    CompilerResults csharpScriptResults = CSharpScriptCompiler.LoadScripts(Settings.ScriptsList);
                    CompilerResults vbScriptResults = vbScriptCompiler.LoadScripts(Settings.ScriptsList);

                    // The compiled assembly is loaded into the current AppDomain so that the
                    // reflection scans below, which walk AppDomain.CurrentDomain.GetAssemblies(),
                    // also see the script types. These loads must therefore come before every
                    // scan.
                    if (csharpScriptResults != null && !String.IsNullOrEmpty(csharpScriptResults.PathToAssembly))
                    {
                        Assembly.LoadFile(csharpScriptResults.PathToAssembly);
                    }

                    if (vbScriptResults != null && !String.IsNullOrEmpty(vbScriptResults.PathToAssembly))
                    {
                        Assembly.LoadFile(vbScriptResults.PathToAssembly);
                    }

                    List<Type> types = new List<Type>();
                    // Collects every class implementing IPersistableComponent. IsClass excludes
                    // interfaces but not abstract classes.
                    Type[] serializableComponentTypes = 
                        AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => (typeof(IPersistableComponent).IsAssignableFrom(p) && p.IsClass)).ToArray();
                    List<Type> componentPropertyTypes = new List<Type>();

                    // For each persistable component, records the type of every public property
                    // that is not marked with XmlIgnore.
                    foreach (Type componentType in serializableComponentTypes)
                    {
                        PropertyInfo[] compProperties = componentType.GetProperties();
                        object[] ignoreAttributes;
                        foreach (PropertyInfo p in compProperties)
                        {
                            ignoreAttributes = p.GetCustomAttributes(typeof(XmlIgnoreAttribute), false);
                            if (ignoreAttributes.Length > 0)
                            {
                                continue;
                            }
                            componentPropertyTypes.Add(p.PropertyType);
                        }
                    }
                    // The known-types array given to both data access layers is the persistable
                    // component classes plus List<StoredComponent> and the base Component type.
                    types.AddRange(serializableComponentTypes);
                    types.Add(typeof(List<StoredComponent>));
                    types.Add(typeof(Component));
                    PlayerDal = new Data.PlayerDal(this, Settings);
                    PlayerDal.Initialize(types.ToArray());

                    RealmDal = new Data.RealmDal(this, Settings);
                    RealmDal.Initialize(types.ToArray());

                    // Setup our Artemis EntityWorld. With Multithreading, see the WorldConfiguration constructor for more info.
                    EntityWorld = new EntityWorld(false, true, true);

                    // Setup Networking
                    NetworkProcessor = new NetworkProcessor(this);
                    // The network processor is started before the systems and event processors are
                    // wired, because both wiring steps hand it out and subscribe to its events; it
                    // must be non-null there.
                    NetworkProcessor.Start();

                    // Runs after the entity world exists, since it walks that world's system
                    // manager.
                    SetupGameProcessingSystems();
                    WireUpGameEvents();

                    // Scanned after the script assemblies are loaded, so INetworkComponent classes
                    // defined in scripts are included.
                    NetworkSerializableTypes =
                        AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => (typeof(INetworkComponent).IsAssignableFrom(p) && p.IsClass)).ToArray();

                    Logger.Log("Scripts Loaded!");

                    #endregion

                    #region Load Definitions

                    Logger.Log("Loading Definitions...");

                    // These collections are created here and not in the constructor, so template
                    // and recipe lookups are only usable once Start has reached this point.
                    EntityTemplates = new Dictionary<string, IEntityTemplate>();
                    CraftRecipes = new Dictionary<string, List<CraftRecipe>>();
                    ChatCommandTemplates = new List<ChatCommandTemplate>();

                    // Both dirty queues exist before the game loop thread starts, since that loop
                    // flushes them on every update.
                    DirtyComponentsToClear = new List<Component>();
                    DirtyComponents = new List<Component>();

                    // Load Character Customization Definitions ALWAYS.
                    LoadCharacterCustomizationDefinitions();

                    LoadTemplateDefinitions();

                    LoadChatCommands();

                    Logger.Log("Definitions Loaded!");

                    #endregion

                    #region Load Realm Data

                    Logger.Log("Loading Realm Data...");

                    // Realm data is loaded only after entity templates, craft recipes and chat
                    // commands are registered.
                    RealmDal.Load();

                    Logger.Log("Realm Data Loaded!");

                    #endregion

                    Logger.Log("Initializing Game...");

                    // Handlers run synchronously on the thread that called Start, before the game
                    // and persistence threads exist.
                    if (OnStart != null)
                    {
                        OnStart();
                    }

                    // Both threads are background threads, so process exit does not wait for them.
                    // The final save in Persist only happens if Stop sets Enabled to false first.
                    MainThread = new Thread(Process) { IsBackground = true };
                    MainThread.Start();

                    PersistenceThread = new Thread(Persist) {IsBackground = true};
                    PersistenceThread.Start();

                    if (Settings.EnableWebQuery)
                    {
                        try
                        {
                            string prefix = "http://*:" + Settings.WebQueryPort + "/info/";
                            Logger.Log("Enabling Web Query Server: " + prefix);
                            webResponder = new WebServer(SendWebInfoResponse, prefix);
                            webResponder.Run();
                        }
                        catch (Exception e)
                        {
                            Logger.LogException(e);
                        }
                    }
                    else
                    {
                        Logger.Log("Not Enabling Web Query Server");
                    }

                    if (Settings.PublishToServerList)
                    {
                        Logger.Log("Publishing server to server list...");
                        // Registration uses the game id and version from GameInfo.
                        NetworkProcessor.RegisterServerWithGameService(GameInfo.GameId, GameInfo.Version);
                    }
                }
                catch (Exception e)
                {
                    // Rethrown after logging so the caller of Start sees the failure.
                    Logger.LogException(e);
                    throw;
                }
            }
            else
            {
                Logger.LogError("GameServer already started!");
            }
        }

        /// <summary>
        /// The doubled braces in the format string produce literal braces, so the output is the
        /// fragment "serverinfo": { ... } with every value written as a quoted string. The player
        /// count includes only connections whose Tag is a Player, so clients that are connected but
        /// not yet attached to a player are not counted.
        /// </summary>
        public string SendWebInfoResponse(System.Net.HttpListenerRequest request)
        {
            return String.Format(
@"""serverinfo"": {{
""HostName"": ""{0}"",
""Players"": ""{1}"",
""MaxPlayers"": ""{2}"",
""Version"": ""{3}""
}}",
Settings.ServerName,
(NetworkProcessor.Server.Connections.Select(s => s.Tag).OfType<Player>().Count()),
Settings.MaxClients,
GameInfo.Version);
        }

        /// <summary>
        /// Only systems deriving from GameProcessingSystem are configured. Each gets this server as
        /// entity and terrain layer and the network processor as text messenger, and those marking
        /// IInternal also get the network processor itself.
        /// </summary>
        private void SetupGameProcessingSystems()
        {
            Artemis.Utils.Bag<EntitySystem> systems = EntityWorld.SystemManager.Systems;

            foreach (GameProcessingSystem s in systems.OfType<GameProcessingSystem>())
            {
                s.SetEntityLayer(this);
                s.SetTerrainLayer(this);
                s.SetTextMessenger(NetworkProcessor);

                if (s is IInternal)
                {
                    s.SetNetworkProcessor(NetworkProcessor);
                }
            }
        }

        /// <summary>
        /// Finds concrete subclasses of CharacterCustomizationDefinition, excluding the base type,
        /// and builds each with its parameterless constructor. The list keeps the result of
        /// Instantiate(), not the created object. An exception from Activator is not caught here,
        /// so it fails Start.
        /// </summary>
        private void LoadCharacterCustomizationDefinitions()
        {
            Type[] t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => typeof(RealmExplorer.Rpg.Characters.CharacterCustomizationDefinition).IsAssignableFrom(p) && p.IsClass && !p.IsAbstract && p != typeof(RealmExplorer.Rpg.Characters.CharacterCustomizationDefinition)).ToArray();
            Logger.Log(string.Format("{0} Character Customization Definitions discovered.", t.Length));

            List<CharacterCustomizationDefinition> templateInstances = new List<CharacterCustomizationDefinition>();

            foreach (Type definitionType in t)
            {
                CharacterCustomizationDefinition c = Activator.CreateInstance(definitionType) as RealmExplorer.Rpg.Characters.CharacterCustomizationDefinition;
                if (c != null)
                {
                    templateInstances.Add(c.Instantiate());
                }
                else
                {
                    Logger.LogWarning(string.Format("Failed to instantiate Character Customization Definition: '{0}'", definitionType.FullName));
                }
            }
            // The definitions are serialized to XML and compressed once, and
            // CharacterCustomizationDefinitions.Load receives both the object list and the
            // compressed bytes.
            string xmlDefinitions = QuickSerializer.QuickSerializeXml(templateInstances);            
            byte[] zippedPayload = ZipHelper.Compress(xmlDefinitions);
            CharacterCustomizationDefinitions.Load(templateInstances, zippedPayload);
            Logger.Log(string.Format("{0} Character Customization Definitions loaded.", templateInstances.Count));
        }

        /// <summary>
        /// Registers each concrete ChatCommandTemplate that has a non-empty CommandName. A command
        /// is skipped when an already registered command with the same AccessMask has a name
        /// starting with the new name, ignoring case. For example, with "teleport" registered, a
        /// new "tele" is rejected, but with "tele" registered, a new "teleport" is accepted. Which
        /// of two clashing commands survives therefore depends on the order types are discovered.
        /// </summary>
        private void LoadChatCommands()
        {
            Type[] t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => typeof(ChatCommandTemplate).IsAssignableFrom(p) && p.IsClass && !p.IsAbstract && p != GetType()).ToArray();
            Logger.Log(string.Format("{0} Chat Templates discovered.", t.Length));

            foreach (Type templateType in t)
            {
                ChatCommandTemplate c = Activator.CreateInstance(templateType) as ChatCommandTemplate;

                if (c != null)
                {
                    if (!String.IsNullOrEmpty(c.CommandName))
                    {
                        if (ChatCommandTemplates.FirstOrDefault(k => k.CommandName.StartsWith(c.CommandName, StringComparison.OrdinalIgnoreCase) && k.AccessMask == c.AccessMask) != null)
                        {
                            Logger.LogWarning(string.Format("A chat command with command: [{0}] and access mask: [{1}] already exists. This duplicate can never be invoked.", c.CommandName, c.AccessMask));
                            continue;
                        }

                        // Every accepted command is given the network processor, this server as
                        // entity and terrain layer, and a text messenger before it becomes
                        // reachable through ChatCommandTemplates.
                        c.SetNetworkProcessor(NetworkProcessor);
                        c.SetEntityLayer(this);
                        c.SetTextMessenger(NetworkProcessor);
                        c.SetTerrainLayer(this);
                        ChatCommandTemplates.Add(c);
                    }
                    else
                    {
                        Logger.LogWarning(string.Format("Chat Command Template '{0}' does not have a valid Command Name!", templateType.FullName));
                    }
                }
                else
                {
                    Logger.LogWarning(string.Format("Failed to instantiate Chat Command Template: '{0}'", templateType.FullName));
                }
            }

            Logger.Log(string.Format("{0} Chat Commands Loaded.", ChatCommandTemplates.Count));
        }

        /// <summary>
        /// Registers each concrete IEntityTemplate with a non-empty TemplateName. Dictionary.Add
        /// throws on a duplicate name, and nothing here catches it, so two templates sharing a name
        /// fail Start.
        /// </summary>
        private void LoadTemplateDefinitions()
        {
            Type[] t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => typeof(IEntityTemplate).IsAssignableFrom(p) && p.IsClass && !p.IsAbstract && p != GetType()).ToArray();
            Logger.Log(string.Format("{0} Entity Templates discovered.", t.Length));

            foreach (Type templateType in t)
            {
                IEntityTemplate template = Activator.CreateInstance(templateType) as IEntityTemplate;
                if (template != null)
                {
                    if (!String.IsNullOrEmpty(template.TemplateName))
                    {
                        EntityTemplates.Add(template.TemplateName, template);

                        #region Crafting

                        ItemTemplate itemTemplate = template as ItemTemplate;
                        if (itemTemplate != null)
                        {
                            if (itemTemplate.Craftable)
                            {
                                List<CraftRecipe> recipes = itemTemplate.GetCraftRecipes();
                                // Recipes are numbered by their position in the list using a byte
                                // counter, so a template with more than 256 recipes would wrap
                                // back to index 0.
                                byte i = 0;
                                foreach (CraftRecipe recipe in recipes)
                                {
                                    recipe.Index = i;
                                    // Every recipe is stamped with its owning template's name,
                                    // icon and display name, so a recipe can be shown without
                                    // looking the template up again.
                                    recipe.TemplateName = template.TemplateName;
                                    recipe.IconId = itemTemplate.GetIconId();
                                    recipe.Name = itemTemplate.GetName();
                                    i++;
                                }
                                // Only craftable item templates get an entry, so
                                // GetCraftRecipes(name) falls back to an empty list for all other
                                // templates.
                                CraftRecipes.Add(template.TemplateName, recipes);
                            }
                        }

                        #endregion

                        TerrainItemTemplate tit = template as TerrainItemTemplate;
                        if (tit != null)
                        {
                            // Maps a terrain type to a template name in the 256-slot array. A
                            // later template reporting the same terrain type replaces the earlier
                            // name.
                            TerrainTemplates[tit.GetTerrainType()] = tit.TemplateName;
                        }
                    }
                    else
                    {
                        Logger.LogWarning(string.Format("Entity Template '{0}' does not have a valid TemplateName!", templateType.FullName));
                    }
                }
                else
                {
                    Logger.LogWarning(string.Format("Failed to instantiate Entity Template: '{0}'", templateType.FullName));
                }
            }

            // Ingredients are resolved only after every template is registered, because an
            // ingredient may name a template discovered after the recipe that uses it.
            PopulateCraftRecipeIngredients();
            Logger.Log(string.Format("{0} Entity Templates Loaded.", EntityTemplates.Count));
        }

        /// <summary>
        /// Copies the icon and display name of each ingredient's item template onto the ingredient.
        /// Ingredients naming an unknown template, or one that is not an ItemTemplate, keep
        /// whatever icon and name they already had.
        /// </summary>
        private void PopulateCraftRecipeIngredients()
        {
            foreach (List<CraftRecipe> recipeList in CraftRecipes.Values)
            {
                foreach (CraftRecipe recipe in recipeList)
                {
                    foreach (CraftIngredient ingredient in recipe.CraftIngredients)
                    {
                        if (EntityTemplates.ContainsKey(ingredient.TemplateName))
                        {
                            ItemTemplate iT = EntityTemplates[ingredient.TemplateName] as ItemTemplate;
                            if(iT != null)
                            {
                                ingredient.IconId = iT.GetIconId();
                                ingredient.Name = iT.GetName();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by callers affect every later lookup.
        /// </summary>
        public Dictionary<string, List<CraftRecipe>> GetCraftRecipes()
        {
            return CraftRecipes;
        }

        /// <summary>
        /// An unknown template name yields a new empty list that is not stored, so adding to it
        /// registers nothing.
        /// </summary>
        public List<CraftRecipe> GetCraftRecipes(string templateName)
        {
            if (!CraftRecipes.ContainsKey(templateName))
            {
                return new List<CraftRecipe>();
            }
            return CraftRecipes[templateName];
        }

        /// <summary>
        /// Builds each class implementing IGameEvents and subscribes it to the server, entity-layer
        /// and network events. The filter does not exclude abstract classes; their construction
        /// throws, and the per-type catch logs it so the remaining processors are still wired. With
        /// no implementing classes it returns before logging completion.
        /// </summary>
        private void WireUpGameEvents()
        {
            Type[] t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(s => s.GetTypes()).Where(p => typeof(IGameEvents).IsAssignableFrom(p) && p.IsClass && p != GetType()).ToArray();
            Logger.Log(string.Format("{0} Classes Implement IGameEvents.", t.Length));

            if (t.Length == 0)
            {
                return;
            }

            foreach (Type processorType in t)
            {
                try
                {
                    IGameEvents processor = Activator.CreateInstance(processorType) as IGameEvents;

                    if (processor != null)
                    {
                        Logger.Log(string.Format("Wiring IGameEvents for {0}.", processorType.FullName));
                        GameEventProcessors.Add(processor);

                        processor.SetEntityLayer(this);
                        processor.SetTextMessenger(NetworkProcessor);

                        // Only processors marked IInternal receive a reference to this server; the
                        // others only see the entity layer and text messenger.
                        if (processor is IInternal)
                        {
                            processor.SetGameServer(this);
                        }

                        #region Server Events

                        // Subscriptions are additive multicast delegates, so every processor's
                        // handler runs on each event, in the order the processors were wired.
                        OnStart += processor.OnStart;
                        OnStop += processor.OnStop;
                        OnShutDown += processor.OnShutDown;

                        #endregion

                        #region EntityLayer Callbacks
                            
                        OnCreateEntity += processor.OnCreateEntity;
                        OnDeleteEntity += processor.OnDeleteEntity;
                        OnAddComponent += processor.OnAddComponent;
                        OnRemoveComponent += processor.OnRemoveComponent;

                        #endregion

                        #region NetworkProcessor Callbacks
                            
                        // These subscriptions need NetworkProcessor and its ConnectionHandler to
                        // exist, which is why Start calls this method after
                        // NetworkProcessor.Start.
                        NetworkProcessor.OnPlayerJoin += processor.OnPlayerJoin;
                        NetworkProcessor.OnPlayerLeave += processor.OnPlayerLeave;
                        NetworkProcessor.ConnectionHandler.OnClientConnect += processor.OnClientConnect;
                        NetworkProcessor.ConnectionHandler.OnClientDisconnect += processor.OnClientDisconnect;

                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
            }
            Logger.Log("Done wiring IGameEvents!");
        }

        /// <summary>
        /// Counts two-second sleeps in i. It saves when i reaches 60, which is about 120 seconds
        /// plus save time, or as soon as Settings.ForceSave is seen, so the first regular save
        /// comes about two minutes after start. Stop's Interrupt wakes a pending sleep early, and
        /// the loop then sees Enabled as false and moves on to the final save. An interrupt that
        /// arrives during a save makes the next Sleep throw immediately.
        /// </summary>
        private void Persist()
        {
            int i = 0;
            while (Enabled)
            {
                if (Settings.ForceSave || i >= 60)
                {
                    if (Settings.ForceSave)
                    {
                        Logger.Log("Forcing Save...");                        
                    }
                    // The counter restarts whether the save was forced or periodic, so a forced
                    // save also delays the next periodic one by a full cycle.
                    i = 0;
                    PlayerDal.SaveAll();
                    RealmDal.Save();
                    RealmDataManager.SaveRealm(Settings);
                    TerrainServer.SaveAll();
                    NetworkProcessor.UpdateGameService(60 * 2);
                    // Cleared only after every save call returns, so a request set while the save
                    // is running is absorbed by that save.
                    Settings.ForceSave = false;
                }

                // Sleep for 2 seconds until the next persistence cycle.
                try
                {
                    Thread.Sleep(2000);
                }
                catch (ThreadInterruptedException)
                {
                    Logger.Log("Persistence thread interuppted!");
                }
                i++;
            }

            // The final save covers players, the realm data access layer and the realm settings;
            // terrain is not saved here.
            Logger.Log("Performing Final Save...");
            
            // One final save when we are no longer enabled.
            PlayerDal.SaveAll();
            RealmDal.Save();
            RealmDataManager.SaveRealm(Settings);

            // Stop polls this flag; it is the only thing that lets Stop return.
            FinalSaveComplete = true;
        }

        /// <summary>
        /// For example, RealmId 7 gives &lt;AppData&gt;/.RealmExplorer/Realms/7. Invariant culture
        /// keeps the folder name as plain digits whatever the machine's locale.
        /// </summary>
        public string RealmFolder
        {
            get
            {
                return Path.Combine(RealmsFolder, Settings.RealmId.ToString(CultureInfo.InvariantCulture));
            }
        }
        
        /// <summary>
        /// Computes the same path as RealmFolder for any realm id, without needing a server
        /// instance.
        /// </summary>
        public static string StaticRealmFolder(int realmId)
        {
            return Path.Combine(RealmsFolder, realmId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Calls NetworkProcessor.Process on every pass of the loop and updates the entity world
        /// only when at least 32 ms have passed. The timer is reset after the update, so the real
        /// interval is 32 ms plus update time. With no connections, it sleeps a further 250 ms
        /// inside the update step. When Enabled goes false, the loop ends and Shutdown runs on this
        /// thread.
        /// </summary>
        private void Process()
        {
            Logger.Log(string.Format("GameServer Started! (RealmId: {0})", Settings.RealmId));
            

            Stopwatch timer = new Stopwatch();
            timer.Start();

            Stopwatch worldUpdateTimer = new Stopwatch();

            while (Enabled)
            {
                if (timer.ElapsedMilliseconds >= 32)
                {
                    // The flush before the update applies dirty-flag requests queued by other
                    // threads since the last update. The flush after it applies those made during
                    // the update. Clears run before sets, so a component queued in both lists ends
                    // up dirty.
                    FlushDirtyComponentsToClear();
                    FlushDirtyComponents();

                    worldUpdateTimer.Start();
                    EntityWorld.Update();
                    worldUpdateTimer.Stop();
                    worldUpdateTimer.Reset();

                    FlushDirtyComponentsToClear();
                    FlushDirtyComponents();

                    if (NetworkProcessor.Server.ConnectionsCount == 0)
                    {
                        Thread.Sleep(250);
                    }

                    timer.Reset();
                    timer.Start();
                }
            
                NetworkProcessor.Process();
            }
            Shutdown();
        }

        /// <summary>
        /// OnStop event.
        /// </summary>
        public OnEvent OnStop { get; set; }

        /// <summary>
        /// Setting Enabled to false ends both loops. The persistence thread is interrupted so it
        /// skips its sleep, and this call then blocks, polling every 100 ms, until the final save
        /// is done. Stop does not wait for the game loop thread, which runs Shutdown on its own
        /// once it notices Enabled.
        /// </summary>
        public void Stop()
        {
            if (ServerStopped)
                return;

            Logger.Log("GameServer Received Stop Command...");

            Enabled = false;
            PersistenceThread.Interrupt();

            Logger.Log("Waiting for final save...");
            // wait for final save.
            while (!FinalSaveComplete)
            {
                Thread.Sleep(100);
            }

            // The server is unregistered from the game service only after the final save has
            // completed.
            NetworkProcessor.UnRegisterServerWithGameService();

            TerrainServer.Stop();

            // A failure while stopping the web server is logged so that OnStop is still raised.
            try
            {
                if (webResponder != null)
                {
                    webResponder.Stop();
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }

            // OnStop handlers run on the thread that called Stop, after the saves and service
            // teardown.
            if (OnStop != null)
            {
                OnStop();
            }

            Logger.Log("Finished server stop.");
        }

        /// <summary>
        /// OnShutDown Event.
        /// </summary>
        public OnEvent OnShutDown { get; set; }

        /// <summary>
        /// Runs on the game loop thread after its loop exits. It stops the terrain server and
        /// networking, clears the entity world and raises OnShutDown, and may overlap with the
        /// later steps of Stop on the caller's thread.
        /// </summary>
        private void Shutdown()
        {
            Logger.Log("GameServer Shutting Down...");
            Enabled = false;

            TerrainServer.Stop();

            if (NetworkProcessor != null)
            {
                NetworkProcessor.Stop();
            }

            if (EntityWorld != null)
            {
                EntityWorld.Clear();
            }
            
            if (OnShutDown != null)
            {
                OnShutDown();
            }

            Logger.Log("GameServer Shut Down!");
        }

        #endregion

        #region Terrain

        /// <summary>
        /// Returns null for any terrain type that no TerrainItemTemplate registered.
        /// </summary>
        public string GetTerrainTemplateName(byte terrainType)
        {
            return TerrainTemplates[terrainType];
        }

        #endregion

        #region EntityLayer Management
        /// <summary>
        /// The loaded entity templates.
        /// </summary>
        private Dictionary<string, IEntityTemplate> EntityTemplates { get; set; }

        /// <summary>
        /// Loaded craft recipes.
        /// </summary>
        private Dictionary<string, List<CraftRecipe>> CraftRecipes { get; set; }

        /// <summary>
        /// Components waiting till end of update cycle to flush IsDirty property to false.
        /// </summary>
        private List<Component> DirtyComponentsToClear { get; set; }

         /// <summary>
        /// Components waiting till end of update cycle to flush IsDirty property to true.
        /// </summary>
        private List<Component> DirtyComponents { get; set; }

        /// <summary>
        /// Object used for locking when processing Components inside multiple threads on Clear Methods.
        /// </summary>
        private object _dirtyComponentClearLockObject = new object();

         /// <summary>
         /// Object used for locking when processing Compoponents inside multiple threads on Set methods.
        /// </summary>
        private object _dirtyComponentLockObject = new object();

        /// <summary>
        /// OnCreateEntity event.
        /// </summary>
        public OnEntity OnCreateEntity { get; set; }

        /// <summary>
        /// Create an empty entity.
        /// </summary>
        /// <returns></returns>
        public Entity CreateEntity()
        {
            // OnCreateEntity is raised after the entity exists but before any component is added
            // to it.
            Entity entity = EntityWorld.CreateEntity();
            if (OnCreateEntity != null)
            {
                OnCreateEntity(entity);
            }
            return entity;
        }

        /// <summary>
        /// Returns 0 for a name that is not registered.
        /// </summary>
        public ushort GetTemplateId(string templateName)
        {
            if (!EntityTemplates.ContainsKey(templateName))
            {
                return 0;
            }
            return EntityTemplates[templateName].TemplateId;
        }

        /// <summary>
        /// Searches every template for the id. It returns the first match if several templates
        /// share an id, and null if none does.
        /// </summary>
        public string GetTemplateName(ushort templateId)
        {
            IEntityTemplate t = EntityTemplates.Values.FirstOrDefault(t2 => t2.TemplateId == templateId);
            if (t != null)
            {
                return t.TemplateName;
            }
            return null; 
        }

        /// <summary>
        /// Create an entity with an IEntityTemplate.
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        public Entity CreateEntity(string templateName)
        {
            return CreateEntity(templateName, null);
        }

        /// <summary>
        /// Create an entity with an IEntity Template while passing the instantiator optional customization data.
        /// </summary>
        /// <param name="templateName"></param>
        /// <param name="customization"></param>
        /// <returns></returns>
        public Entity CreateEntity(string templateName, object customization)
        {
            // An unknown name is logged and yields null, so callers must check the result.
            // OnCreateEntity is raised after template.Create, so handlers see the components the
            // template added.
            if (!EntityTemplates.ContainsKey(templateName))
            {
                Logger.LogError(string.Format("EntityLayer.CreateEntity(templateName) couldn't find EntityTemplate: '{0}'!", templateName));
                return null;
            }
            IEntityTemplate template = EntityTemplates[templateName];
            Entity entity = template.Create(this, customization);

            if (OnCreateEntity != null)
            {
                OnCreateEntity(entity);
            }

            return entity;
        }

        /// <summary>
        /// Create an entity with an IEntity Template with specific provided transform. This is useful for when you need visibility calculations inside of the Create Method.
        /// </summary>
        /// <param name="templateName"></param>
        /// <param name="transform"></param>
        /// <returns></returns>
        public Entity CreateEntityWithTransform(string templateName, Transform transform)
        {
            return CreateEntityWithTransform(templateName, null, transform);
        }

        /// <summary>
        /// Create an entity with an IEntity Template with specific provided transform and customization data. This is useful for when you need visibility calculations inside of the Create Method.
        /// </summary>
        /// <param name="templateName"></param>
        /// <param name="customization"></param>
        /// <param name="transform"></param>
        /// <returns></returns>
        public Entity CreateEntityWithTransform(string templateName, object customization, Transform transform)
        {
            if (!EntityTemplates.ContainsKey(templateName))
            {
                Logger.LogError(string.Format("EntityLayer.CreateEntity(templateName) couldn't find EntityTemplate: '{0}'!", templateName));
                return null;
            }
            IEntityTemplate template = EntityTemplates[templateName];
            Entity entity = template.Create(this, customization);

            // Only the position and the Y rotation are copied into a new Transform, which is added
            // after template.Create returns and before OnCreateEntity, with forceDirty true.
            Transform newTransform = new Transform
            {
                Position = transform.Position,
                RotationEulerY = transform.RotationEulerY
            };
            AddComponent(entity, newTransform);

            if (OnCreateEntity != null)
            {
                OnCreateEntity(entity);
            }

            return entity;
        }

        /// <summary>
        /// OnDeleteEntity event.
        /// </summary>
        public OnEntity OnDeleteEntity { get; set; }

        /// <summary>
        /// Delete an entity.
        /// </summary>
        /// <param name="entity"></param>
        public void DeleteEntity(Entity entity)
        {
            // OnDeleteEntity handlers run while the entity and all of its components are still
            // intact. An entity without a Transform sends no removal message.
            if (OnDeleteEntity != null)
            {
                OnDeleteEntity(entity);
            }

            // Must be performed before deletion so that visibility calcs don't trample.
            Transform t = entity.GetComponent<Transform>();
            if (t != null)
            {
                // The removal message reuses the Transform's delivery method, sequence channel and
                // recipient targets, and carries the entity's UniqueId.
                NetworkProcessor.SendMessage(NetworkProcessor.CreateMessage(t.GetDeliveryMethod(), t.GetSequenceChannel(), t.GetRecipientTargets(), OutgoingMessage.ExclusionTargets.None, RealmExplorer.Network.MessageHeaders.RemoveEntity, entity.UniqueId), true);
            }

            EntityWorld.DeleteEntity(entity);
        }

        /// <summary>
        /// Get entities by a given aspect.
        /// </summary>
        /// <param name="aspect"></param>
        /// <returns></returns>
        public IEnumerable<Entity> GetEntities(Aspect aspect)
        {
            return EntityWorld.EntityManager.GetEntities(aspect);
        }

        /// <summary>
        /// Get all components for an entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IEnumerable<Component> GetComponents(Entity entity)
        {
            // Only components deriving from this server's Component type are returned; other
            // Artemis components are filtered out.
            return EntityWorld.EntityManager.GetComponents(entity).OfType<Component>();
        }

        /// <summary>
        /// Get a specific component on an entity by type.
        /// </summary>
        /// <param name="entity"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetComponent<T>(Entity entity) where T : Component
        {
            return entity.GetComponent<T>();
        }

        public bool HasComponent<T>(Entity entity) where T : Component
        {
            return entity.HasComponent<T>();
        }

        /// <summary>
        /// Defaults forceDirty to true, so every added component starts dirty.
        /// </summary>
        public IEnumerable<Component> AddComponents(Entity entity, IEnumerable<Component> components)
        {
            return AddComponents(entity, components, true);
        }

        public IEnumerable<Component> AddComponents(Entity entity, IEnumerable<Component> components, bool forceDirty)
        {
            // ToList makes every add run right away, even if the caller never enumerates the
            // returned sequence.
            List<Component> added = components.Select(component =>
            {
                return this.AddComponent(entity, component, forceDirty);
            }).ToList();

            return added.Where(r => r != null);
        }

        /// <summary>
        /// OnAddComponent Event.
        /// </summary>
        public OnAddComponent OnAddComponent { get; set; }

        /// <summary>
        /// Add a component to an entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="component"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T AddComponent<T>(Entity entity, T component) where T : Component
        {
            return this.AddComponent(entity, component, true);
        }

        /// <summary>
        /// The component is linked to its entity and to this layer before being attached, so
        /// anything it does when added can already reach both. A network component has
        /// IsNetworkDirty reset and is then queued with the network processor through NetworkFlush.
        /// OnAddComponent is raised last, after the component is fully set up.
        /// </summary>
        public T AddComponent<T>(Entity entity, T component, bool forceDirty) where T : Component
        {
            component.Entity = entity;
            component.EntityLayer = this;

            entity.AddComponent(component);
            if (forceDirty)
            {
                component.SetDirty();
            }

            if (component is INetworkComponent)
            {
                INetworkComponent nc = component as INetworkComponent;
                nc.IsNetworkDirty = false;
                NetworkFlush(nc);
            }

            if (OnAddComponent != null)
            {
                OnAddComponent(entity, component);
            }
            return component;
        }

        /// <summary>
        /// OnRemoveComponent Event.
        /// </summary>
        public OnRemoveComponent OnRemoveComponent { get; set; }

        /// <summary>
        /// Does nothing if the entity has no component of type T. Otherwise OnRemoveComponent is
        /// raised and, for a network component, a message with that component's own header and the
        /// entity id is sent, both before the component is detached.
        /// </summary>
        public void RemoveComponent<T>(Entity entity) where T : Component
        {
            T component = entity.GetComponent<T>();

            if (component == null)
            {
                return;
            }

            if (OnRemoveComponent != null)
            {
                OnRemoveComponent(entity, component);
            }

            INetworkComponent icomp = component as INetworkComponent;
            if (icomp != null)
            {
                NetworkProcessor.SendMessage(NetworkProcessor.CreateMessage(icomp.GetDeliveryMethod(), icomp.GetSequenceChannel(), icomp.GetRecipientTargets(), OutgoingMessage.ExclusionTargets.None, icomp.GetMessageHeader(), entity.UniqueId), true);
            }

            entity.RemoveComponent<T>();
        }

        /// <summary>
        /// Matches systems whose aspect accepts the entity and whose Types list contains the
        /// component's exact runtime type, and keeps only EntityProcessingSystem instances.
        /// </summary>
        private IEnumerable<EntityProcessingSystem> GetSystemsForEntityComponent(Entity entity, Component component)
        {
            Type componentType = component.GetType();

            IEnumerable<EntitySystem> systems =
                EntityWorld.SystemManager.Systems.Where(s => s.Aspect.Interests(entity)).Where(s => (s != null && s.Types != null && s.Types.Contains(componentType)));

            return systems.OfType<EntityProcessingSystem>();
        }

        public void ForceSystemProcessing(Entity entity, Component component)
        {
            ForceSystemProcessing(entity, component, true);
        }

        /// <summary>
        /// Runs every matching system on the calling thread, outside the regular update. The
        /// component's dirty flag is cleared afterwards whether or not forceDirty set it.
        /// </summary>
        public void ForceSystemProcessing(Entity entity, Component component, bool forceDirty)
        {
            if (forceDirty)
            {
                component.SetIsDirty(true);
            }

            IEnumerable<EntityProcessingSystem> s = GetSystemsForEntityComponent(entity, component);
            foreach (EntityProcessingSystem sys in s)
            {
                sys.Process(entity);
            }
            component.SetIsDirty(false);
        }

        /// <summary>
        /// Takes a snapshot of the entity's network components with ToList, then queues each one
        /// with the network processor.
        /// </summary>
        public void NetworkFlush(Entity entity)
        {
            List<INetworkComponent> components = GetComponents(entity).OfType<INetworkComponent>().ToList();

            foreach (INetworkComponent component in components)
            {
                NetworkProcessor.SetNetworkDirty(component);
            }
        }

        public void NetworkFlush(INetworkComponent component)
        {
            NetworkProcessor.SetNetworkDirty(component);
        }

        /// <summary>
        /// Get an entity by UniqueID.
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns></returns>
        public Entity GetEntity(ulong uniqueId)
        {
            return EntityWorld.EntityManager.GetEntityByUniqueId(uniqueId);
        }

        /// <summary>
        /// Add a component to the cleanup list.
        /// </summary>
        /// <param name="component"></param>
        public void ClearDirtyComponent(Component component)
        {
            // Null is ignored. Queued components are cleared at the next flush in the game loop,
            // and adding one twice only clears it twice.
            if (component == null) 
                return;

            lock (_dirtyComponentClearLockObject)
            {
                DirtyComponentsToClear.Add(component);
            }
        }

        /// <summary>
        /// Sets a component to be dirty at the cleanup phase.
        /// </summary>
        /// <param name="component"></param>
        public void SetDirtyComponent(Component component)
        {
            // Null is ignored. Queued components are marked dirty at the next flush in the game
            // loop.
            if (component == null)
                return;

            lock (_dirtyComponentLockObject)
            {
                DirtyComponents.Add(component);
            }
        }

        /// <summary>
        /// Flush all dirty components in a thread safe manner.
        /// </summary>
        public void FlushDirtyComponentsToClear()
        {
            // The lock is held for the whole parallel pass and the Clear, so threads queueing new
            // clears wait until the flush finishes and no entry is lost between the two steps.
            lock (_dirtyComponentClearLockObject)
            {
                Parallel.ForEach(DirtyComponentsToClear, component => component.SetIsDirty(false));

                DirtyComponentsToClear.Clear();
            }
        }

        /// <summary>
        /// Flush all dirty components in a thread safe manner.
        /// </summary>
        public void FlushDirtyComponents()
        {
            // Same pattern as the clear flush, under its own lock, setting the flag to true.
            lock (_dirtyComponentLockObject)
            {
                Parallel.ForEach(DirtyComponents, component => component.SetIsDirty(true));

                DirtyComponents.Clear();
            }
        }

        /// <summary>
        /// Get a system by type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetSystem<T>() where T : EntitySystem
        {
            return EntityWorld.SystemManager.GetSystem<T>();
        }

        /// <summary>
        /// Returns a new list of the connections whose Tag is a Player; clients not yet attached to
        /// a player are left out.
        /// </summary>
        public List<Player> GetPlayers()
        {
            return NetworkProcessor.Server.Connections.Select(c => c.Tag).OfType<Player>().ToList();
        }

        #endregion

        #region TerrainLayer

        public VectorI3 GetBlockFromWorldPosition(UnityEngine.Vector3 position)
        {
            return TerrainServer.Information.GetBlockFromWorldPosition(position);
        }

        /// <summary>
        /// Finds the block that holds the position, then asks that block for the voxel coordinates
        /// inside it.
        /// </summary>
        public VectorI3 GetVoxelFromWorldPosition(UnityEngine.Vector3 position)
        {
            VectorI3 block = GetBlockFromWorldPosition(position);
            return TerrainServer.GetBlock(block, true).GetVoxelFromWorldPosition(position);
        }

        /// <summary>
        /// Walks each axis from MinRange to MaxRange inclusive and adds the offset to currentBlock.
        /// For example, MinRange (-1,-1,-1) and MaxRange (1,1,1) give 27 blocks, including
        /// currentBlock itself. The int casts truncate fractional range values toward zero.
        /// </summary>
        public List<VectorI3> GetLocalBlocks(VectorI3 currentBlock)
        {
            List<VectorI3> blocks = new List<VectorI3>();
            for (int x = (int)TerrainServer.Information.MinRange.x; x <= (int)TerrainServer.Information.MaxRange.x; x++)
            {
                for (int y = (int)TerrainServer.Information.MinRange.y; y <= (int)TerrainServer.Information.MaxRange.y; y++)
                {
                    for (int z = (int)TerrainServer.Information.MinRange.z; z <= (int)TerrainServer.Information.MaxRange.z; z++)
                    {
                        blocks.Add(currentBlock + new VectorI3(x, y, z));
                    }
                }
            }
            return blocks;
        }

        /// <summary>
        /// Passes the edit straight to the terrain server.
        /// </summary>
        public void ModifyVoxel(TerrainObjectServer TObject, ushort uid, ushort x, ushort y, ushort z, byte type, float volume, VoxelModificationType modType, byte processorId)
        {
            TerrainServer.ModifyVoxel(TObject, uid, x, y, z, type, volume, modType, processorId);
        }

        public float GetVoxelVolume(VectorI3 block, VectorI3 voxel)
        {
            return TerrainServer.GetBlock(block, true).GetFloat(voxel.x, voxel.y, voxel.z);
        }

        /// <summary>
        /// Resolves the block and the voxel from the same world position, then reads the volume
        /// from that block.
        /// </summary>
        public float GetVoxelVolume(UnityEngine.Vector3 worldPosition)
        {
            VectorI3 block = GetBlockFromWorldPosition(worldPosition);
            VectorI3 voxel = GetVoxelFromWorldPosition(worldPosition);
            return GetVoxelVolume(block, voxel);
        }

        public byte GetVoxelType(VectorI3 block, VectorI3 voxel)
        {
            return TerrainServer.GetBlock(block, true).GetByte(voxel.x, voxel.y, voxel.z);
        }

        /// <summary>
        /// Resolves the block and the voxel from the same world position, then reads the type from
        /// that block.
        /// </summary>
        public byte GetVoxelType(UnityEngine.Vector3 worldPosition)
        {
            VectorI3 block = GetBlockFromWorldPosition(worldPosition);
            VectorI3 voxel = GetVoxelFromWorldPosition(worldPosition);
            return GetVoxelType(block, voxel);
        }

        /// <summary>
        /// Turns a block id into the block's LocalPosition, then filters by that position.
        /// </summary>
        public List<Transform> GetEntities(ushort blockId)
        {
            return GetEntities(TerrainServer.GetBlock(blockId).LocalPosition);
        }

        public List<Transform> GetEntities(VectorI3 block)
        {
            // Scans every entity that has a Transform and keeps those whose CurrentBlock equals
            // the block, so the cost grows with the number of entities. It returns the Transforms,
            // not the entities.
            return GetEntities(Aspect.All(typeof(Transform))).Where(e => GetComponent<Transform>(e).CurrentBlock == block).Select(GetComponent<Transform>).ToList();
        }

        public UnityEngine.Vector3 GetVoxelWorldPosition(VectorI3 block, VectorI3 voxel)
        {
            return TerrainServer.GetBlock(block, true).GetWorldPosition(voxel.x, voxel.y, voxel.z);
        }

        /// <summary>
        /// Resolves the block and the voxel from the world position, then asks that block for the
        /// voxel's world position.
        /// </summary>
        public UnityEngine.Vector3 GetVoxelWorldPosition(UnityEngine.Vector3 position)
        {
            return GetVoxelWorldPosition(GetBlockFromWorldPosition(position), GetVoxelFromWorldPosition(position));
        }

        public UnityEngine.Vector3 GetVoxelTopWorldPosition(VectorI3 block, VectorI3 voxel)
        {
            return TerrainServer.GetBlock(block, true).GetTopWorldPosition(voxel.x, voxel.y, voxel.z);
        }

        /// <summary>
        /// Same resolution as GetVoxelWorldPosition, but asks the block for the voxel's top world
        /// position.
        /// </summary>
        public UnityEngine.Vector3 GetVoxelTopWorldPosition(UnityEngine.Vector3 position)
        {
            return GetVoxelTopWorldPosition(GetBlockFromWorldPosition(position), GetVoxelFromWorldPosition(position));
        }
        #endregion
    }

}
