/*
 * Builds in-memory time zone records for seven Asian zones, from Asia/Kabul to Asia/Krasnoyarsk,
 * with one private static factory per zone. Each factory fills a fixed-size TzZone array and,
 * where any entry names a rule set other than "-", a TzRule array. It then wraps the zone name and
 * both lists in a new TzZoneInfo. Zone entries refer to rules through the string in their third
 * argument, which matches the first argument of the rule entries built beside them. The factories
 * share no state and can run in any order, and each call allocates fresh lists.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace BrareNex.Common
{
    public partial class TzTimeZone : System.TimeZone
    {
     // Zone Asia/Kabul
 
    private static TzTimeZone.TzZoneInfo InitializeZonesAsiaKabul_253()
    {
      // The same string is repeated as the first argument of every zone entry below, so a rename
      // must touch all of them.
      string _std_name = "Asia/Kabul";
      // The array length must equal the number of assignments that follow, because an unassigned
      // slot stays null and is copied into the list as a null entry.
      TzDatabase.TzZone[] _zones = new TzDatabase.TzZone[3];
      // 166,080,000,000 ticks at 10,000,000 per second is 16,608 s, or 4:36:48. This entry ends at
      // 1890-01-01 0:00 with the LocalWallTime modifier, and its rule string is "-".
      _zones[0] = new TzDatabase.TzZone("Asia/Kabul", new global::System.TimeSpan(166080000000L), "-", "LMT", 1890, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 144,000,000,000 ticks is exactly 4:00. This period runs until 1945-01-01.
      _zones[1] = new TzDatabase.TzZone("Asia/Kabul", new global::System.TimeSpan(144000000000L), "-", "AFT", 1945, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 162,000,000,000 ticks is 4:30. int.MaxValue with December 31 serves as an end that is
      // never reached, so this last entry stays open and the entries stay ordered by end date.
      _zones[2] = new TzDatabase.TzZone("Asia/Kabul", new global::System.TimeSpan(162000000000L), "-", "AFT", int.MaxValue, Month.December, 31, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // Null is passed for the rules because every Kabul entry names "-". The List constructor
      // copies the array, so later writes to the array would not reach the returned object.
      return new TzZoneInfo(_std_name, new global::System.Collections.Generic.List<TzDatabase.TzZone>(_zones), null, true);
    }




    // Zone Asia/Kamchatka
 
    private static TzTimeZone.TzZoneInfo InitializeZonesAsiaKamchatka_254()
    {
      // Both this zone and Krasnoyarsk pair five zone entries with the same twenty "Russia" rules.
      string _std_name = "Asia/Kamchatka";
      // The entries run in order of their end dates. Each one holds from the end of the previous
      // entry up to its own end.
      TzDatabase.TzZone[] _zones = new TzDatabase.TzZone[5];
      // 380,760,000,000 ticks is 38,076 s, or 10:34:36. This period lasts until 1922-11-10.
      _zones[0] = new TzDatabase.TzZone("Asia/Kamchatka", new global::System.TimeSpan(380760000000L), "-", "LMT", 1922, Month.November, 10, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 396,000,000,000 ticks is 11:00. The last argument carries free comment text instead of
      // null.
      _zones[1] = new TzDatabase.TzZone("Asia/Kamchatka", new global::System.TimeSpan(396000000000L), "-", "PETT", 1930, Month.June, 21, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "P-K Time");
      // 432,000,000,000 ticks is 12:00, with the "Russia" rules and a %s slot in the abbreviation.
      // The end here is 2:00 (72,000,000,000 ticks) with LocalStandardTime, unlike the midnight
      // wall-time ends used by the other entries.
      _zones[2] = new TzDatabase.TzZone("Asia/Kamchatka", new global::System.TimeSpan(432000000000L), "Russia", "PET%sT", 1991, Month.March, 31, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, null);
      // This entry drops back to 11:00 but keeps the "Russia" rules, covering 1991-03-31 up to
      // 1992-01-19. It also ends at 2:00 standard time.
      _zones[3] = new TzDatabase.TzZone("Asia/Kamchatka", new global::System.TimeSpan(396000000000L), "Russia", "PET%sT", 1992, Month.January, 19, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, null);
      // The last entry returns to 12:00 under the "Russia" rules and is left open with the
      // int.MaxValue sentinel.
      _zones[4] = new TzDatabase.TzZone("Asia/Kamchatka", new global::System.TimeSpan(432000000000L), "Russia", "PET%sT", int.MaxValue, Month.December, 31, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // The zone list is built before the rules because the final constructor takes both lists.
      var _zone_list = new global::System.Collections.Generic.List<TzDatabase.TzZone>(_zones);
      // These twenty entries match the Krasnoyarsk set exactly but are built as separate objects,
      // so any edit to the "Russia" rules must be repeated in both methods.
      TzDatabase.TzRule[] _rules = new TzDatabase.TzRule[20];
      // The rule arguments are name, first year, last year, month, day, optional weekday, a time
      // TimeSpan, a modifier, a second TimeSpan, a letter and a comment. Here the rule applies in
      // 1917 only, on July 1 at 828,000,000,000 ticks (82,800 s, or 23:00), with a second span of
      // 1:00.
      _rules[0] = new TzDatabase.TzRule("Russia", 1917, 1917, Month.July, 1, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "MST", "Moscow Summer Time");
      // Both TimeSpans are zero, which sets this 1917 entry apart from the July one above. Its
      // letter and comment are full strings rather than short letters.
      _rules[1] = new TzDatabase.TzRule("Russia", 1917, 1917, Month.December, 28, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "MMT", "Moscow Mean Time");
      // 792,000,000,000 ticks is 22:00, and the second span is 2:00 (72,000,000,000 ticks). This
      // is double the 1:00 used by the neighbouring entries.
      _rules[2] = new TzDatabase.TzRule("Russia", 1918, 1918, Month.May, 31, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(792000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(72000000000L), "MDST", "Moscow Double Summer Time");
      // The time here is 1:00 and the second span drops from 2:00 back to 1:00.
      _rules[3] = new TzDatabase.TzRule("Russia", 1918, 1918, Month.September, 16, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(36000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "MST", null);
      // The 1919 entries repeat the 1918 pattern: May 31 at 23:00 with a 2:00 span.
      _rules[4] = new TzDatabase.TzRule("Russia", 1919, 1919, Month.May, 31, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(72000000000L), "MDST", null);
      // This entry runs at 2:00 with a 1:00 span, and from here on the letters are short ("S",
      // "-", "M").
      _rules[5] = new TzDatabase.TzRule("Russia", 1919, 1919, Month.July, 1, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // A zero span with the letter "-" closes the 1919 sequence.
      _rules[6] = new TzDatabase.TzRule("Russia", 1919, 1919, Month.August, 16, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // The 1921 entries run through four steps in one year: 1:00, then 2:00, then 1:00, then
      // zero.
      _rules[7] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.February, 14, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // March 20 at 23:00 with a 2:00 span and the letter "M". This is the one rule whose comment
      // names its period.
      _rules[8] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.March, 20, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(72000000000L), "M", "Midsummer");
      // September 1 at midnight brings the span back to 1:00 with the letter "S".
      _rules[9] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.September, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // October 1 ends the 1921 sequence with a zero span.
      _rules[10] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.October, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // This is the first multi-year range: April 1 at midnight, every year 1981 through 1984
      // inclusive.
      _rules[11] = new TzDatabase.TzRule("Russia", 1981, 1984, Month.April, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // This October counterpart stops at 1983, one year before the April rule does. From 1984 the
      // September entry below supplies the zero-span change instead.
      _rules[12] = new TzDatabase.TzRule("Russia", 1981, 1983, Month.October, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // A day of -1 appears only together with a weekday, here Sunday. The time is 2:00 with
      // LocalStandardTime, and the range is 1984 through 1991.
      _rules[13] = new TzDatabase.TzRule("Russia", 1984, 1991, Month.September, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, global::System.TimeSpan.Zero, "-", null);
      // The March start for 1985 to 1991 uses the same -1/Sunday form at 2:00 standard time.
      _rules[14] = new TzDatabase.TzRule("Russia", 1985, 1991, Month.March, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new global::System.TimeSpan(36000000000L), "S", null);
      // For 1992 only, both changes use Saturday at 23:00 wall time instead of Sunday at 2:00
      // standard time.
      _rules[15] = new TzDatabase.TzRule("Russia", 1992, 1992, Month.March, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Saturday), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // This is the matching September 1992 entry with a zero span.
      _rules[16] = new TzDatabase.TzRule("Russia", 1992, 1992, Month.September, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Saturday), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // int.MaxValue as the last year leaves this March rule in force for every year from 1993 on.
      _rules[17] = new TzDatabase.TzRule("Russia", 1993, int.MaxValue, Month.March, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new global::System.TimeSpan(36000000000L), "S", null);
      // September applies only from 1993 through 1995, and October takes over from 1996. The two
      // ranges do not overlap, so each year from 1993 gets one zero-span rule.
      _rules[18] = new TzDatabase.TzRule("Russia", 1993, 1995, Month.September, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, global::System.TimeSpan.Zero, "-", null);
      // This open-ended October rule pairs with the open March rule to give a start and an end in
      // every year from 1996.
      _rules[19] = new TzDatabase.TzRule("Russia", 1996, int.MaxValue, Month.October, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, global::System.TimeSpan.Zero, "-", null);
      // The rule array is copied into a List in the same way as the zones.
      return new TzZoneInfo(_std_name, _zone_list, new global::System.Collections.Generic.List<TzDatabase.TzRule>(_rules), true);
    }




    // Zone Asia/Karachi
 
    private static TzTimeZone.TzZoneInfo InitializeZonesAsiaKarachi_255()
    {
      // Six entries are built here, and one of them switches to a rule set whose name is "1:00".
      string _std_name = "Asia/Karachi";
      TzDatabase.TzZone[] _zones = new TzDatabase.TzZone[6];
      // 160,920,000,000 ticks is 16,092 s, or 4:28:12. This period lasts until 1907-01-01.
      _zones[0] = new TzDatabase.TzZone("Asia/Karachi", new global::System.TimeSpan(160920000000L), "-", "LMT", 1907, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 198,000,000,000 ticks is 5:30, with no rules until 1942-09-01.
      _zones[1] = new TzDatabase.TzZone("Asia/Karachi", new global::System.TimeSpan(198000000000L), "-", "IST", 1942, Month.September, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // This entry keeps 5:30 but names the rule set "1:00", which matches the first entry of the
      // rules array below. It holds until 1945-10-15.
      _zones[2] = new TzDatabase.TzZone("Asia/Karachi", new global::System.TimeSpan(198000000000L), "1:00", "IST", 1945, Month.October, 15, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // The rule string goes back to "-" until 1951-09-30, while the abbreviation stays "IST".
      _zones[3] = new TzDatabase.TzZone("Asia/Karachi", new global::System.TimeSpan(198000000000L), "-", "IST", 1951, Month.September, 30, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 180,000,000,000 ticks is 5:00. This period lasts until 1971-03-26.
      _zones[4] = new TzDatabase.TzZone("Asia/Karachi", new global::System.TimeSpan(180000000000L), "-", "KART", 1971, Month.March, 26, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Karachi Time");
      // The open-ended last entry uses the "Pakistan" rules with the abbreviation template
      // "PK%sT".
      _zones[5] = new TzDatabase.TzZone("Asia/Karachi", new global::System.TimeSpan(180000000000L), "Pakistan", "PK%sT", int.MaxValue, Month.December, 31, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Pakistan Time");
      var _zone_list = new global::System.Collections.Generic.List<TzDatabase.TzZone>(_zones);
      // The five entries hold one "1:00" rule and four "Pakistan" rules in a single list. Each
      // zone entry picks rules by name.
      TzDatabase.TzRule[] _rules = new TzDatabase.TzRule[5];
      // A year range from int.MinValue to int.MaxValue makes the rule match any year, on January 1
      // at 0:00 with a 1:00 span. The letter and comment are both null.
      _rules[0] = new TzDatabase.TzRule("1:00", int.MinValue, int.MaxValue, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), null, null);
      // Day 2 is given together with Sunday. The time of 600,000,000 ticks is 60 s, or 0:01. This
      // rule applies in 2002 only.
      _rules[1] = new TzDatabase.TzRule("Pakistan", 2002, 2002, Month.April, 2, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(600000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // The October 2002 counterpart uses the same day, weekday and 0:01 time with a zero span and
      // the letter "-".
      _rules[2] = new TzDatabase.TzRule("Pakistan", 2002, 2002, Month.October, 2, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(600000000L), TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // The 2008 pair uses fixed dates with no weekday: June 1 with a 1:00 span.
      _rules[3] = new TzDatabase.TzRule("Pakistan", 2008, 2008, Month.June, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // September 1, 2008 sets the span back to zero.
      _rules[4] = new TzDatabase.TzRule("Pakistan", 2008, 2008, Month.September, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // The list passed here holds the "1:00" rule and the "Pakistan" rules together.
      return new TzZoneInfo(_std_name, _zone_list, new global::System.Collections.Generic.List<TzDatabase.TzRule>(_rules), true);
    }




    // Zone Asia/Kashgar
 
    private static TzTimeZone.TzZoneInfo InitializeZonesAsiaKashgar_256()
    {
      // Four zone entries use the three "PRC" rules.
      string _std_name = "Asia/Kashgar";
      TzDatabase.TzZone[] _zones = new TzDatabase.TzZone[4];
      // 182,360,000,000 ticks is 18,236 s, or 5:03:56. The comment string is free text carried
      // with the entry.
      _zones[0] = new TzDatabase.TzZone("Asia/Kashgar", new global::System.TimeSpan(182360000000L), "-", "LMT", 1928, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "or Kashi or Kaxgar");
      // 5:30 with the abbreviation "KAST" until 1940-01-01.
      _zones[1] = new TzDatabase.TzZone("Asia/Kashgar", new global::System.TimeSpan(198000000000L), "-", "KAST", 1940, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Kashgar Time");
      // 5:00 until 1980-05-01, keeping the same abbreviation.
      _zones[2] = new TzDatabase.TzZone("Asia/Kashgar", new global::System.TimeSpan(180000000000L), "-", "KAST", 1980, Month.May, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 288,000,000,000 ticks is 8:00. The open-ended last entry uses the "PRC" rules with the
      // template "C%sT".
      _zones[3] = new TzDatabase.TzZone("Asia/Kashgar", new global::System.TimeSpan(288000000000L), "PRC", "C%sT", int.MaxValue, Month.December, 31, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      var _zone_list = new global::System.Collections.Generic.List<TzDatabase.TzZone>(_zones);
      // The letters in this set are "D" and "S". The zero-span rule carries "S" rather than the
      // "-" used by the Russia and Pakistan sets.
      TzDatabase.TzRule[] _rules = new TzDatabase.TzRule[3];
      // This rule applies in 1986 only: May 4 at midnight, with a 1:00 span and the letter "D".
      _rules[0] = new TzDatabase.TzRule("PRC", 1986, 1986, Month.May, 4, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "D", null);
      // September, day 11 with Sunday, from 1986 through 1991, with a zero span and the letter
      // "S".
      _rules[1] = new TzDatabase.TzRule("PRC", 1986, 1991, Month.September, 11, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "S", null);
      // The April rule starts in 1987 because the 1986 start is covered by the fixed May 4 entry
      // above. Both the April and September rules end in 1991.
      _rules[2] = new TzDatabase.TzRule("PRC", 1987, 1991, Month.April, 10, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "D", null);
      // The zone list and the rule list are handed to the constructor together.
      return new TzZoneInfo(_std_name, _zone_list, new global::System.Collections.Generic.List<TzDatabase.TzRule>(_rules), true);
    }




    // Zone Asia/Katmandu
 
    private static TzTimeZone.TzZoneInfo InitializeZonesAsiaKatmandu_257()
    {
      // Three entries are built here and no rules, as every entry names "-".
      string _std_name = "Asia/Katmandu";
      TzDatabase.TzZone[] _zones = new TzDatabase.TzZone[3];
      // 204,760,000,000 ticks is 20,476 s, or 5:41:16. This period lasts until 1920-01-01.
      _zones[0] = new TzDatabase.TzZone("Asia/Katmandu", new global::System.TimeSpan(204760000000L), "-", "LMT", 1920, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 5:30 until 1986-01-01.
      _zones[1] = new TzDatabase.TzZone("Asia/Katmandu", new global::System.TimeSpan(198000000000L), "-", "IST", 1986, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 207,000,000,000 ticks is 20,700 s, or 5:45. This last entry is open-ended.
      _zones[2] = new TzDatabase.TzZone("Asia/Katmandu", new global::System.TimeSpan(207000000000L), "-", "NPT", int.MaxValue, Month.December, 31, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Nepal Time");
      // Null is passed for the rules, as in Kabul.
      return new TzZoneInfo(_std_name, new global::System.Collections.Generic.List<TzDatabase.TzZone>(_zones), null, true);
    }




    // Zone Asia/Kolkata
 
    private static TzTimeZone.TzZoneInfo InitializeZonesAsiaKolkata_258()
    {
      // Six entries are built here, and one of them names the "1:00" rule set, as in Karachi.
      string _std_name = "Asia/Kolkata";
      TzDatabase.TzZone[] _zones = new TzDatabase.TzZone[6];
      // 212,080,000,000 ticks is 21,208 s, or 5:53:28. This period lasts until 1880-01-01.
      _zones[0] = new TzDatabase.TzZone("Asia/Kolkata", new global::System.TimeSpan(212080000000L), "-", "LMT", 1880, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Kolkata");
      // 212,000,000,000 ticks is 5:53:20, which is 80,000,000 ticks (8 s) less than the entry
      // before. This period lasts until 1941-10-01.
      _zones[1] = new TzDatabase.TzZone("Asia/Kolkata", new global::System.TimeSpan(212000000000L), "-", "HMT", 1941, Month.October, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Howrah Mean Time?");
      // 234,000,000,000 ticks is 6:30. This period lasts until 1942-05-15.
      _zones[2] = new TzDatabase.TzZone("Asia/Kolkata", new global::System.TimeSpan(234000000000L), "-", "BURT", 1942, Month.May, 15, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Burma Time");
      // Two entries end in 1942, so their months and days alone keep them in order. This one is
      // 5:30 until September 1.
      _zones[3] = new TzDatabase.TzZone("Asia/Kolkata", new global::System.TimeSpan(198000000000L), "-", "IST", 1942, Month.September, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // This entry names the "1:00" set until 1945-10-15.
      _zones[4] = new TzDatabase.TzZone("Asia/Kolkata", new global::System.TimeSpan(198000000000L), "1:00", "IST", 1945, Month.October, 15, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // The last entry, 5:30 with the rule string "-", is left open.
      _zones[5] = new TzDatabase.TzZone("Asia/Kolkata", new global::System.TimeSpan(198000000000L), "-", "IST", int.MaxValue, Month.December, 31, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      var _zone_list = new global::System.Collections.Generic.List<TzDatabase.TzZone>(_zones);
      // This single rule matches Karachi's "1:00" entry but is a separate object.
      TzDatabase.TzRule[] _rules = new TzDatabase.TzRule[1];
      // This rule covers every year on January 1 with a 1:00 span and null letter and comment.
      _rules[0] = new TzDatabase.TzRule("1:00", int.MinValue, int.MaxValue, Month.January, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), null, null);
      // Only the "1:00" rule is passed here, because no Kolkata entry names any other set.
      return new TzZoneInfo(_std_name, _zone_list, new global::System.Collections.Generic.List<TzDatabase.TzRule>(_rules), true);
    }




    // Zone Asia/Krasnoyarsk
 
    private static TzTimeZone.TzZoneInfo InitializeZonesAsiaKrasnoyarsk_259()
    {
      // This zone follows the same layout as Kamchatka, with different zone spans and the same
      // twenty rules.
      string _std_name = "Asia/Krasnoyarsk";
      TzDatabase.TzZone[] _zones = new TzDatabase.TzZone[5];
      // 222,800,000,000 ticks is 22,280 s, or 6:11:20. This period lasts until 1920-01-06.
      _zones[0] = new TzDatabase.TzZone("Asia/Krasnoyarsk", new global::System.TimeSpan(222800000000L), "-", "LMT", 1920, Month.January, 6, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      // 216,000,000,000 ticks is 6:00. This period lasts until 1930-06-21.
      _zones[1] = new TzDatabase.TzZone("Asia/Krasnoyarsk", new global::System.TimeSpan(216000000000L), "-", "KRAT", 1930, Month.June, 21, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Krasnoyarsk Time");
      // 252,000,000,000 ticks is 7:00 under the "Russia" rules. The end is 1991-03-31 at 2:00
      // standard time.
      _zones[2] = new TzDatabase.TzZone("Asia/Krasnoyarsk", new global::System.TimeSpan(252000000000L), "Russia", "KRA%sT", 1991, Month.March, 31, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, null);
      // The span drops to 6:00 from 1991-03-31 until 1992-01-19 at 2:00 standard time, still under
      // the "Russia" rules.
      _zones[3] = new TzDatabase.TzZone("Asia/Krasnoyarsk", new global::System.TimeSpan(216000000000L), "Russia", "KRA%sT", 1992, Month.January, 19, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, null);
      // The last entry returns to 7:00 and is left open.
      _zones[4] = new TzDatabase.TzZone("Asia/Krasnoyarsk", new global::System.TimeSpan(252000000000L), "Russia", "KRA%sT", int.MaxValue, Month.December, 31, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null);
      var _zone_list = new global::System.Collections.Generic.List<TzDatabase.TzZone>(_zones);
      // These twenty rules mirror the Kamchatka set entry for entry and must stay in step with it.
      TzDatabase.TzRule[] _rules = new TzDatabase.TzRule[20];
      // 1917 only, July 1 at 23:00 with a 1:00 span.
      _rules[0] = new TzDatabase.TzRule("Russia", 1917, 1917, Month.July, 1, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "MST", "Moscow Summer Time");
      _rules[1] = new TzDatabase.TzRule("Russia", 1917, 1917, Month.December, 28, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "MMT", "Moscow Mean Time");
      // 1918 only, at 22:00 with a 2:00 span.
      _rules[2] = new TzDatabase.TzRule("Russia", 1918, 1918, Month.May, 31, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(792000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(72000000000L), "MDST", "Moscow Double Summer Time");
      _rules[3] = new TzDatabase.TzRule("Russia", 1918, 1918, Month.September, 16, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(36000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "MST", null);
      _rules[4] = new TzDatabase.TzRule("Russia", 1919, 1919, Month.May, 31, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(72000000000L), "MDST", null);
      _rules[5] = new TzDatabase.TzRule("Russia", 1919, 1919, Month.July, 1, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      _rules[6] = new TzDatabase.TzRule("Russia", 1919, 1919, Month.August, 16, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      _rules[7] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.February, 14, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      // This rule uses the letter "M" with a 2:00 span, between the two "S" entries of 1921.
      _rules[8] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.March, 20, new global::System.Nullable<global::System.DayOfWeek>(), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(72000000000L), "M", "Midsummer");
      _rules[9] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.September, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      _rules[10] = new TzDatabase.TzRule("Russia", 1921, 1921, Month.October, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // April 1 from 1981 through 1984 at midnight wall time.
      _rules[11] = new TzDatabase.TzRule("Russia", 1981, 1984, Month.April, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      _rules[12] = new TzDatabase.TzRule("Russia", 1981, 1983, Month.October, 1, new global::System.Nullable<global::System.DayOfWeek>(), global::System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // Day -1 with Sunday at 2:00 standard time, for 1984 through 1991.
      _rules[13] = new TzDatabase.TzRule("Russia", 1984, 1991, Month.September, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, global::System.TimeSpan.Zero, "-", null);
      _rules[14] = new TzDatabase.TzRule("Russia", 1985, 1991, Month.March, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new global::System.TimeSpan(36000000000L), "S", null);
      // The 1992 entries use Saturday at 23:00 wall time.
      _rules[15] = new TzDatabase.TzRule("Russia", 1992, 1992, Month.March, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Saturday), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, new global::System.TimeSpan(36000000000L), "S", null);
      _rules[16] = new TzDatabase.TzRule("Russia", 1992, 1992, Month.September, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Saturday), new global::System.TimeSpan(828000000000L), TzDatabase.TimeModifier.LocalWallTime, global::System.TimeSpan.Zero, "-", null);
      // This rule is open-ended through int.MaxValue.
      _rules[17] = new TzDatabase.TzRule("Russia", 1993, int.MaxValue, Month.March, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, new global::System.TimeSpan(36000000000L), "S", null);
      // September rule for 1993 to 1995. The October rule takes over from 1996.
      _rules[18] = new TzDatabase.TzRule("Russia", 1993, 1995, Month.September, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, global::System.TimeSpan.Zero, "-", null);
      _rules[19] = new TzDatabase.TzRule("Russia", 1996, int.MaxValue, Month.October, -1, new global::System.Nullable<global::System.DayOfWeek>(global::System.DayOfWeek.Sunday), new global::System.TimeSpan(72000000000L), TzDatabase.TimeModifier.LocalStandardTime, global::System.TimeSpan.Zero, "-", null);
      // The Krasnoyarsk zone list and its own copy of the "Russia" rules are returned together.
      return new TzZoneInfo(_std_name, _zone_list, new global::System.Collections.Generic.List<TzDatabase.TzRule>(_rules), true);
    }
  
    }
}
