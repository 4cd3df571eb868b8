using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Lidgren.Network;
using RealmExplorer.Rpg.Weather;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Server.Components;
using UnityEngine;

namespace RealmExplorer.Network
{
    /// <summary>
    /// Remote administration link to a running realm server: connects with the realm's remote admin
    /// password, sends the admin commands and raises an event for each message the server sends to
    /// admins.
    /// </summary>
    /// <remarks>
    /// Messages are read on a thread of the client, which raises the events; only
    /// <see cref="OnWeatherPatterns"/> is posted to the synchronization context of the thread that
    /// called <see cref="Connect"/>, when it has one.
    /// </remarks>
    public class RemoteAdminClient : IDisposable
    {
        /// <summary>
        /// Application identifier the realm server listens with.
        /// </summary>
        private const string AppIdentifier = "RealmExplorer";

        private readonly object _sync = new object();
        private Session _session;

        #region Events

        /// <summary>
        /// A chat line the admin hears, announcements included.
        /// </summary>
        public event EventHandler<ChatEventArgs> OnChat;

        /// <summary>
        /// The connection failed or the server ended it; DisconnectCode is the server's reason.
        /// </summary>
        public event EventHandler<RemoteAdminClientDisconnectEventArgs> OnRemoteAdminClientDisconnect;

        /// <summary>
        /// A player selected a character.
        /// </summary>
        public event EventHandler<ClientCharacterSelectionEventArgs> OnClientCharacterSelection;

        /// <summary>
        /// A player or admin connected or disconnected.
        /// </summary>
        public event EventHandler<ClientConnectionEventArgs> OnClientConnection;

        /// <summary>
        /// Everyone connected, once the admin is ready.
        /// </summary>
        public event EventHandler<ClientListEventArgs> OnClientList;

        /// <summary>
        /// The realm's settings, once the admin is ready.
        /// </summary>
        public event EventHandler<ServerSettingsEventArgs> OnServerSettings;

        /// <summary>
        /// The game time, once the admin is ready and whenever the server sends the time.
        /// </summary>
        public event EventHandler<ServerTimeEventArgs> OnTimeUpdated;

        /// <summary>
        /// The current weather transition.
        /// </summary>
        public event EventHandler<WeatherStateEventArgs> OnWeatherUpdated;

        /// <summary>
        /// The realm's weather patterns; raised through the connecting thread's context.
        /// </summary>
        public event EventHandler<WeatherPatternsEventArgs> OnWeatherPatterns;

        /// <summary>
        /// Each entry of the ban list once the admin is ready, then each ban or lift.
        /// </summary>
        public event EventHandler<BanEventArgs> OnBan;

        #endregion

        #region Connection

        /// <summary>
        /// Connects to the realm server at ip:port. The hail carries a new session id and the
        /// password; once the server has logged the admin in, the client reports Ready and the server
        /// sends its settings, time, weather, bans and client list. A connection that fails or ends
        /// raises <see cref="OnRemoteAdminClientDisconnect"/>. Connecting again drops the previous
        /// connection first.
        /// </summary>
        /// <param name="ip">Host name or address of the server.</param>
        /// <param name="port">Port of the server.</param>
        /// <param name="password">The realm's remote admin password.</param>
        public void Connect(string ip, int port, string password)
        {
            this.Disconnect();

            var session = new Session
            {
                Client = new NetClient(new NetPeerConfiguration(AppIdentifier)),
                Context = SynchronizationContext.Current
            };
            session.Client.Start();

            var hail = session.Client.CreateMessage();
            hail.Write(Guid.NewGuid().ToString());
            hail.Write(password);
            session.Client.Connect(ip, port, hail);

            lock (this._sync)
            {
                this._session = session;
            }

            new Thread(() => this.ReadMessages(session)) { IsBackground = true, Name = "RemoteAdminClient" }.Start();
        }

        /// <summary>
        /// Closes the connection, if any. No disconnect event is raised for it.
        /// </summary>
        public void Disconnect()
        {
            Session session;
            lock (this._sync)
            {
                session = this._session;
                this._session = null;
            }

            if (session != null)
            {
                session.Stopped = true;
                session.Client.Disconnect("Remote admin disconnected.");
            }
        }

