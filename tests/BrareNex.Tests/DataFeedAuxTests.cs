/*
 * Each test writes records into a temporary folder of its own, reads them back through Aux's
 * static loaders into parallel lists, and checks values, counts and byte offsets. Write puts the
 * doubles in record order with no header, so the offset of record i is i times the record size.
 * The Buffered subclass checks a day manager that joins in-memory bars with its file. The last
 * test checks Aux's session check on its own, with no file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace BrareNex.Tests
{
    // The binary store of 015's Aux: 48-byte bar records (OA date, O, H, L, C, V) and 24-byte tick
    // records (OA date, price, volume), written the way DataManagerBinFile.Save* writes them.
    public class DataFeedAuxTests : IDisposable
    {
        /// <summary>
        /// A new Guid in the name keeps test runs that overlap from sharing a folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "bnx-aux-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets an empty folder, and
        /// Dispose deletes it and everything in it.
        /// </summary>
        public DataFeedAuxTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Records hold OLE Automation dates. Leaving out the time gives midnight, the form the day
        /// bars use.
        /// </summary>
        static double OA(int y, int mo, int d, int h = 0, int mi = 0, int s = 0)
        {
            return new DateTime(y, mo, d, h, mi, s).ToOADate();
        }

        /// <summary>
        /// BinaryWriter writes each double as 8 bytes, so a 6-value bar takes 48 bytes and a
        /// 3-value tick takes 24.
        /// </summary>
        static void Write(string file, params double[][] records)
        {
            using (BinaryWriter bw = Aux.GetWriter(file))
                foreach (double[] r in records)
                    foreach (double v in r)
                        bw.Write(v);
        }

        /// <summary>
        /// The loaders fill these lists in parallel: index i in every list belongs to bar i.
        /// </summary>
        class Bars
        {
            public List<double> D = new List<double>(), O = new List<double>(), H = new List<double>(),
                L = new List<double>(), C = new List<double>(), V = new List<double>();
        }

        [Fact]
        public void DayBarsReadBackInOrderWithFirstRecordAndDateLookup()
        {
            string file = Path.Combine(dir, "D000001");
            Write(file,
                new[] { OA(2020, 1, 2), 10.0, 12.0, 9.0, 11.0, 1000.0 },
                new[] { OA(2020, 1, 3), 11.0, 13.0, 10.5, 12.5, 2000.0 },
                new[] { OA(2020, 1, 6), 12.5, 14.0, 12.0, 13.0, 3000.0 });

            var b = new Bars();
            // int.MaxValue as the count loads every bar in the file.
            Aux.LoadBars(file, false, null, int.MaxValue, b.D, b.O, b.H, b.L, b.C, b.V);
            Assert.Equal(new[] { OA(2020, 1, 2), OA(2020, 1, 3), OA(2020, 1, 6) }, b.D);
            Assert.Equal(new[] { 10.0, 11.0, 12.5 }, b.O);
            Assert.Equal(new[] { 12.0, 13.0, 14.0 }, b.H);
            Assert.Equal(new[] { 9.0, 10.5, 12.0 }, b.L);
            Assert.Equal(new[] { 11.0, 12.5, 13.0 }, b.C);
            Assert.Equal(new[] { 1000.0, 2000.0, 3000.0 }, b.V);

            // A count takes the newest bars only.
            var last2 = new Bars();
            Aux.LoadBars(file, false, null, 2, last2.D, last2.O, last2.H, last2.L, last2.C, last2.V);
            Assert.Equal(new[] { OA(2020, 1, 3), OA(2020, 1, 6) }, last2.D);

            Assert.Equal(new DateTime(2020, 1, 2), Aux.FirstHistDate(file));
            Assert.Equal(new DateTime(2020, 1, 6), Aux.LastBarDate(file));

            using (BinaryReader br = Aux.GetReader(file))
            {
                // Exact date: its record; a date between two records: where it would go; after the
                // last record: one past the end.
                Assert.Equal(48, Aux.FindRecord(br, Aux.BarRecordSize, OA(2020, 1, 3)));
                // Offsets are in bytes: 3 Jan is record 1 at 48, and 4 Jan falls before 6 Jan,
                // record 2 at 96.
                Assert.Equal(96, Aux.FindRecord(br, Aux.BarRecordSize, OA(2020, 1, 4)));
                // After the last of three records the result is 3 × 48 = 144.
                Assert.Equal(144, Aux.FindRecord(br, Aux.BarRecordSize, OA(2020, 1, 7)));
                // A date before the first record gives offset 0.
                Assert.Equal(0, Aux.FindRecord(br, Aux.BarRecordSize, OA(2019, 12, 31)));
                // At day precision a time within 3 January finds that day's bar.
                Assert.Equal(48, Aux.FindRecordRight(br, Aux.BarRecordSize, OA(2020, 1, 3, 15, 0), Aux.EDateType.Day));
            }

            // The bars from 3 January (given with a time of day) on.
            var from = new Bars();
            // The count of 5 is more than the two bars left from 3 Jan, so only those two load.
            Aux.LoadBarsMinDate(file, false, null, 5, from.D, from.O, from.H, from.L, from.C, from.V, OA(2020, 1, 3, 15, 0), Aux.EDateType.Day);
            Assert.Equal(new[] { OA(2020, 1, 3), OA(2020, 1, 6) }, from.D);
            Assert.Equal(new[] { 12.5, 13.0 }, from.C);
        }

        [Fact]
        public void MinuteBarsReadBackFromAStartDateAndUpToABasis()
        {
            string file = Path.Combine(dir, "M000001");
            Write(file,
                new[] { OA(2020, 1, 2, 9, 30), 1.0, 1.5, 0.5, 1.25, 10.0 },
                new[] { OA(2020, 1, 2, 9, 31), 1.25, 2.0, 1.0, 1.75, 20.0 },
                new[] { OA(2020, 1, 2, 9, 32), 1.75, 1.75, 1.5, 1.5, 30.0 },
                new[] { OA(2020, 1, 2, 9, 33), 1.5, 1.5, 1.0, 1.25, 40.0 });

            var all = new Bars();
            // With a double in this place the overload takes a start date, not a count; 0.0 is
            // earlier than every record, so all four bars load.
            Aux.LoadBars(file, false, null, 0.0, all.D, all.O, all.H, all.L, all.C, all.V);
            Assert.Equal(4, all.D.Count);
            Assert.Equal(OA(2020, 1, 2, 9, 30), all.D[0]);
            Assert.Equal(new[] { 1.0, 1.5, 0.5, 1.25, 10.0 }, new[] { all.O[0], all.H[0], all.L[0], all.C[0], all.V[0] });

            var from = new Bars();
            // The start date is inclusive: the 9:32 bar is the first one loaded.
            Aux.LoadBars(file, false, null, OA(2020, 1, 2, 9, 32), from.D, from.O, from.H, from.L, from.C, from.V);
            Assert.Equal(new[] { OA(2020, 1, 2, 9, 32), OA(2020, 1, 2, 9, 33) }, from.D);

            // The two bars up to and including 9:32.
            var upTo = new Bars();
            // With a limit of 2 and an end of 9:32, the loader takes 9:31 and 9:32 and leaves out
            // 9:33.
            Aux.LoadBarsMaxDate(file, false, null, 2, upTo.D, upTo.O, upTo.H, upTo.L, upTo.C, upTo.V, OA(2020, 1, 2, 9, 32));
            Assert.Equal(new[] { OA(2020, 1, 2, 9, 31), OA(2020, 1, 2, 9, 32) }, upTo.D);
            Assert.Equal(new[] { 20.0, 30.0 }, upTo.V);

            // At minute precision 9:32:40 falls within the 9:32 bar, record 2, at offset 2 × 48 =
            // 96.
            using (BinaryReader br = Aux.GetReader(file))
                Assert.Equal(96, Aux.FindRecordRight(br, Aux.BarRecordSize, OA(2020, 1, 2, 9, 32, 40), Aux.EDateType.Minute));
        }

        [Fact]
        public void TicksReadBackIncludingTheFirstRecord()
        {
            string file = Path.Combine(dir, "T000001");
            Write(file,
                new[] { OA(2020, 1, 2, 9, 30, 5), 100.0, 1.0 },
                new[] { OA(2020, 1, 2, 9, 30, 40), 100.5, 2.0 },
                new[] { OA(2020, 1, 2, 9, 31, 10), 101.0, 3.0 });

            var d = new List<double>(); var p = new List<double>(); var v = new List<double>();
            Aux.LoadTicks(file, false, null, int.MaxValue, d, p, v);
            Assert.Equal(new[] { 100.0, 100.5, 101.0 }, p);
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, v);
            // Ticks of one minute are spread evenly over it: 9:30:00, 9:30:30, then 9:31:00.
            Assert.Equal(new[] { OA(2020, 1, 2, 9, 30), OA(2020, 1, 2, 9, 30, 30), OA(2020, 1, 2, 9, 31) }, d, new OAComparer());

            d.Clear(); p.Clear(); v.Clear();
            // The start-date overload with 0.0 also loads every tick.
            Aux.LoadTicks(file, false, null, 0.0, d, p, v);
            Assert.Equal(new[] { 100.0, 100.5, 101.0 }, p);
        }

        // A day manager holding bars that came from a feed and are not yet saved.
        class Buffered : BrareNex.DataFeed.DataManagerBinFile
        {
            /// <summary>
            /// Each bar is inserted at the current count, so the dates are appended in the order
            /// given.
            /// </summary>
            public Buffered(string file, params double[] dates)
            {
                DaysBinFileName = file;
                foreach (double d in dates)
                    InsertInternalBar(memHDataBars.DateHist.Count, d, 1.0, 1.0, 1.0, 1.0, 1.0);
            }
        }

        [Fact]
        public void DayBarsLoadedFromAStartDateWithBufferedBarsKeepTheBarCount()
        {
            string file = Path.Combine(dir, "D000002");
            Write(file, new[] { OA(2020, 1, 2), 10.0, 12.0, 9.0, 11.0, 1000.0 });
            // The file holds 2 Jan and the buffer holds 3 and 6 Jan. BarCount is set before
            // loading, and the test checks that loading from 2 Jan leaves it at 10.
            var m = new Buffered(file, OA(2020, 1, 3), OA(2020, 1, 6)) { BarCount = 10 };
            m.FillDaysBarsMinDate(OA(2020, 1, 2));
            Assert.Equal(10, m.BarCount);
        }

        class OAComparer : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-8; }
            /// <summary>
            /// All values share one hash code, so Equals alone decides. Its tolerance of 1e-8 days,
            /// under a millisecond, allows for rounding in OA dates.
            /// </summary>
            public int GetHashCode(double a) { return 0; }
        }

        [Fact]
        public void SessionStartingAfterItsEndWrapsPastMidnight()
        {
            // Only the time of day in a session counts, since the checked dates differ from the
            // session's date. A start after the end covers 22:00 through midnight up to 2:00.
            var night = new List<Session> { new Session(new DateTime(2020, 1, 1, 22, 0, 0), new DateTime(2020, 1, 1, 2, 0, 0)) };
            Assert.True(Aux.IsInSessions(new DateTime(2020, 3, 4, 22, 0, 0), night));
            Assert.True(Aux.IsInSessions(new DateTime(2020, 3, 4, 23, 30, 0), night));
            Assert.True(Aux.IsInSessions(new DateTime(2020, 3, 5, 1, 0, 0), night));
            // The end time is excluded, while 22:00, the start, is included.
            Assert.False(Aux.IsInSessions(new DateTime(2020, 3, 5, 2, 0, 0), night));
            Assert.False(Aux.IsInSessions(new DateTime(2020, 3, 5, 12, 0, 0), night));
            // A day session on the same list: either one admits a time.
            night.Add(new Session(new DateTime(2020, 1, 1, 9, 30, 0), new DateTime(2020, 1, 1, 16, 0, 0)));
            // Noon is outside the night session, but the added day session admits it.
            Assert.True(Aux.IsInSessions(new DateTime(2020, 3, 5, 12, 0, 0), night));
            Assert.False(Aux.IsInSessions(new DateTime(2020, 3, 5, 18, 0, 0), night));
        }
    }
}
