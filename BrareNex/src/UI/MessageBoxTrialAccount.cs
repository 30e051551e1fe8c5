/*
 * A fixed notice whose Yes and No buttons close it with DialogResult.Yes or No. Enter picks Yes
 * and Esc picks No; the caller acts on the result.
 */
using System;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Notice shown after signing in with a trial account. Yes asks for the account information.
	/// </summary>
	public class MessageBoxTrialAccount : Form
	{
		private System.ComponentModel.Container components = null;
		private Label _lbMessage;
		private Button _btYes;
		private Button _btNo;

		public MessageBoxTrialAccount()
		{
			InitializeComponent();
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
			this._lbMessage = new System.Windows.Forms.Label();
			this._btYes = new System.Windows.Forms.Button();
			this._btNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbMessage
			// 
			this._lbMessage.Location = new System.Drawing.Point(12, 12);
			this._lbMessage.Name = "_lbMessage";
			this._lbMessage.Size = new System.Drawing.Size(300, 48);
			this._lbMessage.TabIndex = 0;
			this._lbMessage.Text = "You are signed in with a trial account.\r\n\r\nDo you want to see your account information?";
			// 
			// _btYes
			// 
			this._btYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this._btYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btYes.Location = new System.Drawing.Point(162, 68);
			this._btYes.Name = "_btYes";
			this._btYes.Size = new System.Drawing.Size(72, 25);
			this._btYes.TabIndex = 1;
			this._btYes.Text = "Yes";
			// 
			// _btNo
			// 
			this._btNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this._btNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btNo.Location = new System.Drawing.Point(240, 68);
			this._btNo.Name = "_btNo";
			this._btNo.Size = new System.Drawing.Size(72, 25);
			this._btNo.TabIndex = 2;
			this._btNo.Text = "No";
			// 
			// MessageBoxTrialAccount
			// 
			this.AcceptButton = this._btYes;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btNo;
			this.ClientSize = new System.Drawing.Size(324, 101);
			this.Controls.Add(this._btNo);
			this.Controls.Add(this._btYes);
			this.Controls.Add(this._lbMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MessageBoxTrialAccount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Trial Account";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
