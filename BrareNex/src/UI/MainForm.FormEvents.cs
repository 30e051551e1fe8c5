/*
 * Handles the main window's menu, toolbar, keyboard and tab events, plus reporting of unhandled
 * exceptions for the whole process. Most chart commands get the active chart from GetActiveChart
 * and do nothing when it returns null. Template commands share ctCollection: the Apply submenu is
 * rebuilt from it each time it opens, and BuildChartTemplate adds to it and saves it. F11 and
 * Escape share sSandBarLayout and bFullScreenStatus, and a non-empty layout string means
 * full-screen mode is on. Domain and UI-thread exceptions both go to one routine that shows a
 * report and then force-closes the static Instance, so Instance must already be set.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

using TD.SandBar;
using Melsator.Finance;
using Microsoft.Win32;

using BrareNex.Collections;
using BrareNex.Common;

using Crownwood.DotNetMagic.Controls;
using BrareNex.DataFeed;
using Melsator.Finance.DataProvider;

using BrareNex.DataFeeder.Interface;

namespace BrareNex.UI
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Holds the assembly that contains this code, resolved once when the type is initialised,
        /// so resources can be loaded from it without repeating the lookup.
        /// </summary>
        public static Assembly ResourceAssembly = Assembly.GetExecutingAssembly();

        #region Data

        /// <summary>
        /// The three folder paths are resolved once, when the type is initialised, and describe the
        /// current user's roaming folder, the all-users folder and the local folder.
        /// </summary>
        private static string UserAppData =
            Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData);

        private static string CommonAppData =
            Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData);

        private static string LocalAppData =
            Environment.GetFolderPath(
                Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// Starts as null. These static objects are shared by every MainForm and are not created
        /// per window.
        /// </summary>
        private static Mutex mutexBrarenex = null;
        private static object fLogWindowMonitor = new object();
        private static object UIMonitor = new object();

        /// <summary>
        /// Holds the single main window. OnUnhandledException and BuildChartTemplate reach the form
        /// through this field, so it must be assigned before either one runs.
        /// </summary>
        internal static MainForm Instance = null;

        /// <summary>
        /// Pairs a header with a message text. Both default to empty strings, so neither is null
        /// unless null is passed to the constructor.
        /// </summary>
        private class WTMessage
        {
            public string sMessage = "";
            public string sHeader = "";

            public WTMessage(string header, string message)
            {
                this.sMessage = message;
                this.sHeader = header;
            }
        }

        /// <summary>
        /// Delegate signatures that match the form's chart, status and message operations, so those
        /// calls can be passed around as delegates.
        /// </summary>
        private delegate void AddTabPageHandler(CtrlChart cf);
        private delegate void AddTabPageHandler1(Crownwood.DotNetMagic.Controls.TabPageCollection tpc, Crownwood.DotNetMagic.Controls.TabPage tp);
        /// <summary>
        /// The ref parameter lets the invoked target hand the newly created control back to the
        /// caller through the argument.
        /// </summary>
        private delegate void CreateNewChartHandler(string sTicker, ref CtrlChart cf);
        private delegate void CreateNewEscortChartHandler(Control parent, ref CtrlEscortChart cf, Control topControl);
        private delegate void SetFeederStatusTextHandler(string sText);
        private delegate void SetMessageHandler(string sMessage, bool bRT);
        private delegate void SetProgressHandler(uint iProgress);
        private delegate void SetScaleHandler(double dRange, int nBars);
        private delegate void ShowMessageHandler(string sTitle, string sMessage);
        private delegate void VoidStringHandler(string sMessage);

        #endregion // Data

        private static string sFormulaScriptHelp = "brarenex_scr_help.doc";
        private static string userGuide = "brarenex.chm";

        // helper methods
        private void AddTickToTree(BaseWrapper bw)
        {
            // The node text comes from the wrapper's tag, and a plain ticker gets a different
            // image from any other wrapper. The wrapper is stored in Tag so that later tree events
            // can find the symbol again.
            Node ntw = new Node(bw.TickerNameTag);
            ntw.ImageIndex = bw is TickerWrapper ? 5 : 34;
            ntw.Tag = bw;
            ntw.Editable = false;

            // If the wrapper's group is registered in sdGUID2Node, the node goes under that
            // group's node. If the group is unknown, the node is added at the tree root, so a
            // symbol is never left out of the tree.
            if (sdGUID2Node.ContainsKey(bw.Group))
                AddTWNode(sdGUID2Node[bw.Group].Nodes, ntw);
            else
                AddTWNode(tvSymbols.Nodes, ntw);

            // Adds three fixed child nodes, one for each data period: tick, minute and day. All
            // three use the same image.
            Node n1 = new Node("TICK");
            n1.ImageIndex = 27;
            Node n2 = new Node("MINUTE");
            n2.ImageIndex = 27;
            Node n3 = new Node("DAY");
            n3.ImageIndex = 27;

            ntw.Nodes.Add(n1);
            ntw.Nodes.Add(n2);
            ntw.Nodes.Add(n3);

            n1.Editable = false;
            n2.Editable = false;
            n3.Editable = false;

            // The children share the parent's wrapper so that a click on any period node resolves
            // to the same symbol. A period shows black when its data is available and gray when it
            // is not.
            n1.Tag = n2.Tag = n3.Tag = bw;
            if (bw is TickerWrapper)
            {
                TickerWrapper tw = (TickerWrapper)bw;
                n1.ForeColor = tw.IsTicks ? Color.Black : Color.Gray;
                n2.ForeColor = tw.IsMinutes ? Color.Black : Color.Gray;
                n3.ForeColor = tw.IsDays ? Color.Black : Color.Gray;
            }
            else
            {
                // Any wrapper that is not a TickerWrapper is cast to SpreadWrapper. A spread
                // period is black only when both legs have that period; for example, if leg A has
                // minutes and leg B does not, MINUTE is gray.
                SpreadWrapper s = (SpreadWrapper)bw;
                TickerWrapper tw1 = TickersCollection.Ticker(s.SymbolA);
                TickerWrapper tw2 = TickersCollection.Ticker(s.SymbolB);
                // If either leg symbol cannot be found in TickersCollection, the children keep
                // their default colour.
                if (tw1 != null && tw2 != null)
                {
                    n1.ForeColor = tw1.IsTicks && tw2.IsTicks ? Color.Black : Color.Gray;
                    n2.ForeColor = tw1.IsMinutes && tw2.IsMinutes ? Color.Black : Color.Gray;
                    n3.ForeColor = tw1.IsDays && tw2.IsDays ? Color.Black : Color.Gray;
                }
            }
        }


        #region Exceptions




        /// <summary>
        /// Handles the domain-wide unhandled exception event. ExceptionObject is typed as object
        /// and need not derive from Exception, so the code reads a message and stack trace only
        /// when the cast applies.
        /// </summary>
        private static void CurrentDomain_UnhandledException(
            object sender, UnhandledExceptionEventArgs e)
        {

            // Non-Exception objects fall back to ToString, so the report is never empty just
            // because of the object's type.
            if (e.ExceptionObject is Exception)
            {
                var ex = e.ExceptionObject as Exception;
                OnUnhandledException(
                    ex.Message + "\r\n" + ex.StackTrace);
            }
            else
            {
                OnUnhandledException(
                    e.ExceptionObject.ToString());
            }
        }


        /// <summary>
        /// Handles exceptions thrown on the Windows Forms UI thread and builds the same
        /// message-plus-stack-trace text as the domain handler.
        /// </summary>
        private static void Application_ThreadException(
            object sender, ThreadExceptionEventArgs e)
        {
            OnUnhandledException(
                e.Exception.Message + "\r\n" + e.Exception.StackTrace);
        }


        /// <summary>
        /// Both exception paths end here. The report dialog is modal, and only after it is
        /// dismissed does the code set ForceClosing and close the main form.
        /// </summary>
        private static void OnUnhandledException(string sMessage)
        {
            VoidHandler voidH = new VoidHandler(
                delegate
                {
                    FrmExceptionHandler fexh = new FrmExceptionHandler(sMessage);
                    fexh.ShowDialog();
                    Instance.ForceClosing = true;
                    Instance.Close();
                });
            // Invoke runs the delegate synchronously on the current thread, so this method returns
            // only after the dialog has closed and Close has been requested.
            voidH.Invoke();

        }

        #endregion

        #region Form Events Handlers

        /// <summary>
        /// Opens the connection dialog, but only if it has been created.
        /// </summary>
        private void stbConnectionState_Activate(object sender, EventArgs e)
        {
            if (lForm != null)
            {
                // When not connected, the dialog opens with connect-on-startup and its controls
                // enabled. When connected, both are set to false, which makes the dialog mostly
                // informational.
                lForm.ConnectOnStartUp = IsConnected == false;
                lForm.EnableControls = IsConnected == false;
                lForm.ShowDialog(this);
            }
        }

        private void miHelpAccountInfo_Activate(object sender, EventArgs e)
        {
            FrmAccountInfo finf = new FrmAccountInfo();
            finf.ShowDialog(this);
        }

        /// <summary>
        /// Adds a new formula to the active chart, using the Plugins folder under the configured
        /// path as the place for formula files.
        /// </summary>
        private void miChartFormulaEditor_Activate(object sender, EventArgs e)
        {
            CtrlChart ctChart = GetActiveChart();
            if (ctChart != null)
            {
                ctChart.ChartControl.AddNewFormula(
                    Path.Combine(BrareNexGlobalSettings.ConfigPath, "Plugins"));
            }
        }

        private void miChartTemplateManage_Activate(object sender, EventArgs e)
        {
            ManageChartTemplates();
        }

        /// <summary>
        /// Refreshes the template list before showing the modal manager, so the manager reflects
        /// any templates saved since it was last opened.
        /// </summary>
        internal void ManageChartTemplates()
        {
            ctCollectionUI.UpdateTemplatesList();
            ctCollectionUI.ShowDialog(this);
        }

        /// <summary>
        /// The Apply submenu is cleared and rebuilt every time it opens, so it always matches
        /// ctCollection and no item is added twice.
        /// </summary>
        private void miChartTemplateApply_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            miChartTemplateApply.Items.Clear();
            // An empty collection shows one disabled "(none)" entry instead of an empty submenu.
            if (ctCollection.Collection.Count == 0)
            {
                MenuButtonItem mb = new MenuButtonItem("(none)");
                mb.Enabled = false;
                miChartTemplateApply.Items.Add(mb);
            }
            else
            {
                // Each item carries its WinChartConfig in Tag, so one shared handler can tell
                // which template was picked.
                for (int i = 0; i < ctCollection.Collection.Count; i++)
                {
                    WinChartConfig wct = ctCollection.Collection[i];
                    MenuButtonItem m = new MenuButtonItem(wct.TemplateName);
                    m.Tag = wct;
                    m.Activate += new System.EventHandler(this.miApplyChartTemplate_Activate);
                    miChartTemplateApply.Items.Add(m);
                }
            }
        }

        /// <summary>
        /// Reads back the template stored in the clicked item's Tag and applies it to the active
        /// chart.
        /// </summary>
        private void miApplyChartTemplate_Activate(object sender, EventArgs e)
        {
            ApplyChartTemplate((WinChartConfig)((MenuButtonItem)sender).Tag);
        }

        /// <summary>
        /// Does nothing when no chart is active.
        /// </summary>
        internal void ApplyChartTemplate(WinChartConfig wct)
        {
            CtrlChart ctChart = GetActiveChart();
            if (ctChart != null)
                ctChart.LoadTemplate(wct);
        }


        private void miChartTemplateSave_Activate(object sender, EventArgs e)
        {
            BuildChartTemplate();
        }

        /// <summary>
        /// Captures the active chart as a template, asks the user for a unique name, then stores
        /// and saves it. Returns the new template, or null if there is no chart or the user
        /// cancels.
        /// </summary>
        internal WinChartConfig BuildChartTemplate()
        {
            CtrlChart ct = Instance.GetActiveChart();
            if (ct == null)
                return null;
            WinChartConfig wct = new WinChartConfig(ct);
            // The default name is shown in the name dialog as a suggestion.
            wct.TemplateName = "New Chart Template";
            // The loop only repeats when the user refuses to overwrite an existing name. That lets
            // them pick another name, and the current name is offered again as the default.
            while (true)
            {
                FrmItemName fin = new FrmItemName(FrmItemName.TemplateUICaption, wct.TemplateName);
                fin.SetNamesCollection(FrmItemName.ECollectionType.eTemplate, ctCollection.Names);
                // The accepted name is read from the static FrmItemName.sName, not from the dialog
                // instance.
                if (fin.ShowDialog(this) == DialogResult.OK)
                {
                    wct.TemplateName = FrmItemName.sName;
                    // For a duplicate name, Yes goes on to overwrite, No re-prompts through
                    // continue, and Cancel abandons with null.
                    if (ctCollection.IsChartTemplateExists(FrmItemName.sName))
                    {
                        DialogResult dr =
                            MessageBox.Show(this,
                            "Chart Template named '" + FrmItemName.sName + "' already exists! Do you wish to continue and rewrite old Chart Template with new one?",
                            "Build Chart Template",
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                        if (dr == DialogResult.Cancel)
                            return null;
                        else if (dr == DialogResult.No)
                            continue;
                    }
                    // Adds the template and saves the collection immediately, so the new template
                    // is persisted before the method returns.
                    ctCollection.AddTemplate(wct);
                    ctCollection.Save();

                    break;
                }

                // This is reached only when the name dialog returns anything other than OK, so
                // closing the dialog also returns null.
                return null;
            }
            return wct;

        }

        /// <summary>
        /// F11 toggles full-screen mode, and Escape leaves it. Both react only when no modifier
        /// keys are held.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Any exception inside the toggle is swallowed, so a layout failure does not reach the
            // unhandled-exception handler.
            if (e.KeyCode == Keys.F11 && e.Modifiers == Keys.None)
            {
                try
                {
                    e.Handled = true;
                    // An empty sSandBarLayout means the window is not in full-screen mode.
                    if (string.IsNullOrEmpty(sSandBarLayout))
                    {
                        // Saves the toolbar layout before hiding the toolbars. Once stored, the
                        // non-empty string marks full-screen mode and is what SetLayout restores
                        // later.
                        sSandBarLayout = sandBarManager.GetLayout(true);

                        TD.SandBar.ToolBar[] toolBars = sandBarManager.GetToolBars();
                        foreach (var toolBar in toolBars)
                            toolBar.Visible = false;

                        {
                            // Saves the docking configuration to an array and immediately loads it
                            // back, then records the status bar's visibility before hiding the
                            // bar.
                            byte[] b = dManager.SaveConfigToArray();
                            dManager.LoadConfigFromArray(b);
                            bFullScreenStatus = sBar.Visible;
                            sBar.Visible = false;
                        }
                    }
                    else
                    {
                        // Leaving full-screen restores the saved toolbar layout and status bar
                        // state. Clearing the string sets the state back to normal.
                        sandBarManager.SetLayout(sSandBarLayout);
                        sBar.Visible = bFullScreenStatus;
                        sSandBarLayout = "";
                    }
                }
                catch
                {
                }
            }
            else if (e.KeyCode == Keys.Escape && e.Modifiers == Keys.None && !string.IsNullOrEmpty(sSandBarLayout))
            {
                // Escape repeats the F11 restore path. It only runs while a saved layout exists,
                // so outside full-screen mode Escape is left unhandled for other controls.
                try
                {
                    e.Handled = true;
                    sandBarManager.SetLayout(sSandBarLayout);
                    sBar.Visible = bFullScreenStatus;
                    sSandBarLayout = "";
                }
                catch
                {
                }
            }
        }

        private void miFileNewSpread_Activate(object sender, EventArgs e)
        {
            SpreadNew();
        }

        private void mbiAddSpread_Activate(object sender, EventArgs e)
        {
            SpreadNew();
        }

        /// <summary>
        /// Hooks every newly created tab control so that double-clicking a page toggles the
        /// enlarged leaf.
        /// </summary>
        private void tgWorkPlace_TabControlCreated(TabbedGroups tg, Crownwood.DotNetMagic.Controls.TabControl tc)
        {
            tc.PageDoubleClick += new EventHandler(tc_PageDoubleClick);
        }

        /// <summary>
        /// Double-clicking a page when no leaf is enlarged makes that page's leaf prominent.
        /// Double-clicking again clears it, so the gesture works as a toggle.
        /// </summary>
        private void tc_PageDoubleClick(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Controls.TabControl tc = sender as Crownwood.DotNetMagic.Controls.TabControl;
            if (tc != null)
            {
                // The check on SelectedIndex skips a control with no selected page, because its
                // index would be -1 and cannot be used to pick a page.
                if (tgWorkPlace.ProminentLeaf == null && tc.SelectedIndex != -1)
                    tgWorkPlace.ProminentLeaf = tgWorkPlace.LeafForPage(
                        tc.TabPages[tc.SelectedIndex]);
                else
                    tgWorkPlace.ProminentLeaf = null;
            }
        }

        /// <summary>
        /// Unhooks the double-click handler when a tab control is removed, so the form no longer
        /// receives events from a discarded control.
        /// </summary>
        private void tgWorkPlace_TabControlRemoved(TabbedGroups tg, Crownwood.DotNetMagic.Controls.TabControl tc)
        {
            // A new delegate for the same method and target counts as equal, so the -= operator
            // removes the handler that was added earlier.
            tc.PageDoubleClick -= new EventHandler(tc_PageDoubleClick);
        }

        private void miSkinEditor_Activate(object sender, System.EventArgs e)
        {
            Melsator.Finance.Win.SkinEditor sd = new Melsator.Finance.Win.SkinEditor();
            sd.Show(this);
        }

        private void miFormulaSourceEditor_Activate(object sender, EventArgs e)
        {
            Melsator.Finance.Win.FormulaSourceEditor.Open(Melsator.Finance.Win.FormulaSourceEditor.PluginsFolder, "");
        }

        private void sbiIQConnectionStatus_Activate(object sender, System.EventArgs e)
        {


        }

        /// <summary>
        /// Clears every check mark and then checks the entry that matches the current tab display
        /// mode, so exactly one option appears selected.
        /// </summary>
        private void miWindowShowTitle_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            foreach (MenuItemBase m in miWindowShowTitle.Items)
                m.Checked = false;
            switch (tgWorkPlace.DisplayTabMode)
            {
                case DisplayTabModes.All:
                    miWindowTMShowAll.Checked = true;
                    break;
                case DisplayTabModes.ActiveAndMouseOver:
                    miWindowTMShowActiveAndMouseOver.Checked = true;
                    break;
                case DisplayTabModes.ActiveTab:
                    miWindowTMShowActive.Checked = true;
                    break;
                // Off is not offered in the menu, so it is changed to All on the control and shown
                // as All. This change is not written to AppConfig.
                case DisplayTabModes.Off:
                    tgWorkPlace.DisplayTabMode = DisplayTabModes.All;
                    miWindowTMShowAll.Checked = true;
                    break;
                case DisplayTabModes.OnlyWithMouseOver:
                    miWindowTMShowMouseOver.Checked = true;
                    break;
                case DisplayTabModes.OnlyWithMultipleTabs:
                    miWindowTMShowOnlyMultipleTabs.Checked = true;
                    break;

            }
        }

        /// <summary>
        /// Each tab-mode command applies the mode to the workspace and also stores it in AppConfig,
        /// so the choice is kept in the configuration.
        /// </summary>
        private void miWindowTMShowAll_Activate(object sender, System.EventArgs e)
        {
            tgWorkPlace.DisplayTabMode = DisplayTabModes.All;
            AppConfig.DisplayTabMode = DisplayTabModes.All;
        }

        private void miWindowTMShowActive_Activate(object sender, System.EventArgs e)
        {
            tgWorkPlace.DisplayTabMode = DisplayTabModes.ActiveTab;
            AppConfig.DisplayTabMode = DisplayTabModes.ActiveTab;
        }

        private void miWindowTMShowMouseOver_Activate(object sender, System.EventArgs e)
        {
            tgWorkPlace.DisplayTabMode = DisplayTabModes.OnlyWithMouseOver;
            AppConfig.DisplayTabMode = DisplayTabModes.OnlyWithMouseOver;
        }

        private void miWindowTMShowActiveAndMouseOver_Activate(object sender, System.EventArgs e)
        {
            tgWorkPlace.DisplayTabMode = DisplayTabModes.ActiveAndMouseOver;
            AppConfig.DisplayTabMode = DisplayTabModes.ActiveAndMouseOver;
        }

        private void miWindowTMShowOnlyMultipleTabs_Activate(object sender, System.EventArgs e)
        {
            tgWorkPlace.DisplayTabMode = DisplayTabModes.OnlyWithMultipleTabs;
            AppConfig.DisplayTabMode = DisplayTabModes.OnlyWithMultipleTabs;
        }

        private void sbiFeedersLog_Activate(object sender, System.EventArgs e)
        {
            ShowFeederLogWindow();
        }

        /// <summary>
        /// The trigger commands are enabled only while connected, checked each time the menu opens.
        /// </summary>
        private void miTCPTrade_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            miTCP_Reload.Enabled = miTCP_TriggersList.Enabled = IsConnected;
        }

        private void miFileTemplatesCollection_Activate(object sender, EventArgs e)
        {
            ManageChartTemplates();
        }

        /// <summary>
        /// Copies and pastes objects on the active chart through its ObjectManager. Both commands
        /// do nothing without an active chart.
        /// </summary>
        private void miEditCopyObject_Activate(object sender, EventArgs e)
        {
            CtrlChart ctChart = GetActiveChart();
            if (ctChart != null)
                ctChart.ObjectManager.Copy();
        }

        private void miEditCopyPasteObject_Activate(object sender, EventArgs e)
        {
            CtrlChart ctChart = GetActiveChart();
            if (ctChart != null)
                ctChart.ObjectManager.Paste();
        }

        /// <summary>
        /// Refreshes the desktops list whenever the toolbar menu loop starts, so the list is
        /// current when a menu drops down.
        /// </summary>
        private void tbStandard_EnterMenuLoop(object sender, EventArgs e)
        {
            FillInDesktopsList();
        }

        /// <summary>
        /// Clears the stored triggers and rebinds before the update dialog opens, then rebinds
        /// again after it closes so the data reflects any changes made in the dialog.
        /// </summary>
        private void miTCP_Reload_Activate(object sender, EventArgs e)
        {
            SymbolDataManager.Instance.Triggers.Clear();
            SimpleDataManager.StRebind();
            new FrmUpdateTiggers().ShowDialog(this);
            SimpleDataManager.StRebind();
        }

        private void miTCP_TriggersList_Activate(object sender, EventArgs e)
        {
            new FrmTriggersList().ShowDialog(this);
        }

        /// <summary>
        /// Opens the page in the default handler. If launching fails, the address is shown in an
        /// error box so the user can open it by hand; the other help links follow the same pattern.
        /// </summary>
        private void miHelpSupportBoard_Activate(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.chartsoft.example/forum/");
            }
            catch
            {
                MessageBox.Show(this,
                    string.Format(
                    "Failed to open \"{0}\" page. This can be caused by security policy on your PC. Please try to open it manually.",
                    "http://www.chartsoft.example/forum/"),
                    "Failed to open web page.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miHelpOnlineDocumentation_Activate(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.chartsoft.example/Documentation.aspx");
            }
            catch
            {
                MessageBox.Show(this,
                    string.Format(
                    "Failed to open \"{0}\" page. This can be caused by security policy on your PC. Please try to open it manually.",
                    "http://www.chartsoft.example/Documentation.aspx"),
                    "Failed to open web page.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miHelpUpdate_Activate(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.chartsoft.example/Download.aspx");
            }
            catch
            {
                MessageBox.Show(this,
                    string.Format(
                    "Failed to open \"{0}\" page. This can be caused by security policy on your PC. Please try to open it manually.",
                    "http://www.chartsoft.example/Download.aspx"),
                    "Failed to open web page.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the guide path from the application's startup folder and reports a missing file
        /// instead of trying to launch it.
        /// </summary>
        private void miHelpGettingStarted_Activate(object sender, EventArgs e)
        {
            string sStartUp = Path.Combine(Application.StartupPath, "GettingStarted/GettingStartedw.htm");
            if (!File.Exists(sStartUp))
            {
                MessageBox.Show(this,
                    string.Format("File not found: \"{0}\"", sStartUp),
                    "File not found!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                try
                {
                    // Any exception from launching the guide is caught and not reported.
                    Process.Start(sStartUp);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Both the menu command and the toolbar button reset the workspace by applying the empty
        /// desktop.
        /// </summary>
        private void miFileNewDesktop_Activate(object sender, System.EventArgs e)
        {
            ApplyDesktop(BrareNexDesktop.EmptyDesktop);
        }

        private void btStOpenNewDesktop_Activate(object sender, System.EventArgs e)
        {
            ApplyDesktop(BrareNexDesktop.EmptyDesktop);
        }

        /// <summary>
        /// Opens the account services page in the same way as the other help links, with the same
        /// fallback message if it fails.
        /// </summary>
        private void miHelpBuy_Activate(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.chartsoft.example/User/User_Services.aspx");
            }
            catch
            {
                MessageBox.Show(this,
                    string.Format(
                    "Failed to open \"{0}\" page. This can be caused by security policy on your PC. Please try to open it manually.",
                    "http://www.chartsoft.example/User/User_Services.aspx"),
                    "Failed to open web page.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion // Form Events
    }
}
