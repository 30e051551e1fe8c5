/*
 * Defines two chart indicator formulas that turn angle series into sine waves scaled by the
 * parameter PT. pdegree builds angles from the close price and five ASTCYCLE series. It maps each
 * through (sin(angle)+1)*PT and returns one price line chosen by ptype, five planet lines and five
 * gray guide levels. VTRN uses only the VEN series and returns stick markers where that wave
 * crosses fixed levels, plus peak and trough markers. Each Run assigns DataProvider before
 * building any series, and the order of result.Add sets the order of the returned lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    /// <summary>
    /// 指标公式[pdegree]
    /// </summary>
    /// 
    /// <param name="PT">第一个参数</param>
    /// <param name="ptype">第二个参数</param>
    /// 
    public partial class pdegree : FormulaBase
    {
        /// <summary>
        /// PT is the wave amplitude, so every mapped line spans 0 to 2*PT; with the default 90 that
        /// is 0 to 180.
        /// </summary>
        public double PT, PTYPE;
        /// <summary>
        /// 指标公式类pdegree构造函数
        /// </summary>
        public pdegree()
        {
            // PT defaults to 90 and is bounded to 0 through 360.
            AddParam("PT", "90", "0", "360", "", FormulaParamType.Double);
            // ptype defaults to 1 and is bounded to 1 through 2; Run compares the PTYPE field with
            // 1 to pick the price line.
            AddParam("ptype", "1", "1", "2", "", FormulaParamType.Double);
        }

        /// <summary>
        /// 指标公式[pdegree]的函数执行体
        /// </summary>
        /// 
        /// <param name="DP">数据提供对象</param>
        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> result = new List<FormulaData>();

            // Assigned first so that CLOSE, NORMAL_PRICE and the FML calls below are built from
            // this provider's data.
            DataProvider = DP;

            //正文开始//

            FormulaData NP = NORMAL_PRICE(CLOSE);
            NP.Name = "NP";

            FormulaData GD = GET_DEGREE(NP);
            GD.Name = "GD";

            FormulaData PM = FML(DP,"ASTCYCLE(MER,EFR,EC,0)");
            PM.Name = "PM";

            FormulaData PV = FML(DP,"ASTCYCLE(VEN,EFR,EC,0)");
            PV.Name = "PV";

            FormulaData PMA = FML(DP,"ASTCYCLE(MAR,EFR,EC,0)");
            PMA.Name = "PMA";

            FormulaData PJ = FML(DP, "ASTCYCLE(JUP,EFR,EC,0)");
            PJ.Name = "PJ";

            FormulaData PS = FML(DP, "ASTCYCLE(SUN,EFR,EC,0)");
            PS.Name = "PS";

            // Wraps the close into 0 to 360 for non-negative prices: a close of 725 gives
            // INTPART(2.01)=2, so PN = 725 - 720 = 5.
            FormulaData PN = CLOSE - INTPART(CLOSE / 360) * 360;
            PN.Name = "PN";
            // Converts degrees to radians with 3.14 for pi and shifts the sine up by one. With
            // PT=90, an angle of 90 gives about 180, 0 gives 90 and 270 gives about 0.
            FormulaData PN1 = (SIN(3.14*PN/180) + 1) * PT;
            PN1.Name = "PN1";
            // Mirror image of the same mapping, 2*PT minus the wave. With PT=90 and GD=90 it gives
            // 180 - 180 = 0.
            FormulaData PN2 = (2*PT) - ((SIN(3.14*GD/180) + 1) * PT);
            PN2.Name = "PN2";

            // Only the selected line is returned: PTYPE 1 yields the mirrored GD wave, any other
            // value yields the wrapped-close wave.
            FormulaData P = IF(PTYPE == 1, PN2, PN1);
            result.Add(P);
            P.SetAttrs("WIDTH2");   

            // Each planet line, labeled by the Chinese comments, uses the same (sin+1)*PT mapping,
            // so all lines share one vertical scale.
            FormulaData SUN = (SIN(3.14 * PS / 180) + 1) * PT; /*太阳位置*/
            SUN.Name = "SUN";
            result.Add(SUN);   //[线:线宽1,COLORPINK;]
            SUN.SetAttrs("COLORPINK");

            FormulaData MER = (SIN(3.14 * PM / 180) + 1) * PT; /*水星*/
            MER.Name = "MER";
            result.Add(MER);   //[线:线宽1,COLORRED;]
            MER.SetAttrs("COLORRED");

            FormulaData VEN = (SIN(3.14 * PV / 180) + 1) * PT; /*金星*/
            VEN.Name = "VEN";
            result.Add(VEN);   //[线:线宽1,COLORGREEN;]
            VEN.SetAttrs("COLORGREEN");

            FormulaData MARS = (SIN(3.14 * PMA / 180) + 1) * PT; /*火星*/
            MARS.Name = "MARS";
            result.Add(MARS);   //[线:线宽1,COLORBLACK;]
            MARS.SetAttrs("COLORBLACK");

            FormulaData JUP = (SIN(3.14 * PJ / 180) + 1) * PT; /*木星*/
            JUP.Name = "JUP";
            result.Add(JUP);   //[线:线宽2,YELLOW;]
            JUP.SetAttrs("YELLOW,WIDTH2");

            // The guide levels are multiples of PT/2. With PT=90 they sit at 0, 45, 90, 135 and
            // 180, the bottom, midline and top of every wave.
            FormulaData PT1 = PT / 2;
            PT1.Name = "PT1";

            // A constant zero series for the bottom guide line.
            FormulaData A1 = (FormulaData)0;
            result.Add(A1);   //[线:线宽2,COLORGRAY;]
            A1.SetAttrs("COLORGRAY,WIDTH2");

            FormulaData A2 = PT1;
            result.Add(A2);   //[线:线宽1,COLORGRAY;]
            A2.SetAttrs("COLORGRAY");

            FormulaData A3 = PT1 * 2;
            result.Add(A3);   //[线:线宽1,COLORGRAY;]
            A3.SetAttrs("COLORGRAY");

            FormulaData A4 = PT1 * 3;
            result.Add(A4);   //[线:线宽2,COLORGRAY;]
            A4.SetAttrs("COLORGRAY,WIDTH2");

            FormulaData A5 = PT1 * 4;
            result.Add(A5);   //[线:线宽1,COLORGRAY;]
            A5.SetAttrs("COLORGRAY");

            //正文结束//
            return new FormulaPackage(result.ToArray(), "");
        }

        public override string LongName { get { return "" ; } }

        public override string Description { get { return "" ; } }
    }
    /// <summary>
    /// 指标公式[VTRN]
    /// </summary>
    /// 
    /// <param name="PT">第一个参数</param>
    /// 
    public partial class VTRN : FormulaBase
    {
        public double PT;
        /// <summary>
        /// 指标公式类VTRN构造函数
        /// </summary>
        public VTRN()
        {
            AddParam("PT", "90", "0", "360", "", FormulaParamType.Double);
        }

        /// <summary>
        /// 指标公式[VTRN]的函数执行体
        /// </summary>
        /// 
        /// <param name="DP">数据提供对象</param>
        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> result = new List<FormulaData>();

            DataProvider = DP;

            //正文开始//

            FormulaData PV = FML(DP, "ASTCYCLE(VEN,EFR,EC,0)"); /*金星度数*/
            PV.Name = "PV";

            // Same mapping as in pdegree. VEN is never added to the result, so only the markers
            // built from it are returned.
            FormulaData VEN = (SIN(3.14 * PV / 180) + 1) * PT;
            VEN.Name = "VEN";
            VEN.SetAttrs("COLORGREEN");

            // The thresholds 45, 90 and 135 are fixed numbers and do not scale with PT. Each level
            // gets a pair of CROSS calls with the arguments in both orders, giving one signal per
            // direction of crossing.
            FormulaData C1 = CROSS(VEN, 45);
            result.Add(C1);
            C1.SetAttrs("COLORSTICK");

            FormulaData C2 = CROSS(45, VEN);
            result.Add(C2);
            C2.SetAttrs("COLORSTICK");

            FormulaData C3 = CROSS(VEN, 90);
            result.Add(C3);
            C3.SetAttrs("COLORSTICK");

            FormulaData C4 = CROSS(90, VEN);
            result.Add(C4);
            C4.SetAttrs("COLORSTICK");

            FormulaData C5 = CROSS(VEN, 135);
            result.Add(C5);
            C5.SetAttrs("COLORSTICK");

            FormulaData C6 = CROSS(135, VEN);
            result.Add(C6);
            C6.SetAttrs("COLORSTICK");

            // Peak and trough markers are both taken from the VEN wave with the same argument 1.
            FormulaData TOP1 = FINDPEAK(VEN,1);
            TOP1.Name = "TOP1";
            result.Add(TOP1);   //[TOP:COLORRED;]
            TOP1.SetAttrs("COLORRED");

            FormulaData BOT1 = FINDTROUGH(VEN,1);
            BOT1.Name = "BOT1";
            result.Add(BOT1);   //[BOT:COLORRED;]
            BOT1.SetAttrs("COLORRED");

            //正文结束//
            return new FormulaPackage(result.ToArray(), "");
        }

        public override string LongName { get { return "" ; } }

        public override string Description { get { return "" ; } }
    }
}
