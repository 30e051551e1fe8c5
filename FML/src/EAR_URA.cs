/*
 * Plots the difference between the EAR and URA ASTCYCLE series against fixed level lines at 90,
 * 60, 0, 120, 30 and −30. No attributes are set on any of them.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class EAR_URA : FormulaBase
    {

        public EAR_URA()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            // Unlike AstroSpeed and AstroTest6, the second body is URA. The level set also
            // changes: 60, 30 and −30 take the place of −90 and −120.
            FormulaData AS = FML(DP, "ASTCYCLE(EAR,H,EC,6)") -
                                                            FML(DP, "ASTCYCLE(URA,H,EC,6)");
            AS.Name = "AS";
            Output.Add(AS);
            FormulaData Data90 = 90;
            Output.Add(Data90);
            FormulaData Data60 = 60;
            Output.Add(Data60);
            FormulaData Data0 = 0;
            Output.Add(Data0);
            FormulaData Data120 = 120;
            Output.Add(Data120);
            FormulaData Data30 = 30;
            Output.Add(Data30);
            FormulaData Data_30 = -30;
            Output.Add(Data_30);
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
