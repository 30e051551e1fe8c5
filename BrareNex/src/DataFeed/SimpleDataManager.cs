using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Melsator.Finance;
using Melsator.Finance.Common;
using Melsator.Finance.DataProvider;
using BrareNex.Collections;

namespace BrareNex.DataFeed
{
    /// <summary>
    /// Besides its own fields, the class uses members that, not being declared here, come from
    /// DataManagerBinFile: the staged history in HDataBars and HDataTicks, the loaded flags in
    /// mDownloadState, the bin file names, sessions, feeder presence and error flags, the error
    /// message lists, and the _data_monitor lock that GetTickData and GetRTData hold while reading.
    /// The St* statics reach an instance only through dfmCollection, so an instance that has left
    /// the collection no longer receives history bars, task events or broadcasts.
    /// </summary>
    public class SimpleDataManager : DataManagerBinFile, IDataFeedManager
    {
        #region [Const/Variable/Property]

        /// <summary>
        /// The chart this manager feeds, set as the last step of the constructor and cleared by
        /// DetachEvents after unregistering. GetData, GetTickData, HistoryReceived, UpdateBars and
        /// GetParentControl use it directly; StUpdateStateMessage is the one place in this class
        /// that checks it for null first.
        /// </summary>
        protected IChart cChart;
        
        /// <summary>
        /// Registry of every live manager, keyed by its sGUID string. Entries are added by the
        /// constructor and removed by StRemoveSdm, both under dfmMonitor; the St* dispatchers
        /// either look one manager up by GUID with TryGetValue or walk GetValuesList to reach all
        /// of them.
        /// </summary>
        private static readonly SafeDictionary<string, SimpleDataManager> dfmCollection =
            new SafeDictionary<string, SimpleDataManager>();

        /// <summary>
        /// Lock object behind StLock, TryStLock and StUnlock, also taken by DetachEvents,
        /// StRemoveSdm and StRebind. Monitor locks are reentrant for the same thread, so
        /// DetachEvents can call StRemoveSdm while it already holds this lock.
        /// </summary>
        private static readonly object dfmMonitor = new object();
        /// <summary>
        /// A new Guid string per instance, so two charts on the same ticker still have separate
        /// keys. Every HistoryQueueItem built here carries it, which is how StHistoryReceived,
        /// StTaskStarted, StCancelTask and StTaskFinished find this manager again.
        /// </summary>
        private string sGUID;
        private TickerWrapper _ticker;

        /// <summary>
        /// Last progress value handed in through StSetProcess and read back through Progresss.
        /// </summary>
        private uint _iProgress;
        /// <summary>
        /// The task most recently handed out by a task getter or GetSyncTask. Non-null means a
        /// request is in flight; TaskFinished and CancelTask(hqi) set it back to null, CancelTask()
        /// uses it to tell the symbol manager which task to drop, and HState reads it to choose
        /// between Synchronization and NeedToSync.
        /// </summary>
        private HistoryQueueItem _curHqi;
        /// <summary>
        /// Backing field of Locked; every task getter and GetSyncTask tests it before anything else
        /// and returns null while it is true.
        /// </summary>
        private bool bLocked;
        /// <summary>
        /// Current real-time feed, starting as None. It is changed through CurrentRTDataFeed, whose
        /// setter keeps the symbol manager's registrations in step; RTState and RTMessage read the
        /// field directly.
        /// </summary>
        private EDataFeed _eRTDataFeeder = EDataFeed.None;
        /// <summary>
        /// Current history feed, starting as None and changed through CurrentHDataFeed, whose
        /// setter also clears the download flags; HState and HMessage read the field directly.
        /// </summary>
        private EDataFeed _eHDataFeeder = EDataFeed.None;

        /// <summary>
        /// Cache of projected future bar dates used by GetData. _aDoubleFBS and _aDateTimeFBS hold
        /// the same dates as OA doubles and as DateTime, index for index, so every add or remove
        /// touches both. _dcFSB and _iFSB record the cycle and the count the cache was built for,
        /// and _fData is the matching array of NaN values used for every price and volume series.
        /// </summary>
        private List<double> _aDoubleFBS;
        private List<DateTime> _aDateTimeFBS;
        private DataCycle _dcFSB;
        private int _iFSB;
        private double[] _fData;
        
        /// <summary>
        /// Settings behind UseFutureBars and NumFutureBars. The count is in chart bars; GetTickData
        /// and CalcBarsCount scale it by the cycle repeat before building dates.
        /// </summary>
        private bool bFutureBars;
        private int iFutureBars;

        /// <summary>
        /// True from TaskStarted until TaskFinished or CancelTask(hqi). UpdateBars tests it, so
        /// with no data on disk it raises OnDataFeedMessage only when no history is being
        /// processed.
        /// </summary>
        private bool _bProcessingHistory;
        /// <summary>
        /// Set by every task getter when it hands out a task, and cleared by TaskFinished and
        /// CancelTask(hqi). While set, NeedHistoryRemove answers true for a cycle of another
        /// storage kind, and TaskFinished skips setting the loaded bit for this manager.
        /// </summary>
        private bool _bDCChangeFatal;
        /// <summary>
        /// Kinds of history currently being downloaded, as DownloadState bits, while mDownloadState
        /// holds the kinds already loaded. A task getter hands out a task only when the kind is in
        /// neither set; TaskFinished, CancelTask(hqi), FeederDisconnected, a history feed change
        /// and ResetHistoryStateInt all clear it.
        /// </summary>
        private DownloadState dsHistoryLoading;
        protected object intMonitor;
        private string sIssueMessage;

        /// <summary>
        /// State for a transformation run inside GetDataCustomDC. The fields are set just before
        /// fbTransformation.Run there, cdc_bInside is cleared right after the run, and GetData
        /// reads them only while cdc_bInside is true.
        /// </summary>
        private double cdc_dStartDate;
        private DataCycle cdc_dcDC;
        private bool cdc_bInside;
        private Guid cdc_objectId;
        /// <summary>
        /// Codes collected by RequireData and exposed by AllSymbols; it is a List, so a code
        /// required twice appears twice.
        /// </summary>
        private List<string> lUsedSymbols;

        public BrareNex.IChart Chart
        {
            get { return cChart; }
        }

        public string GUID
        {
            get { return sGUID; }
        }

        /// <summary>
        /// Ticker and BaseObject return the same TickerWrapper, seen through two different types.
        /// </summary>
        public ITickerWrapper Ticker
        {
            get { return _ticker; }
        }

        public BaseWrapper BaseObject
        {
            get { return _ticker; }
        }

        /// <summary>
        /// Stores the progress value reported through StSetProcess for Progresss to return.
        /// </summary>
        private void SetProcess(DataCycleBase dcb, uint iProcess)
        {
            _iProgress = iProcess;
        }

        public uint Progresss
        {
            get { return _iProgress; }
        }

        /// <summary>
        /// Copies the ticker's sessions, precision and the three bin file names into the base
        /// class. The constructor calls it before registering in dfmCollection, so the file names
        /// are in place before any St* dispatcher can reach the instance.
        /// </summary>
        private void SetParams(TickerWrapper t)
        {
            Sessions = t.Sessions;
            iPrecision = t.Precision;
            TicksBinFileName = t.TickFileName;
            MinutesBinFileName = t.MinuteFileName;
            DaysBinFileName = t.DayFileName;
        }

        public void UpdateParams()
        {
            // These self-assignments re-run the symbol setters.
            _ticker.IQSymbol = _ticker.IQSymbol;
            _ticker.WTSymbol = _ticker.WTSymbol;
            _ticker.IBSymbol = _ticker.IBSymbol;
            _ticker.OTSymbol = _ticker.OTSymbol;
            // Unlike SetParams, this does not touch the bin file names; only the symbols, sessions
            // and precision are refreshed.
            Sessions = _ticker.Sessions;
            iPrecision = _ticker.Precision;
        }

        /// <summary>
        /// Re-derives both feeds from the ticker for the storage kind of the current cycle.
        /// Assigning through the properties runs their setters, so a changed history feed also
        /// clears the loaded and loading flags. StInvalidateDataFeeders calls it for every manager.
        /// </summary>
        internal void InvalidateDataFeeders()
        {
            CurrentHDataFeed = Ticker.GetCorrespondingHDF(NormalizeDc(DC.CycleBase));
            CurrentRTDataFeed = Ticker.GetCorrespondingRTDF(NormalizeDc(DC.CycleBase));
        }

        /// <summary>
        /// Called for every registered manager by StFeederDisconnected. Only the history feed is
        /// compared; a disconnect of the real-time feed leaves this manager's state as it is.
        /// </summary>
        public void FeederDisconnected(EDataFeed eDataFeed)
        {
            if (eDataFeed == CurrentHDataFeed)
            {
                // Disconnecting the history feed clears the load state so history is requested
                // again on reconnect.
                mDownloadState = DownloadState.None;
                dsHistoryLoading = DownloadState.None;
            }
        }

        public bool Locked
        {
            get { return bLocked; }
            set { bLocked = value; }
        }

        public string IQTickSymbol
        {
            get
            {
                // When the live feed is in error, the tick symbols read as empty so nothing
                // subscribes; the history symbols do not check this.
                if (!bRealTimeFeederOK)
                {
                    return "";
                }
                return _ticker.IQSymbol;
            }
        }

        public string WTTickSymbol
        {
            get
            {
                if (!bRealTimeFeederOK)
                {
                    return "";
                }
                return _ticker.WTSymbol;
            }
        }

        public string IBTickSymbol
        {
            get
            {
                if (!bRealTimeFeederOK)
                {
                    return "";
                }
                return _ticker.IBSymbol;
            }
        }

        public string OTTickSymbol
        {
            get
            {
                if (!bRealTimeFeederOK)
                {
                    return "";
                }
                return _ticker.OTSymbol;
            }
        }

        /// <summary>
        /// The history symbols ignore the real-time error flag, so StTaskFinished can still match
        /// managers by symbol while their live feed is in error.
        /// </summary>
        public string IQHistorySymbol
        {
            get { return _ticker.IQSymbol; }
        }

        public string WTHistorySymbol
        {
            get { return _ticker.WTSymbol; }
        }

        public string IBHistorySymbol
        {
            get { return _ticker.IBSymbol; }
        }

        public string OTHistorySymbol
        {
            get { return _ticker.OTSymbol; }
        }
      
        #endregion

        #region [Events]
        /// <summary>
        /// Raised with no arguments whenever task state changes (start, finish, cancel), from
        /// UpdateMessage, and from UpdateBars when no data file exists and no history is in
        /// progress.
        /// </summary>
        public event EventNoArgsHandler OnDataFeedMessage;
        /// <summary>
        /// Receives the cycle name of a starting task, and "N/A" when a task finishes or is
        /// cancelled.
        /// </summary>
        public event OnDataFeedDataCycleHandler OnDataFeedDataCycle;
        public event EventNoArgsHandler OnDataLoaded;
        public event EventNoArgsHandler OnMinuteHistoryLoaded;
        /// <summary>
        /// Raised with false by IQFeedDataManager_OnTickReceived for each live tick on this
        /// ticker's symbol, or with any flag through CallOnTick.
        /// </summary>
        public event OnTickHandler OnTick;
        /// <summary>
        /// Static, so one invocation list serves all managers; StTickReceived raises it, and each
        /// instance adds its handler in the constructor and removes it in DetachEvents.
        /// </summary>
        private static OnTickReceivedHandler OnTickReceived;
        /// <summary>
        /// The shared SymbolDataManager.Instance, assigned in the constructor and set to null in
        /// DetachEvents; the feed setters, task getters, WT and GetTickData all call through it.
        /// </summary>
        protected SymbolDataManager symbDataManager;

        /// <summary>
        /// Entered through StTaskStarted for the one manager whose GUID the task carries, unlike
        /// TaskFinished, which reaches every manager sharing the download.
        /// </summary>
        private void TaskStarted(DataCycleBase dcb, EDataFeed df)
        {
            _bProcessingHistory = true;
            // Raised only when someone has subscribed, as in TaskFinished.
            OnDataFeedMessage?.Invoke();
            if (OnDataFeedDataCycle != null)
            {
               
                OnDataFeedDataCycle(dcb.ToString());}
        }

        /// <summary>
        /// Entered through StTaskFinished for each manager that shares the finished download. It
        /// clears the task state, notifies listeners, records the loaded kind, asks every chart on
        /// the same ticker to reload, and finally trims this chart's live buffer.
        /// </summary>
        private void TaskFinished(DataCycleBase dcb)
        {
            _curHqi = null;
            dsHistoryLoading = DownloadState.None;
            _bProcessingHistory = false;
            if (OnDataFeedMessage != null)
            {
                OnDataFeedMessage();
            }

            if (OnDataFeedDataCycle != null)
            {
                OnDataFeedDataCycle("N/A");
            }

            // A finished task keeps its loaded flag only if it was not marked fatal; the flag is
            // then cleared.
            if (_bDCChangeFatal)
            {
                _bDCChangeFatal = false;
            }
            else
            {
                // The finished cycle is normalized first. Example: an Hour task normalizes to
                // Minute, so MinutesLoaded is set; a cycle outside the three storage kinds, such
                // as Second, sets no bit.
                switch (NormalizeDc(dcb))
                {
                    case DataCycleBase.Day:
                    {
                        mDownloadState |= DownloadState.DaysLoaded;
                        break;
                    }

                    case DataCycleBase.Minute:
                    {
                        mDownloadState |= DownloadState.MinutesLoaded;
                            break;
                    }

                    case DataCycleBase.Tick:
                    {
                         mDownloadState |= DownloadState.TicksLoaded;
                            break;
                    }
                }
            }
            // WT is read before the rebind, which may reset state, then ticks already in the file
            // are cut from the live buffer.
            WatchedTicker wt = WT;
            // StRebindData reaches every manager with this ticker ID, this one included;
            // NeedRebind then reloads only those whose storage kind matches dcb.
            StRebindData(dcb, Ticker.ID);
            if (wt == null) { return; }

            // This switch uses the chart's current cycle, not dcb, so the cut-off date comes from
            // the file of the kind this chart is showing now.
            switch (NormalizeDc(DC.CycleBase))
            {
                case DataCycleBase.Day:
                {
                    wt.CutOffTicks(Aux.LastBarDate(DaysBinFileName).ToOADate(), GUID);
                    break;
                }
                case DataCycleBase.Minute:
                {
                    wt.CutOffTicks(Aux.LastBarDate(MinutesBinFileName).ToOADate(), GUID);
                    break;
                }
                case DataCycleBase.Tick:
                {
                    wt.CutOffTicks(Aux.LastTickDate(TicksBinFileName).ToOADate(), GUID);
                    break;
                }

            }
        }

        private void CancelTask()
        {
            // Locked stops the Get*Task methods from handing out a new task while cancelling.
            Locked = true;
            if (_curHqi != null)
            {
                // The symbol manager's entry for the task is cancelled first, then CancelTask(hqi)
                // resets the local flags and notifies listeners.
                symbDataManager.CancelTask(_curHqi);
                CancelTask(_curHqi);
            }
            Locked = false;
        }

