/*
 * The tests round-trip a chart window's areas through XML. The static constructor loads FML.dll
 * from a fresh temporary Plugins folder once, before any chart binds. BarsManager supplies the
 * same synthetic bars for any request, and BoundChart configures a ChartWinControl around a
 * formula string and rebinds it. The one test saves a two-area chart whose second area has a
 * customised study style. It then loads that XML into a chart bound with only the main area and
 * checks that the formulas, the area split and the style all come back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Xml;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
using Melsator.Finance.Win;
using Xunit;

namespace BrareNex.Tests
{
    // The chart window's areas as templates and desktops keep them: a data manager hands it bars,
    // DefaultFormulas names the areas' formulas (FML.dll loaded from a Plugins folder), and the
    // areas go to XML with their studies' styles, which the job tests do not look at.
    public class ChartTests
    {
        static ChartTests()
        {
            // The GUID suffix gives each process its own folder, so the copy never meets a FML.dll
            // left behind by an earlier run.
            string sDir = Path.Combine(Path.GetTempPath(), "BrareNexChartPlugins" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FML.dll"), Path.Combine(sDir, "FML.dll"));
            PluginManager.Load(sDir);
        }

        // 30 daily bars from 1 Jan 2020: close 10, 11, ... 39; open 0.5 below, high and low 1 above
        // and below the close.
        class BarsManager : DataManagerBase
        {
            /// <summary>
            /// Code, count and cycle are ignored, so every call returns the same 30 bars.
            /// </summary>
            public override IDataProvider GetData(string code, int count, DataCycle dc)
            {
                double[] c = Enumerable.Range(0, 30).Select(i => 10.0 + i).ToArray();
                CommonDataProvider cdp = new CommonDataProvider(this);
                // Columns go open, high, low, close, volume (a flat 1000), OA dates, and the close
                // again as the seventh column.
                cdp.LoadBinary(new[] { c.Select(x => x - 0.5).ToArray(), c.Select(x => x + 1).ToArray(), c.Select(x => x - 1).ToArray(), c,
                    c.Select(x => 1000.0).ToArray(), Enumerable.Range(0, 30).Select(i => new DateTime(2020, 1, 1).AddDays(i).ToOADate()).ToArray(), c });
                return cdp;
            }
        }

        static ChartWinControl BoundChart(string formulas, BarsManager dm)
        {
            ChartWinControl c = new ChartWinControl();
            c.Size = new Size(500, 400);
            c.ShowHorizontalGrid = c.ShowVerticalGrid = ShowLineMode.hide;
            c.Symbol = "TEST";
            c.StockBars = 150;
            c.IntraDataManager = c.HistoryDataManager = dm;
            c.CurrentDataCycle = new DataCycle(DataCycleBase.Day, 1);
            // "3;1" matches the two areas in the formula strings used here; the loaded chart must
            // report it back unchanged.
            c.AreaPercent = "3;1";
            c.DefaultFormulas = formulas;
            // Called last, after every property that binding may read has been set.
            c.NeedRebind();
            return c;
        }

        [Fact]
        public void AreasGoToXmlAndBackWithFormulasParametersAndStyles()
        {
            // The semicolon splits areas, so Areas[1] holds HILO20(7). Its first formula gets the
            // "HI" style that must survive the round trip.
            ChartWinControl c = BoundChart("MAIN|CMA(3,1)@t;HILO20(7)", new BarsManager());
            c.Chart.Areas[1].Formulas[0].StudyExtendedProperties["HI"] = new FormulaDataExtendedProperties
                { StudyColor = Color.Red, LineStyle = DashStyle.Dot, LineWidth = 3, InheritLineWidth = false };
            XmlDocument xd = new XmlDocument();
            XmlElement xRoot = xd.CreateElement("Root");
            xd.AppendChild(xRoot);
            c.Chart.SaveAreasToXml(xRoot);

            ChartWinControl c2 = BoundChart("MAIN", new BarsManager());
            // Bound with "MAIN" alone, the second chart has no initialized areas until the XML is
            // loaded.
            Assert.False(c2.Chart.AreAreasInitialized());
            c2.Chart.LoadAreasFromXml(xRoot);
            // The asserts read DefaultFormulas and AreaPercent after this call, so it is what
            // carries the loaded areas back into those properties.
            c2.SaveChartProperties();

            Assert.True(c2.Chart.AreAreasInitialized());
            Assert.Equal("MAIN|CMA(3,1)@t;HILO20(7)", c2.DefaultFormulas);
            Assert.Equal("3;1", c2.AreaPercent);
            Assert.True(c2.Chart.MainArea.IsMain());
            FormulaDataExtendedProperties p = c2.Chart.Areas[1].Formulas[0].StudyExtendedProperties["HI"];
            // Compared through ToArgb because Color equality also weighs whether the colour is a
            // named one, which a value read back from XML may not be.
            Assert.Equal(Color.Red.ToArgb(), p.StudyColor.ToArgb());
            Assert.Equal(DashStyle.Dot, p.LineStyle);
            Assert.Equal(3, p.LineWidth);
            Assert.False(p.InheritLineWidth);
        }
    }
}
