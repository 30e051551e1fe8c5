/*
 * Lets the user edit one ticker's tag, name, beta, precision, provider symbols, per-timeframe
 * feeders and trading sessions. The constructor copies the ticker's values into the controls, and
 * the provider checkboxes then decide, through UpdateFeedersState, which feeder items can be
 * chosen on the daily, minute and tick tabs. Session rows are kept only in the list view, each
 * holding its Session in Tag, until OK writes everything back and switches open charts to the
 * chosen feeders. Closing, by any route, always reports to MainForm whether the session list was
 * touched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Melsator.Finance;

using BrareNex;
using BrareNex.Collections;
using BrareNex.DataFeed;
using BrareNex.DataFeeder.Interface;
using Crownwood.DotNetMagic.Controls;

namespace BrareNex.UI
{
	/// <summary>
	/// Dialog for a ticker's tag, name, beta, precision, provider symbols, per-data-type feeders
	/// and trading sessions. Nothing is written to the ticker until OK passes validation.
	/// </summary>
	public class FrmTickerProperties : Form
	{
		#region Variables
		#region WinControls
		private TextBox tbTickerNameTag;
		private System.Windows.Forms.Label LblMarket;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbSymbols;
		private System.Windows.Forms.GroupBox gbSessions;
		private System.Windows.Forms.Label lbTickerTag;
		private TD.SandBar.FlatComboBox cbMarket;
		private System.Windows.Forms.NumericUpDown nudPrecision;
		private System.Windows.Forms.Button btEditSession;
		private System.Windows.Forms.Button btDeleteSession;
		private System.Windows.Forms.Button btNewSession;
		private System.Windows.Forms.Label lbSeparator;
		private System.Windows.Forms.ListView lvSessions;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.CheckBox cbIQSymbol;
		private System.Windows.Forms.TextBox tbIQSymbol;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.TextBox tbIBSymbol;
		private System.Windows.Forms.CheckBox cbIBSymbol;
		private Crownwood.DotNetMagic.Controls.TabPage tabPage1;
		private Crownwood.DotNetMagic.Controls.TabPage tabPage2;
		private Crownwood.DotNetMagic.Controls.TabPage tabPage3;
		private Crownwood.DotNetMagic.Controls.TabControl tbcFeeders;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox2 cbDHD;
		private System.Windows.Forms.ComboBox2 cbDRT;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox2 cbMHD;
		private System.Windows.Forms.ComboBox2 cbMRT;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox2 cbTHD;
		private System.Windows.Forms.ComboBox2 cbTRT;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox tbTransformation;
		private System.Windows.Forms.CheckBox cbTransformation;
		private System.Windows.Forms.TextBox tbWTSymbol;
		private System.Windows.Forms.CheckBox cbWTSymbol;
		private System.Windows.Forms.TextBox tbTickerName;
		private System.Windows.Forms.Label lbTickerName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbBeta;
		#endregion
		/// <summary>
		/// The ticker being edited; OK writes straight into this object, so the caller sees the
		/// changes without any copy step.
		/// </summary>
		private TickerWrapper tickerObject;
        /// <summary>
        /// False for a ticker that is being created. This makes OK check the tag for uniqueness
        /// even when it is unchanged.
        /// </summary>
        private bool _bEdit = true;
        /// <summary>
        /// Set by any confirmed add, edit or delete of a session row, and never cleared; reported
        /// to MainForm when the form closes.
        /// </summary>
        private bool bSessionsChanged;
        /// <summary>
        /// Stays null unless something assigns it, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.Container components = null;
		#endregion
        /// <summary>
        /// Index 0..3 must match the item order passed to AddItem2 in the constructor. Item 3
        /// stands for dfYahooFeed. An enum value not listed here leaves the current selection as it
        /// is, which the constructor has already set to 0.
        /// </summary>
        static void SetCBValue(ComboBox cb, EDataFeed df)
        {
            switch (df)
            {
                case EDataFeed.dfNone:
                    cb.SelectedIndex = 0;
                    break;
                case EDataFeed.dfIQFeed:
                    cb.SelectedIndex = 1;
                    break;
                case EDataFeed.dfIBFeed:
                    cb.SelectedIndex = 2;
                    break;
                case EDataFeed.dfYahooFeed:
                    cb.SelectedIndex = 3;
                    break;
            }
        }
        /// <summary>
        /// This is the inverse of SetCBValue. No selection (-1) or any index above 3 gives dfNone.
        /// </summary>
        static EDataFeed GetCBValue(ComboBox cb)
        {
            switch (cb.SelectedIndex)
            {
                case 0:
                    return EDataFeed.dfNone;
                case 1:
                    return EDataFeed.dfIQFeed;
                case 2:
                    return EDataFeed.dfIBFeed;
                case 3:
                    return EDataFeed.dfYahooFeed;
            }
            return EDataFeed.dfNone;
        }
		#region Constructor / Destructor
		/// <summary>
		/// When bEdit is false the ticker is treated as new, and its tag must not match any
		/// existing ticker.
		/// </summary>
		public FrmTickerProperties( TickerWrapper ticker, bool bEdit )
		{
			// The ticker must be stored before InitializeComponent, because every later step reads
			// from it.
			tickerObject = ticker;
			_bEdit = bEdit;
			
			// All controls are created here, and the CheckedChanged handlers are attached here, so
			// nothing below may touch a control before this call.
			InitializeComponent();
            // fill feeders combo boxes
            cbDHD.AddItem2(new string[] { "None", "IQFeed", "IBFeed", "BrareNex" });
            cbDRT.AddItem2(new string[] { "None", "IQFeed", "IBFeed", "BrareNex" });

            cbMHD.AddItem2(new string[] { "None", "IQFeed", "IBFeed", "BrareNex" });
            cbMRT.AddItem2(new string[] { "None", "IQFeed", "IBFeed", "BrareNex" });

            cbTHD.AddItem2(new string[] { "None", "IQFeed", "IBFeed", "BrareNex" });
            cbTRT.AddItem2(new string[] { "None", "IQFeed", "IBFeed", "BrareNex" });

            // This is the default for any feed value SetCBValue does not map.
            cbDHD.SelectedIndex = cbDRT.SelectedIndex =
            cbMHD.SelectedIndex = cbMRT.SelectedIndex =
            cbTHD.SelectedIndex = cbTRT.SelectedIndex = 0;

			// Nothing is written back to the ticker from here on; the controls only hold a working
			// copy until OK.
			tbTickerNameTag.Text = tickerObject.TickerNameTag;
			tbTickerName.Text = tickerObject.FullTickerName;
			tbBeta.Text = tickerObject.Beta;
			cbMarket.Text = tickerObject.Market.ToString();
			// NumericUpDown rejects values outside 0..10 with ArgumentOutOfRangeException, so a
			// stored precision outside that range stops the dialog from opening.
			nudPrecision.Value = tickerObject.Precision;
			// Changing Checked here fires the CheckedChanged handlers wired in
			// InitializeComponent, but only when the value actually differs from the designer
			// default (IB starts checked, the others unchecked). A checkbox that keeps its default
			// raises no event.
			cbIQSymbol.Checked = tickerObject.UseIQFeed;
			tbIQSymbol.Text = tickerObject.IQSymbol;
			cbIBSymbol.Checked = tickerObject.UseIBFeed;
			tbIBSymbol.Text = tickerObject.IBSymbol;
            cbWTSymbol.Checked = tickerObject.UseWTFeed;
            tbWTSymbol.Text = tickerObject.WTSymbol;
            tbTransformation.Text = tickerObject.Transformation;
            cbTransformation.Checked = tickerObject.UseTransformation;

            // Runs only after the six lists are filled and reset to 0, because SetCBValue picks an
            // item by index.
            SetCBValue(cbDRT, ticker.eDayRTDF);
            SetCBValue(cbDHD, ticker.eDayHDF);
            SetCBValue(cbMRT, ticker.eMinuteRTDF);
            SetCBValue(cbMHD, ticker.eMinuteHDF);
            SetCBValue(cbTRT, ticker.eTickRTDF);
            SetCBValue(cbTHD, ticker.eTickHDF);
            
            // Called explicitly because the checkbox assignments above may not have raised any
            // event. Example: a ticker with IB on and IQFeed off changes neither default, so no
            // handler runs.
            UpdateFeedersState();
			
			// While charts for this ticker are open, its symbols, sessions and transformation are
			// locked. Name, beta, precision and the feeder choices stay editable.
			if( MainForm.Instance.HasOpenedCharts( ticker.ID ) )
			{
				cbIQSymbol.Enabled = false;
				tbIQSymbol.Enabled = false;
				cbIBSymbol.Enabled = false;
				tbIBSymbol.Enabled = false;
                cbWTSymbol.Enabled = false;
                tbWTSymbol.Enabled = false;
				btNewSession.Enabled = false;
				btDeleteSession.Enabled = false;
				btEditSession.Enabled = false;
                cbTransformation.Enabled = false;
                tbTransformation.Enabled = false;
			}
			else
			{
				// Redone here because a checkbox that kept its default raised no event, and its
				// symbol box would otherwise keep its designer state.
				tbIQSymbol.Enabled = cbIQSymbol.Checked;
				tbWTSymbol.Enabled = cbWTSymbol.Checked;
				tbIBSymbol.Enabled = cbIBSymbol.Checked;
                tbTransformation.Enabled = cbTransformation.Checked;
			}

			// Rows show the start and end time of day; the Session itself travels in Tag. An empty
			// Sessions list gives an empty view.
			for( int j = 0; j < tickerObject.Sessions.Count; j++ )
			{
				Session session = tickerObject.Sessions[j];
                TimeSpan ts = session.StartTime.TimeOfDay;
				ListViewItem newItem = new ListViewItem(ts.ToString());
				newItem.SubItems.Add(session.EndTime.TimeOfDay.ToString());
				newItem.Tag = session;
				lvSessions.Items.Add(newItem);
			}
            // Opens on the daily-data page every time.
            tbcFeeders.SelectedTab = tbcFeeders.TabPages[0];
		}

        /// <summary>
        /// Releases the designer container when there is one, then lets Form dispose its own
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }




		#endregion
        
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tbTickerNameTag = new System.Windows.Forms.TextBox();
            this.LblMarket = new System.Windows.Forms.Label();
            this.cbMarket = new TD.SandBar.FlatComboBox();
            this.nudPrecision = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gbSymbols = new System.Windows.Forms.GroupBox();
            this.tbWTSymbol = new System.Windows.Forms.TextBox();
            this.cbWTSymbol = new System.Windows.Forms.CheckBox();
            this.tbIBSymbol = new System.Windows.Forms.TextBox();
            this.tbIQSymbol = new System.Windows.Forms.TextBox();
            this.cbIBSymbol = new System.Windows.Forms.CheckBox();
            this.cbIQSymbol = new System.Windows.Forms.CheckBox();
            this.gbSessions = new System.Windows.Forms.GroupBox();
            this.lvSessions = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btEditSession = new System.Windows.Forms.Button();
            this.btDeleteSession = new System.Windows.Forms.Button();
            this.btNewSession = new System.Windows.Forms.Button();
            this.lbTickerTag = new System.Windows.Forms.Label();
            this.lbSeparator = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.tbcFeeders = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tabPage1 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.cbDHD = new System.Windows.Forms.ComboBox2();
            this.cbDRT = new System.Windows.Forms.ComboBox2();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage2 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.cbMHD = new System.Windows.Forms.ComboBox2();
            this.cbMRT = new System.Windows.Forms.ComboBox2();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage3 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.cbTHD = new System.Windows.Forms.ComboBox2();
            this.cbTRT = new System.Windows.Forms.ComboBox2();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbTransformation = new System.Windows.Forms.TextBox();
            this.cbTransformation = new System.Windows.Forms.CheckBox();
            this.tbTickerName = new System.Windows.Forms.TextBox();
            this.lbTickerName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbBeta = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrecision)).BeginInit();
            this.gbSymbols.SuspendLayout();
            this.gbSessions.SuspendLayout();
            this.tbcFeeders.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbTickerNameTag
            // 
            this.tbTickerNameTag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTickerNameTag.Location = new System.Drawing.Point(84, 8);
            this.tbTickerNameTag.Name = "tbTickerNameTag";
            this.tbTickerNameTag.Size = new System.Drawing.Size(89, 20);
            this.tbTickerNameTag.TabIndex = 0;
            // 
            // LblMarket
            // 
            this.LblMarket.Location = new System.Drawing.Point(12, 86);
            this.LblMarket.Name = "LblMarket";
            this.LblMarket.Size = new System.Drawing.Size(48, 16);
            this.LblMarket.TabIndex = 11;
            this.LblMarket.Text = "Market:";
            this.LblMarket.Visible = false;
            // 
            // cbMarket
            // 
            this.cbMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarket.Items.AddRange(new object[] {
            "US"});
            this.cbMarket.Location = new System.Drawing.Point(68, 82);
            this.cbMarket.Name = "cbMarket";
            this.cbMarket.Size = new System.Drawing.Size(66, 21);
            this.cbMarket.TabIndex = 12;
            this.cbMarket.Visible = false;
            // 
            // nudPrecision
            // 
            this.nudPrecision.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudPrecision.Location = new System.Drawing.Point(289, 85);
            this.nudPrecision.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudPrecision.Name = "nudPrecision";
            this.nudPrecision.Size = new System.Drawing.Size(44, 20);
            this.nudPrecision.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(163, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "TickValue Precision:";
            // 
            // gbSymbols
            // 
            this.gbSymbols.Controls.Add(this.tbWTSymbol);
            this.gbSymbols.Controls.Add(this.cbWTSymbol);
            this.gbSymbols.Controls.Add(this.tbIBSymbol);
            this.gbSymbols.Controls.Add(this.tbIQSymbol);
            this.gbSymbols.Controls.Add(this.cbIBSymbol);
            this.gbSymbols.Controls.Add(this.cbIQSymbol);
            this.gbSymbols.Location = new System.Drawing.Point(2, 109);
            this.gbSymbols.Name = "gbSymbols";
            this.gbSymbols.Size = new System.Drawing.Size(344, 98);
            this.gbSymbols.TabIndex = 15;
            this.gbSymbols.TabStop = false;
            this.gbSymbols.Text = "Symbols";
            // 
            // tbWTSymbol
            // 
            this.tbWTSymbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWTSymbol.Location = new System.Drawing.Point(137, 68);
            this.tbWTSymbol.Name = "tbWTSymbol";
            this.tbWTSymbol.Size = new System.Drawing.Size(201, 20);
            this.tbWTSymbol.TabIndex = 5;
            // 
            // cbWTSymbol
            // 
            this.cbWTSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbWTSymbol.Location = new System.Drawing.Point(8, 69);
            this.cbWTSymbol.Name = "cbWTSymbol";
            this.cbWTSymbol.Size = new System.Drawing.Size(146, 21);
            this.cbWTSymbol.TabIndex = 4;
            this.cbWTSymbol.Text = "Yahoo! Finance";
            this.cbWTSymbol.CheckedChanged += new System.EventHandler(this.cbYahooSymbol_CheckedChanged);
            // 
            // tbIBSymbol
            // 
            this.tbIBSymbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIBSymbol.Location = new System.Drawing.Point(137, 45);
            this.tbIBSymbol.Name = "tbIBSymbol";
            this.tbIBSymbol.Size = new System.Drawing.Size(201, 20);
            this.tbIBSymbol.TabIndex = 3;
            // 
            // tbIQSymbol
            // 
            this.tbIQSymbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbIQSymbol.Location = new System.Drawing.Point(137, 22);
            this.tbIQSymbol.Name = "tbIQSymbol";
            this.tbIQSymbol.Size = new System.Drawing.Size(201, 20);
            this.tbIQSymbol.TabIndex = 2;
            // 
            // cbIBSymbol
            // 
            this.cbIBSymbol.Checked = true;
            this.cbIBSymbol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIBSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbIBSymbol.Location = new System.Drawing.Point(8, 45);
            this.cbIBSymbol.Name = "cbIBSymbol";
            this.cbIBSymbol.Size = new System.Drawing.Size(123, 20);
            this.cbIBSymbol.TabIndex = 1;
            this.cbIBSymbol.Text = "Interactive Brokers";
            this.cbIBSymbol.CheckedChanged += new System.EventHandler(this._cbIBSymbol_CheckedChanged);
            // 
            // cbIQSymbol
            // 
            this.cbIQSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbIQSymbol.Location = new System.Drawing.Point(8, 22);
            this.cbIQSymbol.Name = "cbIQSymbol";
            this.cbIQSymbol.Size = new System.Drawing.Size(123, 20);
            this.cbIQSymbol.TabIndex = 0;
            this.cbIQSymbol.Text = "DTN IQFeed";
            this.cbIQSymbol.CheckedChanged += new System.EventHandler(this._cbIQFeedSymbol_CheckedChanged);
            // 
            // gbSessions
            // 
            this.gbSessions.Controls.Add(this.lvSessions);
            this.gbSessions.Controls.Add(this.btEditSession);
            this.gbSessions.Controls.Add(this.btDeleteSession);
            this.gbSessions.Controls.Add(this.btNewSession);
            this.gbSessions.Location = new System.Drawing.Point(2, 336);
            this.gbSessions.Name = "gbSessions";
            this.gbSessions.Size = new System.Drawing.Size(344, 104);
            this.gbSessions.TabIndex = 16;
            this.gbSessions.TabStop = false;
            this.gbSessions.Text = "Sessions";
            // 
            // lvSessions
            // 
            this.lvSessions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvSessions.FullRowSelect = true;
            this.lvSessions.GridLines = true;
            this.lvSessions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvSessions.Location = new System.Drawing.Point(6, 20);
            this.lvSessions.Name = "lvSessions";
            this.lvSessions.Size = new System.Drawing.Size(256, 78);
            this.lvSessions.TabIndex = 24;
            this.lvSessions.UseCompatibleStateImageBehavior = false;
            this.lvSessions.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Start Time";
            this.columnHeader1.Width = 131;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "End Time";
            this.columnHeader2.Width = 124;
            // 
            // btEditSession
            // 
            this.btEditSession.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEditSession.Location = new System.Drawing.Point(266, 48);
            this.btEditSession.Name = "btEditSession";
            this.btEditSession.Size = new System.Drawing.Size(72, 23);
            this.btEditSession.TabIndex = 23;
            this.btEditSession.Text = "Edit";
            this.btEditSession.Click += new System.EventHandler(this._btEditSession_Click);
            // 
            // btDeleteSession
            // 
            this.btDeleteSession.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeleteSession.Location = new System.Drawing.Point(266, 76);
            this.btDeleteSession.Name = "btDeleteSession";
            this.btDeleteSession.Size = new System.Drawing.Size(72, 23);
            this.btDeleteSession.TabIndex = 22;
            this.btDeleteSession.Text = "Delete";
            this.btDeleteSession.Click += new System.EventHandler(this._btDeleteSession_Click);
            // 
            // btNewSession
            // 
            this.btNewSession.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNewSession.Location = new System.Drawing.Point(266, 20);
            this.btNewSession.Name = "btNewSession";
            this.btNewSession.Size = new System.Drawing.Size(72, 23);
            this.btNewSession.TabIndex = 21;
            this.btNewSession.Text = "New";
            this.btNewSession.Click += new System.EventHandler(this._btNewSession_Click);
            // 
            // lbTickerTag
            // 
            this.lbTickerTag.Location = new System.Drawing.Point(8, 12);
            this.lbTickerTag.Name = "lbTickerTag";
            this.lbTickerTag.Size = new System.Drawing.Size(74, 16);
            this.lbTickerTag.TabIndex = 17;
            this.lbTickerTag.Text = "Ticker Tag:";
            // 
            // lbSeparator
            // 
            this.lbSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbSeparator.Location = new System.Drawing.Point(4, 444);
            this.lbSeparator.Name = "lbSeparator";
            this.lbSeparator.Size = new System.Drawing.Size(340, 2);
            this.lbSeparator.TabIndex = 18;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(268, 452);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(72, 23);
            this.btCancel.TabIndex = 22;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this._btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOK.Location = new System.Drawing.Point(192, 452);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(72, 23);
            this.btOK.TabIndex = 23;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // tbcFeeders
            // 
            this.tbcFeeders.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tbcFeeders.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbcFeeders.Location = new System.Drawing.Point(3, 213);
            this.tbcFeeders.Name = "tbcFeeders";
            this.tbcFeeders.OfficeDockSides = false;
            this.tbcFeeders.SelectedIndex = 0;
            this.tbcFeeders.ShowArrows = false;
            this.tbcFeeders.ShowClose = false;
            this.tbcFeeders.ShowDropSelect = false;
            this.tbcFeeders.Size = new System.Drawing.Size(342, 118);
            this.tbcFeeders.TabIndex = 27;
            this.tbcFeeders.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPage1,
            this.tabPage2,
            this.tabPage3});
            this.tbcFeeders.TextTips = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cbDHD);
            this.tabPage1.Controls.Add(this.cbDRT);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Location = new System.Drawing.Point(1, 20);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage1.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Size = new System.Drawing.Size(340, 97);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Title = "Daily Data";
            this.tabPage1.ToolTip = "Page";
            // 
            // cbDHD
            // 
            this.cbDHD.AutoComplete = true;
            this.cbDHD.DisableTextColor = System.Drawing.SystemColors.GrayText;
            this.cbDHD.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDHD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbDHD.FormattingEnabled = true;
            this.cbDHD.Location = new System.Drawing.Point(189, 51);
            this.cbDHD.Name = "cbDHD";
            this.cbDHD.Size = new System.Drawing.Size(121, 22);
            this.cbDHD.TabIndex = 3;
            // 
            // cbDRT
            // 
            this.cbDRT.AutoComplete = true;
            this.cbDRT.DisableTextColor = System.Drawing.SystemColors.GrayText;
            this.cbDRT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDRT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDRT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbDRT.FormattingEnabled = true;
            this.cbDRT.ItemHeight = 16;
            this.cbDRT.Location = new System.Drawing.Point(189, 21);
            this.cbDRT.Name = "cbDRT";
            this.cbDRT.Size = new System.Drawing.Size(121, 22);
            this.cbDRT.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "History Daily Feeder";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(138, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Real-Time Daily Feeder";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbMHD);
            this.tabPage2.Controls.Add(this.cbMRT);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage2.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage2.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage2.Location = new System.Drawing.Point(1, 20);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage2.Selected = false;
            this.tabPage2.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage2.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage2.Size = new System.Drawing.Size(340, 97);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Title = "Minute Data";
            this.tabPage2.ToolTip = "Page";
            // 
            // cbMHD
            // 
            this.cbMHD.AutoComplete = true;
            this.cbMHD.DisableTextColor = System.Drawing.SystemColors.GrayText;
            this.cbMHD.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMHD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbMHD.FormattingEnabled = true;
            this.cbMHD.Location = new System.Drawing.Point(189, 51);
            this.cbMHD.Name = "cbMHD";
            this.cbMHD.Size = new System.Drawing.Size(121, 22);
            this.cbMHD.TabIndex = 7;
            // 
            // cbMRT
            // 
            this.cbMRT.AutoComplete = true;
            this.cbMRT.DisableTextColor = System.Drawing.SystemColors.GrayText;
            this.cbMRT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMRT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMRT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbMRT.FormattingEnabled = true;
            this.cbMRT.ItemHeight = 16;
            this.cbMRT.Location = new System.Drawing.Point(189, 21);
            this.cbMRT.Name = "cbMRT";
            this.cbMRT.Size = new System.Drawing.Size(121, 22);
            this.cbMRT.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(31, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(138, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "History Minutes Feeder";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(31, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(155, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Real-Time Minutes Feeder";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cbTHD);
            this.tabPage3.Controls.Add(this.cbTRT);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage3.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage3.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage3.Location = new System.Drawing.Point(1, 20);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage3.Selected = false;
            this.tabPage3.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage3.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage3.Size = new System.Drawing.Size(340, 97);
            this.tabPage3.TabIndex = 6;
            this.tabPage3.Title = "Ticks Data";
            this.tabPage3.ToolTip = "Page";
            // 
            // cbTHD
            // 
            this.cbTHD.AutoComplete = true;
            this.cbTHD.DisableTextColor = System.Drawing.SystemColors.GrayText;
            this.cbTHD.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTHD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTHD.FormattingEnabled = true;
            this.cbTHD.Location = new System.Drawing.Point(189, 51);
            this.cbTHD.Name = "cbTHD";
            this.cbTHD.Size = new System.Drawing.Size(121, 22);
            this.cbTHD.TabIndex = 7;
            // 
            // cbTRT
            // 
            this.cbTRT.AutoComplete = true;
            this.cbTRT.DisableTextColor = System.Drawing.SystemColors.GrayText;
            this.cbTRT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTRT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTRT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTRT.FormattingEnabled = true;
            this.cbTRT.Location = new System.Drawing.Point(189, 21);
            this.cbTRT.Name = "cbTRT";
            this.cbTRT.Size = new System.Drawing.Size(121, 22);
            this.cbTRT.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(31, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "History Ticks Feeder";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(31, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(139, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Real-Time Ticks Feeder";
            // 
            // tbTransformation
            // 
            this.tbTransformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTransformation.Enabled = false;
            this.tbTransformation.Location = new System.Drawing.Point(145, 451);
            this.tbTransformation.Name = "tbTransformation";
            this.tbTransformation.Size = new System.Drawing.Size(191, 20);
            this.tbTransformation.TabIndex = 28;
            this.tbTransformation.Visible = false;
            // 
            // cbTransformation
            // 
            this.cbTransformation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTransformation.Location = new System.Drawing.Point(15, 449);
            this.cbTransformation.Name = "cbTransformation";
            this.cbTransformation.Size = new System.Drawing.Size(105, 21);
            this.cbTransformation.TabIndex = 29;
            this.cbTransformation.Text = "Transformation:";
            this.cbTransformation.Visible = false;
            this.cbTransformation.CheckedChanged += new System.EventHandler(this.cbTransformation_CheckedChanged);
            // 
            // tbTickerName
            // 
            this.tbTickerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTickerName.Location = new System.Drawing.Point(84, 31);
            this.tbTickerName.Name = "tbTickerName";
            this.tbTickerName.Size = new System.Drawing.Size(256, 20);
            this.tbTickerName.TabIndex = 30;
            // 
            // lbTickerName
            // 
            this.lbTickerName.Location = new System.Drawing.Point(8, 35);
            this.lbTickerName.Name = "lbTickerName";
            this.lbTickerName.Size = new System.Drawing.Size(74, 16);
            this.lbTickerName.TabIndex = 31;
            this.lbTickerName.Text = "Ticker Name:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 16);
            this.label2.TabIndex = 32;
            this.label2.Text = "Beta:";
            // 
            // tbBeta
            // 
            this.tbBeta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbBeta.Location = new System.Drawing.Point(84, 54);
            this.tbBeta.Name = "tbBeta";
            this.tbBeta.Size = new System.Drawing.Size(72, 20);
            this.tbBeta.TabIndex = 33;
            // 
            // FrmTickerProperties
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(348, 479);
            this.Controls.Add(this.tbBeta);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbTickerName);
            this.Controls.Add(this.lbTickerName);
            this.Controls.Add(this.tbcFeeders);
            this.Controls.Add(this.tbTickerNameTag);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lbSeparator);
            this.Controls.Add(this.lbTickerTag);
            this.Controls.Add(this.gbSessions);
            this.Controls.Add(this.gbSymbols);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudPrecision);
            this.Controls.Add(this.cbMarket);
            this.Controls.Add(this.LblMarket);
            this.Controls.Add(this.cbTransformation);
            this.Controls.Add(this.tbTransformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmTickerProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ticker Properties";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TickerProperties_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.nudPrecision)).EndInit();
            this.gbSymbols.ResumeLayout(false);
            this.gbSymbols.PerformLayout();
            this.gbSessions.ResumeLayout(false);
            this.tbcFeeders.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region WinControls Events

		/// <summary>
		/// The new row exists only in the list view. The ticker gets it only if OK is pressed
		/// later; Cancel drops it, although bSessionsChanged stays true.
		/// </summary>
		private void _btNewSession_Click(object sender, System.EventArgs e)
		{			
			// The new-session dialog reads its result from the static FrmTimeSession fields after
			// OK.
			FrmTimeSession newSession = new FrmTimeSession( false );
			if( newSession.ShowDialog( this ) == DialogResult.OK )
			{
				bSessionsChanged = true;
				// The Session is built from the values FrmTimeSession left in its static fields
				// after OK.
				Session session = new Session( FrmTimeSession.StartTime, FrmTimeSession.EndTime );
				// These rows use ToLongTimeString, which follows the current culture, while rows
				// loaded in the constructor use TimeOfDay. What OK saves is the Session in Tag,
				// not the text.
				ListViewItem newItem = new ListViewItem(session.StartTime.ToLongTimeString());
				newItem.SubItems.Add(session.EndTime.ToLongTimeString());
				newItem.Tag = session;
				lvSessions.Items.Add(newItem);
			}
		}
	
		/// <summary>
		/// The time-session dialog takes its values from static FrmTimeSession.StartTime and
		/// EndTime and returns them there. They are therefore set before the dialog is built.
		/// </summary>
		private void _btEditSession_Click(object sender, System.EventArgs e)
		{
			// Only the first selected row is edited. With nothing selected, no dialog opens.
			if( lvSessions.SelectedItems != null )
			{
				if( lvSessions.SelectedItems.Count > 0 )
				{
					ListViewItem item = lvSessions.SelectedItems[0];
					Session session = (Session)item.Tag;
					FrmTimeSession.StartTime = session.StartTime;
					FrmTimeSession.EndTime = session.EndTime;
					FrmTimeSession newSession = new FrmTimeSession( true );
					if( newSession.ShowDialog( this ) == DialogResult.OK )
					{
						bSessionsChanged = true;
						// A new Session goes into the row's Tag in place of the old one.
						// tickerObject.Sessions keeps its earlier entries until OK clears and
						// rebuilds it.
						session = new Session( FrmTimeSession.StartTime, FrmTimeSession.EndTime );
						item.Tag = session;
						item.Text = session.StartTime.TimeOfDay.ToString();
						item.SubItems[1].Text = session.EndTime.TimeOfDay.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Only the first selected row is removed. With nothing selected this does nothing and
		/// leaves bSessionsChanged unchanged.
		/// </summary>
		private void _btDeleteSession_Click(object sender, System.EventArgs e)
		{
			// Removal affects only the list view. The ticker's Sessions list is replaced only on
			// OK.
			if( lvSessions.SelectedItems != null )
			{
				if( lvSessions.SelectedItems.Count > 0 )
				{
					bSessionsChanged = true;
					ListViewItem item = lvSessions.SelectedItems[0];
					lvSessions.Items.Remove(item);
				}
			}
		}

		/// <summary>
		/// Ticking a provider makes its feeder items selectable; clearing the tick makes them
		/// unselectable on every tab where they apply.
		/// </summary>
		private void _cbIQFeedSymbol_CheckedChanged(object sender, System.EventArgs e)
		{
			tbIQSymbol.Enabled = cbIQSymbol.Checked;
			UpdateFeedersState();
		}
		
		/// <summary>
		/// Each provider checkbox enables its symbol box and refreshes which feeder items can be
		/// chosen.
		/// </summary>
		private void _cbIBSymbol_CheckedChanged(object sender, System.EventArgs e)
		{
			tbIBSymbol.Enabled = cbIBSymbol.Checked;
			UpdateFeedersState();
		}
        
		/// <summary>
		/// The Yahoo! Finance checkbox controls item 3 in the feeder lists, and only on the daily
		/// tab.
		/// </summary>
		private void cbYahooSymbol_CheckedChanged(object sender, System.EventArgs e)
		{
            tbWTSymbol.Enabled = cbWTSymbol.Checked;
			UpdateFeedersState();
		}
        
		/// <summary>
		/// Checks run in this order: tag present, tag unique, then the IQFeed, IB and Yahoo!
		/// symbols. The first failure shows a warning, puts focus on the field and returns, so no
		/// ticker property is changed and the form stays open.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			// Only an exactly empty tag is refused; a tag of spaces passes.
			if( tbTickerNameTag.Text == "" )
			{
				MessageBox.Show(this, "Ticker name should not be empty!", "Ticker Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbTickerNameTag.Focus();
				return;
			}

			// Uniqueness is checked for a new ticker, or when an edit changes the tag. Keeping the
			// same tag would otherwise match the ticker itself.
			if( (_bEdit && tickerObject.TickerNameTag != tbTickerNameTag.Text) || 
				!_bEdit )
			{
				// A result greater than zero counts as a clash with another ticker.
				if( MainForm.Instance.TickersCollection.HasTicker(tbTickerNameTag.Text) > 0 )
				{
					MessageBox.Show(this, "Ticker named '" + tbTickerNameTag.Text + "' already exists!. Ticker should have unique name!", "Ticker Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					tbTickerNameTag.Focus();
					return;
				}
			}

			// A symbol is required only for a provider that is checked.
			if( cbIQSymbol.Checked )
            {
                // IsNullOrEmpty rejects only empty text, so a symbol made of spaces passes.
                if (String.IsNullOrEmpty(tbIQSymbol.Text))
                {
                    MessageBox.Show(this, "IQFeeder symbol should not be empty!", "IQFeeder symbol", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbIQSymbol.Focus();
                    return;
                }
            }

			if( cbIBSymbol.Checked )
            {
                if (String.IsNullOrEmpty(tbIBSymbol.Text))
                {
                    MessageBox.Show(this, "IB symbol should not be empty!", "IB symbol", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbIBSymbol.Focus();
                    return;
                }
            }

			if( cbWTSymbol.Checked )
            {
                if (String.IsNullOrEmpty(tbWTSymbol.Text))
                {
                    MessageBox.Show(this, "Yahoo! Feeder symbol should not be empty!", "Yahoo! Feeder symbol", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbWTSymbol.Focus();
                    return;
                }
            }
			// Write-back starts only after every check has passed, so a rejected OK never leaves
			// the ticker half updated.
			tickerObject.TickerNameTag = tbTickerNameTag.Text;
			tickerObject.FullTickerName = tbTickerName.Text;
			tickerObject.Beta = tbBeta.Text;
			// Only "US" is mapped; any other text leaves Market unchanged.
			switch(cbMarket.Text)
			{
				case "US":
					tickerObject.Market = Market.US;
					break;
			}
			// The control's range is 0 to 10, so the cast stays within that range.
			tickerObject.Precision = (int)nudPrecision.Value;
			tickerObject.UseIQFeed = cbIQSymbol.Checked;
			// A symbol is saved even when its provider is unchecked, so it shows again the next
			// time the dialog opens.
			tickerObject.IQSymbol = tbIQSymbol.Text;
			tickerObject.UseIBFeed = cbIBSymbol.Checked;
			tickerObject.IBSymbol = tbIBSymbol.Text;
			tickerObject.UseWTFeed = cbWTSymbol.Checked;
			tickerObject.WTSymbol = tbWTSymbol.Text;
            tickerObject.Transformation = tbTransformation.Text;
            tickerObject.UseTransformation = cbTransformation.Checked;
			// Sessions are rebuilt from the list in display order. Each Tag holds the Session
			// object, and the row text is display only.
			tickerObject.Sessions.Clear();
			for( int j = 0; j < lvSessions.Items.Count; j++ )
			{
				Session session = (Session)lvSessions.Items[j].Tag;
				tickerObject.Sessions.Add(session);
			}

            // GetCBValue maps each list's index back to EDataFeed. A list with no selection stores
            // dfNone.
            tickerObject.DayRealTimeDF = GetCBValue(cbDRT);
            tickerObject.DayHistoryDF = GetCBValue(cbDHD);

            tickerObject.MinuteRealTimeDF = GetCBValue(cbMRT);
            tickerObject.MinuteHistoryDF = GetCBValue(cbMHD);

            tickerObject.TickRealTimeDF = GetCBValue(cbTRT);
            tickerObject.TickHistoryDF = GetCBValue(cbTHD);

            // Charts are switched to the new feeders for tick, minute and day data. This happens
            // after the ticker properties are written, so the ticker already holds the new
            // feeders.
            MainForm.Instance.TurnChartsFeeder(tickerObject.ID, Melsator.Finance.DataCycleBase.dcbTick, tickerObject.TickRealTimeDF, tickerObject.TickHistoryDF);
            MainForm.Instance.TurnChartsFeeder(tickerObject.ID, Melsator.Finance.DataCycleBase.dcbMinute, tickerObject.MinuteRealTimeDF, tickerObject.MinuteHistoryDF);
            MainForm.Instance.TurnChartsFeeder(tickerObject.ID, Melsator.Finance.DataCycleBase.dcbDay, tickerObject.DayRealTimeDF, tickerObject.DayHistoryDF);
			
			// DialogResult is set before Close so that ShowDialog returns OK. The Closing handler
			// then still runs, after the ticker has been updated.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Nothing is written to the ticker here. Session rows added or removed in this visit are
		/// simply dropped.
		/// </summary>
		private void _btCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();		
		}

		/// <summary>
		/// This runs on every close, including Cancel and the title-bar button. bSessionsChanged is
		/// true once any session was added, edited or deleted, whether or not OK was pressed.
		/// </summary>
		private void TickerProperties_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// MainForm receives the ticker ID and the change flag, and how the charts are
			// refreshed is left to it.
			MainForm.Instance.UpdateTickerCharts(tickerObject.ID, bSessionsChanged );
		}
		#endregion

		/// <summary>
		/// Each provider's item index follows the order filled in the constructor (1 IQFeed, 2
		/// IBFeed, 3 the last item). IQFeed follows its checkbox on all three tabs, IB on daily and
		/// minute only, and item 3 on daily only. Everywhere else the item gets false whatever the
		/// checkboxes say.
		/// </summary>
		private void UpdateFeedersState()
		{
			// The same three index positions are set on both the history and the real-time list of
			// every tab. All eighteen item states are reassigned on every call, so the order of
			// checkbox changes never leaves a stale state.
			cbDHD.SetItemState( 1, cbIQSymbol.Checked );
			cbDRT.SetItemState( 1, cbIQSymbol.Checked );
			cbDHD.SetItemState( 2, cbIBSymbol.Checked );
			cbDRT.SetItemState( 2, cbIBSymbol.Checked );
			cbDHD.SetItemState( 3, cbWTSymbol.Checked );
			cbDRT.SetItemState( 3, cbWTSymbol.Checked );
			cbMHD.SetItemState( 1, cbIQSymbol.Checked );
			cbMRT.SetItemState( 1, cbIQSymbol.Checked );
			cbMHD.SetItemState( 2, cbIBSymbol.Checked );
			cbMRT.SetItemState( 2, cbIBSymbol.Checked );
			cbMHD.SetItemState( 3, false );
			cbMRT.SetItemState( 3, false );
			cbTHD.SetItemState( 1, cbIQSymbol.Checked );
			cbTRT.SetItemState( 1, cbIQSymbol.Checked );
			cbTHD.SetItemState( 2, false );
			cbTRT.SetItemState( 2, false );
			cbTHD.SetItemState( 3, false );
			cbTRT.SetItemState( 3, false );
		}

        /// <summary>
        /// The transformation checkbox does not call UpdateFeedersState, because no feeder item
        /// depends on it; it only enables or disables its own text box.
        /// </summary>
        private void cbTransformation_CheckedChanged(object sender, EventArgs e)
        {
            tbTransformation.Enabled = cbTransformation.Checked;
        }

	}
}
