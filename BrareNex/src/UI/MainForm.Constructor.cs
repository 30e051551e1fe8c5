/*
 * Builds the main charting window. The constructor loads the ticker list and the saved group tree
 * from the config folder, then loads plugins and builds the symbol tree, its context menu and the
 * docked panels. It then restores desktops and chart templates and starts a half-second UI timer.
 * The message queues are synchronized so other threads can enqueue items that UI code later reads.
 * Order matters: tgRoot must exist before LoadGroups, and InitializeComponent must run before any
 * designer control is touched. The remaining handlers serve the symbol tree's context menu, the
 * charts' symbol chooser and tool changes.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using TD.SandBar;
using Melsator.Finance;
using Melsator.Finance.Win;
using BrareNex.Collections;
using BrareNex.DataFeed;
using BrareNex.DataFeeder.Interface;
using Melsator.Finance.DataProvider;
using Melsator.Finance.Objects;

namespace BrareNex.UI {
    public partial class MainForm : System.Windows.Forms.Form { 

        /// <summary>
        /// Lookup from a GUID string to its tree Node.
        /// </summary>
        private SortedDictionary<string, Node> sdGUID2Node = new SortedDictionary<string, Node>();

        /// <summary>
        /// Queue.Synchronized makes each single call take the queue's lock; a Count check followed
        /// by Dequeue is still two separate calls, not one atomic step.
        /// </summary>
        private Queue qDialogMessage = Queue.Synchronized(new Queue());
        private Queue qBaloonMessage = Queue.Synchronized(new Queue());
        
        /// <summary>
        /// Status texts start as "N/A" and are replaced by whatever code later assigns them.
        /// </summary>
        private string sRTState = "N/A";
		private string sRTFeeder = "N/A";
		private string sHState = "N/A";
		private string sHFeeder = "N/A";

        /// <summary>
        /// Both forms are created once, together with the main form, and reused.
        /// </summary>
        FrmFeedersLog fLogWindow = new FrmFeedersLog();
		FrmAbout wfAboutForm = new FrmAbout();

        private string sDesktopName="";

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can update controls
        /// directly; the interval and handler are set at the end of the constructor.
        /// </summary>
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        //Timer that erases Baloon message after timeout
        
        Queue qBaloonQueue = Queue.Synchronized(new Queue() );
        //Queue for delayed Baloon messages

        Queue qShowChart = Queue.Synchronized(new Queue() );

        string sCurrentChartGUID="";
        Hashtable hCharts = new Hashtable();
        Hashtable hVisibleSymbolCharts = new Hashtable();

        private string sSandBarLayout = "";

		public MainForm() {
            // Load the tick collection when mainform loads
            tCollection = new TickerCollection();
            // Tickers load with no existence check or try block, so any exception from Load ends
            // construction, unlike the guarded Groups.xml read below.
            tCollection.Load(Path.Combine(BrareNexGlobalSettings.ConfigPath , "Tickers.xml"));
            // Load the group hierarchy when forms loads
            if (File.Exists(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Groups.xml"))) {
                // Any failure creating the serializer, opening the file or deserializing is
                // swallowed by the empty catch; tgRoot is assigned only when Deserialize returns.
                try {
                    XmlSerializer xmlSer;
                    FileStream fs;
                    xmlSer = new XmlSerializer(typeof (TickerGroup));
                    fs = new FileStream(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Groups.xml"), FileMode.Open,
                                        FileAccess.Read);
                    try {
                        fs.Position = 0;
                        tgRoot = (TickerGroup) xmlSer.Deserialize(fs);
                    } finally {
                        // The finally closes the stream even when Deserialize throws, so a corrupt
                        // file is not left open.
                        fs.Close();
                    }
                } catch {
                }
            }
            // A missing or unreadable Groups.xml leaves tgRoot null, and an empty group named
            // "ROOT" takes its place.
            if (tgRoot == null) {
                tgRoot = new TickerGroup();
                tgRoot.Name = "ROOT";
            }

            // Blocks the constructing thread for one second before any preloader text is set.
            Thread.Sleep(1000);

			FrmPreloader.Instance.SetText("Starting brarenex...");

            FrmPreloader.Instance.SetText("Initializing internal data...");

            // AppendPrivatePath adds "Plugins" under the application base to assembly probing,
            // while PluginManager loads from the Plugins folder under ConfigPath; these are the
            // same folder only if ConfigPath is the application base.
            AppDomain.CurrentDomain.AppendPrivatePath("Plugins");
            PluginManager.Load(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Plugins"));
            FormulaSourceEditor.PluginsFolder = Path.Combine(BrareNexGlobalSettings.ConfigPath, "Plugins");

			// Creates the designer controls; every later use of sbiCurrentScale, im16St, sBar,
			// tgWorkPlace, the status buttons or toolTip depends on this call coming first.
			InitializeComponent();

			((ToolbarItemBase) sbiCurrentScale).Tag = new ChartScale();
			((ToolbarItemBase) sbiCurrentScale).Activate += new System.EventHandler(this.sbiCurrentScale_Activate);

            ((ToolbarItemBase)sbiLockScale).Activate += new EventHandler(sbiLockScale_Activate);

            // The tool panel is added to Controls here and later handed to the docking manager as
            // the "Tools" content.
            otpObjectTool = new ObjectToolPanel();
            otpObjectTool.ToolsChanged += new EventHandler(otpObjectTool_ToolsChanged);
            otpObjectTool.ResetAfterEachDraw = true;
            Controls.Add(otpObjectTool);

			// ObjectTree is taken from the properties control, so both names refer to one tree.
			pProperties = new CtrlProperties();
			this.ObjectTree = pProperties.ObjectTree;
            
			// The symbol tree is built in code; Dock stays None because the docking manager hosts
			// it as the "Symbols" content.
			this.tvSymbols = new Crownwood.DotNetMagic.Controls.TreeControl();
			// 
			// tvSymbols
			// 
			this.tvSymbols.Dock = System.Windows.Forms.DockStyle.None;
			this.tvSymbols.BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.FixedSingle;
			this.tvSymbols.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.None);
			this.tvSymbols.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvSymbols_MouseDown);
			this.tvSymbols.DoubleClick += new System.EventHandler(this.tvSymbols_DoubleClick);
			// Multi-select is enabled, but the menu handlers below read only SelectedNode.
			this.tvSymbols.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.MultiSelect;
			this.tvSymbols.ImageList = im16St;
			this.tvSymbols.DoubleClickExpand = Crownwood.DotNetMagic.Controls.ClickExpandAction.None;
			// Drops are accepted both from nodes dragged within the tree (NodeDrag events) and
			// from other sources (ClientDrag events).
			this.tvSymbols.AllowDrop = true;
			this.tvSymbols.NodeDrag += new Crownwood.DotNetMagic.Controls.StartDragEventHandler(this.tvSymbols_NodeDrag);
			this.tvSymbols.NodeDragDrop += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tvSymbols_NodeDragDrop);
			this.tvSymbols.NodeDragOver += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.tvSymbols_NodeDragOver);
			this.tvSymbols.ClientDragOver += new System.Windows.Forms.DragEventHandler(this.tvSymbols_ClientDragOver);
			this.tvSymbols.ClientDragDrop += new System.Windows.Forms.DragEventHandler(this.tvSymbols_ClientDragDrop);
			this.tvSymbols.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvSymbols_KeyDown);
            this.tvSymbols.ExpandOnDragHover = true;
			// LoadGroups needs a non-null tgRoot, which the fallback above guarantees.
			LoadGroups(tvSymbols.Nodes,this.tgRoot);
			// 
			// LoadTikcs
			// 
			LoadTicks();
			//
			// Make PopupMwnu containing
			//
			pop_menu = new PopupMenu();

			// The context menu is built once; items appear in the order they are added.
			pmcAddNewTicker = new MenuCommand();
			pmcAddNewTicker.Text = "New Ticker";
			pmcAddNewTicker.Click += new EventHandler(pmcAddNewTicker_Click);
			pop_menu.MenuCommands.Add(pmcAddNewTicker);

			pmcAddNewSpread = new MenuCommand();
			pmcAddNewSpread.Text = "New Spread";
			pmcAddNewSpread.Click += new EventHandler(pmcAddNewSpread_Click);
			pop_menu.MenuCommands.Add(pmcAddNewSpread);

			pmcNewGroup = new MenuCommand();
			pmcNewGroup.Text = "New Group";
			pmcNewGroup.Click += new EventHandler(pmcNewGroup_Click);
			pop_menu.MenuCommands.Add(pmcNewGroup);

			pmcLoadTicker = new MenuCommand();
			pmcLoadTicker.Text = "Load";
			pmcLoadTicker.Click += new EventHandler(pmcLoadTicker_Click);
			pop_menu.MenuCommands.Add(pmcLoadTicker);

			pmcDeleteTicker = new MenuCommand();
			pmcDeleteTicker.Text = "Delete";
			pmcDeleteTicker.Click += new EventHandler(pmcDeleteTicker_Click);
			pop_menu.MenuCommands.Add(pmcDeleteTicker);

			pop_menu.MenuCommands.Add(pmcSeparator0 = new MenuCommand("-"));
            
			pmcCharts = new MenuCommand();
			pmcCharts.Text = "Charts";
			pop_menu.MenuCommands.Add(pmcCharts);

			pop_menu.MenuCommands.Add(pmcSeparator1 = new MenuCommand("-"));

			// Import and Export carry no Click handler; each acts as a parent for one CSV
			// sub-item.
			pmcImportData = new MenuCommand();
			pmcImportData.Text = "Import";
			pop_menu.MenuCommands.Add(pmcImportData);

			pmcImportCSVData = new MenuCommand();
			pmcImportCSVData.Text = "From CSV File";
			pmcImportCSVData.Click += new EventHandler(pmcImportCSVData_Click);
			pmcImportData.MenuCommands.Add(pmcImportCSVData);

			pmcExportData = new MenuCommand();
			pmcExportData.Text = "Export";
			pop_menu.MenuCommands.Add(pmcExportData);

			pmcExportCSVData = new MenuCommand();
			pmcExportCSVData.Text = "To CSV File";
			pmcExportCSVData.Click += new EventHandler(pmcExportCSVData_Click);
			pmcExportData.MenuCommands.Add(pmcExportCSVData);

			pmcEditHistory = new MenuCommand();
			pmcEditHistory.Text = "Edit History";
			pmcEditHistory.Click += new EventHandler(pmcEditHistory_Click);
			pop_menu.MenuCommands.Add(pmcEditHistory);

			pop_menu.MenuCommands.Add(pmcSeparator2= new MenuCommand("-"));
            
			// Unlike the other commands, Properties is held only in a local, so afterwards it can
			// be reached only through pop_menu.MenuCommands.
			MenuCommand pmcProperties = new MenuCommand();
			pmcProperties.Text = "Properties";
			pmcProperties.Click += new EventHandler(pmcProperties_Click);
			pop_menu.MenuCommands.Add(pmcProperties);

			pmcMainMenuSeparator = new MenuCommand("-");
			pop_menu.MenuCommands.Add(pmcMainMenuSeparator);

			pmcMainMenu = new MenuCommand();
			pmcMainMenu.Text = "Main Menu";
			pop_menu.MenuCommands.Add(pmcMainMenu);
			//
			// -------------------------------------------
			//
            dManager = new DockingManager(this, VisualStyle.IDE);
            // Docked panels are laid out in the space between sBar on the outside and the tabbed
            // workplace on the inside.
            dManager.OuterControl = sBar;
            dManager.InnerControl = tgWorkPlace;
			tgWorkPlace.ProminentOnly=true;
			tgWorkPlace.DisplayTabMode = AppConfig.DisplayTabMode;
            //
            // Prepare contents
            //
            cSymbols = dManager.Contents.Add(tvSymbols, "Symbols", im16St,5);
            cObjects = dManager.Contents.Add(pProperties, "Objects", im16St, 46);
			cTools = dManager.Contents.Add(otpObjectTool , "Tools",im16St,45);
            // These handlers are attached before the saved layout loads, so restoring that layout
            // can already raise them.
            dManager.ContentShown+=new DockingManager.ContentHandler(dManager_ContentShown);
            dManager.ContentHidden+=new DockingManager.ContentHandler(dManager_ContentHidden);
            // If loading dmconfig.xml throws for any reason, the catch builds a default layout
            // with all three panels in one window docked left; the toolbar buttons are synced to
            // panel visibility only on the success path.
            try {
                // load default dock state
                this.dManager.LoadConfigFromFile(Path.Combine(BrareNexGlobalSettings.ConfigPath,"dmconfig.xml"));
                btStSymbols.Checked = cSymbols.Visible;
                btStObjects.Checked = cObjects.Visible;
                btStTools.Checked = cTools.Visible;
            }
            catch {
                WindowContent wc = this.dManager.AddContentWithState(cSymbols, State.DockLeft);
                this.dManager.AddContentToWindowContent(cObjects, wc);
                this.dManager.AddContentToWindowContent(cTools, wc);
                this.dManager.ShowContent(cSymbols);
                this.dManager.ShowContent(cObjects);
                this.dManager.ShowContent(cTools);
            }

            // A hidden label is added to the form's controls.
            lbIQFeederMessenger = new System.Windows.Forms.Label();
            lbIQFeederMessenger.Visible=false;
            Controls.Add(lbIQFeederMessenger);


            // Update reference to "Main Form"
			Instance = this;


            InitializeMMPopArray();


            // Restore open desktops and charts
            FrmPreloader.Instance.SetText("Restoring last opened charts...");

            // Both collections are loaded before the dialog forms that are built around them.
            dCollection = new DesktopCollection();
            dCollection.Load();

            ctCollection = new ChartTemplatesCollection ();
            // AutoSave is set before Load, so it is already on while the templates load.
            ctCollection.AutoSave = true;
            ctCollection.Load();

            dCollectionUI = new FrmDesktopCollection(dCollection);
            ctCollectionUI = new FrmChartTemplates(ctCollection);
            
			// Interface and feeder status are refreshed only once the collections and docked
			// panels exist.
			UpdateInterface();
			UpdateFeederStatus();

            ((ToolbarItemBase)sbiOTConnectionStatus).Activate += new EventHandler(sbiFeederConnectionStatus_Activate);
            ((ToolbarItemBase)sbiIBConnectionStatus).Activate += new EventHandler(sbiFeederConnectionStatus_Activate);
            ((ToolbarItemBase)sbiIQConnectionStatus).Activate += new EventHandler(sbiFeederConnectionStatus_Activate);
            ((ToolbarItemBase)sbiYConnectionStatus).Activate += new EventHandler(sbiFeederConnectionStatus_Activate);

            this.toolTip.SetToolTip(this,"");
            
            // OnSelectSymbol is a static event, so a symbol request from any chart reaches this
            // form's handler, and the static event keeps a reference to this form.
            ChartWinControl.OnSelectSymbol+=new OnSelectString(ChartWinControl_OnSelectSymbol);

            // Sets a static, process-wide provider that every user of CommonDataProvider.idpFake
            // sees.
            Melsator.Finance.DataProvider.CommonDataProvider.idpFake=new BrareNex.DataFeed.FakeDataFeedManager().GetFakeDataProvider();

            // Ticks arrive through the message loop, so the first one comes only after
            // construction has finished.
            this.m_timer.Interval=500;
            m_timer.Tick+=new System.EventHandler(m_timer_Tick);
            m_timer.Start();
		}
		// --------------------------------------------------------
		//
		// Selected Tick Node Context Menu Handlers
		// 1. Edit History Data OnClick
		// 2. Add new spread ontick collection OnClick
		//
		// --------------------------------------------------------

		private void pmcEditHistory_Click(object sender, System.EventArgs e) {
		    // Top-level nodes are ignored, since they have no Parent; the selected node's text is
		    // expected to name a data cycle.
		    if (tvSymbols.SelectedNode == null || tvSymbols.SelectedNode.Parent == null)
		        return;
		    if(tvSymbols.SelectedNode.Tag is SpreadWrapper)
		        return;
		    // Any text other than the three names keeps DAY; a node titled "WEEK", for example,
		    // opens the daily history.
		    DataCycleBase db=DataCycleBase.DAY;
		    switch(tvSymbols.SelectedNode.Text){
		        case "DAY":
		            db=DataCycleBase.DAY;
		            break;
		        case "MINUTE":
		            db=DataCycleBase.MINUTE;
		            break;
		        case "TICK":
		            db=DataCycleBase.TICK;
		            break;
		    }
		    // A Tag of another type makes this cast throw, while a null Tag passes null to
		    // HistoryEditor; the editor is shown modally, owned by this form.
		    HistoryEditor he = new HistoryEditor((TickerWrapper)tvSymbols.SelectedNode.Tag, db);
		    he.ShowDialog(this);
		}

		private void pmcAddNewSpread_Click(object sender, System.EventArgs e) {
			SpreadNew();
		}

        /// <summary>
        /// Returns the chosen symbol only when a chart is active and the dialog ends with OK;
        /// otherwise the caller's defValue comes back unchanged.
        /// </summary>
        private string ChartWinControl_OnSelectSymbol(string defValue) {
            CtrlChart cc=GetActiveChart();
            if(cc!=null){
                FrmChooseSymbol fcs=new FrmChooseSymbol(tCollection,tgRoot);
                DialogResult dr=fcs.ShowDialog(this);
                if(dr==DialogResult.OK)
                    return fcs.Symbol;
            }
            return defValue;
        }

		/// <summary>
		/// After a tool change, focus returns to the active chart, if there is one.
		/// </summary>
		private void otpObjectTool_ToolsChanged(object sender, System.EventArgs e) {
            CtrlChart cc=GetActiveChart();
            if(cc!=null)
                cc.Focus();
		}

		/// <summary>
		/// Disposes the designer's component container before base disposal; controls in Controls
		/// are disposed by the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
    }

}
