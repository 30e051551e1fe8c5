/*
 * Defines the contract every data feed implements: starting and stopping history and tick streams
 * for a symbol, chart GUID and data cycle, connecting and disconnecting, and events that bring
 * back bars, ticks, progress, status, messages and errors. The enums name feeds, feed states, bar
 * markers and message kinds, and several carry alias names that share their numbers. The delegates
 * fix each event's signature, and a few of them return a value to the feed.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using System.Collections.Generic;

using Melsator.Finance;
using Melsator.Finance.Common;
using Melsator.Finance.DataProvider;


namespace BrareNex.DataFeed
{
	/// <summary>
	/// Identifies a data source; None is 0 so a default value means no feed. Tickers.xml stores
	/// the numbers; the names after Emulator are other spellings of the same values.
	/// </summary>
	public enum EDataFeed{None = 0, IQFeed, YahooFeed, IBFeed, OTFeed, Emulator,
		/// <summary>
		/// Aliases add no values: comparing or parsing one gives the base member, and ToString on
		/// such a value may print any name that shares the number.
		/// </summary>
		dfNone = None, dfUndefined = None, DF_None = None, Undefined = None, none = None, Dummy = None,
		IQFeeder = IQFeed, dfIQFeed = IQFeed,
		WTFeed = YahooFeed, WTFeeder = YahooFeed, dfYahooFeed = YahooFeed, brareNex = YahooFeed,
		IB = IBFeed, IBFeeder = IBFeed, dfIBFeed = IBFeed, interactiveBrokers = IBFeed,
		OTFeeder = OTFeed, eSignal = OTFeed,
		EMULATION = Emulator};
    /// <summary>
    /// Feed lifecycle; a default value reads as NotInitialized. online (= Initialized) is the
    /// state in which a feed takes requests; the lower-case and status-bar names are other
    /// spellings.
    /// </summary>
    public enum EDFStatus { NotInitialized = 0, Initializing, Initialized, Error, NotInstalled, Connected, Disconnecting,
        disconnected = NotInitialized, Disabled = NotInitialized, Connecting = Initializing,
        online = Initialized, Live = Initialized, notFound = NotInstalled };
    /// <summary>
    /// Config, ParentHWND and CoreObject are set-only, so a feed is handed them and callers cannot
    /// read them back.
    /// </summary>
    public interface IDataFeed
    {
        #region Interface
        string IssueMessage(string symbol);
        void RestartFeeder();
        /// <summary>
        /// History is requested by symbol, chart GUID and data cycle, and StopReceivingHistory
        /// takes the same three, so a caller must keep them in order to stop a request.
        /// </summary>
        bool StartReceivingHistory(string sSymbol, string sGUID, uint iCount, DataCycleBase dc, DateTime dtStartDate);
        bool StopReceivingHistory(string sSymbol, string sGUID, DataCycleBase dc);
        bool StartReceivingTicks(BrareNex.Collections.ITickerWrapper Ticker, string cGUID);
        bool StopReceivingTicks(BrareNex.Collections.ITickerWrapper Ticker, string cGUID);
        void ResetReceivingTicks(BrareNex.Collections.ITickerWrapper Ticker);
        bool CancelTask(IHistoryQueueItem hqi);
        void Connect();
        void Disconnect(bool bFailure);
        event OnHistoryReceivedHandler OnHistoryReceived;
        event OnProcessHandler OnProcess;
        event OnTickReceivedHandler OnTickReceived;
        event OnStatusChangedHandler OnStatusChanged;
        event OnBusyChangedHandler OnBusyChanged;
        event OnTaskStartedHandler OnTaskStarted;
        event OnTaskFinishedHandler OnTaskFinished;
        event OnDataErrorHandlerDC OnHistoryDataError;
        event OnDataErrorHandler OnRealTimeDataError;
        event EventHandler OnLostConnection;
        event EventHandler OnGotConnection;
        event OnMessageHandler OnMessage;
        event OnAccountErrorHandler OnAccountError;
        event OnReturnHQIHandler OnReturnHQI;
        event OnUpdatePeriodsBackHandler OnUpdatePeriodsBack;
        event OnUpdateHistoryHandler OnUpdateHistory;
        event OnCallBackMessageHandler OnCallBackMessage;
        EDFStatus Status { get; }
        bool AllowReconnect { get; set;}
        bool IsWatched(string sSymbol);
        SortedDictionary<string, WatchedTicker> WatchList { get; }
        void DeInitialize();
        DateTime CurrentDateTime { get; }
        IConfig Config { set; }
        IntPtr ParentHWND { set; }
        object CoreObject { set; }

        #endregion
    }
	/// <summary>
	/// Read-only view of a queued history request, with the same symbol, cycle, period count and
	/// chart GUID that StartReceivingHistory takes.
	/// </summary>
	public interface IHistoryQueueItem
	{
        string Ticker { get; }
        DataCycleBase CycleBase { get; }
        uint PeriodsBack { get; }
        string sGUID { get; }
	}
	/// <summary>
	/// Tags a received bar as plain data (Common) or as the end marker of a history batch:
	/// HistoryFirst when the batch came newest first, HistoryLast/HistoryLastLast when oldest
	/// first.
	/// </summary>
	public enum FBType { data = 0, last_iq, last_wt, last_ib, last_ot, HistoryFirst, HistoryLast, HistoryLastLast, Common = data };
	/// <summary>
	/// Starts at 1, so a default 0 value matches no member.
	/// </summary>
	public enum FeederMessageType{ Error = 1, Warning, Info };
    #region Handlers
    public delegate void OnDataErrorHandler(string sSymbol, EDataFeed dataFeed, string sMessage);
    public delegate void OnDataErrorHandlerDC(string sSymbol, EDataFeed dataFeed, string sMessage, DataCycleBase dcb);
    /// <summary>
    /// This handler returns bool, OnUpdatePeriodsBack returns a count and OnCallBackMessage returns
    /// an object. With several subscribers, a multicast call yields only the last handler's result.
    /// </summary>
    public delegate bool OnHistoryReceivedHandler(DataFeedBar bar, FBType barType);
    public delegate void OnTaskStartedHandler(string sGUID, string sSymbol, DataCycleBase dcb);
    public delegate void OnTaskFinishedHandler(string sGUID, string sSymbol, DataCycleBase dcb);
    public delegate void OnProcessHandler(string sGUID, string sSymbol, DataCycleBase dcb, uint iProcess);
    public delegate void OnDataCycleChangedHandler(string sGUID, string sSymbol, string sDC);
    public delegate void OnTickReceivedHandler(string sSymbol, EDataFeed eFeeder);
    public delegate void OnStatusChangedHandler(EDFStatus edfSt);
    public delegate void OnBusyChangedHandler(bool bBusy);
    public delegate void OnMessageHandler(string sMessage, EDataFeed dFeed, FeederMessageType fmType);
    public delegate void OnAccountErrorHandler(int code, string sMessage);
    public delegate void OnReturnHQIHandler(HistoryQueueItem hqi, EDataFeed df);
    public delegate uint OnUpdatePeriodsBackHandler(string sGUID, DataCycleBase dcb);
    public delegate void OnUpdateHistoryHandler(string sSymbol, bool bHasHolesInData);
    public delegate object OnCallBackMessageHandler(int code, string sGUID, string sSymbol, string sMessage);
    #endregion
}
