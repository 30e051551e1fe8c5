/*
 * Loads a ticker's tick, minute or day data file into a DataTable shown in a grid, and writes the
 * edited rows back to that file. The constructor picks the file and the date format from the cycle
 * base and reads raw records through ReadRecords. It then accepts the loaded rows, so only later
 * edits count as changes. Save turns the rows that remain into double arrays, sorts them, rewrites
 * the file through WriteRecords and calls SimpleDataManager.StOnDataSaved. Closing the form with
 * pending changes offers to save them first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Melsator.Finance;
using BrareNex.Collections;
using BrareNex.DataFeed;

namespace BrareNex.UI
{
	/// <summary>
	/// Shows the bars (or ticks) stored for a ticker at one cycle and saves the edited rows back
	/// to the ticker's data file, sorted by date. Open charts of the ticker reload after a save.
	/// </summary>
	public class HistoryEditor : Form
	{
		private System.ComponentModel.Container components = null;
		private DataGridView _dgvBars;
		private Label _lbInfo;
		private Button _btSave;
		private Button _btClose;

		private string sFileName;
		private DataCycleBase dcBase;
		private DataTable dtBars;

		public HistoryEditor(TickerWrapper tw, DataCycleBase db)
		{
			InitializeComponent();

			dcBase = db;
			string sFormat;
			// Every base other than TICK and MINUTE reads the day file and shows dates without a
			// time.
			if (db == DataCycleBase.TICK)
			{
				sFileName = tw.TickFileName;
				sFormat = "MM/dd/yyyy HH:mm:ss";
			}
			else if (db == DataCycleBase.MINUTE)
			{
				sFileName = tw.MinuteFileName;
				sFormat = "MM/dd/yyyy HH:mm";
			}
			else
			{
				sFileName = tw.DayFileName;
				sFormat = "MM/dd/yyyy";
			}
			Text = "History Editor - " + tw.TickerNameTag + " (" + (db == DataCycleBase.TICK ? "TICK" : db == DataCycleBase.MINUTE ? "MINUTE" : "DAY") + ")";

			dtBars = new DataTable("Bars");
			dtBars.Columns.Add("Date", typeof(DateTime));
			// A record is the date as an OLE Automation double followed by these fields, so a tick
			// record holds 3 doubles and a bar record holds 6.
			string[] asFields = db == DataCycleBase.TICK ? new string[] { "Price", "Volume" } : new string[] { "Open", "High", "Low", "Close", "Volume" };
			foreach (string s in asFields)
				dtBars.Columns.Add(s, typeof(double));

			foreach (double[] r in ReadRecords(sFileName, asFields.Length + 1))
			{
				object[] row = new object[r.Length];
				row[0] = DateTime.FromOADate(r[0]);
				for (int i = 1; i < r.Length; i++)
					row[i] = r[i];
				dtBars.Rows.Add(row);
			}
			// Marking the loaded rows unchanged makes GetChanges return null until the user edits,
			// which the prompt in OnFormClosing relies on.
			dtBars.AcceptChanges();

			_dgvBars.DataSource = dtBars;
			_dgvBars.Columns[0].DefaultCellStyle.Format = sFormat;
			_lbInfo.Text = dtBars.Rows.Count.ToString() + " records in " + Path.GetFileName(sFileName);
		}

		/// <summary>
		/// Reads every record of a data file, each of the given number of doubles (date first).
		/// A missing file gives no records.
		/// </summary>
		internal static List<double[]> ReadRecords(string fileName, int fields)
		{
			List<double[]> l = new List<double[]>();
			if (!File.Exists(fileName))
				return l;

			// The finally block releases the lock even when reading throws.
			Aux.LockFile(fileName);
			try
			{
				using (BinaryReader br = Aux.GetReader(fileName))
				{
					// Only whole records are read: a 100-byte file of 3-field records, 24 bytes
					// each, gives 4 records, and the last 4 bytes are ignored.
					long n = br.BaseStream.Length / (fields * sizeof(double));
					for (long i = 0; i < n; i++)
					{
						double[] r = new double[fields];
						for (int j = 0; j < fields; j++)
							r[j] = br.ReadDouble();
						l.Add(r);
					}
				}
			}
			finally
			{
				Aux.UnlockFile(fileName);
			}
			return l;
		}

		/// <summary>
		/// Replaces the contents of a data file with the records, in the order given.
		/// </summary>
		internal static void WriteRecords(string fileName, IEnumerable<double[]> records)
		{
			Aux.LockFile(fileName);
			try
			{
				using (BinaryWriter bw = Aux.GetWriter(fileName))
				{
					// Truncating first removes the old bytes when the new data is shorter than the
					// file.
					bw.BaseStream.SetLength(0);
					foreach (double[] r in records)
						foreach (double d in r)
							bw.Write(d);
				}
			}
			finally
			{
				Aux.UnlockFile(fileName);
			}
		}

		private bool Save()
		{
			_dgvBars.EndEdit();
			List<double[]> lRecords = new List<double[]>();
			foreach (DataRow row in dtBars.Rows)
			{
				// Deleted rows stay in Rows until AcceptChanges, and reading their values throws,
				// so they are skipped.
				if (row.RowState == DataRowState.Deleted)
					continue;
				double[] r = new double[dtBars.Columns.Count];
				for (int i = 0; i < r.Length; i++)
				{
					if (row.IsNull(i))
					{
						MessageBox.Show(this, "A row has an empty " + dtBars.Columns[i].ColumnName + " cell. Fill it in or delete the row.", "History Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					// Column 0 is turned back into an OA date; the other columns are unboxed from
					// their double cells.
					r[i] = i == 0 ? ((DateTime)row[0]).ToOADate() : (double)row[i];
				}
				lRecords.Add(r);
			}
			// Readers search the files by date, so the records are written in date order.
			lRecords.Sort(delegate(double[] a, double[] b) { return a[0].CompareTo(b[0]); });

			try
			{
				WriteRecords(sFileName, lRecords);
			}
			catch (Exception e)
			{
				MessageBox.Show(this, "Failed to save data : " + e.Message, "History Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Changes are accepted only after a successful write, so a failed save leaves them
			// pending and closing the form still asks.
			dtBars.AcceptChanges();
			_lbInfo.Text = lRecords.Count.ToString() + " records in " + Path.GetFileName(sFileName);
			SimpleDataManager.StOnDataSaved(sFileName, dcBase);
			return true;
		}

		private void _btSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void _btClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			_dgvBars.EndEdit();
			// Yes closes the form only if Save succeeds, No closes it and drops the edits, and
			// Cancel keeps it open.
			if (dtBars.GetChanges() != null)
			{
				switch (MessageBox.Show(this, "Save the changes?", "History Editor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.Yes:
						e.Cancel = !Save();
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
			base.OnFormClosing(e);
		}

		private void _dgvBars_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Bad cell input is reported in the status label, and the grid's default error dialog
			// is not shown.
			_lbInfo.Text = "Invalid value: " + e.Exception.Message;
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
			this._dgvBars = new System.Windows.Forms.DataGridView();
			this._lbInfo = new System.Windows.Forms.Label();
			this._btSave = new System.Windows.Forms.Button();
			this._btClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._dgvBars)).BeginInit();
			this.SuspendLayout();
			// 
			// _dgvBars
			// 
			this._dgvBars.AllowUserToResizeRows = false;
			this._dgvBars.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._dgvBars.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this._dgvBars.Location = new System.Drawing.Point(8, 8);
			this._dgvBars.Name = "_dgvBars";
			this._dgvBars.RowHeadersWidth = 24;
			this._dgvBars.Size = new System.Drawing.Size(576, 360);
			this._dgvBars.TabIndex = 0;
			this._dgvBars.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this._dgvBars_DataError);
			// 
			// _lbInfo
			// 
			this._lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._lbInfo.Location = new System.Drawing.Point(8, 380);
			this._lbInfo.Name = "_lbInfo";
			this._lbInfo.Size = new System.Drawing.Size(410, 16);
			this._lbInfo.TabIndex = 1;
			// 
			// _btSave
			// 
			this._btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btSave.Location = new System.Drawing.Point(434, 376);
			this._btSave.Name = "_btSave";
			this._btSave.Size = new System.Drawing.Size(72, 25);
			this._btSave.TabIndex = 2;
			this._btSave.Text = "Save";
			this._btSave.Click += new System.EventHandler(this._btSave_Click);
			// 
			// _btClose
			// 
			this._btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(512, 376);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 3;
			this._btClose.Text = "Close";
			this._btClose.Click += new System.EventHandler(this._btClose_Click);
			// 
			// HistoryEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 409);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._btSave);
			this.Controls.Add(this._lbInfo);
			this.Controls.Add(this._dgvBars);
			this.MinimizeBox = false;
			this.Name = "HistoryEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "History Editor";
			((System.ComponentModel.ISupportInitialize)(this._dgvBars)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
