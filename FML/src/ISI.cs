/*
 * Charts how far each bar's open, high, low and close sit from an exponential moving average of
 * the close, in percent, against a ladder of horizontal bands. Run computes the four deviations
 * and combines them through GETSTOCK into one output. It then adds twelve levels at plus and minus
 * PP times 1 through 6 and a zero line, each styled by an attribute string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
namespace FML
{
    public partial class ISI : FormulaBase
    {
        public double N, PP;
        public ISI()
        {
            AddParam("N", "100", "3", "300", "", FormulaParamType.Double);
            // PP sets the band spacing. With its default of 1.309, the outermost bands sit at plus
            // and minus 7.854.
            AddParam("PP", "1.309", "0.000000001", "99.99", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> OutPut = new List<FormulaData>();
            DataProvider = DP;
            FormulaData MM = EMA(CLOSE, N);
            MM.Name = "MM";
            // Percent deviation from MM: a close of 105 over an MM of 100 gives 5, the same units
            // as the PP bands drawn beside it.
            FormulaData MC = 100 * (CLOSE - MM) / MM;
            MC.Name = "MC";
            FormulaData MH = 100 * (HIGH - MM) / MM;
            MH.Name = "MH";
            FormulaData ML = 100 * (LOW - MM) / MM;
            ML.Name = "ML";
            FormulaData MO = 100 * (OPEN - MM) / MM;
            MO.Name = "MO";
            // DD is added without a name, as the first output, ahead of every band line.
            FormulaData DD = GETSTOCK(MO, MC, MH, ML);
            OutPut.Add(DD);
            // The bands come in mirrored pairs, and each pair shares a width and a colour, so the
            // ladder is symmetric about zero.
            FormulaData M1 = (PP * (1));
            M1.Name = "M1";
            OutPut.Add(M1);
            M1.SetAttrs("COLORRED");
            FormulaData M2 = -PP * (1);
            M2.Name = "M2";
            OutPut.Add(M2);
            M2.SetAttrs("COLORRED");
            FormulaData M3 = PP * (2);
            M3.Name = "M3";
            OutPut.Add(M3);
            M3.SetAttrs("WIDTH2,COLORGREEN");
            FormulaData M4 = -PP * (2);
            M4.Name = "M4";
            OutPut.Add(M4);
            M4.SetAttrs("WIDTH2,COLORGREEN");
            FormulaData M5 = PP * (3);
            M5.Name = "M5";
            OutPut.Add(M5);
            M5.SetAttrs("COLORBLUE");
            FormulaData M6 = -PP * (3);
            M6.Name = "M6";
            OutPut.Add(M6);
            M6.SetAttrs("COLORBLUE");
            FormulaData M7 = PP * (4);
            M7.Name = "M7";
            OutPut.Add(M7);
            M7.SetAttrs("WIDTH2 ,  COLORYELLOW");
            FormulaData M8 = -PP * (4);
            M8.Name = "M8";
            OutPut.Add(M8);
            M8.SetAttrs("WIDTH2 ,  COLORYELLOW");
            FormulaData M9 = PP * (5);
            M9.Name = "M9";
            OutPut.Add(M9);
            M9.SetAttrs("COLORBLUE");
            FormulaData M10 = -PP * (5);
            M10.Name = "M10";
            OutPut.Add(M10);
            M10.SetAttrs("COLORBLUE");
            FormulaData M11 = PP * (6);
            M11.Name = "M11";
            OutPut.Add(M11);
            M11.SetAttrs("WIDTH2 , COLORRED");
            FormulaData M12 = -PP * (6);
            M12.Name = "M12";
            OutPut.Add(M12);
            M12.SetAttrs("WIDTH2 , COLORRED");
            // M13 is the zero centre line and, like DD, it gets no name.
            FormulaData M13 = 0;
            OutPut.Add(M13);
            M13.SetAttrs("WIDTH2,WIDTH2 , COLORRED");
            return new FormulaPackage(OutPut.ToArray(), "")
            {
            };
        }
        public override string LongName
        {
            get
            {
                return "";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
