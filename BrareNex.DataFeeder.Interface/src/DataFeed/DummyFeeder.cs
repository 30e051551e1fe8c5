/*
 * Implements IDataFeed without doing any feed work: each request method returns false or does
 * nothing, Status reports NotInstalled, and this class raises none of its events. Code that needs
 * an IDataFeed can hold it, and handlers attached to its events get no calls from it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.ComponentModel.Design.Serialization;
using Melsator.Finance;
using BrareNex.Collections;
using System.Windows.Forms;

namespace BrareNex.DataFeed
{
    public class DummyFeeder : IDataFeed
    {
        public event OnHistoryReceivedHandler OnHistoryReceived;
        public event OnProcessHandler OnProcess;
        public event OnTickReceivedHandler OnTickReceived;
        public event OnStatusChangedHandler OnStatusChanged;
        public event OnBusyChangedHandler OnBusyChanged;
        public event OnTaskStartedHandler OnTaskStarted;
        public event OnTaskFinishedHandler OnTaskFinished;
        public event OnDataErrorHandlerDC OnHistoryDataError;
        public event OnDataErrorHandler OnRealTimeDataError;
        public event OnMessageHandler OnMessage;
        public event OnReturnHQIHandler OnReturnHQI;
        public event OnUpdatePeriodsBackHandler OnUpdatePeriodsBack;
        public event OnUpdateHistoryHandler OnUpdateHistory;
        public event OnAccountErrorHandler OnAccountError;
        public event EventHandler OnLostConnection;
        public event EventHandler OnGotConnection;
        public event OnCallBackMessageHandler OnCallBackMessage;

        public void RestartFeeder()
        {
        }

        /// <summary>
        /// Always NotInstalled, because this class keeps no connection state that could change it.
        /// </summary>
        public EDFStatus Status
        {
            get
            {
                return EDFStatus.NotInstalled;
            }
        }

        /// <summary>
        /// Assignments are discarded, so reads return false even after setting true.
        /// </summary>
        public bool AllowReconnect
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Returns false for any symbol, count, cycle or start date, and queues nothing.
        /// </summary>
        public bool StartReceivingHistory(string sSymbol, string sGUID, uint iCount, DataCycleBase dc, DateTime dtStartDate)
        {
            return false;
        }

        public bool StopReceivingHistory(string sSymbol, string sGUID, DataCycleBase dc)
        {
            return false;
        }

public bool IsWatched(string sSymbol)
{return false;}

/// <summary>
/// Each read returns the same dictionary instance; this class never adds entries, but a caller
/// could change it through this reference.
/// </summary>
public System.Collections.Generic.SortedDictionary<string, WatchedTicker> WatchList
        {
            get { return watchList;}
        }

        private System.Collections.Generic.SortedDictionary<string, WatchedTicker> watchList = new System.Collections.Generic.SortedDictionary<string, WatchedTicker>();

public bool StartReceivingTicks(ITickerWrapper Ticker, string cGUID)
{return false;}
public bool StopReceivingTicks(ITickerWrapper Ticker, string cGUID)
{return false;}
public void ResetReceivingTicks(ITickerWrapper Ticker)
{ }
public bool CancelTask(IHistoryQueueItem hqi)
{return false;}

public void DeInitialize()
{ }

public void Connect() {}
public void Disconnect(bool bFailure)
{}

/// <summary>
/// Local machine time from DateTime.Now, not a clock taken from any feed server.
/// </summary>
public DateTime CurrentDateTime
        {
            get { return DateTime.Now; }
        }

/// <summary>
/// Write-only, and the assigned value is discarded, as are ParentHWND and CoreObject.
/// </summary>
public IConfig Config
{
    set {}
}

public string IssueMessage(string symbol)
{
    return "";
}

public IntPtr ParentHWND
{
    set  {}
}

public object CoreObject
        {
            set {}
        }
    }
}
