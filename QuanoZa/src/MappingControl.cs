/*
 * Declares the state of a sealed Windows Forms user control that implements IUndoable and
 * IModifiable. It holds fixed strings, the controls it is built from (a SandDock manager with
 * dockable windows and a document container, list views, context menus with their items, and
 * import and export file dialogs), event handler delegates kept as fields, and a few flags and
 * references.
 */
namespace QuanoZa
{
	#region Using Directives
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using TD.SandDock;

	using RainbowComponents;
	using EvveDex;

	using EVVEDEXMANAGERSRVLib;
	#endregion

	public sealed partial class MappingControl : UserControl, IUndoable, IModifiable
	{
		#region Constants
		/// <summary>
		/// Fixed strings for this class; being const, they cannot change at run time.
		/// </summary>
		private const string PropertyCategory = "Misc";
		private const string MappingFileP2PFormat = "Process bus P2P";
		private const string MappingFileModbusFormat = "Modbus slave";
		/// <summary>
		/// The extension includes its leading period, the same form Path.GetExtension returns, so
		/// the two compare directly.
		/// </summary>
		private const string HeaderFileExtension = ".hdr";

		/// <summary>
		/// Bare file names with no directory part; a full path has to be built by combining them
		/// with a folder.
		/// </summary>
		private const string ConfigurationFile = "OBH.bin";
		private const string ConfigurationViewFile = "OBHVN.bin";
		#endregion

		private IContainer components;
		private GroupBox gbMap;
		private SandDockManager sandDockManager;
		private DockableWindow dwFiles;
		private ListViewEx.ListViewEx lvFiles;
		private ColumnHeader colDescConf;
		private ContextMenuStrip ctxWindow;
		private ToolStripMenuItem btnFloat;
		private ToolStripMenuItem btnDock;
		private ToolStripMenuItem btnAutoHide;
		private ContextMenuStrip ctxRead;
		private ToolStripMenuItem btnReadNew;
		private ToolStripMenuItem btnReadRename;
		private ToolStripMenuItem btnReadDelete;
		private DockableWindow dwRead;
		private CheckBox chkReadMem;
		private TextBox txtDesc;
		private Label lblInfo;
		private Button btnCancel;
		private Button btnRead;
		private ListViewEx.ListViewEx lvMem;
		private ColumnHeader colMemRead;
		private ColumnHeader colMemDescRead;
		private ListViewEx.ListViewEx lvObj;
		private ColumnHeader colObjRead;
		private ColumnHeader colObjDescRead;
		private ColumnHeader colFileConf;
		private DocumentContainer dcEdit;
		private ContextMenuStrip ctxFiles;
		private ToolStripMenuItem btnConfNew;
		private ToolStripMenuItem btnConfRename;
		private ToolStripMenuItem btnConfDelete;
		private ToolStripMenuItem mnuConfImportInt;
		private ToolStripMenuItem btnConfEdit;
		private ContextMenuStrip ctxDocMenu;
		private ToolStripMenuItem btnSaveTab;
		private ToolStripMenuItem btnCloseTab;
		private ToolStripMenuItem btnCloseOtherTabs;
		private ToolStripMenuItem btnCloseAllTabs;
		private ToolStripMenuItem btnConfCopy;
		private CheckBox chkReadVirtOnly;
		private ToolStripMenuItem btnNewComChannel;
		private ToolStripMenuItem btnNewComChannelP2P;
		private HelpProviderEx helpProvider;
		private ColumnHeader colTimeConf;
		private ToolStripSeparator mnuSepConf1;
		private ToolStripSeparator mnuSepConf2;
		private ToolStripMenuItem mnuConfImportExport;
		private ToolStripMenuItem mnuConfExport;
		private ToolStripMenuItem mnuConfImportExt;
		private ToolStripSeparator sepConf1;
		private OpenFileDialog dlgImport;
		private SaveFileDialog dlgExport;
		private ToolStripSeparator readSeparator1;
		private ToolStripSeparator readSeparator2;
		private ToolStripSeparator mnuSepConf3;
		private ToolStripSeparator mnuSepConf0;
		private ColumnHeader colLocConf;
		private ToolStripSeparator sep3;
		private ToolStripMenuItem btnFloatTab;
		private ToolStripMenuItem btnDockTab;
		private ToolStripMenuItem mnuConfImportOEM;
		private ToolStripMenuItem btnNewComChannelModbusSlave;
		private ToolStripSeparator mnuSepConf5;
		private ToolStripMenuItem mnuConfProperties;
		private DockableWindow dwGlobalText;
		private ToolStripMenuItem mnuConfImportSnippet;
		private ToolStripMenuItem mnuConfRefresh;
		private ToolStripSeparator mnuSepConf6;
		private TableLayoutPanel tableRead;
		private ToolStripMenuItem mnuArrange;
		private CheckBox chkReadUnmap;
		private ColumnHeader colTypeConf;
		private TableLayoutPanel tableFiles;
		private Button btnGen;
		private CheckBox ckbMember;
		private ComboBox cbxMemFiles;
		private ContextMenuStrip ctxMemFiles;
		private ToolStripMenuItem btnMemFilesEdit;
		private ToolStripSeparator mnuMemSep0;
		private ToolStripMenuItem btnMemFilesNew;
		private ToolStripSeparator mnuMemSep1;
		private ToolStripMenuItem btnMemFilesDelete;
		private ToolStripMenuItem mnuConfImportSystem;

		/// <summary>
		/// Keeping each delegate in a field means the same instance can later be passed to -= to
		/// detach it; a newly created lambda or method group would not match an earlier
		/// subscription.
		/// </summary>
		private EventHandler<ModifiedEventArgs> modifiedHandler;
		private EventHandler<EvveDex.ObjectId.ObjectEventArgs> showObjectHandler;
		private EventHandler runUndoCommandHandler;
		private EventHandler<EvveDex.FileEventArgs> fileDoubleclickHandler;

		/// <summary>
		/// All three flags start false until code sets them.
		/// </summary>
		private bool _modified;
		private bool _modifiedMembers;
		private bool _init;

		/// <summary>
		/// Both references start null, so code that reads them has to handle null before the first
		/// assignment.
		/// </summary>
		private RainbowObjectHandler _obhdm;
		private DockControl _lastActivatedWindow;

		/// <summary>
		/// The enum field starts at the member whose value is 0, and the header array starts null
		/// rather than empty.
		/// </summary>
		private ImportType _importType;
		private string[] _header;

		/// <summary>
		/// Starts false, like the other flags.
		/// </summary>
		private bool _online;
		/// <summary>
		/// Readonly, so it can only be assigned in an initializer or a constructor and then stays
		/// fixed for the control's lifetime.
		/// </summary>
		private readonly string _layout;
	}
}
