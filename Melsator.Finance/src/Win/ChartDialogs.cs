// Plain stand-in for the chart library's own editors, written from what BrareNex calls: the
// formula parameter dialog of an area, the formula source editor (a text editor over the .fml
// files of the plug-in folder; it compiles nothing) and the skin editor (the colours of the plain
// look).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Melsator.Finance.Win
{
	/// <summary>The formulas of an area with their parameters: add, remove and edit; Cancel puts them back.</summary>
	internal class FormulaEditDialog : Form
	{
		private ListBox lbFormulas;
		private DataGridView dgParams;
		private ComboBox cbNames;
		private Button btAdd;
		private Button btRemove;
		private Button btSymbol;
		private Button btOK;
		private Button btCancel;

		/// <summary>
		/// The area whose Formulas list this dialog changes directly, so every Add, Remove and
		/// parameter edit takes effect at once and Cancel must undo it.
		/// </summary>
		private readonly FormulaArea fa;
		/// <summary>
		/// Copy of the area's formula list at opening; only the list is copied, the FormulaBase
		/// objects stay shared with the area.
		/// </summary>
		private readonly List<FormulaBase> lOld;
		/// <summary>
		/// For each formula present at opening, its parameter values as text, in Params order, so a
		/// cancel can restore them by index.
		/// </summary>
		private readonly Dictionary<FormulaBase, string[]> dOld = new Dictionary<FormulaBase, string[]>();

		private void InitializeComponent()
		{
			this.lbFormulas = new System.Windows.Forms.ListBox();
			this.dgParams = new System.Windows.Forms.DataGridView();
			this.cbNames = new System.Windows.Forms.ComboBox();
			this.btAdd = new System.Windows.Forms.Button();
			this.btRemove = new System.Windows.Forms.Button();
			this.btSymbol = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbFormulas
			// 
			this.lbFormulas.Location = new System.Drawing.Point(12, 12);
			this.lbFormulas.Size = new System.Drawing.Size(180, 212);
			this.lbFormulas.SelectedIndexChanged += new System.EventHandler(this.lbFormulas_SelectedIndexChanged);
			// 
			// dgParams
			// 
			this.dgParams.AllowUserToAddRows = false;
			this.dgParams.AllowUserToDeleteRows = false;
			this.dgParams.Columns.Add("Name", "Parameter");
			this.dgParams.Columns.Add("Value", "Value");
			this.dgParams.Columns.Add("Range", "Range");
			this.dgParams.Columns.Add("Description", "Description");
			this.dgParams.Columns[0].ReadOnly = true;
			this.dgParams.Columns[2].ReadOnly = true;
			this.dgParams.Columns[3].ReadOnly = true;
			this.dgParams.Location = new System.Drawing.Point(200, 12);
			this.dgParams.RowHeadersVisible = false;
			this.dgParams.Size = new System.Drawing.Size(420, 212);
			this.dgParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgParams_CellEndEdit);
			// 
			// cbNames
			// 
			this.cbNames.Location = new System.Drawing.Point(12, 234);
			this.cbNames.Size = new System.Drawing.Size(180, 21);
			// 
			// btAdd
			// 
			this.btAdd.Location = new System.Drawing.Point(200, 232);
			this.btAdd.Size = new System.Drawing.Size(75, 23);
			this.btAdd.Text = "Add";
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btRemove
			// 
			this.btRemove.Location = new System.Drawing.Point(281, 232);
			this.btRemove.Size = new System.Drawing.Size(75, 23);
			this.btRemove.Text = "Remove";
			this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
			// 
			// btSymbol
			// 
			this.btSymbol.Location = new System.Drawing.Point(362, 232);
			this.btSymbol.Size = new System.Drawing.Size(75, 23);
			this.btSymbol.Text = "Symbol...";
			this.btSymbol.Click += new System.EventHandler(this.btSymbol_Click);
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(464, 232);
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.Text = "OK";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(545, 232);
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.Text = "Cancel";
			// 
			// FormulaEditDialog
			// 
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(632, 267);
			this.Controls.Add(this.lbFormulas);
			this.Controls.Add(this.dgParams);
			this.Controls.Add(this.cbNames);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.btRemove);
			this.Controls.Add(this.btSymbol);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Studies and Parameters";
			this.ResumeLayout(false);
		}

		public FormulaEditDialog(FormulaArea fa, string favorites)
		{
			InitializeComponent();
			this.fa = fa;
			lOld = new List<FormulaBase>(fa.Formulas);
			foreach (FormulaBase fb in lOld)
				dOld[fb] = fb.Params.Select(p => p.Value).ToArray();
			// The favourites that a plug-in serves come first, then every plug-in formula.
			foreach (string s in (favorites ?? "").Split(';').Concat(PluginFormulas().OrderBy(s => s)))
				if (PluginManager.GetFormulaType(s) != null && !cbNames.Items.Contains(s))
					cbNames.Items.Add(s);
			// When no name is offered, nothing is selected, and Add then looks up the empty combo
			// text and shows the warning.
			if (cbNames.Items.Count > 0)
				cbNames.SelectedIndex = 0;
			UpdateList(0);
		}

		/// <summary>
		/// Yields a class only if it is the very type PluginManager registered under its name, so a
		/// same-named class from another assembly is left out.
		/// </summary>
		private static IEnumerable<string> PluginFormulas()
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch
				{
					// An assembly whose types cannot be loaded is skipped instead of stopping the
					// scan.
					continue;
				}
				foreach (Type t in types)
					if (t.IsSubclassOf(typeof(FormulaBase)) && PluginManager.GetFormulaType(t.Name) == t)
						yield return t.Name;
			}
		}

		private FormulaBase Selected
		{
			// List index and fa.Formulas index coincide because UpdateList fills the list in
			// fa.Formulas order.
			get { return lbFormulas.SelectedIndex < 0 ? null : fa.Formulas[lbFormulas.SelectedIndex]; }
		}

		private void UpdateList(int index)
		{
			lbFormulas.Items.Clear();
			foreach (FormulaBase fb in fa.Formulas)
				lbFormulas.Items.Add(fb.CreateName);
			// Clamps to the last entry: removing index 2 of 3 formulas gives Min(2, 1) = 1; an
			// empty area gives -1.
			lbFormulas.SelectedIndex = Math.Min(index, fa.Formulas.Count - 1);
			if (lbFormulas.SelectedIndex < 0)
				dgParams.Rows.Clear();
		}

		private void lbFormulas_SelectedIndexChanged(object sender, EventArgs e)
		{
			dgParams.Rows.Clear();
			if (Selected != null)
				foreach (FormulaParam p in Selected.Params)
					dgParams.Rows.Add(p.Name, p.Value, p.MinValue + " .. " + p.MaxValue, p.Description);
		}

		private void SetValue(int row, string value)
		{
			FormulaParam p = Selected.Params[row];
			try
			{
				Selected.SetParam(p.Name, value);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "'" + value + "' is no value for " + p.Name + ": " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// The cell is rewritten from p.Value whether SetParam succeeded or threw, so it shows
			// what the parameter holds after the attempt.
			dgParams.Rows[row].Cells[1].Value = p.Value;
			// The list entry is rebuilt so it follows the changed parameter.
			lbFormulas.Items[lbFormulas.SelectedIndex] = Selected.CreateName;
		}

		private void dgParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// An emptied cell arrives as null and becomes "" through Convert.ToString.
			if (Selected != null)
				SetValue(e.RowIndex, Convert.ToString(dgParams.Rows[e.RowIndex].Cells[1].Value));
		}

		private void btAdd_Click(object sender, EventArgs e)
		{
			// Uses the combo text, so a typed name works too if a plug-in resolves it.
			FormulaBase fb = FormulaChart.CreateFormula(cbNames.Text);
			if (fb == null)
			{
				MessageBox.Show(this, "No formula '" + cbNames.Text + "' is loaded.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			fa.Formulas.Add(fb);
			UpdateList(fa.Formulas.Count - 1);
		}

		private void btRemove_Click(object sender, EventArgs e)
		{
			if (Selected == null)
				return;
			int i = lbFormulas.SelectedIndex;
			fa.Formulas.RemoveAt(i);
			// Selects the entry that moved into the removed one's place, or the new last entry.
			UpdateList(i);
		}

		/// <summary>Puts the symbol the program lets the user choose into the selected parameter.</summary>
		private void btSymbol_Click(object sender, EventArgs e)
		{
			if (Selected != null && dgParams.CurrentCell != null)
			{
				int row = dgParams.CurrentCell.RowIndex;
				// Without an OnSelectSymbol handler the current value comes back unchanged.
				SetValue(row, ChartWinControl.SelectSymbol(Selected.Params[row].Value));
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Any close other than OK, including Esc and the title bar's close box, restores the
			// opening state.
			if (DialogResult == DialogResult.OK)
				return;
			fa.Formulas.Clear();
			fa.Formulas.AddRange(lOld);
			// Formulas added in the dialog are dropped with the list; removed ones come back with
			// their old values.
			foreach (FormulaBase fb in lOld)
				for (int i = 0; i < fb.Params.Count; i++)
					fb.SetParam(fb.Params[i].Name, dOld[fb][i]);
		}
	}

	/// <summary>A text editor over the formula sources (*.fml) of a folder; saved files are listed in EditedFiles.</summary>
	public class FormulaSourceEditor : Form
	{
		public static string PluginsFolder = "";
		/// <summary>File names saved since the program last read them, separated by ','.</summary>
		public static string EditedFiles = "";
		/// <summary>
		/// Gets the name on each save, so a file saved twice appears twice.
		/// </summary>
		public static List<string> EditedFormulas = new List<string>();

		private ListBox lbFiles;
		private TextBox tbName;
		private TextBox tbSource;
		private Button btNew;
		private Button btSave;
		private Button btClose;

		private readonly string sFolder;

		private void InitializeComponent()
		{
			this.lbFiles = new System.Windows.Forms.ListBox();
			this.tbName = new System.Windows.Forms.TextBox();
			this.tbSource = new System.Windows.Forms.TextBox();
			this.btNew = new System.Windows.Forms.Button();
			this.btSave = new System.Windows.Forms.Button();
			this.btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbFiles
			// 
			this.lbFiles.Location = new System.Drawing.Point(12, 12);
			this.lbFiles.Size = new System.Drawing.Size(160, 394);
			this.lbFiles.SelectedIndexChanged += new System.EventHandler(this.lbFiles_SelectedIndexChanged);
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(180, 12);
			this.tbName.Size = new System.Drawing.Size(200, 20);
			// 
			// tbSource
			// 
			this.tbSource.AcceptsReturn = true;
			this.tbSource.AcceptsTab = true;
			this.tbSource.Font = new System.Drawing.Font("Courier New", 9F);
			this.tbSource.Location = new System.Drawing.Point(180, 38);
			this.tbSource.Multiline = true;
			this.tbSource.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbSource.Size = new System.Drawing.Size(500, 368);
			this.tbSource.WordWrap = false;
			// 
			// btNew
			// 
			this.btNew.Location = new System.Drawing.Point(443, 10);
			this.btNew.Size = new System.Drawing.Size(75, 23);
			this.btNew.Text = "New";
			this.btNew.Click += new System.EventHandler(this.btNew_Click);
			// 
			// btSave
			// 
			this.btSave.Location = new System.Drawing.Point(524, 10);
			this.btSave.Size = new System.Drawing.Size(75, 23);
			this.btSave.Text = "Save";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// btClose
			// 
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.Location = new System.Drawing.Point(605, 10);
			this.btClose.Size = new System.Drawing.Size(75, 23);
			this.btClose.Text = "Close";
			// 
			// FormulaSourceEditor
			// 
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(692, 418);
			this.Controls.Add(this.lbFiles);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.tbSource);
			this.Controls.Add(this.btNew);
			this.Controls.Add(this.btSave);
			this.Controls.Add(this.btClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Formula Editor";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private FormulaSourceEditor(string folder, string name)
		{
			InitializeComponent();
			sFolder = folder;
			UpdateList();
			// Selecting the name loads its source; a name with no file leaves nothing selected and
			// the source empty.
			lbFiles.SelectedItem = name;
			tbName.Text = name;
		}

		/// <summary>Opens the editor on the folder's sources, with the source of name (without .fml) shown.</summary>
		public static void Open(string folder, string name)
		{
			using (FormulaSourceEditor f = new FormulaSourceEditor(folder, name))
				f.ShowDialog();
		}

		private void UpdateList()
		{
			lbFiles.Items.Clear();
			if (Directory.Exists(sFolder))
				foreach (string s in Directory.GetFiles(sFolder, "*.fml"))
					lbFiles.Items.Add(Path.GetFileNameWithoutExtension(s));
		}

		private void lbFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lbFiles.SelectedItem == null)
				return;
			tbName.Text = (string)lbFiles.SelectedItem;
			// Reading on every selection discards unsaved text of the previous file.
			tbSource.Text = File.ReadAllText(Path.Combine(sFolder, tbName.Text + ".fml"));
		}

		private void btNew_Click(object sender, EventArgs e)
		{
			// The selection change this raises finds no item and returns early, so the clearing
			// below is not overwritten.
			lbFiles.ClearSelected();
			tbName.Text = "";
			tbSource.Text = "";
		}

		private void btSave_Click(object sender, EventArgs e)
		{
			string sName = tbName.Text.Trim();
			// A blank or whitespace-only name saves nothing.
			if (sName == "")
				return;
			Directory.CreateDirectory(sFolder);
			File.WriteAllText(Path.Combine(sFolder, sName + ".fml"), tbSource.Text);
			// Saving A then B gives "A.fml" then "A.fml,B.fml".
			EditedFiles = (EditedFiles == "" ? "" : EditedFiles + ",") + sName + ".fml";
			EditedFormulas.Add(sName);
			UpdateList();
			lbFiles.SelectedItem = sName;
		}
	}

	/// <summary>The colours the chart draws with, in a property grid; open charts redraw at once.</summary>
	public class SkinEditor : Form
	{
		private PropertyGrid pgSkin;

		private void InitializeComponent()
		{
			this.pgSkin = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// pgSkin
			// 
			this.pgSkin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgSkin.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgSkin_PropertyValueChanged);
			// 
			// SkinEditor
			// 
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.pgSkin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.Text = "Skin Editor";
			this.ResumeLayout(false);
		}

		public SkinEditor()
		{
			InitializeComponent();
			// The grid edits the shared skin object itself, so a change holds for every chart at
			// once.
			pgSkin.SelectedObject = ChartSkin.Current;
		}

		private void pgSkin_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Invalidates every open form with its child controls so charts redraw in the new
			// colours.
			foreach (Form f in Application.OpenForms)
				f.Invalidate(true);
		}
	}
}
