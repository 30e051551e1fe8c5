/*
 * Reads a CSV file into bars keyed by date, merges them with the ticker's stored day or minute
 * records, and writes the result back in date order. ParseBars does the reading and collects
 * unreadable lines. The Import handler picks the data file from the cycle, does the merge and
 * reports the counts. Tick data is refused in the constructor by disabling Browse and Import.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BrareNex.Collections;

namespace BrareNex.UI
{
	/// <summary>
	/// Imports a CSV file written in the layout of the program's own export
	/// (DATE,OPEN,HIGH,LOW,CLOSE,VOLUME, dates MM/dd/yyyy[ HH:mm], invariant numbers) into the
	/// ticker's day or minute data file. Imported bars replace stored bars of the same date and
	/// the rest are kept; lines that cannot be read are listed and skipped.
	/// </summary>
	public class FrmImportData : Form
	{
		public enum CycleBase
		{
			TICK,
			MINUTE,
			DAY
		}

		/// <summary>
		/// Tried in turn, so the time and its seconds are optional; one-digit month, day and hour
		/// are accepted as well as two-digit ones.
		/// </summary>
		private static readonly string[] asDateFormats = new string[] { "M/d/yyyy H:mm:ss", "M/d/yyyy H:mm", "M/d/yyyy" };

		private System.ComponentModel.Container components = null;
		private Label _lbTicker;
		private Label _lbFile;
		private TextBox _tbFile;
		private Button _btBrowse;
		private Label _lbErrors;
		private ListBox _lbBadLines;
		private Label _lbResult;
		private Button _btImport;
		private Button _btClose;
		private OpenFileDialog _ofImport;

		private TickerWrapper twTicker;
		private CycleBase cbCycle;

		public FrmImportData(TickerWrapper tw, CycleBase cb)
		{
			InitializeComponent();

			twTicker = tw;
			cbCycle = cb;
			_lbTicker.Text = "Ticker: " + tw.TickerNameTag + "   Data: " + cb.ToString();
			if (cb == CycleBase.TICK)
			{
				_lbResult.Text = "Import of tick data is not supported.";
				_btImport.Enabled = _btBrowse.Enabled = false;
			}
		}

		private void _btBrowse_Click(object sender, EventArgs e)
		{
			if (_ofImport.ShowDialog(this) == DialogResult.OK)
				_tbFile.Text = _ofImport.FileName;
		}

		/// <summary>
		/// Reads the CSV lines into bars keyed by date; a later line of the same date wins. The
		/// header line and empty lines are skipped, the others that cannot be read go to badLines.
		/// </summary>
		internal static SortedDictionary<double, double[]> ParseBars(TextReader reader, bool bDays, List<string> badLines)
		{
			SortedDictionary<double, double[]> bars = new SortedDictionary<double, double[]>();
			string line;
			int n = 0;
			while ((line = reader.ReadLine()) != null)
			{
				// n counts every line, blank ones too, so the numbers in badLines match the file
				// and only a header on the very first line is skipped.
				n++;
				if (line.Trim().Length == 0)
					continue;
				if (n == 1 && line.TrimStart().StartsWith("DATE", StringComparison.OrdinalIgnoreCase))
					continue;

				string[] fields = line.Split(',');
				// A number written with a decimal comma splits into extra fields, so such a line
				// is reported here rather than as a bad number.
				if (fields.Length != 6)
				{
					badLines.Add("Line " + n + ": 6 fields expected: " + line);
					continue;
				}
				DateTime dt;
				if (!DateTime.TryParseExact(fields[0].Trim(), asDateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				{
					badLines.Add("Line " + n + ": bad date: " + line);
					continue;
				}
				if (bDays)
					dt = dt.Date;

				double[] bar = new double[6];
				bar[0] = dt.ToOADate();
				bool bOK = true;
				// Stops at the first field that fails, and the whole bar is then dropped.
				for (int i = 1; i < 6 && bOK; i++)
					bOK = double.TryParse(fields[i].Trim(), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out bar[i]);
				if (!bOK)
				{
					badLines.Add("Line " + n + ": bad number: " + line);
					continue;
				}
				// The key is the OLE Automation date, which is also kept in bar[0].
				bars[bar[0]] = bar;
			}
			return bars;
		}

		private void _btImport_Click(object sender, EventArgs e)
		{
			if (!File.Exists(_tbFile.Text))
			{
				MessageBox.Show(this, "Choose the CSV file to import.", "Import Symbol Data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string sDataFile = cbCycle == CycleBase.DAY ? twTicker.DayFileName : twTicker.MinuteFileName;
			List<string> lBad = new List<string>();
			Cursor = Cursors.WaitCursor;
			try
			{
				SortedDictionary<double, double[]> bars;
				using (StreamReader sr = new StreamReader(_tbFile.Text))
					bars = ParseBars(sr, cbCycle == CycleBase.DAY, lBad);

				// Counts the distinct dates read, including those that will replace stored bars.
				int iImported = bars.Count;
				if (iImported > 0)
				{
					// Stored records are added only for dates the file lacks, so imported bars
					// win. Nothing is read or written when no line was usable.
					foreach (double[] r in HistoryEditor.ReadRecords(sDataFile, 6))
						if (!bars.ContainsKey(r[0]))
							bars[r[0]] = r;
					// SortedDictionary yields its values in key order, so the file is rewritten
					// sorted by date.
					HistoryEditor.WriteRecords(sDataFile, bars.Values);
				}

				_lbBadLines.Items.Clear();
				foreach (string s in lBad)
					_lbBadLines.Items.Add(s);
				_lbResult.Text = iImported + " bars imported, " + lBad.Count + " bad lines skipped.";
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Failed to import data : " + ex.Message, "Import Symbol Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void _btClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this._lbTicker = new System.Windows.Forms.Label();
			this._lbFile = new System.Windows.Forms.Label();
			this._tbFile = new System.Windows.Forms.TextBox();
			this._btBrowse = new System.Windows.Forms.Button();
			this._lbErrors = new System.Windows.Forms.Label();
			this._lbBadLines = new System.Windows.Forms.ListBox();
			this._lbResult = new System.Windows.Forms.Label();
			this._btImport = new System.Windows.Forms.Button();
			this._btClose = new System.Windows.Forms.Button();
			this._ofImport = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// _lbTicker
			// 
			this._lbTicker.Location = new System.Drawing.Point(12, 9);
			this._lbTicker.Name = "_lbTicker";
			this._lbTicker.Size = new System.Drawing.Size(416, 16);
			this._lbTicker.TabIndex = 0;
			// 
			// _lbFile
			// 
			this._lbFile.Location = new System.Drawing.Point(12, 35);
			this._lbFile.Name = "_lbFile";
			this._lbFile.Size = new System.Drawing.Size(56, 16);
			this._lbFile.TabIndex = 1;
			this._lbFile.Text = "CSV file:";
			// 
			// _tbFile
			// 
			this._tbFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbFile.Location = new System.Drawing.Point(72, 32);
			this._tbFile.Name = "_tbFile";
			this._tbFile.Size = new System.Drawing.Size(324, 20);
			this._tbFile.TabIndex = 2;
			// 
			// _btBrowse
			// 
			this._btBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btBrowse.Location = new System.Drawing.Point(400, 31);
			this._btBrowse.Name = "_btBrowse";
			this._btBrowse.Size = new System.Drawing.Size(28, 22);
			this._btBrowse.TabIndex = 3;
			this._btBrowse.Text = "...";
			this._btBrowse.Click += new System.EventHandler(this._btBrowse_Click);
			// 
			// _lbErrors
			// 
			this._lbErrors.Location = new System.Drawing.Point(12, 62);
			this._lbErrors.Name = "_lbErrors";
			this._lbErrors.Size = new System.Drawing.Size(200, 16);
			this._lbErrors.TabIndex = 4;
			this._lbErrors.Text = "Lines that could not be read:";
			// 
			// _lbBadLines
			// 
			this._lbBadLines.HorizontalScrollbar = true;
			this._lbBadLines.IntegralHeight = false;
			this._lbBadLines.Location = new System.Drawing.Point(12, 80);
			this._lbBadLines.Name = "_lbBadLines";
			this._lbBadLines.Size = new System.Drawing.Size(416, 140);
			this._lbBadLines.TabIndex = 5;
			// 
			// _lbResult
			// 
			this._lbResult.Location = new System.Drawing.Point(12, 232);
			this._lbResult.Name = "_lbResult";
			this._lbResult.Size = new System.Drawing.Size(260, 16);
			this._lbResult.TabIndex = 6;
			// 
			// _btImport
			// 
			this._btImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btImport.Location = new System.Drawing.Point(278, 228);
			this._btImport.Name = "_btImport";
			this._btImport.Size = new System.Drawing.Size(72, 25);
			this._btImport.TabIndex = 7;
			this._btImport.Text = "Import";
			this._btImport.Click += new System.EventHandler(this._btImport_Click);
			// 
			// _btClose
			// 
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(356, 228);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 8;
			this._btClose.Text = "Close";
			this._btClose.Click += new System.EventHandler(this._btClose_Click);
			// 
			// _ofImport
			// 
			this._ofImport.DefaultExt = "csv";
			this._ofImport.Filter = "CSV File (*.csv)|*.csv|All files (*.*)|*.*";
			this._ofImport.Title = "Import Symbol Data";
			// 
			// FrmImportData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 261);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._btImport);
			this.Controls.Add(this._lbResult);
			this.Controls.Add(this._lbBadLines);
			this.Controls.Add(this._lbErrors);
			this.Controls.Add(this._btBrowse);
			this.Controls.Add(this._tbFile);
			this.Controls.Add(this._lbFile);
			this.Controls.Add(this._lbTicker);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmImportData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Symbol Data";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
