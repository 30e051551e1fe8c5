using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
using Melsator.Finance.Objects;
using Melsator.Finance.Win;
using Xunit;

namespace BrareNex.Tests
{
    // The chart window as CtrlChart drives it: a data manager hands it bars, DefaultFormulas names
    // the areas' formulas (FML.dll loaded from a Plugins folder), NeedRebind binds and runs them,
    // the window paints; areas go to XML for templates and desktops; drawing objects to strings.
    public class ChartTests
    {
        static ChartTests()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "BrareNexChartPlugins" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FML.dll"), Path.Combine(sDir, "FML.dll"));
            PluginManager.Load(sDir);
        }

        // 30 daily bars from 1 Jan 2020: close 10, 11, ... 39; open 0.5 below, high and low 1 above
        // and below the close. It records what the chart asked for.
        class BarsManager : DataManagerBase
        {
            public string Code;
            public int Count;
            public DataCycle Cycle;

            public override IDataProvider GetData(string code, int count, DataCycle dc)
            {
                Code = code;
                Count = count;
                Cycle = dc;
                double[] c = Enumerable.Range(0, 30).Select(i => 10.0 + i).ToArray();
                CommonDataProvider cdp = new CommonDataProvider(this);
                cdp.LoadBinary(new[] { c.Select(x => x - 0.5).ToArray(), c.Select(x => x + 1).ToArray(), c.Select(x => x - 1).ToArray(), c,
                    c.Select(x => 1000.0).ToArray(), Enumerable.Range(0, 30).Select(i => new DateTime(2020, 1, 1).AddDays(i).ToOADate()).ToArray(), c });
                return cdp;
            }
        }

        class MouseChart : ChartWinControl
        {
            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        static MouseChart BoundChart(string formulas, BarsManager dm)
        {
            MouseChart c = new MouseChart();
            c.Size = new Size(500, 400);
            c.ShowHorizontalGrid = c.ShowVerticalGrid = ShowLineMode.hide;
            c.Symbol = "TEST";
            c.StockBars = 150;
            c.IntraDataManager = c.HistoryDataManager = dm;
            c.CurrentDataCycle = new DataCycle(DataCycleBase.Day, 1);
            c.AreaPercent = "3;1";
            c.DefaultFormulas = formulas;
            c.NeedRebind();
            return c;
        }

        static bool Near(Bitmap bmp, PointF p, Color c)
        {
            for (int dx = -1; dx <= 1; dx++)
                for (int dy = -1; dy <= 1; dy++)
                    if (bmp.GetPixel((int)p.X + dx, (int)p.Y + dy).ToArgb() == c.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void BindsBarsRunsFormulaByNameAndDrawsThem()
        {
            BarsManager dm = new BarsManager();
            MouseChart c = BoundChart("MAIN@t;CMA(2,0)", dm);

            Assert.Equal("TEST", dm.Code);
            Assert.Equal(150, dm.Count);
            Assert.Equal(new DataCycle(DataCycleBase.Day, 1), dm.Cycle);
            // CMA(2,0): the mean of the bar midpoints (= the close) over 2 bars, not shifted.
            FormulaData fd = c.Chart.Areas[1].FormulaDataArray[0];
            Assert.True(double.IsNaN(fd[0]));
            Assert.Equal(14.5, fd[5], 6);
            Assert.Equal(38.5, fd[29], 6);

            using (Bitmap bmp = new Bitmap(500, 400))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, 500, 400));
                Rectangle r = c.Chart.MainArea.PlotRectangle;
                int iUp = 0;
                for (int x = r.Left + 1; x < r.Right; x++)
                    for (int y = r.Top + 1; y < r.Bottom; y++)
                        if (bmp.GetPixel(x, y).ToArgb() == Color.Green.ToArgb())
                            iUp++;
                // Every bar rises: 30 green candles of at least a 3-pixel wick each.
                Assert.True(iUp > 90, iUp + " green pixels");
                FormulaArea fa = c.Chart.Areas[1];
                Assert.True(Near(bmp, new PointF(c.Chart.IndexToX(29), fa.ValueToY(38.5)), Color.Blue));
            }
        }

