/*
 * A WinForms user control that lays out dockable windows for a file list, configuration, web,
 * documentation and import settings, and keeps the project paths and generation settings a host
 * assigns through its properties. Several setters derive paths from earlier ones: ProjectDirectory
 * fills _projDir and _inputDir, which LanguageConfiguration, CurrentMemberConfig and
 * SnippetRootDirectory then read, so the host must set it first. LoadControl, SaveControl,
 * UpdateLanguage and UpdateControl each call fixed sequences of steps, and the save paths raise
 * the saved event only while Modified is true. Setters that write to visible controls raise _init
 * around the write, as LoadControl does around its whole load sequence.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RainbowComponents;
using EvveDex;
using TD.SandDock;

namespace QuanoZa
{
    public sealed partial class HmiControl : UserControl, IModifiable
    {
        #region Constants

        /// <summary>
        /// Category name shared by the attributes on every public property below.
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Regular-expression text, not a literal: the escaped question mark and the \d{2} groups
        /// match a script source attribute such as src="hmivn.js?v=12.34".
        /// </summary>
        private const string PatternVersion = "src=\"hmivn.js\\?v=\\d{2}.\\d{2}\"";

        public const char LanguageAppend = '+';

        public const int LineLength = 30;

        public const string DefaultLanguageFile = "HMILang.csv";

        /// <summary>
        /// Wildcard pattern; the template, snippet and application database names below all start
        /// with HMI and end in .mdb, so each of them matches it.
        /// </summary>
        public const string DatabaseFilter = "HMI*.mdb";

        public const string DatabaseTemplateFile = "HMIempty.mdb";

        public const string SnippetDatabaseFile = "HMISnippet.mdb";

        /// <summary>
        /// Includes the leading dot, so it can be appended directly to a base file name.
        /// </summary>
        public const string SnippetMappingFileExtension = ".tsv";

        public const string SnippetImportFile = "HMISnippet.xml";

        public const string ApplicationDatabaseFile = "HMI_SAPRO.mdb";

        public const string CharFontFile = "HMICharFontPattern.bin";

        public const string ConfigurationFile = "HMI.bin";

        public const string LoggingFile = "HMI.log";

        public const string DocumentationFile = "HMIDoc.xml";

        public const string DocumentationXsltFile = "HMIDoc.xslt";

        /// <summary>
        /// Several file names in one string, separated by commas; any reader has to split on ',' to
        /// get them.
        /// </summary>
        public const string TrendFiles = "dygraph-combined.js,onlinetrend.js";

        public const string WebConfigFile = "HMI.xml";

        public const string WebOutputFile = "HMI4Web.bin";

        public const string WebCabOutputFile = "HMI4WEB.CAB";

        public const string WebCabInfFile = "HMI4Web.inf";

        /// <summary>
        /// The escaped backslashes give the value \IPSM\HMI, which begins with a separator.
        /// </summary>
        public const string WebCabInstFolder = "\\IPSM\\HMI";

        #endregion

        #region Events

        public event EventHandler<ModifiedEventArgs> ControlModified;

        public event EventHandler ControlGenerated;

        public event EventHandler ControlSaved;

        public event EventHandler<FileEventArgs> ControlLoaded;

        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        #endregion
        #region Fields

        /// <summary>
        /// Created with the control and never replaced, because the field is readonly.
        /// </summary>
        private readonly Mapping _mapping = new Mapping();

        /// <summary>
        /// Both COM objects are created in the constructor, so they exist for the whole life of the
        /// control.
        /// </summary>
        private readonly RAINBOWUTILITYSRVLib.RainbowConfig _conf;

        private readonly EVVEDEXMANAGERSRVLib.RainbowHMI _hmi;

        private readonly LogWriter _log = LogWriter.GetInstance();

        private string _objectFile = string.Empty;

        private string _memberFile = string.Empty;

        private string _snippetDir = string.Empty;

        private string _projDir = string.Empty;

        /// <summary>
        /// Stays empty until ProjectDirectory is set; member and object file paths built before
        /// then end up relative to the working directory.
        /// </summary>
        private string _inputDir = string.Empty;

        private string _cacheDir = string.Empty;

        private string _outputDir = string.Empty;

        private string[] _header;

        private bool _disposed;

        /// <summary>
        /// Freeze events handling while initialization
        /// </summary>
        private bool _init;
            
        private DockControl _lastActivatedWindow;

        /// <summary>
        /// Start points this at the first list entry when the file list has any items.
        /// </summary>
        private ListViewItem _lvFileItem;

        private bool _modified;

        /// <summary>
        /// Layout snapshot taken in the constructor; ResetLayout restores it.
        /// </summary>
        private readonly string _layout;

        private Process _process;
        #endregion

        #region Controls

        /// <summary>
        /// Released in Dispose, and only when disposing is true.
        /// </summary>
        private IContainer components;
        private SandDockManager sandDockManager;
        private GroupBox grbHMI;
        private DockableWindow dwFile;
        private ListViewEx.ListViewEx lvFile;
        private ColumnHeader colName;
        private DockableWindow dwConfig;
        private ComboBox cbLatinFont;
        private Label lblLatinFont;
        private ComboBox cbLatinCharSet;
        private Label lblLatinCharSet;
        private ComboBox cbUnicodeFont;
        private Label lblUnicodeFont;
        private ComboBox cbUnicodeCharSet;
        private Label lblUnicodeCharSet;
        private ComboBox cbVersion;
        private ContextMenuStrip ctxWindow;
        private ToolStripMenuItem btnFloat;
        private ToolStripMenuItem btnDock;
        private ToolStripMenuItem btnAutoHide;
        private DockContainer dcConfig;
        private DockableWindow dwWeb;
        private TextBox tbTitle;
        private TextBox tbPicture;
        private TextBox tbFontSize;
        private Button btnBgColor;
        private ComboBox cbxLang;
        private ColorDialog colDlgWeb;
        private ContextMenuStrip ctxFile;
        private ToolStripMenuItem btnOpen;
        private ToolStripMenuItem btnGenerate;
        private TextBox txtStartBF;
        private Label lblBigFont;
        private TextBox txtEndBF;
        private Label lblTitle;
        private Label lblPicture;
        private Label lblFontSize;
        private Label lblBgColor;
        private Label lblLang;
        private HelpProviderEx helpProvider;
        private ToolStripMenuItem btnCompress;
        private DockContainer dcFile;
        private ColumnHeader colTime;
        private ContextMenuStrip ctxDocMenu;
        private ToolStripMenuItem btnSaveTab;
        private ToolStripMenuItem btnCloseTab;
        private ToolStripMenuItem btnCloseOtherTabs;
        private ToolStripSeparator sep3;
        private ToolStripMenuItem btnFloatTab;
        private ToolStripMenuItem btnDockTab;
        private DocumentContainer dcHMI;
        private ToolStripSeparator mnuSep1;
        private BackgroundWorker workCreate;
        private ToolStripMenuItem btnCreate;
        private SaveFileDialog dlgSaveSnippet;
        private ToolStripMenuItem btnExport;
        private ToolStripMenuItem btnImportSnippet;
        private ToolStripSeparator mnuSep2;
        private OpenFileDialog dlgImportSnippets;
        private ToolStripMenuItem btnRefresh;
        private ToolStripSeparator mnuSep3;
        private ToolStripMenuItem btnDelete;
        private DockableWindow dwDocu;
        private CheckBox chkLine;
        private Button btnXSLT;
        private TextBox tbXSLT;
        private Button btnOutput;
        private TextBox tbOutput;
        private OpenFileDialog dlgOpenXSLT;
        private SaveFileDialog dlgSaveDoc;
        private TableLayoutPanel tlpDocu;
        private GroupBox gbOutput;
        private GroupBox gbXSLT;
        private ComboBox cbLocXSLT;
        private TableLayoutPanel tableWeb;
        private ComboBox cbVersionWeb;
        private CheckBox chkIcons;
        private CheckBox chkTrend;
        private GroupBox gbLegal;
        private TableLayoutPanel tableLegal;
        private TextBox tbLegalUrl2;
        private Label lblCompany;
        private Label lblLegal1;
        private Label lblLegal2;
        private Label lblLegal3;
        private Label lblLegal4;
        private TextBox tbCompanyName;
        private TextBox tbCompanyUrl;
        private TextBox tbLegalText1;
        private TextBox tbLegalUrl1;
        private TextBox tbLegalText2;
        private TextBox tbLegalText3;
        private TextBox tbLegalUrl3;
        private TextBox tbLegalText4;
        private TextBox tbLegalUrl4;
        private TableLayoutPanel tableHMI;
        private TableLayoutPanel tableLatinHMI;
        private TableLayoutPanel tableUnicodeHMI;
        private GroupBox gbVersion;
        private TableLayoutPanel tableVersionHMI;
        private GroupBox gbFontHMI;
        private TableLayoutPanel tableFontHMI;
        private Button btnFont;
        private ContextMenuStrip ctxIcon;
        private ToolStripMenuItem mnuEditIcon;
        private ToolStripSeparator mnuIconSep1;
        private ToolStripMenuItem mnuClearIcon;
        private ToolStripMenuItem btnCloseAllTabs;
        private ToolStripMenuItem btnImportWatchPage;
        private DockableWindow dwImport;
        private TableLayoutPanel tableImport;
        private GroupBox gbValue;
        private TableLayoutPanel tableValue;
        private Label lblValLen;
        private TextBox tbValLen;
        private CheckBox cbValUseEngUnit;
        private Label lblValSpaces;
        private TextBox tbValSpaces;
        private CheckBox cbValUnitLen;
        private TextBox tbValUnitLen;
        private GroupBox gbCommon;
        private TableLayoutPanel tableCommon;
        private GroupBox gbBACnet;
        private Label lblTextInput;
        private TextBox tbTextInput;
        private TableLayoutPanel tableBACnet;
        private Label lblBnTimeFmt;
        private TextBox tbBnTimeFmt;
        private Label lblBnDateFmt;
        private TextBox tbBnDateFmt;
        private Label lblWNDayWOM;
        private TextBox tbWNDayWOM;
        private Label lblWNDayDOW;
        private Label lblWNDayMOY;
        private TextBox tbWNDayDOW;
        private TextBox tbWNDayMOY;
        private GroupBox gbBACnetWNDay;
        private TableLayoutPanel tableBACnetWNDay;
        private GroupBox gbText;
        private TableLayoutPanel tableText;
        private Label lblText;
        private TextBox tbText;
        private GroupBox gbEnableObject;
        private TableLayoutPanel tableEnableObject;
        private Label lblEnableEnum;
        private TextBox tbEnableEnum;
        private Label lblTextSpaces;
        private TextBox tbTextSpaces;
        private Label lblMaxPage;
        private TextBox tbMaxPage;

        #endregion

        #region Constructor, VS-Generated

        public HmiControl()
        {
            // Has to run first, because every following line uses a dock window or the dock
            // manager that it creates.
            InitializeComponent();
            dwConfig.Collapsed = true;
            dwWeb.Collapsed = true;
            _conf = new RAINBOWUTILITYSRVLib.RainbowConfigClass();
            _hmi = new EVVEDEXMANAGERSRVLib.RainbowHMIClass();
            // Captured after the config and web windows are collapsed, so a layout reset returns
            // to that collapsed state.
            _layout = sandDockManager.GetLayout();
            // Starting value only; the host can overwrite it through the public property.
            VersionWeb = 9;
            Text = "HMI";
        }

        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, repeated calls included, because it sits before the
            // _disposed guard.
            sandDockManager.SaveLayout();
            // Ensures components and the base class are released once, however often Dispose is
            // called.
            if (!_disposed)
            {
                if (disposing && components != null) components.Dispose();
                base.Dispose(disposing);
            }
            _disposed = true;
        }
        #endregion

        #region Public Property

        [Browsable(false), Category(PropertyCategory)]
        public bool Modified
        {
            get { return _modified; }
            // The stored flag is whatever OnControlModified returns, which need not equal the
            // value that was assigned.
            set {_modified = OnControlModified(value); }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// Write-only property. The three sub-folders are derived from it, so a project folder P
        /// gives P\Input, P\Output and P\Cache. Path.Combine throws ArgumentNullException on null.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public string ProjectDirectory
        {
            // ReSharper disable AssignNullToNotNullAttribute
            set
            {
                _projDir = value;
                _inputDir = Path.Combine(_projDir, "Input");
                _outputDir = Path.Combine(_projDir, "Output");
                _cacheDir = Path.Combine(_projDir, "Cache");
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string[] Languages { set { SetLanguages(value); } }

        [Browsable(false), Category(PropertyCategory)]
        public int WebLanguage
        {
            // Reports -2 whenever the selection is not a ListItem, for example when nothing is
            // selected.
            get { return cbxLang.SelectedItem is ListItem ? (int)((ListItem)cbxLang.SelectedItem).Id : -2; }
            set
            {
                _init = true;
                // A new ListItem instance is assigned, so the combo box can only select an
                // existing entry if ListItem equality matches it.
                cbxLang.SelectedItem = new ListItem(value);
                _init = false;
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public int Language { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public bool UseWebTrend
        {
            get { return chkTrend.Checked; }
            set { _init = true; chkTrend.Checked = value; _init = false; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public bool UseWebIcons
        {
            get { return chkIcons.Checked; }
            set { _init = true; chkIcons.Checked = value; _init = false; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public object ObjectTypeInformationUnmanaged { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public object ObjectTypeDescriptionUnmanaged { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public object ObjectInstanceDataDefaultUnmanaged { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] LanguageObjectFiles { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] LanguageMemberFiles { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] GlobalTextFiles { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int Version { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int VersionWeb { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int Target { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int LatinCharset { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int UnicodeCharset { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string LatinFont { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string UnicodeFont { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] LanguageConfiguration
        {
            set
            {
                if (ReferenceEquals(null, value))
                {
                    _objectFile = string.Empty;
                    return;
                }
                // Each entry is split on '|'. It is kept only if it has at least four fields, its
                // first field converts to a number above zero and its third field is not empty.
                // The third field plus .csv becomes the file name: "1|a|EN|b" gives EN.csv, while
                // "0|a|DE|b" is dropped. The names are then joined with _inputDir by
                // PathEx.BuildFilesWithFolder.
                var files = value.Select(lang => lang.Split('|')).Where(items => items.Length >= 4 && items[0].ToInt32() > 0 && !string.IsNullOrEmpty(items[2])).Select(items => items[2] + ".csv").ToList();
                _objectFile = PathEx.BuildFilesWithFolder(_inputDir, files.ToArray());
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public bool LanguageGenMember { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string CurrentMemberConfig
        {
            private get { return _memberFile; }
            set
            {
                // Cleared first, so empty, unknown or partial input leaves no stale path behind.
                _memberFile = string.Empty;
                if (string.IsNullOrEmpty(value)) return;
                var items = value.Split('|');
                var identity = items[0];
                if (string.IsNullOrEmpty(identity)) return;
                // A value with no second field is treated as location 0. A location other than
                // Project or Oem leaves _memberFile empty.
                var location = (LocationType)(items.Length < 2 ? 0 : items[1].ToInt32());
                switch (location)
                {
                    case LocationType.Project:
                        // For example "Valve|n" with a Project location gives _inputDir\Valve.csv.
                        _memberFile = Path.Combine(_inputDir, identity + ".csv");
                        break;
                    case LocationType.Oem:
                        // Reads OemDirectory, so that property must already be set; Path.Combine
                        // throws if it is null.
                        _memberFile = Path.Combine(OemDirectory, "Mapping", identity + ".csv");
                        break;
                }
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string OemDirectory { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string SystemDirectory { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int BigFontStart
        {
            // The getter parses whatever text the box holds. The setter always writes 0x and at
            // least four uppercase hex digits: 300 becomes 0x012C and 70000 becomes 0x11170.
            get { return txtStartBF.Text.ToInt32(); }
            // ReSharper disable UnusedMember.Global
            set { txtStartBF.Text = @"0x" + value.ToString("X4"); }
            // ReSharper restore UnusedMember.Global
        }

        [Browsable(false), Category(PropertyCategory)]
        public int BigFontEnd
        {
            get { return txtEndBF.Text.ToInt32(); }
            set { txtEndBF.Text = @"0x" + value.ToString("X4"); }
        }

        [Browsable(false), Category(PropertyCategory), DefaultValue(false)]
        public bool UseSnippet { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string SnippetRootDirectory
        {
            private get { return _snippetDir; }
            set
            {
                // Resolved against _projDir as it is at this moment. An empty value means the
                // project folder itself, a rooted path is kept as given, and a relative value such
                // as "Snip" becomes P\Snip. Set ProjectDirectory first.
                _snippetDir = string.IsNullOrEmpty(value)
                    ? _projDir
                    : (Path.IsPathRooted(value) ? value : Path.Combine(_projDir, value));
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string DocXsltFile
        {
            get { return tbXSLT.Text; }
            set { _init = true; tbXSLT.Text = value; _init = false; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public int DocXsltProject
        {
            get { return cbLocXSLT.SelectedIndex; }
            set
            {
                _init = true;

                // The items are rebuilt on every assignment, so the list always matches the
                // current OemDirectory.
                cbLocXSLT.Items.Clear();
                cbLocXSLT.Items.Add(LocationType.Project.ToString());

                if (string.IsNullOrEmpty(OemDirectory))
                {
                    // With no OEM folder only the Project entry exists, and the assigned value is
                    // ignored.
                    cbLocXSLT.SelectedIndex = 0;
                }
                else
                {
                    cbLocXSLT.Items.Add(LocationType.Oem.ToString());
                    // The value is used directly as an index; anything other than -1, 0 or 1 makes
                    // ComboBox throw ArgumentOutOfRangeException.
                    cbLocXSLT.SelectedIndex = value;
                }

                _init = false;
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string DocOutputFile
        {
            get { return tbOutput.Text; }
            set { _init = true; tbOutput.Text = value; _init = false; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public bool DocLineSuppression
        {
            get { return chkLine.Checked; }
            set { _init = true; chkLine.Checked = value; _init = false; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string ColumnWidths
        {
            // Passed straight to the list view, which stores and parses the width text.
            get { return lvFile.ColumnWidths; }
            set { lvFile.ColumnWidths = value; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public bool EditSystem { private get; set; }

        #endregion

        #region Public Method
        /// <summary>
        /// With an empty file list nothing is activated or selected.
        /// </summary>
        public void Start()
        {
            if (lvFile.Items.Count > 0)
            {
                dwFile.Activate();
                _lvFileItem = lvFile.Items[0];
                _lvFileItem.Selected = true;
            }
            // A single DoEvents pass handles the messages already queued, including any posted by
            // the worker; it does not wait for the worker to finish.
            if (workCreate.IsBusy) Application.DoEvents();
        }

        public void Stop()
        {
            // Open documents are closed before the busy check, so the message pass below also
            // handles what closing posts.
            CloseAllDocs();
            if (workCreate.IsBusy) Application.DoEvents();
        }

        public void LoadControl()
        {
            // Every step below runs while _init is true, and _init returns to false only after the
            // last step completes.
            _init = true;
            FillFile();
            EvalVersion();
            EvalWebVersion();
            EvalCharsets();
            LoadWebConfig();
            LoadImportConfig();
            _init = false;
        }

        public void SaveControl()
        {
            // Documents are saved before the web and import settings and before validation, so
            // ValidateFiles sees the files as just written.
            SaveAllDocs();
            SaveWebConfig();
            SaveImportConfig();
            ValidateFiles();
            // Tested after validation, so the saved event depends on the Modified state that the
            // steps above leave behind.
            if (Modified) OnControlSaved();
        }

        public void UpdateLanguage()
        {
            SaveAllDocs();
            // Same order as SaveControl, except that file headers are rewritten in place of the
            // web and import settings.
            SetHeaderIntoFiles();
            ValidateFiles();
            if (Modified) OnControlSaved();
        }

        public void UpdateControl()
        {
            // Pending edits are saved before UpdateAllEdit and FillFile run.
            SaveAllDocs();
            UpdateAllEdit();
            FillFile();
        }

        public void ResetLayout()
        {
            // Restores the constructor snapshot, then docks the file, config and web windows again
            // if they are still floating; the documentation and import windows are not checked
            // here.
            sandDockManager.SetLayout(_layout);
            if (dwFile.DockSituation == DockSituation.Floating)
                dwFile.OpenDocked(WindowOpenMethod.OnScreenSelect);
            if (dwConfig.DockSituation == DockSituation.Floating)
                dwConfig.OpenDocked(WindowOpenMethod.OnScreenSelect);
            if (dwWeb.DockSituation == DockSituation.Floating)
                dwWeb.OpenDocked(WindowOpenMethod.OnScreenSelect);
        }

        #endregion
        #region File Loader
        /// <summary>
        /// Looks only at the direct children of the dock control and returns the first
        /// HmiEditControl, or null when there is none.
        /// </summary>
        private static HmiEditControl GetEditFromTab(DockControl dc)
        {
            return dc.Controls.OfType<HmiEditControl>().FirstOrDefault();
        }
        #endregion
    }
}
