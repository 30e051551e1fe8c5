// Chart side of FormulaData, part of the plain stand-in for the chart library's window.
namespace Melsator.Finance
{
	public partial class FormulaData
	{
		/// <summary>The Y axis of the chart area that draws this output (set when the chart runs the formula).</summary>
		public AxisY AxisY;
	}
}
