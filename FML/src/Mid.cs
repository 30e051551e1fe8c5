/*
 * Plots a single line at the midpoint of each bar's HIGH and LOW, with no parameters. A bar with
 * HIGH 12 and LOW 8 gives 10.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class Mid : FormulaBase
    {
        public Mid()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

            FormulaData MID = (HIGH+LOW)/ 2.0;

            FL.Add(MID);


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
