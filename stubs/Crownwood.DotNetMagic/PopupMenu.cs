// A small replacement of Crownwood.DotNetMagic's popup menus, written from their callers in
// BrareNex: a tree of menu commands shown as a WinForms ContextMenuStrip, built afresh each
// time it pops up, so one command may sit in several menus.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
    /// <summary>
    /// Turns a tree of menu commands into a WinForms ContextMenuStrip: TrackPopup raises
    /// TrackingPopup, disposes the previous strip, then Build adds an item for each visible
    /// command, or a separator where its text is "-". A command with subcommands gets a submenu
    /// that is rebuilt after PopupStart whenever it opens; one without subcommands forwards the
    /// item's click as Click.
    /// </summary>
    public delegate void CommandHandler(MenuCommand item);

    public class MenuCommandCollection : Collection<MenuCommand>
    {
        public void AddRange(MenuCommand[] commands)
        {
            foreach (MenuCommand c in commands)
                Add(c);
        }
    }

    public class MenuCommand : Component
    {
        private readonly MenuCommandCollection commands = new MenuCommandCollection();
        private Image image;

        public MenuCommand()
        {
            Enabled = Visible = true;
        }

        // "-" makes a separator.
        public MenuCommand(string text) : this()
        {
            Text = text;
        }

        public MenuCommand(string text, ImageList imageList, int imageIndex) : this(text)
        {
            if (imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count)
                image = imageList.Images[imageIndex];
        }

        public event EventHandler Click;
        // Raised before the command's submenu opens.
        public event CommandHandler PopupStart;

        public string Text { get; set; }
        public bool Checked { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }

        public MenuCommandCollection MenuCommands
        {
            get { return commands; }
        }

        internal static void Build(ToolStripItemCollection items, MenuCommandCollection commands)
        {
            items.Clear();
            foreach (MenuCommand c in commands)
                if (c.Visible)
                    items.Add(c.Text == "-" ? (ToolStripItem)new ToolStripSeparator() : c.CreateItem());
        }

        private ToolStripMenuItem CreateItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Text, image);
            item.Checked = Checked;
            item.Enabled = Enabled;
            if (commands.Count > 0)
            {
                Build(item.DropDownItems, commands);
                item.DropDownOpening += delegate
                {
                    if (PopupStart != null)
                        PopupStart(this);
                    Build(item.DropDownItems, commands);
                };
            }
            else
                item.Click += delegate
                {
                    if (Click != null)
                        Click(this, EventArgs.Empty);
                };
            return item;
        }
    }

    public class PopupMenu
    {
        private readonly MenuCommandCollection commands = new MenuCommandCollection();
        private ContextMenuStrip strip;

        // Raised before the menu is built, so handlers may still change its commands.
        public event EventHandler TrackingPopup;

        public MenuCommandCollection MenuCommands
        {
            get { return commands; }
        }

        // Shows the menu at a screen point.
        public void TrackPopup(Point screenPos, bool selectFirst)
        {
            if (TrackingPopup != null)
                TrackingPopup(this, EventArgs.Empty);
            if (strip != null)
                strip.Dispose();
            strip = new ContextMenuStrip();
            MenuCommand.Build(strip.Items, commands);
            strip.Show(screenPos);
        }
    }
}
