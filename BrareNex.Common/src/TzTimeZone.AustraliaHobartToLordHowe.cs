/*
 * Builds the time-zone history that TzTimeZone uses for four Australian ids, following the layout
 * of tz database Zone and Rule lines. Each private static method fills an array of zone rows and
 * copies it into a List. Each zone row holds a UTC offset, the rule set it draws on, an
 * abbreviation, and the date it stops applying. The method then fills an array of daylight-saving
 * rules, where a zone row's third argument names rules by their first argument and "-" names none,
 * and passes both lists to a new TzZoneInfo. The methods share no state, so they can run in any
 * order, and every call allocates fresh lists. Offsets and times are raw TimeSpan ticks at
 * 10,000,000 per second, so 360000000000 is 10:00, 72000000000 is 2:00 and 36000000000 is 1:00.
 */
using System;
using System.Collections.Generic;

namespace BrareNex.Common
{
    public partial class TzTimeZone : System.TimeZone
    {
        #region InitializeZonesAustraliaHobart

        /// <summary>
        /// Assembles Australia/Hobart from five zone rows and 27 rules drawn from three sets: Aus,
        /// AT, and a single row named "1:00". Before any row ends, the offset is local mean time of
        /// 353560000000 ticks, which is 35356 s or 9:49:16.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAustraliaHobart_326()
        {
            string Id = "Australia/Hobart";

            TzDatabase.TzZone[] zoneList = new TzDatabase.TzZone[5];

            // Local mean time of 9:49:16 stays in force until 1 September 1895, after which the
            // next row's 10:00 standard offset applies.
            zoneList[0] = new TzDatabase.TzZone("Australia/Hobart", new TimeSpan(353560000000), "-", "LMT", 1895, Month.September, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // This row ends on 1 October 1916 at 2:00 wall time, because 72000000000 ticks is 7200
            // s. Its rule column is "-", so no saving applies before then.
            zoneList[1] = new TzDatabase.TzZone("Australia/Hobart", new TimeSpan(360000000000), "-", "EST", 1916, Month.October, 1, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, null);
            // The rule column "1:00" is a fixed saving rather than a named set. It is resolved
            // through ruleList[0], so from October 1916 until 1 February 1917 the offset is 10:00
            // + 1:00 = 11:00.
            zoneList[2] = new TzDatabase.TzZone("Australia/Hobart", new TimeSpan(360000000000), "1:00", "EST", 1917, Month.February, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            zoneList[3] = new TzDatabase.TzZone("Australia/Hobart", new TimeSpan(360000000000), "Aus", "EST", 1967, Month.January, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // An end of Int32.MaxValue, December 31 keeps this last row in force for every later
            // date. From 1967 onward, its saving comes only from the AT rows.
            zoneList[4] = new TzDatabase.TzZone("Australia/Hobart", new TimeSpan(360000000000), "AT", "EST", System.Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);

            // The List constructor copies the array's elements into a new list, and that list is
            // what TzZoneInfo receives.
            List<TzDatabase.TzZone> savedZones = new List<TzDatabase.TzZone>(zoneList);

            TzDatabase.TzRule[] ruleList = new TzDatabase.TzRule[27];

            // This row exists only so the "1:00" column in zoneList[2] resolves to a one-hour
            // save. It spans every year from Int32.MinValue to Int32.MaxValue and has no time of
            // day of its own.
            ruleList[0] = new TzDatabase.TzRule("1:00", System.Int32.MinValue, System.Int32.MaxValue, Month.January, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), null, null);
            // 600000000 ticks is 60 s, so the 1917 saving begins at 0:01 on 1 January rather than
            // at midnight.
            ruleList[1] = new TzDatabase.TzRule("Aus", 1917, 1917, Month.January, 1, null, new TimeSpan(600000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            ruleList[2] = new TzDatabase.TzRule("Aus", 1917, 1917, Month.March, 25, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[3] = new TzDatabase.TzRule("Aus", 1942, 1942, Month.January, 1, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            ruleList[4] = new TzDatabase.TzRule("Aus", 1942, 1942, Month.March, 29, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[5] = new TzDatabase.TzRule("Aus", 1942, 1942, Month.September, 27, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            // A day of -1 paired with Sunday takes the place of tz's lastSun form, so saving ended
            // on the last Sunday of March in both 1943 and 1944.
            ruleList[6] = new TzDatabase.TzRule("Aus", 1943, 1944, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[7] = new TzDatabase.TzRule("Aus", 1943, 1943, Month.October, 3, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            // AT rows use LocalStandardTime, so 2:00 is read against the 10:00 standard offset
            // even while saving is active. An end at 2:00 standard therefore falls at 3:00 on the
            // wall clock.
            ruleList[8] = new TzDatabase.TzRule("AT", 1967, 1967, Month.October, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[9] = new TzDatabase.TzRule("AT", 1968, 1968, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[10] = new TzDatabase.TzRule("AT", 1968, 1985, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            // A positive day with Sunday takes the place of tz's Sun>=day form. For 1969 to 1971,
            // saving ended on the first Sunday on or after 8 March.
            ruleList[11] = new TzDatabase.TzRule("AT", 1969, 1971, Month.March, 8, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[12] = new TzDatabase.TzRule("AT", 1972, 1972, Month.February, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[13] = new TzDatabase.TzRule("AT", 1973, 1981, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[14] = new TzDatabase.TzRule("AT", 1982, 1983, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[15] = new TzDatabase.TzRule("AT", 1984, 1986, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            // Year ranges overlap, so 1986 has two rules: row 15 ends saving in March and this row
            // starts it on the first Sunday on or after 15 October.
            ruleList[16] = new TzDatabase.TzRule("AT", 1986, 1986, Month.October, 15, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[17] = new TzDatabase.TzRule("AT", 1987, 1990, Month.March, 15, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[18] = new TzDatabase.TzRule("AT", 1987, 1987, Month.October, 22, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[19] = new TzDatabase.TzRule("AT", 1988, 1990, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[20] = new TzDatabase.TzRule("AT", 1991, 2005, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[21] = new TzDatabase.TzRule("AT", 1991, 1999, Month.October, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            // For 2000 alone, saving began on the last Sunday of August. Row 21 covers October
            // starts only up to 1999, and row 23 takes over from 2001.
            ruleList[22] = new TzDatabase.TzRule("AT", 2000, 2000, Month.August, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            // This open-ended start rule and row 26 form the pair used from 2008 on. Saving begins
            // on the first Sunday on or after 1 October at 2:00 standard, giving 11:00, and ends
            // on the first Sunday on or after 1 April.
            ruleList[23] = new TzDatabase.TzRule("AT", 2001, System.Int32.MaxValue, Month.October, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[24] = new TzDatabase.TzRule("AT", 2006, 2006, Month.April, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            // In 2007 the only end rule in range is this one: row 20 stops at 2005, row 24 covers
            // 2006 only and row 26 starts at 2008. So saving ended on the last Sunday of March
            // that year.
            ruleList[25] = new TzDatabase.TzRule("AT", 2007, 2007, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[26] = new TzDatabase.TzRule("AT", 2008, System.Int32.MaxValue, Month.April, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);

            return new TzTimeZone.TzZoneInfo(Id, savedZones, new List<TzDatabase.TzRule>(ruleList), false);
        }

        #endregion

        #region InitializeZonesAustraliaLHI

        /// <summary>
        /// Returns the id Australia/LHI, but its zone rows carry the name "Australia/Lord_Howe".
        /// Its offsets and 14 LH rules match InitializeZonesAustraliaLord_Howe_329 row for row, so
        /// both ids yield the same transitions.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAustraliaLHI_327()
        {
            string Id = "Australia/LHI";

            TzDatabase.TzZone[] zoneList = new TzDatabase.TzZone[3];

            // 381800000000 ticks is 38180 s, a local mean time of 10:36:20, in force until 1
            // February 1895.
            zoneList[0] = new TzDatabase.TzZone("Australia/Lord_Howe", new TimeSpan(381800000000), "-", "LMT", 1895, Month.February, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // From 1895 until 1 March 1981 the zone keeps a fixed 10:00 with no rules, because its
            // rule column is "-".
            zoneList[1] = new TzDatabase.TzZone("Australia/Lord_Howe", new TimeSpan(360000000000), "-", "EST", 1981, Month.March, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // From March 1981 the standard offset is 378000000000 ticks, or 10:30, with saving
            // taken from the LH rows.
            zoneList[2] = new TzDatabase.TzZone("Australia/Lord_Howe", new TimeSpan(378000000000), "LH", "LHST", System.Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);

            List<TzDatabase.TzZone> savedZones = new List<TzDatabase.TzZone>(zoneList);

            TzDatabase.TzRule[] ruleList = new TzDatabase.TzRule[14];

            // The starts from 1981 to 1984 save a full hour, so the offset becomes 10:30 + 1:00 =
            // 11:30. From row 2 onward the save is 18000000000 ticks, which is 30 minutes, giving
            // 11:00.
            ruleList[0] = new TzDatabase.TzRule("LH", 1981, 1984, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            ruleList[1] = new TzDatabase.TzRule("LH", 1982, 1985, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[2] = new TzDatabase.TzRule("LH", 1985, 1985, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[3] = new TzDatabase.TzRule("LH", 1986, 1989, Month.March, 15, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // The null day of week makes this a fixed date, so the 1986 start falls on 19 October
            // whatever weekday it is.
            ruleList[4] = new TzDatabase.TzRule("LH", 1986, 1986, Month.October, 19, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            // LH rows use LocalWallTime, so a 2:00 end is read against the clock showing daylight
            // time, not against the 10:30 standard offset.
            ruleList[5] = new TzDatabase.TzRule("LH", 1987, 1999, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[6] = new TzDatabase.TzRule("LH", 1990, 1995, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // The March ends in this period come from three rules: this row for 1996 to 2005, row
            // 10 for 2006 alone (April), and row 11 for 2007 alone (last Sunday of March).
            ruleList[7] = new TzDatabase.TzRule("LH", 1996, 2005, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // As with Hobart's 2000 row, the 2000 start moves to the last Sunday of August. The
            // October row 5 still covers 1999, so no year in this period has two starts.
            ruleList[8] = new TzDatabase.TzRule("LH", 2000, 2000, Month.August, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[9] = new TzDatabase.TzRule("LH", 2001, 2007, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[10] = new TzDatabase.TzRule("LH", 2006, 2006, Month.April, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[11] = new TzDatabase.TzRule("LH", 2007, 2007, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // Rows 12 and 13 share the range from 2008 to Int32.MaxValue, so every later year has
            // both transitions. Saving ends on the first Sunday on or after 1 April and begins on
            // the first Sunday on or after 1 October.
            ruleList[12] = new TzDatabase.TzRule("LH", 2008, System.Int32.MaxValue, Month.April, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[13] = new TzDatabase.TzRule("LH", 2008, System.Int32.MaxValue, Month.October, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);

            return new TzTimeZone.TzZoneInfo(Id, savedZones, new List<TzDatabase.TzRule>(ruleList), false);
        }

        #endregion

        #region InitializeZonesAustraliaLindeman

        /// <summary>
        /// Assembles Australia/Lindeman from four zone rows. They run from local mean time of
        /// 357560000000 ticks (35756 s, or 9:55:56) to 10:00 standard, passing through the Aus, AQ
        /// and Holiday rule sets in turn.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAustraliaLindeman_328()
        {
            string Id = "Australia/Lindeman";

            TzDatabase.TzZone[] zoneList = new TzDatabase.TzZone[4];

            zoneList[0] = new TzDatabase.TzZone("Australia/Lindeman", new TimeSpan(357560000000), "-", "LMT", 1895, Month.January, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // Until 1 January 1971 this row draws on the Aus rules, which are copied into this
            // method's own rule list.
            zoneList[1] = new TzDatabase.TzZone("Australia/Lindeman", new TimeSpan(360000000000), "Aus", "EST", 1971, Month.January, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // From 1971 until 1 July 1992 the AQ rows govern saving, and they use
            // LocalStandardTime transition times.
            zoneList[2] = new TzDatabase.TzZone("Australia/Lindeman", new TimeSpan(360000000000), "AQ", "EST", 1992, Month.July, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // The Holiday rows end at 1994, so for any later year no rule matches and this last
            // row gives a fixed 10:00. For example, in 2020 neither the 1992 to 1993 range nor the
            // 1993 to 1994 range applies.
            zoneList[3] = new TzDatabase.TzZone("Australia/Lindeman", new TimeSpan(360000000000), "Holiday", "EST", System.Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);

            List<TzDatabase.TzZone> savedZones = new List<TzDatabase.TzZone>(zoneList);

            TzDatabase.TzRule[] ruleList = new TzDatabase.TzRule[13];

            // These seven Aus rows repeat Hobart's Aus rows value for value. Each method builds
            // its own instances, so changing one list leaves the other untouched.
            ruleList[0] = new TzDatabase.TzRule("Aus", 1917, 1917, Month.January, 1, null, new TimeSpan(600000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            ruleList[1] = new TzDatabase.TzRule("Aus", 1917, 1917, Month.March, 25, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[2] = new TzDatabase.TzRule("Aus", 1942, 1942, Month.January, 1, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            ruleList[3] = new TzDatabase.TzRule("Aus", 1942, 1942, Month.March, 29, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[4] = new TzDatabase.TzRule("Aus", 1942, 1942, Month.September, 27, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            ruleList[5] = new TzDatabase.TzRule("Aus", 1943, 1944, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[6] = new TzDatabase.TzRule("Aus", 1943, 1943, Month.October, 3, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            // AQ saving runs for a single summer, from the last Sunday of October 1971 to the last
            // Sunday of February 1972. It resumes only with row 9 in 1989.
            ruleList[7] = new TzDatabase.TzRule("AQ", 1971, 1971, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[8] = new TzDatabase.TzRule("AQ", 1972, 1972, Month.February, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            ruleList[9] = new TzDatabase.TzRule("AQ", 1989, 1991, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[10] = new TzDatabase.TzRule("AQ", 1990, 1992, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            // The Holiday rows begin in 1992 and govern the last zone row from July of that year.
            // Saving ends on the first Sunday on or after 1 March in 1993 and 1994.
            ruleList[11] = new TzDatabase.TzRule("Holiday", 1992, 1993, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000), "-", null);
            ruleList[12] = new TzDatabase.TzRule("Holiday", 1993, 1994, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);

            return new TzTimeZone.TzZoneInfo(Id, savedZones, new List<TzDatabase.TzRule>(ruleList), false);
        }

        #endregion

        #region InitializeZonesAustraliaLord_Howe

        /// <summary>
        /// Builds Australia/Lord_Howe, whose id matches the name on its zone rows. The zone rows
        /// and rules carry the same values as the LHI method.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAustraliaLord_Howe_329()
        {
            string Id = "Australia/Lord_Howe";

            TzDatabase.TzZone[] zoneList = new TzDatabase.TzZone[3];

            zoneList[0] = new TzDatabase.TzZone("Australia/Lord_Howe", new TimeSpan(381800000000), "-", "LMT", 1895, Month.February, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            zoneList[1] = new TzDatabase.TzZone("Australia/Lord_Howe", new TimeSpan(360000000000), "-", "EST", 1981, Month.March, 1, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
            // The last row has a 10:30 standard offset with LH saving and stays in force through
            // Int32.MaxValue, December 31.
            zoneList[2] = new TzDatabase.TzZone("Australia/Lord_Howe", new TimeSpan(378000000000), "LH", "LHST", System.Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);

            List<TzDatabase.TzZone> savedZones = new List<TzDatabase.TzZone>(zoneList);

            TzDatabase.TzRule[] ruleList = new TzDatabase.TzRule[14];

            ruleList[0] = new TzDatabase.TzRule("LH", 1981, 1984, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000), "-", null);
            ruleList[1] = new TzDatabase.TzRule("LH", 1982, 1985, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // From this 1985 start onward, every LH start saves 18000000000 ticks, or 30 minutes.
            // Summer time is then 10:30 + 0:30 = 11:00, compared with 11:30 under row 0.
            ruleList[2] = new TzDatabase.TzRule("LH", 1985, 1985, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[3] = new TzDatabase.TzRule("LH", 1986, 1989, Month.March, 15, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[4] = new TzDatabase.TzRule("LH", 1986, 1986, Month.October, 19, null, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[5] = new TzDatabase.TzRule("LH", 1987, 1999, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[6] = new TzDatabase.TzRule("LH", 1990, 1995, Month.March, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[7] = new TzDatabase.TzRule("LH", 1996, 2005, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[8] = new TzDatabase.TzRule("LH", 2000, 2000, Month.August, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[9] = new TzDatabase.TzRule("LH", 2001, 2007, Month.October, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);
            ruleList[10] = new TzDatabase.TzRule("LH", 2006, 2006, Month.April, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[11] = new TzDatabase.TzRule("LH", 2007, 2007, Month.March, -1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            ruleList[12] = new TzDatabase.TzRule("LH", 2008, System.Int32.MaxValue, Month.April, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // Together with row 12, this open-ended October start gives two transitions each year
            // from 2008 on. Both are at 2:00 wall time, so saving starts at 2:00 standard and ends
            // at 2:00 daylight.
            ruleList[13] = new TzDatabase.TzRule("LH", 2008, System.Int32.MaxValue, Month.October, 1, System.DayOfWeek.Sunday, new TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000), "-", null);

            return new TzTimeZone.TzZoneInfo(Id, savedZones, new List<TzDatabase.TzRule>(ruleList), false);
        }

        #endregion
    }
}
