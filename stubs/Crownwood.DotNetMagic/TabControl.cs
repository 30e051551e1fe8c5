// A small replacement of Crownwood.DotNetMagic's tab control and tab pages, written from their
// callers in BrareNex: a WinForms TabControl whose pages carry a title, one filling control and
// a shown/hidden event.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public enum VisualAppearance { MultiDocument }

    public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

    public class TabPage : System.Windows.Forms.TabPage
    {
        public delegate void ShownChangedHandler(TabPage page, bool shown);

        private Control control;

        public TabPage()
        {
        }

        public TabPage(string title, Control control) : base(title)
        {
            Control = control;
        }

        // Raised when the page becomes or stops being the selected page of its tab control.
        public event ShownChangedHandler ShownChanged;

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string ToolTip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        // The one control that fills the page.
        public Control Control
        {
            get { return control; }
            set
            {
                if (control != null)
                    Controls.Remove(control);
                control = value;
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    Controls.Add(control);
                }
            }
        }

        public bool Selected
        {
            get
            {
                TabControl tc = Parent as TabControl;
                return tc != null && tc.SelectedTab == this;
            }
            set
            {
                TabControl tc = Parent as TabControl;
                if (value && tc != null)
                    tc.SelectedTab = this;
            }
        }

        // A hidden page leaves its tab control.
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                TabControl tc = Parent as TabControl;
                if (!value && tc != null)
                    tc.TabPages.Remove(this);
                base.Visible = value;
            }
        }

        public Color InactiveBackColor { get; set; }
        public Color InactiveTextBackColor { get; set; }
        public Color InactiveTextColor { get; set; }
        public Color SelectBackColor { get; set; }
        public Color SelectTextBackColor { get; set; }
        public Color SelectTextColor { get; set; }

        internal void OnShownChanged(bool shown)
        {
            if (ShownChanged != null)
                ShownChanged(this, shown);
        }
    }

    public class TabPageCollection : IEnumerable
    {
        private readonly TabControl owner;

        internal TabPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        private System.Windows.Forms.TabControl.TabPageCollection Pages
        {
            get { return ((System.Windows.Forms.TabControl)owner).TabPages; }
        }

        public int Count
        {
            get { return Pages.Count; }
        }

        public TabPage this[int index]
        {
            get { return (TabPage)Pages[index]; }
        }

        public void Add(TabPage page)
        {
            Pages.Add(page);
            owner.SyncSelection();
        }

        public void AddRange(TabPage[] pages)
        {
            foreach (TabPage page in pages)
                Pages.Add(page);
            owner.SyncSelection();
        }

        public int IndexOf(TabPage page)
        {
            return Pages.IndexOf(page);
        }

        public void Remove(TabPage page)
        {
            Pages.Remove(page);
            owner.SyncSelection();
        }

        public void RemoveAt(int index)
        {
            Pages.RemoveAt(index);
            owner.SyncSelection();
        }

        public IEnumerator GetEnumerator()
        {
            return Pages.GetEnumerator();
        }
    }

    public class TabControl : System.Windows.Forms.TabControl
    {
        // The inherited nested type TabPageCollection would hide this namespace's one.
        private readonly Controls.TabPageCollection pages;
        private TabPage shown;

        public TabControl()
        {
            pages = new Controls.TabPageCollection(this);
        }

        public event SelectTabHandler SelectionChanged;
        // Raised by a double click on a page's tab.
        public event EventHandler PageDoubleClick;

        public new Controls.TabPageCollection TabPages
        {
            get { return pages; }
        }

        // SelectedIndex may be set before the pages are added, so it can point past them.
        public new TabPage SelectedTab
        {
            get
            {
                int i = SelectedIndex;
                return i >= 0 && i < TabCount ? (TabPage)base.TabPages[i] : null;
            }
            set
            {
                base.SelectedTab = value;
                SyncSelection();
            }
        }

        // Without a window handle the base control raises no SelectedIndexChanged.
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                base.SelectedIndex = value;
                SyncSelection();
            }
        }

        public bool TextTips
        {
            get { return ShowToolTips; }
            set { ShowToolTips = value; }
        }

        // Looks of the original control; a WinForms tab control has one look.
        public new VisualAppearance Appearance { get; set; }
        public AutoSizeMode AutoSizeMode { get; set; }
        public bool OfficeDockSides { get; set; }
        public bool RecordFocus { get; set; }
        public bool ShowArrows { get; set; }
        public bool ShowClose { get; set; }
        public bool ShowDropSelect { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SyncSelection();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(e.Location))
                {
                    if (PageDoubleClick != null)
                        PageDoubleClick(this, EventArgs.Empty);
                    break;
                }
        }

        // Tells the pages and SelectionChanged of a change of the selected page, whether it came
        // from the user, from SelectedIndex or from pages added and removed.
        internal void SyncSelection()
        {
            TabPage now = SelectedTab;
            if (now == shown)
                return;
            TabPage old = shown;
            shown = now;
            if (old != null)
                old.OnShownChanged(false);
            if (now != null)
                now.OnShownChanged(true);
            if (SelectionChanged != null)
                SelectionChanged(this, old, now);
        }
    }
}
