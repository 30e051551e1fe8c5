/*
 * Flags the bars where the MOON ASTCYCLE series crosses the 90, 180 and 270 levels, each flag
 * series marked COLORSTICK. CROSS is called with its arguments both ways round, so each level
 * yields two outputs, six in all. They are added in pairs: 180 first, then 90, then 270.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class MoonCYCLE : FormulaBase
    {

        public MoonCYCLE()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData MOON = FML(DP, "ASTCYCLE(MOON,G,ECLIPTIC,0)");
            MOON.Name = "M";
            // CROSS(MOON, 180) and CROSS(180, MOON) split the two directions of crossing the same
            // level. Only these three levels are tested.
            FormulaData M1 = CROSS(MOON, 180);
            Output.Add(M1);
            M1.SetAttrs("COLORSTICK");
            FormulaData M2 = CROSS(180, MOON);
            Output.Add(M2);
            M2.SetAttrs("COLORSTICK");
            FormulaData M5 = CROSS(MOON, 90);
            Output.Add(M5);
            M5.SetAttrs("COLORSTICK");
            FormulaData M6 = CROSS(90, MOON);
            Output.Add(M6);
            M6.SetAttrs("COLORSTICK");
            FormulaData M9 = CROSS(MOON, 270);
            Output.Add(M9);
            M9.SetAttrs("COLORSTICK");
            FormulaData M10 = CROSS(270, MOON);
            Output.Add(M10);
            M10.SetAttrs("COLORSTICK");
            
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
