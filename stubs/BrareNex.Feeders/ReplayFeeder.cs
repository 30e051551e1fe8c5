// Plain stand-in for the feeder plug-ins that the sign-in service hands to BrareNex. The classes
// the host creates by name (IQFeeder, IQFeederX, IBFeeder, WTFeeder, OTFeeder) share one IDataFeed
// that reads history bars and live trades from CSV files in the stand-ins' data folder instead of
// a market data server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

using Melsator.Finance;
using BrareNex.Collections;

namespace BrareNex.DataFeed
{
    /// <summary>
    /// The stand-ins' data folder: the BRARENEX_SERVICE_DATA environment variable, else the
    /// ServiceData folder beside the program. For each feed symbol it may hold SYMBOL.day.csv,
    /// SYMBOL.minute.csv and SYMBOL.tick.csv (history, in the layout of the program's CSV export:
    /// DATE,OPEN,HIGH,LOW,CLOSE,VOLUME) and SYMBOL.trades.csv (DATE,PRICE,VOLUME, the live trades).
    /// </summary>
    public static class ServiceData
    {
        public const string FolderVariable = "BRARENEX_SERVICE_DATA";

        public static string Folder
        {
            get
            {
                string s = Environment.GetEnvironmentVariable(FolderVariable);
                return string.IsNullOrEmpty(s) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceData") : s;
            }
        }

        /// <summary>
        /// The history file for a cycle: ticks, minutes (also for seconds and hours) or days.
        /// </summary>
        public static string HistoryFile(string symbol, DataCycleBase dcb)
        {
            string kind = dcb == DataCycleBase.Tick ? "tick" :
                (dcb == DataCycleBase.Second || dcb == DataCycleBase.Minute || dcb == DataCycleBase.Hour) ? "minute" : "day";
            return Path.Combine(Folder, symbol + "." + kind + ".csv");
        }

        public static string TradesFile(string symbol)
        {
            return Path.Combine(Folder, symbol + ".trades.csv");
        }

