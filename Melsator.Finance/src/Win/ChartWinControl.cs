// Plain stand-in for the chart library's window control, written from what BrareNex calls. It
// binds the data manager's data for the current cycle, runs the formulas of its areas and draws
// them (FormulaChart); it scrolls and zooms with mouse and keys, shows a cross cursor and a
// statistics window, prints through the WinForms print dialogs and raises the events the
// program hooks. No skins, no native context menu, no cycle menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melsator.Finance.DataProvider;

namespace Melsator.Finance.Win
{
	public class ChartWinControl : UserControl
	{
		public delegate void OnSelectedAreaChanged(FormulaArea fa);

		public event AfterDataCycleChanged BeforeCycleChange;
		public event AfterDataCycleChanged AfterCycleChange;
		public event AfterBindData AfterBindData;
		public event AfterBindData AfterBindChart;
		public event OnSelectedAreaChanged SelectedAreaChanged;
		public event OnSelectedAreaChanged AreaClosed;
		public event ZoomChanged BeforeZoomChanged;
		/// <summary>The user dragged a Y axis.</summary>
		public event ZoomChanged ManualRescale;
		public event StatisticsVisibleChanged OnStatisticsVisibleChanged;
		public event EventHandler<ViewChangedArgs> ViewChanged;
		public event EventHandler AfterApplySkin;
		/// <summary>Asked for a symbol by the formula parameter dialog.</summary>
		public static event OnSelectString OnSelectSymbol;

		private readonly FormulaChart chart;
		private readonly StatisticControlEx stat = new StatisticControlEx();
		private DataCycle dc;
		private Point pCursor = new Point(-1, -1);
		private Point pDrag;
		private bool bDragX;
		private int iDragEnd;
		private FormulaArea faDragY;
		private double dDragMin, dDragMax;
		private PrintDocument pd;

