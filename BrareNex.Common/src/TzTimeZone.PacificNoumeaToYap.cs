/*
 * Builds the time zone data for sixteen Pacific zones, one static method per zone, and each method
 * returns a new TzZoneInfo. Each method fills a list of TzDatabase.TzZone rows in ascending order
 * of their end dates, and the list closes with an open-ended row whose year is int.MaxValue. A
 * list of TzDatabase.TzRule rows is added only where a row names a rule set instead of "-". The
 * name, the rows, the rules or null, and a boolean flag go to the TzZoneInfo constructor. The
 * methods share no state, so they can run in any order, and each call builds fresh lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BrareNex.Common {
	public partial class TzTimeZone : TimeZone
	{
		#region Zone Table Initialization
		/// <summary>
		/// Noumea starts at +11:05:48, and that first row ends on 13 January 1912. After that the
		/// base offset is +11:00, and the NC rules add saved time on top of it.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificNoumea_520()
		{
			var name = "Pacific/Noumea";
			// Each row gives its zone name, UTC offset, rule set or "-", abbreviation format and
			// end date, with the end time read as local wall time. In NC%sT, the rule letter
			// replaces %s, and "-" stands for no letter, as in the tz database. While an S rule
			// holds, the name is NCST at +12:00; otherwise it is NCT at +11:00.
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Noumea", new TimeSpan(0,11,5,48),"-", "LMT", 1912, Month.January, 13, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Noumea", new TimeSpan(0,11,0,0),"NC", "NC%sT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null)
			};
			// There are two saving periods here, 1977–78 and 1996–97. The first pair switches at
			// midnight wall time. The second pair switches at 2:00 standard time, so the March
			// 1997 end falls at 3:00 on the clock. Day 1 with Sunday mirrors the tz "first Sunday
			// on or after" form. A null weekday means a fixed date.
			var rules = new List<TzDatabase.TzRule> {
				new TzDatabase.TzRule("NC", 1977, 1978, Month.December, 1, DayOfWeek.Sunday, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(0,1,0,0), "S", null),
				new TzDatabase.TzRule("NC", 1978, 1979, Month.February, 27, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(0,0,0), "-", null),
				new TzDatabase.TzRule("NC", 1996, 1996, Month.December, 1, null, new TimeSpan(0,2,0,0), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(0,1,0,0), "S", null),
				new TzDatabase.TzRule("NC", 1997, 1997, Month.March, 2, null, new TimeSpan(0,2,0,0), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(0,0,0), "-", null)
			};
			return new TzZoneInfo(name, zones, rules, false);
		}
		/// <summary>
		/// The first two offsets differ by exactly 24 hours, since 12:37:12 + 11:22:48 = 24:00:00.
		/// So on 5 July 1879 the local date repeats while UTC carries on.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificPago_Pago_521()
		{
			var name = "Pacific/Pago_Pago";
			// A negative TimeSpan needs every part negative, as in (0,-11,-22,-48). Mixed signs
			// give another value: (0,-11,22,48) is -10:37:12. The last three rows share -11:00, so
			// in 1967 and 1983 only the abbreviation changes.
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,12,37,12),"-", "LMT", 1879, Month.July, 5, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,-22,-48),"-", "LMT", 1911, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,-30,0),"-", "SAMT", 1950, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Samoa Time"),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,0,0),"-", "NST", 1967, Month.April, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "N=Nome"),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,0,0),"-", "BST", 1983, Month.November, 30, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "B=Bering"),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,0,0),"-", "SST", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "S=Samoa")
			};
			// No row names a rule set, so rules stay null.
			return new TzZoneInfo(name, zones, null, false);
		}
		/// <summary>
		/// Palau has two fixed rows: +8:57:56 until the start of 1901, then +9:00 with no end.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificPalau_522()
		{
			var name = "Pacific/Palau";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Palau", new TimeSpan(0,8,57,56),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Koror"),
				new TzDatabase.TzZone("Pacific/Palau", new TimeSpan(0,9,0,0),"-", "PWT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Palau Time")
			};
			// This method passes true as the last argument. So do the Ponape, Saipan, Tarawa,
			// Truk, Wake and Yap methods; the other nine pass false.
			return new TzZoneInfo(name, zones, null, true);
		}
		/// <summary>
		/// Pitcairn moves toward UTC twice. It goes from -8:40:20 to -8:30 in 1901, then to -8:00
		/// on 27 April 1998, where the clocks jump forward 30 minutes.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificPitcairn_523()
		{
			var name = "Pacific/Pitcairn";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Pitcairn", new TimeSpan(0,-8,-40,-20),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Adamstown"),
				new TzDatabase.TzZone("Pacific/Pitcairn", new TimeSpan(0,-8,-30,0),"-", "PNT", 1998, Month.April, 27, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Pitcairn", new TimeSpan(0,-8,0,0),"-", "PST", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Pitcairn Standard Time")
			};
			return new TzZoneInfo(name, zones, null, false);
		}
		/// <summary>
		/// Ponape is +10:32:52 until 1901, then +11:00 as PONT with no end.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificPonape_524()
		{
			var name = "Pacific/Ponape";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Ponape", new TimeSpan(0,10,32,52),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Kolonia"),
				new TzDatabase.TzZone("Pacific/Ponape", new TimeSpan(0,11,0,0),"-", "PONT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Ponape Time")
			};
			return new TzZoneInfo(name, zones, null, true);
		}
		/// <summary>
		/// The first two offsets differ by only 8 seconds (9:48:40 against 9:48:32), so clocks go
		/// back 8 seconds at the start of 1880. From 1895 the offset is a whole +10:00.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificPort_Moresby_525()
		{
			var name = "Pacific/Port_Moresby";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Port_Moresby", new TimeSpan(0,9,48,40),"-", "LMT", 1880, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Port_Moresby", new TimeSpan(0,9,48,32),"-", "PMMT", 1895, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Port Moresby Mean Time"),
				new TzDatabase.TzZone("Pacific/Port_Moresby", new TimeSpan(0,10,0,0),"-", "PGT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Papua New Guinea Time")
			};
			return new TzZoneInfo(name, zones, null, false);
		}
		/// <summary>
		/// The -10:30 row ends on 12 November 1978, the same day the first Cook rule starts. So
		/// local time goes straight from -10:30 to -9:30.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificRarotonga_526()
		{
			var name = "Pacific/Rarotonga";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Rarotonga", new TimeSpan(0,-10,-39,-4),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Avarua"),
				new TzDatabase.TzZone("Pacific/Rarotonga", new TimeSpan(0,-10,-30,0),"-", "CKT", 1978, Month.November, 12, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Cook Is Time"),
				new TzDatabase.TzZone("Pacific/Rarotonga", new TimeSpan(0,-10,0,0),"Cook", "CK%sT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null)
			};
			// The saving is 30 minutes: with HS, CK%sT gives CKHST at -9:30, and with "-" it gives
			// CKT at -10:00. The October row runs to 1990 and the March row to 1991, so the period
			// that starts in October 1990 still gets its March 1991 end. Day -1 with Sunday
			// mirrors the tz "last Sunday" form.
			var rules = new List<TzDatabase.TzRule> {
				new TzDatabase.TzRule("Cook", 1978, 1978, Month.November, 12, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(0,0,30,0), "HS", null),
				new TzDatabase.TzRule("Cook", 1979, 1991, Month.March, 1, DayOfWeek.Sunday, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(0,0,0), "-", null),
				new TzDatabase.TzRule("Cook", 1979, 1990, Month.October, -1, DayOfWeek.Sunday, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(0,0,30,0), "HS", null)
			};
			return new TzZoneInfo(name, zones, rules, false);
		}
		/// <summary>
		/// The first two offsets differ by 24 hours, since 14:17 + 9:43 = 24:00. So at the end of
		/// 1844 the local date skips a day while the clock time stays the same.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificSaipan_527()
		{
			var name = "Pacific/Saipan";
			// The third and fourth rows both say MPT but carry +9:00 and +10:00, so the
			// abbreviation alone does not fix the offset.
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Saipan", new TimeSpan(0,-14,-17,0),"-", "LMT", 1844, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Saipan", new TimeSpan(0,9,43,0),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Saipan", new TimeSpan(0,9,0,0),"-", "MPT", 1969, Month.October, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "N Mariana Is Time"),
				new TzDatabase.TzZone("Pacific/Saipan", new TimeSpan(0,10,0,0),"-", "MPT", 2000, Month.December, 23, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Saipan", new TimeSpan(0,10,0,0),"-", "ChST", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Chamorro Standard Time")
			};
			return new TzZoneInfo(name, zones, null, true);
		}
		/// <summary>
		/// The returned zone is named Pacific/Samoa, but its rows equal those in
		/// InitializeZonesPacificPago_Pago_521, including the Pacific/Pago_Pago name inside each
		/// row. The two lists are built separately, so an edit to one method does not reach the
		/// other.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificSamoa_528()
		{
			var name = "Pacific/Samoa";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,12,37,12),"-", "LMT", 1879, Month.July, 5, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,-22,-48),"-", "LMT", 1911, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,-30,0),"-", "SAMT", 1950, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Samoa Time"),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,0,0),"-", "NST", 1967, Month.April, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "N=Nome"),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,0,0),"-", "BST", 1983, Month.November, 30, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "B=Bering"),
				new TzDatabase.TzZone("Pacific/Pago_Pago", new TimeSpan(0,-11,0,0),"-", "SST", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "S=Samoa")
			};
			return new TzZoneInfo(name, zones, null, false);
		}
		/// <summary>
		/// Tahiti is -9:58:16 until 1 October 1912, then a whole -10:00.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificTahiti_529()
		{
			var name = "Pacific/Tahiti";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Tahiti", new TimeSpan(0,-9,-58,-16),"-", "LMT", 1912, Month.October, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Papeete"),
				new TzDatabase.TzZone("Pacific/Tahiti", new TimeSpan(0,-10,0,0),"-", "TAHT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Tahiti Time")
			};
			return new TzZoneInfo(name, zones, null, false);
		}
		/// <summary>
		/// Tarawa is +11:32:04 until 1901, then +12:00 with no end.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificTarawa_530()
		{
			var name = "Pacific/Tarawa";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Tarawa", new TimeSpan(0,11,32,4),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Bairiki"),
				new TzDatabase.TzZone("Pacific/Tarawa", new TimeSpan(0,12,0,0),"-", "GILT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Gilbert Is Time")
			};
			return new TzZoneInfo(name, zones, null, true);
		}
		/// <summary>
		/// Tonga's first move is from +12:19:20 to +12:20 in 1901.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificTongatapu_531()
		{
			var name = "Pacific/Tongatapu";
			// The second and third rows keep TOT but go from +12:20 to +13:00 at the start of
			// 1941, a 40-minute jump. From 1999 the Tonga rules apply: with S, TO%sT gives TOST at
			// +14:00; otherwise it gives TOT at +13:00.
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Tongatapu", new TimeSpan(0,12,19,20),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Tongatapu", new TimeSpan(0,12,20,0),"-", "TOT", 1941, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Tonga Time"),
				new TzDatabase.TzZone("Pacific/Tongatapu", new TimeSpan(0,13,0,0),"-", "TOT", 1999, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Tongatapu", new TimeSpan(0,13,0,0),"Tonga", "TO%sT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null)
			};
			// The 1999 start and the 2000 end fall on fixed dates at 2:00 standard time. The later
			// pair falls on the first Sunday from 1 November and the last Sunday of January, at
			// 2:00 wall time. Each period spans a year end, so the end row's years run one later:
			// the November 2001 start is closed in January 2002.
			var rules = new List<TzDatabase.TzRule> {
				new TzDatabase.TzRule("Tonga", 1999, 1999, Month.October, 7, null, new TimeSpan(0,2,0,0), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(0,1,0,0), "S", null),
				new TzDatabase.TzRule("Tonga", 2000, 2000, Month.March, 19, null, new TimeSpan(0,2,0,0), TzDatabase.TimeModifier.LocalStandardTime, new TimeSpan(0,0,0), "-", null),
				new TzDatabase.TzRule("Tonga", 2000, 2001, Month.November, 1, DayOfWeek.Sunday, new TimeSpan(0,2,0,0), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(0,1,0,0), "S", null),
				new TzDatabase.TzRule("Tonga", 2001, 2002, Month.January, -1, DayOfWeek.Sunday, new TimeSpan(0,2,0,0), TzDatabase.TimeModifier.LocalWallTime, new TimeSpan(0,0,0), "-", null)
			};
			return new TzZoneInfo(name, zones, rules, false);
		}
		/// <summary>
		/// Truk is +10:07:08 until 1901, then +10:00 with no end.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificTruk_532()
		{
			var name = "Pacific/Truk";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Truk", new TimeSpan(0,10,7,8),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Truk", new TimeSpan(0,10,0,0),"-", "TRUT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Truk Time")
			};
			return new TzZoneInfo(name, zones, null, true);
		}
		/// <summary>
		/// Wake is +11:06:28 until 1901, then +12:00.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificWake_533()
		{
			var name = "Pacific/Wake";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Wake", new TimeSpan(0,11,6,28),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Wake", new TimeSpan(0,12,0,0),"-", "WAKT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Wake Time")
			};
			return new TzZoneInfo(name, zones, null, true);
		}
		/// <summary>
		/// Wallis is +12:15:20 until 1901, then +12:00, which sets clocks back by 15 minutes 20
		/// seconds.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificWallis_534()
		{
			var name = "Pacific/Wallis";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Wallis", new TimeSpan(0,12,15,20),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Wallis", new TimeSpan(0,12,0,0),"-", "WFT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Wallis & Futuna Time")
			};
			return new TzZoneInfo(name, zones, null, false);
		}
		/// <summary>
		/// The rows match InitializeZonesPacificTruk_532 and keep Pacific/Truk inside each row,
		/// while the returned zone is named Pacific/Yap. Both methods pass true, and their lists
		/// are built separately.
		/// </summary>
		private static TzZoneInfo InitializeZonesPacificYap_535()
		{
			var name = "Pacific/Yap";
			var zones = new List<TzDatabase.TzZone> {
				new TzDatabase.TzZone("Pacific/Truk", new TimeSpan(0,10,7,8),"-", "LMT", 1901, Month.January, 1, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, null),
				new TzDatabase.TzZone("Pacific/Truk", new TimeSpan(0,10,0,0),"-", "TRUT", int.MaxValue, Month.December, 31, null, new TimeSpan(0,0,0), TzDatabase.TimeModifier.LocalWallTime, "Truk Time")
			};
			return new TzZoneInfo(name, zones, null, true);
		}
		#endregion
	}
}
