using System;
using System.Collections.Generic;
using System.Globalization;

namespace Melsator.Finance
{
	/// <summary>
	/// Zig-zag functions and the drawing functions. A drawing function returns a series that
	/// carries what to draw (its RenderType says how); x coordinates count bars back from the
	/// last bar.
	/// </summary>
	public abstract partial class FormulaBase
	{
		#region Zig-zag

		private struct Pivot
		{
			public int Index;
			public bool Peak;
		}

		/// <summary>
		/// Turning points of the zig-zag: a high is a peak once a low of a later bar that makes no
		/// new high lies pct percent below it; a low is a trough once a later high lies pct
		/// percent above it. last is the extreme of the leg still running.
		/// </summary>
		private static List<Pivot> Zig(double[] hi, double[] lo, double pct, out Pivot last)
		{
			List<Pivot> l = new List<Pivot>();
			int dir = 0, iHi = -1, iLo = -1;
			for (int i = 0; i < hi.Length; i++)
			{
				if (double.IsNaN(hi[i]) || double.IsNaN(lo[i]))
					continue;
				if (iHi < 0)
				{
					iHi = iLo = i;
					continue;
				}
				bool bNewHi = dir >= 0 && hi[i] > hi[iHi], bNewLo = dir <= 0 && lo[i] < lo[iLo];
				if (bNewHi)
					iHi = i;
				if (bNewLo)
					iLo = i;
				if (dir >= 0 && !bNewHi && lo[i] <= hi[iHi] * (1 - pct / 100))
				{
					l.Add(new Pivot { Index = iHi, Peak = true });
					dir = -1;
					iLo = i;
				}
				else if (dir <= 0 && !bNewLo && hi[i] >= lo[iLo] * (1 + pct / 100))
				{
					l.Add(new Pivot { Index = iLo, Peak = false });
					dir = 1;
					iHi = i;
				}
			}
			last = new Pivot { Index = dir > 0 ? iHi : iLo, Peak = dir > 0 };
			return l;
		}

		/// <summary>The zig-zag of the close with turns of at least n percent, drawn through its turning points.</summary>
		public FormulaData ZIG(double n)
		{
			double[] adC = CLOSE.Data;
			Pivot last;
			List<Pivot> l = Zig(adC, adC, n, out last);
			l.Add(last);
			double[] ad = new FormulaData(adC.Length).Data;
			for (int k = 1; k < l.Count; k++)
			{
				int i1 = l[k - 1].Index, i2 = l[k].Index;
				for (int i = i1; i <= i2; i++)
					ad[i] = adC[i1] + (adC[i2] - adC[i1]) * (i - i1) / Math.Max(1, i2 - i1);
			}
			return new FormulaData(ad);
		}

		/// <summary>
		/// At each bar, the m-th latest peak (or trough) of the zig-zag up to that bar: its price,
		/// or with bars the number of bars since it. With highLow the zig-zag runs over the highs
		/// (peaks) and lows (troughs), else over the close.
		/// </summary>
		private FormulaData ZigSeries(double n, double m, bool highLow, bool peak, bool bars)
		{
			double[] hi = (highLow ? HIGH : CLOSE).Data, lo = (highLow ? LOW : CLOSE).Data;
			Pivot last;
			List<int> lIdx = new List<int>();
			foreach (Pivot p in Zig(hi, lo, n, out last))
				if (p.Peak == peak)
					lIdx.Add(p.Index);
			double[] ad = new double[hi.Length];
			int k = 0;
			for (int i = 0; i < ad.Length; i++)
			{
				while (k < lIdx.Count && lIdx[k] <= i)
					k++;
				int j = k - (int)m;
				ad[i] = j < 0 ? double.NaN : bars ? i - lIdx[j] : (peak ? hi : lo)[lIdx[j]];
			}
			return new FormulaData(ad);
		}

