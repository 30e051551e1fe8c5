/*
 * Runs the whole WinForms program inside the test process and checks the ticker, group and spread
 * commands against the files it saves. ProgramRun resets the static state a new process would
 * start with, runs Main on its own STA thread, and uses timers to scan open forms. The scan
 * answers queued dialogs, records message boxes, catches the crash dialog, and then runs the test
 * steps on the UI thread before closing the window. Get, Set and Call reach private members by
 * reflection. Each test writes Tickers.xml and bar files into a temporary config folder, drives
 * the menu handlers, then starts the program again to check what was reloaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BrareNex.Collections;
using BrareNex.UI;
using Crownwood.DotNetMagic.Controls;
using Xunit;

namespace BrareNex.Tests
{
    // One run of the program from Main, as StartTests starts it. Once the main window is up (the
    // login form of the second start tick exists), the steps run on its UI thread; dialogs the
    // program opens are answered by the handlers queued with Answer, message boxes are recorded
    // ("caption: text") and answered with the queued results (OK otherwise, Yes at the close).
    // Closing the window ends the run; the next Run starts the program again, as after a process
    // exit.
    internal sealed class ProgramRun
    {
        /// <summary>
        /// Covers private and public, instance and static members, so the reflection helpers reach
        /// any member regardless of its access.
        /// </summary>
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Dialog handlers keyed by form type name; the first matching entry is used once and
        /// removed, so two handlers for one form type answer its first and second showings in queue
        /// order.
        /// </summary>
        readonly List<KeyValuePair<string, Action<Form>>> answers = new List<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// Used one per message box in order; once empty, boxes get OK, or Yes after the steps have
        /// finished.
        /// </summary>
        internal readonly Queue<DialogResult> BoxAnswers = new Queue<DialogResult>();
        internal readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// Text of the crash dialog if one appeared; Run fails on it unless CrashExpected is set.
        /// </summary>
        internal string Crash;
        internal bool CrashExpected;
        internal MainForm Main;

        internal static string NewConfig()
        {
            // The "N" format gives 32 hex digits without dashes, so each test gets a fresh folder
            // of its own; the tests delete it at the end.
            string c = Path.Combine(Path.GetTempPath(), "BrareNexJobs" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(c);
            return c;
        }

        internal void Answer<T>(Action<T> a) where T : Form
        {
            // The type name is stored because the scan matches on f.GetType().Name, so a form of a
            // derived type with another name does not match.
            answers.Add(new KeyValuePair<string, Action<Form>>(typeof(T).Name, f => a((T)f)));
        }

        internal static object Get(object o, string name)
        {
            // A Type stands for static members, so the target is then null.
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            // Base types are searched too, because reflection does not return private members
            // declared on a base class. At each level a field wins over a property, and
            // MissingMemberException is thrown once object has been passed.
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f.GetValue(target);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null) return p.GetValue(target, null);
            }
            throw new MissingMemberException(name);
        }

        internal static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            // Unlike Get, only fields of the given type itself are searched.
            t.GetField(name, Any).SetValue(o is Type ? null : o, value);
        }

        internal object Call(string name, params object[] args)
        {
            // The method is matched by name and parameter count only.
            MethodInfo m = typeof(MainForm).GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            // Unwraps TargetInvocationException so a test sees the handler's own exception with
            // its original stack; the bare throw only satisfies the compiler, since Throw does not
            // return.
            try { return m.Invoke(Main, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Click(Form f, string button)
        {
            ((Button)Get(f, button)).PerformClick();
        }

        internal Node Node(params string[] path)
        {
            // Each path segment must equal a child's Text exactly, or First throws; an empty path
            // returns null.
            NodeCollection nc = ((TreeControl)Get(Main, "tvSymbols")).Nodes;
            Node n = null;
            foreach (string s in path)
                nc = (n = nc.Cast<Node>().First(x => x.Text == s)).Nodes;
            return n;
        }

        internal void Select(params string[] path)
        {
            ((TreeControl)Get(Main, "tvSymbols")).SelectedNode = path.Length == 0 ? null : Node(path);
        }

        internal static void WaitFor(Func<bool> done)
        {
            // Pumps messages every 20 ms until done or 30 seconds pass; a timeout returns quietly
            // and leaves the failure to the caller's assertion.
            for (DateTime until = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < until; Thread.Sleep(20))
                Application.DoEvents();
        }

        // What goes with the process: its single-instance mutex, main window, settings and sign-in.
        static void EndProcess()
        {
            FrmAbout.AuthenticationMessage = "NOT AUTHENTICATED";
            // Closing the mutex keeps the next start's single-instance check from seeing another
            // running copy.
            Mutex mx = (Mutex)Get(typeof(MainForm), "mutexBrarenex");
            if (mx != null)
                mx.Close();
            Set(typeof(MainForm), "mutexBrarenex", null);
            Set(typeof(MainForm), "Instance", null);
            Set(typeof(MainForm), "applicationConfig", null);
        }

        /// <summary>
        /// answers runs before the program starts, so handlers are queued before any dialog can
        /// open; steps runs on the UI thread once the main window is ready.
        /// </summary>
        internal static ProgramRun Run(string config, Action<ProgramRun> steps, Action<ProgramRun> answers = null)
        {
            ProgramRun run = new ProgramRun();
            if (answers != null)
                answers(run);
            BrareNexGlobalSettings.ConfigPath = config;
            // A new process: no main window yet, Cfg.xml read again, no other copy running.
            EndProcess();
            // Points the chart templates file into this run's folder.
            Set(typeof(ChartTemplatesCollection), "sChartTemplatesCollection", Path.Combine(config, "ChartTemplatesCollection.xml"));
            // Keeps only the first exception from Main, the steps or an answer, because each catch
            // uses failed ?? e.
            Exception failed = null;
            Thread ui = new Thread(() =>
            {
                // Mono hands every BackgroundWorker completion to one control made on the first
                // UI thread of the process; in a new process that is this thread.
                Control invoker = new Control();
                invoker.CreateControl();
                // Sets the static field that Mono's WindowsFormsSynchronizationContext reads to
                // the control just created on this thread.
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", Any).SetValue(null, invoker);
                // Forms already handled; a form leaves the set when it is hidden.
                HashSet<Form> seen = new HashSet<Form>();
                // started makes the steps run once; closing switches the default message box
                // answer to Yes.
                bool started = false, closing = false;
                // After 60 seconds the steps start even if the login form never appeared.
                DateTime until = DateTime.Now.AddSeconds(60);
                // A timer does not tick again while its own Tick runs, so every answer and the
                // steps, which may open modal dialogs, run with a new timer watching.
                Action<Action> blocking = null;
                // Runs on each tick of whichever timer is active, so nested modal loops keep being
                // served.
                EventHandler scan = delegate
                {
                    // Copied with ToList, because answering a form can open or close others while
                    // the loop runs.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.Visible || !seen.Add(f))
                            continue;
                        // A dialog shown again (the one about box) is answered again.
                        EventHandler hidden = null;
                        hidden = delegate
                        {
                            if (f.Visible) return;
                            seen.Remove(f);
                            f.VisibleChanged -= hidden;
                        };
                        f.VisibleChanged += hidden;
                        string name = f.GetType().Name;
                        int i = run.answers.FindIndex(a => a.Key == name);
                        if (f is FrmExceptionHandler)
                        {
                            run.Crash = ((TextBox)Get(f, "_tbMessage")).Text;
                            Click(f, "_btClose");
                        }
                        else if (name == "MessageBoxForm")
                        {
                            run.Boxes.Add(f.Text + ": " + Get(f, "msgbox_text"));
                            // With BoxAnswers holding [Yes], the first box gets Yes and the next
                            // one gets OK, or Yes once closing is set.
                            f.DialogResult = run.BoxAnswers.Count > 0 ? run.BoxAnswers.Dequeue() : closing ? DialogResult.Yes : DialogResult.OK;
                        }
                        else if (f is FrmStartDesktop)
                            f.DialogResult = DialogResult.Cancel;
                        else if (i >= 0)
                        {
                            // Removed before it runs, so a scan from a nested modal loop cannot
                            // use the same answer again.
                            Action<Form> a = run.answers[i].Value;
                            run.answers.RemoveAt(i);
                            // Run under a fresh timer, because the handler's clicks can open
                            // further modal dialogs, such as the symbol chooser inside the spread
                            // dialog.
                            blocking(() =>
                            {
                                // Closing the form on failure lets the modal call return, so the
                                // run can still end.
                                try { a(f); }
                                catch (Exception e) { failed = failed ?? e; f.Close(); }
                            });
                        }
                    }
                    MainForm m = (MainForm)Get(typeof(MainForm), "Instance");
                    // Waits until MainForm.Instance exists and its lForm field is set, or until
                    // the deadline passes.
                    if (started || m == null || (Get(m, "lForm") == null && DateTime.Now < until))
                        return;
                    started = true;
                    run.Main = m;
                    blocking(() =>
                    {
                        try { steps(run); }
                        catch (Exception e) { failed = failed ?? e; }
                    });
                    // An expected crash closes the program by itself.
                    closing = true;
                    // Checks IsDisposed and Visible because the steps may already have closed the
                    // window.
                    if (!run.CrashExpected)
                        blocking(() => { if (!m.IsDisposed && m.Visible) m.Close(); });
                };
                blocking = a =>
                {
                    // A 100 ms timer per call, disposed when the body returns; outer timers cannot
                    // tick while their own Tick handler is running.
                    System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                    t.Interval = 100;
                    t.Tick += scan;
                    t.Start();
                    try { a(); }
                    finally { t.Dispose(); }
                };
                // The outermost call runs Main, which blocks in its message loop until the window
                // closes and the thread can end.
                blocking(() =>
                {
                    try { typeof(MainForm).GetMethod("Main", Any).Invoke(null, null); }
                    catch (Exception e) { failed = failed ?? e; }
                });
            });
            // WinForms and drag-and-drop data objects need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A run longer than 180 seconds fails the test instead of blocking the test host.
            Assert.True(ui.Join(TimeSpan.FromSeconds(180)), "the program hangs");
            // Resets the static state again, so the next test starts clean even after a failure
            // here.
            EndProcess();
            if (failed != null)
                ExceptionDispatchInfo.Capture(failed).Throw();
            Assert.True(run.Crash == null || run.CrashExpected, "crash dialog: " + run.Crash);
            return run;
        }
    }

    // Tickers, groups and spreads as the File menu and the symbol tree handle them.
    [Collection("Program")]
    public class JobsSymbolsTests
    {
        /// <summary>
        /// The (sender, EventArgs) arguments for menu handlers called through Call.
        /// </summary>
        static readonly object[] Menu = { null, EventArgs.Empty };

        /// <summary>
        /// Writes each bar's values one after another as doubles, six per bar (date, O, H, L, C,
        /// V), through the writer from Aux.GetWriter, disposed at the end.
        /// </summary>
        static void WriteBars(string file, params double[][] bars)
        {
            using (BinaryWriter bw = Aux.GetWriter(file))
                foreach (double[] b in bars)
                    foreach (double v in b)
                        bw.Write(v);
        }

        static void AddGroup(ProgramRun run, string name, params string[] under)
        {
            // The group is created under the selected node; with no path, the selection is cleared
            // and the group goes to the root.
            run.Select(under);
            run.Answer<FrmTickerGroupProperties>(f =>
            {
                ((TextBox)ProgramRun.Get(f, "_tbName")).Text = name;
                ProgramRun.Click(f, "_btOK");
            });
            // The answer is queued before this call because the call shows the dialog modally and
            // returns only after it closes.
            run.Call("mbiAddGroup_Activate", Menu);
        }

        // Drags the node at path 'what' onto the node at path 'onto'; returns the effect offered.
        static DragDropEffects Drag(ProgramRun run, string[] what, params string[] onto)
        {
            TreeControl tree = (TreeControl)ProgramRun.Get(run.Main, "tvSymbols");
            // The node travels under its type's full name; Move is the only allowed effect and
            // Effect starts as None.
            DragEventArgs e = new DragEventArgs(new DataObject("Crownwood.DotNetMagic.Controls.Node", run.Node(what)), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
            run.Call("tvSymbols_NodeDragOver", tree, run.Node(onto), e);
            // Drops only when DragOver offered Move, as a real drag would.
            if (e.Effect == DragDropEffects.Move)
                run.Call("tvSymbols_NodeDragDrop", tree, run.Node(onto), e);
            return e.Effect;
        }

        /// <summary>
        /// choice is the field name of the radio button to check.
        /// </summary>
        static void RemoveGroup(ProgramRun run, string choice, params string[] path)
        {
            run.Select(path);
            run.Answer<FrmRemoveGroup>(f =>
            {
                ((RadioButton)ProgramRun.Get(f, choice)).Checked = true;
                ProgramRun.Click(f, "_btOK");
            });
            run.Call("miFileDeleteInstrument_Activate", Menu);
        }

        static string[] RootNodes(ProgramRun run)
        {
            return ((TreeControl)ProgramRun.Get(run.Main, "tvSymbols")).Nodes.Cast<Node>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void GroupsAreCreatedFilledByDragAndDropRemovedAndGroupsXmlReloads()
        {
            string config = ProgramRun.NewConfig();
            TickerCollection stored = new TickerCollection();
            foreach (string name in new[] { "AAA", "OLD" })
                stored.Tickers.Add(new TickerWrapper(true) { TickerNameTag = name });
            stored.Tickers.Add(new SpreadWrapper(true) { TickerNameTag = "AB", SymbolA = "AAA", SymbolB = "OLD" });
            stored.Save(Path.Combine(config, "Tickers.xml"));

            ProgramRun.Run(config, run =>
            {
                AddGroup(run, "Energy");
                AddGroup(run, "Oil", "Energy");
                AddGroup(run, "Spreads");
                AddGroup(run, "Old");
                Assert.Equal(DragDropEffects.Move, Drag(run, new[] { "AAA" }, "Energy", "Oil"));
                Assert.Equal(DragDropEffects.Move, Drag(run, new[] { "AB" }, "Spreads"));
                Assert.Equal(DragDropEffects.Move, Drag(run, new[] { "OLD" }, "Old"));
                // A group never goes into its own subgroup.
                Assert.Equal(DragDropEffects.None, Drag(run, new[] { "Energy" }, "Energy", "Oil"));
                // Every ticker now sits in a group, so only the groups remain at the root, in this
                // order.
                Assert.Equal(new[] { "Energy", "Old", "Spreads" }, RootNodes(run));

                run.Select("Energy", "Oil");
                run.Answer<FrmTickerGroupProperties>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "_tbName")).Text = "Crude";
                    ProgramRun.Click(f, "_btOK");
                });
                // Renames the selected group Oil to Crude.
                run.Call("pmcProperties_Click", Menu);

                // The three choices for what a removed group holds.
                RemoveGroup(run, "_rbLeaveCurrent", "Energy");
                RemoveGroup(run, "_rbMoveToRoot", "Spreads");
                RemoveGroup(run, "_rbRemoveAll", "Old");
                Assert.Equal(new[] { "Crude", "AB" }, RootNodes(run));
                Assert.NotNull(run.Node("Crude", "AAA"));
                Assert.Null(((TickerCollection)ProgramRun.Get(run.Main, "TickersCollection")).Ticker("OLD"));
            });

            // A second run reads back the files the first run saved on close.
            ProgramRun.Run(config, run =>
            {
                Assert.Equal(new[] { "Crude", "AB" }, RootNodes(run));
                Assert.NotNull(run.Node("Crude", "AAA"));
            });
            XmlDocument groups = new XmlDocument();
            groups.Load(Path.Combine(config, "Groups.xml"));
            // Only Crude is stored as a group under the root.
            Assert.Equal(new[] { "Crude" }, groups.SelectNodes("/TickerGroup/Groups/Name").Cast<XmlNode>().Select(n => n.InnerText));
            Directory.Delete(config, true);
        }

        static void ChooseSymbol(ProgramRun run, string symbol)
        {
            // Queued before the Browse click that opens the chooser modally; it runs inside the
            // spread dialog's handler under its own timer.
            run.Answer<FrmChooseSymbol>(f =>
            {
                TreeControl tree = (TreeControl)ProgramRun.Get(f, "tvSymbols");
                tree.SelectedNode = tree.Nodes.Cast<Node>().First(n => n.Text == symbol);
                ProgramRun.Click(f, "btOK");
            });
        }

        [Fact]
        public void NewSpreadOfTwoTickersChartsAMinusBAndRefusesAFormulaThatDoesNotCompile()
        {
            string config = ProgramRun.NewConfig();
            BrareNexGlobalSettings.ConfigPath = config;
            TickerCollection stored = new TickerCollection();
            TickerWrapper a = new TickerWrapper(true) { TickerNameTag = "AAA" }, b = new TickerWrapper(true) { TickerNameTag = "BBB" };
            stored.Tickers.Add(a);
            stored.Tickers.Add(b);
            stored.Save(Path.Combine(config, "Tickers.xml"));
            Directory.CreateDirectory(Path.Combine(config, "Data"));
            // The OLE date of the first bar; d + 1 and d + 2 are the next two days.
            double d = new DateTime(2024, 3, 4).ToOADate();
            // Day bars: date, O, H, L, C, V.
            WriteBars(a.DayFileName, new[] { d, 10.0, 12, 9, 11, 100 }, new[] { d + 1, 11.0, 13, 10, 12.5, 200 }, new[] { d + 2, 12.0, 14, 11, 13, 300 });
            // For A-B the closes are 11-5.5=5.5, 12.5-6=6.5 and 13-6.5=6.5.
            WriteBars(b.DayFileName, new[] { d, 5.0, 6, 4, 5.5, 50 }, new[] { d + 1, 5.5, 6.5, 5, 6, 60 }, new[] { d + 2, 6.0, 7, 5.5, 6.5, 70 });

            ProgramRun.Run(config, run =>
            {
                // Opens the spread dialog; its handler first tries "A-*B", which gives the message
                // box, then "A-B".
                run.Call("miFileNewSpread_Activate", Menu);
                Assert.Equal(new[] { "Incorrect spread!: Incorrect spread formula!" }, run.Boxes);

                run.Select("AB", "DAY");
                // Loading is asynchronous, so the chart is polled until its data provider holds
                // all three closes.
                run.Call("pmcLoadTicker_Click", Menu);
                Melsator.Finance.DataProvider.IDataProvider dp = null;
                ProgramRun.WaitFor(() =>
                {
                    CtrlChart chart = ((System.Collections.Hashtable)ProgramRun.Get(run.Main, "hCharts")).Values.Cast<CtrlChart>().FirstOrDefault();
                    dp = chart == null ? null : ((Melsator.Finance.Win.ChartWinControl)ProgramRun.Get(chart, "ChartControl")).Chart.DataProvider;
                    return dp != null && dp["CLOSE"].Length == 3;
                });
                Assert.Equal(new[] { 5.5, 6.5, 6.5 }, dp["CLOSE"]);
                // The high pairs A's high with B's low, the low A's low with B's high.
                Assert.Equal(new[] { 8, 8, 8.5 }, dp["HIGH"]);
                Assert.Equal(new[] { 3, 3.5, 4 }, dp["LOW"]);
                // A comma is read as the decimal point.
                Assert.Equal(1.5, ((TickerCollection)ProgramRun.Get(run.Main, "TickersCollection")).Tickers.OfType<SpreadWrapper>().Single().AdjustVolume);
            }, run =>
            {
                run.Answer<FrmSpreadProperties>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "tbSpreadName")).Text = "AB";
                    ((TextBox)ProgramRun.Get(f, "tbAdjustVolume")).Text = "1,5";
                    ChooseSymbol(run, "AAA");
                    ProgramRun.Click(f, "btBrowseSymbolA");
                    ChooseSymbol(run, "BBB");
                    ProgramRun.Click(f, "btBrowseSymbolB");
                    TextBox formula = (TextBox)ProgramRun.Get(f, "tbSpreadFormula");
                    formula.Text = "A-*B";
                    ProgramRun.Click(f, "btOK");
                    formula.Text = "A-B";
                    ProgramRun.Click(f, "btOK");
                });
            });
            Directory.Delete(config, true);
        }

        [Fact]
        public void TickerIsCreatedEditedAndDeletedAndTickersXmlReloads()
        {
            string config = ProgramRun.NewConfig();
            ProgramRun.Run(config, run =>
            {
                // The FrmTickerProperties answers are used in order: the first call creates AAA
                // with a session, the second BBB, and the Properties call later renames AAA.
                run.Call("miNewInstrument_Activate", Menu);
                run.Call("miNewInstrument_Activate", Menu);
                // The only box comes from the OK with an empty name.
                Assert.Equal(new[] { "Ticker Name: Ticker name should not be empty!" }, run.Boxes);
                TickerCollection tc = (TickerCollection)ProgramRun.Get(run.Main, "TickersCollection");
                Assert.Equal(new[] { "AAA", "BBB" }, tc.Tickers.Select(t => t.TickerNameTag));
                XmlDocument x = new XmlDocument();
                x.Load(Path.Combine(config, "Tickers.xml"));
                // The session saved for AAA, stored as Start and End attributes.
                XmlElement session = (XmlElement)x.SelectSingleNode("//Ticker[@TickerName='AAA']/Sessions/Session");
                Assert.Equal("09:30:00-16:00:00", session.GetAttribute("Start") + "-" + session.GetAttribute("End"));

                // AAA gets day and minute bars; then its DAY data file is deleted from the tree.
                TickerWrapper aaa = tc.Ticker("AAA");
                double d = new DateTime(2024, 3, 4).ToOADate();
                WriteBars(aaa.DayFileName, new[] { d, 10.0, 11, 9, 10.5, 100 });
                // 0.4 of a day puts this bar at 09:36 on the same date.
                WriteBars(aaa.MinuteFileName, new[] { d + 0.4, 10.0, 11, 9, 10.5, 100 });
                run.Select("AAA", "DAY");
                // Yes confirms deleting the DAY data file.
                run.BoxAnswers.Enqueue(DialogResult.Yes);
                run.Call("miFileDeleteInstrument_Activate", Menu);
                Assert.False(File.Exists(aaa.DayFileName));
                Assert.True(File.Exists(aaa.MinuteFileName));

                // Properties rename AAA; BBB is deleted with its data.
                run.Select("AAA");
                // Uses the third queued FrmTickerProperties answer, which renames AAA to AAC.
                run.Call("pmcProperties_Click", Menu);
                run.Select("BBB");
                run.Call("miFileDeleteInstrument_Activate", Menu);
                Assert.Equal(new[] { "AAC" }, tc.Tickers.Select(t => t.TickerNameTag));
                Assert.Equal(new[] { "AAC" }, ((TreeControl)ProgramRun.Get(run.Main, "tvSymbols")).Nodes.Cast<Node>().Select(n => n.Text));
            }, run =>
            {
                run.Answer<FrmTickerProperties>(f =>
                {
                    // The harmless mistake: OK with no name is refused and the dialog stays.
                    ProgramRun.Click(f, "btOK");
                    ((TextBox)ProgramRun.Get(f, "tbTickerNameTag")).Text = "AAA";
                    ProgramRun.Click(f, "btNewSession");
                    ProgramRun.Click(f, "btOK");
                });
                run.Answer<FrmTimeSession>(f =>
                {
                    ((DateTimePicker)ProgramRun.Get(f, "_dtpStart")).Value = new DateTime(2000, 1, 1, 9, 30, 0);
                    ((DateTimePicker)ProgramRun.Get(f, "_dtpEnd")).Value = new DateTime(2000, 1, 1, 16, 0, 0);
                    ProgramRun.Click(f, "_btOK");
                });
                run.Answer<FrmTickerProperties>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "tbTickerNameTag")).Text = "BBB";
                    ProgramRun.Click(f, "btOK");
                });
                run.Answer<FrmTickerProperties>(f =>
                {
                    ((TextBox)ProgramRun.Get(f, "tbTickerNameTag")).Text = "AAC";
                    ProgramRun.Click(f, "btOK");
                });
            });

            // The reloaded ticker keeps the session times entered in the first run.
            ProgramRun.Run(config, run =>
            {
                TickerWrapper aac = ((TickerCollection)ProgramRun.Get(run.Main, "TickersCollection")).Ticker("AAC");
                Assert.Equal(new TimeSpan(9, 30, 0), aac.Sessions.Single().StartTime.TimeOfDay);
                Assert.Equal(new TimeSpan(16, 0, 0), aac.Sessions.Single().EndTime.TimeOfDay);
                // The tree shows which data the ticker has.
                Assert.Equal(System.Drawing.Color.Black, run.Node("AAC", "MINUTE").ForeColor);
                Assert.Equal(System.Drawing.Color.Gray, run.Node("AAC", "DAY").ForeColor);
                Assert.Null(((TickerCollection)ProgramRun.Get(run.Main, "TickersCollection")).Ticker("BBB"));
            });
            Directory.Delete(config, true);
        }
    }
}
