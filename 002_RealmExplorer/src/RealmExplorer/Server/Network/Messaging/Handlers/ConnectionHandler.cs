/*
 * Admits or rejects new network connections and tears down departing ones. Connected reads a hail
 * message holding a session id and then a password. The password either routes the connection to
 * the remote-admin path, or on to session verification, a ban check and creation of a player
 * entity. Each accepted client is stored in the connection's Tag, which Disconnected,
 * SendClientConnectionUpdate and the chat handler later inspect to tell players from admins.
 * Connection changes are reported to connected admins and to the OnClientConnect and
 * OnClientDisconnect callbacks.
 */
namespace RealmExplorer.Server.Network.Messaging.Handlers
{
	using RealmExplorer.Network;
	using RealmExplorer.Rpg.Characters;
	using RealmExplorer.Server.Administration;
	using RealmExplorer.Server.Components;
	using RealmExplorer.Utilities;

	using Artemis;
	using Artemis.System;

	using Lidgren.Network;

	using DalroTra.Public;

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Net;



	/// <summary>
	/// The argument is the Player or RemoteServerAdmin stored in the connection Tag.
	/// </summary>
	public delegate void OnPlayerConnectionChange(INetworkClient client);

	public class ConnectionHandler
	{
		public OnPlayerConnectionChange OnClientConnect { get; set; }
		public OnPlayerConnectionChange OnClientDisconnect { get; set; }

		protected INetworkProcessor NetworkProcessor { get; set; }
		protected IEntityLayer EntityLayer { get; set; }


		public ConnectionHandler(INetworkProcessor networkProcessor, IEntityLayer entityLayer)
		{
			NetworkProcessor = networkProcessor;
			EntityLayer = entityLayer;
		}


