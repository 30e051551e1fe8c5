/*
 * Builds the full offset history of eight named time zones, each as a TzZoneInfo made from
 * literals. Each method lists TzZone entries in time order. Each entry gives a UTC offset in
 * seconds, a rule-set name ("-" for none), an abbreviation format, and the year, month, day and
 * time until which it applies. When an entry names a rule set, the method also builds a list of
 * TzRule lines for daylight saving. The methods take no arguments and share no state, so every
 * call returns a new object. The last entry of every list has year Int32.MaxValue, so it stays in
 * force with no end.
 */
namespace BrareNex.Common {

	using System;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using TzZone = BrareNex.Common.TzDatabase.TzZone;
	using TzRule = BrareNex.Common.TzDatabase.TzRule;
	using TimeModifier = BrareNex.Common.TzDatabase.TimeModifier;

	[Serializable, XmlType(Namespace = "www.brarenex.com"), SoapType(Namespace = "www.brarenex.com")]
	public partial class TzTimeZone : TimeZone
	{

		/// <summary>
		/// Oral starts at a local mean time of 12324 s, which is 3:25:24, and later uses whole-hour
		/// offsets. The entry ending 1981 Oct 1 names the fixed "1:00" rule, so its wall clock is
		/// 18000 + 3600 = 21600 s, or 6:00, ahead of UTC. The entries naming RussiaAsia take their
		/// saving and letter from the rule list built below.
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaOral_272()
		{
			// Matches the first argument of every TzZone entry in this method.
			const string name = "Asia/Oral";
			// The entry ending 1989 Mar 26 stops at 2:00 (7200 s) local wall time rather than at
			// midnight. In URA%sT, %s takes the rule's letter: "S" gives URAST, and "-" gives no
			// letter in tz notation, so the result is URAT.
			var zones = new TzZone[] {
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(12324), "-", "LMT", 1924, Month.May, 2, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "or Ural'sk"),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(14400), "-", "URAT", 1930, Month.June, 21, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Ural'sk time"),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(18000), "-", "URAT", 1981, Month.April, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(18000), "1:00", "URAST", 1981, Month.October, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(21600), "-", "URAT", 1982, Month.April, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(18000), "RussiaAsia", "URA%sT", 1989, Month.March, 26, null, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(14400), "RussiaAsia", "URA%sT", 1991, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(14400), "-", "URAT", 1991, Month.December, 16, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "independence"),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(14400), "RussiaAsia", "ORA%sT", 2005, Month.March, 15, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Oral Time"),
				new TzZone("Asia/Oral", TimeSpan.FromSeconds(18000), "-", "ORAT", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
			};
			// The List constructor copies the array's references into a new list, which is handed
			// to TzZoneInfo.
			var zoneList = new List<TzZone>(zones);
			// The "1:00" rule spans every year from Int32.MinValue to Int32.MaxValue with a 3600 s
			// save, so a zone entry that names "1:00" gets one fixed hour of saving. The
			// RussiaAsia lines give year ranges, a month, a day and a start time. Their save is
			// 3600 s with letter "S" while daylight time applies, and zero with letter "-" when it
			// ends.
			var rules = new TzRule[] {
				new TzRule("1:00", Int32.MinValue, Int32.MaxValue, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, TimeSpan.FromSeconds(3600), null, null),
				new TzRule("RussiaAsia", 1981, 1984, Month.April, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1981, 1983, Month.October, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1984, 1991, Month.September, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1985, 1991, Month.March, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1992, 1992, Month.March, -1, DayOfWeek.Saturday, TimeSpan.FromSeconds(23*60*60), TimeModifier.LocalWallTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1992, 1992, Month.September, -1, DayOfWeek.Saturday, TimeSpan.FromSeconds(23*60*60), TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1993, Int32.MaxValue, Month.March, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1993, 1995, Month.September, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1996, Int32.MaxValue, Month.October, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
			};
			// The rule list goes in alongside the zones, because several entries name RussiaAsia
			// or "1:00".
			return new TzZoneInfo(name, zoneList, new List<TzRule>(rules), true);
		}

		/// <summary>
		/// Phnom Penh has fixed offsets only. They step from 25180 s (6:59:40) to 25580 s
		/// (7:06:20), then 7:00, then 8:00, and settle at 25200 s (7:00).
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaPhnom_Penh_273()
		{
			const string name = "Asia/Phnom_Penh";
			// The SMT entry ends at 60 s, which is 0:01 local wall time on 1911 Mar 11, not at
			// midnight.
			var zones = new TzZone[] {
				new TzZone("Asia/Phnom_Penh", TimeSpan.FromSeconds(25180), "-", "LMT", 1906, Month.June, 9, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Phnom_Penh", TimeSpan.FromSeconds(25580), "-", "SMT", 1911, Month.March, 11, null, TimeSpan.FromSeconds(60), TimeModifier.LocalWallTime, "Saigon MT?"),
				new TzZone("Asia/Phnom_Penh", TimeSpan.FromSeconds(25200), "-", "ICT", 1912, Month.May, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Phnom_Penh", TimeSpan.FromSeconds(28800), "-", "ICT", 1931, Month.May, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Phnom_Penh", TimeSpan.FromSeconds(25200), "-", "ICT", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
			};
			var zoneList = new List<TzZone>(zones);
			// Null is passed for the rules because every entry above has "-" as its rule-set name.
			return new TzZoneInfo(name, zoneList, null, true);
		}

		/// <summary>
		/// Pontianak has nine entries and no rule set. The first 26240 s (7:17:20) is kept for both
		/// LMT and PMT. After that, half-hour offsets of 27000 s (7:30) alternate with 9:00 and
		/// 8:00, until the open-ended 25200 s (7:00).
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaPontianak_274()
		{
			const string name = "Asia/Pontianak";
			// The JST entry at 32400 s (9:00) sits between two WIT entries at 27000 s, and runs
			// until 1945 Sep 23.
			var zones = new TzZone[] {
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(26240), "-", "LMT", 1908, Month.May, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(26240), "-", "PMT", 1932, Month.November, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Pontianak MT"),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(27000), "-", "WIT", 1942, Month.January, 29, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(32400), "-", "JST", 1945, Month.September, 23, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(27000), "-", "WIT", 1948, Month.May, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(28800), "-", "WIT", 1950, Month.May, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(27000), "-", "WIT", 1964, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(28800), "-", "CIT", 1988, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pontianak", TimeSpan.FromSeconds(25200), "-", "WIT", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
			};
			var zoneList = new List<TzZone>(zones);
			return new TzZoneInfo(name, zoneList, null, false);
		}

		/// <summary>
		/// Pyongyang switches between 30600 s (8:30) and 32400 s (9:00). An 8:00 span ends 1961 Aug
		/// 10, and LMT is 30180 s, or 8:23:00.
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaPyongyang_275()
		{
			const string name = "Asia/Pyongyang";
			// Each until date closes its entry. For example, KST at 9:00 holds from 1932 Jan 1
			// until 1954 Mar 21, and then 8:00 takes over.
			var zones = new TzZone[] {
				new TzZone("Asia/Pyongyang", TimeSpan.FromSeconds(30180), "-", "LMT", 1890, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pyongyang", TimeSpan.FromSeconds(30600), "-", "KST", 1904, Month.December, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pyongyang", TimeSpan.FromSeconds(32400), "-", "KST", 1928, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pyongyang", TimeSpan.FromSeconds(30600), "-", "KST", 1932, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pyongyang", TimeSpan.FromSeconds(32400), "-", "KST", 1954, Month.March, 21, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pyongyang", TimeSpan.FromSeconds(28800), "-", "KST", 1961, Month.August, 10, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Pyongyang", TimeSpan.FromSeconds(32400), "-", "KST", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
			};
			var zoneList = new List<TzZone>(zones);
			return new TzZoneInfo(name, zoneList, null, true);
		}

		/// <summary>
		/// Qatar has three entries: LMT of 12368 s (3:26:08) until 1920, 14400 s (4:00) until 1972
		/// Jun 1, and then 10800 s (3:00) with no end.
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaQatar_276()
		{
			const string name = "Asia/Qatar";
			var zones = new TzZone[] {
				new TzZone("Asia/Qatar", TimeSpan.FromSeconds(12368), "-", "LMT", 1920, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Al Dawhah / Doha"),
				new TzZone("Asia/Qatar", TimeSpan.FromSeconds(14400), "-", "GST", 1972, Month.June, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qatar", TimeSpan.FromSeconds(10800), "-", "AST", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
			};
			var zoneList = new List<TzZone>(zones);
			return new TzZoneInfo(name, zoneList, null, true);
		}

		/// <summary>
		/// Qyzylorda follows the same pattern as Oral and builds its own copy of the same rule
		/// lines. It has a fixed "1:00" saving in 1981 and RussiaAsia from 1982 Apr 1 to 1991 Jan
		/// 1. From 1992 Jan 19 until 2005 Mar 15 it uses RussiaAsia again on a 21600 s base.
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaQyzylorda_277()
		{
			const string name = "Asia/Qyzylorda";
			// The entry ending 1992 Jan 19 stops at 2:00 (7200 s) local wall time. LMT is 15712 s,
			// which is 4:21:52.
			var zones = new TzZone[] {
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(15712), "-", "LMT", 1924, Month.May, 2, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(14400), "-", "KIZT", 1930, Month.June, 21, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Kizilorda Time"),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(18000), "-", "KIZT", 1981, Month.April, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(18000), "1:00", "KIZST", 1981, Month.October, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(21600), "-", "KIZT", 1982, Month.April, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(18000), "RussiaAsia", "KIZ%sT", 1991, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(18000), "-", "KIZT", 1991, Month.December, 16, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "independence"),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(18000), "-", "QYZT", 1992, Month.January, 19, null, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(21600), "RussiaAsia", "QYZ%sT", 2005, Month.March, 15, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Qyzylorda", TimeSpan.FromSeconds(21600), "-", "QYZT", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
			};
			var zoneList = new List<TzZone>(zones);
			// Day -1 with a weekday follows tz notation for the last such weekday of the month.
			// For example, from 1993 on, daylight time starts on the last Sunday of March at 2:00
			// standard time. The 1992 pair is different: it switches at 23:00 (82800 s) wall time
			// on the last Saturday of March and of September.
			var rules = new TzRule[] {
				new TzRule("1:00", Int32.MinValue, Int32.MaxValue, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, TimeSpan.FromSeconds(3600), null, null),
				new TzRule("RussiaAsia", 1981, 1984, Month.April, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1981, 1983, Month.October, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1984, 1991, Month.September, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1985, 1991, Month.March, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1992, 1992, Month.March, -1, DayOfWeek.Saturday, TimeSpan.FromSeconds(23*60*60), TimeModifier.LocalWallTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1992, 1992, Month.September, -1, DayOfWeek.Saturday, TimeSpan.FromSeconds(23*60*60), TimeModifier.LocalWallTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1993, Int32.MaxValue, Month.March, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.FromSeconds(3600), "S", null),
				new TzRule("RussiaAsia", 1993, 1995, Month.September, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
				new TzRule("RussiaAsia", 1996, Int32.MaxValue, Month.October, -1, DayOfWeek.Sunday, TimeSpan.FromSeconds(2*60*60), TimeModifier.LocalStandardTime, TimeSpan.Zero, "-", null),
			};
			// Both the zones and the rule list are passed here, as in the Oral method.
			return new TzZoneInfo(name, zoneList, new List<TzRule>(rules), true);
		}

		/// <summary>
		/// Rangoon's LMT of 23080 s (6:24:40) gives way to RMT of 23076 s (6:24:36) until 1920.
		/// After that the offset is 23400 s (6:30), apart from a JST span at 9:00 that ends 1945
		/// May 3.
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaRangoon_278()
		{
			const string name = "Asia/Rangoon";
			var zones = new TzZone[] {
				new TzZone("Asia/Rangoon", TimeSpan.FromSeconds(23080), "-", "LMT", 1880, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "or Yangon"),
				new TzZone("Asia/Rangoon", TimeSpan.FromSeconds(23076), "-", "RMT", 1920, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Rangoon Mean Time?"),
				new TzZone("Asia/Rangoon", TimeSpan.FromSeconds(23400), "-", "BURT", 1942, Month.May, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Burma Time"),
				new TzZone("Asia/Rangoon", TimeSpan.FromSeconds(32400), "-", "JST", 1945, Month.May, 3, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Rangoon", TimeSpan.FromSeconds(23400), "-", "MMT", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, "Myanmar Time"),
			};
			var zoneList = new List<TzZone>(zones);
			return new TzZoneInfo(name, zoneList, null, true);
		}

		/// <summary>
		/// Riyadh has the shortest history here: 11212 s (3:06:52) until 1950 Jan 1, then 10800 s
		/// (3:00) with no end.
		/// </summary>
		private static TzZoneInfo InitializeZonesAsiaRiyadh_279()
		{
			const string name = "Asia/Riyadh";
			var zones = new TzZone[] {
				new TzZone("Asia/Riyadh", TimeSpan.FromSeconds(11212), "-", "LMT", 1950, Month.January, 1, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
				new TzZone("Asia/Riyadh", TimeSpan.FromSeconds(10800), "-", "AST", Int32.MaxValue, Month.December, 31, null, TimeSpan.Zero, TimeModifier.LocalWallTime, null),
			};
			var zoneList = new List<TzZone>(zones);
			return new TzZoneInfo(name, zoneList, null, true);
		}

	}
}
