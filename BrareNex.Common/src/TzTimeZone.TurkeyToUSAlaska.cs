/*
 * Builds the hard-coded zone and rule tables for the Turkey, UCT, Universal and US/Alaska entries,
 * using four private static factory methods. Each method fills a TzDatabase.TzZone array whose
 * rows follow the tz database Zone continuation layout: standard offset as TimeSpan ticks,
 * rule-set name, abbreviation format, then an until year, month, day, optional weekday, time and
 * time modifier. It copies that array into a List, builds a TzRule list where the zones need one,
 * and returns both wrapped in a TzZoneInfo under an alias name. The methods share no state and can
 * be called in any order, and every call allocates fresh arrays and lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BrareNex.Common
{
    public partial class TzTimeZone: TimeZone
    {
        /// <summary>
        /// Returns the Turkey entry: six Europe/Istanbul rows plus sixty rules. In tz terms, a zone
        /// row's third argument names its rule set, so the "Turkey" rows draw on the "Turkey"
        /// entries in q, and the final row draws on the "EU" entries.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesTurkey_543()
        {
            // bg is the name the returned TzZoneInfo is built under; it differs from the
            // "Europe/Istanbul" name carried by every row.
            string bg = "Turkey";
            // The array length must equal the number of assigned rows: assigning past index 5
            // throws IndexOutOfRangeException, and a slot left unassigned stays null and is copied
            // into the list as null.
            TzDatabase.TzZone[] c = new TzDatabase.TzZone[6];
            // 69520000000 ticks is 6952 seconds, an offset of +1:55:52. The "-" rule name means no
            // daylight rules apply. The until fields pair a year with month January, day 1, no
            // weekday and time zero in local wall time, so this row ends at midnight starting that
            // day.
            c[0] = new TzDatabase.TzZone("Europe/Istanbul", new System.TimeSpan(69520000000L), "-", "LMT", 1880, global::BrareNex.Common.Month.January, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // 70160000000 ticks is 7016 seconds, or +1:56:56, one minute and four seconds more
            // than the previous row. The trailing string is a free-text comment carried with the
            // row; the other rows pass null.
            c[1] = new TzDatabase.TzZone("Europe/Istanbul", new System.TimeSpan(70160000000L), "-", "IMT", 1910, global::BrareNex.Common.Month.October, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Istanbul Mean Time?");
            // 72000000000 ticks is 2 hours. In the "EE%sT" format, %s takes the active rule's
            // letter: "S" gives "EEST", and the "-" letter gives an empty substitution and so
            // "EET".
            c[2] = new TzDatabase.TzZone("Europe/Istanbul", new System.TimeSpan(72000000000L), "Turkey", "EE%sT", 1978, global::BrareNex.Common.Month.October, 15, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // 108000000000 ticks is a 3-hour standard offset, still using the "Turkey" rules. With
            // the "TR%sT" format this gives "TRST" while a save rule is active and "TRT"
            // otherwise.
            c[3] = new TzDatabase.TzZone("Europe/Istanbul", new System.TimeSpan(108000000000L), "Turkey", "TR%sT", 1985, global::BrareNex.Common.Month.April, 20, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Turkey Time");
            // Returns to the 2-hour offset and "EE%sT" format. The Turkey rules with the highest
            // end years (q[56], q[58]) stop in the year before this row's until year, so no Turkey
            // transition falls after this row ends.
            c[4] = new TzDatabase.TzZone("Europe/Istanbul", new System.TimeSpan(72000000000L), "Turkey", "EE%sT", 2007, global::BrareNex.Common.Month.January, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // An until year of int.MaxValue with December 31 serves as an open end, so this is the
            // row in force for all later times. Its rules come from the "EU" entries, two of which
            // (q[48], q[59]) also run to int.MaxValue.
            c[5] = new TzDatabase.TzZone("Europe/Istanbul", new System.TimeSpan(72000000000L), "EU", "EE%sT", int.MaxValue, global::BrareNex.Common.Month.December, 31, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // The List constructor copies the six element references out of c into a new list, so
            // later writes to c would not change dj.
            System.Collections.Generic.List<TzDatabase.TzZone> dj = new System.Collections.Generic.List<TzDatabase.TzZone>(c);
            // Each rule's arguments are: name, first year, last year, month, day, optional
            // weekday, time, time modifier, saved amount, letter and comment. All sixty indices 0
            // to 59 are assigned below.
            TzDatabase.TzRule[] q = new TzDatabase.TzRule[60];
            // A one-year rule, since the first and last year are equal. It saves 36000000000 ticks
            // (1 hour) from midnight local wall time and supplies letter "S" for the format.
            q[0] = new TzDatabase.TzRule("Turkey", 1916, 1916, global::BrareNex.Common.Month.May, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // The matching end rule sets the saved amount back to zero. Its "-" letter gives the
            // standard abbreviation.
            q[1] = new TzDatabase.TzRule("Turkey", 1916, 1916, global::BrareNex.Common.Month.October, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[2] = new TzDatabase.TzRule("Turkey", 1920, 1920, global::BrareNex.Common.Month.March, 28, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[3] = new TzDatabase.TzRule("Turkey", 1920, 1920, global::BrareNex.Common.Month.October, 25, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[4] = new TzDatabase.TzRule("Turkey", 1921, 1921, global::BrareNex.Common.Month.April, 3, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[5] = new TzDatabase.TzRule("Turkey", 1921, 1921, global::BrareNex.Common.Month.October, 3, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[6] = new TzDatabase.TzRule("Turkey", 1922, 1922, global::BrareNex.Common.Month.March, 26, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[7] = new TzDatabase.TzRule("Turkey", 1922, 1922, global::BrareNex.Common.Month.October, 8, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[8] = new TzDatabase.TzRule("Turkey", 1924, 1924, global::BrareNex.Common.Month.May, 13, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // This end rule spans two years, so it fires on October 1 in both years. The second
            // spring start comes from the separate single-year rule q[10].
            q[9] = new TzDatabase.TzRule("Turkey", 1924, 1925, global::BrareNex.Common.Month.October, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[10] = new TzDatabase.TzRule("Turkey", 1925, 1925, global::BrareNex.Common.Month.May, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[11] = new TzDatabase.TzRule("Turkey", 1940, 1940, global::BrareNex.Common.Month.June, 30, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[12] = new TzDatabase.TzRule("Turkey", 1940, 1940, global::BrareNex.Common.Month.October, 5, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[13] = new TzDatabase.TzRule("Turkey", 1940, 1940, global::BrareNex.Common.Month.December, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[14] = new TzDatabase.TzRule("Turkey", 1941, 1941, global::BrareNex.Common.Month.September, 21, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[15] = new TzDatabase.TzRule("Turkey", 1942, 1942, global::BrareNex.Common.Month.April, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[16] = new TzDatabase.TzRule("Turkey", 1942, 1942, global::BrareNex.Common.Month.November, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[17] = new TzDatabase.TzRule("Turkey", 1945, 1945, global::BrareNex.Common.Month.April, 2, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[18] = new TzDatabase.TzRule("Turkey", 1945, 1945, global::BrareNex.Common.Month.October, 8, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[19] = new TzDatabase.TzRule("Turkey", 1946, 1946, global::BrareNex.Common.Month.June, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[20] = new TzDatabase.TzRule("Turkey", 1946, 1946, global::BrareNex.Common.Month.October, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            // A positive day combined with a weekday follows the tz "on or after" form. With
            // Sunday and 16 this means the first Sunday on or after April 16; if April 16 is a
            // Wednesday, the transition falls on April 20.
            q[21] = new TzDatabase.TzRule("Turkey", 1947, 1948, global::BrareNex.Common.Month.April, 16, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // The same form with Sunday and 2 gives the first Sunday on or after October 2. The
            // range runs one year past q[21], so the last of those years takes its spring start
            // from q[24].
            q[22] = new TzDatabase.TzRule("Turkey", 1947, 1950, global::BrareNex.Common.Month.October, 2, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[23] = new TzDatabase.TzRule("Turkey", 1949, 1949, global::BrareNex.Common.Month.April, 10, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[24] = new TzDatabase.TzRule("Turkey", 1950, 1950, global::BrareNex.Common.Month.April, 19, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[25] = new TzDatabase.TzRule("Turkey", 1951, 1951, global::BrareNex.Common.Month.April, 22, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[26] = new TzDatabase.TzRule("Turkey", 1951, 1951, global::BrareNex.Common.Month.October, 8, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[27] = new TzDatabase.TzRule("Turkey", 1962, 1962, global::BrareNex.Common.Month.July, 15, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[28] = new TzDatabase.TzRule("Turkey", 1962, 1962, global::BrareNex.Common.Month.October, 8, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[29] = new TzDatabase.TzRule("Turkey", 1964, 1964, global::BrareNex.Common.Month.May, 15, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[30] = new TzDatabase.TzRule("Turkey", 1964, 1964, global::BrareNex.Common.Month.October, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[31] = new TzDatabase.TzRule("Turkey", 1970, 1972, global::BrareNex.Common.Month.May, 2, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[32] = new TzDatabase.TzRule("Turkey", 1970, 1972, global::BrareNex.Common.Month.October, 2, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            // Unlike the earlier Turkey rules, this one switches at a nonzero time: 36000000000
            // ticks puts it at 01:00 local wall time.
            q[33] = new TzDatabase.TzRule("Turkey", 1973, 1973, global::BrareNex.Common.Month.June, 3, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // 108000000000 ticks is 03:00 wall time, the moment the saved hour is dropped.
            q[34] = new TzDatabase.TzRule("Turkey", 1973, 1973, global::BrareNex.Common.Month.November, 4, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(108000000000L), TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[35] = new TzDatabase.TzRule("Turkey", 1974, 1974, global::BrareNex.Common.Month.March, 31, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // 180000000000 ticks is 5 hours, so this end transition happens at 05:00 local wall
            // time.
            q[36] = new TzDatabase.TzRule("Turkey", 1974, 1974, global::BrareNex.Common.Month.November, 3, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(180000000000L), TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[37] = new TzDatabase.TzRule("Turkey", 1975, 1975, global::BrareNex.Common.Month.March, 30, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // Day -1 with Sunday follows the tz "last Sunday of the month" form. For a 31-day
            // October whose 31st is a Wednesday, this resolves to October 28.
            q[38] = new TzDatabase.TzRule("Turkey", 1975, 1976, global::BrareNex.Common.Month.October, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[39] = new TzDatabase.TzRule("Turkey", 1976, 1976, global::BrareNex.Common.Month.June, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[40] = new TzDatabase.TzRule("Turkey", 1977, 1978, global::BrareNex.Common.Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // EU rules use UniversalTime. At 01:00 UTC under the 2-hour standard offset, the local
            // standard clock reads 03:00, and it jumps to 04:00 wall time once the hour is saved.
            q[41] = new TzDatabase.TzRule("EU", 1977, 1980, global::BrareNex.Common.Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.UniversalTime, new System.TimeSpan(36000000000L), "S", null);
            q[42] = new TzDatabase.TzRule("EU", 1977, 1977, global::BrareNex.Common.Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null);
            q[43] = new TzDatabase.TzRule("Turkey", 1977, 1977, global::BrareNex.Common.Month.October, 16, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[44] = new TzDatabase.TzRule("EU", 1978, 1978, global::BrareNex.Common.Month.October, 1, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null);
            q[45] = new TzDatabase.TzRule("Turkey", 1979, 1980, global::BrareNex.Common.Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(108000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[46] = new TzDatabase.TzRule("EU", 1979, 1995, global::BrareNex.Common.Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null);
            // Here the weekday is Monday, so day 11 means the first Monday on or after October 11.
            q[47] = new TzDatabase.TzRule("Turkey", 1979, 1982, global::BrareNex.Common.Month.October, 11, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Monday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            // The first open-ended EU start rule: last Sunday of March at 01:00 UTC, every year
            // from its first year on.
            q[48] = new TzDatabase.TzRule("EU", 1981, int.MaxValue, global::BrareNex.Common.Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.UniversalTime, new System.TimeSpan(36000000000L), "S", null);
            q[49] = new TzDatabase.TzRule("Turkey", 1981, 1982, global::BrareNex.Common.Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(108000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[50] = new TzDatabase.TzRule("Turkey", 1983, 1983, global::BrareNex.Common.Month.July, 31, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[51] = new TzDatabase.TzRule("Turkey", 1983, 1983, global::BrareNex.Common.Month.October, 2, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            q[52] = new TzDatabase.TzRule("Turkey", 1985, 1985, global::BrareNex.Common.Month.April, 20, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            q[53] = new TzDatabase.TzRule("Turkey", 1985, 1985, global::BrareNex.Common.Month.September, 28, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null);
            // LocalStandardTime counts the time in standard time even while daylight saving is in
            // force. For the September end rule q[55], 02:00 standard corresponds to 03:00 on the
            // wall clock under the 1-hour save.
            q[54] = new TzDatabase.TzRule("Turkey", 1986, 1990, global::BrareNex.Common.Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000L), "S", null);
            q[55] = new TzDatabase.TzRule("Turkey", 1986, 1990, global::BrareNex.Common.Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null);
            q[56] = new TzDatabase.TzRule("Turkey", 1991, 2006, global::BrareNex.Common.Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000L), "S", null);
            q[57] = new TzDatabase.TzRule("Turkey", 1991, 1995, global::BrareNex.Common.Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null);
            // The October end rule takes over from the September one (q[57]) in the year after
            // q[57]'s last year. Both share the same last-Sunday form and the 01:00 standard-time
            // switch.
            q[58] = new TzDatabase.TzRule("Turkey", 1996, 2006, global::BrareNex.Common.Month.October, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null);
            // The open-ended EU end rule: last Sunday of October at 01:00 UTC. Together with q[48]
            // it defines every transition of the final zone row.
            q[59] = new TzDatabase.TzRule("EU", 1996, int.MaxValue, global::BrareNex.Common.Month.October, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000L), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null);
            // Wraps the alias, the zone list and a fresh list copied from q. The meaning of the
            // final true argument is not defined by anything in this method.
            return new TzTimeZone.TzZoneInfo(bg, dj, new System.Collections.Generic.List<TzDatabase.TzRule>(q), true);
        }

        /// <summary>
        /// Returns a single-row zone with zero offset and no daylight rules. Because the only row
        /// names the rule set "-", a null rule list is passed.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesUCT_544()
        {
            string l = "UCT";
            TzDatabase.TzZone[] c = new TzDatabase.TzZone[1];
            // int.MaxValue with December 31 makes this one row cover every time. The fixed
            // abbreviation contains no %s, so no rule letter is substituted.
            c[0] = new TzDatabase.TzZone("Etc/UCT", System.TimeSpan.Zero, "-", "UCT", int.MaxValue, global::BrareNex.Common.Month.December, 31, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            return new TzTimeZone.TzZoneInfo(l, new System.Collections.Generic.List<TzDatabase.TzZone>(c), null, true);
        }

        /// <summary>
        /// Has the same shape as the UCT method, but uses the Etc/UTC zone name and the "UTC"
        /// abbreviation under the alias "Universal".
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesUniversal_545()
        {
            string l = "Universal";
            TzDatabase.TzZone[] c = new TzDatabase.TzZone[1];
            c[0] = new TzDatabase.TzZone("Etc/UTC", System.TimeSpan.Zero, "-", "UTC", int.MaxValue, global::BrareNex.Common.Month.December, 31, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            return new TzTimeZone.TzZoneInfo(l, new System.Collections.Generic.List<TzDatabase.TzZone>(c), null, true);
        }

        /// <summary>
        /// Returns the US/Alaska entry: ten America/Anchorage rows and the thirteen "US" rules
        /// those rows reference. Rows with "-" as the rule name ignore the rules.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesUSAlaska_546()
        {
            string aa = "US/Alaska";
            TzDatabase.TzZone[] c = new TzDatabase.TzZone[10];
            // 504240000000 ticks is 50424 seconds, an offset of +14:00:24, east of UTC.
            c[0] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(504240000000L), "-", "LMT", 1867, global::BrareNex.Common.Month.October, 18, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // -359760000000 ticks is -9:59:36. The step from +14:00:24 to -9:59:36 is exactly 24
            // hours, so local clocks repeat a calendar day at the switch. This row's until time is
            // 432000000000 ticks, which is 12:00 wall time.
            c[1] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-359760000000L), "-", "LMT", 1900, global::BrareNex.Common.Month.August, 20, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(432000000000L), TzDatabase.TimeModifier.LocalWallTime, null);
            // -360000000000 ticks is -10 hours, the standard offset that this row and the next
            // five share.
            c[2] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-360000000000L), "-", "CAT", 1942, global::BrareNex.Common.Month.January, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // A slash format picks the left name for standard time and the right one for saved
            // time, ignoring the rule letter. The until point of 828000000000 ticks (23:00) in
            // UniversalTime matches the month, day and time of rule u[3], so the format changes at
            // the moment that rule fires.
            c[3] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-360000000000L), "US", "CAT/CAWT", 1945, global::BrareNex.Common.Month.August, 14, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(828000000000L), TzDatabase.TimeModifier.UniversalTime, null);
            // Continues the "US" rules under the "CAT/CAPT" names. The "Peace" string is this
            // row's free-text comment.
            c[4] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-360000000000L), "US", "CAT/CAPT", 1946, global::BrareNex.Common.Month.January, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Peace");
            c[5] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-360000000000L), "-", "CAT", 1967, global::BrareNex.Common.Month.April, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // Uses "-" as the rule name, so no save applies and the abbreviation is always "AHST"
            // until this row ends.
            c[6] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-360000000000L), "-", "AHST", 1969, global::BrareNex.Common.Month.January, 1, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // With "AH%sT", letter "D" gives "AHDT" and "S" gives "AHST". The until time of
            // 72000000000 ticks is 02:00 local wall time.
            c[7] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-360000000000L), "US", "AH%sT", 1983, global::BrareNex.Common.Month.October, 30, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, null);
            // -324000000000 ticks is -9 hours. The until year equals that of the previous row,
            // which ended in October, so this row lasts one month, giving "YDT" or "YST".
            c[8] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-324000000000L), "US", "Y%sT", 1983, global::BrareNex.Common.Month.November, 30, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // Open-ended final row at -9 hours. Letter "D" yields "AKDT" and letter "S" yields
            // "AKST".
            c[9] = new TzDatabase.TzZone("America/Anchorage", new System.TimeSpan(-324000000000L), "US", "AK%sT", int.MaxValue, global::BrareNex.Common.Month.December, 31, default(System.Nullable<System.DayOfWeek>), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            System.Collections.Generic.List<TzDatabase.TzZone> dn = new System.Collections.Generic.List<TzDatabase.TzZone>(c);
            // There are thirteen rule slots, indices 0 to 12, and all of them are assigned. Every
            // rule is named "US", matching the rule name used by the zone rows.
            TzDatabase.TzRule[] u = new TzDatabase.TzRule[13];
            // Last Sunday of March at 02:00 local wall time, saving 1 hour with letter "D", for
            // each year in the two-year range.
            u[0] = new TzDatabase.TzRule("US", 1918, 1919, global::BrareNex.Common.Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "D", null);
            u[1] = new TzDatabase.TzRule("US", 1918, 1919, global::BrareNex.Common.Month.October, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "S", null);
            // A fixed-date rule with no weekday. Letter "W" drives the slash format of c[3] into
            // its right-hand name, and "War" is the rule's comment.
            u[2] = new TzDatabase.TzRule("US", 1942, 1942, global::BrareNex.Common.Month.February, 9, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "W", "War");
            // Unlike the other US rules, this one is timed at 23:00 UniversalTime. It keeps the
            // 1-hour save but switches the letter to "P", which marks the point where zone row
            // c[3] hands over to c[4].
            u[3] = new TzDatabase.TzRule("US", 1945, 1945, global::BrareNex.Common.Month.August, 14, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(828000000000L), TzDatabase.TimeModifier.UniversalTime, new System.TimeSpan(36000000000L), "P", "Peace");
            u[4] = new TzDatabase.TzRule("US", 1945, 1945, global::BrareNex.Common.Month.September, 30, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "S", null);
            u[5] = new TzDatabase.TzRule("US", 1967, 1973, global::BrareNex.Common.Month.April, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "D", null);
            u[6] = new TzDatabase.TzRule("US", 1967, 2006, global::BrareNex.Common.Month.October, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "S", null);
            u[7] = new TzDatabase.TzRule("US", 1974, 1974, global::BrareNex.Common.Month.January, 6, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "D", null);
            u[8] = new TzDatabase.TzRule("US", 1975, 1975, global::BrareNex.Common.Month.February, 23, default(System.Nullable<System.DayOfWeek>), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "D", null);
            u[9] = new TzDatabase.TzRule("US", 1976, 1986, global::BrareNex.Common.Month.April, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "D", null);
            // Sunday with day 1 means the first Sunday on or after April 1, which is the first
            // Sunday of April.
            u[10] = new TzDatabase.TzRule("US", 1987, 2006, global::BrareNex.Common.Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "D", null);
            // Sunday with day 8 gives the first Sunday on or after March 8. Days 8 through 14
            // contain exactly one Sunday, so this is always the second Sunday of March.
            u[11] = new TzDatabase.TzRule("US", 2007, int.MaxValue, global::BrareNex.Common.Month.March, 8, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "D", null);
            // The open-ended end rule: first Sunday of November at 02:00 wall time, resetting the
            // save to zero with letter "S".
            u[12] = new TzDatabase.TzRule("US", 2007, int.MaxValue, global::BrareNex.Common.Month.November, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "S", null);
            // Returns the alias "US/Alaska" with the zone list and a new list copied from u.
            return new TzTimeZone.TzZoneInfo(aa, dn, new System.Collections.Generic.List<TzDatabase.TzRule>(u), true);
        }
    }
}
