using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melsator.Finance
{
	/// <summary>How the chart draws a formula output.</summary>
	public enum FormulaRenderType
	{
		Line,
		/// <summary>Sticks from 0 to each value (attribute COLORSTICK).</summary>
		ColorStick,
		/// <summary>Candles: Data is the close, sub data "O", "H", "L" (GETSTOCK).</summary>
		CandleBar,
		HLCBar,
		/// <summary>A shaded band between Data and sub data "L" where Data is a number (FILLRGN).</summary>
		FillRgn,
		/// <summary>Vertical bars from sub data "L" to Data where Data is a number (STICKLINE).</summary>
		StickLine,
		/// <summary>Text at the one bar where Data is a number (DRAWTEXT, DRAWNUMBER2).</summary>
		Text
	}

	/// <summary>
	/// One series of a formula: a value per bar, or one value for every bar (a constant, made from
	/// a double or a bool). Operators work bar by bar; comparisons and &amp; | give 1 or 0, and NaN
	/// counts as false.
	/// </summary>
	public partial class FormulaData
	{
		private double[] adData;
		private bool bConst;
		private Dictionary<string, double[]> dSubData = new Dictionary<string, double[]>();

		public string Name;
		public FormulaBase ParentFormula;
		public FormulaRenderType RenderType = FormulaRenderType.Line;
		public Pen LinePen;
		public Color FormulaUpColor = Color.Empty;
		public Color FormulaDownColor = Color.Empty;
		public int LineWidth = 1;
		public DashStyle DashStyle = DashStyle.Solid;
		/// <summary>Fill colour of FILLRGN (BRUSH#AARRGGBB, BrushRed ...).</summary>
		public Color BrushColor = Color.Empty;
		/// <summary>Text drawn by DRAWTEXT and DRAWNUMBER2.</summary>
		public string Text;
		/// <summary>Every attribute given to SetAttrs, upper-cased (SAMECOLOR, NOVALUELABEL ...).</summary>
		public HashSet<string> Attrs = new HashSet<string>();

		/// <summary>A series of length bars, all NaN.</summary>
		public FormulaData(int length)
		{
			adData = new double[length];
			for (int i = 0; i < length; i++)
				adData[i] = double.NaN;
		}

		internal FormulaData(double[] data)
		{
			adData = data;
		}

		private FormulaData(double value, bool constant)
		{
			adData = new double[] { value };
			bConst = constant;
		}

		public double[] Data
		{
			get { return adData; }
			set { adData = value; bConst = false; }
		}

		/// <summary>True for a constant, which has one value for every bar.</summary>
		internal bool IsConstant
		{
			get { return bConst; }
		}

		public int Length
		{
			get { return adData.Length; }
		}

		/// <summary>Number of real bars.</summary>
		public int LengthN
		{
			get { return adData.Length; }
		}

		/// <summary>The value at bar index; a constant gives its value at every index.</summary>
		public double this[int index]
		{
			get { return bConst ? adData[0] : index < adData.Length ? adData[index] : double.NaN; }
		}

		/// <summary>The last value that is a number, as a constant.</summary>
		public FormulaData LASTVALUE
		{
			get
			{
				for (int i = adData.Length - 1; i >= 0; i--)
					if (!double.IsNaN(adData[i]))
						return adData[i];
				return double.NaN;
			}
		}

		/// <summary>The value at the last bar.</summary>
		public double LASTDATANOW
		{
			get { return adData.Length == 0 ? double.NaN : adData[adData.Length - 1]; }
		}

		public double[] GetSubData(string name)
		{
			double[] ad;
			return dSubData.TryGetValue(name, out ad) ? ad : null;
		}

		internal void SetSubData(string name, double[] data)
		{
			dSubData[name] = data;
		}

		/// <summary>
		/// Draw attributes, comma separated, in any case: COLORxxx or a bare colour name,
		/// UPCOLORxxx, DOWNCOLORxxx, WIDTHn, STYLEDASH, COLORSTICK, BRUSH#AARRGGBB, BRUSHxxx; others
		/// are kept in Attrs.
		/// </summary>
		public void SetAttrs(string attrs)
		{
			foreach (string s in attrs.Split(','))
			{
				string a = s.Trim().ToUpperInvariant();
				Attrs.Add(a);
				if (a == "COLORSTICK")
					RenderType = FormulaRenderType.ColorStick;
				else if (a == "STYLEDASH")
					DashStyle = DashStyle.Dash;
				else if (a.StartsWith("WIDTH"))
					int.TryParse(a.Substring(5), out LineWidth);
				else if (a.StartsWith("BRUSH#"))
					BrushColor = Color.FromArgb(Convert.ToInt32(a.Substring(6), 16));
				else if (a.StartsWith("BRUSH"))
					BrushColor = NamedColor(a.Substring(5));
				else if (a.StartsWith("UPCOLOR"))
					FormulaUpColor = NamedColor(a.Substring(7));
				else if (a.StartsWith("DOWNCOLOR"))
					FormulaDownColor = NamedColor(a.Substring(9));
				else if (a.StartsWith("COLOR"))
					FormulaUpColor = FormulaDownColor = NamedColor(a.Substring(5));
				else
				{
					Color c = NamedColor(a);
					if (!c.IsEmpty)
						FormulaUpColor = FormulaDownColor = c;
				}
			}
		}

		private static Color NamedColor(string name)
		{
			KnownColor kc;
			return Enum.TryParse(name, true, out kc) ? Color.FromKnownColor(kc) : Color.Empty;
		}

		public static implicit operator FormulaData(double value)
		{
			return new FormulaData(value, true);
		}

		public static implicit operator FormulaData(bool value)
		{
			return new FormulaData(value ? 1 : 0, true);
		}

		public static explicit operator FormulaData(double[] data)
		{
			return new FormulaData(data);
		}

		/// <summary>f applied bar by bar; constants stand for every bar.</summary>
		internal static FormulaData Map(FormulaData a, FormulaData b, Func<double, double, double> f)
		{
			if (a.bConst && b.bConst)
				return new FormulaData(f(a.adData[0], b.adData[0]), true);
			int n = Math.Max(a.bConst ? 0 : a.Length, b.bConst ? 0 : b.Length);
			double[] ad = new double[n];
			for (int i = 0; i < n; i++)
				ad[i] = f(a[i], b[i]);
			return new FormulaData(ad);
		}

		internal static bool IsTrue(double d)
		{
			return d != 0 && !double.IsNaN(d);
		}

		public static FormulaData operator +(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x + y); }
		public static FormulaData operator -(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x - y); }
		public static FormulaData operator *(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x * y); }
		public static FormulaData operator /(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x / y); }
		public static FormulaData operator >(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x > y ? 1 : 0); }
		public static FormulaData operator <(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x < y ? 1 : 0); }
		public static FormulaData operator >=(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x >= y ? 1 : 0); }
		public static FormulaData operator <=(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x <= y ? 1 : 0); }
		public static FormulaData operator ==(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x == y ? 1 : 0); }
		public static FormulaData operator !=(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => x != y ? 1 : 0); }
		public static FormulaData operator &(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => IsTrue(x) && IsTrue(y) ? 1 : 0); }
		public static FormulaData operator |(FormulaData a, FormulaData b) { return Map(a, b, (x, y) => IsTrue(x) || IsTrue(y) ? 1 : 0); }

		public override bool Equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
