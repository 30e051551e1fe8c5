/*
 * Builds six projected-range target lines from the prior day's high, low and close. Each line
 * shows only on the bars of the last day. The daily values come from formula strings evaluated
 * through FML against the same provider. They are combined with series arithmetic into paired high
 * and low targets. Each target is then masked with IF on ISLASTDAY. Only the six masked series go
 * into the returned package, highs first, then lows.
 */
namespace FML
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Melsator.Finance;
	using Melsator.Finance .DataProvider;
	
	public class DPR : FormulaBase
	{
	    public DPR()
	    {

	    }
	    
	    public override FormulaPackage Run( IDataProvider DP )
	    {
	
			        var	 rf	 = new List<FormulaData>();
			    DataProvider	 = DP;
			        // The offset 1 with the #DAY suffix reads the daily high one day back, and LL
			        // and CC use the same pattern.
			        FormulaData	 HH	 = FML(DP, "REFINDI(H,1)#DAY");
			        HH.Name	 = "HH";
			        HH.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
			        FormulaData	 LL	 = FML(DP, "REFINDI(L,1)#DAY");
			        LL.Name	 = "LL";
			        LL.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
			        FormulaData	 CC	 = FML(DP, "REFINDI(C,1)#DAY");
			        CC.Name	 = "CC";
			        CC.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
			        FormulaData	 OO	 = FML(DP, "REFINDI(O,0)#DAY");
			        OO.Name	 = "OO";
			        OO.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
			        // Each TPH and its matching TPL share one numerator, so a high target minus
			        // its low target is always HH minus LL. For HH 110, LL 100 and CC 104: TPH1 =
			        // 207 - 100 = 107 and TPL1 = 207 - 110 = 97, TPH2 = 112 and TPL2 = 102, TPH3 =
			        // 109 and TPL3 = 99.
			        FormulaData	 TPH1	 = ( HH + CC + LL * 2 ) / 2 - LL;
			        TPH1.Name	 = "TPH1";
			        FormulaData	 TPH2	 = ( HH * 2 + LL + CC ) / 2 - LL;
			        TPH2.Name	 = "TPH2";
			        FormulaData	 TPH3	 = ( HH + LL + CC * 2 ) / 2 - LL;
			        TPH3.Name	 = "TPH3";
			        FormulaData	 TPL1	 = ( HH + CC + LL * 2 ) / 2 - HH;
			        TPL1.Name	 = "TPL1";
			        FormulaData	 TPL2	 = ( HH * 2 + LL + CC ) / 2 - HH;
			        TPL2.Name	 = "TPL2";
			        FormulaData	 TPL3	 = ( HH + LL + CC * 2 ) / 2 - HH;
			        TPL3.Name	 = "TPL3";
			        // The ISLASTDAY mask leaves NaN on every bar before the last day, so each
			        // target draws only across that day; highs are red and lows are blue.
			        FormulaData	 PH1	 = IF( ISLASTDAY, TPH1, double.NaN );
			        PH1.Name	 = "PH1";
			        rf.Add(PH1);
			        PH1.SetAttrs("COLORRED");
			        FormulaData	 PH2	 = IF( ISLASTDAY, TPH2, double.NaN );
			        PH2.Name	 = "PH2";
			        rf.Add(PH2);
			        PH2.SetAttrs("COLORRED");
			        FormulaData	 PH3	 = IF( ISLASTDAY, TPH3, double.NaN );
			        PH3.Name	 = "PH3";
			        rf.Add(PH3);
			        PH3.SetAttrs("COLORRED");
			        FormulaData	 PL1	 = IF( ISLASTDAY, TPL1, double.NaN );
			        PL1.Name	 = "PL1";
			        rf.Add(PL1);
			        PL1.SetAttrs("COLORBLUE");
			        FormulaData	 PL2	 = IF( ISLASTDAY, TPL2, double.NaN );
			        PL2.Name	 = "PL2";
			        rf.Add(PL2);
			        PL2.SetAttrs("COLORBLUE");
			        FormulaData	 PL3	 = IF( ISLASTDAY, TPL3, double.NaN );
			        PL3.Name	 = "PL3";
			        rf.Add(PL3);
			        PL3.SetAttrs("COLORBLUE");
			
				return new FormulaPackage( rf.ToArray(), "" );
	    }



		
		public override string LongName {  get { return "Projected Range";  }  }
		
		public override string Description {  get { return "Tom DeMark's Projected Range";  }  }
	}	
}
