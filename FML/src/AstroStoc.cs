/*
 * Nets the Moon conjunction sum against the opposition sum: ASTROTEST3 minus ASTROTEST3A, both
 * with orb 30. With no pair in either orb, both sides are 90 and the result is 0. A Moon 10 from
 * VEN alone gives 80 − 90 = −10.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class AstroStoc : FormulaBase
    {

        public AstroStoc()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData AST = FML(DP, "ASTROTEST3(30)") - FML(DP, "ASTROTEST3A(30)");
            AST.Name = "AST";
            Output.Add(AST);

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
