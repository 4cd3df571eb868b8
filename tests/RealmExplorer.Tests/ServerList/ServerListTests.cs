/*
 * Runs the server program as a separate mono process against GameService.exe and checks what that
 * service prints. A published realm must appear in the list with its name, port and player limit,
 * and leave it after an admin stop. A client connecting to an Internet realm without a valid
 * session must be disconnected, the service must report the failed session check, and the realm
 * must log the kick. GameServiceHost starts the service on a free port and hands out its output
 * lines in order. RealmProgram runs a copy of the server exe in a temporary folder; its config
 * names the service address, and it is given the same XDG_CONFIG_HOME so it finds the realm that
 * NewRealm saved. The service therefore has to start first, since the realm's config needs its
 * address.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using RealmExplorer.Network;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Tests.Server;
using RealmExplorer.Tests.ServerAPI;
using Xunit;

namespace RealmExplorer.Tests.ServerList
{
  /// <summary>
  /// The server program against the game service stand-in (GameService.exe) on a free loopback port. The
  /// program runs as a copy in a temporary folder whose .exe.config names the stand-in under GameServiceAddress;
  /// its libraries are found in the test output folder through MONO_PATH.
  /// </summary>
  public class ServerListTests
  {
    private static readonly string OutputFolder = Path.GetDirectoryName(new Uri(typeof(ServerListTests).Assembly.CodeBase).LocalPath);

    [Fact]
    public void PublishedRealmIsListedWithItsNamePortAndMaxPlayersUntilItStops()
    {
      using (GameServiceHost service = new GameServiceHost())
      {
        Settings settings = NewRealm(91301, s => s.MaxClients = 7);
        using (RealmProgram realm = new RealmProgram(service, settings))
        {
          // Matching the quoted name with its trailing space stops a longer realm name from
          // matching.
          string listed = service.Next(l => l.StartsWith("SERVER ") && l.Contains(" name=\"Listed Realm 91301\" "), "listing");
          Assert.Contains(" port=" + settings.Port + " ", listed);
          // Seven comes from MaxClients; no player has connected yet.
          Assert.Contains(" players=0/7 ", listed);

          realm.Stop();
          // Next only looks past the listing line, so this empty list must come after it.
          service.Next(l => l == "LIST 0", "empty list after the stop");
        }
      }
    }

    [Fact]
    public void PlayerOnAnInternetRealmIsDisconnectedWithTheRefusalsKickReason()
    {
      using (GameServiceHost service = new GameServiceHost())
      {
        Settings settings = NewRealm(91302, s => s.Type = ServerType.Internet);
        using (RealmProgram realm = new RealmProgram(service, settings))
        {
          service.Next(l => l.StartsWith("SERVER "), "listing");
          // The client's hail carries a new random Guid, which the service cannot know as a
          // session.
          using (GamePlayer player = new GamePlayer(settings.Port))
          {
            // WaitFor has already read the header byte, so the next byte is the reason.
            Assert.Equal(DisconnectReason.HailMessageRead, (DisconnectReason)player.WaitFor(MessageHeaders.DisconnectReason).ReadByte());
          }
          service.Next(l => l.StartsWith("VERIFY ") && l.EndsWith(" InvalidSession"), "session check");

          realm.Stop();
          // Read after Stop, once the program has exited.
          string logs = string.Concat(Directory.GetFiles(Path.Combine(RealmDataManager.GetRealmFolder(91302), "Logs")).Select(File.ReadAllText));
          // The player's name is empty because it was never verified.
          Assert.Contains("Kicking Player '' - Session is invalid.", logs);
        }
      }
    }

    private static Settings NewRealm(int realmId, Action<Settings> configure)
    {
      Settings settings = ServerTestRealm.NewRealm(realmId);
      settings.ServerName = "Listed Realm " + realmId;
      settings.PublishToServerList = true;
      settings.RemoteAdminPassword = AdminLink.AdminPassword;
      // Applied before SaveRealm so the program reads the configured values from disk.
      configure(settings);
      RealmDataManager.SaveRealm(settings);
      return settings;
    }

    /// <summary>
    /// GameService.exe on a free port, its output lines kept; Next reads them in order.
    /// </summary>
    private sealed class GameServiceHost : IDisposable
    {
      private readonly Process process;
      private readonly List<string> lines = new List<string>();
      /// <summary>
      /// Index of the first line that Next has not yet passed.
      /// </summary>
      private int read;

      public GameServiceHost()
      {
        // The port comes from FreePort, whose probe socket is already released.
        ProcessStartInfo start = new ProcessStartInfo("mono", "GameService.exe " + ServerTestRealm.FreePort())
        {
          WorkingDirectory = OutputFolder,
          UseShellExecute = false,
          RedirectStandardOutput = true
        };
        process = Process.Start(start);
        process.OutputDataReceived += (s, e) =>
        {
          // The handler runs on another thread, so every access to the lines list takes this lock.
          lock (lines)
          {
            // Null Data marks the end of the stream and is kept as an empty line.
            lines.Add(e.Data ?? "");
          }
        };
        // Started only after the handler is attached, so no line is missed.
        process.BeginOutputReadLine();
        // Blocks until the service reports where it listens, or throws TimeoutException after 15
        // s.
        Address = Next(l => l.StartsWith("GameService listening at "), "stand-in start").Substring("GameService listening at ".Length);
      }

      public string Address { get; private set; }

      /// <summary>
      /// The first line after the last one Next returned that matches, waiting up to 15 s for it.
      /// </summary>
      public string Next(Func<string, bool> match, string what)
      {
        return AdminLink.Until(() =>
        {
          lock (lines)
          {
            int found = lines.FindIndex(read, l => match(l));
            if (found < 0)
            {
              return null;
            }
            // Moving read past the match makes later calls skip this line and every earlier one,
            // so a test can wait for events in sequence.
            read = found + 1;
            return lines[found];
          }
        }, what + " from the stand-in");
      }

      public void Dispose()
      {
        if (!process.HasExited)
        {
          process.Kill();
        }
        // Waits up to 10 s whether the service was killed or had already exited.
        process.WaitForExit(10000);
      }
    }

    /// <summary>
    /// RealmExplorer.Server.BasicServer.exe -realm N, copied with its .exe.config naming the stand-in.
    /// </summary>
    private sealed class RealmProgram : IDisposable
    {
      private const string ExeName = "RealmExplorer.Server.BasicServer.exe";
      private readonly Process process;
      private readonly int port;
      private readonly string folder;

      public RealmProgram(GameServiceHost service, Settings settings)
      {
        port = settings.Port;
        folder = Path.Combine(Path.GetTempPath(), "RealmExplorer.Tests." + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // Only the exe is copied; its libraries are found in the output folder through MONO_PATH.
        File.Copy(Path.Combine(OutputFolder, ExeName), Path.Combine(folder, ExeName));
        XmlDocument config = new XmlDocument();
        config.Load(Path.Combine(OutputFolder, ExeName + ".config"));
        // Throws NullReferenceException if the config has no GameServiceAddress entry.
        config.SelectSingleNode("/configuration/appSettings/add[@key='GameServiceAddress']/@value").Value = service.Address;
        config.Save(Path.Combine(folder, ExeName + ".config"));

        ProcessStartInfo start = new ProcessStartInfo("mono", ExeName + " -realm " + settings.RealmId)
        {
          WorkingDirectory = folder,
          UseShellExecute = false,
          RedirectStandardInput = true
        };
        start.EnvironmentVariables["MONO_PATH"] = OutputFolder;
        // Passes on the temporary config root set by ServerTestRealm, so the program sees the test
        // realms.
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        process = Process.Start(start);
        // Closing standard input leaves the program nothing to read from the console.
        process.StandardInput.Close();
      }

      /// <summary>
      /// Stops the realm as its remote admin and waits for the program to end.
      /// </summary>
      public void Stop()
      {
        using (RemoteAdminClient admin = new RemoteAdminClient())
        {
          ConcurrentQueue<Settings> received = new ConcurrentQueue<Settings>();
          admin.OnServerSettings += (s, e) => received.Enqueue(e.Settings);
          admin.Connect("127.0.0.1", port, AdminLink.AdminPassword);
          // Waiting for the settings means the admin connection has been accepted before the stop
          // is sent.
          AdminLink.Until(() => received.FirstOrDefault(), "ServerSettings");
          admin.SendStop();
          // Fails the test if the program is still running after 30 s.
          Assert.True(process.WaitForExit(30000));
        }
      }

      public void Dispose()
      {
        if (!process.HasExited)
        {
          process.Kill();
          process.WaitForExit(10000);
        }
        // Removes only the temporary copy; the realm folder under XDG_CONFIG_HOME is left in
        // place.
        Directory.Delete(folder, true);
      }
    }
  }
}