		/// <summary>
		/// Each rejection logs, calls SendDisconnect and stops, and any unexpected exception ends
		/// in a disconnect with reason Unknown.
		/// </summary>
		public void Connected(NetConnection c)
		{
			try
			{
				// Greater-than against the live connection count: with MaxClients 10, a count of
				// 11 is rejected and 10 is accepted.
				if(NetworkProcessor.Server.Connections.Count > NetworkProcessor.Settings.MaxClients)
				{
					Logger.Log("Rejected connection from [{0}] -- Server Full.", c.RemoteEndPoint.Address);
					NetworkProcessor.SendDisconnect(c, DisconnectReason.ServerFull);
					return;
				}
				
				NetIncomingMessage msg = c.RemoteHailMessage;
				if(msg != null)
				{
					// The session id string must parse as a Guid, or the connection is dropped
					// before the password is read.
					Guid sessionId;
					string sessionIdStr = "";
					try
					{
						sessionIdStr = msg.ReadString();
						sessionId = new Guid(sessionIdStr);
					}
					catch
					{
						Logger.Log("Rejected connection from [{0}] -- Unable to parse SessionId: '{1}'.", c.RemoteEndPoint.Address, sessionIdStr ?? "");
						NetworkProcessor.SendDisconnect(c, DisconnectReason.HailMessageRead);
						return;
					}

					bool isAdmin = false;
					try
					{
						//Password check
						var password = msg.ReadString();
						// Both the sent password and the configured admin password must be
						// non-empty and equal, so an empty admin password setting disables admin
						// login.
						isAdmin = !string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(NetworkProcessor.Settings.RemoteAdminPassword) && password == NetworkProcessor.Settings.RemoteAdminPassword;

						//Try Regular Password Unless NotServer
						if (!isAdmin)
						{
							// A non-admin is checked only in single-player mode, where the
							// password must equal this machine's host name, or when a server
							// password is set; otherwise any password passes.
							if (NetworkProcessor.Settings.Type == Server.Administration.ServerType.SinglePlayer || !string.IsNullOrEmpty(NetworkProcessor.Settings.Password))
							{
								bool passwordAccepted;
								if (NetworkProcessor.Settings.Type == ServerType.SinglePlayer)
									passwordAccepted = password == Dns.GetHostName();
								else
									passwordAccepted = password == NetworkProcessor.Settings.Password;

								if (!passwordAccepted)
								{
									Logger.Log("Rejected connection from [{0}] -- Invalid Password.", c.RemoteEndPoint.Address);
									NetworkProcessor.SendDisconnect(c, DisconnectReason.InvalidPassword);
									return;
								}
							}
						}


					}
					catch (Exception)
					{
						Logger.Log("Rejected connection from [{0}] -- Unable to read password.", c.RemoteEndPoint.Address);
						NetworkProcessor.SendDisconnect(c, DisconnectReason.HailMessageRead);
						return;
					}

					if (isAdmin)
					{
						AdminConnected(c);
						return;
					}

					Logger.Log("Verifying session for SessionId '{0}'.", sessionId);
					var service = NetworkProcessor.Factory.CreateChannel();
					// The username returned by the session service drives both the ban lookup and
					// the new Player.
					var response = NetworkProcessor.VerifySession(service, sessionId);
					
					

					// A ban on the username wins even when the session is verified.
					if(NetworkProcessor.Settings.Bans.Any(b => b.Username == response.Username))
					{
						var ban = NetworkProcessor.Settings.Bans.FirstOrDefault(b => b.Username == response.Username);
						if(ban != null)
						{
							Logger.Log("Kicking Banned Player '{0}' - {1}.", response.Username, "Banned: " + ban.Reason);
							NetworkProcessor.SendDisconnect(c, DisconnectReason.Banned);
						}
					}
					else if (response.Verified)
					{
						var newPlayerEntity = NetworkProcessor.EntityLayer.CreateEntity();
						var newPlayer = new Player()
						{
							SessionId = sessionId,
							Username = response.Username,
							Connection = c,
							Server = EntityLayer as GameServer
						};
						// The Player becomes a component of a fresh entity, whose UniqueId the
						// client receives in the hello message, and it is then put in the Tag so
						// Disconnected can find it.
						NetworkProcessor.EntityLayer.AddComponent(newPlayerEntity, newPlayer);

						//Add player to tag
						c.Tag = newPlayer;

						Logger.Log("Client [{0}][{1}] connected.", newPlayer.Username, newPlayer.IpAddress);

						if (OnClientConnect != null)
							OnClientConnect(newPlayer);

						//Send Unique Id Message
						OutgoingMessage m = NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered, 1, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.Hello);
						// Hello payload order: entity UniqueId, the compressed definitions length,
						// padding to a byte boundary, then the compressed customization definition
						// bytes.
						m.Message.Write(newPlayerEntity.UniqueId);
						m.Message.Write(CharacterCustomizationDefinitions.CompressedDefinitionsLength);
						m.Message.WritePadBits();
						m.Message.Write(CharacterCustomizationDefinitions.CompressedDefinitions);
						m.CustomRecipients.Add(newPlayer);
						NetworkProcessor.SendMessage(m, false);
						
						// Admins are told last, after the Tag is set, because
						// SendClientConnectionUpdate reads the player from the Tag.
						SendClientConnectionUpdate(c, true);
					}
					else
					{
						Logger.Log("Kicking Player '{0}' - {1}.", response.Username, response.KickReason);
						NetworkProcessor.SendDisconnect(c, DisconnectReason.HailMessageRead);
					}
				}
				else
				{
					Logger.Log("Rejected connection from [{0}] -- No Hail Message.", c.RemoteEndPoint.Address);
					NetworkProcessor.SendDisconnect(c, DisconnectReason.HailMessageMissing);
				}


			}
			catch (Exception ex)
			{
				Logger.Log("Error Receiving Connection from [{0}]! -- '{1}'.", c.RemoteEndPoint.Address, ex.Message);
				NetworkProcessor.SendDisconnect(c, DisconnectReason.Unknown);
			}
		}

		public void Disconnected(NetConnection c)
		{
			// With no Tag there is no player or admin to clean up, so only the address is logged.
			if (c.Tag == null)
			{
				Logger.Log("Client [{0}] disconnected.", c.RemoteEndPoint.Address);
				return;
			}

			bool isAdmin = !(c.Tag as RemoteServerAdmin == null);
			if (isAdmin)
			{
				AdminDisconncted(c);
				return;
			}

			var player = c.Tag as Player;
			// A Tag that is neither admin nor Player ends here, though it still stops a
			// single-player server.
			if (player == null)
			{
				if (NetworkProcessor.Settings.Type == Server.Administration.ServerType.SinglePlayer)
				{
					//We are in single player mode, shut down the server when the player leaves.
					NetworkProcessor.Stop();
				}

				return;
			}

			if(OnClientDisconnect != null)
				OnClientDisconnect(player);

			//So we can successfully process player left
			var character = player.Entity.GetComponent<Character>();
			if (character != null)
			{
				// OnPlayerLeave runs only for players with a Character component, and before the
				// player data is unloaded.
				if(NetworkProcessor.OnPlayerLeave != null)
					NetworkProcessor.OnPlayerLeave(player, character);
			}

			// Admins are notified before unloading, while the Tag still holds the Player whose id
			// and name go into the update.
			SendClientConnectionUpdate(c, false);
			
			EntityLayer.PlayerDal.Unload(player.Entity);
			Logger.Log("Client [{0}][{1}] disconnected.", player.Username ?? "", player.IpAddress);

			if (NetworkProcessor.Settings.Type == Server.Administration.ServerType.SinglePlayer)
			{
				//We are in single player mode, shut down the server when the player leaves.
				NetworkProcessor.Stop();
			}
		}

