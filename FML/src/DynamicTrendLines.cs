/*
 * Draws two sloped lines with text labels at their ends. One line joins the points from PEAK and
 * PEAKBARS, called with and without a second argument of 2, and the other joins the matching
 * points from TROUGH and TROUGHBARS. N is passed to all eight lookups, and every drawing is added
 * in order to the returned package.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
	public partial class DynamicTrendLines: FormulaBase
	{
		public double N;
		public DynamicTrendLines()
		{
			AddParam("N", "0.5", "0.0001", "50", "", FormulaParamType.ARGUMENT);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			List<FormulaData> returnValue = new List<FormulaData>();
			// Assigned before the first series call so that every lookup in this run works against
			// the provider passed in.
			DataProvider = DP;
			var A1 = PEAK( N, true );
			A1.Name = "A1";
			var A2 = PEAK( N, 2, true );
			A2.Name = "A2";
			var B1 = PEAKBARS( N, true );
			B1.Name = "B1";
			var B2 = PEAKBARS( N, 2, true );
			B2.Name = "B2";
			// Each endpoint takes its x from a BARS series and its y from the matching PEAK
			// series, both read through LASTDATANOW, so the pair from the calls with 2 forms the
			// start and the plain pair forms the end.
			var C1 = DRAWLINE( B2.LASTDATANOW, A2.LASTDATANOW, B1.LASTDATANOW, A1.LASTDATANOW, 1 );
			returnValue.Add( C1 );
			var C2 = DRAWTEXT( B2.LASTDATANOW, A2.LASTDATANOW, "{HIGH} +HI[UP]" );
			returnValue.Add( C2 );
			C2.SetAttrs( "SAMECOLOR" );
			var C3 = DRAWTEXT( B1.LASTDATANOW, A1.LASTDATANOW, "{HIGH} +HI" );
			returnValue.Add( C3 );
			C3.SetAttrs( "SAMECOLOR" );
			var D1 = TROUGH( N, true );
			D1.Name = "D1";
			var D2 = TROUGH( N, 2, true );
			D2.Name = "D2";
			var E1 = TROUGHBARS( N, true );
			E1.Name = "E1";
			var E2 = TROUGHBARS( N, 2, true );
			E2.Name = "E2";
			// The trough line mirrors the peak line: E supplies the x values and D the y values,
			// with the calls with 2 again forming the start.
			var C4 = DRAWLINE( E2.LASTDATANOW, D2.LASTDATANOW, E1.LASTDATANOW, D1.LASTDATANOW, 1 );
			returnValue.Add( C4 );
			C4.SetAttrs( "SAMECOLOR" );
			var C5 = DRAWTEXT( E2.LASTDATANOW, D2.LASTDATANOW, "{LOW} +LO[UP CHANNEL]" );
			returnValue.Add( C5 );
			C5.SetAttrs( "VALIGN2,SAMECOLOR" );
			var C6 = DRAWTEXT( E1.LASTDATANOW, D1.LASTDATANOW, "{LOW} +LO[B/O RETEST]" );
			returnValue.Add( C6 );
			C6.SetAttrs( "VALIGN2,SAMECOLOR" );
			
			return new FormulaPackage( returnValue.ToArray(), "" );
		}
		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
