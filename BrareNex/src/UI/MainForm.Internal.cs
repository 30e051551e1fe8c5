/*
 * Starts the application and keeps the main window's status bar, docking panes, menus and saved
 * desktops in step with the charts and data feeds. Main refuses to start a second copy, sets the
 * culture and the exception handlers, initializes SymbolDataManager, shows the preloader and then
 * runs the form the preloader exposes. Several entry points check InvokeRequired and hand the work
 * to a worker method on the UI thread, using Invoke or BeginInvoke. The per-chart setters act only
 * when the GUID they are given equals sCurrentChartGUID. Desktop handling captures every tab of
 * tgWorkPlace into a BrareNexDesktop and may store it in dCollection, and ApplyDesktop pauses the
 * data processor while it replaces all charts.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Melsator.Finance;
using Melsator.Finance.Objects;
using TD.SandBar;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using BrareNex.Common;
using BrareNex.Collections;
using BrareNex.DataFeed;

using System.IO;
using System;
using Crownwood.DotNetMagic.Menus;
using Microsoft.Win32;

namespace BrareNex.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Lazily created configuration: the first read builds a Config, calls Load, then sets
        /// AppDataFolder to the global config path, and later reads return the same instance.
        /// </summary>
        static public Config AppConfig
        {
            get
            {
                if (applicationConfig == null)
                {
                    applicationConfig = new Config();
                    applicationConfig.Load();
                    applicationConfig.AppDataFolder = BrareNexGlobalSettings.ConfigPath;
                }

                return applicationConfig;
            }
        }

        /// <summary>
        /// Startup order matters: the culture, visual styles and exception handlers are set before
        /// any feed or form exists, and ClearObjects runs both before startup and after the message
        /// loop ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A second launch shows an information box and exits before anything is initialized.
            if (AlreadyRunning)
            {
                MessageBox.Show("One copy of the program has been already launched.", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Fixes the UI culture to en-US, so later culture-dependent formatting, such as the
            // desktop creation date, follows that culture rather than the machine's settings.
            System.Windows.Forms.Application.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(true);

            ClearObjects();

            FormulaHelper.Root = BrareNexGlobalSettings.ConfigPath;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            SymbolDataManager.Initialize();
            // The preloader runs modally first; once it closes, the message loop runs on the form
            // that FrmPreloader.Instance.MainForm holds.
            new FrmPreloader().ShowDialog();
            System.Windows.Forms.Application.Run(FrmPreloader.Instance.MainForm);
            ClearObjects();
        }

        /// <summary>
        /// ObjectManager must know its data path before LoadProfile runs, and both happen before
        /// the form is constructed.
        /// </summary>
        static public MainForm CreateMainForm()
        {
            ObjectManager.AppDataPath = BrareNexGlobalSettings.ConfigPath;

            ObjectManager.LoadProfile();

            return new MainForm();
        }

        /// <summary>
        /// Stores the real-time state text only for the chart that is current; it returns false
        /// whether or not the GUID matched.
        /// </summary>
        internal bool SetCurrentRTMessage(string sGUID, string sMessage)
        {
            if (sGUID != sCurrentChartGUID)
                return false;

            sRTState = sMessage;

            return false;
        }
        /// <summary>
        /// Same rule as the real-time version, but stores the history state text in sHState.
        /// </summary>
        internal bool SetCurrentHMessage(string sGUID, string sMessage)
        {
            if (sGUID != sCurrentChartGUID)
                return false;

            sHState = sMessage;
            
            return false;
        }

        /// <summary>
        /// Unlike the other per-chart setters, this one updates a control directly, so it marshals
        /// to the UI thread with a blocking Invoke, and it returns true only when the GUID matched.
        /// </summary>
        internal bool SetCurrentScale(string sGUID, double dRange, int iBars)
        {
            if (sGUID != sCurrentChartGUID)
                return false;

            if (InvokeRequired)
                Invoke(new SetScaleHandler(SetCurScale), new object[] { dRange, iBars });
            else
                SetCurScale(dRange, iBars);

            return true;
        }

        /// <summary>
        /// Records the real-time feeder name for the current chart only; the result is false in
        /// both paths.
        /// </summary>
        internal bool SetCurrentFeederRT(string sGUID, string sFeeder)
        {
            if (sGUID != sCurrentChartGUID)
                return false;

            sRTFeeder = sFeeder;
            
            return false;
        }
        /// <summary>
        /// Records the history feeder name for the current chart only; the result is false in both
        /// paths.
        /// </summary>
        internal bool SetCurrentFeederH(string sGUID, string sFeeder)
        {
            if (sGUID != sCurrentChartGUID)
                return false;

            sHFeeder = sFeeder;
            return false;
        }

        /// <summary>
        /// Mirrors the Enabled state of the chart properties menu item, in both directions.
        /// </summary>
        internal bool ChartSettingsEnabled
        {
            set
            {
                miEditProperties.Enabled = value;
            }
            get
            {
                return miEditProperties.Enabled;
            }
        }

        /// <summary>
        /// Returns the chart in the first selected tab of the active leaf and marks it active as a
        /// side effect; it returns null when no tab is selected or the tab's Tag is null, and a Tag
        /// that is not a CtrlChart makes the cast throw.
        /// </summary>
        internal CtrlChart GetActiveChart()
        {
            for (int i = 0; i < tgWorkPlace.ActiveLeaf.TabPages.Count; i++)
                if (tgWorkPlace.ActiveLeaf.TabPages[i].Selected)
                {
                    CtrlChart c = (CtrlChart)tgWorkPlace.ActiveLeaf.TabPages[i].Tag;
                    if (c != null)
                        c.SetActive();
                    return c;
                }
            return null;
        }


        /// <summary>
        /// Shows or hides the main menu control.
        /// </summary>
        internal bool MainMenuVisible
        {
            get
            {
                return mMenu.Visible;
            }
            set
            {
                mMenu.Visible = value;
            }
        }
        internal bool StatusBarVisible
        {
            get
            {
                return sBar.Visible;
            }
            set
            {
                sBar.Visible = value;
            }
        }
        /// <summary>
        /// The docking panes are shown and hidden through dManager rather than by setting Visible,
        /// so the docking layout follows the change; the getter reads the pane's own Visible state.
        /// </summary>
        internal bool SymbolsVisible
        {
            get
            {
                return cSymbols.Visible;
            }
            set
            {
                if (value)
                    dManager.ShowContent(cSymbols);
                else
                    dManager.HideContent(cSymbols);
            }
        }
        internal bool ObjectsVisible
        {
            get
            {
                return cObjects.Visible;
            }
            set
            {
                if (value)
                    dManager.ShowContent(cObjects);
                else
                    dManager.HideContent(cObjects);
            }
        }
        internal bool ToolsVisible
        {
            get
            {
                return cTools.Visible;
            }
            set
            {
                if (value)
                    dManager.ShowContent(cTools);
                else
                    dManager.HideContent(cTools);
            }
        }

        /// <summary>
        /// Returns the array itself, not a copy, so it stays null until InitializeMMPopArray has
        /// run.
        /// </summary>
        internal MenuCommand[] GetMMItems()
        {
            return popMainMenuItems;
        }


        /// <summary>
        /// Only queues the message; nothing is displayed here, and the caller does not wait.
        /// </summary>
        internal void ShowDialogMessage(string sTitle, string sMessage)
        {
            qDialogMessage.Enqueue(new WTMessage(sTitle, sMessage));
        }

        /// <summary>
        /// Shows a modal box owned by the form while holding UIMonitor, so it cannot overlap a
        /// balloon shown by _ShowMessage under the same lock.
        /// </summary>
        private void _ShowDialogMessage(string sTitle, string sMessage)
        {
            lock (UIMonitor)
            {
                MessageBox.Show(this, sMessage, sTitle);
            }
        }


        /// <summary>
        /// Queues a balloon-style message in qBaloonMessage instead of showing it at once.
        /// </summary>
        internal void ShowMessage(string sTitle, string sMessage)
        {
            qBaloonMessage.Enqueue(new WTMessage(sTitle, sMessage));
        }

        /// <summary>
        /// Explicit Enter and Exit in try/finally, which works the same as a lock block on
        /// UIMonitor.
        /// </summary>
        private void _ShowMessage(string sTitle, string sMessage)
        {
            Monitor.Enter(UIMonitor);

            try
            {
                toolTip.ShowAlways = true;
                // Clears earlier tooltips and sets an empty one on the form before Show, so the
                // new text replaces any text still on screen.
                toolTip.RemoveAll();
                toolTip.SetToolTip(this, "");

                // Draws the upper-cased title and the message near the form's bottom-left corner,
                // 20 pixels in and 20 above the bottom edge, for 3000 ms; a null title throws
                // here.
                toolTip.Show(sTitle.ToUpper() + " : " + sMessage, this, 20, Size.Height - 20, 3000);
            }
            finally
            {
                Monitor.Exit(UIMonitor);
            }
        }

        /// <summary>
        /// Asynchronous: from a worker thread it posts the refresh with BeginInvoke and returns at
        /// once, without waiting for the icons to change.
        /// </summary>
        internal void UpdateFeederStatus()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new VoidHandler(_UpdateFeederStatus));
                return;
            }

            _UpdateFeederStatus();
        }

        /// <summary>
        /// Each feeder has four consecutive images in the status bar image list, in the order
        /// Connected, Connecting, Disconnecting or Disabled, Live; for example IQ uses 0 to 3 and
        /// IB uses 8 to 11. A status without a case leaves the previous icon in place.
        /// </summary>
        void _UpdateFeederStatus()
        {
            EDFStatus iq = BrareNex.DataFeed.SymbolDataManager.Instance.IQStatus;
            switch (iq)
            {
                case EDFStatus.Live:
                    sbiIQConnectionStatus.ImageIndex = 3;
                    break;

                case EDFStatus.Connected:
                    sbiIQConnectionStatus.ImageIndex = 0;
                    break;

                case EDFStatus.Connecting:
                    sbiIQConnectionStatus.ImageIndex = 1;
                    break;

                case EDFStatus.Disconnecting:
                case EDFStatus.Disabled:
                    sbiIQConnectionStatus.ImageIndex = 2;
                    break;
            }

            // The second feeder uses indices 4 to 7.
            EDFStatus yt = BrareNex.DataFeed.SymbolDataManager.Instance.WTStatus;
            switch (yt)
            {
                case EDFStatus.Live:
                    sbiYConnectionStatus.ImageIndex = 7;
                    break;

                case EDFStatus.Connected:
                    sbiYConnectionStatus.ImageIndex = 4;
                    break;

                case EDFStatus.Connecting:
                    sbiYConnectionStatus.ImageIndex = 5;
                    break;

                case EDFStatus.Disconnecting:
                case EDFStatus.Disabled:
                    sbiYConnectionStatus.ImageIndex = 6;
                    break;
            }

            // The IB feeder uses indices 8 to 11.
            EDFStatus ib = BrareNex.DataFeed.SymbolDataManager.Instance.IBStatus;
            switch (ib)
            {
                case EDFStatus.Live:
                    sbiIBConnectionStatus.ImageIndex = 11;
                    break;

                case EDFStatus.Connected:
                    sbiIBConnectionStatus.ImageIndex = 8;
                    break;

                case EDFStatus.Connecting:
                    sbiIBConnectionStatus.ImageIndex = 9;
                    break;

                case EDFStatus.Disconnecting:
                case EDFStatus.Disabled:
                    sbiIBConnectionStatus.ImageIndex = 10;
                    break;
            }

            //Ot Button
            EDFStatus ot = BrareNex.DataFeed.SymbolDataManager.Instance.OTStatus;
            // The OT feeder uses indices 14 to 17.
            switch (ot)
            {
                case EDFStatus.Live:
                    sbiOTConnectionStatus.ImageIndex = 17;
                    break;

                case EDFStatus.Connected:
                    sbiOTConnectionStatus.ImageIndex = 14;
                    break;

                case EDFStatus.Connecting:
                    sbiOTConnectionStatus.ImageIndex = 15;
                    break;

                case EDFStatus.Disconnecting:
                case EDFStatus.Disabled:
                    sbiOTConnectionStatus.ImageIndex = 16;
                    break;
            }
        }

        /// <summary>
        /// Captures the tab group layout as a hex string and then every chart, with its current
        /// properties, in leaf order.
        /// </summary>
        internal BrareNexDesktop TakeDesktopSnapShot()
        {
            BrareNexDesktop s = new BrareNexDesktop();

            s.sTPConfig = Tools.ToHexAscii(tgWorkPlace.SaveConfigToArray());

            TabGroupLeaf wtLeaf = tgWorkPlace.ActiveLeaf;

            // Walks back from the active leaf to the first one, so the forward pass collects all
            // leaves; for leaves A, B, C with B active, the charts are added in the order A, B, C.
            while (tgWorkPlace.PreviousLeaf(wtLeaf) != null)
                wtLeaf = tgWorkPlace.PreviousLeaf(wtLeaf);

            do
            {
                for (int i = 0; i < wtLeaf.TabPages.Count; i++)
                {
                    ((CtrlChart)wtLeaf.TabPages[i].Tag).ChartControl.SaveChartProperties();
                    // Each tab's Tag is assumed to be a CtrlChart; its properties are saved before
                    // AddChart so the snapshot holds their current values.
                    s.AddChart((CtrlChart)wtLeaf.TabPages[i].Tag);
                }

                wtLeaf = tgWorkPlace.NextLeaf(wtLeaf);
            } while (wtLeaf != null);
            return s;
        }

        /// <summary>
        /// Decides whether the current layout should be stored before it is replaced, prompting for
        /// a name and an overwrite when the settings ask for it.
        /// </summary>
        private void CheckNeedSaveDesktop()
        {
            BrareNexDesktop s = TakeDesktopSnapShot();

            //Check any charts exits
            if (s.ChartsColletion.Count == 0)
                return;

            // bSameDesktop stays true unless the desktop has a name and a stored desktop's Compare
            // returns true against the snapshot; an unnamed layout never looks for a match.
            bool bSameDesktop = true;
            s.sName = bDesktopName ? sDesktopName : "New Desktop";

            if (bDesktopName)
                foreach (BrareNexDesktop wd in dCollection.Collection)
                    if (s.Compare(wd))
                    {
                        bSameDesktop = false;
                        break;
                    }

            //Check Settings for ApplyDesktop
            bool bNeedSave = true;

            // Without confirmation, DoNotSave skips the save and every other mode saves when
            // bSameDesktop is true. With confirmation, the Yes/No prompt appears only when
            // bSameDesktop is true.
            if (!AppConfig.PEOConfirmDesktopSave)
            {
                if (AppConfig.PEODesktopSaveMode == DesktopSaveMode.DoNotSave)
                    bNeedSave = false;
                else
                    bNeedSave = bSameDesktop;
            }
            else
            {
                if (bSameDesktop)
                    bNeedSave = MessageBox.Show(this, "Do you want to save your current desktop?", "Save desktop", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                else
                    bNeedSave = false;
            }

            if (bNeedSave)
            {
                // When name confirmation is off, the first pass keeps the proposed name and skips
                // the dialog. Every later pass, such as after a No on the overwrite prompt, shows
                // the name dialog.
                bool bOnceName = !AppConfig.PEOConfirmDesktopName;
                while (true)
                {
                    FrmItemName frmName = new FrmItemName(FrmItemName.DesktopUICaption, s.sName);
                    frmName.SetNamesCollection(FrmItemName.ECollectionType.eDesktop, dCollection.Names);
                    if (!bOnceName)
                        if (frmName.ShowDialog(this) != DialogResult.OK)
                            return;

                    // The chosen name comes from a static member of FrmItemName, not from the
                    // instance just shown.
                    if (!bOnceName)
                        s.sName = FrmItemName.sName;
                    bOnceName = false;

                    // The creation date is stamped on each pass, using the current culture's
                    // default date and time format.
                    s.sCreationData = DateTime.Now.ToString();

                    // The loop ends when overwriting needs no confirmation or the name is new.
                    // Otherwise Cancel aborts without saving, Yes accepts the name, and No asks
                    // for another name.
                    if (AppConfig.PEORewriteDesktopNoConfirmation || !dCollection.IsDesktopExists(s.sName))
                        break;
                    else
                    {
                        DialogResult dr = MessageBox.Show(this, "Desktop named '" + s.sName + "' already exists! Do you wish to continue and rewrite old desktop with new one?",
                            "Build Desktop", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (dr == DialogResult.Cancel)
                            return;
                        if (dr == DialogResult.Yes)
                            break;
                    }
                }

                // The desktop is added, marked as the last one used and written out, and the form
                // then takes on its name.
                dCollection.AddDesktop(s);
                dCollection.SetLastDesktop(s.sName);
                dCollection.Save();
                sDesktopName = s.sName;

            }
        }

        /// <summary>
        /// The offer to save the current desktop comes before any chart is closed, because the
        /// snapshot reads the open tabs.
        /// </summary>
        internal void ApplyDesktop(BrareNexDesktop wd)
        {
            CheckNeedSaveDesktop();
            // The data processor is paused while charts are torn down and rebuilt, and the finally
            // block resumes it even if closing or loading throws; a null desktop just leaves the
            // workplace empty.
            SymbolDataManager.Instance.PauseProcessor();

            try
            {
                CloseAllCharts();

                if (wd != null)
                    LoadDesktop(wd);
            }
            finally
            {
                SymbolDataManager.Instance.ResumeProcessor();
            }
        }
        /// <summary>
        /// Returns early when the text is already shown; otherwise the label is updated on the UI
        /// thread through a blocking Invoke.
        /// </summary>
        internal void SetIQStatusText(string sText)
        {
            if (sbiIQConnectionStatus.Text == sText)
                return;
            if (InvokeRequired)
                Invoke(new SetFeederStatusTextHandler(_SetIQStatusText), new object[] { sText });
            else
                _SetIQStatusText(sText);
        }

        /// <summary>
        /// Same pattern for the IB status label.
        /// </summary>
        internal void SetIBStatusText(string sText)
        {
            if (sbiIBConnectionStatus.Text == sText)
                return;
            if (InvokeRequired)
                Invoke(new SetFeederStatusTextHandler(_SetIBStatusText), new object[] { sText });
            else
                _SetIBStatusText(sText);
        }

        /// <summary>
        /// Same pattern for the Y status label.
        /// </summary>
        internal void SetYStatusText(string sText)
        {
            if (sbiYConnectionStatus.Text == sText)
                return;
            if (InvokeRequired)
                Invoke(new SetFeederStatusTextHandler(_SetYStatusText), new object[] { sText });
            else
                _SetYStatusText(sText);
        }

        /// <summary>
        /// Same pattern for the OT status label.
        /// </summary>
        internal void SetOTStatusText(string sText)
        {
            if (sbiOTConnectionStatus.Text == sText)
                return;
            if (InvokeRequired)
                Invoke(new SetFeederStatusTextHandler(_SetOTStatusText), new object[] { sText });
            else
                _SetOTStatusText(sText);
        }

        private void _SetIQStatusText(string sText)
        {
            sbiIQConnectionStatus.Text = sText;
        }
        private void _SetIBStatusText(string sText)
        {
            sbiIBConnectionStatus.Text = sText;
        }
        private void _SetYStatusText(string sText)
        {
            sbiYConnectionStatus.Text = sText;
        }
        private void _SetOTStatusText(string sText)
        {
            sbiOTConnectionStatus.Text = sText;
        }

        /// <summary>
        /// Calls DeInitialize(true) and discards any exception it throws.
        /// </summary>
        private void DeinitializeInstance()
        {
            try
            {
                SymbolDataManager.Instance.DeInitialize(true);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Calls DeInitialize(false), then ShutDownFeeders; an exception from either is discarded,
        /// and one from the first means the second does not run.
        /// </summary>
        private void SymbolDataManagerCloseFeeders()
        {
            try
            {
                SymbolDataManager.Instance.DeInitialize(false);
                SymbolDataManager.Instance.ShutDownFeeders();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Repaints the status item only when its text actually changes.
        /// </summary>
        private void SetCurRTMessage(string sMessage)
        {
            if (sbiRTCurrentState.Text != sMessage)
            {
                sbiRTCurrentState.Text = sMessage;
                sbiRTCurrentState.Invalidate();
            }
        }
        private void SetCurHMessage(string sMessage)
        {
            if (sbiHCurrentState.Text != sMessage)
            {
                sbiHCurrentState.Text = sMessage;
                sbiHCurrentState.Invalidate();
            }
        }
        private void SetCurRTFeeder(string sFeeder)
        {
            if (sbiRTCurrentFeeder.Text != sFeeder)
            {
                sbiRTCurrentFeeder.Text = sFeeder;
                sbiRTCurrentFeeder.Invalidate();
            }
        }
        private void SetCurHFeeder(string sFeeder)
        {
            if (sbiHCurrentFeeder.Text != sFeeder)
            {
                sbiHCurrentFeeder.Text = sFeeder;
                sbiHCurrentFeeder.Invalidate();
            }
        }

        /// <summary>
        /// The status item's Tag is expected to hold a ChartScale; the new points and bars are
        /// written into it, and its Scale text replaces the label only when it differs.
        /// </summary>
        private void SetCurScale(double range, int nBars)
        {
            ChartScale s = sbiCurrentScale.Tag as ChartScale;
            s.Points = range;
            s.Bars = nBars;
            if (sbiCurrentScale.Text != s.Scale)
            {
                sbiCurrentScale.Text = s.Scale;
                sbiCurrentScale.Invalidate();
            }
        }

        /// <summary>
        /// Builds the three top-level menus, File at index 0, Edit at 1 and View at 2, that
        /// GetMMItems returns; it must run before that array is read.
        /// </summary>
        private void InitializeMMPopArray()
        {
            popMainMenuItems = new MenuCommand[3];

            //File  - [0]
            MenuCommand pcmFile = new MenuCommand("File");

            //Create new Inctrument
            MenuCommand pcmFileNewInstrument = new MenuCommand("New Instrument", im16St, 3);
            pcmFileNewInstrument.Click += new EventHandler(miNewInstrument_Activate);
            pcmFile.MenuCommands.Add(pcmFileNewInstrument);

            //Delete Instrument
            MenuCommand pcmFileDeleteInstrument = new MenuCommand("Delete Instrument", im16St, 4);
            pcmFileDeleteInstrument.Click += new EventHandler(miFileDeleteInstrument_Activate);
            pcmFile.MenuCommands.Add(pcmFileDeleteInstrument);

            //Load Instrument Data
            MenuCommand pcmFileLoadInstrumentData = new MenuCommand("Load Data");
            pcmFileLoadInstrumentData.Click += new EventHandler(miFileLoadInstrument_Activate);
            pcmFile.MenuCommands.Add(pcmFileLoadInstrumentData);

            //Instrument Properties
            pcmFile.MenuCommands.Add(new MenuCommand("-"));
            MenuCommand pcmFileInstrumentProperties = new MenuCommand("Properties");
            pcmFileInstrumentProperties.Click += new EventHandler(miFileInstrumentProperties_Activate);
            pcmFile.MenuCommands.Add(pcmFileInstrumentProperties);

            //Exit
            pcmFile.MenuCommands.Add(new MenuCommand("-"));
            MenuCommand pcmFileExit = new MenuCommand("Exit");
            pcmFileExit.Click += new EventHandler(miFileExit_Activate);
            pcmFile.MenuCommands.Add(pcmFileExit);

            popMainMenuItems[0] = pcmFile;

            //Edit  - [1]
            MenuCommand pcmEdit = new MenuCommand("Edit");

            //Copy
            MenuCommand pcmEditCopy = new MenuCommand("Copy");
            pcmEditCopy.Click += new EventHandler(miEditCopy_Activate);
            pcmEdit.MenuCommands.Add(pcmEditCopy);

            //Propertyes
            pcmEdit.MenuCommands.Add(new MenuCommand("-"));
            MenuCommand pcmEditProperties = new MenuCommand("Properties", im16St, 8);
            pcmEditProperties.Click += new EventHandler(miEditProperties_Activate);
            pcmEdit.MenuCommands.Add(pcmEditProperties);


            popMainMenuItems[1] = pcmEdit;

            //View  - [2]
            MenuCommand pcmView = new MenuCommand("View");

            //View Symbols
            MenuCommand pcmViewSymbols = new MenuCommand("Symbols", im16St, 5);
            pcmViewSymbols.Click += new EventHandler(miViewSymbols_Activate);
            pcmView.MenuCommands.Add(pcmViewSymbols);

            //View Tools
            MenuCommand pcmViewTools = new MenuCommand("Tools", im16St, 6);
            pcmViewTools.Click += new EventHandler(miViewTools_Activate);
            pcmView.MenuCommands.Add(pcmViewTools);

            //View Objects
            MenuCommand pcmViewObjects = new MenuCommand("Objects", im16St, 7);
            pcmViewObjects.Click += new EventHandler(miViewObjects_Activate);
            pcmView.MenuCommands.Add(pcmViewObjects);

            MenuCommand pcmRestoreDefaults = new MenuCommand("Restore Defaults");
            pcmRestoreDefaults.Click += new EventHandler(miViewRestoreDefaults_Activate);
            pcmView.MenuCommands.Add(pcmRestoreDefaults);

            //Separator
            pcmView.MenuCommands.Add(new MenuCommand("-"));

            //Chart  ->View
            pcmChart = new MenuCommand("Chart");
            pcmView.MenuCommands.Add(pcmChart);

            //Crosss Cursor
            pcmViewCC = new MenuCommand("Cross Cursor");
            pcmViewCC.Click += new EventHandler(miViewChartCC_Activate);
            pcmChart.MenuCommands.Add(pcmViewCC);

            //Statistic Window
            pcmViewSW = new MenuCommand("Statistic WIndow");
            pcmViewSW.Click += new EventHandler(miViewChartSW_Activate);
            pcmChart.MenuCommands.Add(pcmViewSW);

            pcmChart.MenuCommands.Add(new MenuCommand("-"));

            //Calculator
            MenuCommand pcmViewChartCalc = new MenuCommand("Calculator");
            pcmViewChartCalc.Click += new EventHandler(miViewChartCalc_Activate);
            pcmChart.MenuCommands.Add(pcmViewChartCalc);

            //Seporator
            pcmView.MenuCommands.Add(new MenuCommand("-"));

            //ToolBars -> View
            pcmToolBars = new MenuCommand("ToolBars");
            pcmView.MenuCommands.Add(pcmToolBars);


            pcmToolBarsStandard = new MenuCommand("Standard");
            pcmToolBarsStandard.Click += new EventHandler(miViewToolbarStandard_Activate);
            pcmToolBars.MenuCommands.Add(pcmToolBarsStandard);

            pcmToolBarsCompression = new MenuCommand("Compression");
            pcmToolBarsCompression.Click += new EventHandler(miViewToolbarCompression_Activate);
            pcmToolBars.MenuCommands.Add(pcmToolBarsCompression);

            pcmToolBarsDataFeed = new MenuCommand("Data Feed");
            pcmToolBarsDataFeed.Click += new EventHandler(miViewToolbarDataFeeding_Activate);
            pcmToolBars.MenuCommands.Add(pcmToolBarsDataFeed);

            pcmToolBarsChartProperties = new MenuCommand("Chart Properties");
            pcmToolBarsChartProperties.Click += new EventHandler(miViewToolbarChartSettings_Activate);
            pcmToolBars.MenuCommands.Add(pcmToolBarsChartProperties);

            pcmToolBars.MenuCommands.Add(new MenuCommand("-"));


            pcmToolBarsStatusBar = new MenuCommand("Status Bar");
            pcmToolBarsStatusBar.Click += new EventHandler(miViewStatusBar_Activate);
            pcmToolBars.MenuCommands.Add(pcmToolBarsStatusBar);

            pcmToolBarsMainMenu = new MenuCommand("Main Menu");
            pcmToolBarsMainMenu.Click += new EventHandler(miViewMainMenu_Activate);
            pcmToolBars.MenuCommands.Add(pcmToolBarsMainMenu);

            // The ToolBars and View submenus each get a PopupStart handler that runs when they are
            // about to open.
            pcmToolBars.PopupStart += new CommandHandler(pcmToolBars_PopupStart);

            pcmView.PopupStart += new CommandHandler(pcmView_PopupStart);

            popMainMenuItems[2] = pcmView;
        }

        /// <summary>
        /// Like UpdateFeederStatus, a call from a worker thread is posted asynchronously and
        /// returns at once.
        /// </summary>
        internal void UpdateInterface()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new VoidHandler(() => { _UpdateInterface(); }));
                return;
            }
            _UpdateInterface();
        }

        /// <summary>
        /// The desktop label reads "None" when no desktop name is set. The emulation layout is used
        /// only when an active chart exists and its DFM is in emulation; with no chart the normal
        /// layout is used.
        /// </summary>
        void _UpdateInterface()
        {
            CtrlChart c = GetActiveChart();

            //Current Desktop Button
            sbiCurrentDesktop.Text = bDesktopName ? sDesktopName : "None";

            //Charts
            if (c != null && c.DFM.Emulation)
                _UpdateInterfaceEmulation();
            else
                _UpdateInterfaceNormal();
        }
    }
}
