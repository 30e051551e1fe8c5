/*
 * Keeps every feeder message in a lock-guarded list and mirrors it into a list view by appending
 * only the rows the view lacks. AddMessage may run on any thread, while UpdateMessageItems and
 * showing the window both lead to FillItems on the UI thread. Clear empties the list and the view
 * together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrareNex.DataFeed;

namespace BrareNex.UI
{
	/// <summary>
	/// Non-modal log of the feeders' messages. Messages come from the feeder threads; they are
	/// kept in a list and the view is brought up to date on the UI thread. Closing the window
	/// only hides it, because the main form keeps one instance for the whole session.
	/// </summary>
	public class FrmFeedersLog : Form
	{
		private class FeederMessage
		{
			public DateTime Time;
			public EDataFeed Feeder;
			public FeederMessageType Type;
			public string Text;
		}

		private System.ComponentModel.Container components = null;
		private ListView _lvMessages;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private Button _btClear;
		private Button _btClose;

		/// <summary>
		/// Guarded by its own lock; the view holds one row for each of its first Items.Count
		/// entries.
		/// </summary>
		private readonly List<FeederMessage> lMessages = new List<FeederMessage>();

		public FrmFeedersLog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds a message; with bUpdate the view is brought up to date at once.
		/// </summary>
		public void AddMessage(EDataFeed feeder, FeederMessageType type, string message, bool bUpdate)
		{
			// The lock keeps FillItems from reading the list while a feeder thread is adding to
			// it.
			lock (lMessages)
			{
				FeederMessage fm = new FeederMessage();
				fm.Time = DateTime.Now;
				fm.Feeder = feeder;
				fm.Type = type;
				fm.Text = message;
				lMessages.Add(fm);
			}
			if (bUpdate)
				UpdateMessageItems(true);
		}

		/// <summary>
		/// Shows the messages not shown yet, on the UI thread; with bScrollToLast the newest one
		/// is scrolled into view. Before the window is first shown there is nothing to update: the
		/// list is filled when it appears.
		/// </summary>
		public void UpdateMessageItems(bool bScrollToLast)
		{
			// Without a handle there is no UI thread to post to and BeginInvoke would throw;
			// OnVisibleChanged fills the view later instead.
			if (!IsHandleCreated)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new Action<bool>(FillItems), bScrollToLast);
				return;
			}
			FillItems(bScrollToLast);
		}

		private void FillItems(bool bScrollToLast)
		{
			lock (lMessages)
			{
				// A view longer than the list cannot be a prefix of it, so it is rebuilt from the
				// first message.
				if (_lvMessages.Items.Count > lMessages.Count)
					_lvMessages.Items.Clear();
				_lvMessages.BeginUpdate();
				// Starts after the last shown row: with 3 rows shown and 5 messages, only messages
				// 3 and 4 are added.
				for (int i = _lvMessages.Items.Count; i < lMessages.Count; i++)
				{
					FeederMessage fm = lMessages[i];
					ListViewItem li = new ListViewItem(fm.Time.ToString("HH:mm:ss"));
					li.SubItems.Add(fm.Feeder.ToString());
					li.SubItems.Add(fm.Type.ToString());
					li.SubItems.Add(fm.Text);
					if (fm.Type == FeederMessageType.Error)
						li.ForeColor = System.Drawing.Color.Red;
					_lvMessages.Items.Add(li);
				}
				_lvMessages.EndUpdate();
			}
			if (bScrollToLast && _lvMessages.Items.Count > 0)
				_lvMessages.EnsureVisible(_lvMessages.Items.Count - 1);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
				FillItems(true);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only a close by the user is turned into a hide; other close reasons, such as the
			// application exiting, let the form close.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}

		private void _btClear_Click(object sender, EventArgs e)
		{
			lock (lMessages)
			{
				lMessages.Clear();
				_lvMessages.Items.Clear();
			}
		}

		private void _btClose_Click(object sender, EventArgs e)
		{
			Hide();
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
			this._lvMessages = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this._btClear = new System.Windows.Forms.Button();
			this._btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lvMessages
			// 
			this._lvMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._lvMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4});
			this._lvMessages.FullRowSelect = true;
			this._lvMessages.Location = new System.Drawing.Point(8, 8);
			this._lvMessages.Name = "_lvMessages";
			this._lvMessages.Size = new System.Drawing.Size(560, 250);
			this._lvMessages.TabIndex = 0;
			this._lvMessages.UseCompatibleStateImageBehavior = false;
			this._lvMessages.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Time";
			this.columnHeader1.Width = 60;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Feeder";
			this.columnHeader2.Width = 70;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Type";
			this.columnHeader3.Width = 60;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Message";
			this.columnHeader4.Width = 360;
			// 
			// _btClear
			// 
			this._btClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClear.Location = new System.Drawing.Point(418, 266);
			this._btClear.Name = "_btClear";
			this._btClear.Size = new System.Drawing.Size(72, 25);
			this._btClear.TabIndex = 1;
			this._btClear.Text = "Clear";
			this._btClear.Click += new System.EventHandler(this._btClear_Click);
			// 
			// _btClose
			// 
			this._btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(496, 266);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 2;
			this._btClose.Text = "Close";
			this._btClose.Click += new System.EventHandler(this._btClose_Click);
			// 
			// FrmFeedersLog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btClose;
			this.ClientSize = new System.Drawing.Size(576, 299);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._btClear);
			this.Controls.Add(this._lvMessages);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmFeedersLog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Feeders Log";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
