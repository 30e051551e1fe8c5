/*
 * Computes a double-smoothed stochastic: close is placed in its N-bar range, smoothed, re-ranged
 * over N bars and smoothed again, with an optional EMA signal line.
 */
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class Speed : FormulaBase
    {
        public double N, N1;
        public Speed()
        {
   N=0;
   N1=0;
            base.AddParam("N", "9", "3", "100", "", FormulaParamType.Int);
            base.AddParam("N1", "3", "0", "100", "", FormulaParamType.Int);


            UpdateState = eUpdateState.Click;
        }
        public override Melsator.Finance.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData q = CLOSE;
            FormulaData TMP=new FormulaData(q.Length);
            FormulaData SPEED=new FormulaData(q.Length);
            int n = (int)N;
            int n1 = (int)N1;
            // A runs from 0 to 100; for example, a close of 12 with an N-bar low of 10 and high of
            // 20 gives 100*(12-10)/(20-10) = 20.
            FormulaData A = 100 * (C - LLV(L, n)) / (HHV(H, n) - LLV(L, n)); A.Name = "A";
            TMP = DMA(A,0.5);
            FormulaData B = 100 * (TMP - LLV(TMP, n)) / (HHV(TMP, n) - LLV(TMP, n)); TMP.Name = "B";
            SPEED = DMA(B,0.5);
            // When N1 is zero only SPEED is returned; otherwise its N1-bar EMA is added as a
            // second output.
            if (n1==0) return new FormulaPackage(SPEED);
            FormulaData MA1 = EMA(SPEED, n1);
            return new FormulaPackage(SPEED, MA1);
        }
    }
}
