/*
 * Each test builds a throwaway config folder holding two tickers, binary bar files and FML.dll,
 * then starts the program on it through ProgramRun.Run. It drives menu and button handlers by name
 * and answers modal dialogs with callbacks queued before the action that opens them. What it
 * observes goes into a list, and the asserts run after the program closes, followed by deletion of
 * the folder. The "Program" collection keeps these tests from running alongside others in that
 * collection, since they share process-wide program state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BrareNex.Collections;
using BrareNex.UI;
using Crownwood.DotNetMagic.Controls;
using Melsator.Finance;
using Melsator.Finance.Objects;
using Melsator.Finance.Win;
using TD.SandBar;
using Xunit;

namespace BrareNex.Tests
{
    // Studies, chart properties, desktops, templates and drawing objects as the user reaches them
    // from the program's start, on bars from 1 Jan 2020, days five a week and minutes from noon:
    // AAA days close 10, 11, ... 39, BBB days close 100, 102, ... 158 and BBB minutes close 20,
    // 21, ... 79 (high and low 1 above and below the close).
    [Collection("Program")]
    public class JobsChartTests
    {
        /// <summary>
        /// Sender and arguments passed to every event handler invoked by name: no sender, empty
        /// event args.
        /// </summary>
        static readonly object[] Menu = { null, EventArgs.Empty };

        /// <summary>
        /// Writes n records of six doubles with no header: OA date, open, high, low, close, volume
        /// 10. Day dates skip weekends, with i/5*7 + i%5 days after 1 Jan. For example, bar 5 lands
        /// 7 days on and bar 29 lands 5*7+4 = 39 days on, which is 9 Feb. Minute bars start at noon
        /// (0.5) and add step per bar.
        /// </summary>
        static void Bars(string file, int n, double step, double close, double rise)
        {
            // BinaryWriter stores each double as eight little-endian bytes, one after another.
            using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
                for (int i = 0; i < n; i++)
                    foreach (double x in new[] { new DateTime(2020, 1, 1).ToOADate() + (step < 1 ? 0.5 + i * step : i / 5 * 7 + i % 5),
                        close + i * rise - 0.5, close + i * rise + 1, close + i * rise - 1, close + i * rise, 10 })
                        bw.Write(x);
        }

        static string NewConfig()
        {
            string cfg = ProgramRun.NewConfig();
            // Ticker IDs 1 and 2 match the six-digit numbers in the data file names written below.
            File.WriteAllText(Path.Combine(cfg, "Tickers.xml"),
                "<Tickers TickerWrapper_ID=\"3\"><Ticker TickerName=\"AAA\" ID=\"1\" /><Ticker TickerName=\"BBB\" ID=\"2\" /></Tickers>");
            Directory.CreateDirectory(Path.Combine(cfg, "Data"));
            Directory.CreateDirectory(Path.Combine(cfg, "Plugins"));
            // Studies such as CMA are found only because FML.dll sits in this config's Plugins
            // folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FML.dll"), Path.Combine(cfg, "Plugins", "FML.dll"));
            Bars(Path.Combine(cfg, "Data", "D000001"), 30, 1, 10, 1);
            Bars(Path.Combine(cfg, "Data", "D000002"), 30, 1, 100, 2);
            // Only BBB has a minute file, which is what lets the desktop test open it as MINUTE.
            Bars(Path.Combine(cfg, "Data", "M000002"), 60, 1 / 1440.0, 20, 1);
            // The templates file is fixed once a process; each run here is a new config.
            ProgramRun.Set(typeof(ChartTemplatesCollection), "sChartTemplatesCollection", Path.Combine(cfg, "ChartTemplatesCollection.xml"));
            // Each test calls this once and deletes the folder at its end.
            return cfg;
        }

        // Opens the chart of the tree node and lets it paint, as the user sees it.
        static void Open(ProgramRun run, params string[] node)
        {
            // The node path names the tree nodes to select, such as the ticker and then its cycle;
            // the load handler then opens a chart for the selection.
            run.Select(node);
            run.Call("pmcLoadTicker_Click", Menu);
            // Painting here is what builds the area and formula data the tests read straight
            // after.
            Chart(run).Refresh();
        }

        static ChartWinControl Chart(ProgramRun run)
        {
            // GetActiveChart returns the CtrlChart; its ChartControl field holds the chart library
            // control.
            return (ChartWinControl)ProgramRun.Get(run.Call("GetActiveChart"), "ChartControl");
        }

        // Answers the next form of the type named (the chart library's dialogs, Mono's file dialogs).
        static void Answer(ProgramRun run, string type, Action<Form> a)
        {
            ((List<KeyValuePair<string, Action<Form>>>)ProgramRun.Get(run, "answers")).Add(new KeyValuePair<string, Action<Form>>(type, a));
        }

        // The formula dialog: adds the formula named, if any, and sets the selected one's parameters.
        static void Studies(ProgramRun run, string add, params string[] values)
        {
            // The callback runs when the dialog shows. Adding first makes the new formula the
            // selected one, so the SetValue calls that follow set its parameters by position.
            Answer(run, "FormulaEditDialog", f =>
            {
                // A null name leaves the formula list alone and only edits the selected formula's
                // parameters.
                if (add != null)
                {
                    ((ComboBox)ProgramRun.Get(f, "cbNames")).Text = add;
                    ProgramRun.Click(f, "btAdd");
                }
                // SetValue is reached by reflection, and each value is given as text for parameter
                // i.
                for (int i = 0; i < values.Length; i++)
                    f.GetType().GetMethod("SetValue", ProgramRun.Any).Invoke(f, new object[] { i, values[i] });
                ProgramRun.Click(f, "btOK");
            });
        }

        // The file dialog the form opens from its field, given the file name and OK.
        static void FileDialog(ProgramRun run, Form owner, string field, string file)
        {
            // The file dialog object is read from the owner's field when the dialog shows, not
            // when the answer is queued.
            Answer(run, "DialogForm", d =>
            {
                object fd = ProgramRun.Get(owner, field);
                ((ComboBox)ProgramRun.Get(fd, "fileNameComboBox")).Text = file;
                ((Button)ProgramRun.Get(fd, "openSaveButton")).PerformClick();
            });
        }

        /// <summary>
        /// One call answers one name prompt, so it must be queued before each action that asks for
        /// a name.
        /// </summary>
        static void Name(ProgramRun run, string name)
        {
            run.Answer<FrmItemName>(f =>
            {
                ((ComboBox)ProgramRun.Get(f, "_cbName")).Text = name;
                ProgramRun.Click(f, "_btOK");
            });
        }

        /// <summary>
        /// Selecting the row is what the dialog's buttons act on.
        /// </summary>
        static void Pick(object o, string list, int row)
        {
            ((ListView)ProgramRun.Get(o, list)).Items[row].Selected = true;
        }

        /// <summary>
        /// Builds "number x repeat" from the enum's numeric value, so the expected strings use the
        /// same helper instead of literal numbers.
        /// </summary>
        static string Cycle(DataCycleBase b, int repeat)
        {
            return (int)b + "x" + repeat;
        }

        // "symbol cycle formulas" of each open chart, by tab.
        static string[] Charts(ProgramRun run)
        {
            // Only the active leaf's tabs are read; each tab's Tag holds its CtrlChart.
            TabbedGroups tg = (TabbedGroups)ProgramRun.Get(run.Main, "tgWorkPlace");
            return tg.ActiveLeaf.TabPages.Cast<Crownwood.DotNetMagic.Controls.TabPage>().Select(p =>
            {
                CtrlChart c = (CtrlChart)p.Tag;
                ChartWinControl w = (ChartWinControl)ProgramRun.Get(c, "ChartControl");
                // The cycle comes from the chart's data manager, so a cycle switched after opening
                // is what gets reported.
                return w.Symbol + " " + Cycle(c.DFM.DC.CycleBase, c.DFM.DC.Repeat) + " " + w.DefaultFormulas;
            }).ToArray();
        }

        /// <summary>
        /// Each step adds a study, edits it, sets its width or closes it, and records the formulas
        /// string or the last bar's value right after.
        /// </summary>
        [Fact]
        public void StudyIsAddedByNameGetsOtherParametersAndLineWidthAndItsAreaCloses()
        {
            string cfg = NewConfig();
            List<object> seen = new List<object>();
            ProgramRun.Run(cfg, run =>
            {
                Open(run, "AAA", "DAY");
                ChartWinControl c = Chart(run);
                // Chart > Add Area: CMA with 3 bars, not shifted.
                Studies(run, "CMA", "3", "0");
                // Opens the formula dialog, which the Studies answer queued above fills in and
                // closes with OK.
                run.Call("miChartNewFormula_Activate", Menu);
                seen.Add(c.DefaultFormulas);
                // Bar 29 is the last of AAA's 30 daily bars.
                seen.Add(c.Chart.Areas[1].FormulaDataArray[0][29]);
                // Chart > Add Study/Edit Parameters on the new area: 5 bars.
                c.Chart.SelectedArea = c.Chart.Areas[1];
                Studies(run, null, "5");
                // The edit acts on the selected area, so Areas[1] is selected first.
                run.Call("miChartEditFormula_Activate", Menu);
                seen.Add(c.DefaultFormulas);
                seen.Add(c.Chart.Areas[1].FormulaDataArray[0][29]);
                // Chart > Chart Properties, Studies Settings: the line 4 pixels wide.
                run.Answer<FrmChartSettings>(f =>
                {
                    // The studies tab is selected before the list row is picked and the inherit
                    // box is cleared, so the width of 4 applies to that study alone.
                    UsrColorSettings u = (UsrColorSettings)ProgramRun.Get(f, "colorSettings");
                    ((System.Windows.Forms.TabControl)ProgramRun.Get(f, "tabControl1")).SelectedTab = (System.Windows.Forms.TabPage)ProgramRun.Get(f, "tabPage3");
                    Pick(u, "_lvStudies", 0);
                    ((CheckBox)ProgramRun.Get(u, "_cbInherited")).Checked = false;
                    ((NumericUpDown)ProgramRun.Get(u, "_nudLineWidth")).Value = 4;
                    ProgramRun.Click(f, "_btOK");
                });
                run.Call("miChartProperties_Activate", Menu);
                // PenOf is private and static, so it is called by reflection for formula 0 of the
                // area; the pen it returns is disposed after its width is read.
                using (Pen p = (Pen)typeof(Melsator.Finance.Win.FormulaChart).GetMethod("PenOf", ProgramRun.Any).Invoke(null, new object[] { c.Chart.Areas[1], 0 }))
                    seen.Add(p.Width);
                // Chart > Close Selected Area.
                c.Chart.SelectedArea = c.Chart.Areas[1];
                // Areas[1] is selected again just before this because closing acts on the selected
                // area; the expected formulas fall back to "MAIN@t".
                run.Call("miChartCloseFormula_Activate", Menu);
                seen.Add(c.DefaultFormulas);
            });

            // The midpoints are the closes: (37 + 38 + 39) / 3, then (35 + ... + 39) / 5.
            Assert.Equal(new object[] { "MAIN@t;CMA(3,0)", 38.0, "MAIN@t;CMA(5,0)", 37.0, 4f, "MAIN@t" }, seen);
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void DataAskedForAnotherTickerOpensItsEscortChartAndTheNextAskGetsItsBars()
        {
            // The whole flow runs inside the program's lifetime; only the recorded values leave
            // it.
            string cfg = NewConfig();
            List<object> seen = new List<object>();
            ProgramRun.Run(cfg, run =>
            {
                Open(run, "AAA", "DAY");
                CtrlChart c = (CtrlChart)run.Call("GetActiveChart");
                // The chart library asks the chart's data manager for BBB, as a formula naming it does.
                c.DFM.GetData("BBB", 30, c.DFM.DC);
                // Polls until BBB's supplementary data source exists, so the next request can be
                // served from it.
                ProgramRun.WaitFor(() => c.GetSupplementaryIQM("BBB") != null);
                Melsator.Finance.DataProvider.IDataProvider p = c.DFM.GetData("BBB", 30, c.DFM.DC);
                // Two requests for BBB must still leave exactly one escort chart.
                seen.Add(c.Controls.OfType<CtrlEscortChart>().Count());
                seen.Add(p.Count);
                // BBB's last close is 100 + 29 * 2 = 158.
                seen.Add(p["CLOSE"][p.Count - 1]);
            });

            Assert.Equal(new object[] { 1, 30, 158.0 }, seen);
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void ChartPropertiesChangeTheChartAndDefaultPropertiesTheChartsOpenedAfter()
        {
            string cfg = NewConfig();
            List<object> seen = new List<object>();
            ProgramRun.Run(cfg, run =>
            {
                Open(run, "AAA", "DAY");
                // Chart > Chart Properties: logarithmic scale.
                run.Answer<FrmChartSettings>(f =>
                {
                    ((ComboBox)ProgramRun.Get(f, "_fcbScale")).SelectedItem = "Log";
                    ProgramRun.Click(f, "_btOK");
                });
                // This changes only the chart open now, so AAA keeps OHLC bars but shows a log
                // scale.
                run.Call("miChartProperties_Activate", Menu);
                // Chart > Default Chart Properties: candles and 20 bars.
                run.Answer<FrmChartSettings>(f =>
                {
                    ((ComboBox)ProgramRun.Get(f, "_fcbStockR")).SelectedItem = "Candle";
                    ((NumericUpDown)ProgramRun.Get(f, "_nudBarsCount")).Value = 20;
                    ProgramRun.Click(f, "_btOK");
                });
                // The defaults do not reach AAA's chart, which is already open; only BBB, opened
                // next, takes them.
                run.Call("miWindowDefSettings_Activate", Menu);
                ChartWinControl a = Chart(run);
                Open(run, "BBB", "DAY");
                ChartWinControl b = Chart(run);
                // Rebinding applies the 20-bar default to the data provider whose count is read.
                b.NeedRebind();
                seen.AddRange(new object[] { a.ScaleType, a.StockRenderType, b.ScaleType, b.StockRenderType, b.Chart.DataProvider.Count });
            });

            Assert.Equal(new object[] { ScaleType.ST_LOGARITHMIC, StockRenderType.SRT_OHLCBARS, ScaleType.ST_NORMAL, StockRenderType.SRT_CANDLE, 20 }, seen);
            // The defaults are kept in Cfg.xml for the next start.
            XmlDocument x = new XmlDocument();
            x.Load(Path.Combine(cfg, "Cfg.xml"));
            XmlElement d = (XmlElement)x.SelectSingleNode("//ChartCfg");
            // The stored default attributes are read straight from Cfg.xml, so the program must
            // write them before the run ends.
            Assert.Equal(new[] { "3", "20" }, new[] { d.GetAttribute("eStockType"), d.GetAttribute("iBars") });
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void DesktopOfTwoChartsIsBuiltExportedRemovedImportedLoadedAgainAndChosenAtStart()
        {
            // The export file lives inside the config folder, so it goes when the folder is
            // deleted.
            string cfg = NewConfig(), file = Path.Combine(cfg, "two.dtf");
            List<string> names = new List<string>();
            string[] built = null, empty = null, loaded = null;
            ProgramRun.Run(cfg, run =>
            {
                Open(run, "AAA", "DAY");
                Chart(run).DefaultFormulas = "MAIN@t;CMA(5,0)";
                Open(run, "BBB", "MINUTE");
                // Switches the BBB chart to five-minute bars, the cycle the desktop must save.
                run.Call("btCM5_Activate", Menu);
                built = Charts(run);
                // Build Desktop (standard toolbar), then File > Open New Desktop.
                Name(run, "Two");
                // The name prompt this opens is answered with "Two", which was queued just before.
                run.Call("btStBuildDesktop_Activate", Menu);
                // A new desktop closes every chart tab, so the list recorded next is empty.
                run.Call("miFileNewDesktop_Activate", Menu);
                empty = Charts(run);
                // Configuration > Desktop Collection: export "Two", rename it "Pair", remove it,
                // import the file and load what it holds.
                DesktopCollection dc = (DesktopCollection)ProgramRun.Get(run.Main, "dCollection");
                run.Answer<FrmDesktopCollection>(f =>
                {
                    Pick(f, "_lvList", 0);
                    // The export button opens a file dialog, so its answer is queued before the
                    // click.
                    FileDialog(run, f, "_sfExport", file);
                    ProgramRun.Click(f, "_btExport");
                    Name(run, "Pair");
                    ProgramRun.Click(f, "_btRename");
                    // Renamed to its own name, the desktop stays.
                    Name(run, "Pair");
                    ProgramRun.Click(f, "_btRename");
                    names.AddRange(dc.Names);
                    // Answers Yes to the confirmation box that removal asks.
                    run.BoxAnswers.Enqueue(DialogResult.Yes);
                    ProgramRun.Click(f, "_btRemove");
                    names.Add(dc.Collection.Count.ToString());
                    // Importing brings the desktop back under "Two", the name it had when it was
                    // exported, not the later rename.
                    FileDialog(run, f, "_ofImport", file);
                    ProgramRun.Click(f, "_btImport");
                    names.AddRange(dc.Names);
                    Pick(f, "_lvList", 0);
                    // Loading the imported desktop must rebuild the same two charts, symbols,
                    // cycles and formulas included.
                    ProgramRun.Click(f, "_btLoad");
                    ProgramRun.Click(f, "_btClose");
                });
                run.Call("miFileDesktopCollection_Activate", Menu);
                loaded = Charts(run);
                // Application settings: open the previous desktop at start.
                MainForm.AppConfig.LoadDesktopOnStartUP = MainForm.AppConfig.LoadDesktopPrevious = true;
            });
            // The start chooser takes the desktop open at the last close.
            string chosen = null;
            // A second start on the same config, which only records which desktop the start
            // chooser picked.
            ProgramRun.Run(cfg, run => chosen = FrmStartDesktop.Desktop.sName);

            Assert.Equal(new[] { "AAA " + Cycle(DataCycleBase.Day, 1) + " MAIN@t;CMA(5,0)", "BBB " + Cycle(DataCycleBase.Minute, 5) + " MAIN@t" }, built);
            Assert.Empty(empty);
            Assert.Equal(new[] { "Pair", "0", "Two" }, names);
            Assert.Equal(built, loaded);
            Assert.Equal("Two", chosen);
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void ChartSavedAsTemplateIsAppliedToAnotherChartAndRenamedInTheTemplatesDialog()
        {
            string cfg = NewConfig();
            List<object> seen = new List<object>();
            ProgramRun.Run(cfg, run =>
            {
                Open(run, "AAA", "DAY");
                Chart(run).DefaultFormulas = "MAIN@t;CMA(3,0)";
                // The two values the template must carry to BBB.
                Chart(run).AreaPercent = "2;1";
                // Chart > Templates > Save As Template.
                Name(run, "T1");
                run.Call("miChartTemplateSave_Activate", Menu);
                Open(run, "BBB", "DAY");
                // Chart > Templates > Apply Template > T1.
                run.Call("miChartTemplateApply_BeforePopup", null, null);
                run.Call("miApplyChartTemplate_Activate", ((MenuButtonItem)ProgramRun.Get(run.Main, "miChartTemplateApply")).Items[0], EventArgs.Empty);
                ChartWinControl b = Chart(run);
                // Areas[1] holds the CMA area that the template added to BBB.
                seen.AddRange(new object[] { b.Symbol, b.DefaultFormulas, b.AreaPercent, b.Chart.Areas[1].FormulaDataArray[0][29] });
                // Configuration > Templates Collection: rename T1 to T2.
                run.Answer<FrmChartTemplates>(f =>
                {
                    Pick(f, "_lvList", 0);
                    Name(run, "T2");
                    ProgramRun.Click(f, "_btRename");
                    // Renamed to its own name, the template stays.
                    Name(run, "T2");
                    // Renaming T2 to its own name must leave a single template.
                    ProgramRun.Click(f, "_btRename");
                    ProgramRun.Click(f, "_btClose");
                });
                run.Call("miFileTemplatesCollection_Activate", Menu);
            });

            // BBB's last three closes: (154 + 156 + 158) / 3.
            Assert.Equal(new object[] { "BBB", "MAIN@t;CMA(3,0)", "2;1", 156.0 }, seen);
            XmlDocument x = new XmlDocument();
            x.Load(Path.Combine(cfg, "ChartTemplatesCollection.xml"));
            // The file must hold only T2: no T1 left behind by the rename, and no duplicate.
            Assert.Equal(new[] { "T2" }, x.SelectNodes("/Root/ChartTemplate").Cast<XmlElement>().Select(e => e.GetAttribute("sTemplateName")));
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void LineDrawnWithTheToolIsListedPastedIntoAnotherChartAndKeptUnderItsProfile()
        {
            string cfg = NewConfig();
            List<object> seen = new List<object>();
            ProgramRun.Run(cfg, run =>
            {
                ObjectTree tree = (ObjectTree)ProgramRun.Get(run.Main, "ObjectTree");
                PropertyGrid pg = (PropertyGrid)ProgramRun.Get(run.Main, "PG");
                // Joins the texts of second-level tree nodes with "|"; no objects gives an empty
                // string.
                Func<string> listed = () => string.Join("|", tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text));
                Open(run, "AAA", "DAY");
                ChartWinControl a = Chart(run);
                // Tools: the line tool, dragged over the price area.
                ObjectToolPanel otp = (ObjectToolPanel)ProgramRun.Get(run.Main, "otpObjectTool");
                otp.LineTool = true;
                Rectangle r = a.Chart.MainArea.PlotRectangle;
                // Simulates a left drag from bar 0 near the top of the price area to bar 29 near
                // the bottom.
                foreach (string m in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
                    typeof(ChartWinControl).GetMethod(m, ProgramRun.Any).Invoke(a, new object[] { new MouseEventArgs(MouseButtons.Left, 1,
                        (int)a.Chart.IndexToX(m == "OnMouseDown" ? 0 : 29), m == "OnMouseDown" ? r.Top + 5 : r.Bottom - 5, 0) });
                seen.Add(listed());
                // Drawing finishes with the new line shown in the property grid.
                seen.Add(pg.SelectedObject is LineObject);
                // Edit > Copy Selected Object; a chart of BBB; Edit > Paste Object.
                run.Call("miEditCopyObject_Activate", Menu);
                Open(run, "BBB", "DAY");
                // On BBB's chart the tree lists nothing, since the line belongs to AAA.
                seen.Add(listed());
                run.Call("miEditCopyPasteObject_Activate", Menu);
                seen.Add(listed());
                // Tools > Profiles...: a new profile, which has no objects; then Default again in the profile box.
                run.Answer<ProfilesManager>(f =>
                {
                    // The name prompt opens from inside the profiles dialog, so its answer is
                    // queued there before btNew is clicked.
                    run.Answer<ProfileName>(p =>
                    {
                        ((TextBox)ProgramRun.Get(p, "tbName")).Text = "P1";
                        ProgramRun.Click(p, "btOK");
                    });
                    ProgramRun.Click(f, "btNew");
                    ProgramRun.Click(f, "btClose");
                });
                typeof(ObjectToolPanel).GetMethod("btProfiles_Click", ProgramRun.Any).Invoke(otp, Menu);
                // The new profile is active after the dialog closes, and it starts with no
                // objects.
                seen.Add(listed());
                ComboBox cb = (ComboBox)ProgramRun.Get(otp, "cbProfile");
                cb.SelectedIndex = 0;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted in
                // WinForms, so the handler is called directly.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", ProgramRun.Any).Invoke(cb, new object[] { EventArgs.Empty });
                seen.Add(listed());
            });

            // From the first bar to the last, 39 days later.
            string line = "Line 2020-01-01 00:00 - 2020-02-09 00:00";
            Assert.Equal(new object[] { line, true, "", line, "", line }, seen);
            XmlDocument x = new XmlDocument();
            x.Load(Path.Combine(cfg, "ObjectProfiles.xml"));
            // After the first entry of the profile box is chosen, the saved Active attribute is
            // empty and P1 is still kept as a profile.
            Assert.Equal("", x.DocumentElement.GetAttribute("Active"));
            Assert.Equal("P1", ((XmlElement)x.DocumentElement.SelectSingleNode("Profile")).GetAttribute("Name"));
            Directory.Delete(cfg, true);
        }
    }
}
