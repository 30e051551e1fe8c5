using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
using Xunit;

namespace BrareNex.Tests
{
    // The FML plug-in as the program uses it: FML.dll copied into a Plugins folder, loaded by
    // PluginManager.Load, each formula made by FormulaBase.GetFormulaByName("NAME(params)") and run
    // on bars written here. Expected values are worked out by hand; the astro ones from swetest
    // (Moshier) longitudes at 0:00 UT, listed beside the rows.
    public class FmlTests
    {
        static FmlTests()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "BrareNexPlugins" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FML.dll"), Path.Combine(sDir, "FML.dll"));
            PluginManager.Load(sDir);
        }

        static CommonDataProvider Bars(double[] date, double[] o, double[] h, double[] l, double[] c)
        {
            var dp = new CommonDataProvider(null);
            dp.LoadBinary(new[] { o, h, l, c, c.Select(x => 1000.0).ToArray(), date, c });
            return dp;
        }

        static double[] Days(int year, int month, int day, int n)
        {
            return Enumerable.Range(0, n).Select(i => new DateTime(year, month, day).AddDays(i).ToOADate()).ToArray();
        }

        // Daily bars from 1 Jan 2020: high and low 0.5 above and below the close, open = the
        // previous close. Zig-zag at 5% on highs and lows: troughs at bars 0, 3, 6, peaks at 2
        // (12.5), 5 (14.5), 8 (16.5).
        static readonly double[] adC = { 10, 11, 12, 11, 13, 14, 12, 15, 16, 14 };

        // Intraday: 6, 7 and 8 Jan 2020, bars at 10:00 to 13:00. Day 1: low 88; day 2: O 100,
        // H 110, L 90, C 105; day 3 (the last): O 104.
        static readonly double[,] adIntra = {
            { 95, 97, 94, 96 }, { 96, 99, 95, 98 }, { 98, 100, 97, 99 }, { 99, 101, 88, 97 },
            { 100, 104, 99, 103 }, { 103, 110, 102, 108 }, { 108, 109, 90, 95 }, { 95, 106, 94, 105 },
            { 104, 107, 103, 106 }, { 106, 108, 105, 107 }, { 107, 109, 104, 105 }, { 105, 106, 102, 103 } };

        static CommonDataProvider Data(string name)
        {
            switch (name)
            {
                case "daily":
                    return Bars(Days(2020, 1, 1, 10), adC.Select((c, i) => i == 0 ? c : adC[i - 1]).ToArray(),
                        adC.Select(c => c + 0.5).ToArray(), adC.Select(c => c - 0.5).ToArray(), adC);
                case "intraday":
                    double[] adDate = Enumerable.Range(0, 12).Select(i => new DateTime(2020, 1, 6 + i / 4, 10 + i % 4, 0, 0).ToOADate()).ToArray();
                    Func<int, double[]> col = k => Enumerable.Range(0, 12).Select(i => adIntra[i, k]).ToArray();
                    return Bars(adDate, col(0), col(1), col(2), col(3));
                case "astro":
                    double[] ad10 = Enumerable.Repeat(10.0, 21).ToArray();
                    return Bars(Days(2019, 12, 31, 21), ad10, ad10, ad10, ad10);
                default:
                    double[] ad5 = Enumerable.Repeat(5.0, 200).ToArray();
                    return Bars(Days(2020, 1, 1, 200), ad5, ad5, ad5, ad5);
            }
        }