        /// <summary>
        /// Rows "date,v1,v2,..." in date order; a line whose first field is not a date (the header)
        /// is skipped. Dates and numbers are read in the invariant culture, as the export writes them.
        /// </summary>
        public static List<KeyValuePair<DateTime, double[]>> ReadCsv(string path)
        {
            List<KeyValuePair<DateTime, double[]>> rows = new List<KeyValuePair<DateTime, double[]>>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split(',');
                DateTime dt;
                if (f.Length < 2 || !DateTime.TryParse(f[0].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                    continue;
                double[] v = new double[f.Length - 1];
                for (int i = 1; i < f.Length; i++)
                    v[i - 1] = double.Parse(f[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                rows.Add(new KeyValuePair<DateTime, double[]>(dt, v));
            }
            rows.Sort((a, b) => a.Key.CompareTo(b.Key));
            return rows;
        }
    }

    /// <summary>
    /// One IDataFeed over the data folder. Connect goes online when the folder exists. A history
    /// request sends, on a worker thread, the bars of the last periodsBack days of the symbol's
    /// file oldest first, ends them with a HistoryLast marker and finishes the task. Each watched
    /// symbol gets the next trade of its trades file once a second, added to its WatchedTicker
    /// (today's bar and the live ticks) before OnTickReceived.
    /// </summary>
    public abstract class ReplayFeeder : IDataFeed
    {
        const int ReplayInterval = 1000;

        class Replay
        {
            public List<KeyValuePair<DateTime, double[]>> Trades;
            public int Next;
            public string Issue = "";
            public List<string> Charts = new List<string>();
        }

        class Task
        {
            public string GUID;
            public volatile bool Cancelled;
        }

        readonly object oLock = new object();
        EDFStatus status = EDFStatus.disconnected;
        bool bAllowReconnect = true;
        readonly SortedDictionary<string, WatchedTicker> watchList = new SortedDictionary<string, WatchedTicker>();
        readonly Dictionary<string, Replay> replays = new Dictionary<string, Replay>();
        Timer tReplay;
        Task current;

        protected abstract EDataFeed Feed { get; }
        protected abstract string Symbol(ITickerWrapper t);

        protected virtual WatchedTicker NewWatchedTicker(ITickerWrapper t)
        {
            return new WatchedTicker(t);
        }

        #region events
        public event OnHistoryReceivedHandler OnHistoryReceived;
        public event OnProcessHandler OnProcess;
        public event OnTickReceivedHandler OnTickReceived;
        public event OnStatusChangedHandler OnStatusChanged;
        public event OnBusyChangedHandler OnBusyChanged;
        public event OnTaskStartedHandler OnTaskStarted;
        public event OnTaskFinishedHandler OnTaskFinished;
        public event OnDataErrorHandlerDC OnHistoryDataError;
        public event OnDataErrorHandler OnRealTimeDataError;
        public event EventHandler OnLostConnection;
        public event EventHandler OnGotConnection;
        public event OnMessageHandler OnMessage;
        public event OnAccountErrorHandler OnAccountError;
        public event OnReturnHQIHandler OnReturnHQI;
        public event OnUpdatePeriodsBackHandler OnUpdatePeriodsBack;
        public event OnUpdateHistoryHandler OnUpdateHistory;
        public event OnCallBackMessageHandler OnCallBackMessage;
        #endregion

        #region connection
        public EDFStatus Status
        {
            get { return status; }
        }

        public bool AllowReconnect
        {
            get { return bAllowReconnect; }
            set { bAllowReconnect = value; }
        }

        /// <summary>
        /// Connects on a worker thread, as a network feed would. A missing data folder is a lost
        /// connection: reconnecting waits until the host allows it again after its interval.
        /// </summary>
        public void Connect()
        {
            lock (oLock)
            {
                if (status != EDFStatus.disconnected)
                    return;
                status = EDFStatus.Connecting;
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                string folder = ServiceData.Folder;
                bool ok = Directory.Exists(folder);
                lock (oLock)
                {
                    if (status != EDFStatus.Connecting)
                        return;
                    status = ok ? EDFStatus.online : EDFStatus.disconnected;
                    bAllowReconnect = ok;
                    if (ok)
                        tReplay = new Timer(ReplayNext, null, ReplayInterval, ReplayInterval);
                }
                Raise(() => OnStatusChanged?.Invoke(status));
                if (ok)
                {
                    Raise(() => OnMessage?.Invoke("Connected; data folder " + folder, Feed, FeederMessageType.Info));
                    Raise(() => OnGotConnection?.Invoke(this, EventArgs.Empty));
                }
                else
                {
                    Raise(() => OnMessage?.Invoke("Data folder not found: " + folder, Feed, FeederMessageType.Error));
                    Raise(() => OnLostConnection?.Invoke(this, EventArgs.Empty));
                }
            });
        }

        public void Disconnect(bool bFailure)
        {
            Stop();
            bAllowReconnect = !bFailure;
            Raise(() => OnStatusChanged?.Invoke(status));
            if (bFailure)
                Raise(() => OnLostConnection?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// Stops the feed without telling the host, which is shutting it down.
        /// </summary>
        public void DeInitialize()
        {
            Stop();
        }

        public void RestartFeeder()
        {
            Disconnect(false);
            Connect();
        }

        void Stop()
        {
            lock (oLock)
            {
                if (tReplay != null)
                    tReplay.Dispose();
                tReplay = null;
                if (current != null)
                    current.Cancelled = true;
                current = null;
                if (status != EDFStatus.notFound)
                    status = EDFStatus.disconnected;
            }
        }

        /// <summary>
        /// The host marks the feeder notFound this way when its data source is not installed.
        /// </summary>
        public object CoreObject
        {
            set
            {
                if (value is EDFStatus)
                    lock (oLock) status = (EDFStatus)value;
            }
        }

        public IConfig Config
        {
            set { }
        }

        public IntPtr ParentHWND
        {
            set { }
        }

        public DateTime CurrentDateTime
        {
            get { return DateTime.Now; }
        }
        #endregion

        #region history
        public bool StartReceivingHistory(string sSymbol, string sGUID, uint iCount, DataCycleBase dc, DateTime dtStartDate)
        {
            Task task = new Task { GUID = sGUID };
            lock (oLock)
            {
                if (status != EDFStatus.online)
                    return false;
                if (current != null)
                    current.Cancelled = true;
                current = task;
            }
            ThreadPool.QueueUserWorkItem(delegate { SendHistory(task, sSymbol, iCount, dc); });
            return true;
        }

        void SendHistory(Task task, string sym, uint count, DataCycleBase dc)
        {
            Raise(() => OnBusyChanged?.Invoke(true));
            Raise(() => OnTaskStarted?.Invoke(task.GUID, sym, dc));
            try
            {
                string file = ServiceData.HistoryFile(sym, dc);
                if (!File.Exists(file))
                {
                    OnHistoryDataError?.Invoke(sym, Feed, "No history file " + file, dc);
                }
                else
                {
                    List<KeyValuePair<DateTime, double[]>> rows = ServiceData.ReadCsv(file);
                    if (rows.Count > 0)
                    {
                        DateTime last = rows[rows.Count - 1].Key;
                        DateTime from = last.AddDays(-Math.Min(count, (last - DateTime.MinValue).TotalDays));
                        foreach (KeyValuePair<DateTime, double[]> r in rows)
                        {
                            if (task.Cancelled)
                                return;
                            // A bar row is OPEN,HIGH,LOW,CLOSE,VOLUME; a trade row PRICE,VOLUME.
                            double[] v = r.Value;
                            bool bar = v.Length >= 5;
                            if (r.Key >= from)
                                OnHistoryReceived?.Invoke(new DataFeedBar(sym, task.GUID, r.Key.ToOADate(), v[0],
                                    bar ? v[1] : v[0], bar ? v[2] : v[0], bar ? v[3] : v[0], v[v.Length - 1], dc), FBType.Common);
                        }
                    }
                    OnHistoryReceived?.Invoke(new DataFeedBar(sym, task.GUID, 0, 0, 0, 0, 0, 0, dc), FBType.HistoryLast);
                }
            }
            catch (Exception e)
            {
                Raise(() => OnHistoryDataError?.Invoke(sym, Feed, e.Message, dc));
            }
            if (task.Cancelled)
                return;
            lock (oLock)
                if (current == task)
                    current = null;
            Raise(() => OnTaskFinished?.Invoke(task.GUID, sym, dc));
            Raise(() => OnBusyChanged?.Invoke(false));
        }

        public bool CancelTask(IHistoryQueueItem hqi)
        {
            return StopReceivingHistory(hqi.Ticker, hqi.sGUID, hqi.CycleBase);
        }

        public bool StopReceivingHistory(string sSymbol, string sGUID, DataCycleBase dc)
        {
            lock (oLock)
            {
                if (current == null || current.GUID != sGUID)
                    return false;
                current.Cancelled = true;
                current = null;
                return true;
            }
        }
        #endregion

        #region live trades
        public SortedDictionary<string, WatchedTicker> WatchList
        {
            get { return watchList; }
        }

        public bool IsWatched(string sSymbol)
        {
            lock (oLock)
                return watchList.ContainsKey(sSymbol);
        }

        /// <summary>
        /// The symbol's WatchedTicker exists when this returns, so the host can add the chart to it.
        /// </summary>
        public bool StartReceivingTicks(ITickerWrapper Ticker, string cGUID)
        {
            string sym = Symbol(Ticker);
            if (string.IsNullOrEmpty(sym))
                return false;
            Replay r;
            lock (oLock)
            {
                if (!replays.TryGetValue(sym, out r))
                {
                    r = new Replay();
                    replays[sym] = r;
                    watchList[sym] = NewWatchedTicker(Ticker);
                    LoadTrades(sym, r);
                }
                if (!r.Charts.Contains(cGUID))
                    r.Charts.Add(cGUID);
            }
            return true;
        }

        public bool StopReceivingTicks(ITickerWrapper Ticker, string cGUID)
        {
            string sym = Symbol(Ticker);
            lock (oLock)
            {
                Replay r;
                if (sym == null || !replays.TryGetValue(sym, out r) || !r.Charts.Remove(cGUID))
                    return false;
                if (r.Charts.Count == 0)
                {
                    replays.Remove(sym);
                    watchList.Remove(sym);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the trades file again when the symbol had none.
        /// </summary>
        public void ResetReceivingTicks(ITickerWrapper Ticker)
        {
            string sym = Symbol(Ticker);
            lock (oLock)
            {
                Replay r;
                if (sym != null && replays.TryGetValue(sym, out r) && r.Trades == null)
                    LoadTrades(sym, r);
            }
        }

        public string IssueMessage(string symbol)
        {
            lock (oLock)
            {
                Replay r;
                return symbol != null && replays.TryGetValue(symbol, out r) ? r.Issue : "";
            }
        }

        void LoadTrades(string sym, Replay r)
        {
            string file = ServiceData.TradesFile(sym);
            try
            {
                r.Trades = ServiceData.ReadCsv(file);
                r.Issue = "";
            }
            catch (Exception e)
            {
                r.Issue = File.Exists(file) ? e.Message : "No trades file " + file;
                Raise(() => OnRealTimeDataError?.Invoke(sym, Feed, r.Issue));
            }
        }

        /// <summary>
        /// Timer callback: the next trade of every watched symbol, while online.
        /// </summary>
        void ReplayNext(object state)
        {
            List<KeyValuePair<string, KeyValuePair<DateTime, double[]>>> due = new List<KeyValuePair<string, KeyValuePair<DateTime, double[]>>>();
            lock (oLock)
            {
                if (status != EDFStatus.online)
                    return;
                foreach (KeyValuePair<string, Replay> kv in replays)
                    if (kv.Value.Trades != null && kv.Value.Next < kv.Value.Trades.Count)
                        due.Add(new KeyValuePair<string, KeyValuePair<DateTime, double[]>>(kv.Key, kv.Value.Trades[kv.Value.Next++]));
            }
            foreach (KeyValuePair<string, KeyValuePair<DateTime, double[]>> d in due)
            {
                WatchedTicker wt;
                lock (oLock)
                    if (!watchList.TryGetValue(d.Key, out wt))
                        continue;
                double[] v = d.Value.Value;
                lock (wt)
                {
                    AddToday(wt, d.Value.Key, v[0], v[v.Length - 1]);
                    AddTrade(wt, d.Value.Key, v[0], v[v.Length - 1]);
                }
                string sym = d.Key;
                Raise(() => OnTickReceived?.Invoke(sym, Feed));
            }
        }

        /// <summary>
        /// Today's bar: a trade of another day starts a new one.
        /// </summary>
        static void AddToday(WatchedTicker wt, DateTime dt, double price, double volume)
        {
            double day = dt.Date.ToOADate();
            if (wt.Today != day)
            {
                wt.Today = day;
                wt.Open = wt.Higth = wt.Low = wt.Close = price;
                wt.Volume = volume;
            }
            else
            {
                wt.Higth = Math.Max(wt.Higth, price);
                wt.Low = Math.Min(wt.Low, price);
                wt.Close = price;
                wt.Volume += volume;
            }
            wt.IsInitialized = wt.TodaysHistInitialized = true;
        }

        /// <summary>
        /// Appends the trade to the pending ticks; they are flushed into the sessions' lists when a
        /// new minute starts.
        /// </summary>
        protected virtual void AddTrade(WatchedTicker wt, DateTime dt, double price, double volume)
        {
            int n = wt.tDateRT.Count;
            if (n > 0 && Minute(DateTime.FromOADate(wt.tDateRT[n - 1])) != Minute(dt))
                wt.FlushTicks();
            wt.tDateRT.Add(dt.ToOADate());
            wt.tPriceRT.Add(price);
            wt.tVolumeRT.Add(volume);
        }

        protected static DateTime Minute(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
        }
        #endregion

        /// <summary>
        /// Runs a host handler from a feeder thread; an exception there goes to the feeders log
        /// rather than ending the program.
        /// </summary>
        void Raise(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                try { OnMessage?.Invoke(e.Message, Feed, FeederMessageType.Error); }
                catch { }
            }
        }
    }
}
