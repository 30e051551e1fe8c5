/*
 * A borderless, centered splash window shows the product version in two corners and a status line
 * while the main form is built. Its timer is enabled at construction, so it first ticks only once
 * the form runs in a message loop. The tick handler stops the timer, calls
 * MainForm.CreateMainForm, keeps the result in the public MainForm field and closes the splash.
 * SetText lets any thread change the status line. The constructor stores each new splash in the
 * static Instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrareNex.UI
{
    /// <summary>
    /// Summary description for frmPreloader.
    /// </summary>
    public class FrmPreloader : Form
    {
        private System.Windows.Forms.Panel _pBase;
        private System.Windows.Forms.Label _lbStatus;
        private System.Windows.Forms.Timer _tPreloaderTimer;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label lbVersion2;
        private Label lbVersion1;

        /// <summary>
        /// Holds the most recently constructed splash screen.
        /// </summary>
        internal static FrmPreloader Instance;
        /// <summary>
        /// Stays null until the timer tick fills it with the form that CreateMainForm returns.
        /// </summary>
        public MainForm MainForm;

        public FrmPreloader()
        {
            InitializeComponent();

            lbVersion1.Text = lbVersion2.Text = "Version " + Application.ProductVersion;
            Instance = this;
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                // The timer was created with this container, so disposing the container also
                // disposes the timer.
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPreloader));
            this._pBase = new System.Windows.Forms.Panel();
            this.lbVersion1 = new System.Windows.Forms.Label();
            this.lbVersion2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._lbStatus = new System.Windows.Forms.Label();
            this._tPreloaderTimer = new System.Windows.Forms.Timer(this.components);
            this._pBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pBase
            // 
            this._pBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_pBase.BackgroundImage")));
            this._pBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pBase.Controls.Add(this.lbVersion1);
            this._pBase.Controls.Add(this.lbVersion2);
            this._pBase.Controls.Add(this.label1);
            this._pBase.Controls.Add(this._lbStatus);
            this._pBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pBase.Location = new System.Drawing.Point(0, 0);
            this._pBase.Name = "_pBase";
            this._pBase.Size = new System.Drawing.Size(502, 401);
            this._pBase.TabIndex = 1;
            // 
            // lbVersion1
            // 
            this.lbVersion1.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbVersion1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbVersion1.Location = new System.Drawing.Point(13, 7);
            this.lbVersion1.Name = "lbVersion1";
            this.lbVersion1.Size = new System.Drawing.Size(175, 18);
            this.lbVersion1.TabIndex = 4;
            this.lbVersion1.Text = "Version ";
            this.lbVersion1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbVersion2
            // 
            this.lbVersion2.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbVersion2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbVersion2.Location = new System.Drawing.Point(311, 373);
            this.lbVersion2.Name = "lbVersion2";
            this.lbVersion2.Size = new System.Drawing.Size(175, 18);
            this.lbVersion2.TabIndex = 3;
            this.lbVersion2.Text = "Version ";
            this.lbVersion2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(290, 186);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 98);
            this.label1.TabIndex = 2;
            this.label1.Text = "This program is protected by U.S. and International copyright laws as described in Help/About.\r\n\r\n© 2011 BrareNex.Com\r\n    All rights reserved.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lbStatus
            // 
            this._lbStatus.BackColor = System.Drawing.Color.Transparent;
            this._lbStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lbStatus.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._lbStatus.Location = new System.Drawing.Point(142, 316);
            this._lbStatus.Name = "_lbStatus";
            this._lbStatus.Size = new System.Drawing.Size(233, 26);
            this._lbStatus.TabIndex = 1;
            this._lbStatus.Text = "Loading Data...";
            this._lbStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _tPreloaderTimer
            // 
            this._tPreloaderTimer.Enabled = true;
            this._tPreloaderTimer.Tick += new System.EventHandler(this._tPreloaderTimer_Tick);
            // 
            // FrmPreloader
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(502, 401);
            this.Controls.Add(this._pBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPreloader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrareNex";
            this._pBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void _tPreloaderTimer_Tick(object sender, EventArgs e)
        {
            // The timer ticks once, after the form is shown and the message loop is running.
            // Stopping it and unhooking the handler ensures the main form is created only once.
            _tPreloaderTimer.Stop();
            _tPreloaderTimer.Tick -= _tPreloaderTimer_Tick;

            MainForm = MainForm.CreateMainForm();
            // Close runs only after CreateMainForm returns, so the splash stays up for the whole
            // build.
            Close();
        }

        delegate void SetTextHandler(string sText);
        /// <summary>
        /// Callable from any thread, and blocks until the label is updated.
        /// </summary>
        public void SetText(string sText)
        {
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has run _SetText before returning to the
                // caller.
                Invoke(new SetTextHandler(_SetText), new object[] { sText });
            }
            else
            {
                _SetText(sText);
            }
        }

        private void _SetText(string sText)
        {
            _lbStatus.Text = sText;
            // Refresh repaints immediately rather than waiting for the message loop, so the text
            // shows even while the UI thread is busy.
            _lbStatus.Refresh();
        }
    }
}
