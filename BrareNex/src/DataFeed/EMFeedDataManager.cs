/*
 * Replays stored price history as if it were a live feed. On the first UpdateBars call, the
 * ticker's tick, minute or day file is loaded into parallel lists. A start index is then set at
 * the last bar that is not later than the emulation basis. A one-second timer, active only while
 * RunningRTE is true, grows a bar count, and GetRTData hands the base class the bars from the
 * start index up to that count as real-time data. The history and sync task getters return null,
 * and both feed properties always report EMULATION.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
using System.Timers;
using Melsator.Finance.Win;
using BrareNex;
using BrareNex.DataFeed;
using BrareNex.Collections;

namespace BrareNex.DataFeed
{
    public class EMFeedDataManager : SimpleDataManager
    {
        /// <summary>
        /// Set after the first load in UpdateBars; clearing it through DataInitialized makes the
        /// next UpdateBars reread the files.
        /// </summary>
        protected bool dataInitialized = false;
        
        /// <summary>
        /// Gate for the timer: while false, elapsed ticks change nothing.
        /// </summary>
        private bool bRunRTE = false;
        /// <summary>
        /// Replay window: start index into the lists, bars released so far, total bars and the
        /// tenths carried between timer ticks.
        /// </summary>
        private RTEParams rteParams = new RTEParams();
        
        /// <summary>
        /// Parallel lists: one index refers to the same bar in each of them.
        /// </summary>
        private List<Double> lOpen = new List<Double>();
        private List<Double> lClose = new List<Double>();
        private List<Double> lHigh = new List<Double>();
        private List<Double> lLow = new List<Double>();
        private List<Double> lDate = new List<Double>();
        private List<Double> lVolume = new List<Double>();
        private Timer rteTimer = new Timer();

        /// <summary>
        /// The timer starts here but stays idle until RunningRTE is set to true.
        /// </summary>
        public EMFeedDataManager(TickerWrapper t, IChart cParent, DateTime dtEmulationBasis)
            : base(t, cParent)
        {
            EmulationBasis = dtEmulationBasis;
            Emulation = true;
            InitializeRTE();
        }

        public override bool IsEmulation
        {
            get
            {
                return true;
            }
        }
        #region base functions
        public override void DetachEvents()
        {
            base.DetachEvents();
            // Stops the timer, so no further elapsed ticks advance the count or call CallOnTick.
            DeinitializeRTE();
        }

        // everything with IQFEED is null since we want to disable it inside of the SyncManager
        #endregion

        public override HistoryQueueItem GetIQFeedTask()
        {
                return null;
        }
        public override HistoryQueueItem GetIBFeedTask()
        {
                return null;
        }
        public override HistoryQueueItem GetOTFeedTask()
        {
                return null;
        }
        public override HistoryQueueItem GetWTFeedTask()
        {
                return null;
        }
        public override HistoryQueueItem GetSyncTask(EDataFeed df)
        {
                return null;
        }

        #region DataFeed Properties

        public override EDataFeed CurrentRTDataFeed
        {
            get
            {
                return EDataFeed.EMULATION;
            }
            // Assignments are ignored; the feed always reads as EMULATION.
            set{}
        }
        public override EDataFeed CurrentHDataFeed
        {
            get
            {
                return EDataFeed.EMULATION;
            }
            set{}
        }
        #endregion

        #region Old Function to create Tick Data set
        protected override IDataProvider GetTickData(string Code, int Count, DataCycle dataCycle)
        {
            return base.GetTickData(Code, Count, dataCycle);
        }

        #endregion

        #region State/Message properties

        public override ChartState HState
        {
            get
            {
                return ChartState.Complete;
            }
        }
        public override ChartState RTState
        {
            get
            {
                return ChartState.Loading;
            }
        }
        public override String HMessage
        {
            get
            {
                return "Data are loaded!";
            }
        }
        public override String RTMessage
        {
            get
            {
                return "Receiving Ticks...";
            }
        }
        #endregion

        #region UpdateBars

        public override bool UpdateBars(DataCycleBase dcb, int iRepeat, bool bFixed)
        {
            // FindDateIndex also locks intMonitor while LoadData runs inside this lock; C# locks
            // are reentrant, so this does not block.
            lock (intMonitor)
            {
                if (!dataInitialized)
                {
                    LoadData(dcb);
                    dataInitialized = true;
                }
                return base.UpdateBars(dcb, iRepeat, bFixed);
            }
        }

        public bool DataInitialized
        {
            set
            {
                dataInitialized = value;
            }
        }

        protected override CommonDataProvider GetRTData(ref Double dLastTimestamp, DataCycle dCycle, Bar lastHistoryBar)
        {
            CommonDataProvider cdpMine = new CommonDataProvider(this);
            if (lOpen.Count > 0)
            {
                // Trims the count so the slice ends at the last bar. For example, with 1000 bars,
                // start 990 and count 15, the count becomes 10. This is needed because a timer
                // step can add several bars at once and pass the end.
                if (rteParams.RTEStartIndex + rteParams.RTECount >= lOpen.Count)
                {
                    // this situation should only occur in the last minute of simulation running
                    rteParams.RTECount = lOpen.Count - rteParams.RTEStartIndex;
                }
                // Columns are open, high, low, close, volume, date, then close again. Each slice
                // has RTECount entries from RTEStartIndex, so a count of 0 gives empty arrays.
                cdpMine.LoadBinary(new Double[][]{
                    lOpen.GetRange(rteParams.RTEStartIndex, rteParams.RTECount).ToArray(),
                    lHigh.GetRange(rteParams.RTEStartIndex, rteParams.RTECount).ToArray(),
                    lLow.GetRange(rteParams.RTEStartIndex, rteParams.RTECount).ToArray(),
                    lClose.GetRange(rteParams.RTEStartIndex, rteParams.RTECount).ToArray(),
                    lVolume.GetRange(rteParams.RTEStartIndex, rteParams.RTECount).ToArray(),
                    lDate.GetRange(rteParams.RTEStartIndex, rteParams.RTECount).ToArray(),
                    lClose.GetRange(rteParams.RTEStartIndex, rteParams.RTECount).ToArray()});
            }
            // Reports the date of the last bar released, so start 100 with count 5 gives
            // lDate[104]. With no dates, or with start plus count below 1, it gives
            // DateTime.MinValue as an OLE date.
            dLastTimestamp = (lDate.Count == 0 || rteParams.RTEStartIndex + rteParams.RTECount < 1) ? DateTime.MinValue.ToOADate() : lDate[rteParams.RTEStartIndex + rteParams.RTECount - 1];
            return cdpMine;
        }

        /// <summary>
        /// Setting these moves the window without reloading or clearing the fractional carry.
        /// </summary>
        public int RTEStartIndex
        {
            get
            {
                return rteParams.RTEStartIndex;
            }
            set
            {
                rteParams.RTEStartIndex = value;
            }
        }
        public int RTECount
        {
            get
            {
                return rteParams.RTECount;
            }
            set
            {
                rteParams.RTECount = value;
            }
        }
        public int RTEProgress
        {
            get
            {
                return rteParams.RTEProgress;
            }
        }
        public int RTECountAll
        {
            get
            {
                return rteParams.RTECountAll;
            }
        }
        #endregion

        #region Emulated Data

        /// <summary>
        /// Clears all six lists before loading, so a repeated call replaces the data rather than
        /// appending to it.
        /// </summary>
        private void LoadData(DataCycleBase dcb)
        {
            lDate.Clear();
            lOpen.Clear();
            lHigh.Clear();
            lLow.Clear();
            lClose.Clear();
            lVolume.Clear();
            switch (dcb)
            {
                case DataCycleBase.Tick:
                case DataCycleBase.Snapshot:
                    // Tick files fill only the date, open and volume lists. Int32.MaxValue is
                    // the tick count; the bar loaders below take every bar from start date 0.0.
                    Aux.LoadTicks(Ticker.TickFileName, UseCustomSessions, RealSessions, Int32.MaxValue, lDate, lOpen, lVolume);
                    // Each tick becomes a flat bar whose high, low and close all equal its price
                    // in lOpen.
                    lHigh.AddRange(lOpen);
                    lLow.AddRange(lOpen);
                    lClose.AddRange(lOpen);
                    break;
                case DataCycleBase.Minute:
                case DataCycleBase.SecondBar:
                    Aux.LoadBars(Ticker.MinuteFileName, UseCustomSessions, RealSessions, 0.0, lDate, lOpen, lHigh, lLow, lClose, lVolume);
                    break;
                default:
                    Aux.LoadBars(Ticker.DayFileName, UseCustomSessions, RealSessions, 0.0, lDate, lOpen, lHigh, lLow, lClose, lVolume);
                    break;
            }
            // The total sets the end of the replay range for the timer and for RTEProgress.
            rteParams.RTECountAll = lDate.Count;
            // FindDateIndex returns the first bar later than the basis, so minus one gives the
            // last bar at or before it. For example, dates 1, 2, 3 with basis 2.5 give 2 - 1 = 1.
            rteParams.RTEStartIndex = FindDateIndex(EmulationBasis.ToOADate()) - 1;
            if (rteParams.RTEStartIndex <= 0)
            {
                // When no usable start is found, the basis moves to the bar at Repeat * 10 and the
                // start index follows it. If there are not that many bars, the bar count itself is
                // converted as an OLE date.
                if (DC.Repeat * 10 >= lDate.Count)
                    EmulationBasis = DateTime.FromOADate(lDate.Count - 1);
                else
                    EmulationBasis = DateTime.FromOADate(lDate[DC.Repeat * 10]);
                // With Repeat 1 and ascending dates, the basis becomes lDate[10], FindDateIndex
                // returns 11 and the start is 10. With empty lists the search returns 0, and
                // Math.Max keeps the start at 0.
                rteParams.RTEStartIndex = Math.Max(0, FindDateIndex(EmulationBasis.ToOADate()) - 1);
            }
            // Replay begins with no bars released.
            rteParams.RTECount = 0;
        }

        /// <summary>
        /// Linear scan for the first date strictly later than dt. It returns lDate.Count when no
        /// date is later, and 0 when the first one already is.
        /// </summary>
        public Int32 FindDateIndex(Double dt)
        {
            lock (intMonitor)
            {
                for (int i = 0; i < lDate.Count; i++)
                {
                    if (lDate[i] > dt)
                        return i;
                }
            }
            return lDate.Count;
        }
        public DateTime GetRTEDate(Int32 iIndex)
        {
            return DateTime.FromOADate(lDate[iIndex]);
        }

        public String RTEDateFormat
        {
            get
            {
                // Day cycles show only the date; every other cycle includes hours and minutes.
                if (DC.CycleBase == DataCycleBase.Day)
                    return "yyyy/MM/dd";
                if (DC.CycleBase == DataCycleBase.Minute)
                    return "yyyy/MM/dd HH:mm";
                return "yyyy/MM/dd HH:mm";
            }
        }

        public DateTime RTEMinDate
        {
            // Reads the second bar, so at least two bars must be loaded.
            get { return DateTime.FromOADate(lDate[1]); }
        }

        public Boolean HasData
        {
            get { return lDate.Count > 0; }
        }
        public DateTime RTEMaxDate
        {
            // Needs at least one bar; HasData tells whether the lists are empty.
            get { return DateTime.FromOADate(lDate[lDate.Count - 1]); }
        }

        private void InitializeRTE()
        {
            // No SynchronizingObject is set, so Elapsed runs on a thread pool thread, outside
            // intMonitor.
            rteTimer.Interval = 1000;
            rteTimer.Elapsed += new ElapsedEventHandler(rteTimer_Elapsed);
            rteTimer.Start();
        }
        private void DeinitializeRTE()
        {
            rteTimer.Stop();
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in InitializeRTE.
            rteTimer.Elapsed -= new ElapsedEventHandler(rteTimer_Elapsed);
        }

        private void rteTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Advances only while replay is on and the count is still below the number of bars
            // after the start index.
            if (bRunRTE && rteParams.RTECount < (rteParams.RTECountAll - rteParams.RTEStartIndex))
            {
                // EmFrac is counted in tenths of a bar. With EmBars 1 and EmFrac 5, the first tick
                // adds 1 bar and leaves a carry of 5. The second tick adds 1 plus 10 / 10 = 2 bars
                // and leaves a carry of 0, so three bars are released in two seconds.
                rteParams.RTECount += EmBars;
                rteParams.RTEBarsFrac += EmFrac;
                rteParams.RTECount += rteParams.RTEBarsFrac / 10;
                rteParams.RTEBarsFrac = rteParams.RTEBarsFrac % 10;
                CallOnTick(true);
            }
        }

        public Boolean RunningRTE
        {
            get
            {
                return bRunRTE;
            }
            set
            {
                bRunRTE = value;
            }
        }
        /// <summary>
        /// Stops replay and rewinds to the kept start index, so the next GetRTData returns no bars.
        /// </summary>
        public void ResetRTE()
        {
            bRunRTE = false;
            rteParams.RTECount = 0;
            rteParams.RTEBarsFrac = 0;
        }
        #endregion

        public RTEParams RTEP
        {
            get
            {
                return rteParams;
            }
            // Only the count is taken from the assigned object; start, total and carry keep their
            // values.
            set
            {
                rteParams.RTECount = value.RTECount;
            }
        }

        /// <summary>
        /// Integer state of one replay: start index, bars released, total bars and the fractional
        /// carry in tenths.
        /// </summary>
        public class RTEParams
        {
            private Int32 iRTEStartIndex = 0,
                iRTECount = 0,
                iRTECountAll = 0,
                iRTEBarsFrac = 0;
            public RTEParams(){}
            /// <summary>
            /// Copies start, count and total; the carry of the new object starts at zero.
            /// </summary>
            public RTEParams(RTEParams obj)
            {
                iRTECount = obj.iRTECount;
                iRTECountAll = obj.iRTECountAll;
                iRTEStartIndex = obj.iRTEStartIndex;
            }
            public Int32 RTEStartIndex
            {
                get
                {
                    return iRTEStartIndex;
                }
                set
                {
                    iRTEStartIndex = value;
                }
            }
            public Int32 RTECount
            {
                get
                {
                    return iRTECount;
                }
                set
                {
                    iRTECount = value;
                }
            }
            public Int32 RTECountAll
            {
                get
                {
                    return iRTECountAll;
                }
                set
                {
                    iRTECountAll = value;
                }
            }
            public Int32 RTEBarsFrac
            {
                get
                {
                    return iRTEBarsFrac;
                }
                set
                {
                    iRTEBarsFrac = value;
                }
            }
            public Int32 RTEProgress
            {
                get
                {
                    // Percentage of the range after the start that has been released, using
                    // integer division. For example, count 50, total 1100 and start 100 give 5000
                    // / 1000 = 5. When start equals total there is nothing to replay, and the
                    // result is 100.
                    if (iRTECountAll != iRTEStartIndex)
                        return iRTECount * 100 / (iRTECountAll - iRTEStartIndex);
                    return 100;
                }
            }
        }

        /// <summary>
        /// Acts only on a changed basis. It repeats LoadData's start-index search on the lists
        /// already loaded, without rereading files. It then rewinds the count and rebuilds the bars
        /// through UpdateBars with the current cycle and FixedTime.
        /// </summary>
        public void UpdateEmulationBasis(DateTime dtNewEmulationBasis)
        {
            if (EmulationBasis != dtNewEmulationBasis)
            {
                EmulationBasis = dtNewEmulationBasis;
                rteParams.RTEStartIndex = FindDateIndex(EmulationBasis.ToOADate()) - 1;
                if (rteParams.RTEStartIndex <= 0)
                {
                    if (DC.Repeat * 10 >= lDate.Count)
                        EmulationBasis = DateTime.FromOADate(lDate.Count - 1);
                    else
                        EmulationBasis = DateTime.FromOADate(lDate[DC.Repeat * 10]);
                    rteParams.RTEStartIndex = Math.Max(0, FindDateIndex(EmulationBasis.ToOADate()) - 1);
                }
                rteParams.RTECount = 0;
                UpdateBars(DC.CycleBase, DC.Repeat, FixedTime);
            }
        }
    }
}
