using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Weather;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Server.Components;
using Xunit;

namespace RealmExplorer.Tests.ServerAPI
{
  /// <summary>
  /// The admin console's link, against a realm server started in this process (which also loads
  /// the shared character customization definitions).
  /// </summary>
  [Collection("CharacterCustomizationDefinitions")]
  public class RemoteAdminClientTests
  {
    [Fact]
    public void WrongPasswordIsTurnedAwayThenTheSameClientGetsTheSettingsAndClientList()
    {
      using (AdminLink link = new AdminLink(91001, s =>
      {
        s.ServerName = "Admin Test Realm";
        s.WhiteList.Add("friend");
        s.Announcements.Add(new Announcement { Interval = 5, Message = "welcome" });
        s.Admins.Add(new GameAdmin { AccountName = "boss", Role = ServerAdminRole.Moderator });
      }))
      {
        link.Connect("wrong");
        Assert.Equal(((int)DisconnectReason.InvalidPassword).ToString(), link.Wait<RemoteAdminClientDisconnectEventArgs>().DisconnectCode);
        Assert.Empty(link.Received<ServerSettingsEventArgs>());

        link.Connect();
        Settings settings = link.Wait<ServerSettingsEventArgs>().Settings;
        Assert.Equal("Admin Test Realm", settings.ServerName);
        Assert.Equal(91001, settings.RealmId);
        Assert.Equal(link.Server.Settings.Port, settings.Port);
        Assert.Equal(ServerType.SinglePlayer, settings.Type);
        Assert.Equal(AdminLink.AdminPassword, settings.RemoteAdminPassword);
        Assert.Equal("friend", settings.WhiteList.Single());
        Assert.Equal("welcome", settings.Announcements.Single().Message);
        Assert.Equal(ServerAdminRole.Moderator, settings.Admins.Single().Role);
        Assert.Empty(settings.Bans);

        RemoteClient self = link.Wait<ClientListEventArgs>().Clients.Single();
        Assert.Equal(ClientType.Server, self.ClientType);
        Assert.Equal("Admin", self.Username);
        Assert.True(self.Connected);
      }
    }

    [Fact]
    public void SetTimeComesBackInTheNextTimeEventAndAnInvalidDateThrows()
    {
      using (AdminLink link = new AdminLink(91002))
      {
        link.Connect();
        link.Wait<ServerSettingsEventArgs>();

        Assert.Throws<ArgumentOutOfRangeException>(() => link.Client.SetTime(10, 0, 0, 1234, 2, 30, true, 30f));
        link.Client.SetTime(7, 8, 9, 1234, 5, 6, true, 30f);

        ServerTimeEventArgs time = link.Wait<ServerTimeEventArgs>(t => t.Time == new DateTime(1234, 5, 6, 7, 8, 9));
        Assert.True(time.TimeFrozen);
        Assert.Equal(30f, time.DayLengthInMinutes);
      }
    }

    [Fact]
    public void WeatherPatternsComeOnTheConnectingContextAndSetWeatherStartsTheNamedSystemsStatesAtTheRealmsTime()
    {
      using (AdminLink link = new AdminLink(91003))
      {
        QueueContext context = new QueueContext();
        SynchronizationContext before = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(context);
        try
        {
          link.Connect();
        }
        finally
        {
          SynchronizationContext.SetSynchronizationContext(before);
        }

        link.Wait<WeatherStateEventArgs>();
        Assert.Empty(link.Received<WeatherPatternsEventArgs>());
        WeatherSystem system = AdminLink.Until(() =>
        {
          context.RunPosted();
          WeatherPatternsEventArgs patterns = link.Received<WeatherPatternsEventArgs>().FirstOrDefault();
          return patterns == null ? null : patterns.Patterns.Last().Systems.Single(s => s.Name == "Storm");
        }, "weather patterns");
        link.Client.SetTime(12, 0, 0, 2000, 6, 1, true, 60f);
        link.Wait<ServerTimeEventArgs>(t => t.Time == new DateTime(2000, 6, 1, 12, 0, 0));

        link.Client.SetWeather(system.Name);

        // Storm's 12 states take 2 hours each: 80 minutes of transition, then 40 static.
        Func<WeatherState, WeatherState, int, WeatherStateEventArgs> step = (from, to, hour) => link.Wait<WeatherStateEventArgs>(w =>
          w.StartState.ToString() == from.ToString() && w.TargetState.ToString() == to.ToString() && w.StartTime == new DateTime(1, 6, 1, hour, 0, 0));
        Assert.Equal(new DateTime(1, 6, 1, 13, 20, 0), step(WeatherState.FewClouds, system.WeatherPatterns[0], 12).EndTime);
        link.Client.SetTime(14, 0, 0, 2000, 6, 1, true, 60f);
        step(system.WeatherPatterns[0], system.WeatherPatterns[1], 14);
      }
    }

