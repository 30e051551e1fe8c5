/*
 * Plots four dashed reference lines on the last day only: the prior day's high and low in red, and
 * its close and the open in yellow. Each daily value is evaluated through FML and masked with IF
 * on ISLASTDAY, so earlier bars carry NaN.
 */
namespace FML
{
	using System.Collections.Generic;
	using System.Linq;
	using Melsator.Finance;
	using Melsator.Finance .DataProvider;
	
	public class PriorHLC : FormulaBase
	{
	    public PriorHLC()
	    {

	    }
	    
	    public override FormulaPackage Run( IDataProvider DP )
	    {
	
			        var	 rf	 = new List<FormulaData>();
			    DataProvider	 = DP;
			                                                         
			    FormulaData	 HH	 = FML(DP, "REFINDI(H,1)#DAY");                                                           
			    HH.Name	 = "HH";
			    FormulaData	 LL	 = FML(DP, "REFINDI(L,1)#DAY");                                                           
			    LL.Name	 = "LL";
			    FormulaData	 CC	 = FML(DP, "REFINDI(C,1)#DAY");                                                           
			    CC.Name	 = "CC";
					// Unlike the other three, the open uses offset 0 instead of 1.
					FormulaData OO = FML( DP, "REFINDI(O,0)#DAY" );
			    OO.Name	 = "OO";
			    FormulaData	 HL1	 = IF( ISLASTDAY, HH, double.NaN );
			    rf.Add(HL1);
			    HL1.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH1,COLORRED");
			    FormulaData	 HL2	 = IF( ISLASTDAY, LL, double.NaN );
			    rf.Add(HL2);
			    HL2.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH1,COLORRED");
			    FormulaData	 HL3	 = IF( ISLASTDAY, CC, double.NaN );
			    rf.Add(HL3);
			    HL3.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH1,COLORYELLOW");
			    FormulaData	 HL4	 = IF( ISLASTDAY, OO, double.NaN );
			    rf.Add(HL4);
			    HL4.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH1,COLORYELLOW");
			    // Text display is turned off before the package is returned, and the four series
			    // go in the order high, low, close, open.
			    SETTEXTVISIBLE( false );
					return new FormulaPackage( rf.ToArray(), "" );
	    }



		
		public override string LongName {  get { return "";  }  }
		
		public override string Description {  get { return "";  }  }
	}	
}
