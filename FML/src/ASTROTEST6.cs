/*
 * Plots the difference between two ASTCYCLE series, shifted by REFF bars through REF, together
 * with flat reference lines at 90, −90, 0, 120 and −120. REFF may be negative as well as positive,
 * from −100 to 100.
 */
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class AstroTest6 : FormulaBase
    {
        public double REFF;
        public AstroTest6()
            : base()
        {
            AddParam("REFF", "0", "-100", "100", "", FormulaParamType.GENERIC);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData AS = FML(DP, "ASTCYCLE(EAR,H,EC,6)") -
                                                            FML(DP, "ASTCYCLE(VEN,H,EC,6)");
            AS.Name = "AS";
            // With REFF at its default of 0, AS passes through unshifted.
            FormulaData AS1 = REF(AS, REFF);
            AS1.Name = "AS1";
            Output.Add(AS1);
            // Each constant becomes its own FormulaData series. They are added after AS1 in the
            // order 90, −90, 0, 120, −120.
            FormulaData Data90 = 90;
            Output.Add(Data90);
            FormulaData Data_90 = -90;
            Output.Add(Data_90);
            FormulaData Data0 = 0;
            Output.Add(Data0);
            FormulaData Data120 = 120;
            Output.Add(Data120);
            FormulaData Data_120 = -120;
            Output.Add(Data_120);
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