        /// <summary>
        /// Resets the same task state as TaskFinished but records no loaded kind, and it clears
        /// _bDCChangeFatal, so NeedHistoryRemove answers false afterwards. Reached from
        /// CancelTask() and, by GUID, from StCancelTask.
        /// </summary>
        private void CancelTask(HistoryQueueItem hqi)
        {
            _curHqi = null;
            dsHistoryLoading = DownloadState.None;
            _bDCChangeFatal = false;
            _bProcessingHistory = false;
            if (OnDataFeedMessage != null)
            {
                OnDataFeedMessage();
            }

            if (OnDataFeedDataCycle != null)
            {
                OnDataFeedDataCycle("N/A");
            }
        }

        /// <summary>
        /// Abandons a download: the task is cancelled with the symbol manager and the staged
        /// history arrays are cleared through ClearInternalHistoryArrays.
        /// </summary>
        public void StopRetrievingHistory()
        {
            CancelTask();
            ClearInternalHistoryArrays(0);
        }

        /// <summary>
        /// Returns a new task for the ticker's IQSymbol and the chart's storage kind, or null when
        /// tasks are locked, the history feed is in error, there is no IQ feeder, the current
        /// history feed is another one, or the kind is already loaded or loading. Handing out a
        /// task marks the kind as loading, sets _bDCChangeFatal and remembers the task in _curHqi.
        /// </summary>
        public virtual HistoryQueueItem GetIQFeedTask()
        {
            if (bLocked || !bHistoryFeederOK || !bHasIQFeeder)
            {
                return null;
            }

            if (CurrentHDataFeed != EDataFeed.IQFeed)
            {
                return null;
            }

            // Only one download per bar kind at a time: skip it if already loaded or already
            // loading. _bDCChangeFatal marks the task so a cycle change can discard its history.
            switch (DC.CycleBase)
            {
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                    {
                        if ((mDownloadState & DownloadState.DaysLoaded) == 0 && (dsHistoryLoading & DownloadState.DaysLoaded) == 0)
                        {
                            // Assigned rather than OR-ed, so only one kind is marked as loading at
                            // a time.
                            dsHistoryLoading = DownloadState.DaysLoaded;
                            _bDCChangeFatal = true;
                            // Example: a Week chart gets a Day task, since day files also serve
                            // week, month, year, yearday and quarter cycles; GetDataAmount decides
                            // how far back to ask.
                            _curHqi = new HistoryQueueItem(_ticker.IQSymbol, sGUID, DataCycleBase.Day, GetDataAmount(DataCycleBase.Day));
                            return _curHqi;
                        }
                        break;
                    }
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    {
                        if ((mDownloadState & DownloadState.MinutesLoaded) == 0 && (dsHistoryLoading & DownloadState.MinutesLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.MinutesLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.IQSymbol, sGUID, DataCycleBase.Minute, GetDataAmount(DataCycleBase.Minute));
                            return _curHqi;
                        }
                        break;
                    }
                case DataCycleBase.Tick:
                    {
                        if ((mDownloadState & DownloadState.TicksLoaded) == 0 && (dsHistoryLoading & DownloadState.TicksLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.TicksLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.IQSymbol, sGUID, DataCycleBase.Tick, GetDataAmount(DataCycleBase.Tick));
                            return _curHqi;
                        }
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Same checks and side effects as GetIQFeedTask, for EDataFeed.IB with the ticker's
        /// IBSymbol.
        /// </summary>
        public virtual HistoryQueueItem GetIBFeedTask()
        {
            if (bLocked || !bHistoryFeederOK || !bHasIBFeeder)
            {
                return null;
            }

            if (CurrentHDataFeed != EDataFeed.IB)
            {
                return null;
            }

            switch (DC.CycleBase)
            {
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                    {
                        if ((mDownloadState & DownloadState.DaysLoaded) == 0 && (dsHistoryLoading & DownloadState.DaysLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.DaysLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.IBSymbol, sGUID, DataCycleBase.Day, GetDataAmount(DataCycleBase.Day));
                            return _curHqi;
                        }
                        break;
                    }
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    {
                        if ((mDownloadState & DownloadState.MinutesLoaded) == 0 && (dsHistoryLoading & DownloadState.MinutesLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.MinutesLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.IBSymbol, sGUID, DataCycleBase.Minute, GetDataAmount(DataCycleBase.Minute));
                            return _curHqi;
                        }
                        break;
                    }
                case DataCycleBase.Tick:
                    {
                        if ((mDownloadState & DownloadState.TicksLoaded) == 0 && (dsHistoryLoading & DownloadState.TicksLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.TicksLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.IBSymbol, sGUID, DataCycleBase.Tick, GetDataAmount(DataCycleBase.Tick));
                            return _curHqi;
                        }
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Same checks and side effects as GetIQFeedTask, for EDataFeed.OTFeed with the ticker's
        /// OTSymbol.
        /// </summary>
        public virtual HistoryQueueItem GetOTFeedTask()
        {
            if (bLocked || !bHistoryFeederOK || !bHasOTFeeder)
            {
                return null;
            }

            if (CurrentHDataFeed != EDataFeed.OTFeed)
            {
                return null;
            }

            switch (DC.CycleBase)
            {
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                    {
                        if ((mDownloadState & DownloadState.DaysLoaded) == 0 && (dsHistoryLoading & DownloadState.DaysLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.DaysLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.OTSymbol, sGUID, DataCycleBase.Day, GetDataAmount(DataCycleBase.Day));
                            return _curHqi;
                        }
                        break;
                    }
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    {
                        if ((mDownloadState & DownloadState.MinutesLoaded) == 0 && (dsHistoryLoading & DownloadState.MinutesLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.MinutesLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.OTSymbol, sGUID, DataCycleBase.Minute, GetDataAmount(DataCycleBase.Minute));
                            return _curHqi;
                        }
                        break;
                    }
                case DataCycleBase.Tick:
                    {
                        if ((mDownloadState & DownloadState.TicksLoaded) == 0 && (dsHistoryLoading & DownloadState.TicksLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.TicksLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.OTSymbol, sGUID, DataCycleBase.Tick, GetDataAmount(DataCycleBase.Tick));
                            return _curHqi;
                        }
                        break;
                    }
            }
            return null;
        }





        /// <summary>
        /// Same checks and side effects as the other task getters, for EDataFeed.WTFeed with the
        /// ticker's WTSymbol.
        /// </summary>
        public virtual HistoryQueueItem GetWTFeedTask()
        {
            if (bLocked || !bHistoryFeederOK || !bHasWTFeeder)
            {
                return null;
            }

            if (CurrentHDataFeed != EDataFeed.WTFeed)
            {
                return null;
            }

            // The WT feed serves only day-based history; any other cycle gets no task.
            switch (DC.CycleBase)
            {
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                    {
                        // The loading and loaded tests are written in the other order here, with
                        // the same result.
                        if ((dsHistoryLoading & DownloadState.DaysLoaded) == 0 && (mDownloadState & DownloadState.DaysLoaded) == 0)
                        {
                            dsHistoryLoading = DownloadState.DaysLoaded;
                            _bDCChangeFatal = true;
                            _curHqi = new HistoryQueueItem(_ticker.WTSymbol, sGUID, DataCycleBase.Day, GetDataAmount(DataCycleBase.Day));
                            return _curHqi;
                        }
                        break;
                    }

            }
            return null;
        }

        /// <summary>
        /// Builds a minute history task for feed df that re-aligns stored history with live data.
        /// It returns null unless df is the current history feed and in order, a feeder exists for
        /// df, and the watched ticker is initialized, and then only when its sync state for the
        /// chart's cycle is UnSync or hole detection finds a hole that is ready to be fixed.
        /// </summary>
        public virtual HistoryQueueItem GetSyncTask(EDataFeed df)
        {
            if (bLocked || CurrentHDataFeed != df || !bHistoryFeederOK)
            {
                return null;
            }

            string sSymbol;
            switch (df)
            {
                case EDataFeed.IB:
                    if (!bHasIBFeeder) return null;
                    sSymbol = _ticker.IBSymbol;
                    break;
                case EDataFeed.IQFeed:
                    if (!bHasIQFeeder) return null;
                    sSymbol = _ticker.IQSymbol;
                    break;
                case EDataFeed.OTFeed:
                    if (!bHasOTFeeder) return null;
                    sSymbol = _ticker.OTSymbol;
                    break;
                case EDataFeed.WTFeed:
                    if (!bHasWTFeeder) return null;
                    sSymbol = _ticker.WTSymbol;
                    break;
                default:
                    // Any other feed value continues with an empty symbol.
                    sSymbol = "";
                    break;
            }


            // The watched ticker comes from the real-time feed, while the task itself goes to df,
            // the history feed.
            WatchedTicker wt = symbDataManager.WatchedTicker(Ticker, CurrentRTDataFeed);
            if (wt == null || !wt.IsInitialized) return null;
            bool bDetected = false;

            WatchedTicker.HRTSync iSync = WatchedTicker.HRTSync.NA;
            // Only minute, hour and tick cycles read a sync state; for day cycles iSync stays NA,
            // so there hole detection alone can produce a task.
            switch (DC.CycleBase)
            {
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    {
                        iSync = wt.MinutesSynchronized;
                        break;
                    }

                case DataCycleBase.Tick:
                    {
                        iSync = wt.TicksSynchronized;
                        break;
                    }
            }
            // Sync is needed when minutes or ticks are unsynced or a hole was found. bDetected is
            // assigned only when hole detection is on, because of short-circuit evaluation.
            if (iSync == WatchedTicker.HRTSync.UnSync ||
                (UI.MainForm.AppConfig.HolesDetect && (bDetected = wt.HolesDetect())))
            {
                // When iSync is UnSync, the hole check to the right is skipped and bDetected stays
                // false, so the task is created without touching the hole detector. Locking wt
                // orders this with GetTickData and GetRTData, which lock the same object while
                // reading it.
                lock (wt)
                {
                    if (bDetected)
                    {
                        try
                        {
                            // With auto-fix off, the detector is reset and the hole is only
                            // reported.
                            if (!UI.MainForm.AppConfig.HolesAutoFix)
                            {
                                wt.ResetHolesDetector();
                                UI.MainForm.Instance.AddFeederMessage("'HOLE' was detected in real-time data! Ticker : " + wt.TickerName + ". Symbol : " + sSymbol + ". Automatic 'HOLES' fixing option is currently DISABLED!", df, FeederMessageType.Error);
                                return null;
                            }
                            // The warning is shown once per hole; bHolesDetected stops repeat
                            // messages while the fix is pending.
                            if (wt.HolesNeedFix())
                            {
                                if (!bHolesDetected)
                                    UI.MainForm.Instance.AddFeederMessage("'HOLE' was detected in real-time data! Ticker : " + wt.TickerName + ". Symbol : " + sSymbol + ". Fixing real-time data...", df, UI.MainForm.AppConfig.HolesWarningMessage ? FeederMessageType.Warning : FeederMessageType.Error);
                                // bHolesFixing makes the next minute or hour batch end in
                                // HistoryReceived post a fixed message and clear both hole flags;
                                // RTState shows HolesCorrecting meanwhile.
                                bHolesFixing = true;
                                bHolesDetected = false;

                            }
                            else
                            {
                                if (!bHolesDetected)
                                {
                                    bHolesDetected = true;
                                    UI.MainForm.Instance.AddFeederMessage("'HOLE' was detected in real-time data! Ticker : " + wt.TickerName + ". Symbol : " + sSymbol + ". Pending to fix real-time data...", df, UI.MainForm.AppConfig.HolesWarningMessage ? FeederMessageType.Warning : FeederMessageType.Error);
                                }
                                return null;
                            }
                        }
                        finally
                        {
                            // Refresh the chart info on every exit path so the hole state is
                            // shown.
                            UI.MainForm.Instance.UpdateChartInfo(true);
                        }
                    }
                    // A sync task always asks for minute history, even on a tick chart.
                    _curHqi = new HistoryQueueItem(sSymbol, sGUID, DataCycleBase.Minute, GetDataAmount(DataCycleBase.Minute));
                    return _curHqi;
                }
            }

            return null;
        }

        public virtual EDataFeed CurrentRTDataFeed
        {
            get { return _eRTDataFeeder; }
            set
            {
                // On a feed change the manager is re-registered: removed under the old feed, added
                // under the new one, and the error flag is reset.
                if (_eRTDataFeeder != value)
                {
                    bRealTimeFeederOK = true;
                    if (_eRTDataFeeder != EDataFeed.None)
                    {
                        symbDataManager.RemoveIQM(this);
                    }
                    // The symbol manager is told of the new feed even when it is None.
                    symbDataManager.AddFeederReference(value);
                    _eRTDataFeeder = value;
                    if (value != EDataFeed.None)
                    {
                        symbDataManager.AddIQM(this);
                    }
                }
                // The UI is told the current feed even when it has not changed.
                UI.MainForm.Instance.SetCurrentFeederRT(sGUID, _eRTDataFeeder.ToString());
            }
        }

        public virtual EDataFeed CurrentHDataFeed
        {
            get { return _eHDataFeeder; }
            set
            {
                // A history feed change drops the loaded and loading states so history downloads
                // again from the new feed.
                if (_eHDataFeeder != value)
                {
                    bHistoryFeederOK = true;
                    // The old history feed's reference is released and the new one added before
                    // the field changes; unlike the real-time setter, the UI hears only of real
                    // changes.
                    symbDataManager.RemoveFeederReference(_eHDataFeeder);
                    symbDataManager.AddFeederReference(value);
                    _eHDataFeeder = value;
                    UI.MainForm.Instance.SetCurrentFeederH(sGUID, _eHDataFeeder.ToString());

                    mDownloadState = DownloadState.None; dsHistoryLoading = DownloadState.None;
                }
            }
        }

        public bool UseFutureBars
        {
            get { return bFutureBars; }
            set { bFutureBars = value; }
        }

        public int NumFutureBars
        {
            get { return iFutureBars; }
            set { iFutureBars = value; }
        }

        public void ResetFSB()
        {
            // _iFSB becomes 0, so the next GetData with future bars rebuilds the projection.
            _aDoubleFBS.Clear();
            _aDateTimeFBS.Clear();
            _iFSB = 0;
        }



        #endregion

        #region ctors/dtors
        /// <summary>
        /// Builds the manager for ticker t on chart cParent. The steps run in this order:
        /// per-instance state and the cache folder, ticker settings, registration in dfmCollection,
        /// the shared symbol manager, the optional transformation formula, the static tick handler,
        /// registration with the symbol manager, and last the chart reference.
        /// </summary>
        public SimpleDataManager(TickerWrapper t, IChart cParent)
        {
            
            sGUID = Guid.NewGuid().ToString();
            _aDoubleFBS = new List<double>();
            _aDateTimeFBS = new List<DateTime>();
            // Placeholder cycle for the future-bar cache; together with _iFSB at -1 it cannot
            // match a real request, since GetData builds future bars only for a count above 0.
            _dcFSB = new DataCycle(DataCycleBase.Second, 0);
            // -1 forces the first future-bar build.
            _iFSB = -1;
            intMonitor = new object();
            sIssueMessage = "";
            dCustomDCHistData = new Dictionary<Guid, Dictionary<string, CustomDCHistData>>();
            dChartHistData = new Dictionary<string, CustomDCHistData>();
            // A NaN start date and an empty object id mean no custom-cycle transformation has run
            // yet.
            cdc_dStartDate = double.NaN;
            cdc_objectId = Guid.Empty;
            lUsedSymbols = new List<string>();
            sFormulaTransformation = "";

            EnableFileCache = true;

            // The file cache lives in a dmCache folder under the config path; the folder is
            // created if missing before CacheRoot points at it.
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(BrareNexGlobalSettings.ConfigPath,"dmCache")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(BrareNexGlobalSettings.ConfigPath, "dmCache"));
            }

            CacheRoot = System.IO.Path.Combine(BrareNexGlobalSettings.ConfigPath, "dmCache");

            // The ticker is stored before SetParams, which reads its file names, sessions and
            // precision.
            _ticker = t;
            SetParams(t);

            StLock();
            try
            {
                // Registered under dfmMonitor so the static St* dispatchers can find this manager
                // by GUID.
                dfmCollection[sGUID] = this;
            }
            finally
            {
                StUnlock();
            }
            symbDataManager = SymbolDataManager.Instance;
            // A ticker with UseTransformation set gets its formula through the
            // FormulaTransformation setter, which looks the formula up by name.
            if ( t.UseTransformation)
            {
                FormulaTransformation = t.Transformation;
            }

            // One static event for all managers; each instance filters by its own symbol.
            // DetachEvents must unsubscribe or the instance stays reachable.
            OnTickReceived += new OnTickReceivedHandler(IQFeedDataManager_OnTickReceived);
            // Registers with the symbol manager while CurrentRTDataFeed is still None; the
            // real-time setter calls AddIQM again once a feed other than None is chosen.
            symbDataManager.AddIQM(this);
            cChart = cParent;
        }

        /// <summary>
        /// Unregisters this manager from the symbol manager, the static registry and the static
        /// tick event, all while holding dfmMonitor, then drops the chart reference.
        /// </summary>
        public virtual void DetachEvents()
        {
            // Unregister under the same monitor used to register.
            Monitor.Enter(dfmMonitor);
            try
            {
                symbDataManager.RemoveIQM(this);
                // Setting None runs the real-time setter, which calls RemoveIQM when a feed was
                // set and informs the UI; it needs symbDataManager, so it has to come before the
                // next line.
                CurrentRTDataFeed = EDataFeed.None;
                symbDataManager = null;
                // StRemoveSdm enters dfmMonitor again; the reentrant lock lets this succeed on the
                // same thread.
                StRemoveSdm(sGUID);
                OnTickReceived -= IQFeedDataManager_OnTickReceived;
            }
            finally
            {
                Monitor.Exit(dfmMonitor);
            }


            cChart = null;
        }
        #endregion

        #region cutting

        /// <summary>
        /// Overrides the base hook for cleaned history and broadcasts it through StOnCleanHistory,
        /// so every manager on the same ticker name and storage kind, this one included, drops its
        /// custom-cycle caches.
        /// </summary>
        protected override void OnCleanHistory(DataCycleBase dcb)
        {
            StOnCleanHistory(Ticker.TickerNameTag, dcb);
        }

        #endregion

        #region data management (thread marshalling)

        /// <summary>
        /// Empties both custom-cycle caches, so the next GetDataExtChart or GetDataCustomDC call
        /// reloads from the bin files.
        /// </summary>
        private void CleanDCHistory()
        {
            dCustomDCHistData.Clear();
            dChartHistData.Clear();
        }

        /// <summary>
        /// history data was received from a historical feed for "ticks"/"minutes"/"days"
        /// </summary>
        private bool HistoryReceived(DataFeedBar bar, FBType barType)
        {
            // Non-Common types mark the end of a history batch: save it, refill from the file, and
            // publish it. Common bars are only staged in memory.
            if (barType != FBType.Common)
            {
                // With no file yet for the current cycle, the chart is reset before the first
                // batch is shown.
                if (!IsDataExist(DC.CycleBase))
                {
                    cChart.ResetChartControl();
                }

                // The batch end is handled by the kind of the incoming bar, which may differ from
                // the chart's current cycle; the chart is refilled only when the two match.
                switch (bar.DCB)
                {
                    case DataCycleBase.Tick:
                        {
                            if (barType == FBType.HistoryFirst)
                            {
                                // Tick batches marked HistoryFirst arrive newest first and are
                                // reversed into time order before saving.
                                ReverseTickArrays();
                            }
                            // Only a repeat tick load, with TicksLoaded already set, marks the
                            // ticks of the EDataFeed.IQFeed watched ticker as FirstSynced.
                            if ((mDownloadState & DownloadState.TicksLoaded) != 0)
                            {
                                SymbolDataManager.Instance.WatchedTicker(Ticker, EDataFeed.IQFeed).TicksSynchronized = WatchedTicker.HRTSync.FirstSynced;
                            }
                            SaveTicks();
                            // Saved ticks are cleared from staging before the reload. Example:
                            // Repeat 5 and a BarCount of 200 pass 1000 to FillTicks.
                            ClearInternalHistoryArrays(0);
                            if (DC.CycleBase == bar.DCB)
                            {
                                FillTicks(DC.Repeat * BarCount);
                            }
                            mDownloadState |= DownloadState.TicksLoaded;
                            if (OnMinuteHistoryLoaded != null)
                            {
                                OnMinuteHistoryLoaded(); //after ticks have loaded
                            }
                            break;
                        }

                    case DataCycleBase.Minute:
                    case DataCycleBase.Hour:
                        {
                            // Bar batches ending in HistoryLast or HistoryLastLast are reversed so
                            // that saving writes in ascending time order.
                            if (barType == FBType.HistoryLast || barType == FBType.HistoryLastLast)
                            {
                                ReverseHistoryArrays();
                            }
                            // A repeat load (not a holes fix) marks minutes as first-synced so
                            // later syncs merge only the difference.
                            if ((mDownloadState & DownloadState.MinutesLoaded) != 0 && !bHolesFixing)
                            {
                                WatchedTicker wt = SymbolDataManager.Instance.WatchedTicker(Ticker, EDataFeed.IB);
                                if (wt != null)
                                {
                                    if (barType == FBType.HistoryLast || barType == FBType.HistoryFirst)
                                    {
                                        wt.MinutesSynchronized = WatchedTicker.HRTSync.FirstSynced;
                                    }
                                }
                            }

                            SaveMinuteBars();
                            if (DC.CycleBase == bar.DCB)
                            {
                                switch (bar.DCB)
                                {
                                    case DataCycleBase.Minute:
                                        {
                                            FillMinutesBars(DC.Repeat * BarCount);
                                            break;
                                        }

                                    case DataCycleBase.Hour:
                                        {
                                            // Hour charts are filled from the minute file, so the
                                            // count is scaled by 60. Example: Repeat 2 and
                                            // BarCount 100 pass 12000 to FillMinutesBars.
                                            FillMinutesBars(60 * DC.Repeat * BarCount);
                                            break;
                                        }
                                }
                            }
                            mDownloadState |= DownloadState.MinutesLoaded;
                            if (OnMinuteHistoryLoaded != null)
                            {
                                OnMinuteHistoryLoaded(); //after minutes/hours have loaded
                            }

                            break;
                        }
                    case DataCycleBase.Day:
                    case DataCycleBase.Week:
                    case DataCycleBase.Month:
                    case DataCycleBase.Year:
                    case DataCycleBase.Yearday:
                    case DataCycleBase.Quarter:
                        {
                            if (barType == FBType.HistoryLast || barType == FBType.HistoryLastLast)
                            {
                                ReverseHistoryArrays();
                            }
                            SaveDayBars();
                            ClearInternalHistoryArrays(0);
                            // Quarter and Yearday keep the multiplier 1. Example: a Month chart
                            // with Repeat 1 and BarCount 100 passes 2300 to FillDaysBars.
                            int iMulti = 1;
                            switch (bar.DCB)
                            {
                                case DataCycleBase.Day:
                                    {
                                        iMulti = 1;
                                        break;
                                    }
                                case DataCycleBase.Week:
                                    {
                                        iMulti = 5;
                                        break;
                                    }
                                case DataCycleBase.Month:
                                    {
                                        iMulti = 23;
                                        break;
                                    }

                                case DataCycleBase.Year:
                                    {
                                        // 276 days per year, 23 per month and 5 per week scale the
                                        // daily fill so the bar count covers higher cycles.
                                        iMulti = 276;
                                        break;
                                    }
                            }
                            mDownloadState |= DownloadState.DaysLoaded;
                            if (DC.CycleBase == bar.DCB)
                            {
                                FillDaysBars(DC.Repeat * BarCount * iMulti);
                            }

                            break;
                        }
                }

                // OnDataLoaded fires only when the batch kind matches the chart's storage kind; an
                // Hour batch on a Minute chart counts as a match.
                if (NormalizeDc(bar.DCB) == NormalizeDc(DC.CycleBase) && OnDataLoaded != null)
                {
                    OnDataLoaded(); //after data loaded
                }



                if (bHolesFixing)
                {
                    // The fixed message names the ticker's symbol for the current real-time feed;
                    // with any other feed no message is posted, but both hole flags are still
                    // cleared below.
                    switch (CurrentRTDataFeed)
                    {
                        case EDataFeed.IB:
                            UI.MainForm.Instance.AddFeederMessage("'HOLES' in real-time data are fixed! Ticker : " + Ticker.TickerNameTag + ". IB Symbol : " + Ticker.IBSymbol + ".", EDataFeed.IB, FeederMessageType.Info);
                            break;
                        case EDataFeed.IQFeed:
                            UI.MainForm.Instance.AddFeederMessage("'HOLES' in real-time data are fixed! Ticker : " + Ticker.TickerNameTag + ". IQ Symbol : " + Ticker.IQSymbol + ".", EDataFeed.IQFeed, FeederMessageType.Info);
                            break;
                        case EDataFeed.OTFeed:
                            UI.MainForm.Instance.AddFeederMessage("'HOLES' in real-time data are fixed! Ticker : " + Ticker.TickerNameTag + ". OT Symbol : " + Ticker.OTSymbol + ".", EDataFeed.OTFeed, FeederMessageType.Info);
                            break;
                        case EDataFeed.WTFeed:
                            UI.MainForm.Instance.AddFeederMessage("'HOLES' in real-time data are fixed! Ticker : " + Ticker.TickerNameTag + ". WT Symbol : " + Ticker.WTSymbol + ".", EDataFeed.WTFeed, FeederMessageType.Info);
                            break;

                    }
                    bHolesDetected = bHolesFixing = false;
                }

                // Return true only when a bar was staged; batch markers and duplicate ticks return
                // false.
                return false;

            }

            // Common bars are staged by their own cycle; a cycle without a case here, such as
            // Second, is not staged but still returns true.
            switch (bar.DCB)
            {

                case DataCycleBase.Tick:
                    {
                        // Ticks at or before the last staged date are dropped, so staged ticks
                        // stay strictly increasing.
                        if (HDataTicks.TickDate.Count > 0 && HDataTicks.TickDate[HDataTicks.TickDate.Count - 1] >= bar.DT)
                        {
                            return false;
                        }
                        AddTick(bar.DT, bar.Open, bar.Volume);
                        break;
                    }
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    {
                        // Bars are inserted at index 0 because they arrive newest first; the
                        // reverse on the batch end fixes the order.
                        InsertInternalBar(0, bar.DT, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume);
                        break;
                    }
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                case DataCycleBase.Year:
                    {
                        // Day bars keep only the whole-day part of the date.
                        InsertInternalBar(0, (int)bar.DT, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume);
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Lets derived classes raise OnTick with a chosen last-bar flag; nothing happens without
        /// subscribers.
        /// </summary>
        protected void CallOnTick(bool bLastBar)
        {
            if (OnTick != null)
            {
                OnTick(bLastBar);
            }
        }

        /// <summary>
        /// Runs on every manager for each tick broadcast through StTickReceived. It compares the
        /// symbol with this ticker's symbol for the given feed and raises OnTick(false) on a match.
        /// The comparison uses the raw ticker symbols, not the *TickSymbol properties that read as
        /// empty while the live feed is in error.
        /// </summary>
        private void IQFeedDataManager_OnTickReceived(string sSymbol, EDataFeed eFeeder)
        {
            if (OnTick == null)
            {
                return;
            }
            switch (eFeeder)
            {
                case EDataFeed.IQFeed:

                    if (sSymbol == Ticker.IQSymbol)
                    {
                        OnTick(false);
                        return;
                    }
                    break;

                case EDataFeed.IB:

                    if (sSymbol == Ticker.IBSymbol)
                    {
                        OnTick(false);
                        return;
                    }
                    break;

                case EDataFeed.WTFeed:

                    if (sSymbol == Ticker.WTSymbol)
                    {
                        OnTick(false);
                        return;
                    }
                    break;

                case EDataFeed.OTFeed:

                    if (sSymbol == Ticker.OTSymbol)
                    {
                        OnTick(false);
                        return;
                    }
                    break;

                default: return;
            }

        }

        #endregion

        #region data management

        /// <summary>
        /// Builds the tick chart provider: stored ticks from HDataTicks, then the watched ticker's
        /// earlier and today's live ticks, then optional future slots, sessions and chart settings.
        /// Ticks become rows with the price in every price column; the seven arrays follow the
        /// order used across this class: open, high, low, close, volume, date, and close again.
        /// </summary>
        protected virtual IDataProvider GetTickData(string Code, int Count, DataCycle dataCycle)
        {
            CommonDataProvider dp = null;
            double lastDateTime = 0;

            Monitor.Enter(_data_monitor);

            try
            {
                dp = new CommonDataProvider(this);
                dp.DataCycle = dataCycle;

                // With no stored ticks it returns an empty provider at once; the finally still
                // releases the lock, but future slots, sessions and chart settings are not
                // applied.
                if (HDataTicks.TickDate.Count == 0)
                {
                    dp.LoadBinary(new double[][] { new double[0], new double[0], new double[0], new double[0], new double[0], new double[0], new double[0] });
                    return dp;
                }
                WatchedTicker rtd = null;
                // Live ticks are merged only once tick history has finished loading; otherwise
                // only stored history is shown.
                if (symbDataManager.IQFeedInitialized && symbDataManager.IsWatched(_ticker.IQSymbol, EDataFeed.IQFeed) && (mDownloadState & DownloadState.TicksLoaded) != 0)
                {
                    // The IQFeed watched ticker is the only live source here, whatever
                    // CurrentRTDataFeed is.
                    rtd = symbDataManager.WatchedTicker(Ticker, EDataFeed.IQFeed);
                    if (!rtd.IsInitialized)
                        rtd = null;
                }

                List<double> lMergePrices = new List<double>();
                List<double> lMergeVolumes = new List<double>();
                List<double> lMergeDate = new List<double>();
                if (HDataTicks.TickDate.Count > 0)
                {
                    lMergePrices.AddRange(HDataTicks.TickPrice);
                    lMergeVolumes.AddRange(HDataTicks.TickVolume);
                    lMergeDate.AddRange(HDataTicks.TickDate);
                }

                if (rtd != null)
                {
                    lock (rtd)
                    {
                        // Earlier live ticks in the m*RT lists are appended unconditionally; only
                        // today's block in the t*RT lists passes the session check below.
                        lMergeDate.AddRange(rtd.mDateRT);
                        lMergePrices.AddRange(rtd.mPriceRT);
                        lMergeVolumes.AddRange(rtd.mVolumeRT);

                        // Today's ticks are merged only if the first one falls inside a session,
                        // so out-of-session prints are not shown.
                        if (rtd.tDateRT.Count > 0)
                        {
                            if (Aux.IsInSessions(DateTime.FromOADate(rtd.tDateRT[0]), bCustomSessions ? _aCustomSessions : _aSessions))
                            {
                                lMergeDate.AddRange(rtd.tDateRT);
                                lMergePrices.AddRange(rtd.tPriceRT);
                                lMergeVolumes.AddRange(rtd.tVolumeRT);
                            }
                        }

                    }
                }
                double[] adXData = lMergeDate.ToArray();
                double[] adYData = lMergePrices.ToArray();
                double[] adVData = lMergeVolumes.ToArray();

                dp.LoadBinary(new[] { adYData, adYData, adYData, adYData, adVData, adXData, adYData });

                // If the merged arrays are empty, this throws; the bare catch swallows it and
                // lastDateTime stays 0.
                lastDateTime = adXData[adXData.Length - 1];
            }
            catch
            { }
            finally
            {
                Monitor.Exit(_data_monitor);
            }
            // The future-bar count scales with Repeat. Example: 10 future bars at a 5-tick cycle
            // gives 50 slots.
            int iFB = iFutureBars * dataCycle.Repeat;

            if (bFutureBars && iFB > 0)
            {
                double[] daFBS = new double[iFB];
                double[] daEmpty = new double[iFB];
                // Every slot gets a NaN value and a projected date.
                for (int i = 0; i < iFB; ++i)
                {
                    daEmpty[i] = double.NaN;
                    // Step one period at a time until the date falls on a working day inside a
                    // session. If no slot ever qualifies, this loop never ends.
                    while (true)
                    {
                        lastDateTime += _dPeriod;
                        DateTime dtTemp = DateTime.FromOADate(lastDateTime);
                        if (Aux.IsDayWorking(dtTemp) && Aux.IsInSessions(dtTemp, bCustomSessions ? _aCustomSessions : _aSessions))
                        {
                            break;
                        }
                    }
                    // Each slot stores the date it reached, so the next slot starts one period
                    // after it.
                    daFBS[i] = lastDateTime;
                }
                CommonDataProvider cdpFB = new CommonDataProvider(this);
                cdpFB.LoadBinary(new[] { daEmpty, daEmpty, daEmpty, daEmpty, daEmpty, daFBS, daEmpty });
                dp.MergeNoCompare(cdpFB);
            }

            // FixedTime hands the chart its allowed time-of-day periods, built from RealSessions.
            if (FixedTime)
            {
                TimePeriod[] ata;
                if (RealSessions.Count > 0)
                {
                    ata = new TimePeriod[RealSessions.Count];
                    for (int i = 0; i < ata.Length; ++i)
                    {
                        Session s = RealSessions[i];
#pragma warning disable 618
                        // Date 1/1/1 is used so that ToOADate yields a time-only value for the
                        // chart's time periods.
                        ata[i].Time1 = new DateTime(1, 1, 1, s.StartTime.Hour, s.StartTime.Minute, s.StartTime.Second).ToOADate();
                        ata[i].Time2 = new DateTime(1, 1, 1, s.EndTime.Hour, s.EndTime.Minute, s.EndTime.Second).ToOADate();
#pragma warning restore 618
                    }
                }
                else
                {
                    ata = new TimePeriod[1];
                    // With no sessions, one period covering the whole day (0 to 1) is used.
                    ata[0].Time1 = 0;
                    ata[0].Time2 = 1;
                }
                cChart.TimePeriods = ata;
            }
            // Session lines, pens and grid settings are copied from the chart onto each provider,
            // in GetData as well.
            dp.SetStringData("Code", Code);
            dp.ShowSessions = cChart.ShowSessions;
            dp.SessionLinesPen = cChart.SessionsPen;
            double[] adSStart = new double[RealSessions.Count];
            double[] adSEnd = new double[RealSessions.Count];
            for (int i = 0; i < RealSessions.Count; ++i)
            {
                Session s = RealSessions[i];
                adSStart[i] = s.StartTime.ToOADate();
                adSEnd[i] = s.EndTime.ToOADate();

                // Subtracting the integer part keeps only the time-of-day fraction of the OA date.
                // Example: 45000.375 becomes 0.375, which is 09:00.
                adSStart[i] -= (int)adSStart[i];
                adSEnd[i] -= (int)adSEnd[i];
            }
            dp.SessionEnd = adSEnd;
            dp.SessionStart = adSStart;
            dp.GridLinesPen = cChart.GridPen;


            // Bar spacing scales with the cycle repeat.
            dp.DPeriod = _dPeriod * dataCycle.Repeat;

            return dp;
        }
        //RT data (tick area)

        private WatchedTicker WT
        {
            get
            {
                WatchedTicker wt = null;
                if (CurrentRTDataFeed == EDataFeed.IQFeed)
                {
                    if (symbDataManager.IQFeedInitialized && symbDataManager.IsWatched(_ticker.IQSymbol, EDataFeed.IQFeed))
                    {
                        if (NormalizeDc(DC.CycleBase) == DataCycleBase.Minute && (mDownloadState & DownloadState.MinutesLoaded) != 0)
                        {
                            wt = symbDataManager.WatchedTicker(Ticker, EDataFeed.IQFeed);
                            if (!wt.IsInitialized)
                                wt = null;
                        }
                        else if (NormalizeDc(DC.CycleBase) == DataCycleBase.Day && (mDownloadState & DownloadState.DaysLoaded) != 0)
                        {
                            wt = symbDataManager.WatchedTicker(Ticker, EDataFeed.IQFeed);
                        }
                    }
                }

                else if (CurrentRTDataFeed == EDataFeed.WTFeed)
                {
                    if (NormalizeDc(DC.CycleBase) == DataCycleBase.Day && (mDownloadState & DownloadState.DaysLoaded) != 0)
                    {
                        wt = symbDataManager.WatchedTicker(Ticker, EDataFeed.WTFeed);
                    }
                }
                else if (CurrentRTDataFeed == EDataFeed.IB)
                {
                    if (symbDataManager.IBFeedInitialized && symbDataManager.IsWatched(_ticker.IBSymbol, EDataFeed.IB))
                    {
                        if (NormalizeDc(DC.CycleBase) == DataCycleBase.Minute && (mDownloadState & DownloadState.MinutesLoaded) != 0)
                        {
                            wt = symbDataManager.WatchedTicker(Ticker, EDataFeed.IB);
                        }
                        else if (NormalizeDc(DC.CycleBase) == DataCycleBase.Day && (mDownloadState & DownloadState.DaysLoaded) != 0)
                        {
                            wt = symbDataManager.WatchedTicker(Ticker, EDataFeed.IB);
                        }
                    }
                }

                return wt;
            }
        }

        /// <summary>
        /// Returns the live part of a bar chart as a provider, empty when there is nothing to add,
        /// and sets dLastTimestamp to the newest date it covers. Any exception inside is swallowed,
        /// leaving whatever was merged before it.
        /// </summary>
        protected virtual CommonDataProvider GetRTData(ref double dLastTimestamp, DataCycle dCycle, Bar lastHistoryBar)
        {
            CommonDataProvider dp = null;
            Monitor.Enter(_data_monitor);
            try
            {
                dp = new CommonDataProvider(this);
                dp.LoadBinary(new double[][] { new double[0], new double[0], new double[0], new double[0], new double[0], new double[0], new double[0] });

                WatchedTicker rtd = WT;
                // The default timestamp is the last history bar; each live block that gets merged
                // advances it.
                dLastTimestamp = lastHistoryBar.DoubleDate;
                // Live data is skipped while HistoryBaseline is set.
                if (rtd != null && !HistoryBaseline)
                {
                    lock (rtd)
                    {
                        try
                        {

                            // Day charts add at most one bar for today, built from the watched
                            // ticker's running open, high, low, close and volume.
                            if (NormalizeDc(dCycle.CycleBase) == DataCycleBase.Day)
                            {
                                if (rtd.TodaysHistInitialized)
                                {
                                    CommonDataProvider curDayData = new CommonDataProvider(this);
                                    // For the WT feed, today's live bar is merged with the last
                                    // history bar and the result is written back into the watched
                                    // ticker.
                                    if (CurrentRTDataFeed == EDataFeed.WTFeed)
                                    {
                                        Bar ilb = new Bar()
                                        {
                                            Close = rtd.Close,
                                            DoubleDate = rtd.Today,
                                            Higth = rtd.Higth,
                                            Low = rtd.Low,
                                            Open = rtd.Open,
                                            Volume = rtd.Volume
                                        };
                                        // The merged values are written back into the watched
                                        // ticker, so the next call starts from the merged bar.
                                        ilb = lastHistoryBar.MergeWithRealTime(ilb);
                                        rtd.Close = ilb.Close;
                                        rtd.Higth = ilb.Higth;
                                        rtd.Low = ilb.Low;
                                        rtd.Open = ilb.Open;
                                        rtd.Volume = ilb.Volume;
                                    }

                                    // A NaN Today means there is no bar for today yet, so nothing
                                    // is added and dLastTimestamp keeps the history date.
                                    if (!double.IsNaN(rtd.Today))
                                    {
                                        curDayData.LoadBinary(new[] { new[] { rtd.Open }, new[] { rtd.Higth }, new[] { rtd.Low }, new[] { rtd.Close }, new[] { rtd.Volume }, new[] { rtd.Today }, new[] { rtd.Close } });
                                        dLastTimestamp = rtd.Today;
                                        dp.Merge(curDayData);
                                    }

                                }

                            }
                            else if (CurrentRTDataFeed == EDataFeed.IB)
                            {
                                // IB minute charts merge the completed live minutes stored for
                                // this chart's GUID, then the minute still in progress.
                                IBWatchedTicker ibt = (IBWatchedTicker)rtd;
                                IBWatchedTicker.ChartWTIB ibtDefault = (IBWatchedTicker.ChartWTIB)ibt[GUID];
                                if (ibtDefault.mDateMT.Count > 0)
                                {
                                    CommonDataProvider curData = new CommonDataProvider(this);
                                    curData.LoadBinary(new[] { ibtDefault.mOpenMT.ToArray(), ibtDefault.mHighMT.ToArray(), ibtDefault.mLowMT.ToArray(), ibtDefault.mCloseMT.ToArray(), ibtDefault.mVolumeMT.ToArray(), ibtDefault.mDateMT.ToArray(), ibtDefault.mCloseMT.ToArray() });
                                    // This block does not move dLastTimestamp; only the partial
                                    // minute below does.
                                    dp.Merge(curData);
                                }
                                // A Low of double.MaxValue means the current IB minute has no
                                // trade yet, so it is skipped.
                                if (ibt.IBLastMinute != DateTime.MinValue && ibt.Low != double.MaxValue)
                                {
                                    if (ibtDefault.IsInSessions(ibt.IBLastMinute))
                                    {
                                        CommonDataProvider curData = new CommonDataProvider(this);
                                        curData.LoadBinary(new[] { new[] { ibt.IBLMOpen }, new[] { ibt.IBLMHigh }, new[] { ibt.IBLMLow }, new[] { ibt.IBLMClose }, new[] { ibt.IBLMVolume }, new[] { ibt.IBLastMinute.ToOADate() }, new[] { ibt.IBLMClose } });
                                        dLastTimestamp = ibt.IBLastMinute.ToOADate();
                                        dp.Merge(curData);
                                    }
                                }
                            }
                            else
                            {
                                // The remaining feeds read this chart's ChartWTIQ entry by GUID:
                                // its earlier live ticks are merged as price-only bars, then
                                // today's ticks if the first of them lies in a session.
                                WatchedTicker.ChartWTIQ wt_iq = (WatchedTicker.ChartWTIQ)rtd[GUID];
                                if (wt_iq.mDateRT.Count > 0)
                                {
                                    CommonDataProvider curData = new CommonDataProvider(this);
                                    curData.LoadBinary(new[] { wt_iq.mPriceRT.ToArray(), wt_iq.mPriceRT.ToArray(), wt_iq.mPriceRT.ToArray(), wt_iq.mPriceRT.ToArray(), wt_iq.mVolumeRT.ToArray(), wt_iq.mDateRT.ToArray(), wt_iq.mPriceRT.ToArray() });
                                    dLastTimestamp = wt_iq.mDateRT[wt_iq.mDateRT.Count - 1];
                                    dp.Merge(curData);
                                }
                                if (rtd.tDateRT.Count > 0)
                                    if (wt_iq.IsInSessions(DateTime.FromOADate(rtd.tDateRT[0])))
                                    {
                                        CommonDataProvider curData = new CommonDataProvider(this);
                                        curData.LoadBinary(new[] { rtd.tPriceRT.ToArray(), rtd.tPriceRT.ToArray(), rtd.tPriceRT.ToArray(), rtd.tPriceRT.ToArray(), rtd.tVolumeRT.ToArray(), rtd.tDateRT.ToArray(), rtd.tPriceRT.ToArray() });
                                        dLastTimestamp = rtd.tDateRT[rtd.tDateRT.Count - 1];
                                        dp.Merge(curData);
                                    }
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch
            { }
            finally
            {
                Monitor.Exit(_data_monitor);
            }
            return dp;

        }

        public string IssueMessage
        {
            get { return sIssueMessage; }
            set { sIssueMessage = value; }
        }

        /// <summary>
        /// Overload chain: a code alone asks for BarCount bars, and a code with a count uses the
        /// manager's current cycle.
        /// </summary>
        public override IDataProvider GetData(string Code, int Count)
        {
            return GetData(Code, Count, DC);
        }

        public override IDataProvider GetData(string Code)
        {
            return GetData(Code, BarCount);
        }

        /// <summary>
        /// Main data entry for the chart. A code other than this ticker's goes to a supplementary
        /// manager; ticks go to GetTickData; bar cycles combine a window of stored history with
        /// GetRTData, future bars, session data and an optional transformation.
        /// </summary>
        public override IDataProvider GetData(string Code, int Count, DataCycle dataCycle)
        {
            // determine whether the reguest is for additional symbol or for base symbol
            if (Code != Ticker.TickerNameTag)
            {
                // The chart is asked for the manager that serves Code.
                IDataFeedManager sdm = Chart.GetSupplementaryIQM(Code);
                if (sdm == null)
                {
                    // No manager exists yet, so a supplementary chart is opened and this call
                    // falls through to the base-symbol path below.
                    Chart.OpenSupplementaryChart(Code);
                }
                else
                {
                    // Re-sync the supplementary manager when its cycle, fixed-time mode or start
                    // date differs from this chart's, so both series line up.
                    if (sdm.DC != dataCycle || sdm.FixedTime != FixedTime || double.IsNaN(sdm.ExtChartStartDate) || Math.Abs(sdm.ExtChartStartDate - ExtChartStartDate) > double.Epsilon)
                    {
                        sdm.ExtChartStartDate = ExtChartStartDate;
                        sdm.UpdateBars(dataCycle.CycleBase, dataCycle.Repeat, FixedTime);
                    }
                    if (cdc_bInside)
                    {
                        // While cdc_bInside is set, the request is forwarded as a custom-cycle
                        // request instead of a normal one.
                        return sdm.GetDataCustomDC(cdc_objectId, Code, cdc_dcDC, cdc_dStartDate, null);
                    }
                    return sdm.GetData(Code, Count, dataCycle);
                }
            }

            if (dataCycle.CycleBase == DataCycleBase.Tick)
            {
                return GetTickData(Code, Count, dataCycle);
            }

            double lastDateTime = 0;

            // The last stored bar is handed to GetRTData; with no history every field is 0.
            Bar lastHistoryBar = new Bar()
            {
                Open = HDataBars.OpenHist.Count > 0 ? HDataBars.OpenHist[HDataBars.OpenHist.Count - 1] : 0,
                Close = HDataBars.CloseHist.Count > 0 ? HDataBars.CloseHist[HDataBars.CloseHist.Count - 1] : 0,
                Higth = HDataBars.HighHist.Count > 0 ? HDataBars.HighHist[HDataBars.HighHist.Count - 1] : 0,
                Low = HDataBars.LowHist.Count > 0 ? HDataBars.LowHist[HDataBars.LowHist.Count - 1] : 0,
                Volume = HDataBars.VolumeHist.Count > 0 ? HDataBars.VolumeHist[HDataBars.VolumeHist.Count - 1] : 0,
                DoubleDate = HDataBars.DateHist.Count > 0 ? HDataBars.DateHist[HDataBars.DateHist.Count - 1] : 0
            };

            CommonDataProvider dpCandle = new CommonDataProvider(this);
            // GetRTData sets lastDateTime to the last history date, or later if live data exists;
            // future bars and the fixed-time setup depend on it.
            CommonDataProvider daRT = GetRTData(ref lastDateTime, dataCycle, lastHistoryBar);
            
            dpCandle.Adjusted = false;
            // Future bars counted in base units. Example: a Minute cycle with Repeat 5 and 10
            // future bars gives 50 one-minute slots.
            int barsCount = CalcBarsCount(dataCycle.CycleBase, dataCycle.Repeat, iFutureBars);
            if (bFutureBars && barsCount > 0 && !double.IsNaN(lastDateTime))
            {
                DateTime curDT = DateTime.FromOADate(lastDateTime);
                // Rebuild the projected future bars when the bar count or the cycle changes, or
                // when the last real bar has reached the first projected date.
                if (_iFSB != barsCount || _dcFSB.CycleBase != dataCycle.CycleBase || _dcFSB.Repeat != dataCycle.Repeat || (_aDateTimeFBS.Count > 0 && curDT >= _aDateTimeFBS[0]))
                {
                    // The cycle and count are recorded before rebuilding, so the next call can
                    // tell whether the cache still fits.
                    _dcFSB = dataCycle;
                    _iFSB = barsCount;
                    _aDateTimeFBS.Clear();
                    _aDoubleFBS.Clear();
                    switch (dataCycle.CycleBase)
                    {

                        case DataCycleBase.Day:
                        case DataCycleBase.Week:
                        case DataCycleBase.Month:
                        case DataCycleBase.Year:
                        case DataCycleBase.Yearday:
                        case DataCycleBase.Quarter:
                            {
                                for (int i = 0; i < barsCount; i++)
                                {
                                    do
                                    {
                                        // Day-based cycles step one calendar day at a time and
                                        // skip non-working days.
                                        curDT = curDT.AddDays(1.0);
                                    }
                                    while (!Aux.IsDayWorking(curDT));
                                    _aDateTimeFBS.Add(curDT);
                                    _aDoubleFBS.Add(curDT.ToOADate());
                                }
                                break;
                            }
                        case DataCycleBase.Minute:
                        case DataCycleBase.Hour:
                            {
                                for (int i = 0; i < barsCount; i++)
                                {
                                    do
                                    {
                                        // Minute and Hour cycles both step one minute at a time,
                                        // keeping only working days inside the sessions.
                                        curDT = curDT.AddMinutes(1.0);
                                    }
                                    while (!Aux.IsDayWorking(curDT) || !Aux.IsInSessions(curDT, bCustomSessions ? _aCustomSessions : _aSessions));
                                    _aDateTimeFBS.Add(curDT);
                                    _aDoubleFBS.Add(curDT.ToOADate());
                                }
                                break;
                            }
                    }
                    // Projected bars carry only dates; every price and volume series is NaN so
                    // nothing is drawn for them.
                    _fData = new double[barsCount];

                    for (int i = 0; i < barsCount; i++)
                    {
                        _fData[i] = double.NaN;
                    }
                }
                else
                {
                    // Drop projected dates that real data has passed, keeping index 0, so the
                    // projection slides forward without a full rebuild.
                    while (_aDateTimeFBS.Count > 1 && curDT.CompareTo(_aDateTimeFBS[1]) > 0)
                    {
                        _aDateTimeFBS.RemoveAt(1);
                        _aDoubleFBS.RemoveAt(1);
                    }
                }
                // Extend from the last projected date that is kept, so new future bars follow the
                // existing ones without duplicates.
                if (_aDateTimeFBS.Count > 1)
                {
                    curDT = _aDateTimeFBS[_aDateTimeFBS.Count - 1];
                }
                switch (dataCycle.CycleBase)
                {
                    case DataCycleBase.Day:
                    case DataCycleBase.Week:
                    case DataCycleBase.Month:
                    case DataCycleBase.Year:
                    case DataCycleBase.Yearday:
                    case DataCycleBase.Quarter:
                        {
                            // Top the list back up to barsCount working days after trimming.
                            while (_aDateTimeFBS.Count < barsCount)
                            {
                                do
                                {
                                    curDT = curDT.AddDays(1.0);
                                }
                                while (!Aux.IsDayWorking(curDT));
                                _aDateTimeFBS.Add(curDT);
                                _aDoubleFBS.Add(curDT.ToOADate());
                            }
                            break;
                        }
                    case DataCycleBase.Minute:
                    case DataCycleBase.Hour:
                        {
                            while (_aDateTimeFBS.Count < barsCount)
                            {
                                do
                                {
                                    curDT = curDT.AddMinutes(1.0);
                                }
                                while (!Aux.IsDayWorking(curDT) || !Aux.IsInSessions(curDT, RealSessions));
                                _aDateTimeFBS.Add(curDT);
                                _aDoubleFBS.Add(curDT.ToOADate());
                            }
                            break;
                        }
                }
                double[] daFBS = _aDoubleFBS.ToArray();
                CommonDataProvider cdpFB = new CommonDataProvider(this);
                cdpFB.LoadBinary(new[] { _fData, _fData, _fData, _fData, _fData, daFBS, _fData });
                // Future bars join the live part, so they appear only when history exists and daRT
                // is merged below.
                daRT.Merge(cdpFB);
            }
            if (FixedTime && !double.IsNaN(lastDateTime))
            {
                TimePeriod[] ata;
                if (RealSessions.Count > 0)
                {
                    ata = new TimePeriod[RealSessions.Count];
                    for (int i = 0; i < ata.Length; ++i)
                    {
                        Session s = RealSessions[i];
#pragma warning disable 618
                        ata[i].Time1 = new DateTime(1, 1, 1, s.StartTime.Hour, s.StartTime.Minute, s.StartTime.Second).ToOADate();
                        ata[i].Time2 = new DateTime(1, 1, 1, s.EndTime.Hour, s.EndTime.Minute, s.EndTime.Second).ToOADate();
#pragma warning restore 618

                    }
                }
                else
                {
                    ata = new TimePeriod[1];
                    ata[0].Time1 = 0;
                    ata[0].Time2 = 1;
                }
                cChart.TimePeriods = ata;
            }

            // Without a chart configuration, every stored bar plus the live bars is wanted;
            // otherwise the configured bar count is converted by CalcBarsCount. Example: an Hour
            // chart with Repeat 1 and 100 configured bars asks for 6000 units.
            int barsCountDef = cChart.WCFG == null ? HDataBars.DateHist.Count + daRT["DATE"].Length : CalcBarsCount(dataCycle.CycleBase, dataCycle.Repeat, cChart.WCFG.Bars);
            // The future bar count is added on top of the wanted count.
            barsCountDef += bFutureBars ? barsCount : 0;

            if (barsCountDef <= 0)
            {
                dpCandle.LoadBinary(new[] { new double[0], new double[0], new double[0], new double[0], new double[0], new double[0], new double[0] });
            }
            else
            {
                // Cut a window from history only when history plus live bars already cover the
                // requested count; otherwise, and always for external charts, load all history.
                if (barsCountDef > HDataBars.DateHist.Count + daRT["DATE"].Length || ChartMode == BrareNex.eChartMode.cmExt)
                {
                    dpCandle.LoadBinary(new[] { HDataBars.OpenHist.ToArray(), HDataBars.HighHist.ToArray(), HDataBars.LowHist.ToArray(), HDataBars.CloseHist.ToArray(), HDataBars.VolumeHist.ToArray(), HDataBars.DateHist.ToArray(), HDataBars.CloseHist.ToArray() });
                }
                else
                {
                    // iBase skips the oldest history so that history plus live bars equals
                    // barsCountDef. Example: 1000 history, 20 live, 300 wanted gives iBase 720 and
                    // copies 280 history bars.
                    int iBase = HDataBars.DateHist.Count + daRT["DATE"].Length - barsCountDef;
                    if (iBase < 0) { iBase = 0; }
                    // barsCountDef becomes the history slice length, not the total, because live
                    // bars are merged in afterwards.
                    barsCountDef = HDataBars.DateHist.Count - iBase;
                    double[] adOTemp = new double[barsCountDef];
                    double[] adCTemp = new double[barsCountDef];
                    double[] adCTempBin = new double[barsCountDef];
                    double[] adHTemp = new double[barsCountDef];
                    double[] adLTemp = new double[barsCountDef];
                    double[] adVTemp = new double[barsCountDef];
                    double[] adDTemp = new double[barsCountDef];
                    HDataBars.OpenHist.CopyTo(iBase, adOTemp, 0, barsCountDef);
                    HDataBars.CloseHist.CopyTo(iBase, adCTemp, 0, barsCountDef);
                    HDataBars.CloseHist.CopyTo(iBase, adCTempBin, 0, barsCountDef);
                    HDataBars.HighHist.CopyTo(iBase, adHTemp, 0, barsCountDef);
                    HDataBars.LowHist.CopyTo(iBase, adLTemp, 0, barsCountDef);
                    HDataBars.VolumeHist.CopyTo(iBase, adVTemp, 0, barsCountDef);
                    HDataBars.DateHist.CopyTo(iBase, adDTemp, 0, barsCountDef);
                    dpCandle.LoadBinary(new[] { adOTemp, adHTemp, adLTemp, adCTemp, adVTemp, adDTemp, adCTempBin });
                }
            }

            // Live data is merged only if some history exists; a chart with no history shows
            // nothing.
            if (dpCandle["DATE"].Length > 0)
            {
                dpCandle.Merge(daRT);
            }
            dpCandle.SetStringData("Code", Code);
            dpCandle.ShowSessions = cChart.ShowSessions;
            dpCandle.SessionLinesPen = cChart.SessionsPen;
            List<Session> alSessions = RealSessions;
            double[] adSStart = new double[alSessions.Count];
            double[] adSEnd = new double[alSessions.Count];
            for (int i = 0; i < alSessions.Count; ++i)
            {
                Session s = alSessions[i];
                adSStart[i] = s.StartTime.ToOADate();
                adSEnd[i] = s.EndTime.ToOADate();
                adSStart[i] -= (int)adSStart[i];
                adSEnd[i] -= (int)adSEnd[i];
            }
            dpCandle.SessionEnd = adSEnd;
            dpCandle.SessionStart = adSStart;
            dpCandle.LastDateTime = lastDateTime;
            dpCandle.GridLinesPen = cChart.GridPen;

            // Only Minute and Hour set DPeriod here; other cycles keep the provider's default.
            if (dataCycle.CycleBase == DataCycleBase.Minute)
            {
                dpCandle.DPeriod = Melsator.Finance.Common.Utils.OneMinute * dataCycle.Repeat;
            }
            else if (dataCycle.CycleBase == DataCycleBase.Hour)
            {
                dpCandle.DPeriod = Melsator.Finance.Common.Utils.OneHour * dataCycle.Repeat;
            }

            // Record the first visible date so supplementary symbols can align to it.
            if (dpCandle["DATE"].Length >0)
                ExtChartStartDate = dpCandle["DATE"][0];

            dpCandle.DataCycle = dataCycle; // for formula transformation

            // iRefs guards against re-entry: the transformation formula may ask for data for this
            // same code, and without the guard that would recurse.
            if (fbTransformation != null && iRefs == 0 && Code == Ticker.TickerNameTag)
            {
                iRefs++;
                FormulaPackage fpRes = fbTransformation.Run(dpCandle);
                // Only the first output of the formula is used.
                FormulaData fdDef = fpRes[0];

                // Only candle or HLC output replaces the bars; any other render type leaves
                // dpCandle as it was before the run.
                if (fdDef.RenderType == FormulaRenderType.CandleBar || fdDef.RenderType == FormulaRenderType.HLCBar)
                {
                    int iActualStart = 0;
                    // Skip the leading NaN output of the formula (its warm-up bars) so the chart
                    // starts at the first real value.
                    while (iActualStart < fdDef.Data.Length && double.IsNaN(fdDef.Data[iActualStart]))
                    {
                        ++iActualStart;
                    }

                    double[] dO, dH, dL, dU, dD;
                    if (iActualStart > 0)
                    {
                        dO = new double[fdDef.Data.Length - iActualStart];
                        dH = new double[fdDef.Data.Length - iActualStart];
                        dL = new double[fdDef.Data.Length - iActualStart];
                        dU = new double[fdDef.Data.Length - iActualStart];
                        dD = new double[fdDef.Data.Length - iActualStart];
                        double[] fO = fdDef.GetSubData("O");
                        double[] fH = fdDef.GetSubData("H");
                        double[] fL = fdDef.GetSubData("L");
                        double[] fU = fdDef.Data;
                        double[] fD = dpCandle["DATE"];

                        // Output index i maps to i - iActualStart; the DATE array is shifted the
                        // same way so dates stay aligned with values.
                        for (int i = fU.Length - 1; i >= iActualStart; --i)
                        {
                            dO[i - iActualStart] = fO[i];
                            dH[i - iActualStart] = fH[i];
                            dL[i - iActualStart] = fL[i];
                            dU[i - iActualStart] = fU[i];
                            dD[i - iActualStart] = fD[i];
                        }
                    }
                    else
                    {
                        dO = fdDef.GetSubData("O");
                        dH = fdDef.GetSubData("H");
                        dL = fdDef.GetSubData("L");
                        dU = fdDef.Data;
                        dD = dpCandle["DATE"];
                    }
                    // Transformed bars get zero volume because the formula output carries no
                    // volume.
                    double[] dV = new double[dU.Length];

                    for (int i = dU.Length - 1; i >= 0; --i)
                    {
                        dV[i] = 0;
                    }
                    dpCandle.LoadBinary(new[] { dO, dH, dL, dU, dV, dD, dU });
                }
                iRefs--;
            }
            return dpCandle;
        }

        /// <summary>
        /// Converts a bar count of cycle bSt into units of the stored data: minutes, days or ticks.
        /// Example: 10 Week bars with Repeat 1 give 70, and 10 Hour bars with Repeat 2 give 1200.
        /// </summary>
        private int CalcBarsCount(DataCycleBase bSt, int iRepeat, int iBarCount)
        {
            switch (bSt)
            {
                case DataCycleBase.Minute:
                    return iRepeat * iBarCount;

                case DataCycleBase.Hour:
                    return iRepeat * iBarCount * 60;

                case DataCycleBase.Day:
                    return iBarCount * iRepeat;

                case DataCycleBase.Week:
                    return iBarCount * 7 * iRepeat;

                case DataCycleBase.Month:
                    return iBarCount * 23 * iRepeat;

                case DataCycleBase.Year:
                    // Each unit is counted in trading days for a year; this multiplier (376)
                    // differs from the one used when loading (276).
                    return iBarCount * 376 * iRepeat;

                case DataCycleBase.Tick:
                    return iBarCount * iRepeat;
            }
            // Any other cycle yields 0, which turns off future bars.
            return 0;
        }

        /// <summary>
        /// Decides how much history a new task asks for: a gap-sized update when the file for dcb
        /// exists, otherwise the configured default for the kind.
        /// </summary>
        private uint GetDataAmount(DataCycleBase dcb)
        {
            if (IsDataExist(dcb))
            {
                // The current time comes from the history feed, not from the local clock.
                DateTime dtCurrent = symbDataManager.DataFeed(CurrentHDataFeed).CurrentDateTime;
                TimeSpan tsDiff = dtCurrent.Subtract(GetLatestDateTime(dcb));
                // When data already exists, request only the days since the last stored bar plus 2
                // for overlap. Example: last bar 3 days ago gives 5.
                return (uint)(tsDiff.Days + 2);
            }

            // Quarter is not listed in this switch, so a quarter cycle with no file gets 0.
            switch (dcb)
            {
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    return UI.MainForm.AppConfig.DADMinutes;

                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:

                    if (UI.MainForm.AppConfig.DownloadAllDays)
                    {
#pragma warning disable CS0618 // Type or member is obsolete
                        // "Download all days" counts the days since 1901-01-01 as the amount.
                        return (uint)(symbDataManager.DataFeed(CurrentHDataFeed).CurrentDateTime.Subtract(new DateTime(1901, 1, 1)).Days);
#pragma warning restore CS0618 // Type or member is obsolete
                    }
                    else
                    {
                        return UI.MainForm.AppConfig.DADDays;
                    }

                case DataCycleBase.Tick:
                    return UI.MainForm.AppConfig.DADTicks;
            }
            return 0;
        }

        /// <summary>
        /// Date of the last record in the file of the chart's storage kind, taken from the ticker's
        /// own file names; any other cycle returns the default DateTime.
        /// </summary>
        public DateTime EndOfHistory
        {
            get
            {
                switch (NormalizeDc(_DC.CycleBase))
                {
                    case DataCycleBase.Day:
                        return Aux.LastBarDate(Ticker.DayFileName);

                    case DataCycleBase.Minute:
                        return Aux.LastBarDate(Ticker.MinuteFileName);

                    case DataCycleBase.Tick:
                        return Aux.LastTickDate(Ticker.TickFileName);
                }
                return new DateTime();
            }
        }

        /// <summary>
        /// Reads the newest date from the bin file for dcb, passing the record size that matches
        /// bars or ticks.
        /// </summary>
        private DateTime GetLatestDateTime(DataCycleBase dcb)
        {
            switch (dcb)
            {
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    return GetLatestDateTime(MinutesBinFileName, Aux.BarRecordSize);

                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                    return GetLatestDateTime(DaysBinFileName, Aux.BarRecordSize);

                case DataCycleBase.Tick:
                    return GetLatestDateTime(TicksBinFileName, Aux.TickRecordSize);
            }

            // An unknown cycle returns now, giving a zero-day difference.
            return DateTime.Now;
        }

        /// <summary>
        /// Checks only that the file of the storage kind exists; an existing empty file still
        /// counts as data.
        /// </summary>
        public bool IsDataExist(DataCycleBase dc)
        {
            switch (dc)
            {
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                    return System.IO.File.Exists(DaysBinFileName);
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    return System.IO.File.Exists(MinutesBinFileName);
                case DataCycleBase.Tick:
                    return System.IO.File.Exists(TicksBinFileName);
            }
            return false;
        }

        /// <summary>
        /// Based on the file alone, not on mDownloadState.
        /// </summary>
        public bool IsDataLoaded
        {
            get { return IsDataExist(DC.CycleBase); }
        }

        /// <summary>
        /// Switches the chart to a new cycle. The order is sessions and fixed-time mode, then DC,
        /// then the feeds for that cycle, whose setters reset download state on a change, then
        /// UpdateHistoricalData, then the loaded or waiting notice, and last a chart rebind. Always
        /// returns true.
        /// </summary>
        public virtual bool UpdateBars(DataCycleBase bSt, int iRepeat, bool bFixed)
        {
            Sessions = _ticker.Sessions;
            FixedTime = bFixed;

            DC = new DataCycle(bSt, iRepeat);
            // Assigning only on a change avoids the real-time setter's unconditional UI update.
            if (CurrentRTDataFeed != Ticker.GetCorrespondingRTDF(bSt))
            {
                CurrentRTDataFeed = Ticker.GetCorrespondingRTDF(bSt);
            }
            if (CurrentHDataFeed != Ticker.GetCorrespondingHDF(bSt))
            {
                CurrentHDataFeed = Ticker.GetCorrespondingHDF(bSt);
            }
            UpdateHistoricalData();
            if (IsDataExist(bSt))
            {
                ClearInternalHistoryArrays(0);
                // Data already on disk counts as loaded, so the event is raised at once.
                OnDataLoaded?.Invoke();//when data exist then fake this event.
            }
            else if (!_bProcessingHistory)
            {
                // This is invoked only when someone has subscribed.
                OnDataFeedMessage?.Invoke();

            }

            cChart.NeedRebind();
            return true;
        }

        /// <summary>
        /// Reloads history and raises OnDataLoaded when dcb has the chart's storage kind; other
        /// kinds are ignored.
        /// </summary>
        public void NeedRebind(DataCycleBase dcb)
        {
            if (NormalizeDc(DC.CycleBase) == NormalizeDc(dcb))
            {
                UpdateHistoricalData();
                if (OnDataLoaded != null)
                {
                    OnDataLoaded();
                }
            }

        }
        #endregion

        #region static

        /// <summary>
        /// History is dropped only when the cycle kind changed while a fatal-marked task was in
        /// flight.
        /// </summary>
        public bool NeedHistoryRemove(DataCycleBase dcb)
        {
            if (NormalizeDc(dcb) != NormalizeDc(DC.CycleBase))
            {
                if (_bDCChangeFatal)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// StLock and StUnlock must be paired on the same thread, as in the constructor's
        /// try/finally.
        /// </summary>
        public static void StLock()
        {
            Monitor.Enter(dfmMonitor);
        }

        /// <summary>
        /// Call StUnlock only when this returns true.
        /// </summary>
        public static bool TryStLock()
        {
            return Monitor.TryEnter(dfmMonitor);
        }

        public static void StUnlock()
        {
            Monitor.Exit(dfmMonitor);
        }

        public static bool StHistoryReceived(DataFeedBar bar, FBType barType)
        {
            SimpleDataManager sdm = null;
            // Bars for an unknown or removed GUID are ignored.
            if (dfmCollection.TryGetValue(bar.GUID, out sdm))
            {
                return sdm.HistoryReceived(bar, barType);
            }
            return false;

        }
        
        /// <summary>
        /// Broadcasts a tick to the handler of every registered manager through the static event.
        /// </summary>
        public static void StTickReceived(string sSymbol, EDataFeed eFeeder)
        {
            OnTickReceived?.Invoke(sSymbol, eFeeder);
        }

        /// <summary>
        /// Unknown GUIDs are ignored.
        /// </summary>
        public static void StSetProcess(string sGuid, DataCycleBase dcb, uint iProcess)
        {
            SimpleDataManager sdm = null;
            if (dfmCollection.TryGetValue(sGuid, out sdm))
            {
                sdm.SetProcess(dcb, iProcess);
            }
        }

        /// <summary>
        /// A finished task completes every manager on the same feed, normalized cycle and symbol,
        /// since they share one download.
        /// </summary>
        public static void StTaskFinished(string sGuid, DataCycleBase dcb, EDataFeed eFeeder)
        {
            SimpleDataManager sdm = null;
            if (dfmCollection.TryGetValue(sGuid, out sdm))
            {
                List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
                foreach (SimpleDataManager curSdm in alSDM)
                {
                    // Managers match on the finishing manager's history feed and storage kind,
                    // then on the symbol for that feed. Example: a Minute and an Hour chart on the
                    // same IQSymbol, both with IQFeed history, both get TaskFinished, while a Day
                    // chart on it does not.
                    if (curSdm.CurrentHDataFeed == eFeeder && NormalizeDc(curSdm.DC.CycleBase) == NormalizeDc(sdm.DC.CycleBase))
                    {
                        switch (eFeeder)
                        {
                            case EDataFeed.IB:
                                {
                                    if (sdm.IBHistorySymbol == curSdm.IBHistorySymbol)
                                    {
                                        curSdm.TaskFinished(dcb);
                                    }
                                    break;
                                }
                            case EDataFeed.IQFeed:
                                {
                                    if (sdm.IQHistorySymbol == curSdm.IQHistorySymbol)
                                    {
                                        curSdm.TaskFinished(dcb);
                                    }
                                    break;
                                }
                            case EDataFeed.OTFeed:
                                {
                                    if (sdm.OTHistorySymbol == curSdm.OTHistorySymbol)
                                    {
                                        curSdm.TaskFinished(dcb);
                                    }
                                    break;
                                }case EDataFeed.WTFeed:
                                {
                                    if (sdm.WTHistorySymbol == curSdm.WTHistorySymbol)
                                    {
                                        curSdm.TaskFinished(dcb);
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every manager is asked; each compares the feed with its own history feed.
        /// </summary>
        public static void StFeederDisconnected(EDataFeed eDataFeed)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                curSdm.FeederDisconnected(eDataFeed);
            }
        }

        /// <summary>
        /// Only the manager that owns the task is told it started.
        /// </summary>
        public static void StTaskStarted(string sGuid, DataCycleBase dcb, EDataFeed df)
        {
            SimpleDataManager sdm = null;
            if (dfmCollection.TryGetValue(sGuid, out sdm))
            {
                sdm.TaskStarted(dcb, df);
            }
        }

        /// <summary>
        /// Asks every manager of the ticker ID to rebind; NeedRebind filters by storage kind.
        /// </summary>
        public static void StRebindData(DataCycleBase dcb, int tickerId)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                if (curSdm.Ticker.ID == tickerId)
                {

                    curSdm.NeedRebind(dcb);

                }
            }
        }

        /// <summary>
        /// Routes by the GUID carried in the task; an unknown GUID does nothing.
        /// </summary>
        public static void StCancelTask(HistoryQueueItem hqi)
        {
            SimpleDataManager sdm = null;
            if (dfmCollection.TryGetValue(hqi.sGUID, out sdm))
            {
                sdm.CancelTask(hqi);
            }
        }

        /// <summary>
        /// Routes a saved-file notice to managers whose storage kind matches dcb and whose file of
        /// that kind has the same name, calling the base class action for days, minutes or ticks.
        /// </summary>
        public static void StOnDataSaved(string fileName, DataCycleBase dcb)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                if (NormalizeDc(curSdm.DC.CycleBase) == NormalizeDc(dcb))
                {
                    switch (NormalizeDc(dcb))
                    {
                        case DataCycleBase.Day:
                            {
                                if (curSdm.DaysBinFileName == fileName)
                                {
                                    curSdm.OnDaysSavedAction();
                                }
                                break;
                            }
                        case DataCycleBase.Minute:
                            {
                                if (curSdm.MinutesBinFileName == fileName)
                                {
                                    curSdm.OnMinutesSavedAction();
                                }
                                break;
                            }
                        case DataCycleBase.Tick:
                            {
                                if (curSdm.TicksBinFileName == fileName)
                                {
                                    curSdm.OnTicksSavedAction();
                                }
                                break;
                            }
                    }
                }
            }

        }

        /// <summary>
        /// Returns the first manager found for the ticker tag and storage kind, or null.
        /// </summary>
        public static SimpleDataManager StGetSdm(string tickerNameTag, DataCycleBase dcb)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                if (curSdm.Ticker.TickerNameTag == tickerNameTag && NormalizeDc(curSdm.DC.CycleBase) == NormalizeDc(dcb))
                {
                    return curSdm;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for an unknown GUID.
        /// </summary>
        public static SimpleDataManager StGetSdm(string guid)
        {
            SimpleDataManager sdm = null;
            if (dfmCollection.TryGetValue(guid, out sdm))
            {
                return sdm;
            }
            return null;
        }

        public static void StRemoveSdm(string sGuid)
        {
            Monitor.Enter(dfmMonitor);
            try
            {
                dfmCollection.RemoveSafe(sGuid);
            }
            finally
            {
                Monitor.Exit(dfmMonitor);
            }
        }

        /// <summary>
        /// Holds dfmMonitor while every chart rebinds, so registrations and removals wait until all
        /// are done.
        /// </summary>
        public static void StRebind()
        {
            Monitor.Enter(dfmMonitor);
            try
            {
                List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
                foreach (SimpleDataManager curSdm in alSDM)
                {
                    curSdm.Chart.NeedRebind();
                }
            }
            finally
            {
                Monitor.Exit(dfmMonitor);
            }

        }

        /// <summary>
        /// Passes each registered manager to the symbol manager's UpdateWithSdmSettings.
        /// </summary>
        public static void StUpdateWithSdmSettings()
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                SymbolDataManager.Instance.UpdateWithSdmSettings(curSdm);
            }
        }

        public static void StInvalidateDataFeeders()
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                curSdm.InvalidateDataFeeders();
            }
        }

        /// <summary>
        /// Skipped entirely in silent mode; managers without a chart are passed over.
        /// </summary>
        public static void StUpdateStateMessage()
        {
            if (SymbolDataManager.Instance.bSilentMode) { return; }

            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                if (curSdm != null && curSdm.cChart != null)

                    curSdm.cChart.UpdateStateMessage();
            }

        }

        /// <summary>
        /// Real-time errors are offered to every manager; AddDataFeederError keeps only those that
        /// match its ticker's symbol for the feed.
        /// </summary>
        public static void StRealTimeFeederError(string sSymbol, EDataFeed eDataFeed, string sErrorMessage)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                curSdm.AddDataFeederError(sSymbol, eDataFeed, false, sErrorMessage);
            }
        }

        public static void StDataFeederError(string sSymbol, EDataFeed eDataFeed, bool bHistory, string sErrorMessage)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                curSdm.AddDataFeederError(sSymbol, eDataFeed, bHistory, sErrorMessage);
            }
        }

        /// <summary>
        /// Broadcast, so every manager on the same ticker and storage kind clears its history
        /// state.
        /// </summary>
        public static void StReloadHistory(TickerWrapper ticker, DataCycleBase dcb)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                curSdm.ResetHistoryStateInt(ticker, dcb);
            }
        }

        public static void StResetRealTime(TickerWrapper ticker)
        {
            List<SimpleDataManager> alSDM = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSDM)
            {
                curSdm.ResetRealTimeStateInt(ticker);
            }
        }

        public static void StOnCleanHistory(string sTickerNameTag, DataCycleBase dcb)
        {
            List<SimpleDataManager> alSdm = dfmCollection.GetValuesList();
            foreach (SimpleDataManager curSdm in alSdm)
            {
                if (curSdm.Ticker.TickerNameTag == sTickerNameTag && NormalizeDc(curSdm.DC.CycleBase) == NormalizeDc(dcb))
                {
                    curSdm.CleanDCHistory();
                }
            }
        }

        /// <summary>
        /// Answers, by GUID, how much history to fetch for dcb; 0 for an unknown GUID.
        /// </summary>
        public static uint UpdatePeriodsBack(string sGuid, DataCycleBase dcb)
        {
            SimpleDataManager sdm = null;
            if (dfmCollection.TryGetValue(sGuid, out sdm))
            {
                return sdm.GetDataAmount(dcb);
            }
            return 0;
        }

        /// <summary>
        /// Cycles map to their storage kind: day-based to Day, hour to Minute. Other values pass
        /// through unchanged.
        /// </summary>
        public static DataCycleBase NormalizeDc(DataCycleBase dcb)
        {
            switch (dcb)
            {
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                    return DataCycleBase.Day;

                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    return DataCycleBase.Minute;

                case DataCycleBase.Tick:
                    return DataCycleBase.Tick;
            }
            return dcb;
        }




        #endregion
        #region Errors

        /// <summary>
        /// Returns the base class list itself, so callers see later additions and clears.
        /// </summary>
        public virtual List<string> HistoryErrors
        {
            get { return lHistoryFeederErrMess; }
        }

        public virtual List<string> TickerErros
        {
            get { return lRealTimeFeederErrMess; }
        }

        /// <summary>
        /// History status for the chart, checked in this order: no cycle, history feed error, feed
        /// offline, loading, then loaded states; anything else is Wait.
        /// </summary>
        public virtual ChartState HState
        {
            get
            {
                if (DC == null)
                {
                    return ChartState.None;
                }
                // A set feed with a history error reports Error before any other state.
                if (_eHDataFeeder != EDataFeed.None && !bHistoryFeederOK)
                {
                    return ChartState.Error;
                }
                switch (_eHDataFeeder)
                {
                    case EDataFeed.None:
                        return ChartState.Offline;

                    case EDataFeed.IQFeed:
                        if (!SymbolDataManager.Instance.IQFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;

                    case EDataFeed.WTFeed:
                        if (!SymbolDataManager.Instance.WTFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;

                    case EDataFeed.IB:
                        if (!SymbolDataManager.Instance.IBFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;

                    case EDataFeed.OTFeed:
                        if (!SymbolDataManager.Instance.OTFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;
                }
                // Loading wins over loaded, so a reload in progress shows Loading even when the
                // kind was loaded before.
                switch (NormalizeDc(DC.CycleBase))
                {
                    case DataCycleBase.Day:
                        {
                            if ((dsHistoryLoading & DownloadState.DaysLoaded) != 0)
                            {
                                return ChartState.Loading;
                            }

                            if ((mDownloadState & DownloadState.DaysLoaded) != 0)
                            {
                                return ChartState.Complete;
                            }
                            break;
                        }
                    case DataCycleBase.Minute:
                        {
                            if ((dsHistoryLoading & DownloadState.MinutesLoaded) != 0)
                            {
                                return ChartState.Loading;
                            }

                            if ((mDownloadState & DownloadState.MinutesLoaded) != 0)
                            {
                                // Minutes loaded but unsynced: Synchronization while a task runs,
                                // otherwise NeedToSync.
                                if (CurrentHDataFeed == EDataFeed.IQFeed || CurrentHDataFeed == EDataFeed.IB)
                                {
                                    // The sync flag is read from the watched ticker of the history
                                    // feed.
                                    WatchedTicker wt = symbDataManager.WatchedTicker(Ticker, CurrentHDataFeed);
                                    if (wt != null && wt.MinutesSynchronized == WatchedTicker.HRTSync.UnSync)
                                    {
                                        if (_curHqi != null)
                                        {
                                            return ChartState.Synchronization;
                                        }
                                        return ChartState.NeedToSync;
                                    }
                                }
                                return ChartState.Complete;
                            }
                            break;
                        }
                    case DataCycleBase.Tick:
                        {
                            if ((dsHistoryLoading & DownloadState.TicksLoaded) != 0)
                            {
                                return ChartState.Loading;
                            }

                            if ((mDownloadState & DownloadState.TicksLoaded) != 0)
                            {
                                if (CurrentHDataFeed == EDataFeed.IQFeed || CurrentHDataFeed == EDataFeed.IB)
                                {
                                    WatchedTicker wt = symbDataManager.WatchedTicker(Ticker, CurrentHDataFeed);
                                    // The tick branch checks MinutesSynchronized, not
                                    // TicksSynchronized.
                                    if (wt != null && wt.MinutesSynchronized == WatchedTicker.HRTSync.UnSync)
                                    {
                                        if (wt.IsInitialized)
                                        {
                                            return ChartState.Synchronization;
                                        }
                                        return ChartState.NeedToSync;
                                    }
                                }
                                return ChartState.Complete;
                            }
                            break;
                        }
                }

                return ChartState.Wait;
            }
        }

        /// <summary>
        /// Clears history state through StReloadHistory, so every manager on the same ticker and
        /// storage kind resets, not just this one.
        /// </summary>
        public virtual void ResetHistoryState()
        {
            if (Ticker is TickerWrapper)
            {
                StReloadHistory((TickerWrapper)Ticker, DC.CycleBase);
            }
        }

        /// <summary>
        /// Clears errors and both download flag sets, so the task getters will hand out a new
        /// download.
        /// </summary>
        private void ResetHistoryStateInt(TickerWrapper ticker, DataCycleBase dcb)
        {
            if (NormalizeDc(dcb) != NormalizeDc(DC.CycleBase))
            {
                return;
            }
            if (ticker.ID == Ticker.ID)
            {
                lHistoryFeederErrMess.Clear();
                dsHistoryLoading = DownloadState.None;
                mDownloadState = DownloadState.None;
                bHistoryFeederOK = true;
            }
        }

        /// <summary>
        /// Clears real-time errors for every manager on this ticker through StResetRealTime.
        /// </summary>
        public virtual void ResetRealTimeState()
        {
            if (Ticker is TickerWrapper)
            {
                StResetRealTime((TickerWrapper)Ticker);
            }
        }

        private void ResetRealTimeStateInt(TickerWrapper ticker)
        {
            if (ticker.ID != Ticker.ID)
            {
                return;
            }
            lRealTimeFeederErrMess.Clear();
            bRealTimeFeederOK = true;
        }

        /// <summary>
        /// Real-time status, checked in this order: no cycle, feed error, pending holes, holes
        /// being fixed, feed offline; otherwise Loading.
        /// </summary>
        public virtual ChartState RTState
        {
            get
            {
                if (DC == null)
                {
                    return ChartState.None;
                }
                if (_eRTDataFeeder != EDataFeed.None && !bRealTimeFeederOK)
                {
                    return ChartState.Error;
                }

                // Hole states take priority over the feed's online status.
                if (bHolesDetected) return ChartState.HolesPending2Correct;

                if (bHolesFixing) return ChartState.HolesCorrecting;



                switch (_eRTDataFeeder)
                {
                    case EDataFeed.None:
                        return ChartState.Offline;

                    case EDataFeed.IQFeed:
                        if (!SymbolDataManager.Instance.IQFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;
                    case EDataFeed.WTFeed:
                        if (!SymbolDataManager.Instance.WTFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;

                    case EDataFeed.IB:
                        if (!SymbolDataManager.Instance.IBFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;

                    case EDataFeed.OTFeed:
                        if (!SymbolDataManager.Instance.OTFeedInitialized)
                        {
                            return ChartState.Offline;
                        }
                        break;
                }

                // A running live feed reports Loading, which shows as "Receiving Ticks...".
                return ChartState.Loading;
            }
        }

        public void UpdateMessage()
        {
            if (OnDataFeedMessage != null)
            {
                OnDataFeedMessage();
            }
        }

        /// <summary>
        /// Text for HState. An Error state with a feed not listed below falls through to N/A.
        /// </summary>
        public virtual string HMessage
        {
            get
            {
                switch (HState)
                {
                    case ChartState.Complete:
                        return "Data are loaded!";
                    case ChartState.Synchronization:
                        return "Synchronization...";
                    case ChartState.NeedToSync:
                        return "Wait for Synchronization...";
                    case ChartState.Error:
                        switch (_eHDataFeeder)
                        {
                            case EDataFeed.IQFeed:
                                return "Feeder error : " + _ticker.IQSymbol + "!";
                            case EDataFeed.WTFeed:
                                return "Invalid BrareNex symbol : " + _ticker.WTSymbol + "!";
                            case EDataFeed.IB:
                                return "Invalid IB symbol : " + _ticker.IBSymbol + "!";
                            case EDataFeed.OTFeed:
                                return "Invalid OpenTick symbol : " + _ticker.OTSymbol + "!";
                            case EDataFeed.None:
                                return "Feeder not selected...";
                        }
                        break;
                    case ChartState.Loading:
                        return "Loading data:'" + DC.CycleBase + "'...";
                    case ChartState.Offline:
                        return "OFFLINE";
                    case ChartState.Wait:
                        return "Wait until data loading starts...";
                    case ChartState.None:
                        return "N/A";
                }
                return "N/A";
            }
        }

        /// <summary>
        /// Text for RTState; any state without a case here reads as N/A.
        /// </summary>
        public virtual string RTMessage
        {
            get
            {
                switch (RTState)
                {
                    case ChartState.Error:
                        switch (_eRTDataFeeder)
                        {
                            case EDataFeed.IQFeed:
                                return "Invalid IQFeeder symbol : " + _ticker.IQSymbol + "!";
                            case EDataFeed.WTFeed:
                                return "Invalid BrareNex symbol : " + _ticker.WTSymbol + "!";
                            case EDataFeed.IB:
                                return "Invalid IB symbol : " + _ticker.IBSymbol + "!";
                            case EDataFeed.OTFeed:
                                return "Invalid OpenTick symbol : " + _ticker.OTSymbol + "!";
                            case EDataFeed.None:
                                return "Feeder not selected...";
                        }
                        break;
                    case ChartState.Loading:
                        return "Receiving Ticks...";
                    case ChartState.Offline:
                        return "OFFLINE";
                    case ChartState.None:
                        return "N/A";
                    case ChartState.HolesPending2Correct:
                        return "'HOLES' detected! Pending to correct.";
                    case ChartState.HolesCorrecting:
                        return "Fixing 'HOLES' in data...";
                }
                return "N/A";
            }
        }

        /// <summary>
        /// Errors accumulate in the base lists until ResetHistoryStateInt or ResetRealTimeStateInt
        /// clears them.
        /// </summary>
        public void AddDataFeederError(string sSymbol, EDataFeed eDataFeed, bool bHistory, string sErrorMessage)
        {
            // An error is applied only when both the feed and this ticker's symbol for that feed
            // match.
            if ((eDataFeed == EDataFeed.IQFeed && _ticker.IQSymbol == sSymbol) ||
                (eDataFeed == EDataFeed.IB && _ticker.IBSymbol == sSymbol) ||
                (eDataFeed == EDataFeed.OTFeed && _ticker.OTSymbol == sSymbol) ||
                (eDataFeed == EDataFeed.WTFeed && _ticker.WTSymbol == sSymbol))
            {
                if (bHistory)
                {
                    bHistoryFeederOK = false;
                    lHistoryFeederErrMess.Add(sErrorMessage);
                }
                else
                {
                    bRealTimeFeederOK = false;
                    lRealTimeFeederErrMess.Add(sErrorMessage);
                }
            }
        }




        #endregion

        #region ExternalCharts

        /// <summary>
        /// One cached slice of history for an external or custom-cycle chart: six parallel lists
        /// loaded from a bin file, the start date they were loaded from in TimeStamp, and the
        /// session text they were built for.
        /// </summary>
        private class CustomDCHistData
        {
            public List<double> OpenHist = new List<double>();
            public List<double> HighHist = new List<double>();
            public List<double> LowHist = new List<double>();
            public List<double> CloseHist = new List<double>();
            public List<double> VolumeHist = new List<double>();
            public List<double> DateHist = new List<double>();

            public DateTime TimeStamp = DateTime.MaxValue;
            public int Count = -1;
            public bool ByDate = true;
            public string sSessions = "";
        }

        /// <summary>
        /// Builds a provider for an external chart: cached or freshly loaded history from dtDtart,
        /// merged with live data, then resampled to dCycle. The cache is keyed by chartGuid.
        /// </summary>
        public IDataProvider GetDataExtChart(string Code, string chartGuid, DataCycle dCycle, List<Session> sessions, DateTime dtDtart)
        {
            string Sessions = "";
            // Sessions are joined into one string, each through its ToString, and used only as a
            // cache key.
            for (int i = 0; i < sessions.Count; i++)
            {
                Sessions += sessions[i];
            }
            CustomDCHistData cdhd = null;
            // Cached custom history is reused only when both the start date and the session string
            // match.
            if (dChartHistData.ContainsKey(chartGuid) && dChartHistData[chartGuid].TimeStamp == dtDtart &&
                dChartHistData[chartGuid].sSessions == Sessions)
            {
                cdhd = dChartHistData[chartGuid];
            }

            if (cdhd == null)
            {
                cdhd = LoadCustomDCHistData(dCycle.CycleBase, dtDtart, sessions);
            }

            cdhd.sSessions = Sessions;
            dChartHistData[chartGuid] = cdhd;

            // build real time data part
            double lastDateTime = 0;

            Bar lastHistoryBar = new Bar()
            {
                Open = cdhd.OpenHist.Count > 0 ? cdhd.OpenHist[cdhd.OpenHist.Count - 1] : 0,
                Close = cdhd.CloseHist.Count > 0 ? cdhd.CloseHist[cdhd.CloseHist.Count - 1] : 0,
                Higth = cdhd.HighHist.Count > 0 ? cdhd.HighHist[cdhd.HighHist.Count - 1] : 0,
                Low = cdhd.LowHist.Count > 0 ? cdhd.LowHist[cdhd.LowHist.Count - 1] : 0,
                Volume = cdhd.VolumeHist.Count > 0 ? cdhd.VolumeHist[cdhd.VolumeHist.Count - 1] : 0,
                DoubleDate = cdhd.DateHist.Count > 0 ? cdhd.DateHist[cdhd.DateHist.Count - 1] : 0
            };

            CommonDataProvider dpCandle = null;
            CommonDataProvider daRT = GetRTData(ref lastDateTime, dCycle, lastHistoryBar);

            dpCandle = new CommonDataProvider(this);
            dpCandle.LoadBinary(new[] { cdhd.OpenHist.ToArray(), cdhd.HighHist.ToArray(), cdhd.LowHist.ToArray(), cdhd.CloseHist.ToArray(), cdhd.VolumeHist.ToArray(), cdhd.DateHist.ToArray(), cdhd.CloseHist.ToArray() });
            dpCandle.Merge(daRT);


            dpCandle.DataCycle = dCycle;
            dpCandle.SetStringData("Code", Code);
            // DPeriod is one minute times the repeat, whatever the cycle.
            dpCandle.DPeriod = Utils.OneMinute * dCycle.Repeat;
            dpCandle.LastDateTime = lastDateTime;


            // Raw bars are resampled to the requested cycle, then reloaded into a fresh provider.
            Dictionary<string, double[]> dpsdata = dpCandle.GetCycleData(dCycle);
            dpCandle = new CommonDataProvider(this);
            dpCandle.LoadBinary(new[] { dpsdata["OPEN"], dpsdata["HIGH"], dpsdata["LOW"], dpsdata["CLOSE"], dpsdata["VOLUME"], dpsdata["DATE"], dpsdata["CLOSE"] });

            dpCandle.DataCycle = dCycle;
            dpCandle.SetStringData("Code", Code);
            dpCandle.DPeriod = Utils.OneMinute * dCycle.Repeat;
            dpCandle.LastDateTime = lastDateTime;
            return dpCandle;
        }

        /// <summary>
        /// Loads history from the bin file of dcb's kind, starting at startDate; day files are read
        /// without the session list, minute files with it, and the emulation settings are passed
        /// through.
        /// </summary>
        private CustomDCHistData LoadCustomDCHistData(DataCycleBase dcb, DateTime startDate, List<Session> sessions)
        {
            CustomDCHistData cdhd = new CustomDCHistData();
            cdhd.TimeStamp = startDate;

            switch (dcb)
            {
                case DataCycleBase.Day:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                case DataCycleBase.Year:
                case DataCycleBase.Yearday:
                case DataCycleBase.Quarter:
                    {
                        Aux.LoadBars(DaysBinFileName, false, null, startDate.ToOADate(), cdhd.DateHist, cdhd.OpenHist, cdhd.HighHist, cdhd.LowHist, cdhd.CloseHist, cdhd.VolumeHist, Emulation,EmulationBasis.ToOADate());
                        break;
                    }
                case DataCycleBase.Minute:
                case DataCycleBase.Hour:
                    {
                        Aux.LoadBars(MinutesBinFileName, true, sessions, startDate.ToOADate(), cdhd.DateHist, cdhd.OpenHist, cdhd.HighHist, cdhd.LowHist, cdhd.CloseHist, cdhd.VolumeHist, Emulation, EmulationBasis.ToOADate());
                        break;
                    }
                case DataCycleBase.Tick:
                // Tick and second cycles give empty history.
                case DataCycleBase.Second:
                    {
                        break;
                    }
            }
            return cdhd;
        }

        /// <summary>
        /// Custom-cycle caches: dCustomDCHistData is keyed by object id and then by cycle text,
        /// dChartHistData by external chart GUID.
        /// </summary>
        private Dictionary<Guid, Dictionary<string, CustomDCHistData>> dCustomDCHistData;
        private Dictionary<string, CustomDCHistData> dChartHistData;

        /// <summary>
        /// Drops the cached history of a removed object after the base handling.
        /// </summary>
        public override void ObjectRemoved(Guid objectId)
        {
            base.ObjectRemoved(objectId);
            if (dCustomDCHistData.ContainsKey(objectId))
            {
                dCustomDCHistData.Remove(objectId);
            }
        }

        /// <summary>
        /// Same flow as GetDataExtChart, for a chart object in custom cycle dc starting at
        /// startDate, with the result cached per object and cycle text and optionally passed
        /// through the transformation formula.
        /// </summary>
        public override IDataProvider GetDataCustomDC(Guid objectId, string Code, DataCycle dc, double startDate, ExchangeIntraday intraDay)
        {
            // In emulation the basis time is part of the cache key, so a change forces a reload.
            string Sessions = Emulation ? (EmulationBasis.ToLongTimeString()) : "";
            for (int i = 0; i < RealSessions.Count; i++)
            {
                Sessions += RealSessions[i];
            }
            string dataCycleText = dc.ToString();
            CustomDCHistData cdhd = null;
            if (dCustomDCHistData.ContainsKey(objectId))
            {
                // A cache hit needs the same cycle text, start date and session key.
                if (dCustomDCHistData[objectId].ContainsKey(dataCycleText) && dCustomDCHistData[objectId][dc.ToString()].TimeStamp == DateTime.FromOADate(startDate) && dCustomDCHistData[objectId][dc.ToString()].sSessions == Sessions)
                {
                    cdhd = dCustomDCHistData[objectId][dataCycleText];
                }
            }
            else
            {
                dCustomDCHistData[objectId] = new Dictionary<string, CustomDCHistData>();
            }

            if (cdhd == null)
            {
                // Loads by this manager's DC cycle, not the requested dc.
                cdhd = LoadCustomDCHistData(DC.CycleBase, DateTime.FromOADate(startDate), RealSessions);
            }

            cdhd.sSessions = Sessions;
            dCustomDCHistData[objectId][dataCycleText] = cdhd;

            // build real time data part
            double lastDateTime = 0;

            Bar lastHistoryBar = new Bar()
            {
                Open = cdhd.OpenHist.Count > 0 ? cdhd.OpenHist[cdhd.OpenHist.Count - 1] : 0,
                Close = cdhd.CloseHist.Count > 0 ? cdhd.CloseHist[cdhd.CloseHist.Count - 1] : 0,
                Higth = cdhd.HighHist.Count > 0 ? cdhd.HighHist[cdhd.HighHist.Count - 1] : 0,
                Low = cdhd.LowHist.Count > 0 ? cdhd.LowHist[cdhd.LowHist.Count - 1] : 0,
                Volume = cdhd.VolumeHist.Count > 0 ? cdhd.VolumeHist[cdhd.VolumeHist.Count - 1] : 0,
                DoubleDate = cdhd.DateHist.Count > 0 ? cdhd.DateHist[cdhd.DateHist.Count - 1] : 0
            };

            CommonDataProvider dpCandle = null;
            CommonDataProvider daRT = GetRTData(ref lastDateTime, dc, lastHistoryBar);

            dpCandle = new CommonDataProvider(this);
            dpCandle.LoadBinary(new[] { cdhd.OpenHist.ToArray(), cdhd.HighHist.ToArray(), cdhd.LowHist.ToArray(), cdhd.CloseHist.ToArray(), cdhd.VolumeHist.ToArray(), cdhd.DateHist.ToArray(), cdhd.CloseHist.ToArray() });
            dpCandle.Merge(daRT);
            dpCandle.DataCycle = dc;
            dpCandle.SetStringData("Code", Code);
            dpCandle.DPeriod = Utils.ToDPeriod(dc);
            dpCandle.LastDateTime = lastDateTime;
            dpCandle.IntradayInfo = intraDay;
            // The merged data is resampled into dc, then reloaded into a fresh provider.
            Dictionary<string, double[]> dpsdata = dpCandle.GetCycleData(dc);
            dpCandle = new CommonDataProvider(this);
            dpCandle.LoadBinary(new[] { dpsdata["OPEN"], dpsdata["HIGH"], dpsdata["LOW"], dpsdata["CLOSE"], dpsdata["VOLUME"], dpsdata["DATE"], dpsdata["CLOSE"] });
            dpCandle.DataCycle = dc;
            dpCandle.SetStringData("Code", Code);
            dpCandle.DPeriod = Utils.ToDPeriod(dc);

            if (fbTransformation != null)
            {
                // The cdc_ fields let a nested GetData for a supplementary symbol, called during
                // Run, answer in the same custom cycle and start date.
                cdc_dcDC = dc;
                cdc_dStartDate = startDate;
                cdc_bInside = true; cdc_objectId = objectId;
                FormulaPackage fpRes = fbTransformation.Run(dpCandle);
                cdc_bInside = false;
                FormulaData fdDef = fpRes[0];

                if (fdDef.RenderType == FormulaRenderType.CandleBar || fdDef.RenderType == FormulaRenderType.HLCBar)
                {
                    int iActualStart = 0;
                    while (iActualStart < fdDef.Data.Length && double.IsNaN(fdDef.Data[iActualStart]))
                    {
                        ++iActualStart;
                    }

                    // When the transformation has a warm-up period, the custom-cycle path returns
                    // null instead of trimming.
                    if (iActualStart > 0)
                    {
                        return null;
                    }
                    double[] dO = fdDef.GetSubData("O");
                    double[] dH = fdDef.GetSubData("H");
                    double[] dL = fdDef.GetSubData("L");
                    double[] dU = fdDef.Data;
                    double[] dD = dpCandle["DATE"];
                    double[] dV = new double[dU.Length];

                    for (int i = dU.Length - 1; i >= 0; --i)
                    {
                        dV[i] = 0;
                    }
                    dpCandle.LoadBinary(new[] { dO, dH, dL, dU, dV, dD, dU });
                }
            }
            // LastDateTime is set again because the provider was rebuilt and may have been
            // reloaded with the transformation output.
            dpCandle.LastDateTime = lastDateTime;
            return dpCandle;
        }
        public override Control GetParentControl()
        {
            return cChart.ParentControl;
        }
        #endregion

        #region Auto detect data feeders 

        public List<string> AllSymbols
        {
            get { return lUsedSymbols; }
        }

        /// <summary>
        /// Collects each code a formula asks for; the cycle is not recorded.
        /// </summary>
        public override void RequireData(string Code, string Cycle)
        {
            lUsedSymbols.Add(Code);
        }

        #endregion

        /// <summary>
        /// First trigger named like this ticker, provided the ticker has at least one feed symbol;
        /// otherwise null. Ticker is cast to TickerWrapper for each symbol check.
        /// </summary>
        public override TCPTradeTriggerS TCPTradeTrigger
        {
            get
            {
                List<TCPTradeTriggerS> alTTs = BrareNex.DataFeed.SymbolDataManager.Instance.Triggers;
                for (int i = 0; i < alTTs.Count; i++)
                {
                    if (Ticker.TickerNameTag == alTTs[i].Name)
                    {
                        // A trigger matches only if the ticker has at least one feed symbol set.
                        if (((TickerWrapper)(Ticker)).IQSymbol != "" || ((TickerWrapper)(Ticker)).IBSymbol != "" || ((TickerWrapper)(Ticker)).OTSymbol != "" || ((TickerWrapper)(Ticker)).WTSymbol != "")
                        {
                            return alTTs[i];
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Nesting depth of transformation runs started by GetData; GetData runs the formula only
        /// at depth 0.
        /// </summary>
        private int iRefs = 0;

        FormulaBase fbTransformation = null;
        private string sFormulaTransformation;

        /// <summary>
        /// Always returns true, with or without a formula.
        /// </summary>
        public bool PingRequirements()
        {
            if (fbTransformation != null)
            {
                // Ping runs the formula once on a single zero bar to trigger its RequireData
                // calls, which fill AllSymbols.
                fbTransformation.Ping = true;
                CommonDataProvider cdp = new CommonDataProvider(this);
                double[] dOLCVD = new double[] { 0 };
                cdp.LoadBinary(new[] { dOLCVD, dOLCVD, dOLCVD, dOLCVD, dOLCVD, dOLCVD, dOLCVD });
                FormulaPackage fpRes = fbTransformation.Run(cdp);
                fbTransformation.Ping = false;
            }
            return true;
        }

        /// <summary>
        /// Setting the name looks the formula up; GetData and GetDataCustomDC use it only when the
        /// lookup succeeded.
        /// </summary>
        public string FormulaTransformation
        {
            get
            {
                return sFormulaTransformation;
            }
            set
            {
                sFormulaTransformation = value;
                // A bad or unknown formula name leaves no transformation; the exception is
                // swallowed.
                fbTransformation = null;
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        fbTransformation = FormulaBase.GetFormulaByName(sFormulaTransformation);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// First and last dates of the loaded history, or NaN when none is loaded.
        /// </summary>
        public double FirstDate
        {
            get
            {
                return HDataBars.DateHist.Count > 0 ? HDataBars.DateHist[0] : double.NaN;
            }
        }

        public double LastDate
        {
            get
            {
                return HDataBars.DateHist.Count > 0 ? HDataBars.DateHist[HDataBars.DateHist.Count - 1] : double.NaN;
            }
        }



        public double MaxPrice
        {
            get
            {
                // Returns NaN with no history; otherwise the highest High across all loaded bars.
                if (HDataBars.HighHist.Count == 0) return double.NaN;
                double dMax = HDataBars.HighHist[0];

                for (int i = 1; i < HDataBars.HighHist.Count; i++)
                {
                    dMax = Math.Max(dMax, HDataBars.HighHist[i]);
                }
                return dMax;
            }
        }

        public double MinPrice
        {
            get
            {
                // Returns NaN with no history; otherwise the lowest Low across all loaded bars.
                if (HDataBars.LowHist.Count == 0) return double.NaN;
                double dMin = HDataBars.LowHist[0];

                for (int i = 1; i < HDataBars.LowHist.Count; i++)
                {
                    dMin = Math.Min(dMin, HDataBars.LowHist[i]);
                }
                return dMin;
            }
        }


    }

}
