using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;

namespace RealmExplorer.Tests.Server
{
  /// <summary>
  /// Realm folders for the server tests live under a temporary XDG_CONFIG_HOME (Mono's
  /// ApplicationData), set before the realm paths are first read.
  /// </summary>
  internal static class ServerTestRealm
  {
    static ServerTestRealm()
    {
      string current = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
      if (string.IsNullOrEmpty(current) || !current.StartsWith(Path.GetTempPath(), StringComparison.Ordinal))
      {
        string folder = Path.Combine(Path.GetTempPath(), "RealmExplorer.Tests." + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
      }
    }

    /// <summary>
    /// Settings of an empty realm with that id, unpublished, on a free port.
    /// </summary>
    public static Settings NewRealm(int realmId)
    {
      string folder = RealmDataManager.GetRealmFolder(realmId);
      if (Directory.Exists(folder))
      {
        Directory.Delete(folder, true);
      }

      return new Settings { RealmId = realmId, PublishToServerList = false, Port = FreePort() };
    }

    public static GameServer Start(Settings settings)
    {
      ProvideWorldGenerator();
      GameServer server = new GameServer(settings);
      server.Start();
      if (server.RealmDal == null || server.NetworkProcessor == null)
      {
        throw new InvalidOperationException("GameServer did not start, see the log under " + server.RealmFolder);
      }
      return server;
    }

    /// <summary>
    /// The server reads Worlds/ beside its loaded assembly; when the test runner shadow-copies the
    /// assemblies, the folder is copied there from the build output.
    /// </summary>
    private static void ProvideWorldGenerator()
    {
      string loadedFrom = Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
      string builtTo = Path.GetDirectoryName(new Uri(typeof(GameServer).Assembly.CodeBase).LocalPath);
      foreach (string file in Directory.GetFiles(Path.Combine(builtTo, "Worlds"), "*", SearchOption.AllDirectories))
      {
        string target = Path.Combine(loadedFrom, file.Substring(builtTo.Length + 1));
        if (!File.Exists(target))
        {
          Directory.CreateDirectory(Path.GetDirectoryName(target));
          File.Copy(file, target);
        }
      }
    }

    public static int FreePort()
    {
      using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
      {
        return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
      }
    }
  }
}
