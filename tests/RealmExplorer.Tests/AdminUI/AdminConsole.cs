using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RealmExplorer.Server;
using RealmExplorer.Server.Admin.UI.Forms;
using RealmExplorer.Server.API;
using RealmExplorer.Tests.ServerAPI;
using VIBlend.WinForms.Controls;

namespace RealmExplorer.Tests.AdminUI
{
  /// <summary>
  /// The admin console's window, opened as the program opens it, on a realm server started in this
  /// process (see PlayerRealm). Controls are found by their designer names.
  /// </summary>
  internal sealed class AdminConsole : IDisposable
  {
    public AdminConsole(int realmId, Action<Settings> configure = null, string password = AdminLink.AdminPassword)
    {
      Link = Players.PlayerRealm.Open(realmId, configure);
      Form = new RealmRunningForm("localhost", Link.Server.Settings.Port, password, false, new RealmExplorerServer());
      Form.Show();
    }

    public AdminLink Link { get; private set; }

    public RealmRunningForm Form { get; private set; }

    public T Get<T>(string name) where T : Control
    {
      return (T)Form.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Runs the window's message loop until the condition holds, for up to 15 s.
    /// </summary>
    public void Until(Func<bool> done, string what)
    {
      DateTime end = DateTime.UtcNow.AddSeconds(15);
      while (!done())
      {
        if (DateTime.UtcNow > end)
        {
          throw new TimeoutException("No " + what + " within 15 s.");
        }
        Application.DoEvents();
        Thread.Sleep(20);
      }
    }

    /// <summary>
    /// Waits until the realm's settings have filled the window.
    /// </summary>
    public void WaitConnected()
    {
      Until(() => Get<vTabControl>("vTabControlServerControl").Enabled, "settings in the window");
    }

    public void ShowTab(string page)
    {
      Get<vTabControl>("vTabControlServerControl").SelectedTab = Get<vTabPage>(page);
      Application.DoEvents();
    }

    /// <summary>
    /// Selects the item as a click on it does: selection, then the mouse-up on the item.
    /// </summary>
    public static void Click(vListBox list, ListItem item)
    {
      list.SelectedItem = item;
      var bounds = list.GetItemRectangle(list.SelectedIndex);
      typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 2, bounds.Y + 2, 0) });
    }

    public void Dispose()
    {
      if (!Form.IsDisposed)
      {
        Form.Close();
        Form.Dispose();
      }
      Link.Dispose();
    }
  }
}
