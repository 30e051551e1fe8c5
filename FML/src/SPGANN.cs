/*
 * Averages three DCYCLE series from one fixed start date, then draws the peaks and troughs of that
 * average as stick lines: red for peaks, blue for troughs. Unlike TCYCLE, the date and the second
 * DCYCLE arguments are fixed in code, with no parameters.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class SPGANN : FormulaBase
    {
        public SPGANN()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            // Each second argument is half the one before: 192, then 96, then 48.
            FormulaData A = DCYCLE("05/16/1792", 192);
            A.Name = "A";
            FormulaData B = DCYCLE("05/16/1792", 96);
            B.Name = "B";
            FormulaData BA = DCYCLE("05/16/1792", 48);
            BA.Name = "BA";
            // Equal-weight mean: values 3, 0 and −3 average to 0.
            FormulaData BB = (A + B + BA) / (FormulaData)3;
            BB.Name = "BB";
            FormulaData CC = -1 * CROSS(BB, 0);
            CC.Name = "CC";
            FormulaData DD = -1 * CROSS(0, BB);
            DD.Name = "DD";
            FormulaData FF = FINDPEAK(BB);
            FF.Name = "FF";
            FormulaData EE = FINDTROUGH(BB);
            EE.Name = "EE";
            FormulaData HAHA = STICKLINE(FF, (FormulaData)0, H, 2, 10);
            Output.Add(HAHA);
            HAHA.SetAttrs("COLORRED");
            FormulaData HAHA1 = STICKLINE(EE, (FormulaData)0, H, 2, 10);
            Output.Add(HAHA1);
            HAHA1.SetAttrs("COLORBLUE");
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
