/*
 * Computes an RSI from close-to-close changes and then rescales it against its own N-bar range.
 * The result is plotted with guide lines at 95, 5, 80, 20 and 50 and shaded regions past four of
 * them. Only the rescaled series is returned as data; LC and RSI stay intermediate, and one N
 * drives both the smoothing and the range window.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class MyStocRsi : FormulaBase
    {
        public double N;
        public MyStocRsi()
        {
            AddParam("N", "19", "3", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

            FormulaData LC = REF(CLOSE, 1);
            LC.Name = "LC";

            // Smoothed up-moves over smoothed absolute moves, times 100. Because an up-move never
            // exceeds its absolute move, RSI stays within 0 to 100. LC is the close one bar back.
            FormulaData RSI = SMA(MAX(CLOSE - LC, 0), N, 1) / SMA(ABS(CLOSE - LC), N, 1) * 100;
            RSI.Name ="RSI";

            // Places RSI within its N-bar low-high range. For example, RSI 60 with LLV 40 and HHV
            // 80 gives 50. If RSI is flat over the window, HHV equals LLV and the denominator is
            // zero.
            FormulaData k = 100 * (RSI - LLV(RSI, N)) / (HHV(RSI, N) - LLV(RSI, N));
            k.Name = "RSID";
            FL.Add(k);

            FormulaData PM = (FormulaData)95;
			FL.Add(PM);
            PM.SetAttrs("HIGHSPEED, COLORBLACK,WIDTH1");
            FormulaData PM1 = (FormulaData)5;
            FL.Add(PM1);
            PM1.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM2 = (FormulaData)80;
            FL.Add(PM2);
            PM2.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM3 = (FormulaData)20;
            FL.Add(PM3);
            PM3.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM4 = (FormulaData)50;
            FL.Add(PM4);
            PM4.SetAttrs("HIGHSPEED,COLORRED,WIDTH1");
			// The 95 and 5 regions use a translucent brush; the 80 region is filled red and the 20
			// region yellow.
			FormulaData PM5 = this.FILLRGN(k > 95, k, 95);
            FL.Add(PM5);
            PM5.SetAttrs("BRUSH#20800000");
			FormulaData PM6 = this.FILLRGN(k < 5, k, 5);
            FL.Add(PM6);
            PM6.SetAttrs("BRUSH#20800000");
			FormulaData PM7 = this.FILLRGN(k > 80, k, 80);
            FL.Add(PM7);
            PM7.SetAttrs("COLORRED");
			FormulaData PM8 = this.FILLRGN(k < 20, k, 20);
            FL.Add(PM8);
            PM8.SetAttrs("COLORYELLOW");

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
