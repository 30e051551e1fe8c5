/*
 * Builds a small dialog that picks a cycle base and a repeat count, starting from an existing
 * cycle. The constructor filters the fixed list of bases by the spread and emulation flags. It
 * fills the combo box and the parallel list lBases together, so a combo index maps to a base. The
 * OK handler turns the chosen index and the repeat box into a new DataCycle, which the caller
 * reads through the DataCycle property after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melsator.Finance;
using BrareNex.DataFeed;

namespace BrareNex.UI
{
	/// <summary>
	/// Custom compression: any base with any repeat, within the limits the compression toolbar
	/// keeps: a spread has no ticks, and an emulated chart stays in the family of its cycle
	/// (ticks, minutes and hours, or days and longer).
	/// </summary>
	public class FrmWinDataCycle : Form
	{
		/// <summary>
		/// aBases and aNames are parallel: the name at index i labels the base at index i.
		/// </summary>
		private static readonly DataCycleBase[] aBases = new DataCycleBase[] {
			DataCycleBase.TICK, DataCycleBase.MINUTE, DataCycleBase.HOUR, DataCycleBase.DAY,
			DataCycleBase.WEEK, DataCycleBase.MONTH, DataCycleBase.YEAR };
		private static readonly string[] aNames = new string[] {
			"TICK", "MINUTE", "HOUR", "DAY", "WEEK", "MONTH", "YEAR" };

		private System.ComponentModel.Container components = null;
		private Label _lbBase;
		private ComboBox _cbBase;
		private Label _lbRepeat;
		private NumericUpDown _nudRepeat;
		private Button _btOK;
		private Button _btCancel;

		private DataCycle dcResult;
		/// <summary>
		/// Holds the offered bases in combo-box order. It can be shorter than aBases, so combo
		/// indexes are looked up here and never in aBases.
		/// </summary>
		private List<DataCycleBase> lBases = new List<DataCycleBase>();

		public FrmWinDataCycle(DataCycle dc, bool bEmulation, bool bSpread)
		{
			InitializeComponent();

			DataCycleBase family = SimpleDataManager.NormalizeDc(dc.CycleBase);
			for (int i = 0; i < aBases.Length; i++)
			{
				DataCycleBase dcb = aBases[i];
				if (bSpread && dcb == DataCycleBase.TICK)
					continue;
				// With emulation, a base is offered only when NormalizeDc gives it the same result
				// as the current base.
				if (bEmulation && SimpleDataManager.NormalizeDc(dcb) != family)
					continue;
				lBases.Add(dcb);
				_cbBase.Items.Add(aNames[i]);
				if (dcb == dc.CycleBase)
					_cbBase.SelectedIndex = _cbBase.Items.Count - 1;
			}
			// If the current base was filtered out, for example TICK with a spread, the first
			// offered base is chosen instead.
			if (_cbBase.SelectedIndex < 0 && _cbBase.Items.Count > 0)
				_cbBase.SelectedIndex = 0;
			// Clamped to the box's 1..10000 range, because NumericUpDown throws when Value is set
			// outside it; a repeat of 0 shows as 1.
			_nudRepeat.Value = Math.Max(_nudRepeat.Minimum, Math.Min(_nudRepeat.Maximum, dc.Repeat));
		}

		/// <summary>
		/// The chosen cycle; set when the dialog ends with OK.
		/// </summary>
		public DataCycle DataCycle
		{
			get { return dcResult; }
		}

		private void _btOK_Click(object sender, EventArgs e)
		{
			// The cast to int is exact because the box shows no decimal places.
			dcResult = new DataCycle(lBases[_cbBase.SelectedIndex], (int)_nudRepeat.Value);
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
			this._lbBase = new System.Windows.Forms.Label();
			this._cbBase = new System.Windows.Forms.ComboBox();
			this._lbRepeat = new System.Windows.Forms.Label();
			this._nudRepeat = new System.Windows.Forms.NumericUpDown();
			this._btOK = new System.Windows.Forms.Button();
			this._btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._nudRepeat)).BeginInit();
			this.SuspendLayout();
			// 
			// _lbBase
			// 
			this._lbBase.Location = new System.Drawing.Point(12, 15);
			this._lbBase.Name = "_lbBase";
			this._lbBase.Size = new System.Drawing.Size(60, 16);
			this._lbBase.TabIndex = 0;
			this._lbBase.Text = "Base:";
			// 
			// _cbBase
			// 
			this._cbBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cbBase.Location = new System.Drawing.Point(76, 12);
			this._cbBase.Name = "_cbBase";
			this._cbBase.Size = new System.Drawing.Size(110, 21);
			this._cbBase.TabIndex = 1;
			// 
			// _lbRepeat
			// 
			this._lbRepeat.Location = new System.Drawing.Point(12, 42);
			this._lbRepeat.Name = "_lbRepeat";
			this._lbRepeat.Size = new System.Drawing.Size(60, 16);
			this._lbRepeat.TabIndex = 2;
			this._lbRepeat.Text = "Repeat:";
			// 
			// _nudRepeat
			// 
			this._nudRepeat.Location = new System.Drawing.Point(76, 40);
			this._nudRepeat.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			this._nudRepeat.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this._nudRepeat.Name = "_nudRepeat";
			this._nudRepeat.Size = new System.Drawing.Size(110, 20);
			this._nudRepeat.TabIndex = 3;
			this._nudRepeat.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// _btOK
			// 
			this._btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btOK.Location = new System.Drawing.Point(36, 70);
			this._btOK.Name = "_btOK";
			this._btOK.Size = new System.Drawing.Size(72, 25);
			this._btOK.TabIndex = 4;
			this._btOK.Text = "OK";
			this._btOK.Click += new System.EventHandler(this._btOK_Click);
			// 
			// _btCancel
			// 
			this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btCancel.Location = new System.Drawing.Point(114, 70);
			this._btCancel.Name = "_btCancel";
			this._btCancel.Size = new System.Drawing.Size(72, 25);
			this._btCancel.TabIndex = 5;
			this._btCancel.Text = "Cancel";
			this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
			// 
			// FrmWinDataCycle
			// 
			this.AcceptButton = this._btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._btCancel;
			this.ClientSize = new System.Drawing.Size(198, 103);
			this.Controls.Add(this._btCancel);
			this.Controls.Add(this._btOK);
			this.Controls.Add(this._nudRepeat);
			this.Controls.Add(this._lbRepeat);
			this.Controls.Add(this._cbBase);
			this.Controls.Add(this._lbBase);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmWinDataCycle";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Data Cycle";
			((System.ComponentModel.ISupportInitialize)(this._nudRepeat)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
