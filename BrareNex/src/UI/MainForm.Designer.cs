using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using TD.SandBar;
using Crownwood.DotNetMagic.Controls;
using System.Threading;

namespace BrareNex.UI
{
    public partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.sandBarManager = new TD.SandBar.SandBarManager(this.components);
            this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
            this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
            this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
            this.topSandBarDock = new TD.SandBar.ToolBarContainer();
            this.mMenu = new TD.SandBar.MenuBar();
            this.im16St = new System.Windows.Forms.ImageList(this.components);
            this.miFile = new TD.SandBar.MenuBarItem();
            this.miFileNewInstrument = new TD.SandBar.MenuButtonItem();
            this.miFileNewSpread = new TD.SandBar.MenuButtonItem();
            this.miFileNewGroup = new TD.SandBar.MenuButtonItem();
            this.miFileDeleteInstrument = new TD.SandBar.MenuButtonItem();
            this.miFileNewDesktop = new TD.SandBar.MenuButtonItem();
            this.miFileConnect = new TD.SandBar.MenuButtonItem();
            this.miFileLoadInstrument = new TD.SandBar.MenuButtonItem();
            this.miFileExit = new TD.SandBar.MenuButtonItem();
            this.miEdit = new TD.SandBar.MenuBarItem();
            this.miEditCopy = new TD.SandBar.MenuButtonItem();
            this.miEditCopyObject = new TD.SandBar.MenuButtonItem();
            this.miEditPasteObject = new TD.SandBar.MenuButtonItem();
            this.miFileInstrumentProperties = new TD.SandBar.MenuButtonItem();
            this.miEditProperties = new TD.SandBar.MenuButtonItem();
            this.miView = new TD.SandBar.MenuBarItem();
            this.miViewSymbols = new TD.SandBar.MenuButtonItem();
            this.miViewTools = new TD.SandBar.MenuButtonItem();
            this.miViewObjects = new TD.SandBar.MenuButtonItem();
            this.miViewRestoreDefaults = new TD.SandBar.MenuButtonItem();
            this.miViewChart = new TD.SandBar.MenuButtonItem();
            this.miViewChartCC = new TD.SandBar.MenuButtonItem();
            this.miViewChartSW = new TD.SandBar.MenuButtonItem();
            this.miViewChartCalc = new TD.SandBar.MenuButtonItem();
            this.miWindowShowTitle = new TD.SandBar.MenuButtonItem();
            this.miWindowTMShowAll = new TD.SandBar.MenuButtonItem();
            this.miWindowTMShowActive = new TD.SandBar.MenuButtonItem();
            this.miWindowTMShowMouseOver = new TD.SandBar.MenuButtonItem();
            this.miWindowTMShowActiveAndMouseOver = new TD.SandBar.MenuButtonItem();
            this.miWindowTMShowOnlyMultipleTabs = new TD.SandBar.MenuButtonItem();
            this.miViewToolbars = new TD.SandBar.MenuButtonItem();
            this.miViewToolbarStandard = new TD.SandBar.MenuButtonItem();
            this.miViewToolbarCompression = new TD.SandBar.MenuButtonItem();
            this.miViewToolbarDataFeeding = new TD.SandBar.MenuButtonItem();
            this.miViewToolbarChartSettings = new TD.SandBar.MenuButtonItem();
            this.miViewToolbarTradingEmulation = new TD.SandBar.MenuButtonItem();
            this.miViewStatusBar = new TD.SandBar.MenuButtonItem();
            this.miViewMainMenu = new TD.SandBar.MenuButtonItem();
            this.miViewFeedersLog = new TD.SandBar.MenuButtonItem();
            this.miWindow = new TD.SandBar.MenuBarItem();
            this.miWindowEmpty = new TD.SandBar.MenuButtonItem();
            this.miChart = new TD.SandBar.MenuBarItem();
            this.miChartNewFormula = new TD.SandBar.MenuButtonItem();
            this.miChartCloseFormula = new TD.SandBar.MenuButtonItem();
            this.miChartEditFormula = new TD.SandBar.MenuButtonItem();
            this.miChartEditSourceCode = new TD.SandBar.MenuButtonItem();
            this.miChartFormulaEditor = new TD.SandBar.MenuButtonItem();
            this.miChartShowCrossCursor = new TD.SandBar.MenuButtonItem();
            this.miChartShowStatistics = new TD.SandBar.MenuButtonItem();
            this.miChartTemplates = new TD.SandBar.MenuButtonItem();
            this.miChartTemplateSave = new TD.SandBar.MenuButtonItem();
            this.miChartTemplateApply = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem1 = new TD.SandBar.MenuButtonItem();
            this.miChartTemplateManage = new TD.SandBar.MenuButtonItem();
            this.miWindowDefSettings = new TD.SandBar.MenuButtonItem();
            this.miChartProperties = new TD.SandBar.MenuButtonItem();
            this.miConfiguration = new TD.SandBar.MenuBarItem();
            this.miFileDesktopCollection = new TD.SandBar.MenuButtonItem();
            this.miFileTemplatesCollection = new TD.SandBar.MenuButtonItem();
            this.miConfigurationAppSettings = new TD.SandBar.MenuButtonItem();
            this.miTools = new TD.SandBar.MenuBarItem();
            this.miFormulaEditor = new TD.SandBar.MenuButtonItem();
            this.miSkinEditor = new TD.SandBar.MenuButtonItem();
            this.miBrareNex = new TD.SandBar.MenuBarItem();
            this.miBrareNexWinToday = new TD.SandBar.MenuButtonItem();
            this.miBrareNexBrareNexs = new TD.SandBar.MenuButtonItem();
            this.miTCP_TriggersList = new TD.SandBar.MenuButtonItem();
            this.miTCP_Reload = new TD.SandBar.MenuButtonItem();
            this.miHelp = new TD.SandBar.MenuBarItem();
            this.miHelpHelp = new TD.SandBar.MenuButtonItem();
            this.miHelpGettingStarted = new TD.SandBar.MenuButtonItem();
            this.miHelpFSH = new TD.SandBar.MenuButtonItem();
            this.miHelpOnlineDocumentation = new TD.SandBar.MenuButtonItem();
            this.miHelpSupportBoard = new TD.SandBar.MenuButtonItem();
            this.miHelpUpdate = new TD.SandBar.MenuButtonItem();
            this.miHelpAccountInfo = new TD.SandBar.MenuButtonItem();
            this.miHelpAbout = new TD.SandBar.MenuButtonItem();
            this.miPopUpMenu = new TD.SandBar.MenuBarItem();
            this.tgWorkPlace = new Crownwood.DotNetMagic.Controls.TabbedGroups();
            this.tbStandard = new TD.SandBar.ToolBar();
            this.btStTickerNew = new TD.SandBar.DropDownMenuItem();
            this.mbiAddTicker = new TD.SandBar.MenuButtonItem();
            this.mbiAddSpread = new TD.SandBar.MenuButtonItem();
            this.mbiAddGroup = new TD.SandBar.MenuButtonItem();
            this.btStTickerDelete = new TD.SandBar.ButtonItem();
            this.btStSymbols = new TD.SandBar.ButtonItem();
            this.btStTools = new TD.SandBar.ButtonItem();
            this.btStObjects = new TD.SandBar.ButtonItem();
            this.btStPrintSetup = new TD.SandBar.ButtonItem();
            this.btStPrintPreview = new TD.SandBar.ButtonItem();
            this.btStPrint = new TD.SandBar.ButtonItem();
            this.btStBuildDesktop = new TD.SandBar.ButtonItem();
            this.btStOpenNewDesktop = new TD.SandBar.ButtonItem();
            this.btStChooseDesktop = new TD.SandBar.DropDownMenuItem();
            this.mibtEmpty = new TD.SandBar.MenuButtonItem();
            this.tbCompression = new TD.SandBar.ToolBar();
            this.im16C = new System.Windows.Forms.ImageList(this.components);
            this.btCT10 = new TD.SandBar.ButtonItem();
            this.btCT100 = new TD.SandBar.ButtonItem();
            this.btCT500 = new TD.SandBar.ButtonItem();
            this.btCM1 = new TD.SandBar.ButtonItem();
            this.btCM5 = new TD.SandBar.ButtonItem();
            this.btCM15 = new TD.SandBar.ButtonItem();
            this.btCM30 = new TD.SandBar.ButtonItem();
            this.btCH1 = new TD.SandBar.ButtonItem();
            this.btCH4 = new TD.SandBar.ButtonItem();
            this.btCD1 = new TD.SandBar.ButtonItem();
            this.btCD5 = new TD.SandBar.ButtonItem();
            this.btCD10 = new TD.SandBar.ButtonItem();
            this.btCW1 = new TD.SandBar.ButtonItem();
            this.btCMN1 = new TD.SandBar.ButtonItem();
            this.btCMN3 = new TD.SandBar.ButtonItem();
            this.btCMN6 = new TD.SandBar.ButtonItem();
            this.btCY1 = new TD.SandBar.ButtonItem();
            this.btCOther = new TD.SandBar.ButtonItem();
            this.tbChartSettings = new TD.SandBar.ToolBar();
            
