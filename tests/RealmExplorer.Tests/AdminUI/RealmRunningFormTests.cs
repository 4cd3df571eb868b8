/*
 * Drives the admin console window against a realm server running in this process, through
 * AdminConsole, and checks each action in the window and on the server or a joined player. While
 * waiting, the tests pump the window's message loop with Until, because server answers fill the
 * window only after a while. Dialogs that an action opens are answered by a DialogScript, which
 * must stay alive across the click or wait that opens them. Each test uses its own realm id.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Artemis;
using RealmExplorer.Network;
using RealmExplorer.Server.Admin.UI.Forms;
using RealmExplorer.Server.Components;
using RealmExplorer.Tests.Players;
using RealmExplorer.Tests.ServerAPI;
using RealmExplorer.Tests.UICommon;
using RealmExplorer.UI.Common.Forms.Dialogs;
using VIBlend.WinForms.Controls;
using Xunit;
using static RealmExplorer.Tests.UICommon.DialogScript;

namespace RealmExplorer.Tests.AdminUI
{
  /// <summary>
  /// xUnit runs the tests of one collection one at a time, so their windows and dialogs do not
  /// overlap.
  /// </summary>
  [Collection(WinFormsCollection.Name)]
  public class RealmRunningFormTests
  {
    [Fact]
    public void ConnectsAndShowsTheRealmSettingsInVitalsAndTheWeatherSystemsInTheList()
    {
      using (var console = new AdminConsole(93001, s =>
      {
        s.ServerName = "Vitals Realm";
        s.MaxClients = 7;
        s.WhiteListEnabled = true;
      }))
      {
        console.WaitConnected();

        // The title is a fixed prefix followed by the realm's server name.
        Assert.Equal("Realm Explorer Server - Vitals Realm", console.Form.Text);
        Assert.Equal("Vitals Realm", console.Get<vTextBox>("vTextBoxServerCurrentName").Text);
        Assert.Equal("93001", console.Get<vTextBox>("vTextBoxVitalsRealmId").Text);
        Assert.Equal("SinglePlayer", console.Get<vTextBox>("vTextBoxVitalsType").Text);
        Assert.Equal(console.Link.Server.Settings.Port.ToString(CultureInfo.InvariantCulture), console.Get<vTextBox>("vTextBoxVitalsPort").Text);
        Assert.Equal("7", console.Get<vTextBox>("vTextBoxCurrentMaxPlayers").Text);
        Assert.True(console.Get<vCheckBox>("vCheckBoxVitalsWhiteList").Checked);
        Assert.False(console.Get<vPanel>("vPanel1").Visible);

        // Single fails unless the realm has exactly one Weather component.
        var weather = console.Link.Server.GetEntities(Aspect.All(typeof(Weather))).Select(console.Link.Server.GetComponent<Weather>).Single();
        // The list must hold, pattern by pattern, the clear weather's name followed by the names
        // of that pattern's systems, in this order.
        var expected = weather.Patterns.SelectMany(p => new[] { p.ClearWeather.Name }.Concat(p.Systems.Select(s => s.Name))).ToList();
        Assert.NotEmpty(expected);
        var combo = console.Get<vComboBox>("vComboBoxWeatherSystems");
        // The list may still be filling after connecting, so the count is awaited before the texts
        // are compared.
        console.Until(() => combo.Items.Count == expected.Count, "weather systems in the list");
        Assert.Equal(expected, combo.Items.Select(i => i.Text));
      }
    }

    [Fact]
    public void AWrongPasswordBringsBackTheLoginDialogAndItsAnswerConnects()
    {
      string offered = null;
      // The console connects with a wrong password; the window answers with an error dialog and
      // then the login dialog.
      using (var console = new AdminConsole(93002, null, "wrong"))
      using (var script = new DialogScript()
             .When(() => Find<ErrorForm>() != null, () => ButtonOf(Find<ErrorForm>(), "OK").PerformClick())
             .When(() => Find<LoginForm>() != null, () =>
             {
               var login = Find<LoginForm>();
               var password = (TextBox)login.Controls.Find("vTextBoxPassword", true).Single();
               offered = password.Text;
               password.Text = AdminLink.AdminPassword;
               ButtonOf(login, "Connect").PerformClick();
             }))
      {
        // The dialogs open while WaitConnected pumps messages, so the script wraps the wait.
        console.WaitConnected();

        Assert.False(script.TimedOut);
        Assert.Equal("wrong", offered);
        Assert.Equal("93002", console.Get<vTextBox>("vTextBoxVitalsRealmId").Text);
      }
    }

    [Fact]
    public void KickFromThePlayersTabReachesThePlayer()
    {
      using (var console = new AdminConsole(93003))
      {
        console.WaitConnected();
        console.Link.Connect();
        using (var player = console.Link.JoinPlayer("Ayla"))
        {
          var list = console.Get<vListBox>("vListBoxPlayerList");
          // The player shows in the list only after the server reports it, hence the wait.
          console.Until(() => list.Items.Any(i => i.Text == "singleplayer [Ayla]"), "the player in the list");
          console.ShowTab("vTabPagePlayerList");
          // Click selects the item and also sends the mouse-up on it, as a real click does.
          AdminConsole.Click(list, list.Items.Single(i => i.Text == "singleplayer [Ayla]"));

          // The reason prompt opens inside PerformClick, so the script wraps the click; Confirm
          // types the reason and presses the prompt's button.
          using (new DialogScript().When(() => Find<RemoveForm>() != null, () => Confirm(Find<RemoveForm>(), "too loud")))
          {
            console.Get<vButton>("vButtonPlayerListPlayerKick").PerformClick();
          }

          // The kick reaches the player and carries the typed reason as its string.
          Assert.Equal("too loud", player.WaitFor(MessageHeaders.KickPlayer).ReadString());
        }
      }
    }

    [Fact]
    public void BanFromThePlayersTabIsListedUnderBansAndLiftedFromThere()
    {
      using (var console = new AdminConsole(93004))
      {
        console.WaitConnected();
        console.Link.Connect();
        using (var player = console.Link.JoinPlayer("Bran"))
        {
          var players = console.Get<vListBox>("vListBoxPlayerList");
          console.Until(() => players.Items.Any(i => i.Text == "singleplayer [Bran]"), "the player in the list");
          console.ShowTab("vTabPagePlayerList");
          AdminConsole.Click(players, players.Items.Single(i => i.Text == "singleplayer [Bran]"));
          using (new DialogScript().When(() => Find<RemoveForm>() != null, () => Confirm(Find<RemoveForm>(), "griefing")))
          {
            console.Get<vButton>("vButtonPlayerListPlayerBan").PerformClick();
          }
          Assert.Equal("griefing", player.WaitFor(MessageHeaders.BanPlayer).ReadString());

          var bans = console.Get<vListBox>("vListBoxServerBans");
          // The ban is listed as the banned username in brackets, followed by the reason.
          console.Until(() => bans.Items.Any(i => i.Text == "[singleplayer]: griefing"), "the ban in the list");
          Assert.Equal("singleplayer", console.Link.Server.Settings.Bans.Single().Username);
          console.ShowTab("vTabPageServerControl");
          console.Get<vButton>("vButtonForceRealmSave").PerformClick();
          // Forcing a save writes the bans file, which is polled until it holds the reason.
          console.Until(() => File.Exists(console.Link.BansFile) && File.ReadAllText(console.Link.BansFile).Contains("griefing"), "the ban saved to Bans.xml");

          console.ShowTab("vTabPageBans");
          bans.SelectedItem = bans.Items.Single();
          using (new DialogScript().When(() => Find<RemoveForm>() != null, () => Confirm(Find<RemoveForm>(), "served")))
          {
            console.Get<vButton>("vButtonBanListBanLift").PerformClick();
          }
          // Lifting removes the entry from the window and the ban from the server's settings.
          console.Until(() => bans.Items.Count == 0, "the ban lifted");
          Assert.Empty(console.Link.Server.Settings.Bans);
        }
      }
    }

    [Fact]
    public void SentChatComesBackAsRedServerChatAndReachesThePlayer()
    {
      // The listener is disposed before the console, in reverse order of the usings.
      using (var console = new AdminConsole(93005))
      using (var player = PlayerRealm.Enter(console.Link, "Listener"))
      {
        console.WaitConnected();
        console.ShowTab("vTabPageChat");

        console.Get<vTextBox>("vTextBoxAdminChat").Text = "Restart at noon";
        console.Get<vButton>("vButtonSendChat").PerformClick();

        var chat = console.Get<vListBox>("vListBoxServerChat");
        console.Until(() => chat.Items.Count > 0, "chat in the list");
        // The window shows the sent line on the server-forced channel, ending with the text after
        // a colon, in red.
        Assert.Contains("[ServerForced]", chat.Items.Single().Text);
        Assert.EndsWith(": Restart at noon", chat.Items.Single().Text);
        Assert.Equal(Color.Red, chat.Items.Single().TextColor);
        Assert.Equal(string.Empty, console.Get<vTextBox>("vTextBoxAdminChat").Text);
        // The player hears the same text on the ServerForced channel.
        Assert.Equal(ChatChannels.ServerForced, player.Hear(line => line.Text == "Restart at noon").Channel);
      }
    }

    [Fact]
    public void UpdateTimeSetsTheServerClockKeepingItsDate()
    {
      using (var console = new AdminConsole(93006, s =>
      {
        // With time frozen, the server clock cannot move between setting it and checking it.
        s.FreezeTime = true;
        s.RealmTime = new DateTime(1234, 5, 6, 1, 2, 3);
      }))
      {
        console.WaitConnected();
        var time = console.Link.Server.GetEntities(Aspect.All(typeof(Time))).Select(console.Link.Server.GetComponent<Time>).Single();
        // The window's date fields fill from the server only after a while, so the year is awaited
        // before the time is changed.
        console.Until(() => console.Get<vNumericUpDown>("vNumericUpDownVitalYear").Value == 1234, "the server time in the window");
        console.ShowTab("vTabPageServerControl");

        console.Get<vNumericUpDown>("vNumericUpDownVitalHour").Value = 7;
        console.Get<vNumericUpDown>("vNumericUpDown_Minute").Value = 8;
        console.Get<vNumericUpDown>("vNumericUpDown_Second").Value = 9;
        console.Get<vButton>("vButton_UpdateTime").PerformClick();

        // Only the clock part changes; the date stays as the realm had it.
        console.Until(() => time.Date == new DateTime(1234, 5, 6, 7, 8, 9), "the new time on the server");
        Assert.True(time.FreezeTime);
      }
    }

    [Fact]
    public void ADayLengthOfZeroStopsTheClockOnTheServerAndInTheWindow()
    {
      // Time is not frozen here, so the clock runs until the day length is set to zero.
      using (var console = new AdminConsole(93008, s => s.RealmTime = new DateTime(1234, 5, 6, 1, 2, 3)))
      {
        console.WaitConnected();
        var time = console.Link.Server.GetEntities(Aspect.All(typeof(Time))).Select(console.Link.Server.GetComponent<Time>).Single();
        console.Until(() => console.Get<vLabel>("vLabel_CurrentTime").Text.Contains("1234"), "the server time on the window's clock");
        console.ShowTab("vTabPageServerControl");

        // A value of 0 in this box becomes a day length of 0 minutes on the server.
        console.Get<vTextBox>("vTextBoxTimeDilationFactor").Text = "0";
        console.Get<vButton>("vButton_UpdateDayLength").PerformClick();
        console.Until(() => time.DayLengthInMinutes == 0, "the day length on the server");
        DateTime stopped = time.Date;
        string shown = console.Get<vLabel>("vLabel_CurrentTime").Text;
        // For 2.5 s the message loop keeps running, which gives the window's clock time to change
        // if it were still running.
        DateTime end = DateTime.UtcNow.AddSeconds(2.5);
        console.Until(() => DateTime.UtcNow > end, "two ticks of the window's clock");

        Assert.Equal(stopped, time.Date);
        // Both the server's date and the window's clock text must be unchanged after the wait.
        Assert.Equal(shown, console.Get<vLabel>("vLabel_CurrentTime").Text);

        // Setting 60 must get the server clock moving past the stopped date again.
        console.Get<vTextBox>("vTextBoxTimeDilationFactor").Text = "60";
        console.Get<vButton>("vButton_UpdateDayLength").PerformClick();
        console.Until(() => time.Date > stopped, "the server's clock running again");
      }
    }

    [Fact]
    public void StopServerStopsTheRealmAndClosesTheWindow()
    {
      using (var console = new AdminConsole(93007))
      {
        console.WaitConnected();
        console.ShowTab("vTabPageServerControl");

        console.Get<vButton>("vButtonStopServer").PerformClick();

        // The stop is awaited on the server side; by then the window must have closed and been
        // disposed.
        console.Until(() => console.Link.Server.ServerStopped, "server stop");
        Assert.True(console.Form.IsDisposed);
      }
    }

    /// <summary>
    /// Puts the reason into the remove dialog's only text box and presses its only button whose
    /// text ends in " player"; Single throws unless the dialog has exactly one of each.
    /// </summary>
    private static void Confirm(RemoveForm form, string reason)
    {
      form.Controls.OfType<TextBox>().Single().Text = reason;
      form.Controls.OfType<Button>().Single(b => b.Text.EndsWith(" player")).PerformClick();
    }
  }
}
