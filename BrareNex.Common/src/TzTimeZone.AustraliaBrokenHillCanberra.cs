/*
 * Builds the tz-database history for Australia/Broken_Hill and Australia/Canberra, each in a
 * static factory method on the partial TzTimeZone class. Each method fills a list of zone rows and
 * a list of daylight-saving rules, then passes both, together with an id, to a TzZoneInfo. A zone
 * row gives a UTC offset, a rule-set name and an until point, and it links to every rule that
 * carries that name. The two methods share no state, so they can be called in any order and each
 * call builds fresh lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BrareNex.Common
{
public partial class TzTimeZone : TimeZone
{
}

partial class TzTimeZone
{
    #region Zone Names

    /// <summary>
    /// Broken Hill's offset moves from local mean time through 10 h and 9 h to 9.5 h, and its rule
    /// set changes twice, so its rule list holds every rule named by any of its zone rows: "Aus",
    /// "AN" and "AS".
    /// </summary>
    static TzZoneInfo InitializeZonesAustraliaBroken_Hill_321()
    {
        // This id goes to TzZoneInfo and names the result; it matches the name carried on each
        // zone row below.
        const string id = "Australia/Broken_Hill";
        // Offsets are TimeSpan ticks at 10,000,000 per second, so 339480000000 is 9:25:48,
        // 360000000000 is 10 h, 324000000000 is 9 h and 342000000000 is 9.5 h. Rows are in
        // increasing until order, and each row covers the span from the previous row's until point
        // to its own. In tz-database form, "-" in the third column means no rule set, so standard
        // time applies. The last row's year is int.MaxValue, which keeps the current row
        // open-ended. For example, an instant in 1985 falls in the row ending with 2000, so the
        // offset is 9.5 h with the "AN" rules.
        var zones = new List<TzDatabase.TzZone>(new[]
        {
            new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(339480000000L),      "-",      "LMT",  1895, Month.February,  1,      null, TimeSpan.Zero,                       TzDatabase.TimeModifier.LocalWallTime,     null),
            new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(360000000000L),      "-",      "EST",  1896, Month.August,    23,     null, TimeSpan.Zero,                       TzDatabase.TimeModifier.LocalWallTime,     null),
            new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(324000000000L),      "-",      "CST",  1899, Month.May,       1,      null, TimeSpan.Zero,                       TzDatabase.TimeModifier.LocalWallTime,     null),
            new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(342000000000L),      "Aus",    "CST",  1971, Month.January,   1,      null, TimeSpan.Zero,                       TzDatabase.TimeModifier.LocalWallTime,     null),
            new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(342000000000L),      "AN",     "CST",  2000, Month.January,   1,      null, TimeSpan.Zero,                       TzDatabase.TimeModifier.LocalWallTime,     null),
            new TzDatabase.TzZone("Australia/Broken_Hill", new TimeSpan(342000000000L),      "AS",     "CST",  2147483647, Month.December,31,     null, TimeSpan.Zero,                       TzDatabase.TimeModifier.LocalWallTime,     null)
        });
        // Each rule gives a set name, a first and last year, a month, a day, an optional weekday,
        // an at time, whether that time is wall or standard time, the saving to add and a letter
        // field. In tz-database terms, day -1 with Sunday is the month's last Sunday, and a
        // positive day with Sunday is the first Sunday on or after that day. 72000000000 ticks is
        // 02:00, 600000000 is 00:01, and 36000000000 is a 1 h saving. Rules whose saving is zero
        // end daylight time, and rules with a 1 h saving start it. For example, from 2008 the "AS"
        // rules start daylight time on the first Sunday on or after October 1 at 02:00 standard
        // time, moving 9.5 h to 10.5 h. If the 1st is a Wednesday, that Sunday is the 5th. The
        // year ranges of same-named rules must not give two start or two end transitions in one
        // year, or the schedule becomes ambiguous. Both "AN" and "AS" rules are kept here because
        // the zone rows switch from "AN" to "AS" when the row ending with 2000 closes.
        var rules = new List<TzDatabase.TzRule>(new[]
        {
            new TzDatabase.TzRule("Aus", 1917, 1917, Month.January,            1, null, new TimeSpan(600000000L),  TzDatabase.TimeModifier.LocalWallTime,         new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("Aus", 1917, 1917, Month.March,             25, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("Aus", 1942, 1942, Month.January,            1, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("Aus", 1942, 1942, Month.March,             29, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("Aus", 1942, 1942, Month.September,         27, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("Aus", 1943, 1944, Month.March,             -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,     TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("Aus", 1943, 1943, Month.October,            3, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 1971, 1985, Month.October,           -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AS", 1971, 1985, Month.October,           -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AS", 1972, 1972, Month.February,           27, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1972, 1972, Month.February,           27, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1973, 1981, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1973, 1985, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1982, 1982, Month.April,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1983, 1985, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1986, 1989, Month.March,              15, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1986, 1989, Month.March,              15, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1986, 1986, Month.October,            19, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AS", 1986, 1986, Month.October,            19, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AS", 1987, 2007, Month.October,            -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 1987, 1999, Month.October,            -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 1990, 1995, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1990, 1990, Month.March,              18, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1991, 1991, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1992, 1992, Month.March,              18, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1993, 1993, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1994, 1994, Month.March,              18, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 1995, 2005, Month.March,              -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1996, 2005, Month.March,              -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2000, 2000, Month.August,             -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 2001, 2007, Month.October,            -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 2006, 2006, Month.April,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 2006, 2006, Month.April,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2007, 2007, Month.March,              -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 2007, 2007, Month.March,              -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2008, 2147483647, Month.April,         1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AS", 2008, 2147483647, Month.April,         1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2008, 2147483647, Month.October,       1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AS", 2008, 2147483647, Month.October,       1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null)
        });
        // The final false argument is passed as is; its meaning is set by TzZoneInfo.
        return new TzZoneInfo(id, zones, rules, false);
    }

    /// <summary>
    /// Canberra has a shorter history than Broken Hill: one local-mean-time row, then a 10 h offset
    /// under the "Aus" rules and later the "AN" rules. Its rule list therefore holds only the "Aus"
    /// and "AN" sets.
    /// </summary>
    static TzZoneInfo InitializeZonesAustraliaCanberra_322()
    {
        // The returned TzZoneInfo is named by this id, while every zone row below carries the name
        // "Australia/Sydney". Whatever reads the rows by name sees the Sydney name, not this id.
        const string id = "Australia/Canberra";
        // 362920000000 ticks is 10:04:52 of local mean time until 1895, after which the offset
        // stays at 360000000000 ticks, 10 h. The "Aus" set applies until 1971 and "AN" after that,
        // with int.MaxValue as the open-ended final year. For example, with an "AN" rule active in
        // summer, the 1 h saving gives 11 h.
        var zones = new List<TzDatabase.TzZone>(new[]
        {
            new TzDatabase.TzZone("Australia/Sydney", new TimeSpan(362920000000L),   "-",      "LMT",  1895, Month.February,  1,      null, TimeSpan.Zero,                    TzDatabase.TimeModifier.LocalWallTime, null),
            new TzDatabase.TzZone("Australia/Sydney", new TimeSpan(360000000000L),   "Aus",    "EST",  1971, Month.January,   1,      null, TimeSpan.Zero,                    TzDatabase.TimeModifier.LocalWallTime, null),
            new TzDatabase.TzZone("Australia/Sydney", new TimeSpan(360000000000L),   "AN",     "EST",  2147483647, Month.December,31,     null, TimeSpan.Zero,                    TzDatabase.TimeModifier.LocalWallTime, null)
        });

        // These rules repeat the "Aus" and "AN" rows of the Broken Hill list, in the same order
        // and with the same values, but with every "AS" row left out. A change to a shared rule
        // set therefore has to be made in both lists to keep the two zones consistent. Early "Aus"
        // transitions are given in wall time; for example, the 1917 start at 00:01 wall time adds
        // 1 h. The "AN" rules are given in standard time, so a 02:00 end while daylight time is in
        // effect happens at 03:00 on the wall clock.
        var rules = new List<TzDatabase.TzRule>(new[]
        {
            new TzDatabase.TzRule("Aus", 1917, 1917, Month.January,            1, null, new TimeSpan(600000000L),  TzDatabase.TimeModifier.LocalWallTime,         new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("Aus", 1917, 1917, Month.March,             25, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("Aus", 1942, 1942, Month.January,            1, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("Aus", 1942, 1942, Month.March,             29, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("Aus", 1942, 1942, Month.September,         27, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("Aus", 1943, 1944, Month.March,             -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,     TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("Aus", 1943, 1943, Month.October,            3, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime,        new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 1971, 1985, Month.October,           -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 1972, 1972, Month.February,           27, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1973, 1981, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1982, 1982, Month.April,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1983, 1985, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1986, 1989, Month.March,              15, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1986, 1986, Month.October,            19, null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 1987, 1999, Month.October,            -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 1990, 1995, Month.March,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 1996, 2005, Month.March,              -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2000, 2000, Month.August,             -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 2001, 2007, Month.October,            -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null),
	        new TzDatabase.TzRule("AN", 2006, 2006, Month.April,               1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2007, 2007, Month.March,              -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2008, 2147483647, Month.April,         1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero,             "-", null),
	        new TzDatabase.TzRule("AN", 2008, 2147483647, Month.October,       1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "-", null)
        });
        // The result is built on every call. Any caching of zone infos must happen in the caller.
        return new TzZoneInfo(id, zones, rules, false);
    }

    #endregion
}
}
