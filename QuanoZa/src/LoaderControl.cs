/*
 * A user control for choosing files in two checked lists (UCF and BIN), loading them onto a
 * connected device, erasing device areas and flashing a BSP file, with progress and a result per
 * row. The host pushes settings in through properties, binds the COM loader and object handler
 * with SetInterface, builds the rows from Config.xml with Init, and refreshes with Start or
 * LoadControl. A list load starts in StartLoad, which asks the host through BeginLoad and hands
 * the application, HMI and object handler files to LoadAll. Loader_LoadFinished then sends the
 * remaining prepared files one FileLoad call at a time. Loader events are moved onto the UI thread
 * with BeginInvoke. The busy flags m_loading, m_loadingBsp and m_erasing, together with Running
 * and Online, are the shared state from which EnableControls derives every button and list state.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Xml;
using ListViewEx;
using Microsoft.Win32;
using RainbowComponents;
using EvveDex;
using System.Linq;
using RAINBOWAPPLICATIONSRVLib;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    public sealed partial class LoaderControl : System.Windows.Forms.UserControl, IModifiable
    {
        #region Properties

        [System.ComponentModel.Category("Misc")]
        [System.ComponentModel.Browsable(false)]
        public bool Modified
        {
            get
            {
                return m_bModified;
            }
            set
            {
                // User edits in this control set Modified to true through here. The host learns of
                // them only through ControlModified, and the stored flag is whatever that handler
                // leaves.
                m_bModified = OnControlModified(value);
            }
        }
        /// <summary>
        /// Service mode removes the Erase and BIN tabs. Turning it off appends them again at the
        /// end, so their original order is not restored.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool Service
        {
            set
            {
                m_bService = value;
                if (m_bService)
                {
                    int index = tabTarget.TabPages.IndexOf(tabErase);
                    if (index >= 0)
                    {
                        tabTarget.TabPages.RemoveAt(index);
                    }
                    index = tabTarget.TabPages.IndexOf(tabAppBIN);
                    if (index >= 0)
                    {
                        tabTarget.TabPages.RemoveAt(index);
                    }
                }
                else
                {
                    int index = tabTarget.TabPages.IndexOf(tabErase);
                    if (index < 0)
                    {
                        tabTarget.TabPages.Add(tabErase);
                    }
                    index = tabTarget.TabPages.IndexOf(tabAppBIN);
                    if (index < 0)
                    {
                        tabTarget.TabPages.Add(tabAppBIN);
                    }
                }
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public string HelpNamespace
        {
            set
            {
                helpProvider.HelpNamespace = value;
            }
        }
        /// <summary>
        /// The host can only write this. EnableControls, SetFile, LoadControl and Start read it to
        /// decide whether loading, erasing, BSP flashing and reading the device GUID are allowed,
        /// and whether messages are cleared.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool Online
        {
            private get;
            set;
        }
        [Category(PropertyCategory), Browsable(false)]
        public bool IsConnected
        {
            get
            {
                // Connected requires a communication object that reports itself connected.
                return !(object.ReferenceEquals(m_RbCom, null)) && m_RbCom.IsConnected();
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public string ProjectDirectory
        {
            set
            {
                // Empty values are ignored, keeping the previous Output and Cache folders.
                if (!string.IsNullOrEmpty(value))
                {
                    // CheckFile, DoBrowse, DoImport, btnBSP_Click and StartLoad resolve file names
                    // against this Output folder. StartLoad decodes UCF files into the Cache
                    // folder.
                    m_strOutputDir = Path.Combine(value, @"Output");
                    _strCacheDir = Path.Combine(value, @"Cache");
                }
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public string[] Application
        {
            // Returns one "checked|type|file|list" string per row of both lists, in UCF-then-BIN
            // order.
            get { return GetApplication(); }
            set
            {
                // m_init brackets the host writes so the change handlers do not flag a
                // modification.
                m_init = true;
                SetApplication(value);
                m_init = false;
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public bool EnableEraseFileApp
        {
            get { return ckbApplER.Checked; }
            set
            {
                m_init = true;
                ckbApplER.Checked = value;
                m_init = false;
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public bool EnableEraseFileHmi
        {
            get { return ckbHMIER.Checked; }
            set
            {
                m_init = true;
                ckbHMIER.Checked = value;
                m_init = false;
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public bool EnableEraseFileObh
        {
            get { return ckbOBHER.Checked; }
            set
            {
                m_init = true;
                ckbOBHER.Checked = value;
                m_init = false;
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public bool EnableEraseFile
        {
            get { return ckbFileER.Checked; }
            set
            {
                m_init = true;
                ckbFileER.Checked = value;
                m_init = false;
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public string FileBsp
        {
            // The text is trimmed on read, so surrounding blanks typed by the user are not stored
            // by the host.
            get { return txtBSP.Text.Trim(); }
            set
            {
                m_init = true;
                txtBSP.Text = value;
                m_init = false;
            }
        }
        [Category(PropertyCategory), Browsable(false)]
        public int Target
        {
            set
            {
                m_target = value;
                // The BSP table is enabled directly here. EnableControls recomputes this from
                // m_target later.
                tableBSP.Enabled = CheckTargetBsp(value);
            }
        }
        /// <summary>
        /// Written by the host and read internally. Values above 0 disable Load, Erase and BSP
        /// flashing in EnableControls, and are required before SetFile reads the target GUID from
        /// the device.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public int Running { private get; set; }
        [Category(PropertyCategory), Browsable(false)]
        public string ColumnWidths
        {
            // The string holds one width list per load list, joined with '|'. With the designer
            // widths it reads "100,100,140,250,269,140|100,100,140,140".
            get { return GetColumns(); }
            set
            {
                m_init = true;
                SetColumns(value);
                m_init = false;
            }
        }
        #endregion

        #region Construction/Destruction
        /// <summary>
        /// The single shared log writer. It records BSP file warnings, erase results and load
        /// results.
        /// </summary>
        private readonly LogWriter m_log = LogWriter.GetInstance();
        public LoaderControl()
        {
            InitializeComponent();
            // The order of this array matters. Index 0 is the UCF set and 1 the BIN set, and
            // m_appl, SetColumns and GetColumns all index into it in that order.
            m_aAppl = new ApplControls[]
            {
                new ApplControls(tabAppUCF, listLoadUCF, prgLoadUCF, btnLoadUCF, btnCancelUCF),
                new ApplControls(tabAppBIN, listLoadBIN, prgLoadBIN, btnLoadBIN, btnCancelBIN)
            };
            // -1 means the run state is not known yet. Only values <= 0 allow loading and erasing.
            Running = -1;
        }
        /// <summary>
        /// Designer components are disposed only on an explicit dispose, but the COM objects are
        /// released on either path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Clears the COM interfaces on disposal as well.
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
                if (!ReferenceEquals(m_loadEvents, null))
                {
                    ((IDisposable)m_loadEvents).Dispose();
                    m_loadEvents = null;
                }
                if (!ReferenceEquals(m_load, null))
                {
                    // FinalReleaseComObject drops every runtime wrapper reference at once, so the
                    // COM object is freed now rather than when the garbage collector finalizes it.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(m_load);
                    m_load = null;
                }
                if (!ReferenceEquals(m_obh, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(m_obh);
                    m_obh = null;
                }
                m_RbCom = null;
            }
            else
            {
                // The loader and its event sink are created only on the first non-null call. Later
                // calls rebind the existing objects to the new interface instead of recreating
                // them.
                if (ReferenceEquals(m_load, null))
                {
                    m_load = new RainbowLoaderClass();
                    m_loadEvents = ComEvents.Provider<_IRainbowLoaderEvents_Event>(m_load);
                    // Both handlers may be raised off the UI thread. They marshal their work back
                    // with BeginInvoke.
                    m_loadEvents.LoadProgress += Loader_LoadProgress;
                    m_loadEvents.LoadFinished += Loader_LoadFinished;
                }
                if (ReferenceEquals(m_obh, null)) { m_obh = new RainbowObjectHandlerClass(); }
                // The as cast gives null when com is not a RainbowCommunication. IsConnected then
                // reports false, while the loader and object handler are still bound below.
                m_RbCom = com as RainbowCommunication;

                m_load.SetInterface(com, 0);
                m_obh.SetInterface(com, 0);
            }
        }
        #endregion

        #region Public Event
        public event EventHandler<ResultEventArgs> BeginLoad;
        public event EventHandler LoadStarted;
        public event EventHandler LoadFinished;
        public event EventHandler<ModifiedEventArgs> ControlModified;
        #endregion

        #region Public Methods
        /// <summary>
        /// Call this before setting Application. ReadConfig clears and rebuilds the rows that
        /// SetApplication matches against, so values set earlier are lost.
        /// </summary>
        public void Init()
        {
            m_init = true;
            ReadConfig();
            m_init = false;
        }
        /// <summary>
        /// A lighter refresh than Start. It recomputes enable states and may clear messages, but it
        /// neither revalidates the files nor handles the selected page directly.
        /// </summary>
        public void LoadControl()
        {
            m_init = true;
            EnableControls();
            // Messages and BSP progress are kept while a program is running online, so results
            // stay visible.
            if (!Online || Running == 0)
            {
                ResetMessages();
                prgBSP.Value = 0;
            }
            m_init = false;
        }
        public void Start()
        {
            m_init = true;
            // Recording the current page here keeps the EnableControls call below from running
            // DoNewPage itself. DoNewPage is then called once, explicitly, after the files are
            // validated.
            if (!IsProcess())
            {
                m_tab = tabTarget.SelectedPage;
            }
            if (!Online || Running == 0)
            {
                ResetMessages();
                prgBSP.Value = 0;
            }
            // While a load is running, the lists and page tracking are left as they are.
            if (!m_loading && !m_loadingBsp)
            {
                EnableControls();
                ValidateFiles();
                DoNewPage();
            }
            m_init = false;
        }
        /// <summary>
        /// Blocks the UI thread and pumps messages until the load flags and the erase worker clear.
        /// It returns only once every one of them has stopped.
        /// </summary>
        public void Stop()
        {
            // LoadCancel is sent again on every pass. The flags clear only when
            // Loader_LoadFinished runs, and DoEvents lets its queued BeginInvoke callback execute
            // on this thread.
            while (m_loading || m_loadingBsp)
            {
                m_load.LoadCancel();
                System.Windows.Forms.Application.DoEvents();
            }
            // The worker's completion is posted to the UI thread, so DoEvents is needed here as
            // well for IsBusy to drop and for bgwErase_RunWorkerCompleted to clear m_erasing.
            while (bgwErase.IsBusy)
            {
                bgwErase.CancelAsync();
                System.Windows.Forms.Application.DoEvents();
            }
        }
        public void UpdateLoader()
        {
            // This re-reads file existence, file times and UCF GUIDs for every row. Device GUIDs
            // are read too when the conditions in SetFile hold.
            ValidateFiles();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Set together with the Output folder by ProjectDirectory. StartLoad decodes UCF files
        /// into this folder before sending them.
        /// </summary>
        private string _strCacheDir = string.Empty;
        private void SetColumns(string widths)
        {
            if (!string.IsNullOrEmpty(widths))
            {
                var astrWidth = widths.Split('|');
                // Extra segments beyond the number of lists are ignored, and missing ones leave
                // the remaining lists unchanged.
                for (int i = 0; i < astrWidth.Length && (i < m_aAppl.Length); i++)
                {
                    // Each segment is handed unchanged to the list, so its format is whatever
                    // ListViewEx.ColumnWidths accepts.
                    m_aAppl[i].List.ColumnWidths = astrWidth[i];
                }
            }
        }
        /// <summary>
        /// Widths are joined with '|' in m_aAppl order (UCF first, then BIN), matching the split in
        /// SetColumns.
        /// </summary>
        private string GetColumns()
        {
            var lstr = new List<string>(m_aAppl.Length);
            lstr.AddRange(from t in m_aAppl select t.List.ColumnWidths);
            return string.Join('|'.ToString(CultureInfo.InvariantCulture), lstr.ToArray());
        }
        /// <summary>
        /// Rebuilds both lists from Config.xml in the template directory. If the file is missing,
        /// the lists stay empty.
        /// </summary>
        private void ReadConfig()
        {
            foreach (var ctrl in m_aAppl)
            {
                ctrl.List.Items.Clear();
            }
            // With no resolver, external entities and DTD references in Config.xml are not
            // fetched.
            var xml = new XmlDocument { XmlResolver = null };
            var strFileName = Path.Combine(ProjectInfo.TemplateDirectory, @"Config.xml");
            if (File.Exists(strFileName))
            {
                xml.Load(strFileName);
                var root = xml.DocumentElement;
                if (root != null)
                {
                    // Each tab element under loader carries a name matching a list Tag ("UCF" or
                    // "BIN") and holds item elements. A tab whose name matches no list is skipped.
                    var nodes = root.SelectNodes(@"loader/tab");
                    if (!object.ReferenceEquals(null, nodes))
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            var elem = nodes[i] as XmlElement;
                            if (!object.ReferenceEquals(elem, null))
                            {
                                // The name, file, pattern, ext and type attributes are required. A
                                // missing one throws when its Value is read.
                                var strListText = elem.Attributes[@"name"].Value;
                                var lst = m_aAppl.Where(ctrl => ctrl.List.Tag.ToString() == strListText).Select(ctrl => ctrl.List).FirstOrDefault();
                                if (!object.ReferenceEquals(null, lst))
                                {
                                    // GetElementsByTagName finds item elements at any depth below
                                    // the tab, not only direct children.
                                    var lelem = elem.GetElementsByTagName(@"item");
                                    for (int j = 0; j < lelem.Count; j++)
                                    {
                                        // elem is reused for the item, because the tab element is
                                        // no longer needed once its items are collected.
                                        elem = lelem[j] as XmlElement;
                                        if (!object.ReferenceEquals(elem, null))
                                        {
                                            var Tag = new ListItemTag();
                                            var strName = elem.Attributes[@"name"].Value;
                                            var strFile = elem.Attributes[@"file"].Value;
                                            var attr = elem.Attributes[@"guid"];
                                            if (!object.ReferenceEquals(null, attr))
                                            {
                                                Tag.Guid = attr.Value;
                                            }
                                            Tag.File = strFile;
                                            Tag.Pattern = elem.Attributes[@"pattern"].Value;
                                            Tag.Ext = elem.Attributes[@"ext"].Value;
                                            attr = elem.Attributes[@"browse"];
                                            if (!object.ReferenceEquals(null, attr))
                                            {
                                                // Any browse value above 0 turns Browse on, for
                                                // example "1". A value of "0", or no attribute,
                                                // leaves it off.
                                                Tag.Browse = EvveDex.ConvertString.ToInt32(attr.Value) > 0;
                                            }
                                            var strType = elem.Attributes[@"type"].Value;
                                            // The numeric type attribute is cast straight to
                                            // LoadType. 0 to 4 are the defined values.
                                            Tag.Type = (LoadType)Convert.ToInt32(strType);
                                            attr = elem.Attributes[@"ucftype"];
                                            if (!object.ReferenceEquals(null, attr))
                                            {
                                                // ucftype is a comma list of UCF header types.
                                                // DoBrowse uses it to filter the files offered.
                                                var astr = attr.Value.Split(',');
                                                Tag.UcfType = (from t in astr select EvveDex.ConvertString.ToInt32(t)).ToArray();
                                            }
                                            // The item text fills the Type column, which is column
                                            // 0. The config name is therefore the row key that
                                            // SetApplication matches and GetApplication writes
                                            // out.
                                            var item = new ListViewItem(strName)
                                            {
                                                UseItemStyleForSubItems = false,
                                                Tag = Tag
                                            };
                                            // File names start in the not-found colour until
                                            // ValidateFiles checks them.
                                            var sub = item.SubItems.Add(strFile);
                                            sub.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                                            // This is the Time column placeholder. SetFile
                                            // overwrites it with the file time.
                                            item.SubItems.Add(@"-");
                                            // Only the UCF list has the GUID and Target columns.
                                            // UCF rows get 6 sub-items and BIN rows get 4, and
                                            // other code tells the lists apart by this count.
                                            if (colMsg.Index < lst.Columns.Count)
                                            {
                                                item.SubItems.Add(@"-");
                                                item.SubItems.Add(@"-");
                                            }
                                            // This trailing empty cell is the message cell: colMsg
                                            // in UCF rows and colMsg8 in BIN rows.
                                            item.SubItems.Add(string.Empty);
                                            lst.Items.Add(item);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Each line is "checked|type|file|list". A missing fourth field means "UCF". Lines need at
        /// least two fields, and the first must be numeric or Convert throws.
        /// </summary>
        private void SetApplication(string[] astrAppl)
        {
            // Every row of every list is compared with every line, so the work grows with rows
            // times lines. astrAppl must not be null.
            foreach (var ctrl in m_aAppl)
            {
                foreach (ListViewItem item in ctrl.List.Items.Cast<ListViewItem>())
                {
                    foreach (var strLine in astrAppl)
                    {
                        // The line is split again for each row, so the .bin to .ucf rewrite below
                        // never carries over between rows. For example, "1|Appl|app.bin|VVS9"
                        // updates the UCF row named Appl to app.ucf and checks it.
                        var astr = strLine.Split('|');
                        var strType = (astr.Length > 3) ? astr[3] : "UCF";
                        // The VVS9 list name maps to UCF, and a .bin file there becomes .ucf. VVS8
                        // maps to BIN.
                        if (strType == "VVS9")
                        {
                            strType = "UCF";
                            if (string.Compare(Path.GetExtension(astr[2]), @".bin", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                astr[2] = Path.ChangeExtension(astr[2], @".ucf");
                            }
                        }
                        else if (strType == "VVS8")
                        {
                            strType = "BIN";
                        }
                        var strCtrlType = ctrl.List.Tag.ToString();
                        // A row is matched by its type cell and its list tag. When several lines
                        // match, the last one wins.
                        if (item.SubItems[colType.Index].Text == astr[1] && strCtrlType == strType)
                        {
                            // Any number above 0 checks the row. Because the Application setter
                            // holds m_init, listLoad_ItemCheck does not apply its file-existence
                            // rule here, and ValidateFiles colours missing files afterwards.
                            item.Checked = Convert.ToInt32(astr[0]) > 0;
                            if (astr.Length > 2)
                            {
                                item.SubItems[colFile.Index].Text = astr[2];
                            }
                        }
                    }
                }
            }
            // This repaints the file colours, times and GUIDs for the file names just written.
            ValidateFiles();
        }
        /// <summary>
        /// Produces the same "checked|type|file|list" format that SetApplication reads back.
        /// </summary>
        private string[] GetApplication()
        {
            // A checked UCF row named Appl with file app.ucf gives "1|Appl|app.ucf|UCF".
            var lst = new List<string>();
            foreach (var ctrl in m_aAppl)
            {
                foreach (ListViewItem item in ctrl.List.Items.Cast<ListViewItem>())
                {
                    lst.Add((item.Checked ? "1" : "0") + '|'
                        + item.SubItems[colType.Index].Text + '|'
                        + item.SubItems[colFile.Index].Text + '|'
                        + ctrl.List.Tag);
                }
            }
            return lst.ToArray();
        }
        /// <summary>
        /// A bare name or a relative path is resolved against the Output folder. For example,
        /// "app.ucf" becomes "&lt;project&gt;\Output\app.ucf". Returns the full path and whether
        /// that file exists.
        /// </summary>
        private Tuple<string, bool> CheckFile(ListViewItem item)
        {
            var strFile = item.SubItems[colFile.Index].Text;
            // Names without a folder and relative paths are joined to Output. A rooted path with a
            // folder is kept as typed.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(strFile)) || !Path.IsPathRooted(strFile))
            {
                strFile = Path.Combine(m_strOutputDir, strFile);
                // GetFullPath folds ".." segments. For example, "..\lib\a.bin" with Output at
                // "<project>\Output" becomes "<project>\lib\a.bin".
                strFile = Path.GetFullPath(strFile);
            }
            bool bValid = File.Exists(strFile);
            return new Tuple<string, bool>(strFile, bValid);
        }
        /// <summary>
        /// Colours the file cell and fills the time, GUID and target cells from the resolved path.
        /// </summary>
        private void SetFile(ListViewItem item, string path, bool valid)
        {
            var subitem = item.SubItems[colFile.Index];
            subitem.ForeColor = valid ? SystemColors.WindowText : RainbowComponents.Definitions.NotFoundColor;
            // The time cell is filled from the resolved path whether or not the file was found.
            item.SubItems[colTime.Index].Text = EvveDex.Functions.GetFileTime(path);
            var strExt = Path.GetExtension(path);
            if (string.Equals(@".ucf", strExt, StringComparison.OrdinalIgnoreCase))
            {
                // The sub-item count is below colMsg.Index only for BIN rows, which have no GUID
                // columns.
                if (colMsg.Index < item.SubItems.Count)
                {
                    var strGuid = FileEx.GetUcfHeader(path).Uuid;
                    if (string.IsNullOrEmpty(strGuid))
                    {
                        strGuid = @"-";
                    }
                    var strTarget = @"-";
                    var Color = SystemColors.WindowText;
                    ListItemTag Tag = item.Tag as ListItemTag;
                    // The device is read only when the row has a member GUID, a program is
                    // running, and the control is online and connected. Otherwise the target shows
                    // "-" and no mismatch is shown.
                    if (!object.ReferenceEquals(Tag, null) && !string.IsNullOrEmpty(Tag.Guid) && Running > 0 && Online && IsConnected && !object.ReferenceEquals(m_obh, null))
                    {
                        object objValue;
                        // Missing.Value is the usual interop value for an omitted optional
                        // VARIANT, here passed by reference.
                        object objChanged = Missing.Value;
                        objValue = m_obh.ReadMember(Tag.Guid, -1, ref objChanged);
                        if (!object.ReferenceEquals(objValue, null))
                        {
                            strTarget = objValue.ToString();
                            Guid gui;
                            Guid guiTarget;
                            // A mismatch, or either value not parsing as a GUID, colours both
                            // cells as not found.
                            Color = (Guid.TryParse(strGuid, out gui) && Guid.TryParse(strTarget, out guiTarget) && gui == guiTarget) ? SystemColors.WindowText : RainbowComponents.Definitions.NotFoundColor;
                        }
                    }
                    // Both GUID cells share one colour, so a mismatch marks the file GUID and the
                    // device GUID together.
                    item.SubItems[colGuid.Index].Text = strGuid;
                    item.SubItems[colGuid.Index].ForeColor = Color;
                    item.SubItems[colTarget.Index].Text = strTarget;
                    item.SubItems[colTarget.Index].ForeColor = Color;
                }
            }
            else
            {
                // Non-UCF files in UCF rows get "-" in both GUID cells with the normal colour,
                // which clears any older UCF result.
                if (colMsg.Index < item.SubItems.Count)
                {
                    item.SubItems[colGuid.Index].Text = @"-";
                    item.SubItems[colGuid.Index].ForeColor = SystemColors.WindowText;
                    item.SubItems[colTarget.Index].Text = @"-";
                    item.SubItems[colTarget.Index].ForeColor = SystemColors.WindowText;
                }
            }
        }
        private void ValidateFiles()
        {
            // CheckFile resolves each path and SetFile paints the row. Run this again whenever the
            // Output folder, Online, Running or the connection changes, because the results depend
            // on them.
            foreach (var ctrl in m_aAppl)
            {
                foreach (ListViewItem item in ctrl.List.Items.Cast<ListViewItem>())
                {
                    var result = CheckFile(item);
                    SetFile(item, result.Item1, result.Item2);
                }
            }
        }
        /// <summary>
        /// Sets m_appl to the index of the ApplControls whose tab tag equals the selected page tag.
        /// Nothing changes while a load or erase runs.
        /// </summary>
        private void DoNewPage()
        {
            // Busy periods freeze m_appl, which the progress and finish handlers use to find the
            // active list. EnableControls calls this again once the control is idle.
            if (!IsProcess())
            {
                m_appl = -1;
                var tab = tabTarget.SelectedPage;
                // Tabs without a Tag, such as Erase and BSP, leave m_appl at -1.
                if (!object.ReferenceEquals(tab.Tag, null))
                {
                    var tag = tab.Tag.ToString();
                    foreach (var ctrl in m_aAppl)
                    {
                        // If no tag matches, the loop ends with m_appl at the last index.
                        ++m_appl;
                        if (ctrl.Tab.Tag.ToString() == tag)
                        {
                            ctrl.List.Focus();
                            break;
                        }
                    }
                }
                // m_tab records the page handled last. EnableControls compares it with the
                // selected page to catch up on changes made while busy.
                m_tab = tab;
            }
        }
        /// <summary>
        /// With free, an OpenFileDialog allows picking any file. Without it, a list of
        /// Output-folder files matching the item pattern is shown.
        /// </summary>
        private void DoBrowse(ListView list, bool free)
        {
            // Only the first selected row is browsed. Nothing happens when no row is selected or
            // the row has no ListItemTag.
            if (list.SelectedItems.Count > 0)
            {
                var item = list.SelectedItems[0];
                var Tag = item.Tag as ListItemTag;
                if (Tag != null)
                {
                    var strType = item.SubItems[colType.Index].Text;
                    var strFile = item.SubItems[colFile.Index].Text;
                    var bOk = false;
                    // free is true from the Browse menu, which opens the standard dialog. A
                    // double-click or Enter on a row passes false and opens the Output-folder
                    // picker.
                    if (free)
                    {
                        var strFolder = Path.GetDirectoryName(strFile);
                        // A relative path containing a folder is resolved against Output so the
                        // dialog opens in that folder.
                        if (!string.IsNullOrEmpty(strFolder) && !Path.IsPathRooted(strFile))
                        {
                            strFile = Path.Combine(m_strOutputDir, strFile);
                            strFile = Path.GetFullPath(strFile);
                            strFolder = Path.GetDirectoryName(strFile);
                        }
                        // A folder that no longer exists falls back to Output, keeping only the
                        // file name.
                        if (strFolder != null && !Directory.Exists(strFolder))
                        {
                            strFolder = m_strOutputDir;
                            strFile = Path.GetFileName(strFile);
                        }
                        using (var dlg = new OpenFileDialog())
                        {
                            dlg.Title = string.Format(Strings.LoadTitle, strType);
                            dlg.InitialDirectory = strFolder;
                            dlg.Filter = string.Format(Strings.LoaderFilter, strType, Tag.Ext);
                            dlg.FileName = strFile;
                            dlg.Tag = Tag;
                            // openFile_FileOk can veto the choice before the dialog closes,
                            // because the tag is passed on through dlg.Tag.
                            dlg.FileOk += new CancelEventHandler(openFile_FileOk);
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                var strLocate = dlg.FileName;
                                // Browse items keep a path relative to Output when picked
                                // elsewhere. Other items keep only the file name; openFile_FileOk
                                // keeps them inside the initial folder.
                                if (!string.IsNullOrEmpty(strLocate) && Tag.Browse)
                                {
                                    strFolder = Path.GetDirectoryName(strLocate);
                                    strFile = Path.GetFileName(strLocate);
                                    if (!object.ReferenceEquals(strFolder, null) && !string.IsNullOrEmpty(strFile) && !string.Equals(strFolder, m_strOutputDir, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // The result is relative to Output, and CheckFile resolves
                                        // it against Output again when the row is checked or
                                        // loaded.
                                        strFile = PathEx.GetRelativePathFromAbsolute(strLocate, m_strOutputDir);
                                    }
                                }
                                else
                                {
                                    strFile = Path.GetFileName(strLocate);
                                }
                                bOk = true;
                            }
                        }
                    }
                    else
                    {
                        var strPattern = Tag.Pattern;
                        // With UcfType set, the pattern only preselects the files to inspect. The
                        // list shown is then built from the UCF headers.
                        if (!object.ReferenceEquals(null, Tag.UcfType))
                        {
                            //  Get List of UCF files.
                            var astrFile = Directory.GetFiles(m_strOutputDir, strPattern);
                            // The pattern is replaced by the comma list of file names whose UCF
                            // header type is one of Tag.UcfType. A file matching two listed types
                            // appears twice.
                            var lstUcf = from path in astrFile
                                         select new { path, f = Path.GetFileName(path) } into fnameOnly
                                         select new { a = fnameOnly, ucf = FileEx.GetUcfHeader(fnameOnly.path) } into lst
                                         from type in Tag.UcfType
                                         where lst.ucf.Type == type
                                         select lst.a.f;
                            var astrNames = lstUcf.ToArray();
                            // Two matching files give "a.ucf,b.ucf". When no header matches, the
                            // pattern becomes an empty string.
                            strPattern = string.Join(",", astrNames);
                        }
                        using (var dlg = new OpenFileForm())
                        {
                            dlg.Text = string.Format(Strings.LoadTitle, strType);
                            dlg.WorkingDirectory = m_strOutputDir;
                            dlg.Pattern = strPattern;
                            // Only the file name is passed, because this picker works inside the
                            // Output folder.
                            dlg.FileName = Path.GetFileName(strFile);
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                strFile = dlg.FileName;
                                bOk = true;
                            }
                        }
                    }
                    if (bOk)
                    {
                        // The new name is written before CheckFile, because CheckFile reads the
                        // name from the row.
                        item.SubItems[colFile.Index].Text = strFile;
                        var result = CheckFile(item);
                        SetFile(item, result.Item1, result.Item2);
                        // The row is auto-checked only when the new file exists.
                        if (result.Item2)
                        {
                            item.Checked = true;
                            EnableControls();
                        }
                        // Modified is raised even when the new file is missing and the row stays
                        // unchecked.
                        Modified = true;
                    }
                }
            }
        }
        /// <summary>
        /// Copies an outside file into Output, asking before overwriting. No keeps the existing
        /// file but still points the row at it, and Cancel changes nothing.
        /// </summary>
        private void DoImport(ListView list)
        {
            // Import always works on the first selected row. The row keeps only the file name, so
            // the copy inside Output is what gets loaded.
            if (list.SelectedItems.Count > 0)
            {
                var item = list.SelectedItems[0];
                var Tag = item.Tag as ListItemTag;
                if (!object.ReferenceEquals(Tag, null))
                {
                    var strType = item.SubItems[colType.Index].Text;
                    using (var dlg = new OpenFileDialog())
                    {
                        dlg.DefaultExt = Tag.Ext;
                        // RestoreDirectory puts the process current directory back after the
                        // dialog, so relative paths elsewhere are not affected by where the user
                        // browsed.
                        dlg.RestoreDirectory = true;
                        dlg.Filter = string.Format(Strings.LoaderFilter, strType, Tag.Ext);
                        dlg.Title = string.Format(Strings.ImportTitle, strType);
                        dlg.Tag = Tag;
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            var strFileName = dlg.FileName;
                            var strFile = Path.GetFileName(strFileName);
                            if (!object.ReferenceEquals(strFile, null))
                            {
                                var strPath = Path.Combine(m_strOutputDir, strFile);
                                bool bCopy = false;
                                bool bCancel = false;
                                if (File.Exists(strPath))
                                {
                                    switch (MessageBox.Show(string.Format(Strings.QueryFileExistOverwrite, strFile),
                                        Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                                    {
                                        case DialogResult.Yes:
                                            bCopy = true;
                                            break;
                                        case DialogResult.Cancel:
                                            bCancel = true;
                                            break;
                                    }
                                }
                                else
                                {
                                    bCopy = true;
                                }
                                if (!bCancel)
                                {
                                    if (bCopy)
                                    {
                                        // Overwrite is passed as true, because reaching this point
                                        // means either that no file existed or that the user
                                        // answered Yes.
                                        File.Copy(strFileName, strPath, true);
                                    }
                                    // Only the bare name is stored, so CheckFile resolves it
                                    // inside Output. This holds for the No answer too, where the
                                    // existing copy is kept.
                                    item.SubItems[colFile.Index].Text = strFile;
                                    var result = CheckFile(item);
                                    SetFile(item, result.Item1, result.Item2);
                                    if (result.Item2)
                                    {
                                        item.Checked = true;
                                        EnableControls();
                                    }
                                    Modified = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For items without Browse, choosing a file outside the initial folder is rejected and the
        /// dialog stays open.
        /// </summary>
        private void openFile_FileOk(object sender, CancelEventArgs e)
        {
            var dlg = sender as OpenFileDialog;
            if (!object.ReferenceEquals(dlg, null))
            {
                var Tag = dlg.Tag as ListItemTag;
                if (!object.ReferenceEquals(Tag, null) && !Tag.Browse)
                {
                    // The comparison is a plain case-insensitive text match of folder strings
                    // against the folder DoBrowse set.
                    var strFolder = Path.GetDirectoryName(dlg.FileName);
                    if (!string.IsNullOrEmpty(strFolder) && !string.Equals(strFolder, dlg.InitialDirectory, StringComparison.CurrentCultureIgnoreCase))
                    {
                        MessageBox.Show(Errors.ErrChangeFolder, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // FileOk runs before the dialog closes, and setting e.Cancel keeps it open
                        // so the user can pick again.
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// Target 0 always has BSP support. Otherwise the registry needs a non-empty value named
        /// "File" plus the two-digit target, for example "File07" for target 7. Any registry error
        /// counts as unsupported.
        /// </summary>
        private static bool CheckTargetBsp(int target)
        {
            try
            {
                if (target == 0)
                {
                    return true;
                }

                // OpenSubKey returns null when the key is absent, which is reported as no BSP
                // support.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegKeyBsp))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    // D02 pads to at least two digits: 7 gives "File07", 12 gives "File12" and 123
                    // gives "File123".
                    var strEntry = @"File" + target.ToString(@"D02");
                    if (object.ReferenceEquals(key.GetValue(strEntry), null))
                    {
                        return false;
                    }
                    var strFile = key.GetValue(strEntry).ToString();
                    return !string.IsNullOrEmpty(strFile);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void ResetMessages()
        {
            foreach (var ctrl in m_aAppl)
            {
                for (int i = 0; i < ctrl.List.Items.Count; i++)
                {
                    var item = ctrl.List.Items[i];
                    // BIN rows have no colMsg cell, so their message goes to colMsg8.
                    var subitem = (colMsg.Index < item.SubItems.Count) ? item.SubItems[colMsg.Index] : item.SubItems[colMsg8.Index];
                    subitem.ForeColor = SystemColors.WindowText;
                    subitem.Text = string.Empty;
                }
                // The progress bar of each list is reset with its messages.
                ctrl.Prb.Value = 0;
            }
        }
        /// <summary>
        /// Maps a progress tag from the loader ("MSR", "HMI", "OBH", "File") to the index of the
        /// matching checked row in the active list, or -1 if there is none. For "File" it skips
        /// m_fileLoad earlier matching rows. For example, with checked File rows at 1, 3 and 4 and
        /// m_fileLoad = 2, rows 1 and 3 are skipped and 4 is returned. ScopeLight rows count as
        /// File rows. While m_fileLoad is negative, no File row is ever chosen.
        /// </summary>
        private int EvalLoadingRow(string info)
        {
            int i = 0;
            var type = LoadType.None;
            // Any other tag leaves the type at None. Such a type matches only rows whose type is
            // None, and then the first checked one is taken.
            switch (info)
            {
                case @"MSR": type = LoadType.Appl; break;
                case @"HMI": type = LoadType.Hmi; break;
                case @"OBH": type = LoadType.Obh; break;
                case @"File": type = LoadType.File; break;
            }
            // The countdown copy keeps m_fileLoad itself unchanged.
            var iSkip = m_fileLoad;
            // Only the active list is searched, so m_appl must be a valid index whenever this
            // runs.
            var lstView = m_aAppl[m_appl].List;
            for (; i < lstView.Items.Count; i++)
            {
                var item = lstView.Items[i];
                if (item.Checked)
                {
                    var Tag = item.Tag as ListItemTag;
                    if (Tag != null && (Tag.Type == type || (Tag.Type == LoadType.ScopeLight && type == LoadType.File)))
                    {
                        // For the Appl, Hmi and Obh types the first checked match is returned.
                        // StartLoad, in contrast, sends the last one of each type.
                        if (type != LoadType.File)
                        {
                            break;
                        }
                        if (m_fileLoad >= 0)
                        {
                            if (iSkip <= 0)
                            {
                                break;
                            }
                            --iSkip;
                        }
                    }
                }
            }
            // The loop only runs to the end when nothing matched, so the end index is turned into
            // "no row".
            if (i == lstView.Items.Count)
            {
                i = -1;
            }
            return i;
        }
        private bool IsProcess()
        {
            return m_loading || m_loadingBsp || m_erasing;
        }
        /// <summary>
        /// Recomputes every enable and visible state from the process flags, Running and Online.
        /// Call it after any of these change.
        /// </summary>
        private void EnableControls()
        {
            var bIdle = !IsProcess();
            foreach (var ctrl in m_aAppl)
            {
                // Both lists are updated, so the hidden tab gets the same state as the visible
                // one.
                if (Running <= 0 && bIdle && Online)
                {
                    // Load needs an idle control, no program running, online, and at least one
                    // checked row.
                    ctrl.Load.Enabled = ctrl.List.Items.Cast<ListViewItem>().Any(i => i.Checked);
                }
                else
                {
                    ctrl.Load.Enabled = false;
                }
                ctrl.List.Enabled = bIdle;
                // m_loading shows the progress bars of both lists, while a BSP flash shows only
                // prgBSP below.
                ctrl.Prb.Visible = m_loading;
                ctrl.Prb.Style = ProgressBarStyle.Continuous;
                // Cancel stays enabled for every process, including an erase, but these buttons
                // send only LoadCancel.
                ctrl.Cancel.Enabled = !bIdle && Online;
            }
            ckbApplER.Enabled = bIdle;
            ckbHMIER.Enabled = bIdle;
            ckbOBHER.Enabled = bIdle;
            ckbFileER.Enabled = bIdle;
            // Erase uses the same Running and Online rules as Load but does not depend on checked
            // rows.
            btnErase.Enabled = Running <= 0 && bIdle && Online;
            prgErase.Visible = m_erasing;
            btnCancelErase.Enabled = m_erasing;
            // Messages are cleared when a process starts, so old results never show during a new
            // run.
            if (!bIdle)
            {
                ResetMessages();
            }
            if (m_loadingBsp)
            {
                txtBSP.Enabled = false;
                btnBSP.Enabled = false;
                prgBSP.Value = 0;
                prgBSP.Visible = true;
                btnLoadBSP.Enabled = false;
                btnCancelBSP.Enabled = true;
                tableBSP.Enabled = true;
            }
            else
            {
                prgBSP.Visible = false;
                // Outside a BSP flash the BSP table is enabled only when the target has a registry
                // entry.
                tableBSP.Enabled = bIdle && CheckTargetBsp(m_target);
                txtBSP.Enabled = bIdle;
                btnBSP.Enabled = bIdle;
                var str = txtBSP.Text;
                var bEnable = !string.IsNullOrEmpty(str) && File.Exists(str);
                // BSP flashing is blocked while a program runs or when offline, even if the file
                // exists.
                btnLoadBSP.Enabled = (Running > 0 || !Online) ? false : bEnable;
                txtBSP.ForeColor = bEnable ? SystemColors.WindowText : RainbowComponents.Definitions.NotFoundColor;
                if (!string.IsNullOrEmpty(str) && !bEnable)
                {
                    // The warning is written on every EnableControls pass while the text names a
                    // missing file.
                    m_log.WriteLog(string.Format("BSP File '{0}' does not exist", str), LogLevel.Warn, Text);
                }
                btnCancelBSP.Enabled = false;
            }
            // Page changes made while busy are applied here once the control is idle again.
            if (bIdle)
            {
                // This comparison catches tab changes that DoNewPage ignored while a process was
                // running.
                var tab = tabTarget.SelectedPage;
                if (!object.ReferenceEquals(m_tab, tab))
                {
                    DoNewPage();
                }
            }
        }
        #endregion

        #region Private Event Handlers
        private void listLoad_Leave(object sender, EventArgs e)
        {
            // Leaving the list resets the click cell, so the next toggle after focus returns is
            // not taken for a cell click.
            m_subitemIndex = -1;
        }
        private void listLoad_SelectedIndexChanged(object sender, EventArgs e)
        {
            var list = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(list, null) || (list.SelectedItems.Count == 0))
            {
                return;
            }
            var item = list.SelectedItems[0];
            // An out-of-range index defaults to the File column.
            if ((m_subitemIndex < 0) || (m_subitemIndex >= item.SubItems.Count))
            {
                // After a selection change the index points at a cell. listLoad_ItemCheck then
                // reverts toggles until a click sets another index or Space resets it.
                m_subitemIndex = colFile.Index;
            }
        }
        private void listLoad_MouseDown(object sender, MouseEventArgs e)
        {
            var list = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(list, null) || list.IsEditing())
            {
                return;
            }
            ListViewItem clickItem;
            // The cell index is stored as returned. A negative index on an item still lets
            // listLoad_ItemCheck accept the toggle.
            var iIndex = list.GetSubItemAt(e.X, e.Y, out clickItem);
            if (object.ReferenceEquals(clickItem, null))
            {
                m_subitemIndex = -1;
            }
            else
            {
                m_subitemIndex = iIndex;
                if (iIndex >= 0)
                {
                    // A left double-click on a cell opens the Output-folder picker for that row.
                    if ((2 == e.Clicks) && (e.Button == MouseButtons.Left))
                    {
                        DoBrowse(list, false);
                    }
                }
            }
        }
        private void listLoad_KeyDown(object sender, KeyEventArgs e)
        {
            var list = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(list, null) || list.IsEditing())
            {
                return;
            }
            if (e.KeyCode == Keys.Space)
            {
                m_subitemIndex = -1;
            }
            else if (e.KeyCode == Keys.Return)
            {
                DoBrowse(list, false);
                // SuppressKeyPress keeps Return from reaching the list once the picker has run.
                e.SuppressKeyPress = true;
            }
        }
        private void listLoad_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var list = sender as ListViewEx.ListViewEx;
            // m_init is true while the host pushes state in. Those check changes must not mark the
            // control modified or be vetoed.
            if (object.ReferenceEquals(list, null) || (e.CurrentValue == e.NewValue) || m_init)
            {
                return;
            }
            // A non-negative sub-item index means the click hit a cell rather than the check box,
            // so the check state is reverted. Space resets the index so keyboard toggling still
            // works.
            if (m_subitemIndex >= 0)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            // Checking is refused when the file does not resolve to an existing file. Unchecking
            // is always allowed.
            if (e.NewValue == CheckState.Checked)
            {
                // e.Index is the row about to change. Its resolved path must exist before the
                // check is accepted.
                var result = CheckFile(list.Items[e.Index]);
                if (!result.Item2)
                {
                    e.NewValue = CheckState.Unchecked;
                    return;
                }
            }
            // Unchecking and accepted checks both mark the control modified, and the host may
            // still veto through ControlModified.
            Modified = true;
        }
        private void listLoad_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var list = sender as ListViewEx.ListViewEx;
            if (!object.ReferenceEquals(list, null) && !m_init)
            {
                // The Load button depends on whether any row is checked, so it is recomputed after
                // each real change.
                EnableControls();
            }
        }
        private void ckbER_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_init)
            {
                // All four erase check boxes share this handler, and host writes made under m_init
                // do not mark a change.
                Modified = true;
            }
        }

        private void ctxLoad_Opening(object sender, CancelEventArgs e)
        {
            var ctx = sender as ContextMenuStrip;
            if (object.ReferenceEquals(ctx, null))
            {
                return;
            }
            var list = ctx.SourceControl as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(list, null))
            {
                return;
            }
            // Browse is disabled and Import hidden when no row is selected, because both act on
            // the selected row.
            if (list.SelectedItems.Count > 0)
            {
                mnuBrowse.Enabled = true;
                mnuImport.Visible = true;
            }
            else
            {
                mnuBrowse.Enabled = false;
                mnuImport.Visible = false;
            }
        }
        private ListViewEx.ListViewEx GetListFromMenu(object sender)
        {
            var menu = sender as ToolStripDropDownItem;
            if (object.ReferenceEquals(menu, null))
            {
                return null;
            }
            // Owner is the ContextMenuStrip only for items placed directly in it.
            var ctx = menu.Owner as ContextMenuStrip;
            if (object.ReferenceEquals(ctx, null))
            {
                return null;
            }
            var list = ctx.SourceControl as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(list, null))
            {
                // When the menu was not opened over a list, for example through a shortcut key,
                // the focused list is used instead.
                list = ActiveControl as ListViewEx.ListViewEx;
            }
            return list;
        }
        private void mnuBrowse_Click(object sender, EventArgs e)
        {
            var list = GetListFromMenu(sender);
            if (!object.ReferenceEquals(list, null))
            {
                DoBrowse(list, true);
            }
        }
        private void mnuImport_Click(object sender, EventArgs e)
        {
            var list = GetListFromMenu(sender);
            if (!object.ReferenceEquals(list, null))
            {
                DoImport(list);
            }
        }
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            // Refresh re-reads both lists, including device GUIDs when SetFile's conditions hold.
            ValidateFiles();
        }
        private void mnuArrange_Click(object sender, EventArgs e)
        {
        }

        private void btnLoad_Click(object sender, System.EventArgs e)
        {
            // The Load buttons of both lists share this handler, and StartLoad loads whichever
            // list m_appl points at.
            StartLoad();
        }
        /// <summary>
        /// m_loading is set before asking the host. This disables the controls and avoids a second
        /// start while the BeginLoad handlers run.
        /// </summary>
        private void StartLoad()
        {
            m_loading = true;
            EnableControls();
            // Validating first refreshes the colours and GUIDs that the host may inspect in its
            // BeginLoad handler.
            ValidateFiles();
            if (OnBeginLoad())
            {
                string strFileMSR = string.Empty;
                string strFileHMI = string.Empty;
                string strFileOBH = string.Empty;
                // m_appl must already point at the active list (set by DoNewPage), or this index
                // fails.
                int count = m_aAppl[m_appl].List.Items.Count;
                var asl = new List<string>(count);
                // Only checked rows are loaded. The last checked row of each of the Appl, Hmi and
                // Obh types wins, because each type has a single slot.
                foreach (ListViewItem item in m_aAppl[m_appl].List.Items.Cast<ListViewItem>().Where(i => i.Checked))
                {
                    var lvsi = item.SubItems[colFile.Index];
                    // Here the text is always joined to Output. A rooted file name makes
                    // Path.Combine return it unchanged.
                    var fileLoad = Path.GetFullPath(Path.Combine(m_strOutputDir, lvsi.Text));
                    if (File.Exists(fileLoad))
                    {
                        var Tag = item.Tag as ListItemTag;
                        if (Tag == null)
                        {
                            continue;
                        }
                        switch (Tag.Type)
                        {
                            case LoadType.Appl:
                                strFileMSR = fileLoad;
                                break;
                            case LoadType.Hmi:
                                strFileHMI = fileLoad;
                                break;
                            case LoadType.Obh:
                                strFileOBH = fileLoad;
                                break;
                            case LoadType.ScopeLight:
                                // ScopeLight files are sent as a bare full path with no device
                                // name.
                                asl.Add(fileLoad);
                                break;
                            default:
                                var strExt = Path.GetExtension(fileLoad);
                                if (string.IsNullOrEmpty(strExt))
                                {
                                    continue;
                                }
                                // ToLower makes the extension test case-insensitive, so "APP.UCF"
                                // is decoded too.
                                strExt = strExt.ToLower();
                                if (strExt == @".ucf")
                                {
                                    // A non-empty result is taken as a file name inside the cache
                                    // folder. An empty result sends the original file with its
                                    // device name.
                                    var strCache = FileEx.DecodeUcfFile(fileLoad, _strCacheDir, 9);
                                    if (!string.IsNullOrEmpty(strCache))
                                    {
                                        fileLoad = Path.Combine(_strCacheDir, strCache);
                                    }
                                    else
                                    {
                                        // Other file entries are passed as "fullpath|name on
                                        // device". Decoded UCF files are passed as a plain cache
                                        // path with no device name.
                                        fileLoad = fileLoad + '|' + Tag.File;
                                    }
                                }
                                else
                                {
                                    fileLoad = fileLoad + '|' + Tag.File;
                                }
                                asl.Add(fileLoad);
                                break;
                        }
                    }
                    else
                    {
                        // A checked file that has vanished is unchecked, and the change is saved
                        // as a project modification.
                        item.Checked = false;
                        // The row is unchecked while m_init is false, so listLoad_ItemCheck and
                        // listLoad_ItemChecked both run for this change.
                        Modified = true;
                    }
                }
                // EvalLoadingRow uses m_fileLoad to pick rows; starting at -1 means no File row is
                // matched until it is advanced.
                m_astrFileLoad = asl.ToArray();
                m_fileLoad = -1;
                // LoadAll receives an empty string for any of the three types that has no checked,
                // existing row.
                m_load.LoadAll(strFileMSR, strFileHMI, strFileOBH, true);
                // LoadStarted is raised only after the loader has accepted the request, never when
                // the host refuses.
                OnLoadStarted();
            }
            else
            {
                // When the host refuses, the flag set above is undone, or the control would stay
                // locked.
                m_loading = false;
                EnableControls();
            }
        }
        /// <summary>
        /// Both Cancel buttons are disabled at once, so the loader receives only one cancel
        /// request.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            foreach (var ctrl in m_aAppl)
            {
                ctrl.Cancel.Enabled = false;
            }
            // A single cancel serves both the LoadAll step and the chained FileLoad calls, because
            // Loader_LoadFinished stops chaining on any non-zero result.
            m_load.LoadCancel();
        }

        private void btnErase_Click(object sender, System.EventArgs e)
        {
            // The confirmation uses Yes as the default button. Answering No leaves the control
            // idle.
            if (DialogResult.Yes == MessageBox.Show(this, @"Erasing might be a long running process! Continue?", Text, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                // The bit order 0 Application, 1 HMI, 2 Mapping, 3 File System must match the
                // checks in bgwErase_DoWork.
                var Bits = new BitArray(4);
                Bits.Set(0, ckbApplER.Checked);
                Bits.Set(1, ckbHMIER.Checked);
                Bits.Set(2, ckbOBHER.Checked);
                Bits.Set(3, ckbFileER.Checked);
                m_erasing = true;
                EnableControls();
                // m_erasing is set before the worker starts, so EnableControls has already
                // disabled Erase. A second RunWorkerAsync, which throws while the worker is busy,
                // cannot be triggered from the button.
                bgwErase.RunWorkerAsync(Bits);
            }
        }
        private void btnCancelErase_Click(object sender, System.EventArgs e)
        {
            // The button is disabled so the request is not repeated. The worker stops at its next
            // check.
            bgwErase.CancelAsync();
            btnCancelErase.Enabled = false;
        }
        /// <summary>
        /// Runs on a worker thread. Cancellation is only checked between erase steps, so a step
        /// already running always completes.
        /// </summary>
        private void bgwErase_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            var Bits = e.Argument as BitArray;
            if (!object.ReferenceEquals(null, bw) && !object.ReferenceEquals(null, Bits))
            {
                if (!bw.CancellationPending && Bits[0])
                {
                    // The erase calls run on the worker thread and block it until the loader
                    // returns.
                    m_load.MSRErase();
                }
                if (!bw.CancellationPending && Bits[1])
                {
                    m_load.HMIErase();
                }
                if (!bw.CancellationPending && Bits[2])
                {
                    m_load.OBHErase();
                }
                if (!bw.CancellationPending && Bits[3])
                {
                    m_load.FileErase(1);
                }
                // Marking the result cancelled makes RunWorkerCompleted log a cancel instead of
                // reporting success.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread, so the erase flag is cleared and the controls are updated here.
        /// An exception thrown in DoWork arrives as e.Error and is only logged.
        /// </summary>
        private void bgwErase_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The flag is cleared before the result is reported, so the controls are usable again
            // even when the message box is still open.
            m_erasing = false;
            EnableControls();
            if (e.Error == null)
            {
                if (!e.Cancelled)
                {
                    m_log.WriteLog(Strings.DeviceDeleted, LogLevel.Info, Text);
                    MessageBox.Show(Strings.DeviceDeleted, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    m_log.WriteLog(@"Erase Cancelled", LogLevel.Warn, Text);
                }
            }
            else
            {
                // ErrEraseTarget receives the exception message and a line break as its two format
                // arguments.
                m_log.WriteLog(string.Format(Errors.ErrEraseTarget, e.Error.Message, Environment.NewLine), LogLevel.Error, Text);
            }
        }

        private void txtBSP_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_init)
            {
                // Each text change reruns EnableControls, which re-checks the file and recolours
                // the box before the change is reported as a modification.
                EnableControls();
                Modified = true;
            }
        }
        private void btnBSP_Click(object sender, System.EventArgs e)
        {
            string strFile = txtBSP.Text;
            string strFolder;
            // An empty box opens in Output, an existing file opens in its own folder, and a
            // missing file opens in Output with only its name kept.
            if (string.IsNullOrEmpty(strFile))
            {
                strFolder = m_strOutputDir;
            }
            else if (File.Exists(strFile))
            {
                strFolder = Path.GetDirectoryName(strFile);
            }
            else
            {
                strFolder = m_strOutputDir;
                strFile = Path.GetFileName(strFile);
            }
            openFileBSP.Title = Strings.LoadBSPTitle;
            openFileBSP.InitialDirectory = strFolder;
            openFileBSP.FileName = strFile;
            if (openFileBSP.ShowDialog(this) == DialogResult.OK)
            {
                // The full path from the dialog is stored, which raises txtBSP_TextChanged as
                // well.
                txtBSP.Text = openFileBSP.FileName;
                EnableControls();
                Modified = true;
            }
        }
        /// <summary>
        /// Non-UCF BSP files are sent as "path|registry info" for the current target.
        /// </summary>
        private void btnLoadBSP_Click(object sender, System.EventArgs e)
        {
            var strFile = txtBSP.Text.Trim();
            var strExt = Path.GetExtension(strFile);
            // A file without an extension is sent as typed, without any registry information.
            if (!string.IsNullOrEmpty(strExt))
            {
                strExt = strExt.ToLower();
                // Contains rather than equality, so any extension holding ".ucf" skips the
                // registry lookup.
                if (!strExt.Contains(@".ucf"))
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(RegKeyBsp))
                    {
                        if (key == null)
                        {
                            // Without the registry key the path is cleared, so nothing is flashed.
                            strFile = string.Empty;
                        }
                        else
                        {
                            // For target 7 with a "fw.hex" file, the value File07 is appended,
                            // giving "<text>|<value of File07>".
                            var strEntry = @"File" + m_target.ToString(@"D02");
                            var value = key.GetValue(strEntry);
                            var strInfo = value as string;
                            if (!object.ReferenceEquals(null, strInfo))
                            {
                                strFile = txtBSP.Text + '|' + strInfo;
                            }
                            else
                            {
                                // When the key exists but the value is missing, the error is
                                // logged and the bare path is still flashed.
                                m_log.WriteLog(string.Format(Errors.ErrInvalidTargetBSP, strEntry), LogLevel.Error, Text);
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(strFile))
            {
                // m_loadingBsp makes the next Loader_LoadFinished reset the BSP state instead of
                // chaining list files.
                m_loadingBsp = true;
                EnableControls();
                m_load.FileLoad(strFile, string.Empty, 0, 64, true);
                OnLoadStarted();
            }
        }
        private void btnCancelBSP_Click(object sender, EventArgs e)
        {
            // Only the list Cancel buttons are disabled here. btnCancelBSP is reset when
            // Loader_LoadFinished runs EnableControls.
            foreach (var item in m_aAppl)
            {
                item.Cancel.Enabled = false;
            }
            m_load.LoadCancel();
        }

        private void LoaderControl_EnabledChanged(object sender, System.EventArgs e)
        {
            foreach (var ctrl in m_aAppl)
            {
                // Only the lists follow Enabled here. The buttons keep the states set by
                // EnableControls.
                ctrl.List.Enabled = this.Enabled;
            }
        }

        private void tabTarget_SelectedPageChanged(object sender, EventArgs e)
        {
            // DoNewPage ignores the change while a process runs, and EnableControls applies it
            // once the control is idle.
            DoNewPage();
        }
        /// <summary>
        /// Having no subscriber counts as a refusal, so a load never starts unless a host handles
        /// BeginLoad and sets Result.
        /// </summary>
        private bool OnBeginLoad()
        {
            // Copying the delegate first means the null test and the call see the same subscriber
            // list.
            var bfBeginLoad = BeginLoad;
            if (object.ReferenceEquals(null, bfBeginLoad))
            {
                return false;
            }
            ResultEventArgs args = new ResultEventArgs(false);
            bfBeginLoad(this, args);
            // All subscribers share one args object, so the value left by the last handler
            // decides.
            return args.Result;
        }
        /// <summary>
        /// Progress of the running load: the bar shows it, and the row of the part being loaded
        /// its percentage.
        /// </summary>
        private void Loader_LoadProgress(int progress, string kind)
        {
            Action update = () =>
            {
                // Clamping keeps the value inside the bars' range. For example, 120 shows as 100
                // and -5 as 0.
                var value = Math.Max(0, Math.Min(100, progress));
                if (m_loadingBsp)
                {
                    prgBSP.Value = value;
                }
                else if (m_loading && m_appl >= 0)
                {
                    m_aAppl[m_appl].Prb.Value = value;
                    // The kind string names the part being loaded, and EvalLoadingRow turns it
                    // into the row that shows the percentage.
                    SetMessage(EvalLoadingRow(kind), string.Format(@"{0}%", value), SystemColors.WindowText);
                }
            };
            if (InvokeRequired)
            {
                // BeginInvoke queues the update without waiting, so the loader thread is not
                // blocked by the UI.
                BeginInvoke(update);
            }
            else
            {
                update();
            }
        }
        /// <summary>
        /// One load is done. After the application, HMI and object handler files (LoadAll) the
        /// prepared files follow one by one (m_astrFileLoad, m_fileLoad); the load ends after the
        /// last one or at the first failure or cancel.
        /// </summary>
        private void Loader_LoadFinished(int result, string errorText, string kind)
        {
            Action update = () =>
            {
                var ok = result == 0;
                var text = ok ? Strings.LoadSucceeded : errorText;
                var color = ok ? SystemColors.WindowText : RainbowComponents.Definitions.NotFoundColor;
                // During file chaining the name logged is the current file's path, the part before
                // '|'. Otherwise it is the kind reported by the loader.
                var name = (m_loading && m_fileLoad >= 0) ? m_astrFileLoad[m_fileLoad].Split('|')[0] : kind;
                if (m_loadingBsp)
                {
                    m_loadingBsp = false;
                    // The BSP bar ends at 100 on success and at 0 on any failure.
                    prgBSP.Value = ok ? 100 : 0;
                }
                else if (m_loading)
                {
                    // A negative m_fileLoad means this finish belongs to LoadAll, so its single
                    // result is shown on the Appl, HMI and OBH rows.
                    if (m_fileLoad < 0)
                    {
                        SetMessage(EvalLoadingRow(@"MSR"), text, color);
                        SetMessage(EvalLoadingRow(@"HMI"), text, color);
                        SetMessage(EvalLoadingRow(@"OBH"), text, color);
                    }
                    else
                    {
                        SetMessage(EvalLoadingRow(@"File"), text, color);
                    }
                    // With three prepared files, a successful LoadAll moves m_fileLoad from -1 to
                    // 0. Later successes move it to 1 and then 2, and the finish of the third
                    // file, where 2 + 1 is not below 3, ends the load.
                    if (ok && m_fileLoad + 1 < m_astrFileLoad.Length)
                    {
                        ++m_fileLoad;
                        var row = EvalLoadingRow(@"File");
                        var Tag = row < 0 ? null : m_aAppl[m_appl].List.Items[row].Tag as ListItemTag;
                        // The row's GUID, or an empty string, travels with each file.
                        m_load.FileLoad(m_astrFileLoad[m_fileLoad], Tag == null ? string.Empty : Tag.Guid ?? string.Empty, 0, 1, true);
                        // Returning here skips EnableControls and LoadFinished, so the controls
                        // stay locked for the next file.
                        return;
                    }
                    m_loading = false;
                }
                else
                {
                    // A finish with no load or flash in progress is ignored and nothing is logged.
                    return;
                }
                // One log entry and one LoadFinished event cover the whole chain, whether it ended
                // on the last file or at a failure.
                m_log.WriteLog(ok ? Strings.LoadFinishedFile : string.Format(Errors.ErrorLoadingFile, name) + ' ' + errorText, ok ? LogLevel.Info : LogLevel.Error, Text);
                EnableControls();
                OnLoadFinished();
            };
            if (InvokeRequired)
            {
                BeginInvoke(update);
            }
            else
            {
                update();
            }
        }
        private void SetMessage(int row, string text, Color color)
        {
            // A negative row, or no active list, drops the message silently.
            if (row >= 0 && m_appl >= 0)
            {
                var item = m_aAppl[m_appl].List.Items[row];
                var subitem = (colMsg.Index < item.SubItems.Count) ? item.SubItems[colMsg.Index] : item.SubItems[colMsg8.Index];
                subitem.ForeColor = color;
                subitem.Text = text;
            }
        }
        private void OnLoadStarted()
        {
            // The delegate is copied before the null test, as in OnBeginLoad.
            var bfLoadStarted = LoadStarted;
            if (object.ReferenceEquals(null, bfLoadStarted))
            {
                return;
            }
            bfLoadStarted(this, EventArgs.Empty);
        }
        private void OnLoadFinished()
        {
            var bfLoadFinished = LoadFinished;
            if (object.ReferenceEquals(null, bfLoadFinished))
            {
                return;
            }
            bfLoadFinished(this, EventArgs.Empty);
        }
        /// <summary>
        /// With no subscriber the flag is kept as given. A false value is never raised as an event.
        /// A subscriber can veto a true value by clearing args.Modified, and the property then
        /// stores its answer.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            var bfControlModified = ControlModified;
            if (object.ReferenceEquals(null, bfControlModified))
            {
                return modified;
            }
            if (!modified)
            {
                return false;
            }
            // The args start at true, so a subscriber that does nothing keeps the modification.
            ModifiedEventArgs args = new ModifiedEventArgs(true);
            bfControlModified(this, args);
            return args.Modified;
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TD.SandDock.TabControl tabTarget;
        private System.Windows.Forms.Button btnCancelBIN;
        private System.Windows.Forms.Button btnLoadBIN;
        private System.Windows.Forms.ProgressBar prgLoadBIN;
        private TD.SandDock.TabPage tabAppUCF;
        private TD.SandDock.TabPage tabAppBIN;
        private System.Windows.Forms.Button btnErase;
        private System.Windows.Forms.CheckBox ckbOBHER;
        private System.Windows.Forms.CheckBox ckbHMIER;
        private System.Windows.Forms.CheckBox ckbApplER;
        private System.Windows.Forms.CheckBox ckbFileER;
        private System.Windows.Forms.ProgressBar prgBSP;
        private System.Windows.Forms.Button btnCancelBSP;
        private System.Windows.Forms.Button btnLoadBSP;
        private System.Windows.Forms.Button btnBSP;
        private System.Windows.Forms.TextBox txtBSP;
        private OpenFileDialog openFileBSP;
        private TD.SandDock.TabPage tabErase;
        private TD.SandDock.TabPage tabBSP;
        private HelpProviderEx helpProvider;
        #endregion

        /// <summary>
        /// Designer layout with four tab pages: Files (UCF), Erase, BSP and BIN-Files. Both lists
        /// share one context menu and one set of handlers, and the Tag values "UCF" and "BIN" on
        /// lists and tabs are the keys matched by ReadConfig, SetApplication and DoNewPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabTarget = new TD.SandDock.TabControl();
            this.tabAppUCF = new TD.SandDock.TabPage();
            this.tableLoadUCF = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancelUCF = new System.Windows.Forms.Button();
            this.listLoadUCF = new ListViewEx.ListViewEx();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colFile = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colGuid = new System.Windows.Forms.ColumnHeader();
            this.colTarget = new System.Windows.Forms.ColumnHeader();
            this.colMsg = new System.Windows.Forms.ColumnHeader();
            this.ctxLoad = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuBrowse = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLoadUCF = new System.Windows.Forms.Button();
            this.prgLoadUCF = new System.Windows.Forms.ProgressBar();
            this.tabErase = new TD.SandDock.TabPage();
            this.tableErase = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancelErase = new System.Windows.Forms.Button();
            this.ckbApplER = new System.Windows.Forms.CheckBox();
            this.btnErase = new System.Windows.Forms.Button();
            this.ckbFileER = new System.Windows.Forms.CheckBox();
            this.ckbHMIER = new System.Windows.Forms.CheckBox();
            this.ckbOBHER = new System.Windows.Forms.CheckBox();
            this.prgErase = new System.Windows.Forms.ProgressBar();
            this.tabBSP = new TD.SandDock.TabPage();
            this.tableBSP = new System.Windows.Forms.TableLayoutPanel();
            this.txtBSP = new System.Windows.Forms.TextBox();
            this.btnBSP = new System.Windows.Forms.Button();
            this.btnLoadBSP = new System.Windows.Forms.Button();
            this.btnCancelBSP = new System.Windows.Forms.Button();
            this.lblFlashBSP = new System.Windows.Forms.Label();
            this.prgBSP = new System.Windows.Forms.ProgressBar();
            this.tabAppBIN = new TD.SandDock.TabPage();
            this.tableLoadBIN = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancelBIN = new System.Windows.Forms.Button();
            this.listLoadBIN = new ListViewEx.ListViewEx();
            this.colType8 = new System.Windows.Forms.ColumnHeader();
            this.colFile8 = new System.Windows.Forms.ColumnHeader();
            this.colTime8 = new System.Windows.Forms.ColumnHeader();
            this.colMsg8 = new System.Windows.Forms.ColumnHeader();
            this.btnLoadBIN = new System.Windows.Forms.Button();
            this.prgLoadBIN = new System.Windows.Forms.ProgressBar();
            this.openFileBSP = new System.Windows.Forms.OpenFileDialog();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.bgwErase = new System.ComponentModel.BackgroundWorker();
            this.tabTarget.SuspendLayout();
            this.tabAppUCF.SuspendLayout();
            this.tableLoadUCF.SuspendLayout();
            this.ctxLoad.SuspendLayout();
            this.tabErase.SuspendLayout();
            this.tableErase.SuspendLayout();
            this.tabBSP.SuspendLayout();
            this.tableBSP.SuspendLayout();
            this.tabAppBIN.SuspendLayout();
            this.tableLoadBIN.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabTarget
            // 
            this.tabTarget.Controls.Add(this.tabAppUCF);
            this.tabTarget.Controls.Add(this.tabErase);
            this.tabTarget.Controls.Add(this.tabBSP);
            this.tabTarget.Controls.Add(this.tabAppBIN);
            this.tabTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tabTarget, "");
            this.helpProvider.SetHelpString(this.tabTarget, "");
            this.tabTarget.Location = new System.Drawing.Point(0, 0);
            this.tabTarget.Name = "tabTarget";
            this.tabTarget.Renderer = new TD.SandDock.Rendering.Office2003Renderer();
            this.tabTarget.Size = new System.Drawing.Size(1058, 200);
            this.tabTarget.TabIndex = 0;
            this.tabTarget.SelectedPageChanged += new System.EventHandler(this.tabTarget_SelectedPageChanged);
            // 
            // tabAppUCF
            // 
            this.tabAppUCF.Controls.Add(this.tableLoadUCF);
            this.helpProvider.SetHelpKeyword(this.tabAppUCF, "");
            this.helpProvider.SetHelpString(this.tabAppUCF, "");
            this.tabAppUCF.Location = new System.Drawing.Point(4, 32);
            this.tabAppUCF.Name = "tabAppUCF";
            this.tabAppUCF.Size = new System.Drawing.Size(1050, 164);
            this.tabAppUCF.TabIndex = 0;
            this.tabAppUCF.Tag = "UCF";
            this.tabAppUCF.Text = "Files";
            // 
            // tableLoadUCF
            // 
            this.tableLoadUCF.ColumnCount = 3;
            this.tableLoadUCF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLoadUCF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLoadUCF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLoadUCF.Controls.Add(this.btnCancelUCF, 1, 2);
            this.tableLoadUCF.Controls.Add(this.listLoadUCF, 0, 0);
            this.tableLoadUCF.Controls.Add(this.btnLoadUCF, 0, 2);
            this.tableLoadUCF.Controls.Add(this.prgLoadUCF, 0, 1);
            this.tableLoadUCF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableLoadUCF, "");
            this.helpProvider.SetHelpString(this.tableLoadUCF, "");
            this.tableLoadUCF.Location = new System.Drawing.Point(0, 0);
            this.tableLoadUCF.Name = "tableLoadUCF";
            this.tableLoadUCF.Padding = new System.Windows.Forms.Padding(2);
            this.tableLoadUCF.RowCount = 3;
            this.tableLoadUCF.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLoadUCF.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLoadUCF.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLoadUCF.Size = new System.Drawing.Size(1050, 164);
            this.tableLoadUCF.TabIndex = 64;
            // 
            // btnCancelUCF
            // 
            this.btnCancelUCF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnCancelUCF, "");
            this.helpProvider.SetHelpString(this.btnCancelUCF, "");
            this.btnCancelUCF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancelUCF.Location = new System.Drawing.Point(111, 134);
            this.btnCancelUCF.Name = "btnCancelUCF";
            this.btnCancelUCF.Size = new System.Drawing.Size(100, 25);
            this.btnCancelUCF.TabIndex = 3;
            this.btnCancelUCF.Text = "Cancel";
            this.btnCancelUCF.UseVisualStyleBackColor = true;
            this.btnCancelUCF.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // listLoadUCF
            // 
            this.listLoadUCF.AllowColumnReorder = true;
            this.listLoadUCF.CheckBoxes = true;
            this.listLoadUCF.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colType,
            this.colFile,
            this.colTime,
            this.colGuid,
            this.colTarget,
            this.colMsg});
            this.tableLoadUCF.SetColumnSpan(this.listLoadUCF, 3);
            this.listLoadUCF.ColumnWidths = "100,100,140,250,269,140";
            this.listLoadUCF.ContextMenuStrip = this.ctxLoad;
            this.listLoadUCF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLoadUCF.EditorType = ListViewEx.ListViewEx.EditorTypeEnum.FullRow;
            this.listLoadUCF.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.listLoadUCF, "");
            this.helpProvider.SetHelpString(this.listLoadUCF, "");
            this.listLoadUCF.Location = new System.Drawing.Point(5, 5);
            this.listLoadUCF.Name = "listLoadUCF";
            this.listLoadUCF.Size = new System.Drawing.Size(1040, 102);
            this.listLoadUCF.SortableColumns = null;
            this.listLoadUCF.TabIndex = 0;
            this.listLoadUCF.Tag = "UCF";
            this.listLoadUCF.UseCompatibleStateImageBehavior = false;
            this.listLoadUCF.View = System.Windows.Forms.View.Details;
            this.listLoadUCF.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listLoad_ItemCheck);
            this.listLoadUCF.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listLoad_ItemChecked);
            this.listLoadUCF.SelectedIndexChanged += new System.EventHandler(this.listLoad_SelectedIndexChanged);
            this.listLoadUCF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listLoad_KeyDown);
            this.listLoadUCF.Leave += new System.EventHandler(this.listLoad_Leave);
            this.listLoadUCF.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listLoad_MouseDown);
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 100;
            // 
            // colFile
            // 
            this.colFile.Text = "File";
            this.colFile.Width = 100;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 140;
            // 
            // colGuid
            // 
            this.colGuid.Text = "GUID";
            this.colGuid.Width = 250;
            // 
            // colTarget
            // 
            this.colTarget.Text = "Target GUID";
            this.colTarget.Width = 269;
            // 
            // colMsg
            // 
            this.colMsg.Text = "Message";
            this.colMsg.Width = 140;
            // 
            // ctxLoad
            // 
            this.helpProvider.SetHelpKeyword(this.ctxLoad, "");
            this.helpProvider.SetHelpString(this.ctxLoad, "");
            this.ctxLoad.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBrowse,
            this.mnuImport,
            this.toolStripSeparator1,
            this.mnuRefresh,
            this.mnuArrange});
            this.ctxLoad.Name = "ctxLoad";
            this.ctxLoad.Size = new System.Drawing.Size(206, 98);
            this.ctxLoad.Opening += new System.ComponentModel.CancelEventHandler(this.ctxLoad_Opening);
            // 
            // mnuBrowse
            // 
            this.mnuBrowse.Name = "mnuBrowse";
            this.mnuBrowse.ShortcutKeys = System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt;
            this.mnuBrowse.Size = new System.Drawing.Size(205, 22);
            this.mnuBrowse.Text = "Browse...";
            this.mnuBrowse.Click += new System.EventHandler(this.mnuBrowse_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.ShortcutKeys = System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Alt;
            this.mnuImport.Size = new System.Drawing.Size(205, 22);
            this.mnuImport.Text = "&Import...";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = QuanoZa.Properties.Resources.Refresh16x16;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(205, 22);
            this.mnuRefresh.Text = "Refresh";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // mnuArrange
            // 
            this.mnuArrange.Image = QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.mnuArrange.Name = "mnuArrange";
            this.mnuArrange.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt;
            this.mnuArrange.Size = new System.Drawing.Size(205, 22);
            this.mnuArrange.Text = "Arrange Columns";
            this.mnuArrange.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuArrange.Click += new System.EventHandler(this.mnuArrange_Click);
            // 
            // btnLoadUCF
            // 
            this.btnLoadUCF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnLoadUCF, "");
            this.helpProvider.SetHelpString(this.btnLoadUCF, "");
            this.btnLoadUCF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLoadUCF.Location = new System.Drawing.Point(5, 134);
            this.btnLoadUCF.Name = "btnLoadUCF";
            this.btnLoadUCF.Size = new System.Drawing.Size(100, 25);
            this.btnLoadUCF.TabIndex = 2;
            this.btnLoadUCF.Text = "Load";
            this.btnLoadUCF.UseVisualStyleBackColor = true;
            this.btnLoadUCF.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // prgLoadUCF
            // 
            this.prgLoadUCF.BackColor = System.Drawing.SystemColors.Control;
            this.tableLoadUCF.SetColumnSpan(this.prgLoadUCF, 3);
            this.prgLoadUCF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.prgLoadUCF, "");
            this.helpProvider.SetHelpString(this.prgLoadUCF, "");
            this.prgLoadUCF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.prgLoadUCF.Location = new System.Drawing.Point(5, 113);
            this.prgLoadUCF.Maximum = 101;
            this.prgLoadUCF.Name = "prgLoadUCF";
            this.prgLoadUCF.Size = new System.Drawing.Size(1040, 15);
            this.prgLoadUCF.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgLoadUCF.TabIndex = 1;
            this.prgLoadUCF.Visible = false;
            // 
            // tabErase
            // 
            this.tabErase.Controls.Add(this.tableErase);
            this.helpProvider.SetHelpKeyword(this.tabErase, "");
            this.helpProvider.SetHelpString(this.tabErase, "");
            this.tabErase.Location = new System.Drawing.Point(4, 32);
            this.tabErase.Name = "tabErase";
            this.tabErase.Size = new System.Drawing.Size(1050, 164);
            this.tabErase.TabIndex = 1;
            this.tabErase.Text = "Erase";
            // 
            // tableErase
            // 
            this.tableErase.ColumnCount = 3;
            this.tableErase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableErase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableErase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableErase.Controls.Add(this.btnCancelErase, 1, 6);
            this.tableErase.Controls.Add(this.ckbApplER, 0, 0);
            this.tableErase.Controls.Add(this.btnErase, 0, 6);
            this.tableErase.Controls.Add(this.ckbFileER, 0, 3);
            this.tableErase.Controls.Add(this.ckbHMIER, 0, 1);
            this.tableErase.Controls.Add(this.ckbOBHER, 0, 2);
            this.tableErase.Controls.Add(this.prgErase, 0, 4);
            this.tableErase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableErase, "");
            this.helpProvider.SetHelpString(this.tableErase, "");
            this.tableErase.Location = new System.Drawing.Point(0, 0);
            this.tableErase.Name = "tableErase";
            this.tableErase.Padding = new System.Windows.Forms.Padding(2);
            this.tableErase.RowCount = 7;
            this.tableErase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableErase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableErase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableErase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableErase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableErase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableErase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableErase.Size = new System.Drawing.Size(1050, 164);
            this.tableErase.TabIndex = 0;
            // 
            // btnCancelErase
            // 
            this.btnCancelErase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnCancelErase, "");
            this.helpProvider.SetHelpString(this.btnCancelErase, "");
            this.btnCancelErase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancelErase.Location = new System.Drawing.Point(111, 134);
            this.btnCancelErase.Name = "btnCancelErase";
            this.btnCancelErase.Size = new System.Drawing.Size(100, 25);
            this.btnCancelErase.TabIndex = 6;
            this.btnCancelErase.Text = "Cancel";
            this.btnCancelErase.UseVisualStyleBackColor = true;
            this.btnCancelErase.Click += new System.EventHandler(this.btnCancelErase_Click);
            // 
            // ckbApplER
            // 
            this.ckbApplER.AutoSize = true;
            this.tableErase.SetColumnSpan(this.ckbApplER, 3);
            this.ckbApplER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.ckbApplER, "");
            this.helpProvider.SetHelpString(this.ckbApplER, "");
            this.ckbApplER.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbApplER.Location = new System.Drawing.Point(7, 7);
            this.ckbApplER.Margin = new System.Windows.Forms.Padding(5);
            this.ckbApplER.Name = "ckbApplER";
            this.ckbApplER.Size = new System.Drawing.Size(1036, 17);
            this.ckbApplER.TabIndex = 0;
            this.ckbApplER.Text = "Application";
            this.ckbApplER.UseVisualStyleBackColor = true;
            this.ckbApplER.CheckedChanged += new System.EventHandler(this.ckbER_CheckedChanged);
            // 
            // btnErase
            // 
            this.helpProvider.SetHelpKeyword(this.btnErase, "");
            this.helpProvider.SetHelpString(this.btnErase, "");
            this.btnErase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnErase.Location = new System.Drawing.Point(5, 134);
            this.btnErase.Name = "btnErase";
            this.btnErase.Size = new System.Drawing.Size(100, 25);
            this.btnErase.TabIndex = 4;
            this.btnErase.Text = "Erase";
            this.btnErase.UseVisualStyleBackColor = true;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // ckbFileER
            // 
            this.ckbFileER.AutoSize = true;
            this.tableErase.SetColumnSpan(this.ckbFileER, 3);
            this.ckbFileER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.ckbFileER, "");
            this.helpProvider.SetHelpString(this.ckbFileER, "");
            this.ckbFileER.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbFileER.Location = new System.Drawing.Point(7, 88);
            this.ckbFileER.Margin = new System.Windows.Forms.Padding(5);
            this.ckbFileER.Name = "ckbFileER";
            this.ckbFileER.Size = new System.Drawing.Size(1036, 17);
            this.ckbFileER.TabIndex = 3;
            this.ckbFileER.Text = "File System (Erase all files in File System)";
            this.ckbFileER.UseVisualStyleBackColor = true;
            this.ckbFileER.CheckedChanged += new System.EventHandler(this.ckbER_CheckedChanged);
            // 
            // ckbHMIER
            // 
            this.ckbHMIER.AutoSize = true;
            this.tableErase.SetColumnSpan(this.ckbHMIER, 3);
            this.ckbHMIER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.ckbHMIER, "");
            this.helpProvider.SetHelpString(this.ckbHMIER, "");
            this.ckbHMIER.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbHMIER.Location = new System.Drawing.Point(7, 34);
            this.ckbHMIER.Margin = new System.Windows.Forms.Padding(5);
            this.ckbHMIER.Name = "ckbHMIER";
            this.ckbHMIER.Size = new System.Drawing.Size(1036, 17);
            this.ckbHMIER.TabIndex = 1;
            this.ckbHMIER.Text = "HMI-Configuration";
            this.ckbHMIER.UseVisualStyleBackColor = true;
            this.ckbHMIER.CheckedChanged += new System.EventHandler(this.ckbER_CheckedChanged);
            // 
            // ckbOBHER
            // 
            this.ckbOBHER.AutoSize = true;
            this.tableErase.SetColumnSpan(this.ckbOBHER, 3);
            this.ckbOBHER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.ckbOBHER, "");
            this.helpProvider.SetHelpString(this.ckbOBHER, "");
            this.ckbOBHER.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbOBHER.Location = new System.Drawing.Point(7, 61);
            this.ckbOBHER.Margin = new System.Windows.Forms.Padding(5);
            this.ckbOBHER.Name = "ckbOBHER";
            this.ckbOBHER.Size = new System.Drawing.Size(1036, 17);
            this.ckbOBHER.TabIndex = 2;
            this.ckbOBHER.Text = "Mapping";
            this.ckbOBHER.UseVisualStyleBackColor = true;
            this.ckbOBHER.CheckedChanged += new System.EventHandler(this.ckbER_CheckedChanged);
            // 
            // prgErase
            // 
            this.tableErase.SetColumnSpan(this.prgErase, 3);
            this.prgErase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.prgErase, "");
            this.helpProvider.SetHelpString(this.prgErase, "");
            this.prgErase.Location = new System.Drawing.Point(5, 113);
            this.prgErase.Name = "prgErase";
            this.prgErase.Size = new System.Drawing.Size(1040, 15);
            this.prgErase.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgErase.TabIndex = 5;
            this.prgErase.Visible = false;
            // 
            // tabBSP
            // 
            this.tabBSP.Controls.Add(this.tableBSP);
            this.helpProvider.SetHelpKeyword(this.tabBSP, "");
            this.helpProvider.SetHelpString(this.tabBSP, "");
            this.tabBSP.Location = new System.Drawing.Point(4, 32);
            this.tabBSP.Name = "tabBSP";
            this.tabBSP.Size = new System.Drawing.Size(1050, 164);
            this.tabBSP.TabIndex = 2;
            this.tabBSP.Text = "BSP";
            // 
            // tableBSP
            // 
            this.tableBSP.ColumnCount = 4;
            this.tableBSP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableBSP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableBSP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableBSP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableBSP.Controls.Add(this.txtBSP, 0, 0);
            this.tableBSP.Controls.Add(this.btnBSP, 3, 0);
            this.tableBSP.Controls.Add(this.btnLoadBSP, 0, 2);
            this.tableBSP.Controls.Add(this.btnCancelBSP, 1, 2);
            this.tableBSP.Controls.Add(this.lblFlashBSP, 2, 2);
            this.tableBSP.Controls.Add(this.prgBSP, 1, 1);
            this.tableBSP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableBSP, "");
            this.helpProvider.SetHelpString(this.tableBSP, "");
            this.tableBSP.Location = new System.Drawing.Point(0, 0);
            this.tableBSP.Name = "tableBSP";
            this.tableBSP.Padding = new System.Windows.Forms.Padding(2);
            this.tableBSP.RowCount = 4;
            this.tableBSP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableBSP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableBSP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableBSP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableBSP.Size = new System.Drawing.Size(1050, 164);
            this.tableBSP.TabIndex = 0;
            // 
            // txtBSP
            // 
            this.txtBSP.BackColor = System.Drawing.SystemColors.Window;
            this.tableBSP.SetColumnSpan(this.txtBSP, 3);
            this.txtBSP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.txtBSP, "");
            this.helpProvider.SetHelpString(this.txtBSP, "");
            this.txtBSP.Location = new System.Drawing.Point(5, 5);
            this.txtBSP.Name = "txtBSP";
            this.txtBSP.Size = new System.Drawing.Size(979, 20);
            this.txtBSP.TabIndex = 0;
            this.txtBSP.TextChanged += new System.EventHandler(this.txtBSP_TextChanged);
            // 
            // btnBSP
            // 
            this.btnBSP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnBSP, "");
            this.helpProvider.SetHelpString(this.btnBSP, "");
            this.btnBSP.Location = new System.Drawing.Point(990, 5);
            this.btnBSP.Name = "btnBSP";
            this.btnBSP.Size = new System.Drawing.Size(55, 20);
            this.btnBSP.TabIndex = 1;
            this.btnBSP.Text = "...";
            this.btnBSP.UseVisualStyleBackColor = true;
            this.btnBSP.Click += new System.EventHandler(this.btnBSP_Click);
            // 
            // btnLoadBSP
            // 
            this.btnLoadBSP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnLoadBSP, "");
            this.helpProvider.SetHelpString(this.btnLoadBSP, "");
            this.btnLoadBSP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLoadBSP.Location = new System.Drawing.Point(5, 134);
            this.btnLoadBSP.Name = "btnLoadBSP";
            this.btnLoadBSP.Size = new System.Drawing.Size(100, 25);
            this.btnLoadBSP.TabIndex = 3;
            this.btnLoadBSP.Text = "Load";
            this.btnLoadBSP.UseVisualStyleBackColor = true;
            this.btnLoadBSP.Click += new System.EventHandler(this.btnLoadBSP_Click);
            // 
            // btnCancelBSP
            // 
            this.btnCancelBSP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnCancelBSP, "");
            this.helpProvider.SetHelpString(this.btnCancelBSP, "");
            this.btnCancelBSP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancelBSP.Location = new System.Drawing.Point(111, 134);
            this.btnCancelBSP.Name = "btnCancelBSP";
            this.btnCancelBSP.Size = new System.Drawing.Size(100, 25);
            this.btnCancelBSP.TabIndex = 4;
            this.btnCancelBSP.Text = "Cancel";
            this.btnCancelBSP.UseVisualStyleBackColor = true;
            this.btnCancelBSP.Click += new System.EventHandler(this.btnCancelBSP_Click);
            // 
            // lblFlashBSP
            // 
            this.lblFlashBSP.AutoSize = true;
            this.tableBSP.SetColumnSpan(this.lblFlashBSP, 2);
            this.lblFlashBSP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFlashBSP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashBSP.ForeColor = System.Drawing.Color.Red;
            this.helpProvider.SetHelpKeyword(this.lblFlashBSP, "");
            this.helpProvider.SetHelpString(this.lblFlashBSP, "");
            this.lblFlashBSP.Location = new System.Drawing.Point(217, 131);
            this.lblFlashBSP.Name = "lblFlashBSP";
            this.lblFlashBSP.Size = new System.Drawing.Size(828, 31);
            this.lblFlashBSP.TabIndex = 5;
            this.lblFlashBSP.Text = "Do not power off the controller during flash !";
            this.lblFlashBSP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFlashBSP.Visible = false;
            // 
            // prgBSP
            // 
            this.prgBSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableBSP.SetColumnSpan(this.prgBSP, 4);
            this.helpProvider.SetHelpKeyword(this.prgBSP, "");
            this.helpProvider.SetHelpString(this.prgBSP, "");
            this.prgBSP.Location = new System.Drawing.Point(5, 113);
            this.prgBSP.Maximum = 101;
            this.prgBSP.Name = "prgBSP";
            this.prgBSP.Size = new System.Drawing.Size(1040, 15);
            this.prgBSP.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgBSP.TabIndex = 2;
            this.prgBSP.Visible = false;
            // 
            // tabAppBIN
            // 
            this.tabAppBIN.Controls.Add(this.tableLoadBIN);
            this.helpProvider.SetHelpKeyword(this.tabAppBIN, "");
            this.helpProvider.SetHelpString(this.tabAppBIN, "");
            this.tabAppBIN.Location = new System.Drawing.Point(4, 32);
            this.tabAppBIN.Name = "tabAppBIN";
            this.tabAppBIN.Size = new System.Drawing.Size(1050, 164);
            this.tabAppBIN.TabIndex = 0;
            this.tabAppBIN.Tag = "BIN";
            this.tabAppBIN.Text = "BIN-Files";
            // 
            // tableLoadBIN
            // 
            this.tableLoadBIN.ColumnCount = 3;
            this.tableLoadBIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLoadBIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLoadBIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLoadBIN.Controls.Add(this.btnCancelBIN, 1, 2);
            this.tableLoadBIN.Controls.Add(this.listLoadBIN, 0, 0);
            this.tableLoadBIN.Controls.Add(this.btnLoadBIN, 0, 2);
            this.tableLoadBIN.Controls.Add(this.prgLoadBIN, 0, 1);
            this.tableLoadBIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableLoadBIN, "");
            this.helpProvider.SetHelpString(this.tableLoadBIN, "");
            this.tableLoadBIN.Location = new System.Drawing.Point(0, 0);
            this.tableLoadBIN.Name = "tableLoadBIN";
            this.tableLoadBIN.Padding = new System.Windows.Forms.Padding(2);
            this.tableLoadBIN.RowCount = 3;
            this.tableLoadBIN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLoadBIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLoadBIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLoadBIN.Size = new System.Drawing.Size(1050, 164);
            this.tableLoadBIN.TabIndex = 0;
            // 
            // btnCancelBIN
            // 
            this.btnCancelBIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnCancelBIN, "");
            this.helpProvider.SetHelpString(this.btnCancelBIN, "");
            this.btnCancelBIN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancelBIN.Location = new System.Drawing.Point(111, 134);
            this.btnCancelBIN.Name = "btnCancelBIN";
            this.btnCancelBIN.Size = new System.Drawing.Size(100, 25);
            this.btnCancelBIN.TabIndex = 3;
            this.btnCancelBIN.Text = "Cancel";
            this.btnCancelBIN.UseVisualStyleBackColor = true;
            this.btnCancelBIN.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // listLoadBIN
            // 
            this.listLoadBIN.AllowColumnReorder = true;
            this.listLoadBIN.CheckBoxes = true;
            this.listLoadBIN.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colType8,
            this.colFile8,
            this.colTime8,
            this.colMsg8});
            this.tableLoadBIN.SetColumnSpan(this.listLoadBIN, 3);
            this.listLoadBIN.ColumnWidths = "100,100,140,140";
            this.listLoadBIN.ContextMenuStrip = this.ctxLoad;
            this.listLoadBIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLoadBIN.EditorType = ListViewEx.ListViewEx.EditorTypeEnum.FullRow;
            this.listLoadBIN.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.listLoadBIN, "");
            this.helpProvider.SetHelpString(this.listLoadBIN, "");
            this.listLoadBIN.Location = new System.Drawing.Point(5, 5);
            this.listLoadBIN.Name = "listLoadBIN";
            this.listLoadBIN.Size = new System.Drawing.Size(1040, 102);
            this.listLoadBIN.SortableColumns = null;
            this.listLoadBIN.TabIndex = 0;
            this.listLoadBIN.Tag = "BIN";
            this.listLoadBIN.UseCompatibleStateImageBehavior = false;
            this.listLoadBIN.View = System.Windows.Forms.View.Details;
            this.listLoadBIN.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listLoad_ItemCheck);
            this.listLoadBIN.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listLoad_ItemChecked);
            this.listLoadBIN.SelectedIndexChanged += new System.EventHandler(this.listLoad_SelectedIndexChanged);
            this.listLoadBIN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listLoad_KeyDown);
            this.listLoadBIN.Leave += new System.EventHandler(this.listLoad_Leave);
            this.listLoadBIN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listLoad_MouseDown);
            // 
            // colType8
            // 
            this.colType8.Text = "Type";
            this.colType8.Width = 100;
            // 
            // colFile8
            // 
            this.colFile8.Text = "File";
            this.colFile8.Width = 100;
            // 
            // colTime8
            // 
            this.colTime8.Text = "Time";
            this.colTime8.Width = 140;
            // 
            // colMsg8
            // 
            this.colMsg8.Text = "Message";
            this.colMsg8.Width = 140;
            // 
            // btnLoadBIN
            // 
            this.btnLoadBIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnLoadBIN, "");
            this.helpProvider.SetHelpString(this.btnLoadBIN, "");
            this.btnLoadBIN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLoadBIN.Location = new System.Drawing.Point(5, 134);
            this.btnLoadBIN.Name = "btnLoadBIN";
            this.btnLoadBIN.Size = new System.Drawing.Size(100, 25);
            this.btnLoadBIN.TabIndex = 2;
            this.btnLoadBIN.Text = "Load";
            this.btnLoadBIN.UseVisualStyleBackColor = true;
            this.btnLoadBIN.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // prgLoadBIN
            // 
            this.prgLoadBIN.BackColor = System.Drawing.SystemColors.Control;
            this.tableLoadBIN.SetColumnSpan(this.prgLoadBIN, 3);
            this.prgLoadBIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.prgLoadBIN, "");
            this.helpProvider.SetHelpString(this.prgLoadBIN, "");
            this.prgLoadBIN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.prgLoadBIN.Location = new System.Drawing.Point(5, 113);
            this.prgLoadBIN.Maximum = 101;
            this.prgLoadBIN.Name = "prgLoadBIN";
            this.prgLoadBIN.Size = new System.Drawing.Size(1040, 15);
            this.prgLoadBIN.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgLoadBIN.TabIndex = 1;
            this.prgLoadBIN.Visible = false;
            // 
            // openFileBSP
            // 
            this.openFileBSP.DefaultExt = "ucf";
            this.openFileBSP.Filter = "UCF-Files (*.ucf)|*.ucf|HEX-Files (*.hex)|*.hex|All Files (*.*)|*.*";
            // 
            // bgwErase
            // 
            this.bgwErase.WorkerSupportsCancellation = true;
            this.bgwErase.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwErase_DoWork);
            this.bgwErase.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwErase_RunWorkerCompleted);
            // 
            // LoaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tabTarget);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "LoaderControl";
            this.Size = new System.Drawing.Size(1058, 200);
            this.EnabledChanged += new System.EventHandler(this.LoaderControl_EnabledChanged);
            this.tabTarget.ResumeLayout(false);
            this.tabAppUCF.ResumeLayout(false);
            this.tableLoadUCF.ResumeLayout(false);
            this.ctxLoad.ResumeLayout(false);
            this.tabErase.ResumeLayout(false);
            this.tableErase.ResumeLayout(false);
            this.tableErase.PerformLayout();
            this.tabBSP.ResumeLayout(false);
            this.tableBSP.ResumeLayout(false);
            this.tableBSP.PerformLayout();
            this.tabAppBIN.ResumeLayout(false);
            this.tableLoadBIN.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Load control for a specific device.
        /// </summary>
        private class ApplControls
        {
            /// <summary>
            /// This is the tab compared by DoNewPage, which picks the active set through its Tag.
            /// </summary>
            public readonly TD.SandDock.TabPage Tab;
            /// <summary>
            /// This list holds the rows that StartLoad, EvalLoadingRow and SetMessage work on for
            /// this set.
            /// </summary>
            public readonly ListViewEx.ListViewEx List;
            public readonly ProgressBar Prb;
            public readonly Button Load;
            public readonly Button Cancel;
            //
            public ApplControls(TD.SandDock.TabPage t, ListViewEx.ListViewEx l, ProgressBar p, Button bl, Button bc)
            {
                Tab = t;
                List = l;
                Prb = p;
                Load = bl;
                Cancel = bc;
            }
        }
        /// <summary>
        /// Per-row settings from Config.xml, stored in ListViewItem.Tag.
        /// </summary>
        private class ListItemTag
        {
            /// <summary>
            /// When set, DoBrowse keeps a relative path to a file outside Output, and
            /// openFile_FileOk allows other folders.
            /// </summary>
            public bool Browse = false;
            /// <summary>
            /// A null value means DoBrowse passes Pattern unchanged. Otherwise it lists only UCF
            /// files whose header type is in this array.
            /// </summary>
            public int[] UcfType = null;
            public LoadType Type = LoadType.None;
            /// <summary>
            /// An empty GUID skips the device read in SetFile and sends an empty GUID with
            /// FileLoad.
            /// </summary>
            public string Guid = string.Empty;
            /// <summary>
            /// The device-side name appended after '|' for File-type entries in StartLoad.
            /// </summary>
            public string File = string.Empty;
            /// <summary>
            /// The search pattern for Directory.GetFiles in the Output folder, also handed to the
            /// picker when UcfType is null.
            /// </summary>
            public string Pattern = string.Empty;
            /// <summary>
            /// This extension fills the file filters of the Browse and Import dialogs.
            /// </summary>
            public string Ext = string.Empty;
        }
        /// <summary>
        /// The numeric values are the ones read from the config "type" attribute.
        /// </summary>
        private enum LoadType
        {
            /// <summary>
            /// None is the default and matches no config type from 0 to 4.
            /// </summary>
            None = -1,
            File = 0,
            Appl = 1,
            Hmi = 2,
            Obh = 3,
            ScopeLight = 4
        }
        private const string PropertyCategory = @"Misc";
        /// <summary>
        /// A key under the local machine registry whose values "File" plus a two-digit target give
        /// the BSP information for that target.
        /// </summary>
        private const string RegKeyBsp = @"SOFTWARE\GARRITRO\RainbowBSPLoader\Files";
        private bool m_bModified;
        private bool m_bService;
        private string m_strOutputDir = string.Empty;
        private bool m_erasing;
        private bool m_loading;
        private bool m_loadingBsp;
        /// <summary>
        /// True while the host or Init pushes state in. Change handlers then skip Modified, the
        /// check veto and EnableControls.
        /// </summary>
        private bool m_init;
        /// <summary>
        /// The target set through the Target property, used for the BSP registry lookups.
        /// </summary>
        private int m_target;
        private RainbowLoader m_load;
        private _IRainbowLoaderEvents_Event m_loadEvents;
        private RainbowObjectHandler m_obh;
        private RainbowCommunication m_RbCom;
        /// <summary>
        /// Entries are "fullpath|device name", or plain paths for ScopeLight rows and decoded UCF
        /// files.
        /// </summary>
        private string[] m_astrFileLoad;
        /// <summary>
        /// The value is -1 while LoadAll runs, and afterwards it is the index in m_astrFileLoad of
        /// the file currently loading.
        /// </summary>
        private int m_fileLoad = -1;
        private readonly ApplControls[] m_aAppl;
        /// <summary>
        /// The index into m_aAppl of the active list, or -1 on the Erase and BSP tabs.
        /// </summary>
        private int m_appl = -1;
        /// <summary>
        /// The cell index from the last click or selection. A value of 0 or more makes
        /// listLoad_ItemCheck revert the toggle.
        /// </summary>
        private int m_subitemIndex = -1;
        /// <summary>
        /// The page DoNewPage handled last, compared by EnableControls with the selected page.
        /// </summary>
        private TD.SandDock.TabPage m_tab = null;
        private System.Windows.Forms.ColumnHeader colType8;
        private System.Windows.Forms.ColumnHeader colFile8;
        private System.Windows.Forms.ContextMenuStrip ctxLoad;
        private System.Windows.Forms.ToolStripMenuItem mnuBrowse;
        private System.Windows.Forms.ColumnHeader colMsg8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colFile;
        private System.Windows.Forms.ColumnHeader colMsg;
        private System.Windows.Forms.ColumnHeader colTime8;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ToolStripMenuItem mnuArrange;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.TableLayoutPanel tableLoadUCF;
        private System.Windows.Forms.TableLayoutPanel tableLoadBIN;
        private System.Windows.Forms.TableLayoutPanel tableErase;
        private System.Windows.Forms.TableLayoutPanel tableBSP;
        private System.Windows.Forms.Label lblFlashBSP;
        private System.Windows.Forms.ProgressBar prgErase;
        private System.ComponentModel.BackgroundWorker bgwErase;
        private System.Windows.Forms.Button btnCancelErase;
        private System.Windows.Forms.ColumnHeader colGuid;
        private System.Windows.Forms.ColumnHeader colTarget;
        private ListViewEx.ListViewEx listLoadUCF;
        private ListViewEx.ListViewEx listLoadBIN;
        private System.Windows.Forms.Button btnCancelUCF;
        private System.Windows.Forms.Button btnLoadUCF;
        private System.Windows.Forms.ProgressBar prgLoadUCF;
    }
}