            this.btChartAD = new TD.SandBar.ButtonItem();
            this.btChartAYA = new TD.SandBar.ButtonItem();
            this.btChartShowCursor = new TD.SandBar.ButtonItem();
            this.btChartShowGrid = new TD.SandBar.ButtonItem();
            this.btChartShowStatistics = new TD.SandBar.ButtonItem();
            this.btChartFB = new TD.SandBar.ButtonItem();
            this.btChartFBCount = new TD.SandBar.DropDownMenuItem();
            this.miChartFB_10 = new TD.SandBar.MenuButtonItem();
            this.miChartFB_20 = new TD.SandBar.MenuButtonItem();
            this.miChartFB_30 = new TD.SandBar.MenuButtonItem();
            this.miChartFB_50 = new TD.SandBar.MenuButtonItem();
            this.miChartFB_100 = new TD.SandBar.MenuButtonItem();
            this.miChartFB_Custom = new TD.SandBar.MenuButtonItem();
            this.btChartFT = new TD.SandBar.ButtonItem();
            this.tbConnection = new TD.SandBar.ToolBar();
            this.btRTFeeder = new TD.SandBar.DropDownMenuItem();
            this.btRT_miNone = new TD.SandBar.MenuButtonItem();
            this.btRT_miWT = new TD.SandBar.MenuButtonItem();
            this.btRT_miIB = new TD.SandBar.MenuButtonItem();
            this.btRT_miIQ = new TD.SandBar.MenuButtonItem();
            this.btRT_miOT = new TD.SandBar.MenuButtonItem();
            this.btHFeeder = new TD.SandBar.DropDownMenuItem();
            this.btH_miNone = new TD.SandBar.MenuButtonItem();
            this.btH_miWT = new TD.SandBar.MenuButtonItem();
            this.btH_miIB = new TD.SandBar.MenuButtonItem();
            this.btH_miIQ = new TD.SandBar.MenuButtonItem();
            this.btH_miOT = new TD.SandBar.MenuButtonItem();
            this.btTickerProperties = new TD.SandBar.ButtonItem();
            this.tbEmulation = new TD.SandBar.ToolBar();
            this.btEmTickerNew = new TD.SandBar.ButtonItem();
            this.btEmFromCurChart = new TD.SandBar.ButtonItem();
            this.btEmResume = new TD.SandBar.ButtonItem();
            this.btEmPause = new TD.SandBar.ButtonItem();
            this.btEmRefresh = new TD.SandBar.ButtonItem();
            this.btEmSettings = new TD.SandBar.ButtonItem();
            this.sBar = new TD.SandBar.StatusBar();
            this.im16StatusBar = new System.Windows.Forms.ImageList(this.components);
            this.stbConnectionState = new TD.SandBar.StatusBarItem();
            this.sbiYConnectionStatus = new TD.SandBar.StatusBarItem();
            this.sbiIQConnectionStatus = new TD.SandBar.StatusBarItem();
            this.sbiIBConnectionStatus = new TD.SandBar.StatusBarItem();
            this.sbiOTConnectionStatus = new TD.SandBar.StatusBarItem();
            this.statusBarItem2 = new TD.SandBar.StatusBarItem();
            this.sbiFeedersLog = new TD.SandBar.StatusBarItem();
            this.sbiCurrentDesktop = new TD.SandBar.ButtonItem();
            this.sbiLockScale = new TD.SandBar.StatusBarItem();
            this.sbiCurrentScale = new TD.SandBar.StatusBarItem();
            this.sbiRTCurrentFeeder = new TD.SandBar.StatusBarItem();
            this.sbiRTCurrentState = new TD.SandBar.StatusBarItem();
            this.sbiHCurrentFeeder = new TD.SandBar.StatusBarItem();
            this.sbiHCurrentState = new TD.SandBar.StatusBarItem();
            this.sFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.containerBar1 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel1 = new TD.SandBar.ContainerBarClientPanel();
            this.lbBackGround = new System.Windows.Forms.Label();
            this.miHelpBuy = new TD.SandBar.MenuButtonItem();
            this.topSandBarDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tgWorkPlace)).BeginInit();
            this.containerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sandBarManager
            // 
            this.sandBarManager.OwnerForm = this;
            this.sandBarManager.Renderer = new TD.SandBar.Office2007Renderer();
            // 
            // leftSandBarDock
            // 
            this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSandBarDock.Guid = new System.Guid("c044a746-b456-4a33-92cd-1439f6e1c5c5");
            this.leftSandBarDock.Location = new System.Drawing.Point(0, 153);
            this.leftSandBarDock.Manager = this.sandBarManager;
            this.leftSandBarDock.Name = "leftSandBarDock";
            this.leftSandBarDock.Size = new System.Drawing.Size(0, 420);
            this.leftSandBarDock.TabIndex = 15;
            this.leftSandBarDock.TabStop = false;
            // 
            // rightSandBarDock
            // 
            this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSandBarDock.Guid = new System.Guid("1d0cede0-5567-489c-8427-9d53ceedf3e1");
            this.rightSandBarDock.Location = new System.Drawing.Point(792, 153);
            this.rightSandBarDock.Manager = this.sandBarManager;
            this.rightSandBarDock.Name = "rightSandBarDock";
            this.rightSandBarDock.Size = new System.Drawing.Size(0, 420);
            this.rightSandBarDock.TabIndex = 16;
            // 
            // bottomSandBarDock
            // 
            this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSandBarDock.Guid = new System.Guid("b05412bb-cc23-467d-b0e7-9f8c818ba57d");
            this.bottomSandBarDock.Location = new System.Drawing.Point(0, 573);
            this.bottomSandBarDock.Manager = this.sandBarManager;
            this.bottomSandBarDock.Name = "bottomSandBarDock";
            this.bottomSandBarDock.Size = new System.Drawing.Size(792, 0);
            this.bottomSandBarDock.TabIndex = 17;
            // 
            // topSandBarDock
            // 
            this.topSandBarDock.BackColor = Color.FromArgb(255, 208, 145);
            this.topSandBarDock.Controls.Add(this.mMenu);
            this.topSandBarDock.Controls.Add(this.tbStandard);
            this.topSandBarDock.Controls.Add(this.tbCompression);
            this.topSandBarDock.Controls.Add(this.tbChartSettings);
            this.topSandBarDock.Controls.Add(this.tbConnection);
            this.topSandBarDock.Controls.Add(this.tbEmulation);
            this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSandBarDock.Guid = new System.Guid("11d28bb5-5ab5-4278-8c30-1ababca0a85a");
            this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
            this.topSandBarDock.Manager = this.sandBarManager;
            this.topSandBarDock.Name = "topSandBarDock";
            this.topSandBarDock.Size = new System.Drawing.Size(792, 153);
            this.topSandBarDock.TabIndex = 18;
            this.topSandBarDock.TabStop = false;
            // 
            // mMenu
            // 
            this.mMenu.Guid = new System.Guid("772bb215-87d9-4ed7-a52c-8f86eb8a3536");
            this.mMenu.ImageList = this.im16St;
            this.mMenu.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miFile,
            this.miEdit,
            this.miView,
            this.miWindow,
            this.miChart,
            this.miConfiguration,
            this.miTools,
            this.miBrareNex,
            this.miHelp,
            this.miPopUpMenu});
            this.mMenu.Location = new System.Drawing.Point(2, 0);
            this.mMenu.Name = "mMenu";
            this.mMenu.OwnerForm = this;
            this.mMenu.Renderer = new TD.SandBar.WhidbeyRenderer();
            this.mMenu.Size = new System.Drawing.Size(790, 23);
            this.mMenu.TabIndex = 0;
            this.mMenu.Text = "MainMenu";
            // 
            // im16St
            // 
            this.im16St.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("im16St.ImageStream")));
            this.im16St.TransparentColor = System.Drawing.Color.Transparent;
            this.im16St.Images.SetKeyName(0, "");
            this.im16St.Images.SetKeyName(1, "");
            this.im16St.Images.SetKeyName(2, "");
            this.im16St.Images.SetKeyName(3, "");
            this.im16St.Images.SetKeyName(4, "");
            this.im16St.Images.SetKeyName(5, "n_chart.png");
            this.im16St.Images.SetKeyName(6, "");
            this.im16St.Images.SetKeyName(7, "");
            this.im16St.Images.SetKeyName(8, "");
            this.im16St.Images.SetKeyName(9, "");
            this.im16St.Images.SetKeyName(10, "IQFeed_stripped.ico");
            this.im16St.Images.SetKeyName(11, "n_none.png");
            this.im16St.Images.SetKeyName(12, "");
            this.im16St.Images.SetKeyName(13, "n_autoajust.png");
            this.im16St.Images.SetKeyName(14, "n_autoscale.png");
            this.im16St.Images.SetKeyName(15, "n_fixed_time.ico");
            this.im16St.Images.SetKeyName(16, "");
            this.im16St.Images.SetKeyName(17, "");
            this.im16St.Images.SetKeyName(18, "");
            this.im16St.Images.SetKeyName(19, "");
            this.im16St.Images.SetKeyName(20, "");
            this.im16St.Images.SetKeyName(21, "");
            this.im16St.Images.SetKeyName(22, "yahoo.ico");
            this.im16St.Images.SetKeyName(23, "ib_stripped.ico");
            this.im16St.Images.SetKeyName(24, "Grid.ico");
            this.im16St.Images.SetKeyName(25, "ot_disconnected.ico");
            this.im16St.Images.SetKeyName(26, "n_group-of-charts.png");
            this.im16St.Images.SetKeyName(27, "data.ico");
            this.im16St.Images.SetKeyName(28, "eAddSymbols.ico");
            this.im16St.Images.SetKeyName(29, "n_play2-(emul).png");
            this.im16St.Images.SetKeyName(30, "n_pause2-(emul).png");
            this.im16St.Images.SetKeyName(31, "eSettings.ico");
            this.im16St.Images.SetKeyName(32, "refresh.ico");
            this.im16St.Images.SetKeyName(33, "EmulateDesktop.ico");
            this.im16St.Images.SetKeyName(34, "n_spread.png");
            this.im16St.Images.SetKeyName(35, "AddSpread.ico");
            this.im16St.Images.SetKeyName(36, "error1.ico");
            this.im16St.Images.SetKeyName(37, "AddSymbol.png");
            this.im16St.Images.SetKeyName(38, "DeleteSymbol.png");
            this.im16St.Images.SetKeyName(39, "PrinterSettings.png");
            this.im16St.Images.SetKeyName(40, "Print.png");
            this.im16St.Images.SetKeyName(41, "n_create-desktop.png");
            this.im16St.Images.SetKeyName(42, "ch_state_l.ico");
            this.im16St.Images.SetKeyName(43, "ch_state_w.ico");
            this.im16St.Images.SetKeyName(44, "n_chart-settings.ico");
            this.im16St.Images.SetKeyName(45, "Tools1.ico");
            this.im16St.Images.SetKeyName(46, "n_objects.ico");
            this.im16St.Images.SetKeyName(47, "n_printer-settings.ico");
            this.im16St.Images.SetKeyName(48, "n_print-preview.ico");
            this.im16St.Images.SetKeyName(49, "n_printer.ico");
            this.im16St.Images.SetKeyName(50, "n_desktops-collection.ico");
            this.im16St.Images.SetKeyName(51, "n_fbars_1.ico");
            this.im16St.Images.SetKeyName(52, "n_fbars-number_1.ico");
            this.im16St.Images.SetKeyName(53, "n_statistic.ico");
            this.im16St.Images.SetKeyName(54, "n_refresh.ico");
            this.im16St.Images.SetKeyName(55, "n_grid.ico");
            this.im16St.Images.SetKeyName(56, "n_connect.png");
            this.im16St.Images.SetKeyName(57, "n_settings2.png");
            this.im16St.Images.SetKeyName(58, "n_feeders-log.png");
            this.im16St.Images.SetKeyName(59, "n_fbars.ico");
            this.im16St.Images.SetKeyName(60, "n_fbars-number.ico");
            this.im16St.Images.SetKeyName(61, "n_empty-desktop.png");
            this.im16St.Images.SetKeyName(62, "");
            // 
            // miFile
            // 
            this.miFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miFileNewInstrument,
            this.miFileNewSpread,
            this.miFileNewGroup,
            this.miFileDeleteInstrument,
            this.miFileNewDesktop,
            this.miFileConnect,
            this.miFileLoadInstrument,
            this.miFileExit});
            this.miFile.Text = "&File";
            // 
            // miFileNewInstrument
            // 
            this.miFileNewInstrument.ImageIndex = 3;
            this.miFileNewInstrument.Text = "&New Ticker";
            this.miFileNewInstrument.Activate += new System.EventHandler(this.miNewInstrument_Activate);
            // 
            // miFileNewSpread
            // 
            this.miFileNewSpread.ImageIndex = 35;
            this.miFileNewSpread.Text = "New Spread";
            this.miFileNewSpread.Activate += new System.EventHandler(this.miFileNewSpread_Activate);
            // 
            // miFileNewGroup
            // 
            this.miFileNewGroup.Text = "New Group";
            this.miFileNewGroup.Activate += new System.EventHandler(this.mbiAddGroup_Activate);
            // 
            // miFileDeleteInstrument
            // 
            this.miFileDeleteInstrument.ImageIndex = 4;
            this.miFileDeleteInstrument.Text = "Delete Ticker/Group";
            this.miFileDeleteInstrument.Activate += new System.EventHandler(this.miFileDeleteInstrument_Activate);
            // 
            // miFileNewDesktop
            // 
            this.miFileNewDesktop.BeginGroup = true;
            this.miFileNewDesktop.ImageIndex = 61;
            this.miFileNewDesktop.Text = "Open New Desktop";
            this.miFileNewDesktop.Activate += new System.EventHandler(this.miFileNewDesktop_Activate);
            // 
            // miFileConnect
            // 
            this.miFileConnect.BeginGroup = true;
            this.miFileConnect.ImageIndex = 56;
            this.miFileConnect.Text = "Connect...";
            this.miFileConnect.Activate += new System.EventHandler(this.miFileConnect_Activate);
            // 
            // miFileLoadInstrument
            // 
            this.miFileLoadInstrument.BeginGroup = true;
            this.miFileLoadInstrument.Text = "Load Data";
            this.miFileLoadInstrument.Activate += new System.EventHandler(this.miFileLoadInstrument_Activate);
            // 
            // miFileExit
            // 
            this.miFileExit.BeginGroup = true;
            this.miFileExit.Text = "E&xit";
            this.miFileExit.Activate += new System.EventHandler(this.miFileExit_Activate);
            // 
            // miEdit
            // 
            this.miEdit.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miEditCopy,
            this.miEditCopyObject,
            this.miEditPasteObject,
            this.miFileInstrumentProperties,
            this.miEditProperties});
            this.miEdit.Text = "&Edit";
            this.miEdit.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miEdit_BeforePopup);
            // 
            // miEditCopy
            // 
            this.miEditCopy.Text = "Copy Chart Data";
            this.miEditCopy.Activate += new System.EventHandler(this.miEditCopy_Activate);
            // 
            // miEditCopyObject
            // 
            this.miEditCopyObject.BeginGroup = true;
            this.miEditCopyObject.Text = "Copy Selected Object";
            this.miEditCopyObject.Activate += new System.EventHandler(this.miEditCopyObject_Activate);
            // 
            // miEditPasteObject
            // 
            this.miEditPasteObject.Text = "Paste Object";
            this.miEditPasteObject.Activate += new System.EventHandler(this.miEditCopyPasteObject_Activate);
            // 
            // miFileInstrumentProperties
            // 
            this.miFileInstrumentProperties.BeginGroup = true;
            this.miFileInstrumentProperties.ImageIndex = 57;
            this.miFileInstrumentProperties.Text = "Symbol Properties";
            this.miFileInstrumentProperties.Activate += new System.EventHandler(this.miFileInstrumentProperties_Activate);
            // 
            // miEditProperties
            // 
            this.miEditProperties.BeginGroup = true;
            this.miEditProperties.ImageIndex = 8;
            this.miEditProperties.Text = "Chart Properties";
            this.miEditProperties.Visible = false;
            this.miEditProperties.Activate += new System.EventHandler(this.miEditProperties_Activate);
            // 
            // miView
            // 
            this.miView.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miViewSymbols,
            this.miViewTools,
            this.miViewObjects,
            this.miViewRestoreDefaults,
            this.miViewChart,
            this.miWindowShowTitle,
            this.miViewToolbars,
            this.miViewFeedersLog});
            this.miView.Text = "&View";
            this.miView.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miView_BeforePopup);
            // 
            // miViewSymbols
            // 
            this.miViewSymbols.ImageIndex = 5;
            this.miViewSymbols.Text = "Symbols";
            this.miViewSymbols.Activate += new System.EventHandler(this.miViewSymbols_Activate);
            // 
            // miViewTools
            // 
            this.miViewTools.ImageIndex = 6;
            this.miViewTools.Text = "Tools";
            this.miViewTools.Activate += new System.EventHandler(this.miViewTools_Activate);
            // 
            // miViewObjects
            // 
            this.miViewObjects.ImageIndex = 46;
            this.miViewObjects.Text = "Objects";
            this.miViewObjects.Activate += new System.EventHandler(this.miViewObjects_Activate);
            // 
            // miViewRestoreDefaults
            // 
            this.miViewRestoreDefaults.Text = "Restore Defaults";
            this.miViewRestoreDefaults.Activate += new System.EventHandler(this.miViewRestoreDefaults_Activate);
            // 
            // miViewChart
            // 
            this.miViewChart.BeginGroup = true;
            this.miViewChart.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miViewChartCC,
            this.miViewChartSW,
            this.miViewChartCalc});
            this.miViewChart.Text = "Chart";
            // 
            // miViewChartCC
            // 
            this.miViewChartCC.Text = "Cross Cursor";
            this.miViewChartCC.Activate += new System.EventHandler(this.miViewChartCC_Activate);
            // 
            // miViewChartSW
            // 
            this.miViewChartSW.Text = "Statistic Window";
            this.miViewChartSW.Activate += new System.EventHandler(this.miViewChartSW_Activate);
            // 
            // miViewChartCalc
            // 
            this.miViewChartCalc.BeginGroup = true;
            this.miViewChartCalc.Text = "Calculator";
            this.miViewChartCalc.Activate += new System.EventHandler(this.miViewChartCalc_Activate);
            // 
            // miWindowShowTitle
            // 
            this.miWindowShowTitle.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miWindowTMShowAll,
            this.miWindowTMShowActive,
            this.miWindowTMShowMouseOver,
            this.miWindowTMShowActiveAndMouseOver,
            this.miWindowTMShowOnlyMultipleTabs});
            this.miWindowShowTitle.Text = "Display Tab Mode";
            this.miWindowShowTitle.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miWindowShowTitle_BeforePopup);
            // 
            // miWindowTMShowAll
            // 
            this.miWindowTMShowAll.Text = "Show All";
            this.miWindowTMShowAll.Activate += new System.EventHandler(this.miWindowTMShowAll_Activate);
            // 
            // miWindowTMShowActive
            // 
            this.miWindowTMShowActive.Text = "Show Active";
            this.miWindowTMShowActive.Activate += new System.EventHandler(this.miWindowTMShowActive_Activate);
            // 
            // miWindowTMShowMouseOver
            // 
            this.miWindowTMShowMouseOver.Text = "Show Mouse Over";
            this.miWindowTMShowMouseOver.Activate += new System.EventHandler(this.miWindowTMShowMouseOver_Activate);
            // 
            // miWindowTMShowActiveAndMouseOver
            // 
            this.miWindowTMShowActiveAndMouseOver.Text = "Show Active && Mouse Over";
            this.miWindowTMShowActiveAndMouseOver.Activate += new System.EventHandler(this.miWindowTMShowActiveAndMouseOver_Activate);
            // 
            // miWindowTMShowOnlyMultipleTabs
            // 
            this.miWindowTMShowOnlyMultipleTabs.Text = "Show Only Multiple Tabs";
            this.miWindowTMShowOnlyMultipleTabs.Activate += new System.EventHandler(this.miWindowTMShowOnlyMultipleTabs_Activate);
            // 
            // miViewToolbars
            // 
            this.miViewToolbars.BeginGroup = true;
            this.miViewToolbars.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miViewToolbarStandard,
            this.miViewToolbarCompression,
            this.miViewToolbarDataFeeding,
            this.miViewToolbarChartSettings,
            this.miViewToolbarTradingEmulation,
            this.miViewStatusBar,
            this.miViewMainMenu});
            this.miViewToolbars.Text = "Toolbars";
            this.miViewToolbars.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miViewToolbars_BeforePopup);
            // 
            // miViewToolbarStandard
            // 
            this.miViewToolbarStandard.Text = "Standard";
            this.miViewToolbarStandard.Activate += new System.EventHandler(this.miViewToolbarStandard_Activate);
            // 
            // miViewToolbarCompression
            // 
            this.miViewToolbarCompression.Text = "Compression";
            this.miViewToolbarCompression.Activate += new System.EventHandler(this.miViewToolbarCompression_Activate);
            // 
            // miViewToolbarDataFeeding
            // 
            this.miViewToolbarDataFeeding.Text = "Data Feed";
            this.miViewToolbarDataFeeding.Activate += new System.EventHandler(this.miViewToolbarDataFeeding_Activate);
            // 
            // miViewToolbarChartSettings
            // 
            this.miViewToolbarChartSettings.Text = "Chart Properties";
            this.miViewToolbarChartSettings.Activate += new System.EventHandler(this.miViewToolbarChartSettings_Activate);
            // 
            // miViewToolbarTradingEmulation
            // 
            this.miViewToolbarTradingEmulation.Text = "Trading Emulation";
            this.miViewToolbarTradingEmulation.Activate += new System.EventHandler(this.miViewToolbarTradingEmulation_Activate);
            // 
            // miViewStatusBar
            // 
            this.miViewStatusBar.BeginGroup = true;
            this.miViewStatusBar.Text = "Status Bar";
            this.miViewStatusBar.Activate += new System.EventHandler(this.miViewStatusBar_Activate);
            // 
            // miViewMainMenu
            // 
            this.miViewMainMenu.Text = "Main Menu";
            this.miViewMainMenu.Activate += new System.EventHandler(this.miViewMainMenu_Activate);
            // 
            // miViewFeedersLog
            // 
            this.miViewFeedersLog.BeginGroup = true;
            this.miViewFeedersLog.ImageIndex = 58;
            this.miViewFeedersLog.Text = "Feeders Log";
            this.miViewFeedersLog.Activate += new System.EventHandler(this.miViewFeedersLog_Activate);
            // 
            // miWindow
            // 
            this.miWindow.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miWindowEmpty});
            this.miWindow.Text = "&Window";
            this.miWindow.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miWindow_BeforePopup);
            // 
            // miWindowEmpty
            // 
            this.miWindowEmpty.Text = "<empty>";
            // 
            // miChart
            // 
            this.miChart.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miChartNewFormula,
            this.miChartCloseFormula,
            this.miChartEditFormula,
            this.miChartEditSourceCode,
            this.miChartFormulaEditor,
            this.miChartShowCrossCursor,
            this.miChartShowStatistics,
            this.miChartTemplates,
            this.miWindowDefSettings,
            this.miChartProperties});
            this.miChart.Text = "&Chart";
            this.miChart.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miChart_BeforePopup);
            // 
            // miChartNewFormula
            // 
            this.miChartNewFormula.Text = "Add Area";
            this.miChartNewFormula.Activate += new System.EventHandler(this.miChartNewFormula_Activate);
            // 
            // miChartCloseFormula
            // 
            this.miChartCloseFormula.Text = "Close Selected Area";
            this.miChartCloseFormula.Activate += new System.EventHandler(this.miChartCloseFormula_Activate);
            // 
            // miChartEditFormula
            // 
            this.miChartEditFormula.BeginGroup = true;
            this.miChartEditFormula.Text = "Add Study/Edit Parameters";
            this.miChartEditFormula.Activate += new System.EventHandler(this.miChartEditFormula_Activate);
            // 
            // miChartEditSourceCode
            // 
            this.miChartEditSourceCode.Text = "Edit Formula Source Code";
            this.miChartEditSourceCode.Activate += new System.EventHandler(this.miChartEditSourceCode_Activate);
            // 
            // miChartFormulaEditor
            // 
            this.miChartFormulaEditor.Text = "Formula Editor";
            this.miChartFormulaEditor.Activate += new System.EventHandler(this.miChartFormulaEditor_Activate);
            // 
            // miChartShowCrossCursor
            // 
            this.miChartShowCrossCursor.BeginGroup = true;
            this.miChartShowCrossCursor.Text = "Show Cross Cursor";
            this.miChartShowCrossCursor.Activate += new System.EventHandler(this.miChartShowCrossCursor_Activate);
            // 
            // miChartShowStatistics
            // 
            this.miChartShowStatistics.Text = "Show Statistics";
            this.miChartShowStatistics.Activate += new System.EventHandler(this.miChartShowStatistics_Activate);
            // 
            // miChartTemplates
            // 
            this.miChartTemplates.BeginGroup = true;
            this.miChartTemplates.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miChartTemplateSave,
            this.miChartTemplateApply,
            this.miChartTemplateManage});
            this.miChartTemplates.Text = "Templates";
            // 
            // miChartTemplateSave
            // 
            this.miChartTemplateSave.Text = "Save As Template";
            this.miChartTemplateSave.Activate += new System.EventHandler(this.miChartTemplateSave_Activate);
            // 
            // miChartTemplateApply
            // 
            this.miChartTemplateApply.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem1});
            this.miChartTemplateApply.Text = "Apply Template";
            this.miChartTemplateApply.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miChartTemplateApply_BeforePopup);
            // 
            // menuButtonItem1
            // 
            this.menuButtonItem1.Text = "(none)";
            // 
            // miChartTemplateManage
            // 
            this.miChartTemplateManage.BeginGroup = true;
            this.miChartTemplateManage.Text = "Manage Templates";
            this.miChartTemplateManage.Activate += new System.EventHandler(this.miChartTemplateManage_Activate);
            // 
            // miWindowDefSettings
            // 
            this.miWindowDefSettings.BeginGroup = true;
            this.miWindowDefSettings.Text = "Default Chart Properties";
            this.miWindowDefSettings.Activate += new System.EventHandler(this.miWindowDefSettings_Activate);
            // 
            // miChartProperties
            // 
            this.miChartProperties.ImageIndex = 8;
            this.miChartProperties.Text = "Chart Properties";
            this.miChartProperties.Activate += new System.EventHandler(this.miChartProperties_Activate);
            // 
            // miConfiguration
            // 
            this.miConfiguration.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miFileDesktopCollection,
            this.miFileTemplatesCollection,
            this.miConfigurationAppSettings});
            this.miConfiguration.Text = "C&onfiguration";
            // 
            // miFileDesktopCollection
            // 
            this.miFileDesktopCollection.Text = "Desktop Collection";
            this.miFileDesktopCollection.Activate += new System.EventHandler(this.miFileDesktopCollection_Activate);
            // 
            // miFileTemplatesCollection
            // 
            this.miFileTemplatesCollection.Text = "Templates Collection";
            this.miFileTemplatesCollection.Activate += new System.EventHandler(this.miFileTemplatesCollection_Activate);
            // 
            // miConfigurationAppSettings
            // 
            this.miConfigurationAppSettings.BeginGroup = true;
            this.miConfigurationAppSettings.Text = "Application Settings";
            this.miConfigurationAppSettings.Activate += new System.EventHandler(this.miConfigurationAppSettings_Activate);
            // 
            // miTools
            // 
            this.miTools.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miFormulaEditor,
            this.miSkinEditor});
            this.miTools.Text = "Tools";
            // 
            // miFormulaEditor
            // 
            this.miFormulaEditor.BeginGroup = true;
            this.miFormulaEditor.Text = "Formula Editor";
            this.miFormulaEditor.Activate += new System.EventHandler(this.miFormulaSourceEditor_Activate);
            // 
            // miSkinEditor
            // 
            this.miSkinEditor.Text = "Skin Editor";
            this.miSkinEditor.Visible = false;
            this.miSkinEditor.Activate += new System.EventHandler(this.miSkinEditor_Activate);
            // 
            // miBrareNex
            // 
            this.miBrareNex.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.miBrareNex.ForeColor = System.Drawing.Color.Black;
            this.miBrareNex.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miBrareNexWinToday,
            this.miBrareNexBrareNexs,
            this.miTCP_TriggersList,
            this.miTCP_Reload});
            this.miBrareNex.Text = "Win Trade";
            // 
            // miBrareNexWinToday
            // 
            this.miBrareNexWinToday.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.miBrareNexWinToday.Text = "Win Today";
            this.miBrareNexWinToday.Visible = false;
            // 
            // miBrareNexBrareNexs
            // 
            this.miBrareNexBrareNexs.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.miBrareNexBrareNexs.Text = "Win Trends";
            this.miBrareNexBrareNexs.Visible = false;
            // 
            // miTCP_TriggersList
            // 
            this.miTCP_TriggersList.BeginGroup = true;
            this.miTCP_TriggersList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.miTCP_TriggersList.Text = "List of Triggers";
            this.miTCP_TriggersList.Activate += new System.EventHandler(this.miTCP_TriggersList_Activate);
            // 
            // miTCP_Reload
            // 
            this.miTCP_Reload.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.miTCP_Reload.Text = "Reload Triggers from Server";
            this.miTCP_Reload.Activate += new System.EventHandler(this.miTCP_Reload_Activate);
            // 
            // miHelp
            // 
            this.miHelp.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miHelpHelp,
            this.miHelpGettingStarted,
            this.miHelpFSH,
            this.miHelpOnlineDocumentation,
            this.miHelpSupportBoard,
            this.miHelpBuy,
            this.miHelpUpdate,
            this.miHelpAccountInfo,
            this.miHelpAbout});
            this.miHelp.Text = "&Help";
            // 
            // miHelpHelp
            // 
            this.miHelpHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.miHelpHelp.Text = "Help";
            this.miHelpHelp.Activate += new System.EventHandler(this.miHelpHelp_Activate);
            // 
            // miHelpGettingStarted
            // 
            this.miHelpGettingStarted.Text = "Getting Started";
            this.miHelpGettingStarted.Activate += new System.EventHandler(this.miHelpGettingStarted_Activate);
            // 
            // miHelpFSH
            // 
            this.miHelpFSH.Text = "Formula script help";
            this.miHelpFSH.Activate += new System.EventHandler(this.miHelpFSH_Activate);
            // 
            // miHelpOnlineDocumentation
            // 
            this.miHelpOnlineDocumentation.Text = "Online Documentation";
            this.miHelpOnlineDocumentation.Activate += new System.EventHandler(this.miHelpOnlineDocumentation_Activate);
            // 
            // miHelpSupportBoard
            // 
            this.miHelpSupportBoard.Text = "Support Board (forum)";
            this.miHelpSupportBoard.Activate += new System.EventHandler(this.miHelpSupportBoard_Activate);
            // 
            // miHelpUpdate
            // 
            this.miHelpUpdate.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.miHelpUpdate.Text = "Update";
            this.miHelpUpdate.Activate += new System.EventHandler(this.miHelpUpdate_Activate);
            // 
            // miHelpAccountInfo
            // 
            this.miHelpAccountInfo.BeginGroup = true;
            this.miHelpAccountInfo.Text = "Account Information";
            this.miHelpAccountInfo.Activate += new System.EventHandler(this.miHelpAccountInfo_Activate);
            // 
            // miHelpAbout
            // 
            this.miHelpAbout.BeginGroup = true;
            this.miHelpAbout.Text = "About";
            this.miHelpAbout.Activate += new System.EventHandler(this.miHelpAbout_Activate);
            // 
            // miPopUpMenu
            // 
            this.miPopUpMenu.Text = "PopUpMenu";
            this.miPopUpMenu.Visible = false;
            this.miPopUpMenu.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.miPopUpMenu_BeforePopup);
            // 
            // tgWorkPlace
            // 
            this.tgWorkPlace.AllowDrop = true;
            this.tgWorkPlace.AtLeastOneLeaf = true;
            this.tgWorkPlace.BackColor = Color.FromArgb(255, 208, 145);
            this.tgWorkPlace.BackgroundImageLayout = ImageLayout.Center;
            this.tgWorkPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tgWorkPlace.Font = new System.Drawing.Font("Tahoma", 6.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tgWorkPlace.ImageList = this.im16St;
            this.tgWorkPlace.Location = new System.Drawing.Point(0, 153);
            this.tgWorkPlace.Name = "tgWorkPlace";
            this.tgWorkPlace.ProminentLeaf = null;
            this.tgWorkPlace.ResizeBarColor = System.Drawing.SystemColors.Control;
            this.mMenu.SetSandBarMenu(tgWorkPlace, miPopUpMenu);
            this.tgWorkPlace.SaveControls = false;
            this.tgWorkPlace.Size = new System.Drawing.Size(792, 400);
            this.tgWorkPlace.TabIndex = 9;            
            this.tgWorkPlace.PageChanged += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageChangeHandler(this.tgWorkPlace_PageChanged);
            this.tgWorkPlace.PageCloseRequest += new Crownwood.DotNetMagic.Controls.TabbedGroups.PageCloseRequestHandler(this.tgWorkPlace_PageCloseRequest);
            this.tgWorkPlace.TabControlRemoved += new Crownwood.DotNetMagic.Controls.TabbedGroups.TabControlRemovedHandler(this.tgWorkPlace_TabControlRemoved);
            this.tgWorkPlace.TabControlCreated += new Crownwood.DotNetMagic.Controls.TabbedGroups.TabControlCreatedHandler(this.tgWorkPlace_TabControlCreated);
            this.tgWorkPlace.ActiveLeafChanged += new EventHandler(tgWorkPlace_ActiveLeafChanged);
            // 
            // tbStandard
            // 
            this.tbStandard.AllowMerge = true;
            this.tbStandard.DockLine = 1;
            this.tbStandard.FlipLastItem = true;
            this.tbStandard.Guid = new System.Guid("3cd8d251-7150-4352-b13a-e450bcd4612d");
            this.tbStandard.ImageList = this.im16St;
            this.tbStandard.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btStTickerNew,
            this.btStTickerDelete,
            this.btStSymbols,
            this.btStTools,
            this.btStObjects,
            this.btStPrintSetup,
            this.btStPrintPreview,
            this.btStPrint,
            this.btStBuildDesktop,
            this.btStOpenNewDesktop,
            this.btStChooseDesktop});
            this.tbStandard.Location = new System.Drawing.Point(2, 23);
            this.tbStandard.Name = "tbStandard";
            this.tbStandard.Renderer = new TD.SandBar.Office2007Renderer();
            this.tbStandard.ShowShortcutsInToolTips = true;
            this.tbStandard.Size = new System.Drawing.Size(320, 26);
            this.tbStandard.TabIndex = 1;
            this.tbStandard.Text = "Standard";
            this.tbStandard.EnterMenuLoop += new System.EventHandler(this.tbStandard_EnterMenuLoop);
            // 
            // btStTickerNew
            // 
            this.btStTickerNew.ImageIndex = 3;
            this.btStTickerNew.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mbiAddTicker,
            this.mbiAddSpread,
            this.mbiAddGroup});
            this.btStTickerNew.ToolTipText = "Add New Ticker";
            this.btStTickerNew.Activate += new System.EventHandler(this.btStTicker_Activate);
            // 
            // mbiAddTicker
            // 
            this.mbiAddTicker.ImageIndex = 5;
            this.mbiAddTicker.Text = "Add New Ticker";
            this.mbiAddTicker.Activate += new System.EventHandler(this.btStTicker_Activate);
            // 
            // mbiAddSpread
            // 
            this.mbiAddSpread.ImageIndex = 34;
            this.mbiAddSpread.Text = "Add New Spread";
            this.mbiAddSpread.Activate += new System.EventHandler(this.mbiAddSpread_Activate);
            // 
            // mbiAddGroup
            // 
            this.mbiAddGroup.Text = "Add New Group";
            this.mbiAddGroup.Activate += new System.EventHandler(this.mbiAddGroup_Activate);
            // 
            // btStTickerDelete
            // 
            this.btStTickerDelete.ImageIndex = 4;
            this.btStTickerDelete.ToolTipText = "Delete Selected Ticker";
            this.btStTickerDelete.Activate += new System.EventHandler(this.btStTickerDelete_Activate);
            // 
            // btStSymbols
            // 
            this.btStSymbols.BeginGroup = true;
            this.btStSymbols.ImageIndex = 5;
            this.btStSymbols.ToolTipText = "Show Symbols Window";
            this.btStSymbols.Activate += new System.EventHandler(this.btStSymbols_Activate);
            // 
            // btStTools
            // 
            this.btStTools.ImageIndex = 45;
            this.btStTools.ToolTipText = "Show Tools Window";
            this.btStTools.Activate += new System.EventHandler(this.btStTools_Activate);
            // 
            // btStObjects
            // 
            this.btStObjects.ImageIndex = 46;
            this.btStObjects.ToolTipText = "Show Objects Window";
            this.btStObjects.Activate += new System.EventHandler(this.btStObjects_Activate);
            // 
            // btStPrintSetup
            // 
            this.btStPrintSetup.BeginGroup = true;
            this.btStPrintSetup.ImageIndex = 47;
            this.btStPrintSetup.ToolTipText = "Printer Setup";
            this.btStPrintSetup.Activate += new System.EventHandler(this.btStPrintSetup_Activate);
            // 
            // btStPrintPreview
            // 
            this.btStPrintPreview.ImageIndex = 48;
            this.btStPrintPreview.ToolTipText = "Print Preview";
            this.btStPrintPreview.Activate += new System.EventHandler(this.btStPrintPreview_Activate);
            // 
            // btStPrint
            // 
            this.btStPrint.ImageIndex = 49;
            this.btStPrint.ToolTipText = "Print";
            this.btStPrint.Activate += new System.EventHandler(this.btStPrint_Activate);
            // 
            // btStBuildDesktop
            // 
            this.btStBuildDesktop.BeginGroup = true;
            this.btStBuildDesktop.ImageIndex = 41;
            this.btStBuildDesktop.ToolTipText = "Build Desktop";
            this.btStBuildDesktop.Activate += new System.EventHandler(this.btStBuildDesktop_Activate);
            // 
            // btStOpenNewDesktop
            // 
            this.btStOpenNewDesktop.ImageIndex = 61;
            this.btStOpenNewDesktop.ToolTipText = "Open New Desktop";
            this.btStOpenNewDesktop.Activate += new System.EventHandler(this.btStOpenNewDesktop_Activate);
            // 
            // btStChooseDesktop
            // 
            this.btStChooseDesktop.ImageIndex = 50;
            this.btStChooseDesktop.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mibtEmpty});
            this.btStChooseDesktop.ToolTipText = "Select Desktop from List";
            this.btStChooseDesktop.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.btStChooseDesktop_BeforePopup);
            // 
            // mibtEmpty
            // 
            this.mibtEmpty.Text = "<empty>";
            // 
            // tbCompression
            // 
            this.tbCompression.AllowMerge = true;
            this.tbCompression.DockLine = 2;
            this.tbCompression.FlipLastItem = true;
            this.tbCompression.Guid = new System.Guid("dce75d07-5f7a-4c5d-a9b5-892007152fda");
            this.tbCompression.ImageList = this.im16C;
            this.tbCompression.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btCT10,
            this.btCT100,
            this.btCT500,
            this.btCM1,
            this.btCM5,
            this.btCM15,
            this.btCM30,
            this.btCH1,
            this.btCH4,
            this.btCD1,
            this.btCD5,
            this.btCD10,
            this.btCW1,
            this.btCMN1,
            this.btCMN3,
            this.btCMN6,
            this.btCY1,
            this.btCOther});
            this.tbCompression.Location = new System.Drawing.Point(2, 49);
            this.tbCompression.Name = "tbCompression";
            this.tbCompression.Renderer = new TD.SandBar.WhidbeyRenderer();
            this.tbCompression.ShowShortcutsInToolTips = true;
            this.tbCompression.Size = new System.Drawing.Size(487, 26);
            this.tbCompression.TabIndex = 2;
            this.tbCompression.Text = "Compression";
            // 
            // im16C
            // 
            this.im16C.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("im16C.ImageStream")));
            this.im16C.TransparentColor = System.Drawing.Color.Transparent;
            this.im16C.Images.SetKeyName(0, "");
            this.im16C.Images.SetKeyName(1, "");
            this.im16C.Images.SetKeyName(2, "");
            this.im16C.Images.SetKeyName(3, "");
            this.im16C.Images.SetKeyName(4, "");
            this.im16C.Images.SetKeyName(5, "");
            this.im16C.Images.SetKeyName(6, "");
            this.im16C.Images.SetKeyName(7, "");
            this.im16C.Images.SetKeyName(8, "");
            this.im16C.Images.SetKeyName(9, "");
            this.im16C.Images.SetKeyName(10, "");
            this.im16C.Images.SetKeyName(11, "");
            this.im16C.Images.SetKeyName(12, "");
            this.im16C.Images.SetKeyName(13, "");
            this.im16C.Images.SetKeyName(14, "");
            this.im16C.Images.SetKeyName(15, "");
            this.im16C.Images.SetKeyName(16, "");
            this.im16C.Images.SetKeyName(17, "");
            this.im16C.Images.SetKeyName(18, "");
            this.im16C.Images.SetKeyName(19, "");
            this.im16C.Images.SetKeyName(20, "");
            this.im16C.Images.SetKeyName(21, "");
            this.im16C.Images.SetKeyName(22, "");
            this.im16C.Images.SetKeyName(23, "");
            // 
            // btCT10
            // 
            this.btCT10.ImageIndex = 15;
            this.btCT10.ToolTipText = "Tick 10";
            this.btCT10.Activate += new System.EventHandler(this.btCT10_Activate);
            // 
            // btCT100
            // 
            this.btCT100.ImageIndex = 16;
            this.btCT100.ToolTipText = "Tick 100";
            this.btCT100.Activate += new System.EventHandler(this.btCT100_Activate);
            // 
            // btCT500
            // 
            this.btCT500.ImageIndex = 17;
            this.btCT500.ToolTipText = "Tick 500";
            this.btCT500.Activate += new System.EventHandler(this.btCT500_Activate);
            // 
            // btCM1
            // 
            this.btCM1.BeginGroup = true;
            this.btCM1.ImageIndex = 0;
            this.btCM1.ToolTipText = "Minute 1";
            this.btCM1.Activate += new System.EventHandler(this.btCM1_Activate);
            // 
            // btCM5
            // 
            this.btCM5.ImageIndex = 1;
            this.btCM5.ToolTipText = "Minute 5";
            this.btCM5.Activate += new System.EventHandler(this.btCM5_Activate);
            // 
            // btCM15
            // 
            this.btCM15.ImageIndex = 2;
            this.btCM15.ToolTipText = "Minute 15";
            this.btCM15.Activate += new System.EventHandler(this.btCM15_Activate);
            // 
            // btCM30
            // 
            this.btCM30.ImageIndex = 3;
            this.btCM30.ToolTipText = "Minute 30";
            this.btCM30.Activate += new System.EventHandler(this.btCM30_Activate);
            // 
            // btCH1
            // 
            this.btCH1.BeginGroup = true;
            this.btCH1.ImageIndex = 4;
            this.btCH1.ToolTipText = "Hour 1";
            this.btCH1.Activate += new System.EventHandler(this.btCH1_Activate);
            // 
            // btCH4
            // 
            this.btCH4.ImageIndex = 5;
            this.btCH4.ToolTipText = "Hour 4";
            this.btCH4.Activate += new System.EventHandler(this.btCH4_Activate);
            // 
            // btCD1
            // 
            this.btCD1.BeginGroup = true;
            this.btCD1.ImageIndex = 6;
            this.btCD1.ToolTipText = "Day 1";
            this.btCD1.Activate += new System.EventHandler(this.btCD1_Activate);
            // 
            // btCD5
            // 
            this.btCD5.ImageIndex = 7;
            this.btCD5.ToolTipText = "Day 5";
            this.btCD5.Activate += new System.EventHandler(this.btCD5_Activate);
            // 
            // btCD10
            // 
            this.btCD10.ImageIndex = 8;
            this.btCD10.ToolTipText = "Day 10";
            this.btCD10.Activate += new System.EventHandler(this.btCD10_Activate);
            // 
            // btCW1
            // 
            this.btCW1.BeginGroup = true;
            this.btCW1.ImageIndex = 9;
            this.btCW1.ToolTipText = "Week 1";
            this.btCW1.Activate += new System.EventHandler(this.btCW1_Activate);
            // 
            // btCMN1
            // 
            this.btCMN1.BeginGroup = true;
            this.btCMN1.ImageIndex = 10;
            this.btCMN1.ToolTipText = "Month 1";
            this.btCMN1.Activate += new System.EventHandler(this.btCMN1_Activate);
            // 
            // btCMN3
            // 
            this.btCMN3.ImageIndex = 11;
            this.btCMN3.ToolTipText = "Month 3";
            this.btCMN3.Activate += new System.EventHandler(this.btCMN3_Activate);
            // 
            // btCMN6
            // 
            this.btCMN6.ImageIndex = 12;
            this.btCMN6.ToolTipText = "Month 6";
            this.btCMN6.Activate += new System.EventHandler(this.btCMN6_Activate);
            // 
            // btCY1
            // 
            this.btCY1.BeginGroup = true;
            this.btCY1.ImageIndex = 13;
            this.btCY1.ToolTipText = "Year 1";
            this.btCY1.Activate += new System.EventHandler(this.btCY1_Activate);
            // 
            // btCOther
            // 
            this.btCOther.BeginGroup = true;
            this.btCOther.ImageIndex = 14;
            this.btCOther.ToolTipText = "Custom Data Cycle";
            this.btCOther.Activate += new System.EventHandler(this.btCOther_Activate);
            // 
            // tbChartSettings
            // 
            this.tbChartSettings.DockLine = 3;
            this.tbChartSettings.Guid = new System.Guid("1483baca-9b7a-4644-bb34-bb819f066003");
            this.tbChartSettings.ImageList = this.im16St;
            this.tbChartSettings.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btChartAD,
            this.btChartAYA,
            this.btChartShowCursor,
            this.btChartShowGrid,
            this.btChartShowStatistics,
            this.btChartFB,
            this.btChartFBCount,
            this.btChartFT});
            this.tbChartSettings.Location = new System.Drawing.Point(2, 75);
            this.tbChartSettings.Name = "tbChartSettings";
            this.tbChartSettings.Renderer = new TD.SandBar.WhidbeyRenderer();
            this.tbChartSettings.Size = new System.Drawing.Size(240, 26);
            this.tbChartSettings.TabIndex = 3;
            this.tbChartSettings.Text = "Chart Properties";
            this.tbChartSettings.Visible = false;
            // 
            // btChartAD
            // 
            this.btChartAD.ImageIndex = 13;
            this.btChartAD.ToolTipText = "Auto Adjust";
            this.btChartAD.Activate += new System.EventHandler(this.btChartAD_Activate);
            // 
            // btChartAYA
            // 
            this.btChartAYA.ImageIndex = 14;
            this.btChartAYA.ToolTipText = "Auto Scale";
            this.btChartAYA.Activate += new System.EventHandler(this.btChartAYA_Activate);
            // 
            // btChartShowCursor
            // 
            this.btChartShowCursor.BeginGroup = true;
            this.btChartShowCursor.ImageIndex = 20;
            this.btChartShowCursor.ToolTipText = "Mouse Cross Cursor";
            this.btChartShowCursor.Activate += new System.EventHandler(this.btChartShowCursor_Activate);
            // 
            // btChartShowGrid
            // 
            this.btChartShowGrid.ImageIndex = 24;
            this.btChartShowGrid.ToolTipText = "Show/Hide grid";
            this.btChartShowGrid.Activate += new System.EventHandler(this.btChartShowGrid_Activate);
            // 
            // btChartShowStatistics
            // 
            this.btChartShowStatistics.ImageIndex = 53;
            this.btChartShowStatistics.ToolTipText = "Chart Statistics";
            this.btChartShowStatistics.Activate += new System.EventHandler(this.btChartShowStatistics_Activate);
            // 
            // btChartFB
            // 
            this.btChartFB.BeginGroup = true;
            this.btChartFB.ImageIndex = 51;
            this.btChartFB.ToolTipText = "Future Bars";
            this.btChartFB.Activate += new System.EventHandler(this.btChartFB_Activate);
            // 
            // btChartFBCount
            // 
            this.btChartFBCount.ImageIndex = 52;
            this.btChartFBCount.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.miChartFB_10,
            this.miChartFB_20,
            this.miChartFB_30,
            this.miChartFB_50,
            this.miChartFB_100,
            this.miChartFB_Custom});
            this.btChartFBCount.ToolTipText = "Future Bars Length";
            this.btChartFBCount.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.btChartFBCount_BeforePopup);
            // 
            // miChartFB_10
            // 
            this.miChartFB_10.Text = "10";
            this.miChartFB_10.Activate += new System.EventHandler(this.miChartFB_10_Activate);
            // 
            // miChartFB_20
            // 
            this.miChartFB_20.Text = "20";
            this.miChartFB_20.Activate += new System.EventHandler(this.miChartFB_20_Activate);
            // 
            // miChartFB_30
            // 
            this.miChartFB_30.Text = "30";
            this.miChartFB_30.Activate += new System.EventHandler(this.miChartFB_30_Activate);
            // 
            // miChartFB_50
            // 
            this.miChartFB_50.Text = "50";
            this.miChartFB_50.Activate += new System.EventHandler(this.miChartFB_50_Activate);
            // 
            // miChartFB_100
            // 
            this.miChartFB_100.Text = "100";
            this.miChartFB_100.Activate += new System.EventHandler(this.miChartFB_100_Activate);
            // 
            // miChartFB_Custom
            // 
            this.miChartFB_Custom.BeginGroup = true;
            this.miChartFB_Custom.Text = "Custom";
            this.miChartFB_Custom.Activate += new System.EventHandler(this.miChartFB_Custom_Activate);
            // 
            // btChartFT
            // 
            this.btChartFT.BeginGroup = true;
            this.btChartFT.ImageIndex = 15;
            this.btChartFT.ToolTipText = "Fixed Time";
            this.btChartFT.Activate += new System.EventHandler(this.btChartFT_Activate);
            // 
            // tbConnection
            // 
            this.tbConnection.DockLine = 4;
            this.tbConnection.Guid = new System.Guid("743e319d-7444-44e8-86e8-7232cea83f31");
            this.tbConnection.ImageList = this.im16St;
            this.tbConnection.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btRTFeeder,
            this.btHFeeder,
            this.btTickerProperties});
            this.tbConnection.Location = new System.Drawing.Point(2, 101);
            this.tbConnection.Name = "tbConnection";
            this.tbConnection.Renderer = new TD.SandBar.Office2007Renderer();
            this.tbConnection.Size = new System.Drawing.Size(221, 26);
            this.tbConnection.TabIndex = 4;
            this.tbConnection.Text = "Data Feed";
            this.tbConnection.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.tbConnection_ButtonClick);
            // 
            // btRTFeeder
            // 
            this.btRTFeeder.ImageIndex = 11;
            this.btRTFeeder.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btRT_miNone,
            this.btRT_miWT,
            this.btRT_miIB,
            this.btRT_miIQ,
            this.btRT_miOT});
            this.btRTFeeder.Text = "Real-time";
            this.btRTFeeder.ToolTipText = "Real-time Data Feeder";
            this.btRTFeeder.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.btRTFeeder_BeforePopup);
            // 
            // btRT_miNone
            // 
            this.btRT_miNone.ImageIndex = 11;
            this.btRT_miNone.Text = "None";
            this.btRT_miNone.Activate += new System.EventHandler(this.btRT_miNone_Activate);
            // 
            // btRT_miWT
            // 
            this.btRT_miWT.ImageIndex = 9;
            this.btRT_miWT.Text = "Yahoo Finance";
            this.btRT_miWT.Activate += new System.EventHandler(this.btRT_miWT_Activate);
            // 
            // btRT_miIB
            // 
            this.btRT_miIB.ImageIndex = 23;
            this.btRT_miIB.Text = "IB Feeder";
            this.btRT_miIB.Activate += new System.EventHandler(this.btRT_miIB_Activate);
            // 
            // btRT_miIQ
            // 
            this.btRT_miIQ.ImageIndex = 10;
            this.btRT_miIQ.Text = "IQ Feeder";
            this.btRT_miIQ.Activate += new System.EventHandler(this.btRT_miIQ_Activate);
            // 
            // btRT_miOT
            // 
            this.btRT_miOT.ImageIndex = 25;
            this.btRT_miOT.Text = "OT Feeder";
            this.btRT_miOT.Visible = false;
            this.btRT_miOT.Activate += new System.EventHandler(this.btRT_miOT_Activate);
            // 
            // btHFeeder
            // 
            this.btHFeeder.ImageIndex = 11;
            this.btHFeeder.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btH_miNone,
            this.btH_miWT,
            this.btH_miIB,
            this.btH_miIQ,
            this.btH_miOT});
            this.btHFeeder.Text = "History";
            this.btHFeeder.ToolTipText = "History Data Feeder";
            this.btHFeeder.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.btHFeeder_BeforePopup);
            // 
            // btH_miNone
            // 
            this.btH_miNone.ImageIndex = 11;
            this.btH_miNone.Text = "None";
            this.btH_miNone.Activate += new System.EventHandler(this.btH_miNone_Activate);
            // 
            // btH_miWT
            // 
            this.btH_miWT.ImageIndex = 9;
            this.btH_miWT.Text = "Yahoo Finance";
            this.btH_miWT.Activate += new System.EventHandler(this.btH_miWT_Activate);
            // 
            // btH_miIB
            // 
            this.btH_miIB.ImageIndex = 23;
            this.btH_miIB.Text = "IB Feeder";
            this.btH_miIB.Activate += new System.EventHandler(this.btH_miIB_Activate);
            // 
            // btH_miIQ
            // 
            this.btH_miIQ.ImageIndex = 10;
            this.btH_miIQ.Text = "IQFeeder";
            this.btH_miIQ.Activate += new System.EventHandler(this.btH_miIQ_Activate);
            // 
            // btH_miOT
            // 
            this.btH_miOT.ImageIndex = 25;
            this.btH_miOT.Text = "OT Feeder";
            this.btH_miOT.Visible = false;
            this.btH_miOT.Activate += new System.EventHandler(this.btH_miOT_Activate);
            // 
            // btTickerProperties
            // 
            this.btTickerProperties.BeginGroup = true;
            this.btTickerProperties.ImageIndex = 57;
            this.btTickerProperties.ToolTipText = "Current Ticker Properties";
            this.btTickerProperties.Activate += new System.EventHandler(this.btTickerProperties_Activate);
            // 
            // tbEmulation
            // 
            this.tbEmulation.DockLine = 5;
            this.tbEmulation.Guid = new System.Guid("f8cdfede-fbe9-466a-ae10-88498628ae71");
            this.tbEmulation.ImageList = this.im16St;
            this.tbEmulation.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btEmTickerNew,
            this.btEmFromCurChart,
            this.btEmResume,
            this.btEmPause,
            this.btEmRefresh,
            this.btEmSettings});
            this.tbEmulation.Location = new System.Drawing.Point(2, 127);
            this.tbEmulation.Name = "tbEmulation";
            this.tbEmulation.Renderer = new TD.SandBar.Office2007Renderer();
            this.tbEmulation.Size = new System.Drawing.Size(176, 26);
            this.tbEmulation.TabIndex = 5;
            this.tbEmulation.Text = "Trading Emulation";
            // 
            // btEmTickerNew
            // 
            this.btEmTickerNew.ImageIndex = 28;
            this.btEmTickerNew.ToolTipText = "Create Emulation (Advanced mode)";
            this.btEmTickerNew.Activate += new System.EventHandler(this.btEmTickerNew_Activate);
            // 
            // btEmFromCurChart
            // 
            this.btEmFromCurChart.ImageIndex = 33;
            this.btEmFromCurChart.ToolTipText = "Emulate Current Chart";
            this.btEmFromCurChart.Activate += new System.EventHandler(this.btEmFromCurChart_Activate);
            // 
            // btEmResume
            // 
            this.btEmResume.BeginGroup = true;
            this.btEmResume.ImageIndex = 29;
            this.btEmResume.ToolTipText = "Start/Resume Emulation";
            this.btEmResume.Activate += new System.EventHandler(this.btEmResume_Activate);
            // 
            // btEmPause
            // 
            this.btEmPause.ImageIndex = 30;
            this.btEmPause.ToolTipText = "Pause Emulation";
            this.btEmPause.Activate += new System.EventHandler(this.btEmPause_Activate);
            // 
            // btEmRefresh
            // 
            this.btEmRefresh.ImageIndex = 54;
            this.btEmRefresh.ToolTipText = "Reset Emulation";
            this.btEmRefresh.Activate += new System.EventHandler(this.btEmRefresh_Activate);
            // 
            // btEmSettings
            // 
            this.btEmSettings.BeginGroup = true;
            this.btEmSettings.ImageIndex = 31;
            this.btEmSettings.ToolTipText = "Emulation Settings";
            this.btEmSettings.Activate += new System.EventHandler(this.btEmSettings_Activate);
            // 
            // sBar
            // 
            this.sBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sBar.Guid = new System.Guid("3841885f-86ab-4ad3-89bc-369721b01593");
            this.sBar.ImageList = this.im16StatusBar;
            this.sBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.stbConnectionState,
            this.sbiYConnectionStatus,
            this.sbiIQConnectionStatus,
            this.sbiIBConnectionStatus,
            this.sbiOTConnectionStatus,
            this.statusBarItem2,
            this.sbiFeedersLog,
            this.sbiCurrentDesktop,
            this.sbiLockScale,
            this.sbiCurrentScale,
            this.sbiRTCurrentFeeder,
            this.sbiRTCurrentState,
            this.sbiHCurrentFeeder,
            this.sbiHCurrentState});
            this.sBar.Location = new System.Drawing.Point(0, 553);
            this.sBar.Name = "sBar";
            this.sBar.OwnerForm = this;
            this.sBar.Renderer = new TD.SandBar.Office2007Renderer();
            this.sBar.Size = new System.Drawing.Size(792, 20);
            this.sBar.TabIndex = 19;
            this.sBar.Text = "statusBar";
            // 
            // im16StatusBar
            // 
            this.im16StatusBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("im16StatusBar.ImageStream")));
            this.im16StatusBar.TransparentColor = System.Drawing.Color.Transparent;
            this.im16StatusBar.Images.SetKeyName(0, "IQ_connected1.ico");
            this.im16StatusBar.Images.SetKeyName(1, "IQ_connecting1.ico");
            this.im16StatusBar.Images.SetKeyName(2, "IQ_disconnected1.ico");
            this.im16StatusBar.Images.SetKeyName(3, "IQ_missing1.ico");
            this.im16StatusBar.Images.SetKeyName(4, "yahoo_connected.ico");
            this.im16StatusBar.Images.SetKeyName(5, "yahoo_connecting.ico");
            this.im16StatusBar.Images.SetKeyName(6, "yahoo_disconnected.ico");
            this.im16StatusBar.Images.SetKeyName(7, "yahoo_missing.ico");
            this.im16StatusBar.Images.SetKeyName(8, "ib_connected1.ico");
            this.im16StatusBar.Images.SetKeyName(9, "ib_connecting1.ico");
            this.im16StatusBar.Images.SetKeyName(10, "ib_disconnected1.ico");
            this.im16StatusBar.Images.SetKeyName(11, "ib_missing1.ico");
            this.im16StatusBar.Images.SetKeyName(12, "Connected.ico");
            this.im16StatusBar.Images.SetKeyName(13, "Disconnected.ico");
            this.im16StatusBar.Images.SetKeyName(14, "ot_connected1.ico");
            this.im16StatusBar.Images.SetKeyName(15, "ot_connecting1.ico");
            this.im16StatusBar.Images.SetKeyName(16, "ot_disconnected1.ico");
            this.im16StatusBar.Images.SetKeyName(17, "ot_missing1.ico");
            this.im16StatusBar.Images.SetKeyName(18, "lock1.ico");
            this.im16StatusBar.Images.SetKeyName(19, "unlock1.ico");            
            this.im16StatusBar.Images.SetKeyName(20, "lock1.ico");
            this.im16StatusBar.Images.SetKeyName(21, "unlock1.ico");
            this.im16StatusBar.Images.SetKeyName(22, "unlock.ico");
            this.im16StatusBar.Images.SetKeyName(23, "lock.ico");
            this.im16StatusBar.Images.SetKeyName(24, "error1.ico");
            this.im16StatusBar.Images.SetKeyName(25, "n_feeders-log.png");
            // 
            // stbConnectionState
            // 
            this.stbConnectionState.ImageIndex = 13;
            this.stbConnectionState.MinimumSize = 20;
            this.stbConnectionState.Text = "";
            this.stbConnectionState.Activate += new System.EventHandler(this.stbConnectionState_Activate);
            // 
            // sbiYConnectionStatus
            // 
            this.sbiYConnectionStatus.ImageIndex = 6;
            this.sbiYConnectionStatus.MinimumSize = 20;
            this.sbiYConnectionStatus.Text = "";
            this.sbiYConnectionStatus.ToolTipText = "Yahoo! Feeder Connection Status";
            // 
            // sbiIQConnectionStatus
            // 
            this.sbiIQConnectionStatus.ImageIndex = 2;
            this.sbiIQConnectionStatus.MinimumSize = 20;
            this.sbiIQConnectionStatus.Text = "";
            this.sbiIQConnectionStatus.ToolTipText = "IQFeed Connection Status";
            this.sbiIQConnectionStatus.Activate += new System.EventHandler(this.sbiIQConnectionStatus_Activate);
            // 
            // sbiIBConnectionStatus
            // 
            this.sbiIBConnectionStatus.ImageIndex = 10;
            this.sbiIBConnectionStatus.MinimumSize = 20;
            this.sbiIBConnectionStatus.Text = "";
            this.sbiIBConnectionStatus.ToolTipText = "IB Feeder Connection Status";
            // 
            // sbiOTConnectionStatus
            // 
            this.sbiOTConnectionStatus.ImageIndex = 16;
            this.sbiOTConnectionStatus.MinimumSize = 20;
            this.sbiOTConnectionStatus.Text = "";
            this.sbiOTConnectionStatus.ToolTipText = "OpenTick Feeder Connection Status";
            this.sbiOTConnectionStatus.Visible = false;
            // 
            // statusBarItem2
            // 
            this.statusBarItem2.BeginGroup = true;
            this.statusBarItem2.Stretch = true;
            this.statusBarItem2.Text = "";
            // 
            // sbiFeedersLog
            // 
            this.sbiFeedersLog.ImageIndex = 25;
            this.sbiFeedersLog.MinimumSize = 0;
            this.sbiFeedersLog.Text = "";
            this.sbiFeedersLog.ToolTipText = "Show Feeders Log";
            this.sbiFeedersLog.Activate += new System.EventHandler(this.sbiFeedersLog_Activate);
            // 
            // sbiCurrentDesktop
            // 
            this.sbiCurrentDesktop.BeginGroup = true;
            this.sbiCurrentDesktop.MinimumSize = 10;
            this.sbiCurrentDesktop.Text = "None";
            this.sbiCurrentDesktop.Activate += new System.EventHandler(this.btStBuildDesktop_Activate);
            // 
            // sbiLockScale
            // 
            this.sbiLockScale.BeginGroup = true;
            this.sbiLockScale.ImageIndex = 19;
            this.sbiLockScale.MinimumSize = 10;
            this.sbiLockScale.Text = "";
            this.sbiLockScale.ToolTipText = "Lock chart scale";            
            // 
            // sbiCurrentScale
            // 
            this.sbiCurrentScale.MinimumSize = 10;
            this.sbiCurrentScale.Text = "N/A";
            this.sbiCurrentScale.ToolTipText = "Current scale (points per bar)";
            // 
            // sbiRTCurrentFeeder
            // 
            this.sbiRTCurrentFeeder.BeginGroup = true;
            this.sbiRTCurrentFeeder.MinimumSize = 10;
            this.sbiRTCurrentFeeder.Text = "N/A";
            this.sbiRTCurrentFeeder.ToolTipText = "Current Real-time Data Feeder";
            // 
            // sbiRTCurrentState
            // 
            this.sbiRTCurrentState.MinimumSize = 10;
            this.sbiRTCurrentState.Text = "N/A";
            this.sbiRTCurrentState.ToolTipText = "Current Real-time Feeder State";
            // 
            // sbiHCurrentFeeder
            // 
            this.sbiHCurrentFeeder.BeginGroup = true;
            this.sbiHCurrentFeeder.MinimumSize = 10;
            this.sbiHCurrentFeeder.Text = "N/A";
            this.sbiHCurrentFeeder.ToolTipText = "Current History Feeder";
            // 
            // sbiHCurrentState
            // 
            this.sbiHCurrentState.MinimumSize = 10;
            this.sbiHCurrentState.Text = "N/A";
            this.sbiHCurrentState.ToolTipText = "History Feeder State";
            // 
            // sFileDialog
            // 
            this.sFileDialog.DefaultExt = "csv";
            this.sFileDialog.Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            this.sFileDialog.RestoreDirectory = true;
            this.sFileDialog.Title = "Export Data To CSV File";
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // containerBar1
            // 
            this.containerBar1.Controls.Add(this.containerBarClientPanel1);
            this.containerBar1.Flow = TD.SandBar.ToolBarLayout.Floating;
            this.containerBar1.Guid = new System.Guid("267506b1-87a3-484e-aefa-e33064c5472d");
            this.containerBar1.Location = new System.Drawing.Point(0, 0);
            this.containerBar1.Name = "containerBar1";
            this.containerBar1.SelectedClientPanel = this.containerBarClientPanel1;
            this.containerBar1.Size = new System.Drawing.Size(200, 300);
            this.containerBar1.TabIndex = 0;
            this.containerBar1.Text = "containerBar1";
            // 
            // containerBarClientPanel1
            // 
            this.containerBarClientPanel1.Location = new System.Drawing.Point(0, 0);
            this.containerBarClientPanel1.Name = "containerBarClientPanel1";
            this.containerBarClientPanel1.Size = new System.Drawing.Size(0, 0);
            this.containerBarClientPanel1.TabIndex = 0;
            // 
            // lbBackGround
            // 
            this.lbBackGround.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbBackGround.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBackGround.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbBackGround.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbBackGround.Location = new System.Drawing.Point(0, 153);
            this.lbBackGround.Name = "lbBackGround";
            this.lbBackGround.Size = new System.Drawing.Size(792, 400);
            this.lbBackGround.TabIndex = 20;            
            this.lbBackGround.Text = "Loading desktop...";
            this.lbBackGround.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // miHelpBuy
            // 
            this.miHelpBuy.BeginGroup = true;
            this.miHelpBuy.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.miHelpBuy.ForeColor = System.Drawing.Color.ForestGreen;
            this.miHelpBuy.Text = "Buy";
            this.miHelpBuy.Activate += new System.EventHandler(this.miHelpBuy_Activate);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(195, 218, 249);
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.tgWorkPlace);
            this.Controls.Add(this.lbBackGround);
            this.Controls.Add(sBar);
            this.Controls.Add(this.leftSandBarDock);
            this.Controls.Add(this.rightSandBarDock);
            this.Controls.Add(this.bottomSandBarDock);
            this.Controls.Add(this.topSandBarDock);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.Text = "BrareNex";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.topSandBarDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tgWorkPlace)).EndInit();
            this.containerBar1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
