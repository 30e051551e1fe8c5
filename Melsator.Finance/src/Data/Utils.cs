namespace Melsator.Finance.Common
{
	/// <summary>Lengths of time in OA days.</summary>
	public static class Utils
	{
		public const double OneMilisecond = 1.0 / 86400000;
		public const double OneMinute = 1.0 / 1440;
		public const double OneAndHalfMinute = 1.5 / 1440;
		public const double TwoMinutes = 2.0 / 1440;
		public const double OneHour = 1.0 / 24;

		/// <summary>
		/// Length of one bar of dc in OA days; months and longer take their mean length. Ticks have
		/// no fixed length and give 0.
		/// </summary>
		public static double ToDPeriod(DataCycle dc)
		{
			double d;
			switch (dc.CycleBase)
			{
				case DataCycleBase.Tick: d = 0; break;
				case DataCycleBase.Second: d = OneMinute / 60; break;
				case DataCycleBase.Minute: d = OneMinute; break;
				case DataCycleBase.Hour: d = OneHour; break;
				case DataCycleBase.Week: d = 7; break;
				case DataCycleBase.Month: d = 365.25 / 12; break;
				case DataCycleBase.Quarter: d = 365.25 / 4; break;
				case DataCycleBase.HALFYEAR: d = 365.25 / 2; break;
				case DataCycleBase.Year: d = 365.25; break;
				default: d = 1; break;
			}
			return d * dc.Repeat;
		}
	}
}
