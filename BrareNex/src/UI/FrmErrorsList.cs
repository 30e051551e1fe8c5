/*
 * Shows a read-only list of error lines given by the caller, under a caption the caller also
 * gives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrareNex.UI
{
	/// <summary>
	/// Lists the history or real-time errors of a chart's data; the chart opens it next to its
	/// error button.
	/// </summary>
	public class FrmErrorsList : Form
	{
		private System.ComponentModel.Container components = null;
		private ListBox _lbErrors;

		public FrmErrorsList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the caption and every listed line, so the same window can be refilled. The
		/// errors list must not be null, and an empty list leaves the box empty.
		/// </summary>
		public void Inititalize(string title, List<string> errors)
		{
			Text = title;
			_lbErrors.Items.Clear();
			foreach (string s in errors)
				_lbErrors.Items.Add(s);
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
			this._lbErrors = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// _lbErrors
			// 
			this._lbErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lbErrors.HorizontalScrollbar = true;
			this._lbErrors.IntegralHeight = false;
			this._lbErrors.Location = new System.Drawing.Point(0, 0);
			this._lbErrors.Name = "_lbErrors";
			this._lbErrors.Size = new System.Drawing.Size(360, 160);
			this._lbErrors.TabIndex = 0;
			// 
			// FrmErrorsList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.Add(this._lbErrors);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FrmErrorsList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Errors";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
