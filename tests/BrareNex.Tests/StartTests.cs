using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace BrareNex.Tests
{
    // The start as a user gets it on a new machine: Main runs the single-instance check, the
    // preloader (which builds MainForm through CreateMainForm), Application.Run, and the two start
    // ticks (desktop chooser, login form); the window is then closed as File > Exit does.
    [Collection("Program")]
    public class StartTests
    {
        [Fact]
        public void MainStartsOnANewMachineShowsTheMainWindowAndSavesItsSettingsOnClose()
        {
            string sConfig = ProgramRun.NewConfig();
            Directory.CreateDirectory(Path.Combine(sConfig, "Plugins"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FML.dll"), Path.Combine(sConfig, "Plugins", "FML.dll"));
            bool shown = false, treeDocked = false, loginShown = true;
            ProgramRun.Run(sConfig, run =>
            {
                shown = run.Main.Visible;
                treeDocked = ((Control)ProgramRun.Get(run.Main, "tvSymbols")).FindForm() == run.Main;
                Form login = (Form)ProgramRun.Get(run.Main, "lForm");
                loginShown = login != null && login.Visible;
            });

            Assert.True(shown);
            Assert.True(treeDocked);
            // Connect on start-up is off until the user ticks it.
            Assert.False(loginShown);
            // Closing saved the settings into ConfigPath: the empty ROOT group and the config.
            XmlDocument groups = new XmlDocument();
            groups.Load(Path.Combine(sConfig, "Groups.xml"));
            Assert.Equal("ROOT", groups.DocumentElement["Name"].InnerText);
            Assert.True(File.Exists(Path.Combine(sConfig, "Cfg.xml")));
            Assert.True(File.Exists(Path.Combine(sConfig, "Tickers.xml")));
            Directory.Delete(sConfig, true);
        }
    }
}
