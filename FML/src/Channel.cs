/*
 * Builds a price channel from an N-bar moving average shifted back by half a cycle (CH), with
 * upper (UP) and lower (DN) bands set a fraction above and below it. The last half cycle has no
 * centred values, so CH, UP and DN are extended there by a straight line whose slope comes from
 * the latest moving-average values. Run returns the three lines.
 */
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class Channel : FormulaBase
    {
        public double N;

        public double N1;

        public Channel()
        {
            base.AddParam("N", "30", "6", "100", "CYCLE", FormulaParamType.INTEGER);
            base.AddParam("N1", "2", "0.01", "100", "STD", FormulaParamType.INTEGER);
            base.UpdateState = eUpdateState.STARTING;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            int num = (int)this.N;
            int num2 = num / 2;
            double num3 = 0.0;
            this.DataProvider = DP;
            FormulaData closeData = base.CLOSE;
            FormulaData formula;
            FormulaData formula2 = new FormulaData(closeData.LengthN);
            FormulaData formula3 = new FormulaData(closeData.LengthN);
            FormulaData formula4 = new FormulaData(closeData.LengthN);
            FormulaData formula5 = new FormulaData(closeData.LengthN);
            FormulaData minute = base.MINUTE;
            formula2.Name = "CH";
            formula4.Name = "UP";
            formula5.Name = "DN";
            formula3.SetAttrs("WIDTH2,BrushGreen,ColorGreen");
            formula2.SetAttrs("WIDTH2,BrushRed,ColorRed");
            formula3 = FormulaBase.MA(closeData, this.N);
            // This is half the mean of the last two one-bar changes of the average. For MA values
            // 100, 102, 106 it is (4·0.5 + 2·0.5)·0.5 = 1.5 per bar. It needs at least three bars.
            num3 = ((formula3[closeData.LengthN - 1] - formula3[closeData.LengthN - 2]) * 0.5 + (formula3[closeData.LengthN - 2] - formula3[closeData.LengthN - 3]) * 0.5) * 0.5;
            formula2 = FormulaBase.REF(formula3, -(double)num2);
            FormulaData formula6 = FormulaBase.ABS(base.CLOSE - formula2) / base.CLOSE;
            // The band fraction is N1 times the summed relative deviation of close from CH,
            // divided by BARSCOUNT of CH. For a mean deviation of 0.01 and N1=2 it is 0.02, so UP
            // is CH·1.02.
            formula = this.N1 * FormulaBase.SUM(formula6, 0.0) / FormulaBase.BARSCOUNT(formula2);
            formula4 = formula2 * (1.0 + formula);
            formula5 = formula2 * (1.0 - formula);
            // Starts on the first bar after the last centred value, half a cycle from the end;
            // with N=30 and LengthN=100 that is bar 85.
            int i = closeData.LengthN - num2;
            int num4 = 1;
            while (i < closeData.Length)
            {
                // The line is extended only when the half cycle exceeds 3, that is N of 8 or more.
                // Otherwise CH is set to NaN and UP and DN are left unchanged.
                if ((double)num2 > 3.0)
                {
                    // Each bar adds num3 times its step count to the last centred value. With
                    // num3=1.5 the third bar gets anchor+4.5. All three lines receive the same
                    // offset, so the band gap stays fixed in absolute terms.
                    formula2.Data[i] = formula2[closeData.LengthN - num2 - 1] + num3 * (double)num4;
                    formula4.Data[i] = formula4[closeData.LengthN - num2 - 1] + num3 * (double)num4;
                    formula5.Data[i] = formula5[closeData.LengthN - num2 - 1] + num3 * (double)num4;
                }
                else
                {
                    formula2.Data[i] = double.NaN;
                }
                i++;
                num4++;
            }
            FormulaData[] datas = new FormulaData[]
            {
                formula2,
                formula4,
                formula5
            };
            return new FormulaPackage(datas, "");
        }
    }
}
