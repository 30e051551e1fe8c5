/*
 * Shows a fixed-size dialog with the account status and account information strings from
 * MainForm.AppConfig in two read-only text boxes. The OK button is both the accept and the cancel
 * button, so Enter, Escape and OK all close it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Shows the account information and status the server returned at the last sign-in.
	/// </summary>
	public class FrmAccountInfo : Form
	{
		private System.ComponentModel.Container components = null;
		private Label _lbStatus;
		private TextBox _tbStatus;
		private Label _lbInfo;
		private TextBox _tbInfo;
		private Button _btOK;

		public FrmAccountInfo()
		{
			InitializeComponent();

			// The text is copied once, here in the constructor, so changes to AppConfig after the
			// dialog opens are not shown.
			_tbStatus.Text = MainForm.AppConfig.UserAccountStatus;
			_tbInfo.Text = MainForm.AppConfig.UserAccountInfo;
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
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
			this._lbStatus = new System.Windows.Forms.Label();
			this._tbStatus = new System.Windows.Forms.TextBox();
			this._lbInfo = new System.Windows.Forms.Label();
			this._tbInfo = new System.Windows.Forms.TextBox();
			this._btOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbStatus
			// 
			this._lbStatus.Location = new System.Drawing.Point(12, 15);
			this._lbStatus.Name = "_lbStatus";
			this._lbStatus.Size = new System.Drawing.Size(90, 16);
			this._lbStatus.TabIndex = 0;
			this._lbStatus.Text = "Account status:";
			// 
			// _tbStatus
			// 
			this._tbStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbStatus.Location = new System.Drawing.Point(106, 12);
			this._tbStatus.Name = "_tbStatus";
			this._tbStatus.ReadOnly = true;
			this._tbStatus.Size = new System.Drawing.Size(226, 20);
			this._tbStatus.TabIndex = 1;
			// 
			// _lbInfo
			// 
			this._lbInfo.Location = new System.Drawing.Point(12, 40);
			this._lbInfo.Name = "_lbInfo";
			this._lbInfo.Size = new System.Drawing.Size(120, 16);
			this._lbInfo.TabIndex = 2;
			this._lbInfo.Text = "Account information:";
			// 
			// _tbInfo
			// 
			this._tbInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbInfo.Location = new System.Drawing.Point(12, 58);
			this._tbInfo.Multiline = true;
			this._tbInfo.Name = "_tbInfo";
			this._tbInfo.ReadOnly = true;
			this._tbInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._tbInfo.Size = new System.Drawing.Size(320, 120);
			this._tbInfo.TabIndex = 3;
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(260, 186);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 4;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// FrmAccountInfo
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btOK;
			this.ClientSize = new System.Drawing.Size(344, 219);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._tbInfo);
			this.Controls.Add(this._lbInfo);
			this.Controls.Add(this._tbStatus);
			this.Controls.Add(this._lbStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmAccountInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Account Information";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
