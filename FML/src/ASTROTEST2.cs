/*
 * Measures how close two bodies' ASTCYCLE values are and turns that gap into a score: 30 minus the
 * gap while it is inside the orb T, and a flat 30 otherwise. AstroTest3 calls this formula by
 * name, once for each of three pairs.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{ //use this file for orbs between planets (conjunction)
    public partial class AstroTest2 : FormulaBase
    {
        public string PL1, PL2;
        public double T;
        public AstroTest2()
            : base()
        {
            PL1 = "";
            AddParam("PL1", "MOON", "0", "0", "", 
                FormulaParamType.DROP_BOX);
            AddParam("PL2", "VEN", "0", "0", "", 
                FormulaParamType.GENERIC);
            AddParam("T", "30", "1", "60", "", 
                FormulaParamType.GENERIC);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData AST = FML(DP, "ASTCYCLE(PL1,G,EC,0)") - FML(DP, "ASTCYCLE(PL2,G,EC,0)");
            AST.Name = "AST";
            FormulaData AS = ABS(AST);
            // Folds the absolute difference into 0..180, taking the shorter way round, so 350
            // becomes 10.
            AS = IF(AS > 180, 360 - AS, AS);
            AS.Name = "AS";
            FormulaData ASS = T - AS;
            ASS.Name = "ASS";
            // The 30 here is a constant, not T. With T = 30 and AS = 10, ASS is 20 and the output
            // is 20. When AS is 30 or more, ASS is not above 0, so the output stays 30.
            FormulaData ASSS = 30 - IF(ASS > 0, AS, 0);
            Output.Add(ASSS);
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
