/*
 * Drives the program end to end through its menu and button handlers, in three tests that each
 * write a new config and data folder with NewConfig and start the program with ProgramRun.Run.
 * Each test acts inside the run's callback by answering forms and invoking handlers, captures
 * values into locals, and asserts on them after Run returns. The LocalMachine fixture sets
 * MONO_REGISTRY_PATH once for the whole class, so the tick-chart test can add a registry key under
 * the fixture's folder. Each test clears BRARENEX_SERVICE_DATA after its run and deletes its
 * config folder as its last step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrareNex.Collections;
using BrareNex.DataFeed;
using BrareNex.UI;
using Melsator.Finance.DataProvider;
using Melsator.Finance.Win;
using Xunit;

namespace BrareNex.Tests
{
    // Sign-in, feeds and triggers as the user reaches them from the program's start, against the
    // sign-in stand-in and its feeder plug-ins over a data folder the test writes.
    [Collection("Program")]
    public class LoginTests : IClassFixture<LoginTests.LocalMachine>
    {
        // Mono reads MONO_REGISTRY_PATH once, at the process's first registry access (FeedersHelper's
        // in these tests): LocalMachine keys are kept in a folder of this run, not /etc/mono/registry.
        public sealed class LocalMachine : IDisposable
        {
            /// <summary>
            /// One folder for the whole class, made when xUnit builds the fixture, before the first
            /// test's constructor runs.
            /// </summary>
            internal readonly string Folder = ProgramRun.NewConfig();
            public LocalMachine() { Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder); }
            /// <summary>
            /// The recursive delete after the last test of the class also removes every registry
            /// key the tests wrote under the folder.
            /// </summary>
            public void Dispose() { Directory.Delete(Folder, true); }
        }

        /// <summary>
        /// The fixture's folder, kept so a test can write LocalMachine keys under it in the layout
        /// LocalMachine/&lt;key path&gt;/values.xml.
        /// </summary>
        readonly string registry;

        public LoginTests(LocalMachine lm)
        {
            registry = lm.Folder;
        }

        // A config with the ticker TST (Yahoo and IQFeed symbol TST, day bars and live trades from
        // the WT feeder, ticks from IQFeed), and a data folder with three day bars, three trades of
        // the next day and a trigger.
        static string NewConfig(out string data)
        {
            string cfg = ProgramRun.NewConfig();
            Directory.CreateDirectory(Path.Combine(cfg, "Plugins"));
            // The test output's FML.dll is copied into the config's Plugins folder so the program
            // finds its feeder plug-ins in this config.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FML.dll"), Path.Combine(cfg, "Plugins", "FML.dll"));
            File.WriteAllText(Path.Combine(cfg, "Tickers.xml"),
                "<Tickers TickerWrapper_ID=\"2\"><Ticker TickerName=\"TST\" ID=\"1\" UseYahooFeed=\"True\" YahooSymbol=\"TST\" eDayRTDF=\"2\" eDayHDF=\"2\" UseIQFeed=\"True\" IQFeedSymbol=\"TST\" eTickRTDF=\"1\" eTickHDF=\"1\" /></Tickers>");
            // The data folder sits inside the config, so the test's final delete of the config
            // removes it too.
            data = Path.Combine(cfg, "Service");
            Directory.CreateDirectory(data);
            // Three day bars for 6 to 8 Jan 2020, closing at 11, 12 and 13; the first test reads
            // these closes back both from the store and from the chart.
            File.WriteAllText(Path.Combine(data, "TST.day.csv"),
                "DATE,OPEN,HIGH,LOW,CLOSE,VOLUME\n01/06/2020,10,12,9,11,1000\n01/07/2020,11,13,10,12,2000\n01/08/2020,12,14,11,13,3000\n");
            // Trades of 9 Jan at 09:30:00, :10 and :20. The last price, 13.75, is the close the
            // first test waits for, and the first price, 13.5, closes the live bar of the tick
            // test.
            File.WriteAllText(Path.Combine(data, "TST.trades.csv"),
                "DATE,PRICE,VOLUME\n01/09/2020 09:30:00,13.5,100\n01/09/2020 09:30:10,14.25,200\n01/09/2020 09:30:20,13.75,50\n");
            File.WriteAllText(Path.Combine(data, "TST.trigger"),
                "SYMBOLS,TST,@TST,TST,TST,\nDR1,14.5,15\nDS1,10.25\nT,09:30\n");
            // The variable is process-wide, so each test resets it to null right after Run returns
            // and before its assertions.
            Environment.SetEnvironmentVariable("BRARENEX_SERVICE_DATA", data);
            // As in a new process: statics set by an earlier run in this test process start afresh.
            ProgramRun.Set(typeof(ChartTemplatesCollection), "sChartTemplatesCollection", Path.Combine(cfg, "ChartTemplatesCollection.xml"));
            // Emptying the dictionary behind the static dfmCollection means no entry left by an
            // earlier test in this process can be found again.
            object charts = typeof(SimpleDataManager).GetField("dfmCollection", ProgramRun.Any).GetValue(null);
            ((IDictionary)ProgramRun.Get(charts, "Dictionary")).Clear();
            // Nulling the static OnTickReceived event field drops every handler that an earlier
            // run attached.
            typeof(SimpleDataManager).GetField("OnTickReceived", ProgramRun.Any).SetValue(null, null);
            return cfg;
        }

        // "close@date" of each bar the active chart shows.
        static string[] Shown(ProgramRun run)
        {
            // Shown is called on every WaitFor poll, so the list is rebuilt from the chart's
            // current data provider each time.
            ChartWinControl c = (ChartWinControl)ProgramRun.Get(run.Call("GetActiveChart"), "ChartControl");
            c.NeedRebind();
            IDataProvider dp = c.Chart.DataProvider;
            // For the first stored bar, close 11 and the OLE date of 6 Jan 2020 give "11@06". Only
            // the day of the month is kept, which is enough for the single-month data these tests
            // write.
            return Enumerable.Range(0, dp["DATE"].Length).Select(i => dp["CLOSE"][i] + "@" + DateTime.FromOADate(dp["DATE"][i]).ToString("dd")).ToArray();
        }

        [Fact]
        public void SignInRefusesAnEmptyPasswordThenFeedsHistoryAndLiveTradesIntoADayChartUntilDisconnect()
        {
            string data;
            string cfg = NewConfig(out data);
            string account = null, log = null;
            string[] state = null, live = null;
            // The defaults differ from the expected values (disconnected and notFound), so a
            // capture that never runs makes its assertion fail.
            EDFStatus ot = EDFStatus.NotInitialized, wtAfter = EDFStatus.online;
            bool connected = false;
            ProgramRun r = ProgramRun.Run(cfg, run =>
            {
                // File > Connect: an empty password, then a good one.
                run.Answer<FrmLogin>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "_tbLogin")).Text = "demo";
                    // The first click is made with the password box still empty; the refusal
                    // message box it causes becomes the first entry of r.Boxes.
                    ProgramRun.Click(f, "_btConnect");
                    // Waiting until Connecting is false keeps the second click from being made
                    // while the first attempt is still running.
                    ProgramRun.WaitFor(() => !f.Connecting);
                    ((TextBox)ProgramRun.Get(f, "_tbPassword")).Text = "secret";
                    ProgramRun.Click(f, "_btConnect");
                    ProgramRun.WaitFor(() => !f.Visible);
                });
                // The answer is registered before this call because the handler opens the login
                // form being answered.
                run.Call("miFileConnect_Activate", null, EventArgs.Empty);
                connected = run.Main.IsConnected;
                ot = SymbolDataManager.Instance.OTStatus;

                run.Select("TST");
                run.Call("ShowChart");
                run.Call("btCD1_Activate", null, EventArgs.Empty);
                // Four bars with a last close of 13.75 on the 9th mean that all three trades of 9
                // Jan went into one new bar after the three stored ones.
                ProgramRun.WaitFor(() => Shown(run).Length == 4 && Shown(run).Last() == "13.75@09");
                live = Shown(run);
                run.Answer<FrmFeedersConnectionState>(f =>
                {
                    // Each row gives the feeder name and its second column, for example "Yahoo!
                    // Yes".
                    state = ((ListView)ProgramRun.Get(f, "_lvFeeders")).Items.Cast<ListViewItem>()
                        .Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
                    f.Close();
                });
                run.Call("sbiFeederConnectionStatus_Activate", null, EventArgs.Empty);
                run.Call("miViewFeedersLog_Activate", null, EventArgs.Empty);
                // The fourth column of every log row is joined with '|', so a single Contains
                // check can find the connection message.
                log = string.Join("|", ((ListView)ProgramRun.Get(ProgramRun.Get(run.Main, "fLogWindow"), "_lvMessages")).Items
                    .Cast<ListViewItem>().Select(i => i.SubItems[3].Text));

                // Disconnect: the login form's button, then the main window's timer closes the feeders.
                object login = ProgramRun.Get(run.Main, "lForm");
                // The login form is held only as object here, so its disconnect handler is found
                // by reflection and invoked with a null sender.
                login.GetType().GetMethod("_btConnect_Click", ProgramRun.Any).Invoke(login, new object[] { null, EventArgs.Empty });
                ProgramRun.WaitFor(() => !run.Main.IsConnected);
                wtAfter = SymbolDataManager.Instance.WTStatus;
            }, run => run.Answer<MessageBoxTrialAccount>(f =>
            {
                // Answering Yes to the trial-account box leads to the account-info form, whose
                // status and info boxes are joined with ';'.
                run.Answer<FrmAccountInfo>(a =>
                {
                    account = ((TextBox)ProgramRun.Get(a, "_tbStatus")).Text + ";" + ((TextBox)ProgramRun.Get(a, "_tbInfo")).Text;
                    a.Close();
                });
                f.DialogResult = DialogResult.Yes;
            }));
            // The variable is cleared before the assertions, so a failing assertion cannot leave
            // it set for later tests in this process.
            Environment.SetEnvironmentVariable("BRARENEX_SERVICE_DATA", null);

            Assert.Null(r.Crash);
            // The expected boxes, in order: the refused empty-password sign-in, then the exit
            // prompt and the save-desktop prompt raised while the program closes.
            Assert.Equal(new[] { "Connection...: Sign-in refused: enter a user name and a password.", "Close application: Do you really want to exit?",
                "Save desktop: Do you want to save your current desktop?" }, r.Boxes);
            Assert.True(connected);
            Assert.StartsWith("NA;User: demo", account);
            Assert.Contains("trial", account);
            // The OT plug-in is loaded too (not the empty slot), though nothing connects it.
            Assert.Equal(EDFStatus.disconnected, ot);
            Assert.Equal(new[] { "IQFeed No", "Yahoo! Yes", "IB No", "OpenTick No" }, state);
            // The history is stored; the trades of 9 Jan make a new last bar on the chart after the
            // stored ones.
            List<double> d = new List<double>(), o = new List<double>(), h = new List<double>(), l = new List<double>(), c = new List<double>(), v = new List<double>();
            // Ticker ID 1 keeps its stored bars under Data/D000001. The closes 11, 12 and 13 show
            // that the live trades of 9 Jan were not added to the stored history.
            Aux.LoadBars(Path.Combine(cfg, "Data", "D000001"), false, null, int.MaxValue, d, o, h, l, c, v);
            Assert.Equal(new double[] { 11, 12, 13 }, c);
            Assert.Equal(new[] { "11@06", "12@07", "13@08", "13.75@09" }, live);
            Assert.Contains("Connected; data folder " + data, log);
            Assert.Equal(EDFStatus.notFound, wtAfter);
            // Cfg.xml keeps the password encrypted, and the next start reads it back.
            Assert.DoesNotContain("secret", File.ReadAllText(Path.Combine(cfg, "Cfg.xml")));
            // ConfigPath is static, so it must point at this test's folder before Load reads
            // Cfg.xml.
            BrareNexGlobalSettings.ConfigPath = cfg;
            Config saved = new Config();
            saved.Load();
            Assert.Equal("secret", saved.UserPassword);
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void WithIQFeedInstalledATickChartShowsTheTicksOfTheTickFileThenALiveTrade()
        {
            string data;
            string cfg = NewConfig(out data);
            // IQFeed marked installed as the README says, its client folder being the config.
            string key = Path.Combine(registry, "LocalMachine", "software", "dtn", "iqfeed");
            Directory.CreateDirectory(key);
            // EXEDIR points at the config folder, which serves as the IQFeed client folder for
            // this run.
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"EXEDIR\" type=\"string\">" + cfg + "</value></values>");
            // 200 ticks of 8 Jan, one a second from 10:00, at prices 10 ... 209.
            File.WriteAllText(Path.Combine(data, "TST.tick.csv"), "DATE,PRICE,VOLUME\n" + string.Concat(Enumerable.Range(0, 200)
                .Select(i => new DateTime(2020, 1, 8, 10, 0, 0).AddSeconds(i).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "," + (10 + i) + ",1\n")));
            string[] shown = null;
            ProgramRun r = ProgramRun.Run(cfg, run =>
            {
                run.Answer<FrmLogin>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "_tbLogin")).Text = "demo";
                    ((TextBox)ProgramRun.Get(f, "_tbPassword")).Text = "secret";
                    ProgramRun.Click(f, "_btConnect");
                    ProgramRun.WaitFor(() => !f.Visible);
                });
                run.Call("miFileConnect_Activate", null, EventArgs.Empty);
                run.Select("TST", "TICK");
                run.Call("ShowChart");
                // The expected three bars come from this arithmetic: ticks 0 to 99 close at 10 +
                // 99 = 109, ticks 100 to 199 close at 209, and the 13.5 trade of 9 Jan then opens
                // a third bar.
                ProgramRun.WaitFor(() => Shown(run).Length == 3);
                shown = Shown(run);
            }, run => run.Answer<MessageBoxTrialAccount>(f => f.DialogResult = DialogResult.No));
            Environment.SetEnvironmentVariable("BRARENEX_SERVICE_DATA", null);

            Assert.Null(r.Crash);
            // 100 ticks a bar: the file's two, then the first trade of 9 Jan.
            Assert.Equal(new[] { "109@08", "209@08", "13.5@09" }, shown);
            Directory.Delete(cfg, true);
        }

        [Fact]
        public void ReloadTriggersFromTheServerListsTheTriggerAndGivesItsLevelsToTheTickersChart()
        {
            string data;
            string cfg = NewConfig(out data);
            string[] listed = null;
            TCPTradeTriggerS onChart = null;
            ProgramRun r = ProgramRun.Run(cfg, run =>
            {
                // The answer is registered before the reload handler runs, since that handler
                // opens this form.
                run.Answer<FrmUpdateTiggers>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "tbLogin")).Text = "demo";
                    ((TextBox)ProgramRun.Get(f, "tbPassword")).Text = "secret";
                    ProgramRun.Click(f, "btUpdate");
                    ProgramRun.WaitFor(() => !f.Visible);
                });
                run.Call("miTCP_Reload_Activate", null, EventArgs.Empty);
                run.Answer<FrmTriggersList>(f =>
                {
                    listed = ((ListView)ProgramRun.Get(f, "_lvTriggers")).Items.Cast<ListViewItem>()
                        .Select(i => string.Join(";", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                    f.Close();
                });
                run.Call("miTCP_TriggersList_Activate", null, EventArgs.Empty);
                run.Select("TST");
                run.Call("ShowChart");
                // The trigger is read from the data manager of the chart that was just opened for
                // TST.
                onChart = ((DataManagerBase)((CtrlChart)run.Call("GetActiveChart")).DFM).TCPTradeTrigger;
            });
            Environment.SetEnvironmentVariable("BRARENEX_SERVICE_DATA", null);

            Assert.Null(r.Crash);
            // The single row's subitems, joined by ';', match the SYMBOLS line's fields after its
            // first one. The trailing empty field gives "TST;@TST;TST;TST;".
            Assert.Equal(new[] { "TST;@TST;TST;TST;" }, listed);
            // RD1 and SD1 hold the prices from the trigger file's DR1 and DS1 lines.
            Assert.Equal(new[] { 14.5, 15 }, onChart.RD1);
            Assert.Equal(new[] { 10.25 }, onChart.SD1);
            // 09:30 as a fraction of the day.
            Assert.Equal(9.5 / 24, onChart.T[0], 9);
            Directory.Delete(cfg, true);
        }
    }
}
