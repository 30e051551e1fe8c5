/*
 * Shows one row per feeder with its installed flag and connection state, read from the data
 * manager singleton. The open window registers itself in a static field on load and clears it when
 * closed. This lets UpdateStateSt, which other threads may call, reach the window and queue a
 * refresh onto its UI thread.
 */
using System;
using System.Windows.Forms;
using BrareNex.DataFeed;

namespace BrareNex.UI
{
	/// <summary>
	/// Shows whether each feeder is installed and the state of its connection. The data manager
	/// calls UpdateStateSt on every status change, which refreshes the window if it is open.
	/// </summary>
	public class FrmFeedersConnectionState : Form
	{
		private static FrmFeedersConnectionState stInstance;

		private System.ComponentModel.Container components = null;
		private ListView _lvFeeders;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private Button _btClose;

		public FrmFeedersConnectionState()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Callable from any thread; does nothing while no window is open.
		/// </summary>
		public static void UpdateStateSt()
		{
			// Copied to a local so that a close on the UI thread, which nulls the field, cannot
			// leave f null between the check and the call.
			FrmFeedersConnectionState f = stInstance;
			if (f != null && f.IsHandleCreated)
				f.BeginInvoke(new VoidHandler(f.UpdateState));
		}

		private void UpdateState()
		{
			SymbolDataManager sdm = SymbolDataManager.Instance;
			// The rows are rebuilt from scratch on each refresh, four in a fixed order, inside
			// BeginUpdate/EndUpdate so the list redraws once.
			_lvFeeders.BeginUpdate();
			_lvFeeders.Items.Clear();
			AddFeeder("IQFeed", sdm.IQFeedInitialized, sdm.IQStatus);
			AddFeeder("Yahoo!", sdm.WTFeedInitialized, sdm.WTStatus);
			AddFeeder("IB", sdm.IBFeedInitialized, sdm.IBStatus);
			AddFeeder("OpenTick", sdm.OTFeedInitialized, sdm.OTStatus);
			_lvFeeders.EndUpdate();
		}

		private void AddFeeder(string name, bool bInstalled, EDFStatus status)
		{
			ListViewItem li = new ListViewItem(name);
			li.SubItems.Add(bInstalled ? "Yes" : "No");
			li.SubItems.Add(status.ToString());
			_lvFeeders.Items.Add(li);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			stInstance = this;
			UpdateState();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			stInstance = null;
			base.OnFormClosed(e);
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
			this._lvFeeders = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this._btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lvFeeders
			// 
			this._lvFeeders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this._lvFeeders.FullRowSelect = true;
			this._lvFeeders.Location = new System.Drawing.Point(8, 8);
			this._lvFeeders.Name = "_lvFeeders";
			this._lvFeeders.Size = new System.Drawing.Size(300, 100);
			this._lvFeeders.TabIndex = 0;
			this._lvFeeders.UseCompatibleStateImageBehavior = false;
			this._lvFeeders.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Feeder";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Installed";
			this.columnHeader2.Width = 70;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "State";
			this.columnHeader3.Width = 110;
			// 
			// _btClose
			// 
			this._btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(236, 116);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 1;
			this._btClose.Text = "Close";
			// 
			// FrmFeedersConnectionState
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btClose;
			this.ClientSize = new System.Drawing.Size(316, 149);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._lvFeeders);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmFeedersConnectionState";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Feeders Connection State";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
