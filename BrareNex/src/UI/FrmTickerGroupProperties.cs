/*
 * Lets the user edit a ticker group's name and description in a small fixed dialog. Callers set
 * GroupName and GroupDescription, show the form modally, then read them back; both pass straight
 * through to the text boxes. OK and Cancel only set DialogResult, which closes the modal form.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Crownwood.DotNetMagic.Controls;

namespace BrareNex.UI
{
	/// <summary>
	/// Summary description for FrmTickerGroupProperties.
	/// </summary>
	public class FrmTickerGroupProperties : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private ButtonWithStyle _btCancel;
		private ButtonWithStyle _btOK;

		private TextBox _tbDescription;
		private Label _lbPassword;
		private Label _lbLogin;
		private TextBox _tbName;
		
		public FrmTickerGroupProperties()
		{
			InitializeComponent();
		}

		private void _btCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void _btOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		public string GroupName
		{
			get { return this._tbName.Text; }
			set { this._tbName.Text = value; }
		}

		public string GroupDescription
		{
			// Returns an empty string when the box is empty; nothing here trims or validates the
			// text.
			get { return this._tbDescription.Text; }
			set { this._tbDescription.Text = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on explicit disposal, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._btCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this._btOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this._tbDescription = new System.Windows.Forms.TextBox();
			this._lbPassword = new System.Windows.Forms.Label();
			this._lbLogin = new System.Windows.Forms.Label();
			this._tbName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _btCancel
			// 
			this._btCancel.AlwaysDrawBorder = true;
			this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btCancel.Location = new System.Drawing.Point(240, 116);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(72, 25);
			this._btCancel.TabIndex = 10;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// _btOK
			// 
			this._btOK.AlwaysDrawBorder = true;
			this._btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btOK.Location = new System.Drawing.Point(162, 116);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 9;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _tbDescription
			// 
			this._tbDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbDescription.Location = new System.Drawing.Point(15, 55);
			this._tbDescription.Multiline = true;
			this._tbDescription.Name = "_tbDescription";
			this._tbDescription.PasswordChar = '*';
			this._tbDescription.Size = new System.Drawing.Size(297, 51);
			this._tbDescription.TabIndex = 6;
			// 
			// _lbPassword
			// 
			this._lbPassword.AutoSize = true;
			this._lbPassword.Location = new System.Drawing.Point(12, 36);
			this._lbPassword.Name = "_lbPassword";
			this._lbPassword.Size = new System.Drawing.Size(92, 13);
			this._lbPassword.TabIndex = 8;
			this._lbPassword.Text = "Group Description";
			// 
			// _lbLogin
			// 
			this._lbLogin.AutoSize = true;
			this._lbLogin.Location = new System.Drawing.Point(12, 9);
			this._lbLogin.Name = "_lbLogin";
			this._lbLogin.Size = new System.Drawing.Size(66, 13);
			this._lbLogin.TabIndex = 7;
			this._lbLogin.Text = "Group Name";
			// 
			// _tbName
			// 
			this._tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbName.Location = new System.Drawing.Point(85, 6);
			this._tbName.Name = "_tbName";
			this._tbName.Size = new System.Drawing.Size(227, 20);
			this._tbName.TabIndex = 5;
			// 
			// TickerGroupProperties
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(318, 149);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._tbDescription);
			this.Controls.Add(this._lbPassword);
			this.Controls.Add(this._lbLogin);
			this.Controls.Add(this._tbName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TickerGroupProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ticker Group Properties";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
