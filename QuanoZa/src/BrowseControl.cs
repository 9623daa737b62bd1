/*
 * Hosts a browser panel that lets the user switch between the live online object instance data and
 * saved offline parameter sets kept as files in the project's Cache folder, and shows the chosen
 * data in the embedded object browser. Selecting a new row in the file list runs BuildInstData,
 * which points the CacheFiles reader at the right files and calls Read; the reader's events come
 * back through CacheStarted, CacheText and CacheFinished, and CacheFinished hands the loaded data
 * to the object browser and raises EndLoad and BuildFinished. Offline sets are created by
 * download, copy-to-offline or ZIP import, and are renamed, deleted or exported from the context
 * menu; copies, imports, deletions and description edits are announced to SettingsControl through
 * SendNotification. The _init flag is raised around programmatic updates so that change handlers
 * neither mark the control modified nor start extra reads.
 */
namespace QuanoZa {
    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;
    using ListViewEx;
    using Properties;
    using static QuanoZa.ProjectFile;
    using RainbowComponents;
    using EvveDex;
    using RAINBOWCOMHANDLERLib;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using TD.SandDock;
    using Utils;

    /// <summary>
    /// BrowseControl
    /// </summary>
    public sealed partial class BrowseControl : UserControl, IModifiable, INotifiable {
        #region Constants

        /// <summary>
        /// Category name given to the designer-visible properties below, so they appear together in
        /// a property grid.
        /// </summary>
        private const string PropertyCategory = "Misc";

        #endregion

        #region Fields

        /// <summary>
        /// _init is raised around programmatic changes to checkboxes, combo boxes and the list
        /// selection; while it is set, the CheckedChanged and SelectedIndexChanged handlers skip
        /// setting Modified, and lvFile_ItemSelectionChanged skips loading data.
        /// </summary>
        private bool _init;
        /// <summary>
        /// _reading is true from Read until CacheFinished; EnableControls uses it to disable the
        /// file list and show progress, and the context menu disables Reload and Download while it
        /// is set.
        /// </summary>
        private bool _reading;
        /// <summary>
        /// Backing value of Modified; it holds whatever OnControlModified returned, so a
        /// ControlModified handler can refuse the modified state.
        /// </summary>
        private bool _modified;
        
        /// <summary>
        /// _parameter tells whether the loaded row is an offline parameter set (true) or the online
        /// data (false); it selects which instance file ObjInstDataFileCurrent reports and how
        /// CacheFinished records the loaded file list.
        /// </summary>
        private bool _parameter;
        /// <summary>
        /// Communication object from SetInterface; it stays null until then, and IsConnected is
        /// false while it is null.
        /// </summary>
        private RainbowCommunication _com;
        /// <summary>
        /// _itemRead is the row created by DoDownload that waits for its description and its read;
        /// CacheFinished keeps or removes it and then clears it, and Rename clears it before
        /// editing an existing row.
        /// </summary>
        private ListViewItem _itemRead;
        /// <summary>
        /// Dock window last activated in the SandDock manager; the window context menu and the
        /// Float, Dock and Auto Hide commands act on it.
        /// </summary>
        private DockControl _lastActivatedWindow;

        #endregion
        /// <summary>
        /// Occurs when [control modified].
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Occurs when [build finished]. 
        /// </summary>
        public event EventHandler<FileEventArgs> BuildFinished;

        /// <summary>
        /// Occurs when [read finshed]. 
        /// </summary>
        public event EventHandler ReadFinshed;
        /// <summary>
        /// Occurs when [start load]. 
        /// </summary>
        public event EventHandler<FileEventArgs> StartLoad;
        /// <summary>
        /// Occurs when [end load]. 
        /// </summary>
        public event EventHandler<FileEventArgs> EndLoad;

        /// <summary>
        /// Gets or sets the type of the target.
        /// </summary>
        /// <value>The type of the target.</value>
        public int TargetType { get; set; }
        #region Fields

        /// <summary>
        /// Shared log writer for the warnings, errors and information messages raised by the cache
        /// reader, the object browser and failed file operations.
        /// </summary>
        private readonly LogWriter _log = LogWriter.GetInstance();
        /// <summary>
        /// The three folder paths are set by ProjectDirectory as Input, Cache and Output below the
        /// project folder; they stay empty until it is assigned a non-empty value.
        /// </summary>
        private string _inputDir = string.Empty;
        private string _cacheDir = string.Empty;
        private string _outputDir = string.Empty;

        /// <summary>
        /// _selFile is the index of the selected row in lvFile, -1 when none; SetParameter adds the
        /// online row first, so checks such as 0 == _selFile and 0 &lt; _selFile tell the online
        /// row from the offline sets.
        /// </summary>
        private int _selFile = -1;
        /// <summary>
        /// Instance data file list last loaded for an offline set, recorded by CacheFinished and
        /// reported by ObjInstDataFileCurrent while _parameter is true.
        /// </summary>
        private string _objInstDataPar = string.Empty;
        /// <summary>
        /// Names of the object type information and description files; their property setters also
        /// pass them, combined with the cache folder, to CacheFiles, and CacheFinished replaces
        /// them when the reader reports different names.
        /// </summary>
        private string _objTypeInfo = string.Empty;
        private string _objTypeDesc = string.Empty;

        /// <summary>
        /// Reader for the cache files; its events are wired in the constructor and it is disposed
        /// together with the control.
        /// </summary>
        private readonly CacheFiles _cacheFiles = new CacheFiles();
        /// <summary>
        /// Column index of the sub-item under the last mouse press in lvFile, from GetSubItemAt;
        /// Rename uses it to choose whether the description or the file name is edited.
        /// </summary>
        private int _selSubItem = -1;

        /// <summary>
        /// Offline parameter sets in the order their rows were added; DoExport maps row n (n of 1
        /// or more) to entry n - 1, and the Parameter getter refreshes descriptions from the rows
        /// before handing the list out.
        /// </summary>
        private readonly List<cParamUpAndDown> _parameters = new List<cParamUpAndDown>();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseControl"/> class.
        /// </summary>
        public BrowseControl() {
            // InitializeComponent must run first, because SetHelp and the steps below use the
            // controls it creates.
            this.InitializeComponent();
            this.SetHelp();

            // The reader's events may arrive off the UI thread; the handlers below that touch
            // controls marshal themselves with Invoke or BeginInvoke.
            this._cacheFiles.ControlStarted += this.CacheStarted;
            this._cacheFiles.ControlFinished += this.CacheFinished;
            this._cacheFiles.ControlText += this.CacheText;
            this._cacheFiles.ControlInformation += this.CacheInformation;
            this._cacheFiles.ControlWarning += this.CacheWarning;
            this._cacheFiles.ControlError += this.CacheError;

            // The Object Data window starts collapsed, with the file list as the control that
            // receives focus when it opens.
            this.dwObjData.Collapsed = true;
            this.dwObjData.ActiveControl = this.lvFile;

            Text = "Browser";
        }

        #endregion

        /// <summary>
        /// Assigning true goes through OnControlModified, so with a ControlModified handler
        /// attached the stored value is what that handler decides; assigning false always stores
        /// false.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Modified {
            get { return this._modified; }
            set { this._modified = OnControlModified(value); }
        }

        /// <summary>
        /// Write-only; the value is forwarded straight to the object browser.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Active { set { this.ucObjects.Active = value; } }

