/*
 * Runs the program through ProgramRun on fresh config folders to check the application settings
 * dialog, the View and Help menus and the crash path of the main window. Run takes an action and a
 * second callback used to register dialog answers or to mark a crash as expected; the returned
 * run's Boxes and Crash hold the message boxes shown and the crash text. The settings test starts
 * the program twice on one folder so the second start reads what the first saved. Process-wide
 * state a test changes, the PATH variable and FrmAbout's static message, is put back in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BrareNex.UI;
using Crownwood.DotNetMagic.Docking;
using Xunit;

namespace BrareNex.Tests
{
    // Application settings, the View menu, the Help menu and the crash dialog of the main window.
    [Collection("Program")]
    public class JobsSettingsTests
    {
        /// <summary>
        /// Sender and arguments passed to each menu handler called by name.
        /// </summary>
        static readonly object[] Menu = { null, EventArgs.Empty };

        /// <summary>
        /// Casts a member read by ProgramRun.Get to the expected type; a wrong type throws
        /// InvalidCastException.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            return (T)ProgramRun.Get(o, name);
        }

        [Fact]
        public void ApplicationSettingsAreSavedToCfgXmlAndReadBackAtTheNextStart()
        {
            string config = ProgramRun.NewConfig();
            ProgramRun.Run(config, run =>
            {
                run.Call("miConfigurationAppSettings_Activate", Menu);
                XmlDocument cfg = new XmlDocument();
                // Cfg.xml is read while the program still runs, so OK in the dialog must write it
                // at once, not only at exit.
                cfg.Load(Path.Combine(config, "Cfg.xml"));
                Assert.Equal("45", cfg.DocumentElement.GetAttribute("iDADMinutes"));
                Assert.Equal("True", cfg.DocumentElement.GetAttribute("bReconnectOnDisconnection"));
            }, run => run.Answer<FrmApplicationSettings>(f =>
            {
                Get<CheckBox>(f, "_cbReconnect").Checked = true;
                Get<NumericUpDown>(f, "_nudInterval").Value = 60;
                Get<NumericUpDown>(f, "_nudMinutes").Value = 45;
                Get<CheckBox>(f, "_cbConfirmDesktopName").Checked = true;
                ProgramRun.Click(f, "_btOK");
            }));

            decimal minutes = 0, interval = 0;
            bool reconnect = false, askName = false;
            // Second start on the same folder: the dialog must open with the saved values, and
            // Cancel leaves them untouched.
            ProgramRun.Run(config, run => run.Call("miConfigurationAppSettings_Activate", Menu), run => run.Answer<FrmApplicationSettings>(f =>
            {
                reconnect = Get<CheckBox>(f, "_cbReconnect").Checked;
                interval = Get<NumericUpDown>(f, "_nudInterval").Value;
                minutes = Get<NumericUpDown>(f, "_nudMinutes").Value;
                askName = Get<CheckBox>(f, "_cbConfirmDesktopName").Checked;
                ProgramRun.Click(f, "_btCancel");
            }));
            // NumericUpDown values are decimals, hence 60m and 45m in the expected array.
            Assert.Equal(new object[] { true, 60m, 45m, true }, new object[] { reconnect, interval, minutes, askName });
            Directory.Delete(config, true);
        }

        [Fact]
        public void ViewMenuHidesAndShowsBarsAndPanelsAndRestoreDefaultsBringsThePanelsBack()
        {
            string config = ProgramRun.NewConfig();
            ProgramRun.Run(config, run =>
            {
                // One call per item hides each of the five, so all are shown by default.
                foreach (string item in new[] { "miViewStatusBar_Activate", "miViewMainMenu_Activate", "miViewToolbarStandard_Activate", "miViewSymbols_Activate", "miViewTools_Activate" })
                    run.Call(item, Menu);
                // The bars are Controls, while the docked panels are DotNetMagic Content objects
                // with their own Visible flag.
                Assert.False(Get<Control>(run.Main, "sBar").Visible);
                Assert.False(Get<Control>(run.Main, "mMenu").Visible);
                Assert.False(Get<Control>(run.Main, "tbStandard").Visible);
                Assert.False(Get<Content>(run.Main, "cSymbols").Visible);
                Assert.False(Get<Content>(run.Main, "cTools").Visible);

                // Restore Defaults docks the three panels again; the bars keep their state.
                run.Call("miViewRestoreDefaults_Activate", Menu);
                Assert.True(Get<Content>(run.Main, "cSymbols").Visible);
                Assert.True(Get<Content>(run.Main, "cTools").Visible);
                // cObjects was never hidden but must still be shown after Restore Defaults.
                Assert.True(Get<Content>(run.Main, "cObjects").Visible);

                // Toggling again brings the status bar and main menu back.
                run.Call("miViewStatusBar_Activate", Menu);
                run.Call("miViewMainMenu_Activate", Menu);
                Assert.True(Get<Control>(run.Main, "sBar").Visible);
                Assert.True(Get<Control>(run.Main, "mMenu").Visible);
            });
            Directory.Delete(config, true);
        }

        [Fact]
        public void HelpMenuShowsTheAboutBoxAndReportsMissingHelpFilesAndLinksItCannotOpen()
        {
            string config = ProgramRun.NewConfig();
            // No program on PATH to open a web page: each link is then reported with its address.
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", config);
            List<string> shown = new List<string>();
            ProgramRun run;
            try
            {
                run = ProgramRun.Run(config, r =>
                {
                    r.Call("miHelpAbout_Activate", Menu);
                    // The one about box shows the sign-in state of the moment it opens.
                    FrmAbout.AuthenticationMessage = "AUTHENTICATED(username:u)";
                    r.Call("miHelpAbout_Activate", Menu);
                    foreach (string item in new[] { "miHelpHelp_Activate", "miHelpFSH_Activate", "miHelpGettingStarted_Activate",
                        "miHelpSupportBoard_Activate", "miHelpOnlineDocumentation_Activate", "miHelpUpdate_Activate", "miHelpBuy_Activate" })
                        r.Call(item, Menu);
                }, r =>
                {
                    // Two answers are queued, one per About call, taken in the order the boxes
                    // open.
                    for (int i = 0; i < 2; i++)
                        r.Answer<FrmAbout>(f =>
                        {
                            shown.Add(Get<Label>(f, "_lbAuthentication").Text);
                            ProgramRun.Click(f, "_btOK");
                        });
                });
            }
            finally
            {
                // Restored even if Run throws, since PATH and the static message are shared by the
                // whole process and the tests of the collection.
                Environment.SetEnvironmentVariable("PATH", path);
                FrmAbout.AuthenticationMessage = "NOT AUTHENTICATED";
            }
            Assert.Equal(new[] { "NOT AUTHENTICATED", "AUTHENTICATED(username:u)" }, shown);
            // Help files are looked up under the program's start folder; with none there, the
            // first three items each report the full path.
            string help = Path.Combine(Application.StartupPath, "Help");
            List<string> expected = new List<string>
            {
                "File not found!: File not found: \"" + Path.Combine(help, "brarenex.chm") + "\"",
                "File not found!: File not found: \"" + Path.Combine(help, "brarenex_scr_help.doc") + "\"",
                "File not found!: File not found: \"" + Path.Combine(Application.StartupPath, "GettingStarted", "GettingStartedw.htm") + "\"",
            };
            // The four web items fail in menu order: support board, online documentation, update
            // and buy.
            foreach (string page in new[] { "forum/", "Documentation.aspx", "Download.aspx", "User/User_Services.aspx" })
                expected.Add("Failed to open web page.: Failed to open \"http://www.chartsoft.example/" + page
                    + "\" page. This can be caused by security policy on your PC. Please try to open it manually.");
            // The last box is the exit question asked when the run closes the program normally,
            // unlike the crash case below.
            expected.Add("Close application: Do you really want to exit?");
            // Boxes holds each message box as caption, colon, text.
            Assert.Equal(expected, run.Boxes);
            Directory.Delete(config, true);
        }

        [Fact]
        public void AnUnhandledErrorShowsTheCrashDialogThenClosesTheProgramWithoutAskingAndSavesItsFiles()
        {
            string config = ProgramRun.NewConfig();
            ProgramRun run = ProgramRun.Run(config, r =>
            {
                // Exit confirmation is switched on, so the empty Boxes below shows the crash path
                // skips it.
                MainForm.AppConfig.PEOConfirmOnExit = true;
                // An error in a window's event, as a chart's painting may throw.
                PaintEventHandler paint = null;
                paint = delegate
                {
                    // The handler removes itself before throwing, so the error is raised only on
                    // the first paint.
                    r.Main.Paint -= paint;
                    throw new InvalidOperationException("chart went wrong");
                };
                r.Main.Paint += paint;
                // Invalidate only queues a paint, so the error is raised from the message loop
                // rather than inside this callback.
                r.Main.Invalidate();
            }, r => r.CrashExpected = true);
            // The crash text starts with the exception message and a CRLF, followed by a trace
            // naming this test class, where the throwing delegate lives.
            Assert.StartsWith("chart went wrong\r\n", run.Crash);
            Assert.Contains("JobsSettingsTests", run.Crash);
            // No "Do you really want to exit?" on a forced close.
            Assert.Empty(run.Boxes);
            // Both configuration files must exist after the forced close.
            Assert.True(File.Exists(Path.Combine(config, "Groups.xml")));
            Assert.True(File.Exists(Path.Combine(config, "Cfg.xml")));
            Directory.Delete(config, true);
        }
    }
}
