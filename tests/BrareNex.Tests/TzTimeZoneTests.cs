using System;
using System.Globalization;
using BrareNex.Common;
using Xunit;

namespace BrareNex.Tests
{
    // Expected values come from the zone rows in BrareNex.Common and agree with the system's
    // tz data (zdump -v America/Indiana/Vevay, Australia/Hobart, Asia/Kabul, America/Anchorage).
    public class TzTimeZoneTests
    {
        private static DateTime Utc(string s)
        {
            return DateTime.SpecifyKind(DateTime.Parse(s, CultureInfo.InvariantCulture), DateTimeKind.Utc);
        }

        [Theory]
        // US rules, 2007: Mar Sun>=8 and Nov Sun>=1 at 2:00 wall on the -5:00 row (E%sT).
        [InlineData("America/Indiana/Vevay", "2007-03-11 06:59:59", "-05:00", false)]
        [InlineData("America/Indiana/Vevay", "2007-03-11 07:00:00", "-04:00", true)]
        [InlineData("America/Indiana/Vevay", "2007-11-04 05:59:59", "-04:00", true)]
        [InlineData("America/Indiana/Vevay", "2007-11-04 06:00:00", "-05:00", false)]
        // AT rules, 2007: end Mar lastSun, start Oct Sun>=1, both at 2:00 standard time on +10:00.
        [InlineData("Australia/Hobart", "2007-03-24 15:59:59", "11:00", true)]
        [InlineData("Australia/Hobart", "2007-03-24 16:00:00", "10:00", false)]
        [InlineData("Australia/Hobart", "2007-10-06 15:59:59", "10:00", false)]
        [InlineData("Australia/Hobart", "2007-10-06 16:00:00", "11:00", true)]
        // No rules: LMT 4:36:48 until 1890 Jan 1, 4:00 until 1945 Jan 1, then 4:30.
        [InlineData("Asia/Kabul", "1889-12-31 19:23:11", "04:36:48", false)]
        [InlineData("Asia/Kabul", "1889-12-31 19:23:12", "04:00", false)]
        [InlineData("Asia/Kabul", "1944-12-31 19:59:59", "04:00", false)]
        [InlineData("Asia/Kabul", "1944-12-31 20:00:00", "04:30", false)]
        // The -10:00 AH%sT row ends 1983 Oct 30 2:00 wall, the moment the US rule ends AHDT:
        // 11:00 UT, from where YST (-9:00) holds.
        [InlineData("US/Alaska", "1983-10-30 10:59:59", "-09:00", true)]
        [InlineData("US/Alaska", "1983-10-30 11:00:00", "-09:00", false)]
        public void OffsetAndSavingAtInstant(string zone, string utc, string offset, bool dst)
        {
            TzTimeZone tz = TzTimeZone.GetTimeZone(zone);

            Assert.Equal(TimeSpan.Parse(offset, CultureInfo.InvariantCulture), tz.GetUtcOffset(Utc(utc)));
            Assert.Equal(dst, tz.IsDaylightSavingTime(Utc(utc)));
        }

        [Fact]
        public void NamesAndDaylightChanges()
        {
            TzTimeZone vevay = TzTimeZone.GetTimeZone("America/Indiana/Vevay");
            Assert.Equal("EST", vevay.StandardName);
            Assert.Equal("EDT", vevay.DaylightName);
            DaylightTime north = vevay.GetDaylightChanges(2007);
            Assert.Equal(new DateTime(2007, 3, 11, 2, 0, 0), north.Start);
            Assert.Equal(new DateTime(2007, 11, 4, 2, 0, 0), north.End);
            Assert.Equal(TimeSpan.FromHours(1), north.Delta);

            // Southern hemisphere: the saving that ends in March began the year before.
            DaylightTime south = TzTimeZone.GetTimeZone("Australia/Hobart").GetDaylightChanges(2007);
            Assert.Equal(new DateTime(2007, 10, 7, 2, 0, 0), south.Start);
            Assert.Equal(new DateTime(2007, 3, 25, 3, 0, 0), south.End);
        }

        [Fact]
        public void ConvertsByThisZone()
        {
            TzTimeZone tz = TzTimeZone.GetTimeZone("America/Indiana/Vevay");

            Assert.Equal(new DateTime(2007, 7, 1, 8, 0, 0), tz.ToLocalTime(Utc("2007-07-01 12:00:00")));
            Assert.Equal(Utc("2007-01-15 13:00:00"), tz.ToUniversalTime(new DateTime(2007, 1, 15, 8, 0, 0)));
            // 1:30 on 2007-11-04 comes twice; the first (EDT) is taken.
            Assert.Equal(Utc("2007-11-04 05:30:00"), tz.ToUniversalTime(new DateTime(2007, 11, 4, 1, 30, 0)));
        }

        [Fact]
        public void UnknownNameFails()
        {
            Assert.Throws<ArgumentException>(() => TzTimeZone.GetTimeZone("Europe/Atlantis"));
        }
    }
}
