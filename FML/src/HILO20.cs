/*
 * Plots two lines, in this order: the exponential moving average of HIGH and then that of LOW,
 * both over N bars. N defaults to 20 and is bounded to 3 through 400.
 */
using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class HILO20 : FormulaBase
    {
        public double N;
        public HILO20()
        {
            AddParam("N", "20", "3", "400", "", FormulaParamType.Double);
        
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> FL = new List<FormulaData>();
            this.DataProvider = DP;

            FormulaData HILO1 = EMA(HIGH, N);
            FL.Add(HILO1);

            FormulaData HILO3 = EMA(LOW, N);
            FL.Add(HILO3);
            // SAMECOLOR is set only on the LOW line; the HIGH line keeps its default attributes.
            HILO3.SetAttrs("SAMECOLOR");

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
