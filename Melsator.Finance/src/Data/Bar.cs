namespace Melsator.Finance.DataProvider
{
	/// <summary>One price bar; the date is an OA date.</summary>
	public class Bar
	{
		public double Open { get; set; }
		public double Higth { get; set; }
		public double Low { get; set; }
		public double Close { get; set; }
		public double Volume { get; set; }
		public double DoubleDate { get; set; }

		/// <summary>
		/// This (history) bar joined with the live bar rt of the same day: this bar's open, the
		/// higher high, the lower low, rt's close and date, and the larger of the two day volumes.
		/// A live bar of another day is returned as it is.
		/// </summary>
		public Bar MergeWithRealTime(Bar rt)
		{
			if ((int)DoubleDate != (int)rt.DoubleDate)
				return rt;
			return new Bar()
			{
				Open = Open,
				Higth = System.Math.Max(Higth, rt.Higth),
				Low = System.Math.Min(Low, rt.Low),
				Close = rt.Close,
				Volume = System.Math.Max(Volume, rt.Volume),
				DoubleDate = rt.DoubleDate
			};
		}
	}
}
