using cAstro;
using Xunit;

namespace BrareNex.Tests
{
    // Expected longitudes are swetest's (Debian package swetest, Moshier ephemeris).
    public class AstroTests
    {
        static double Longitude(short day, short month, short year, short hour, short min, string body)
        {
            var astro = new clAstro();
            var pldata = new double[6];
            Assert.True(astro.ast(day, month, year, hour, min, astro.iplanet(body), 0, ref pldata) >= 0);
            return pldata[0];
        }

        [Fact]
        public void SunAtJ2000()
        {
            Assert.Equal(280.3689, Longitude(1, 1, 2000, 12, 0, "SUN"), 2);
        }

        [Fact]
        public void MoonAndJupiterOnAnotherDate()
        {
            Assert.Equal(121.5689, Longitude(15, 6, 2010, 6, 30, "MOON"), 2);
            Assert.Equal(1.1271, Longitude(15, 6, 2010, 6, 30, "JUP"), 2);
        }

        [Fact]
        public void PlanetNamesMapToBodyNumbers()
        {
            var astro = new clAstro();
            string[] names = { "SUN", "MOON", "MER", "VEN", "MAR", "JUP", "SAT", "URA", "NEP", "PLU", "ear" };
            int[] numbers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 14 };
            for (int i = 0; i < names.Length; i++)
                Assert.Equal(numbers[i], astro.iplanet(names[i]));
            // An unknown name, or one with spaces around it, falls through to Mars.
            Assert.Equal(4, astro.iplanet("XYZ"));
            Assert.Equal(4, astro.iplanet(" sun"));
        }
    }
}
