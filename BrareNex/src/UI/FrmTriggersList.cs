/*
 * Shows the triggers held by SymbolDataManager at construction, one row per trigger, with its name
 * and four feed symbols in the column order of the designer. The list is filled once, so triggers
 * loaded later need a new form.
 */
using System;
using System.Windows.Forms;
using BrareNex.DataFeed;
using Melsator.Finance.DataProvider;

namespace BrareNex.UI
{
	/// <summary>
	/// Lists the TCPTrade triggers loaded from the server with the symbol each feeder uses.
	/// </summary>
	public class FrmTriggersList : Form
	{
		private System.ComponentModel.Container components = null;
		private ListView _lvTriggers;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private Button _btClose;

		public FrmTriggersList()
		{
			InitializeComponent();

			// Each SubItem lines up with a header: IQSymb, IBSymb, WTSymb and OTSymb fill the
			// second to fifth columns.
			foreach (TCPTradeTriggerS t in SymbolDataManager.Instance.Triggers)
			{
				ListViewItem li = new ListViewItem(t.Name);
				li.SubItems.Add(t.IQSymb);
				li.SubItems.Add(t.IBSymb);
				li.SubItems.Add(t.WTSymb);
				li.SubItems.Add(t.OTSymb);
				_lvTriggers.Items.Add(li);
			}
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
			this._lvTriggers = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this._btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lvTriggers
			// 
			this._lvTriggers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._lvTriggers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5});
			this._lvTriggers.FullRowSelect = true;
			this._lvTriggers.Location = new System.Drawing.Point(8, 8);
			this._lvTriggers.Name = "_lvTriggers";
			this._lvTriggers.Size = new System.Drawing.Size(400, 220);
			this._lvTriggers.TabIndex = 0;
			this._lvTriggers.UseCompatibleStateImageBehavior = false;
			this._lvTriggers.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Trigger";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "IQFeed";
			this.columnHeader2.Width = 70;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "IB";
			this.columnHeader3.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Yahoo!";
			this.columnHeader4.Width = 70;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "OpenTick";
			this.columnHeader5.Width = 70;
			// 
			// _btClose
			// 
			this._btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(336, 236);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 1;
			this._btClose.Text = "Close";
			// 
			// FrmTriggersList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btClose;
			this.ClientSize = new System.Drawing.Size(416, 269);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._lvTriggers);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmTriggersList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "List of Triggers";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
