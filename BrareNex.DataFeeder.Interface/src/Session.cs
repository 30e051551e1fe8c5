using System;

namespace BrareNex
{
    /// <summary>
    /// A trading session of one day: only the time of day of StartTime and EndTime counts. A start
    /// later than the end wraps past midnight (see Aux.IsInSessions).
    /// </summary>
    public class Session
    {
        private DateTime dtStart;
        private DateTime dtEnd;

        public Session(DateTime start, DateTime end)
        {
            dtStart = start;
            dtEnd = end;
        }

        public DateTime StartTime
        {
            get { return dtStart; }
            set { dtStart = value; }
        }

        public DateTime EndTime
        {
            get { return dtEnd; }
            set { dtEnd = value; }
        }

        /// <summary>
        /// Same start and end time of day; the dates may differ, as sessions read back from XML
        /// get the date of the day they are loaded.
        /// </summary>
        public bool Compare(Session s)
        {
            return s != null && dtStart.TimeOfDay == s.dtStart.TimeOfDay && dtEnd.TimeOfDay == s.dtEnd.TimeOfDay;
        }

        /// <summary>
        /// Both times of day, e.g. "09:30:00-16:00:00"; callers join these into cache keys.
        /// </summary>
        public override string ToString()
        {
            return dtStart.TimeOfDay.ToString() + "-" + dtEnd.TimeOfDay.ToString();
        }
    }
}
