/*
 * Lists every FormulaData of the package and edits the stored colour, line width and dash style of
 * the chosen line. Choosing a line goes through ShowData. ShowData loads the controls while
 * bLoading is set, so their change handlers skip writing. Each handler writes its control's value
 * into the entry from Properties, called with create set, and then calls SettingsChanged. StudyKey
 * decides an entry's key, so an unnamed line keeps its settings only while its place among its
 * formula's lines in the area stays the same.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Melsator.Finance;

namespace BrareNex.UI
{
	/// <summary>
	/// Colour and line settings of the study lines of a chart. Each line's settings live in its
	/// formula's StudyExtendedProperties under the line's name or, when it has none, under "Line"
	/// and its place among the lines of its formula in its area (Line1, Line2...); an entry is made on the first edit.
	/// Edits apply at once and raise OnSettingsChanged; choosing a line raises
	/// OnFormulaDataSelected (null when none is chosen).
	/// </summary>
	public class UsrColorSettings : UserControl
	{
		public event Action<FormulaData> OnFormulaDataSelected;
		public event Action OnSettingsChanged;

		private System.ComponentModel.Container components = null;
		private ListView _lvStudies;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Panel _pSettings;
		private CheckBox _cbColor;
		private Label _lbColor;
		private CheckBox _cbInherited;
		private Label _lbLineWidth;
		private NumericUpDown _nudLineWidth;
		private Label _lbDashStyle;
		private ComboBox _cbDashStyle;
		private ColorDialog _cDialog;

		private FormulaPackage fpPackage;
		private FormulaData fdSelected;
		private bool bLoading;

		public UsrColorSettings()
		{
			InitializeComponent();
			EnableSettings(false);
		}

		/// <summary>
		/// The study lines listed.
		/// </summary>
		public FormulaPackage Package
		{
			get { return fpPackage; }
			set
			{
				fpPackage = value;
				_lvStudies.Items.Clear();
				if (fpPackage == null)
					return;
				foreach (FormulaData fd in fpPackage)
				{
					// A line without a parent formula shows an empty study column.
					ListViewItem li = new ListViewItem(object.ReferenceEquals(fd.ParentFormula, null) ? "" : fd.ParentFormula.GetType().Name);
					li.SubItems.Add(StudyKey(fd));
					li.Tag = fd;
					_lvStudies.Items.Add(li);
				}
			}
		}

		/// <summary>
		/// Selects the listed line.
		/// </summary>
		internal void SelectData(FormulaData fd)
		{
			foreach (ListViewItem li in _lvStudies.Items)
				li.Selected = object.ReferenceEquals(li.Tag, fd);
			// ShowData runs even when fd has no item in the list, so the fields can show a line
			// that is not listed.
			ShowData(fd);
		}

		/// <summary>
		/// The key of a line's settings: its name, or "Line" and n for the n-th line of its formula
		/// in its area.
		/// </summary>
		internal static string StudyKey(FormulaData fd)
		{
			if (!string.IsNullOrEmpty(fd.Name))
				return fd.Name;
			// Counts the lines of the same formula that come before fd in the area. If the area
			// holds A1, B1 and A2, where the A lines come from formula A and B1 from formula B,
			// then A2 gets Line2. Without an axis or an area, an unnamed line is always Line1.
			int n = 1;
			if (fd.AxisY != null && fd.AxisY.ParentArea != null)
			{
				foreach (FormulaData d in fd.AxisY.ParentArea.FormulaDataArray)
				{
					if (object.ReferenceEquals(d, fd))
						break;
					if (object.ReferenceEquals(d.ParentFormula, fd.ParentFormula))
						n++;
				}
			}
			return "Line" + n;
		}

		/// <summary>
		/// The stored settings of the line, made on the first edit; without create a missing
		/// entry reads as the defaults.
		/// </summary>
		internal static FormulaDataExtendedProperties Properties(FormulaData fd, bool create)
		{
			string key = StudyKey(fd);
			if (fd.ParentFormula.StudyExtendedProperties.ContainsKey(key))
				return fd.ParentFormula.StudyExtendedProperties[key];
			FormulaDataExtendedProperties fdep = new FormulaDataExtendedProperties();
			// Without create, the fresh defaults are not stored, so changes made to that object
			// are lost.
			if (create)
				fd.ParentFormula.StudyExtendedProperties[key] = fdep;
			return fdep;
		}

		private void EnableSettings(bool bEnable)
		{
			// The colour swatch works only when automatic colour is off, and the width box only
			// when the width is not inherited.
			_cbColor.Enabled = _cbInherited.Enabled = _cbDashStyle.Enabled = bEnable;
			_lbColor.Enabled = bEnable && !_cbColor.Checked;
			_nudLineWidth.Enabled = bEnable && !_cbInherited.Checked;
		}

		private void _lvStudies_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowData(_lvStudies.SelectedItems.Count > 0 ? (FormulaData)_lvStudies.SelectedItems[0].Tag : null);
		}

		private void ShowData(FormulaData fd)
		{
			fdSelected = fd;

			// bLoading stops the change handlers from writing the shown values back and from
			// creating entries for a line that is only being viewed.
			bLoading = true;
			if (object.ReferenceEquals(fdSelected, null))
			{
				_cbColor.Checked = false;
				_lbColor.BackColor = Color.Empty;
				_cbInherited.Checked = false;
				_nudLineWidth.Value = 1;
				_cbDashStyle.SelectedIndex = -1;
			}
			else
			{
				FormulaDataExtendedProperties fdep = Properties(fdSelected, false);
				// An empty StudyColor shows as automatic colour checked.
				_cbColor.Checked = fdep.StudyColor.IsEmpty;
				_lbColor.BackColor = fdep.StudyColor;
				_cbInherited.Checked = fdep.InheritLineWidth;
				// Clamped to the box range of -1..10, because NumericUpDown throws when Value is
				// set outside it.
				_nudLineWidth.Value = Math.Max(_nudLineWidth.Minimum, Math.Min(_nudLineWidth.Maximum, fdep.LineWidth));
				// A style whose name is not in the list gives index -1 and leaves the combo with
				// no selection.
				_cbDashStyle.SelectedIndex = _cbDashStyle.Items.IndexOf(fdep.LineStyle.ToString());
			}
			bLoading = false;
			EnableSettings(!object.ReferenceEquals(fdSelected, null));

			if (OnFormulaDataSelected != null)
				OnFormulaDataSelected(fdSelected);
		}

		private void SettingsChanged()
		{
			// Re-enabling the settings makes the swatch and the width box follow the new checkbox
			// states.
			EnableSettings(true);
			if (OnSettingsChanged != null)
				OnSettingsChanged();
		}

		private void _cbColor_CheckedChanged(object sender, EventArgs e)
		{
			if (bLoading || object.ReferenceEquals(fdSelected, null))
				return;
			// Automatic colour is an empty StudyColor.
			if (_cbColor.Checked)
			{
				_lbColor.BackColor = Color.Empty;
				Properties(fdSelected, true).StudyColor = Color.Empty;
			}
			// Unchecking stores nothing: it only enables the swatch, and the stored colour stays
			// empty until one is picked.
			SettingsChanged();
		}

		private void _lbColor_Click(object sender, EventArgs e)
		{
			if (object.ReferenceEquals(fdSelected, null) || _cbColor.Checked)
				return;
			// The dialog opens at the swatch's current colour.
			_cDialog.Color = _lbColor.BackColor;
			if (_cDialog.ShowDialog(this) == DialogResult.OK)
			{
				_lbColor.BackColor = _cDialog.Color;
				Properties(fdSelected, true).StudyColor = _cDialog.Color;
				SettingsChanged();
			}
		}

		private void _cbInherited_CheckedChanged(object sender, EventArgs e)
		{
			if (bLoading || object.ReferenceEquals(fdSelected, null))
				return;
			FormulaDataExtendedProperties fdep = Properties(fdSelected, true);
			fdep.InheritLineWidth = _cbInherited.Checked;
			// -1 marks an inherited width; unchecking gives back the stored width, at least 1.
			bLoading = true;
			_nudLineWidth.Value = _cbInherited.Checked ? -1 : Math.Max(1, Math.Min(_nudLineWidth.Maximum, fdep.LineWidth));
			bLoading = false;
			// Inheriting stores -1 here, so a later uncheck computes Max(1, Min(10, -1)) = 1 and
			// not the width used before.
			fdep.LineWidth = (int)_nudLineWidth.Value;
			SettingsChanged();
		}

		private void _nudLineWidth_ValueChanged(object sender, EventArgs e)
		{
			if (bLoading || object.ReferenceEquals(fdSelected, null))
				return;
			Properties(fdSelected, true).LineWidth = (int)_nudLineWidth.Value;
			SettingsChanged();
		}

		private void _cbDashStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bLoading || object.ReferenceEquals(fdSelected, null) || _cbDashStyle.SelectedIndex < 0)
				return;
			// The combo texts are DashStyle member names, so Enum.Parse maps the chosen text back
			// to its value.
			Properties(fdSelected, true).LineStyle = (DashStyle)Enum.Parse(typeof(DashStyle), _cbDashStyle.Text);
			SettingsChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this._lvStudies = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this._pSettings = new System.Windows.Forms.Panel();
			this._cbColor = new System.Windows.Forms.CheckBox();
			this._lbColor = new System.Windows.Forms.Label();
			this._cbInherited = new System.Windows.Forms.CheckBox();
			this._lbLineWidth = new System.Windows.Forms.Label();
			this._nudLineWidth = new System.Windows.Forms.NumericUpDown();
			this._lbDashStyle = new System.Windows.Forms.Label();
			this._cbDashStyle = new System.Windows.Forms.ComboBox();
			this._cDialog = new System.Windows.Forms.ColorDialog();
			this._pSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nudLineWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// _lvStudies
			// 
			this._lvStudies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this._lvStudies.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lvStudies.FullRowSelect = true;
			this._lvStudies.HideSelection = false;
			this._lvStudies.Location = new System.Drawing.Point(0, 0);
			this._lvStudies.MultiSelect = false;
			this._lvStudies.Name = "_lvStudies";
			this._lvStudies.Size = new System.Drawing.Size(230, 200);
			this._lvStudies.TabIndex = 0;
			this._lvStudies.UseCompatibleStateImageBehavior = false;
			this._lvStudies.View = System.Windows.Forms.View.Details;
			this._lvStudies.SelectedIndexChanged += new System.EventHandler(this._lvStudies_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Study";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Line";
			this.columnHeader2.Width = 90;
			// 
			// _pSettings
			// 
			this._pSettings.Controls.Add(this._cbColor);
			this._pSettings.Controls.Add(this._lbColor);
			this._pSettings.Controls.Add(this._cbInherited);
			this._pSettings.Controls.Add(this._lbLineWidth);
			this._pSettings.Controls.Add(this._nudLineWidth);
			this._pSettings.Controls.Add(this._lbDashStyle);
			this._pSettings.Controls.Add(this._cbDashStyle);
			this._pSettings.Dock = System.Windows.Forms.DockStyle.Right;
			this._pSettings.Location = new System.Drawing.Point(230, 0);
			this._pSettings.Name = "_pSettings";
			this._pSettings.Size = new System.Drawing.Size(170, 200);
			this._pSettings.TabIndex = 1;
			// 
			// _cbColor
			// 
			this._cbColor.Location = new System.Drawing.Point(8, 6);
			this._cbColor.Name = "_cbColor";
			this._cbColor.Size = new System.Drawing.Size(120, 18);
			this._cbColor.TabIndex = 0;
			this._cbColor.Text = "Automatic color";
			this._cbColor.CheckedChanged += new System.EventHandler(this._cbColor_CheckedChanged);
			// 
			// _lbColor
			// 
			this._lbColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._lbColor.Cursor = System.Windows.Forms.Cursors.Hand;
			this._lbColor.Location = new System.Drawing.Point(134, 6);
			this._lbColor.Name = "_lbColor";
			this._lbColor.Size = new System.Drawing.Size(28, 18);
			this._lbColor.TabIndex = 1;
			this._lbColor.Click += new System.EventHandler(this._lbColor_Click);
			// 
			// _cbInherited
			// 
			this._cbInherited.Location = new System.Drawing.Point(8, 32);
			this._cbInherited.Name = "_cbInherited";
			this._cbInherited.Size = new System.Drawing.Size(154, 18);
			this._cbInherited.TabIndex = 2;
			this._cbInherited.Text = "Inherit line width";
			this._cbInherited.CheckedChanged += new System.EventHandler(this._cbInherited_CheckedChanged);
			// 
			// _lbLineWidth
			// 
			this._lbLineWidth.Location = new System.Drawing.Point(8, 60);
			this._lbLineWidth.Name = "_lbLineWidth";
			this._lbLineWidth.Size = new System.Drawing.Size(70, 16);
			this._lbLineWidth.TabIndex = 3;
			this._lbLineWidth.Text = "Line width:";
			// 
			// _nudLineWidth
			// 
			this._nudLineWidth.Location = new System.Drawing.Point(96, 58);
			this._nudLineWidth.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this._nudLineWidth.Minimum = new decimal(new int[] {1, 0, 0, -2147483648});
			this._nudLineWidth.Name = "_nudLineWidth";
			this._nudLineWidth.Size = new System.Drawing.Size(66, 20);
			this._nudLineWidth.TabIndex = 4;
			this._nudLineWidth.Value = new decimal(new int[] {1, 0, 0, 0});
			this._nudLineWidth.ValueChanged += new System.EventHandler(this._nudLineWidth_ValueChanged);
			// 
			// _lbDashStyle
			// 
			this._lbDashStyle.Location = new System.Drawing.Point(8, 88);
			this._lbDashStyle.Name = "_lbDashStyle";
			this._lbDashStyle.Size = new System.Drawing.Size(70, 16);
			this._lbDashStyle.TabIndex = 5;
			this._lbDashStyle.Text = "Line style:";
			// 
			// _cbDashStyle
			// 
			this._cbDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbDashStyle.Items.AddRange(new object[] {
			"Solid",
			"Dash",
			"Dot",
			"DashDot",
			"DashDotDot",
			"Custom"});
			this._cbDashStyle.Location = new System.Drawing.Point(76, 85);
			this._cbDashStyle.Name = "_cbDashStyle";
			this._cbDashStyle.Size = new System.Drawing.Size(86, 21);
			this._cbDashStyle.TabIndex = 6;
			this._cbDashStyle.SelectedIndexChanged += new System.EventHandler(this._cbDashStyle_SelectedIndexChanged);
			// 
			// UsrColorSettings
			// 
			this.Controls.Add(this._lvStudies);
			this.Controls.Add(this._pSettings);
			this.Name = "UsrColorSettings";
			this.Size = new System.Drawing.Size(400, 200);
			this._pSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._nudLineWidth)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
