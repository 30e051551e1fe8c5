// Plain stand-in for the chart library's chart: areas of formulas over one data provider, laid
// out and drawn plainly with GDI+ (price bars or candles, formula lines, fills, sticks and text,
// axes, grid, session lines, watermark and messages). One plain look for every skin; the Murrey
// Math settings are kept but no Murrey Math grid is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Xml;
using Melsator.Finance.DataProvider;
using EWatermarkType = Melsator.Finance.FormulaChart.EWatermarkType;

namespace Melsator.Finance
{
	/// <summary>
	/// Holds the Y range and number format of one area. ScaleY fills MinY and MaxY from the visible
	/// bars or from the locked price range, and ValueToY and YToValue map between that range and
	/// pixels.
	/// </summary>
	public class AxisY
	{
		/// <summary>
		/// A numeric format string given to double.ToString in FormatValue; when it throws
		/// FormatException, FormatValue uses "f2" instead.
		/// </summary>
		public string Format = "f2";
		/// <summary>The value range shown; NaN until the area is first scaled.</summary>
		public double MinY = double.NaN;
		public double MaxY = double.NaN;
		/// <summary>
		/// Back reference, set by the FormulaArea constructor to the area that owns this axis.
		/// </summary>
		public FormulaArea ParentArea;
	}

	/// <summary>One pane of the chart: its formulas, their outputs and its Y axis.</summary>
	public class FormulaArea
	{
		/// <summary>
		/// RunFormulas runs these in list order, so their outputs in FormulaDataArray follow the
		/// same order. That order sets which output is drawn on top, which automatic colour it gets
		/// and how its study key is numbered.
		/// </summary>
		public List<FormulaBase> Formulas = new List<FormulaBase>();
		/// <summary>The outputs of the formulas at the last run, in drawing order.</summary>
		public List<FormulaData> FormulaDataArray = new List<FormulaData>();
		/// <summary>
		/// Set by the control's mouse-down to the output drawn near the click, or null; DrawData
		/// widens that output's pen by 2 pixels.
		/// </summary>
		public FormulaData SelectedData;
		public AxisY AxisY;
		public int Precision = 2;

		/// <summary>
		/// The owning chart. T reads the control's ScaleType through it, and the static DrawLine
		/// reaches IndexToX through it.
		/// </summary>
		internal readonly Win.FormulaChart Chart;
		/// <summary>The price area, which draws the bars ("MAIN" among the formulas).</summary>
		internal bool bMain;
		/// <summary>What followed '@' in the area's part of DefaultFormulas, written back as it came.</summary>
		internal string sOptions = "";
		/// <summary>
		/// A height share weighed against the sum of every area's share. For example, shares 3, 1
		/// and 1 give the first area 3/5 of the height. It comes from SetAreaPercent, NewArea or
		/// the XML Percent attribute.
		/// </summary>
		internal double dPercent = 1;
		/// <summary>
		/// Set by Layout. Its height leaves 2 pixels between areas and, when the area shows dates,
		/// XAxisHeight under the plot.
		/// </summary>
		internal Rectangle rPlot;
		internal bool bShowXAxis;
		/// <summary>
		/// True makes ScaleY rescale this area even while ResetYAfterXChanged is off, and ScaleY
		/// clears it afterwards. It starts true so that a new area is scaled at its first layout.
		/// </summary>
		internal bool bResetY = true;

		/// <summary>
		/// Each area gets its own AxisY, so Y ranges are never shared between areas.
		/// </summary>
		public FormulaArea(Win.FormulaChart chart)
		{
			Chart = chart;
			AxisY = new AxisY();
			AxisY.ParentArea = this;
		}

		public bool IsMain()
		{
			return bMain;
		}

		/// <summary>Adds the formula called name (e.g. CMA(1,13)) at index; a name no plug-in resolves is skipped.</summary>
		public void InsertFormula(int index, string name)
		{
			// CreateFormula returns null for any name that fails to resolve, so such a name leaves
			// Formulas unchanged.
			FormulaBase fb = Win.FormulaChart.CreateFormula(name);
			if (fb != null)
				Formulas.Insert(index, fb);
		}

		// The price area follows the chart's scale type; the others are linear.
		private double T(double v)
		{
			// On a logarithmic scale, a value at or below zero maps to NaN rather than to negative
			// infinity. For example, with a range of 10 to 100, the value 31.6 lands about halfway
			// up.
			if (bMain && Chart.Owner.ScaleType == ScaleType.ST_LOGARITHMIC)
				return v > 0 ? Math.Log(v) : double.NaN;
			if (bMain && Chart.Owner.ScaleType == ScaleType.ST_SQUARE_ROOT)
				return v >= 0 ? Math.Sqrt(v) : double.NaN;
			return v;
		}

		public float ValueToY(double v)
		{
			// Each value goes through T first, so the price area's log or square root scale
			// applies to the range and to the value alike.
			double lo = T(AxisY.MinY), hi = T(AxisY.MaxY), t = T(v);
			// Linear interpolation, worked example: range 0 to 100, rPlot.Bottom 300 and Height
			// 200. The value 25 gives 300 - 0.25 * 200 = 250.
			double y = rPlot.Bottom - (t - lo) / (hi - lo) * rPlot.Height;
			// An empty range or a value far off the range can give a huge or infinite Y; the clamp
			// keeps the result within ±100000 for GDI+.
			return (float)Math.Max(-1e5, Math.Min(1e5, y));
		}

		public double YToValue(int y)
		{
			// Inverse of ValueToY: it interpolates in scale space, then undoes the log or square
			// root. With the same numbers as above, y = 250 gives 25.
			double lo = T(AxisY.MinY), hi = T(AxisY.MaxY), t = lo + (rPlot.Bottom - y) * (hi - lo) / rPlot.Height;
			if (bMain && Chart.Owner.ScaleType == ScaleType.ST_LOGARITHMIC)
				return Math.Exp(t);
			if (bMain && Chart.Owner.ScaleType == ScaleType.ST_SQUARE_ROOT)
				return t * t;
			return t;
		}

		public Rectangle PlotRectangle
		{
			get { return rPlot; }
		}

		/// <summary>
		/// Writes the area back in the form DefaultFormulas reads. "MAIN" comes first when this is
		/// the price area, then each formula's CreateName joined by '|', then '@' and the options
		/// when there are any.
		/// </summary>
		public override string ToString()
		{
			List<string> l = new List<string>();
			if (bMain)
				l.Add("MAIN");
			foreach (FormulaBase fb in Formulas)
				l.Add(fb.CreateName);
			return string.Join("|", l.ToArray()) + (sOptions != "" ? "@" + sOptions : "");
		}
	}
}

