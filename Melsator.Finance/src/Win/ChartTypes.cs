// Plain stand-in for the chart library's window types (enums, delegates, event arguments and the
// Murrey Math settings), written from what BrareNex calls. Names spelled several ways in the
// callers are aliases of one value; the values are stored as ints in chart configurations.
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Melsator.Finance
{
	/// <summary>Y scale of the price area.</summary>
	public enum ScaleType
	{
		ST_NORMAL = 0,
		ST_LOGARITHMIC = 1,
		ST_SQUARE_ROOT = 2,
		ST_UNKNOWN = 3,
		LeftAndRight = ST_NORMAL
	}

	/// <summary>How price bars are drawn; the "use min" kind draws candles while they are wide enough, else a line.</summary>
	public enum StockRenderType
	{
		SRT_HLCBARS = 0,
		SRT_OHLCBARS = 1,
		SRT_LINE = 2,
		SRT_CANDLE = 3,
		SRT_USE_MIN_STOCK_RENDER = 4,
		Bar = SRT_OHLCBARS
	}

	/// <summary>How sticks (COLORSTICK, volume) are drawn; the "use min" kind draws columns while they are wide enough, else lines.</summary>
	public enum StickRenderType
	{
		SRT_COLUMN = 0,
		SRT_THICK_COLUMN = 1,
		SRT_SINGLE_LINE = 2,
		SRT_THICK_LINE = 3,
		SRT_USE_MIN_STICK_RENDER = 4,
		Square = SRT_COLUMN,
		Progressive = SRT_USE_MIN_STICK_RENDER
	}

	/// <summary>Price labels as decimals, or as bond prices in 32nds or 64ths.</summary>
	public enum EBondFormat
	{
		None = 0,
		NONE = None,
		ORIGINAL_COMMA = None,
		THIRTY_SECONDS = 1,
		SIXTY_FOURTHS = 2
	}

	public class ViewChangedArgs : EventArgs
	{
	}
}

namespace Melsator.Finance.FormulaChart
{
	/// <summary>Colour of the watermark text.</summary>
	public enum EWatermarkType
	{
		Normal,
		Warning,
		Error
	}
}

namespace Melsator.Finance.Win
{
	/// <summary>Grid lines inside the areas, or only the axis labels outside.</summary>
	public enum ShowLineMode
	{
		ShowInside = 0,
		ShowOutside = 1,
		ByUser = ShowInside,
		SLMShow = ShowInside,
		all = ShowInside,
		hide = ShowOutside
	}

	public class DataCycleChangedEventArgs : EventArgs
	{
		public bool Changed;

		public DataCycleChangedEventArgs(bool changed)
		{
			Changed = changed;
		}
	}

	public class BindDataEventArgs : EventArgs
	{
	}

	public delegate void AfterDataCycleChanged(object sender, DataCycleChangedEventArgs e);
	public delegate void AfterBindData(object sender, BindDataEventArgs e);
	public delegate void ZoomChanged();
	public delegate void StatisticsVisibleChanged(bool bVisible);
	public delegate string OnSelectString(string defValue);

	public static class MurreyMath
	{
		/// <summary>Settings of the Murrey Math grid, kept with each chart and its templates.</summary>
		public class MurreyMathConfig
		{
			public bool IsEnabled { get; set; }
			public bool AutoFrame { get; set; } = true;
			public bool AutoDate { get; set; } = true;
			public DateTime StartDate { get; set; } = DateTime.Today;
			public int CandlesPerSquare { get; set; } = 64;
			public bool IsCandlesPerSquareOV { get; set; }
			public int CandlesPerSquareOV { get; set; } = 128;
			public double FrameMultiptier { get; set; } = 1.5;
			public double BestIncrementSize { get; set; }
			public int RightMargin { get; set; }
			public bool IgnoreWicks { get; set; }
			public bool IntraFrame { get; set; }
			public bool DrawCircles { get; set; }
			public bool DrawSpeedLinesUp { get; set; }
			public bool DrawSpeedLinesDn { get; set; }
			public bool DrawMomLinesUp { get; set; }
			public bool DrawMomLinesDn { get; set; }
			public bool DrawLabels { get; set; } = true;
			public bool ShowOnlyMainLines { get; set; }
			public bool ShowOnlyMainSpeed { get; set; }
			public bool CompactFormat { get; set; }

			public MurreyMathConfig Clone()
			{
				return (MurreyMathConfig)MemberwiseClone();
			}

			private static readonly XmlSerializer xs = new XmlSerializer(typeof(MurreyMathConfig));

			public static string ToBase64String(MurreyMathConfig config)
			{
				StringWriter sw = new StringWriter();
				xs.Serialize(sw, config);
				return Convert.ToBase64String(Encoding.UTF8.GetBytes(sw.ToString()));
			}

			/// <summary>An empty or unreadable string (older configurations) gives the default settings.</summary>
			public static MurreyMathConfig FromBase64String(string s)
			{
				try
				{
					return (MurreyMathConfig)xs.Deserialize(new StringReader(Encoding.UTF8.GetString(Convert.FromBase64String(s))));
				}
				catch
				{
					return new MurreyMathConfig();
				}
			}
		}
	}
}
