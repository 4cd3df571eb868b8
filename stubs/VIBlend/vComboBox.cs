// Stand-in for the VIBlend WinForms controls library, written for this project: vComboBox, a
// standard owner-drawn drop-down list whose items are ListItems.
namespace VIBlend.WinForms.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    /// <summary>
    /// Drop-down list of ListItems, each drawn in its own font and colours.
    /// </summary>
    public class vComboBox : ComboBox
    {
        private readonly ListItemCollection items;

        public vComboBox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.items = new ListItemCollection(base.Items);
        }

        /// <summary>
        /// Raised when another item (or none) becomes the selected one.
        /// </summary>
        public event EventHandler SelectedItemChanged;

        public new ListItemCollection Items
        {
            get { return this.items; }
        }

        public new ListItem SelectedItem
        {
            get { return base.SelectedItem as ListItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>
        /// Text meant to show while nothing is selected.
        /// </summary>
        public string DefaultText { get; set; }

        public Size DropDownMaximumSize { get; set; }

        public Size DropDownMinimumSize { get; set; }

        public SizingDirection DropDownResizeDirection { get; set; }

        public byte RoundedCornersMaskListItem { get; set; }

        public bool UseThemeBackColor { get; set; }

        public bool UseThemeDropDownArrowColor { get; set; }

        public bool UseThemeFont { get; set; }

        public VIBLEND_THEME VIBlendScrollBarsTheme { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ListItemPainter.Draw(this, base.Items, e);
            base.OnDrawItem(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.SelectedItemChanged != null)
            {
                this.SelectedItemChanged(this, EventArgs.Empty);
            }
        }
    }
}
