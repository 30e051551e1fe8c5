namespace BrareNex.UI
{
    partial class FrmLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._tbLogin = new System.Windows.Forms.TextBox();
            this._lbLogin = new System.Windows.Forms.Label();
            this._lbPassword = new System.Windows.Forms.Label();
            this._progress = new System.Windows.Forms.ProgressBar();
            this._lbProgress = new System.Windows.Forms.Label();
            this._cbConnectOnStartUp = new System.Windows.Forms.CheckBox();
            this._tbPassword = new System.Windows.Forms.TextBox();
            this._btConnect = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this._btCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this._bgwProcessor = new System.ComponentModel.BackgroundWorker();
            this._rbLog = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._btProxy = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._cbUseProxy = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tbLogin
            // 
            this._tbLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._tbLogin.Location = new System.Drawing.Point(71, 12);
            this._tbLogin.Name = "_tbLogin";
            this._tbLogin.Size = new System.Drawing.Size(241, 20);
            this._tbLogin.TabIndex = 0;
            this._tbLogin.TextChanged += new System.EventHandler(this._tbLogin_TextChanged);
            // 
            // _lbLogin
            // 
            this._lbLogin.AutoSize = true;
            this._lbLogin.Location = new System.Drawing.Point(12, 16);
            this._lbLogin.Name = "_lbLogin";
            this._lbLogin.Size = new System.Drawing.Size(33, 13);
            this._lbLogin.TabIndex = 2;
            this._lbLogin.Text = "Login";
            // 
            // _lbPassword
            // 
            this._lbPassword.AutoSize = true;
            this._lbPassword.Location = new System.Drawing.Point(12, 44);
            this._lbPassword.Name = "_lbPassword";
            this._lbPassword.Size = new System.Drawing.Size(53, 13);
            this._lbPassword.TabIndex = 3;
            this._lbPassword.Text = "Password";
            // 
            // _progress
            // 
            this._progress.Enabled = false;
            this._progress.Location = new System.Drawing.Point(15, 138);
            this._progress.Name = "_progress";
            this._progress.Size = new System.Drawing.Size(297, 15);
            this._progress.TabIndex = 0;
            // 
            // _lbProgress
            // 
            this._lbProgress.AutoSize = true;
            this._lbProgress.Enabled = false;
            this._lbProgress.Location = new System.Drawing.Point(17, 118);
            this._lbProgress.Name = "_lbProgress";
            this._lbProgress.Size = new System.Drawing.Size(113, 13);
            this._lbProgress.TabIndex = 5;
            this._lbProgress.Text = "Connection progress...";
            // 
            // _cbConnectOnStartUp
            // 
            this._cbConnectOnStartUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._cbConnectOnStartUp.AutoSize = true;
            this._cbConnectOnStartUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbConnectOnStartUp.Location = new System.Drawing.Point(11, 281);
            this._cbConnectOnStartUp.Name = "_cbConnectOnStartUp";
            this._cbConnectOnStartUp.Size = new System.Drawing.Size(117, 17);
            this._cbConnectOnStartUp.TabIndex = 2;
            this._cbConnectOnStartUp.Text = "Connect on StartUp";
            this._cbConnectOnStartUp.UseVisualStyleBackColor = true;
            this._cbConnectOnStartUp.CheckedChanged += new System.EventHandler(this._cbConnectOnStartUp_CheckedChanged);
            // 
            // _tbPassword
            // 
            this._tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._tbPassword.Location = new System.Drawing.Point(71, 40);
            this._tbPassword.Name = "_tbPassword";
            this._tbPassword.PasswordChar = '*';
            this._tbPassword.Size = new System.Drawing.Size(241, 20);
            this._tbPassword.TabIndex = 1;
            this._tbPassword.TextChanged += new System.EventHandler(this._tbPassword_TextChanged);
            // 
            // _btConnect
            // 
            this._btConnect.AlwaysDrawBorder = true;
            this._btConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btConnect.Location = new System.Drawing.Point(162, 273);
            this._btConnect.Name = "_btConnect";
            this._btConnect.Size = new System.Drawing.Size(72, 25);
            this._btConnect.TabIndex = 3;
            this._btConnect.Text = "Connect...";
            this._btConnect.Click += new System.EventHandler(this._btConnect_Click);
            // 
            // _btCancel
            // 
            this._btCancel.AlwaysDrawBorder = true;
            this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btCancel.Location = new System.Drawing.Point(240, 273);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(72, 25);
            this._btCancel.TabIndex = 4;
            this._btCancel.Text = "Cancel";
            this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
            // 
            // _bgwProcessor
            // 
            this._bgwProcessor.WorkerReportsProgress = true;
            this._bgwProcessor.WorkerSupportsCancellation = true;
            this._bgwProcessor.DoWork += new System.ComponentModel.DoWorkEventHandler(this._bgwProcessor_DoWork);
            this._bgwProcessor.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._bgwProcessor_RunWorkerCompleted);
            // 
            // _rbLog
            // 
            this._rbLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._rbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rbLog.Location = new System.Drawing.Point(3, 16);
            this._rbLog.Name = "_rbLog";
            this._rbLog.ReadOnly = true;
            this._rbLog.Size = new System.Drawing.Size(291, 81);
            this._rbLog.TabIndex = 6;
            this._rbLog.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._rbLog);
            this.groupBox1.Location = new System.Drawing.Point(15, 162);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(297, 100);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connection log";
            // 
            // _btProxy
            // 
            this._btProxy.AlwaysDrawBorder = true;
            this._btProxy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btProxy.Location = new System.Drawing.Point(179, 14);
            this._btProxy.Name = "_btProxy";
            this._btProxy.Size = new System.Drawing.Size(109, 22);
            this._btProxy.TabIndex = 8;
            this._btProxy.Text = "Proxy Settings...";
            this._btProxy.Click += new System.EventHandler(this._btProxy_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._cbUseProxy);
            this.groupBox2.Controls.Add(this._btProxy);
            this.groupBox2.Location = new System.Drawing.Point(15, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(297, 43);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Proxy";
            // 
            // _cbUseProxy
            // 
            this._cbUseProxy.AutoSize = true;
            this._cbUseProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbUseProxy.Location = new System.Drawing.Point(35, 17);
            this._cbUseProxy.Name = "_cbUseProxy";
            this._cbUseProxy.Size = new System.Drawing.Size(102, 17);
            this._cbUseProxy.TabIndex = 9;
            this._cbUseProxy.Text = "Use proxy server";
            this._cbUseProxy.UseVisualStyleBackColor = true;
            this._cbUseProxy.CheckedChanged += new System.EventHandler(this._cbUseProxy_CheckedChanged);
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 307);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._btCancel);
            this.Controls.Add(this._btConnect);
            this.Controls.Add(this._tbPassword);
            this.Controls.Add(this._cbConnectOnStartUp);
            this.Controls.Add(this._lbProgress);
            this.Controls.Add(this._progress);
            this.Controls.Add(this._lbPassword);
            this.Controls.Add(this._lbLogin);
            this.Controls.Add(this._tbLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login";
            this.Shown += new System.EventHandler(this.FrmLogin_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Login_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox _tbLogin;
        private System.Windows.Forms.Label _lbLogin;
        private System.Windows.Forms.Label _lbPassword;
        private System.Windows.Forms.ProgressBar _progress;
        private System.Windows.Forms.Label _lbProgress;
        private System.Windows.Forms.CheckBox _cbConnectOnStartUp;
        private System.Windows.Forms.TextBox _tbPassword;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btConnect;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btCancel;
        private System.ComponentModel.BackgroundWorker _bgwProcessor;
        private System.Windows.Forms.RichTextBox _rbLog;
        private System.Windows.Forms.GroupBox groupBox1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle _btProxy;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox _cbUseProxy;
    }
}
