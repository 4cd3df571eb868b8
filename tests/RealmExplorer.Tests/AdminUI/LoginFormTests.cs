/*
 * Drives the login dialog with DialogScript steps that act on it while ShowDialog runs, then
 * checks what the closed dialog reports. Picking a saved local realm to start fills in its
 * connection details. Typed answers come back once the port is valid, after an error dialog for a
 * bad port.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using RealmExplorer.Server;
using RealmExplorer.Server.Admin.UI.Forms;
using RealmExplorer.Server.Administration;
using RealmExplorer.Tests.Server;
using RealmExplorer.Tests.UICommon;
using RealmExplorer.UI.Common.Forms.Dialogs;
using VIBlend.WinForms.Controls;
using Xunit;
using static RealmExplorer.Tests.UICommon.DialogScript;

namespace RealmExplorer.Tests.AdminUI
{
  [Collection(WinFormsCollection.Name)]
  public class LoginFormTests
  {
    [Fact]
    public void PickingALocalRealmToStartGivesItsIdPortAndAdminPassword()
    {
      Settings realm = ServerTestRealm.NewRealm(93101);
      realm.ServerName = "Login Realm";
      realm.RemoteAdminPassword = "realm secret";
      RealmDataManager.SaveRealm(realm);

      var form = new LoginForm("", -1, "");
      using (var script = new DialogScript().When(() => Find<LoginForm>() != null, () =>
             {
               var realms = Get<vComboBox>(form, "vComboBoxRealms");
               // The combo items carry each realm's Settings as their value, so the realm is
               // picked by its id.
               realms.SelectedItem = realms.Items.Single(i => ((Settings)i.Value).RealmId == 93101);
               Get<CheckBox>(form, "vCheckBoxStartServer").Checked = true;
               ButtonOf(form, "Connect").PerformClick();
             }))
      {
        Assert.Equal(DialogResult.OK, form.ShowDialog());
        Assert.False(script.TimedOut);
        Assert.Equal("localhost", form.IP);
        Assert.Equal(realm.Port, form.Port);
        // The password comes from the realm's saved remote admin password; nothing was typed.
        Assert.Equal("realm secret", form.Password);
        Assert.Equal(93101, form.RealmId);
        Assert.True(form.StartServer);
      }
    }

    [Fact]
    public void TypedAnswersComeBackOnceThePortIsANumber()
    {
      // The third argument prefills the password box, which the first step reads back.
      var form = new LoginForm("", -1, "old");
      string prefilled = null;
      string error = null;
      using (var script = new DialogScript()
             .When(() => Find<LoginForm>() != null, () =>
             {
               prefilled = Get<TextBox>(form, "vTextBoxPassword").Text;
               Get<TextBox>(form, "vTextBoxIP").Text = "realm.example";
               // A port that is not a number makes Connect show an error dialog instead of closing
               // the login dialog.
               Get<TextBox>(form, "vTextBoxPort").Text = "ten";
               Get<TextBox>(form, "vTextBoxPassword").Text = "admin";
               ButtonOf(form, "Connect").PerformClick();
             })
             .When(() => Find<ErrorForm>() != null, () =>
             {
               error = Find<ErrorForm>().Controls.OfType<Label>().Single().Text;
               ButtonOf(Find<ErrorForm>(), "OK").PerformClick();
             })
             .When(() => error != null && form.Visible, () =>
             {
               // This step's condition needs the error text that the step before records, so it
               // can only run after the error dialog has been answered and the login dialog is
               // visible again.
               Get<TextBox>(form, "vTextBoxPort").Text = 10001.ToString(CultureInfo.InvariantCulture);
               ButtonOf(form, "Connect").PerformClick();
             }))
      {
        Assert.Equal(DialogResult.OK, form.ShowDialog());
        Assert.False(script.TimedOut);
        Assert.Equal("old", prefilled);
        Assert.Equal("Invalid Port Specified!", error);
        Assert.Equal("realm.example", form.IP);
        Assert.Equal(10001, form.Port);
        Assert.Equal("admin", form.Password);
        // No realm was picked, so the id stays at the -1 passed in and no server start is asked
        // for.
        Assert.Equal(-1, form.RealmId);
        Assert.False(form.StartServer);
      }
    }

    /// <summary>
    /// Searches nested controls too; Single throws unless exactly one control has the name.
    /// </summary>
    private static T Get<T>(Form form, string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).Single();
    }
  }
}
