using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvveDex;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// State, settings and the API that ArchiveControl calls.
    /// </summary>
    internal sealed partial class ArchiveSingleControl
    {
        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        private const string PropertyCategory = "Misc";
        private const string EngUnitId = "0x24 0x1 0x9";
        private const string ConfigurationPrefix = "Configuration";
        /// <summary>
        /// Number of trend objects of the controller (device object member).
        /// </summary>
        private const string ObjectIdNumberOfArchive = "0x24 0x1 0xB";
        /// <summary>
        /// Trend object n (1 to ObjectIdNumberOfArchive), without member.
        /// </summary>
        private const string ObjectIdTrendFmt = "0x2C 0x{0:X}";
        /// <summary>
        /// Pause in ms after registering a datapoint; also the speed of the busy marquee.
        /// </summary>
        private const int WaitRegister = 100;
        /// <summary>
        /// Interval in ms at which a running unregister or erase asks the archive whether it is busy.
        /// </summary>
        private const int WaitBusy = 500;

        /// <summary>
        /// Members of a trend object: whether it records, the object member it records, and its label.
        /// </summary>
        private enum MemberIds : ushort
        {
            ENABLE = 0x1,
            OBJECT_INDENTIFIER_OBJECT_TYPE = 0x2,
            OBJECT_INDENTIFIER_INSTANCE_NUMBER = 0x3,
            OBJECT_INDENTIFIER_MEMBER_ID = 0x4,
            LABEL = ObjectId.MemberDisplayName,
        }

        /// <summary>
        /// Culture index of the CSV export (ArchiveData: 0 en-US, 1 de-DE).
        /// </summary>
        private enum ArchiveFileModeEnum
        {
            AFM_ENGLISH = 0,
            AFM_GERMAN = 1,
        }

        private readonly LogWriter _log = LogWriter.GetInstance();
        private readonly Mapping _mapping = new Mapping();
        private readonly ArchiveData _data = new ArchiveData();
        private readonly ComboBox _cbxEditing = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ArchiveViewerControl _viewer;
        private TD.SandDock.DockControl _dock;
        private RainbowArchive _archive;
        private _IRainbowArchiveEvents_Event _archiveEvents;
        private RainbowArchiveMultiple _archiveMultiple;
        private RainbowObjectHandler _obh;
        private RainbowInformation _info;
        private RAINBOWCOMHANDLERLib.RainbowCommunication _com;
        private ArchiveDatapoint _currentDatapointRead;
        private string _editedText;
        private bool _configChanged;
        private bool _modified;
        private bool _online;
        /// <summary>
        /// Set for the VVS8 components, whose archive gives no busy state to wait for. The program
        /// runs only with VVS11 or later (Program.CheckComponentVersion), so it stays false.
        /// </summary>
        private readonly bool _vvs8;
        private string _inputDir;
        private string _cacheDir;

        protected override void Dispose(bool disposing)
        {
            Init = true;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            SetInterface(null);
            base.Dispose(disposing);
        }

        #region Properties

        [Browsable(false), Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public int Profile { get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int SecurityLevel { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int EngineeringUnit { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public bool Modified
        {
            get { return _modified; }
            set { _modified = OnControlModified(value); }
        }

        [Browsable(true), Category(PropertyCategory)]
        public bool Init { get; set; }

        [Browsable(false)]
        public bool Online
        {
            get { return _online; }
            set
            {
                _online = value;
                splitProfile.Panel2Collapsed = !_online;
                tsbProfileUploadConfig.Enabled = _online;
                txtRead.Enabled = _online;
                UpdateTimerRead();
            }
        }

        /// <summary>
        /// The single view is active in the archive window; the chart's ruler shows only while its
        /// tab is the active one.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Active
        {
            set { _viewer.Active = value && ReferenceEquals(sandDockManager.ActiveTabbedDocument, tdViewer); }
        }

        [Browsable(false), Category(PropertyCategory)]
        public EvveDex.Objects.ObjectTypeDescription ObjectTypeDescription { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public EvveDex.Objects.ObjectInstanceData ObjectInstanceData { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public EvveDex.Objects.ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int Language { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] LanguageObjectFiles { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] LanguageMemberFiles { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] LanguageDescriptions { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public string[] GlobalTextFiles { private get; set; }

        [Browsable(true), Category(PropertyCategory)]
        public string[] FootLines
        {
            set { _viewer.FootLines = value; }
        }

        [Browsable(true), Category(PropertyCategory)]
        public string ProjectName
        {
            set { _viewer.ProjectName = value; }
        }

        [Browsable(true), Category(PropertyCategory)]
        public string ProjectDirectory
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                string path = value.Trim();
                _inputDir = Path.Combine(path, "Input");
                _cacheDir = Path.Combine(path, "Cache");
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string ColumnWidths
        {
            get { return GetColumns(); }
            set
            {
                Init = true;
                SetColumns(value);
                Init = false;
            }
        }

        /// <summary>
        /// Database of the selected profile (Input\ArchiveConfigNN.sdf).
        /// </summary>
        private DatabaseProvider DbConnection { get; set; }

        /// <summary>
        /// Configuration row of the selected profile.
        /// </summary>
        private ArchiveConfig Configuration { get; set; }

        #endregion Properties

        #region Public methods

        public void Initialize(bool service)
        {
#pragma warning disable 0618
            Visible = false;
            dwSettings.Open(TD.SandDock.WindowOpenMethod.OnScreenSelect);
            if (dwSettings.DockSituation == TD.SandDock.DockSituation.Docked)
            {
                dwSettings.Collapsed = true;
            }
            // A floating settings pane is disabled in Stop.
            if (!dwSettings.Enabled)
            {
                dwSettings.Enabled = true;
            }
            tdConfig.Open();
            Visible = true;
#pragma warning restore 0618
            helpProvider.SetTopicId(this, "10503");
        }

        public void InitLanguage()
        {
            _mapping.ObjectTypeDescription = ObjectTypeDescription;
            _mapping.ObjectInstanceData = ObjectInstanceData;
            _mapping.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
            _mapping.SetQuery(LanguageObjectFiles, LanguageMemberFiles, GlobalTextFiles, LanguageDescriptions, Language);
        }

        /// <summary>
        /// null releases the COM objects; a non-null value creates them on first use and binds
        /// them to the interface.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_archiveEvents, null))
                {
                    ((IDisposable)_archiveEvents).Dispose();
                    _archiveEvents = null;
                }
                if (!ReferenceEquals(_archive, null))
                {
                    Marshal.FinalReleaseComObject(_archive);
                    _archive = null;
                }
                if (!ReferenceEquals(_archiveMultiple, null))
                {
                    Marshal.FinalReleaseComObject(_archiveMultiple);
                    _archiveMultiple = null;
                }
                if (!ReferenceEquals(_obh, null))
                {
                    Marshal.FinalReleaseComObject(_obh);
                    _obh = null;
                }
                if (!ReferenceEquals(_info, null))
                {
                    Marshal.FinalReleaseComObject(_info);
                    _info = null;
                }
                _com = null;
            }
            else
            {
                if (ReferenceEquals(_archive, null))
                {
                    _archive = new RainbowArchiveClass();
                    _archiveEvents = ComEvents.Provider<_IRainbowArchiveEvents_Event>(_archive);
                    _archiveEvents.ReadValuesStarted += ArchiveReadValuesStarted;
                    _archiveEvents.ReadValuesProgress2 += ArchiveReadValuesProgress2;
                    _archiveEvents.ReadValuesFinished += ArchiveReadValuesFinished;
                    _archiveEvents.ReadValuesFinished2 += (result, text, id, member, count, state) => ArchiveReadValuesFinished(result, text, id, member, count);
                }
                if (ReferenceEquals(_archiveMultiple, null)) { _archiveMultiple = new RainbowArchiveMultipleClass(); }
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_info, null)) { _info = new RainbowInformationClass(); }
                _com = com as RAINBOWCOMHANDLERLib.RainbowCommunication;

                _archive.SetInterface(com, 0);
                _archiveMultiple.SetInterface(com, 0);
                _obh.SetInterface(com, 0);
                _info.SetInterface(com, 0);
            }
        }

        /// <summary>
        /// Profiles are database files written under the input directory, so only removable or
        /// fixed drives are accepted.
        /// </summary>
        public bool CheckStart()
        {
            string path = Path.GetFullPath(_inputDir);
            // A share (\\server\share) is no drive of DriveInfo: it is a network location.
            DriveType driveType = new Uri(path).IsUnc ? DriveType.Network : new DriveInfo(Path.GetPathRoot(path)).DriveType;
            bool access = (driveType == DriveType.Removable) || (driveType == DriveType.Fixed);
            if (!access)
            {
                MessageBox.Show(string.Format("Project is located on network or readonly drive!{0}Archive cannot be opened.", Environment.NewLine), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return access;
        }

        public void Start()
        {
            Init = true;
            // The selected profile opens its database; the lists and the chart are filled from it,
            // and the controller's archive is read only when online.
            UpdateProfile();
            _viewer.Configuration = Configuration;
            UpdateProfileDatapoint();
            UpdateTrendScales();
            InitLanguage();
            _viewer.Start();
            if (Online)
            {
                UpdateTargetData();
            }
            UpdateTimerRead();
            Init = false;
        }

        public void Stop()
        {
            timerRead.Enabled = false;
            lvTarget.Items.Clear();
            Cancel();
            _viewer.Stop();
            ReleaseDatabase();
            // set the pane disabled if it is a floating window
            if (dwSettings.DockSituation == TD.SandDock.DockSituation.Floating)
            {
                dwSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Stores the chart settings into the selected profile.
        /// </summary>
        public void Save()
        {
            _viewer.Save();
        }

        /// <summary>
        /// Reloads the profiles, for example after ArchiveControl has imported new ones.
        /// </summary>
        public void UpdateControl()
        {
            bool init = Init;
            Init = true;
            UpdateProfile();
            _viewer.Configuration = Configuration;
            UpdateProfileDatapoint();
            UpdateTrendScales();
            _viewer.UpdateControl();
            Init = init;
        }

        #endregion Public methods

        #region Private methods

        private void SetDatabase(string strPath)
        {
            ReleaseDatabase();
            string script = Path.Combine(ProjectInfo.TemplateDirectory, ProjectInfo.ArchiveCreateScript);
            DbConnection = new DatabaseProvider(strPath, false, false, script, null);
            _viewer.DbConnection = DbConnection;
        }

        /// <summary>
        /// True when no value read, unregister or erase is running.
        /// </summary>
        private bool IsValid()
        {
            return ReferenceEquals(_currentDatapointRead, null) && !bgwDelete.IsBusy && !bgwErase.IsBusy;
        }

        private void Viewer_ControlModified(object sender, ModifiedEventArgs e)
        {
            Modified = e.Modified;
        }

        /// <summary>
        /// The archive starts sending the values of one datapoint; they are stored for the profile
        /// datapoint of that id, which ReadArchiveItems has put into the profile before the read.
        /// </summary>
        private void ArchiveReadValuesStarted(string objectId, int memberId, DateTime timeStart, DateTime timeEnd, int autoStoreCycle, int totalNumberOfValues)
        {
            ArchiveDatapoint dp = new ArchiveDatapoint(new ObjectId(objectId, memberId));
            _currentDatapointRead = (!ReferenceEquals(DbConnection, null) && dp.GetByObjectId(DbConnection)) ? dp : null;
            if (ReferenceEquals(_currentDatapointRead, null))
            {
                // Without a profile datapoint there is nowhere to store the values.
                _archive.CancelReadValues();
                _log.WriteLog(string.Format("Datapoint '{0}' is not valid to start reading.", objectId), LogLevel.Warn, Text);
                return;
            }
            _log.WriteLog(string.Format("Reading of values for datapoint '{0}' started.", dp.Description), LogLevel.Info, Text);
            Action act = () =>
            {
                tsbTargetCancel.Visible = true;
                prbTarget.Visible = true;
                prbTarget.Style = ProgressBarStyle.Continuous;
                prbTarget.Value = 0;
                prbTarget.Maximum = totalNumberOfValues;
                prbTarget.ToolTipText = dp.Description;
            };
            if (InvokeRequired)
            {
                Invoke(act);
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// One datapoint is done. An empty id (the end of the whole read) or a result other than
        /// success (cancelled or failed) ends the read.
        /// </summary>
        private void ArchiveReadValuesFinished(int result, string errorText, string objectId, int memberId, int numberOfValues)
        {
            if (!ReferenceEquals(null, _currentDatapointRead))
            {
                switch (result)
                {
                    case 0:
                        _log.WriteLog(string.Format("Reading of values for datapoint '{0}' finished, {1} values.", _currentDatapointRead.Description, numberOfValues), LogLevel.Info, Text);
                        break;
                    case 1:
                        _log.WriteLog(string.Format("Reading of values for datapoint '{0}' cancelled.", _currentDatapointRead.Description), LogLevel.Warn, Text);
                        break;
                    default:
                        _log.WriteLog(string.Format("Error while reading values for datapoint '{0}'! - {1}", _currentDatapointRead.Description, errorText), LogLevel.Error, Text);
                        break;
                }
                _currentDatapointRead = null;
            }
            bool done = string.IsNullOrEmpty(objectId) || (result != 0);
            Action act = () => FinishedRead(done);
            if (InvokeRequired)
            {
                BeginInvoke(act);
            }
            else
            {
                act();
            }
        }

        private void FinishedRead(bool done)
        {
            tsbTargetCancel.Visible = false;
            prbTarget.Visible = false;
            prbTarget.Value = 0;
            prbTarget.ToolTipText = string.Empty;
            if (done)
            {
                ReadDone();
                UpdateProfileDatapoint();
            }
        }

        #endregion Private methods
    }
}
