using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Modal "please wait" window. Once shown it runs the given work on a worker thread and
	/// closes itself when the work returns; the user cannot close it before that.
	/// </summary>
	public class FrmWaitForm : Form
	{
		/// <summary>
		/// Hands an argument to the work, which takes none.
		/// </summary>
		public static object In;

		private System.ComponentModel.Container components = null;
		private Label _lbCaption;
		private ProgressBar _pbWait;
		private BackgroundWorker _bwWork;

		private VoidHandler vhWork;
		private bool bDone;

		public FrmWaitForm(VoidHandler work, string caption)
		{
			InitializeComponent();

			vhWork = work;
			_lbCaption.Text = caption;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			_bwWork.RunWorkerAsync();
		}

		private void _bwWork_DoWork(object sender, DoWorkEventArgs e)
		{
			vhWork();
		}

		private void _bwWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			bDone = true;
			Close();
			// An error of the work is raised again on the UI thread, where the application's
			// exception handler reports it.
			if (e.Error != null)
				throw new ApplicationException(e.Error.Message, e.Error);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!bDone && e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
			base.OnFormClosing(e);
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
			this._lbCaption = new System.Windows.Forms.Label();
			this._pbWait = new System.Windows.Forms.ProgressBar();
			this._bwWork = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// _lbCaption
			// 
			this._lbCaption.Location = new System.Drawing.Point(12, 12);
			this._lbCaption.Name = "_lbCaption";
			this._lbCaption.Size = new System.Drawing.Size(276, 20);
			this._lbCaption.TabIndex = 0;
			this._lbCaption.Text = "Please wait...";
			this._lbCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _pbWait
			// 
			this._pbWait.Location = new System.Drawing.Point(12, 40);
			this._pbWait.MarqueeAnimationSpeed = 50;
			this._pbWait.Name = "_pbWait";
			this._pbWait.Size = new System.Drawing.Size(276, 16);
			this._pbWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this._pbWait.TabIndex = 1;
			// 
			// _bwWork
			// 
			this._bwWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this._bwWork_DoWork);
			this._bwWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._bwWork_RunWorkerCompleted);
			// 
			// FrmWaitForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(300, 68);
			this.ControlBox = false;
			this.Controls.Add(this._pbWait);
			this.Controls.Add(this._lbCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmWaitForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BrareNex";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
