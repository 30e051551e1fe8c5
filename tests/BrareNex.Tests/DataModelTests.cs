using System;
using System.Collections.Generic;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
using Xunit;

namespace BrareNex.Tests
{
    // The chart library's data model as SimpleDataManager and ComplexDataManager use it: seven
    // columns loaded in the order O,H,L,C,V,DATE,C, resampled with GetCycleData, and bars of two
    // symbols paired by DataCycle.GetSequence.
    public class DataModelTests
    {
        static double OA(int d, int h, int mi) { return new DateTime(2024, 3, d, h, mi, 0).ToOADate(); }

        // Minute bars of Monday 4 and Tuesday 5 March 2024: date, O, H, L, C, V.
        static readonly double[][] Minutes =
        {
            new[] { OA(4, 9, 58), 10, 11, 9, 10.5, 100 },
            new[] { OA(4, 9, 59), 10.5, 12, 10, 11, 200 },
            new[] { OA(4, 10, 0), 11, 11.5, 10.5, 11.2, 300 },
            new[] { OA(4, 10, 3), 11.2, 13, 11, 12.5, 400 },
            new[] { OA(4, 10, 4), 12.5, 12.6, 12, 12.1, 500 },
            new[] { OA(4, 10, 5), 12.1, 12.2, 11.8, 12, 600 },
            new[] { OA(5, 9, 30), 20, 21, 19, 20.5, 700 },
            new[] { OA(5, 9, 31), 20.5, 22, 20, 21, 800 },
        };

        static CommonDataProvider Load(double[][] bars)
        {
            double[][] c = new double[6][];
            for (int k = 0; k < 6; k++)
            {
                c[k] = new double[bars.Length];
                for (int i = 0; i < bars.Length; i++)
                    c[k][i] = bars[i][k];
            }
            CommonDataProvider dp = new CommonDataProvider(null);
            dp.LoadBinary(new[] { c[1], c[2], c[3], c[4], c[5], c[0], c[4] });
            return dp;
        }

        static void AssertBars(Dictionary<string, double[]> d, params double[][] expected)
        {
            Assert.Equal(expected.Length, d["DATE"].Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], new[] { d["DATE"][i], d["OPEN"][i], d["HIGH"][i], d["LOW"][i], d["CLOSE"][i], d["VOLUME"][i] });
        }

        [Fact]
        public void MinuteBarsMakeFiveMinuteBars()
        {
            AssertBars(Load(Minutes).GetCycleData(new DataCycle(DataCycleBase.Minute, 5)),
                new[] { OA(4, 9, 58), 10, 12, 9, 11, 300 },
                new[] { OA(4, 10, 0), 11, 13, 10.5, 12.1, 1200 },
                new[] { OA(4, 10, 5), 12.1, 12.2, 11.8, 12, 600 },
                new[] { OA(5, 9, 30), 20, 22, 19, 21, 1500 });
        }

        [Fact]
        public void MinuteBarsMakeHourBars()
        {
            AssertBars(Load(Minutes).GetCycleData(new DataCycle(DataCycleBase.Hour, 1)),
                new[] { OA(4, 9, 58), 10, 12, 9, 11, 300 },
                new[] { OA(4, 10, 0), 11, 13, 10.5, 12, 1800 },
                new[] { OA(5, 9, 30), 20, 22, 19, 21, 1500 });
        }

        [Fact]
        public void MinuteBarsMakeDayBars()
        {
            AssertBars(Load(Minutes).GetCycleData(new DataCycle(DataCycleBase.DAY, 1)),
                new[] { OA(4, 9, 58), 10, 13, 9, 12, 2100 },
                new[] { OA(5, 9, 30), 20, 22, 19, 21, 1500 });
        }

