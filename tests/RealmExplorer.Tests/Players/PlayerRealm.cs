using System;
using System.IO;
using System.Linq;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Tests.ServerAPI;

namespace RealmExplorer.Tests.Players
{
  /// <summary>
  /// A single-player realm with the Default scripts, started in this process, and its players.
  /// The scripts are compiled by the first realm only: their assembly then stays loaded, and the
  /// server finds its templates by scanning the loaded assemblies (a second copy would register
  /// every template name twice).
  /// </summary>
  internal static class PlayerRealm
  {
    public static AdminLink Open(int realmId, Action<Settings> configure = null)
    {
      return new AdminLink(realmId, settings =>
      {
        if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetType("RealmExplorer.Scripts.Default.PlayerTemplate") != null))
        {
          ProvideScripts();
          settings.ScriptsList.Add("Default");
        }
        if (configure != null)
        {
          configure(settings);
        }
      });
    }

    /// <summary>
    /// The script compiler reads Scripts/ and references the game assemblies beside the loaded
    /// RealmExplorer.Server.dll; when the test runner shadow-copies the assemblies, they are
    /// copied there from the build output.
    /// </summary>
    private static void ProvideScripts()
    {
      string loadedFrom = Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
      string builtTo = Path.GetDirectoryName(new Uri(typeof(GameServer).Assembly.CodeBase).LocalPath);
      if (loadedFrom == builtTo)
      {
        return;
      }
      foreach (string file in Directory.GetFiles(Path.Combine(builtTo, "Scripts"), "*", SearchOption.AllDirectories)
        .Concat(new[] { "RealmExplorer.dll", "Artemis.dll", "UnityEngine.dll" }.Select(f => Path.Combine(builtTo, f))))
      {
        string target = Path.Combine(loadedFrom, file.Substring(builtTo.Length + 1));
        Directory.CreateDirectory(Path.GetDirectoryName(target));
        File.Copy(file, target, true);
      }
    }

    /// <summary>
    /// Logs a game client in. The realm is single-player while it logs in, then multi-player, so
    /// that a player leaving does not end the server.
    /// </summary>
    public static GamePlayer Join(AdminLink link)
    {
      link.Server.Settings.Type = ServerType.SinglePlayer;
      GamePlayer player = new GamePlayer(link.Server.Settings.Port);
      player.ReadLogin();
      link.Server.Settings.Type = ServerType.Internet;
      return player;
    }

    /// <summary>
    /// Logs a game client in, makes a character with that name, selects it and sends Ready;
    /// returns once the player's own Transform has come back.
    /// </summary>
    public static GamePlayer Enter(AdminLink link, string name)
    {
      GamePlayer player = Join(link);
      if (player.CreateCharacter(name, 1) != null)
      {
        throw new InvalidOperationException("Character " + name + " was refused.");
      }
      player.SelectCharacter((byte)player.ListCharacters().Names.IndexOf(name));
      player.Ready();
      player.TransformOf(player.EntityId);
      return player;
    }
  }
}