        /// <summary>
        /// Keeps the help namespace of this control and of the embedded object browser the same.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string HelpNamespace {
            get { return this.helpProvider.HelpNamespace; }
            set {
                this.helpProvider.HelpNamespace = value;
                this.ucObjects.HelpNamespace = value;
            }
        }

        /// <summary>
        /// Online tells whether data is read from the target rather than from the cache only; it is
        /// passed to Read and gates Reload, Download, the Cancel button and the reload offer after
        /// an error.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Online { private get; set; }

        /// <summary>
        /// True only after SetInterface received a RainbowCommunication object that reports a live
        /// connection.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool IsConnected {
            get {
                return !ReferenceEquals(this._com, null) && this._com.IsConnected();
            }
        }

        /// <summary>
        /// ParameterEnable gates editing of offline sets (rename, delete, download) and whether
        /// BuildInstData and CacheFinished raise StartLoad and EndLoad.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool ParameterEnable { private get; set; }

        /// <summary>
        /// ProjectDirectory must be assigned before this property, because the cache folder is
        /// combined into the path handed to CacheFiles at the moment of assignment.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ObjTypeInfoFile {
            get { return this._objTypeInfo; }
            set {
                this._objTypeInfo = value;
                this._cacheFiles.ObjectTypeInformationFile = PathEx.BuildFilesWithFolder(this._cacheDir, this._objTypeInfo);
            }
        }

        /// <summary>
        /// Same order rule as ObjTypeInfoFile: the cache folder is taken as it is at the time of
        /// assignment.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ObjTypeDescFile {
            get { return this._objTypeDesc; }
            set {
                this._objTypeDesc = value;
                this._cacheFiles.ObjectTypeDescriptionFile = PathEx.BuildFilesWithFolder(this._cacheDir, this._objTypeDesc);
            }
        }

        /// <summary>
        /// Comma-separated instance data file list of the online data; CacheFinished replaces it
        /// when an online read reports a different list.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string ObjectInstanceDataFile {
            get { return this._oid; }
            set { this._oid = value; }
        }

        /// <summary>
        /// Gives the offline set's file list while an offline row is loaded, otherwise the
        /// project's online list.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string ObjInstDataFileCurrent { get { return !this._parameter ? ObjectInstanceDataFile : this._objInstDataPar; } }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public CacheFiles CacheFiles { get { return this._cacheFiles; } }

        /// <summary>
        /// Language, SecurityLevel and EngineeringUnit are the wanted settings; UpdateProperties
        /// copies them to CacheFiles and the object browser, and a difference from the reader's
        /// values makes it report that a new read is needed.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public int Language { get; set; }

        /// <summary>
        /// Language descriptions handed to Mapping.SetLanguages to turn language ids into display
        /// names and back.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] Languages { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public int SecurityLevel { get; set; }

        /// <summary>
        /// Entries have the form id|name, for example 2|Service; the part before the bar is matched
        /// against a security level and the rest is shown in the SecurityLevel column.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] SecurityLevels { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int EngineeringUnit { get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageObjectFiles {
            get {
                // Returns null unless local language files and object names are both enabled and
                // the selected configuration carries data; otherwise one file named after the
                // third data field, so the entry a|DE|lang_de yields Input\lang_de.csv.
                if (this.chkUseLocal.Checked && this.ckbObjects.Checked) {
                    ListItem item = this.cbxObjFiles.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null)) {
                        string[] data = item.Data as string[];
                        if (!ReferenceEquals(data, null)) {
                            return new[] {Path.Combine(this._inputDir, data[2] + ".csv")};
                        }
                    }
                }
                return null;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] LanguageMemberFiles {
            get {
                // Returns the path stored as the Id of the selected member file, or null when
                // local files or member names are off or when a ---- header string is selected,
                // since those are not ListItem objects.
                if (this.chkUseLocal.Checked && this.ckbMember.Checked) {
                    ListItem item = this.cbxMemFiles.SelectedItem as ListItem;
                    if (!ReferenceEquals(item, null)) {
                        return new[] {item.Id.ToString()};
                    }
                }
                return null;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] GlobalTextFile { private get; set; }

        [Browsable(true)]
        [Category(PropertyCategory)]

        public bool SortObjectTree {
            get { return this.chkSortTree.Checked; }
            // The setter wraps the assignment in _init so that loading settings does not mark the
            // control modified; ShowObjects, ShowViewNodes, UseLangObjects, UseLangMembers and
            // LanguageUseLocal follow the same pattern.
            set {
                this._init = true;
                this.chkSortTree.Checked = value;
                this._init = false;
            }
        }

        [Browsable(true)]
        [Category(PropertyCategory)]
        public bool ShowObjects {
            get { return this.chkObjects.Checked; }
            set {
                this._init = true;
                this.chkObjects.Checked = value;
                this._init = false;
            }
        }

        [Browsable(true)]
        [Category(PropertyCategory)]
        public bool ShowViewNodes {
            get { return this.chkShowViewNodes.Checked; }
            set {
                this._init = true;
                this.chkShowViewNodes.Checked = value;
                this._init = false;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public ObjectId ObjectId {
            get { return this.ucObjects.SelectedObjectId; }
            set { this.ucObjects.SelectedObjectId = value; }
        }

        /// <summary>
        /// Combined widths of both grids as objectWidths|fileWidths, for example
        /// 80,100,100,60,70|140,100,100,100,100,100; SetColumns applies each part.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ColumnWidths {
            get { return this.GetColumns(); }
            set {
                this._init = true;
                this.SetColumns(value);
                this._init = false;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public cParamUpAndDown[] Parameter {
            get {
                // Descriptions edited in the list and offline rows without an entry are folded
                // into _parameters before a copy is returned.
                this.BuildParameter();
                return this._parameters.ToArray();
            }
            set {
                // Replaces the stored sets and rebuilds every row of lvFile from them; _init keeps
                // selection events from starting a read meanwhile.
                this._init = true;
                this._parameters.Clear();
                this._parameters.AddRange(value);
                this.SetParameter();
                this._init = false;
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageConfigurations {
            get {
                // Each configuration's data array is joined back with bars, so the getter returns
                // the same text the setter split; items without a string array are left out.
                string[] ret =
                    this.cbxObjFiles.Items.Cast<ListItem>()
                        .Select(it => it.Data as string[])
                        .Where(data => !ReferenceEquals(data, null))
                        .Select(it => string.Join(char.Parse("|").ToString(CultureInfo.InvariantCulture), it))
                        .ToArray();
                return ret;
            }
            set {
                // A null value leaves the items untouched; entries with fewer than three
                // bar-separated fields are skipped. For a|DE|lang_de the item gets the id DE, the
                // text DE - lang_de and the whole array as data.
                if (!ReferenceEquals(null, value)) {
                    this.cbxObjFiles.Items.Clear();
                    foreach (string[] data in from values in value
                                              let parts = values.Split('|')
                                              where 3 <= parts.Length
                                              select parts) {
                        var item = new ListItem(data[1], data[1] + " - " + data[2], data);
                        this.cbxObjFiles.Items.Add(item);
                    }
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool UseLangObjects {
            get { return this.ckbObjects.Checked; }
            set {
                this._init = true;
                this.ckbObjects.Checked = value;
                this._init = false;
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string CurrentConfiguration {
            get {
                // Returns the id of the selected configuration, or an empty string when nothing is
                // selected.
                string ret = string.Empty;
                int index = this.cbxObjFiles.SelectedIndex;
                if (0 <= index) {
                    var item = this.cbxObjFiles.Items[index] as ListItem;
                    if (!ReferenceEquals(item, null)) {
                        ret = item.Id.ToString();
                    }
                }
                return ret;
            }
            set {
                // Looks up the item that compares equal to a ListItem made from the id alone; if
                // none matches but the list has items, the first one is selected instead. The
                // object browser gets the matching CSV file at once, and an empty value changes
                // nothing.
                this._init = true;
                if (!string.IsNullOrEmpty(value)) {
                    int index = this.cbxObjFiles.Items.IndexOf(new ListItem(value));
                    if ((0 > index) && (0 < this.cbxObjFiles.Items.Count)) {
                        index = 0;
                    }
                    if (0 <= index) {
                        this.cbxObjFiles.SelectedIndex = index;

                        var item = this.cbxObjFiles.Items[index] as ListItem;
                        if (!ReferenceEquals(item, null)) {
                            var data = item.Data as string[];
                            if (!ReferenceEquals(data, null)) {
                                this.ucObjects.LanguageObjectFiles = new[] {Path.Combine(this._inputDir, data[2] + ".csv")};
                            }
                        }
                    }
                }
                this._init = false;
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool UseLangMembers {
            get { return this.ckbMember.Checked; }
            set {
                this._init = true;
                this.ckbMember.Checked = value;
                this._init = false;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string CurrentMemberConfig {
            get {
                // Encodes the selection as file name without extension, a bar and the numeric
                // LocationType; empty when nothing or a header string is selected.
                string ret = string.Empty;
                var item = this.cbxMemFiles.SelectedItem as ListItem;
                if (!ReferenceEquals(item, null)) {
                    ret = Path.GetFileNameWithoutExtension(item.Id.ToString()) + '|' + (int) item.Data;
                }
                return ret;
            }
            set {
                // Rescans the member files first, then selects the item whose file name and
                // location both match; if several match, the last one wins, and a missing location
                // field counts as 0.
                this._init = true;
                this.FillMemFiles();
                if (!string.IsNullOrEmpty(value)) {
                    string[] data = value.Split('|');
                    var type = (LocationType) (1 < data.Length ? ConvertString.ToUInt32(data[1]) : 0);
                    for (int index = 0; index < this.cbxMemFiles.Items.Count; index++) {
                        var item = this.cbxMemFiles.Items[index] as ListItem;
                        if (!ReferenceEquals(item, null) && (Path.GetFileNameWithoutExtension(item.Id.ToString()) == data[0]) && item.Data.Equals(type)) {
                            this.cbxMemFiles.SelectedIndex = index;
                        }
                    }
                }
                // Each group that FillMemFiles adds starts with a header string, so when the list
                // is not empty index 1 is its first file.
                if ((0 < this.cbxMemFiles.Items.Count) && (0 > this.cbxMemFiles.SelectedIndex)) {
                    this.cbxMemFiles.SelectedIndex = 1;
                }
                this._init = false;
            }
        }

        [Browsable(true)]
        [Category(PropertyCategory)]
        public bool LanguageUseLocal {
            get { return this.chkUseLocal.Checked; }
            set {
                this._init = true;
                this.chkUseLocal.Checked = value;
                this._init = false;
            }
        }

        #region Methods

        /// <summary>
        /// Passes the same communication object to this control, the cache reader and the object
        /// browser; an object of another type leaves _com null.
        /// </summary>
        public void SetInterface(object com) {
            this._com = com as RainbowCommunication;
            this._cacheFiles.SetInterface(com);
            this.ucObjects.SetInterface(com);
        }

        public void Start() {
            // Cancels any running load, pushes the settings down, then selects and loads the first
            // row. _init stays set throughout, so the selection change does not start a load
            // itself and BuildInstData is called directly.
            this._init = true;

            // DoEvents lets queued UI callbacks from the reader run so Loading can turn false;
            // Stop and the Cancel button use the same loop.
            while (this._cacheFiles.Loading) {
                this._cacheFiles.Cancel();
                Application.DoEvents();
            }

            this.UpdateProperties();
            this._selFile = -1;
            if (0 < this.lvFile.Items.Count) {
                // ValidateFiles runs before the selection so offline rows whose files are missing
                // are already painted in the not-found colour.
                this.ValidateFiles();
                var item = this.lvFile.Items[0];
                if (!ReferenceEquals(item, null)) {
                    item.Selected = true;
                    this._selFile = 0;
                    this.BuildInstData();
                }
            }

            this.EnableControls();
            this._init = false;
        }

        public void UpdateControl() {
            // Reads again when UpdateProperties reports a setting that changes the cache data;
            // otherwise only restarts the object browser so it picks up the settings just copied
            // to it.
            if (this.UpdateProperties()) {
                this.Read(this.Online);
            } else {
                this.ucObjects.Stop();
                this.ucObjects.Init();
                this.ucObjects.Start();
            }
        }

        public void Stop() {
            // Waits for the cache reader to stop before stopping the object browser.
            while (this._cacheFiles.Loading) {
                this._cacheFiles.Cancel();
                Application.DoEvents();
            }

            this.ucObjects.Stop();
        }

        public void LoadControl() {
            // The object browser's COV file is the shared ObjCOV.txt in the cache folder, so
            // ProjectDirectory must be set before this call.
            this.UpdateProperties();
            this.ucObjects.ObjectCovFile = Path.Combine(this._cacheDir, "ObjCOV.txt");
            this.ucObjects.LoadControl();
        }

        public void SaveControl() {
            // The browser state is saved first; a forced read follows only if UpdateProperties
            // reports changed settings.
            this.ucObjects.SaveControl();

            if (this.UpdateProperties()) {
                this.Read(this.Online, true);
            }
        }

        public string ProjectDirectory {
            // Write-only; derives the Cache, Input and Output folders and creates any that do not
            // exist. A null or empty value keeps the old folders.
            set {
                if (!string.IsNullOrEmpty(value)) {
                    this._cacheDir = Path.Combine(value, "Cache");
                    this._inputDir = Path.Combine(value, "Input");
                    this._outputDir = Path.Combine(value, "Output");

                    Directory.CreateDirectory(this._cacheDir);
                    Directory.CreateDirectory(this._inputDir);
                    Directory.CreateDirectory(this._outputDir);
                }
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string OemDirectory { private get; set; }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string SystemDirectory { private get; set; }

        public void ResetLayout() {
            // Puts each dock window that is floating back into its dock container.
            if (this.dwObjData.DockSituation == DockSituation.Floating) {
                this.dwObjData.OpenDocked(WindowOpenMethod.OnScreenActivate);
            }
            if (this.dwAdvanced.DockSituation == DockSituation.Floating) {
                this.dwAdvanced.OpenDocked(WindowOpenMethod.OnScreenActivate);
            }
        }

        public bool SelectObjectId(ObjectId objectId) {
            return this.ucObjects.SelectObjectId(objectId);
        }

        #endregion

        #region Private methods

        private void SetHelp() {
            // Assigns help topic ids; the container, the object browser and the control itself
            // share the same id.
            this.helpProvider.SetTopicId(this.dwObjData, "10107");
            this.helpProvider.SetTopicId(this.dwAdvanced, "10109");
            this.helpProvider.SetTopicId(this.dcBrowser, "10108");
            this.helpProvider.SetTopicId(this.ucObjects, "10108");
            this.helpProvider.SetTopicId(this, "10108");
        }

        private void FillMemFiles() {
            // Rebuilds the member-language list from files named MemLang*.csv in the project Input
            // folder and in the Mapping folders below OemDirectory and SystemDirectory. Header
            // strings of the form ---- location ---- are placed before the files as plain strings,
            // so code reading the selection as ListItem passes over them. Each file becomes a
            // ListItem with its path as id, a trimmed display name and a LocationType as data.
            this.cbxMemFiles.Items.Clear();
            string filter = string.Format(CultureInfo.InvariantCulture, "MemLang{0}.csv", "*");
            string[] lang;
            if (!string.IsNullOrEmpty(this._inputDir)) {
                lang = Directory.GetFiles(this._inputDir, filter, SearchOption.TopDirectoryOnly);
                if (0 < lang.Length) {
                    this.cbxMemFiles.Items.Add(string.Format(CultureInfo.InvariantCulture, "---- {0} ----", LocationType.Project));
                    foreach (string item in lang) {
                        string name = ProjectInfo.TrimMemFile(item);
                        this.cbxMemFiles.Items.Add(new ListItem(item, name, LocationType.Project));
                    }
                }
            }
            if (!string.IsNullOrEmpty(this.OemDirectory) && Directory.Exists(Path.Combine(this.OemDirectory, "Mapping"))) {
                lang = Directory.GetFiles(Path.Combine(this.OemDirectory, "Mapping"), filter, SearchOption.TopDirectoryOnly);
                if (0 < lang.Length) {
                    foreach (string item in lang) {
                        this.cbxMemFiles.Items.Add(string.Format(CultureInfo.InvariantCulture, "---- {0} ----", LocationType.Oem));
                        string name = ProjectInfo.TrimMemFile(item);
                        this.cbxMemFiles.Items.Add(new ListItem(item, name, LocationType.Oem));
                    }
                }
            }
            if (!string.IsNullOrEmpty(this.SystemDirectory)) {
                lang = Directory.GetFiles(Path.Combine(this.SystemDirectory, "Mapping"), filter, SearchOption.TopDirectoryOnly);
                if (0 < lang.Length) {
                    foreach (string item in lang) {
                        this.cbxMemFiles.Items.Add(string.Format(CultureInfo.InvariantCulture, "---- {0} ----", LocationType.Oem));
                        string name = ProjectInfo.TrimMemFile(item);
                        this.cbxMemFiles.Items.Add(new ListItem(item, name, LocationType.Oem));
                    }
                }
            }
        }

        private void SetColumns(string widths) {
            // Splits objectWidths|fileWidths: the first part goes to the object browser and the
            // second, when present, to the file list, so a value without a bar changes only the
            // object browser.
            if (!string.IsNullOrEmpty(widths)) {
                string[] data = widths.Split('|');
                if (0 < data.Length) {
                    this.ucObjects.ColumnWidths = data[0];
                }
                if (1 < data.Length) {
                    this.lvFile.ColumnWidths = data[1];
                }
            }
        }

        private string GetColumns() {
            return this.ucObjects.ColumnWidths + '|' + this.lvFile.ColumnWidths;
        }

        private void ValidateFiles() {
            foreach (ListViewItem lvItem in this.lvFile.Items.Cast<ListViewItem>()) {
                if (lvItem.Group.Name.Equals("offline", StringComparison.OrdinalIgnoreCase)) {
                    ListViewItem.ListViewSubItem subItem = lvItem.SubItems[this.colFile.Index];
                    string file = Path.Combine(this._cacheDir, subItem.Text + ".bin");
                    if (File.Exists(file)) {
                        string time = EvveDex.Functions.GetFileTime(file);
                        lvItem.SubItems[this.colTime.Index].Text = time;

                        var fileParameters = lvItem.Tag as cParamUpAndDown;
                        if (!ReferenceEquals(null, fileParameters)) {
                            var mapping = new Mapping();
                            mapping.SetLanguages(this.Languages);
                            // SingleOrDefault returns null when no language has this id and throws
                            // when two share it.
                            Mapping.Item item = mapping.Items.SingleOrDefault(l => l.Id == fileParameters.Language);
                            if ((null != item) && !item.Equals(null)) {
                                lvItem.SubItems[this.colLanguage.Index].Text = item.Name;
                            }
                            // For security level 2 the entry starting with 2| is taken and the
                            // text after the first bar is shown, so 2|Service shows Service.
                            string details = null != this.SecurityLevels ? this.SecurityLevels.SingleOrDefault(s => s.StartsWith(string.Format(CultureInfo.InvariantCulture, "{0}|", fileParameters.SecurityLevel))) : null;
                            if (!string.IsNullOrEmpty(details)) {
                                lvItem.SubItems[this.colSecurityLevel.Index].Text = details.Substring(details.IndexOf("|", StringComparison.OrdinalIgnoreCase) + 1, details.Length - details.IndexOf("|", StringComparison.OrdinalIgnoreCase) - 1);
                            }
                            // Casting an int to EngUnit always succeeds; an id that is not a
                            // defined member prints as the number itself.
                            lvItem.SubItems[this.colEngUnit.Index].Text = ((EngUnit)fileParameters.EngineeringUnit).ToString();
                        }
                    } else {
                        lvItem.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                        subItem.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                        lvItem.SubItems[this.colDesc.Index].ForeColor = RainbowComponents.Definitions.NotFoundColor;
                    }
                }
            }
        }

        private void Read(bool online, bool forceRead = false) {
            // Stops the object browser, sets the online mode on it and on the reader, and starts
            // the reader; forceRead is passed on, and the second argument is true when the online
            // data rather than an offline set is read. Completion arrives through CacheFinished,
            // which clears _reading.
            this.ucObjects.Stop();
            this.ucObjects.Online = online;
            this._cacheFiles.Online = online;
            this._reading = true;

            this._cacheFiles.Read(forceRead, !this._parameter);
        }

        private bool UpdateProperties() {
            // Pushes the current settings to the object browser and the cache reader. Returns true
            // only when ShowObjects differs from the browser's value or Language, EngineeringUnit,
            // SecurityLevel or ShowViewNodes differs from the reader's; language files and sort
            // order are always copied but never make it true.
            bool ret = false;

            this.ucObjects.LanguageObjectFiles = this.LanguageObjectFiles;
            this.ucObjects.LanguageMemberFiles = this.LanguageMemberFiles;
            this.ucObjects.GlobalTextFile = this.GlobalTextFile;
            this.ucObjects.LanguageDescriptions = this.Languages;
            if (this.ucObjects.ShowObjects != this.ShowObjects) {
                this.ucObjects.ShowObjects = this.ShowObjects;
                ret = true;
            }
            this.ucObjects.SortTree = this.SortObjectTree;
            this.ucObjects.Settings(this.Language, this.EngineeringUnit, this.SecurityLevel);

            if (this._cacheFiles.Language != this.Language) {
                this._cacheFiles.Language = this.Language;
                ret = true;
            }
            if (this._cacheFiles.EngineeringUnit != this.EngineeringUnit) {
                this._cacheFiles.EngineeringUnit = this.EngineeringUnit;
                ret = true;
            }
            if (this._cacheFiles.SecurityLevel != this.SecurityLevel) {
                this._cacheFiles.SecurityLevel = this.SecurityLevel;
                ret = true;
            }
            if (this._cacheFiles.ShowViewNodes != this.ShowViewNodes) {
                this._cacheFiles.ShowViewNodes = this.ShowViewNodes;
                ret = true;
            }
            return ret;
        }

        private void BuildParameter() {
            // For each offline row, finds the entry in _parameters with the same file name
            // (ordinal, case-sensitive) and copies the row's description into it; a row without an
            // entry is added as a new Normal set when its tag holds settings. Nothing is removed
            // here.
            foreach (ListViewItem lvItem in this.lvFile.Items.Cast<ListViewItem>()) {
                if (lvItem.Group.Name.Equals("offline", StringComparison.OrdinalIgnoreCase)) {
                    cParamUpAndDown attrib =
                        this._parameters.Find(elem => string.Compare(elem.File, lvItem.SubItems[this.colFile.Index].Text, StringComparison.Ordinal) == 0);
                    if (!ReferenceEquals(null, attrib)) {
                        attrib.Description = lvItem.SubItems[this.colDesc.Index].Text;
                    } else {
                        var fileParameters = lvItem.Tag as cParamUpAndDown;
                        if (fileParameters != null) {
                            var param = new cParamUpAndDown {
                                Description = lvItem.SubItems[this.colDesc.Index].Text, 
                                File = lvItem.SubItems[this.colFile.Index].Text, 
                                LoadType = ParameterUpAndDownloadVersion.Normal, 
                                Language = fileParameters.Language, 
                                EngineeringUnit = fileParameters.EngineeringUnit, 
                                SecurityLevel = fileParameters.SecurityLevel
                            };
                            this._parameters.Add(param);
                        }
                    }
                }
            }
        }

        private void SetParameter() {
            // Deselecting before clearing raises ItemSelectionChanged with IsSelected false, which
            // does not load anything.
            if (0 < this.lvFile.Items.Count) {
                this.lvFile.Items[0].Selected = false;
            }

            this.lvFile.Items.Clear();
            // The online row is built first so it has index 0; its file cell is empty and its time
            // a dash, following the column order Description, File, Time, Language, SecurityLevel,
            // EngUnit.
            var lvOnline = new ListViewItem(Strings.BrowserOnlineData, this.lvFile.Groups["online"]);
            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, string.Empty));
            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, "-"));
            if (null != this.Languages) {
                var mapping = new Mapping();
                mapping.SetLanguages(this.Languages);
                Mapping.Item item = mapping.Items.SingleOrDefault(l => l.Id == this.Language);
                if ((null != item) && !item.Equals(null)) {
                    lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, item.Name));
                }
            }
            if (null != this.SecurityLevels) {
                string details = this.SecurityLevels.SingleOrDefault(s => s.StartsWith(string.Format(CultureInfo.InvariantCulture, "{0}|", this.SecurityLevel)));
                if (!string.IsNullOrEmpty(details)) {
                    lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, details.Substring(details.IndexOf("|", StringComparison.OrdinalIgnoreCase) + 1, details.Length - details.IndexOf("|", StringComparison.OrdinalIgnoreCase) - 1)));
                }
            }
            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, ((EngUnit)this.EngineeringUnit).ToString()));
            this.lvFile.Items.Add(lvOnline);

            // One offline row per Normal set, in list order; each keeps its cParamUpAndDown in Tag
            // and has UseItemStyleForSubItems off so ValidateFiles can colour single cells.
            foreach (cParamUpAndDown param in this._parameters) {
                if (param.LoadType == ParameterUpAndDownloadVersion.Normal) {
                    var lvOffline = new ListViewItem(param.Description, this.lvFile.Groups["offline"]) {
                        Tag = param, 
                        UseItemStyleForSubItems = false
                    };
                    lvOffline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOffline, param.File));
                    lvOffline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOffline, "-"));
                    lvOffline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOffline, string.Empty));
                    lvOffline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOffline, string.Empty));
                    lvOffline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOffline, string.Empty));
                    this.lvFile.Items.Add(lvOffline);
                }
            }
            this.ValidateFiles();
        }

        private void EnableControls() {
            // The list is disabled while reading, the message label and Cancel button show only
            // during an online read, and each file combo box is usable only when local files and
            // its own checkbox are both on.
            this.lvFile.Enabled = !this._reading;
            this.ucObjects.Progress = this._reading;
            this.lblMsg.Visible = this._reading && Online;
            this.btnCancel.Visible = this._reading && Online;

            this.ckbObjects.Enabled = this.chkUseLocal.Checked;
            this.cbxObjFiles.Enabled = this.chkUseLocal.Checked && this.ckbObjects.Checked;
            this.ckbMember.Enabled = this.chkUseLocal.Checked;
            this.cbxMemFiles.Enabled = this.chkUseLocal.Checked && this.ckbMember.Checked;
        }

        private void Rename() {
            // Needs a selected row, ParameterEnable and no open edit. On the online row it asks
            // for confirmation and copies the online data to a new offline set instead of
            // renaming; on an offline row it edits the description or file cell under the last
            // click once StartLoad handlers accept the file, and other columns are ignored.
            if ((this._selFile >= 0) && this.ParameterEnable && !this.lvFile.IsEditing()) {
                var item = this.lvFile.Items[this._selFile];
                if (0 == this._selFile) {
                    string name = item.Text;
                    if (DialogResult.Yes ==
                        MessageBox.Show(string.Format(CultureInfo.InvariantCulture, Strings.BrowserRenameFileQuestion, name), this.Text, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                        this.DoCopyOffline();
                    }
                } else if ((this._selSubItem == this.colDesc.Index) || (this._selSubItem == this.colFile.Index)) {
                    this._itemRead = null;
                    string file = item.SubItems[this.colFile.Index].Text;
                    string fullName = Path.Combine(this._cacheDir, file + ".bin");
                    if (this.OnStartLoad(fullName)) {
                        this.lvFile.StartEditing(item, this._selSubItem);
                    }
                }
            }
        }

        private void DeleteFiles(int sel) {
            // Deletes an offline set after confirmation: its .bin, .csv, Def.bin and ObjCOV.txt
            // files in the cache folder, its entry in _parameters and its row. Index 0, the online
            // row, is refused. Selecting the online row afterwards loads the online data, and
            // SettingsControl is told to remove the set.
            if (!this.lvFile.IsEditing() && (0 < sel) && this.ParameterEnable) {
                string name = this.lvFile.Items[sel].Text;
                string file = this.lvFile.Items[sel].SubItems[this.colFile.Index].Text;
                string fullName = Path.Combine(this._cacheDir, file + ".bin");
                string fullNameCsv = Path.Combine(this._cacheDir, file + ".csv");
                string fullNameDef = Path.Combine(this._cacheDir, file + "Def.bin");
                string fullNameObjCov = Path.Combine(this._cacheDir, file + "ObjCOV.txt");
                if (DialogResult.Yes ==
                    MessageBox.Show(string.Format(CultureInfo.InvariantCulture, Strings.QueryDelete, name), this.Text, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                    // File.Delete does nothing for a file that is not there, so the loop repeats
                    // until all four names are gone from the folder.
                    while (File.Exists(fullName) || File.Exists(fullNameCsv) || File.Exists(fullNameDef) || File.Exists(fullNameObjCov)) {
                        File.Delete(fullName);
                        File.Delete(fullNameCsv);
                        File.Delete(fullNameDef);
                        File.Delete(fullNameObjCov);
                    }
                    // Find returns null when no entry has this file name, and Remove(null) then
                    // removes nothing.
                    cParamUpAndDown attrib = this._parameters.Find(elem => string.Compare(elem.File, file, StringComparison.Ordinal) == 0);
                    this._parameters.Remove(attrib);
                    this.lvFile.Items.RemoveAt(sel);
                    this.lvFile.Items[0].Selected = true;
                    this.Modified = true;
                    this.OnEndLoad(fullName);
                    var actionItem = new BrowseToSettingsNotification() {
                        WhatToDo = BrowseToSettingsNotification.ActionEnum.Remove, 
                        Parameters = attrib
                    };
                    this.OnSendNotification(new NotifiedEventArgs(actionItem, new List<string> {"SettingsControl"}));
                }
            }
        }

        private void DoDownload() {
            // Adds a pending offline row named after a fresh ObjInstDataPar file and opens its
            // description for editing; nothing is read yet. When the edit ends,
            // lvFile_SubItemEndEditing points the reader at the new file and starts a forced read,
            // and CacheFinished then keeps or drops the row. The set takes the reader's current
            // language, security level and unit.
            if (!this.lvFile.IsEditing() && this.ParameterEnable) {
                string output = Path.GetFileNameWithoutExtension(FileEx.CreateFileName(this._cacheDir, "ObjInstDataPar{0}.bin", false));
                string description = string.Format(CultureInfo.InvariantCulture, Strings.ParameterDescriptionFormat, output);
                this._itemRead = new ListViewItem(description, this.lvFile.Groups["offline"]);
                var subItem = new ListViewItem.ListViewSubItem(this._itemRead, output);
                this._itemRead.SubItems.Add(subItem);
                subItem = new ListViewItem.ListViewSubItem(this._itemRead, "-");
                this._itemRead.SubItems.Add(subItem);
                this._itemRead.SubItems.Add(new ListViewItem.ListViewSubItem(this._itemRead, string.Empty));
                this._itemRead.SubItems.Add(new ListViewItem.ListViewSubItem(this._itemRead, string.Empty));
                this._itemRead.SubItems.Add(new ListViewItem.ListViewSubItem(this._itemRead, string.Empty));
                this.lvFile.Items.Add(this._itemRead);
                var attrib = new cParamUpAndDown {
                    Description = description, 
                    File = output, 
                    LoadType = ParameterUpAndDownloadVersion.Normal, 
                    Language = this._cacheFiles.Language, 
                    SecurityLevel = this._cacheFiles.SecurityLevel, 
                    EngineeringUnit = this._cacheFiles.EngineeringUnit
                };

                this._itemRead.Tag = attrib;
                this.lvFile.StartEditing(this._itemRead, this.colDesc.Index);
            }
        }

        private void DoCopyOffline() {
            // Copies the files of the online data into a new offline set under a fresh
            // ObjInstDataPar name, adds its row and entry, marks the control modified and notifies
            // SettingsControl. Works only with the online row selected; any exception is written
            // to the log and not rethrown.
            try {
                if (0 != this._selFile) {
                    MessageBox.Show("Please select the online configuration.");
                    return;
                }

                var attrib = new cParamUpAndDown();
                attrib.Description = "Offline ObjectInstData";
                attrib.File = this._cacheFiles.ObjectInstanceDataFile;
                attrib.EngineeringUnit = this._cacheFiles.EngineeringUnit;
                attrib.Language = this._cacheFiles.Language;
                attrib.LoadType = ParameterUpAndDownloadVersion.Normal;
                attrib.SecurityLevel = this._cacheFiles.SecurityLevel;
                attrib.TargetType = this.TargetType;

                string newFilename = FileEx.CreateFileName(this._cacheDir, "ObjInstDataPar{0}.bin", false);
                // The instance file list may name the same file more than once, so duplicates are
                // removed before copying.
                string[] objInstFiles = this.ObjectInstanceDataFile.Split(",".ToCharArray()).Distinct().ToArray();
                foreach (string file in objInstFiles) {
                    if (File.Exists(Path.Combine(this._cacheDir, file))) {
                        string newFile = Path.GetFileName(file);
                        string fileWithoutExt = Path.GetFileNameWithoutExtension(file);

                        // The file whose base name occurs in the reader's file list takes the new
                        // name, and attrib.File becomes that name without extension; a file whose
                        // base name contains def after its first character is stored as the new
                        // name plus Def. With the new name ObjInstDataPar3.bin, the default file
                        // becomes ObjInstDataPar3Def.bin.
                        if (attrib.File.IndexOf(fileWithoutExt, StringComparison.OrdinalIgnoreCase) >= 0) {
                            newFile = newFilename;
                            attrib.File = Path.GetFileNameWithoutExtension(newFilename);
                        }
                        if (fileWithoutExt.IndexOf("def", StringComparison.OrdinalIgnoreCase) > 0) {
                            newFile = Path.GetFileNameWithoutExtension(newFilename) + "Def" + Path.GetExtension(newFilename);
                        }

                        File.Copy(Path.Combine(this._cacheDir, file), Path.Combine(this._cacheDir, newFile));

                        // With Language -1 the first existing file is also copied as the Def file
                        // and the loop stops, so both files of the set come from one source.
                        if (this._cacheFiles.Language == -1) {
                            newFile = Path.GetFileNameWithoutExtension(newFilename) + "Def" + Path.GetExtension(newFilename);
                            File.Copy(Path.Combine(this._cacheDir, file), Path.Combine(this._cacheDir, newFile));
                            break;
                        }
                    }
                }

                // The shared ObjCOV.txt is copied as <new>ObjCOV.txt, the name that delete, rename
                // and export look for.
                if (File.Exists(Path.Combine(this._cacheDir, "ObjCOV.txt"))) {
                    File.Copy(Path.Combine(this._cacheDir, "ObjCOV.txt"), Path.Combine(this._cacheDir, Path.GetFileNameWithoutExtension(newFilename) + "ObjCOV.txt"));
                }

                var item = new ListViewItem(attrib.Description, this.lvFile.Groups["offline"]) {
                    Tag = attrib, 
                    UseItemStyleForSubItems = false
                };
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Path.GetFileNameWithoutExtension(attrib.File)));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, "-"));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));
                this.lvFile.Items.Add(item);
                this.ValidateFiles();
                this._parameters.Add(attrib);
                this.Modified = true;

                var actionItem = new BrowseToSettingsNotification() {WhatToDo = BrowseToSettingsNotification.ActionEnum.Add, Parameters = attrib};
                this.OnSendNotification(new NotifiedEventArgs(actionItem, new List<string> {"SettingsControl"}));

                MessageBox.Show("Online configuration has been copied to offline cache files.");
            } catch (Exception ex) {
                this._log.WriteLog(Errors.ErrUnableToImportCacheFile, LogLevel.Error, ex.Message);
            }
        }

        private void DoExport() {
            // Writes the selected set into a ZIP chosen by the user: the instance files, the
            // object type description and information files, ObjCOV.txt and a cache.settings entry
            // holding the serialized cParamUpAndDown. An offline row uses its own entry and file
            // name; errors are logged and not rethrown.
            var save = new SaveFileDialog();
            save.Filter = "ZIP File|*.zip";
            save.Title = "Save an Export File";
            if (save.ShowDialog() == DialogResult.OK) {
                if (string.IsNullOrEmpty(save.FileName)) {
                    return;
                }

                try {
                    string zipFileName = save.FileName;
                    string configTitle = Path.GetFileNameWithoutExtension(zipFileName);
                    string[] objInstFiles = this.ObjectInstanceDataFile.Split(",".ToCharArray());

                    var param = new cParamUpAndDown();
                    // Offline row n maps to _parameters[n - 1] because row 0 is the online data;
                    // configTitle then is the set's file name, for example ObjInstDataPar3.
                    if (0 < this._selFile) {
                        param = this._parameters[this._selFile - 1];
                        configTitle = this._parameters[this._selFile - 1].File;
                    } else {
                        // For the online row a new entry is built from the reader's settings, and
                        // the ZIP's base name becomes its description.
                        param.Description = configTitle;
                        param.File = this._cacheFiles.ObjectInstanceDataFile;
                        param.EngineeringUnit = this._cacheFiles.EngineeringUnit;
                        param.Language = this._cacheFiles.Language;
                        param.LoadType = ParameterUpAndDownloadVersion.Normal;
                        param.SecurityLevel = this._cacheFiles.SecurityLevel;
                        param.TargetType = this.TargetType;
                    }
                    using (ZipFile zf = ZipFile.Create(zipFileName)) {
                        // Direct update mode writes entries straight into the new archive;
                        // CommitUpdate below completes it.
                        zf.BeginUpdate(new DiskArchiveStorage(zf, FileUpdateMode.Direct), new DynamicDiskDataSource());

                        if (0 < this._selFile) {
                            if (File.Exists(Path.Combine(this._cacheDir, configTitle + ".bin"))) {
                                zf.Add(Path.Combine(this._cacheDir, configTitle + ".bin"), configTitle + ".bin");
                            }
                            if (File.Exists(Path.Combine(this._cacheDir, configTitle + "Def.bin"))) {
                                zf.Add(Path.Combine(this._cacheDir, configTitle + "Def.bin"), configTitle + "Def.bin");
                            } else {
                                foreach (string item in objInstFiles) {
                                    if (File.Exists(Path.Combine(this._cacheDir, item)) && (0 < item.IndexOf("def", StringComparison.OrdinalIgnoreCase)) &&
                                        (-1 == item.IndexOf("def.bin", StringComparison.OrdinalIgnoreCase))) {
                                        zf.Add(Path.Combine(this._cacheDir, item), configTitle + "Def.bin");
                                    }
                                }
                            }
                        } else {
                            // For the online data each listed file that exists is stored under its
                            // own name.
                            foreach (string objInstFile in objInstFiles) {
                                if (File.Exists(Path.Combine(this._cacheDir, objInstFile))) {
                                    zf.Add(Path.Combine(this._cacheDir, objInstFile), objInstFile);
                                }
                            }
                        }

                        if (File.Exists(this._cacheFiles.ObjectTypeDescription.File)) {
                            zf.Add(this._cacheFiles.ObjectTypeDescription.File, Path.GetFileName(this._cacheFiles.ObjectTypeDescription.File));
                        }

                        if (File.Exists(this._cacheFiles.ObjectTypeInformation.File)) {
                            zf.Add(this._cacheFiles.ObjectTypeInformation.File, Path.GetFileName(this._cacheFiles.ObjectTypeInformation.File));
                        }

                        if (File.Exists(Path.Combine(this._cacheDir, "ObjCOV.txt"))) {
                            zf.Add(Path.Combine(this._cacheDir, "ObjCOV.txt"), configTitle + "ObjCOV.txt");
                        }

                        // DoImport reads cache.settings before extracting anything else and fails
                        // without it.
                        var s = BinarySerializer.SerializeToStream(param);
                        var dataSource = new CustomStaticDataSource();
                        dataSource.SetStream(s);
                        zf.Add(dataSource, "cache.settings");
                        zf.CommitUpdate();
                        zf.Close();
                    }
                    MessageBox.Show(string.Format(CultureInfo.InvariantCulture, "{0} has been successfully exported to {1}", configTitle, zipFileName));
                } catch (Exception ex) {
                    this._log.WriteLog(Errors.ErrUnableToExportCacheFile, LogLevel.Error, ex.Message);
                }
            }
        }

        private void DoImport() {
            // Imports a ZIP written by DoExport as a new offline set. The archive is opened twice:
            // first to read cache.settings into a cParamUpAndDown, then to extract every other
            // entry into the cache folder under a fresh ObjInstDataPar name. A file that is not
            // .zip, or one without settings, throws inside the try and ends in the log.
            var open = new OpenFileDialog();
            if (DialogResult.OK == open.ShowDialog()) {
                try {
                    string zipFileName = open.FileName;
                    string configTitle = Path.GetFileNameWithoutExtension(zipFileName);
                    if (!Path.GetExtension(zipFileName).Equals(".zip", StringComparison.OrdinalIgnoreCase)) {
                        throw new Exception("Invalid import file. Please make sure you select a proper zip file.");
                    }

                    cParamUpAndDown param = null;
                    using (var fs = new FileStream(zipFileName, FileMode.Open, FileAccess.Read)) {
                        using (var zf = new ZipFile(fs)) {
                            ZipEntry entry = zf.GetEntry("cache.settings");
                            if (null == entry) {
                                throw new Exception("cache.settings has not been found in Zip.");
                            }
                            using (Stream stream = zf.GetInputStream(entry)) {
                                param = (cParamUpAndDown) BinarySerializer.DeserializeFromStream(stream);
                            }
                        }
                    }

                    if (null == param) {
                        throw new Exception("Invalid import file. Please make sure the zip file contrains a proper cache.settings file.");
                    }
                    string newFilename = FileEx.CreateFileName(this._cacheDir, "ObjInstDataPar{0}.bin", false);
                    using (var fs = new FileStream(zipFileName, FileMode.Open, FileAccess.Read)) {
                        using (var zf = new ZipFile(fs)) {
                            foreach (ZipEntry zipEntry in zf) {
                                if (zipEntry.IsDirectory || zipEntry.Name.Equals("cache.settings", StringComparison.OrdinalIgnoreCase)) {
                                    continue;
                                }

                                string newFile = Path.GetFileName(zipEntry.Name);
                                string fileWithoutExt = Path.GetFileNameWithoutExtension(zipEntry.Name);

                                // An entry whose base name occurs in the stored file name becomes
                                // the new instance file and param.File follows it; def entries
                                // become <new>Def, ObjCOV.txt entries <new>ObjCOV.txt, and the
                                // rest, such as the object type files, keep their names. With the
                                // fresh name ObjInstDataPar5, ObjInstDataPar2.bin and
                                // ObjInstDataPar2Def.bin extract as ObjInstDataPar5.bin and
                                // ObjInstDataPar5Def.bin.
                                if (param.File.IndexOf(fileWithoutExt, StringComparison.OrdinalIgnoreCase) >= 0) {
                                    newFile = newFilename;
                                    param.File = Path.GetFileNameWithoutExtension(newFilename);
                                }
                                if (fileWithoutExt.IndexOf("def", StringComparison.OrdinalIgnoreCase) > 0) {
                                    newFile = Path.GetFileNameWithoutExtension(newFilename) + "Def" + Path.GetExtension(newFilename);
                                }
                                if (newFile.EndsWith("ObjCOV.txt", StringComparison.OrdinalIgnoreCase)) {
                                    newFile = Path.GetFileNameWithoutExtension(newFilename) + "ObjCOV.txt";
                                }

                                // Entries are copied in 4096-byte chunks, and File.Create
                                // overwrites a file of the same name.
                                var buffer = new byte[4096];
                                using (Stream stream = zf.GetInputStream(zipEntry)) {
                                    string fullPath = Path.Combine(this._cacheDir, newFile);
                                    using (FileStream streamWriter = File.Create(fullPath)) {
                                        StreamUtils.Copy(stream, streamWriter, buffer);
                                    }
                                }
                            }
                        }
                    }

                    // The suffix marks the row as imported; the set is then added like a copied
                    // one and SettingsControl is notified.
                    param.Description += "-Imported";
                    var item = new ListViewItem(param.Description, this.lvFile.Groups["offline"]) {
                        Tag = param, 
                        UseItemStyleForSubItems = false
                    };
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Path.GetFileNameWithoutExtension(param.File)));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, "-"));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, string.Empty));
                    this.lvFile.Items.Add(item);
                    this.ValidateFiles();
                    this._parameters.Add(param);
                    this.Modified = true;

                    var actionItem = new BrowseToSettingsNotification {WhatToDo = BrowseToSettingsNotification.ActionEnum.Add, Parameters = param};
                    this.OnSendNotification(new NotifiedEventArgs(actionItem, new List<string> {"SettingsControl"}));
                    MessageBox.Show(string.Format(CultureInfo.InvariantCulture, "{0} has been successfully imported", configTitle));
                } catch (Exception ex) {
                    this._log.WriteLog(Errors.ErrUnableToImportCacheFile, LogLevel.Error, ex.Message);
                }
            }
        }

        private void CacheStarted(object sender, InformationEventArgs e) {
            // Re-enters itself on the UI thread when called from the reader's thread, then
            // refreshes control states for the running read.
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<InformationEventArgs>(this.CacheStarted), new object[] {sender, e});
                return;
            }

            this.EnableControls();
        }

        private bool CacheFinished(int info) {
            // Finishes a read; info 0 means success. The loaded data goes to the object browser;
            // for an offline read a pending download row is kept and its settings added on
            // success, or removed with the online row reselected on failure. On success the
            // reported file names are compared with the stored ones, EndLoad and BuildFinished are
            // raised, and the result is true unless one of their handlers said no.
            bool ret = true;
            this.ucObjects.Stop();
            this.ucObjects.ObjectTypeInformation = this._cacheFiles.ObjectTypeInformation;
            this.ucObjects.ObjectTypeDescription = this._cacheFiles.ObjectTypeDescription;
            this.ucObjects.ObjectInstanceData = this._cacheFiles.ObjectInstanceData;
            this.ucObjects.ObjectInstanceDataDefault = this._cacheFiles.ObjectInstanceDataDefault;
            // The browser stays online only for a successful read of the online row in online mode
            // with a live connection; with info 0, Online true and a connection but _selFile 2, it
            // is false and the browser shows cache data only.
            this.ucObjects.Online = (0 == info) && (this.Online && this.IsConnected && (0 == this._selFile));
            this.ucObjects.Init();

            bool buildFinished = false;
            bool parametersChanged = false;
            if (this._parameter) {
                if (!ReferenceEquals(null, this._itemRead)) {
                    if (0 == info) {
                        this._parameters.Add(this._itemRead.Tag as cParamUpAndDown);
                        // Selecting the pending row under _init keeps ItemSelectionChanged from
                        // starting another read of the same file.
                        this._init = true;
                        this._itemRead.Selected = true;
                        this._init = false;
                        this.ValidateFiles();
                        buildFinished = true;
                        parametersChanged = true;
                    } else {
                        this._itemRead.Remove();
                        this.lvFile.Items[0].Selected = true;
                    }
                } else {
                    this.ValidateFiles();
                    buildFinished = true;
                }
            }
            this._itemRead = null;

            this._reading = false;
            this.EnableControls();

            // When the reported list equals the stored one, oid is cleared, so EndLoad receives an
            // empty path and BuildFinished an empty id.
            if (0 == info) {
                string oid = this._cacheFiles.ObjectInstanceDataFile;
                if (this._parameter) {
                    if (!string.Equals(oid, this._objInstDataPar)) {
                        this._objInstDataPar = oid;
                        parametersChanged = true;
                    } else {
                        oid = string.Empty;
                    }
                } else {
                    if (!string.Equals(oid, this.ObjectInstanceDataFile)) {
                        this.ObjectInstanceDataFile = oid;
                        parametersChanged = true;
                    } else {
                        oid = string.Empty;
                    }
                }
                string oti = this._cacheFiles.ObjectTypeInformationFile;
                if (!string.Equals(this._objTypeInfo, oti)) {
                    buildFinished = true;
                    parametersChanged = true;
                    this._objTypeInfo = oti;
                }

                string otd = this._cacheFiles.ObjectTypeDescriptionFile;
                if (!string.Equals(this._objTypeDesc, otd)) {
                    buildFinished = true;
                    parametersChanged = true;
                    this._objTypeDesc = otd;
                }

                // Changed type files mark the control modified, but not while a programmatic
                // update holds _init.
                if (buildFinished && !this._init) {
                    this.Modified = true;
                }

                if (this.ParameterEnable) {
                    // The third comma-separated entry names the file reported to EndLoad; for
                    // offline sets BuildInstData puts the .bin file there.
                    string fileName = string.IsNullOrWhiteSpace(oid) ? string.Empty : Path.Combine(this._cacheDir, oid.Split(',')[2]);
                    ret = this.OnEndLoad(fileName);
                }

                // The project's own data is handed on also when it came unchanged from its cache
                // files (as after the project is opened): the open panels hold the last read.
                if (ret && (parametersChanged || (this._cacheFiles.ObjectTypeInformationUpdated || this._cacheFiles.ObjectTypeDescriptionUpdated) ||
                            this._cacheFiles.ObjectInstanceDataUpdated || !this._parameter)) {
                    ret = this.OnBuildFinished(oid);
                }
            }

            this.ucObjects.Start();
            return ret;
        }

        private void CacheFinished(object sender, InformationEventArgs e) {
            // Invoke waits for the UI thread to run the handler, so the reader's thread is held
            // until the results are handed over; the bool result is discarded here.
            if (this.InvokeRequired) {
                this.Invoke(new Action(() => this.CacheFinished(e.State)));
                return;
            }

            this.CacheFinished(e.State);
        }

        private void CacheError(object sender, ErrorMessageEventArgs e) {
            // Posted asynchronously to the UI thread. Online with a live connection the user may
            // start a forced reload; online without a connection the error is logged as a warning,
            // and offline as an error.
            if (this.InvokeRequired) {
                this.BeginInvoke(new EventHandler<ErrorMessageEventArgs>(this.CacheError), new object[] {sender, e});
                return;
            }

            if (this.Online) {
                if (IsConnected) {
                    string msg = string.Format(CultureInfo.InvariantCulture, "{0}{1}Reload?", e.Text, Environment.NewLine);
                    if (DialogResult.Yes == MessageBox.Show(msg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                        this.Read(this.Online, true);
                    }
                } else {
                    this._log.WriteLog(e.Text, LogLevel.Warn, this.Text);
                }
            } else {
                this._log.WriteLog(e.Text, LogLevel.Error, this.Text);
            }
        }

        private void CacheWarning(object sender, ErrorMessageEventArgs e) {
            // Warning and information messages are only written to the log, so they are not
            // marshalled to the UI thread.
            this._log.WriteLog(e.Text, LogLevel.Warn, this.Text);
        }

        private void CacheInformation(object sender, ErrorMessageEventArgs e) {
            this._log.WriteLog(e.Text, LogLevel.Info, this.Text);
        }

        private void CacheText(object sender, ErrorMessageEventArgs e) {
            // The reader's status text is shown both in the object browser and in the message
            // label under the file list.
            if (this.InvokeRequired) {
                this.BeginInvoke(new EventHandler<ErrorMessageEventArgs>(this.CacheText), new object[] {sender, e});
                return;
            }

            this.ucObjects.StatusText = e.Text;
            this.lblMsg.Text = e.Text;
        }

        private void ucObjects_ControlModified(object sender, ModifiedEventArgs e) {
            // Edits inside the object browser mark this control modified unless a programmatic
            // update is running.
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void ucObjects_ControlError(object sender, ErrorMessageEventArgs e) {
            this._log.WriteLog(e.Text, LogLevel.Error, this.ucObjects.Text);
        }

        private void ucObjects_ControlWarning(object sender, ErrorMessageEventArgs e) {
            this._log.WriteLog(e.Text, LogLevel.Warn, this.ucObjects.Text);
        }

        private void ucObjects_ReadFinished(object sender, EventArgs e) {
            // Relays the object browser's read-finished event through ReadFinshed with the
            // original sender.
            var handler = this.ReadFinshed;
            if (!ReferenceEquals(handler, null)) {
                handler(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Same cancel-and-wait loop as Stop, without stopping the object browser.
            while (this._cacheFiles.Loading) {
                this._cacheFiles.Cancel();
                Application.DoEvents();
            }
        }

        private void ctxParameter_Opening(object sender, CancelEventArgs e) {
            // Reload and Download need online mode, no running read and ParameterEnable; Reload
            // shows only for the online row and Delete only for offline rows. On the online row
            // Rename is enabled only when the file named third in the reader's list exists in the
            // cache folder.
            this.btnDownload.Enabled = Online && !this._reading && this.ParameterEnable;
            this.btnReload.Enabled = Online && !this._reading && this.ParameterEnable;
            this.btnReload.Visible = 0 == this._selFile;

            this.btnDelete.Visible = (0 < this._selFile);
            this.btnDelete.Enabled = this.ParameterEnable;
            this.btnRename.Enabled = this.ParameterEnable;
            if (this._selFile == 0) {
                string csv = PathEx.BuildFilesWithFolder(this._cacheDir, this._cacheFiles.ObjectInstanceDataFile.Split(',')[2]);
                this.btnRename.Enabled = File.Exists(csv);
            }
        }

        private void lvFile_MouseDown(object sender, MouseEventArgs e) {
            // Records the column under the pointer before a double-click calls Rename, which edits
            // that column; nothing happens while an edit is open.
            if (!this.lvFile.IsEditing()) {
                ListViewItem selected;
                this._selSubItem = this.lvFile.GetSubItemAt(e.X, e.Y, out selected);

                // Rename/Edit item when double-clicked
                if (2 == e.Clicks) {
                    this.Rename();
                }
            }
        }

        private void lvFile_SubItemBeginEditing(object sender, SubItemEventArgs e) {
        }

        private void lvFile_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e) {
            // Handles the end of every cell edit. Empty text cancels the edit and drops a pending
            // download row. For the pending row the entered description confirms the download and
            // starts a forced read once StartLoad allows it; for other rows a description edit is
            // sent to SettingsControl as an Edit, and a file-name edit renames the set's files on
            // disk.
            int sub = e.SubItem;
            var item = e.Item;
            string start = item.SubItems[sub].Text;
            string end = e.DisplayText.Trim();
            string fileName = string.Empty;

            var action = new BrowseToSettingsNotification();

            if (string.IsNullOrEmpty(end)) {
                if (!ReferenceEquals(this._itemRead, null)) {
                    this._itemRead.Remove();
                }
                this._itemRead = null;
                e.Cancel = true;
            } else {
                if (ReferenceEquals(this._itemRead, item)) {
                    if (e.Cancel) {
                        this._itemRead.Remove();
                        this._itemRead = null;
                    } else {
                        string file = this._itemRead.SubItems[this.colFile.Index].Text;
                        string fullName = Path.Combine(this._cacheDir, file + ".bin");
                        // The path is given with a leading '!', and _parameter is set so
                        // CacheFinished treats the result as an offline set.
                        this._cacheFiles.ObjectInstanceDataFile = '!' + fullName;
                        this._parameter = true;

                        if (this.OnStartLoad(fullName)) {
                            this.Read(this.Online, true);
                        }
                    }
                } else {
                    if (!e.Cancel) {
                        // Editing the online row saves the reader state and copies the file named
                        // third in its list into a new offline set carrying the entered
                        // description.
                        if (0 == item.Index) {
                            var lvOnline = new ListViewItem(end, this.lvFile.Groups["offline"]);
                            this._cacheFiles.Save();
                            string newFilename = FileEx.CreateFileName(this._cacheDir, "ObjInstDataPar{0}.bin", true);
                            string csv = PathEx.BuildFilesWithFolder(this._cacheDir, this._cacheFiles.ObjectInstanceDataFile.Split(',')[2]);
                            File.Copy(csv, newFilename);
                            this._log.WriteLog(string.Format(CultureInfo.InvariantCulture, Errors.WarnBrowserRenameOnlineData, end), LogLevel.Warn, this.Text);
                            lvOnline.UseItemStyleForSubItems = false;
                            string newFile = Path.GetFileNameWithoutExtension(newFilename);
                            string time = EvveDex.Functions.GetFileTime(newFilename);
                            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, newFile));
                            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, time));
                            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, string.Empty));
                            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, string.Empty));
                            lvOnline.SubItems.Add(new ListViewItem.ListViewSubItem(lvOnline, string.Empty));
                            this.lvFile.Items.Add(lvOnline);
                            var param = new cParamUpAndDown {Description = end, File = newFile, LoadType = ParameterUpAndDownloadVersion.Normal, Language = this._cacheFiles.Language, SecurityLevel = this._cacheFiles.SecurityLevel, EngineeringUnit = this._cacheFiles.EngineeringUnit};
                            lvOnline.Tag = param;
                            this._parameters.Add(param);
                            this.ValidateFiles();
                            e.Cancel = true;
                            // Selecting the new row loads it, because its index differs from the
                            // online row's.
                            lvOnline.Selected = true;
                            this.OnEndLoad(newFilename);
                        } else {
                            if (!string.Equals(start, end)) {
                                if (this.colDesc.Index == e.SubItem) {
                                    // Language and security level are recovered from the row's
                                    // display texts: the language by name through Mapping, the
                                    // security level from the entry ending in |name, so Service
                                    // gives 2 from 2|Service. A value that is not found, and an
                                    // empty unit cell, give -1.
                                    int language = -1;
                                    if (null != this.Languages) {
                                        var mapping = new Mapping();
                                        mapping.SetLanguages(this.Languages);
                                        Mapping.Item item1 = mapping.Items.SingleOrDefault(l => l.Name.Equals(e.Item.SubItems[this.colLanguage.Index].Text, StringComparison.OrdinalIgnoreCase));
                                        if (null != item1) {
                                            language = item1.Id;
                                        }
                                    }
                                    int secLevel = -1;
                                    if (null != this.SecurityLevels) {
                                        string details = this.SecurityLevels.SingleOrDefault(s => s.EndsWith(string.Format(CultureInfo.InvariantCulture, "|{0}", e.Item.SubItems[this.colSecurityLevel.Index].Text)));
                                        if (!string.IsNullOrEmpty(details)) {
                                            secLevel = int.Parse(details.Substring(0, details.IndexOf("|", StringComparison.OrdinalIgnoreCase)));
                                        }
                                    }

                                    action.WhatToDo = BrowseToSettingsNotification.ActionEnum.Edit;
                                    action.Parameters = new cParamUpAndDown {
                                        Description = end, 
                                        File = e.Item.SubItems[this.colFile.Index].Text, 
                                        LoadType = ParameterUpAndDownloadVersion.Normal, 
                                        Language = language, 
                                        SecurityLevel = secLevel, 
                                        EngineeringUnit = string.IsNullOrEmpty(e.Item.SubItems[this.colEngUnit.Index].Text) ? -1 : (int)(EngUnit)Enum.Parse(typeof(EngUnit), e.Item.SubItems[this.colEngUnit.Index].Text, true)
                                    };
                                } else if (this.colFile.Index == e.SubItem) {
                                    // ReplaceInvalidFileChars gives the name that would be used;
                                    // if it differs, the user accepts it with Yes or cancels the
                                    // rename with No. When nothing was replaced, valid equals end.
                                    string valid = PathEx.ReplaceInvalidFileChars(end);
                                    if (!string.Equals(end, valid)) {
                                        DialogResult res =
                                            MessageBox.Show(this, string.Format(CultureInfo.InvariantCulture, Strings.QueryInvalidChars, Environment.NewLine, valid),
                                                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        switch (res) {
                                            case DialogResult.No:
                                                e.Cancel = true;
                                                break;

                                            case DialogResult.Yes:
                                                e.DisplayText = valid;
                                                break;
                                        }
                                    }

                                    if (!e.Cancel) {
                                        // The .bin, .xml, Def.bin and ObjCOV.txt files of a set
                                        // are renamed together. The rename is cancelled when the
                                        // .bin is missing, when the target .bin exists, or when
                                        // the target .xml exists; the .xml is handled first, so a
                                        // clash there stops before the .bin is moved.
                                        string startBin = Path.Combine(this._cacheDir, start + ".bin");
                                        string endBin = Path.Combine(this._cacheDir, valid + ".bin");
                                        string startXml = Path.Combine(this._cacheDir, start + ".xml");
                                        string endXml = Path.Combine(this._cacheDir, valid + ".xml");
                                        string startDef = Path.Combine(this._cacheDir, start + "Def.bin");
                                        string endDef = Path.Combine(this._cacheDir, valid + "Def.bin");
                                        string startObjCov = Path.Combine(this._cacheDir, start + "ObjCOV.txt");
                                        string endObjCov = Path.Combine(this._cacheDir, valid + "ObjCOV.txt");
                                        if (!File.Exists(startBin)) {
                                            e.Cancel = true;
                                        } else {
                                            if (File.Exists(startBin) && !File.Exists(endBin)) {
                                                if (File.Exists(startXml)) {
                                                    if (!File.Exists(endXml)) {
                                                        File.Move(startXml, endXml);
                                                    } else {
                                                        e.Cancel = true;
                                                    }
                                                }
                                                if (!e.Cancel) {
                                                    File.Move(startBin, endBin);
                                                    if (File.Exists(startDef)) {
                                                        File.Move(startDef, endDef);
                                                    }
                                                    if (File.Exists(startObjCov)) {
                                                        File.Move(startObjCov, endObjCov);
                                                    }

                                                    // The matching set takes the new file name, and its
                                                    // new .bin path is reported to EndLoad after the
                                                    // edit.
                                                    cParamUpAndDown param = this._parameters.Find(elem => string.Equals(elem.File, start, StringComparison.Ordinal));
                                                    if (!ReferenceEquals(param, null)) {
                                                        param.File = valid;
                                                        fileName = endBin;
                                                    }
                                                }
                                            } else {
                                                e.Cancel = true;
                                            }
                                        }
                                    }

                                    if (e.Cancel) {
                                        this._log.WriteLog(string.Format(CultureInfo.InvariantCulture, "Cannot rename file from '{0}' to '{1}'.", start, valid), LogLevel.Error,
                                                           this.Text);
                                    }
                                }

                                // An accepted edit writes the new text, refreshes the offline rows
                                // and marks the control modified.
                                if (!e.Cancel) {
                                    e.Item.SubItems[e.SubItem].Text = end;
                                    this.ValidateFiles();
                                    this.Modified = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(fileName)) {
                this.OnEndLoad(fileName);
            }

            // Only description edits set an action, and it is sent only while Modified is true,
            // which a ControlModified handler may have refused.
            if (BrowseToSettingsNotification.ActionEnum.None != action.WhatToDo && this.Modified) {
                this.OnSendNotification(new NotifiedEventArgs(action, new List<string> {"SettingsControl"}));
            }
        }

        private void lvFile_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            // Loads the newly selected row unless _init is set or it is already loaded, then
            // adjusts the menu: Copy to Offline only for the online row, Rename and its separators
            // only for offline rows.
            if (!this._init && e.IsSelected && (e.ItemIndex != this._selFile)) {
                this._selFile = e.Item.Index;
                this.BuildInstData();
            }
            this.btnCopyOffline.Visible = 0 == this._selFile;
            this.mnuSep1.Visible = this.mnuSep2.Visible = this.btnRename.Visible = this._selFile > 0;
        }

        private void BuildInstData() {
            // Points the reader at the selected row's data and starts reading. For an offline row
            // the list is bin, Def.bin, bin, Def.bin built from the row's file, as
            // Cache\ObjInstDataPar3.bin,Cache\ObjInstDataPar3Def.bin and again; that read runs
            // offline and, with ParameterEnable on, only if StartLoad accepts. A missing .bin only
            // re-enables the list; the online row uses the project's list with the cache folder
            // added and reads in the current Online mode.
            if (0 <= this._selFile) {
                var item = this.lvFile.Items[this._selFile];
                this.EnableControls();
                this._parameter = item.Group.Name.Equals("offline", StringComparison.OrdinalIgnoreCase);
                if (this._parameter) {
                    string file = item.SubItems[this.colFile.Index].Text;
                    string fullName = Path.Combine(this._cacheDir, file + ".bin");
                    if (File.Exists(fullName)) {
                        this._cacheFiles.ObjectInstanceDataFile = fullName + ',' + Path.Combine(this._cacheDir, Path.GetFileNameWithoutExtension(fullName) + "Def.bin") +
                                                                  ',' + fullName + ',' + Path.Combine(this._cacheDir, Path.GetFileNameWithoutExtension(fullName) + "Def.bin");
                        bool start = true;
                        if (this.ParameterEnable) {
                            start = this.OnStartLoad(fullName);
                        }

                        if (start) {
                            this.Read(false);
                        }
                    } else {
                        this.lvFile.Enabled = true;
                    }
                } else {
                    this._cacheFiles.ObjectInstanceDataFile = PathEx.BuildFilesWithFolder(this._cacheDir, this.ObjectInstanceDataFile);
                    this.Read(this.Online);
                }
            }
        }

        private void btnRename_Click(object sender, EventArgs e) {
            this.Rename();
        }

        private void btnReload_Click(object sender, EventArgs e) {
            // Forced reload of the current data, only in online mode and with no open edit.
            if (!this.lvFile.IsEditing() && this.Online) {
                this.Read(this.Online, true);
            }
        }

        private void ckbObjects_CheckedChanged(object sender, EventArgs e) {
            // These settings handlers mark the control modified only for changes made by the user,
            // not during a programmatic set under _init.
            this.cbxObjFiles.Enabled = this.ckbObjects.Checked;
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void ckbMember_CheckedChanged(object sender, EventArgs e) {
            this.cbxMemFiles.Enabled = this.ckbMember.Checked;
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void chkUseLocal_CheckedChanged(object sender, EventArgs e) {
            this.EnableControls();
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void cbxLang_SelectedIndexChanged(object sender, EventArgs e) {
            this.EnableControls();
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void cbxMemFiles_SelectedIndexChanged(object sender, EventArgs e) {
            this.EnableControls();
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void chkSortTree_CheckedChanged(object sender, EventArgs e) {
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void chkObjects_CheckedChanged(object sender, EventArgs e) {
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void chkHideViewNodes_CheckedChanged(object sender, EventArgs e) {
            if (!this._init) {
                this.Modified = true;
            }
        }

        private void btnDownload_Click(object sender, EventArgs e) {
            this.DoDownload();
        }

        private void btnCopyOffline_Click(object sender, EventArgs e) {
            this.DoCopyOffline();
        }

        private void btnExport_Click(object sender, EventArgs e) {
            this.DoExport();
        }

        private void btnImport_Click(object sender, EventArgs e) {
            this.DoImport();
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            this.DeleteFiles(this._selFile);
        }

        private void ctxLocalMap_Opening(object sender, CancelEventArgs e) {
        }

        private void mnuRefresh_Click(object sender, EventArgs e) {
            // Reassigning LanguageConfigurations to its own value rebuilds the combo items and
            // loses the selection, so the old id is kept and selected again; CurrentMemberConfig
            // likewise rescans the member files and reselects the current one.
            string old = this.CurrentConfiguration;
            this.LanguageConfigurations = this.LanguageConfigurations;
            this.CurrentConfiguration = old;
            this.CurrentMemberConfig = this.CurrentMemberConfig;
        }

        private void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e) {
            this._lastActivatedWindow = e.DockControl;
        }

        private void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e) {
            // Shows the window menu at the position SandDock reports for the clicked dock window.
            this.ctxWindow.Show(e.DockControl, e.Position);
        }

        private void ctxWindow_Opening(object sender, CancelEventArgs e) {
            // Float and Auto Hide are offered for a docked window and Dock for a floating one;
            // Auto Hide is checked while the window is collapsed.
            bool autoHide = this._lastActivatedWindow.DockSituation == DockSituation.Docked;
            this.btnDock.Visible = this._lastActivatedWindow.DockSituation == DockSituation.Floating;
            this.btnFloat.Visible = autoHide;

            this.btnAutoHide.Visible = autoHide;
            this.btnAutoHide.Checked = this._lastActivatedWindow.Collapsed;
        }

        private void btnFloat_Click(object sender, EventArgs e) {
            // Only a docked window is floated, and it is expanded first so it does not float in
            // the collapsed state.
            if (!ReferenceEquals(null, this._lastActivatedWindow) && (this._lastActivatedWindow.DockSituation == DockSituation.Docked)) {
                this._lastActivatedWindow.Collapsed = false;
                this._lastActivatedWindow.OpenFloating();
            }
        }

        private void btnDock_Click(object sender, EventArgs e) {
            if (!ReferenceEquals(null, this._lastActivatedWindow) && (this._lastActivatedWindow.DockSituation == DockSituation.Floating)) {
                this._lastActivatedWindow.OpenDocked(WindowOpenMethod.OnActivatedCloseAllOthers);
            }
        }

        private void btnAutoHide_Click(object sender, EventArgs e) {
            if (!ReferenceEquals(null, this._lastActivatedWindow)) {
                this._lastActivatedWindow.Collapsed = !this._lastActivatedWindow.Collapsed;
            }
        }

        #endregion

        #region IModifiable

        #region Events

        private bool OnControlModified(bool modified) {
            // Without a ControlModified handler the value is stored as given. With one, false is
            // stored without asking, and true is offered to the handler, whose answer in
            // e.Modified is stored.
            var handler = this.ControlModified;
            if (ReferenceEquals(handler, null)) {
                return modified;
            }

            if (!modified) {
                return false;
            }

            var e = new ModifiedEventArgs(true);
            handler(this, e);
            return e.Modified;
        }

        private bool OnBuildFinished(string oid) {
            // BuildFinished, StartLoad and EndLoad share one pattern: with no handler the answer
            // is true; otherwise the event argument starts with Result true and the value the
            // handlers leave there is returned, so a handler can stop the step that follows.
            var handler = this.BuildFinished;
            if (ReferenceEquals(handler, null)) {
                return true;
            }

            var e = new FileEventArgs(oid, true);
            handler(this, e);
            return e.Result;
        }

        private bool OnStartLoad(string path) {
            var handler = this.StartLoad;
            if (ReferenceEquals(handler, null)) {
                return true;
            }

            var e = new FileEventArgs(path, true);
            handler(this, e);
            return e.Result;
        }

        private bool OnEndLoad(string path) {
            var handler = this.EndLoad;
            if (ReferenceEquals(handler, null)) {
                return true;
            }

            var e = new FileEventArgs(path, true);
            handler(this, e);
            return e.Result;
        }

        #endregion

        #endregion

        #region INotifiable

        /// <summary>
        /// Id under which the notification system knows this control; its own notifications are
        /// addressed to SettingsControl.
        /// </summary>
        public string NotificationId { get { return "BrowseControl"; } }

        public event EventHandler<NotifiedEventArgs> SendNotification;
        /// <summary>
        /// _oid backs ObjectInstanceDataFile.
        /// </summary>
        private string _oid;

        public void OnSendNotification(NotifiedEventArgs e) {
            var handler = this.SendNotification;
            if (handler != null) {
                handler(this, e);
            }
        }

        public void RecieveNotification(object sender, NotifiedEventArgs e) {
            // Only target type changes from SettingsControl are handled; the stored TargetType
            // goes into sets made by copy-to-offline and into the online export.
            if (sender is SettingsControl) {
                var settingsNotification = e.NotificationItem as SettingsToBrowserNotification;
                if ((null != settingsNotification) && (settingsNotification.WhatToDo == SettingsToBrowserNotification.ActionEnum.TargetTypeChange)) {
                    this.TargetType = settingsNotification.TargetType;
                }
            }
        }

        #endregion
    }
}
