// Stand-in for the Infragistics controls (namespace Infragistics.Win.UltraWinExplorerBar): a task bar of groups and items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum ItemStyle
    {
        Default,
        Button,
        StateButton,
        Separator
    }

    public enum ScrollbarStyle
    {
        Automatic,
        Never
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        public UltraExplorerBarItem Item { get; private set; }
    }

    public class AppearancesSmall
    {
        public Appearance Appearance { get; set; }
    }

    public class ItemSettings
    {
        public ItemSettings()
        {
            AppearancesSmall = new AppearancesSmall();
        }

        public ItemStyle Style { get; set; }
        /// <summary>
        /// ReserveImageSpace and UseDefaultImage are stored but never read in this stub, so an item
        /// without an image starts its text at the left margin, whereas the library control can
        /// reserve image space.
        /// </summary>
        public DefaultableBoolean ReserveImageSpace { get; set; }
        public DefaultableBoolean UseDefaultImage { get; set; }
        public AppearancesSmall AppearancesSmall { get; private set; }
    }

    /// <summary>
    /// One line of a group. One instance may stand in several groups at once.
    /// </summary>
    public class UltraExplorerBarItem
    {
        /// <summary>
        /// Raised when a shown property of any item changes, so that the bars showing it repaint.
        /// </summary>
        internal static event EventHandler Changed;

        private string text = string.Empty;
        private bool visible = true;

        public UltraExplorerBarItem()
        {
            Settings = new ItemSettings();
        }

        public string Key { get; set; }
        public ItemSettings Settings { get; private set; }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class UltraExplorerBarItemsCollection : KeyedList<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
        {
            this.group = group;
        }

        public UltraExplorerBarItem Add(string key, string text)
        {
            return Add(new UltraExplorerBarItem { Key = key, Text = text });
        }

        protected override string KeyOf(UltraExplorerBarItem item)
        {
            return item.Key;
        }

        protected override void OnChanged()
        {
            if (group.Bar != null)
                group.Bar.OnContentChanged();
        }
    }

    public class UltraExplorerBarGroup
    {
        private bool expanded = true;

        public UltraExplorerBarGroup()
        {
            Items = new UltraExplorerBarItemsCollection(this);
            ItemSettings = new ItemSettings();
        }

        internal UltraExplorerBar Bar { get; set; }
        public UltraExplorerBarItemsCollection Items { get; private set; }
        public ItemSettings ItemSettings { get; private set; }
        public string Key { get; set; }
        public string Text { get; set; }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                if (Bar != null)
                    Bar.OnContentChanged();
            }
        }

        /// <summary>
        /// The item's own style, or the group's where the item leaves it at Default.
        /// </summary>
        internal ItemStyle StyleOf(UltraExplorerBarItem item)
        {
            return item.Settings.Style != ItemStyle.Default ? item.Settings.Style : ItemSettings.Style;
        }
    }

    public class UltraExplorerBarGroupsCollection : KeyedList<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar bar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
        {
            this.bar = bar;
        }

        protected override string KeyOf(UltraExplorerBarGroup group)
        {
            return group.Key;
        }

        protected override void OnChanged()
        {
            foreach (UltraExplorerBarGroup group in this)
                group.Bar = bar;
            bar.OnContentChanged();
        }
    }

    /// <summary>
    /// Draws each group as a header with its visible items under it; a click on a header folds the
    /// group, a click on a button item raises <see cref="ItemClick"/>.
    /// </summary>
    public class UltraExplorerBar : Control, ISupportInitialize
    {
        private const int Gap = 6;
        private int updating;
        private readonly List<KeyValuePair<Rectangle, object>> parts = new List<KeyValuePair<Rectangle, object>>();

        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection(this);
            Appearance = new Appearance();
            ImageSizeSmall = new Size(16, 16);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            UltraExplorerBarItem.Changed += OnItemChanged;
        }

        public event ItemClickEventHandler ItemClick;

        public Appearance Appearance { get; set; }
        /// <summary>
        /// BorderStyle and SupportThemes are only stored in this stub; no border or themed look is
        /// drawn, unlike the library control, which draws the chosen border.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }
        public UltraExplorerBarGroupsCollection Groups { get; private set; }
        public int GroupSpacing { get; set; }
        public Size ImageSizeSmall { get; set; }
        /// <summary>
        /// Scrollbars is stored but never read in this stub, so parts below the bottom edge are cut
        /// off, while the library control scrolls them.
        /// </summary>
        public ScrollbarStyle Scrollbars { get; set; }
        /// <summary>
        /// ShowDefaultContextMenu is only stored here; this stub never shows a context menu, while
        /// the library control shows its default one when this is true.
        /// </summary>
        public bool ShowDefaultContextMenu { get; set; }
        public bool SupportThemes { get; set; }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (updating > 0)
                updating--;
            OnContentChanged();
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        internal void OnContentChanged()
        {
            if (updating == 0)
                Invalidate();
        }

        private void OnItemChanged(object sender, EventArgs e)
        {
            OnContentChanged();
        }

        protected override void Dispose(bool disposing)
        {
            UltraExplorerBarItem.Changed -= OnItemChanged;
            base.Dispose(disposing);
        }

        private static Image ImageOf(UltraExplorerBarItem item)
        {
            Appearance appearance = item.Settings.AppearancesSmall.Appearance;
            return appearance == null ? null : appearance.Image as Image;
        }

        /// <summary>
        /// Lays out the headers and visible items from the top; each part keeps its group or item.
        /// </summary>
        private void Arrange()
        {
            parts.Clear();
            int y = 0;
            int line = Font.Height + Gap;
            foreach (UltraExplorerBarGroup group in Groups)
            {
                parts.Add(new KeyValuePair<Rectangle, object>(new Rectangle(0, y, Width, line + Gap), group));
                y += line + Gap;
                if (group.Expanded)
                {
                    foreach (UltraExplorerBarItem item in group.Items)
                    {
                        if (!item.Visible)
                            continue;
                        int height = group.StyleOf(item) == ItemStyle.Separator ? Gap * 2
                            : Math.Max(line, ImageOf(item) == null ? 0 : ImageSizeSmall.Height + 4);
                        parts.Add(new KeyValuePair<Rectangle, object>(new Rectangle(0, y, Width, height), new KeyValuePair<UltraExplorerBarGroup, UltraExplorerBarItem>(group, item)));
                        y += height;
                    }
                }
                y += GroupSpacing;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = Appearance.BackColor.IsEmpty ? BackColor : Appearance.BackColor;
            Color back2 = Appearance.BackColor2.IsEmpty ? back : Appearance.BackColor2;
            Color fore = Appearance.ForeColor.IsEmpty ? ForeColor : Appearance.ForeColor;
            if (Width > 0 && Height > 0)
                using (Brush brush = new LinearGradientBrush(ClientRectangle, back, back2, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            Arrange();
            foreach (KeyValuePair<Rectangle, object> part in parts)
            {
                Rectangle r = part.Key;
                UltraExplorerBarGroup group = part.Value as UltraExplorerBarGroup;
                if (group != null)
                {
                    using (Brush header = new SolidBrush(ControlPaint.Dark(back, 0.1f)))
                        e.Graphics.FillRectangle(header, Gap / 2, r.Y + Gap / 2, r.Width - Gap, r.Height - Gap);
                    TextRenderer.DrawText(e.Graphics, (group.Expanded ? "▾ " : "▸ ") + group.Text, Font, new Rectangle(Gap, r.Y, r.Width - Gap * 2, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    continue;
                }
                var entry = (KeyValuePair<UltraExplorerBarGroup, UltraExplorerBarItem>)part.Value;
                if (entry.Key.StyleOf(entry.Value) == ItemStyle.Separator)
                {
                    using (Pen pen = new Pen(fore))
                        e.Graphics.DrawLine(pen, Gap * 2, r.Y + r.Height / 2, r.Width - Gap * 2, r.Y + r.Height / 2);
                    continue;
                }
                int x = Gap * 2;
                Image image = ImageOf(entry.Value);
                if (image != null)
                {
                    e.Graphics.DrawImage(image, x, r.Y + (r.Height - ImageSizeSmall.Height) / 2, ImageSizeSmall.Width, ImageSizeSmall.Height);
                    x += ImageSizeSmall.Width + Gap;
                }
                TextRenderer.DrawText(e.Graphics, entry.Value.Text, Font, new Rectangle(x, r.Y, r.Width - x - Gap, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        private object PartAt(Point point)
        {
            foreach (KeyValuePair<Rectangle, object> part in parts)
                if (part.Key.Contains(point))
                    return part.Value;
            return null;
        }

        private static bool IsButton(object part)
        {
            if (!(part is KeyValuePair<UltraExplorerBarGroup, UltraExplorerBarItem>))
                return false;
            var entry = (KeyValuePair<UltraExplorerBarGroup, UltraExplorerBarItem>)part;
            // Only Button-style items count as clickable in this stub; clicking a StateButton item
            // does nothing, whereas in the library control a state button toggles its checked
            // state.
            return entry.Key.StyleOf(entry.Value) == ItemStyle.Button;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            object part = PartAt(e.Location);
            Cursor = part is UltraExplorerBarGroup || IsButton(part) ? Cursors.Hand : Cursors.Default;
            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            object part = PartAt(e.Location);
            UltraExplorerBarGroup group = part as UltraExplorerBarGroup;
            if (group != null)
                group.Expanded = !group.Expanded;
            else if (IsButton(part) && ItemClick != null)
                ItemClick(this, new ItemEventArgs(((KeyValuePair<UltraExplorerBarGroup, UltraExplorerBarItem>)part).Value));
            base.OnMouseClick(e);
        }
    }
}
