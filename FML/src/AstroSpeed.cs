/*
 * Same curve as AstroTest6 but without a shift: the difference between two ASTCYCLE series,
 * plotted with level lines at ±90, 0 and ±120. Here the four non-zero levels get the COLORBLUE
 * attribute, while AS and the zero line get no SetAttrs call.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class AstroSpeed : FormulaBase
    {

        public AstroSpeed()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData AS = FML(DP, "ASTCYCLE(EAR,H,EC,6)") -
                                                            FML(DP, "ASTCYCLE(VEN,H,EC,6)");
            AS.Name = "AS";
            Output.Add(AS);
            // Series are added in the order AS, 90, −90, 0, 120, −120. Each SetAttrs call comes
            // after its Add.
            FormulaData Data90 = 90;
            Output.Add(Data90);
            Data90.SetAttrs("COLORBLUE");
            FormulaData Data_90 = -90;
            Output.Add(Data_90);
            Data_90.SetAttrs("COLORBLUE");
            FormulaData Data0 = 0;
            Output.Add(Data0);
            FormulaData Data120 = 120;
            Output.Add(Data120);
            Data120.SetAttrs("COLORBLUE");
            FormulaData Data_120 = -120;
            Output.Add(Data_120);
            Data_120.SetAttrs("COLORBLUE");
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