        [Theory]
        [InlineData("Mid", "daily", 0, 3, 11.0)]
        [InlineData("CMA(2,1)", "daily", 0, 3, 11.5)]                       // (11+12)/2 one bar back
        [InlineData("DT(3,-1)", "daily", 0, 4, 0.444444)]                   // 13 - (12+12.667+13)/3
        [InlineData("HILO20(3)", "daily", 0, 2, 11.75)]                     // EMA3 of 10.5, 11.5, 12.5
        [InlineData("MovingChannel(3,10)", "daily", 1, 2, 12.375)]          // EMA 11.25 * 1.1
        [InlineData("MovingNChannel(3,2)", "daily", 16, 2, -4.75)]          // 11.25 - 8*2
        [InlineData("myCCI(3,3)", "daily", 0, 3, -50.0)]                    // (11-11.333)/(0.015*0.444)
        [InlineData("MyStocRsi(3)", "daily", 0, 4, 50.0)]                   // RSI 100, 66.7, 83.3
        [InlineData("speedy", "daily", 0, 4, 25.0)]                         // stochastics 100,100,50,100 -> 0, 50
        [InlineData("Speed(3,2)", "daily", 1, 4, 62.801932)]                // EMA2 of 100, 100, 50, 60.870
        [InlineData("ISI(3,1)", "daily", 0, 2, 6.666667)]                   // 100*(12-11.25)/11.25
        [InlineData("BQT(2)", "daily", 1, 8, 4.0)]                          // new highs at bars 4, 5, 7, 8
        [InlineData("Channel(8,2)", "daily", 0, 6, 13.65625)]               // MA8 13.375 at bar 5 + slope 0.28125
        [InlineData("GMR", "daily", 1, 0, 48.247858)]                       // (sqrt(50) - 0.125)^2
        [InlineData("notes", "daily", 1, 5, 768.0)]
        [InlineData("ECOWAVE(1)", "daily", 0, 0, 56.787264)]                // X = 2021 + 1/12
        [InlineData("INFWAVE", "daily", 0, 0, 50.275614)]
        [InlineData("WRWAVE", "daily", 0, 0, 85.302169)]
        [InlineData("TCYCLE(01/01/2020,4,4,4)", "daily", 0, 5, 1.0)]        // sin peaks 1, 5, 9 days on
        [InlineData("TCYCLE1(01/01/2020,4,8)", "daily", 0, 1, 0.853553)]    // (1 + 0.7071)/2
        [InlineData("DynamicTrendLines(5)", "daily", 0, 9, 17.166667)]      // peaks 14.5@5, 16.5@8, on to 9
        [InlineData("FIBP(5,1,1,0)", "daily", 1, 9, 13.375)]                // trough 11.5 + 5*0.375
        [InlineData("SPGANN", "cycles", 0, 13, 5.0)]                        // first peak of the mean cycle
        [InlineData("DPR", "intraday", 0, 11, 107.5)]                       // (110+105+180)/2 - 90
        [InlineData("HPFZ(2)", "intraday", 0, 10, 102.0)]                   // (110+90+2*104)/4
        [InlineData("PriorHLC", "intraday", 3, 9, 104.0)]                   // today's open
        [InlineData("WoodyPivot(1,1)", "intraday", 5, 11, 122.5, "L")]      // R2 = PP 102.5 + range 20
        [InlineData("WoodyPivot(1,1)", "intraday", 8, 11, 75.0, "L")]       // S3 = 90 - 2*(110-102.5)
        [InlineData("WoodyPivot(1,2)", "intraday", 2, 11, 103.166667)]      // S1 = 105 - 20*1.1/12
        [InlineData("TDP(2,1)", "intraday", 0, 11, 102.0)]                  // (110+88+2*105)/4
        [InlineData("OpeningRange(110000)", "intraday", 0, 11, 108.0)]      // highs 107, 108 up to 11:00
        [InlineData("ASTCYCLE(JUP,H,EC,6)", "astro", 0, 1, 83.951120)]      // 360 - 276.0488797
        [InlineData("ASTROTEST1(10)", "astro", 0, 1, -6.460327)]            // Jup 276.0488797 - Sat 292.5092063 hel.
        [InlineData("ASTROTEST2(SUN,MER,30)", "astro", 0, 1, 24.373818)]    // 30 - (280.0095179 - 274.3833357)
        [InlineData("ASTROTEST2(MOON,NEP,30)", "astro", 0, 3, 6.412558)]    // 30 - (360 - (346.3040473 - 9.8914891))
        [InlineData("ASTROTEST2A(MOON,SUN,30)", "astro", 0, 10, 19.557718)] // 30 - |98.7398032 - 289.1820856| + 180
        [InlineData("ASTROTEST3(20)", "astro", 0, 0, 90.0)]                 // Moon 334.1740744 - Venus 313.1834314 > 20
        [InlineData("ASTROTEST3A(30)", "astro", 0, 10, 69.507163)]          // + Mercury 288.7903582, Venus 325.4073901
        [InlineData("AstroStoc", "astro", 0, 10, 20.492837)]                // 90 - 69.507163
        [InlineData("HAHA", "astro", 0, 8, 1.0)]                            // Jan 9: Moon 85.08 opposes Sun 288.16 in orb
        [InlineData("MoonCYCLE", "astro", 0, 16, 1.0)]                      // Moon 170.5301491 -> 184.9635364
        [InlineData("EAR_URA", "astro", 0, 1, 64.693735)]                   // Earth 100.0095179 - Uranus 35.3157829
        [InlineData("AstroSpeed", "astro", 0, 1, 95.584097)]                // Earth 100.0095179 - Venus 4.4254212
        [InlineData("ASTROTEST6(1)", "astro", 0, 2, 95.584097)]             // the same, one bar later
        [InlineData("pdegree", "astro", 0, 1, 26.284418)]                   // 10 -> 100 -> 135 deg
        [InlineData("VTRN", "astro", 0, 14, 1.0)]                           // Venus 329.0563738 -> 330.2705886
        public void FormulaRunsByName(string call, string data, int output, int bar, double expected, string sub = null)
        {
            FormulaPackage fp = FormulaBase.GetFormulaByName(call).Run(Data(data));
            Assert.Equal(expected, sub == null ? fp[output][bar] : fp[output].GetSubData(sub)[bar], 5);
        }

