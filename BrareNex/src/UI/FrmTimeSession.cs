/*
 * Modal tool-window dialog for a session's start and end times, edited as HH:mm spinners. The
 * result is shared through two static fields, so callers read StartTime and EndTime after the
 * dialog closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrareNex.UI
{
    /// <summary>
    /// Dialog for the session start and end time.
    /// </summary>
    public class FrmTimeSession : Form
    {
        private DateTimePicker _dtpStart;
        private DateTimePicker _dtpEnd;
        private Button _btOK;
        private Button _btCancel;
        private Label label1;
        private Label label2;

        /// <summary>
        /// Shared by every instance; written only by the OK handler and read back by the
        /// constructor when editing.
        /// </summary>
        public static DateTime StartTime;
        public static DateTime EndTime;

        public FrmTimeSession(bool allowEdit)
        {
            InitializeComponent();

            // Without allowEdit the pickers keep the designer defaults of 09:30 and 16:00.
            if (allowEdit)
            {
                _dtpStart.Value = StartTime;
                _dtpEnd.Value = EndTime;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.Container components;

        private void InitializeComponent()
        {
            this._dtpStart = new System.Windows.Forms.DateTimePicker();
            this._dtpEnd = new System.Windows.Forms.DateTimePicker();
            this._btOK = new System.Windows.Forms.Button();
            this._btCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _dtpStart
            // 
            this._dtpStart.CustomFormat = "HH:mm";
            this._dtpStart.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this._dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtpStart.Location = new System.Drawing.Point(124, 12);
            this._dtpStart.Name = "_dtpStart";
            this._dtpStart.ShowUpDown = true;
            this._dtpStart.Size = new System.Drawing.Size(96, 20);
            this._dtpStart.TabIndex = 0;
            this._dtpStart.Value = new System.DateTime(2006, 7, 5, 9, 30, 0, 0);
            // 
            // _dtpEnd
            // 
            this._dtpEnd.CustomFormat = "HH:mm";
            this._dtpEnd.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this._dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtpEnd.Location = new System.Drawing.Point(124, 36);
            this._dtpEnd.Name = "_dtpEnd";
            this._dtpEnd.ShowUpDown = true;
            this._dtpEnd.Size = new System.Drawing.Size(96, 20);
            this._dtpEnd.TabIndex = 1;
            this._dtpEnd.Value = new System.DateTime(2006, 7, 5, 16, 0, 0, 0);
            // 
            // _btOK
            // 
            this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btOK.Location = new System.Drawing.Point(72, 76);
            this._btOK.Name = "_btOK";
            this._btOK.Size = new System.Drawing.Size(72, 25);
            this._btOK.TabIndex = 2;
            this._btOK.Text = "OK";
            this._btOK.Click += new System.EventHandler(this._btOK_Click);
            // 
            // _btCancel
            // 
            this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btCancel.Location = new System.Drawing.Point(148, 76);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(72, 25);
            this._btCancel.TabIndex = 3;
            this._btCancel.Text = "Cancel";
            this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Start Time:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "End Time:";
            // 
            // FrmTimeSession
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(226, 106);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btCancel);
            this.Controls.Add(this._btOK);
            this.Controls.Add(this._dtpEnd);
            this.Controls.Add(this._dtpStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TimeSession";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Session";
            this.ResumeLayout(false);

        }

        private void _btOK_Click(object sender, EventArgs e)
        {
            StartTime = _dtpStart.Value;
            EndTime = _dtpEnd.Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
