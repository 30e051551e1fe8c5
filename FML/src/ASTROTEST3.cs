/*
 * Sums three ASTROTEST2 conjunction scores, MOON against VEN, MER and SUN, passing the orb T
 * through each formula string. The sum rests at 90 when no pair is within the orb.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
        public class AstroTest3 : FormulaBase
        {
            public AstroTest3()
                : base()
            {
                AddParam("T", "30", "1", "60", "", FormulaParamType.GENERIC);
            }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            // Example: MOON 10 from VEN with the other two pairs outside the orb gives 20 + 30 +
            // 30 = 80.
            FormulaData PASS = FML(DP, "ASTROTEST2(MOON,VEN,T)")
                + FML(DP, "ASTROTEST2(MOON,MER,T)")
                + FML(DP, "ASTROTEST2(MOON,SUN,T)");
            Output.Add(PASS);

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