        [Fact]
        public void TickCyclesCountBarsNotTime()
        {
            // Three ticks of one second each; a 2-tick cycle takes them two at a time.
            double t = OA(4, 10, 0), s = 1.0 / 86400;
            CommonDataProvider dp = Load(new[] { new[] { t, 5.0, 5, 5, 5, 1 }, new[] { t + s, 7.0, 7, 7, 7, 2 }, new[] { t + 2 * s, 6.0, 6, 6, 6, 3 } });
            AssertBars(dp.GetCycleData(new DataCycle(DataCycleBase.Tick, 2)),
                new[] { t, 5.0, 7, 5, 7, 3 },
                new[] { t + 2 * s, 6.0, 6, 6, 6, 3 });
        }

        [Fact]
        public void ProjectedFutureBarsLeaveTheLastRealBarIntact()
        {
            // GetData appends future bars with NaN prices; one falls in the period of the last real bar.
            double n = double.NaN;
            CommonDataProvider dp = Load(new[] { Minutes[3], new[] { OA(4, 10, 4), n, n, n, n, n }, new[] { OA(4, 10, 5), n, n, n, n, n } });
            Dictionary<string, double[]> d = dp.GetCycleData(new DataCycle(DataCycleBase.Minute, 5));
            AssertBars(d, new[] { OA(4, 10, 3), 11.2, 13, 11, 12.5, 400 }, new[] { OA(4, 10, 5), n, n, n, n, n });
        }

        [Fact]
        public void GetSequencePairsBarsOfOnePeriod()
        {
            DataCycle m5 = new DataCycle(DataCycleBase.Minute, 5);
            Assert.Equal(m5.GetSequence(OA(4, 10, 1)), m5.GetSequence(OA(4, 10, 3)));
            Assert.NotEqual(m5.GetSequence(OA(4, 10, 4)), m5.GetSequence(OA(4, 10, 5)));
            // The same time of day on the next day is another period.
            Assert.NotEqual(m5.GetSequence(OA(4, 10, 1)), m5.GetSequence(OA(5, 10, 1)));

            // Weeks run Monday to Sunday: Mon 4 and Sun 10 March pair, Mon 11 does not.
            DataCycle w = new DataCycle(DataCycleBase.Week, 1);
            Assert.Equal(w.GetSequence(OA(4, 9, 30)), w.GetSequence(OA(10, 12, 0)));
            Assert.NotEqual(w.GetSequence(OA(10, 12, 0)), w.GetSequence(OA(11, 9, 30)));
        }

        [Fact]
        public void CyclesCompareByValueAndKeyByValue()
        {
            // SimpleDataManager re-syncs a supplementary chart when sdm.DC != dataCycle, and keys
            // its custom-cycle cache by ToString(); spellings of one unit are one cycle.
            DataCycle a = new DataCycle(DataCycleBase.Minute, 5), b = new DataCycle(DataCycleBase.DC_MIN, 5);
            Assert.False(a != b);
            Assert.Equal(a.ToString(), b.ToString());
            Assert.True(a != new DataCycle(DataCycleBase.Minute, 1));
            Assert.NotEqual(a.ToString(), new DataCycle(DataCycleBase.Hour, 5).ToString());
        }

        [Fact]
        public void MergeReplacesOwnBarsFromTheFirstMergedDate()
        {
            // Today's live day bar replaces today's partial bar from history and follows the rest.
            CommonDataProvider hist = Load(new[] { new[] { OA(4, 0, 0), 1.0, 2, 0.5, 1.5, 10 }, new[] { OA(5, 0, 0), 1.5, 1.6, 1.4, 1.5, 5 } });
            CommonDataProvider live = Load(new[] { new[] { OA(5, 0, 0), 1.5, 1.9, 1.4, 1.8, 20 } });
            hist.Merge(live);
            Assert.Equal(new[] { OA(4, 0, 0), OA(5, 0, 0) }, hist["DATE"]);
            Assert.Equal(new[] { 1.5, 1.8 }, hist["CLOSE"]);
            Assert.Equal(new[] { 10.0, 20 }, hist["VOLUME"]);
        }
    }
}
