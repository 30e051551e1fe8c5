// A small replacement of TD.SandBar's bars, written from their callers in BrareNex: menu bar,
// toolbars and status bar over the WinForms MenuStrip, ToolStrip and StatusStrip, a container
// that stacks its bars in rows, and a manager that saves which bars are shown.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TD.SandBar
{
    public enum ToolBarLayout { Floating }

    public class ToolBarItemEventArgs : EventArgs
    {
        public ToolBarItemEventArgs(ToolbarItemBase item)
        {
            Item = item;
        }

        public ToolbarItemBase Item { get; private set; }
    }

    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
    }

    public class WhidbeyRenderer : ToolStripProfessionalRenderer
    {
    }

    public class MenuBar : MenuStrip
    {
        private readonly ToolbarItemBaseCollection items;
        private Form ownerForm;

        public MenuBar()
        {
            items = new ToolbarItemBaseCollection(base.Items);
            // Placed by its ToolBarContainer.
            Dock = DockStyle.None;
            AutoSize = false;
        }

        public Guid Guid { get; set; }

        public new ToolbarItemBaseCollection Items
        {
            get { return items; }
        }

        public Form OwnerForm
        {
            get { return ownerForm; }
            set
            {
                ownerForm = value;
                if (value != null)
                    value.MainMenuStrip = this;
            }
        }

        // Makes menu the context menu of control and of the controls directly inside it: a right
        // click raises its BeforePopup and shows its items at the mouse.
        public void SetSandBarMenu(Control control, MenuBarItem menu)
        {
            MouseEventHandler up = delegate(object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Right)
                    return;
                Point p = ((Control)sender).PointToScreen(e.Location);
                menu.OnBeforePopup(p);
                if (menu.Items.Count > 0)
                    ((ToolStripDropDownItem)menu.Item).DropDown.Show(p);
            };
            control.MouseUp += up;
            foreach (Control c in control.Controls)
                c.MouseUp += up;
        }
    }

    public class ToolBar : ToolStrip
    {
        public delegate void ButtonClickEventHandler(object sender, ToolBarItemEventArgs e);

        private readonly ToolbarItemBaseCollection items;

        public ToolBar()
        {
            items = new ToolbarItemBaseCollection(base.Items);
            // Placed by its ToolBarContainer.
            Dock = DockStyle.None;
            AutoSize = false;
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public event ButtonClickEventHandler ButtonClick;
        // Raised when a menu of one of the bar's items opens.
        public event EventHandler EnterMenuLoop;

        public Guid Guid { get; set; }
        // Row in the ToolBarContainer, from the top.
        public int DockLine { get; set; }
        public bool FlipLastItem { get; set; }
        public bool ShowShortcutsInToolTips { get; set; }

        public new ToolbarItemBaseCollection Items
        {
            get { return items; }
        }

        internal void OnEnterMenuLoop()
        {
            if (EnterMenuLoop != null)
                EnterMenuLoop(this, EventArgs.Empty);
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            base.OnItemClicked(e);
            if (ButtonClick != null)
                foreach (ToolbarItemBase item in items)
                    if (item.Item == e.ClickedItem)
                        ButtonClick(this, new ToolBarItemEventArgs(item));
        }
    }

    public class StatusBar : StatusStrip
    {
        private readonly ToolbarItemBaseCollection items;

        public StatusBar()
        {
            items = new ToolbarItemBaseCollection(base.Items);
        }

        public Guid Guid { get; set; }
        public Form OwnerForm { get; set; }

        public new ToolbarItemBaseCollection Items
        {
            get { return items; }
        }
    }

    // Holds bars docked on one side of the form; the visible ones are stacked in rows by their
    // DockLine, the menu bar first, and a top or bottom container takes their height.
    public class ToolBarContainer : Panel
    {
        private SandBarManager manager;

        public Guid Guid { get; set; }

        public SandBarManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (value != null)
                    value.Containers.Add(this);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<Control> bars = new List<Control>();
            foreach (Control c in Controls)
                // Before the form shows, no bar reports itself visible.
                if (c.Visible || !Visible)
                    bars.Add(c);
            bars.Sort(delegate(Control a, Control b)
            {
                int r = DockLine(a).CompareTo(DockLine(b));
                return r != 0 ? r : Controls.GetChildIndex(a).CompareTo(Controls.GetChildIndex(b));
            });
            int y = 0;
            foreach (Control c in bars)
            {
                int h = c.GetPreferredSize(Size.Empty).Height;
                c.SetBounds(0, y, ClientSize.Width, h);
                y += h;
            }
            if ((Dock == DockStyle.Top || Dock == DockStyle.Bottom) && Height != y)
                Height = y;
        }

        private static int DockLine(Control c)
        {
            ToolBar bar = c as ToolBar;
            return bar != null ? bar.DockLine : 0;
        }
    }

    public class ContainerBarClientPanel : Panel
    {
    }

    // A floating bar that shows one of its client panels.
    public class ContainerBar : Panel
    {
        private ContainerBarClientPanel selected;

        public ToolBarLayout Flow { get; set; }
        public Guid Guid { get; set; }

        public ContainerBarClientPanel SelectedClientPanel
        {
            get { return selected; }
            set
            {
                selected = value;
                foreach (Control c in Controls)
                    if (c is ContainerBarClientPanel)
                        c.Visible = c == value;
            }
        }
    }

    public class SandBarManager : Component
    {
        private const string LayoutHeader = "SandBarLayout 1";
        internal readonly List<ToolBarContainer> Containers = new List<ToolBarContainer>();

        public SandBarManager(IContainer container)
        {
            container.Add(this);
        }

        public Form OwnerForm { get; set; }
        // Bars set their own renderer.
        public ToolStripRenderer Renderer { get; set; }

        public ToolBar[] GetToolBars()
        {
            List<ToolBar> bars = new List<ToolBar>();
            foreach (ToolStrip bar in Bars())
                if (bar is ToolBar)
                    bars.Add((ToolBar)bar);
            return bars.ToArray();
        }

        // The layout is which bars, the menu bar included, are shown; every bar is written
        // whatever the argument.
        public string GetLayout(bool all)
        {
            StringBuilder sb = new StringBuilder(LayoutHeader);
            foreach (ToolStrip bar in Bars())
                sb.Append('\n').Append(bar.Name).Append('=').Append(bar.Visible);
            return sb.ToString();
        }

        // Throws, changing nothing, for text that GetLayout did not write.
        public void SetLayout(string layout)
        {
            string[] lines = layout.Trim().Split('\n');
            if (lines[0].Trim() != LayoutHeader)
                throw new FormatException("Not a bar layout");
            Dictionary<string, bool> shown = new Dictionary<string, bool>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] pair = lines[i].Trim().Split('=');
                shown[pair[0]] = bool.Parse(pair[1]);
            }
            foreach (ToolStrip bar in Bars())
                if (shown.ContainsKey(bar.Name))
                    bar.Visible = shown[bar.Name];
        }

        private IEnumerable<ToolStrip> Bars()
        {
            foreach (ToolBarContainer container in Containers)
                foreach (Control c in container.Controls)
                    if (c is ToolStrip)
                        yield return (ToolStrip)c;
        }
    }

    public class FlatComboBox : ComboBox
    {
        public string DefaultText { get; set; }
    }
}
