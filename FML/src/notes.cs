/*
 * Draws two flat gray reference lines at 960 and 768 and nothing else. No provider data is read,
 * though DP is still stored in DataProvider as in the other formulas.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public class notes : FormulaBase
    {

        public notes()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            var Output = new List<FormulaData>();
            DataProvider = DP;
            // Data9600 holds 960 and Data7688 holds 768.
            FormulaData Data9600 = 960;
            Output.Add(Data9600);
            Data9600.SetAttrs("COLORGRAY");
            FormulaData Data7688 = 768;
            Output.Add(Data7688);
            Data7688.SetAttrs("COLORGRAY");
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
