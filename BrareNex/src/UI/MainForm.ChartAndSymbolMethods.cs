/*
 * Builds and wires up chart windows, manages the symbol tree's symbol and group dialogs, and
 * handles the chart, view, print, desktop and future-bar menu commands of the main form. Each
 * ShowChart overload creates a CtrlChart through CreateNewChart, adds it to the Window menu and
 * the hCharts table keyed by GUID, subscribes to its events, and gives it a data manager. It then
 * loads its configuration and rebuilds its bars before placing it on a tab page, either through
 * AddTabPage or on a page passed in. SymbolDataManager.Instance.AllowConnect is held false for the
 * whole setup and set back to true in a finally block. The menu handlers mostly act on the chart
 * returned by GetActiveChart and do nothing when it is null, then call UpdateInterface so menu
 * state follows the change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using TD.SandBar;

#region Melsator Objects 
using Melsator.Finance;
#endregion

namespace BrareNex.UI
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : Form
	{
        #region Chart and Symbol Methods

        /// <summary>
        /// Shows Chart for the specified Ticker (WinChartConfig)
        /// </summary>
        /// <param name="bw">Base Ticker Wrapper</param>
        /// <param name="wcfg">Chart Configuration Object</param>
        private void ShowChart(BrareNex.Collections.BaseWrapper bw, WinChartConfig wcfg)
        {
            // AllowConnect stays false from here until the finally block, which sets it to true
            // even if any setup step throws; it is set to true, not to whatever value it held
            // before.
            BrareNex.DataFeed.SymbolDataManager.Instance.AllowConnect = false;
            try
            {
                CtrlChart cf = null;

                // CreateNewChart marshals construction onto the UI thread when this method runs on
                // another thread, so the control is always built there.
                cf = CreateNewChart(wcfg.TickerTag);
                // The Window menu entry carries the chart in its Tag so mi_Activate can find the
                // chart to activate; inserting at index 0 puts the newest chart first.
                MenuButtonItem miSymbol = new MenuButtonItem(wcfg.Symbol);
                miSymbol.Tag = cf;
                miSymbol.Activate += new EventHandler(mi_Activate);
                miWindow.Items.Insert(0, miSymbol);
                cf.Dock = DockStyle.Fill;

                // hCharts is the registry of open charts by GUID; cf_SelectedAreaChanged walks it,
                // and the Build Desktop command only runs while it is non-empty.
                hCharts[cf.GUID] = cf;

                cf.OnDataCycleChanged+=new CtrlChart.DataCycleChanged(cf_OnDataCycleChanged);
                cf.SelectedAreaChanged+=new CtrlChart.OnSelectedAreaChanged(cf_SelectedAreaChanged);
                // Only emulated configurations pass the extra EmulationBase, EmulationBars and
                // EmulationFrac values; otherwise the three-argument overload is used with the
                // same cycle and bar count.
                if (!wcfg.Emulation)
                {
                    cf.SetDataManager(bw, new DataCycle(wcfg.DataCycleBase, wcfg.CBRepeat), wcfg.Bars);
                }
                else
                {
                    cf.SetDataManager(bw, new DataCycle(wcfg.DataCycleBase, wcfg.CBRepeat), wcfg.Bars, wcfg.EmulationBase, wcfg.EmulationBars, wcfg.EmulationFrac);
                }
                cf.ChartControl.AfterApplySkin+=new EventHandler(ChartControl_AfterApplySkin);
                cf.ChartControl.AfterCycleChange+=new Melsator.Finance.Win.AfterDataCycleChanged(ChartControl_AfterCycleChange);
                // Config is applied before WCFG is assigned and before the saved drawing objects
                // are restored from their string form, and external charts are launched only after
                // all three.
                cf.LoadConfig(wcfg, true);
                cf.WCFG = wcfg;
                cf.LoadObjectsFromString(wcfg.Objects);
                cf.LaunchExtCharts();

                // The cycle is read back from the data manager's DC after LoadConfig, so whatever
                // base and repeat it holds at this point is what the bars are rebuilt with; the
                // third argument is false here, while the cycle menu handlers pass true.
                cf.UpdateBars(cf.DFM.DC.CycleBase, cf.DFM.DC.Repeat, false);

                // AddTabPage touches the tab control, so it is marshalled with Invoke when this
                // code runs off the UI thread, and the call waits for it to finish.
                if (this.InvokeRequired)
                {
                    this.Invoke(new AddTabPageHandler(AddTabPage), new object[] { cf });
                }
                else
                {
                    AddTabPage(cf);
                }

                UpdateInterface();
                // The chart is recorded as visible and PingIQM is switched on only once the chart
                // is fully configured and placed on its tab.
                this.hVisibleSymbolCharts[cf.GUID] = true;
                cf.PingIQM = true;
            }
            finally
            {
                BrareNex.DataFeed.SymbolDataManager.Instance.AllowConnect = true;
            }
        }

        /// <summary>
        /// Shows Chart for the specified Ticker (WinChartConfig) - used when user chooses a Desktop.
        /// </summary>
        /// <param name="bw">Base Ticker Wrapper</param>
        /// <param name="wcfg">Chart Configuration Object</param>
        /// <param name="tp">Reference to the TabPage</param>
        private void ShowChart(BrareNex.Collections.BaseWrapper bw, WinChartConfig wcfg, Crownwood.DotNetMagic.Controls.TabPage tp)
        {
            // Same sequence as the two-argument overload, but the chart is placed on a tab page
            // the caller already owns instead of a new one from AddTabPage; the connection gate is
            // handled the same way.
            BrareNex.DataFeed.SymbolDataManager.Instance.AllowConnect = false;
            try
            {
                CtrlChart cf = CreateNewChart(wcfg.TickerTag);
                MenuButtonItem miSymbol = new MenuButtonItem(wcfg.Symbol);
                miSymbol.Tag = cf;
                miSymbol.Activate += new EventHandler(mi_Activate);
                miWindow.Items.Insert(0, miSymbol);
                cf.Dock = DockStyle.Fill;

                hCharts[cf.GUID] = cf;

                cf.OnDataCycleChanged+=new CtrlChart.DataCycleChanged(cf_OnDataCycleChanged);
                cf.SelectedAreaChanged += new CtrlChart.OnSelectedAreaChanged(cf_SelectedAreaChanged);

                // Branches are in the opposite order to the first overload but choose the same
                // SetDataManager overload for each case.
                if (wcfg.Emulation)
                {
                    cf.SetDataManager(bw, new DataCycle(wcfg.DataCycleBase, wcfg.CBRepeat), wcfg.Bars, wcfg.EmulationBase, wcfg.EmulationBars, wcfg.EmulationFrac);
                }
                else
                {
                    cf.SetDataManager(bw, new DataCycle(wcfg.DataCycleBase, wcfg.CBRepeat), wcfg.Bars);
                }
                cf.ChartControl.AfterApplySkin+=new EventHandler(ChartControl_AfterApplySkin);
                cf.ChartControl.AfterCycleChange+=new Melsator.Finance.Win.AfterDataCycleChanged(ChartControl_AfterCycleChange);
                cf.LoadConfig(wcfg, true);
                cf.WCFG = wcfg;
                cf.LoadObjectsFromString(wcfg.Objects);
                // Only emulated data managers reach the cast, which expects them to be
                // EMFeedDataManager; DataInitialized is cleared after config and objects are
                // loaded and before external charts start.
                if (cf.DFM.Emulation)
                {
                    ((BrareNex.DataFeed.EMFeedDataManager)cf.DFM).DataInitialized = false;
                }
                cf.LaunchExtCharts();

                cf.UpdateBars(cf.DFM.DC.CycleBase, cf.DFM.DC.Repeat, false);

                // Image index 34 marks a tab whose chart is backed by a ComplexDataManager; -1
                // shows no image.
                if (cf.DFM is BrareNex.DataFeed.ComplexDataManager)
                {
                    tp.ImageIndex = 34;
                }
                else
                {
                    tp.ImageIndex = -1;
                }
                // Tab and chart point at each other through Tag; tp_ShownChanged reads page.Tag
                // back as a CtrlChart, so the page's Tag must hold the chart.
                tp.Tag = cf;
                cf.Tag = tp;

                // Layout of the tab group is suspended while the page's control and title are
                // swapped, and resumed right after.
                tgWorkPlace.SuspendLayout();

                tp.Control = cf;
                // Each "&" in the ticker name is doubled so the tab shows it literally instead of
                // as a mnemonic marker; for example "A&B" becomes "A&&B" followed by the cycle
                // text from DC2String in parentheses.
                tp.Title = cf.DFM.BaseObject.TickerNameTag.Replace("&", "&&") + "(" + BrareNex.DataFeed.DataManagerBinFile.DC2String(cf.DFM.DC) + ")";
                tp.ShownChanged += new Crownwood.DotNetMagic.Controls.TabPage.ShownChangedHandler(tp_ShownChanged);

                tgWorkPlace.ResumeLayout();

                UpdateInterface();
                this.hVisibleSymbolCharts[cf.GUID] = true;
                cf.PingIQM = true;
            }
            finally
            {
                BrareNex.DataFeed.SymbolDataManager.Instance.AllowConnect = true;
            }
        }

        /// <summary>
        /// Shows Chart for the specified Ticker (DataCycle & ControlPoint)
        /// </summary>
        private void ShowChart(BrareNex.Collections.BaseWrapper bw, DataCycleBase dcb, DateTime dtControlPoint)
        {
            // Opens a chart on a chosen cycle base around a control date, using
            // AppConfig.DefaultWcfg for bar count and layout instead of a saved chart
            // configuration.
            BrareNex.DataFeed.SymbolDataManager.Instance.AllowConnect = false;
            try
            {
                CtrlChart cf = null;

                cf = CreateNewChart(bw.TickerNameTag);

                MenuButtonItem miSymbol = new MenuButtonItem(bw.TickerNameTag);
                miSymbol.Tag = cf;
                miSymbol.Activate += new EventHandler(mi_Activate);
                miWindow.Items.Insert(0, miSymbol);
 
                cf.Dock = DockStyle.Fill;

                hCharts[cf.GUID] = cf;

                cf.OnDataCycleChanged += new CtrlChart.DataCycleChanged(cf_OnDataCycleChanged);
                cf.SelectedAreaChanged += new CtrlChart.OnSelectedAreaChanged(cf_SelectedAreaChanged);
                // Always takes the six-argument data manager overload: the control point goes
                // where an emulation base date goes, with 1 and 0 as the last two values, and the
                // cycle repeat is fixed at 1.
                cf.SetDataManager(bw, new DataCycle(dcb, 1), AppConfig.DefaultWcfg.Bars, dtControlPoint, 1, 0);
                cf.ChartControl.AfterApplySkin += new EventHandler(ChartControl_AfterApplySkin);
                cf.ChartControl.AfterCycleChange += new Melsator.Finance.Win.AfterDataCycleChanged(ChartControl_AfterCycleChange);

                cf.LoadConfig(AppConfig.DefaultWcfg, true);
                cf.WCFG = AppConfig.DefaultWcfg;
                // Re-applies the requested cycle base after LoadConfig, so the default
                // configuration cannot leave the chart on a different base than dcb.
                cf.DFM.DC.CycleBase = dcb;
                if (cf.DFM.Emulation)
                {
                    ((BrareNex.DataFeed.EMFeedDataManager)cf.DFM).DataInitialized = false;
                }
                cf.LaunchExtCharts();

                // UpdateBars therefore runs with dcb as the base and whatever repeat DC holds
                // after LoadConfig.
                cf.UpdateBars(cf.DFM.DC.CycleBase, cf.DFM.DC.Repeat, false);

                if (this.InvokeRequired)
                {
                    this.Invoke(new AddTabPageHandler(AddTabPage), new object[] { cf });
                }
                else
                {
                    AddTabPage(cf);
                }

                UpdateInterface();
                this.hVisibleSymbolCharts[cf.GUID] = true;
                cf.PingIQM = true;
            }
            finally
            {
                BrareNex.DataFeed.SymbolDataManager.Instance.AllowConnect = true;
            }
        }

        /// <summary>
        /// SelectedAreaChanged Event Handler
        /// </summary>
        /// <param name="c">CtrlChart</param>
        void cf_SelectedAreaChanged(CtrlChart c)
        {
            // Keeps at most one chart with a selected area: every other chart that still has one
            // is cleared, and only those charts are redrawn.
            foreach (CtrlChart cf in hCharts.Values)
            {
                if (cf.GUID != c.GUID)
                {
                    if (cf.ChartControl.Chart.SelectedArea != null)
                    {
                        cf.ChartControl.Chart.SelectedArea = null;
                        cf.ChartControl.NeedRedraw();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new instance of CtrlChart Control
        /// </summary>
        /// <param name="sTicker"></param>
        /// <returns></returns>
        internal CtrlChart CreateNewChart(string sTicker)
        {
            // When called off the UI thread, the chart is built through Invoke, which writes the
            // ref parameter back into the args array; that is why the result is read from args[1]
            // and not from c.
            CtrlChart c = null;

            if (this.InvokeRequired)
            {
                object[] args = new object[] { sTicker, c };
                Invoke(new CreateNewChartHandler(_CreateNewChart), args);
                c = (CtrlChart)args[1];
            }
            else
            {
                _CreateNewChart(sTicker, ref c);
            }
            return c;
        }

        /// <summary>
        /// Target of CreateNewChart in both paths; the new chart is returned through the ref
        /// parameter.
        /// </summary>
        private void _CreateNewChart(string sTicker, ref CtrlChart cf)
        {
            cf = new CtrlChart(sTicker);
        }

        /// <summary>
        /// Creates a new Escort Chart instance.
        /// </summary>
        /// <returns></returns>
        public CtrlEscortChart CreateNewEscortChart(Control parent, Control topControl)
        {
            // Same marshalling pattern as CreateNewChart; args order (parent, chart, topControl)
            // must match the parameter order of _CreateNewEscortChart because Invoke passes the
            // array positionally.
            CtrlEscortChart c = null;

            if (this.InvokeRequired)
            {
                object[] args = new object[] { parent, c, topControl };
                Invoke(new CreateNewEscortChartHandler(_CreateNewEscortChart), args);
                c = (CtrlEscortChart)args[1];
            }
            else
            {
                _CreateNewEscortChart(parent, ref c, topControl);
            }

            return c;
        }

        private void _CreateNewEscortChart(Control parent, ref CtrlEscortChart cf, Control topControl)
        {
            // The escort chart is added to the parent's controls, then topControl is brought to
            // the front so it stays above the new chart in z-order.
            cf = new CtrlEscortChart();
            parent.Controls.Add(cf);
            topControl.BringToFront();
        }

        /// <summary>
        /// Deletes the object configuration files.
        /// </summary>
        private static void ClearObjects()
        {
            // Each folder step has its own try block, so a failure in one does not stop the
            // others; errors are swallowed without a message.
            try
            {
                if (!Directory.Exists(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Data")))
                {
                    Directory.CreateDirectory(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Data"));
                }
            }
            catch { }

            try
            {
                // BaseObject.StorageDir is set only when this block gets past the folder check and
                // creation without throwing.
                if (!Directory.Exists(Path.Combine(BrareNexGlobalSettings.ConfigPath, "ObjectsCfg")))
                {
                    Directory.CreateDirectory(Path.Combine(BrareNexGlobalSettings.ConfigPath, "ObjectsCfg"));
                }
                Melsator.Finance.Objects.BaseObject.StorageDir = Path.Combine(BrareNexGlobalSettings.ConfigPath, "ObjectsCfg");
            }
            catch { }

            try
            {
                // XML files in the Object folder are deleted only when the folder already existed;
                // a newly created folder is empty anyway. Each delete is wrapped on its own, so a
                // file that cannot be removed does not stop the rest.
                if (!Directory.Exists(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Object")))
                {
                    Directory.CreateDirectory(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Object"));
                }
                else
                {
                    string[] sFiles = Directory.GetFiles(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Object"), "*.xml");
                    for (int i = 0; i < sFiles.Length; i++)
                    {
                        try
                        {
                            File.Delete(sFiles[i]);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds the new Chart to the Charts collection.
        /// </summary>
        /// <param name="cf">CtrlChart Control</param>
        private void AddTabPage(CtrlChart cf)
        {
            // UIMonitor serialises tab-page creation; Monitor.Exit sits in finally so the lock is
            // released even if building the page throws.
            Monitor.Enter(UIMonitor);
            try
            {
                // The page title uses the same "&"-doubling and DC2String cycle suffix as the
                // desktop overload of ShowChart, and the chart becomes the page's control.
                Crownwood.DotNetMagic.Controls.TabPage tp = new Crownwood.DotNetMagic.Controls.TabPage(cf.DFM.BaseObject.TickerNameTag.Replace("&", "&&") + "(" + BrareNex.DataFeed.DataManagerBinFile.DC2String(cf.DFM.DC) + ")", cf);
                if (cf.DFM is BrareNex.DataFeed.ComplexDataManager)
                {
                    tp.ImageIndex = 34;
                }
                else
                {
                    tp.ImageIndex = -1;
                }
                tp.ShownChanged += new Crownwood.DotNetMagic.Controls.TabPage.ShownChangedHandler(tp_ShownChanged);
                tp.Tag = cf;
                cf.Tag = tp;
                // The new page goes into the currently active leaf of the tab group, is selected,
                // and the root sequence is repositioned so the layout reflects the added page.
                this.tgWorkPlace.ActiveLeaf.TabPages.Add(tp);
                tp.Selected = true;
                tgWorkPlace.RootSequence.Reposition();
            }
            finally
            {
                Monitor.Exit(UIMonitor);
            }
        }

        /// <summary>
        /// Hides the chart control while its tab is not shown and shows it again when the tab
        /// returns; page.Tag must be the CtrlChart set when the page was linked.
        /// </summary>
        private void tp_ShownChanged(Crownwood.DotNetMagic.Controls.TabPage page, bool bShown)
        {
            CtrlChart c = ((CtrlChart)page.Tag);
            c.ChartControl.Visible = bShown;
        }

        /// <summary>
        /// Creates a new Symbol (Ticker or Spread) and opens Settings Dialog.
        /// </summary>
        private void SymbolNew()
        {
            // Nothing is added unless the dialog returns OK; a cancelled dialog leaves the
            // collection and tree untouched.
            BrareNex.Collections.TickerWrapper tw = new BrareNex.Collections.TickerWrapper(true);
            FrmTickerProperties ftp = new FrmTickerProperties(tw, false);
            if (ftp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.tCollection.Tickers.Add(tw);
                Crownwood.DotNetMagic.Controls.Node sNode = this.tvSymbols.SelectedNode;
                // Walks up from the selected tree node to the nearest ancestor whose Tag is a
                // TickerGroup; with no selection or no such ancestor the loop ends at null.
                while (sNode != null)//find out in what group
                {
                    if (sNode.Tag is BrareNex.Collections.TickerGroup)
                    {
                        break;
                    }
                    else
                    {
                        sNode = sNode.Parent;
                    }
                }
                // The ticker joins the found group, or the root group when the walk ended at null.
                if (sNode != null)
                {
                    tw.Group = ((BrareNex.Collections.TickerGroup)sNode.Tag).GUID;
                }
                else
                {
                    tw.Group = this.tgRoot.GUID;
                }
                // Tickers.xml is saved after the group is assigned, so the saved entry includes
                // its group.
                this.tCollection.Save(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Tickers.xml"));
                try
                {
                    // Any existing day, minute or tick data files at the new ticker's file names
                    // are removed, each in its own try block, so the new ticker does not start
                    // with data already on disk; a failed delete is ignored.
                    if (File.Exists(tw.DayFileName)) { File.Delete(tw.DayFileName); }
                }
                catch { }
                try
                {
                    if (File.Exists(tw.MinuteFileName)) { File.Delete(tw.MinuteFileName); }
                }
                catch { }
                try
                {
                    if (File.Exists(tw.TickFileName)) { File.Delete(tw.TickFileName); }
                }
                catch { }
                // The tree node is added only after the collection is saved.
                AddTickToTree(tw);
            }
        }

        /// <summary>
        /// Creates a new Spread and opens Settings Dialog.
        /// </summary>
        private void SpreadNew()
        {
            // Mirrors SymbolNew for a spread, but the dialog is owned by this form and no data
            // files are deleted.
            BrareNex.Collections.SpreadWrapper sw = new BrareNex.Collections.SpreadWrapper(true);
            FrmSpreadProperties fsp = new FrmSpreadProperties(sw, false);
            if (fsp.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.tCollection.Tickers.Add(sw);
                Crownwood.DotNetMagic.Controls.Node sNode = this.tvSymbols.SelectedNode;
                while (sNode != null)//find out in what group
                {
                    if (sNode.Tag is BrareNex.Collections.TickerGroup)
                    {
                        break;
                    }
                    else
                    {
                        sNode = sNode.Parent;
                    }
                }
                if (sNode != null)
                {
                    sw.Group = ((BrareNex.Collections.TickerGroup)sNode.Tag).GUID;
                }
                else
                {
                    sw.Group = this.tgRoot.GUID;
                }
                this.tCollection.Save(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Tickers.xml"));
                AddTickToTree(sw);
            }
        }

        /// <summary>
        /// Launches properties dialog for selected Symbol.
        /// </summary>
        private void SymbolProperties()
        {
            // Acts only when the selected node's Tag is a BaseWrapper; any BaseWrapper that is not
            // a TickerWrapper is cast to SpreadWrapper.
            if (this.tvSymbols.SelectedNode != null)
            {
                if (this.tvSymbols.SelectedNode.Tag is BrareNex.Collections.BaseWrapper)
                {
                    if (this.tvSymbols.SelectedNode.Tag is BrareNex.Collections.TickerWrapper)
                    {
                        BrareNex.Collections.TickerWrapper tw = (BrareNex.Collections.TickerWrapper)(this.tvSymbols.SelectedNode.Tag);
                        // The warning about open charts does not return early; the properties
                        // dialog opens after it is dismissed.
                        if (Instance.HasOpenedCharts(tw.ID))
                        {
                            MessageBox.Show(this, "There are active charts for current ticker. Please, close them or switch to Offline mode before editing symbols.", "Edit Symbols", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        FrmTickerProperties ftp = new FrmTickerProperties(tw, true);
                        ftp.ShowDialog(this);
                    }
                    else
                    {
                        BrareNex.Collections.SpreadWrapper sw = (BrareNex.Collections.SpreadWrapper)(this.tvSymbols.SelectedNode.Tag);
                        if (Instance.HasOpenedSpreads(sw.ID))
                        {
                            MessageBox.Show(this, "There are active charts for current spread. Please, close them or switch to Offline mode before editing symbols.", "Edit Symbols", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        FrmSpreadProperties fsp = new FrmSpreadProperties(sw, true);
                        fsp.ShowDialog(this);
                    }
                    // Tickers.xml is saved whatever result the dialog returns.
                    this.tCollection.Save(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Tickers.xml"));
                    // A node with children gets the new name itself; a leaf passes the name to its
                    // parent node, and a leaf without a parent is not renamed.
                    if (this.tvSymbols.SelectedNode.Nodes.Count > 0)
                    {
                        this.tvSymbols.SelectedNode.Text = ((BrareNex.Collections.BaseWrapper)this.tvSymbols.SelectedNode.Tag).TickerNameTag;
                    }
                    else
                    {
                        if (this.tvSymbols.SelectedNode.Parent != null)
                        {
                            this.tvSymbols.SelectedNode.Parent.Text = ((BrareNex.Collections.BaseWrapper)this.tvSymbols.SelectedNode.Tag).TickerNameTag;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Launches properties dialog for selected Group.
        /// </summary>
        private void GroupProperties()
        {
            // The selected node's Tag is cast to TickerGroup, so this expects a group node to be
            // selected.
            if (this.tvSymbols.SelectedNode != null)
            {
                FrmTickerGroupProperties ftgp = new FrmTickerGroupProperties();
                BrareNex.Collections.TickerGroup tg = (BrareNex.Collections.TickerGroup)this.tvSymbols.SelectedNode.Tag;
                ftgp.GroupName = tg.Name;
                ftgp.GroupDescription = tg.Description;
                if (ftgp.ShowDialog(this) == DialogResult.OK)
                {
                    // Each chained assignment updates both the group object and the tree node, the
                    // name into Text and the description into Tooltip; nothing changes unless the
                    // dialog returns OK.
                    this.tvSymbols.SelectedNode.Text = tg.Name = ftgp.GroupName;
                    this.tvSymbols.SelectedNode.Tooltip = tg.Description = ftgp.GroupDescription;
                }
            }
        }

        #endregion

        #region Event Handlers

        #region Toolbar Event Handlers

        private void tbConnection_ButtonClick(object sender, ToolBarItemEventArgs e)
        {
        }
        #endregion

        #region Main Menu Event Handlers
        #region Cycle Menu Event Handlers

        /// <summary>
        /// Each fixed-cycle handler applies one base and repeat to the active chart with true as
        /// the third UpdateBars argument, then refreshes the interface; this one selects 1-minute
        /// bars.
        /// </summary>
        private void btCM1_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.MINUTE, 1, true);
                this.UpdateInterface();
            }
        }

        private void btCM5_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.MINUTE, 5, true);
                this.UpdateInterface();
            }
        }

        private void btCM15_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.MINUTE, 15, true);
                this.UpdateInterface();
            }
        }

        private void btCM30_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.MINUTE, 30, true);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Hour-based cycles start here: 1 hour, then 4 hours below.
        /// </summary>
        private void btCH1_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.HOUR, 1, true);
                this.UpdateInterface();
            }
        }

        private void btCH4_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.HOUR, 4, true);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Day-based cycles of 1, 5 and 10 days follow, then 1 week.
        /// </summary>
        private void btCD1_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.DAY, 1, true);
                this.UpdateInterface();
            }
        }

        private void btCD5_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.DAY, 5, true);
                this.UpdateInterface();
            }
        }

        private void btCD10_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.DAY, 10, true);
                this.UpdateInterface();
            }
        }

        private void btCW1_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.WEEK, 1, true);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Month-based cycles of 1, 3 and 6 months follow, then 1 year.
        /// </summary>
        private void btCMN1_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.MONTH, 1, true);
                this.UpdateInterface();
            }
        }

        private void btCMN3_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.MONTH, 3, true);
                this.UpdateInterface();
            }
        }

        private void btCMN6_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.MONTH, 6, true);
                this.UpdateInterface();
            }
        }

        private void btCY1_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.YEAR, 1, true);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Tick-based cycles of 10, 100 and 500 ticks follow.
        /// </summary>
        private void btCT10_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.TICK, 10, true);
                this.UpdateInterface();
            }
        }

        private void btCT100_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.TICK, 100, true);
                this.UpdateInterface();
            }
        }

        private void btCT500_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.UpdateBars(DataCycleBase.TICK, 500, true);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Opens the custom cycle dialog seeded with the chart's current cycle, its emulation flag
        /// and whether it uses a ComplexDataManager; the chosen cycle is applied only on OK.
        /// </summary>
        private void btCOther_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                FrmWinDataCycle fdc = new FrmWinDataCycle(cf.DFM.DC, cf.DFM.Emulation, cf.DFM is BrareNex.DataFeed.ComplexDataManager);
                if (fdc.ShowDialog(this) == DialogResult.OK)
                {
                    //Update DataCylceBase
                    cf.UpdateBars(fdc.DataCycle.CycleBase, fdc.DataCycle.Repeat, true);
                    this.UpdateInterface();
                }
            }
        }
        #endregion

        #region View Menu Event Handlers

        private void btStTicker_Activate(object sender, EventArgs e)
        {
            SymbolNew();
        }

        /// <summary>
        /// Each View handler toggles a docking panel through dManager, showing it when hidden and
        /// hiding it when visible.
        /// </summary>
        private void btStSymbols_Activate(object sender, EventArgs e)
        {
            if (!this.cSymbols.Visible)
            {
                this.dManager.ShowContent(this.cSymbols);
            }
            else
            {
                this.dManager.HideContent(this.cSymbols);
            }
        }

        private void btStTools_Activate(object sender, EventArgs e)
        {
            if (!this.cTools.Visible)
            {
                this.dManager.ShowContent(this.cTools);
            }
            else
            {
                this.dManager.HideContent(this.cTools);
            }
        }

        private void btStObjects_Activate(object sender, EventArgs e)
        {
            if (!this.cObjects.Visible)
            {
                this.dManager.ShowContent(this.cObjects);
            }
            else
            {
                this.dManager.HideContent(this.cObjects);
            }
        }
        #endregion


        #region Other Menu Event Handlers

        private void btStPrintSetup_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.ChartControl.PrintSetup();
            }
        }

        /// <summary>
        /// Errors from print preview are shown in a message box; print setup and print below are
        /// not wrapped.
        /// </summary>
        private void btStPrintPreview_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                try
                {
                    cf.ChartControl.PrintPreview();
                }
                catch (Exception ef)
                {
                    MessageBox.Show(this, ef.Message, "Pring Preview", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btStPrint_Activate(object sender, EventArgs e)
        {
            CtrlChart cf = GetActiveChart();
            if (cf != null)
            {
                cf.ChartControl.Print();
            }
        }

        private void btStTickerDelete_Activate(object sender, EventArgs e)
        {
            DeleteTicker();
        }

        /// <summary>
        /// Runs only while at least one chart is open; the snapshot is taken first and named after
        /// the last desktop built, or "New Desktop" if none has been.
        /// </summary>
        private void btStBuildDesktop_Activate(object sender, EventArgs e)
        {
            if (hCharts.Count > 0)
            {
                BrareNex.Collections.BrareNexDesktop dsk = TakeDesktopSnapShot();
                dsk.sName = (bDesktopName) ? sDesktopName : "New Desktop";
                FrmItemName fin;
                DialogResult dr;
                // The loop ends on OK with an unused name (break), or on Yes to overwrite an
                // existing name; No asks for a name again, while Cancel in either dialog returns
                // without saving.
                do
                {
                    fin = new FrmItemName(BrareNex.UI.FrmItemName.DesktopUICaption, dsk.sName);
                    fin.SetNamesCollection(FrmItemName.ECollectionType.eDesktop, this.dCollection.Names);
                    if (fin.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen name is read from FrmItemName's static sName field, not from
                        // the dialog instance.
                        dsk.sName = BrareNex.UI.FrmItemName.sName;
                        dsk.sCreationData = DateTime.Now.ToString();
                        if (!this.dCollection.IsDesktopExists(BrareNex.UI.FrmItemName.sName))
                        {
                            break;
                        }
                        dr = MessageBox.Show(this, "Desktop named '" + BrareNex.UI.FrmItemName.sName + "' already exists! Do you wish to continue and rewrite old desktop with new one?",
                                     "Build Desktop", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (dr == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                while (dr == DialogResult.No);
                // The desktop is added and saved, and its name is remembered so the next build
                // defaults to it and the desktop list checks it.
                this.dCollection.AddDesktop(dsk);
                this.dCollection.Save();
                sDesktopName = BrareNex.UI.FrmItemName.sName;
                bDesktopName = true;
                this.UpdateInterface();
            }
        }

        private void btStChooseDesktop_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            FillInDesktopsList();
        }

        private void FillInDesktopsList()
        {
            // The list is rebuilt from dCollection before each popup, so it reflects desktops
            // added since the last time it was shown.
            this.btStChooseDesktop.Items.Clear();
            MenuButtonItem mbi;
            foreach (BrareNex.Collections.BrareNexDesktop dsk in this.dCollection.Collection)
            {
                mbi = new MenuButtonItem(dsk.sName);
                // Only the entry matching the remembered desktop name is checked, and none is
                // checked until a desktop name has been remembered.
                mbi.Checked = (bDesktopName) && (sDesktopName == dsk.sName);
                mbi.Tag = dsk;
                mbi.Activate += new EventHandler(mbi_Activate);
                this.btStChooseDesktop.Items.Add(mbi);
            }
        }

        void mbi_Activate(object sender, EventArgs e)
        {
            VoidHandler del = null;
            // The data processor is paused and the chosen desktop stored in wt2Load before loading
            // is queued; BeginInvoke runs LoadSelectedDesktop after this menu handler has
            // returned.
            BrareNex.DataFeed.SymbolDataManager.Instance.PauseProcessor();
            this.wt2Load = (BrareNex.Collections.BrareNexDesktop)((MenuButtonItem)sender).Tag;
            if (del == null)
            {
                del = delegate { LoadSelectedDesktop(); };
            }
            BeginInvoke(del);
        }

        private void btChartAD_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                // Flips ShowOnlyChartData on the active chart and refreshes the menus to show the
                // new state.
                c.ChartControl.ShowOnlyChartData = !c.ChartControl.ShowOnlyChartData;
                UpdateInterface();
            }

        }

        private void btChartAYA_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            // The Y-reset toggle is ignored while the chart's scale is locked.
            if ((c != null) && (!c.ChartControl.LockScale))
            {
                c.ChartControl.ResetYAfterXChanged = !c.ChartControl.ResetYAfterXChanged;
                UpdateInterface();
            }
        }

        private void btChartFT_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                // FixedTime is the flag the future-bar handlers pass on to the data manager's
                // UpdateBars.
                c.FixedTime = !c.FixedTime;
                UpdateInterface();
            }
        }

        private void btChartFBCount_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            CtrlChart c = GetActiveChart();
            // All future-bar items are unchecked first, so with no active chart none stays
            // checked.
            miChartFB_10.Checked = false;
            miChartFB_20.Checked = false;
            miChartFB_30.Checked = false;
            miChartFB_50.Checked = false;
            miChartFB_100.Checked = false;
            miChartFB_Custom.Checked = false;

            if (c != null)
            {
                // Exactly one item is checked for an active chart; any count other than 10, 20,
                // 30, 50 or 100 checks the custom item.
                switch (c.DFM.NumFutureBars)
                {
                    case 10:
                        miChartFB_10.Checked = true;
                        break;
                    case 20:
                        miChartFB_20.Checked = true;
                        break;
                    case 30:
                        miChartFB_30.Checked = true;
                        break;
                    case 50:
                        miChartFB_50.Checked = true;
                        break;
                    case 100:
                        miChartFB_100.Checked = true;
                        break;
                    default:
                        miChartFB_Custom.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Each fixed future-bar handler sets NumFutureBars and then rebuilds through the data
        /// manager directly, keeping the current cycle base and repeat and passing the chart's
        /// FixedTime flag.
        /// </summary>
        private void miChartFB_10_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                c.DFM.NumFutureBars = 10;
                c.DFM.UpdateBars(c.DFM.DC.CycleBase, c.DFM.DC.Repeat, c.FixedTime);
                UpdateInterface();
            }
        }

        private void miChartFB_20_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                c.DFM.NumFutureBars = 20;
                c.DFM.UpdateBars(c.DFM.DC.CycleBase, c.DFM.DC.Repeat, c.FixedTime);
                UpdateInterface();
            }
        }

        private void miChartFB_30_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                c.DFM.NumFutureBars = 30;
                c.DFM.UpdateBars(c.DFM.DC.CycleBase, c.DFM.DC.Repeat, c.FixedTime);
                UpdateInterface();
            }
        }

        private void miChartFB_50_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                c.DFM.NumFutureBars = 50;
                c.DFM.UpdateBars(c.DFM.DC.CycleBase, c.DFM.DC.Repeat, c.FixedTime);
                UpdateInterface();
            }
        }



        #endregion
        #endregion
        #endregion
    }
}
