/*
 * Lets the user type or pick a name, and shows a warning as soon as the trimmed text equals an
 * existing name. OK is enabled only for non-blank text. On OK the trimmed name is stored in the
 * static sName for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Name prompt for desktops and chart templates. The existing names are offered in the list
	/// and a typed name that matches one of them is pointed out; the caller decides whether to
	/// replace it. The entered name is left in the static sName on OK.
	/// </summary>
	public class FrmItemName : Form
	{
		public const string DesktopUICaption = "Desktop Name";
		public const string TemplateUICaption = "Chart Template Name";

		public enum ECollectionType
		{
			eDesktop,
			eTemplate
		}

		/// <summary>
		/// The name entered in the last dialog closed with OK, trimmed.
		/// </summary>
		public static string sName = "";

		private System.ComponentModel.Container components = null;
		private Label _lbName;
		private ComboBox _cbName;
		private Label _lbExists;
		private Button _btOK;
		private Button _btCancel;

		/// <summary>
		/// Starts empty so that the TextChanged raised when the constructor sets the initial text
		/// finds a list to search.
		/// </summary>
		private List<string> lNames = new List<string>();
		private ECollectionType eType = ECollectionType.eDesktop;

		public FrmItemName(string caption, string initialName)
		{
			InitializeComponent();

			Text = caption;
			_cbName.Text = initialName;
		}

		public void SetNamesCollection(ECollectionType type, List<string> names)
		{
			eType = type;
			// The caller's list object is kept and searched again on each text change.
			lNames = names;
			_cbName.Items.Clear();
			foreach (string s in names)
				_cbName.Items.Add(s);
			UpdateExists();
		}

		private void UpdateExists()
		{
			// This is a case-sensitive exact match after trimming: with "Main" stored, " Main "
			// warns but "main" does not.
			bool bExists = lNames.Contains(_cbName.Text.Trim());
			_lbExists.Text = bExists ? ((eType == ECollectionType.eDesktop ? "A desktop" : "A chart template") + " with this name already exists.") : "";
			_btOK.Enabled = _cbName.Text.Trim().Length > 0;
		}

		private void _cbName_TextChanged(object sender, EventArgs e)
		{
			UpdateExists();
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
			// Left unchanged on Cancel, so it still holds the name from an earlier OK.
			sName = _cbName.Text.Trim();
			DialogResult = DialogResult.OK;
		}

		private void _btCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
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
			this._lbName = new System.Windows.Forms.Label();
			this._cbName = new System.Windows.Forms.ComboBox();
			this._lbExists = new System.Windows.Forms.Label();
			this._btOK = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbName
			// 
			this._lbName.Location = new System.Drawing.Point(12, 15);
			this._lbName.Name = "_lbName";
			this._lbName.Size = new System.Drawing.Size(44, 16);
			this._lbName.TabIndex = 0;
			this._lbName.Text = "Name:";
			// 
			// _cbName
			// 
			this._cbName.Location = new System.Drawing.Point(60, 12);
			this._cbName.Name = "_cbName";
			this._cbName.Size = new System.Drawing.Size(240, 21);
			this._cbName.TabIndex = 1;
			this._cbName.TextChanged += new System.EventHandler(this._cbName_TextChanged);
			// 
			// _lbExists
			// 
			this._lbExists.ForeColor = System.Drawing.Color.DarkRed;
			this._lbExists.Location = new System.Drawing.Point(60, 38);
			this._lbExists.Name = "_lbExists";
			this._lbExists.Size = new System.Drawing.Size(240, 16);
			this._lbExists.TabIndex = 2;
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(150, 60);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 3;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _btCancel
			// 
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btCancel.Location = new System.Drawing.Point(228, 60);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(72, 25);
			this._btCancel.TabIndex = 4;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// FrmItemName
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(312, 93);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._lbExists);
			this.Controls.Add(this._cbName);
			this.Controls.Add(this._lbName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmItemName";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Name";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
