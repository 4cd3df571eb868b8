/*
 * Handles the authentication-phase messages: listing, creating, selecting and deleting an
 * account's stored characters, and marking a client ready. Each handler finds the sender's Player
 * or RemoteServerAdmin in the connection's Tag and replies with ReliableOrdered messages addressed
 * through CustomRecipients. Character records live in EntityLayer.PlayerDal. Creation builds a
 * temporary entity, saves it and deletes it, while selection loads the stored components onto the
 * player's existing entity. Ready finishes the handshake: a player gets its local terrain and a
 * network flush of its entity, and a remote admin gets server settings, time, weather, bans and
 * the client list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Artemis;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Common;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Server.Components;
using RealmExplorer.Utilities;
using System.Web;

namespace RealmExplorer.Server.Network.Messaging.Handlers
{
    /// <summary>
    /// Keeps no state of its own. Every handler works through the NetworkProcessor, EntityLayer and
    /// TerrainLayer held by the base class.
    /// </summary>
    public class AuthenticationHandler : MessageHandler
    {
        public AuthenticationHandler(INetworkProcessor networkProcessor, IEntityLayer entityLayer, ITerrainLayer terrainLayer) 
            : base(networkProcessor, entityLayer, terrainLayer)
        {
        }

        #region Character Creation

        /// <summary>
        /// Sends the sender's stored characters. Wire layout: a character count byte, then the
        /// account limit, then for each character its name, definition id, gender byte, a style-key
        /// count byte, and for each key its key, a color-used flag and, only when that flag is
        /// true, red, green and blue.
        /// </summary>
        [MessageHandler((byte)MessageHeaders.CharacterList, "Character List")]
        public void CharacterList(NetIncomingMessage message)
        {
            // Starts empty, so a connection without a Player, or a Player without a username,
            // produces a message whose count is zero.
            List<List<Component>> characterList = new List<List<Component>>();
            string username = "";
            string ipAddress = "";

            // The connection's Tag carries the Player attached to this client; without it no
            // storage lookup happens.
            var player = message.SenderConnection.Tag as Player;
            if (player != null)
            {                
                username = player.Username;
                ipAddress = player.Connection.RemoteEndPoint.Address.ToString();
                characterList = GetCharacterList(player.Username);
            }

            // Replies use ReliableOrdered delivery on the Authentication channel and reach only
            // the recipients added to CustomRecipients, which here is the requesting player.
            OutgoingMessage outgoing = NetworkProcessor.CreateMessage(
                NetDeliveryMethod.ReliableOrdered,
                SequenceChannels.Authentication,
                OutgoingMessage.RecipientTargets.Custom,
                OutgoingMessage.ExclusionTargets.None,
                MessageHeaders.CharacterList
            );

            // The count goes out as a single byte, ahead of the account limit the client may fill.
            outgoing.Message.Write((byte)characterList.Count);
            outgoing.Message.Write(NetworkProcessor.Settings.MaxCharactersPerAccount);
            foreach (var component in characterList)
            {
                Character character = null;
                Style style = null;

                // Scans one character's components for its Character and its Style. The break is
                // reached only on a component that is neither, and only after both are found, so
                // it ends the scan early without changing the result. A later duplicate of either
                // type replaces an earlier one until that break happens.
                foreach (var comp in component)
                {
                    if (comp is Character)
                    {
                        character = comp as Character;
                    }
                    else if (comp is Style)
                    {
                        style = comp as Style;
                    }
                    else if (character != null && style != null)
                    {
                        break;
                    }
                }                

                // A record missing either component is logged and writes no bytes of its own.
                if (character == null || style == null)
                {
                    Logger.LogError(
                      string.Format(
                          "AuthenticationHandler.CharacterList(...) attempted to load Character without a Character or Style Component for user: '{0}'!",
                          username));
                }
                else
                {
                    outgoing.Message.Write(character.Name);
                    outgoing.Message.Write(character.CharacterDefinitionId);
                    // Gender goes out as its byte value, the same form CreateCharacter reads it
                    // in.
                    outgoing.Message.Write((byte)character.Gender);
                    
                    outgoing.Message.Write((byte)style.StyleKeys.Count);
                    foreach (var styleKey in style.StyleKeys)
                    {
                        outgoing.Message.Write(styleKey.Key);
                        // Colors are optional on the wire: the Used flag tells the reader whether
                        // three color values follow.
                        outgoing.Message.Write(styleKey.Color.Used);
                        if (styleKey.Color.Used)
                        {
                            outgoing.Message.Write(styleKey.Color.Red);
                            outgoing.Message.Write(styleKey.Color.Green);
                            outgoing.Message.Write(styleKey.Color.Blue);
                        }
                    }                    
                }                        
            }

            // With 1 character this logs "1 character"; with 0 or 2 it adds the plural s.
            Logger.Log(string.Format("Sending Character List ({0} character{1}) to {2} [{3}].",
               characterList.Count, (characterList.Count != 1) ? "s" : "", username, ipAddress));

            outgoing.CustomRecipients.Add(player);
            NetworkProcessor.SendMessage(outgoing, false);
        }

        /// <summary>
        /// Reads, in order: the name, definition id, sub type id, gender byte, three customization
        /// bytes and three optional colors. The client must send the fields in exactly this order.
        /// </summary>
        [MessageHandler((byte)MessageHeaders.CreateCharacter, "Create Character")]
        public void CreateCharacter(NetIncomingMessage message)
        {
            var player = message.SenderConnection.Tag as Player;
            if (player == null)
            {
                Logger.LogWarning("CreateCharacter failed! Connection had no Player!");
                return;
            }

            // Uses >=, so with a limit of 3 and 3 stored characters the request is refused. The
            // payload stays unread because the handler returns.
            if (GetCharacterList(player.Username).Count >= NetworkProcessor.Settings.MaxCharactersPerAccount)
            {
                SendCreateCharacterResponse(message.SenderConnection, false, "You have reached the maximum number of characters this realm allows a player to have.");
                return;
            }

            // The name is HTML-encoded before storage, e.g. "A&B" is kept as "A&amp;B", so its
            // stored length can exceed what the client sent.
            var characterData = new CharacterCustomizationData()
            {
                Name = HttpUtility.HtmlEncode(message.ReadString()),
                CharacterDefinitionId = message.ReadUInt16(),
                SubTypeId = message.ReadUInt16(),
                Gender = (Gender)message.ReadByte(),
                Customization = message.ReadByte(),
                HairCustomization = message.ReadByte(),
                FacialHairCustomization = message.ReadByte()
            };

            // Read Style Color Customization
            if (message.ReadBoolean())
            {
                // Each optional color is a Boolean followed by red, green and blue bytes only when
                // it is true. When it is false, that color is left unset here and the next flag is
                // read at once.
                characterData.CustomizationColor.Used = true;
                characterData.CustomizationColor.Red = message.ReadByte();
                characterData.CustomizationColor.Green = message.ReadByte();
                characterData.CustomizationColor.Blue = message.ReadByte();
            }

            // Read Style Hair Customization
            if (message.ReadBoolean())
            {
                characterData.HairColor.Used = true;
                characterData.HairColor.Red = message.ReadByte();
                characterData.HairColor.Green = message.ReadByte();
                characterData.HairColor.Blue = message.ReadByte();
            }

            // Read Style Facial Hair Customization
            if (message.ReadBoolean())
            {
                characterData.FacialHairColor.Used = true;
                characterData.FacialHairColor.Red = message.ReadByte();
                characterData.FacialHairColor.Green = message.ReadByte();
                characterData.FacialHairColor.Blue = message.ReadByte();
            }            

            // Create the character entity
            Entity character = EntityLayer.CreateEntity("Player", characterData);            

            // Add back the character player component for Authentication.
            EntityLayer.AddComponent<Player>(character,
                new Player
                {
                    Connection = player.Connection,
                    Username = player.Username,
                    SessionId = player.SessionId,
                    TerrainObject = player.TerrainObject
                });
 
            // Save the character
            var components = EntityLayer.GetComponents(character);
            // Every component of the new entity goes through ForceSystemProcessing before
            // PlayerDal.Save is called, so the save follows that processing.
            foreach (var comp in components)
            {
                EntityLayer.ForceSystemProcessing(character, comp);
            }
            
            EntityLayer.PlayerDal.Save(character);

            // The temporary entity is removed after saving, and the connection keeps its existing
            // Player. The stored character reaches the world only when SelectCharacter loads it.
            EntityLayer.DeleteEntity(character);
            
            Logger.Log(string.Format("Created new character '{0}' ({1}).", characterData.Name, player.Username));
            // Success is reported only after the save and the delete have returned.
            SendCreateCharacterResponse(message.SenderConnection, true);
        }
        
        /// <summary>
        /// Reply layout: a Boolean, followed by the reason string only when it is false. Because
        /// failReason defaults to an empty string, a failure sent without a reason still carries a
        /// string field.
        /// </summary>
        public void SendCreateCharacterResponse(NetConnection connection, bool characterCreated, string failReason = "")
        {
            Player player = connection.Tag as Player;
            if (player == null)
            {
                Logger.LogWarning("SendCreateCharacterResponse failed! Connection had no Player!");
                return;
            }

            OutgoingMessage outgoing = NetworkProcessor.CreateMessage(
                NetDeliveryMethod.ReliableOrdered,
                SequenceChannels.Authentication,
                OutgoingMessage.RecipientTargets.Custom,
                OutgoingMessage.ExclusionTargets.None,
                MessageHeaders.CreateCharacter
            );

            if (characterCreated)
            {
                outgoing.Message.Write(true);
            }
            else
            {
                outgoing.Message.Write(false);
                outgoing.Message.Write(failReason);
            }

            outgoing.CustomRecipients.Add(player);
            NetworkProcessor.SendMessage(outgoing, false);
        }
        #endregion

        /// <summary>
        /// Uses the same layout as the create reply, under the SelectCharacter header. On success
        /// the admin notification is handed to SendMessage before this reply is.
        /// </summary>
        public void SendSelectCharacterResponse(NetConnection connection, bool success, string failReason = "")
        {
            Player player = connection.Tag as Player;
            if (player == null)
            {
                Logger.LogWarning("SendSelectCharacterResponse failed! Connection had no Player!");
                return;
            }

            OutgoingMessage outgoing = NetworkProcessor.CreateMessage(
                NetDeliveryMethod.ReliableOrdered,
                SequenceChannels.Authentication,
                OutgoingMessage.RecipientTargets.Custom,
                OutgoingMessage.ExclusionTargets.None,
                MessageHeaders.SelectCharacter
            );

            if (success)
            {                
                outgoing.Message.Write(true);
                SendCharacterSelectionEvent(player);
            }
            else
            {
                outgoing.Message.Write(false);
                outgoing.Message.Write(failReason);
            }            

            outgoing.CustomRecipients.Add(player);
            NetworkProcessor.SendMessage(outgoing, false);
        }

        
        /// <summary>
        /// Tells remote admins that a player picked a character. It returns without building a
        /// message when no RemoteServerAdmin is connected.
        /// </summary>
        private void SendCharacterSelectionEvent(Player player)
        {
            // Keeps only the connection tags that are RemoteServerAdmin, then views them as
            // INetworkClient so the list can go to CustomRecipients.AddRange.
            var adminList = ((NetPeer) NetworkProcessor.Server).Connections.Select(s => s.Tag).OfType<RemoteServerAdmin>().OfType<INetworkClient>().ToList();
            if (adminList.Count == 0)
            {
                return;
            }            

            OutgoingMessage outMessage = NetworkProcessor.CreateMessage(
                NetDeliveryMethod.ReliableOrdered,
                SequenceChannels.Authentication,
                OutgoingMessage.RecipientTargets.Custom,
                OutgoingMessage.ExclusionTargets.None
            );

            // This CreateMessage call takes no header, so a message is created directly on the
            // NetPeer and the ClientCharacterSelection header byte is written by hand as its first
            // byte.
            outMessage.Message = ((NetPeer) NetworkProcessor.Server).CreateMessage();
            outMessage.Message.Write((byte) MessageHeaders.ClientCharacterSelection);

            if (player != null)
            {
                var character = player.Entity.GetComponent<Character>();

                // After the event byte come the entity's unique id, the username, the IP address
                // text and the character name. These are the same fields SendClientList writes for
                // a player after its type byte.
                outMessage.Message.Write((byte) AdminEventMessages.PlayerSelectedCharacter);
                outMessage.Message.Write(player.Entity.UniqueId);
                outMessage.Message.Write(player.Username);
                outMessage.Message.Write(player.IpAddress.ToString());
                outMessage.Message.Write(character.Name);
            }
                
            outMessage.CustomRecipients.AddRange(adminList);

            NetworkProcessor.SendMessage(outMessage, true);
        }

        #region Character Selection

        /// <summary>
        /// The client sends one byte, the index of the stored character. PlayerDal.Load returns
        /// that slot's components, or null when none is found; null becomes a failure reply
        /// carrying the same text that is logged.
        /// </summary>
        [MessageHandler((byte)MessageHeaders.SelectCharacter, "Select Character")]
        public void SelectCharacter(NetIncomingMessage message)
        {
            var player = message.SenderConnection.Tag as Player;
            if (player == null)
            {
                Logger.LogWarning("SelectCharacter failed! Connection had no Player!");
                return;
            }

            byte index = message.ReadByte();
            var components = EntityLayer.PlayerDal.Load(player.Entity, index);
            if (components != null)
            {
                // The loaded components are added to the player's existing entity, so the Player
                // on the connection now carries the chosen character's data for Ready to read.
                EntityLayer.AddComponents(player.Entity, components);
                Logger.Log("SelectCharacter: " + player.Username + " [" + index + "]");
                SendSelectCharacterResponse(message.SenderConnection, true);
            }
            else
            {
                Logger.LogWarning("SelectCharacter failed!  Character not found!");
                SendSelectCharacterResponse(message.SenderConnection, false, "SelectCharacter failed!  Character not found!");
            }            
        }

        #endregion

        #region Character Deletion

        /// <summary>
        /// Reads a one-byte slot index and deletes that character from the account. No reply is
        /// sent from here, in either case.
        /// </summary>
        [MessageHandler((byte)MessageHeaders.DeleteCharacter, "Delete Character")]
        public void DeleteCharacter(NetIncomingMessage message)
        {
            var player = message.SenderConnection.Tag as Player;
            if (player == null)
            {
                Logger.LogWarning("DeleteCharacter failed! Connection had no Player!");
                return;
            }

            byte index = message.ReadByte();
            EntityLayer.PlayerDal.Delete(player.Username, index);
        }

        #endregion

        #region Player Ready

        /// <summary>
        /// Completes the handshake for either kind of client. A second Ready from a client that is
        /// already ready is logged and ignored. A missing tag, or a tag that is neither Player nor
        /// RemoteServerAdmin, ends with the failure warning.
        /// </summary>
        [MessageHandler((byte)MessageHeaders.Ready, "Player Ready")]
        public void Ready(NetIncomingMessage message)
        {
            // The tag is checked as INetworkClient first, so players and remote admins both pass
            // through the same already-ready guard.
            var client = message.SenderConnection.Tag as INetworkClient;
            bool validClient = false;
            if (client != null)
            {
                var player = client as Player;
                if (client.Ready)
                {
                    Logger.LogWarning(string.Format("Ready received for Player that was already Ready! ({0}) ({1})", (player != null) ? player.Username : string.Empty, message.SenderConnection.RemoteEndPoint.Address));                        
                    return;
                }

                if (player != null)
                {
                    // Ready is set before any content is sent, so a repeated Ready arriving
                    // afterward hits the guard above.
                    player.Ready = true;

                    // Send Local Content
                    var transformComponent = EntityLayer.GetComponent<Transform>(player.Entity) ??
                                             EntityLayer.AddComponent<Transform>(player.Entity, new Transform());

                    // A player with no Transform gets a new default one. The blocks around its
                    // CurrentBlock are sent before the terrain object is created and placed at
                    // that Transform's position.
                    NetworkProcessor.SendAllLocalContent(player, TerrainLayer.GetLocalBlocks(transformComponent.CurrentBlock),
                        true);

                    // The terrain object is initialised first, then moved to the stored position.
                    player.InitTerrainObject();
                    player.TerrainObject.SetPosition(transformComponent.Position.x, transformComponent.Position.y, transformComponent.Position.z);

                    var characterComponent = EntityLayer.GetComponent<Character>(player.Entity);
                    if (characterComponent != null)
                    {
                        // The join callback runs only when the entity has a Character component
                        // and a handler is registered on OnPlayerJoin.
                        if (NetworkProcessor.OnPlayerJoin != null)
                        {
                            NetworkProcessor.OnPlayerJoin(player, characterComponent);
                        }
                    }

                    var movementComponent = EntityLayer.GetComponent<Movement>(player.Entity);

                    // Both components are flagged for sync, and the entity's network state is then
                    // flushed in one call.
                    transformComponent.ForceNetworkSync = true;
                    movementComponent.ForceNetworkSync = true;

                    EntityLayer.NetworkFlush(player.Entity);

                    validClient = true;                    
                }
                else
                {
                    var remoteAdmin = client as RemoteServerAdmin;
                    if (remoteAdmin != null)
                    {
                        // An admin is marked ready, then receives the settings bundle followed by
                        // the list of connected clients.
                        remoteAdmin.Ready = true;
                        SendServerSettings(remoteAdmin);
                        SendClientList(remoteAdmin);
                        validClient = true;
                    }
                }
            }

            if (!validClient)
            {
                Logger.LogWarning("Ready failed for client: " + message.SenderConnection.RemoteEndPoint.Address);
            }
        }

        /// <summary>
        /// Sends an admin between two and five messages, in this order: the full settings; the
        /// current Time, when an entity with that component exists; the Weather component and its
        /// weather-system patterns, when a Weather entity exists; and the ban list. The settings
        /// fields follow a fixed order that the admin client must read back identically.
        /// </summary>
        private void SendServerSettings(RemoteServerAdmin admin)
        {
            OutgoingMessage outgoing = NetworkProcessor.CreateMessage(
                NetDeliveryMethod.ReliableOrdered,
                SequenceChannels.Authentication,
                OutgoingMessage.RecipientTargets.Custom,
                OutgoingMessage.ExclusionTargets.None,
                MessageHeaders.ServerSettings
            );

            var settings = NetworkProcessor.Settings;

            outgoing.Message.Write(settings.ServerName);
            outgoing.Message.Write(settings.MaxThreads);
            outgoing.Message.Write(settings.FriendlySeed);
            outgoing.Message.Write(settings.Port);
            outgoing.Message.Write(settings.Password);
            outgoing.Message.Write(settings.PublishToServerList);
            outgoing.Message.Write(settings.MaxClients);
            outgoing.Message.Write((byte)settings.Type);
            outgoing.Message.Write(settings.RealmId);
            outgoing.Message.Write(settings.WhiteListEnabled);
            outgoing.Message.Write(settings.ServerMOTD);
            outgoing.Message.Write(settings.GlobalChatEnabled);
            outgoing.Message.Write(settings.MaxCharactersPerAccount);
            outgoing.Message.Write(settings.AnnounceLogins);
            outgoing.Message.Write(settings.CurrentWeather);
            outgoing.Message.Write(settings.DayLengthInMinutes);
            outgoing.Message.Write(settings.SpawnBlock.x);
            outgoing.Message.Write(settings.SpawnBlock.y);
            outgoing.Message.Write(settings.SpawnBlock.z);
            outgoing.Message.Write(settings.RemoteAdminPassword);
            outgoing.Message.Write(settings.Version);
            // Each collection goes out as its Count followed by its entries. For example, two
            // announcements write 2, then an interval and a message twice.
            outgoing.Message.Write(settings.Announcements.Count);
            foreach (var announcement in settings.Announcements)
            {
                outgoing.Message.Write(announcement.Interval);
                outgoing.Message.Write(announcement.Message);
            }
            outgoing.Message.Write(settings.WhiteList.Count);
            foreach (var item in settings.WhiteList)
            {
                outgoing.Message.Write(item);
            }
            outgoing.Message.Write(settings.Admins.Count);
            foreach (var item in settings.Admins)
            {
                outgoing.Message.Write(item.AccountName);
                outgoing.Message.Write((byte)item.Role);
            }
            outgoing.Message.Write(settings.ScriptsList.Count);
            foreach (var item in settings.ScriptsList)
            {
                outgoing.Message.Write(item);
            }

            outgoing.CustomRecipients.Add(admin);
            NetworkProcessor.SendMessage(outgoing);

            // Send Current Game Time
            var timeEntity = EntityLayer.GetEntities(Aspect.One(typeof(Time))).FirstOrDefault();    // Get the Time entity
            // Time and weather come from the first entity carrying that component. When none
            // exists, that message is skipped.
            if (timeEntity != null)
            {
                var timeComponent = timeEntity.GetComponent<Time>();
                if (timeComponent != null)
                {
                    outgoing = NetworkProcessor.CreateMessage(
                        NetDeliveryMethod.ReliableOrdered,
                        SequenceChannels.Admin,
                        OutgoingMessage.RecipientTargets.Custom,
                        OutgoingMessage.ExclusionTargets.None,
                        MessageHeaders.ComponentTime
                    );
                    
                    outgoing.Message.Write(ulong.MaxValue); // We send max entity id so client will know this is an update, and not spawn a new entity.
                    outgoing.Message.Write(false);          // Do not animate between time states. (set time right away)

                    outgoing.Message.Write(timeComponent.FreezeTime);
                    outgoing.Message.Write(timeComponent.DayLengthInMinutes);
                    // The year is narrowed to ushort, and the remaining date parts use ranged
                    // integers.
                    outgoing.Message.Write((ushort)timeComponent.Date.Year);
                    // WriteRangedInteger packs a value into only the bits its range needs; for
                    // example, 0 to 60 takes 6 bits and 0 to 12 takes 4. The reader must use the
                    // same bounds for each field.
                    outgoing.Message.WriteRangedInteger(0, 12, timeComponent.Date.Month);
                    outgoing.Message.WriteRangedInteger(0, 31, timeComponent.Date.Day);
                    outgoing.Message.WriteRangedInteger(0, 24, timeComponent.Date.Hour);
                    outgoing.Message.WriteRangedInteger(0, 60, timeComponent.Date.Minute);
                    outgoing.Message.WriteRangedInteger(0, 60, timeComponent.Date.Second);

                    outgoing.CustomRecipients.Add(admin);
                    NetworkProcessor.SendMessage(outgoing);
                }
            }

            // Send Current Game Weather
            var weatherEntity = EntityLayer.GetEntities(Aspect.One(typeof(Weather))).FirstOrDefault();   // Get the Weather entity
            if (weatherEntity != null)
            {
                var weatherComponent = weatherEntity.GetComponent<Weather>();
                if (weatherComponent != null)
                {
                    outgoing = NetworkProcessor.CreateMessage(
                        NetDeliveryMethod.ReliableOrdered,
                        SequenceChannels.Weather,
                        OutgoingMessage.RecipientTargets.Custom,
                        OutgoingMessage.ExclusionTargets.None,
                        MessageHeaders.ComponentWeather
                    );

                    outgoing.Message.Write(ulong.MaxValue); // We send max entity id so client will know this is an update, and not spawn a new entity.
                    outgoing.Message.Write(false);          // Do not animate between weather states. (set weather right away)                

                    // The start and target states each go out as a weather-type byte then a
                    // cloud-type byte. They are followed by the start time and the transition-end
                    // time, neither with a year.
                    outgoing.Message.Write((byte)weatherComponent.StartState.WeatherType);
                    outgoing.Message.Write((byte)weatherComponent.StartState.CloudType);
                    outgoing.Message.Write((byte)weatherComponent.TargetState.WeatherType);
                    outgoing.Message.Write((byte)weatherComponent.TargetState.CloudType);

                    // Uses the same ranged encoding as the Time message; the weather reader must
                    // use exactly these bounds.
                    outgoing.Message.WriteRangedInteger(0, 12, weatherComponent.StartTime.Month);
                    outgoing.Message.WriteRangedInteger(0, 30, weatherComponent.StartTime.Day);
                    outgoing.Message.WriteRangedInteger(0, 24, weatherComponent.StartTime.Hour);
                    outgoing.Message.WriteRangedInteger(0, 60, weatherComponent.StartTime.Minute);
                    outgoing.Message.WriteRangedInteger(0, 60, weatherComponent.StartTime.Second);

                    outgoing.Message.WriteRangedInteger(0, 12, weatherComponent.TransitionEndTime.Month);
                    outgoing.Message.WriteRangedInteger(0, 30, weatherComponent.TransitionEndTime.Day);
                    outgoing.Message.WriteRangedInteger(0, 24, weatherComponent.TransitionEndTime.Hour);
                    outgoing.Message.WriteRangedInteger(0, 60, weatherComponent.TransitionEndTime.Minute);
                    outgoing.Message.WriteRangedInteger(0, 60, weatherComponent.TransitionEndTime.Second);

                    outgoing.CustomRecipients.Add(admin);
                    NetworkProcessor.SendMessage(outgoing);

                    outgoing = NetworkProcessor.CreateMessage(
                         NetDeliveryMethod.ReliableOrdered,
                         SequenceChannels.Weather,
                         OutgoingMessage.RecipientTargets.Custom,
                         OutgoingMessage.ExclusionTargets.None,
                         MessageHeaders.WeatherSystem
                     );

                    // Each pattern writes its clear-weather system, then its region type and year
                    // length as uint, then a count and every system in the pattern, all in the
                    // per-system layout.
                    var patterns = weatherComponent.Patterns;
                    outgoing.Message.Write(patterns.Count);
                    foreach (var pattern in patterns)
                    {
                        WriteWeatherSystemToMessage(outgoing, pattern.ClearWeather);

                        outgoing.Message.Write((uint)pattern.Region.Type);
                        outgoing.Message.Write((uint)pattern.Region.LengthOfYear);
                        outgoing.Message.Write(pattern.Systems.Count);
                        foreach (var system in pattern.Systems)
                        {
                            WriteWeatherSystemToMessage(outgoing, system);
                        }
                    }

                    outgoing.CustomRecipients.Add(admin);
                    NetworkProcessor.SendMessage(outgoing, true);
                }
            }

            outgoing = NetworkProcessor.CreateMessage(
                NetDeliveryMethod.ReliableOrdered,
                SequenceChannels.Admin,
                OutgoingMessage.RecipientTargets.Custom,
                OutgoingMessage.ExclusionTargets.None,
                MessageHeaders.Bans
            );

            outgoing.Message.Write(NetworkProcessor.Settings.Bans.Count);
            foreach (var ban in NetworkProcessor.Settings.Bans)
            {
                outgoing.Message.Write(ban.Reason);
                outgoing.Message.Write(ban.Username);
                // Each ban entry ends with a constant true Boolean after its reason and username.
                outgoing.Message.Write(true);
            }

            outgoing.CustomRecipients.Add(admin);
            NetworkProcessor.SendMessage(outgoing, true);
        }

        /// <summary>
        /// Per-system layout: the name, the probability, the season array's Length with each season
        /// as uint, then the pattern count with each state's cloud type and weather type as uint.
        /// Here cloud type comes before weather type, the reverse of the weather component message.
        /// </summary>
        private void WriteWeatherSystemToMessage(OutgoingMessage weatherSystemMessage, WeatherSystem weatherSystem)
        {
            weatherSystemMessage.Message.Write(weatherSystem.Name);
            weatherSystemMessage.Message.Write(weatherSystem.Probability);
            weatherSystemMessage.Message.Write(weatherSystem.RestrictedToSeason.Length);
            foreach (WeatherSeason season in weatherSystem.RestrictedToSeason)
            {
                weatherSystemMessage.Message.Write((uint)season);
            }
            weatherSystemMessage.Message.Write(weatherSystem.WeatherPatterns.Count);
            foreach (var weatherState in weatherSystem.WeatherPatterns)
            {
                weatherSystemMessage.Message.Write((uint)weatherState.CloudType);
                weatherSystemMessage.Message.Write((uint)weatherState.WeatherType);
            }
        }

        #endregion
        
        /// <summary>
        /// Lists every connection whose tag is an INetworkClient, whatever its ready state, after a
        /// UInt16 count. A player entry starts with type byte 2 and an admin entry with type byte
        /// 1. A player without a Character component is sent with an empty name.
        /// </summary>
        private void SendClientList(RemoteServerAdmin remoteadmin)
        {
            var message = NetworkProcessor.CreateMessage(
                NetDeliveryMethod.ReliableOrdered,
                SequenceChannels.Authentication,
                OutgoingMessage.RecipientTargets.Custom,
                OutgoingMessage.ExclusionTargets.None,
                MessageHeaders.ClientList
            );

            var readyClients = ((NetPeer)NetworkProcessor.Server).Connections.Select(s => s.Tag).OfType<INetworkClient>().ToList();

            message.Message.Write((UInt16)readyClients.Count);
            foreach (var client in readyClients)
            {
                var player = client as Player;
                if (player != null)
                {
                    var character = player.Entity.GetComponent<Character>();
                    string characterName = "";
                    if (character != null)
                    {
                        characterName = character.Name;
                    }

                    message.Message.Write((byte)2);
                    message.Message.Write(player.Entity.UniqueId);
                    message.Message.Write(player.Username);
                    message.Message.Write(player.IpAddress.ToString());
                    message.Message.Write(characterName);
                }
                else
                {                    
                    var remoteServerAdmin = client as RemoteServerAdmin;
                    if (remoteServerAdmin != null)
                    {
                        message.Message.Write((byte)1);
                        message.Message.Write(remoteServerAdmin.Entity.UniqueId);
                        message.Message.Write(remoteServerAdmin.Username);
                        message.Message.Write(remoteServerAdmin.IpAddress.ToString());
                    }
                }
            }

            Logger.Log(string.Format("Sending Client List ({0} client{1}) to {2} [{3}].",
               readyClients.Count, (readyClients.Count != 1) ? "s" : "", remoteadmin.Username, remoteadmin.IpAddress));

            message.CustomRecipients.Add(remoteadmin);
            NetworkProcessor.SendMessage(message);
        }

        /// <summary>
        /// Returns an empty list without touching storage when the username is null or empty.
        /// Otherwise it returns what PlayerDal.LoadAll gives for that account.
        /// </summary>
        private List<List<Component>> GetCharacterList(string username)
        {
            var characterList = new List<List<Component>>();

            if (!string.IsNullOrEmpty(username))
            {
                characterList = EntityLayer.PlayerDal.LoadAll(username);
            }

            return characterList;
        }
    }
}
