using System;
using System.IO;
using System.Linq;
using cAstro;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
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

        // ASTCYCLE as the program gets it: FML.dll, cAstro.dll and its dllmap config in the Plugins
        // folder of ConfigPath as the program builds it (moved under a temporary root), loaded by
        // PluginManager in a domain whose base folder has no cAstro.dll, as BrareNex.exe's has none.
        [Fact]
        public void AstCycleRunsFromThePluginsFolderOfTheProgramsConfigPath()
        {
            string root = ProgramRun.NewConfig(), app = Path.Combine(root, "app");
            Directory.CreateDirectory(app);
            foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => !Path.GetFileName(f).StartsWith("cAstro")))
                File.Copy(f, Path.Combine(app, Path.GetFileName(f)));
            AppDomain domain = AppDomain.CreateDomain("astro", null, new AppDomainSetup { ApplicationBase = app });
            domain.SetData("root", root);
            domain.SetData("bin", AppDomain.CurrentDomain.BaseDirectory);
            domain.DoCallBack(RunAstCycle);
            double[] values = (double[])domain.GetData("values");
            AppDomain.Unload(domain);
            Directory.Delete(root, true);

            // Mars heliocentric at 0:00 UT (swetest -hel -emos).
            Assert.Equal(new[] { 214.1313, 214.6107, 215.0908 }, values.Select(v => Math.Round(v, 4)));
        }

        static void RunAstCycle()
        {
            AppDomain d = AppDomain.CurrentDomain;
            string sRelative = BrareNexGlobalSettings.ConfigPath.Substring(BrareNexGlobalSettings.CommonAppData.Length + 1);
            string sPlugins = Path.Combine((string)d.GetData("root"), sRelative, "Plugins");
            Directory.CreateDirectory(sPlugins);
            foreach (string f in new[] { "FML.dll", "cAstro.dll", "cAstro.dll.config" })
                File.Copy(Path.Combine((string)d.GetData("bin"), f), Path.Combine(sPlugins, f));
            PluginManager.Load(sPlugins);
            double[] date = Enumerable.Range(0, 3).Select(i => new DateTime(2020, 1, 1).AddDays(i).ToOADate()).ToArray();
            double[] price = { 10, 10, 10 };
            var dp = new CommonDataProvider(null);
            dp.LoadBinary(new[] { price, price, price, price, price, date, price });
            d.SetData("values", FormulaBase.GetFormulaByName("ASTCYCLE(MAR,HELIO,ECLIPTIC,0)").Run(dp)[0].Data);
        }
    }
}
