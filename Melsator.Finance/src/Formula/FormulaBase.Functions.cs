using System;
using System.Collections.Generic;
using System.Globalization;

namespace Melsator.Finance
{
	/// <summary>
	/// The data series of the formula's data provider and the functions formulas are written
	/// with. A period n counts bars back from the current one; NaN marks a bar without a value.
	/// </summary>
	public abstract partial class FormulaBase
	{
		#region Data series

		private FormulaData Column(string name)
		{
			return new FormulaData(DataProvider[name]);
		}

		public FormulaData OPEN { get { return Column("OPEN"); } }
		public FormulaData HIGH { get { return Column("HIGH"); } }
		public FormulaData LOW { get { return Column("LOW"); } }
		public FormulaData CLOSE { get { return Column("CLOSE"); } }
		public FormulaData VOLUME { get { return Column("VOLUME"); } }
		public FormulaData O { get { return OPEN; } }
		public FormulaData H { get { return HIGH; } }
		public FormulaData L { get { return LOW; } }
		public FormulaData C { get { return CLOSE; } }
		/// <summary>Date and time of each bar as an OLE Automation date.</summary>
		public FormulaData DATE { get { return Column("DATE"); } }
		public FormulaData OLEDATE { get { return DATE; } }

		/// <summary>f of each bar's date and time; NaN for a bar without a date.</summary>
		private FormulaData DatePart(Func<DateTime, double> f)
		{
			double[] adDate = DataProvider["DATE"];
			double[] ad = new double[adDate.Length];
			for (int i = 0; i < ad.Length; i++)
				ad[i] = double.IsNaN(adDate[i]) ? double.NaN : f(DateTime.FromOADate(adDate[i]));
			return new FormulaData(ad);
		}

		public FormulaData YEAR { get { return DatePart(t => t.Year); } }
		public FormulaData MONTH { get { return DatePart(t => t.Month); } }
		public FormulaData DAY { get { return DatePart(t => t.Day); } }
		public FormulaData HOUR { get { return DatePart(t => t.Hour); } }
		public FormulaData MINUTE { get { return DatePart(t => t.Minute); } }
		/// <summary>Time of day as HHMMSS, e.g. 93000 for 9:30.</summary>
		public FormulaData TIME { get { return DatePart(t => t.Hour * 10000 + t.Minute * 100 + t.Second); } }
		/// <summary>The day of each bar, as an OLE Automation date without the time.</summary>
		public FormulaData DOUBLEDATE { get { return DatePart(t => t.Date.ToOADate()); } }

		public double LASTDOUBLEDATE
		{
			get { return DOUBLEDATE.LASTDATANOW; }
		}

		/// <summary>1 on the bars of the last day in the data, else 0.</summary>
		public FormulaData ISLASTDAY
		{
			get { return DOUBLEDATE == LASTDOUBLEDATE; }
		}

		#endregion

		#region Series functions

		/// <summary>f of the values of X at each bar and the n-1 bars before it; f gets the first index of the window.</summary>
		private static FormulaData Window(FormulaData X, double n, Func<double[], int, int, double> f)
		{
			int iN = (int)n;
			double[] ad = new double[X.Length];
			for (int i = 0; i < ad.Length; i++)
				ad[i] = iN <= 0 ? f(X.Data, 0, i) : f(X.Data, Math.Max(0, i - iN + 1), i);
			return new FormulaData(ad);
		}

		/// <summary>The mean of the n values up to i, NaN unless there are n numbers.</summary>
		private static double Mean(double[] ad, int n, int i)
		{
			if (i < n - 1)
				return double.NaN;
			double d = 0;
			for (int j = i - n + 1; j <= i; j++)
				d += ad[j];
			return d / n;
		}

		/// <summary>Simple moving average over n bars.</summary>
		public static FormulaData MA(FormulaData X, double n)
		{
			return Window(X, n, (ad, s, i) => Mean(ad, (int)n, i));
		}

		/// <summary>Y = a*X + (1-a)*Y', where Y' is the previous value; starts at the first number.</summary>
		private static FormulaData Smooth(FormulaData X, double a)
		{
			double[] ad = new double[X.Length];
			double y = double.NaN;
			for (int i = 0; i < ad.Length; i++)
			{
				double x = X[i];
				if (!double.IsNaN(x))
					y = double.IsNaN(y) ? x : a * x + (1 - a) * y;
				ad[i] = double.IsNaN(x) ? double.NaN : y;
			}
			return new FormulaData(ad);
		}