		public FormulaData PEAK(double n, double m, bool highLow) { return ZigSeries(n, m, highLow, true, false); }
		public FormulaData PEAK(double n, bool highLow) { return PEAK(n, 1, highLow); }
		public FormulaData PEAKBARS(double n, double m, bool highLow) { return ZigSeries(n, m, highLow, true, true); }
		public FormulaData PEAKBARS(double n, bool highLow) { return PEAKBARS(n, 1, highLow); }
		public FormulaData TROUGH(double n, double m, bool highLow) { return ZigSeries(n, m, highLow, false, false); }
		public FormulaData TROUGH(double n, bool highLow) { return TROUGH(n, 1, highLow); }
		public FormulaData TROUGHBARS(double n, double m, bool highLow) { return ZigSeries(n, m, highLow, false, true); }
		public FormulaData TROUGHBARS(double n, bool highLow) { return TROUGHBARS(n, 1, highLow); }

		#endregion

		#region Drawing

		/// <summary>The band between A and B on the bars where cond holds.</summary>
		public FormulaData FILLRGN(FormulaData cond, FormulaData A, FormulaData B)
		{
			FormulaData fd = IF(cond, A, double.NaN);
			fd.SetSubData("L", IF(cond, B, double.NaN).Data);
			fd.RenderType = FormulaRenderType.FillRgn;
			return fd;
		}

		/// <summary>Bars from p1 to p2, width wide, on the bars where cond holds.</summary>
		public FormulaData STICKLINE(FormulaData cond, FormulaData p1, FormulaData p2, double width, double empty)
		{
			FormulaData fd = FILLRGN(cond, p2, p1);
			fd.RenderType = FormulaRenderType.StickLine;
			fd.LineWidth = (int)width;
			return fd;
		}

		/// <summary>
		/// The line from (x1, y1) to (x2, y2), x in bars back from the last bar; with expand other
		/// than 0 it goes on to the last bar.
		/// </summary>
		public FormulaData DRAWLINE(double x1, double y1, double x2, double y2, double expand)
		{
			int n = CLOSE.Length, i1 = n - 1 - (int)x1, i2 = n - 1 - (int)x2;
			double[] ad = new FormulaData(n).Data;
			if (double.IsNaN(x1) || double.IsNaN(x2))
				return new FormulaData(ad);
			if (i1 > i2)
			{
				int i = i1; i1 = i2; i2 = i;
				double d = y1; y1 = y2; y2 = d;
			}
			for (int i = Math.Max(0, i1); i < n && (i <= i2 || expand != 0); i++)
				ad[i] = i1 == i2 ? y1 : y1 + (y2 - y1) * (i - i1) / (i2 - i1);
			return new FormulaData(ad);
		}

		/// <summary>A value at one bar, x bars back from the last, with a text.</summary>
		private FormulaData Label(double x, double y, string text)
		{
			FormulaData fd = new FormulaData(CLOSE.Length);
			int i = fd.Length - 1 - (int)x;
			if (!double.IsNaN(x) && i >= 0 && i < fd.Length)
				fd.Data[i] = y;
			fd.Text = text;
			fd.RenderType = FormulaRenderType.Text;
			return fd;
		}

		/// <summary>Text at (x, y); {HIGH} and {LOW} stand for the high and low of that bar.</summary>
		public FormulaData DRAWTEXT(double x, double y, string text)
		{
			int i = CLOSE.Length - 1 - (int)x;
			if (!double.IsNaN(x) && i >= 0 && i < CLOSE.Length)
				text = text.Replace("{HIGH}", HIGH[i].ToString("F2", CultureInfo.InvariantCulture)).Replace("{LOW}", LOW[i].ToString("F2", CultureInfo.InvariantCulture));
			return Label(x, y, text);
		}

		/// <summary>The number value, in the given format, at (x, y).</summary>
		public FormulaData DRAWNUMBER2(double x, double y, double value, string format)
		{
			return Label(x, y, value.ToString(format, CultureInfo.InvariantCulture));
		}

		/// <summary>Candles with the given open, close, high and low.</summary>
		public FormulaData GETSTOCK(FormulaData open, FormulaData close, FormulaData high, FormulaData low)
		{
			FormulaData fd = new FormulaData(close.Data);
			fd.SetSubData("O", open.Data);
			fd.SetSubData("H", high.Data);
			fd.SetSubData("L", low.Data);
			fd.RenderType = FormulaRenderType.CandleBar;
			return fd;
		}

		public void SETTEXTVISIBLE(bool visible)
		{
			TextVisible = visible;
		}

		#endregion
	}
}
