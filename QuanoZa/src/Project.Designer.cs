using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TD.SandDock;

using EvveDex;
using static EvveDex.ObjectId;

using RainbowComponents;

using static QuanoZa.ProjectFile;

namespace QuanoZa
{
	/// <summary>
	/// The main view.
	/// </summary>
	public sealed partial class Project : Form
	{
		#region Controls 
		#region Controls.Main
		/// <summary>
		/// Context menus, the project image list and the tool tip are created with this container,
		/// so they are tied to the form's components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ToolStripEx tsConnection;
		private ToolStripEx tsMain;

		private ContextMenuStrip ctxProject;
		private ToolStripMenuItem btnProjectRename;

		/// <summary>
		/// Tree nodes pick icons mostly by key, but Calendars uses index 19 and Engineering uses
		/// index 9. Reordering the images changes those two icons without any error.
		/// </summary>
		private ImageList ilProject;
		private ToolStripContainer tscProject;
		private DocumentContainer dcEdit;
		/// <summary>
		/// Every tabbed document uses the HideOnly close action, so closing a tab only hides it.
		/// These fields and their hosted controls stay valid after the user closes a tab.
		/// </summary>
		private TabbedDocument tdStartup;
		private TabbedDocument tdSettings;
		private TabbedDocument tdConfProj;
		private TabbedDocument tdConfSecurity;
		private TabbedDocument tdConfLang;
		private TabbedDocument tdFootNote;
		private TabbedDocument tdTime;
		private TabbedDocument tdDiag;
		private TabbedDocument tdParam;
		private TabbedDocument tdDocDP;
		private TabbedDocument tdWatchPages;
		private TabbedDocument tdSchedulers;
		/// <summary>
		/// This tab hosts ucMap and appears as "Mapping Support", which is the text of tree node
		/// tnLang.
		/// </summary>
		private TabbedDocument tdLang;
		private TabbedDocument tdHMI;
		private TabbedDocument tdTrend;
		private TabbedDocument tdArchive;

		private SandDockManager sandDockManager;
		private DockContainer dcProject;
		/// <summary>
		/// The project tree window cannot be closed because AllowClose is false.
		/// </summary>
		private DockableWindow dwProject;
		private TreeView tvProject;

		private DockContainer dcTool;

		/// <summary>
		/// The Web window shares the bottom tool container with the browser, alarm, protocol and
		/// loader windows.
		/// </summary>
		private DockableWindow dwWeb;
		#endregion
		#region Controls.Communication

		private ToolStripStatusLabel statusCommunication;

		private ToolStripSplitButton btnConnection;
		/// <summary>
		/// Starts disabled, because there is no connection to close at startup.
		/// </summary>
		private ToolStripMenuItem menuDisconnect;
		private ToolStripMenuItem menuConnect;

		private ToolStripStatusLabel statusTarget;
		/// <summary>
		/// A drop-down list, so the user can only pick one of the listed USB devices.
		/// </summary>
		private ToolStripComboBox tscbDevices;
		private ToolStripStatusLabel statusComKind;

		private ToolStripSeparator mnuSepCon1;

		private ToolStripStatusLabel statusApplication;
		/// <summary>
		/// The button and both of its menu items start disabled and stay that way until code
		/// elsewhere enables them.
		/// </summary>
		private ToolStripSplitButton btnAppState;
		private ToolStripMenuItem menuAppStop;
		private ToolStripMenuItem menuAppStart;

		/// <summary>
		/// Hidden at startup. The bar uses the continuous style.
		/// </summary>
		private ToolStripProgressBar prbProject;
		private ToolStripLabel tslblMessage;

		#endregion
		#region Controls.Main toolbar / menu

		private ToolStripDropDownButton btnMenu;
		private ToolStripMenuItem btnMnuProject;
		private ToolStripMenuItem btnMnuNew;
		private ToolStripMenuItem btnMnuOpen;
		private ToolStripSeparator mnuSep01;
		private ToolStripMenuItem btnMnuSave;
		private ToolStripMenuItem btnMnuSaveAs;
		private ToolStripSeparator mnuSep02;
		private ToolStripMenuItem btnMnuSaveAll;
		private ToolStripSeparator mnuSep03;
		private ToolStripSeparator mnuSep3;
		private ToolStripMenuItem btnMnuView;
		private ToolStripMenuItem btnMnuHelp;
		private ToolStripMenuItem btnAbout;
		private ToolStripMenuItem btnExit;

		private ToolStripMenuItem btnMnuRecentProject;
		private ToolStripMenuItem btnMnuRecentProjectList;
		private ToolStripSeparator mnuSep1;

		private ToolStripMenuItem mnuImport;
		private ToolStripMenuItem mnuExport;
		private ToolStripMenuItem mnuAdvanced;
		private ToolStripMenuItem mnuChangeLog;

		private ToolStripMenuItem mnuLoadBSP;
		private ToolStripMenuItem mnuCreateConfig;
		private ToolStripMenuItem mnuShowDialogs;
		private ToolStripSeparator mnuAdvSep1;
		/// <summary>
		/// HMI snipped mode.
		/// </summary>
		private ToolStripMenuItem mnuSnippetHMI;
		/// <summary>
		/// Edit system files.
		/// </summary>
		private ToolStripMenuItem mnuEditSystem;
		private ToolStripSeparator mnuSep2;
		private ToolStripMenuItem mnuApplication;
		private ToolStripMenuItem mnuApplicationStart;
		private ToolStripMenuItem mnuApplicationStop;

		private ToolStripSeparator mnuSep5;
		private ToolStripButton btnStartup;
		private ToolStripButton btnNew;
		private ToolStripButton btnOpen;
		private ToolStripSeparator mnuSep11;
		private ToolStripButton tsbUndo;
		private ToolStripButton tsbRedo;
		private ToolStripSeparator mnuSep12;
		private ToolStripButton btnSave;
		private ToolStripButton btnSaveAll;
		private ToolStripMenuItem btnMnuRestoreLayout;
		private ToolStripMenuItem mnuStartup;
		private ToolStripMenuItem mnuSettings;
		private ToolStripMenuItem mnuBrowser;
		private ToolStripMenuItem mnuAlarm;
		private ToolStripMenuItem mnuProtocol;
		private ToolStripMenuItem mnuLoader;
		private ToolStripMenuItem mnuWeb;
		private ToolStripSeparator mnuSepView2;
		private ToolStripSeparator mnuSep4;
		private ToolStripMenuItem btnMnuHelpContents;
		private ToolStripMenuItem btnMnuHelpExtra;
		private ToolStripMenuItem btnMnuHelpIndex;
		private ToolStripMenuItem btnMnuHelpSearch;
		private ToolStripSeparator mnuSep10;
		#endregion

		#region Controls.Help menu
		private HelpProviderEx helpProvider;
		#endregion
		#region Controls.Document
		private ContextMenuStrip ctxDocMenu;
		private ToolStripMenuItem btnSaveTab;
		private ToolStripMenuItem btnCloseTab;
		private ToolStripMenuItem btnCloseOtherTabs;
		private ToolStripMenuItem btnCloseAllTabs;
		private ToolStripSeparator sep3;
		private ToolStripMenuItem btnFloatTab;
		private ToolStripMenuItem btnDockTab;
		#endregion
		#region Controls.Window
		private ContextMenuStrip ctxWindow;
		private ToolStripMenuItem btnFloat;
		private ToolStripMenuItem btnDock;
		private ToolStripMenuItem btnAutoHide;
		private ToolStripSeparator toolStripSeparator2;
		#endregion
		#region Controls.Openfile
		private OpenFileDialog dlgOpen;
		#endregion
		#region Controls.UsbDevices
		/// <summary>
		/// Reports progress and supports cancellation. Results reach the form through
		/// ProgressChanged rather than a completion handler.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bgwUsbSearchDevices;
		#endregion
		#region Controls.BSP
		private FolderBrowserDialog dlgFolderBrowser;
		#endregion
		#region Controls.Tooltip
		private ToolTip toolTip;
		#endregion
		#region Controls.ObjectHandler
		/// <summary>
		/// Supports cancellation but does not report progress. The form receives its results in
		/// RunWorkerCompleted.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bgwObjectHandler;
		#endregion
		#region Controls.Tabbed document
		/// <summary>
		/// Mapping, trend, watch pages, schedulers, calendars, HMI, archive and alarm all send
		/// ObjectIdSelect to one shared handler, uc_ObjectIdSelect.
		/// </summary>
		private MappingControl ucMap;

		private TrendControl ucTrend;
		private ArchiveControl ucArchive;
		private HmiControl ucHMI;

		private ConfigProjectControl ucConfProj;
		private ConfigSecurityControl ucConfigSecurity;
		private ConfigLanguagesControl ucConfLang;
		private TimeControl ucTime;
		private DiagnosticsControl ucDiag;
		private ParameterLoadControl ucParam;
		private DocumentationControl ucDoc;
		private FootNoteControl ucFoot;
		private StartupControl ucStartup;
		private SettingsControl ucSettings;
		#endregion
		#region Controls.Dockable window

		private BrowseControl ucBrowse;
		private AlarmControl ucAlarm;
		private ProtocolControl ucProto;
		private LoaderControl ucLoader;
		private WebControl ucWeb;
		private RainbowComponents.WatchPagesControl ucWatchPages;
		private RainbowComponents.SchedulersControl ucSchedulers;

		private DockableWindow dwBrowser;
		private DockableWindow dwAlarm;
		private DockableWindow dwProto;
		private DockableWindow dwLoader;

		#endregion

