/*
 * Hosts a docking documentation workspace with a parameter list, a mapping list, five footer text
 * boxes, language, font and layout settings, and tabbed PDF views. ProjectDirectory fixes the
 * Input, Cache and Output folders where every .bin, .xml, .txt and .pdf is looked up, so it must
 * be set before the other path properties and before Start. A host fills the lists through
 * Parameter and SetConfigurations, hands over a COM interface with SetInterface and calls Start;
 * double-clicks and context menus then build text through the object handler, turn it into PDF
 * with DocumentationData, and OpenView shows or refreshes a tab. Device reads for new parameters
 * run through CacheFiles, whose events may arrive off the UI thread and are marshalled back. The
 * flags _loading, _startup, _editedText and the placeholder _itemRead tie the download, rename and
 * finish paths together.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using EvveDex;

using QuanoZa.Properties;

using TD.SandDock;
using RainbowComponents;
using ListViewEx;
using System.Collections.Generic;
using System.Xml;

namespace QuanoZa
{
    /// <summary>Documentation control.</summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
        Justification = "Dispose of all fields in Dispose(bool)")]
    public sealed class DocumentationControl: UserControl, IModifiable
    {
        /// <summary>
        /// Immutable record of one line of the language definition file: numeric id, display name
        /// and the template path, which Initialize has already joined to the input directory.
        /// </summary>
        private struct SupportedLanguage
        {
            private readonly int _id;
            private readonly string _name;
            private readonly string _file;

            public SupportedLanguage( int id, string name, string file )
            {
                _id = id;
                _name = name;
                _file = file;
            }

            public int Id { get { return _id; } }
            public string Name { get { return _name; } }
            public string TemplateFilename { get { return _file; } }
        }

        /// <summary>
        /// Loads the list of documentation languages from a comma-separated definition file and
        /// answers lookups by name. A null or empty path leaves the list empty and _initialized
        /// false; the SupportedLanguages getter then retries, but with an empty filename
        /// File.Exists is false, so the list stays empty and lookups return -1 or an empty
        /// template.
        /// </summary>
        private class DocumentationLanguage
        {
            private bool                                _initialized;
            private readonly string                     _languageDefinitionFilename = string.Empty;
            private readonly string                     _languageDefinitionPath = string.Empty;
            private readonly List<SupportedLanguage>    _supportedLanguages = new List<SupportedLanguage>();
            /// <summary>
            /// The definition file name comes from the resources; the constructor joins it to the
            /// given directory to get the full path.
            /// </summary>
            private readonly string                     _languageFilename = Resources.LanguageDefinitionFilename;

            /// <summary>Constructor that initialize all fields.</summary>
            /// <param name="path">Base directory containing all documentation files.</param>
            public DocumentationLanguage( string path )
            {
                _initialized = false;
                // Only a non-empty path builds the full filename and triggers the first load;
                // otherwise the readonly fields keep their empty defaults.
                if (!string.IsNullOrEmpty( path ))
                {
                    _languageDefinitionFilename = System.IO.Path.Combine( path, _languageFilename );
                    _languageDefinitionPath = path;
                    // Initialize sets _initialized itself as well; this assignment stores the same
                    // result again.
                    _initialized = Initialize();
                }
            }

            /// <summary>Initializes the list of supported languages.</summary>
            /// <returns>True if Initialize was successful, false otherwise.</returns>
            private bool Initialize()
            {
                // A missing file is not an error: the method returns false and leaves the list
                // untouched, so callers simply see no languages.
                if (File.Exists( _languageDefinitionFilename ))
                {
                    // Each line is read as id,name,template; for example "7,English,tmpl.txt"
                    // gives Id 7, Name English and TemplateFilename <path>\tmpl.txt. A line with
                    // fewer than three fields throws IndexOutOfRangeException and a non-numeric id
                    // throws FormatException, both escaping to the caller of the constructor or
                    // getter.
                    var liness = File.ReadAllLines( _languageDefinitionFilename );
                    foreach (var lines in liness)
                    {
                        var l = lines.Split( ',' );
                        var filename = System.IO.Path.Combine( _languageDefinitionPath, l[2] );
                        _supportedLanguages.Add( new SupportedLanguage( int.Parse( l[0] ), l[1], filename ) );
                    }
                    _initialized = true;
                    return true;
                }
                _initialized = false;
                return false;
            }

            /// <summary>Returns the Language Identifier for specified name</summary>
            /// <param name="name">Name of supported language.</param>
            /// <returns>Language id.</returns>
            /// <exception cref="ArgumentNullException"><paramref name="name"/> is null.</exception>
            public int GetIdFromName( string name )
            {
                // Linear scan with ordinal, case-insensitive comparison, so "english" finds
                // "English"; when names repeat, the first entry in file order wins.
                if (null == name)
                    throw new ArgumentNullException( "name" );

                foreach (var sl in _supportedLanguages)
                {
                    if (string.Equals( sl.Name, name, StringComparison.OrdinalIgnoreCase ))
                    {
                        return sl.Id;
                    }
                }
                // An unknown name gives -1, and CreateDocumentation passes that value on as the
                // language id without checking it.
                return -1;
            }

            /// <summary>Returns the template filename for the specified language.</summary>
            /// <param name="name">Name of the language.</param>
            /// <returns>Template filename.</returns>
            /// <exception cref="ArgumentNullException"><paramref name="name"/> is null</exception>
            public string GetTemplateFromName( string name )
            {
                if (null == name)
                    throw new ArgumentNullException( "name" );

                // Both sides are lower-cased before comparing, so the match ignores case; only the
                // first match is returned, and an unknown name gives an empty string that
                // CreateDocumentation passes as the template.
                foreach (var sl in _supportedLanguages.Where( sl => sl.Name.ToLower() == name.ToLower() ))
                {
                    return sl.TemplateFilename;
                }
                return string.Empty;
            }

            /// <summary>List of supported languages.</summary>
            public IEnumerable<SupportedLanguage> SupportedLanguages
            {
                get
                {
                    // Lazy retry: if the constructor's load failed, for example because the file
                    // was missing then, the first read tries again. After a successful load
                    // Initialize is not called again, so entries are not added twice.
                    if (!_initialized)
                    _initialized = Initialize();
                    // Returns the list itself rather than a copy; the only shown caller, Start,
                    // just enumerates it.
                    return _supportedLanguages;
                }
            }
        }

        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Prefix for the text and PDF outputs of parameter documentation; file "Par1" gives
        /// Output\Docu_Par1.txt, and DeleteParameterFiles uses the same prefix to find these files
        /// again.
        /// </summary>
        private const string DocuPrefix = "Docu_";
        /// <summary>
        /// Name pattern for new mapping files: member and language as four upper-case hex digits
        /// each, then a suffix. Member 0x12 with language 7 and no suffix gives "Mapping00120007";
        /// if that XML already exists, mnuNew_Click tries "Mapping00120007#1", "#2" and so on.
        /// </summary>
        private const string MappingFileFormat = "Mapping{0:X4}{1:X4}{2}";

        /// <summary>
        /// Shared logger; the caught exceptions and the cache error, warning and info events are
        /// written here with the control's Text as source instead of being shown or rethrown to the
        /// host.
        /// </summary>
        private readonly LogWriter                              _log = LogWriter.GetInstance();
        /// <summary>
        /// Builds mapping XML documents for mnuNew_Click and mnuUpdate_Click; it receives the same
        /// COM interface as the cache files and is disposed together with the control.
        /// </summary>
        private readonly DocumentationMapping                   _docMap = new DocumentationMapping();
        /// <summary>
        /// Dialog for choosing member, language, text language, unit system and variable assignment
        /// of a new mapping; Languages, EngineeringUnit, ProjectDirectory and SetConfigurations
        /// fill it before it is shown.
        /// </summary>
        private readonly SelectMappingDocumentationForm         _dlgMap = new SelectMappingDocumentationForm();
        /// <summary>
        /// Created in Start from the Input directory and null until then, so Start must run before
        /// any documentation is created or a language is chosen.
        /// </summary>
        private DocumentationLanguage                           _docLanguage;
        /// <summary>
        /// Keeps print margins, font, paper, page settings and footer lines, and turns text files,
        /// change logs or mapping files into PDF documents.
        /// </summary>
        private readonly DocumentationData                      _docData = new DocumentationData();
        /// <summary>
        /// The three folders are derived from ProjectDirectory; while they are empty, Path.Combine
        /// produces bare file names relative to the working directory.
        /// </summary>
        private string                                          _inputDir = string.Empty;
        private string                                          _outputDir = string.Empty;
        private string                                          _cacheDir = string.Empty;
        /// <summary>
        /// Offline mode hides the Cancel button, download, New and Update menu entries, and skips
        /// the device read in Start.
        /// </summary>
        private bool                                            _online = false;
        private bool                                            _modified = false;
        /// <summary>
        /// Name of the language selected in cbxLang; it is the key for both the template and the
        /// language id lookups in CreateDocumentation.
        /// </summary>
        private string                                          _language = string.Empty;
        /// <summary>
        /// Text of the sub item when an edit began; empty means no edit is in progress, which
        /// lvFile_MouseDown checks to ignore clicks during an edit. Both end-edit handlers reset it
        /// to empty.
        /// </summary>
        private string                                          _editedText = string.Empty;
        /// <summary>
        /// True from the moment a device read for a new parameter is started until CacheFinished;
        /// while set, new downloads and Parameter assignments are refused and Cancel is visible
        /// when online.
        /// </summary>
        private bool                                            _loading = false;
        /// <summary>
        /// Suppresses reactions while code fills controls itself: txtField_TextChanged does not
        /// mark the control modified and cbxLang_SelectedIndexChanged does not rebuild the open
        /// document.
        /// </summary>
        private bool                                            _startup = false;
        /// <summary>
        /// Created by SetInterface when a non-null interface arrives and released by
        /// SetInterface(null); CreateDocumentation uses this one to read binary instance data
        /// files.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.EvveDex          _oData;
        /// <summary>
        /// Bound to the COM interface in SetInterface; CreateDocumentation uses it to render the
        /// instance data into a text file through a language template.
        /// </summary>
        private EVVEDEXMANAGERSRVLib.RainbowObjectHandler   _oObhdm;
        /// <summary>
        /// Column index under the last mouse press in lvFile, or -1 when the press hit no sub item;
        /// btnRename_Click edits that column.
        /// </summary>
        private int                                             _selSubItemFile = -1;
        /// <summary>
        /// Column index used for mapping renames: set by mouse presses, reset to 0 on selection and
        /// overwritten when an edit begins.
        /// </summary>
        private int                                             _selSubItemMapping = -1;
        /// <summary>
        /// Dock layout captured right after InitializeComponent, so ResetLayout can restore the
        /// arrangement the control started with.
        /// </summary>
        private readonly string                                 _layout = string.Empty;
        /// <summary>
        /// Reads parameter instance data from the device and reports progress through the events
        /// wired in the constructor.
        /// </summary>
        private readonly CacheFiles                             _cacheFiles = new CacheFiles();
        /// <summary>
        /// Model behind lvFile: each row's Tag points to an element of this list, while Image
        /// entries stay in the list without any row.
        /// </summary>
        private readonly List<ProjectFile.cParamUpAndDown>      _parameters = new List<ProjectFile.cParamUpAndDown>();
        /// <summary>
        /// Window that context-menu commands act on; set by activation and by ctxDocMenu_Opening
        /// for the tab the menu opened on.
        /// </summary>
        private DockControl                                     _lastActivatedWindow;
        /// <summary>
        /// Last activated document tab; OnUpdate rebuilds its PDF, and it is cleared whenever any
        /// document closes.
        /// </summary>
        private TabbedDocument                                  _lastActivatedTab;
        /// <summary>
        /// Placeholder row of a parameter being downloaded; non-null from DoDownload until the edit
        /// is cancelled, the name is emptied or CacheFinished runs.
        /// </summary>
        private ListViewItem                                    _itemRead;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ctxParameter;
        private System.Windows.Forms.ToolStripMenuItem btnDownload;
        private System.Windows.Forms.ToolStripMenuItem btnDelete;
        private System.Windows.Forms.ToolStripMenuItem btnRename;
        private TD.SandDock.SandDockManager sandDockManager;
        private TD.SandDock.DockableWindow dwParam;
        private System.Windows.Forms.ContextMenuStrip ctxWindow;
        private System.Windows.Forms.ToolStripMenuItem btnFloat;
        private System.Windows.Forms.ToolStripMenuItem btnDock;
        private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
        private TD.SandDock.DockableWindow dwFootnote;
        private System.Windows.Forms.TextBox txtField5;
        private System.Windows.Forms.TextBox txtField4;
        private System.Windows.Forms.TextBox txtField3;
        private System.Windows.Forms.TextBox txtField2;
        private System.Windows.Forms.TextBox txtField1;
        private RainbowComponents.HelpProviderEx helpProvider;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private TD.SandDock.DockableWindow dwMapping;
        private ListViewEx.ListViewEx lvMapping;
        private System.Windows.Forms.ColumnHeader colMapDesc;
        private System.Windows.Forms.ColumnHeader colMapFile;
        private System.Windows.Forms.ColumnHeader colMapTime;
        private System.Windows.Forms.ToolStripMenuItem btnOpen;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ContextMenuStrip ctxMapping;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.PageSetupDialog dlgPageSetup;
        private System.Windows.Forms.FontDialog _dlgFont;
        private TD.SandDock.DockableWindow dwSettings;
        private System.Windows.Forms.Label lblLang;
        private System.Windows.Forms.ComboBox cbxLang;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Button btnLayout;
        private TD.SandDock.DocumentContainer dcView;
        private System.Windows.Forms.ContextMenuStrip ctxDocMenu;
        private System.Windows.Forms.ToolStripMenuItem btnCloseTab;
        private System.Windows.Forms.ToolStripMenuItem btnCloseOtherTabs;
        private System.Windows.Forms.ToolStripSeparator sep3;
        private System.Windows.Forms.ToolStripMenuItem btnFloatTab;
        private System.Windows.Forms.ToolStripMenuItem btnDockTab;
        private System.Windows.Forms.ToolStripMenuItem btnUpdateTab;
        private System.Windows.Forms.ToolStripSeparator mnuMapSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuUpdate;
        private System.Windows.Forms.ToolStripMenuItem mnuRename;
        private System.Windows.Forms.ToolStripSeparator mnuMapSep2;
        private System.Windows.Forms.ToolStripSeparator mnuMapSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.TableLayoutPanel tableParameter;
        private ListViewEx.ListViewEx lvFile;
        private System.Windows.Forms.ColumnHeader colParDesc;
        private System.Windows.Forms.ColumnHeader colParFile;
        private System.Windows.Forms.ColumnHeader colParTime;
        private System.Windows.Forms.ToolStripSeparator mnuSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuArrangePar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuArrangeMap;
        private System.Windows.Forms.ToolStripMenuItem btnCloseAllTabs;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.GroupBox gbDocu;

        /// <summary>documentation control.</summary>
        public DocumentationControl() : base()
        {
            // Designer controls must exist before SetHelp assigns topics and before the layout is
            // captured below.
            InitializeComponent();
            SetHelp();

            // DesignMode relies on Site, which is not yet set while the constructor runs, so this
            // block runs at design time as well.
            if (!DesignMode)
            {
                // Save layout
                _layout = sandDockManager.GetLayout();

                // Event from the cache files
                _cacheFiles.ControlStarted += CacheStarted;
                // All six cache events are attached only here and never detached; _cacheFiles is
                // disposed together with this control.
                _cacheFiles.ControlFinished += CacheFinished;
                _cacheFiles.ControlText += CacheText;
                _cacheFiles.ControlInformation += CacheInformation;
                _cacheFiles.ControlWarning += CacheWarning;
                _cacheFiles.ControlError += CacheError;
            }
        }

        /// <summary>Dispose control.</summary>
        /// <param name="disposing">True if dispose all resources, false otherwise.</param>
        protected override void Dispose( bool disposing )
        {
            // save layout
            sandDockManager.SaveLayout();
            // The layout is saved above on both the disposing and the finalizer path; managed
            // fields are only touched when disposing.
            if (disposing)
            {
                _cacheFiles.Dispose();
                _docMap.Dispose();
                // Passing null forwards null to the cache files and mapping builder, then releases
                // both COM objects with FinalReleaseComObject and clears the fields.
                SetInterface( null );

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Properties

        /// <summary>Sets the base directory for all projects. Sub directories are:
        /// Output, Cache, Input</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string ProjectDirectory
        {
            set
            {
                // Null or empty leaves the folders and the paths of the dialog and data unchanged.
                // "C:\P" gives C:\P\Output, C:\P\Cache and C:\P\Input; ObjTypeInfoFile and
                // ObjTypeDescFile combine with _cacheDir, so this must be set before them.
                if            
                ( !string.IsNullOrEmpty( value ) ) 
                { 
                _outputDir = System.IO.Path.Combine( value, "Output" );                
_cacheDir  = System.IO.Path.Combine( value, "Cache"  );                
_inputDir  = System.IO.Path.Combine( value, "Input"  );                _dlgMap.ProjectDirectory = value;
                _docData.ProjectDirectory = value;
                }

            }
        }
        /// <summary>True if any file was changed, false otherwise.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public bool Modified
        {
            get
            {
                return _modified;
            }
            // Setting true raises ControlModified and stores what the handlers leave in the args,
            // so a handler can veto the flag; setting false raises nothing and just clears it.
            set
            {
                // Event from control if changed, then call
                _modified = OnControlModified( value );
            }
        }

        /// <summary>True in service mode; then no mapping entries are listed.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public bool Service { private get; set; }

        /// <summary>Option when user wants to download a parameter file.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public bool ParameterEnable { private get; set; }

        /// <summary>Gets or sets the help namespace.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string HelpNamespace
        {
            get
            {
                return this.helpProvider.HelpNamespace;
            }
            set
            {
                this.helpProvider.HelpNamespace = value;
            }
        }

        #endregion

        #region Configuration

        /// <summary>Turns online mode = true or offline mode = false</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public bool Online
        {
            private get
            {
                return _online;
            }
            set
            {
                // The same flag is passed to the cache files so their reads run in the same mode;
                // Start, the context menus and EnableControls read the private getter.
                _online = value;
                _cacheFiles.Online = value;
            }
        }

        /// <summary>Filenames to a type information file.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string ObjTypeInfoFile
        {
            set
            {
                // An empty value keeps the previous setting; the file names are resolved against
                // the cache folder, so ProjectDirectory has to be set first.
                if (!string.IsNullOrEmpty( value ))
                {
                    _cacheFiles.ObjectTypeInformationFile = PathEx.BuildFilesWithFolder( _cacheDir, value );
                }
            }
        }

        /// <summary>Filenames to a type description file.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string ObjTypeDescFile
        {
            set
            {
                // Same rules as ObjTypeInfoFile: empty keeps the old value, and the names are
                // resolved against the cache folder.
                if (!string.IsNullOrEmpty( value ))
                {
                    _cacheFiles.ObjectTypeDescriptionFile = PathEx.BuildFilesWithFolder( _cacheDir, value );
                }
            }
        }

        /// <summary>Sets the printing margins for PDF documentation. Use of a Margin structure for 
        /// insertion and retrieval. Left|Right|Top|Bottom</summary>
        [Category( PropertyCategory ), Browsable( true )]
        public string MarginPrint
        {
            get
            {
                return _docData.MarginPrint;
            }
            set
            {
                _docData.MarginPrint = value;
            }
        }

        /// <summary>Sets and gets the printing font for PDF documentation. Use of a Font structure 
        /// for insertion and retrieval. Name|Size|Style. After serialization use the FontConverter
        /// to retrieve the provided font structure.</summary>
        [Category( PropertyCategory ), Browsable( true )]
        public string FontPrint
        {
            get
            {
                return _docData.FontPrint;
            }
            set
            {
                _docData.FontPrint = value;
            }
        }

        /// <summary>Sets the printing paper format for PDF documentation. Enum paper format.</summary>
        [Category( PropertyCategory ), Browsable( true )]
        public string PaperKindPrint
        {
            get
            {
                return _docData.PaperKindPrint;
            }
            set
            {
                _docData.PaperKindPrint = value;
            }
        }

        /// <summary>Sets and gets custom texts to be appended to the end of the PDF documentation.</summary> 
        [Category( PropertyCategory ), Browsable( false )]
        public string[] FootLines
        {
            get
            {
                // The getter reads the five boxes and also stores them in _docData, so each PDF
                // build that assigns FootLines first picks up the current texts.
                string[] foot = new string[] { txtField1.Text, txtField2.Text, 
txtField3.Text, txtField4.Text, txtField5.Text };
                _docData.FootLines = foot;
                return foot;
            }
            set
            {
                // The setter expects at least five elements and raises _startup so filling the
                // boxes does not mark the control modified; a null array leaves the boxes
                // unchanged but still passes null to _docData.
                if (!ReferenceEquals( null, value ))
                {
                    _startup = true;
                    txtField1.Text = value[0];
                    txtField2.Text = value[1];
                    txtField3.Text = value[2];
                    txtField4.Text = value[3];
                    txtField5.Text = value[4];
                    _startup = false;
                }
                _docData.FootLines = value;
            }
        }

        /// <summary>Gets and sets the parameter for documentation. Use ObjectFile structures for
        /// insertion and retrieval.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public ProjectFile.cParamUpAndDown[] Parameter
        {
            get
            {
                // BuildParameter first copies the current row descriptions back into _parameters,
                // so the returned array includes texts the user edited in the list.
                BuildParameter();
                return _parameters.ToArray();

            }
            set
            {
                // Ignored while a device read is pending or for null; otherwise the list is
                // replaced and lvFile rebuilt without marking the control modified.
                if (!_loading && !ReferenceEquals( null, value ))
                {
                    _startup = true;
                    _parameters.Clear();
                    _parameters.AddRange( value );
                    SetParameter();
                    _startup = false;
                }
            }
        }

        /// <summary>Gets and sets the supported languages. Names are separated by |</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string[] Languages
        {
            set
            {
                // The names go to the mapping dialog and its two selections are reset to the
                // values given here.
                _dlgMap.Languages = value;
                _dlgMap.Language = 0x4000;
                _dlgMap.TextLanguage = -1;
            }
        }

        /// <summary>Gets the mapping data for all projects. The returned array consists of three strings
        /// seperated by |. The old data (mapping between assignments and devices).
        /// Assignment|Address|DocuFile</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string[] Mappings
        {
            get { return GetMapping(); }
        }

        /// <summary>Security Level for Loading Config. 0..Open, 1..Restricted, 2..Engineer,3..Admin</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public int SecurityLevel
        {
            set
            {
                _cacheFiles.SecurityLevel = value;
            }
        }

        /// <summary>Sets the engineering unit for the device config editor.
        /// Only used for names in parameter tree. May be 0 or 1.</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public int EngineeringUnit
        {
            set
            {
                // The same unit goes to the mapping dialog and to the cache files.
                _dlgMap.UnitSystem = value;
                _cacheFiles.EngineeringUnit = value;
            }
        }

        /// <summary>Sets the language ID. Only used for names in parameter tree</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public int Language
        {
            set
            {
                _cacheFiles.Language = value;
            }
        }

        /// <summary>Sets the path to the OEM directory on the host</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string OemDirectory
        {
            set
            {
                _docData.ProjectPathOem = value;
            }
        }

        /// <summary>Gets or sets the width of all columns on all tab pages (comma seperated)</summary>
        [Category( PropertyCategory ), Browsable( false )]
        public string ColumnWidths
        {
            get
            {
                // Format is the parameter list's widths, a '|', then the mapping list's widths,
                // for example "200,200,100|200,200,100" with the designer defaults.
                return GetColumns();
            }
            set
            {
                SetColumns( value );
            }
        }

        /// <summary>Sets the configuration list of RainbowService projects used 
        /// for mapping documentation and for downloading Device/P2P config files. 
        /// The returned array consists of five strings seperated by |.
        /// Language|Variable|ObjFile|ObjType|ObjVersion</summary>
        public void SetConfigurations( string[] project, string[] mapping )
        {
            // Both arrays must be non-null or nothing happens at all; otherwise the mapping list
            // is cleared and rebuilt from scratch.
            if (!ReferenceEquals( null, project ) && !ReferenceEquals( null, mapping ))
            {
                _startup = true;

                /* clear all entries */
                lvMapping.Items.Clear();

                // In service mode the list stays empty, but the dialog still receives the project
                // assignments further down.
                if (!Service)
                {
                    for (int i1 = 0; i1 < project.Length; i1++)
                    {
                        // Only project entries with at least four '|' fields whose fourth field
                        // parses case-insensitively to MappingFileP2P become rows, showing field 1
                        // as description and field 2 as file; a fourth field that names no enum
                        // member makes Enum.Parse throw ArgumentException out of this method.
                        string[] v = project[i1].Split( '|' );
                        if (v.Length >= 4)
                        {
                            MappingControl.ConfigurationType type = (MappingControl.ConfigurationType)Enum.Parse( typeof( MappingControl.ConfigurationType ), v[3], true );

                            if (type == MappingControl.ConfigurationType.MappingFileP2P)
                            {
                                ListViewItem item = new ListViewItem( v[1] ) { Tag = new MappingControl.ConfigurationMappingInfo( type, v[2] ), UseItemStyleForSubItems = false };
                                item.SubItems.Add( v[2] );
                                item.SubItems.Add( "-" );
                                lvMapping.Items.Add( item );
                            }
                        }
                    }

                    for (int i1 = 0; i1 < mapping.Length; i1++)
                    {
                        // Mapping entries are Assignment|Address|DocuFile with the third field
                        // optional: "A|Map1|obj.bin" shows A with file Map1 and keeps obj.bin in
                        // the Tag, while "A|Map1" keeps an empty object file. GetMapping writes
                        // rows back in the same layout.
                        string[] v = mapping[i1].Split( '|' );
                        if (v.Length >= 2)
                        {
                            string s = string.Empty;
                            if (v.Length >= 3)
                            {
                                s = v[2];
                            }
                            ListViewItem item = new ListViewItem( v[0] ) { Tag = new MappingControl.ConfigurationMappingInfo( MappingControl.ConfigurationType.MappingDevice, s ), UseItemStyleForSubItems = false };
                            item.SubItems.Add( v[1] );
                            item.SubItems.Add( "-" );
                            lvMapping.Items.Add( item );
                        }
                    }

                    /* selecte first item */
                    if (lvMapping.Items.Count > 0)
                    {
                        // Selecting the first row gives the mapping context menu a target right
                        // away.
                        lvMapping.Items[0].Selected = true;
                    }
                }

                /* data for assignments from docu control */
                _dlgMap.ComVariableAssignments = project;
                // _startup is cleared before validation; ValidateMappingFiles then fills in
                // timestamps or colours missing files.
                _startup = false;
                /* check files */
                ValidateMappingFiles();
            }
        }

        /// <summary>Sets the interface for DDI communication.</summary>
        /// <param name="com">Interface pointer.</param>
        public void SetInterface( object com )
        {
            // The interface is forwarded first to the cache files and mapping builder, for null as
            // well.
            _cacheFiles.SetInterface( com );
            _docMap.SetInterface( com );

            // Null detaches: the handler is told to drop its interface before
            // FinalReleaseComObject, and both fields are cleared so a later non-null call creates
            // fresh objects.
            if (ReferenceEquals( com, null ))
            {
                if (!ReferenceEquals( _oObhdm, null ))
                {
                    _oObhdm.SetInterface( null, 0 );
                    Marshal.FinalReleaseComObject( _oObhdm );
                    _oObhdm = null;
                }

                if (!ReferenceEquals( _oData, null ))
                {
                    Marshal.FinalReleaseComObject( _oData );
                    _oData = null;
                }
            }
            else
            {
                // Objects are created once and reused across calls; each non-null call only
                // rebinds the handler to the new interface.
                if (ReferenceEquals( _oObhdm, null ))
                _oObhdm = new EVVEDEXMANAGERSRVLib.RainbowObjectHandlerClass();
                if (ReferenceEquals( _oData, null ))
                    _oData = new RAINBOWOBJECTHANDLERSRVLib.EvveDexClass();
                _oObhdm.SetInterface( com, 0 );
            }
        }

        /// <summary>Starts all control actions.</summary>
        public void Start()
        {
            // _startup blocks cbxLang_SelectedIndexChanged while the combo box is refilled, so the
            // first selection does not rebuild any open document.
            _startup = true;
            // Built here rather than in the constructor because the input folder is known only
            // after ProjectDirectory; each Start reads the definition file again.
            _docLanguage = new DocumentationLanguage( _inputDir );
            var sls = _docLanguage.SupportedLanguages;
            cbxLang.Text = string.Empty;
            cbxLang.Items.Clear();
            foreach (var sl in sls)
            {
                cbxLang.Items.Add( sl.Name );
            }
            // With no languages the combo box stays empty and _language keeps whatever value it
            // had before.
            if (cbxLang.Items.Count > 0)
            {
                cbxLang.SelectedIndex = 0;
                _language = cbxLang.SelectedItem.ToString();
            }

            // When online, the pending file name is cleared and a device read starts; this read
            // does not set _loading, so the Cancel button stays hidden.
            if (Online)
            {
                _cacheFiles.ObjectInstanceDataFile = string.Empty;
                _cacheFiles.Read( false, false );
            }

            /* check files */
            ValidateFiles();
            /*call enable contols*/
            EnableControls();

            // The parameter window is brought to front and its first row selected, so context-menu
            // commands have a target immediately.
            if (lvFile.Items.Count > 0)
            {
                dwParam.Activate();
                lvFile.Items[0].Selected = true;
            }

            _startup = false;
        }

        /// <summary>Stops all control actions.</summary>
        public void Stop()
        {
            // Closes every document tab, including floating ones, so each view gets its Close call
            // in sandDockManager_DockControlClosing.
            CloseAllDocs();
        }

        /// <summary>Resets the control layout to start layout.</summary>
        public void ResetLayout()
        {
            // Restores the arrangement captured in the constructor, not the one saved on dispose.
            sandDockManager.SetLayout( _layout );
        }
        #endregion


        /// <summary>Sets the help topics for all tabs and the control itself</summary>
        private void SetHelp()
        {
            // Every tool window, the font button and the control itself share a single topic id,
            // used as given.
            this.helpProvider.SetTopicId( this, "10035" );
            this.helpProvider.SetTopicId( this.dwParam, "10035" );
            this.helpProvider.SetTopicId( this.dwMapping, "10035" );
            this.helpProvider.SetTopicId( this.dwFootnote, "10035" );
            this.helpProvider.SetTopicId( this.dwSettings, "10035" );
            this.helpProvider.SetTopicId( this.dwSettings, "10035" );
            this.helpProvider.SetTopicId( this.btnFont, "10035" );
        }

        /// <summary>Use the size information separated by | to set the widths for the columns on
        /// each tab.</summary>
        /// <param name="strWidths"></param>
        private void SetColumns(string strWidths)
        {
            // Empty input keeps the current widths; a value without '|' sets only the parameter
            // list and leaves the mapping list alone.
            if (!string.IsNullOrEmpty( strWidths ))
            {
                var lsizes = strWidths.Split( '|' );
                /* set parameter columns */
                if (lsizes.Length > 0)
                {
                    lvFile.ColumnWidths = lsizes[0];
                }
                /* set mapping columns */
                if (lsizes.Length > 1)
                {
                    lvMapping.ColumnWidths = lsizes[1];
                }
            }
        }

        /// <summary>Gets the column width for all tabs.</summary>
        /// <returns></returns>
        private string GetColumns()
        {
            // Joins both lists' width strings with '|', the same layout SetColumns splits.
            return lvFile.ColumnWidths + '|' + lvMapping.ColumnWidths;
        }

        /// <summary>Gets the mapping data for all projects.</summary>
        /// <returns>Each mapping item consists of device description.
        /// Use the string in the ObjPath property from the cacheFile object.</returns>
        private string[] GetMapping()
        {
            List<string> llist = new List<string>();
            for (int i = 0; i < lvMapping.Items.Count; i++)
            {
                var item = lvMapping.Items[i];
                // Only device mapping rows are exported; point-to-point rows added by
                // SetConfigurations are left out. Each row becomes desc|file|objectFile, for
                // example "A|Map1|obj.bin", which SetConfigurations accepts again.
                if (((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType == MappingControl.ConfigurationType.MappingDevice)
                {
                    string desc = item.SubItems[colMapDesc.Index].Text;
                    string file = item.SubItems[colMapFile.Index].Text;
                    string objFile = ((MappingControl.ConfigurationMappingInfo)item.Tag).ObjectFile;
                    llist.Add( desc + "|" + file + "|" + objFile );
                }
            }
            return llist.ToArray();
        }

        /// <summary>Validates the file content and shows only found parameter and mapping files.
        /// Set the lists items coresponding to the fount file.</summary>
        private void ValidateFiles()
        {
            ValidateParameterFiles();
            ValidateMappingFiles();
        }

        /// <summary>Validates the file content and shows only found parameter files.
        /// Set the lists items coresponding to the fount file.</summary>
        private void ValidateParameterFiles()
        {
            // Each row's Tag must be a parameter entry; the cast throws for any other Tag.
            int count = lvFile.Items.Count;
            for (int i = 0; i < count; i++)
            {
                ProjectFile.cParamUpAndDown param = (ProjectFile.cParamUpAndDown)lvFile.Items[i].Tag;
                ListViewItem.ListViewSubItem subItem = lvFile.Items[i].SubItems[colParFile.Index];
                string name = string.Empty;
                switch (param.LoadType)
                {
                    case ParameterUpAndDownloadVersion.Normal:
                        name = Path.Combine( _cacheDir, param.File + ".bin" );
                        break;
                    case ParameterUpAndDownloadVersion.ChangeLog:
                        name = Path.Combine( _outputDir, param.File + ".xml" );
                        break;
                }
                /* check if parameter file was loaded */
                if (File.Exists( name ))
                {
                    string s = EvveDex.Functions.GetFileTime( name );
                    lvFile.Items[i].SubItems[colParTime.Index].Text = s;
                }
                else
                {
                    subItem.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                }
            }
        }

        /// <summary>Validates the file content and shows only found mapping files.
        /// Set the lists items coresponding to the fount file.</summary>
        private void ValidateMappingFiles()
        {
            int count = lvMapping.Items.Count;
            for (int i = 0; i < count; i++)
            {
                MappingControl.ConfigurationType type = ((MappingControl.ConfigurationMappingInfo)lvMapping.Items[i].Tag).ConfigType;
                ListViewItem.ListViewSubItem subItem = lvMapping.Items[i].SubItems[colMapFile.Index];
                string name = string.Empty;
                switch (type)
                {
                    case MappingControl.ConfigurationType.MappingDevice:
                        name = Path.Combine( _outputDir, subItem.Text + ".xml" );
                        break;
                    case MappingControl.ConfigurationType.MappingFileP2P:
                        name = Path.Combine( _inputDir, "CCMLTE.sdf" );
                        break;
                }
                /* check if mapping file exists */
                if (File.Exists( name ))
                {
                    string s = EvveDex.Functions.GetFileTime( name );
                    lvMapping.Items[i].SubItems[colMapTime.Index].Text = s;
                }
                else
                {
                    subItem.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                }
            }
        }

        /// <summary>Creates a documentation for the specified parameter file.</summary>
        /// <param name="strFile">Input parameter file name.</param>
        /// <returns>The documentation file full path.</returns>
        private string CreateDocumentation( string strFile )
        {
            // The result is set to the intended .txt path before the .bin check, so a non-empty
            // result does not prove the file was written; only an exception before that point
            // returns an empty string.
            string strOutputFile = string.Empty;

            try
            {
                // Template and id both come from the current _language; an unknown language gives
                // an empty template and id -1.
                string strTemplate = _docLanguage.GetTemplateFromName( _language );
                int Langid = _docLanguage.GetIdFromName( _language );
                /* binary name */
                var strBinFile = Path.Combine( _cacheDir, strFile + ".bin" );
                /* output, contains additional DocuPrefix */
                strOutputFile = Path.Combine( _outputDir, DocuPrefix + strFile + ".txt" );
                /* if file exists */
                if    
                                (File.Exists( strBinFile )) 
                            {
                    /* read data */
                    var oInstanceData = _oData.ReadObjectInstanceDataFile( strBinFile );

                    /* record also an XML file */
                    string file = Path.Combine( _cacheDir, strFile + ".xml" );
                    // The instance data is also written as XML next to the .bin in the cache
                    // folder, so the cache holds a readable copy of the same data.
                    oInstanceData.WriteFile( file, true );
                    // Copied into an object variable because CreateDocumentation takes the data by
                    // ref.
                    object oData = oInstanceData;
                    /* create doc file */
                    _oObhdm.CreateDocumentation( strTemplate, ref oData, strOutputFile, Langid, true );
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing COM object or template, is only logged; the
                // caller still receives the path computed so far.
                _log.WriteLog( ex.Message, LogLevel.Error, Text );
            }

            return strOutputFile;
        }

        /// <summary>Gets all DockControls with TabbedDocument behavior.</summary>
        /// <returns>Returns all TabbedDocuments.</returns>
        private IEnumerable<DockControl> GetTabbedDocuments()
        {
            // Documents in the main area plus floating windows that are TabbedDocuments, so
            // floated documents are still found by UpdateView, CloseDoc and the close commands;
            // floating tool windows are filtered out.
            var list = new List<DockControl>();
            list.AddRange( sandDockManager.GetDockControls( DockSituation.Document ) );
            list.AddRange( sandDockManager.GetDockControls( DockSituation.Floating ).OfType<TabbedDocument>() );
            return list.ToArray();
        }

        /// <summary>Updates an existing PDF viewer.</summary>
        /// <param name="strPdfFile">File name of the documentation file.</param>
        /// <returns>Return true if the control was updated, false otherwise.</returns>
        private bool UpdateView( string strPdfFile )
        {
            bool bUpdated = false;

            if (!string.IsNullOrEmpty( strPdfFile ))
            {
                /* Search in all document controls */
                var tabs = GetTabbedDocuments();
                foreach (var tab in tabs)
                {
                    // PdfPath is compared as an exact, case-sensitive string; the first matching
                    // tab is activated and reloaded from disk.
                    DocumentationViewControl uc = tab.Controls[0] as DocumentationViewControl;
                    if (uc != null && uc.PdfPath == strPdfFile)
                    {
                        tab.Activate();
                        uc.UpdatePdf();
                        bUpdated = true;
                        break;
                    }
                }
            }

            return bUpdated;
        }

        /// <summary>Opens a new view for the desired file or activate an existing view.</summary>
        /// <param name="strDesc">Parameter description.</param>
        /// <param name="strPdfFile">PDF file name.</param>
        /// <param name="strSourceFile">Source file name.</param>
        /// <param name="docType">Type of documentation.</param>
        /// <param name="confType">Type of the mapping configuration.</param>
        private void OpenView( string strDesc, string strPdfFile, string strSourceFile, DocumentationData.TypeEnum docType, MappingControl.ConfigurationType confType = MappingControl.ConfigurationType.MappingNone )
        {
            // Opening a file that already has a tab only activates and refreshes that tab; a new
            // view is created only when no tab matches.
            if (!string.IsNullOrEmpty( strPdfFile ))
            {
                if (!UpdateView( strPdfFile ))
                {
                    // A missing PDF is logged with the file name and nothing opens.
                    if (!File.Exists( strPdfFile ))
                    {
                        _log.WriteLog( string.Format( Errors.ErrFileNotFound, strPdfFile ), LogLevel.Error,
                            Text );
                        return;
                    }
                    /* Acrobat installed ? -> show DocumentControl, not installed -> start application */
                    if (!DocumentationViewControl.AcrobatInstalled)
                    {
                        // Without the embedded viewer the file is handed to the shell's default
                        // application and no tab or update handler is created.
                        System.Diagnostics.Process.Start( strPdfFile );
                        return;
                    }

                    // The control's help keyword is copied to the view and the tab, so help inside
                    // a document opens the same topic as the control.
                    var helpKeyword = this.helpProvider.GetHelpKeyword( this );
                    // Tag keeps the documentation type and SourcePath the input name; OnUpdate
                    // reads both back to rebuild the PDF later.
                    var uc = new DocumentationViewControl()
{
                        Tag             = docType,
                        TabIndex        = 0,
                        Dock            = DockStyle.Fill,
                        ContextMenuStrip = ctxDocMenu,  // Using custimized context menu for SandDock
                        Description     = strDesc,
                        SourcePath      = strSourceFile,
                        PdfPath			= strPdfFile,
                        Infomation      = confType
                    };

                    this.helpProvider.SetHelpKeyword( uc, helpKeyword );
                    this.helpProvider.SetHelpNavigator( uc, HelpNavigator.TopicId );

// The view's update request is routed to OnUpdate with the view as sender.
uc.UpdateDocumentation  +=  UpdateDocumentationViewControl;

                    // Documents may float or stay in the tabbed area but cannot dock to an edge;
                    // floating opens them at 1100 by 800.
                    var tab = new TabbedDocument( sandDockManager, uc, strDesc )
                    {
                        ContextMenuStrip     = ctxDocMenu,   // Using custimized context menu for SandDock
                        ShowOptions          = true,
                        DockingRules         =
                        {
                            AllowDockTop     = false,
                            AllowDockBottom  = false,
                            AllowDockLeft    = false,
                            AllowDockRight   = false,
                            AllowFloat       = true,
                            AllowTab         = true
                        },
                        FloatingSize         = new Size(1100, 800)
                    };
                    this.helpProvider.SetHelpKeyword( tab, helpKeyword );
                    this.helpProvider.SetHelpNavigator( tab, HelpNavigator.TopicId );
                    tab.Open();
                    // The tab is opened before the PDF is shown, so the view is already placed in
                    // the dock system when it loads.
                    uc.ShowPdf();
                }
            }
        }

        private void UpdateDocumentationViewControl( object sender, EventArgs e )
        {
            // A sender that is not a DocumentationViewControl arrives as null; OnUpdate then fails
            // inside its try block and only logs the error.
            OnUpdate( sender as DocumentationViewControl );
        }

        /// <summary>Closes a specified documentation view.</summary>
        /// <param name="strPdfFile">Full path to the documentation file.</param>
        /// <returns>True if closed, false otherwise.</returns>
        private bool CloseDoc( string strPdfFile )
        {
            var tabs = GetTabbedDocuments();
            foreach (var tab in tabs)
            {
                DocumentationViewControl uc = tab.Controls[0] as DocumentationViewControl;
                if (uc != null && uc.PdfPath == strPdfFile)
                {
                    // Returns the tab's Close result, so a refused close reports false and the
                    // callers cancel their rename.
                    return tab.Close();
                }
            }

            // No open tab for the file counts as closed, so renames go ahead.
            return true;
        }

        /// <summary>Closes all views.</summary>
        private void CloseAllDocs()
        {
            // Close results are ignored here; a refused close leaves that tab open.
            var tabs = GetTabbedDocuments();
            foreach (var tab in tabs)
            {
                /* Closing should not be refuesed!! */
                tab.Close();
}
        }

        /// <summary>Builds the parameter list.</summary>
        private void BuildParameter()
        {
            foreach (ListViewItem item in lvFile.Items.Cast<ListViewItem>())
            {
                // Rows are matched to entries by exact file name; a match gets the row's
                // description, a row with no match is appended as a Normal entry, and entries
                // without a row, such as Image entries, stay as they are.
                ProjectFile.cParamUpAndDown elem = _parameters.Find( p => string.Equals( p.File, item.SubItems[colParFile.Index].Text, StringComparison.Ordinal ) );
                if (!ReferenceEquals( null, elem ))
                {
                    elem.Description = item.SubItems[colParDesc.Index].Text;
                }
                else
                {
                    ProjectFile.cParamUpAndDown par = new ProjectFile.cParamUpAndDown
{
                        Description = item.SubItems[colParDesc.Index].Text,
                        File        = item.SubItems[colParFile.Index].Text,
                        LoadType    = ParameterUpAndDownloadVersion.Normal
                    };
                    _parameters.Add( par );
                }
            }
        }

        /// <summary>Sets the parameter list.</summary>
        private void SetParameter()
        {
            // The list is rebuilt from _parameters; selection and timestamps of the old rows are
            // lost.
            lvFile.Items.Clear();
            this._parameters.ForEach(elem =>
            {
                // Image entries stay in _parameters but get no row, so they survive a Parameter
                // get and set round trip unseen.
                if (elem.LoadType != ParameterUpAndDownloadVersion.Image)
                {
                    ListViewItem lvItem = new ListViewItem(elem.Description)
                    {
                        Tag = elem,
                        UseItemStyleForSubItems = false
                    };
                    lvItem.SubItems.Add(elem.File);
                    lvItem.SubItems.Add("-");

                    lvFile.Items.Add(lvItem);
                }
            });

            if (lvFile.Items.Count > 0)
            {
                lvFile.Items[0].Selected = true;
            }
            // Validation fills the time column or colours missing files for the new rows.
            ValidateParameterFiles();
        }

        /// <summary>Enable or disable controls depending on the loading process.</summary>
        private void EnableControls()
        {
            // busy is the inverse of _loading, so the message label and Cancel are shown only
            // while a read is pending and the control is online.
            bool busy = !_loading;
            lblMsg.Visible = !busy && Online;
            btnCancel.Visible = !busy && Online;
        }

        /// <summary>Delete selected parameter documentation.</summary>
        private void DeleteParameterFiles()
        {
            // Needs a selection and ParameterEnable; one row is asked about by name, several use
            // the general question, and No is the default button.
            if (lvFile.SelectedItems.Count > 0 && ParameterEnable)
            {
                string question = Strings.QueryDeleteParameters;
                if (lvFile.SelectedItems.Count == 1)
                {
                    var item = lvFile.SelectedItems[0];
                    question = string.Format( Strings.QueryDelete, item.Text );
                }
                if (DialogResult.Yes == MessageBox.Show( question, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ))
                {
                    try
                    {
                        /* for all selected */
                        foreach (var item in lvFile.SelectedItems.Cast<ListViewItem>())
                        {
                            ProjectFile.cParamUpAndDown param = (ProjectFile.cParamUpAndDown)item.Tag;
                            string strFile = param.File;
                            // Normal entries drop their cache .bin, the .csv and the prefixed .txt
                            // and .pdf outputs; change logs drop their .xml, .pdf and .csv without
                            // prefix. File.Delete does not throw for a missing file, so a partly
                            // present set is fine.
                            switch (param.LoadType)
                            {
                                case ParameterUpAndDownloadVersion.Normal:
                                    string fileBinCache = Path.Combine( _cacheDir, strFile + ".bin" );
                                    File.Delete( fileBinCache );
                                    string fileCsvCache = Path.Combine( _outputDir, strFile + ".csv" );
                                    File.Delete( fileCsvCache );
                                    string fileTxtOutput = Path.Combine( _outputDir, DocuPrefix + strFile + ".txt" );
                                    File.Delete( fileTxtOutput );
                                    string filePdfOutput = Path.Combine( _outputDir, DocuPrefix + strFile + ".pdf" );
                                    File.Delete( filePdfOutput );
                                    break;
                                case ParameterUpAndDownloadVersion.ChangeLog:
                                    string fileOutXml = Path.Combine( _outputDir, strFile + ".xml" );
                                    File.Delete( fileOutXml );
                                    string fileOutPdf = Path.Combine( _outputDir, strFile + ".pdf" );
                                    File.Delete( fileOutPdf );
                                    string fileCacheCsv = Path.Combine( _outputDir, strFile + ".csv" );
                                    File.Delete( fileCacheCsv );
                                    break;
                            }

                            // The model entry is found again by exact file name; if none matches,
                            // Remove gets null and removes nothing.
                            ProjectFile.cParamUpAndDown elem = _parameters.Find( p => string.Equals( p.File, strFile, StringComparison.Ordinal ) );
                            _parameters.Remove( elem );
                            lvFile.Items.Remove( item );
                        }
                        // Set only when every selected row went through; an IOException skips it.
                        Modified = true;
                    }
                    catch (IOException ioe)
                    {
                        // An IOException, for example a PDF still open elsewhere, ends the loop:
                        // rows handled before it are already removed, the rest stay, and Modified
                        // is not set.
                        _log.WriteLog(
                            string.Format(
                                "File is openeed by another process. Close the file to delete the entry. Error: {0}",
                                ioe.Message ), LogLevel.Error, Text );
                    }
                }
            }
        }

        /// <summary>Delete selected mapping documentation.</summary>
        private void DeleteMappingFiles()
        {
            if (lvMapping.SelectedItems.Count > 0)
            {
                // The question is only asked when at least one selected row is a device mapping;
                // point-to-point rows are skipped in the loop and never deleted.
                var isDeviceConfig = lvMapping.SelectedItems.Cast<ListViewItem>().Any( item => MappingControl.ConfigurationType.MappingDevice == ((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType );
                if (isDeviceConfig == true)
                {
                    string question = Strings.QueryDeleteMappings;
                    if (lvMapping.SelectedItems.Count == 1)
                    {
                        var item = lvMapping.SelectedItems[0];
                        question = string.Format( Strings.QueryDelete, item.Text );
                    }
                    if (DialogResult.Yes == MessageBox.Show( question, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ))
                    {
                        /* for all selected items */
                        foreach (var item in lvMapping.SelectedItems.Cast<ListViewItem>())
                        {
                            if (MappingControl.ConfigurationType.MappingDevice == ((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType)
                            {
                            string strFile = item.SubItems[colMapFile.Index].Text;
                            /* xml file */
                            string fileXml = Path.Combine( _outputDir, strFile + ".xml" );
                            File.Delete( fileXml );
                            /* pdf file */
                            string filePdf = Path.Combine( _outputDir, strFile + ".pdf" );
                            File.Delete( filePdf );
                            // The row is removed only after both files were deleted; a failing
                            // delete throws out of this method and leaves the row.
                            lvMapping.Items.Remove( item );
                            }
                        }
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>Download file</summary>
        private void DoDownload()
        {
            // Blocked while a device read is pending or when parameter editing is off.
            if (!_loading && ParameterEnable)
            {
                ProjectFile.cParamUpAndDown param = new ProjectFile.cParamUpAndDown();
                // A new file name is made from the pattern inside the cache folder and stripped of
                // its extension, so the row shows the bare name that later becomes
                // Cache\<name>.bin.
                string fileName = Path.GetFileNameWithoutExtension( FileEx.CreateFileName( _cacheDir, "ObjInstDataPar{0}.bin", false, null ) );
                string name = string.Format( Strings.ParameterDescriptionFormat, fileName );
                // The row is a placeholder held in _itemRead; the device read starts only when the
                // description edit ends in lvFile_SubItemEndEditing.
                _itemRead = new ListViewItem( name );
                var subItem = new ListViewItem.ListViewSubItem( _itemRead, fileName );
                _itemRead.SubItems.Add( subItem );
                subItem = new ListViewItem.ListViewSubItem( _itemRead, "-" );
                _itemRead.SubItems.Add( subItem );

                /* add to list */
                lvFile.Items.Add( _itemRead );
                param.Description = name;
                param.File = fileName;
                param.LoadType = ParameterUpAndDownloadVersion.Normal;
                _parameters.Add( param );
                _itemRead.Tag = param;

                /* edit name */
                lvFile.EnsureVisible( _itemRead.Index );
                // Editing starts on the description, so the user names the entry before anything
                // is read.
                lvFile.StartEditing( _itemRead, colParDesc.Index );
            }
        }

        /// <summary>Create the documentation from the selected parameter file.</summary>
        /// <param name="item"></param>
        private void OnRefresh(ListViewItem item)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ProjectFile.cParamUpAndDown param = (ProjectFile.cParamUpAndDown)item.Tag;
                DocumentationData.TypeEnum typeDoc = DocumentationData.TypeEnum.DocumentationFile;
                // Normal entries get text documentation from the template first; change logs go
                // straight to PDF from the file name; any other type keeps the DocumentationFile
                // default.
                switch (param.LoadType)
                {
                    case ParameterUpAndDownloadVersion.Normal:
                        typeDoc = DocumentationData.TypeEnum.DocumentationFile;
                        break;
                    case ParameterUpAndDownloadVersion.ChangeLog:
                        typeDoc = DocumentationData.TypeEnum.ChangeLogFile;
                        break;
                }
                string DescParam = item.SubItems[colParDesc.Index].Text;
                // The file column holds the base name without extension; the folders and
                // extensions are added by CreateDocumentation and CreatePdf.
                string FileParamBin = item.SubItems[colParFile.Index].Text;

                /* set footlines to current documentation data class */
                _docData.FootLines = FootLines;
                // FootLines reads the boxes and stores them in _docData, so the PDF uses the
                // current footer even if the host never set it.
                switch (typeDoc)
                {
                    case DocumentationData.TypeEnum.DocumentationFile:
                        // The returned path may name a .txt that was not written when the .bin is
                        // missing; CreatePdf then decides, and an empty PDF path opens nothing.
                        string txtFile = CreateDocumentation( FileParamBin );
                        if (!string.IsNullOrEmpty( txtFile ))
                        {
                            string pdfFile = _docData.CreatePdf( DescParam, txtFile, typeDoc, MappingControl.ConfigurationType.MappingNone, "" );
                            if (!string.IsNullOrEmpty( pdfFile ))
                            {
                                OpenView( DescParam, pdfFile, FileParamBin, typeDoc );
                            }

                        }
                        break;
                    case DocumentationData.TypeEnum.ChangeLogFile:
                        string outPdfChangeLog = _docData.CreatePdf( DescParam, FileParamBin, typeDoc, MappingControl.ConfigurationType.MappingNone, "" );
                        if (!string.IsNullOrEmpty( outPdfChangeLog ))
                        {
                            OpenView( DescParam, outPdfChangeLog, FileParamBin, typeDoc );
                        }
                        break;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
}

        /// <summary>Create the documentation from the selected mapping file.</summary>
        private void OnMapping()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Every selected row is rendered and opened in turn, with that row's type and
                // object file passed to CreatePdf; an exception from CreatePdf is not caught here.
                foreach (ListViewItem item in lvMapping.SelectedItems.Cast<ListViewItem>())
                {
                    string DescMapping = item.SubItems[colMapDesc.Index].Text;
                    /* this is a xml file for mapping */
                    string FileMapping = item.SubItems[colMapFile.Index].Text;
                    var confType = ((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType;
                    var filePath = ((MappingControl.ConfigurationMappingInfo)item.Tag).ObjectFile;
                    /* do PDF */
                    _docData.FootLines = FootLines;
                    string Pdffile = _docData.CreatePdf( DescMapping, FileMapping, DocumentationData.TypeEnum.MappingFile, confType, filePath );
                    if (!string.IsNullOrEmpty( Pdffile ))
                    {
                        OpenView( DescMapping, Pdffile, FileMapping, DocumentationData.TypeEnum.MappingFile, confType );
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Update Documentaion View control from file of this control</summary>
        /// <param name="uc">Documentation View control to update</param>
        private void OnUpdate( DocumentationViewControl uc )
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The type, description and source stored on the view by OpenView drive the
                // rebuild; the view keeps its PdfPath and just reloads.
                DocumentationData.TypeEnum oType = (DocumentationData.TypeEnum)uc.Tag;
                string strDescr = uc.Description;
                string strFile = uc.SourcePath;

                switch (oType)
                {
                    case DocumentationData.TypeEnum.DocumentationFile:
                        string strTxtFile = CreateDocumentation( strFile );
                        if (!string.IsNullOrEmpty( strTxtFile ))
                        {
                            _docData.FootLines = FootLines;
                            _docData.CreatePdf( strDescr, strTxtFile, oType, MappingControl.ConfigurationType.MappingNone, "" );

                        }
                        break;
                    case DocumentationData.TypeEnum.MappingFile:
                        MappingControl.ConfigurationType confType = (MappingControl.ConfigurationType)uc.Infomation;
                        _docData.FootLines = FootLines;
                        // The object file is looked up in lvMapping by the view's source name; the
                        // first matching row wins and no match passes an empty string.
                        string objectFile = lvMapping.Items.Cast<ListViewItem>().Where( item => item.SubItems[colMapFile.Index].Text == strFile ).Select( item => ((MappingControl.ConfigurationMappingInfo)item.Tag).ObjectFile ).FirstOrDefault();
                        _docData.CreatePdf( strDescr, strFile, oType, confType , objectFile ?? "" );
                        break;
                    case DocumentationData.TypeEnum.ChangeLogFile:
                        _docData.FootLines = FootLines;
                        _docData.CreatePdf( strDescr, strFile, oType, MappingControl.ConfigurationType.MappingNone, "" );
                        break;
                }
                // The view reloads even when nothing was rebuilt, for example when the text step
                // returned an empty path.
                uc.UpdatePdf();
            }
            catch (Exception ex)
            {
                // Any failure, including a view whose Tag holds no documentation type, is only
                // logged and the cursor restored.
                _log.WriteLog( ex.Message, LogLevel.Error, Text );
            }
finally
            {
                        Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Update Documentaion View control from file of the current document tab.</summary>
        private void OnUpdate()
        {
            // Acts on the last activated document tab; after any document closes that field is
            // null and nothing happens.
            if (!ReferenceEquals( null, _lastActivatedTab ))
            {
                // A tab holding some other control gives null here, and OnUpdate logs the failure.
                DocumentationViewControl uc = _lastActivatedTab.Controls[0] as DocumentationViewControl;
                OnUpdate( uc );
            }
        }

        #region Events from other classes

        /// <summary>Function is called when upload from HMI is started. The Control is disabled and
        /// thus the user can not interact with the control.</summary>
        private void CacheStarted( object sender, InformationEventArgs e )
        {
            // Re-enters itself on the UI thread through Invoke, which waits until EnableControls
            // has run there.
            if (this.InvokeRequired)
            {
                this.Invoke( new EventHandler<InformationEventArgs>( CacheStarted ), new object[] { sender, e } );
                return;
            }
            EnableControls();
        }

        /// <summary>Function is called when upload from HMI is finished or canceled. The control 
        /// is enabled again. If Info is 1 than the upload was canceled, otherwise it finished with
        /// or without error. </summary>
        private void CacheFinished( int info )
        {

            // Cleared first so EnableControls below hides Cancel and a new download is possible
            // again.
            _loading = false;
            // A non-zero info with a pending placeholder removes that row and its entry. Every
            // other case, including a non-zero info with no placeholder, counts as a finished
            // read: the control is marked modified and the file timestamps are refreshed.
            if (info != 0 && !ReferenceEquals( null, _itemRead ))
            {
                _itemRead.Remove();
                _parameters.Remove( (ProjectFile.cParamUpAndDown)_itemRead.Tag );
            }
            else
            {
                Modified = true;
                ValidateParameterFiles();
            }

            // The placeholder is released in every case, so a later edit end no longer treats any
            // row as pending.
            _itemRead = null;
            EnableControls();

            if (ParameterEnable)
            {
                string name = _cacheFiles.ObjectInstanceDataFile;
                // The cache file value is split on commas and its third field joined to the cache
                // folder, so "a,b,Par1.bin" gives Cache\Par1.bin; a blank value reports an empty
                // path to EndLoad.
                string filename = string.IsNullOrWhiteSpace( name ) ? string.Empty : Path.Combine( _cacheDir, name.Split( ',' )[2] );
                OnEndLoad( filename );
            }
        }
        /// <summary>Function is called when upload from HMI is finished or canceled. The control 
        /// is enabled again. If Info is 1 than the upload was canceled, otherwise it finished with
        /// or without error. </summary>
        private void CacheFinished( object sender, InformationEventArgs e )
        {
            // The state is wrapped into one action so the same call runs either directly or
            // through Invoke on the UI thread.
            Action action = () => CacheFinished( e.State );
            if (InvokeRequired)
            {
                this.Invoke( action );
                return;
            }
            action();
        }
        /// <summary>Function is called when upload from HMI has an informational text to show such 
        /// as progress.</summary>
        private void CacheText( object sender, ErrorMessageEventArgs e )
        {
            // Label text may only change on the UI thread, so the handler re-enters itself through
            // Invoke first.
            if (this.InvokeRequired)
            {
                this.Invoke( new EventHandler<ErrorMessageEventArgs>( CacheText ), new object[] { sender, e } );
                return;
            }
            lblMsg.Text = e.Text;
        }
        /// <summary>Function is called when there is an error.</summary>
        private void CacheError( object sender, ErrorMessageEventArgs e )
        {
            // Error, warning and information events only write to the logger and run on the
            // raising thread without marshalling.
            _log.WriteLog( e.Text, LogLevel.Error, Text );
        }
        /// <summary>Function is called when there is an warning.</summary>
        private void CacheWarning( object sender, ErrorMessageEventArgs e )
        {
            _log.WriteLog( e.Text, LogLevel.Warn, Text );
        }
        /// <summary>Function is called when there is an information.</summary>
        private void CacheInformation( object sender, ErrorMessageEventArgs e )
        {
            _log.WriteLog( e.Text, LogLevel.Info, Text );
        }

        /// <summary>Event when file was changed.</summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>Event when file is to be loaded.</summary>
        public event EventHandler<FileEventArgs> StartLoad;

        /// <summary>Event when file was loaded.</summary>
        public event EventHandler<FileEventArgs> EndLoad;
        #endregion

        #region Events From Control

        /// <summary>Triggers ControlModified event.</summary>
        /// <param name="modified">True if control was changed, false otherwise.</param>
        private bool OnControlModified( bool modified )
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<ModifiedEventArgs> temp = ControlModified;
            // Only a true value reaches handlers, which may set Modified false in the args to keep
            // the control unmodified; with no handler the value returns unchanged.
            if (modified && temp != null)
            {
                var args = new ModifiedEventArgs( true );
                temp( this, args );
                modified = args.Modified;
            }

            return modified;
        }

        /// <summary> Event if a file was loaded from device i.e. for parameter downloads.</summary>
        /// <param name="path">Event if a file was loaded from device i.e. for parameter 
        /// downloads.</param>
        private bool OnEndLoad( string path )
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<FileEventArgs> temp = EndLoad;
            // No subscriber means consent; otherwise the Result that handlers leave in the shared
            // args is returned.
            if (temp == null) return true;

            var args = new FileEventArgs( path, true );
            temp( this, args );
            return args.Result;
        }

        /// <summary>Event if a file is to be loaded from device i.e. for parameter downloads.</summary>
        /// <param name="path">Event if a file is to be loaded from device i.e. for parameter 
        /// downloads.</param>
        private bool OnStartLoad( string path )
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<FileEventArgs> temp = StartLoad;
            // Used as a permission check before starting a read or renaming parameter files; with
            // no subscriber the answer is yes.
            if (temp == null) return true;

            var args = new FileEventArgs( path, true );
            temp( this, args );
            return args.Result;
        }
        #endregion

        #region Controls

        /// <summary>Click event for Cancel Button</summary>
private void btnCancel_Click( object sender, EventArgs e )
{
            // Only asks the cache files to stop; the control is reset when CacheFinished reports
            // the end.
            _cacheFiles.Cancel();
}

        /// <summary>Click event for download parameter.</summary>
private void btnDownload_Click( object sender, EventArgs e )
{
                    // All checks live in DoDownload, so the button and the menu share them.
                    DoDownload();
                }

        /// <summary>Event when the parameter for documentation was selected.</summary>
        private void btnOpen_Click( object sender, EventArgs e )
        {
            // Each selected row is built and opened in turn, each in its own tab.
            foreach (ListViewItem item in lvFile.SelectedItems.Cast<ListViewItem>())
            {
                OnRefresh( item );
            }
        }

        /// <summary>Event when the parameter should be deleted.</summary>
        private void btnDelete_Click( object sender, EventArgs e )
        {
            DeleteParameterFiles();
        }

        /// <summary>Event when the parameter should be renamed.</summary>
        private void btnRename_Click( object sender, EventArgs e )
        {
            // Needs a column from the last mouse press, exactly one selected row and parameter
            // editing, so the column that was last clicked is the one edited.
            if (_selSubItemFile >= 0 && lvFile.SelectedItems.Count == 1 && ParameterEnable)
            {
                lvFile.StartEditing( lvFile.SelectedItems[0], _selSubItemFile );
            }
        }

        /// <summary>Event when the parameter description should be edited or the data should be 
        /// refreshed</summary>
        private void lvFile_MouseDown( object sender, MouseEventArgs e )
        {
            // Clicks during an edit are ignored because _editedText is non-empty then; with
            // parameter editing off nothing is recorded.
            if (string.IsNullOrEmpty( _editedText ) && ParameterEnable)
            {
                ListViewItem item;
                _selSubItemFile = lvFile.GetSubItemAt( e.X, e.Y, out item );
                if (e.Clicks == 2 && !ReferenceEquals( item, null ))
                {
                    // Double-click on the description builds and opens the documentation; on the
                    // file name it asks StartLoad before allowing a rename; the time column does
                    // nothing.
                    if (_selSubItemFile == colParDesc.Index)
                    {
                        OnRefresh( item );
                    }
                    else if (_selSubItemFile == colParFile.Index)
                    {
                        string name = item.SubItems[colParFile.Index].Text;
                        string filename = Path.Combine( _cacheDir, name + ".bin" );
                        if (OnStartLoad( filename ))
                        {
                            lvFile.StartEditing( item, _selSubItemFile );
                        }
                    }
                }
            }
        }

        /// <summary>Event when the parameter selection has changed.</summary>
        private void lvFile_ItemSelectionChanged( object sender, ListViewItemSelectionChangedEventArgs e )
        {
        }

        /// <summary>Event when the columns should be arranged.</summary>
        private void mnuArrangePar_Click( object sender, EventArgs e )
        {
            lvFile.ArrangeColumns();
            }

        /// <summary>Event when the parameter contex menu should be displayed/customized.</summary>
        private void ctxParameter_Opening( object sender, CancelEventArgs e )
        {
            // Download needs online mode, no pending read and parameter editing; Open and Delete
            // appear for any selection, Rename only for exactly one row.
            btnDownload.Enabled = Online && !_loading && ParameterEnable;
            int count = lvFile.SelectedItems.Count;
            btnOpen.Visible = count > 0;
            mnuSep1.Visible = count == 1;
            btnDelete.Visible = count > 0;
            btnDelete.Enabled = ParameterEnable;
            mnuSep2.Visible = count > 0;
            btnRename.Visible = count == 1;
            btnDelete.Enabled = ParameterEnable;
        }

        /// <summary>Events to be called when the document parameter description is begin editing.</summary>
        private void lvFile_SubItemBeginEditing( object sender, SubItemEventArgs e )
        {
            // Remembers the old text so the end handler can tell a change from an unchanged edit
            // and knows the old file name for a rename.
            _editedText = e.Item.SubItems[e.SubItem].Text;
        }

        /// <summary>Events to be called when the document parameter description changed.</summary>
        private void lvFile_SubItemEndEditing( object sender, SubItemEndEditingEventArgs e )
        {
            // Trimmed text decides everything below, so a name of only spaces counts as empty.
            string strText = e.DisplayText.Trim();
            string filename = string.Empty;
            // An empty name removes a pending placeholder with its entry and cancels the edit.
            // For an existing row, it only cancels.
            if (string.IsNullOrEmpty( strText ))
            {
                if (!ReferenceEquals( null, _itemRead ))
                {
                    _itemRead.Remove();
                    _parameters.Remove( (ProjectFile.cParamUpAndDown)_itemRead.Tag );
                }
                _itemRead = null;
                e.Cancel = true;
            }
            else if (ReferenceEquals( _itemRead, e.Item ))
            {
                if (e.Cancel)
                {
                    _itemRead.Remove();
                    _parameters.Remove( (ProjectFile.cParamUpAndDown)_itemRead.Tag );
                    _itemRead = null;
                }
                else
                {
                    ((ProjectFile.cParamUpAndDown)_itemRead.Tag).Description = strText;
                    string strFile = _itemRead.SubItems[colParFile.Index].Text;
                    string strFileName = Path.Combine( _cacheDir, strFile + ".bin" );
                    // The cache files get the target .bin path with this prefix before the read is
                    // started.
                    _cacheFiles.ObjectInstanceDataFile = "!?" + strFileName;
                    if (OnStartLoad( strFileName ))
                    {
                        /* start loading -> will set the file name later */
                        _cacheFiles.Read( false, false );
                        // If StartLoad refuses, no read runs and the row stays as the placeholder
                        // in _itemRead.
                        _loading = true;
                    }
                }
            }
            else if (_editedText != strText)
            {
                /* change or rename */
                if (colParDesc.Index != e.SubItem && colParFile.Index == e.SubItem)
                {
                    // Only an edit of the file column is a rename; a description edit skips to the
                    // common update below. Invalid characters are replaced and the user confirms
                    // the cleaned name or cancels.
                    string strFile = PathEx.ReplaceInvalidFileChars( strText );
                    if (strText != strFile)
                    {
                        DialogResult dr = MessageBox.Show( this, string.Format( Strings.QueryInvalidChars, Environment.NewLine, strFile ), Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                        switch (dr)
                        {
                            case DialogResult.No:
                                e.Cancel = true;
                                break;
                            case DialogResult.Yes:
                                e.DisplayText = strFile;
                                break;
                        }
                    }
                    if (!e.Cancel)
                    {
                        // A rename needs StartLoad consent, an existing .bin and a free target;
                        // the cache .xml moves first when present and blocks the rename if its
                        // target exists. Par1 to Par2 moves Par1.xml to Par2.xml, then Par1.bin to
                        // Par2.bin, and the entry's File becomes Par2.
                        string curBin = Path.Combine( _cacheDir, _editedText + ".bin" );
                        string newBin = Path.Combine( _cacheDir, strFile + ".bin" );
                        string curXml = Path.Combine( _cacheDir, _editedText + ".xml" );
                        string newXml = Path.Combine( _cacheDir, strFile + ".xml" );
                        if (!OnStartLoad( curBin ) || !File.Exists( curBin ))
                        {
                            e.Cancel = true;
                        }
                        else if (File.Exists( curBin ) && !File.Exists( newBin ))
                        {
                            if (File.Exists( curXml ))
                            {
                                if (!File.Exists( newXml ))
                                {
                                    File.Move( curXml, newXml );
                                }
                                else
                                {
                                    e.Cancel = true;
                                }
                            }

                            if (!e.Cancel)
                            {
                                File.Move( curBin, newBin );
                                var elem = _parameters.Find( p => string.Compare( p.File, _editedText, StringComparison.Ordinal ) == 0 );
                                if (!ReferenceEquals( elem, null ))
                                {
                                    elem.File = strFile;
                                    // Set only when the model entry was found; EndLoad then
                                    // reports the new .bin path after the edit completes.
                                    filename = newBin;
                                }
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }

                    if (e.Cancel)
                    {
                        // Every cancelled rename, whether refused, blocked or declined, is logged
                        // with both names.
                        _log.WriteLog( string.Format( "Cannot rename file from '{0}' to '{1}'.", _editedText, strFile ), LogLevel.Error, Text );
                    }
                }

                if (!e.Cancel)
                {
                    e.Item.SubItems[e.SubItem].Text = strText;
                    // Revalidation fills the time for the renamed file, and Modified lets the host
                    // save the new names.
                    ValidateFiles();
                    Modified = true;
                }
            }
            // Reset in every branch so lvFile_MouseDown accepts clicks again.
            _editedText = string.Empty;
            if (!string.IsNullOrWhiteSpace( filename ))
            {
                OnEndLoad( filename );
            }
        }

        /// <summary>Event when the mapping has changed.</summary>
        private void lvMapping_ItemSelectionChanged( object sender, ListViewItemSelectionChangedEventArgs e )
        {
            if (e.IsSelected)
            {
                // A newly selected row resets the rename column to the description until the next
                // mouse press or edit begin sets it.
                _selSubItemMapping = lvMapping.SelectedIndices.Count > 0 ? 0 : -1;
            }
        }


        /// <summary>Event when the mapping should be edited or the data should be refreshed</summary>
        private void lvMapping_MouseDown( object sender, MouseEventArgs e )
        {
            ListViewItem item;
            _selSubItemMapping = lvMapping.GetSubItemAt( e.X, e.Y, out item );
            // Double-click on a device row's file column starts a rename; anywhere else, and for
            // every other row type, it builds and opens all selected mappings.
            if (e.Clicks == 2 && !ReferenceEquals( item, null ))
            {
                MappingControl.ConfigurationType type = ((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType;
                switch (type)
                {
                    case MappingControl.ConfigurationType.MappingDevice:
                        if (_selSubItemMapping == colMapFile.Index)
            {
                            lvMapping.StartEditing( item, _selSubItemMapping );
                        }
                        else
                        {
                            OnMapping();
                            break;
            }
                        break;
                    default:
                        OnMapping();
                        break;
                }
            }
        }

        /// <summary>Events to be called when the mapping is begin editing.</summary>
        private void lvMapping_SubItemBeginEditing( object sender, SubItemEventArgs e )
        {
            // The edited column and old text are both kept for the end handler.
            _selSubItemMapping = e.SubItem;
            _editedText = e.Item.SubItems[_selSubItemMapping].Text;
                            }

                      /// <summary>Events to be called when the document mapping changed.</summary>
private void lvMapping_SubItemEndEditing( object sender, SubItemEndEditingEventArgs e )
{
            // Empty trimmed text cancels; only device rows are checked further, and other types go
            // straight to the common update at the end.
            string strText = e.DisplayText.Trim();   
                                if (string.IsNullOrEmpty( strText ))
                                {
                                e.Cancel = true;
                        }
                        else
                        {
                MappingControl.ConfigurationType type = ((MappingControl.ConfigurationMappingInfo)e.Item.Tag).ConfigType;
                switch (type)
                {
                    case MappingControl.ConfigurationType.MappingDevice:
                /* change or rename */
                        if (colMapDesc.Index == _selSubItemMapping)
                        {
                            // A description change needs the row's open PDF tab closed first; a
                            // refused close or an empty file column cancels the edit.
                            if (_editedText != strText)
                {
                                string strFile = e.Item.SubItems[colMapFile.Index].Text;
                                if (string.IsNullOrEmpty( strFile ))
                            {
                                    e.Cancel = true;
                            }
                            else
                            {
                                    string pdfFile = Path.Combine( _outputDir, strFile + ".pdf" );
                                    e.Cancel = !CloseDoc( pdfFile );
                            }
                        }
                    }
                        else if (colMapFile.Index == _selSubItemMapping)
                    {
                            // A file rename moves Output\<old>.pdf and .xml only when both old
                            // files exist, both targets are free and the PDF tab could be closed;
                            // anything else cancels and logs.
                            string strFile = PathEx.ReplaceInvalidFileChars( e.DisplayText );
                            if (_editedText != strText)
                        {
                                if (strText != strFile)
                            {
                                    DialogResult dr = MessageBox.Show( string.Format( Strings.QueryInvalidChars, Environment.NewLine, strFile ), Text,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                                    switch (dr)
                            {
                                case DialogResult.No:
                                    e.Cancel = true;
                                            break;
                                case DialogResult.Yes:
                                    e.DisplayText = strFile;
                                    break;
                            }
                        }
                        if (!e.Cancel)
                        {
                                    string curXml = Path.Combine( _outputDir, _editedText + ".xml" );
                                    string newXml = Path.Combine( _outputDir, strFile + ".xml" );
                                    string curPdf = Path.Combine( _outputDir, _editedText + ".pdf" );
                                    string newPdf = Path.Combine( _outputDir, strFile + ".pdf" );
                                    if (File.Exists( curPdf ) && !File.Exists( newPdf ) &&
                                        File.Exists( curXml ) && !File.Exists( newXml ))
                            {
                                        e.Cancel = !CloseDoc( curPdf );
                                if (!e.Cancel)
                                {
                                            File.Move( curPdf, newPdf );
                                            File.Move( curXml, newXml );
                                }
                            }
                            else
                            {
                                e.Cancel = true;
                                }
                        }
                        if (e.Cancel)
                        {
                                _log.WriteLog( string.Format( "Cannot rename file from '{0}' to '{1}'.", _editedText, strFile ), LogLevel.Error, Text );
                            }
                        }
                    }
                        break;
                }
            }

            // Accepted edits store DisplayText, which holds the cleaned name when the user agreed
            // to replace invalid characters.
            if (!e.Cancel)
            {
                e.Item.SubItems[e.SubItem].Text = e.DisplayText;
                ValidateMappingFiles();
                Modified = true;
        }
            _editedText = string.Empty;
        }

        /// <summary>Event when the mapping contex menu should be displayed/customized.</summary>
        private void ctxMapping_Opening( object sender, CancelEventArgs e )
        {
            if (lvMapping.SelectedItems.Count > 0)
        {
                // Counts device rows in the selection: Rename needs exactly one, Delete at least
                // one, and New and Update need online mode. With nothing selected while offline,
                // the menu does not open.
                var deviceConfs = lvMapping.SelectedItems.Cast<ListViewItem>().Count( item => MappingControl.ConfigurationType.MappingDevice == ((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType );
                mnuOpen.Visible = true;
                mnuMapSep1.Visible = deviceConfs == 1;
                mnuRename.Visible = deviceConfs == 1;
                mnuMapSep2.Visible = deviceConfs > 0;
                mnuDelete.Visible = deviceConfs > 0;
                mnuMapSep3.Visible = Online;
                mnuUpdate.Visible = Online;
            }
            else
            {
                mnuOpen.Visible = false;
                mnuMapSep1.Visible = false;
                mnuRename.Visible = false;
                mnuMapSep2.Visible = false;
                mnuDelete.Visible = false;
                mnuMapSep3.Visible = false;
                mnuUpdate.Visible = false;
                if (!Online)
                {
                    e.Cancel = true;
                }
            }
            mnuNew.Visible = Online;
        }

        /// <summary>Event when the selected mapping should be opened by the context menu.</summary>
        private void mnuOpen_Click( object sender, EventArgs e )
        {
            // Opens only with exactly one selection, although OnMapping itself handles several
            // rows.
            if (lvMapping.SelectedItems.Count == 1)
            {
                OnMapping();
            }
        }

        /// <summary>Event when mapping should be renamed by the context menu.</summary>
        private void mnuRename_Click( object sender, EventArgs e )
        {
            if (lvMapping.SelectedItems.Count == 1)
            {
                var item = lvMapping.SelectedItems[0];
                MappingControl.ConfigurationType type = ((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType;
                if (type == MappingControl.ConfigurationType.MappingDevice)
                {
                    // Uses the column of the last mouse press, or 0 from a selection change; -1 or
                    // the time column starts no edit.
                    if (_selSubItemMapping == colMapDesc.Index || _selSubItemMapping == colMapFile.Index)
                    {
                        lvMapping.EnsureVisible( item.Index );
                        lvMapping.StartEditing( item, _selSubItemMapping );
                    }
                }
            }
        }

        /// <summary>Event when creating a new mapping via the context menu.</summary>
        private void mnuNew_Click( object sender, EventArgs e )
        {
            // Only OK proceeds; the dialog keeps its choices between calls.
            DialogResult dr = _dlgMap.ShowDialog( this );
            if (dr == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // Dialog values are converted to the sizes the mapping builder takes; a value
                    // out of range throws OverflowException, which the general handler below logs.
                    ushort member = Convert.ToUInt16( _dlgMap.Member );
                    short language = Convert.ToInt16( _dlgMap.Language );
                    short textLanguage = Convert.ToInt16( _dlgMap.TextLanguage );
                    short unit = Convert.ToInt16( _dlgMap.UnitSystem );
                    /* variable assignment */
                    string com = _dlgMap.ComVariableAssignment;
                    /* find a suitable filename */
                    string str = string.Format( MappingFileFormat, member, language, "" );
                    string file = Path.Combine( _outputDir, str + ".xml" );
                    // Suffixes #1, #2 and so on are tried until no XML of that name exists in the
                    // output folder, so an existing mapping is never overwritten.
                    int alt = 1;
                    while (File.Exists( file ))
                    {
                        str = string.Format( MappingFileFormat, member, language, string.Format( "#{0}", alt ) );
                        file = Path.Combine( _outputDir, str + ".xml" );
                        alt++;
                    }

                    // The new document is saved before the row is added, so validation below finds
                    // the file.
                    XmlDocument xmlDoc = _docMap.Create( member, language, textLanguage, unit );
                    xmlDoc.Save( file );

                    /* add to view */
                    string description = string.Format( "{0} ({1})", _dlgMap.MemberDescription, _dlgMap.LanguageDescription );
                    // The variable assignment from the dialog becomes the row's object file, used
                    // later by CreatePdf.
                    ListViewItem item = new ListViewItem( description ){ UseItemStyleForSubItems = false, Tag = new MappingControl.ConfigurationMappingInfo( MappingControl.ConfigurationType.MappingDevice, com ) };
                    item.SubItems.Add( str );
                    item.SubItems.Add( "-" );

                    // Selected before adding, so OnMapping below renders this new row together
                    // with any rows already selected.
                    item.Selected = true;
                    lvMapping.Items.Add( item );
                    Modified = true;
                    /* validate files */
                    ValidateMappingFiles();
                    /* generate documentation */
                    OnMapping();
                }
                catch (ApplicationException ae)
                {
                    // Builder failures use the mapping error text; all other exceptions log only
                    // their message.
                    _log.WriteLog( string.Format(
                        Errors.ErrCreateDocMapping, ae.Message, Environment.NewLine ), LogLevel.Error,
                        Text );
                }
                catch (Exception ex)
                {
                    _log.WriteLog( ex.Message, LogLevel.Error, Text );
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>Event when deleting selected mapping via the context menu.</summary>
        private void mnuDelete_Click( object sender, EventArgs e )
        {
            DeleteMappingFiles();
        }

        /// <summary>Event when updating mapping documentation via the context menu. The xml files are
        /// open and all informations are read. A new documentation is created with the new settings.</summary>
        private void mnuUpdate_Click( object sender, EventArgs e )
        {
            if (lvMapping.SelectedItems.Count == 1)
            {
                var item = lvMapping.SelectedItems[0];
                MappingControl.ConfigurationType type = ((MappingControl.ConfigurationMappingInfo)item.Tag).ConfigType;
                if (type == MappingControl.ConfigurationType.MappingDevice)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        string strFile = item.SubItems[colMapFile.Index].Text;
                        string file = Path.Combine( _outputDir, strFile + ".xml" );
                        if (File.Exists( file ))
                        {
                            /* read the xml and get member, language via attributes */
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.Load( file );
                            XmlElement rootElem = xmlDoc.DocumentElement;
                            if (rootElem != null)
                            {
                                // The attributes written when the file was created are read back
                                // to rebuild it with the same settings.
                                string sMember = rootElem.GetAttribute( "memberid" );
                                string sLanguage = rootElem.GetAttribute( "language" );
                                string sTextLanguage = rootElem.GetAttribute( "textlanguage" );
                                string sUnitsystem = rootElem.GetAttribute( "unitsystem" );
                                // Values are parsed as hexadecimal, so memberid "12" means 0x12 =
                                // 18; only the text language has a fallback, -1 when the attribute
                                // is absent.
                                ushort member = Convert.ToUInt16( sMember, 16 );
                                short language = Convert.ToInt16( sLanguage, 16 );
                                short textLanguage = string.IsNullOrEmpty( sTextLanguage ) ? (short)-1 : Convert.ToInt16( sTextLanguage, 16 );
                                short unit = Convert.ToInt16( sUnitsystem, 16 );

                                // The file is rebuilt and overwritten in place, then validation
                                // and documentation run again for the selection.
                                XmlDocument xmlDocNew = _docMap.Create( member, language, textLanguage, unit );
                                xmlDocNew.Save( file );

                                /* validate file */
                                ValidateMappingFiles();
                                /* generate documentation */
                                OnMapping();
                            }
                        }
                    }
                    catch (ApplicationException ae)
                    {
                        _log.WriteLog( string.Format(
                            Errors.ErrCreateDocMapping, ae.Message, Environment.NewLine ), LogLevel.Error,
                            Text );
                    }
                    catch (Exception ex)
                    {
                        _log.WriteLog( ex.Message, LogLevel.Error, Text );
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>Event when arranging mapping columns via the context menu.</summary>
        private void mnuArrangeMap_Click( object sender, EventArgs e )
        {
            lvMapping.ArrangeColumns();
            }

        /// <summary>Event for selecting the language from supported languages.</summary>
        private void cbxLang_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Ignored while Start refills the combo box; a user change switches the language and
            // rebuilds the current document tab.
            if (!_startup)
            {
                ComboBox cbx = sender as ComboBox;
                if (cbx != null && cbx.Items.Count > 0 && cbx.SelectedIndex >= 0)
                {
                    _language = cbx.SelectedItem.ToString();
                    OnUpdate();
                }
            }
        }

        /// <summary>Event when printing font should be changed.</summary>
        private void btnFont_Click( object sender, EventArgs e )
        {
            // The dialog starts from the current print font. The loop reopens it after a rejected
            // font until the user cancels or a font is accepted, which rebuilds the current tab
            // and marks the control modified.
            _docData.GetDrawingFontFromPdfSharpFont( _dlgFont );
            while (_dlgFont.ShowDialog( this ) == DialogResult.OK)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _docData.GetPdfSharpFontFromDrawingFont( _dlgFont );
                    OnUpdate();
                    Modified = true;
                    break;
                }
                catch (Exception ex)
                {
                    MessageBox.Show( string.Format( "Font not supported. Choose another font. {0}", ex.Message ), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>Event when printing layout should be changed.</summary>
        private void btnLayout_Click( object sender, EventArgs e )
        {
            try
            {
                // The dialog edits the current page settings; only OK writes them back, rebuilds
                // the current tab and marks the control modified.
                dlgPageSetup.PageSettings = _docData.PageSettings;
                if (dlgPageSetup.ShowDialog( this ) == DialogResult.OK)
                {
                    _docData.PageSettings = dlgPageSetup.PageSettings;

                    Cursor.Current = Cursors.WaitCursor;
                    OnUpdate();
                    Modified = true;
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog( string.Format( Errors.ErrorCreatingPDFDocument, ex.Message ), LogLevel.Error, Text );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Event if a text in the footer has changed</summary>
        private void txtField_TextChanged( object sender, EventArgs e )
        {
            // Typing in any footer box marks the control modified, but not while the FootLines
            // setter fills them.
            if (!_startup)
            {
                Modified = true;
            }
        }

        /// <summary>Event when a document shows the context menu.</summary>
        private void sandDockManager_ShowControlContextMenu( object sender, ShowControlContextMenuEventArgs e )
        {
            DockControl dc = e.DockControl;
            // Documents get the document menu and tool windows get the window menu.
            if (dc is TabbedDocument)
            {
                ctxDocMenu.Show( dc, e.Position );
            }
            else
            {
                ctxWindow.Show( dc, e.Position );
            }
        }

        /// <summary>Event when a tool window is activated.</summary>
        private void sandDockManager_DockControlActivated( object sender, DockControlEventArgs e )
        {
            // Every activation sets the target for window commands; only documents update
            // _lastActivatedTab, so it keeps the last document while tool windows have focus.
            _lastActivatedWindow = e.DockControl;
            TabbedDocument tab = _lastActivatedWindow as TabbedDocument;
            if (tab != null)
            {
                _lastActivatedTab = tab;
            }
        }

        /// <summary>Event of closing a tool window.</summary>
        private void sandDockManager_DockControlClosing( object sender, DockControlClosingEventArgs e )
        {
            DockControl dc = e.DockControl;
            if (dc is TabbedDocument)
            {
                // The view is closed before its tab goes, and the tab reference is cleared for any
                // closing document, not only the last activated one.
                DocumentationViewControl uc = dc.Controls[0] as DocumentationViewControl;
                if (uc != null)
                {
                    uc.Close();
                }
                _lastActivatedTab = null;
            }
        }

        /// <summary>Event from activated tool window changed.</summary>
        private void sandDockManager_ActiveTabbedDocumentChanged( object sender, EventArgs e )
        {

        }

        /// <summary>Event of showing the context menu for floating or autohided windows.</summary>
        private void sandDockManager_ShowActiveFilesList( object sender, ActiveFilesListEventArgs e )
        {
            // Each listed window becomes a menu item that activates it when clicked.
            MenuItem[] mit = e.Windows.Select( w => new ActiveFileMenuItem( w ) ).ToArray();
            ContextMenu cm = new ContextMenu( mit );
            cm.Show( e.Control, e.Position );
        }

        /// <summary>Event when window context menu is showed.</summary>
        private void ctxWindow_Opening( object sender, CancelEventArgs e )
        {
            // Docked windows offer Float and Auto Hide, floating ones Dock; the check mark shows
            // whether the window is collapsed.
            bool docked = _lastActivatedWindow.DockSituation == DockSituation.Docked;
            btnDock.Visible = _lastActivatedWindow.DockSituation == DockSituation.Floating;
            btnFloat.Visible = docked;
            btnAutoHide.Visible = docked;
            btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
        }

        /// <summary>Event when a docked window should be floated.</summary>
        private void btnFloat_Click( object sender, EventArgs e )
        {
            if (!ReferenceEquals( null, _lastActivatedWindow ) && _lastActivatedWindow.DockSituation == DockSituation.Docked)
            {
                // Collapsed is cleared before floating, so an auto-hidden window is expanded
                // first.
                _lastActivatedWindow.Collapsed = false;
                _lastActivatedWindow.OpenFloating();
            }
        }

        /// <summary>Event when a window should be docked.</summary>
        private void btnDock_Click( object sender, EventArgs e )
        {
            if (!ReferenceEquals( null, _lastActivatedWindow ) && _lastActivatedWindow.DockSituation == DockSituation.Floating)
            {
                _lastActivatedWindow.OpenDocked( WindowOpenMethod.OnScreenActivate );
            }
        }

        /// <summary>Event when a window should be auto hidden.</summary>
        private void btnAutoHide_Click( object sender, EventArgs e )
        {
            if (!ReferenceEquals( null, _lastActivatedWindow ))
            {
                // Toggles auto hide on the last activated window.
                _lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
            }
        }

        /// <summary>Event when a document context menu is showed.</summary>
        private void ctxDocMenu_Opening( object sender, CancelEventArgs e )
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (!ReferenceEquals( cms, null ))
            {
                TabbedDocument tab = cms.SourceControl as TabbedDocument;
                if (!ReferenceEquals( tab, null ))
                {
                    // The tab the menu opened on becomes the target of Close, Float and Dock.
                    _lastActivatedWindow = tab;
                    btnDockTab.Visible = tab.DockSituation == DockSituation.Floating;
                    btnFloatTab.Visible = tab.DockSituation == DockSituation.Document;
                }
            }
        }

        /// <summary>Event when a document should be updated.</summary>
        private void btnUpdateTab_Click( object sender, EventArgs e )
        {
            // Rebuilds the last activated document tab, which is usually the one the menu opened
            // on.
            OnUpdate();
        }

        /// <summary>Event when a document should be closed.</summary>
        private void btnCloseTab_Click( object sender, EventArgs e )
        {
            if (!ReferenceEquals( null, _lastActivatedWindow ))
            {
                // Closes whichever window was last activated or targeted by the document menu.
                _lastActivatedWindow.Close();
            }
        }

        /// <summary>Event when all documents should be closed. Prevent to close current document.</summary>
        private void btnCloseOtherTabs_Click( object sender, EventArgs e )
        {
            var dcLeave = _lastActivatedWindow;
            // Every document except the remembered window is closed; with no window remembered,
            // all documents close.
            var docs = GetTabbedDocuments().Where( dc => (ReferenceEquals( dcLeave, null ) ||
                !ReferenceEquals( dcLeave, dc )) && dc is TabbedDocument );
            foreach (var dc in docs)
            {
                /* Closing should not be refuesed !! */
                dc.Close();
                }
            }

        /// <summary>Event when all documents should be closed.</summary>
        private void btnCloseAllTabs_Click( object sender, EventArgs e )
        {
            var dcs = GetTabbedDocuments();
            foreach (var dc in dcs)
            {
                // Close results are ignored; a tab that refuses stays open.
                dc.Close();
            }
        }

        /// <summary>Event when a document to be floated.</summary>
        private void btnFloatTab_Click( object sender, EventArgs e )
        {
            if (!ReferenceEquals( null, _lastActivatedWindow ) && _lastActivatedWindow.DockSituation == DockSituation.Document)
            {
                // Only documents in the tabbed area can be floated from this menu.
                _lastActivatedWindow.OpenFloating();
            }
        }

        /// <summary>Event when a document to be docked.</summary>
        private void btnDockTab_Click( object sender, EventArgs e )
        {
            if (!ReferenceEquals( null, _lastActivatedWindow ) && _lastActivatedWindow.DockSituation == DockSituation.Floating)
            {
                // Floating documents return to the centre area of the dock system.
                _lastActivatedWindow.OpenDocked( ContainerDockLocation.Center, WindowOpenMethod.OnScreenActivate );
            }
        }

        /// <summary>Menu item that activates the corresponding document window.</summary>
        private sealed class ActiveFileMenuItem : MenuItem
        {
            /// <summary>
            /// Window to activate when the item is clicked; its Text became the item caption.
            /// </summary>
            private readonly DockControl _window;

            public ActiveFileMenuItem( DockControl window )
                : base( window.Text )
            {
                _window = window;
            }

            protected override void OnClick( EventArgs e )
            {
                _window.Activate();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out the document area above a bottom dock container that holds the parameter,
        /// mapping, footer and settings windows as tabs, and wires every menu, list and button to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbDocu = new System.Windows.Forms.GroupBox();
            this.dcView = new TD.SandDock.DocumentContainer();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.dwParam = new TD.SandDock.DockableWindow();
            this.tableParameter = new System.Windows.Forms.TableLayoutPanel();
            this.lvFile = new ListViewEx.ListViewEx();
            this.colParDesc = new System.Windows.Forms.ColumnHeader();
            this.colParFile = new System.Windows.Forms.ColumnHeader();
            this.colParTime = new System.Windows.Forms.ColumnHeader();
            this.ctxParameter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuArrangePar = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.dwMapping = new TD.SandDock.DockableWindow();
            this.lvMapping = new ListViewEx.ListViewEx();
            this.colMapDesc = new System.Windows.Forms.ColumnHeader();
            this.colMapFile = new System.Windows.Forms.ColumnHeader();
            this.colMapTime = new System.Windows.Forms.ColumnHeader();
            this.ctxMapping = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMapSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMapSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMapSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuArrangeMap = new System.Windows.Forms.ToolStripMenuItem();
            this.dwFootnote = new TD.SandDock.DockableWindow();
            this.txtField5 = new System.Windows.Forms.TextBox();
            this.txtField4 = new System.Windows.Forms.TextBox();
            this.txtField3 = new System.Windows.Forms.TextBox();
            this.txtField2 = new System.Windows.Forms.TextBox();
            this.txtField1 = new System.Windows.Forms.TextBox();
            this.dwSettings = new TD.SandDock.DockableWindow();
            this.btnLayout = new System.Windows.Forms.Button();
            this.btnFont = new System.Windows.Forms.Button();
            this.cbxLang = new System.Windows.Forms.ComboBox();
            this.lblLang = new System.Windows.Forms.Label();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.ctxDocMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnUpdateTab = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCloseOtherTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCloseAllTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.sep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFloatTab = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDockTab = new System.Windows.Forms.ToolStripMenuItem();
            this.dlgPageSetup = new System.Windows.Forms.PageSetupDialog();
            this._dlgFont = new System.Windows.Forms.FontDialog();
            TD.SandDock.DockContainer dcDoc = new TD.SandDock.DockContainer();
            this.gbDocu.SuspendLayout();
            dcDoc.SuspendLayout();
            this.dwParam.SuspendLayout();
            this.tableParameter.SuspendLayout();
            this.ctxParameter.SuspendLayout();
            this.dwMapping.SuspendLayout();
            this.ctxMapping.SuspendLayout();
            this.dwFootnote.SuspendLayout();
            this.dwSettings.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.ctxDocMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDocu
            // 
            this.gbDocu.Controls.Add(this.dcView);
            this.gbDocu.Controls.Add(dcDoc);
            this.gbDocu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbDocu, "");
            this.helpProvider.SetHelpString(this.gbDocu, "");
            this.gbDocu.Location = new System.Drawing.Point(0, 0);
            this.gbDocu.Name = "gbDocu";
            this.gbDocu.Padding = new System.Windows.Forms.Padding(6);
            this.gbDocu.Size = new System.Drawing.Size(585, 467);
            this.gbDocu.TabIndex = 2;
            this.gbDocu.TabStop = false;
            this.gbDocu.Text = "Documentation";
            // 
            // dcView
            // 
            this.dcView.ContentSize = 200;
            this.helpProvider.SetHelpKeyword(this.dcView, "");
            this.helpProvider.SetHelpString(this.dcView, "");
            this.dcView.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[0]);
            this.dcView.Location = new System.Drawing.Point(6, 19);
            this.dcView.Manager = this.sandDockManager;
            this.dcView.Name = "dcView";
            this.dcView.Size = new System.Drawing.Size(573, 258);
            this.dcView.TabIndex = 3;
            // 
            // sandDockManager
            // 
            this.sandDockManager.AllowKeyboardNavigation = false;
            this.sandDockManager.DockSystemContainer = this.gbDocu;
            this.sandDockManager.EnableEmptyEnvironment = true;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            this.sandDockManager.ActiveTabbedDocumentChanged += new System.EventHandler(this.sandDockManager_ActiveTabbedDocumentChanged);
            this.sandDockManager.DockControlClosing += new TD.SandDock.DockControlClosingEventHandler(this.sandDockManager_DockControlClosing);
            this.sandDockManager.ShowActiveFilesList += new TD.SandDock.ActiveFilesListEventHandler(this.sandDockManager_ShowActiveFilesList);
            // 
            // dcDoc
            // 
            dcDoc.ContentSize = 180;
            dcDoc.Controls.Add(this.dwParam);
            dcDoc.Controls.Add(this.dwMapping);
            dcDoc.Controls.Add(this.dwFootnote);
            dcDoc.Controls.Add(this.dwSettings);
            dcDoc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpProvider.SetHelpKeyword(dcDoc, "");
            this.helpProvider.SetHelpString(dcDoc, "");
            dcDoc.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(300F, 300F), new TD.SandDock.DockControl[] {
                        this.dwParam,
                        this.dwMapping,
                        this.dwFootnote,
                        this.dwSettings}, this.dwParam)});
            dcDoc.Location = new System.Drawing.Point(6, 277);
            dcDoc.Manager = this.sandDockManager;
            dcDoc.Name = "dcDoc";
            dcDoc.Size = new System.Drawing.Size(573, 184);
            dcDoc.TabIndex = 0;
            // 
            // dwParam
            // 
            this.dwParam.AllowClose = false;
            this.dwParam.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwParam.Controls.Add(this.tableParameter);
            this.dwParam.FloatingSize = new System.Drawing.Size(300, 300);
            this.dwParam.Guid = new System.Guid("521917cf-2388-4636-bdb3-12d201280c1c");
            this.helpProvider.SetHelpKeyword(this.dwParam, "");
            this.helpProvider.SetHelpString(this.dwParam, "");
            this.dwParam.Location = new System.Drawing.Point(0, 22);
            this.dwParam.Name = "dwParam";
            this.dwParam.Size = new System.Drawing.Size(573, 138);
            this.dwParam.TabImage = Resources.Parameter16x16;
            this.dwParam.TabIndex = 0;
            this.dwParam.TabText = "Parameter";
            this.dwParam.Text = "Parameter for Documentation";
            this.dwParam.ToolTipText = "Parameter for Documentation";
            // 
            // tableParameter
            // 
            this.tableParameter.ColumnCount = 2;
            this.tableParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableParameter.Controls.Add(this.lvFile, 0, 0);
            this.tableParameter.Controls.Add(this.btnCancel, 1, 1);
            this.tableParameter.Controls.Add(this.lblMsg, 0, 1);
            this.tableParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableParameter, "");
            this.helpProvider.SetHelpString(this.tableParameter, "");
            this.tableParameter.Location = new System.Drawing.Point(2, 2);
            this.tableParameter.Name = "tableParameter";
            this.tableParameter.RowCount = 2;
            this.tableParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableParameter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableParameter.Size = new System.Drawing.Size(569, 134);
            this.tableParameter.TabIndex = 20;
            // 
            // lvFile
            // 
            this.lvFile.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvFile.AllowColumnReorder = true;
            this.lvFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colParDesc,
            this.colParFile,
            this.colParTime});
            this.tableParameter.SetColumnSpan(this.lvFile, 2);
            this.lvFile.ColumnWidths = "200,200,100";
            this.lvFile.ContextMenuStrip = this.ctxParameter;
            this.lvFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFile.FullRowSelect = true;
            this.lvFile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider.SetHelpKeyword(this.lvFile, "");
            this.helpProvider.SetHelpString(this.lvFile, "");
            this.lvFile.HideSelection = false;
            this.lvFile.LabelEdit = true;
            this.lvFile.LabelWrap = false;
            this.lvFile.Location = new System.Drawing.Point(3, 3);
            this.lvFile.Name = "lvFile";
            this.lvFile.ShowGroups = false;
            this.lvFile.Size = new System.Drawing.Size(563, 99);
            this.lvFile.SortableColumns = null;
            this.lvFile.TabIndex = 17;
            this.lvFile.UseCompatibleStateImageBehavior = false;
            this.lvFile.View = System.Windows.Forms.View.Details;
            this.lvFile.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvFile_SubItemBeginEditing);
            this.lvFile.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvFile_SubItemEndEditing);
            this.lvFile.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvFile_ItemSelectionChanged);
            this.lvFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvFile_MouseDown);
            // 
            // colParDesc
            // 
            this.colParDesc.Text = "Description";
            this.colParDesc.Width = 200;
            // 
            // colParFile
            // 
            this.colParFile.Text = "File";
            this.colParFile.Width = 200;
            // 
            // colParTime
            // 
            this.colParTime.Text = "Time";
            this.colParTime.Width = 100;
            // 
            // ctxParameter
            // 
            this.helpProvider.SetHelpKeyword(this.ctxParameter, "");
            this.helpProvider.SetHelpString(this.ctxParameter, "");
            this.ctxParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnDownload,
            this.mnuSep1,
            this.btnRename,
            this.mnuSep2,
            this.btnDelete,
            this.mnuSep3,
            this.mnuArrangePar});
            this.ctxParameter.Name = "contextMenuStrip1";
            this.ctxParameter.Size = new System.Drawing.Size(206, 132);
            this.ctxParameter.Opening += new System.ComponentModel.CancelEventHandler(this.ctxParameter_Opening);
            // 
            // btnOpen
            // 
            this.btnOpen.Image = Resources.Open16x16;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.btnOpen.Size = new System.Drawing.Size(205, 22);
            this.btnOpen.Text = "&Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Image = Resources.ParameterUpAndDownloadTargetToPC16x16;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(205, 22);
            this.btnDownload.Text = "Target -> PC";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(202, 6);
            // 
            // btnRename
            // 
            this.btnRename.Image = Resources.Rename16x16;
            this.btnRename.Name = "btnRename";
            this.btnRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.btnRename.Size = new System.Drawing.Size(205, 22);
            this.btnRename.Text = "Rename";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(202, 6);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = Resources.Delete16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnDelete.Size = new System.Drawing.Size(205, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuArrangePar
            // 
            this.mnuArrangePar.Image = Resources.ArrangeWindow16x16;
            this.mnuArrangePar.Name = "mnuArrangePar";
            this.mnuArrangePar.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.mnuArrangePar.Size = new System.Drawing.Size(205, 22);
            this.mnuArrangePar.Text = "&Arrange Columns";
            this.mnuArrangePar.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuArrangePar.Click += new System.EventHandler(this.mnuArrangePar_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnCancel, "");
            this.helpProvider.SetHelpString(this.btnCancel, "");
            this.btnCancel.Location = new System.Drawing.Point(491, 108);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblMsg, "");
            this.helpProvider.SetHelpString(this.lblMsg, "");
            this.lblMsg.Location = new System.Drawing.Point(3, 105);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(482, 29);
            this.lblMsg.TabIndex = 20;
            this.lblMsg.Text = "###";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dwMapping
            // 
            this.dwMapping.AllowClose = false;
            this.dwMapping.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwMapping.Controls.Add(this.lvMapping);
            this.dwMapping.FloatingSize = new System.Drawing.Size(300, 300);
            this.dwMapping.Guid = new System.Guid("829f27cb-5b8c-435b-bf73-41fcf9433e48");
            this.helpProvider.SetHelpKeyword(this.dwMapping, "");
            this.helpProvider.SetHelpString(this.dwMapping, "");
            this.dwMapping.Location = new System.Drawing.Point(0, 0);
            this.dwMapping.Name = "dwMapping";
            this.dwMapping.Size = new System.Drawing.Size(585, 138);
            this.dwMapping.TabImage = Resources.LanguageSupport16x16;
            this.dwMapping.TabIndex = 0;
            this.dwMapping.TabText = "Mapping";
            this.dwMapping.Text = "Mapping for Documentation";
            this.dwMapping.ToolTipText = "Mapping for Documentation";
            // 
            // lvMapping
            // 
            this.lvMapping.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvMapping.AllowColumnReorder = true;
            this.lvMapping.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMapDesc,
            this.colMapFile,
            this.colMapTime});
            this.lvMapping.ColumnWidths = "200,200,100";
            this.lvMapping.ContextMenuStrip = this.ctxMapping;
            this.lvMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMapping.FullRowSelect = true;
            this.lvMapping.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider.SetHelpKeyword(this.lvMapping, "");
            this.helpProvider.SetHelpString(this.lvMapping, "");
            this.lvMapping.LabelWrap = false;
            this.lvMapping.Location = new System.Drawing.Point(2, 2);
            this.lvMapping.Name = "lvMapping";
            this.lvMapping.ShowGroups = false;
            this.lvMapping.Size = new System.Drawing.Size(581, 134);
            this.lvMapping.SortableColumns = null;
            this.lvMapping.TabIndex = 18;
            this.lvMapping.UseCompatibleStateImageBehavior = false;
            this.lvMapping.View = System.Windows.Forms.View.Details;
            this.lvMapping.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvMapping_SubItemBeginEditing);
            this.lvMapping.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvMapping_SubItemEndEditing);
            this.lvMapping.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvMapping_ItemSelectionChanged);
            this.lvMapping.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvMapping_MouseDown);
            // 
            // colMapDesc
            // 
            this.colMapDesc.Text = "Description";
            this.colMapDesc.Width = 200;
            // 
            // colMapFile
            // 
            this.colMapFile.Text = "File";
            this.colMapFile.Width = 200;
            // 
            // colMapTime
            // 
            this.colMapTime.Text = "Time";
            this.colMapTime.Width = 100;
            // 
            // ctxMapping
            // 
            this.helpProvider.SetHelpKeyword(this.ctxMapping, "");
            this.helpProvider.SetHelpString(this.ctxMapping, "");
            this.ctxMapping.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuMapSep1,
            this.mnuRename,
            this.mnuMapSep2,
            this.mnuDelete,
            this.mnuMapSep3,
            this.mnuNew,
            this.mnuUpdate,
            this.toolStripSeparator1,
            this.mnuArrangeMap});
            this.ctxMapping.Name = "ctxMapping";
            this.ctxMapping.Size = new System.Drawing.Size(206, 160);
            this.ctxMapping.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMapping_Opening);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Image = Resources.Open16x16;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuOpen.Size = new System.Drawing.Size(205, 22);
            this.mnuOpen.Text = "&Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuMapSep1
            // 
            this.mnuMapSep1.Name = "mnuMapSep1";
            this.mnuMapSep1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuRename
            // 
            this.mnuRename.Image = Resources.Rename16x16;
            this.mnuRename.Name = "mnuRename";
            this.mnuRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuRename.Size = new System.Drawing.Size(205, 22);
            this.mnuRename.Text = "Rename";
            this.mnuRename.Click += new System.EventHandler(this.mnuRename_Click);
            // 
            // mnuMapSep2
            // 
            this.mnuMapSep2.Name = "mnuMapSep2";
            this.mnuMapSep2.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = Resources.Delete16x16;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuDelete.Size = new System.Drawing.Size(205, 22);
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuMapSep3
            // 
            this.mnuMapSep3.Name = "mnuMapSep3";
            this.mnuMapSep3.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuNew.Size = new System.Drawing.Size(205, 22);
            this.mnuNew.Text = "&New...";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuUpdate
            // 
            this.mnuUpdate.Name = "mnuUpdate";
            this.mnuUpdate.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuUpdate.Size = new System.Drawing.Size(205, 22);
            this.mnuUpdate.Text = "&Update";
            this.mnuUpdate.Click += new System.EventHandler(this.mnuUpdate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuArrangeMap
            // 
            this.mnuArrangeMap.Image = Resources.ArrangeWindow16x16;
            this.mnuArrangeMap.Name = "mnuArrangeMap";
            this.mnuArrangeMap.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.mnuArrangeMap.Size = new System.Drawing.Size(205, 22);
            this.mnuArrangeMap.Text = "&Arrange Columns";
            this.mnuArrangeMap.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuArrangeMap.Click += new System.EventHandler(this.mnuArrangeMap_Click);
            // 
            // dwFootnote
            // 
            this.dwFootnote.AllowClose = false;
            this.dwFootnote.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwFootnote.Controls.Add(this.txtField5);
            this.dwFootnote.Controls.Add(this.txtField4);
            this.dwFootnote.Controls.Add(this.txtField3);
            this.dwFootnote.Controls.Add(this.txtField2);
            this.dwFootnote.Controls.Add(this.txtField1);
            this.dwFootnote.FloatingSize = new System.Drawing.Size(500, 100);
            this.dwFootnote.Guid = new System.Guid("e3b7b98d-7adc-4c9f-9361-3d09eb5e975c");
            this.helpProvider.SetHelpKeyword(this.dwFootnote, "");
            this.helpProvider.SetHelpString(this.dwFootnote, "");
            this.dwFootnote.Location = new System.Drawing.Point(0, 0);
            this.dwFootnote.Name = "dwFootnote";
            this.dwFootnote.Size = new System.Drawing.Size(585, 140);
            this.dwFootnote.TabImage = Resources.Footnote16x16;
            this.dwFootnote.TabIndex = 0;
            this.dwFootnote.TabText = "Footer";
            this.dwFootnote.Text = "Footer Settings";
            this.dwFootnote.ToolTipText = "Footer Settings for Documentation";
            // 
            // txtField5
            // 
            this.txtField5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpKeyword(this.txtField5, "");
            this.helpProvider.SetHelpString(this.txtField5, "");
            this.txtField5.Location = new System.Drawing.Point(442, 42);
            this.txtField5.Name = "txtField5";
            this.txtField5.Size = new System.Drawing.Size(130, 20);
            this.txtField5.TabIndex = 14;
            this.txtField5.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField4
            // 
            this.txtField4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpKeyword(this.txtField4, "");
            this.helpProvider.SetHelpString(this.txtField4, "");
            this.txtField4.Location = new System.Drawing.Point(148, 42);
            this.txtField4.Name = "txtField4";
            this.txtField4.Size = new System.Drawing.Size(290, 20);
            this.txtField4.TabIndex = 13;
            this.txtField4.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField3
            // 
            this.helpProvider.SetHelpKeyword(this.txtField3, "");
            this.helpProvider.SetHelpString(this.txtField3, "");
            this.txtField3.Location = new System.Drawing.Point(10, 40);
            this.txtField3.Name = "txtField3";
            this.txtField3.Size = new System.Drawing.Size(130, 20);
            this.txtField3.TabIndex = 12;
            this.txtField3.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField2
            // 
            this.txtField2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpKeyword(this.txtField2, "");
            this.helpProvider.SetHelpString(this.txtField2, "");
            this.txtField2.Location = new System.Drawing.Point(372, 16);
            this.txtField2.Name = "txtField2";
            this.txtField2.Size = new System.Drawing.Size(200, 20);
            this.txtField2.TabIndex = 11;
            this.txtField2.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField1
            // 
            this.helpProvider.SetHelpKeyword(this.txtField1, "");
            this.helpProvider.SetHelpString(this.txtField1, "");
            this.txtField1.Location = new System.Drawing.Point(10, 14);
            this.txtField1.Name = "txtField1";
            this.txtField1.Size = new System.Drawing.Size(200, 20);
            this.txtField1.TabIndex = 10;
            this.txtField1.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // dwSettings
            // 
            this.dwSettings.AllowClose = false;
            this.dwSettings.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwSettings.Controls.Add(this.btnLayout);
            this.dwSettings.Controls.Add(this.btnFont);
            this.dwSettings.Controls.Add(this.cbxLang);
            this.dwSettings.Controls.Add(this.lblLang);
            this.dwSettings.FloatingSize = new System.Drawing.Size(230, 150);
            this.dwSettings.Guid = new System.Guid("117e2c04-555f-4703-a770-90001e670f9a");
            this.helpProvider.SetHelpKeyword(this.dwSettings, "");
            this.helpProvider.SetHelpString(this.dwSettings, "");
            this.dwSettings.Location = new System.Drawing.Point(0, 0);
            this.dwSettings.Name = "dwSettings";
            this.dwSettings.Size = new System.Drawing.Size(585, 140);
            this.dwSettings.TabImage = Resources.Security16x16;
            this.dwSettings.TabIndex = 0;
            this.dwSettings.TabText = "Settings";
            this.dwSettings.Text = "Settings for Documentaion";
            this.dwSettings.ToolTipText = "Settings for Documentation";
            // 
            // btnLayout
            // 
            this.helpProvider.SetHelpKeyword(this.btnLayout, "");
            this.helpProvider.SetHelpString(this.btnLayout, "");
            this.btnLayout.Image = Resources.DocumentationLayoutSettings16x16;
            this.btnLayout.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLayout.Location = new System.Drawing.Point(70, 52);
            this.btnLayout.Name = "btnLayout";
            this.btnLayout.Size = new System.Drawing.Size(64, 28);
            this.btnLayout.TabIndex = 3;
            this.btnLayout.Text = "Layout";
            this.btnLayout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnLayout.UseVisualStyleBackColor = true;
            this.btnLayout.Click += new System.EventHandler(this.btnLayout_Click);
            // 
            // btnFont
            // 
            this.helpProvider.SetHelpKeyword(this.btnFont, "");
            this.helpProvider.SetHelpString(this.btnFont, "");
            this.btnFont.Image = Resources.DocumentationFontSettings16x16;
            this.btnFont.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFont.Location = new System.Drawing.Point(7, 52);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(57, 28);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "Font";
            this.btnFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFont.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // cbxLang
            // 
            this.cbxLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLang.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxLang, "");
            this.helpProvider.SetHelpString(this.cbxLang, "");
            this.cbxLang.Location = new System.Drawing.Point(7, 25);
            this.cbxLang.Name = "cbxLang";
            this.cbxLang.Size = new System.Drawing.Size(193, 21);
            this.cbxLang.TabIndex = 1;
            this.cbxLang.SelectedIndexChanged += new System.EventHandler(this.cbxLang_SelectedIndexChanged);
            // 
            // lblLang
            // 
            this.lblLang.AutoSize = true;
            this.helpProvider.SetHelpKeyword(this.lblLang, "");
            this.helpProvider.SetHelpString(this.lblLang, "");
            this.lblLang.Location = new System.Drawing.Point(6, 7);
            this.lblLang.Name = "lblLang";
            this.lblLang.Size = new System.Drawing.Size(196, 13);
            this.lblLang.TabIndex = 0;
            this.lblLang.Text = "Language for Parameter Documentation";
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
            this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
            // 
            // btnDock
            // 
            this.btnDock.Name = "btnDock";
            this.btnDock.Size = new System.Drawing.Size(128, 22);
            this.btnDock.Text = "&Dock";
            this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
            // 
            // btnAutoHide
            // 
            this.btnAutoHide.Name = "btnAutoHide";
            this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
            this.btnAutoHide.Text = "&Auto Hide";
            this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
            // 
            // ctxDocMenu
            // 
            this.helpProvider.SetHelpKeyword(this.ctxDocMenu, "");
            this.helpProvider.SetHelpString(this.ctxDocMenu, "");
            this.ctxDocMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUpdateTab,
            this.btnCloseTab,
            this.btnCloseOtherTabs,
            this.btnCloseAllTabs,
            this.sep3,
            this.btnFloatTab,
            this.btnDockTab});
            this.ctxDocMenu.Name = "ctxMenue1";
            this.ctxDocMenu.Size = new System.Drawing.Size(167, 142);
            this.ctxDocMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDocMenu_Opening);
            // 
            // btnUpdateTab
            // 
            this.btnUpdateTab.Name = "btnUpdateTab";
            this.btnUpdateTab.Size = new System.Drawing.Size(166, 22);
            this.btnUpdateTab.Text = "Update";
            this.btnUpdateTab.ToolTipText = "Updates the current document";
            this.btnUpdateTab.Click += new System.EventHandler(this.btnUpdateTab_Click);
            // 
            // btnCloseTab
            // 
            this.btnCloseTab.Name = "btnCloseTab";
            this.btnCloseTab.Size = new System.Drawing.Size(166, 22);
            this.btnCloseTab.Text = "Close";
            this.btnCloseTab.ToolTipText = "Closes the current document";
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
            // dlgPageSetup
            // 
            this.dlgPageSetup.AllowPrinter = false;
            this.dlgPageSetup.EnableMetric = true;
            this.dlgPageSetup.MinMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.dlgPageSetup.ShowNetwork = false;
            // 
            // _dlgFont
            // 
            this._dlgFont.AllowScriptChange = false;
            this._dlgFont.AllowSimulations = false;
            this._dlgFont.AllowVectorFonts = false;
            this._dlgFont.AllowVerticalFonts = false;
            this._dlgFont.FixedPitchOnly = true;
            this._dlgFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this._dlgFont.FontMustExist = true;
            this._dlgFont.MaxSize = 20;
            this._dlgFont.MinSize = 4;
            this._dlgFont.ShowColor = true;
            // 
            // DocumentationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbDocu);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "DocumentationControl";
            this.Size = new System.Drawing.Size(585, 467);
            this.gbDocu.ResumeLayout(false);
            dcDoc.ResumeLayout(false);
            this.dwParam.ResumeLayout(false);
            this.tableParameter.ResumeLayout(false);
            this.tableParameter.PerformLayout();
            this.ctxParameter.ResumeLayout(false);
            this.dwMapping.ResumeLayout(false);
            this.ctxMapping.ResumeLayout(false);
            this.dwFootnote.ResumeLayout(false);
            this.dwFootnote.PerformLayout();
            this.dwSettings.ResumeLayout(false);
            this.dwSettings.PerformLayout();
            this.ctxWindow.ResumeLayout(false);
            this.ctxDocMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
