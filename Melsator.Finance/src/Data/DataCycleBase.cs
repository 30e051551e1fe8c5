namespace Melsator.Finance
{
	/// <summary>
	/// Base unit of a data cycle. The files spell the units several ways (Day, DAY, DC_DAY,
	/// cbDay, dcbDay, Day1 ...); each spelling is an alias of one value. Values are stored as ints
	/// in chart configurations, so the numbers stay as they are.
	/// </summary>
	public enum DataCycleBase
	{
		Tick = 0,
		Second = 1,
		Minute = 2,
		Hour = 3,
		Day = 4,
		Week = 5,
		Month = 6,
		Quarter = 7,
		HALFYEAR = 8,
		Year = 9,
		Yearday = 10,
		Snapshot = 11,
		SecondBar = 12,
		HalfSession = 13,
		// Named beside Day1, Minute1 and Tick in the same switches (Ticker.cs), so they keep
		// values of their own.
		Level1 = 15,
		Day2 = 16,
		Day3 = 17,
		Day5 = 18,
		Minute5 = 19,

		TICK = Tick, SECOND = Second, MINUTE = Minute, HOUR = Hour, DAY = Day, WEEK = Week,
		MONTH = Month, QUARTER = Quarter, YEAR = Year,
		DC_TR = Tick, DC_MIN = Minute, DC_HOUR = Hour, DC_DAY = Day, DC_WEEK = Week, DC_MONTH = Month, DC_YEAR = Year,
		cbTick = Tick, cbMinute = Minute, cbDay = Day,
		dcbTick = Tick, dcbMinute = Minute, dcbDay = Day,
		Minute1 = Minute, Day1 = Day,
		// The cycle of a new chart configuration (WinChartConfig): a chart opened with the default
		// settings shows the stored day bars.
		Auto = Day
	}
}
