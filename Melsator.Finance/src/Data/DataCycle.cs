using System;

namespace Melsator.Finance
{
	/// <summary>
	/// The length of one chart bar: Repeat units of CycleBase, for example 5 minutes. Two
	/// cycles are equal when base and repeat are equal.
	/// </summary>
	public class DataCycle
	{
		private static readonly string[] asNames = { "Tick", "Second", "Minute", "Hour", "Day", "Week", "Month", "Quarter",
			"HalfYear", "Year", "Yearday", "Snapshot", "SecondBar", "HalfSession", "Auto", "Level1", "Day2", "Day3", "Day5", "Minute5" };

		public DataCycleBase CycleBase { get; set; }
		public int Repeat { get; set; }

		public DataCycle() : this(DataCycleBase.Day, 1)
		{
		}

		public DataCycle(DataCycleBase cycleBase, int repeat)
		{
			CycleBase = cycleBase;
			Repeat = repeat;
		}

		/// <summary>
		/// Number of the period of this cycle that holds the OA date; dates in one period get the
		/// same number. Periods of minutes, hours and seconds start at midnight, weeks on Monday.
		/// Tick periods are not timed (ticks are counted), so every millisecond is its own period.
		/// </summary>
		public long GetSequence(double oaDate)
		{
			DateTime t = DateTime.FromOADate(oaDate);
			long lDay = t.Ticks / TimeSpan.TicksPerDay;
			long lMonth = t.Year * 12L + t.Month - 1;
			switch (CycleBase)
			{
				case DataCycleBase.Tick:
					return t.Ticks / TimeSpan.TicksPerMillisecond;
				case DataCycleBase.Second:
					return InDay(lDay, 86400, (long)t.TimeOfDay.TotalSeconds);
				case DataCycleBase.Minute:
					return InDay(lDay, 1440, (long)t.TimeOfDay.TotalMinutes);
				case DataCycleBase.Hour:
					return InDay(lDay, 24, t.Hour);
				case DataCycleBase.Week:
					// Day 0 (1 January of year 1) is a Monday.
					return lDay / 7 / Repeat;
				case DataCycleBase.Month:
					return lMonth / Repeat;
				case DataCycleBase.Quarter:
					return lMonth / (3 * Repeat);
				case DataCycleBase.HALFYEAR:
					return lMonth / (6 * Repeat);
				case DataCycleBase.Year:
					return t.Year / Repeat;
				default:
					return lDay / Repeat;
			}
		}

		// Units of one day are grouped by Repeat from midnight; a group cut by midnight ends there.
		private long InDay(long lDay, long lUnitsPerDay, long lUnit)
		{
			return lDay * ((lUnitsPerDay + Repeat - 1) / Repeat) + lUnit / Repeat;
		}

		public override string ToString()
		{
			return asNames[(int)CycleBase] + Repeat.ToString();
		}

		public override bool Equals(object obj)
		{
			DataCycle dc = obj as DataCycle;
			return !ReferenceEquals(dc, null) && dc.CycleBase == CycleBase && dc.Repeat == Repeat;
		}

		public override int GetHashCode()
		{
			return (int)CycleBase * 397 ^ Repeat;
		}

		public static bool operator ==(DataCycle a, DataCycle b)
		{
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(DataCycle a, DataCycle b)
		{
			return !(a == b);
		}
	}
}
