/*
 * Builds TzZoneInfo objects for a run of Asia zones from data laid out in tz database form. Each
 * method fills an array of TzZone entries with the standard offset, the rule name or fixed save
 * ("-" for none), the abbreviation format, and the year, month, day and time the entry lasts
 * until. When any entry names a rule, the method also fills an array of TzRule entries for those
 * names. Both arrays are copied into Lists and passed to the TzZoneInfo constructor under the
 * lookup name. Offsets and times are TimeSpan ticks, ten million per second; years are hex
 * literals, and int.MaxValue marks the last, open-ended entry.
 */
namespace BrareNex.Common {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents tz database time zone.
    /// </summary>
    public partial class TzTimeZone : TimeZone {
        // Methods
        static TzZoneInfo InitializeZonesAsiaBishkek_230() {
            // Bishkek moves from 4:58:24 LMT (179040000000 ticks) to 5:00 FRUT in 1924. It is 6:00
            // under RussiaAsia until 31 March 1991 at 2:00 standard time, then 5:00 with a fixed
            // one-hour save, then 5:00 under Kyrgyz until 12 August 2005, and a fixed 6:00 KGT
            // after that.
            string name = "Asia/Bishkek";
            // The %s in a format takes the letter of the rule in force, so FRU%sT reads FRUST
            // under a rule with "S" and FRUT under one with "-". The 1991 entry uses the fixed
            // save "1:00" and spells FRUST out. Here 0x7c7 is 1991 and 0x7d5 is 2005.
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Bishkek", new TimeSpan(179040000000L), "-", "LMT", 0x784, Month.May, 2, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Bishkek", new TimeSpan(180000000000L), "-", "FRUT", 0x78a, Month.June, 0x15, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Frunze Time"), new TzDatabase.TzZone("Asia/Bishkek", new TimeSpan(216000000000L), "RussiaAsia", "FRU%sT", 0x7c7, Month.March, 0x1f, (DayOfWeek?) null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, null), new TzDatabase.TzZone("Asia/Bishkek", new TimeSpan(180000000000L), "1:00", "FRUST", 0x7c7, Month.August, 0x1f, (DayOfWeek?) null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, "independence"), new TzDatabase.TzZone("Asia/Bishkek", new TimeSpan(180000000000L), "Kyrgyz", "KG%sT", 0x7d5, Month.August, 12, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Kyrgyzstan Time"), new TzDatabase.TzZone("Asia/Bishkek", new TimeSpan(216000000000L), "-", "KGT", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null) };
            List<TzDatabase.TzZone> zones = new List<TzDatabase.TzZone>(zone);
            // The fourteen slots are filled by index, so adding or removing a rule means resizing
            // the array and keeping the indexes contiguous; an unfilled slot would reach the List
            // as null.
            TzDatabase.TzRule[] rule = new TzDatabase.TzRule[14];
            // The rule named "1:00" spans int.MinValue to int.MaxValue with a one-hour save
            // (36000000000 ticks) and no letter, so the entry whose rule field is "1:00" has a
            // same-named rule covering every year.
            rule[0] = new TzDatabase.TzRule("1:00", -2147483648, 0x7fffffff, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), null, null);
            // RussiaAsia 1981-1984 starts on the fixed date 1 April, since a null weekday leaves
            // the day as a plain day of the month; the 1981-1983 end on 1 October works the same
            // way.
            rule[1] = new TzDatabase.TzRule("RussiaAsia", 0x7bd, 0x7c0, Month.April, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "S", null);
            rule[2] = new TzDatabase.TzRule("RussiaAsia", 0x7bd, 0x7bf, Month.October, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // Day -1 with a weekday mirrors the tz lastSun form: for 1984-1991 the save ends on
            // the last Sunday of September at 2:00 (72000000000 ticks) local standard time, as
            // LocalStandardTime marks.
            rule[3] = new TzDatabase.TzRule("RussiaAsia", 0x7c0, 0x7c7, Month.September, -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            rule[4] = new TzDatabase.TzRule("RussiaAsia", 0x7c1, 0x7c7, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "S", null);
            // In 1992 only, both switches fall on the last Saturday of the month at 23:00
            // (828000000000 ticks) wall time: March here, September at rule[7].
            rule[5] = new TzDatabase.TzRule("RussiaAsia", 0x7c8, 0x7c8, Month.March, -1, DayOfWeek.Saturday, new TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "S", null);
            // Day 7 with Sunday mirrors the tz Sun>=7 form, the first Sunday on or after 7 April,
            // at 0:00 standard time for 1992-1996. Added to the 5:00 base of the Kyrgyz entry, it
            // gives 6:00 with letter "S".
            rule[6] = new TzDatabase.TzRule("Kyrgyz", 0x7c8, 0x7cc, Month.April, 7, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "S", null);
            rule[7] = new TzDatabase.TzRule("RussiaAsia", 0x7c8, 0x7c8, Month.September, -1, DayOfWeek.Saturday, new TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            rule[8] = new TzDatabase.TzRule("Kyrgyz", 0x7c8, 0x7cc, Month.September, -1, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // RussiaAsia from 1993 on starts on the last Sunday of March at 2:00 standard time;
            // the end moves from September (1993-1995) to the last Sunday of October from 1996.
            rule[9] = new TzDatabase.TzRule("RussiaAsia", 0x7c9, 0x7fffffff, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(36000000000L), "S", null);
            rule[10] = new TzDatabase.TzRule("RussiaAsia", 0x7c9, 0x7cb, Month.September, -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            rule[11] = new TzDatabase.TzRule("RussiaAsia", 0x7cc, 0x7fffffff, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null);
            // Kyrgyz 1997-2005 starts on the last Sunday of March at 2:30 (90000000000 ticks) wall
            // time. The October end runs only to 2004 (0x7d4), so in 2005 the save stays on until
            // the entry ends on 12 August and the fixed 6:00 KGT entry takes over.
            rule[12] = new TzDatabase.TzRule("Kyrgyz", 0x7cd, 0x7d5, Month.March, -1, DayOfWeek.Sunday, new TimeSpan(90000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "S", null);
            rule[13] = new TzDatabase.TzRule("Kyrgyz", 0x7cd, 0x7d4, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(90000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // The List constructor copies each local array, so a caller changing the returned
            // lists does not alter what a later call builds.
            return new TzZoneInfo(name, zones, new List<TzDatabase.TzRule>(rule), true);
        }

        /// <summary>
        /// Brunei steps from 7:39:40 LMT (275800000000 ticks) to 7:30 BNT in 1926 and to 8:00 BNT
        /// from 1933 (0x78d) on. Every entry has "-" in the rule field, so null is passed for the
        /// rule list.
        /// </summary>
        static TzZoneInfo InitializeZonesAsiaBrunei_231() {
            string name = "Asia/Brunei";
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Brunei", new TimeSpan(275800000000L), "-", "LMT", 0x786, Month.March, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Bandar Seri Begawan"), new TzDatabase.TzZone("Asia/Brunei", new TimeSpan(270000000000L), "-", "BNT", 0x78d, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Brunei", new TimeSpan(288000000000L), "-", "BNT", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null) };
            return new TzZoneInfo(name, new List<TzDatabase.TzZone>(zone), null, true);
        }

        /// <summary>
        /// The lookup name is Asia/Calcutta while every entry carries Asia/Kolkata, so the returned
        /// info answers to that name and its entries keep the other.
        /// </summary>
        static TzZoneInfo InitializeZonesAsiaCalcutta_232() {
            string name = "Asia/Calcutta";
            // The offset runs from 5:53:28 LMT to 5:53:20 HMT in 1880, 6:30 BURT from October
            // 1941, and 5:30 IST from May 1942. From September 1942 until 15 October 1945 (0x799),
            // the fixed "1:00" save lifts the 5:30 base (198000000000 ticks) to 6:30 while the
            // abbreviation stays IST.
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Kolkata", new TimeSpan(212080000000L), "-", "LMT", 0x758, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Kolkata"), new TzDatabase.TzZone("Asia/Kolkata", new TimeSpan(212000000000L), "-", "HMT", 0x795, Month.October, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Howrah Mean Time?"), new TzDatabase.TzZone("Asia/Kolkata", new TimeSpan(234000000000L), "-", "BURT", 0x796, Month.May, 15, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Burma Time"), new TzDatabase.TzZone("Asia/Kolkata", new TimeSpan(198000000000L), "-", "IST", 0x796, Month.September, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Kolkata", new TimeSpan(198000000000L), "1:00", "IST", 0x799, Month.October, 15, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Kolkata", new TimeSpan(198000000000L), "-", "IST", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null) };
            List<TzDatabase.TzZone> zones = new List<TzDatabase.TzZone>(zone);
            // The "1:00" rule is the only one these entries name; it spans every year with a
            // one-hour save.
            TzDatabase.TzRule[] rule = new TzDatabase.TzRule[] { new TzDatabase.TzRule("1:00", -2147483648, 0x7fffffff, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), null, null) };
            return new TzZoneInfo(name, zones, new List<TzDatabase.TzRule>(rule), true);
        }

        /// <summary>
        /// Choibalsan runs 7:38 LMT until August 1905, then 7:00, then 8:00 from 1978. It is 9:00
        /// under Mongol rules from 1 April 1983 until 31 March 2008 (0x7d8), then 8:00 under the
        /// same rules with the format CHO%sT.
        /// </summary>
        static TzZoneInfo InitializeZonesAsiaChoibalsan_233() {
            string name = "Asia/Choibalsan";
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Choibalsan", new TimeSpan(274800000000L), "-", "LMT", 0x771, Month.August, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Choibalsan", new TimeSpan(252000000000L), "-", "ULAT", 0x7ba, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Choibalsan", new TimeSpan(288000000000L), "-", "ULAT", 0x7bf, Month.April, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Choibalsan", new TimeSpan(324000000000L), "Mongol", "CHO%sT", 0x7d8, Month.March, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Choibalsan Time"), new TzDatabase.TzZone("Asia/Choibalsan", new TimeSpan(288000000000L), "Mongol", "CHO%sT", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null) };
            List<TzDatabase.TzZone> zones = new List<TzDatabase.TzZone>(zone);
            TzDatabase.TzRule[] rule = new TzDatabase.TzRule[7];
            // Mongol 1983-1984 starts on the fixed date 1 April; 1983 alone ends on 1 October.
            rule[0] = new TzDatabase.TzRule("Mongol", 0x7bf, 0x7c0, Month.April, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "S", null);
            rule[1] = new TzDatabase.TzRule("Mongol", 0x7bf, 0x7bf, Month.October, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            // For 1984-1998 (0x7ce) the save ends on the last Sunday of September; for 1985-1998
            // it starts on the last Sunday of March. Both switch at midnight wall time.
            rule[2] = new TzDatabase.TzRule("Mongol", 0x7c0, 0x7ce, Month.September, -1, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            rule[3] = new TzDatabase.TzRule("Mongol", 0x7c1, 0x7ce, Month.March, -1, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "S", null);
            // No Mongol rule covers 1999 or 2000. In 2001 the save starts on the last Saturday of
            // April, and for 2002-2006 on the last Saturday of March. For 2001-2006 it ends on the
            // last Saturday of September, each switch at 2:00 wall time; in 2003, for example,
            // rule[6] and rule[5] both apply.
            rule[4] = new TzDatabase.TzRule("Mongol", 0x7d1, 0x7d1, Month.April, -1, DayOfWeek.Saturday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "S", null);
            rule[5] = new TzDatabase.TzRule("Mongol", 0x7d1, 0x7d6, Month.September, -1, DayOfWeek.Saturday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null);
            rule[6] = new TzDatabase.TzRule("Mongol", 0x7d2, 0x7d6, Month.March, -1, DayOfWeek.Saturday, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "S", null);
            return new TzZoneInfo(name, zones, new List<TzDatabase.TzRule>(rule), true);
        }

        /// <summary>
        /// Chongqing runs 7:06:20 LMT (255800000000 ticks) until 1928, 7:00 LONT until 1 May 1980
        /// (0x7bc), then 8:00 under PRC rules, where C%sT reads CDT with "D" and CST with "S".
        /// </summary>
        static TzZoneInfo InitializeZonesAsiaChongqing_234() {
            string name = "Asia/Chongqing";
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Chongqing", new TimeSpan(255800000000L), "-", "LMT", 0x788, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "or Chungking"), new TzDatabase.TzZone("Asia/Chongqing", new TimeSpan(252000000000L), "-", "LONT", 0x7bc, Month.May, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Long-shu Time"), new TzDatabase.TzZone("Asia/Chongqing", new TimeSpan(288000000000L), "PRC", "C%sT", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null) };
            List<TzDatabase.TzZone> zones = new List<TzDatabase.TzZone>(zone);
            // PRC 1986 starts on the fixed date 4 May. The 1986-1991 end is the first Sunday on or
            // after 11 September, and the 1987-1991 start is the first Sunday on or after 10
            // April; each saves one hour.
            TzDatabase.TzRule[] rule = new TzDatabase.TzRule[] { new TzDatabase.TzRule("PRC", 0x7c2, 0x7c2, Month.May, 4, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", null), new TzDatabase.TzRule("PRC", 0x7c2, 0x7c7, Month.September, 11, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", null), new TzDatabase.TzRule("PRC", 0x7c3, 0x7c7, Month.April, 10, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", null) };
            return new TzZoneInfo(name, zones, new List<TzDatabase.TzRule>(rule), true);
        }

        /// <summary>
        /// Asia/Chungking is built from the same entries and rules as Asia/Chongqing, and its
        /// entries carry the Asia/Chongqing name. Both methods hold their own copy of the data, so
        /// an edit to one must be repeated in the other.
        /// </summary>
        static TzZoneInfo InitializeZonesAsiaChungking_235() {
            string name = "Asia/Chungking";
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Chongqing", new TimeSpan(255800000000L), "-", "LMT", 0x788, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "or Chungking"), new TzDatabase.TzZone("Asia/Chongqing", new TimeSpan(252000000000L), "-", "LONT", 0x7bc, Month.May, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Long-shu Time"), new TzDatabase.TzZone("Asia/Chongqing", new TimeSpan(288000000000L), "PRC", "C%sT", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null) };
            List<TzDatabase.TzZone> zones = new List<TzDatabase.TzZone>(zone);
            TzDatabase.TzRule[] rule = new TzDatabase.TzRule[] { new TzDatabase.TzRule("PRC", 0x7c2, 0x7c2, Month.May, 4, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", null), new TzDatabase.TzRule("PRC", 0x7c2, 0x7c7, Month.September, 11, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", null), new TzDatabase.TzRule("PRC", 0x7c3, 0x7c7, Month.April, 10, DayOfWeek.Sunday, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", null) };
            return new TzZoneInfo(name, zones, new List<TzDatabase.TzRule>(rule), true);
        }

        /// <summary>
        /// Colombo's entries use two fixed saves, "0:30" and "1:00", and the rule list supplies a
        /// rule for each name.
        /// </summary>
        static TzZoneInfo InitializeZonesAsiaColombo_236() {
            string name = "Asia/Colombo";
            // From 5 January 1942, IHST adds 30 minutes to 5:30, giving 6:00. The next entry adds
            // an hour, giving 6:30 until 16 October 1945 at 2:00. From 25 May 1996 the base is
            // 6:30 LKT; at 0:30 on 26 October 1996 (18000000000 ticks is 30 minutes) it drops to
            // 6:00, and on 15 April 2006 at 0:30 it returns to 5:30 IST.
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(191640000000L), "-", "LMT", 0x758, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(191720000000L), "-", "MMT", 0x772, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Moratuwa Mean Time"), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(198000000000L), "-", "IST", 0x796, Month.January, 5, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(198000000000L), "0:30", "IHST", 0x796, Month.September, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(198000000000L), "1:00", "IST", 0x799, Month.October, 0x10, (DayOfWeek?) null, new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(198000000000L), "-", "IST", 0x7cc, Month.May, 0x19, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(234000000000L), "-", "LKT", 0x7cc, Month.October, 0x1a, (DayOfWeek?) null, new TimeSpan(18000000000L), TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(216000000000L), "-", "LKT", 0x7d6, Month.April, 15, (DayOfWeek?) null, new TimeSpan(18000000000L), TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Colombo", new TimeSpan(198000000000L), "-", "IST", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null) };
            List<TzDatabase.TzZone> zones = new List<TzDatabase.TzZone>(zone);
            // Each fixed save has a same-named rule spanning every year with no letter: "0:30"
            // saves 30 minutes, and "1:00" saves one hour.
            TzDatabase.TzRule[] rule = new TzDatabase.TzRule[] { new TzDatabase.TzRule("0:30", -2147483648, 0x7fffffff, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(18000000000L), null, null), new TzDatabase.TzRule("1:00", -2147483648, 0x7fffffff, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), null, null) };
            return new TzZoneInfo(name, zones, new List<TzDatabase.TzRule>(rule), true);
        }

        /// <summary>
        /// The lookup name is Asia/Dacca while the entries carry Asia/Dhaka. Every entry has "-" in
        /// the rule field, so null is passed for the rule list.
        /// </summary>
        static TzZoneInfo InitializeZonesAsiaDacca_237() {
            string name = "Asia/Dacca";
            // Offsets run from 6:01:40 LMT until 1890 to 5:53:20 HMT, 6:30 BURT, then 5:30 IST.
            // BURT at 6:30 returns until 30 September 1951 (0x79f), then 6:00 DACT lasts until 26
            // March 1971, and BDT at 6:00 follows with no end.
            TzDatabase.TzZone[] zone = new TzDatabase.TzZone[] { new TzDatabase.TzZone("Asia/Dhaka", new TimeSpan(217000000000L), "-", "LMT", 0x762, Month.January, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Dhaka", new TimeSpan(212000000000L), "-", "HMT", 0x795, Month.October, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Howrah Mean Time?"), new TzDatabase.TzZone("Asia/Dhaka", new TimeSpan(234000000000L), "-", "BURT", 0x796, Month.May, 15, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Burma Time"), new TzDatabase.TzZone("Asia/Dhaka", new TimeSpan(198000000000L), "-", "IST", 0x796, Month.September, 1, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Dhaka", new TimeSpan(234000000000L), "-", "BURT", 0x79f, Month.September, 30, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null), new TzDatabase.TzZone("Asia/Dhaka", new TimeSpan(216000000000L), "-", "DACT", 0x7b3, Month.March, 0x1a, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Dacca Time"), new TzDatabase.TzZone("Asia/Dhaka", new TimeSpan(216000000000L), "-", "BDT", 0x7fffffff, Month.December, 0x1f, (DayOfWeek?) null, TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Bangladesh Time") };
            return new TzZoneInfo(name, new List<TzDatabase.TzZone>(zone), null, true);
        }
    }
}
