/*
 * Draws daily pivot levels from the prior day's high, low and close and from the open read at
 * offset 0, masking each one to the last day as soon as it is fetched. CORO decides whether the
 * close or the open is doubled in PP. R1 to R4 and S1 to S4 come from PP and the range under one
 * of two formulas picked by PSTYLE. The package holds PP, PH1 and PL1 as lines, then eight shaded
 * bands between the pivot and successive levels, so the outer levels appear only as band edges.
 */
namespace FML
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Melsator.Finance;
	using Melsator.Finance.DataProvider;
	
	public class WoodyPivot : FormulaBase
	{
	    public double CORO, PSTYLE;
	    public WoodyPivot()
	    {
			 AddParam( "coro", "1", "1","5", "1 is clsoe  2  is open", FormulaParamType.Double );
			 AddParam( "pstyle", "1", "1","5", "1 is Woody", FormulaParamType.Double );
	    }
	    
	    public override FormulaPackage Run( IDataProvider DP )
	    {
	
					var	 rf	 = new List<FormulaData>();
				DataProvider	 = DP;
					// Because the mask is applied here rather than at the end, HH, LL, CC and OO
					// already hold NaN on bars before the last day.
					FormulaData	 HH	 = IF( ISLASTDAY, FML(DP, "REFINDI(H,1)#DAY"), double.NaN );
					HH.Name	 = "HH";
					HH.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
					FormulaData	 LL	 = IF( ISLASTDAY, FML(DP, "REFINDI(L,1)#DAY"), double.NaN );
					LL.Name	 = "LL";
					LL.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
					FormulaData	 CC	 = IF( ISLASTDAY, FML(DP, "REFINDI(C,1)#DAY"), double.NaN );
					CC.Name	 = "CC";
					CC.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
					FormulaData	 OO	 = IF( ISLASTDAY, FML(DP, "REFINDI(O,0)#DAY"), double.NaN );
					OO.Name	 = "OO";
					OO.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2");
					FormulaData	 WRANGE	 = HH - LL;
					WRANGE.Name	 = "WRANGE";
					// Only CORO equal to 1 doubles the close; every other allowed value doubles
					// OO. With HH 110, LL 100, CC 104 and OO 106, PP is 104.5 from the close and
					// 105.5 from the open.
					FormulaData	 PP	 = IF( CORO == 1, (HH + LL + CC*2) * 0.25,(HH + LL + OO*2) * 0.25 );
					PP.Name	 = "PP";
					rf.Add(PP);
					PP.SetAttrs("STYLEDASH,NOVALUELABEL,HORIZONTAL,WIDTH2,COLORBLACK");
					// PSTYLE 1 gives R1 = 2PP - LL and S1 = 2PP - HH, which is 109 and 99 with PP
					// 104.5. Any other value places levels around CC at 1.1 times WRANGE divided
					// by 12, 6, 4 and 2.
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
					// LL - 2*(HH - PP) equals S1 - WRANGE, which mirrors R3 = R1 + WRANGE. With
					// the numbers above, S3 is 100 - 11 = 89.
					FormulaData	 S3	 = IF( PSTYLE == 1, LL - 2*(HH - PP),CC - WRANGE*(1.1)/4);
					S3.Name	 = "S3";
					FormulaData	 S4	 = IF( PSTYLE == 1, S3 - WRANGE,CC - WRANGE*(1.1)/2);
					S4.Name	 = "S4";
					FormulaData	 PH1	 = IF( ISLASTDAY, R1, double.NaN );
					PH1.Name	 = "PH1";
					rf.Add(PH1);
					// PH1 and PL1 go into the package as green lines, while the remaining PH and
					// PL series enter it only as FILLRGN edges.
					PH1.SetAttrs("COLORGREEN");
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
					rf.Add(PL1);
					PL1.SetAttrs("COLORGREEN");
					FormulaData	 PL2	 = IF( ISLASTDAY, S2, double.NaN );
					PL2.Name	 = "PL2";
					PL2.SetAttrs("COLORBLUE");
					FormulaData	 PL3	 = IF( ISLASTDAY, S3, double.NaN );
					PL3.Name	 = "PL3";
					PL3.SetAttrs("COLORBLUE");
					FormulaData	 PL4	 = IF( ISLASTDAY, S4, double.NaN );
					PL4.Name	 = "PL4";
					PL4.SetAttrs("COLORBLUE");
					// The bands start at PP and step outward on each side, and each lower band
					// reuses the brush of its upper mirror.
					FormulaData	 FILLRGN1	 = FILLRGN( 1, PP, PH1 );
					rf.Add(FILLRGN1);
					FILLRGN1.SetAttrs("BRUSH#55FFFF9C");
					FormulaData	 FILLRGN11	 = FILLRGN( 1, PP, PL1 );
					rf.Add(FILLRGN11);
					FILLRGN11.SetAttrs("BRUSH#55FFFF9C");
					FormulaData	 FILLRGN2	 = FILLRGN( 1, PH1,PH2 );
					rf.Add(FILLRGN2);
					FILLRGN2.SetAttrs("BRUSH#30FF9900");
					FormulaData	 FILLRGN22	 = FILLRGN( 1, PL1,PL2 );
					rf.Add(FILLRGN22);
					FILLRGN22.SetAttrs("BRUSH#30FF9900");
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



		
		public override string LongName {  get { return "Woody Daily Pivot";  }  }
		
		public override string Description {  get { return "Daily Pivot Woody";  }  }
	}	
}
