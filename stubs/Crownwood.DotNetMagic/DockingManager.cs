// A small replacement of Crownwood.DotNetMagic's docking manager, written from its callers in
// BrareNex: contents (a control with a title and image) shown as tabs of a window docked beside
// the form's work area with a splitter, shown and hidden on demand, with a saved layout of which
// contents are visible.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
    public enum State { DockLeft }

    public class Content
    {
        internal readonly System.Windows.Forms.TabPage Page;

        internal Content(Control control, string title, ImageList imageList, int imageIndex)
        {
            Title = title;
            Page = new System.Windows.Forms.TabPage(title);
            if (imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count)
                Page.ImageIndex = imageIndex;
            ImageList = imageList;
            control.Dock = DockStyle.Fill;
            Page.Controls.Add(control);
        }

        internal string Title { get; private set; }
        internal ImageList ImageList { get; private set; }
        public bool Visible { get; internal set; }
        internal WindowContent Window { get; set; }
    }

    // A docked panel holding its contents as tabs, with the splitter that resizes it.
    public class WindowContent
    {
        internal readonly Panel Panel = new Panel();
        internal readonly Splitter Splitter = new Splitter();
        internal readonly System.Windows.Forms.TabControl Tabs = new System.Windows.Forms.TabControl();
        internal readonly Collection<Content> Contents = new Collection<Content>();

        internal WindowContent(DockStyle dock)
        {
            Panel.Dock = Splitter.Dock = dock;
            Panel.Width = 240;
            Panel.Visible = Splitter.Visible = false;
            Tabs.Dock = DockStyle.Fill;
            Tabs.Alignment = TabAlignment.Bottom;
            Panel.Controls.Add(Tabs);
        }

        // Shows the visible contents in their order, selected (or else the one in front) in
        // front; the panel hides when none is left.
        internal void Update(Content selected)
        {
            System.Windows.Forms.TabPage front = selected != null && selected.Visible ? selected.Page : Tabs.SelectedTab;
            Tabs.TabPages.Clear();
            foreach (Content c in Contents)
                if (c.Visible)
                {
                    Tabs.ImageList = c.ImageList;
                    Tabs.TabPages.Add(c.Page);
                }
            if (front != null && Tabs.TabPages.Contains(front))
                Tabs.SelectedTab = front;
            Panel.Visible = Splitter.Visible = Tabs.TabCount > 0;
        }
    }

    public class ContentCollection : Collection<Content>
    {
        private readonly DockingManager manager;

        internal ContentCollection(DockingManager manager)
        {
            this.manager = manager;
        }

        public Content Add(Control control, string title, ImageList imageList, int imageIndex)
        {
            Content c = new Content(control, title, imageList, imageIndex);
            Add(c);
            return c;
        }

        protected override void ClearItems()
        {
            foreach (Content c in this)
                manager.Detach(c);
            base.ClearItems();
        }
    }

    public class DockingManager
    {
        public delegate void ContentHandler(Content c, EventArgs cea);

        private const string LayoutElement = "DockingLayout";
        private readonly ContainerControl host;
        private readonly ContentCollection contents;

        /// <summary>
        /// This stub ignores the visual style, so every window draws as a plain WinForms panel with
        /// a tab control. In DotNetMagic the style chooses how the docking windows are drawn.
        /// </summary>
        public DockingManager(ContainerControl host, VisualStyle style)
        {
            this.host = host;
            contents = new ContentCollection(this);
        }

        public event ContentHandler ContentShown;
        public event ContentHandler ContentHidden;

        public ContentCollection Contents
        {
            get { return contents; }
        }

        // The docked windows lie inside OuterControl and around InnerControl.
        public Control OuterControl { get; set; }
        public Control InnerControl { get; set; }

        /// <summary>
        /// This stub ignores the state, so every new window docks on the left of the host.
        /// DotNetMagic's manager places the content according to the state, docking it on the named
        /// side or floating it.
        /// </summary>
        public WindowContent AddContentWithState(Content c, State state)
        {
            WindowContent wc = new WindowContent(DockStyle.Left);
            // Controls later in the collection dock first: the panel comes right after
            // OuterControl (or before InnerControl), and its splitter right after the panel.
            int at = OuterControl != null ? host.Controls.GetChildIndex(OuterControl)
                : InnerControl != null ? host.Controls.GetChildIndex(InnerControl) + 1 : host.Controls.Count;
            host.Controls.Add(wc.Panel);
            host.Controls.SetChildIndex(wc.Panel, at);
            host.Controls.Add(wc.Splitter);
            host.Controls.SetChildIndex(wc.Splitter, at);
            AddContentToWindowContent(c, wc);
            return wc;
        }

        public void AddContentToWindowContent(Content c, WindowContent wc)
        {
            Detach(c);
            c.Window = wc;
            wc.Contents.Add(c);
            wc.Update(null);
        }

        public void ShowContent(Content c)
        {
            if (c.Window == null)
                AddContentWithState(c, State.DockLeft);
            bool changed = !c.Visible;
            c.Visible = true;
            c.Window.Update(c);
            if (changed && ContentShown != null)
                ContentShown(c, EventArgs.Empty);
        }

        public void HideContent(Content c)
        {
            if (!c.Visible)
                return;
            c.Visible = false;
            if (c.Window != null)
                c.Window.Update(null);
            if (ContentHidden != null)
                ContentHidden(c, EventArgs.Empty);
        }

        public void HideAllContents()
        {
            foreach (Content c in contents)
                HideContent(c);
        }

        public byte[] SaveConfigToArray()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Save(ms);
                return ms.ToArray();
            }
        }

        public void SaveConfigToFile(string path)
        {
            using (FileStream fs = File.Create(path))
                Save(fs);
        }

        public void LoadConfigFromArray(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
                Load(ms);
        }

        // Throws for a missing file or one this manager did not write, so the caller lays out
        // its defaults.
        public void LoadConfigFromFile(string path)
        {
            using (FileStream fs = File.OpenRead(path))
                Load(fs);
        }

        internal void Detach(Content c)
        {
            if (c.Window == null)
                return;
            c.Window.Contents.Remove(c);
            c.Window.Update(null);
            if (c.Window.Contents.Count == 0)
            {
                host.Controls.Remove(c.Window.Panel);
                host.Controls.Remove(c.Window.Splitter);
            }
            c.Window = null;
        }

        private void Save(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(LayoutElement);
            doc.AppendChild(root);
            foreach (Content c in contents)
            {
                XmlElement e = doc.CreateElement("Content");
                e.SetAttribute("Title", c.Title);
                e.SetAttribute("Visible", c.Visible.ToString());
                if (c.Window != null)
                    e.SetAttribute("Width", c.Window.Panel.Width.ToString());
                root.AppendChild(e);
            }
            doc.Save(stream);
        }

        // Contents not yet placed go together into one window on the left, then each content
        // takes its saved visibility.
        private void Load(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            if (doc.DocumentElement.Name != LayoutElement)
                throw new FormatException("Not a docking layout: " + doc.DocumentElement.Name);
            WindowContent wc = null;
            foreach (Content c in contents)
                if (c.Window == null)
                {
                    if (wc == null)
                        wc = AddContentWithState(c, State.DockLeft);
                    else
                        AddContentToWindowContent(c, wc);
                }
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Content"))
                foreach (Content c in contents)
                    if (c.Title == e.GetAttribute("Title"))
                    {
                        int width;
                        if (int.TryParse(e.GetAttribute("Width"), out width))
                            c.Window.Panel.Width = width;
                        if (bool.Parse(e.GetAttribute("Visible")))
                            ShowContent(c);
                        else
                            HideContent(c);
                    }
        }
    }
}
