/*
 * Keeps an IB ticker's minute bars in two sets of six parallel lists: the F set gets each flushed
 * bar, and the plain set gets only bars inside the ticker's sessions. Each ChartWTIB holds its own
 * copy, filtered by that chart's sessions. FlushTicks pushes the minute under construction into
 * all three places, AddChart and UpdateSessions rebuild a chart from the F set, and CutOffTicks
 * trims everything up to a date; these run under oMonitor. The hole checks scan the filtered bars
 * for gaps through iLastGoodIndex and dLastHoleDetectionTime, without locking. IQFeedTick holds
 * one trade, and IConfig holds connection and download settings with defaults.
 */
using System;
using System.Collections.Generic;

using Melsator.Finance;
using Melsator.Finance.Common;
using Melsator.Finance.DataProvider;

namespace BrareNex.DataFeed
{
    #region WatchedTicker
    public class IBWatchedTicker : WatchedTicker
    {
        /// <summary>
        /// Open, high, low, close and volume of the minute being built. FlushTicks copies them,
        /// stamped with IBLastMinute, but never resets them, so whoever fills them must do so
        /// before each flush.
        /// </summary>
        public double IBLMVolume, IBLMClose, IBLMOpen, IBLMHigh, IBLMLow;
        /// <summary>
        /// Session-filtered bars. Index i in all six lists describes the same bar, and dates are
        /// OLE Automation doubles in days. Every add or remove must touch all six lists, or the
        /// indices drift apart.
        /// </summary>
        public List<double> mDateMT = new List<double>(),
                            mOpenMT = new List<double>(),
                            mCloseMT = new List<double>(),
                            mHighMT = new List<double>(),
                            mLowMT = new List<double>(),
                            mVolumeMT = new List<double>();
        /// <summary>
        /// Unfiltered bars. AddChart and UpdateSessions rebuild chart series only from these, so
        /// trimming them also shortens what a newly added or re-sessioned chart can show.
        /// </summary>
        public List<double>
            mDateMTF = new List<double>(),
            mOpenMTF = new List<double>(),
            mCloseMTF = new List<double>(),
            mHighMTF = new List<double>(),
            mLowMTF = new List<double>(),
            mVolumeMTF = new List<double>();
        /// <summary>
        /// Minute that the IBLM fields describe; it is MinValue until set. HolesDetect also
        /// measures the live time against it.
        /// </summary>
        public DateTime IBLastMinute = DateTime.MinValue;
        public bool bNeedRebind;
        /// <summary>
        /// Latest live time as an OA date. The hole checks read it, but nothing in this class
        /// writes it.
        /// </summary>
        public double dLastLiveTimestamp;
        /// <summary>
        /// OA date of the last recorded hole; it starts at 0. The trailing checks need the live
        /// time to be more than two minutes past it, and HolesNeedFix's gap loop holds gaps back
        /// while the live time is within one and a half minutes of it.
        /// </summary>
        private double dLastHoleDetectionTime;
        public IBWatchedTicker(BrareNex.Collections.ITickerWrapper t)
            : base(t) 
        {
        }
        #region WatchedTicker interface
        /// <summary>
        /// Builds the chart's series from the unfiltered bars so a chart added late sees the full
        /// history that falls in its sessions. Runs under oMonitor, and an existing chart
        /// with the same GUID is replaced.
        /// </summary>
        public override void AddChart(string GUID, List<Session> sessions)
        {
            lock(oMonitor)
            {
                ChartWTIB newChart = new ChartWTIB(GUID, sessions);
                for(int i = 0; i < mDateMTF.Count; ++i)
                {
                    // Example: with chart sessions of 9:30 to 16:00, an 8:00 bar in the F lists is
                    // skipped, and the chart starts at its first in-session bar.
                    if(newChart.IsInSessions(DateTime.FromOADate(mDateMTF[i])))
                    {
                        newChart.mDateMT.Add(mDateMTF[i]);
                        newChart.mOpenMT.Add(mOpenMTF[i]);
                        newChart.mCloseMT.Add(mCloseMTF[i]);
                        newChart.mHighMT.Add(mHighMTF[i]);
                        newChart.mLowMT.Add(mLowMTF[i]);
                        newChart.mVolumeMT.Add(mVolumeMTF[i]);
                    }
                }
                charts[GUID] = newChart;
            }
        }
        /// <summary>
        /// Appends the current minute as one bar to the F lists, to the filtered lists if
        /// IBLastMinute is in the ticker's sessions, and to each chart whose own sessions contain
        /// it. Nothing checks for a repeat, so flushing twice without advancing IBLastMinute adds a
        /// duplicate bar.
        /// </summary>
        public override void FlushTicks()
        {
            lock(oMonitor)
            {
                mDateMTF.Add(IBLastMinute.ToOADate());
                mOpenMTF.Add(IBLMOpen);
                mCloseMTF.Add(IBLMClose);
                mHighMTF.Add(IBLMHigh);
                mLowMTF.Add(IBLMLow);
                mVolumeMTF.Add(IBLMVolume);
                if(IsInSessions(IBLastMinute))
                {
                    mDateMT.Add(IBLastMinute.ToOADate());
                    mOpenMT.Add(IBLMOpen);
                    mCloseMT.Add(IBLMClose);
                    mHighMT.Add(IBLMHigh);
                    mLowMT.Add(IBLMLow);
                    mVolumeMT.Add(IBLMVolume);
                }
                foreach(ChartWTIB cht in charts.Values)
                {
                    if(cht.IsInSessions(IBLastMinute))
                    {
                        cht.mDateMT.Add(IBLastMinute.ToOADate());
                        cht.mOpenMT.Add(IBLMOpen);
                        cht.mCloseMT.Add(IBLMClose);
                        cht.mHighMT.Add(IBLMHigh);
                        cht.mLowMT.Add(IBLMLow);
                        cht.mVolumeMT.Add(IBLMVolume);
                    }
                }
            }
        }
        /// <summary>
        /// While the stored state is Unknown, IsMSync answers: Unsync once filtered bars exist,
        /// Unknown before that. After that, the answer is Sync only if less than SyncPeriod (in
        /// days, as OA dates are) has passed since dtLastSync. Only non-Sync answers are stored, so
        /// every later read recomputes from dtLastSync, and a fresh CutOffTicks can turn Unsync
        /// back into Sync.
        /// </summary>
        public override HRTSync MinutesSynchronized
        {
            get 
            {
                HRTSync eResult = HRTSync.Unknown;
                if(m_bM_H_RT_Sync == HRTSync.Unknown)
                {
                    eResult = IsMSync;
                }
                else
                {
                    eResult = DateTime.Now.ToOADate() - dtLastSync.ToOADate() < SyncPeriod ? HRTSync.Sync : HRTSync.Unsync;
                }
                if(eResult != HRTSync.Sync)
                {
                    m_bM_H_RT_Sync = eResult;
                }
                return eResult; 
            }
            set
            {
                m_bM_H_RT_Sync = value;
            }
        }
        /// <summary>
        /// Replaces a chart's sessions and refills its lists from the F set. A GUID with no chart,
        /// or any other exception, ends in the empty catch; a failure after the Clear calls leaves
        /// that chart partly filled.
        /// </summary>
        public override void UpdateSessions(string guid, List<Session> sessions)
        {
            lock(oMonitor)
            {
               try
                {
                    ChartWTIB c = (ChartWTIB)charts[guid];
                    c.Sessions = sessions;
                    c.mDateMT.Clear();
                    c.mOpenMT.Clear();
                    c.mCloseMT.Clear();
                    c.mHighMT.Clear();
                    c.mLowMT.Clear();
                    c.mVolumeMT.Clear();
                    for (int i = 0; i < mDateMTF.Count; ++i)
                    {
                        if (c.IsInSessions(DateTime.FromOADate(mDateMTF[i])))
                        {
                            c.mDateMT.Add(mDateMTF[i]);
                            c.mOpenMT.Add(mOpenMTF[i]);
                            c.mCloseMT.Add(mCloseMTF[i]);
                            c.mHighMT.Add(mHighMTF[i]);
                            c.mLowMT.Add(mLowMTF[i]);
                            c.mVolumeMT.Add(mVolumeMTF[i]);
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returns the stored state when one is set; otherwise Unsync once any filtered bar exists,
        /// else Unknown.
        /// </summary>
        protected override HRTSync IsMSync
        {
            get
            {
                if (m_bM_H_RT_Sync != HRTSync.Unknown)
                    return m_bM_H_RT_Sync;
                if ((mDateMT.Count > 0)
                       )
                    return HRTSync.Unsync;
                return HRTSync.Unknown;
            }
        }
        /// <summary>
        /// Only reports and records nothing about a found hole. It walks adjacent filtered bars
        /// from iLastGoodIndex and returns true at the first gap over OneAndHalfMinute where either
        /// bar is in session, leaving the index on that gap, so the next call reports it again.
        /// Out-of-session gaps are stepped past.
        /// </summary>
        public override bool HolesDetect()
        {
            int i = mDateMT.Count;
            // Example: bars at 10:00, 10:01 and 10:05 with iLastGoodIndex 0. Pair 0-1 is one
            // minute apart, so the index becomes 1. Pair 1-2 is four minutes apart and in session,
            // so the method returns true with the index still at 1.
            while (i - iLastGoodIndex > 1)
            {
                if (iLastGoodIndex < 0)
                {
                    iLastGoodIndex = 0;
                    continue;
                }
                if(mDateMT[iLastGoodIndex+1] - mDateMT[iLastGoodIndex] > Utils.OneAndHalfMinute)
                {
                    if (IsInSessions(DateTime.FromOADate(mDateMT[iLastGoodIndex + 1]))
                        || IsInSessions(DateTime.FromOADate(mDateMT[iLastGoodIndex])))
                        return true;
                }
                ++iLastGoodIndex;
            }
            // Trailing gap: the live time has run more than two minutes past the last built minute
            // and past the last recorded hole, and one of those two times is in session.
            if (i > 0
                && dLastLiveTimestamp - IBLastMinute.ToOADate() > Utils.TwoMinutes
                && dLastLiveTimestamp - dLastHoleDetectionTime > Utils.TwoMinutes)
            {
                if (IsInSessions(DateTime.FromOADate(dLastLiveTimestamp))
                    || IsInSessions(DateTime.FromOADate(dLastHoleDetectionTime)))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Same scan as HolesDetect, but it records what it finds. An in-session gap stamps
        /// dLastHoleDetectionTime with the live time and jumps iLastGoodIndex to the last pair. An
        /// out-of-session gap stamps the later bar's date and moves on. The trailing check compares
        /// against the last filtered bar instead of IBLastMinute.
        /// </summary>
        public override bool HolesNeedFix()
        {
            int i = mDateMT.Count;
            while (i - iLastGoodIndex > 1)
            {
                if (iLastGoodIndex < 0)
                {
                    iLastGoodIndex = 0;
                    continue;
                }
                if (mDateMT[iLastGoodIndex + 1] - mDateMT[iLastGoodIndex] > Utils.OneAndHalfMinute)
                {
                    // While the last recorded hole is this recent, the gap is held back and
                    // iLastGoodIndex stays on it; the loop breaks, but the trailing check below
                    // still runs.
                    if (dLastLiveTimestamp - dLastHoleDetectionTime <= Utils.OneAndHalfMinute)
                        break;
                    if(IsInSessions(DateTime.FromOADate(mDateMT[iLastGoodIndex + 1])) || IsInSessions(DateTime.FromOADate(mDateMT[iLastGoodIndex])))
                    {
                        dLastHoleDetectionTime = dLastLiveTimestamp;
                        // i - 2 makes the next scan start at the newest pair: with 10 bars it
                        // resumes at index 8, comparing bars 8 and 9.
                        iLastGoodIndex = i - 2;
                        return true;
                    }
                    dLastHoleDetectionTime = mDateMT[iLastGoodIndex+1];
                }
                ++iLastGoodIndex;
            }
            if (i > 0)
            {
                if(dLastLiveTimestamp - mDateMT[i-1] > Utils.TwoMinutes)
                {
                    if (dLastLiveTimestamp - dLastHoleDetectionTime > Utils.TwoMinutes)
                    {
                        if (IsInSessions(DateTime.FromOADate(dLastLiveTimestamp))
                            || IsInSessions(DateTime.FromOADate(dLastHoleDetectionTime)))
                        {
                            dLastHoleDetectionTime = dLastLiveTimestamp;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Marks the current live time as the last hole, so HolesNeedFix and the trailing checks
        /// stay quiet until the live time moves past the thresholds again.
        /// </summary>
        public override void ResetHolesDetector()
        {
            dLastHoleDetectionTime = dLastLiveTimestamp;
        }
        /// <summary>
        /// Drops every bar dated at or before date, within OneMilisecond, from each chart, the F
        /// lists and the filtered lists. Each list is scanned from its end for the newest bar to
        /// drop, then cut with one RemoveRange from the front, which assumes dates rise along the
        /// list. dtLastSync is stamped afterwards.
        /// </summary>
        public override void CutOffTicks(double date, string guid)
        {
            lock(oMonitor)
            {
                List<ChartWTIB> resetList = new List<ChartWTIB>();
                foreach(ChartWTIB Chart in charts.Values)
                    for(int i = Chart.mDateMT.Count - 1; i >= 0; --i)
                        if(Chart.mDateMT[i] < date + Utils.OneMilisecond)
                        {
                            ChartWTIB newChart = new ChartWTIB(Chart.GUID, Chart.Sessions);
                            newChart.mDateMT.AddRange(Chart.mDateMT.GetRange(i + 1, Chart.mDateMT.Count - i - 1));
                            newChart.mOpenMT.AddRange(Chart.mOpenMT.GetRange(i + 1, Chart.mOpenMT.Count - i - 1));
                            newChart.mCloseMT.AddRange(Chart.mCloseMT.GetRange(i + 1, Chart.mCloseMT.Count - i - 1));
                            newChart.mHighMT.AddRange(Chart.mHighMT.GetRange(i + 1, Chart.mHighMT.Count - i - 1));
                            newChart.mLowMT.AddRange(Chart.mLowMT.GetRange(i + 1, Chart.mLowMT.Count - i - 1));
                            newChart.mVolumeMT.AddRange(Chart.mVolumeMT.GetRange(i + 1, Chart.mVolumeMT.Count - i - 1));
                            resetList.Add(newChart);
                            break;
                        }
                // Rebuilt charts are gathered first and swapped in only after the loop, so the
                // collection is not written while it is being enumerated.
                foreach(ChartWTIB Chart in resetList)
                    charts[Chart.GUID] = Chart;
                for (int i = mDateMTF.Count - 1; i >= 0; --i)
                    if (mDateMTF[i] < date + Utils.OneMilisecond)
                    {
                        mDateMTF.RemoveRange(0, i + 1);
                        mOpenMTF.RemoveRange(0, i + 1);
                        mCloseMTF.RemoveRange(0, i + 1);
                        mHighMTF.RemoveRange(0, i + 1);
                        mLowMTF.RemoveRange(0, i + 1);
                        mVolumeMTF.RemoveRange(0, i + 1);
                        break;
                    }
                for (int i = mDateMT.Count - 1; i >= 0; --i)
                    if (mDateMT[i] < date + Utils.OneMilisecond)
                    {
                        mDateMT.RemoveRange(0, i + 1);
                        mOpenMT.RemoveRange(0, i + 1);
                        mCloseMT.RemoveRange(0, i + 1);
                        mHighMT.RemoveRange(0, i + 1);
                        mLowMT.RemoveRange(0, i + 1);
                        mVolumeMT.RemoveRange(0, i + 1);
                        break;
                    }
                // Once the sync state is known, this stamp makes MinutesSynchronized read Sync for
                // the next SyncPeriod.
                dtLastSync = DateTime.Now;
                GC.Collect();
            }
        }
        #endregion
        #region ChartWT
        /// <summary>
        /// A chart's own copy of the bars: six parallel lists like the ticker's, filtered by this
        /// chart's Sessions rather than the ticker's.
        /// </summary>
        public class ChartWTIB : ChartWT
        {
            public List<double> mDateMT = new List<double>(),
                                mOpenMT = new List<double>(),
                                mCloseMT = new List<double>(),
                                mHighMT = new List<double>(),
                                mLowMT = new List<double>(),
                                mVolumeMT = new List<double>();
            public ChartWTIB(string sGUID, List<Session> sessions) : base(sGUID, sessions) {}  
        }
        #endregion
    }
    #endregion
    #region Structures
    #region IQFeedTick
    /// <summary>
    /// One trade: symbol, time, price and volume, set by the constructor and held in public fields
    /// that stay writable.
    /// </summary>
    public class IQFeedTick
    {
        public string Ticker;
        public DateTime DT;
        public double Price;
        public int Volume;
        public IQFeedTick(string ticker, DateTime dt, double price, int volume)
        {
            Ticker = ticker;
            DT = dt;
            Price = price;
            Volume = volume;
        }
    }
    #endregion
    #endregion
    public class IConfig
    {
        protected uint iDADDays = 3000;
        protected uint iDADMinutes = 30;
        protected uint iDADTicks = 5;
        protected bool bDownloadAllDays = false;
        /// <summary>
        /// Strings start empty rather than null, so readers need no null check unless a setter
        /// stores null.
        /// </summary>
        protected string sUserName = "", sUserPassword = "", sAppGenId="", sRemoteHost = "127.0.0.1", sAppDataFolder = "";
        protected bool bRemoteHost = false;
        protected int iRemotePort = 7496;
        public bool DownloadAllDays
        {
            get {return bDownloadAllDays;}
            set {bDownloadAllDays = value;}
        }
        public uint DADDays
        {
            get {return iDADDays;}
            set {iDADDays = value;}
        }
        public uint DADMinutes
        {
            get {return iDADMinutes;}
            set {iDADMinutes = value;}
        }
        public uint DADTicks
        {
            get {return iDADTicks;}
            set {iDADTicks = value;}
        }
        public string UserName
        {
            get {return sUserName;}
            set {sUserName = value;}
        }
        public string UserPassword
        {
            get {return sUserPassword;}
            set {sUserPassword = value;}
        }
        public string AppGenId
        {
            get {return sAppGenId;}
            set {sAppGenId = value;}
        }
        public string AppDataFolder
        {
            get { return sAppDataFolder; }
            set { sAppDataFolder = value; }
        }
        public string RemoteHost
        {
            get { return sRemoteHost; }
            set { sRemoteHost = value; }
        }
        public int RemotePort
        {
            get { return iRemotePort; }
            set { iRemotePort = value; }
        }
        public bool UseRemoteHost
        {
            get { return bRemoteHost; }
            set { bRemoteHost = value; }
        }
    }
}