        [Fact]
        public void FmlCallsAnotherFormulaByName()
        {
            FormulaBase fb = FormulaBase.GetFormulaByName("cma(3,0)");
            // MA1 is the caller's own parameter (3): the mean of 10, 11, 12 one bar back.
            Assert.Equal(11.0, fb.FML(Data("daily"), "CMA(MA1,1)")[3], 5);
            // #DAY: every bar of 7 Jan gets the high of 6 Jan; 6 Jan has no day before it.
            FormulaData fd = fb.FML(Data("intraday"), "REFINDI(H,1)#DAY");
            Assert.Equal(101.0, fd[4]);
            Assert.Equal(101.0, fd[7]);
            Assert.True(double.IsNaN(fd[3]));
            Assert.Throws<ArgumentException>(() => fb.FML(Data("daily"), "NOSUCH(1)"));
        }

        [Fact]
        public void BarQtCountsTheSameWhenRunAgain()
        {
            // New highs at bars 2, 4, 5, 7, 8; lower lows, once the up run reached 2, at 6 and 9.
            double[] counts = { double.NaN, double.NaN, 1, double.NaN, 2, 3, 1, 4, 5, 1 };
            for (int i = 0; i < 2; i++)
                Assert.Equal(counts, FormulaBase.GetFormulaByName("BarQt(2,25)").Run(Data("daily"))[0].Data);
        }

        [Fact]
        public void LineColourIsReadWithOrWithoutTheColorPrefix()
        {
            FormulaPackage fp = FormulaBase.GetFormulaByName("pdegree").Run(Data("astro"));
            FormulaData jup = fp.Single(f => f.Name == "JUP");                  // "YELLOW,WIDTH2"
            Assert.Equal(new object[] { Color.Yellow, 2 }, new object[] { jup.FormulaUpColor, jup.LineWidth });
            var fd = (FormulaData)new[] { 1.0 };
            fd.SetAttrs("WIDTH1 , COLORRED");
            Assert.Equal(Color.Red, fd.FormulaUpColor);
        }

        [Fact]
        public void SeriesRules()
        {
            var x = (FormulaData)new[] { double.NaN, 3, 1, 5 };
            Assert.Equal(new[] { 1, 5, double.NaN, double.NaN }, FormulaBase.REF(x, -2).Data);
            Assert.Equal(new[] { double.NaN, 3, 3, 5 }, FormulaBase.HHV(x, 0).Data);
            Assert.Equal(new[] { double.NaN, 3, 1, 1 }, FormulaBase.LLV(x).Data);
            Assert.Equal(x.Data, FormulaBase.IF(2 > 1, x, 0).Data);
            Assert.Equal(new[] { 0.0, 1, 0, 1 }, (x > 2).Data);
            Assert.Equal(new[] { 0.0, 0, 0, 1 }, (x.LASTVALUE == x).Data);
            Assert.Equal(new[] { 0.0, 0, 0, 1 }, FormulaBase.CROSS(x, 2).Data);  // not after a NaN
        }
    }
}
