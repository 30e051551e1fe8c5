/*
 * Supplies an IDataFeedManager that holds no data. Every property returns a fixed placeholder
 * value: NaN, zero, false, an empty string, a fixed enum value or a newly created empty object.
 * Every setter discards its value, every action method does nothing or returns false, and every
 * GetData overload returns null. The only state it keeps is one FakeWrapper, which it hands out
 * both as BaseObject and as Ticker. GetFakeDataProvider is the only member that builds data: a
 * 100-row CommonDataProvider whose sixth column counts up by whole days from today.
 */
using System;
using System.Collections.Generic;
using BrareNex.Collections;
using Melsator.Finance.DataProvider;
using Melsator.Finance;


namespace BrareNex.DataFeed
{
    public class FakeDataFeedManager : DataManagerBase, IDataFeedManager
    {
        #region IDataFeedManager Members
        /// <summary>
        /// Created once per manager and returned by both BaseObject and Ticker, so both properties
        /// give the same instance. FakeWrapper is therefore both a BaseWrapper and an
        /// ITickerWrapper.
        /// </summary>
        private BrareNex.Collections.FakeWrapper fakeObject = new FakeWrapper();

        public FakeDataFeedManager()
        {

        }

        /// <summary>
        /// Returns NaN rather than 0, so every comparison against it is false. Range checks on
        /// FirstDate, LastDate, MaxPrice or MinPrice therefore never succeed.
        /// </summary>
        public double FirstDate
        {
            get
            {
                return double.NaN;
            }
        }

        public double LastDate
        {
            get
            {
                return double.NaN;
            }
        }

        public double MaxPrice
        {
            get 
            {
                return double.NaN;
            }
        }

        public double MinPrice
        {
            get 
            {
                return double.NaN;
            }
        }

        public BrareNex.Collections.BaseWrapper BaseObject
        {
            get
            {
                return fakeObject;
            }
        }

        /// <summary>
        /// This setter and the setters of the other writable properties drop the assigned value, so
        /// a read after a write still returns the fixed default.
        /// </summary>
        public bool HistoryBaseline
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public DateTime HistoryBaselineDT
        {
            get
            {
                return DateTime.MinValue;
            }
            set
            {
                
            }
        }

        public bool Emulation
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public DateTime EmulationBasis
        {
            get
            {
                return DateTime.MinValue;
            }
            set
            {
                
            }
        }

        public int EmBars
        {
            get
            {
                return 0;
            }
            set
            {
                
            }
        }

