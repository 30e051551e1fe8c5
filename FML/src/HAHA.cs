/*
 * Marks the edges of stretches where the Moon conjunction and opposition sums cancel exactly; AST
 * is the same net that AstroStoc plots.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class HAHA : FormulaBase
    {
        public HAHA()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData AST = FML(DP, "ASTROTEST3(30)") - FML(DP, "ASTROTEST3A(30)");
            AST.Name = "AST";
            // ASTS is 1 only where AST is exactly 0, and 0 everywhere else.
            FormulaData ASTS = IF((AST > 0)|(AST < 0), 0, 1);
            ASTS.Name = "ASTS";
            ASTS.SetAttrs("COLORSTICK");
            // Gives 1 on a bar where ASTS is 1 and a neighbour on either side (REF 1 or REF −1) is
            // 0. For example, ASTS of 0,1,1,1,0 gives 0,1,0,1,0.
            FormulaData HAHABA = IF((REF(ASTS, 1) == 0) & (ASTS > 0) | (ASTS > 0 & REF(ASTS, -1) == 0), 1, 0);
            Output.Add(HAHABA);
            HAHABA.SetAttrs("COLORSTICK");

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
