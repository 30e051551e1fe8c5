/*
 * Computes a commodity-channel-style oscillator from the typical price. It plots the oscillator
 * with fixed guide levels, shaded regions beyond them and an EMA signal line. Output order is CCI
 * first, then constant lines at 200, -200, 100, -100 and 0, then four FILLRGN regions, and K1
 * last.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class myCCI : FormulaBase
    {
        public double N, AV;
        public myCCI()
        {
            AddParam("N", "14", "3", "200", "", FormulaParamType.Double);
            AddParam("AV", "19", "3", "300", "", FormulaParamType.Double); 
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // Typical price minus its N-bar MA, divided by 0.015 times its N-bar average
            // deviation. Example: TYP 10, MA 9 and AVEDEV 0.5 give 1 / 0.0075 ≈ 133.3. When every
            // TYP in the window is equal, the denominator is zero.
            FormulaData CCII = (TYP - MA(TYP, N)) / (0.015 * AVEDEV(TYP, N));
            CCII.Name ="CCI";
            FL.Add(CCII);

            // Casting a number to FormulaData gives a constant level line. The 0 line is drawn in
            // red and the others in black.
            FormulaData PM = (FormulaData)200;
			FL.Add(PM);
            PM.SetAttrs("HIGHSPEED, COLORBLACK,WIDTH1");
            FormulaData PM1 = (FormulaData)(-200);
            FL.Add(PM1);
            PM1.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM2 = (FormulaData)100;
            FL.Add(PM2);
            PM2.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM3 = (FormulaData)(-100);
            FL.Add(PM3);
            PM3.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM4 = (FormulaData)(0);
            FL.Add(PM4);
            PM4.SetAttrs("HIGHSPEED,COLORRED,WIDTH1");
			// Each FILLRGN takes a condition, the CCI series and a level. The ±100 regions use a
			// translucent brush; the 200 region is red and the -200 region yellow.
			FormulaData PM5 = this.FILLRGN(CCII > 100, CCII, 100);
            FL.Add(PM5);
            PM5.SetAttrs("BRUSH#20800000");
			FormulaData PM6 = this.FILLRGN(CCII < -100, CCII, -100);
            FL.Add(PM6);
            PM6.SetAttrs("BRUSH#20800000");
			FormulaData PM7 = this.FILLRGN(CCII > 200, CCII, 200);
            FL.Add(PM7);
            PM7.SetAttrs("COLORRED");
			FormulaData PM8 = this.FILLRGN(CCII < -200, CCII, -200);
            FL.Add(PM8);
            PM8.SetAttrs("COLORYELLOW");

            // Signal line: the EMA of CCI over AV bars, drawn in red.
            FormulaData K1 = EMA(CCII, AV);
            K1.Name = "K1";
            FL.Add(K1);
            K1.SetAttrs("COLORRED");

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
