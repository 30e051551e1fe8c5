/*
 * Draws intraday pivot levels from daily data, limited to bars where ISLASTDAY holds; other bars
 * get NaN. The previous day's high, low and close, and the current day's open, feed a weighted
 * pivot PP and the day's range WRANGE. Support, resistance and 0.618/1.382 range offsets are
 * derived from these, and four filled zones span matching pairs. HH, LL, CC, OO and WRANGE are
 * only intermediates; the package holds PP, eight level lines and four fills.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
    public partial class HPFZ : FormulaBase
    {
        /// <summary>
        /// Bound to the "coro" parameter; 1 weights the previous close into PP, any other value the
        /// current day's open.
        /// </summary>
        public double CORO;
        public HPFZ()
        {
            AddParam("coro", "1", "1", "2", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> fds = new List<FormulaData>();
            DataProvider = DP;
            // Offset 1 on the daily series reads the prior day; only the open below uses offset 0.
            FormulaData hh = IF(ISLASTDAY, FML(DP, "REFINDI(H,1)#DAY"), double.NaN);
            hh.Name = "HH";
            hh.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
            FormulaData ll = IF(ISLASTDAY, FML(DP, "REFINDI(L,1)#DAY"), double.NaN);
            ll.Name = "LL";
            ll.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
            FormulaData cc = IF(ISLASTDAY, FML(DP, "REFINDI(C,1)#DAY"), double.NaN);
            cc.Name = "CC";
            cc.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
            FormulaData oo = IF(ISLASTDAY, FML(DP, "REFINDI(O,0)#DAY"), double.NaN);
            oo.Name = "OO";
            oo.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
            FormulaData wrange = hh - ll;
            wrange.Name = "WRANGE";
            // Example: HH 110, LL 100, CC 105 with CORO 1 gives (110+100+210)*0.25 = 105, and
            // WRANGE 10.
            FormulaData pp = IF(CORO == 1, (hh + ll + cc * 2) * 0.25, (hh + ll + oo * 2) * 0.25);
            pp.Name = "PP";
            fds.Add(pp);
            pp.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2,COLORBLACK");
            // With PP 105 and WRANGE 10: R1 110, S1 100, R2 115, S2 95.
            FormulaData r1 = pp + wrange * 0.5;
            r1.Name = "R1";
            fds.Add(r1);
            r1.SetAttrs("WIDTH1,COLORBLACK");
            FormulaData s1 = pp - wrange * 0.5;
            s1.Name = "S1";
            fds.Add(s1);
            s1.SetAttrs("WIDTH1,COLORBLACK");
            FormulaData r2 = pp + wrange;
            r2.Name = "R2";
            fds.Add(r2);
            r2.SetAttrs("WIDTH1,COLORBLACK");
            FormulaData s2 = pp - wrange;
            s2.Name = "S2";
            fds.Add(s2);
            s2.SetAttrs("WIDTH1,COLORBLACK");
            // Same example: PL1 98.82, PL2 91.18, PH1 111.18, PH2 118.82.
            FormulaData pl1 = pp - wrange * 0.618;
            pl1.Name = "PL1";
            fds.Add(pl1);
            pl1.SetAttrs("WIDTH1,COLORBLUE");
            FormulaData pl2 = pp - wrange * 1.382;
            pl2.Name = "PL2";
            fds.Add(pl2);
            pl2.SetAttrs("WIDTH1,COLORBLUE");
            FormulaData ph1 = pp + wrange * 0.618;
            ph1.Name = "PH1";
            fds.Add(ph1);
            ph1.SetAttrs("WIDTH1,COLORBLUE");
            FormulaData ph2 = pp + wrange * 1.382;
            ph2.Name = "PH2";
            fds.Add(ph2);
            ph2.SetAttrs("WIDTH1,COLORBLUE");
            // Each zone pairs a support or resistance line with its nearest Fibonacci offset, e.g.
            // S1 100 to PL1 98.82.
            FormulaData z1 = FILLRGN(1, s1, pl1);
            fds.Add(z1);
            z1.SetAttrs("BRUSH#75FFFF9C");
            FormulaData z2 = FILLRGN(1, s2, pl2);
            fds.Add(z2);
            z2.SetAttrs("BRUSH#75FFFF9C");
            FormulaData z3 = FILLRGN(1, r1, ph1);
            fds.Add(z3);
            z3.SetAttrs("BRUSH#75FFFF9C");
            FormulaData z4 = FILLRGN(1, r2, ph2);
            fds.Add(z4);
            z4.SetAttrs("BRUSH#75FFFF9C");
            return new FormulaPackage(fds.ToArray(), "");
        }
        public override string LongName
        {
            get { return "High Probability Fibonacci Zone"; }
        }
        public override string Description
        {
            get { return "High Probability Fibonacci Zone"; }
        }
    }
}
