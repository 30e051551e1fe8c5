/*
 * Plots a date-driven cycle curve MF and a fixed level of 80. Run turns each bar's year and month
 * into a fractional year X, shifted by N, and feeds X into a weighted sum of five cosines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
    public partial class ECOWAVE : FormulaBase
    {
        public double N;
        public ECOWAVE()
        {
            AddParam("N", "0", "-100", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> OutPut = new List<FormulaData>();
            DataProvider = DP;
            FormulaData X = YEAR + MONTH / 12 + N;
            X.Name = "X";
            // The five terms share one phase and divide it by 52, 26, 13, 6.5 and 3.25, so each
            // has twice the frequency of the one before. Every cosine lies between -1 and 1, so MF
            // runs from 0 up to about 129.6.
            FormulaData MF = 12.960082944530845 * (5 - COS(326.726 * (X - 8.5 + 1.625) / 52 / 52) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 26) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 13) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 6.5) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 3.25));
            MF.Name = "MF";
            OutPut.Add(MF);
            FormulaData ECOWAVE = (80);
            OutPut.Add(ECOWAVE);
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