		/// <summary>Exponential moving average: Y = (2*X + (n-1)*Y') / (n+1).</summary>
		public static FormulaData EMA(FormulaData X, double n)
		{
			return Smooth(X, 2 / (n + 1));
		}

		/// <summary>Y = (m*X + (n-m)*Y') / n.</summary>
		public static FormulaData SMA(FormulaData X, double n, double m)
		{
			return Smooth(X, m / n);
		}

		/// <summary>Y = a*X + (1-a)*Y'.</summary>
		public static FormulaData DMA(FormulaData X, double a)
		{
			return Smooth(X, a);
		}

		/// <summary>f over the numbers of ad[s..i], NaN if there are none.</summary>
		private static double Extreme(double[] ad, int s, int i, Func<double, double, bool> better)
		{
			double d = double.NaN;
			for (int j = s; j <= i; j++)
				if (!double.IsNaN(ad[j]) && (double.IsNaN(d) || better(ad[j], d)))
					d = ad[j];
			return d;
		}

		/// <summary>Highest value of the last n bars; with n = 0 or no n, of all bars so far.</summary>
		public static FormulaData HHV(FormulaData X, double n)
		{
			return Window(X, n, (ad, s, i) => Extreme(ad, s, i, (a, b) => a > b));
		}

		public static FormulaData HHV(FormulaData X)
		{
			return HHV(X, 0);
		}

		public static FormulaData LLV(FormulaData X, double n)
		{
			return Window(X, n, (ad, s, i) => Extreme(ad, s, i, (a, b) => a < b));
		}

		public static FormulaData LLV(FormulaData X)
		{
			return LLV(X, 0);
		}

		/// <summary>The value n bars back; a negative n looks n bars ahead.</summary>
		public static FormulaData REF(FormulaData X, double n)
		{
			int iN = (int)n;
			double[] ad = new double[X.Length];
			for (int i = 0; i < ad.Length; i++)
				ad[i] = i - iN >= 0 && i - iN < ad.Length ? X.Data[i - iN] : double.NaN;
			return new FormulaData(ad);
		}

		/// <summary>Sum of the last n bars, or with n = 0 of all bars so far; NaN values add nothing.</summary>
		public static FormulaData SUM(FormulaData X, double n)
		{
			return Window(X, n, (ad, s, i) =>
			{
				double d = double.NaN;
				for (int j = s; j <= i; j++)
					if (!double.IsNaN(ad[j]))
						d = double.IsNaN(d) ? ad[j] : d + ad[j];
				return d;
			});
		}

		/// <summary>Number of bars from the first number of X to the current bar, counting both.</summary>
		public static FormulaData BARSCOUNT(FormulaData X)
		{
			double[] ad = new double[X.Length];
			int iFirst = -1;
			for (int i = 0; i < ad.Length; i++)
			{
				if (iFirst < 0 && !double.IsNaN(X.Data[i]))
					iFirst = i;
				ad[i] = iFirst < 0 ? double.NaN : i - iFirst + 1;
			}
			return new FormulaData(ad);
		}

		private static FormulaData Map(FormulaData X, Func<double, double> f)
		{
			return FormulaData.Map(X, X, (x, y) => f(x));
		}

		public static FormulaData ABS(FormulaData X) { return Map(X, Math.Abs); }
		public static FormulaData SIN(FormulaData X) { return Map(X, Math.Sin); }
		public static FormulaData COS(FormulaData X) { return Map(X, Math.Cos); }
		public static FormulaData SQRT(FormulaData X) { return Map(X, Math.Sqrt); }
		/// <summary>The integer part, cut towards zero.</summary>
		public static FormulaData INTPART(FormulaData X) { return Map(X, Math.Truncate); }
		public static FormulaData MAX(FormulaData A, FormulaData B) { return FormulaData.Map(A, B, Math.Max); }
		public static FormulaData POWER(FormulaData A, FormulaData B) { return FormulaData.Map(A, B, Math.Pow); }

		/// <summary>A where the condition is a number other than 0, else B.</summary>
		public static FormulaData IF(FormulaData cond, FormulaData A, FormulaData B)
		{
			if (cond.IsConstant && A.IsConstant && B.IsConstant)
				return FormulaData.IsTrue(cond[0]) ? A[0] : B[0];
			double[] ad = new double[Math.Max(cond.IsConstant ? 0 : cond.Length, Math.Max(A.IsConstant ? 0 : A.Length, B.IsConstant ? 0 : B.Length))];
			for (int i = 0; i < ad.Length; i++)
				ad[i] = FormulaData.IsTrue(cond[i]) ? A[i] : B[i];
			return new FormulaData(ad);
		}

