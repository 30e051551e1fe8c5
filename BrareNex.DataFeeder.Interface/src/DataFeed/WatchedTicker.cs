using System;
using System.Collections.Generic;

using Melsator.Finance.Common;
using BrareNex.Collections;

namespace BrareNex.DataFeed
{
    #region WatchedTicker
    /// <summary>
    /// A feed's live state for one symbol (IDataFeed.WatchList): today's bar, the live ticks and
    /// one ChartWT per chart GUID holding the ticks that fall in that chart's sessions. A feed
    /// appends new ticks to t*RT and moves them with FlushTicks into m*RT (those in the ticker's
    /// sessions) and into each chart. Readers lock the WatchedTicker itself, which is also
    /// oMonitor.
    /// </summary>
    public class WatchedTicker
    {
        /// <summary>
        /// State of the live minutes or ticks against the stored history. Unsync asks the host
        /// for a sync task.
        /// </summary>
        public enum HRTSync { Unknown = 0, Sync, Unsync, FirstSynced, NA = Unknown, UnSync = Unsync };

        #region ChartWT
        /// <summary>
        /// One chart watching the ticker, with the sessions that chart uses.
        /// </summary>
        public class ChartWT
        {
            private string sGUID;
            private List<Session> lSessions;
            public ChartWT(string guid, List<Session> sessions)
            {
                sGUID = guid;
                lSessions = sessions;
            }
            public string GUID
            {
                get { return sGUID; }
            }
            public List<Session> Sessions
            {
                get { return lSessions; }
                set { lSessions = value; }
            }
            public bool IsInSessions(DateTime dt)
            {
                return Aux.IsInSessions(dt, lSessions);
            }
        }
        /// <summary>
        /// Live ticks of one chart (date, price, volume), filtered by the chart's sessions.
        /// </summary>
        public class ChartWTIQ : ChartWT
        {
            public List<double> mDateRT = new List<double>(),
                                mPriceRT = new List<double>(),
                                mVolumeRT = new List<double>();
            public ChartWTIQ(string sGUID, List<Session> sessions) : base(sGUID, sessions) {}
        }
        #endregion

        /// <summary>
        /// Ticks not yet flushed (t*RT) and flushed ticks in the ticker's sessions (m*RT); the
        /// three lists of each set are parallel.
        /// </summary>
        public List<double> tDateRT = new List<double>(),
                            tPriceRT = new List<double>(),
                            tVolumeRT = new List<double>();
        public List<double> mDateRT = new List<double>(),
                            mPriceRT = new List<double>(),
                            mVolumeRT = new List<double>();
        /// <summary>
        /// Today's bar; Today is its OA date, NaN while there is none.
        /// </summary>
        public double Open = double.NaN, Higth = double.NaN, Low = double.NaN, Close = double.NaN, Volume = double.NaN, Today = double.NaN;
        public bool IsInitialized, TodaysHistInitialized;
        public string TickerName;
        public HRTSync TicksSynchronized = HRTSync.Unknown;

        protected Dictionary<string, ChartWT> charts = new Dictionary<string, ChartWT>();
        protected object oMonitor;
        protected DateTime dtLastSync = DateTime.MinValue;
        /// <summary>
        /// How long (in OA days) live minutes count as synchronized after the last cut-off.
        /// </summary>
        protected double SyncPeriod = 5 * Utils.OneMinute;
        protected int iLastGoodIndex;
        protected HRTSync m_bM_H_RT_Sync = HRTSync.Unknown;
        private ITickerWrapper ticker;

        public WatchedTicker(ITickerWrapper t)
        {
            ticker = t;
            TickerName = t.TickerNameTag;
            // The host locks the WatchedTicker while it reads the lists, so the feed's lock is
            // the same object.
            oMonitor = this;
        }

        public ChartWT this[string guid]
        {
            get { return charts[guid]; }
        }

        protected bool IsInSessions(DateTime dt)
        {
            return Aux.IsInSessions(dt, ticker.Sessions);
        }

