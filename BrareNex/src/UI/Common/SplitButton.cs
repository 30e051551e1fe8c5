using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrareNex.UI.Common
{
	/// <summary>
	/// Button with a drop-down arrow at its right that opens its ContextMenuStrip under the
	/// button. With AlwaysDropDown a click anywhere on the button opens the menu.
	/// </summary>
	public class SplitButton : Button
	{
		private const int SplitWidth = 12;

		private bool bAlwaysDropDown;

		[DefaultValue(false)]
		public bool AlwaysDropDown
		{
			get { return bAlwaysDropDown; }
			set { bAlwaysDropDown = value; }
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			Size s = base.GetPreferredSize(proposedSize);
			return new Size(s.Width + SplitWidth, s.Height);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && ContextMenuStrip != null &&
				(bAlwaysDropDown || e.X >= Width - SplitWidth))
			{
				ContextMenuStrip.Show(this, new Point(0, Height));
				return;
			}
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);

			int x = Width - SplitWidth / 2 - 1;
			int y = Height / 2;
			pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new Point[] {
				new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
		}
	}
}
