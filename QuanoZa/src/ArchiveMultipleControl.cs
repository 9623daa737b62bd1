/*
 * A Windows Forms user control for managing multi-trend archive configurations in a profile list
 * and a target list. It reads archive data from a connected target through COM objects.
 * SetInterface must run with a non-null interface before Online, IsSupported or Start use the
 * target, because those members call into the COM objects it creates and binds; passing null
 * releases them again. Start loads profiles and language texts and, when online, checks the target
 * clock and loads target data. Stop clears the target list, waits for a running read, delete or
 * erase, and closes the database. Dispose saves the dock layout and releases the COM objects.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Configuration;

using Keys = System.Windows.Forms.Keys;

namespace QuanoZa {
    internal sealed partial class ArchiveMultipleControl : UserControl,EvveDex.IModifiable {
        public event EventHandler<EvveDex.ModifiedEventArgs> ControlModified;
        public event EventHandler<EvveDex.ObjectId.ObjectEventArgs> ObjectIdSelect;
        private const string PropertyCategory = "Misc";
        private const string EngUnitId = "0x24 0x1 0x9";
        private const string ConfigurationPrefix = "Configuration";
        private const int DatapointPerTrend = 30;
        /// <summary>
        /// The D02 format pads the trend number to at least two digits, so 3 gives "MultiTrend03"
        /// and 12 gives "MultiTrend12".
        /// </summary>
        private const string TrendNameFmt = "MultiTrend{0:D02}";
        private const string EmptyEntry = "-";
        private TD.SandDock.DockControl _dock = null;
        /// <summary>
        /// Cancel keeps requesting cancellation and pumping messages until this field is null
        /// again, so whatever ends an archive read must reset it to null or Cancel never returns.
        /// </summary>
        private ArchiveMultipleTrend _currentTrendRead;
        private string _editedText;
        private bool _configChanged;
        private bool _modified;
        /// <summary>
        /// Holds the effective online state, which the Online setter lowers to false when the
        /// target does not report archive support.
        /// </summary>
        private bool _online;
        /// <summary>
        /// Both directories are derived only by the ProjectDirectory setter and stay null until a
        /// non-empty project path is given.
        /// </summary>
        private string _inputDir;
        private string _cacheDir;

        /// <summary>
        /// Captured in the constructor before the saved layout is loaded, so it holds the
        /// designer's layout that ResetLayout restores.
        /// </summary>
        private readonly string _layout;
        /// <summary>
        /// The archive, object handler and information objects are owned by this control:
        /// SetInterface creates them once and releases them with FinalReleaseComObject when passed
        /// null.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveMultiple _archive;
        /// <summary>
        /// Event source wrapper created from _archive; it is disposed and cleared before the
        /// archive object itself is released.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib._IRainbowArchiveMultipleEvents_Event _archiveEvents;
        private RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler _obh;
        private RAINBOWOBJECTHANDLERSRVLib.RainbowInformation _info;
        /// <summary>
        /// Only a typed view of the object passed to SetInterface, so it is cleared but never
        /// released here; Cancel calls it while background workers are busy.
        /// </summary>
        private RAINBOWCOMHANDLERLib.RainbowCommunication _com;
        private readonly LogWriter _log = LogWriter.GetInstance();
        /// <summary>
        /// Filled by InitLanguage from the object description and instance data properties.
        /// </summary>
        private readonly EvveDex.Mapping _mapping = new EvveDex.Mapping();
        /// <summary>
        /// Export start, end, progress and dimension events of this object are wired once in the
        /// constructor.
        /// </summary>
        private readonly ArchiveData _data = new ArchiveData();
        /// <summary>
        /// DropDownList style lets the user pick only items already in the list, with no free text
        /// entry.
        /// </summary>
        private readonly ComboBox _cbxEditing = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
        #region Controls
        private IContainer components;
        private TableLayoutPanel tableMultiple;
        private Label lblProfiles;
        private ComboBox cbxProfile;
        private SplitContainer splitConfig;
        private TableLayoutPanel tableLayoutPanel1;
        private ListViewEx.ListViewEx lvProfile;
        private ColumnHeader colProfileObject;
        private ColumnHeader colProfileMember;
        private ColumnHeader colProfileUpdate;
        private ColumnHeader colProfileBuffer;
        private ColumnHeader colProfileCycle;
        private ColumnHeader colProfileEng;
        private ColumnHeader colProfileValues;
        private Label lblProfile;
        private ToolStripEx tsProfile;
        private ToolStripButton tsbProfileCheckAll;
        private ToolStripButton tsbProfileUploadConfig;
        private ToolStripButton tsbProfileDelete;
        private ToolStripButton tsbProfileDeleteValues;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSplitButton tsbProfileExport;
        private ToolStripMenuItem tsbProfileExportEn;
        private ToolStripMenuItem tsbProfileExportDe;
        private ToolStripProgressBar prbProfile;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblTarget;
        private ListViewEx.ListViewEx lvTarget;
        private ColumnHeader colTargetTrend;
        private ColumnHeader colTargetObject;
        private ColumnHeader colTargetMember;
        private ColumnHeader colTargetUpdate;
        private ColumnHeader colTargetBuffer;
        private ColumnHeader colTargetCycle;
        private ColumnHeader colTargetState;
        private ColumnHeader colTargetValues;
        private ToolStripEx tsTarget;
        private ToolStripButton tsbTargetCheckAll;
        private ToolStripButton tsbTargetDownloadConfig;
        private ToolStripButton tsbTargetRefreshConfig;
        private ToolStripSeparator tsSep1;
        private ToolStripButton tsbTargetUnregister;
        private ToolStripButton tsbTargetErase;
        private ToolStripProgressBar prbTarget;
        private RainbowComponents.HelpProviderEx helpProvider;
        private ContextMenuStrip ctxConfiguration;
        private ToolStripMenuItem btnNew;
        private ToolStripSeparator mnuConfigSep1;
        private ToolStripMenuItem btnDuplicate;
        private ToolStripSeparator mnuConfigSep2;
        private ToolStripMenuItem btnDelete;
        private ContextMenuStrip ctxTarget;
        private ToolStripMenuItem mnuTargetRead;
        private ToolStripSeparator mnuSepTarget1;
        private ToolStripMenuItem mnuTargetCopy;
        private ToolStripMenuItem mnuTargetPaste;
        private ToolStripSeparator mnuSepTarget2;
        private ToolStripMenuItem mnuTargetDelete;
        private ToolStripSeparator mnuSepTarget3;
        private ToolStripMenuItem mnuTargetSearchBrowser;
        private ToolStripSeparator mnuSepTarget4;
        private ToolStripMenuItem mnuTargetArrange;
        private ContextMenuStrip ctxProject;
        private ToolStripMenuItem mnuProjectAdd;
        private ToolStripMenuItem mnuProjectRename;
        private ToolStripMenuItem mnuProjectPaste;
        private ToolStripSeparator mnuSepProject1;
        private ToolStripMenuItem mnuProjectDelete;
        private ToolStripMenuItem mnuProjectDeleteValues;
        private ToolStripSeparator mnuSepProject2;
        private ToolStripMenuItem mnuProjectSearchBrowser;
        private ToolStripSeparator mnuSepProject3;
        private ToolStripMenuItem mnuProjectArrange;
        private BackgroundWorker bgwDelete;
        private BackgroundWorker bgwErase;
        private ColumnHeader colProfileTrend;
        private ToolStripSplitButton tsbProfileImport;
        private ToolStripMenuItem tsbProfileImportCard;
        private ToolStripMenuItem tsbProfileImportFtp;
        private TD.SandDock.SandDockManager sandDockManager;
        private TD.SandDock.DockContainer dockContainer1;
        private TD.SandDock.DockableWindow dwSettings;
        private TableLayoutPanel tableSettings;
        private RadioButton rbReadAllValues;
        private RadioButton rbTimeSpan;
        private RadioButton rbTimeStamps;
        private TableLayoutPanel tableTimeStamp;
        private Label lblStartDateTime;
        private Label lblEndDateTime;
        private DateTimePicker dtpStartDate;
        private DateTimePicker dtpEndDate;
        private DateTimePicker dtpStartTime;
        private DateTimePicker dtpEndTime;
        private TableLayoutPanel tableTimeSpan;
        private Label lblTimeSpanDays;
        private NumericUpDown nudTimeSpanDays;
        private Label lblTimeSpanTime;
        private DateTimePicker dtpTimeSpanTime;
        private TableLayoutPanel tableGranRead;
        private Label lblReadDim;
        private TextBox txtRead;
        private Label lblRead;
        private Label lblGranularity;
        private TextBox txtGranularity;
        private Label lblGranDim;
        private ContextMenuStrip ctxWindow;
        private ToolStripMenuItem mnuFloat;
        private ToolStripMenuItem mnuDock;
        private ToolStripMenuItem mnuAutoHide;
        private ColumnHeader colProfileDescription;
        private ColumnHeader colTargetDescripiton;
        private ToolStripMenuItem mnuProjectCopy;
        private ToolStripSeparator mnuConfigSep3;
        private ToolStripMenuItem btnCompress;
        private ToolStripButton tsbTargetCancel;
        private ToolStripMenuItem mnuTargetSearchEntryBrowser;
        private ToolStripMenuItem mnuProjectSearchEntryBrowser;
        private ToolStripMenuItem mnuProjectRefresh;
        private ToolStripMenuItem mnuTargetRefresh;
        private ToolStripSeparator mnuSepTarget5;
        private ToolStripSeparator mnuSepProject4;
        #endregion Controls
        #region Constructor
        /// <summary>
        /// Export handlers are attached before anything else. English export is checked by default,
        /// and both list views share one check box image list for their item states.
        /// </summary>
        public ArchiveMultipleControl() {
            this.InitializeComponent();
            _configChanged = false;
            _data.Start += this.ExportFileStart;
            _data.End += this.ExportFileEnd;
            _data.Progress += this.ExportFileProgress;
            _data.Dimension += this.ExportDimension;
            this.tsbProfileExportDe.Checked = false;
            this.tsbProfileExportEn.Checked = true;
            this.Text = "Archive Multiple";

            ImageList list = RainbowComponents.Functions.GetCheckBoxImageList();
            this.lvProfile.StateImageList = list;
            this.lvTarget.StateImageList = list;

            // GetLayout must run before LoadLayout; reversing them would store the user's saved
            // layout instead of the default one.
            _layout = this.sandDockManager.GetLayout();
            this.sandDockManager.LoadLayout();
        }
        #endregion Constructor
        #region Destructor
        /// <summary>
        /// Init is raised first, as Start and the ColumnWidths setter also do, before the layout is
        /// saved while the dock manager still exists. The COM objects are released last, after the
        /// designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            this.Init = true;
            this.sandDockManager.SaveLayout();
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            this.SetInterface(null);
            base.Dispose(disposing);
        }

        /// <summary>
        /// null releases the COM objects; a non-null value creates them on first use and binds
        /// them to the interface.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                // Each COM reference is released and then set to null, so a later non-null
                // SetInterface call recreates it instead of using a released wrapper.
                if (!ReferenceEquals(_archiveEvents, null))
                {
                    ((IDisposable)_archiveEvents).Dispose();
                    _archiveEvents = null;
                }
                if (!ReferenceEquals(_archive, null))
                {
                    // FinalReleaseComObject drops the runtime wrapper's reference count to zero in
                    // one call, however often the wrapper was handed out.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_archive);
                    _archive = null;
                }
                if (!ReferenceEquals(_obh, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_obh);
                    _obh = null;
                }
                if (!ReferenceEquals(_info, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_info);
                    _info = null;
                }
                // _com is only cleared, since it refers to the caller's object rather than one
                // this method created.
                _com = null;
            }
            else
            {
                // Objects are created only when missing and the read event handlers are attached
                // only at creation, so calling again with a new interface just rebinds the
                // existing objects without adding duplicate handlers.
                if (ReferenceEquals(_archive, null))
                {
                    _archive = new RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveMultipleClass();
                    _archiveEvents = ComEvents.Provider<RAINBOWOBJECTHANDLERSRVLib._IRainbowArchiveMultipleEvents_Event>(_archive);
                    _archiveEvents.ReadValuesStarted += ArchiveReadValuesStarted;
                    _archiveEvents.ReadValuesProgress += ArchiveReadValuesProgress;
                    _archiveEvents.ReadValuesProgressStatus += ArchiveReadValuesProgressStatus;
                    _archiveEvents.ReadValuesFinished += ArchiveReadValuesFinished;
                }
                if (ReferenceEquals(_obh, null)) { _obh = new RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_info, null)) { _info = new RAINBOWOBJECTHANDLERSRVLib.RainbowInformationClass(); }
                // The as cast yields null when the given object is not a RainbowCommunication,
                // while the three COM objects are still bound to it below.
                _com = com as RAINBOWCOMHANDLERLib.RainbowCommunication;

                _archive.SetInterface(com, 0);
                _obh.SetInterface(com, 0);
                _info.SetInterface(com, 0);
            }
        }
        #endregion Destructor
        #region Properties
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public string HelpNamespace {
            get { return this.helpProvider.HelpNamespace; }
            set { this.helpProvider.HelpNamespace = value; }
        }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public int Profile { get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public int SecurityLevel { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public int EngineeringUnit { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public bool Modified {
            get { return _modified; }
            // The stored flag is the value OnControlModified returns, not necessarily the value
            // assigned.
            set { _modified = OnControlModified(value); }
        }
        [Browsable(true), Category(ArchiveMultipleControl.PropertyCategory)]
        public bool Init { get; set; }
        [Browsable(false)]
        public bool Online {
            get { return _online; }
            // Setting true only sticks when IsSupported also returns true; for example, assigning
            // true while the target lacks archive support leaves _online false. The target pane is
            // then collapsed and the upload button and read field are disabled.
            set {
                _online = value;
                if (_online) {
                    _online = this.IsSupported;
                }
                this.splitConfig.Panel2Collapsed = !_online;
                this.tsbProfileUploadConfig.Enabled = _online;
                this.txtRead.Enabled = _online;
            }
        }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public EvveDex.Objects.ObjectTypeDescription ObjectTypeDescription { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public EvveDex.Objects.ObjectInstanceData ObjectInstanceData { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public EvveDex.Objects.ObjectInstanceData ObjectInstanceDataDefault { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public bool IsSupported {
            // Returns true when the archive is supported and either the configuration reports
            // busy, or its percentage is above zero with state Stop, Ready or Running. With
            // percentage 0 and not busy, even state Ready gives false. A COM failure also gives
            // false.
            get {
                try {
                    if (!_archive.IsSupported())
                        return false;
                    RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveConfiguration conf = _archive.GetConfiguration();
                    ArchiveMultipleState state = (ArchiveMultipleState)conf.MultipleState;
                    return conf.IsBusy() || //The controller is running with all trend's busy status flags persampling (Trend.Running[i] == True!)
                        ((conf.Percentage > 0) && (state == ArchiveMultipleState.Stop || state == ArchiveMultipleState.Ready || state == ArchiveMultipleState.Running));
                }
                catch (System.Runtime.InteropServices.COMException) {
                    return false;
                }
            }
        }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public int Language { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public string[] LanguageObjectFiles { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public string[] LanguageMemberFiles { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public string[] LanguageDescriptions { private get; set; }
        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public string[] GlobalTextFiles { private get; set; }
        [Browsable(true), Category(ArchiveMultipleControl.PropertyCategory)]
        public string ProjectDirectory {
            // Write only. A null or empty value is ignored and keeps the previous directories.
            // Otherwise the trimmed path gets "Input" and "Cache" appended for the two working
            // directories.
            set {
                if (string.IsNullOrEmpty(value)) return;
                string path = value.Trim();
                _inputDir = Path.Combine(path, "Input");
                _cacheDir = Path.Combine(path, "Cache");
            }
        }
        [Browsable(true), Category(ArchiveMultipleControl.PropertyCategory)]
        public DatabaseProvider DbConnection { get; set; }

        [Browsable(false), Category(ArchiveMultipleControl.PropertyCategory)]
        public string ColumnWidths {
            get { return this.GetColumns(); }
            set {
                // Init is set around SetColumns while the widths are applied and is false once the
                // setter returns.
                Init = true;
                this.SetColumns(value);
                Init = false;
            }
        }
        #endregion Properties
        #region Public Methods
        public void Initialize(bool service) {
#pragma warning disable 0618
            this.Visible = false;
            this.dwSettings.Open(TD.SandDock.WindowOpenMethod.OnScreenSelect);
            if (this.dwSettings.DockSituation == TD.SandDock.DockSituation.Docked) {
                this.dwSettings.Collapsed = true;
            }
            if (this.dwSettings.Enabled == false)
                this.dwSettings.Enabled = true;
            this.Visible = true;
#pragma warning restore 0618
            this.helpProvider.SetTopicId(this, "10510");
        }
        /// <summary>
        /// The object description, instance data and language file properties must be assigned
        /// before this runs, because they are copied into the mapping and its query is built from
        /// them.
        /// </summary>
        public void InitLanguage() {
            _mapping.ObjectTypeDescription = this.ObjectTypeDescription;
            _mapping.ObjectInstanceData = this.ObjectInstanceData;
            _mapping.ObjectInstanceDataDefault = this.ObjectInstanceDataDefault;
            _mapping.SetQuery(this.LanguageObjectFiles, this.LanguageMemberFiles, this.GlobalTextFiles, this.LanguageDescriptions, this.Language);
        }
        /// <summary>
        /// Profiles and their trends are loaded before the language mapping. The archive gets the
        /// language only if SetInterface has created it. Target time and data are read only while
        /// Online is true, and Init is left set on return.
        /// </summary>
        public void Start() {
            this.Init = true;
            this.UpdateProfile();
            this.UpdateProfileTrend(0, 0);
            InitLanguage();
            if (!object.ReferenceEquals(_archive, null)) {
                _archive.Language = Language;
            }
            if (this.Online) {
                this.CheckTime();
                this.UpdateTargetData();
            }
        }
        /// <summary>
        /// Order matters: the target list is cleared, Cancel blocks until reads and background work
        /// end, and only then is the database closed so no running job still uses it.
        /// </summary>
        public void Stop() {
            lvTarget.Items.Clear();
            Cancel();
            ReleaseDatabase();
            // set the pane disabled if it is a floating window
            if (this.dwSettings.DockSituation == TD.SandDock.DockSituation.Floating) {
                this.dwSettings.Enabled = false;
            }
        }
        /// <summary>
        /// Each loop repeats the cancel request and calls Application.DoEvents. Pumping messages
        /// lets read events and worker completion run on this thread; without it _currentTrendRead
        /// and IsBusy would never change and the loops would not end.
        /// </summary>
        private void Cancel() {
            if (!object.ReferenceEquals(_archive, null)) {
                while (object.ReferenceEquals(_currentTrendRead, null) == false) {
                    _archive.CancelReadValues();
                    Application.DoEvents();
                }
            }
            while (this.bgwDelete.IsBusy) {
                this.bgwDelete.CancelAsync();
                _com.Cancel();
                Application.DoEvents();
            }
            while (this.bgwErase.IsBusy) {
                this.bgwErase.CancelAsync();
                _com.Cancel();
                Application.DoEvents();
            }
        }
        public void Save() {
        }
        /// <summary>
        /// Restores the layout captured in the constructor, replacing any layout the user arranged.
        /// </summary>
        public void ResetLayout() {
            this.sandDockManager.SetLayout(_layout); // reset to default
        }
        #endregion Public Methods
        #region Private Methods
        /// <summary>
        /// Any open connection is closed first, so at most one DatabaseProvider is held. The new
        /// one gets the path and the ArchiveMultipleConfig_Create.sqlce script from the template
        /// directory.
        /// </summary>
        private void SetDatabase(string strPath) {
            ReleaseDatabase();
            string script = Path.Combine(ProjectInfo.TemplateDirectory, "ArchiveMultipleConfig_Create.sqlce");
            this.DbConnection = new DatabaseProvider(strPath, false, false, script, null);
        }
        /// <summary>
        /// Close, Dispose and null in that order. A second call finds DbConnection null and does
        /// nothing.
        /// </summary>
        private void ReleaseDatabase() {
            if (!object.ReferenceEquals(DbConnection, null)) {
                DbConnection.Close();
                DbConnection.Dispose();
                DbConnection = null;
            }
        }
        /// <summary>
        /// "a|b" gives the profile list "a" and the target list "b". A string without '|' sets only
        /// the profile list, and null or empty leaves both unchanged.
        /// </summary>
        private void SetColumns(string width) {
            if (!string.IsNullOrEmpty(width)) {
                string[] arr = width.Split('|');
                if (arr.Length > 0) {
                    this.lvProfile.ColumnWidths = arr[0];
                }
                if (arr.Length > 1) {
                    this.lvTarget.ColumnWidths = arr[1];
                }
            }
        }
        private string GetColumns() {
            // Adding the '|' char to a string concatenates, producing the same "profile|target"
            // form that SetColumns splits.
            return lvProfile.ColumnWidths + '|' + lvTarget.ColumnWidths;
        }
        /// <summary>
        /// Does nothing offline. The target's answer comes back through the two ref objects: code
        /// null converts to 0, and a false result logs the invalid time as an error. A COMException
        /// is logged as a warning and not rethrown, so callers such as Start go on.
        /// </summary>
        private void CheckTime() {
            if (this.Online) {
                try {
                    object result = false;
                    object code = null;
                    _obh.ReadTime(this.SecurityLevel, ref result, ref code);
                    _info.ErrorFromState(Convert.ToInt32(code), this.Language);
                    bool isValid = Convert.ToBoolean(result);
                    if (isValid == false) {
                        String error = Strings.TargetTimeInvalid + System.Environment.NewLine + "Please set time on target and restart Archive again.";
                        _log.WriteLog(error, LogLevel.Error, this.Text);
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex) {
                    _log.WriteLog(string.Format(Errors.ErrUnableToGetTargetTime, ex.Message), LogLevel.Warn, this.Text);
                }
            }
        }
        /// <summary>
        /// A negative Profile means no configuration is selected. A new one is then created from
        /// the "Configuration{0}" name pattern, added to the combo box, and selected, and Profile
        /// becomes the index Add returned. Otherwise the selected item is reloaded through the
        /// current DbConnection. The result is null when the selection is empty or not an
        /// ArchiveMultipleConfig.
        /// </summary>
        private ArchiveMultipleConfig CheckProfile() {
            ArchiveMultipleConfig conf;
            if (this.Profile < 0) {
                string name = GetNewProfileName("Configuration{0}");
                string path = GetNewProfileFilePath();
                conf = CreateNewProfile(name, path);
                this.Profile = cbxProfile.Items.Add(conf);
                cbxProfile.SelectedIndex = this.Profile;
            }
            else {
                conf = cbxProfile.SelectedItem as ArchiveMultipleConfig;
                if (!object.ReferenceEquals(conf, null)) {
                    conf.Get(this.DbConnection);
                }
            }
            return conf;
        }
        #endregion Private Methods
    }
}
