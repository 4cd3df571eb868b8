/*
 * Handles remote administration commands that arrive as network messages. Each public method is
 * registered for one message header by its MessageHandler attribute. It first requires the sending
 * connection's Tag to be a RemoteServerAdmin and drops the message otherwise, then reads fields in
 * the order the sender wrote them. Commands act on shared server state: connected players through
 * NetworkProcessor, the ban list and save flag in Settings, and the Weather and Time components
 * found in the entity layer. Every handler catches and logs any exception instead of letting it
 * propagate.
 */
using System;
using System.Linq;
using Artemis;
using Lidgren.Network;
using RealmExplorer.Network.Message;
using RealmExplorer.Server.Components;
using RealmExplorer.Utilities;
using RealmExplorer.Network;
using RealmExplorer.Network.Admin;
using RealmExplorer.Rpg.Weather;

namespace RealmExplorer.Server.Network.Messaging.Handlers
{
    public class ServerAdminHandler : MessageHandler
    {
        /// <summary>
        /// Holds the first entity carrying the Time component, found on first access and then
        /// reused; because of the ?? check, a null result is looked up again on the next access.
        /// </summary>
        private Entity _timeEntity;
        private Entity TimeEntity
        {
            get { return _timeEntity ?? (_timeEntity = NetworkProcessor.EntityLayer.GetEntities(Aspect.One(typeof(Server.Components.Time))).FirstOrDefault()); }
        }

        /// <summary>
        /// Cached the same way as TimeEntity, so the component is fetched once and SetTime then
        /// writes to that same instance.
        /// </summary>
        private Time _timeComponent;
        private Time TimeComponent
        {
            get { return _timeComponent ?? (_timeComponent = TimeEntity.GetComponent<Time>()); }
        }

        public ServerAdminHandler(INetworkProcessor networkProcessor, IEntityLayer entityLayer, ITerrainLayer terrainLayer) : base(networkProcessor, entityLayer, terrainLayer) { }

