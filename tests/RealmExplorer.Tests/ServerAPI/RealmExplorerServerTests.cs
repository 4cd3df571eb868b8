/*
 * Tests RealmExplorerServer as the desktop programs use it. The first test starts a realm's server
 * process from the install folder and checks, as a RemoteAdminClient, that the process serves that
 * realm's settings; it reads the non-public ServerProcess property by reflection so that it can
 * kill the process whatever the outcome. The second test opens an existing realm folder: a shell
 * script named xdg-open, put first on PATH, writes the argument it receives to a file, and the
 * test polls that file.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using RealmExplorer.Network;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Tests.Server;
using Xunit;

namespace RealmExplorer.Tests.ServerAPI
{
  public class RealmExplorerServerTests
  {
    /// <summary>
    /// CodeBase gives the build output folder, not a shadow-copied location.
    /// </summary>
    private static readonly string OutputFolder = Path.GetDirectoryName(new Uri(typeof(RealmExplorerServerTests).Assembly.CodeBase).LocalPath);

    [Fact]
    public void StartFromTheInstallFolderBringsTheRealmUpForItsAdmin()
    {
      Settings settings = ServerTestRealm.NewRealm(91102);
      settings.RemoteAdminPassword = AdminLink.AdminPassword;
      // As the configuration program makes a realm: the server compiles its Scripts/Default/.
      settings.ScriptsList.Add("Default");
      // The realm must already be on disk, because Start is given only its id.
      RealmDataManager.SaveRealm(settings);

      // The programs start the server from the install folder, bin/ at the root of the build.
      RealmExplorerServer realmServer = new RealmExplorerServer();
      string workingFolder = Environment.CurrentDirectory;
      // Three levels above the test output, then bin.
      Environment.CurrentDirectory = Path.Combine(OutputFolder, "..", "..", "..", "bin");
      try
      {
        realmServer.Start(91102);
      }
      finally
      {
        // Restored in finally so later tests keep the original working folder even if Start
        // throws.
        Environment.CurrentDirectory = workingFolder;
      }

      var process = (Process)typeof(RealmExplorerServer).GetProperty("ServerProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(realmServer);
      try
      {
        using (RemoteAdminClient admin = new RemoteAdminClient())
        {
          ConcurrentQueue<Settings> received = new ConcurrentQueue<Settings>();
          admin.OnServerSettings += (s, e) => received.Enqueue(e.Settings);
          admin.Connect("127.0.0.1", settings.Port, AdminLink.AdminPassword);
          // Until polls for up to 15 s; a RealmId of 91102 shows the process loaded this realm.
          Assert.Equal(91102, AdminLink.Until(() => received.FirstOrDefault(), "ServerSettings").RealmId);
        }
      }
      finally
      {
        process.Kill();
        // Waits up to 10 s for the killed process to end.
        process.WaitForExit(10000);
      }
    }

    [Fact]
    public void OpenRealmDirectoryHandsAnExistingRealmFolderToTheDesktop()
    {
      ServerTestRealm.NewRealm(91101);
      string realmFolder = RealmDataManager.GetRealmFolder(91101);
      // NewRealm deleted any folder for this id, so a missing folder gives false.
      Assert.False(RealmExplorerServer.OpenRealmDirectory(91101));
      Directory.CreateDirectory(realmFolder);

      // A desktop whose xdg-open writes down what it was given.
      string desktop = Path.Combine(Path.GetTempPath(), "RealmExplorer.Tests.desktop." + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(desktop);
      string opened = Path.Combine(desktop, "opened");
      string xdgOpen = Path.Combine(desktop, "xdg-open");
      // The script writes its first argument without a trailing newline, so the file can be
      // compared exactly.
      File.WriteAllText(xdgOpen, "#!/bin/sh\nprintf '%s' \"$1\" > '" + opened + "'\n");
      Process.Start("chmod", "+x \"" + xdgOpen + "\"").WaitForExit();

      string path = Environment.GetEnvironmentVariable("PATH");
      // Prepended so this script is found before any other xdg-open on PATH.
      Environment.SetEnvironmentVariable("PATH", desktop + Path.PathSeparator + path);
      try
      {
        Assert.True(RealmExplorerServer.OpenRealmDirectory(91101));
      }
      finally
      {
        Environment.SetEnvironmentVariable("PATH", path);
      }

      // Polled because the script may run after OpenRealmDirectory returns, and the file may exist
      // before printf has written to it.
      AdminLink.Until(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0 ? opened : null, "xdg-open");
      Assert.Equal(realmFolder, File.ReadAllText(opened));
    }
  }
}
