/*
 * Checks that LoadEnumIntoComboBox replaces a combo box's items with every DayOfWeek name, in enum
 * order, and selects the given value by its Value and Text.
 */
using System;
using System.Linq;
using RealmExplorer.UI.Common.Controls.Helpers;
using VIBlend.WinForms.Controls;
using Xunit;

namespace RealmExplorer.Tests.UICommon
{
  [Collection(WinFormsCollection.Name)]
  public class ControlHelperTests
  {
    [Fact]
    public void LoadEnumIntoComboBoxListsEveryValueAndSelectsTheGivenOne()
    {
      using (var combo = new vComboBox())
      {
        // A leftover item that the load must clear.
        combo.Items.Add("stale");

        ControlHelper.LoadEnumIntoComboBox<DayOfWeek>(combo, DayOfWeek.Wednesday);

        Assert.Equal(Enum.GetNames(typeof(DayOfWeek)), combo.Items.Select(i => i.Text));
        Assert.Equal(DayOfWeek.Wednesday, combo.SelectedItem.Value);
        Assert.Equal("Wednesday", combo.SelectedItem.Text);
      }
    }
  }
}
