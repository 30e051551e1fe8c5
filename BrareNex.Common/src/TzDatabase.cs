using System;

namespace BrareNex.Common
{
    /// <summary>
    /// Month of a tz "Zone" until-date or of a tz "Rule" change.
    /// </summary>
    public enum Month
    {
        January = 1, February, March, April, May, June, July, August, September, October, November, December
    }

    /// <summary>
    /// The rows of the tz database as the InitializeZones* builders of TzTimeZone write them.
    /// </summary>
    public static class TzDatabase
    {
        /// <summary>
        /// Clock a change time is read on: local wall time (tz suffix none), local standard time
        /// ("s") or universal time ("u").
        /// </summary>
        public enum TimeModifier
        {
            LocalWallTime,
            LocalStandardTime,
            UniversalTime
        }

        /// <summary>
        /// One tz "Zone" line: standard offset, rule set ("-" for none), abbreviation format
        /// ("C%sT" or "std/dst") and the moment the line stops applying. The zone name and comment
        /// in the rows are for readers only.
        /// </summary>
        public class TzZone
        {
            public readonly TimeSpan UtcOffset;
            public readonly string RuleName;
            public readonly string Format;
            public readonly int UntilYear;
            public readonly Month UntilMonth;
            public readonly int UntilDay;
            public readonly DayOfWeek? UntilDayOfWeek;
            public readonly TimeSpan UntilTime;
            public readonly TimeModifier UntilTimeModifier;

            public TzZone(string zoneName, TimeSpan utcOffset, string ruleName, string format, int untilYear, Month untilMonth, int untilDay, DayOfWeek? untilDayOfWeek, TimeSpan untilTime, TimeModifier untilTimeModifier, string comment)
            {
                UtcOffset = utcOffset;
                RuleName = ruleName;
                Format = format;
                UntilYear = untilYear;
                UntilMonth = untilMonth;
                UntilDay = untilDay;
                UntilDayOfWeek = untilDayOfWeek;
                UntilTime = untilTime;
                UntilTimeModifier = untilTimeModifier;
            }
        }

        /// <summary>
        /// One tz "Rule" line: in the years FromYear..ToYear (inclusive) the save becomes Save at
        /// the given day and time. A day with no weekday is a fixed date, -1 with a weekday the last
        /// such weekday of the month, n with a weekday the first such weekday on or after day n.
        /// </summary>
        public class TzRule
        {
            public readonly string Name;
            public readonly int FromYear;
            public readonly int ToYear;
            public readonly Month InMonth;
            public readonly int OnDay;
            public readonly DayOfWeek? OnDayOfWeek;
            public readonly TimeSpan AtTime;
            public readonly TimeModifier AtTimeModifier;
            public readonly TimeSpan Save;
            public readonly string Letters;

            public TzRule(string name, int fromYear, int toYear, Month inMonth, int onDay, DayOfWeek? onDayOfWeek, TimeSpan atTime, TimeModifier atTimeModifier, TimeSpan save, string letters, string comment)
            {
                Name = name;
                FromYear = fromYear;
                ToYear = toYear;
                InMonth = inMonth;
                OnDay = onDay;
                OnDayOfWeek = onDayOfWeek;
                AtTime = atTime;
                AtTimeModifier = atTimeModifier;
                Save = save;
                Letters = letters;
            }

            /// <summary>
            /// Local date of this rule's change in the given year, as ticks.
            /// </summary>
            internal long Day(int year)
            {
                return TzDatabase.Day(year, InMonth, OnDay, OnDayOfWeek);
            }
        }

        internal static long Day(int year, Month month, int day, DayOfWeek? dayOfWeek)
        {
            if (dayOfWeek == null)
                return new DateTime(year, (int) month, 1).AddDays(day - 1).Ticks;

            DateTime d;
            if (day < 0)
            {
                d = new DateTime(year, (int) month, DateTime.DaysInMonth(year, (int) month));
                while (d.DayOfWeek != dayOfWeek)
                    d = d.AddDays(-1);
            }
            else
            {
                d = new DateTime(year, (int) month, 1).AddDays(day - 1);
                while (d.DayOfWeek != dayOfWeek)
                    d = d.AddDays(1);
            }
            return d.Ticks;
        }
    }
}