namespace Melsator.Finance.Win
{
	/// <summary>The visible bars (-1: the last bars) and the width of one bar in pixels.</summary>
	public class ChartConfig
	{
		/// <summary>
		/// First visible bar. Layout derives it from End and the bars that fit, except when
		/// printing with keepWindow; it stays -1 until the first layout.
		/// </summary>
		public int Start = -1;
		/// <summary>
		/// Last visible bar; -1 asks Layout for the last bar of the data, and Layout writes the
		/// real index back.
		/// </summary>
		public int End = -1;
		public DateTime StartTime = DateTime.MinValue;
		public DateTime EndTime = DateTime.MaxValue;
		/// <summary>
		/// Pixels per bar. Layout divides the plot width by it to get the number of bars shown, or
		/// sets it from the window when printing.
		/// </summary>
		public double ColumnWidth = 7;
	}

	public class FormulaAreaCollection : List<FormulaArea>
	{
		/// <summary>A copy, which stays valid while areas are added or closed.</summary>
		public IList<FormulaArea> GetSafeList()
		{
			// The caller can change Areas while walking the copy without invalidating the walk.
			return new List<FormulaArea>(this);
		}
	}

	/// <summary>The colours of the plain look; the skin editor edits them.</summary>
	public class ChartSkin
	{
		/// <summary>
		/// The one instance every drawing call reads; changing its colours recolours the next
		/// paint.
		/// </summary>
		public static ChartSkin Current = new ChartSkin();

		public Color BackColor { get; set; } = Color.White;
		public Color TextColor { get; set; } = Color.Black;
		public Color AxisColor { get; set; } = Color.Gray;
		public Color UpColor { get; set; } = Color.Green;
		public Color DownColor { get; set; } = Color.Red;
		public Color CursorColor { get; set; } = Color.DimGray;
		public Color SelectionColor { get; set; } = Color.RoyalBlue;
	}

	/// <summary>
	/// Holds the areas over one data provider. The control sets DataProvider, RunFormulas fills
	/// every area's outputs, and Draw calls Layout on each paint or print before drawing. So the
	/// visible window and the Y ranges are worked out anew every time, from ChartConfig and each
	/// area's bResetY.
	/// </summary>
	public class FormulaChart
	{
		/// <summary>Which areas show the date axis; DEFAULT is the last area.</summary>
		public enum SXA
		{
			DEFAULT = 0,
			ALL_AREA = 1,
			LAST_AREA = 2,
			FIRST_AREA = 3,
			/// <summary>
			/// Has the same value as DEFAULT, so Layout treats it as showing the date axis in the
			/// last area.
			/// </summary>
			FormulaChart = DEFAULT
		}

		/// <summary>
		/// AxisWidth is the strip on the right for Y labels, taken from every area's width.
		/// XAxisHeight is the strip under an area that shows dates.
		/// </summary>
		internal const int AxisWidth = 64, XAxisHeight = 16;
		/// <summary>
		/// Automatic colours picked by output index modulo 8; the ninth output of an area gets Blue
		/// again.
		/// </summary>
		private static readonly Color[] acAuto = { Color.Blue, Color.Red, Color.DarkGreen, Color.Magenta, Color.DarkOrange, Color.Teal, Color.Brown, Color.Purple };

		internal readonly ChartWinControl Owner;
		/// <summary>
		/// Keeps the parsed shares so that NewArea can give an area built later the share of the
		/// place it takes.
		/// </summary>
		private List<double> lPercent = new List<double>();
		/// <summary>
		/// Set by the control after its first paint and by LoadAreasFromXml; AreAreasInitialized
		/// reports it.
		/// </summary>
		internal bool bAreasInitialized;

		public ChartConfig ChartConfig = new ChartConfig();
		public FormulaAreaCollection Areas = new FormulaAreaCollection();
		public FormulaArea SelectedArea;
		/// <summary>
		/// Null until the control's first bind; Count is 0 then, and drawing skips the bars.
		/// </summary>
		public IDataProvider DataProvider;
		public SXA CustomShowXAxisInLastArea = SXA.DEFAULT;
		/// <summary>
		/// With a setting other than None, FormatValue writes price-area values as whole'fraction
		/// in 32nds or 64ths.
		/// </summary>
		public EBondFormat BondFormat = EBondFormat.None;
		public string AxisXFormat = "yyyy-MM-dd";
		public string XCursorFormat = "yyyy-MM-dd";
		public string Watermark = "";
		public EWatermarkType WatermarkType = EWatermarkType.Normal;
		public int Progress;
		public bool ShowProgress;
		public string IssueMessage;
		public string IssueMessage1;
		public MurreyMath.MurreyMathConfig MurreyMathConfig = new MurreyMath.MurreyMathConfig();

		public FormulaChart(ChartWinControl owner)
		{
			Owner = owner;
		}

		/// <summary>Draws through an off-screen buffer.</summary>
		public bool BitmapCache
		{
			get { return Owner.DoubleBufferedChart; }
			set { Owner.DoubleBufferedChart = value; }
		}

		/// <summary>
		/// The first area flagged as the price area, otherwise the first area, and null when there
		/// are no areas. IndexToX, XToIndex and ChartRange read it without a null check, so they
		/// need at least one area.
		/// </summary>
		public FormulaArea MainArea
		{
			get
			{
				foreach (FormulaArea fa in Areas)
					if (fa.bMain)
						return fa;
				return Areas.Count > 0 ? Areas[0] : null;
			}
		}

		internal int Count
		{
			get { return DataProvider == null ? 0 : DataProvider.Count; }
		}

		/// <summary>Number of bars in the visible window.</summary>
		public int ChartBars
		{
			// Computed from the last Layout; before any layout, Start and End are both -1, which
			// gives 1.
			get { return ChartConfig.End - ChartConfig.Start + 1; }
		}

		/// <summary>Price span of the price area.</summary>
		public double ChartRange
		{
			// NaN until the price area is first scaled, since MinY and MaxY start as NaN.
			get { return MainArea.AxisY.MaxY - MainArea.AxisY.MinY; }
		}

		public bool AreAreasInitialized()
		{
			return bAreasInitialized;
		}