        public int EmFrac
        {
            get
            {
                return 0;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Always the text of Guid.Empty, so every fake manager reports the same identifier.
        /// </summary>
        public string GUID
        {
            get
            {
                Guid g = Guid.Empty;
                return g.ToString();
            }
        }

        /// <summary>
        /// A fresh list is built on each read, so items a caller adds are gone on the next read;
        /// the error lists below behave the same way.
        /// </summary>
        public List<string> AllSymbols
        {
            get
            {
                return new List<string>();
            }
        }

        public ITickerWrapper Ticker
        {
            get 
            {
                return fakeObject;
            }
        }

        /// <summary>
        /// Stays false permanently, since nothing in this class loads data.
        /// </summary>
        public bool IsDataLoaded
        {
            get
            {
                return false;
            }
        }

        public string HMessage
        {
            get
            {
                return "";
            }
        }

        public string RTMessage
        {
            get
            {
                return "";
            }
        }

        public uint Progresss
        {
            get 
            {
                return 0;
            }
        }

        public int Precision
        {
            get
            {
                return 0;
            }
        }

        public BrareNex.eChartMode ChartMode
        {
            get
            {
                return eChartMode.cmMain;
            }
            set
            {
                
            }
        }

        public double ExtChartStartDate
        {
            get
            {
                return double.NaN;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Both HState and RTState report ComplexInvalidTicker whatever has been called.
        /// ResetHistoryState and ResetRealTimeState do not change either value.
        /// </summary>
        public ChartState HState
        {
            get
            {
                return ChartState.ComplexInvalidTicker;
            }
        }

        public ChartState RTState
        {
            get
            {
                return ChartState.ComplexInvalidTicker;
            }
        }

        public void ResetHistoryState()
        {
            
        }

        public void ResetRealTimeState()
        {
            
        }

        public List<string> HistoryErrors
        {
            get 
            {
                return new List<string>();
            }
        }

        public List<string> TickerErros
        {
            get 
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Each read creates a new DataCycle, so two reads return distinct objects and a value
        /// passed to the setter is not kept.
        /// </summary>
        public Melsator.Finance.DataCycle DC
        {
            get
            {
                return new DataCycle();
            }
            set
            {
                
            }
        }

        public int BarCount
        {
            get
            {
                return 0;
            }
            set
            {
                
            }
        }

        public string IssueMessage
        {
            get
            {
                return "";
            }
            set
            {
                
            }
        }

        public bool UseFutureBars
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public int NumFutureBars
        {
            get
            {
                return 0;
            }
            set
            {
                
            }
        }

        public bool FixedTime
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public bool FilterData
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public double FilterDataPercent
        {
            get
            {
                return 0.0d;
            }
            set
            {
                
            }
        }

        public bool UseCustomSessions
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public List<BrareNex.Session> CustomSessions
        {
            get
            {
                return new List<Session>();
            }
            set
            {

            }
        }

        /// <summary>
        /// Both the real-time feed and the history feed report EDataFeed.Dummy regardless of what
        /// is assigned.
        /// </summary>
        public EDataFeed CurrentRTDataFeed
        {
            get
            {
                return EDataFeed.Dummy;
            }
            set
            {
                
            }
        }

        public EDataFeed CurrentHDataFeed
        {
            get
            {
                return EDataFeed.Dummy;
            }
            set
            {
               
            }
        }

        public void UpdateParams()
        {
            
        }

        /// <summary>
        /// Returns false without reading its arguments; bSt, iRepeat and bFixed are ignored.
        /// </summary>
        public bool UpdateBars(Melsator.Finance.DataCycleBase bSt, int iRepeat, bool bFixed)
        {
            return false;
        }

        public void StopRetrievingHistory()
        {
            
        }

        public void DetachEvents()
        {
            
        }

        public void ResetFSB()
        {
            
        }

        public bool PingRequirements()
        {
            return false;
        }

        public bool NeedHistoryRemove(DataCycleBase dcb)
        {
            return false;
        }

        public bool IsDataExist(DataCycleBase dc)
        {
            return false;
        }

        /// <summary>
        /// Each GetData overload returns null, so a caller that dereferences the result throws
        /// NullReferenceException. GetFakeDataProvider is the member that returns a non-null
        /// provider.
        /// </summary>
        public override IDataProvider GetData(string Code)
        {
            return null;
        }

        public override IDataProvider GetData(string Code, int Count)
        {
            return null;
        }

        public override IDataProvider GetData(string Code, int Count, DataCycle dataCycle)
        {
            return null;
        }

        public override IDataProvider GetDataCustomDC(Guid objectId, string Code, DataCycle dc, double startDate, ExchangeIntraday intraDay)
        {
            return null;
        }

        /// <summary>
        /// Nothing in this class raises these events, so handlers attached to them are never
        /// called.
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

        /// <summary>
        /// Builds a provider from seven parallel 100-entry arrays. The all-zero array AD fills six
        /// of the slots, and NumPrice is the sixth.
        /// </summary>
        public IDataProvider GetFakeDataProvider()
        {
            CommonDataProvider d = new CommonDataProvider(this);
            int lenth = 100;
            double[] AD = new double[lenth];
            double[] NumPrice = new double[lenth];
            int iStart;
            int index;
            DateTime dt = DateTime.Now;

            // Casting the OLE Automation date to int drops the time of day; for example, 45000.75
            // becomes 45000.
            iStart = (int)dt.ToOADate();

            for (index = 0; index < lenth; index++)
            {
                AD[index] = 0;
                // NumPrice holds iStart through iStart+99, for example 45000 to 45099. AD entries
                // are already 0 from array creation and are set to 0 again here.
                NumPrice[index] = iStart + index;
            }

            // The same AD instance is passed in six positions rather than six separate arrays.
            d.LoadBinary(new double[][] { AD, AD, AD, AD, AD, NumPrice, AD });
            return d;
        }
    }
}
