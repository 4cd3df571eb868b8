using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using RealmExplorer.Server;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.Server.Configuration.UI.Forms;
using RealmExplorer.Tests.Server;
using RealmExplorer.Tests.UICommon;
using RealmExplorer.UI.Common.Forms.Dialogs;
using VIBlend.WinForms.Controls;
using Xunit;
using static RealmExplorer.Tests.UICommon.DialogScript;

namespace RealmExplorer.Tests.ConfigurationUI
{
  /// <summary>
  /// The configuration program as the user drives it: WelcomeForm's realm list opens
  /// RealmConfigurationForm, whose buttons save, delete or start the realm. Realm folders are
  /// under the temporary XDG_CONFIG_HOME of ServerTestRealm; the realm ids are above those of the
  /// other tests.
  /// </summary>
  [Collection(WinFormsCollection.Name)]
  public class ConfigurationFormsTests : IDisposable
  {
    private WelcomeForm welcome;

    public ConfigurationFormsTests()
    {
      // Before any method that reads the realm paths is compiled: they are fixed on first use.
      RuntimeHelpers.RunClassConstructor(typeof(ServerTestRealm).TypeHandle);
    }

    /// <summary>
    /// Both forms go, so that no visible form is left for the next WinForms test.
    /// </summary>
    public void Dispose()
    {
      if (welcome != null)
      {
        Field<RealmConfigurationForm>(welcome, "realmConfigForm")?.Dispose();
        welcome.Dispose();
      }
    }

