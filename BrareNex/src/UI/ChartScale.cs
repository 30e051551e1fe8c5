using System.Globalization;

namespace BrareNex.UI
{
	/// <summary>
	/// The scale of the active chart shown in the status bar: the price range of the visible area
	/// (Points) over the number of visible bars (Bars). -1/-1 marks "no chart".
	/// </summary>
	public class ChartScale
	{
		private double dPoints = -1;
		private int iBars = -1;

		public double Points
		{
			get { return dPoints; }
			set { dPoints = value; }
		}

		public int Bars
		{
			get { return iBars; }
			set { iBars = value; }
		}

		public bool IsEmpty
		{
			get { return iBars <= 0 || dPoints < 0 || double.IsNaN(dPoints); }
		}

		/// <summary>
		/// Points per bar, as shown in the status bar; "N/A" when empty.
		/// </summary>
		public string Scale
		{
			get
			{
				if (IsEmpty)
					return "N/A";
				return (dPoints / iBars).ToString("0.#####", NumberFormatInfo.InvariantInfo);
			}
		}
	}
}
