/*
 * Averages two DCYCLE series that share the start date DDAY and differ by C1 and C2, then outputs
 * that average with its peaks and troughs. Output holds three series in order: the average BC, the
 * peaks as red sticks, and the troughs as blue sticks.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{//use this file for sum-differene cycles
    public partial class TCYCLE1 : FormulaBase
    {
        public string DDAY;
        public double C1, C2;
        public TCYCLE1()
            : base()
        {
            DDAY = "";
            AddParam("DDAY", "09/30/1985", "0", "0", "", FormulaParamType.DROP_BOX);
            // C1 and C2 must be whole positive numbers of at least 3. Their upper bounds differ:
            // 1000000 for C1 and 100000 for C2.
            AddParam("C1", "23", "3", "1000000", "", FormulaParamType.WHOLE_POSITIVE_NUMBER);
            AddParam("C2", "48", "3", "100000", "", FormulaParamType.WHOLE_POSITIVE_NUMBER);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            FormulaData A = DCYCLE(DDAY, C1);
            A.Name = "A";
            FormulaData B = DCYCLE(DDAY, C2);
            B.Name = "B";
            // Averages by 2, so 4 and −2 give 1.
            FormulaData BC = (A + B) / (FormulaData)2;
            BC.Name = "BC";
            Output.Add(BC);
            FormulaData AA = FINDPEAK(BC);
            AA.Name = "AA";
            Output.Add(AA);
            AA.SetAttrs("COLORSTICK, COLORRED");
            FormulaData AAA = FINDTROUGH(BC);
            AAA.Name = "AAA";
            Output.Add(AAA);
            AAA.SetAttrs("COLORSTICK, COLORBLUE");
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
