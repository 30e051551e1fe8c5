/*
 * Drives the program through ProgramRun against a fresh config folder and checks price data as a
 * user handles it: CSV import, export and history editing of a day file, the compression buttons
 * and a custom cycle, the status bar scale, and the emulation replay. NewConfig writes the tickers
 * file and, when asked, binary minute and day files that the charts and emulation read back. Shown
 * reads the active chart's data provider so each step can record what is on screen. Assertions run
 * after ProgramRun.Run returns, on values captured inside its callback, and each test then deletes
 * its folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrareNex.UI;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
using Melsator.Finance.Win;
using Xunit;

namespace BrareNex.Tests
{
    // Price data, charts and emulation as the user reaches them from the program's start, on a
    // config holding the tickers AAA (ID 1) and BBB (ID 2).
    [Collection("Program")]
    public class JobsDataTests
    {
        /// <summary>
        /// Sender and event arguments handed to every handler invoked by name through run.Call, as
        /// a menu click would pass them.
        /// </summary>
        static readonly object[] Menu = { null, EventArgs.Empty };

        /// <summary>
        /// OLE Automation date of a moment to the minute, the form in which bar dates are stored
        /// and compared; the whole part counts days, and 9:30 adds 9.5/24, about 0.3958.
        /// </summary>
        static double OA(int y, int mo, int d, int h = 0, int mi = 0)
        {
            return new DateTime(y, mo, d, h, mi, 0).ToOADate();
        }

        // With bars, AAA gets 120 minute bars from 2 Jan 2020 9:30 with close 100, 101, ... and 15
        // day bars from Monday 30 Dec 2019 with close 50, 51, ...; open 0.5 below the close, high
        // and low 1 above and below, volume 10.
        static string NewConfig(bool bars)
        {
            string cfg = ProgramRun.NewConfig();
            File.WriteAllText(Path.Combine(cfg, "Tickers.xml"),
                "<Tickers TickerWrapper_ID=\"3\"><Ticker TickerName=\"AAA\" ID=\"1\" /><Ticker TickerName=\"BBB\" ID=\"2\" /></Tickers>");
            if (bars)
            {
                Directory.CreateDirectory(Path.Combine(cfg, "Data"));
                // Each bar is six doubles: date, open, high, low, close, volume. One minute is
                // 1/1440 of a day, so bar i falls i minutes after 9:30 and the last, i = 119, at
                // 11:29 with close 219.
                using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(cfg, "Data", "M000001"))))
                    for (int i = 0; i < 120; i++)
                        foreach (double x in new[] { OA(2020, 1, 2, 9, 30) + i / 1440.0, 99.5 + i, 101.0 + i, 99.0 + i, 100.0 + i, 10 })
                            bw.Write(x);
                // i / 5 * 7 + i % 5 skips weekends: i = 0 to 4 are Monday 30 Dec to Friday 3 Jan,
                // i = 5 jumps 7 days to Monday 6 Jan, and i = 14 lands on Friday 17 Jan.
                using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(cfg, "Data", "D000001"))))
                    for (int i = 0; i < 15; i++)
                        foreach (double x in new[] { OA(2019, 12, 30) + i / 5 * 7 + i % 5, 49.5 + i, 51.0 + i, 49.0 + i, 50.0 + i, 10 })
                            bw.Write(x);
            }
            return cfg;
        }

        // "close@day hh:mm" of each bar the active chart shows.
        static string[] Shown(ProgramRun run)
        {
            ChartWinControl c = (ChartWinControl)ProgramRun.Get(run.Call("GetActiveChart"), "ChartControl");
            // The chart is rebound before its provider is read, so successive calls within one run
            // see each change of compression or replay step.
            c.NeedRebind();
            IDataProvider dp = c.Chart.DataProvider;
            // Day bars print as 00:00, so "54@30 00:00" is a close of 54 on the 30th; the month is
            // left out, which is enough within these short series.
            return Enumerable.Range(0, dp["DATE"].Length).Select(i => dp["CLOSE"][i] + "@" + DateTime.FromOADate(dp["DATE"][i]).ToString("dd HH:mm")).ToArray();
        }

        [Fact]
        public void CsvImportedIntoADayFileIsExportedAsTheSameTextAndAnEditedBarIsStored()
        {
            string cfg = NewConfig(false);
            string[] csv = {
                "DATE,OPEN,HIGH,LOW,CLOSE,VOLUME",
                "01/02/2020,10.5,12,9.25,11,1000",
                "01/03/2020,11,13.5,10,12.75,2000",
                "01/06/2020,12.75,14,12,13,3000" };
            string sIn = Path.Combine(cfg, "in.csv"), sOut = Path.Combine(cfg, "out.csv");
            // One line whose high is not a number: it is listed and the rest are imported.
            File.WriteAllLines(sIn, new[] { csv[0], csv[1], csv[2], "01/03/2020 15:00,1,x,1,1,1", csv[3] });
            string result = null, bad = null;
            ProgramRun.Run(cfg, run =>
            {
                run.Select("AAA", "DAY");
                // The handler is set up before the menu call that opens the form; inside it the
                // test fills the path, imports, and captures the result label and the bad-lines
                // list before closing.
                run.Answer<FrmImportData>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "_tbFile")).Text = sIn;
                    ProgramRun.Click(f, "_btImport");
                    result = ((Label)ProgramRun.Get(f, "_lbResult")).Text;
                    bad = string.Join("|", ((ListBox)ProgramRun.Get(f, "_lbBadLines")).Items.Cast<object>());
                    f.Close();
                });
                run.Call("pmcImportCSVData_Click", Menu);
                // Export > To CSV File, past its save dialog.
                run.Call("ExportData", Path.Combine(cfg, "Data", "D000001"), sOut);

                run.Answer<HistoryEditor>(h =>
                {
                    ((DataTable)ProgramRun.Get(h, "dtBars")).Rows[1]["Close"] = 12.5;
                    ProgramRun.Click(h, "_btSave");
                    h.Close();
                });
                run.Call("pmcEditHistory_Click", Menu);
            });

            Assert.Equal("3 bars imported, 1 bad lines skipped.", result);
            Assert.Equal("Line 4: bad number: 01/03/2020 15:00,1,x,1,1,1", bad);
            Assert.Equal(csv, File.ReadAllLines(sOut));
            List<double> d = new List<double>(), o = new List<double>(), h2 = new List<double>(), l = new List<double>(), c = new List<double>(), v = new List<double>();
            // Reads the stored day file back outside the program into parallel date, open, high,
            // low, close and volume lists.
            Aux.LoadBars(Path.Combine(cfg, "Data", "D000001"), false, null, int.MaxValue, d, o, h2, l, c, v);
            // Dates come back as whole days with no time part, and the rejected 3 Jan 15:00 line
            // added no fourth bar.
            Assert.Equal(new[] { OA(2020, 1, 2), OA(2020, 1, 3), OA(2020, 1, 6) }, d);
            Assert.Equal(new[] { 11, 12.5, 13 }, c);
            Assert.Equal(new[] { 1000.0, 2000, 3000 }, v);
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void ChartsOpenFromTheTreeAndTheCompressionButtonsRegroupTheStoredBars()
        {
            string cfg = NewConfig(true);
            var shown = new Dictionary<string, string[]>();
            string window = null;
            double span = 0;
            ProgramRun.Run(cfg, run =>
            {
                run.Select("AAA", "MINUTE");
                run.Call("pmcLoadTicker_Click", Menu);
                shown["M1"] = Shown(run);
                foreach (string bt in new[] { "btCM5", "btCH1", "btCD1", "btCW1" })
                {
                    // Each button regroups the open chart in place, and its bars are captured
                    // under the button's name.
                    run.Call(bt + "_Activate", Menu);
                    shown[bt] = Shown(run);
                }
                // A custom cycle of 40 minutes.
                run.Answer<FrmWinDataCycle>(f =>
                {
                    ((ComboBox)ProgramRun.Get(f, "_cbBase")).SelectedIndex = 1;
                    ((NumericUpDown)ProgramRun.Get(f, "_nudRepeat")).Value = 40;
                    ProgramRun.Click(f, "_btOK");
                });
                run.Call("btCOther_Activate", Menu);
                shown["M40"] = Shown(run);
                run.Select("AAA", "DAY");
                run.Call("pmcLoadTicker_Click", Menu);
                shown["D1"] = Shown(run);
                // The first item of the Window menu names the open chart by its ticker.
                window = ((TD.SandBar.MenuItemBase)ProgramRun.Get(run.Main, "miWindow")).Items[0].Text;
                // The ticker's own node opens a chart with the default settings: day bars.
                run.Select("AAA");
                run.Call("pmcLoadTicker_Click", Menu);
                shown["AAA"] = Shown(run);
                // The scale item of the status bar: 100 points over the bars shown.
                ChartScale cs = (ChartScale)((TD.SandBar.ToolbarItemBase)ProgramRun.Get(run.Main, "sbiCurrentScale")).Tag;
                // Waits until the scale item holds a scale before its dialog is opened.
                ProgramRun.WaitFor(() => !cs.IsEmpty);
                run.Answer<FrmChartScale>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "_tbPoints")).Text = "100";
                    ProgramRun.Click(f, "_btOK");
                });
                run.Call("sbiCurrentScale_Activate", Menu);
                ChartWinControl c = (ChartWinControl)ProgramRun.Get(run.Call("GetActiveChart"), "ChartControl");
                c.Refresh();
                // After the refresh the Y axis should span the 100 points entered, checked to six
                // decimals below.
                span = c.Chart.MainArea.AxisY.MaxY - c.Chart.MainArea.AxisY.MinY;
            });

            Assert.Equal(120, shown["M1"].Length);
            Assert.Equal("100@02 09:30", shown["M1"][0]);
            // Five-minute groups: 120 / 5 = 24 bars; the 9:30 group closes at bar 9:34 with 104,
            // the next at 9:39 with 109.
            Assert.Equal(24, shown["btCM5"].Length);
            Assert.Equal(new[] { "104@02 09:30", "109@02 09:35" }, shown["btCM5"].Take(2));
            // Hour groups follow the clock: 9:30 to 9:59 closes at 129 and keeps the time of its
            // first bar, 10:00 to 10:59 at 189, 11:00 to 11:29 at 219.
            Assert.Equal(new[] { "129@02 09:30", "189@02 10:00", "219@02 11:00" }, shown["btCH1"]);
            // The day button shows all 15 stored day bars rather than one bar built from the
            // minute bars, matching D1 below.
            Assert.Equal(15, shown["btCD1"].Length);
            // Weeks start on Monday: 30 Dec to 3 Jan closes at 54, 6 to 10 Jan at 59, 13 to 17 Jan
            // at 64.
            Assert.Equal(new[] { "54@30 00:00", "59@06 00:00", "64@13 00:00" }, shown["btCW1"]);
            // Periods of 40 minutes from midnight: 9:20, 10:00, 10:40, 11:20.
            Assert.Equal(new[] { "129@02 09:30", "169@02 10:00", "209@02 10:40", "219@02 11:20" }, shown["M40"]);
            Assert.Equal(shown["btCD1"], shown["D1"]);
            Assert.Equal(shown["btCD1"], shown["AAA"]);
            Assert.Equal("AAA", window);
            Assert.Equal(100, span, 6);
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void EmulationOverStoredDayBarsPlaysPausesResumesToTheLastBarAndResets()
        {
            string cfg = NewConfig(true);
            var shown = new List<string[]>();
            ProgramRun.Run(cfg, run =>
            {
                // Trading Emulation toolbar > Create Emulation: AAA's day bars from their first bar,
                // the earliest start the dialog offers.
                run.Answer<FrmEMConfiguration>(f =>
                {
                    ((Crownwood.DotNetMagic.Controls.TabControl)ProgramRun.Get(f, "tpcLists")).SelectedTab = (Crownwood.DotNetMagic.Controls.TabPage)ProgramRun.Get(f, "tpDays");
                    ((ListView)ProgramRun.Get(f, "lvDays")).Items[0].Selected = true;
                    ((DateTimePicker)ProgramRun.Get(f, "dtpControlPoint")).Value = new DateTime(2019, 12, 30);
                    ProgramRun.Click(f, "btCreate");
                });
                // The dialog answer is in place before this call opens the configuration form.
                run.Call("btEmTickerNew_Activate", Menu);
                // The replay adds one bar a second while it runs.
                Action wait = () => { DateTime until = DateTime.Now.AddSeconds(2.5); ProgramRun.WaitFor(() => DateTime.Now > until); };
                // Before resuming, the chart holds only the history ahead of the start point.
                shown.Add(Shown(run));
                run.Call("btEmResume_Activate", Menu);
                wait();
                run.Call("btEmPause_Activate", Menu);
                shown.Add(Shown(run));
                wait();
                // A second wait while paused must add nothing.
                shown.Add(Shown(run));
                run.Call("btEmResume_Activate", Menu);
                // Plays until all 15 bars show, then waits again so the capture can prove nothing
                // is added past the last bar.
                ProgramRun.WaitFor(() => Shown(run).Length == 15);
                wait();
                shown.Add(Shown(run));
                // Refresh returns the emulation to its start, so the chart must equal the first
                // capture.
                run.Call("btEmRefresh_Activate", Menu);
                shown.Add(Shown(run));
            });

            // No bar before the first: the start moves 10 bars on, to 13 Jan; the chart shows the
            // 10 bars before it, played bars are added, and the replay ends with every bar shown.
            string[] all = Enumerable.Range(0, 15).Select(i => (50 + i) + "@" + DateTime.FromOADate(OA(2019, 12, 30) + i / 5 * 7 + i % 5).ToString("dd HH:mm")).ToArray();
            // all repeats NewConfig's weekday dates with closes 50 to 64; the first capture is its
            // first 10 entries, 30 Dec to 10 Jan.
            Assert.Equal(all.Take(10), shown[0]);
            Assert.InRange(shown[1].Length, 11, 14);
            // Whatever the count, the played bars must be the next ones in order, none skipped.
            Assert.Equal(all.Take(shown[1].Length), shown[1]);
            Assert.Equal(shown[1], shown[2]);
            Assert.Equal(all, shown[3]);
            Assert.Equal(shown[0], shown[4]);
            Directory.Delete(cfg, true);
        }
    }
}
