/*
 * Holds the main window's controls and state: menu, toolbar, status-bar and docking fields, plus
 * the startup and periodic timer handlers and the properties that expose shared collections. The
 * startup timer works in two passes: the first shows the desktop chooser and re-arms the timer,
 * and the second creates the login form and may connect. A second, periodic timer handles account
 * errors and disconnect requests by closing the feeders. It copies feeder state strings into the
 * status bar under UIMonitor and shows at most one queued balloon message and one dialog message
 * per tick.
 */
namespace BrareNex.UI
{
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Menus;
    using Melsator.Finance.Objects;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Security.Principal;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using TD.SandBar;
    using BrareNex;
    using BrareNex.Collections;
    using BrareNex.DataFeed;

    public partial class MainForm : Form
    {
        private BrareNex.Collections.BrareNexDesktop wt2Load;
        private FrmLogin lForm;
        private FrmChartScale csWnd;
        private TickerCollection tCollection;
        private TickerGroup tgRoot;
        /// <summary>
        /// Stage counter for timer_Tick: at zero the next tick shows the desktop chooser, and after
        /// it is incremented the next tick runs the login step instead.
        /// </summary>
        private int iLoadTickerCount;
        /// <summary>
        /// Backing field for IsLastDesktop, despite its name.
        /// </summary>
        private bool bDesktopName;
        private ButtonItem btEmRefresh;
        private ButtonItem btEmFromCurChart;
        private MenuButtonItem miHelpAccountInfo;
        private MenuButtonItem miChartFormulaEditor;
        private MenuButtonItem miChartTemplates;
        private MenuButtonItem miChartTemplateSave;
        private MenuButtonItem miChartTemplateApply;
        private MenuButtonItem miChartTemplateManage;
        private MenuButtonItem menuButtonItem1;
        private Label lbBackGround;
        private MenuButtonItem miFileNewSpread;
        private MenuButtonItem mbiAddSpread;
        protected DockingManager dManager;
        private ButtonItem sbiCurrentDesktop;
        private FrmDesktopCollection dCollectionUI;
        private FrmChartTemplates ctCollectionUI;
        /// <summary>
        /// Desktop list handed to the start-desktop dialog at startup; when that dialog closes with
        /// OK but no desktop, it is told there is no last desktop.
        /// </summary>
        private BrareNex.Collections.DesktopCollection dCollection;
        /// <summary>
        /// Template collection returned unchanged by ChartTemplates.
        /// </summary>
        private BrareNex.Collections.ChartTemplatesCollection ctCollection;
        private MenuButtonItem miFormulaEditor;
        private MenuButtonItem miSkinEditor;
        private TreeControl tvSymbols;
        private MenuButtonItem miWindowShowTitle;
        private MenuButtonItem miWindowTMShowAll;
        private MenuButtonItem miWindowTMShowMouseOver;
        private MenuButtonItem miWindowTMShowActiveAndMouseOver;
        private MenuButtonItem miWindowTMShowOnlyMultipleTabs;
        private MenuButtonItem miWindowTMShowActive;
        private MenuButtonItem miWindowEmpty;
        private StatusBarItem sbiFeedersLog;
        /// <summary>
        /// One-shot request flag: m_timer_Tick opens the feeder log window on its next run and then
        /// clears the flag, so the window opens once per request.
        /// </summary>
        private bool bShowFeedersLog;
        private MenuButtonItem miTCP_TriggersList;
        private MenuButtonItem miTCP_Reload;
        private MenuBarItem miTools;
        private MenuButtonItem miFileTemplatesCollection;
        private MenuButtonItem miEditCopyObject;
        private MenuButtonItem miEditPasteObject;
        private MenuButtonItem miHelpSupportBoard;
        private MenuButtonItem miHelpOnlineDocumentation;
        private MenuButtonItem miHelpUpdate;
        private MenuButtonItem miHelpGettingStarted;
        private MenuButtonItem miFileNewDesktop;
        private ButtonItem btStOpenNewDesktop;
        private MenuBarItem miBrareNex;
        private MenuButtonItem miBrareNexWinToday;
        private MenuButtonItem miBrareNexBrareNexs;
        private MenuButtonItem miHelpBuy;
        /// <summary>
        /// Startup timer driving timer_Tick. Its handler detaches itself on every tick and
        /// re-attaches only after the first pass.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Shared by all MainForm instances and null until assigned.
        /// </summary>
        private static Config applicationConfig = null;

