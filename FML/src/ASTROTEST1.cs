/*
 * Plots one series: the difference between two ASTCYCLE formula results, reduced to its remainder
 * after whole multiples of DEG are taken out, so the curve restarts within each DEG-wide band.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
    public partial class AstroTest1 : FormulaBase
    {
        public double DEG;
        public AstroTest1()
            : base()
        {
            AddParam("DEG", "30", "0", "1000", "", FormulaParamType.GENERIC);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData AST = FML(DP, "ASTCYCLE(JUP,H,EC,0)") - FML(DP, "ASTCYCLE(SAT,H,EC,0)");
            AST.Name = "AST";
            // Remainder by whole multiples: with AST = 75 and DEG = 30, INTPART(2.5) is 2, so 75 −
            // 60 gives 15.
            FormulaData ASTmaths = AST - INTPART(AST / (FormulaData)DEG) * (FormulaData)DEG;
            Output.Add(ASTmaths);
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