        [MessageHandler((byte)MessageHeaders.KickPlayer, "Kick Player")]
        public void KickPlayer(NetIncomingMessage message)
        {
            try
            {
                // Senders whose connection is not tagged as a remote admin are ignored without
                // logging.
                var remoteAdmin = message.SenderConnection.Tag as RemoteServerAdmin;

                if (remoteAdmin == null)
                {
                    return;
                }

                // The payload holds two strings in fixed order: the target username, then the
                // reason.
                var username = message.ReadString();
                var kickReason = message.ReadString();

                Logger.Log(string.Format("[KickPlayer] Admin {0}[{1}] - Kicking User {2}. Reason: {3}", remoteAdmin.Username, remoteAdmin.IpAddress, username, kickReason));

                // Takes the first connected Player whose Username equals the name exactly, using
                // case-sensitive string equality; connections with other tag types are skipped by
                // OfType.
                var player = NetworkProcessor.Server.Connections.Select(c => c.Tag).OfType<Player>().FirstOrDefault(p => p.Username == username);

                if (player != null)
                {
                    NetworkProcessor.SendKick(player, kickReason);
                }
                else
                {
                    // An unknown username is only logged, and no reply goes back to the admin.
                    Logger.LogError("[KickPlayer] Could not find user with username: " + username);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

        [MessageHandler((byte)MessageHeaders.BanPlayer, "Ban Player")]
        public void BanPlayer(NetIncomingMessage message)
        {
            try
            {
                var remoteAdmin = message.SenderConnection.Tag as RemoteServerAdmin;

                if (remoteAdmin == null)
                {
                    return;
                }

                // The payload holds the username, then the reason, then a flag: true bans the user
                // and false lifts every ban stored under that name.
                var username = message.ReadString();
                var banReason = message.ReadString();
                var isBan = message.ReadBoolean();

                if (isBan)
                {
                    Logger.Log(string.Format("[BanPlayer] Admin {0}[{1}] - Banning User {2}. Reason: {3}", remoteAdmin.Username, remoteAdmin.IpAddress, username, banReason));
                    // The lookup yields null when no connected Player has that name, so the
                    // username is also passed separately to SendBan.
                    var player = NetworkProcessor.Server.Connections.Select(c => c.Tag).OfType<Player>().FirstOrDefault(p => p.Username == username);
                    NetworkProcessor.SendBan(player, username, banReason);
                }
                else
                {
                    Logger.Log(string.Format("[BanPlayer] Admin {0}[{1}] - Unbanning User {2}. Reason: {3}", remoteAdmin.Username, remoteAdmin.IpAddress, username, banReason));
                    // ToList takes a snapshot of the matches first, so Remove does not change Bans
                    // while the Where query is still enumerating it.
                    var bansToRemove = NetworkProcessor.Settings.Bans.Where(b => b.Username == username).ToList();

                    foreach (var toRemove in bansToRemove)
                    {
                        NetworkProcessor.Settings.Bans.Remove(toRemove);
                    }
                }

                // After either a ban or an unban, all connected admins get a BanPlayer message on
                // the Admin channel. Its fields are written as channel, reason, username and flag,
                // and receivers must read them in that order.
                var outgoingMessage = NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered, SequenceChannels.Admin, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.BanPlayer);
                outgoingMessage.Message.Write((int)AdminChatChannel.Local);
                outgoingMessage.Message.Write(banReason);
                outgoingMessage.Message.Write(username);
                outgoingMessage.Message.Write(isBan);

                // The first OfType keeps only admin connections; the second keeps those that also
                // implement INetworkClient, which CustomRecipients requires.
                var clients = NetworkProcessor.Server.Connections.Select(s => s.Tag).OfType<RemoteServerAdmin>().OfType<INetworkClient>().ToList();
                outgoingMessage.CustomRecipients.AddRange(clients);
                
                NetworkProcessor.SendMessage(outgoingMessage, true);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

        [MessageHandler((byte)MessageHeaders.AdminAnnouncement, "Admin Announcement")]
        public void AdminAnnouncement(NetIncomingMessage message)
        {
            try
            {
                var remoteAdmin = message.SenderConnection.Tag as RemoteServerAdmin;

                if (remoteAdmin == null)
                {
                    return;
                }

                // The payload is a single string, the announcement text.
                var text = message.ReadString();

                Logger.Log(string.Format("[AdminAnnouncement] Admin {0}[{1}] - {2}", remoteAdmin.Username, remoteAdmin.IpAddress, text));

                // Reuses the ordinary Chat header with these fields: the admin entity's UniqueId,
                // an empty sender name, the World channel, the text and a fixed label.
                var outgoingMessage = NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered, 4, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.Chat);
                outgoingMessage.Message.Write(remoteAdmin.Entity.UniqueId);
                outgoingMessage.Message.Write(""); // name
                outgoingMessage.Message.Write((byte)MessageChannel.World);
                outgoingMessage.Message.Write(text);
                outgoingMessage.Message.Write("Chat Announcement");

                // Recipients are every connection whose tag is an INetworkClient with Ready set,
                // admins and players alike; clients whose Ready is false are skipped.
                var clients = NetworkProcessor.Server.Connections.Select(s => s.Tag).OfType<INetworkClient>().Where(player => player.Ready).ToList();
                outgoingMessage.CustomRecipients.AddRange(clients);
                NetworkProcessor.SendMessage(outgoingMessage, true);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

        [MessageHandler((byte)MessageHeaders.SetWeather, "Set Weather")]
        public void SetWeather(NetIncomingMessage message)
        {
            try
            {
                var remoteAdmin = message.SenderConnection.Tag as RemoteServerAdmin;

                if (remoteAdmin == null)
                {
                    return;
                }

                var weatherName = message.ReadString();

                // Both entities are looked up fresh on each call rather than through the cached
                // TimeEntity. If either entity or component is missing, the request ends without
                // any log.
                var entity = NetworkProcessor.EntityLayer.GetEntities(Aspect.One(typeof(Weather))).FirstOrDefault();
                var timeEntity = NetworkProcessor.EntityLayer.GetEntities(Aspect.One(typeof(Server.Components.Time))).FirstOrDefault();

                if (entity != null && timeEntity != null)
                {
                    var weatherComponent = entity.GetComponent<Weather>();
                    var timeComponent = timeEntity.GetComponent<Server.Components.Time>();

                    if (weatherComponent != null && timeComponent != null)
                    {
                        var newStates = new System.Collections.Generic.List<WeatherState>();

                        // Patterns are searched in list order. Within a pattern, the clear weather
                        // name is checked first, then the first system with that name. Example: if
                        // pattern 1 has no match and pattern 2's second system matches, its states
                        // are used and later patterns are not scanned. A match whose
                        // WeatherPatterns is empty leaves newStates empty, so the scan goes on.
                        foreach (var pattern in weatherComponent.Patterns)
                        {
                            if (weatherName == pattern.ClearWeather.Name)
                            {
                                newStates.AddRange(pattern.ClearWeather.WeatherPatterns);
                            }
                            else
                            {
                                foreach (var system in pattern.Systems)
                                {
                                    if (system.Name == weatherName)
                                    {
                                        newStates.AddRange(system.WeatherPatterns);
                                        break;
                                    }
                                }
                            }

                            if (newStates.Count > 0)
                            {
                                break;
                            }
                        }

                        // Replaces the current states as a whole, sets SystemDelay to zero and
                        // clears CurrentWeatherSystemInitialized, so the new states start as an
                        // uninitialized system with no delay.
                        if (newStates.Count > 0)
                        {
                            weatherComponent.CurrentWeather.Clear();
                            weatherComponent.SystemDelay = new TimeSpan(0, 0, 0, 0);
                            weatherComponent.CurrentWeather.AddRange(newStates);
                            weatherComponent.CurrentWeatherSystemInitialized = false;

                            Logger.Log(
                                string.Format(
                                    "[SetWeather] Admin {0}[{1}] - {2}",
                                    remoteAdmin.Username, remoteAdmin.IpAddress, weatherName));
                        }
                        else
                        {
                            // An unmatched name is logged as an error and the current weather
                            // stays as it was.
                            Logger.LogError(
                                string.Format(
                                    "[SetWeather] Admin {0}[{1}] - FAILED TO UPDATE WEATHER TO: {2}",
                                    remoteAdmin.Username, remoteAdmin.IpAddress, weatherName));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

        [MessageHandler((byte)MessageHeaders.SetTime, "Set Time")]
        public void SetTime(NetIncomingMessage message)
        {
            try
            {
                var remoteAdmin = message.SenderConnection.Tag as RemoteServerAdmin;

                if (remoteAdmin == null)
                {
                    return;
                }

                // The fields arrive in this order: freeze flag, day length in minutes as a float,
                // a 16-bit year, then month, day, hour, minute and second as ranged integers.
                var freeze = message.ReadBoolean();
                var dayLength = message.ReadFloat();

                var year = message.ReadInt16();
                // C# evaluates arguments left to right, so the five ReadRangedInteger calls read
                // month, day, hour, minute and second in that order. Each call's bounds must match
                // the sender's written bounds, or later reads go out of step. An invalid date such
                // as 30 February makes the constructor throw; the catch logs it before any Time
                // field changes.
                var date = new DateTime(year, message.ReadRangedInteger(0, 12), message.ReadRangedInteger(0, 31), message.ReadRangedInteger(0, 24), message.ReadRangedInteger(0, 60), message.ReadRangedInteger(0, 60));

                Logger.Log(string.Format("[SetTime] Admin {0}[{1}] - The time is now: [" + date + "] - DayLengthInMinutes=" + dayLength, remoteAdmin.Username, remoteAdmin.IpAddress));
                TimeComponent.Date = date;
                TimeComponent.FreezeTime = freeze;
                TimeComponent.DayLengthInMinutes = dayLength;

                // The flush runs only after all three fields are set, so one flush carries the
                // date, the freeze flag and the day length together.
                EntityLayer.NetworkFlush(TimeComponent);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

        [MessageHandler((byte)MessageHeaders.ForceSave, "Force Save")]
        public void ForceSave(NetIncomingMessage message)
        {
            try
            {
                var remoteAdmin = message.SenderConnection.Tag as RemoteServerAdmin;

                if (remoteAdmin == null)
                {
                    return;
                }

                Logger.Log(string.Format("[ForceSave] Invoked {0}[{1}]", remoteAdmin.Username, remoteAdmin.IpAddress));

                // Only raises the flag; this handler performs no save itself.
                NetworkProcessor.Settings.ForceSave = true;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

        [MessageHandler((byte)MessageHeaders.ForceStop, "Force Stop")]
        public void ForceStop(NetIncomingMessage message)
        {

            try
            {
                var remoteAdmin = message.SenderConnection.Tag as RemoteServerAdmin;

                if (remoteAdmin == null)
                {
                    return;
                }

                Logger.Log(string.Format("[ForceStop] Invoked {0}[{1}]", remoteAdmin.Username, remoteAdmin.IpAddress));

                NetworkProcessor.Stop();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }
    }
}
