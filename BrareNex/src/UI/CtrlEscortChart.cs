/*
 * Shows a small draggable badge for one ticker: a progress bar labelled with the ticker name and a
 * short status label, both driven by a data manager held in IQM. SetDataManager creates that
 * manager and subscribes its events. InitializeControls lays out the children and starts a 500 ms
 * timer that polls the manager's history and real-time states through UpdateStatus. LoadConfig
 * copies chart settings into the manager and asks for new bars once if anything changed. Manager
 * events are passed on to listeners as OnNeedRefresh and OnNeedRebind, and DetachEvents undoes the
 * subscriptions; it needs both InitializeControls and SetDataManager to have run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrareNex.UI.Common;
using Melsator.Finance;
using BrareNex.DataFeed;
using BrareNex.Collections;

namespace BrareNex.UI
{
    public partial class CtrlEscortChart : UserControl, IChart
    {
        #region Events
        public event VoidHandler OnNeedRebind;
        public event VoidHandler OnNeedRefresh;
        #endregion

        #region Public methods
        /// <summary>
        /// The IChart members from here down are default stubs that return null, false or black
        /// pens and ignore assigned values; ParentControl returns the control itself.
        /// </summary>
        public virtual void ResetChartControl(){ }
        #endregion

        public CtrlEscortChart()
        {
            InitializeComponent();
        }

        #region Public properties
        public virtual TimePeriod[] TimePeriods
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public virtual bool ShowSessions
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public virtual Pen SessionsPen
        {
            get
            {
                return Pens.Black;
            }
            set
            {
            }
        }
        public virtual Pen GridPen
        {
            get
            {
                return Pens.Black;
            }
            set
            {
            }
        }

        public virtual void NeedRebind()
        {
        }
        public virtual void NeedRefresh()
        {
        }
        public virtual bool AreAreasInitialized
        {
            get
            {
                return false;
            }
        }
        public virtual Control ParentControl
        {
            get
            {
                return this;
            }
        }

        private WinChartConfig wcfg;

        /// <summary>
        /// Only stores the value. LoadConfig takes a parameter with the same name, so inside
        /// LoadConfig this field is not read.
        /// </summary>
        public virtual WinChartConfig WCFG
        {
            get
            {
                return wcfg;
            }
            set
            {
               wcfg=value;
            }
        }
        public virtual void UpdateStateMessage()
        {
        }

        public virtual void OpenSupplementaryChart(string sTickerName)
        {
        }

        public virtual void CloseSupplementaryChart(string sTickerName)
        {
        }

        public virtual IDataFeedManager GetSupplementaryIQM(string sTicker)
        {
            return null;
        }
        #endregion
        
        #region Initialization/Finalization
        public IDataFeedManager IQM;
        private Timer tRebind;

        /// <summary>
        /// Overrides the designer layout with slightly smaller sizes and puts the ticker name on
        /// the progress bar. The timer is the Windows Forms one, so Tick runs on the UI thread and
        /// UpdateStatus can set label properties directly.
        /// </summary>
        public void InitializeControls(string sTickerName)
        {
            Size = new Size(107, 18);
            pgLoadProgress.Location = new Point(0,0);
            pgLoadProgress.Size = new Size(85,17);
            pgLoadProgress.Message = sTickerName;

            lbStatus.Location = new Point(85,-1);
            lbStatus.Size = new Size(21,18);
            lbStatus.ForeColor = Color.Black;

            tRebind = new Timer();
            tRebind.Tick += new EventHandler(tRebind_Tick);
            tRebind.Interval = 500;
            tRebind.Start();
        }
        /// <summary>
        /// The history state wins: real-time state is only checked when history is none of Offline,
        /// Synchronization, Error, Wait or Loading. For example, history Loading with Progresss at
        /// 0 gives a green "OK" and a bar value of 1, so a load that has started never shows an
        /// empty bar.
        /// </summary>
        public void UpdateStatus()
        {
            ChartState cState = RTState;
            ChartState cHState = HState;

            // Clears the bar in every state except Loading, so a finished or failed load leaves no
            // stale progress.
            if (cHState != ChartState.Loading)
                pgLoadProgress.Value = 0;
            if (cHState == ChartState.Offline)
            {
                lbStatus.Text = "O";
                lbStatus.BackColor = Color.LightGray;
                return;
            }
            if (cHState == ChartState.Synchronization)
            {
                lbStatus.Text = "S";
                lbStatus.BackColor = Color.Green;
                return;
            }
            if (cHState == ChartState.Error)
            {
                lbStatus.Text = "!";
                lbStatus.BackColor = Color.Red;
                return;
            }
            if (cHState == ChartState.Wait)
            {
                lbStatus.Text = "W";
                lbStatus.BackColor = Color.Yellow;
                return;
            }

            if (cHState == ChartState.Loading)
            {
                lbStatus.Text = "OK";
                lbStatus.BackColor = Color.Green;
                pgLoadProgress.Value = (int)(IQM.Progresss==0?1:IQM.Progresss);
                // Forces an immediate repaint so the new bar value shows while loading goes on.
                Refresh();
                return;
            }
            if (cState == ChartState.Error)
            {
                lbStatus.Text = "!";
                lbStatus.BackColor = Color.Red;
                return;
            }
            lbStatus.Text = "OK";
            lbStatus.BackColor = Color.Green;
        }
        public void DetachEvents()
        {
            // Removing a newly built delegate works because delegates compare equal by target and
            // method. The timer itself is not stopped here.
            tRebind.Tick -= new EventHandler(tRebind_Tick);
            IQM.StopRetrievingHistory();
            IQM.DetachEvents();
            IQM.OnDataFeedMessage -= new EventNoArgsHandler(IQM_OnDataFeedMessage);
            IQM.OnDaysSaved -= new EventNoArgsHandler(IQ_OnDaysSaved);
            IQM.OnDataLoaded -= new EventNoArgsHandler(IQM_OnDataLoaded);
            IQM.OnMinutesSaved -= new EventNoArgsHandler(IQ_OnMinutesSaved);
            IQM.OnMinuteHistoryLoaded -= new EventNoArgsHandler(IQ_OnMinuteHistoryLoaded);
            IQM.OnIntermediateHistoryLoad -= new EventNoArgsHandler(IQ_OnIntermediateHistoryLoad);
            IQM.OnTick -= new OnTickHandler(IQ_OnTick);
            // Removes the progress bar and label from the control.
            Controls.Clear();
        }
        #endregion

        #region Utilities
        public EDataFeed CurrentRTDataFeed
        {
            get
            {
                return IQM.CurrentRTDataFeed;
            }
        }
        public EDataFeed CurrentHDataFeed
        {
            get
            {
                return IQM.CurrentHDataFeed;
            }
        }
        /// <summary>
        /// Each settings group is compared with the manager and copied only when it differs,
        /// setting one flag so UpdateBars runs at most once per call. Passing bForce reapplies the
        /// sessions even when they are unchanged.
        /// </summary>
        public void LoadConfig(WinChartConfig wcfg,bool bForce)
        {
            bool bNeedUpdateBars = false;    //Indicate whether we need UpdateBars
            if (wcfg.SessionsChanged || bForce)
            { // if custom sessions are changed, we need to update
                IQM.UseCustomSessions = wcfg.UseCustomSessions;
                IQM.CustomSessions = wcfg.CustomSessions;
                // Clearing the flag on the shared config stops the next call from applying the
                // same sessions again.
                wcfg.SessionsChanged = false;
                IQM.ResetFSB();
                // Only unforced changes are passed to the watched-ticker entry, keyed by this
                // manager's GUID.
                if (!bForce)
                {
                    WatchedTicker wt = SymbolDataManager.Instance.WatchedTicker(IQM.Ticker, IQM.CurrentRTDataFeed, true);
                    if (wt != null)
                    {
                        wt.UpdateSessions(IQM.GUID, wcfg.CustomSessions);
                    }
                }
                bNeedUpdateBars = true;
            }
            if (IQM != null)
            {
                // Any change in cycle base, repeat or bar count replaces the whole DataCycle; for
                // example, moving from repeat 5 to repeat 15 builds a new DataCycle with 15.
                if (IQM.DC == null
                    || IQM.DC.CycleBase != wcfg.DataCycleBase
                    || IQM.DC.Repeat != wcfg.CBRepeat
                    || IQM.BarCount != wcfg.Bars)
                {
                    IQM.DC = new DataCycle(wcfg.DataCycleBase, wcfg.CBRepeat);
                    IQM.BarCount = wcfg.Bars;
                    bNeedUpdateBars = true;
                }
            }
            if (IQM != null)
            {
                if (IQM.NumFutureBars != wcfg.FutureBars
                    || IQM.UseFutureBars != wcfg.ShowFutureBars)
                {
                    IQM.NumFutureBars = wcfg.FutureBars;
                    IQM.UseFutureBars = wcfg.ShowFutureBars;
                    bNeedUpdateBars = true;
                }
            }
            if (IQM != null)
            {
                if (IQM.FilterData != wcfg.ApplyFilterData
                    || IQM.FilterDataPercent != wcfg.FilterData)
                {
                    IQM.FilterDataPercent = wcfg.FilterData;
                    IQM.FilterData = wcfg.ApplyFilterData;
                    bNeedUpdateBars = true;
                }
            }
            if (IQM != null)
            {
                if (IQM.HistoryBaseline != wcfg.HistoryBaseline
                    || IQM.HistoryBaselineDT != wcfg.HistoryBaselineDT)
                {
                    IQM.HistoryBaselineDT = wcfg.HistoryBaselineDT;
                    IQM.HistoryBaseline = wcfg.HistoryBaseline;
                    bNeedUpdateBars = true;
                }
            }
            if (IQM != null)
            {
                // Both feeds are picked again from the ticker for the current cycle base, so
                // changing the cycle can switch which feeds are used.
                if (IQM.CurrentRTDataFeed != IQM.Ticker.GetCorrespondingRTDF(IQM.DC.CycleBase))
                    IQM.CurrentRTDataFeed = IQM.Ticker.GetCorrespondingRTDF(IQM.DC.CycleBase);
                if (IQM.CurrentHDataFeed != IQM.Ticker.GetCorrespondingHDF(IQM.DC.CycleBase))
                    IQM.CurrentHDataFeed = IQM.Ticker.GetCorrespondingHDF(IQM.DC.CycleBase);
            }

            if (bNeedUpdateBars)
                IQM.UpdateBars(wcfg.DataCycleBase, wcfg.CBRepeat, FixedTime);
        }
        public bool FixedTime
        {
            get
            {
                return IQM.FixedTime;
            }
            // Does nothing when the value is unchanged; otherwise the new value reaches the
            // manager only through UpdateBars, with the current cycle.
            set
            {
                if (IQM.FixedTime != value)
                    IQM.UpdateBars(IQM.DC.CycleBase, IQM.DC.Repeat, value);
            }
        }
        #endregion

        #region Initialization/Finalizations

        public void SetDataManager(TickerWrapper t, DataCycle dataCycle)
        {
            // Simple mode: builds the manager, subscribes the same handlers that DetachEvents
            // removes, then sets the cycle and the chart mode.
            IQM = new SimpleDataManager(t, this);
            IQM.OnDataFeedMessage += new EventNoArgsHandler(IQM_OnDataFeedMessage);
            IQM.OnDaysSaved += new EventNoArgsHandler(IQ_OnDaysSaved);
            IQM.OnDataLoaded += new EventNoArgsHandler(IQM_OnDataLoaded);
            IQM.OnMinutesSaved += new EventNoArgsHandler(IQ_OnMinutesSaved);
            IQM.OnMinuteHistoryLoaded += new EventNoArgsHandler(IQ_OnMinuteHistoryLoaded);
            IQM.OnIntermediateHistoryLoad += new EventNoArgsHandler(IQ_OnIntermediateHistoryLoad);
            IQM.OnTick += new OnTickHandler(IQ_OnTick);
            IQM.DC = dataCycle;
            IQM.ChartMode = eChartMode.cmExt;
        }
        /// <summary>
        /// Emulation mode: the manager is built with a control point and the EmBars and EmFrac
        /// values. This overload does not set DC, BarCount or ChartMode.
        /// </summary>
        public void SetDataManager(TickerWrapper t, DataCycle DC, int BarCount, DateTime dtControlPoint, int iEmBars, int iEmFrac)
        {
            IQM = new EMFeedDataManager(t, this, dtControlPoint);
            IQM.EmBars = iEmBars;
            IQM.EmFrac = iEmFrac;
            IQM.OnDataFeedMessage += new EventNoArgsHandler(IQM_OnDataFeedMessage);
            IQM.OnDaysSaved += new EventNoArgsHandler(IQ_OnDaysSaved);
            IQM.OnDataLoaded += new EventNoArgsHandler(IQM_OnDataLoaded);
            IQM.OnMinutesSaved += new EventNoArgsHandler(IQ_OnMinutesSaved);
            IQM.OnMinuteHistoryLoaded += new EventNoArgsHandler(IQ_OnMinuteHistoryLoaded);
            IQM.OnIntermediateHistoryLoad += new EventNoArgsHandler(IQ_OnIntermediateHistoryLoad);
            IQM.OnTick += new OnTickHandler(IQ_OnTick);
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// A new identifier is made for each instance. It keys this chart's messages on the main
        /// form and starts ObjectName.
        /// </summary>
        public string sGUID = Guid.NewGuid().ToString();
        public string ObjectName { get { return sGUID + "-" + IQM.DC.ToString(); } }
        public bool IsDataLoaded { get { return IQM.IsDataLoaded; } }

        /// <summary>
        /// Changing the cycle first clears FixedTime. If FixedTime was true, that setter itself
        /// calls UpdateBars with the old cycle, so the manager can get two requests. Always returns
        /// true.
        /// </summary>
        public bool UpdateBars(DataCycleBase bSt, int iRepeat)
        {
            if (bSt != IQM.DC.CycleBase || iRepeat != IQM.DC.Repeat)
                FixedTime = false;
            IQM.UpdateBars(bSt, iRepeat, FixedTime);
            return true;
        }
        #endregion

        #region Event handlers
        private void IQ_OnMinuteHistoryLoaded()
        {
            if (OnNeedRefresh != null)
                OnNeedRefresh();
        }
        /// <summary>
        /// The bLastBar flag is ignored; every tick asks listeners to rebind.
        /// </summary>
        void IQ_OnTick(bool bLastBar)
        {
            if (OnNeedRebind != null)
                OnNeedRebind();
        }
        /// <summary>
        /// Partial history loads only cause a refresh once the manager reports its data as loaded.
        /// </summary>
        private void IQ_OnIntermediateHistoryLoad()
        {
            if (IQM.IsDataLoaded && OnNeedRefresh != null)
                OnNeedRefresh();
        }
        void IQ_OnMinutesSaved()
        {
        }
        void IQ_OnDaysSaved()
        {
        }
        void IQM_OnDataLoaded()
        {
        }
        /// <summary>
        /// Publishes both the history and real-time messages under this chart's identifier.
        /// </summary>
        void IQM_OnDataFeedMessage()
        {
            MainForm.Instance.SetCurrentHMessage(sGUID,IQM.HMessage);
            MainForm.Instance.SetCurrentRTMessage(sGUID,IQM.RTMessage);
        }
        void tRebind_Tick(object sender, EventArgs e)
        {
            // Status polling is skipped before a manager exists and while the manager is in
            // emulation.
            if ((IQM!=null) && ! IQM.Emulation)
            {
                ChartState cHState = HState;
                UpdateStatus();
            }
            bool bSuspended=_bSuspended;
        }
        #endregion

        #region Utilities
        public ChartState HState
        {
            get
            {
                return IQM.HState;
            }
        }
        public ChartState RTState
        {
            get
            {
                return IQM.RTState;
            }
        }
        public string HMessage
        {
            get { return IQM.HMessage; }
        }
        public string RTMessage
        {
            get { return IQM.RTMessage; }
        }
        #endregion

        #region Drag & Drop stuff
        public Control EnclosingControl;
        /// <summary>
        /// PointF.Empty means no drag is in progress, so a press at exactly (0,0) of the control
        /// that got it is treated as no drag.
        /// </summary>
        System.Drawing.PointF StartDrag = PointF.Empty;
        /// <summary>
        /// The progress bar, the label and the control itself all share this handler, so the press
        /// point is in the coordinates of whichever of them was clicked.
        /// </summary>
        private void EscortChart_MouseDown(object sender, MouseEventArgs e)
        {
            StartDrag = new PointF(e.X,e.Y);
        }

        /// <summary>
        /// Moves the control by the distance from the press point to the current point, then keeps
        /// it inside EnclosingControl. The right and bottom limits are applied before the left and
        /// top ones, so a control larger than the container ends up at 0. For example, with a
        /// container 300 wide and a proposed X of 250, X becomes 300 - 107 = 193.
        /// </summary>
        private void EscortChart_MouseMove(object sender, MouseEventArgs e)
        {
            if (StartDrag != PointF.Empty)
            {
                Point p = Point.Round(new PointF(Location.X + e.X - StartDrag.X,
                    Location.Y + e.Y - StartDrag.Y));
                if (p.X + Width > EnclosingControl.Width)
                    p.X = EnclosingControl.Width - Width;
                if (p.Y + Height > EnclosingControl.Height)
                    p.Y = EnclosingControl.Height - Height;
                if (p.X < 0)
                    p.X = 0;
                if (p.Y < 0)
                    p.Y = 0;
                Location = p;
            }
        }

        /// <summary>
        /// Ends the drag by restoring the no-drag marker.
        /// </summary>
        private void EscortChart_MouseUp(object sender, MouseEventArgs e)
        {
            StartDrag = PointF.Empty;
        }

        private void EscortChart_Enter(object sender, EventArgs e)
        {

        }

        #endregion

        #region IChart Members


        private bool _bSuspended;

        #endregion
    }
}
