/*
 * Edits the Config object passed to the constructor. The constructor fills the controls from it,
 * clamping each numeric value into its spinner's range, then calls UpdateInterface to enable each
 * dependent control only when its governing option allows it. Option_CheckedChanged repeats that
 * step whenever a governing check box changes. OK writes every control back into the same Config,
 * calls ResetData and Save, then closes. The proxy dialog writes into Config as soon as it returns
 * OK, so those values stay in the shared object even if this form is then cancelled, although only
 * OK calls Save here.
 */
using System;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Edits the application settings kept in Config: the desktop opened at start-up, reconnection,
	/// how much history is downloaded, holes in the data, confirmations, proxy and remote host.
	/// The settings are written and saved on OK only; the proxy dialog keeps its own OK.
	/// </summary>
	public class FrmApplicationSettings : Form
	{
		private System.ComponentModel.Container components = null;
		private GroupBox _gbDesktop;
		private CheckBox _cbLoadDesktop;
		private RadioButton _rbPrevious;
		private RadioButton _rbDefault;
		private GroupBox _gbReconnect;
		private CheckBox _cbReconnect;
		private Label _lbInterval;
		private NumericUpDown _nudInterval;
		private Label _lbTries;
		private NumericUpDown _nudTries;
		private GroupBox _gbHistory;
		private CheckBox _cbDownloadAllDays;
		private Label _lbDays;
		private NumericUpDown _nudDays;
		private Label _lbMinutes;
		private NumericUpDown _nudMinutes;
		private Label _lbTicks;
		private NumericUpDown _nudTicks;
		private GroupBox _gbHoles;
		private CheckBox _cbHolesDetect;
		private CheckBox _cbHolesAutoFix;
		private CheckBox _cbHolesWarning;
		private GroupBox _gbConfirm;
		private CheckBox _cbConfirmExit;
		private CheckBox _cbConfirmDesktopSave;
		private CheckBox _cbConfirmDesktopName;
		private CheckBox _cbRewriteDesktop;
		private Label _lbSaveMode;
		private ComboBox _cbSaveMode;
		private GroupBox _gbNetwork;
		private CheckBox _cbUseProxy;
		private Button _btProxy;
		private CheckBox _cbRemoteHost;
		private Label _lbHost;
		private TextBox _tbHost;
		private Label _lbPort;
		private NumericUpDown _nudPort;
		private Button _btOK;
		private Button _btCancel;

		/// <summary>
		/// This is the caller's Config object itself, not a copy, so every assignment made here or
		/// in the proxy handler reaches the caller.
		/// </summary>
		private Config cfg;

		public FrmApplicationSettings(Config config)
		{
			InitializeComponent();

			cfg = config;

			_cbLoadDesktop.Checked = cfg.LoadDesktopOnStartUP;
			// Previous is chosen unless only LoadDesktopDefault is set. Both flags false gives
			// Previous, both true gives Previous, and only Default true gives Default.
			_rbPrevious.Checked = cfg.LoadDesktopPrevious || !cfg.LoadDesktopDefault;
			_rbDefault.Checked = !_rbPrevious.Checked;

			_cbReconnect.Checked = cfg.ReconnectOnDisconnection;
			// A NumericUpDown throws when given a value above its Maximum, so values are clamped
			// first. For example, a ReconnectInterval of 5000 shows as 3600. Unsigned values
			// cannot fall below the default Minimum of 0.
			_nudInterval.Value = Math.Min(_nudInterval.Maximum, cfg.ReconnectInterval);
			_nudTries.Value = Math.Min(_nudTries.Maximum, cfg.ReconnectTries);

			_cbDownloadAllDays.Checked = cfg.DownloadAllDays;
			_nudDays.Value = Math.Min(_nudDays.Maximum, cfg.DADDays);
			_nudMinutes.Value = Math.Min(_nudMinutes.Maximum, cfg.DADMinutes);
			_nudTicks.Value = Math.Min(_nudTicks.Maximum, cfg.DADTicks);

			_cbHolesDetect.Checked = cfg.HolesDetect;
			_cbHolesAutoFix.Checked = cfg.HolesAutoFix;
			_cbHolesWarning.Checked = cfg.HolesWarningMessage;

			_cbConfirmExit.Checked = cfg.PEOConfirmOnExit;
			_cbConfirmDesktopSave.Checked = cfg.PEOConfirmDesktopSave;
			_cbConfirmDesktopName.Checked = cfg.PEOConfirmDesktopName;
			_cbRewriteDesktop.Checked = cfg.PEORewriteDesktopNoConfirmation;
			// The enum is used directly as the list index, so DesktopSaveMode values must be 0 or
			// 1 and follow the item order "is saved", "is not saved".
			_cbSaveMode.SelectedIndex = (int)cfg.PEODesktopSaveMode;

			_cbUseProxy.Checked = cfg.UseProxy;
			_cbRemoteHost.Checked = cfg.UseRemoteHost;
			_tbHost.Text = cfg.RemoteHost;
			// The port is clamped on both sides because its Minimum is 1. For example, 0 shows as
			// 1 and 70000 shows as 65535.
			_nudPort.Value = Math.Max(_nudPort.Minimum, Math.Min(_nudPort.Maximum, cfg.RemotePort));

			// Setting Checked above raises CheckedChanged only when the value actually changes, so
			// boxes left unchecked never trigger it. This explicit call sets the enabled states in
			// every case.
			UpdateInterface();
		}

		/// <summary>
		/// Disabling a control keeps its value, and OK still writes that value to Config.
		/// </summary>
		private void UpdateInterface()
		{
			_rbPrevious.Enabled = _rbDefault.Enabled = _cbLoadDesktop.Checked;
			_nudInterval.Enabled = _nudTries.Enabled = _cbReconnect.Checked;
			_nudDays.Enabled = _nudMinutes.Enabled = _nudTicks.Enabled = !_cbDownloadAllDays.Checked;
			_cbHolesAutoFix.Enabled = _cbHolesWarning.Enabled = _cbHolesDetect.Checked;
			// The save-mode choice applies only when no confirmation is asked before saving, so it
			// is enabled only while that box is clear.
			_cbSaveMode.Enabled = !_cbConfirmDesktopSave.Checked;
			_btProxy.Enabled = _cbUseProxy.Checked;
			_tbHost.Enabled = _nudPort.Enabled = _cbRemoteHost.Checked;
		}

		private void Option_CheckedChanged(object sender, EventArgs e)
		{
			UpdateInterface();
		}

		private void _btProxy_Click(object sender, EventArgs e)
		{
			// The dialog is seeded from cfg, and its values are copied back only on OK.
			FrmProxySettings fps = new FrmProxySettings();
			fps.ProxyNameIP = cfg.ProxyNameIP;
			fps.ProxyPort = cfg.ProxyPort;
			fps.UsePassword = cfg.ProxyNeedAuth;
			fps.Username = cfg.ProxyUserName;
			fps.Password = cfg.ProxyPassword;
			fps.UserDomain = cfg.ProxyUserDomain;
			fps.RememberOptions = cfg.RememberProxySettings;
			if (fps.ShowDialog(this) == DialogResult.OK)
			{
				cfg.ProxyNameIP = fps.ProxyNameIP;
				cfg.ProxyPort = fps.ProxyPort;
				cfg.ProxyNeedAuth = fps.UsePassword;
				cfg.ProxyUserName = fps.Username;
				cfg.ProxyPassword = fps.Password;
				cfg.ProxyUserDomain = fps.UserDomain;
				cfg.RememberProxySettings = fps.RememberOptions;
			}
		}

		/// <summary>
		/// Nothing is validated here. The spinner ranges are the only limits, and disabled controls
		/// are written too.
		/// </summary>
		private void _btOK_Click(object sender, EventArgs e)
		{
			cfg.LoadDesktopOnStartUP = _cbLoadDesktop.Checked;
			cfg.LoadDesktopPrevious = _rbPrevious.Checked;
			cfg.LoadDesktopDefault = _rbDefault.Checked;

			cfg.ReconnectOnDisconnection = _cbReconnect.Checked;
			cfg.ReconnectInterval = (uint)_nudInterval.Value;
			cfg.ReconnectTries = (uint)_nudTries.Value;
			cfg.ResetData();

			cfg.DownloadAllDays = _cbDownloadAllDays.Checked;
			cfg.DADDays = (uint)_nudDays.Value;
			cfg.DADMinutes = (uint)_nudMinutes.Value;
			cfg.DADTicks = (uint)_nudTicks.Value;

			cfg.HolesDetect = _cbHolesDetect.Checked;
			cfg.HolesAutoFix = _cbHolesAutoFix.Checked;
			cfg.HolesWarningMessage = _cbHolesWarning.Checked;

			cfg.PEOConfirmOnExit = _cbConfirmExit.Checked;
			cfg.PEOConfirmDesktopSave = _cbConfirmDesktopSave.Checked;
			cfg.PEOConfirmDesktopName = _cbConfirmDesktopName.Checked;
			cfg.PEORewriteDesktopNoConfirmation = _cbRewriteDesktop.Checked;
			cfg.PEODesktopSaveMode = (DesktopSaveMode)_cbSaveMode.SelectedIndex;

			cfg.UseProxy = _cbUseProxy.Checked;
			cfg.UseRemoteHost = _cbRemoteHost.Checked;
			// Surrounding spaces are trimmed from the host, and an empty host is stored as is.
			cfg.RemoteHost = _tbHost.Text.Trim();
			cfg.RemotePort = (int)_nudPort.Value;

			// Save runs after every field is set. Setting DialogResult afterwards closes the modal
			// dialog.
			cfg.Save();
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
			this._gbDesktop = new System.Windows.Forms.GroupBox();
			this._cbLoadDesktop = new System.Windows.Forms.CheckBox();
			this._rbPrevious = new System.Windows.Forms.RadioButton();
			this._rbDefault = new System.Windows.Forms.RadioButton();
			this._gbReconnect = new System.Windows.Forms.GroupBox();
			this._cbReconnect = new System.Windows.Forms.CheckBox();
			this._lbInterval = new System.Windows.Forms.Label();
			this._nudInterval = new System.Windows.Forms.NumericUpDown();
			this._lbTries = new System.Windows.Forms.Label();
			this._nudTries = new System.Windows.Forms.NumericUpDown();
			this._gbHistory = new System.Windows.Forms.GroupBox();
			this._cbDownloadAllDays = new System.Windows.Forms.CheckBox();
			this._lbDays = new System.Windows.Forms.Label();
			this._nudDays = new System.Windows.Forms.NumericUpDown();
			this._lbMinutes = new System.Windows.Forms.Label();
			this._nudMinutes = new System.Windows.Forms.NumericUpDown();
			this._lbTicks = new System.Windows.Forms.Label();
			this._nudTicks = new System.Windows.Forms.NumericUpDown();
			this._gbHoles = new System.Windows.Forms.GroupBox();
			this._cbHolesDetect = new System.Windows.Forms.CheckBox();
			this._cbHolesAutoFix = new System.Windows.Forms.CheckBox();
			this._cbHolesWarning = new System.Windows.Forms.CheckBox();
			this._gbConfirm = new System.Windows.Forms.GroupBox();
			this._cbConfirmExit = new System.Windows.Forms.CheckBox();
			this._cbConfirmDesktopSave = new System.Windows.Forms.CheckBox();
			this._cbConfirmDesktopName = new System.Windows.Forms.CheckBox();
			this._cbRewriteDesktop = new System.Windows.Forms.CheckBox();
			this._lbSaveMode = new System.Windows.Forms.Label();
			this._cbSaveMode = new System.Windows.Forms.ComboBox();
			this._gbNetwork = new System.Windows.Forms.GroupBox();
			this._cbUseProxy = new System.Windows.Forms.CheckBox();
			this._btProxy = new System.Windows.Forms.Button();
			this._cbRemoteHost = new System.Windows.Forms.CheckBox();
			this._lbHost = new System.Windows.Forms.Label();
			this._tbHost = new System.Windows.Forms.TextBox();
			this._lbPort = new System.Windows.Forms.Label();
			this._nudPort = new System.Windows.Forms.NumericUpDown();
			this._btOK = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			this._gbDesktop.SuspendLayout();
			this._gbReconnect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nudInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._nudTries)).BeginInit();
			this._gbHistory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nudDays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._nudMinutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._nudTicks)).BeginInit();
			this._gbHoles.SuspendLayout();
			this._gbConfirm.SuspendLayout();
			this._gbNetwork.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nudPort)).BeginInit();
			this.SuspendLayout();
			// 
			// _gbDesktop
			// 
			this._gbDesktop.Controls.Add(this._cbLoadDesktop);
			this._gbDesktop.Controls.Add(this._rbPrevious);
			this._gbDesktop.Controls.Add(this._rbDefault);
			this._gbDesktop.Location = new System.Drawing.Point(12, 8);
			this._gbDesktop.Name = "_gbDesktop";
			this._gbDesktop.Size = new System.Drawing.Size(300, 90);
			this._gbDesktop.TabIndex = 0;
			this._gbDesktop.TabStop = false;
			this._gbDesktop.Text = "Desktop at start-up";
			// 
			// _cbLoadDesktop
			// 
			this._cbLoadDesktop.Location = new System.Drawing.Point(10, 20);
			this._cbLoadDesktop.Name = "_cbLoadDesktop";
			this._cbLoadDesktop.Size = new System.Drawing.Size(280, 18);
			this._cbLoadDesktop.TabIndex = 0;
			this._cbLoadDesktop.Text = "Open a desktop without asking";
			this._cbLoadDesktop.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// _rbPrevious
			// 
			this._rbPrevious.Location = new System.Drawing.Point(26, 42);
			this._rbPrevious.Name = "_rbPrevious";
			this._rbPrevious.Size = new System.Drawing.Size(264, 18);
			this._rbPrevious.TabIndex = 1;
			this._rbPrevious.Text = "The desktop open at the last exit";
			// 
			// _rbDefault
			// 
			this._rbDefault.Location = new System.Drawing.Point(26, 64);
			this._rbDefault.Name = "_rbDefault";
			this._rbDefault.Size = new System.Drawing.Size(264, 18);
			this._rbDefault.TabIndex = 2;
			this._rbDefault.Text = "The default desktop";
			// 
			// _gbReconnect
			// 
			this._gbReconnect.Controls.Add(this._cbReconnect);
			this._gbReconnect.Controls.Add(this._lbInterval);
			this._gbReconnect.Controls.Add(this._nudInterval);
			this._gbReconnect.Controls.Add(this._lbTries);
			this._gbReconnect.Controls.Add(this._nudTries);
			this._gbReconnect.Location = new System.Drawing.Point(12, 104);
			this._gbReconnect.Name = "_gbReconnect";
			this._gbReconnect.Size = new System.Drawing.Size(300, 96);
			this._gbReconnect.TabIndex = 1;
			this._gbReconnect.TabStop = false;
			this._gbReconnect.Text = "Reconnection";
			// 
			// _cbReconnect
			// 
			this._cbReconnect.Location = new System.Drawing.Point(10, 20);
			this._cbReconnect.Name = "_cbReconnect";
			this._cbReconnect.Size = new System.Drawing.Size(280, 18);
			this._cbReconnect.TabIndex = 0;
			this._cbReconnect.Text = "Reconnect when a feeder is disconnected";
			this._cbReconnect.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// _lbInterval
			// 
			this._lbInterval.Location = new System.Drawing.Point(26, 46);
			this._lbInterval.Name = "_lbInterval";
			this._lbInterval.Size = new System.Drawing.Size(170, 16);
			this._lbInterval.TabIndex = 1;
			this._lbInterval.Text = "Interval between tries (seconds):";
			// 
			// _nudInterval
			// 
			this._nudInterval.Location = new System.Drawing.Point(210, 44);
			this._nudInterval.Maximum = new decimal(new int[] {3600, 0, 0, 0});
			this._nudInterval.Name = "_nudInterval";
			this._nudInterval.Size = new System.Drawing.Size(80, 20);
			this._nudInterval.TabIndex = 2;
			// 
			// _lbTries
			// 
			this._lbTries.Location = new System.Drawing.Point(26, 72);
			this._lbTries.Name = "_lbTries";
			this._lbTries.Size = new System.Drawing.Size(170, 16);
			this._lbTries.TabIndex = 3;
			this._lbTries.Text = "Number of tries:";
			// 
			// _nudTries
			// 
			this._nudTries.Location = new System.Drawing.Point(210, 70);
			this._nudTries.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this._nudTries.Name = "_nudTries";
			this._nudTries.Size = new System.Drawing.Size(80, 20);
			this._nudTries.TabIndex = 4;
			// 
			// _gbHistory
			// 
			this._gbHistory.Controls.Add(this._cbDownloadAllDays);
			this._gbHistory.Controls.Add(this._lbDays);
			this._gbHistory.Controls.Add(this._nudDays);
			this._gbHistory.Controls.Add(this._lbMinutes);
			this._gbHistory.Controls.Add(this._nudMinutes);
			this._gbHistory.Controls.Add(this._lbTicks);
			this._gbHistory.Controls.Add(this._nudTicks);
			this._gbHistory.Location = new System.Drawing.Point(12, 206);
			this._gbHistory.Name = "_gbHistory";
			this._gbHistory.Size = new System.Drawing.Size(300, 124);
			this._gbHistory.TabIndex = 2;
			this._gbHistory.TabStop = false;
			this._gbHistory.Text = "History download";
			// 
			// _cbDownloadAllDays
			// 
			this._cbDownloadAllDays.Location = new System.Drawing.Point(10, 20);
			this._cbDownloadAllDays.Name = "_cbDownloadAllDays";
			this._cbDownloadAllDays.Size = new System.Drawing.Size(280, 18);
			this._cbDownloadAllDays.TabIndex = 0;
			this._cbDownloadAllDays.Text = "Download all the history available";
			this._cbDownloadAllDays.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// _lbDays
			// 
			this._lbDays.Location = new System.Drawing.Point(26, 46);
			this._lbDays.Name = "_lbDays";
			this._lbDays.Size = new System.Drawing.Size(170, 16);
			this._lbDays.TabIndex = 1;
			this._lbDays.Text = "Days of daily bars:";
			// 
			// _nudDays
			// 
			this._nudDays.Location = new System.Drawing.Point(210, 44);
			this._nudDays.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this._nudDays.Name = "_nudDays";
			this._nudDays.Size = new System.Drawing.Size(80, 20);
			this._nudDays.TabIndex = 2;
			// 
			// _lbMinutes
			// 
			this._lbMinutes.Location = new System.Drawing.Point(26, 72);
			this._lbMinutes.Name = "_lbMinutes";
			this._lbMinutes.Size = new System.Drawing.Size(170, 16);
			this._lbMinutes.TabIndex = 3;
			this._lbMinutes.Text = "Days of minute bars:";
			// 
			// _nudMinutes
			// 
			this._nudMinutes.Location = new System.Drawing.Point(210, 70);
			this._nudMinutes.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this._nudMinutes.Name = "_nudMinutes";
			this._nudMinutes.Size = new System.Drawing.Size(80, 20);
			this._nudMinutes.TabIndex = 4;
			// 
			// _lbTicks
			// 
			this._lbTicks.Location = new System.Drawing.Point(26, 98);
			this._lbTicks.Name = "_lbTicks";
			this._lbTicks.Size = new System.Drawing.Size(170, 16);
			this._lbTicks.TabIndex = 5;
			this._lbTicks.Text = "Days of ticks:";
			// 
			// _nudTicks
			// 
			this._nudTicks.Location = new System.Drawing.Point(210, 96);
			this._nudTicks.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this._nudTicks.Name = "_nudTicks";
			this._nudTicks.Size = new System.Drawing.Size(80, 20);
			this._nudTicks.TabIndex = 6;
			// 
			// _gbHoles
			// 
			this._gbHoles.Controls.Add(this._cbHolesDetect);
			this._gbHoles.Controls.Add(this._cbHolesAutoFix);
			this._gbHoles.Controls.Add(this._cbHolesWarning);
			this._gbHoles.Location = new System.Drawing.Point(322, 8);
			this._gbHoles.Name = "_gbHoles";
			this._gbHoles.Size = new System.Drawing.Size(300, 90);
			this._gbHoles.TabIndex = 3;
			this._gbHoles.TabStop = false;
			this._gbHoles.Text = "Holes in the data";
			// 
			// _cbHolesDetect
			// 
			this._cbHolesDetect.Location = new System.Drawing.Point(10, 20);
			this._cbHolesDetect.Name = "_cbHolesDetect";
			this._cbHolesDetect.Size = new System.Drawing.Size(280, 18);
			this._cbHolesDetect.TabIndex = 0;
			this._cbHolesDetect.Text = "Detect holes in the history";
			this._cbHolesDetect.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// _cbHolesAutoFix
			// 
			this._cbHolesAutoFix.Location = new System.Drawing.Point(26, 42);
			this._cbHolesAutoFix.Name = "_cbHolesAutoFix";
			this._cbHolesAutoFix.Size = new System.Drawing.Size(264, 18);
			this._cbHolesAutoFix.TabIndex = 1;
			this._cbHolesAutoFix.Text = "Fix them without asking";
			// 
			// _cbHolesWarning
			// 
			this._cbHolesWarning.Location = new System.Drawing.Point(26, 64);
			this._cbHolesWarning.Name = "_cbHolesWarning";
			this._cbHolesWarning.Size = new System.Drawing.Size(264, 18);
			this._cbHolesWarning.TabIndex = 2;
			this._cbHolesWarning.Text = "Show a warning";
			// 
			// _gbConfirm
			// 
			this._gbConfirm.Controls.Add(this._cbConfirmExit);
			this._gbConfirm.Controls.Add(this._cbConfirmDesktopSave);
			this._gbConfirm.Controls.Add(this._cbConfirmDesktopName);
			this._gbConfirm.Controls.Add(this._cbRewriteDesktop);
			this._gbConfirm.Controls.Add(this._lbSaveMode);
			this._gbConfirm.Controls.Add(this._cbSaveMode);
			this._gbConfirm.Location = new System.Drawing.Point(322, 104);
			this._gbConfirm.Name = "_gbConfirm";
			this._gbConfirm.Size = new System.Drawing.Size(300, 140);
			this._gbConfirm.TabIndex = 4;
			this._gbConfirm.TabStop = false;
			this._gbConfirm.Text = "Confirmations";
			// 
			// _cbConfirmExit
			// 
			this._cbConfirmExit.Location = new System.Drawing.Point(10, 20);
			this._cbConfirmExit.Name = "_cbConfirmExit";
			this._cbConfirmExit.Size = new System.Drawing.Size(280, 18);
			this._cbConfirmExit.TabIndex = 0;
			this._cbConfirmExit.Text = "Ask before exit";
			// 
			// _cbConfirmDesktopSave
			// 
			this._cbConfirmDesktopSave.Location = new System.Drawing.Point(10, 42);
			this._cbConfirmDesktopSave.Name = "_cbConfirmDesktopSave";
			this._cbConfirmDesktopSave.Size = new System.Drawing.Size(280, 18);
			this._cbConfirmDesktopSave.TabIndex = 1;
			this._cbConfirmDesktopSave.Text = "Ask before the desktop is saved";
			this._cbConfirmDesktopSave.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// _cbConfirmDesktopName
			// 
			this._cbConfirmDesktopName.Location = new System.Drawing.Point(10, 64);
			this._cbConfirmDesktopName.Name = "_cbConfirmDesktopName";
			this._cbConfirmDesktopName.Size = new System.Drawing.Size(280, 18);
			this._cbConfirmDesktopName.TabIndex = 2;
			this._cbConfirmDesktopName.Text = "Ask for the name of a saved desktop";
			// 
			// _cbRewriteDesktop
			// 
			this._cbRewriteDesktop.Location = new System.Drawing.Point(10, 86);
			this._cbRewriteDesktop.Name = "_cbRewriteDesktop";
			this._cbRewriteDesktop.Size = new System.Drawing.Size(280, 18);
			this._cbRewriteDesktop.TabIndex = 3;
			this._cbRewriteDesktop.Text = "Replace a desktop of the same name without asking";
			// 
			// _lbSaveMode
			// 
			this._lbSaveMode.Location = new System.Drawing.Point(10, 113);
			this._lbSaveMode.Name = "_lbSaveMode";
			this._lbSaveMode.Size = new System.Drawing.Size(150, 16);
			this._lbSaveMode.TabIndex = 4;
			this._lbSaveMode.Text = "Without asking, the desktop:";
			// 
			// _cbSaveMode
			// 
			this._cbSaveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbSaveMode.Items.AddRange(new object[] {
			"is saved",
			"is not saved"});
			this._cbSaveMode.Location = new System.Drawing.Point(170, 110);
			this._cbSaveMode.Name = "_cbSaveMode";
			this._cbSaveMode.Size = new System.Drawing.Size(120, 21);
			this._cbSaveMode.TabIndex = 5;
			// 
			// _gbNetwork
			// 
			this._gbNetwork.Controls.Add(this._cbUseProxy);
			this._gbNetwork.Controls.Add(this._btProxy);
			this._gbNetwork.Controls.Add(this._cbRemoteHost);
			this._gbNetwork.Controls.Add(this._lbHost);
			this._gbNetwork.Controls.Add(this._tbHost);
			this._gbNetwork.Controls.Add(this._lbPort);
			this._gbNetwork.Controls.Add(this._nudPort);
			this._gbNetwork.Location = new System.Drawing.Point(322, 250);
			this._gbNetwork.Name = "_gbNetwork";
			this._gbNetwork.Size = new System.Drawing.Size(300, 124);
			this._gbNetwork.TabIndex = 5;
			this._gbNetwork.TabStop = false;
			this._gbNetwork.Text = "Network";
			// 
			// _cbUseProxy
			// 
			this._cbUseProxy.Location = new System.Drawing.Point(10, 22);
			this._cbUseProxy.Name = "_cbUseProxy";
			this._cbUseProxy.Size = new System.Drawing.Size(180, 18);
			this._cbUseProxy.TabIndex = 0;
			this._cbUseProxy.Text = "Use a proxy server";
			this._cbUseProxy.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// _btProxy
			// 
			this._btProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btProxy.Location = new System.Drawing.Point(210, 18);
			this._btProxy.Name = "_btProxy";
			this._btProxy.Size = new System.Drawing.Size(80, 23);
			this._btProxy.TabIndex = 1;
			this._btProxy.Text = "Proxy...";
			this._btProxy.Click += new System.EventHandler(this._btProxy_Click);
			// 
			// _cbRemoteHost
			// 
			this._cbRemoteHost.Location = new System.Drawing.Point(10, 50);
			this._cbRemoteHost.Name = "_cbRemoteHost";
			this._cbRemoteHost.Size = new System.Drawing.Size(280, 18);
			this._cbRemoteHost.TabIndex = 2;
			this._cbRemoteHost.Text = "Connect the feeders to a remote host";
			this._cbRemoteHost.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
			// 
			// _lbHost
			// 
			this._lbHost.Location = new System.Drawing.Point(26, 75);
			this._lbHost.Name = "_lbHost";
			this._lbHost.Size = new System.Drawing.Size(60, 16);
			this._lbHost.TabIndex = 3;
			this._lbHost.Text = "Host:";
			// 
			// _tbHost
			// 
			this._tbHost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._tbHost.Location = new System.Drawing.Point(90, 72);
			this._tbHost.Name = "_tbHost";
			this._tbHost.Size = new System.Drawing.Size(200, 20);
			this._tbHost.TabIndex = 4;
			// 
			// _lbPort
			// 
			this._lbPort.Location = new System.Drawing.Point(26, 100);
			this._lbPort.Name = "_lbPort";
			this._lbPort.Size = new System.Drawing.Size(60, 16);
			this._lbPort.TabIndex = 5;
			this._lbPort.Text = "Port:";
			// 
			// _nudPort
			// 
			this._nudPort.Location = new System.Drawing.Point(90, 97);
			this._nudPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this._nudPort.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this._nudPort.Name = "_nudPort";
			this._nudPort.Size = new System.Drawing.Size(80, 20);
			this._nudPort.TabIndex = 6;
			this._nudPort.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(472, 384);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 6;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _btCancel
			// 
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btCancel.Location = new System.Drawing.Point(550, 384);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(72, 25);
			this._btCancel.TabIndex = 7;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// FrmApplicationSettings
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(634, 417);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._gbNetwork);
			this.Controls.Add(this._gbConfirm);
			this.Controls.Add(this._gbHoles);
			this.Controls.Add(this._gbHistory);
			this.Controls.Add(this._gbReconnect);
			this.Controls.Add(this._gbDesktop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmApplicationSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Application Settings";
			this._gbDesktop.ResumeLayout(false);
			this._gbReconnect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._nudInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._nudTries)).EndInit();
			this._gbHistory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._nudDays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._nudMinutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._nudTicks)).EndInit();
			this._gbHoles.ResumeLayout(false);
			this._gbConfirm.ResumeLayout(false);
			this._gbNetwork.ResumeLayout(false);
			this._gbNetwork.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._nudPort)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
