/*
 * Builds the stored time-zone history for three Indiana zones in tz database form. Each static
 * factory returns a TzZoneInfo made from a key, a list of TzZone rows in time order, and the
 * TzRule rows that those zone rows name. A zone row lasts until its own end moment. The last row
 * ends at int.MaxValue, December 31, so it stays open. A zone row whose rule field is "-" has a
 * fixed offset and applies no rule. The three methods share no state, and each call builds new
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace BrareNex.Common
	{
	public partial class TzTimeZone : TimeZone
		{
		/// <summary>
		/// Vevay's history: local mean time, then central time under US rules, then eastern
		/// standard time with and without US daylight rules. Only the "US" rule set is named, so
		/// the rule list holds just that set.
		/// </summary>
		private static TzTimeZone.TzZoneInfo InitializeZonesAmericaIndianaVevay_126()
			{
			// The same name is repeated in every TzZone row below. A rename must change the key
			// and all of those rows together.
			string key = "America/Indiana/Vevay";
			// TimeSpan values count 100-nanosecond ticks, 10,000,000 per second. The rows follow
			// tz Zone-line order: offset, rule name, format, end year, month, day, optional
			// weekday, end time and time modifier. In the first row, -204160000000 ticks is -20416
			// s, or -5:40:16. Its end time of 443840000000 ticks is 12:19:44, and 12:19:44 +
			// 5:40:16 = 18:00:00 UT. Likewise -216000000000 is -6:00, -180000000000 is -5:00 and
			// 72000000000 is 02:00. Under tz conventions, C%sT takes the active rule's letter,
			// giving CDT or CST.
			List<TzDatabase.TzZone> tzZoneList = new List<TzDatabase.TzZone>((IEnumerable<TzDatabase.TzZone>) new TzDatabase.TzZone[6]
			  {
        new TzDatabase.TzZone("America/Indiana/Vevay", new TimeSpan(-204160000000L), "-", "LMT", 1883, Month.November, 18, new DayOfWeek?(), new TimeSpan(443840000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vevay", new TimeSpan(-216000000000L), "US", "C%sT", 1954, Month.April, 25, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vevay", new TimeSpan(-180000000000L), "-", "EST", 1969, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vevay", new TimeSpan(-180000000000L), "US", "E%sT", 1973, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vevay", new TimeSpan(-180000000000L), "-", "EST", 2006, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vevay", new TimeSpan(-180000000000L), "US", "E%sT", int.MaxValue, Month.December, 31, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null)
			  });
			// Each rule row reads as name, first year, last year, month, day, optional weekday,
			// time, modifier, saving and letter. A saving of 36000000000 ticks is one hour, and
			// TimeSpan.Zero returns to standard time. A day with a weekday reads as that weekday
			// on or after the day. For example, March 8 with Sunday in 2007 gives March 11. A -1
			// with Sunday fills the tz lastSun slot. The 1945 "Peace" row is the only one timed in
			// UniversalTime, at 828000000000 ticks, which is 23:00.
			List<TzDatabase.TzRule> tzRuleList = new List<TzDatabase.TzRule>((IEnumerable<TzDatabase.TzRule>) new TzDatabase.TzRule[13]
			  {
        new TzDatabase.TzRule("US", 1918, 1919, Month.March, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1918, 1919, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1942, 1942, Month.February, 9, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "W", "War"),
        new TzDatabase.TzRule("US", 1945, 1945, Month.August, 14, new DayOfWeek?(), new TimeSpan(828000000000L), TzDatabase.TimeModifier.UniversalTime, new TimeSpan(36000000000L), "P", "Peace"),
        new TzDatabase.TzRule("US", 1945, 1945, Month.September, 30, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1967, 1973, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1967, 2006, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1974, 1974, Month.January, 6, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1975, 1975, Month.February, 23, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1976, 1986, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1987, 2006, Month.April, 1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 2007, int.MaxValue, Month.March, 8, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 2007, int.MaxValue, Month.November, 1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null)
			  });
			// All three factories pass the same trailing true along with the key and the two
			// lists.
			return new TzTimeZone.TzZoneInfo(key, tzZoneList, tzRuleList, true);
			}

		/// <summary>
		/// Vincennes switches between central and eastern time more than once. It starts central
		/// under US rules, then uses its own "Vincennes" rules, becomes eastern from 1964, turns
		/// central again under US rules from 2006 April 2, and eastern from 2007 November 4. The
		/// rule list therefore carries both the US and Vincennes sets.
		/// </summary>
		private static TzTimeZone.TzZoneInfo InitializeZonesAmericaIndianaVincennes_127()
			{
			// This key must match the zone name written in each row below.
			string key = "America/Indiana/Vincennes";
			// In the LMT row, -210070000000 ticks is -5:50:07 and the end time of 437930000000 is
			// 12:09:53. These add to 18:00:00, as in the other two zones. The 2006 April 2 02:00
			// end matches the 1987–2006 US rule, because 2006 April 1 is a Saturday. The 2007
			// November 4 end matches the November, 1, Sunday rule, because November 1 that year is
			// a Thursday. The rows between use "-" and so have no daylight time.
			List<TzDatabase.TzZone> tzZoneList = new List<TzDatabase.TzZone>((IEnumerable<TzDatabase.TzZone>) new TzDatabase.TzZone[8]
			  {
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-210070000000L), "-", "LMT", 1883, Month.November, 18, new DayOfWeek?(), new TimeSpan(437930000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-216000000000L), "US", "C%sT", 1946, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-216000000000L), "Vincennes", "C%sT", 1964, Month.April, 26, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-180000000000L), "-", "EST", 1969, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-180000000000L), "US", "E%sT", 1971, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-180000000000L), "-", "EST", 2006, Month.April, 2, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-216000000000L), "US", "C%sT", 2007, Month.November, 4, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Vincennes", new TimeSpan(-180000000000L), "US", "E%sT", int.MaxValue, Month.December, 31, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null)
			  });
			// The 22 rows are ordered by first year, so the Vincennes and US rows are interleaved.
			// The Vincennes rows differ from year to year. Starts fall at the end of April, except
			// in 1955, which starts on May 1 at TimeSpan.Zero, midnight, unlike the 02:00 used
			// everywhere else. Ends fall in September, except 1960 and 1962–1963, which end in
			// October. The rows from 1974 on repeat the Vevay list.
			List<TzDatabase.TzRule> tzRuleList = new List<TzDatabase.TzRule>((IEnumerable<TzDatabase.TzRule>) new TzDatabase.TzRule[22]
			  {
        new TzDatabase.TzRule("US", 1918, 1919, Month.March, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1918, 1919, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1942, 1942, Month.February, 9, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "W", "War"),
        new TzDatabase.TzRule("US", 1945, 1945, Month.August, 14, new DayOfWeek?(), new TimeSpan(828000000000L), TzDatabase.TimeModifier.UniversalTime, new TimeSpan(36000000000L), "P", "Peace"),
        new TzDatabase.TzRule("US", 1945, 1945, Month.September, 30, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Vincennes", 1946, 1946, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("Vincennes", 1946, 1946, Month.September, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Vincennes", 1953, 1954, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("Vincennes", 1953, 1959, Month.September, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Vincennes", 1955, 1955, Month.May, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("Vincennes", 1956, 1963, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("Vincennes", 1960, 1960, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Vincennes", 1961, 1961, Month.September, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Vincennes", 1962, 1963, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1967, 1973, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1967, 2006, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1974, 1974, Month.January, 6, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1975, 1975, Month.February, 23, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1976, 1986, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1987, 2006, Month.April, 1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 2007, int.MaxValue, Month.March, 8, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 2007, int.MaxValue, Month.November, 1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null)
			  });
			// This result has the same form as the other factories, with a two-set rule list.
			return new TzTimeZone.TzZoneInfo(key, tzZoneList, tzRuleList, true);
			}

		/// <summary>
		/// Winamac is central under US rules, then under the "Pulaski" rule set until 1961 April 30
		/// at 02:00, then eastern. It is central again under US rules from 2006 April 2, and
		/// eastern from 2007 March 11 at 02:00.
		/// </summary>
		private static TzTimeZone.TzZoneInfo InitializeZonesAmericaIndianaWinamac_128()
			{
			// This key must match the zone name written in each of the eight rows below.
			string key = "America/Indiana/Winamac";
			// In the LMT row, -207850000000 ticks is -5:46:25 and the end time of 440150000000 is
			// 12:13:35, which together give 18:00:00. The 2007 March 11 end follows from the
			// March, 8, Sunday rule: 2007 March 8 is a Thursday, so the first Sunday on or after
			// it is the 11th. At that end the zone row switches from -6:00 to -5:00.
			List<TzDatabase.TzZone> tzZoneList = new List<TzDatabase.TzZone>((IEnumerable<TzDatabase.TzZone>) new TzDatabase.TzZone[8]
			  {
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-207850000000L), "-", "LMT", 1883, Month.November, 18, new DayOfWeek?(), new TimeSpan(440150000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-216000000000L), "US", "C%sT", 1946, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-216000000000L), "Pulaski", "C%sT", 1961, Month.April, 30, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-180000000000L), "-", "EST", 1969, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-180000000000L), "US", "E%sT", 1971, Month.January, 1, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-180000000000L), "-", "EST", 2006, Month.April, 2, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-216000000000L), "US", "C%sT", 2007, Month.March, 11, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, (string) null),
        new TzDatabase.TzZone("America/Indiana/Winamac", new TimeSpan(-180000000000L), "US", "E%sT", int.MaxValue, Month.December, 31, new DayOfWeek?(), TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, (string) null)
			  });
			// The 17 rows hold the US set plus four Pulaski rows, ordered by first year. Pulaski
			// starts daylight time on the last April Sunday from 1946 to 1960. It ends in
			// September for 1946–1954 and 1957–1960, and in October for 1955–1956. Any Pulaski row
			// past the 1961 zone end is never reached, because later zone rows name only "-" or
			// "US".
			List<TzDatabase.TzRule> tzRuleList = new List<TzDatabase.TzRule>((IEnumerable<TzDatabase.TzRule>) new TzDatabase.TzRule[17]
			  {
        new TzDatabase.TzRule("US", 1918, 1919, Month.March, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1918, 1919, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1942, 1942, Month.February, 9, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "W", "War"),
        new TzDatabase.TzRule("US", 1945, 1945, Month.August, 14, new DayOfWeek?(), new TimeSpan(828000000000L), TzDatabase.TimeModifier.UniversalTime, new TimeSpan(36000000000L), "P", "Peace"),
        new TzDatabase.TzRule("US", 1945, 1945, Month.September, 30, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Pulaski", 1946, 1960, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("Pulaski", 1946, 1954, Month.September, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Pulaski", 1955, 1956, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("Pulaski", 1957, 1960, Month.September, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1967, 1973, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1967, 2006, Month.October, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null),
        new TzDatabase.TzRule("US", 1974, 1974, Month.January, 6, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1975, 1975, Month.February, 23, new DayOfWeek?(), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1976, 1986, Month.April, -1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 1987, 2006, Month.April, 1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 2007, int.MaxValue, Month.March, 8, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(36000000000L), "D", (string) null),
        new TzDatabase.TzRule("US", 2007, int.MaxValue, Month.November, 1, new DayOfWeek?(DayOfWeek.Sunday), new TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, TimeSpan.Zero, "S", (string) null)
			  });
			// This result has the same form as the other factories, with the US and Pulaski sets
			// as its rules.
			return new TzTimeZone.TzZoneInfo(key, tzZoneList, tzRuleList, true);
			}
		}
	}