        /// <summary>
        /// Adds (or replaces) a chart and gives it the flushed ticks that fall in its sessions.
        /// </summary>
        public virtual void AddChart(string GUID, List<Session> sessions)
        {
            lock (oMonitor)
            {
                ChartWTIQ c = new ChartWTIQ(GUID, sessions);
                Fill(c);
                charts[GUID] = c;
            }
        }

        public virtual void UpdateSessions(string guid, List<Session> sessions)
        {
            lock (oMonitor)
            {
                ChartWT c;
                if (!charts.TryGetValue(guid, out c) || !(c is ChartWTIQ))
                    return;
                c.Sessions = sessions;
                Fill((ChartWTIQ)c);
            }
        }

        private void Fill(ChartWTIQ c)
        {
            c.mDateRT.Clear();
            c.mPriceRT.Clear();
            c.mVolumeRT.Clear();
            for (int i = 0; i < mDateRT.Count; ++i)
            {
                if (c.IsInSessions(DateTime.FromOADate(mDateRT[i])))
                {
                    c.mDateRT.Add(mDateRT[i]);
                    c.mPriceRT.Add(mPriceRT[i]);
                    c.mVolumeRT.Add(mVolumeRT[i]);
                }
            }
        }

        /// <summary>
        /// Moves the pending ticks into m*RT when they are in the ticker's sessions and into each
        /// chart whose sessions contain them.
        /// </summary>
        public virtual void FlushTicks()
        {
            lock (oMonitor)
            {
                for (int i = 0; i < tDateRT.Count; ++i)
                {
                    DateTime dt = DateTime.FromOADate(tDateRT[i]);
                    if (IsInSessions(dt))
                    {
                        mDateRT.Add(tDateRT[i]);
                        mPriceRT.Add(tPriceRT[i]);
                        mVolumeRT.Add(tVolumeRT[i]);
                    }
                    foreach (ChartWT c in charts.Values)
                    {
                        ChartWTIQ cht = c as ChartWTIQ;
                        if (cht != null && cht.IsInSessions(dt))
                        {
                            cht.mDateRT.Add(tDateRT[i]);
                            cht.mPriceRT.Add(tPriceRT[i]);
                            cht.mVolumeRT.Add(tVolumeRT[i]);
                        }
                    }
                }
                tDateRT.Clear();
                tPriceRT.Clear();
                tVolumeRT.Clear();
            }
        }

        public virtual HRTSync MinutesSynchronized
        {
            get { return IsMSync; }
            set { m_bM_H_RT_Sync = value; }
        }

        protected virtual HRTSync IsMSync
        {
            get { return m_bM_H_RT_Sync; }
        }

        /// <summary>
        /// Plain live ticks carry no minute series to look for holes in.
        /// </summary>
        public virtual bool HolesDetect()
        {
            return false;
        }

        public virtual bool HolesNeedFix()
        {
            return false;
        }

        public virtual void ResetHolesDetector()
        {
        }

        /// <summary>
        /// Drops the live ticks at or before date (now stored in the history file) from every
        /// list and chart.
        /// </summary>
        public virtual void CutOffTicks(double date, string guid)
        {
            lock (oMonitor)
            {
                double limit = date + Utils.OneMilisecond;
                Cut(limit, mDateRT, mPriceRT, mVolumeRT);
                Cut(limit, tDateRT, tPriceRT, tVolumeRT);
                foreach (ChartWT c in charts.Values)
                {
                    ChartWTIQ cht = c as ChartWTIQ;
                    if (cht != null)
                        Cut(limit, cht.mDateRT, cht.mPriceRT, cht.mVolumeRT);
                }
                dtLastSync = DateTime.Now;
            }
        }

        private static void Cut(double limit, List<double> date, List<double> price, List<double> volume)
        {
            int n = 0;
            while (n < date.Count && date[n] < limit)
                ++n;
            date.RemoveRange(0, n);
            price.RemoveRange(0, n);
            volume.RemoveRange(0, n);
        }
    }
    #endregion
}
