/*
 * Edits a proxy host, port and optional credentials for the caller. The properties only hold
 * values: OnLoad copies them into the controls, and the OK handler copies the controls back into
 * the same fields before closing. Cancel never touches the fields, so they keep what the caller
 * set. One helper enables or disables the three credential boxes, and both load and the
 * authentication checkbox call it.
 */
using System;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Proxy server editor. The callers copy their values in, show the dialog and copy the values
	/// back whatever its result, so the properties change only when the dialog ends with OK.
	/// </summary>
	public class FrmProxySettings : Form
	{
		private System.ComponentModel.Container components = null;
		private Label _lbProxy;
		private TextBox _tbProxy;
		private Label _lbPort;
		private NumericUpDown _nudPort;
		private CheckBox _cbUsePassword;
		private Label _lbUsername;
		private TextBox _tbUsername;
		private Label _lbPassword;
		private TextBox _tbPassword;
		private Label _lbDomain;
		private TextBox _tbDomain;
		private CheckBox _cbRemember;
		private Button _btOK;
		private Button _btCancel;

		private string sProxyNameIP = "";
		/// <summary>
		/// 8080 matches the value the designer puts in _nudPort, so a caller that never sets
		/// ProxyPort sees the same port the dialog shows.
		/// </summary>
		private int iProxyPort = 8080;
		private bool bUsePassword;
		private string sUsername = "";
		private string sPassword = "";
		private string sUserDomain = "";
		private bool bRememberOptions;

		public FrmProxySettings()
		{
			InitializeComponent();
		}

		public string ProxyNameIP
		{
			get { return sProxyNameIP; }
			set { sProxyNameIP = value; }
		}

		public int ProxyPort
		{
			get { return iProxyPort; }
			set { iProxyPort = value; }
		}

		public bool UsePassword
		{
			get { return bUsePassword; }
			set { bUsePassword = value; }
		}

		public string Username
		{
			get { return sUsername; }
			set { sUsername = value; }
		}

		public string Password
		{
			get { return sPassword; }
			set { sPassword = value; }
		}

		public string UserDomain
		{
			get { return sUserDomain; }
			set { sUserDomain = value; }
		}

		public bool RememberOptions
		{
			get { return bRememberOptions; }
			set { bRememberOptions = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			_tbProxy.Text = sProxyNameIP;
			// Clamps to the control's range of 1 to 65535 set in InitializeComponent, because
			// assigning an out-of-range Value to a NumericUpDown throws. For example, a stored
			// port of 0 shows as 1 and 70000 shows as 65535.
			_nudPort.Value = Math.Max(_nudPort.Minimum, Math.Min(_nudPort.Maximum, iProxyPort));
			_cbUsePassword.Checked = bUsePassword;
			_tbUsername.Text = sUsername;
			_tbPassword.Text = sPassword;
			_tbDomain.Text = sUserDomain;
			_cbRemember.Checked = bRememberOptions;
			// Called directly because setting Checked raises CheckedChanged only when the value
			// changes. With UsePassword false the box stays unchecked, no event fires, and the
			// credential boxes would otherwise stay enabled.
			EnableCredentials();
		}

		private void EnableCredentials()
		{
			// Disabling only greys the boxes; their text is still copied back on OK whether or not
			// authentication is checked.
			_tbUsername.Enabled = _tbPassword.Enabled = _tbDomain.Enabled = _cbUsePassword.Checked;
		}

		private void _cbUsePassword_CheckedChanged(object sender, EventArgs e)
		{
			EnableCredentials();
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
			// Only the host is trimmed; user name, password and domain are kept exactly as typed.
			sProxyNameIP = _tbProxy.Text.Trim();
			iProxyPort = (int)_nudPort.Value;
			bUsePassword = _cbUsePassword.Checked;
			sUsername = _tbUsername.Text;
			sPassword = _tbPassword.Text;
			sUserDomain = _tbDomain.Text;
			bRememberOptions = _cbRemember.Checked;
			// Setting DialogResult closes a modal dialog, so the fields above must be written
			// before this line.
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
			this._lbProxy = new System.Windows.Forms.Label();
			this._tbProxy = new System.Windows.Forms.TextBox();
			this._lbPort = new System.Windows.Forms.Label();
			this._nudPort = new System.Windows.Forms.NumericUpDown();
			this._cbUsePassword = new System.Windows.Forms.CheckBox();
			this._lbUsername = new System.Windows.Forms.Label();
			this._tbUsername = new System.Windows.Forms.TextBox();
			this._lbPassword = new System.Windows.Forms.Label();
			this._tbPassword = new System.Windows.Forms.TextBox();
			this._lbDomain = new System.Windows.Forms.Label();
			this._tbDomain = new System.Windows.Forms.TextBox();
			this._cbRemember = new System.Windows.Forms.CheckBox();
			this._btOK = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._nudPort)).BeginInit();
			this.SuspendLayout();
			// 
			// _lbProxy
			// 
			this._lbProxy.Location = new System.Drawing.Point(12, 15);
			this._lbProxy.Name = "_lbProxy";
			this._lbProxy.Size = new System.Drawing.Size(90, 16);
			this._lbProxy.TabIndex = 0;
			this._lbProxy.Text = "Proxy name/IP:";
			// 
			// _tbProxy
			// 
			this._tbProxy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbProxy.Location = new System.Drawing.Point(106, 12);
			this._tbProxy.Name = "_tbProxy";
			this._tbProxy.Size = new System.Drawing.Size(206, 20);
			this._tbProxy.TabIndex = 1;
			// 
			// _lbPort
			// 
			this._lbPort.Location = new System.Drawing.Point(12, 41);
			this._lbPort.Name = "_lbPort";
			this._lbPort.Size = new System.Drawing.Size(90, 16);
			this._lbPort.TabIndex = 2;
			this._lbPort.Text = "Port:";
			// 
			// _nudPort
			// 
			this._nudPort.Location = new System.Drawing.Point(106, 38);
			this._nudPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this._nudPort.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this._nudPort.Name = "_nudPort";
			this._nudPort.Size = new System.Drawing.Size(80, 20);
			this._nudPort.TabIndex = 3;
			this._nudPort.Value = new decimal(new int[] {8080, 0, 0, 0});
			// 
			// _cbUsePassword
			// 
			this._cbUsePassword.Location = new System.Drawing.Point(12, 66);
			this._cbUsePassword.Name = "_cbUsePassword";
			this._cbUsePassword.Size = new System.Drawing.Size(300, 18);
			this._cbUsePassword.TabIndex = 4;
			this._cbUsePassword.Text = "The proxy server requires authentication";
			this._cbUsePassword.CheckedChanged += new System.EventHandler(this._cbUsePassword_CheckedChanged);
			// 
			// _lbUsername
			// 
			this._lbUsername.Location = new System.Drawing.Point(28, 93);
			this._lbUsername.Name = "_lbUsername";
			this._lbUsername.Size = new System.Drawing.Size(74, 16);
			this._lbUsername.TabIndex = 5;
			this._lbUsername.Text = "User name:";
			// 
			// _tbUsername
			// 
			this._tbUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbUsername.Location = new System.Drawing.Point(106, 90);
			this._tbUsername.Name = "_tbUsername";
			this._tbUsername.Size = new System.Drawing.Size(206, 20);
			this._tbUsername.TabIndex = 6;
			// 
			// _lbPassword
			// 
			this._lbPassword.Location = new System.Drawing.Point(28, 119);
			this._lbPassword.Name = "_lbPassword";
			this._lbPassword.Size = new System.Drawing.Size(74, 16);
			this._lbPassword.TabIndex = 7;
			this._lbPassword.Text = "Password:";
			// 
			// _tbPassword
			// 
			this._tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbPassword.Location = new System.Drawing.Point(106, 116);
			this._tbPassword.Name = "_tbPassword";
			this._tbPassword.PasswordChar = '*';
			this._tbPassword.Size = new System.Drawing.Size(206, 20);
			this._tbPassword.TabIndex = 8;
			// 
			// _lbDomain
			// 
			this._lbDomain.Location = new System.Drawing.Point(28, 145);
			this._lbDomain.Name = "_lbDomain";
			this._lbDomain.Size = new System.Drawing.Size(74, 16);
			this._lbDomain.TabIndex = 9;
			this._lbDomain.Text = "Domain:";
			// 
			// _tbDomain
			// 
			this._tbDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbDomain.Location = new System.Drawing.Point(106, 142);
			this._tbDomain.Name = "_tbDomain";
			this._tbDomain.Size = new System.Drawing.Size(206, 20);
			this._tbDomain.TabIndex = 10;
			// 
			// _cbRemember
			// 
			this._cbRemember.Location = new System.Drawing.Point(12, 170);
			this._cbRemember.Name = "_cbRemember";
			this._cbRemember.Size = new System.Drawing.Size(300, 18);
			this._cbRemember.TabIndex = 11;
			this._cbRemember.Text = "Remember these settings";
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(162, 196);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 12;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _btCancel
			// 
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btCancel.Location = new System.Drawing.Point(240, 196);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(72, 25);
			this._btCancel.TabIndex = 13;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// FrmProxySettings
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(324, 229);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._cbRemember);
			this.Controls.Add(this._tbDomain);
			this.Controls.Add(this._lbDomain);
			this.Controls.Add(this._tbPassword);
			this.Controls.Add(this._lbPassword);
			this.Controls.Add(this._tbUsername);
			this.Controls.Add(this._lbUsername);
			this.Controls.Add(this._cbUsePassword);
			this.Controls.Add(this._nudPort);
			this.Controls.Add(this._lbPort);
			this.Controls.Add(this._tbProxy);
			this.Controls.Add(this._lbProxy);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmProxySettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Proxy Settings";
			((System.ComponentModel.ISupportInitialize)(this._nudPort)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
