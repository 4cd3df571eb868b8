namespace RealmExplorer.UI.Common.Controls.Helpers
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using VIBlend.WinForms.Controls;

    /// <summary>
    /// Class <see cref="ControlHelper"/> provides methods for common control management tasks.
    /// </summary>
    public static class ControlHelper
    {
        /// <summary>
        /// Creates NumericUpDown Event handles to recolour the numeric control
        /// </summary>
        /// <param name="controls">
        /// The Collection of Controls to scan
        /// </param>
        /// <param name="eh">
        /// The <see cref="EventHandler"/> to add to each control.
        /// </param>
        public static void AddNumericUpDownEventHandles(Control.ControlCollection controls, EventHandler eh)
        {
            // Recurses into every child collection, so numeric controls inside nested containers
            // are found. Each call adds another subscription, so calling it twice on the same tree
            // runs the handler twice per event.
            foreach (Control control in controls)
            {
                if (control is vNumericUpDown)
                {
                    vNumericUpDown vnumericupdown = (vNumericUpDown)control;

                    // Apply Trigger Actions
                    vnumericupdown.ValueChanged += eh;
                    // TextChanged catches typed input as well as the ValueChanged raised by the
                    // spinner.
                    vnumericupdown.TextChanged += eh;
                }

                if (control.Controls.Count > 0)
                {
                    AddNumericUpDownEventHandles(control.Controls, eh);
                }
            }
        }

        /// <summary>
        /// Loads and Enum <see cref="Type"/> in to a <see cref="vComboBox"/> control.
        /// </summary>
        /// <typeparam name="T">
        /// The Enum Type to Load
        /// </typeparam>
        /// <param name="comboBox">
        /// The vComboBox To Load
        /// </param>
        public static void LoadEnumIntoComboBox<T>(vComboBox comboBox, object selectedItem)
        {
            // selectedItem must be a boxed T, and a null or any other type throws on this cast. If
            // no value equals it, nothing is selected after Clear. These items use plain
            // theme-coloured text, unlike the gold items of the overload below.
            T selected = (T)selectedItem;
            comboBox.Items.Clear();
            Array itemValues = Enum.GetValues(typeof(T));
            ListItem li;

            foreach (T value in itemValues)
            {
                li = new ListItem();
                li.Text = value.ToString();
                li.Value = value;
                li.Font = new System.Drawing.Font("Trebuchet MS", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                comboBox.Items.Add(li);

                if (value.Equals(selected))
                {
                    comboBox.SelectedItem = li;
                }
            }
        }

        public static void LoadEnumIntoComboBox<T>(vComboBox comboBox)
        {
            comboBox.Items.Clear();
            // T must be an enum type, otherwise Enum.GetValues throws. Items follow the order of
            // the underlying values.
            Array itemValues = Enum.GetValues(typeof(T));
            ListItem li;

            foreach (T value in itemValues)
            {
                li = ControlBuilder.GetGenericListItem(value.ToString(), value);
                comboBox.Items.Add(li);
            }
        }

        public static void LoadEnumIntoListBox<T>(vListBox listBox)
        {
            listBox.Items.Clear();
            Array itemValues = Enum.GetValues(typeof(T));
            ListItem li;

            foreach (T value in itemValues)
            {
                li = ControlBuilder.GetGenericListItem(value.ToString(), value);
                listBox.Items.Add(li);
            }
        }

        public static void NumericUpDownRangeCheck(Object sender, EventArgs e)
        {
            // General Range Check for NumericUpDowns
            vNumericUpDown box = sender as vNumericUpDown;

            // sender must be a vNumericUpDown, otherwise box is null and reading Text throws.
            int number;
            // A failed parse leaves number at 0, which is then clamped. That covers empty text,
            // letters, decimals such as "2.5", and numbers beyond int range. Example: with Minimum
            // 1, the text "abc" gives 0 and then 1.
            int.TryParse(box.Text, out number);

            box.Value = number;

            // Example: with Maximum 50, typing "75" sets both Value and Text to 50. Text is
            // rewritten in the invariant culture so it matches the clamped Value.
            if (box.Value > box.Maximum)
            {
                box.Value = box.Maximum;
                box.Text = box.Value.ToString(CultureInfo.InvariantCulture);
            }

            if (box.Value < box.Minimum)
            {
                box.Value = box.Minimum;
                box.Text = box.Value.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
