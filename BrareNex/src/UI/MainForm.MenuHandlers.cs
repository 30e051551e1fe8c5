/*
 * Event handlers that turn menu, toolbar and popup actions of the main form into changes on the
 * active chart, the docking panes, the symbol tree and helper windows. Most chart handlers start
 * from GetActiveChart and return without effect when it yields null, so actions taken with no
 * chart open are ignored. BeforePopup handlers run as a menu opens and set its items' Checked and
 * Enabled state from the active chart, the docking contents or toolbar visibility. Activate
 * handlers then flip or apply that state, and many call UpdateInterface afterwards. Feed items
 * hand TurnChartsFeeder a realtime and historical feed pair, changing one side and keeping the
 * other.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using BrareNex.DataFeed;
using BrareNex.Collections;
using BrareNex.DataFeeder;

using Melsator.Finance;
using Melsator.Finance.Win;

namespace BrareNex.UI
{
	public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fixes the number of future bars at 100 for the active chart's data manager.
        /// </summary>
        private void miChartFB_100_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.DFM.NumFutureBars = 100;
                // The bars are rebuilt with the chart's current cycle base, repeat and fixed time,
                // so only the future-bar count differs from the previous build.
                cc.DFM.UpdateBars(cc.DFM.DC.CycleBase, cc.DFM.DC.Repeat, cc.FixedTime);
                this.UpdateInterface();
            }

        }

        /// <summary>
        /// Opens the chart settings dialog, which is where a custom future-bar count is entered
        /// instead of the fixed 100.
        /// </summary>
        private void miChartFB_Custom_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
                cc.ChartSettings();
        }

        /// <summary>
        /// Toggles whether future bars are used at all, then rebuilds the bars with the unchanged
        /// cycle settings so the toggle takes effect on the chart.
        /// </summary>
        private void btChartFB_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.DFM.UseFutureBars  = !cc.DFM.UseFutureBars;
                cc.DFM.UpdateBars(cc.DFM.DC.CycleBase, cc.DFM.DC.Repeat, cc.FixedTime);
                this.UpdateInterface();
            }

        }

        // define Toolbar Chart Settings

        private void btChartShowCursor_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.ChartControl.ShowCrossCursor = !cc.ChartControl.ShowCrossCursor;
                this.UpdateInterface();
            }
        }

        private void btChartShowStatistics_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.ChartControl.ShowStatistic = !cc.ChartControl.ShowStatistic;
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Treats the two grids as one switch: both become shown only when both are hidden; any
        /// other mix hides both. For example, horizontal all with vertical hidden turns into both
        /// hidden, and a second click turns both to all.
        /// </summary>
        private void btChartShowGrid_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                if (cc.ChartControl.ShowHorizontalGrid == ShowLineMode.hide && cc.ChartControl.ShowVerticalGrid == ShowLineMode.hide)
                    cc.ChartControl.ShowHorizontalGrid = cc.ChartControl.ShowVerticalGrid = ShowLineMode.all;
                else
                    cc.ChartControl.ShowHorizontalGrid = cc.ChartControl.ShowVerticalGrid = ShowLineMode.hide;
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Marks the realtime feed menu item that matches the active chart's current realtime feed.
        /// </summary>
        private void btRTFeeder_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();

            // Every item is cleared first, so with no chart, or with a feed value no case matches,
            // nothing stays checked from an earlier popup.
            this.btRT_miOT.Checked = this.btRT_miWT.Checked = this.btRT_miIB.Checked = this.btRT_miIQ.Checked = this.btRT_miNone.Checked = false;

            if (cc == null) return;

            switch (cc.DFM.CurrentRTDataFeed)
            {
                case EDataFeed.none:
                    this.btRT_miNone.Checked = true;
                    break;
                // The OT item stands for eSignal and the WT item for the brareNex feed; the
                // historical menu below uses the same mapping.
                case EDataFeed.eSignal:
                    this.btRT_miOT.Checked = true;
                    break;
                case EDataFeed.brareNex:
                    this.btRT_miWT.Checked = true;
                    break;
                case EDataFeed.interactiveBrokers:
                    this.btRT_miIB.Checked = true;
                    break;
                case EDataFeed.IQFeed:
                    this.btRT_miIQ.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Same as the realtime popup, but reads the chart's current historical feed and checks the
        /// matching btH_ item.
        /// </summary>
        private void btHFeeder_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();

            this.btH_miOT.Checked = this.btH_miWT.Checked = this.btH_miIB.Checked = this.btH_miIQ.Checked = this.btH_miNone.Checked = false;

            if (cc == null) return;

            switch (cc.DFM.CurrentHDataFeed)
            {
                case EDataFeed.none:
                    this.btH_miNone.Checked = true;
                    break;
                case EDataFeed.eSignal:
                    this.btH_miOT.Checked = true;
                    break;
                case EDataFeed.brareNex:
                    this.btH_miWT.Checked = true;
                    break;
                case EDataFeed.interactiveBrokers:
                    this.btH_miIB.Checked = true;
                    break;
                case EDataFeed.IQFeed:
                    this.btH_miIQ.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Switches the realtime feed to none while passing the chart's current historical feed
        /// unchanged.
        /// </summary>
        private void btRT_miNone_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                // The cycle base is normalized before the call, so TurnChartsFeeder receives the
                // normalized cycle rather than the chart's raw one; every feed handler below does
                // the same.
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, EDataFeed.none, cc.DFM.CurrentHDataFeed);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Realtime feed becomes brareNex; the historical feed argument is the one the chart
        /// already has.
        /// </summary>
        private void btRT_miWT_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, EDataFeed.brareNex, cc.DFM.CurrentHDataFeed);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Realtime feed becomes Interactive Brokers, historical feed kept.
        /// </summary>
        private void btRT_miIB_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, EDataFeed.interactiveBrokers, cc.DFM.CurrentHDataFeed);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Realtime feed becomes IQFeed, historical feed kept.
        /// </summary>
        private void btRT_miIQ_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, EDataFeed.IQFeed, cc.DFM.CurrentHDataFeed);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Historical counterpart of the realtime handlers: the chart's current realtime feed is
        /// passed as is and the historical feed is set to none.
        /// </summary>
        private void btH_miNone_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, cc.DFM.CurrentRTDataFeed, EDataFeed.none);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Historical feed becomes brareNex, realtime feed kept.
        /// </summary>
        private void btH_miWT_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, cc.DFM.CurrentRTDataFeed, EDataFeed.brareNex);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Historical feed becomes Interactive Brokers, realtime feed kept.
        /// </summary>
        private void btH_miIB_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, cc.DFM.CurrentRTDataFeed, EDataFeed.interactiveBrokers);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Historical feed becomes IQFeed, realtime feed kept.
        /// </summary>
        private void btH_miIQ_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, cc.DFM.CurrentRTDataFeed, EDataFeed.IQFeed);
                this.UpdateInterface();
            }
        }

        private void btTickerProperties_Activate(object sender, System.EventArgs e)
        {
            this.CurrentChartSymbolProperties();
        }

        /// <summary>
        /// Opens the properties dialog that fits the active chart's data manager: spread properties
        /// for a ComplexDataManager, ticker properties otherwise.
        /// </summary>
        private void CurrentChartSymbolProperties()
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                if (cc.DFM is ComplexDataManager)
                {
                	// Spread charts are checked by the spread's base object ID, while plain charts
                	// below are checked by the ticker ID.
                	if (Instance.HasOpenedSpreads(cc.DFM.BaseObject.ID))
					{
						MessageBox.Show(
							this,
							"There are active charts for current spread. Please, close them or switch to Offline mode before editing spread.",
							"Edit Symbols",
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					
					// The spread is taken from the ComplexDataManager itself, so the cast holds
					// inside this branch.
					FrmSpreadProperties spProp = new FrmSpreadProperties(((ComplexDataManager)cc.DFM).Spread, true);
					spProp.ShowDialog(this);
                }
                else
                {
                	if (Instance.HasOpenedCharts(cc.DFM.Ticker.ID))
					{
						MessageBox.Show(
							this,
							"There are active charts for current ticker. Please, close them or switch to Offline mode before editing symbols.",
							"Edit Symbols",
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
                	
                    FrmTickerProperties tProp = new FrmTickerProperties((TickerWrapper)cc.DFM.Ticker, true);
                    tProp.ShowDialog(this);
                }

                // The ticker collection is written to Tickers.xml under the config path after
                // either dialog closes, whatever result the dialog returned.
                this.tCollection.Save(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Tickers.xml"));
            }
        }

        /// <summary>
        /// Historical feed becomes eSignal, realtime feed kept.
        /// </summary>
        private void btH_miOT_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, cc.DFM.CurrentRTDataFeed, EDataFeed.eSignal);
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Realtime feed becomes eSignal, historical feed kept.
        /// </summary>
        private void btRT_miOT_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                DataCycleBase cb = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
                this.TurnChartsFeeder(cc.DFM.Ticker.ID, cb, EDataFeed.eSignal, cc.DFM.CurrentHDataFeed);
                this.UpdateInterface();
            }
        }

        // define Emulation Toolbar

        private void btEmSettings_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null) cc.ChartSettings();
        }

        /// <summary>
        /// Restarts the emulation of the active chart; the chart's data manager must be an
        /// EMFeedDataManager, or the cast throws.
        /// </summary>
        private void btEmRefresh_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc == null) return;

            EMFeedDataManager dfm = (EMFeedDataManager)cc.DFM;
            // Rebinding for the current cycle base comes before Invalidate, so the repaint draws
            // the rebound data.
            dfm.NeedRebind(dfm.DC.CycleBase);
            cc.ChartControl.Invalidate();

            // Button states are read back from RunningRTE after the reset instead of being
            // assumed, so pause and resume stay mirrored whatever the reset leaves.
            dfm.ResetRTE();
            this.btEmPause.Checked = !dfm.RunningRTE;
            this.btEmResume.Checked = dfm.RunningRTE;
        }

        /// <summary>
        /// The ticker, cycle base and control point are read from static members of
        /// FrmEMConfiguration once its dialog has returned OK; a cancelled dialog opens no chart.
        /// </summary>
        private void btEmTickerNew_Activate(object sender, System.EventArgs e)
        {
            if (new FrmEMConfiguration().ShowDialog(this) == DialogResult.OK)
                this.ShowChart(FrmEMConfiguration.Ticker, FrmEMConfiguration.DCBase, FrmEMConfiguration.DTControlPoint);
        }

        /// <summary>
        /// Opens a new emulation chart cloned from the active chart's configuration.
        /// </summary>
        private void btEmFromCurChart_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc == null) return;

            // Refuses with an error box when the chart has no data for its current cycle base.
            if (!cc.DFM.IsDataExist(cc.DFM.DC.CycleBase))
            {
                MessageBox.Show(
                    this,
                    "The chart does not have data to emulate.",
                    "Unable to start emulation",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DataCycleBase dc = SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase);
            // Tick charts return silently without opening an emulation.
            if (dc == DataCycleBase.cbTick)
                return;

            // The new configuration is copied from the chart, then switched to emulation mode.
            WinChartConfig cfg = new WinChartConfig(cc);

            cfg.Emulation = true;
            // Chooses the emulation start: a chart already emulating reuses its EmulationBasis;
            // otherwise the last bar date of the minute file is used when the normalized cycle is
            // cbMinute, and of the day file for any other cycle.
            if (cc.DFM.Emulation)
                cfg.EmulationBase = cc.DFM.EmulationBasis;
            else
                if (dc == DataCycleBase.cbMinute)
                cfg.EmulationBase = Aux.LastBarDate(cc.DFM.Ticker.MinuteFileName);
            else
                cfg.EmulationBase = Aux.LastBarDate(cc.DFM.Ticker.DayFileName);

            this.ShowChart((TickerWrapper)cc.DFM.Ticker, cfg);
        }

        /// <summary>
        /// Sets RunningRTE and mirrors it into both buttons, so after a resume only btEmResume is
        /// checked.
        /// </summary>
        private void btEmResume_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc == null) return;

            EMFeedDataManager dfm = (EMFeedDataManager)cc.DFM;
            dfm.RunningRTE = true;
            this.btEmPause.Checked = !dfm.RunningRTE;
            this.btEmResume.Checked = dfm.RunningRTE;
        }

        /// <summary>
        /// Clears RunningRTE; afterwards only btEmPause is checked.
        /// </summary>
        private void btEmPause_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc == null) return;

            EMFeedDataManager dfm = (EMFeedDataManager)cc.DFM;
            dfm.RunningRTE = false;
            this.btEmPause.Checked = !dfm.RunningRTE;
            this.btEmResume.Checked = dfm.RunningRTE;
        }

        private void miFileDeleteInstrument_Activate(object sender, System.EventArgs e)
        {
            this.DeleteTicker();
        }

        private void miFileLoadInstrument_Activate(object sender, System.EventArgs e)
        {
            this.ShowChart();
        }

        /// <summary>
        /// Shows the connection form only when it exists; its controls are enabled only while the
        /// application is not connected.
        /// </summary>
        private void miFileConnect_Activate(object sender, System.EventArgs e)
        {
            if (lForm != null)
            {
                // ConnectOnStartUp is cleared before the dialog opens from the menu.
                lForm.ConnectOnStartUp = false;
                lForm.EnableControls = !this.IsConnected;
                lForm.ShowDialog(this);
            }
        }

        private void miFileExit_Activate(object sender, System.EventArgs e)
        {
            this.Close();
        }

        // define Menu InstrumentsList

        private void miNewInstrument_Activate(object sender, System.EventArgs e)
        {
            this.SymbolNew();
        }

        private void mbiAddGroup_Activate(object sender, System.EventArgs e)
        {
            this.GroupNew();
        }

        /// <summary>
        /// Exports the minute or day data file of the ticker behind the selected tree node to a
        /// file chosen by the user.
        /// </summary>
        private void pmcExportCSVData_Click(object sender, System.EventArgs e)
        {
            // The node's Tag holds the TickerWrapper and its Text names the data cycle: TICK,
            // MINUTE or DAY.
            TickerWrapper tw = (TickerWrapper)tvSymbols.SelectedNode.Tag;

            if (tvSymbols.SelectedNode.Text == "TICK")
            {
                MessageBox.Show(this, "This operation is not suppoted for TICKS data.", "Import Symbol Data",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Cancelling the save dialog ends the export before any file is chosen.
            if (this.sFileDialog.ShowDialog() != DialogResult.OK) return;
            string fileChart = "";
            switch (tvSymbols.SelectedNode.Text)
            {
                case "MINUTE":
                    fileChart = tw.MinuteFileName;
                    break;
                case "DAY":
                    fileChart = tw.DayFileName;
                    break;
            }
            // ExportData receives the ticker's data file as source and the dialog's file name as
            // target.
            this.ExportData(fileChart, this.sFileDialog.FileName);
        }

        /// <summary>
        /// Imports data into the ticker and cycle of the selected tree node through FrmImportData.
        /// </summary>
        private void pmcImportCSVData_Click(object sender, System.EventArgs e)
        {
            TickerWrapper tw = (TickerWrapper)tvSymbols.SelectedNode.Tag;

            if (tvSymbols.SelectedNode.Text == "TICK")
            {
                MessageBox.Show(this, "This operation is not suppoted for TICKS data.", "Import Symbol Data",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Any node text other than DAY maps to the minute cycle for the open-charts check.
            DataCycleBase Cycle = tvSymbols.SelectedNode.Text == "DAY" ? DataCycleBase.cbDay : DataCycleBase.cbMinute;
            // Import is blocked while any chart of this ticker with the same cycle is open; a
            // count of 1 or more shows the warning and returns.
            if (Instance.HasOpenedCharts(tw.ID, Cycle) > 0)
			{
				MessageBox.Show(
					this,
					"There are active " + tvSymbols.SelectedNode.Text + " charts for current ticker. Please, close " +
					"them before importing data for this symbol.",
					"Import Symbol Data",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

            // The dialog gets the cycle named by the node text.
            switch (tvSymbols.SelectedNode.Text)
            {
                case "TICK":
                    new FrmImportData(tw, FrmImportData.CycleBase.TICK).ShowDialog(this);
                    break;
                case "MINUTE":
                    new FrmImportData(tw, FrmImportData.CycleBase.MINUTE).ShowDialog(this);
                    break;
                case "DAY":
                    new FrmImportData(tw, FrmImportData.CycleBase.DAY).ShowDialog(this);
                    break;
            }
        }

        // define Menu View 

        private void miViewStatusBar_Activate(object sender, System.EventArgs e)
        {
            this.sBar.Visible = !this.sBar.Visible;
        }

        private void miViewMainMenu_Activate(object sender, System.EventArgs e)
        {
            this.mMenu.Visible = !this.mMenu.Visible;
        }	

        /// <summary>
        /// Rebuilds the default docking layout: all contents are hidden and removed, then Symbols,
        /// Objects and Tools are re-created with image indices 5, 7 and 6.
        /// </summary>
        private void miViewRestoreDefaults_Activate(object sender, System.EventArgs e)
        {
            this.dManager.HideAllContents();
            this.dManager.Contents.Clear();
            // The fields cSymbols, cObjects and cTools are replaced here, so the View menu toggles
            // and checks afterwards act on the new contents.
            this.cSymbols = this.dManager.Contents.Add(this.tvSymbols, "Symbols", this.im16St, 5);
            this.cObjects = this.dManager.Contents.Add(this.pProperties, "Objects", this.im16St, 7);
            this.cTools = this.dManager.Contents.Add(this.otpObjectTool, "Tools", this.im16St, 6);
            // Symbols is docked left first and its window content becomes the host for Objects and
            // Tools, so all three share one docked window.
            Crownwood.DotNetMagic.Docking.WindowContent wc = this.dManager.AddContentWithState(this.cSymbols, Crownwood.DotNetMagic.Docking.State.DockLeft);
            this.dManager.AddContentToWindowContent(this.cObjects, wc);
            this.dManager.AddContentToWindowContent(this.cTools, wc);
            // Each content is shown explicitly after docking, since they were all hidden at the
            // start.
            this.dManager.ShowContent(this.cSymbols);
            this.dManager.ShowContent(this.cObjects);
            this.dManager.ShowContent(this.cTools);
        }
        

        /// <summary>
        /// Each pane toggle reads the content's Visible flag and calls HideContent or ShowContent
        /// on the docking manager.
        /// </summary>
        private void miViewSymbols_Activate(object sender, System.EventArgs e)
        {
            if (this.cSymbols.Visible)
                this.dManager.HideContent(this.cSymbols);
            else
                this.dManager.ShowContent(this.cSymbols);
        }

        private void miViewTools_Activate(object sender, System.EventArgs e)
        {
            if (this.cTools.Visible)
                this.dManager.HideContent(this.cTools);
            else
                this.dManager.ShowContent(this.cTools);
        }

        private void miViewObjects_Activate(object sender, System.EventArgs e)
        {
            if (this.cObjects.Visible)
                this.dManager.HideContent(this.cObjects);
            else
                this.dManager.ShowContent(this.cObjects);
        }

        private void miViewChartCC_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
                cc.ChartControl.ShowCrossCursor = !cc.ChartControl.ShowCrossCursor;
        }

        private void miViewChartSW_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (this.GetActiveChart() != null)
                cc.ChartControl.ShowStatistic = !cc.ChartControl.ShowStatistic;
        }

        /// <summary>
        /// Opening the calculator is attempted through Process.Start; any failure is caught and
        /// replaced by a message telling the user to run it manually.
        /// </summary>
        private void miViewChartCalc_Activate(object sender, System.EventArgs e)
        {
            try
            {
                Process.Start("Calc.exe");
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Failed to launch Windows Calculator. To do it manually, please, open Run window and run 'calc'.", "Calculator",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables the chart submenu only with an active chart and syncs its checks to the chart's
        /// cross cursor and statistics flags.
        /// </summary>
        private void miView_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            this.miViewChart.Enabled = (cc != null);

            // With no chart, the chart item checks keep whatever state they had, since the submenu
            // is disabled anyway.
            if (cc != null)
            {
                this.miViewChartCC.Checked = cc.ChartControl.ShowCrossCursor;
                this.miViewChartSW.Checked = cc.ChartControl.ShowStatistic;
            }

            // Pane checks follow the docking contents' Visible flags.
            this.miViewSymbols.Checked = this.cSymbols.Visible;
            this.miViewObjects.Checked = this.cObjects.Visible;
            this.miViewTools.Checked = this.cTools.Visible;
        }

        /// <summary>
        /// Sets every toolbar, main menu and status bar item's check from the current Visible
        /// state, so the Activate toggles below always flip from what is on screen.
        /// </summary>
        private void miViewToolbars_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
        {
            this.miViewToolbarStandard.Checked = this.tbStandard.Visible;
            this.miViewToolbarCompression.Checked = this.tbCompression.Visible;
            this.miViewToolbarChartSettings.Checked = this.tbChartSettings.Visible;
            this.miViewToolbarDataFeeding.Checked = this.tbConnection.Visible;
            this.miViewToolbarTradingEmulation.Checked = this.tbEmulation.Visible;
            this.miViewMainMenu.Checked = this.mMenu.Visible;
            this.miViewStatusBar.Checked = this.sBar.Visible;
        }

        private void miViewToolbarStandard_Activate(object sender, System.EventArgs e)
        {
            this.tbStandard.Visible = !this.tbStandard.Visible;
        }

        private void miViewToolbarCompression_Activate(object sender, System.EventArgs e)
        {
            this.tbCompression.Visible = !this.tbCompression.Visible;
        }

        private void miViewToolbarDataFeeding_Activate(object sender, System.EventArgs e)
        {
            this.tbConnection.Visible = !this.tbConnection.Visible;
        }

        private void miViewToolbarChartSettings_Activate(object sender, System.EventArgs e)
        {
            this.tbChartSettings.Visible = !this.tbChartSettings.Visible;
        }

        private void miViewFeedersLog_Activate(object sender, EventArgs e)
        {
            this.ShowFeederLogWindow();
        }

        private void miViewToolbarTradingEmulation_Activate(object sender, System.EventArgs e)
        {
            this.tbEmulation.Visible = !this.tbEmulation.Visible;
        }

        // define Menu EditCopy

        private void miEditCopy_Activate(object sender, System.EventArgs e)
        {
            if (this.GetActiveChart() != null)
                this.GetActiveChart().ChartControl.CopyToClipboard(",");
        }

        private void miEditProperties_Activate(object sender, System.EventArgs e)
        {
            if (this.GetActiveChart() != null)
                this.GetActiveChart().ChartSettings();
        }

        /// <summary>
        /// Enables copy and properties only with an active chart; object copy needs a selected
        /// object and object paste needs an object on the chart's clipboard.
        /// </summary>
        private void miEdit_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            this.miEditCopy.Enabled = (cc != null);
            this.miFileInstrumentProperties.Enabled = (cc != null);
            // Without a chart or an object manager both object items are disabled.
            if (cc != null && cc.ObjectManager != null)
            {
                this.miEditCopyObject.Enabled = (cc.ObjectManager.SelectedObject != null);
                this.miEditPasteObject.Enabled = cc.ObjectManager.IsClipboardObject;
            }
            else
            {
                this.miEditCopyObject.Enabled = false;
                this.miEditPasteObject.Enabled = false;
            }
        }

        /// <summary>
        /// Enables formula and display items only when a chart is active.
        /// </summary>
        private void miChart_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                this.miChartShowStatistics.Enabled = true;
                this.miChartShowCrossCursor.Enabled = true;
                this.miChartEditFormula.Enabled = true;
                this.miChartEditSourceCode.Enabled = true;
                this.miChartNewFormula.Enabled = true;
                this.miChartProperties.Enabled = true;
                this.miChartFormulaEditor.Enabled = true;
                // Closing a formula needs more than one area: AreaCount 1 leaves the item
                // disabled, 2 enables it.
                this.miChartCloseFormula.Enabled = (cc.ChartControl.AreaCount > 1);
                // An item shows as checked when either the live chart flag or the flag saved in
                // the object manager is set.
                this.miChartShowStatistics.Checked = (cc.ChartControl.ShowStatistic || cc.ObjectManager.SavedStatistic);
                this.miChartShowCrossCursor.Checked = (cc.ChartControl.ShowCrossCursor || cc.ObjectManager.SavedCrossCursor);
            }
            else
            {
                this.miChartShowStatistics.Checked = false;
                this.miChartShowCrossCursor.Checked = false;

                this.miChartShowStatistics.Enabled = false;
                this.miChartShowCrossCursor.Enabled = false;
                this.miChartCloseFormula.Enabled = false;
                this.miChartEditFormula.Enabled = false;
                this.miChartEditSourceCode.Enabled = false;
                this.miChartProperties.Enabled = false;
                this.miChartNewFormula.Enabled = false;
                this.miChartFormulaEditor.Enabled = false;
            }
        }

        private void miChartNewFormula_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
                cc.ChartControl.InsertNewFormula();
        }

        /// <summary>
        /// Closes the selected area and then refreshes the formula list.
        /// </summary>
        private void miChartCloseFormula_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.ChartControl.CloseArea(cc.ChartControl.Chart.SelectedArea);
                this.UpdateFormulas();
            }
        }

        /// <summary>
        /// Edits the formula of the selected area and refreshes the formula list afterwards.
        /// </summary>
        private void miChartEditFormula_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.ChartControl.EditFormula(cc.ChartControl.Chart.SelectedArea);
                this.UpdateFormulas();
            }

        }

        /// <summary>
        /// EditFormula is called here without an area argument, unlike the area edit above.
        /// </summary>
        private void miChartEditSourceCode_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
                cc.ChartControl.EditFormula();
        }

        private void miChartShowCrossCursor_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.ChartControl.ShowCrossCursor = !cc.ChartControl.ShowCrossCursor;
                Instance.UpdateInterface();
            }
        }

        private void miChartShowStatistics_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
            {
                cc.ChartControl.ShowStatistic = !cc.ChartControl.ShowStatistic;
                Instance.UpdateInterface();
            }
        }

        private void miChartProperties_Activate(object sender, System.EventArgs e)
        {
            CtrlChart cc = this.GetActiveChart();
            if (cc != null)
                cc.ChartSettings();
        }

        /// <summary>
        /// Opens the formula script help file in the Help folder under the startup path.
        /// </summary>
        private void miHelpFSH_Activate(object sender, System.EventArgs e)
        {
            string fileName = Path.Combine(Application.StartupPath, "Help/" + sFormulaScriptHelp);

            // A missing file is reported with its full path and nothing is launched.
            if (!File.Exists(fileName))
            {
                MessageBox.Show(this, String.Format("File not found: \"{0}\"", fileName), "File not found!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // Process.Start opens the file with the program associated with its type; launch
                // failures are swallowed without a message.
                Process.Start(fileName);
            }
            catch
            {}
        }

        private void miHelpAbout_Activate(object sender, System.EventArgs e)
        {
            this.wfAboutForm.ShowDialog(this);
        }
        
        /// <summary>
        /// Opens the user guide the same way as the formula script help: existence check, error box
        /// with the path, then a silent launch attempt.
        /// </summary>
        private void miHelpHelp_Activate(object sender, EventArgs e)
        {
            string fileName = Path.Combine(Application.StartupPath, "Help/" + userGuide);

            if (!File.Exists(fileName))
            {
                MessageBox.Show(this, String.Format("File not found: \"{0}\"", fileName), "File not found!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Process.Start(fileName);
            }
            catch
            {}
        }
    }
}
