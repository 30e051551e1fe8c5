/*
 * Averages three DCYCLE series that share the start date DDAY and differ by C1, C2 and C3. It then
 * outputs only the peaks and troughs of that average, as a blue and a red stick series.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class TCYCLE : FormulaBase
    {
        /// <summary>
        /// DDAY and C1–C3 match the parameter names registered below. The C values default to 23,
        /// 28 and 33, and each has a minimum of 3.
        /// </summary>
        public string DDAY;
        public double C1, C2, C3;
         public TCYCLE()
            : base()
        {
            DDAY = "";
            AddParam("DDAY", "09/30/1985", "0", "0", "", FormulaParamType.DROP_BOX);
            AddParam("C1", "23", "3", "10000000", "", FormulaParamType.WHOLE_POSITIVE_NUMBER);
            AddParam("C2", "28", "3", "10000000", "", FormulaParamType.WHOLE_POSITIVE_NUMBER);
            AddParam("C3", "33", "3", "10000000", "", FormulaParamType.WHOLE_POSITIVE_NUMBER);
       
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData A = DCYCLE(DDAY, C1);
            A.Name = "A";
            FormulaData B = DCYCLE(DDAY, C2);
            B.Name = "B";
            FormulaData BA = DCYCLE(DDAY, C3);
            BA.Name = "BA";
            // Dividing by 3 gives an equal-weight mean, so 3, 0 and −3 average to 0.
            FormulaData BB = (A + B + BA) / (FormulaData)3;
            BB.Name = "BB";
            FormulaData CC = -1 * CROSS(BB, 0);
            CC.Name = "CC";
            CC.SetAttrs("COLORSTICK");
            FormulaData DD = -1 * CROSS(0, BB);
            DD.Name = "DD";
            DD.SetAttrs("COLORSTICK");
            FormulaData FF = FINDPEAK(BB);
            FF.Name = "FF";
            FF.SetAttrs("COLORSTICK");
            FormulaData EE = FINDTROUGH(BB);
            EE.Name = "EE";
            EE.SetAttrs("COLORSTICK, COLORRED");
            // FF1 and EE1 are the only two series that reach Output, peaks first and then troughs.
            FormulaData FF1 = FF;
            Output.Add(FF1);
            FF1.SetAttrs("COLORSTICK, COLORBLUE");
            FormulaData EE1 = EE;
            Output.Add(EE1);
            EE1.SetAttrs("COLORSTICK, COLORRED");


            return new FormulaPackage(Output.ToArray(), "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
