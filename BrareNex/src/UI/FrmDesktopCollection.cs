/*
 * Manages a DesktopCollection of BrareNexDesktop snapshots in a dialog with a name column and a
 * creation-time column; each row's Tag holds its desktop. Build snapshots MainForm's current
 * layout and asks for a name until it is new, replacing an existing one, or the user cancels. Load
 * applies the selected desktop to MainForm. Rename, Remove, Import and Export edit the collection
 * or move a desktop through an XML file. Build, Rename and Remove also keep MainForm's
 * IsLastDesktop and LastDesktopName in step. Rename and Remove index the collection by row
 * position, relying on UpdateDesktopsList having filled rows in collection order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using BrareNex.Collections;

namespace BrareNex.UI
{
	/// <summary>
	/// Summary description for Desktops.
	/// </summary>
	public class FrmDesktopCollection : Form
	{
		#region Private Variables

		/// <summary>
		/// Set once by the constructor; every handler reads and changes desktops through this
		/// reference.
		/// </summary>
		private BrareNex.Collections.DesktopCollection _dCollection = null;

		#endregion

		#region Designer variables

		private System.Windows.Forms.Button _btBuild;
		private System.Windows.Forms.Button _btRemove;
		private System.Windows.Forms.Button _btImport;
		private System.Windows.Forms.Button _btExport;
		private System.Windows.Forms.ListView _lvList;
		private System.Windows.Forms.Button _btClose;
		private System.Windows.Forms.Label _lbInfo;
		private System.Windows.Forms.Button _btLoad;
		private System.Windows.Forms.Button _btSetDefault;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.OpenFileDialog _ofImport;
		private System.Windows.Forms.SaveFileDialog _sfExport;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button _btRename;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Construction and initialization

		public FrmDesktopCollection(BrareNex.Collections.DesktopCollection dc)
		{
			 // Init visual designer components
			   InitializeComponent();

            // Store desktops collection internally
			   _dCollection = dc;

		} // Desktops()

		#endregion

		#region Control events

		// Clear attached desktops list
		public void UpdateDesktopsList() 
		{
			// Rebuilds both columns from the collection in order, so row i matches collection item
			// i. The buttons are refreshed afterwards because clearing drops the selection.
			_lvList.Items.Clear();
			ListViewItem li;

			foreach (BrareNexDesktop dsk in _dCollection.Collection) {
				li = new ListViewItem(dsk.sName);
				li.SubItems.Add(dsk.sCreationData);
				li.Tag = dsk;
				_lvList.Items.Add(li);
			} // foreach

			UpdateInterface();

		} // UpdateDesktopsList()

		#endregion

		#region Form Overrides

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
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
			this._btBuild = new System.Windows.Forms.Button();
			this._btRemove = new System.Windows.Forms.Button();
			this._btImport = new System.Windows.Forms.Button();
			this._btExport = new System.Windows.Forms.Button();
			this._lvList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this._btClose = new System.Windows.Forms.Button();
			this._lbInfo = new System.Windows.Forms.Label();
			this._btLoad = new System.Windows.Forms.Button();
			this._btSetDefault = new System.Windows.Forms.Button();
			this._ofImport = new System.Windows.Forms.OpenFileDialog();
			this._sfExport = new System.Windows.Forms.SaveFileDialog();
			this._btRename = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _btBuild
			// 
			this._btBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btBuild.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btBuild.Location = new System.Drawing.Point(266, 4);
			this._btBuild.Name = "_btBuild";
			this._btBuild.Size = new System.Drawing.Size(72, 25);
			this._btBuild.TabIndex = 0;
			this._btBuild.Text = "Build";
			this._btBuild.Click += new System.EventHandler(this._btBuild_Click);
			// 
			// _btRemove
			// 
			this._btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btRemove.Location = new System.Drawing.Point(266, 32);
			this._btRemove.Name = "_btRemove";
			this._btRemove.Size = new System.Drawing.Size(72, 25);
			this._btRemove.TabIndex = 1;
			this._btRemove.Text = "Remove";
			this._btRemove.Click += new System.EventHandler(this._btRemove_Click);
			// 
			// _btImport
			// 
			this._btImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btImport.Location = new System.Drawing.Point(266, 152);
			this._btImport.Name = "_btImport";
			this._btImport.Size = new System.Drawing.Size(72, 25);
			this._btImport.TabIndex = 2;
			this._btImport.Text = "Import";
			this._btImport.Click += new System.EventHandler(this._btImport_Click);
			// 
			// _btExport
			// 
			this._btExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btExport.Location = new System.Drawing.Point(266, 180);
			this._btExport.Name = "_btExport";
			this._btExport.Size = new System.Drawing.Size(72, 25);
			this._btExport.TabIndex = 3;
			this._btExport.Text = "Export";
			this._btExport.Click += new System.EventHandler(this._btExport_Click);
			// 
			// _lvList
			// 
			this._lvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader1,
																					  this.columnHeader2});
			this._lvList.FullRowSelect = true;
			this._lvList.GridLines = true;
			this._lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this._lvList.HideSelection = false;
			this._lvList.Location = new System.Drawing.Point(4, 4);
			this._lvList.Name = "_lvList";
			this._lvList.Size = new System.Drawing.Size(256, 204);
			this._lvList.TabIndex = 4;
			this._lvList.UseCompatibleStateImageBehavior = false;
			this._lvList.View = System.Windows.Forms.View.Details;
			this._lvList.SelectedIndexChanged += new System.EventHandler(this._lvList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Desktop Name";
			this.columnHeader1.Width = 133;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Creation Data";
			this.columnHeader2.Width = 120;
			// 
			// _btClose
			// 
			this._btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(266, 257);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 5;
			this._btClose.Text = "Close";
			this._btClose.Click += new System.EventHandler(this._btClose_Click);
			// 
			// _lbInfo
			// 
			this._lbInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._lbInfo.Location = new System.Drawing.Point(4, 212);
			this._lbInfo.Name = "_lbInfo";
			this._lbInfo.Size = new System.Drawing.Size(256, 72);
			this._lbInfo.TabIndex = 6;
			// 
			// _btLoad
			// 
			this._btLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btLoad.Location = new System.Drawing.Point(266, 60);
			this._btLoad.Name = "_btLoad";
			this._btLoad.Size = new System.Drawing.Size(72, 25);
			this._btLoad.TabIndex = 7;
			this._btLoad.Text = "Load";
			this._btLoad.Click += new System.EventHandler(this._btLoad_Click);
			// 
			// _btSetDefault
			// 
			this._btSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btSetDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btSetDefault.Location = new System.Drawing.Point(266, 124);
			this._btSetDefault.Name = "_btSetDefault";
			this._btSetDefault.Size = new System.Drawing.Size(72, 25);
			this._btSetDefault.TabIndex = 9;
			this._btSetDefault.Text = "Set Default";
			this._btSetDefault.Visible = false;
			// 
			// _ofImport
			// 
			this._ofImport.Filter = "Desktop File (*.dtf)|*.dtf|All Files (*.*)|*.*";
			// 
			// _sfExport
			// 
			this._sfExport.Filter = "Desktop File (*.dtf)|*.dtf|All Files (*.*)|*.*";
			// 
			// _btRename
			// 
			this._btRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btRename.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btRename.Location = new System.Drawing.Point(266, 88);
			this._btRename.Name = "_btRename";
			this._btRename.Size = new System.Drawing.Size(72, 25);
			this._btRename.TabIndex = 10;
			this._btRename.Text = "Rename";
			this._btRename.Click += new System.EventHandler(this._btRename_Click);
			// 
			// DesktopCollection
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(342, 286);
			this.Controls.Add(this._btRename);
			this.Controls.Add(this._btSetDefault);
			this.Controls.Add(this._btLoad);
			this.Controls.Add(this._lbInfo);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._lvList);
			this.Controls.Add(this._btExport);
			this.Controls.Add(this._btImport);
			this.Controls.Add(this._btRemove);
			this.Controls.Add(this._btBuild);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DesktopCollection";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Desktops Collection";
			this.ResumeLayout(false);

		}
		#endregion

		#region Control events handlers

		/// <summary>
		/// Closes without saving; Remove and Rename save the collection themselves.
		/// </summary>
		private void _btClose_Click(object sender, System.EventArgs e)
		{
			Close();
		} // _btClose_Click()

		/// <summary>
		/// Builds a snapshot, names it, and stores it either as a new desktop or over one with the
		/// same name.
		/// </summary>
		private void _btBuild_Click(object sender, System.EventArgs e)
		{
			// Status vars
			DialogResult dr;
			bool bRewrite;
			int i;

			// Take current desktop snapshot
			BrareNexDesktop dsk = MainForm.Instance.TakeDesktopSnapShot();
			// The name dialog is seeded with the last loaded desktop's name if there is one,
			// otherwise with "New Desktop".
			dsk.sName = MainForm.Instance.IsLastDesktop ? MainForm.Instance.LastDesktopName : "New Desktop";

			// A new name breaks out at once. For a taken name, Yes leaves the loop to overwrite,
			// No reopens the name dialog with the name just typed, and Cancel aborts. dr is always
			// set before the while test, because the only path that skips the message box exits
			// through break.
			do {

				// Run name form on OK
				if (new FrmItemName(FrmItemName.DesktopUICaption, dsk.sName).ShowDialog(this) != DialogResult.OK)
					return;

				// Initialize desktop object creation info
				dsk.sName = FrmItemName.sName;
				// Stored as text in the current culture's format and shown in the second column.
				dsk.sCreationData = DateTime.Now.ToString();

				// Already exists?
				if (!_dCollection.IsDesktopExists(FrmItemName.sName))
					break;

				// Ask if replace or rename
				dr = MessageBox.Show(this, "Desktop named '" + FrmItemName.sName + "' already exists! Do you wish to continue and rewrite old desktop with new one?", "Build Desktop", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel)
					return;

			} while (dr == DialogResult.No);


			// Store desktop into list and collection
			if (_dCollection.AddDesktop(dsk)) {
			
				// Create new list item
				ListViewItem li = new ListViewItem(dsk.sName);
				// The second subitem fills the "Creation Data" column.
				li.SubItems.Add(dsk.sCreationData);
				li.Tag = dsk;
				_lvList.Items.Add(li);

			} else
				for (i = 0; i < _lvList.Items.Count; i++) {
			
					// AddDesktop returned false, which is taken to mean the name already existed.
					// The row with that name gets the new desktop and creation time instead of a
					// new row being added.
					if (_lvList.Items[i].Text == dsk.sName) {

						_lvList.Items[i].Tag = dsk;
						_lvList.Items[i].SubItems[1].Text = dsk.sCreationData;
						break;
					} // if
				} // for

			// The built desktop becomes the last desktop, and MainForm refreshes its own interface
			// from these values.
			MainForm.Instance.IsLastDesktop = true;
			MainForm.Instance.LastDesktopName = dsk.sName;
			MainForm.Instance.UpdateInterface();

		} // _btBuild_Click()

		private void _lvList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Display info about selected desktop
			if (_lvList.SelectedItems != null && _lvList.SelectedItems.Count > 0) {

				// Shows the selected desktop's Info text in the label; with no selection the label
				// is cleared.
				BrareNexDesktop dsk = (BrareNexDesktop) _lvList.SelectedItems[0].Tag;

				_lbInfo.Text = dsk.Info;

            } else
				_lbInfo.Text = "";

			UpdateInterface();

		} // _lvList_SelectedIndexChanged()

		private void UpdateInterface() 
		{
			// Also covers the hidden Set Default button, which has no click handler here.
			bool bSelected = _lvList.SelectedItems.Count > 0;

			_btLoad.Enabled =
			_btRename.Enabled = 
			_btExport.Enabled = 
			_btRemove.Enabled = 
			_btSetDefault.Enabled = bSelected;

		} // UpdateInterface()

		/// <summary>
		/// If the removed desktop is the one MainForm records as last loaded, that flag is cleared
		/// first. The collection entry is then removed by row index before the row goes, and the
		/// collection is saved.
		/// </summary>
		private void _btRemove_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "Do you really want remove Desktop '" + _lvList.SelectedItems[0].Text + "'?", "Remove Item", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question) == DialogResult.Yes) {

				// Last desktop actual loaded?
				if (MainForm.Instance.IsLastDesktop && _lvList.SelectedItems[0].Text == MainForm.Instance.LastDesktopName) {
			
					MainForm.Instance.IsLastDesktop = false;
					MainForm.Instance.UpdateInterface();
				} // if
				
				// Remove in collection
				_dCollection.Collection.RemoveAt(_lvList.SelectedItems[0].Index);
				_dCollection.Save();

				// Remove in UI
				_lvList.Items.Remove(_lvList.SelectedItems[0]);
			} // if
		} // _btRemove_Click()

		private void _btLoad_Click(object sender, System.EventArgs e)
		{
			// Hands the selected desktop to MainForm to apply; this does nothing without a
			// selection.
			if (_lvList.SelectedItems.Count > 0)
				MainForm.Instance.ApplyDesktop((BrareNexDesktop) _lvList.SelectedItems[0].Tag);
		} // _btLoad_Click()

		/// <summary>
		/// Reads one desktop from a user-chosen XML file. Load and parse failures show an error and
		/// leave the list and the collection unchanged.
		/// </summary>
		private void _btImport_Click(object sender, System.EventArgs e)
		{
			if (_ofImport.ShowDialog(this) == DialogResult.OK) {

				// Load XML document from file
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, external resources referenced by the file are not fetched
				// while loading.
				xmlDoc.XmlResolver = null;

				try {
					xmlDoc.Load(_ofImport.FileName);
				} catch {
					MessageBox.Show(this, "Desktop definition file is corrupted or it is not Desktop definition file!", "Import Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				} // catch

				BrareNexDesktop dsk = new BrareNexDesktop();

				// Create Desktop
				try {
					// The document's first child node must be the desktop element; a failed cast
					// or Load is reported as a corrupted file.
					dsk.Load((XmlElement) xmlDoc.ChildNodes[0]);
				} catch {
					MessageBox.Show(this, "Desktop definition file is corrupted or it is not Desktop definition file!", "Import Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				} // catch
			
				// Add new desktop into list
				ListViewItem li = new ListViewItem(dsk.sName);
				// This row gets no creation subitem, so that column stays blank until the list is
				// rebuilt. On a name clash, the rebuild also removes this extra row.
				li.Tag = dsk;
				_lvList.Items.Add(li);

				// Add desktop into the collection and create new filename for that desktop; a
				// desktop of the same name is replaced in place, and the list is rebuilt.
				if (!_dCollection.AddDesktop(dsk))
					UpdateDesktopsList();

			} // if
		} // _btImport_Click()

		/// <summary>
		/// Writes the selected desktop under a single "Root" element, which is the shape Import
		/// reads back.
		/// </summary>
		private void _btExport_Click(object sender, System.EventArgs e)
		{
			if (_lvList.SelectedItems.Count == 0)
				return;
		        
			// Get source desktop
			BrareNexDesktop dsk = (BrareNexDesktop) _lvList.SelectedItems[0].Tag;

			if (_sfExport.ShowDialog(this) == DialogResult.OK) {
			
				// Create new XML document
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement xmlRoot = xmlDoc.CreateElement("Root");
				xmlDoc.AppendChild(xmlRoot);

				// Errors from serializing or writing the file are caught and shown with their
				// message.
				try {
					// Store desktop info
					dsk.Save(xmlRoot);

					// Save to specified file
					xmlDoc.Save(_sfExport.FileName);
				} catch (Exception ex) {
					MessageBox.Show(this, "Failed to export Desktop definition file: " + ex.Message, "Export Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
				} // catch
			} // if
		} // _btExport_Click()

		private void _btRename_Click(object sender, System.EventArgs e)
		{
			// Takes the desktop from the collection by row position, so rows must match the
			// collection order.
			BrareNexDesktop dsk = _dCollection.Collection[_lvList.SelectedItems[0].Index];

			if (new FrmItemName(FrmItemName.DesktopUICaption, dsk.sName).ShowDialog(this) == DialogResult.OK) {

				// Desktop already exists
				bool bReplace = FrmItemName.sName != dsk.sName && _dCollection.IsDesktopExists(FrmItemName.sName);

				// A clash exists only if the name changed and another desktop already has it.
				// Declining returns before anything is renamed.
				if (
					bReplace &&
					MessageBox.Show(this, "Desktop '" + FrmItemName.sName + "' already exists in the collection. Do you want to replace existing desktop?", "Rename Desktop", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No
					)
					return;

				// Change name in data collection
				dsk.sName = FrmItemName.sName;
			
				// Last desktop?
				if (MainForm.Instance.IsLastDesktop && _lvList.SelectedItems[0].Text == MainForm.Instance.LastDesktopName) {
			
					// The row text still holds the old name here, so the match against
					// LastDesktopName works, and MainForm follows the rename.
					MainForm.Instance.LastDesktopName = FrmItemName.sName;
					MainForm.Instance.UpdateInterface();
				} // if
            
				// Replace existing one
				if (bReplace) {
				
					// The renamed desktop is added first. Then its old slot is removed from the
					// collection by the selected row's index, and the list is rebuilt.
					_dCollection.AddDesktop(dsk);
					_dCollection.Collection.RemoveAt(_lvList.SelectedItems[0].Index);
					UpdateDesktopsList();
				
				} else
					// Change name in list
					_lvList.SelectedItems[0].Text = FrmItemName.sName;

				// Saves after every confirmed rename, with or without a replace.
				_dCollection.Save();
			
			} // if

		} // _btRename_Click()

		#endregion

	}

}
