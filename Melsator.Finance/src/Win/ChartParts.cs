// Plain stand-in for the small controls of the chart library's window, written from what
// BrareNex calls: the statistics window, the scroll bar under the chart and the key filter that
// hands keys to a chart.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melsator.Finance.Win
{
	/// <summary>A box of text lines that sizes itself to them (the chart's statistics window).</summary>
	public class StatisticControlEx : UserControl
	{
		private string sText = "";

		public StatisticControlEx()
		{
			BackColor = Color.LightYellow;
			BorderStyle = BorderStyle.FixedSingle;
			Font = new Font("Verdana", 7.5f);
		}

		/// <summary>Shows s, lines separated by '\n'.</summary>
		public void RefreshData(string s)
		{
			sText = s;
			Size sz = TextRenderer.MeasureText(s, Font);
			Size = new Size(sz.Width + 8, sz.Height + 6);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Brush b = new SolidBrush(ForeColor))
				e.Graphics.DrawString(sText, Font, b, 3, 3);
		}
	}

	/// <summary>The scroll bar under the chart: its thumb is the visible window over all bars.</summary>
	public class SizeToolControl : HScrollBar
	{
		private ChartWinControl cwc;

		public ChartWinControl ChartControl
		{
			get { return cwc; }
			set
			{
				if (cwc != null)
					cwc.ViewChanged -= Chart_ViewChanged;
				cwc = value;
				if (cwc != null)
					cwc.ViewChanged += Chart_ViewChanged;
			}
		}

		private void Chart_ViewChanged(object sender, ViewChangedArgs e)
		{
			ChartConfig cc = cwc.Chart.ChartConfig;
			Minimum = 0;
			Maximum = Math.Max(0, cwc.Chart.Count - 1);
			LargeChange = Math.Max(1, cc.End - cc.Start + 1);
			Value = Math.Max(0, Math.Min(Maximum, cc.Start));
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			if (cwc != null && se.Type != ScrollEventType.EndScroll)
				cwc.MoveChartXBars(se.NewValue - cwc.Chart.ChartConfig.Start);
		}
	}

	/// <summary>
	/// Hands the keys pressed while a chart's window is active to the chart (its KeyDown
	/// handlers, scrolling and zoom), unless the focus is in a control that takes keys itself.
	/// </summary>
	public class KeyMessageFilter : IMessageFilter
	{
		private const int WM_KEYDOWN = 0x100;
		private static KeyMessageFilter filter;
		private static readonly List<ChartWinControl> lCharts = new List<ChartWinControl>();

		public static void AddMessageFilter(ChartWinControl chart)
		{
			if (filter == null)
			{
				filter = new KeyMessageFilter();
				Application.AddMessageFilter(filter);
			}
			lCharts.Add(chart);
		}

		public static void RemoveMessageFilter()
		{
			if (filter != null)
				Application.RemoveMessageFilter(filter);
			filter = null;
			lCharts.Clear();
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN)
				return false;
			for (Control c = Control.FromHandle(m.HWnd); c != null; c = c.Parent)
				if (c is ChartWinControl || c is TextBoxBase || c is ComboBox || c is UpDownBase || c is DateTimePicker
					|| c is TreeView || c is ListView || c is ListBox || c is DataGridView || c is PropertyGrid)
					return false;
			foreach (ChartWinControl chart in lCharts)
				if (chart.Visible && chart.Enabled && chart.FindForm() == Form.ActiveForm)
				{
					KeyEventArgs e = new KeyEventArgs((Keys)(int)(long)m.WParam | Control.ModifierKeys);
					chart.ProcessKey(e);
					return e.Handled;
				}
			return false;
		}
	}
}
