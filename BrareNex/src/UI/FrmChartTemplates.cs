/*
 * Manages a chart template collection in a dialog, listing each WinChartConfig by its TemplateName
 * with the config itself kept in the row's Tag. Build asks MainForm for a new template, and Apply
 * loads the selected one into the active chart. Rename, Remove, Import and Export edit the
 * collection or move one template to or from an XML file. Rename and Remove index the collection
 * by the selected row's position, so they depend on the rows following the collection's order,
 * which UpdateTemplatesList sets up. The list stays empty until UpdateTemplatesList is called.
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
	/// Bundles a FormulaArea, its FormulaData and a name into one value; the constructor sets all
	/// three fields.
	/// </summary>
	internal struct Pair
	{
		public Melsator.Finance.FormulaArea FA;
		public Melsator.Finance.FormulaData FD;
		public string GenericName;

		public Pair(Melsator.Finance.FormulaArea fa, Melsator.Finance.FormulaData fd, string genericName)
		{
			FA = fa;
			FD = fd;
			GenericName = genericName;
		} // Pair()
	} // Pair<>

	/// <summary>
	/// Summary description for ChartTemplates.
	/// </summary>
	public class FrmChartTemplates : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _btLoad;
		private System.Windows.Forms.Button _btClose;
		private System.Windows.Forms.OpenFileDialog _ofImport;
		private System.Windows.Forms.SaveFileDialog _sfExport;
		private System.Windows.Forms.Button _btBuild;
		private System.Windows.Forms.Button _btRename;
		private System.Windows.Forms.ListView _lvList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button _btExport;
		private System.Windows.Forms.Button _btImport;
		private System.Windows.Forms.Button _btRemove;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			this._btLoad = new System.Windows.Forms.Button();
			this._btClose = new System.Windows.Forms.Button();
			this._ofImport = new System.Windows.Forms.OpenFileDialog();
			this._sfExport = new System.Windows.Forms.SaveFileDialog();
			this._btBuild = new System.Windows.Forms.Button();
			this._btRename = new System.Windows.Forms.Button();
			this._lvList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this._btExport = new System.Windows.Forms.Button();
			this._btImport = new System.Windows.Forms.Button();
			this._btRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _btLoad
			// 
			this._btLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btLoad.Location = new System.Drawing.Point(263, 61);
			this._btLoad.Name = "_btLoad";
			this._btLoad.Size = new System.Drawing.Size(72, 25);
			this._btLoad.TabIndex = 18;
			this._btLoad.Text = "Apply";
			this._btLoad.Click += new System.EventHandler(this._btLoad_Click);
			// 
			// _btClose
			// 
			this._btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(263, 260);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 16;
			this._btClose.Text = "Close";
			this._btClose.Click += new System.EventHandler(this._btClose_Click);
			// 
			// _ofImport
			// 
			this._ofImport.Filter = "Desktop File (*.dtf)|*.dtf|All Files (*.*)|*.*";
			// 
			// _sfExport
			// 
			this._sfExport.Filter = "Desktop File (*.dtf)|*.dtf|All Files (*.*)|*.*";
			// 
			// _btBuild
			// 
			this._btBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btBuild.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btBuild.Location = new System.Drawing.Point(263, 5);
			this._btBuild.Name = "_btBuild";
			this._btBuild.Size = new System.Drawing.Size(72, 25);
			this._btBuild.TabIndex = 11;
			this._btBuild.Text = "Build";
			this._btBuild.Click += new System.EventHandler(this._btBuild_Click);
			// 
			// _btRename
			// 
			this._btRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btRename.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btRename.Location = new System.Drawing.Point(263, 89);
			this._btRename.Name = "_btRename";
			this._btRename.Size = new System.Drawing.Size(72, 25);
			this._btRename.TabIndex = 20;
			this._btRename.Text = "Rename";
			this._btRename.Click += new System.EventHandler(this._btRename_Click);
			// 
			// _lvList
			// 
			this._lvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader1});
			this._lvList.FullRowSelect = true;
			this._lvList.GridLines = true;
			this._lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this._lvList.HideSelection = false;
			this._lvList.Location = new System.Drawing.Point(3, 5);
			this._lvList.Name = "_lvList";
			this._lvList.Size = new System.Drawing.Size(256, 280);
			this._lvList.TabIndex = 15;
			this._lvList.UseCompatibleStateImageBehavior = false;
			this._lvList.View = System.Windows.Forms.View.Details;
			this._lvList.SelectedIndexChanged += new System.EventHandler(this._lvList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Template Name";
			this.columnHeader1.Width = 133;
			// 
			// _btExport
			// 
			this._btExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btExport.Location = new System.Drawing.Point(263, 164);
			this._btExport.Name = "_btExport";
			this._btExport.Size = new System.Drawing.Size(72, 25);
			this._btExport.TabIndex = 14;
			this._btExport.Text = "Export";
			this._btExport.Click += new System.EventHandler(this._btExport_Click);
			// 
			// _btImport
			// 
			this._btImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btImport.Location = new System.Drawing.Point(263, 136);
			this._btImport.Name = "_btImport";
			this._btImport.Size = new System.Drawing.Size(72, 25);
			this._btImport.TabIndex = 13;
			this._btImport.Text = "Import";
			this._btImport.Click += new System.EventHandler(this._btImport_Click);
			// 
			// _btRemove
			// 
			this._btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btRemove.Location = new System.Drawing.Point(263, 33);
			this._btRemove.Name = "_btRemove";
			this._btRemove.Size = new System.Drawing.Size(72, 25);
			this._btRemove.TabIndex = 12;
			this._btRemove.Text = "Remove";
			this._btRemove.Click += new System.EventHandler(this._btRemove_Click);
			// 
			// ChartTemplates
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(339, 288);
			this.Controls.Add(this._btLoad);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._btBuild);
			this.Controls.Add(this._btRename);
			this.Controls.Add(this._lvList);
			this.Controls.Add(this._btExport);
			this.Controls.Add(this._btImport);
			this.Controls.Add(this._btRemove);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ChartTemplates";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Chart Templates";
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Variables

		/// <summary>
		/// Set once by the constructor; every handler reads, changes and saves templates through
		/// this reference.
		/// </summary>
		private BrareNex.Collections.ChartTemplatesCollection _ctCollection = null;

		#endregion

		#region Construction and initialization

		public FrmChartTemplates(BrareNex.Collections.ChartTemplatesCollection ctc)
		{
			// Init visual designer components
			InitializeComponent();

			// Store template collection
			_ctCollection = ctc;

		} // ChartTemplates()

		#endregion

		#region Public methods

		/// <summary>
		/// Rebuilds the rows from the collection in its own order, so row i holds collection item
		/// i. Clearing the list also drops the selection, so the buttons are refreshed at the end.
		/// </summary>
		public void UpdateTemplatesList() 
		{
			_lvList.Items.Clear();
			ListViewItem li;

			foreach (WinChartConfig cfg in _ctCollection.Collection) {
				li = new ListViewItem(cfg.TemplateName);
				li.Tag = cfg;
				_lvList.Items.Add(li);
			} // foreach
			UpdateInterface();

		} // UpdateTemplatesList()

		#endregion

		#region Private methods

		/// <summary>
		/// Only Apply, Rename, Export and Remove need a selected row; Build, Import and Close are
		/// left as they are.
		/// </summary>
		private void UpdateInterface() 
		{
			bool bSelected = _lvList.SelectedItems.Count > 0;

			_btLoad.Enabled =
			_btRename.Enabled =
			_btExport.Enabled =
			_btRemove.Enabled = bSelected;

		} // UpdateInterface()

		/// <summary>
		/// If a row already shows the new template's name, only that row's Tag is swapped, and cfg
		/// is set to null to mark this. For example, building "Daily" when row 2 reads "Daily"
		/// retags row 2 and adds no row. A null result from BuildChartTemplate changes nothing.
		/// </summary>
		private void _btBuild_Click(object sender, System.EventArgs e)
		{
			// Create new template
			WinChartConfig cfg = MainForm.Instance.BuildChartTemplate();

			if (cfg != null) {
			
				// Replace existing one?
                int Index;
				// Linear search by displayed text; only the first row with a matching name is
				// updated.
				for (Index = 0; Index < _lvList.Items.Count; Index++) {
				
					if (_lvList.Items[Index].Text == cfg.TemplateName) {
						_lvList.Items[Index].Tag = cfg;
						cfg = null;
						break;
					} // if
				} // for

				if (cfg != null) {
					// Add new one
					ListViewItem li = new ListViewItem(cfg.TemplateName);
					li.Tag = cfg;
					_lvList.Items.Add(li);
				} // if
			} // if
		} // _btBuild_Click()

		/// <summary>
		/// The button is only enabled with a selection, so SelectedItems[0] exists here. The
		/// collection entry is removed by the row's index while that row still exists, and then the
		/// row itself is removed. Saving here depends on AutoSave, unlike Close.
		/// </summary>
		private void _btRemove_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "Do you really want remove Chart Template '" + _lvList.SelectedItems[0].Text + "'?", "Remove Item", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
			
				// Remove in collection
				_ctCollection.Collection.RemoveAt(_lvList.SelectedItems[0].Index);

				if (_ctCollection.AutoSave)
					_ctCollection.Save();

				// Remove in UI
				_lvList.Items.Remove(_lvList.SelectedItems[0]);
			} // if
		} // _btRemove_Click()

		/// <summary>
		/// Applies the selected config to the chart MainForm reports as active; if there is none,
		/// nothing happens.
		/// </summary>
		private void _btLoad_Click(object sender, System.EventArgs e)
		{
			if (_lvList.SelectedItems.Count > 0) {

				CtrlChart cf = MainForm.Instance.GetActiveChart();

                if (cf != null) {
                    cf.LoadTemplate((WinChartConfig) _lvList.SelectedItems[0].Tag);
				}
			} // if
		} // _btLoad_Click()

		private void _btRename_Click(object sender, System.EventArgs e)
		{
            // Takes the config from the collection by row position, so rows must match the
            // collection order.
            WinChartConfig cfg = _ctCollection.Collection[_lvList.SelectedItems[0].Index];

			if (new FrmItemName(FrmItemName.TemplateUICaption, cfg.TemplateName).ShowDialog(this) == DialogResult.OK) {

				// Template already exists
				bool bReplace = FrmItemName.sName != cfg.TemplateName && _ctCollection.IsChartTemplateExists(FrmItemName.sName);

				// A clash exists only if the name actually changed and another template already
				// uses it. Declining the replace returns before cfg is renamed.
				if (
					bReplace &&
					MessageBox.Show(this, "Chart Template '" + FrmItemName.sName + "' already exists in the collection. Do you want to replace existing one?", "Rename Chart Template", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No
					)
					return;
				
				// Change name in data collection
				cfg.TemplateName = FrmItemName.sName;

				// The renamed config is added under its new name first. Then its old slot is
				// removed from the collection by the selected row's index, and the list is rebuilt.
				if (bReplace) {
				
					_ctCollection.AddTemplate(cfg);
					_ctCollection.Collection.RemoveAt(_lvList.SelectedItems[0].Index);
					UpdateTemplatesList();
				
				} else
					// Change name in list
					_lvList.SelectedItems[0].Text = FrmItemName.sName;
			
				// Persisted only when AutoSave is set; otherwise the change is written by Close.
				if (_ctCollection.AutoSave)
					_ctCollection.Save();
			} // if

		} // _btRename_Click()

		/// <summary>
		/// Reads one template from a user-chosen XML file and adds it to both the list and the
		/// collection. Either a load failure or a parse failure shows an error and leaves both
		/// unchanged.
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
					MessageBox.Show(this, "Chart Template definition file is corrupted or it is not 'Chart Tempate' definition file!", "Import Chart Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				} // catch

				WinChartConfig cfg = new WinChartConfig();

				// Create template
				try {
					// The document's first child node must be the template element. A failed cast
					// or a failed Load is reported as a corrupted file.
					cfg.Load((XmlElement)xmlDoc.ChildNodes[0]);
				} catch {
					MessageBox.Show(this, "Chart Template definition file is corrupted or it is not Chart Template definition file!", "Import Chart Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				} // catch
			
				// Add new template into list
				ListViewItem li = new ListViewItem(cfg.TemplateName);
				li.Tag = cfg;
				_lvList.Items.Add(li);

				// Add template into the collection and create new filename for that template; a
				// template of the same name is replaced in place, and the list is rebuilt.
				if (!_ctCollection.AddTemplate(cfg))
					UpdateTemplatesList();
			} // if
		} // _btImport_Click()

		/// <summary>
		/// Writes the selected template under a single "Root" element, which is the shape Import
		/// reads back through ChildNodes[0].
		/// </summary>
		private void _btExport_Click(object sender, System.EventArgs e)
		{
			if (_lvList.SelectedItems.Count == 0)
				return;
		        
			// Get source chart template
			WinChartConfig sct = (WinChartConfig) _lvList.SelectedItems[0].Tag;

			if (_sfExport.ShowDialog(this) == DialogResult.OK) {
			
				// Create new XML document
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement xmlRoot = xmlDoc.CreateElement("Root");
				xmlDoc.AppendChild(xmlRoot);

				// Errors from both serializing and writing the file are caught and shown with
				// their message. A failed write may still leave a file behind.
				try {
					// Store chart template info
					sct.Save(xmlRoot);

					// Save to specified file
					xmlDoc.Save(_sfExport.FileName);
				} catch (Exception ex) {
					MessageBox.Show(this, "Failed to export Chart Template definition file: " + ex.Message, "Export Chart Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
				} // catch
			} // if
		} // _btExport_Click()

		/// <summary>
		/// Saves the collection on every close, regardless of AutoSave.
		/// </summary>
		private void _btClose_Click(object sender, System.EventArgs e)
		{
			_ctCollection.Save();
			Close();
		} // _btClose_Click()

		/// <summary>
		/// Keeps the button state in step with the selection.
		/// </summary>
		private void _lvList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateInterface();
		} // _lvList_SelectedIndexChanged()

		#endregion
	}

}
