/*
 * Turns an incoming chat packet into a chat command. The text is HTML-encoded, and plain text
 * becomes a /talk command. The speaker's name, entity and unique id come from the admin or player
 * attached to the connection, and the result is handed to the network processor.
 */
namespace RealmExplorer.Server.Network.Messaging.Handlers
{
	using RealmExplorer.Server.Components;
	using RealmExplorer.Server.Data;
	using RealmExplorer.Utilities;

	using Artemis;

	using Lidgren.Network;

	using System;
	using System.Collections.Generic;
	using System.Web;


	public class ChatHandler : MessageHandler
	{
		private readonly Dictionary<string, Action<ChatCommandData>> _chatCommands = new Dictionary<string, Action<ChatCommandData>>();


		public ChatHandler(INetworkProcessor networkProcessor, IEntityLayer entityLayer, ITerrainLayer terrainLayer) : base(networkProcessor, entityLayer, terrainLayer)
		{
		}


		[RealmExplorer.Network.MessageHandler((byte)RpgMessageName.Chat, "Chat")]
		public void Chat(NetIncomingMessage message)
		{
			// Encoding runs before the prefix check, and HTML encoding leaves a leading slash or
			// dot unchanged.
			var text = HttpUtility.HtmlEncode(message.ReadString());
			if (string.IsNullOrEmpty(text))
				return;

			var client = message.SenderConnection.Tag as INetworkClient;
			if (client == null)
				return;

			// Example: "hello" becomes "/talk hello", while "/w Bob hi" passes on as typed.
			if (!text.StartsWith("/") && !text.StartsWith("."))
				text = "/talk " + text;

			string name = "";
			ulong speakerUniqueId = 0;
			Entity entity = null;
			if(client is RemoteServerAdmin)
			{
				var admin = client as RemoteServerAdmin;
				name = admin.Username;
				entity = admin.Entity;
				speakerUniqueId = admin.Entity.UniqueId;
			} else if(client is Player)
			{
				var player = client as Player;
				var character = player.Entity.GetComponent<Character>();
				if (character == null)
					return;

				name = character.Name;
				entity = player.Entity;
				speakerUniqueId = player.Entity.UniqueId;
			}

			// Entity stays null for any other kind of client, so that chat is logged as an error
			// and dropped.
			if (entity != null)
			{
				var data = new ChatCommandData(client, text, name, speakerUniqueId, entity);
				NetworkProcessor.ProcessChat(data);
			}
			else
				Logger.LogError("ChatHandler: Unable to lookup speaker name or speaker unique Id");
		}
	}
}
