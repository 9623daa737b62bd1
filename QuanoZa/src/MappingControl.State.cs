using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using EvveDex;
using RainbowComponents;
using static EvveDex.Objects;
using EVVEDEXMANAGERSRVLib;
using TD.SandDock;
using CommunicationChannelList = System.Collections.Generic.List<QuanoZa.CommunicationChannelItem>;

namespace QuanoZa
{
    /// <summary>
    /// User-Control for mapping.
    /// </summary>
    public sealed partial class MappingControl : UserControl, IUndoable, IModifiable
    {
        /// <summary>
        /// Control global text messages.
        /// </summary>
        private readonly GlobalTextControl _globalTextControl = new GlobalTextControl();
        /// <summary>
        /// List for overall vars of different pages.
        /// </summary>
        private readonly CommunicationChannelList _virtualMemberList = new CommunicationChannelList();
        /// <summary>
        /// Shared logger instance, taken once when the control is created.
        /// </summary>
        private readonly LogWriter _log = LogWriter.GetInstance();
        /// <summary>
        /// Object description.
        /// </summary>
        private readonly Mapping _mapping = new Mapping();
        /// <summary>
        /// Input directory
        /// </summary>
        private string _inputDir = String.Empty;
        /// <summary>
        /// Cache directory
        /// </summary>
        private string _cacheDir = String.Empty;
        /// <summary>
        /// Output directory.
        /// </summary>
        private string _outputDir = String.Empty;

        //! instance data/description and type info for checking
        private string _objTypeInfo = String.Empty;
        private string _objTypeDesc = String.Empty;
        private string _objInstData = String.Empty;

        //! language and member contents
        private string _langObjRead = String.Empty;
        private string _langMemRead = String.Empty;

        //! language used at read process
        private readonly List<ListItem> _languageList = new List<ListItem>();

        //! member sub-item index for refresh
        private int _memSubItemIndex = -1;

        //! object sub-item index for refresh
        private int _objSubItemIndex = -1;

        //! configuration sub-item index for refresh
        private int _confSubItemIndex = -1;

        /// <summary>
        /// User-Control for mapping
        /// </summary>
        public MappingControl()
        {
            //! init components
            InitializeComponent();

            //! init dock states
            dwFiles.Collapsed = false;
            // The read panel starts collapsed and the file list starts expanded.
            dwRead.Collapsed = true;

            //! remember docking layout
            _layout = sandDockManager.GetLayout();

            //! init control
            _mapping.ControlWarning += new EventHandler<ErrorMessageEventArgs>(_mapping_ControlWarning);

            // The read panel is opened first and the file list last, so the file list ends up with
            // focus.
            dwRead.Open();
            dwRead.Focus();

            dwFiles.Open();
            dwFiles.Focus();

            //! add global text child control to group
            dwGlobalText.Controls.Add(_globalTextControl);
            // The global text control fills its whole dock window and is filtered by key pattern.
            _globalTextControl.Dock = DockStyle.Fill;
            _globalTextControl.EnableFilter = true;
            _globalTextControl.KeyWithPattern = true;
            _globalTextControl.ControlError += new EventHandler<ErrorMessageEventArgs>(ucGlobalText_ControlError);

            //! enable controls
            EnableReadControls(true);
        }

