/*
 * Plots the same five-cosine date curve that ECOWAVE computes with N at 0, named WR here, plus a
 * fixed level of 80. It takes no parameter, so X is simply the bar's year plus its month over
 * twelve.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
    public class WRWAVE : FormulaBase
    {
        public WRWAVE()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> OutPut = new List<FormulaData>();
            DataProvider = DP;
            FormulaData X = YEAR + MONTH / 12;
            X.Name = "X";
            // Each cosine term has twice the frequency of the one before, so WR stays between 0
            // and about 129.6.
            FormulaData WR = 12.960082944530845 * (5 - COS(326.726 * (X - 8.5 + 1.625) / 52 / 52) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 26) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 13) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 6.5) - COS(326.726 * (X - 8.5 + 1.625) / 52 / 3.25));
            WR.Name = "WR";
            OutPut.Add(WR);
            FormulaData WRWAVE = (80);
            OutPut.Add(WRWAVE);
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
