/*
 * Implements the main window's menu, status bar, docking panel, symbol tree and load/close
 * handlers. Open charts are reached through hCharts. hVisibleSymbolCharts, keyed by chart GUID,
 * records whether a chart already has a tab in the tabbed workspace. A chart and its TabPage point
 * at each other through their Tag properties, and later handlers read those links back. Ticker
 * groups form a tree rooted at tgRoot that mirrors the nodes of tvSymbols, so drag and drop edits
 * both together. Calls that may come from other threads are marshalled to the UI thread with
 * Invoke or BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

using System.Threading;

using Melsator.Finance;
using Melsator.Finance.Win;
using Melsator.Finance.Objects;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using TD.SandBar;

using BrareNex.Collections;
using BrareNex.DataFeed;

namespace BrareNex.UI
{
    using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

	public partial class MainForm : System.Windows.Forms.Form
	{
        #region MainMenu:Window

        /// <summary>
        /// Before the Window menu opens, shows the empty placeholder only when no chart is active
        /// and ticks the item whose Tag chart has the active chart's GUID. Items with a null Tag
        /// stay unchecked, and any other Tag is cast to CtrlChart.
        /// </summary>
        private void miWindow_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            CtrlChart c = GetActiveChart();
            miWindowEmpty.Visible = c == null;
            foreach (MenuButtonItem b in miWindow.Items)
            {
                b.Checked = (c != null) && (b.Tag != null) && (((CtrlChart)b.Tag).GUID == c.GUID);
            }
        }

        /// <summary>
        /// The dialog edits the application-wide default chart configuration, and the default is
        /// replaced only on OK, so Cancel leaves it as it was.
        /// </summary>
        private void miWindowDefSettings_Activate(object sender, EventArgs e)
        {
            FrmChartSettings f = new FrmChartSettings(AppConfig.DefaultWcfg, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                AppConfig.DefaultWcfg = f.WCFG;
            }
        }

        /// <summary>
        /// Brings the chart held in a Window menu item's Tag to the front. The hVisibleSymbolCharts
        /// lookup is cast straight to bool, so every chart GUID is expected to have an entry. A
        /// chart that already has a tab is selected in its own leaf; otherwise a new tab is built
        /// and added to the workspace's first leaf.
        /// </summary>
        private void mi_Activate(object sender, EventArgs e)
        {
            // The previously active chart's tab is deselected first, so that only the target tab
            // is left selected.
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                ((TabPage)c.Tag).Selected = false;
            }
            c = (CtrlChart)((MenuButtonItem)sender).Tag;
            if ((bool)hVisibleSymbolCharts[c.GUID])
            {
                // If a leaf is shown prominently and does not hold the target tab, prominence is
                // cleared, since that leaf would otherwise keep covering the target.
                if (tgWorkPlace.ProminentLeaf != null)
                {
                    if (tgWorkPlace.ProminentLeaf.TabPages.IndexOf((TabPage)c.Tag) == -1)
                    {
                        tgWorkPlace.ProminentLeaf = null;
                    }
                }
                tgWorkPlace.ActiveLeaf = tgWorkPlace.LeafForPage((TabPage)c.Tag);
                ((TabPage)c.Tag).Selected = true;
            }
            else
            {
                // New tabs always go into the first entry of the root sequence, which the code
                // expects to be a TabGroupLeaf.
                TabGroupLeaf l = tgWorkPlace.RootSequence[0] as TabGroupLeaf;
                TabPage p = new TabPage(c.ChartControl.Symbol + "(" + DataManagerBinFile.DC2String(c.ChartControl.CurrentDataCycle) + ")", c);
                // The two-way Tag link is set before the page is added, because the rest of this
                // file reads c.Tag as the chart's TabPage.
                p.Tag = c;
                c.Tag = p;
                // From a worker thread the add is marshalled with Invoke, which blocks until it
                // finishes, so the selection below always finds the page in place.
                if (this.InvokeRequired)
                {
                    this.Invoke(new AddTabPageHandler1(this.AddTabPage), new object[] { l.TabPages, p });
                }
                else
                {
                    this.AddTabPage(l.TabPages, p);
                }
                tgWorkPlace.ActiveLeaf = l;
                p.Selected = true;
                tgWorkPlace.RootSequence.Reposition();

                // Marks the chart as tabbed, so the next activation takes the select branch
                // instead of adding a second tab.
                hVisibleSymbolCharts[c.GUID] = true;
            }
        }

        #endregion

        #region MainMenu:File

        private void miFileInstrumentProperties_Activate(object sender, EventArgs e)
        {
            CurrentChartSymbolProperties();
        }

        /// <summary>
        /// The list is refreshed before the modal dialog opens, so it shows the current set of
        /// desktops.
        /// </summary>
        private void miFileDesktopCollection_Activate(object sender, EventArgs e)
        {
            dCollectionUI.UpdateDesktopsList();
            dCollectionUI.ShowDialog(this);
        }
        #endregion

        #region MainMenu:Configuration
        
        /// <summary>
        /// The settings dialog receives AppConfig itself, and its DialogResult is not checked here.
        /// </summary>
        private void miConfigurationAppSettings_Activate(object sender, EventArgs e)
        {
            FrmApplicationSettings fas = new FrmApplicationSettings(AppConfig);
            fas.ShowDialog(this);
        }

        #endregion

        #region The right mouse click on the form (main menu area)

        /// <summary>
        /// A right click over the menu area shows the main menu items as a popup at the click point
        /// only when the main menu is hidden and no chart is active.
        /// </summary>
        private void miPopUpMenu_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            if ((MainMenuVisible == false) && (GetActiveChart() == null))
            {
                PopupMenu p = new PopupMenu();
                p.MenuCommands.AddRange(popMainMenuItems);
                p.TrackPopup(e.Position, false);
            }
        }

        #endregion

		#region Chart go

		/// <summary>
		/// These tree context-menu handlers each forward to a single shared operation.
		/// </summary>
		private void pmcAddNewTicker_Click(object sender, System.EventArgs e)
		{
            SymbolNew();
		}

		private void pmcNewGroup_Click(object sender, System.EventArgs e)
		{
			GroupNew();
		}

		private void pmcLoadTicker_Click(object sender, System.EventArgs e)
		{
			ShowChart();
		}

		private void pmcDeleteTicker_Click(object sender, System.EventArgs e)
		{
			DeleteTicker();
		}

		/// <summary>
		/// Dispatches on the selected node's Tag: a TickerGroup opens group properties and any
		/// other tag is treated as a symbol. With no selection, nothing happens.
		/// </summary>
		private void pmcProperties_Click(object sender, System.EventArgs e)
		{
			if (tvSymbols.SelectedNode != null)
			{
				if (tvSymbols.SelectedNode.Tag is TickerGroup)
				{
					GroupProperties();
				}
				else
				{
					SymbolProperties();
				}
			}
		}

		/// <summary>
		/// Runs for the per-chart commands that tvSymbols_MouseDown builds, each holding its chart
		/// in Tag. It repeats the show-or-add logic of mi_Activate but does not deselect the
		/// current tab or clear a prominent leaf first.
		/// </summary>
		private void pcm_Click(object sender, EventArgs e)
		{
			CtrlChart c = ((CtrlChart)((MenuCommand)sender).Tag);
			if ((bool)hVisibleSymbolCharts[c.GUID] == true)
			{
				((TabPage)c.Tag).Selected = true;
			}
			else
			{
                TabGroupLeaf l = tgWorkPlace.RootSequence[0] as TabGroupLeaf;
				TabPage p = new TabPage(c.ChartControl.Symbol + "(" + DataManagerBinFile.DC2String(c.ChartControl.CurrentDataCycle) + ")", c);
                p.Tag = c;
				c.Tag = p;
                if (this.InvokeRequired)
                {
                    this.Invoke(new AddTabPageHandler1(this.AddTabPage), new object[] { l.TabPages, p });
                }
                else
                {
                    this.AddTabPage(l.TabPages, p);
                }
                tgWorkPlace.ActiveLeaf = l;
                p.Selected = true;
                tgWorkPlace.RootSequence.Reposition();

				hVisibleSymbolCharts[c.GUID] = true;
			}
		}
		#endregion

		#region tgWorkPlace

        /// <summary>
        /// Check marks are re-read from each bar's visibility every time the submenu opens, so they
        /// follow changes made elsewhere.
        /// </summary>
        private void pcmToolBars_PopupStart(MenuCommand item)
        {
            this.pcmToolBarsStandard.Checked = tbStandard.Visible;
            this.pcmToolBarsCompression.Checked = tbCompression.Visible;
            this.pcmToolBarsMainMenu.Checked = mMenu.Visible;
            this.pcmToolBarsStatusBar.Checked = sBar.Visible;
            this.pcmToolBarsDataFeed.Checked = tbConnection.Visible;
            this.pcmToolBarsChartProperties.Checked = tbChartSettings.Visible;
        }

        /// <summary>
        /// The chart submenu is disabled without an active chart, and the two view checks are
        /// refreshed only when one exists.
        /// </summary>
        private void pcmView_PopupStart(MenuCommand item)
        {
            CtrlChart c = GetActiveChart();
            pcmChart.Enabled = (c != null);
            if (c != null) 
            {
                pcmViewCC.Checked = (c.ChartControl.ShowCrossCursor == true);
                pcmViewSW.Checked = (c.ChartControl.ShowStatistic == true);
            }
        }

		/// <summary>
		/// Tab changes and leaf changes both refresh the status information synchronously.
		/// </summary>
		private void tgWorkPlace_PageChanged(TabbedGroups tg, TabPage tp)
		{
			UpdateChartInfo(false);
		}

        private void tgWorkPlace_ActiveLeafChanged(object sender, EventArgs e)
        {
            UpdateChartInfo(false);
        }

        /// <summary>
        /// Answering No cancels the close. On Yes, freeing the chart's memory is queued to a
        /// thread-pool thread with the tab page as its state, so the handler returns without
        /// waiting for it.
        /// </summary>
        private void tgWorkPlace_PageCloseRequest(TabbedGroups tg, TGCloseRequestEventArgs e)
        {
            if (MessageBox.Show(this, "Do you really want to close chart '" + e.TabPage.Title + "'? All unsaved data will be lost.", "Close Chart", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.InvokeChartMemFree), e.TabPage);
        }

        /// <summary>
        /// The status bar scale item's Tag holds the current ChartScale, and an empty scale does
        /// nothing. The scale window is created once and reused on later clicks.
        /// </summary>
        private void sbiCurrentScale_Activate(object sender, EventArgs e)
        {
            ChartScale cs = sbiCurrentScale.Tag as ChartScale;
            if (cs.IsEmpty) return;
            if (csWnd == null)
                csWnd = new FrmChartScale();
            Point p = sBar.PointToScreen(sbiCurrentScale.TextBounds.Location);
            // Places the window 4 px left of the item text, with its bottom edge 2 px above the
            // text top.
            csWnd.Location = new Point(p.X - 4, p.Y - csWnd.Height - 2);
            csWnd.Bars = cs.Bars;
            csWnd.Points = cs.Points;
            CtrlChart c = GetActiveChart();
            // The lock flag is read only when a chart is active.
            if (c != null) csWnd.LockScale = c.ChartControl.LockScale;
            // Changes are applied only on OK, and only if a chart was active when the dialog
            // opened.
            if (csWnd.ShowDialog() == DialogResult.OK && c != null)
            {
                // The selected area is adjusted, or the main area when none is selected.
                FormulaArea f = c.ChartControl.Chart.SelectedArea;
                if (f == null) f = c.ChartControl.Chart.MainArea;
                // A zero bar count is raised to 1 so the division below never divides by zero.
                if (csWnd.Bars == 0) csWnd.Bars = 1;
                // Half the change in Y range needed for the entered points-per-bar ratio at the
                // current bar count. For example, with cs.Bars = 100 and cs.Points = 60, entering
                // 50 bars and 50 points gives (50/50*100 - 60)/2 = 20, so MinY drops by 20, MaxY
                // rises by 20 and the range grows from 60 to 100.
                double n = ((csWnd.Points / csWnd.Bars * cs.Bars) - cs.Points) / 2d;
                c.ChartControl.ResetYAfterXChanged = false;
                f.AxisY.MinY -= n;
                f.AxisY.MaxY += n;
                // Only the main area mirrors its new Y bounds into the chart's MinPrice and
                // MaxPrice.
                if (f.IsMain())
                {
                    c.ChartControl.MinPrice = f.AxisY.MinY;
                    c.ChartControl.MaxPrice = f.AxisY.MaxY;
                }
                c.ChartControl.LockScale = csWnd.LockScale;
                c.ChartControl.NeedRedraw();
            }
        }

        private void sbiFeederConnectionStatus_Activate(object sender, EventArgs e)
        {
            FrmFeedersConnectionState f = new FrmFeedersConnectionState();
            f.ShowDialog(this);
        }

        /// <summary>
        /// Toggles the active chart's scale lock, then refreshes the interface so the status bar
        /// reflects the new state.
        /// </summary>
        private void sbiLockScale_Activate(object sender, EventArgs e)
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                c.ChartControl.LockScale = !c.ChartControl.LockScale;
                UpdateInterface();
            }
        }
		#endregion

        /// <summary>
        /// Keeps the toolbar buttons for the three docked panels in step with the panels'
        /// visibility. Any other content is ignored, and the hidden handler below mirrors this one.
        /// </summary>
        private void dManager_ContentShown(Content c, EventArgs cea)
        {
            if (c == cSymbols)
            {
                btStSymbols.Checked = true;
            }
            else
                if (c == cObjects)
                {
                    btStObjects.Checked = true;
                }
                else
                    if (c == cTools)
                    {
                        btStTools.Checked = true;
                    }
        }

        private void dManager_ContentHidden(Content c, EventArgs cea)
        {
            if (c == cSymbols)
            {
                btStSymbols.Checked = false;
            }
            else
                if (c == cObjects)
                {
                    btStObjects.Checked = false;
                }
                else
                    if (c == cTools)
                    {
                        btStTools.Checked = false;
                    }
        }

		/// <summary>
		/// Startup sequence: loads objects, restores the toolbar layout, rebinds every chart,
		/// closes the preloader, starts the ticker and starts a UI timer.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
            // A non-empty result from background loading is reported to the remote service
            // together with the OS version, using a 60-second timeout. Any failure of that report
            // is swallowed, so startup continues.
            string sRes = ObjectManager.BackgroundLoading(otpObjectTool);
            if (!String.IsNullOrEmpty(sRes))
            {
                BrareNex.com.brarenex.AuthService svc = null;
                try
                {
                    svc = new BrareNex.com.brarenex.AuthService();
                    svc.Timeout = 60 * 1000;
                    svc.PushIssueMessage("[AUTO]", "",
                        "",
                        "",
                        "",
                        "OS: " + System.Environment.OSVersion.VersionString + ":" + System.Environment.OSVersion.Platform.ToString(),
                        "[AUTO]" + sRes,
                        null, null);
                }
                catch (Exception)
                {
                }
            }

            FormulaHelper.CreateObjectRoot();

			// Restores the toolbar layout that the closing handler writes to bars.cfg. A missing
			// or unreadable file is ignored, and the default layout stays in place.
			try
			{
				using (StreamReader s = new StreamReader(Path.Combine(BrareNexGlobalSettings.ConfigPath, "bars.cfg")))
				{
					string str = s.ReadToEnd();
					sandBarManager.SetLayout(str);
				}
			}
			catch {}

			// Every chart is asked to rebind once the object root and layout are in place.
			foreach(CtrlChart c in hCharts.Values)
			{
				c.ChartControl.NeedRebind();
			}

            FrmPreloader.Instance.Close();
            SymbolDataManager.Instance.StartTicker();

            // Ticks every 100 ms. Because this is a Forms timer, timer_Tick runs on the UI thread.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

		/// <summary>
		/// Shutdown sequence: optional confirmation, then saving tickers, groups, layouts, settings
		/// and desktops, and finally deinitialising behind a wait form.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            e.Cancel = false;
            // Confirmation is asked only when the close is not forced and the configuration
            // requests it. Any answer other than Yes cancels the close.
            if ((!ForceClosing) && AppConfig.PEOConfirmOnExit)
            {
                if (MessageBox.Show(this, "Do you really want to exit?", "Close application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // fLogWindow is cleared while fLogWindowMonitor is held, so code that locks the same
            // monitor sees either the window or null.
            object bw;
            System.Threading.Monitor.Enter(bw = fLogWindowMonitor);
            try
            {
                fLogWindow = null;
            }
            finally
            {
                System.Threading.Monitor.Exit(bw);
            }
 
            tCollection.Save(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Tickers.xml"));
            ObjectManager.SaveProfile();

            // OpenOrCreate followed by SetLength(0) empties an existing Groups.xml, so a shorter
            // document leaves none of the old bytes behind. Any error while saving groups is
            // swallowed.
            try
			{
                XmlSerializer serializer = new XmlSerializer(typeof(TickerGroup));
                FileStream fs = new FileStream(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Groups.xml"), FileMode.OpenOrCreate, FileAccess.ReadWrite);
                fs.SetLength(0);
                try
                {
                    serializer.Serialize(fs, tgRoot);
                }
                finally
                {
                    fs.Close();
                }
            }
			catch {}

            // On a forced close, the check for saving the desktop is skipped.
            if (!ForceClosing)
            {
                CheckNeedSaveDesktop();
            }

            try
			{
                // When a stored layout exists in sSandBarLayout, that layout is written instead of
                // the current one and then applied back to the manager.
                using (StreamWriter s = new StreamWriter(Path.Combine(BrareNexGlobalSettings.ConfigPath, "bars.cfg")))
				{
					string str = String.IsNullOrEmpty(sSandBarLayout) ? sandBarManager.GetLayout(true) : sSandBarLayout;
					s.WriteLine(str);
					if (!String.IsNullOrEmpty(sSandBarLayout))
					{
						sandBarManager.SetLayout(sSandBarLayout);
					}
				}
			}
			catch {}

			AppConfig.Save();

            try
			{
				// When a stored layout exists, the status bar visibility is reset from
				// bFullScreenStatus before the docking layout is written.
				if (!String.IsNullOrEmpty(sSandBarLayout))
				{
					sBar.Visible = bFullScreenStatus;
				}
                dManager.SaveConfigToFile(Path.Combine(BrareNexGlobalSettings.ConfigPath, "dmconfig.xml"));
			}
            catch (Exception ex)
			{
                string s = ex.Message;
			}
            // The current desktop is remembered only when both the load-on-startup and
            // load-previous options are on.
            if (AppConfig.LoadDesktopOnStartUP && AppConfig.LoadDesktopPrevious)
            {
                dCollection.SetLastDesktop(sDesktopName);
            }
            ctCollection.Save();
            dCollection.Save();

            // The global exception handlers are detached before teardown begins.
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            Application.ThreadException -= Application_ThreadException;

            // DeinitializeInstance runs behind a modal wait form, and this handler returns only
            // after that form closes.
            FrmWaitForm f = new FrmWaitForm(DeinitializeInstance, "Shutting down BrareNex...");
            f.ShowDialog(this);
		}

		private void ChartControl_AfterApplySkin(object sender, EventArgs e)
		{
			UpdateInterface();
		}
        
        /// <summary>
        /// The interface is refreshed only when the cycle actually changed.
        /// </summary>
        private void ChartControl_AfterCycleChange(object sender, DataCycleChangedEventArgs e)
        {
            if (e.Changed)
            {
                UpdateInterface();
            }
            return;
        }

        /// <summary>
        /// Retitles the chart's tab and its Window menu item after a data cycle change.
        /// </summary>
        private void cf_OnDataCycleChanged(CtrlChart cf, DataCycle dc)
        {
            #region Update Windows menu and Titles
            string s;
            // Only charts with an hVisibleSymbolCharts entry get a tab title. Ampersands are
            // doubled so they display literally, so "A&B" becomes "A&&B". If the title is already
            // equal, the method returns and leaves the menu item unchanged.
            if (hVisibleSymbolCharts.ContainsKey(cf.GUID))
            {
                s = cf.DFM.BaseObject.TickerNameTag.Replace("&", "&&") +
                    "(" + DataManagerBinFile.DC2String(dc) + ")";
                if (((TabPage)cf.Tag).Title == s)
                {
                    return;
                }
                ((TabPage)cf.Tag).Title = s;
            }
            // The last menu item is skipped. The matching item's text uses
            // CurrentDataCycle.ToString() rather than DC2String. Invoke is synchronous, so the
            // captured i still points at the matching item when the delegate runs.
            for (int i = 0; i < miWindow.Items.Count - 1 /*manualy added*/; i++)
            {
                if (((CtrlChart)miWindow.Items[i].Tag).GUID == cf.GUID)
                {
                    string sTmpText = ((CtrlChart)miWindow.Items[i].Tag).ChartControl.Symbol + "(" +
                            ((CtrlChart)miWindow.Items[i].Tag).ChartControl.CurrentDataCycle.ToString() + ")";
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new VoidHandler(delegate()
                        {
                            miWindow.Items[i].Text = sTmpText;
                        }));
                    }
                    else
                    {
                        miWindow.Items[i].Text = sTmpText;
                    }
                    return;
                }
            }
            #endregion
        }

        #region ToolBox

        /// <summary>
        /// A drop on empty tree space moves the node to the root. A group leaves its parent's
        /// Groups list and joins tgRoot, while a symbol gets an empty Group, which marks the root
        /// level. The drag-over check admits only nodes that have a parent.
        /// </summary>
        private void tvSymbols_ClientDragDrop(object sender, DragEventArgs e)
        {
            Node m = (Node)e.Data.GetData("Crownwood.DotNetMagic.Controls.Node");
            if (m.Tag is TickerGroup)
            {
                ((TickerGroup)m.Parent.Tag).Groups.Remove((TickerGroup)m.Tag);
                m.Remove();
                tgRoot.Groups.Add((TickerGroup)m.Tag);
                AddTGNode(tvSymbols.Nodes, m);
            }
            else
            {
                m.Remove();
                ((BaseWrapper)m.Tag).Group = "";
                AddTWNode(tvSymbols.Nodes, m);
            }
        }

        /// <summary>
        /// A drop on empty space is allowed only for nodes that already have a parent; dropping a
        /// root node there would change nothing.
        /// </summary>
        private void tvSymbols_ClientDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Crownwood.DotNetMagic.Controls.Node"))
            {
                Node n = (Node)e.Data.GetData("Crownwood.DotNetMagic.Controls.Node");
                if (n.Parent != null)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Decides whether node m may be dropped on node n. A group may go only onto a group that
        /// is not its own descendant, because HasChild searches recursively and so blocks loops
        /// such as A inside B inside A. A symbol may go onto a group. A symbol may also go onto
        /// another symbol, but only one in a different group, because moving it within its own
        /// group would change nothing. A symbol may not go onto a node whose parent is a ticker.
        /// </summary>
        private void tvSymbols_NodeDragOver(TreeControl tc, Node n, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Crownwood.DotNetMagic.Controls.Node"))
            {
                Node m = (Node)e.Data.GetData("Crownwood.DotNetMagic.Controls.Node");
                if (n != m)
                {
                    if (m.Tag is TickerGroup)
                    {
                        if (n.Tag is TickerGroup)
                        {
                            // avoid closed 'groups in groups' loop
                            if (((TickerGroup)m.Tag).HasChild((TickerGroup)n.Tag, true))
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.Move;
                            }
                        }
                        else
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                    else
                    {
                        if ((n.Parent != null) && (n.Parent.Tag is TickerWrapper))
                        {
                            e.Effect = DragDropEffects.None;
                        }
                        else
                        {
                            if (n.Tag is TickerGroup)
                            {
                                e.Effect = DragDropEffects.Move;
                            }
                            else
                            {
                                // A null parent stands for the root group, tgRoot.
                                TickerGroup tg1 = (n.Parent == null) ? tgRoot : (TickerGroup)n.Parent.Tag;
                                TickerGroup tg2 = (m.Parent == null) ? tgRoot : (TickerGroup)m.Parent.Tag;
                                if (tg1.GUID != tg2.GUID)
                                {
                                    e.Effect = DragDropEffects.Move;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                            }
                        }
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// A dropped group joins the target group, or the target's parent group when the target is
        /// a symbol. A root-level symbol target gives a null tnn, and then nothing moves. The old
        /// parent's Groups list is updated before the node is moved.
        /// </summary>
        private void tvSymbols_NodeDragDrop(TreeControl tc, Node n, DragEventArgs e)
        {
            Node m = (Node)e.Data.GetData("Crownwood.DotNetMagic.Controls.Node");
            Node tnn = null;

            if (m.Tag is TickerGroup)
            {
                if (n.Tag is TickerGroup)
                {
                    tnn = n;
                }
                else
                {
                    tnn = n.Parent;
                }
                if (tnn != null)
                {
                    TickerGroup tgg = (m.Parent == null) ? tgRoot : (TickerGroup)m.Parent.Tag;
                    tgg.Groups.Remove((TickerGroup)m.Tag);
                    m.Remove();
                    ((TickerGroup)tnn.Tag).Groups.Add((TickerGroup)m.Tag);
                    AddTGNode(tnn.Nodes, m);
                }
            }
            else
            {
                // A dropped symbol takes the GUID of its receiving group, or an empty Group at the
                // root, and its node is re-added under that group.
                m.Remove();
                if (n.Tag is TickerGroup)
                {
                    ((BaseWrapper)m.Tag).Group = ((TickerGroup)n.Tag).GUID;
                    AddTWNode(n.Nodes, m);
                }
                else
                {
                    if (n.Parent != null)
                    {
                        ((BaseWrapper)m.Tag).Group = ((TickerGroup)n.Parent.Tag).GUID;
                        AddTWNode(n.Parent.Nodes, m);
                    }
                    else
                    {
                        ((BaseWrapper)m.Tag).Group = "";
                        AddTWNode(tvSymbols.Nodes, m);
                    }
                }
            }
        }

        /// <summary>
        /// Only nodes at the root or directly inside a group can be dragged; nodes under any other
        /// parent cancel the drag.
        /// </summary>
        private void tvSymbols_NodeDrag(TreeControl tc, StartDragEventArgs e)
        {
            if ((e.Node.Parent == null) || (e.Node.Parent.Tag is TickerGroup))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void tvSymbols_MouseDown(object sender, MouseEventArgs e)
        {

            // On a right click the context menu is rebuilt. For a selected ticker, one command is
            // added for each open chart whose symbol equals the ticker's name tag, and each
            // command is wired to pcm_Click with the chart in its Tag.
            if (e.Button == MouseButtons.Right)
            {
                pmcCharts.MenuCommands.Clear();
                if (tvSymbols.SelectedNode != null)
                {
                    if (tvSymbols.SelectedNode.Tag is TickerWrapper)
                    {
                        TickerWrapper tw = (TickerWrapper)tvSymbols.SelectedNode.Tag;
                        string tws = tw.TickerNameTag;
                        MenuCommand m;
                        // iterate all charts and add charts mapped ithe symbol
                        foreach (CtrlChart c in hCharts.Values)
                        {
                            if (tws == c.ChartControl.Symbol)
                            {
                                m = new MenuCommand();
                                m.Text = tws + "(" + c.ChartControl.CurrentDataCycle.ToString() + ")";
                                m.Tag = c;
                                m.Click += new System.EventHandler(this.pcm_Click);
                                pmcCharts.MenuCommands.Add(m);
                            }
                        }
                        pmcNewGroup.Visible = (tvSymbols.SelectedNode.Parent == null) || (tvSymbols.SelectedNode.Parent.Tag is TickerGroup);
                        pmcImportCSVData.Visible = true;
                        pmcExportCSVData.Visible = true;
                        pmcLoadTicker.Visible = true;
                        pmcCharts.Visible = true;
                        pmcEditHistory.Visible = true;
                        pmcSeparator0.Visible = true;
                        pmcSeparator1.Visible = true;
                    }
                    // A group hides the symbol-only entries. For tags that are neither tickers nor
                    // groups, the visibility from the previous popup is kept.
                    if (tvSymbols.SelectedNode.Tag is TickerGroup)
                    {
                        pmcNewGroup.Visible = true;
                        pmcImportCSVData.Visible = false;
                        pmcExportCSVData.Visible = false;
                        pmcLoadTicker.Visible = false;
                        pmcCharts.Visible = false;
                        pmcEditHistory.Visible = false;
                        pmcSeparator0.Visible = false;
                        pmcSeparator1.Visible = false;
                    }
                }
                // The charts submenu is disabled when it is empty, and data import is enabled only
                // for nested nodes.
                pmcCharts.Enabled = (pmcCharts.MenuCommands.Count > 0);
                pmcImportData.Enabled = (tvSymbols.SelectedNode != null) && (tvSymbols.SelectedNode.Parent != null);
                pmcMainMenu.Visible = !MainMenuVisible;
                pmcMainMenuSeparator.Visible = !MainMenuVisible;
                // While the main menu is hidden, its items are offered as a submenu of this popup
                // instead.
                if (!MainMenuVisible)
                {
                    pmcMainMenu.MenuCommands.Clear();
                    pmcMainMenu.MenuCommands.AddRange(popMainMenuItems);
                }
                pop_menu.TrackPopup(tvSymbols.PointToScreen(new Point(e.X, e.Y)), false);
            }
        }

        /// <summary>
        /// Double-clicking a group expands or collapses it; double-clicking any other node opens
        /// its chart.
        /// </summary>
        private void tvSymbols_DoubleClick(object sender, EventArgs e)
        {
            if (tvSymbols.SelectedNode != null)
            {
                if (tvSymbols.SelectedNode.Tag is TickerGroup)
                {
                    if (tvSymbols.SelectedNode.Expanded)
                    {
                        tvSymbols.SelectedNode.Collapse();
                    }
                    else
                    {
                        tvSymbols.SelectedNode.Expand();
                    }
                }
                else
                {
                    ShowChart();
                }
            }
        }

        /// <summary>
        /// Delete removes the selection, and the key is marked handled only when something was
        /// selected.
        /// </summary>
        private void tvSymbols_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (tvSymbols.SelectedNode != null)
                {
                    DeleteTicker();
                    e.Handled = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Does nothing in silent mode. From another thread, bAsync selects BeginInvoke, which
        /// returns at once, over Invoke, which waits for the refresh.
        /// </summary>
        public void UpdateChartInfo(bool bAsync)
        {
            if (!SymbolDataManager.Instance.bSilentMode)
            {
                if (this.InvokeRequired)
                {
                    if (bAsync)
                    {
                        this.BeginInvoke(new VoidHandler(delegate()
                        {
                            _UpdateChartInfo();
                        }));
                    }
                    else
                    {
                        this.Invoke(new VoidHandler(delegate()
                        {
                            _UpdateChartInfo();
                        }));
                    }
                }
                else
                {
                    _UpdateChartInfo();
                }
            }
        }
        /// <summary>
        /// With an active chart, its GUID, feeders, messages and scale are pushed to the status
        /// bar, and a DF_None feeder is shown as "N/A". Without one, the GUID is cleared, every
        /// text is set to "N/A" and the scale to -1, -1. The interface is refreshed in both cases.
        /// </summary>
        public void _UpdateChartInfo()
        {
            CtrlChart c = GetActiveChart();
            if (c != null)
            {
                sCurrentChartGUID = c.GUID;
                SetCurrentFeederRT(sCurrentChartGUID, (c.CurrentRTDataFeed == BrareNex.DataFeed.EDataFeed.DF_None ? "N/A" : c.CurrentRTDataFeed.ToString()));
                SetCurrentFeederH(sCurrentChartGUID, (c.CurrentHDataFeed == BrareNex.DataFeed.EDataFeed.DF_None ? "N/A" : c.CurrentHDataFeed.ToString()));
                SetCurrentHMessage(sCurrentChartGUID, c.HMessage);
                SetCurrentRTMessage(sCurrentChartGUID, c.RTMessage);
                SetCurrentScale(sCurrentChartGUID, c.ChartRange, c.ChartBars);
            }
            else
            {
                sCurrentChartGUID = "";
                SetCurrentFeederRT("", "N/A");
                SetCurrentFeederH("", "N/A");
                SetCurrentHMessage("", "N/A");
                SetCurrentRTMessage("", "N/A");
                SetCurrentScale(sCurrentChartGUID, -1, -1);
            }
            UpdateInterface();
        }

        /// <summary>
        /// Several charts can share a base object ID, so each match refreshes its parameters and
        /// number format. With bReload, the bars are reloaded with the chart's current cycle base
        /// and repeat; otherwise the chart only rebinds.
        /// </summary>
        public void UpdateTickerCharts(int ID, bool bReload)
        {
            foreach (CtrlChart cf in hCharts.Values)
            {
                if (cf.DFM.BaseObject.ID == ID)
                {
                    cf.DFM.UpdateParams();
                    cf.ApplyChartNumbersFormat();
                    if (bReload)
                    {
                        cf.UpdateBars(cf.DFM.DC.CycleBase, cf.DFM.DC.Repeat, true);
                    }
                    else
                    {
                        cf.ChartControl.NeedRebind();
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds the tickers tree on the UI thread. When called from another thread, Invoke
        /// blocks until the rebuild finishes.
        /// </summary>
        public void UpdateTickersTree()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VoidHandler(this._UpdateTickersTree));
                return;
            }
            _UpdateTickersTree();
        }
    }
}
