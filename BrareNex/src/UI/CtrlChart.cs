/*
 * Hosts one chart for either a single ticker or a two-symbol spread. It connects a chart control
 * to a data feed manager (DFM), an object manager and any number of attached escort charts. Data
 * manager events mostly just set flags or queue requests. A 500 ms Windows Forms timer
 * (tRebind_Tick) then acts on them on the UI thread: it updates state icons, watermarks, progress
 * and error buttons, opens or closes escort charts, and performs at most one rebind of each kind
 * per tick. Settings arrive through LoadConfig and LoadTemplate, and UpdateBars changes the data
 * cycle. SetDataManager supplies DFM, and DetachEvents is the teardown that ends the instance's
 * use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Runtime;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Melsator.Finance;
using Melsator.Finance.Win;
using Crownwood.DotNetMagic.Menus;
using Melsator.Finance.FormulaChart;
using Melsator.Finance.Objects;
using BrareNex.DataFeed;
using BrareNex.Collections;
using BrareNex.UI.Common;
using MenuCommand = Crownwood.DotNetMagic.Menus.MenuCommand;

namespace BrareNex.UI
{
    /// <summary>
    /// Implements IChart as a UserControl. The hosting tab page is expected in Tag, because the
    /// Page property casts Tag to a TabPage when the timer sets the tab icon.
    /// </summary>
    public class CtrlChart : UserControl, IChart
    {
        /// <summary>
        /// Set by LoadConfig to the new HistoryBaseline value when the baseline changes.
        /// ChartControl_AfterBindChart consumes it once: it resets and rescales the chart after the
        /// next bind, then clears the flag.
        /// </summary>
        private bool bResetChart;
        /// <summary>
        /// Set by UpdateBars when the cycle base or repeat differs from DFM.DC. The next Paint
        /// calls MoveChartXBars(0) once and clears it.
        /// </summary>
        private bool bMove0Bars;
        /// <summary>
        /// Request flag written by LoaderUpdateVisible. The timer applies
        /// bInvokeLoaderUpdateVisibleShow to the size tool control and then clears the flag, so
        /// callers only write two bools and never touch controls.
        /// </summary>
        private bool bInvokeLoaderUpdateVisible;
        private bool bInvokeLoaderUpdateVisibleShow;
        public bool AllDataLoaded;
        /// <summary>
        /// Set by history and tick events from the data manager. The timer turns it into a single
        /// NeedRebind per tick, so a burst of updates costs one rebind.
        /// </summary>
        private bool m_bRebind;
        /// <summary>
        /// Same idea as m_bRebind, but for ticks that change only the last bar. The timer passes
        /// true as the extra NeedRebind argument for this case.
        /// </summary>
        private bool m_bRebindLB;
        /// <summary>
        /// Symbol passed to the constructor; LoadConfig copies it into ChartControl.Symbol.
        /// </summary>
        public string TickerName;
        /// <summary>
        /// Backing delegate for OnDataCycleChanged, raised from ChartControl_AfterCycleChange.
        /// </summary>
        private DataCycleChanged _dataCycleChanged;
        /// <summary>
        /// Backing delegate for SelectedAreaChanged, raised from ChartControl_SelectedAreaChanged.
        /// </summary>
        private OnSelectedAreaChanged _selectedAreaChanged;
        /// <summary>
        /// Object manager built in the constructor from ChartControl and three members of the main
        /// form. DetachEvents finalizes it and sets it to null, so members that use om must not run
        /// after teardown.
        /// </summary>
        private ObjectManager om;
        /// <summary>
        /// Context menu built in the constructor and shown by ChartControl_MouseDown on right
        /// click. The chart's own context menu is set to null, so right clicks only reach this
        /// menu.
        /// </summary>
        private readonly Crownwood.DotNetMagic.Menus.PopupMenu pop_menu = new Crownwood.DotNetMagic.Menus.PopupMenu();
        /// <summary>
        /// Per-instance identifier. It keys this chart's entries in the main form's message and
        /// scale displays and prefixes ObjectName.
        /// </summary>
        private readonly string sGUID = Guid.NewGuid().ToString();

        /// <summary>
        /// Builds the control for sTicker. The designer components come first; then the object
        /// manager, which needs ChartControl; then the key filter, default overlays, the 500 ms
        /// timer and the popup menu. No data manager exists yet: SetDataManager attaches one later.
        /// </summary>
        public CtrlChart(string sTicker)
        {
            TickerName = sTicker;
            // Must run before anything below, because ChartControl, tRebind and the size tool are
            // created inside it.
            InitializeComponent();

            om = new ObjectManager(ChartControl, MainForm.Instance.PG, MainForm.Instance.otpObjectTool,
                 MainForm.Instance.ObjectTree);

            // Registers the chart control with the key message filter; DetachEvents removes the
            // filter again.
            KeyMessageFilter.AddMessageFilter(ChartControl);
            ChartControl.Chart.BitmapCache = true;
            // Default overlays as a semicolon-separated list, added to every new chart.
            ChartControl.Chart.AddOverlays("Extend.BB;NATIVE.MA(3);NATIVE.MA(50);NATIVE.MA(200)");
            // Timer period in milliseconds. Each tick runs tRebind_Tick, so this value bounds how
            // late rebinds, icons and watermarks appear.
            tRebind.Interval = 500;
            tRebind.Start();
            StatisticControl s = new StatisticControl();

            //------------------------------PopupMenu------------------------------

            pmcAddNewArea = new MenuCommand();
            // Menu items are added in display order; a MenuCommand with text "-" is a separator.
            pmcAddNewArea.Text = "Add Area";
            pmcAddNewArea.Click += pmcAddNewArea_Click;
            pop_menu.MenuCommands.Add(pmcAddNewArea);

            // The Apply Template submenu is rebuilt every time the popup opens, so templates saved
            // since the last popup appear.
            pop_menu.TrackingPopup += new EventHandler(pop_menu_TrackingPopup);

            pmcCloseFormula = new MenuCommand();
            pmcCloseFormula.Text = "Close Selected Area";
            pmcCloseFormula.Click += pmcCloseFormula_Click;
            pop_menu.MenuCommands.Add(pmcCloseFormula);
            pop_menu.MenuCommands.Add(new MenuCommand("-"));

            pmcEditFormula = new MenuCommand();
            pmcEditFormula.Text = "Add Study/Edit Parameters";
            pmcEditFormula.Click += pmcEditFormula_Click;
            pop_menu.MenuCommands.Add(pmcEditFormula);

            pmcEditFormulaSrc = new MenuCommand();
            pmcEditFormulaSrc.Text = "Edit Formula Source Code";
            pmcEditFormulaSrc.Click += pmcEditFormulaSrc_Click;
            pop_menu.MenuCommands.Add(pmcEditFormulaSrc);

            pmcAddNewFormula = new MenuCommand();
            pmcAddNewFormula.Text = "Formula Editor";
            pmcAddNewFormula.Click += pmcAddNewFormula_Click;
            pop_menu.MenuCommands.Add(pmcAddNewFormula);

            pop_menu.MenuCommands.Add(new MenuCommand("-"));

            pmcCrossCursor = new MenuCommand();
            pmcCrossCursor.Text = "Show Cross Cursor";
            pmcCrossCursor.Click += pmcCrossCursor_Click;
            pop_menu.MenuCommands.Add(pmcCrossCursor);

            pmcShowStatistics = new MenuCommand();
            pmcShowStatistics.Text = "Show Statistic";
            pmcShowStatistics.Click += pmcShowStatistics_Click;
            pop_menu.MenuCommands.Add(pmcShowStatistics);
            pop_menu.MenuCommands.Add(new MenuCommand("-"));

            // Parent entry for the template commands; it has no click handler of its own.
            pmcTemplates = new MenuCommand();
            pmcTemplates.Text = "Templates";
            pop_menu.MenuCommands.Add(pmcTemplates);

            pmcNewTemplate = new MenuCommand();
            pmcNewTemplate.Text = "Save As Template";
            pmcTemplates.MenuCommands.Add(pmcNewTemplate);
            pmcNewTemplate.Click += pmcNewTemplate_Click;

            // Apply Template gets no handler; pop_menu_TrackingPopup fills its children, one per
            // template.
            pmcApplyTemplate = new MenuCommand();
            pmcApplyTemplate.Text = "Apply Template";
            pmcTemplates.MenuCommands.Add(pmcApplyTemplate);
            pmcTemplates.MenuCommands.Add(new MenuCommand("-"));

            pmcManageTemplates = new MenuCommand();
            pmcManageTemplates.Text = "Manage Templates";
            pmcTemplates.MenuCommands.Add(pmcManageTemplates);
            pmcManageTemplates.Click += pmcManageTemplates_Click;

            pop_menu.MenuCommands.Add(new MenuCommand("-"));

            pmcProperties = new MenuCommand();
            pmcProperties.Text = "Properties";
            pmcProperties.Click += pmcProperties_Click;
            pop_menu.MenuCommands.Add(pmcProperties);

            // Kept in a field so ChartControl_MouseDown can hide it together with Study
            // Properties.
            pmcOPropertiesSeparator = new MenuCommand("-");
            pop_menu.MenuCommands.Add(pmcOPropertiesSeparator);

            pmcOProperties = new MenuCommand();
            pmcOProperties.Text = "Study Properties";
            pmcOProperties.Click += pmcOProperties_Click;
            pop_menu.MenuCommands.Add(pmcOProperties);

            // The Main Menu entry and its separator are shown only while the main form's menu is
            // hidden. Their items are copied in at right-click time.
            pmcMainMenuSeparator = new MenuCommand("-");
            pop_menu.MenuCommands.Add(pmcMainMenuSeparator);

            pmcMainMenu = new MenuCommand();
            pmcMainMenu.Text = "Main Menu";
            pop_menu.MenuCommands.Add(pmcMainMenu);

            // These chart events are hooked here; the others are hooked in InitializeComponent.
            ChartControl.MouseDown += ChartControl_MouseDown;
            ChartControl.ViewChanged += ChartControl_ViewChanged;
            ChartControl.ManualRescale += ChartControl_ManualRescale;
            ChartControl.OnStatisticsVisibleChanged += ChartControl_OnStatisticsVisibleChanged;
            ChartControl.AreaClosed += ChartControl_AreaClosed;

            // Together with NativeContextMenu = false, this leaves ChartControl_MouseDown's popup
            // as the only context menu.
            ChartControl.ContextMenu = null;
        }

        /// <summary>
        /// Clears Apply Template and refills it from MainForm.Instance.ChartTemplates each time the
        /// popup opens, so entries never pile up. With zero templates it shows a single disabled
        /// "(none)" item and returns. Otherwise each entry stores its WinChartConfig in Tag, where
        /// miApplyChartTemplate_Click reads it back.
        /// </summary>
        private void pop_menu_TrackingPopup(object sender, EventArgs e)
        {
            pmcApplyTemplate.MenuCommands.Clear();

            if (MainForm.Instance.ChartTemplates.Collection.Count == 0)
            {
                MenuCommand mc = new MenuCommand("(none)");
                mc.Enabled = false;
                pmcApplyTemplate.MenuCommands.Add(mc);
                return;
            }

            for (int i = 0; i < MainForm.Instance.ChartTemplates.Collection.Count; i++)
            {
                WinChartConfig wcfg = MainForm.Instance.ChartTemplates.Collection[i];
                MenuCommand mc = new MenuCommand(wcfg.TemplateName);
                mc.Tag = wcfg;
                mc.Click += miApplyChartTemplate_Click;
                pmcApplyTemplate.MenuCommands.Add(mc);
            }
        }

        /// <summary>
        /// Casts the sender back to a MenuCommand and applies the WinChartConfig stored in its Tag
        /// through the main form. It is static because it uses nothing from this instance.
        /// </summary>
        private static void miApplyChartTemplate_Click(object sender, EventArgs e)
        {
            MainForm.Instance.ApplyChartTemplate((WinChartConfig)((MenuCommand)sender).Tag);
        }

        /// <summary>
        /// Hands template management to the main form.
        /// </summary>
        private static void pmcManageTemplates_Click(object sender, EventArgs e)
        {
            MainForm.Instance.ManageChartTemplates();
        }

        /// <summary>
        /// Asks the main form to build a template from the current chart.
        /// </summary>
        private static void pmcNewTemplate_Click(object sender, EventArgs e)
        {
            MainForm.Instance.BuildChartTemplate();
        }

        /// <summary>
        /// Last DefaultFormulas string seen by the timer. An empty string means nothing has been
        /// captured yet, so the first tick only records the value.
        /// </summary>
        private String sLastDefaultFormulas = "";
        /// <summary>
        /// Static, so it is shared by every chart instance. When false, every chart's timer skips
        /// the DefaultFormulas comparison and escort chart cleanup.
        /// </summary>
        public static bool CheckAreasChanged = true;

        /// <summary>
        /// Runs when an area closes. If the data manager has an issue message, it is cleared when
        /// it starts with "NO" (case-insensitive) and ends with "opened chart found!". A rebind is
        /// then requested whether or not the message was cleared. With a null or empty message
        /// nothing happens.
        /// </summary>
        private void ChartControl_AreaClosed(FormulaArea fa)
        {
            if (!String.IsNullOrEmpty(DFM.IssueMessage))
            {
                if (DFM.IssueMessage.ToUpper().StartsWith("NO") &&
                    DFM.IssueMessage.ToLower().EndsWith("opened chart found!"))
                {
                    DFM.IssueMessage = null;
                }
                ChartControl.NeedRebind();
            }
        }

        /// <summary>
        /// Signature for listeners told about a real data cycle change on this chart.
        /// </summary>
        public delegate void DataCycleChanged(CtrlChart cf, DataCycle dc);

        /// <summary>
        /// Signature for listeners told that the selected area on this chart changed.
        /// </summary>
        public delegate void OnSelectedAreaChanged(CtrlChart c);

        /// <summary>
        /// Explicit accessors over _dataCycleChanged. Subscribers are called only when
        /// AfterCycleChange reports e.Changed.
        /// </summary>
        public event DataCycleChanged OnDataCycleChanged
        {
            add { _dataCycleChanged += value; }
            remove { _dataCycleChanged -= value; }
        }

        /// <summary>
        /// Explicit accessors over _selectedAreaChanged.
        /// </summary>
        public event OnSelectedAreaChanged SelectedAreaChanged
        {
            add { _selectedAreaChanged += value; }
            remove { _selectedAreaChanged -= value; }
        }

        /// <summary>
        /// Read-only access to the per-instance identifier.
        /// </summary>
        public string GUID
        {
            get { return sGUID; }
        }

        /// <summary>
        /// Forwarded to the chart control. Escort charts reach this method through
        /// ecf_OnNeedRebind.
        /// </summary>
        public virtual void NeedRebind()
        {
            ChartControl.NeedRebind();
        }

        /// <summary>
        /// Forwarded to the chart control. Escort charts reach this method through
        /// ecf_OnNeedRefresh.
        /// </summary>
        public virtual void NeedRefresh()
        {
            ChartControl.NeedRefresh();
        }

        /// <summary>
        /// Tears the chart down. It stops the timer first so no tick runs mid-teardown, then stops
        /// history retrieval, finalizes om and detaches the data manager. Escort charts are closed
        /// next, then menu, feed and chart handlers are removed. Last, it clears the child
        /// controls, disposes the size tool and chart control, and sets them to null. After this
        /// call, members that touch ChartControl, om or _stSizeToolControl would throw, so nothing
        /// else should be called on the instance.
        /// </summary>
        public void DetachEvents()
        {
            // The timer is stopped and unhooked before anything it reads is released.
            tRebind.Stop();
            tRebind.Tick -= tRebind_Tick;
            DFM.StopRetrievingHistory();

            om.FinalizeOM();
            om = null;
            DFM.DetachEvents();
            // Escort charts are closed while DFM and ChartControl still exist, since
            // CloseEscortChart detaches each one and removes it from Controls.
            CloseAllEscortCharts();

            // Removing a freshly created delegate works because delegate removal matches on target
            // and method, not on instance.
            pmcProperties.Click -= new EventHandler(pmcProperties_Click);
            pmcShowStatistics.Click -= new EventHandler(pmcShowStatistics_Click);
            pmcCrossCursor.Click -= new EventHandler(pmcCrossCursor_Click);
            pmcEditFormulaSrc.Click -= new EventHandler(pmcEditFormulaSrc_Click);
            pmcEditFormula.Click -= new EventHandler(pmcEditFormula_Click);
            pmcCloseFormula.Click -= new EventHandler(pmcCloseFormula_Click);
            pmcAddNewArea.Click -= new EventHandler(pmcAddNewArea_Click);
            pmcNewTemplate.Click -= new EventHandler(pmcNewTemplate_Click);
            pmcManageTemplates.Click -= new EventHandler(pmcManageTemplates_Click);

            DFM.OnDataFeedMessage -= IQM_OnDataFeedMessage;
            DFM.OnDataFeedDataCycle -= IQM_OnDataFeedDataCycle;
            DFM.OnDaysSaved -= IQ_OnDataSaved;
            DFM.OnDataLoaded -= IQM_OnDataLoaded;
            DFM.OnMinutesSaved -= IQ_OnDataSaved;
            DFM.OnTicksSaved -= IQ_OnDataSaved;
            DFM.OnMinuteHistoryLoaded -= IQ_OnMinuteHistoryLoaded;
            DFM.OnIntermediateHistoryLoad -= IQ_OnIntermediateHistoryLoad;
            DFM.OnTick -= IQ_OnTick;
            ChartControl.Paint -= ChartControl_Paint;
            ChartControl.BeforeCycleChange -= ChartControl_BeforeCycleChange;
            ChartControl.AfterCycleChange -= ChartControl_AfterCycleChange;
            ChartControl.BeforeZoomChanged -= ChartControl_BeforeZoomChanged;
            ChartControl.AfterBindData -= ChartControl_AfterBindData;
            ChartControl.AfterBindChart -= ChartControl_AfterBindChart;
            ChartControl.MouseDown -= ChartControl_MouseDown;
            ChartControl.ViewChanged -= ChartControl_ViewChanged;
            ChartControl.ManualRescale -= ChartControl_ManualRescale;
            ChartControl.OnStatisticsVisibleChanged -= ChartControl_OnStatisticsVisibleChanged;

            // Removes the key message filter that the constructor registered.
            Melsator.Finance.Win.KeyMessageFilter.RemoveMessageFilter();

            // Children are removed first, and the size tool is unbound from the chart control
            // before either is disposed.
            this.Controls.Clear();
            _stSizeToolControl.ChartControl = null;
            _stSizeToolControl.Dispose();
            _stSizeToolControl = null;
            ChartControl.Dispose();
            ChartControl = null;
        }

        /// <summary>
        /// Standard designer disposal of components. It does not call DetachEvents, which has to be
        /// called on its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The chart control that nearly every member here drives; DetachEvents disposes it and
        /// sets it to null.
        /// </summary>
        internal Melsator.Finance.Win.ChartWinControl ChartControl;
        /// <summary>
        /// Drives tRebind_Tick every 500 ms once the constructor starts it.
        /// </summary>
        private System.Windows.Forms.Timer tRebind;
        /// <summary>
        /// Bottom bar bound to ChartControl. Its Enabled state follows whether data exists for the
        /// current cycle (see LoaderUpdateVisibleInt and IQ_OnIntermediateHistoryLoad).
        /// </summary>
        private SizeToolControl _stSizeToolControl;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcAddNewArea;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcAddNewFormula;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcCloseFormula;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcEditFormula;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcEditFormulaSrc;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcCrossCursor;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcShowStatistics;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcProperties;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcMainMenu;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcMainMenuSeparator;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcOProperties;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcOPropertiesSeparator;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcTemplates;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcNewTemplate;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcApplyTemplate;
        private Crownwood.DotNetMagic.Menus.MenuCommand pmcManageTemplates;
        /// <summary>
        /// Top strip holding the A and B symbol panels of a spread. SetDataManager hides it for
        /// single-ticker managers.
        /// </summary>
        private Panel pnlSpreadControls;
        /// <summary>
        /// Progress bar for the A leg's history load, updated each tick while that leg is loading.
        /// </summary>
        private ProgressBarEx pgexSymbolA;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Progress bar for the B leg's history load, updated each tick while that leg is loading.
        /// </summary>
        private ProgressBarEx pgexSymbolB;
        /// <summary>
        /// Shows an imCollection14 icon for leg A, chosen each tick from that leg's history and
        /// real-time states.
        /// </summary>
        private Label lbSymbolA;
        /// <summary>
        /// Six state icons at indices 0–5; the timer's switch picks the index.
        /// </summary>
        private System.Windows.Forms.ImageList imCollection14;
        /// <summary>
        /// Shows an imCollection14 icon for leg B, chosen each tick in the same way as leg A.
        /// </summary>
        private Label lbSymbolB;
        private Panel pnlSymbolA;
        private Panel pnlSymbolB;
        private Label label3;
        /// <summary>
        /// Hidden until the history state is Error; its drop-down is cmsHistoryError (Reload,
        /// Errors List).
        /// </summary>
        private SplitButton spltbHistoryErrors;
        private System.Windows.Forms.ToolStripMenuItem tsmiReload;
        private System.Windows.Forms.ToolStripMenuItem tsmiErrorsList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip cmsHistoryError;
        private System.Windows.Forms.ToolStripMenuItem tsmiHistReload;
        private System.Windows.Forms.ToolStripMenuItem tsmiHistErrorsList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        /// <summary>
        /// Hidden until the real-time state is Error; its drop-down is cmsRealTimeError (Reset,
        /// Errors List).
        /// </summary>
        private SplitButton spltbRealTimeErrors;
        private System.Windows.Forms.ContextMenuStrip cmsRealTimeError;
        private System.Windows.Forms.ToolStripMenuItem tsmiHistReset;
        private System.Windows.Forms.ToolStripMenuItem tsmiRealTimeErrorsList;

        #endregion

        #region Generated code

        /// <summary>
        /// Designer layout: a spread strip docked at the top, the chart control filling the middle
        /// and the size tool docked at the bottom, plus two hidden error split buttons with their
        /// menus. It also hooks the timer tick, the symbol panel clicks and most chart control
        /// events. ChartControl and the size tool start disabled and are enabled once data loads.
        /// Layout is suspended while children are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlChart));
            Melsator.Finance.ExchangeIntraday exchangeIntraday1 = new Melsator.Finance.ExchangeIntraday();
            this.tRebind = new System.Windows.Forms.Timer(this.components);
            this.pnlSpreadControls = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlSymbolB = new System.Windows.Forms.Panel();
            this.pgexSymbolB = new BrareNex.UI.Common.ProgressBarEx();
            this.label2 = new System.Windows.Forms.Label();
            this.lbSymbolB = new System.Windows.Forms.Label();
            this.imCollection14 = new System.Windows.Forms.ImageList(this.components);
            this.pnlSymbolA = new System.Windows.Forms.Panel();
            this.pgexSymbolA = new BrareNex.UI.Common.ProgressBarEx();
            this.lbSymbolA = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmsHistoryError = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiHistReload = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHistErrorsList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReload = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiErrorsList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ChartControl = new Melsator.Finance.Win.ChartWinControl();
            this._stSizeToolControl = new Melsator.Finance.Win.SizeToolControl();
            this.cmsRealTimeError = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiHistReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRealTimeErrorsList = new System.Windows.Forms.ToolStripMenuItem();
            this.spltbRealTimeErrors = new BrareNex.UI.Common.SplitButton();
            this.spltbHistoryErrors = new BrareNex.UI.Common.SplitButton();
            this.pnlSpreadControls.SuspendLayout();
            this.pnlSymbolB.SuspendLayout();
            this.pnlSymbolA.SuspendLayout();
            this.cmsHistoryError.SuspendLayout();
            this.cmsRealTimeError.SuspendLayout();
            this.SuspendLayout();
            // 
            // tRebind
            // 
            this.tRebind.Tick += new System.EventHandler(this.tRebind_Tick);
            // 
            // pnlSpreadControls
            // 
            this.pnlSpreadControls.Controls.Add(this.label3);
            this.pnlSpreadControls.Controls.Add(this.pnlSymbolB);
            this.pnlSpreadControls.Controls.Add(this.pnlSymbolA);
            this.pnlSpreadControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpreadControls.Location = new System.Drawing.Point(0, 0);
            this.pnlSpreadControls.Name = "pnlSpreadControls";
            this.pnlSpreadControls.Size = new System.Drawing.Size(632, 17);
            this.pnlSpreadControls.TabIndex = 2;
            this.pnlSpreadControls.Click += new System.EventHandler(this.pnlSpreadControls_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlText;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(0, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(632, 1);
            this.label3.TabIndex = 8;
            // 
            // pnlSymbolB
            // 
            this.pnlSymbolB.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSymbolB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSymbolB.Controls.Add(this.pgexSymbolB);
            this.pnlSymbolB.Controls.Add(this.label2);
            this.pnlSymbolB.Controls.Add(this.lbSymbolB);
            this.pnlSymbolB.Location = new System.Drawing.Point(130, 0);
            this.pnlSymbolB.Name = "pnlSymbolB";
            this.pnlSymbolB.Size = new System.Drawing.Size(126, 16);
            this.pnlSymbolB.TabIndex = 7;
            this.pnlSymbolB.Click += new System.EventHandler(this.controlSymbolB_Click);
            // 
            // pgexSymbolB
            // 
            this.pgexSymbolB.Location = new System.Drawing.Point(28, 1);
            this.pgexSymbolB.Message = "MSFT";
            this.pgexSymbolB.MessageColor = System.Drawing.Color.Black;
            this.pgexSymbolB.MessageFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pgexSymbolB.Name = "pgexSymbolB";
            this.pgexSymbolB.Size = new System.Drawing.Size(71, 14);
            this.pgexSymbolB.TabIndex = 1;
            this.pgexSymbolB.Click += new System.EventHandler(this.controlSymbolB_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(3, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "B:";
            this.label2.Click += new System.EventHandler(this.controlSymbolB_Click);
            // 
            // lbSymbolB
            // 
            this.lbSymbolB.BackColor = System.Drawing.Color.Transparent;
            this.lbSymbolB.ImageIndex = 0;
            this.lbSymbolB.ImageList = this.imCollection14;
            this.lbSymbolB.Location = new System.Drawing.Point(101, 1);
            this.lbSymbolB.Name = "lbSymbolB";
            this.lbSymbolB.Size = new System.Drawing.Size(14, 14);
            this.lbSymbolB.TabIndex = 5;
            this.lbSymbolB.Click += new System.EventHandler(this.controlSymbolB_Click);
            // 
            // imCollection14
            // 
            this.imCollection14.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imCollection14.ImageStream")));
            this.imCollection14.TransparentColor = System.Drawing.Color.Transparent;
            this.imCollection14.Images.SetKeyName(0, "ch_state_no.ico");
            this.imCollection14.Images.SetKeyName(1, "ch_state_off.ico");
            this.imCollection14.Images.SetKeyName(2, "ch_state_on.ico");
            this.imCollection14.Images.SetKeyName(3, "ch_state_l.ico");
            this.imCollection14.Images.SetKeyName(4, "ch_state_w.ico");
            this.imCollection14.Images.SetKeyName(5, "ch_state_err.ico");
            // 
            // pnlSymbolA
            // 
            this.pnlSymbolA.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlSymbolA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSymbolA.Controls.Add(this.pgexSymbolA);
            this.pnlSymbolA.Controls.Add(this.lbSymbolA);
            this.pnlSymbolA.Controls.Add(this.label1);
            this.pnlSymbolA.Location = new System.Drawing.Point(3, 0);
            this.pnlSymbolA.Name = "pnlSymbolA";
            this.pnlSymbolA.Size = new System.Drawing.Size(126, 16);
            this.pnlSymbolA.TabIndex = 6;
            this.pnlSymbolA.Click += new System.EventHandler(this.controlSymbolA_Click);
            // 
            // pgexSymbolA
            // 
            this.pgexSymbolA.Location = new System.Drawing.Point(28, 1);
            this.pgexSymbolA.Message = "MSFT";
            this.pgexSymbolA.MessageColor = System.Drawing.Color.Black;
            this.pgexSymbolA.MessageFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pgexSymbolA.Name = "pgexSymbolA";
            this.pgexSymbolA.Size = new System.Drawing.Size(71, 14);
            this.pgexSymbolA.Step = 1;
            this.pgexSymbolA.TabIndex = 0;
            this.pgexSymbolA.Value = 1;
            this.pgexSymbolA.Click += new System.EventHandler(this.controlSymbolA_Click);
            // 
            // lbSymbolA
            // 
            this.lbSymbolA.BackColor = System.Drawing.Color.Transparent;
            this.lbSymbolA.ImageIndex = 0;
            this.lbSymbolA.ImageList = this.imCollection14;
            this.lbSymbolA.Location = new System.Drawing.Point(101, 1);
            this.lbSymbolA.Name = "lbSymbolA";
            this.lbSymbolA.Size = new System.Drawing.Size(14, 14);
            this.lbSymbolA.TabIndex = 4;
            this.lbSymbolA.Click += new System.EventHandler(this.controlSymbolA_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "A:";
            this.label1.Click += new System.EventHandler(this.controlSymbolA_Click);
            // 
            // cmsHistoryError
            // 
            this.cmsHistoryError.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHistReload,
            this.tsmiHistErrorsList});
            this.cmsHistoryError.Name = "cmsHistoryError";
            this.cmsHistoryError.Size = new System.Drawing.Size(126, 48);
            // 
            // tsmiHistReload
            // 
            this.tsmiHistReload.Name = "tsmiHistReload";
            this.tsmiHistReload.Size = new System.Drawing.Size(125, 22);
            this.tsmiHistReload.Text = "Reload";
            this.tsmiHistReload.Click += new System.EventHandler(this.tsmiHistReload_Click);
            // 
            // tsmiHistErrorsList
            // 
            this.tsmiHistErrorsList.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHistErrorsList.Image")));
            this.tsmiHistErrorsList.Name = "tsmiHistErrorsList";
            this.tsmiHistErrorsList.Size = new System.Drawing.Size(125, 22);
            this.tsmiHistErrorsList.Text = "Errors List";
            this.tsmiHistErrorsList.Click += new System.EventHandler(this.tsmiHistErrorsList_Click);
            // 
            // tsmiReload
            // 
            this.tsmiReload.Name = "tsmiReload";
            this.tsmiReload.Size = new System.Drawing.Size(125, 22);
            this.tsmiReload.Text = "Reload";
            // 
            // tsmiErrorsList
            // 
            this.tsmiErrorsList.Name = "tsmiErrorsList";
            this.tsmiErrorsList.Size = new System.Drawing.Size(125, 22);
            this.tsmiErrorsList.Text = "Errors List";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(32, 19);
            this.toolStripMenuItem2.Text = "toolStripMenuItem2";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(32, 19);
            this.toolStripMenuItem4.Text = "toolStripMenuItem4";
            // 
            // ChartControl
            // 
            this.ChartControl.AreaPercent = "3;1;1;1;1;";
            this.ChartControl.AutoScroll = true;
            this.ChartControl.CausesValidation = false;
            this.ChartControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.ChartControl.DefaultFormulas = "MAIN@t";
            this.ChartControl.Designing = false;
            this.ChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartControl.Enabled = false;
            this.ChartControl.EndTime = new System.DateTime(((long)(0)));
            this.ChartControl.FavoriteCycles = "TICK10;TICK100;TICK500;MINUTE1;MINUTE5;MINUTE15;MINUTE30;HOUR1;HOUR4;DAY1;DAY5;DAY10" +
    ";WEEK1;MONTH1;MONTH3;MONTH6;YEAR1";
            this.ChartControl.FavoriteFormulas = "VOLMA;AreaRSI;CCI;OBV;ATR;FastSTO;SlowSTO;ROC;TRIX;WR;AD;CMF;PPO;StochRSI;ULT;BBW" +
    "idth;PVO";
            this.ChartControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ChartControl.ForeColor = System.Drawing.SystemColors.ControlText;
            exchangeIntraday1.TimePeriods = new Melsator.Finance.TimePeriod[0];
            exchangeIntraday1.TimeZone = -5;
            this.ChartControl.IntradayInfo = exchangeIntraday1;
            this.ChartControl.Location = new System.Drawing.Point(0, 17);
            this.ChartControl.MaxColumnWidth = 50;
            this.ChartControl.MaxPrice = 0;
            this.ChartControl.MemoryCrossCursor = true;
            this.ChartControl.MinPrice = 0;
            this.ChartControl.Name = "ChartControl";
            this.ChartControl.NativeContextMenu = false;
            this.ChartControl.PriceLabelFormat = "{CODE} O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE}";
            this.ChartControl.ShowHorizontalGrid = Melsator.Finance.Win.ShowLineMode.ShowInside;
            this.ChartControl.ShowLastBar = true;
            this.ChartControl.ShowOnlyChartData = false;
            this.ChartControl.ShowSessions = true;
            this.ChartControl.ShowVerticalGrid = Melsator.Finance.Win.ShowLineMode.ShowInside;
            this.ChartControl.Size = new System.Drawing.Size(632, 391);
            this.ChartControl.StartTime = new System.DateTime(((long)(0)));
            this.ChartControl.StickRenderType = Melsator.Finance.StickRenderType.Square;
            this.ChartControl.StockBars = 200;
            this.ChartControl.StockBars1 = 200;
            this.ChartControl.Symbol = "";
            this.ChartControl.TabIndex = 0;
            this.ChartControl.BeforeCycleChange += new Melsator.Finance.Win.AfterDataCycleChanged(this.ChartControl_BeforeCycleChange);
            this.ChartControl.AfterBindChart += new Melsator.Finance.Win.AfterBindData(this.ChartControl_AfterBindChart);
            this.ChartControl.Paint += new System.Windows.Forms.PaintEventHandler(this.ChartControl_Paint);
            this.ChartControl.SelectedAreaChanged += new Melsator.Finance.Win.ChartWinControl.OnSelectedAreaChanged(this.ChartControl_SelectedAreaChanged);
            this.ChartControl.BeforeZoomChanged += new Melsator.Finance.Win.ZoomChanged(this.ChartControl_BeforeZoomChanged);
            this.ChartControl.AfterBindData += new Melsator.Finance.Win.AfterBindData(this.ChartControl_AfterBindData);
            this.ChartControl.AfterCycleChange += new Melsator.Finance.Win.AfterDataCycleChanged(this.ChartControl_AfterCycleChange);
            this.ChartControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChartControl_KeyDown);
            // 
            // _stSizeToolControl
            // 
            this._stSizeToolControl.ChartControl = this.ChartControl;
            this._stSizeToolControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._stSizeToolControl.Enabled = false;
            this._stSizeToolControl.Location = new System.Drawing.Point(0, 408);
            this._stSizeToolControl.Name = "_stSizeToolControl";
            this._stSizeToolControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._stSizeToolControl.Size = new System.Drawing.Size(632, 13);
            this._stSizeToolControl.TabIndex = 1;
            // 
            // cmsRealTimeError
            // 
            this.cmsRealTimeError.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHistReset,
            this.tsmiRealTimeErrorsList});
            this.cmsRealTimeError.Name = "cmsRealTimeError";
            this.cmsRealTimeError.Size = new System.Drawing.Size(126, 48);
            // 
            // tsmiHistReset
            // 
            this.tsmiHistReset.Name = "tsmiHistReset";
            this.tsmiHistReset.Size = new System.Drawing.Size(125, 22);
            this.tsmiHistReset.Text = "Reset";
            this.tsmiHistReset.Click += new System.EventHandler(this.tsmiHistReset_Click);
            // 
            // tsmiRealTimeErrorsList
            // 
            this.tsmiRealTimeErrorsList.Image = ((System.Drawing.Image)(resources.GetObject("tsmiRealTimeErrorsList.Image")));
            this.tsmiRealTimeErrorsList.Name = "tsmiRealTimeErrorsList";
            this.tsmiRealTimeErrorsList.Size = new System.Drawing.Size(125, 22);
            this.tsmiRealTimeErrorsList.Text = "Errors List";
            this.tsmiRealTimeErrorsList.Click += new System.EventHandler(this.tsmiRealTimeErrorsList_Click);
            // 
            // spltbRealTimeErrors
            // 
            this.spltbRealTimeErrors.AlwaysDropDown = true;
            this.spltbRealTimeErrors.AutoSize = true;
            this.spltbRealTimeErrors.BackColor = System.Drawing.SystemColors.Control;
            this.spltbRealTimeErrors.ContextMenuStrip = this.cmsRealTimeError;
            this.spltbRealTimeErrors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spltbRealTimeErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.spltbRealTimeErrors.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.spltbRealTimeErrors.ImageKey = "Normal";
            this.spltbRealTimeErrors.Location = new System.Drawing.Point(57, 18);
            this.spltbRealTimeErrors.Name = "spltbRealTimeErrors";
            this.spltbRealTimeErrors.Size = new System.Drawing.Size(56, 22);
            this.spltbRealTimeErrors.TabIndex = 4;
            this.spltbRealTimeErrors.Text = "Tickers";
            this.spltbRealTimeErrors.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.spltbRealTimeErrors.UseVisualStyleBackColor = true;
            this.spltbRealTimeErrors.Visible = false;
            // 
            // spltbHistoryErrors
            // 
            this.spltbHistoryErrors.AlwaysDropDown = true;
            this.spltbHistoryErrors.AutoSize = true;
            this.spltbHistoryErrors.BackColor = System.Drawing.SystemColors.Control;
            this.spltbHistoryErrors.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spltbHistoryErrors.ContextMenuStrip = this.cmsHistoryError;
            this.spltbHistoryErrors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spltbHistoryErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.spltbHistoryErrors.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.spltbHistoryErrors.ImageKey = "Normal";
            this.spltbHistoryErrors.Location = new System.Drawing.Point(1, 18);
            this.spltbHistoryErrors.Name = "spltbHistoryErrors";
            this.spltbHistoryErrors.Size = new System.Drawing.Size(56, 22);
            this.spltbHistoryErrors.TabIndex = 3;
            this.spltbHistoryErrors.Text = "History";
            this.spltbHistoryErrors.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.spltbHistoryErrors.UseVisualStyleBackColor = true;
            this.spltbHistoryErrors.Visible = false;
            // 
            // CtrlChart
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.spltbRealTimeErrors);
            this.Controls.Add(this.spltbHistoryErrors);
            this.Controls.Add(this.ChartControl);
            this.Controls.Add(this.pnlSpreadControls);
            this.Controls.Add(this._stSizeToolControl);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.Name = "CtrlChart";
            this.Size = new System.Drawing.Size(632, 421);
            this.pnlSpreadControls.ResumeLayout(false);
            this.pnlSymbolB.ResumeLayout(false);
            this.pnlSymbolB.PerformLayout();
            this.pnlSymbolA.ResumeLayout(false);
            this.pnlSymbolA.PerformLayout();
            this.cmsHistoryError.ResumeLayout(false);
            this.cmsRealTimeError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Widens the range to the full DateTime span, sets Start and End to -1 and sets column
        /// width to 7, writing each value to both the control and its ChartConfig so they agree.
        /// With Start and End at -1, UpdateBars later skips its Reset(iBars) step.
        /// </summary>
        public virtual void ResetChartControl()
        {
            ChartControl.Chart.ChartConfig.StartTime = ChartControl.StartTime = DateTime.MinValue;
            ChartControl.Chart.ChartConfig.EndTime = ChartControl.EndTime = DateTime.MaxValue;
            ChartControl.Chart.ChartConfig.Start = -1;
            ChartControl.Chart.ChartConfig.End = -1;
            ChartControl.ColumnWidth = ChartControl.Chart.ChartConfig.ColumnWidth = 7;
        }

        /// <summary>
        /// One-shot reset after a bind, used only when LoadConfig switched the history baseline on.
        /// The flag is cleared here, so later binds keep the user's view.
        /// </summary>
        private void ChartControl_AfterBindChart(object sender, BindDataEventArgs e)
        {
            if (bResetChart)
            {
                ChartControl.Reset();
                ChartControl.ScaleChart(0);
                bResetChart = false;
            }
        }

        /// <summary>
        /// Rebuilds the shared object tree for this chart's object manager. If the tree currently
        /// holds a different object manager (different GUID), it only clears this manager's
        /// selection and returns. A tree with no object manager is rebuilt for this one.
        /// </summary>
        public void RebuildTree()
        {
            if (!object.Equals(MainForm.Instance.ObjectTree.ObjectManager, null) && (MainForm.Instance.ObjectTree.ObjectManager.GUID != om.GUID))
            {
                om.SelectedObject = null;
                return;
            }

            MainForm.Instance.ObjectTree.RebuildTree(om);
        }

        /// <summary>
        /// Session periods live in the chart control's intraday info; reads and writes go straight
        /// through to it.
        /// </summary>
        public virtual TimePeriod[] TimePeriods
        {
            get { return ChartControl.IntradayInfo.TimePeriods; }
            set { ChartControl.IntradayInfo.TimePeriods = value; }
        }

        /// <summary>
        /// Pass-through to the chart control's session display flag.
        /// </summary>
        public virtual bool ShowSessions
        {
            get { return ChartControl.ShowSessions; }
            set { ChartControl.ShowSessions = value; }
        }

        /// <summary>
        /// Pass-through to the chart control's session pen.
        /// </summary>
        public virtual Pen SessionsPen
        {
            get { return ChartControl.PenSession; }
            set { ChartControl.PenSession = value; }
        }

        /// <summary>
        /// Pass-through to the chart control's grid pen.
        /// </summary>
        public virtual Pen GridPen
        {
            get { return ChartControl.PenGrid; }
            set { ChartControl.PenGrid = value; }
        }

        /// <summary>
        /// Read from the data manager. LoadConfig re-selects this feed from the ticker and cycle
        /// base.
        /// </summary>
        public EDataFeed CurrentRTDataFeed
        {
            get
            {
                return DFM.CurrentRTDataFeed;
            }
        }

        /// <summary>
        /// Read from the data manager. LoadConfig re-selects this feed from the ticker and cycle
        /// base.
        /// </summary>
        public EDataFeed CurrentHDataFeed
        {
            get
            {
                return DFM.CurrentHDataFeed;
            }
        }

        /// <summary>
        /// Read directly from the chart each time; no value is cached here.
        /// </summary>
        public double ChartRange
        {
            get
            {
                return ChartControl.Chart.ChartRange;
            }
        }

        /// <summary>
        /// Bar count reported with the y-range in ApplyChartNumbersFormat.
        /// </summary>
        public int ChartBars
        {
            get
            {
                return ChartControl.Chart.ChartBars;
            }
        }

        /// <summary>
        /// Applies only the layout part of a template: x-axis mode, favorite and default formulas,
        /// area count and percentages, and value display. Data, scale, skin and cursor settings are
        /// left alone, unlike LoadConfig. Each property is written only when it differs.
        /// ApplyChartNumbersFormat runs at the end so every area, including newly added ones, gets
        /// the current precision and date formats.
        /// </summary>
        public void LoadTemplate(WinChartConfig wcfg)
        {
            if (ChartControl.Chart.CustomShowXAxisInLastArea != wcfg.SxaMode)
            {
                ChartControl.Chart.CustomShowXAxisInLastArea = wcfg.SxaMode;
            }

            if (ChartControl.FavoriteFormulas != wcfg.FavoriteFormulas)
            {
                ChartControl.FavoriteFormulas = wcfg.FavoriteFormulas;
            }

            if (ChartControl.AreaCount != wcfg.AreaCount)
            {
                ChartControl.AreaCount = wcfg.AreaCount;
            }

            if (ChartControl.DefaultFormulas != wcfg.DefaultFormulas)
            {
                ChartControl.DefaultFormulas = wcfg.DefaultFormulas;
            }

            if (ChartControl.AreaPercent != wcfg.AreaPercent)
            {
                ChartControl.AreaPercent = wcfg.AreaPercent;
                // AreaPercent is written to the control property and also pushed to the chart
                // through SetAreaPercent.
                ChartControl.Chart.SetAreaPercent(wcfg.AreaPercent);
            }

            if (ChartControl.ShowIndicatorValues != wcfg.ShowIndicatorValues)
            {
                ChartControl.ShowIndicatorValues = wcfg.ShowIndicatorValues;
            }

            if (ChartControl.ShowOverlayValues != wcfg.ShowOverlayValues)
            {
                ChartControl.ShowOverlayValues = wcfg.ShowOverlayValues;
            }

            ApplyChartNumbersFormat();
        }

        /// <summary>
        /// Applies a whole WinChartConfig. Display properties come first; with bForce each one is
        /// written, otherwise only those that differ. Data-side settings on DFM come next:
        /// sessions, cycle and bar count, future bars, filter, history baseline and fixed time. Any
        /// change among them sets bRebind, and DFM.UpdateBars then reloads once at the end; without
        /// such a change, NeedRebind redraws from the data already held. The same config and bForce
        /// are then passed on to every open escort chart.
        /// </summary>
        public void LoadConfig(WinChartConfig wcfg, bool bForce)
        {
            if ((bForce) || (ChartControl.ScaleType != wcfg.Scale))
            {
                ChartControl.ScaleType = wcfg.Scale;
            }

            if ((bForce) || (ChartControl.Chart.CustomShowXAxisInLastArea != wcfg.SxaMode))
            {
                ChartControl.Chart.CustomShowXAxisInLastArea = wcfg.SxaMode;
            }

            if ((bForce) || (ChartControl.Skin != wcfg.Skin))
            {
                ChartControl.Skin = wcfg.Skin;
            }

            if ((bForce) || (ChartControl.StockRenderType != wcfg.StockType))
            {
                ChartControl.StockRenderType = wcfg.StockType;
            }

            if ((bForce) || (ChartControl.StickRenderType != wcfg.StickType))
            {
                ChartControl.StickRenderType = wcfg.StickType;
            }

            if ((bForce) || (ChartControl.FavoriteFormulas != wcfg.FavoriteFormulas))
            {
                ChartControl.FavoriteFormulas = wcfg.FavoriteFormulas;
            }

            if ((bForce) || (ChartControl.AreaCount != wcfg.AreaCount))
            {
                ChartControl.AreaCount = wcfg.AreaCount;
            }

            if ((bForce) || (ChartControl.DefaultFormulas != wcfg.DefaultFormulas))
            {
                ChartControl.DefaultFormulas = wcfg.DefaultFormulas;
            }

            if ((bForce) || (ChartControl.AreaPercent != wcfg.AreaPercent))
            {
                ChartControl.AreaPercent = wcfg.AreaPercent;
                ChartControl.Chart.SetAreaPercent(wcfg.AreaPercent);
            }

            //
            // Updating cursor state:
            //
            if ((bForce) || (ChartControl.ShowCrossCursor != wcfg.ShowCrossCursor))
            {
                ChartControl.ShowCrossCursor = wcfg.ShowCrossCursor;
            }

            //
            // Updating cursor value label:
            //
            if ((bForce) || (ChartControl.ShowCursorLabel != wcfg.ShowCursorLabel))
            {
                ChartControl.ShowCursorLabel = wcfg.ShowCursorLabel;
            }

            //
            // Updating indicator values state:
            //
            if ((bForce) || (ChartControl.ShowIndicatorValues != wcfg.ShowIndicatorValues))
            {
                ChartControl.ShowIndicatorValues = wcfg.ShowIndicatorValues;
            }

            //
            // Updating overlays values state:
            //
            if ((bForce) || (ChartControl.ShowOverlayValues != wcfg.ShowOverlayValues))
            {
                ChartControl.ShowOverlayValues = wcfg.ShowOverlayValues;
            }

            //
            // Updating statistic state:
            //
            if ((bForce) || (ChartControl.ShowStatistic != wcfg.ShowStatistic))
            {
                ChartControl.ShowStatistic = wcfg.ShowStatistic;
            }

            //
            // Update cross cursor:
            //
            if ((bForce) || (ChartControl.MemoryCrossCursor != wcfg.MemoryCrossCursor))
            {
                ChartControl.MemoryCrossCursor = wcfg.MemoryCrossCursor;
            }

            //
            // Grid:
            //
            if (wcfg.ShowGrid)
            {
                ChartControl.ShowHorizontalGrid = ShowLineMode.ShowInside;
                ChartControl.ShowVerticalGrid = ShowLineMode.ShowInside;
            }
            else
            {
                ChartControl.ShowHorizontalGrid = ShowLineMode.ShowOutside;
                ChartControl.ShowVerticalGrid = ShowLineMode.ShowOutside;
            }
            ChartControl.ShowSessions = wcfg.ShowSessions;
            ChartControl.PenGrid = wcfg.GridPen;
            ChartControl.PenSession = wcfg.SessionsPen;

            // Records whether any data-side setting changed, so the reload happens once at the end
            // instead of after each setting.
            bool bRebind = false;

            //
            // Updating data settings:
            //
            if (wcfg.SessionsChanged || bForce)
            {
                // Copies the custom sessions to the data manager and clears SessionsChanged on
                // wcfg, so the same sessions are not reapplied next time; ResetFSB follows.
                DFM.UseCustomSessions = wcfg.UseCustomSessions;
                DFM.CustomSessions = wcfg.CustomSessions;
                wcfg.SessionsChanged = false;
                DFM.ResetFSB();
                //
                // Need to set customized sessions:
                //
                if (!bForce)
                {
                    // When not forced, the watched ticker for this manager receives the new
                    // sessions keyed by the manager's GUID. For a spread, each leg is looked up
                    // and updated separately, and a null lookup is skipped.
                    if (DFM is SimpleDataManager)
                    {
                        SimpleDataManager dfm = (SimpleDataManager)DFM;
                        WatchedTicker wt = SymbolDataManager.Instance.WatchedTicker(dfm.Ticker, dfm.CurrentRTDataFeed, true);
                        if (!object.Equals(wt, null))
                        {
                            wt.UpdateSessions(dfm.GUID, wcfg.CustomSessions);
                        }
                    }
                    else
                    {
                        // Any manager that is not a SimpleDataManager is treated as a
                        // ComplexDataManager in this branch.
                        ComplexDataManager cdfm = (ComplexDataManager)DFM;
                        WatchedTicker wt;
                        wt = SymbolDataManager.Instance.WatchedTicker(cdfm.IQMA.Ticker, cdfm.IQMA.CurrentRTDataFeed,
                                                                true);
                        if (!object.Equals(wt, null))
                        {
                            wt.UpdateSessions(cdfm.IQMA.GUID, wcfg.CustomSessions);
                        }
                        wt = SymbolDataManager.Instance.WatchedTicker(cdfm.IQMB.Ticker, cdfm.IQMB.CurrentRTDataFeed,
                                                                true);
                        if (!object.Equals(wt, null))
                        {
                            wt.UpdateSessions(cdfm.IQMB.GUID, wcfg.CustomSessions);
                        }
                    }
                }

                bRebind = true;
            }

            // The chart symbol follows TickerName from the constructor.
            if (bForce || (ChartControl.Symbol != TickerName))
            {
                ChartControl.Symbol = TickerName;
            }

            if (bForce || (ChartControl.StockBars1 != wcfg.Bars))
            {
                // StockBars1 and StockBars both take the configured bar count.
                ChartControl.StockBars1 = ChartControl.StockBars = wcfg.Bars;
            }

            if (!object.Equals(DFM, null))
            {
                // A new DataCycle is built when there is none or when base, repeat or bar count
                // differs. For example, keeping the base but changing repeat from 5 to 15 creates
                // a new cycle and marks a reload.
                if ( (object.Equals(DFM.DC, null) || DFM.DC.CycleBase != wcfg.DataCycleBase || DFM.DC.Repeat != wcfg.CBRepeat ||
                     DFM.BarCount != wcfg.Bars))
                {
                    DFM.DC = new DataCycle(wcfg.DataCycleBase, wcfg.CBRepeat);
                    DFM.BarCount = wcfg.Bars;
                    bRebind = true;
                    //
                    // Cycle changed:
                    //
                    if (bForce)
                    {
                        // Axis date formats depend on the cycle base, so a forced load that
                        // changed the cycle reapplies them immediately.
                        ApplyChartNumbersFormat();
                    }
                }
            }


            if (!Object.Equals(DFM, null))
            {
                // Future bar count and visibility are copied together, and a change in either
                // marks a reload.
                if (DFM.NumFutureBars != wcfg.FutureBars || DFM.UseFutureBars != wcfg.ShowFutureBars)
                {
                    DFM.NumFutureBars = wcfg.FutureBars;
                    DFM.UseFutureBars = wcfg.ShowFutureBars;
                    bRebind = true;
                }
            }

            if (!Object.Equals(DFM, null))
            {
                // The filter percentage and on/off flag are copied together, and a change in
                // either marks a reload.
                if (DFM.FilterData != wcfg.ApplyFilterData || DFM.FilterDataPercent != wcfg.FilterData)
                {
                    DFM.FilterDataPercent = wcfg.FilterData;
                    DFM.FilterData = wcfg.ApplyFilterData;
                    bRebind = true;
                }
            }

            if (!Object.Equals(DFM, null))
            {
                // A change to the history baseline copies both the flag and its date. bResetChart
                // takes the new flag value, so switching the baseline on resets the view after the
                // next bind, while switching it off does not.
                if (DFM.HistoryBaseline != wcfg.HistoryBaseline || DFM.HistoryBaselineDT != wcfg.HistoryBaselineDT)
                {
                    DFM.HistoryBaselineDT = wcfg.HistoryBaselineDT;
                    DFM.HistoryBaseline = wcfg.HistoryBaseline;
                    bResetChart = DFM.HistoryBaseline;
                    bRebind = true;
                }
            }

            // Re-selects the real-time and history feeds from the ticker for the current cycle
            // base, since the corresponding feed depends on it. Each one is written only if it
            // differs, and spread legs without a ticker are skipped.
            if (!Object.Equals(DFM, null))
            {
                //
                // Updating references to current data feeds:
                //
                if (DFM is SimpleDataManager)
                {
                    SimpleDataManager dfm = (SimpleDataManager)DFM;
                    if (dfm.CurrentRTDataFeed != dfm.Ticker.GetCorrespondingRTDF(dfm.DC.CycleBase))
                    {
                        dfm.CurrentRTDataFeed = dfm.Ticker.GetCorrespondingRTDF(dfm.DC.CycleBase);
                    }
                    if (dfm.CurrentHDataFeed != dfm.Ticker.GetCorrespondingHDF(dfm.DC.CycleBase))
                    {
                        dfm.CurrentHDataFeed = dfm.Ticker.GetCorrespondingHDF(dfm.DC.CycleBase);
                    }
                }
                else
                {
                    ComplexDataManager cdfm = (ComplexDataManager)DFM;
                    IDataFeedManager _iqmA = cdfm.IQMA, _iqmB = cdfm.IQMB;
                    if (_iqmA.Ticker != null && _iqmA.CurrentRTDataFeed != _iqmA.Ticker.GetCorrespondingRTDF(_iqmA.DC.CycleBase))
                    {
                        _iqmA.CurrentRTDataFeed = _iqmA.Ticker.GetCorrespondingRTDF(_iqmA.DC.CycleBase);
                    }
                    if (_iqmA.Ticker != null && _iqmA.CurrentHDataFeed != _iqmA.Ticker.GetCorrespondingHDF(_iqmA.DC.CycleBase))
                    {
                        _iqmA.CurrentHDataFeed = _iqmA.Ticker.GetCorrespondingHDF(_iqmA.DC.CycleBase);
                    }
                    if (_iqmB.Ticker != null && _iqmB.CurrentRTDataFeed != _iqmB.Ticker.GetCorrespondingRTDF(_iqmB.DC.CycleBase))
                    {
                        _iqmB.CurrentRTDataFeed = _iqmB.Ticker.GetCorrespondingRTDF(_iqmB.DC.CycleBase);
                    }
                    if (_iqmB.Ticker != null && _iqmB.CurrentHDataFeed != _iqmB.Ticker.GetCorrespondingHDF(_iqmB.DC.CycleBase))
                    {
                        _iqmB.CurrentHDataFeed = _iqmB.Ticker.GetCorrespondingHDF(_iqmB.DC.CycleBase);
                    }
                }
            }

            // Writes the chart's fixed-time flag and marks a reload, so the FixedTime property
            // below reads the new value.
            if ((bForce) || (ChartControl.FixedTime != wcfg.FixedTime))
            {
                ChartControl.FixedTime = wcfg.FixedTime;
                bRebind = true;
            }

            if (bRebind)
            {
                // Reloads with the configured cycle; FixedTime here is the property, which reads
                // ChartControl.FixedTime as set above.
                DFM.UpdateBars(wcfg.DataCycleBase, wcfg.CBRepeat, FixedTime);
            }
            else
            {
                // No data-side change, so the chart only rebinds from the data it already has.
                ChartControl.NeedRebind();
            }

            if (ChartControl.FixedTime != wcfg.FixedTime)
            {
                ChartControl.FixedTime = wcfg.FixedTime;
            }

            // Takes a Clone of the config's MurreyMath settings. ChartControl_KeyDown later shifts
            // StartDate on the chart's instance.
            ChartControl.Chart.MurreyMathConfig = wcfg.MurreyMathConfig.Clone();
            ChartControl.LockScale = wcfg.LockScale;
            ChartControl.ResetYAfterXChanged = wcfg.ResetYAfterXChanged;
            ChartControl.ShowOnlyChartData = wcfg.AdjustData;
            // Bond formatting is applied only when UseBonds is on and a mode other than None is
            // chosen; otherwise the chart uses None.
            bool bBF = wcfg.UseBonds && (wcfg.BondMode != EBondFormat.None);
            ChartControl.Chart.BondFormat = bBF ? wcfg.BondMode : EBondFormat.None;

            // Entries for closed escort charts hold null and are skipped.
            foreach (String sTickerName in dEscortCharts.Keys)
            {
                if (dEscortCharts[sTickerName] != null)
                {
                    dEscortCharts[sTickerName].LoadConfig(wcfg, bForce);
                }
            }

            //
            // Now move 0 bars, cause window wasn't created at the moment of template load =)
            //
            ChartControl.MoveChartXBars(0);
        }

        /// <summary>
        /// Opens an escort chart for each symbol in DFM.AllSymbols once DFM.PingRequirements
        /// returns true. LaunchEscortChart returns early for symbols that already have an open
        /// chart.
        /// </summary>
        public void LaunchExtCharts()
        {
            if (DFM.PingRequirements())
            {
                foreach (String sSymbol in DFM.AllSymbols)
                {
                    LaunchEscortChart(sSymbol);
                }
            }
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged. Otherwise it reloads through DFM
        /// with the current cycle and the new value first, then updates the chart control.
        /// </summary>
        public bool FixedTime
        {
            get { return ChartControl.FixedTime; }
            set
            {
                if (ChartControl.FixedTime != value)
                {
                    DFM.UpdateBars(DFM.DC.CycleBase, DFM.DC.Repeat, value);
                    ChartControl.FixedTime = value;
                }
            }
        }

        /// <summary>
        /// Creates the data manager. A TickerWrapper gets a SimpleDataManager and the spread strip
        /// is hidden. Any other wrapper gets a ComplexDataManager, with both symbols shown in the
        /// A/B strip. The same object serves as the chart's intraday and history provider, and
        /// every feed event handled here is subscribed; DetachEvents removes the same set.
        /// </summary>
        public void SetDataManager(BaseWrapper bw, DataCycle DC, int BarCount)
        {
            if (bw is TickerWrapper)
            {
                DFM = new SimpleDataManager(bw as TickerWrapper, this);
                pnlSpreadControls.Visible = false;
            }
            else
            {
                // Any wrapper that is not a TickerWrapper is cast to SpreadWrapper, so other
                // wrapper types are not accepted here.
                DFM = new ComplexDataManager((SpreadWrapper) bw, this);
                pgexSymbolA.Message = ((SpreadWrapper) bw).SymbolA;
                pgexSymbolB.Message = ((SpreadWrapper) bw).SymbolB;
            }

            // The as casts give null when the manager is not a DataManagerBase.
            ChartControl.IntraDataManager = DFM as Melsator.Finance.DataProvider.DataManagerBase;
            ChartControl.HistoryDataManager = DFM as Melsator.Finance.DataProvider.DataManagerBase;
            DFM.OnDataFeedMessage += IQM_OnDataFeedMessage;
            DFM.OnDataFeedDataCycle += IQM_OnDataFeedDataCycle;
            DFM.OnDaysSaved += IQ_OnDataSaved;
            DFM.OnDataLoaded += IQM_OnDataLoaded;
            DFM.OnMinutesSaved += IQ_OnDataSaved;
            DFM.OnTicksSaved += IQ_OnDataSaved;
            DFM.OnMinuteHistoryLoaded += IQ_OnMinuteHistoryLoaded;
            DFM.OnIntermediateHistoryLoad += IQ_OnIntermediateHistoryLoad;
            DFM.OnTick += IQ_OnTick;
        }

        /// <summary>
        /// Emulation variant. It returns without creating a manager for anything other than a
        /// TickerWrapper. Otherwise it builds an EMFeedDataManager anchored at dtControlPoint with
        /// EmBars and EmFrac, sets the watermark according to whether data exists for DC.CycleBase,
        /// and subscribes the same events as the other overload.
        /// </summary>
        public void SetDataManager(BaseWrapper bw, DataCycle DC, int BarCount, DateTime dtControlPoint, int iEmBars, int iEmFrac)
        {
            if (!(bw is TickerWrapper))
            {
                return;
            }
            pnlSpreadControls.Visible = false;
            DFM = new EMFeedDataManager(bw as TickerWrapper, this, dtControlPoint) { EmBars = iEmBars, EmFrac = iEmFrac };
            ChartControl.IntraDataManager = DFM as Melsator.Finance.DataProvider.DataManagerBase;
            ChartControl.HistoryDataManager = DFM as Melsator.Finance.DataProvider.DataManagerBase;
            
            ChartControl.Chart.Watermark = ((EMFeedDataManager)DFM).IsDataExist(DC.CycleBase) ? "EMULATION" : "NO DATA TO EMULATE!";
            
            DFM.OnDataFeedMessage += IQM_OnDataFeedMessage;
            DFM.OnDataFeedDataCycle += IQM_OnDataFeedDataCycle;
            DFM.OnDaysSaved += IQ_OnDataSaved;
            DFM.OnDataLoaded += IQM_OnDataLoaded;
            DFM.OnMinutesSaved += IQ_OnDataSaved;
            DFM.OnTicksSaved += IQ_OnDataSaved;
            DFM.OnMinuteHistoryLoaded += IQ_OnMinuteHistoryLoaded;
            DFM.OnIntermediateHistoryLoad += IQ_OnIntermediateHistoryLoad;
            DFM.OnTick += IQ_OnTick;
        }

        /// <summary>
        /// Key under which drawn objects are stored: the GUID plus the current data cycle. Each
        /// cycle therefore keeps its own objects, saved in BeforeCycleChange and loaded in
        /// AfterCycleChange.
        /// </summary>
        public string ObjectName
        {
            get { return sGUID + "-" + ChartControl.CurrentDataCycle; }
        }

        /// <summary>
        /// Loads objects for the current symbol through om, passing the inverse of
        /// ResetYAfterXChanged.
        /// </summary>
        public void LoadObjectsFromString(String sObjects)
        {
            om.LoadObjectFromString(ChartControl.Symbol, sObjects, !ChartControl.ResetYAfterXChanged);
        }

        /// <summary>
        /// Serializes the current symbol's objects through om.
        /// </summary>
        public String SaveObjectsToString()
        {
            return om.SaveObjectToString(ChartControl.Symbol);
        }

        /// <summary>
        /// Shows the settings dialog with Suspended set, so the timer skips its rebind step while
        /// the dialog is open. For emulation, the dialog is refused when there is no data, and a
        /// running emulation is paused, then restarted afterwards. OK applies the dialog's WCFG
        /// through LoadConfig without force and saves the chart properties. Suspended is cleared on
        /// every path that returns normally.
        /// </summary>
        public void ChartSettings()
        {
            Suspended = true;
            bool wasStarted = false;
            if (DFM.Emulation)
            {
                var emfm = (EMFeedDataManager) DFM;
                if (!emfm.HasData)
                {
                    MessageBox.Show(this,
                                    "There is no data to emulate for this chart! Emulation is not possible, Chart Settings are disabled! Please, close the emulation chart then load corresponding chart data and recreate chart emulation.",
                                    "Emulation Settings", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Suspended = false;
                    return;
                }
                // wasStarted records whether emulation was running, so only a run paused here is
                // resumed.
                if ((wasStarted = emfm.RunningRTE))
                {
                    emfm.RunningRTE = false;
                }
            }
            FrmChartSettings fcs = new FrmChartSettings(this);
            if (DialogResult.OK == fcs.ShowDialog(this))
            {
                LoadConfig(fcs.WCFG, false);
                ChartControl.SaveChartProperties();
            }
            if (wasStarted)
            {
                var emfm = (EMFeedDataManager) DFM;
                emfm.RunningRTE = true;
            }
            Suspended = false;
        }

        /// <summary>
        /// Delegates straight to the data manager.
        /// </summary>
        public bool IsDataLoaded
        {
            get
            {
                return DFM.IsDataLoaded;
            }
        }

        /// <summary>
        /// Switches the chart to cycle bSt with repeat iRepeat. If history for bSt must be removed,
        /// the user is asked first; Cancel returns false with nothing changed. Otherwise it queues
        /// the size tool state, clears fixed time on a real cycle change, optionally resets to the
        /// current span, reloads DFM, updates escort charts and refreshes the main form's chart
        /// info, then returns true.
        /// </summary>
        public bool UpdateBars(DataCycleBase bSt, int iRepeat, bool bUpdateBars)
        {
            // bUpdateBars is honoured only when Start and End are both set (neither is -1).
            bUpdateBars &= ((ChartControl.Chart.ChartConfig.End != -1) && (ChartControl.Chart.ChartConfig.Start != -1));
            // Visible span in bars; for example Start 100 and End 299 give 200, which Reset(iBars)
            // keeps.
            int iBars = ChartControl.Chart.ChartConfig.End - ChartControl.Chart.ChartConfig.Start + 1;

            // Asked before anything changes, so a refusal leaves the chart and DFM untouched.
            if (DFM.NeedHistoryRemove(bSt))
            {
                if (DialogResult.OK == MessageBox.Show(this, "This operation will cancel retrieving data. Do you wish to continue?", "Cancel data retrieving...",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    DFM.StopRetrievingHistory();
                }
                else
                {
                    return false;
                }
            }

            // Queues the size tool enable state for the target cycle; the next timer tick applies
            // it.
            LoaderUpdateVisible(bSt);

            // On a real cycle change this sets FixedTime to false through the property. If it was
            // on, the setter first reloads with the old cycle.
            if ((bSt != DFM.DC.CycleBase) || (iRepeat != DFM.DC.Repeat))
            {
                FixedTime = false;
            }

            if (bUpdateBars)
            {
                ChartControl.Reset(iBars);
            }

            // Compared with DFM.DC before DFM.UpdateBars runs, so the flag reflects the old cycle.
            // Paint then moves 0 bars once.
            bMove0Bars = ((DFM.DC.CycleBase != bSt) || (DFM.DC.Repeat != iRepeat));
            DFM.UpdateBars(bSt, iRepeat, FixedTime);

            // Escort charts follow the same cycle; closed entries hold null and are skipped.
            foreach (String sKey in dEscortCharts.Keys)
            {
                if (dEscortCharts[sKey] != null)
                {
                    dEscortCharts[sKey].UpdateBars(bSt, iRepeat);
                }
            }
            MainForm.Instance.UpdateChartInfo(true);
            return true;
        }

        /// <summary>
        /// Saves the drawn objects under the old cycle's ObjectName before the switch.
        /// </summary>
        private void ChartControl_BeforeCycleChange(object sender, DataCycleChangedEventArgs e)
        {
            om.SaveObject(ChartControl.Symbol, ObjectName, true);
        }

        /// <summary>
        /// Loads the objects stored for the new cycle and notifies cycle-change listeners only when
        /// e.Changed is true.
        /// </summary>
        private void ChartControl_AfterCycleChange(object sender, DataCycleChangedEventArgs e)
        {
            om.LoadObject(ChartControl.Symbol, ObjectName, e.Changed);
            if (e.Changed)
            {
                _dataCycleChanged(this, ChartControl.CurrentDataCycle);
            }
        }

        /// <summary>
        /// Read from the data manager; the timer uses it to pick watermark, error button and tab
        /// icon.
        /// </summary>
        public ChartState HState
        {
            get { return DFM.HState; }
        }

        /// <summary>
        /// Read from the data manager; an Error here shows the real-time error button.
        /// </summary>
        public ChartState RTState
        {
            get { return DFM.RTState; }
        }

        /// <summary>
        /// Only sets a flag; the rebind itself happens on the next timer tick.
        /// </summary>
        private void IQ_OnMinuteHistoryLoaded()
        {
            m_bRebind = true;
        }

        /// <summary>
        /// Last-bar ticks and other ticks raise separate flags, so the timer can choose the lighter
        /// last-bar rebind.
        /// </summary>
        private void IQ_OnTick(bool bLastBar)
        {
            if (bLastBar)
            {
                m_bRebindLB = true;
            }
            else
            {
                m_bRebind = true;
            }
        }

        /// <summary>
        /// Read from the data manager and published to the main form in IQM_OnDataFeedMessage.
        /// </summary>
        public string HMessage
        {
            get { return DFM.HMessage; }
        }
        /// <summary>
        /// Read from the data manager and published to the main form in IQM_OnDataFeedMessage.
        /// </summary>
        public string RTMessage
        {
            get { return DFM.RTMessage; }
        }

        /// <summary>
        /// Re-enters through Invoke when called off the UI thread. It then syncs the chart's cycle
        /// and enables settings to match IsDataLoaded. Unless SymbolDataManager is in silent mode,
        /// it also sets the chart and size tool Enabled to match, writing only when the value
        /// changes. A rebind is requested only when data is loaded.
        /// </summary>
        private void IQ_OnIntermediateHistoryLoad()
        {
            if (InvokeRequired)
            {
                Invoke(new VoidHandler(IQ_OnIntermediateHistoryLoad));
                return;
            }
            ChartControl.CurrentDataCycle = DFM.DC;
            MainForm.Instance.ChartSettingsEnabled = DFM.IsDataLoaded;
            if (!SymbolDataManager.Instance.bSilentMode)
            {
                bool bEnabled = DFM.IsDataLoaded;
                if (ChartControl.Enabled != bEnabled)
                {
                    ChartControl.Enabled = DFM.IsDataLoaded;
                }
                if (_stSizeToolControl.Enabled != bEnabled)
                {
                    _stSizeToolControl.Enabled = DFM.IsDataLoaded;
                }
            }
            m_bRebind = DFM.IsDataLoaded;
        }

        /// <summary>
        /// Only ever sets ChartSettingsEnabled to true; it never disables settings.
        /// </summary>
        void IQ_OnDataSaved()
        {
            if (IsDataLoaded)
            {
                MainForm.Instance.ChartSettingsEnabled = DFM.IsDataLoaded;
            }
        }

        /// <summary>
        /// Similar to IQ_OnIntermediateHistoryLoad, but it writes ChartControl.Enabled without
        /// checking first. The size tool change is queued through LoaderUpdateVisible unless in
        /// silent mode. It refreshes the main form's chart info and sets no rebind flag.
        /// </summary>
        void IQM_OnDataLoaded()
        {
            if (InvokeRequired)
            {
                Invoke(new VoidHandler(IQM_OnDataLoaded));
                return;
            }
            ChartControl.CurrentDataCycle = DFM.DC;
            MainForm.Instance.ChartSettingsEnabled = DFM.IsDataLoaded;
            ChartControl.Enabled = DFM.IsDataLoaded;
            if (!SymbolDataManager.Instance.bSilentMode)
            {
                LoaderUpdateVisible(DFM.DC.CycleBase);
            }
            MainForm.Instance.UpdateChartInfo(true);
        }

        /// <summary>
        /// Publishes the current history and real-time messages to the main form under this chart's
        /// GUID.
        /// </summary>
        void IQM_OnDataFeedMessage()
        {
            MainForm.Instance.SetCurrentHMessage(sGUID, DFM.HMessage);
            MainForm.Instance.SetCurrentRTMessage(sGUID, DFM.RTMessage);
        }

        void IQM_OnDataFeedDataCycle(String mess)
        {
        }

        public bool PingIQM
        {
            get
            {
                return bPingIQMs;
            }
            set
            {
                bPingIQMs = value;
            }
        }

        private bool bPingIQMs;

        /// <summary>
        /// Acts only on right click. A toggle item counts as checked if the chart or the object
        /// manager's saved state has it. The handler saves chart properties and shows Main Menu
        /// only while the main form's menu is hidden. It hides Study Properties, allows closing an
        /// area only when more than one exists, and shows the popup at the click point converted to
        /// screen coordinates.
        /// </summary>
        private void ChartControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                pmcCrossCursor.Checked = ChartControl.ShowCrossCursor || om.SavedCrossCursor;
                pmcShowStatistics.Checked = ChartControl.ShowStatistic || om.SavedStatistic;
                ChartControl.SaveChartProperties();
                pmcMainMenu.Visible = !MainForm.Instance.MainMenuVisible;
                pmcMainMenuSeparator.Visible = !MainForm.Instance.MainMenuVisible;
                pmcOProperties.Visible = false;
                pmcOPropertiesSeparator.Visible = false;

                if (!MainForm.Instance.MainMenuVisible)
                {
                    pmcMainMenu.MenuCommands.Clear();
                    // The main form's menu items are copied in fresh each time, after clearing the
                    // previous copy.
                    pmcMainMenu.MenuCommands.AddRange(MainForm.Instance.GetMMItems());
                }

                // With a single area left, Close Selected Area is disabled, so the last area
                // cannot be closed.
                pmcCloseFormula.Enabled = ChartControl.AreaCount > 1;
                pop_menu.TrackPopup(ChartControl.PointToScreen(new Point(e.X, e.Y)), false);
            }
        }

        /// <summary>
        /// When true, the timer still updates states and watermarks but skips its rebind step.
        /// ChartSettings sets it around the dialog.
        /// </summary>
        private bool _bSuspended;

        public bool Suspended
        {
            get
            {
                return _bSuspended;
            }
            set
            {
                _bSuspended = value;
            }
        }

        /// <summary>
        /// Runs every 500 ms on the UI thread. First it detects DefaultFormulas changes and queues
        /// closing of escort charts no longer needed, then applies a queued size tool state. When
        /// DFM exists and is not emulating, it updates spread leg progress and icons, handles
        /// queued escort requests, and refreshes issue messages, watermark, progress, error buttons
        /// and tab icon. Finally, unless suspended, it turns the rebind flags into at most one
        /// rebind of each kind.
        /// </summary>
        private void tRebind_Tick(object sender, EventArgs e)
        {
            if (CheckAreasChanged)
            {
                // The first tick with an empty value only records the formulas; later ticks
                // compare against it.
                if (sLastDefaultFormulas != "")
                {
                    if (sLastDefaultFormulas != ChartControl.DefaultFormulas)
                    {
                        // AllSymbols is cleared before both PingRequirements calls. The new
                        // formulas are recorded only after both succeed, so a failed check is
                        // retried on the next tick.
                        DFM.AllSymbols.Clear();
                        if (ChartControl.PingRequirements() && DFM.PingRequirements())
                        {
                            sLastDefaultFormulas = ChartControl.DefaultFormulas;
                            // Charts whose symbol is no longer in AllSymbols are queued for
                            // closing rather than closed here. CloseEscortChart writes into
                            // dEscortCharts, which would break this enumeration of its keys.
                            foreach (String sEscortChartKey in dEscortCharts.Keys)
                            {
                                if (!DFM.AllSymbols.Contains(sEscortChartKey))
                                {
                                    CloseSupplementaryChart(sEscortChartKey);
                                }
                            }
                        }
                    }
                }
                else
                {
                    sLastDefaultFormulas = ChartControl.DefaultFormulas;
                }
            }

            // Applies the state recorded by LoaderUpdateVisible, then clears the request.
            if (bInvokeLoaderUpdateVisible)
            {
                LoaderUpdateVisibleInt();
                bInvokeLoaderUpdateVisible = false;
            }

            if (!Object.Equals(DFM, null) && !DFM.Emulation)
            {
                if (DFM is ComplexDataManager)
                {
                    ComplexDataManager cdfm = (ComplexDataManager) DFM;
                    if (cdfm.IQMA.HState == ChartState.Loading)
                    {
                        // While loading, a progress of 0 is shown as 1 and other values are cast
                        // to int. When not loading, the bar is set to 0.
                        pgexSymbolA.Value = (int)(cdfm.IQMA.Progresss == 0 ? 1 : cdfm.IQMA.Progresss);
                    }
                    else
                    {
                        pgexSymbolA.Value = 0;
                    }
                    if (cdfm.IQMB.HState == ChartState.Loading)
                    {
                        pgexSymbolB.Value = (int)(cdfm.IQMB.Progresss == 0 ? 1 : cdfm.IQMB.Progresss);
                    }
                    else
                    {
                        pgexSymbolB.Value = 0;
                    }
                    // Maps leg A's history state to an imCollection14 index from 0 to 5. The
                    // synced and correcting states all share index 2, and a real-time Error
                    // overrides the result with 4.
                    int i = 0;
                    switch (cdfm.IQMA.HState)
                    {
                        case ChartState.None:
                            i = 0;
                            break;
                        case ChartState.Offline:
                            i = 1;
                            break;
                        case ChartState.Complete:
                        case ChartState.NeedToSync:
                        case ChartState.Synchronization:
                        case ChartState.HolesPending2Correct:
                        case ChartState.HolesCorrecting:
                            i = 2;
                            break;
                        case ChartState.Loading:
                            i = 3;
                            break;
                        case ChartState.Wait:
                            i = 4;
                            break;
                        case ChartState.Error:
                            i = 5;
                            break;
                    }
                    if (cdfm.IQMA.RTState == ChartState.Error)
                    {
                        i = 4;
                    }
                    lbSymbolA.ImageIndex = i;
                    // Same mapping for leg B. If B's state is not listed, i keeps the value
                    // computed for leg A.
                    switch (cdfm.IQMB.HState)
                    {
                        case ChartState.None:
                            i = 0;
                            break;
                        case ChartState.Offline:
                            i = 1;
                            break;
                        case ChartState.Complete:
                        case ChartState.NeedToSync:
                        case ChartState.Synchronization:
                        case ChartState.HolesPending2Correct:
                        case ChartState.HolesCorrecting:
                            i = 2;
                            break;
                        case ChartState.Loading:
                            i = 3;
                            break;
                        case ChartState.Wait:
                            i = 4;
                            break;
                        case ChartState.Error:
                            i = 5;
                            break;
                    }
                    if (cdfm.IQMB.RTState == ChartState.Error)
                    {
                        i = 4;
                    }
                    lbSymbolB.ImageIndex = i;
                }

                // Escort chart requests queued by Open/CloseSupplementaryChart run here in arrival
                // order, on the UI thread.
                while (qEscortChartMessageQueue.Count > 0) 
                {
                    EscortChartMessage ecm = qEscortChartMessageQueue.Dequeue();
                    switch (ecm.Action)
                    {
                        case EscortChartMessage.EscortChartMessage_Action.Open:
                            LaunchEscortChart(ecm.TickerName);
                            break;
                        case EscortChartMessage.EscortChartMessage_Action.Close:
                            CloseEscortChart(ecm.TickerName);
                            break;
                    }
                }

                UpdateIssueMessage();

                int iProgress = 0;
                bool bProgress = false;

                ChartState RTS = RTState;
                ChartState HS = HState;
                // Watermark priority: invalid spread ticker, then history-only baseline, then no
                // data while offline, then waiting, then loading (which also shows progress);
                // otherwise it is empty. If both legs are invalid, the B text wins because it is
                // assigned last.
                Melsator.Finance.FormulaChart.EWatermarkType wtt = Melsator.Finance.FormulaChart.EWatermarkType.Normal;
                String sWaterMark = "";
                if (DFM.HState == ChartState.ComplexInvalidTicker)
                {
                    if (((ComplexDataManager) DFM).IQMA is FakeDataFeedManager)
                    {
                        sWaterMark = "Invalid symbol A!";
                    }
                    if (((ComplexDataManager) DFM).IQMB is FakeDataFeedManager)
                    {
                        sWaterMark = "Invalid symbol B!";
                    }
                    wtt = Melsator.Finance.FormulaChart.EWatermarkType.Normal;
                }
                else if (DFM.HistoryBaseline)
                {
                    sWaterMark = "HISTORY ONLY";
                    wtt = Melsator.Finance.FormulaChart.EWatermarkType.Warning;
                }
                else if (!DFM.IsDataLoaded && HS == ChartState.Offline)
                {
                    sWaterMark = "NO DATA";
                }
                else if (HS == ChartState.Wait)
                {
                    sWaterMark = "WAIT...";
                    wtt = Melsator.Finance.FormulaChart.EWatermarkType.Error;
                }
                else if (HS == ChartState.Loading)
                {
                    sWaterMark = "LOADING...";
                    iProgress = (int)DFM.Progresss;
                    bProgress = true;
                    wtt = Melsator.Finance.FormulaChart.EWatermarkType.Error;
                }

                // Each error button is visible exactly while its state is Error, and a newly shown
                // button is brought to the front.
                bool bControlsLocationChanged = false;

                if (spltbHistoryErrors.Visible != (HS == ChartState.Error))
                {
                    bControlsLocationChanged = true;
                    spltbHistoryErrors.Visible = (HS == ChartState.Error);
                    if (spltbHistoryErrors.Visible)
                    {
                        spltbHistoryErrors.BringToFront();
                    }
                }


                if (spltbRealTimeErrors.Visible != (RTS == ChartState.Error))
                {
                    spltbRealTimeErrors.Visible = (RTS == ChartState.Error);
                    if (spltbRealTimeErrors.Visible)
                    {
                        spltbRealTimeErrors.BringToFront();
                    }
                    bControlsLocationChanged = true;
                }

                // After any visibility change, a visible real-time button sits 2 px right of the
                // history button. If the history button is hidden, it takes that button's location
                // instead.
                if (bControlsLocationChanged && (spltbRealTimeErrors.Visible))
                {
                    Point p = Point.Empty;
                    if (spltbHistoryErrors.Visible)
                    {
                        p = new Point(spltbHistoryErrors.Right + 2, spltbHistoryErrors.Top);
                    }
                    else
                    {
                        p = spltbHistoryErrors.Location;
                    }
                    spltbRealTimeErrors.Location = p;
                }

                // The tab page icon follows the same state priority: errors, then loading, then
                // waiting, then a spread or no icon. Page comes from Tag.
                if (HS == ChartState.Error || RTS == ChartState.Error)
                {
                    if (Page.ImageIndex != 36)
                    {
                        Page.ImageIndex = 36;
                    }
                }
                else if (HS == ChartState.Loading)
                {
                    Page.ImageIndex = 42;
                }
                else if (HS == ChartState.Wait)
                {
                    Page.ImageIndex = 43;
                }
                else
                {
                    if (DFM is ComplexDataManager)
                    {
                        if (Page.ImageIndex != 34)
                        {
                            Page.ImageIndex = 34;
                        }
                    }
                    else if (Page.ImageIndex != -1)
                    {
                        Page.ImageIndex = -1;
                    }
                }

                // Redraws only when the watermark or progress actually changed. A watermark change
                // also writes its type and progress.
                bool bInvalidate = false;

                if (sWaterMark != ChartControl.Chart.Watermark)
                {
                    ChartControl.Chart.Watermark = sWaterMark;
                    ChartControl.Chart.WatermarkType = wtt;
                    ChartControl.Chart.Progress = iProgress;
                    bInvalidate = true;
                }
                if (iProgress != ChartControl.Chart.Progress || bProgress != ChartControl.Chart.ShowProgress)
                {
                    ChartControl.Chart.Progress = iProgress;
                    ChartControl.Chart.ShowProgress = bProgress;
                    bInvalidate = true;
                }

                if (bInvalidate)
                {
                    ChartControl.NeedRedraw();
                }
            }

            // Suspended stops only the rebind step below; all state updates above have already
            // run.
            if (_bSuspended) return;

            if (m_bRebind)
            {
                m_bRebind = false;
                // The flag is cleared before rebinding, and ResetYAfterXChanged is passed to the
                // rebind.
                ChartControl.NeedRebind(ChartControl.ResetYAfterXChanged);
            }

            if (m_bRebindLB)
            {
                m_bRebindLB = false;                
                // Last-bar variant: the extra true argument asks for a rebind that covers only the
                // last bar.
                ChartControl.NeedRebind(ChartControl.ResetYAfterXChanged, true);
            }
        }

        /// <summary>
        /// Casts Tag to the hosting tab page, so Tag must hold one whenever the timer reaches the
        /// tab icon code.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage Page
        {
            get
            {
                return (Crownwood.DotNetMagic.Controls.TabPage)Tag;
            }
        }

        /// <summary>
        /// Inserts a new formula area through the chart control.
        /// </summary>
        private void pmcAddNewArea_Click(object sender, EventArgs e)
        {
            ChartControl.InsertNewFormula();
        }

        private void pmcAddNewFormula_Click(object sender, EventArgs e)
        {
            // The formula editor works under the Plugins folder of the configured path.
            ChartControl.AddNewFormula(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Plugins"));
        }

        /// <summary>
        /// Closes the selected area, then lets the main form refresh its formula list.
        /// </summary>
        private void pmcCloseFormula_Click(object sender, EventArgs e)
        {
            ChartControl.CloseArea(ChartControl.Chart.SelectedArea);
            MainForm.Instance.UpdateFormulas();
        }

        /// <summary>
        /// Edits the selected area's formula, then refreshes the main form's formula list.
        /// </summary>
        private void pmcEditFormula_Click(object sender, EventArgs e)
        {
            ChartControl.EditFormula(ChartControl.Chart.SelectedArea);
            MainForm.Instance.UpdateFormulas();
        }

        /// <summary>
        /// Opens formula source editing, then refreshes the main form's formula list.
        /// </summary>
        private void pmcEditFormulaSrc_Click(object sender, EventArgs e)
        {
            ChartControl.EditFormula();
            MainForm.Instance.UpdateFormulas();
        }

        /// <summary>
        /// Same path as the settings dialog opened elsewhere, via ChartSettings.
        /// </summary>
        private void pmcProperties_Click(object sender, EventArgs e)
        {
            ChartSettings();
        }

        /// <summary>
        /// Opens study properties for the selected formula data and redraws only on OK. Without a
        /// selection nothing happens.
        /// </summary>
        private void pmcOProperties_Click(object sender, EventArgs e)
        {
            //
            // Show properties of corresponding formula:
            //
            Melsator.Finance.FormulaData fd = ChartControl.Chart.GetSelectedData();
            if (!Object.Equals(fd, null))
            {
                FrmStudyProperties fsp = new FrmStudyProperties(fd);
                if (fsp.ShowDialog(this) == DialogResult.OK)
                {
                    ChartControl.NeedRedraw();
                }
            }
        }

        /// <summary>
        /// Toggles the cross cursor and lets the main form refresh its interface state.
        /// </summary>
        private void pmcCrossCursor_Click(object sender, EventArgs e)
        {
            ChartControl.ShowCrossCursor = (!ChartControl.ShowCrossCursor);
            MainForm.Instance.UpdateInterface();
        }

        /// <summary>
        /// Toggles statistics and lets the main form refresh its interface state.
        /// </summary>
        private void pmcShowStatistics_Click(object sender, EventArgs e)
        {
            ChartControl.ShowStatistic = (!ChartControl.ShowStatistic);
            MainForm.Instance.UpdateInterface();
        }

        /// <summary>
        /// Every view change reapplies date formats, precision and the reported scale.
        /// </summary>
        private void ChartControl_ViewChanged(object sender, Melsator.Finance.ViewChangedArgs e)
        {
            ApplyChartNumbersFormat();
        }

        /// <summary>
        /// Sets the cursor and x-axis date formats from the cycle base; for Day, the axis shows
        /// "yyyy-MM-dd" and the cursor adds the weekday. Every area then gets DFM.Precision and the
        /// y-axis format "f" plus the precision, so a precision of 4 gives "f4". Last, it reports
        /// the selected or main area's y-range and the bar count to the main form. With DC null,
        /// only the date formats are skipped.
        /// </summary>
        public void ApplyChartNumbersFormat()
        {
            if (!Object.Equals(DFM.DC, null))
            {
                switch (DFM.DC.CycleBase)
                {
                    case DataCycleBase.Year:
                        ChartControl.Chart.XCursorFormat = "yyyy";
                        ChartControl.Chart.AxisXFormat = "yyyy";
                        break;
                    case DataCycleBase.Quarter:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM";
                        ChartControl.Chart.AxisXFormat = "yyyy-MM";
                        break;
                    case DataCycleBase.Month:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM";
                        ChartControl.Chart.AxisXFormat = "yyyy-MM";
                        break;
                    case DataCycleBase.Week:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM";
                        ChartControl.Chart.AxisXFormat = "yyyy-MM";
                        break;
                    case DataCycleBase.Day:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM-dd dddd";
                        ChartControl.Chart.AxisXFormat = "yyyy-MM-dd";
                        break;
                    case DataCycleBase.HalfSession:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM-dd dddd";
                        ChartControl.Chart.AxisXFormat = "yyyy-MM-dd";
                        break;
                    case DataCycleBase.Hour:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM-dd HH:mm";
                        ChartControl.Chart.AxisXFormat = "M-dd HH:mm";
                        break;
                    case DataCycleBase.Minute:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM-dd HH:mm";
                        ChartControl.Chart.AxisXFormat = "M-dd HH:mm";
                        break;
                    case DataCycleBase.Tick:
                        ChartControl.Chart.XCursorFormat = "yyyy-MM-dd HH:mm:ss";
                        ChartControl.Chart.AxisXFormat = "HH:mm:ss";
                        break;
                }
            }
            string sFormat = "f";
            foreach (FormulaArea fa in ChartControl.Chart.Areas.GetSafeList())
            {
                fa.Precision = DFM.Precision;
                fa.AxisY.Format = sFormat + DFM.Precision.ToString();
            }
            {
                // Falls back to the main area when no area is selected.
                FormulaArea fa = ChartControl.Chart.SelectedArea;
                if (Object.Equals(fa, null))
                {
                    fa = ChartControl.Chart.MainArea;
                }
                MainForm.Instance.SetCurrentScale(sGUID, fa.AxisY.MaxY - fa.AxisY.MinY, ChartBars);
            }
        }

        /// <summary>
        /// A manual rescale turns ResetYAfterXChanged off, only if it was on, and refreshes the
        /// main form. BeforeZoomChanged turns it back on.
        /// </summary>
        private void ChartControl_ManualRescale()
        {
            if (ChartControl.ResetYAfterXChanged)
            {
                ChartControl.ResetYAfterXChanged = false;
                MainForm.Instance.UpdateInterface();
            }
        }

        /// <summary>
        /// Marks this chart's object manager as the active one by GUID.
        /// </summary>
        public void SetActive()
        {
            ObjectManager.ActiveOM = om.GUID;
        }

        /// <summary>
        /// Each data bind scrolls the chart to its last bar.
        /// </summary>
        private void ChartControl_AfterBindData(object sender, BindDataEventArgs e)
        {
            ChartControl.ScrollToLastBar();
        }

        /// <summary>
        /// Only refreshes the main form's interface; the visibility argument is not used here.
        /// </summary>
        private void ChartControl_OnStatisticsVisibleChanged(bool bVisible)
        {
            MainForm.Instance.UpdateInterface();
        }

        /// <summary>
        /// Any zoom switches automatic y reset back on.
        /// </summary>
        private void ChartControl_BeforeZoomChanged()
        {
            ChartControl.ResetYAfterXChanged = true;
        }

        /// <summary>
        /// Relays area selection changes to this control's SelectedAreaChanged subscribers,
        /// checking for null first.
        /// </summary>
        private void ChartControl_SelectedAreaChanged(FormulaArea fa)
        {
            if (_selectedAreaChanged != null)
            {
                _selectedAreaChanged(this);
            }
        }

        /// <summary>
        /// Work deferred to painting. Areas stored in WCFG.XAreas are loaded and WCFG is cleared,
        /// so this happens once after each assignment. A pending bMove0Bars then moves 0 bars once.
        /// </summary>
        private void ChartControl_Paint(object sender, PaintEventArgs e)
        {
            //
            // Load previously unloaded config --------------
            //
            if (WCFG != null)
            {
                XmlElement xmlAreasPart = WCFG.XAreas;
                if (xmlAreasPart != null)
                {
                    ChartControl.Chart.LoadAreasFromXml(xmlAreasPart);
                    ChartControl.NeedRefresh();
                }
                WCFG = null;
            }
            if (bMove0Bars)
            {
                bMove0Bars = false;
                ChartControl.MoveChartXBars(0);
            }
        }

        /// <summary>
        /// Maintains two issue lines: IssueMessage from SymbolDataManager for this DFM, and
        /// IssueMessage1 from DFM itself. Each one redraws only when its text changed.
        /// </summary>
        public void UpdateIssueMessage()
        {
            string sIssueMessage = SymbolDataManager.Instance.IssueRtMessage(DFM);
            if (sIssueMessage != ChartControl.Chart.IssueMessage)
            {
                ChartControl.Chart.IssueMessage = sIssueMessage;
                ChartControl.NeedRedraw();
            }

            if (DFM.IssueMessage != ChartControl.Chart.IssueMessage1)
            {
                ChartControl.Chart.IssueMessage1 = DFM.IssueMessage;
                ChartControl.NeedRedraw();
            }
        }

        /// <summary>
        /// Escort charts keyed by ticker name. A closed chart keeps its key with a null value, so
        /// readers check for null and relaunching reuses the key.
        /// </summary>
        private readonly Dictionary<String, CtrlEscortChart> dEscortCharts =
            new Dictionary<String, CtrlEscortChart>();

        /// <summary>
        /// Pending open and close requests; Open/CloseSupplementaryChart add to it and only the
        /// timer drains it.
        /// </summary>
        private readonly Queue<EscortChartMessage> qEscortChartMessageQueue = new Queue <EscortChartMessage>();

        /// <summary>
        /// Queues the size tool state for the current cycle base.
        /// </summary>
        public virtual void UpdateStateMessage()
        {
            LoaderUpdateVisible(DFM.DC.CycleBase);
        }

        /// <summary>
        /// Checks whether DFM has data for dcb, records the answer for the timer and returns it. It
        /// touches no controls, only fields.
        /// </summary>
        private bool LoaderUpdateVisible(DataCycleBase dcb)
        {
            bool b = DFM.IsDataExist(dcb);
            bInvokeLoaderUpdateVisible = true;
            bInvokeLoaderUpdateVisibleShow = b;
            return b;
        }

        /// <summary>
        /// Sets the size tool's Enabled to the recorded answer, going through Invoke when called
        /// off the UI thread. Nothing is written when the value is already equal.
        /// </summary>
        private void LoaderUpdateVisibleInt()
        {
            VoidHandler tbATSCVE = null;
            if (_stSizeToolControl.Enabled != bInvokeLoaderUpdateVisibleShow)
            {
                if (InvokeRequired)
                {
                    if (tbATSCVE == null)
                    {
                        tbATSCVE = delegate
                                                {
                                                    _stSizeToolControl.Enabled = bInvokeLoaderUpdateVisibleShow;
                                                };
                    }
                    Invoke(tbATSCVE);
                }
                else
                {
                    _stSizeToolControl.Enabled = bInvokeLoaderUpdateVisibleShow;
                }
            }
        }

        /// <summary>
        /// Only queues the request; the chart closes on the next timer tick.
        /// </summary>
        public virtual void CloseSupplementaryChart(string sTickerName)
        {
            EscortChartMessage ecm = new EscortChartMessage();
            ecm.TickerName = sTickerName;
            ecm.Action = EscortChartMessage.EscortChartMessage_Action.Close;
            qEscortChartMessageQueue.Enqueue(ecm);
        }

        /// <summary>
        /// Only queues the request; the chart opens on the next timer tick.
        /// </summary>
        public virtual void OpenSupplementaryChart(string sTickerName)
        {
            EscortChartMessage ecm = new EscortChartMessage();
            ecm.TickerName = sTickerName;
            ecm.Action = EscortChartMessage.EscortChartMessage_Action.Open;
            qEscortChartMessageQueue.Enqueue(ecm);
        }

        /// <summary>
        /// Returns the escort chart's IQM for the ticker. It returns null when no chart is recorded
        /// or the recorded one is closed.
        /// </summary>
        public virtual IDataFeedManager GetSupplementaryIQM(string sTickerName)
        {
            if (dEscortCharts.ContainsKey(sTickerName))
            {
                if (!Object.Equals(dEscortCharts[sTickerName], null)) return dEscortCharts[sTickerName].IQM;
            }
            return null;
        }

        /// <summary>
        /// Asks the chart whether its areas are initialized.
        /// </summary>
        public virtual bool AreAreasInitialized
        {
            get
            {
                return ChartControl.Chart.AreAreasInitialized();
            }
        }

        /// <summary>
        /// Data feed manager assigned by SetDataManager. Most members dereference it, so they need
        /// SetDataManager first.
        /// </summary>
        public BrareNex.DataFeed.IDataFeedManager DFM;

        /// <summary>
        /// Escort charts and other callers get the chart control as the parent, not this user
        /// control.
        /// </summary>
        public virtual Control ParentControl
        {
            get
            {
                return ChartControl;
            }
        }

        /// <summary>
        /// Pending config; Paint loads its XAreas once and then sets it back to null.
        /// </summary>
        public virtual WinChartConfig WCFG
        {
            get
            {
                return wcfg;
            }
            set
            {
                wcfg = value;
            }
        }
        private WinChartConfig wcfg;

        /// <summary>
        /// Closes one chart per pass and restarts the enumeration, because CloseEscortChart writes
        /// null into dEscortCharts and enumeration cannot continue after a write. It stops when a
        /// pass closes nothing; the keys remain with null values.
        /// </summary>
        public void CloseAllEscortCharts()
        {
            bool bMoreCharts = true;
            while (bMoreCharts)
            {
                bMoreCharts = false;
                foreach (String sTickerName in dEscortCharts.Keys)
                {
                    if (CloseEscortChart(sTickerName))
                    {
                        bMoreCharts = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the escort chart, unhooks its rebind and refresh events, removes it from
        /// Controls and sets its entry to null. Returns true only when an open chart was closed,
        /// and false for unknown or already closed tickers.
        /// </summary>
        public bool CloseEscortChart(string sTickerName)
        {
            if (dEscortCharts.ContainsKey(sTickerName))
            {
                if (!Object.Equals(dEscortCharts[sTickerName], null))
                {
                    dEscortCharts[sTickerName].DetachEvents();

                    dEscortCharts[sTickerName].OnNeedRebind -= new VoidHandler(ecf_OnNeedRebind);
                    dEscortCharts[sTickerName].OnNeedRefresh -= new VoidHandler(ecf_OnNeedRefresh);
                    Controls.Remove(dEscortCharts[sTickerName]);
                    dEscortCharts[sTickerName] = null;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true at once if an open chart exists. Otherwise it looks the ticker up and
        /// returns false unless it is a TickerWrapper. It then creates the escort chart over
        /// ChartControl, binds it to DFM's cycle, loads a forced config built from this chart and
        /// its bars, hooks its events and places it at (10,10). AllowConnect stays off during
        /// setup, and finally restores it even on exceptions or the early false return.
        /// </summary>
        public bool LaunchEscortChart(string sTickerName)
        {
            if (dEscortCharts.ContainsKey(sTickerName))
            {
                if (!Object.Equals(dEscortCharts[sTickerName], null))
                {
                    return true;
                }
            }
            SymbolDataManager.Instance.AllowConnect = false;
            try
            {
                BaseWrapper bw = MainForm.Instance.TickersCollection.Find(sTickerName);
                if ((Object.Equals(bw, null)) || (!(bw is TickerWrapper))) return false;
                TickerWrapper tw = (TickerWrapper)bw;
                CtrlEscortChart ecf = MainForm.Instance.CreateNewEscortChart(this, spltbHistoryErrors);
                ecf.EnclosingControl = ChartControl;
                ecf.InitializeControls(tw.TickerNameTag);
                // Recorded before SetDataManager and LoadConfig, so the entry exists even if a
                // later step throws.
                dEscortCharts[sTickerName] = ecf;
                ecf.SetDataManager(tw, DFM.DC);
                WinChartConfig wcfg = new WinChartConfig(this);
                ecf.LoadConfig(wcfg, true);
                ecf.UpdateBars(ecf.IQM.DC.CycleBase, ecf.IQM.DC.Repeat);
                ecf.OnNeedRebind += new VoidHandler(ecf_OnNeedRebind);
                ecf.OnNeedRefresh += new VoidHandler(ecf_OnNeedRefresh);
                ecf.BringToFront();
                ecf.Location = new Point(10, 10);
                NeedRefresh();
                return true;
            }
            finally
            {
                SymbolDataManager.Instance.AllowConnect = true;
            }
        }

        public ObjectManager ObjectManager
        {
            get { return om; }
        }

        /// <summary>
        /// True if an open escort chart, or either leg of a spread one, is for ticker ID and has
        /// both real-time and history feeds set to something other than None.
        /// </summary>
        public bool HasOpenedEscortCharts(int ID)
        {
            foreach (CtrlEscortChart ecf in dEscortCharts.Values)
            {
                if (!Object.Equals(ecf, null))
                {
                    if (ecf.IQM is SimpleDataManager)
                    {
                        if ((ecf.IQM.Ticker.ID == ID) && (ecf.IQM.CurrentRTDataFeed != EDataFeed.None) && (ecf.IQM.CurrentHDataFeed != EDataFeed.None))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        ComplexDataManager cdm = (ComplexDataManager)ecf.IQM;
                        if ((cdm.IQMA.Ticker.ID == ID) && (cdm.IQMA.CurrentRTDataFeed != EDataFeed.None) && (cdm.IQMA.CurrentHDataFeed != EDataFeed.None))
                        {
                            return true;
                        }
                        if ((cdm.IQMB.Ticker.ID == ID) && (cdm.IQMB.CurrentRTDataFeed != EDataFeed.None) && (cdm.IQMB.CurrentHDataFeed != EDataFeed.None))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Counts matches whose normalized cycle base equals dcb. A spread escort chart counts
        /// twice when both legs are the same ticker on that base.
        /// </summary>
        public int HasOpenedEscortCharts(int ID, DataCycleBase dcb)
        {
            int iRes = 0;
            foreach (CtrlEscortChart ecf in dEscortCharts.Values)
            {
                if (!Object.Equals(ecf, null))
                {
                    if (ecf.IQM is SimpleDataManager)
                    {
                        if (ecf.IQM.Ticker.ID == ID && dcb == SimpleDataManager.NormalizeDc(ecf.IQM.DC.CycleBase))
                        {
                            iRes++;
                        }
                    }
                    else
                    {
                        ComplexDataManager cdm = (ComplexDataManager)ecf.IQM;
                        if ((cdm.IQMA.Ticker.ID == ID) && (dcb == SimpleDataManager.NormalizeDc(cdm.IQMA.DC.CycleBase)))
                            {
                                iRes++;
                            }
                        if ((cdm.IQMB.Ticker.ID == ID) && (dcb == SimpleDataManager.NormalizeDc(cdm.IQMB.DC.CycleBase)))
                            {
                                iRes++;
                            }
                    }
                }
            }
            return iRes;
        }

        /// <summary>
        /// Escort chart refresh requests are forwarded to this chart's control.
        /// </summary>
        void ecf_OnNeedRefresh()
        {
            NeedRefresh();
        }

        /// <summary>
        /// Escort chart rebind requests are forwarded to this chart's control.
        /// </summary>
        void ecf_OnNeedRebind()
        {
            NeedRebind();
        }

        /// <summary>
        /// Highlights panel A and, for a spread, makes leg A active, refreshing chart info only on
        /// a real change. It focuses the chart when no area is selected.
        /// </summary>
        private void controlSymbolA_Click(object sender, EventArgs e)
        {
            pnlSymbolB.BackColor = SystemColors.Control;
            pnlSymbolA.BackColor = Color.LightSteelBlue;
            if (DFM is ComplexDataManager)
            {
                if (((ComplexDataManager) DFM).ActiveTicker != ComplexDataManager.ESpreadTicker.A)
                {
                    ((ComplexDataManager) DFM).ActiveTicker = ComplexDataManager.ESpreadTicker.A;
                    MainForm.Instance.UpdateChartInfo(false);
                }
            }
            if (object.Equals(ChartControl.Chart.SelectedArea,null))
            {
                ChartControl.Focus();
            }
        }

        /// <summary>
        /// Mirror of controlSymbolA_Click for leg B.
        /// </summary>
        private void controlSymbolB_Click(object sender, EventArgs e)
        {
            pnlSymbolA.BackColor = SystemColors.Control;
            pnlSymbolB.BackColor = Color.LightSteelBlue;
            if (DFM is ComplexDataManager)
            {
                if (((ComplexDataManager) DFM).ActiveTicker != ComplexDataManager.ESpreadTicker.B)
                {
                    ((ComplexDataManager) DFM).ActiveTicker = ComplexDataManager.ESpreadTicker.B;
                    MainForm.Instance.UpdateChartInfo(false);
                }
            }
            if (object.Equals(ChartControl.Chart.SelectedArea, null))
            {
                ChartControl.Focus();
            }
        }

        /// <summary>
        /// Clicks on the strip itself only return focus to the chart when no area is selected.
        /// </summary>
        private void pnlSpreadControls_Click(object sender, EventArgs e)
        {
            if (object.Equals(ChartControl.Chart.SelectedArea, null))
            {
                ChartControl.Focus();
            }
        }

        /// <summary>
        /// Resets the history state through the data manager.
        /// </summary>
        private void tsmiHistReload_Click(object sender, EventArgs e)
        {
            DFM.ResetHistoryState();
        }

        /// <summary>
        /// Only one errors window is kept; opening another closes the previous one if it is
        /// visible.
        /// </summary>
        private FrmErrorsList frmErrList;

        private void tsmiHistErrorsList_Click(object sender, EventArgs e)
        {
            if (frmErrList != null && frmErrList.Visible)
            {
                frmErrList.Close();
            }
            frmErrList = new FrmErrorsList();
            // Lists DFM.HistoryErrors. The window sits just below and right of the history button,
            // converted to screen coordinates, and is owned by the main form.
            frmErrList.Inititalize("History Errors : " + DFM.Ticker.TickerNameTag, DFM.HistoryErrors);
            frmErrList.Location = PointToScreen(new Point(spltbHistoryErrors.Right + 2, spltbHistoryErrors.Bottom + 2));
            frmErrList.Show(MainForm.Instance);
        }

        /// <summary>
        /// Acts only for TickerWrapper tickers: resets the real-time state and then the ticker's
        /// current real-time feed.
        /// </summary>
        private void tsmiHistReset_Click(object sender, EventArgs e)
        {
            if (!(DFM.Ticker is TickerWrapper))
                return;

            DFM.ResetRealTimeState();
            SymbolDataManager.Instance.ResetTicker((TickerWrapper)DFM.Ticker, DFM.CurrentRTDataFeed);
        }

        private void tsmiRealTimeErrorsList_Click(object sender, EventArgs e)
        {
            if (frmErrList != null && frmErrList.Visible)
            {
                frmErrList.Close();
            }
            frmErrList = new FrmErrorsList();
            // Lists DFM.TickerErros, placed below and right of the real-time button.
            frmErrList.Inititalize("Real Time Data Errors : " + DFM.Ticker.TickerNameTag, DFM.TickerErros);
            frmErrList.Location = PointToScreen(new Point(spltbRealTimeErrors.Right + 2, spltbRealTimeErrors.Bottom + 2));
            frmErrList.Show(MainForm.Instance);
        }

        /// <summary>
        /// Shift or Ctrl with D or B moves the MurreyMath start date. D moves by one calendar day,
        /// forward with Shift and back with Ctrl. B moves by one bar index in the same directions.
        /// C is caught but does nothing, and Shift is checked before Ctrl. Each handled key redraws
        /// and marks the event handled.
        /// </summary>
        private void ChartControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.D:
                        ChartControl.Chart.MurreyMathConfig.StartDate = ChartControl.Chart.MurreyMathConfig.StartDate.AddDays(1);
                        ChartControl.NeedRedraw();
                        e.Handled = true;
                        break;
                    case Keys.B:
                        // Forward by one bar: the start date's index, for example 120, becomes 121
                        // and is converted back to a date.
                        int index = ChartControl.Chart.DateToIndex(ChartControl.Chart.MurreyMathConfig.StartDate);
                        ChartControl.Chart.MurreyMathConfig.StartDate = ChartControl.Chart.IndexToDate(++index);
                        ChartControl.NeedRedraw();
                        e.Handled = true;
                        break;
                    case Keys.C:
                        break;
                }
            }
            else if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.D:
                        ChartControl.Chart.MurreyMathConfig.StartDate = ChartControl.Chart.MurreyMathConfig.StartDate.AddDays(-1);
                        ChartControl.NeedRedraw();
                        e.Handled = true;
                        break;
                    case Keys.B:
                        int index = ChartControl.Chart.DateToIndex(ChartControl.Chart.MurreyMathConfig.StartDate);
                        // Back by one bar goes through the double-date conversion and FromOADate;
                        // for example, index 120 becomes 119.
                        double date = ChartControl.Chart.IndexToDoubleDate(--index, ChartControl.Chart.DataProvider, true);
                        ChartControl.Chart.MurreyMathConfig.StartDate = DateTime.FromOADate(date);
                        ChartControl.NeedRedraw();
                        e.Handled = true;
                        break;
                    case Keys.C:
                        break;
                }
            }
        }

        /// <summary>
        /// Queue item for a deferred escort chart open or close, keyed by ticker name.
        /// </summary>
        private class EscortChartMessage
        {
            public string TickerName;
            public EscortChartMessage_Action Action;

            public enum EscortChartMessage_Action
            {
                Open = 0,
                Close = 1,
            }
        }
    }

}
