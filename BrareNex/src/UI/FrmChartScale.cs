/*
 * Edits three chart-scale values through properties that the caller sets before showing the form
 * and reads back after OK. The form keeps the values only in its controls. Points is free text
 * that is checked only when OK is pressed, Bars is limited by the spin box to 1 through 1000000,
 * and Lock scale is a plain check box.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Small popup over the status bar that edits the chart scale: the points shown over a number
	/// of bars, and the scale lock. The caller places it through Location.
	/// </summary>
	public class FrmChartScale : Form
	{
		private System.ComponentModel.Container components = null;
		private Label _lbPoints;
		private TextBox _tbPoints;
		private Label _lbBars;
		private NumericUpDown _nudBars;
		private CheckBox _cbLockScale;
		private Button _btOK;
		private Button _btCancel;

		public FrmChartScale()
		{
			InitializeComponent();
		}

		public double Points
		{
			get
			{
				double d;
				// Text that is not an invariant-culture number, such as "1,5", reads as 0.
				if (double.TryParse(_tbPoints.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out d))
					return d;
				return 0;
			}
			// Up to five decimals are kept, so 0.1234567 is shown as 0.12346.
			set { _tbPoints.Text = value.ToString("0.#####", NumberFormatInfo.InvariantInfo); }
		}

		public int Bars
		{
			get { return (int)_nudBars.Value; }
			// Out-of-range values are clamped rather than passed on, because NumericUpDown throws
			// when Value leaves Minimum..Maximum; 0 becomes 1.
			set { _nudBars.Value = Math.Max(_nudBars.Minimum, Math.Min(_nudBars.Maximum, value)); }
		}

		public bool LockScale
		{
			get { return _cbLockScale.Checked; }
			set { _cbLockScale.Checked = value; }
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
			double d;
			// Zero and negative values are refused along with unreadable text, and the dialog
			// stays open with focus back on the box.
			if (!double.TryParse(_tbPoints.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out d) || d <= 0)
			{
				MessageBox.Show(this, "Enter a positive number of points.", "Chart Scale", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				_tbPoints.Focus();
				return;
			}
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
			this._lbPoints = new System.Windows.Forms.Label();
			this._tbPoints = new System.Windows.Forms.TextBox();
			this._lbBars = new System.Windows.Forms.Label();
			this._nudBars = new System.Windows.Forms.NumericUpDown();
			this._cbLockScale = new System.Windows.Forms.CheckBox();
			this._btOK = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._nudBars)).BeginInit();
			this.SuspendLayout();
			// 
			// _lbPoints
			// 
			this._lbPoints.Location = new System.Drawing.Point(8, 11);
			this._lbPoints.Name = "_lbPoints";
			this._lbPoints.Size = new System.Drawing.Size(48, 16);
			this._lbPoints.TabIndex = 0;
			this._lbPoints.Text = "Points:";
			// 
			// _tbPoints
			// 
			this._tbPoints.Location = new System.Drawing.Point(60, 8);
			this._tbPoints.Name = "_tbPoints";
			this._tbPoints.Size = new System.Drawing.Size(80, 20);
			this._tbPoints.TabIndex = 1;
			// 
			// _lbBars
			// 
			this._lbBars.Location = new System.Drawing.Point(8, 37);
			this._lbBars.Name = "_lbBars";
			this._lbBars.Size = new System.Drawing.Size(48, 16);
			this._lbBars.TabIndex = 2;
			this._lbBars.Text = "Bars:";
			// 
			// _nudBars
			// 
			this._nudBars.Location = new System.Drawing.Point(60, 34);
			this._nudBars.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
			this._nudBars.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this._nudBars.Name = "_nudBars";
			this._nudBars.Size = new System.Drawing.Size(80, 20);
			this._nudBars.TabIndex = 3;
			this._nudBars.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// _cbLockScale
			// 
			this._cbLockScale.Location = new System.Drawing.Point(8, 60);
			this._cbLockScale.Name = "_cbLockScale";
			this._cbLockScale.Size = new System.Drawing.Size(132, 18);
			this._cbLockScale.TabIndex = 4;
			this._cbLockScale.Text = "Lock scale";
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(8, 84);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(64, 23);
			this._btOK.TabIndex = 5;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _btCancel
			// 
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btCancel.Location = new System.Drawing.Point(76, 84);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(64, 23);
			this._btCancel.TabIndex = 6;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// FrmChartScale
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(148, 113);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._cbLockScale);
			this.Controls.Add(this._nudBars);
			this.Controls.Add(this._lbBars);
			this.Controls.Add(this._tbPoints);
			this.Controls.Add(this._lbPoints);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmChartScale";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Chart Scale";
			((System.ComponentModel.ISupportInitialize)(this._nudBars)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
