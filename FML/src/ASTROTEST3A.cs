/*
 * Opposition counterpart of AstroTest3. It sums the ASTROTEST2A scores for MOON against VEN, MER
 * and SUN with orb T. The sum rests at 90 and drops while any pair nears opposition.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
    public class AstroTest3a : FormulaBase
    {
        public AstroTest3a()
            : base()
        {
            AddParam("T", "30", "1", "60", "", FormulaParamType.GENERIC);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            // Example: MOON 175 from SUN with the other two pairs outside the orb gives 30 + 30 +
            // 25 = 85, since |175 − 180| is 5.
            FormulaData PASS = FML(DP, "ASTROTEST2A(MOON,VEN,T)")
                + FML(DP, "ASTROTEST2A(MOON,MER,T)")
                + FML(DP, "ASTROTEST2A(MOON,SUN,T)");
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
