/*
 * Keeps a list of parameter files in the project's Cache folder and moves them between the PC and
 * a target through the COM loader, file cache and object handler that SetInterface creates. Each
 * list row holds a description, a file name without extension, a time and a type name that is
 * parsed back into ParameterUpAndDownloadVersion, and the Parameter property mirrors these rows
 * into _parameters. A transfer sets _loading and _itemLoad, and the completion events of either
 * COM object reach FinishLoad through OnUiThread, which clears both and refreshes the controls.
 * Import, duplicate and new-download commands add a row and start in-place editing, and
 * _importType tells lvFile_SubItemEndEditing whether ending that edit starts a download, renames
 * files or removes the row again. SetInterface must have received a non-null object before any
 * call path reaches _load, _fileCache or _obh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ListViewEx;
using static QuanoZa.ProjectFile;
using RainbowComponents;
using EvveDex;
using QuanoZa.Properties;
using RAINBOWAPPLICATIONSRVLib;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    public sealed partial class ParameterLoadControl : UserControl, IModifiable
    {
        #region Enumerations

        /// <summary>
        /// Records which command opened the current in-place edit, so lvFile_SubItemEndEditing
        /// knows what to do when the edit is confirmed or cancelled.
        /// </summary>
        private enum ImportType
        {
            /// <summary>
            /// Set for a double-click edit, Rename and Duplicate; a confirmed file-name edit then
            /// moves the files in the cache folder, and a cancelled edit keeps the row.
            /// </summary>
            None,
            /// <summary>
            /// Set by mnuImportInt_Click, where the file column is edited through a drop-down of
            /// cache files that have no row.
            /// </summary>
            Internal,
            /// <summary>
            /// Set after files were copied into the cache by Import or from a storage card; a
            /// cancelled edit deletes the copied .par and .ucf again.
            /// </summary>
            External,
            /// <summary>
            /// Set by StartNewDownload: confirming the description starts DoDownload, and
            /// cancelling or clearing it removes the new row.
            /// </summary>
            Read,
            /// <summary>
            /// Set by StartDownload for a selected row; ending an edit with this value also calls
            /// DoDownload.
            /// </summary>
            Update,
            /// <summary>
            /// Set by DoUpload; an edit ending with this value and cancelled removes the row like
            /// the import values.
            /// </summary>
            Write
        }

        #endregion

        #region Constants

        /// <summary>
        /// Designer category for the properties below; every one of them is also hidden from the
        /// property grid.
        /// </summary>
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Extension of the state file: DoUpload builds it in the output folder for
        /// WriteObjectInstanceDataFile, while DeleteFiles removes a file with this extension from
        /// the cache folder.
        /// </summary>
        private const string StateFileExt = ".csv";
        /// <summary>
        /// Member id handed to _obh.ReadMember in Start; the text read back becomes TargetName and
        /// ends up in the names of new download files.
        /// </summary>
        private const string TargetNameId = "0x24 0x1 0xA";

        #endregion

        #region Fields

        /// <summary>
        /// Shared log sink; errors and results of the file and transfer steps are written here with
        /// this control's Text as the source.
        /// </summary>
        private readonly LogWriter _log = LogWriter.GetInstance();
        /// <summary>
        /// Backing list of the Parameter property. Rows and entries are matched by file name with
        /// an ordinal comparison; ChangeLog entries stay in this list but never get a row.
        /// </summary>
        private readonly List<cParamUpAndDown> _parameters = new List<cParamUpAndDown>();

        /// <summary>
        /// Column index of the sub-item under the last mouse press or edit start, -1 before any;
        /// mnuRename_Click edits only when it points at the description or file column.
        /// </summary>
        private int _subItemSel = -1;
        /// <summary>
        /// Created by SetInterface on the first non-null interface and released by
        /// SetInterface(null); null in between.
        /// </summary>
        private RainbowObjectHandler _obh;
        private RainbowFileCache _fileCache;
        /// <summary>
        /// Event sink built on _fileCache; read completion, write progress and write completion
        /// arrive through it.
        /// </summary>
        private _IRainbowFileCacheEvents_Event _fileCacheEvents;
        private RainbowLoader _load;
        /// <summary>
        /// Event sink built on _load; load progress and load completion arrive through it.
        /// </summary>
        private _IRainbowLoaderEvents_Event _loadEvents;
        /// <summary>
        /// Row whose file is being transferred or was last edited; FinishLoad reads its file name
        /// for the log and then clears it.
        /// </summary>
        private ListViewItem _itemLoad;
        /// <summary>
        /// Both folders come from ProjectDirectory: Cache holds the parameter files, Output
        /// receives the state file of a Normal upload.
        /// </summary>
        private string _cacheDir;
        private string _outputDir;
        /// <summary>
        /// Command behind the current or last in-place edit; see ImportType for how each value is
        /// handled.
        /// </summary>
        private ImportType _importType;
        /// <summary>
        /// True from the start of a transfer until FinishLoad runs; while set, EnableControls
        /// disables the list and buttons and shows the progress panel, and Stop keeps looping.
        /// </summary>
        private bool _loading;
        private bool _modified;
        /// <summary>
        /// Set through Online; without it the restore group, upload and download stay disabled.
        /// </summary>
        private bool _online;
        /// <summary>
        /// Read from the target in Start; it makes new downloads Image instead of Normal and is
        /// required for uploading and downloading Image rows through the loader.
        /// </summary>
        private bool _imageAvail;
        /// <summary>
        /// Output-folder path of the state file for the Normal upload in progress.
        /// </summary>
        private string _objInstDataStateFile;
        /// <summary>
        /// Context menu parked here while a cell is edited, so a right-click does nothing during
        /// editing; lvFile_SubItemEndEditing puts it back.
        /// </summary>
        private ContextMenuStrip _ctxFile;

        #endregion

        #region Events

        /// <summary>
        /// Raised when Modified is set to true; a handler may clear ModifiedEventArgs.Modified, and
        /// that cleared value is what gets stored.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Raised on the UI thread after a transfer finished with result 0.
        /// </summary>
        public event EventHandler ParameterLoaded;

        #endregion

        #region Constructor and destructor

        public ParameterLoadControl()
        {
            InitializeComponent();

            // Runtime defaults: the progress bar is hidden and the designer's placeholder message
            // text is cleared.
            if (!DesignMode)
            {
                prbParamLoading.Visible = false;
                lblMsg.Text = string.Empty;
            }
        }

        /// <summary>
        /// Disposes the designer components when disposing, then releases the COM objects and their
        /// event sinks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs whether disposing is true or false, so the COM objects are released on both
            // paths.
            SetInterface(null);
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
                if (!ReferenceEquals(_obh, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_obh);
                    _obh = null;
                }
                // An event sink is disposed before the object it was built on is finally released,
                // so its handlers are detached first.
                if (!ReferenceEquals(_fileCacheEvents, null))
                {
                    ((IDisposable)_fileCacheEvents).Dispose();
                    _fileCacheEvents = null;
                }
                if (!ReferenceEquals(_loadEvents, null))
                {
                    ((IDisposable)_loadEvents).Dispose();
                    _loadEvents = null;
                }
                if (!ReferenceEquals(_fileCache, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_fileCache);
                    _fileCache = null;
                }
                if (!ReferenceEquals(_load, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_load);
                    _load = null;
                }
            }
            else
            {
                // Each object is created only once; later calls with another interface rebind the
                // existing objects instead of creating new ones.
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_fileCache, null))
                {
                    _fileCache = new RainbowFileCacheClass();
                    // Handlers are attached only when the object is created, so repeated non-null
                    // calls do not hook them twice.
                    _fileCacheEvents = ComEvents.Provider<_IRainbowFileCacheEvents_Event>(_fileCache);
                    _fileCacheEvents.ReadObjectInstanceDataFinished += FileCache_ReadFinished;
                    _fileCacheEvents.WriteObjectInstanceDataProgress += FileCache_WriteProgress;
                    _fileCacheEvents.WriteObjectInstanceDataFileFinished += FileCache_WriteFinished;
                }
                if (ReferenceEquals(_load, null))
                {
                    _load = new RainbowLoaderClass();
                    _loadEvents = ComEvents.Provider<_IRainbowLoaderEvents_Event>(_load);
                    _loadEvents.LoadProgress += Loader_LoadProgress;
                    _loadEvents.LoadFinished += Loader_LoadFinished;
                }

                // All three objects are bound to the same interface with the same second argument.
                _obh.SetInterface(com, 0);
                _fileCache.SetInterface(com, 0);
                _load.SetInterface(com, 0);
            }
        }

        #endregion

        #region Properties

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }

            // The stored value passes through OnControlModified, so setting true can end up false
            // if a handler clears the flag; setting false is stored directly without raising the
            // event.
            set { _modified = OnControlModified(value); }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Online
        {
            // Write-only; every change re-evaluates which buttons and menu items are enabled.
            set
            {
                _online = value;

                EnableControls();
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Active
        {
            // Write-only; true moves the keyboard focus to the list, false does nothing.
            set
            {
                if (value)
                {
                    lvFiles.Focus();
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ProjectDirectory
        {
            set
            {
                // A null path keeps the previous folders. Example: a project path "Proj" gives
                // "Proj\Output" and "Proj\Cache".
                if (!ReferenceEquals(null, value))
                {
                    _outputDir = Path.Combine(value, "Output");
                    _cacheDir = Path.Combine(value, "Cache");
                }
            }
        }

        /// <summary>
        /// Readable only inside the control; DoDownload needs it as a type information collection
        /// for a Normal download and logs an error when it is missing or of another type.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public object ObjectTypeInformationUnmanaged { private get; set; }

        /// <summary>
        /// Needed as a type description collection by DoDownload and DoUpload for the Normal path;
        /// DoUpload also passes its FileName to the file cache.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public object ObjectTypeDescriptionUnmanaged { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public cParamUpAndDown[] Parameter
        {
            // Reading first syncs descriptions and new rows from the list into _parameters and
            // returns an array copy; entries without a row, such as ChangeLog ones, stay in the
            // result.
            get
            {
                BuildParameter();

                return _parameters.ToArray();
            }

            // Writing replaces the whole list and rebuilds every row from it.
            set
            {
                _parameters.Clear();
                _parameters.AddRange(value);

                SetParameter();
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ColumnWidths
        {
            // Passes the list's column widths through as a comma-separated string, in the same
            // form as the designer's "109,97,81,83".
            get { return lvFiles.ColumnWidths; }

            set { lvFiles.ColumnWidths = value; }
        }

        /// <summary>
        /// Set by Start from the target; StartNewDownload puts it between the name pattern and the
        /// timestamp.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string TargetName { private get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the target's image capability and name when online, then rechecks the files and
        /// refreshes the controls. Offline, _imageAvail stays false, so a new download would be
        /// created as Normal.
        /// </summary>
        public void Start()
        {
            _imageAvail = false;

            if (_online)
            {
                _imageAvail = _load.HasUpload();

                // Missing.Value stands for an omitted optional COM argument.
                object useDefault = Missing.Value;
                object targetName = _obh.ReadMember(TargetNameId, -1, ref useDefault);

                // A null result leaves the previous TargetName in place.
                if (!ReferenceEquals(targetName, null))
                {
                    TargetName = targetName.ToString().Trim();
                }
            }

            ValidateFiles();
            EnableControls();
        }

        /// <summary>
        /// Keeps asking both COM objects to cancel until FinishLoad clears _loading; it returns at
        /// once when nothing is loading.
        /// </summary>
        public void Stop()
        {
            while (_loading)
            {
                _load.LoadCancel();
                _fileCache.Cancel();

                // Completions raised on another thread reach FinishLoad through BeginInvoke, that
                // is through the message queue, so the loop must pump messages for _loading to be
                // cleared.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Public refresh: rechecks file existence and times, then the enabled state of all
        /// commands.
        /// </summary>
        public void UpdateControl()
        {
            ValidateFiles();
            EnableControls();
        }

        /// <summary>
        /// Looks up each row's file in the cache folder according to its type and colours the row:
        /// found files get their time written into the Time column, missing ones are shown in the
        /// not-found colour. A type text that names no ParameterUpAndDownloadVersion value makes
        /// Enum.Parse throw.
        /// </summary>
        private void ValidateFiles()
        {
            foreach (var lvItem in lvFiles.Items.Cast<ListViewItem>())
            {
                ListViewItem.ListViewSubItem file = lvItem.SubItems[colFile.Index];
                string itemType = lvItem.SubItems[colType.Index].Text;
                // Parsing is case-sensitive here, so the type text must match the enum name
                // exactly.
                var loadType = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), itemType, false);
                string path = string.Empty;

                switch (loadType)
                {
                    case ParameterUpAndDownloadVersion.Normal:
                        path = Path.Combine(_cacheDir, file.Text + ".bin");
                        break;
                    // Image rows prefer the .par file and fall back to .ucf. Example: with only
                    // Parameter3.ucf in the cache, path ends in Parameter3.ucf and the row counts
                    // as found.
                    case ParameterUpAndDownloadVersion.Image:
                        var parPath = Path.Combine(_cacheDir, file.Text + ".par");
                        var ucfPath = Path.Combine(_cacheDir, file.Text + ".ucf");
                        path = File.Exists(parPath) ? parPath : ucfPath;
                        break;
                    // ChangeLog rows keep their text and colour unchanged.
                    case ParameterUpAndDownloadVersion.ChangeLog:
                        continue;
                }

                Color fmtColor = SystemColors.ControlText;

                if (File.Exists(path))
                {
                    lvItem.SubItems[colTime.Index].Text = path.GetFileTime();
                }
                else
                {
                    fmtColor = RainbowComponents.Definitions.NotFoundColor;
                }

                // Row, file cell and type cell are coloured separately because rows built by
                // SetParameter draw their sub-items with their own style.
                lvItem.ForeColor = fmtColor;
                file.ForeColor = fmtColor;
                lvItem.SubItems[colType.Index].ForeColor = fmtColor;
            }
        }

        /// <summary>
        /// Copies the list back into _parameters: a row whose file name matches an entry updates
        /// that entry's description, and a row without a match becomes a new entry. No entry is
        /// removed here.
        /// </summary>
        private void BuildParameter()
        {
            cParamUpAndDown item;

            foreach (var lvItem in lvFiles.Items.Cast<ListViewItem>())
            {
                string file = lvItem.SubItems[colFile.Index].Text;
                // Exact, case-sensitive file name match; with repeated names the first entry found
                // is updated.
                item = _parameters.Find(elem => string.Equals(elem.File, file, StringComparison.Ordinal));

                if (!ReferenceEquals(null, item))
                {
                    item.Description = lvItem.SubItems[colDesc.Index].Text;
                }
                else
                {
                    item = new cParamUpAndDown
                    {
                        Description = lvItem.SubItems[colDesc.Index].Text,
                        File = file,
                        LoadType = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), lvItem.SubItems[colType.Index].Text)
                    };

                    _parameters.Add(item);
                }
            }
        }

        /// <summary>
        /// Rebuilds all rows from _parameters, skipping ChangeLog entries, with "-" in the Time
        /// column until ValidateFiles writes the time of each file it finds.
        /// </summary>
        private void SetParameter()
        {
            lvFiles.Items.Clear();

            foreach (var lvItem in _parameters.Where(elem => elem.LoadType != ParameterUpAndDownloadVersion.ChangeLog))
            {
                // Sub-items keep their own style so ValidateFiles can colour single cells; the
                // entry itself is kept in Tag.
                var lvitem = new ListViewItem(lvItem.Description)
                {
                    Tag = lvItem,
                    UseItemStyleForSubItems = false
                };

                lvitem.SubItems.Add(lvItem.File);
                lvitem.SubItems.Add("-");
                lvitem.SubItems.Add(lvItem.LoadType.ToString());

                lvFiles.Items.Add(lvitem);
            }

            ValidateFiles();
        }

        /// <summary>
        /// Derives every enabled and visible state from _loading, _online, the selection count and
        /// the restore options. The restore group and upload need exactly one selected row, an
        /// online target and no transfer running.
        /// </summary>
        private void EnableControls()
        {
            bool enable = !_loading;
            int cnt = lvFiles.SelectedItems.Count;
            // With no single selection the type stays Normal; it is only read while the restore
            // group is enabled, which already requires a single selection.
            var paramVersion = ParameterUpAndDownloadVersion.Normal;

            if (cnt == 1)
            {
                ListViewItem item = lvFiles.SelectedItems[0];
                string type = item.SubItems[colType.Index].Text;
                paramVersion = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), type, false);

                item.EnsureVisible();
            }

            lblMsg.ForeColor = SystemColors.ControlText;
            gbRestore.Enabled = enable && (cnt == 1) && _online;

            // Upload starts from the restore group's state and is narrowed by the checks below.
            bool enableDown = gbRestore.Enabled;

            if (enableDown)
            {
                bool enableSubItems = rbRestPart.Checked;

                // Normal files cannot be restored by type, so the partial option and its check
                // boxes are disabled for them. Example: a Normal row with rbRestPart still checked
                // keeps upload enabled, because enableSubItems is forced to false and the box
                // check is skipped.
                if (paramVersion == ParameterUpAndDownloadVersion.Normal)
                {
                    rbRestPart.Enabled = false;
                    enableSubItems = false;
                }
                else
                {
                    rbRestPart.Enabled = true;
                }

                chkRestCal.Enabled = enableSubItems;
                chkRestTrend.Enabled = enableSubItems;
                chkRestCOM.Enabled = enableSubItems;
                chkRestEnableObj.Enabled = enableSubItems;

                // A partial Image restore needs at least one of the four type boxes; with none
                // checked, upload stays disabled.
                if (enableSubItems)
                {
                    if (paramVersion == ParameterUpAndDownloadVersion.Normal)
                    {
                        enableDown = false;
                    }
                    else
                    {
                        enableDown = chkRestCal.Checked || chkRestTrend.Checked || chkRestCOM.Checked || chkRestEnableObj.Checked;
                    }
                }
            }

            mnuUpload.Enabled = enableDown;
            btnUpload.Enabled = enableDown;

            // Download needs an online target and no transfer; the progress panel and Cancel
            // appear only while a transfer runs online.
            btnDownload.Enabled = enable && _online;
            panelParam.Visible = !enable && _online;
            btnCancel.Visible = !enable && _online;

            // The list is disabled during a transfer so rows cannot be selected, edited or deleted
            // while it runs.
            lvFiles.Enabled = enable;
        }

        /// <summary>
        /// Asks once whether the selected rows should be removed, then separately whether their
        /// files should be deleted from the cache. Rows and their _parameters entries are removed
        /// whenever the first question is answered Yes; the second only decides about the files.
        /// </summary>
        private void DeleteFiles()
        {
            if (lvFiles.SelectedItems.Count > 0)
            {
                // Several selected rows get a general question, a single row one that names its
                // description.
                var question = Strings.QueryDeleteParameters;

                if (lvFiles.SelectedItems.Count == 1)
                {
                    var selItem = lvFiles.SelectedItems[0];
                    string lvItemText = selItem.SubItems[colDesc.Index].Text;

                    question = string.Format(Strings.QueryDelete, lvItemText);
                }

                if (DialogResult.Yes == MessageBox.Show(question, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button2))
                {
                    bool delFiles = DialogResult.Yes == MessageBox.Show(Strings.QueryDeleteParameterFiles, Text,
                                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                        MessageBoxDefaultButton.Button2);
                    string path;
                    string itemType;

                    foreach (ListViewItem item in lvFiles.SelectedItems.Cast<ListViewItem>())
                    {
                        string file = item.SubItems[colFile.Index].Text;
                        itemType = item.SubItems[colType.Index].Text;

                        if (delFiles)
                        {
                            // Case-insensitive parse; any type other than Normal deletes both
                            // image files.
                            var type = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), itemType, true);

                            if (type == ParameterUpAndDownloadVersion.Normal)
                            {
                                path = Path.Combine(_cacheDir, file + ".bin");
                                // File.Delete does nothing for a missing file in an existing
                                // folder, so absent files are passed over.
                                File.Delete(path);
                            }
                            else
                            {
                                path = Path.Combine(_cacheDir, file + ".par");
                                File.Delete(path);
                                path = Path.Combine(_cacheDir, file + ".ucf");
                                File.Delete(path);
                            }

                            // The same-named state file in the cache folder is deleted together
                            // with the parameter file.
                            path = Path.Combine(_cacheDir, file + StateFileExt);
                            File.Delete(path);
                        }

                        cParamUpAndDown p = _parameters.Find(elem => string.Equals(elem.File, file, StringComparison.Ordinal));
                        _parameters.Remove(p);
                        lvFiles.Items.Remove(item);
                    }

                    // Upload stays off until the next selection change runs EnableControls again.
                    btnUpload.Enabled = false;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Adds a row for a download that has not started yet and opens its description for
        /// editing; confirming that edit calls DoDownload through the Read path, cancelling it
        /// removes the row.
        /// </summary>
        private void StartNewDownload()
        {
            string fileName;
            var parVersion = ParameterUpAndDownloadVersion.Image;
            // Fourteen-digit timestamp of the form yyyyMMddHHmmss, so names from different seconds
            // differ.
            string now = DateTime.Now.ToString("yyyyMMddHHmmss");

            if (_imageAvail)
            {
                var ext = new[] { ".par", ".ucf" };
                // The inner {0} survives this Format call and is left for FileEx.CreateFileName.
                // Example: TargetName "T1" gives "Parameter{0}-T1-" followed by the timestamp,
                // tested against both .par and .ucf.
                var fmt = string.Format("{0}-{1}-{2}", "Parameter{0}", TargetName, now);

                fileName = FileEx.CreateFileName(_cacheDir, fmt, false, ext);
            }
            else
            {
                parVersion = ParameterUpAndDownloadVersion.Normal;

                // Normal names carry .bin in the pattern itself and are passed without an
                // extension list.
                var fmt = string.Format("{0}-{1}-{2}.bin", "ObjInstDataPar{0}", TargetName, now);

                fileName = FileEx.CreateFileName(_cacheDir, fmt, false, null);
            }

            // Rows store names without extension; the extension follows from the row type whenever
            // a path is built.
            fileName = Path.GetFileNameWithoutExtension(fileName);

            var desc = string.Format(Strings.ParameterDescriptionFormat, fileName);
            var lvItem = new ListViewItem(desc);
            lvItem.SubItems.Add(fileName);
            lvItem.SubItems.Add("-");
            lvItem.SubItems.Add(parVersion.ToString());

            lvItem = lvFiles.Items.Add(lvItem);
            lvItem.Selected = true;
            lvItem.EnsureVisible();

            var parameter = new cParamUpAndDown
            {
                Description = desc,
                File = fileName,
                LoadType = parVersion
            };
            _parameters.Add(parameter);

            // Read makes the end of the description edit start the transfer.
            _importType = ImportType.Read;

            // Both transfer buttons are off while the new row's description is being edited.
            btnDownload.Enabled = false;
            btnUpload.Enabled = false;

            lvFiles.StartEditing(lvItem, colDesc.Index);
        }

        /// <summary>
        /// Reads from the target into the cache file of the single selected row. Image rows go
        /// through _load.Upload into the .par file when the target supports images; the other path
        /// goes through the file cache into the .bin file and needs both type collections. An
        /// existing file is overwritten only after the user agrees.
        /// </summary>
        private void DoDownload()
        {
            if (lvFiles.SelectedItems.Count == 1)
            {
                ListViewItem lvItem = lvFiles.SelectedItems[0];
                string file = lvItem.SubItems[colFile.Index].Text;
                string itype = lvItem.SubItems[colType.Index].Text;
                var type = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), itype, false);

                // Only with image support and an Image row is the loader path taken; otherwise the
                // file cache path below runs whatever the row type.
                if (_imageAvail && (type == ParameterUpAndDownloadVersion.Image))
                {
                    string fileName = Path.Combine(_cacheDir, file + ".par");

                    if (File.Exists(fileName) &&
                        MessageBox.Show(string.Format(Strings.QueryFileExistOverwrite, file), Text,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                        DialogResult.No)
                    {
                        // Nix, überschreiben will er nicht...
                        fileName = string.Empty;
                    }

                    // Declining the overwrite empties the name, so no transfer starts and _loading
                    // stays false.
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // The row is remembered so FinishLoad can name its file in the log.
                        _itemLoad = lvItem;
                        lblMsg.Visible = false;
                        prbParamLoading.Visible = true;
                        prbParamLoading.Value = 0;
                        // Target file name and numeric argument are passed as given; completion
                        // arrives through Loader_LoadFinished and progress through
                        // Loader_LoadProgress.
                        _load.Upload(fileName, "PARAM.BIN", 17, true);

                        _loading = true;
                    }
                }
                else
                {
                    // Prüfen: Objektinstanzdaten laden nur im Browser-Modus möglich!
                    var objTypeInfTmp = ObjectTypeInformationUnmanaged as RainbowObjectTypeInformationCollection;
                    var objTypeDescTmp = ObjectTypeDescriptionUnmanaged as RainbowObjectTypeDescriptionCollection;

                    // Both collections must be present and of the expected COM types; otherwise
                    // only an error is logged and nothing starts.
                    if (ReferenceEquals(objTypeInfTmp, null) || ReferenceEquals(objTypeDescTmp, null))
                    {
                        _log.WriteLog(
                            string.Format(
                                "Browser required to load parameter file in normal mode.{0}(not available in SCOPE Light).",
                                Environment.NewLine), LogLevel.Error, Text);
                    }
                    else
                    {
                        // Wieter im Normalmodus

                        string fileName = Path.Combine(_cacheDir, file + ".bin");

                        if (File.Exists(fileName) &&
                            MessageBox.Show(string.Format(Strings.QueryFileExistOverwrite, file), Text,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            // Nix, überschreiben will er nicht...
                            fileName = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(fileName))
                        {
                            _itemLoad = lvItem;

                            // The result arrives through FileCache_ReadFinished, which leads to
                            // FinishLoad.
                            _fileCache.ReadObjectInstanceData(fileName, objTypeInfTmp, objTypeDescTmp, "", "", true);

                            _loading = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With a selection, DoDownload overwrites the selected row's file after setting Update;
        /// with none, StartNewDownload adds a row and the transfer waits for its description edit.
        /// </summary>
        private void StartDownload()
        {
            if (lvFiles.SelectedItems.Count > 0)
            {
                _importType = ImportType.Update;
                DoDownload();
            }
            else
            {
                StartNewDownload();
            }
        }

        /// <summary>
        /// Writes the selected row's cache file to the target. Image files go through
        /// _load.FileLoad with a restore list built from the radio buttons; Normal files go through
        /// the file cache with a state file in the output folder. Exceptions from either path are
        /// shown below the list instead of propagating.
        /// </summary>
        private void DoUpload()
        {
            // Does nothing while a cell is being edited or unless exactly one row is selected.
            if (!lvFiles.IsEditing() && (lvFiles.SelectedItems.Count == 1))
            {
                ListViewItem lvItem = lvFiles.SelectedItems[0];
                string file = lvItem.SubItems[colFile.Index].Text;
                string itype = lvItem.SubItems[colType.Index].Text;
                var type = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), itype, false);

                // The row is remembered so FinishLoad can name its file in the log.
                _importType = ImportType.Write;
                _itemLoad = lvItem;

                try
                {
                    if (type == ParameterUpAndDownloadVersion.Image)
                    {
                        if (_imageAvail)
                        {
                            // An empty list stands for the default option, all instances with
                            // mandatory members.
                            string truncList = "";

                            if (rbRestAll.Checked)
                            {
                                truncList = "ALL";
                            }
                            else if (rbRestPart.Checked)
                            {
                                // Bits 0 to 3 stand for calendar, trend, COM module and enabled
                                // objects. Example: calendar and COM checked set bits 0 and 2,
                                // CopyTo packs them into the int 5, and the list becomes "PART:5".
                                var bit = new BitArray(32);

                                if (chkRestCal.Checked) bit.Set(0, true);
                                if (chkRestTrend.Checked) bit.Set(1, true);
                                if (chkRestCOM.Checked) bit.Set(2, true);
                                if (chkRestEnableObj.Checked) bit.Set(3, true);

                                var val = new int[1];
                                bit.CopyTo(val, 0);

                                truncList = string.Format("PART:{0}", val[0]);
                            }

                            string fileName = Path.Combine(_cacheDir, file + ".par");
                            string fileNameUcf = Path.Combine(_cacheDir, file + ".ucf");
                            // The .par file is preferred; without it the .ucf name is used and
                            // checked below.
                            string fileToLoad = File.Exists(fileName) ? fileName : fileNameUcf;

                            if (!File.Exists(fileToLoad))
                            {
                                _log.WriteLog(string.Format(Errors.ErrFileNotFound, fileToLoad), LogLevel.Error, Text);
                                return;
                            }

                            // Local path and target file name are joined with '|': PARAM.BIN for a
                            // .par file, PARAM.UCF otherwise. Example:
                            // "...\Parameter2.ucf|PARAM.UCF".
                            fileToLoad = Path.GetExtension(fileToLoad) == ".par" ? fileToLoad + '|' + "PARAM.BIN" : fileToLoad + '|' + "PARAM.UCF";

                            // Progress and completion arrive through the loader events.
                            _load.FileLoad(fileToLoad, truncList, 0, 17, true);

                            prbParamLoading.Value = 0;
                            lblMsg.Visible = false;
                            prbParamLoading.Visible = true;
                        }
                        else
                        {
                            // Image files cannot be written to a target that reported no image
                            // support in Start.
                            MessageBox.Show(Errors.ErrTargetDontSupportImageParamFile, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        // Only rbRestAll passes true for the loadSelected argument; the other
                        // options pass false.
                        bool loadSelected = rbRestAll.Checked;
                        string fileName = Path.Combine(_cacheDir, file + ".bin");

                        if (!File.Exists(fileName))
                        {
                            _log.WriteLog(string.Format(Errors.ErrFileNotFound, fileName), LogLevel.Error, Text);
                            return;
                        }

                        // The state file takes the row's file name with the .csv extension in the
                        // output folder.
                        _objInstDataStateFile = Path.Combine(_outputDir, file + StateFileExt);

                        //Prüfen: Objektinstanzdaten laden nur im Browser-Modus möglich!
                        var objTypeDescTmp = ObjectTypeDescriptionUnmanaged as RainbowObjectTypeDescriptionCollection;

                        if (ReferenceEquals(null, objTypeDescTmp))
                        {
                            _log.WriteLog(
                                "Browser required to load parameter into target." + Environment.NewLine +
                                "(not available in SCOPE Light).",
                                LogLevel.Error, Text);
                            return;
                        }
                        else
                        {
                            // Wieter im Normalmodus

                            object tmpFileName = fileName;
                            // Both names go by ref as COM variants; completion arrives through
                            // FileCache_WriteFinished.
                            object tts = objTypeDescTmp.FileName;

                            _fileCache.WriteObjectInstanceDataFile(ref tmpFileName, ref tts, loadSelected, _objInstDataStateFile, true);
                        }
                    }

                    // Reached only when one of the transfers was started; every early return above
                    // skips it.
                    _loading = true;
                    EnableControls();
                }
                catch (Exception ex)
                {
                    // The error reuses the not-found colour; the next EnableControls call resets
                    // the colour.
                    lblMsg.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                    lblMsg.Text = ex.Message;
                }
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            StartDownload();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            DoUpload();
        }

        /// <summary>
        /// Only asks both COM objects to cancel; the state is reset when their finished event
        /// reaches FinishLoad.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _load.LoadCancel();
            _fileCache.Cancel();
        }

        /// <summary>
        /// Shows single-item commands only for exactly one selected row and Delete for any
        /// selection. Both storage card submenus are reset to a disabled placeholder here, and
        /// OnDropDownOpening fills them when they open.
        /// </summary>
        private void ctxParameter_Opening(object sender, CancelEventArgs e)
        {
            int cnt = lvFiles.SelectedItems.Count;

            mnuRename.Visible = (cnt == 1);
            mnuCopy.Visible = (cnt == 1);
            mnuSep3.Visible = (cnt == 1);
            mnuDelete.Visible = (cnt > 0);
            // Download stays visible but is usable only online.
            mnuDownload.Enabled = _online;
            mnuUpload.Visible = (cnt == 1);
            mnuExport.Visible = (cnt == 1);
            mnuSep2.Visible = (cnt == 1);

            // None stands for no single selection and hides the export to a card.
            var type = ParameterUpAndDownloadVersion.None;

            if (cnt == 1)
            {
                ListViewItem item = lvFiles.SelectedItems[0];
                string itype = item.SubItems[colType.Index].Text;
                type = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), itype, false);
            }

            mnuExportSD.Visible = (type == ParameterUpAndDownloadVersion.Image);

            mnuExportSD.DropDownItems.Clear();
            mnuExportSD.DropDownItems.Add(new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false });
            mnuImportSD.DropDownItems.Clear();
            mnuImportSD.DropDownItems.Add(new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false });
        }

        /// <summary>
        /// Copies the selected Image row's cache file to a place the user picks. The .ucf is preset
        /// when present, otherwise the .par, and the extension chosen in the dialog then decides
        /// which cache file is copied.
        /// </summary>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            if (lvFiles.SelectedItems.Count == 1)
            {
                var type = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), lvFiles.SelectedItems[0].SubItems[colType.Index].Text, false);

                if (type != ParameterUpAndDownloadVersion.Image)
                {
                    _log.WriteLog(Errors.ErrSelectImageFile, LogLevel.Error, Text);
                    return;
                }

                string file = lvFiles.SelectedItems[0].SubItems[colFile.Index].Text;
                string filename = file + ".ucf";
                string path = Path.Combine(_cacheDir, filename);

                if (File.Exists(path))
                {
                    // Index 2 is the UCF entry of dlgExport's filter, index 1 the binary .par
                    // entry.
                    dlgExport.FilterIndex = 2;
                }
                else
                {
                    filename = file + ".par";
                    path = Path.Combine(_cacheDir, filename);

                    if (File.Exists(path))
                    {
                        dlgExport.FilterIndex = 1;
                    }
                    else
                    {
                        filename = string.Empty;
                        path = string.Empty;
                    }
                }

                if (string.IsNullOrEmpty(path))
                {
                    _log.WriteLog(string.Format(Errors.ErrFileNotFound, file), LogLevel.Error, Text);
                    return;
                }

                dlgExport.FileName = filename;

                if (dlgExport.ShowDialog(this) == DialogResult.OK)
                {
                    string dstPath = dlgExport.FileName;
                    string dstName = Path.GetFileName(dstPath);
                    string dstType = Path.GetExtension(dstPath);

                    // Example: choosing "out.par" while the preset was Parameter1.ucf copies
                    // Parameter1.par, whose existence is checked first.
                    path = Path.ChangeExtension(path, dstType);

                    if (!File.Exists(path))
                    {
                        _log.WriteLog(string.Format(Errors.ErrFileNotFound, path), LogLevel.Error, Text);
                        return;
                    }

                    File.Copy(path, dstPath, true);

                    _log.WriteLog(string.Format(Strings.FileCopySuccess, dstName), LogLevel.Info, Text);
                }
            }
        }

        /// <summary>
        /// Copies a file from outside into the cache under a Parameter name, adds a row and opens
        /// its description for editing. A .bin file becomes a Normal entry; any other extension,
        /// and any file named PARAM.BIN, becomes an Image entry.
        /// </summary>
        private void mnuImport_Click(object sender, EventArgs e)
        {
            if (dlgImport.ShowDialog(this) == DialogResult.OK)
            {
                string fullFileName = dlgImport.FileName;
                string fileName = Path.GetFileName(fullFileName);
                string extType = Path.GetExtension(fullFileName);

                if (!File.Exists(fullFileName) || string.IsNullOrEmpty(fileName))
                {
                    _log.WriteLog(string.Format(Errors.ErrFileNotFound, fullFileName), LogLevel.Error, Text);
                    return;
                }

                // PARAM.BIN is the target-side name used for .par uploads, so such a file is
                // handled as .par.
                if (string.Equals(fileName, "PARAM.BIN", StringComparison.OrdinalIgnoreCase))
                {
                    extType = ".par";
                }

                var type = (string.Equals(extType, ".bin", StringComparison.OrdinalIgnoreCase) ?
                    ParameterUpAndDownloadVersion.Normal : ParameterUpAndDownloadVersion.Image);

                // Image names are tested against both .par and .ucf; Normal names only against the
                // exact path.
                var restrictExtensions = type == ParameterUpAndDownloadVersion.Image ? new[] { ".par", ".ucf" } : null;
                string newName = fileName;

                // A name starting with Parameter is kept unless that name is already in the cache;
                // then the user chooses between a generated name and cancelling.
                if (fileName.StartsWith("Parameter"))
                {
                    string path = Path.Combine(_cacheDir, newName);

                    bool alreadyExists = restrictExtensions == null ?
                        File.Exists(path) :
                        restrictExtensions.Select(ex => Path.ChangeExtension(path, ex)).Any(File.Exists);

                    if (alreadyExists)
                    {
                        newName = Path.GetFileNameWithoutExtension(newName);
                        var dialog = MessageBox.Show(string.Format(Strings.QueryFileExistRename, newName), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (dialog == DialogResult.No)
                        {
                            return;
                        }

                        // Example: importing Parameter1.ucf while Parameter1.par is cached asks
                        // first, then takes a new name from the Parameter{0} pattern.
                        newName = FileEx.CreateFileName(_cacheDir, "Parameter{0}" + extType, false, restrictExtensions);
                    }
                }
                else
                {
                    // Names not starting with Parameter are always replaced by a generated one.
                    newName = FileEx.CreateFileName(_cacheDir, "Parameter{0}" + extType, false, restrictExtensions);
                }

                newName = Path.GetFileNameWithoutExtension(newName);

                string desc = string.Format(Strings.ParameterDescriptionFormat, newName);
                string modifiedDate = string.Empty;

                if (type == ParameterUpAndDownloadVersion.Normal)
                {
                    string fileNameExt = newName + extType;
                    string newPath = Path.Combine(_cacheDir, fileNameExt);

                    File.Copy(fullFileName, newPath, true);
                    modifiedDate = newPath.GetFileTime();
                }
                else
                {
                    // For Image files the .ucf and .par next to the chosen file are copied,
                    // whatever the chosen file's own extension.
                    string newUcf = Path.ChangeExtension(fullFileName, ".ucf");

                    if (File.Exists(newUcf))
                    {
                        string toUcf = Path.Combine(_cacheDir, newName + ".ucf");

                        File.Copy(newUcf, toUcf, true);
                        modifiedDate = toUcf.GetFileTime();
                    }

                    var newPar = Path.ChangeExtension(fullFileName, ".par");

                    if (File.Exists(newPar))
                    {
                        string toPar = Path.Combine(_cacheDir, newName + ".par");
                        File.Copy(newPar, toPar, true);

                        modifiedDate = toPar.GetFileTime();
                    }
                    else if (File.Exists(fullFileName))
                    {
                        // Without a sibling .par the chosen file itself is copied to the .par name
                        // and then passed to FileEx.RemoveUcfHeader. Example: importing a lone
                        // PARAM.BIN copies it to the new .par name.
                        string newParFromBin = Path.Combine(_cacheDir, newName + ".par");
                        File.Copy(fullFileName, newParFromBin, true);
                        FileEx.RemoveUcfHeader(newParFromBin);
                        modifiedDate = newParFromBin.GetFileTime();
                    }
                }

                var lvItem = new ListViewItem(desc);
                lvItem.SubItems.Add(newName);
                // The time is that of the last copied file, the .par when both were copied.
                lvItem.SubItems.Add(modifiedDate);
                lvItem.SubItems.Add(type.ToString());

                lvItem = lvFiles.Items.Add(lvItem);
                lvItem.Selected = true;
                lvItem.EnsureVisible();

                var parameter = new cParamUpAndDown
                {
                    Description = desc,
                    File = newName,
                    LoadType = type
                };
                _parameters.Add(parameter);

                // External makes a cancelled description edit delete the copied files again.
                _importType = ImportType.External;
                Modified = true;

                lvFiles.StartEditing(lvItem, colDesc.Index);
            }
        }

        /// <summary>
        /// Lists the names of .par and .ucf files starting with Parameter in the cache folder that
        /// have no row yet, each name once. Example: Parameter2.par and Parameter2.ucf without a
        /// row yield the single entry Parameter2.
        /// </summary>
        private IList<string> GetImportList()
        {
            const string pattern = "Parameter*";
            var items = lvFiles.Items.Cast<ListViewItem>().Select(lvItem => lvItem.SubItems[colFile.Index].Text).ToList();
            var fileNames = new List<string>();

            fileNames.AddRange(Directory.GetFiles(_cacheDir, pattern + ".par", SearchOption.TopDirectoryOnly));
            fileNames.AddRange(Directory.GetFiles(_cacheDir, pattern + ".ucf", SearchOption.TopDirectoryOnly));

            var lst = new List<string>(fileNames.Count);

            foreach (var name in fileNames.Select(Path.GetFileNameWithoutExtension).Where(name => !string.IsNullOrWhiteSpace(name) &&
                     !items.Contains(name) && !lst.Contains(name)))
            {
                lst.Add(name);
            }

            return lst;
        }

        /// <summary>
        /// Adds a row for the first cache file without a row and lets the user pick another through
        /// a drop-down in the file column. The row is always typed Image; nothing happens when no
        /// such file exists.
        /// </summary>
        private void mnuImportInt_Click(object sender, EventArgs e)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            var itemList = GetImportList();

            if (itemList.Count > 0)
            {
                foreach (string item in itemList)
                {
                    combo.Items.Add(item);
                }

                // Description and file both start as the first candidate name.
                var lvItem = new ListViewItem(itemList[0]);
                lvItem.SubItems.Add(itemList[0]);
                lvItem.SubItems.Add("-");
                lvItem.SubItems.Add(ParameterUpAndDownloadVersion.Image.ToString());

                lvItem = lvFiles.Items.Add(lvItem);
                lvItem.Selected = true;
                lvItem.EnsureVisible();

                var parameter = new cParamUpAndDown
                {
                    Description = itemList[0],
                    File = itemList[0],
                    LoadType = ParameterUpAndDownloadVersion.Image
                };
                _parameters.Add(parameter);

                _importType = ImportType.Internal;

                // With Internal set, a changed file column only renames the matching _parameters
                // entry and moves no files.
                lvFiles.StartEditing(combo, lvItem, colFile.Index);
            }
        }

        /// <summary>
        /// Copies the selected Image row's .par and .ucf to the card named in the clicked item's
        /// Tag, as PARAM.BIN and PARAM.UCF. Existing card files are overwritten only after a Yes; a
        /// missing source of the pair is logged as an error while the other is still copied.
        /// </summary>
        private void OnCopyToStorageCardClick(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;

            if (!ReferenceEquals(item, null))
            {
                if (lvFiles.SelectedItems.Count > 0)
                {
                    ListViewItem lvItem = lvFiles.SelectedItems[0];
                    string file = lvItem.SubItems[colFile.Index].Text;
                    string type = lvItem.SubItems[colType.Index].Text;
                    var loadType = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), type, false);

                    if (loadType != ParameterUpAndDownloadVersion.Image)
                    {
                        _log.WriteLog(Errors.ErrSelectImageFile, LogLevel.Error, Text);
                        return;
                    }

                    string fileNamePar = Path.Combine(_cacheDir, file + ".par");
                    // Tag holds the card key set in OnDropDownOpening and is joined by plain
                    // concatenation, not Path.Combine.
                    string restFileName = item.Tag + "PARAM.BIN";
                    string fileNameUcf = Path.Combine(_cacheDir, file + ".ucf");
                    string restFileNameUcf = item.Tag + "PARAM.UCF";

                    if (!File.Exists(fileNamePar) && !File.Exists(fileNameUcf))
                    {
                        _log.WriteLog(string.Format(Errors.ErrFileNotFound, fileNamePar), LogLevel.Error, Text);
                        return;
                    }

                    if (File.Exists(restFileName) || File.Exists(restFileNameUcf))
                    {
                        // The question names the card file without its extension. Example:
                        // "PARAM.BIN" becomes "PARAM".
                        var restInf = new FileInfo(restFileName);

                        if (DialogResult.Yes != MessageBox.Show(this,
                                                                string.Format(Errors.ErrFileExistsOverwrite, restInf.Name.Replace(restInf.Extension, string.Empty)),
                                                                Text,
                                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button2))
                        {
                            return;
                        }
                    }

                    if (File.Exists(fileNamePar))
                    {
                        File.Copy(fileNamePar, restFileName, true);
                        _log.WriteLog(string.Format(Strings.FileCopySuccess, restFileName), LogLevel.Info, Text);
                    }
                    else
                    {
                        _log.WriteLog(string.Format(Strings.FileCopyError, restFileName) +
                                      string.Format(" File {0} doesn't exist.", fileNamePar), LogLevel.Error, Text);
                    }

                    if (File.Exists(fileNameUcf))
                    {
                        File.Copy(fileNameUcf, restFileNameUcf, true);
                        _log.WriteLog(string.Format(Strings.FileCopySuccess, restFileNameUcf), LogLevel.Info, Text);
                    }
                    else
                    {
                        _log.WriteLog(string.Format(Strings.FileCopyError, restFileNameUcf) +
                                      string.Format(" File {0} doesn't exist.", fileNameUcf), LogLevel.Error, Text);
                    }
                }
            }
        }

        /// <summary>
        /// Copies PARAM.BIN and PARAM.UCF from the card into the first free Parameter name in the
        /// cache, adds an Image row and opens its description for editing.
        /// </summary>
        private void OnCopyFromStorageCardClick(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;

            if (!ReferenceEquals(item, null))
            {
                string path = item.Tag.ToString();
                string fileNewPar = Path.Combine(path, "PARAM.BIN");
                string fileNewUcf = Path.Combine(path, "PARAM.UCF");

                if (File.Exists(fileNewPar) || File.Exists(fileNewUcf))
                {
                    string toPar, toUcf, name;
                    // Counts up from 0 until neither the .par nor the .ucf of that name exists.
                    // Example: with Parameter0.par and Parameter1.ucf cached, the name becomes
                    // Parameter2.
                    int nameIdx = 0;

                    while (true)
                    {
                        name = string.Format("Parameter{0}", nameIdx);

                        toPar = Path.Combine(_cacheDir, name + ".par");
                        toUcf = Path.Combine(_cacheDir, name + ".ucf");

                        if (!File.Exists(toPar) && !File.Exists(toUcf))
                        {
                            break;
                        }

                        nameIdx++;
                    }

                    var desc = string.Format(Strings.ParameterDescriptionFormat, name);

                    if (File.Exists(fileNewPar))
                    {
                        // PARAM.BIN from the card is stored as the .par file.
                        File.Copy(fileNewPar, toPar, true);
                    }

                    if (File.Exists(fileNewUcf))
                    {
                        File.Copy(fileNewUcf, toUcf, true);
                    }

                    var lvItem = new ListViewItem(desc);
                    lvItem.SubItems.Add(name);
                    lvItem.SubItems.Add("-");
                    lvItem.SubItems.Add(ParameterUpAndDownloadVersion.Image.ToString());

                    lvItem = lvFiles.Items.Add(lvItem);
                    lvItem.Selected = true;
                    lvItem.EnsureVisible();

                    var parameter = new cParamUpAndDown
                    {
                        Description = desc,
                        File = name,
                        LoadType = ParameterUpAndDownloadVersion.Image
                    };
                    _parameters.Add(parameter);

                    // External makes a cancelled description edit delete the copied files again.
                    _importType = ImportType.External;
                    Modified = true;

                    lvFiles.StartEditing(lvItem, colDesc.Index);
                }
            }
        }

        /// <summary>
        /// Records the column under every press; a double click on the description or file cell
        /// starts editing it as a plain rename.
        /// </summary>
        private void lvFile_MouseDown(object sender, MouseEventArgs e)
        {
            if (!lvFiles.IsEditing())
            {
                ListViewItem lvItem;
                // mnuRename_Click reuses this value, so F2 edits the cell that was last clicked.
                _subItemSel = lvFiles.GetSubItemAt(e.X, e.Y, out lvItem);

                if (!ReferenceEquals(lvItem, null) && (e.Clicks == 2))
                {
                    if ((_subItemSel == colDesc.Index) || (_subItemSel == colFile.Index))
                    {
                        _importType = ImportType.None;
                        lvFiles.StartEditing(lvItem, _subItemSel);
                    }
                }
            }
        }

        /// <summary>
        /// The context menu is detached during editing so no command can start from it;
        /// lvFile_SubItemEndEditing restores it.
        /// </summary>
        private void lvFile_SubItemBeginEditing(object sender, SubItemEventArgs e)
        {
            _subItemSel = e.SubItem;

            _ctxFile = lvFiles.ContextMenuStrip;
            lvFiles.ContextMenuStrip = null;
        }

        private void lvFile_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// Ends an in-place edit according to _importType: download rows start DoDownload or
        /// disappear, plain rename edits move files, and cancelled import rows are removed with
        /// their entries. Setting e.Cancel keeps the old cell text; otherwise the trimmed text is
        /// stored and Modified is set.
        /// </summary>
        private void lvFile_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            ListViewItem.ListViewSubItem subItem = e.Item.SubItems[e.SubItem];
            // Text before the edit, used as the old file name for renames and lookups.
            string editedText = subItem.Text;

            string newText = e.DisplayText.Trim();

            // A blank entry cancels; rows created by a new download or an import are removed at
            // once.
            if (string.IsNullOrEmpty(newText))
            {
                e.Cancel = true;

                if ((_importType == ImportType.Read) || (_importType == ImportType.Internal) || (_importType == ImportType.External))
                {
                    e.Item.Remove();
                }
            }

            // Read and Update end here: a confirmed edit starts the transfer, a cancelled
            // new-download row is removed.
            if (_importType == ImportType.Read || _importType == ImportType.Update)
            {
                if (e.Cancel)
                {
                    if (_importType == ImportType.Read)
                    {
                        e.Item.Remove();
                    }
                }
                else
                {
                    DoDownload();
                }
            }
            else
            {
                if (e.Cancel)
                {
                    if (_importType != ImportType.None)
                    {
                        e.Item.Remove();
                    }
                }
                else
                {
                    if (!string.Equals(editedText, newText))
                    {
                        // Only the file column leads to renaming; a description change needs no
                        // file work.
                        if ((colDesc.Index != e.SubItem) && (colFile.Index == e.SubItem))
                        {
                            // Invalid file name characters are replaced; when that changed the
                            // text, the user decides between the corrected name and cancelling.
                            var validInput = PathEx.ReplaceInvalidFileChars(newText);

                            if (!string.Equals(newText, validInput))
                            {
                                DialogResult result = MessageBox.Show(this, string.Format(Strings.QueryInvalidChars, Environment.NewLine, validInput), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                switch (result)
                                {
                                    case DialogResult.No:
                                        e.Cancel = true;
                                        break;

                                    case DialogResult.Yes:
                                        e.DisplayText = validInput;
                                        break;
                                }
                            }

                            if (!e.Cancel)
                            {
                                // The main file is .bin for Normal rows and .par otherwise; the
                                // .ucf companion is moved alongside.
                                string mainExt = string.Equals(e.Item.SubItems[colType.Index].Text, ParameterUpAndDownloadVersion.Normal.ToString(), StringComparison.Ordinal) ? ".bin" : ".par";
                                string frString = Path.Combine(_cacheDir, editedText + mainExt);
                                string toString = Path.Combine(_cacheDir, validInput + mainExt);
                                string frStringUcf = Path.Combine(_cacheDir, editedText + ".ucf");
                                string toStringUcf = Path.Combine(_cacheDir, validInput + ".ucf");

                                if (_importType == ImportType.None)
                                {
                                    // A rename needs the .par or .bin file to exist. The .ucf file is
                                    // moved first, and if its target name is taken the whole
                                    // rename is cancelled before the .par is touched.
                                    if (!File.Exists(frString))
                                    {
                                        e.Cancel = true;
                                    }
                                    else
                                    {
                                        // The rename is refused when the new main name already
                                        // exists.
                                        if (File.Exists(frString) && !File.Exists(toString))
                                        {
                                            if (File.Exists(frStringUcf))
                                            {
                                                if (!File.Exists(toStringUcf))
                                                {
                                                    File.Move(frStringUcf, toStringUcf);
                                                }
                                                else
                                                {
                                                    e.Cancel = true;
                                                }
                                            }

                                            if (!e.Cancel)
                                            {
                                                File.Move(frString, toString);

                                                // The entry follows the new file name so
                                                // BuildParameter and DeleteFiles can still find it.
                                                cParamUpAndDown p = _parameters.Find(elem => string.Compare(elem.File, editedText, StringComparison.Ordinal) == 0);

                                                if (!ReferenceEquals(null, p))
                                                {
                                                    p.File = validInput;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            e.Cancel = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Import rows move no files here; only the entry takes the new
                                    // name.
                                    e.Cancel = false;

                                    cParamUpAndDown p = _parameters.Find(elem => string.Equals(elem.File, editedText, StringComparison.Ordinal));

                                    if (!ReferenceEquals(null, p))
                                    {
                                        p.File = validInput;
                                    }
                                }
                            }

                            if (e.Cancel)
                            {
                                // Any cancellation in the file column is logged, including one
                                // from answering No.
                                _log.WriteLog(string.Format("Cannot rename file from '{0}' to '{1}'.", editedText, validInput), LogLevel.Error, Text);
                            }
                        }
                    }
                }
            }

            // Cancelled import rows lose their _parameters entry; External ones also have their
            // copied .par and .ucf deleted.
            if (e.Cancel)
            {
                if (_importType != ImportType.None)
                {
                    string file = e.Item.SubItems[colFile.Index].Text;

                    if (_importType == ImportType.External)
                    {
                        string path = Path.Combine(_cacheDir, file + ".par");
                        File.Delete(path);

                        path = Path.Combine(_cacheDir, file + ".ucf");
                        File.Delete(path);
                    }

                    _parameters.Remove(_parameters.Find(elem => string.Equals(elem.File, file, StringComparison.Ordinal)));

                    EnableControls();
                    // The reset makes the next edit start as a plain rename.
                    _importType = ImportType.None;
                }

                _itemLoad = null;
            }
            else
            {
                // Accepted edits store the trimmed text and recheck files, since a renamed file
                // changes which path ValidateFiles finds.
                subItem.Text = newText;

                ValidateFiles();
                Modified = true;

                _itemLoad = e.Item;
            }

            // Restores the menu parked by lvFile_SubItemBeginEditing.
            lvFiles.ContextMenuStrip = _ctxFile;
            _ctxFile = null;
        }

        private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoUpload();
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartDownload();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteFiles();
        }

        /// <summary>
        /// Edits the column recorded in _subItemSel; when the last press hit the time or type
        /// column, nothing happens.
        /// </summary>
        private void mnuRename_Click(object sender, EventArgs e)
        {
            if (!lvFiles.IsEditing() && (lvFiles.SelectedItems.Count == 1))
            {
                ListViewItem lvItem = lvFiles.SelectedItems[0];

                if ((_subItemSel == colDesc.Index) || (_subItemSel == colFile.Index))
                {
                    _importType = ImportType.None;
                    lvFiles.StartEditing(lvItem, _subItemSel);
                }
            }
        }

        /// <summary>
        /// Duplicates the selected row's files under a new Parameter name, adds a row for the copy
        /// and opens its description for editing.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            if (!lvFiles.IsEditing() && (lvFiles.SelectedItems.Count == 1))
            {
                ListViewItem lvItem = lvFiles.SelectedItems[0];
                var type = (ParameterUpAndDownloadVersion)Enum.Parse(typeof(ParameterUpAndDownloadVersion), lvItem.SubItems[colType.Index].Text, false);
                string file = lvItem.SubItems[colFile.Index].Text;

                string fileExt = type == ParameterUpAndDownloadVersion.Image ? ".par" : ".bin";
                // Example: for an Image row whose new name comes out as Parameter4, the existing
                // .ucf and .par are copied to Parameter4.ucf and Parameter4.par.
                var extensions = type == ParameterUpAndDownloadVersion.Image ? new[] { ".par", ".ucf" } : null;
                string fileName = Path.GetFileNameWithoutExtension(FileEx.CreateFileName(_cacheDir, "Parameter{0}" + fileExt, false, extensions));
                string desc = string.Format(Strings.ParameterDescriptionFormat, fileName);
                string orgPath = Path.Combine(_cacheDir, file + fileExt);
                string modifiedDate = string.Empty;

                if (type == ParameterUpAndDownloadVersion.Normal)
                {
                    string newFile = fileName + fileExt;
                    string newPath = Path.Combine(_cacheDir, newFile);

                    File.Copy(orgPath, newPath, true);
                    modifiedDate = newPath.GetFileTime();
                }
                else
                {
                    string orgUcf = Path.ChangeExtension(orgPath, ".ucf");

                    if (File.Exists(orgUcf))
                    {
                        string toUcf = Path.Combine(_cacheDir, fileName + ".ucf");

                        File.Copy(orgUcf, toUcf, true);
                        modifiedDate = toUcf.GetFileTime();
                    }

                    string orgPar = Path.ChangeExtension(orgPath, ".par");

                    if (File.Exists(orgPar))
                    {
                        string toPar = Path.Combine(_cacheDir, fileName + ".par");
                        File.Copy(orgPar, toPar, true);

                        modifiedDate = toPar.GetFileTime();
                    }
                }

                lvItem = new ListViewItem(desc);
                lvItem.SubItems.Add(fileName);
                lvItem.SubItems.Add(modifiedDate);
                lvItem.SubItems.Add(type.ToString());

                lvItem = lvFiles.Items.Add(lvItem);
                lvItem.Selected = true;
                lvItem.EnsureVisible();

                var parameter = new cParamUpAndDown
                {
                    Description = desc,
                    File = fileName,
                    LoadType = type
                };
                _parameters.Add(parameter);

                Modified = true;
                // None means cancelling the description edit keeps the duplicate and its files.
                _importType = ImportType.None;
                lvFiles.StartEditing(lvItem, colDesc.Index);
            }
        }

        private void mnuArrange_Click(object sender, EventArgs e)
        {
            lvFiles.ArrangeColumns();
        }

        private void rbRest_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// Internal import is offered only while cache files without a row exist.
        /// </summary>
        private void mnuImportExport_DropDownOpening(object sender, EventArgs e)
        {
            mnuImportInt.Enabled = GetImportList().Count > 0;
        }

        /// <summary>
        /// Rebuilds both storage card submenus whenever either opens: export entries for each card
        /// while a row is selected, import entries only for cards holding PARAM.BIN or PARAM.UCF. A
        /// submenu left empty gets a disabled placeholder.
        /// </summary>
        private void OnDropDownOpening(object sender, EventArgs e)
        {
            mnuExportSD.DropDownItems.Clear();
            mnuImportSD.DropDownItems.Clear();

            var drvTmp = ProjectInfo.GetStorageCardNames();

            if (drvTmp.Count > 0)
            {
                foreach (var item in drvTmp)
                {
                    if (lvFiles.SelectedItems.Count > 0)
                    {
                        // Transfer to card
                        var toItem = new ToolStripMenuItem(item.Value, Resources.CommunicationConnected16x16, OnCopyToStorageCardClick)
                        {
                            Tag = item.Key
                        };

                        mnuExportSD.DropDownItems.Add(toItem);
                    }

                    // Restore from card?
                    string parPath = item.Key + "PARAM.BIN";
                    // Card paths are built by concatenating the key and the file name.
                    string ucfPath = item.Key + "PARAM.UCF";

                    if (File.Exists(parPath) || File.Exists(ucfPath))
                    {
                        // Transfer from card
                        var fromItem = new ToolStripMenuItem(item.Value, Resources.CommunicationConnected16x16, OnCopyFromStorageCardClick)
                        {
                            Tag = item.Key
                        };

                        mnuImportSD.DropDownItems.Add(fromItem);
                    }
                }

                if (mnuExportSD.DropDownItems.Count == 0)
                {
                    var txtItem = new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false };

                    mnuExportSD.DropDownItems.Add(txtItem);
                }

                if (mnuImportSD.DropDownItems.Count == 0)
                {
                    var txtItem = new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false };

                    mnuImportSD.DropDownItems.Add(txtItem);
                }
            }
            else
            {
                var item = new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false };

                mnuExportSD.DropDownItems.Add(item);

                item = new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false };

                mnuImportSD.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Scrolls the first selected row into view when the progress panel appears.
        /// </summary>
        private void panelParam_VisibleChanged(object sender, EventArgs e)
        {
            if (panelParam.Visible && (lvFiles.SelectedItems.Count > 0))
            {
                ListViewItem lvItem = lvFiles.SelectedItems[0];
                lvItem.EnsureVisible();
            }
        }

        #endregion

        #region IModifiable

        /// <summary>
        /// Only true is announced: handlers get a ModifiedEventArgs set to true and may change it,
        /// and that value is returned to Modified. Without handlers the input comes back unchanged.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            // The delegate is copied so an unsubscribe between the check and the call cannot leave
            // it null.
            EventHandler<ModifiedEventArgs> handler = ControlModified;

            if (modified && !ReferenceEquals(handler, null))
            {
                var arg = new ModifiedEventArgs(true);

                handler(this, arg);
                modified = arg.Modified;
            }

            return modified;
        }

        #endregion

        #region Events 

        /// <summary>
        /// Progress is clamped to the bar's range because Value throws outside it. Example: 120
        /// with the range 0 to 100 sets 100.
        /// </summary>
        private void Loader_LoadProgress(int progress, string kind)
        {
            OnUiThread(() => prbParamLoading.Value = Math.Max(prbParamLoading.Minimum, Math.Min(prbParamLoading.Maximum, progress)));
        }

        /// <summary>
        /// The completion events of loader and file cache all end in FinishLoad; their extra
        /// arguments are not used.
        /// </summary>
        private void Loader_LoadFinished(int result, string errorText, string kind)
        {
            OnUiThread(() => FinishLoad(result, errorText));
        }

        private void FileCache_ReadFinished(int result, string errorText, object objInstDataCol)
        {
            OnUiThread(() => FinishLoad(result, errorText));
        }

        /// <summary>
        /// Same clamping as for loader progress.
        /// </summary>
        private void FileCache_WriteProgress(string objectId, int percent)
        {
            OnUiThread(() => prbParamLoading.Value = Math.Max(prbParamLoading.Minimum, Math.Min(prbParamLoading.Maximum, percent)));
        }

        private void FileCache_WriteFinished(int result, string errorText, bool stateFileWritten, object objInstDataCol, object objTypeDescCol)
        {
            OnUiThread(() => FinishLoad(result, errorText));
        }

        /// <summary>
        /// The events of the loader and the file cache may come from another thread.
        /// </summary>
        private void OnUiThread(Action action)
        {
            // BeginInvoke posts without waiting, so the calling thread is not blocked; the action
            // runs later on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// The transfer started by DoDownload or DoUpload is done: the row's file is checked again
        /// and the result is shown below the list. A successful transfer raises ParameterLoaded.
        /// </summary>
        private void FinishLoad(int result, string errorText)
        {
            // A completion arriving when no transfer is in progress is ignored, so a repeated
            // finished event changes nothing.
            if (!_loading)
            {
                return;
            }
            _loading = false;
            prbParamLoading.Visible = false;
            ValidateFiles();
            EnableControls();
            // The file name is read before _itemLoad is cleared so the log can name it.
            string file = ReferenceEquals(_itemLoad, null) ? string.Empty : _itemLoad.SubItems[colFile.Index].Text;
            _itemLoad = null;
            lblMsg.Visible = true;
            // Result 0 counts as success; any other value shows errorText in the not-found colour
            // and logs it.
            if (result == 0)
            {
                lblMsg.Text = Strings.LoadSucceeded;
                _log.WriteLog(string.Format("{0}: {1}", file, Strings.LoadSucceeded), LogLevel.Info, Text);
                OnParameterLoaded();
            }
            else
            {
                lblMsg.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                lblMsg.Text = errorText;
                _log.WriteLog(string.Format(Errors.ErrorLoadingFile, file) + ' ' + errorText, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Raised by FinishLoad after a successful transfer.
        /// </summary>
        private void OnParameterLoaded()
        {
            // The delegate is copied so an unsubscribe between the check and the call cannot leave
            // it null.
            EventHandler handler = ParameterLoaded;

            if (!ReferenceEquals(handler, null))
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
