// Stand-in for the VIBlend WinForms controls library, written for this project: the item model of
// vListBox and vComboBox (ListItem, its collection, the mouse-up event args and the painter that
// draws each item in its own font and colours).
namespace VIBlend.WinForms.Controls
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// One entry of a vListBox or vComboBox: shown text, a value for the caller, and how it is drawn.
    /// </summary>
    public class ListItem
    {
        public ListItem()
        {
            this.StringAlignment = StringAlignment.Near;
            this.UseThemeTextColor = true;
        }

        public string Text { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Font of this item; null draws it in the control's font.
        /// </summary>
        public Font Font { get; set; }

        public StringAlignment StringAlignment { get; set; }

        public Color TextColor { get; set; }

        public Color SelectedTextColor { get; set; }

        public Color HighlightTextColor { get; set; }

        /// <summary>
        /// When true the control's colours are used and the item's own colours are ignored.
        /// </summary>
        public bool UseThemeTextColor { get; set; }

        public override string ToString()
        {
            return this.Text ?? string.Empty;
        }
    }

    /// <summary>
    /// The items of a vListBox or vComboBox, kept in the underlying standard control's list.
    /// </summary>
    public class ListItemCollection : IEnumerable<ListItem>
    {
        private readonly IList items;

        internal ListItemCollection(IList items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public ListItem this[int index]
        {
            get { return (ListItem)this.items[index]; }
        }

        /// <summary>
        /// Appends the item and returns it.
        /// </summary>
        public ListItem Add(ListItem item)
        {
            this.items.Add(item);
            return item;
        }

        /// <summary>
        /// Appends an item showing the text, with the text as its value.
        /// </summary>
        public ListItem Add(string text)
        {
            return this.Add(new ListItem { Text = text, Value = text });
        }

        /// <summary>
        /// Puts the item at the index (note the order: item first).
        /// </summary>
        public void Insert(ListItem item, int index)
        {
            this.items.Insert(index, item);
        }

        public void Remove(ListItem item)
        {
            this.items.Remove(item);
        }

        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public IEnumerator<ListItem> GetEnumerator()
        {
            // A copy, so that callers may remove items while they walk the list.
            List<ListItem> copy = new List<ListItem>(this.items.Count);
            foreach (object item in this.items)
            {
                copy.Add((ListItem)item);
            }

            return copy.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Raised by vListBox when the mouse is released over an item (after the item is selected).
    /// </summary>
    public class ListItemMouseEventArgs : MouseEventArgs
    {
        public ListItemMouseEventArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }
    }

    /// <summary>
    /// Draws a ListItem into an owner-drawn list or combo box.
    /// </summary>
    internal static class ListItemPainter
    {
        internal static void Draw(Control owner, IList items, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= items.Count)
            {
                return;
            }

            ListItem item = (ListItem)items[e.Index];
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            bool hot = (e.State & DrawItemState.HotLight) == DrawItemState.HotLight;

            Color color = selected ? SystemColors.HighlightText : owner.ForeColor;
            if (!item.UseThemeTextColor)
            {
                Color own = selected ? item.SelectedTextColor : hot ? item.HighlightTextColor : item.TextColor;
                if (!own.IsEmpty)
                {
                    color = own;
                }
            }

            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(color))
            {
                format.Alignment = item.StringAlignment;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                e.Graphics.DrawString(item.ToString(), item.Font ?? owner.Font, brush, e.Bounds, format);
            }

            e.DrawFocusRectangle();
        }
    }
}