		private RainbowComponents.CalendarsControl ucCalendars;
		private TabbedDocument tdCalendars;
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Layout is suspended on every container before child controls are added and resumed in
		/// the same set at the end. Each docking window carries a fixed Guid, which must stay
		/// unique for the docking manager to tell windows apart.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ToolStripSeparator mnuSepView1;
			System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Project));
			TD.SandDock.DockingRules dockingRules1 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules2 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules3 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules4 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules5 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules6 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules7 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules8 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules9 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules10 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules11 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules12 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules13 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules14 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules15 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules16 = new TD.SandDock.DockingRules();
			TD.SandDock.DockingRules dockingRules17 = new TD.SandDock.DockingRules();
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Settings");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Security");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Languages");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Project");
			System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Foot Note");
			System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Configuration", new System.Windows.Forms.TreeNode[] { treeNode2, treeNode3, treeNode4, treeNode5 });
			System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Time");
			System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Diagnostics");
			System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Target", new System.Windows.Forms.TreeNode[] { treeNode7, treeNode8 });
			System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Parameter Up- and Download");
			System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Documentation");
			System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Watch Pages");
			System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Schedulers");
			System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Calendars", 19, 19);
			System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Data Points", new System.Windows.Forms.TreeNode[] { treeNode10, treeNode11, treeNode12, treeNode13, treeNode14 });
			System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Online");
			System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Archive");
			System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Trend", new System.Windows.Forms.TreeNode[] { treeNode16, treeNode17 });
			System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("HMI");
			System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Mapping Support");
			System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Engineering", 9, 9, new System.Windows.Forms.TreeNode[] { treeNode19, treeNode20 });
			System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Project", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode6, treeNode9, treeNode15, treeNode18, treeNode21 });
			this.mnuSep01 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSep02 = new System.Windows.Forms.ToolStripSeparator();
			this.ucDiag = new DiagnosticsControl();
			this.ucParam = new ParameterLoadControl();
			this.ucDoc = new DocumentationControl();
			this.ctxProject = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.btnProjectRename = new System.Windows.Forms.ToolStripMenuItem();
			this.ucMap = new MappingControl();
			this.ucTrend = new TrendControl();
			this.ilProject = new System.Windows.Forms.ImageList(this.components);
			this.tscProject = new System.Windows.Forms.ToolStripContainer();
			this.dcEdit = new TD.SandDock.DocumentContainer();
			this.tdStartup = new TD.SandDock.TabbedDocument();
			this.ucStartup = new StartupControl();
			this.tdSettings = new TD.SandDock.TabbedDocument();
			this.ucSettings = new SettingsControl();
			this.tdConfProj = new TD.SandDock.TabbedDocument();
			this.ucConfProj = new ConfigProjectControl();
			this.tdConfSecurity = new TD.SandDock.TabbedDocument();
			this.ucConfigSecurity = new ConfigSecurityControl();
			this.tdConfLang = new TD.SandDock.TabbedDocument();
			this.ucConfLang = new ConfigLanguagesControl();
			this.tdFootNote = new TD.SandDock.TabbedDocument();
			this.ucFoot = new FootNoteControl();
			this.tdTime = new TD.SandDock.TabbedDocument();
			this.ucTime = new TimeControl();
			this.tdDiag = new TD.SandDock.TabbedDocument();
			this.tdParam = new TD.SandDock.TabbedDocument();
			this.tdDocDP = new TD.SandDock.TabbedDocument();
			this.tdWatchPages = new TD.SandDock.TabbedDocument();
			this.ucWatchPages = new RainbowComponents.WatchPagesControl();
			this.tdSchedulers = new TD.SandDock.TabbedDocument();
			this.ucSchedulers = new RainbowComponents.SchedulersControl();
			this.tdCalendars = new TD.SandDock.TabbedDocument();
			this.ucCalendars = new RainbowComponents.CalendarsControl();
			this.tdLang = new TD.SandDock.TabbedDocument();
			this.tdHMI = new TD.SandDock.TabbedDocument();
			this.ucHMI = new HmiControl();
			this.tdTrend = new TD.SandDock.TabbedDocument();
			this.tdArchive = new TD.SandDock.TabbedDocument();
			this.ucArchive = new ArchiveControl();
			this.sandDockManager = new TD.SandDock.SandDockManager();
			this.dcProject = new TD.SandDock.DockContainer();
			this.dwProject = new TD.SandDock.DockableWindow();
			this.tvProject = new System.Windows.Forms.TreeView();
			this.dcTool = new TD.SandDock.DockContainer();
			this.dwBrowser = new TD.SandDock.DockableWindow();
			this.ucBrowse = new BrowseControl();
			this.dwAlarm = new TD.SandDock.DockableWindow();
			this.ucAlarm = new AlarmControl();
			this.dwProto = new TD.SandDock.DockableWindow();
			this.ucProto = new ProtocolControl();
			this.dwLoader = new TD.SandDock.DockableWindow();
			this.ucLoader = new LoaderControl();
			this.dwWeb = new TD.SandDock.DockableWindow();
			this.ucWeb = new WebControl();
			this.tsConnection = new ToolStripEx();
			this.statusCommunication = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnConnection = new System.Windows.Forms.ToolStripSplitButton();
			this.menuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.menuConnect = new System.Windows.Forms.ToolStripMenuItem();
			this.statusTarget = new System.Windows.Forms.ToolStripStatusLabel();
			this.tscbDevices = new System.Windows.Forms.ToolStripComboBox();
			this.statusComKind = new System.Windows.Forms.ToolStripStatusLabel();
			this.mnuSepCon1 = new System.Windows.Forms.ToolStripSeparator();
			this.statusApplication = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnAppState = new System.Windows.Forms.ToolStripSplitButton();
			this.menuAppStop = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAppStart = new System.Windows.Forms.ToolStripMenuItem();
			this.prbProject = new System.Windows.Forms.ToolStripProgressBar();
			this.tslblMessage = new System.Windows.Forms.ToolStripLabel();
			this.tsMain = new ToolStripEx();
			this.btnMenu = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnMnuProject = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuNew = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuSaveAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep03 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuRecentProject = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuRecentProjectList = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAdvanced = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLoadBSP = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCreateConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowDialogs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChangeLog = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAdvSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSnippetHMI = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditSystem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuApplication = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplicationStart = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplicationStop = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnMnuView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStartup = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBrowser = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAlarm = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProtocol = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLoader = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWeb = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSepView2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnMnuRestoreLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep4 = new System.Windows.Forms.ToolStripSeparator();
			this.btnMnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuHelpExtra = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.btnMnuHelpSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep5 = new System.Windows.Forms.ToolStripSeparator();
			this.btnExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep10 = new System.Windows.Forms.ToolStripSeparator();
			this.btnStartup = new System.Windows.Forms.ToolStripButton();
			this.btnNew = new System.Windows.Forms.ToolStripButton();
			this.btnOpen = new System.Windows.Forms.ToolStripButton();
			this.mnuSep11 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbUndo = new System.Windows.Forms.ToolStripButton();
			this.tsbRedo = new System.Windows.Forms.ToolStripButton();
			this.mnuSep12 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.btnSaveAll = new System.Windows.Forms.ToolStripButton();
			this.helpProvider = new RainbowComponents.HelpProviderEx();
			this.ctxDocMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.btnSaveTab = new System.Windows.Forms.ToolStripMenuItem();
			this.btnCloseTab = new System.Windows.Forms.ToolStripMenuItem();
			this.btnCloseOtherTabs = new System.Windows.Forms.ToolStripMenuItem();
			this.btnCloseAllTabs = new System.Windows.Forms.ToolStripMenuItem();
			this.sep3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnFloatTab = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDockTab = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.bgwUsbSearchDevices = new System.ComponentModel.BackgroundWorker();
			this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.bgwObjectHandler = new System.ComponentModel.BackgroundWorker();
			mnuSepView1 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.ctxProject.SuspendLayout();
			this.tscProject.ContentPanel.SuspendLayout();
			this.tscProject.TopToolStripPanel.SuspendLayout();
			this.tscProject.SuspendLayout();
			this.dcEdit.SuspendLayout();
			this.tdStartup.SuspendLayout();
			this.tdSettings.SuspendLayout();
			this.tdConfProj.SuspendLayout();
			this.tdConfSecurity.SuspendLayout();
			this.tdConfLang.SuspendLayout();
			this.tdFootNote.SuspendLayout();
			this.tdTime.SuspendLayout();
			this.tdDiag.SuspendLayout();
			this.tdParam.SuspendLayout();
			this.tdDocDP.SuspendLayout();
			this.tdWatchPages.SuspendLayout();
			this.tdSchedulers.SuspendLayout();
			this.tdCalendars.SuspendLayout();
			this.tdLang.SuspendLayout();
			this.tdHMI.SuspendLayout();
			this.tdTrend.SuspendLayout();
			this.tdArchive.SuspendLayout();
			this.dcProject.SuspendLayout();
			this.dwProject.SuspendLayout();
			this.dcTool.SuspendLayout();
			this.dwBrowser.SuspendLayout();
			this.dwAlarm.SuspendLayout();
			this.dwProto.SuspendLayout();
			this.dwLoader.SuspendLayout();
			this.dwWeb.SuspendLayout();
			this.tsConnection.SuspendLayout();
			this.tsMain.SuspendLayout();
			this.ctxDocMenu.SuspendLayout();
			this.ctxWindow.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuSepView1
			// 
			mnuSepView1.Name = "mnuSepView1";
			mnuSepView1.Size = new System.Drawing.Size(227, 6);
			// 
			// toolStripSeparator11
			// 
			toolStripSeparator11.Name = "toolStripSeparator11";
			toolStripSeparator11.Size = new System.Drawing.Size(119, 6);
			// 
			// mnuSep01
			// 
			this.mnuSep01.Name = "mnuSep01";
			this.mnuSep01.Size = new System.Drawing.Size(184, 6);
			// 
			// mnuSep02
			// 
			this.mnuSep02.Name = "mnuSep02";
			this.mnuSep02.Size = new System.Drawing.Size(184, 6);
			// 
			// ucDiag
			// 
			this.ucDiag.BackColor = System.Drawing.SystemColors.Control;
			this.ucDiag.ColumnWidths = "118,272|75,75";
			this.ucDiag.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucDiag, "");
			this.helpProvider.SetHelpString(this.ucDiag, "");
			this.ucDiag.Location = new System.Drawing.Point(3, 3);
			this.ucDiag.Name = "ucDiag";
			this.ucDiag.Online = true;
			this.ucDiag.Size = new System.Drawing.Size(714, 437);
			this.ucDiag.TabIndex = 1;
			// 
			// ucParam
			// 
			this.ucParam.BackColor = System.Drawing.SystemColors.Control;
			this.ucParam.ColumnWidths = "109,97,81,83";
			this.ucParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucParam, "");
			this.helpProvider.SetHelpString(this.ucParam, "");
			this.ucParam.Location = new System.Drawing.Point(3, 3);
			this.ucParam.Modified = false;
			this.ucParam.Name = "ucParam";
			this.ucParam.Parameter = new ProjectFile.cParamUpAndDown[0];
			this.ucParam.Size = new System.Drawing.Size(714, 437);
			this.ucParam.TabIndex = 1;
			this.ucParam.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucParam_ControlModified);
			this.ucParam.ParameterLoaded += new System.EventHandler(this.ucParam_Loaded);
			// 
			// ucDoc
			// 
			this.ucDoc.BackColor = System.Drawing.SystemColors.Control;
			this.ucDoc.ColumnWidths = "200,200,100|200,200,100";
			this.ucDoc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucDoc.FontPrint = "";
			this.ucDoc.FootLines = new string[] { "", "", "", "", "" };
			this.helpProvider.SetHelpKeyword(this.ucDoc, "");
			this.ucDoc.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucDoc, "");
			this.ucDoc.Location = new System.Drawing.Point(3, 3);
			this.ucDoc.MarginPrint = "";
			this.ucDoc.Modified = false;
			this.ucDoc.Name = "ucDoc";
			this.ucDoc.PaperKindPrint = "";
			this.ucDoc.Parameter = new ProjectFile.cParamUpAndDown[0];
			this.ucDoc.Size = new System.Drawing.Size(714, 437);
			this.ucDoc.TabIndex = 1;
			this.ucDoc.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucDoc_ControlModified);
			this.ucDoc.StartLoad += new System.EventHandler<EvveDex.FileEventArgs>(this.ucDoc_StartLoad);
			this.ucDoc.EndLoad += new System.EventHandler<EvveDex.FileEventArgs>(this.ucDoc_EndLoad);
			// 
			// ctxProject
			// 
			this.helpProvider.SetHelpKeyword(this.ctxProject, "");
			this.helpProvider.SetHelpString(this.ctxProject, "");
			this.ctxProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnProjectRename});
			this.ctxProject.Name = "ctxProject";
			this.ctxProject.Size = new System.Drawing.Size(137, 26);
			this.ctxProject.Opening += new System.ComponentModel.CancelEventHandler(this.ctxProject_Opening);
			// 
			// btnProjectRename
			// 
			this.btnProjectRename.Image = global::QuanoZa.Properties.Resources.Rename32x32;
			this.btnProjectRename.Name = "btnProjectRename";
			this.btnProjectRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.btnProjectRename.Size = new System.Drawing.Size(136, 22);
			this.btnProjectRename.Text = "Rename";
			this.btnProjectRename.ToolTipText = "Rename current project";
			this.btnProjectRename.Click += new System.EventHandler(this.btnProjectRename_Click);
			// 
			// ucMap
			// 
			this.ucMap.BackColor = System.Drawing.SystemColors.Control;
			this.ucMap.ColumnWidths = "150,100,100,60,60";
			this.ucMap.CurrentMemberConfig = "";
			this.ucMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucMap.GenerateMembers = false;
			this.helpProvider.SetHelpKeyword(this.ucMap, "");
			this.ucMap.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucMap, "");
			this.ucMap.Location = new System.Drawing.Point(3, 3);
			this.ucMap.Modified = false;
			this.ucMap.Name = "ucMap";
			this.ucMap.ReadMembers = false;
			this.ucMap.ReadUnmapOnly = false;
			this.ucMap.ReadVirtualOnly = false;
			this.ucMap.Size = new System.Drawing.Size(714, 437);
			this.ucMap.TabIndex = 1;
			this.ucMap.VirtualMembers = "";
			this.ucMap.VirtualObjects = "";
			this.ucMap.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucMap_ControlModified);
			this.ucMap.ControlSave += new System.EventHandler(this.ucMap_ControlSave);
			this.ucMap.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			this.ucMap.GenericFileCreate += new System.EventHandler<EvveDex.FileEventArgs>(this.ucMap_GenericFileCreate);
			// 
			// ucTrend
			// 
			this.ucTrend.AllowDrop = true;
			this.ucTrend.BackColor = System.Drawing.SystemColors.Control;
			this.ucTrend.ColumnWidths = "150,110,110,75,75,80,75,60|100,120,120,80";
			this.ucTrend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucTrend, "");
			this.ucTrend.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucTrend, "");
			this.ucTrend.Location = new System.Drawing.Point(3, 3);
			this.ucTrend.Modified = false;
			this.ucTrend.Name = "ucTrend";
			this.ucTrend.Profile = -1;
			this.ucTrend.Size = new System.Drawing.Size(714, 437);
			this.ucTrend.TabIndex = 2;
			this.ucTrend.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucTrend_ControlModified);
			this.ucTrend.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			// 
			// ilProject
			// 
			this.ilProject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilProject.ImageStream")));
			this.ilProject.TransparentColor = System.Drawing.Color.Transparent;
			this.ilProject.Images.SetKeyName(0, "Scope.ico");
			this.ilProject.Images.SetKeyName(1, "Configuration.ico");
			this.ilProject.Images.SetKeyName(2, "Communication.ico");
			this.ilProject.Images.SetKeyName(3, "Security.ico");
			this.ilProject.Images.SetKeyName(4, "Languages.ico");
			this.ilProject.Images.SetKeyName(5, "ProjectFolder.ico");
			this.ilProject.Images.SetKeyName(6, "Footnote.ico");
			this.ilProject.Images.SetKeyName(7, "Target.ico");
			this.ilProject.Images.SetKeyName(8, "Time.ico");
			this.ilProject.Images.SetKeyName(9, "Diagnostics.ico");
			this.ilProject.Images.SetKeyName(10, "LoadBSP.ico");
			this.ilProject.Images.SetKeyName(11, "Datapoints.ico");
			this.ilProject.Images.SetKeyName(12, "ParameterUpAndDownload.ico");
			this.ilProject.Images.SetKeyName(13, "Documentation.ico");
			this.ilProject.Images.SetKeyName(14, "HMI.ico");
			this.ilProject.Images.SetKeyName(15, "Trend.ico");
			this.ilProject.Images.SetKeyName(16, "LanguageSupport.ico");
			this.ilProject.Images.SetKeyName(17, "TrendArchiveSettings.ico");
			this.ilProject.Images.SetKeyName(18, "TrendXScaleSettings.ico");
			this.ilProject.Images.SetKeyName(19, "Calendar.ico");
			// 
			// tscProject
			// 
			this.helpProvider.SetHelpKeyword(this.tscProject.BottomToolStripPanel, "");
			this.helpProvider.SetHelpString(this.tscProject.BottomToolStripPanel, "");
			// 
			// tscProject.ContentPanel
			// 
			this.tscProject.ContentPanel.AutoScroll = true;
			this.tscProject.ContentPanel.Controls.Add(this.dcEdit);
			this.tscProject.ContentPanel.Controls.Add(this.dcProject);
			this.tscProject.ContentPanel.Controls.Add(this.dcTool);
			this.helpProvider.SetHelpKeyword(this.tscProject.ContentPanel, "");
			this.helpProvider.SetHelpString(this.tscProject.ContentPanel, "");
			this.tscProject.ContentPanel.Size = new System.Drawing.Size(992, 723);
			this.tscProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.tscProject, "");
			this.helpProvider.SetHelpString(this.tscProject, "");
			this.helpProvider.SetHelpKeyword(this.tscProject.LeftToolStripPanel, "");
			this.helpProvider.SetHelpString(this.tscProject.LeftToolStripPanel, "");
			this.tscProject.LeftToolStripPanelVisible = false;
			this.tscProject.Location = new System.Drawing.Point(0, 0);
			this.tscProject.Name = "tscProject";
			this.helpProvider.SetHelpKeyword(this.tscProject.RightToolStripPanel, "");
			this.helpProvider.SetHelpString(this.tscProject.RightToolStripPanel, "");
			this.tscProject.RightToolStripPanelVisible = false;
			this.tscProject.Size = new System.Drawing.Size(992, 773);
			this.tscProject.TabIndex = 2;
			this.tscProject.Text = "Main Project";
			// 
			// tscProject.TopToolStripPanel
			// 
			this.tscProject.TopToolStripPanel.Controls.Add(this.tsMain);
			this.tscProject.TopToolStripPanel.Controls.Add(this.tsConnection);
			this.helpProvider.SetHelpKeyword(this.tscProject.TopToolStripPanel, "");
			this.helpProvider.SetHelpString(this.tscProject.TopToolStripPanel, "");
			// 
			// dcEdit
			// 
			this.dcEdit.AllowDrop = true;
			this.dcEdit.ContentSize = 200;
			this.dcEdit.Controls.Add(this.tdStartup);
			this.dcEdit.Controls.Add(this.tdSettings);
			this.dcEdit.Controls.Add(this.tdConfProj);
			this.dcEdit.Controls.Add(this.tdConfSecurity);
			this.dcEdit.Controls.Add(this.tdConfLang);
			this.dcEdit.Controls.Add(this.tdFootNote);
			this.dcEdit.Controls.Add(this.tdTime);
			this.dcEdit.Controls.Add(this.tdDiag);
			this.dcEdit.Controls.Add(this.tdParam);
			this.dcEdit.Controls.Add(this.tdDocDP);
			this.dcEdit.Controls.Add(this.tdWatchPages);
			this.dcEdit.Controls.Add(this.tdSchedulers);
			this.dcEdit.Controls.Add(this.tdCalendars);
			this.dcEdit.Controls.Add(this.tdLang);
			this.dcEdit.Controls.Add(this.tdHMI);
			this.dcEdit.Controls.Add(this.tdTrend);
			this.dcEdit.Controls.Add(this.tdArchive);
			this.helpProvider.SetHelpKeyword(this.dcEdit, "");
			this.helpProvider.SetHelpString(this.dcEdit, "");
			this.dcEdit.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
			new TD.SandDock.DocumentLayoutSystem(new System.Drawing.SizeF(550F, 400F), new TD.SandDock.DockControl[] {
				this.tdStartup,
				this.tdSettings,
				this.tdConfProj,
				this.tdConfSecurity,
				this.tdConfLang,
				this.tdFootNote,
				this.tdTime,
				this.tdDiag,
				this.tdParam,
				this.tdDocDP,
				this.tdWatchPages,
				this.tdSchedulers,
				this.tdCalendars,
				this.tdLang,
				this.tdHMI,
				this.tdTrend,
				this.tdArchive}, this.tdStartup)});
			this.dcEdit.Location = new System.Drawing.Point(270, 0);
			this.dcEdit.Manager = this.sandDockManager;
			this.dcEdit.Name = "dcEdit";
			this.dcEdit.Size = new System.Drawing.Size(722, 466);
			this.dcEdit.TabIndex = 1;
			// 
			// tdStartup
			// 
			this.tdStartup.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdStartup.Controls.Add(this.ucStartup);
			dockingRules1.AllowDockBottom = false;
			dockingRules1.AllowDockLeft = false;
			dockingRules1.AllowDockRight = false;
			dockingRules1.AllowDockTop = false;
			dockingRules1.AllowFloat = true;
			dockingRules1.AllowTab = true;
			this.tdStartup.DockingRules = dockingRules1;
			this.tdStartup.FloatingSize = new System.Drawing.Size(550, 400);
			this.tdStartup.Guid = new System.Guid("f1811954-373c-41e0-9c67-03377d87e580");
			this.helpProvider.SetHelpKeyword(this.tdStartup, "");
			this.helpProvider.SetHelpString(this.tdStartup, "");
			this.tdStartup.Location = new System.Drawing.Point(1, 22);
			this.tdStartup.Name = "tdStartup";
			this.tdStartup.PrimaryControl = this.ucStartup;
			this.tdStartup.Size = new System.Drawing.Size(720, 443);
			this.tdStartup.TabImage = global::QuanoZa.Properties.Resources.Scope16x16;
			this.tdStartup.TabIndex = 20;
			this.tdStartup.TabText = "Startup";
			this.tdStartup.Text = "Startup to Load Projects";
			this.tdStartup.ToolTipText = "Startup to Load Projects";
			// 
			// ucStartup
			// 
			this.ucStartup.BackColor = System.Drawing.Color.FromArgb(175, 180, 190);
			this.ucStartup.CloseLoad = true;
			this.ucStartup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucStartup, "");
			this.ucStartup.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucStartup, "");
			this.ucStartup.Location = new System.Drawing.Point(0, 0);
			this.ucStartup.Modified = false;
			this.ucStartup.Name = "ucStartup";
			this.ucStartup.ShowStart = true;
			this.ucStartup.Size = new System.Drawing.Size(720, 443);
			this.ucStartup.TabIndex = 0;
			this.ucStartup.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucStartup_ControlModified);
			this.ucStartup.LoadProject += new System.EventHandler<EvveDex.FileEventArgs>(this.ucStartup_LoadProject);
			this.ucStartup.RemoveProject += new System.EventHandler<EvveDex.FileEventArgs>(this.ucStartup_RemoveProject);
			this.ucStartup.OpenProject += new System.EventHandler(this.ucStartup_OpenProject);
			this.ucStartup.CreateProject += new System.EventHandler(this.ucStartup_CreateProject);
			// 
			// tdSettings
			// 
			this.tdSettings.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdSettings.Controls.Add(this.ucSettings);
			dockingRules2.AllowDockBottom = false;
			dockingRules2.AllowDockLeft = false;
			dockingRules2.AllowDockRight = false;
			dockingRules2.AllowDockTop = false;
			dockingRules2.AllowFloat = true;
			dockingRules2.AllowTab = true;
			this.tdSettings.DockingRules = dockingRules2;
			this.tdSettings.FloatingSize = new System.Drawing.Size(550, 300);
			this.tdSettings.Guid = new System.Guid("66c34e91-b2fc-4efb-8fee-cce6d85459c9");
			this.helpProvider.SetHelpKeyword(this.tdSettings, "");
			this.helpProvider.SetHelpString(this.tdSettings, "");
			this.tdSettings.Location = new System.Drawing.Point(300, 300);
			this.tdSettings.Name = "tdSettings";
			this.tdSettings.Size = new System.Drawing.Size(720, 468);
			this.tdSettings.TabImage = global::QuanoZa.Properties.Resources.Communication16x16;
			this.tdSettings.TabIndex = 0;
			this.tdSettings.TabText = "Settings";
			this.tdSettings.Text = "Settings for Project";
			this.tdSettings.ToolTipText = "Settings for Project";
			// 
			// ucSettings
			// 
			this.ucSettings.Communication = ((ProjectFile.cCommunication)(resources.GetObject("ucSettings.Communication")));
			this.ucSettings.CommunicationModified = false;
			this.ucSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucSettings.EngineeringUnit = -1;
			this.helpProvider.SetHelpKeyword(this.ucSettings, "");
			this.ucSettings.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucSettings, "");
			this.ucSettings.Language = -1;
			this.ucSettings.Location = new System.Drawing.Point(0, 0);
			this.ucSettings.Modified = false;
			this.ucSettings.Name = "ucSettings";
			this.ucSettings.SecurityLevel = -1;
			this.ucSettings.Size = new System.Drawing.Size(720, 468);
			this.ucSettings.TabIndex = 0;
			this.ucSettings.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucSettings_ControlModified);
			// 
			// tdConfProj
			// 
			this.tdConfProj.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdConfProj.Controls.Add(this.ucConfProj);
			dockingRules3.AllowDockBottom = false;
			dockingRules3.AllowDockLeft = false;
			dockingRules3.AllowDockRight = false;
			dockingRules3.AllowDockTop = false;
			dockingRules3.AllowFloat = true;
			dockingRules3.AllowTab = true;
			this.tdConfProj.DockingRules = dockingRules3;
			this.tdConfProj.FloatingSize = new System.Drawing.Size(600, 400);
			this.tdConfProj.Guid = new System.Guid("7c257d5c-341e-4631-a80f-b1e24406dd16");
			this.helpProvider.SetHelpKeyword(this.tdConfProj, "");
			this.helpProvider.SetHelpString(this.tdConfProj, "");
			this.tdConfProj.Location = new System.Drawing.Point(300, 300);
			this.tdConfProj.Name = "tdConfProj";
			this.tdConfProj.PrimaryControl = this.ucConfProj;
			this.tdConfProj.Size = new System.Drawing.Size(720, 443);
			this.tdConfProj.TabImage = global::QuanoZa.Properties.Resources.ProjectFolder16x16;
			this.tdConfProj.TabIndex = 8;
			this.tdConfProj.Text = "Config Project";
			// 
			// ucConfProj
			// 
			this.ucConfProj.BackColor = System.Drawing.SystemColors.Control;
			this.ucConfProj.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucConfProj, "");
			this.ucConfProj.HelpNamespace = "";
			this.helpProvider.SetHelpString(this.ucConfProj, "");
			this.ucConfProj.Location = new System.Drawing.Point(0, 0);
			this.ucConfProj.Modified = false;
			this.ucConfProj.Name = "ucConfProj";
			this.ucConfProj.Size = new System.Drawing.Size(720, 443);
			this.ucConfProj.TabIndex = 1;
			this.ucConfProj.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucConfProj_ControlModified);
			this.ucConfProj.StartCreateVersion += new System.EventHandler<EvveDex.ResultEventArgs>(this.ucConfProj_StartCreateVersion);
			this.ucConfProj.EndCreateVersion += new System.EventHandler(this.ucConfProj_EndCreateVersion);
			this.ucConfProj.StartRecoverVersion += new System.EventHandler<EvveDex.ResultEventArgs>(this.ucConfProj_StartRecoverVersion);
			this.ucConfProj.EndRecoverVersion += new System.EventHandler(this.ucConfProj_EndRecoverVersion);
			this.ucConfProj.OemProjectCreated += new System.EventHandler<EvveDex.FileEventArgs>(this.ucConfProj_OEMProjectCreated);
			this.ucConfProj.OemProjectSet += new System.EventHandler<EvveDex.FileEventArgs>(this.ucConfProj_OEMProjectSet);
			// 
			// tdConfSecurity
			// 
			this.tdConfSecurity.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdConfSecurity.Controls.Add(this.ucConfigSecurity);
			dockingRules4.AllowDockBottom = false;
			dockingRules4.AllowDockLeft = false;
			dockingRules4.AllowDockRight = false;
			dockingRules4.AllowDockTop = false;
			dockingRules4.AllowFloat = true;
			dockingRules4.AllowTab = true;
			this.tdConfSecurity.DockingRules = dockingRules4;
			this.tdConfSecurity.FloatingSize = new System.Drawing.Size(400, 300);
			this.tdConfSecurity.Guid = new System.Guid("d4fd4528-320d-4a56-b6f6-58d5247ef036");
			this.helpProvider.SetHelpKeyword(this.tdConfSecurity, "");
			this.helpProvider.SetHelpString(this.tdConfSecurity, "");
			this.tdConfSecurity.Location = new System.Drawing.Point(300, 300);
			this.tdConfSecurity.Name = "tdConfSecurity";
			this.tdConfSecurity.PrimaryControl = this.ucConfigSecurity;
			this.tdConfSecurity.Size = new System.Drawing.Size(720, 443);
			this.tdConfSecurity.TabImage = global::QuanoZa.Properties.Resources.Security16x16;
			this.tdConfSecurity.TabIndex = 10;
			this.tdConfSecurity.Text = "Config Security";
			// 
			// ucConfigSecurity
			// 
			this.ucConfigSecurity.BackColor = System.Drawing.SystemColors.Control;
			this.ucConfigSecurity.ColumnWidths = "85,266";
			this.ucConfigSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucConfigSecurity, "");
			this.helpProvider.SetHelpString(this.ucConfigSecurity, "");
			this.ucConfigSecurity.Location = new System.Drawing.Point(0, 0);
			this.ucConfigSecurity.Modified = false;
			this.ucConfigSecurity.Name = "ucConfigSecurity";
			this.ucConfigSecurity.Padding = new System.Windows.Forms.Padding(3);
			this.ucConfigSecurity.SecurityDescriptions = new string[0];
			this.ucConfigSecurity.Size = new System.Drawing.Size(720, 443);
			this.ucConfigSecurity.TabIndex = 1;
			this.ucConfigSecurity.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucConfigSecurity_ControlModified);
			this.ucConfigSecurity.SecurityLevelRenamed += new System.EventHandler<EvveDex.DataEventArgs>(this.ucConfigSecurity_SecurityLevelRenamed);
			// 
			// tdConfLang
			// 
			this.tdConfLang.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdConfLang.Controls.Add(this.ucConfLang);
			dockingRules5.AllowDockBottom = false;
			dockingRules5.AllowDockLeft = false;
			dockingRules5.AllowDockRight = false;
			dockingRules5.AllowDockTop = false;
			dockingRules5.AllowFloat = true;
			dockingRules5.AllowTab = true;
			this.tdConfLang.DockingRules = dockingRules5;
			this.tdConfLang.FloatingSize = new System.Drawing.Size(400, 300);
			this.tdConfLang.Guid = new System.Guid("8be0fe54-69bf-468b-b1ed-7ae314b734ed");
			this.helpProvider.SetHelpKeyword(this.tdConfLang, "");
			this.helpProvider.SetHelpString(this.tdConfLang, "");
			this.tdConfLang.Location = new System.Drawing.Point(300, 300);
			this.tdConfLang.Name = "tdConfLang";
			this.tdConfLang.PrimaryControl = this.ucConfLang;
			this.tdConfLang.Size = new System.Drawing.Size(720, 443);
			this.tdConfLang.TabImage = global::QuanoZa.Properties.Resources.Languages16x16;
			this.tdConfLang.TabIndex = 17;
			this.tdConfLang.Text = "Config Languages";
			// 
			// ucConfLang
			// 
			this.ucConfLang.BackColor = System.Drawing.SystemColors.Control;
			this.ucConfLang.ColumnWidths = "150,100";
			this.ucConfLang.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucConfLang, "");
			this.helpProvider.SetHelpString(this.ucConfLang, "");
			this.ucConfLang.Languages = new string[0];
			this.ucConfLang.Location = new System.Drawing.Point(0, 0);
			this.ucConfLang.Modified = false;
			this.ucConfLang.Name = "ucConfLang";
			this.ucConfLang.Padding = new System.Windows.Forms.Padding(3);
			this.ucConfLang.Size = new System.Drawing.Size(720, 443);
			this.ucConfLang.TabIndex = 1;
			this.ucConfLang.ControlConfirm += new System.EventHandler(this.ucConfLang_ControlConfirm);
			this.ucConfLang.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucConfLang_ControlModified);
			// 
			// tdFootNote
			// 
			this.tdFootNote.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdFootNote.Controls.Add(this.ucFoot);
			dockingRules6.AllowDockBottom = false;
			dockingRules6.AllowDockLeft = false;
			dockingRules6.AllowDockRight = false;
			dockingRules6.AllowDockTop = false;
			dockingRules6.AllowFloat = true;
			dockingRules6.AllowTab = true;
			this.tdFootNote.DockingRules = dockingRules6;
			this.tdFootNote.FloatingSize = new System.Drawing.Size(600, 200);
			this.tdFootNote.Guid = new System.Guid("a16ee6d7-37a1-45be-ab0b-70a8a86c25fb");
			this.helpProvider.SetHelpKeyword(this.tdFootNote, "");
			this.helpProvider.SetHelpString(this.tdFootNote, "");
			this.tdFootNote.Location = new System.Drawing.Point(300, 300);
			this.tdFootNote.Name = "tdFootNote";
			this.tdFootNote.PrimaryControl = this.ucFoot;
			this.tdFootNote.Size = new System.Drawing.Size(720, 443);
			this.tdFootNote.TabImage = global::QuanoZa.Properties.Resources.Footnote16x16;
			this.tdFootNote.TabIndex = 1;
			this.tdFootNote.Text = "Config Foot Note";
			// 
			// ucFoot
			// 
			this.ucFoot.BackColor = System.Drawing.SystemColors.Control;
			this.ucFoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucFoot.FootLines = new string[] { "", "", "", "", "" };
			this.helpProvider.SetHelpKeyword(this.ucFoot, "");
			this.helpProvider.SetHelpString(this.ucFoot, "");
			this.ucFoot.Location = new System.Drawing.Point(0, 0);
			this.ucFoot.Modified = false;
			this.ucFoot.Name = "ucFoot";
			this.ucFoot.Padding = new System.Windows.Forms.Padding(3);
			this.ucFoot.Size = new System.Drawing.Size(720, 443);
			this.ucFoot.TabIndex = 1;
			this.ucFoot.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucFoot_ControlModified);
			// 
			// tdTime
			// 
			this.tdTime.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdTime.Controls.Add(this.ucTime);
			dockingRules7.AllowDockBottom = false;
			dockingRules7.AllowDockLeft = false;
			dockingRules7.AllowDockRight = false;
			dockingRules7.AllowDockTop = false;
			dockingRules7.AllowFloat = true;
			dockingRules7.AllowTab = true;
			this.tdTime.DockingRules = dockingRules7;
			this.tdTime.FloatingSize = new System.Drawing.Size(350, 200);
			this.tdTime.Guid = new System.Guid("e594bb34-cb67-4a04-b90c-0b91ac7e5ab2");
			this.helpProvider.SetHelpKeyword(this.tdTime, "");
			this.helpProvider.SetHelpString(this.tdTime, "");
			this.tdTime.Location = new System.Drawing.Point(300, 300);
			this.tdTime.Name = "tdTime";
			this.tdTime.PrimaryControl = this.ucTime;
			this.tdTime.Size = new System.Drawing.Size(720, 443);
			this.tdTime.TabImage = global::QuanoZa.Properties.Resources.Time16x16;
			this.tdTime.TabIndex = 18;
			this.tdTime.Text = "Time";
			// 
			// ucTime
			// 
			this.ucTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucTime, "");
			this.ucTime.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucTime, "");
			this.ucTime.Location = new System.Drawing.Point(0, 0);
			this.ucTime.Name = "ucTime";
			this.ucTime.Padding = new System.Windows.Forms.Padding(3);
			this.ucTime.Size = new System.Drawing.Size(720, 443);
			this.ucTime.TabIndex = 0;
			// 
			// tdDiag
			// 
			this.tdDiag.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdDiag.Controls.Add(this.ucDiag);
			dockingRules8.AllowDockBottom = false;
			dockingRules8.AllowDockLeft = false;
			dockingRules8.AllowDockRight = false;
			dockingRules8.AllowDockTop = false;
			dockingRules8.AllowFloat = true;
			dockingRules8.AllowTab = true;
			this.tdDiag.DockingRules = dockingRules8;
			this.tdDiag.FloatingSize = new System.Drawing.Size(550, 500);
			this.tdDiag.Guid = new System.Guid("207c9b45-a827-4856-8c23-8257b8b8c53d");
			this.helpProvider.SetHelpKeyword(this.tdDiag, "");
			this.helpProvider.SetHelpString(this.tdDiag, "");
			this.tdDiag.Location = new System.Drawing.Point(300, 300);
			this.tdDiag.Name = "tdDiag";
			this.tdDiag.Padding = new System.Windows.Forms.Padding(3);
			this.tdDiag.PrimaryControl = this.ucDiag;
			this.tdDiag.Size = new System.Drawing.Size(720, 443);
			this.tdDiag.TabImage = global::QuanoZa.Properties.Resources.Diagnostics16x16;
			this.tdDiag.TabIndex = 3;
			this.tdDiag.Text = "Diagnostics";
			// 
			// tdParam
			// 
			this.tdParam.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdParam.Controls.Add(this.ucParam);
			dockingRules9.AllowDockBottom = false;
			dockingRules9.AllowDockLeft = false;
			dockingRules9.AllowDockRight = false;
			dockingRules9.AllowDockTop = false;
			dockingRules9.AllowFloat = true;
			dockingRules9.AllowTab = true;
			this.tdParam.DockingRules = dockingRules9;
			this.tdParam.FloatingSize = new System.Drawing.Size(550, 400);
			this.tdParam.Guid = new System.Guid("b31355fa-ef4c-4771-b84e-0d97a5df6151");
			this.helpProvider.SetHelpKeyword(this.tdParam, "");
			this.helpProvider.SetHelpString(this.tdParam, "");
			this.tdParam.Location = new System.Drawing.Point(300, 300);
			this.tdParam.Name = "tdParam";
			this.tdParam.Padding = new System.Windows.Forms.Padding(3);
			this.tdParam.PrimaryControl = this.ucParam;
			this.tdParam.Size = new System.Drawing.Size(720, 443);
			this.tdParam.TabImage = global::QuanoZa.Properties.Resources.ParameterUpAndDownload16x16;
			this.tdParam.TabIndex = 4;
			this.tdParam.Text = "Parameter Load";
			// 
			// tdDocDP
			// 
			this.tdDocDP.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdDocDP.Controls.Add(this.ucDoc);
			dockingRules10.AllowDockBottom = false;
			dockingRules10.AllowDockLeft = false;
			dockingRules10.AllowDockRight = false;
			dockingRules10.AllowDockTop = false;
			dockingRules10.AllowFloat = true;
			dockingRules10.AllowTab = true;
			this.tdDocDP.DockingRules = dockingRules10;
			this.tdDocDP.FloatingSize = new System.Drawing.Size(800, 600);
			this.tdDocDP.Guid = new System.Guid("1c9e3725-9133-43be-974c-0c98bdd9ec26");
			this.helpProvider.SetHelpKeyword(this.tdDocDP, "");
			this.helpProvider.SetHelpString(this.tdDocDP, "");
			this.tdDocDP.Location = new System.Drawing.Point(300, 300);
			this.tdDocDP.Name = "tdDocDP";
			this.tdDocDP.Padding = new System.Windows.Forms.Padding(3);
			this.tdDocDP.PrimaryControl = this.ucDoc;
			this.tdDocDP.Size = new System.Drawing.Size(720, 443);
			this.tdDocDP.TabImage = global::QuanoZa.Properties.Resources.Documentation16x16;
			this.tdDocDP.TabIndex = 5;
			this.tdDocDP.Text = "Documentation";
			this.tdDocDP.ToolTipText = "Documentation";
			// 
			// tdWatchPages
			// 
			this.tdWatchPages.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdWatchPages.Controls.Add(this.ucWatchPages);
			dockingRules11.AllowDockBottom = false;
			dockingRules11.AllowDockLeft = false;
			dockingRules11.AllowDockRight = false;
			dockingRules11.AllowDockTop = false;
			dockingRules11.AllowFloat = true;
			dockingRules11.AllowTab = true;
			this.tdWatchPages.DockingRules = dockingRules11;
			this.tdWatchPages.FloatingSize = new System.Drawing.Size(600, 400);
			this.tdWatchPages.Guid = new System.Guid("079e4295-60a0-4c48-8d52-98d253726452");
			this.helpProvider.SetHelpKeyword(this.tdWatchPages, "");
			this.helpProvider.SetHelpString(this.tdWatchPages, "");
			this.tdWatchPages.Location = new System.Drawing.Point(300, 300);
			this.tdWatchPages.Name = "tdWatchPages";
			this.tdWatchPages.PrimaryControl = this.ucWatchPages;
			this.tdWatchPages.Size = new System.Drawing.Size(720, 443);
			this.tdWatchPages.TabImage = global::QuanoZa.Properties.Resources.HMI16x16;
			this.tdWatchPages.TabIndex = 21;
			this.tdWatchPages.Text = "Watch Pages";
			this.tdWatchPages.ToolTipText = "Watch Pages";
			// 
			// ucWatchPages
			// 
			this.ucWatchPages.ColumnWidths = "";
			this.ucWatchPages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucWatchPages.FontDirectory = null;
			this.helpProvider.SetHelpKeyword(this.ucWatchPages, "");
			this.ucWatchPages.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucWatchPages, "");
			this.ucWatchPages.Location = new System.Drawing.Point(0, 0);
			this.ucWatchPages.MappingCloud = true;
			this.ucWatchPages.MappingJson = true;
			this.ucWatchPages.Modified = false;
			this.ucWatchPages.Name = "ucWatchPages";
			this.ucWatchPages.Padding = new System.Windows.Forms.Padding(3);
			this.ucWatchPages.Size = new System.Drawing.Size(720, 443);
			this.ucWatchPages.TabIndex = 0;
			this.ucWatchPages.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucWatchPages_ControlModified);
			this.ucWatchPages.UndoModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucWatchPages_UndoModified);
			this.ucWatchPages.DatabaseImport += new System.EventHandler(this.ucWatchPages_DatabaseImport);
			this.ucWatchPages.ControlWarning += new System.EventHandler<EvveDex.ErrorMessageEventArgs>(this.ucWatchPages_ControlWarning);
			this.ucWatchPages.ControlError += new System.EventHandler<EvveDex.ErrorMessageEventArgs>(this.ucWatchPages_ControlError);
			this.ucWatchPages.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			// 
			// tdSchedulers
			// 
			this.tdSchedulers.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdSchedulers.Controls.Add(this.ucSchedulers);
			dockingRules12.AllowDockBottom = false;
			dockingRules12.AllowDockLeft = false;
			dockingRules12.AllowDockRight = false;
			dockingRules12.AllowDockTop = false;
			dockingRules12.AllowFloat = true;
			dockingRules12.AllowTab = true;
			this.tdSchedulers.DockingRules = dockingRules12;
			this.tdSchedulers.FloatingSize = new System.Drawing.Size(700, 400);
			this.tdSchedulers.Guid = new System.Guid("915982d9-3a21-4d30-8920-e13ab8021c88");
			this.helpProvider.SetHelpKeyword(this.tdSchedulers, "");
			this.helpProvider.SetHelpString(this.tdSchedulers, "");
			this.tdSchedulers.Location = new System.Drawing.Point(300, 300);
			this.tdSchedulers.Name = "tdSchedulers";
			this.tdSchedulers.Padding = new System.Windows.Forms.Padding(3);
			this.tdSchedulers.PrimaryControl = this.ucSchedulers;
			this.tdSchedulers.Size = new System.Drawing.Size(720, 443);
			this.tdSchedulers.TabImage = global::QuanoZa.Properties.Resources.Time16x16;
			this.tdSchedulers.TabIndex = 22;
			this.tdSchedulers.Text = "Scheduler";
			this.tdSchedulers.ToolTipText = "Scheduler";
			// 
			// ucSchedulers
			// 
			this.ucSchedulers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucSchedulers, "");
			this.ucSchedulers.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucSchedulers, "");
			this.ucSchedulers.Location = new System.Drawing.Point(3, 3);
			this.ucSchedulers.Name = "ucSchedulers";
			this.ucSchedulers.Size = new System.Drawing.Size(714, 437);
			this.ucSchedulers.TabIndex = 0;
			this.ucSchedulers.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucSchedulers_ControlModified);
			this.ucSchedulers.ControlWarning += new System.EventHandler<EvveDex.ErrorMessageEventArgs>(this.ucSchedulers_ControlWarning);
			this.ucSchedulers.ControlError += new System.EventHandler<EvveDex.ErrorMessageEventArgs>(this.ucSchedulers_ControlError);
			this.ucSchedulers.ControlCalendar += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.ucSchedulers_ControlCalendar);
			this.ucSchedulers.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			// 
			// tdCalendars
			// 
			this.tdCalendars.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdCalendars.Controls.Add(this.ucCalendars);
			dockingRules13.AllowDockBottom = false;
			dockingRules13.AllowDockLeft = false;
			dockingRules13.AllowDockRight = false;
			dockingRules13.AllowDockTop = false;
			dockingRules13.AllowFloat = true;
			dockingRules13.AllowTab = true;
			this.tdCalendars.DockingRules = dockingRules13;
			this.tdCalendars.FloatingSize = new System.Drawing.Size(700, 550);
			this.tdCalendars.Guid = new System.Guid("ac8dd590-db37-44c3-b931-6a9908eb9e06");
			this.helpProvider.SetHelpKeyword(this.tdCalendars, "");
			this.helpProvider.SetHelpString(this.tdCalendars, "");
			this.tdCalendars.Location = new System.Drawing.Point(300, 300);
			this.tdCalendars.Name = "tdCalendars";
			this.tdCalendars.Padding = new System.Windows.Forms.Padding(3);
			this.tdCalendars.PrimaryControl = this.ucCalendars;
			this.tdCalendars.Size = new System.Drawing.Size(720, 443);
			this.tdCalendars.TabImage = global::QuanoZa.Properties.Resources.Calendar16x16;
			this.tdCalendars.TabIndex = 23;
			this.tdCalendars.Text = "Calendars";
			this.tdCalendars.ToolTipText = "Calendars";
			// 
			// ucCalendars
			// 
			this.ucCalendars.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucCalendars, "");
			this.ucCalendars.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucCalendars, "");
			this.ucCalendars.Location = new System.Drawing.Point(3, 3);
			this.ucCalendars.Name = "ucCalendars";
			this.ucCalendars.Size = new System.Drawing.Size(714, 437);
			this.ucCalendars.TabIndex = 0;
			this.ucCalendars.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucCalendars_ControlModified);
			this.ucCalendars.ControlError += new System.EventHandler<EvveDex.ErrorMessageEventArgs>(this.ucCalendars_ControlError);
			this.ucCalendars.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			// 
			// tdLang
			// 
			this.tdLang.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdLang.Controls.Add(this.ucMap);
			dockingRules14.AllowDockBottom = false;
			dockingRules14.AllowDockLeft = false;
			dockingRules14.AllowDockRight = false;
			dockingRules14.AllowDockTop = false;
			dockingRules14.AllowFloat = true;
			dockingRules14.AllowTab = true;
			this.tdLang.DockingRules = dockingRules14;
			this.tdLang.FloatingSize = new System.Drawing.Size(800, 600);
			this.tdLang.Guid = new System.Guid("69f73b2c-bfb3-433f-b10f-32114002f912");
			this.helpProvider.SetHelpKeyword(this.tdLang, "");
			this.helpProvider.SetHelpString(this.tdLang, "");
			this.tdLang.Location = new System.Drawing.Point(300, 300);
			this.tdLang.Name = "tdLang";
			this.tdLang.Padding = new System.Windows.Forms.Padding(3);
			this.tdLang.PrimaryControl = this.ucMap;
			this.tdLang.Size = new System.Drawing.Size(720, 443);
			this.tdLang.TabImage = global::QuanoZa.Properties.Resources.LanguageSupport16x16;
			this.tdLang.TabIndex = 6;
			this.tdLang.Text = "Mapping Support";
			// 
			// tdHMI
			// 
			this.tdHMI.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdHMI.Controls.Add(this.ucHMI);
			dockingRules15.AllowDockBottom = false;
			dockingRules15.AllowDockLeft = false;
			dockingRules15.AllowDockRight = false;
			dockingRules15.AllowDockTop = false;
			dockingRules15.AllowFloat = true;
			dockingRules15.AllowTab = true;
			this.tdHMI.DockingRules = dockingRules15;
			this.tdHMI.FloatingSize = new System.Drawing.Size(850, 600);
			this.tdHMI.Guid = new System.Guid("71ff1ce9-bd3b-4279-b58f-6013a0123e0e");
			this.helpProvider.SetHelpKeyword(this.tdHMI, "");
			this.helpProvider.SetHelpString(this.tdHMI, "");
			this.tdHMI.Location = new System.Drawing.Point(300, 300);
			this.tdHMI.Name = "tdHMI";
			this.tdHMI.Padding = new System.Windows.Forms.Padding(3);
			this.tdHMI.PrimaryControl = this.ucHMI;
			this.tdHMI.Size = new System.Drawing.Size(720, 443);
			this.tdHMI.TabImage = global::QuanoZa.Properties.Resources.HMI16x16;
			this.tdHMI.TabIndex = 16;
			this.tdHMI.Text = "HMI";
			// 
			// ucHMI
			// 
			this.ucHMI.BigFontEnd = 65520;
			this.ucHMI.BigFontStart = 512;
			this.ucHMI.ColumnWidths = "156,200";
			this.ucHMI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucHMI.DocLineSuppression = false;
			this.ucHMI.DocOutputFile = "";
			this.ucHMI.DocXsltFile = "";
			this.ucHMI.DocXsltProject = 0;
			this.helpProvider.SetHelpKeyword(this.ucHMI, "");
			this.ucHMI.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucHMI, "");
			this.ucHMI.LatinCharset = 0;
			this.ucHMI.LatinFont = "";
			this.ucHMI.Location = new System.Drawing.Point(3, 3);
			this.ucHMI.Modified = false;
			this.ucHMI.Name = "ucHMI";
			this.ucHMI.OemDirectory = "";
			this.ucHMI.Size = new System.Drawing.Size(714, 437);
			this.ucHMI.TabIndex = 0;
			this.ucHMI.UnicodeCharset = 0;
			this.ucHMI.UnicodeFont = "";
			this.ucHMI.UseWebIcons = false;
			this.ucHMI.UseWebTrend = false;
			this.ucHMI.Version = 0;
			this.ucHMI.VersionWeb = 9;
			this.ucHMI.WebLanguage = -2;
			this.ucHMI.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucHMI_ControlModified);
			this.ucHMI.ControlGenerated += new System.EventHandler(this.ucHMI_ControlGenerated);
			this.ucHMI.ControlSaved += new System.EventHandler(this.ucHMI_ControlSaved);
			this.ucHMI.ControlLoaded += new System.EventHandler<EvveDex.FileEventArgs>(this.ucHMI_ControlLoaded);
			this.ucHMI.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			// 
			// tdTrend
			// 
			this.tdTrend.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdTrend.Controls.Add(this.ucTrend);
			dockingRules16.AllowDockBottom = false;
			dockingRules16.AllowDockLeft = false;
			dockingRules16.AllowDockRight = false;
			dockingRules16.AllowDockTop = false;
			dockingRules16.AllowFloat = true;
			dockingRules16.AllowTab = true;
			this.tdTrend.DockingRules = dockingRules16;
			this.tdTrend.FloatingSize = new System.Drawing.Size(800, 600);
			this.tdTrend.Guid = new System.Guid("61a17b91-b5fb-4d97-bce4-fc71291b8295");
			this.helpProvider.SetHelpKeyword(this.tdTrend, "");
			this.helpProvider.SetHelpString(this.tdTrend, "");
			this.tdTrend.Location = new System.Drawing.Point(300, 300);
			this.tdTrend.Name = "tdTrend";
			this.tdTrend.Padding = new System.Windows.Forms.Padding(3);
			this.tdTrend.PrimaryControl = this.ucTrend;
			this.tdTrend.Size = new System.Drawing.Size(720, 443);
			this.tdTrend.TabImage = global::QuanoZa.Properties.Resources.Trend16x16;
			this.tdTrend.TabIndex = 12;
			this.tdTrend.Text = "Online Trend";
			// 
			// tdArchive
			// 
			this.tdArchive.CloseAction = TD.SandDock.DockControlCloseAction.HideOnly;
			this.tdArchive.Controls.Add(this.ucArchive);
			dockingRules17.AllowDockBottom = false;
			dockingRules17.AllowDockLeft = false;
			dockingRules17.AllowDockRight = false;
			dockingRules17.AllowDockTop = false;
			dockingRules17.AllowFloat = true;
			dockingRules17.AllowTab = true;
			this.tdArchive.DockingRules = dockingRules17;
			this.tdArchive.FloatingSize = new System.Drawing.Size(800, 600);
			this.tdArchive.Guid = new System.Guid("7698b820-2ea6-499d-be44-eedadf425997");
			this.helpProvider.SetHelpKeyword(this.tdArchive, "");
			this.helpProvider.SetHelpString(this.tdArchive, "");
			this.tdArchive.Location = new System.Drawing.Point(300, 300);
			this.tdArchive.Name = "tdArchive";
			this.tdArchive.Padding = new System.Windows.Forms.Padding(3);
			this.tdArchive.PrimaryControl = this.ucArchive;
			this.tdArchive.Size = new System.Drawing.Size(720, 443);
			this.tdArchive.TabImage = global::QuanoZa.Properties.Resources.TrendArchiveSettings16x16;
			this.tdArchive.TabIndex = 19;
			this.tdArchive.Text = "Archive";
			// 
			// ucArchive
			// 
			this.ucArchive.AllowDrop = true;
			this.ucArchive.ColumnWidths = "60,98,77,149,60,111,73,60,60,60,60|74,79,149,77,111,60,107,73,60,60|100,120,120,80";
			this.ucArchive.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucArchive, "");
			this.ucArchive.HelpNamespace = "";
			this.helpProvider.SetHelpString(this.ucArchive, "");
			this.ucArchive.Location = new System.Drawing.Point(3, 3);
			this.ucArchive.Modified = false;
			this.ucArchive.Name = "ucArchive";
			this.ucArchive.Online = false;
			this.ucArchive.Padding = new System.Windows.Forms.Padding(3);
			this.ucArchive.Size = new System.Drawing.Size(714, 437);
			this.ucArchive.TabIndex = 0;
			this.ucArchive.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucArchive_ControlModified);
			this.ucArchive.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			// 
			// sandDockManager
			// 
			this.sandDockManager.DockSystemContainer = this.tscProject.ContentPanel;
			this.sandDockManager.MaximumDockContainerSize = 3000;
			this.sandDockManager.OwnerForm = this;
			this.sandDockManager.SelectTabsOnDrag = true;
			this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
			this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
			this.sandDockManager.ActiveTabbedDocumentChanged += new System.EventHandler(this.sandDockManager_ActiveTabbedDocumentChanged);
			this.sandDockManager.DockControlClosing += new TD.SandDock.DockControlClosingEventHandler(this.sandDockManager_DockControlClosing);
			this.sandDockManager.ShowActiveFilesList += new TD.SandDock.ActiveFilesListEventHandler(this.sandDockManager_ShowActiveFilesList);
			// 
			// dcProject
			// 
			this.dcProject.AllowDrop = true;
			this.dcProject.ContentSize = 266;
			this.dcProject.Controls.Add(this.dwProject);
			this.dcProject.Dock = System.Windows.Forms.DockStyle.Left;
			this.helpProvider.SetHelpKeyword(this.dcProject, "");
			this.helpProvider.SetHelpString(this.dcProject, "");
			this.dcProject.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
			new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
				this.dwProject}, this.dwProject)});
			this.dcProject.Location = new System.Drawing.Point(0, 0);
			this.dcProject.Manager = this.sandDockManager;
			this.dcProject.Name = "dcProject";
			this.dcProject.Size = new System.Drawing.Size(270, 466);
			this.dcProject.TabIndex = 0;
			// 
			// dwProject
			// 
			this.dwProject.AllowClose = false;
			this.dwProject.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
			this.dwProject.Controls.Add(this.tvProject);
			this.dwProject.Guid = new System.Guid("c44c8921-bae5-4ce6-9b28-f1ec014f2160");
			this.helpProvider.SetHelpKeyword(this.dwProject, "");
			this.helpProvider.SetHelpString(this.dwProject, "");
			this.dwProject.Location = new System.Drawing.Point(0, 18);
			this.dwProject.Name = "dwProject";
			this.dwProject.Size = new System.Drawing.Size(266, 424);
			this.dwProject.TabImage = global::QuanoZa.Properties.Resources.Scope16x16;
			this.dwProject.TabIndex = 0;
			this.dwProject.Text = "Project";
			// 
			// tvProject
			// 
			this.tvProject.ContextMenuStrip = this.ctxProject;
			this.tvProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.tvProject, "");
			this.helpProvider.SetHelpString(this.tvProject, "");
			this.tvProject.HideSelection = false;
			this.tvProject.ImageIndex = 0;
			this.tvProject.ImageList = this.ilProject;
			this.tvProject.LabelEdit = true;
			this.tvProject.Location = new System.Drawing.Point(2, 2);
			this.tvProject.Name = "tvProject";
			treeNode1.ImageKey = "Communication.ico";
			treeNode1.Name = "tnSettings";
			treeNode1.SelectedImageKey = "Communication.ico";
			treeNode1.Text = "Settings";
			treeNode2.ImageKey = "Security.ico";
			treeNode2.Name = "tnConfSec";
			treeNode2.SelectedImageKey = "Security.ico";
			treeNode2.Text = "Security";
			treeNode3.ImageKey = "Languages.ico";
			treeNode3.Name = "tnConfLang";
			treeNode3.SelectedImageKey = "Languages.ico";
			treeNode3.Text = "Languages";
			treeNode4.ImageKey = "ProjectFolder.ico";
			treeNode4.Name = "tnConfProj";
			treeNode4.SelectedImageKey = "ProjectFolder.ico";
			treeNode4.Text = "Project";
			treeNode5.ImageKey = "Footnote.ico";
			treeNode5.Name = "tnFootNote";
			treeNode5.SelectedImageKey = "Footnote.ico";
			treeNode5.Text = "Foot Note";
			treeNode6.ImageKey = "Configuration.ico";
			treeNode6.Name = "tnConf";
			treeNode6.SelectedImageKey = "Configuration.ico";
			treeNode6.Text = "Configuration";
			treeNode7.ImageKey = "Time.ico";
			treeNode7.Name = "tnTime";
			treeNode7.SelectedImageKey = "Time.ico";
			treeNode7.Text = "Time";
			treeNode8.ImageKey = "Diagnostics.ico";
			treeNode8.Name = "tnTargetDiag";
			treeNode8.SelectedImageKey = "Diagnostics.ico";
			treeNode8.Text = "Diagnostics";
			treeNode9.ImageKey = "Target.ico";
			treeNode9.Name = "tnTarget";
			treeNode9.SelectedImageKey = "Target.ico";
			treeNode9.Text = "Target";
			treeNode10.ImageKey = "ParameterUpAndDownload.ico";
			treeNode10.Name = "tnParDP";
			treeNode10.SelectedImageKey = "ParameterUpAndDownload.ico";
			treeNode10.Text = "Parameter Up- and Download";
			treeNode11.ImageKey = "Documentation.ico";
			treeNode11.Name = "tnDocDP";
			treeNode11.SelectedImageKey = "Documentation.ico";
			treeNode11.Text = "Documentation";
			treeNode12.ImageKey = "HMI.ico";
			treeNode12.Name = "tnWatchPages";
			treeNode12.SelectedImageKey = "HMI.ico";
			treeNode12.Text = "Watch Pages";
			treeNode13.ImageKey = "Time.ico";
			treeNode13.Name = "tnSchedulers";
			treeNode13.SelectedImageKey = "Time.ico";
			treeNode13.Text = "Schedulers";
			treeNode14.ImageIndex = 19;
			treeNode14.Name = "tnCalendars";
			treeNode14.SelectedImageIndex = 19;
			treeNode14.Text = "Calendars";
			treeNode15.ImageKey = "Datapoints.ico";
			treeNode15.Name = "tnDP";
			treeNode15.SelectedImageKey = "Datapoints.ico";
			treeNode15.Text = "Data Points";
			treeNode16.ImageKey = "Trend.ico";
			treeNode16.Name = "tnTrend";
			treeNode16.SelectedImageKey = "Trend.ico";
			treeNode16.Text = "Online";
			treeNode16.ToolTipText = "Configure Online Trend";
			treeNode17.ImageKey = "TrendArchiveSettings.ico";
			treeNode17.Name = "tnArchive";
			treeNode17.SelectedImageKey = "TrendArchiveSettings.ico";
			treeNode17.Text = "Archive";
			treeNode17.ToolTipText = "Configure Archive";
			treeNode18.ImageKey = "TrendXScaleSettings.ico";
			treeNode18.Name = "tntrending";
			treeNode18.SelectedImageKey = "TrendXScaleSettings.ico";
			treeNode18.Text = "Trend";
			treeNode18.ToolTipText = "Trend";
			treeNode19.ImageKey = "HMI.ico";
			treeNode19.Name = "tnHMI";
			treeNode19.SelectedImageKey = "HMI.ico";
			treeNode19.Text = "HMI";
			treeNode20.ImageKey = "LanguageSupport.ico";
			treeNode20.Name = "tnLang";
			treeNode20.SelectedImageKey = "LanguageSupport.ico";
			treeNode20.Text = "Mapping Support";
			treeNode21.ImageIndex = 9;
			treeNode21.Name = "tnEng";
			treeNode21.SelectedImageIndex = 9;
			treeNode21.Text = "Engineering";
			treeNode22.Name = "tnProject";
			treeNode22.Text = "Project";
			this.tvProject.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			treeNode22});
			this.tvProject.SelectedImageIndex = 0;
			this.tvProject.Size = new System.Drawing.Size(262, 420);
			this.tvProject.TabIndex = 0;
			this.tvProject.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvProject_BeforeLabelEdit);
			this.tvProject.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvProject_AfterLabelEdit);
			this.tvProject.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProject_AfterSelect);
			// 
			// dcTool
			// 
			this.dcTool.AllowDrop = true;
			this.dcTool.ContentSize = 253;
			this.dcTool.Controls.Add(this.dwBrowser);
			this.dcTool.Controls.Add(this.dwAlarm);
			this.dcTool.Controls.Add(this.dwProto);
			this.dcTool.Controls.Add(this.dwLoader);
			this.dcTool.Controls.Add(this.dwWeb);
			this.dcTool.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.helpProvider.SetHelpKeyword(this.dcTool, "");
			this.helpProvider.SetHelpString(this.dcTool, "");
			this.dcTool.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
			new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
				this.dwBrowser,
				this.dwAlarm,
				this.dwProto,
				this.dwLoader,
				this.dwWeb}, this.dwBrowser)});
			this.dcTool.Location = new System.Drawing.Point(0, 466);
			this.dcTool.Manager = this.sandDockManager;
			this.dcTool.Name = "dcTool";
			this.dcTool.Size = new System.Drawing.Size(992, 257);
			this.dcTool.TabIndex = 2;
			// 
			// dwBrowser
			// 
			this.dwBrowser.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
			this.dwBrowser.Controls.Add(this.ucBrowse);
			this.dwBrowser.FloatingSize = new System.Drawing.Size(800, 800);
			this.dwBrowser.Guid = new System.Guid("9e4f9bca-7d0b-4323-bb0c-77be26a065e8");
			this.helpProvider.SetHelpKeyword(this.dwBrowser, "");
			this.helpProvider.SetHelpString(this.dwBrowser, "");
			this.dwBrowser.Location = new System.Drawing.Point(0, 22);
			this.dwBrowser.Name = "dwBrowser";
			this.dwBrowser.Size = new System.Drawing.Size(992, 211);
			this.dwBrowser.TabImage = global::QuanoZa.Properties.Resources.Datapoints16x16;
			this.dwBrowser.TabIndex = 2;
			this.dwBrowser.TabText = "Browser";
			this.dwBrowser.Text = "Browser for Data Points";
			this.toolTip.SetToolTip(this.dwBrowser, "Browser to Show Data Points");
			// 
			// ucBrowse
			// 
			this.ucBrowse.ColumnWidths = "80,100,100,60,70|140,100,100";
			this.ucBrowse.CurrentConfiguration = "";
			this.ucBrowse.CurrentMemberConfig = "";
			this.ucBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucBrowse, "");
			this.ucBrowse.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucBrowse, "");
			this.ucBrowse.LanguageConfigurations = new string[0];
			this.ucBrowse.LanguageUseLocal = false;
			this.ucBrowse.Location = new System.Drawing.Point(2, 2);
			this.ucBrowse.Modified = false;
			this.ucBrowse.Name = "ucBrowse";
			this.ucBrowse.ObjectInstanceDataFile = "";
			this.ucBrowse.ObjTypeDescFile = "";
			this.ucBrowse.ObjTypeInfoFile = "";
			this.ucBrowse.Parameter = new ProjectFile.cParamUpAndDown[0];
			this.ucBrowse.Size = new System.Drawing.Size(988, 207);
			this.ucBrowse.SortObjectTree = false;
			this.ucBrowse.TabIndex = 0;
			this.ucBrowse.UseLangMembers = false;
			this.ucBrowse.UseLangObjects = false;
			this.ucBrowse.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucBrowse_ControlModified);
			this.ucBrowse.BuildFinished += new System.EventHandler<EvveDex.FileEventArgs>(this.ucBrowse_BuildFinished);
			this.ucBrowse.ReadFinshed += new System.EventHandler(this.ucBrowse_ReadFinshed);
			this.ucBrowse.StartLoad += new System.EventHandler<EvveDex.FileEventArgs>(this.ucBrowse_StartLoad);
			this.ucBrowse.EndLoad += new System.EventHandler<EvveDex.FileEventArgs>(this.ucBrowse_EndLoad);
			// 
			// dwAlarm
			// 
			this.dwAlarm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dwAlarm.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
			this.dwAlarm.Controls.Add(this.ucAlarm);
			this.dwAlarm.FloatingSize = new System.Drawing.Size(800, 400);
			this.dwAlarm.Guid = new System.Guid("831f45ef-edc9-4db2-ad44-9e999da1baf1");
			this.helpProvider.SetHelpKeyword(this.dwAlarm, "");
			this.helpProvider.SetHelpString(this.dwAlarm, "");
			this.dwAlarm.Location = new System.Drawing.Point(0, 0);
			this.dwAlarm.Name = "dwAlarm";
			this.dwAlarm.Size = new System.Drawing.Size(992, 213);
			this.dwAlarm.TabImage = global::QuanoZa.Properties.Resources.Alarm16x16;
			this.dwAlarm.TabIndex = 1;
			this.dwAlarm.Text = "Alarm";
			// 
			// ucAlarm
			// 
			this.ucAlarm.AlarmLoggingFile = "";
			this.ucAlarm.ColumnWidths = "40,40,60,60,60,60|40,40,60,60,60,118|40,40,60,60,60|60,60,60,60,60|70,300|40,40,60,60,60,203";
			this.ucAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucAlarm.EnableViewer = false;
			this.ucAlarm.EventLoggingFile = "EventLog.csv";
			this.helpProvider.SetHelpKeyword(this.ucAlarm, "");
			this.ucAlarm.HelpNamespace = null;
			this.helpProvider.SetHelpString(this.ucAlarm, "");
			this.ucAlarm.Location = new System.Drawing.Point(2, 2);
			this.ucAlarm.Modified = false;
			this.ucAlarm.Name = "ucAlarm";
			this.ucAlarm.Server = "";
			this.ucAlarm.Size = new System.Drawing.Size(988, 209);
			this.ucAlarm.Format = "%T %N: %V";
			this.ucAlarm.TabIndex = 0;
			this.ucAlarm.Unicode = false;
			this.ucAlarm.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucAlarm_ControlModified);
			this.ucAlarm.ObjectIdSelect += new System.EventHandler<EvveDex.ObjectId.ObjectEventArgs>(this.uc_ObjectIdSelect);
			// 
			// dwProto
			// 
			this.dwProto.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
			this.dwProto.Controls.Add(this.ucProto);
			this.dwProto.FloatingSize = new System.Drawing.Size(600, 250);
			this.dwProto.Guid = new System.Guid("cdf6427c-d3c1-400c-8017-59688353ab6c");
			this.helpProvider.SetHelpKeyword(this.dwProto, "");
			this.helpProvider.SetHelpString(this.dwProto, "");
			this.dwProto.Location = new System.Drawing.Point(0, 0);
			this.dwProto.Name = "dwProto";
			this.dwProto.Size = new System.Drawing.Size(992, 213);
			this.dwProto.TabImage = global::QuanoZa.Properties.Resources.Protocol16x16;
			this.dwProto.TabIndex = 0;
			this.dwProto.Text = "Protocol";
			// 
			// ucProto
			// 
			this.ucProto.ColumnWidths = "142,60,151,45";
			this.ucProto.DebugSettings = "1,0,1,1,1,1";
			this.ucProto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucProto, "");
			this.helpProvider.SetHelpString(this.ucProto, "");
			this.ucProto.Location = new System.Drawing.Point(2, 2);
			this.ucProto.LoggingFile = "";
			this.ucProto.Modified = true;
			this.ucProto.Name = "ucProto";
			this.ucProto.Size = new System.Drawing.Size(988, 209);
			this.ucProto.TabIndex = 0;
			this.ucProto.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucProto_ControlModified);
			// 
			// dwLoader
			// 
			this.dwLoader.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
			this.dwLoader.Controls.Add(this.ucLoader);
			this.dwLoader.FloatingSize = new System.Drawing.Size(600, 200);
			this.dwLoader.Guid = new System.Guid("90c58ef6-03f4-4085-9fe7-469c7ed03ee6");
			this.helpProvider.SetHelpKeyword(this.dwLoader, "");
			this.helpProvider.SetHelpString(this.dwLoader, "");
			this.dwLoader.Location = new System.Drawing.Point(0, 0);
			this.dwLoader.Name = "dwLoader";
			this.dwLoader.Size = new System.Drawing.Size(992, 213);
			this.dwLoader.TabImage = global::QuanoZa.Properties.Resources.Target16x16;
			this.dwLoader.TabIndex = 0;
			this.dwLoader.TabText = "Loader";
			this.dwLoader.Text = "Loader Control";
			// 
			// ucLoader
			// 
			this.ucLoader.Application = new string[0];
			this.ucLoader.BackColor = System.Drawing.SystemColors.Control;
			this.ucLoader.ColumnWidths = "100,100,140,140,269,140|100,100,140,140";
			this.ucLoader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucLoader.EnableEraseFile = false;
			this.ucLoader.EnableEraseFileApp = false;
			this.ucLoader.EnableEraseFileHmi = false;
			this.ucLoader.EnableEraseFileObh = false;
			this.ucLoader.FileBsp = "";
			this.helpProvider.SetHelpKeyword(this.ucLoader, "");
			this.helpProvider.SetHelpString(this.ucLoader, "");
			this.ucLoader.Location = new System.Drawing.Point(2, 2);
			this.ucLoader.Modified = false;
			this.ucLoader.Name = "ucLoader";
			this.ucLoader.Online = false;
			this.ucLoader.Running = -1;
			this.ucLoader.Size = new System.Drawing.Size(988, 209);
			this.ucLoader.TabIndex = 2;
			this.ucLoader.BeginLoad += new System.EventHandler<EvveDex.ResultEventArgs>(this.ucTarget_BeginLoad);
			this.ucLoader.LoadStarted += new System.EventHandler(this.ucTarget_LoadStarted);
			this.ucLoader.LoadFinished += new System.EventHandler(this.ucTarget_LoadFinished);
			this.ucLoader.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucTarget_ControlModified);
			// 
			// dwWeb
			// 
			this.dwWeb.Controls.Add(this.ucWeb);
			this.dwWeb.FloatingSize = new System.Drawing.Size(800, 600);
			this.dwWeb.Guid = new System.Guid("28fd1cf0-6afc-42d1-a826-a4ab98fbf490");
			this.helpProvider.SetHelpKeyword(this.dwWeb, "");
			this.helpProvider.SetHelpString(this.dwWeb, "");
			this.dwWeb.Location = new System.Drawing.Point(0, 0);
			this.dwWeb.Name = "dwWeb";
			this.dwWeb.Size = new System.Drawing.Size(992, 213);
			this.dwWeb.TabImage = global::QuanoZa.Properties.Resources.HMIWeb16x16;
			this.dwWeb.TabIndex = 0;
			this.dwWeb.Text = "Web";
			this.dwWeb.ToolTipText = "Web Browser";
			// 
			// ucWeb
			// 
			this.ucWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpKeyword(this.ucWeb, "");
			this.ucWeb.HelpNamespace = "";
			this.helpProvider.SetHelpString(this.ucWeb, "");
			this.ucWeb.Location = new System.Drawing.Point(0, 0);
			this.ucWeb.Name = "ucWeb";
			this.ucWeb.Size = new System.Drawing.Size(992, 213);
			this.ucWeb.TabIndex = 0;
			// 
			// tsConnection
			// 
			this.tsConnection.Dock = System.Windows.Forms.DockStyle.None;
			this.helpProvider.SetHelpKeyword(this.tsConnection, "");
			this.helpProvider.SetHelpString(this.tsConnection, "");
			this.tsConnection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusCommunication,
			this.btnConnection,
			this.statusTarget,
			this.tscbDevices,
			this.statusComKind,
			this.mnuSepCon1,
			this.statusApplication,
			this.btnAppState,
			this.prbProject,
			this.tslblMessage});
			this.tsConnection.Location = new System.Drawing.Point(3, 0);
			this.tsConnection.Name = "tsConnection";
			this.tsConnection.Size = new System.Drawing.Size(508, 25);
			this.tsConnection.TabIndex = 0;
			this.tsConnection.Text = "Connection Menu";
			// 
			// statusCommunication
			// 
			this.statusCommunication.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.statusCommunication.Image = global::QuanoZa.Properties.Resources.CommunicationDisconnected16x16;
			this.statusCommunication.Name = "statusCommunication";
			this.statusCommunication.Size = new System.Drawing.Size(16, 20);
			// 
			// btnConnection
			// 
			this.btnConnection.AutoToolTip = false;
			this.btnConnection.BackColor = System.Drawing.SystemColors.Control;
			this.btnConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnConnection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuDisconnect,
			this.menuConnect});
			this.btnConnection.Image = global::QuanoZa.Properties.Resources.CommunicationDisconnected16x16;
			this.btnConnection.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnConnection.Name = "btnConnection";
			this.btnConnection.Size = new System.Drawing.Size(68, 22);
			this.btnConnection.Text = "Connect";
			this.btnConnection.ToolTipText = "Communication Status";
			this.btnConnection.ButtonClick += new System.EventHandler(this.btnConnection_ButtonClick);
			// 
			// menuDisconnect
			// 
			this.menuDisconnect.Enabled = false;
			this.menuDisconnect.Image = global::QuanoZa.Properties.Resources.CommunicationDisconnected16x16;
			this.menuDisconnect.Name = "menuDisconnect";
			this.menuDisconnect.Size = new System.Drawing.Size(133, 22);
			this.menuDisconnect.Text = "Disconnect";
			this.menuDisconnect.ToolTipText = "Disconnect from target";
			this.menuDisconnect.Click += new System.EventHandler(this.disconnectMenu_Click);
			// 
			// menuConnect
			// 
			this.menuConnect.Image = global::QuanoZa.Properties.Resources.CommunicationConnected16x16;
			this.menuConnect.Name = "menuConnect";
			this.menuConnect.Size = new System.Drawing.Size(133, 22);
			this.menuConnect.Text = "Connect";
			this.menuConnect.ToolTipText = "Connect to target";
			this.menuConnect.Click += new System.EventHandler(this.connectMenu_Click);
			// 
			// statusTarget
			// 
			this.statusTarget.BackColor = System.Drawing.SystemColors.Control;
			this.statusTarget.Name = "statusTarget";
			this.statusTarget.Size = new System.Drawing.Size(41, 20);
			this.statusTarget.Text = "Target";
			this.statusTarget.ToolTipText = "Target of Communication";
			// 
			// tscbDevices
			// 
			this.tscbDevices.BackColor = System.Drawing.SystemColors.Control;
			this.tscbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tscbDevices.Name = "tscbDevices";
			this.tscbDevices.Size = new System.Drawing.Size(121, 25);
			this.tscbDevices.ToolTipText = "Available USB devices";
			this.tscbDevices.DropDown += new System.EventHandler(this.tscbUsbDevices_DropDown);
			this.tscbDevices.DropDownClosed += new System.EventHandler(this.tscbUsbDevices_DropDownClosed);
			this.tscbDevices.SelectedIndexChanged += new System.EventHandler(this.tscbUsbDevices_SelectedIndexChanged);
			// 
			// statusComKind
			// 
			this.statusComKind.BackColor = System.Drawing.SystemColors.Control;
			this.statusComKind.Name = "statusComKind";
			this.statusComKind.Size = new System.Drawing.Size(57, 20);
			this.statusComKind.Text = "ComKind";
			this.statusComKind.ToolTipText = "Communication Kind";
			// 
			// mnuSepCon1
			// 
			this.mnuSepCon1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.mnuSepCon1.Name = "mnuSepCon1";
			this.mnuSepCon1.Size = new System.Drawing.Size(6, 25);
			// 
			// statusApplication
			// 
			this.statusApplication.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.statusApplication.Enabled = false;
			this.statusApplication.Image = global::QuanoZa.Properties.Resources.TrendStop16x16;
			this.statusApplication.Name = "statusApplication";
			this.statusApplication.Size = new System.Drawing.Size(16, 20);
			this.statusApplication.Text = "Status Application";
			this.statusApplication.ToolTipText = "Show status of application";
			// 
			// btnAppState
			// 
			this.btnAppState.AutoToolTip = false;
			this.btnAppState.BackColor = System.Drawing.SystemColors.Control;
			this.btnAppState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnAppState.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuAppStop,
			this.menuAppStart});
			this.btnAppState.Enabled = false;
			this.btnAppState.Image = global::QuanoZa.Properties.Resources.TrendStart16x16;
			this.btnAppState.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnAppState.Name = "btnAppState";
			this.btnAppState.Size = new System.Drawing.Size(111, 22);
			this.btnAppState.Text = "Application Start";
			this.btnAppState.ToolTipText = "Status Application";
			this.btnAppState.ButtonClick += new System.EventHandler(this.btnAppState_ButtonClick);
			// 
			// menuAppStop
			// 
			this.menuAppStop.Enabled = false;
			this.menuAppStop.Image = global::QuanoZa.Properties.Resources.TrendStop16x16;
			this.menuAppStop.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.menuAppStop.Name = "menuAppStop";
			this.menuAppStop.Size = new System.Drawing.Size(162, 22);
			this.menuAppStop.Text = "Application Stop";
			this.menuAppStop.ToolTipText = "Stop application on target";
			this.menuAppStop.Click += new System.EventHandler(this.menuAppStop_Click);
			// 
			// menuAppStart
			// 
			this.menuAppStart.Enabled = false;
			this.menuAppStart.Image = global::QuanoZa.Properties.Resources.TrendStart16x16;
			this.menuAppStart.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.menuAppStart.Name = "menuAppStart";
			this.menuAppStart.Size = new System.Drawing.Size(162, 22);
			this.menuAppStart.Text = "Application Start";
			this.menuAppStart.ToolTipText = "Start application on target";
			this.menuAppStart.Click += new System.EventHandler(this.menuAppStart_Click);
			// 
			// prbProject
			// 
			this.prbProject.Name = "prbProject";
			this.prbProject.Size = new System.Drawing.Size(100, 22);
			this.prbProject.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.prbProject.Visible = false;
			// 
			// tslblMessage
			// 
			this.tslblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tslblMessage.Name = "tslblMessage";
			this.tslblMessage.Size = new System.Drawing.Size(53, 22);
			this.tslblMessage.Text = "Message";
			this.tslblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tsMain
			// 
			this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
			this.helpProvider.SetHelpKeyword(this.tsMain, "");
			this.helpProvider.SetHelpString(this.tsMain, "");
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnMenu,
			this.mnuSep10,
			this.btnStartup,
			this.btnNew,
			this.btnOpen,
			this.mnuSep11,
			this.tsbUndo,
			this.tsbRedo,
			this.mnuSep12,
			this.btnSave,
			this.btnSaveAll});
			this.tsMain.Location = new System.Drawing.Point(3, 25);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(289, 25);
			this.tsMain.TabIndex = 1;
			this.tsMain.Text = "Main Menu";
			// 
			// btnMenu
			// 
			this.btnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnMnuProject,
			this.btnMnuRecentProject,
			this.mnuSep1,
			this.mnuAdvanced,
			this.mnuSep2,
			this.mnuApplication,
			this.mnuSep3,
			this.btnMnuView,
			this.mnuSep4,
			this.btnMnuHelp,
			this.mnuSep5,
			this.btnExit});
			this.btnMenu.Image = global::QuanoZa.Properties.Resources.Menu16x16;
			this.btnMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnMenu.Name = "btnMenu";
			this.btnMenu.Size = new System.Drawing.Size(67, 22);
			this.btnMenu.Text = "Menu";
			this.btnMenu.ToolTipText = "Show menu";
			// 
			// btnMnuProject
			// 
			this.btnMnuProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnMnuNew,
			this.btnMnuOpen,
			this.mnuSep01,
			this.btnMnuSave,
			this.btnMnuSaveAs,
			this.mnuSep02,
			this.btnMnuSaveAll,
			this.mnuSep03,
			this.mnuImport,
			this.mnuExport});
			this.btnMnuProject.Name = "btnMnuProject";
			this.btnMnuProject.Size = new System.Drawing.Size(155, 22);
			this.btnMnuProject.Text = "&Project";
			this.btnMnuProject.ToolTipText = "Project menu";
			// 
			// btnMnuNew
			// 
			this.btnMnuNew.Image = global::QuanoZa.Properties.Resources.New16x16;
			this.btnMnuNew.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnMnuNew.Name = "btnMnuNew";
			this.btnMnuNew.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
			this.btnMnuNew.Size = new System.Drawing.Size(187, 22);
			this.btnMnuNew.Text = "&New";
			this.btnMnuNew.ToolTipText = "Creates a new project";
			this.btnMnuNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnMnuOpen
			// 
			this.btnMnuOpen.Image = global::QuanoZa.Properties.Resources.Open16x16;
			this.btnMnuOpen.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnMnuOpen.Name = "btnMnuOpen";
			this.btnMnuOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			this.btnMnuOpen.Size = new System.Drawing.Size(187, 22);
			this.btnMnuOpen.Text = "&Open";
			this.btnMnuOpen.ToolTipText = "Opens an existing project";
			this.btnMnuOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnMnuSave
			// 
			this.btnMnuSave.Enabled = false;
			this.btnMnuSave.Image = global::QuanoZa.Properties.Resources.SaveDeactivated16x16;
			this.btnMnuSave.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnMnuSave.Name = "btnMnuSave";
			this.btnMnuSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.btnMnuSave.Size = new System.Drawing.Size(187, 22);
			this.btnMnuSave.Text = "&Save";
			this.btnMnuSave.ToolTipText = "Saves current tab";
			this.btnMnuSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnMnuSaveAs
			// 
			this.btnMnuSaveAs.Image = global::QuanoZa.Properties.Resources.SaveAs16x16;
			this.btnMnuSaveAs.Name = "btnMnuSaveAs";
			this.btnMnuSaveAs.Size = new System.Drawing.Size(187, 22);
			this.btnMnuSaveAs.Text = "Save &As...";
			this.btnMnuSaveAs.ToolTipText = "Saves the current project to an other location";
			this.btnMnuSaveAs.Click += new System.EventHandler(this.btnMnuSaveAs_Click);
			// 
			// btnMnuSaveAll
			// 
			this.btnMnuSaveAll.Enabled = false;
			this.btnMnuSaveAll.Image = global::QuanoZa.Properties.Resources.SaveAll16x16;
			this.btnMnuSaveAll.Name = "btnMnuSaveAll";
			this.btnMnuSaveAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S;
			this.btnMnuSaveAll.Size = new System.Drawing.Size(187, 22);
			this.btnMnuSaveAll.Text = "Save All";
			this.btnMnuSaveAll.ToolTipText = "Saves all tabs";
			this.btnMnuSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
			// 
			// mnuSep03
			// 
			this.mnuSep03.Name = "mnuSep03";
			this.mnuSep03.Size = new System.Drawing.Size(184, 6);
			// 
			// mnuImport
			// 
			this.mnuImport.Name = "mnuImport";
			this.mnuImport.Size = new System.Drawing.Size(187, 22);
			this.mnuImport.Text = "&Import...";
			this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// mnuExport
			// 
			this.mnuExport.Name = "mnuExport";
			this.mnuExport.Size = new System.Drawing.Size(187, 22);
			this.mnuExport.Text = "&Export...";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// btnMnuRecentProject
			// 
			this.btnMnuRecentProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnMnuRecentProjectList});
			this.btnMnuRecentProject.Name = "btnMnuRecentProject";
			this.btnMnuRecentProject.Size = new System.Drawing.Size(155, 22);
			this.btnMnuRecentProject.Text = "Recent Projects";
			this.btnMnuRecentProject.ToolTipText = "Display a list of recently opened projects";
			// 
			// btnMnuRecentProjectList
			// 
			this.btnMnuRecentProjectList.Name = "btnMnuRecentProjectList";
			this.btnMnuRecentProjectList.Size = new System.Drawing.Size(172, 22);
			this.btnMnuRecentProjectList.Text = "No Project Loaded";
			this.btnMnuRecentProjectList.ToolTipText = "Show recent projects loaded.";
			// 
			// mnuSep1
			// 
			this.mnuSep1.Name = "mnuSep1";
			this.mnuSep1.Size = new System.Drawing.Size(152, 6);
			// 
			// mnuAdvanced
			// 
			this.mnuAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuLoadBSP,
			this.mnuCreateConfig,
			this.mnuShowDialogs,
			this.mnuChangeLog,
			this.mnuAdvSep1,
			this.mnuSnippetHMI,
			this.mnuEditSystem});
			this.mnuAdvanced.Name = "mnuAdvanced";
			this.mnuAdvanced.Size = new System.Drawing.Size(155, 22);
			this.mnuAdvanced.Text = "Advanced";
			this.mnuAdvanced.DropDownOpening += new System.EventHandler(this.mnuAdvanced_DropDownOpening);
			// 
			// mnuLoadBSP
			// 
			this.mnuLoadBSP.Name = "mnuLoadBSP";
			this.mnuLoadBSP.Size = new System.Drawing.Size(250, 22);
			this.mnuLoadBSP.Text = "&Former BSP Loader";
			this.mnuLoadBSP.ToolTipText = "Load BSP with former load option.";
			this.mnuLoadBSP.Click += new System.EventHandler(this.mnuLoadBSP_Click);
			// 
			// mnuCreateConfig
			// 
			this.mnuCreateConfig.Name = "mnuCreateConfig";
			this.mnuCreateConfig.Size = new System.Drawing.Size(250, 22);
			this.mnuCreateConfig.Text = "&Create config file for light version...";
			this.mnuCreateConfig.ToolTipText = "This file must be loaded into device";
			this.mnuCreateConfig.Click += new System.EventHandler(this.mnuCreateConfig_Click);
			// 
			// mnuShowDialogs
			// 
			this.mnuShowDialogs.Name = "mnuShowDialogs";
			this.mnuShowDialogs.Size = new System.Drawing.Size(250, 22);
			this.mnuShowDialogs.Text = "Show hidden dialog boxes";
			this.mnuShowDialogs.ToolTipText = "All dialog boxes with disabled \"Show this message again\"  are enabled";
			this.mnuShowDialogs.Click += new System.EventHandler(this.mnuShowDialogs_Click);
			// 
			// mnuChangeLog
			// 
			this.mnuChangeLog.Name = "mnuChangeLog";
			this.mnuChangeLog.Size = new System.Drawing.Size(250, 22);
			this.mnuChangeLog.Text = "Change &Log";
			this.mnuChangeLog.ToolTipText = "Load change Log from target";
			this.mnuChangeLog.Visible = false;
			this.mnuChangeLog.Click += new System.EventHandler(this.mnuChangeLog_Click);
			// 
			// mnuAdvSep1
			// 
			this.mnuAdvSep1.Name = "mnuAdvSep1";
			this.mnuAdvSep1.Size = new System.Drawing.Size(247, 6);
			// 
			// mnuSnippetHMI
			// 
			this.mnuSnippetHMI.Name = "mnuSnippetHMI";
			this.mnuSnippetHMI.Size = new System.Drawing.Size(250, 22);
			this.mnuSnippetHMI.Text = "HMI snippet mode";
			this.mnuSnippetHMI.ToolTipText = "Enable or disable HMI snippet mode";
			this.mnuSnippetHMI.Click += new System.EventHandler(this.mnuSnippetHMI_Click);
			// 
			// mnuEditSystem
			// 
			this.mnuEditSystem.Name = "mnuEditSystem";
			this.mnuEditSystem.Size = new System.Drawing.Size(250, 22);
			this.mnuEditSystem.Text = "Allow edit system files";
			this.mnuEditSystem.ToolTipText = "Enable or disable editing system files";
			this.mnuEditSystem.Click += new System.EventHandler(this.mnuEditSystem_Click);
			// 
			// mnuSep2
			// 
			this.mnuSep2.Name = "mnuSep2";
			this.mnuSep2.Size = new System.Drawing.Size(152, 6);
			// 
			// mnuApplication
			// 
			this.mnuApplication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuApplicationStart,
			this.mnuApplicationStop});
			this.mnuApplication.Name = "mnuApplication";
			this.mnuApplication.Size = new System.Drawing.Size(155, 22);
			this.mnuApplication.Text = "Application";
			this.mnuApplication.ToolTipText = "Application Start and Stop";
			// 
			// mnuApplicationStart
			// 
			this.mnuApplicationStart.Image = global::QuanoZa.Properties.Resources.TrendStart16x16;
			this.mnuApplicationStart.Name = "mnuApplicationStart";
			this.mnuApplicationStart.Size = new System.Drawing.Size(152, 22);
			this.mnuApplicationStart.Text = "Start";
			this.mnuApplicationStart.ToolTipText = "Start application on target system";
			this.mnuApplicationStart.Click += new System.EventHandler(this.mnuApplicationStart_Click);
			// 
			// mnuApplicationStop
			// 
			this.mnuApplicationStop.Image = global::QuanoZa.Properties.Resources.TrendStop16x16;
			this.mnuApplicationStop.Name = "mnuApplicationStop";
			this.mnuApplicationStop.Size = new System.Drawing.Size(152, 22);
			this.mnuApplicationStop.Text = "Stop";
			this.mnuApplicationStop.ToolTipText = "Stop application on target system";
			this.mnuApplicationStop.Click += new System.EventHandler(this.mnuApplicationStop_Click);
			// 
			// mnuSep3
			// 
			this.mnuSep3.Name = "mnuSep3";
			this.mnuSep3.Size = new System.Drawing.Size(152, 6);
			// 
			// btnMnuView
			// 
			this.btnMnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuStartup,
			this.mnuSettings,
			mnuSepView1,
			this.mnuBrowser,
			this.mnuAlarm,
			this.mnuProtocol,
			this.mnuLoader,
			this.mnuWeb,
			this.mnuSepView2,
			this.btnMnuRestoreLayout});
			this.btnMnuView.Name = "btnMnuView";
			this.btnMnuView.Size = new System.Drawing.Size(155, 22);
			this.btnMnuView.Text = "View";
			this.btnMnuView.ToolTipText = "Show or hide a window";
			this.btnMnuView.DropDownOpening += new System.EventHandler(this.btnMnuView_DropDownOpening);
			// 
			// mnuStartup
			// 
			this.mnuStartup.Image = global::QuanoZa.Properties.Resources.Scope16x16;
			this.mnuStartup.Name = "mnuStartup";
			this.mnuStartup.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S;
			this.mnuStartup.Size = new System.Drawing.Size(230, 22);
			this.mnuStartup.Text = "Startup";
			this.mnuStartup.ToolTipText = "Show startup page with recent project list";
			this.mnuStartup.Click += new System.EventHandler(this.mnuStartup_Click);
			// 
			// mnuSettings
			// 
			this.mnuSettings.Image = global::QuanoZa.Properties.Resources.Communication16x16;
			this.mnuSettings.Name = "mnuSettings";
			this.mnuSettings.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.mnuSettings.Size = new System.Drawing.Size(230, 22);
			this.mnuSettings.Text = "Settings";
			this.mnuSettings.ToolTipText = "Show settings page for current project";
			this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
			// 
			// mnuBrowser
			// 
			this.mnuBrowser.Image = global::QuanoZa.Properties.Resources.Datapoints16x16;
			this.mnuBrowser.Name = "mnuBrowser";
			this.mnuBrowser.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B;
			this.mnuBrowser.Size = new System.Drawing.Size(230, 22);
			this.mnuBrowser.Text = "Browser";
			this.mnuBrowser.ToolTipText = "Enable or disable browser tab.";
			this.mnuBrowser.Click += new System.EventHandler(this.mnuBrowser_Click);
			// 
			// mnuAlarm
			// 
			this.mnuAlarm.Image = global::QuanoZa.Properties.Resources.Alarm16x16;
			this.mnuAlarm.Name = "mnuAlarm";
			this.mnuAlarm.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A;
			this.mnuAlarm.Size = new System.Drawing.Size(230, 22);
			this.mnuAlarm.Text = "Alarm";
			this.mnuAlarm.ToolTipText = "Enable or disable alarm tab.";
			this.mnuAlarm.Click += new System.EventHandler(this.mnuAlarm_Click);
			// 
			// mnuProtocol
			// 
			this.mnuProtocol.Image = global::QuanoZa.Properties.Resources.Protocol16x16;
			this.mnuProtocol.Name = "mnuProtocol";
			this.mnuProtocol.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P;
			this.mnuProtocol.Size = new System.Drawing.Size(230, 22);
			this.mnuProtocol.Text = "Protocol";
			this.mnuProtocol.ToolTipText = "Enable or disable protocol tab.";
			this.mnuProtocol.Click += new System.EventHandler(this.mnuProtocol_Click);
			// 
			// mnuLoader
			// 
			this.mnuLoader.Image = global::QuanoZa.Properties.Resources.Target16x16;
			this.mnuLoader.Name = "mnuLoader";
			this.mnuLoader.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.L;
			this.mnuLoader.Size = new System.Drawing.Size(230, 22);
			this.mnuLoader.Text = "Loader";
			this.mnuLoader.ToolTipText = "Enable or disable loader tab.";
			this.mnuLoader.Click += new System.EventHandler(this.mnuLoader_Click);
			// 
			// mnuWeb
			// 
			this.mnuWeb.Image = global::QuanoZa.Properties.Resources.HMIWeb16x16;
			this.mnuWeb.Name = "mnuWeb";
			this.mnuWeb.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.W;
			this.mnuWeb.Size = new System.Drawing.Size(230, 22);
			this.mnuWeb.Text = "Web";
			this.mnuWeb.ToolTipText = "Enable or disable HMI4Web tab.";
			this.mnuWeb.Click += new System.EventHandler(this.mnuWeb_Click);
			// 
			// mnuSepView2
			// 
			this.mnuSepView2.Name = "mnuSepView2";
			this.mnuSepView2.Size = new System.Drawing.Size(227, 6);
			// 
			// btnMnuRestoreLayout
			// 
			this.btnMnuRestoreLayout.Name = "btnMnuRestoreLayout";
			this.btnMnuRestoreLayout.ShortcutKeyDisplayString = "";
			this.btnMnuRestoreLayout.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Y;
			this.btnMnuRestoreLayout.Size = new System.Drawing.Size(230, 22);
			this.btnMnuRestoreLayout.Text = "Restore Default Layout";
			this.btnMnuRestoreLayout.ToolTipText = "Restore each window to it's default location";
			this.btnMnuRestoreLayout.Click += new System.EventHandler(this.btnMnuResetLayout_Click);
			// 
			// mnuSep4
			// 
			this.mnuSep4.Name = "mnuSep4";
			this.mnuSep4.Size = new System.Drawing.Size(152, 6);
			// 
			// btnMnuHelp
			// 
			this.btnMnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnMnuHelpContents,
			this.btnMnuHelpIndex,
			this.btnMnuHelpSearch,
			this.btnMnuHelpExtra,
			toolStripSeparator11,
			this.btnAbout});
			this.btnMnuHelp.Image = global::QuanoZa.Properties.Resources.Help16x16;
			this.btnMnuHelp.Name = "btnMnuHelp";
			this.btnMnuHelp.Size = new System.Drawing.Size(155, 22);
			this.btnMnuHelp.Text = "&Help";
			this.btnMnuHelp.ToolTipText = "Scope documentation";
			// 
			// btnMnuHelpContents
			// 
			this.btnMnuHelpContents.Image = global::QuanoZa.Properties.Resources.HelpContent16x16;
			this.btnMnuHelpContents.Name = "btnMnuHelpContents";
			this.btnMnuHelpContents.Size = new System.Drawing.Size(122, 22);
			this.btnMnuHelpContents.Text = "&Contents";
			this.btnMnuHelpContents.Click += new System.EventHandler(this.btnMnuHelpContents_Click);
			// 
			// btnMnuHelpIndex
			// 
			this.btnMnuHelpIndex.Image = global::QuanoZa.Properties.Resources.HelpIndex16x16;
			this.btnMnuHelpIndex.Name = "btnMnuHelpIndex";
			this.btnMnuHelpIndex.Size = new System.Drawing.Size(122, 22);
			this.btnMnuHelpIndex.Text = "&Index";
			this.btnMnuHelpIndex.Click += new System.EventHandler(this.btnMnuHelpIndex_Click);
			// 
			// btnMnuHelpSearch
			// 
			this.btnMnuHelpSearch.Image = global::QuanoZa.Properties.Resources.HelpSearch16x16;
			this.btnMnuHelpSearch.Name = "btnMnuHelpSearch";
			this.btnMnuHelpSearch.Size = new System.Drawing.Size(122, 22);
			this.btnMnuHelpSearch.Text = "&Search";
			this.btnMnuHelpSearch.Click += new System.EventHandler(this.btnMnuHelpSearch_Click);
			// 
			// btnMnuHelpExtra
			// 
			this.btnMnuHelpExtra.Image = global::QuanoZa.Properties.Resources.Documentation16x16;
			this.btnMnuHelpExtra.Name = "btnMnuHelpExtra";
			this.btnMnuHelpExtra.Size = new System.Drawing.Size(122, 22);
			this.btnMnuHelpExtra.Text = "&Extra";
			// 
			// btnAbout
			// 
			this.btnAbout.Image = global::QuanoZa.Properties.Resources.About16x16;
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Size = new System.Drawing.Size(122, 22);
			this.btnAbout.Text = "&About...";
			this.btnAbout.ToolTipText = "Display the About-Dialog";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// mnuSep5
			// 
			this.mnuSep5.Name = "mnuSep5";
			this.mnuSep5.Size = new System.Drawing.Size(152, 6);
			// 
			// btnExit
			// 
			this.btnExit.Image = global::QuanoZa.Properties.Resources.Exit16x16;
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(155, 22);
			this.btnExit.Text = "E&xit";
			this.btnExit.ToolTipText = "Close application";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// mnuSep10
			// 
			this.mnuSep10.Name = "mnuSep10";
			this.mnuSep10.Size = new System.Drawing.Size(6, 25);
			// 
			// btnStartup
			// 
			this.btnStartup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnStartup.Image = global::QuanoZa.Properties.Resources.Scope16x16;
			this.btnStartup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStartup.Name = "btnStartup";
			this.btnStartup.Size = new System.Drawing.Size(23, 22);
			this.btnStartup.Text = "Startup";
			this.btnStartup.ToolTipText = "Opens startup page";
			this.btnStartup.Click += new System.EventHandler(this.btnStartup_Click);
			// 
			// btnNew
			// 
			this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnNew.Image = global::QuanoZa.Properties.Resources.New16x16;
			this.btnNew.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(23, 22);
			this.btnNew.Text = "New";
			this.btnNew.ToolTipText = "Creates a new project";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOpen.Image = global::QuanoZa.Properties.Resources.Open16x16;
			this.btnOpen.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(23, 22);
			this.btnOpen.Text = "Open";
			this.btnOpen.ToolTipText = "Opens an existing project";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// mnuSep11
			// 
			this.mnuSep11.Name = "mnuSep11";
			this.mnuSep11.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbUndo
			// 
			this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbUndo.Image = global::QuanoZa.Properties.Resources.Undo;
			this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUndo.Name = "tsbUndo";
			this.tsbUndo.Size = new System.Drawing.Size(23, 22);
			this.tsbUndo.Text = "Undo";
			this.tsbUndo.ToolTipText = "Undo the last operation";
			this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
			// 
			// tsbRedo
			// 
			this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRedo.Image = global::QuanoZa.Properties.Resources.Redo;
			this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRedo.Name = "tsbRedo";
			this.tsbRedo.Size = new System.Drawing.Size(23, 22);
			this.tsbRedo.Text = "Redo";
			this.tsbRedo.ToolTipText = "Redo undone operation";
			this.tsbRedo.Click += new System.EventHandler(this.tsbRedo_Click);
			// 
			// mnuSep12
			// 
			this.mnuSep12.Name = "mnuSep12";
			this.mnuSep12.Size = new System.Drawing.Size(6, 25);
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSave.Enabled = false;
			this.btnSave.Image = global::QuanoZa.Properties.Resources.SaveDeactivated16x16;
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(23, 22);
			this.btnSave.Text = "Save";
			this.btnSave.ToolTipText = "Saves current tab";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnSaveAll
			// 
			this.btnSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSaveAll.Image = global::QuanoZa.Properties.Resources.SaveAll16x16;
			this.btnSaveAll.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnSaveAll.Name = "btnSaveAll";
			this.btnSaveAll.Size = new System.Drawing.Size(23, 22);
			this.btnSaveAll.Text = "Save All";
			this.btnSaveAll.ToolTipText = "Saves all tabs";
			this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "";
			// 
			// ctxDocMenu
			// 
			this.helpProvider.SetHelpKeyword(this.ctxDocMenu, "");
			this.helpProvider.SetHelpString(this.ctxDocMenu, "");
			this.ctxDocMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnSaveTab,
			this.btnCloseTab,
			this.btnCloseOtherTabs,
			this.btnCloseAllTabs,
			this.sep3,
			this.btnFloatTab,
			this.btnDockTab});
			this.ctxDocMenu.Name = "ctxDocMenu";
			this.ctxDocMenu.Size = new System.Drawing.Size(167, 142);
			this.ctxDocMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDocMenu_Opening);
			// 
			// btnSaveTab
			// 
			this.btnSaveTab.Image = global::QuanoZa.Properties.Resources.Save16x16;
			this.btnSaveTab.Name = "btnSaveTab";
			this.btnSaveTab.Size = new System.Drawing.Size(166, 22);
			this.btnSaveTab.Text = "Save";
			this.btnSaveTab.ToolTipText = "Saves current  document";
			this.btnSaveTab.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCloseTab
			// 
			this.btnCloseTab.Name = "btnCloseTab";
			this.btnCloseTab.Size = new System.Drawing.Size(166, 22);
			this.btnCloseTab.Text = "Close";
			this.btnCloseTab.ToolTipText = "Closes the current  document";
			this.btnCloseTab.Click += new System.EventHandler(this.btnCloseTab_Click);
			// 
			// btnCloseOtherTabs
			// 
			this.btnCloseOtherTabs.Name = "btnCloseOtherTabs";
			this.btnCloseOtherTabs.Size = new System.Drawing.Size(166, 22);
			this.btnCloseOtherTabs.Text = "Close All But This";
			this.btnCloseOtherTabs.ToolTipText = "Closes all documents except current document";
			this.btnCloseOtherTabs.Click += new System.EventHandler(this.btnCloseOtherTabs_Click);
			// 
			// btnCloseAllTabs
			// 
			this.btnCloseAllTabs.Name = "btnCloseAllTabs";
			this.btnCloseAllTabs.Size = new System.Drawing.Size(166, 22);
			this.btnCloseAllTabs.Text = "Close All";
			this.btnCloseAllTabs.ToolTipText = "Closes all documents";
			this.btnCloseAllTabs.Click += new System.EventHandler(this.btnCloseAllTabs_Click);
			// 
			// sep3
			// 
			this.sep3.Name = "sep3";
			this.sep3.Size = new System.Drawing.Size(163, 6);
			// 
			// btnFloatTab
			// 
			this.btnFloatTab.Name = "btnFloatTab";
			this.btnFloatTab.Size = new System.Drawing.Size(166, 22);
			this.btnFloatTab.Text = "Float";
			this.btnFloatTab.ToolTipText = "Float current document";
			this.btnFloatTab.Click += new System.EventHandler(this.btnFloatTab_Click);
			// 
			// btnDockTab
			// 
			this.btnDockTab.Name = "btnDockTab";
			this.btnDockTab.Size = new System.Drawing.Size(166, 22);
			this.btnDockTab.Text = "Dock";
			this.btnDockTab.ToolTipText = "Dock current document";
			this.btnDockTab.Click += new System.EventHandler(this.btnDockTab_Click);
			// 
			// ctxWindow
			// 
			this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
			this.helpProvider.SetHelpString(this.ctxWindow, "");
			this.ctxWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnFloat,
			this.btnDock,
			this.btnAutoHide});
			this.ctxWindow.Name = "ctxWindow";
			this.ctxWindow.Size = new System.Drawing.Size(129, 70);
			this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
			// 
			// btnFloat
			// 
			this.btnFloat.Name = "btnFloat";
			this.btnFloat.Size = new System.Drawing.Size(128, 22);
			this.btnFloat.Text = "&Float";
			this.btnFloat.ToolTipText = "Float current window";
			this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
			// 
			// btnDock
			// 
			this.btnDock.Name = "btnDock";
			this.btnDock.Size = new System.Drawing.Size(128, 22);
			this.btnDock.Text = "&Dock";
			this.btnDock.ToolTipText = "Dock current window";
			this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
			// 
			// btnAutoHide
			// 
			this.btnAutoHide.Name = "btnAutoHide";
			this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
			this.btnAutoHide.Text = "&Auto Hide";
			this.btnAutoHide.ToolTipText = "Allow current window to collapse";
			this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			// 
			// dlgOpen
			// 
			this.dlgOpen.AddExtension = false;
			this.dlgOpen.RestoreDirectory = true;
			// 
			// bgwUsbSearchDevices
			// 
			this.bgwUsbSearchDevices.WorkerReportsProgress = true;
			this.bgwUsbSearchDevices.WorkerSupportsCancellation = true;
			this.bgwUsbSearchDevices.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUsbSearchDevices_DoWork);
			this.bgwUsbSearchDevices.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwUsbSearchDevices_ProgressChanged);
			// 
			// bgwObjectHandler
			// 
			this.bgwObjectHandler.WorkerSupportsCancellation = true;
			this.bgwObjectHandler.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwObjectHandler_DoWork);
			this.bgwObjectHandler.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwObjectHandler_RunWorkerCompleted);
			// 
			// Project
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(992, 773);
			this.Controls.Add(this.tscProject);
			this.helpProvider.SetHelpKeyword(this, "");
			this.helpProvider.SetHelpString(this, "");
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(500, 400);
			this.Name = "Project";
			this.Text = "Climatix SCOPE";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Project_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Project_FormClosed);
			this.Load += new System.EventHandler(this.Project_Load);
			this.ctxProject.ResumeLayout(false);
			this.tscProject.ContentPanel.ResumeLayout(false);
			this.tscProject.TopToolStripPanel.ResumeLayout(false);
			this.tscProject.TopToolStripPanel.PerformLayout();
			this.tscProject.ResumeLayout(false);
			this.tscProject.PerformLayout();
			this.dcEdit.ResumeLayout(false);
			this.tdStartup.ResumeLayout(false);
			this.tdSettings.ResumeLayout(false);
			this.tdConfProj.ResumeLayout(false);
			this.tdConfSecurity.ResumeLayout(false);
			this.tdConfLang.ResumeLayout(false);
			this.tdFootNote.ResumeLayout(false);
			this.tdTime.ResumeLayout(false);
			this.tdDiag.ResumeLayout(false);
			this.tdParam.ResumeLayout(false);
			this.tdDocDP.ResumeLayout(false);
			this.tdWatchPages.ResumeLayout(false);
			this.tdSchedulers.ResumeLayout(false);
			this.tdCalendars.ResumeLayout(false);
			this.tdLang.ResumeLayout(false);
			this.tdHMI.ResumeLayout(false);
			this.tdTrend.ResumeLayout(false);
			this.tdArchive.ResumeLayout(false);
			this.dcProject.ResumeLayout(false);
			this.dwProject.ResumeLayout(false);
			this.dcTool.ResumeLayout(false);
			this.dwBrowser.ResumeLayout(false);
			this.dwAlarm.ResumeLayout(false);
			this.dwProto.ResumeLayout(false);
			this.dwLoader.ResumeLayout(false);
			this.dwWeb.ResumeLayout(false);
			this.tsConnection.ResumeLayout(false);
			this.tsConnection.PerformLayout();
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.ctxDocMenu.ResumeLayout(false);
			this.ctxWindow.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
