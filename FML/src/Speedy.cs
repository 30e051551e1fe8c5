/*
 * Plots two series from the base SPEED function applied to C, with periods 9 and 5 and a second
 * argument of 1. Four black guide lines follow at 95, 5, 85 and 15. There are no parameters, so
 * both periods are fixed in code.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class speedy : FormulaBase
    {
        public speedy()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

			// The class is not partial and declares no C, so base.C and C name the same inherited
			// series.
			FormulaData kd9 = this.SPEED(9, 1, base.C);
            FL.Add(kd9);
            // Both lines get the same attribute string, which names a blue colour for up and a red
            // colour for down.
            kd9.SetAttrs("UPCOLORBLUE,DOWNCOLORRED,HIGHQUALITY");

            FormulaData kd5 = this.SPEED(5, 1, C);
            FL.Add(kd5);
            kd5.SetAttrs("UPCOLORBLUE,DOWNCOLORRED,HIGHQUALITY");



            FormulaData PM = (FormulaData)95;
			FL.Add(PM);
            PM.SetAttrs("HIGHSPEED, COLORBLACK,WIDTH1");
            FormulaData PM1 = (FormulaData)5;
            FL.Add(PM1);
            PM1.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM2 = (FormulaData)85;
            FL.Add(PM2);
            PM2.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");
            FormulaData PM3 = (FormulaData)15;
            FL.Add(PM3);
            PM3.SetAttrs("HIGHSPEED,COLORBLACK,WIDTH1");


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
