/*
 * Manages trend profiles for the viewer control. Each profile is a TrendConfigNN.sdf database in
 * the project's Input folder, holding datapoint curves, y-scales and recorded values.
 * UpdateProfile lists the profile files, SetDatabase opens the selected one as the viewer's
 * DbConnection, and the two list views edit its rows in place. When online, StartInternal checks
 * the controller time, opens COV through the COM objects bound by SetInterface and registers the
 * enabled datapoints. COV notifications, forced reads on timerForceUpdate and repeated last values
 * on timerUpdateViewer all plot through SetCurveValue, and while recording they also insert
 * TrendValue rows. These paths share _lastUpdates to keep each object's times ascending, and _init
 * silences the check and selection handlers while lists are rebuilt.
 */
namespace QuanoZa
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlServerCe;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using EvveDex;
    using static EvveDex.Objects;
    using RAINBOWOBJECTHANDLERSRVLib;
    using TD.SandDock;
    using TrView20Lib;

    public sealed partial class TrendControl : UserControl, IModifiable
    {
        #region Constants
        /// <summary>
        /// Category name with the same text as the literal "Misc" used in the property attributes
        /// below.
        /// </summary>
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Member id that GetCurrentEngUnit passes to ReadMember to learn the controller's unit
        /// system when EngineeringUnit is DeviceCurrent.
        /// </summary>
        private const string EngUnitId = "0x24 0x1 0x9";
        private const string ProfilePrefix = "Configuration";
        /// <summary>
        /// Converts a difference of day-based times into milliseconds. For example, 0.0001 day ×
        /// 86,400,000 = 8,640 ms.
        /// </summary>
        private const double MillisecondsDay = 86400000d;
        /// <summary>
        /// One millisecond expressed in days (1 / 86,400,000 ≈ 1.157e-8). Timestamps here are
        /// day-based, so adding this to a time moves it forward by 1 ms.
        /// </summary>
        private const double AdjustMilliseconds = 1.1574074074074074E-08;
        /// <summary>
        /// Margin in milliseconds taken off the tick interval in UpdateLastValues. It lets a curve
        /// be extended slightly before a full interval has passed.
        /// </summary>
        private const double UpdateLastGap = 100d;
        #endregion

        #region Fields
        /// <summary>
        /// Viewer created in the constructor. It holds the database connection (DbConnection), the
        /// current Configuration and the curve state, and the methods below read and write all
        /// three.
        /// </summary>
        private readonly TrendViewerControl _viewer;
        /// <summary>
        /// COM helper for member and time reads. It stays null until SetInterface is called with a
        /// non-null object, and is released when SetInterface gets null.
        /// </summary>
        private RainbowObjectHandler _obh;
        /// <summary>
        /// COM helper that turns returned state codes into errors, used after each time read.
        /// SetInterface creates and releases it together with _obh.
        /// </summary>
        private RainbowInformation _info;
        /// <summary>
        /// COM change-of-value service. StartCov opens it, RegisterCov subscribes datapoints to it,
        /// and StopInternal closes it.
        /// </summary>
        private RainbowCOV _cov;
        /// <summary>
        /// Event sink for _cov. Its UpdateMultiple and KeepAliveError events drive
        /// CovUpdateMultiple and CovKeepAliveError.
        /// </summary>
        private _IRainbowCOVEvents_Event _covEvents;
        /// <summary>
        /// Backing field of Online. RegisterCov, the record and read methods and UpdateTimer all
        /// branch on it.
        /// </summary>
        private bool _online;
        private bool _modified;
        /// <summary>
        /// Raised while the constructor runs, while lists or profiles are rebuilt, and while a drop
        /// is handled. While it is true, lvDataPoints_ItemCheck,
        /// cbxTrendProfiles_SelectionChangeCommitted and cbxProfiles_DragDrop return without
        /// acting.
        /// </summary>
        private bool _init;
        /// <summary>
        /// True from a successful StartCov until StopInternal closes COV or a keep-alive error
        /// arrives. StartCov refuses to open COV again while it is set.
        /// </summary>
        private bool _covstart;
        /// <summary>
        /// Pending-rename flag. cbxProfiles_TextUpdate sets it when the typed name differs from the
        /// selected profile, and EvalRenameProfile clears it before acting.
        /// </summary>
        private bool _profileConfigNameChanged;
        /// <summary>
        /// Last dock window activated in the dock manager. The Float, Dock and Auto Hide commands
        /// of ctxWindow act on it.
        /// </summary>
        private DockControl _lastActivatedWindow;
        /// <summary>
        /// Shared drop-down editor. Clicking a Scale or Style cell clears its items and refills
        /// them before editing starts.
        /// </summary>
        private readonly ComboBox _cbxEditing;
        /// <summary>
        /// Dock layout string captured in the constructor and restored by ResetLayout.
        /// </summary>
        private readonly string _layout;
        private readonly LogWriter _log = LogWriter.GetInstance();
        /// <summary>
        /// Input subfolder of the project directory. Profile files are searched for and created
        /// directly in it.
        /// </summary>
        private string _inputDir = string.Empty;
        /// <summary>
        /// Cell text captured when editing starts in either list view. The end-editing handlers
        /// compare the new text with it and put it back when an edit is cancelled.
        /// </summary>
        private string _editedText = string.Empty;
        /// <summary>
        /// Resolves object and member names for new datapoint descriptions. InitLanguage loads its
        /// language queries.
        /// </summary>
        private readonly Mapping _mapping = new Mapping();
        /// <summary>
        /// Holds the last plotted (time, value) per object id. It keeps each datapoint's timestamps
        /// strictly increasing and lets UpdateLastValues redraw the last value at the current time.
        /// </summary>
        private readonly Dictionary<ObjectId, Tuple<double, double>> _lastUpdates = new Dictionary<ObjectId, Tuple<double, double>>();
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Builds the dock windows and viewer, saves the default layout and adjusts the viewer
        /// refresh interval from the registry.
        /// </summary>
        public TrendControl()
        {
            // Raised for the whole construction so that handlers checking _init do nothing while
            // the designer controls are set up.
            this._init = true;

            this.InitializeComponent();

            // Five empty foot lines by default, passed to the viewer on Start.
            this.FootLines = new[] { "", "", "", "", "" };

            // A single drop-down editor shared by the Scale column and the Y-scale Style column.
            // Its items are refilled each time it is used.
            this._cbxEditing = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };

            // The three dock windows start collapsed. Init collapses them again later, but only
            // while they are docked.
            this.dwSettings.Collapsed = true;
            this.dwDatapoints.Collapsed = true;
            this.dwYScales.Collapsed = true;

            // viewer control
            this._viewer = new TrendViewerControl {Dock = DockStyle.Fill};
            // The viewer fills the viewer panel and is created once; it is never replaced for the
            // lifetime of this control.
            this.plViewer.Controls.Add(this._viewer);

            // Viewer events are forwarded here. Modifications set Modified, information requests
            // are dispatched in ViewerControlInformation, and text, warnings and errors go to the
            // log.
            this._viewer.ControlModified += ViewerControlModified;
            this._viewer.ControlInformation += ViewerControlInformation;
            this._viewer.ControlText += ViewerControlText;
            this._viewer.ControlWarning += ViewerControlWarning;
            this._viewer.ControlError += ViewerControlError;

            // The layout right after construction is kept as the default for ResetLayout.
            this._layout = this.sandDockManager.GetLayout();

            // defaults
            this.Language = -1;
            // Profile -1 means no profile is selected. UpdateProfile later falls back to the first
            // profile when any file is found.
            this.Profile = -1;

            // A missing value yields 0 and keeps the designer interval of 2000 ms.
            var valueUpdateCov = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Rainbow\RainbowObjectHandlerSrv", "UpdateCOV", 0);
            // Registry.GetValue returns null when the key itself is absent, and Convert.ToInt32
            // turns null into 0, so that case also keeps the designer interval.
            var updateInterval = Convert.ToInt32(valueUpdateCov);
            if (updateInterval > 0)
            {
                // The viewer refresh must not run faster than twice the registry COV update. For
                // example, UpdateCOV 1500 gives 3000, which is above 2000, so the interval becomes
                // 3000 ms. A value of 800 gives 1600 and leaves 2000 in place.
                var requestTime = updateInterval * 2;
                if (requestTime > this.timerUpdateViewer.Interval)
                {
                    // Only the viewer timer is stretched here; the forced-update timer takes its
                    // interval from the profile in UpdateTimer.
                    this.timerUpdateViewer.Interval = requestTime;
                }
            }

            // From here on, the handlers guarded by _init respond to events again.
            this._init = false;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Sets or gets if data was modified.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public bool Modified
        {
            // Reads the stored flag only. Setting it goes through OnControlModified, so the value
            // read back may differ from the value assigned.
            get { return this._modified; }
            // The stored flag is whatever OnControlModified returns, so a handler can veto setting
            // it to true.
            set { this._modified = this.OnControlModified(value); }
        }

        /// <summary>
        /// Sets or gets if ColumnHeader is used for service application, only.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public bool Service { private get; set; }

        /// <summary>
        /// Sets or gets help file key word.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public string HelpNamespace
        {
            // Passed straight through to the help provider.
            get { return this.helpProvider.HelpNamespace; }
            set { this.helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// Sets or gets if trend is online.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public bool Online
        {
            get { return this._online; }
            // Besides storing the flag, the setter hands the new state to the viewer's connection
            // display. Trending itself is started and stopped in StartInternal and StopInternal,
            // which read this flag.
            set { this._online = value; this._viewer.EvalConnectionState(value); }
        }

        /// <summary>
        /// Sets a value if this is a active page.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public bool Active
        {
            // Write-only. The value is forwarded to the viewer.
            set { this._viewer.Active = value; }
        }

        /// <summary>
        /// Sets or gets the current project directory.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public string ProjectDirectory
        {
            // An empty project directory leaves the input directory empty, and every profile path
            // is built under it.
            set { this._inputDir = !string.IsNullOrEmpty(value) ? Path.Combine(value, "Input") : string.Empty; }
        }

        /// <summary>
        /// Sets or gets the current language number.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public int Language { private get; set; }

        /// <summary>
        /// Sets or gets files of language object.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public string[] LanguageObjectFiles { private get; set; }

        /// <summary>
        /// Sets or gets files of language members.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public string[] LanguageMemberFiles { private get; set; }

        /// <summary>
        /// Sets or gets files of language type descriptions.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public string[] LanguageDescriptions { private get; set; }

        /// <summary>
        /// Sets or gets the global files of texts.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public string[] GlobalTextFiles { private get; set; }

        /// <summary>
        /// Sets or gets the ObH security level.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public int SecurityLevel { private get; set; }

        /// <summary>
        /// Sets or gets the current used unit.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public int EngineeringUnit { private get; set; }

        /// <summary>
        /// Sets or gets the global type description object.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public ObjectTypeDescription ObjectTypeDescription { private get; set; }

        /// <summary>
        /// Sets or gets the obj inst data.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public ObjectInstanceData ObjectInstanceData { private get; set; }

        /// <summary>
        /// Sets or gets the obj inst data default.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        /// <summary>
        /// Sets or gets the printing foot lines.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        public string[] FootLines { private get; set; }

        /// <summary>
        /// Sets or gets the project name.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        public string ProjectName { private get; set; }

        /// <summary>
        /// Sets or gets the profile id to start.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public int Profile { get; set; }

        /// <summary>
        /// Column widths of both list views in one string, used to persist them. SetColumns
        /// describes the format.
        /// </summary>
        [Browsable(false)]
        [Category("Misc")]
        public string ColumnWidths
        {
            // Built fresh from both list views on each read; nothing is cached.
            get { return this.GetColumns(); }
            // _init is raised so item-check events triggered by the column change are ignored.
            set { this._init = true; this.SetColumns(value); this._init = false; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Resets the panel to an empty state with no open database. Docked windows are collapsed,
        /// and windows disabled by Stop are re-enabled.
        /// </summary>
        public void Init()
        {
            // The control is hidden while its parts are reset and shown again at the end of the
            // method.
            this.Visible = false;
            // Keeps item-check and selection handlers quiet while the profile text and the viewer
            // are cleared.
            this._init = true;

            // close database
            this.ReleaseDatabase();

            // profiles
            this.cbxProfiles.Text = string.Empty;

            // The viewer is reset after the database is released above, so it no longer has an
            // open connection when it is reinitialised.
            this._viewer.Initialize();

            // settings window
            if (this.dwSettings.DockSituation == DockSituation.Docked)
            {
                // Floating windows are left as they are; only docked ones are collapsed.
                this.dwSettings.Collapsed = true;
            }

            // datapoint window
            if (this.dwDatapoints.DockSituation == DockSituation.Docked)
            {
                this.dwDatapoints.Collapsed = true;
            }

            // yscales window
            if (this.dwYScales.DockSituation == DockSituation.Docked)
            {
                this.dwYScales.Collapsed = true;
            }

            // Stop disables windows that were floating at the time. They are enabled again here
            // whatever their dock state is now.
            if (!this.dwSettings.Enabled)
            {
                this.dwSettings.Enabled = true;
            }

            if (!this.dwDatapoints.Enabled)
            {
                this.dwDatapoints.Enabled = true;
            }

            if (!this.dwYScales.Enabled)
            {
                this.dwYScales.Enabled = true;
            }

            // Both flags are cleared. StartInternal therefore starts from a stopped viewer and
            // writes record-start markers only if RecordStarted is set again before it runs.
            this._viewer.TrendingStarted = false;
            this._viewer.RecordStarted = false;

            this._init = false;
            this.Visible = true;
        }

        /// <summary>
        /// Copies the description and instance data into the mapping and loads the language query.
        /// Start calls it after UpdateProfile, so new datapoint descriptions use the current
        /// language.
        /// </summary>
        public void InitLanguage()
        {
            this._mapping.ObjectTypeDescription = this.ObjectTypeDescription;
            this._mapping.ObjectInstanceData = this.ObjectInstanceData;
            this._mapping.ObjectInstanceDataDefault = this.ObjectInstanceDataDefault;
            // All five inputs come from the public properties, so they must be set before this
            // call.
            this._mapping.SetQuery(this.LanguageObjectFiles, this.LanguageMemberFiles, this.GlobalTextFiles, this.LanguageDescriptions, this.Language);
        }

        /// <summary>
        /// Checks that the project folder is on a drive where profile databases can be written. It
        /// shows an error box and returns false otherwise.
        /// </summary>
        public bool CheckStart()
        {
            // Profiles are database files written under the input directory, so only removable or
            // fixed drives are accepted. A network or read-only location shows an error and
            // returns false.
            var drive = Path.GetPathRoot(this._inputDir);
            var driveType = ProjectInfo.GetDriveType(drive);
            // Removable and Fixed are the only two accepted values; any other drive type,
            // including an unknown one, fails the check.
            var access = (driveType == DriveType.Removable) || (driveType == DriveType.Fixed);
            if (!access)
            {
                MessageBox.Show(string.Format("Project is located on network or readonly drive!{0}Trend cannot be opened.", Environment.NewLine), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return access;
        }

        /// <summary>
        /// null releases the COM objects; a non-null value creates them on first use and binds
        /// them to the interface.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                // Objects are released in the order handler, information, event sink, then COV.
                // Each field is set to null so a later non-null call creates it again.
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
                // The event sink is disposed rather than released through Marshal, and it is
                // cleared before _cov itself is released.
                if (!ReferenceEquals(_covEvents, null))
                {
                    ((IDisposable)_covEvents).Dispose();
                    _covEvents = null;
                }
                if (!ReferenceEquals(_cov, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_cov);
                    _cov = null;
                }
            }
            else
            {
                // Each object is created only when missing, so a repeated call with a new
                // interface rebinds the existing objects instead of creating new ones.
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_info, null)) { _info = new RainbowInformationClass(); }
                if (ReferenceEquals(_cov, null))
                {
                    _cov = new RainbowCOVClass();
                    // The event handlers are attached only when _cov is created, so repeated calls
                    // do not attach them twice to the same sink.
                    _covEvents = ComEvents.Provider<_IRainbowCOVEvents_Event>(_cov);
                    _covEvents.UpdateMultiple += CovUpdateMultiple;
                    _covEvents.KeepAliveError += CovKeepAliveError;
                }

                // Every non-null call binds all three objects to the given interface, whether they
                // are new or reused, with a second argument of 0.
                _obh.SetInterface(com, 0);
                _info.SetInterface(com, 0);
                _cov.SetInterface(com, 0);
            }
        }

        /// <summary>
        /// Starts the viewer, imports the XML profile file if present, loads profiles, language and
        /// lists, then begins trending through StartInternal. Any exception in these steps is
        /// logged, and the steps after it are skipped.
        /// </summary>
        public void Start()
        {
            try
            {
                // Foot lines and project name are handed over before the viewer starts.
                this._viewer.FootLines = this.FootLines;
                this._viewer.ProjectName = this.ProjectName;
                this._viewer.Start();

                // Raised only after the viewer has started. It keeps handlers quiet during the
                // import and the list refresh that follow.
                this._init = true;

                try
                {
                    // A one-time import of the XML profile file. Each configuration becomes a new
                    // TrendConfigNN.sdf, and the XML is then moved to Obsolete so it is not
                    // imported again. Import errors are only logged so the start continues.
                    var path = Path.Combine(this._inputDir, "TrendCurveProfile.xml");
                    if (File.Exists(path))
                    {
                        // Creation script in the template directory. It is passed to
                        // CreateDatabase for each imported configuration.
                        var sqlceProfile = Path.Combine(ProjectInfo.TemplateDirectory, "TrendConfig_Create.sqlce");
                        var configs = TrendConfiguration.ReadTrendConfigurations(path);
                        foreach (var config in configs)
                        {
                            // Each configuration gets the next free file number, so an import does
                            // not write over a profile file that already exists.
                            var profilePath = this.GetNewProfileFilePath();
                            DatabaseProvider.CreateDatabase(profilePath, sqlceProfile);
                            config.SaveConfigToDatabase(profilePath);
                            // Each file is compressed once its configuration has been saved.
                            DatabaseProvider.CompressDatabase(profilePath);
                        }

                        var obsoleteDir = Path.Combine(this._inputDir, "Obsolete");
                        const FileEx.OverwriteType overwrite = FileEx.OverwriteType.Unique;
                        // The move happens only after every configuration was written. An
                        // exception in the loop skips it and leaves the XML in place.
                        FileEx.MoveToDirectory(path, obsoleteDir, overwrite);
                    }
                }
                catch (Exception ex1)
                {
                    this._log.WriteLog(string.Format("Import VVS9 Trend, Error={0}!", ex1.Message), LogLevel.Warn, this.Text);
                }

                // Profiles must be listed and the database opened before the language mapping and
                // the list views are filled.
                this.UpdateProfile();
                // Runs after UpdateProfile has opened the selected database, before any datapoint
                // description is built.
                this.InitLanguage();
                this.UpdateAll();

                // StartInternal opens the selected profile's database once more before it decides
                // whether COV can start.
                this.StartInternal();
            }
            catch (Exception ex)
            {
                // Logged at Error level, unlike import problems, which are logged as warnings.
                this._log.WriteLog(string.Format("Start Trend, Error={0}!", ex.Message), LogLevel.Error, this.Text);
            }
            finally
            {
                // _init is always cleared, even when start fails and only a log entry is written.
                this._init = false;
            }
        }

        /// <summary>
        /// Floating windows stay visible outside the panel, so they are disabled while stopped.
        /// Docked ones are left as they are.
        /// </summary>
        public void Stop()
        {
            // Keeps the list handlers quiet while trending is stopped and the database is closed.
            this._init = true;

            // StopInternal may write record-stop markers through StartStopRecord, so it runs while
            // the connection is still open; ReleaseDatabase follows it.
            this.StopInternal();

            this.ReleaseDatabase();

            // settings window
            if (this.dwSettings.DockSituation == DockSituation.Floating)
            {
                // Docked windows keep their enabled state; Init re-enables the floating ones
                // later.
                this.dwSettings.Enabled = false;
            }

            // datapoint window
            if (this.dwDatapoints.DockSituation == DockSituation.Floating)
            {
                this.dwDatapoints.Enabled = false;
            }

            // yscales window
            if (this.dwYScales.DockSituation == DockSituation.Floating)
            {
                this.dwYScales.Enabled = false;
            }

            this._init = false;
        }

        /// <summary>
        /// Writes the viewer state into the selected profile. Offline, the file is closed,
        /// compressed and reopened. Online, the connection stays open because COV updates keep
        /// writing to it.
        /// </summary>
        public void Save()
        {
            // check valid dbconnection
            // check valid profile
            if ((this._viewer.DbConnection != null) && (this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                // Profile is an index into cbxProfiles. The item at that index becomes the viewer
                // configuration before the viewer saves.
                var profile = this.cbxProfiles.Items[this.Profile] as TrendConfig;
                if (profile != null)
                {
                    this._viewer.Configuration = profile;
                    this._viewer.Save();
                    // The y-scale list is rebuilt from the database after the viewer's save, so it
                    // shows the stored rows.
                    this.UpdateYScales();

                    // reload database
                    if (!this.Online)
                    {
                        // The connection is released before compression, and a new one is opened
                        // on the same path afterwards.
                        this.ReleaseDatabase();

                        DatabaseProvider.CompressDatabase(profile.Path);
                        this.SetDatabase(profile.Path);
                    }
                }
            }
        }

        public void ResetLayout()
        {
            // Restores the layout captured in the constructor, undoing any docking changes made
            // since.
            this.sandDockManager.SetLayout(this._layout);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The format is "datapoint widths|y-scale widths". A string without '|' only sets the
        /// datapoint list.
        /// </summary>
        private void SetColumns(string widths)
        {
            // Null or empty input leaves both lists as they are. For example, "a|b|c" sets the
            // datapoint list from a and the y-scales from b; anything after the second '|' is
            // ignored.
            if (!string.IsNullOrEmpty(widths))
            {
                var lines = widths.Split('|');
                // Split returns at least one element, so this holds for any non-empty input.
                if (lines.Length > 0)
                {
                    this.lvDataPoints.ColumnWidths = lines[0];
                }

                if (lines.Length > 1)
                {
                    this.lvYScales.ColumnWidths = lines[1];
                }
            }
        }

        private string GetColumns()
        {
            // The inverse of SetColumns: datapoint widths, then '|', then y-scale widths.
            return this.lvDataPoints.ColumnWidths + '|' + this.lvYScales.ColumnWidths;
        }

        /// <summary>
        /// Opens the selected profile's database. When online with a valid controller time, it also
        /// opens and registers COV, syncs the timers and marks trending as started.
        /// </summary>
        private void StartInternal()
        {
            // With no argument, SetDatabase reopens the profile at Profile. An index out of range
            // keeps whatever connection is already open.
            this.SetDatabase();

            // Short-circuit order matters. COV is only opened once the controller time is valid,
            // and registration only follows a successful open.
            if (this.Online && this.CheckTime() && this.StartCov())
            {
                // RegisterCov first plots initial values, then subscribes each enabled datapoint
                // that has a COV type.
                this.RegisterCov();
                // Because the control is online here, UpdateTimer enables the viewer timer and the
                // forced timer as set in the profile.
                this.UpdateTimer();

                // The timer ticks and RegisterCov(dp) check this flag before they act.
                this._viewer.TrendingStarted = true;

                if (this._viewer.RecordStarted)
                {
                    // Recording that was flagged before the start gets its start markers written
                    // now.
                    this.StartStopRecord(true);
                }
            }

            // Curve enable states are applied in every case, so offline profiles still show their
            // curves.
            this.InitTrendCurves();
        }

        /// <summary>
        /// Reads the controller clock's validity at the current security level. It returns false
        /// offline, when the time is flagged invalid, or when the read throws.
        /// </summary>
        private bool CheckTime()
        {
            var valid = false;
            if (this.Online)
            {
                try
                {
                    object valid2 = false;
                    object state = null;
                    this._obh.ReadTime(this.SecurityLevel, ref valid2, ref state);
                    // The state returned by ReadTime is passed to ErrorFromState along with the
                    // language number.
                    this._info.ErrorFromState(Convert.ToInt32(state), this.Language);
                    // Only the validity flag decides the result; the time value itself is not kept
                    // here.
                    valid = Convert.ToBoolean(valid2);
                    if (!valid)
                    {
                        var message = string.Concat(Strings.TargetTimeInvalid, Environment.NewLine, "Please set time on target and restart Online Trend again.");
                        this._log.WriteLog(message, LogLevel.Error, this.Text);
                    }
                }
                catch (Exception ex)
                {
                    this._log.WriteLog(string.Format(Errors.ErrUnableToGetTargetTime, ex.Message), LogLevel.Warn, this.Text);
                }
            }

            return valid;
        }

        /// <summary>
        /// Reloads the profile row, resolves a missing unit and opens COV with that unit. It
        /// returns false without opening when any precondition fails.
        /// </summary>
        private bool StartCov()
        {
            // Prevents opening COV a second time while it is already started.
            if (this._covstart || !this.Online || (this._viewer.DbConnection == null))
            {
                return false;
            }

            var profile = this._viewer.Configuration;
            // Get refreshes the profile from the open database; a failed read aborts the start.
            if ((profile == null) || !profile.Get(this._viewer.DbConnection))
            {
                return false;
            }

            // The profile stores None when no unit was chosen. GetCurrentEngUnit then maps
            // EngineeringUnit None to ANSI and DeviceCurrent to the controller setting.
            if (profile.EngUnit == RainbowUnitSystemType_t.rainbowUnitSystemNone)
            {
                profile.EngUnit = this.GetCurrentEngUnit();
            }

            // required to start COV function
            this._cov.OpenMultiple(profile.EngUnit, 0);

            // Set only after OpenMultiple returns. If OpenMultiple throws, the flag stays false
            // and the exception reaches the caller.
            this._covstart = true;
            return true;
        }
        
        /// <summary>
        /// Closes COV if trending ran, writes record-stop markers, stops both timers and stops the
        /// viewer. Callers use it before switching, creating or deleting profiles.
        /// </summary>
        private void StopInternal()
        {
            if (this._viewer.TrendingStarted)
            {
                // required to stop  COV function
                try
                {
                    // COV is only closed if trending was started. A failing close is logged, and
                    // the stop still completes.
                    this._cov.Close();
                }
                catch (COMException ex)
                {
                    this._log.WriteLog(string.Format("Stop Cov: {0}", ex.Message), LogLevel.Warn, this.Text);
                }

                // Cleared even when Close failed, so a later StartCov can try to open COV again.
                this._covstart = false;
            }

            if (this._viewer.RecordStarted)
            {
                // StartStopRecord needs the connection and Online; otherwise it writes nothing,
                // and the flag itself is not changed here.
                this.StartStopRecord(false);
            }

            // Both timers stop before the viewer does, so no tick can call the update methods on a
            // stopped viewer.
            this.timerForceUpdate.Enabled = false;
            this.timerUpdateViewer.Enabled = false;

            // Timers are off and recording is stopped before the viewer itself is stopped.
            this._viewer.TrendingStarted = false;
            // The Online state is passed along to the viewer's Stop.
            this._viewer.Stop(this.Online);
        }

        /// <summary>
        /// Opens the database of the profile at index Profile and makes it the viewer
        /// configuration. An index out of range leaves the current connection unchanged.
        /// </summary>
        private void SetDatabase()
        {
            // Profile must be a valid index into cbxProfiles; otherwise nothing changes.
            if ((this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                // The combo selection is moved to Profile before the item is read from it.
                this.cbxProfiles.SelectedIndex = this.Profile;
                var profile = this.cbxProfiles.SelectedItem as TrendConfig;
                if (profile != null)
                {
                    // The previous connection is closed before the new one is created, so this
                    // path leaves a single connection open.
                    this.ReleaseDatabase();
                    this.SetDatabase(profile.Path);
                    this._viewer.Configuration = profile;
                }
            }
        }

        /// <summary>
        /// Creates a connection to the file, passing the creation script path, then checks the
        /// config and y-scale tables.
        /// </summary>
        private void SetDatabase(string strPath)
        {
            var sqlceProfile = Path.Combine(ProjectInfo.TemplateDirectory, "TrendConfig_Create.sqlce");
            // Every profile file is checked for the config and y-scale tables on open.
            this._viewer.DbConnection = new DatabaseProvider(strPath, false, false, sqlceProfile, null);
            // Runs for every opened file, including imported or copied profiles.
            TrendConfig.CheckTable(this._viewer.DbConnection);
            TrendYScale.CheckTable(this._viewer.DbConnection);
        }

        /// <summary>
        /// Close, dispose and clear. A second call with no connection does nothing.
        /// </summary>
        private void ReleaseDatabase()
        {
            if (this._viewer.DbConnection != null)
            {
                this._viewer.DbConnection.Close();
                this._viewer.DbConnection.Dispose();
                this._viewer.DbConnection = null;
            }
        }

        /// <summary>
        /// Tries the format from the current item count upward until the name is unused, ignoring
        /// case. For example, with 3 profiles "Configuration{0}" yields Configuration3, or
        /// Configuration4 if 3 is taken.
        /// </summary>
        private string GetNewProfileName(string format)
        {
            // Counting starts at the current item count, so names usually come out unique on the
            // first try.
            var startIndex = this.cbxProfiles.Items.Count;
            while (true)
            {
                var configName = string.Format(format, startIndex);
                // Each item is cast to TrendConfig and its ToString is compared with the candidate
                // name.
                if (!this.cbxProfiles.Items.Cast<TrendConfig>().Any(item => string.Equals(configName, item.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                {
                    return configName;
                }

                // There is no upper bound; the loop ends at the first free name.
                ++startIndex;
            }
        }

        /// <summary>
        /// Returns the first free TrendConfigNN.sdf, starting from 00. "D02" pads to two digits, so
        /// 100 gives TrendConfig100.sdf. Paths are compared by exact string.
        /// </summary>
        private string GetNewProfileFilePath()
        {
            // The search uses TrendConfig*.sdf in the input folder only, so subfolders such as
            // Obsolete are not scanned.
            var existingFiles = Directory.GetFiles(this._inputDir, string.Format("TrendConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
            var existingFilesList = new List<string>(existingFiles);

            var startIndex = 0;
            while (true)
            {
                // For example, index 7 gives "07", so the candidate is TrendConfig07.sdf.
                var appendix = startIndex.ToString("D02");
                var nextProfilePath = Path.Combine(this._inputDir, string.Format("TrendConfig{0}.sdf", appendix));

                if (!existingFilesList.Contains(nextProfilePath))
                {
                    return nextProfilePath;
                }

                ++startIndex;
            }
        }

        /// <summary>
        /// Resolves the unit to use. None maps to ANSI. DeviceCurrent, when online, is read from
        /// the controller: a positive member value forces ANSI, a boolean state true gives
        /// IMPERIAL, and false gives ANSI. Offline, or with a non-boolean state, DeviceCurrent is
        /// returned unchanged.
        /// </summary>
        private RainbowUnitSystemType_t GetCurrentEngUnit()
        {
            // EngineeringUnit stores the unit as an int. Values other than None and DeviceCurrent
            // fall through the switch unchanged.
            var unit = (RainbowUnitSystemType_t)this.EngineeringUnit;
            switch (unit)
            {
                case RainbowUnitSystemType_t.rainbowUnitSystemNone:
                    unit = RainbowUnitSystemType_t.rainbowUnitSystemANSI;
                    break;
                case RainbowUnitSystemType_t.rainbowUnitSystemDeviceCurrent:
                    if (this.Online)
                    {
                        object unit1 = 0;
                        // ReadMember returns a state object and fills unit1 with the member value.
                        var state = this._obh.ReadMember(EngUnitId, -1, ref unit1);
                        // For example, a member value of 1 turns the state into false, and the
                        // result is ANSI. A value of 0 keeps whatever state was returned.
                        var reverseUnit = Convert.ToInt32(unit1);
                        // A positive member value overrides the returned state and selects ANSI.
                        if (reverseUnit > 0)
                        {
                            state = false;
                        }

                        if (state is bool)
                        {
                            var imperialUnit = (bool)state;
                            unit = imperialUnit ? RainbowUnitSystemType_t.rainbowUnitSystemIMPERIAL : RainbowUnitSystemType_t.rainbowUnitSystemANSI;
                        }
                    }

                    break;
            }

            // Callers store the result as the profile's unit when none was set, or hand it to the
            // viewer.
            return unit;
        }

        /// <summary>
        /// Releases the current database and leaves the new file open. An existing file is read
        /// into the profile. A new one gets the current unit and its config row inserted.
        /// </summary>
        private TrendConfig CreateNewProfile(string config, string path)
        {
            var profile = new TrendConfig { Path = path, Name = config };
            // The old connection is closed first, because SetDatabase replaces the viewer's
            // connection.
            this.ReleaseDatabase();
            if (File.Exists(path))
            {
                // get table from config
                this.SetDatabase(path);

                // copy all values into current profile
                profile.Get(this._viewer.DbConnection);
            }
            else
            {
                // current engineering unit
                profile.EngUnit = this.GetCurrentEngUnit();

                // use current database
                this.SetDatabase(path);

                // write current values into table
                profile.Insert(this._viewer.DbConnection);
            }

            // The new file stays open as the viewer's connection. The caller decides whether to
            // add the profile to the list.
            return profile;
        }

        /// <summary>
        /// Without a selected profile, a new one is created, added and selected, so a first dropped
        /// datapoint always has a profile to go into.
        /// </summary>
        private TrendConfig CheckProfile()
        {
            // May return null when the item at Profile is not a TrendConfig.
            TrendConfig profile;
            if (this.Profile < 0)
            {
                // Format and path come from the same helpers btnNew_Click uses, so both ways of
                // creating a profile name their files the same way.
                var newConfigName = this.GetNewProfileName("Configuration{0}");
                var newProfilePath = this.GetNewProfileFilePath();
                profile = this.CreateNewProfile(newConfigName, newProfilePath);

                this._viewer.Configuration = profile;
                // Items.Add returns the new index, which becomes Profile and then the selection.
                this.Profile = this.cbxProfiles.Items.Add(profile);
                this.cbxProfiles.SelectedIndex = this.Profile;
            }
            else
            {
                profile = this.cbxProfiles.Items[this.Profile] as TrendConfig;
                if (profile != null)
                {
                    // An existing selection is reloaded from the open database before it becomes
                    // the viewer configuration.
                    profile.Get(this._viewer.DbConnection);
                    this._viewer.Configuration = profile;
                }
            }

            return profile;
        }

        /// <summary>
        /// Returns the first YScaleN name for which CheckDescription is false, counting from
        /// YScale0. For example, with YScale0 and YScale1 taken, it returns YScale2.
        /// </summary>
        private string CreateNewYScaleDescription()
        {
            var i = 0;
            while (true)
            {
                // Invariant culture keeps the digits plain whatever the current culture.
                var descr = "YScale" + i.ToString(CultureInfo.InvariantCulture);
                if (!TrendYScale.CheckDescription(this._viewer.DbConnection, descr))
                {
                    return descr;
                }

                ++i;
            }
        }

        /// <summary>
        /// Returns the y-scale for this dimension, creating it if needed. A new scale gets the
        /// first unused scale number, and the loop then reads it back.
        /// </summary>
        private TrendYScale GetYScaleForDatapoint(string dimension)
        {
            while (true)
            {
                // The lookup is by dimension first; when a scale for this dimension exists, its
                // stored row is returned.
                var scale = new TrendYScale { dimension = dimension };
                if (scale.GetByDimension(this._viewer.DbConnection))
                {
                    return scale;
                }

                // Only reached when no scale with this dimension exists yet.
                scale.description = this.CreateNewYScaleDescription();

                // get new number
                var freeNumbers = Enum.GetValues(typeof(enumYScaleNumber)).Cast<enumYScaleNumber>().Where(scaleNumber => !TrendYScale.CheckNumber(this._viewer.DbConnection, scaleNumber));
                // Only the first free number is used; the loop breaks after it.
                foreach (var number in freeNumbers)
                {
                    scale.yScaleNumber = number;
                    break;
                }

                // create new
                scale.Insert(this._viewer.DbConnection);
            }
        }

        /// <summary>
        /// Rebuilds both list views, syncs the timers from the profile, then refreshes the viewer
        /// and its connection display.
        /// </summary>
        private void UpdateAll()
        {
            this.UpdateDatapoints();
            this.UpdateYScales();
            // Depends on the selected combo item, so it must follow the profile selection.
            this.UpdateTimer();

            this._viewer.UpdateControl();
            this._viewer.EvalConnectionState(this.Online);
        }

        /// <summary>
        /// Rebuilds the profile list from the files, moves Profile to a valid index and opens the
        /// selected profile.
        /// </summary>
        private void UpdateProfile()
        {
            // clear old items
            this.cbxProfiles.Items.Clear();

            // build new items
            var profiles = Directory.GetFiles(this._inputDir, string.Format("TrendConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
            if (profiles.Length > 0)
            {
                foreach (var profile in profiles)
                {
                    // Each file is opened briefly to read its config row. Files whose row cannot
                    // be read are left out of the list.
                    using (var db = new DatabaseProvider(profile))
                    {
                        var config = new TrendConfig();
                        if (config.Get(db))
                        {
                            // Path is assigned after Get, so each item knows the file it came
                            // from.
                            config.Path = profile;
                            this.cbxProfiles.Items.Add(config);
                        }
                    }
                }
            }

            // check profile id
            if (this.Profile >= this.cbxProfiles.Items.Count)
            {
                // With no profiles left, Profile becomes -1.
                if (0 == this.cbxProfiles.Items.Count)
                {
                    this.Profile = -1;
                }
            }

            // A stale or negative index falls back to the first profile when any exist.
            if ((this.Profile >= this.cbxProfiles.Items.Count) || (this.Profile < 0))
            {
                if (this.cbxProfiles.Items.Count > 0)
                {
                    this.Profile = 0;
                }
            }

            if ((this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                this.cbxProfiles.SelectedIndex = this.Profile;
                // Opens the selected file as the viewer connection and makes it the viewer
                // configuration.
                this.SetDatabase();
            }
        }

        /// <summary>
        /// Loads the forced-update settings of the selected profile into the controls and sets both
        /// timers: enabled as configured when online, off otherwise.
        /// </summary>
        private void UpdateTimer()
        {
            var profile = this.cbxProfiles.SelectedItem as TrendConfig;
            // GetById reads the row by the profile's Id. Without a row, neither the controls nor
            // the timers change.
            if ((profile != null) && profile.GetById(this._viewer.DbConnection))
            {
                // Setting the text raises txtForceUpdateEach_TextChanged. That handler finds the
                // value unchanged, so it only updates the checkbox's Enabled state.
                this.txtForceUpdateEach.Text = profile.ForceUpdateTime.ToString(CultureInfo.InvariantCulture);
                // Setting Checked raises chkForceUpdateEach_CheckedChanged, which writes nothing
                // when the value already matches the profile.
                this.chkForceUpdateEach.Checked = profile.ForceUpdate;
                if (this.Online)
                {
                    // The stored time is in seconds. For example, 10 gives 10,000 ms. A timer takes
                    // no 0; a time of 0 turns forced reading off (the box is disabled), so the timer
                    // keeps its last interval.
                    if (profile.ForceUpdateTime > 0)
                    {
                        this.timerForceUpdate.Interval = profile.ForceUpdateTime * 1000;
                    }
                    this.timerForceUpdate.Enabled = profile.ForceUpdate;
                    // The viewer timer runs whenever the control is online, independent of the
                    // forced-update setting.
                    this.timerUpdateViewer.Enabled = true;
                }
                else
                {
                    this.timerForceUpdate.Enabled = false;
                    this.timerUpdateViewer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Refills the datapoint list from the database with the description, object, member, both
        /// COV thresholds, data type, dimension and y-scale name.
        /// </summary>
        private void UpdateDatapoints()
        {
            // Detached while refilling so setting Checked does not write to the database or
            // register COV. It is re-attached at the end.
            this.lvDataPoints.ItemCheck -= this.lvDataPoints_ItemCheck;

            // clear old items
            this.lvDataPoints.Items.Clear();

            // build new items
            if ((this._viewer.DbConnection != null) && (this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                // Rows are listed only while a connection and a valid profile index exist;
                // otherwise the list stays empty.
                var datapoints = TrendDatapoint.GetAll(this._viewer.DbConnection);
                foreach (var dp in datapoints)
                {
                    // Tag holds the datapoint Id, which the handlers use to load the row again.
                    // Checked mirrors CurveEnabled.
                    var item = new ListViewItem(dp.Description) { Tag = dp.Id, Checked = dp.CurveEnabled };

                    var objId = dp.ObjectId;
                    if (objId.Valid && (this.ObjectInstanceDataDefault != null))
                    {
                        // A valid object id is rebuilt for display with the name built by the
                        // default instance data.
                        objId = new ObjectId(objId, this.ObjectInstanceDataDefault.BuildName(objId));
                    }

                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, objId.ToString()));
                    // The member column shows the member id built from dp.MemberId.
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ObjectId.Build(dp.MemberId)));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dp.Cov1String));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dp.Cov2String));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dp.Datatype.ToString()));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dp.Dimension));

                    // get y scale
                    var scale = new TrendYScale
                    {
                        Id = dp.IdYScale
                    };

                    // A datapoint whose y-scale row cannot be read shows an empty scale cell.
                    item.SubItems.Add(scale.GetById(this._viewer.DbConnection) ? new ListViewItem.ListViewSubItem(item, scale.description) : new ListViewItem.ListViewSubItem(item, string.Empty));

                    this.lvDataPoints.Items.Add(item);
                }
            }

            // Re-attached even when the list stayed empty, so a later check toggle is handled.
            this.lvDataPoints.ItemCheck += this.lvDataPoints_ItemCheck;
        }

        /// <summary>
        /// Refills the y-scale list with description, range minimum, range maximum, dimension and
        /// style.
        /// </summary>
        private void UpdateYScales()
        {
            // clear old items
            this.lvYScales.Items.Clear();

            // build new items
            if ((this._viewer.DbConnection != null) && (this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                var yscales = TrendYScale.GetAll(this._viewer.DbConnection);
                foreach (var scale in yscales)
                {
                    // Tag holds the scale Id, used by the edit and context menu handlers.
                    var item = new ListViewItem(scale.description) { Tag = scale.Id };
                    // Range values are formatted by ConvertString for display. Editing starts from
                    // the invariant-culture form instead (see lvYScales_SubItemBeginEditing).
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ConvertString.ToString(scale.rangeMin)));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ConvertString.ToString(scale.rangeMax)));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, scale.dimension));
                    // Drops the first three characters of the enum name for display. The Style
                    // editor uses the same cut.
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, scale.interpolStyle.ToString().Substring(3)));
                    this.lvYScales.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Reads and plots an initial value, then registers COV. Datapoints with CovType None only
        /// get their curve enabled and rely on forced reads. A registration failure disables the
        /// curve.
        /// </summary>
        private void RegisterCov(TrendDatapoint dp)
        {
            // Returns at once when offline, when the curve is disabled, before trending has
            // started, or without a connection.
            if (!this.Online || !dp.CurveEnabled || !this._viewer.TrendingStarted || (this._viewer.DbConnection == null))
            {
                return;
            }

            // set curve to initial value
            this.InitializeDatapointValue(dp);

            // register datapoint
            try
            {
                if (dp.Covtype != CovType.None)
                {
                    // The thresholds are passed in object variables because the COM call takes
                    // them by reference.
                    object param3 = dp.Cov1;
                    object param4 = dp.Cov2;

                    this._cov.RegisterSecurity(dp.ObjectId.ToString(), ref param3, ref param4, this.SecurityLevel);
                }

                // Reached only when registration did not throw, or was not needed for CovType
                // None.
                this._viewer.SetCurveEnabled(dp.CurveNumber, true);
            }
            catch (Exception ex)
            {
                this._log.WriteLog(string.Format(Errors.ErrDatapointCantRegistered, dp.Description, ex.Message), LogLevel.Warn, this.Text);

                // switch off
                this._viewer.SetCurveEnabled(dp.CurveNumber, false);
            }
        }

        /// <summary>
        /// Unregisters the datapoint from COV when online and disables its curve in the viewer.
        /// CurveEnabled is changed only on the object here; the caller saves it.
        /// </summary>
        private void UnregisterCov(TrendDatapoint dp)
        {
            if (this._viewer.DbConnection != null)
            {
                // unregister datapoint
                if (this.Online)
                {
                    try
                    {
                        // Datapoints with CovType None were never registered, so nothing is
                        // unregistered for them.
                        if (dp.Covtype != CovType.None)
                        {
                            this._cov.Unregister(dp.ObjectId.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        this._log.WriteLog(string.Format(Errors.ErrDatapointCantUnRegistered, dp.Description, ex.Message), LogLevel.Warn, this.Text);
                    }
                }

                // update scope control
                dp.CurveEnabled = false;
                // Runs offline too, so the curve is hidden even when no unregister call is made.
                this._viewer.SetCurveEnabled(dp.CurveNumber, false);
            }
        }

        /// <summary>
        /// Plots initial values for enabled datapoints, then registers each enabled one that has a
        /// COV type. A datapoint that fails is disabled and saved, and one summary error is logged
        /// after the loop.
        /// </summary>
        private void RegisterCov()
        {
            // set value to initial values
            this.InitializeDatapointsValues();

            // InitializeDatapointsValues above checks Online itself, so the initial plot and the
            // registration share the same preconditions.
            if (this.Online && (this._viewer.DbConnection != null))
            {
                var datapoints = TrendDatapoint.GetAll(this._viewer.DbConnection);
                var checkError = false;

                // register datapoints
                foreach (var datapoon in datapoints.Where(dp => dp.CurveEnabled && (dp.Covtype != CovType.None)))
                {
                    try
                    {
                        object param3 = datapoon.Cov1;
                        object param4 = datapoon.Cov2;

                        this._cov.RegisterSecurity(datapoon.ObjectId.ToString(), ref param3, ref param4, this.SecurityLevel);
                    }
                    catch (Exception ex)
                    {
                        checkError = true;
                        datapoon.CurveEnabled = false;
                        // The disabled state is written back, so the list and the next start see
                        // the datapoint as off.
                        datapoon.Update(this._viewer.DbConnection);
                        this._log.WriteLog(string.Format(Errors.ErrDatapointCantRegistered, datapoon.Description, ex.Message), LogLevel.Warn, this.Text);
                    }
                }

                if (checkError)
                {
                    var message = string.Format("At least one datapoint cannot be registered!{0}check Protocol.", Environment.NewLine);
                    this._log.WriteLog(message, LogLevel.Error, this.Text);
                }
            }
        }

        /// <summary>
        /// Pushes each datapoint's CurveEnabled from the database to the viewer and to the list
        /// check boxes.
        /// </summary>
        private void InitTrendCurves()
        {
            if (this._viewer.DbConnection != null)
            {
                // viewer
                var datapoints = TrendDatapoint.GetAll(this._viewer.DbConnection);
                foreach (var dp in datapoints)
                {
                    this._viewer.SetCurveEnabled(dp.CurveNumber, dp.CurveEnabled);
                }

                // list view
                foreach (var item in this.lvDataPoints.Items.Cast<ListViewItem>())
                {
                    // Each list item is matched to its row by the Id stored in Tag.
                    var dp = new TrendDatapoint { Id = (int)item.Tag };
                    if (dp.GetById(this._viewer.DbConnection))
                    {
                        // Setting Checked raises lvDataPoints_ItemCheck, which returns at once
                        // while _init is true.
                        item.Checked = dp.CurveEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any profile file in the input folder has a config name equal to
        /// strProfile, ignoring case. The selected profile's own file is searched too.
        /// </summary>
        private bool CheckProfile(string strProfile)
        {
            var check = false;

            var profiles = Directory.GetFiles(this._inputDir, string.Format("TrendConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
            if (profiles.Length > 0)
            {
                foreach (var profile in profiles)
                {
                    // Files are opened one by one and closed by using; the search stops at the
                    // first match.
                    using (var db = new DatabaseProvider(profile))
                    {
                        var config = new TrendConfig();
                        if (config.Get(db) && string.Equals(config.Name, strProfile, StringComparison.CurrentCultureIgnoreCase))
                        {
                            check = true;
                            break;
                        }
                    }
                }
            }

            return check;
        }

        /// <summary>
        /// Returns the controller time in days, or 0 when the read fails or is flagged invalid.
        /// Callers treat anything at or below double.Epsilon as "no time".
        /// </summary>
        private double GetTime()
        {
            var valid = false;
            double time = 0;

            try
            {
                object valid2 = false;
                object state = 0;
                // The returned time is day-based; elsewhere differences are multiplied by
                // MillisecondsDay to get milliseconds.
                time = this._obh.ReadTimeOA(0, ref valid2, ref state);
                this._info.ErrorFromState(Convert.ToInt32(state), this.Language);

                valid = Convert.ToBoolean(valid2);
            }
            catch (COMException ex)
            {
                // ErrorCode is an int, and the cast to uint lets it be compared with the hex
                // literals below.
                uint index = (uint)ex.ErrorCode;
                // These three COM error codes are expected and are not logged. Any other COM error
                // is logged.
                if ((index != 0x80040401) && (index != 0x80040407) && (index != 0x80040503))
                {
                    this._log.WriteLog(string.Format("Cannot read time={0}.", ex.Message), LogLevel.Error, this.Text);
                }
            }

            // A time read with valid false is dropped as well, even when the call returned a
            // value.
            if (!valid)
            {
                return 0;
            }

            return time;
        }

        /// <summary>
        /// Adds one datapoint and, when the add succeeds, rebuilds both lists and refreshes the
        /// viewer.
        /// </summary>
        private bool AddDataPointToConfiguration(ObjectId objectId)
        {
            // update control
            if (this.AddDataPointToConfigurationInt(objectId))
            {
                // Runs only when the add returned true, so rejected datapoints leave the lists as
                // they are.
                this.UpdateDatapoints();
                this.UpdateYScales();
                this._viewer.UpdateControl();
            }

            // Always returns true, so callers mark the control modified even when the add was
            // rejected.
            return true;
        }

        /// <summary>
        /// Checks the object id, duplicates and data type, names the datapoint, attaches it to the
        /// y-scale for its dimension and inserts it into the current profile. With update true it
        /// also plots and registers it. Returns false when a check rejects it and true otherwise,
        /// including for an invalid object id.
        /// </summary>
        private bool AddDataPointToConfigurationInt(ObjectId objectId, bool bCheckDatatype = true, bool update = true)
        {
            if (ObjectId.IsValid(objectId))
            {
                // May create and select a new profile when none exists.
                var objectProfile = this.CheckProfile(); // current profile
                // Member instance data sets the dimension: EnumType 1 takes its EnumText, and any
                // other value gives "-".
                var memberInstanceData = this.ObjectInstanceDataDefault.Get(objectId); // memberytype description
                if (memberInstanceData == null)
                {
                    this._log.WriteLog(string.Format(Errors.ErrAddDatapoint, objectId), LogLevel.Warn, this.Text);
                    return false;
                }

                var valueText = ((memberInstanceData.EnumType == 1) ? memberInstanceData.EnumText : "-");
                var dp = new TrendDatapoint { ObjectId = objectId };
                // A true result from CheckObjectId means a datapoint with this object id is
                // already stored, so the add is refused.
                if (dp.CheckObjectId(this._viewer.DbConnection))
                {
                    this._log.WriteLog(string.Format(Errors.ErrDatapointExists, objectId), LogLevel.Warn, this.Text);
                    return false;
                }

                // The description is built as object name, ':' and member name from the language
                // mapping.
                dp.Description = this._mapping.QueryObjectName(dp.ObjectId, true) + ":" + this._mapping.QueryMemberName(dp.ObjType, dp.MemberId);
                var memberDescription = this.ObjectTypeDescription.Get(dp.ObjType, dp.MemberId);
                if (memberDescription == null)
                {
                    this._log.WriteLog(string.Format(Errors.ErrUnableToGetMemberDescForDP, dp.Description), LogLevel.Warn, this.Text);
                    return false;
                }

                // Data type and COV type come from the member description and decide the scalar
                // check and COV registration.
                dp.Datatype = memberDescription.GetEnumDataType();
                dp.Covtype = memberDescription.CovType;

                // Only scalar members can be trended. bCheckDatatype false suppresses the log when
                // pasting a whole profile.
                if (!MemberDescription.IsScalarDataType(dp.Datatype)) // check valid datatype
                {
                    if (bCheckDatatype)
                    {
                        this._log.WriteLog(string.Format(Errors.ErrDatapointCantRegisterNotScalar, dp.Description, dp.Datatype), LogLevel.Error, this.Text);
                    }

                    return false;
                }

                // look if there is existing entry with this object id
                var dpObj = new TrendDatapoint
                {
                    ObjectId = dp.ObjectId,
                    Covtype = dp.Covtype
                };

                // Another datapoint with the same object id and COV type supplies its thresholds,
                // so both share one COV registration.
                if (dpObj.GetByObjectIdCov(this._viewer.DbConnection))
                {
                    dp.Cov1 = dpObj.Cov1;
                    dp.Cov2 = dpObj.Cov2;
                    dp.Covtype = dpObj.Covtype;
                }

                dp.Dimension = valueText;
                // Datapoints with the same dimension share one y-scale; a new dimension creates a
                // new scale.
                var yScale = this.GetYScaleForDatapoint(dp.Dimension);
                dp.IdYScale = yScale.Id;
                // The viewer sets up the curve for this datapoint and scale before the row is
                // written.
                this._viewer.EvalCurve(dp, yScale);

                // write to database
                dp.Insert(this._viewer.DbConnection, objectProfile.Id);
                // With update false, the caller refreshes lists and starts trending after a batch
                // of adds.
                if (update)
                {
                    // register in viewer
                    this._viewer.UpdateViewerCurve(dp);
                    // Adding a datapoint starts trending when it was not running yet.
                    if (!this._viewer.TrendingStarted)
                    {
                        this.StartInternal();
                    }

                    if (this.Online && this._viewer.TrendingStarted)
                    {
                        this.RegisterCov(dp);
                    }
                    else
                    {
                        // When offline, or when trending could not start, the curve is only
                        // enabled in the viewer.
                        this._viewer.SetCurveEnabled(dp.CurveNumber, true);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts a drag only for Unicode text that parses to a valid object id whose member is
        /// scalar. The drag effect shows whether the drop will be accepted.
        /// </summary>
        private DragDropEffects IsDatapointValidForTrendconfiguration(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                var data = e.Data.GetData(DataFormats.UnicodeText).ToString();
                var objId = global::EvveDex.Functions.GetObjectIdFromData(data);
                if (ObjectId.IsValid(objId))
                {
                    var memberDescription = this.ObjectTypeDescription.Get(objId.Type, objId.MemberId);
                    if ((memberDescription != null) && memberDescription.IsScalarDataType())
                    {
                        return DragDropEffects.All;
                    }
                }
            }

            return DragDropEffects.None;
        }

        /// <summary>
        /// Parses the dropped text into one object id, adds it and sets Modified.
        /// </summary>
        private void HandleDatapointDragDropForTrendconfiguration(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                var data = e.Data.GetData(DataFormats.UnicodeText) as string;
                var objId = global::EvveDex.Functions.GetObjectIdFromData(data);
                // AddDataPointToConfiguration returns true in every case, so Modified is set after
                // any drop of text.
                if (this.AddDataPointToConfiguration(objId))
                {
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Returns false only on Cancel. No continues without saving. Yes saves and clears the
        /// modified flag.
        /// </summary>
        private bool HandleSavingCurrentTrendProfile()
        {
            // trend configuration is modified and not saved  >>> ask for saving changes
            if (this.Modified)
            {
                // Cancel is the default button, so pressing Enter keeps the current profile as it
                // is.
                var result = MessageBox.Show(Strings.TrendConfigSaveQuestion, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                switch (result)
                {
                    case DialogResult.Cancel:
                        return false;
                    case DialogResult.Yes:
                        this.Save();
                        // Setting Modified to false makes OnControlModified skip the event, so
                        // ControlModified is raised here directly with false.
                        this.Modified = false;
                        if (this.ControlModified != null)
                        {
                            this.ControlModified(this, new ModifiedEventArgs(false));
                        }

                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads one datapoint's current value with the profile's unit, then plots it (and records
        /// it while recording) at the controller time, adjusted to follow the last stored point.
        /// </summary>
        private void InitializeDatapointValue(TrendDatapoint dp)
        {
            if (dp.CurveEnabled && (this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                var profile = this.cbxProfiles.Items[this.Profile] as TrendConfig;
                // Get reloads the profile from the database; a failed read skips the value
                // entirely.
                if ((profile != null) && profile.Get(this._viewer.DbConnection))
                {
                    if (profile.EngUnit == RainbowUnitSystemType_t.rainbowUnitSystemNone)
                    {
                        profile.EngUnit = this.GetCurrentEngUnit();
                    }

                    object valid = 0;
                    var rawValue = this._obh.ReadMemberSecurity(dp.ObjectId.ToString(), -1, this.SecurityLevel, profile.EngUnit, ref valid);
                    var value = rawValue is string ? ConvertString.ToDouble(rawValue.ToString()) : Convert.ToDouble(rawValue);

                    var check = Convert.ToInt32(valid);
                    // A valid flag of 0 means the read succeeded. Any other value skips both the
                    // plot and the record.
                    if (check == 0)
                    {
                        // GetTime returns 0 on failure. With an earlier point stored, the
                        // adjustment below then places this one 1 ms after it; for example, a last
                        // time of 0.5 gives 0.5 + 1.157e-8.
                        var time = this.GetTime();

                        // last update
                        var id = dp.ObjectId;
                        var adjustedTime = time;
                        Tuple<double, double> lastUpdate;
                        // If the new time is not later than the last one stored for this object,
                        // it is placed 1 ms after the last one. For example, last 0.5 and new 0.5
                        // gives 0.5 + 1.157e-8. This keeps stored and plotted points in strictly
                        // ascending time.
                        if (this._lastUpdates.TryGetValue(id, out lastUpdate))
                        {
                            // Math.Sign >= 0 covers both equal and earlier times.
                            if (Math.Sign(lastUpdate.Item1 - time) >= 0)
                            {
                                adjustedTime = lastUpdate.Item1 + AdjustMilliseconds;
                            }
                        }

                        if (this._viewer.RecordStarted)
                        {
                            var tvalue = new TrendValue(value, adjustedTime);
                            try
                            {
                                tvalue.Insert(this._viewer.DbConnection, dp.Id);
                            }
                            catch (SqlCeException ex)
                            {
                                this._log.WriteLog("InitializeDatapointValue", LogLevel.Debug, this.Text);
                                this._log.WriteLog(string.Format(Errors.ErrTrendWriteValue, dp.Description, ex.Message), LogLevel.Warn, this.Text);
                                // Recording is switched off at the first failed insert, so later
                                // values are only plotted, not stored.
                                this._viewer.RecordStarted = false;
                            }
                        }

                        this._viewer.SetCurveValue(dp.CurveNumber, adjustedTime, value);
                        // The stored pair is what UpdateLastValues repeats and what later reads
                        // must come after.
                        this._lastUpdates[id] = new Tuple<double, double>(adjustedTime, value);

                        // A successful read turns the viewer timer on, and the forced timer on if
                        // its box is checked.
                        this.timerUpdateViewer.Enabled = true;
                        this.timerForceUpdate.Enabled = this.chkForceUpdateEach.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the read, adjust, record and plot steps of InitializeDatapointValue for every
        /// enabled datapoint, with one controller time read for all of them.
        /// </summary>
        private void InitializeDatapointsValues()
        {
            if (this.Online && (this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                // get unit
                var profile = this.cbxProfiles.Items[this.Profile] as TrendConfig;
                if ((profile != null) && profile.Get(this._viewer.DbConnection))
                {
                    if (profile.EngUnit == RainbowUnitSystemType_t.rainbowUnitSystemNone)
                    {
                        profile.EngUnit = this.GetCurrentEngUnit();
                    }

                    // The clock is read once before the loop, so every point starts from the same
                    // time before adjustment.
                    var time = this.GetTime();
                    var datapoints = TrendDatapoint.GetAll(this._viewer.DbConnection);
                    foreach (var dp in datapoints.Where(dp => dp.CurveEnabled))
                    {
                        var id = dp.ObjectId;
                        var adjustedTime = time;
                        Tuple<double, double> lastUpdate;
                        if (this._lastUpdates.TryGetValue(id, out lastUpdate))
                        {
                            if (Math.Sign(lastUpdate.Item1 - time) >= 0)
                            {
                                adjustedTime = lastUpdate.Item1 + AdjustMilliseconds;
                            }
                        }

                        object valid = 0;
                        var rawValue = this._obh.ReadMemberSecurity(id.ToString(), -1, this.SecurityLevel, profile.EngUnit, ref valid);
                        var value = rawValue is string ? ConvertString.ToDouble(rawValue.ToString()) : Convert.ToDouble(rawValue);

                        var check = Convert.ToInt32(valid);
                        // Unlike InitializeDatapointValue, a successful read here does not change
                        // the timers.
                        if (check == 0)
                        {
                            if (this._viewer.RecordStarted)
                            {
                                var tvalue = new TrendValue(value, adjustedTime);
                                try
                                {
                                    tvalue.Insert(this._viewer.DbConnection, dp.Id);
                                }
                                catch (SqlCeException ex)
                                {
                                    this._log.WriteLog("InitializeDatapointsValues", LogLevel.Debug, this.Text);
                                    this._log.WriteLog(string.Format(Errors.ErrTrendWriteValue, dp.Description, ex.Message), LogLevel.Warn, this.Text);
                                    this._viewer.RecordStarted = false;
                                }
                            }

                            this._viewer.SetCurveValue(dp.CurveNumber, adjustedTime, value);
                            this._lastUpdates[id] = new Tuple<double, double>(adjustedTime, value);
                        }
                    }
                }
            }
        }
        #endregion

        #region Viewer Methods
        /// <summary>
        /// Any viewer change marks the control as modified, subject to the ControlModified
        /// handlers.
        /// </summary>
        private void ViewerControlModified(object sender, ModifiedEventArgs e)
        {
            this.Modified = true;
        }

        /// <summary>
        /// Handles viewer requests: start and stop trending, start and stop recording, and list
        /// refresh. For the unit and granularity requests it returns the answer in e.Data.
        /// </summary>
        private void ViewerControlInformation(object sender, InformationEventArgs e)
        {
            var information = (TrendViewerControl.Information)e.State;
            switch (information)
            {
                case TrendViewerControl.Information.Start:
                    this.StartInternal();
                    break;
                case TrendViewerControl.Information.Stop:
                    this.StopInternal();
                    break;
                case TrendViewerControl.Information.RecordStart:
                    this.StartStopRecord(true);
                    break;
                case TrendViewerControl.Information.RecordStop:
                    this.StartStopRecord(false);
                    break;
                case TrendViewerControl.Information.Update:
                    this.UpdateDatapoints();
                    this.UpdateYScales();
                    break;
                case TrendViewerControl.Information.EngUnit:
                    // The viewer receives the resolved unit, not the raw EngineeringUnit value.
                    e.Data = this.GetCurrentEngUnit();
                    break;
                case TrendViewerControl.Information.Granularity:
                    // The granularity comes from the text box, parsed as an unsigned 16-bit value.
                    e.Data = ConvertString.ToUInt16(this.tbGranularity.Text, 0);
                    break;
            }
        }

        /// <summary>
        /// Viewer text, warnings and errors are logged at Info, Warn and Error, under this
        /// control's Text.
        /// </summary>
        private void ViewerControlText(object sender, ErrorMessageEventArgs e)
        {
            this._log.WriteLog(e.Text, LogLevel.Info, this.Text);
        }

        private void ViewerControlWarning(object sender, ErrorMessageEventArgs e)
        {
            this._log.WriteLog(e.Text, LogLevel.Warn, this.Text);
        }

        private void ViewerControlError(object sender, ErrorMessageEventArgs e)
        {
            this._log.WriteLog(e.Text, LogLevel.Error, this.Text);
        }
        #endregion

        #region COV Notification
        /// <summary>
        /// Entry point for COV notifications from the COM event sink. It converts the payload to
        /// ObjectCovData and hands it to CovUpdate on the UI thread.
        /// </summary>
        private void CovUpdateMultiple(object objInstDataCov)
        {
            // Notifications are dropped while the viewer is initialising.
            if (this._viewer.Init)
            {
                return;
            }

            // The payload is converted before marshalling, so the queued update captures the
            // converted data rather than the COM object.
            var covInfo = RainbowComponents.Functions.GetCovData(objInstDataCov);
            var ocd = new ObjectCovData(covInfo, null);

            Action update = () => this.CovUpdate(ocd);

            // COV notifications may arrive on a non-UI thread. The update is marshalled with
            // BeginInvoke, so it runs asynchronously after this returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(update);
            }
            else
            {
                update();
            }
        }

        /// <summary>
        /// For each notified object that matches a datapoint in the open profile: converts the
        /// value, moves its time after the last point, records it while recording, then plots it
        /// and stores it in _lastUpdates.
        /// </summary>
        private void CovUpdate(ObjectCovData ocd)
        {
            var list = ocd.List;
            // Notifications that arrive after the database was released are dropped, including
            // ones queued by BeginInvoke before the release.
            if ((this._viewer.DbConnection == null) || (list == null))
            {
                return;
            }

            foreach (var item in list)
            {
                var id = item.ObjectId;
                var dp = new TrendDatapoint { ObjectId = id };
                // GetByObjectId finds the datapoint row; objects that are not in this profile are
                // ignored.
                if (dp.GetByObjectId(this._viewer.DbConnection))
                {
                    var value = item.Value;
                    // The notification carries its own time, so plotted points use the time
                    // delivered with each change.
                    var time = item.Time;
                    var dvalue = value is string ? ConvertString.ToDouble(value.ToString()) : Convert.ToDouble(value);

                    // last update
                    var adjustedTime = time;
                    Tuple<double, double> lastUpdate;
                    if (this._lastUpdates.TryGetValue(id, out lastUpdate))
                    {
                        // For example, two notifications both stamped 0.25 place the second one at
                        // 0.25 + 1.157e-8.
                        if (Math.Sign(lastUpdate.Item1 - time) >= 0)
                        {
                            adjustedTime = lastUpdate.Item1 + AdjustMilliseconds;
                        }
                    }

                    if (this._viewer.RecordStarted)
                    {
                        var tvalue = new TrendValue(dvalue, adjustedTime);
                        try
                        {
                            tvalue.Insert(this._viewer.DbConnection, dp.Id);
                        }
                        catch (SqlCeException ex)
                        {
                            this._log.WriteLog("CovUpdate", LogLevel.Debug, this.Text);
                            this._log.WriteLog(string.Format(Errors.ErrTrendWriteValue, dp.Description, ex.Message), LogLevel.Warn, this.Text);
                            // As in the other write paths, recording stops at the first failed
                            // insert.
                            this._viewer.RecordStarted = false;
                        }
                    }

                    this._viewer.SetCurveValue(dp.CurveNumber, adjustedTime, dvalue);
                    this._lastUpdates[id] = new Tuple<double, double>(adjustedTime, dvalue);
                }
            }
        }

        /// <summary>
        /// Handles a lost COV connection by stopping trending on the UI thread.
        /// </summary>
        private void CovKeepAliveError(int handle)
        {
            // Cleared right away, before the marshalled stop runs, so a later StartCov can open
            // COV again.
            this._covstart = false;

            // Like CovUpdateMultiple, the work is queued to the UI thread when called from another
            // thread.
            Action update = this.CovKeepAliveDead;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(update);
            }
            else
            {
                update();
            }
        }

        private void CovKeepAliveDead()
        {
            this._log.WriteLog("COV keep alive dead.", LogLevel.Warn, this.Text);

            // TrendingStarted is cleared before StopInternal, so StopInternal skips closing COV.
            // Record-stop markers and the timer shutdown still happen.
            this._viewer.TrendingStarted = false;
            this.StopInternal();
        }

        /// <summary>
        /// Repeats each enabled curve's last value at the current controller time when it has not
        /// changed for about one tick. This keeps flat signals drawn up to now. For example, with
        /// an interval of 2000 and a time read of 30 ms, the threshold is 2000 − 30 − 100 = 1870
        /// ms.
        /// </summary>
        private void UpdateLastValues(double interval)
        {
            if ((this._viewer.DbConnection == null) || (this.Profile < 0) || (this.Profile >= this.cbxProfiles.Items.Count))
            {
                return;
            }

            // The stopwatch times only the clock read.
            var stopwatch = Stopwatch.StartNew();
            var time = this.GetTime();
            // GetTime returns 0 for an invalid time. Nothing is drawn without a valid time.
            if (time <= double.Epsilon)
            {
                return;
            }

            stopwatch.Stop();
            var elapsedTime = stopwatch.ElapsedMilliseconds;
            // The time spent reading the clock is subtracted so the threshold reflects the real
            // gap since the last point.
            interval -= elapsedTime;
            interval -= UpdateLastGap;

            var datapoints = TrendDatapoint.GetAll(this._viewer.DbConnection);
            foreach (var dp in datapoints.Where(dp => dp.CurveEnabled))
            {
                var id = dp.ObjectId;
                Tuple<double, double> lastUpdate;
                // Datapoints with no earlier value have nothing to repeat and are skipped.
                if (this._lastUpdates.TryGetValue(id, out lastUpdate))
                {
                    var lastTime = lastUpdate.Item1;
                    var lastValue = lastUpdate.Item2;
                    // A difference in days times MillisecondsDay gives milliseconds. For example,
                    // 0.00003 days is 2,592 ms, above a threshold of 1,870 ms, so the last value
                    // is repeated.
                    var curTdiff = (time - lastTime) * MillisecondsDay;
                    if (curTdiff >= interval)
                    {
                        lastTime = time;
                        // The repeated point is plotted and stored in _lastUpdates but not written
                        // to the database.
                        this._viewer.SetCurveValue(dp.CurveNumber, lastTime, lastValue);
                        this._lastUpdates[id] = new Tuple<double, double>(lastTime, lastValue);
                    }
                }
            }
        }

        /// <summary>
        /// Force-reads every enabled datapoint whose last point is at least one interval old, and
        /// plots or records the fresh value. Datapoints that never received a value are skipped.
        /// Read errors are logged per datapoint and do not stop the loop.
        /// </summary>
        private void UpdateValues(double interval)
        {
            // check valid connection and valid profile
            var profile = this.cbxProfiles.SelectedItem as TrendConfig;
            // The profile comes from SelectedItem here, not from Profile.
            if ((this._viewer.DbConnection == null) || (profile == null) || !profile.Get(this._viewer.DbConnection))
            {
                return;
            }

            if (profile.EngUnit == RainbowUnitSystemType_t.rainbowUnitSystemNone)
            {
                // The resolved unit is set only on this in-memory profile and is used for the
                // reads below.
                profile.EngUnit = this.GetCurrentEngUnit();
            }

            // get time
            var time = this.GetTime();
            if (time <= double.Epsilon)
            {
                return;
            }

            var datapoints = TrendDatapoint.GetAll(this._viewer.DbConnection);
            foreach (var dp in datapoints.Where(dp => dp.CurveEnabled))
            {
                var id = dp.ObjectId;
                Tuple<double, double> lastUpdate;
                if (!this._lastUpdates.TryGetValue(id, out lastUpdate))
                {
                    continue;
                }

                var lastTime = lastUpdate.Item1;
                // For example, with a 10,000 ms interval, a point 0.0001 days old (8,640 ms) is
                // skipped, and one 0.0002 days old (17,280 ms) is read.
                var curTdiff = (time - lastTime) * MillisecondsDay;
                if (curTdiff < interval)
                {
                    continue;
                }

                // Each value read in this pass is stamped with the controller time taken before
                // the loop.
                lastTime = time;
                try
                {
                    object valid = 0;
                    var rawValue = this._obh.ReadMemberSecurity(id.ToString(), -1, this.SecurityLevel, profile.EngUnit, ref valid);
                    var value = rawValue is string ? ConvertString.ToDouble(rawValue.ToString()) : Convert.ToDouble(rawValue);

                    var check = Convert.ToInt32(valid);
                    // A valid flag other than 0 leaves both the curve and _lastUpdates untouched,
                    // so the datapoint is tried again on the next tick.
                    if (check == 0)
                    {
                        if (this._viewer.RecordStarted)
                        {
                            // No 1 ms adjustment is needed here, because the time is only used
                            // when it is at least one interval after the last point.
                            var tvalue = new TrendValue(value, lastTime);
                            try
                            {
                                tvalue.Insert(this._viewer.DbConnection, dp.Id);
                            }
                            catch (SqlCeException ex)
                            {
                                this._log.WriteLog("UpdateValues", LogLevel.Debug, this.Text);
                                this._log.WriteLog(string.Format(Errors.ErrTrendWriteValue, dp.Description, ex.Message), LogLevel.Warn, this.Text);
                                this._viewer.RecordStarted = false;
                            }
                        }

                        this._viewer.SetCurveValue(dp.CurveNumber, lastTime, value);
                        this._lastUpdates[id] = new Tuple<double, double>(lastTime, value);
                    }
                }
                catch (Exception ex)
                {
                    // A read that throws is logged for this datapoint, and the loop goes on to the
                    // next one.
                    this._log.WriteLog(string.Format(Errors.ErrTrendForceUpdate, dp.ObjectId) + ex.Message, LogLevel.Warn, this.Text);
                }
            }
        }
        #endregion 

        #region Profile
        /// <summary>
        /// Enables Paste in the datapoint menu only when the clipboard holds Unicode text that
        /// parses to a valid object id.
        /// </summary>
        private bool CheckClipboardObjectId()
        {
            if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                var text = Clipboard.GetText(TextDataFormat.UnicodeText);
                var checkId = global::EvveDex.Functions.GetObjectIdFromData(text);
                return ObjectId.IsValid(checkId);
            }

            return false;
        }

        /// <summary>
        /// Builds a new profile from a list of object ids in the data. It stops trending, creates a
        /// file named with the data's prefix, resets the panel, selects the new profile, adds each
        /// id without refreshing, then refreshes once.
        /// </summary>
        private void CreateProfileFromData(string data)
        {
            string prefix;
            var objIds = global::EvveDex.Functions.GetObjectIdsFromData(data, out prefix);

            if (objIds.Count > 0)
            {
                // Trending is stopped before the new profile replaces the open database.
                this.StopInternal();

                // For example, with 2 profiles and a prefix of Pump, the first name tried is
                // Configuration2_Pump.
                var name = this.GetNewProfileName("Configuration{0}_" + prefix);
                var path = this.GetNewProfileFilePath();
                // CreateNewProfile leaves the file open. Init then releases it, and SetDatabase
                // below opens it again.
                var newProfile = this.CreateNewProfile(name, path);

                this.Init();

                // Items.Add returns the index that becomes both the selection and Profile.
                this.cbxProfiles.SelectedIndex = this.cbxProfiles.Items.Add(newProfile);
                this.Profile = this.cbxProfiles.SelectedIndex;
                this.SetDatabase();
                foreach (var objId in objIds)
                {
                    // bCheckDatatype false drops non-scalar ids without logging, and update false
                    // leaves list and viewer work to UpdateAll.
                    this.AddDataPointToConfigurationInt(objId, false, false);
                }

                this.UpdateAll();

                // Offline, StartInternal is not called, so curve enable states are not pushed to
                // the viewer here.
                if (this.Online)
                {
                    this.StartInternal();
                }

                this.Modified = true;
            }
        }

        /// <summary>
        /// Enables Paste in the profile menu when the clipboard text yields at least one object id.
        /// </summary>
        private bool CheckClipboardProfile()
        {
            if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                var text = Clipboard.GetText(TextDataFormat.UnicodeText);
                string checkPrefix;
                var checkObjIds = global::EvveDex.Functions.GetObjectIdsFromData(text, out checkPrefix);
                return checkObjIds.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// Writes a start or stop marker for each enabled datapoint at the controller time,
        /// adjusted to follow that datapoint's last point.
        /// </summary>
        private void StartStopRecord(bool start)
        {
            // start recording if not started
            if ((null != this._viewer.DbConnection) && this.Online)
            {
                // GetTime may return 0. The adjustment then places markers just after each
                // datapoint's stored last point; datapoints without one get time 0.
                var time = this.GetTime();
                var state = start ? TrendValueState.TVS_Start : TrendValueState.TVS_Stop;

                var datapoints = TrendDatapoint.GetAll(this._viewer.DbConnection);
                foreach (var dp in datapoints.Where(dp => dp.CurveEnabled))
                {
                    // last update
                    var id = dp.ObjectId;
                    var adjustedTime = time;
                    Tuple<double, double> lastUpdate;
                    if (this._lastUpdates.TryGetValue(id, out lastUpdate))
                    {
                        if (Math.Sign(lastUpdate.Item1 - time) >= 0)
                        {
                            adjustedTime = lastUpdate.Item1 + AdjustMilliseconds;
                        }
                    }

                    // insert value
                    try
                    {
                        var value = new TrendValue(state, adjustedTime);
                        // A failed marker insert is logged, but unlike value inserts it does not
                        // switch recording off.
                        value.Insert(this._viewer.DbConnection, dp.Id);
                    }
                    catch (SqlCeException ex)
                    {
                        this._log.WriteLog("StartStopRecord", LogLevel.Debug, this.Text);
                        this._log.WriteLog(string.Format(Errors.ErrTrendWriteValue, dp.Description, ex.Message), LogLevel.Warn, this.Text);
                    }

                    // Only datapoints that already have an entry get their last time advanced.
                    // Their value is kept.
                    if (lastUpdate != null)
                    {
                        this._lastUpdates[id] = new Tuple<double, double>(adjustedTime, lastUpdate.Item2);
                    }
                }
            }
        }
        #endregion

        #region Form Handler
        /// <summary>
        /// Forced reads run only while trending. The timer's own interval is how old a point must
        /// be before it is read again.
        /// </summary>
        private void timerForceUpdate_Tick(object sender, EventArgs e)
        {
            if (this._viewer.TrendingStarted)
            {
                var timer = sender as Timer;
                if (timer != null)
                {
                    this.UpdateValues(timer.Interval);
                }
            }
        }

        /// <summary>
        /// The viewer timer's interval is the base of the repeat threshold in UpdateLastValues.
        /// </summary>
        private void timerUpdateViewer_Tick(object sender, EventArgs e)
        {
            if (this._viewer.TrendingStarted)
            {
                var timer = sender as Timer;
                if (timer != null)
                {
                    this.UpdateLastValues(timer.Interval);
                }
            }
        }

        /// <summary>
        /// Switches to the chosen profile after the save prompt: resets the viewer, stops trending,
        /// opens the new database, refreshes the lists and starts trending.
        /// </summary>
        private void cbxTrendProfiles_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var combobox = sender as ComboBox;
            // Ignored during init and when the same profile is chosen again.
            if (!this._init && (combobox != null) && (combobox.SelectedIndex >= 0)
                             && (this.Profile != combobox.SelectedIndex))
            {
                // The original cursor is restored in finally, even when switching throws.
                var cursor = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // check if current profile should be saved
                    if (this.HandleSavingCurrentTrendProfile())
                    {
                        this._viewer.Initialize();
                        this.StopInternal();

                        // Profile is updated before SetDatabase, which opens the file at that
                        // index.
                        this.Profile = combobox.SelectedIndex;
                        this.SetDatabase();
                        this.UpdateAll();

                        this.StartInternal();
                    }
                    else
                    {
                        // Cancel in the save prompt restores the previous selection.
                        combobox.SelectedIndex = this.Profile;
                    }
                }
                finally
                {
                    this.Cursor = cursor;
                }
            }
        }

        private void EvalRenameProfile(string text)
        {
            // Renames only after the text was edited. A name used by another profile file is
            // rejected with a log entry. The list is reloaded either way.
            if ((this.Profile >= 0) && this._profileConfigNameChanged && !string.IsNullOrEmpty(text))
            {
                var config = this.cbxProfiles.Items[this.Profile] as TrendConfig;
                if (config != null)
                {
                    // The flag is cleared before checking, so one edit causes one rename attempt.
                    this._profileConfigNameChanged = false;

                    if (this.CheckProfile(text))
                    {
                        this._log.WriteLog(string.Format(Errors.ErrArchiveConfigExists, text), LogLevel.Error, text);
                    }
                    else
                    {
                        config.Name = text;
                        // Update writes the new name into the open profile's config row.
                        config.Update(this._viewer.DbConnection);
                    }

                    // Reloading the list reopens the selected profile and shows its stored name,
                    // whether or not the rename was accepted.
                    this.UpdateProfile();
                }
            }
        }

        /// <summary>
        /// Marks a pending rename when the typed text differs from the selected profile's name,
        /// ignoring case; blank text clears the mark. Text equal to the name leaves the mark as it
        /// was.
        /// </summary>
        private void cbxProfiles_TextUpdate(object sender, EventArgs e)
        {
            var combobox = sender as ComboBox;
            if ((combobox != null) && (this.Profile >= 0))
            {
                var config = this.cbxProfiles.Items[this.Profile] as TrendConfig;
                var text = combobox.Text.Trim();
                if ((config != null) && !string.Equals(config.Name, text, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._profileConfigNameChanged = !string.IsNullOrEmpty(text);
                }
            }
        }

        /// <summary>
        /// Leaving the box commits a pending rename.
        /// </summary>
        private void cbxProfiles_Leave(object sender, EventArgs e)
        {
            var combobox = sender as ComboBox;
            if (combobox != null)
            {
                this.EvalRenameProfile(combobox.Text.Trim());
            }
        }

        /// <summary>
        /// Pressing Return commits a pending rename.
        /// </summary>
        private void cbxProfiles_KeyDown(object sender, KeyEventArgs e)
        {
            var combobox = sender as ComboBox;
            if ((combobox != null) && (e.KeyCode == Keys.Return))
            {
                this.EvalRenameProfile(combobox.Text.Trim());
            }
        }

        /// <summary>
        /// Opening the drop-down commits a pending rename before the list is shown.
        /// </summary>
        private void cbxTrendProfiles_DropDown(object sender, EventArgs e)
        {
            var combobox = sender as ComboBox;
            if (combobox != null)
            {
                this.EvalRenameProfile(combobox.Text.Trim());
            }
        }

        /// <summary>
        /// Copy is offered for text holding a list of object ids; for other data the effect is left
        /// as it is.
        /// </summary>
        private void cbxProfiles_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                var data = e.Data.GetData(DataFormats.UnicodeText).ToString();

                string prefix;
                var objIds = global::EvveDex.Functions.GetObjectIdsFromData(data, out prefix);
                if (objIds.Count > 0)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        private void cbxProfiles_DragDrop(object sender, DragEventArgs e)
        {
            if (!this._init)
            {
                // _init blocks a second drop while one is processed and silences item-check events
                // during it.
                this._init = true;

                if (e.Data.GetDataPresent(DataFormats.UnicodeText))
                {
                    var data = e.Data.GetData(DataFormats.UnicodeText) as string;
                    // The text becomes a new profile, the same as Paste in the profile menu.
                    this.CreateProfileFromData(data);
                }

                this._init = false;
            }
        }

        /// <summary>
        /// Saves the checkbox state into the profile only when it differs from the stored
        /// ForceUpdate, then applies the timers again.
        /// </summary>
        private void chkForceUpdateEach_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            var profile = this.cbxProfiles.SelectedItem as TrendConfig;
            // The comparison with the stored value stops a write when UpdateTimer sets Checked
            // from the profile.
            if ((checkbox != null) && (profile != null) && profile.GetById(this._viewer.DbConnection) && profile.ForceUpdate != checkbox.Checked)
            {
                profile.ForceUpdate = checkbox.Checked;
                profile.Update(this._viewer.DbConnection);
                this.UpdateTimer();
            }
        }

        private void txtForceUpdateEach_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            var profile = this.cbxProfiles.SelectedItem as TrendConfig;
            if ((textbox != null) && (profile != null) && profile.GetById(this._viewer.DbConnection))
            {
                // Changing the interval always turns forced reading off, and the user must check
                // it again; the profile's own interval (set on a profile load) keeps it. The
                // checkbox is disabled for a value of 0 or less.
                if (profile.ForceUpdateTime != ConvertString.ToInt32(textbox.Text, 0))
                {
                    profile.ForceUpdateTime = ConvertString.ToInt32(textbox.Text, 0);
                    profile.ForceUpdate = false;
                    profile.Update(this._viewer.DbConnection);
                    this.chkForceUpdateEach.Checked = false;
                    this.timerForceUpdate.Enabled = false;
                }
                this.chkForceUpdateEach.Enabled = profile.ForceUpdateTime > 0;
            }
        }

        /// <summary>
        /// After the save prompt, stops trending, creates a new profile file, resets the viewer and
        /// lists, selects the new profile and saves it.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // check if current profile should be saved
            if (this.HandleSavingCurrentTrendProfile())
            {
                // Stop releases the current connection; CreateNewProfile then opens the new file.
                this.Stop();
                var newConfigName = this.GetNewProfileName("Configuration{0}");
                var newProfilePath = this.GetNewProfileFilePath();
                var profile = this.CreateNewProfile(newConfigName, newProfilePath);

                this._viewer.Initialize();
                this.UpdateAll();

                this.cbxProfiles.SelectedIndex = this.cbxProfiles.Items.Add(profile);
                this.Profile = this.cbxProfiles.SelectedIndex;

                // Set before Save. Save does not clear it, so the new profile stays marked
                // modified.
                this.Modified = true;

                // Save writes the viewer state into the new profile; offline it also compresses
                // and reopens the file.
                this.Save();
            }
        }

        /// <summary>
        /// After confirmation, stops trending and deletes the profile file, then resets the panel,
        /// reloads the profiles and restarts trending on the profile that is selected next.
        /// </summary>
        private void DeleteCurrentProfile()
        {
            if ((this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                var profile = this.cbxProfiles.Items[this.Profile] as TrendConfig;
                if (profile != null)
                {
                    // No is the default button, so Enter keeps the profile.
                    var result = MessageBox.Show(string.Format(Strings.QueryDeleteTrendProfile, profile.Name), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            this.Stop();
                            // A failing Stop or delete is logged, and the reload below still runs.
                            File.Delete(profile.Path);
                        }
                        catch
                        {
                            this._log.WriteLog(string.Format(Errors.ErrCantDeleteFile, profile.Path), LogLevel.Error, this.Text);
                        }

                        // Held through Init and the reload so item-check events are ignored.
                        this._init = true;

                        this.Init();
                        // UpdateProfile falls back to the first remaining profile, or to -1 when
                        // none is left.
                        this.UpdateProfile();
                        this.UpdateAll();

                        this.StartInternal();

                        this._init = false;
                        // With a handler attached, false is stored without raising
                        // ControlModified.
                        this.Modified = false;
                    }
                }
            }
        }
        #endregion

        #region Profile ContextMenu
        /// <summary>
        /// New is hidden in Service mode. Copy, Delete and Duplicate appear only when a profile is
        /// selected, and Paste is enabled by the clipboard content.
        /// </summary>
        private void ctxProfile_Opening(object sender, CancelEventArgs e)
        {
            this.btnNew.Visible = !this.Service;

            var visible = (this.cbxProfiles.Items.Count > 0) && (this.cbxProfiles.SelectedIndex >= 0);
            this.btnCopy.Visible = visible;
            this.btnPaste.Enabled = this.CheckClipboardProfile();
            this.mnuProfileSep2.Visible = visible;
            this.btnDelete.Visible = visible;
            this.mnuProfileSep3.Visible = visible;
            this.btnDuplicate.Visible = visible;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.DeleteCurrentProfile();
        }

        /// <summary>
        /// Copies the selected profile file to the next free path under a new name, switches to the
        /// copy and restarts trending.
        /// </summary>
        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            var profile = this.cbxProfiles.SelectedItem as TrendConfig;
            if (profile != null)
            {
                var newProfileConfig = this.GetNewProfileName("Configuration{0}");
                var newProfilePathPath = this.GetNewProfileFilePath();
                // Gives up if the new file path already exists.
                if (File.Exists(newProfilePathPath))
                {
                    return;
                }

                // check if current profile should be saved
                if (this.HandleSavingCurrentTrendProfile())
                {
                    this.Stop();
                    // Stop releases this control's connection before the file is copied.
                    File.Copy(profile.Path, newProfilePathPath);

                    // The copy keeps the source config Id, so Update writes the new name into the
                    // copied row.
                    var config = new TrendConfig
                    {
                        Path = newProfilePathPath,
                        Name = newProfileConfig,
                        Id = profile.Id
                    };
                    this.Profile = this.cbxProfiles.Items.Add(config);
                    this.cbxProfiles.SelectedIndex = this.Profile;
                    // Opens the copy as the viewer connection before its row is updated.
                    this.SetDatabase(newProfilePathPath);

                    config.Update(this._viewer.DbConnection);

                    // start trending again
                    this.Start();

                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Puts the profile name and the object id of every datapoint on the clipboard as Unicode
        /// text, using SetObjectIdsToData.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            var profile = this.cbxProfiles.SelectedItem as TrendConfig;
            if (profile != null)
            {
                var values = TrendDatapoint.GetAll(this._viewer.DbConnection);
                var objIds = values.Select(dp => dp.ObjectId);
                var data = global::EvveDex.Functions.SetObjectIdsToData(profile.Name, objIds);
                Clipboard.SetText(data, TextDataFormat.UnicodeText);
            }
        }

        /// <summary>
        /// Pasting creates a new profile from the clipboard ids through CreateProfileFromData.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                var text = Clipboard.GetText(TextDataFormat.UnicodeText);
                this.CreateProfileFromData(text);
            }
        }
        #endregion

        #region Datapoints ListView
        /// <summary>
        /// Starts in-place editing: plain text for the description and the two COV columns, and the
        /// shared drop-down filled with all y-scales for the Scale column. Other columns are not
        /// editable.
        /// </summary>
        private void lvDataPoints_SubItemClicked(object sender, ListViewEx.SubItemEventArgs e)
        {
            var subItem = e.SubItem;
            if (this.colDataPointDescription.Index == subItem)
            {
                this.lvDataPoints.StartEditing(e.Item, e.SubItem);
            }
            else if ((this.colCOV1.Index == subItem) || (this.colCOV2.Index == subItem)) // allow the editing of combo box column
            {
                // Cells showing "---" are not editable.
                if (e.Item.SubItems[e.SubItem].Text == "---")
                {
                    return;
                }

                this.lvDataPoints.StartEditing(e.Item, e.SubItem);
            }
            else if (this.colScale.Index == subItem) // allow the editing of combo box column
            {
                this._cbxEditing.Items.Clear();
                var scales = TrendYScale.GetAll(this._viewer.DbConnection);
                // Each ListItem carries the scale Id, which is read back when editing ends.
                foreach (var li in scales.Select(ys => new ListItem(ys.Id, ys.description, null)))
                {
                    this._cbxEditing.Items.Add(li);
                }

                this.lvDataPoints.StartEditing(this._cbxEditing, e.Item, e.SubItem);
            }
        }

        private void lvDataPoints_SubItemBeginEditing(object sender, ListViewEx.SubItemEventArgs e)
        {
            var item = e.Item;
            var subItem = e.SubItem;
            // The context menu is detached while editing so its shortcut keys (F2, Delete,
            // Ctrl+C/V) do not fire in the editor. It is restored at the end of editing.
            this.lvDataPoints.ContextMenuStrip = null;
            if (this.colDataPointDescription.Index == subItem)
            {
                // The description is the item text, not a subitem, so it is read from the item
                // itself.
                this._editedText = item.Text;
            }
            else if ((this.colCOV1.Index == subItem) || (this.colCOV2.Index == subItem) || (this.colScale.Index == subItem))
            {
                this._editedText = item.SubItems[e.SubItem].Text;
            }
        }

        /// <summary>
        /// Writes a changed cell back to the datapoint: description as text, COV thresholds as
        /// floats, or the chosen y-scale. It then refreshes the lists and viewer and registers the
        /// datapoint again.
        /// </summary>
        private void lvDataPoints_SubItemEndEditing(object sender, ListViewEx.SubItemEndEditingEventArgs e)
        {
            // The context menu is restored first, so it comes back even when the edit is
            // cancelled.
            this.lvDataPoints.ContextMenuStrip = this.ctxDatapoints;

            // Unchanged or blank text cancels and restores the old text.
            if ((this._editedText != (e.DisplayText ?? "")) && (e.DisplayText.Trim().Length > 0))
            {
                var dp = new TrendDatapoint
                {
                    Id = (int)e.Item.Tag
                };

                if (dp.GetById(this._viewer.DbConnection))
                {
                    var subItem = e.SubItem;
                    if (this.colDataPointDescription.Index == subItem)
                    {
                        dp.Description = e.DisplayText;
                    }
                    else if (this.colCOV1.Index == subItem)
                    {
                        float cov;
                        // The text must parse as a float; the parsed value replaces the first
                        // threshold.
                        if (ConvertString.ToSingle(e.DisplayText, out cov))
                        {
                            dp.Cov1 = cov;
                        }
                        else
                        {
                            // Invalid numbers restore the old text and leave the datapoint
                            // unchanged.
                            e.DisplayText = this._editedText;
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (this.colCOV2.Index == subItem)
                    {
                        float cov;
                        if (ConvertString.ToSingle(e.DisplayText, out cov))
                        {
                            dp.Cov2 = cov;
                        }
                        else
                        {
                            e.DisplayText = this._editedText;
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (this.colScale.Index == subItem)
                    {
                        var index = this._cbxEditing.SelectedIndex;
                        if (index < 0)
                        {
                            e.DisplayText = this._editedText;
                            e.Cancel = true;
                            return;
                        }

                        var li = this._cbxEditing.Items[index] as ListItem;
                        if (li != null)
                        {
                            var idScale = (int)li.Id;
                            // The chosen scale id is handed to the viewer together with the
                            // datapoint.
                            this._viewer.SetRelatedCurve(idScale, dp);
                        }
                    }

                    e.Cancel = false;
                }

                // Update stores the edited row before the lists are rebuilt from the database.
                dp.Update(this._viewer.DbConnection);
                this.UpdateDatapoints();
                this.UpdateYScales();
                this._viewer.UpdateViewerUserDialog();
                this._viewer.UpdateViewerCurve(dp);
                // Registers again with the new thresholds when online and trending; otherwise
                // RegisterCov returns at once.
                this.RegisterCov(dp);
            }
            else
            {
                e.DisplayText = this._editedText;
                e.Cancel = true;
            }
        }
        #endregion

        #region Y-Scales ListView
        /// <summary>
        /// Plain text editing for the description and both range limits; the Style column uses the
        /// shared drop-down filled with the interpolation style names.
        /// </summary>
        private void lvYScales_SubItemClicked(object sender, ListViewEx.SubItemEventArgs e)
        {
            var subItem = e.SubItem;
            if ((this.colYScaleDescription.Index == subItem) || (this.colYScaleRangeMin.Index == subItem) || (this.colYScaleRangeMax.Index == subItem))
            {
                this.lvYScales.StartEditing(e.Item, e.SubItem);
            }
            else if (this.colYScaleInterpolStyle.Index == subItem) // allow the editing of combo box column
            {
                this._cbxEditing.Items.Clear();
                this._cbxEditing.Items.AddRange(Enum.GetNames(typeof(enumCurveInterpolStyle)).Select(i => i.Substring(3)).ToArray());
                // The third style name is removed from the choices.
                this._cbxEditing.Items.RemoveAt(2); // remove dotted
                this.lvYScales.StartEditing(this._cbxEditing, e.Item, e.SubItem);
            }
        }

        /// <summary>
        /// Range cells start from the invariant-culture form of the stored number, which the
        /// end-editing handler compares against.
        /// </summary>
        private void lvYScales_SubItemBeginEditing(object sender, ListViewEx.SubItemEventArgs e)
        {
            var scale = new TrendYScale
            {
                Id = (int)e.Item.Tag
            };

            if (scale.GetById(this._viewer.DbConnection))
            {
                var subItem = e.SubItem;
                if (this.colYScaleDescription.Index == subItem)
                {
                    this._editedText = e.Item.Text;
                    return;
                }

                if (this.colYScaleRangeMin.Index == subItem)
                {
                    this._editedText = scale.rangeMin.ToString(CultureInfo.InvariantCulture);
                    return;
                }

                if (this.colYScaleRangeMax.Index == subItem)
                {
                    this._editedText = scale.rangeMax.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Applies a changed y-scale cell: description, minimum or maximum parsed as double, or a
        /// new style index. On a successful update it refreshes the lists and viewer and marks the
        /// control modified.
        /// </summary>
        private void lvYScales_SubItemEndEditing(object sender, ListViewEx.SubItemEndEditingEventArgs e)
        {
            if (this._editedText != (e.DisplayText ?? ""))
            {
                // Cancelled by default. Only a successful database update accepts the edit.
                e.Cancel = true;

                // Blank text keeps the cancel set above.
                if (!string.IsNullOrWhiteSpace(e.DisplayText))
                {
                    var rescale = false;
                    var scale = new TrendYScale { Id = (int)e.Item.Tag };

                    if (scale.GetById(this._viewer.DbConnection))
                    {
                        var subItem = e.SubItem;
                        if (this.colYScaleDescription.Index == subItem)
                        {
                            scale.description = e.DisplayText;
                        }
                        else if (this.colYScaleRangeMin.Index == subItem)
                        {
                            double min;
                            if (ConvertString.ToDouble(e.DisplayText, out min))
                            {
                                scale.rangeMin = min;
                            }
                            else
                            {
                                // Unparsable numbers leave the edit cancelled and the scale
                                // untouched.
                                return;
                            }
                        }
                        else if (this.colYScaleRangeMax.Index == subItem)
                        {
                            double max;
                            if (ConvertString.ToDouble(e.DisplayText, out max))
                            {
                                scale.rangeMax = max;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (this.colYScaleInterpolStyle.Index == subItem)
                        {
                            // A different index sets rescale, so UpdateViewerCurves runs after the
                            // update.
                            if ((int)scale.interpolStyle != this._cbxEditing.SelectedIndex)
                            {
                                scale.interpolStyle = (enumCurveInterpolStyle)this._cbxEditing.SelectedIndex;
                                rescale = true;
                            }
                        }

                        // If Update fails, the edit stays cancelled and the lists are not rebuilt.
                        if (scale.Update(this._viewer.DbConnection))
                        {
                            this.UpdateYScales();
                            this.UpdateDatapoints();
                            this._viewer.UpdateViewerYScale(scale);
                            this._viewer.UpdateRange(scale);
                            if (rescale)
                            {
                                this._viewer.UpdateViewerCurves();
                            }

                            this.Modified = true;
                            e.Cancel = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region Drag & Drop
        /// <summary>
        /// _init is raised while the drop is handled, so check changes during the add are ignored.
        /// </summary>
        private void lvDataPoints_DragDrop(object sender, DragEventArgs e)
        {
            this._init = true;

            this.HandleDatapointDragDropForTrendconfiguration(e);

            this._init = false;
        }

        /// <summary>
        /// Uses the same check as the drag over the whole control.
        /// </summary>
        private void lvDataPoints_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = this.IsDatapointValidForTrendconfiguration(e);
        }
        #endregion

        #region Datapoints ListView
        /// <summary>
        /// Turns a datapoint's curve on or off when its box is toggled. Online, it registers or
        /// unregisters COV and takes the final state from the viewer; offline, it only sets the
        /// viewer curve. The result is saved, and Modified is set when the stored state changed.
        /// </summary>
        private void lvDataPoints_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var changed = false;

            // skip this if event was called during initialization, only
            if (this._init)
            {
                return;
            }

            var lv = sender as ListViewEx.ListViewEx;
            if ((lv == null) || (this.Profile < 0) || (this.Profile >= this.cbxProfiles.Items.Count))
            {
                return;
            }

            // The item's Tag is the datapoint Id.
            var dp = new TrendDatapoint
            {
                Id = (int)lv.Items[e.Index].Tag
            };

            if (!dp.GetById(this._viewer.DbConnection))
            {
                return;
            }

            // An Indeterminate value leaves CurveEnabled as stored.
            switch (e.NewValue)
            {
                case CheckState.Checked:
                    if (!dp.CurveEnabled)
                    {
                        changed = true;
                    }

                    dp.CurveEnabled = true;
                    break;
                case CheckState.Unchecked:
                    if (dp.CurveEnabled)
                    {
                        changed = true;
                    }

                    dp.CurveEnabled = false;
                    break;
            }

            if (this.Online)
            {
                switch (e.NewValue)
                {
                    case CheckState.Checked:

                        this.RegisterCov(dp);
                        break;

                    case CheckState.Unchecked:

                        // COV is only unregistered when this is the last datapoint on the object.
                        // Otherwise only the curve is hidden, so the shared registration stays.
                        var count = dp.CheckObjectIdCov(this._viewer.DbConnection);
                        // For example, a count of 2 means another datapoint still uses the
                        // registration, so only this curve is hidden.
                        if (count < 2)
                        {
                            this.UnregisterCov(dp);
                        }
                        else
                        {
                            this._viewer.SetCurveEnabled(dp.CurveNumber, false);
                        }

                        break;
                }

                // Online, the check state follows the viewer, so a failed registration leaves the
                // item unchecked.
                dp.CurveEnabled = this._viewer.GetCurveEnabled(dp.CurveNumber);
                e.NewValue = dp.CurveEnabled ? CheckState.Checked : CheckState.Unchecked;
            }
            else
            {
                this._viewer.SetCurveEnabled(dp.CurveNumber, dp.CurveEnabled);
            }

            // Update stores the final CurveEnabled, so the database matches the check box.
            dp.Update(this._viewer.DbConnection);

            if (changed)
            {
                this.Modified = true;
            }
        }
        #endregion

        #region Docking Manager
        /// <summary>
        /// The window context menu opens at the dock control's reported position.
        /// </summary>
        private void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
        {
            this.ctxWindow.Show(e.DockControl, e.Position);
        }

        /// <summary>
        /// Remembers the window that the window commands act on.
        /// </summary>
        private void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            this._lastActivatedWindow = e.DockControl;
        }

        private void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            // Dock is offered only for floating windows. Float and Auto Hide are offered only for
            // docked ones.
            var setGui = this._lastActivatedWindow.DockSituation == DockSituation.Docked;
            this.btnDock.Visible = this._lastActivatedWindow.DockSituation == DockSituation.Floating;
            this.btnFloat.Visible = setGui;
            this.btnAutoHide.Visible = setGui;
            this.btnAutoHide.Checked = this._lastActivatedWindow.Collapsed;
        }

        /// <summary>
        /// Float expands a collapsed window before floating it.
        /// </summary>
        private void btnFloat_Click(object sender, EventArgs e)
        {
            if ((null != this._lastActivatedWindow) && (this._lastActivatedWindow.DockSituation == DockSituation.Docked))
            {
                this._lastActivatedWindow.Collapsed = false;
                this._lastActivatedWindow.OpenFloating();
            }
        }

        private void btnDock_Click(object sender, EventArgs e)
        {
            if ((null != this._lastActivatedWindow) && (this._lastActivatedWindow.DockSituation == DockSituation.Floating))
            {
                // Docks a floating window again and activates it on screen.
                this._lastActivatedWindow.OpenDocked(WindowOpenMethod.OnScreenActivate);
            }
        }

        /// <summary>
        /// Auto Hide toggles the collapsed state of the remembered window.
        /// </summary>
        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (null != this._lastActivatedWindow)
            {
                this._lastActivatedWindow.Collapsed = !this._lastActivatedWindow.Collapsed;
            }
        }
        #endregion

        #region Datapoints ContextMenu
        /// <summary>
        /// Copy, Rename and Search need exactly one selected item; Delete, Delete Values and
        /// Capture need at least one.
        /// </summary>
        private void ctxDatapoints_Opening(object sender, CancelEventArgs e)
        {
            var visible = this.lvDataPoints.SelectedItems.Count;
            this.mnuDatapointCopy.Visible = (visible == 1);
            this.mnuDatapointPaste.Enabled = this.CheckClipboardObjectId();
            this.mnuDatapointRename.Visible = (visible == 1);
            this.mnuDatapointDelete.Visible = (visible > 0);
            this.mnuDatapointDeleteValues.Visible = (visible > 0);
            this.mnuDatapointSearch.Visible = (visible == 1);
            this.mnuDatapointSep3.Visible = (visible == 1);
            this.mnuDatapointCapture.Visible = (visible > 0);
            // Capture All shares the Capture handler, which captures every datapoint when nothing
            // is selected.
            this.mnuDatapointCaptureAll.Visible = (visible == 0);

            // Delete Values is enabled when any selected datapoint has recorded values.
            var check = this.lvDataPoints.SelectedItems.Cast<ListViewItem>().Select(item => new TrendDatapoint { Id = (int)item.Tag })
                                          .Any(dp => dp.GetById(this._viewer.DbConnection) && TrendValue.CheckValue(this._viewer.DbConnection, dp.Id));

            this.mnuDatapointDeleteValues.Enabled = check;
        }

        /// <summary>
        /// Copies the object id text of the single selected datapoint; Paste reads it back through
        /// GetObjectIdFromData.
        /// </summary>
        private void mnuDatapointCopy_Click(object sender, EventArgs e)
        {
            if (this.lvDataPoints.SelectedItems.Count == 1)
            {
                var selectedItem = this.lvDataPoints.SelectedItems[0];
                var dp = new TrendDatapoint
                {
                    Id = (int)selectedItem.Tag
                };

                if (dp.GetById(this._viewer.DbConnection))
                {
                    var objId = dp.ObjectId;

                    Clipboard.SetText(objId.ToString(), TextDataFormat.UnicodeText);
                }
            }
        }

        /// <summary>
        /// Adds the clipboard object id to the current profile, the same as a drop.
        /// </summary>
        private void mnuDatapointPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                var text = Clipboard.GetText(TextDataFormat.UnicodeText);
                var objId = global::EvveDex.Functions.GetObjectIdFromData(text);

                if (this.AddDataPointToConfiguration(objId))
                {
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Opens the description cell for editing, the same path as a click on that column.
        /// </summary>
        private void mnuDatapointRename_Click(object sender, EventArgs e)
        {
            if (this.lvDataPoints.SelectedItems.Count == 1)
            {
                this.lvDataPoints.StartEditing(this.lvDataPoints.SelectedItems[0], this.colDataPointDescription.Index);
            }
        }

        /// <summary>
        /// Asks before deleting the selected datapoints and, when any of them have recorded values,
        /// asks again about those values. A confirmed delete removes values and rows, drops
        /// y-scales left unused, deletes the curves and, online, unregisters COV when no datapoint
        /// on the object remains.
        /// </summary>
        private void mnuDatapointDelete_Click(object sender, EventArgs e)
        {
            if (this.lvDataPoints.SelectedItems.Count > 0)
            {
                var query = Strings.TrendDeleteDatapointSelectedQuery;
                var queryValue = Strings.TrendDeleteDatapointSelectedValueQuery;
                var deleteValues = false;

                // With one item the prompts name it; with several the generic texts stay, and the
                // value check covers any selected item.
                if (this.lvDataPoints.SelectedItems.Count == 1)
                {
                    var selectedItem = this.lvDataPoints.SelectedItems[0];
                    var dp = new TrendDatapoint
                    {
                        Id = (int)selectedItem.Tag
                    };

                    if (dp.GetById(this._viewer.DbConnection))
                    {
                        query = string.Format(Strings.QueryDelete, dp.Description);
                        if (TrendValue.CheckValue(this._viewer.DbConnection, dp.Id))
                        {
                            queryValue = string.Format(Strings.TrendDeleteDatapointValueQuery, dp.Description);
                            deleteValues = true;
                        }
                    }
                }
                else
                {
                    // check if any item has measured values
                    deleteValues = this.lvDataPoints.SelectedItems.Cast<ListViewItem>().Select(item => new TrendDatapoint { Id = (int)item.Tag })
                                                 .Any(dp => dp.GetById(this._viewer.DbConnection) && TrendValue.CheckValue(this._viewer.DbConnection, dp.Id));
                }

                if (DialogResult.Yes == MessageBox.Show(query, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    var delete = true;

                    // user query
                    if (deleteValues)
                    {
                        // No to the values prompt cancels the whole deletion, not only the values.
                        if (DialogResult.No == MessageBox.Show(queryValue, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                        {
                            delete = false;
                        }
                    }

                    if (delete)
                    {
                        // delete values
                        var dps = this.lvDataPoints.SelectedItems.Cast<ListViewItem>().Select(item => new TrendDatapoint { Id = (int)item.Tag })
                                      .Where(dp => dp.GetById(this._viewer.DbConnection));
                        foreach (var dp in dps)
                        {
                            TrendValue.Delete(this._viewer.DbConnection, dp.Id);
                            TrendDatapoint.Delete(this._viewer.DbConnection, dp.Id);

                            // A y-scale no longer used by any datapoint is removed with it.
                            var usage = TrendDatapoint.CountOfYScales(this._viewer.DbConnection, dp.IdYScale);
                            if (usage == 0)
                            {
                                var yScale = new TrendYScale { Id = dp.IdYScale };
                                if (yScale.GetById(this._viewer.DbConnection))
                                {
                                    TrendYScale.Delete(this._viewer.DbConnection, yScale.Id);
                                    this.UpdateYScales();
                                }
                            }

                            // update scope control
                            this._viewer.DeleteCurve(dp);

                            // unregister datapoint
                            if (this.Online && (dp.CheckObjectIdCov(this._viewer.DbConnection) == 0))
                            {
                                try
                                {
                                    if (dp.Covtype != CovType.None)
                                    {
                                        this._cov.Unregister(dp.ObjectId.ToString());
                                    }
                                }
                                catch (Exception ex)
                                {
                                    this._log.WriteLog(string.Format(Errors.ErrDatapointCantUnRegistered, dp.Description, ex.Message), LogLevel.Warn, this.Text);
                                }
                            }
                        }

                        // compress database
                        this._viewer.DbConnection.Full = false;

                        // Rebuilds the list from the database after all selected rows are gone.
                        this.UpdateDatapoints();
                        this._viewer.UpdateViewerUserDialog();
                        this.Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the recorded values of every datapoint after one confirmation; datapoints and
        /// scales are kept.
        /// </summary>
        private void mnuDatapointDeleteAllValues_Click(object sender, EventArgs e)
        {
            var queryDeleteAll = MessageBox.Show(Strings.TrendDeleteDatapointAllValueQuery, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (queryDeleteAll == DialogResult.Yes)
            {
                TrendValue.DeleteAll(this._viewer.DbConnection);

                // compress database
                this._viewer.DbConnection.Full = false;

                this.Modified = true;
            }
        }

        /// <summary>
        /// Deletes the recorded values of the selected datapoints only; their rows stay.
        /// </summary>
        private void mnuDatapointDeleteValues_Click(object sender, EventArgs e)
        {
            if (this.lvDataPoints.SelectedItems.Count > 0)
            {
                var query = Strings.TrendDeleteDatapointSelectedValueQuery;

                if (this.lvDataPoints.SelectedItems.Count == 1)
                {
                    var selectedItem = this.lvDataPoints.SelectedItems[0];
                    var dp = new TrendDatapoint
                    {
                        Id = (int)selectedItem.Tag
                    };

                    if (dp.GetById(this._viewer.DbConnection))
                    {
                        query = string.Format(Strings.TrendDeleteDatapointValueQuery, dp.Description);
                    }
                }

                if (DialogResult.Yes == MessageBox.Show(query, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    // delete values
                    var dps = this.lvDataPoints.SelectedItems.Cast<ListViewItem>().Select(item => new TrendDatapoint { Id = (int)item.Tag })
                                  .Where(dp => dp.GetById(this._viewer.DbConnection));
                    foreach (var dp in dps)
                    {
                        TrendValue.Delete(this._viewer.DbConnection, dp.Id);
                    }

                    // compress database
                    this._viewer.DbConnection.Full = false;

                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// With no selection every datapoint is captured; otherwise only the selected rows that
        /// still load.
        /// </summary>
        private void mnuDatapointCapture_Click(object sender, EventArgs e)
        {
            if (this.lvDataPoints.SelectedItems.Count == 0)
            {
                var values = TrendDatapoint.GetAll(this._viewer.DbConnection);
                               
                this._viewer.CaptureScales(values);
            }
            else
            {
                var values = this.lvDataPoints.SelectedItems.Cast<ListViewItem>().Select(item => new TrendDatapoint { Id = (int)item.Tag })
                                                .Where(dp => dp.GetById(this._viewer.DbConnection)).ToList();
                this._viewer.CaptureScales(values);
            }
        }

        /// <summary>
        /// Raises ObjectIdSelect with the selected datapoint's object id.
        /// </summary>
        private void mnuDatapointSearch_Click(object sender, EventArgs e)
        {
            if (this.lvDataPoints.SelectedItems.Count == 1)
            {
                var selectedItem = this.lvDataPoints.SelectedItems[0];
                var dp = new TrendDatapoint
                {
                    Id = (int)selectedItem.Tag
                };

                if (dp.GetById(this._viewer.DbConnection))
                {
                    this.OnObjectIdSelect(dp.ObjectId);
                }
            }
        }
        #endregion

        #region Y-Scales ContextMenu
        /// <summary>
        /// Delete is enabled only when some selected scale is used by no datapoint.
        /// </summary>
        private void ctxYScales_Opening(object sender, CancelEventArgs e)
        {
            var visible = this.lvYScales.SelectedItems.Count;
            this.mnuYScaleRename.Visible = (visible == 1);
            this.mnuYScalesSep1.Visible = (visible > 0);
            this.mnuYScalesDelete.Visible = (visible > 0);
            this.mnuYScaleCapture.Visible = (visible > 0);
            this.mnuYScaleCaptureAll.Visible = (visible == 0);

            var check = this.lvYScales.SelectedItems.Cast<ListViewItem>().Select(item => new TrendYScale { Id = (int)item.Tag })
                                          .Any(ys => ys.GetById(this._viewer.DbConnection) && (TrendDatapoint.CountOfYScales(this._viewer.DbConnection, ys.Id) == 0));

            this.mnuYScalesDelete.Enabled = check;
        }

        /// <summary>
        /// Creates a y-scale with the next YScaleN name and the first free number, leaving its
        /// dimension unset, and lists it.
        /// </summary>
        private void mnuYScaleNew_Click(object sender, EventArgs e)
        {
            if ((this.Profile >= 0) && (this.Profile < this.cbxProfiles.Items.Count))
            {
                var yScale = new TrendYScale {description = this.CreateNewYScaleDescription()};

                // get new number
                var freeNumbers = Enum.GetValues(typeof(enumYScaleNumber)).Cast<enumYScaleNumber>().Where(scaleNumber => !TrendYScale.CheckNumber(this._viewer.DbConnection, scaleNumber));
                foreach (var number in freeNumbers)
                {
                    yScale.yScaleNumber = number;
                    break;
                }

                // create new
                yScale.Insert(this._viewer.DbConnection);
                this.UpdateYScales();
            }
        }

        /// <summary>
        /// Opens the description cell of the single selected scale for editing.
        /// </summary>
        private void mnuYScaleRename_Click(object sender, EventArgs e)
        {
            if (this.lvYScales.SelectedItems.Count == 1)
            {
                var selectedItem = this.lvYScales.SelectedItems[0];
                this.lvYScales.StartEditing(selectedItem, this.colYScaleDescription.Index);
            }
        }

        /// <summary>
        /// The viewer deletes the scales; the list is rebuilt only when it reports success.
        /// </summary>
        private void mnuYScalesDelete_Click(object sender, EventArgs e)
        {
            if (this.lvYScales.SelectedItems.Count > 0)
            {
                var items = this.lvYScales.SelectedItems.Cast<ListViewItem>().Select(item => new TrendYScale { Id = (int)item.Tag })
                                  .Where(ys => ys.GetById(this._viewer.DbConnection)).ToList();
                if (this._viewer.DeleteYScales(items))
                {
                    this.UpdateYScales();
                }
            }
        }

        /// <summary>
        /// With no selection all scales are captured and the list is always rebuilt; with a
        /// selection it is rebuilt only on success.
        /// </summary>
        private void mnuYScaleCapture_Click(object sender, EventArgs e)
        {
            if (this.lvYScales.SelectedItems.Count == 0)
            {
                var values = TrendYScale.GetAll(this._viewer.DbConnection);

                this._viewer.CaptureScales(values);
                this.UpdateYScales();
            }
            else
            {
                var values = this.lvYScales.SelectedItems.Cast<ListViewItem>().Select(item => new TrendYScale { Id = (int)item.Tag })
                                                .Where(dp => dp.GetById(this._viewer.DbConnection)).ToList();
                if (this._viewer.CaptureScales(values))
                {
                    this.UpdateYScales();
                }
            }
        }
        #endregion

        #region Drag & Drop
        /// <summary>
        /// Drag over the control uses the same check as drag over the datapoint list.
        /// </summary>
        private void TrendControl_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = this.IsDatapointValidForTrendconfiguration(e);
        }

        /// <summary>
        /// Handles a drop anywhere on the control the same way as on the list, with _init raised
        /// during the add.
        /// </summary>
        private void TrendControl_DragDrop(object sender, DragEventArgs e)
        {
            this._init = true;

            this.HandleDatapointDragDropForTrendconfiguration(e);

            this._init = false;
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised when the control becomes modified. A handler can set e.Modified to false to keep
        /// the control unmodified.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// With no subscriber the value is kept as given. False is returned without raising the
        /// event. True raises the event and returns the Modified value the handler leaves in the
        /// args.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            var handler = this.ControlModified;
            if (handler == null)
            {
                return modified;
            }

            if (!modified)
            {
                return false;
            }

            var modifiedEventArgs = new ModifiedEventArgs(true);
            handler(this, modifiedEventArgs);

            // For example, a handler that sets Modified to false makes an assignment of Modified =
            // true store false.
            return modifiedEventArgs.Modified;
        }

        /// <summary>
        /// Raised by the datapoint Search command with the selected object id.
        /// </summary>
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        private void OnObjectIdSelect(ObjectId objectId)
        {
            // Without subscribers, the search request is dropped.
            var handler = this.ObjectIdSelect;
            if (handler == null)
            {
                return;
            }

            var args = new ObjectId.ObjectEventArgs(objectId);
            handler(this, args);
        }
        #endregion
    }
}
