/*
 * Tests the admin console's link against a realm server started in this process. Each test builds
 * an AdminLink from a realm id and, optionally, a callback that edits the server settings. It then
 * calls Connect, and either waits for event arguments of a given type with Wait or inspects those
 * already delivered with Received. The first test covers a rejected password followed by a
 * successful retry. The second test moves the realm clock and weather through link.Client and
 * picks out reported weather states by their start state, target state and start time.
 */
using System;
using System.Collections.Generic;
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
      // The first argument is the realm id, as the RealmId assertion below shows; the callback
      // fills in the settings that the link must later report back unchanged.
      using (AdminLink link = new AdminLink(91001, s =>
      {
        s.ServerName = "Admin Test Realm";
        s.WhiteList.Add("friend");
        s.Announcements.Add(new Announcement { Interval = 5, Message = "welcome" });
        s.Admins.Add(new GameAdmin { AccountName = "boss", Role = ServerAdminRole.Moderator });
      }))
      {
        link.Connect("wrong");
        // The disconnect code arrives as a string, so the enum's integer value is converted to
        // text before it is compared.
        Assert.Equal(((int)DisconnectReason.InvalidPassword).ToString(), link.Wait<RemoteAdminClientDisconnectEventArgs>().DisconnectCode);
        // The rejected attempt must not have delivered any settings before the disconnect.
        Assert.Empty(link.Received<ServerSettingsEventArgs>());

        // The same link connects again, this time without passing a password.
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

        // Single() also checks that the list holds exactly one client, the link itself, which is
        // listed as a Server-type client named Admin.
        RemoteClient self = link.Wait<ClientListEventArgs>().Clients.Single();
        Assert.Equal(ClientType.Server, self.ClientType);
        Assert.Equal("Admin", self.Username);
        Assert.True(self.Connected);
      }
    }

    [Fact]
    public void WeatherPatternsComeOnTheConnectingContextAndSetWeatherStartsTheNamedSystemsStatesAtTheRealmsTime()
    {
      using (AdminLink link = new AdminLink(91003))
      {
        // The context must be current while Connect runs; the test later reads the weather
        // patterns only after running what was posted to it.
        QueueContext context = new QueueContext();
        SynchronizationContext before = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(context);
        try
        {
          link.Connect();
        }
        finally
        {
          // Restored in finally, so the test thread never keeps the queueing context, even if
          // Connect throws.
          SynchronizationContext.SetSynchronizationContext(before);
        }

        link.Wait<WeatherStateEventArgs>();
        // A weather state can arrive directly, but the patterns stay in the context's queue until
        // RunPosted runs them.
        Assert.Empty(link.Received<WeatherPatternsEventArgs>());
        // Until polls the lambda until it returns a non-null result; "weather patterns" is the
        // description it is given. Each poll first runs the posted callbacks and then looks for
        // the Storm system in the last pattern.
        WeatherSystem system = AdminLink.Until(() =>
        {
          context.RunPosted();
          WeatherPatternsEventArgs patterns = link.Received<WeatherPatternsEventArgs>().FirstOrDefault();
          return patterns == null ? null : patterns.Patterns.Last().Systems.Single(s => s.Name == "Storm");
        }, "weather patterns");
        link.Client.SetTime(12, 0, 0, 2000, 6, 1, true, 60f);
        // The realm's own system, drawn at its start, takes its next state at the new time.
        WeatherStateEventArgs drawn = link.Wait<WeatherStateEventArgs>(w => w.StartTime == new DateTime(4, 6, 1, 12, 0, 0));

        // The weather is chosen by the system's name only.
        link.Client.SetWeather(system.Name);

        // Storm's 12 states take 2 hours each: 80 minutes of transition, then 40 static.
        Func<WeatherState, WeatherState, int, WeatherStateEventArgs> step = (from, to, hour) => link.Wait<WeatherStateEventArgs>(w => w != drawn &&
          w.StartState.ToString() == from.ToString() && w.TargetState.ToString() == to.ToString() && w.StartTime == new DateTime(4, 6, 1, hour, 0, 0));
        // The first step runs from 12:00 to 13:20, which is the 80 minutes of transition; the 40
        // static minutes then complete its 2-hour slot.
        Assert.Equal(new DateTime(4, 6, 1, 13, 20, 0), step(WeatherState.FewClouds, system.WeatherPatterns[0], 12).EndTime);
        link.Client.SetTime(14, 0, 0, 2000, 6, 1, true, 60f);
        // Moving the clock to 14:00, one 2-hour slot later, brings the next state, which runs from
        // pattern 0 to pattern 1.
        step(system.WeatherPatterns[0], system.WeatherPatterns[1], 14);

        // States starting on a 31st and on 29 February reach the link (its times are in year 4).
        link.Client.SetTime(12, 0, 0, 2020, 1, 31, true, 60f);
        // A start on January 31 carries over unchanged into year 4.
        link.Wait<WeatherStateEventArgs>(w => w.StartTime == new DateTime(4, 1, 31, 12, 0, 0));
        link.Client.SetTime(12, 0, 0, 2024, 2, 29, true, 60f);
        // Year 4 is a leap year in DateTime, so 29 February remains a valid start there.
        link.Wait<WeatherStateEventArgs>(w => w.StartTime == new DateTime(4, 2, 29, 12, 0, 0));
        // Set back before the state's start, the clock starts the weather from the new time.
        link.Client.SetTime(12, 0, 0, 2024, 2, 1, true, 60f);
        // 1 February is earlier than the 29 February start that was just reported.
        link.Wait<WeatherStateEventArgs>(w => w.StartTime == new DateTime(4, 2, 1, 12, 0, 0));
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
          // The callback and its state are wrapped together, so RunPosted needs nothing else to
          // invoke them.
          posted.Enqueue(() => callback(state));
        }
      }

      /// <summary>
      /// Runs each queued callback in the order it was posted, including any callback posted while
      /// the queue is being drained, and returns once the queue is empty.
      /// </summary>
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
          // The callback runs outside the lock, so other threads can keep posting while it
          // executes.
          next();
        }
      }
    }
  }
}
