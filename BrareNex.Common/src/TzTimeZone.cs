/*
 * Builds the zone histories of a run of African tz identifiers, one static factory per identifier,
 * inside the partial TzTimeZone class. Each factory fills an array of TzZone eras, oldest first.
 * An era gives the zone name, a standard offset as a TimeSpan in ticks, a rule-set name or "-", an
 * abbreviation format and the date and time the era ends; the last era always ends on December 31
 * of year int.MaxValue, which leaves it open. Where an era names a rule set, a TzRule array
 * supplies the daylight-saving changes; otherwise the rule list passed on is null. The name, the
 * eras, the rules and a flag go to the TzZoneInfo constructor, and no state is shared, so the
 * factories can run in any order and each call builds new objects.
 */
using System;
using System.Xml.Serialization;

namespace BrareNex.Common
{
    public partial class TzTimeZone : TimeZone
    {
        /// <summary>
        /// Offsets are TimeSpan ticks, 10,000,000 per second. So -31680000000 is -3168 s: LMT runs
        /// 52 minutes 48 seconds behind UTC until 1934-01-01, then -1:00 (-36000000000) until
        /// 1976-04-14, then UTC as WET with no end.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaEl_Aaiun_21()
        {
            // The same string is repeated as the first argument of every TzZone below, so a change
            // to the identifier has to be made in all of them.
            var n = "Africa/El_Aaiun";

            // The array length has to equal the number of eras assigned; an unassigned slot would
            // be copied into the list as a null entry.
            var z = new TzDatabase.TzZone[3];
            z[0] = new TzDatabase.TzZone("Africa/El_Aaiun", new System.TimeSpan(-31680000000L), "-", "LMT", 1934, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/El_Aaiun", new System.TimeSpan(-36000000000L), "-", "WAT", 1976, Month.April, 14, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            // Year int.MaxValue with December 31 stands for no end, so this era covers every later
            // instant.
            z[2] = new TzDatabase.TzZone("Africa/El_Aaiun", new System.TimeSpan(0L), "-", "WET", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            // Null is passed for the rules because every era above names "-" and so refers to no
            // rule set.
            var zi = new TzTimeZone.TzZoneInfo(n, e, null, true);
            return zi;
        }

        /// <summary>
        /// Two eras here share one rule set, SL, on different standard offsets. The sequence is
        /// -0:53 (-31800000000 ticks) as LMT and then FMT until 1913-06-01, -1:00 until 1957-01-01,
        /// then 0:00.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaFreetown_22()
        {
            var n = "Africa/Freetown";

            var z = new TzDatabase.TzZone[4];
            z[0] = new TzDatabase.TzZone("Africa/Freetown", new System.TimeSpan(-31800000000L), "-", "LMT", 1882, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            // Only this era and Luanda's AOT era pass a non-null final string; every other TzZone
            // in these factories passes null there.
            z[1] = new TzDatabase.TzZone("Africa/Freetown", new System.TimeSpan(-31800000000L), "-", "FMT", 1913, Month.June, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, "Freetown Mean Time");
            // Format "%s" has no fixed text, so the whole abbreviation comes from the letter of
            // the SL rule in force, such as SLST, WAT or GMT.
            z[2] = new TzDatabase.TzZone("Africa/Freetown", new System.TimeSpan(-36000000000L), "SL", "%s", 1957, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[3] = new TzDatabase.TzZone("Africa/Freetown", new System.TimeSpan(0L), "SL", "%s", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);

            var r = new TzDatabase.TzRule[4];
            // 24000000000 ticks is 40 minutes. Added to the -1:00 standard offset of z[2], it
            // gives a wall offset of -0:20 from June 1 to October 1 in each year 1935 to 1942,
            // shown as SLST.
            r[0] = new TzDatabase.TzRule("SL", 1935, 1942, Month.June, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(24000000000L), "SLST", null);
            r[1] = new TzDatabase.TzRule("SL", 1935, 1942, Month.October, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(0L), "WAT", null);
            // From 1957 the saving is a full hour (36000000000 ticks) on the 0:00 offset of z[3],
            // so summer is +1:00 SLST, and the September 1 rule with zero saving returns to GMT.
            r[2] = new TzDatabase.TzRule("SL", 1957, 1962, Month.June, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "SLST", null);
            r[3] = new TzDatabase.TzRule("SL", 1957, 1962, Month.September, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(0L), "GMT", null);
            var er = new System.Collections.Generic.List<TzDatabase.TzRule>(r);

            var zi = new TzTimeZone.TzZoneInfo(n, e, er, true);
            return zi;
        }

        /// <summary>
        /// Gaborone moves from an LMT of 1:43:40 (62200000000 ticks) to a 2:00 standard offset. It
        /// holds one extra hour for a single half-year between the ends of z[1] and z[2].
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaGaborone_23()
        {
            var n = "Africa/Gaborone";

            var z = new TzDatabase.TzZone[4];
            z[0] = new TzDatabase.TzZone("Africa/Gaborone", new System.TimeSpan(62200000000L), "-", "LMT", 1885, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            // The until time 72000000000 ticks is 02:00, so this CAT era ends at 02:00 local wall
            // time on 1943-09-19, where the era with the fixed saving takes over.
            z[1] = new TzDatabase.TzZone("Africa/Gaborone", new System.TimeSpan(72000000000L), "-", "CAT", 1943, Month.September, 19, null, new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, null);
            // The rule name "1:00" is an amount rather than a named set. The rule list below holds
            // one rule under exactly that name, covering this era until 1944-03-19 02:00.
            z[2] = new TzDatabase.TzZone("Africa/Gaborone", new System.TimeSpan(72000000000L), "1:00", "CAST", 1944, Month.March, 19, null, new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[3] = new TzDatabase.TzZone("Africa/Gaborone", new System.TimeSpan(72000000000L), "-", "CAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);

            var r = new TzDatabase.TzRule[1];
            // The year range int.MinValue to int.MaxValue keeps this rule active in every year.
            // Its one-hour saving on the 2:00 offset gives a wall offset of 3:00, shown as CAST;
            // the letter is null because the format has no %s.
            r[0] = new TzDatabase.TzRule("1:00", int.MinValue, int.MaxValue, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), null, null);
            var er = new System.Collections.Generic.List<TzDatabase.TzRule>(r);

            var zi = new TzTimeZone.TzZoneInfo(n, e, er, false);
            return zi;
        }

        /// <summary>
        /// Harare has two eras only: LMT at 2:04:12 (74520000000 ticks) until 1903-03-01, then CAT
        /// at 2:00 with no end and no saving, hence the null rule list.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaHarare_24()
        {
            var n = "Africa/Harare";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Harare", new System.TimeSpan(74520000000L), "-", "LMT", 1903, Month.March, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Harare", new System.TimeSpan(72000000000L), "-", "CAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Johannesburg goes from LMT 1:52 (67200000000 ticks) to SAST at 1:30 (54000000000) until
        /// 1903-03-01, then to SAST at 2:00 under the SA rules.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaJohannesburg_25()
        {
            var n = "Africa/Johannesburg";

            var z = new TzDatabase.TzZone[3];
            z[0] = new TzDatabase.TzZone("Africa/Johannesburg", new System.TimeSpan(67200000000L), "-", "LMT", 1892, Month.February, 8, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Johannesburg", new System.TimeSpan(54000000000L), "-", "SAST", 1903, Month.March, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[2] = new TzDatabase.TzZone("Africa/Johannesburg", new System.TimeSpan(72000000000L), "SA", "SAST", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);

            var r = new TzDatabase.TzRule[2];
            // Day 15 is paired with Sunday and an at time of 72000000000 ticks (02:00). The
            // one-hour saving lifts the 2:00 offset of z[2] to 3:00, and the letter "-" leaves the
            // abbreviation alone because the format SAST has no %s.
            r[0] = new TzDatabase.TzRule("SA", 1942, 1943, Month.September, 15, System.DayOfWeek.Sunday, new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "-", null);
            // Each season runs from September into the next March, so the end rules start one year
            // after the start rules, and 1942 to 1944 yields two summers.
            r[1] = new TzDatabase.TzRule("SA", 1943, 1944, Month.March, 15, System.DayOfWeek.Sunday, new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(0L), "-", null);
            var er = new System.Collections.Generic.List<TzDatabase.TzRule>(r);

            var zi = new TzTimeZone.TzZoneInfo(n, e, er, false);
            return zi;
        }

        /// <summary>
        /// Kampala's standard offset changes four times: LMT 2:09:40 (77800000000 ticks), EAT 3:00
        /// until 1930, BEAT 2:30 (90000000000) until 1948, BEAUT 2:44:45 (98850000000) until 1957,
        /// then EAT 3:00 again.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaKampala_26()
        {
            var n = "Africa/Kampala";

            var z = new TzDatabase.TzZone[5];
            z[0] = new TzDatabase.TzZone("Africa/Kampala", new System.TimeSpan(77800000000L), "-", "LMT", 1928, Month.July, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Kampala", new System.TimeSpan(108000000000L), "-", "EAT", 1930, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[2] = new TzDatabase.TzZone("Africa/Kampala", new System.TimeSpan(90000000000L), "-", "BEAT", 1948, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[3] = new TzDatabase.TzZone("Africa/Kampala", new System.TimeSpan(98850000000L), "-", "BEAUT", 1957, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[4] = new TzDatabase.TzZone("Africa/Kampala", new System.TimeSpan(108000000000L), "-", "EAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, true);
            return zi;
        }

        /// <summary>
        /// Khartoum keeps a 2:00 standard offset under the Sudan rules until 12:00 on 2000-01-15;
        /// the until time 432000000000 ticks is 12 hours. It then moves to EAT at 3:00 with no
        /// rules.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaKhartoum_27()
        {
            var n = "Africa/Khartoum";

            var z = new TzDatabase.TzZone[3];
            z[0] = new TzDatabase.TzZone("Africa/Khartoum", new System.TimeSpan(78080000000L), "-", "LMT", 1931, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            // In CA%sT the %s takes the rule letter. Letter S gives CAST during the one-hour
            // saving, and the October rule's letter "-" stands for no letter, giving CAT.
            z[1] = new TzDatabase.TzZone("Africa/Khartoum", new System.TimeSpan(72000000000L), "Sudan", "CA%sT", 2000, Month.January, 15, null, new System.TimeSpan(432000000000L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[2] = new TzDatabase.TzZone("Africa/Khartoum", new System.TimeSpan(108000000000L), "-", "EAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);

            var r = new TzDatabase.TzRule[4];
            // The start rules vary: May 1 in 1970, April 30 in 1971, and from 1972 a weekday-based
            // day. A single October 15 end rule serves all of 1970 to 1985.
            r[0] = new TzDatabase.TzRule("Sudan", 1970, 1970, Month.May, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            r[1] = new TzDatabase.TzRule("Sudan", 1970, 1985, Month.October, 15, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(0L), "-", null);
            r[2] = new TzDatabase.TzRule("Sudan", 1971, 1971, Month.April, 30, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            // Day -1 together with Sunday is the only such pair in these factories. It mirrors the
            // tz lastSun form, so April's date follows the weekday rather than a fixed day number.
            r[3] = new TzDatabase.TzRule("Sudan", 1972, 1985, Month.April, -1, System.DayOfWeek.Sunday, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), "S", null);
            var er = new System.Collections.Generic.List<TzDatabase.TzRule>(r);

            var zi = new TzTimeZone.TzZoneInfo(n, e, er, true);
            return zi;
        }

        /// <summary>
        /// Kigali runs on LMT of 2:00:16 (72160000000 ticks) until 1935-06-01, then CAT at 2:00.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaKigali_28()
        {
            var n = "Africa/Kigali";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Kigali", new System.TimeSpan(72160000000L), "-", "LMT", 1935, Month.June, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Kigali", new System.TimeSpan(72000000000L), "-", "CAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Kinshasa runs on LMT 1:01:12 (36720000000 ticks) until 1897-11-09, then WAT at 1:00;
        /// Lubumbashi below switches on the same date but ends on CAT at 2:00.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaKinshasa_29()
        {
            var n = "Africa/Kinshasa";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Kinshasa", new System.TimeSpan(36720000000L), "-", "LMT", 1897, Month.November, 9, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Kinshasa", new System.TimeSpan(36000000000L), "-", "WAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Lagos runs on an LMT of only 0:13:36 (8160000000 ticks) until 1919-09-01, then WAT at
        /// 1:00 with no rule set.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaLagos_30()
        {
            var n = "Africa/Lagos";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Lagos", new System.TimeSpan(8160000000L), "-", "LMT", 1919, Month.September, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Lagos", new System.TimeSpan(36000000000L), "-", "WAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, true);
            return zi;
        }

        /// <summary>
        /// Libreville runs on LMT 0:37:48 (22680000000 ticks) until 1912-01-01, then WAT at 1:00.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaLibreville_31()
        {
            var n = "Africa/Libreville";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Libreville", new System.TimeSpan(22680000000L), "-", "LMT", 1912, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Libreville", new System.TimeSpan(36000000000L), "-", "WAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, true);
            return zi;
        }

        /// <summary>
        /// Lome ends on GMT at zero offset after an LMT of 0:04:52 (2920000000 ticks) until
        /// 1893-01-01.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaLome_32()
        {
            var n = "Africa/Lome";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Lome", new System.TimeSpan(2920000000L), "-", "LMT", 1893, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Lome", new System.TimeSpan(0L), "-", "GMT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, true);
            return zi;
        }

        /// <summary>
        /// Luanda goes from LMT 0:52:56 (31760000000) to AOT 0:52:04 (31240000000) at 1892-01-01,
        /// then to WAT at 1:00 on 1911-05-26; the two early offsets differ by 52 seconds.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaLuanda_33()
        {
            var n = "Africa/Luanda";

            var z = new TzDatabase.TzZone[3];
            z[0] = new TzDatabase.TzZone("Africa/Luanda", new System.TimeSpan(31760000000L), "-", "LMT", 1892, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Luanda", new System.TimeSpan(31240000000L), "-", "AOT", 1911, Month.May, 26, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, "Angola Time");
            z[2] = new TzDatabase.TzZone("Africa/Luanda", new System.TimeSpan(36000000000L), "-", "WAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Lubumbashi runs on LMT 1:49:52 (65920000000 ticks) until 1897-11-09, then CAT at 2:00.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaLubumbashi_34()
        {
            var n = "Africa/Lubumbashi";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Lubumbashi", new System.TimeSpan(65920000000L), "-", "LMT", 1897, Month.November, 9, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Lubumbashi", new System.TimeSpan(72000000000L), "-", "CAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Lusaka runs on LMT 1:53:08 (67880000000 ticks) until 1903-03-01, then CAT at 2:00. The
        /// same date closes LMT in Harare, Maputo, Maseru and Mbabane.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaLusaka_35()
        {
            var n = "Africa/Lusaka";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Lusaka", new System.TimeSpan(67880000000L), "-", "LMT", 1903, Month.March, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Lusaka", new System.TimeSpan(72000000000L), "-", "CAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Malabo runs on LMT 0:35:08 (21080000000 ticks) until 1912, GMT at zero offset until
        /// 1963-12-15, then WAT at 1:00.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaMalabo_36()
        {
            var n = "Africa/Malabo";

            var z = new TzDatabase.TzZone[3];
            z[0] = new TzDatabase.TzZone("Africa/Malabo", new System.TimeSpan(21080000000L), "-", "LMT", 1912, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Malabo", new System.TimeSpan(0L), "-", "GMT", 1963, Month.December, 15, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[2] = new TzDatabase.TzZone("Africa/Malabo", new System.TimeSpan(36000000000L), "-", "WAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, true);
            return zi;
        }

        /// <summary>
        /// Maputo runs on LMT 2:10:20 (78200000000 ticks) until 1903-03-01, then CAT at 2:00.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaMaputo_37()
        {
            var n = "Africa/Maputo";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Maputo", new System.TimeSpan(78200000000L), "-", "LMT", 1903, Month.March, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Maputo", new System.TimeSpan(72000000000L), "-", "CAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Maseru repeats Gaborone's layout with SAST in place of CAT. It runs on LMT 1:50
        /// (66000000000 ticks), then 2:00 until 1943-09-19 02:00, then the fixed "1:00" saving
        /// until 1944-03-19 02:00 for a 3:00 wall offset, then 2:00 with no end.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaMaseru_38()
        {
            var n = "Africa/Maseru";

            var z = new TzDatabase.TzZone[4];
            z[0] = new TzDatabase.TzZone("Africa/Maseru", new System.TimeSpan(66000000000L), "-", "LMT", 1903, Month.March, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Maseru", new System.TimeSpan(72000000000L), "-", "SAST", 1943, Month.September, 19, null, new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, null);
            // Because the format SAST has no %s, the abbreviation stays SAST while the wall offset
            // is 3:00, so only the offset shows the saving.
            z[2] = new TzDatabase.TzZone("Africa/Maseru", new System.TimeSpan(72000000000L), "1:00", "SAST", 1944, Month.March, 19, null, new System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[3] = new TzDatabase.TzZone("Africa/Maseru", new System.TimeSpan(72000000000L), "-", "SAST", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);

            var r = new TzDatabase.TzRule[1];
            // This rule has to keep the name "1:00" to match z[2]; Gaborone builds an identical
            // rule of its own rather than sharing this one.
            r[0] = new TzDatabase.TzRule("1:00", int.MinValue, int.MaxValue, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000L), null, null);
            var er = new System.Collections.Generic.List<TzDatabase.TzRule>(r);

            var zi = new TzTimeZone.TzZoneInfo(n, e, er, false);
            return zi;
        }

        /// <summary>
        /// Mbabane runs on LMT 2:04:24 (74640000000 ticks) until 1903-03-01, then SAST at 2:00 with
        /// no rules.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaMbabane_39()
        {
            var n = "Africa/Mbabane";

            var z = new TzDatabase.TzZone[2];
            z[0] = new TzDatabase.TzZone("Africa/Mbabane", new System.TimeSpan(74640000000L), "-", "LMT", 1903, Month.March, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Mbabane", new System.TimeSpan(72000000000L), "-", "SAST", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, false);
            return zi;
        }

        /// <summary>
        /// Mogadishu runs on LMT 3:01:28 (108880000000 ticks) until 1893-11-01, EAT 3:00 until
        /// 1931, BEAT 2:30 until 1957, then EAT 3:00 again. This is Kampala's BEAT step without the
        /// BEAUT era.
        /// </summary>
        private static TzTimeZone.TzZoneInfo InitializeZonesAfricaMogadishu_40()
        {
            var n = "Africa/Mogadishu";

            var z = new TzDatabase.TzZone[4];
            z[0] = new TzDatabase.TzZone("Africa/Mogadishu", new System.TimeSpan(108880000000L), "-", "LMT", 1893, Month.November, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[1] = new TzDatabase.TzZone("Africa/Mogadishu", new System.TimeSpan(108000000000L), "-", "EAT", 1931, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[2] = new TzDatabase.TzZone("Africa/Mogadishu", new System.TimeSpan(90000000000L), "-", "BEAT", 1957, Month.January, 1, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            z[3] = new TzDatabase.TzZone("Africa/Mogadishu", new System.TimeSpan(108000000000L), "-", "EAT", int.MaxValue, Month.December, 31, null, new System.TimeSpan(0L), TzDatabase.TimeModifier.LocalWallTime, null);
            var e = new System.Collections.Generic.List<TzDatabase.TzZone>(z);


            var zi = new TzTimeZone.TzZoneInfo(n, e, null, true);
            return zi;
        }
    }
}
