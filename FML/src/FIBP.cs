/*
 * Plots horizontal level lines between a peak point from PEAK and PEAKBARS and a trough point from
 * TROUGH and TROUGHBARS, with an optional ZIG series underneath. The gap between the two prices,
 * HEIGHT, is scaled by 0.375, 0.5, 0.625 and 1.0 to give four levels, A1 to A4. These levels are
 * moved one or two heights higher or lower when the close C lies outside the range. Six lines and
 * four number labels plus one text label are built from the latest values and added in order to
 * the returned package.
 */
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace FML
{
    public partial class FIBP: FormulaBase
    {
        /// <summary>
        /// N is passed to every PEAK, TROUGH and ZIG call, SH and SL are the second arguments of
        /// the peak and trough lookups, and Z chooses whether the ZIG series is drawn.
        /// </summary>
        public double N, SH, SL, Z;
        public FIBP()
        {
            AddParam("N", "1.5", "0.0001", "100", "", FormulaParamType.ARGUMENT);
            AddParam("SH", "1", "1", "20", "", FormulaParamType.ARGUMENT);
            AddParam("SL", "1", "1", "20", "", FormulaParamType.ARGUMENT);
            AddParam("Z", "0", "0", "1", "", FormulaParamType.ARGUMENT);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            List<FormulaData> returnValue = new List<FormulaData>();
            DataProvider = DP;
            FormulaData A1;
            
            // The test is an exact match with 1, so Z adds the ZIG series at 1 and at no other
            // value.
            if ( Z == 1 )
            {
                A1 = ZIG(N);
                returnValue.Add(A1);
                A1.SetAttrs( "WIDTH1,COLORGRAY" );
            }
            var TOP1 = PEAK(N,SH,true);
            TOP1.Name = "TOP1";
            var TOPB1 = PEAKBARS(N,SH,true);
            TOPB1.Name = "TOPB1";
            var BOT1 = TROUGH(N,SL,true);
            BOT1.Name = "BOT1";
            var BOTB1 = TROUGHBARS(N,SL,true);
            BOTB1.Name = "BOTB1";
            var HEIGHT = TOP1-BOT1;
            HEIGHT.Name = "HEIGHT";
            var WIDTH = ABS(TOPB1-BOTB1);
            WIDTH.Name = "WIDTH";
            // Example: TOP1 110 and BOT1 100 give HEIGHT 10, and while the close stays in range
            // the levels are 103.75, 105, 106.25 and 110.
            var A1a = BOT1+HEIGHT*0.375;
            A1a.Name = "A1";
            var A2a = BOT1+HEIGHT*0.5;
            A2a.Name = "A2";
            var A3a = BOT1+HEIGHT*0.625;
            A3a.Name = "A3";
            var A4a = BOT1+HEIGHT*1.0;
            A4a.Name = "A4";
            // The overrides run in a fixed order and a later match replaces an earlier one. With
            // BOT1 100, HEIGHT 10 and C 95, A1 moves to 96.25 and A4 to 90.
            A1a = IF( C<BOT1, BOT1-HEIGHT*0.375, A1a );
            A1a.Name = "A1";
            A2a = IF( C<BOT1, BOT1-HEIGHT*0.5, A2a );
            A2a.Name = "A2";
            A3a = IF( C<BOT1, BOT1-HEIGHT*0.625, A3a );
            A3a.Name = "A3";
            A4a = IF( C<BOT1, BOT1-HEIGHT*1.0, A4a );
            A4a.Name = "A4";
            // A close above TOP1 projects the levels upward from TOP1: C 112 with TOP1 110 and
            // HEIGHT 10 gives A1 113.75 and A4 120.
            A1a = IF( C>TOP1, TOP1+HEIGHT*0.375, A1a );
            A1a.Name = "A1";
            A2a = IF( C>TOP1, TOP1+HEIGHT*0.5, A2a );
            A2a.Name = "A2";
            A3a = IF( C>TOP1, TOP1+HEIGHT*0.625, A3a );
            A3a.Name = "A3";
            A4a = IF( C>TOP1, TOP1+HEIGHT*1.0, A4a );
            A4a.Name = "A4";
            // When HEIGHT is positive, any close that passes this test has already passed the
            // previous one, and this group overrides it: C 125 gives A1 123.75 and A4 130.
            A1a = IF( C>TOP1+HEIGHT, TOP1+HEIGHT+HEIGHT*0.375, A1a );
            A1a.Name = "A1";
            A2a = IF( C>TOP1+HEIGHT, TOP1+HEIGHT+HEIGHT*0.5, A2a );
            A2a.Name = "A2";
            A3a = IF( C>TOP1+HEIGHT, TOP1+HEIGHT+HEIGHT*0.625, A3a );
            A3a.Name = "A3";
            A4a = IF( C>TOP1+HEIGHT, TOP1+HEIGHT+HEIGHT*1.0, A4a );
            A4a.Name = "A4";
            // For a close below BOT1-HEIGHT, for example C 85 with BOT1 100 and HEIGHT 10, the
            // levels start from 90, so A1 becomes 86.25 and A4 becomes 80.
            A1a = IF( C<BOT1-HEIGHT, BOT1-HEIGHT-HEIGHT*0.375, A1a );
            A1a.Name = "A1";
            A2a = IF( C<BOT1-HEIGHT, BOT1-HEIGHT-HEIGHT*0.5, A2a );
            A2a.Name = "A2";
            A3a = IF( C<BOT1-HEIGHT, BOT1-HEIGHT-HEIGHT*0.625, A3a );
            A3a.Name = "A3";
            A4a = IF( C<BOT1-HEIGHT, BOT1-HEIGHT-HEIGHT*1.0, A4a );
            A4a.Name = "A4";
            // Both ends of each line use the same y value, so every line is horizontal and runs
            // from TOPB1 to BOTB1. HH1 is drawn at TOP1 and HH6 at BOT1.
            var HH1 = DRAWLINE( TOPB1.LASTDATANOW, TOP1.LASTDATANOW, BOTB1.LASTDATANOW, TOP1.LASTDATANOW, 1 );
            returnValue.Add( HH1 );
            HH1.SetAttrs( "COLORBLUE" );
            var HH2 = DRAWLINE( TOPB1.LASTDATANOW, A1a.LASTDATANOW, BOTB1.LASTDATANOW, A1a.LASTDATANOW, 1 );
            returnValue.Add( HH2 );
            HH2.SetAttrs( "COLORBLUE" );
            var HH3 = DRAWLINE( TOPB1.LASTDATANOW, A2a.LASTDATANOW, BOTB1.LASTDATANOW, A2a.LASTDATANOW, 1 );
            returnValue.Add( HH3 );
            // The 0.5 level is the only line coloured red.
            HH3.SetAttrs( "COLORRED" );
            var HH4 = DRAWLINE( TOPB1.LASTDATANOW, A3a.LASTDATANOW, BOTB1.LASTDATANOW, A3a.LASTDATANOW, 1 );
            returnValue.Add( HH4 );
            HH4.SetAttrs( "COLORBLUE" );
            var HH5 = DRAWLINE( TOPB1.LASTDATANOW, A4a.LASTDATANOW, BOTB1.LASTDATANOW, A4a.LASTDATANOW, 1 );
            returnValue.Add( HH5 );
            HH5.SetAttrs( "COLORBLUE" );
            var HH6 = DRAWLINE( TOPB1.LASTDATANOW, BOT1.LASTDATANOW, BOTB1.LASTDATANOW, BOT1.LASTDATANOW, 1 );
            returnValue.Add( HH6 );
            HH6.SetAttrs( "COLORBLUE" );
            // Every label sits at BOTB1. TOP1, A1, A2 and A3 get their price printed with the
            // format string F2, while A4 has a line but no number.
            var HH7 = DRAWTEXT( BOTB1.LASTDATANOW, BOT1.LASTDATANOW, "{LOW}" );
            returnValue.Add( HH7 );
            HH7.SetAttrs( "VALIGN2,SAMECOLOR" );
            var HH8 = DRAWNUMBER2( BOTB1.LASTDATANOW, TOP1.LASTDATANOW, TOP1.LASTDATANOW, "F2" );
            returnValue.Add( HH8 );
            HH8.SetAttrs( "VALIGN2,SAMECOLOR" );
            var HH9 = DRAWNUMBER2( BOTB1.LASTDATANOW, A1a.LASTDATANOW, A1a.LASTDATANOW, "F2" );
            returnValue.Add( HH9 );
            HH9.SetAttrs( "VALIGN2,SAMECOLOR" );
            var HH10 = DRAWNUMBER2( BOTB1.LASTDATANOW, A2a.LASTDATANOW, A2a.LASTDATANOW, "F2" );
            returnValue.Add( HH10 );
            HH10.SetAttrs( "VALIGN2,SAMECOLOR" );
            var HH11 = DRAWNUMBER2( BOTB1.LASTDATANOW, A3a.LASTDATANOW, A3a.LASTDATANOW, "F2" );
            returnValue.Add( HH11 );
            HH11.SetAttrs( "VALIGN2,SAMECOLOR" );
            
            return new FormulaPackage( returnValue.ToArray(), "" );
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
