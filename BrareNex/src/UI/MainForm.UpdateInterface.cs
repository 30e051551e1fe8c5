/*
 * Keeps the main form's toolbar and menu buttons in step with the active chart, and opens, loads
 * or closes chart tabs. _UpdateInterfaceEmulation and _UpdateInterfaceNormal both take the chart
 * from GetActiveChart. They mark the matching data-cycle button through CheckDCButton and set
 * which cycle buttons can be pressed through EnableDCButtons. They then copy feed, emulation and
 * display flags from the chart's data manager and ChartControl onto the buttons. LoadDesktop
 * rebuilds the tab layout from a saved desktop, fills its pages from the saved chart configs and
 * ends with UpdateInterface, while the ShowChart overloads create a chart for the symbol-tree
 * selection and register it in hCharts, hVisibleSymbolCharts and the Window menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Melsator.Finance;
using BrareNex.Collections;
using System.Management;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using BrareNex.DataFeed;
using BrareNex.UI;
using Melsator.Finance.Objects;
using Melsator.Finance.Win;
using TD.SandBar;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace BrareNex.UI
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Every cycle button is cleared first, so at most one ends up checked. The button is then
		/// chosen by CycleBase and Repeat, and any repeat without its own button falls to btCOther;
		/// for example a 2-minute cycle (DC_MIN, Repeat 2) checks btCOther. This method also sets
		/// btChartFT.Enabled: it is on for tick, minute and hour cycles and for a single day, and
		/// off for longer periods and unlisted bases.
		/// </summary>
		private void CheckDCButton(DataCycle dc)
		{
			this.btCT10.Checked = false;
			this.btCT100.Checked = false;
			this.btCT500.Checked = false;
			this.btCM1.Checked = false;
			this.btCM5.Checked = false;
			this.btCM15.Checked = false;
			this.btCM30.Checked = false;
			this.btCH1.Checked = false;
			this.btCH4.Checked = false;
			this.btCD1.Checked = false;
			this.btCD5.Checked = false;
			this.btCD10.Checked = false;
			this.btCW1.Checked = false;
			this.btCMN1.Checked = false;
			this.btCMN3.Checked = false;
			this.btCMN6.Checked = false;
			this.btCY1.Checked = false;
			this.btCOther.Checked = false;
			// With no cycle, all buttons stay unchecked and btChartFT.Enabled keeps whatever value
			// it had.
			if (dc == null)
				return;
			switch (dc.CycleBase)
			{
				case DataCycleBase.DC_TR:
					switch (dc.Repeat)
					{
						case 10:
							this.btCT10.Checked = true;
							break;
						case 100:
							this.btCT100.Checked = true;
							break;
						case 500:
							this.btCT500.Checked = true;
							break;
						default:
							this.btCOther.Checked = true;
							break;
					}
					this.btChartFT.Enabled = true;
					return;
				case DataCycleBase.DC_MIN:
					switch (dc.Repeat)
					{
						case 1:
							this.btCM1.Checked = true;
							break;
						case 5:
							this.btCM5.Checked = true;
							break;
						case 15:
							this.btCM15.Checked = true;
							break;
						case 30:
							this.btCM30.Checked = true;
							break;
						default:
							this.btCOther.Checked = true;
							break;
					}
					this.btChartFT.Enabled = true;
					return;
				case DataCycleBase.DC_HOUR:
					switch (dc.Repeat)
					{
						case 1:
							this.btCH1.Checked = true;
							break;
						case 4:
							this.btCH4.Checked = true;
							break;
						default:
							this.btCOther.Checked = true;
							break;
					}
					this.btChartFT.Enabled = true;
					return;
				// Each day branch returns on its own, so only DC_DAY with Repeat 1 leaves the
				// fixed-time button enabled; 5 days, 10 days and other repeats disable it.
				case DataCycleBase.DC_DAY:
					switch (dc.Repeat)
					{
						case 1:
							this.btCD1.Checked = true;
							this.btChartFT.Enabled = true;
							return;
						case 5:
							this.btCD5.Checked = true;
							this.btChartFT.Enabled = false;
							return;
						case 10:
							this.btCD10.Checked = true;
							this.btChartFT.Enabled = false;
							return;
						default:
							this.btCOther.Checked = true;
							this.btChartFT.Enabled = false;
							return;
					}
				case DataCycleBase.DC_WEEK:
					if (dc.Repeat == 1)
						this.btCW1.Checked = true;
					else
						this.btCOther.Checked = true;
					this.btChartFT.Enabled = false;
					return;
				case DataCycleBase.DC_MONTH:
					switch (dc.Repeat)
					{
						case 1:
							this.btCMN1.Checked = true;
							break;
						case 3:
							this.btCMN3.Checked = true;
							break;
						case 6:
							this.btCMN6.Checked = true;
							break;
						default:
							this.btCOther.Checked = true;
							break;
					}
					this.btChartFT.Enabled = false;
					return;
				case DataCycleBase.DC_YEAR:
					if (dc.Repeat == 1)
						this.btCY1.Checked = true;
					else
						this.btCOther.Checked = true;
					this.btChartFT.Enabled = false;
					return;
				// A base not handled above is shown as a custom cycle with fixed time disabled.
				default:
					this.btCOther.Checked = true;
					this.btChartFT.Enabled = false;
					return;
			}
		}

		/// <summary>
		/// Outside emulation, every preset is enabled except the three tick buttons when bSpread is
		/// true. In emulation, all presets are first disabled and one family is re-enabled by
		/// dc.CycleBase: tick buttons for DC_TR, minute and hour buttons for minute, hour or any
		/// unlisted base, and day-to-year buttons for DC_DAY through DC_YEAR. dc is read only when
		/// bEmulation is true, so a null dc is accepted in normal mode.
		/// </summary>
		private void EnableDCButtons(DataCycle dc, bool bEmulation, bool bSpread)
		{
			this.btCT10.Enabled = !bEmulation && !bSpread;
			this.btCT100.Enabled = !bEmulation && !bSpread;
			this.btCT500.Enabled = !bEmulation && !bSpread;
			this.btCM1.Enabled = !bEmulation;
			this.btCM5.Enabled = !bEmulation;
			this.btCM15.Enabled = !bEmulation;
			this.btCM30.Enabled = !bEmulation;
			this.btCH1.Enabled = !bEmulation;
			this.btCH4.Enabled = !bEmulation;
			this.btCD1.Enabled = !bEmulation;
			this.btCD5.Enabled = !bEmulation;
			this.btCD10.Enabled = !bEmulation;
			this.btCW1.Enabled = !bEmulation;
			this.btCMN1.Enabled = !bEmulation;
			this.btCMN3.Enabled = !bEmulation;
			this.btCMN6.Enabled = !bEmulation;
			this.btCY1.Enabled = !bEmulation;
			// The custom-cycle button stays enabled in every mode.
			this.btCOther.Enabled = true;
			if (bEmulation)
			{
				switch (dc.CycleBase)
				{
					case DataCycleBase.DC_MIN:
					case DataCycleBase.DC_HOUR:
					default:
						this.btCM1.Enabled = true;
						this.btCM5.Enabled = true;
						this.btCM15.Enabled = true;
						this.btCM30.Enabled = true;
						this.btCH1.Enabled = true;
						this.btCH4.Enabled = true;
						break;
					case DataCycleBase.DC_DAY:
					case DataCycleBase.DC_WEEK:
					case DataCycleBase.DC_MONTH:
					case DataCycleBase.DC_YEAR:
						this.btCD1.Enabled = true;
						this.btCD5.Enabled = true;
						this.btCD10.Enabled = true;
						this.btCW1.Enabled = true;
						this.btCMN1.Enabled = true;
						this.btCMN3.Enabled = true;
						this.btCMN6.Enabled = true;
						this.btCY1.Enabled = true;
						break;
					case DataCycleBase.DC_TR:
						this.btCT10.Enabled = true;
						this.btCT100.Enabled = true;
						this.btCT500.Enabled = true;
						break;
				}
			}
		}

		/// <summary>
		/// Expects an active chart whose data manager is an EMFeedDataManager, because the cast
		/// below requires that type. Emulation controls are enabled here, while emulation from the
		/// current chart and both feeder buttons are disabled.
		/// </summary>
		private void _UpdateInterfaceEmulation()
		{
			CtrlChart cc = this.GetActiveChart();
			this.CheckDCButton(cc.DFM.DC);
			// Passing true for bEmulation limits the enabled cycle presets to the family of the
			// chart's current cycle.
			this.EnableDCButtons(
				cc.DFM.DC,
				true,
				cc != null && cc.DFM is ComplexDataManager);

			EMFeedDataManager emdf = (EMFeedDataManager)cc.DFM;
			// Pause and Resume come from the same flag, so exactly one of them is checked.
			this.btEmPause.Checked = !emdf.RunningRTE;
			this.btEmResume.Checked = emdf.RunningRTE;
			this.btEmRefresh.Enabled = this.btEmPause.Enabled = this.btEmResume.Enabled = this.btEmSettings.Enabled = true;
			this.btEmFromCurChart.Enabled = false;
			this.btTickerProperties.Enabled = true;
			this.btRTFeeder.Enabled = this.btHFeeder.Enabled = false;
			this.btH_miNone.Enabled = this.btRT_miNone.Enabled = true;
			this.btH_miIQ.Enabled = this.btRT_miIQ.Enabled = cc.DFM.Ticker.UseIQFeed;
			// The IB items stay disabled for tick cycles even when the ticker allows the IB feed.
			this.btH_miIB.Enabled = this.btRT_miIB.Enabled = cc.DFM.Ticker.UseIBFeed && (cc.DFM.DC.CycleBase != DataCycleBase.DC_TR);
			this.btH_miOT.Enabled = this.btRT_miOT.Enabled = cc.DFM.Ticker.UseOTFeed;
			// The WT items are offered only when NormalizeDc maps the chart's cycle base to
			// DC_DAY.
			this.btH_miWT.Enabled = this.btRT_miWT.Enabled = cc.DFM.Ticker.UseWTFeed && SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase) == DataCycleBase.DC_DAY;
			this.sbiLockScale.Enabled = true;
			this.sbiLockScale.ImageIndex = cc.ChartControl.LockScale ? 18 : 19;
			cc.RebuildTree();
			// The chained assignment unchecks eight feed items; the OT items are not in the chain,
			// so their checked state is left as it was.
			this.btH_miIQ.Checked = this.btRT_miIQ.Checked =
				this.btH_miIB.Checked = this.btRT_miIB.Checked =
				this.btH_miWT.Checked = this.btRT_miWT.Checked =
				this.btH_miNone.Checked = this.btRT_miNone.Checked = false;

			this.btChartShowStatistics.Checked = cc.ChartControl.ShowStatistic;
			this.btChartShowCursor.Checked = cc.ChartControl.ShowCrossCursor;
			this.btChartShowGrid.Checked = cc.ChartControl.ShowHorizontalGrid == ShowLineMode.SLMShow && cc.ChartControl.ShowVerticalGrid == ShowLineMode.SLMShow;
			this.btChartAD.Checked = cc.ChartControl.ShowOnlyChartData;
			this.btChartAYA.Checked = cc.ChartControl.ResetYAfterXChanged;
			// btChartFT.Enabled was just set by CheckDCButton, so the fixed-time state is shown
			// only for cycles that allow it; otherwise the button appears unchecked.
			if (btChartFT.Enabled)
				this.btChartFT.Checked = cc.ChartControl.FixedTime;
			else
				this.btChartFT.Checked = false;
			// The future-bar count can be edited only while future bars are on.
			this.btChartFB.Checked = cc.DFM.UseFutureBars;
			this.btChartFBCount.Enabled = cc.DFM.UseFutureBars;
		}

		/// <summary>
		/// Handles both an open chart and none. With no chart, the null passed to CheckDCButton
		/// clears all cycle buttons, and EnableDCButtons in normal mode enables the presets without
		/// reading dc. Emulation buttons are unchecked and disabled in both cases.
		/// </summary>
		private void _UpdateInterfaceNormal()
		{
			CtrlChart cc = this.GetActiveChart();
			this.CheckDCButton(cc == null ? null : cc.DFM.DC);
			this.EnableDCButtons(
				cc == null ? null : cc.DFM.DC,
				false,
				cc != null && cc.DFM is ComplexDataManager);

			// Ticker properties and both feeder buttons are usable only when a chart is active.
			this.btTickerProperties.Enabled = this.btRTFeeder.Enabled = this.btHFeeder.Enabled = cc != null;
			this.btEmPause.Checked = this.btEmResume.Checked = false;
			this.btEmRefresh.Enabled = this.btEmPause.Enabled = this.btEmResume.Enabled = this.btEmSettings.Enabled = false;
			if (cc != null)
			{
				switch (SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase))
				{
					case DataCycleBase.DC_TR:
						this.btEmFromCurChart.Enabled = false;
						break;
					case DataCycleBase.DC_MIN:
						this.btEmFromCurChart.Enabled = cc.DFM.Ticker.IsMinutes;
						break;
					case DataCycleBase.DC_DAY:
						this.btEmFromCurChart.Enabled = cc.DFM.Ticker.IsDays;
						break;
				}
				// Emulation from the current chart is offered only when the chart's data manager
				// is a SimpleDataManager.
				this.btEmFromCurChart.Enabled = cc.DFM != null && cc.DFM is SimpleDataManager;
				this.btH_miNone.Enabled = this.btRT_miNone.Enabled = true;
				this.btH_miIQ.Enabled = this.btRT_miIQ.Enabled = cc.DFM.Ticker.UseIQFeed;
				this.btH_miIB.Enabled = this.btRT_miIB.Enabled = cc.DFM.Ticker.UseIBFeed && (cc.DFM.DC.CycleBase != DataCycleBase.DC_TR);
				this.btH_miOT.Enabled = this.btRT_miOT.Enabled = cc.DFM.Ticker.UseOTFeed;
				this.btH_miWT.Enabled = this.btRT_miWT.Enabled = cc.DFM.Ticker.UseWTFeed && SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase) == DataCycleBase.DC_DAY;
				this.sbiLockScale.Enabled = true;
				this.sbiLockScale.ImageIndex = cc.ChartControl.LockScale ? 18 : 19;
				cc.RebuildTree();
				this.btH_miIQ.Checked = this.btRT_miIQ.Checked =
					this.btH_miIB.Checked = this.btRT_miIB.Checked =
					this.btH_miWT.Checked = this.btRT_miWT.Checked =
					this.btH_miNone.Checked = this.btRT_miNone.Checked = false;
			
				// Both feeder buttons use the same feed-to-image mapping. A feed value not listed
				// leaves the button's previous image in place.
				switch (cc.DFM.CurrentRTDataFeed)
				{
					case EDataFeed.IQFeed:
						btRTFeeder.ImageIndex = 10; break;
					case EDataFeed.IBFeed:
						btRTFeeder.ImageIndex = 25; break;
					case EDataFeed.OTFeed:
						btRTFeeder.ImageIndex = 22; break;
					case EDataFeed.WTFeed:
						btRTFeeder.ImageIndex = 23; break;
					case EDataFeed.Undefined:
						btRTFeeder.ImageIndex = 11; break;
				}
				switch (cc.DFM.CurrentHDataFeed)
				{
					case EDataFeed.IQFeed:
						btHFeeder.ImageIndex = 10; break;
					case EDataFeed.IBFeed:
						btHFeeder.ImageIndex = 25; break;
					case EDataFeed.OTFeed:
						btHFeeder.ImageIndex = 22; break;
					case EDataFeed.WTFeed:
						btHFeeder.ImageIndex = 23; break;
					case EDataFeed.Undefined:
						btHFeeder.ImageIndex = 11; break;
				}

				this.btChartShowStatistics.Checked = cc.ChartControl.ShowStatistic;
				this.btChartShowCursor.Checked = cc.ChartControl.ShowCrossCursor;
				this.btChartShowGrid.Checked = cc.ChartControl.ShowHorizontalGrid == ShowLineMode.SLMShow && cc.ChartControl.ShowVerticalGrid == ShowLineMode.SLMShow;
				this.btChartAD.Checked = cc.ChartControl.ShowOnlyChartData;
				this.btChartAYA.Checked = cc.ChartControl.ResetYAfterXChanged;
				if (btChartFT.Enabled)
					this.btChartFT.Checked = cc.ChartControl.FixedTime;
				else
					this.btChartFT.Checked = false;
				this.btChartFB.Checked = cc.DFM.UseFutureBars;
				this.btChartFBCount.Enabled = cc.DFM.UseFutureBars;
			}
			else
			{
				// With no chart, every display toggle is cleared and lock scale is disabled.
				this.btEmFromCurChart.Enabled = false;
				this.btChartFB.Checked = false;
				this.btChartFBCount.Enabled = false;
				this.btChartShowStatistics.Checked = false;
				this.btChartShowCursor.Checked = false;
				this.btChartShowGrid.Checked = false;
				this.btChartAD.Checked = false;
				this.btChartAYA.Checked = false;
				this.btChartFT.Checked = false;
				this.sbiLockScale.Enabled = false;
				this.sbiLockScale.ImageIndex = 18;
			}
		}

		/// <summary>
		/// Walks back from the active leaf to the first one through PreviousLeaf, then forward
		/// through NextLeaf, so every leaf is visited once. Pages are removed from the last index
		/// down, so removing a page does not shift pages that are still to be visited. Each
		/// detached page goes to ChartMemFree. Both chart tables are cleared at the end so no GUIDs
		/// from removed charts remain.
		/// </summary>
		private void CloseAllCharts()
		{
			TabGroupLeaf tgl = this.tgWorkPlace.ActiveLeaf;
			while (this.tgWorkPlace.PreviousLeaf(tgl) != null)
				tgl = this.tgWorkPlace.PreviousLeaf(tgl);
			do
			{
				for (int i = tgl.TabPages.Count - 1; i >= 0; i--)
				{
					TabPage tp = tgl.TabPages[i];
					tgl.TabPages.RemoveAt(i);
					this.ChartMemFree(tp);
				}
				tgl = this.tgWorkPlace.NextLeaf(tgl);
			} while (tgl != null);
			hCharts.Clear();
			hVisibleSymbolCharts.Clear();
		}

		/// <summary>
		/// Records the desktop as the last one used, but adopts its name as the current desktop
		/// name only when it is not "~BeforeLastClosing~". The saved layout is restored, and the
		/// leaves are collected from first to last. j then walks wd.ChartsColletion in step with
		/// the pages across all leaves, so the saved chart order must match leaf order and then
		/// page order.
		/// </summary>
		private void LoadDesktop(BrareNexDesktop wd)
		{
			dCollection.SetLastDesktop(wd.sName);
			if (wd.sName != "~BeforeLastClosing~")
			{
				this.sDesktopName = wd.sName;
				bDesktopName = true;
			}
			this.tgWorkPlace.LoadConfigFromArray(Tools.ToBinary(wd.sTPConfig));
			List<string> lsCF = new List<string>();
			TabGroupLeaf tgl = this.tgWorkPlace.ActiveLeaf;
			while (this.tgWorkPlace.PreviousLeaf(tgl) != null)
				tgl = this.tgWorkPlace.PreviousLeaf(tgl);
			List<TabGroupLeaf> ltgl = new List<TabGroupLeaf>();
			do
			{
				ltgl.Add(tgl);
				tgl = this.tgWorkPlace.NextLeaf(tgl);
			} while (tgl != null);
			int j = 0;
			foreach (TabGroupLeaf tgx in ltgl)
			{
				int i = 0;
				// A leaf without a TabControl contributes no pages and consumes no configs.
				while (tgx.TabControl != null && i < tgx.TabPages.Count)
				{
					WinChartConfig WCFG = wd.ChartsColletion[j];
					if (tCollection[WCFG.TickerTag] == null)
					{
						// Records the skipped chart as ticker, cycle name and repeat; for example,
						// ticker ABC on DC_MIN with repeat 5 gives "ABC(DC_MIN5)".
						lsCF.Add(WCFG.TickerTag + "(" + WCFG.DataCycleBase.ToString() + WCFG.CBRepeat.ToString() + ")");
						tgx.TabPages.RemoveAt(i);
						// The next page slides into slot i after the removal, so i is decremented
						// to avoid skipping it, while j still moves on to the next config.
						i--;
					}
					else
						this.ShowChart(tCollection[WCFG.TickerTag], WCFG, tgx.TabPages[i]);
					i++;
					j++;
				}
			}
			// Configs left over after all pages are filled open in new tabs. Here an unknown
			// ticker is skipped silently and is not added to the warning list.
			for (int i2 = j; i2 < wd.ChartsColletion.Count; i2++)
			{
				WinChartConfig WCFG = wd.ChartsColletion[i2];
				if (tCollection[WCFG.TickerTag] != null)
					this.ShowChart(tCollection[WCFG.TickerTag], WCFG);
			}
			if (lsCF.Count > 0)
			{
				// Builds a quoted list such as 'A(DC_DAY1)' ,'B(DC_MIN5)', with the separator
				// placing a space before each comma.
				string stK = "'" + lsCF[0] + "'";
				for (int i = 1; i < lsCF.Count; i++)
					stK += " ,'" + lsCF[i] + "'";
				MessageBox.Show(this, "Chart(s) " + stK + " are not shown! Reson : invalid ticker(s).", "Invalid tickers", MessageBoxButtons.OK, MessageBoxIcon.Warning);				
			}
			// Points the feeder and message status fields at the active chart's GUID, or resets
			// them to "N/A" with an empty GUID when no chart is open, before the buttons are
			// refreshed.
			CtrlChart cc = this.GetActiveChart();
			if (cc != null)
			{
				this.sCurrentChartGUID = cc.GUID;
				// An Undefined feed is shown as "N/A"; any other feed is shown by its enum name.
				this.SetCurrentFeederRT(this.sCurrentChartGUID, cc.CurrentRTDataFeed == EDataFeed.Undefined ? "N/A" : cc.CurrentRTDataFeed.ToString() );
				this.SetCurrentFeederH(this.sCurrentChartGUID, cc.CurrentHDataFeed == EDataFeed.Undefined ? "N/A" : cc.CurrentHDataFeed.ToString() );
				this.SetCurrentHMessage(this.sCurrentChartGUID, cc.HMessage);
				this.SetCurrentRTMessage(this.sCurrentChartGUID, cc.RTMessage);

			}
			else
			{
				this.sCurrentChartGUID = "";
				this.SetCurrentFeederRT("", "N/A");
				this.SetCurrentHMessage("", "N/A");
				this.SetCurrentRTMessage("", "N/A");
			}
			this.UpdateInterface();
		}

		/// <summary>
		/// A root-level tree node opens with the default configuration. A child node picks the
		/// cycle from its text: "DAY" gives one day, "MINUTE" gives one minute, "TICK" gives 100
		/// ticks, and "TICKFILTERED" or any other text keeps the default cycle. The method returns
		/// without acting unless a node tagged with a BaseWrapper is selected.
		/// </summary>
		private void ShowChart()
		{
			if (this.tvSymbols.SelectedNode == null || !(this.tvSymbols.SelectedNode.Tag is BaseWrapper))
				return;
			if (this.tvSymbols.SelectedNode.Parent == null)
				this.ShowChart((BaseWrapper)this.tvSymbols.SelectedNode.Tag);
			else
			{
				// Starting from the defaults means only the cycle, ticker and symbol set below
				// differ from AppConfig.DefaultWcfg.
				WinChartConfig WCFG = new WinChartConfig(AppConfig.DefaultWcfg);
				switch (this.tvSymbols.SelectedNode.Text)
				{
					case "DAY":
						WCFG.DataCycleBase = DataCycleBase.DC_DAY;
						WCFG.CBRepeat = 1;
						break;
					case "MINUTE":
						WCFG.DataCycleBase = DataCycleBase.DC_MIN;
						WCFG.CBRepeat = 1;
						break;
					case "TICK":
						// A spread cannot be charted on tick data, so the method warns and opens
						// nothing.
						if (this.tvSymbols.SelectedNode.Tag is SpreadWrapper)
						{
							MessageBox.Show(
								this,
								"The operation is not supported: spread can not be created for TICK data!",
								"Create Spread",
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							return;
						}
						WCFG.DataCycleBase = DataCycleBase.DC_TR;
						WCFG.CBRepeat = 100;
						break;
					case "TICKFILTERED":
					default:
						break;
				}
				WCFG.TickerTag = ((BaseWrapper)this.tvSymbols.SelectedNode.Tag).TickerNameTag;
				// The Window menu names the chart by Symbol, which the copy brings from the defaults.
				WCFG.Symbol = WCFG.TickerTag;
				this.ShowChart((BaseWrapper)this.tvSymbols.SelectedNode.Tag, WCFG);
			}
		}

		/// <summary>
		/// SymbolDataManager.Instance.AllowConnect is held false while the chart is built, and the
		/// finally block restores it even if construction throws. The chart is added to the Window
		/// menu, with the menu item's Tag pointing back to it for mi_Activate, and to hCharts by
		/// GUID. Its cycle and selected-area handlers are attached before the data manager is set.
		/// </summary>
		private void ShowChart(BaseWrapper bw)
		{
			SymbolDataManager.Instance.AllowConnect = false;
			try
			{
				CtrlChart ctrlChart = null;
				ctrlChart = this.CreateNewChart(bw.TickerNameTag);
				MenuButtonItem mi = new MenuButtonItem(bw.TickerNameTag);
				mi.Tag = ctrlChart;
				mi.Activate += new EventHandler(mi_Activate);
				miWindow.Items.Insert(0, mi);
				ctrlChart.Dock = System.Windows.Forms.DockStyle.Fill;
				this.hCharts[ctrlChart.GUID] = ctrlChart;
				ctrlChart.OnDataCycleChanged += new CtrlChart.DataCycleChanged(cf_OnDataCycleChanged);
				ctrlChart.SelectedAreaChanged += new CtrlChart.OnSelectedAreaChanged(cf_SelectedAreaChanged);

				// The initial cycle and bar count come from AppConfig.DefaultWcfg.
				ctrlChart.SetDataManager(bw, new DataCycle(AppConfig.DefaultWcfg.DataCycleBase, AppConfig.DefaultWcfg.CBRepeat), AppConfig.DefaultWcfg.Bars);

				ctrlChart.ChartControl.AfterApplySkin += new EventHandler(ChartControl_AfterApplySkin);
				ctrlChart.ChartControl.AfterCycleChange += new AfterDataCycleChanged(ChartControl_AfterCycleChange);
				ctrlChart.LoadConfig(AppConfig.DefaultWcfg, true);
				ctrlChart.WCFG = AppConfig.DefaultWcfg;
				ctrlChart.LaunchExtCharts();
				ctrlChart.UpdateBars(ctrlChart.DFM.DC.CycleBase, ctrlChart.DFM.DC.Repeat, false);
				// AddTabPage is marshalled through Invoke when this runs off the UI thread,
				// because the tab control must be changed on its owning thread.
				if (this.InvokeRequired)
					this.Invoke(new AddTabPageHandler(AddTabPage), new object[] { ctrlChart });
				else
					AddTabPage(ctrlChart);
				// The interface is refreshed after the tab is added, and only then is the chart
				// marked visible and PingIQM switched on.
				this.UpdateInterface();
				hVisibleSymbolCharts[ctrlChart.GUID] = true;
				ctrlChart.PingIQM = true;
			}
			finally
			{
				SymbolDataManager.Instance.AllowConnect = true;
			}
		}
	}
}
