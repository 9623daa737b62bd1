/*
 * Hosts an ActiveX HMI editor and a tab-separated language-file editor inside a user control with
 * three dockable side windows for file choice, character-set configuration and web settings. A
 * host sets Directory, ProjectPathOEM, Target, Version and the file-name properties, then calls
 * Start. Start lists the databases, loads the first one and fills the version, character-set and
 * web fields from XML files. Selecting a database in the file list reloads both editors. Generate
 * calls DoCreate, which saves everything and then drives the RainbowHMI manager through template,
 * character-set and configuration output, and in OEM mode also web-page and cab output. Edits
 * raise ControlModified through the Modified property, and Enabled is switched off during
 * programmatic fills so those fills do not count as edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Ipsm.Scope.Config;
using Ipsm.Scope.Utility;
using Log4PostSharp;
using log4net;

using AxRAINBOWHMILib;
using RAINBOWAPPSRVLib;
using EVVEDEXMANAGERSRVLib;
using RAINBOWUTILITYSRVLib;

using Strings = QuanoZa.Properties.Resources;

namespace QuanoZa
{
    /// <summary>
    /// Raised with no arguments; used for the modified, generated and saved notifications.
    /// </summary>
    public delegate void ModifiedHandler();
    /// <summary>
    /// Carries a path string to a listener; ControlLoaded passes the editor's current Database
    /// value, which can be a comma-joined list of databases.
    /// </summary>
    public delegate void FileHandler(string path);

    /// <summary>Main Control for Hmi handling and settings</summary>
    public class HMIControl : UserControl
    {
        #region Constants
        /// <summary>
        /// Category under which every public property of this control is grouped in the designer's
        /// property grid.
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Character put in front of a folder before it goes to ProjectInfo.BuildFilesWithFolder
        /// when DoCreate builds the language output list for CreateLangTemplateFile. The later
        /// character-set list uses the same folders without it.
        /// </summary>
        public const char LanguageAppend = '+';
        /// <summary>
        /// Extensions are stored without the dot; the Format constants below spell out the same
        /// extensions themselves.
        /// </summary>
        public const string TemplateFileExt = "txt";
        public const string LanguageFileExt = "csv";

        /// <summary>public database file</summary>
        public const string DatabaseUserFile = "HMI.mdb";
        /// <summary>public template file</summary>
        public const string TemplateUserFile = "HMI_Templ.txt";
        /// <summary>public language file</summary>
        public const string LanguageUserFile = "HMI_Lang.csv";

        /// <summary>system database file</summary>
        public const string DatabaseSystemFile = "HMI_System.mdb";
        /// <summary>system template file</summary>
        public const string TemplateSystemFile = "HMI_System_Templ.txt";
        /// <summary>system language file</summary>
        public const string LanguageSystemFile = "HMI_System_Lang.csv";

        /// <summary>Oem database file</summary>
        public const string DatabaseOemFile = "HMI_SystemOEM.mdb";
        /// <summary>oem template file</summary>
        public const string TemplateOemFile = "HMI_SystemOEM_Templ.txt";
        /// <summary>oem language delta file</summary>
        public const string LanguageOemFile = "HMI_SystemOEM_Lang.csv";

        /// <summary>DataManager database file</summary>
        public const string DatabaseDmFile = "HMI_DM.mdb";
        /// <summary>DataManager template file</summary>
        public const string TemplateDmFile = "HMI_DM_Templ.txt";
        /// <summary>DataManager language delta file</summary>
        public const string LanguageDmFile = "HMI_DM_Lang.csv";

        /// <summary>database file template</summary>
        public const string DatabaseFileFormat = "{0}.mdb";

        /// <summary>template file format</summary>
        public const string TemplateFileFormat = "{0}_Templ.txt";

        /// <summary>language file format</summary>
        public const string LanguageFileFormat = "{0}_Lang.csv";

        /// <summary>default language file</summary>
        public const string DefaultLanguageFile = "HMILang.csv";

        /// <summary>file scan file for database</summary>
        public const string DatabaseFilter = "HMI*.mdb";

        /// <summary>output file for language support file for objects</summary>
        public const string CharFontFile = "CharFontPattern.bin";

        /// <summary>output file for conduction</summary>
        public const string ConfigurationFile = "HMI.bin";

        /// <summary>xml file for web configuration (in input)</summary>
        public const string WebConfigFile = "HMI.xml";

        /// <summary>output file as program front end</summary>
        public const string WebOutputFile = "HMI4Web.bin";
        /// <summary>output cab file</summary>
        public const string WebCabOutputFile = "HMI4WEB.CAB";
        /// <summary>inf file for web cab compression</summary>
        public const string WebCabInfFile = "HMI4Web.inf";
        /// <summary>installation folder for cab files</summary>
        public const string WebCabInstFolder = "\\IPSM\\HMI";

        /// <summary>list of script files content</summary>
        public const string WebScriptFileCGI = @"HMI.js,HMIinput.cgi,HMIAlarmRead.cgi,HMISecLevelRead.cgi";
        #endregion

        #region Designer variables
        private System.ComponentModel.IContainer components;
        private TD.SandDock.SandDockManager sandDockManager;
        private TD.SandDock.DockableWindow dwFile;
        /// <summary>
        /// Lists database names without extension. A bold item stands for the project's own
        /// database in the Input folder, and the other code tells it apart from the OEM-folder
        /// databases only by Font.Bold.
        /// </summary>
        private ListViewEx.ListViewEx lvFile;
        private System.Windows.Forms.ColumnHeader colName;
        private TD.SandDock.DockableWindow dwConfig;
        private System.Windows.Forms.ComboBox cbLatinFont;
        private System.Windows.Forms.Label lblLatinFont;
        private System.Windows.Forms.ComboBox cbLatinCharSet;
        private System.Windows.Forms.Label lblLatinCharSet;
        private System.Windows.Forms.ComboBox cbUnicodeFont;
        private System.Windows.Forms.Label lblUnicodeFont;
        private System.Windows.Forms.ComboBox cbUnicodeCharSet;
        private System.Windows.Forms.Label lblUnicodeCharSet;
        private System.Windows.Forms.ComboBox cbVersion;
        private System.Windows.Forms.ContextMenuStrip ctxWindow;
        private System.Windows.Forms.ToolStripMenuItem btnFloat;
        private System.Windows.Forms.ToolStripMenuItem btnDock;
        private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
        private TD.SandDock.DockContainer dockContainer1;
        private TD.SandDock.TabControl tabHMI;
        private TD.SandDock.TabPage tpEdit;
        /// <summary>
        /// ActiveX editor that opens one database or a comma-joined list of them and raises the
        /// Error, DoCreate, ReadyStateChange and ControlModified events handled below.
        /// </summary>
        private AxRAINBOWHMILib.AxRainbowHMIEditor axEditor;
        private TD.SandDock.TabPage tpLang;
        /// <summary>
        /// Web settings window; ProjectPathOEM enables it only when a valid OEM folder is set.
        /// </summary>
        private TD.SandDock.DockableWindow dwWeb;
        private System.Windows.Forms.TextBox tbTitle;
        private System.Windows.Forms.TextBox tbPicture;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.TextBox tbFontSize;
        private System.Windows.Forms.Button btnBgColor;
        private System.Windows.Forms.ComboBox cbxLang;
        private System.Windows.Forms.ColorDialog colDlgWeb;
        private System.Windows.Forms.ContextMenuStrip ctxFile;
        private System.Windows.Forms.ToolStripMenuItem btnOpen;
        private System.Windows.Forms.ToolStripMenuItem btnGenerate;
        /// <summary>
        /// Start of the big font range as text, "0x200" by default; BigFontStart reads and writes
        /// it.
        /// </summary>
        private System.Windows.Forms.TextBox txtStartBF;
        private System.Windows.Forms.Label lblBigFont;
        private System.Windows.Forms.TextBox txtEndBF;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.Label lblPicture;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.Label lblBgColor;
        private System.Windows.Forms.Label lblLang;
        /// <summary>
        /// Edits the language CSV of the selected database. LoadDatabase enables it only when that
        /// file exists, and Save and SetLanguages check Enabled before touching it.
        /// </summary>
        private CSVEditControl languageEditor;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolStripMenuItem btnCompress;
        #endregion

        #region Control variables
        /// <summary>
        /// Shared logger: every exception caught in this control is written here with strText as
        /// the header instead of being shown to the user.
        /// </summary>
        LogWriter log = LogWriter.GetInstance();

        /// <summary>message header for log</summary>
        string strText = "HMI";

        /// <summary>full path to current directory for input files</summary>
        string strInputDir = string.Empty;
        /// <summary>full path to current directory for cache files</summary>
        string strCacheDir = string.Empty;
        /// <summary>full path to current directory for output files</summary>
        string strOutputDir = string.Empty;

        /// <summary>input file for object type information</summary>
        string strObjTypeInfo= string.Empty;
        /// <summary>file for object type description</summary>
        string strObjTypeDesc = string.Empty;
        /// <summary>file for object instance data</summary>
        string strObjInstData = string.Empty;

        /// <summary>current font used for latin character set</summary>
        string strLatinFont = string.Empty;
        /// <summary>current font used for unicode character set</summary>
        string strUnicodeFont = string.Empty;
        /// <summary>object language file</summary>
        string strObjFile = string.Empty;
        /// <summary>member language file</summary>
        string strMemFile = string.Empty;
        /// <summary>path to the OEM directory</summary>
        string strPathOEM = string.Empty;

        /// <summary>layout for reset when control is disposed</summary>
        string strLayout = string.Empty;
        #endregion

        #region Events
        /// <summary>activate when control has been modified</summary>
        public event ModifiedHandler ControlModified;
        /// <summary>activate when control has been generated</summary>
        public event ModifiedHandler ControlGenerated;
        /// <summary>activate when control has been saved</summary>
        public event ModifiedHandler ControlSaved;
        /// <summary>activate when control has been loaded</summary>
        public event FileHandler ControlLoaded;
        #endregion

        #region Language editor variables
        /// <summary>data structure for handling version, int and text</summary>
        struct ItemNumber
        {
            /// <summary>
            /// Display text added to a combo box, taken from the XML "name" attribute.
            /// </summary>
            public string strText;
            /// <summary>
            /// Numeric id from the XML "id" attribute; copied into iVersion, iLatinCS or iUnicodeCS
            /// when the matching combo entry is chosen.
            /// </summary>
            public int iNumber;
        }

        /// <summary>header of csv file</summary>
        public string[] astrHeader;

        /// <summary>list of item with version information</summary>
        List<ItemNumber> listVersion;
        /// <summary>list of item with latin character set information</summary>
        List<ItemNumber> listLatinCS;
        /// <summary>list of item with unicode character set information</summary>
        List<ItemNumber> listUnicodeCS;
        #endregion

        #region IPSM variables
        /// <summary>configuration object</summary>
        RAINBOWUTILITYSRVLib.RainbowConfig oConf;
        /// <summary>hmi database manager</summary>
        EVVEDEXMANAGERSRVLib.RainbowHMI oHMIDM;
        #endregion

        #region IPSM Config values
        /// <summary>target for HMI configuration file</summary>
        int iTarget = 0;
        /// <summary>version for HMI configuration file</summary>
        int iVersion = 0;
        /// <summary>character set for latin fonts</summary>
        int iLatinCS = 1;
        /// <summary>character set for unicode fonts</summary>
        int iUnicodeCS = 1;
        /// <summary>language file is generated with member</summary>
        bool bUseMemGen = false;
        #endregion

        #region Variables
        /// <summary>last activated window</summary>
        TD.SandDock.DockControl lastActivatedWindow;
        /// <summary>flag for control connected</summary>
        bool bOnline = false;
        /// <summary>flag for control modified</summary>
        bool bIsModified = false;
        #endregion

        #region Constructor
        /// <summary>base constructor</summary>
        public HMIControl()
        {
            // Builds all child controls and wires their events before any field below is used.
            InitializeComponent();
            axEditor.Visible = false;
            axEditor.Visible = true;
            languageEditor.Visible = false;
            languageEditor.Visible = true;
            // Both side windows start collapsed; dwWeb keeps its designer state.
            dwFile.Collapsed = true;
            dwConfig.Collapsed = true;

            // Created once and kept for the control's lifetime: oConf enumerates fonts, and oHMIDM
            // performs database updates and all file generation.
            oConf = new RainbowConfig();
            oHMIDM = new RainbowHMI();
            // Each list is filled in the same loop that adds the matching combo item, so a combo's
            // SelectedIndex is used directly as an index into its list.
            listVersion = new List<ItemNumber>();
            listLatinCS = new List<ItemNumber>();
            listUnicodeCS = new List<ItemNumber>();

            // Captured right after designer setup so that ResetLayout can later return the windows
            // to this starting arrangement, whatever the user did meanwhile.
            strLayout = sandDockManager.GetLayout();
        }

        /// <summary>
        /// Keeps the base disposal from running a second time.
        /// </summary>
        private bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            // Saves the current dock layout first, before any component is released.
            sandDockManager.SaveLayout();
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            disposed = true;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the three dock windows inside one left dock container, the tab control with its
        /// Editor and Language pages, and the two context menus. It also wires the events the
        /// handlers below rely on; every SelectedIndexChanged and TextChanged handler wired here
        /// sets Modified only while the control is Enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox gbLatin;
            System.Windows.Forms.GroupBox gbUnicode;
            System.Windows.Forms.Label lblVersion;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            TD.SandDock.DockingRules dockingRules1 = new TD.SandDock.DockingRules();
            TD.SandDock.DockingRules dockingRules2 = new TD.SandDock.DockingRules();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HMIControl));
            this.cbLatinFont = new System.Windows.Forms.ComboBox();
            this.lblLatinFont = new System.Windows.Forms.Label();
            this.cbLatinCharSet = new System.Windows.Forms.ComboBox();
            this.lblLatinCharSet = new System.Windows.Forms.Label();
            this.cbUnicodeFont = new System.Windows.Forms.ComboBox();
            this.lblUnicodeFont = new System.Windows.Forms.Label();
            this.cbUnicodeCharSet = new System.Windows.Forms.ComboBox();
            this.lblUnicodeCharSet = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblUrl = new System.Windows.Forms.Label();
            this.lblPicture = new System.Windows.Forms.Label();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.lblBgColor = new System.Windows.Forms.Label();
            this.lblLang = new System.Windows.Forms.Label();
            this.dwFile = new TD.SandDock.DockableWindow();
            this.lvFile = new ListViewEx.ListViewEx();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.ctxFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCompress = new System.Windows.Forms.ToolStripMenuItem();
            this.dwConfig = new TD.SandDock.DockableWindow();
            this.txtEndBF = new System.Windows.Forms.TextBox();
            this.txtStartBF = new System.Windows.Forms.TextBox();
            this.lblBigFont = new System.Windows.Forms.Label();
            this.cbVersion = new System.Windows.Forms.ComboBox();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.dockContainer1 = new TD.SandDock.DockContainer();
            this.dwWeb = new TD.SandDock.DockableWindow();
            this.cbxLang = new System.Windows.Forms.ComboBox();
            this.btnBgColor = new System.Windows.Forms.Button();
            this.tbFontSize = new System.Windows.Forms.TextBox();
            this.tbPicture = new System.Windows.Forms.TextBox();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.tabHMI = new TD.SandDock.TabControl();
            this.tpEdit = new TD.SandDock.TabPage();
            this.axEditor = new AxRAINBOWHMILib.AxRainbowHMIEditor();
            this.tpLang = new TD.SandDock.TabPage();
            this.languageEditor = new CSVEditControl();
            this.colDlgWeb = new System.Windows.Forms.ColorDialog();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            gbLatin = new System.Windows.Forms.GroupBox();
            gbUnicode = new System.Windows.Forms.GroupBox();
            lblVersion = new System.Windows.Forms.Label();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            gbLatin.SuspendLayout();
            gbUnicode.SuspendLayout();
            this.dwFile.SuspendLayout();
            this.ctxFile.SuspendLayout();
            this.dwConfig.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.dockContainer1.SuspendLayout();
            this.dwWeb.SuspendLayout();
            this.tabHMI.SuspendLayout();
            this.tpEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axEditor)).BeginInit();
            this.tpLang.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLatin
            // 
            gbLatin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gbLatin.Controls.Add(this.cbLatinFont);
            gbLatin.Controls.Add(this.lblLatinFont);
            gbLatin.Controls.Add(this.cbLatinCharSet);
            gbLatin.Controls.Add(this.lblLatinCharSet);
            gbLatin.Location = new System.Drawing.Point(11, 40);
            gbLatin.Name = "gbLatin";
            gbLatin.Size = new System.Drawing.Size(216, 80);
            gbLatin.TabIndex = 19;
            gbLatin.TabStop = false;
            gbLatin.Text = "Latin Settings";
            // 
            // cbLatinFont
            // 
            this.cbLatinFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbLatinFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLatinFont.FormattingEnabled = true;
            this.cbLatinFont.Location = new System.Drawing.Point(67, 45);
            this.cbLatinFont.Name = "cbLatinFont";
            this.cbLatinFont.Size = new System.Drawing.Size(141, 21);
            this.cbLatinFont.TabIndex = 11;
            this.cbLatinFont.SelectedIndexChanged += new System.EventHandler(this.cbLatinFont_SelectedIndexChanged);
            // 
            // lblLatinFont
            // 
            this.lblLatinFont.AutoSize = true;
            this.lblLatinFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLatinFont.Location = new System.Drawing.Point(10, 48);
            this.lblLatinFont.Name = "lblLatinFont";
            this.lblLatinFont.Size = new System.Drawing.Size(28, 13);
            this.lblLatinFont.TabIndex = 10;
            this.lblLatinFont.Text = "Font";
            // 
            // cbLatinCharSet
            // 
            this.cbLatinCharSet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbLatinCharSet.DropDownHeight = 300;
            this.cbLatinCharSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLatinCharSet.FormattingEnabled = true;
            this.cbLatinCharSet.IntegralHeight = false;
            this.cbLatinCharSet.Location = new System.Drawing.Point(67, 20);
            this.cbLatinCharSet.Name = "cbLatinCharSet";
            this.cbLatinCharSet.Size = new System.Drawing.Size(141, 21);
            this.cbLatinCharSet.TabIndex = 9;
            this.cbLatinCharSet.SelectedIndexChanged += new System.EventHandler(this.cbLatinCharSet_SelectedIndexChanged);
            // 
            // lblLatinCharSet
            // 
            this.lblLatinCharSet.AutoSize = true;
            this.lblLatinCharSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLatinCharSet.Location = new System.Drawing.Point(10, 23);
            this.lblLatinCharSet.Name = "lblLatinCharSet";
            this.lblLatinCharSet.Size = new System.Drawing.Size(54, 13);
            this.lblLatinCharSet.TabIndex = 8;
            this.lblLatinCharSet.Text = "Char. Set:";
            // 
            // gbUnicode
            // 
            gbUnicode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gbUnicode.Controls.Add(this.cbUnicodeFont);
            gbUnicode.Controls.Add(this.lblUnicodeFont);
            gbUnicode.Controls.Add(this.cbUnicodeCharSet);
            gbUnicode.Controls.Add(this.lblUnicodeCharSet);
            gbUnicode.Location = new System.Drawing.Point(11, 125);
            gbUnicode.Name = "gbUnicode";
            gbUnicode.Size = new System.Drawing.Size(216, 74);
            gbUnicode.TabIndex = 18;
            gbUnicode.TabStop = false;
            gbUnicode.Text = "Unicode Settings";
            // 
            // cbUnicodeFont
            // 
            this.cbUnicodeFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbUnicodeFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnicodeFont.FormattingEnabled = true;
            this.cbUnicodeFont.Location = new System.Drawing.Point(67, 45);
            this.cbUnicodeFont.Name = "cbUnicodeFont";
            this.cbUnicodeFont.Size = new System.Drawing.Size(141, 21);
            this.cbUnicodeFont.TabIndex = 16;
            this.cbUnicodeFont.SelectedIndexChanged += new System.EventHandler(this.cbUnicodeFont_SelectedIndexChanged);
            // 
            // lblUnicodeFont
            // 
            this.lblUnicodeFont.AutoSize = true;
            this.lblUnicodeFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblUnicodeFont.Location = new System.Drawing.Point(10, 48);
            this.lblUnicodeFont.Name = "lblUnicodeFont";
            this.lblUnicodeFont.Size = new System.Drawing.Size(28, 13);
            this.lblUnicodeFont.TabIndex = 15;
            this.lblUnicodeFont.Text = "Font";
            // 
            // cbUnicodeCharSet
            // 
            this.cbUnicodeCharSet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbUnicodeCharSet.DropDownHeight = 300;
            this.cbUnicodeCharSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnicodeCharSet.FormattingEnabled = true;
            this.cbUnicodeCharSet.IntegralHeight = false;
            this.cbUnicodeCharSet.Location = new System.Drawing.Point(67, 19);
            this.cbUnicodeCharSet.Name = "cbUnicodeCharSet";
            this.cbUnicodeCharSet.Size = new System.Drawing.Size(141, 21);
            this.cbUnicodeCharSet.TabIndex = 14;
            this.cbUnicodeCharSet.SelectedIndexChanged += new System.EventHandler(this.cbUnicodeCharSet_SelectedIndexChanged);
            // 
            // lblUnicodeCharSet
            // 
            this.lblUnicodeCharSet.AutoSize = true;
            this.lblUnicodeCharSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblUnicodeCharSet.Location = new System.Drawing.Point(10, 22);
            this.lblUnicodeCharSet.Name = "lblUnicodeCharSet";
            this.lblUnicodeCharSet.Size = new System.Drawing.Size(54, 13);
            this.lblUnicodeCharSet.TabIndex = 13;
            this.lblUnicodeCharSet.Text = "Char. Set:";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblVersion.Location = new System.Drawing.Point(8, 10);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(45, 13);
            lblVersion.TabIndex = 15;
            lblVersion.Text = "Version:";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(153, 6);
            toolStripSeparator1.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(10, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Title:";
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(10, 40);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(23, 13);
            this.lblUrl.TabIndex = 4;
            this.lblUrl.Text = "Url:";
            // 
            // lblPicture
            // 
            this.lblPicture.AutoSize = true;
            this.lblPicture.Location = new System.Drawing.Point(10, 64);
            this.lblPicture.Name = "lblPicture";
            this.lblPicture.Size = new System.Drawing.Size(43, 13);
            this.lblPicture.TabIndex = 6;
            this.lblPicture.Text = "Picture:";
            // 
            // lblFontSize
            // 
            this.lblFontSize.AutoSize = true;
            this.lblFontSize.Location = new System.Drawing.Point(10, 89);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(54, 13);
            this.lblFontSize.TabIndex = 8;
            this.lblFontSize.Text = "Font Size:";
            // 
            // lblBgColor
            // 
            this.lblBgColor.AutoSize = true;
            this.lblBgColor.Location = new System.Drawing.Point(10, 117);
            this.lblBgColor.Name = "lblBgColor";
            this.lblBgColor.Size = new System.Drawing.Size(95, 13);
            this.lblBgColor.TabIndex = 10;
            this.lblBgColor.Text = "Background Color:";
            // 
            // lblLang
            // 
            this.lblLang.AutoSize = true;
            this.lblLang.Location = new System.Drawing.Point(10, 143);
            this.lblLang.Name = "lblLang";
            this.lblLang.Size = new System.Drawing.Size(58, 13);
            this.lblLang.TabIndex = 12;
            this.lblLang.Text = "Language:";
            // 
            // dwFile
            // 
            this.dwFile.AllowClose = false;
            this.dwFile.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwFile.Controls.Add(this.lvFile);
            this.dwFile.FloatingSize = new System.Drawing.Size(230, 200);
            this.dwFile.Guid = new System.Guid("51106dbc-67df-4bb7-b084-5c26109e2a54");
            this.helpProvider.SetHelpKeyword(this.dwFile, "10202");
            this.helpProvider.SetHelpNavigator(this.dwFile, System.Windows.Forms.HelpNavigator.TopicId);
            this.dwFile.Location = new System.Drawing.Point(0, 16);
            this.dwFile.Name = "dwFile";
            this.helpProvider.SetShowHelp(this.dwFile, true);
            this.dwFile.Size = new System.Drawing.Size(239, 300);
            this.dwFile.TabImage = global::QuanoZa.Properties.Resources.HMIFiles16x16;
            this.dwFile.TabIndex = 0;
            this.dwFile.TabText = "Files";
            this.dwFile.Text = "Files for HMI";
            // 
            // lvFile
            // 
            this.lvFile.AllowColumnReorder = true;
            this.lvFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName});
            this.lvFile.ContextMenuStrip = this.ctxFile;
            this.lvFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFile.DoubleClickActivation = false;
            this.lvFile.EditorType = ListViewEx.ListViewEx.EditorTypeEnum.TextBox;
            this.lvFile.FullRowSelect = true;
            this.lvFile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFile.Location = new System.Drawing.Point(1, 1);
            this.lvFile.Name = "lvFile";
            this.lvFile.Size = new System.Drawing.Size(237, 298);
            this.lvFile.SortableColumns = null;
            this.lvFile.TabIndex = 4;
            this.lvFile.UseCompatibleStateImageBehavior = false;
            this.lvFile.View = System.Windows.Forms.View.Details;
            this.lvFile.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvFile_ItemSelectionChanged);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 156;
            // 
            // ctxFile
            // 
            this.ctxFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            toolStripSeparator1,
            this.btnGenerate,
            this.btnCompress});
            this.ctxFile.Name = "ctxFile";
            this.ctxFile.Size = new System.Drawing.Size(157, 76);
            this.ctxFile.Opening += new System.ComponentModel.CancelEventHandler(this.ctxFile_Opening);
            // 
            // btnOpen
            // 
            this.btnOpen.Image = global::QuanoZa.Properties.Resources.Open16x16;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.btnOpen.Size = new System.Drawing.Size(156, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "opens a HMI database to edit";
            this.btnOpen.Visible = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Image = global::QuanoZa.Properties.Resources.HMIGenerate16x16;
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.G;
            this.btnGenerate.Size = new System.Drawing.Size(156, 22);
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.ToolTipText = "Generate HMI files for download";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnCompress
            // 
            this.btnCompress.Image = global::QuanoZa.Properties.Resources.ZipFolder16x16;
            this.btnCompress.Name = "btnCompress";
            this.btnCompress.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.btnCompress.Size = new System.Drawing.Size(156, 22);
            this.btnCompress.Text = "Compress";
            this.btnCompress.Click += new System.EventHandler(this.btnCompress_Click);
            // 
            // dwConfig
            // 
            this.dwConfig.AllowClose = false;
            this.dwConfig.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwConfig.Controls.Add(this.txtEndBF);
            this.dwConfig.Controls.Add(this.txtStartBF);
            this.dwConfig.Controls.Add(this.lblBigFont);
            this.dwConfig.Controls.Add(gbLatin);
            this.dwConfig.Controls.Add(gbUnicode);
            this.dwConfig.Controls.Add(this.cbVersion);
            this.dwConfig.Controls.Add(lblVersion);
            dockingRules1.AllowDockBottom = false;
            dockingRules1.AllowDockLeft = true;
            dockingRules1.AllowDockRight = true;
            dockingRules1.AllowDockTop = false;
            dockingRules1.AllowFloat = true;
            dockingRules1.AllowTab = false;
            this.dwConfig.DockingRules = dockingRules1;
            this.dwConfig.FloatingSize = new System.Drawing.Size(285, 300);
            this.dwConfig.Guid = new System.Guid("47910af2-ad2a-4fef-b183-06809c431d33");
            this.helpProvider.SetHelpKeyword(this.dwConfig, "10203");
            this.helpProvider.SetHelpNavigator(this.dwConfig, System.Windows.Forms.HelpNavigator.TopicId);
            this.dwConfig.Location = new System.Drawing.Point(0, 16);
            this.dwConfig.Name = "dwConfig";
            this.helpProvider.SetShowHelp(this.dwConfig, true);
            this.dwConfig.Size = new System.Drawing.Size(239, 300);
            this.dwConfig.TabImage = global::QuanoZa.Properties.Resources.HMIConfiguration16x16;
            this.dwConfig.TabIndex = 0;
            this.dwConfig.TabText = "Configuration";
            this.dwConfig.Text = "Configuration for HMI";
            // 
            // txtEndBF
            // 
            this.txtEndBF.Location = new System.Drawing.Point(172, 210);
            this.txtEndBF.Name = "txtEndBF";
            this.txtEndBF.Size = new System.Drawing.Size(55, 20);
            this.txtEndBF.TabIndex = 22;
            this.txtEndBF.Text = "0xFFF0";
            this.txtEndBF.TextChanged += new System.EventHandler(this.txtEndBF_TextChanged);
            // 
            // txtStartBF
            // 
            this.txtStartBF.Location = new System.Drawing.Point(110, 210);
            this.txtStartBF.Name = "txtStartBF";
            this.txtStartBF.Size = new System.Drawing.Size(55, 20);
            this.txtStartBF.TabIndex = 21;
            this.txtStartBF.Text = "0x200";
            this.txtStartBF.TextChanged += new System.EventHandler(this.txtStartBF_TextChanged);
            // 
            // lblBigFont
            // 
            this.lblBigFont.AutoSize = true;
            this.lblBigFont.Location = new System.Drawing.Point(8, 213);
            this.lblBigFont.Name = "lblBigFont";
            this.lblBigFont.Size = new System.Drawing.Size(81, 13);
            this.lblBigFont.TabIndex = 20;
            this.lblBigFont.Text = "Big Font Range";
            // 
            // cbVersion
            // 
            this.cbVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVersion.FormattingEnabled = true;
            this.cbVersion.Location = new System.Drawing.Point(59, 6);
            this.cbVersion.Name = "cbVersion";
            this.cbVersion.Size = new System.Drawing.Size(84, 21);
            this.cbVersion.TabIndex = 16;
            this.cbVersion.SelectedIndexChanged += new System.EventHandler(this.cbVersion_SelectedIndexChanged);
            // 
            // sandDockManager
            // 
            this.sandDockManager.DockSystemContainer = this;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            // 
            // ctxWindow
            // 
            this.ctxWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFloat,
            this.btnDock,
            this.btnAutoHide});
            this.ctxWindow.Name = "ctxWindow";
            this.ctxWindow.Size = new System.Drawing.Size(122, 70);
            this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
            // 
            // btnFloat
            // 
            this.btnFloat.Name = "btnFloat";
            this.btnFloat.Size = new System.Drawing.Size(121, 22);
            this.btnFloat.Text = "&Float";
            this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
            // 
            // btnDock
            // 
            this.btnDock.Name = "btnDock";
            this.btnDock.Size = new System.Drawing.Size(121, 22);
            this.btnDock.Text = "&Dock";
            this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
            // 
            // btnAutoHide
            // 
            this.btnAutoHide.Name = "btnAutoHide";
            this.btnAutoHide.Size = new System.Drawing.Size(121, 22);
            this.btnAutoHide.Text = "&Auto Hide";
            this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
            // 
            // dockContainer1
            // 
            this.dockContainer1.ContentSize = 239;
            this.dockContainer1.Controls.Add(this.dwFile);
            this.dockContainer1.Controls.Add(this.dwConfig);
            this.dockContainer1.Controls.Add(this.dwWeb);
            this.dockContainer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                this.dwFile,
                this.dwConfig,
                this.dwWeb}, this.dwFile)});
            this.dockContainer1.Location = new System.Drawing.Point(0, 0);
            this.dockContainer1.Manager = this.sandDockManager;
            this.dockContainer1.Name = "dockContainer1";
            this.dockContainer1.Size = new System.Drawing.Size(243, 340);
            this.dockContainer1.TabIndex = 6;
            // 
            // dwWeb
            // 
            this.dwWeb.AllowClose = false;
            this.dwWeb.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwWeb.Controls.Add(this.cbxLang);
            this.dwWeb.Controls.Add(this.lblLang);
            this.dwWeb.Controls.Add(this.btnBgColor);
            this.dwWeb.Controls.Add(this.lblBgColor);
            this.dwWeb.Controls.Add(this.tbFontSize);
            this.dwWeb.Controls.Add(this.lblFontSize);
            this.dwWeb.Controls.Add(this.tbPicture);
            this.dwWeb.Controls.Add(this.lblPicture);
            this.dwWeb.Controls.Add(this.tbUrl);
            this.dwWeb.Controls.Add(this.lblUrl);
            this.dwWeb.Controls.Add(this.tbTitle);
            this.dwWeb.Controls.Add(this.lblTitle);
            dockingRules2.AllowDockBottom = false;
            dockingRules2.AllowDockLeft = true;
            dockingRules2.AllowDockRight = true;
            dockingRules2.AllowDockTop = false;
            dockingRules2.AllowFloat = true;
            dockingRules2.AllowTab = false;
            this.dwWeb.DockingRules = dockingRules2;
            this.dwWeb.Guid = new System.Guid("fae3ce1a-37c9-40cd-a58b-b29a03121ca8");
            this.helpProvider.SetHelpKeyword(this.dwWeb, "10204");
            this.helpProvider.SetHelpNavigator(this.dwWeb, System.Windows.Forms.HelpNavigator.TopicId);
            this.dwWeb.Location = new System.Drawing.Point(0, 0);
            this.dwWeb.Name = "dwWeb";
            this.helpProvider.SetShowHelp(this.dwWeb, true);
            this.dwWeb.Size = new System.Drawing.Size(239, 300);
            this.dwWeb.TabImage = global::QuanoZa.Properties.Resources.HMIWeb16x16;
            this.dwWeb.TabIndex = 0;
            this.dwWeb.TabText = "Web";
            this.dwWeb.Text = "Web Configuration for HMI";
            // 
            // cbxLang
            // 
            this.cbxLang.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbxLang.FormattingEnabled = true;
            this.cbxLang.Location = new System.Drawing.Point(70, 140);
            this.cbxLang.Name = "cbxLang";
            this.cbxLang.Size = new System.Drawing.Size(164, 21);
            this.cbxLang.TabIndex = 13;
            this.cbxLang.Text = "All";
            this.cbxLang.SelectedIndexChanged += new System.EventHandler(this.cbxLang_SelectedIndexChanged);
            // 
            // btnBgColor
            // 
            this.btnBgColor.Location = new System.Drawing.Point(111, 113);
            this.btnBgColor.Name = "btnBgColor";
            this.btnBgColor.Size = new System.Drawing.Size(44, 21);
            this.btnBgColor.TabIndex = 11;
            this.btnBgColor.Text = "...";
            this.btnBgColor.UseVisualStyleBackColor = true;
            this.btnBgColor.Click += new System.EventHandler(this.btnBgColor_Click);
            // 
            // tbFontSize
            // 
            this.tbFontSize.Location = new System.Drawing.Point(69, 85);
            this.tbFontSize.Name = "tbFontSize";
            this.tbFontSize.Size = new System.Drawing.Size(40, 20);
            this.tbFontSize.TabIndex = 9;
            this.tbFontSize.Text = "20";
            this.tbFontSize.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // tbPicture
            // 
            this.tbPicture.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbPicture.Location = new System.Drawing.Point(60, 61);
            this.tbPicture.Name = "tbPicture";
            this.tbPicture.Size = new System.Drawing.Size(174, 20);
            this.tbPicture.TabIndex = 7;
            this.tbPicture.Text = "Siemens.png";
            this.tbPicture.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // tbUrl
            // 
            this.tbUrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbUrl.Location = new System.Drawing.Point(60, 36);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.Size = new System.Drawing.Size(174, 20);
            this.tbUrl.TabIndex = 5;
            this.tbUrl.Text = "http://www.siemens.com";
            this.tbUrl.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbTitle.Location = new System.Drawing.Point(60, 11);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(174, 20);
            this.tbTitle.TabIndex = 3;
            this.tbTitle.Text = "Siemens AG";
            this.tbTitle.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // tabHMI
            // 
            this.tabHMI.Controls.Add(this.tpEdit);
            this.tabHMI.Controls.Add(this.tpLang);
            this.tabHMI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tabHMI, "");
            this.tabHMI.Location = new System.Drawing.Point(243, 0);
            this.tabHMI.Name = "tabHMI";
            this.tabHMI.Renderer = new TD.SandDock.Rendering.Office2003Renderer();
            this.helpProvider.SetShowHelp(this.tabHMI, false);
            this.tabHMI.Size = new System.Drawing.Size(565, 340);
            this.tabHMI.TabIndex = 7;
            // 
            // tpEdit
            // 
            this.tpEdit.Controls.Add(this.axEditor);
            this.helpProvider.SetHelpKeyword(this.tpEdit, "10205");
            this.helpProvider.SetHelpNavigator(this.tpEdit, System.Windows.Forms.HelpNavigator.TopicId);
            this.tpEdit.Location = new System.Drawing.Point(4, 32);
            this.tpEdit.Name = "tpEdit";
            this.helpProvider.SetShowHelp(this.tpEdit, true);
            this.tpEdit.Size = new System.Drawing.Size(557, 304);
            this.tpEdit.TabIndex = 0;
            this.tpEdit.Text = "Editor";
            // 
            // axEditor
            // 
            this.axEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axEditor.Location = new System.Drawing.Point(0, 0);
            this.axEditor.Name = "axEditor";
            this.axEditor.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axEditor.OcxState")));
            this.axEditor.Size = new System.Drawing.Size(557, 304);
            this.axEditor.TabIndex = 6;
            this.axEditor.Error += new AxRAINBOWHMILib._DRainbowHMIEditorEvents_ErrorEventHandler(this.axEditor_Error);
            this.axEditor.DoCreate += new AxRAINBOWHMILib._DRainbowHMIEditorEvents_DoCreateEventHandler(this.axEditor_DoCreate);
            this.axEditor.ReadyStateChange += new AxRAINBOWHMILib._DRainbowHMIEditorEvents_ReadyStateChangeEventHandler(this.axEditor_ReadyStateChange);
            this.axEditor.ControlModified += new AxRAINBOWHMILib._DRainbowHMIEditorEvents_ControlModifiedEventHandler(this.axEditor_ControlModified);
            // 
            // tpLang
            // 
            this.tpLang.Controls.Add(this.languageEditor);
            this.helpProvider.SetHelpKeyword(this.tpLang, "10206");
            this.helpProvider.SetHelpNavigator(this.tpLang, System.Windows.Forms.HelpNavigator.TopicId);
            this.tpLang.Location = new System.Drawing.Point(4, 32);
            this.tpLang.Name = "tpLang";
            this.helpProvider.SetShowHelp(this.tpLang, true);
            this.tpLang.Size = new System.Drawing.Size(557, 304);
            this.tpLang.TabIndex = 1;
            this.tpLang.Text = "Language";
            // 
            // languageEditor
            // 
            this.languageEditor.AllowDrop = true;
            this.languageEditor.CSVFile = "";
            this.languageEditor.Delimiters = "\t";
            this.languageEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.languageEditor.Header = new string[0];
            this.helpProvider.SetHelpKeyword(this.languageEditor, "10206");
            this.helpProvider.SetHelpNavigator(this.languageEditor, System.Windows.Forms.HelpNavigator.TopicId);
            this.languageEditor.Location = new System.Drawing.Point(0, 0);
            this.languageEditor.Name = "languageEditor";
            this.languageEditor.Quotes = "\"";
            this.helpProvider.SetShowHelp(this.languageEditor, true);
            this.languageEditor.Size = new System.Drawing.Size(557, 304);
            this.languageEditor.TabIndex = 0;
            this.languageEditor.FileChanged += new System.EventHandler<FileChangedEventArgs>(this.languageEditor_FileChanged);
            // 
            // HMIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabHMI);
            this.Controls.Add(this.dockContainer1);
            this.Name = "HMIControl";
            this.Size = new System.Drawing.Size(808, 340);
            gbLatin.ResumeLayout(false);
            gbLatin.PerformLayout();
            gbUnicode.ResumeLayout(false);
            gbUnicode.PerformLayout();
            this.dwFile.ResumeLayout(false);
            this.ctxFile.ResumeLayout(false);
            this.dwConfig.ResumeLayout(false);
            this.dwConfig.PerformLayout();
            this.ctxWindow.ResumeLayout(false);
            this.dockContainer1.ResumeLayout(false);
            this.dwWeb.ResumeLayout(false);
            this.dwWeb.PerformLayout();
            this.tabHMI.ResumeLayout(false);
            this.tpEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axEditor)).EndInit();
            this.tpLang.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Property functions
        /// <summary>set caption text for message boxes</summary>
        [Browsable(true), Category(PropertyCategory), Description("Set caption text for message boxes.")]
        public override string Text
        {
            // Only the setter is overridden: the value becomes the header for every log entry
            // written by this control.
            set
            {
                strText = value;
            }
        }

        /// <summary>flag for control modified</summary>
        [Category(PropertyCategory), Description("Determines if control has been modified."), Browsable(false)]
        public bool Modified
        {
            get
            {
                return this.bIsModified;
            }
            set
            {
                // Every assignment raises ControlModified, including false, so a host that resets
                // the flag after saving is notified as well.
                this.bIsModified = value;
                this.OnControlModified(this.bIsModified);
            }
        }

        /// <summary>set help namespace for the help provider</summary>
        [Browsable(false), Category(PropertyCategory), Description("set help namespace for dialog")]
        public string HelpNamespace
        {
            get
            {
                return helpProvider.HelpNamespace;
            }
            set
            {
                // Null or empty values are ignored, so an existing help file setting is kept.
                if (!string.IsNullOrEmpty(value))
                {
                    helpProvider.HelpNamespace = value;
                }
            }
        }

        /// <summary>set connection state</summary>
        [Browsable(false), Category(PropertyCategory), Description("set control according to connection state")]
        public bool Online
        {
            set
            {
                this.bOnline = value;
            }
        }

        /// <summary>directory where the files for saving should be located</summary>
        [Browsable(false), Category(PropertyCategory), Description("Set directory where parameter files should be saved.")]
        public string Directory
        {
            set
            {
                // Derives the three working folders, e.g. a value of Proj gives Proj\Input,
                // Proj\Output and Proj\Cache. Set it before Start, because the file list, the web
                // config and every generated path read these fields.
                this.strInputDir = System.IO.Path.Combine(value, "Input");
                this.strOutputDir = System.IO.Path.Combine(value, "Output");
                this.strCacheDir = System.IO.Path.Combine(value, "Cache");
            }
        }

        /// <summary>set language id for Browser</summary>
        [Category(PropertyCategory), Description("Set language id for Browser."), Browsable(false)]
        public int Language
        {
            set
            {
                axEditor.Language = value;
            }
        }

        /// <summary>set list of languages for Web application</summary>
        [Category(PropertyCategory), Description("Set languages for Web."), Browsable(false)]
        public string[] Languages
        {
            set
            {
                SetLanguages(value);
            }
        }

        /// <summary>figure out selected language</summary>
        [Browsable(false), Category(PropertyCategory), Description("language for Web HMI.")]
        public int WebLanguage
        {
            get
            {
                // -2 is returned when nothing is selected. It is also the id of the "All" entry
                // that SetLanguages puts first, so both cases give the same value to
                // CreateWebPages.
                int iLang = -2;

                int i = this.cbxLang.SelectedIndex;
                if (i >= 0)
                {
                    LanguageItem item = this.cbxLang.Items[i] as LanguageItem;
                    iLang = item.Id;
                }
                return iLang;
            }
            set
            {
                // Disabling the control while the selection changes keeps
                // cbxLang_SelectedIndexChanged from marking the control modified.
                this.Enabled = false;
                int index = -1;
                for (int i = 0; i < this.cbxLang.Items.Count; i++)
                {
                    LanguageItem item = this.cbxLang.Items[i] as LanguageItem;
                    if (item.Id == value)
                    {
                        index = i;
                        break;
                    }
                }
                // If no entry has the requested id, the current selection stays as it is.
                if (index >= 0)
                {
                    this.cbxLang.SelectedIndex = index;
                }
                this.Enabled = true;
            }
        }

        /// <summary>set file name for object type information</summary>
        [Category(PropertyCategory), Description("File names for object type information."), Browsable(false)]
        public string ObjTypeInfoFile
        {
            get
            {
                return this.strObjTypeInfo;
            }
            set
            {
                // Null or empty values keep the previous name. LoadDatabase resolves the stored
                // name against the Cache folder each time a database is opened.
                if (!string.IsNullOrEmpty(value))
                {
                    this.strObjTypeInfo = value;
                }
            }
        }

        /// <summary>set file name for object type description</summary>
        [Category(PropertyCategory), Description("File names for object type description."), Browsable(false)]
        public string ObjTypeDescFile
        {
            get
            {
                return this.strObjTypeDesc;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.strObjTypeDesc = value;
                }
            }
        }

        /// <summary>set file name for object instances</summary>
        [Category(PropertyCategory), Description("File names for object instance data."), Browsable(false)]
        public string ObjInstDataFile
        {
            get
            {
                return this.strObjInstData;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.strObjInstData = value;
                }
            }
        }

        /// <summary>set file name for language support</summary>
        [Category(PropertyCategory), Description("File name for language support file for objects."), Browsable(false)]
        public string LangObjFile
        {
            set
            {
                // Empty clears the editor's file; otherwise the name is resolved against the Cache
                // folder, while LangMemFile below resolves against the Input folder.
                if (string.IsNullOrEmpty(value))
                {
                    axEditor.LangObjFile = string.Empty;
                }
                else
                {
                    axEditor.LangObjFile = ProjectInfo.BuildFilesWithFolder(this.strCacheDir, value);
                }
            }
        }

        /// <summary>set file name for language support</summary>
        [Category(PropertyCategory), Description("File name for language support file for members."), Browsable(false)]
        public string LangMemFile
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    axEditor.LangMemFile = string.Empty;
                }
                else
                {
                    axEditor.LangMemFile = ProjectInfo.BuildFilesWithFolder(this.strInputDir, value);
                }
            }
        }

        /// <summary>set object id to select</summary>
        [Category(PropertyCategory), Description("Set and get object id for selection."), Browsable(false)]
        public string ObjectId
        {
            get
            {
                return axEditor.ObjectId;
            }
            set
            {
                axEditor.ObjectId = value;
            }
        }

        /// <summary>version value</summary>
        [Category(PropertyCategory), Description("Version for HMI configuration file"), Browsable(false)]
        public int Version
        {
            get
            {
                return iVersion;
            }
            set
            {
                // EvalVersion reads this to preselect a version, and DoCreate casts it to short
                // for every generation call; set it before Start.
                iVersion = value;
            }
        }

        /// <summary>target value</summary>
        [Category(PropertyCategory), Description("current Target"), Browsable(false)]
        public int Target
        {
            set
            {
                // Chooses which target element EvalVersion reads from Version.xml; set it before
                // Start.
                iTarget = value;
            }
        }

        /// <summary>latin character set</summary>
        [Category(PropertyCategory), Description("character set for latin fonts."), Browsable(false)]
        public int LatinCharset
        {
            get
            {
                return iLatinCS;
            }
            set
            {
                // Preselects the latin character set when EvalCharsets runs; the combo handler
                // then overwrites it with the chosen entry's id.
                iLatinCS = value;
            }
        }

        /// <summary>unicode character set</summary>
        [Category(PropertyCategory), Description("character set for unicode fonts."), Browsable(false)]
        public int UnicodeCharset
        {
            get
            {
                return iUnicodeCS;
            }
            set
            {
                iUnicodeCS = value;
            }
        }

        /// <summary>latin font</summary>
        [Category(PropertyCategory), Description("current font used for latin character set."), Browsable(false)]
        public string LatinFont
        {
            get
            {
                return this.strLatinFont;
            }
            set
            {
                // The stored name is matched against the enumerated fonts when the character set
                // changes. Setting it later does not change the combo selection by itself.
                this.strLatinFont = value;
            }
        }

        /// <summary>unicode font</summary>
        [Category(PropertyCategory), Description("current font used for unicode character set."), Browsable(false)]
        public string UnicodeFont
        {
            get
            {
                return this.strUnicodeFont;
            }
            set
            {
                this.strUnicodeFont = value;
            }
        }

        /// <summary>language configuration</summary>
        [Category(PropertyCategory), Description("needed to build character sets from language configuration."), Browsable(false)]
        public string[] LanguageConfiguration
        {
            set
            {
                // Null leaves strObjFile unchanged.
                if (!object.ReferenceEquals(null, value))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < value.Length; i++)
                    {
                        // Each entry is a '|'-separated record. Only records with at least four
                        // fields, a first field above zero and a non-empty third field contribute,
                        // e.g. "1|a|Obj|b" adds Obj.csv while "0|a|Obj|b" adds nothing.
                        string[] array = value[i].Split(new char[] { '|' });
                        if (array.Length >= 4)
                        {
                            if (ConvertString.ToInt(array[0]) > 0)
                            {
                                if (!string.IsNullOrEmpty(array[2]))
                                {
                                    list.Add(array[2] + ".csv"); // object name
                                }
                            }
                        }
                    }
                    // The collected names are resolved against the Input folder, so Directory must
                    // be set first. DoCreate passes the result to CreateCharacterSetFile to build
                    // the object character sets.
                    this.strObjFile = ProjectInfo.BuildFilesWithFolder(this.strInputDir, list.ToArray());
                }
            }
        }

        /// <summary>language file is generated with member</summary>
        [Category(PropertyCategory), Description("language file is generated with member."), Browsable(false)]
        public bool LanguageGenMember
        {
            set
            {
                // When true, DoCreate also builds character sets from strMemFile.
                this.bUseMemGen = value;
            }
        }

        /// <summary>language configuration</summary>
        [Category(PropertyCategory), Description("language member file."), Browsable(false)]
        public string CurrentMemConfig
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.strMemFile = string.Empty;
                }
                else
                {
                    // Appends .csv to the given name, e.g. Mem becomes Mem.csv in the Input
                    // folder.
                    this.strMemFile = ProjectInfo.BuildFilesWithFolder(this.strInputDir, value + ".csv");
                }
            }
        }

        /// <summary>path to projet OEM</summary>
        [Category(PropertyCategory), Description("set OEM project directory"), Browsable(false)]
        public string ProjectPathOEM
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.strPathOEM = string.Empty;
                }
                else
                {
                    // OEM mode is on only when the trimmed folder contains OEM.rnp; otherwise the
                    // path is cleared. Every method that tests strPathOEM then leaves out the OEM,
                    // system and DM files.
                    this.strPathOEM = value.Trim();
                    string strFilePath = System.IO.Path.Combine(this.strPathOEM, "OEM.rnp");
                    if (!System.IO.File.Exists(strFilePath))
                    {
                        this.strPathOEM = string.Empty;
                    }
                }
                // The web settings window is enabled only in OEM mode, because DoCreate builds web
                // pages and the cab file only then.
                this.dwWeb.Enabled = !string.IsNullOrEmpty(this.strPathOEM);
            }
        }

        /// <summary>start font range</summary>
        [Category(PropertyCategory), Description("start point of big font range"), Browsable(false)]
        public int BigFontStart
        {
            get
            {
                // Parses the text box through ConvertString.ToInt; DoCreate passes the result to
                // SetBigFontRange.
                return ConvertString.ToInt(this.txtStartBF.Text);
            }
            set
            {
                // Writes "0x" plus at least four upper-case hex digits, e.g. 512 becomes 0x0200
                // and 70000 becomes 0x11170.
                this.txtStartBF.Text = "0x" + value.ToString("X4"); //4 digit hex
            }
        }

        /// <summary>end font range</summary>
        [Category(PropertyCategory), Description("end point of big font range"), Browsable(false)]
        public int BigFontEnd
        {
            get
            {
                return ConvertString.ToInt(this.txtEndBF.Text);
            }
            set
            {
                // Same format as BigFontStart. Setting either one raises TextChanged, which marks
                // the control modified while it is enabled.
                this.txtEndBF.Text = "0x" + value.ToString("X4"); //4 digit hex
            }
        }
        #endregion

        #region Public functions
        /// <summary>set communication interface</summary>
        [Description("set communication interface.")]
        public void SetInterface(Object oCom)
        {
            // Hands the communication object to the editor unchanged.
            axEditor.SetInterface(oCom);
        }

        /// <summary>start reading of values</summary>
        [Description("start reading values and read database")]
        public void Start()
        {
            // Refills the file list and opens its first entry. That is the bold user database when
            // the Input folder exists, otherwise the OEM database if OEM mode is on.
            FillFile();
            if (lvFile.Items.Count > 0)
            {
                LoadDatabase(lvFile.Items[0]);
            }
            // load version informations
            this.Enabled = false;
            // The control is disabled around these fills so that the SelectedIndexChanged and
            // TextChanged handlers they trigger do not set Modified. Versions come first, then
            // character sets, whose handlers also fill the font combos.
            EvalVersion();
            // load character sets informations
            EvalCharsets();
            // load web configuration
            LoadWebConfig();
            this.Enabled = true;
        }

        /// <summary>set standard values</summary>
        [Description("empty lists")]
        public void Stop()
        {
            // Clearing the editor's database is the only reset done here; the lists and combo
            // boxes keep their contents.
            this.axEditor.Database = "";
        }

        /// <summary>save database</summary>
        [Description("save database")]
        public void Save()
        {
            // Each editor is saved only when enabled, that is, only when LoadDatabase found
            // something for it to open.
            if (this.axEditor.Enabled)
            {
                this.axEditor.Save();
            }
            if (this.languageEditor.Enabled)
            {
                this.languageEditor.Save(true);
            }
            // Web settings are written back to HMI.xml only if that file already exists.
            this.SaveWebConfig();
            if (ControlSaved != null)
            {
                // ControlSaved fires only when there were unsaved changes; Modified itself is not
                // reset here.
                if (Modified)
                    ControlSaved();
            }
        }

        /// <summary>update language files</summary>
        [Description("update language files")]
        public void UpdateLanguage()
        {
            // Relies on astrHeader, which only SetLanguages fills. Called before Languages is set,
            // it ends in an exception that SetHeaderIntoFiles logs.
            this.SetHeaderIntoFiles();
        }

        /// <summary>dock window before disposing</summary>
        [Description("dock window to frame.")]
        public void ResetLayout()
        {
            // Restores the arrangement captured in the constructor.
            sandDockManager.SetLayout(strLayout);
        }
        #endregion

        #region Private functions
        /// <summary>put current header into files</summary>
        private void SetHeaderIntoFiles()
        {
            // Builds HMI_Lang.csv from the user database name and places it in the Output folder.
            // In OEM mode the DM, OEM and system language files of the OEM HMI folder are appended
            // as a comma-joined list.
            string strFile = string.Format(LanguageFileFormat, System.IO.Path.GetFileNameWithoutExtension(DatabaseUserFile));
            string strInput = strFile;
            strInput = ProjectInfo.BuildFilesWithFolder(this.strOutputDir, strInput);
            if (!string.IsNullOrEmpty(this.strPathOEM))
            {
                string strOutPath = this.strPathOEM;
                string strOutput = LanguageDmFile + ',' + LanguageOemFile + ',' + LanguageSystemFile;
                strOutput = ProjectInfo.BuildFilesWithFolder(System.IO.Path.Combine(strOutPath, "HMI"), strOutput);
                strInput = strInput + ',' + strOutput;
            }
            try
            {
                // One CSV object is reused for all files in the list.
                RAINBOWAPPSRVLib.IRainbowCSV2 oCSV = new RAINBOWAPPSRVLib.RainbowCSV();
                string[] astrFiles = strInput.Split(new char[] { ',' });
                for (int i = 0; i < astrFiles.Length; i++)
                {
                    oCSV.Read(astrFiles[i]);
                    // The column count of row 0 is taken before the header is written, so it
                    // reflects the file as it was read.
                    int iColumnCount = oCSV.get_ColumnCount(0);
                    int iColumn = 0;
                    // Overwrites row 0 from column 0 onward with the current header names.
                    while (iColumn < astrHeader.Length)
                    {
                        oCSV.set_Item(0, iColumn, astrHeader[iColumn]);
                        iColumn++;
                    }
                    // Removes surplus columns at one fixed index, because after each Erase the
                    // next column moves into that position. E.g. a 5-name header on a 7-column
                    // file erases at index 5 twice.
                    int iEraseColumn = iColumn;
                    while (iColumn < iColumnCount)
                    {
                        oCSV.Erase(-1, iEraseColumn);
                        iColumn++;
                    }
                    oCSV.Write("");
                }
            }
            catch (Exception ex)
            {
                // Any exception stops processing of the remaining files and is only logged.
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
        }

        /// <summary>file names into listview</summary>
        private void FillFile()
        {
            // The list is rebuilt from the fixed file names, not from a directory scan.
            lvFile.Items.Clear();
            if (System.IO.Directory.Exists(this.strInputDir))
            {
                string dbFile = System.IO.Path.GetFileNameWithoutExtension(DatabaseUserFile);
                ListViewItem lvItem = new ListViewItem(dbFile);
                // Bold marks the user database. LoadDatabase, btnGenerate_Click and
                // ctxFile_Opening test Font.Bold to tell it apart from the OEM-folder databases.
                lvItem.Font = new Font(lvItem.Font, FontStyle.Bold);
                lvFile.Items.Add(lvItem);
            }
            // The three OEM-folder databases are listed without checking that their files exist.
            if (!string.IsNullOrEmpty(this.strPathOEM))
            {
                string dbFile = System.IO.Path.GetFileNameWithoutExtension(DatabaseOemFile);
                lvFile.Items.Add(dbFile);
                dbFile = System.IO.Path.GetFileNameWithoutExtension(DatabaseSystemFile);
                lvFile.Items.Add(dbFile);
                dbFile = System.IO.Path.GetFileNameWithoutExtension(DatabaseDmFile);
                lvFile.Items.Add(dbFile);
            }
            lvFile.AutoResizeColumn(this.colName.Index, ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>evaluate version xml file</summary>
        private void EvalVersion()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, the document loads without fetching external DTDs or entities.
            xmlDoc.XmlResolver = null;
            try
            {
                string strFilePath = System.IO.Path.Combine(ProjectInfo.TemplateDirectory, "Version.xml");
                // Without Version.xml in the template folder, the version combo keeps whatever it
                // had.
                if (!System.IO.File.Exists(strFilePath))
                {
                    //version not available
                    return;
                }
                xmlDoc.Load(strFilePath);

                // The combo and listVersion are cleared together so their indexes keep matching.
                this.cbVersion.Items.Clear();
                this.listVersion.Clear();
                XmlElement xmlRoot = xmlDoc.DocumentElement;
                if (xmlRoot != null)
                {
                    XmlNodeList xmlNodeList = xmlRoot.GetElementsByTagName("HMI");
                    if (xmlNodeList != null && xmlNodeList.Count > 0)
                    {
                        XmlElement xmlHMI = xmlNodeList[0] as XmlElement;
                        XmlNodeList xmlListTargets = xmlHMI.GetElementsByTagName("target");
                        XmlElement xmlTarget = null;
                        XmlElement xmlTargetDefault = null;
                        // Walks the target elements: one whose id equals iTarget is used, and
                        // failing that, the element with id 0. E.g. with ids 0 and 2, iTarget 5
                        // uses id 0, while iTarget 2 stops the loop on id 2.
                        for (int iTarget = 0; iTarget < xmlListTargets.Count; iTarget++)
                        {
                            xmlTarget = xmlListTargets[iTarget] as XmlElement;
                            string strId = xmlTarget.Attributes["id"].Value;
                            // A missing id attribute or a non-numeric value throws; the exception
                            // is logged and the combo stays partly filled.
                            int id = Convert.ToInt32(strId);
                            if (id == 0)
                            {
                                xmlTargetDefault = xmlTarget;
                            }
                            if (id == this.iTarget)
                            {
                                break;
                            }
                            else
                            {
                                // Cleared so that a loop ending without a match leaves null, which
                                // triggers the fallback below.
                                xmlTarget = null;
                            }
                        }
                        if (xmlTarget == null)
                        {
                            xmlTarget = xmlTargetDefault;
                        }
                        if (xmlTarget != null)
                        {
                            int iSelectedVersion = -1;
                            XmlNodeList xmlListVersions = xmlTarget.GetElementsByTagName("version");
                            for (int iVersion = 0; iVersion < xmlListVersions.Count; iVersion++)
                            {
                                XmlElement xmlVersion = xmlListVersions[iVersion] as XmlElement;
                                ItemNumber item;
                                item.strText = xmlVersion.Attributes["name"].Value;
                                item.iNumber = Convert.ToInt32(xmlVersion.Attributes["id"].Value);
                                this.listVersion.Add(item);
                                this.cbVersion.Items.Add(item.strText);
                                // Remembers the entry whose id matches the configured version.
                                if (item.iNumber == this.iVersion)
                                {
                                    iSelectedVersion = iVersion;
                                }
                            }
                            if (iSelectedVersion < 0)
                            {
                                // Without a match the last version is selected. E.g. ids 1, 2 and
                                // 3 with iVersion 7 select index 2, and the handler then sets
                                // iVersion to 3. With no version elements the index becomes -1 and
                                // nothing is selected.
                                iSelectedVersion = xmlListVersions.Count - 1;
                            }
                            // Setting the index raises cbVersion_SelectedIndexChanged, which
                            // copies the entry's id into iVersion.
                            this.cbVersion.SelectedIndex = iSelectedVersion;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
        }

        /// <summary>evaluate character sets from version xml file</summary>
        private void EvalCharsets()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                string strFilePath = System.IO.Path.Combine(ProjectInfo.TemplateDirectory, "Version.xml");
                if (!System.IO.File.Exists(strFilePath))
                {
                    //version not available
                    return;
                }
                xmlDoc.Load(strFilePath);

                this.cbLatinCharSet.Items.Clear();
                this.cbUnicodeCharSet.Items.Clear();
                XmlElement xmlRoot = xmlDoc.DocumentElement;
                if (xmlRoot != null)
                {
                    XmlNodeList xmlNodeList = xmlRoot.GetElementsByTagName("HMI");
                    if (xmlNodeList != null && xmlNodeList.Count > 0)
                    {
                        XmlElement xmlHMI = xmlNodeList[0] as XmlElement;
                        int iSelectedLatin = -1;
                        int iSelectedUnicode = -1;
                        // Every charset element feeds both combos, so the latin and unicode boxes
                        // offer the same list.
                        XmlNodeList xmlListVersions = xmlHMI.GetElementsByTagName("charset");
                        for (int iVersion = 0; iVersion < xmlListVersions.Count; iVersion++)
                        {
                            XmlElement xmlVersion = xmlListVersions[iVersion] as XmlElement;
                            ItemNumber item;
                            item.strText = xmlVersion.Attributes["name"].Value;
                            item.iNumber = Convert.ToInt32(xmlVersion.Attributes["id"].Value);
                            this.listLatinCS.Add(item);
                            this.cbLatinCharSet.Items.Add(item.strText);
                            this.listUnicodeCS.Add(item);
                            this.cbUnicodeCharSet.Items.Add(item.strText);
                            if (item.iNumber == this.iLatinCS)
                            {
                                iSelectedLatin = iVersion;
                            }
                            if (item.iNumber == this.iUnicodeCS)
                            {
                                iSelectedUnicode = iVersion;
                            }
                        }
                        // Without a match, the second entry of the list is chosen.
                        if (iSelectedLatin < 0)
                        {
                            iSelectedLatin = 1;
                        }
                        if (iSelectedUnicode < 0)
                        {
                            iSelectedUnicode = 1;
                        }
                        // These assignments raise the character-set handlers, which fill the font
                        // combos for the chosen sets.
                        this.cbLatinCharSet.SelectedIndex = iSelectedLatin;
                        this.cbUnicodeCharSet.SelectedIndex = iSelectedUnicode;
                    }
                }
            }
            catch (Exception ex)
            {
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
        }

        /// <summary>load web configuration file</summary>
        private void LoadWebConfig()
        {
            try
            {
                string strFilePath = System.IO.Path.Combine(this.strInputDir, WebConfigFile);
                if (!System.IO.File.Exists(strFilePath))
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFilePath);
                XmlElement xmlRoot = xmlDoc.DocumentElement;
                if (xmlRoot != null)
                {
                    // Only direct children of the root are read; unknown element names are
                    // ignored.
                    XmlNode xmlNode = xmlRoot.FirstChild;
                    while (xmlNode != null)
                    {
                        switch (xmlNode.Name)
                        {
                            case "title":
                                this.tbTitle.Text = xmlNode.InnerText;
                                break;
                            case "companyurl":
                                this.tbUrl.Text = xmlNode.InnerText;
                                break;
                            case "companypic":
                                this.tbPicture.Text = xmlNode.InnerText;
                                break;
                            case "bkcolor":
                                // The text is parsed as an HTML colour, e.g. #FF0000 gives pure
                                // red.
                                this.btnBgColor.BackColor = ColorTranslator.FromHtml(xmlNode.InnerText);
                                break;
                            case "fontsize":
                                // Font size is normalised through ConvertString.ToInt before it is
                                // displayed.
                                this.tbFontSize.Text = ConvertString.ToInt(xmlNode.InnerText).ToString();
                                break;
                            default:
                                break;
                        }
                        xmlNode = xmlNode.NextSibling;
                    }
                }
            }
            catch (Exception ex)
            {
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
        }

        /// <summary>save web configuration file</summary>
        private void SaveWebConfig()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                string strFilePath = System.IO.Path.Combine(this.strInputDir, WebConfigFile);
                // Nothing is created when HMI.xml is missing, and only elements already present in
                // the file are updated.
                if (!System.IO.File.Exists(strFilePath))
                {
                    return;
                }
                xmlDoc.Load(strFilePath);
                XmlElement xmlRoot = xmlDoc.DocumentElement;
                if (xmlRoot != null)
                {
                    XmlNode xmlNode = xmlRoot.FirstChild;
                    while (xmlNode != null)
                    {
                        switch (xmlNode.Name)
                        {
                            case "title":
                                xmlNode.InnerText = this.tbTitle.Text;
                                break;
                            case "companyurl":
                                xmlNode.InnerText = this.tbUrl.Text;
                                break;
                            case "companypic":
                                xmlNode.InnerText = this.tbPicture.Text;
                                break;
                            case "bkcolor":
                                // Written in HTML colour form through ColorTranslator.ToHtml, the
                                // counterpart of the parse in LoadWebConfig.
                                xmlNode.InnerText = ColorTranslator.ToHtml(this.btnBgColor.BackColor);
                                break;
                            case "fontsize":
                                // A px suffix is added, e.g. 20 becomes 20px.
                                xmlNode.InnerText = this.tbFontSize.Text + "px";
                                break;
                            default:
                                break;
                        }
                        xmlNode = xmlNode.NextSibling;
                    }
                }
                //write file
                xmlDoc.Save(strFilePath);
            }
            catch (Exception ex)
            {
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
        }

        /// <summary>set language for Web application</summary>
        /// <param name="languages">available languages</param>
        private void SetLanguages(string[] languages)
        {
            // Null leaves the combo and header untouched.
            if (!object.ReferenceEquals(null, languages))
            {
                List<LanguageItem> list = new List<LanguageItem>();
                for (int i = 0; i < languages.Length; i++)
                {
                    // Each entry is expected as "id|name"; entries with fewer than two fields are
                    // skipped.
                    string[] astr = languages[i].Split(new char[] { '|' });
                    if (astr.Length >= 2)
                    {
                        int iIndex = ConvertString.ToInt(astr[0]);
                        list.Add(new LanguageItem(iIndex, astr[1]));
                    }
                }
                this.cbxLang.Items.Clear();
                // The first entry, id -2, stands for all languages and matches the value
                // WebLanguage returns when nothing is selected.
                this.cbxLang.Items.Add(new LanguageItem(-2, "All"));
                // set languages in header definition
                string[] astrHeader = Strings.HMIHeader.Split(new char[] { ',' });
                // The fixed column names from the resource string come first, and language names
                // are appended after them.
                List<string> listInput = new List<string>(astrHeader);
                // Looks up an item equal to LanguageItem(i) for i = 0, 1, 2 and so on, and stops
                // at the first i with no match. Only an unbroken run starting at 0 is added, in
                // that order.
                for (int i = 0; true; i++)
                {
                    LanguageItem item = new LanguageItem(i);
                    int iPos = list.IndexOf(item);
                    if (iPos < 0)
                    {
                        break;
                    }
                    else
                    {
                        this.cbxLang.Items.Add(list[iPos]);
                        listInput.Add(list[iPos].Name);
                    }
                }
                // SetHeaderIntoFiles writes this header into row 0, and LoadDatabase and DoCreate
                // give it to the language editor.
                this.astrHeader = listInput.ToArray();
                if (this.languageEditor.Enabled)
                {
                    this.languageEditor.Header = this.astrHeader;
                }
            }
        }

        /// <summary>load database file in editor</summary>
        /// <param name="lvItem">list item of the database file to load</param>
        private void LoadDatabase(ListViewItem lvItem)
        {
            // The item text is the file name without extension, e.g. HMI gives HMI.mdb and
            // HMI_Lang.csv.
            string dbName = string.Format(DatabaseFileFormat, lvItem.Text);
            string lgName = string.Format(LanguageFileFormat, lvItem.Text);
            if (lvItem.Font.Bold)
            {
                dbName = System.IO.Path.Combine(this.strInputDir, dbName);
                // The user database goes through UpdateDatabase before it is opened. In OEM mode
                // the OEM-folder system and OEM databases are then appended, so the editor
                // receives a comma-joined list with the user database first.
                this.oHMIDM.UpdateDatabase(dbName, string.Empty, string.Empty, false);
                if (!string.IsNullOrEmpty(this.strPathOEM))
                {
                    string strInput = DatabaseSystemFile + ',' + DatabaseOemFile;
                    strInput = ProjectInfo.BuildFilesWithFolder(System.IO.Path.Combine(this.strPathOEM, "HMI"), strInput);
                    dbName = dbName + ',' + strInput;
                }
                // The user language file lives in Output, while OEM-folder language files sit next
                // to their databases.
                lgName = ProjectInfo.BuildFilesWithFolder(this.strOutputDir, lgName);
            }
            else
            {
                if (string.IsNullOrEmpty(this.strPathOEM))
                {
                    // Without OEM mode the non-bold items cannot be opened, so both editors end up
                    // disabled below.
                    dbName = string.Empty;
                    lgName = string.Empty;
                }
                else
                {
                    dbName = System.IO.Path.Combine(System.IO.Path.Combine(strPathOEM, "HMI"), dbName);
                    this.oHMIDM.UpdateDatabase(dbName, string.Empty, string.Empty, false);
                    lgName = System.IO.Path.Combine(System.IO.Path.Combine(strPathOEM, "HMI"), lgName);
                }
            }
            // Pending edits in the previously opened database are saved before it is replaced.
            if (!string.IsNullOrEmpty(this.axEditor.Database))
            {
                if (this.axEditor.IsDatabaseModified())
                {
                    this.axEditor.Save();
                }
            }
            if (!string.IsNullOrEmpty(dbName))
            {
                this.axEditor.Enabled = true;
                this.axEditor.Database = dbName;
                // The object files are resolved against the Cache folder on every open, so later
                // changes to those names apply on the next open.
                this.axEditor.ObjTypeInfoFile = ProjectInfo.BuildFilesWithFolder(this.strCacheDir, strObjTypeInfo);
                this.axEditor.ObjTypeDescFile = ProjectInfo.BuildFilesWithFolder(this.strCacheDir, strObjTypeDesc);
                this.axEditor.ObjInstDataFile = ProjectInfo.BuildFilesWithFolder(this.strCacheDir, strObjInstData);
                this.axEditor.Online = false;
                // The database is opened offline and built before the language editor is loaded.
                this.axEditor.Build(false);
            }
            else
            {
                this.axEditor.Enabled = false;
            }
            // The language editor is used only if the file exists. Otherwise it is disabled, which
            // also keeps Save and SetLanguages away from it.
            if (System.IO.File.Exists(lgName))
            {
                this.languageEditor.Enabled = true;
                this.languageEditor.CSVFile = lgName;
                this.languageEditor.Build(true);
                // The header is applied again after Build.
                this.languageEditor.Header = this.astrHeader;
            }
            else
            {
                this.languageEditor.Enabled = false;
            }
        }

        /// <summary>create configuration files</summary>
        /// <param name="strDatabase">name of database for generation</param>
        private void DoCreate(string strDatabase)
        {
            try
            {
                // Everything open is saved first so generation reads the current data; this also
                // fires ControlSaved when there were edits.
                this.Save();

                // In OEM mode the database list becomes DM, user, OEM, system, and the template
                // and language lists below follow the same order.
                string dbName = ProjectInfo.BuildFilesWithFolder(this.strInputDir, DatabaseUserFile);
                if (!string.IsNullOrEmpty(this.strPathOEM))
                {
                    string strOutInput = Path.Combine(this.strPathOEM, "HMI");
                    string strDatabaseDM = Path.Combine(strOutInput, DatabaseDmFile);
                    string strDatabaseOEM = Path.Combine(strOutInput, DatabaseOemFile);
                    string strDatabaseSYS = Path.Combine(strOutInput, DatabaseSystemFile);
                    dbName = strDatabaseDM + ',' + dbName + ',' + strDatabaseOEM + ',' + strDatabaseSYS;
                }
                // The user template HMI_Templ.txt is taken from the Cache folder.
                string strTemplate = string.Format(TemplateFileFormat, System.IO.Path.GetFileNameWithoutExtension(DatabaseUserFile));
                string strInput = strTemplate;
                strInput = ProjectInfo.BuildFilesWithFolder(this.strCacheDir, strInput);
                if (!string.IsNullOrEmpty(this.strPathOEM))
                {
                    string strOutInput = Path.Combine(this.strPathOEM, "HMI");
                    string strTemplateDM = Path.Combine(strOutInput, TemplateDmFile);
                    string strTemplateOEM = Path.Combine(strOutInput, TemplateOemFile);
                    string strTemplateSYS = Path.Combine(strOutInput, TemplateSystemFile);
                    strInput = strTemplateDM + ',' + strInput + ',' + strTemplateOEM + ',' + strTemplateSYS;
                }
                string strLanguage = string.Format(LanguageFileFormat, Path.GetFileNameWithoutExtension(DatabaseUserFile));
                string strOutput = strLanguage;
                // The language output list is built with LanguageAppend in front of each folder.
                strOutput = ProjectInfo.BuildFilesWithFolder(LanguageAppend + this.strOutputDir, strOutput);
                if (!string.IsNullOrEmpty(this.strPathOEM))
                {
                    string strOutInputDM = ProjectInfo.BuildFilesWithFolder(LanguageAppend + Path.Combine(this.strPathOEM, "HMI"), LanguageDmFile);
                    string strOutInputOEM = LanguageOemFile + ',' + LanguageSystemFile;
                    strOutInputOEM = ProjectInfo.BuildFilesWithFolder(LanguageAppend + Path.Combine(this.strPathOEM, "HMI"), strOutInputOEM);
                    strOutput = strOutInputDM + ',' + strOutput + ',' + strOutInputOEM;
                }
                // Creates the language template output from the databases and templates, and then
                // passes on the big font range from the config text boxes.
                this.oHMIDM.CreateLangTemplateFile(dbName, strInput, strOutput);
                this.oHMIDM.SetBigFontRange(this.BigFontStart, this.BigFontEnd);
                // transfer language files for character sets
                strOutput = ProjectInfo.BuildFilesWithFolder(this.strOutputDir, strLanguage);
                // The same language files, now without the prefix, are the input for character-set
                // generation.
                if (!string.IsNullOrEmpty(this.strPathOEM))
                {
                    string strOutInputDM = ProjectInfo.BuildFilesWithFolder(Path.Combine(this.strPathOEM, "HMI"), LanguageDmFile);
                    string strOutInputOEM = LanguageOemFile + ',' + LanguageSystemFile;
                    strOutInputOEM = ProjectInfo.BuildFilesWithFolder(Path.Combine(this.strPathOEM, "HMI"), strOutInputOEM);
                    strOutput = strOutInputDM + ',' + strOutput + ',' + strOutInputOEM;
                }
                //generate character sets
                string strCharFont = string.Empty;
                // All character-set calls write into one CharFontPattern.bin in the Cache folder.
                strCharFont = System.IO.Path.Combine(this.strCacheDir, CharFontFile);
                // The font names are taken from the combo texts, not from strLatinFont or
                // strUnicodeFont.
                string strLatinCS = this.cbLatinFont.Text;
                string strUnicodeCS = this.cbUnicodeFont.Text;
                // The fourth argument is false for the language files and true for the object and
                // member files.
                this.oHMIDM.CreateCharacterSetFile(strOutput, strCharFont, (short)this.iVersion, false, strLatinCS, (short)this.iLatinCS, strUnicodeCS, (short)this.iUnicodeCS);
                //generate files for objects
                this.oHMIDM.CreateCharacterSetFile(this.strObjFile, strCharFont, (short)this.iVersion, true, strLatinCS, (short)this.iLatinCS, strUnicodeCS, (short)this.iUnicodeCS);
                if (bUseMemGen)
                {
                    // Member character sets are built only when LanguageGenMember was set to true.
                    this.oHMIDM.CreateCharacterSetFile(this.strMemFile, strCharFont, (short)this.iVersion, true, strLatinCS, (short)this.iLatinCS, strUnicodeCS, (short)this.iUnicodeCS);
                }
                // create configuration file
                string strConfigFile = System.IO.Path.Combine(this.strOutputDir, ConfigurationFile);
                // Combines templates, language files and the character-set file into HMI.bin in
                // the Output folder.
                this.oHMIDM.CreateConfigFile2(strInput, strOutput, strCharFont, strConfigFile, (short)this.iVersion);
                // create html pages, generate configuration and program file
                if (!string.IsNullOrEmpty(this.strPathOEM))
                {
                    string strExtPath = string.Empty;
                    string strDestPath = Path.Combine(this.strCacheDir, "Web");
                    string strSrcPath = Path.Combine(this.strPathOEM, "HMI4Web");
                    // Refreshes the Cache\Web folder in three steps: old .cgi files are deleted,
                    // the OEM HMI4Web folder is copied in, and the script files listed in
                    // WebScriptFileCGI are copied over from the template folder.
                    ProjectInfo.DeleteFiles(strDestPath, "*.cgi");
                    ProjectInfo.CopyDirectory(strSrcPath, strDestPath, true);
                    String[] scriptFiles = WebScriptFileCGI.Split(new char[] { ',' });
                    foreach(string strFile in scriptFiles)
                    {
                        String strSrcFile = Path.Combine(ProjectInfo.TemplateDirectory, strFile);
                        String strDstFile = Path.Combine(strDestPath, strFile);
                        // Existing files are overwritten. A missing script in the template folder
                        // throws, which stops generation and is logged.
                        File.Copy(strSrcFile, strDstFile, true);
                    }

                    strExtPath = strDestPath;
                    // Web pages use the user, OEM and system templates and language files; the DM
                    // files are left out.
                    strInput = ProjectInfo.BuildFilesWithFolder(strCacheDir, strTemplate);
                    string strTempInput = TemplateOemFile + ',' + TemplateSystemFile;
                    strTempInput = ProjectInfo.BuildFilesWithFolder(Path.Combine(this.strPathOEM, "HMI"), strTempInput);
                    strInput = strInput + ',' + strTempInput;
                    strOutput = ProjectInfo.BuildFilesWithFolder(strOutputDir, strLanguage);
                    string strTmplOutput = LanguageOemFile + ',' + LanguageSystemFile;
                    strTmplOutput = ProjectInfo.BuildFilesWithFolder(Path.Combine(this.strPathOEM, "HMI"), strTmplOutput);
                    strOutput = strOutput + ',' + strTmplOutput;
                    string strConfiguration = Path.Combine(this.strInputDir, WebConfigFile);
                    // This is -2 when nothing or the "All" entry is selected.
                    int iLanguage = WebLanguage;
                    this.oHMIDM.CreateWebPages(strInput, strOutput, iLanguage, 0, strExtPath, strConfiguration);
                    String lstCommonFiles = Path.Combine(this.strCacheDir, WebOutputFile);
                    String lstOutputFile = Path.Combine(this.strOutputDir, WebOutputFile);
                    String lstTmplOutput = lstCommonFiles + ',' + lstOutputFile;
                    // Passes the Web folder together with the Cache and Output paths for
                    // HMI4Web.bin as one comma-joined list.
                    this.oHMIDM.CreateWebFile(strExtPath, lstTmplOutput); //web directory
                    // Runs after the web files are complete, because the inf it writes lists every
                    // file in the Web folder.
                    BuildCabFile();

                }
                log.WriteLog(Strings.HMIConfigFilesCreated, LogLevel.Info, strText);
                // The language editor is rebuilt after generation so it shows the files' current
                // content.
                if (this.languageEditor.Enabled)
                {
                    this.languageEditor.Build(true);
                    this.languageEditor.Header = this.astrHeader;
                }
                if (ControlGenerated != null)
                {
                    ControlGenerated();
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM failures and all other exceptions are only logged, and ControlGenerated is
                // not raised in that case.
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
            catch (Exception ex)
            {
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
        }

        /// <summary>compress current database file</summary>
        /// <param name="strDatabase">database file to compress</param>
        private void DoCompress(string strDatabase)
        {
            try
            {
                // Shows a wait cursor while saving and compressing.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Saves first so the editor's pending changes are in the file before it is
                // compacted.
                this.Save();
                string dbName = string.Empty;
                string strTest = Path.GetFileNameWithoutExtension(DatabaseUserFile);
                // Compares the item text with HMI: the user database is taken from Input, and any
                // other name from the OEM HMI folder.
                if (strTest == strDatabase)
                {
                    if (System.IO.Directory.Exists(this.strInputDir))
                    {
                        dbName = string.Format(DatabaseFileFormat, strDatabase);
                        dbName = ProjectInfo.BuildFilesWithFolder(this.strInputDir, dbName);
                        this.oHMIDM.DeleteTemplateFromDatabase(dbName, 0);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.strPathOEM))
                    {
                        dbName = string.Format(DatabaseFileFormat, strDatabase);
                        dbName = ProjectInfo.BuildFilesWithFolder(Path.Combine(this.strPathOEM, "HMI"), dbName);
                        string strFileDM = Path.GetFileNameWithoutExtension(DatabaseDmFile);
                        // The DM database keeps its templates but is still compressed below.
                        if (strFileDM != strDatabase)
                        {
                            this.oHMIDM.DeleteTemplateFromDatabase(dbName, 0);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(dbName))
                {
                    // An empty name skips compression, e.g. for an OEM item without OEM mode or a
                    // missing Input folder.
                    ProjectInfo.CompressAccessDatabase(dbName);
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
            catch (Exception ex)
            {
                log.WriteLog(ex.Message, LogLevel.Error, strText);
            }
        }

        /// <summary>build cab file</summary>
        private void BuildCabFile()
        {   //prepare inf file
            // The inf file is written into the Cache folder and lists every file found in
            // Cache\Web.
            String lstOutputCab = Path.Combine(this.strCacheDir, WebCabInfFile);
            string strHTMLPath = Path.Combine(this.strCacheDir, "Web");
            // GetFiles throws if Cache\Web does not exist; DoCreate catches and logs that.
            String[] arrFiles = System.IO.Directory.GetFiles(strHTMLPath);
            // Any earlier inf is removed before the new one is written.
            File.Delete(lstOutputCab);
            using (StreamWriter oStreamWriter = System.IO.File.CreateText(lstOutputCab))
            {
                oStreamWriter.WriteLine("[Version]");
                oStreamWriter.WriteLine("Signature = \"$Windows NT$\"");
                oStreamWriter.WriteLine("Provider = \"Siemens\"");
                oStreamWriter.WriteLine("CESignature = \"$Windows CE$\"");
                oStreamWriter.WriteLine("[CEStrings]");
                oStreamWriter.WriteLine("AppName = \"{0}\"", Path.GetFileNameWithoutExtension(WebCabOutputFile));
                oStreamWriter.WriteLine("InstallDir = {0}", WebCabInstFolder);
                oStreamWriter.WriteLine("[SourceDisksNames]");
                // Source disk 1 is the Web folder, relative to the Cache working directory set
                // below.
                oStreamWriter.WriteLine("1 = ,\"Web Files\",,{0}", "Web");
                oStreamWriter.WriteLine("[DefaultInstall]");
                oStreamWriter.WriteLine("CopyFiles = Files.IPSM");
                oStreamWriter.WriteLine("AddReg = RegData");
                oStreamWriter.WriteLine("[DestinationDirs]");
                oStreamWriter.WriteLine("Files.IPSM = 0, %InstallDir%");
                oStreamWriter.WriteLine("[SourceDisksFiles]");
                // Each file appears twice: once as a source on disk 1, and once in the copy list
                // with the same name as source and target.
                foreach (string strFile in arrFiles)
                {
                    oStreamWriter.WriteLine("{0}=1", Path.GetFileName(strFile));
                }
                oStreamWriter.WriteLine("[Files.IPSM]");
                foreach (string strFile in arrFiles)
                {
                    oStreamWriter.WriteLine("{0},{0}", Path.GetFileName(strFile));
                }
                oStreamWriter.WriteLine("[RegData]");
                oStreamWriter.WriteLine("HKCU,Software\\%AppName%,MajorVersion,0x00010001,1");
                oStreamWriter.WriteLine("HKCU,Software\\%AppName%,MinorVersion,0x00010001,0");
            }
            //start cab wiz
            string strArg = string.Format("\"{0}\"", lstOutputCab);
            {
                // The cab builder next to the application runs hidden, with the quoted inf path as
                // its argument and Cache as its working folder; WaitForExit blocks until it ends.
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.UseShellExecute = true;
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                startInfo.CreateNoWindow = true;
                startInfo.WorkingDirectory = this.strCacheDir;
                startInfo.Arguments = strArg;
                startInfo.FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cabwiz.exe");
                System.Diagnostics.Process processChild = System.Diagnostics.Process.Start(startInfo);
                processChild.WaitForExit();
                // The resulting cab is moved into Output, overwriting an older one. If the tool
                // produced nothing, Output keeps its previous file.
                string lstCurOutput = Path.Combine(this.strCacheDir, WebCabOutputFile);
                string lstCurFile = Path.Combine(this.strOutputDir, WebCabOutputFile);
                if (File.Exists(lstCurOutput))
                {
                    File.Copy(lstCurOutput, lstCurFile, true);
                    File.Delete(lstCurOutput);
                }
            }
        }
        #endregion

        #region Eventhandler for editor
        /// <summary>error in editor</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void axEditor_Error(object sender, _DRainbowHMIEditorEvents_ErrorEvent e)
        {
            // Editor errors go to the log, and cancelDisplay is set on the event.
            log.WriteLog(e.description, LogLevel.Error, strText);
            e.cancelDisplay = true;
        }

        /// <summary>editor state changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void axEditor_ReadyStateChange(object sender, _DRainbowHMIEditorEvents_ReadyStateChangeEvent e)
        {
            // The editor is hidden while its ready state is zero or below.
            axEditor.Visible = e.state > 0;
            if (ControlLoaded != null)
            {
                // Listeners receive the editor's Database string, which can be a comma-joined
                // list.
                ControlLoaded(axEditor.Database);
            }
        }

        /// <summary>editor got modified</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void axEditor_ControlModified(object sender, _DRainbowHMIEditorEvents_ControlModifiedEvent e)
        {
            // Only the first change after a reset sets Modified, and only once the editor is
            // loaded, so ControlModified fires once until the host sets Modified back to false.
            if (e.changed || e.modified)
            {
                if (!this.Modified)
                    if (this.axEditor.ReadyState > 0) // if database has been changed
                    {
                        //set modified
                        this.Modified = true;
                    }
            }
        }

        /// <summary>editor has done create</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void axEditor_DoCreate(object sender, _DRainbowHMIEditorEvents_DoCreateEvent e)
        {
            // The editor's own generate request runs the same DoCreate as the Generate menu item.
            DoCreate(e.database);
        }
        #endregion

        #region Eventhandler for language editor
        /// <summary>language file contents modified</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void languageEditor_FileChanged(object sender, FileChangedEventArgs e)
        {
            // Any language file change marks the control modified, without the Enabled check used
            // by the config handlers.
            this.Modified = true;
        }
        #endregion

        #region Eventhandler for window
        /// <summary>sand dock show control menu</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void sandDockManager_ShowControlContextMenu(object sender, TD.SandDock.ShowControlContextMenuEventArgs e)
        {
            // Shows the window menu at the position the dock manager reports.
            ctxWindow.Show(e.DockControl, e.Position);
        }

        /// <summary>dock control activated</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void sandDockManager_DockControlActivated(object sender, TD.SandDock.DockControlEventArgs e)
        {
            // Remembered for the window menu items, which act on this dock control.
            lastActivatedWindow = e.DockControl;
        }

        /// <summary>context menu opens for window</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void ctxWindow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Docked windows offer Float and Auto Hide, and floating ones offer Dock; Auto Hide is
            // checked when the window is collapsed.
            bool bfloat = (lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Docked);
            btnDock.Visible = (lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating);
            btnFloat.Visible = bfloat;
            btnAutoHide.Visible = bfloat;
            if (btnAutoHide.Visible)
            {
                btnAutoHide.Checked = lastActivatedWindow.Collapsed;
            }
        }
        /// <summary>context menu item float for window</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void btnFloat_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, lastActivatedWindow))
            {
                if (lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Docked)
                {
                    // The window is expanded before it is floated.
                    lastActivatedWindow.Collapsed = false;
                    lastActivatedWindow.OpenFloating();
                }
            }
        }

        /// <summary>context menu item dock for window</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void btnDock_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, lastActivatedWindow))
            {
                if (lastActivatedWindow.DockSituation == TD.SandDock.DockSituation.Floating)
                {
                    lastActivatedWindow.OpenDocked(TD.SandDock.WindowOpenMethod.Docked);
                }
            }
        }

        /// <summary>context menu item autohide for window</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, lastActivatedWindow))
            {
                // Toggles between collapsed and expanded.
                lastActivatedWindow.Collapsed = !lastActivatedWindow.Collapsed;
            }
        }

        /// <summary>item clicked in file listview</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void lvFile_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Only the newly selected item loads; the deselect event for the previous item is
            // ignored.
            if (e.IsSelected)
            {
                LoadDatabase(e.Item);
            }
        }
        #endregion

        #region Eventhandler for file context menu
        /// <summary>context menu item open for file list view</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lvFile.SelectedItems.Count > 0)
            {
                LoadDatabase(lvFile.SelectedItems[0]);
            }
        }

        /// <summary>context menu item generate for file list view</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            if (lvFile.SelectedItems.Count > 0)
            {
                ListViewItem lvItem = lvFile.SelectedItems[0];
                // Only the bold user database can be generated; a selected OEM-folder item does
                // nothing here.
                if (lvItem.Font.Bold)
                {
                    string dbName = string.Format(DatabaseFileFormat, lvItem.Text);
                    dbName = ProjectInfo.BuildFilesWithFolder(this.strInputDir, dbName);
                    DoCreate(dbName);
                }
            }
        }

        /// <summary>context menu item compress for file list view</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void btnCompress_Click(object sender, EventArgs e)
        {
            if (lvFile.SelectedItems.Count > 0)
            {
                ListViewItem lvItem = lvFile.SelectedItems[0];
                // The database is reloaded after compressing so the editor works on the compacted
                // file.
                DoCompress(lvItem.Text);
                LoadDatabase(lvItem);
            }
        }

        /// <summary>context menu opens for file list view</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void ctxFile_Opening(object sender, CancelEventArgs e)
        {
            if (lvFile.SelectedItems.Count > 0)
            {
                ListViewItem lvItem = lvFile.SelectedItems[0];
                // Generate is enabled only for the bold user database.
                btnGenerate.Enabled = lvItem.Font.Bold;
            }
            else
            {
                e.Cancel = false;
            }
        }
        #endregion

        #region Eventhandler for config
        /// <summary>version changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void cbVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.cbVersion.SelectedIndex;
            if (index >= 0)
            {
                // The combo index picks the matching entry of listVersion, which was filled in the
                // same order.
                this.iVersion = this.listVersion[index].iNumber;
                if (this.Enabled)
                {
                    this.Modified = true;
                }
            }
        }

        /// <summary>latin character set changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void cbLatinCharSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.cbLatinCharSet.SelectedIndex;
            if (index >= 0)
            {
                this.iLatinCS = this.listLatinCS[index].iNumber;
                //fill font box
                index = -1;
                // Asks the config object for the fonts of the chosen set and refills the font
                // combo from the result.
                System.Array aStr = oConf.EnumFontFamilies(Convert.ToInt16(iLatinCS), "", true);
                // Clearing the items can reset the font combo's selection, and its handler then
                // copies the empty text into strLatinFont. The name is therefore saved before the
                // clear and restored after it.
                string strLatinSel = this.strLatinFont;
                this.cbLatinFont.Items.Clear();
                this.strLatinFont = strLatinSel;
                foreach (string strFont in aStr)
                {
                    int i = this.cbLatinFont.Items.Add(strFont);
                    if (strFont == this.strLatinFont)
                    {
                        index = i;
                    }
                }
                // If the stored font is not in the new list, nothing is selected and strLatinFont
                // keeps the old name, while DoCreate reads the empty combo text.
                if (index >= 0)
                {
                    this.cbLatinFont.SelectedIndex = index;
                }
                if (this.Enabled)
                {
                    this.Modified = true;
                }
            }
        }

        /// <summary>unicode character set changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void cbUnicodeCharSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.cbUnicodeCharSet.SelectedIndex;
            if (index >= 0)
            {
                this.iUnicodeCS = this.listUnicodeCS[index].iNumber;
                //fill font box
                index = -1;
                // Same font refill as for the latin set, using the unicode character set id.
                System.Array aStr = oConf.EnumFontFamilies(Convert.ToInt16(iUnicodeCS), "", true);
                string strUnicodeSel = this.strUnicodeFont;
                this.cbUnicodeFont.Items.Clear();
                this.strUnicodeFont = strUnicodeSel;
                foreach (string strFont in aStr)
                {
                    int i = this.cbUnicodeFont.Items.Add(strFont);
                    if (strFont == this.strUnicodeFont)
                    {
                        index = i;
                    }
                }
                if (index >= 0)
                {
                    this.cbUnicodeFont.SelectedIndex = index;
                }
                if (this.Enabled)
                {
                    this.Modified = true;
                }
            }
        }

        /// <summary>data changed in combobox</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void cbxLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Web fields only mark changes here; SaveWebConfig and DoCreate read the controls
            // directly when they run.
            if (this.Enabled)
            {
                this.Modified = true;
            }
        }

        /// <summary>text value changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void tb_TextChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                this.Modified = true;
            }
        }

        /// <summary>latin font changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void cbLatinFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the name so that a later character-set change can select it again.
            this.strLatinFont = this.cbLatinFont.Text;
            if (this.Enabled)
            {
                this.Modified = true;
            }
        }
        /// <summary>unicode font changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void cbUnicodeFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.strUnicodeFont = this.cbUnicodeFont.Text;
            if (this.Enabled)
            {
                this.Modified = true;
            }
        }

        /// <summary>start big font range changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void txtStartBF_TextChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                this.Modified = true;
            }
        }

        /// <summary>end big font range changed</summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data</param>
        private void txtEndBF_TextChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                this.Modified = true;
            }
        }

        /// <summary>
        /// Lets the user pick a background colour, starting from the current one. The button's
        /// BackColor is the stored value that SaveWebConfig writes.
        /// </summary>
        private void btnBgColor_Click(object sender, EventArgs e)
        {
            this.colDlgWeb.Color = this.btnBgColor.BackColor;
            if (System.Windows.Forms.DialogResult.OK == this.colDlgWeb.ShowDialog(this))
            {
                this.btnBgColor.BackColor = this.colDlgWeb.Color;
                if (this.Enabled)
                {
                    this.Modified = true;
                }
            }
        }
        #endregion

        #region user control events

        public override bool PreProcessMessage(ref Message msg)
        {
            // The editor gets the first chance at keyboard messages; only messages it does not
            // handle go on to the base control.
            if (axEditor.PreProcessMessage(ref msg))
                return true;
            return base.PreProcessMessage(ref msg);
        }

        #endregion
        /// <summary>
        /// Raises ControlModified if anyone listens; listeners read Modified to learn the current
        /// state.
        /// </summary>
        protected virtual void OnControlModified(bool modified)
        {
            if (ControlModified != null)
            {
                ControlModified();
            }
        }
    }
}
