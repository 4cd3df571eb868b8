/*
 * Event handlers for the realm configuration form. They cover editing periodic messages, loading a
 * selected admin or moderator into the account fields, keeping an ordered list of script
 * directories and closing the form so another realm can be chosen. The script directory list box
 * and the scripts combo box are shared state. The add-script button's enabled state is kept in
 * step by the combo-change, add and delete handlers, so an already-listed path cannot be added
 * again. UpdateButtons derives the up and down buttons from the list's selected index after each
 * selection or move.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.API;
using RealmExplorer.UI.Common.Controls.Helpers;
using RealmExplorer.UI.Common.Forms;
using VIBlend.Utilities;

namespace RealmExplorer.Server.Configuration.UI.Forms
{
    public partial class RealmConfigurationForm
    {
        /// <summary>
        /// Pressing Enter in the message box runs the same logic as clicking save, passing the key
        /// event on as the event args.
        /// </summary>
        private void vTextBoxPeriodicMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                vButtonSavePeriodicMessage_Click(sender, e);
            }
        }

        private void vListBoxPeriodicMessage_ItemMouseUp(object sender, VIBlend.WinForms.Controls.ListItemMouseEventArgs e)
        {
            // Clicking an entry copies its text and interval back into the editors; the item's
            // Value is cast to int, so entries must store the interval as a boxed int.
            var li = vListBoxPeriodicMessage.SelectedItem;

            if (li != null)
            {
                vTextBoxPeriodicMessage.Text = li.Text;
                vNumericUpDownPeriodicMessageInterval.Value = (int)li.Value;
            }
        }

        private void vCheckBoxPasswordRequired_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes this handler is only attached to a vCheckBox; the password box is
            // editable only while it is checked.
            vTextBoxPassword.Enabled = ((VIBlend.WinForms.Controls.vCheckBox)sender).Checked;
        }

        private void vListBoxConfigureInGameAdmins_ItemMouseUp(object sender, VIBlend.WinForms.Controls.ListItemMouseEventArgs e)
        {
            if (vListBoxConfigureInGameAdmins.SelectedItem != null)
            {
                var admin = vListBoxConfigureInGameAdmins.SelectedItem.Value as GameAdmin;
                PopulateFieldsWithAdmin(admin);
                // Clearing the moderator selection leaves only the admin list highlighted,
                // matching what the account fields now show.
                vListBoxConfigureInGameModerators.SelectedIndex = -1;
            }
        }

        private void vListBoxConfigureInGameModerators_ItemMouseUp(object sender, VIBlend.WinForms.Controls.ListItemMouseEventArgs e)
        {
            if (vListBoxConfigureInGameModerators.SelectedItem != null)
            {
                var admin = vListBoxConfigureInGameModerators.SelectedItem.Value as GameAdmin;
                PopulateFieldsWithAdmin(admin);
                // Mirrors the admin handler, clearing the admin list's selection instead.
                vListBoxConfigureInGameAdmins.SelectedIndex = -1;
            }
        }

        private void PopulateFieldsWithAdmin(GameAdmin admin)
        {
            // The role is matched against each combo item's Value; if none matches, the previous
            // role selection stays while the account name is still overwritten.
            var selectedItem =  vComboBoxServerAdminAccountType.Items.FirstOrDefault(i => (ServerAdminRole) i.Value == admin.Role  );

            if (selectedItem != null)
            {
                vComboBoxServerAdminAccountType.SelectedItem = selectedItem;
            }
            vTextBoxServerAdminAccountName.Text = admin.AccountName;
        }

        private void vButtonSelectNewRealm_Click(object sender, EventArgs e)
        {
            // The flag is set before Close, so it is already false when the closing logic runs.
            CloseWelcome = false;
            Close();
        }

        private void vListBoxScriptDirectories_ItemMouseUp(object sender, VIBlend.WinForms.Controls.ListItemMouseEventArgs e)
        {
            if (vListBoxScriptDirectories.SelectedItem == null)
            {
                // With no selection the index is -1, so up is disabled and down is enabled
                // whenever the list has any items. For example, with three items, up is off and
                // down is on.
                UpdateButtons();
                return;
            }

            var path =  vListBoxScriptDirectories.SelectedItem.Value as string;
            // An entry with no path gets no move or delete actions.
            if (string.IsNullOrEmpty(path))
            {
                vButtonMoveScriptItemUp.Enabled = false;
                vButtonMoveScriptItemDown.Enabled = false;
                vButtonDeleteScriptDirectory.Enabled = false;

                return;
            }

            vButtonDeleteScriptDirectory.Enabled = true;

            UpdateButtons();
        }

        private void UpdateButtons()
        {
            vButtonMoveScriptItemUp.Enabled = vListBoxScriptDirectories.SelectedIndex > 0;
            // With three items and index 2 selected, up is enabled (2 > 0) and down is disabled (2
            // < 2 is false).
            vButtonMoveScriptItemDown.Enabled = vListBoxScriptDirectories.SelectedIndex < vListBoxScriptDirectories.Items.Count - 1;
        }

        private void vButtonMoveScriptItemUp_Click(object sender, EventArgs e)
        {
            if (vListBoxScriptDirectories.SelectedIndex >= 1)
            {
                var index = vListBoxScriptDirectories.SelectedIndex;
                var path = vListBoxScriptDirectories.SelectedItem.Value as string;

                // The entry is rebuilt from its path, with the same text and value, and inserted
                // one slot higher. For example, index 2 moves to 1. Reselecting the new slot lets
                // repeated clicks keep moving the same entry.
                vListBoxScriptDirectories.Items.RemoveAt(index);
                vListBoxScriptDirectories.Items.Insert(ControlBuilder.GetGenericListItem(path, path, StringAlignment.Near), index - 1);

                vListBoxScriptDirectories.SelectedIndex = index - 1;
            }

            UpdateButtons();
        }

        private void vButtonMoveScriptItemDown_Click(object sender, EventArgs e)
        {
            // The index must be selected and not already last, so index + 1 stays within the list.
            if (vListBoxScriptDirectories.SelectedIndex > -1 && vListBoxScriptDirectories.SelectedIndex < (vListBoxScriptDirectories.Items.Count - 1))
            {
                var index = vListBoxScriptDirectories.SelectedIndex;
                var path = vListBoxScriptDirectories.SelectedItem.Value as string;

                vListBoxScriptDirectories.Items.RemoveAt(index);
                vListBoxScriptDirectories.Items.Insert(ControlBuilder.GetGenericListItem(path, path, StringAlignment.Near), index + 1);

                vListBoxScriptDirectories.SelectedIndex = index + 1;
            }

            UpdateButtons();
        }

        private void vButtonDeleteScriptDirectory_Click(object sender, EventArgs e)
        {
            if (vListBoxScriptDirectories.SelectedIndex >= 0)
            {
                // If the removed directory is the one currently chosen in the combo, it can be
                // added again, so the add button is re-enabled.
                if (vComboBoxScripts.SelectedItem != null && vListBoxScriptDirectories.SelectedItem.Value == vComboBoxScripts.SelectedItem.Value)
                {
                    vButtonAddScript.Enabled = true;
                }

                var index = vListBoxScriptDirectories.SelectedIndex;

                vListBoxScriptDirectories.Items.RemoveAt(index);
            }
        }

        private void vButtonOpenScriptsFolder_Click(object sender, EventArgs e)
        {
            // A false return means the folder could not be opened and is reported as missing.
            if (!RealmExplorerServer.OpenScriptsDirectory())
            {
                global::RealmExplorer.UI.Common.Forms.Forms.ShowErrorForm(this, "Scripts folder does not exist!", "OK", "Error");
            }
        }

        private void vButtonAddScript_Click(object sender, EventArgs e)
        {
            if (vComboBoxScripts.SelectedItem != null)
            {
                var path = vComboBoxScripts.SelectedItem.Value as string;

                if (path != null)
                {
                    // Duplicates are ignored. After adding, the button is disabled because the
                    // combo's selection is now listed.
                    if (vListBoxScriptDirectories.Items.Any(li => li.Value as string == path)) return;
                    vListBoxScriptDirectories.Items.Add(ControlBuilder.GetGenericListItem(path, path, StringAlignment.Near));
                    vButtonAddScript.Enabled = false;
                }
            }
        }

        private void vComboBoxScripts_SelectedItemChanged(object sender, EventArgs e)
        {
            if (vComboBoxScripts.SelectedItem != null)
            {
                var path = vComboBoxScripts.SelectedItem.Value as string;

                if (path != null)
                {
                    // Add is enabled only when the selection carries a string path that is not
                    // already in the list; every other case disables it.
                    if (vListBoxScriptDirectories.Items.Any(li => li.Value as string == path))
                    {
                        vButtonAddScript.Enabled = false;
                        return;
                    }

                    vButtonAddScript.Enabled = true;
                    return;
                }

                vButtonAddScript.Enabled = false;
                return;
            }
            vButtonAddScript.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose call, not when called from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