    [Fact]
    public void NewRealmSavedGetsTheNextIdAndIsListed()
    {
      // The new id is the highest folder's plus one: kept above the fixed ids other tests reuse.
      Directory.CreateDirectory(RealmDataManager.GetRealmFolder(92200));
      string name = "Created " + Guid.NewGuid().ToString("N");
      var config = Open("CREATE A NEW REALM");
      Field<vTextBox>(config, "vTextBoxServerName").Text = name;
      // A new realm's Save button is disabled: the program saves it through Start Server, whose
      // launch of the admin program a test can't make; the button's handler does the same save.
      config.GetType().GetMethod("vButtonSaveSettings_Click", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(config, new object[] { config, EventArgs.Empty });

      Settings saved = RealmDataManager.GetAllRealms().Single(r => r.ServerName == name);
      Assert.True(saved.RealmId > 92200);
      Assert.True(File.Exists(Path.Combine(RealmDataManager.GetRealmFolder(saved.RealmId), "Settings.xml")));

      Field<vButton>(config, "vButtonSelectNewRealm").PerformClick();
      Pump(() => welcome.Visible);
      Assert.Contains(name, Field<vListBox>(welcome, "vListBoxRealmList").Items.Select(i => i.Text));
    }

    [Fact]
    public void EditedRealmIsSavedInItsFolderAndKeepsItsBansAndTime()
    {
      var config = Open(Saved(92101, settings =>
      {
        settings.Bans.Add(new Ban { Username = "griefer" });
        settings.RealmTime = new DateTime(2020, 5, 6, 7, 8, 0);
      }));
      Field<vTextBox>(config, "vTextBoxServerName").Text = "Renamed";
      Field<vButton>(config, "vButtonSaveSettings").PerformClick();

      string xml = File.ReadAllText(Path.Combine(RealmDataManager.GetRealmFolder(92101), "Settings.xml"));
      Assert.Contains("<ServerName>Renamed</ServerName>", xml);
      Assert.Contains("<RealmId>92101</RealmId>", xml);
      Assert.Contains("<RealmTime>2020-05-06T07:08:00</RealmTime>", xml);
      Assert.Contains("griefer", File.ReadAllText(Path.Combine(RealmDataManager.GetRealmFolder(92101), "Bans.xml")));
    }

    [Fact]
    public void DeletedRealmLosesItsFolderAndLeavesTheList()
    {
      string name = Saved(92102);
      var config = Open(name);
      using (var script = new DialogScript().When(() => Find<QuestionForm>() != null,
             () => ButtonOf(Find<QuestionForm>(), "Yes").PerformClick()))
      {
        Field<vButton>(config, "vButtonServerDelete").PerformClick();
        Assert.False(script.TimedOut);
      }

      Pump(() => welcome.Visible);
      Assert.False(Directory.Exists(RealmDataManager.GetRealmFolder(92102)));
      Assert.DoesNotContain(name, Field<vListBox>(welcome, "vListBoxRealmList").Items.Select(i => i.Text));
    }

    [Fact]
    public void StartServerRefusesARealmWithoutAName()
    {
      var config = Open("CREATE A NEW REALM");
      Field<vTextBox>(config, "vTextBoxServerName").Text = "";
      string error = null;
      using (var script = new DialogScript().When(() => Find<ErrorForm>() != null, () =>
             {
               error = Find<ErrorForm>().Controls.OfType<Label>().Single().Text;
               ButtonOf(Find<ErrorForm>(), "OK").PerformClick();
             }))
      {
        Field<vButton>(config, "vButtonServerStart").PerformClick();
        Assert.False(script.TimedOut);
      }

      Assert.Equal("You must specify a server name!", error);
      Assert.True(config.Visible);
      Assert.Equal(-1, Field<Realm>(config, "ThisRealm").Settings.RealmId);
    }

    [Fact]
    public void ClosingTheRealmFormWithItsXClosesTheLauncher()
    {
      var config = Open(Saved(92103));
      Field<vButton>(config, "closeButton").PerformClick();
      Pump(() => welcome.IsDisposed);
    }

    /// <summary>
    /// A saved multi-player realm with that id and a unique name, configured further if asked.
    /// </summary>
    private static string Saved(int realmId, Action<Settings> configure = null)
    {
      Settings settings = ServerTestRealm.NewRealm(realmId);
      settings.ServerName = "Realm " + Guid.NewGuid().ToString("N");
      configure?.Invoke(settings);
      new Realm(settings).Save();
      return settings.ServerName;
    }

    /// <summary>
    /// Starts the launcher as the program does (no realm given: it checks for updates), clicks
    /// its list entry with that text and waits for the filled-in config form.
    /// </summary>
    private RealmConfigurationForm Open(string entry)
    {
      Assert.StartsWith(Path.GetTempPath(), RealmDataManager.ServerStorageInfo.RealmsFolder);
      welcome = new WelcomeForm(-1);
      welcome.Show();
      Pump(() => Field<RealmConfigurationForm>(welcome, "realmConfigForm") != null);

      var list = Field<vListBox>(welcome, "vListBoxRealmList");
      list.SelectedItem = list.Items.Single(i => i.Text == entry);
      typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });

      var config = Field<RealmConfigurationForm>(welcome, "realmConfigForm");
      Pump(() => config.Visible && config.Text.EndsWith(" - " + ((Settings)list.SelectedItem.Value).ServerName));
      Assert.False(welcome.Visible);
      return config;
    }

    /// <summary>
    /// A private field or property of the form.
    /// </summary>
    private static T Field<T>(object form, string name)
    {
      var flags = BindingFlags.NonPublic | BindingFlags.Instance;
      FieldInfo field = form.GetType().GetField(name, flags);
      return (T)(field != null ? field.GetValue(form) : form.GetType().GetProperty(name, flags).GetValue(form));
    }

    /// <summary>
    /// Runs the message loop until the condition holds (10 s at most).
    /// </summary>
    private static void Pump(Func<bool> until)
    {
      DateTime deadline = DateTime.Now.AddSeconds(10);
      while (!until())
      {
        Assert.True(DateTime.Now < deadline, "timed out waiting for the form");
        Application.DoEvents();
        Thread.Sleep(10);
      }
      Application.DoEvents();
    }
  }
}
