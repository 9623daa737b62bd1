/*
 * Implements the settings page that edits communication parameters, language, engineering unit,
 * security level and the offline cache selection, and exports the cache folder to a ZIP file. Host
 * code pushes values in through property setters that raise _init, so the combo box handlers do
 * not flag the page as modified. User edits go through Modified instead, and ControlModified
 * listeners may veto that flag. The cbxUseCacheFile list is rebuilt from Parameters on every
 * collection change, and notifications from BrowseControl add, rename or remove entries.
 * ProjectDirectory must be set before a cache file is applied or exported, because _cacheDir stays
 * empty until then.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using static QuanoZa.ProjectFile;
using RainbowConfig;
using EvveDex;
using QuanoZa.Properties;
using QuanoZa.Utils;

namespace QuanoZa
{
    /// <summary>
    /// Scope settings page
    /// </summary>
    public partial class SettingsControl : UserControl, IModifiable, INotifiable
    {
        /// <summary>
        /// Category shared by the properties below that are hidden from the property grid.
        /// </summary>
        private const string PropertyCategory = "Misc";

        #region Fields

        /// <summary>
        /// Logger used by cache import and export to record failures instead of showing them.
        /// </summary>
        private readonly LogWriter _log = LogWriter.GetInstance();
        /// <summary>
        /// Cache folder path; it stays empty until ProjectDirectory receives a non-empty value, and
        /// every cache file read or written here lives in it.
        /// </summary>
        private string _cacheDir = string.Empty;
        /// <summary>
        /// True while code, not the user, changes the controls; the change handlers check it so
        /// programmatic selections do not set Modified.
        /// </summary>
        private bool _init;
        /// <summary>
        /// Backing store for Modified; it holds whatever OnControlModified returned, not
        /// necessarily the value assigned.
        /// </summary>
        private bool _modified;
        #endregion
        #region Constructor & Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsControl()
        {
            // Must run first, because the lines below use controls created there.
            InitializeComponent();

            // The handler keeps cbxUseCacheFile in step with this collection; a collection
            // assigned later through the public setter does not get this subscription.
            Parameters = new ObservableCollection<cParamUpAndDown>();
            Parameters.CollectionChanged += new NotifyCollectionChangedEventHandler(ParametersChange);
            // The export group takes the security group's slot; the Service setter shows only one
            // of the two at a time, so they never overlap.
            gbExportCacheInLightMode.Location = gbSecurity.Location;

            // Self-subscription, so any TargetType assignment, from the host or from applying a
            // cache file, is forwarded to BrowseControl.
            TargetTypeChanged += SettingsControl_TargetTypeChanged;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Settings type
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool Online { set; private get; }

        /// <summary>
        /// Indicates whether the content is modified
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set
            {
                // Assigning true raises ControlModified, and a listener that clears e.Modified
                // keeps _modified false; assigning false stores false without raising anything.
                _modified = OnControlModified(value);
            }
        }

        /// <summary>
        /// Only comConfig_Modified sets this, and only to true; this class never resets it.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool CommunicationModified { get; set; }

        /// <summary>
        /// Gets/Sets the value of the Help Name Space 
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        [Category(PropertyCategory), Browsable(false)]
        public bool Service
        {
            set
            {
                _init = true;

                // Service mode hides security level and cache-file selection and shows the export
                // group in their place; non-service mode does the reverse.
                gbSecurity.Visible = !value;
                cbxCurrentLevel.Visible = !value;

                gbExportCacheInLightMode.Visible = value;
                gbUseCacheFile.Visible = !value;

                _init = false;
            }
        }

        [Category(PropertyCategory), Browsable(false)]
        public string[] LanguageDescriptions
        {
            // Rebuilds the language list; a null array leaves the current list as it is.
            set { SetLanguages(value); }
        }

        [Category(PropertyCategory), Browsable(false)]
        public int Language
        {
            set
            {
                // With an empty list the value is ignored and nothing is selected.
                if (cbxCurrentLanguage.Items.Count > 0)
                {
                    _init = true;

                    // The lookup depends on ListItem equality against an item built from value; no
                    // match falls back to the first entry, so an unknown language selects index 0.
                    var index = cbxCurrentLanguage.Items.IndexOf(new ListItem(value));
                    if (index < 0)
                        index = 0;
                    cbxCurrentLanguage.SelectedIndex = index;

                    _init = false;
                }
            }
            get
            {
                // Returns the selected item's Id as an int, or -1 when nothing is selected.
                var li = cbxCurrentLanguage.SelectedItem as ListItem;
                if (!ReferenceEquals(li, null))
                {
                    return (int)li.Id;
                }

                return -1;
            }
        }

        [Category(PropertyCategory), Browsable(false)]
        public int SecurityLevel
        {
            set
            {
                // Unlike Language, an unknown level leaves the previous selection unchanged.
                _init = true;

                SetCurrentSecurityLevel(value);

                _init = false;
            }
            get
            {
                return GetCurrentSecurityLevel();
            }
        }

        [Category(PropertyCategory), Browsable(false)]
        public string[] SecurityDescriptions
        {
            // Each entry is expected as "id|description".
            set { SetSecurityLevels(value); }
        }

        [Category(PropertyCategory), Browsable(false)]
        public int EngineeringUnit
        {
            set
            {
                _init = true;

                // Out-of-range values, including -1, keep the current selection; positions follow
                // the list from InitializeComponent: none 0, enable 1, metric 2, imperial 3.
                if (value >= 0 && value < cbxUnitSupport.Items.Count)
                    cbxUnitSupport.SelectedIndex = value;

                _init = false;
            }
            get
            {
                // Returns -1 when nothing is selected.
                return cbxUnitSupport.SelectedIndex;
            }
        }

        [Category(PropertyCategory), Browsable(false)]
        public int TargetType
        {
            set
            {
                comConfig.TargetType = value;
                // Raised on every assignment, even when the value is unchanged.
                OnTargetTypeChanged(EventArgs.Empty);
            }
            private get
            {
                // Only this class reads it, for export and for the target-type notification.
                return comConfig.TargetType;
            }
        }

        public string ProjectDirectory
        {
            set
            {
                // Null or empty values keep the previous folder; CreateDirectory does nothing when
                // the folder already exists.
                if (!string.IsNullOrEmpty(value))
                {
                    _cacheDir = Path.Combine(value, "Cache");
                    Directory.CreateDirectory(_cacheDir);
                }
            }
        }

        /// <summary>
        /// Comma-separated list of target file names read by DoUseCacheFile; it must be non-null
        /// before a cache file is applied.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string ObjectInstanceDataFile { get; set; }

        /// <summary>
        /// Entries match cbxUseCacheFile items by position, and DoUseCacheFile relies on that when
        /// indexing with SelectedIndex.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public ObservableCollection<cParamUpAndDown> Parameters { get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public cCommunication Communication
        {
            set
            {
                // A null value is ignored and leaves comConfig as it was.
                if (!ReferenceEquals(value, null))
                {
                    _init = true;

                    // The stored credential is encrypted; it is decrypted for comConfig, and the
                    // getter encrypts it again, so comConfig only ever holds plain text.
                    var auth = value.Authentication;
                    if (!string.IsNullOrEmpty(auth))
                    {
                        auth = EvveDex.Functions.DecryptString(auth);
                    }

                    comConfig.Authentication = auth;
                    // The template configuration and the global communication settings are loaded
                    // first, so the project fields assigned afterwards are the last values
                    // written.
                    string cfgFile = Path.Combine(ProjectInfo.TemplateDirectory, "ComConfig.xml");
                    comConfig.ConfigurationFile = cfgFile;
                    comConfig.Settings = Settings.Default.Communication;
                    comConfig.ReadSettings();
                    comConfig.TargetType = value.Target;
                    comConfig.AllowedCommunication = 255L;
                    // The integer kind is cast to the enum here, and the getter converts it back
                    // with Convert.ToInt32.
                    comConfig.CommunicationKind = (ComConfig.ComKind)value.Kind;
                    comConfig.InterfaceParameter = value.IfPar;
                    comConfig.InterfaceType = value.IfType;
                    comConfig.TargetString = value.TargetStr;

                    _init = false;
                }
            }
            get
            {
                // Builds a fresh object on every call; Features is read here but the setter does
                // not write it back.
                var para = new cCommunication();

                para.Kind = Convert.ToInt32(comConfig.CommunicationKind);
                para.Target = comConfig.TargetType;
                para.IfPar = comConfig.InterfaceParameter;
                para.IfType = comConfig.InterfaceType;
                para.TargetStr = comConfig.TargetString;
                para.Features = comConfig.Features;
                var eAuth = comConfig.Authentication;

                if (!string.IsNullOrEmpty(eAuth))
                {
                    // Null or empty credentials are returned unchanged rather than encrypted.
                    eAuth = EvveDex.Functions.EncryptString(eAuth);
                }

                para.Authentication = eAuth;

                return para;
            }
        }

        public string Authentication
        {
            // Same decrypt and encrypt pairing as Communication, limited to the credential.
            set
            {
                var auth = value;
                if (!string.IsNullOrEmpty(auth))
                    auth = EvveDex.Functions.DecryptString(auth);

                comConfig.Authentication = auth;
            }
            get
            {
                string plain = comConfig.Authentication;
                if (!string.IsNullOrEmpty(plain))
                    plain = EvveDex.Functions.EncryptString(plain);
                return plain;
            }
        }
        #endregion

        #region Internal dispose method

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                comConfig.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region IModified properties

        /// <summary>
        /// IModified.ControlModified event method
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        #endregion

        #region Public methods

        #region Connection events
        /// <summary>
        /// Starts the communication device monitoring
        /// </summary>
        public void Start()
        {
            // Device search runs only between Start and Stop.
            comConfig.SearchDevices = true;
        }

        /// <summary>
        /// Stops the communication device monitoring
        /// </summary>
        public void Stop()
        {
            comConfig.SearchDevices = false;
        }
        #endregion

        /// <summary>
        /// Saves any local settings
        /// </summary>
        public void Save()
        {
            // Writes comConfig's settings and copies them into Settings.Default.Communication, the
            // same value the Communication setter reads back.
            comConfig.WriteSettings();
            Settings.Default.Communication = comConfig.Settings;
        }

        #endregion

        #region Event handlers

        #region UI

        private void cbxCurrentLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void cbxUnitSupport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void cbxCurrentLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void cbxUseCacheFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applying the cache file is attempted on every selection change, whatever _init is;
            // only the Modified flag is guarded.
            DoUseCacheFile();
            if (!_init)
            {
                Modified = true;
            }
        }

        private void comConfig_Modified()
        {
            if (!_init)
            {
                // Communication changes set both flags, so the owner can tell them apart from
                // other edits.
                CommunicationModified = true;
                Modified = true;
            }
        }

        #endregion

        private bool OnControlModified(bool modified)
        {
            // Copying the delegate first means an unsubscribe between the check and the call
            // cannot leave a null invoke.
            var h = ControlModified;

            // Only a true value is offered to listeners for approval.
            if (modified && !ReferenceEquals(h, null))
            {
                var e = new ModifiedEventArgs(true);
                h(this, e);
                modified = e.Modified;
            }

            return modified;
        }

        private void FillUseCacheFiles()
        {
            // Full rebuild with Id = File and Name = Description, so each combo index equals the
            // Parameters index.
            cbxUseCacheFile.Items.Clear();
            foreach (var p in Parameters)
            {
                cbxUseCacheFile.Items.Add(new ListItem(p.File, p.Description, null));
            }
        }

        public void ParametersChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change kind, including reset, rebuilds the whole list.
            FillUseCacheFiles();
        }

        private void cbUseCacheFile_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box enables the cache selector and locks the three manual choices,
            // because applying a cache file sets them.
            cbxUseCacheFile.Enabled = cbUseCacheFile.Checked;
            cbxCurrentLanguage.Enabled = !cbUseCacheFile.Checked;
            cbxUnitSupport.Enabled = !cbUseCacheFile.Checked;
            cbxCurrentLevel.Enabled = !cbUseCacheFile.Checked;
        }

        /// <summary>
        /// Last reported connection state; it starts at 0, so a first event with state 0 changes
        /// nothing here.
        /// </summary>
        int _connectionState;

        public void ConnectionChanged(object sender, ConnectionEventArgs e)
        {
            // The checkbox is touched only when the state actually changes.
            if (_connectionState != e.ConnectionState)
            {
                if (e.ConnectionState == 0)
                {
                    cbUseCacheFile.Enabled = true;
                }
                else
                {
                    // Unchecking a checked box fires CheckedChanged, which re-enables the
                    // language, unit and level boxes.
                    cbUseCacheFile.Enabled = false;
                    cbUseCacheFile.Checked = false;
                }
            }
            _connectionState = e.ConnectionState;
            // Only state 1 counts as online; any other non-zero state disables the checkbox and
            // the export button.
            Online = (e.ConnectionState == 1);
            btnExportCacheInLightMode.Enabled = Online;
        }

        private void DoUseCacheFile()
        {
            // Answering No leaves every file and setting untouched.
            var r = MessageBox.Show(
                @"Your current online cache settings will be overwritten. Are you sure?",
                @"Use Cache File",
                MessageBoxButtons.YesNo);

            if (r == DialogResult.Yes)
            {
                try
                {
                    // A SelectedIndex of -1 makes the indexer throw ArgumentOutOfRangeException,
                    // which the catch below logs.
                    cParamUpAndDown cf = Parameters[cbxUseCacheFile.SelectedIndex];
                    string cacheFile = cf.File;
                    // Source files are the cache name plus ".bin" for data and "Def.bin" for
                    // definitions.
                    string sData = Path.Combine(_cacheDir, cacheFile + ".bin");
                    string sDataDef = Path.Combine(_cacheDir, cacheFile + "Def.bin");
                    bool defDone = false;
                    bool dataDone = false;

                    // Names containing "def" after the first character (any case) count as
                    // definition targets and never receive the data file, because of the continue.
                    foreach (string sFile in ObjectInstanceDataFile.Split(",".ToCharArray()))
                    {
                        if (sFile.IndexOf("def", StringComparison.OrdinalIgnoreCase) > 0)
                        {
                            if (!sFile.EndsWith("def.bin", StringComparison.OrdinalIgnoreCase))
                            {
                                File.Copy(sDataDef, Path.Combine(_cacheDir, sFile), true);
                                defDone = true;
                            }
                            continue;
                        }

                        if (!sFile.EndsWith("data.bin", StringComparison.OrdinalIgnoreCase))
                        {
                            File.Copy(sData, Path.Combine(_cacheDir, sFile), true);
                            dataDone = true;
                        }
                    }
                    // If no listed name took the data file, it goes to a default name built from
                    // TargetType in hex; for example, TargetType 26 gives ObjInstData1A.bin.
                    if (!dataDone)
                    {
                        File.Copy(sData, Path.Combine(_cacheDir,
                                                      string.Format("ObjInstData{0:X}.bin", cf.TargetType)), true);
                    }

                    // Same fallback for definitions; for example, TargetType 26 gives
                    // ObjInstDataDef1A.bin.
                    if (!defDone)
                    {
                        File.Copy(sDataDef, Path.Combine(_cacheDir,
                                                         string.Format("ObjInstDataDef{0:X}.bin", cf.TargetType)), true);
                    }

                    // cache coverage handling
                    var objCovFileName = Path.Combine(_cacheDir, cacheFile + "ObjCOV.txt");
                    // The coverage file is optional; when present it is copied to the fixed name
                    // ObjCOV.txt, which DoExport reads.
                    if (File.Exists(objCovFileName))
                    {
                        File.Copy(objCovFileName, Path.Combine(_cacheDir, "ObjCOV.txt"), true);
                    }

                    // These setters raise _init; the TargetType assignment also sends the
                    // target-type notification to BrowseControl.
                    Language = cf.Language;
                    SecurityLevel = cf.SecurityLevel;
                    EngineeringUnit = cf.EngineeringUnit;
                    TargetType = cf.TargetType;

                    // Selects the item whose Id as an int equals the cached value; if none
                    // matches, the selection made by the setter above stays.
                    foreach (var li in cbxCurrentLanguage.Items)
                    {
                        if ((int)((ListItem)li).Id == cf.Language)
                        {
                            cbxCurrentLanguage.SelectedItem = li;
                            break;
                        }
                    }

                    foreach (var li in cbxCurrentLevel.Items)
                    {
                        if ((int)((ListItem)li).Id == cf.SecurityLevel)
                        {
                            cbxCurrentLevel.SelectedItem = li;
                            break;
                        }
                    }
                    // A value outside 0–3 throws, is logged below, and any files already copied
                    // stay in place.
                    cbxUnitSupport.SelectedIndex = cf.EngineeringUnit;
                }
                catch (Exception e)
                {
                    // Any failure is logged with its message and nothing is shown to the user.
                    _log.WriteLog(Errors.ErrUnableToImportCacheFile, LogLevel.Error, e.Message);
                }


            }

        }

        private void btnExportCacheInLightMode_Click(object sender, EventArgs e)
        {
            DoExport();
        }

        private void DoExport()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = @"ZIP File|*.zip";
            saveFileDialog.Title = "Save an Export File";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An empty name ends the export without writing anything.
                if (string.IsNullOrEmpty(saveFileDialog.FileName)) return;

                try
                {
                    string sfn = saveFileDialog.FileName;
                    // The file name without extension becomes the Description and the prefix of
                    // the coverage entry.
                    string name = Path.GetFileNameWithoutExtension(sfn);

                    // File starts empty and is filled with the names of the exported data files
                    // below.
                    cParamUpAndDown cacheParameters = new cParamUpAndDown
                    {
                        File = string.Empty,
                        Description = name,
                        LoadType = ParameterUpAndDownloadVersion.Normal,
                        Language = Language,
                        EngineeringUnit = EngineeringUnit,
                        SecurityLevel = SecurityLevel,
                        TargetType = TargetType
                    };

                    using (var zip = ZipFile.Create(sfn))
                    {
                        // Direct mode writes changes into the archive file itself, and
                        // DynamicDiskDataSource reads each added file from disk at commit time.
                        zip.BeginUpdate(new DiskArchiveStorage(zip, FileUpdateMode.Direct),
                            new DynamicDiskDataSource());

                        // Only top-level *.bin files are included, each stored under its bare file
                        // name.
                        foreach (string files in Directory.GetFiles(_cacheDir, "*.bin"))
                        {
                            zip.Add(files, Path.GetFileName(files));
                            // For example, ObjInstData1A.bin and ObjInstDataDef1A.bin give
                            // "ObjInstData1A,ObjInstDataDef1A," before the trim; with no .bin
                            // files File stays empty.
                            cacheParameters.File = cacheParameters.File + Path.GetFileNameWithoutExtension(files) + ",";
                        }
                        cacheParameters.File = cacheParameters.File.TrimEnd(",".ToCharArray());

                        // cache coverage handling
                        var objCovFileName = Path.Combine(_cacheDir, "ObjCOV.txt");
                        if (File.Exists(objCovFileName))
                        {
                            // Stored under the export name, so Plant.zip holds PlantObjCOV.txt.
                            zip.Add(objCovFileName, name + "ObjCOV.txt");
                        }

                        // The settings describing this export are serialized and added as an
                        // in-memory entry named cache.settings.
                        var byteArray = BinarySerializer.SerializeToStream(cacheParameters);
                        var customDataSource = new CustomStaticDataSource();
                        customDataSource.SetStream(byteArray);
                        zip.Add(customDataSource, "cache.settings");

                        // Nothing reaches the archive until CommitUpdate.
                        zip.CommitUpdate();
                        zip.Close();
                    }

                    // Shown only when no exception occurred.
                    MessageBox.Show(string.Format("{0} has been successfully exported to {1}", name, sfn));
                }
                catch (Exception ex)
                {
                    _log.WriteLog(Errors.ErrUnableToExportCacheFile, LogLevel.Error, ex.Message);
                }

            }
        }

        #endregion

        #region Private methods
        private void SetLanguages(string[] languages)
        {
            if (!ReferenceEquals(null, languages))
            {
                // The old list is cleared only when a new array is given.
                cbxCurrentLanguage.Items.Clear();
                var m = new Mapping();
                m.SetLanguages(languages);
                var customLang = 0;

                foreach (var die in m.Items.Where(it => it.Used))
                {
                    // Languages that IsUserLang accepts get ids 0, 1, 2 in order, and the others
                    // keep their own Id; for example, ids 7, user, user become 7, 0, 1.
                    var dieId = Mapping.IsUserLang(die.Id) ? customLang++ : die.Id;
                    cbxCurrentLanguage.Items.Add(new ListItem(dieId, die.Name, null));
                }
            }
        }

        private void SetSecurityLevels(IEnumerable<String> secDesc)
        {
            if (!ReferenceEquals(null, secDesc))
            {
                cbxCurrentLevel.Items.Clear();
                foreach (var sd in secDesc)
                {
                    // For example, "3|Service" yields id 3 and description "Service"; entries
                    // without a bar are skipped and parts after the second are ignored.
                    var sda = sd.Split(new[] { '|' });
                    if (sda.Length >= 2)
                    {
                        var sId = ConvertString.ToInt32(sda[0]);
                        cbxCurrentLevel.Items.Add(new ListItem(sId, sda[1], null));
                    }
                }
            }
        }

        private void SetCurrentSecurityLevel(int iSec)
        {
            // A level that is not listed leaves the current selection unchanged.
            int idx = cbxCurrentLevel.Items.IndexOf(new ListItem(iSec));
            if (idx >= 0)
            {
                cbxCurrentLevel.SelectedIndex = idx;
            }
        }

        private int GetCurrentSecurityLevel()
        {
            int iSec = -1;
            // Returns -1 when nothing is selected or the item is not a ListItem.
            if (cbxCurrentLevel.SelectedIndex >= 0)
            {
                var li = cbxCurrentLevel.SelectedItem as ListItem;
                if (li != null)
                {
                    iSec = (int)li.Id;
                }
            }
            return iSec;
        }
        #endregion

        #region INotifiable

        public string NotificationId
        {
            get
            {
                // Fixed id that identifies this control in notifications.
                return "SettingsControl";
            }
        }

        public event EventHandler<NotifiedEventArgs> SendNotification;

        public void OnSendNotification(NotifiedEventArgs e)
        {
            // Copy-then-invoke, so a concurrent unsubscribe cannot cause a null call.
            var handler = SendNotification;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void RecieveNotification(object sender, NotifiedEventArgs e)
        {
            // Notifications from any other sender are ignored.
            if (sender is BrowseControl)
            {
                var brws2SettingsNtf = e.NotificationItem as BrowseToSettingsNotification;
                if (brws2SettingsNtf != null)
                {
                    if (brws2SettingsNtf.WhatToDo == BrowseToSettingsNotification.ActionEnum.Edit)
                    {
                        int i = -1;
                        ListItem orgParam = null;
                        // Counts the position and matches on the item's Id text against the
                        // parameter File, ignoring case.
                        foreach (ListItem li in cbxUseCacheFile.Items)
                        {
                            i++;
                            if (li.Id.ToString().Equals(brws2SettingsNtf.Parameters.File,
                                                        StringComparison.OrdinalIgnoreCase))
                            {
                                li.Name = brws2SettingsNtf.Parameters.Description;
                                orgParam = li;
                                break;
                            }
                        }
                        if (i >= 0 && orgParam != null)
                        {
                            // Removing and reinserting at the same position makes the list show
                            // the new name; Parameters itself is not changed on edit.
                            cbxUseCacheFile.Items.RemoveAt(i);
                            cbxUseCacheFile.Items.Insert(i, orgParam);
                        }
                    }
                    else if (brws2SettingsNtf.WhatToDo == BrowseToSettingsNotification.ActionEnum.Remove)
                    {
                        foreach (ListItem li in cbxUseCacheFile.Items)
                        {
                            if (li.Id.ToString().Equals(brws2SettingsNtf.Parameters.File, StringComparison.OrdinalIgnoreCase))
                            {
                                cbxUseCacheFile.Items.Remove(li);
                                // Leaving the loop right after removal avoids continuing to
                                // enumerate a collection that has just changed.
                                break;
                            }
                        }
                        // Removing from Parameters also rebuilds the combo list through
                        // ParametersChange.
                        var rp = Parameters.FirstOrDefault(p1 => p1.File.Equals(brws2SettingsNtf.Parameters.File, StringComparison.OrdinalIgnoreCase));
                        if (rp != null)
                        {
                            Parameters.Remove(rp);
                        }
                    }
                    else if (brws2SettingsNtf.WhatToDo == BrowseToSettingsNotification.ActionEnum.Add)
                    {
                        // Each later Parameters change rebuilds the list, so the final items
                        // follow Parameters; SingleOrDefault throws InvalidOperationException if
                        // two entries share the File.
                        cbxUseCacheFile.Items.Add(new ListItem(brws2SettingsNtf.Parameters.File, brws2SettingsNtf.Parameters.Description, null));
                        var p = Parameters.SingleOrDefault(p1 => p1.File.Equals(brws2SettingsNtf.Parameters.File, StringComparison.OrdinalIgnoreCase));
                        if (p != null)
                        {
                            Parameters.Remove(p);
                        }
                        // Parameters ends with a single entry for this File, placed last.
                        Parameters.Add(brws2SettingsNtf.Parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Raised by the TargetType setter.
        /// </summary>
        public event EventHandler TargetTypeChanged;

        protected void OnTargetTypeChanged(EventArgs e)
        {
            var handler = TargetTypeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        void SettingsControl_TargetTypeChanged(object o, EventArgs e)
        {
            // The notification carries the current TargetType and is addressed only to
            // BrowseControl.
            var notification = new SettingsToBrowserNotification();
            notification.WhatToDo = SettingsToBrowserNotification.ActionEnum.TargetTypeChange;
            notification.TargetType = TargetType;

            OnSendNotification(new NotifiedEventArgs(notification, new List<string>() { "BrowseControl" }));
        }

        #endregion
    }
}
