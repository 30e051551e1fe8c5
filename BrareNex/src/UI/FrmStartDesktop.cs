/*
 * Chooses the desktop to open at start-up from a DesktopCollection. The constructor fills the list
 * and preselects the collection's last desktop. OnLoad can end the dialog before it is shown,
 * either when the collection is empty or when the configuration asks for the last desktop
 * automatically. Otherwise the Open and Empty Desktop buttons write the static Desktop and close
 * with OK.
 */
using System;
using System.Windows.Forms;
using BrareNex.Collections;

namespace BrareNex.UI
{
	/// <summary>
	/// Start-up desktop chooser. With "load desktop on start-up" set to the previous or the
	/// default desktop, the marked desktop of the collection is taken without asking; otherwise
	/// the user picks one, or none for an empty desktop. The choice is left in the static
	/// Desktop (null for none) when the dialog ends with OK.
	/// </summary>
	public class FrmStartDesktop : Form
	{
		/// <summary>
		/// Static so the caller can read it after the form is disposed; the constructor resets it
		/// to null on each use.
		/// </summary>
		public static BrareNexDesktop Desktop;

		private System.ComponentModel.Container components = null;
		private Label _lbInfo;
		private ListView _lvList;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button _btLoad;
		private Button _btEmpty;

		private DesktopCollection _dCollection;

		public FrmStartDesktop(DesktopCollection dc)
		{
			InitializeComponent();

			_dCollection = dc;
			Desktop = null;

			foreach (BrareNexDesktop dsk in dc.Collection)
			{
				ListViewItem li = new ListViewItem(dsk.sName);
				li.SubItems.Add(dsk.sCreationData);
				li.Tag = dsk;
				// Matched by reference, so only the very object held as LastDesktop is
				// preselected, which also enables Open below.
				li.Selected = object.ReferenceEquals(dsk, dc.LastDesktop);
				_lvList.Items.Add(li);
			}
			_btLoad.Enabled = _lvList.SelectedItems.Count > 0;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Nothing to choose from: start with the empty desktop and leave the marks alone.
			if (_dCollection.Collection.Count == 0)
			{
				// Setting DialogResult during load closes the dialog before the user sees it,
				// returning Cancel with Desktop still null.
				DialogResult = DialogResult.Cancel;
				return;
			}

			Config cfg = MainForm.AppConfig;
			// All three tests must pass, with either flag enough. For example, with start-up
			// loading on, Previous off, Default on and a LastDesktop set, the dialog returns OK
			// with that desktop unseen; with LastDesktop null, the list is shown.
			if (cfg.LoadDesktopOnStartUP && (cfg.LoadDesktopPrevious || cfg.LoadDesktopDefault) && _dCollection.LastDesktop != null)
			{
				Desktop = _dCollection.LastDesktop;
				DialogResult = DialogResult.OK;
			}
		}

		private void _lvList_SelectedIndexChanged(object sender, EventArgs e)
		{
			_btLoad.Enabled = _lvList.SelectedItems.Count > 0;
		}

		private void _btLoad_Click(object sender, EventArgs e)
		{
			// Needed because a double-click on the list runs this same handler and may arrive with
			// nothing selected.
			if (_lvList.SelectedItems.Count == 0)
				return;
			Desktop = (BrareNexDesktop)_lvList.SelectedItems[0].Tag;
			DialogResult = DialogResult.OK;
		}

		private void _btEmpty_Click(object sender, EventArgs e)
		{
			// _btEmpty is also the CancelButton, so Esc gives an OK result with no desktop rather
			// than Cancel.
			Desktop = null;
			DialogResult = DialogResult.OK;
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
			this._lbInfo = new System.Windows.Forms.Label();
			this._lvList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this._btLoad = new System.Windows.Forms.Button();
			this._btEmpty = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbInfo
			// 
			this._lbInfo.Location = new System.Drawing.Point(12, 9);
			this._lbInfo.Name = "_lbInfo";
			this._lbInfo.Size = new System.Drawing.Size(326, 16);
			this._lbInfo.TabIndex = 0;
			this._lbInfo.Text = "Choose the desktop to open:";
			// 
			// _lvList
			// 
			this._lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this._lvList.FullRowSelect = true;
			this._lvList.HideSelection = false;
			this._lvList.Location = new System.Drawing.Point(12, 28);
			this._lvList.MultiSelect = false;
			this._lvList.Name = "_lvList";
			this._lvList.Size = new System.Drawing.Size(326, 170);
			this._lvList.TabIndex = 1;
			this._lvList.UseCompatibleStateImageBehavior = false;
			this._lvList.View = System.Windows.Forms.View.Details;
			this._lvList.SelectedIndexChanged += new System.EventHandler(this._lvList_SelectedIndexChanged);
			this._lvList.DoubleClick += new System.EventHandler(this._btLoad_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 170;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Created";
			this.columnHeader2.Width = 130;
			// 
			// _btLoad
			// 
			this._btLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btLoad.Location = new System.Drawing.Point(146, 206);
			this._btLoad.Name = "_btLoad";
			this._btLoad.Size = new System.Drawing.Size(72, 25);
			this._btLoad.TabIndex = 2;
			this._btLoad.Text = "Open";
			this._btLoad.Click += new System.EventHandler(this._btLoad_Click);
			// 
			// _btEmpty
			// 
			this._btEmpty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btEmpty.Location = new System.Drawing.Point(224, 206);
			this._btEmpty.Name = "_btEmpty";
			this._btEmpty.Size = new System.Drawing.Size(114, 25);
			this._btEmpty.TabIndex = 3;
			this._btEmpty.Text = "Empty Desktop";
			this._btEmpty.Click += new System.EventHandler(this._btEmpty_Click);
			// 
			// FrmStartDesktop
			// 
			this.AcceptButton = this._btLoad;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btEmpty;
			this.ClientSize = new System.Drawing.Size(350, 239);
			this.Controls.Add(this._btEmpty);
			this.Controls.Add(this._btLoad);
			this.Controls.Add(this._lvList);
			this.Controls.Add(this._lbInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmStartDesktop";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Start Desktop";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
