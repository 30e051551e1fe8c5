/*
 * Signs in with the stored login and password, fetches the user's trigger IDs from AuthService,
 * then downloads each trigger into SymbolDataManager. Update disables the inputs and starts a
 * BackgroundWorker, which reports through the Message, Progress and log helpers; these marshal
 * onto the UI thread with Invoke. When the worker finishes, the form either closes (download
 * finished without cancellation or error) or re-enables its inputs. Login, password and proxy
 * choices go straight into MainForm.AppConfig, and proxy details that are not remembered are
 * cleared on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Melsator.Finance;
using Melsator.Finance.Win;
using BrareNex.DataFeed;

namespace BrareNex.UI
{
    /// <summary>
    /// Downloads the user's triggers from the server.
    /// </summary>
    public class FrmUpdateTiggers : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.Label lbLogin;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Label lbProgress;
        private System.Windows.Forms.TextBox tbPassword;
        private ButtonWithStyle btUpdate;
        private ButtonWithStyle btCancel;
        private BackgroundWorker _bgwProcessor;
        private RichTextBox rbLog;
        private GroupBox groupBox1;
        private ButtonWithStyle btProxy;
        private GroupBox groupBox2;
        private CheckBox cbUseProxy;
        /// <summary>
        /// Set by the worker after its download loop ends; it is true only if that loop was not
        /// cancelled. RunWorkerCompleted checks it to close the form instead of re-enabling it.
        /// </summary>
        private bool _bAllowWindowsClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.lbLogin = new System.Windows.Forms.Label();
            this.lbPassword = new System.Windows.Forms.Label();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.lbProgress = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this._bgwProcessor = new System.ComponentModel.BackgroundWorker();
            this.rbLog = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbUseProxy = new System.Windows.Forms.CheckBox();
            this.btProxy = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btUpdate = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbLogin
            // 
            this.tbLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLogin.Location = new System.Drawing.Point(71, 12);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(241, 20);
            this.tbLogin.TabIndex = 0;
            this.tbLogin.TextChanged += new System.EventHandler(this._tbLogin_TextChanged);
            // 
            // lbLogin
            // 
            this.lbLogin.AutoSize = true;
            this.lbLogin.Location = new System.Drawing.Point(12, 16);
            this.lbLogin.Name = "lbLogin";
            this.lbLogin.Size = new System.Drawing.Size(33, 13);
            this.lbLogin.TabIndex = 2;
            this.lbLogin.Text = "Login";
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new System.Drawing.Point(12, 44);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(53, 13);
            this.lbPassword.TabIndex = 3;
            this.lbPassword.Text = "Password";
            // 
            // progress
            // 
            this.progress.Enabled = false;
            this.progress.Location = new System.Drawing.Point(15, 138);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(297, 15);
            this.progress.TabIndex = 0;
            // 
            // lbProgress
            // 
            this.lbProgress.AutoSize = true;
            this.lbProgress.Enabled = false;
            this.lbProgress.Location = new System.Drawing.Point(17, 118);
            this.lbProgress.Name = "lbProgress";
            this.lbProgress.Size = new System.Drawing.Size(113, 13);
            this.lbProgress.TabIndex = 5;
            this.lbProgress.Text = "Connection progress...";
            // 
            // tbPassword
            // 
            this.tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPassword.Location = new System.Drawing.Point(71, 40);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(241, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.TextChanged += new System.EventHandler(this._tbPassword_TextChanged);
            // 
            // _bgwProcessor
            // 
            this._bgwProcessor.WorkerReportsProgress = true;
            this._bgwProcessor.WorkerSupportsCancellation = true;
            this._bgwProcessor.DoWork += new System.ComponentModel.DoWorkEventHandler(this._bgwProcessor_DoWork);
            this._bgwProcessor.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._bgwProcessor_RunWorkerCompleted);
            // 
            // rbLog
            // 
            this.rbLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbLog.Location = new System.Drawing.Point(3, 16);
            this.rbLog.Name = "rbLog";
            this.rbLog.ReadOnly = true;
            this.rbLog.Size = new System.Drawing.Size(291, 81);
            this.rbLog.TabIndex = 6;
            this.rbLog.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbLog);
            this.groupBox1.Location = new System.Drawing.Point(15, 162);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(297, 100);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Update Triggers log";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbUseProxy);
            this.groupBox2.Controls.Add(this.btProxy);
            this.groupBox2.Location = new System.Drawing.Point(15, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(297, 43);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Proxy";
            // 
            // cbUseProxy
            // 
            this.cbUseProxy.AutoSize = true;
            this.cbUseProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbUseProxy.Location = new System.Drawing.Point(35, 17);
            this.cbUseProxy.Name = "cbUseProxy";
            this.cbUseProxy.Size = new System.Drawing.Size(102, 17);
            this.cbUseProxy.TabIndex = 9;
            this.cbUseProxy.Text = "Use proxy server";
            this.cbUseProxy.UseVisualStyleBackColor = true;
            this.cbUseProxy.CheckedChanged += new System.EventHandler(this._cbUseProxy_CheckedChanged);
            // 
            // btProxy
            // 
            this.btProxy.AlwaysDrawBorder = true;
            this.btProxy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btProxy.Location = new System.Drawing.Point(179, 14);
            this.btProxy.Name = "btProxy";
            this.btProxy.Size = new System.Drawing.Size(109, 22);
            this.btProxy.TabIndex = 8;
            this.btProxy.Text = "Proxy Settings...";
            this.btProxy.Click += new System.EventHandler(this._btProxy_Click);
            // 
            // btCancel
            // 
            this.btCancel.AlwaysDrawBorder = true;
            this.btCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(240, 273);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(72, 25);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this._btCancel_Click);
            // 
            // btUpdate
            // 
            this.btUpdate.AlwaysDrawBorder = true;
            this.btUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btUpdate.Location = new System.Drawing.Point(162, 273);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(72, 25);
            this.btUpdate.TabIndex = 3;
            this.btUpdate.Text = "Update...";
            this.btUpdate.Click += new System.EventHandler(this._btConnect_Click);
            // 
            // FrmUpdateTiggers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 307);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btUpdate);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lbProgress);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.lbLogin);
            this.Controls.Add(this.tbLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdateTiggers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Triggers";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Login_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public FrmUpdateTiggers()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Load user name
            tbLogin.Text = MainForm.AppConfig.UserName;
            tbPassword.Text = MainForm.AppConfig.UserPassword;

            EnableControls = true;
        }

        /// <summary>
        /// Write-only switch between the idle state (inputs editable) and the busy state (progress
        /// shown); from a worker thread it goes through Invoke.
        /// </summary>
        public bool EnableControls
        {
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new VoidHandler(() => EnableControlsProc(true)));
                }
                else
                {
                    EnableControlsProc(value);
                }
            }
        }

        /// <summary>
        /// Progress controls are enabled only while busy, the opposite of the inputs. Cancel stays
        /// enabled in both states so a running download can be cancelled, and the proxy button also
        /// needs the checkbox ticked.
        /// </summary>
        private void EnableControlsProc(bool bEnable)
        {
            lbLogin.Enabled = tbLogin.Enabled = bEnable;
            lbPassword.Enabled = tbPassword.Enabled = bEnable;
            lbProgress.Enabled = progress.Enabled = !bEnable;
            btUpdate.Enabled = bEnable;
            btCancel.Enabled = true;
            cbUseProxy.Enabled = bEnable;
            btProxy.Enabled = bEnable && cbUseProxy.Checked;
        }

        private void _btConnect_Click(object sender, System.EventArgs e)
        {
            UpdateTriggers();
        }

        // Update Triggers
        public void UpdateTriggers()
        {
            // Disabling first matters: RunWorkerAsync throws if the worker is already busy, and
            // the disabled Update button also blocks the Enter shortcut.
            EnableControls = false; // disable controls
            _bgwProcessor.RunWorkerAsync(); // start the process
        }

        /// <summary>
        /// Runs after DoWork returns, whether it completed, was cancelled, returned early or
        /// swallowed an exception.
        /// </summary>
        private void _bgwProcessor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_bAllowWindowsClose)
            {
                Close();
                return;
            }

            EnableControls = true;
            Message = "Connection progress...";
        }

        private string Message
        {
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new VoidHandler(() => lbProgress.Text = value));
                }
                else
                {
                    lbProgress.Text = value;
                }
            }
        }

        /// <summary>
        /// Callers supply their own line breaks, so the loading text and the symbol result share
        /// one log line.
        /// </summary>
        private void PushConnectionMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new VoidHandler(() => { rbLog.AppendText(message); rbLog.ScrollToCaret(); } ));
            }
            else
            {
                rbLog.AppendText(message);
                rbLog.ScrollToCaret();
            }
        }

        private int Progress
        {
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new VoidHandler(() => progress.Value = value));
                }
                else
                {
                    progress.Value = value;
                }
            }
        }

        // Worked
        private void _bgwProcessor_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // A previous run may have left the bar at 100.
            Progress = 0;

            // Connect Server
            BrareNex.com.brarenex.AuthService wService = null;

            // Establish new connection
            PushConnectionMessage("Establish connection...\r\n");
            try
            {
                wService = new BrareNex.com.brarenex.AuthService();
            }
            catch (Exception ex)
            {
                // A failure to create the service is logged and shown in a warning box. The worker
                // then ends, and RunWorkerCompleted re-enables the inputs.
                PushConnectionMessage(ex.Message + "\r\n");

                if (InvokeRequired)
                    Invoke(new VoidHandler(() => MessageBox.Show(this, ex.Message, "Connection...", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                else
                    MessageBox.Show(this, ex.Message, "Connection...", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Timeout
            wService.Timeout = 60000;

            // Setup proxy
            try
            {
                Config appConfig = MainForm.AppConfig;

                // Without a proxy, the system default proxy and the current user's default
                // credentials are used.
                if (!appConfig.UseProxy)
                {
                    wService.Proxy = WebRequest.DefaultWebProxy;
                    wService.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    // Unremembered proxy details are cleared whenever this form closes, so the
                    // settings dialog is shown again. Invoke blocks this worker until the dialog
                    // is dismissed.
                    if (!appConfig.RememberProxySettings)
                    {
                        if (InvokeRequired)
                            Invoke(new VoidHandler(() => _btProxy_Click(null, null)));
                        else
                            _btProxy_Click(null, null);
                    }

                    // With authentication, the address is built as host:port and the domain is
                    // passed only when one is set.
                    if (appConfig.ProxyNeedAuth)
                        wService.Proxy = new WebProxy(appConfig.ProxyNameIP + ":" + appConfig.ProxyPort, false, null, appConfig.ProxyUserDomain == "" ? new NetworkCredential(appConfig.ProxyUserName, appConfig.ProxyPassword) : new NetworkCredential(appConfig.ProxyUserName, appConfig.ProxyPassword, appConfig.ProxyUserDomain));
                    else
                        wService.Proxy = new WebProxy(appConfig.ProxyNameIP, appConfig.ProxyPort);
                }

                Guid[] guids = wService.GetTriggerIDs(tbLogin.Text, tbPassword.Text);

                bool updated = false;

                for (int i = 0; i < guids.Length; i++)
                {
                    // Cancellation is checked once per trigger, so a fetch already under way
                    // finishes first.
                    if (_bgwProcessor.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    PushConnectionMessage("Loading tigger data...");

                    string symbolName = "";
                    string intervalName = "";
                    string chartType = "";
                    string dataType = "";
                    string triggerName = "";
                    string triggerData = wService.GetTrigger(tbLogin.Text, tbPassword.Text, guids[i], ref symbolName, ref intervalName, ref chartType, ref dataType, ref triggerName);

                    // Empty trigger data is skipped but still counted in progress and logged as
                    // OK.
                    if (!String.IsNullOrEmpty(triggerData))
                    {
                        // Descriptors are joined with semicolons in the order symbol, interval,
                        // chart type, data type, name.
                        SymbolDataManager.Instance.LoadTCPTRADETrigger(Tools.ToBinary(triggerData), symbolName + ";" + intervalName + ";" + chartType + ";" + dataType + ";" + triggerName);
                        updated = true;
                    }

                    // Integer percentage of IDs processed: with 3 IDs the bar goes 33, 66, 100.
                    Progress = (i + 1) * 100 / guids.Length;

                    PushConnectionMessage(symbolName + " - OK!\r\n");
                }

                Progress = 100;

                // Rebinding happens once, and only if at least one trigger was loaded.
                if (updated)
                    SimpleDataManager.StRebind();

                _bAllowWindowsClose = !e.Cancel;
            }
            catch (Exception ex)
            {
                // Errors from proxy setup or any service call only add a log line.
                // _bAllowWindowsClose is not set here, so the form is re-enabled rather than
                // closed.
                PushConnectionMessage(ex.Message + "\r\n");
            }
        }

        private void _btCancel_Click(object sender, System.EventArgs e)
        {
            // While busy, Cancel only requests cancellation and disables itself; the worker stops
            // at its next per-trigger check.
            if (_bgwProcessor.IsBusy)
            {
                _bgwProcessor.CancelAsync(); // try to cancel async work in multi-thread
                btCancel.Enabled = false;
                Message = "Pending to cancel...";
            }
            else Close();
        }

        /// <summary>
        /// Whatever the dialog holds is written back to AppConfig, since the ShowDialog result is
        /// not checked.
        /// </summary>
        private void _btProxy_Click(object sender, System.EventArgs e)
        {
            // Show dialog
            FrmProxySettings dlg = new FrmProxySettings();
            dlg.ProxyNameIP = MainForm.AppConfig.ProxyNameIP;
            dlg.ProxyPort = MainForm.AppConfig.ProxyPort;
            dlg.UsePassword = MainForm.AppConfig.ProxyNeedAuth;
            dlg.Username = MainForm.AppConfig.ProxyUserName;
            dlg.Password = MainForm.AppConfig.ProxyPassword;
            dlg.UserDomain = MainForm.AppConfig.ProxyUserDomain;
            dlg.RememberOptions = MainForm.AppConfig.RememberProxySettings;
            dlg.ShowDialog(this);
            // Save settings
            MainForm.AppConfig.ProxyNameIP = dlg.ProxyNameIP;
            MainForm.AppConfig.ProxyPort = dlg.ProxyPort;
            MainForm.AppConfig.ProxyNeedAuth = dlg.UsePassword;
            MainForm.AppConfig.ProxyUserName = dlg.Username;
            MainForm.AppConfig.ProxyPassword = dlg.Password;
            MainForm.AppConfig.ProxyUserDomain = dlg.UserDomain;
            MainForm.AppConfig.RememberProxySettings = dlg.RememberOptions;
        }

        /// <summary>
        /// Persists the choice the worker reads as UseProxy.
        /// </summary>
        private void _cbUseProxy_CheckedChanged(object sender, System.EventArgs e)
        {
            btProxy.Enabled = cbUseProxy.Checked;
            MainForm.AppConfig.UseProxy = cbUseProxy.Checked;
        }

        /// <summary>
        /// Clears host, port and credentials unless remembering was chosen; UseProxy itself is
        /// kept.
        /// </summary>
        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This settings for without save!!!
            if (!MainForm.AppConfig.RememberProxySettings)
            {
                MainForm.AppConfig.ProxyNameIP = "";
                MainForm.AppConfig.ProxyPort = 0;
                MainForm.AppConfig.ProxyNeedAuth = false;
                MainForm.AppConfig.ProxyUserName = "";
                MainForm.AppConfig.ProxyPassword = "";
                MainForm.AppConfig.ProxyUserDomain = "";
            }
        }

        /// <summary>
        /// Saved on every keystroke so the constructor prefills them next time.
        /// </summary>
        private void _tbLogin_TextChanged(object sender, System.EventArgs e)
        {
            MainForm.AppConfig.UserName = tbLogin.Text;
        }

        private void _tbPassword_TextChanged(object sender, System.EventArgs e)
        {
            MainForm.AppConfig.UserPassword = tbPassword.Text;
        }

        /// <summary>
        /// KeyPreview routes Escape and Enter here first; each acts only when its button is
        /// enabled.
        /// </summary>
        private void Login_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Escape) && btCancel.Enabled)
            {
                _btCancel_Click(btCancel, null);
                e.Handled = true;
            }
            else if ((e.KeyCode == Keys.Enter) && btUpdate.Enabled)
            {
                _btConnect_Click(btUpdate, null);
                e.Handled = true;
            }
        }
    }
}
