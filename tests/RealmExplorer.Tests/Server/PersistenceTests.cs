/*
 * Checks that realm state outlives a server restart: time, the freeze flag and weather are taken
 * from the Settings on a realm's first start and from its stored data after that, and a saved
 * realm's spawn block and bans read back unchanged. Each test starts from an empty realm folder
 * made by ServerTestRealm.NewRealm. The collection groups these tests with others that use the
 * static character customization definitions, which a started server loads, so they do not run in
 * parallel with them.
 */
using System;
using System.Linq;
using Artemis;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.Components;
using UnityEngine;
using Xunit;

namespace RealmExplorer.Tests.Server
{
  /// <summary>
  /// A started GameServer also loads the (shared, static) character customization definitions.
  /// </summary>
  [Collection("CharacterCustomizationDefinitions")]
  public class PersistenceTests
  {
    [Fact]
    public void RealmTimeAndWeatherComeFromTheSettingsOnceThenFromTheRealmStore()
    {
      Settings settings = ServerTestRealm.NewRealm(90002);
      DateTime date = new DateTime(1234, 5, 6, 7, 8, 9);
      settings.RealmTime = date;
      settings.FreezeTime = true;

      GameServer first = ServerTestRealm.Start(settings);
      first.Stop();

      // These new values must be ignored, since the realm already holds the first start's time and
      // flag.
      settings.RealmTime = new DateTime(2000, 1, 1);
      settings.FreezeTime = false;
      settings.Port = ServerTestRealm.FreePort();
      GameServer second = ServerTestRealm.Start(settings);
      try
      {
        // Single also fails if the second start added another Time entity beside the stored one.
        Time time = second.GetEntities(Aspect.All(typeof(Time))).Select(second.GetComponent<Time>).Single();
        Assert.Equal(date, time.Date);
        Assert.True(time.FreezeTime);
        Weather weather = second.GetEntities(Aspect.All(typeof(Weather))).Select(second.GetComponent<Weather>).Single();
        Assert.Equal(new Weather().Patterns.Count, weather.Patterns.Count);
      }
      finally
      {
        // Stopped in finally so a failed assertion does not leave the server running.
        second.Stop();
      }
    }

    [Fact]
    public void SettingsWithSpawnBlockAndBansRoundTripThroughTheRealmFolder()
    {
      Settings settings = ServerTestRealm.NewRealm(90004);
      settings.SpawnBlock = new Vector3(1.5f, 22f, -3f);
      settings.Bans.Add(new Ban { Username = "griefer", Reason = "digging under spawn" });

      RealmDataManager.SaveRealm(settings);
      // GetAllRealms reads every realm folder back from disk; Single picks this realm by its id.
      Settings loaded = RealmDataManager.GetAllRealms().Single(r => r.RealmId == 90004);

      Assert.Equal(new[] { 1.5f, 22f, -3f }, new[] { loaded.SpawnBlock.x, loaded.SpawnBlock.y, loaded.SpawnBlock.z });
      Ban ban = loaded.Bans.Single();
      Assert.Equal("griefer", ban.Username);
      Assert.Equal("digging under spawn", ban.Reason);
    }
  }
}
