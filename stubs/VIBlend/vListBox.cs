// Stand-in for the VIBlend WinForms controls library, written for this project: vListBox, a
// standard owner-drawn ListBox whose items are ListItems.
namespace VIBlend.WinForms.Controls
{
    using System;
    using System.Windows.Forms;
    using VIBlend.Utilities;

    /// <summary>
    /// List box of ListItems, each drawn in its own font and colours.
    /// </summary>
    public class vListBox : ListBox
    {
        private readonly ListItemCollection items;

        public vListBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.IntegralHeight = false;
            this.items = new ListItemCollection(base.Items);
        }

        /// <summary>
        /// Raised when the mouse is released over an item, after the item has been selected.
        /// </summary>
        public event EventHandler<ListItemMouseEventArgs> ItemMouseUp;

        public new ListItemCollection Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// Gets the first selected item, or selects only the given one (null clears the selection).
        /// </summary>
        public new ListItem SelectedItem
        {
            get
            {
                return base.SelectedItem as ListItem;
            }

            set
            {
                this.ClearSelected();
                if (value != null)
                {
                    int index = base.Items.IndexOf(value);
                    if (index >= 0)
                    {
                        this.SetSelected(index, true);
                    }
                }
            }
        }

        public byte RoundedCornersMaskListItem { get; set; }

        public bool SmartScrollEnabled { get; set; }

        public VIBLEND_THEME VIBlendScrollBarsTheme { get; set; }

        public VIBLEND_THEME VIBlendTheme { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ListItemPainter.Draw(this, base.Items, e);
            base.OnDrawItem(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.IndexFromPoint(e.Location) != ListBox.NoMatches && this.ItemMouseUp != null)
            {
                this.ItemMouseUp(this, new ListItemMouseEventArgs(e));
            }

            base.OnMouseUp(e);
        }
    }
}