    [Fact]
    public void PlayerJoinAndCharacterSelectionAreReportedAndAKickReachesThePlayer()
    {
      using (AdminLink link = new AdminLink(91004))
      {
        link.Connect();
        link.Wait<ClientListEventArgs>();

        using (GamePlayer player = link.JoinPlayer("Ayla"))
        {
          RemoteClient joined = link.Wait<ClientConnectionEventArgs>(e => e.Client.ClientType == ClientType.Player).Client;
          Assert.Equal("singleplayer", joined.Username);
          Assert.True(joined.Connected);
          RemoteClient selected = link.Wait<ClientCharacterSelectionEventArgs>().Client;
          Assert.Equal(joined.UniqueId, selected.UniqueId);
          Assert.Equal("Ayla", selected.CharacterName);

          link.Client.KickPlayer("singleplayer", "too loud");
          Assert.Equal("too loud", player.WaitFor(MessageHeaders.KickPlayer).ReadString());
        }
      }
    }

    [Fact]
    public void BanOfAPlayerComesBackIsSavedByForceSaveAndALiftRemovesIt()
    {
      using (AdminLink link = new AdminLink(91005))
      {
        link.Connect();
        link.Wait<ClientListEventArgs>();

        using (GamePlayer player = link.JoinPlayer("Bran"))
        {
          link.Client.BanPlayer("singleplayer", "griefing", true);
          Assert.Equal("griefing", player.WaitFor(MessageHeaders.BanPlayer).ReadString());
          Ban ban = link.Wait<BanEventArgs>(e => e.Banned).Ban;
          Assert.Equal("singleplayer", ban.Username);
          Assert.Equal("griefing", ban.Reason);

          link.Client.ForceSave();
          AdminLink.Until(() => File.Exists(link.BansFile) && File.ReadAllText(link.BansFile).Contains("griefing") ? link : null, "ban in Bans.xml");

          link.Client.BanPlayer("singleplayer", "served", false);
          Assert.Equal("singleplayer", link.Wait<BanEventArgs>(e => !e.Banned).Ban.Username);
          link.Client.ForceSave();
          AdminLink.Until(() => File.ReadAllText(link.BansFile).Contains("griefing") ? null : link, "ban lifted in Bans.xml");
        }
      }
    }

    [Fact]
    public void AnnouncementReachesAConnectedPlayerAndTheAdminAsServerChat()
    {
      using (AdminLink link = Players.PlayerRealm.Open(91006))
      {
        link.Connect();
        link.Wait<ClientListEventArgs>();

        using (GamePlayer player = Players.PlayerRealm.Enter(link, "Listener"))
        {
          link.Client.AdminAnnouncement("Restart at noon");

          Assert.Equal(ChatChannels.ServerForced, player.Hear(line => line.Text == "Restart at noon").Channel);
          ChatEventArgs chat = link.Wait<ChatEventArgs>();
          Assert.Equal("Restart at noon", chat.Message);
          Assert.Equal(ChatChannels.ServerForced, chat.Channel);
        }
      }
    }

    [Fact]
    public void SendStopEndsTheServerWithTheRealmSaved()
    {
      using (AdminLink link = new AdminLink(91007))
      {
        link.Connect();
        link.Wait<ServerSettingsEventArgs>();
        string settingsFile = Path.Combine(RealmDataManager.GetRealmFolder(91007), "Settings.xml");
        File.Delete(settingsFile);

        link.Client.SendStop();

        link.Wait<RemoteAdminClientDisconnectEventArgs>();
        AdminLink.Until(() => link.Server.ServerStopped ? link : null, "server stop");
        Assert.True(File.Exists(settingsFile));
      }
    }

    /// <summary>
    /// A synchronization context that keeps what is posted until the test runs it, like a UI
    /// thread's message queue.
    /// </summary>
    private sealed class QueueContext : SynchronizationContext
    {
      private readonly Queue<Action> posted = new Queue<Action>();

      public override void Post(SendOrPostCallback callback, object state)
      {
        lock (posted)
        {
          posted.Enqueue(() => callback(state));
        }
      }

      public void RunPosted()
      {
        while (true)
        {
          Action next;
          lock (posted)
          {
            if (posted.Count == 0)
            {
              return;
            }
            next = posted.Dequeue();
          }
          next();
        }
      }
    }
  }
}
