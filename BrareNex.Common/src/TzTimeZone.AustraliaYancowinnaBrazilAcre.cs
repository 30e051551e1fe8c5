/*
 * Two private builders of the partial TzTimeZone class each assemble the tz history for one zone
 * id and wrap it in a new TzZoneInfo. Each builder writes its Zone rows as TzDatabase.TzZone
 * values in date order and copies them into a list. It does the same for its TzRule rows, then
 * passes the id, both lists and false to the TzZoneInfo constructor. No state is shared between
 * the builders or kept after they return, so every call makes fresh arrays, lists and a new
 * TzZoneInfo. Offsets, change times and saves are TimeSpan values given in ticks, where
 * 36000000000 ticks is one hour.
 */
using System;
using System.Collections.Generic;

namespace BrareNex.Common
{
    /// <summary>
    /// TzTimeZone container
    /// </summary>
    public partial class TzTimeZone : TimeZone
    {
        /// <summary>
        /// Builds the Australia/Yancowinna history from rows that all carry the name
        /// Australia/Broken_Hill. TzZone's constructor drops that name, and TzRule's drops its
        /// comment, so only the id passed to TzZoneInfo tells the result which zone it is. The
        /// history starts with a row in format LMT and no rule set, and ends on rule set AS with no
        /// reachable end date.
        /// </summary>
        private static TzZoneInfo InitializeZonesAustraliaYancowinna()
        {
            // The rows' own names never reach the result, so this string is the only name the
            // returned TzZoneInfo receives.
            var id = "Australia/Yancowinna";
            // Rows run oldest first, and each stops applying at midnight local wall time on its
            // until date, where the next row begins. Offsets decode as follows: 339480000000 ticks
            // is 9:25:48, 360000000000 is 10:00, 324000000000 is 9:00 and 342000000000 is 9:30.
            // The rule set moves from none to Aus, then to AN from 1971-01-01, then to AS from
            // 2000-01-01. The last row's UntilYear of Int32.MaxValue lies beyond any year DateTime
            // accepts, so that row's end is never reached.
            var zones = new TzDatabase.TzZone[]
            {
                new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(339480000000), "-", "LMT", 1895, Month.February, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(360000000000), "-", "EST", 1896, Month.August, 23, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(324000000000), "-", "CST", 1899, Month.May, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(342000000000), "Aus", "CST", 1971, Month.January, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(342000000000), "AN", "CST", 2000, Month.January, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(342000000000), "AS", "CST", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null)
            };

            // Copies the array into a new List, which is the form the TzZoneInfo constructor is
            // given here.
            var zoneList = new List<TzDatabase.TzZone>(zones);