		/// <summary>
		/// Sends admins a record of the header byte, the connected flag, a kind byte (2 player, 1
		/// admin), then unique id, username and IP text. Nothing is sent when no admin is
		/// connected, and failures are only logged, so they do not abort a connect or disconnect.
		/// </summary>
		private void SendClientConnectionUpdate(NetConnection c, bool connected)
		{
			try
			{
				var admins = NetworkProcessor.Server.Connections.Select(s => s.Tag).OfType<RemoteServerAdmin>().OfType<INetworkClient>().ToList();
				if (admins.Count == 0)
					return;

				var msg = NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered, 1, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None);
				// The body is replaced with a fresh server message, so the header byte is written
				// by hand below.
				msg.Message = NetworkProcessor.Server.CreateMessage();
				msg.Message.Write((byte)RpgMessageName.ClientConection);
				msg.Message.Write(connected);

				var player = c.Tag as Player;
				if(player != null)
				{
					msg.Message.Write((byte)2); // Player
					msg.Message.Write(player.Entity.UniqueId);
					msg.Message.Write(player.Username);
					msg.Message.Write(player.IpAddress.ToString());
				}

				var admin = c.Tag as RemoteServerAdmin;
				if (admin != null)
				{
					msg.Message.Write((byte)1); // Admin
					msg.Message.Write(admin.Entity.UniqueId);
					msg.Message.Write(admin.Username);
					msg.Message.Write(admin.IpAddress.ToString());
				}

				msg.CustomRecipients.AddRange(admins);
				NetworkProcessor.SendMessage(msg, true);
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
			}
		}



		#region Admin Stuff

		/// <summary>
		/// Follows the player disconnect steps, but deletes the admin's entity instead of unloading
		/// player data.
		/// </summary>
		private void AdminDisconncted(NetConnection c)
		{
			var admin = c.Tag as RemoteServerAdmin;
			if (admin != null)
			{
				if (OnClientDisconnect != null)
					OnClientDisconnect(admin);

				SendClientConnectionUpdate(c, false);

				NetworkProcessor.EntityLayer.DeleteEntity(admin.Entity);
				Logger.Log("Admin Client [{0}][{1}] disconnected.", admin.Username ?? "", admin.IpAddress);
			}
		}

		/// <summary>
		/// Registers a password-authenticated admin as a RemoteServerAdmin component on a new
		/// entity, tags the connection, and sends a hello carrying only the role byte.
		/// </summary>
		private void AdminConnected(NetConnection c)
		{
			
			//Tell all other admins of the new connection
			var admins = NetworkProcessor.Server.Connections.Where(con => !Equals(con.RemoteEndPoint.Address, c.RemoteEndPoint.Address)).Select(s => s.Tag).OfType<RemoteServerAdmin>().OfType<INetworkClient>().ToList();
			
			// Only admins from a different IP address count: two such admins give "Admin #3", and
			// none gives plain "Admin".
			int adminNumber = admins.Count;
			string adminNumberPostfix = "";
			if(adminNumber > 0)
			{
				adminNumberPostfix = " #" + (adminNumber + 1);
			}

			var newAdminEntity = NetworkProcessor.EntityLayer.CreateEntity();
			var newAdmin = new RemoteServerAdmin()
			{
				Connection = c,
				AdminRole = ServerAdminRole.Admin, //All Admins use connection password so they must be full admins
				Username = "Admin" + adminNumberPostfix,
			};
			NetworkProcessor.EntityLayer.AddComponent(newAdminEntity, newAdmin);

			c.Tag = newAdmin;

			Logger.Log("Admin [{0}][{1}] connected.", newAdmin.Username, newAdmin.IpAddress);

			if(OnClientConnect != null)
				OnClientConnect(newAdmin);

			OutgoingMessage m = NetworkProcessor.CreateMessage(NetDeliveryMethod.ReliableOrdered, 1, OutgoingMessage.RecipientTargets.Custom, OutgoingMessage.ExclusionTargets.None, MessageHeaders.Hello);
			m.Message.Write((byte)newAdmin.AdminRole);
			m.CustomRecipients.Add(newAdmin);
			NetworkProcessor.SendMessage(m, false);

			SendClientConnectionUpdate(c, true);

		}

		#endregion
	}
}