		/// <summary>
		/// Any exception while resolving the name gives null, and every caller skips a null
		/// formula.
		/// </summary>
		internal static FormulaBase CreateFormula(string name)
		{
			try
			{
				return FormulaBase.GetFormulaByName(name);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>Height shares of the areas by position, e.g. "3;1;1" (a missing share is 1).</summary>
		public void SetAreaPercent(string s)
		{
			// Entries that fail to parse or are not above zero are dropped, and the later entries
			// move up. For example, "3;x;1" gives the shares 3 and 1 for the first two areas.
			lPercent.Clear();
			foreach (string p in s.Split(';'))
			{
				double d;
				if (double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d > 0)
					lPercent.Add(d);
			}
			// Applies the shares by position to the areas there now; an area past the list gets 1.
			for (int i = 0; i < Areas.Count; i++)
				Areas[i].dPercent = i < lPercent.Count ? lPercent[i] : 1;
		}

		internal FormulaArea NewArea(string s)
		{
			FormulaArea fa = new FormulaArea(this);
			// Areas.Count is the place this area takes when DefaultFormulas adds it next. An area
			// that DefaultFormulas skips does not add to the list, so its share goes to the next
			// area built.
			fa.dPercent = Areas.Count < lPercent.Count ? lPercent[Areas.Count] : 1;
			// Only the first '@' splits the text; everything after it is kept in sOptions as it
			// came, for ToString.
			int k = s.IndexOf('@');
			if (k >= 0)
			{
				fa.sOptions = s.Substring(k + 1);
				s = s.Substring(0, k);
			}
			foreach (string sName in s.Split('|'))
			{
				// "MAIN" is matched trimmed and case-blind and only sets the flag. Other names
				// that are not blank go to InsertFormula as written, spaces included. For example,
				// "main|CMA(1,13)@t" gives a price area with one formula and the options "t".
				if (sName.Trim().ToUpperInvariant() == "MAIN")
					fa.bMain = true;
				else if (sName.Trim() != "")
					fa.InsertFormula(fa.Formulas.Count, sName);
			}
			return fa;
		}

		/// <summary>Adds the formulas named, separated by ';', to the price area; names no plug-in resolves are skipped.</summary>
		public void AddOverlays(string s)
		{
			// Needs at least one area, since MainArea is used without a null check; each name goes
			// through InsertFormula, which skips names that do not resolve.
			foreach (string sName in s.Split(';'))
				MainArea.InsertFormula(MainArea.Formulas.Count, sName);
		}

		public FormulaData GetSelectedData()
		{
			return SelectedArea == null ? null : SelectedArea.SelectedData;
		}

		/// <summary>Runs every formula on the data; a formula that fails shows nothing.</summary>
		public void RunFormulas()
		{
			// Clears every area's outputs first, even without data, so no outputs from an earlier
			// bind stay drawn.
			foreach (FormulaArea fa in Areas)
			{
				fa.FormulaDataArray.Clear();
				if (DataProvider == null)
					continue;
				foreach (FormulaBase fb in fa.Formulas)
				{
					FormulaPackage fp;
					try
					{
						// A formula that throws is skipped with all its outputs, and the next
						// formula still runs.
						fp = fb.Run(DataProvider);
					}
					catch
					{
						continue;
					}
					foreach (FormulaData fd in fp)
					{
						if ((object)fd == null)
							continue;
						// Tying each output to its formula and its area's axis is what StudyKey,
						// PenOf, DrawLabels and the control's clipboard export rely on.
						fd.ParentFormula = fb;
						fd.AxisY = fa.AxisY;
						fa.FormulaDataArray.Add(fd);
					}
				}
			}
		}

		#region Dates

		/// <summary>
		/// An empty array when no provider is bound, so the date lookups below see no bars.
		/// </summary>
		private double[] Dates
		{
			get { return DataProvider == null ? new double[0] : DataProvider["DATE"]; }
		}

		/// <summary>The last bar dated at or before dt (0 before the first bar).</summary>
		public int DateToIndex(DateTime dt)
		{
			double[] ad = Dates;
			// Array.BinarySearch gives a correct result only if the DATE column rises from bar to
			// bar.
			int i = Array.BinarySearch(ad, dt.ToOADate());
			// No exact match gives the complement of the next larger bar. For example, with bars
			// dated on days 1, 2 and 3, a time on day 2.5 gives ~2, so bar 1. A time before the
			// first bar gives -1, raised to 0.
			return i >= 0 ? i : Math.Max(0, ~i - 1);
		}

		public DateTime IndexToDate(int index)
		{
			return DateTime.FromOADate(IndexToDoubleDate(index, DataProvider, true));
		}

		/// <summary>
		/// The OA date of bar index of dp; outside the bars, with extend, the date goes on by the
		/// spacing of the two end bars, else it is NaN.
		/// </summary>
		public double IndexToDoubleDate(int index, IDataProvider dp, bool extend)
		{
			double[] ad = dp == null ? new double[0] : dp["DATE"];
			if (index >= 0 && index < ad.Length)
				return ad[index];
			if (!extend || ad.Length < 2)
				return double.NaN;
			// Goes back by the spacing of the first two bars. For example, index -3 gives ad[0] -
			// 3 * (ad[1] - ad[0]).
			if (index < 0)
				return ad[0] + index * (ad[1] - ad[0]);
			int n = ad.Length - 1;
			// Goes on by the spacing of the last two bars. With daily bars and n = 99, index 101
			// gives ad[99] + 2 days.
			return ad[n] + (index - n) * (ad[n] - ad[n - 1]);
		}

		#endregion

		#region Xml

		/// <summary>
		/// Writes one Area element per area, holding its share, price flag and options, with a
		/// Formula element per formula named by CreateName, and a Style element per study style;
		/// LoadAreasFromXml reads the same layout.
		/// </summary>
		public void SaveAreasToXml(XmlElement parent)
		{
			XmlDocument xd = parent.OwnerDocument;
			foreach (FormulaArea fa in Areas)
			{
				XmlElement xa = xd.CreateElement("Area");
				xa.SetAttribute("Percent", fa.dPercent.ToString(CultureInfo.InvariantCulture));
				xa.SetAttribute("Main", fa.bMain ? "1" : "0");
				xa.SetAttribute("Options", fa.sOptions);
				foreach (FormulaBase fb in fa.Formulas)
				{
					XmlElement xf = xd.CreateElement("Formula");
					xf.SetAttribute("Name", fb.CreateName);
					foreach (KeyValuePair<string, FormulaDataExtendedProperties> kv in fb.StudyExtendedProperties)
					{
						XmlElement xs = xd.CreateElement("Style");
						xs.SetAttribute("Key", kv.Key);
						// An unset colour is written as an empty string so that loading restores
						// Color.Empty; any other colour is its ARGB value as a signed integer.
						xs.SetAttribute("Color", kv.Value.StudyColor.IsEmpty ? "" : kv.Value.StudyColor.ToArgb().ToString());
						xs.SetAttribute("LineStyle", ((int)kv.Value.LineStyle).ToString());
						xs.SetAttribute("LineWidth", kv.Value.LineWidth.ToString());
						xs.SetAttribute("Inherit", kv.Value.InheritLineWidth ? "1" : "0");
						xf.AppendChild(xs);
					}
					xa.AppendChild(xf);
				}
				parent.AppendChild(xa);
			}
		}

		/// <summary>Areas written by SaveAreasToXml; formulas no plug-in resolves are skipped.</summary>
		public void LoadAreasFromXml(XmlElement parent)
		{
			// Builds the areas in a separate list, so Areas changes only after every Area element
			// has been read.
			List<FormulaArea> l = new List<FormulaArea>();
			foreach (XmlElement xa in parent.SelectNodes("Area"))
			{
				FormulaArea fa = new FormulaArea(this);
				// A missing or unreadable Percent makes double.Parse throw, and this happens
				// before the current areas are touched.
				fa.dPercent = double.Parse(xa.GetAttribute("Percent"), CultureInfo.InvariantCulture);
				fa.bMain = xa.GetAttribute("Main") == "1";
				fa.sOptions = xa.GetAttribute("Options");
				foreach (XmlElement xf in xa.SelectNodes("Formula"))
				{
					FormulaBase fb = CreateFormula(xf.GetAttribute("Name"));
					// A formula that does not resolve is dropped together with its Style elements.
					if (fb == null)
						continue;
					foreach (XmlElement xs in xf.SelectNodes("Style"))
					{
						FormulaDataExtendedProperties p = new FormulaDataExtendedProperties();
						string sColor = xs.GetAttribute("Color");
						p.StudyColor = sColor == "" ? Color.Empty : Color.FromArgb(int.Parse(sColor));
						p.LineStyle = (DashStyle)int.Parse(xs.GetAttribute("LineStyle"));
						p.LineWidth = int.Parse(xs.GetAttribute("LineWidth"));
						p.InheritLineWidth = xs.GetAttribute("Inherit") == "1";
						// The indexer overwrites, so of two Style elements with the same Key the
						// later one holds.
						fb.StudyExtendedProperties[xs.GetAttribute("Key")] = p;
					}
					fa.Formulas.Add(fb);
				}
				l.Add(fa);
			}
			// With no Area element, the current areas stay as they are.
			if (l.Count == 0)
				return;
			// The new areas have no outputs until RunFormulas runs, and they are rescaled at their
			// first layout because bResetY starts true.
			Areas.Clear();
			Areas.AddRange(l);
			SelectedArea = null;
			bAreasInitialized = true;
		}

		#endregion

		#region Layout

		/// <summary>
		/// Places the areas in bounds and fixes the visible bars: the window ends at
		/// ChartConfig.End (the last bar when -1) and holds as many bars as fit at ColumnWidth.
		/// With keepWindow the bars stay and their width follows from the bounds (printing). Then
		/// each area gets its Y range.
		/// </summary>
		internal void Layout(Rectangle bounds, bool keepWindow)
		{
			int w = bounds.Width - AxisWidth;
			// Bounds too small leave the window and the areas as the last layout set them.
			if (w <= 0 || bounds.Height <= 0)
				return;
			// Printing keeps the bars on screen and fits them to the page. For example, Start 100,
			// End 199 and w 700 give 7 pixels a bar.
			if (keepWindow && ChartConfig.End >= ChartConfig.Start && ChartConfig.Start >= 0)
				ChartConfig.ColumnWidth = (double)w / (ChartConfig.End - ChartConfig.Start + 1);
			else
			{
				// Bars that fit, at least one. For example, w 700 at 7 pixels gives 100.
				int n = Math.Max(1, (int)(w / ChartConfig.ColumnWidth));
				// End at -1 or past the data means the last bar.
				int e = ChartConfig.End < 0 || ChartConfig.End >= Count ? Count - 1 : ChartConfig.End;
				// Keeps the window full near the first bar. For example, End 20 with 100 fitting
				// bars out of 500 becomes End 99. Without data, End stays -1 and Start becomes 0,
				// so no bar is drawn.
				ChartConfig.End = Math.Max(e, Math.Min(n, Count) - 1);
				ChartConfig.Start = Math.Max(0, ChartConfig.End - n + 1);
			}
			double dTotal = 0;
			foreach (FormulaArea fa in Areas)
				dTotal += fa.dPercent;
			double y = bounds.Top;
			for (int i = 0; i < Areas.Count; i++)
			{
				FormulaArea fa = Areas[i];
				// For example, a height of 500 with shares 3, 1 and 1 gives 300, 100 and 100
				// pixels.
				double h = bounds.Height * fa.dPercent / dTotal;
				// ALL_AREA shows dates in every area and FIRST_AREA in the first one; every other
				// setting shows them in the last area.
				fa.bShowXAxis = CustomShowXAxisInLastArea == SXA.ALL_AREA
					|| (CustomShowXAxisInLastArea == SXA.FIRST_AREA ? i == 0 : i == Areas.Count - 1);
				fa.rPlot = new Rectangle(bounds.Left, (int)y + 1, w, (int)h - 2 - (fa.bShowXAxis ? XAxisHeight : 0));
				y += h;
				// Scaling comes after the window is fixed, since the Y range follows the visible
				// bars.
				ScaleY(fa, ChartConfig.Start, ChartConfig.End);
			}
		}

		public float IndexToX(double index)
		{
			Rectangle r = MainArea.rPlot;
			// Gives the middle of the bar's column, measured from the price area's left edge,
			// which every area shares. For example, Left 0, Start 100, width 7 and index 102 give
			// 2.5 * 7 = 17.5.
			return (float)(r.Left + (index - ChartConfig.Start + 0.5) * ChartConfig.ColumnWidth);
		}

		public int XToIndex(int x)
		{
			// Floors into columns, so it inverts IndexToX: x 17 gives 100 + floor(17 / 7) = 102.
			return ChartConfig.Start + (int)Math.Floor((x - MainArea.rPlot.Left) / ChartConfig.ColumnWidth);
		}

		public FormulaArea AreaAt(Point p)
		{
			foreach (FormulaArea fa in Areas)
				if (p.Y >= fa.rPlot.Top && p.Y < fa.rPlot.Bottom + (fa.bShowXAxis ? XAxisHeight : 0))
					return fa;
			return null;
		}

		/// <summary>The Y range of the visible bars, unless the scale is locked or kept by hand.</summary>
		private void ScaleY(FormulaArea fa, int s, int e)
		{
			// The locked range applies only when MaxPrice is above MinPrice; otherwise the price
			// area scales itself.
			if (fa.bMain && Owner.LockScale && Owner.MaxPrice > Owner.MinPrice)
			{
				fa.AxisY.MinY = Owner.MinPrice;
				fa.AxisY.MaxY = Owner.MaxPrice;
				return;
			}
			// Keeps a range set earlier, for example by dragging the axis, unless a rescale was
			// asked for or the area was never scaled.
			if (!Owner.ResetYAfterXChanged && !fa.bResetY && !double.IsNaN(fa.AxisY.MinY))
				return;
			double lo = double.MaxValue, hi = double.MinValue;
			Action<double[], int> add = (ad, i) =>
			{
				// A one-element array counts as a constant for every bar; NaN, infinity and
				// indices past the end add nothing.
				double d = ad == null || ad.Length == 0 ? double.NaN : ad.Length == 1 ? ad[0] : i < ad.Length ? ad[i] : double.NaN;
				if (!double.IsNaN(d) && !double.IsInfinity(d))
				{
					lo = Math.Min(lo, d);
					hi = Math.Max(hi, d);
				}
			};
			for (int i = s; i <= e && i < Count; i++)
			{
				if (fa.bMain)
				{
					add(DataProvider["LOW"], i);
					add(DataProvider["HIGH"], i);
				}
				// With ShowOnlyChartData, the price area scales to the lows and highs only.
				if (fa.bMain && Owner.ShowOnlyChartData)
					continue;
				foreach (FormulaData fd in fa.FormulaDataArray)
				{
					if (i >= fd.Length && !fd.IsConstant)
						continue;
					add(fd.Data, i);
					// The "L" and "H" sub-data widen the range to the bounds drawn by fills,
					// sticks and candle outputs; a null array adds nothing.
					add(fd.GetSubData("L"), i);
					add(fd.GetSubData("H"), i);
				}
			}
			// With nothing to scale to, the range becomes 0 to 1.
			if (lo > hi)
			{
				lo = 0;
				hi = 1;
			}
			// The padding is 5% of the range; a flat range gets 1% of its value, but at least 1.
			// For example, 100 to 120 becomes 99 to 121, and a flat 50 becomes 49 to 51.
			double pad = hi > lo ? (hi - lo) * 0.05 : Math.Max(Math.Abs(hi) * 0.01, 1);
			// If the padding would push a positive low to zero or below, the low is divided by
			// 1.05 instead, so it stays positive for the log scale. For example, 0.5 to 20 gives
			// MinY 0.476.
			fa.AxisY.MinY = lo - pad > 0 || lo <= 0 ? lo - pad : lo / 1.05;
			fa.AxisY.MaxY = hi + pad;
			fa.bResetY = false;
		}

		#endregion

		#region Drawing

		private Font fText = new Font("Verdana", 7.5f);
		private Font fWatermark = new Font("Verdana", 28f, FontStyle.Bold);

		/// <summary>Draws the whole chart into bounds.</summary>
		public void Draw(Graphics g, Rectangle bounds, bool keepWindow)
		{
			// Draw fills the background before the layout, so even an empty chart gets the skin's
			// background.
			ChartSkin sk = ChartSkin.Current;
			using (Brush b = new SolidBrush(sk.BackColor))
				g.FillRectangle(b, bounds);
			// Every paint or print recomputes the window and the Y ranges here.
			Layout(bounds, keepWindow);
			if (Areas.Count == 0 || MainArea.rPlot.Height <= 0)
				return;
			// The last drawn bar is kept within the data, in case the window runs past it.
			int s = ChartConfig.Start, e = Math.Min(ChartConfig.End, Count - 1);
			using (Pen pAxis = new Pen(sk.AxisColor))
			using (Brush bText = new SolidBrush(sk.TextColor))
			{
				for (int i = 0; i < Areas.Count; i++)
				{
					FormulaArea fa = Areas[i];
					if (fa.rPlot.Height <= 0)
						continue;
					// Clipping to the plot keeps lines outside the Y range off the axes. Grid,
					// bars, outputs and triggers are drawn in that order, so later layers cover
					// earlier ones.
					g.SetClip(fa.rPlot);
					DrawGrid(g, fa, s, e);
					if (fa.bMain && Count > 0)
						DrawBars(g, fa, s, e);
					for (int k = 0; k < fa.FormulaDataArray.Count; k++)
						DrawData(g, fa, fa.FormulaDataArray[k], k, s, e);
					if (fa.bMain && Count > 0)
						DrawTriggers(g, fa);
					g.ResetClip();
					g.DrawRectangle(pAxis, fa.rPlot);
					if (ReferenceEquals(fa, SelectedArea))
						using (Pen p = new Pen(sk.SelectionColor, 2))
							g.DrawRectangle(p, fa.rPlot);
					DrawAxes(g, fa, s, e, pAxis, bText);
					DrawLabels(g, fa, e, bText);
				}
				// The messages come last so they lie over every area.
				DrawMessages(g, MainArea);
			}
		}

		private static double NiceStep(double d)
		{
			// Rounds a positive step up to 1, 2, 5 or 10 times a power of ten. For example, 23
			// gives p = 10 and m = 2.3, so 50. A step of zero or below would break the logarithm,
			// which YTicks keeps from happening.
			double p = Math.Pow(10, Math.Floor(Math.Log10(d)));
			double m = d / p;
			return (m <= 1 ? 1 : m <= 2 ? 2 : m <= 5 ? 5 : 10) * p;
		}

		private int LabelEvery
		{
			// Bars between two date labels or grid lines, so that they stand at least 80 pixels
			// apart. At 7 pixels that is ceil(11.4) = 12. Labels sit on indices that are multiples
			// of it, so they stay with their bars while the chart scrolls.
			get { return Math.Max(1, (int)Math.Ceiling(80 / ChartConfig.ColumnWidth)); }
		}

		private void DrawGrid(Graphics g, FormulaArea fa, int s, int e)
		{
			Pen pGrid = Owner.PenGrid;
			if (Owner.ShowHorizontalGrid == ShowLineMode.ShowInside)
				foreach (double v in YTicks(fa))
					g.DrawLine(pGrid, fa.rPlot.Left, fa.ValueToY(v), fa.rPlot.Right, fa.ValueToY(v));
			if (Owner.ShowVerticalGrid == ShowLineMode.ShowInside)
				for (int i = s; i <= e; i++)
					if (i % LabelEvery == 0)
						g.DrawLine(pGrid, IndexToX(i), fa.rPlot.Top, IndexToX(i), fa.rPlot.Bottom);
			// Session lines need at least two visible bars.
			if (!Owner.ShowSessions || e <= s)
				return;
			// Session lines at the first bar of each day, on intraday charts only.
			double[] ad = Dates;
			// OA dates count in days, so an average spacing of 0.9 days or more marks daily or
			// longer bars, which get no session lines.
			if ((ad[e] - ad[s]) / (e - s) >= 0.9)
				return;
			// Starts at bar 1 at the earliest, since each bar is compared with the one before; the
			// line goes half a bar to the left, between the two days.
			for (int i = Math.Max(1, s); i <= e; i++)
				if (Math.Floor(ad[i]) != Math.Floor(ad[i - 1]))
					g.DrawLine(Owner.PenSession, IndexToX(i - 0.5), fa.rPlot.Top, IndexToX(i - 0.5), fa.rPlot.Bottom);
		}

		private List<double> YTicks(FormulaArea fa)
		{
			List<double> l = new List<double>();
			double lo = fa.AxisY.MinY, hi = fa.AxisY.MaxY;
			// No ticks when the range is not positive, or is NaN, or when the plot is under 10
			// pixels tall.
			if (!(hi > lo) || fa.rPlot.Height < 10)
				return l;
			// Aims at one tick every 30 pixels. For example, 200 pixels gives 6 intervals, so 99
			// to 121 gives 22 / 6 = 3.7, raised to 5, and ticks at 100, 105 and so on up to 120.
			double step = NiceStep((hi - lo) / Math.Max(1, fa.rPlot.Height / 30));
			for (double v = Math.Ceiling(lo / step) * step; v <= hi; v += step)
				l.Add(v);
			return l;
		}

		internal string FormatValue(FormulaArea fa, double v)
		{
			if (double.IsNaN(v))
				return "-";
			if (fa.bMain && BondFormat != EBondFormat.None)
			{
				int parts = BondFormat == EBondFormat.THIRTY_SECONDS ? 32 : 64;
				double whole = Math.Floor(v);
				// For example, 101.5 in 32nds gives "101'16"; the "00" format pads a single digit.
				return whole.ToString(CultureInfo.InvariantCulture) + "'" + Math.Round((v - whole) * parts).ToString("00");
			}
			try
			{
				// Uses the current culture, unlike the invariant text in the clipboard and the
				// XML.
				return v.ToString(fa.AxisY.Format);
			}
			catch (FormatException)
			{
				return v.ToString("f2");
			}
		}

		private void DrawAxes(Graphics g, FormulaArea fa, int s, int e, Pen pAxis, Brush bText)
		{
			int xAxis = fa.rPlot.Right + 3;
			foreach (double v in YTicks(fa))
			{
				float y = fa.ValueToY(v);
				g.DrawLine(pAxis, fa.rPlot.Right, y, fa.rPlot.Right + 3, y);
				g.DrawString(FormatValue(fa, v), fText, bText, xAxis, y - 6);
			}
			// The last close is labelled on a gold box only when it lies inside the plot's Y
			// range.
			if (fa.bMain && Owner.ShowLastBar && Count > 0)
			{
				double c = DataProvider["CLOSE"][Count - 1];
				float y = fa.ValueToY(c);
				if (!double.IsNaN(c) && y >= fa.rPlot.Top && y <= fa.rPlot.Bottom)
				{
					g.FillRectangle(Brushes.Gold, xAxis - 2, y - 7, AxisWidth - 2, 14);
					g.DrawString(FormatValue(fa, c), fText, Brushes.Black, xAxis, y - 6);
				}
			}
			if (!fa.bShowXAxis)
				return;
			double[] ad = Dates;
			for (int i = s; i <= e; i++)
				if (i % LabelEvery == 0)
				{
					g.DrawLine(pAxis, IndexToX(i), fa.rPlot.Bottom, IndexToX(i), fa.rPlot.Bottom + 3);
					g.DrawString(DateTime.FromOADate(ad[i]).ToString(AxisXFormat), fText, bText, IndexToX(i) - 10, fa.rPlot.Bottom + 2);
				}
		}

		private void DrawBars(Graphics g, FormulaArea fa, int s, int e)
		{
			double[] o = DataProvider["OPEN"], h = DataProvider["HIGH"], l = DataProvider["LOW"], c = DataProvider["CLOSE"];
			StockRenderType t = Owner.StockRenderType;
			// The automatic choice draws candles at 3 pixels a bar or wider, and otherwise a line
			// of closes.
			if (t == StockRenderType.SRT_USE_MIN_STOCK_RENDER)
				t = ChartConfig.ColumnWidth >= 3 ? StockRenderType.SRT_CANDLE : StockRenderType.SRT_LINE;
			if (t == StockRenderType.SRT_LINE)
			{
				using (Pen p = new Pen(ChartSkin.Current.TextColor))
					DrawLine(g, fa, p, c, s, e);
				return;
			}
			DrawOHLC(g, fa, o, h, l, c, s, e, t, Color.Empty);
		}

		private void DrawOHLC(Graphics g, FormulaArea fa, double[] o, double[] h, double[] l, double[] c, int s, int e, StockRenderType t, Color color)
		{
			// The half-width of the body or ticks is 35% of a bar, at least 1 pixel; 7 pixels give
			// 2.45.
			float half = (float)Math.Max(1, ChartConfig.ColumnWidth * 0.35);
			for (int i = s; i <= e && i < c.Length; i++)
			{
				if (double.IsNaN(c[i]) || double.IsNaN(h[i]) || double.IsNaN(l[i]))
					continue;
				// A missing open counts as up, and the body collapses to the close.
				bool up = double.IsNaN(o[i]) || c[i] >= o[i];
				Color cl = !color.IsEmpty ? color : up ? ChartSkin.Current.UpColor : ChartSkin.Current.DownColor;
				float x = IndexToX(i), yo = fa.ValueToY(double.IsNaN(o[i]) ? c[i] : o[i]), yc = fa.ValueToY(c[i]);
				using (Pen p = new Pen(cl))
				{
					g.DrawLine(p, x, fa.ValueToY(h[i]), x, fa.ValueToY(l[i]));
					if (t == StockRenderType.SRT_CANDLE)
					{
						// Up candles are hollow, filled with the background, while down candles
						// are filled; the extra pixel keeps a body with open equal to close
						// visible.
						using (Brush b = new SolidBrush(up ? ChartSkin.Current.BackColor : cl))
							g.FillRectangle(b, x - half, Math.Min(yo, yc), 2 * half, Math.Abs(yc - yo) + 1);
						g.DrawRectangle(p, x - half, Math.Min(yo, yc), 2 * half, Math.Abs(yc - yo) + 1);
					}
					else
					{
						// OHLC bars get the open tick on the left; HLC bars get only the close
						// tick, on the right.
						if (t == StockRenderType.SRT_OHLCBARS)
							g.DrawLine(p, x - half, yo, x, yo);
						g.DrawLine(p, x, yc, x + half, yc);
					}
				}
			}
		}

		private static void DrawLine(Graphics g, FormulaArea fa, Pen p, double[] ad, int s, int e)
		{
			List<PointF> l = new List<PointF>();
			// Breaks the line at each NaN or infinite value, and draws only runs of two points or
			// more, so a lone point is not drawn. The extra pass at e + 1 flushes the last run.
			for (int i = s; i <= e + 1; i++)
			{
				double d = i > e || i >= ad.Length ? double.NaN : ad[i];
				if (!double.IsNaN(d) && !double.IsInfinity(d))
				{
					l.Add(new PointF(fa.Chart.IndexToX(i), fa.ValueToY(d)));
					continue;
				}
				if (l.Count > 1)
					g.DrawLines(p, l.ToArray());
				l.Clear();
			}
		}

		/// <summary>The formula's colour for output k of the area; without one, SAMECOLOR takes the one before, else automatic.</summary>
		private static Color ColorOf(FormulaArea fa, int k)
		{
			FormulaData fd = fa.FormulaDataArray[k];
			// An output's own colour comes first. SAMECOLOR takes the previous output's colour,
			// and otherwise the colour follows the index; for example, k = 9 gives Red.
			if (!fd.FormulaUpColor.IsEmpty)
				return fd.FormulaUpColor;
			return k > 0 && fd.Attrs.Contains("SAMECOLOR") ? ColorOf(fa, k - 1) : acAuto[k % acAuto.Length];
		}

		/// <summary>The key of output k's study style: its name, else "Line" and its place among its formula's outputs in the area (Line1, Line2...).</summary>
		private static string StudyKey(FormulaArea fa, int k)
		{
			FormulaData fd = fa.FormulaDataArray[k];
			// For unnamed outputs, only earlier outputs of the same formula are counted. So a
			// second formula's first unnamed line is Line1 again, matching the keys kept in the
			// study styles and the XML.
			return !string.IsNullOrEmpty(fd.Name) ? fd.Name
				: "Line" + (1 + fa.FormulaDataArray.Take(k).Count(d => ReferenceEquals(d.ParentFormula, fd.ParentFormula)));
		}

		/// <summary>The colour, width and dash of output k of the area: the user's study style, else the formula's attributes.</summary>
		internal static Pen PenOf(FormulaArea fa, int k)
		{
			FormulaData fd = fa.FormulaDataArray[k];
			// The caller disposes the pen and may widen it, so the output's own LinePen is cloned
			// rather than handed out.
			Pen p = fd.LinePen != null ? (Pen)fd.LinePen.Clone() : new Pen(ColorOf(fa, k), Math.Max(1, fd.LineWidth));
			if (fd.LinePen == null)
				p.DashStyle = fd.DashStyle;
			FormulaDataExtendedProperties ep;
			// A study style overrides the colour when it has one and the width unless it inherits
			// or is 0. It always sets the dash.
			if (fd.ParentFormula != null && fd.ParentFormula.StudyExtendedProperties.TryGetValue(StudyKey(fa, k), out ep))
			{
				if (!ep.StudyColor.IsEmpty)
					p.Color = ep.StudyColor;
				if (!ep.InheritLineWidth && ep.LineWidth > 0)
					p.Width = ep.LineWidth;
				p.DashStyle = ep.LineStyle;
			}
			return p;
		}

		private void DrawData(Graphics g, FormulaArea fa, FormulaData fd, int index, int s, int e)
		{
			double[] ad = fd.Data, adL = fd.GetSubData("L");
			using (Pen p = PenOf(fa, index))
			{
				// The selected output is drawn 2 pixels wider.
				if (ReferenceEquals(fd, fa.SelectedData))
					p.Width += 2;
				switch (fd.RenderType)
				{
					case FormulaRenderType.ColorStick:
						DrawSticks(g, fa, fd, p.Color, s, e);
						break;
					case FormulaRenderType.CandleBar:
					case FormulaRenderType.HLCBar:
						// Candle outputs take the open and high from sub-data, the low from "L"
						// and the close from the output itself.
						DrawOHLC(g, fa, fd.GetSubData("O"), fd.GetSubData("H"), adL, ad, s, e,
							fd.RenderType == FormulaRenderType.CandleBar ? StockRenderType.SRT_CANDLE : StockRenderType.SRT_HLCBARS, Color.Empty);
						break;
					case FormulaRenderType.FillRgn:
						// Without a brush colour, the fill uses the pen colour at alpha 60 of 255,
						// so lines under it stay visible.
						using (Brush b = new SolidBrush(fd.BrushColor.IsEmpty ? Color.FromArgb(60, p.Color) : fd.BrushColor))
							for (int i = s; i <= e && i < ad.Length; i++)
							{
								if (double.IsNaN(ad[i]) || double.IsNaN(adL[i]))
									continue;
								// A run of bars with both bounds makes one polygon; a single bar a column.
								int j = i;
								while (j + 1 <= e && j + 1 < ad.Length && !double.IsNaN(ad[j + 1]) && !double.IsNaN(adL[j + 1]))
									j++;
								float y1 = fa.ValueToY(ad[i]), y2 = fa.ValueToY(adL[i]);
								// Both bounds come from bar i, but they serve only when the run is
								// one bar long.
								if (j == i)
									g.FillRectangle(b, IndexToX(i) - (float)ChartConfig.ColumnWidth / 2, Math.Min(y1, y2), (float)ChartConfig.ColumnWidth, Math.Abs(y1 - y2));
								else
								{
									List<PointF> l = new List<PointF>();
									for (int k = i; k <= j; k++)
										l.Add(new PointF(IndexToX(k), fa.ValueToY(ad[k])));
									for (int k = j; k >= i; k--)
										l.Add(new PointF(IndexToX(k), fa.ValueToY(adL[k])));
									g.FillPolygon(b, l.ToArray());
								}
								// Skips to the run's end; the loop's increment then moves on to
								// the next bar.
								i = j;
							}
						break;
					case FormulaRenderType.StickLine:
						// Stick width is capped at the bar width, so sticks never overlap.
						p.Width = Math.Max(1, (float)Math.Min(fd.LineWidth, ChartConfig.ColumnWidth));
						for (int i = s; i <= e && i < ad.Length; i++)
							if (!double.IsNaN(ad[i]) && !double.IsNaN(adL[i]))
								g.DrawLine(p, IndexToX(i), fa.ValueToY(adL[i]), IndexToX(i), fa.ValueToY(ad[i]));
						break;
					case FormulaRenderType.Text:
						using (Brush b = new SolidBrush(p.Color))
							for (int i = s; i <= e && i < ad.Length; i++)
								if (!double.IsNaN(ad[i]))
									g.DrawString(fd.Text, fText, b, IndexToX(i), fa.ValueToY(ad[i]) - 12);
						break;
					default:
						// A constant output's value sits in element 0 and is drawn across the
						// whole plot.
						if (fd.IsConstant)
						{
							if (!double.IsNaN(ad[0]))
								g.DrawLine(p, fa.rPlot.Left, fa.ValueToY(ad[0]), fa.rPlot.Right, fa.ValueToY(ad[0]));
						}
						else
							DrawLine(g, fa, p, ad, s, e);
						break;
				}
			}
		}

		private void DrawSticks(Graphics g, FormulaArea fa, FormulaData fd, Color color, int s, int e)
		{
			StickRenderType t = Owner.StickRenderType;
			// The automatic choice draws columns at 4 pixels a bar or wider, and otherwise single
			// lines.
			if (t == StickRenderType.SRT_USE_MIN_STICK_RENDER)
				t = ChartConfig.ColumnWidth >= 4 ? StickRenderType.SRT_COLUMN : StickRenderType.SRT_SINGLE_LINE;
			float w = (float)(ChartConfig.ColumnWidth * (t == StickRenderType.SRT_THICK_COLUMN ? 0.9 : 0.6));
			// Sticks grow from the value 0. When 0 lies outside the range, its Y falls outside the
			// plot and the clip cuts the stick.
			float y0 = fa.ValueToY(0);
			for (int i = s; i <= e && i < fd.Length; i++)
			{
				double d = fd[i];
				if (double.IsNaN(d))
					continue;
				// Values at or above 0 take the up colour and negative values the down colour,
				// each falling back to the pen colour when unset.
				Color cl = d >= 0 ? (fd.FormulaUpColor.IsEmpty ? color : fd.FormulaUpColor) : (fd.FormulaDownColor.IsEmpty ? color : fd.FormulaDownColor);
				float x = IndexToX(i), y = fa.ValueToY(d);
				if (t == StickRenderType.SRT_COLUMN || t == StickRenderType.SRT_THICK_COLUMN)
					using (Brush b = new SolidBrush(cl))
						g.FillRectangle(b, x - w / 2, Math.Min(y, y0), Math.Max(1, w), Math.Abs(y0 - y) + 1);
				else
					using (Pen p = new Pen(cl, t == StickRenderType.SRT_THICK_LINE ? 3 : 1))
						g.DrawLine(p, x, y0, x, y);
			}
		}

		/// <summary>The text line at the top of an area: prices of the bar, then each output's name and value.</summary>
		private void DrawLabels(Graphics g, FormulaArea fa, int e, Brush bText)
		{
			// The bar under the cursor when there is one, else the last visible bar, which is -1
			// without data.
			int i = Owner.CursorBar >= 0 && Owner.CursorBar < Count ? Owner.CursorBar : e;
			float x = fa.rPlot.Left + 3, y = fa.rPlot.Top + 2;
			if (fa.bMain && Owner.ShowTopLine && i >= 0)
			{
				string s = Owner.PriceLabelFormat.Replace("{CODE}", Owner.Symbol)
					.Replace("{OPEN}", FormatValue(fa, DataProvider["OPEN"][i])).Replace("{HIGH}", FormatValue(fa, DataProvider["HIGH"][i]))
					.Replace("{LOW}", FormatValue(fa, DataProvider["LOW"][i])).Replace("{CLOSE}", FormatValue(fa, DataProvider["CLOSE"][i]));
				g.DrawString(s, fText, bText, x, y);
				x += g.MeasureString(s, fText).Width + 6;
			}
			// The price area follows ShowOverlayValues, and the other areas follow
			// ShowIndicatorValues.
			if (fa.bMain ? !Owner.ShowOverlayValues : !Owner.ShowIndicatorValues)
				return;
			for (int k = 0; k < fa.FormulaDataArray.Count; k++)
			{
				FormulaData fd = fa.FormulaDataArray[k];
				if (!fd.ParentFormula.TextVisible || fd.Attrs.Contains("NOVALUELABEL") || fd.RenderType == FormulaRenderType.Text
					|| fd.RenderType == FormulaRenderType.FillRgn)
					continue;
				// The formula's name comes only before its first output in the run, giving text
				// such as "CreateName Name:value" and then "Name:value" for the outputs after it.
				string s = (k == 0 || !ReferenceEquals(fd.ParentFormula, fa.FormulaDataArray[k - 1].ParentFormula) ? fd.ParentFormula.CreateName + " " : "")
					+ (fd.Name ?? "") + ":" + (i >= 0 ? FormatValue(fa, fd[i]) : "-");
				using (Pen p = PenOf(fa, k))
				using (Brush b = new SolidBrush(p.Color))
					g.DrawString(s, fText, b, x, y);
				x += g.MeasureString(s, fText).Width + 4;
			}
		}

		/// <summary>
		/// The trading trigger of the bound data manager: each level as a line across the price area,
		/// named by its key in the trigger file. Value k of a level holds from the time of day T[k];
		/// the one for the last bar's time is drawn (before the first time, the last of the day before).
		/// </summary>
		private void DrawTriggers(Graphics g, FormulaArea fa)
		{
			// Takes the trigger of the intraday data manager, else of the history one.
			DataManagerBase dm = Owner.IntraDataManager ?? Owner.HistoryDataManager;
			TCPTradeTriggerS tt = dm == null ? null : dm.TCPTradeTrigger;
			if (tt == null)
				return;
			double d = Dates[Count - 1];
			// The fraction of an OA date is the time of day. For example, with T = {0.375, 0.5}, a
			// last bar at 0.45 gives k = 0, and one at 0.3 finds nothing and takes the last entry.
			int k = Array.FindLastIndex(tt.T, t => t <= d - Math.Floor(d));
			if (k < 0)
				k = tt.T.Length - 1;
			// Names and level arrays pair up by position, resistance and then support.
			string[] asName = { "DR1", "DS1", "DR2", "DS2", "WR", "WS", "MR", "MS" };
			double[][] aad = { tt.RD1, tt.SD1, tt.RD2, tt.SD2, tt.RW, tt.SW, tt.RM, tt.SM };
			for (int i = 0; i < aad.Length; i++)
			{
				// Clamps k to each level's length, so a shorter array gives its last value; an
				// empty array is skipped.
				double v = aad[i].Length == 0 ? double.NaN : aad[i][Math.Max(0, Math.Min(k, aad[i].Length - 1))];
				if (double.IsNaN(v))
					continue;
				// Resistances in the down colour, supports in the up colour.
				using (Pen p = new Pen(i % 2 == 0 ? ChartSkin.Current.DownColor : ChartSkin.Current.UpColor))
				using (Brush b = new SolidBrush(p.Color))
				{
					g.DrawLine(p, fa.rPlot.Left, fa.ValueToY(v), fa.rPlot.Right, fa.ValueToY(v));
					// The label stands 90 pixels left of the plot's right edge, 12 pixels above
					// its line.
					g.DrawString(asName[i] + " " + FormatValue(fa, v), fText, b, fa.rPlot.Right - 90, fa.ValueToY(v) - 12);
				}
			}
		}

		/// <summary>The watermark and progress in the middle of the price area, and the issue messages under it.</summary>
		private void DrawMessages(Graphics g, FormulaArea fa)
		{
			// The watermark is pale red for errors, pale orange for warnings and light grey
			// otherwise.
			Color c = WatermarkType == EWatermarkType.Error ? Color.FromArgb(255, 170, 170)
				: WatermarkType == EWatermarkType.Warning ? Color.FromArgb(255, 205, 140) : Color.FromArgb(200, 200, 200);
			// The progress goes on a line of its own under the watermark.
			string s = (Watermark ?? "") + (ShowProgress ? "\n" + Progress + "%" : "");
			using (StringFormat sf = new StringFormat())
			using (Brush b = new SolidBrush(c))
			{
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				g.DrawString(s, fWatermark, b, fa.rPlot, sf);
			}
			// Only the messages that are set are joined, one per line.
			string sIssue = string.Join("\n", new[] { IssueMessage, IssueMessage1 }.Where(m => !string.IsNullOrEmpty(m)).ToArray());
			if (sIssue != "")
				g.DrawString(sIssue, fText, Brushes.Red, fa.rPlot.Left + 3, fa.rPlot.Bottom - 14 * sIssue.Split('\n').Length - 2);
		}

		#endregion
	}
}
