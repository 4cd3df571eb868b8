/*
 * Runs the server side of the game's Lidgren network layer. It starts a NetServer, passes each
 * incoming data message to a handler method chosen by the message's first byte, and sends outgoing
 * messages after working out who should receive them. The handler methods are found by reflection.
 * Components flagged through SetNetworkDirty go into a shared queue that a background send thread
 * drains, while the game loop calls Process repeatedly to read incoming traffic. Chat, kick, ban
 * and disconnect helpers build messages with CreateMessage and send them through the same
 * SendMessage path. A remote game service verifies player sessions and holds the server's public
 * listing, which UpdateGameService refreshes periodically.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;

using Artemis;

using Lidgren.Network;

using RealmExplorer.Server.Administration;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Network.Messaging.Handlers;
using RealmExplorer.Server.Templates;
using RealmExplorer.Utilities;
using RealmExplorer.Network;

using DalroTra.Public;
using DalroTra.Public.GameServerList;
using DalroTra.Public.ServiceContracts;
using DalroTra.Public.Session;
using RealmExplorer.Server.Data;

namespace RealmExplorer.Server.Network
{
    /// <summary>
    /// Serves as both the network processor and the text messenger for one GameServer. The routing
    /// code reads each connection's Tag and counts the connection only when the Tag is a Player, a
    /// RemoteServerAdmin or another INetworkClient.
    /// </summary>
    public class NetworkProcessor : INetworkProcessor, ITextMessenger
    {
        /// <summary>
        /// Port used when Settings.Port is zero or negative.
        /// </summary>
        public const int DefaultPort = 10000;

        #region Properties
        /// <summary>
        /// The game service's endpoint: the appSettings key GameServiceAddress of the server program's config,
        /// else the service's own address.
        /// </summary>
        private static EndpointAddress GameServiceAddress
        {
            get { return new EndpointAddress(System.Configuration.ConfigurationManager.AppSettings["GameServiceAddress"] ?? "http://gameservices.example/services/GameServer/GameServerService.svc"); }
        }

        /// <summary>
        /// Created lazily by the Factory property; the service calls in this class use
        /// _gameServerServiceFactory instead.
        /// </summary>
        private ChannelFactory<IGameServerService> _factory = null;
        /// <summary>
        /// Built once per processor with an unsecured basic HTTP binding; each service call opens a
        /// fresh channel from it.
        /// </summary>
        readonly ChannelFactory<IGameServerService> _gameServerServiceFactory = new ChannelFactory<IGameServerService>(
            new BasicHttpBinding(BasicHttpSecurityMode.None),
            GameServiceAddress
        );

        /// <summary>
        /// Holds one instance of each direct subclass of MessageHandler, filled once by
        /// LoadMessageHandlers.
        /// </summary>
        private List<MessageHandler> MessageHandlers { get; set; }
        /// <summary>
        /// Dispatch table indexed by the header byte, so every possible byte value has a slot. A
        /// null slot means no handler, and Process logs a warning when it meets one.
        /// </summary>
        private Action<NetIncomingMessage>[] MessageHandlerMethods { get; set; }

        private GameServer GameServer { get; set; }
        public ConnectionHandler ConnectionHandler { get; private set; }

        /// <summary>
        /// Null until Start runs; most members dereference it, so they need Start to have been
        /// called.
        /// </summary>
        public NetServer Server { get; private set; }

        public Settings Settings
        {
            get { return GameServer.Settings; }
        }

        public List<Ban> Bans
        {
            get { return GameServer.Settings.Bans; }
        }

        /// <summary>
        /// GameServer implements both layers, so EntityLayer and TerrainLayer return the same
        /// object.
        /// </summary>
        public IEntityLayer EntityLayer
        {
            get { return GameServer; }
        }

        public ITerrainLayer TerrainLayer
        {
            get { return GameServer; }
        }

        public Data.PlayerDal PlayerDal
        {
            get { return GameServer.PlayerDal; }
        }

        /// <summary>
        /// Matches entities that have a Transform; SendAllLocalContent uses it to find entities
        /// placed in the world.
        /// </summary>
        private readonly Aspect TransformAspect = Aspect.All(typeof(Transform));
        private Thread NetworkSendThread { get; set; }
        /// <summary>
        /// Holds components waiting to be serialized by the send thread; SetNetworkDirty adds to it
        /// and ProcessDirtyComponents takes from it.
        /// </summary>
        private BlockingQueue<INetworkComponent> DirtyComponentsQueue { get; set; }
        #endregion




        /// <summary>
        /// Set by Start and cleared by Stop; both the send thread and the Process loop stop when it
        /// becomes false.
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Delegate to fire when a Player has joined the server.
        /// </summary>
        public OnJoinedPlayerConnectionChange OnPlayerJoin { get; set; }

        /// <summary>
        /// Delegate to fire when a Player has left the server.
        /// </summary>
        public OnJoinedPlayerConnectionChange OnPlayerLeave { get; set; }

        public ChannelFactory<IGameServerService> Factory
        {
            get
            {
                // Created on the first read and reused afterwards.
                if (_factory == null)
                {
                    _factory = new ChannelFactory<IGameServerService>(
                        new BasicHttpBinding(BasicHttpSecurityMode.None),
                        GameServiceAddress
                    );
                }

                return _factory;
            }
        }

        #region Constructor
        public NetworkProcessor(GameServer gameServer)
        {
            GameServer = gameServer;

            MessageHandlers = new List<MessageHandler>();
            // The 256 slots cover every value of the byte that Process reads as the message type.
            MessageHandlerMethods = new Action<NetIncomingMessage>[256];

            DirtyComponentsQueue = new BlockingQueue<INetworkComponent>();
        }
        #endregion

        #region Loading NetworkMessage Handlers from Assembly
        private bool MessageHandlersLoaded { get; set; }

        /// <summary>
        /// Builds the handler instances and the header dispatch table once; later calls return at
        /// once because MessageHandlersLoaded is set.
        /// </summary>
        private void LoadMessageHandlers()
        {
            if (MessageHandlersLoaded) return;

            // Only types whose immediate base type is MessageHandler are taken, so a class that
            // derives from one of those subclasses is not picked up.
            var messageHandlerSubClasses = Assembly.GetExecutingAssembly()
                .GetTypes()
                .Where(t => t.BaseType == typeof(MessageHandler))
                .ToList();


            foreach (var handler in messageHandlerSubClasses)
            {
                // Each handler needs a public constructor that takes this processor, the entity
                // layer and the terrain layer, in that order; otherwise CreateInstance throws and
                // loading stops.
                MessageHandlers.Add((MessageHandler)Activator.CreateInstance(handler, new object[] { this, EntityLayer, TerrainLayer }));
            }                              


            foreach (var messageHandler in MessageHandlers)
            {
                var methods = messageHandler.GetType().GetMethods(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (var methodInfo in methods)
                {
                    // Inherited attributes are included, and one method can carry several
                    // attributes to serve several headers.
                    var attributes = methodInfo.GetCustomAttributes(typeof(MessageHandlerAttribute), true);

                    foreach (var attribute in attributes.OfType<MessageHandlerAttribute>())
                    {
                        // A duplicate only logs a warning. The later method overwrites the earlier
                        // one, so the order returned by GetTypes and GetMethods decides which
                        // handler wins.
                        if (MessageHandlerMethods[(byte)attribute.MessageHeader] != null)
                        { // Duplicate handler issue...
                            Logger.LogWarning(string.Format("NetworkProcessor had duplicate MessageHandlerMethods for {0}.", (MessageHeaders)attribute.MessageHeader));
                        }

                        // The bound method must take one NetIncomingMessage and return void; any
                        // other signature makes CreateDelegate throw.
                        MessageHandlerMethods[(byte)attribute.MessageHeader] = (Action<NetIncomingMessage>)Delegate.CreateDelegate(typeof(Action<NetIncomingMessage>), messageHandler, methodInfo);
                    }
                }
            }

            MessageHandlersLoaded = true;
        }
        #endregion

        #region Start & Process & Stop
        /// <summary>
        /// Starts listening and starts the send thread. Calling it again once Server exists does
        /// nothing. Enabled is set first so that the send thread's loop does not exit as soon as it
        /// starts.
        /// </summary>
        public void Start()
        {
            if (Server != null) return; // Server is already started, we do not want to continue...

            Enabled = true;

            LoadMessageHandlers();

            // For example, Settings.Port 0 listens on 10000 and Settings.Port 7777 listens on
            // 7777. IPAddress.Any binds every local interface.
            var config = new NetPeerConfiguration("RealmExplorer")
                       {
                           Port = GameServer.Settings.Port <= 0 ? DefaultPort : GameServer.Settings.Port,
                           SendBufferSize = 1048575, // 2^20 +- 1 bytes (1 MB)
                           ReceiveBufferSize = 1048575, // 2^20 +- 1 bytes (1 MB)
                           AutoExpandMTU = true, // Allow us to create packets bigger than Ethernet's maximum transfer unit
                           LocalAddress = IPAddress.Any
                       };

            // Created before the NetServer so that Process can pass status changes to it.
            ConnectionHandler = new ConnectionHandler(this, GameServer);

            Server = new NetServer(config);
            Server.Start();

            // Marked as a background thread so it does not keep the process alive once the
            // foreground threads end.
            NetworkSendThread = new Thread(ProcessDirtyComponents)
            { IsBackground = true };
            NetworkSendThread.Start();
        }

        /// <summary>
        /// Send-thread loop. It drains the queue until Dequeue yields null or Enabled turns false,
        /// then sleeps 1 ms and tries again.
        /// </summary>
        private void ProcessDirtyComponents()
        {
            try
            {
                INetworkComponent component;

                while (Enabled)
                {
                    while (Enabled && (component = DirtyComponentsQueue.Dequeue()) != null)
                    {
                        try
                        {
                            // Clearing the flag before serializing lets SetNetworkDirty queue the
                            // component again if it changes while it is being sent.
                            component.IsNetworkDirty = false;

                            // With no connections the component is dropped. Its flag is already
                            // cleared, so it is not sent again until it becomes dirty again.
                            if (Server.Connections.Count > 0)
                            {
                                OutgoingMessage message = component.NetworkSerialize(this);

                                if (message != null)
                                {
                                    SendMessage(message);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // An error in one component is logged and the loop moves on to the
                            // next component.
                            Logger.Log(e);
                        }
                    }

                    Thread.Sleep(1);
                }
            }
            catch (Exception e)
            {
                // An exception that escapes the per-component handling is logged and ends the send
                // thread.
                Logger.LogException(e);
            }

        }

        /// <summary>
        /// Reused on every iteration; it holds a valid message only between ReadMessage and
        /// Recycle.
        /// </summary>
        private NetIncomingMessage _message;
        /// <summary>
        /// Handles queued incoming messages until one of three things happens: the queue is empty,
        /// a data message with a header above 16 has been handled, or Enabled becomes false. For
        /// example, with headers 3, 10, 20 and 5 queued, one call handles 3, 10 and 20, and 5 waits
        /// for the next call.
        /// </summary>
        public void Process()
        {
            var breakLoop = true;

            while(Enabled && breakLoop)
            {
            	if ((_message = Server.ReadMessage()) != null)
                {
                    switch (_message.MessageType)
                    {
                        case NetIncomingMessageType.Data:
                            // Data from a connection that is not yet Connected is recycled and the
                            // whole Process call returns, leaving any later messages for the next
                            // call.
                            if (_message.SenderConnection.Status != NetConnectionStatus.Connected)
                            {   // Swallow until connected...
                                Server.Recycle(_message);
                                return;
                            }

                            // The first byte of every data message is the header that selects the
                            // handler; the handler reads the rest of the message.
                            var messageType = _message.ReadByte();

                            if (MessageHandlerMethods[messageType] != null)
                            {
                                MessageHandlerMethods[messageType](_message);

                                // Headers 0 through 16 keep the loop going, so any number of them
                                // can be handled in one call.
                                if (messageType > 16) breakLoop = false; // Only invoke one message per iteration...
                            }
                            else
                            {
                                // An unknown header is only logged; the message is still recycled
                                // below.
                                Logger.LogWarning("No handler for message id " + messageType);
                            }

                            break;
                        case NetIncomingMessageType.StatusChanged:
                            // Only Connected and Disconnected are passed to ConnectionHandler;
                            // other statuses are just logged.
                            switch (_message.SenderConnection.Status)
                            {
                                case NetConnectionStatus.Connected:
                                    if (ConnectionHandler != null)
                                        ConnectionHandler.Connected(_message.SenderConnection);
                                    break;
                                case NetConnectionStatus.Disconnected:
                                    if (ConnectionHandler != null)
                                        ConnectionHandler.Disconnected(_message.SenderConnection);
                                    break;
                            }

                            Logger.Log("Status on " + _message.SenderConnection + " changed to " + _message.SenderConnection.Status);
                            break;
                        case NetIncomingMessageType.VerboseDebugMessage:
                        case NetIncomingMessageType.DebugMessage:
                        case NetIncomingMessageType.WarningMessage:
                        case NetIncomingMessageType.ErrorMessage:
                            // Lidgren's diagnostic messages carry their text as a string.
                            Logger.Log("Lidgren: {0}", _message.ReadString());
                            break;
                    }

                    // Every message handled here goes back to the pool, so handlers must not keep
                    // the NetIncomingMessage after they return.
                    Server.Recycle(_message);
                } else break;
            }
        }






        /// <summary>
        /// Stops in this order: the game server, then the NetServer, then Enabled is cleared to end
        /// the send thread and the Process loop, and finally the game server is marked as stopped.
        /// A null member is logged instead of used.
        /// </summary>
        public void Stop()
        {
            if (GameServer != null) GameServer.Stop();
            else Logger.Log("Game server was null, cannot stop");

            if (Server != null) Server.Shutdown("Server shutting down.");
            else Logger.Log("Netserver was null, cannot stop");
            
            Enabled = false;

            if (GameServer != null) GameServer.ServerStopped = true;
        }
        #endregion

        #region Sending Messages
        #region Higher Level SendMessages
        /// <summary>
        /// Turns an OutgoingMessage's recipient and exclusion targets into connections and sends
        /// the message once. With readyOnly, clients whose Ready flag is false are dropped; kick
        /// and ban pass false so that unready clients still get the notice.
        /// </summary>
        public void SendMessage(OutgoingMessage message, bool readyOnly = true)
        {
            var recipientConnections = new List<INetworkClient>();
            var excludedConnections = new List<INetworkClient>();

            // Any target that no case here covers leaves recipientConnections empty, so the
            // message is not sent.
            switch (message.Recipients)
            {
                case OutgoingMessage.RecipientTargets.Self:
                    // Self and EveryoneLocal both rely on message.UniqueId, which only the
                    // CreateMessage overloads that take an id fill in.
                    var player = GetPlayerFromUniqueId(message.UniqueId);
                    if (player != null)
                    {
                        recipientConnections.Add(player);
                    }
                    break;
                case OutgoingMessage.RecipientTargets.EveryoneLocal:
                    recipientConnections = GetLocalRecipients(message.UniqueId);
                    break;
                case OutgoingMessage.RecipientTargets.EveryoneGlobal:
                    recipientConnections = GetGlobalRecipients();
                    break;
                case OutgoingMessage.RecipientTargets.Custom:
                    recipientConnections = message.CustomRecipients;
                    break;
            }

            switch (message.Exclusions)
            {
                case OutgoingMessage.ExclusionTargets.Self:
                    var player = GetPlayerFromUniqueId(message.UniqueId);
                    if (player != null)
                    {
                        excludedConnections.Add(player);
                    }
                    break;
                case OutgoingMessage.ExclusionTargets.Custom:
                    excludedConnections = message.CustomExclusions;
                    break;
            }

            // Filtering builds a new list, so message.CustomRecipients itself is not changed.
            recipientConnections = recipientConnections.Where(r => r != null && r.Connection != null).ToList();

            if (readyOnly)
            {
                recipientConnections = recipientConnections.Where(r => r.Ready).ToList();
            }

            // On this early return the NetOutgoingMessage is never handed to Lidgren.
            if (recipientConnections.Count == 0) return;

            // Exclusions are applied to the connections by the low-level overload, which removes
            // them with Except.
            if (excludedConnections.Count > 0)
            {
                SendMessage(message.Message, 
                    recipientConnections.Select(s => s.Connection).ToList(), 
                    message.DeliveryMethod, 
                    message.SequenceChannel, 
                    excludedConnections.Select(s => s.Connection).ToList());
            }
            else
            {
                SendMessage(message.Message, recipientConnections.Select(s => s.Connection).ToList(), message.DeliveryMethod, message.SequenceChannel);
            }
        }

        /// <summary>
        /// Returns the first connected Player whose entity has this id, or null when there is none.
        /// </summary>
        public Player GetPlayerFromUniqueId(ulong uniqueId)
        {
            return Server.Connections.Select(s => s.Tag as Player).FirstOrDefault(p => p != null && p.Entity.UniqueId == uniqueId);
        }

        /// <summary>
        /// Returns an empty list when no entity has this id; otherwise it passes that entity and
        /// its Transform to the overload below.
        /// </summary>
        public List<INetworkClient> GetLocalRecipients(ulong uniqueId)
        {
            var returnValues = new List<INetworkClient>();

            var entity = EntityLayer.GetEntity(uniqueId);

            if (entity == null) return returnValues;

            var transform = EntityLayer.GetComponent<Transform>(entity);

            return GetLocalRecipients(entity, transform);
        }

        /// <summary>
        /// Includes every connection whose Tag is any INetworkClient, so remote admins are counted
        /// as well as players.
        /// </summary>
        public List<INetworkClient> GetGlobalRecipients()
        {
            return Server.Connections.Select(s => s.Tag).OfType<INetworkClient>().ToList();
        }

        public List<INetworkClient> GetLocalRecipients(Entity entity)
        {
            var transform = EntityLayer.GetComponent<Transform>(entity);

            return GetLocalRecipients(entity, transform);
        }

        /// <summary>
        /// A player receives the message when the entity's current block is among the blocks that
        /// TerrainLayer treats as local to the player's own block. Only Player tags are checked and
        /// players without a Transform are skipped. A null entity or transform gives an empty list.
        /// </summary>
        public List<INetworkClient> GetLocalRecipients(Entity entity, Transform transform)
        {
            var returnValues = new List<INetworkClient>();

            if (entity == null || transform == null) return returnValues;

            var players = Server.Connections.Select(s => s.Tag).OfType<Player>().ToList();

            foreach (var player in players)
            {
                var playerTransform = EntityLayer.GetComponent<Transform>(player.Entity);

                if (playerTransform == null) continue;

                var recipientBlocks = TerrainLayer.GetLocalBlocks(playerTransform.CurrentBlock);

                if (recipientBlocks.Contains(transform.CurrentBlock))
                {
                    returnValues.Add(player);
                }
            }

            return returnValues;
        }
        #endregion
        #region Low Level SendMessages
        /// <summary>
        /// Send a message from the server.
        /// </summary>
        public void SendMessage(NetOutgoingMessage message, NetConnection recipient, NetDeliveryMethod deliveryMethod, int sequenceChannel)
        {
            // A null recipient is ignored instead of being passed to Lidgren.
            if (recipient == null) return;
            Server.SendMessage(message, recipient, deliveryMethod, sequenceChannel);
        }

        /// <summary>
        /// Send a message to a list of recipients.
        /// </summary>
        public void SendMessage(NetOutgoingMessage message, List<NetConnection> recipients, NetDeliveryMethod deliveryMethod, int sequenceChannel)
        {
            // The Lidgren call is skipped when the list is empty.
            if (recipients.Count == 0) return;
            Server.SendMessage(message, recipients, deliveryMethod, sequenceChannel);
        }

        /// <summary>
        /// Send a message to all players unless they're in a specified list.
        /// </summary>
        public void SendMessage(NetOutgoingMessage message, List<NetConnection> recipients, NetDeliveryMethod deliveryMethod, int sequenceChannel, List<NetConnection> excludedRecipients)
        {
            // Except removes every excluded connection and also collapses repeated entries in
            // recipients.
            recipients = recipients.Except(excludedRecipients).ToList();

            if (recipients.Count == 0) return;

            Server.SendMessage(message, recipients, deliveryMethod, sequenceChannel);
        }

        /// <summary>
        /// Send a message to all players unless they're in a specified list.
        /// </summary>
        public void SendMessage(NetOutgoingMessage message, List<NetConnection> recipients, NetDeliveryMethod deliveryMethod, int sequenceChannel, NetConnection excludedRecipient)
        {
            // The single excluded connection is wrapped in a list and handled by the overload
            // above.
            if (recipients.Count == 0) return;

            SendMessage(message, recipients, deliveryMethod, sequenceChannel, new List<NetConnection>() { excludedRecipient });
        }

        /// <summary>
        /// Sends the reason byte at once, then disconnects 2.5 seconds later on a separate thread
        /// so the reliable message can arrive first. The Lidgren disconnect text is the reason's
        /// numeric value written as digits.
        /// </summary>
        public void SendDisconnect(NetConnection connection, DisconnectReason message)
        {
            // The recipient targets set here are not used, because the message goes straight to
            // the low-level overload and skips the Ready filter.
            var outMsg = CreateMessage(NetDeliveryMethod.ReliableOrdered, 1, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.DisconnectReason);
            outMsg.Message.Write((byte)message);
            SendMessage(outMsg.Message, connection, outMsg.DeliveryMethod, outMsg.SequenceChannel);

            var disconnectThread = new Thread(delegate(object d)
                                                  {
                                                      Thread.Sleep(2500);
                                                      connection.Disconnect(((int)message).ToString());
                                                  });
            disconnectThread.Start();
        }

        /// <summary>
        /// Sends the reason as a KickPlayer message, then waits 5 seconds before calling
        /// SendDisconnect, which waits another 2.5 seconds. The connection therefore closes about
        /// 7.5 seconds after this call.
        /// </summary>
        public void SendKick(INetworkClient client, string reason)
        {
            if (client != null)
            {
                var outMsg = CreateMessage(NetDeliveryMethod.ReliableOrdered, 1, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.KickPlayer);
                outMsg.Message.Write(reason);
                outMsg.CustomRecipients.Add(client);
                // readyOnly is false so that a client which is still loading is told it was
                // kicked.
                SendMessage(outMsg, false);

                var kickThread = new Thread(delegate(object t)
                                                  {
                                                      Thread.Sleep(5000); //The client has 5 seconds to receive and respond to a kick request before the server boots it.
                                                      SendDisconnect(client.Connection, DisconnectReason.Kick);
                                                  });
                kickThread.Start();
            }
            else
            {
                Logger.LogError("[SendKick] Can not kick null client!");
            }
        }

        /// <summary>
        /// Uses the same timing as SendKick, with the Banned reason. The ban entry is keyed by the
        /// given username, not by the connection.
        /// </summary>
        public void SendBan(INetworkClient client, string username, string reason)
        {
            if (client != null)
            {
                var outMsg = CreateMessage(NetDeliveryMethod.ReliableOrdered, 1, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.BanPlayer);
                outMsg.Message.Write(reason);
                outMsg.CustomRecipients.Add(client);
                SendMessage(outMsg, false);

                var disconnectThread =
                    new Thread(
                        delegate(object t)
                        {
                            Thread.Sleep(5000);
                            SendDisconnect(client.Connection, DisconnectReason.Banned);
                        });
                disconnectThread.Start();

                // The entry is added right away, before the delayed disconnect runs.
                Settings.Bans.Add(new Ban
                                      {
                                          Reason = reason,
                                          Username = username
                                      });
            }
            else
            {
                Logger.LogError("[SendBan] Can not ban null client.");
            }
        }

        #endregion
        #endregion
        #region Creating NetOutgoingMessages
        /// <summary>
        /// Wraps a fresh NetOutgoingMessage from the server with routing data. Nothing is written
        /// to the payload, so the caller must write the header byte first.
        /// </summary>
        public OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets)
        {
            var outgoingMessage = new OutgoingMessage
            {
                DeliveryMethod = deliveryMethod,
                SequenceChannel = sequenceChannel,
                Recipients = recipientTargets,
                Exclusions = exclusionsTargets,
                Message = Server.CreateMessage()
            };

            return outgoingMessage;
        }

        /// <summary>
        /// The payload starts with the header byte.
        /// </summary>
        public OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets, MessageHeaders header)
        {
            var outgoingMessage = CreateMessage(deliveryMethod, sequenceChannel, recipientTargets, exclusionsTargets);

            outgoingMessage.Message.Write((byte)header);

            return outgoingMessage;
        }

        /// <summary>
        /// Same as the overload below with deleteComponent set to false.
        /// </summary>
        public OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets, MessageHeaders header, ulong uniqueId)
        {
            return CreateMessage(deliveryMethod, sequenceChannel, recipientTargets, exclusionsTargets, header, uniqueId, false);
        }

        /// <summary>
        /// Payload layout is the header byte, the 64-bit unique id, then a bool deleteComponent
        /// flag, and receivers read these three before any component data. UniqueId is also set on
        /// the wrapper so that Self and EveryoneLocal routing can find the entity.
        /// </summary>
        public OutgoingMessage CreateMessage(NetDeliveryMethod deliveryMethod, int sequenceChannel, OutgoingMessage.RecipientTargets recipientTargets, OutgoingMessage.ExclusionTargets exclusionsTargets, MessageHeaders header, ulong uniqueId, bool deleteComponent)
        {
            var outgoingMessage = new OutgoingMessage
            {
                DeliveryMethod = deliveryMethod,
                SequenceChannel = sequenceChannel,
                Recipients = recipientTargets,
                Exclusions = exclusionsTargets,
                Message = Server.CreateMessage(),
                UniqueId = uniqueId
            };

            outgoingMessage.Message.Write((byte)header);

            outgoingMessage.Message.Write(uniqueId);

            outgoingMessage.Message.Write(deleteComponent);

            return outgoingMessage;
        }

        public OutgoingMessage CreateMessage(INetworkComponent component, ulong uniqueId)
        {
            return CreateMessage(component, uniqueId, false);
        }

        /// <summary>
        /// The delivery method, channel, targets and header all come from the component itself.
        /// </summary>
        public OutgoingMessage CreateMessage(INetworkComponent component, ulong uniqueId, bool deleteComponent)
        {
            return CreateMessage(component.GetDeliveryMethod(), component.GetSequenceChannel(),
                                      component.GetRecipientTargets(), component.GetExclusionTargets(),
                                      component.GetMessageHeader(), uniqueId, deleteComponent);
        }
        #endregion

        #region Public Service Methods

        /// <summary>
        /// In single-player mode every session is accepted as "singleplayer" without calling the
        /// service. Otherwise the service's answer is returned, with KickReason filled in for any
        /// code other than Enabled, and an Enabled answer is marked Verified.
        /// </summary>
        public SessionVerficiationResponse VerifySession(IGameServerService client, Guid sessionId)
        {
            if(Settings.Type == ServerType.SinglePlayer)            
                return new SessionVerficiationResponse{VerificationCode = SessionResponseCode.Enabled, Verified = true, Username = "singleplayer"};


            var response = client.VerifySession(sessionId);

            if (response.VerificationCode != SessionResponseCode.Enabled)
            {
                // Default reason, kept for codes that the switch does not list.
                response.KickReason = "Failed to validate user session.";

                switch (response.VerificationCode)
                {
                    case SessionResponseCode.NotVerified:
                        response.KickReason = string.Format("Account for user \"{0}\" is not verified.", response.Username);
                        break;
                    case SessionResponseCode.Locked:
                        response.KickReason = string.Format("Account for user \"{0}\" is locked.", response.Username);
                        break;
                    case SessionResponseCode.Banned:
                        response.KickReason = string.Format("Account for user \"{0}\" is banned.", response.Username);
                        break;
                    case SessionResponseCode.Expired:
                        response.KickReason = string.Format("Session for user \"{0}\" is expired.", response.Username);
                        break;
                    case SessionResponseCode.DisabledLicense:
                        response.KickReason = string.Format("License for user \"{0}\" is not enabled.", response.Username);
                        break;
                    case SessionResponseCode.InvalidSession:
                        response.KickReason = string.Format("Session is invalid.");
                        break;
                    case SessionResponseCode.InvalidUser:
                        response.KickReason = string.Format("User  is invalid.");
                        break;
                }
            }
            else
            {
                // Verified is set true only here; on failure it keeps whatever value the service
                // returned.
                response.Verified = true;

                var players = Server.Connections.Select(c => c.Tag).OfType<Player>();
                // Usernames are compared case-insensitively through ToLower. A player with the
                // same session id is the same login and is left alone, while one with a different
                // session is disconnected, so the session being verified now wins.
                var sameUserSession = players.FirstOrDefault(p => p.Username.ToLower() == response.Username.ToLower() && p.SessionId != sessionId);

                if (sameUserSession != null)
                {
                    SendDisconnect(sameUserSession.Connection, DisconnectReason.AlreadyLoggedIntoAccount);
                }
            }

            return response;
        }
        #endregion

        #region NetworkComponent Messaging
        /// <summary>
        /// This method will send a new message off for the component that isn't immediately sent.
        /// </summary>
        /// <param name="component"></param>
        public void SetNetworkDirty(INetworkComponent component)
        {
            // Being flagged already means being queued already, so each component is in the queue
            // at most once until the send thread clears the flag.
            if (component.IsNetworkDirty) return; // In Queue

            component.IsNetworkDirty = true;
            DirtyComponentsQueue.Enqueue(component);
        }

        /// <summary>
        /// Sends one player snapshots of the network components on entities in the given blocks. On
        /// initial load it also includes the player's own entity and every entity that has a
        /// global-target component, and it reports progress after each message.
        /// </summary>
        public void SendAllLocalContent(Player player, IEnumerable<VectorI3> localBlocks, bool initialLoad = false)
        {
            // Entities without a Transform never count as local content.
            var transformEntities = EntityLayer.GetEntities(TransformAspect).ToList();

            var transform = EntityLayer.GetComponent<Transform>(player.Entity);

            // A player whose entity has no Transform is sent nothing.
            if (transform == null) return;

            var localEntities = transformEntities.Where(e => 
                localBlocks.Contains(EntityLayer.GetComponent<Transform>(e).CurrentBlock)).ToList();

            if (initialLoad)
            {
                localEntities.Add(player.Entity);

                // Add global entities to Initial Load
                foreach (var entity in EntityLayer.GetEntities(Aspect.All()))
                {
                    // Only the first matching component is needed to decide that the entity counts
                    // as global.
                    var component = EntityLayer.GetComponents(entity).OfType<INetworkComponent>().FirstOrDefault(c =>
                        c.GetRecipientTargets() == OutgoingMessage.RecipientTargets.EveryoneGlobal);

                    if (component != null)
                    {
                        localEntities.Add(entity);
                    }
                }
            }
            else
            {
                // On later loads the player's own entity is skipped, so its components are not
                // resent here.
                localEntities.Remove(player.Entity);
            }

            // Parallel.ForEach below fills this list from several threads, which is why it is
            // locked. The order of messages follows completion, not the order of the entities.
            var outgoingMessages = new List<OutgoingMessage>();

            // Loop through all found entities
            Parallel.ForEach(localEntities, (entity) =>
                                                {
                                                    // Get all components that are not queued and are self/local/global to sync
                                                    foreach (var component in EntityLayer.GetComponents(entity).OfType<INetworkComponent>().Where(c =>
                                                        !c.IsNetworkDirty &&
                                                        ((c.GetRecipientTargets() == OutgoingMessage.RecipientTargets.Self
                                                        && entity == player.Entity)
                                                        || 
                                                        c.GetRecipientTargets() == OutgoingMessage.RecipientTargets.EveryoneLocal
                                                        
                                                        || c.GetRecipientTargets() == OutgoingMessage.RecipientTargets.EveryoneGlobal)))
                                                    {
                                                        // Dirty components were filtered out above because
                                                        // the send thread will deliver them. Self components
                                                        // are included only for the player's own entity.
                                                        var message = component.NetworkSerialize(this);

                                                        if (message == null) continue;

                                                        // The serialized message is redirected to this one
                                                        // player, whatever targets its component declares.
                                                        message.Recipients = OutgoingMessage.RecipientTargets.Custom;
                                                        message.CustomRecipients.Clear();
                                                        message.CustomRecipients.Add(player);

                                                        lock (outgoingMessages)
                                                        {
                                                            outgoingMessages.Add(message);
                                                        }
                                                    }
                                                });

            // Handle custom logic for InitialLoad...
            if (!initialLoad)
            {
                // SendMessage's default readyOnly applies, so nothing reaches a player whose Ready
                // flag is still false.
                foreach (var msg in outgoingMessages)
                {
                    SendMessage(msg);
                }
            }
            else
            {
                // For example, with 3 content messages the player gets LoadProgress 1/3, 2/3 and
                // 3/3, each right after the matching content message.
                var sequence = 0;
                var sequenceTotal = outgoingMessages.Count;

                var sequenceMessage = CreateMessage(NetDeliveryMethod.ReliableOrdered, 1, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None);
                sequenceMessage.CustomRecipients.Add(player);
                Logger.Log("Sending Initial Load messages to player...");

                foreach (var msg in outgoingMessages)
                {
                    SendMessage(msg);

                    // Send sequence number (ASYNC)
                    sequence++;

                    // A new buffer is taken for each progress message instead of rewriting the one
                    // already sent.
                    sequenceMessage.Message = Server.CreateMessage();
                    sequenceMessage.Message.Write((byte)MessageHeaders.LoadProgress);
                    sequenceMessage.Message.Write(sequence);
                    sequenceMessage.Message.Write(sequenceTotal);

                    SendMessage(sequenceMessage); // Async in Lidgren
                }

                Logger.Log("DONE Sending Initial Load messages to player!");
            }
        }

        /// <summary>
        /// This method simply notifies players who are in-view of a component that becomes dirty who aren't already ready.
        /// </summary>
        public void SendToAllLocal(Entity entity, Transform transform, VectorI3 previousBlock)
        {
            // Updates visibility after an entity moves from previousBlock to its current block.
            // Players who can see both blocks already have the entity and are removed from the
            // recipients. Players who see only the new block get its EveryoneLocal components, and
            // players who saw only the old block are told to delete it.
            var players = Server.Connections.Select(s => s.Tag).OfType<Player>().ToList();

            var recipientConnections = GetLocalRecipients(entity, transform);
            var removeConnections = new List<INetworkClient>();

            foreach (var player in players)
            {
                var outTransform = EntityLayer.GetComponent<Transform>(player.Entity);

                if (outTransform != null)
                {
                    var inView = TerrainLayer.GetLocalBlocks(outTransform.CurrentBlock);

                    if (inView.Contains(transform.CurrentBlock) && inView.Contains(previousBlock))
                    {
                        // For example, if a player's local blocks contain both the old and the new
                        // block, that player is sent nothing.
                        recipientConnections.Remove(player);
                    }
                    else if (inView.Contains(previousBlock) && !inView.Contains(transform.CurrentBlock))
                    {
                        removeConnections.Add(player);
                    }
                }
            }

            if (recipientConnections.Count > 0)
            {
                var components = EntityLayer.GetComponents(entity).OfType<INetworkComponent>().Where(c =>
                    !c.IsNetworkDirty &&
                    c.GetRecipientTargets() == OutgoingMessage.RecipientTargets.EveryoneLocal);

                foreach (var outMsg in components.Select(component => component.NetworkSerialize(this)))
                {
                    if (outMsg == null) continue;

                    outMsg.Recipients = OutgoingMessage.RecipientTargets.Custom;
                    outMsg.CustomRecipients.Clear();
                    // Every message gets the same list object; SendMessage filters it into a copy,
                    // so the list itself is not changed.
                    outMsg.CustomRecipients = recipientConnections;

                    SendMessage(outMsg);
                }
            }

            if (removeConnections.Count > 0)
            {
                // DeleteComponent goes on channel 2 with the entity's id and deleteComponent set
                // to true, so the client can drop the entity.
                var outMsg = CreateMessage(NetDeliveryMethod.ReliableOrdered, 2, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.DeleteComponent, entity.UniqueId, true);
                outMsg.CustomRecipients = removeConnections;

                SendMessage(outMsg);
            }
        }
        #endregion
        #region Server List Hooks
        /// <summary>
        /// Null until RegisterServerWithGameService builds a listing; UpdateGameService does
        /// nothing while it is null.
        /// </summary>
        public DalroTra.Public.GameServerList.GameServer ServerBrowserListing { get; set; }
        /// <summary>
        /// Static, so all processors in the process share it. It rises after failed updates and
        /// falls back toward zero after successful ones.
        /// </summary>
        private static int GameServerServiceFailureCount { get; set; }
        /// <summary>
        /// Publishes the listing only when PublishToServerList is set and the server is not
        /// single-player. PlayerCount starts at 0 and UpdateGameService refreshes it.
        /// </summary>
        public void RegisterServerWithGameService(Guid gameId, string version)
        {

            if (Settings.Type == ServerType.SinglePlayer)
                return;

            try
            {
                var client = _gameServerServiceFactory.CreateChannel();

                if (Settings.PublishToServerList)
                {
                    ServerBrowserListing =
                        new DalroTra.Public.GameServerList.GameServer
                        {
                            GameId = gameId,
                            MaxPlayers = Settings.MaxClients,
                            Name = Settings.ServerName,
                            PlayerCount = 0,
                            Private = !string.IsNullOrEmpty(Settings.Password),
                            Version = version,
                            Port = Settings.Port,
                            CustomDefinitions = false
                        };

                    var result = client.Register(ServerBrowserListing);

                    // An empty GameServerId means the service did not register the server; the
                    // listing stays set but has no id.
                    if (result.GameServerId != Guid.Empty)
                    {
                        ServerBrowserListing.GameServerId = result.GameServerId;

                        return;
                    }

                    Logger.Log("There was an error registering the server on the public server list.");
                }
            }
            catch (Exception ex)
            {
                // Service errors are logged and never reach the caller.
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Sends the current listing to the service so it is removed; errors are only logged.
        /// </summary>
        public void UnRegisterServerWithGameService()
        {
            if (Settings.Type == ServerType.SinglePlayer || !Settings.PublishToServerList)
                return;

            Logger.Log("Un-publishing from server list...");

            try
            {
                var client = _gameServerServiceFactory.CreateChannel();

                client.UnRegister(ServerBrowserListing);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Starts one background update and returns before the work completes. The update refreshes
        /// the player count, re-checks every player's session and disconnects those that fail, then
        /// adjusts the shared failure count.
        /// </summary>
        public void UpdateGameService(int interval)
        {
            if (ServerBrowserListing == null || Settings.Type == ServerType.SinglePlayer)
                return;

            // The task increments this local copy when it fails, so the continuation can tell
            // whether this run failed by comparing it with the shared count.
            var originalFailureCount = GameServerServiceFailureCount;

            var task =
                Task.Factory.StartNew(
                    () =>
                        {
                            try
                            {
                                var client = _gameServerServiceFactory.CreateChannel();
                                var players = Server.Connections.Select(s => s.Tag).OfType<Player>().Select(player => player).ToList();

                                ServerBrowserListing.PlayerCount = players.Count;

                                var result = client.UpdateOrRegisterServer(ServerBrowserListing);

                                // A non-empty result replaces the stored id, so later updates use
                                // the id the service just returned.
                                if (result != System.Guid.Empty)
                                {
                                    Logger.Log("There was an issue updating the server on the public server list.");
                                    ServerBrowserListing.GameServerId = result;
                                }

                                // Session checks run in parallel, at most Settings.MaxThreads at a
                                // time.
                                var options = new ParallelOptions { MaxDegreeOfParallelism = Settings.MaxThreads };

                                Parallel.ForEach(players, options, player =>
                                    {
                                        var response = VerifySession(client, player.SessionId);

                                        if (!response.Verified || response.VerificationCode != SessionResponseCode.Enabled)
                                        {
                                            SendDisconnect(player.Connection, DisconnectReason.Forced);
                                            return;
                                        }

                                        // Players whose connection is already closing also get a
                                        // ClientErrorDetected disconnect.
                                        if (player.Connection.Status == NetConnectionStatus.Disconnected || 
                                            player.Connection.Status == NetConnectionStatus.Disconnecting)
                                        {
                                            SendDisconnect(player.Connection, DisconnectReason.ClientErrorDetected);
                                        }
                                    });
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                                originalFailureCount++;
                            }
                        }
                    );
            // Runs after the task finishes, whether or not the task caught an exception inside.
            task.ContinueWith(followuptask =>
                              {
                                  if (originalFailureCount != GameServerServiceFailureCount)
                                  {
                                      GameServerServiceFailureCount++;
                                  }
                                  else if (GameServerServiceFailureCount > 0)
                                  {
                                      GameServerServiceFailureCount--;
                                  }

                                  // For example, interval 10 gives a modifier of 6 and a limit of
                                  // 180 net failures. Interval 60 gives a limit of 30, so the 31st
                                  // net failure disconnects everyone. An interval of 0 gives an
                                  // infinite limit, so players are never disconnected this way.
                                  double intervalModifer = 60d / interval;
                                  double maxFailures = (30d
                                                        * intervalModifer);

                                  if (GameServerServiceFailureCount > maxFailures)
                                  {
                                      // Every connected player is disconnected with
                                      // LogoutInterval. The count is not reset, so this repeats on
                                      // later updates while the count stays above the limit.
                                      var players = Server.Connections.Select(s => s.Tag).OfType<Player>().Select(player => player).ToList();

                                      foreach (var p in players)
                                          SendDisconnect(p.Connection, DisconnectReason.LogoutInterval);
                                  }
                              });
        }
        #endregion
        #region Text Messaging
        /// <summary>
        /// Picks the first template whose name starts with the typed command, ignoring case. A
        /// short prefix therefore runs the first matching command in template order.
        /// </summary>
        public void ProcessChat(ChatCommandData chatCommandData)
        {
            var command = GameServer.ChatCommandTemplates.FirstOrDefault(
                k => k.CommandName.StartsWith(chatCommandData.CommandName, StringComparison.OrdinalIgnoreCase));

            // A template with an empty name is treated as no match.
            if (command != null && !string.IsNullOrEmpty(command.CommandName))
            {
                // A command with an access mask is for the realm's admins: the remote admin, or a
                // player whose account is in the realm's Admins list.
                var player = chatCommandData.Speaker as Player;
                // AccountName must equal Username exactly, because the comparison is
                // case-sensitive.
                var hasPermissions = command.AccessMask == ChatCommandPermissions.None || chatCommandData.Speaker is RemoteServerAdmin ||
                                     (player != null && Settings.Admins.Any(a => a.AccountName == player.Username));
                if (hasPermissions)
                {
                    command.Process(chatCommandData.SpeakerEntity, chatCommandData.CommandMessage);
                }
                else
                {
                    Logger.LogWarning("Access Denied to chat command [" + chatCommandData.CommandName +
                                      "] for player: " + chatCommandData.SpeakerName);
                }
            }
            else
            {
                Logger.Log("Invalid chat command [" + chatCommandData.CommandName + "] received from player: " +
                           chatCommandData.SpeakerName);
            }
        }
        
        /// <summary>
        /// Sends a Chat message on ReliableOrdered channel 4 to the given clients, carrying the
        /// speaking player's entity id and character name. A player without a Character component
        /// sends nothing.
        /// </summary>
        private void SendMessage(Player player, IEnumerable<INetworkClient> receipients, ChatChannels channel, string message, string sound)
        {
            var outMsg = CreateMessage(NetDeliveryMethod.ReliableOrdered, 4, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.Chat);

            var character = player.Entity.GetComponent<Character>();

            if (character == null)
            {
                Logger.Log("SendMessage: Player: "+player.Username+" tried to speak without a character!");
                return;
            }

            // Only Talk, Shout and Whisper messages are written to the server log.
            if (channel == ChatChannels.Talk || channel == ChatChannels.Shout || channel == ChatChannels.Whisper)
            {
                Logger.Log(string.Format("[{0}]: {1} said: '{2}'", channel, character.Name, message));
            }
            
            outMsg.Message.Write(player.Entity.UniqueId);  //uint64
            outMsg.Message.Write(character.Name);         //uint32 + var
            outMsg.Message.Write((byte)channel);           //byte
            outMsg.Message.Write(message);                 //uint32 + var
            outMsg.Message.Write(sound);                   //uint32 + var

            outMsg.CustomRecipients.AddRange(receipients);

            // The default readyOnly applies, so unready recipients are skipped.
            SendMessage(outMsg);
        }

        #region System Messages

        /// <summary>
        /// System messages go only to the player, and that player's own id and name are written as
        /// the speaker.
        /// </summary>
        public void SendSystemMessage(Player player, string message)
        {
            SendSystemMessage(player, message, "");
        }

        /// <summary>
        /// Entity overloads look up the Player component and log a warning instead of sending when
        /// the entity has none.
        /// </summary>
        public void SendSystemMessage(Entity speaker, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if(player == null)
            {
                Logger.LogWarning("SendSystemMessage: Cannot find player object for entity: " + speaker.UniqueId);
                return;
            }

            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.System, message, sound);
        }

        public void SendSystemMessage(Player player, string message, string sound)
        {
            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.System, message, sound);
        }
        #endregion
        #region Info Messages


        public void SendSystemMessage(Entity speaker, string message)
        {
            SendSystemMessage(speaker, message, "");
        }

       
     
        public void SendInfoMessage(Player player, string message)
        {
            SendInfoMessage(player, message, "");
        }

        public void SendInfoMessage(Entity speaker, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if (player == null)
            {
                Logger.LogWarning("SendInfoMessage: Cannot find player object for entity: " + speaker.UniqueId);
                return;
            }

            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.Info, message, sound);
        }

        /// <summary>
        /// Info messages also go only to the player, on the Info channel.
        /// </summary>
        public void SendInfoMessage(Player player, string message, string sound)
        {
            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.Info, message, sound);
        }
        #endregion
        #region Talk Messages


        public void SendTalkMessage(Entity speaker, string message)
        {
            SendTalkMessage(speaker, message, "");
        }

        /// <summary>
        /// The Player overload sends only to that player; the Entity overloads reach everyone
        /// within the talk radius.
        /// </summary>
        public void SendTalkMessage(Player player, string message)
        {
            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.Talk, message, "");
        }

        /// <summary>
        /// Recipients are the remote admins plus ready players within 150 units of the speaker, the
        /// speaker included.
        /// </summary>
        public void SendTalkMessage(Entity speaker, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if (player == null)
            {
                Logger.LogWarning("SendTalkMessage: Cannot find player object for entity: " + speaker.UniqueId);
                return;
            }

            var recipients = GetTextMessageRecipients(player, ChatChannels.Talk);

            SendMessage(player, recipients, ChatChannels.Talk, message, sound);
        }
        #endregion
        #region Shout Messages


        public void SendShoutMessage(Entity speaker, string message)
        {
            SendShoutMessage(speaker, message, "");
        }


        /// <summary>
        /// Sends only to the player, unlike the Entity overload, which reaches a 500-unit radius.
        /// </summary>
        public void SendShoutMessage(Player player, string message)
        {
            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.Shout, message, "");
        }

        public void SendShoutMessage(Entity speaker, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if (player == null)
            {
                Logger.LogWarning("SendShoutMessage: Cannot find player object for entity: " + speaker.UniqueId);
                return;
            }

            var recipients = GetTextMessageRecipients(player, ChatChannels.Shout);

            SendMessage(player, recipients, ChatChannels.Shout, message, sound);
        }
        #endregion
        #region Whisper Messages

        public void SendWhisperMessage(Entity speaker, string message)
        {
            SendWhisperMessage(speaker, message, "");
        }

        /// <summary>
        /// Only the player receives this, unlike the 10-unit radius of the Entity overload.
        /// </summary>
        public void SendWhisperMessage(Player player, string message)
        {
            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.Whisper, message, "");
        }

        public void SendWhisperMessage(Entity speaker, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if (player == null)
            {
                Logger.LogWarning("SendWhisperMessage: Cannot find player object for entity: " + speaker.UniqueId);
                return;
            }

            var recipients = GetTextMessageRecipients(player, ChatChannels.Whisper);

            SendMessage(player, recipients, ChatChannels.Whisper, message, sound);
        }
        #endregion
        #region Global Messages
        public void SendGlobalMessage(Entity speaker, string message)
        {
            SendGlobalMessage(speaker, message, "");
        }

        /// <summary>
        /// Only the player receives this; the Entity overload reaches every ready player and the
        /// remote admins.
        /// </summary>
        public void SendGlobalMessage(Player player, string message)
        {
            var recipients = new List<INetworkClient> { player };

            SendMessage(player, recipients, ChatChannels.GlobalPlayer, message, "");
        }

        public void SendGlobalMessage(Entity speaker, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if (player == null)
            {
                Logger.LogWarning("SendGlobalMessage: Cannot find player object for entity: " + speaker.UniqueId);
                return;
            }

            var recipients = GetTextMessageRecipients(player, ChatChannels.GlobalPlayer);

            SendMessage(player, recipients, ChatChannels.GlobalPlayer, message, sound);
        }
        #endregion
        #region Actions
        /// <summary>
        /// A missing Player component yields null, which the overload below quietly ignores.
        /// </summary>
        public void SendActionMessage(Entity target, string message, byte color)
        {
            var player = EntityLayer.GetComponent<Player>(target);

            SendActionMessage(player, message, color, "");
        }

        public void SendActionMessage(Player player, string message, byte color)
        {
            SendActionMessage(player, message, color, "");
        }

        /// <summary>
        /// Payload after the header is the text, the sound, then the color byte. It goes only to
        /// this player, on channel 4.
        /// </summary>
        public void SendActionMessage(Player player, string message, byte color, string sound)
        {
            if (player == null) return;

            var outMsg = CreateMessage(NetDeliveryMethod.ReliableOrdered, 4, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.ActionMessage);

            outMsg.Message.Write(message);
            outMsg.Message.Write(sound);
            outMsg.Message.Write(color);

            outMsg.CustomRecipients.Add(player);

            SendMessage(outMsg);
        }

        public void SendActionMessage(Entity target, string message, byte color, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(target);

            SendActionMessage(player, message, color, sound);
        }

        public void SendActionHit(Entity actor, Entity target, bool hit)
        {
            SendActionHit(actor, target, hit, "");
        }

        /// <summary>
        /// Sent to players local to the actor, or to the target's locals when there is no actor.
        /// Payload after the header: that anchor id and a false flag from CreateMessage, then the
        /// actor id and target id (0 for a missing one), the hit flag, and the sound only when hit
        /// is true, so receivers must read the sound conditionally.
        /// </summary>
        public void SendActionHit(Entity actor, Entity target, bool hit, string sound)
        {
            if (actor == null && target == null) return;

            var outMsg = CreateMessage(NetDeliveryMethod.ReliableUnordered, 0, OutgoingMessage.RecipientTargets.EveryoneLocal, OutgoingMessage.ExclusionTargets.None, MessageHeaders.ActionHit, actor != null ? actor.UniqueId : target.UniqueId);

            outMsg.Message.Write(actor != null ? actor.UniqueId : default(ulong));
            outMsg.Message.Write(target != null ? target.UniqueId : default(ulong));
            outMsg.Message.Write(hit);
            if(hit) outMsg.Message.Write(sound);

            SendMessage(outMsg);
        }
        #endregion
        #region Private Messages
        public void SendInfoMessage(Entity speaker, string message)
        {
            SendInfoMessage(speaker, message, "");
        }

        /// <summary>
        /// Only the target receives a tell; the speaker gets no copy. If either side lacks a Player
        /// component, a warning is logged and nothing is sent.
        /// </summary>
        public void SendTellMessage(Entity speaker, Entity target, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if(player == null)
            {
                Logger.LogWarning("SendTellMessage: Cannot find speaker object for entity: "+speaker.UniqueId);
                return;
            }

            var other = EntityLayer.GetComponent<Player>(target);

            if(other == null)
            {
                Logger.LogWarning("SendTellMessage: Cannot find recipient object for entity: " + target.UniqueId);
                return;
            }

            var recipients = new List<INetworkClient> { other };

            SendMessage(player, recipients, ChatChannels.Tell, message, sound);
        }

        public void SendTellMessage(Player player, Entity target, string message)
        {
            SendTellMessage(player.Entity, target, message, "");
        }

        public void SendTellMessage(Entity player, Player target, string message)
        {
            SendTellMessage(player, target.Entity, message, "");
        }

        public void SendTellMessage(Player player, Player target, string message)
        {
            SendTellMessage(player.Entity, target.Entity, message, "");
        }

        /// <summary>
        /// Recipients are chosen with the Talk radius of 150, while the message itself goes out on
        /// the SelfAction channel.
        /// </summary>
        public void SendSelfActionMessage(Entity speaker, string message, string sound)
        {
            var player = EntityLayer.GetComponent<Player>(speaker);

            if (player == null)
            {
                Logger.LogWarning("SendSelfActionMessage: Cannot find speaker object for entity: " + speaker.UniqueId);
                return;
            }

            var recipients = GetTextMessageRecipients(player, ChatChannels.Talk);

            SendMessage(player, recipients, ChatChannels.SelfAction, message, sound);
        }




        public void SendSelfActionMessage(Player player, string message)
        {
            SendSelfActionMessage(player.Entity, message, "");
        }

        public void SendSelfActionMessage(Entity player, string message)
        {
            SendSelfActionMessage(player, message, "");
        }
        #endregion



        /// <summary>
        /// Builds chat recipients: the remote admins always, plus ready players with a Transform,
        /// filtered by channel. Talk, Shout and Whisper use a radius around the speaker and
        /// GlobalPlayer takes every ready player. Any other channel, or a speaker that is not a
        /// Player, leaves only the admins.
        /// </summary>
        private List<INetworkClient> GetTextMessageRecipients(INetworkClient client, ChatChannels channel)
        {
            var players = Server.Connections.Select(s => s.Tag).OfType<Player>().ToList();
            var playersReady = new List<Player>();

            foreach (var player in players)
            {
                if (!player.Ready) continue;

                var playerTransform = player.Entity.GetComponent<Transform>();

                if (playerTransform != null)
                {
                    playersReady.Add(player);
                }
            }

            var gameServerAdmins = Server.Connections.Select(s => s.Tag).OfType<RemoteServerAdmin>().ToList();

            var returnValues = new List<INetworkClient>();
            returnValues.AddRange(gameServerAdmins);

            var playerRecipient = client as Player;

            if (playerRecipient != null)
            {
                switch (channel)
                {
                    case ChatChannels.Talk:
                    case ChatChannels.Shout:
                    case ChatChannels.Whisper:
                        // The radii are 10 for Whisper, 150 for Talk and 500 for Shout.
                        var chatRadius = 0;

                        if (channel == ChatChannels.Whisper)
                        {
                            chatRadius = 10;
                        }

                        if (channel == ChatChannels.Talk)
                        {
                            chatRadius = 150;
                        }

                        if (channel == ChatChannels.Shout)
                        {
                            chatRadius = 500;
                        }

                        // The speaker is at distance 0, so they receive their own message when
                        // Ready.
                        var recipients = GetPlayersWithinRadius(playersReady, playerRecipient.Entity.GetComponent<Transform>(), chatRadius);
                        returnValues.AddRange(recipients);
                        break;
                    case ChatChannels.GlobalPlayer:
                        returnValues.AddRange(playersReady);
                        break;
                }
            }

            return returnValues;
        }

        private List<INetworkClient> GetPlayersWithinRadius(List<Player> players, Transform srcTransform, double radius)
        {
            return
                 players.Select(player => new { player, transform = player.Entity.GetComponent<Transform>() })
                 .Select(a => new { a, xDiff = Math.Pow(srcTransform.Position.x - a.transform.Position.x, 2) })
                 .Select(@t => new { t, yDiff = Math.Pow(srcTransform.Position.y - @t.a.transform.Position.y, 2) })
                 .Select(@t => new { t, zDiff = Math.Pow(srcTransform.Position.z - @t.t.a.transform.Position.z, 2) })
                 .Select(@t => new { t, dist = Math.Sqrt(@t.t.t.xDiff + @t.t.yDiff + @t.zDiff) })
                 .Where(@t => @t.dist < radius)
                 .Select(@t => @t.t.t.t.a.player)
                 .OfType<INetworkClient>()
                 .ToList();
        }
        #endregion
    }
}
