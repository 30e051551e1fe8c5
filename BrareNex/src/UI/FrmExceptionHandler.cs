/*
 * Shows a fixed notice and the given error text in a read-only box; Enter, Escape and Close all
 * end the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Reports an error that nothing handled; the program closes after it.
	/// </summary>
	public class FrmExceptionHandler : Form
	{
		private System.ComponentModel.Container components = null;
		private Label _lbInfo;
		private TextBox _tbMessage;
		private Button _btClose;

		public FrmExceptionHandler(string message)
		{
			InitializeComponent();

			// Set after InitializeComponent, which creates the box.
			_tbMessage.Text = message;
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
			this._tbMessage = new System.Windows.Forms.TextBox();
			this._btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbInfo
			// 
			this._lbInfo.Location = new System.Drawing.Point(12, 12);
			this._lbInfo.Name = "_lbInfo";
			this._lbInfo.Size = new System.Drawing.Size(416, 32);
			this._lbInfo.TabIndex = 0;
			this._lbInfo.Text = "An unexpected error has occurred and BrareNex will be closed. The details of the error are below.";
			// 
			// _tbMessage
			// 
			this._tbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbMessage.Location = new System.Drawing.Point(12, 48);
			this._tbMessage.Multiline = true;
			this._tbMessage.Name = "_tbMessage";
			this._tbMessage.ReadOnly = true;
			this._tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._tbMessage.Size = new System.Drawing.Size(416, 180);
			this._tbMessage.TabIndex = 1;
			this._tbMessage.WordWrap = false;
			// 
			// _btClose
			// 
			this._btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btClose.Location = new System.Drawing.Point(356, 236);
			this._btClose.Name = "_btClose";
			this._btClose.Size = new System.Drawing.Size(72, 25);
			this._btClose.TabIndex = 2;
			this._btClose.Text = "Close";
			// 
			// FrmExceptionHandler
			// 
			this.AcceptButton = this._btClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btClose;
			this.ClientSize = new System.Drawing.Size(440, 269);
			this.Controls.Add(this._btClose);
			this.Controls.Add(this._tbMessage);
			this.Controls.Add(this._lbInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmExceptionHandler";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BrareNex Error";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
