/*
 * Plots, as a stick series, the gap between each bar's H/L midpoint and a smoothed, shifted copy
 * of it. MID is averaged over 3 bars and passed to REF with -1. That result is averaged over MA1
 * bars and passed to REF with OF to give RM.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class DT : FormulaBase
    {
        public double MA1, OF;
        public DT()
        {
            AddParam("MA1", "21", "3", "1000", "", FormulaParamType.Double);
            AddParam("OF", "-11", "-500", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

            FormulaData MID = (H + L) / 2;
            MID.Name = "MID";
            FormulaData MID3 = REF(MA(MID, 3), -1);
            MID3.Name ="MID3";
            FormulaData RM = REF(MA(MID3, MA1), OF);
            RM.Name ="RM";
            
            // Only this difference is returned; MID, MID3 and RM are intermediates. Example: MID
            // 10 against RM 9.5 gives 0.5.
            FormulaData MID1 = MID - RM;
            FL.Add(MID1);
            MID1.SetAttrs("COLORSTICK");
            return new FormulaPackage(FL.ToArray(), "");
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