        private Content cSymbols;
        private Content cObjects;
        private Content cTools;

        private bool bIsConnected = false;
        private TabbedGroups tgWorkPlace;
        public ObjectToolPanel otpObjectTool;
        public ObjectTree ObjectTree;
        private bool bFullScreenStatus;
        private Label lbIQFeederMessenger;
        private PopupMenu pop_menu;
        private MenuCommand pmcCharts;
        private MenuCommand pmcDeleteTicker;
        private MenuCommand pmcEditHistory;
        private MenuCommand pmcAddNewTicker;
        private MenuCommand pmcAddNewSpread;
        private MenuCommand pmcNewGroup;
        private MenuCommand pmcLoadTicker;
        private MenuCommand pmcImportData;
        private MenuCommand pmcImportCSVData;
        private MenuCommand pmcExportData;
        private MenuCommand pmcExportCSVData;
        private MenuCommand pmcSeparator0;
        private MenuCommand pmcSeparator1;
        private MenuCommand pmcSeparator2;
        private MenuCommand pmcMainMenu;
        private MenuCommand pmcMainMenuSeparator;
        /// <summary>
        /// Menu commands kept as an array, separate from the individual pmc fields above.
        /// </summary>
        private MenuCommand[] popMainMenuItems;
        private CtrlProperties pProperties;
        private ToolBarContainer leftSandBarDock;
        private ToolBarContainer rightSandBarDock;
        private ToolBarContainer bottomSandBarDock;
        private ToolBarContainer topSandBarDock;
        private SandBarManager sandBarManager;
        private MenuBar mMenu;
        private MenuButtonItem miFileExit;
        private MenuBarItem miFile;
        private MenuBarItem miView;
        private MenuButtonItem miViewSymbols;
        private MenuButtonItem miViewTools;
        private MenuButtonItem miViewObjects;
        private MenuButtonItem miViewRestoreDefaults;
        private MenuButtonItem miViewChart;
        private MenuButtonItem miViewChartCC;
        private MenuButtonItem miViewChartSW;
        private MenuButtonItem miViewChartCalc;
        private MenuBarItem miEdit;
        private MenuButtonItem miEditCopy;
        private MenuButtonItem miEditProperties;
        private MenuBarItem miWindow;
        private MenuButtonItem miHelpHelp;
        private MenuButtonItem miHelpAbout;
        private TD.SandBar.ToolBar tbStandard;
        private ButtonItem btStSymbols;
        private ButtonItem btStTools;
        private ButtonItem btStObjects;
        private TD.SandBar.ToolBar tbCompression;
        private ButtonItem btCM1;
        private ButtonItem btCM5;
        private ButtonItem btCM15;
        private ButtonItem btCM30;
        private ButtonItem btCH1;
        private ButtonItem btCH4;
        private ButtonItem btCD1;
        private ButtonItem btCD5;
        private ButtonItem btCD10;
        private ButtonItem btCW1;
        private ButtonItem btCMN1;
        private ButtonItem btCMN3;
        private ButtonItem btCMN6;
        private ButtonItem btCY1;
        private MenuButtonItem miViewToolbars;
        private MenuButtonItem miViewToolbarStandard;
        private MenuButtonItem miViewToolbarCompression;
        private ButtonItem btStTickerDelete;
        private ImageList im16C;
        private ButtonItem btStPrintSetup;
        private ButtonItem btStPrintPreview;
        private ButtonItem btStPrint;
        private ImageList im16St;
        private MenuButtonItem miFileNewInstrument;
        private MenuButtonItem miFileLoadInstrument;
        private MenuButtonItem miFileDeleteInstrument;
        private MenuButtonItem miFileInstrumentProperties;
        private ButtonItem btCOther;
        private TD.SandBar.StatusBar sBar;
        private StatusBarItem statusBarItem2;
        private MenuButtonItem miViewMainMenu;
        private MenuButtonItem miViewStatusBar;
        private MenuBarItem miHelp;
        private MenuCommand pcmToolBars;
        private MenuCommand pcmToolBarsStandard;
        private MenuCommand pcmToolBarsCompression;
        private MenuCommand pcmToolBarsDataFeed;
        private MenuCommand pcmToolBarsChartProperties;
        private MenuCommand pcmToolBarsStatusBar;
        private MenuCommand pcmToolBarsMainMenu;
        private MenuCommand pcmChart;
        private MenuCommand pcmViewCC;
        private MenuCommand pcmViewSW;
        private MenuBarItem miPopUpMenu;
        private TD.SandBar.ToolBar tbChartSettings;
        private ButtonItem btChartAYA;
        private ButtonItem btChartAD;
        private MenuButtonItem miWindowDefSettings;
        private ButtonItem btCT10;
        private ButtonItem btCT100;
        private ButtonItem btCT500;
        private StatusBarItem sbiIQConnectionStatus;
        private StatusBarItem sbiYConnectionStatus;
        private ImageList im16StatusBar;
        private MenuButtonItem miFileDesktopCollection;
        private MenuBarItem miConfiguration;
        private MenuButtonItem miConfigurationAppSettings;
        private MenuButtonItem miHelpFSH;
        private StatusBarItem sbiCurrentScale;
        private TD.SandBar.ToolBar tbConnection;
        private MenuButtonItem miViewToolbarDataFeeding;
        private MenuButtonItem miViewToolbarChartSettings;
        private ButtonItem btChartFT;
        private ButtonItem btChartFB;
        private DropDownMenuItem btChartFBCount;
        private MenuButtonItem miChartFB_10;
        private MenuButtonItem miChartFB_20;
        private MenuButtonItem miChartFB_30;
        private MenuButtonItem miChartFB_50;
        private MenuButtonItem miChartFB_100;
        private MenuButtonItem miChartFB_Custom;
        private ButtonItem btStBuildDesktop;
        private DropDownMenuItem btStChooseDesktop;
        private ButtonItem btChartShowStatistics;
        private ButtonItem btChartShowCursor;
        private MenuBarItem miChart;
        private MenuButtonItem miChartEditFormula;
        private MenuButtonItem miChartEditSourceCode;
        private MenuButtonItem miChartShowStatistics;
        private MenuButtonItem miChartNewFormula;
        private MenuButtonItem miChartCloseFormula;
        private MenuButtonItem miChartShowCrossCursor;
        private MenuButtonItem miChartProperties;
        private StatusBarItem sbiIBConnectionStatus;
        private StatusBarItem sbiRTCurrentFeeder;
        private StatusBarItem sbiRTCurrentState;
        private StatusBarItem sbiHCurrentFeeder;
        private StatusBarItem sbiHCurrentState;
        private DropDownMenuItem btHFeeder;
        private DropDownMenuItem btRTFeeder;
        private ButtonItem btTickerProperties;
        private MenuButtonItem btH_miNone;
        private MenuButtonItem btH_miWT;
        private MenuButtonItem btH_miIB;
        private MenuButtonItem btH_miIQ;
        private MenuButtonItem btRT_miNone;
        private MenuButtonItem btRT_miWT;
        private MenuButtonItem btRT_miIB;
        private MenuButtonItem btRT_miIQ;
        private MenuButtonItem miFileConnect;
        private StatusBarItem stbConnectionState;
        private ButtonItem btChartShowGrid;
        private MenuButtonItem mibtEmpty;
        private StatusBarItem sbiOTConnectionStatus;
        private MenuButtonItem btRT_miOT;
        private MenuButtonItem btH_miOT;
        private MenuButtonItem miViewFeedersLog;
        private IContainer components;
        private SaveFileDialog sFileDialog;
        private ToolTip toolTip;
        private StatusBarItem sbiLockScale;
        private MenuButtonItem mbiAddGroup;
        /// <summary>
        /// Reports whether another copy of the application already holds the named system-wide
        /// mutex. The mutex is created with initial ownership, so the first process to get here
        /// keeps it in mutexBrarenex for as long as that reference lives.
        /// </summary>
        private static bool AlreadyRunning
        {
            get
            {
                try
                {
                    bool created;
                    // The out flag is true only when this call created the mutex. Because initial
                    // ownership is requested, the creating process also holds it.
                    mutexBrarenex = new Mutex(true, "BrareNex.Mutex_BrareNex", out created);
                    return (!created);
                }
                catch
                {
                    // Any exception while creating or opening the mutex is reported the same as
                    // finding another copy, so a failure counts as "already running".
                    return true;
                }
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Built lazily below only when the call has to be marshalled to the UI thread.
            VoidHandler InvokeStart = null;
            // The timer is stopped and its handler removed before any modal dialog. ShowDialog
            // runs its own message loop, where a Windows Forms timer could otherwise fire this
            // handler again while the dialog is still open.
            timer.Enabled = false;
            timer.Tick -= new EventHandler(timer_Tick);
            // First pass: choose and load a starting desktop. Any later pass goes to the login
            // step.
            if (iLoadTickerCount == 0)
            {
                // The symbol processor stays paused while the chooser is open and the chosen
                // desktop loads. The finally block resumes it even if LoadDesktop throws.
                SymbolDataManager.Instance.PauseProcessor();
                try
                {
                    if (new FrmStartDesktop(dCollection).ShowDialog(this) == DialogResult.OK)
                    {
                        // A static Desktop of null after OK means the user went on without picking
                        // a desktop.
                        if (FrmStartDesktop.Desktop != null)
                        {
                            LoadDesktop(FrmStartDesktop.Desktop);
                        }
                        else
                        {
                            dCollection.SetLastDesktop(null);
                        }
                    }
                }
                finally
                {
                    SymbolDataManager.Instance.ResumeProcessor();
                }
                // Moving the counter to one and re-arming the timer schedules exactly one more
                // tick, which takes the login branch.
                iLoadTickerCount++;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Enabled = true;
            }
            else
            {
                // A login form is created even when ConnectOnStartup is off, and this branch never
                // re-enables the timer, so the startup sequence ends here.
                lForm = new FrmLogin();
                if (AppConfig.ConnectOnStartup)
                {
                    // Connecting is allowed before the dialog opens, since the dialog is flagged
                    // to connect as soon as it is shown.
                    SymbolDataManager.Instance.AllowConnect = true;
                    if (InvokeRequired)
                    {
                        if (InvokeStart == null)
                            InvokeStart = ()=>
                            {
                                lForm.ConnectOnStartUp = true;
                                lForm.ShowDialog(this);
                            };
                        // BeginInvoke moves the modal login dialog, which connects once shown, onto
                        // the form's UI thread when this tick arrives on another thread.
                        BeginInvoke(InvokeStart);
                    }
                    else
                    {
                        lForm.ConnectOnStartUp = true;
                        lForm.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// Periodic UI pump. It opens a requested feeder log, tears down the session on account
        /// problems, mirrors feeder state into the status bar and shows queued messages.
        /// </summary>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (bShowFeedersLog)
            {
                ShowFeederLogWindow();
                bShowFeedersLog = false;
            }
            // Both an account error and an explicit disconnect request take the same teardown
            // path. Only the error case also shows a message box.
            if ((AppConfig.AccountState == Config.EAccountState.Error) || (AppConfig.AccountState == Config.EAccountState.NeedToDisconnect))
            {
                // The handler is detached while the modal message box and wait form run, so ticks
                // from their message loops cannot re-enter this block. It is re-attached at the
                // end.
                m_timer.Tick -= new EventHandler(m_timer_Tick);
                // The error check is captured before AccountState is overwritten, because the next
                // line changes the value the check depends on.
                bool bAccountError = AppConfig.AccountState == Config.EAccountState.Error;
                // Setting Disconnecting first means later ticks no longer match the Error or
                // NeedToDisconnect test, so the teardown runs once.
                AppConfig.AccountState = Config.EAccountState.Disconnecting;
                if (bAccountError)
                {
                    MessageBox.Show(this, AppConfig.AccountIssueMessage, "Account Issue...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // The wait form runs SymbolDataManagerCloseFeeders with a progress caption.
                // ShowDialog blocks here until that work ends.
                FrmWaitForm form = new FrmWaitForm(new VoidHandler(this.SymbolDataManagerCloseFeeders), "Closing all feeders...");
                form.ShowDialog(this);
                // Once the feeders are closed, the state becomes Disconnected, the about box shows
                // the unauthenticated text in red, the form is marked as not connected and the
                // feeder status display is refreshed.
                AppConfig.AccountState = Config.EAccountState.Disconnected;
                FrmAbout.AuthenticationMessage = "NOT AUTHENTICATED";
                FrmAbout.AuthenticationMessageColor = Color.Red;
                MainForm.Instance.IsConnected = false;
                UpdateFeederStatus();
                // A fresh login form replaces the old one so a later reconnect starts from a new
                // dialog.
                lForm = new FrmLogin();
                m_timer.Tick += new EventHandler(m_timer_Tick);
            }
            // TryEnter does not wait. If another thread holds UIMonitor, this tick skips both the
            // status update and the message queues, and the next tick tries again.
            if (Monitor.TryEnter(UIMonitor))
            {
                try
                {
                    // Each label is assigned only when its text differs from the stored string, so
                    // unchanged status items are left alone.
                    if (sbiRTCurrentState.Text != sRTState)
                    {
                        sbiRTCurrentState.Text = sRTState;
                    }
                    if (sbiHCurrentState.Text != sHState)
                    {
                        sbiHCurrentState.Text = sHState;
                    }
                    if (sbiRTCurrentFeeder.Text != sRTFeeder)
                    {
                        sbiRTCurrentFeeder.Text = sRTFeeder;
                    }
                    if (sbiHCurrentFeeder.Text != sHFeeder)
                    {
                        sbiHCurrentFeeder.Text = sHFeeder;
                    }
                }
                finally
                {
                    Monitor.Exit(UIMonitor);
                }
                WTMessage message = null;
                // At most one message per queue is shown per tick. For example, three queued
                // balloons take three ticks to appear.
                if (qBaloonMessage.Count > 0)
                {
                    message = qBaloonMessage.Dequeue() as WTMessage;
                    _ShowMessage(message.sHeader, message.sMessage);
                }
                // The dialog queue is checked even when a balloon was just shown, so one tick can
                // show one of each.
                if (qDialogMessage.Count > 0)
                {
                    message = qDialogMessage.Dequeue() as WTMessage;
                    _ShowDialogMessage(message.sHeader, message.sMessage);
                }
            }
        }

        /// <summary>
        /// Exposes the form's chart template collection.
        /// </summary>
        public BrareNex.Collections.ChartTemplatesCollection ChartTemplates
        {
            get
            {
                return ctCollection;
            }
        }

        /// <summary>
        /// Read and written directly, with no side effects in this setter.
        /// </summary>
        public bool ForceClosing
        {
            get
            {
                return bForceClosing;
            }
            set
            {
                bForceClosing = value;
            }
        }

        /// <summary>
        /// The ticker collection this form holds, visible within the assembly only.
        /// </summary>
        internal BrareNex.Collections.TickerCollection TickersCollection
        {
            get
            {
                return tCollection;
            }
        }

        /// <summary>
        /// Root of the ticker group tree held by this form.
        /// </summary>
        internal BrareNex.Collections.TickerGroup TickerGroups
        {
            get
            {
                return tgRoot;
            }
        }

        /// <summary>
        /// Backed by sDesktopName and stored as given, including null.
        /// </summary>
        public string LastDesktopName
        {
            get
            {
                return sDesktopName;
            }
            set
            {
                sDesktopName = value;
            }
        }

        /// <summary>
        /// Flag stored in bDesktopName; the setter does nothing beyond storing it.
        /// </summary>
        public bool IsLastDesktop
        {
            get
            {
                return bDesktopName;
            }
            set
            {
                bDesktopName = value;
            }
        }
        /// <summary>
        /// Backing field for ForceClosing.
        /// </summary>
        private bool bForceClosing;
        /// <summary>
        /// Passes through to the grid inside the properties panel, so it fails if pProperties has
        /// not been assigned yet.
        /// </summary>
        public PropertyGrid PG
        {
            get { return pProperties.PG; }
        }
        private ButtonItem btEmResume;
        private ButtonItem btEmPause;
        private ButtonItem btEmSettings;
        private TD.SandBar.ToolBar tbEmulation;
        private DropDownMenuItem btStTickerNew;
        private MenuButtonItem miViewToolbarTradingEmulation;
        private MenuButtonItem mbiAddTicker;
        private ButtonItem btEmTickerNew;
        private ContainerBar containerBar1;
        private ContainerBarClientPanel containerBarClientPanel1;
        private MenuButtonItem miFileNewGroup;
    }
}
