/*
 * Builds pivot, resistance and support levels from a date window before the last bar and draws
 * them on the last day as a pivot line plus shaded bands. COND marks the window, and HHV, LLV and
 * LASTVALUE reduce it to single HH, LL and CC values. PP, R1 to R4 and S1 to S4 then follow by
 * arithmetic, with PSTYLE choosing between two formulas. The R and S series are masked to the last
 * day but are not returned on their own; they reach the package only as edges of the eight FILLRGN
 * bands.
 */
namespace FML
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Melsator.Finance;
	using Melsator.Finance .DataProvider;
	
	public class TDP : FormulaBase
	{
	    public double N, PSTYLE;
	    public TDP()
	    {
			 AddParam( "N", "3", "0","1000", "", FormulaParamType.Double );
			 AddParam( "pstyle", "1", "1","2", "", FormulaParamType.Double );
	    }
	    
	    public override FormulaPackage Run( IDataProvider DP )
	    {
	
			        var	 rf	 = new List<FormulaData>();
			    DataProvider	 = DP;
			        // The window runs from N below the last date value to just under it, so bars
			        // that share the last date value are left out. With LASTDOUBLEDATE 100 and N
			        // 3, bars from 97 to 99.99999 qualify.
			        FormulaData	 COND	 = BETWEEN( DOUBLEDATE, LASTDOUBLEDATE - N, LASTDOUBLEDATE-0.00001 );
			        COND.Name	 = "COND";
			        FormulaData	 HH	 = HHV( IF( COND, H, double.NaN ) ).LASTVALUE;
			        HH.Name	 = "HH";
			        FormulaData	 LL	 = LLV( IF( COND, L, double.NaN ) ).LASTVALUE;
			        LL.Name	 = "LL";
			        FormulaData	 CC	 = IF( COND, C, double.NaN ).LASTVALUE;
			        CC.Name	 = "CC";
			        FormulaData	 WRANGE	 = HH - LL;
			        WRANGE.Name	 = "WRANGE";
			        // The close is weighted twice: with HH 110, LL 100 and CC 104, PP = 418 * 0.25
			        // = 104.5 and WRANGE = 10.
			        FormulaData	 PP	 = ( HH + LL + CC*2)  * 0.25;
			        PP.Name	 = "PP";
			        // With PSTYLE 1 those numbers give R1 109, R2 114.5, R3 119, R4 129 and S1 99,
			        // S2 94.5, S3 89, S4 79. Any other PSTYLE places levels around CC at 1.1 times
			        // WRANGE divided by 12, 6, 4 and 2, so R1 is about 104.92 and R4 is 109.5.
			        FormulaData	 R1	 = IF( PSTYLE == 1, 2 * PP - LL, CC + WRANGE*(1.1)/12 );
			        R1.Name	 = "R1";
			        FormulaData	 R2	 = IF( PSTYLE == 1, PP + WRANGE,CC + WRANGE*(1.1)/6 );
			        R2.Name	 = "R2";
			        FormulaData	 R3	 = IF( PSTYLE == 1, R1+WRANGE, CC + WRANGE*(1.1)/4 );
			        R3.Name	 = "R3";
			        FormulaData	 R4	 = IF( PSTYLE == 1, R3+WRANGE, CC + WRANGE*(1.1)/2 );
			        R4.Name	 = "R4";
			        FormulaData	 S1	 = IF( PSTYLE == 1, 2 * PP - HH, CC - WRANGE*(1.1)/12);
			        S1.Name	 = "S1";
			        FormulaData	 S2	 = IF( PSTYLE == 1, PP - WRANGE,CC - WRANGE*(1.1)/6);
			        S2.Name	 = "S2";
			        FormulaData	 S3	 = IF( PSTYLE == 1, S1 - WRANGE,CC - WRANGE*(1.1)/4);
			        S3.Name	 = "S3";
			        FormulaData	 S4	 = IF( PSTYLE == 1, S3 - WRANGE,CC - WRANGE*(1.1)/2);
			        S4.Name	 = "S4";
			        FormulaData	 PH1	 = IF( ISLASTDAY, R1, double.NaN );
			        PH1.Name	 = "PH1";
			        PH1.SetAttrs("COLORRED");
			        FormulaData	 PH2	 = IF( ISLASTDAY, R2, double.NaN );
			        PH2.Name	 = "PH2";
			        PH2.SetAttrs("COLORRED");
			        FormulaData	 PH3	 = IF( ISLASTDAY, R3, double.NaN );
			        PH3.Name	 = "PH3";
			        PH3.SetAttrs("COLORRED");
			        FormulaData	 PH4	 = IF( ISLASTDAY, R4, double.NaN );
			        PH4.Name	 = "PH4";
			        PH4.SetAttrs("COLORRED");
			        FormulaData	 PL1	 = IF( ISLASTDAY, S1, double.NaN );
			        PL1.Name	 = "PL1";
			        PL1.SetAttrs("COLORBLUE");
			        FormulaData	 PL2	 = IF( ISLASTDAY, S2, double.NaN );
			        PL2.Name	 = "PL2";
			        PL2.SetAttrs("COLORBLUE");
			        FormulaData	 PL3	 = IF( ISLASTDAY, S3, double.NaN );
			        PL3.Name	 = "PL3";
			        PL3.SetAttrs("COLORBLUE");
			        FormulaData	 PL4	 = IF( ISLASTDAY, S4, double.NaN );
			        PL4.Name	 = "PL4";
			        PL4.SetAttrs("COLORBLUE");
			        FormulaData	 PPL	 = IF( ISLASTDAY, PP, double.NaN );
			        PPL.Name	 = "PPL";
			        rf.Add(PPL);
			        PPL.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2, COLORBLACK");
			        // The bands stack outward from PPL, first to PH1 and PL1 and then between
			        // neighbouring levels, and each upper band uses the same brush as its lower
			        // mirror.
			        FormulaData	 FILLRGN1	 = FILLRGN( 1, PPL, PH1 );
			        rf.Add(FILLRGN1);
			        FILLRGN1.SetAttrs("BRUSH#65FFFF9C");
			        FormulaData	 FILLRGN11	 = FILLRGN( 1, PPL, PL1 );
			        rf.Add(FILLRGN11);
			        FILLRGN11.SetAttrs("BRUSH#65FFFF9C");
			        FormulaData	 FILLRGN2	 = FILLRGN( 1, PH1,PH2 );
			        rf.Add(FILLRGN2);
			        FILLRGN2.SetAttrs("BRUSH#40FF9900");
			        FormulaData	 FILLRGN22	 = FILLRGN( 1, PL1,PL2 );
			        rf.Add(FILLRGN22);
			        FILLRGN22.SetAttrs("BRUSH#40FF9900");
			        FormulaData	 FILLRGN3	 = FILLRGN( 1, PH2,PH3 );
			        rf.Add(FILLRGN3);
			        FILLRGN3.SetAttrs("BRUSH#20FF0033");
			        FormulaData	 FILLRGN33	 = FILLRGN( 1, PL2,PL3 );
			        rf.Add(FILLRGN33);
			        FILLRGN33.SetAttrs("BRUSH#20FF0033");
			        FormulaData	 FILLRGN4	 = FILLRGN( 1, PH3,PH4 );
			        rf.Add(FILLRGN4);
			        FILLRGN4.SetAttrs("BRUSH#30FF0033");
			        FormulaData	 FILLRGN44	 = FILLRGN( 1, PL3,PL4 );
			        rf.Add(FILLRGN44);
			        FILLRGN44.SetAttrs("BRUSH#30FF0033");
				return new FormulaPackage( rf.ToArray(), "" );
	    }



		
		public override string LongName {  get { return "Three Days Pivot Range";  }  }
		
		public override string Description {  get { return "";  }  }
	}	
}
