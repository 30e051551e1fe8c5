/*
 * Draws an EMA of CLOSE over N bars as a thick black centre line MC, plus eight pairs of bands at
 * W, 2W and so on up to 8W above and below it. W is added in price units, unlike a percentage
 * envelope, so the band spacing stays the same at any price level. Lines are returned in the order
 * added: MC first, then M1 to M16, alternating upper and lower.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class MovingNChannel : FormulaBase
    {
        public double N, W;
        public MovingNChannel()
        {
            AddParam("N", "144", "3", "500", "", FormulaParamType.Double);
            // W is an absolute offset in the series' price units. Its lower bound keeps it
            // positive, so every upper band sits above MC and every lower band below.
            AddParam("W", "24", "0.00001", "1000", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

            FormulaData MC = EMA(CLOSE, N);
            MC.Name = "MC";
            FL.Add(MC);

            MC.SetAttrs("WIDTH4, COLORBLACK");
            // Example: MC 1000 with the default W of 24 gives M1 1024 and M2 976.
            FormulaData M1 = MC + W;
            M1.Name = "M1";
            FL.Add(M1);
            M1.SetAttrs("COLORRED");
            FormulaData M2 = MC - W;
            M2.Name = "M2";
            FL.Add(M2);
            M2.SetAttrs("COLORRED");
            // The pairs M3/M4, M7/M8, M11/M12 and M15/M16 carry WIDTH2. M1/M2 and M7/M8 are red,
            // and every other band is green.
            FormulaData M3 = MC + 2 * W;
            M3.Name = "M3";
            FL.Add(M3);
            M3.SetAttrs("COLORGREEN,WIDTH2");
            FormulaData M4 = MC - 2 * W;
            M4.Name = "M4";
            FL.Add(M4);
            M4.SetAttrs("COLORGREEN,WIDTH2");
            FormulaData M5 = MC + 3 * W;
            M5.Name = "M5";
            FL.Add(M5);
            M5.SetAttrs("COLORGREEN");
            FormulaData M6 = MC - 3 * W;
            M6.Name = "M6";
            FL.Add(M6);
            M6.SetAttrs("COLORGREEN");
            FormulaData M7 = MC + 4 * W;
            M7.Name = "M7";
            FL.Add(M7);
            M7.SetAttrs("COLORRED,WIDTH2");
            FormulaData M8 = MC - 4 * W;
            M8.Name = "M8";
            FL.Add(M8);
            M8.SetAttrs("COLORRED,WIDTH2");
            FormulaData M9 = MC + 5 * W;
            M9.Name = "M9";
            FL.Add(M9);
            M9.SetAttrs("COLORGREEN");
            FormulaData M10 = MC - 5 * W;
            M10.Name = "M10";
            FL.Add(M10);
            M10.SetAttrs("COLORGREEN");
            FormulaData M11 = MC + 6 * W;
            M11.Name = "M11";
            FL.Add(M11);
            M11.SetAttrs("COLORGREEN,WIDTH2");
            FormulaData M12 = MC - 6 * W;
            M12.Name = "M12";
            FL.Add(M12);
            M12.SetAttrs("COLORGREEN,WIDTH2");
            FormulaData M13 = MC + 7 * W;
            M13.Name = "M13";
            FL.Add(M13);
            M13.SetAttrs("COLORGREEN");
            FormulaData M14 = MC - 7 * W;
            M14.Name = "M14";
            FL.Add(M14);
            M14.SetAttrs("COLORGREEN");
            // Outermost pair at 8W. With MC 1000 and W 24, M15 is 1192 and M16 is 808.
            FormulaData M15 = MC + 8 * W;
            M15.Name = "M15";
            FL.Add(M15);
            M15.SetAttrs("COLORGREEN,WIDTH2");
            FormulaData M16 = MC - 8 * W;
            M16.Name = "M16";
            FL.Add(M16);
            M16.SetAttrs("COLORGREEN,WIDTH2");


            return new FormulaPackage(FL.ToArray(), "");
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
