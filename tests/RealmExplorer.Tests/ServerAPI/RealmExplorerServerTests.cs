using System;
using System.Diagnostics;
using System.IO;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Tests.Server;
using Xunit;

namespace RealmExplorer.Tests.ServerAPI
{
  public class RealmExplorerServerTests
  {
    [Fact]
    public void OpenRealmDirectoryHandsAnExistingRealmFolderToTheDesktop()
    {
      ServerTestRealm.NewRealm(91101);
      string realmFolder = RealmDataManager.GetRealmFolder(91101);
      Assert.False(RealmExplorerServer.OpenRealmDirectory(91101));
      Directory.CreateDirectory(realmFolder);

      // A desktop whose xdg-open writes down what it was given.
      string desktop = Path.Combine(Path.GetTempPath(), "RealmExplorer.Tests.desktop." + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(desktop);
      string opened = Path.Combine(desktop, "opened");
      string xdgOpen = Path.Combine(desktop, "xdg-open");
      File.WriteAllText(xdgOpen, "#!/bin/sh\nprintf '%s' \"$1\" > '" + opened + "'\n");
      Process.Start("chmod", "+x \"" + xdgOpen + "\"").WaitForExit();

      string path = Environment.GetEnvironmentVariable("PATH");
      Environment.SetEnvironmentVariable("PATH", desktop + Path.PathSeparator + path);
      try
      {
        Assert.True(RealmExplorerServer.OpenRealmDirectory(91101));
      }
      finally
      {
        Environment.SetEnvironmentVariable("PATH", path);
      }

      AdminLink.Until(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0 ? opened : null, "xdg-open");
      Assert.Equal(realmFolder, File.ReadAllText(opened));
    }
  }
}
