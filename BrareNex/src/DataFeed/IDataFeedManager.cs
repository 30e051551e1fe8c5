using System;
using System.Collections.Generic;
using Melsator.Finance.DataProvider;
using Melsator.Finance;

namespace BrareNex.DataFeed
{
    /// <summary>
    /// Handler shape for the OnDataFeedDataCycle event, which passes its subscribers a single
    /// string message.
    /// </summary>
    public delegate void OnDataFeedDataCycleHandler(string mess);
    /// <summary>
    /// Handler shape for the OnTick event, which passes each subscriber one boolean flag.
    /// </summary>
    public delegate void OnTickHandler(bool bLastBar);

    public interface IDataFeedManager
    {
        /// <summary>
        /// Bar dates are doubles rather than DateTime, matching the Melsator date representation
        /// used by the data providers.
        /// </summary>
        double FirstDate { get; }
        double LastDate { get; }

        double MaxPrice { get; }
        double MinPrice { get; }

        BrareNex.Collections.BaseWrapper BaseObject { get; }

        bool HistoryBaseline { get; set;  }
        /// <summary>
        /// Unlike FirstDate and LastDate, this value is a DateTime rather than a double, so callers
        /// must convert between the two representations when comparing it with bar dates; it is
        /// paired with the HistoryBaseline flag above.
        /// </summary>
        DateTime HistoryBaselineDT { get; set; }

        bool Emulation { get; set; }
        /// <summary>
        /// Also a DateTime, and paired with the Emulation flag in the same way that
        /// HistoryBaselineDT pairs with HistoryBaseline.
        /// </summary>
        DateTime EmulationBasis { get; set; }

        int EmBars { get; set; }
        int EmFrac { get; set; }

        string GUID { get; }

        int BarCount { get; set; }

        string IssueMessage { get; set; }

        bool UseFutureBars { get; set; }
        int NumFutureBars { get; set; }

        // фиксированные по времени интервалы получения тиков из потока
        bool FixedTime { get; set; }

        bool FilterData { get; set; }
        /// <summary>
        /// A double that accompanies the FilterData switch; the interface itself places no range on
        /// it.
        /// </summary>
        double FilterDataPercent { get; set; }

        bool UseCustomSessions { get; set; }
        List<BrareNex.Session> CustomSessions { get; set; }

        void UpdateParams();

        List<string> AllSymbols { get; }
        BrareNex.Collections.ITickerWrapper Ticker { get; }
        
        bool IsDataLoaded { get; }

        string HMessage { get; }
        string RTMessage { get; }

        /// <summary>
        /// Declared unsigned, so it can never report a negative value.
        /// </summary>
        uint Progresss { get; }

        int Precision { get; }

        BrareNex.eChartMode ChartMode { get; set; }

        double ExtChartStartDate { get; set; }

        BrareNex.ChartState HState { get; }
        BrareNex.ChartState RTState { get; }

        void ResetHistoryState();

        void ResetRealTimeState();

        /// <summary>
        /// Both error lists are get-only, so callers can read or change their contents but cannot
        /// assign a new list.
        /// </summary>
        List<string> HistoryErrors { get; }
        List<string> TickerErros { get; }

        EDataFeed CurrentRTDataFeed { get; set; }
        EDataFeed CurrentHDataFeed { get; set; }

        bool UpdateBars(Melsator.Finance.DataCycleBase bSt, int iRepeat, bool bFixed);

        DataCycle DC { get; set; }
        void StopRetrievingHistory();
        void DetachEvents();
        void ResetFSB();
        bool PingRequirements();

        bool NeedHistoryRemove(Melsator.Finance.DataCycleBase dcb);
        bool IsDataExist(DataCycleBase dc);

        // Обёртки для вытягивания данных из провайдера
        // по образцу и подобию таковых в объекте индикатора
        IDataProvider GetData(string Code);
        IDataProvider GetData(string Code, int Count);
        /// <summary>
        /// Each overload adds one argument to the previous one: first only a code, then a count,
        /// then an explicit DataCycle.
        /// </summary>
        IDataProvider GetData(string Code, int Count, Melsator.Finance.DataCycle dataCycle);
        /// <summary>
        /// Unlike the overloads above, this one takes an object Guid, a start date given as a
        /// double, and an ExchangeIntraday value.
        /// </summary>
        IDataProvider GetDataCustomDC(Guid objectId, string Code, DataCycle dc, double startDate, Melsator.Finance.ExchangeIntraday intraDay);

        event OnDataFeedDataCycleHandler OnDataFeedDataCycle;
        event EventNoArgsHandler OnDataFeedMessage;

        event EventNoArgsHandler OnDaysSaved;
        event EventNoArgsHandler OnDataLoaded;
        event EventNoArgsHandler OnMinutesSaved;
        event EventNoArgsHandler OnTicksSaved;
        event EventNoArgsHandler OnIntermediateHistoryLoad;
        event EventNoArgsHandler OnMinuteHistoryLoaded;

        /// <summary>
        /// Subscribers receive the boolean flag declared by OnTickHandler with each raised tick.
        /// </summary>
        event OnTickHandler OnTick;
    }
}
