/*
 * Plots one line: the midpoint of each bar's H and L, averaged over MA1 bars with MA and then
 * offset by OF bars through REF. Run reads the public fields, whose names match the parameters
 * registered in the constructor.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class CMA : FormulaBase
    {
        public double MA1, OF;
        public CMA()
        {
            // Arguments read as name, default, lower bound and upper bound. At the default MA1 of
            // 1, the average spans a single bar, so the line is the midpoint itself, only shifted.
            AddParam("MA1", "1", "1", "300", "", FormulaParamType.Double);
            AddParam("OF", "13", "-300", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

            FormulaData MID3 = REF(MA((H + L) / 2, this.MA1), OF);
            FL.Add(MID3);


            return new FormulaPackage(FL.ToArray(), "");
        }

        public override string LongName
        {
            get { return "Centered Moving Average"; }
        }

        public override string Description
        {
            get { return "Centered Moving Average"; }
        }
    }
}
