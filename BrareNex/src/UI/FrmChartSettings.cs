/*
 * Edits a chart configuration in a modal, tabbed dialog. For a live chart it also edits study line
 * styles and the emulated feed. A constructor builds the colour panel, then Initialize copies
 * every setting from the config into the controls. The chart constructor then narrows the cycle
 * choices and fills the Emulator tab. While the dialog is open, check boxes and render combos
 * write into _wcfg at once, study edits go into the formula's StudyExtendedProperties, and
 * trackbar moves go into a private RTEParams copy. _btOK_Click hands the emulation settings to the
 * data manager, validates the filter text, collects the remaining controls into _wcfg and closes
 * with DialogResult.OK, while Cancel only closes, so edits already written through those live
 * paths stay where they were written.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Melsator.Finance;
using Melsator.Finance.Win;

namespace BrareNex.UI
{
	/// <summary>
	/// Tabbed chart properties dialog editing its own WinChartConfig. Check boxes and combos write
	/// into it as they change, while data cycle, bars, filter, pens, bonds, sessions and Murrey
	/// Math are collected in _btOK_Click. Callers read WCFG after DialogResult.OK. Study line
	/// styles go to StudyExtendedProperties instead.
	/// </summary>
	public class FrmChartSettings : Form
	{
        /// <summary>
        /// Set by any edit in the sessions box. Only then does OK rewrite CustomSessions and
        /// UseCustomSessions.
        /// </summary>
        private bool _bSessionsChanged = false;

        /// <summary>
        /// The colour panel docked into panel3 on the studies tab. Both constructors create it and
        /// wire its selection and change events to this form, and Initialize hands it a
        /// FormulaPackage when a chart is present.
        /// </summary>
        private UsrColorSettings colorSettings;

        #region Indentifiers
        /// <summary>
        /// Null when the dialog edits a standalone config. The studies tab and the emulation code
        /// need it.
        /// </summary>
        private CtrlChart _cf;
        /// <summary>
        /// The config every control reads from and writes into. Initialize assigns it before any
        /// control is set, and the WCFG property returns this same object.
        /// </summary>
        private WinChartConfig _wcfg;
        /// <summary>
        /// Generic name of the study data chosen in _lvObjects. It is the fallback key into
        /// StudyExtendedProperties when the data's own Name is empty.
        /// </summary>
        private string fdSelectedGenName;
        /// <summary>
        /// The study data chosen in _lvObjects, or null when nothing is chosen. Every study handler
        /// returns early on null, which is how control resets avoid writing properties.
        /// </summary>
        private FormulaData fdSelected;
        /// <summary>
        /// The area that owns fdSelected. It becomes the chart's SelectedArea while the row stays
        /// selected.
        /// </summary>
        private FormulaArea faSelected;
        private System.Windows.Forms.CheckBox _cbShowOverlayValues;
        private System.Windows.Forms.CheckBox _cbShowIndicatorValues;
        private System.Windows.Forms.CheckBox _cbShowCursorLabel;
        private System.Windows.Forms.CheckBox _cbShowCrossCursor;
        private System.Windows.Forms.CheckBox _cbShowStatistics;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private TD.SandBar.FlatComboBox _fcbStockR;
        private TD.SandBar.FlatComboBox _fcbStickR;
        private TD.SandBar.FlatComboBox _fcbScale;
        private TD.SandBar.FlatComboBox _fcbSkin;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btOK;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton _rbM1;
        private System.Windows.Forms.RadioButton _rbM5;
        private System.Windows.Forms.RadioButton _rbM30;
        private System.Windows.Forms.RadioButton _rbD1;
        private System.Windows.Forms.RadioButton _rbD5;
        private System.Windows.Forms.RadioButton _rbMN1;
        private System.Windows.Forms.RadioButton _rbMN3;
        private System.Windows.Forms.RadioButton _rbH1;
        private System.Windows.Forms.RadioButton _rbY1;
        private System.Windows.Forms.RadioButton _rbH4;
        private System.Windows.Forms.RadioButton _rbD10;
        private System.Windows.Forms.RadioButton _rbM15;
        private System.Windows.Forms.RadioButton _rbW1;
        private System.Windows.Forms.RadioButton _rbMN6;
        private System.Windows.Forms.CheckBox _cbMemoryCursor;
        private System.Windows.Forms.RadioButton _rbOther;
        private TD.SandBar.FlatComboBox _fcbDCOther;
        /// <summary>
        /// Repeat count for the Other cycle, 1..10000 as set by the designer, and enabled only
        /// while Other is checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _nudRepeat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox _cbAdjustData;
        /// <summary>
        /// Bars loaded, limited by the designer to 10..100000. Initialize clamps the stored value
        /// into this range.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _nudBarsCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox _cbResetYAfterXChanged;
        private System.Windows.Forms.RadioButton _rbT10;
        private System.Windows.Forms.RadioButton _rbT100;
        private System.Windows.Forms.RadioButton _rbT500;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage1;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage2;
        private System.Windows.Forms.CheckBox _cbFutureBars;
        private System.Windows.Forms.NumericUpDown _nudFutureBars;
        private System.Windows.Forms.CheckBox _cbFilterData;
        /// <summary>
        /// Free text for the filter percentage. KeyPress limits typing, and OK parses the text into
        /// FilterData.
        /// </summary>
        private System.Windows.Forms.TextBox _tbFilterData;
        private System.Windows.Forms.CheckBox _cbFixedTime;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage3;
        private System.Windows.Forms.CheckBox _cbColor;
        private System.Windows.Forms.Label _lbColor;
        private TD.SandBar.FlatComboBox _cbDashStyle;
        private System.Windows.Forms.NumericUpDown _nudLineWidth;
        private System.Windows.Forms.Label _lbDColorTxt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Study rows whose Tag holds a Pair. Selecting a row loads that data's line properties
        /// into the controls below it.
        /// </summary>
        private System.Windows.Forms.ListView _lvObjects;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btApply;
        /// <summary>
        /// One colour dialog shared by the study swatch and both pen swatches. Each caller seeds
        /// Color from its own swatch before showing it.
        /// </summary>
        private ColorDialog _cDialog;
        private CheckBox _cbInherited;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox _cbShowSessions;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox _cbShowGrid;
        private System.Windows.Forms.ComboBox _cbGridLineStyle;
        private System.Windows.Forms.ComboBox _cbSessionLineStyle;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown _nudSessionLineWidth;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown _nudGridLineWidth;
        private System.Windows.Forms.Label _lbSessionLineColor;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label _lbGridLineColor;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btSessionsReset;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btGridReset;
        private TD.SandBar.FlatComboBox _fcbSXAMode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox6;
        /// <summary>
        /// Custom session rows. Each item's Tag holds its Session object, and OK rebuilds
        /// CustomSessions from these Tags.
        /// </summary>
        private System.Windows.Forms.ListView _lvSessions;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button _btEditSession;
        private System.Windows.Forms.Button _btDeleteSession;
        private System.Windows.Forms.Button _btNewSession;
        private System.Windows.Forms.CheckBox cbInheritedSessions;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbEmTickerName;
        private GroupBox gEmulation1;
        private GroupBox gEmulation2;
        private Label lbEmProgressStatus;
        private Label label19;
        private DateTimePicker dtpControlPoint;
        private Label label20;
        private GroupBox groupBox7;
        private Label label21;
        private NumericUpDown nudEmRate;
        private Label lbEmRateLabel;
        /// <summary>
        /// Position within the bars to emulate. UpdateEmulationTabPage sets its range and value,
        /// and its Scroll event writes into rteParams.
        /// </summary>
        private TrackBar tbEmulatorProgress;
        private Label lbEmTotalBars;
        private Label label18;
        private DateTimePicker dtpHistoryBaseLine;
        private CheckBox cbHistoryBaseline;
        private Label lbHistBaselineWarning;
        private Label lbEmMinMax;
        private Label lbEmInterval;
        private Label label23;
        private Button btEmApply;
        private Label lbHistBaselineInterval;
        /// <summary>
        /// Bond price format, listed as None, 1/32nd, 1/64ths. It is enabled only while cbBonds is
        /// checked.
        /// </summary>
        private TD.SandBar.FlatComboBox fcbBonds;
        private System.Windows.Forms.CheckBox cbBonds;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage6;
        private CheckBox cbDrawMomLinesDn;
        private CheckBox cbDrawMomLinesUp;
        private CheckBox cbDrawSpeedLinesDn;
        private CheckBox cbDrawSpeedLinesUp;
        private CheckBox cbIgnoreWicks;
        /// <summary>
        /// Frame multiplier entries 1, 1.5 and 2. GetMurreyMathConfig turns the index back into the
        /// value by arithmetic, so the entries must stay in this order.
        /// </summary>
        private ComboBox cbbFrameMultiplier;
        private Label label24;
        /// <summary>
        /// Candles-per-square entries from 8 to 256 in powers of two. SetMurreyMathConfig and
        /// GetMurreyMathConfig map them to and from the index.
        /// </summary>
        private ComboBox cbbCandlesPerSquare;
        private GroupBox gbOtherSettings;
        private CheckBox cbIntraFrame;
        private CheckBox cbDrawCircles;
        private GroupBox gbFrameSettings;
        private Panel panel1;
        private Panel panel2;
        private CheckBox cbMurreyMathEnabled;
        private Label lbStartDate;
        private DateTimePicker dtStartDate;
        private CheckBox cbAutoFrame;
        private NumericUpDown nudBestIncrementSize;
        private Label lbBestIncrementSize;
        private CheckBox cbAutoDate;
        private NumericUpDown nudMMOtherValue;
        private Label lbMMOtherValueDetails;
        private RadioButton rbMMOtherValue;
        private RadioButton rbCandlesPerSquare;
        private GroupBox groupBox8;
        private CheckBox cbShowLabels;
        private Label lbUserDefinedFrSize;
        private CheckBox cbOnlyMainGridLines;
        private CheckBox cbOnlyMainSpeedLines;
        private Panel panel3;
		#endregion

        /// <summary>
        /// Designer component container. Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only created when the chart's feed is emulating; the progress trackbar edits this
        /// instance.
        /// </summary>
        private BrareNex.DataFeed.EMFeedDataManager.RTEParams rteParams;

		#region Constructor
		/// <summary>
		/// 
		/// </summary>
		/// <param name="wcfg">settings to edit; a copy is made</param>
		/// <param name="defSettings">true, if default chart settings are edited</param>
		public FrmChartSettings(WinChartConfig wcfg, bool defSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // colorSettings must exist before Initialize runs, because Initialize sets its Package
            // when a chart is present.
            colorSettings = new UsrColorSettings();
            colorSettings.Dock = DockStyle.Fill;
            // Choosing a row in the panel moves the chart's selection highlight through
            // colorSettings_OnFormulaDataSelected.
            colorSettings.OnFormulaDataSelected += colorSettings_OnFormulaDataSelected;
            // Any property change reported by the panel triggers a chart redraw through
            // colorSettings_OnSettingsChanged.
            colorSettings.OnSettingsChanged += colorSettings_OnSettingsChanged;
            this.panel3.Controls.Add(colorSettings);

            // The dialog edits a new WinChartConfig built from wcfg, which callers read back
            // through WCFG.
            Initialize(new WinChartConfig(wcfg), defSettings);

            // Without a chart there is no feed to emulate, so the Emulator tab is removed.
            tabControl1.TabPages.Remove(tabPage5);

            // The designer leaves tab 5 selected, so this starts on the first page.
            tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Highlights the data chosen in the colour panel. Any earlier selection in the selected
        /// area is cleared first, and null clears the area selection altogether.
        /// </summary>
        void colorSettings_OnFormulaDataSelected(FormulaData obj)
        {
            // The data selected in the current area is cleared before a new selection is made.
            if (_cf.ChartControl.Chart.SelectedArea != null)
            {
                _cf.ChartControl.Chart.SelectedArea.SelectedData = null;
            }

            if (Object.Equals(obj, null))
            {
                if (_cf.ChartControl.Chart.SelectedArea != null)
                {
                    _cf.ChartControl.Chart.SelectedArea.SelectedData = null;
                }
                // With nothing chosen in the panel, no area stays selected.
                _cf.ChartControl.Chart.SelectedArea = null;
            }
            else
            {
                // The selection follows the data's own area, taken from its Y axis.
                _cf.ChartControl.Chart.SelectedArea = obj.AxisY.ParentArea;
                // The area's SelectedData carries the highlight drawn on the next redraw.
                obj.AxisY.ParentArea.SelectedData = obj;
            }
            // Redrawing makes the new highlight, or its removal, visible at once.
            _cf.ChartControl.NeedRedraw();
        }

        /// <summary>
        /// Enables or disables the three tick presets together. It is used when the data manager
        /// cannot supply ticks or when emulation fixes the cycle family.
        /// </summary>
        private void EnableTickControls(Boolean bEnable)
        {
            _rbT10.Enabled = _rbT100.Enabled = _rbT500.Enabled = bEnable;
        }

        /// <summary>
        /// Enables or disables the minute and hour presets as one group: M1, M5, M15, M30, H1 and
        /// H4.
        /// </summary>
        private void EnableMinuteControls(Boolean bEnable)
        {
            _rbM1.Enabled = _rbM15.Enabled = _rbM30.Enabled = _rbM5.Enabled = _rbH1.Enabled = _rbH4.Enabled = bEnable;
        }

        /// <summary>
        /// Enables or disables the day-and-longer presets as one group: D1, D5, D10, W1, MN1, MN3,
        /// MN6 and Y1.
        /// </summary>
        private void EnableDayControls(Boolean bEnable)
        {
            _rbD1.Enabled = _rbD10.Enabled = _rbD5.Enabled = _rbW1.Enabled = _rbMN1.Enabled = _rbMN3.Enabled = _rbMN6.Enabled = _rbY1.Enabled = bEnable;
        }

        /// <summary>
        /// Opens the dialog for a live chart. The config is built from the chart, and the cycle
        /// choices are narrowed to what its data manager can supply.
        /// </summary>
        public FrmChartSettings(CtrlChart cf)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Same colour panel set-up as the config-only constructor. It must run before
            // Initialize, which gives the panel its package when _cf is set.
            colorSettings = new UsrColorSettings();
            colorSettings.Dock = DockStyle.Fill;
            colorSettings.OnFormulaDataSelected += colorSettings_OnFormulaDataSelected;
            colorSettings.OnSettingsChanged += colorSettings_OnSettingsChanged;
            this.panel3.Controls.Add(colorSettings);

            // _cf must be set before Initialize, which tests it to decide on the studies tab and
            // the study package.
            this._cf = cf;
            // The config is built from the chart itself, so it starts with the chart's current
            // settings.
            WinChartConfig wcfg = new WinChartConfig(cf);
			Initialize(wcfg, false);
			// This manager offers no tick cycles.
			if(cf.DFM is BrareNex.DataFeed.ComplexDataManager)
			{
				// Tick presets are turned off so that no tick cycle can be picked for this
				// manager.
				_rbT10.Enabled =  _rbT100.Enabled = _rbT500.Enabled = false;

				// Replacing the items drops the selection Initialize made, so the cycle name is
				// restored, or the first entry when it is not listed.
				string sOther = _fcbDCOther.Text;
				// Clearing the items loses the selected index, which is why the text was saved
				// first.
				_fcbDCOther.Items.Clear();
				// Same list as the designer's, in the same order, but without TICK.
				_fcbDCOther.Items.AddRange(new object[] { "MINUTE", "HOUR", "DAY", "WEEK", "MONTH", "YEAR" });
				// IndexOf returns -1 for a name not in the list, and Math.Max turns that into 0.
				// For example, a saved "TICK" selects "MINUTE", while "HOUR" keeps index 1.
				_fcbDCOther.SelectedIndex = Math.Max(0, _fcbDCOther.Items.IndexOf(sOther));
	
				EnableTickControls(false);
			}

            // An emulating feed allows only cycles of the same family as its current base: ticks,
            // minutes and hours, or days and longer.
            if (cf.DFM.Emulation)
            {
                // The cycle name Initialize selected is saved before the list is cleared.
                string sCycle = _fcbDCOther.Text;
                _fcbDCOther.Items.Clear();

                // All three preset groups are disabled first. The switch then re-enables only the
                // family of the current base.
                EnableTickControls(false);
                EnableMinuteControls(false);
                EnableDayControls(false);

                // The feed's own current cycle base decides which family stays available.
                switch (cf.DFM.DC.CycleBase)
                {
                    case DataCycleBase.TICK:
                        // A tick base allows only TICK in the combo and the three tick presets.
                        _fcbDCOther.Items.Add("TICK");
                        EnableTickControls(true);
                        break;

                    case DataCycleBase.MINUTE:
                    case DataCycleBase.HOUR:
                    // Any base not listed falls in with the minute group.
                    default:
                        // Minutes and hours share one family, so both names are offered and all
                        // minute and hour presets stay enabled.
                        _fcbDCOther.Items.Add("MINUTE");
                        _fcbDCOther.Items.Add("HOUR");
                        EnableMinuteControls(true);
                        break;

                    case DataCycleBase.DAY:
                    case DataCycleBase.WEEK:
                    case DataCycleBase.MONTH:
                    case DataCycleBase.YEAR:
                        // Day, week, month and year form one family, so all four names are offered
                        // with every day-and-longer preset.
                        _fcbDCOther.Items.Add("DAY");
                        _fcbDCOther.Items.Add("WEEK");
                        _fcbDCOther.Items.Add("MONTH");
                        _fcbDCOther.Items.Add("YEAR");
                        EnableDayControls(true);
                        break;
                }
                // The cycle name Initialize selected is restored in the rebuilt list, or the
                // first entry when it is not listed.
                _fcbDCOther.SelectedIndex = Math.Max(0, _fcbDCOther.Items.IndexOf(sCycle));

                // Emulation is taken to mean an EMFeedDataManager; any other type throws
                // InvalidCastException here.
                BrareNex.DataFeed.EMFeedDataManager dm = (BrareNex.DataFeed.EMFeedDataManager)_cf.DFM;

                // The base point picker shows dates in the manager's own format.
                dtpControlPoint.CustomFormat = dm.RTEDateFormat;

                // Progress edits go to this separate instance. The manager receives it only when
                // OK assigns dm.RTEP.
                rteParams = new BrareNex.DataFeed.EMFeedDataManager.RTEParams(dm.RTEP);

                // The picker starts at the manager's current basis, which is the point
                // ApplyBasePoint moves.
                dtpControlPoint.Value = dm.EmulationBasis;

                // Without data, both ends show <NONE>.
                lbEmMinMax.Text = "( " + (dm.HasData ? dm.RTEMinDate.ToString("yyyy/MM/dd HH:mm") : "<NONE>") + " ; " + (dm.HasData ? dm.RTEMaxDate.ToString("yyyy/MM/dd HH:mm") : "<NONE>") + " )";

                // The rate is split into whole and tenths parts: EmBars 2 and EmFrac 5 show as
                // 2.5. OK reverses this.
                nudEmRate.Value = dm.EmBars + dm.EmFrac / 10m;

                // Shows the ticker whose data is being emulated.
                lbEmTickerName.Text = dm.Ticker.TickerNameTag;
                // Bars to emulate are counted from RTEStartIndex to the end. For example,
                // RTECountAll 500 with RTEStartIndex 100 shows 400.
                lbEmTotalBars.Text = (rteParams.RTECountAll - rteParams.RTEStartIndex).ToString();

                // Only TICK, MINUTE and DAY get a unit text. Any other result of NormalizeDc
                // leaves the label empty.
                switch (BrareNex.DataFeed.SimpleDataManager.NormalizeDc(dm.DC.CycleBase))
                {
                    case DataCycleBase.TICK:
                        lbEmRateLabel.Text = "TICKs per second";
                        break;
                    case DataCycleBase.MINUTE:
                        lbEmRateLabel.Text = "MINUTEs per second";
                        break;
                    case DataCycleBase.DAY:
                        lbEmRateLabel.Text = "DAYs per second";
                        break;
                }

                // Sets the trackbar range, tick spacing and position from the copied parameters.
                UpdateEmulationTabPage(rteParams);

                // Setting dtpControlPoint.Value above raised ValueChanged and enabled Apply.
                // Disabling it here, after all picker updates, marks the base point as unedited.
                btEmApply.Enabled = false;
            }
            else
            {
                // Without emulation, the Emulator tab is removed.
                tabControl1.TabPages.Remove(tabPage5);
            }

			// Both branches end on index 0. When the Emulator tab is kept, index 0 is the Emulator
			// tab itself, since the designer adds it first.
			tabControl1.SelectedIndex = 0;
		}

        /// <summary>
        /// Redraws the chart after the colour panel reports a changed property.
        /// </summary>
        void colorSettings_OnSettingsChanged()
        {
            this._cf.ChartControl.NeedRedraw();
        }

        /// <summary>
        /// Copies WCFG.MurreyMathConfig into the Murrey Math tab. Initialize calls it last, once
        /// _wcfg is assigned, because WCFG returns _wcfg.
        /// </summary>
        private void SetMurreyMathConfig()
        {
            // These seven drawing flags map one to one onto check boxes that have no change
            // handlers of their own.
            cbDrawSpeedLinesUp.Checked = WCFG.MurreyMathConfig.DrawSpeedLinesUp;
            cbDrawSpeedLinesDn.Checked = WCFG.MurreyMathConfig.DrawSpeedLinesDn;
            cbDrawMomLinesUp.Checked = WCFG.MurreyMathConfig.DrawMomLinesUp;
            cbDrawMomLinesDn.Checked = WCFG.MurreyMathConfig.DrawMomLinesDn;
            cbIgnoreWicks.Checked = WCFG.MurreyMathConfig.IgnoreWicks;
            cbIntraFrame.Checked = WCFG.MurreyMathConfig.IntraFrame;
            cbDrawCircles.Checked = WCFG.MurreyMathConfig.DrawCircles;

            // 1, 1.5 and 2 are exact in binary, so == is reliable here. Any other stored
            // multiplier shows as the first entry, 1.
            if (WCFG.MurreyMathConfig.FrameMultiptier == 1)
            {
                cbbFrameMultiplier.SelectedIndex = 0;
            }
            else if (WCFG.MurreyMathConfig.FrameMultiptier == 1.5)
            {
                cbbFrameMultiplier.SelectedIndex = 1;
            }
            else if (WCFG.MurreyMathConfig.FrameMultiptier == 2)
            {
                cbbFrameMultiplier.SelectedIndex = 2;
            }
            else
            {
                cbbFrameMultiplier.SelectedIndex = 0;
            }

            // A value without a case here selects the first entry, 8.
            if (WCFG.MurreyMathConfig.CandlesPerSquare == 8)
            {
                // The six entries 8, 16, 32, 64, 128 and 256 take indices 0 to 5 in the branches
                // below.
                cbbCandlesPerSquare.SelectedIndex = 0; 
            }
            else if (WCFG.MurreyMathConfig.CandlesPerSquare == 16)
            {
                cbbCandlesPerSquare.SelectedIndex = 1;
            }
            else if (WCFG.MurreyMathConfig.CandlesPerSquare == 32)
            {
                cbbCandlesPerSquare.SelectedIndex = 2;
            }
            else if (WCFG.MurreyMathConfig.CandlesPerSquare == 64)
            {
                cbbCandlesPerSquare.SelectedIndex = 3;
            }
            else if (WCFG.MurreyMathConfig.CandlesPerSquare == 128)
            {
                cbbCandlesPerSquare.SelectedIndex = 4;
            }
            else if (WCFG.MurreyMathConfig.CandlesPerSquare == 256)
            {
                cbbCandlesPerSquare.SelectedIndex = 5;
            }
            else
            {
                cbbCandlesPerSquare.SelectedIndex = 0; 
            }

            // The designer leaves this box checked, so a stored true raises no event and the group
            // boxes keep their enabled default. A stored false raises
            // cbMurreyMathEnabled_CheckedChanged, which disables them.
            cbMurreyMathEnabled.Checked = WCFG.MurreyMathConfig.IsEnabled;
            // Unlike the history baseline date, StartDate is not clamped. DateTimePicker.Value
            // throws for a date outside MinDate..MaxDate.
            dtStartDate.Value = WCFG.MurreyMathConfig.StartDate;
            cbAutoFrame.Checked = WCFG.MurreyMathConfig.AutoFrame;
            // NumericUpDown.Value throws outside Minimum..Maximum: 0..10000 here, and 8..10000 for
            // the other value below.
            nudBestIncrementSize.Value = (decimal)WCFG.MurreyMathConfig.BestIncrementSize;
            // The designer leaves this unchecked and the date picker enabled. A stored true raises
            // cbAutoDate_CheckedChanged, which disables the picker and its label.
            cbAutoDate.Checked = WCFG.MurreyMathConfig.AutoDate;
            // Both radios sit in groupBox8, so Other Value and the preset radio exclude each
            // other.
            rbMMOtherValue.Checked = WCFG.MurreyMathConfig.IsCandlesPerSquareOV;
            nudMMOtherValue.Value = (decimal)WCFG.MurreyMathConfig.CandlesPerSquareOV;
            cbShowLabels.Checked = WCFG.MurreyMathConfig.DrawLabels;
            cbOnlyMainGridLines.Checked = WCFG.MurreyMathConfig.ShowOnlyMainLines;
            cbOnlyMainSpeedLines.Checked = WCFG.MurreyMathConfig.ShowOnlyMainSpeed;

            // Setting Checked above raises no event when the value is unchanged, so the dependent
            // enabled states are refreshed here.
            UpdateOtherValueState();
        }

        /// <summary>
        /// Copies the Murrey Math controls back into WCFG.MurreyMathConfig. Only _btOK_Click calls
        /// it, as its last step before closing.
        /// </summary>
        private void GetMurreyMathConfig()
        {
            // These fields are overwritten on each OK, whether or not the tab was opened. Unlisted
            // values were normalised on load, so a stored multiplier of 3 shows as index 0 and
            // comes back as 1.
            WCFG.MurreyMathConfig.DrawSpeedLinesUp = cbDrawSpeedLinesUp.Checked;
            WCFG.MurreyMathConfig.DrawSpeedLinesDn = cbDrawSpeedLinesDn.Checked;
            WCFG.MurreyMathConfig.DrawMomLinesUp = cbDrawMomLinesUp.Checked;
            WCFG.MurreyMathConfig.DrawMomLinesDn = cbDrawMomLinesDn.Checked;
            WCFG.MurreyMathConfig.IgnoreWicks = cbIgnoreWicks.Checked;
            WCFG.MurreyMathConfig.IntraFrame = cbIntraFrame.Checked;
            WCFG.MurreyMathConfig.DrawCircles = cbDrawCircles.Checked;
            // Index to multiplier: (0+2)*0.5 = 1, (1+2)*0.5 = 1.5 and (2+2)*0.5 = 2, matching the
            // three list entries.
            WCFG.MurreyMathConfig.FrameMultiptier = ((cbbFrameMultiplier.SelectedIndex+2) * 0.5) ;
            // Index to candles is 2^(i+3), so 0 gives 8, 3 gives 64 and 5 gives 256. The list must
            // stay powers of two starting at 8.
            WCFG.MurreyMathConfig.CandlesPerSquare = (int)Math.Pow(2, (cbbCandlesPerSquare.SelectedIndex + 3));
            // IsEnabled comes from the master box, and the other values are still read while their
            // group boxes are disabled.
            WCFG.MurreyMathConfig.IsEnabled = cbMurreyMathEnabled.Checked;
            WCFG.MurreyMathConfig.StartDate = dtStartDate.Value;
            WCFG.MurreyMathConfig.AutoFrame = cbAutoFrame.Checked;
            WCFG.MurreyMathConfig.BestIncrementSize = (double)nudBestIncrementSize.Value;
            WCFG.MurreyMathConfig.AutoDate = cbAutoDate.Checked;
            WCFG.MurreyMathConfig.IsCandlesPerSquareOV = rbMMOtherValue.Checked;
            // The box has no decimal places, so the cast loses nothing, and its 8..10000 range
            // keeps the value at 8 or more.
            WCFG.MurreyMathConfig.CandlesPerSquareOV = (int)nudMMOtherValue.Value;
            WCFG.MurreyMathConfig.DrawLabels = cbShowLabels.Checked;
            WCFG.MurreyMathConfig.ShowOnlyMainLines = cbOnlyMainGridLines.Checked;
            WCFG.MurreyMathConfig.ShowOnlyMainSpeed = cbOnlyMainSpeedLines.Checked;
        }

        /// <summary>
        /// Lays out the trackbar from rtep: range, tick spacing and thumb position. The chart
        /// constructor, ApplyBasePoint and the Scroll handler all call it.
        /// </summary>
        private void UpdateEmulationTabPage(BrareNex.DataFeed.EMFeedDataManager.RTEParams rtep)
        {
            // The trackbar runs over the bars after RTEStartIndex. For example, RTECountAll 1200
            // and RTEStartIndex 200 give a maximum of 1000.
            tbEmulatorProgress.Maximum = (rtep.RTECountAll - rtep.RTEStartIndex);
            // Up to 40 bars, a tick step of 40 leaves only the end marks. Above that the range is
            // cut into about 40 ticks, e.g. 1000 / 40 = 25.
            if (tbEmulatorProgress.Maximum <= 40)
            {
                tbEmulatorProgress.TickFrequency = 40;
            } else {
                // Integer division drops the remainder, so a maximum of 1030 also gives a step of
                // 25.
                tbEmulatorProgress.TickFrequency = tbEmulatorProgress.Maximum / 40;
            }
            // TrackBar.Value throws outside 0..Maximum, so RTECount must not exceed RTECountAll -
            // RTEStartIndex.
            tbEmulatorProgress.Value = rtep.RTECount;
        }

        /// <summary>
        /// Fills every tab from wcfg.
        /// </summary>
        private void Initialize(WinChartConfig wcfg, bool defSettings)
		{
			// defSettings changes only the caption. The controls are filled the same way either
			// way.
			if (defSettings)
			{
				this.Text = "Default Chart Properties";
			}
            // Setting a control's value raises its change handler, which writes the same value
            // back to _wcfg. _wcfg must therefore be assigned before any control is touched.
            _wcfg = wcfg;

			// chart settings
			_fcbScale.Text = _wcfg.Scale.ToString();
			// The skin is stored as the item text itself, so this round trip needs no mapping.
			_fcbSkin.Text = _wcfg.Skin;
			// The render types are shown through their ToString text. The selection handlers map
			// item text back to enum values.
			_fcbStickR.Text = _wcfg.StickType.ToString();
			_fcbStockR.Text = _wcfg.StockType.ToString();
			// Combo order is Default, each area, last area, first area, and
			// _fcbSXAMode_SelectedIndexChanged maps back with the same indices. An unlisted mode
			// leaves the combo untouched.
			switch(_wcfg.SxaMode)
			{
				case FormulaChart.SXA.DEFAULT :
				{
					this._fcbSXAMode.SelectedIndex = 0;
					break;
				}
				case FormulaChart.SXA.ALL_AREA :
				{
					this._fcbSXAMode.SelectedIndex = 1;
					break;
				}
				case FormulaChart.SXA.LAST_AREA :
				{
					this._fcbSXAMode.SelectedIndex = 2;
					break;
				}
				case FormulaChart.SXA.FIRST_AREA :
				{
					this._fcbSXAMode.SelectedIndex = 3;
					break;
				}
			}

			// other
			_cbShowCrossCursor.Checked = _wcfg.ShowCrossCursor;
			_cbShowCursorLabel.Checked = _wcfg.ShowCursorLabel;
			_cbShowIndicatorValues.Checked = _wcfg.ShowIndicatorValues;
			// ShowGrid is loaded here and again in the grid section below, with the same value
			// both times.
			_cbShowGrid.Checked = _wcfg.ShowGrid;
			_cbShowOverlayValues.Checked = _wcfg.ShowOverlayValues;
			_cbShowStatistics.Checked = _wcfg.ShowStatistic;
			_cbMemoryCursor.Checked = _wcfg.MemoryCrossCursor;
			_cbAdjustData.Checked = _wcfg.AdjustData;
			_cbResetYAfterXChanged.Checked = _wcfg.ResetYAfterXChanged;
			_cbFixedTime.Checked = _wcfg.FixedTime;

			// data cycle
			bool bOther = false;
			// Only exact preset pairs check a radio. For example, MINUTE with repeat 10 has no
			// preset and goes to Other.
			switch(_wcfg.DataCycleBase)
			{
				case DataCycleBase.TICK :
				{
					// wcfg and _wcfg are the same object here, so either name reads the same
					// repeat.
					switch(wcfg.CBRepeat)
					{
						case 10:
						{
							// Checking a preset radio raises _rbDC_CheckedChanged, which refreshes
							// the history interval label for the new cycle.
							_rbT10.Checked = true;
							break;
						}
						case 100:
						{
							_rbT100.Checked = true;
							break;
						}
						case 500:
						{
							_rbT500.Checked = true;
							break;
						}
						default:
						{
							bOther = true;
							break;
						}
					}
					break;
				}
				case DataCycleBase.MINUTE :
				{
					switch(_wcfg.CBRepeat)
					{
						case 1 :
							_rbM1.Checked = true;
							break;
						case 5 :
							_rbM5.Checked = true;
							break;
						case 15 :
							_rbM15.Checked = true;
							break;
						case 30 :
							_rbM30.Checked = true;
							break;
						default:
							bOther = true;
							break;
					}
					break;
				}
				case DataCycleBase.HOUR :
				{
					switch(_wcfg.CBRepeat)
					{
						case 1 :
							_rbH1.Checked = true;
							break;
						case 4 :
							_rbH4.Checked = true;
							break;
						default:
							bOther = true;
							break;
					}
					break;
				}
				case DataCycleBase.DAY :
				{
					switch(_wcfg.CBRepeat)
					{
						case 1 :
							_rbD1.Checked = true;
							break;
						case 5 :
							_rbD5.Checked = true;
							break;
						case 10 :
							_rbD10.Checked = true;
							break;
						default:
							bOther = true;
							break;
					}
					break;
				}
				case DataCycleBase.WEEK :
				{
					if(_wcfg.CBRepeat == 1)
						_rbW1.Checked = true;
					else
						bOther = true;
					break;
				}
				case DataCycleBase.MONTH :
				{
					switch(_wcfg.CBRepeat)
					{
						case 1 :
							_rbMN1.Checked = true;
							break;
						case 3 :
							_rbMN3.Checked = true;
							break;
						case 6 :
							_rbMN6.Checked = true;
							break;
						default:
							bOther = true;
							break;
					}
					break;
				}
                case DataCycleBase.YEAR:
                {
                    if(_wcfg.CBRepeat == 1)
						_rbY1.Checked = true;
					else
						bOther = true;
					break;
				}
			}
			// Other is checked only when no preset matched. A change raises
			// _rbOther_CheckedChanged, which enables the cycle combo and repeat box. When Other
			// stays false, both keep the designer's disabled state.
			_rbOther.Checked = bOther;
			// The combo always shows the current base, so Other starts from it.
			switch(_wcfg.DataCycleBase)
			{
				case DataCycleBase.TICK :
				{
					_fcbDCOther.Text = "TICK";
					break;
				}
				case DataCycleBase.MINUTE :
				{
					_fcbDCOther.Text = "MINUTE";
					break;
				}
				case DataCycleBase.HOUR :
				{
					_fcbDCOther.Text = "HOUR";
					break;
				}
				case DataCycleBase.DAY :
				{
					_fcbDCOther.Text = "DAY";
					break;
				}
				case DataCycleBase.WEEK :
				{
					_fcbDCOther.Text = "WEEK";
					break;
				}
				case DataCycleBase.MONTH :
				{
					_fcbDCOther.Text = "MONTH";
					break;
				}
				case DataCycleBase.YEAR :
				{
					_fcbDCOther.Text = "YEAR";
					break;
				}
                default:
                {
                    // A base outside the seven names shows as MINUTE, the same fallback GetDC
                    // uses.
                    _fcbDCOther.Text = "MINUTE";
					break;
                }
			}
			
            // Not clamped: a CBRepeat outside 1..10000 makes this assignment throw.
            _nudRepeat.Value = _wcfg.CBRepeat;

			// NumericUpDown.Value throws outside 10..100000, so the stored bar count is clamped
			// first. The clamped value is also written back to the config.
			if(_wcfg.Bars > _nudBarsCount.Maximum)
				_wcfg.Bars = (int)_nudBarsCount.Maximum;
			if(_wcfg.Bars < _nudBarsCount.Minimum)
				_wcfg.Bars = (int)_nudBarsCount.Minimum;
			// For example, a stored 200000 is saved and shown as 100000, and a stored 5 as 10.
			_nudBarsCount.Value = _wcfg.Bars;

			// The range is 0..1000, and a larger FutureBars throws here.
			_nudFutureBars.Value = _wcfg.FutureBars;
			// The box is enabled from the config here. Once the check box changes,
			// _cbFutureBars_CheckedChanged keeps the two in step.
			_nudFutureBars.Enabled = _wcfg.ShowFutureBars;
			_cbFutureBars.Checked = _wcfg.ShowFutureBars;
			// FilterData is formatted with the current culture. OK accepts both comma and point,
			// so a value shown as 3,25 parses back to 3.25.
			_tbFilterData.Text = _wcfg.FilterData.ToString();
			_tbFilterData.Enabled = _wcfg.ApplyFilterData;
			_cbFilterData.Checked = _wcfg.ApplyFilterData;
			// history base line
			this.cbHistoryBaseline.Checked = _wcfg.HistoryBaseline;
			// DateTimePicker.Value throws outside MinDate..MaxDate, so the stored date is clamped.
			// With the option off, the picker keeps its default, and OK saves that.
			if(_wcfg.HistoryBaseline)
			{
				// For example, a stored date earlier than the picker's MinDate is raised to
				// MinDate, both in the picker and in _wcfg.
				if(_wcfg.HistoryBaselineDT < this.dtpHistoryBaseLine.MinDate)
				{
					_wcfg.HistoryBaselineDT = this.dtpHistoryBaseLine.MinDate;
				}
				if(_wcfg.HistoryBaselineDT > this.dtpHistoryBaseLine.MaxDate)
				{
					_wcfg.HistoryBaselineDT = this.dtpHistoryBaseLine.MaxDate;
				}
				dtpHistoryBaseLine.Value = _wcfg.HistoryBaselineDT;
			}

			// The studies tab needs a chart.
			tabPage3.Visible = _cf != null;

			if(_cf != null)
			{	// load studies
				// A fresh package collects the formula data of every area.
				FormulaPackage fp = new FormulaPackage();
				// The formula data of all areas go into one package for the colour panel.
				foreach(FormulaArea fa in _cf.ChartControl.Chart.Areas.GetSafeList())
				{
					fp.AddRange(fa.FormulaDataArray);
				}

                // The panel receives its package only here, so with the config-only constructor it
                // has none.
                colorSettings.Package = fp;
			}

			// grid properties
			_cbShowGrid.Checked = _wcfg.ShowGrid;
			// Both line-style lists are ordered Solid, Dash, Dot, DashDot, DashDotDot, matching
			// DashStyle values 0 to 4. OK casts the index straight back, so the order must not
			// change. DashStyle.Custom (5) has no entry and would throw here.
			_cbGridLineStyle.SelectedIndex = ((int)_wcfg.GridPen.DashStyle);
			// The width is truncated to int and must lie in 1..10, or the assignment throws.
			_nudGridLineWidth.Value = (int)_wcfg.GridPen.Width;
			// The swatch's BackColor is the working colour, and OK builds the new pen from it.
			_lbGridLineColor.BackColor = _wcfg.GridPen.Color;
			// A change raises _cbShowSessions_CheckedChanged, which also writes ShowSessions back
			// to _wcfg.
			_cbShowSessions.Checked = _wcfg.ShowSessions;
			_cbSessionLineStyle.SelectedIndex = ((int) _wcfg.SessionsPen.DashStyle);
			_nudSessionLineWidth.Value = (int)_wcfg.SessionsPen.Width;
			_lbSessionLineColor.BackColor = _wcfg.SessionsPen.Color;

			// Checked may have been set to the value it already had, which raises no
			// CheckedChanged. Calling the handlers directly brings the enabled state of the pen
			// controls in line.
			_cbShowGrid_CheckedChanged(null, null);
			_cbShowSessions_CheckedChanged(null, null);
			
			// The Session objects ride in the item Tags, and OK collects them back from there.
			foreach(Session ss in _wcfg.CustomSessions)
			{
				// TimeOfDay.ToString shows hours, minutes and seconds, such as 09:30:00.
				ListViewItem lvi = new ListViewItem(new string[]{
					ss.StartTime.TimeOfDay.ToString(),
					ss.EndTime.TimeOfDay.ToString()
				});
				// The Tag holds the same Session object that _wcfg.CustomSessions holds, so an
				// in-place edit changes the entry in that list too.
				lvi.Tag = ss;
				this._lvSessions.Items.Add(lvi);
			}
			// The designer leaves this box checked. When the config uses custom sessions, the
			// change raises cbInheritedSessions_CheckedChanged, which enables the list and also
			// sets _bSessionsChanged.
			cbInheritedSessions.Checked = !_wcfg.UseCustomSessions;

            //Bond design. Set up saved values.
            switch (_wcfg.BondMode)
            {
                // Same index order as the list: None, 1/32nd, 1/64ths. OK maps back identically.
                case EBondFormat.NONE:
                    fcbBonds.SelectedIndex = 0;
                    break;
                case EBondFormat.THIRTY_SECONDS:
                    fcbBonds.SelectedIndex = 1;
                    break;
                case EBondFormat.SIXTY_FOURTHS:
                    fcbBonds.SelectedIndex = 2;
                    break;
            }
            // The designer leaves fcbBonds disabled. A stored true raises cbBonds_CheckedChanged,
            // which enables it.
            cbBonds.Checked = _wcfg.UseBonds;

            // Murrey Math controls are filled last, after _wcfg is assigned, because
            // SetMurreyMathConfig reads through WCFG.
            SetMurreyMathConfig();
        }
		#endregion

		/// <summary>
		/// Config it is a copy of current chart settings, they are
		/// applied only after 'OK' button is pressed
		/// </summary>
		public WinChartConfig WCFG
		{
			// Returns the dialog's own config, the same object that the live handlers and OK write
			// into.
			get{return _wcfg;}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed resources are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._cDialog = new System.Windows.Forms.ColorDialog();
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tabPage5 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lbEmRateLabel = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.nudEmRate = new System.Windows.Forms.NumericUpDown();
            this.gEmulation2 = new System.Windows.Forms.GroupBox();
            this.btEmApply = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.lbEmInterval = new System.Windows.Forms.Label();
            this.lbEmMinMax = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpControlPoint = new System.Windows.Forms.DateTimePicker();
            this.gEmulation1 = new System.Windows.Forms.GroupBox();
            this.lbEmTotalBars = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tbEmulatorProgress = new System.Windows.Forms.TrackBar();
            this.lbEmProgressStatus = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lbEmTickerName = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPage1 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this._fcbSXAMode = new TD.SandBar.FlatComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._fcbStockR = new TD.SandBar.FlatComboBox();
            this._fcbStickR = new TD.SandBar.FlatComboBox();
            this._fcbScale = new TD.SandBar.FlatComboBox();
            this._fcbSkin = new TD.SandBar.FlatComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.fcbBonds = new TD.SandBar.FlatComboBox();
            this.cbBonds = new System.Windows.Forms.CheckBox();
            this._cbFixedTime = new System.Windows.Forms.CheckBox();
            this._cbResetYAfterXChanged = new System.Windows.Forms.CheckBox();
            this._cbAdjustData = new System.Windows.Forms.CheckBox();
            this._cbMemoryCursor = new System.Windows.Forms.CheckBox();
            this._cbShowIndicatorValues = new System.Windows.Forms.CheckBox();
            this._cbShowCursorLabel = new System.Windows.Forms.CheckBox();
            this._cbShowCrossCursor = new System.Windows.Forms.CheckBox();
            this._cbShowStatistics = new System.Windows.Forms.CheckBox();
            this._cbShowOverlayValues = new System.Windows.Forms.CheckBox();
            this.tabPage6 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbFrameSettings = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.lbUserDefinedFrSize = new System.Windows.Forms.Label();
            this.rbCandlesPerSquare = new System.Windows.Forms.RadioButton();
            this.nudBestIncrementSize = new System.Windows.Forms.NumericUpDown();
            this.rbMMOtherValue = new System.Windows.Forms.RadioButton();
            this.lbBestIncrementSize = new System.Windows.Forms.Label();
            this.cbbCandlesPerSquare = new System.Windows.Forms.ComboBox();
            this.cbAutoFrame = new System.Windows.Forms.CheckBox();
            this.lbMMOtherValueDetails = new System.Windows.Forms.Label();
            this.nudMMOtherValue = new System.Windows.Forms.NumericUpDown();
            this.cbbFrameMultiplier = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.gbOtherSettings = new System.Windows.Forms.GroupBox();
            this.cbOnlyMainSpeedLines = new System.Windows.Forms.CheckBox();
            this.cbOnlyMainGridLines = new System.Windows.Forms.CheckBox();
            this.cbShowLabels = new System.Windows.Forms.CheckBox();
            this.cbAutoDate = new System.Windows.Forms.CheckBox();
            this.lbStartDate = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.cbIgnoreWicks = new System.Windows.Forms.CheckBox();
            this.cbIntraFrame = new System.Windows.Forms.CheckBox();
            this.cbDrawSpeedLinesUp = new System.Windows.Forms.CheckBox();
            this.cbDrawCircles = new System.Windows.Forms.CheckBox();
            this.cbDrawSpeedLinesDn = new System.Windows.Forms.CheckBox();
            this.cbDrawMomLinesDn = new System.Windows.Forms.CheckBox();
            this.cbDrawMomLinesUp = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbMurreyMathEnabled = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lbHistBaselineInterval = new System.Windows.Forms.Label();
            this.lbHistBaselineWarning = new System.Windows.Forms.Label();
            this.dtpHistoryBaseLine = new System.Windows.Forms.DateTimePicker();
            this.cbHistoryBaseline = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbInheritedSessions = new System.Windows.Forms.CheckBox();
            this._lvSessions = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this._btEditSession = new System.Windows.Forms.Button();
            this._btDeleteSession = new System.Windows.Forms.Button();
            this._btNewSession = new System.Windows.Forms.Button();
            this._tbFilterData = new System.Windows.Forms.TextBox();
            this._cbFilterData = new System.Windows.Forms.CheckBox();
            this._cbFutureBars = new System.Windows.Forms.CheckBox();
            this._nudFutureBars = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._rbT500 = new System.Windows.Forms.RadioButton();
            this._rbT100 = new System.Windows.Forms.RadioButton();
            this._rbT10 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._nudRepeat = new System.Windows.Forms.NumericUpDown();
            this._fcbDCOther = new TD.SandBar.FlatComboBox();
            this._rbOther = new System.Windows.Forms.RadioButton();
            this._rbMN6 = new System.Windows.Forms.RadioButton();
            this._rbW1 = new System.Windows.Forms.RadioButton();
            this._rbM30 = new System.Windows.Forms.RadioButton();
            this._rbMN3 = new System.Windows.Forms.RadioButton();
            this._rbH1 = new System.Windows.Forms.RadioButton();
            this._rbM15 = new System.Windows.Forms.RadioButton();
            this._rbD10 = new System.Windows.Forms.RadioButton();
            this._rbD5 = new System.Windows.Forms.RadioButton();
            this._rbMN1 = new System.Windows.Forms.RadioButton();
            this._rbM1 = new System.Windows.Forms.RadioButton();
            this._rbY1 = new System.Windows.Forms.RadioButton();
            this._rbH4 = new System.Windows.Forms.RadioButton();
            this._rbD1 = new System.Windows.Forms.RadioButton();
            this._rbM5 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this._nudBarsCount = new System.Windows.Forms.NumericUpDown();
            this.tabPage4 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this._btSessionsReset = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this._lbSessionLineColor = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this._nudSessionLineWidth = new System.Windows.Forms.NumericUpDown();
            this._cbSessionLineStyle = new System.Windows.Forms.ComboBox();
            this._cbShowSessions = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this._btGridReset = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this._lbGridLineColor = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this._nudGridLineWidth = new System.Windows.Forms.NumericUpDown();
            this._cbGridLineStyle = new System.Windows.Forms.ComboBox();
            this._cbShowGrid = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new Crownwood.DotNetMagic.Controls.TabPage();
            this._cbInherited = new System.Windows.Forms.CheckBox();
            this._btApply = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this._cbColor = new System.Windows.Forms.CheckBox();
            this._lbColor = new System.Windows.Forms.Label();
            this._cbDashStyle = new TD.SandBar.FlatComboBox();
            this._nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this._lbDColorTxt = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this._lvObjects = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this._btCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this._btOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.nudEmRate.BeginInit();
            this.gEmulation2.SuspendLayout();
            this.gEmulation1.SuspendLayout();
            this.tbEmulatorProgress.BeginInit();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbFrameSettings.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.nudBestIncrementSize.BeginInit();
            this.nudMMOtherValue.BeginInit();
            this.gbOtherSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this._nudFutureBars.BeginInit();
            this.groupBox2.SuspendLayout();
            this._nudRepeat.BeginInit();
            this._nudBarsCount.BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this._nudSessionLineWidth.BeginInit();
            this.groupBox4.SuspendLayout();
            this._nudGridLineWidth.BeginInit();
            this.tabPage3.SuspendLayout();
            this._nudLineWidth.BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.OfficeDockSides = false;
            this.tabControl1.RecordFocus = false;
            this.tabControl1.SelectedIndex = 5;
            this.tabControl1.ShowClose = false;
            this.tabControl1.ShowDropSelect = false;
            this.tabControl1.Size = new System.Drawing.Size(366, 418);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPage5,
            this.tabPage1,
            this.tabPage6,
            this.tabPage2,
            this.tabPage4,
            this.tabPage3});
            this.tabControl1.TextTips = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox7);
            this.tabPage5.Controls.Add(this.gEmulation2);
            this.tabPage5.Controls.Add(this.gEmulation1);
            this.tabPage5.Controls.Add(this.lbEmTickerName);
            this.tabPage5.Controls.Add(this.label16);
            this.tabPage5.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage5.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage5.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage5.Location = new System.Drawing.Point(1, 20);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage5.Selected = false;
            this.tabPage5.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage5.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage5.Size = new System.Drawing.Size(364, 397);
            this.tabPage5.TabIndex = 8;
            this.tabPage5.Title = "Emulator";
            this.tabPage5.ToolTip = "Emulator";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lbEmRateLabel);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.nudEmRate);
            this.groupBox7.Location = new System.Drawing.Point(11, 280);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(349, 76);
            this.groupBox7.TabIndex = 7;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Emulation Rate";
            // 
            // lbEmRateLabel
            // 
            this.lbEmRateLabel.AutoSize = true;
            this.lbEmRateLabel.Location = new System.Drawing.Point(123, 48);
            this.lbEmRateLabel.Name = "lbEmRateLabel";
            this.lbEmRateLabel.Size = new System.Drawing.Size(0, 13);
            this.lbEmRateLabel.TabIndex = 7;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(13, 23);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(188, 13);
            this.label21.TabIndex = 6;
            this.label21.Text = "Choose emulation rate(from 1 to 100)";
            // 
            // nudEmRate
            // 
            this.nudEmRate.DecimalPlaces = 1;
            this.nudEmRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudEmRate.Location = new System.Drawing.Point(61, 44);
            this.nudEmRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudEmRate.Name = "nudEmRate";
            this.nudEmRate.Size = new System.Drawing.Size(56, 20);
            this.nudEmRate.TabIndex = 0;
            this.nudEmRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // gEmulation2
            // 
            this.gEmulation2.Controls.Add(this.btEmApply);
            this.gEmulation2.Controls.Add(this.label23);
            this.gEmulation2.Controls.Add(this.lbEmInterval);
            this.gEmulation2.Controls.Add(this.lbEmMinMax);
            this.gEmulation2.Controls.Add(this.label20);
            this.gEmulation2.Controls.Add(this.dtpControlPoint);
            this.gEmulation2.Location = new System.Drawing.Point(10, 34);
            this.gEmulation2.Name = "gEmulation2";
            this.gEmulation2.Size = new System.Drawing.Size(349, 120);
            this.gEmulation2.TabIndex = 6;
            this.gEmulation2.TabStop = false;
            this.gEmulation2.Text = "Emulation Base Point";
            // 
            // btEmApply
            // 
            this.btEmApply.Enabled = false;
            this.btEmApply.Location = new System.Drawing.Point(274, 67);
            this.btEmApply.Name = "btEmApply";
            this.btEmApply.Size = new System.Drawing.Size(55, 23);
            this.btEmApply.TabIndex = 11;
            this.btEmApply.Text = "Apply";
            this.btEmApply.UseVisualStyleBackColor = true;
            this.btEmApply.Click += new System.EventHandler(this.btEmApply_ButtonClick);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 73);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(106, 13);
            this.label23.TabIndex = 10;
            this.label23.Text = "Emilation Base Point:";
            // 
            // lbEmInterval
            // 
            this.lbEmInterval.AutoSize = true;
            this.lbEmInterval.Location = new System.Drawing.Point(11, 95);
            this.lbEmInterval.Name = "lbEmInterval";
            this.lbEmInterval.Size = new System.Drawing.Size(102, 13);
            this.lbEmInterval.TabIndex = 9;
            this.lbEmInterval.Text = "Base Point Interval:";
            // 
            // lbEmMinMax
            // 
            this.lbEmMinMax.AutoSize = true;
            this.lbEmMinMax.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbEmMinMax.Location = new System.Drawing.Point(134, 95);
            this.lbEmMinMax.Name = "lbEmMinMax";
            this.lbEmMinMax.Size = new System.Drawing.Size(77, 13);
            this.lbEmMinMax.TabIndex = 8;
            this.lbEmMinMax.Text = "lbEmMinMax";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(6, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(334, 47);
            this.label20.TabIndex = 6;
            this.label20.Text = "This date will be used as the date of first Emulated Real Time data bar. Also this" +
    " date will indicate the last date for historical bar.";
            // 
            // dtpControlPoint
            // 
            this.dtpControlPoint.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpControlPoint.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpControlPoint.Location = new System.Drawing.Point(136, 67);
            this.dtpControlPoint.Name = "dtpControlPoint";
            this.dtpControlPoint.Size = new System.Drawing.Size(133, 20);
            this.dtpControlPoint.TabIndex = 4;
            this.dtpControlPoint.ValueChanged += new System.EventHandler(this.dtpControlPoint_ValueChanged);
            // 
            // gEmulation1
            // 
            this.gEmulation1.Controls.Add(this.lbEmTotalBars);
            this.gEmulation1.Controls.Add(this.label18);
            this.gEmulation1.Controls.Add(this.tbEmulatorProgress);
            this.gEmulation1.Controls.Add(this.lbEmProgressStatus);
            this.gEmulation1.Controls.Add(this.label19);
            this.gEmulation1.Location = new System.Drawing.Point(10, 157);
            this.gEmulation1.Name = "gEmulation1";
            this.gEmulation1.Size = new System.Drawing.Size(349, 121);
            this.gEmulation1.TabIndex = 5;
            this.gEmulation1.TabStop = false;
            this.gEmulation1.Text = "Progress";
            // 
            // lbEmTotalBars
            // 
            this.lbEmTotalBars.AutoSize = true;
            this.lbEmTotalBars.Location = new System.Drawing.Point(143, 22);
            this.lbEmTotalBars.Name = "lbEmTotalBars";
            this.lbEmTotalBars.Size = new System.Drawing.Size(0, 13);
            this.lbEmTotalBars.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label18.Location = new System.Drawing.Point(9, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(132, 13);
            this.label18.TabIndex = 8;
            this.label18.Text = "Total bars to emulate:";
            // 
            // tbEmulatorProgress
            // 
            this.tbEmulatorProgress.Location = new System.Drawing.Point(6, 60);
            this.tbEmulatorProgress.Maximum = 1000;
            this.tbEmulatorProgress.Name = "tbEmulatorProgress";
            this.tbEmulatorProgress.Size = new System.Drawing.Size(337, 45);
            this.tbEmulatorProgress.TabIndex = 7;
            this.tbEmulatorProgress.TickFrequency = 25;
            this.tbEmulatorProgress.Scroll += new System.EventHandler(this.tbEmulatorProgress_Scroll);
            // 
            // lbEmProgressStatus
            // 
            this.lbEmProgressStatus.AutoSize = true;
            this.lbEmProgressStatus.Location = new System.Drawing.Point(118, 45);
            this.lbEmProgressStatus.Name = "lbEmProgressStatus";
            this.lbEmProgressStatus.Size = new System.Drawing.Size(0, 13);
            this.lbEmProgressStatus.TabIndex = 6;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 44);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(142, 13);
            this.label19.TabIndex = 5;
            this.label19.Text = "Curren emulationt progress:";
            // 
            // lbEmTickerName
            // 
            this.lbEmTickerName.AutoSize = true;
            this.lbEmTickerName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbEmTickerName.Location = new System.Drawing.Point(96, 15);
            this.lbEmTickerName.Name = "lbEmTickerName";
            this.lbEmTickerName.Size = new System.Drawing.Size(101, 13);
            this.lbEmTickerName.TabIndex = 2;
            this.lbEmTickerName.Text = "Emulation Ticker";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(17, 13);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(69, 13);
            this.label16.TabIndex = 1;
            this.label16.Text = "Ticker Name:";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Location = new System.Drawing.Point(1, 20);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage1.Selected = false;
            this.tabPage1.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Size = new System.Drawing.Size(364, 397);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Title = "Appearance";
            this.tabPage1.ToolTip = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this._fcbSXAMode);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._fcbStockR);
            this.groupBox1.Controls.Add(this._fcbStickR);
            this.groupBox1.Controls.Add(this._fcbScale);
            this.groupBox1.Controls.Add(this._fcbSkin);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 152);
            this.groupBox1.TabIndex = 45;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Render Settings";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 124);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(108, 16);
            this.label15.TabIndex = 32;
            this.label15.Text = "Show X-Axis mode";
            // 
            // _fcbSXAMode
            // 
            this._fcbSXAMode.DefaultText = "Candle";
            this._fcbSXAMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fcbSXAMode.ForeColor = System.Drawing.SystemColors.ControlDark;
            this._fcbSXAMode.Items.AddRange(new object[] {
            "Default(Use Skin Settings)",
            "On Each Area",
            "On Last Area",
            "On First Area"});
            this._fcbSXAMode.Location = new System.Drawing.Point(120, 121);
            this._fcbSXAMode.Name = "_fcbSXAMode";
            this._fcbSXAMode.Size = new System.Drawing.Size(228, 21);
            this._fcbSXAMode.TabIndex = 31;
            this._fcbSXAMode.SelectedIndexChanged += new System.EventHandler(this._fcbSXAMode_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 16);
            this.label6.TabIndex = 30;
            this.label6.Text = "Stock Render Type";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 29;
            this.label5.Text = "Stick Render Type";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "Scale Type";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 27;
            this.label2.Text = "Skin Type";
            // 
            // _fcbStockR
            // 
            this._fcbStockR.DefaultText = "Candle";
            this._fcbStockR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fcbStockR.ForeColor = System.Drawing.SystemColors.ControlDark;
            this._fcbStockR.Items.AddRange(new object[] {
            "HLCBars",
            "OHLCBars",
            "Line",
            "Candle"});
            this._fcbStockR.Location = new System.Drawing.Point(120, 95);
            this._fcbStockR.Name = "_fcbStockR";
            this._fcbStockR.Size = new System.Drawing.Size(228, 21);
            this._fcbStockR.TabIndex = 26;
            this._fcbStockR.SelectedIndexChanged += new System.EventHandler(this._fcbStockR_SelectedIndexChanged);
            // 
            // _fcbStickR
            // 
            this._fcbStickR.DefaultText = "SingleLine";
            this._fcbStickR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fcbStickR.ForeColor = System.Drawing.SystemColors.ControlDark;
            this._fcbStickR.Items.AddRange(new object[] {
            "Column",
            "ThickColumn",
            "SingleLine",
            "ThickLine"});
            this._fcbStickR.Location = new System.Drawing.Point(120, 69);
            this._fcbStickR.Name = "_fcbStickR";
            this._fcbStickR.Size = new System.Drawing.Size(228, 21);
            this._fcbStickR.TabIndex = 25;
            this._fcbStickR.SelectedIndexChanged += new System.EventHandler(this._fcbStickR_SelectedIndexChanged);
            // 
            // _fcbScale
            // 
            this._fcbScale.DefaultText = "Normal";
            this._fcbScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fcbScale.ForeColor = System.Drawing.SystemColors.ControlDark;
            this._fcbScale.Items.AddRange(new object[] {
            "Normal",
            "Log",
            "SquareRoot"});
            this._fcbScale.Location = new System.Drawing.Point(120, 43);
            this._fcbScale.Name = "_fcbScale";
            this._fcbScale.Size = new System.Drawing.Size(228, 21);
            this._fcbScale.TabIndex = 24;
            this._fcbScale.SelectedIndexChanged += new System.EventHandler(this._fcbScale_SelectedIndexChanged);
            // 
            // _fcbSkin
            // 
            this._fcbSkin.DefaultText = "GreenRed";
            this._fcbSkin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fcbSkin.ForeColor = System.Drawing.SystemColors.ControlDark;
            this._fcbSkin.Items.AddRange(new object[] {
            "BlackBlue",
            "PinkBlue",
            "GreenRed",
            "BlackWhite",
            "GreenWhite",
            "CyanGreen",
            "OceanBlue",
            "RedBlack",
            "RedWhite",
            "Temp",
            "White"});
            this._fcbSkin.Location = new System.Drawing.Point(120, 17);
            this._fcbSkin.Name = "_fcbSkin";
            this._fcbSkin.Size = new System.Drawing.Size(228, 21);
            this._fcbSkin.TabIndex = 23;
            this._fcbSkin.SelectedIndexChanged += new System.EventHandler(this._fcbSkin_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.fcbBonds);
            this.groupBox3.Controls.Add(this.cbBonds);
            this.groupBox3.Controls.Add(this._cbFixedTime);
            this.groupBox3.Controls.Add(this._cbResetYAfterXChanged);
            this.groupBox3.Controls.Add(this._cbAdjustData);
            this.groupBox3.Controls.Add(this._cbMemoryCursor);
            this.groupBox3.Controls.Add(this._cbShowIndicatorValues);
            this.groupBox3.Controls.Add(this._cbShowCursorLabel);
            this.groupBox3.Controls.Add(this._cbShowCrossCursor);
            this.groupBox3.Controls.Add(this._cbShowStatistics);
            this.groupBox3.Controls.Add(this._cbShowOverlayValues);
            this.groupBox3.Location = new System.Drawing.Point(4, 166);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(356, 191);
            this.groupBox3.TabIndex = 53;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Other";
            // 
            // fcbBonds
            // 
            this.fcbBonds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcbBonds.Enabled = false;
            this.fcbBonds.Items.AddRange(new object[] {
            "None",
            "1/32nd",
            "1/64ths"});
            this.fcbBonds.Location = new System.Drawing.Point(257, 137);
            this.fcbBonds.Name = "fcbBonds";
            this.fcbBonds.Size = new System.Drawing.Size(66, 21);
            this.fcbBonds.TabIndex = 42;
            // 
            // cbBonds
            // 
            this.cbBonds.AutoSize = true;
            this.cbBonds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbBonds.Location = new System.Drawing.Point(188, 139);
            this.cbBonds.Name = "cbBonds";
            this.cbBonds.Size = new System.Drawing.Size(52, 17);
            this.cbBonds.TabIndex = 41;
            this.cbBonds.Text = "Bonds";
            this.cbBonds.UseVisualStyleBackColor = true;
            this.cbBonds.CheckedChanged += new System.EventHandler(this.cbBonds_CheckedChanged);
            // 
            // _cbFixedTime
            // 
            this._cbFixedTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbFixedTime.Location = new System.Drawing.Point(20, 138);
            this._cbFixedTime.Name = "_cbFixedTime";
            this._cbFixedTime.Size = new System.Drawing.Size(152, 20);
            this._cbFixedTime.TabIndex = 40;
            this._cbFixedTime.Text = "Fixed Time";
            this._cbFixedTime.CheckedChanged += new System.EventHandler(this._cbFixedTime_CheckedChanged);
            // 
            // _cbResetYAfterXChanged
            // 
            this._cbResetYAfterXChanged.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbResetYAfterXChanged.Location = new System.Drawing.Point(188, 109);
            this._cbResetYAfterXChanged.Name = "_cbResetYAfterXChanged";
            this._cbResetYAfterXChanged.Size = new System.Drawing.Size(152, 20);
            this._cbResetYAfterXChanged.TabIndex = 39;
            this._cbResetYAfterXChanged.Text = "Autoscale Y-axis";
            this._cbResetYAfterXChanged.CheckedChanged += new System.EventHandler(this._cbResetYAfterXChanged_CheckedChanged);
            // 
            // _cbAdjustData
            // 
            this._cbAdjustData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbAdjustData.Location = new System.Drawing.Point(20, 109);
            this._cbAdjustData.Name = "_cbAdjustData";
            this._cbAdjustData.Size = new System.Drawing.Size(152, 20);
            this._cbAdjustData.TabIndex = 38;
            this._cbAdjustData.Text = "Adjust Data";
            this._cbAdjustData.CheckedChanged += new System.EventHandler(this._cbAdjustData_CheckedChanged);
            // 
            // _cbMemoryCursor
            // 
            this._cbMemoryCursor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbMemoryCursor.Location = new System.Drawing.Point(188, 80);
            this._cbMemoryCursor.Name = "_cbMemoryCursor";
            this._cbMemoryCursor.Size = new System.Drawing.Size(152, 20);
            this._cbMemoryCursor.TabIndex = 37;
            this._cbMemoryCursor.Text = "Use Memory Buffering";
            this._cbMemoryCursor.CheckedChanged += new System.EventHandler(this._cbMemoryCursor_CheckedChanged);
            // 
            // _cbShowIndicatorValues
            // 
            this._cbShowIndicatorValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbShowIndicatorValues.Location = new System.Drawing.Point(20, 80);
            this._cbShowIndicatorValues.Name = "_cbShowIndicatorValues";
            this._cbShowIndicatorValues.Size = new System.Drawing.Size(152, 20);
            this._cbShowIndicatorValues.TabIndex = 35;
            this._cbShowIndicatorValues.Text = "Show Indicator Values";
            this._cbShowIndicatorValues.CheckedChanged += new System.EventHandler(this._cbShowIndicatorValues_CheckedChanged);
            // 
            // _cbShowCursorLabel
            // 
            this._cbShowCursorLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbShowCursorLabel.Location = new System.Drawing.Point(20, 51);
            this._cbShowCursorLabel.Name = "_cbShowCursorLabel";
            this._cbShowCursorLabel.Size = new System.Drawing.Size(152, 20);
            this._cbShowCursorLabel.TabIndex = 34;
            this._cbShowCursorLabel.Text = "Show Cursor Label";
            this._cbShowCursorLabel.CheckedChanged += new System.EventHandler(this._cbShowCursorLabel_CheckedChanged);
            // 
            // _cbShowCrossCursor
            // 
            this._cbShowCrossCursor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbShowCrossCursor.Location = new System.Drawing.Point(20, 22);
            this._cbShowCrossCursor.Name = "_cbShowCrossCursor";
            this._cbShowCrossCursor.Size = new System.Drawing.Size(152, 20);
            this._cbShowCrossCursor.TabIndex = 32;
            this._cbShowCrossCursor.Text = "Show Cross Cursor";
            this._cbShowCrossCursor.CheckedChanged += new System.EventHandler(this._cbShowCrossCursor_CheckedChanged);
            // 
            // _cbShowStatistics
            // 
            this._cbShowStatistics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbShowStatistics.Location = new System.Drawing.Point(188, 51);
            this._cbShowStatistics.Name = "_cbShowStatistics";
            this._cbShowStatistics.Size = new System.Drawing.Size(152, 20);
            this._cbShowStatistics.TabIndex = 31;
            this._cbShowStatistics.Text = "Show Statistics Window";
            this._cbShowStatistics.CheckedChanged += new System.EventHandler(this._cbShowStatistics_CheckedChanged);
            // 
            // _cbShowOverlayValues
            // 
            this._cbShowOverlayValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbShowOverlayValues.Location = new System.Drawing.Point(188, 14);
            this._cbShowOverlayValues.Name = "_cbShowOverlayValues";
            this._cbShowOverlayValues.Size = new System.Drawing.Size(152, 36);
            this._cbShowOverlayValues.TabIndex = 36;
            this._cbShowOverlayValues.Text = "Show Overlay Values in Statistics Window";
            this._cbShowOverlayValues.CheckedChanged += new System.EventHandler(this._cbShowOverlayValues_CheckedChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.panel2);
            this.tabPage6.Controls.Add(this.panel1);
            this.tabPage6.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage6.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage6.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage6.Location = new System.Drawing.Point(1, 20);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage6.Selected = false;
            this.tabPage6.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage6.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage6.Size = new System.Drawing.Size(364, 397);
            this.tabPage6.TabIndex = 9;
            this.tabPage6.Title = "Murrey Math";
            this.tabPage6.ToolTip = "Murrey Math Grig Settings";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gbFrameSettings);
            this.panel2.Controls.Add(this.gbOtherSettings);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(364, 371);
            this.panel2.TabIndex = 14;
            // 
            // gbFrameSettings
            // 
            this.gbFrameSettings.Controls.Add(this.groupBox8);
            this.gbFrameSettings.Controls.Add(this.cbbFrameMultiplier);
            this.gbFrameSettings.Controls.Add(this.label24);
            this.gbFrameSettings.Location = new System.Drawing.Point(7, -1);
            this.gbFrameSettings.Name = "gbFrameSettings";
            this.gbFrameSettings.Size = new System.Drawing.Size(349, 173);
            this.gbFrameSettings.TabIndex = 11;
            this.gbFrameSettings.TabStop = false;
            this.gbFrameSettings.Text = "Frame Settings";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.lbUserDefinedFrSize);
            this.groupBox8.Controls.Add(this.rbCandlesPerSquare);
            this.groupBox8.Controls.Add(this.nudBestIncrementSize);
            this.groupBox8.Controls.Add(this.rbMMOtherValue);
            this.groupBox8.Controls.Add(this.lbBestIncrementSize);
            this.groupBox8.Controls.Add(this.cbbCandlesPerSquare);
            this.groupBox8.Controls.Add(this.cbAutoFrame);
            this.groupBox8.Controls.Add(this.lbMMOtherValueDetails);
            this.groupBox8.Controls.Add(this.nudMMOtherValue);
            this.groupBox8.Location = new System.Drawing.Point(6, 19);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(337, 119);
            this.groupBox8.TabIndex = 14;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Candles Per Square";
            // 
            // lbUserDefinedFrSize
            // 
            this.lbUserDefinedFrSize.AutoSize = true;
            this.lbUserDefinedFrSize.Enabled = false;
            this.lbUserDefinedFrSize.Location = new System.Drawing.Point(6, 19);
            this.lbUserDefinedFrSize.Name = "lbUserDefinedFrSize";
            this.lbUserDefinedFrSize.Size = new System.Drawing.Size(120, 13);
            this.lbUserDefinedFrSize.TabIndex = 14;
            this.lbUserDefinedFrSize.Text = "User defined fame size:";
            // 
            // rbCandlesPerSquare
            // 
            this.rbCandlesPerSquare.AutoSize = true;
            this.rbCandlesPerSquare.Checked = true;
            this.rbCandlesPerSquare.Location = new System.Drawing.Point(18, 40);
            this.rbCandlesPerSquare.Name = "rbCandlesPerSquare";
            this.rbCandlesPerSquare.Size = new System.Drawing.Size(105, 17);
            this.rbCandlesPerSquare.TabIndex = 12;
            this.rbCandlesPerSquare.TabStop = true;
            this.rbCandlesPerSquare.Text = "Predefined Sets:";
            this.rbCandlesPerSquare.UseVisualStyleBackColor = true;
            // 
            // nudBestIncrementSize
            // 
            this.nudBestIncrementSize.DecimalPlaces = 1;
            this.nudBestIncrementSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudBestIncrementSize.Location = new System.Drawing.Point(217, 91);
            this.nudBestIncrementSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudBestIncrementSize.Name = "nudBestIncrementSize";
            this.nudBestIncrementSize.Size = new System.Drawing.Size(59, 20);
            this.nudBestIncrementSize.TabIndex = 6;
            // 
            // rbMMOtherValue
            // 
            this.rbMMOtherValue.AutoSize = true;
            this.rbMMOtherValue.Location = new System.Drawing.Point(18, 61);
            this.rbMMOtherValue.Name = "rbMMOtherValue";
            this.rbMMOtherValue.Size = new System.Drawing.Size(86, 17);
            this.rbMMOtherValue.TabIndex = 13;
            this.rbMMOtherValue.TabStop = true;
            this.rbMMOtherValue.Text = "Other Value:";
            this.rbMMOtherValue.UseVisualStyleBackColor = true;
            this.rbMMOtherValue.CheckedChanged += new System.EventHandler(this.cbMMOtherValue_CheckedChanged);
            // 
            // lbBestIncrementSize
            // 
            this.lbBestIncrementSize.AutoSize = true;
            this.lbBestIncrementSize.Location = new System.Drawing.Point(105, 93);
            this.lbBestIncrementSize.Name = "lbBestIncrementSize";
            this.lbBestIncrementSize.Size = new System.Drawing.Size(106, 13);
            this.lbBestIncrementSize.TabIndex = 5;
            this.lbBestIncrementSize.Text = "Best Increment Size:";
            // 
            // cbbCandlesPerSquare
            // 
            this.cbbCandlesPerSquare.FormattingEnabled = true;
            this.cbbCandlesPerSquare.Items.AddRange(new object[] {
            "8",
            "16",
            "32",
            "64",
            "128",
            "256"});
            this.cbbCandlesPerSquare.Location = new System.Drawing.Point(128, 37);
            this.cbbCandlesPerSquare.Name = "cbbCandlesPerSquare";
            this.cbbCandlesPerSquare.Size = new System.Drawing.Size(50, 21);
            this.cbbCandlesPerSquare.TabIndex = 1;
            // 
            // cbAutoFrame
            // 
            this.cbAutoFrame.AutoSize = true;
            this.cbAutoFrame.Location = new System.Drawing.Point(10, 91);
            this.cbAutoFrame.Name = "cbAutoFrame";
            this.cbAutoFrame.Size = new System.Drawing.Size(82, 17);
            this.cbAutoFrame.TabIndex = 4;
            this.cbAutoFrame.Text = "Auto Frame";
            this.cbAutoFrame.UseVisualStyleBackColor = true;
            this.cbAutoFrame.CheckedChanged += new System.EventHandler(this.cbAutoFrame_CheckedChanged);
            // 
            // lbMMOtherValueDetails
            // 
            this.lbMMOtherValueDetails.AutoSize = true;
            this.lbMMOtherValueDetails.Enabled = false;
            this.lbMMOtherValueDetails.Location = new System.Drawing.Point(184, 64);
            this.lbMMOtherValueDetails.Name = "lbMMOtherValueDetails";
            this.lbMMOtherValueDetails.Size = new System.Drawing.Size(99, 13);
            this.lbMMOtherValueDetails.TabIndex = 11;
            this.lbMMOtherValueDetails.Text = "(divisible by 8 only)";
            // 
            // nudMMOtherValue
            // 
            this.nudMMOtherValue.Enabled = false;
            this.nudMMOtherValue.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudMMOtherValue.Location = new System.Drawing.Point(128, 60);
            this.nudMMOtherValue.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudMMOtherValue.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudMMOtherValue.Name = "nudMMOtherValue";
            this.nudMMOtherValue.Size = new System.Drawing.Size(50, 20);
            this.nudMMOtherValue.TabIndex = 10;
            this.nudMMOtherValue.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
            // 
            // cbbFrameMultiplier
            // 
            this.cbbFrameMultiplier.FormattingEnabled = true;
            this.cbbFrameMultiplier.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.cbbFrameMultiplier.Location = new System.Drawing.Point(135, 144);
            this.cbbFrameMultiplier.Name = "cbbFrameMultiplier";
            this.cbbFrameMultiplier.Size = new System.Drawing.Size(50, 21);
            this.cbbFrameMultiplier.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 147);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(86, 13);
            this.label24.TabIndex = 2;
            this.label24.Text = "Frame Multiplier:";
            // 
            // gbOtherSettings
            // 
            this.gbOtherSettings.Controls.Add(this.cbOnlyMainSpeedLines);
            this.gbOtherSettings.Controls.Add(this.cbOnlyMainGridLines);
            this.gbOtherSettings.Controls.Add(this.cbShowLabels);
            this.gbOtherSettings.Controls.Add(this.cbAutoDate);
            this.gbOtherSettings.Controls.Add(this.lbStartDate);
            this.gbOtherSettings.Controls.Add(this.dtStartDate);
            this.gbOtherSettings.Controls.Add(this.cbIgnoreWicks);
            this.gbOtherSettings.Controls.Add(this.cbIntraFrame);
            this.gbOtherSettings.Controls.Add(this.cbDrawSpeedLinesUp);
            this.gbOtherSettings.Controls.Add(this.cbDrawCircles);
            this.gbOtherSettings.Controls.Add(this.cbDrawSpeedLinesDn);
            this.gbOtherSettings.Controls.Add(this.cbDrawMomLinesDn);
            this.gbOtherSettings.Controls.Add(this.cbDrawMomLinesUp);
            this.gbOtherSettings.Location = new System.Drawing.Point(7, 177);
            this.gbOtherSettings.Name = "gbOtherSettings";
            this.gbOtherSettings.Size = new System.Drawing.Size(349, 186);
            this.gbOtherSettings.TabIndex = 12;
            this.gbOtherSettings.TabStop = false;
            this.gbOtherSettings.Text = "Other Settings";
            // 
            // cbOnlyMainSpeedLines
            // 
            this.cbOnlyMainSpeedLines.AutoSize = true;
            this.cbOnlyMainSpeedLines.Location = new System.Drawing.Point(207, 24);
            this.cbOnlyMainSpeedLines.Name = "cbOnlyMainSpeedLines";
            this.cbOnlyMainSpeedLines.Size = new System.Drawing.Size(133, 17);
            this.cbOnlyMainSpeedLines.TabIndex = 18;
            this.cbOnlyMainSpeedLines.Text = "Only Main Speed Lines";
            this.cbOnlyMainSpeedLines.UseVisualStyleBackColor = true;
            // 
            // cbOnlyMainGridLines
            // 
            this.cbOnlyMainGridLines.AutoSize = true;
            this.cbOnlyMainGridLines.Location = new System.Drawing.Point(207, 46);
            this.cbOnlyMainGridLines.Name = "cbOnlyMainGridLines";
            this.cbOnlyMainGridLines.Size = new System.Drawing.Size(122, 17);
            this.cbOnlyMainGridLines.TabIndex = 17;
            this.cbOnlyMainGridLines.Text = "Only Main Grid Lines";
            this.cbOnlyMainGridLines.UseVisualStyleBackColor = true;
            // 
            // cbShowLabels
            // 
            this.cbShowLabels.AutoSize = true;
            this.cbShowLabels.Location = new System.Drawing.Point(207, 109);
            this.cbShowLabels.Name = "cbShowLabels";
            this.cbShowLabels.Size = new System.Drawing.Size(85, 17);
            this.cbShowLabels.TabIndex = 16;
            this.cbShowLabels.Text = "Show Labels";
            this.cbShowLabels.UseVisualStyleBackColor = true;
            // 
            // cbAutoDate
            // 
            this.cbAutoDate.AutoSize = true;
            this.cbAutoDate.Location = new System.Drawing.Point(31, 135);
            this.cbAutoDate.Name = "cbAutoDate";
            this.cbAutoDate.Size = new System.Drawing.Size(75, 17);
            this.cbAutoDate.TabIndex = 15;
            this.cbAutoDate.Text = "Auto Date";
            this.cbAutoDate.UseVisualStyleBackColor = true;
            this.cbAutoDate.CheckedChanged += new System.EventHandler(this.cbAutoDate_CheckedChanged);
            // 
            // lbStartDate
            // 
            this.lbStartDate.AutoSize = true;
            this.lbStartDate.Location = new System.Drawing.Point(40, 161);
            this.lbStartDate.Name = "lbStartDate";
            this.lbStartDate.Size = new System.Drawing.Size(61, 13);
            this.lbStartDate.TabIndex = 14;
            this.lbStartDate.Text = "Start Date:";
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy/MM/dd hh:mm";
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(112, 157);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(134, 20);
            this.dtStartDate.TabIndex = 13;
            // 
            // cbIgnoreWicks
            // 
            this.cbIgnoreWicks.AutoSize = true;
            this.cbIgnoreWicks.Location = new System.Drawing.Point(207, 67);
            this.cbIgnoreWicks.Name = "cbIgnoreWicks";
            this.cbIgnoreWicks.Size = new System.Drawing.Size(88, 17);
            this.cbIgnoreWicks.TabIndex = 4;
            this.cbIgnoreWicks.Text = "Ignore Wicks";
            this.cbIgnoreWicks.UseVisualStyleBackColor = true;
            // 
            // cbIntraFrame
            // 
            this.cbIntraFrame.AutoSize = true;
            this.cbIntraFrame.Location = new System.Drawing.Point(207, 88);
            this.cbIntraFrame.Name = "cbIntraFrame";
            this.cbIntraFrame.Size = new System.Drawing.Size(86, 17);
            this.cbIntraFrame.TabIndex = 10;
            this.cbIntraFrame.Text = "Intra Frame ";
            this.cbIntraFrame.UseVisualStyleBackColor = true;
            // 
            // cbDrawSpeedLinesUp
            // 
            this.cbDrawSpeedLinesUp.AutoSize = true;
            this.cbDrawSpeedLinesUp.Location = new System.Drawing.Point(31, 24);
            this.cbDrawSpeedLinesUp.Name = "cbDrawSpeedLinesUp";
            this.cbDrawSpeedLinesUp.Size = new System.Drawing.Size(130, 17);
            this.cbDrawSpeedLinesUp.TabIndex = 5;
            this.cbDrawSpeedLinesUp.Text = "Draw Speed Lines Up ";
            this.cbDrawSpeedLinesUp.UseVisualStyleBackColor = true;
            // 
            // cbDrawCircles
            // 
            this.cbDrawCircles.AutoSize = true;
            this.cbDrawCircles.Location = new System.Drawing.Point(31, 109);
            this.cbDrawCircles.Name = "cbDrawCircles";
            this.cbDrawCircles.Size = new System.Drawing.Size(85, 17);
            this.cbDrawCircles.TabIndex = 9;
            this.cbDrawCircles.Text = "Draw Circles";
            this.cbDrawCircles.UseVisualStyleBackColor = true;
            // 
            // cbDrawSpeedLinesDn
            // 
            this.cbDrawSpeedLinesDn.AutoSize = true;
            this.cbDrawSpeedLinesDn.Location = new System.Drawing.Point(31, 46);
            this.cbDrawSpeedLinesDn.Name = "cbDrawSpeedLinesDn";
            this.cbDrawSpeedLinesDn.Size = new System.Drawing.Size(130, 17);
            this.cbDrawSpeedLinesDn.TabIndex = 6;
            this.cbDrawSpeedLinesDn.Text = "Draw Speed Lines Dn ";
            this.cbDrawSpeedLinesDn.UseVisualStyleBackColor = true;
            // 
            // cbDrawMomLinesDn
            // 
            this.cbDrawMomLinesDn.AutoSize = true;
            this.cbDrawMomLinesDn.Location = new System.Drawing.Point(31, 88);
            this.cbDrawMomLinesDn.Name = "cbDrawMomLinesDn";
            this.cbDrawMomLinesDn.Size = new System.Drawing.Size(122, 17);
            this.cbDrawMomLinesDn.TabIndex = 8;
            this.cbDrawMomLinesDn.Text = "Draw Mom Lines Dn ";
            this.cbDrawMomLinesDn.UseVisualStyleBackColor = true;
            // 
            // cbDrawMomLinesUp
            // 
            this.cbDrawMomLinesUp.AutoSize = true;
            this.cbDrawMomLinesUp.Location = new System.Drawing.Point(31, 67);
            this.cbDrawMomLinesUp.Name = "cbDrawMomLinesUp";
            this.cbDrawMomLinesUp.Size = new System.Drawing.Size(122, 17);
            this.cbDrawMomLinesUp.TabIndex = 7;
            this.cbDrawMomLinesUp.Text = "Draw Mom Lines Up ";
            this.cbDrawMomLinesUp.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbMurreyMathEnabled);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(364, 26);
            this.panel1.TabIndex = 13;
            // 
            // cbMurreyMathEnabled
            // 
            this.cbMurreyMathEnabled.AutoSize = true;
            this.cbMurreyMathEnabled.Checked = true;
            this.cbMurreyMathEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMurreyMathEnabled.Location = new System.Drawing.Point(12, 6);
            this.cbMurreyMathEnabled.Name = "cbMurreyMathEnabled";
            this.cbMurreyMathEnabled.Size = new System.Drawing.Size(144, 17);
            this.cbMurreyMathEnabled.TabIndex = 14;
            this.cbMurreyMathEnabled.Text = "Enable Murrey Math Grid";
            this.cbMurreyMathEnabled.UseVisualStyleBackColor = true;
            this.cbMurreyMathEnabled.CheckedChanged += new System.EventHandler(this.cbMurreyMathEnabled_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lbHistBaselineInterval);
            this.tabPage2.Controls.Add(this.lbHistBaselineWarning);
            this.tabPage2.Controls.Add(this.dtpHistoryBaseLine);
            this.tabPage2.Controls.Add(this.cbHistoryBaseline);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this._tbFilterData);
            this.tabPage2.Controls.Add(this._cbFilterData);
            this.tabPage2.Controls.Add(this._cbFutureBars);
            this.tabPage2.Controls.Add(this._nudFutureBars);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this._nudBarsCount);
            this.tabPage2.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage2.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage2.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage2.Location = new System.Drawing.Point(1, 20);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage2.Selected = false;
            this.tabPage2.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage2.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage2.Size = new System.Drawing.Size(364, 397);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Title = "Data Feed";
            this.tabPage2.ToolTip = "";
            // 
            // lbHistBaselineInterval
            // 
            this.lbHistBaselineInterval.Enabled = false;
            this.lbHistBaselineInterval.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbHistBaselineInterval.Location = new System.Drawing.Point(32, 180);
            this.lbHistBaselineInterval.Name = "lbHistBaselineInterval";
            this.lbHistBaselineInterval.Size = new System.Drawing.Size(281, 16);
            this.lbHistBaselineInterval.TabIndex = 69;
            this.lbHistBaselineInterval.Text = "(<HISTORY INTERVAL>)";
            // 
            // lbHistBaselineWarning
            // 
            this.lbHistBaselineWarning.Enabled = false;
            this.lbHistBaselineWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbHistBaselineWarning.ForeColor = System.Drawing.Color.Red;
            this.lbHistBaselineWarning.Location = new System.Drawing.Point(31, 199);
            this.lbHistBaselineWarning.Name = "lbHistBaselineWarning";
            this.lbHistBaselineWarning.Size = new System.Drawing.Size(281, 16);
            this.lbHistBaselineWarning.TabIndex = 68;
            this.lbHistBaselineWarning.Text = "(using this option will disable real-time data)";
            // 
            // dtpHistoryBaseLine
            // 
            this.dtpHistoryBaseLine.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpHistoryBaseLine.Enabled = false;
            this.dtpHistoryBaseLine.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpHistoryBaseLine.Location = new System.Drawing.Point(144, 153);
            this.dtpHistoryBaseLine.Name = "dtpHistoryBaseLine";
            this.dtpHistoryBaseLine.Size = new System.Drawing.Size(126, 20);
            this.dtpHistoryBaseLine.TabIndex = 67;
            // 
            // cbHistoryBaseline
            // 
            this.cbHistoryBaseline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbHistoryBaseline.Location = new System.Drawing.Point(22, 154);
            this.cbHistoryBaseline.Name = "cbHistoryBaseline";
            this.cbHistoryBaseline.Size = new System.Drawing.Size(119, 20);
            this.cbHistoryBaseline.TabIndex = 66;
            this.cbHistoryBaseline.Text = "History base line:";
            this.cbHistoryBaseline.CheckedChanged += new System.EventHandler(this.cbHistoryBaseline_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cbInheritedSessions);
            this.groupBox6.Controls.Add(this._lvSessions);
            this.groupBox6.Controls.Add(this._btEditSession);
            this.groupBox6.Controls.Add(this._btDeleteSession);
            this.groupBox6.Controls.Add(this._btNewSession);
            this.groupBox6.Location = new System.Drawing.Point(5, 243);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(356, 127);
            this.groupBox6.TabIndex = 65;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Sessions";
            // 
            // cbInheritedSessions
            // 
            this.cbInheritedSessions.Checked = true;
            this.cbInheritedSessions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbInheritedSessions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbInheritedSessions.Location = new System.Drawing.Point(6, 18);
            this.cbInheritedSessions.Name = "cbInheritedSessions";
            this.cbInheritedSessions.Size = new System.Drawing.Size(154, 16);
            this.cbInheritedSessions.TabIndex = 63;
            this.cbInheritedSessions.Text = "Inherited from Ticker";
            this.cbInheritedSessions.CheckedChanged += new System.EventHandler(this.cbInheritedSessions_CheckedChanged);
            // 
            // _lvSessions
            // 
            this._lvSessions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lvSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this._lvSessions.Enabled = false;
            this._lvSessions.FullRowSelect = true;
            this._lvSessions.GridLines = true;
            this._lvSessions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._lvSessions.Location = new System.Drawing.Point(6, 40);
            this._lvSessions.Name = "_lvSessions";
            this._lvSessions.Size = new System.Drawing.Size(263, 80);
            this._lvSessions.TabIndex = 24;
            this._lvSessions.UseCompatibleStateImageBehavior = false;
            this._lvSessions.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Start Time";
            this.columnHeader3.Width = 131;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "End Time";
            this.columnHeader4.Width = 132;
            // 
            // _btEditSession
            // 
            this._btEditSession.Enabled = false;
            this._btEditSession.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btEditSession.Location = new System.Drawing.Point(275, 68);
            this._btEditSession.Name = "_btEditSession";
            this._btEditSession.Size = new System.Drawing.Size(72, 23);
            this._btEditSession.TabIndex = 23;
            this._btEditSession.Text = "Edit";
            this._btEditSession.Click += new System.EventHandler(this._btEditSession_Click);
            // 
            // _btDeleteSession
            // 
            this._btDeleteSession.Enabled = false;
            this._btDeleteSession.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btDeleteSession.Location = new System.Drawing.Point(275, 96);
            this._btDeleteSession.Name = "_btDeleteSession";
            this._btDeleteSession.Size = new System.Drawing.Size(72, 23);
            this._btDeleteSession.TabIndex = 22;
            this._btDeleteSession.Text = "Delete";
            this._btDeleteSession.Click += new System.EventHandler(this._btDeleteSession_Click);
            // 
            // _btNewSession
            // 
            this._btNewSession.Enabled = false;
            this._btNewSession.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btNewSession.Location = new System.Drawing.Point(275, 40);
            this._btNewSession.Name = "_btNewSession";
            this._btNewSession.Size = new System.Drawing.Size(72, 23);
            this._btNewSession.TabIndex = 21;
            this._btNewSession.Text = "New";
            this._btNewSession.Click += new System.EventHandler(this._btNewSession_Click);
            // 
            // _tbFilterData
            // 
            this._tbFilterData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._tbFilterData.Location = new System.Drawing.Point(288, 123);
            this._tbFilterData.Name = "_tbFilterData";
            this._tbFilterData.Size = new System.Drawing.Size(48, 20);
            this._tbFilterData.TabIndex = 64;
            this._tbFilterData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbFilterData_KeyPress);
            // 
            // _cbFilterData
            // 
            this._cbFilterData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbFilterData.Location = new System.Drawing.Point(187, 126);
            this._cbFilterData.Name = "_cbFilterData";
            this._cbFilterData.Size = new System.Drawing.Size(96, 20);
            this._cbFilterData.TabIndex = 62;
            this._cbFilterData.Text = "Filter data (%)";
            this._cbFilterData.CheckedChanged += new System.EventHandler(this._cbFilterData_CheckedChanged);
            // 
            // _cbFutureBars
            // 
            this._cbFutureBars.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbFutureBars.Location = new System.Drawing.Point(12, 219);
            this._cbFutureBars.Name = "_cbFutureBars";
            this._cbFutureBars.Size = new System.Drawing.Size(212, 21);
            this._cbFutureBars.TabIndex = 60;
            this._cbFutureBars.Text = "Show forecasting bars ( up to 1000 )";
            this._cbFutureBars.CheckedChanged += new System.EventHandler(this._cbFutureBars_CheckedChanged);
            // 
            // _nudFutureBars
            // 
            this._nudFutureBars.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._nudFutureBars.Location = new System.Drawing.Point(226, 219);
            this._nudFutureBars.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._nudFutureBars.Name = "_nudFutureBars";
            this._nudFutureBars.Size = new System.Drawing.Size(48, 20);
            this._nudFutureBars.TabIndex = 59;
            this._nudFutureBars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._rbT500);
            this.groupBox2.Controls.Add(this._rbT100);
            this.groupBox2.Controls.Add(this._rbT10);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this._nudRepeat);
            this.groupBox2.Controls.Add(this._fcbDCOther);
            this.groupBox2.Controls.Add(this._rbOther);
            this.groupBox2.Controls.Add(this._rbMN6);
            this.groupBox2.Controls.Add(this._rbW1);
            this.groupBox2.Controls.Add(this._rbM30);
            this.groupBox2.Controls.Add(this._rbMN3);
            this.groupBox2.Controls.Add(this._rbH1);
            this.groupBox2.Controls.Add(this._rbM15);
            this.groupBox2.Controls.Add(this._rbD10);
            this.groupBox2.Controls.Add(this._rbD5);
            this.groupBox2.Controls.Add(this._rbMN1);
            this.groupBox2.Controls.Add(this._rbM1);
            this.groupBox2.Controls.Add(this._rbY1);
            this.groupBox2.Controls.Add(this._rbH4);
            this.groupBox2.Controls.Add(this._rbD1);
            this.groupBox2.Controls.Add(this._rbM5);
            this.groupBox2.Location = new System.Drawing.Point(4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(356, 112);
            this.groupBox2.TabIndex = 52;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data Cycle";
            // 
            // _rbT500
            // 
            this._rbT500.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbT500.Location = new System.Drawing.Point(127, 17);
            this._rbT500.Name = "_rbT500";
            this._rbT500.Size = new System.Drawing.Size(48, 16);
            this._rbT500.TabIndex = 61;
            this._rbT500.Text = "T500";
            this._rbT500.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbT100
            // 
            this._rbT100.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbT100.Location = new System.Drawing.Point(71, 17);
            this._rbT100.Name = "_rbT100";
            this._rbT100.Size = new System.Drawing.Size(48, 16);
            this._rbT100.TabIndex = 60;
            this._rbT100.Text = "T100";
            this._rbT100.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbT10
            // 
            this._rbT10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbT10.Location = new System.Drawing.Point(15, 17);
            this._rbT10.Name = "_rbT10";
            this._rbT10.Size = new System.Drawing.Size(48, 16);
            this._rbT10.TabIndex = 59;
            this._rbT10.Text = "T10";
            this._rbT10.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(86, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 58;
            this.label3.Text = "Cycle";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(234, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 16);
            this.label1.TabIndex = 57;
            this.label1.Text = "Repeat";
            // 
            // _nudRepeat
            // 
            this._nudRepeat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._nudRepeat.Enabled = false;
            this._nudRepeat.Location = new System.Drawing.Point(285, 84);
            this._nudRepeat.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._nudRepeat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._nudRepeat.Name = "_nudRepeat";
            this._nudRepeat.Size = new System.Drawing.Size(52, 20);
            this._nudRepeat.TabIndex = 56;
            this._nudRepeat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._nudRepeat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _fcbDCOther
            // 
            this._fcbDCOther.DefaultText = "MINUTE";
            this._fcbDCOther.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fcbDCOther.Enabled = false;
            this._fcbDCOther.ForeColor = System.Drawing.SystemColors.ControlText;
            this._fcbDCOther.Items.AddRange(new object[] {
            "TICK",
            "MINUTE",
            "HOUR",
            "DAY",
            "WEEK",
            "MONTH",
            "YEAR"});
            this._fcbDCOther.Location = new System.Drawing.Point(131, 84);
            this._fcbDCOther.Name = "_fcbDCOther";
            this._fcbDCOther.Size = new System.Drawing.Size(94, 21);
            this._fcbDCOther.TabIndex = 55;
            this._fcbDCOther.SelectedValueChanged += new System.EventHandler(this._fcbDCOther_SelectedValueChanged);
            // 
            // _rbOther
            // 
            this._rbOther.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbOther.Location = new System.Drawing.Point(21, 84);
            this._rbOther.Name = "_rbOther";
            this._rbOther.Size = new System.Drawing.Size(59, 16);
            this._rbOther.TabIndex = 54;
            this._rbOther.Text = "Other:";
            this._rbOther.CheckedChanged += new System.EventHandler(this._rbOther_CheckedChanged);
            // 
            // _rbMN6
            // 
            this._rbMN6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbMN6.Location = new System.Drawing.Point(183, 57);
            this._rbMN6.Name = "_rbMN6";
            this._rbMN6.Size = new System.Drawing.Size(50, 16);
            this._rbMN6.TabIndex = 53;
            this._rbMN6.Text = "MN6";
            this._rbMN6.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbW1
            // 
            this._rbW1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbW1.Location = new System.Drawing.Point(15, 57);
            this._rbW1.Name = "_rbW1";
            this._rbW1.Size = new System.Drawing.Size(48, 16);
            this._rbW1.TabIndex = 52;
            this._rbW1.Text = "W1";
            this._rbW1.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbM30
            // 
            this._rbM30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbM30.Location = new System.Drawing.Point(15, 37);
            this._rbM30.Name = "_rbM30";
            this._rbM30.Size = new System.Drawing.Size(48, 16);
            this._rbM30.TabIndex = 41;
            this._rbM30.Text = "M30";
            this._rbM30.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbMN3
            // 
            this._rbMN3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbMN3.Location = new System.Drawing.Point(127, 57);
            this._rbMN3.Name = "_rbMN3";
            this._rbMN3.Size = new System.Drawing.Size(50, 16);
            this._rbMN3.TabIndex = 47;
            this._rbMN3.Text = "MN3";
            this._rbMN3.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbH1
            // 
            this._rbH1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbH1.Location = new System.Drawing.Point(71, 37);
            this._rbH1.Name = "_rbH1";
            this._rbH1.Size = new System.Drawing.Size(45, 16);
            this._rbH1.TabIndex = 46;
            this._rbH1.Text = "H1";
            this._rbH1.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbM15
            // 
            this._rbM15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbM15.Location = new System.Drawing.Point(295, 17);
            this._rbM15.Name = "_rbM15";
            this._rbM15.Size = new System.Drawing.Size(48, 16);
            this._rbM15.TabIndex = 50;
            this._rbM15.Text = "M15";
            this._rbM15.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbD10
            // 
            this._rbD10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbD10.Location = new System.Drawing.Point(295, 37);
            this._rbD10.Name = "_rbD10";
            this._rbD10.Size = new System.Drawing.Size(48, 16);
            this._rbD10.TabIndex = 51;
            this._rbD10.Text = "D10";
            this._rbD10.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbD5
            // 
            this._rbD5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbD5.Location = new System.Drawing.Point(239, 37);
            this._rbD5.Name = "_rbD5";
            this._rbD5.Size = new System.Drawing.Size(48, 16);
            this._rbD5.TabIndex = 43;
            this._rbD5.Text = "D5";
            this._rbD5.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbMN1
            // 
            this._rbMN1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbMN1.Location = new System.Drawing.Point(71, 57);
            this._rbMN1.Name = "_rbMN1";
            this._rbMN1.Size = new System.Drawing.Size(50, 16);
            this._rbMN1.TabIndex = 44;
            this._rbMN1.Text = "MN1";
            this._rbMN1.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbM1
            // 
            this._rbM1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbM1.Location = new System.Drawing.Point(183, 17);
            this._rbM1.Name = "_rbM1";
            this._rbM1.Size = new System.Drawing.Size(48, 16);
            this._rbM1.TabIndex = 39;
            this._rbM1.Text = "M1";
            this._rbM1.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbY1
            // 
            this._rbY1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbY1.Location = new System.Drawing.Point(239, 57);
            this._rbY1.Name = "_rbY1";
            this._rbY1.Size = new System.Drawing.Size(48, 16);
            this._rbY1.TabIndex = 49;
            this._rbY1.Text = "Y1";
            this._rbY1.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbH4
            // 
            this._rbH4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbH4.Location = new System.Drawing.Point(127, 37);
            this._rbH4.Name = "_rbH4";
            this._rbH4.Size = new System.Drawing.Size(48, 16);
            this._rbH4.TabIndex = 48;
            this._rbH4.Text = "H4";
            this._rbH4.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbD1
            // 
            this._rbD1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbD1.Location = new System.Drawing.Point(183, 37);
            this._rbD1.Name = "_rbD1";
            this._rbD1.Size = new System.Drawing.Size(48, 16);
            this._rbD1.TabIndex = 42;
            this._rbD1.Text = "D1";
            this._rbD1.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // _rbM5
            // 
            this._rbM5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._rbM5.Location = new System.Drawing.Point(239, 17);
            this._rbM5.Name = "_rbM5";
            this._rbM5.Size = new System.Drawing.Size(48, 16);
            this._rbM5.TabIndex = 40;
            this._rbM5.Text = "M5";
            this._rbM5.CheckedChanged += new System.EventHandler(this._rbDC_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 126);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 16);
            this.label7.TabIndex = 58;
            this.label7.Text = "Bars Loaded:";
            // 
            // _nudBarsCount
            // 
            this._nudBarsCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._nudBarsCount.Location = new System.Drawing.Point(105, 123);
            this._nudBarsCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this._nudBarsCount.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._nudBarsCount.Name = "_nudBarsCount";
            this._nudBarsCount.Size = new System.Drawing.Size(48, 20);
            this._nudBarsCount.TabIndex = 54;
            this._nudBarsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._nudBarsCount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox5);
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage4.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage4.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage4.Location = new System.Drawing.Point(1, 20);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage4.Selected = false;
            this.tabPage4.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage4.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage4.Size = new System.Drawing.Size(364, 397);
            this.tabPage4.TabIndex = 7;
            this.tabPage4.Title = "Grid Properties";
            this.tabPage4.ToolTip = "Grid Properties";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._btSessionsReset);
            this.groupBox5.Controls.Add(this._lbSessionLineColor);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this._nudSessionLineWidth);
            this.groupBox5.Controls.Add(this._cbSessionLineStyle);
            this.groupBox5.Controls.Add(this._cbShowSessions);
            this.groupBox5.Location = new System.Drawing.Point(7, 137);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(350, 127);
            this.groupBox5.TabIndex = 45;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Sessions";
            // 
            // _btSessionsReset
            // 
            this._btSessionsReset.AlwaysDrawBorder = true;
            this._btSessionsReset.Location = new System.Drawing.Point(259, 95);
            this._btSessionsReset.Name = "_btSessionsReset";
            this._btSessionsReset.Size = new System.Drawing.Size(74, 23);
            this._btSessionsReset.TabIndex = 53;
            this._btSessionsReset.Text = "Reset";
            this._btSessionsReset.Click += new System.EventHandler(this._btSessionsReset_Click);
            // 
            // _lbSessionLineColor
            // 
            this._lbSessionLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lbSessionLineColor.Location = new System.Drawing.Point(94, 99);
            this._lbSessionLineColor.Name = "_lbSessionLineColor";
            this._lbSessionLineColor.Size = new System.Drawing.Size(16, 16);
            this._lbSessionLineColor.TabIndex = 52;
            this._lbSessionLineColor.Click += new System.EventHandler(this._lbSessionLineColor_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(30, 100);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(36, 13);
            this.label17.TabIndex = 51;
            this.label17.Text = "Color:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(31, 74);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 13);
            this.label12.TabIndex = 47;
            this.label12.Text = "Width:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(31, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 46;
            this.label10.Text = "Line Style:";
            // 
            // _nudSessionLineWidth
            // 
            this._nudSessionLineWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._nudSessionLineWidth.Location = new System.Drawing.Point(94, 69);
            this._nudSessionLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._nudSessionLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._nudSessionLineWidth.Name = "_nudSessionLineWidth";
            this._nudSessionLineWidth.Size = new System.Drawing.Size(48, 20);
            this._nudSessionLineWidth.TabIndex = 45;
            this._nudSessionLineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _cbSessionLineStyle
            // 
            this._cbSessionLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSessionLineStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbSessionLineStyle.FormattingEnabled = true;
            this._cbSessionLineStyle.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "Dot",
            "Dash Dot",
            "Dash Dot Dot"});
            this._cbSessionLineStyle.Location = new System.Drawing.Point(94, 40);
            this._cbSessionLineStyle.Name = "_cbSessionLineStyle";
            this._cbSessionLineStyle.Size = new System.Drawing.Size(118, 21);
            this._cbSessionLineStyle.TabIndex = 44;
            // 
            // _cbShowSessions
            // 
            this._cbShowSessions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbShowSessions.Location = new System.Drawing.Point(14, 17);
            this._cbShowSessions.Name = "_cbShowSessions";
            this._cbShowSessions.Size = new System.Drawing.Size(152, 20);
            this._cbShowSessions.TabIndex = 43;
            this._cbShowSessions.Text = "Show Sessions";
            this._cbShowSessions.CheckedChanged += new System.EventHandler(this._cbShowSessions_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this._btGridReset);
            this.groupBox4.Controls.Add(this._lbGridLineColor);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this._nudGridLineWidth);
            this.groupBox4.Controls.Add(this._cbGridLineStyle);
            this.groupBox4.Controls.Add(this._cbShowGrid);
            this.groupBox4.Location = new System.Drawing.Point(7, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(350, 128);
            this.groupBox4.TabIndex = 44;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Grid";
            // 
            // _btGridReset
            // 
            this._btGridReset.AlwaysDrawBorder = true;
            this._btGridReset.Location = new System.Drawing.Point(259, 95);
            this._btGridReset.Name = "_btGridReset";
            this._btGridReset.Size = new System.Drawing.Size(74, 23);
            this._btGridReset.TabIndex = 51;
            this._btGridReset.Text = "Reset";
            this._btGridReset.Click += new System.EventHandler(this._btGridReset_Click);
            // 
            // _lbGridLineColor
            // 
            this._lbGridLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lbGridLineColor.Location = new System.Drawing.Point(94, 99);
            this._lbGridLineColor.Name = "_lbGridLineColor";
            this._lbGridLineColor.Size = new System.Drawing.Size(16, 16);
            this._lbGridLineColor.TabIndex = 50;
            this._lbGridLineColor.Click += new System.EventHandler(this._lbGridLineColor_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(31, 100);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 49;
            this.label14.Text = "Color:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(31, 71);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 13);
            this.label13.TabIndex = 48;
            this.label13.Text = "Width:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(31, 41);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 13);
            this.label11.TabIndex = 47;
            this.label11.Text = "Line Style:";
            // 
            // _nudGridLineWidth
            // 
            this._nudGridLineWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._nudGridLineWidth.Location = new System.Drawing.Point(94, 67);
            this._nudGridLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._nudGridLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._nudGridLineWidth.Name = "_nudGridLineWidth";
            this._nudGridLineWidth.Size = new System.Drawing.Size(48, 20);
            this._nudGridLineWidth.TabIndex = 44;
            this._nudGridLineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _cbGridLineStyle
            // 
            this._cbGridLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbGridLineStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbGridLineStyle.FormattingEnabled = true;
            this._cbGridLineStyle.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "Dot",
            "Dash Dot",
            "Dash Dot Dot"});
            this._cbGridLineStyle.Location = new System.Drawing.Point(94, 39);
            this._cbGridLineStyle.Name = "_cbGridLineStyle";
            this._cbGridLineStyle.Size = new System.Drawing.Size(118, 21);
            this._cbGridLineStyle.TabIndex = 43;
            // 
            // _cbShowGrid
            // 
            this._cbShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbShowGrid.Location = new System.Drawing.Point(14, 16);
            this._cbShowGrid.Name = "_cbShowGrid";
            this._cbShowGrid.Size = new System.Drawing.Size(152, 20);
            this._cbShowGrid.TabIndex = 42;
            this._cbShowGrid.Text = "Show Grid";
            this._cbShowGrid.CheckedChanged += new System.EventHandler(this._cbShowGrid_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel3);
            this.tabPage3.Controls.Add(this._cbInherited);
            this.tabPage3.Controls.Add(this._btApply);
            this.tabPage3.Controls.Add(this._cbColor);
            this.tabPage3.Controls.Add(this._lbColor);
            this.tabPage3.Controls.Add(this._cbDashStyle);
            this.tabPage3.Controls.Add(this._nudLineWidth);
            this.tabPage3.Controls.Add(this._lbDColorTxt);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this._lvObjects);
            this.tabPage3.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage3.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage3.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage3.Location = new System.Drawing.Point(1, 20);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage3.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage3.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage3.Size = new System.Drawing.Size(364, 397);
            this.tabPage3.TabIndex = 6;
            this.tabPage3.Title = "Studies Settings ";
            this.tabPage3.ToolTip = "Studies";
            // 
            // _cbInherited
            // 
            this._cbInherited.Enabled = false;
            this._cbInherited.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbInherited.Location = new System.Drawing.Point(173, 212);
            this._cbInherited.Name = "_cbInherited";
            this._cbInherited.Size = new System.Drawing.Size(104, 16);
            this._cbInherited.TabIndex = 39;
            this._cbInherited.Text = "Inherited";
            this._cbInherited.CheckedChanged += new System.EventHandler(this._cbInherited_CheckedChanged);
            // 
            // _btApply
            // 
            this._btApply.AlwaysDrawBorder = true;
            this._btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btApply.Enabled = false;
            this._btApply.Location = new System.Drawing.Point(282, 362);
            this._btApply.Name = "_btApply";
            this._btApply.Size = new System.Drawing.Size(72, 25);
            this._btApply.TabIndex = 38;
            this._btApply.Text = "Apply";
            this._btApply.Click += new System.EventHandler(this._btApply_Click);
            // 
            // _cbColor
            // 
            this._cbColor.Enabled = false;
            this._cbColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbColor.Location = new System.Drawing.Point(121, 282);
            this._cbColor.Name = "_cbColor";
            this._cbColor.Size = new System.Drawing.Size(104, 18);
            this._cbColor.TabIndex = 18;
            this._cbColor.Text = "Color Autoselect";
            this._cbColor.CheckedChanged += new System.EventHandler(this._cbColor_CheckedChanged);
            // 
            // _lbColor
            // 
            this._lbColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lbColor.Enabled = false;
            this._lbColor.Location = new System.Drawing.Point(97, 282);
            this._lbColor.Name = "_lbColor";
            this._lbColor.Size = new System.Drawing.Size(16, 16);
            this._lbColor.TabIndex = 17;
            this._lbColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._lbColor.Click += new System.EventHandler(this._lbColor_Click);
            // 
            // _cbDashStyle
            // 
            this._cbDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbDashStyle.Enabled = false;
            this._cbDashStyle.Items.AddRange(new object[] {
            "Custom",
            "Dash",
            "DashDot",
            "DashDotDot",
            "Dot",
            "Solid"});
            this._cbDashStyle.Location = new System.Drawing.Point(97, 247);
            this._cbDashStyle.Name = "_cbDashStyle";
            this._cbDashStyle.Size = new System.Drawing.Size(128, 21);
            this._cbDashStyle.TabIndex = 16;
            this._cbDashStyle.SelectedIndexChanged += new System.EventHandler(this._cbDashStyle_SelectedIndexChanged);
            // 
            // _nudLineWidth
            // 
            this._nudLineWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._nudLineWidth.Enabled = false;
            this._nudLineWidth.Location = new System.Drawing.Point(99, 208);
            this._nudLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._nudLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this._nudLineWidth.Name = "_nudLineWidth";
            this._nudLineWidth.Size = new System.Drawing.Size(48, 20);
            this._nudLineWidth.TabIndex = 15;
            this._nudLineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._nudLineWidth.ValueChanged += new System.EventHandler(this._nudLineWidth_ValueChanged);
            this._nudLineWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this._nudLineWidth_KeyUp);
            // 
            // _lbDColorTxt
            // 
            this._lbDColorTxt.Location = new System.Drawing.Point(7, 284);
            this._lbDColorTxt.Name = "_lbDColorTxt";
            this._lbDColorTxt.Size = new System.Drawing.Size(84, 16);
            this._lbDColorTxt.TabIndex = 14;
            this._lbDColorTxt.Text = "Color:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 250);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 16);
            this.label8.TabIndex = 13;
            this.label8.Text = "Dash Style:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 212);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "Line Width:";
            // 
            // _lvObjects
            // 
            this._lvObjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lvObjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1});
            this._lvObjects.FullRowSelect = true;
            this._lvObjects.GridLines = true;
            this._lvObjects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._lvObjects.HideSelection = false;
            this._lvObjects.Location = new System.Drawing.Point(4, 4);
            this._lvObjects.Name = "_lvObjects";
            this._lvObjects.Size = new System.Drawing.Size(359, 198);
            this._lvObjects.TabIndex = 0;
            this._lvObjects.UseCompatibleStateImageBehavior = false;
            this._lvObjects.View = System.Windows.Forms.View.Details;
            this._lvObjects.SelectedIndexChanged += new System.EventHandler(this._lvObjects_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Object Name";
            this.columnHeader2.Width = 129;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Area";
            this.columnHeader1.Width = 70;
            // 
            // _btCancel
            // 
            this._btCancel.AlwaysDrawBorder = true;
            this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btCancel.Location = new System.Drawing.Point(298, 428);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(72, 25);
            this._btCancel.TabIndex = 38;
            this._btCancel.Text = "Cancel";
            this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
            // 
            // _btOK
            // 
            this._btOK.AlwaysDrawBorder = true;
            this._btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btOK.Location = new System.Drawing.Point(222, 428);
            this._btOK.Name = "_btOK";
            this._btOK.Size = new System.Drawing.Size(72, 25);
            this._btOK.TabIndex = 37;
            this._btOK.Text = "&OK";
            this._btOK.Click += new System.EventHandler(this._btOK_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(364, 397);
            this.panel3.TabIndex = 40;
            // 
            // FrmChartSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(372, 455);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this._btCancel);
            this.Controls.Add(this._btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChartSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Properties";
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.nudEmRate.EndInit();
            this.gEmulation2.ResumeLayout(false);
            this.gEmulation2.PerformLayout();
            this.gEmulation1.ResumeLayout(false);
            this.gEmulation1.PerformLayout();
            this.tbEmulatorProgress.EndInit();
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbFrameSettings.ResumeLayout(false);
            this.gbFrameSettings.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.nudBestIncrementSize.EndInit();
            this.nudMMOtherValue.EndInit();
            this.gbOtherSettings.ResumeLayout(false);
            this.gbOtherSettings.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this._nudFutureBars.EndInit();
            this.groupBox2.ResumeLayout(false);
            this._nudRepeat.EndInit();
            this._nudBarsCount.EndInit();
            this.tabPage4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this._nudSessionLineWidth.EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this._nudGridLineWidth.EndInit();
            this.tabPage3.ResumeLayout(false);
            this._nudLineWidth.EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Private helper methods
		/// <summary>
		/// Get datacycle from fields
		/// </summary>
		private DataCycle GetDC()
		{
			// The radios are tested in a fixed order, and the first checked one wins.
			if(_rbT10.Checked)
				return new DataCycle(DataCycleBase.TICK, 10);
				else if(_rbT100.Checked)
					return new DataCycle(DataCycleBase.TICK, 100);
                else if (_rbT500.Checked)
                    return new DataCycle(DataCycleBase.TICK, 500);
                else if(_rbM1.Checked)
					return new DataCycle(DataCycleBase.MINUTE, 1);
					else if(_rbM5.Checked)
						return new DataCycle(DataCycleBase.MINUTE, 5);
						else if(_rbM15.Checked)
							return new DataCycle(DataCycleBase.MINUTE, 15);
							else if(_rbM30.Checked)
								return new DataCycle(DataCycleBase.MINUTE, 30);
								else if(_rbH1.Checked)
									return new DataCycle(DataCycleBase.HOUR, 1);
									else if(_rbH4.Checked)
										return new DataCycle(DataCycleBase.HOUR, 4);
										else if(_rbD1.Checked)
											return new DataCycle(DataCycleBase.DAY, 1);
											else if(_rbD5.Checked)
												return new DataCycle(DataCycleBase.DAY, 5);
												else if(_rbD10.Checked)
													return new DataCycle(DataCycleBase.DAY, 10);
													else if(_rbW1.Checked)
														return new DataCycle(DataCycleBase.WEEK, 1);
														else if(_rbMN1.Checked)
															return new DataCycle(DataCycleBase.MONTH, 1);
															else if(_rbMN3.Checked)
																return new DataCycle(DataCycleBase.MONTH, 3);
																else if(_rbMN6.Checked)
																	return new DataCycle(DataCycleBase.MONTH, 6);
																	else if(_rbY1.Checked)
																		return new DataCycle(DataCycleBase.YEAR, 1);
																		else if(_rbOther.Checked)
																		{
																			// The text must equal one of the item strings
																			// exactly.
																			switch(_fcbDCOther.Text)
																			{
																				// Each case pairs the chosen name with the repeat
																				// box, truncated to int. The box holds 1..10000 with
																				// no decimals, so HOUR with 2 gives DataCycle(HOUR,
																				// 2).
																				case "TICK" : 
																					return new DataCycle(DataCycleBase.TICK, (int) _nudRepeat.Value);
																				case "MINUTE" : 
																					return new DataCycle(DataCycleBase.MINUTE, (int) _nudRepeat.Value);
																				case "HOUR" : 
																					return new DataCycle(DataCycleBase.HOUR, (int) _nudRepeat.Value);
																				case "DAY" : 
																					return new DataCycle(DataCycleBase.DAY, (int) _nudRepeat.Value);
																				case "WEEK" : 
																					return new DataCycle(DataCycleBase.WEEK, (int) _nudRepeat.Value);
																				case "MONTH" : 
																					return new DataCycle(DataCycleBase.MONTH, (int) _nudRepeat.Value);
																				case "YEAR" : 
																					return new DataCycle(DataCycleBase.YEAR, (int) _nudRepeat.Value);
																			}
																		}

			// Nothing checked, or Other with unmatched text, yields one minute.
			return new DataCycle(DataCycleBase.MINUTE, 1);
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Applies emulation settings to the data manager, then parses the filter text. A bad value
		/// shows a warning and returns with the dialog still open; otherwise the method fills _wcfg
		/// from the remaining controls and closes with OK.
		/// </summary>
		private void _btOK_Click(object sender, EventArgs e)
		{
            // Emulation changes go straight to the data manager, not to _wcfg.
            if (_cf != null && _cf.DFM.Emulation)
            {
                // Apply still enabled means the base point was edited but not applied.
                // ApplyBasePoint(false) skips its own confirmation because the user answers here.
                if (btEmApply.Enabled)
                {
                    // Yes applies the edited basis without a second prompt. No leaves the
                    // manager's basis unchanged.
                    if (MessageBox.Show(this, "You have been changed 'Emulation Base Point'. Whould you like to apply these changes?", "Emulation Base Point", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ApplyBasePoint(false);
                    }
                }
                
                BrareNex.DataFeed.EMFeedDataManager dm = (BrareNex.DataFeed.EMFeedDataManager)_cf.DFM;

                // The copy edited by the trackbar, or rebuilt by ApplyBasePoint, replaces the
                // manager's parameters.
                dm.RTEP = rteParams;

                // This is the inverse of the constructor. For 2.5, EmBars is (int)2.5 = 2 and
                // EmFrac is (int)25 % 10 = 5. nudEmRate has one decimal place, so nothing finer
                // exists to lose.
                dm.EmBars = (int)nudEmRate.Value;
                // Another example: 12.3 gives EmBars 12, and (int)123 % 10 gives EmFrac 3.
                dm.EmFrac = (int)(nudEmRate.Value * 10) % 10;
            }

            // Comma and point both count as the decimal separator, so "12,5" becomes the parts
            // "12" and "5".
            string[] ss = this._tbFilterData.Text.Replace(",", ".").Split('.');
			// More than one separator, as in "1.2.3", is rejected.
			if(ss.Length > 2)
			{	// Invalid value
				// Both validation failures show the same warning and put focus back in the field.
				MessageBox.Show(this, "Incorrect value in the field 'Filter Data'!", "Filter Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this._tbFilterData.Focus();
				// Returning without setting DialogResult keeps the dialog open for correction.
				return;
			}
			try
			{
				switch (ss.Length)
				{
					case 0:
						this._wcfg.FilterData = 0;
						break;

					case 1:
						// An empty field splits into one empty part, which int.Parse rejects, so
						// it ends in the warning below.
						this._wcfg.FilterData = int.Parse(ss[0]);
						// A part too large for int, such as "99999999999", also ends in the
						// warning through the catch below.
						break;

					case 2:
						// Fraction digits are scaled by their count: "3.25" gives 3 + 25 / 100 =
						// 3.25, and "3.05" gives 3 + 5 / 100 = 3.05.
						this._wcfg.FilterData = int.Parse(ss[0]) + int.Parse(ss[1]) / Math.Pow(10, ss[1].Length);
						// For example, "12,5" gives 12 + 5 / 10 = 12.5. A missing part on either
						// side, as in ".5" or "3.", leaves an empty string that int.Parse rejects.
						break;
				}
			}
			catch
			{	// Can't convert filter data string to value
				MessageBox.Show(this, "Incorrect value in the field 'Filter Data'!", "Filter Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this._tbFilterData.Focus();
				return;
			}

			// GetDC turns the checked preset, or Other with its combo and repeat, into a base and
			// a repeat. For example, M15 checked gives MINUTE and 15.
			DataCycle dc = GetDC();
			this._wcfg.DataCycleBase = dc.CycleBase;
			this._wcfg.CBRepeat = dc.Repeat;

			// The box keeps the count within 10..100000, and it has no decimals, so the cast is
			// exact.
			this._wcfg.Bars = (int)this._nudBarsCount.Value;
			// Future bars and the filter flag are copied only here. While the dialog is open,
			// their check boxes only toggle enabled state.
			this._wcfg.FutureBars = (int) this._nudFutureBars.Value;
			this._wcfg.ShowFutureBars = this._cbFutureBars.Checked;
			this._wcfg.ApplyFilterData = this._cbFilterData.Checked;
			// history base line
			this._wcfg.HistoryBaseline = this.cbHistoryBaseline.Checked;
			// The date is stored even when the baseline option is off.
			this._wcfg.HistoryBaselineDT = this.dtpHistoryBaseLine.Value;

			// ShowGrid was already written live by the check box handler and is set again here
			// from the same box.
			this._wcfg.ShowGrid = this._cbShowGrid.Checked;
			// A new Pen is built on each OK, with its width taken from the 1..10 box.
			this._wcfg.GridPen = new System.Drawing.Pen(this._lbGridLineColor.BackColor, (float)this._nudGridLineWidth.Value);
			// Relies on the list order matching DashStyle values 0..4.
			this._wcfg.GridPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this._cbGridLineStyle.SelectedIndex;

			this._wcfg.ShowSessions = this._cbShowSessions.Checked;
			// The sessions pen is built the same way as the grid pen: swatch colour, width from
			// its 1..10 box and style from the list index. For example, index 1 gives
			// DashStyle.Dash.
			this._wcfg.SessionsPen = new System.Drawing.Pen(this._lbSessionLineColor.BackColor, (float)this._nudSessionLineWidth.Value);
			this._wcfg.SessionsPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this._cbSessionLineStyle.SelectedIndex;

            //Bond design. Pass the saved values to the configuration.
            this._wcfg.UseBonds = this.cbBonds.Checked;
            // No selection (-1) leaves BondMode as it was.
            switch (this.fcbBonds.SelectedIndex)
            {
                case 0:
                    this._wcfg.BondMode = EBondFormat.NONE;
                    break;
                case 1:
                    this._wcfg.BondMode = EBondFormat.THIRTY_SECONDS;
                    break;
                case 2:
                    this._wcfg.BondMode = EBondFormat.SIXTY_FOURTHS;
                    break;
            }


			// Session edits are written back only if something in the sessions box was touched.
			// The list then replaces CustomSessions in display order.
			if(_bSessionsChanged)
			{
				// Clearing the list is harmless because the item Tags still reference the Session
				// objects, including any edited in place.
				this._wcfg.CustomSessions.Clear();
				foreach(ListViewItem lvi in this._lvSessions.Items)
				{
					this._wcfg.CustomSessions.Add((Session)lvi.Tag);
				}
				// Unchecked Inherited means custom sessions are in use.
				this._wcfg.UseCustomSessions = !cbInheritedSessions.Checked;
				// Always true inside this branch; it flags the config's sessions as edited.
				this._wcfg.SessionsChanged = this._bSessionsChanged;

                // An emulating feed has its DataInitialized flag cleared whenever sessions change.
                if (this._cf != null && this._cf.DFM.Emulation)
                {
                    ((BrareNex.DataFeed.EMFeedDataManager)this._cf.DFM).DataInitialized = false;
                }
			}

            // Murrey Math values are collected only after the filter check has passed.
            GetMurreyMathConfig();

			// Callers check this before reading WCFG.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Cancel writes nothing further. _wcfg keeps any live check box and combo edits, and study
		/// edits already sit in StudyExtendedProperties, so callers tell the outcomes apart by
		/// DialogResult.
		/// </summary>
		private void _btCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
 			this.Close();
		}

		/// <summary>
		/// Each of these handlers copies one check box straight into _wcfg as it changes, including
		/// when Initialize sets it.
		/// </summary>
		private void _cbShowCrossCursor_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.ShowCrossCursor = this._cbShowCrossCursor.Checked;
		}

		private void _cbShowOverlayValues_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.ShowOverlayValues = this._cbShowOverlayValues.Checked;
		}

		private void _cbShowCursorLabel_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.ShowCursorLabel = this._cbShowCursorLabel.Checked;
		}

		private void _cbShowStatistics_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.ShowStatistic = this._cbShowStatistics.Checked;
		}

		private void _cbShowIndicatorValues_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.ShowIndicatorValues = this._cbShowIndicatorValues.Checked;
		}

		private void _fcbSkin_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The item text is stored as the skin name with no mapping.
			this._wcfg.Skin = this._fcbSkin.Text;
		}

		private void _fcbScale_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Matches on item text, and unmatched text gives ST_UNKNOWN. The stick and stock
			// handlers follow the same rule with their own fallbacks.
			switch (this._fcbScale.Text)
			{
				// For example, selecting "Log" stores ScaleType.ST_LOGARITHMIC.
				case "Normal" : {this._wcfg.Scale = ScaleType.ST_NORMAL; break;}
				case "Log" : {this._wcfg.Scale = ScaleType.ST_LOGARITHMIC; break;}
				case "SquareRoot" : {this._wcfg.Scale = ScaleType.ST_SQUARE_ROOT; break;}
				default : {this._wcfg.Scale = ScaleType.ST_UNKNOWN; break;}
			}
		}

		private void _fcbStickR_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this._fcbStickR.Text)
			{
				case "Column" : {this._wcfg.StickType = StickRenderType.SRT_COLUMN; break;}
				case "ThickColumn" : {this._wcfg.StickType = StickRenderType.SRT_THICK_COLUMN; break;}
				case "SingleLine" : {this._wcfg.StickType = StickRenderType.SRT_SINGLE_LINE; break;}
				case "ThickLine" : {this._wcfg.StickType = StickRenderType.SRT_THICK_LINE; break;}
				default : {this._wcfg.StickType = StickRenderType.SRT_USE_MIN_STICK_RENDER; break;}
			}
		}

		private void _fcbStockR_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this._fcbStockR.Text)
			{
				case "HLCBars" : {this._wcfg.StockType = StockRenderType.SRT_HLCBARS; break;}
				case "OHLCBars" : {this._wcfg.StockType = StockRenderType.SRT_OHLCBARS; break;}
				case "Line" : {this._wcfg.StockType = StockRenderType.SRT_LINE; break;}
				case "Candle" : {this._wcfg.StockType = StockRenderType.SRT_CANDLE; break;}
				default : {this._wcfg.StockType = StockRenderType.SRT_USE_MIN_STOCK_RENDER; break;}
			}
		}

		private void _cbMemoryCursor_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.MemoryCrossCursor = this._cbMemoryCursor.Checked;
		}

		private void _rbOther_CheckedChanged(object sender, EventArgs e)
		{
			// The cycle combo and the repeat box are editable only with Other.
			this._fcbDCOther.Enabled = this._rbOther.Checked;
			this._nudRepeat.Enabled = this._rbOther.Checked;
			// The history range depends on the cycle, which toggling Other can change.
			this.UpdateHistoryInterval();
		}

		private void _cbAdjustData_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.AdjustData = this._cbAdjustData.Checked;
		}
		
		private void _cbResetYAfterXChanged_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.ResetYAfterXChanged = this._cbResetYAfterXChanged.Checked;
		}

		private void _cbFutureBars_CheckedChanged(object sender, EventArgs e)
		{
			// Only the enabled state changes here. OK reads the box value and the check box either
			// way.
			this._nudFutureBars.Enabled = this._cbFutureBars.Checked;
		}

		private void _cbFilterData_CheckedChanged(object sender, EventArgs e)
		{
			// The text box is only greyed out, and OK still parses its text even when filtering is
			// off.
			this._tbFilterData.Enabled = this._cbFilterData.Checked;
		}

		/// <summary>
		/// Typed characters other than digits, '.' and ',' are discarded by marking the key as
		/// handled.
		/// </summary>
		private void _tbFilterData_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and the two separators the OK parser understands are let through.
			if(!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '.' || e.KeyChar == ','))
				e.Handled = true;
		}

		private void _cbFixedTime_CheckedChanged(object sender, EventArgs e)
		{
			this._wcfg.FixedTime = this._cbFixedTime.Checked;
		}

		/// <summary>
		/// Loads the chosen study row into the line width, dash style and colour controls and
		/// highlights the data on the chart. With no row selected, it clears and disables those
		/// controls instead.
		/// </summary>
		private void _lvObjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool bSelected = _lvObjects.SelectedItems != null && _lvObjects.SelectedItems.Count > 0;

			// Any earlier highlight is dropped first, whatever follows.
			if(_cf.ChartControl.Chart.SelectedArea != null)
				_cf.ChartControl.Chart.SelectedArea.SelectedData = null;

			if(!bSelected)
			{
				// The selection fields are cleared before the controls are reset. The handlers
				// fired by those resets then hit their null guards and write nothing.
				fdSelected = null;
				fdSelectedGenName = null;
				faSelected = null;

				// 0 lies within the box's range of -1..10, so this reset cannot throw.
				_nudLineWidth.Value = 0;
				_cbDashStyle.Text = "";
				_lbColor.BackColor = Color.Empty;
				_cbColor.Checked = false;

				_nudLineWidth.Enabled = false;
				_cbDashStyle.Enabled = false;
				_lbColor.Enabled = false;
				_cbColor.Enabled = false;

				_cf.ChartControl.Chart.SelectedArea = null;

				_cbInherited.Checked = false;
				_cbInherited.Enabled = false;
			}
			else
			{
				// The Tag holds a Pair of generic name, area and data.
				fdSelectedGenName = ((Pair)_lvObjects.SelectedItems[0].Tag).GenericName;
				faSelected = ((Pair)_lvObjects.SelectedItems[0].Tag).FA;
				fdSelected = ((Pair)_lvObjects.SelectedItems[0].Tag).FD;

				// Properties are keyed by the data's Name, or by its generic name when Name is
				// empty. Every handler below uses the same rule.
				string key = string.IsNullOrEmpty(fdSelected.Name) ? fdSelectedGenName : fdSelected.Name;
				// A missing entry is shown with default values but not stored.
				FormulaDataExtendedProperties fdep = fdSelected.ParentFormula.StudyExtendedProperties.ContainsKey(key) ?
					fdSelected.ParentFormula.StudyExtendedProperties[key] : new FormulaDataExtendedProperties();
				// fdSelected is already assigned, so a changed value here raises
				// _nudLineWidth_ValueChanged. That handler stores the width back and may create an
				// entry for this key.
				_nudLineWidth.Value = fdep.LineWidth;
				// When the value changes, this raises _cbInherited_CheckedChanged, which stores
				// InheritLineWidth and may set the width box to -1 or to the stored width.
				_cbInherited.Checked = fdep.InheritLineWidth;
				_nudLineWidth.Enabled = fdep.InheritLineWidth;
				// DashStyle names such as DashDot equal the item texts, so the matching item is
				// selected. When the selection changes, its handler stores the style and creates
				// an entry for the key if needed.
				_cbDashStyle.Text = fdep.LineStyle.ToString();
				_lbColor.BackColor = fdep.StudyColor;

				// This assignment sets the final state: the width box is editable only when the
				// width is not inherited.
				_nudLineWidth.Enabled = !fdep.InheritLineWidth;

				_cbDashStyle.Enabled = true;
				// An empty StudyColor means automatic colour, so the swatch is disabled and Color
				// Autoselect is checked.
				_lbColor.Enabled = !fdep.StudyColor.IsEmpty;
				_cbColor.Enabled = true;
				_cbColor.Checked = fdep.StudyColor.IsEmpty;
				_cbInherited.Enabled = true;

				// The chart's selection follows the chosen row so that the study is highlighted.
				_cf.ChartControl.Chart.SelectedArea = faSelected;
				faSelected.SelectedData = fdSelected;
			}
			_cf.ChartControl.NeedRedraw();
		}

		/// <summary>
		/// Switches the selected study between automatic and fixed colour.
		/// </summary>
		private void _cbColor_CheckedChanged(object sender, EventArgs e)
		{
			if(Object.Equals(fdSelected, null))
				return;

			// The swatch can be clicked only while Autoselect is off.
			_lbColor.Enabled = !_cbColor.Checked;
			// Autoselect clears the stored colour to Empty, which is what marks it automatic. No
			// entry is created when none exists.
			if(_cbColor.Checked)
			{
				_lbColor.BackColor = Color.Empty;
				string key = string.IsNullOrEmpty(fdSelected.Name) ? fdSelectedGenName : fdSelected.Name;
				if(fdSelected.ParentFormula.StudyExtendedProperties.ContainsKey(key))
				{
					fdSelected.ParentFormula.StudyExtendedProperties[key].StudyColor = Color.Empty;
				}
			}
			// Apply is enabled on both check and uncheck, though unchecking stores no colour until
			// the swatch is used.
			this._btApply.Enabled = true;
		}

		/// <summary>
		/// Writes nothing itself. The study handlers have already stored their values, so Apply
		/// only redraws the chart and disables itself.
		/// </summary>
		private void _btApply_Click(object sender, EventArgs e)
		{
			// Taking focus makes a NumericUpDown that is still being typed into commit its text
			// before the redraw.
			this._btApply.Focus();
			_cf.ChartControl.NeedRedraw();
			this._btApply.Enabled = false;
		}

		private void _lbColor_Click(object sender, EventArgs e)
		{
			if(Object.Equals(fdSelected, null))
				return;

			// The dialog opens on the swatch's current colour.
			_cDialog.Color = _lbColor.BackColor;
			if(_cDialog.ShowDialog(this) == DialogResult.OK)
			{
				_lbColor.BackColor = _cDialog.Color;
				string key = string.IsNullOrEmpty(fdSelected.Name) ? fdSelectedGenName : fdSelected.Name;
				// The entry is created on first edit, so the key exists before the property is
				// set.
				if(!fdSelected.ParentFormula.StudyExtendedProperties.ContainsKey(key))
					fdSelected.ParentFormula.StudyExtendedProperties[key] = new FormulaDataExtendedProperties();
				// Storing a real colour makes the study non-automatic, since only an Empty colour
				// means autoselect.
				fdSelected.ParentFormula.StudyExtendedProperties[key].StudyColor = _cDialog.Color;
				this._btApply.Enabled = true;
			}
		}

		/// <summary>
		/// Stores the chosen dash style for the selected study under the same Name-or-generic-name
		/// key.
		/// </summary>
		private void _cbDashStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(Object.Equals(fdSelected, null))
				return;

			string key = string.IsNullOrEmpty(fdSelected.Name) ? fdSelectedGenName : fdSelected.Name;
			// The entry is created before the switch so that the property assignment below has a
			// target.
			if(!fdSelected.ParentFormula.StudyExtendedProperties.ContainsKey(key))
				fdSelected.ParentFormula.StudyExtendedProperties[key] = new FormulaDataExtendedProperties();
			// The text must match an item; Custom is offered as well as the five plain styles.
			switch(_cbDashStyle.Text)
			{
				case "Custom" : {fdSelected.ParentFormula.StudyExtendedProperties[key].LineStyle = System.Drawing.Drawing2D.DashStyle.Custom; break;}
				case "Dash" : {fdSelected.ParentFormula.StudyExtendedProperties[key].LineStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;}
				case "DashDot" : {fdSelected.ParentFormula.StudyExtendedProperties[key].LineStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;}
				case "DashDotDot" : {fdSelected.ParentFormula.StudyExtendedProperties[key].LineStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;}
				case "Dot" : {fdSelected.ParentFormula.StudyExtendedProperties[key].LineStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;}
				case "Solid" : {fdSelected.ParentFormula.StudyExtendedProperties[key].LineStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;}
			}

			this._btApply.Enabled = true;
		}

		/// <summary>
		/// Stores the width box value for the selected study. It also runs when code sets the box,
		/// as in _cbInherited_CheckedChanged and _lvObjects_SelectedIndexChanged.
		/// </summary>
		private void _nudLineWidth_ValueChanged(object sender, EventArgs e)
		{
            if (Object.Equals(fdSelected, null))
            {
                return;
            }

			string key = string.IsNullOrEmpty(fdSelected.Name) ? fdSelectedGenName : fdSelected.Name;
			if(!fdSelected.ParentFormula.StudyExtendedProperties.ContainsKey(key))
				fdSelected.ParentFormula.StudyExtendedProperties[key] = new FormulaDataExtendedProperties();
			// For example, the box at -1 stores -1, the inherited marker, and the box at 3 stores
			// 3.
			fdSelected.ParentFormula.StudyExtendedProperties[key].LineWidth = (int)_nudLineWidth.Value;

			this._btApply.Enabled = true;
		}

		private void _cbInherited_CheckedChanged(object sender, EventArgs e)
		{
			if(Object.Equals(fdSelected, null))
				return;

			// An inherited width locks the box.
			_nudLineWidth.Enabled = !_cbInherited.Checked;

			string key = string.IsNullOrEmpty(fdSelected.Name) ? fdSelectedGenName : fdSelected.Name;
			if(!fdSelected.ParentFormula.StudyExtendedProperties.ContainsKey(key))
				fdSelected.ParentFormula.StudyExtendedProperties[key] = new FormulaDataExtendedProperties();
			fdSelected.ParentFormula.StudyExtendedProperties[key].InheritLineWidth = _cbInherited.Checked;
			// -1 marks an inherited width and is the box's minimum. Unchecking restores the stored
			// width, or 1 if it is negative: a stored -1 gives 1 and a stored 3 gives 3. The
			// assignment raises ValueChanged, which stores the value.
			_nudLineWidth.Value = (decimal)(_cbInherited.Checked ? -1 :
				(fdSelected.ParentFormula.StudyExtendedProperties[key].LineWidth < 0 ? 1 :
				fdSelected.ParentFormula.StudyExtendedProperties[key].LineWidth));

			this._btApply.Enabled = true;
		}

		#region Grid settings
		/// <summary>
		/// Writes ShowGrid at once and enables the pen controls only while the grid is shown.
		/// </summary>
		private void _cbShowGrid_CheckedChanged(object sender, EventArgs e)
		{
			// Runs from the check box and also directly from Initialize, which passes a null
			// sender and args. The body uses neither.
			this._wcfg.ShowGrid = this._cbShowGrid.Checked;
			this._cbGridLineStyle.Enabled = this._cbShowGrid.Checked;
			this._nudGridLineWidth.Enabled = this._cbShowGrid.Checked;
			this._lbGridLineColor.Enabled = this._cbShowGrid.Checked;
			this._btGridReset.Enabled = this._cbShowGrid.Checked;
		}

		private void _cbShowSessions_CheckedChanged(object sender, EventArgs e)
		{
			// The sessions pen controls follow the same enabling rule as the grid pen controls.
			this._wcfg.ShowSessions = this._cbShowSessions.Checked;
			this._cbSessionLineStyle.Enabled = this._cbShowSessions.Checked;
			this._nudSessionLineWidth.Enabled = this._cbShowSessions.Checked;
			this._lbSessionLineColor.Enabled = this._cbShowSessions.Checked;
			this._btSessionsReset.Enabled = this._cbShowSessions.Checked;
		}

		/// <summary>
		/// Only the swatch changes here; the grid pen is rebuilt from it on OK.
		/// </summary>
		private void _lbGridLineColor_Click(object sender, EventArgs e)
		{
			_cDialog.Color = this._lbGridLineColor.BackColor;
			if(_cDialog.ShowDialog(this) == DialogResult.OK)
			{
				this._lbGridLineColor.BackColor = _cDialog.Color;
			}
		}

		private void _lbSessionLineColor_Click(object sender, EventArgs e)
		{
			_cDialog.Color = this._lbSessionLineColor.BackColor;
			if(_cDialog.ShowDialog(this) == DialogResult.OK)
			{
				this._lbSessionLineColor.BackColor = _cDialog.Color;
			}
		}

		private void _btGridReset_Click(object sender, EventArgs e)
		{
			// Reset shows the grid with Dot (index 2), width 1 and dark grey.
			this._cbShowGrid.Checked = true;
			this._nudGridLineWidth.Value = 1;
			this._cbGridLineStyle.SelectedIndex = 2;
			// Only ShowGrid reaches _wcfg at once, through the check box handler. The pen values
			// wait for OK.
			this._lbGridLineColor.BackColor = Color.DarkGray;
		}

		private void _btSessionsReset_Click(object sender, EventArgs e)
		{
			// Reset hides sessions and restores Dash (index 1), width 1 and orange.
			this._cbShowSessions.Checked = false;
			// As with the grid reset, the pen values reach _wcfg only on OK, while ShowSessions is
			// written by the check box handler.
			this._nudSessionLineWidth.Value = 1;
			this._cbSessionLineStyle.SelectedIndex = 1;
			this._lbSessionLineColor.BackColor = Color.Orange;
		}
		#endregion

		#endregion

		/// <summary>
		/// Typed digits do not raise ValueChanged until the control commits them, so a key press
		/// alone enables Apply.
		/// </summary>
		private void _nudLineWidth_KeyUp(object sender, KeyEventArgs e)
		{
			if(Object.Equals(fdSelected, null))
				return;
			this._btApply.Enabled = true;
		}

		/// <summary>
		/// Maps the combo index back to the mode in the same order Initialize uses. An index of -1
		/// leaves SxaMode unchanged.
		/// </summary>
		private void _fcbSXAMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch(this._fcbSXAMode.SelectedIndex)
			{
				case 0 :
				{
					this._wcfg.SxaMode = FormulaChart.SXA.DEFAULT;
					break;
				}
				case 1 :
				{
					this._wcfg.SxaMode = FormulaChart.SXA.ALL_AREA;
					break;
				}
				case 2 :
				{
					this._wcfg.SxaMode = FormulaChart.SXA.LAST_AREA;
					break;
				}
				case 3 :
				{
					this._wcfg.SxaMode = FormulaChart.SXA.FIRST_AREA;
					break;
				}
			}
		}

		/// <summary>
		/// Adds a custom session from FrmTimeSession's static times when that dialog returns OK.
		/// </summary>
		private void _btNewSession_Click(object sender, EventArgs e)
		{
			// FrmTimeSession passes times through its static StartTime and EndTime.
			FrmTimeSession ft = new FrmTimeSession(false);
			if(ft.ShowDialog(this) == DialogResult.OK)
			{
				Session ss = new Session(FrmTimeSession.StartTime, FrmTimeSession.EndTime);
				ListViewItem lvi = new ListViewItem(ss.StartTime.ToLongTimeString());
				lvi.SubItems.Add(ss.EndTime.ToLongTimeString());
				lvi.Tag = ss;
				this._lvSessions.Items.Add(lvi);
				// Marks the sessions box as changed so that OK rebuilds CustomSessions.
				this._bSessionsChanged = true;
			}
		}

		/// <summary>
		/// Edits only the first selected session. With no selection, the click does nothing.
		/// </summary>
		private void _btEditSession_Click(object sender, EventArgs e)
		{
			if(this._lvSessions.SelectedItems != null && this._lvSessions.SelectedItems.Count > 0)
			{
				ListViewItem lvi = this._lvSessions.SelectedItems[0];
				Session ss = (Session)lvi.Tag;

                // The static fields are loaded before the dialog opens, so it starts from the
                // current times.
                FrmTimeSession.StartTime = ss.StartTime;
                FrmTimeSession.EndTime = ss.EndTime;
				FrmTimeSession ft = new FrmTimeSession(true);
				if(ft.ShowDialog(this) == DialogResult.OK)
				{
					// The Session in the Tag is changed in place.
					ss.StartTime = FrmTimeSession.StartTime;
					ss.EndTime = FrmTimeSession.EndTime;
					// The Tag object is also held by _wcfg.CustomSessions, so this edit reaches
					// _wcfg before OK.
					lvi.Text = ss.StartTime.TimeOfDay.ToString();
					lvi.SubItems[1].Text = ss.EndTime.TimeOfDay.ToString();
					this._bSessionsChanged = true;
				}

			}
		}

		/// <summary>
		/// Deletes only the first selected row. With no selection, the click does nothing.
		/// </summary>
		private void _btDeleteSession_Click(object sender, EventArgs e)
		{
			if(this._lvSessions.SelectedItems != null && this._lvSessions.SelectedItems.Count > 0)
			{
				ListViewItem lvi = this._lvSessions.SelectedItems[0];
				// A removal reaches the config only through the rebuild in OK.
				this._lvSessions.Items.Remove(lvi);
				this._bSessionsChanged = true;
			}
		}

		/// <summary>
		/// Runs on user clicks, and also from Initialize when the stored setting unchecks the box.
		/// </summary>
		private void cbInheritedSessions_CheckedChanged(object sender, EventArgs e)
		{
			// The list and its buttons are usable only with custom sessions.
			this._lvSessions.Enabled = this._btNewSession.Enabled = this._btEditSession.Enabled = this._btDeleteSession.Enabled = !this.cbInheritedSessions.Checked;
			this._bSessionsChanged = true;
		}

        /// <summary>
        /// The Apply button asks for confirmation, unlike the call from OK.
        /// </summary>
        private void btEmApply_ButtonClick(object sender, EventArgs e)
        {
            ApplyBasePoint(true);
        }
        /// <summary>
        /// Returns false only when the date lies outside RTEMinDate..RTEMaxDate. Declining the
        /// confirmation restores the picker and still returns true.
        /// </summary>
        private bool ApplyBasePoint(bool bAsk)
        {
            // Only the Emulator tab, which is removed for non-emulating feeds, and OK under
            // emulation reach this method.
            BrareNex.DataFeed.EMFeedDataManager dm = (BrareNex.DataFeed.EMFeedDataManager)_cf.DFM;

            // Both ends are inclusive: a date equal to RTEMinDate or RTEMaxDate passes.
            if (dtpControlPoint.Value < dm.RTEMinDate || dtpControlPoint.Value > dm.RTEMaxDate)
            {
                MessageBox.Show(this, "'Emulation Base Point' value should fit into 'Control Point Interval'!", "Emulation Base Point", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpControlPoint.Focus();
                // btEmApply is left as it was, so the edit still counts as pending.
                return false;
            }

            // With bAsk false, the confirmation is skipped and the change is applied at once.
            if(!bAsk || MessageBox.Show(this, "Do you want to change Emulation Base Point?", "Change emulation Base Point", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                ((BrareNex.DataFeed.EMFeedDataManager)_cf.DFM).UpdateEmulationBasis(dtpControlPoint.Value);

                // Rebuilt from the manager after the new basis, so any trackbar position chosen
                // earlier is discarded.
                rteParams = new BrareNex.DataFeed.EMFeedDataManager.RTEParams(((BrareNex.DataFeed.EMFeedDataManager)_cf.DFM).RTEP);

                lbEmTotalBars.Text = (rteParams.RTECountAll - rteParams.RTEStartIndex).ToString();

                UpdateEmulationTabPage(rteParams);

                // The basis is applied, so nothing remains pending.
                btEmApply.Enabled = false;
            }
            else
            {
                // Assigning Value raises dtpControlPoint_ValueChanged, which turns btEmApply back
                // on, so the next line must stay after this one.
                dtpControlPoint.Value = dm.EmulationBasis;
                btEmApply.Enabled = false;
            }

            return true;
        }

        private void tbEmulatorProgress_Scroll(object sender, EventArgs e)
        {
            // rteParams stays null unless the emulation branch of the constructor ran.
            if (rteParams == null || sender == null || !(sender is TrackBar))
            {
                return;
            }

            // The thumb position goes only into the private copy. The manager sees it when OK
            // assigns RTEP.
            rteParams.RTECount = ((TrackBar)sender).Value;
            UpdateEmulationTabPage(rteParams);
        }

        /// <summary>
        /// Enables the baseline picker and its two labels only while the option is on. OK writes
        /// the date either way.
        /// </summary>
        private void cbHistoryBaseline_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpHistoryBaseLine.Enabled = this.cbHistoryBaseline.Checked;
            this.lbHistBaselineInterval.Enabled = this.cbHistoryBaseline.Checked;
            lbHistBaselineWarning.Enabled = this.cbHistoryBaseline.Checked;
        }

        private void dtpControlPoint_ValueChanged(object sender, EventArgs e)
        {
            // Any change, including one made from code, marks the base point as pending.
            btEmApply.Enabled = true;
        }

        /// <summary>
        /// Each preset radio fires on both check and uncheck, so switching between two presets runs
        /// the refresh twice.
        /// </summary>
        private void _rbDC_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateHistoryInterval();
        }
        /// <summary>
        /// Shows the ticker's history range for the chosen cycle and matches the baseline picker
        /// format to it. Radio handlers call it on both uncheck and check.
        /// </summary>
        private void UpdateHistoryInterval()
        {
            // Reads the cycle that the controls describe right now, not the saved one.
            DataCycleBase dcb = this.GetDC().CycleBase;
            // First and last history dates come from MainForm.Instance's ticker collection for the
            // config's ticker and this cycle base.
            DateTime dt1 = MainForm.Instance.TickersCollection.FirstHistoryDate(this._wcfg.TickerTag, dcb);
            DateTime dt2 = MainForm.Instance.TickersCollection.LastHistoryDate(this._wcfg.TickerTag, dcb);
            // History is queried with the raw base, and only the display format uses the
            // normalised one.
            dcb = BrareNex.DataFeed.SimpleDataManager.NormalizeDc(dcb);
            // MinValue or MaxValue is taken to mean no history.
            if (dt1 == DateTime.MinValue || dt2 == DateTime.MaxValue)
            {
                lbHistBaselineInterval.Text = "<NO HISTORY DATA>";
            }
            else
            {
                lbHistBaselineInterval.Text = "( " + dt1.ToString((dcb == DataCycleBase.DAY) ? "yyyy/MM/dd" : "yyyy/MM/dd HH:mm") + " ; " + dt2.ToString((dcb == DataCycleBase.DAY) ? "yyyy/MM/dd" : "yyyy/MM/dd HH:mm") + " )";
            }
            // Day-based cycles drop the time part.
            if (dcb == DataCycleBase.DAY)
            {
                dtpHistoryBaseLine.CustomFormat = "yyyy/MM/dd";
            }
            else
            {
                dtpHistoryBaseLine.CustomFormat = "yyyy/MM/dd HH:mm";
            }
        }

        private void _fcbDCOther_SelectedValueChanged(object sender, EventArgs e)
        {
            this.UpdateHistoryInterval();
        }

        /// <summary>
        /// The bond format combo is editable only while Bonds is checked. OK stores both settings
        /// either way.
        /// </summary>
        private void cbBonds_CheckedChanged(object sender, EventArgs e)
        {
            fcbBonds.Enabled = cbBonds.Checked;
        }

        private void cbMurreyMathEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group boxes also disables every control inside them.
            gbFrameSettings.Enabled = cbMurreyMathEnabled.Checked;
            gbOtherSettings.Enabled = cbMurreyMathEnabled.Checked;
        }

        private void cbAutoFrame_CheckedChanged(object sender, EventArgs e)
        {
            // Auto Frame changes which frame size controls are editable.
            UpdateOtherValueState();
        }

        private void cbAutoDate_CheckedChanged(object sender, EventArgs e)
        {
            // Auto Date disables the manual start date.
            dtStartDate.Enabled = !cbAutoDate.Checked;
            lbStartDate.Enabled = !cbAutoDate.Checked;
        }

        private void cbMMOtherValue_CheckedChanged(object sender, EventArgs e)
        {
            UpdateOtherValueState();
        }
        /// <summary>
        /// With Auto Frame on, only Best Increment Size is editable. With it off, the user picks
        /// either a preset or Other Value, and only the chosen one is editable.
        /// </summary>
        private void UpdateOtherValueState()
        {
            // The user-defined size label is active only for a manual frame.
            lbUserDefinedFrSize.Enabled = !cbAutoFrame.Checked;
            lbBestIncrementSize.Enabled = cbAutoFrame.Checked;
            nudBestIncrementSize.Enabled = cbAutoFrame.Checked;

            rbCandlesPerSquare.Enabled = !cbAutoFrame.Checked;
            rbMMOtherValue.Enabled = !cbAutoFrame.Checked;
            // For example, Auto Frame off with Other Value on enables the number box and its note,
            // while the preset combo below is disabled.
            lbMMOtherValueDetails.Enabled = rbMMOtherValue.Checked && !cbAutoFrame.Checked;
            nudMMOtherValue.Enabled = rbMMOtherValue.Checked && !cbAutoFrame.Checked;
            // For example, with Auto Frame on, the combo stays disabled whichever radio is chosen.
            cbbCandlesPerSquare.Enabled = !cbAutoFrame.Checked && !rbMMOtherValue.Checked;
        }
    }
}
