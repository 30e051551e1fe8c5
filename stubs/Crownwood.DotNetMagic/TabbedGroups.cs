// A small replacement of Crownwood.DotNetMagic's TabbedGroups, written from its callers in
// BrareNex: one group (leaf) of tab pages in a DNM TabControl, with a close button for the
// selected page, tab-header modes, and a saved layout of page titles.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    // Stored as an int in the program's settings; ShowAll is the older name of All.
    public enum DisplayTabModes
    {
        All,
        ShowAll = All,
        ActiveTab,
        OnlyWithMouseOver,
        ActiveAndMouseOver,
        OnlyWithMultipleTabs,
        Off
    }

    public class TGCloseRequestEventArgs : CancelEventArgs
    {
        public TGCloseRequestEventArgs(TabPage tabPage)
        {
            TabPage = tabPage;
        }

        public TabPage TabPage { get; private set; }
    }

    public abstract class TabGroupBase
    {
    }

    public class TabGroupLeaf : TabGroupBase
    {
        internal TabGroupLeaf(TabControl tabControl)
        {
            TabControl = tabControl;
        }

        public TabControl TabControl { get; private set; }

        public TabPageCollection TabPages
        {
            get { return TabControl.TabPages; }
        }
    }

    public class TabGroupSequence : TabGroupBase
    {
        private readonly TabbedGroups owner;

        internal TabGroupSequence(TabbedGroups owner)
        {
            this.owner = owner;
        }

        // The sequence holds the one leaf.
        public TabGroupBase this[int index]
        {
            get
            {
                if (index != 0)
                    throw new ArgumentOutOfRangeException("index");
                return owner.ActiveLeaf;
            }
        }

        public void Reposition()
        {
            owner.PerformLayout();
        }
    }

    public class TabbedGroups : Panel, ISupportInitialize
    {
        public delegate void PageChangeHandler(TabbedGroups tg, TabPage tp);
        public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);
        public delegate void TabControlCreatedHandler(TabbedGroups tg, TabControl tc);
        public delegate void TabControlRemovedHandler(TabbedGroups tg, TabControl tc);

        private const string LayoutHeader = "TabbedGroups 1";
        private readonly TabControl tabs = new TabControl();
        private readonly TabGroupLeaf leaf;
        private readonly TabGroupSequence root;
        private readonly Button closeButton = new Button();
        private DisplayTabModes displayTabMode;
        private bool tabControlCreated;

        public TabbedGroups()
        {
            leaf = new TabGroupLeaf(tabs);
            root = new TabGroupSequence(this);
            tabs.SelectionChanged += delegate(TabControl tc, TabPage oldPage, TabPage newPage)
            {
                if (PageChanged != null)
                    PageChanged(this, newPage);
            };
            tabs.ControlAdded += delegate { PerformLayout(); };
            tabs.ControlRemoved += delegate { PerformLayout(); };
            tabs.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                // A middle click on a tab asks to close that page.
                if (e.Button == MouseButtons.Middle)
                    for (int i = 0; i < tabs.TabCount; i++)
                        if (tabs.GetTabRect(i).Contains(e.Location))
                            RequestClose(tabs.TabPages[i]);
            };
            Bitmap cross = new Bitmap(8, 8);
            using (Graphics g = Graphics.FromImage(cross))
            {
                g.DrawLine(Pens.Black, 0, 0, 7, 7);
                g.DrawLine(Pens.Black, 0, 7, 7, 0);
            }
            closeButton.Image = cross;
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.Size = new Size(18, 18);
            closeButton.Click += delegate { RequestClose(tabs.SelectedTab); };
            // Added first, so it lies over the tab headers.
            Controls.Add(closeButton);
            Controls.Add(tabs);
        }

        public event PageChangeHandler PageChanged;
        public event PageCloseRequestHandler PageCloseRequest;
        public event TabControlCreatedHandler TabControlCreated;
        // The one tab control lives as long as the TabbedGroups, so these two are never raised.
        public event TabControlRemovedHandler TabControlRemoved;
        public event EventHandler ActiveLeafChanged;

        // The one leaf is always the active one.
        public TabGroupLeaf ActiveLeaf
        {
            get { return leaf; }
            set { }
        }

        public TabGroupSequence RootSequence
        {
            get { return root; }
        }

        // With one leaf, maximising a leaf changes nothing on screen.
        public TabGroupLeaf ProminentLeaf { get; set; }
        public bool ProminentOnly { get; set; }
        public bool AtLeastOneLeaf { get; set; }
        public Color ResizeBarColor { get; set; }
        public bool SaveControls { get; set; }

        public ImageList ImageList
        {
            get { return tabs.ImageList; }
            set { tabs.ImageList = value; }
        }

        // Off hides the tab headers, OnlyWithMultipleTabs hides them while at most one page is
        // open; the other modes show them.
        public DisplayTabModes DisplayTabMode
        {
            get { return displayTabMode; }
            set
            {
                displayTabMode = value;
                PerformLayout();
            }
        }

        public TabGroupLeaf LeafForPage(TabPage page)
        {
            return tabs.TabPages.IndexOf(page) >= 0 ? leaf : null;
        }

        public TabGroupLeaf NextLeaf(TabGroupLeaf current)
        {
            return null;
        }

        public TabGroupLeaf PreviousLeaf(TabGroupLeaf current)
        {
            return null;
        }

        public void BeginInit()
        {
        }

        // The tab control is announced once the designer has hooked the events.
        public void EndInit()
        {
            if (tabControlCreated)
                return;
            tabControlCreated = true;
            if (TabControlCreated != null)
                TabControlCreated(this, tabs);
        }

        // The layout is the page titles and the selected page.
        public byte[] SaveConfigToArray()
        {
            StringBuilder sb = new StringBuilder(LayoutHeader);
            sb.Append('\n').Append(tabs.SelectedIndex);
            foreach (TabPage page in tabs.TabPages)
                sb.Append('\n').Append(page.Title.Replace('\n', ' '));
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        // Replaces the pages with empty pages of the saved titles. A layout written by another
        // tab library restores no pages.
        public void LoadConfigFromArray(byte[] data)
        {
            while (tabs.TabPages.Count > 0)
                tabs.TabPages.RemoveAt(tabs.TabPages.Count - 1);
            string[] lines = Encoding.UTF8.GetString(data ?? new byte[0]).Split('\n');
            int selected;
            if (lines[0] != LayoutHeader || lines.Length < 2 || !int.TryParse(lines[1], out selected))
                return;
            for (int i = 2; i < lines.Length; i++)
                tabs.TabPages.Add(new TabPage(lines[i], null));
            if (selected < tabs.TabCount)
                tabs.SelectedIndex = selected;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            bool headers = displayTabMode != DisplayTabModes.Off
                && (displayTabMode != DisplayTabModes.OnlyWithMultipleTabs || tabs.TabCount > 1);
            // Hidden headers are moved above the top edge.
            int hidden = headers ? 0 : tabs.DisplayRectangle.Top;
            tabs.SetBounds(0, -hidden, ClientSize.Width, ClientSize.Height + hidden);
            closeButton.Location = new Point(ClientSize.Width - closeButton.Width - 2, 1);
            closeButton.Visible = headers && tabs.TabCount > 0;
        }

        private void RequestClose(TabPage page)
        {
            if (page == null)
                return;
            TGCloseRequestEventArgs e = new TGCloseRequestEventArgs(page);
            if (PageCloseRequest != null)
                PageCloseRequest(this, e);
            if (!e.Cancel)
                tabs.TabPages.Remove(page);
        }
    }
}