        /// <summary>
        /// Disconnects.
        /// </summary>
        public void Dispose()
        {
            this.Disconnect();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Stops the server.
        /// </summary>
        public void SendStop()
        {
            this.SendMessage(this.CreateMessage(MessageHeaders.ForceStop));
        }

        /// <summary>
        /// Makes the server save the realm.
        /// </summary>
        public void ForceSave()
        {
            this.SendMessage(this.CreateMessage(MessageHeaders.ForceSave));
        }

        /// <summary>
        /// Sends an announcement to every player; it comes back as chat.
        /// </summary>
        public void AdminAnnouncement(string text)
        {
            var message = this.CreateMessage(MessageHeaders.AdminAnnouncement);
            message.Write(text);
            this.SendMessage(message);
        }

        /// <summary>
        /// Kicks the player logged in with the user name.
        /// </summary>
        public void KickPlayer(string username, string reason)
        {
            var message = this.CreateMessage(MessageHeaders.KickPlayer);
            message.Write(username);
            message.Write(reason);
            this.SendMessage(message);
        }

        /// <summary>
        /// Bans the user (<paramref name="ban"/> true) or lifts the user's ban (false); the server
        /// answers every admin with <see cref="OnBan"/>.
        /// </summary>
        public void BanPlayer(string username, string reason, bool ban)
        {
            var message = this.CreateMessage(MessageHeaders.BanPlayer);
            message.Write(username);
            message.Write(reason);
            message.Write(ban);
            this.SendMessage(message);
        }

        /// <summary>
        /// Switches the weather to the named clear weather or weather system of one of the patterns
        /// given by <see cref="OnWeatherPatterns"/>.
        /// </summary>
        public void SetWeather(string name)
        {
            var message = this.CreateMessage(MessageHeaders.SetWeather);
            message.Write(name);
            this.SendMessage(message);
        }

        /// <summary>
        /// Sets the game time, whether it stands still and the length of a game day.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The values make no valid date and time.</exception>
        public void SetTime(int hour, int minute, int second, int year, int month, int day, bool frozen, float dayLengthInMinutes)
        {
            var date = new DateTime(year, month, day, hour, minute, second);

            var message = this.CreateMessage(MessageHeaders.SetTime);
            message.Write(frozen);
            message.Write(dayLengthInMinutes);
            message.Write((short)date.Year);
            message.WriteRangedInteger(0, 12, date.Month);
            message.WriteRangedInteger(0, 31, date.Day);
            message.WriteRangedInteger(0, 24, date.Hour);
            message.WriteRangedInteger(0, 60, date.Minute);
            message.WriteRangedInteger(0, 60, date.Second);
            this.SendMessage(message);
        }

        #endregion

        #region Sending

        private NetOutgoingMessage CreateMessage(MessageHeaders header)
        {
            var message = this.CurrentSession().Client.CreateMessage();
            message.Write((byte)header);
            return message;
        }

        /// <summary>
        /// Sends to the server; like any Lidgren send, it is dropped while not connected.
        /// </summary>
        private void SendMessage(NetOutgoingMessage message)
        {
            this.CurrentSession().Client.SendMessage(message, NetDeliveryMethod.ReliableOrdered, SequenceChannels.Admin);
        }

        private Session CurrentSession()
        {
            lock (this._sync)
            {
                if (this._session == null)
                {
                    throw new InvalidOperationException("The remote admin client is not connected.");
                }

                return this._session;
            }
        }

        #endregion

        #region Receiving

        /// <summary>
        /// Reads the session's messages until it is stopped or the connection ends.
        /// </summary>
        private void ReadMessages(Session session)
        {
            while (!session.Stopped)
            {
                var message = session.Client.WaitMessage(100);
                if (message == null)
                {
                    continue;
                }

                if (!session.Stopped)
                {
                    this.HandleMessage(session, message);
                }

                session.Client.Recycle(message);
            }
        }

        private void HandleMessage(Session session, NetIncomingMessage message)
        {
            switch (message.MessageType)
            {
                case NetIncomingMessageType.StatusChanged:
                    var status = (NetConnectionStatus)message.ReadByte();
                    var reason = message.ReadString();
                    if (status == NetConnectionStatus.Disconnected)
                    {
                        // The connection is over: this session reads no more.
                        session.Stopped = true;
                        Raise(this.OnRemoteAdminClientDisconnect, new RemoteAdminClientDisconnectEventArgs
                        {
                            DisconnectCode = string.IsNullOrEmpty(reason) ? session.DisconnectCode : reason
                        });
                    }
                    break;

                case NetIncomingMessageType.Data:
                    this.HandleData(session, message);
                    break;

                default:
                    Trace.WriteLine("[RemoteAdminClient] " + message.MessageType + ": " + message.ReadString());
                    break;
            }
        }

        /// <summary>
        /// Dispatches a server message on its header byte; headers meant for players are ignored.
        /// </summary>
        private void HandleData(Session session, NetIncomingMessage message)
        {
            switch ((MessageHeaders)message.ReadByte())
            {
                case MessageHeaders.Hello:
                    // Logged in as an admin (the byte is the admin role): ask for the realm's state.
                    var ready = session.Client.CreateMessage();
                    ready.Write((byte)MessageHeaders.Ready);
                    session.Client.SendMessage(ready, NetDeliveryMethod.ReliableOrdered, SequenceChannels.Admin);
                    break;

                case MessageHeaders.DisconnectReason:
                    // The server closes the connection shortly after, with this code as its text.
                    session.DisconnectCode = ((int)message.ReadByte()).ToString();
                    break;

                case MessageHeaders.ServerSettings:
                    Raise(this.OnServerSettings, new ServerSettingsEventArgs { Settings = ReadSettings(message) });
                    break;

                case MessageHeaders.ComponentTime:
                    Raise(this.OnTimeUpdated, ReadTime(message));
                    break;

                case MessageHeaders.ComponentWeather:
                    Raise(this.OnWeatherUpdated, ReadWeatherState(message));
                    break;

                case MessageHeaders.WeatherSystem:
                    var patterns = new WeatherPatternsEventArgs { Patterns = ReadWeatherPatterns(message) };
                    if (session.Context != null)
                    {
                        session.Context.Post(state => Raise(this.OnWeatherPatterns, patterns), null);
                    }
                    else
                    {
                        Raise(this.OnWeatherPatterns, patterns);
                    }
                    break;

                case MessageHeaders.Bans:
                    var count = message.ReadInt32();
                    for (var i = 0; i < count; i++)
                    {
                        var ban = new Ban { Reason = message.ReadString(), Username = message.ReadString() };
                        Raise(this.OnBan, new BanEventArgs { Ban = ban, Banned = message.ReadBoolean() });
                    }
                    break;

                case MessageHeaders.BanPlayer:
                    message.ReadInt32(); // the admin chat channel the notice belongs to
                    var changed = new Ban { Reason = message.ReadString(), Username = message.ReadString() };
                    Raise(this.OnBan, new BanEventArgs { Ban = changed, Banned = message.ReadBoolean() });
                    break;

                case MessageHeaders.ClientList:
                    var clients = new List<RemoteClient>();
                    var clientCount = message.ReadUInt16();
                    for (var i = 0; i < clientCount; i++)
                    {
                        var client = ReadRemoteClient(message, true);
                        if (client.ClientType == ClientType.Player)
                        {
                            client.CharacterName = message.ReadString();
                        }
                        clients.Add(client);
                    }
                    Raise(this.OnClientList, new ClientListEventArgs { Clients = clients });
                    break;

                case MessageHeaders.ClientConnection:
                    var connected = message.ReadBoolean();
                    Raise(this.OnClientConnection, new ClientConnectionEventArgs { Client = ReadRemoteClient(message, connected) });
                    break;

                case MessageHeaders.ClientCharacterSelection:
                    // A selection without a player carries no event.
                    if (message.PositionInBytes < message.LengthBytes &&
                        (AdminEventMessages)message.ReadByte() == AdminEventMessages.PlayerSelectedCharacter)
                    {
                        var selecting = new RemoteClient
                        {
                            ClientType = ClientType.Player,
                            UniqueId = message.ReadUInt64(),
                            Username = message.ReadString(),
                            IPAddress = message.ReadString(),
                            CharacterName = message.ReadString(),
                            Connected = true
                        };
                        Raise(this.OnClientCharacterSelection, new ClientCharacterSelectionEventArgs { Client = selecting });
                    }
                    break;

                case MessageHeaders.Chat:
                    var chat = new ChatEventArgs { SpeakerId = message.ReadUInt64() };
                    message.ReadString(); // the speaker's character name
                    chat.Channel = (ChatChannels)message.ReadByte();
                    chat.Message = message.ReadString();
                    Raise(this.OnChat, chat);
                    break;
            }
        }

        /// <summary>
        /// Reads type, id, user name and IP address of a client; the character name is left empty.
        /// </summary>
        private static RemoteClient ReadRemoteClient(NetIncomingMessage message, bool connected)
        {
            return new RemoteClient
            {
                ClientType = (ClientType)message.ReadByte(),
                UniqueId = message.ReadUInt64(),
                Username = message.ReadString(),
                IPAddress = message.ReadString(),
                CharacterName = string.Empty,
                Connected = connected
            };
        }

        /// <summary>
        /// Reads the settings in the order the server writes them. Freeze time and freeze weather
        /// are not sent, and the bans come separately.
        /// </summary>
        private static Settings ReadSettings(NetIncomingMessage message)
        {
            var settings = new Settings
            {
                ServerName = message.ReadString(),
                MaxThreads = message.ReadInt32(),
                FriendlySeed = message.ReadString(),
                Port = message.ReadInt32(),
                Password = message.ReadString(),
                PublishToServerList = message.ReadBoolean(),
                MaxClients = message.ReadInt32(),
                Type = (ServerType)message.ReadByte(),
                RealmId = message.ReadInt32(),
                WhiteListEnabled = message.ReadBoolean(),
                ServerMOTD = message.ReadString(),
                GlobalChatEnabled = message.ReadBoolean(),
                MaxCharactersPerAccount = message.ReadByte(),
                AnnounceLogins = message.ReadBoolean(),
                CurrentWeather = message.ReadByte(),
                DayLengthInMinutes = message.ReadFloat(),
                SpawnBlock = new Vector3(message.ReadFloat(), message.ReadFloat(), message.ReadFloat()),
                RemoteAdminPassword = message.ReadString(),
                Version = message.ReadInt32()
            };

            var count = message.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                settings.Announcements.Add(new Announcement { Interval = message.ReadInt32(), Message = message.ReadString() });
            }

            count = message.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                settings.WhiteList.Add(message.ReadString());
            }

