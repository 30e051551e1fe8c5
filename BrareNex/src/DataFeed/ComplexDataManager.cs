/*
 * Presents two per-symbol data feed managers as a single spread series for one chart. The
 * constructor builds a SimpleDataManager for each leg when its ticker is found, or a
 * FakeDataFeedManager when it is not, and subscribes to the real legs' events. Setters copy each
 * value to both legs, while most getters read leg A or the active leg. GetData and its overloads
 * fetch both legs, pair bars that fall in the same cycle slot and run the spread formula on each
 * pair. Save events from either leg realign the shared history cap through UpdateMaxDates and then
 * rebuild the other leg's bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance.DataProvider;
using Melsator.Finance;
using BrareNex.Collections;
using BrareNex.UI;
using Melsator.Finance.Objects;

namespace BrareNex.DataFeed
{
    /// <summary>
    /// Provides calculation support for spreaded chart
    /// </summary>
    internal class ComplexDataManager: IntraDataManagerBase, IDataFeedManager
    {
        /// <summary>
        /// Selects which leg ActiveIQM returns; the field starts at A because A is the enum's zero
        /// value.
        /// </summary>
        public enum ESpreadTicker
        {
            A,
            B
        }
        /// <summary>
        /// Leg A, never null after construction; the "is FakeDataFeedManager" checks throughout
        /// rely on the constructor always assigning one of the two types.
        /// </summary>
        private IDataFeedManager iqmA;
        private IDataFeedManager iqmB;
        private List<SimpleDataManager> lSDMs = new List<SimpleDataManager>();
        private ESpreadTicker activeTicker;
        /// <summary>
        /// The spread formula defaults to "A-B" and is replaced in the constructor only when the
        /// wrapper's formula string builds to a non-null formula.
        /// </summary>
        private ISpreadFormula spFormula = SpreadFormulaFactory.Build("A-B");
        /// <summary>
        /// A fresh GUID per instance, so two managers over the same spread still have different
        /// GUIDs.
        /// </summary>
        private string sGUID = Guid.NewGuid().ToString();
        private SpreadWrapper sWrapper;
        private IChart cChart;

        public IChart Chart
        {
            get { return cChart; }
        }

        public IDataFeedManager IQMA
        {
            get { return iqmA; }
        }
        public IDataFeedManager IQMB
        {
            get { return iqmB; }
        }

        public ESpreadTicker ActiveTicker
        {
            get { return activeTicker; }
            set { activeTicker = value; }
        }

        public SpreadWrapper Spread
        {
            get { return sWrapper; }
        }

        public BaseWrapper BaseObject
        {
            get { return sWrapper; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexDataManager"/> class.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="cf">The chart.</param>
        public ComplexDataManager(SpreadWrapper sw, IChart cf)
        {
            cChart = cf;
            sWrapper = sw;
            // A formula string that SpreadFormulaFactory cannot build returns null here, and the
            // "A-B" default is kept.
            ISpreadFormula tmpSpF =  SpreadFormulaFactory.Build(sw.SpreadFormula);
            if (tmpSpF != null)
                spFormula = tmpSpF;
            // Both legs are looked up by symbol in the main form's ticker collection, so that
            // collection must be filled before a spread manager is built.
            TickerWrapper tw1 = MainForm.Instance.TickersCollection.Ticker(sw.SymbolA);
            TickerWrapper tw2 = MainForm.Instance.TickersCollection.Ticker(sw.SymbolB);

            // Only a real leg gets handlers; a fake leg raises nothing, and HState and every
            // GetData overload then report the spread as invalid or empty.
            if (tw1 != null)
            {
                iqmA = new SimpleDataManager(tw1, cf);
                iqmA.OnTick += new OnTickHandler(iqm_OnTick);
                iqmA.OnIntermediateHistoryLoad += new EventNoArgsHandler(iqm_OnIntermediateHistoryLoad);
                iqmA.OnMinuteHistoryLoaded += new EventNoArgsHandler(iqm_OnMinuteHistoryLoaded);
                iqmA.OnTicksSaved += new EventNoArgsHandler(iqmA_OnTicksSaved);
                iqmA.OnMinutesSaved += new EventNoArgsHandler(iqmA_OnMinutesSaved);
                iqmA.OnDaysSaved += new EventNoArgsHandler(iqmA_OnDaysSaved);
                iqmA.OnDataLoaded += new EventNoArgsHandler(iqm_OnDataLoaded);
                iqmA.OnDataFeedMessage += new EventNoArgsHandler(iqm_OnDataFeedMessage);
                iqmA.OnDataFeedDataCycle += new OnDataFeedDataCycleHandler(iqm_OnDataFeedDataCycle);
            }
            else
                iqmA = new FakeDataFeedManager();
            // Leg B subscribes to the same set of events as A, in a different order, with its own
            // B-side save handlers.
            if (tw2 != null)
            {
                iqmB = new SimpleDataManager(tw2, cf);
                iqmB.OnTick += new OnTickHandler(iqm_OnTick);
                iqmB.OnIntermediateHistoryLoad += new EventNoArgsHandler(iqm_OnIntermediateHistoryLoad);
                iqmB.OnMinuteHistoryLoaded += new EventNoArgsHandler(iqm_OnMinuteHistoryLoaded);
                iqmB.OnMinutesSaved += new EventNoArgsHandler(iqmB_OnMinutesSaved);
                iqmB.OnDataLoaded += new EventNoArgsHandler(iqm_OnDataLoaded);
                iqmB.OnDaysSaved += new EventNoArgsHandler(iqmB_OnDaysSaved);
                iqmB.OnDataFeedMessage += new EventNoArgsHandler(iqm_OnDataFeedMessage);
                iqmB.OnDataFeedDataCycle += new OnDataFeedDataCycleHandler(iqm_OnDataFeedDataCycle);
                iqmB.OnTicksSaved += new EventNoArgsHandler(iqmB_OnTicksSaved);
            }
            else
                iqmB = new FakeDataFeedManager();

        }

        /// <summary>
        /// When A has saved ticks and the shared history cap changed, B is rebuilt with the current
        /// cycle and FixedTime before listeners hear the relayed event.
        /// </summary>
        void iqmA_OnTicksSaved()
        {
            if (UpdateMaxDates())
                iqmB.UpdateBars(DC.CycleBase, DC.Repeat, FixedTime);
            if (OnTicksSaved != null)
                OnTicksSaved();
        }

        void iqmA_OnMinutesSaved()
        {
            if (UpdateMaxDates())
                iqmB.UpdateBars(DC.CycleBase, DC.Repeat, FixedTime);
            if (OnMinutesSaved != null)
                OnMinutesSaved();
        }

        void iqmA_OnDaysSaved()
        {
            if (UpdateMaxDates())
                iqmB.UpdateBars(DC.CycleBase, DC.Repeat, FixedTime);
            if (OnDaysSaved != null)
                OnDaysSaved();
        }

        /// <summary>
        /// Mirror of the A-side handler: a save on B that moves the cap rebuilds A's bars before
        /// the event is relayed.
        /// </summary>
        void iqmB_OnTicksSaved()
        {
            if (UpdateMaxDates())
                iqmA.UpdateBars(DC.CycleBase, DC.Repeat, FixedTime);
            if (OnTicksSaved != null)
                OnTicksSaved();
        }

        void iqmB_OnMinutesSaved()
        {
            if (UpdateMaxDates())
                iqmA.UpdateBars(DC.CycleBase, DC.Repeat, FixedTime);
            if (OnMinutesSaved != null)
                OnMinutesSaved();
        }

        void iqmB_OnDaysSaved()
        {
            if (UpdateMaxDates())
                iqmA.UpdateBars(DC.CycleBase, DC.Repeat, FixedTime);
            if (OnDaysSaved != null)
                OnDaysSaved();
        }

        /// <summary>
        /// This handler and the five below only pass the inner event through; both legs share them,
        /// so listeners cannot tell which leg raised it.
        /// </summary>
        private void iqm_OnDataFeedDataCycle(string mess)
        {
            if (OnDataFeedDataCycle != null)
                OnDataFeedDataCycle(mess);
        }

        private void iqm_OnDataFeedMessage()
        {
            if (OnDataFeedMessage != null)
                OnDataFeedMessage();
        }

        private void iqm_OnDataLoaded()
        {
            if (OnDataLoaded != null)
                OnDataLoaded();
        }

        private void iqm_OnMinuteHistoryLoaded()
        {
            if (OnMinuteHistoryLoaded != null)
                OnMinuteHistoryLoaded();
        }

        private void iqm_OnIntermediateHistoryLoad()
        {
            if (OnIntermediateHistoryLoad != null)
                OnIntermediateHistoryLoad();
        }

        private void iqm_OnTick(bool bLastBar)
        {
            if (OnTick != null)
                OnTick(bLastBar);
        }

        #region IChart members

        #region Emulation-related members

        /// <summary>
        /// Settings in this region go to both legs, but the getters read only A, so they assume the
        /// legs were never set apart.
        /// </summary>
        public bool Emulation
        {
            set
            {
                iqmA.Emulation = value;
                iqmB.Emulation = value;
            }
            get { return iqmA.Emulation; }
        }

        public DateTime EmulationBasis
        {
            get { return iqmA.EmulationBasis; }
            set
            {
                iqmA.EmulationBasis = value;
                iqmB.EmulationBasis = value;
            }
        }

        public int EmBars
        {
            set
            {
                iqmA.EmBars = value;
                iqmB.EmBars = value;
            }
            get { return iqmA.EmBars; }
        }

        public int EmFrac
        {
            set
            {
                iqmA.EmFrac = value;
                iqmB.EmFrac = value;
            }
            get { return iqmA.EmFrac; }
        }

        public bool HistoryBaseline
        {
            set
            {
                iqmA.HistoryBaseline = value;
                iqmB.HistoryBaseline = value;
            }
            get { return iqmA.HistoryBaseline; }
        }

        public DateTime HistoryBaselineDT
        {
            set
            {
                iqmA.HistoryBaselineDT = value;
                iqmB.HistoryBaselineDT = value;
            }
            get { return iqmA.HistoryBaselineDT; }
        }

        #endregion

        public eChartMode ChartMode
        {
            get { return iqmA.ChartMode; }
            set
            {
                iqmA.ChartMode = value;
                iqmB.ChartMode = value;
            }
        }

        public double ExtChartStartDate
        {
            get
            {
                return iqmA.ExtChartStartDate;
            }
            set
            {
                iqmA.ExtChartStartDate = value;
                iqmB.ExtChartStartDate = value;
            }
        }

        public bool FixedTime
        {
            get { return iqmA.FixedTime; }
            set
            {
                iqmA.FixedTime = value;
                iqmB.FixedTime = value;
            }
        }

        public string GUID
        {
            get { return sGUID; }
        }

        /// <summary>
        /// Concatenates both legs' symbol lists without removing duplicates, so a spread of a
        /// symbol against itself lists it twice.
        /// </summary>
        public List<string> AllSymbols
        {
            get
            {
                List<string> lTickers = new List<string>();
                lTickers.AddRange(iqmA.AllSymbols);
                lTickers.AddRange(iqmB.AllSymbols);
                return lTickers;
            }
        }

        /// <summary>
        /// Ticker, messages, RTState and the data feed selections follow ActiveTicker, so switching
        /// the active leg changes what these members show.
        /// </summary>
        public ITickerWrapper Ticker
        {
            get { return ActiveIQM.Ticker; }
        }

        public IDataFeedManager ActiveIQM
        {
            get
            {
                if (activeTicker == ESpreadTicker.A)
                    return iqmA;
                else
                    return iqmB;
            }
        }

        /// <summary>
        /// The spread counts as loaded only when both legs are loaded.
        /// </summary>
        public bool IsDataLoaded
        {
            get { return iqmA.IsDataLoaded && iqmB.IsDataLoaded; }
        }

        public string HMessage
        {
            get
            {
                return ActiveIQM.HMessage;
            }
        }

        public string RTMessage
        {
            get
            {
                return ActiveIQM.RTMessage;
            }
        }

        /// <summary>
        /// IsDataExist is true only when both legs have data, so while either leg lacks data the
        /// progress shown is A's if A is loading, else B's if B is loading, otherwise the active
        /// leg's.
        /// </summary>
        public uint Progresss
        {
            get
            {
                //if no data in chart need to reflect loading data from inner ticker
                if (!IsDataExist(DC.CycleBase))
                {
                    if (iqmA.HState == ChartState.Loading)
                        return iqmA.Progresss;
                    else
                        if (iqmB.HState == ChartState.Loading)
                            return iqmB.Progresss;
                }
                return ActiveIQM.Progresss;
            }
        }

        public int Precision
        {
            get
            {
                return sWrapper.Precision;
            }
        }

        public ChartState HState
        {
            get
            {
                // A missing ticker on either side overrides every other state.
                if (iqmA is FakeDataFeedManager
                        || iqmB is FakeDataFeedManager)
                        return ChartState.ComplexInvalidTicker;

                //if no data in chart need to reflect loading data from inner ticker
                if (!IsDataExist(DC.CycleBase))
                {
                    // While either leg lacks data for the current cycle, Loading on either leg
                    // takes priority over Error on either leg; once both have data only the active
                    // leg's state is reported.
                    if (iqmA.HState == ChartState.Loading || iqmB.HState == ChartState.Loading)
                        return ChartState.Loading;

                    if (iqmA.HState == ChartState.Error || iqmB.HState == ChartState.Error)
                        return ChartState.Error;
                }

                return ActiveIQM.HState;
            }
        }

        public void ResetHistoryState()
        {
            iqmA.ResetHistoryState();
            iqmB.ResetHistoryState();
        }

        public void ResetRealTimeState()
        {
            iqmA.ResetRealTimeState();
            iqmB.ResetRealTimeState();
        }

        public ChartState RTState
        {
            get
            {
                return ActiveIQM.RTState;
            }
        }

        /// <summary>
        /// Reading the cycle returns A's; setting it assigns the same DataCycle object to both
        /// legs.
        /// </summary>
        public DataCycle DC
        {
            get { return iqmA.DC; }
            set
            {
                iqmA.DC = value;
                iqmB.DC = value;
            }
        }

        /// <summary>
        /// Collects both legs' errors, A first, into a new list on every read.
        /// </summary>
        public virtual List<string> HistoryErrors
        {
            get 
            {
                List<string> lErrors = new List<string>();
                lErrors.AddRange(iqmA.HistoryErrors);
                lErrors.AddRange(iqmB.HistoryErrors);
                return lErrors;
            }
        }

        public virtual List<string> TickerErros
        {
            get
            {
                List<string> lErrors = new List<string>();
                lErrors.AddRange(iqmA.TickerErros);
                lErrors.AddRange(iqmB.TickerErros);
                return lErrors;
            }
        }

        public int BarCount
        {
            get { return iqmA.BarCount; }
            set
            {
                iqmA.BarCount = value;
                iqmB.BarCount = value;
            }
        }

        public string IssueMessage
        {
            get { return ActiveIQM.IssueMessage; }
            set
            {
                iqmA.IssueMessage = value;
                iqmB.IssueMessage = value;
            }
        }

        /// <summary>
        /// Boolean options in this block read true only when both legs agree.
        /// </summary>
        public bool UseFutureBars
        {
            get { return iqmA.UseFutureBars && iqmB.UseFutureBars; }
            set
            {
                iqmA.UseFutureBars = value;
                iqmB.UseFutureBars = value;
            }
        }

        public int NumFutureBars
        {
            get { return iqmA.NumFutureBars; }
            set
            {
                iqmA.NumFutureBars = value;
                iqmB.NumFutureBars = value;
            }
        }

        public bool FilterData
        {
            get { return iqmA.FilterData && iqmB.FilterData; }
            set
            {
                iqmA.FilterData = value;
                iqmB.FilterData = value;
            }
        }

        public double FilterDataPercent
        {
            get { return iqmA.FilterDataPercent; }
            set
            {
                iqmA.FilterDataPercent = value;
                iqmB.FilterDataPercent = value;
            }
        }

        public bool UseCustomSessions
        {
            get { return iqmA.UseCustomSessions && iqmB.UseCustomSessions; }
            set
            {
                iqmA.UseCustomSessions = value;
                iqmB.UseCustomSessions = value;
            }
        }

        public List<Session> CustomSessions
        {
            get { return iqmA.CustomSessions; }
            set
            {
                iqmA.CustomSessions = value;
                iqmB.CustomSessions = value;
            }
        }

        /// <summary>
        /// Unlike the other settings, the data feed selections are read and written on the active
        /// leg only, so the inactive leg keeps its own feed.
        /// </summary>
        public EDataFeed CurrentRTDataFeed
        {
            get
            {
                return ActiveIQM.CurrentRTDataFeed;
            }
            set
            {
                ActiveIQM.CurrentRTDataFeed = value;
            }
        }
        public EDataFeed CurrentHDataFeed
        {
            get
            {
                return ActiveIQM.CurrentHDataFeed;
            }
            set
            {
                ActiveIQM.CurrentHDataFeed = value;
            }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="Code">The code.</param>
        /// <returns></returns>
        public override IDataProvider GetData(string Code)
        {
            // With a placeholder leg, returns a provider holding seven empty columns (the same
            // column count the merged result loads), so callers get an empty series rather than
            // null.
            if (iqmA is FakeDataFeedManager || iqmB is FakeDataFeedManager)
            {
                CommonDataProvider cdp = new CommonDataProvider(this);
                cdp.LoadBinary(new double[][] { new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0] });
                return cdp;
            }
            // The Code argument is ignored; each leg is asked for its own ticker's data, and the
            // two results are merged.
            return ApplyTransformation(iqmA.GetData(iqmA.Ticker.TickerNameTag),
                iqmB.GetData(iqmB.Ticker.TickerNameTag));
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="Code">The code.</param>
        /// <param name="Count">The count.</param>
        /// <param name="dataCycle">The data cycle.</param>
        /// <returns></returns>
        public override IDataProvider GetData(string Code, int Count, DataCycle dataCycle)
        {
            if (iqmA is FakeDataFeedManager || iqmB is FakeDataFeedManager)
            {
                CommonDataProvider cdp = new CommonDataProvider(this);
                cdp.LoadBinary(new double[][] { new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0] });
                return cdp;
            }
           // Count and cycle go to both legs unchanged before the merge.
           return ApplyTransformation(iqmA.GetData(iqmA.Ticker.TickerNameTag, Count, dataCycle),
                iqmB.GetData(iqmB.Ticker.TickerNameTag, Count, dataCycle));
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="Code">The code to retrieve data for.</param>
        /// <param name="Count">The count of TickerPack to retrieve.</param>
        /// <returns>TickerPack contained records.</returns>
        public override IDataProvider GetData(string Code, int Count)
        {
            if (iqmA is FakeDataFeedManager || iqmB is FakeDataFeedManager)
            {
                CommonDataProvider cdp = new CommonDataProvider(this);
                cdp.LoadBinary(new double[][] { new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0] });
                return cdp;
            }
            return ApplyTransformation(iqmA.GetData(iqmA.Ticker.TickerNameTag, Count),
                iqmB.GetData(iqmB.Ticker.TickerNameTag, Count));
        }

        /// <summary>
        /// Gets the data custom DC.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <param name="Code">The code.</param>
        /// <param name="dc">The dc.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="intraDay">The intra day.</param>
        /// <returns></returns>
        public override IDataProvider GetDataCustomDC(Guid objectId, string Code, DataCycle dc, double startDate, ExchangeIntraday intraDay)
        {
            if (iqmA is FakeDataFeedManager || iqmB is FakeDataFeedManager)
            {
                CommonDataProvider cdp = new CommonDataProvider(this);
                cdp.LoadBinary(new double[][] { new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0], new double[0], 
                                                new double[0] });
                return cdp;
            }
            // Unlike the other overloads, the caller's Code is passed through to both legs.
            return ApplyTransformation(iqmA.GetDataCustomDC(objectId, Code, dc, startDate, intraDay),
                        iqmB.GetDataCustomDC(objectId, Code, dc, startDate, intraDay));
        }

        /// <summary>
        /// Gets the parent control.
        /// </summary>
        /// <returns></returns>
        public override System.Windows.Forms.Control GetParentControl()
        {
            return cChart.ParentControl;
        }

        /// <summary>
        /// Applies the transformation.
        /// </summary>
        /// <param name="dpA">The dp A.</param>
        /// <param name="dpB">The dp B.</param>
        /// <returns></returns>
        private IDataProvider ApplyTransformation(IDataProvider dpA, IDataProvider dpB)
        {
            // Either leg returning null makes the whole spread null; callers such as MaxPrice
            // check for that.
            if (dpA == null || dpB == null) return null;

            // Both providers must be CommonDataProvider; any other type throws
            // InvalidCastException here.
            CommonDataProvider one = (CommonDataProvider) dpA;
            CommonDataProvider two = (CommonDataProvider) dpB;

            // For tick and second cycles, both inputs have their repeat forced to 1 before
            // merging; this changes the providers returned by the legs themselves.
            if (SimpleDataManager.NormalizeDc(one.DataCycle.CycleBase) == DataCycleBase.Tick
                || SimpleDataManager.NormalizeDc(one.DataCycle.CycleBase) == DataCycleBase.Second)
            {
                one.DataCycle = new DataCycle(one.DataCycle.CycleBase, 1);
                two.DataCycle = new DataCycle(two.DataCycle.CycleBase, 1);
            }

            double[] oneDates = one["DATE"];
            double[] twoDates = two["DATE"];
            double[] oneOPEN = one["OPEN"];
            double[] twoOPEN = two["OPEN"];
            double[] oneCLOSE = one["CLOSE"];
            double[] twoCLOSE = two["CLOSE"];
            double[] oneHIGH = one["HIGH"];
            double[] twoHIGH = two["HIGH"];
            double[] oneLOW = one["LOW"];
            double[] twoLOW = two["LOW"];
            double[] oneVOLUME = one["VOLUME"];
            double[] twoVOLUME = two["VOLUME"];

            // A two-pass merge: the first pass only counts matched bars so the result arrays can
            // be sized exactly, and the second pass fills them with the same walk.
            int iCounter = 0;
            int j = 0;
            int k = 0;
            DataCycle dcTemp = new DataCycle(DC.CycleBase, DC.Repeat);
            // Both date arrays are walked in ascending order together; bars whose cycle sequence
            // matches are paired, otherwise the side with the earlier date moves on. Example with
            // sequence equal to the date: A=[1,2,4], B=[2,3,4] skips A's 1, pairs 2 with 2, skips
            // B's 3 and pairs 4 with 4, giving 2 bars.
            while (j < oneDates.Length && k < twoDates.Length)
            {
                if (dcTemp.GetSequence(oneDates[j]) == dcTemp.GetSequence(twoDates[k]))
                {
                    j++;
                    k++;
                    iCounter++;
                    continue;
                }

                // Raw dates, not sequences, decide which side to advance; the leg whose date is
                // behind skips its unmatched bar.
                if (oneDates[j] > twoDates[k])
                {
                    k++;
                    continue;
                }

                j++;
            }

            double[] oT = new double[iCounter];
            double[] gT = new double[iCounter];
            double[] cT = new double[iCounter];
            double[] hT = new double[iCounter];
            double[] lT = new double[iCounter];
            double[] vT = new double[iCounter];

            // The counters must be reset so the second walk makes exactly the same pairing
            // decisions as the counting pass.
            iCounter = 0;
            j = 0;
            k = 0;
            double[] testArray = new double[4];
            while (j < oneDates.Length && k < twoDates.Length)
            {
                if (dcTemp.GetSequence(oneDates[j]) == dcTemp.GetSequence(twoDates[k]))
                {
                    // The merged bar takes the earlier of the two paired timestamps.
                    oT[iCounter] = oneDates[j] < twoDates[k] ? oneDates[j] : twoDates[k];

                    cT[iCounter] = spFormula.CalcItem(oneCLOSE[j], twoCLOSE[k]);
                    gT[iCounter] = spFormula.CalcItem(oneOPEN[j], twoOPEN[k]);

                    // The spread's high and low come from all four high/low combinations. Example,
                    // if the formula subtracts B from A: A high 10, low 8 and B high 5, low 4 give
                    // 5, 6, 3 and 4, so the high is 6 and the low is 3.
                    testArray[0] = spFormula.CalcItem(oneHIGH[j], twoHIGH[k]);
                    testArray[1] = spFormula.CalcItem(oneHIGH[j], twoLOW[k]);
                    testArray[2] = spFormula.CalcItem(oneLOW[j], twoHIGH[k]);
                    testArray[3] = spFormula.CalcItem(oneLOW[j], twoLOW[k]);

                    int c;
                    // The first non-NaN result seeds both low and high; if all four are NaN, both
                    // stay at the array default of 0.
                    for (c = 0; c < 4; c++)
                    {
                        if (!double.IsNaN(testArray[c]))
                        {
                            lT[iCounter] = testArray[c];
                            hT[iCounter] = testArray[c];
                            break;
                        }
                    }

                    // Continues from the seed index, so the seed is compared with itself once,
                    // which does not change the min or max.
                    for (; c < 4; c++)
                    {
                        if (double.IsNaN(testArray[c])) continue;

                        lT[iCounter] = Math.Min(lT[iCounter], testArray[c]);
                        hT[iCounter] = Math.Max(hT[iCounter], testArray[c]);
                    }
                    // Volume runs through the same formula as prices, and then the wrapper's
                    // AdjustVolume offset is added to every merged bar.
                    vT[iCounter] = spFormula.CalcItem(oneVOLUME[j], twoVOLUME[k]) + sWrapper.AdjustVolume;

                    j++;
                    k++;
                    iCounter++;
                    continue;
                }

                if (oneDates[j] > twoDates[k])
                {
                    k++;
                    continue;
                }

                j++;
            }

            // The result is marked unadjusted and carries the spread's own name tag and cycle, not
            // either leg's.
            CommonDataProvider result = new CommonDataProvider(this);
            result.Adjusted = false;
            result.LoadBinary(new double[][]{
                gT, // open
                hT, // high
                lT, // low
                cT, // close
                vT, // volume
                oT, // date
                cT  // other - not used
            });
            result.SetStringData("Code", sWrapper.TickerNameTag);
            result.DataCycle = DC;
            result.ShowSessions = cChart.ShowSessions;
            result.SessionLinesPen = cChart.SessionsPen;
            // Session bounds come from leg A only, while LastDateTime below takes the later of the
            // two legs.
            result.SessionEnd = one.SessionEnd;
            result.SessionStart = one.SessionStart;
            result.LastDateTime = one.LastDateTime > two.LastDateTime ? one.LastDateTime : two.LastDateTime;
            result.GridLinesPen = cChart.GridPen;

            // DPeriod is set only for minute and hour cycles; other cycles keep whatever default
            // CommonDataProvider has.
            if (DC.CycleBase == DataCycleBase.Minute)
                result.DPeriod = Melsator.Finance.Common.Utils.OneMinute * DC.Repeat;

            if (DC.CycleBase == DataCycleBase.Hour)
                result.DPeriod = Melsator.Finance.Common.Utils.OneHour * DC.Repeat;

            // Building data has a side effect: the first merged date is pushed to both legs as
            // their extended chart start.
            if (result["DATE"].Length > 0)
                ExtChartStartDate = result["DATE"][0];

            return result;
        }

        /// <summary>
        /// Gets the TCP trade trigger.
        /// </summary>
        /// <value>The TCP trade trigger.</value>
        public override TCPTradeTriggerS TCPTradeTrigger
        {
            get
            {
                // Looks for a trigger whose name matches the spread's name tag, ignoring case; the
                // first match wins and null means none.
                List<TCPTradeTriggerS> triggers = SymbolDataManager.Instance.Triggers;
                for (int i = 0; i < triggers.Count; i++)
                {
                    if (Spread.TickerNameTag.ToLower() == triggers[i].Name.ToLower())
                        return triggers[i];
                }

                return null;
            }
        }

        /// <summary>
        /// Updates the params.
        /// </summary>
        public void UpdateParams()
        {
            iqmA.UpdateParams();
            iqmB.UpdateParams();
        }

        /// <summary>
        /// Updates the max dates.
        /// </summary>
        /// <returns></returns>
        private bool UpdateMaxDates()
        {
            // Only works when both legs are real SimpleDataManagers; with any fake leg it reports
            // no change, so the save handlers never rebuild the other leg.
            if (iqmA is SimpleDataManager && iqmB is SimpleDataManager)
            {
                SimpleDataManager sdmTemp1 = (SimpleDataManager)iqmA;
                SimpleDataManager sdmTemp2 = (SimpleDataManager)iqmB;

                // The two legs' history ends are reduced to their earlier and later OLE dates.
                // Example: A ends on day 100 and B on day 98 give min 98 and max 100.
                DateTime endOfHistoryA = sdmTemp1.EndOfHistory;
                DateTime endOfHistoryB = sdmTemp2.EndOfHistory;
                double min = endOfHistoryA < endOfHistoryB ? endOfHistoryA.ToOADate() : endOfHistoryB.ToOADate();
                double max = endOfHistoryA > endOfHistoryB ? endOfHistoryA.ToOADate() : endOfHistoryB.ToOADate();

                // A zero earlier end makes the method return false without touching either leg.
                if (Math.Abs(min) <= Double.Epsilon)
                    return false;

                // A change is reported when either leg's cap differs from the earlier date or
                // either leg has its cap flag cleared; the comparison is always against min, even
                // when max is written below.
                bool bValuesChanged = (sdmTemp1.HistoryMaxDateDT != min || 
                    sdmTemp2.HistoryMaxDateDT != min) || 
                    !sdmTemp1.HistoryMaxDate ||
                    !sdmTemp2.HistoryMaxDate;

                // With both legs loaded, both caps move to the later end (100 in the example);
                // otherwise both are held at the earlier end (98).
                if (sdmTemp1.IsDataLoaded && sdmTemp2.IsDataLoaded)
                {
                    sdmTemp1.HistoryMaxDateDT = max;
                    sdmTemp2.HistoryMaxDateDT = max;
                }
                else
                {
                    sdmTemp1.HistoryMaxDateDT = min;
                    sdmTemp2.HistoryMaxDateDT = min;
                }
                // Setting the flags means a repeat call with unchanged dates reports no change,
                // until UpdateBars clears them again.
                sdmTemp1.HistoryMaxDate = true;
                sdmTemp2.HistoryMaxDate = true;
                return bValuesChanged;
            }
            else
                return false;
        }

        /// <summary>
        /// Updates the bars.
        /// </summary>
        /// <param name="bSt"></param>
        /// <param name="iRepeat"></param>
        /// <param name="bFixed"></param>
        /// <returns></returns>
        public bool UpdateBars(DataCycleBase bSt, int iRepeat, bool bFixed)
        {
            // When both legs are loaded, the new cycle is set on each leg and the caps are
            // realigned first; otherwise the cap flags are cleared so the next save event reports
            // a change and rebuilds the other leg.
            if (IsDataLoaded)
            {
                iqmA.DC = new DataCycle(bSt, iRepeat);
                iqmB.DC = new DataCycle(bSt, iRepeat);

                UpdateMaxDates();
            }
            else
            {
                if (iqmA is SimpleDataManager)
                    ((SimpleDataManager)iqmA).HistoryMaxDate = false;
                if (iqmB is SimpleDataManager)
                    ((SimpleDataManager)iqmB).HistoryMaxDate = false;
            }

            // The &= operator does not short-circuit, so B is always rebuilt even when A reports
            // false; the result is true only if both succeed.
            bool bResult = iqmA.UpdateBars(bSt, iRepeat, bFixed);
            bResult &= iqmB.UpdateBars(bSt, iRepeat, bFixed);

            return bResult;
        }

        /// <summary>
        /// Stops the retrieving history.
        /// </summary>
        public void StopRetrievingHistory()
        {
            iqmA.StopRetrievingHistory();
            iqmB.StopRetrievingHistory();
        }

        /// <summary>
        /// Detaches the events.
        /// </summary>
        public void DetachEvents()
        {
            // Each removal uses a new delegate, which matches the one added in the constructor
            // because delegates with the same target and method compare equal.
            iqmA.OnTick -= new OnTickHandler(iqm_OnTick);
            iqmA.OnIntermediateHistoryLoad -= new EventNoArgsHandler(iqm_OnIntermediateHistoryLoad);
            iqmA.OnMinuteHistoryLoaded -= new EventNoArgsHandler(iqm_OnMinuteHistoryLoaded);
            iqmA.OnMinutesSaved -= new EventNoArgsHandler(iqmA_OnMinutesSaved);
            iqmA.OnTicksSaved -= new EventNoArgsHandler(iqmA_OnTicksSaved);
            iqmA.OnDataLoaded -= new EventNoArgsHandler(iqm_OnDataLoaded);
            iqmA.OnDaysSaved -= new EventNoArgsHandler(iqmA_OnDaysSaved);
            iqmA.OnDataFeedMessage -= new EventNoArgsHandler(iqm_OnDataFeedMessage);
            iqmA.OnDataFeedDataCycle -= new OnDataFeedDataCycleHandler(iqm_OnDataFeedDataCycle);

            iqmB.OnTick -= new OnTickHandler(iqm_OnTick);
            iqmB.OnIntermediateHistoryLoad -= new EventNoArgsHandler(iqm_OnIntermediateHistoryLoad);
            iqmB.OnMinuteHistoryLoaded -= new EventNoArgsHandler(iqm_OnMinuteHistoryLoaded);
            iqmB.OnMinutesSaved -= new EventNoArgsHandler(iqmB_OnMinutesSaved);
            iqmB.OnTicksSaved -= new EventNoArgsHandler(iqmB_OnTicksSaved);
            iqmB.OnDataLoaded -= new EventNoArgsHandler(iqm_OnDataLoaded);
            iqmB.OnDaysSaved -= new EventNoArgsHandler(iqmB_OnDaysSaved);
            iqmB.OnDataFeedMessage -= new EventNoArgsHandler(iqm_OnDataFeedMessage);
            iqmB.OnDataFeedDataCycle -= new OnDataFeedDataCycleHandler(iqm_OnDataFeedDataCycle);

            // After this manager's handlers are removed, each leg detaches its own events as well.
            iqmA.DetachEvents();
            iqmB.DetachEvents();
        }

        /// <summary>
        /// Resets the FSB.
        /// </summary>
        public void ResetFSB()
        {
            iqmA.ResetFSB();
            iqmB.ResetFSB();
        }

        /// <summary>
        /// Pings the requirements.
        /// </summary>
        /// <returns></returns>
        public bool PingRequirements()
        {
            // The && operator short-circuits, so B is not pinged when A's check fails.
            return iqmA.PingRequirements() && iqmB.PingRequirements();
        }

        /// <summary>
        /// History must be removed if either leg needs it, while IsDataExist below needs data on
        /// both legs.
        /// </summary>
        public bool NeedHistoryRemove(DataCycleBase dcb)
        {
            return iqmA.NeedHistoryRemove(dcb) || iqmB.NeedHistoryRemove(dcb);
        }

        public bool IsDataExist(DataCycleBase dcb)
        {
            return iqmA.IsDataExist(dcb) && iqmB.IsDataExist(dcb);
        }

        /// <summary>
        /// The common range starts at the later of the two first dates; NaN on either leg makes the
        /// result NaN.
        /// </summary>
        public double FirstDate
        {
            get {
                double dateA = iqmA.FirstDate;
                double dateB = iqmB.FirstDate;

                if ( double.IsNaN(dateA) || double.IsNaN(dateB))
                    return double.NaN;

                return (dateA > dateB) ? dateA : dateB;
            }
        }

        /// <summary>
        /// This reads LastDate of both sides and returns the earlier one.
        /// </summary>
        public double LastDate
        {
            get
            {
                double dateA = iqmA.LastDate;
                double dateB = iqmB.LastDate;

                // NaN from either leg makes the result NaN.
                if (double.IsNaN(dateA) || double.IsNaN(dateB))
                    return double.NaN;

                return (dateA < dateB) ? dateA : dateB;
            }
        }

        public double MaxPrice
        {
            get 
            {
                // Each read rebuilds the whole merged series through GetData, using the current
                // bar count; a null provider or an empty series gives NaN.
                IDataProvider dp = GetData(sWrapper.TickerNameTag, BarCount);
                double[] highs = dp != null ? dp["HIGH"] : new double[0];
                if (highs.Length == 0)
                    return double.NaN;

                double dblMaxPrice = highs[0];
                for (int i = 1; i < highs.Length; i++)
                    dblMaxPrice = Math.Max(dblMaxPrice, highs[i]);

                return dblMaxPrice;
            }
        }

        public double MinPrice
        {
            get 
            {
                // Same full rebuild as MaxPrice, scanning the merged lows for the minimum.
                IDataProvider dp = GetData(sWrapper.TickerNameTag, BarCount);
                double[] lows = dp != null ? dp["LOW"] : new double[0];
                if (lows.Length == 0)
                    return double.NaN;

                double dblMinPrice = lows[0];
                for (int i = 1; i < lows.Length; i++)
                    dblMinPrice = Math.Min(dblMinPrice, lows[i]);

                return dblMinPrice;
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Raised from the shared relay handlers, or from the save handlers after the other leg has
        /// been realigned.
        /// </summary>
        public event OnDataFeedDataCycleHandler OnDataFeedDataCycle;

        public event EventNoArgsHandler OnDataFeedMessage;

        public event EventNoArgsHandler OnDaysSaved;

        public event EventNoArgsHandler OnDataLoaded;

        public event EventNoArgsHandler OnMinutesSaved;

        public event EventNoArgsHandler OnTicksSaved;

        public event EventNoArgsHandler OnIntermediateHistoryLoad;

        public event EventNoArgsHandler OnMinuteHistoryLoaded;

        public event OnTickHandler OnTick;

        #endregion
    }
}
