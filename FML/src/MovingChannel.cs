/*
 * Draws an EMA of CLOSE over N bars as a thick red centre line MC, then seven pairs of envelopes
 * above and below it. Band k is MC times (1 ± k·PR/100), so the gaps grow in proportion to the
 * centre price rather than by a fixed amount. Lines are returned in the order added: MC first,
 * then M1 to M14, alternating upper and lower.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class MovingChannel : FormulaBase
    {
        public double N, PR;
        public MovingChannel()
        {
            AddParam("N", "89", "3", "1000", "", FormulaParamType.Double);
            // PR is a percentage. Its lower bound keeps it positive, so for a positive MC each
            // upper band sits above MC and each lower band below. Above about 14.3, M14's factor 1
            // - 7·PR/100 turns negative.
            AddParam("PR", "1.309", "0.000001", "99", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            
                this.DataProvider = DP;

                FormulaData MC = EMA(CLOSE, N);
                MC.Name = "MC";
                FL.Add(MC);

                MC.SetAttrs("WIDTH3,COLORRED");
            // Example with MC 100 and the default PR 1.309: M1 is 101.309 and M2 is 98.691.
            FormulaData M1 = MC * (1 + PR * 0.01);
            M1.Name = "M1";
			FL.Add(M1);
            M1.SetAttrs("COLORRED");
            FormulaData M2 = MC * (1 - PR * 0.01);
            M2.Name = "M2";
            FL.Add(M2);
            M2.SetAttrs("COLORRED");
            FormulaData M3 = MC * (1 + 2 * PR * 0.01);
            M3.Name = "M3";
            FL.Add(M3);
            // Both lines of each pair share the same attributes. Pairs M3/M4, M7/M8 and M11/M12
            // carry WIDTH2, so alternate pairs are drawn thicker.
            M3.SetAttrs("WIDTH2 , COLORGREEN");
            FormulaData M4 = MC * (1 - 2 * PR * 0.01);
            M4.Name = "M4";
            FL.Add(M4);
            M4.SetAttrs("WIDTH2 ,COLORGREEN");
            FormulaData M5 = MC * (1 + 3 * PR * 0.01);
            M5.Name = "M5";
            FL.Add(M5);
            M5.SetAttrs("COLORBLUE");
            FormulaData M6 = MC * (1 - 3 * PR * 0.01);
            M6.Name = "M6";
            FL.Add(M6);
            M6.SetAttrs("COLORBLUE");
            FormulaData M7 = MC * (1 + 4 * PR * 0.01);
            M7.Name = "M7";
            FL.Add(M7);
            M7.SetAttrs("WIDTH2 ,  COLORYELLOW");
            FormulaData M8 = MC * (1 - 4 * PR * 0.01);
            M8.Name = "M8";
            FL.Add(M8);
            M8.SetAttrs("WIDTH2 ,  COLORYELLOW");
            FormulaData M9 = MC * (1 + 5 * PR * 0.01);
            M9.Name = "M9";
            FL.Add(M9);
            M9.SetAttrs("COLORBLUE");
            FormulaData M10 = MC * (1 - 5 * PR * 0.01);
            M10.Name = "M10";
            FL.Add(M10);
            M10.SetAttrs("COLORBLUE");
            FormulaData M11 = MC * (1 + 6 * PR * 0.01);
            M11.Name = "M11";
            FL.Add(M11);
            M11.SetAttrs("WIDTH2 , COLORRED");
            FormulaData M12 = MC * (1 - 6 * PR * 0.01);
            M12.Name = "M12";
            FL.Add(M12);
            M12.SetAttrs("WIDTH2 , COLORRED");
            FormulaData M13 = MC * (1 + 7 * PR * 0.01);
            M13.Name = "M13";
            FL.Add(M13);
            M13.SetAttrs("COLORGREEN");
            // Outermost pair. With MC 100 at the defaults, M13 is 109.163 and M14 is 90.837.
            FormulaData M14 = MC * (1 - 7 * PR * 0.01);
            M14.Name = "M14";
            FL.Add(M14);
            M14.SetAttrs("COLORGREEN");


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
