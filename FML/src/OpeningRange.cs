/*
 * Draws dashed lines at the high and low of the opening bars of the last day, meaning the bars
 * where TIME is at most the parameter N. Bars outside that window become NaN before HHV and LLV,
 * called with a period argument of 0, take their highest and lowest.
 */
namespace FML
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Melsator.Finance;
	using Melsator.Finance .DataProvider;
	
	public class OpeningRange : FormulaBase
	{
	    public double N;
	    public OpeningRange()
	    {
			 AddParam( "N", "3","1","1000000", "", FormulaParamType.Double );
	    }
	    
	    public override FormulaPackage Run( IDataProvider DP )
	    {
	
			        var	 rf	 = new List<FormulaData>();
			    DataProvider	 = DP;
			        FormulaData	 H1	 = IF( ISLASTDAY & TIME <= N, H , double.NaN);
			        H1.Name	 = "H1";
			        FormulaData	 L1	 = IF( ISLASTDAY & TIME <= N, L, double.NaN );
			        L1.Name	 = "L1";
			        FormulaData	 HH	 = HHV( H1 , 0);
			        HH.Name	 = "HH";
			        FormulaData	 LL	 = LLV( L1 , 0);
			        LL.Name	 = "LL";
			        // Only bars whose HH value matches HH's last value survive before EXTEND is
			        // applied. If HH runs 10, 12, 12, the first bar turns NaN and the other two
			        // keep 12.
			        FormulaData	 HH1	 = EXTEND( IF (HH.LASTVALUE==HH,HH,double.NaN) );
			        rf.Add(HH1);
			        HH1.SetAttrs("STYLEDASH,WIDTH2");
			        FormulaData	 LL1	 = EXTEND( IF (LL.LASTVALUE==LL,LL,double.NaN) );
			        rf.Add(LL1);
			        LL1.SetAttrs("STYLEDASH,WIDTH2");
			
				return new FormulaPackage( rf.ToArray(), "" );
	    }



		
		public override string LongName {  get { return "";  }  }
		
		public override string Description {  get { return "";  }  }
	}	
}
