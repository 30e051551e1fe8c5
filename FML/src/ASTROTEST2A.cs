/*
 * Same score as AstroTest2, but measured against opposition. The gap is how far the absolute
 * difference of the two ASTCYCLE values sits from 180. The output is 30 minus that gap inside orb
 * T, and 30 otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{ //use this file for orbs between planets opposition
    public partial class AstroTest2a : FormulaBase
    {
        public string PL1, PL2;
        public double T;
        public AstroTest2a()
            : base()
        {
            PL1 = "";
            PL2 = "";
            AddParam("PL1", "MOON", "0", "0", "",
                FormulaParamType.DROP_BOX);
            AddParam("PL2", "VEN", "0", "0", "",
                FormulaParamType.DROP_BOX);
            AddParam("T", "30", "1", "60", "",
                FormulaParamType.GENERIC);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData AST = FML(DP, "ASTCYCLE(PL1,G,EC,0)") - FML(DP, "ASTCYCLE(PL2,G,EC,0)");
            AST.Name = "AST";
            // Distance from opposition: differences of 170 and −190 both give 10, as |170 − 180|
            // and |190 − 180|.
            FormulaData AS = ABS(ABS(AST)-180);
            AS.Name = "AS";
            FormulaData ASS = T - AS;
            ASS.Name = "ASS";
            // Outside the orb, or exactly on its edge where ASS is 0, the output is a flat 30.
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
