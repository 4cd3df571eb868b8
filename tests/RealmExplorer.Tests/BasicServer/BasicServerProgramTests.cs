/*
 * Runs the basic server program as a child process from the test output folder, with
 * XDG_CONFIG_HOME pointing at the folder it keeps realms under. It checks exit codes, output,
 * saved realm files, web query answers and remote admin behaviour. Start launches the process with
 * its input closed, and Run also collects its whole output and exit code. WebQuery polls the web
 * endpoint, and FreeTcpPort picks a port for it.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using RealmExplorer.Network;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Tests.Server;
using RealmExplorer.Tests.ServerAPI;
using RealmExplorer.Utilities;
using Xunit;

namespace RealmExplorer.Tests.BasicServer
{
  /// <summary>
  /// RealmExplorer.Server.BasicServer.exe run under mono from the test output folder, where the
  /// build puts it with its libraries, Worlds/ and Scripts/Default/.
  /// </summary>
  public class BasicServerProgramTests
  {
    private static readonly string OutputFolder = Path.GetDirectoryName(new Uri(typeof(BasicServerProgramTests).Assembly.CodeBase).LocalPath);

    [Fact]
    public void UnknownRealmIsReportedThenTheSinglePlayerSwitchMakesItUnderTheNextFreeId()
    {
      // A fresh folder per run keeps this test's realms apart from any others.
      string configHome = Path.Combine(Path.GetTempPath(), "RealmExplorer.Tests." + Guid.NewGuid().ToString("N"));
      string realms = Path.Combine(Path.Combine(configHome, ".RealmExplorer"), "Realms");
      // An existing folder 4 makes the next free realm id 5, which both runs below depend on.
      Directory.CreateDirectory(Path.Combine(realms, "4"));

      string output;
      // The unknown realm is reported in the output, yet the program still exits with 0.
      Assert.Equal(0, Run(configHome, "-realm 5", out output));
      Assert.Contains("Unable to read settings for RealmId: 5", output);

      // Id -1 with the single player switch asks for a new realm. Underscores in the name become
      // spaces, and single player mode gives one client and the Default scripts.
      Assert.Equal(0, Run(configHome, "-singleplayer -realm -1 -name My_World -seed 42", out output));
      Settings made = QuickSerializer.QuickDeserializeXml<Settings>(File.ReadAllText(Path.Combine(Path.Combine(realms, "5"), "Settings.xml")));
      Assert.Equal(5, made.RealmId);
      Assert.Equal("My World", made.ServerName);
      Assert.Equal("42", made.FriendlySeed);
      Assert.Equal(ServerType.SinglePlayer, made.Type);
      Assert.Equal(1, made.MaxClients);
      Assert.Equal("Default", made.ScriptsList.Single());
      Assert.True(File.Exists(Path.Combine(Path.Combine(realms, "5"), "Bans.xml")));

      // With its port taken the realm does not start, and the program ends with the error.
      TcpListener taken = new TcpListener(IPAddress.Any, made.Port);
      // With the realm's port held, its start fails, and the program must end by itself with exit
      // code 1 within 30 s.
      taken.Start();
      using (Process server = Start(configHome, "-realm 5", false))
      {
        bool ended = server.WaitForExit(30000);
        // The port is freed before the asserts, and the process is killed if it hangs, so a failed
        // assert leaves neither running.
        taken.Stop();
        if (!ended)
        {
          server.Kill();
        }
        Assert.True(ended);
        Assert.Equal(1, server.ExitCode);
      }
    }

    [Fact]
    public void RealmAnswersTheWebQueryStopsForTheAdminAndComesBackWithItsTime()
    {
      Settings settings = ServerTestRealm.NewRealm(91201);
      settings.ServerName = "Web Realm";
      settings.MaxClients = 12;
      settings.RemoteAdminPassword = "admin secret";
      settings.EnableWebQuery = true;
      settings.WebQueryPort = FreeTcpPort();
      RealmDataManager.SaveRealm(settings);
      // The child gets this process's config folder, so it reads the realm saved just above.
      string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
      DateTime date = new DateTime(1234, 5, 6, 7, 8, 9);

      Process server = Start(configHome, "-realm 91201", false);
      try
      {
        RemoteAdminClient admin = new RemoteAdminClient();
        // The web query is retried until the server answers, which also shows the server has
        // started.
        string info = AdminLink.Until(() => WebQuery(settings.WebQueryPort), "web query answer");
        Assert.Contains("\"HostName\": \"Web Realm\"", info);
        Assert.Contains("\"Players\": \"0\"", info);
        Assert.Contains("\"MaxPlayers\": \"12\"", info);

        ConcurrentQueue<Settings> received = new ConcurrentQueue<Settings>();
        admin.OnServerSettings += (s, e) => received.Enqueue(e.Settings);
        admin.Connect("127.0.0.1", settings.Port, "admin secret");
        Assert.Equal("Web Realm", AdminLink.Until(() => received.FirstOrDefault(), "ServerSettings").ServerName);

        admin.SetTime(7, 8, 9, 1234, 5, 6, true, 30f);
        admin.SendStop();
        Assert.True(server.WaitForExit(30000));
        admin.Dispose();

        // Reassigning server lets the finally block kill this second process too.
        server = Start(configHome, "-realm 91201", false);
        admin = new RemoteAdminClient();
        ConcurrentQueue<ServerTimeEventArgs> times = new ConcurrentQueue<ServerTimeEventArgs>();
        admin.OnTimeUpdated += (s, e) => times.Enqueue(e);
        AdminLink.Until(() => WebQuery(settings.WebQueryPort), "restarted realm");
        admin.Connect("127.0.0.1", settings.Port, "admin secret");
        // The first time update after reconnecting must carry exactly the time set before the
        // stop, so the time survived the restart.
        Assert.Equal(date, AdminLink.Until(() => times.FirstOrDefault(), "time").Time);
        admin.SendStop();
        Assert.True(server.WaitForExit(30000));
        admin.Dispose();
      }
      finally
      {
        if (!server.HasExited)
        {
          server.Kill();
        }
      }
    }

    private static Process Start(string configHome, string arguments, bool readOutput)
    {
      ProcessStartInfo start = new ProcessStartInfo("mono", "RealmExplorer.Server.BasicServer.exe " + arguments)
      {
        WorkingDirectory = OutputFolder,
        UseShellExecute = false,
        RedirectStandardInput = true,
        RedirectStandardOutput = readOutput
      };
      start.EnvironmentVariables["XDG_CONFIG_HOME"] = configHome;
      Process process = Process.Start(start);
      // Closing standard input at once makes any read of input by the program end immediately.
      process.StandardInput.Close();
      return process;
    }

    private static int Run(string configHome, string arguments, out string output)
    {
      using (Process process = Start(configHome, arguments, true))
      {
        // Output is read to the end before waiting, so a full pipe cannot block the child.
        output = process.StandardOutput.ReadToEnd();
        if (!process.WaitForExit(60000))
        {
          process.Kill();
        }
        return process.ExitCode;
      }
    }

    private static string WebQuery(int port)
    {
      try
      {
        using (WebClient web = new WebClient())
        {
          return web.DownloadString("http://127.0.0.1:" + port + "/info/");
        }
      }
      catch (WebException)
      {
        // Null stands for no answer yet, as while the server is still starting.
        return null;
      }
    }

    private static int FreeTcpPort()
    {
      // Port 0 lets the system choose a free port, which is read back and then released for the
      // realm to use.
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
    }
  }
}
