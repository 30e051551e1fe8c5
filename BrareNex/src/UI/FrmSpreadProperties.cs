/*
 * Edits a SpreadWrapper through a dialog and writes the changes back only when OK passes its
 * checks. The constructor copies the spread's name, formula, volume adjustment, market, precision,
 * symbols and sessions into the controls, and shows each symbol's beta from
 * MainForm.Instance.TickersCollection. When MainForm reports open spreads for this ID, the
 * constructor locks the symbol, formula, volume and session controls. The New, Edit and Delete
 * buttons change only the session list rows, whose Tags hold Session objects, and they set
 * bSessionsChanged. OK validates the fields in a fixed order, copies them into the spread and
 * rebuilds its Sessions from the row Tags. Every close, OK or not, asks MainForm to update the
 * spread's charts.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BrareNex.Collections;
using BrareNex.Properties;

#endregion

namespace BrareNex.UI {

	/// <summary>
	/// Dialog that edits a SpreadWrapper in place. Its fields are written only when OK passes every
	/// check, and open charts for the spread are refreshed on close.
	/// </summary>
	public class FrmSpreadProperties : Form {
		private IContainer components;
		private TextBox tbSymbolA;
		private TextBox tbSymbolB;
		private Label label1;
		private Label label2;
		private TextBox tbSpreadName;
		private Label lbSpreadName;
		private Label label4;
		private NumericUpDown nudPrecision;
		private TD.SandBar.FlatComboBox cbMarket;
		private Label LblMarket;
		private GroupBox gbSessions;
		private ListView lvSessions;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button btEditSession;
		private Button btDeleteSession;
		private Button btNewSession;
		private Button btOK;
		private Button btCancel;
		private Button btBrowseSymbolA;
		private Button btBrowseSymbolB;
		private TextBox tbSpreadFormula;
		private Label label3;
		private Label label5;
		private TextBox tbAdjustVolume;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label lbSymbolABeta;
		private Label lbSymbolBBeta;
		/// <summary>
		/// Set by New, a confirmed Edit and Delete, and never cleared inside the form.
		/// </summary>
		private bool bSessionsChanged;
		/// <summary>
		/// The spread being edited. Only btOK_Click writes to it, after all its checks pass.
		/// </summary>
		private SpreadWrapper spreadObject;
		private bool bEditSpread;

		/// <summary>
		/// bEdit marks an existing spread. It lets the name stay unchanged without failing the
		/// uniqueness check.
		/// </summary>
		public FrmSpreadProperties(SpreadWrapper spread, bool bEdit) {
			bEditSpread = bEdit;
			spreadObject = spread;

			// Must run before the fields below are filled, since it creates the controls. Its
			// "A-B" formula default is overwritten on the next lines.
			InitializeComponent();

			tbSpreadName.Text = spreadObject.TickerNameTag;
			tbSpreadFormula.Text = spreadObject.SpreadFormula;
			tbAdjustVolume.Text = spreadObject.AdjustVolume.ToString();
			cbMarket.Text = spreadObject.Market.ToString();
			// The spinner's range is 0 to 10, so a stored precision outside that range makes this
			// assignment throw.
			nudPrecision.Value = spreadObject.Precision;

			tbSymbolA.Text = spreadObject.SymbolA;

			if (MainForm.Instance.TickersCollection.HasTicker(spreadObject.SymbolA) > 0) {
				BaseWrapper pickedUpSymbol = MainForm.Instance.TickersCollection.Ticker(spreadObject.SymbolA);

				lbSymbolABeta.Text = pickedUpSymbol.Beta.Trim() == "" ? "<none>" : pickedUpSymbol.Beta.Trim();
				lbSymbolABeta.ForeColor = pickedUpSymbol.Beta.Trim() == "" ? Color.Gray : Color.Black;
			}

			tbSymbolB.Text = spreadObject.SymbolB;

			if (MainForm.Instance.TickersCollection.HasTicker(spreadObject.SymbolB) > 0) {
				BaseWrapper pickedUpSymbol = MainForm.Instance.TickersCollection.Ticker(spreadObject.SymbolB);

				lbSymbolBBeta.Text = pickedUpSymbol.Beta.Trim() == "" ? "<none>" : pickedUpSymbol.Beta.Trim();
				lbSymbolBBeta.ForeColor = pickedUpSymbol.Beta.Trim() == "" ? Color.Gray : Color.Black;
			}

			// check sessions
			if (MainForm.Instance.HasOpenedSpreads(spreadObject.ID)) {
				// While the spread is open, only the name, precision and market stay editable.
				tbSymbolA.Enabled = false;
				tbSymbolB.Enabled = false;
				btBrowseSymbolA.Enabled = false;
				btBrowseSymbolB.Enabled = false;
				tbSpreadFormula.Enabled = false;
				tbAdjustVolume.Enabled = false;
				btNewSession.Enabled = false;
				btDeleteSession.Enabled = false;
				btEditSession.Enabled = false;
			}

			for (int i = 0; i < spreadObject.Sessions.Count; i++) {
				Session stime = spreadObject.Sessions[i];

				// Rows loaded here show TimeOfDay, such as 09:30:00, while rows added by New use
				// ToLongTimeString's culture format.
				ListViewItem item = new ListViewItem(stime.StartTime.TimeOfDay.ToString());

				item.SubItems.Add(stime.EndTime.TimeOfDay.ToString());

				// The Tag holds the Session itself, and OK rebuilds spreadObject.Sessions from
				// these tags.
				item.Tag = stime;

				lvSessions.Items.Add(item);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and places the controls and wires each button and FormClosing to the handlers
		/// below. The market combo and its label are created hidden, so Market keeps whatever text
		/// the constructor set.
		/// </summary>
		private void InitializeComponent() {
			tbSymbolA = new TextBox();
			tbSymbolB = new TextBox();
			label1 = new Label();
			label2 = new Label();
			tbSpreadName = new TextBox();
			lbSpreadName = new Label();
			label4 = new Label();
			nudPrecision = new NumericUpDown();
			cbMarket = new TD.SandBar.FlatComboBox();
			LblMarket = new Label();
			gbSessions = new GroupBox();
			lvSessions = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			btEditSession = new Button();
			btDeleteSession = new Button();
			btNewSession = new Button();
			btOK = new Button();
			btCancel = new Button();
			btBrowseSymbolA = new Button();
			btBrowseSymbolB = new Button();
			tbSpreadFormula = new TextBox();
			label3 = new Label();
			label5 = new Label();
			tbAdjustVolume = new TextBox();
			label6 = new Label();
			label7 = new Label();
			label8 = new Label();
			lbSymbolABeta = new Label();
			lbSymbolBBeta = new Label();
			((System.ComponentModel.ISupportInitialize)(nudPrecision)).BeginInit();
			gbSessions.SuspendLayout();
			SuspendLayout();
			//
			// tbSymbolA
			//
			tbSymbolA.BackColor = SystemColors.ButtonHighlight;
			tbSymbolA.BorderStyle = BorderStyle.FixedSingle;
			tbSymbolA.Location = new Point(103, 75);
			tbSymbolA.Name = "tbSymbolA";
			tbSymbolA.ReadOnly = true;
			tbSymbolA.Size = new Size(171, 20);
			tbSymbolA.TabIndex = 3;
			tbSymbolA.TabStop = false;
			//
			// tbSymbolB
			//
			tbSymbolB.BackColor = SystemColors.ButtonHighlight;
			tbSymbolB.BorderStyle = BorderStyle.FixedSingle;
			tbSymbolB.Location = new Point(103, 119);
			tbSymbolB.Name = "tbSymbolB";
			tbSymbolB.ReadOnly = true;
			tbSymbolB.Size = new Size(171, 20);
			tbSymbolB.TabIndex = 5;
			tbSymbolB.TabStop = false;
			//
			// label1
			//
			label1.AutoSize = true;
			label1.Location = new Point(43, 78);
			label1.Name = "label1";
			label1.Size = new Size(54, 13);
			label1.TabIndex = 4;
			label1.Text = "Symbol A:";
			//
			// label2
			//
			label2.AutoSize = true;
			label2.Location = new Point(43, 123);
			label2.Name = "label2";
			label2.Size = new Size(54, 13);
			label2.TabIndex = 5;
			label2.Text = "Symbol B:";
			//
			// tbSpreadName
			//
			tbSpreadName.BorderStyle = BorderStyle.FixedSingle;
			tbSpreadName.Location = new Point(81, 12);
			tbSpreadName.Name = "tbSpreadName";
			tbSpreadName.Size = new Size(223, 20);
			tbSpreadName.TabIndex = 0;
			//
			// lbSpreadName
			//
			lbSpreadName.Location = new Point(5, 16);
			lbSpreadName.Name = "lbSpreadName";
			lbSpreadName.Size = new Size(81, 16);
			lbSpreadName.TabIndex = 23;
			lbSpreadName.Text = "Spread Name:";
			//
			// label4
			//
			label4.Location = new Point(140, 44);
			label4.Name = "label4";
			label4.Size = new Size(113, 16);
			label4.TabIndex = 22;
			label4.Text = "TickValue Precision:";
			//
			// nudPrecision
			//
			nudPrecision.BorderStyle = BorderStyle.FixedSingle;
			nudPrecision.Location = new Point(259, 42);
			nudPrecision.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			nudPrecision.Name = "nudPrecision";
			nudPrecision.Size = new Size(44, 20);
			nudPrecision.TabIndex = 2;
			//
			// cbMarket
			//
			cbMarket.DropDownStyle = ComboBoxStyle.DropDownList;
			cbMarket.Items.AddRange(new object[] {
            "US"});
			cbMarket.Location = new Point(81, 41);
			cbMarket.Name = "cbMarket";
			cbMarket.Size = new Size(50, 21);
			cbMarket.TabIndex = 1;
			cbMarket.Visible = false;
			//
			// LblMarket
			//
			LblMarket.Location = new Point(9, 44);
			LblMarket.Name = "LblMarket";
			LblMarket.Size = new Size(48, 16);
			LblMarket.TabIndex = 19;
			LblMarket.Text = "Market:";
			LblMarket.Visible = false;
			//
			// gbSessions
			//
			gbSessions.Controls.Add(lvSessions);
			gbSessions.Controls.Add(btEditSession);
			gbSessions.Controls.Add(btDeleteSession);
			gbSessions.Controls.Add(btNewSession);
			gbSessions.Location = new Point(2, 224);
			gbSessions.Name = "gbSessions";
			gbSessions.Size = new Size(311, 104);
			gbSessions.TabIndex = 24;
			gbSessions.TabStop = false;
			gbSessions.Text = "Sessions";
			//
			// lvSessions
			//
			lvSessions.BorderStyle = BorderStyle.FixedSingle;
			lvSessions.Columns.AddRange(new ColumnHeader[] {
            columnHeader1,
            columnHeader2});
			lvSessions.FullRowSelect = true;
			lvSessions.GridLines = true;
			lvSessions.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lvSessions.Location = new Point(6, 20);
			lvSessions.Name = "lvSessions";
			lvSessions.Size = new Size(222, 78);
			lvSessions.TabIndex = 8;
			lvSessions.TabStop = false;
			lvSessions.UseCompatibleStateImageBehavior = false;
			lvSessions.View = View.Details;
			//
			// columnHeader1
			//
			columnHeader1.Text = "Start Time";
			columnHeader1.Width = 111;
			//
			// columnHeader2
			//
			columnHeader2.Text = "End Time";
			columnHeader2.Width = 111;
			//
			// btEditSession
			//
			btEditSession.FlatStyle = FlatStyle.Flat;
			btEditSession.Location = new Point(233, 48);
			btEditSession.Name = "btEditSession";
			btEditSession.Size = new Size(72, 23);
			btEditSession.TabIndex = 10;
			btEditSession.Text = "Edit";
			btEditSession.Click += new EventHandler(btEditSession_Click);
			//
			// btDeleteSession
			//
			btDeleteSession.FlatStyle = FlatStyle.Flat;
			btDeleteSession.Location = new Point(233, 76);
			btDeleteSession.Name = "btDeleteSession";
			btDeleteSession.Size = new Size(72, 23);
			btDeleteSession.TabIndex = 11;
			btDeleteSession.Text = "Delete";
			btDeleteSession.Click += new EventHandler(btDeleteSession_Click);
			//
			// btNewSession
			//
			btNewSession.FlatStyle = FlatStyle.Flat;
			btNewSession.Location = new Point(233, 20);
			btNewSession.Name = "btNewSession";
			btNewSession.Size = new Size(72, 23);
			btNewSession.TabIndex = 9;
			btNewSession.Text = "New";
			btNewSession.Click += new EventHandler(btNewSession_Click);
			//
			// btOK
			//
			btOK.FlatStyle = FlatStyle.Flat;
			btOK.Location = new Point(164, 334);
			btOK.Name = "btOK";
			btOK.Size = new Size(72, 23);
			btOK.TabIndex = 12;
			btOK.Text = "OK";
			btOK.Click += new EventHandler(btOK_Click);
			//
			// btCancel
			//
			btCancel.FlatStyle = FlatStyle.Flat;
			btCancel.Location = new Point(240, 334);
			btCancel.Name = "btCancel";
			btCancel.Size = new Size(72, 23);
			btCancel.TabIndex = 13;
			btCancel.Text = "Cancel";
			btCancel.Click += new EventHandler(btCancel_Click);
			//
			// btBrowseSymbolA
			//
			btBrowseSymbolA.FlatStyle = FlatStyle.Flat;
			btBrowseSymbolA.Image = Resources.Symbols;
			btBrowseSymbolA.Location = new Point(280, 74);
			btBrowseSymbolA.Name = "btBrowseSymbolA";
			btBrowseSymbolA.Size = new Size(23, 23);
			btBrowseSymbolA.TabIndex = 4;
			btBrowseSymbolA.Click += new EventHandler(btBrowseSymbolA_Click);
			//
			// btBrowseSymbolB
			//
			btBrowseSymbolB.FlatStyle = FlatStyle.Flat;
			btBrowseSymbolB.Image = Resources.Symbols;
			btBrowseSymbolB.Location = new Point(280, 117);
			btBrowseSymbolB.Name = "btBrowseSymbolB";
			btBrowseSymbolB.Size = new Size(23, 23);
			btBrowseSymbolB.TabIndex = 6;
			btBrowseSymbolB.Click += new EventHandler(btBrowseSymbolB_Click);
			//
			// tbSpreadFormula
			//
			tbSpreadFormula.BorderStyle = BorderStyle.FixedSingle;
			tbSpreadFormula.Location = new Point(103, 167);
			tbSpreadFormula.Name = "tbSpreadFormula";
			tbSpreadFormula.Size = new Size(202, 20);
			tbSpreadFormula.TabIndex = 7;
			tbSpreadFormula.Text = "A-B";
			//
			// label3
			//
			label3.Location = new Point(9, 171);
			label3.Name = "label3";
			label3.Size = new Size(101, 16);
			label3.TabIndex = 30;
			label3.Text = "Spread Formula:";
			//
			// label5
			//
			label5.Location = new Point(9, 197);
			label5.Name = "label5";
			label5.Size = new Size(101, 16);
			label5.TabIndex = 31;
			label5.Text = "Adjust Volume:";
			//
			// tbAdjustVolume
			//
			tbAdjustVolume.BorderStyle = BorderStyle.FixedSingle;
			tbAdjustVolume.Location = new Point(103, 195);
			tbAdjustVolume.Name = "tbAdjustVolume";
			tbAdjustVolume.Size = new Size(58, 20);
			tbAdjustVolume.TabIndex = 32;
			//
			// label6
			//
			label6.Location = new Point(167, 197);
			label6.Name = "label6";
			label6.Size = new Size(146, 31);
			label6.TabIndex = 33;
			label6.Text = "This value will be added to result Volume";
			//
			// label7
			//
			label7.AutoSize = true;
			label7.Location = new Point(100, 98);
			label7.Name = "label7";
			label7.Size = new Size(79, 13);
			label7.TabIndex = 34;
			label7.Text = "Symbol A Beta:";
			//
			// label8
			//
			label8.AutoSize = true;
			label8.Location = new Point(100, 142);
			label8.Name = "label8";
			label8.Size = new Size(79, 13);
			label8.TabIndex = 35;
			label8.Text = "Symbol B Beta:";
			//
			// lbSymbolABeta
			//
			lbSymbolABeta.AutoSize = true;
			lbSymbolABeta.ForeColor = SystemColors.GrayText;
			lbSymbolABeta.Location = new Point(179, 98);
			lbSymbolABeta.Name = "lbSymbolABeta";
			lbSymbolABeta.Size = new Size(43, 13);
			lbSymbolABeta.TabIndex = 36;
			lbSymbolABeta.Text = "<none>";
			//
			// lbSymbolBBeta
			//
			lbSymbolBBeta.AutoSize = true;
			lbSymbolBBeta.ForeColor = SystemColors.GrayText;
			lbSymbolBBeta.Location = new Point(179, 142);
			lbSymbolBBeta.Name = "lbSymbolBBeta";
			lbSymbolBBeta.Size = new Size(43, 13);
			lbSymbolBBeta.TabIndex = 37;
			lbSymbolBBeta.Text = "<none>";
			//
			// FrmSpreadProperties
			//
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(317, 362);
			Controls.Add(lbSymbolBBeta);
			Controls.Add(lbSymbolABeta);
			Controls.Add(label8);
			Controls.Add(label7);
			Controls.Add(label6);
			Controls.Add(tbAdjustVolume);
			Controls.Add(label5);
			Controls.Add(tbSpreadFormula);
			Controls.Add(label3);
			Controls.Add(btBrowseSymbolB);
			Controls.Add(btBrowseSymbolA);
			Controls.Add(btOK);
			Controls.Add(btCancel);
			Controls.Add(gbSessions);
			Controls.Add(tbSpreadName);
			Controls.Add(lbSpreadName);
			Controls.Add(label4);
			Controls.Add(nudPrecision);
			Controls.Add(cbMarket);
			Controls.Add(LblMarket);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(tbSymbolB);
			Controls.Add(tbSymbolA);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "FrmSpreadProperties";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Spread Properties";
			FormClosing += new FormClosingEventHandler(SpreadProperties_FormClosing);
			((System.ComponentModel.ISupportInitialize)(nudPrecision)).EndInit();
			gbSessions.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Opens the symbol chooser modally. On OK it puts the symbol in the read-only box, which
		/// only this button fills. If the symbol is not in the collection, the beta label keeps its
		/// earlier text.
		/// </summary>
		private void btBrowseSymbolA_Click(object sender, EventArgs e) {
			FrmChooseSymbol frmBrowser = new FrmChooseSymbol(MainForm.Instance.TickersCollection, MainForm.Instance.TickerGroups);

			if (frmBrowser.ShowDialog(this) == DialogResult.OK) {
				tbSymbolA.Text = frmBrowser.Symbol;

				if (MainForm.Instance.TickersCollection.HasTicker(frmBrowser.Symbol) > 0) {
					BaseWrapper pickedUpSymbol = MainForm.Instance.TickersCollection.Ticker(frmBrowser.Symbol);

					lbSymbolABeta.Text = pickedUpSymbol.Beta.Trim() == "" ? "<none>" : pickedUpSymbol.Beta.Trim();
					lbSymbolABeta.ForeColor = pickedUpSymbol.Beta.Trim() == "" ? Color.Gray : Color.Black;
				}
			}
		}

		/// <summary>
		/// Same steps as the Symbol A browser, applied to Symbol B and its beta label.
		/// </summary>
		private void btBrowseSymbolB_Click(object sender, EventArgs e) {
			FrmChooseSymbol frmBrowser = new FrmChooseSymbol(MainForm.Instance.TickersCollection, MainForm.Instance.TickerGroups);

			if (frmBrowser.ShowDialog(this) == DialogResult.OK) {
				tbSymbolB.Text = frmBrowser.Symbol;

				if (MainForm.Instance.TickersCollection.HasTicker(frmBrowser.Symbol) > 0) {
					BaseWrapper pickedUpSymbol = MainForm.Instance.TickersCollection.Ticker(frmBrowser.Symbol);

					lbSymbolBBeta.Text = pickedUpSymbol.Beta.Trim() == "" ? "<none>" : pickedUpSymbol.Beta.Trim();
					lbSymbolBBeta.ForeColor = pickedUpSymbol.Beta.Trim() == "" ? Color.Gray : Color.Black;
				}
			}
		}

		/// <summary>
		/// Reads the chosen times from FrmTimeSession's static properties after OK and appends a
		/// row. The spread gains the session only when OK rebuilds its list.
		/// </summary>
		private void btNewSession_Click(object sender, EventArgs e) {
			FrmTimeSession frmTSession = new FrmTimeSession(false);

			if (frmTSession.ShowDialog(this) == DialogResult.OK) {
				bSessionsChanged = true;

				Session pickedSession = new Session(FrmTimeSession.StartTime, FrmTimeSession.EndTime);
				// The culture's long time format can differ from the TimeOfDay text that loaded
				// rows and edited rows use.
				ListViewItem item = new ListViewItem(pickedSession.StartTime.ToLongTimeString());

				item.SubItems.Add(pickedSession.EndTime.ToLongTimeString());

				item.Tag = pickedSession;

				lvSessions.Items.Add(item);
			}
		}

		private void btEditSession_Click(object sender, EventArgs e) {
			// Only the first selected row is edited, and nothing happens when no row is selected.
			if (lvSessions.SelectedItems != null && lvSessions.SelectedItems.Count > 0) {
				ListViewItem item = lvSessions.SelectedItems[0];
				Session session = (Session)item.Tag;

				// FrmTimeSession exchanges times through static properties, so they are seeded
				// before the editor is built and read back after OK.
				FrmTimeSession.StartTime = session.StartTime;
				FrmTimeSession.EndTime = session.EndTime;

				FrmTimeSession frmSEdit = new FrmTimeSession(true);

				if (frmSEdit.ShowDialog(this) == DialogResult.OK) {
					bSessionsChanged = true;

					// A new Session replaces the row's Tag, so the spread's own Session is untouched until OK.
					session = new Session(FrmTimeSession.StartTime, FrmTimeSession.EndTime);
					item.Tag = session;

                    item.Text = session.StartTime.TimeOfDay.ToString();
                    item.SubItems[1].Text = session.EndTime.TimeOfDay.ToString();
				}
			}
		}

		/// <summary>
		/// Only the first selected row is removed. The spread keeps that Session until OK rebuilds
		/// the list.
		/// </summary>
		private void btDeleteSession_Click(object sender, EventArgs e) {
			if (lvSessions.SelectedItems != null && lvSessions.SelectedItems.Count > 0) {
				bSessionsChanged = true;

				ListViewItem session = lvSessions.SelectedItems[0];

				lvSessions.Items.Remove(session);
			}
		}

		/// <summary>
		/// Leaves spreadObject unchanged, but FormClosing still runs the chart update.
		/// </summary>
		private void btCancel_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Runs the checks in order: the name, its uniqueness, each symbol, the formula text, the
		/// formula parse, and then the volume. The first failure shows a message, focuses the field
		/// and returns.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e) {
			// Only an exactly empty name fails, so a name made of spaces passes.
			if (tbSpreadName.Text == "") {
				MessageBox.Show(this, "Spread name should not be empty!", "Spread Name", MessageBoxButtons.OK,
				                MessageBoxIcon.Exclamation);
				tbSpreadName.Focus();
				return;
			}

			// A new spread is always checked for a duplicate name, but an edited one only when its
			// name changed, so it does not collide with itself.
			if ((bEditSpread && spreadObject.TickerNameTag != tbSpreadName.Text) || !bEditSpread) {
				// HasSpread returns a count, so any value above zero means the name is taken.
				if (MainForm.Instance.TickersCollection.HasSpread(tbSpreadName.Text) > 0) {
					MessageBox.Show(this, "Spread named '" + tbSpreadName.Text + "' already exists!. Spread should have unique name!",
					                "Spread Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

					tbSpreadName.Focus();
					return;
				}
			}

			// The symbol boxes are read-only and filled only by the browser, so an empty one means
			// no symbol was ever picked.
			if (String.IsNullOrEmpty(tbSymbolA.Text)) {
				MessageBox.Show(this, "'Symbol A' field should not be empty!", "Incorrect spread!", MessageBoxButtons.OK,
				                MessageBoxIcon.Exclamation);

				tbSymbolA.Focus();
				return;
			}

			if (String.IsNullOrEmpty(tbSymbolB.Text)) {
				MessageBox.Show(this, "'Symbol B' field should not be empty!", "Incorrect spread!", MessageBoxButtons.OK,
				                MessageBoxIcon.Exclamation);

				tbSymbolB.Focus();
				return;
			}

			if (String.IsNullOrEmpty(tbSpreadFormula.Text)) {
				MessageBox.Show(this, "Spread formula should not be empty!", "Incorrect spread!", MessageBoxButtons.OK,
				                MessageBoxIcon.Exclamation);

				tbSpreadFormula.Focus();
				return;
			}

			// Build returns null for a formula it cannot parse.
			if (SpreadFormulaFactory.Build(tbSpreadFormula.Text) == null) {
				MessageBox.Show(this, "Incorrect spread formula!", "Incorrect spread!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				tbSpreadFormula.Focus();
				return;
			}

			// Stays 0 when the box is blank, because neither parse runs.
			double adjVolume = 0;
			bool isValidDouble;
			// Blank input, even spaces only, is accepted as 0. Otherwise spaces are stripped, and
			// a second parse treats commas as the decimal point.
			isValidDouble = String.IsNullOrEmpty(tbAdjustVolume.Text.Replace(" ", ""));
			if (!isValidDouble) {
				// The invariant separator is already ".", so this parse handles "12.5" as 12.5.
				// NumberStyles.Float rejects commas, so "1000,5" fails here.
				isValidDouble = double.TryParse(tbAdjustVolume.Text.Replace(" ", "").Replace(".", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), NumberStyles.Float, CultureInfo.InvariantCulture, out adjVolume);
			}
			if (!isValidDouble) {
				// This parse turns "1 000,5" into "1000.5", giving 1000.5. "1,000.5" becomes
				// "1.000.5", which still fails and reaches the error.
				isValidDouble = double.TryParse(tbAdjustVolume.Text.Replace(" ", "").Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), NumberStyles.Float, CultureInfo.InvariantCulture, out adjVolume);
			}

			if (!isValidDouble) {
				MessageBox.Show(this, "Incorrect value for \"Adjust Volume\"!", "Incorrect spread!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				tbAdjustVolume.Focus();
				return;
			}

			// Every check has passed by here. Any earlier return leaves spreadObject untouched.
			spreadObject.TickerNameTag = tbSpreadName.Text;

			spreadObject.SymbolA = tbSymbolA.Text;
			spreadObject.SymbolB = tbSymbolB.Text;
			spreadObject.SpreadFormula = tbSpreadFormula.Text;

			// Only "US" maps to a market. Any other text leaves Market as it was.
			switch (cbMarket.Text) {
				case "US":
					spreadObject.Market = Market.InterContinental;
					break;
			}

			// The spinner has no decimal places, so the cast loses nothing.
			spreadObject.Precision = (int)nudPrecision.Value;
			spreadObject.AdjustVolume = adjVolume;
			// Sessions are replaced wholesale in list order, so deleted rows drop out and new rows
			// are appended.
			spreadObject.Sessions.Clear();

			// Edited rows carry the new Session created in btEditSession_Click, so edits take
			// effect here.
			for (int i = 0; i < lvSessions.Items.Count; i++) {
				Session pickedSession = (Session)lvSessions.Items[i].Tag;

				spreadObject.Sessions.Add(pickedSession);
			}

			// The caller learns the outcome from DialogResult. Close then raises FormClosing.
			DialogResult = DialogResult.OK;
			Close();
		}

        /// <summary>
        /// On OK this runs after the spread's fields have been rewritten, so the update sees the
        /// new values.
        /// </summary>
        private void SpreadProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires on OK, Cancel and the close box alike. bSessionsChanged records
            // whether any session was added, edited or deleted, even if the dialog was then
            // cancelled.
            MainForm.Instance.UpdateTickerCharts(spreadObject.ID, bSessionsChanged);
        }
	}
}
