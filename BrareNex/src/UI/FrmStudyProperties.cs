/*
 * Edits the colour, line width and line style of one study line through a UsrColorSettings panel.
 * The constructor records whether the formula already held an entry for this study and copies its
 * values. When the form closes other than with OK, that copy is written back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Melsator.Finance;

namespace BrareNex.UI
{
	/// <summary>
	/// Colour and line settings of one study line, chosen on the chart. The settings panel applies
	/// each edit at once; Cancel puts back the settings the line had.
	/// </summary>
	public class FrmStudyProperties : Form
	{
		private System.ComponentModel.Container components = null;
		private UsrColorSettings _ucSettings;
		private Button _btOK;
		private Button _btCancel;

		private FormulaData fdStudy;
		/// <summary>
		/// These five fields are the snapshot taken before any edit, which the restore in
		/// OnFormClosed depends on.
		/// </summary>
		private bool bHadSettings;
		private Color cColor;
		private bool bInheritLineWidth;
		private int iLineWidth;
		private DashStyle dsLineStyle;

		public FrmStudyProperties(FormulaData fd)
		{
			InitializeComponent();

			fdStudy = fd;
			string key = UsrColorSettings.StudyKey(fd);
			// Checked before Properties is called, so the flag reflects the state before the
			// dialog opened.
			bHadSettings = fd.ParentFormula.StudyExtendedProperties.ContainsKey(key);
			FormulaDataExtendedProperties fdep = UsrColorSettings.Properties(fd, false);
			cColor = fdep.StudyColor;
			bInheritLineWidth = fdep.InheritLineWidth;
			iLineWidth = fdep.LineWidth;
			dsLineStyle = fdep.LineStyle;

			_ucSettings.Package = new FormulaPackage(fd);
			_ucSettings.SelectData(fd);
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void _btCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Runs on every close, so the title-bar close and Esc (the Cancel button) restore too.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Unless ended with OK, the line gets back the settings it had, or the defaults.
			if (DialogResult != DialogResult.OK)
			{
				string key = UsrColorSettings.StudyKey(fdStudy);
				FormulaDataExtendedProperties fdep = new FormulaDataExtendedProperties();
				if (bHadSettings)
				{
					fdep.StudyColor = cColor;
					fdep.InheritLineWidth = bInheritLineWidth;
					fdep.LineWidth = iLineWidth;
					fdep.LineStyle = dsLineStyle;
				}
				// If no entry existed before but editing added one, it is replaced with a fresh
				// default entry rather than removed. If neither holds, nothing is written.
				if (bHadSettings || fdStudy.ParentFormula.StudyExtendedProperties.ContainsKey(key))
					fdStudy.ParentFormula.StudyExtendedProperties[key] = fdep;
			}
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
			this._ucSettings = new BrareNex.UI.UsrColorSettings();
			this._btOK = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _ucSettings
			// 
			this._ucSettings.Location = new System.Drawing.Point(8, 8);
			this._ucSettings.Name = "_ucSettings";
			this._ucSettings.Size = new System.Drawing.Size(400, 120);
			this._ucSettings.TabIndex = 0;
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(258, 136);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 1;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _btCancel
			// 
			this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btCancel.Location = new System.Drawing.Point(336, 136);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(72, 25);
			this._btCancel.TabIndex = 2;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// FrmStudyProperties
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(416, 169);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._ucSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmStudyProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Study Properties";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
