using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Server.Components;
using RealmExplorer.Tests.Server;

namespace RealmExplorer.Tests.ServerAPI
{
  /// <summary>
  /// A realm server started in this process (single-player, so that a game client can log in
  /// without the account service) and a RemoteAdminClient whose events are recorded.
  /// </summary>
  internal sealed class AdminLink : IDisposable
  {
    public const string AdminPassword = "admin secret";

    private readonly List<EventArgs> received = new List<EventArgs>();

    public AdminLink(int realmId, Action<Settings> configure = null)
    {
      Settings settings = ServerTestRealm.NewRealm(realmId);
      settings.Type = ServerType.SinglePlayer;
      settings.RemoteAdminPassword = AdminPassword;
      if (configure != null)
      {
        configure(settings);
      }
      Server = ServerTestRealm.Start(settings);

      Client = new RemoteAdminClient();
      Client.OnChat += Record;
      Client.OnRemoteAdminClientDisconnect += Record;
      Client.OnClientCharacterSelection += Record;
      Client.OnClientConnection += Record;
      Client.OnClientList += Record;
      Client.OnServerSettings += Record;
      Client.OnTimeUpdated += Record;
      Client.OnWeatherUpdated += Record;
      Client.OnWeatherPatterns += Record;
      Client.OnBan += Record;
    }

    public GameServer Server { get; private set; }

    public RemoteAdminClient Client { get; private set; }

    public string BansFile
    {
      get { return Path.Combine(RealmDataManager.GetRealmFolder(Server.Settings.RealmId), "Bans.xml"); }
    }

    public void Connect(string password = AdminPassword)
    {
      Client.Connect("127.0.0.1", Server.Settings.Port, password);
    }

    /// <summary>
    /// The first recorded event of that kind matching the condition, waiting up to 15 s for it.
    /// </summary>
    public T Wait<T>(Func<T, bool> match = null) where T : EventArgs
    {
      return Until(() => Received<T>().FirstOrDefault(e => match == null || match(e)), typeof(T).Name);
    }

    public List<T> Received<T>()
    {
      lock (received)
      {
        return received.OfType<T>().ToList();
      }
    }

    public static T Until<T>(Func<T> poll, string what) where T : class
    {
      DateTime end = DateTime.UtcNow.AddSeconds(15);
      for (T found = poll(); ; found = poll())
      {
        if (found != null)
        {
          return found;
        }
        if (DateTime.UtcNow > end)
        {
          throw new TimeoutException("No " + what + " within 15 s.");
        }
        Thread.Sleep(50);
      }
    }

    /// <summary>
    /// Logs a game client in with a stored character (user "singleplayer", as the single-player
    /// server names every player) and selects it; returns once the admin has seen the selection.
    /// The realm is made multi-player after the login, so that the player leaving does not end
    /// the server.
    /// </summary>
    public GamePlayer JoinPlayer(string characterName)
    {
      Artemis.Entity stored = Server.CreateEntity();
      Server.AddComponent(stored, new Identity());
      Server.AddComponent(stored, new Character { Name = characterName });
      Server.AddComponent(stored, new Player { Username = "singleplayer" });
      Server.PlayerDal.Save(stored);
      Server.DeleteEntity(stored);

      GamePlayer player = new GamePlayer(Server.Settings.Port);
      player.WaitFor(MessageHeaders.Hello);
      Server.Settings.Type = ServerType.Internet;
      player.Send(MessageHeaders.SelectCharacter, 0);
      Wait<ClientCharacterSelectionEventArgs>();
      return player;
    }

    public void Dispose()
    {
      Client.Dispose();
      Server.Stop();
    }

    private void Record(object sender, EventArgs e)
    {
      lock (received)
      {
        received.Add(e);
      }
    }
  }

  /// <summary>
  /// A game client on the Lidgren link, keeping every data message the server sends it.
  /// </summary>
  internal sealed partial class GamePlayer : IDisposable
  {
    private readonly NetClient client = new NetClient(new NetPeerConfiguration("RealmExplorer"));
    private readonly List<KeyValuePair<byte, NetIncomingMessage>> messages = new List<KeyValuePair<byte, NetIncomingMessage>>();

    public GamePlayer(int port)
    {
      NetOutgoingMessage hail = client.CreateMessage();
      hail.Write(Guid.NewGuid().ToString());
      hail.Write(Dns.GetHostName());
      client.Connect("127.0.0.1", port, hail);
    }

    public void Send(MessageHeaders header, byte value)
    {
      NetOutgoingMessage message = client.CreateMessage();
      message.Write((byte)header);
      message.Write(value);
      client.SendMessage(message, NetDeliveryMethod.ReliableOrdered, SequenceChannels.Authentication);
    }

    /// <summary>
    /// The first message with that header, read past the header byte.
    /// </summary>
    public NetIncomingMessage WaitFor(MessageHeaders header)
    {
      return AdminLink.Until(() =>
      {
        for (NetIncomingMessage m = client.ReadMessage(); m != null; m = client.ReadMessage())
        {
          if (m.MessageType == NetIncomingMessageType.Data)
          {
            messages.Add(new KeyValuePair<byte, NetIncomingMessage>(m.ReadByte(), m));
          }
        }
        KeyValuePair<byte, NetIncomingMessage> found = messages.FirstOrDefault(m => m.Key == (byte)header);
        messages.Remove(found);
        return found.Value;
      }, "player message " + header);
    }

    public void Dispose()
    {
      client.Disconnect("bye");
    }
  }
}
