using System;
using System.IO;
using System.Linq;
using RealmExplorer.Server;
using RealmExplorer.Tests.Server;
using Xunit;

namespace RealmExplorer.Tests.BasicServer
{
  /// <summary>
  /// The realm's script folders are Scripts/&lt;entry of ScriptsList&gt;/ beside the server library;
  /// .vb files go through Mono's VB compiler, that is stubs/vbnc on PATH.
  /// </summary>
  [Collection("CharacterCustomizationDefinitions")]
  public class ScriptLoadingTests
  {
    [Fact]
    public void CSharpAndVisualBasicScriptsAreCompiledAndTheirTypesLoaded()
    {
      // The compilers reference the game libraries beside the loaded server library; when the
      // test runner shadow-copies each assembly to its own folder, they are copied there.
      string loadedFrom = Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
      string builtTo = Path.GetDirectoryName(new Uri(typeof(GameServer).Assembly.CodeBase).LocalPath);
      foreach (string library in new[] { "RealmExplorer.dll", "Artemis.dll", "UnityEngine.dll" })
      {
        if (!File.Exists(Path.Combine(loadedFrom, library)))
        {
          File.Copy(Path.Combine(builtTo, library), Path.Combine(loadedFrom, library));
        }
      }
      string folder = "Tests" + Guid.NewGuid().ToString("N");
      string scripts = Path.Combine(Path.Combine(loadedFrom, "Scripts"), folder);
      Directory.CreateDirectory(Path.Combine(scripts, "Nested"));
      File.WriteAllText(Path.Combine(scripts, "CsScript.cs"),
        "namespace " + folder + " { public class CsScript { public string Host() { return typeof(RealmExplorer.Server.GameServer).Name; } } }");
      File.WriteAllText(Path.Combine(Path.Combine(scripts, "Nested"), "VbScript.vb"),
        "Namespace " + folder + "\nPublic Class VbScript\nPublic Function Host() As String\nReturn GetType(RealmExplorer.Server.GameServer).Name\nEnd Function\nEnd Class\nEnd Namespace\n");

      Settings settings = ServerTestRealm.NewRealm(91202);
      settings.ScriptsList.Add(folder);
      GameServer server = ServerTestRealm.Start(settings);
      try
      {
        foreach (string name in new[] { "CsScript", "VbScript" })
        {
          Type script = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(folder + "." + name)).Single(t => t != null);
          Assert.Equal("GameServer", script.GetMethod("Host").Invoke(Activator.CreateInstance(script), null));
        }
      }
      finally
      {
        server.Stop();
        Directory.Delete(scripts, true);
      }
    }
  }
}