        /// <summary>
        /// Dispose believed resources.
        /// </summary>
        /// <param name="disposing">Flag, if resources will dispose.</param>
        protected override void Dispose(bool disposing)
        {
            //! save layout on close
            sandDockManager.SaveLayout();

            if(disposing)
            {
                // Clearing the interface before the components are disposed lets it detach while
                // its controls still exist.
                SetInterface(null);

                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// null detaches and releases the language handler; a non-null value creates it on first
        /// use and binds it to the interface.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_obhdm, null))
                {
                    _obhdmEvents.Unadvise(_obhdmSink.m_dwCookie);
                    _obhdm.SetInterface(null, 0);
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_obhdm);
                    _obhdm = null;
                }
            }
            else
            {
                if (ReferenceEquals(_obhdm, null))
                {
                    _obhdm = new RainbowObjectHandlerClass();
                    // The end of a read comes through the handler's connection point.
                    var iid = typeof(_IRainbowObjectHandlerExEvents).GUID;
                    ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)_obhdm).FindConnectionPoint(ref iid, out _obhdmEvents);
                    _obhdmSink = new _IRainbowObjectHandlerExEvents_SinkHelper { m_ReadLanguageFilesFinishedDelegate = ObhdmReadLanguageFilesFinished };
                    _obhdmEvents.Advise(_obhdmSink, out _obhdmSink.m_dwCookie);
                }
                _obhdm.SetInterface(com, 0);
            }
        }

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint _obhdmEvents;
        private _IRainbowObjectHandlerExEvents_SinkHelper _obhdmSink;

        /// <summary>
        /// End of Read Mapping: a read file becomes a mapping configuration of the project with the
        /// typed description, and the read controls are enabled again.
        /// </summary>
        private void ObhdmReadLanguageFilesFinished(int result, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new _IRainbowObjectHandlerExEvents_ReadLanguageFilesFinishedEventHandler(ObhdmReadLanguageFilesFinished), result, text);
                return;
            }
            if (result == 0 && File.Exists(_langObjRead))
            {
                var item = AddConfigList(txtDesc.Text, Path.GetFileNameWithoutExtension(_langObjRead), LocationType.Project,
                    new ConfigurationInfo(ConfigurationType.MappingConfiguration, 0));
                item.Selected = true;
                FillMemFiles();
                SelectMemFile(_langMemRead);
                ValidateFiles();
                Modified = true;
            }
            else
            {
                _log.WriteLog(text, result == 1 ? LogLevel.Warn : LogLevel.Error, Text);
            }
            _langObjRead = string.Empty;
            _langMemRead = string.Empty;
            EnableReadControls(true);
        }

        #region ### properties from interface ###
        /// <summary>
        /// Flag, if control was modified.
        /// </summary>
        /// <value>modify state</value>
        /// <remarks>changed value fires ControlModified event</remarks>
        [Category("Misc"), Browsable(false)]
        public bool Modified
        { 
            get
            {
                return _modified;
            }
            set
            {
                // The stored value is whatever OnControlModified returns, so the flag may differ
                // from the value that was assigned.
                _modified = OnControlModified(value);
            }
        }

        /// <summary>
        /// Namespace for help file.
        /// </summary>
        [Category("Misc")]
        [Browsable(false)]
        public string HelpNamespace
        {
            get
            {
                return helpProvider.HelpNamespace;
            }
            set
            {
                helpProvider.HelpNamespace = value;
            }
        }

        /// <summary>
        /// Project directory for caching description and instance data routines.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string ProjectDirectory
        {
            set
            {
                // A null or empty path is ignored and keeps the previous folders. Set this before
                // the ObjType file properties, because they combine their names with the cache
                // folder built here.
                if(!String.IsNullOrEmpty(value))
                {
                    // _init is raised while the folders change and virtual members load, so code
                    // that checks it can tell these setup changes from user edits.
                    _init = true;

                    //! init source folders
                    _inputDir = Path.Combine(value, "Input");
                    _cacheDir = Path.Combine(value, "Cache");
                    _outputDir = Path.Combine(value, "Output");

                    //! load and create virtual members
                    LoadVirtual();

                    _init = false;
                }
            }
        }
        /// <summary>
        /// OEM directory for caching description and instance data routines.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string OemDirectory { private get; set; }
        /// <summary>
        /// Rainbow system directory for caching description and instance data routines.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string SystemDirectory { private get; set; }

        /// <summary>
        /// Object type information filename of main description file.
        /// </summary>
        /// <value>Object and type list filename from description file.</value>
        [Category("Misc"),
        Browsable(false)]
        public string ObjTypeInfoFile
        {
            set
            {
                if(!String.IsNullOrEmpty(value))
                {
                    // Only the text before the first comma is used as the file name. For example,
                    // "types.xml,extra" gives "types.xml", which is then resolved inside the cache
                    // folder.
                    _objTypeInfo = value.Split(',')[0];
                    _objTypeInfo = PathEx.BuildFilesWithFolder(_cacheDir, _objTypeInfo);
                }
            }
        }

        /// <summary>
        /// Object type description filename for object defintion.
        /// </summary>
        /// <value>Object and type descriptions filename from description file.</value>
        [Category("Misc"),
        Browsable(false)]
        public string ObjTypeDescFile
        {
            set
            {
                if(!String.IsNullOrEmpty(value))
                {
                    // Same rule as ObjTypeInfoFile: the first comma-separated entry, resolved in
                    // the cache folder.
                    _objTypeDesc = value.Split(',')[0];
                    _objTypeDesc = PathEx.BuildFilesWithFolder(_cacheDir, _objTypeDesc);
                }
            }
        }

        /// <summary>
        /// Object instance data filename.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string ObjInstDataFile
        {
            set
            {
                if(!String.IsNullOrEmpty(value))
                {
                    // Same rule: the first comma-separated entry, resolved in the cache folder.
                    _objInstData = value.Split(',')[0];
                    _objInstData = PathEx.BuildFilesWithFolder(_cacheDir, _objInstData);
                }
            }
        }

        /// <summary>
        /// Generate list of assigned members checked with true or false.
        /// </summary>
        /// <value>Descriptions with numeric true or false.</value>
        [Category("Misc"),
        Browsable(false)]
        public string VirtualMembers
        {
            get
            {
                return GetCheckMembers();
            }
            set
            {
                // _init wraps the update so the check changes are marked as coming from the
                // program.
                _init = true;
                SetCheckMembers(value);
                _init = false;
            }
        }

        /// <summary>
        /// Generate list of object checked with true or false.
        /// </summary>
        /// <value>Descriptions with numeric true or false.</value>
        [Category("Misc"),
        Browsable(false)]
        public string VirtualObjects
        {
            get
            {
                return GetCheckObjects();
            }
            set
            {
                _init = true;
                SetCheckObjects(value);
                _init = false;
            }
        }

        /// <summary>
        /// Generate member list.
        /// </summary>
        /// <value>Option true to generate member list, else false.</value>
        [Category("Misc"),
        Browsable(false)]
        public bool GenerateMembers
        {
            get
            {
                return ckbMember.Checked;
            }
            set
            {
                _init = true;
                ckbMember.Checked = value;
                _init = false;
            }
        }

        /// <summary>
        /// Read virtual languages only with no language update
        /// </summary>
        /// <value>Option true to read virtual members only, else false.</value>
        [Browsable(false)]
        [Category("Misc")]
        public bool ReadVirtualOnly
        {
            get
            {
                return chkReadVirtOnly.Checked;
            }
            set
            {
                _init = true;
                chkReadVirtOnly.Checked = value;
                // Reading virtual members only makes the member-read option unavailable.
                chkReadMem.Enabled = !value;
                _init = false;
            }
        }

        /// <summary>
        /// Read additional language members.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public bool ReadMembers
        {
            get
            {
                return (chkReadMem.Checked);
            }
            set
            {
                _init = true;
                chkReadMem.Checked = value;
                _init = false;
            }
        }

        /// <summary>
        /// Read configurations unmap only
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public bool ReadUnmapOnly
        {
            get
            {
                return (chkReadUnmap.Checked);
            }
            set
            {
                _init = true;
                chkReadUnmap.Checked = value;
                _init = false;
            }
        }

        /// <summary>
        /// Builds one configuration line as "checked|description|file|tag", with "1" or "0" for the
        /// check state. SetConfigurations reads the fourth field as a ConfigurationType name and an
        /// optional fifth field as a database id.
        /// </summary>
        private string BuildConfiguration(ListViewItem item)
        {
            string returnValue =
                (item.Checked ? "1" : "0") + '|' +
                item.SubItems[colDescConf.Index].Text + '|' +
                item.SubItems[colFileConf.Index].Text + '|' +
                item.Tag;

            return returnValue;
        }

        /// <summary>
        /// Project configurations for file exchange and project description.
        /// </summary>
        /// <value>Filename descriptions.</value>
        /// <remarks>Can't use index method, because this property is of type string[]</remarks>
        [Browsable(true)]
        [Category("Misc")]
        public string[] Configurations
        {
            get
            {
                // Only rows whose location column parses as Project are returned. The OEM and
                // system properties below follow the same pattern.
                var returnValue =
                lvFiles.Items
                    .Cast<ListViewItem>()
                        .Where(item => GetLocationType(item) == LocationType.Project)
                            .Select(item => BuildConfiguration(item))
                                .ToArray();

                return returnValue;
            }
        }

        /// <summary>
        /// OEM project configuration for file exchange.
        /// </summary>
        /// <value>Filename descriptions.</value>
        [Category("Misc"),
        Browsable(true)]
        public string[] ConfigurationsOem
        {
            get
            {
                var returnValue =
                lvFiles.Items
                    .Cast<ListViewItem>()
                        .Where(item => GetLocationType(item) == LocationType.Oem)
                            .Select(item => BuildConfiguration(item))
                                .ToArray();

                return returnValue;
            }
        }

        /// <summary>
        /// System configuration for file exchange.
        /// </summary>
        /// <value>Filename descriptions.</value>
        [Category("Misc"),
        Browsable(true)]
        public string[] ConfigurationsSystem
        {
            get
            {
                var returnValue =
                lvFiles.Items
                    .Cast<ListViewItem>()
                        .Where(item => GetLocationType(item) == LocationType.System)
                            .Select(item => BuildConfiguration(item))
                                .ToArray();

                return returnValue;
            }
        }

        /// <summary>
        /// Named part of selected member configuration while save file or registry.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string CurrentMemberConfig
        {
            get
            {
                string returnValue = string.Empty;

                ListItem item = cbxMemFiles.SelectedItem as ListItem;
                if(!ReferenceEquals(item, null))
                {
                    // The stored form is the file name without extension, then '|', then the
                    // location as a number. For example, "map01.csv" from the project gives
                    // "map01|" plus the numeric Project value.
                    returnValue = Path.GetFileNameWithoutExtension(item.Id.ToString()) + '|' + (int)item.Data;
                }

                return returnValue;
            }
            set
            {
                _init = true;

                //! opens combo box
                FillMemFiles();

                if(!String.IsNullOrEmpty(value))
                {
                    string[] spl = value.Split('|');

                    //! spl[1] is new, old combobox data configuration; added for compatibility reasons
                    LocationType loc = spl.Length > 1 ? (LocationType)ConvertString.ToUInt32(spl[1]) : LocationType.Project;
                    for(int i = 0; i < cbxMemFiles.Items.Count; i++)
                    {
                        ListItem li = cbxMemFiles.Items[i] as ListItem;
                        if(!ReferenceEquals(li, null))
                        {
                            // An item is selected only when both the name and the location match.
                            // If several items match, the last one wins.
                            if((Path.GetFileNameWithoutExtension(li.Id.ToString()) == spl[0]) &&
                                li.Data.Equals(loc))
                            {
                                cbxMemFiles.SelectedIndex = i;
                            }
                        }
                    }
                }

                if((cbxMemFiles.Items.Count > 0) && (cbxMemFiles.SelectedIndex < 0))
                {
                    //! select first alternative
                    cbxMemFiles.SelectedIndex = 1;
                }

                _init = false;
            }
        }

        /// <summary>
        /// Language descriptions.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string[] LanguageDescriptions { private get; set; }

        /// <summary>
        /// Flag for online connection.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public bool Online
        {
            private get
            {
                return _online;
            }
            set
            {
                // Assigning this re-runs EnableReadControls, so any change to the flag refreshes
                // which read controls are enabled.
                _online = value;
                _init = true;
                EnableReadControls(true);
                _init = false;
            }
        }

        /// <summary>
        /// Object type description information reference
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public ObjectTypeDescription ObjectTypeDescription { private get; set; }

        /// <summary>
        /// Object instance data
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        /// <summary>
        /// Default language ID.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public int Language { private get; set; }

        /// <summary>
        /// Language objects file IEC project filenames.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string[] LanguageObjectFiles { private get; set; }

        /// <summary>
        /// Language member association file IEC project filenames.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string[] LanguageMemberFiles { private get; set; }

        /// <summary>
        /// Global text filename it project folder.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string[] GlobalTextFiles { private get; set; }

        /// <summary>
        /// Size of columns.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public string ColumnWidths
        {
            get
            {
                return lvFiles.ColumnWidths;
            }
            set
            {
                _init = true;

                // The width string is passed straight to the list view. _init marks it as a
                // programmatic change.
                lvFiles.ColumnWidths = value;

                _init = false;
            }
        }

        /// <summary>
        /// Flag for creation System Configuration.
        /// </summary>
        [Category("Misc"),
        Browsable(false)]
        public bool EditSystem { private get; set; }
        #endregion

        #region ### properties interfaces ###

        public bool CanRedo
        {
            // Undo and redo are not supported by this control, so both always report false and do
            // nothing.
            get { return false; }
        }

        public bool CanUndo
        {
            get { return false; }
        }

        public void Redo()
        {
        }

        public void Undo()
        {
        }
        #endregion

        #region ### events ###
        /// <summary>
        /// Occurs when modifications of control was changes.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified
        {
            // The event is stored in the backing delegate modifiedHandler.
            add { modifiedHandler += value; }
            remove { modifiedHandler -= value; }
        }

        /// <summary>
        /// Occurs when an object selected.
        /// </summary>
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect
        {
            add { showObjectHandler += value; }
            remove { showObjectHandler -= value; }
        }

        /// <summary>
        /// Occurs when needs to save all modified documents.
        /// </summary>
        public event EventHandler ControlSave
        {
            add { runUndoCommandHandler += value; }
            remove { runUndoCommandHandler -= value; }
        }

        /// <summary>
        /// Occurs when global text control creates new file(s).
        /// </summary>
        public event EventHandler<FileEventArgs> GenericFileCreate
        {
            add { fileDoubleclickHandler += value; }
            remove { fileDoubleclickHandler -= value; }
        }
        #endregion

        /// <summary>
        /// Start control.
        /// </summary>
        public void Start()
        {
            _init = true;

            // The file list is opened, the global text is set up and the file states are checked,
            // all inside _init.
            dwFiles.Open();
            EnableGlobalText();
            ValidateFiles();

            _init = false;
        }

        /// <summary>
        /// Stop control and close all documents.
        /// </summary>
        public void Stop()
        {
            //! cancel running read process
            if (!String.IsNullOrEmpty(_langObjRead))
            {
                _obhdm.Cancel();
            }

            // The global text is shut down before the documents are closed. Setting Online to
            // false re-enables the read controls through its setter.
            _globalTextControl.ShutControl();
            CloseAllDocs();

            Online = false;
            Modified = false;
        }

        /// <summary>
        /// Stop control on application exit.
        /// </summary>
        public void StopApp()
        {
            //! cancel running read process
            if (!String.IsNullOrEmpty(_langObjRead))
            {
                _obhdm.Cancel();
            }

            Online = false;
        }

        /// <summary>
        /// Load control.
        /// </summary>
        public void LoadControl()
        {
            SetLanguages(LanguageDescriptions);
        }

        /// <summary>
        /// Save virtual members and all documents.
        /// </summary>
        /// <returns>State of save process</returns>
        public bool Save()
        {
            // Virtual members are written only when they were changed, and the flag is reset after
            // writing.
            if (_modifiedMembers)
            {
                SaveVirtualMembers();
                _modifiedMembers = false;
            }

            bool returnValue = SaveAllDocs();

            // Create and ValidateFiles run even if a document failed to save, so the file
            // timestamps are always refreshed. The return value reports only the document save.
            Create();
            ValidateFiles();

            return returnValue;
        }

        /// <summary>
        /// Restore initial docking layout.
        /// </summary>
        public void ResetLayout()
        {
            sandDockManager.SetLayout(_layout);
        }

        /// <summary>
        /// Update languages of control and documents.
        /// </summary>
        public void UpdateLanguage()
        {
            // Languages are set first, then the documents are saved, and then the headers and
            // global text are refreshed with the new names.
            SetLanguages(LanguageDescriptions);
            SaveAllDocs();
            UpdateHeader();
            _globalTextControl.UpdateControl(true);
        }

        /// <summary>
        /// Set configuration list from project, OEM and system configurations.
        /// </summary>
        /// <param name="project">Project configurations</param>
        /// <param name="oem">OEM configurations</param>
        /// <param name="system">System configurations</param>
        public void SetConfigurations(string[] project, string[] oem, string[] system)
        {
            // Returns without touching the list when project or oem is null.
            if (ReferenceEquals(null, project) || ReferenceEquals(null, oem))
            {
                return;
            }

            _init = true;

            // databaseId is not reset between entries. An entry without a fifth field gets the id
            // left over from an earlier entry.
            int databaseId = 0;
            // The list is rebuilt from scratch. Each entry needs at least four '|' fields, and
            // shorter entries are skipped.
            lvFiles.Items.Clear();

            //! project configurations; unknown type is a mapping configuration
            foreach (string entry in project)
            {
                string[] parts = entry.Split('|');
                if (parts.Length >= 4)
                {
                    // The type name is matched ignoring case. Enum.Parse throws on a name that is
                    // not defined.
                    ConfigurationType type = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), parts[3], true);
                    if (type == ConfigurationType.MappingNone)
                    {
                        // Only project entries map MappingNone to MappingConfiguration. OEM and
                        // system entries keep the type they were given.
                        type = ConfigurationType.MappingConfiguration;
                    }
                    if (parts.Length >= 5)
                    {
                        databaseId = ConvertString.ToInt32(parts[4], 0);
                    }

                    ListViewItem item = AddConfigList(parts[1], parts[2], LocationType.Project, new ConfigurationInfo(type, databaseId));
                    // Any positive number in the first field checks the row. For example, "1"
                    // checks it and "0" leaves it unchecked.
                    item.Checked = ConvertString.ToInt32(parts[0]) > 0;
                }
            }

            //! OEM configurations
            foreach (string entry in oem)
            {
                string[] parts = entry.Split('|');
                if (parts.Length >= 4)
                {
                    ConfigurationType type = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), parts[3], true);
                    if (parts.Length >= 5)
                    {
                        databaseId = ConvertString.ToInt32(parts[4], 0);
                    }

                    ListViewItem item = AddConfigList(parts[1], parts[2], LocationType.Oem, new ConfigurationInfo(type, databaseId));
                    item.Checked = ConvertString.ToInt32(parts[0]) > 0;
                }
            }

            //! system configurations
            foreach (string entry in system)
            {
                string[] parts = entry.Split('|');
                if (parts.Length >= 4)
                {
                    ConfigurationType type = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), parts[3], true);
                    if (parts.Length >= 5)
                    {
                        databaseId = ConvertString.ToInt32(parts[4], 0);
                    }

                    ListViewItem item = AddConfigList(parts[1], parts[2], LocationType.System, new ConfigurationInfo(type, databaseId));
                    item.Checked = ConvertString.ToInt32(parts[0]) > 0;
                }
            }

            // For example, with three rows loaded the description reads "Mapping 3".
            txtDesc.Text = String.Format("Mapping {0}", lvFiles.Items.Count);

            _init = false;
        }

        /// <summary>
        /// The location is read back from the text of the location column, ignoring case. Text that
        /// is not a LocationType name throws.
        /// </summary>
        private LocationType GetLocationType(ListViewItem item)
        {
            LocationType returnValue =
                (LocationType)Enum.Parse(typeof(LocationType), item.SubItems[colLocConf.Index].Text, true);

            return returnValue;
        }

        /// <summary>
        /// Project files live in the input folder, while OEM and system files live in a "Mapping"
        /// subfolder. When a file name is given, ".csv" is appended. For example, "map01" at OEM
        /// becomes OemDirectory\Mapping\map01.csv. An unknown location returns empty, even when a
        /// file is given.
        /// </summary>
        private string GetPathFromLocation(LocationType loc, string file = null)
        {
            string returnValue = String.Empty;

            switch (loc)
            {
                case LocationType.Project:
                    returnValue = _inputDir;
                    break;

                case LocationType.Oem:
                    returnValue = Path.Combine(OemDirectory, "Mapping");
                    break;

                case LocationType.System:
                    returnValue = Path.Combine(SystemDirectory, "Mapping");
                    break;

                default:
                    return returnValue;
            }

            if (!String.IsNullOrEmpty(file))
            {
                return Path.Combine(returnValue, file + ".csv");
            }

            return returnValue;
        }

        /// <summary>
        /// Enable controls for global text file processing.
        /// </summary>
        /// <remarks>GlobalTextFiles must be running; e.g. LanguageMgrControl</remarks>
        private void EnableGlobalText()
        {
            // GlobalTextFiles must be set before Start runs, because its Length is read here. An
            // empty array closes the global text panel.
            _globalTextControl.TextFiles = GlobalTextFiles;
            if (GlobalTextFiles.Length > 0)
            {
                _globalTextControl.UpdateControl(false);

                dwGlobalText.Open(WindowOpenMethod.OnScreenSelect);
            }
            else
            {
                dwGlobalText.Close();
            }
        }

        /// <summary>
        /// Internal routine for set languages.
        /// </summary>
        /// <param name="languages">All languages</param>
        private void SetLanguages(string[] languages)
        {
            // A null language list is ignored and leaves the current languages in place.
            if(ReferenceEquals(null, languages)) return;

            _mapping.SetLanguages(languages);

            //! selected name from list
            _header =
                _mapping.Items.Where(it => Mapping.IsUserLang(it.Id))
                    .Select(item => item.Name).ToArray();

            //! fill list of languages with id and name
            _languageList.Clear();
            foreach (var item in _mapping.Items)
            {
                _languageList.Add(new ListItem(item.Id, item.Name, null));
            }
        }

        /// <summary>
        /// Does file input exists.
        /// </summary>
        private void ValidateFiles()
        {
            foreach(ListViewItem item in lvFiles.Items)
            {
                ConfigurationInfo info = item.Tag as ConfigurationInfo;

                //! if info is null file can not exist
                ConfigurationType type = ReferenceEquals(info, null) ? ConfigurationType.MappingNone : info.ConfigType;
                int id = ReferenceEquals(info, null) ? 0 : info.DatabaseId;
                
                string date = "-";

                //! normal color for existing files
                Color color = SystemColors.WindowText;

                ListViewItem.ListViewSubItem sub = item.SubItems[colFileConf.Index];
                string f = sub.Text;

                switch(type)
                {
                    case ConfigurationType.MappingConfiguration:
                    case ConfigurationType.MappingMember:
                        var location = GetLocationType(item);
                        var absolutePath = GetPathFromLocation(location, f);
                        if(File.Exists(absolutePath))
                        {
                            date = EvveDex.Functions.GetFileTime(absolutePath);
                            color = SystemColors.WindowText;
                        }
                        else
                        {
                            date = "-";
                            color = RainbowComponents.Definitions.NotFoundColor;
                        }
                        break;

                    case ConfigurationType.MappingFileP2P:
                        // P2P rows check one fixed database file in the input folder, not the file
                        // named in the row.
                        var p2pFileNamePath = Path.Combine(_inputDir, "CCMLTE.sdf");
                        if (File.Exists(p2pFileNamePath))
                        {
                            date = EvveDex.Functions.GetFileTime(p2pFileNamePath);
                            color = SystemColors.WindowText;
                        }
                        else
                        {
                            date = "-";
                            color = RainbowComponents.Definitions.NotFoundColor;
                        }
                        break;

                    case ConfigurationType.MappingFileModbus:
                        // Modbus rows look up the record by its database id. The record's stored
                        // date is shown, not a file time.
                        using (var db = OpenModbusDb())
                        {
                            var info2 = CcmModbusData.Mapping.GetById(db, id);
                            if (!ReferenceEquals(null, info2))
                            {
                                date = EvveDex.Functions.GetTime(info2.Date);
                                color = SystemColors.WindowText;
                            }
                            else
                            {
                                date = "-";
                                color = RainbowComponents.Definitions.NotFoundColor;
                            }
                        }
                        break;

                    case ConfigurationType.MappingSnippet:
                        using (var db = OpenSnippetDb())
                        {
                            CcmSnippetData.Mapping info2 = CcmSnippetData.Mapping.GetById(db, id);
                            // Snippet rows need both the database record and the original file it
                            // names, resolved relative to the input folder.
                            if (!ReferenceEquals(null, info2) && File.Exists(PathEx.GetAbsolutePathFromRelative(info2.OriginalFilename, _inputDir)))
                            {
                                date = EvveDex.Functions.GetTime(info2.Date);
                                color = SystemColors.WindowText;
                            }
                            else
                            {
                                date = "-";
                                color = RainbowComponents.Definitions.NotFoundColor;
                            }
                        }
                        break;
                }

                //! refresh time
                item.SubItems[colTimeConf.Index].Text = date;
                // The color is applied to the row and to the file, description and type cells, so
                // every column of a missing entry is marked.
                item.ForeColor = color;
                sub.ForeColor = color;
                item.SubItems[colDescConf.Index].ForeColor = color;
                item.SubItems[colTypeConf.Index].ForeColor = color;
            }
        }

        /// <summary>
        /// Save document.
        /// </summary>
        /// <param name="dc">From type DockControl</param>
        /// <returns>State of save process</returns>
        private static bool SaveDoc(DockControl dc)
        {
            bool returnValue = true;

            // Embedded controls are saved only when the tab is marked modified. Mapping editors
            // also save only when they are modified themselves, while the other editors always
            // save.
            if (!ReferenceEquals(null, dc) && RainbowComponents.Functions.IsModifiedText(dc))
            {
                foreach (var contrl in dc.Controls)
                {
                    if (contrl is MappingEditControl)
                    {
                        var contrl1 = contrl as MappingEditControl;
                        if (contrl1.Modified && (!contrl1.Save()))
                        {
                            returnValue = false;
                        }
                    }
                    else if (contrl is CcmLteControl)
                    {
                        var contrl1 = contrl as CcmLteControl;
                        if (!contrl1.Save())
                        {
                            returnValue = false;
                        }
                    }
                    else if (contrl is CcmModbusControl)
                    {
                        var contrl1 = contrl as CcmModbusControl;
                        if (!contrl1.Save())
                        {
                            returnValue = false;
                        }
                    }
                    else if (contrl is CcmSnippetControl)
                    {
                        var contrl1 = contrl as CcmSnippetControl;
                        if (!contrl1.Save())
                        {
                            returnValue = false;
                        }
                    }
                }
            }

            // The tab's modified mark is cleared only when every embedded save succeeded. A failed
            // save keeps it marked.
            if (returnValue)
            {
                RainbowComponents.Functions.ModifiedText(dc, false);
            }
            return returnValue;
        }

        /// <summary>
        /// Close document.
        /// </summary>
        /// <param name="dc">From type DockControl</param>
        private static void CloseDoc(DockControl dc)
        {
            // Stops each known editor inside the dock control. The dock control itself is not
            // closed here.
            if (!ReferenceEquals(null, dc))
            {
                foreach (var contrl in dc.Controls)
                {
                    if (contrl is MappingEditControl)
                    {
                        var contrl1 = contrl as MappingEditControl;
                        contrl1.Stop();
                    }
                    else if (contrl is CcmLteControl)
                    {
                        var contrl1 = contrl as CcmLteControl;
                        contrl1.Stop();
                    }
                    else if (contrl is CcmModbusControl)
                    {
                        var contrl1 = contrl as CcmModbusControl;
                        contrl1.Stop();
                    }
                    else if (contrl is CcmSnippetControl)
                    {
                        var contrl1 = contrl as CcmSnippetControl;
                        contrl1.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Get all documents from sandDockManager.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<DockControl> GetTabbedDocuments()
        {
            var docTab = new List<DockControl>();
            // Docked documents come first, then floating windows that are tabbed documents. A new
            // array is returned, so callers can close documents while going through it.
            docTab.AddRange(sandDockManager.GetDockControls(DockSituation.Document));
            docTab.AddRange(sandDockManager.GetDockControls(DockSituation.Floating).OfType<TabbedDocument>());
            return docTab.ToArray();
        }
    }
}
