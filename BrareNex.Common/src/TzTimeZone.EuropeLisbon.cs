#pragma warning disable

namespace BrareNex.Common
{
	public partial class TzTimeZone : System.TimeZone{
		/// <summary>
		/// Returns a new TzZoneInfo on each call, built from TimeSpans given as raw ticks at
		/// 10,000,000 per second. The first era's offset of -21920000000 ticks is -2192 seconds, or
		/// -36 min 32 s. Among the rules, 36000000000 ticks is 1 hour, 72000000000 is 2 hours,
		/// 792000000000 is 22 hours and 828000000000 is 23 hours. So most "Port" rules switch at
		/// 23:00 and save one hour, and the "M" rules save two. An era whose rule name is "-" uses
		/// no rules. A rule's letter, "S", "M" or "-", goes into the era's "%s" pattern such as
		/// "WE%sT". The last era and three pairs of open-ended rules use int.MaxValue as their end
		/// year.
		/// </summary>
		private static TzZoneInfo InitializeZonesEuropeLisbon_420(){
			// Create array to contain TzZone items
			System.Collections.Generic.List<TzDatabase.TzZone> zones = new System.Collections.Generic.List<TzDatabase.TzZone>(new TzDatabase.TzZone[] {new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(-21920000000), "-", "LMT", 1884, Month.January, 1, null, System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null),
																 new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(-21920000000), "-", "LMT", 1912, Month.January, 1, null, System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, "Lisbon Mean Time"),
																 new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(0), "Port", "WE%sT", 1966, Month.April, 3, null, new System.TimeSpan(72000000000), TzDatabase.TimeModifier.LocalWallTime, null),
																 new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(36000000000), "-", "CET", 1976, Month.September, 26, null, new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalWallTime, null),
																 new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(0), "Port", "WE%sT", 1983, Month.September, 25, null, new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, null),
																 new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(0), "W-Eur", "WE%sT", 1992, Month.September, 27, null, new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, null),
																 new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(36000000000), "EU", "CE%sT", 1996, Month.March, 31, null, new System.TimeSpan(36000000000), TzDatabase.TimeModifier.UniversalTime, null),
																 new TzDatabase.TzZone( "Europe/Lisbon", new System.TimeSpan(0), "EU", "WE%sT", int.MaxValue, Month.December, 31, null, System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalWallTime, null)});
			// Create array to contain rule items
			System.Collections.Generic.List<TzDatabase.TzRule> rules = new System.Collections.Generic.List<TzDatabase.TzRule>(new TzDatabase.TzRule[] {new TzDatabase.TzRule( "Port", 1916, 1916, Month.June, 17, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalWallTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1916, 1916, Month.November, 1, null, new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalWallTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1917, 1917, Month.February, 28, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1917, 1921, Month.October, 14, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1918, 1918, Month.March, 1, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1919, 1919, Month.February, 28, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1920, 1920, Month.February, 29, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1921, 1921, Month.February, 28, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1924, 1924, Month.April, 16, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1924, 1924, Month.October, 14, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1926, 1926, Month.April, 17, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1926, 1929, Month.October, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1927, 1927, Month.April, 9, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1928, 1928, Month.April, 14, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1929, 1929, Month.April, 20, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1931, 1931, Month.April, 18, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1931, 1932, Month.October, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1932, 1932, Month.April, 2, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1934, 1934, Month.April, 7, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1934, 1938, Month.October, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1935, 1935, Month.March, 30, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1936, 1936, Month.April, 18, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1937, 1937, Month.April, 3, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1938, 1938, Month.March, 26, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1939, 1939, Month.April, 15, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1939, 1939, Month.November, 18, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1940, 1940, Month.February, 24, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1940, 1941, Month.October, 5, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1941, 1941, Month.April, 5, null, new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1942, 1945, Month.March, 8, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1942, 1942, Month.April, 25, null, new System.TimeSpan(792000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(72000000000), "M", "Midsummer"),
																 new TzDatabase.TzRule( "Port", 1942, 1942, Month.August, 15, null, new System.TimeSpan(792000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1942, 1945, Month.October, 24, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1943, 1943, Month.April, 17, null, new System.TimeSpan(792000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(72000000000), "M", null),
																 new TzDatabase.TzRule( "Port", 1943, 1945, Month.August, 25, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(792000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1944, 1945, Month.April, 21, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(792000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(72000000000), "M", null),
																 new TzDatabase.TzRule( "Port", 1946, 1946, Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1946, 1946, Month.October, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Saturday), new System.TimeSpan(828000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1947, 1949, Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1947, 1949, Month.October, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1951, 1965, Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1951, 1965, Month.October, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1977, 1977, Month.March, 27, null, System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "EU", 1977, 1980, Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.UniversalTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "W-Eur", 1977, 1980, Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1977, 1977, Month.September, 25, null, System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "W-Eur", 1977, 1977, Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "EU", 1977, 1977, Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1978, 1979, Month.April, 1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1978, 1978, Month.October, 1, null, System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "W-Eur", 1978, 1978, Month.October, 1, null, new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "EU", 1978, 1978, Month.October, 1, null, new System.TimeSpan(36000000000), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1979, 1982, Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "W-Eur", 1979, 1995, Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "EU", 1979, 1995, Month.September, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "Port", 1980, 1980, Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), System.TimeSpan.Zero, TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "EU", 1981, int.MaxValue, Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.UniversalTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "W-Eur", 1981, int.MaxValue, Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1981, 1982, Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "Port", 1983, 1983, Month.March, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(72000000000), TzDatabase.TimeModifier.LocalStandardTime, new System.TimeSpan(36000000000), "S", null),
																 new TzDatabase.TzRule( "W-Eur", 1996, int.MaxValue, Month.October, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.LocalStandardTime, System.TimeSpan.Zero, "-", null),
																 new TzDatabase.TzRule( "EU", 1996, int.MaxValue, Month.October, -1, new System.Nullable<System.DayOfWeek>(System.DayOfWeek.Sunday), new System.TimeSpan(36000000000), TzDatabase.TimeModifier.UniversalTime, System.TimeSpan.Zero, "-", null)});
			// Return timezone initialized with rules and zone.
			return new TzZoneInfo("Europe/Lisbon", zones, rules, true);
		}
	}
}
#pragma warning restore
