/*
 * Holds one chart's display and data-feed settings as plain fields so they can be captured from a
 * live chart, copied, compared and round-tripped through XML. The CtrlChart constructor reads
 * values from cf.ChartControl, its Chart and cf.DFM, and CopyFrom and Compare then walk the same
 * fields one by one between two instances. Save writes each setting as an attribute on a given
 * element and adds a "Sessions" child; Load reads them back, keeping the current value whenever a
 * parsed attribute is missing or malformed. Pens and the sessions list are shared by reference
 * between copies, while MurreyMathConfig is cloned.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.Win;
using BrareNex.UI;
using BrareNex;
namespace BrareNex { 
public class WinChartConfig
{
    /// <summary>
    /// Initial value of sDefaultFormulas; Load replaces it with the attribute text, which is an
    /// empty string when the attribute is absent.
    /// </summary>
    public const string ChartDefaultFormulas = "MAIN@t";

    /// <summary>
    /// Cleared to "" by the CtrlChart constructor, but kept by CopyFrom, so a config copied from
    /// cf.WCFG keeps its template name.
    /// </summary>
    private string sTemplateName = "";
    /// <summary>
    /// Copied by CopyFrom, but Save never writes it, Load never reads it and Compare ignores it.
    /// </summary>
    private bool bSessionsChanged;
    /// <summary>
    /// Load adds parsed sessions to whatever this list already holds and does not clear it first.
    /// </summary>
    private List<Session> lSessions = new List<Session>();
    /// <summary>
    /// Written as an attribute of the "Sessions" child element, not of the main element, so Load
    /// reads it only when that child exists.
    /// </summary>
    private bool bCustomSessions;
    /// <summary>
    /// The CtrlChart constructor sets this true for any BondFormat other than ORIGINAL_COMMA.
    /// </summary>
    private bool bUseBonds;
    private EBondFormat eBondMode;


    public string TemplateName
    {
        get { return sTemplateName; }
        set { sTemplateName = value; }
    }

    internal bool SessionsChanged
    {
        get { return bSessionsChanged; }
        set { bSessionsChanged = value; }
    }
    public bool UseCustomSessions
    {
        get { return bCustomSessions; }
        set { bCustomSessions = value; }
    }
    public List<Session> CustomSessions
    {
        get { return lSessions; }
        set { lSessions = value; }
    }

    private string sAreas = "";
    /// <summary>
    /// Rebuilds an XML element from sAreas on every call: Tools.ToBinary turns the string into
    /// bytes, and the bytes are loaded as a new XmlDocument. Edits to the returned element
    /// therefore never reach sAreas. An empty sAreas, any exception while parsing, or a first child
    /// that is not an element all give null.
    /// </summary>
    public XmlElement XAreas
    {
        get
        {
            if (sAreas != "")
            {
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(new System.IO.MemoryStream(BrareNex.Tools.ToBinary(sAreas)));
                    // ChildNodes[0] is cast with "as", so a first node of another kind returns
                    // null instead of throwing.
                    return xd.ChildNodes[0] as XmlElement;
                }
                catch { }
            }
            return null;
        }
    }
    /// <summary>
    /// Holds the raw string made by Tools.ToHexAscii in the CtrlChart constructor; XAreas is the
    /// parsed form.
    /// </summary>
    public string Areas
    {
        get { return sAreas; }
        set { sAreas = value; }
    }

    private string sSkin = "GreenRed";
    public string Skin
    {
        get { return sSkin; }
        set { sSkin = value; }
    }

    private string sObjects = "";
    public string Objects
    {
        get { return sObjects; }
        set { sObjects = value; }
    }

    private ScaleType eScale = ScaleType.LeftAndRight;
    public ScaleType Scale
    {
        get { return eScale; }
        set { eScale = value; }
    }

    private StickRenderType eStickType = StickRenderType.Progressive;
    public StickRenderType StickType
    {
        get { return eStickType; }
        set { eStickType = value; }
    }

    private StockRenderType eStockType = StockRenderType.Bar;
    public StockRenderType StockType
    {
        get { return eStockType; }
        set { eStockType = value; }
    }

    private DataCycleBase eDataCycleBase = DataCycleBase.Auto;
    public DataCycleBase DataCycleBase
    {
        get { return eDataCycleBase; }
        set { eDataCycleBase = value; }
    }

    /// <summary>
    /// Kept independently of sAreaPercent; nothing in this class checks that the two agree.
    /// </summary>
    private int iAreaCount = 4;
    public int AreaCount
    {
        get { return iAreaCount; }
        set { iAreaCount = value; }
    }

    /// <summary>
    /// A semicolon-separated list kept as one string; this class never splits or parses it.
    /// </summary>
    private string sAreaPercent = "3;1;1;1;1";
    public string AreaPercent
    {
        get { return sAreaPercent; }
        set { sAreaPercent = value; }
    }

    private string sDefaultFormulas = ChartDefaultFormulas;
    public string DefaultFormulas
    {
        get { return sDefaultFormulas; }
        set { sDefaultFormulas = value; }
    }

    /// <summary>
    /// Semicolon-separated formula names, stored and compared as a single string, so reordering
    /// them counts as a change in Compare.
    /// </summary>
    private string sFavoriteFormulas = "VOLMA;AreaRSI;CCI;OBV;ATR;FastSTO;SlowSTO;ROC;TRIX;WR;AD;CMF;PPO;StochRSI;ULT;BBWidth;PVO";
    public string FavoriteFormulas
    {
        get { return sFavoriteFormulas; }
        set { sFavoriteFormulas = value; }
    }

    private bool bShowTopLine = true;
    public bool ShowTopLine
    {
        get { return bShowTopLine; }
        set { bShowTopLine = value; }
    }

    private bool bShowCrossCursor = true;
    public bool ShowCrossCursor
    {
        get { return bShowCrossCursor; }
        set { bShowCrossCursor = value; }
    }

    private bool bShowCursorLabel = true;

    public bool ShowCursorLabel
    {
        get { return bShowCursorLabel; }
        set { bShowCursorLabel = value; }
    }

    private bool bShowIndicatorValues = true;
    public bool ShowIndicatorValues
    {
        get { return bShowIndicatorValues; }
        set { bShowIndicatorValues = value; }
    }

    private bool bShowOverlayValues = true;
    public bool ShowOverlayValues
    {
        get { return bShowOverlayValues; }
        set { bShowOverlayValues = value; }
    }

    private bool bShowStatistic = false;

    public bool ShowStatistic
    {
        get { return bShowStatistic; }
        set { bShowStatistic = value; }
    }

    private bool bMemoryCrossCursor = true;
    public bool MemoryCrossCursor
    {
        get { return bMemoryCrossCursor; }
        set { bMemoryCrossCursor = value; }
    }

    /// <summary>
    /// The CtrlChart constructor fills this from ChartControl.ShowOnlyChartData.
    /// </summary>
    private bool bAdjustData = false;
    public bool AdjustData
    {
        get { return bAdjustData; }
        set { bAdjustData = value; }
    }

    private bool bResetYAfterXChanged = true;
    public bool ResetYAfterXChanged
    {
        get { return bResetYAfterXChanged; }
        set { bResetYAfterXChanged = value; }
    }

    private bool bLockScale = false;
    public bool LockScale
    {
        get { return bLockScale; }
        set { bLockScale = value; }
    }


    private bool bFixedTime = false;
    public bool FixedTime
    {
        get { return bFixedTime; }
        set { bFixedTime = value; }
    }

    /// <summary>
    /// Taken from cf.DFM.DC.Repeat by the CtrlChart constructor.
    /// </summary>
    private int iCBRepeat = 1;
    public int CBRepeat
    {
        get { return iCBRepeat; }
        set { iCBRepeat = value; }
    }

    /// <summary>
    /// The count is kept separately from the ShowFutureBars flag below; both are saved and
    /// compared.
    /// </summary>
    private int iFutureBars = 0;
    public int FutureBars
    {
        get { return iFutureBars; }
        set { iFutureBars = value; }
    }

    private bool bFutureBars = false;
    public bool ShowFutureBars
    {
        get { return bFutureBars; }
        set { bFutureBars = value; }
    }


    /// <summary>
    /// Taken from ChartControl.StockBars1 by the CtrlChart constructor.
    /// </summary>
    private int iBars = 200;
    public int Bars
    {
        get { return iBars; }
        set { iBars = value; }
    }

    /// <summary>
    /// Saved and loaded under the attribute name "Name", not "sSymbol".
    /// </summary>
    private string sSymbol = "";
    public string Symbol
    {
        get { return sSymbol; }
        set { sSymbol = value; }
    }

    /// <summary>
    /// Filled from cf.TickerName and stored under the attribute "sTicker".
    /// </summary>
    private string sTicker = "";
    public string TickerTag
    {
        get { return sTicker; }
        set { sTicker = value; }
    }

    private bool bShowGrid = true;
    public bool ShowGrid
    {
        get { return bShowGrid; }
        set { bShowGrid = value; }
    }

    private bool bShowSessions = false;
    public bool ShowSessions
    {
        get { return bShowSessions; }
        set { bShowSessions = value; }
    }

    /// <summary>
    /// Null until a constructor assigns it. Save reads DashStyle, Width and Color from it, so it
    /// must be set before Save is called.
    /// </summary>
    private Pen penGrid = null;
    public Pen GridPen
    {
        get { return penGrid; }
        set { penGrid = value; }
    }

    /// <summary>
    /// Same rule as penGrid: Save dereferences it, so it must not be null when Save runs.
    /// </summary>
    private Pen penSessions = null;
    public Pen SessionsPen
    {
        get { return penSessions; }
        set { penSessions = value; }
    }

    /// <summary>
    /// Filled from DFM.FilterDataPercent; ApplyFilterData below is the on/off switch, and the two
    /// are stored separately.
    /// </summary>
    private double dFilterData = 5.0;
    public double FilterData
    {
        get { return dFilterData; }
        set { dFilterData = value; }
    }

    private bool bFilterData = false;
    public bool ApplyFilterData
    {
        get { return bFilterData; }
        set { bFilterData = value; }
    }

    private bool bEmulation = false;
    public bool Emulation
    {
        get { return bEmulation; }
        set { bEmulation = value; }
    }

    /// <summary>
    /// MaxValue until set. Compare checks it only to the minute: 10:30:15 and 10:30:45 on the same
    /// day count as equal.
    /// </summary>
    private DateTime dtEmulationBase = DateTime.MaxValue;
    public DateTime EmulationBase
    {
        get { return dtEmulationBase; }
        set { dtEmulationBase = value; }
    }

    private int iEmBars = 1;
    public int EmulationBars
    {
        get { return iEmBars; }
        set { iEmBars = value; }
    }


    private int iEmFrac = 0;
    public int EmulationFrac
    {
        get { return iEmFrac; }
        set { iEmFrac = value; }
    }


    private bool bHistBaseline = false;
    public bool HistoryBaseline
    {
        get { return bHistBaseline; }
        set { bHistBaseline = value; }
    }

    /// <summary>
    /// Compare looks at this date only when HistoryBaseline is true.
    /// </summary>
    private DateTime dtHistBaseline = DateTime.MinValue;
    public DateTime HistoryBaselineDT
    {
        get { return dtHistBaseline; }
        set { dtHistBaseline = value; }
    }
    public bool UseBonds
    {
        get { return bUseBonds; }
        set { bUseBonds = value; }
    }
    public EBondFormat BondMode
    {
        get { return eBondMode; }
        set { eBondMode = value; }
    }

    /// <summary>
    /// CopyFrom and Compare read members of this on both instances, so it must be non-null on each
    /// of them.
    /// </summary>
    public MurreyMath.MurreyMathConfig MurreyMathConfig {get;set;}

    private FormulaChart.SXA sxaMode = FormulaChart.SXA.FormulaChart;
    public FormulaChart.SXA SxaMode
    {
        get { return sxaMode; }
        set { sxaMode = value; }
    }

    /// <summary>
    /// Field initializers supply every other default; this body adds a 1-pixel dotted DarkGray grid
    /// pen, a 1-pixel dashed Orange sessions pen and a fresh MurreyMathConfig.
    /// </summary>
    public WinChartConfig()
    {
        penGrid = new Pen(Color.DarkGray, 1.0f); penGrid.DashStyle = DashStyle.Dot;
        penSessions = new Pen(Color.Orange, 1.0f); penSessions.DashStyle = DashStyle.Dash;
        MurreyMathConfig = new MurreyMath.MurreyMathConfig();
    }

    /// <summary>
    /// Does not run the parameterless constructor's body, so the pens and MurreyMathConfig come
    /// only from config through CopyFrom.
    /// </summary>
    public WinChartConfig(WinChartConfig config)
    {
        this.CopyFrom(config);
    }

    /// <summary>
    /// Copies every field, including the template name and bSessionsChanged. Pens and the sessions
    /// list are copied by reference, so both instances then share the same Pen objects and the same
    /// List&lt;Session&gt;; only MurreyMathConfig is cloned.
    /// </summary>
    public void CopyFrom(WinChartConfig config)
    {
        this.sAreas = config.sAreas;
        this.eScale = config.eScale;
        this.sxaMode = config.sxaMode;
        this.sSkin = config.sSkin;
        this.sObjects = config.sObjects;
        this.eStockType = config.eStockType;
        this.eStickType = config.eStickType;
        this.iAreaCount = config.iAreaCount;
        this.sAreaPercent = config.sAreaPercent;
        this.sDefaultFormulas = config.sDefaultFormulas;
        this.sFavoriteFormulas = config.sFavoriteFormulas;
        this.bShowCrossCursor = config.bShowCrossCursor;
        this.bShowTopLine = config.bShowTopLine;
        this.bShowCursorLabel = config.bShowCursorLabel;
        this.bShowIndicatorValues = config.bShowIndicatorValues;
        this.bShowOverlayValues = config.bShowOverlayValues;
        this.bShowStatistic = config.bShowStatistic;
        this.bMemoryCrossCursor = config.bMemoryCrossCursor;
        this.bAdjustData = config.bAdjustData;
        this.bResetYAfterXChanged = config.bResetYAfterXChanged;
        // Several members here go through properties instead of fields; the properties are plain
        // pass-throughs, so the effect is the same.
        this.LockScale = config.LockScale;
        this.FixedTime = config.FixedTime;
        this.Symbol = config.Symbol;
        this.TickerTag = config.TickerTag;

        this.UseBonds = config.UseBonds;
        this.BondMode = config.BondMode;


        this.iCBRepeat = config.iCBRepeat;

        this.iFutureBars = config.iFutureBars;
        this.bFutureBars = config.bFutureBars;

        this.dFilterData = config.dFilterData;
        this.bFilterData = config.bFilterData;
        this.bEmulation = config.bEmulation;
        this.dtEmulationBase = config.dtEmulationBase;
        this.iEmBars = config.iEmBars;
        this.iEmFrac = config.iEmFrac;

        this.bHistBaseline = config.bHistBaseline;
        this.dtHistBaseline = config.dtHistBaseline;

        this.bShowGrid = config.bShowGrid;
        this.bShowSessions = config.bShowSessions;
        this.penGrid = config.penGrid;
        this.penSessions = config.penSessions;

        this.bCustomSessions = config.bCustomSessions;
        // Shared list: adding sessions through either instance, for example with Load, also
        // changes the other.
        this.lSessions = config.lSessions;

        this.eDataCycleBase = config.eDataCycleBase;
        this.iBars = config.iBars;

        this.bSessionsChanged = config.bSessionsChanged;
        this.sTemplateName = config.sTemplateName;
        // Cloned, so later changes to one instance's MurreyMath settings stay out of the other;
        // config.MurreyMathConfig must not be null.
        this.MurreyMathConfig = config.MurreyMathConfig.Clone();
    }

    /// <summary>
    /// Returns true when the two configs match on every compared setting. The checks are chained
    /// with &amp;&amp;, so after the first mismatch the later comparisons are skipped. Pens are
    /// compared by reference, since Pen has no == overload: two equal-looking pens built separately
    /// count as different. sTemplateName and bSessionsChanged are not compared.
    /// </summary>
    public bool Compare(WinChartConfig config)
    {
        bool bRes = true;

        bRes = bRes && this.sAreas == config.sAreas;

        bRes = bRes && this.eScale == config.eScale;
        bRes = bRes && this.sxaMode == config.sxaMode;
        bRes = bRes && this.sSkin == config.sSkin;
        bRes = bRes && this.sObjects == config.sObjects;
        bRes = bRes && this.eStockType == config.eStockType;
        bRes = bRes && this.eStickType == config.eStickType;
        bRes = bRes && this.iAreaCount == config.iAreaCount;
        bRes = bRes && this.sAreaPercent == config.sAreaPercent;
        bRes = bRes && this.sDefaultFormulas == config.sDefaultFormulas;
        bRes = bRes && this.sFavoriteFormulas == config.sFavoriteFormulas;
        bRes = bRes && this.bShowCrossCursor == config.bShowCrossCursor;
        bRes = bRes && this.bShowTopLine == config.bShowTopLine;
        bRes = bRes && this.bShowCursorLabel == config.bShowCursorLabel;
        bRes = bRes && this.bShowIndicatorValues == config.bShowIndicatorValues;
        bRes = bRes && this.bShowOverlayValues == config.bShowOverlayValues;
        bRes = bRes && this.bShowStatistic == config.bShowStatistic;
        bRes = bRes && this.bMemoryCrossCursor == config.bMemoryCrossCursor;
        bRes = bRes && this.bAdjustData == config.bAdjustData;
        bRes = bRes && this.bResetYAfterXChanged == config.bResetYAfterXChanged;
        bRes = bRes && this.LockScale == config.LockScale;
        bRes = bRes && this.bFixedTime == config.bFixedTime;
        bRes = bRes && this.sSymbol == config.sSymbol;
        bRes = bRes && this.sTicker == config.sTicker;

        bRes = bRes && this.iCBRepeat == config.iCBRepeat;

        bRes = bRes && this.iFutureBars == config.iFutureBars;
        bRes = bRes && this.bFutureBars == config.bFutureBars;

        // Exact double comparison: 5.0 and 5.0000001 differ.
        bRes = bRes && this.dFilterData == config.dFilterData;
        bRes = bRes && this.bFilterData == config.bFilterData;
        bRes = bRes && this.bEmulation == config.bEmulation;
        // Seconds and smaller units are ignored, so DateTime.MaxValue matches any other value that
        // falls in the same final minute of the year.
        bRes = bRes && this.dtEmulationBase.Year == config.dtEmulationBase.Year &&
                       this.dtEmulationBase.DayOfYear == config.dtEmulationBase.DayOfYear &&
                       this.dtEmulationBase.Hour == config.dtEmulationBase.Hour &&
                       this.dtEmulationBase.Minute == config.dtEmulationBase.Minute;

        bRes = bRes && this.iEmBars == config.iEmBars;
        bRes = bRes && this.iEmFrac == config.iEmFrac;
        bRes = bRes && this.iBars == config.iBars;
        bRes = bRes && this.bUseBonds == config.bUseBonds;
        bRes = bRes && this.eBondMode == config.eBondMode;

        bRes = bRes && this.bHistBaseline == config.bHistBaseline;
        // Once the flags are known to match, both dates are skipped when the flag is false, so
        // stale baseline dates never make two configs differ.
        if (this.bHistBaseline)
        {
            bRes = bRes && this.dtHistBaseline == config.dtHistBaseline;
        }

        bRes = bRes && this.bShowGrid == config.bShowGrid;
        bRes = bRes && this.bShowSessions == config.bShowSessions;
        bRes = bRes && this.penGrid == config.penGrid;
        bRes = bRes && this.penSessions == config.penSessions;

        bRes = bRes && this.bCustomSessions == config.bCustomSessions;
        // Only the counts are checked here; the contents are matched in the loop below.
        bRes = bRes && config.lSessions.Count == this.lSessions.Count;
        bRes = bRes && config.MurreyMathConfig.AutoFrame == this.MurreyMathConfig.AutoFrame;
        bRes = bRes && config.MurreyMathConfig.BestIncrementSize == this.MurreyMathConfig.BestIncrementSize;
        bRes = bRes && config.MurreyMathConfig.CandlesPerSquare == this.MurreyMathConfig.CandlesPerSquare;
        bRes = bRes && config.MurreyMathConfig.DrawCircles == this.MurreyMathConfig.DrawCircles;
        bRes = bRes && config.MurreyMathConfig.DrawMomLinesDn == this.MurreyMathConfig.DrawMomLinesDn;
        bRes = bRes && config.MurreyMathConfig.DrawMomLinesUp == this.MurreyMathConfig.DrawMomLinesUp;
        bRes = bRes && config.MurreyMathConfig.DrawSpeedLinesDn == this.MurreyMathConfig.DrawSpeedLinesDn;
        bRes = bRes && config.MurreyMathConfig.DrawSpeedLinesUp == this.MurreyMathConfig.DrawSpeedLinesUp;
        bRes = bRes && config.MurreyMathConfig.FrameMultiptier == this.MurreyMathConfig.FrameMultiptier;
        bRes = bRes && config.MurreyMathConfig.IgnoreWicks == this.MurreyMathConfig.IgnoreWicks;
        bRes = bRes && config.MurreyMathConfig.IntraFrame == this.MurreyMathConfig.IntraFrame;
        bRes = bRes && config.MurreyMathConfig.StartDate == this.MurreyMathConfig.StartDate;
        bRes = bRes && config.MurreyMathConfig.RightMargin == this.MurreyMathConfig.RightMargin;
        bRes = bRes && config.MurreyMathConfig.IsEnabled == this.MurreyMathConfig.IsEnabled;
        bRes = bRes && config.MurreyMathConfig.AutoDate == this.MurreyMathConfig.AutoDate;
        bRes = bRes && config.MurreyMathConfig.CompactFormat == this.MurreyMathConfig.CompactFormat;
        bRes = bRes && config.MurreyMathConfig.CandlesPerSquareOV == this.MurreyMathConfig.CandlesPerSquareOV;
        bRes = bRes && config.MurreyMathConfig.IsCandlesPerSquareOV == this.MurreyMathConfig.IsCandlesPerSquareOV;
        bRes = bRes && config.MurreyMathConfig.DrawLabels == this.MurreyMathConfig.DrawLabels;
        bRes = bRes && config.MurreyMathConfig.ShowOnlyMainLines == this.MurreyMathConfig.ShowOnlyMainLines;
        bRes = bRes && config.MurreyMathConfig.ShowOnlyMainSpeed == this.MurreyMathConfig.ShowOnlyMainSpeed;

        // Each session in config must equal at least one session in this. With config [A, A] and
        // this [A, B], the counts are 2 and 2 and both A's find a match, so the result is true
        // even though B is never matched.
        if (bRes)
        {
            bool ok;
            foreach(Session ls in config.lSessions)
            {
                ok = false;
                foreach(Session s in this.lSessions)
                {
                    // Once ok is true, the || short-circuits and Session.Compare is not called
                    // again for the rest of this inner loop.
                    ok = ok || ls.Compare(s);
                }
                bRes = bRes && ok;
            }
        }
        return bRes;
    }

    /// <summary>
    /// Captures the current state of a chart control. When the chart's areas are not yet
    /// initialized and cf.WCFG exists, it copies WCFG and returns, because there are no live areas
    /// to read. Otherwise it reads every setting from the control, including when WCFG is null.
    /// </summary>
    public WinChartConfig(BrareNex.UI.CtrlChart cf)
    {
        if (!cf.ChartControl.Chart.AreAreasInitialized() && cf.WCFG != null)
        {
            CopyFrom(cf.WCFG);
            return;
        }

        // The areas are saved under a new "Root" element, written to memory and turned into a
        // string by Tools.ToHexAscii, which XAreas later reverses.
        XmlDocument xd = new XmlDocument();
        XmlElement xRoot = xd.CreateElement("Root");
        xd.AppendChild(xRoot);
        cf.ChartControl.Chart.SaveAreasToXml(xRoot);
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        xd.Save(ms);
        this.sAreas = BrareNex.Tools.ToHexAscii(ms.ToArray());

        this.eScale = cf.ChartControl.ScaleType;
        this.sxaMode = cf.ChartControl.Chart.CustomShowXAxisInLastArea;
        this.sSkin = cf.ChartControl.Skin;
        // Chart objects are kept as whatever string cf.SaveObjectsToString returns; this class
        // stores it without reading it.
        this.sObjects = cf.SaveObjectsToString();
        this.eStockType = cf.ChartControl.StockRenderType;
        this.eStickType = cf.ChartControl.StickRenderType;
        this.iAreaCount = cf.ChartControl.AreaCount;
        this.sAreaPercent = cf.ChartControl.AreaPercent;
        this.sDefaultFormulas = cf.ChartControl.DefaultFormulas;
        this.sFavoriteFormulas = cf.ChartControl.FavoriteFormulas;
        this.bShowCrossCursor = cf.ChartControl.ShowCrossCursor;
        this.bShowTopLine = cf.ChartControl.ShowTopLine;
        this.bShowCursorLabel = cf.ChartControl.ShowCursorLabel;
        this.bShowIndicatorValues = cf.ChartControl.ShowIndicatorValues;
        this.bShowOverlayValues = cf.ChartControl.ShowOverlayValues;
        this.bShowStatistic = cf.ChartControl.ShowStatistic;
        this.bMemoryCrossCursor = cf.ChartControl.MemoryCrossCursor;

        this.bAdjustData = cf.ChartControl.ShowOnlyChartData;
        this.bResetYAfterXChanged = cf.ChartControl.ResetYAfterXChanged;
        this.LockScale = cf.ChartControl.LockScale;
        this.bFixedTime = cf.ChartControl.FixedTime;
        this.sSymbol = cf.ChartControl.Symbol;
        this.sTicker = cf.TickerName;

        // Records both the on/off flag and the exact format; ORIGINAL_COMMA is the only value that
        // gives false.
        this.bUseBonds = !(cf.ChartControl.Chart.BondFormat == EBondFormat.ORIGINAL_COMMA);
        this.eBondMode = cf.ChartControl.Chart.BondFormat;



        // The values from here on come from cf.DFM rather than from the chart control.
        this.iCBRepeat = cf.DFM.DC.Repeat;

        this.iFutureBars = cf.DFM.NumFutureBars;
        this.bFutureBars = cf.DFM.UseFutureBars;

        this.dFilterData = cf.DFM.FilterDataPercent;
        this.bFilterData = cf.DFM.FilterData;
        this.bEmulation = cf.DFM.Emulation;
        this.dtEmulationBase = cf.DFM.EmulationBasis;
        this.iEmBars = cf.DFM.EmBars;
        this.iEmFrac = cf.DFM.EmFrac;

        this.bHistBaseline = cf.DFM.HistoryBaseline;
        this.dtHistBaseline = cf.DFM.HistoryBaselineDT;

        // True only when both the vertical and the horizontal grid are in ByUser mode; any other
        // mix is stored as false.
        this.bShowGrid = cf.ChartControl.ShowVerticalGrid == ShowLineMode.ByUser && cf.ChartControl.ShowHorizontalGrid == ShowLineMode.ByUser;
        this.bShowSessions = cf.ChartControl.ShowSessions;
        // The control's own Pen objects are kept by reference, not copied.
        this.penGrid = cf.ChartControl.PenGrid;
        this.penSessions = cf.ChartControl.PenSession;

        this.bCustomSessions = cf.DFM.UseCustomSessions;
        // The DFM's session list itself is stored, so later changes to either side are seen by
        // both.
        this.lSessions = cf.DFM.CustomSessions;

        this.eDataCycleBase = cf.DFM.DC.CycleBase;
        this.iBars = cf.ChartControl.StockBars1;
        this.LockScale = cf.ChartControl.LockScale;
        // Cloned so later chart edits do not change this snapshot.
        this.MurreyMathConfig = cf.ChartControl.Chart.MurreyMathConfig.Clone();

        // A config captured from a live chart starts with no template name.
        sTemplateName = "";
    }

    /// <summary>
    /// GetAttribute returns an empty string for a missing attribute. Plain string fields such as
    /// sSkin therefore become "" when absent, overwriting their defaults. Every parsed value sits
    /// in its own try/catch, so a missing or malformed one keeps the current value: bool.Parse("")
    /// throws, and the flag stays as it was. Enum casts do not check the range, so any integer is
    /// accepted.
    /// </summary>
    public void Load(XmlElement xElement)
    {
        this.sTemplateName = xElement.GetAttribute("sTemplateName");
        sAreas = xElement.GetAttribute("sAreas");
        sSkin = xElement.GetAttribute("sSkin");
        sObjects = xElement.GetAttribute("sObjects");
        // Enums are read back as their integer values, matching the (int) casts in Save.
        try { eScale = (ScaleType)(int.Parse(xElement.GetAttribute("eScale"), System.Globalization.CultureInfo.InvariantCulture)); } catch { }
        try { eStockType = (StockRenderType)(int.Parse(xElement.GetAttribute("eStockType"), System.Globalization.CultureInfo.InvariantCulture)); } catch { }
        try { eStickType = (StickRenderType)(int.Parse(xElement.GetAttribute("eStickType"), System.Globalization.CultureInfo.InvariantCulture)); } catch { }
        try { eDataCycleBase = (DataCycleBase)(int.Parse(xElement.GetAttribute("eDataCycleBase"), System.Globalization.CultureInfo.InvariantCulture)); }
        catch
        {
        }
        try { sxaMode = (FormulaChart.SXA)int.Parse(xElement.GetAttribute("sxaMode"), System.Globalization.CultureInfo.InvariantCulture); } catch { }
        try { iAreaCount = int.Parse(xElement.GetAttribute("iAreaCount"), System.Globalization.CultureInfo.InvariantCulture); } catch { }
        sAreaPercent = xElement.GetAttribute("sAreaPercent");
        sDefaultFormulas = xElement.GetAttribute("sDefaultFormulas");
        sFavoriteFormulas = xElement.GetAttribute("sFavoriteFormulas");
        // bool.Parse accepts the "True"/"False" text that bool.ToString writes in Save, ignoring
        // case.
        try { bShowCrossCursor = bool.Parse(xElement.GetAttribute("bShowCrossCursor")); } catch { }
        try { bShowTopLine = bool.Parse(xElement.GetAttribute("bShowTopLine")); } catch { }
        try { bShowCursorLabel = bool.Parse(xElement.GetAttribute("bShowCursorLabel")); } catch { }
        try { bShowIndicatorValues = bool.Parse(xElement.GetAttribute("bShowIndicatorValues")); } catch { }
        try { bShowOverlayValues = bool.Parse(xElement.GetAttribute("bShowOverlayValues")); } catch { }
        try { bShowStatistic = bool.Parse(xElement.GetAttribute("bShowStatistic")); }
        catch { }
        try { bMemoryCrossCursor = bool.Parse(xElement.GetAttribute("bMemoryCrossCursor")); }
        catch { }
        try { bAdjustData = bool.Parse(xElement.GetAttribute("bAdjustData")); }
        catch { }
        try { bResetYAfterXChanged = bool.Parse(xElement.GetAttribute("bResetYAfterXChanged")); }
        catch { }
        try { bLockScale = bool.Parse(xElement.GetAttribute("bLockScale")); }
        catch { }
        try { bFixedTime = bool.Parse(xElement.GetAttribute("bFixedTime")); }
        catch { }

        try { iCBRepeat = int.Parse(xElement.GetAttribute("iCBRepeat"), System.Globalization.CultureInfo.InvariantCulture); } catch { }
        try { iFutureBars = int.Parse(xElement.GetAttribute("iFutureBars"), System.Globalization.CultureInfo.InvariantCulture); } catch { }
        try { bFutureBars = bool.Parse(xElement.GetAttribute("bFutureBars")); }
        catch { }

        try { dFilterData = double.Parse(xElement.GetAttribute("dFilterData"), System.Globalization.CultureInfo.InvariantCulture); } catch { }
        try { bFilterData = bool.Parse(xElement.GetAttribute("bFilterData")); }
        catch { }
        try { bEmulation = bool.Parse(xElement.GetAttribute("bEmulation")); }
        catch { }
        // Parsed with the invariant date format, the same format Save uses to write it, so the
        // value round-trips within the string's precision.
        try { dtEmulationBase = DateTime.Parse(xElement.GetAttribute("dtEmulationBase"),System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat); }
        catch { }
        try { bHistBaseline = bool.Parse(xElement.GetAttribute("bHistBaseline")); }
        catch { }
        try { dtHistBaseline = DateTime.Parse(xElement.GetAttribute("dtHistBaseline"), System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat); }
        catch { }

        try { iEmBars = int.Parse(xElement.GetAttribute("iEmBars"), System.Globalization.CultureInfo.InvariantCulture); } catch { }
        try { iEmFrac = int.Parse(xElement.GetAttribute("iEmFrac"), System.Globalization.CultureInfo.InvariantCulture); } catch { }
        try { iBars = int.Parse(xElement.GetAttribute("iBars"), System.Globalization.CultureInfo.InvariantCulture); } catch { }

        try { bShowGrid = bool.Parse(xElement.GetAttribute("bShowGrid")); } catch { }
        try { bShowSessions = bool.Parse(xElement.GetAttribute("bShowSessions")); } catch { }

        try { bUseBonds = bool.Parse(xElement.GetAttribute("bUseBonds")); } catch { }
        // Unlike the other integers, this one is parsed with the current culture; Save also writes
        // it with the current culture.
        try { eBondMode = (EBondFormat)int.Parse(xElement.GetAttribute("eBondMode")); } catch { }

        // The grid pen is replaced only when all three of dash style, width and colour parse; if
        // any one fails, the existing pen is left untouched.
        try
        {
            DashStyle DS = (DashStyle)int.Parse(xElement.GetAttribute("penGridDashStyle"), System.Globalization.CultureInfo.InvariantCulture);
            int iWidth = int.Parse(xElement.GetAttribute("penGridWidth"), System.Globalization.CultureInfo.InvariantCulture);
            // The colour is a signed ARGB integer, as written by Color.ToArgb in Save.
            Color clr = Color.FromArgb(int.Parse(xElement.GetAttribute("penGridColor")));
            penGrid = new Pen(clr, (float)iWidth);
            penGrid.DashStyle = DS;
        }
        catch { }

        // Same all-or-nothing rebuild as for the grid pen, applied to the sessions pen.
        try
        {
            DashStyle DS = (DashStyle)int.Parse(xElement.GetAttribute("penSessionDashStyle"), System.Globalization.CultureInfo.InvariantCulture);
            int iWidth = int.Parse(xElement.GetAttribute("penSessionWidth"), System.Globalization.CultureInfo.InvariantCulture);
            Color clr = Color.FromArgb(int.Parse(xElement.GetAttribute("penSessionColor"), System.Globalization.CultureInfo.InvariantCulture));
            penSessions = new Pen(clr, (float)iWidth);
            penSessions.DashStyle = DS;
        }
        catch { }

        sSymbol = xElement.GetAttribute("Name");
        sTicker = xElement.GetAttribute("sTicker");


        // Not wrapped in try/catch like the other parsed values, so what FromBase64String does
        // with a missing (empty) attribute decides whether Load completes.
        this.MurreyMathConfig = MurreyMath.MurreyMathConfig.FromBase64String(xElement.GetAttribute("MurreyMathConfig"));

        // Only the first "Sessions" child is read, so extra ones left by repeated Save calls are
        // ignored.
        XmlNodeList lstSessions = xElement.SelectNodes("Sessions");
        if (lstSessions.Count > 0)
        {
            XmlElement xeSessions = (XmlElement)lstSessions[0];
            lstSessions = xeSessions.SelectNodes("Session");
            // Read only when a "Sessions" element exists; otherwise bCustomSessions keeps its
            // current value.
            try { bCustomSessions = bool.Parse(xeSessions.GetAttribute("bCustomSessions")); } catch { }
            for (int i = 0; i < lstSessions.Count; i++)
            {
                XmlElement xeSession = (XmlElement)lstSessions[i];
                try
                {
                    // Save writes only a time of day such as "09:30:00"; DateTime.Parse attaches
                    // the current date to it, so loaded sessions carry the date on which Load ran.
                    // A session whose Start or End fails to parse is skipped.
                    Session s = new Session(DateTime.Parse(xeSession.GetAttribute("Start"), System.Globalization.CultureInfo.InvariantCulture),
                        DateTime.Parse(xeSession.GetAttribute("End"), System.Globalization.CultureInfo.InvariantCulture));
                    lSessions.Add(s);
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Writes every stored setting as an attribute of xElement, then appends a new "Sessions"
    /// child. Calling it twice on the same element leaves two such children, and Load reads only
    /// the first. Both pens must be non-null, and xElement must belong to a document, because
    /// OwnerDocument is used to create the children.
    /// </summary>
    public void Save(XmlElement xElement)
    {
        XmlElement xRoot = xElement;
        xRoot.SetAttribute("sTemplateName", this.sTemplateName);
        xRoot.SetAttribute("sAreas", sAreas);
        xRoot.SetAttribute("sSkin", this.sSkin);
        xRoot.SetAttribute("sObjects", this.sObjects);
        xRoot.SetAttribute("eScale", ((int)eScale).ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("sxaMode", ((int)sxaMode).ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("eStockType", ((int)eStockType).ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("eStickType", ((int)eStickType).ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("eDataCycleBase", ((int)eDataCycleBase).ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("iAreaCount", iAreaCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("sAreaPercent", sAreaPercent);
        xRoot.SetAttribute("sDefaultFormulas", sDefaultFormulas);
        xRoot.SetAttribute("sFavoriteFormulas", sFavoriteFormulas);
        xRoot.SetAttribute("bShowCrossCursor", bShowCrossCursor.ToString());
        xRoot.SetAttribute("bShowTopLine", bShowTopLine.ToString());
        xRoot.SetAttribute("bShowCursorLabel", bShowCursorLabel.ToString());
        xRoot.SetAttribute("bShowIndicatorValues", bShowIndicatorValues.ToString());
        xRoot.SetAttribute("bShowOverlayValues", bShowOverlayValues.ToString());
        xRoot.SetAttribute("bShowStatistic", bShowStatistic.ToString());
        xRoot.SetAttribute("bMemoryCrossCursor", bMemoryCrossCursor.ToString());
        xRoot.SetAttribute("bAdjustData", bAdjustData.ToString());
        xRoot.SetAttribute("bResetYAfterXChanged", bResetYAfterXChanged.ToString());
        xRoot.SetAttribute("bLockScale", bLockScale.ToString());
        xRoot.SetAttribute("bFixedTime", bFixedTime.ToString());
        xRoot.SetAttribute("iCBRepeat", iCBRepeat.ToString(System.Globalization.CultureInfo.InvariantCulture));

        xRoot.SetAttribute("iFutureBars", iFutureBars.ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("bFutureBars", bFutureBars.ToString());

        xRoot.SetAttribute("dFilterData", dFilterData.ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("bFilterData", bFilterData.ToString());
        xRoot.SetAttribute("bEmulation", bEmulation.ToString());
        xRoot.SetAttribute("dtEmulationBase", dtEmulationBase.ToString(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat));
        xRoot.SetAttribute("iEmBars", iEmBars.ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("iEmFrac", iEmFrac.ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("iBars", iBars.ToString(System.Globalization.CultureInfo.InvariantCulture));
        
        xRoot.SetAttribute("bHistBaseline", bHistBaseline.ToString());
        xRoot.SetAttribute("dtHistBaseline", dtHistBaseline.ToString(System.Globalization.CultureInfo.InvariantCulture));

        xRoot.SetAttribute("bShowGrid", bShowGrid.ToString());
        xRoot.SetAttribute("bShowSessions", bShowSessions.ToString());
        xRoot.SetAttribute("Name", sSymbol);
        xRoot.SetAttribute("sTicker", sTicker);
        // Dash styles are stored as integers and colours as ARGB integers so that Load can rebuild
        // the pens.
        xRoot.SetAttribute("penGridDashStyle", ((int)penGrid.DashStyle).ToString(System.Globalization.CultureInfo.InvariantCulture));
        // The width is written as a float with the invariant culture; Load reads it back with
        // int.Parse.
        xRoot.SetAttribute("penGridWidth", penGrid.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("penGridColor", penGrid.Color.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("penSessionDashStyle", ((int)penSessions.DashStyle).ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("penSessionWidth", penSessions.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
        xRoot.SetAttribute("penSessionColor", penSessions.Color.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture));

        xRoot.SetAttribute("bUseBonds", bUseBonds.ToString());
        xRoot.SetAttribute("eBondMode", ((int)eBondMode).ToString());


        // MurreyMath settings go into a single Base64 attribute, produced by
        // MurreyMathConfig.ToBase64String.
        xRoot.SetAttribute("MurreyMathConfig", MurreyMath.MurreyMathConfig.ToBase64String(this.MurreyMathConfig));

        XmlElement xeSessions = xElement.OwnerDocument.CreateElement("Sessions");
        xeSessions.SetAttribute("bCustomSessions", bCustomSessions.ToString());
        xElement.AppendChild(xeSessions);
        for (int i = 0; i < lSessions.Count; i++)
        {
            Session s = lSessions[i];
            // Null entries in the list are skipped rather than written.
            if (s != null)
            {
                XmlElement xeSession = xeSessions.OwnerDocument.CreateElement("Session");
                xeSessions.AppendChild(xeSession);
                // Only TimeOfDay is stored, so the date part of each session's start and end is
                // dropped.
                xeSession.SetAttribute("Start", s.StartTime.TimeOfDay.ToString());
                xeSession.SetAttribute("End", s.EndTime.TimeOfDay.ToString());
            }
        }
    }
    
}
}