        [Fact]
        public void AreasGoToXmlAndBackWithFormulasParametersAndStyles()
        {
            MouseChart c = BoundChart("MAIN|CMA(3,1)@t;HILO20(7)", new BarsManager());
            c.Chart.Areas[1].Formulas[0].StudyExtendedProperties["HI"] = new FormulaDataExtendedProperties
                { StudyColor = Color.Red, LineStyle = DashStyle.Dot, LineWidth = 3, InheritLineWidth = false };
            XmlDocument xd = new XmlDocument();
            XmlElement xRoot = xd.CreateElement("Root");
            xd.AppendChild(xRoot);
            c.Chart.SaveAreasToXml(xRoot);

            MouseChart c2 = BoundChart("MAIN", new BarsManager());
            Assert.False(c2.Chart.AreAreasInitialized());
            c2.Chart.LoadAreasFromXml(xRoot);
            c2.SaveChartProperties();

            Assert.True(c2.Chart.AreAreasInitialized());
            Assert.Equal("MAIN|CMA(3,1)@t;HILO20(7)", c2.DefaultFormulas);
            Assert.Equal("3;1", c2.AreaPercent);
            Assert.True(c2.Chart.MainArea.IsMain());
            FormulaDataExtendedProperties p = c2.Chart.Areas[1].Formulas[0].StudyExtendedProperties["HI"];
            Assert.Equal(Color.Red.ToArgb(), p.StudyColor.ToArgb());
            Assert.Equal(DashStyle.Dot, p.LineStyle);
            Assert.Equal(3, p.LineWidth);
            Assert.False(p.InheritLineWidth);

            // Names no plug-in serves are skipped, and an area left without formulas goes.
            c2.DefaultFormulas = "MAIN|NATIVE.MA(3)@t;Extend.BB;CMA(2,0)";
            Assert.Equal("MAIN@t;CMA(2,0)", c2.DefaultFormulas);
        }

        [Fact]
        public void LineDrawnWithTheToolGoesToAStringAndBackAndIsCopied()
        {
            MouseChart c = BoundChart("MAIN", new BarsManager());
            ObjectToolPanel otp = new ObjectToolPanel();
            ObjectManager om = new ObjectManager(c, new PropertyGrid(), otp, new ObjectTree());
            otp.LineTool = true;
            Rectangle r = c.Chart.MainArea.PlotRectangle;
            c.Drag(new Point(r.Left + 20, r.Top + 20), new Point(r.Right - 20, r.Bottom - 20));

            LineObject o = Assert.Single(om.Objects);
            Assert.True(o.Date1 < o.Date2 && o.Price1 > o.Price2, o.Date1 + " " + o.Date2 + " " + o.Price1 + " " + o.Price2 + " " + r);
            Assert.Same(o, om.SelectedObject);

            MouseChart c2 = BoundChart("MAIN", new BarsManager());
            ObjectManager om2 = new ObjectManager(c2, new PropertyGrid(), new ObjectToolPanel(), new ObjectTree());
            om2.LoadObjectFromString("TEST", om.SaveObjectToString("TEST"), false);
            LineObject o2 = Assert.Single(om2.Objects);
            Assert.Equal(new object[] { o.Date1, o.Price1, o.Date2, o.Price2, o.LineColor.ToArgb(), o.LineWidth },
                new object[] { o2.Date1, o2.Price1, o2.Date2, o2.Price2, o2.LineColor.ToArgb(), o2.LineWidth });

            om.Copy();
            om2.Paste();
            Assert.Equal(2, om2.Objects.Count);
            Assert.True(om2.IsClipboardObject);

            om2.LoadObjectFromString("TEST", "", false);
            Assert.Empty(om2.Objects);
        }
    }
}
