/*
 * Plots one date-driven cycle curve, INF. Each bar's year and month, shifted by N, form a
 * fractional year X that feeds five cosines. Compared with the MF and WR curves, the phase offset
 * (4.063) and the baseline (-2.716) differ, and the scale is negated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
    public partial class INFWAVE : FormulaBase
    {
        public double N;
        public INFWAVE()
        {
            AddParam("N", "0", "-100", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> OutPut = new List<FormulaData>();
            DataProvider = DP;
            FormulaData X = YEAR + MONTH / 12 + N;
            X.Name = "X";
            // Every cosine lies between -1 and 1, so the bracket runs from -7.716 to 2.284. After
            // the negative scale, INF runs from about -29.6 up to about 100.
            FormulaData INF = (-12.960082944530845) * ((-2.716) - COS(326.726 * (X - 8.5 + 4.063) / 52 / 52) - COS(326.726 * (X - 8.5 + 4.063) / 52 / 26) - COS(326.726 * (X - 8.5 + 4.063) / 52 / 13) - COS(326.726 * (X - 8.5 + 4.063) / 52 / 6.5) - COS(326.726 * (X - 8.5 + 4.063) / 52 / 3.25));
            INF.Name = "INF";
            OutPut.Add(INF);
            return new FormulaPackage(OutPut.ToArray(), "")
            {
            };
        }
        public override string LongName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
