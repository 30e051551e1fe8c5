namespace Melsator.Finance
{
	/// <summary>A time of day span: Time1 to Time2 as fractions of a day.</summary>
	public struct TimePeriod
	{
		public double Time1;
		public double Time2;
	}

	/// <summary>Trading hours of an exchange: its sessions and its time zone in hours from UTC.</summary>
	public class ExchangeIntraday
	{
		public TimePeriod[] TimePeriods { get; set; }
		public double TimeZone { get; set; }
	}
}
