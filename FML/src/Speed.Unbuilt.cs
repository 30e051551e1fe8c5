/*
 * Computes a doubly smoothed stochastic. First it finds where close sits in the N-bar low-to-high
 * range on a 0–100 scale, smooths that with DMA 0.5, applies the same range scaling to the
 * smoothed line and smooths it again. An N1-period EMA of the result is added as a second line.
 */
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class Speed : FormulaBase
    {
        public double N;

        public double N1;

        public Speed()
        {
            base.AddParam("N", "9", "3", "100", "", FormulaParamType.INTEGER);
            base.AddParam("N1", "3", "0", "100", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData formulaData = base.CLOSE;
            FormulaData formula = new FormulaData(formulaData.Length);
            FormulaData formula2 = new FormulaData(formulaData.Length);
            int num = (int)this.N;
            int num2 = (int)this.N1;
            // The raw position in the range: close 105, low 100, high 110 gives 50.
            FormulaData formulaData2 = 100.0 * (base.C - FormulaBase.LLV(base.L, (double)num)) / (FormulaBase.HHV(base.H, (double)num) - FormulaBase.LLV(base.L, (double)num));
            formulaData2.Name = "A";
            formula = FormulaBase.DMA(formulaData2, 0.5);
            FormulaData formulaData3 = 100.0 * (formula - FormulaBase.LLV(formula, (double)num)) / (FormulaBase.HHV(formula, (double)num) - FormulaBase.LLV(formula, (double)num));
            formula.Name = "B";
            formula2 = FormulaBase.DMA(formulaData3, 0.5);
            // When num is 0, only the smoothed line is returned and no EMA is computed.
            if (num == 0)
            {
                FormulaData[] datas = new FormulaData[]
                {
                    formula2
                };
                return new FormulaPackage(datas);
            }
            // The N1-period EMA of the final line is returned after it as a second output.
            FormulaData formula3 = FormulaBase.EMA(formula2, (double)num2);
            FormulaData[] datas2 = new FormulaData[]
            {
                formula2,
                formula3
            };
            return new FormulaPackage(datas2);
        }
    }
}