		public ChartWinControl()
		{
			chart = new FormulaChart(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			PenGrid = new Pen(Color.DarkGray);
			PenGrid.DashStyle = DashStyle.Dot;
			PenSession = new Pen(Color.Orange);
			PenSession.DashStyle = DashStyle.Dash;
			stat.Location = new Point(4, 18);
			stat.Visible = false;
			Controls.Add(stat);
			DefaultFormulas = "MAIN";
		}

		public FormulaChart Chart
		{
			get { return chart; }
		}

		internal bool DoubleBufferedChart
		{
			get { return DoubleBuffered; }
			set { DoubleBuffered = value; }
		}

		#region Data binding

		public string Symbol { get; set; } = "";
		public DataManagerBase IntraDataManager { get; set; }
		public DataManagerBase HistoryDataManager { get; set; }
		public ExchangeIntraday IntradayInfo { get; set; }
		public bool FixedTime { get; set; }
		public int StockBars { get; set; } = 200;
		public int StockBars1 { get; set; } = 200;
		public bool Designing { get; set; }

		/// <summary>
		/// The cycle the chart asks its data in. A switch from one cycle to another raises
		/// BeforeCycleChange and AfterCycleChange around it; the first cycle is set silently.
		/// </summary>
		public DataCycle CurrentDataCycle
		{
			get { return dc; }
			set
			{
				if (dc == value)
					return;
				bool bChanged = !ReferenceEquals(dc, null);
				if (bChanged && BeforeCycleChange != null)
					BeforeCycleChange(this, new DataCycleChangedEventArgs(true));
				dc = ReferenceEquals(value, null) ? null : new DataCycle(value.CycleBase, value.Repeat);
				if (bChanged && AfterCycleChange != null)
					AfterCycleChange(this, new DataCycleChangedEventArgs(true));
			}
		}

		#endregion

		#region Areas and formulas

		/// <summary>Number of areas; a smaller number closes the last areas.</summary>
		public int AreaCount
		{
			get { return chart.Areas.Count; }
			set
			{
				while (chart.Areas.Count > Math.Max(1, value))
					chart.Areas.RemoveAt(chart.Areas.Count - 1);
			}
		}

		private string sAreaPercent = "";
		public string AreaPercent
		{
			get { return sAreaPercent; }
			set
			{
				sAreaPercent = value;
				chart.SetAreaPercent(value);
				Invalidate();
			}
		}

		/// <summary>
		/// The formulas of every area: areas separated by ';', formulas of an area by '|', "MAIN"
		/// for the price bars, e.g. "MAIN|CMA(1,13)@t;MyStocRsi(19)". Setting it builds the areas
		/// anew; names no plug-in resolves are skipped, and so is an area left without formulas.
		/// </summary>
		public string DefaultFormulas
		{
			get { return string.Join(";", chart.Areas.Select(fa => fa.ToString()).ToArray()); }
			set
			{
				chart.Areas.Clear();
				chart.SelectedArea = null;
				foreach (string s in (value ?? "").Split(';'))
				{
					FormulaArea fa = chart.NewArea(s);
					if (fa.IsMain() || fa.Formulas.Count > 0)
						chart.Areas.Add(fa);
				}
				if (chart.Areas.Count == 0)
					chart.Areas.Add(chart.NewArea("MAIN"));
				NeedRefresh();
			}
		}

		/// <summary>Formula names offered first when an area is added.</summary>
		public string FavoriteFormulas { get; set; } = "";
		public string FavoriteCycles { get; set; } = "";

		#endregion

		#region Rendering settings

		private string sSkin = "";
		/// <summary>The skin name; the plain stand-in draws every skin alike.</summary>
		public string Skin
		{
			get { return sSkin; }
			set
			{
				sSkin = value;
				if (AfterApplySkin != null)
					AfterApplySkin(this, EventArgs.Empty);
				Invalidate();
			}
		}

		public ScaleType ScaleType { get; set; }
		public StockRenderType StockRenderType { get; set; } = StockRenderType.SRT_CANDLE;
		public StickRenderType StickRenderType { get; set; }
		public bool ShowSessions { get; set; }
		public Pen PenGrid { get; set; }
		public Pen PenSession { get; set; }
		public bool ShowLastBar { get; set; }
		public bool ShowTopLine { get; set; } = true;
		public string PriceLabelFormat { get; set; } = "{CODE} O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE}";
		public int MaxColumnWidth { get; set; } = 50;
		/// <summary>Y range of the price area while LockScale is set.</summary>
		public double MinPrice { get; set; }
		public double MaxPrice { get; set; }
		public bool ShowCursorLabel { get; set; } = true;
		/// <summary>The cross cursor stays where the mouse left the chart.</summary>
		public bool MemoryCrossCursor { get; set; }
		public bool ShowIndicatorValues { get; set; } = true;
		public bool ShowOverlayValues { get; set; } = true;
		public bool NativeContextMenu { get; set; }

		public double ColumnWidth
		{
			get { return chart.ChartConfig.ColumnWidth; }
			set { chart.ChartConfig.ColumnWidth = value; }
		}

		public DateTime StartTime
		{
			get { return chart.ChartConfig.StartTime; }
			set { chart.ChartConfig.StartTime = value; }
		}

		public DateTime EndTime
		{
			get { return chart.ChartConfig.EndTime; }
			set { chart.ChartConfig.EndTime = value; }
		}

		private ShowLineMode slmHorizontal, slmVertical;
		public ShowLineMode ShowHorizontalGrid
		{
			get { return slmHorizontal; }
			set { slmHorizontal = value; Invalidate(); }
		}

		public ShowLineMode ShowVerticalGrid
		{
			get { return slmVertical; }
			set { slmVertical = value; Invalidate(); }
		}

		private bool bShowCrossCursor;
		public bool ShowCrossCursor
		{
			get { return bShowCrossCursor; }
			set { bShowCrossCursor = value; Invalidate(); }
		}

		private bool bShowStatistic;
		/// <summary>The statistics window with the prices of the bar under the cursor.</summary>
		public bool ShowStatistic
		{
			get { return bShowStatistic; }
			set
			{
				bShowStatistic = value;
				UpdateStatistic();
				if (OnStatisticsVisibleChanged != null)
					OnStatisticsVisibleChanged(value);
			}
		}

		private bool bShowOnlyChartData;
		/// <summary>The price area scales to the bars alone, not to its overlays.</summary>
		public bool ShowOnlyChartData
		{
			get { return bShowOnlyChartData; }
			set { bShowOnlyChartData = value; ResetY(); Invalidate(); }
		}

		private bool bResetYAfterXChanged = true;
		/// <summary>Every area scales its Y axis to the visible bars; off, the Y ranges stay as set.</summary>
		public bool ResetYAfterXChanged
		{
			get { return bResetYAfterXChanged; }
			set { bResetYAfterXChanged = value; Invalidate(); }
		}

		private bool bLockScale;
		/// <summary>The price area shows MinPrice to MaxPrice.</summary>
		public bool LockScale
		{
			get { return bLockScale; }
			// Setting the same value again keeps a Y range set by hand (FrmChartScale).
			set { if (bLockScale != value) ResetY(); bLockScale = value; Invalidate(); }
		}

		#endregion

		#region Refresh pipeline

		public void NeedRebind()
		{
			NeedRebind(true);
		}

		public void NeedRebind(bool resetY)
		{
			NeedRebind(resetY, false);
		}

		/// <summary>Reads the data anew from the data manager, runs the formulas and redraws.</summary>
		public void NeedRebind(bool resetY, bool lastBarOnly)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate { NeedRebind(resetY, lastBarOnly); }));
				return;
			}
			DataManagerBase dm = IntraDataManager ?? HistoryDataManager;
			if (dm == null)
				return;
			chart.DataProvider = ReferenceEquals(dc, null) ? dm.GetData(Symbol, StockBars) : dm.GetData(Symbol, StockBars, dc);
			// The data managers hand over the stored bars (minutes, days or ticks) with the cycle
			// to show them in; the chart regroups them into bars of that cycle.
			CommonDataProvider cdp = chart.DataProvider as CommonDataProvider;
			if (cdp != null && !ReferenceEquals(cdp.DataCycle, null))
			{
				Dictionary<string, double[]> d = cdp.GetCycleData(cdp.DataCycle);
				chart.DataProvider = cdp = new CommonDataProvider(cdp.DataManager) { DataCycle = cdp.DataCycle };
				cdp.LoadBinary(new[] { d["OPEN"], d["HIGH"], d["LOW"], d["CLOSE"], d["VOLUME"], d["DATE"], d["ADJCLOSE"] });
			}
			if (resetY)
				ResetY();
			chart.RunFormulas();
			if (AfterBindData != null)
				AfterBindData(this, new BindDataEventArgs());
			if (AfterBindChart != null)
				AfterBindChart(this, new BindDataEventArgs());
			OnViewChanged();
		}

		/// <summary>Runs the formulas again on the data bound.</summary>
		public void NeedRefresh()
		{
			chart.RunFormulas();
			ResetY();
			OnViewChanged();
		}

		public void NeedRedraw()
		{
			Invalidate();
		}

		/// <summary>
		/// Runs every formula once on one empty bar, so that each reports the data it needs to the
		/// data manager (RequireData).
		/// </summary>
		public bool PingRequirements()
		{
			CommonDataProvider cdp = new CommonDataProvider(IntraDataManager ?? HistoryDataManager);
			double[] ad = new double[] { 0 };
			cdp.LoadBinary(new[] { ad, ad, ad, ad, ad, ad, ad });
			foreach (FormulaArea fa in chart.Areas)
				foreach (FormulaBase fb in fa.Formulas)
				{
					fb.Ping = true;
					try
					{
						fb.Run(cdp);
					}
					catch
					{
					}
					fb.Ping = false;
				}
			return true;
		}

		private void ResetY()
		{
			foreach (FormulaArea fa in chart.Areas)
				fa.bResetY = true;
		}

		private void OnViewChanged()
		{
			chart.Layout(ClientRectangle, false);
			if (ViewChanged != null)
				ViewChanged(this, new ViewChangedArgs());
			UpdateStatistic();
			Invalidate();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// Before the first bind (the program sizes the chart while it sets the data manager
			// up) there is no view to tell of.
			if (chart.DataProvider != null)
				OnViewChanged();
		}

		#endregion

		#region Navigation

		/// <summary>The last bars at the default bar width.</summary>
		public void Reset()
		{
			ColumnWidth = 7;
			chart.ChartConfig.End = -1;
			ResetY();
			OnViewChanged();
		}

		/// <summary>The last bars, as many as given.</summary>
		public void Reset(int bars)
		{
			int w = ClientSize.Width - FormulaChart.AxisWidth;
			if (bars > 0 && w > 0)
				ColumnWidth = Math.Min(MaxColumnWidth, (double)w / bars);
			chart.ChartConfig.End = -1;
			ResetY();
			OnViewChanged();
		}

		/// <summary>Zooms by steps (a step is a quarter of the bar width; in for more than 0).</summary>
		public void ScaleChart(int steps)
		{
			if (BeforeZoomChanged != null)
				BeforeZoomChanged();
			ColumnWidth = Math.Max(1, Math.Min(MaxColumnWidth, ColumnWidth * Math.Pow(1.25, steps)));
			ResetY();
			OnViewChanged();
		}

		/// <summary>Moves the window by bars (towards the last bar for more than 0).</summary>
		public void MoveChartXBars(int bars)
		{
			int e = chart.ChartConfig.End < 0 ? chart.Count - 1 : chart.ChartConfig.End;
			chart.ChartConfig.End = Math.Max(0, Math.Min(chart.Count - 1, e + bars));
			OnViewChanged();
		}

		public void ScrollToLastBar()
		{
			chart.ChartConfig.End = chart.Count - 1;
			OnViewChanged();
		}

		#endregion

		#region Editors

		/// <summary>Adds an area with the formulas chosen in the formula dialog.</summary>
		public void InsertNewFormula()
		{
			FormulaArea fa = new FormulaArea(chart);
			if (new FormulaEditDialog(fa, FavoriteFormulas).ShowDialog(this) == DialogResult.OK && fa.Formulas.Count > 0)
			{
				chart.Areas.Add(fa);
				NeedRefresh();
			}
		}

		/// <summary>Opens the formula source editor on the plug-in folder.</summary>
		public void AddNewFormula(string pluginDir)
		{
			FormulaSourceEditor.Open(pluginDir, "");
		}

		/// <summary>Closes the area unless it is the only one.</summary>
		public void CloseArea(FormulaArea fa)
		{
			if (fa == null || chart.Areas.Count < 2 || !chart.Areas.Remove(fa))
				return;
			if (ReferenceEquals(chart.SelectedArea, fa))
				chart.SelectedArea = null;
			if (AreaClosed != null)
				AreaClosed(fa);
			OnViewChanged();
		}

		/// <summary>The formula parameter dialog over the area (the price area when none is given).</summary>
		public void EditFormula(FormulaArea fa)
		{
			if (new FormulaEditDialog(fa ?? chart.MainArea, FavoriteFormulas).ShowDialog(this) == DialogResult.OK)
				NeedRefresh();
		}

		/// <summary>The formula source editor on the selected formula.</summary>
		public void EditFormula()
		{
			FormulaData fd = chart.GetSelectedData();
			FormulaArea fa = chart.SelectedArea ?? chart.MainArea;
			FormulaBase fb = (object)fd != null ? fd.ParentFormula : fa.Formulas.Count > 0 ? fa.Formulas[0] : null;
			FormulaSourceEditor.Open(FormulaSourceEditor.PluginsFolder, fb == null ? "" : fb.Name);
		}

		internal static string SelectSymbol(string defValue)
		{
			return OnSelectSymbol != null ? OnSelectSymbol(defValue) : defValue;
		}

		#endregion

		#region Persistence and output

		/// <summary>Brings AreaPercent up to date with the areas.</summary>
		public void SaveChartProperties()
		{
			sAreaPercent = string.Join(";", chart.Areas.Select(fa => fa.dPercent.ToString(CultureInfo.InvariantCulture)).ToArray());
		}

		/// <summary>The bars and every formula output as text, one bar a line, values separated by sep.</summary>
		public void CopyToClipboard(string sep)
		{
			IDataProvider dp = chart.DataProvider;
			string[] asCols = { "DATE", "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME" };
			List<FormulaData> l = chart.Areas.SelectMany(fa => fa.FormulaDataArray).Where(fd => !fd.IsConstant).ToList();
			StringBuilder sb = new StringBuilder(string.Join(sep, asCols));
			foreach (FormulaData fd in l)
				sb.Append(sep + fd.ParentFormula.Name + "." + fd.Name);
			sb.AppendLine();
			for (int i = 0; dp != null && i < dp.Count; i++)
			{
				sb.Append(DateTime.FromOADate(dp["DATE"][i]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
				for (int k = 1; k < asCols.Length; k++)
					sb.Append(sep + dp[asCols[k]][i].ToString(CultureInfo.InvariantCulture));
				foreach (FormulaData fd in l)
					sb.Append(sep + fd[i].ToString(CultureInfo.InvariantCulture));
				sb.AppendLine();
			}
			Clipboard.SetText(sb.ToString());
		}

		private PrintDocument Document
		{
			get
			{
				if (pd == null)
				{
					pd = new PrintDocument();
					pd.PrintPage += delegate(object sender, PrintPageEventArgs e)
					{
						double cw = ColumnWidth;
						chart.Draw(e.Graphics, e.MarginBounds, true);
						ColumnWidth = cw;
						OnViewChanged();
					};
				}
				return pd;
			}
		}

		public void Print()
		{
			using (PrintDialog d = new PrintDialog())
			{
				d.Document = Document;
				if (d.ShowDialog(this) == DialogResult.OK)
					Document.Print();
			}
		}

		public void PrintPreview()
		{
			using (PrintPreviewDialog d = new PrintPreviewDialog())
			{
				d.Document = Document;
				d.ShowDialog(this);
			}
		}

		public void PrintSetup()
		{
			using (PageSetupDialog d = new PageSetupDialog())
			{
				d.Document = Document;
				d.ShowDialog(this);
			}
		}

		#endregion

		#region Painting and input

		/// <summary>The bar under the mouse, -1 without one.</summary>
		internal int CursorBar
		{
			get { return pCursor.X < 0 ? -1 : chart.XToIndex(pCursor.X); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			chart.Draw(e.Graphics, ClientRectangle, false);
			// The Paint handlers (the program's and the drawing objects') draw over the chart.
			base.OnPaint(e);
			chart.bAreasInitialized = true;
			if (bShowCrossCursor && pCursor.X >= 0)
				DrawCursor(e.Graphics);
		}

		private void DrawCursor(Graphics g)
		{
			FormulaArea fa = chart.AreaAt(pCursor);
			if (fa == null || pCursor.X > fa.rPlot.Right)
				return;
			float x = chart.IndexToX(CursorBar);
			FormulaArea faLast = chart.Areas[chart.Areas.Count - 1];
			using (Pen p = new Pen(ChartSkin.Current.CursorColor))
			{
				p.DashStyle = DashStyle.Dash;
				g.DrawLine(p, x, chart.Areas[0].rPlot.Top, x, faLast.rPlot.Bottom);
				g.DrawLine(p, fa.rPlot.Left, pCursor.Y, fa.rPlot.Right, pCursor.Y);
			}
			if (!ShowCursorLabel)
				return;
			string sDate = CursorBar >= 0 && CursorBar < chart.Count ? chart.IndexToDate(CursorBar).ToString(chart.XCursorFormat) : "";
			foreach (KeyValuePair<string, PointF> kv in new Dictionary<string, PointF> {
				{ chart.FormatValue(fa, fa.YToValue(pCursor.Y)), new PointF(fa.rPlot.Right + 1, pCursor.Y - 7) },
				{ sDate, new PointF(x, faLast.rPlot.Bottom + 1) } })
			{
				SizeF sz = g.MeasureString(kv.Key, Font);
				g.FillRectangle(Brushes.LightYellow, kv.Value.X, kv.Value.Y, sz.Width, sz.Height);
				g.DrawString(kv.Key, Font, Brushes.Black, kv.Value);
			}
		}

		private void UpdateStatistic()
		{
			IDataProvider dp = chart.DataProvider;
			int i = CursorBar >= 0 && dp != null && CursorBar < dp.Count ? CursorBar : dp == null ? -1 : dp.Count - 1;
			stat.Visible = bShowStatistic && i >= 0;
			if (!stat.Visible)
				return;
			FormulaArea fa = chart.MainArea;
			stat.RefreshData(DateTime.FromOADate(dp["DATE"][i]).ToString(chart.XCursorFormat) + "\nOpen: " + chart.FormatValue(fa, dp["OPEN"][i])
				+ "\nHigh: " + chart.FormatValue(fa, dp["HIGH"][i]) + "\nLow: " + chart.FormatValue(fa, dp["LOW"][i])
				+ "\nClose: " + chart.FormatValue(fa, dp["CLOSE"][i]) + "\nVolume: " + dp["VOLUME"][i].ToString("N0"));
		}

		/// <summary>The output drawn within 4 pixels of the point, if any.</summary>
		private FormulaData DataAt(FormulaArea fa, Point p)
		{
			int i = chart.XToIndex(p.X);
			foreach (FormulaData fd in fa.FormulaDataArray)
			{
				double d = fd[i];
				if (!double.IsNaN(d) && Math.Abs(fa.ValueToY(d) - p.Y) <= 4)
					return fd;
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			// A drawing object that takes the click sets Handled, and the chart leaves it alone.
			HandledMouseEventArgs he = new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
			base.OnMouseDown(he);
			if (he.Handled || e.Button != MouseButtons.Left)
				return;
			FormulaArea fa = chart.AreaAt(e.Location);
			pDrag = e.Location;
			if (fa != null && e.X > fa.rPlot.Right)
			{
				faDragY = fa;
				dDragMin = fa.AxisY.MinY;
				dDragMax = fa.AxisY.MaxY;
				if (ManualRescale != null)
					ManualRescale();
				return;
			}
			if (!ReferenceEquals(fa, chart.SelectedArea))
			{
				chart.SelectedArea = fa;
				if (SelectedAreaChanged != null)
					SelectedAreaChanged(fa);
			}
			if (fa != null)
				fa.SelectedData = DataAt(fa, e.Location);
			bDragX = true;
			iDragEnd = chart.ChartConfig.End;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (faDragY != null)
			{
				// Dragging down widens the range around its middle, up narrows it.
				double mid = (dDragMin + dDragMax) / 2, half = (dDragMax - dDragMin) / 2 * Math.Exp((e.Y - pDrag.Y) / 100.0);
				faDragY.AxisY.MinY = mid - half;
				faDragY.AxisY.MaxY = mid + half;
			}
			else if (bDragX)
			{
				chart.ChartConfig.End = Math.Max(0, Math.Min(chart.Count - 1, iDragEnd + (int)((pDrag.X - e.X) / ColumnWidth)));
				OnViewChanged();
			}
			pCursor = e.Location;
			UpdateStatistic();
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			bDragX = false;
			faDragY = null;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (MemoryCrossCursor)
				return;
			pCursor = new Point(-1, -1);
			UpdateStatistic();
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			ScaleChart(e.Delta > 0 ? 1 : -1);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>The program's key handlers first; arrows left and right scroll, up and down zoom.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			switch (e.KeyCode)
			{
				case Keys.Left: MoveChartXBars(-1); break;
				case Keys.Right: MoveChartXBars(1); break;
				case Keys.Up: ScaleChart(1); break;
				case Keys.Down: ScaleChart(-1); break;
				default: return;
			}
			e.Handled = true;
		}

		internal void ProcessKey(KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		#endregion
	}
}