            count = message.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                settings.Admins.Add(new GameAdmin { AccountName = message.ReadString(), Role = (ServerAdminRole)message.ReadByte() });
            }

            count = message.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                settings.ScriptsList.Add(message.ReadString());
            }

            return settings;
        }

        /// <summary>
        /// Reads the time component: entity id and delete flag, then freeze, day length and the date.
        /// </summary>
        private static ServerTimeEventArgs ReadTime(NetIncomingMessage message)
        {
            message.ReadUInt64();
            message.ReadBoolean();

            var time = new ServerTimeEventArgs
            {
                TimeFrozen = message.ReadBoolean(),
                DayLengthInMinutes = message.ReadFloat()
            };
            var year = message.ReadUInt16();
            time.Time = new DateTime(
                year, message.ReadRangedInteger(0, 12), message.ReadRangedInteger(0, 31),
                message.ReadRangedInteger(0, 24), message.ReadRangedInteger(0, 60), message.ReadRangedInteger(0, 60));
            return time;
        }

        /// <summary>
        /// Reads the weather component: entity id and delete flag, the start and target states and
        /// the start and end times. The times come without a year and are given in year 4, a leap
        /// year, so that 29 February is read.
        /// </summary>
        private static WeatherStateEventArgs ReadWeatherState(NetIncomingMessage message)
        {
            message.ReadUInt64();
            message.ReadBoolean();

            var weather = new WeatherStateEventArgs();
            var weatherType = (WeatherType)message.ReadByte();
            weather.StartState = new WeatherState(weatherType, (CloudType)message.ReadByte());
            weatherType = (WeatherType)message.ReadByte();
            weather.TargetState = new WeatherState(weatherType, (CloudType)message.ReadByte());
            weather.StartTime = ReadWeatherTime(message);
            weather.EndTime = ReadWeatherTime(message);
            return weather;
        }

        private static DateTime ReadWeatherTime(NetIncomingMessage message)
        {
            return new DateTime(
                4, message.ReadRangedInteger(0, 12), message.ReadRangedInteger(0, 30),
                message.ReadRangedInteger(0, 24), message.ReadRangedInteger(0, 60), message.ReadRangedInteger(0, 60));
        }

        /// <summary>
        /// Reads each pattern: its clear weather, region type and year length, then its systems.
        /// </summary>
        private static List<WeatherPattern> ReadWeatherPatterns(NetIncomingMessage message)
        {
            var patterns = new List<WeatherPattern>();
            var count = message.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                var pattern = new WeatherPattern { ClearWeather = ReadWeatherSystem(message) };
                pattern.Region = new WeatherRegion { Type = (RegionType)message.ReadUInt32(), LengthOfYear = message.ReadUInt32() };
                pattern.Systems = new List<WeatherSystem>();
                var systemCount = message.ReadInt32();
                for (var j = 0; j < systemCount; j++)
                {
                    pattern.Systems.Add(ReadWeatherSystem(message));
                }
                patterns.Add(pattern);
            }
            return patterns;
        }

        /// <summary>
        /// Reads name, probability, the seasons and the states (cloud, then weather type) of a system.
        /// </summary>
        private static WeatherSystem ReadWeatherSystem(NetIncomingMessage message)
        {
            var system = new WeatherSystem { Name = message.ReadString(), Probability = message.ReadFloat() };

            system.RestrictedToSeason = new WeatherSeason[message.ReadInt32()];
            for (var i = 0; i < system.RestrictedToSeason.Length; i++)
            {
                system.RestrictedToSeason[i] = (WeatherSeason)message.ReadUInt32();
            }

            system.WeatherPatterns = new List<WeatherState>();
            var count = message.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                var cloudType = (CloudType)message.ReadUInt32();
                system.WeatherPatterns.Add(new WeatherState((WeatherType)message.ReadUInt32(), cloudType));
            }

            return system;
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        /// <summary>
        /// One connection: its Lidgren client, the context of the thread that connected, and whether
        /// its reading has stopped.
        /// </summary>
        private class Session
        {
            public NetClient Client;
            public SynchronizationContext Context;
            public string DisconnectCode;
            public volatile bool Stopped;
        }
    }
}
