/*
 * Asks the user for one of three ways to handle a removed group's contents and exposes the choice
 * as three read-only flags. The caller reads the flags after the dialog ends with OK. It may first
 * turn off the remove-all option, and the selection then falls back to leaving the contents in
 * place.
 */
using System;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Asks what becomes of the contents of a group that is removed: they stay in the parent
	/// group, move to the root, or are removed with it.
	/// </summary>
	public class FrmRemoveGroup : Form
	{
		private System.ComponentModel.Container components = null;
		private Label _lbQuestion;
		private RadioButton _rbLeaveCurrent;
		private RadioButton _rbMoveToRoot;
		private RadioButton _rbRemoveAll;
		private Button _btOK;
		private Button _btCancel;

		public FrmRemoveGroup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Off for an empty group, where there is nothing to remove with it.
		/// </summary>
		public bool EnableRemoveAll
		{
			// Write-only. Turning the option off while it is selected moves the choice to
			// _rbLeaveCurrent, so a disabled option is never the answer.
			set
			{
				_rbRemoveAll.Enabled = value;
				if (!value && _rbRemoveAll.Checked)
					_rbLeaveCurrent.Checked = true;
			}
		}

		/// <summary>
		/// The three buttons share one container and the designer checks _rbLeaveCurrent, so
		/// exactly one of these flags reads true.
		/// </summary>
		public bool IsLeaveCurrent
		{
			get { return _rbLeaveCurrent.Checked; }
		}

		public bool IsMoveToROOT
		{
			get { return _rbMoveToRoot.Checked; }
		}

		public bool IsRemoveAll
		{
			get { return _rbRemoveAll.Checked; }
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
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
			this._lbQuestion = new System.Windows.Forms.Label();
			this._rbLeaveCurrent = new System.Windows.Forms.RadioButton();
			this._rbMoveToRoot = new System.Windows.Forms.RadioButton();
			this._rbRemoveAll = new System.Windows.Forms.RadioButton();
			this._btOK = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbQuestion
			// 
			this._lbQuestion.Location = new System.Drawing.Point(12, 9);
			this._lbQuestion.Name = "_lbQuestion";
			this._lbQuestion.Size = new System.Drawing.Size(280, 16);
			this._lbQuestion.TabIndex = 0;
			this._lbQuestion.Text = "What should happen to the contents of the group?";
			// 
			// _rbLeaveCurrent
			// 
			this._rbLeaveCurrent.Checked = true;
			this._rbLeaveCurrent.Location = new System.Drawing.Point(20, 32);
			this._rbLeaveCurrent.Name = "_rbLeaveCurrent";
			this._rbLeaveCurrent.Size = new System.Drawing.Size(272, 18);
			this._rbLeaveCurrent.TabIndex = 1;
			this._rbLeaveCurrent.TabStop = true;
			this._rbLeaveCurrent.Text = "Leave them in the parent group";
			// 
			// _rbMoveToRoot
			// 
			this._rbMoveToRoot.Location = new System.Drawing.Point(20, 54);
			this._rbMoveToRoot.Name = "_rbMoveToRoot";
			this._rbMoveToRoot.Size = new System.Drawing.Size(272, 18);
			this._rbMoveToRoot.TabIndex = 2;
			this._rbMoveToRoot.Text = "Move them to the ROOT";
			// 
			// _rbRemoveAll
			// 
			this._rbRemoveAll.Location = new System.Drawing.Point(20, 76);
			this._rbRemoveAll.Name = "_rbRemoveAll";
			this._rbRemoveAll.Size = new System.Drawing.Size(272, 18);
			this._rbRemoveAll.TabIndex = 3;
			this._rbRemoveAll.Text = "Remove all groups and tickers it holds";
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(142, 104);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 4;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _btCancel
			// 
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btCancel.Location = new System.Drawing.Point(220, 104);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(72, 25);
			this._btCancel.TabIndex = 5;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// FrmRemoveGroup
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(304, 137);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._rbRemoveAll);
			this.Controls.Add(this._rbMoveToRoot);
			this.Controls.Add(this._rbLeaveCurrent);
			this.Controls.Add(this._lbQuestion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmRemoveGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Remove Group";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