            // Holds the rows of all three sets the zone rows name, Aus, AN and AS, ordered by
            // FromYear with AN and AS rows interleaved. In each row, a Save of 36000000000 ticks
            // (one hour) starts saved time and TimeSpan.Zero ends it. Aus rows read wall time, for
            // example 600000000 ticks (0:01) on 1917-01-01. Every AN and AS row changes at
            // 72000000000 ticks (2:00) on the standard clock, so in a 9:30 zone the change happens
            // at 2:00 standard time even while the saved hour is on.
            var rules = new TzDatabase.TzRule[]
            {
                new TzDatabase.TzRule("Aus", 1917, 1917, Month.January, 1, null, new TimeSpan(600000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("Aus", 1917, 1917, Month.March, 25, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Aus", 1942, 1942, Month.January, 1, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("Aus", 1942, 1942, Month.March, 29, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Aus", 1942, 1942, Month.September, 27, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("Aus", 1943, 1944, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Aus", 1943, 1943, Month.October, 3, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AN", 1971, 1985, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AS", 1971, 1985, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AS", 1972, 1972, Month.February, 27, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 1972, 1972, Month.February, 27, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 1973, 1981, Month.March, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1973, 1985, Month.March, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 1982, 1982, Month.April, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 1983, 1985, Month.March, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1986, 1989, Month.March, 15, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 1986, 1989, Month.March, 15, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 1986, 1986, Month.October, 19, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AS", 1986, 1986, Month.October, 19, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AS", 1987, 2007, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AN", 1987, 1999, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AN", 1990, 1995, Month.March, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1990, 1990, Month.March, 18, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1991, 1991, Month.March, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1992, 1992, Month.March, 18, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1993, 1993, Month.March, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1994, 1994, Month.March, 18, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 1995, 2005, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 1996, 2005, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 2000, 2000, Month.August, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AN", 2001, 2007, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AN", 2006, 2006, Month.April, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 2006, 2006, Month.April, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 2007, 2007, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 2007, 2007, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 2008, Int32.MaxValue, Month.April, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AS", 2008, Int32.MaxValue, Month.April, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("AN", 2008, Int32.MaxValue, Month.October, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null),
                new TzDatabase.TzRule("AS", 2008, Int32.MaxValue, Month.October, 1, DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null)
            };

            // Worked example of how TzRule.Day places a weekday row. For AN in 2008 with April,
            // day 1 and Sunday, the search starts on Tuesday April 1 and steps forward to Sunday
            // April 6. For October with day -1 in 1971, the search starts on October 31, which is
            // already a Sunday, so that date is returned unchanged.
            var ruleList = new List<TzDatabase.TzRule>(rules);

            // Rules from different sets share one list and are told apart only by Name. That name
            // must therefore match a zone row's RuleName exactly, while a row whose RuleName is
            // "-" names no set.
            return new TzZoneInfo(id, zoneList, ruleList, false);
        }
        /// <summary>
        /// Builds Brazil/Acre from rows named America/Rio_Branco, using the same steps and the same
        /// dropped-name behaviour as the Yancowinna builder. The offset begins at -162720000000
        /// ticks, which is 4:31:12 behind UTC. It then stays at -5:00 with rule set Brazil until
        /// 1988-09-12, at -5:00 with no rules until 2008-06-24, and finally at -4:00 with no rules
        /// and no reachable end. After 1988-09-12 no zone row names Brazil, although the rule list
        /// still carries Brazil rows up to Int32.MaxValue.
        /// </summary>
        private static TzZoneInfo InitializeZonesBrazilAcre()
        {
            // As in the Yancowinna builder, this id alone names the result, not the row names
            // below.
            var id = "Brazil/Acre";
            // The Brazil-ruled row uses the format "AC%sT". In the tz convention its %s takes the
            // Letters of the rule in force: "S" while an hour is saved, and nothing for "-" rows.
            // The other three rows carry fixed abbreviations and name no rule set. The
            // -180000000000 and -144000000000 offsets are -5:00 and -4:00. Every until time is
            // TimeSpan.Zero on the wall clock, so each row ends at local midnight.
            var zones = new TzDatabase.TzZone[]
            {
                new TzDatabase.TzZone("America/Rio_Branco", new TimeSpan(-162720000000), "-", "LMT", 1914, Month.January, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("America/Rio_Branco", new TimeSpan(-180000000000), "Brazil", "AC%sT", 1988, Month.September, 12, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("America/Rio_Branco", new TimeSpan(-180000000000), "-", "ACT", 2008, Month.June, 24, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
                new TzDatabase.TzZone("America/Rio_Branco", new TimeSpan(-144000000000), "-", "AMT", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null)
            };

            // Copies the zone array into a new List, just as the Yancowinna builder does.
            var zoneList = new List<TzDatabase.TzZone>(zones);

            // Each Brazil row either saves one hour with letters "S" or returns to zero with "-".
            // Most rows are fixed dates with no weekday, read at midnight wall time. Two rows
            // differ: the 1931 row changes at 396000000000 ticks (11:00), and the 1950-04-16 row
            // at 36000000000 (1:00). Rows with a weekday take the first Sunday on or after their
            // day. In 2008, October 8 is a Wednesday, so Day moves forward to Sunday October 12.
            // February 15 of 2008 is a Friday, so the end of saved time falls on Sunday February
            // 17.
            var rules = new TzDatabase.TzRule[]
            {
                new TzDatabase.TzRule("Brazil", 1931, 1931, Month.October, 3, null, new TimeSpan(396000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1932, 1933, Month.April, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1932, 1932, Month.October, 3, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1949, 1952, Month.December, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1950, 1950, Month.April, 16, null, new TimeSpan(36000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1951, 1952, Month.April, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1953, 1953, Month.March, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1963, 1963, Month.December, 9, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1964, 1964, Month.March, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1965, 1965, Month.January, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1965, 1965, Month.March, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1965, 1965, Month.December, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1966, 1968, Month.March, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1966, 1967, Month.November, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1985, 1985, Month.November, 2, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1986, 1986, Month.March, 15, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1986, 1986, Month.October, 25, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1987, 1987, Month.February, 14, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1987, 1987, Month.October, 25, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1988, 1988, Month.February, 7, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1988, 1988, Month.October, 16, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1989, 1989, Month.January, 29, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1989, 1989, Month.October, 15, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1990, 1990, Month.February, 11, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1990, 1990, Month.October, 21, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1991, 1991, Month.February, 17, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1991, 1991, Month.October, 20, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1992, 1992, Month.February, 9, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1992, 1992, Month.October, 25, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1993, 1993, Month.January, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1993, 1995, Month.October, 11, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1994, 1995, Month.February, 15, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1996, 1996, Month.February, 11, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1996, 1996, Month.October, 6, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1997, 1997, Month.February, 16, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1997, 1997, Month.October, 6, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1998, 1998, Month.March, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1998, 1998, Month.October, 11, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 1999, 1999, Month.February, 21, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 1999, 1999, Month.October, 3, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2000, 2000, Month.February, 27, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 2000, 2001, Month.October, 8, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2001, 2006, Month.February, 15, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 2002, 2002, Month.November, 3, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2003, 2003, Month.October, 19, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2004, 2004, Month.November, 2, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2005, 2005, Month.October, 16, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2006, 2006, Month.November, 5, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2007, 2007, Month.February, 25, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
                new TzDatabase.TzRule("Brazil", 2007, Int32.MaxValue, Month.October, 8, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "S", null),
                new TzDatabase.TzRule("Brazil", 2008, Int32.MaxValue, Month.February, 15, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null)
            };

            // Copies the rule array into a new List in its written order, which is by FromYear.
            var ruleList = new List<TzDatabase.TzRule>(rules);

            // Passes the same false flag as the Yancowinna builder. A new TzZoneInfo is built on
            // every call, so nothing is reused between calls.
            return new TzZoneInfo(id, zoneList, ruleList, false);
        }
    }
}
