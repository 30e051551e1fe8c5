namespace BrareNex
{
    /// <summary>
    /// Combines two instruments' values into one spread value.
    /// </summary>
    public interface ISpreadFormula
    {
        /// <summary>
        /// provide calculation for just a pair of items
        /// </summary>
        double CalcItem(double A, double B);
    }
}
