/*
 * A fixed dialog that sets its version label once from the application's product version and its
 * sign-in label from two statics each time it is shown; OK closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// About box: version, copyright and the state of the account sign-in, which the login and
	/// the forced disconnect write into the statics.
	/// </summary>
	public class FrmAbout : Form
	{
		/// <summary>
		/// These are shared defaults until sign-in code overwrites them. OnVisibleChanged is the
		/// only place that reads them, so a change appears at the next showing.
		/// </summary>
		public static string AuthenticationMessage = "NOT AUTHENTICATED";
		public static Color AuthenticationMessageColor = Color.Red;

		private System.ComponentModel.Container components = null;
		private Label _lbProduct;
		private Label _lbVersion;
		private Label _lbCopyright;
		private Label _lbAuthentication;
		private Button _btOK;

		public FrmAbout()
		{
			InitializeComponent();

			_lbVersion.Text = "Version " + Application.ProductVersion;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// The one instance is shown again and again, so the state is read at every showing.
			if (Visible)
			{
				_lbAuthentication.Text = AuthenticationMessage;
				_lbAuthentication.ForeColor = AuthenticationMessageColor;
			}
			base.OnVisibleChanged(e);
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the form when it was opened modally and returns OK to
			// the caller.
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
			this._lbProduct = new System.Windows.Forms.Label();
			this._lbVersion = new System.Windows.Forms.Label();
			this._lbCopyright = new System.Windows.Forms.Label();
			this._lbAuthentication = new System.Windows.Forms.Label();
			this._btOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lbProduct
			// 
			this._lbProduct.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._lbProduct.Location = new System.Drawing.Point(12, 12);
			this._lbProduct.Name = "_lbProduct";
			this._lbProduct.Size = new System.Drawing.Size(300, 22);
			this._lbProduct.TabIndex = 0;
			this._lbProduct.Text = "BrareNex";
			// 
			// _lbVersion
			// 
			this._lbVersion.Location = new System.Drawing.Point(12, 38);
			this._lbVersion.Name = "_lbVersion";
			this._lbVersion.Size = new System.Drawing.Size(300, 16);
			this._lbVersion.TabIndex = 1;
			this._lbVersion.Text = "Version ";
			// 
			// _lbCopyright
			// 
			this._lbCopyright.Location = new System.Drawing.Point(12, 60);
			this._lbCopyright.Name = "_lbCopyright";
			this._lbCopyright.Size = new System.Drawing.Size(300, 58);
			this._lbCopyright.TabIndex = 2;
			this._lbCopyright.Text = "This program is protected by U.S. and International copyright laws.\r\n\r\n© 2011 BrareNex.Com\r\nAll rights reserved.";
			// 
			// _lbAuthentication
			// 
			this._lbAuthentication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._lbAuthentication.Location = new System.Drawing.Point(12, 124);
			this._lbAuthentication.Name = "_lbAuthentication";
			this._lbAuthentication.Size = new System.Drawing.Size(300, 16);
			this._lbAuthentication.TabIndex = 3;
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(240, 148);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 4;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// FrmAbout
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btOK;
			this.ClientSize = new System.Drawing.Size(324, 181);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._lbAuthentication);
			this.Controls.Add(this._lbCopyright);
			this.Controls.Add(this._lbVersion);
			this.Controls.Add(this._lbProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About BrareNex";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
