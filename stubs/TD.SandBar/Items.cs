// A small replacement of TD.SandBar's bar items, written from their callers in BrareNex: each
// item is a component that owns one WinForms ToolStripItem, raises Activate on a click and
// BeforePopup before its menu opens, and keeps a separator before it for BeginGroup.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    public class MenuPopupEventArgs : EventArgs
    {
        public MenuPopupEventArgs(Point position)
        {
            Position = position;
        }

        // Screen point where the menu opens.
        public Point Position { get; private set; }
    }

    public abstract class ToolbarItemBase : Component
    {
        internal readonly ToolStripItem Item;
        internal readonly ToolStripSeparator Separator = new ToolStripSeparator();
        private bool beginGroup;

        internal ToolbarItemBase(ToolStripItem item)
        {
            Item = item;
            Separator.Available = false;
            ToolStripSplitButton split = item as ToolStripSplitButton;
            if (split == null)
                item.Click += delegate { OnActivate(); };
            else
                // The button part of a drop-down item without an Activate handler opens the menu.
                split.ButtonClick += delegate
                {
                    if (!OnActivate())
                        split.ShowDropDown();
                };
        }

        public event EventHandler Activate;

        public string Text
        {
            get { return Item.Text; }
            set { Item.Text = value; }
        }

        public string ToolTipText
        {
            get { return Item.ToolTipText; }
            set { Item.ToolTipText = value; }
        }

        public int ImageIndex
        {
            get { return Item.ImageIndex; }
            set { Item.ImageIndex = value; }
        }

        public bool Enabled
        {
            get { return Item.Enabled; }
            set { Item.Enabled = value; }
        }

        public bool Visible
        {
            get { return Item.Available; }
            set
            {
                Item.Available = value;
                Separator.Available = value && beginGroup;
            }
        }

        // Puts a separator before the item.
        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                Separator.Available = value && Item.Available;
            }
        }

        public Font Font
        {
            get { return Item.Font; }
            set { Item.Font = value; }
        }

        public Color ForeColor
        {
            get { return Item.ForeColor; }
            set { Item.ForeColor = value; }
        }

        public object Tag { get; set; }

        private bool OnActivate()
        {
            if (Activate == null)
                return false;
            Activate(this, EventArgs.Empty);
            return true;
        }
    }

    // Keeps the bar's or menu's ToolStripItems in step: each item follows its separator.
    public class ToolbarItemBaseCollection : Collection<ToolbarItemBase>
    {
        private readonly ToolStripItemCollection target;

        internal ToolbarItemBaseCollection(ToolStripItemCollection target)
        {
            this.target = target;
        }

        public void AddRange(ToolbarItemBase[] items)
        {
            foreach (ToolbarItemBase item in items)
                Add(item);
        }

        protected override void InsertItem(int index, ToolbarItemBase item)
        {
            base.InsertItem(index, item);
            target.Insert(2 * index, item.Item);
            target.Insert(2 * index, item.Separator);
        }

        protected override void RemoveItem(int index)
        {
            ToolbarItemBase item = this[index];
            base.RemoveItem(index);
            target.Remove(item.Separator);
            target.Remove(item.Item);
        }

        protected override void SetItem(int index, ToolbarItemBase item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            target.Clear();
        }
    }

    public abstract class MenuItemBase : ToolbarItemBase
    {
        public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

        private readonly ToolbarItemBaseCollection items;

        internal MenuItemBase(ToolStripDropDownItem item) : base(item)
        {
            items = new ToolbarItemBaseCollection(item.DropDownItems);
            item.DropDownOpening += delegate
            {
                // Images of the menu come from the ImageList of the bar or menu above it.
                item.DropDown.ImageList = item.Owner != null ? item.Owner.ImageList : null;
                ToolBar bar = item.Owner as ToolBar;
                if (bar != null)
                    bar.OnEnterMenuLoop();
                OnBeforePopup(Cursor.Position);
            };
        }

        public event BeforePopupEventHandler BeforePopup;

        public ToolbarItemBaseCollection Items
        {
            get { return items; }
        }

        public bool Checked
        {
            get
            {
                ToolStripMenuItem mi = Item as ToolStripMenuItem;
                return mi != null && mi.Checked;
            }
            set
            {
                ToolStripMenuItem mi = Item as ToolStripMenuItem;
                if (mi != null)
                    mi.Checked = value;
            }
        }

        internal void OnBeforePopup(Point position)
        {
            if (BeforePopup != null)
                BeforePopup(this, new MenuPopupEventArgs(position));
        }
    }

    // A top-level entry of a MenuBar.
    public class MenuBarItem : MenuItemBase
    {
        public MenuBarItem() : base(new ToolStripMenuItem())
        {
        }
    }

    public class MenuButtonItem : MenuItemBase
    {
        public MenuButtonItem() : base(new ToolStripMenuItem())
        {
        }

        public MenuButtonItem(string text) : this()
        {
            Text = text;
        }

        public Shortcut Shortcut
        {
            get { return (Shortcut)((ToolStripMenuItem)Item).ShortcutKeys; }
            set { ((ToolStripMenuItem)Item).ShortcutKeys = (Keys)value; }
        }
    }

    // A toolbar button with a menu under its arrow.
    public class DropDownMenuItem : MenuItemBase
    {
        public DropDownMenuItem() : base(new ToolStripSplitButton())
        {
        }
    }

    public class ButtonItem : ToolbarItemBase
    {
        public ButtonItem() : base(new SizedButton())
        {
        }

        public bool Checked
        {
            get { return ((ToolStripButton)Item).Checked; }
            set { ((ToolStripButton)Item).Checked = value; }
        }

        // Least width in pixels.
        public int MinimumSize
        {
            get { return ((SizedButton)Item).MinimumWidth; }
            set { ((SizedButton)Item).MinimumWidth = value; }
        }

        private class SizedButton : ToolStripButton
        {
            internal int MinimumWidth;

            public override Size GetPreferredSize(Size constrainingSize)
            {
                Size size = base.GetPreferredSize(constrainingSize);
                return new Size(Math.Max(size.Width, MinimumWidth), size.Height);
            }
        }
    }

    public class StatusBarItem : ToolbarItemBase
    {
        public StatusBarItem() : base(new SizedLabel())
        {
        }

        // Takes the room the other items leave.
        public bool Stretch
        {
            get { return ((ToolStripStatusLabel)Item).Spring; }
            set { ((ToolStripStatusLabel)Item).Spring = value; }
        }

        // Least width in pixels.
        public int MinimumSize
        {
            get { return ((SizedLabel)Item).MinimumWidth; }
            set { ((SizedLabel)Item).MinimumWidth = value; }
        }

        // Bounds on the status bar.
        public Rectangle TextBounds
        {
            get { return Item.Bounds; }
        }

        public void Invalidate()
        {
            Item.Invalidate();
        }

        private class SizedLabel : ToolStripStatusLabel
        {
            internal int MinimumWidth;

            public override Size GetPreferredSize(Size constrainingSize)
            {
                Size size = base.GetPreferredSize(constrainingSize);
                return new Size(Math.Max(size.Width, MinimumWidth), size.Height);
            }
        }
    }
}
