/*
 * Edits watch pages kept in layers of file data through two grids: the pages visible at the
 * current security level, and the entries of the selected page, each row tagged with its page or
 * entry. Every change goes through Edit, which serializes each editable layer to XML before and
 * after, records the pair for undo and marks the layers whose XML differs; SaveControl writes only
 * those. Undo and redo reload all layers from one side of a recorded pair. Online, SetInterface,
 * Start and Active must all be in place before RegisterCov subscribes the shown page's members,
 * and reported values reach the grid through CovArrived on the UI thread. _filling is set while
 * code writes rows, so the grids' change events are not taken as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Xml;
using EvveDex;
using RAINBOWOBJECTHANDLERSRVLib;
using MemberInstanceData = EvveDex.Objects.MemberInstanceData;
using ObjectCovData = EvveDex.Objects.ObjectCovData;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;
using ObjectTypeDescription = EvveDex.Objects.ObjectTypeDescription;
using ObjectTypeInformation = EvveDex.Objects.ObjectTypeInformation;
using Snapshot = System.Collections.Generic.Dictionary<string, string>;

namespace RainbowComponents
{
    /// <summary>
    /// The watch pages of the project, its OEM and the system (WatchPages.xml,
    /// WatchPagesSystemOEM.xml, WatchPagesSystem.xml), or of the device configuration in light
    /// mode: the pages and the entries of the selected page (values of objects, texts and links
    /// to pages), added, edited and removed with undo and redo, and saved to the files of the
    /// layers that changed. Online the values of the shown page come from the controller by
    /// change of value (COV) while the window is active.
    /// </summary>
    public class WatchPagesControl : ObjectPanelControl, IUndoable
    {
        /// <summary>
        /// Indexes must match the order the constructor adds the columns: pages Name, Text, File,
        /// Home, Security; entries Id, Name, Text, Object, Link, Security, Mapping, Value.
        /// </summary>
        private const int ColPageName = 0, ColPageHome = 3, ColPageLevel = 4;
        private const int ColItemText = 2, ColItemLink = 4, ColItemLevel = 5, ColItemMapping = 6, ColItemValue = 7;

        private readonly DataGridView _dgvPages;
        private readonly DataGridView _dgvItems;
        private readonly DataGridViewComboBoxColumn _colPageLevel;
        private readonly DataGridViewComboBoxColumn _colItemLevel;
        private readonly SplitContainer _split;
        private readonly ToolStripItem _btnImport;

        private readonly WatchData _data = new WatchData();
        private readonly UndoRedoManager _undo = new UndoRedoManager();
        /// <summary>
        /// Names of the layers to write on the next save; filled by loading, Edit and Restore, and
        /// cleared by SaveControl, LoadControl and ShutControl.
        /// </summary>
        private readonly HashSet<string> _changed = new HashSet<string>();
        /// <summary>
        /// Ids currently subscribed for change of value, so each is registered once and all can be
        /// unregistered.
        /// </summary>
        private readonly HashSet<string> _registered = new HashSet<string>();
        /// <summary>
        /// Empty instance data handed to CovUpdate when ObjectInstanceData is null.
        /// </summary>
        private readonly ObjectInstanceData _noData = new ObjectInstanceData(new List<MemberInstanceData>());
        private RainbowCOVClass _cov;
        private IConnectionPoint _point;
        /// <summary>
        /// Cookie from Advise, which Unadvise in Stop needs.
        /// </summary>
        private int _cookie;
        /// <summary>
        /// Set only once Start has opened the service and advised the sink; ValueText switches to
        /// reported values when it is set.
        /// </summary>
        private bool _started;
        private bool _active;
        /// <summary>
        /// Both mapping flags start on, so the Mapping column stays visible until both are turned
        /// off.
        /// </summary>
        private bool _mappingJson = true;
        private bool _mappingCloud = true;
        private WatchPage _page;

        public event EventHandler<ModifiedEventArgs> UndoModified;
        public event EventHandler DatabaseImport;

        public WatchPagesControl()
        {
            Text = "Watch Pages";
            _dgvPages = NewGrid();
            _colPageLevel = ObjectAccess.LevelColumn("Security");
            _dgvPages.Columns.Add("Name", "Name");
            _dgvPages.Columns.Add("Text", "Text");
            _dgvPages.Columns.Add("File", "File");
            _dgvPages.Columns.Add("Home", "Home");
            _dgvPages.Columns.Add(_colPageLevel);
            // Text and File come from evaluation and the layer, not from typing.
            _dgvPages.Columns[1].ReadOnly = true;
            _dgvPages.Columns[2].ReadOnly = true;

            _dgvItems = NewGrid();
            _dgvItems.AllowDrop = true;
            _colItemLevel = ObjectAccess.LevelColumn("Security");
            foreach (var header in new[] { "Id", "Name", "Text", "Object", "Link" })
            {
                _dgvItems.Columns.Add(header, header);
            }
            _dgvItems.Columns.Add(_colItemLevel);
            _dgvItems.Columns.Add("Mapping", "Mapping");
            _dgvItems.Columns.Add("Value", "Value");
            // Only Text, Link, Security and Mapping stay editable.
            foreach (int column in new[] { 0, 1, 3, ColItemValue })
            {
                _dgvItems.Columns[column].ReadOnly = true;
            }

            var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add("Add page", null, (s, e) => AddPage());
            tools.Items.Add("Remove page", null, (s, e) => RemovePage());
            tools.Items.Add(new ToolStripSeparator());
            tools.Items.Add("Add entry", null, (s, e) => AddEntry());
            tools.Items.Add("Remove entry", null, (s, e) => RemoveItem(SelectedItem));
            tools.Items.Add("Show in browser", null, (s, e) => SelectInBrowser());
            tools.Items.Add(new ToolStripSeparator());
            _btnImport = tools.Items.Add("Import from HMI database", null, (s, e) => ImportDatabase());

            _split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 240 };
            _split.Panel1.Controls.Add(_dgvPages);
            _split.Panel2.Controls.Add(_dgvItems);
            Controls.Add(_split);
            Controls.Add(tools);

            _dgvPages.SelectionChanged += (s, e) =>
            {
                // Ignored while FillPages rebuilds the rows, since FillPages shows the selected
                // page itself.
                if (!_filling && _dgvPages.SelectedRows.Count > 0)
                {
                    ShowPage(_dgvPages.SelectedRows[0].Tag as WatchPage);
                }
            };
            foreach (var grid in new[] { _dgvPages, _dgvItems })
            {
                // Local copy, so each handler commits the grid it was attached to.
                var g = grid;
                g.CurrentCellDirtyStateChanged += (s, e) =>
                {
                    // Commits a combo box choice at once, so CellValueChanged fires on the pick
                    // instead of when the cell is left.
                    if (g.CurrentCell is DataGridViewComboBoxCell)
                    {
                        g.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                };
            }
            _dgvPages.CellValidating += (s, e) =>
            {
                var wp = _dgvPages.Rows[e.RowIndex].Tag as WatchPage;
                string name = Convert.ToString(e.FormattedValue).Trim();
                // Only a changed name in the Name column is checked: the unchanged name is
                // allowed, while an empty or taken one cancels the edit and keeps the cell in
                // edit.
                if (e.ColumnIndex == ColPageName && !ReferenceEquals(wp, null) && !string.Equals(name, wp.Name) && (name.Length == 0 || _data.HasPage(name)))
                {
                    e.Cancel = true;
                    OnWarning(string.Format(CultureInfo.CurrentCulture, "A page named '{0}' exists already.", name));
                }
            };
            _dgvPages.CellValueChanged += PagesCellValueChanged;
            _dgvItems.CellValueChanged += ItemsCellValueChanged;
            _dgvItems.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.UnicodeText) ? DragDropEffects.Copy : DragDropEffects.None;
            _dgvItems.DragDrop += (s, e) =>
            {
                string name;
                // Each object id found in the dropped text is added to the selected page; AddItem
                // refuses invalid ids and pages that cannot be edited.
                foreach (var id in global::EvveDex.Functions.GetObjectIdsFromData(e.Data.GetData(DataFormats.UnicodeText) as string, out name))
                {
                    AddItem(id);
                }
            };
            // Undo reloads the before side of the recorded pair, and redo reloads the after side.
            _undo.HandleUndo += (s, e) => Restore(States(e).Item1);
            _undo.HandleRedo += (s, e) => Restore(States(e).Item2);
        }

        #region Properties

        /// <summary>
        /// The window is the active one: only then values are watched.
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get { return _active; }
            set
            {
                // Registration also needs Start to have run and a page to be shown; deactivating
                // unregisters every id, so an inactive window receives no values.
                _active = value;
                if (value)
                {
                    RegisterCov();
                }
                else
                {
                    UnregisterCov();
                }
            }
        }

        /// <summary>
        /// Widths of the columns: those of the pages, then after '|' those of the entries.
        /// </summary>
        public string ColumnWidths
        {
            // For example '120,200,80,60,90|40,90,...': the page widths, then the entry widths.
            get { return Widths(_dgvPages) + '|' + Widths(_dgvItems); }
            set
            {
                // Without '|' only the page widths are set; Widths skips values that do not parse
                // or are not positive, and values beyond the column count.
                var parts = (value ?? string.Empty).Split('|');
                Widths(_dgvPages, parts[0]);
                Widths(_dgvItems, parts.Length > 1 ? parts[1] : string.Empty);
            }
        }

        /// <summary>
        /// The system pages may be edited.
        /// </summary>
        [Browsable(false)]
        public bool EditSystem { get; set; }

        /// <summary>
        /// The mapping ids of the entries are shown (for the JSON or the cloud mapping).
        /// </summary>
        public bool MappingJson
        {
            get { return _mappingJson; }
            set
            {
                _mappingJson = value;
                // The Mapping column hides only when both mappings are off.
                _dgvItems.Columns[ColItemMapping].Visible = _mappingJson || _mappingCloud;
            }
        }

        public bool MappingCloud
        {
            get { return _mappingCloud; }
            set
            {
                _mappingCloud = value;
                _dgvItems.Columns[ColItemMapping].Visible = _mappingJson || _mappingCloud;
            }
        }

        [Browsable(false)]
        public string[] LanguageDescriptions { get; set; }

        /// <summary>
        /// Folder of the project's watch pages (WatchPages.xml, ProjectText.csv).
        /// </summary>
        [Browsable(false)]
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Folder of the OEM's watch pages.
        /// </summary>
        [Browsable(false)]
        public string CommonDirectory { get; set; }

        /// <summary>
        /// Folder of the system's watch pages.
        /// </summary>
        [Browsable(false)]
        public string SystemDirectory { get; set; }

        /// <summary>
        /// Folder of the icon font the page texts may use; it is loaded when set.
        /// </summary>
        public string FontDirectory
        {
            get { return _fontDirectory; }
            set
            {
                _fontDirectory = value;
                if (!string.IsNullOrEmpty(value))
                {
                    Functions.SetIcon(value);
                }
            }
        }
        private string _fontDirectory;

        /// <summary>
        /// The page new pages return to; it follows when that page is renamed.
        /// </summary>
        [Browsable(false)]
        public string DefaultHome { get; set; }

        /// <summary>
        /// The global text files (system, OEM, project) the texts of the pages take keys from.
        /// </summary>
        [Browsable(false)]
        public string[] GlobalTextFiles { get; set; }

        [Browsable(false)]
        public ObjectTypeInformation ObjectTypeInformation { get; set; }

        [Browsable(false)]
        public ObjectTypeDescription ObjectTypeDescription { get; set; }

        /// <summary>
        /// The watch pages shown (all layers).
        /// </summary>
        [Browsable(false)]
        public WatchData Data
        {
            get { return _data; }
        }

        public bool CanUndo
        {
            get { return _undo.CanUndo; }
        }

        public bool CanRedo
        {
            get { return _undo.CanRedo; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the pages: from the node (the "watchpages" of the device configuration in light
        /// mode, shown only), or with null from the files of the project, OEM and system.
        /// </summary>
        public void LoadControl(XmlElement node)
        {
            // COV subscriptions belong to the old page and undo snapshots to the old layers, so
            // both go before the data is replaced.
            UnregisterCov();
            _undo.Clear();
            _changed.Clear();
            _page = null;
            // A node means configuration data: no layer is loaded from files, nothing is marked
            // changed, and Editable is false for every page.
            _fromConfig = !ReferenceEquals(node, null);
            if (_fromConfig)
            {
                _data.Load(node);
            }
            else
            {
                _data.Reset();
                _data.InitFileData(WatchData.GetFiles(WorkingDirectory, CommonDirectory, SystemDirectory, EditSystem), LanguageDescriptions);
                foreach (var fd in _data.FileData)
                {
                    // A layer converted or given its root page while loading is written with the next save.
                    if (fd.Load())
                    {
                        _changed.Add(fd.Name);
                    }
                }
                // Sorting, page update and global texts run only after every layer has loaded, in
                // this order.
                _data.SortFileData();
                _data.UpdatePages();
                _data.SetGlobalText();
            }
            _data.Language = _language;
            _modified = false;
            // Import reloads the project files, so it is offered only for file data outside light
            // mode.
            _btnImport.Enabled = !_fromConfig && !Service;
            var root = _data.RootPage;
            // The root page is selected; with no root page, no page is shown.
            FillPages(ReferenceEquals(root, null) ? null : root.Name);
            OnUndoModified();
        }

        /// <summary>
        /// Writes the layers that changed to their files; true when a text file was written with
        /// them.
        /// </summary>
        public bool SaveControl()
        {
            bool texts = false;
            if (_fromConfig || Service)
            {
                return false;
            }
            // Only editable layers that changed and have a file path are written, each after its
            // folder is created; changed layers that fail this filter are forgotten with the
            // clear.
            foreach (var fd in _data.FileData.Where(f => f.EditMode && _changed.Contains(f.Name) && !string.IsNullOrEmpty(f.File)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fd.File));
                texts |= fd.Save();
            }
            // The set is cleared after the loop, so an exception from Save leaves every changed
            // layer marked for the next try.
            _changed.Clear();
            return texts;
        }

        /// <summary>
        /// The language, unit system and security level; with update the texts are read again.
        /// </summary>
        public void Settings(int language, int engineeringUnit, int securityLevel, bool update)
        {
            _language = language;
            _engineeringUnit = engineeringUnit;
            _securityLevel = securityLevel;
            // Both branches end in FillPages with the current page; update also rereads the texts
            // first.
            if (update)
            {
                UpdateLanguage();
            }
            else
            {
                _data.Language = language;
                UpdateControl();
            }
        }

        /// <summary>
        /// The texts are read again in the languages of LanguageDescriptions.
        /// </summary>
        public void UpdateLanguage()
        {
            _data.UpdateLanguage(LanguageDescriptions, _language);
            UpdateControl();
        }

        /// <summary>
        /// Shows the pages again with the current object data and security levels.
        /// </summary>
        public void UpdateControl()
        {
            FillPages(ReferenceEquals(_page, null) ? null : _page.Name);
        }

        /// <summary>
        /// Takes EditSystem: the system pages become editable or not.
        /// </summary>
        public void UpdateSystem()
        {
            _data.UpdateSystem(EditSystem);
            UpdateControl();
        }

        /// <summary>
        /// Changes the security levels (old to new) of the project's pages and entries; the number
        /// of changes.
        /// </summary>
        public int ChangeSecurityLevel(Dictionary<int, int> levels)
        {
            int count = 0;
            // count is set inside the change. With no change, nothing is recorded for undo, but
            // the grids are refreshed either way.
            Edit(UndoRedoManager.Action.Modify, () => (count = _data.ChangeSecurityLevel(levels)) > 0);
            UpdateControl();
            return count;
        }

        public void SetInterface(object com)
        {
            // Null stops watching and releases the COM object fully; otherwise one COV object is
            // created once and reused for later interfaces.
            if (ReferenceEquals(com, null))
            {
                Stop();
                if (!ReferenceEquals(_cov, null))
                {
                    Marshal.FinalReleaseComObject(_cov);
                    _cov = null;
                }
                return;
            }
            if (ReferenceEquals(_cov, null))
            {
                _cov = new RainbowCOVClass();
            }
            _cov.SetInterface(com, 0);
        }

        /// <summary>
        /// Online the change-of-value service is opened and the shown page's values are watched.
        /// </summary>
        public void Start()
        {
            // Nothing happens offline, without an interface, or when already started.
            if (!Online || ReferenceEquals(_cov, null) || _started)
            {
                return;
            }
            try
            {
                // Order matters: the service opens in the unit system from Settings, the sink is
                // advised on the events connection point, and only then are ids registered. A
                // COMException leaves _started false, so a later Start tries again.
                _cov.OpenMultiple((RainbowUnitSystemType_t)_engineeringUnit, 0);
                var iid = typeof(_IRainbowCOVEvents).GUID;
                ((IConnectionPointContainer)_cov).FindConnectionPoint(ref iid, out _point);
                _point.Advise(new CovEventSink(CovArrived, OnWarning), out _cookie);
                _started = true;
                RegisterCov();
            }
            catch (COMException ex)
            {
                OnError(ex.Message);
            }
        }

        public void Stop()
        {
            // Ids are unregistered while the service is still open; failures while closing are
            // only warnings, and _point is dropped either way.
            UnregisterCov();
            if (_started)
            {
                _started = false;
                try
                {
                    _point.Unadvise(_cookie);
                    _cov.Close();
                }
                catch (COMException ex)
                {
                    OnWarning(ex.Message);
                }
                _point = null;
            }
            // Every item loses its reported value and COV state; ShowValues then falls back to the
            // object data, as _started is now false.
            foreach (var wi in _data.Items)
            {
                wi.ValueRead = null;
                wi.TextValue = string.Empty;
                wi.CovReset();
            }
            ShowValues();
        }

        /// <summary>
        /// Closes the window's data: the pages, the undo history.
        /// </summary>
        public void ShutControl()
        {
            UnregisterCov();
            _undo.Clear();
            _changed.Clear();
            _data.Reset();
            _page = null;
            FillPages(null);
            OnUndoModified();
        }

        /// <summary>
        /// Sizes the page list to a third of the width, unless minimized.
        /// </summary>
        public void _PagesResize(FormWindowState state)
        {
            // A width of 900 puts the splitter at 300; a split no wider than both minimum sizes is
            // left alone, since no distance would fit.
            if (state != FormWindowState.Minimized && _split.Width > _split.Panel1MinSize + _split.Panel2MinSize)
            {
                _split.SplitterDistance = Math.Max(_split.Panel1MinSize, _split.Width / 3);
            }
        }

        public void Undo()
        {
            _undo.Undo();
        }

        public void Redo()
        {
            _undo.Redo();
        }

        #endregion

        #region Editing

        /// <summary>
        /// Adds a page to the layer of the selected page (or the project's) and selects it.
        /// </summary>
        internal WatchPage AddPage()
        {
            // The new page goes into the selected page's layer when that page is editable,
            // otherwise into the main layer; nothing is added in light mode or from configuration
            // data.
            var fd = !ReferenceEquals(_page, null) && Editable(_page) ? FileDataOf(_page.FileData) : _data.GetMainFileData();
            if (ReferenceEquals(fd, null) || !fd.EditMode || _fromConfig || Service)
            {
                return null;
            }
            // Names are tried from PageSeed + 1 upward through PageNameFormat until HasPage finds
            // none; with PageSeed 3 and the name for 4 already used, the page gets the name for 5.
            int number = fd.PageSeed;
            string name;
            do
            {
                name = string.Format(CultureInfo.InvariantCulture, WatchData.PageNameFormat, ++number);
            }
            while (_data.HasPage(name));
            // Home is DefaultHome when that page exists, else the root page, else empty.
            var root = _data.RootPage;
            var wp = new WatchPage
            {
                Name = name,
                FileData = fd.Name,
                Home = _data.HasPage(DefaultHome) ? DefaultHome : (ReferenceEquals(root, null) ? string.Empty : root.Name),
            };
            Edit(UndoRedoManager.Action.Add, () =>
            {
                fd.AddPage(wp);
                return true;
            });
            // FillPages selects the new page by name, which also shows its empty entry list.
            FillPages(wp.Name);
            return wp;
        }

        /// <summary>
        /// Removes the selected page (not the root page).
        /// </summary>
        internal bool RemovePage()
        {
            var wp = _page;
            // The root page is never removed.
            if (ReferenceEquals(wp, null) || wp.Root || !Editable(wp))
            {
                return false;
            }
            var fd = FileDataOf(wp.FileData);
            // RemovePageByRef returns false when the page is not in the layer; no undo entry is
            // made then.
            if (!Edit(UndoRedoManager.Action.Delete, () => fd.RemovePageByRef(wp)))
            {
                return false;
            }
            FillPages(null);
            return true;
        }

        /// <summary>
        /// Adds the value of the object (its member, else the present value) to the selected page.
        /// </summary>
        internal WatchPageItem AddItem(ObjectId objectId)
        {
            if (ReferenceEquals(_page, null) || !Editable(_page) || !ObjectId.IsValid(objectId))
            {
                return null;
            }
            // MaxValue as member means none was given, so the present value is watched; the same
            // member serves for reading and for writing.
            ushort member = objectId.MemberId != ushort.MaxValue ? objectId.MemberId : ObjectId.MemberPresentValue;
            var wi = new WatchItem(new ObjectId(objectId.Type, objectId.UniqueId, objectId.Name), member, member);
            wi.UpdateData(ObjectTypeDescription);
            // When LookupItem returns an item, the new one is replaced by it, so entries share
            // that instance.
            wi = _data.LookupItem(wi) ?? wi;
            // Starts with the default item text name; the Text cell can change it.
            var wpi = new WatchPageItem
            {
                Item = wi,
                Id = _page.NewItemId,
                Description = WatchData.DescriptionObject,
                ObjectText = global::EvveDex.Definitions.WatchPages.DefaultItemTextName,
            };
            return AddEntry(wpi);
        }

        /// <summary>
        /// Adds a link to the page to the selected page.
        /// </summary>
        internal WatchPageItem AddLink(string page)
        {
            if (ReferenceEquals(_page, null) || !Editable(_page) || !_data.HasPage(page))
            {
                return null;
            }
            // Only links to existing pages are added.
            return AddEntry(new WatchPageItem { Page = page, Id = _page.NewItemId, Description = WatchData.DescriptionPage });
        }

        internal bool RemoveItem(WatchPageItem wpi)
        {
            var wp = _page;
            if (ReferenceEquals(wp, null) || ReferenceEquals(wpi, null) || !Editable(wp))
            {
                return false;
            }
            // Remove is false when the entry is not on the page, and nothing is recorded then.
            if (!Edit(UndoRedoManager.Action.Delete, () => wp.Items.Remove(wpi)))
            {
                return false;
            }
            ShowPage(wp);
            return true;
        }

        /// <summary>
        /// Selects the page (by name) as a click in the list does.
        /// </summary>
        internal void SelectPage(string name)
        {
            FillPages(name);
        }

        internal WatchPage Page
        {
            get { return _page; }
        }

        internal DataGridView Items
        {
            get { return _dgvItems; }
        }

        private WatchPageItem AddEntry(WatchPageItem wpi)
        {
            // The page is captured once, so the edit, the evaluation and the redraw all use the
            // same page.
            var wp = _page;
            Edit(UndoRedoManager.Action.Add, () =>
            {
                wp.Items.Add(wpi);
                return true;
            });
            // Evaluated before ShowPage redraws the entries; ShowPage also registers the new
            // member when online.
            _data.EvalItem(wp, wpi, ObjectInstanceData, ObjectInstanceDataDefault, ObjectTypeDescription, null, _securityLevel, null);
            ShowPage(wp);
            return wpi;
        }

        /// <summary>
        /// Asks for an object id or a page name and adds its value or a link to it.
        /// </summary>
        private void AddEntry()
        {
            using (var form = new Form { Text = "Add entry", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(360, 70), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var text = new TextBox { Left = 8, Top = 8, Width = 344 };
                var ok = new Button { Text = "OK", Left = 196, Top = 38, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Left = 277, Top = 38, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { new Label { Text = "Object id or page name", Left = 8, Top = 42, AutoSize = true }, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The text is tried as an object id first, and only an invalid id is taken as a
                // page name; either refusal ends in the one warning.
                var id = new ObjectId(text.Text.Trim());
                if ((id.Valid ? AddItem(id) : AddLink(text.Text.Trim())) == null)
                {
                    OnWarning(string.Format(CultureInfo.CurrentCulture, "'{0}' is no object id and no page.", text.Text));
                }
            }
        }

        /// <summary>
        /// The change is made and recorded for undo with the layers before and after; false when
        /// it changed nothing.
        /// </summary>
        private bool Edit(UndoRedoManager.Action action, Func<bool> change)
        {
            // Snapshots cover every editable layer, so undo restores them all at once.
            var before = Snap();
            // A change returning false leaves no undo entry, no changed layer and no modified
            // event.
            if (!change())
            {
                return false;
            }
            // Pages are updated before the after-snapshot, so it holds the updated state.
            _data.UpdatePages();
            var after = Snap();
            // A layer counts as changed when its XML differs or it is new in the after-snapshot;
            // editing one entry of the project layer marks only that layer.
            foreach (var layer in after.Keys.Where(k => !before.ContainsKey(k) || !string.Equals(before[k], after[k])))
            {
                _changed.Add(layer);
            }
            // The pair is stored under the action's name, and States reads it back.
            _undo.Save(action, action.ToString(), Tuple.Create(before, after));
            SetModified();
            OnUndoModified();
            return true;
        }

        private Snapshot Snap()
        {
            var snapshot = new Snapshot();
            foreach (var fd in _data.FileData.Where(f => f.EditMode))
            {
                var doc = new XmlDocument();
                // Each layer is written under a 'watchpages' root and kept as its XML text, keyed
                // by layer name.
                var node = doc.AppendChild(doc.CreateElement("watchpages"));
                fd.Save(doc, node);
                snapshot[fd.Name] = doc.OuterXml;
            }
            return snapshot;
        }

        private void Restore(Snapshot snapshot)
        {
            // Subscriptions refer to objects that are about to be reloaded; FillPages registers
            // the shown page again.
            UnregisterCov();
            foreach (var pair in snapshot)
            {
                var doc = new XmlDocument();
                doc.LoadXml(pair.Value);
                // Loaded with false as second argument; FileDataOf has to find a layer of that
                // name.
                FileDataOf(pair.Key).Load(doc.DocumentElement, false);
                // Every layer of the snapshot is marked changed, even one whose text equals its
                // file.
                _changed.Add(pair.Key);
            }
            _data.UpdatePages();
            // Modified is set directly, so only UndoModified reports it and ControlModified is not
            // raised.
            _modified = true;
            FillPages(ReferenceEquals(_page, null) ? null : _page.Name);
            OnUndoModified();
        }

        private static Tuple<Snapshot, Snapshot> States(DataEventArgs e)
        {
            // Expects the event data as a tuple whose third item is the before/after pair that
            // Edit gave to Save.
            return (Tuple<Snapshot, Snapshot>)((Tuple<UndoRedoManager.Action, object, object>)e.Data).Item3;
        }

        private void PagesCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Values written by code while _filling is set, and header rows, are not edits.
            if (_filling || e.RowIndex < 0)
            {
                return;
            }
            var row = _dgvPages.Rows[e.RowIndex];
            var wp = (WatchPage)row.Tag;
            string text = Convert.ToString(row.Cells[e.ColumnIndex].Value).Trim();
            switch (e.ColumnIndex)
            {
                case ColPageName:
                    string old = wp.Name;
                    // An empty or taken name, or a rename that Edit refuses, puts the old name
                    // back into the cell; the rename passes the old and new names and the page's
                    // layer to ReplacePageLink.
                    if (text.Length == 0 || _data.HasPage(text) || !Edit(UndoRedoManager.Action.Modify, () =>
                        {
                            wp.Name = text;
                            _data.ReplacePageLink(old, text, wp.FileData);
                            return true;
                        }))
                    {
                        SetCell(row, ColPageName, wp.Name);
                    }
                    else if (string.Equals(DefaultHome, old))
                    {
                        // DefaultHome follows the rename only when it named the renamed page.
                        DefaultHome = text;
                    }
                    break;
                case ColPageHome:
                    // Any text is taken as the home page, including empty text and names of no
                    // page.
                    Edit(UndoRedoManager.Action.Modify, () =>
                    {
                        wp.Home = text;
                        return true;
                    });
                    break;
                case ColPageLevel:
                    Edit(UndoRedoManager.Action.Modify, () =>
                    {
                        // The level text from the combo box is parsed by ObjectAccess.ParseLevel.
                        wp.SecurityLevel = ObjectAccess.ParseLevel(text);
                        return true;
                    });
                    break;
            }
        }

        private void ItemsCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0)
            {
                return;
            }
            var row = _dgvItems.Rows[e.RowIndex];
            var wpi = (WatchPageItem)row.Tag;
            string text = Convert.ToString(row.Cells[e.ColumnIndex].Value).Trim();
            // Each cell edit is one undo step; other columns return false and record nothing.
            Edit(UndoRedoManager.Action.Modify, () =>
            {
                switch (e.ColumnIndex)
                {
                    case ColItemText:
                        wpi.ObjectText = text;
                        break;
                    case ColItemLink:
                        wpi.Page = text;
                        break;
                    case ColItemLevel:
                        wpi.SecLevel = ObjectAccess.ParseLevel(text);
                        break;
                    case ColItemMapping:
                        // The id goes through ValidateMappingId, and the stored result is written
                        // back to the cell below, so the grid shows what was kept.
                        wpi.Item.Mapping = WatchData.ValidateMappingId(text);
                        break;
                    default:
                        return false;
                }
                return true;
            });
            // Evaluated even when nothing was recorded; SetCell then refreshes the Name and
            // Mapping cells with _filling set.
            _data.EvalItem(_page, wpi, ObjectInstanceData, ObjectInstanceDataDefault, ObjectTypeDescription, null, _securityLevel, null);
            SetCell(row, 1, wpi.TextName);
            if (!ReferenceEquals(wpi.Item, null))
            {
                SetCell(row, ColItemMapping, wpi.Item.Mapping);
            }
        }

        private void ImportDatabase()
        {
            var handler = DatabaseImport;
            if (ReferenceEquals(handler, null))
            {
                return;
            }
            // Only COM and IO failures are reported, and on either the pages are not reloaded.
            try
            {
                handler(this, EventArgs.Empty);
            }
            catch (COMException ex)
            {
                OnError(ex.Message);
                return;
            }
            catch (IOException ex)
            {
                OnError(ex.Message);
                return;
            }
            // The importer wrote the project's watch pages; they are shown from the files.
            LoadControl(null);
        }

        private void SelectInBrowser()
        {
            var wpi = SelectedItem;
            if (!ReferenceEquals(wpi, null) && !ReferenceEquals(wpi.Item, null))
            {
                // The object is shown with its read member.
                SelectInBrowser(new ObjectId(wpi.Item.ObjectId, wpi.Item.MemberRead));
            }
        }

        #endregion

        #region Display

        private WatchFileData FileDataOf(string name)
        {
            // Exact, case-sensitive name match; null when no layer has that name.
            return _data.FileData.FirstOrDefault(fd => string.Equals(fd.Name, name));
        }

        private bool Editable(WatchPage wp)
        {
            var fd = FileDataOf(wp.FileData);
            // Nothing is editable from configuration data or in light mode; otherwise the page's
            // layer must exist and be in edit mode.
            return !_fromConfig && !Service && !ReferenceEquals(fd, null) && fd.EditMode;
        }

        private WatchPageItem SelectedItem
        {
            get { return _dgvItems.SelectedRows.Count > 0 ? _dgvItems.SelectedRows[0].Tag as WatchPageItem : null; }
        }

        private void FillPages(string select)
        {
            WatchPage selected = null;
            _filling = true;
            try
            {
                // The level columns get the descriptions together with every level the pages and
                // entries use.
                ObjectAccess.FillLevels(_colPageLevel, SecurityDescriptions, _data.Pages.Select(p => p.SecurityLevel));
                ObjectAccess.FillLevels(_colItemLevel, SecurityDescriptions, _data.Pages.SelectMany(p => p.Items).Select(i => i.SecLevel));
                _dgvPages.Rows.Clear();
                // Pages for which IsVisibleLevel fails at the current level get no row, so they
                // cannot be selected either.
                foreach (var wp in _data.Pages.Where(p => p.IsVisibleLevel(_securityLevel)))
                {
                    _data.EvalPage(wp, ObjectInstanceData, ObjectInstanceDataDefault, ObjectTypeDescription, null, _securityLevel);
                    int index = _dgvPages.Rows.Add(wp.Name, wp.TextName, wp.FileData, wp.Home, ObjectAccess.LevelText(wp.SecurityLevel, SecurityDescriptions));
                    var row = _dgvPages.Rows[index];
                    row.Tag = wp;
                    row.ReadOnly = !Editable(wp);
                    // The root page keeps its name.
                    row.Cells[ColPageName].ReadOnly = row.ReadOnly || wp.Root;
                    // Pages that are not available are greyed out but stay listed.
                    if (!wp.Avail)
                    {
                        row.DefaultCellStyle.ForeColor = SystemColors.GrayText;
                    }
                    if (string.Equals(wp.Name, select))
                    {
                        selected = wp;
                    }
                }
                _dgvPages.ClearSelection();
                // A name that is hidden or gone leaves nothing selected, and ShowPage(null) then
                // clears the entries.
                if (!ReferenceEquals(selected, null))
                {
                    _dgvPages.Rows.Cast<DataGridViewRow>().First(r => ReferenceEquals(r.Tag, selected)).Selected = true;
                }
            }
            finally
            {
                _filling = false;
            }
            // Called after _filling is reset, so ShowPage's own rebuild and registration run
            // normally.
            ShowPage(selected);
        }

        private void ShowPage(WatchPage wp)
        {
            // The registered ids belong to the previous page; the new page's ids are registered at
            // the end.
            UnregisterCov();
            _page = wp;
            _filling = true;
            try
            {
                _dgvItems.Rows.Clear();
                foreach (var wpi in ReferenceEquals(wp, null) ? new List<WatchPageItem>() : wp.Items)
                {
                    var wi = wpi.Item;
                    // Object column: the item's object with its read member, else the object of
                    // the entry's text, else empty.
                    string obj = !ReferenceEquals(wi, null) && ObjectId.IsValid(wi.ObjectId) ? new ObjectId(wi.ObjectId, wi.MemberRead).Build()
                        : !ReferenceEquals(wpi.Text, null) && ObjectId.IsValid(wpi.Text.ObjectId) ? wpi.Text.ObjectId.Build() : string.Empty;
                    int index = _dgvItems.Rows.Add(wpi.Id, wpi.TextName, wpi.ObjectText, obj, wpi.Page, ObjectAccess.LevelText(wpi.SecLevel, SecurityDescriptions),
                        ReferenceEquals(wi, null) ? string.Empty : wi.Mapping, ValueText(wi));
                    var row = _dgvItems.Rows[index];
                    row.Tag = wpi;
                    row.ReadOnly = !Editable(wp);
                    // Mapping is editable only for entries that have an item.
                    row.Cells[ColItemMapping].ReadOnly = row.ReadOnly || ReferenceEquals(wi, null);
                    if (!wpi.Avail)
                    {
                        row.DefaultCellStyle.ForeColor = SystemColors.GrayText;
                    }
                }
                _dgvItems.ClearSelection();
            }
            finally
            {
                _filling = false;
            }
            RegisterCov();
        }

        /// <summary>
        /// The value of the entry: online the last one the controller reported, offline the one
        /// of the object data.
        /// </summary>
        private string ValueText(WatchItem wi)
        {
            if (ReferenceEquals(wi, null) || !ObjectId.IsValid(wi.ObjectId))
            {
                return string.Empty;
            }
            // Online, a value is only what the controller reported, and empty until then; offline,
            // it is the read member in the object data.
            if (_started)
            {
                return wi.TextValue ?? string.Empty;
            }
            var mid = ReferenceEquals(ObjectInstanceData, null) ? null : ObjectInstanceData.Get(new ObjectId(wi.ObjectId, wi.MemberRead));
            return ReferenceEquals(mid, null) ? string.Empty : mid.GetValueText();
        }

        private void ShowValues()
        {
            _filling = true;
            try
            {
                foreach (DataGridViewRow row in _dgvItems.Rows)
                {
                    // Only the Value cells are rewritten.
                    row.Cells[ColItemValue].Value = ValueText(((WatchPageItem)row.Tag).Item);
                }
            }
            finally
            {
                _filling = false;
            }
        }

        private void SetCell(DataGridViewRow row, int column, object value)
        {
            _filling = true;
            try
            {
                row.Cells[column].Value = value;
            }
            finally
            {
                _filling = false;
            }
        }

        private static string Widths(DataGridView grid)
        {
            // Widths are written in invariant culture, for example '120,200,80'.
            return string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Width.ToString(CultureInfo.InvariantCulture)));
        }

        private static void Widths(DataGridView grid, string widths)
        {
            var values = widths.Split(',');
            for (int i = 0; i < values.Length && i < grid.Columns.Count; i++)
            {
                int width;
                if (int.TryParse(values[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out width) && width > 0)
                {
                    grid.Columns[i].Width = width;
                }
            }
        }

        #endregion

        #region Change of value

        private void RegisterCov()
        {
            if (!_started || !_active || ReferenceEquals(_page, null))
            {
                return;
            }
            // Items shared by several entries count once; ids are built with the read member.
            foreach (var wi in _page.Items.Select(i => i.Item).Where(i => !ReferenceEquals(i, null) && i.Valid).Distinct())
            {
                string id = new ObjectId(wi.ObjectId, wi.MemberRead).Build();
                // Add is false for an id that is already registered, and that id is skipped.
                if (!_registered.Add(id))
                {
                    continue;
                }
                // The item's own COV value wins; a NaN falls back to the page's Cov1, and the
                // second value always comes from the page.
                object cov1 = float.IsNaN(wi.Cov) ? _page.Cov1 : wi.Cov;
                object cov2 = _page.Cov2;
                try
                {
                    _cov.RegisterSecurity(id, ref cov1, ref cov2, _securityLevel);
                }
                catch (COMException ex)
                {
                    // Removed again on failure, so a later RegisterCov retries it.
                    _registered.Remove(id);
                    OnWarning(string.Format(CultureInfo.CurrentCulture, "{0} is not watched: {1}", id, ex.Message));
                }
            }
        }

        private void UnregisterCov()
        {
            // Failures are only warnings, and the set is cleared in any case.
            foreach (var id in _registered)
            {
                try
                {
                    _cov.Unregister(id);
                }
                catch (COMException ex)
                {
                    OnWarning(ex.Message);
                }
            }
            _registered.Clear();
        }

        /// <summary>
        /// Values reported by the controller (possibly on another thread).
        /// </summary>
        private void CovArrived(object data)
        {
            // The data is converted on the calling thread; grid work runs on the UI thread through
            // BeginInvoke when needed.
            var ocd = new ObjectCovData(Functions.GetCovData(data));
            Action update = () =>
            {
                // Checked when the update runs, since Stop or a page change may have happened in
                // between.
                if (!_started || ReferenceEquals(_page, null))
                {
                    return;
                }
                _data.CovUpdate(_page, ocd, ObjectTypeDescription, ObjectInstanceData ?? _noData, null);
                ShowValues();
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

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops watching and releases the COM object before the controls are disposed.
                SetInterface(null);
            }
            base.Dispose(disposing);
        }

        private void OnUndoModified()
        {
            // Reports _modified after each edit, undo, redo, load and shutdown.
            Raise(UndoModified, new ModifiedEventArgs(_modified));
        }
    }

    /// <summary>
    /// Receiver of the change-of-value service's events, advised on its connection point: the
    /// values go to the watch pages, keep-alive errors are reported.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class CovEventSink : _IRainbowCOVEvents
    {
        /// <summary>
        /// Callbacks given by the control: values go to CovArrived, messages to OnWarning.
        /// </summary>
        private readonly Action<object> _values;
        private readonly Action<string> _warning;

        internal CovEventSink(Action<object> values, Action<string> warning)
        {
            _values = values;
            _warning = warning;
        }

        /// <summary>
        /// The single-object and multiple updates both pass on only the data.
        /// </summary>
        public void Update(string ObjectId, object ObjInstDataCOV)
        {
            _values(ObjInstDataCOV);
        }

        public void KeepAliveError(int Handle)
        {
            _warning(string.Format(CultureInfo.CurrentCulture, "The change-of-value connection {0} failed.", Handle));
        }

        /// <summary>
        /// The message includes ErrorType.
        /// </summary>
        public void KeepAliveError2(int Handle, RainbowCOVKeepAliveErrorType_t ErrorType, bool Direction)
        {
            _warning(string.Format(CultureInfo.CurrentCulture, "The change-of-value connection {0} failed ({1}).", Handle, ErrorType));
        }

        public void UpdateMultiple(object ObjInstDataCOV)
        {
            _values(ObjInstDataCOV);
        }
    }
}
