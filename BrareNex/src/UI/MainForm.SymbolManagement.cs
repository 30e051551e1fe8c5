/*
 * Maintains the main window's symbol tree, open chart tabs and related window state. Tree nodes
 * carry either a TickerGroup or a BaseWrapper (ticker or spread) in their Tag, and group nodes are
 * also indexed by GUID in sdGUID2Node. Deleting a symbol or one of its data files first closes or
 * checks the chart tabs that use it, then removes files and collection entries. Chart lookups scan
 * hCharts, which ChartMemFree keeps in step when a tab is torn down. Long operations such as
 * desktop loading pause the symbol data processor and take the static data-manager lock for their
 * whole duration.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Management;
using System.Xml.Serialization;
using System.Globalization;
using System.Security.Principal;
using System.Collections.Generic;

using Melsator.Finance;
using Melsator.Finance.Win;
using Melsator.Finance.Objects;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;

using TD.SandBar;

using BrareNex.DataFeed;
using BrareNex.Collections;

using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace BrareNex.UI
{
	public partial class MainForm : Form
	{
        #region nothing
		/// <summary>
		/// Recolours only top-level symbol nodes; top-level group nodes are skipped, so symbols
		/// nested inside groups are not visited here. A TICK, MINUTE or DAY child turns black when
		/// data for that cycle exists and gray otherwise.
		/// </summary>
		private void _UpdateTickersTree()
		{
			for (int i = 0; i < tvSymbols.Nodes.Count; i++)
			{
                if (tvSymbols.Nodes[i].Tag is TickerGroup)
                    continue;

                BaseWrapper bw = (BaseWrapper)tvSymbols.Nodes[i].Tag;

				if (bw is TickerWrapper)
				{
					TickerWrapper tw = (TickerWrapper)bw;

					for (int j = 0; j < tvSymbols.Nodes[i].Nodes.Count; j++)
						switch (tvSymbols.Nodes[i].Nodes[j].Text)
						{
							case "TICK": 
								tvSymbols.Nodes[i].Nodes[j].ForeColor = tw.IsTicks ? Color.Black : Color.Gray;
								break;
							case "MINUTE":
								tvSymbols.Nodes[i].Nodes[j].ForeColor = tw.IsMinutes ? Color.Black : Color.Gray;
								break;
							case "DAY":
								tvSymbols.Nodes[i].Nodes[j].ForeColor = tw.IsDays ? Color.Black : Color.Gray;
								break;
						}
				}
				else
				{
					// A spread is shown as having data for a cycle only when both legs have it. If
					// either leg is missing from TickersCollection, the child colours are left
					// unchanged.
					SpreadWrapper sw = (SpreadWrapper)bw;
					TickerWrapper tw1 = TickersCollection.Ticker(sw.SymbolA);
					TickerWrapper tw2 = TickersCollection.Ticker(sw.SymbolB);

					if (tw1 != null && tw2 != null)
						for (int j = 0; j < tvSymbols.Nodes[i].Nodes.Count; j++)
							switch (tvSymbols.Nodes[i].Nodes[j].Text)
							{
								case "TICK":
									tvSymbols.Nodes[i].Nodes[j].ForeColor = (tw1.IsTicks && tw2.IsTicks) ? Color.Black : Color.Gray;
									break;
								case "MINUTE":
									tvSymbols.Nodes[i].Nodes[j].ForeColor = (tw1.IsMinutes && tw2.IsMinutes) ? Color.Black : Color.Gray;
									break;
								case "DAY":
									tvSymbols.Nodes[i].Nodes[j].ForeColor = (tw1.IsDays && tw2.IsDays) ? Color.Black : Color.Gray;
									break;
							}
				}
			}
		}

		/// <summary>
		/// EditedFiles is a comma-separated list of edited formula sources, and an empty string
		/// means nothing to reload.
		/// </summary>
		public void UpdateFormulas()
		{
			if (FormulaSourceEditor.EditedFiles != "")
			{
				List<string> lEditedIDs = new List<string>();

				string[] sIDs = FormulaSourceEditor.EditedFiles.Split(','); 

				for (int i = 0; i < sIDs.Length; i++)
					lEditedIDs.Add(sIDs[i].Trim().Replace(".fml", "_fml.dll").ToLower());

				foreach (CtrlChart chart in hCharts.Values)
				{
					IList<FormulaArea> faList = chart.ChartControl.Chart.Areas.GetSafeList();
					for (int j = 0; j < faList.Count; j++)
					{
						// Matches are collected first and replaced in a second pass, so the list
						// being scanned is not changed during the scan.
						List<FormulaBase> listFormulas = new List<FormulaBase>();

						FormulaArea fa = chart.ChartControl.Chart.Areas[j];
						for (int m = 0; m < fa.Formulas.Count; m++)
						{
							FormulaBase fb = fa.Formulas[m];

							for (int n = 0; n < FormulaSourceEditor.EditedFormulas.Count; n++)
							{
								if (lEditedIDs.Contains(fb.ScopeName.Trim().ToLower()))
								{
									listFormulas.Add(fb);
									break;
								}
							}
						}

						foreach (FormulaBase fb1 in listFormulas)
						{
							for (int m = 0; m < fa.Formulas.Count; m++)
							{
								if (fa.Formulas[m] == fb1)
								{
									fa.Formulas.RemoveAt(m);
									// The formula is recreated from its CreateName at the same
									// index, which keeps its position among the area's other
									// formulas.
									fa.InsertFormula(m, fb1.CreateName);
									break;
								}
							}

							chart.ChartControl.NeedRebind();
						}
					}
				}

				// Clearing both edit lists marks the reload as done, so a repeat call does nothing
				// until new edits arrive.
				FormulaSourceEditor.EditedFiles = "";
				FormulaSourceEditor.EditedFormulas.Clear();
			}
		}

		public void UpdateEmulatorSatus()
		{
		}
		#endregion
		private void AddTabPage(TabPageCollection tpc, TabPage tp)
		{
			// Thin wrapper that adds the page to the given collection.
			tpc.Add(tp);
		}
        #region symbol management
		/// <summary>
		/// Handles Delete for the selected tree node. A group opens FrmRemoveGroup, and any other
		/// node goes to DeleteTickerNode with a confirmation prompt.
		/// </summary>
		private void DeleteTicker()
		{
			if (tvSymbols.SelectedNode != null)
            {
                if (tvSymbols.SelectedNode.Tag is TickerGroup)
                {
                    TickerGroup tg = (TickerGroup)tvSymbols.SelectedNode.Tag;

                    FrmRemoveGroup dlg = new FrmRemoveGroup();
                    if (tvSymbols.SelectedNode.Nodes.Count == 0) 
                        dlg.EnableRemoveAll = false;

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Top-level groups belong to tgRoot, and nested groups belong to the
                        // TickerGroup tagged on the parent node.
                        TickerGroup parentTg = ((tvSymbols.SelectedNode.Parent == null) ? this.tgRoot : (TickerGroup)tvSymbols.SelectedNode.Parent.Tag);

                        parentTg.Groups.Remove(tg);

                        if (dlg.IsLeaveCurrent)
                        {
                            sdGUID2Node.Remove(tg.GUID);

                            NodeCollection ndrc = ((tvSymbols.SelectedNode.Parent == null) ? tvSymbols.Nodes : tvSymbols.SelectedNode.Parent.Nodes);

                            // Always takes Nodes[0], because each Remove shrinks the collection.
                            // Children move up one level; subgroups stay sorted among groups via
                            // AddTGNode, and symbols are re-pointed to the parent group's GUID and
                            // placed via AddTWNode.
                            while (tvSymbols.SelectedNode.Nodes.Count > 0)
                            {
                                Node ndCurrent = tvSymbols.SelectedNode.Nodes[0];
                                ndCurrent.Remove();

                                if (ndCurrent.Tag is TickerGroup)
                                {
                                    parentTg.Groups.Add((TickerGroup)ndCurrent.Tag);

                                    AddTGNode(ndrc, ndCurrent);
                                }
                                else
                                    if (ndCurrent.Tag is BaseWrapper)
                                    {
                                        ((BaseWrapper)ndCurrent.Tag).Group = parentTg.GUID;
                                        AddTWNode(ndrc, ndCurrent);
                                    }
                            }
                    }

                        // Same move as above, but every child goes to the tree root and tgRoot.
                        if (dlg.IsMoveToROOT)
                        {
                            sdGUID2Node.Remove(tg.GUID);

                            NodeCollection ndrc = tvSymbols.Nodes; parentTg = tgRoot;

                            while (tvSymbols.SelectedNode.Nodes.Count > 0)
                            {
                                Node ndCurrent = tvSymbols.SelectedNode.Nodes[0];
                                ndCurrent.Remove();

                                if (ndCurrent.Tag is TickerGroup)
                                {
                                    parentTg.Groups.Add((TickerGroup)ndCurrent.Tag);

                                    AddTGNode(ndrc, ndCurrent);
                                }
                                else
                                    if (ndCurrent.Tag is BaseWrapper)
                                    {
                                        ((BaseWrapper)ndCurrent.Tag).Group = parentTg.GUID;
                                        AddTWNode(ndrc, ndCurrent);
                                    }
                            }
                        }

                        if (dlg.IsRemoveAll)
                        {
                            // Breadth-first walk: subgroups are queued, and each symbol found is
                            // deleted without a prompt. Every visited group's GUID entry is
                            // dropped from sdGUID2Node.
                            List<Node> ndList = new List<Node>();

                            ndList.Add(tvSymbols.SelectedNode);
                            while (ndList.Count > 0)
                            {
                                Node ndCurrent = ndList[0];
                                foreach (Node ndNext in ndCurrent.Nodes)
                                    if (ndNext.Tag is TickerGroup)
                                        ndList.Add(ndNext);
                                    else
                                        DeleteTickerNode(ndNext, false);

                                sdGUID2Node.Remove(((TickerGroup)ndCurrent.Tag).GUID);

                                ndList.RemoveAt(0);
                            }
                        }

                        // Removing the group node detaches its whole remaining subtree, including
                        // symbol nodes that DeleteTickerNode left in place when bAsk was false.
                        tvSymbols.SelectedNode.Remove();
                    }
                    return;
                }

                DeleteTickerNode(tvSymbols.SelectedNode, true);
            }
        }

        private void DeleteTickerNode(Node tn, bool bAsk)
        {
            BaseWrapper bw = (BaseWrapper)tn.Tag;

            // A node at the root or directly under a group is a symbol node, and deleting it
            // removes the whole symbol. Any other node is a TICK, MINUTE or DAY child, and only
            // that cycle's data file is deleted.
            if ((tn.Parent == null) || (tn.Parent.Tag is TickerGroup))
            {
                if ((!bAsk) || (MessageBox.Show(this, "Do you really want to delete '" + tn.Text + "' ticker?", "Delete Ticker",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK))
                {
                    CloseTickerCharts(bw);
                    // When bAsk is false, the caller removes the enclosing group node, so the node
                    // itself is not detached here.
                    if (bAsk)
                        tn.Remove();

                    tCollection.Remove(bw.ID);

					if (bw is TickerWrapper)
					{
						TickerWrapper tw = (TickerWrapper)bw;

						// Each data file is deleted on a best-effort basis. A failure is swallowed
						// so the remaining files are still tried.
						if (File.Exists(tw.TickFileName))
							try
							{
								File.Delete(tw.TickFileName);
							}
							catch
							{
							}

						if (File.Exists(tw.MinuteFileName))
							try
							{
								File.Delete(tw.MinuteFileName);
							}
							catch
							{
							}

						if (File.Exists(tw.DayFileName))
							try
							{
								File.Delete(tw.DayFileName);
							}
							catch
							{
							}
					}
                }
                return;
            }

            List<string> fnList = new List<string>();
            // DAY is only a default. For a spread, fnList stays empty, so only the open-chart
            // check and the tree refresh take effect.
            DataCycleBase dcb = DataCycleBase.DAY;
            if (bw is TickerWrapper)
            {
                TickerWrapper tw = (TickerWrapper)bw;
                switch (tn.Text)
                {
                    case "TICK":
                        fnList.Add(tw.TickFileName); dcb = DataCycleBase.TICK;
                        break;
                    case "MINUTE":
                        fnList.Add(tw.MinuteFileName); dcb = DataCycleBase.MINUTE;
                        break;
                    case "DAY":
                        fnList.Add(tw.DayFileName); dcb = DataCycleBase.DAY;
                        break;
                }
            }
            // Refuses to delete while any chart, escort charts included, shows this symbol at the
            // same normalised cycle.
            if (HasOpenedCharts(bw.ID, dcb) > 0)
            {
                MessageBox.Show(this, "There are active charts that uses current ticker data. Please, close them before deleting the data file.", "Delete Ticker Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            for (int i = 0; i < fnList.Count; i++)
            {
                if (!File.Exists(fnList[i]))
                    continue;
                if (MessageBox.Show(this, "Do you really want to delete " + tn.Text + " data?", "Delete Ticker Data", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        File.Delete(fnList[i]);
                        // Gray marks the cycle as having no data, matching the colouring in
                        // _UpdateTickersTree.
                        tn.ForeColor = Color.Gray;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(this, "Failed to delete data file : " + e.Message, "Delete Ticker Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            UpdateTickersTree();
        }
        /// <summary>
        /// Rewinds from the active leaf to the first leaf, then walks every leaf forward and closes
        /// tabs whose chart's data manager belongs to this symbol. Each tab's Tag is cast to
        /// CtrlChart.
        /// </summary>
        private void CloseTickerCharts(BaseWrapper bw)
        {
            TabGroupLeaf tgl = tgWorkPlace.ActiveLeaf;
            while (tgWorkPlace.PreviousLeaf(tgl) != null)
                tgl = tgWorkPlace.PreviousLeaf(tgl);

            do
            {
                // Iterates backwards so RemoveAt does not shift the pages still to be visited.
                for (int j = tgl.TabPages.Count - 1; j >= 0; j--)
                {
                    if (((CtrlChart)tgl.TabPages[j].Tag).DFM.Ticker.ID == bw.ID)
                        tgl.TabPages.RemoveAt(j);
                }
                tgl = tgWorkPlace.NextLeaf(tgl);
            } while (tgl != null);
        }
        #endregion

		/// <summary>
		/// Detaches a closing chart tab from every form-level structure and event, so the chart is
		/// no longer referenced from this form. CheckAreasChanged is off during teardown and is
		/// restored in finally, even if a step throws.
		/// </summary>
		private void ChartMemFree(TabPage tp)
		{
			CtrlChart.CheckAreasChanged = false;
			try
			{
				CtrlChart cc = (CtrlChart)tp.Tag;

				tp.ShownChanged -= new TabPage.ShownChangedHandler(tp_ShownChanged);

				tp.Tag = null;
				tp.Control = null;

				hCharts.Remove(cc.GUID);
				hVisibleSymbolCharts.Remove(cc.GUID);

				cc.ChartControl.AfterApplySkin -= new EventHandler(ChartControl_AfterApplySkin);
				cc.ChartControl.AfterCycleChange -= new AfterDataCycleChanged(ChartControl_AfterCycleChange);
				cc.DetachEvents();
				cc.OnDataCycleChanged -= new CtrlChart.DataCycleChanged(cf_OnDataCycleChanged);

				cc.Tag = null;

				// The key filter is moved to the first remaining chart, if any; with no charts
				// left, it stays removed.
				KeyMessageFilter.RemoveMessageFilter();
				foreach (CtrlChart cc1 in hCharts.Values)
				{
					KeyMessageFilter.AddMessageFilter(cc1.ChartControl);
					break;
				}

				foreach (MenuButtonItem mbi in miWindow.Items)
					if (((CtrlChart)mbi.Tag).GUID == cc.GUID)
					{
						mbi.Tag = null;
						miWindow.Items.Remove(mbi);
						// Stops enumerating right after the menu item collection is modified.
						break;
					}

				GC.Collect();
			}
			finally
			{
				CtrlChart.CheckAreasChanged = true;
			}
		}

		/// <summary>
		/// Takes an object so it can be used as a general callback. The TabPage is freed on the UI
		/// thread via Invoke.
		/// </summary>
		private void InvokeChartMemFree(object o)
		{
			Invoke(new VoidHandler(delegate() { ChartMemFree((TabPage)o); }));
		}

		/// <summary>
		/// True if any chart feeds this ticker with both a real-time and a historical feed set
		/// (neither is None). Both legs of a complex (spread) manager and the chart's escort charts
		/// are checked too.
		/// </summary>
		public bool HasOpenedCharts(int ID)
		{
            foreach (CtrlChart cc in hCharts.Values)
            {
                if (cc.DFM is ComplexDataManager)
                {
                    ComplexDataManager cdm = (ComplexDataManager)cc.DFM;
                    if (cdm.IQMA.Ticker.ID == ID && cdm.IQMA.CurrentRTDataFeed != EDataFeed.None && cdm.IQMA.CurrentHDataFeed != EDataFeed.None)
                        return true;
                    if (cdm.IQMB.Ticker.ID == ID && cdm.IQMB.CurrentRTDataFeed != EDataFeed.None && cdm.IQMB.CurrentHDataFeed != EDataFeed.None)
                        return true;
                }
                else
                {
                    if (cc.DFM.Ticker.ID == ID && cc.DFM.CurrentRTDataFeed != EDataFeed.None && cc.DFM.CurrentHDataFeed != EDataFeed.None)
                        return true;
                }
                if (cc.HasOpenedEscortCharts(ID))
                    return true;
            }
            return false;
		}

        /// <summary>
        /// Only complex data managers carry a spread, so simple charts never match.
        /// </summary>
        public bool HasOpenedSpreads(int ID)
        {
            foreach (CtrlChart cc in hCharts.Values)
                if (cc.DFM is ComplexDataManager)
                    if (((ComplexDataManager)cc.DFM).Spread.ID == ID)
                        return true;
            return false;
        }

        /// <summary>
        /// Counts matches rather than stopping at the first. A chart counts once when its base
        /// object has this ID and its cycle normalises to dcb, and escort charts add their own
        /// count.
        /// </summary>
        public int HasOpenedCharts(int ID, DataCycleBase dcb)
        {
            int i = 0;
            foreach (CtrlChart cc in hCharts.Values)
            {
                if ((cc.DFM.BaseObject.ID == ID) && (dcb == SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase)))
                    i++;
                i += cc.HasOpenedEscortCharts(ID, dcb);
            }
            return i;
        }

        /// <summary>
        /// Only applies to tickers. The feed choice is first stored on the ticker for this cycle,
        /// then pushed to every open chart of the same ticker and normalised cycle; real-time feeds
        /// are set before historical ones.
        /// </summary>
        public void TurnChartsFeeder(int ID, DataCycleBase dcb, EDataFeed eRTFeeder, EDataFeed eHFeeder)
        {
            if ((tCollection[ID] != null) && (tCollection[ID] is TickerWrapper))
            {
                tCollection.Ticker(ID).SetCorrespondingRTDF(dcb, eRTFeeder);
                foreach (CtrlChart cc in hCharts.Values)
                    if ((cc.DFM.Ticker.ID == ID) && (dcb == SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase)))
                        cc.DFM.CurrentRTDataFeed = eRTFeeder;

                tCollection.Ticker(ID).SetCorrespondingHDF(dcb, eHFeeder);
                foreach (CtrlChart cc in hCharts.Values)
                    if ((cc.DFM.Ticker.ID == ID) && (dcb == SimpleDataManager.NormalizeDc(cc.DFM.DC.CycleBase)))
                        cc.DFM.CurrentHDataFeed = eHFeeder;
            }
        }
        /// <summary>
        /// Linear scan over tCollection.Tickers that returns null when no ticker has the ID.
        /// </summary>
        public BrareNex.Collections.TickerWrapper Ticker(int ID)
        {
            foreach (BrareNex.Collections.TickerWrapper tw in tCollection.Tickers)
                if (tw.ID == ID)
                    return tw;
            return null;
        }
        #region desktop load
        /// <summary>
        /// Closes every chart and loads the desktop in wt2Load. The processor is paused and the
        /// static lock held so no data arrives mid-switch, and both are released in reverse order
        /// in finally.
        /// </summary>
        private void LoadSelectedDesktop()
		{
            CheckNeedSaveDesktop();

            SymbolDataManager.Instance.PauseProcessor();
            SimpleDataManager.StLock();
            try
            {
                CloseAllCharts();
                LoadDesktop(wt2Load);
            }
            finally
            {
                SimpleDataManager.StUnlock();
                SymbolDataManager.Instance.ResumeProcessor();
            }
        }
        #endregion
        public bool IsConnected
        {
            get
            {
                return bIsConnected;
            }
            set
            {                
                // The status icon may be updated from a feeder thread, so the change is marshalled
                // to the UI thread. Image 12 means connected and 13 means offline.
                if (this.InvokeRequired)
                    this.Invoke(new VoidHandler(
                        delegate()
                        {
                            stbConnectionState.ImageIndex = 12 + (value ? 0 : 1);
                            stbConnectionState.ToolTipText = value ? "Connected/Online" : "Work Offline";
                        }));
                else
                {
                    stbConnectionState.ImageIndex = 12 + (value ? 0 : 1);
                    stbConnectionState.ToolTipText = value ? "Connected/Online" : "Work Offline";
                }
                // The backing field is set after the UI update, on the calling thread.
                bIsConnected = value;
            }
        }
        #region log
        public void AddFeederMessage(string mess, EDataFeed edFeeder, FeederMessageType fmType)
        {
            // The unlocked null check skips the lock when there is no log window, and the check is
            // repeated under the lock because the window can be cleared meanwhile.
            if (fLogWindow != null)
                lock (fLogWindowMonitor)
                {
                    if (fLogWindow != null)
                    {
                        // Errors and messages for a visible window are added with the last
                        // argument true. Otherwise the message is added with false, followed by a
                        // separate UpdateMessageItems(true) call.
                        if (fLogWindow.Visible ||
                            (fmType == FeederMessageType.Error))
                            fLogWindow.AddMessage(edFeeder, fmType, mess, true);
                        else
                        {
                            fLogWindow.AddMessage(edFeeder, fmType, mess, false);
                            fLogWindow.UpdateMessageItems(true);
                        }

                        // Any error sets bShowFeedersLog.
                        if (fmType == FeederMessageType.Error)
                            bShowFeedersLog = true;
                    }
                }
        }

        private void ShowFeederLogWindow()
        {
            VoidHandler vh = null;
            // Runs under fLogWindowMonitor; from a non-UI thread the show and bring-to-front run
            // through Invoke.
            lock (fLogWindowMonitor)
                if (fLogWindow != null)
                {
                    if (this.InvokeRequired)
                    {
                        if (vh == null)
                            vh = delegate()
                            {
                                fLogWindow.Show();
                                fLogWindow.BringToFront();
                            };

                        this.Invoke(vh);
                    }
                    else
                    {
                        fLogWindow.Show();
                        fLogWindow.BringToFront();
                    }
                }
        }

        #endregion
        #region menu handlers ----->>>>>

        #region groups
        /// <summary>
        /// Creates a group from the dialog's name and description. With nothing selected it goes
        /// under the root. With a group selected it goes inside that group. With a symbol under a
        /// group selected it becomes a sibling in that group, and in every other case it goes under
        /// the root.
        /// </summary>
        private void GroupNew()
        {
            FrmTickerGroupProperties dlg = new FrmTickerGroupProperties();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                TickerGroup ndRoot = null; NodeCollection nc = null;
                if (this.tvSymbols.SelectedNode == null)
                {
                    ndRoot = this.tgRoot;
                    nc = this.tvSymbols.Nodes;
                }
                else
                {
                    if (tvSymbols.SelectedNode.Tag is TickerGroup)
                    {
                        ndRoot = (TickerGroup)tvSymbols.SelectedNode.Tag;
                        nc = tvSymbols.SelectedNode.Nodes;
                    }
                    else
                        if ((tvSymbols.SelectedNode.Parent != null) && (tvSymbols.SelectedNode.Parent.Tag is TickerGroup))
                        {
                            ndRoot = (TickerGroup)tvSymbols.SelectedNode.Parent.Tag;
                            nc = tvSymbols.SelectedNode.Parent.Nodes;
                        }
                        else
                        {
                            ndRoot = this.tgRoot;
                            nc = this.tvSymbols.Nodes;
                        }
                }
                TickerGroup tgNew = new TickerGroup(); tgNew.Name = dlg.GroupName; tgNew.Description = dlg.GroupDescription;
                ndRoot.Groups.Add(tgNew);
                AddGroupToTree(nc, tgNew);
            }
        }
        /// <summary>
        /// Builds a non-editable group node with image 26 and the description as tooltip, inserts
        /// it in sorted position, and registers it in sdGUID2Node so it can be found by GUID.
        /// </summary>
        private Node AddGroupToTree(NodeCollection ndc, TickerGroup tg)
        {
            Node ndg = new Node(tg.Name);
            ndg.ImageIndex = 26;
            ndg.Tag = tg;
            ndg.Editable = false;
            ndg.Tag = tg;
            ndg.Tooltip = tg.Description;

            AddTGNode(ndc, ndg);

            this.sdGUID2Node[tg.GUID] = ndg;

            return ndg;
        }
        /// <summary>
        /// Keeps groups ahead of symbols and in name order: inserts before the first symbol node or
        /// the first group that sorts after it. Example: in [Alpha, Gamma, IBM], group Beta lands
        /// at index 1.
        /// </summary>
        private void AddTGNode(NodeCollection ndc, Node ndg)
        {
            bool bAdded = false;
            for (int j = 0; j < ndc.Count; j++)
            {
                if (!(ndc[j].Tag is TickerGroup) || (String.Compare(ndc[j].Text, ndg.Text) > 0))
                {
                    ndc.Insert(j, ndg);
                    bAdded = true;
                    break;
                }
            }
            if (!bAdded)
                ndc.Add(ndg);
        }
        /// <summary>
        /// Skips over groups and inserts before the first symbol that sorts after the new one, or
        /// appends at the end. Example: in [group Alpha, IBM, MSFT], symbol INTC lands at index 2.
        /// </summary>
        private void AddTWNode(NodeCollection ndc, Node ndg)
        {
            bool bAdded = false;
            for (int j = 0; j < ndc.Count; j++)
            {
                if (!(ndc[j].Tag is TickerGroup) && (String.Compare(ndc[j].Text, ndg.Text) > 0))
                {
                    ndc.Insert(j, ndg);
                    bAdded = true;
                    break;
                }
            }
            if (!bAdded)
                ndc.Add(ndg);
        }
        #endregion

        #region data export
        private void ExportData(string inFile, string outFile)
		{
			// Both paths travel to _ExportData through the static FrmWaitForm.In, joined with ';',
			// since the worker delegate takes no arguments.
			FrmWaitForm.In = inFile + ";" + outFile;
			new FrmWaitForm(new VoidHandler(_ExportData), "Exporting data to CSV file...").ShowDialog(this);
		}

		/// <summary>
		/// Runs under FrmWaitForm. It loads all bars (limit int.MaxValue) from the data file and
		/// writes them as CSV with a header row.
		/// </summary>
		private void _ExportData()
		{
			List<double> lDTime = new List<double>();
			List<double> lfOpen = new List<double>();
			List<double> lfHigh = new List<double>();
			List<double> lfLow = new List<double>();
			List<double> lfClose = new List<double>();
			List<double> lfVolume = new List<double>();

			string[] ss = ((string)FrmWaitForm.In).Split(';');

			try
			{
				Aux.LoadBars(ss[0], false, null, int.MaxValue, lDTime, lfOpen, lfHigh, lfLow, lfClose, lfVolume);

				// Files whose name starts with "D" are written with dates only, and all others
				// include hours and minutes.
				string dtfmt = Path.GetFileName(ss[0]).StartsWith("D") ? "MM/dd/yyyy" : "MM/dd/yyyy HH:mm";

				using (StreamWriter sw = new StreamWriter(ss[1]))
				{
					sw.WriteLine("DATE,OPEN,HIGH,LOW,CLOSE,VOLUME");
					// Invariant formatting keeps '.' as the decimal separator, so numbers never
					// clash with the comma delimiter. Volume is truncated to an int, e.g. 1500.7
					// becomes 1500.
					for (int j = 0; j < lDTime.Count; j++)
						sw.WriteLine(
							DateTime.FromOADate(lDTime[j]).ToString(dtfmt, DateTimeFormatInfo.InvariantInfo) + "," +
							lfOpen[j].ToString(NumberFormatInfo.InvariantInfo) + "," +
							lfHigh[j].ToString(NumberFormatInfo.InvariantInfo) + "," +
							lfLow[j].ToString(NumberFormatInfo.InvariantInfo) + "," +
							lfClose[j].ToString(NumberFormatInfo.InvariantInfo) + "," +
							((int)lfVolume[j]).ToString(NumberFormatInfo.InvariantInfo));
				}
			}
			catch (Exception e)
			{
				// Any load or write failure is reported in a message box instead of propagating.
				MessageBox.Show(this, "Failed to export data : " + e.Message, "Export data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

        /// <summary>
        /// Adds a tree entry for every wrapper in tCollection.Tickers, tickers and spreads alike,
        /// in collection order.
        /// </summary>
        private void LoadTicks() 
        {
            for (int j = 0; j < tCollection.Tickers.Count; j++)
            {
                BaseWrapper bw = tCollection.Tickers[j];
                AddTickToTree(bw);
            }
        }

        /// <summary>
        /// Depth-first: each subgroup's node is created first, and then its own subgroups are
        /// loaded beneath it.
        /// </summary>
        private void LoadGroups(NodeCollection ndc, TickerGroup tg)
        {
            for (int j = 0; j < tg.Groups.Count; j++)
            {
                Node ndg = AddGroupToTree(ndc, tg.Groups[j]);
                LoadGroups(ndg.Nodes, tg.Groups[j]);
            }
        }
        #endregion
	}
}