		/// <summary>1 where A &lt;= X &lt;= B.</summary>
		public static FormulaData BETWEEN(FormulaData X, FormulaData A, FormulaData B)
		{
			return (X >= A) & (X <= B);
		}

		/// <summary>1 on the bar where A moves from at or below B to above it.</summary>
		public static FormulaData CROSS(FormulaData A, FormulaData B)
		{
			return (A > B) & REF(A <= B, 1);
		}

		/// <summary>Mean absolute deviation of the last n values from their mean.</summary>
		public static FormulaData AVEDEV(FormulaData X, double n)
		{
			int iN = (int)n;
			return Window(X, n, (ad, s, i) =>
			{
				double m = Mean(ad, iN, i), d = 0;
				if (double.IsNaN(m))
					return m;
				for (int j = i - iN + 1; j <= i; j++)
					d += Math.Abs(ad[j] - m);
				return d / iN;
			});
		}

		/// <summary>Each NaN after the first number takes the last number before it.</summary>
		public static FormulaData EXTEND(FormulaData X)
		{
			double[] ad = (double[])X.Data.Clone();
			for (int i = 1; i < ad.Length; i++)
				if (double.IsNaN(ad[i]))
					ad[i] = ad[i - 1];
			return new FormulaData(ad);
		}

		/// <summary>1 on a bar higher than the n bars before it and not lower than the n bars after it.</summary>
		public static FormulaData FINDPEAK(FormulaData X, double n)
		{
			return Turn(X, (int)n, 1);
		}

		public static FormulaData FINDPEAK(FormulaData X)
		{
			return FINDPEAK(X, 1);
		}

		public static FormulaData FINDTROUGH(FormulaData X, double n)
		{
			return Turn(X, (int)n, -1);
		}

		public static FormulaData FINDTROUGH(FormulaData X)
		{
			return FINDTROUGH(X, 1);
		}

		private static FormulaData Turn(FormulaData X, int n, int sign)
		{
			double[] ad = new double[X.Length];
			for (int i = 0; i < ad.Length; i++)
			{
				bool b = i >= n && i + n < ad.Length && !double.IsNaN(X.Data[i]);
				for (int j = 1; j <= n && b; j++)
					b = sign * (X.Data[i] - X.Data[i - j]) > 0 && sign * (X.Data[i] - X.Data[i + j]) >= 0;
				ad[i] = b ? 1 : 0;
			}
			return new FormulaData(ad);
		}

		#endregion

		#region Custom functions

		/// <summary>sin(2*pi*d/period), d = days from start ("MM/dd/yyyy") to each bar.</summary>
		public FormulaData DCYCLE(string start, double period)
		{
			double dStart = DateTime.ParseExact(start, "MM/dd/yyyy", CultureInfo.InvariantCulture).ToOADate();
			return SIN((DATE - dStart) * (2 * Math.PI / period));
		}

		/// <summary>
		/// The double-smoothed stochastic of X over n bars, scaled 0 to 100: each of the two
		/// smoothings is DMA with weight 1/(m+1).
		/// </summary>
		public FormulaData SPEED(double n, double m, FormulaData X)
		{
			FormulaData A = DMA(100 * (X - LLV(X, n)) / (HHV(X, n) - LLV(X, n)), 1 / (m + 1));
			return DMA(100 * (A - LLV(A, n)) / (HHV(A, n) - LLV(A, n)), 1 / (m + 1));
		}

		/// <summary>The price moved by powers of ten to lie from 100 up to 10000.</summary>
		public static FormulaData NORMAL_PRICE(FormulaData X)
		{
			return Map(X, d =>
			{
				if (d <= 0 || double.IsNaN(d))
					return double.NaN;
				while (d < 100)
					d *= 10;
				while (d >= 10000)
					d /= 10;
				return d;
			});
		}

		/// <summary>The angle of the price on the square of nine: (sqrt(X)*180 - 225) mod 360, 0 to 360.</summary>
		public static FormulaData GET_DEGREE(FormulaData X)
		{
			return Map(X, d => ((Math.Sqrt(d) * 180 - 225) % 360 + 360) % 360);
		}

		#endregion
	}
}
