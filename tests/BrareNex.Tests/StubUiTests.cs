using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using TD.SandBar;
using Xunit;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace BrareNex.Tests
{
    // Rules of the UI stand-ins (stubs/) that the main window's menus, chart tabs and docked
    // panels rest on.
    public class StubUiTests
    {
        [Fact]
        public void MenuClickRaisesActivateOnceWithTheItemAsSender()
        {
            // Menu handlers cast the sender back to MenuButtonItem to read its Tag.
            MenuBar bar = new MenuBar();
            MenuBarItem window = new MenuBarItem();
            MenuButtonItem chart = new MenuButtonItem("IBM(1 Day)");
            window.Items.Add(chart);
            bar.Items.Add(window);
            List<object> senders = new List<object>();
            chart.Activate += delegate(object sender, EventArgs e) { senders.Add(sender); };

            ToolStripMenuItem top = ((ToolStrip)bar).Items.OfType<ToolStripMenuItem>().Single();
            top.DropDownItems.OfType<ToolStripMenuItem>().Single().PerformClick();

            Assert.Equal(new object[] { chart }, senders);
        }

        [Fact]
        public void ClosingAChartTabAsksFirstAndKeepsTheTabWhenRefused()
        {
            TabbedGroups tg = new TabbedGroups();
            TabPage ibm = new TabPage("IBM", new Panel());
            TabPage msft = new TabPage("MSFT", new Panel());
            tg.ActiveLeaf.TabPages.Add(ibm);
            tg.ActiveLeaf.TabPages.Add(msft);
            msft.Selected = true;
            bool refuse = true;
            List<TabPage> asked = new List<TabPage>();
            tg.PageCloseRequest += delegate(TabbedGroups sender, TGCloseRequestEventArgs e)
            {
                asked.Add(e.TabPage);
                e.Cancel = refuse;
            };
            Button close = tg.Controls.OfType<Button>().Single();

            close.PerformClick();
            Assert.Equal(2, tg.ActiveLeaf.TabPages.Count);

            refuse = false;
            close.PerformClick();
            Assert.Equal(new[] { msft, msft }, asked);
            Assert.Equal(new[] { ibm }, tg.ActiveLeaf.TabPages.Cast<TabPage>());
        }

        [Fact]
        public void SelectingATabHidesTheOldChartAndShowsTheNewOne()
        {
            TabbedGroups tg = new TabbedGroups();
            List<string> shown = new List<string>();
            TabPage ibm = new TabPage("IBM", new Panel());
            TabPage msft = new TabPage("MSFT", new Panel());
            foreach (TabPage p in new[] { ibm, msft })
            {
                p.ShownChanged += delegate(TabPage page, bool b) { shown.Add(page.Title + (b ? "+" : "-")); };
                tg.ActiveLeaf.TabPages.Add(p);
            }
            ibm.Selected = true;
            shown.Clear();

            msft.Selected = true;

            Assert.Equal(new[] { "IBM-", "MSFT+" }, shown);
            Assert.True(msft.Selected);
            Assert.False(ibm.Selected);
        }

        [Fact]
        public void DesktopTabLayoutRestoresItsPagesAndIgnoresForeignBytes()
        {
            TabbedGroups tg = new TabbedGroups();
            tg.ActiveLeaf.TabPages.Add(new TabPage("IBM(1 Day)", null));
            tg.ActiveLeaf.TabPages.Add(new TabPage("S&&P(5 Min)", null));
            byte[] saved = tg.SaveConfigToArray();

            // A layout written by the original tab library: no pages, so the desktop's charts
            // open in new tabs.
            tg.LoadConfigFromArray(Encoding.ASCII.GetBytes("<?xml version=\"1.0\"?><TabbedGroups><Sequence/></TabbedGroups>"));
            Assert.Equal(0, tg.ActiveLeaf.TabPages.Count);

            tg.LoadConfigFromArray(saved);
            Assert.Equal(new[] { "IBM(1 Day)", "S&&P(5 Min)" },
                tg.ActiveLeaf.TabPages.Cast<TabPage>().Select(p => p.Title));
        }

        [Fact]
        public void DockedPanelsKeepTheirVisibilityAndFailOnALayoutTheyDidNotWrite()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                string path = Path.Combine(dir, "dmconfig.xml");
                Form form = new Form();
                DockingManager dm = new DockingManager(form, VisualStyle.IDE);
                Content symbols = dm.Contents.Add(new TreeControl(), "Symbols", null, 5);
                Content tools = dm.Contents.Add(new Panel(), "Tools", null, 45);
                List<string> events = new List<string>();
                dm.ContentShown += delegate(Content c, EventArgs e) { events.Add((c == symbols ? "Symbols" : "Tools") + "+"); };
                dm.ContentHidden += delegate(Content c, EventArgs e) { events.Add((c == symbols ? "Symbols" : "Tools") + "-"); };

                // The program builds its default layout when loading fails.
                Assert.ThrowsAny<Exception>(() => dm.LoadConfigFromFile(path));
                File.WriteAllText(path, "<DockingConfig><Content Name=\"Symbols\" Visible=\"True\"/></DockingConfig>");
                Assert.ThrowsAny<Exception>(() => dm.LoadConfigFromFile(path));

                dm.ShowContent(symbols);
                dm.SaveConfigToFile(path);
                dm.HideContent(symbols);
                dm.ShowContent(tools);
                events.Clear();

                dm.LoadConfigFromFile(path);

                Assert.True(symbols.Visible);
                Assert.False(tools.Visible);
                Assert.Equal(new[] { "Symbols+", "Tools-" }, events);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
