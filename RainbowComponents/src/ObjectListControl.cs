using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using EvveDex;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;

namespace RainbowComponents
{
    /// <summary>
    /// What the scheduler and calendar windows share: their objects (T) from the project's file,
    /// completed by the object data, or from the device configuration, listed with their
    /// security levels and cloud mapping above the rules of the selected one and the fields that
    /// edit them. Online the shown objects are read from and written to the controller, offline
    /// the object data (the parameter set) is changed and written to its file.
    /// </summary>
    public abstract class ObjectListControl<T> : ObjectPanelControl where T : class
    {
        internal readonly DataGridView _dgvObjects;
        internal readonly DataGridView _dgvRules;
        private readonly DataGridViewComboBoxColumn _colRead;
        private readonly DataGridViewComboBoxColumn _colWrite;
        internal readonly Panel _pnlEdit;
        internal readonly SplitContainer _split;
        internal readonly ToolStrip _tools;

        internal readonly ObjectAccess _access = new ObjectAccess();
        internal readonly Dictionary<ObjectId, ObjectInstanceData> _online = new Dictionary<ObjectId, ObjectInstanceData>();
        internal T _selected;
        private Action<XmlNode> _load;
        private Action<string> _loadFolder;
        private Action<string> _save;
        private Func<ObjectInstanceData, ObjectInstanceData, bool, bool> _check;
        private Func<int, IList<T>> _visible;

        /// <summary>
        /// The object list with the columns (read only) before the levels and the cloud mapping,
        /// and the rules with theirs.
        /// </summary>
        protected ObjectListControl(string[] columns, string[] ruleColumns)
        {
            _dgvObjects = NewGrid();
            _colRead = ObjectAccess.LevelColumn("Read level");
            _colWrite = ObjectAccess.LevelColumn("Write level");
            foreach (var header in columns)
            {
                _dgvObjects.Columns[_dgvObjects.Columns.Add(header, header)].ReadOnly = true;
            }
            _dgvObjects.Columns.AddRange(_colRead, _colWrite, new DataGridViewCheckBoxColumn { HeaderText = "Cloud" });
            _dgvRules = NewGrid();
            _dgvRules.ReadOnly = true;
            foreach (var header in ruleColumns)
            {
                _dgvRules.Columns.Add(header, header);
            }
            _pnlEdit = new Panel { Dock = DockStyle.Bottom, Height = 30 };

            _tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            _tools.Items.Add("Show in browser", null, (s, e) =>
            {
                if (!ReferenceEquals(_selected, null))
                {
                    SelectInBrowser(IdOf(_selected));
                }
            });
            _tools.Items.Add("Read", null, (s, e) => Start());

            _split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            _split.Panel1.Controls.Add(_dgvObjects);
            _split.Panel2.Controls.Add(_dgvRules);
            _split.Panel2.Controls.Add(_pnlEdit);
            Controls.Add(_split);
            Controls.Add(_tools);

            _dgvObjects.SelectionChanged += (s, e) =>
            {
                if (!_filling && _dgvObjects.SelectedRows.Count > 0)
                {
                    Show(_dgvObjects.SelectedRows[0].Tag as T);
                }
            };
            _dgvObjects.CurrentCellDirtyStateChanged += (s, e) => _dgvObjects.CommitEdit(DataGridViewDataErrorContexts.Commit);
            _dgvObjects.CellValueChanged += ObjectsCellValueChanged;
        }

        /// <summary>
        /// The edit fields below the rules, with Set and Delete (of the selected rule).
        /// </summary>
        protected void EditFields(Action set, Action<int> delete, params Control[] fields)
        {
            var btnSet = new Button { Text = "Set", AutoSize = true };
            var btnDelete = new Button { Text = "Delete", AutoSize = true };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            flow.Controls.AddRange(fields.Concat(new Control[] { btnSet, btnDelete }).ToArray());
            _pnlEdit.Controls.Add(flow);
            btnSet.Click += (s, e) => set();
            btnDelete.Click += (s, e) =>
            {
                if (_dgvRules.SelectedRows.Count > 0)
                {
                    delete(_dgvRules.SelectedRows[0].Index);
                }
            };
        }

        #region Properties

        /// <summary>
        /// Folder of the project's file of the objects.
        /// </summary>
        [Browsable(false)]
        public string ProjectDirectory { get; set; }

        /// <summary>
        /// The object handler's type descriptions, with which objects are read online.
        /// </summary>
        [Browsable(false)]
        public object ObjectTypeDescriptionUnmanaged { get; set; }

        #endregion

        #region The objects

        /// <summary>
        /// The objects' data: loaded from a node or from a folder, saved to a folder, completed
        /// from the object data (with the light mode), and the objects visible at a security level.
        /// </summary>
        protected void Data(Action<XmlNode> load, Action<string> loadFolder, Action<string> save, Func<ObjectInstanceData, ObjectInstanceData, bool, bool> check, Func<int, IList<T>> visible)
        {
            _load = load;
            _loadFolder = loadFolder;
            _save = save;
            _check = check;
            _visible = visible;
        }

        protected abstract ObjectId IdOf(T item);

        /// <summary>
        /// The object may be written at the security level.
        /// </summary>
        protected abstract bool IsWriteable(T item);

        /// <summary>
        /// The cells of the object's row: its own, then its read and write level and its cloud
        /// mapping.
        /// </summary>
        protected abstract object[] Row(T item);

        protected abstract void SetAccess(T item, int readLevel, int writeLevel, bool cloud);

        /// <summary>
        /// Shows the object (null: none) with its rules, as the selected one.
        /// </summary>
        protected abstract void Show(T item);

        #endregion

        #region Methods

        /// <summary>
        /// Loads the objects: from the node (the device configuration of light mode), or with
        /// null from the project's file, completed by the objects of the object data.
        /// </summary>
        public void LoadControl(XmlElement node)
        {
            _online.Clear();
            _fromConfig = !ReferenceEquals(node, null);
            if (_fromConfig)
            {
                _load(node);
            }
            else
            {
                if (!string.IsNullOrEmpty(ProjectDirectory))
                {
                    _loadFolder(ProjectDirectory);
                }
                Check();
            }
            _selected = null;
            _modified = false;
            Fill();
        }

        /// <summary>
        /// Writes the project's file, and the object data changed offline to its file.
        /// </summary>
        public void SaveControl()
        {
            if (!_fromConfig && !string.IsNullOrEmpty(ProjectDirectory))
            {
                Directory.CreateDirectory(ProjectDirectory);
                _save(ProjectDirectory);
            }
            var data = ObjectInstanceData;
            if (!ReferenceEquals(data, null) && data.Modified && !string.IsNullOrEmpty(data.File))
            {
                data.WriteFile();
            }
        }

        public void Settings(int language, int engineeringUnit, int securityLevel)
        {
            _language = language;
            _engineeringUnit = engineeringUnit;
            _securityLevel = securityLevel;
            Fill();
        }

        public void SetInterface(object com)
        {
            _access.SetInterface(com);
        }

        /// <summary>
        /// Online the shown objects are read from the controller.
        /// </summary>
        public void Start()
        {
            _online.Clear();
            if (Online && _access.Connected)
            {
                foreach (var id in _visible(_securityLevel).Select(IdOf))
                {
                    var data = _access.Read(id, ObjectTypeDescriptionUnmanaged, _language, _securityLevel, _engineeringUnit, OnWarning, OnError);
                    if (!ReferenceEquals(data, null))
                    {
                        _online[id] = data;
                    }
                }
            }
            Fill();
        }

        public void Stop()
        {
            _online.Clear();
            Fill();
        }

        /// <summary>
        /// Takes new object data: the objects are checked against it and shown again.
        /// </summary>
        public void UpdateControl()
        {
            Check();
            Fill();
        }

        #endregion

        #region Editing

        /// <summary>
        /// Writes a member of the selected object: online to the controller, and into the object
        /// data; the error text, or null.
        /// </summary>
        internal string Write(ushort member, object value)
        {
            var id = IdOf(_selected);
            ObjectInstanceData online;
            bool isOnline = _online.TryGetValue(id, out online);
            try
            {
                return _access.Write(id, member, value, isOnline, _securityLevel, _engineeringUnit, online, ObjectInstanceData);
            }
            catch (COMException ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Reports the error of a write (null: none), marks the change and shows the selected
        /// object again; true without error.
        /// </summary>
        internal bool Written(string error)
        {
            if (error != null)
            {
                OnError(error);
            }
            SetModified();
            Show(_selected);
            return error == null;
        }

        private void ObjectsCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0 || e.ColumnIndex < _colRead.Index)
            {
                return;
            }
            var cells = _dgvObjects.Rows[e.RowIndex].Cells;
            SetAccess((T)_dgvObjects.Rows[e.RowIndex].Tag, ObjectAccess.ParseLevel(Convert.ToString(cells[_colRead.Index].Value)),
                ObjectAccess.ParseLevel(Convert.ToString(cells[_colWrite.Index].Value)), Convert.ToBoolean(cells[_colWrite.Index + 1].Value));
            SetModified();
        }

        #endregion

        #region Display

        private void Check()
        {
            _check(ObjectInstanceData ?? ObjectInstanceDataDefault, ObjectInstanceDataDefault ?? ObjectInstanceData, Service);
        }

        /// <summary>
        /// The object's data: as read online, else the object data.
        /// </summary>
        internal ObjectInstanceData DataOf(T item)
        {
            ObjectInstanceData data;
            return _online.TryGetValue(IdOf(item), out data) ? data : ObjectInstanceData;
        }

        /// <summary>
        /// The object may be changed (writeable at the security level): online when it was read,
        /// offline in the object data unless in light mode.
        /// </summary>
        internal bool CanWrite(T item)
        {
            return !ReferenceEquals(item, null) && IsWriteable(item) && !ReferenceEquals(DataOf(item), null)
                && (_online.ContainsKey(IdOf(item)) || (!Online && !Service));
        }

        /// <summary>
        /// Lists the visible objects with their levels (the selected one selected again) and shows
        /// the selected one.
        /// </summary>
        internal void Fill()
        {
            var selected = _selected;
            var items = _visible(_securityLevel);
            _filling = true;
            try
            {
                var rows = items.Select(Row).ToList();
                int read = _colRead.Index, write = _colWrite.Index;
                ObjectAccess.FillLevels(_colRead, SecurityDescriptions, rows.Select(r => (int)r[read]));
                ObjectAccess.FillLevels(_colWrite, SecurityDescriptions, rows.Select(r => (int)r[write]));
                _dgvObjects.Rows.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    rows[i][read] = ObjectAccess.LevelText((int)rows[i][read], SecurityDescriptions);
                    rows[i][write] = ObjectAccess.LevelText((int)rows[i][write], SecurityDescriptions);
                    var row = _dgvObjects.Rows[_dgvObjects.Rows.Add(rows[i])];
                    row.Tag = items[i];
                    row.ReadOnly = _fromConfig;
                }
                _dgvObjects.ClearSelection();
                var again = _dgvObjects.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Equals(r.Tag, selected));
                if (!ReferenceEquals(again, null))
                {
                    again.Selected = true;
                }
            }
            finally
            {
                _filling = false;
            }
            Show(ReferenceEquals(selected, null) || !items.Contains(selected) ? null : selected);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _access.SetInterface(null);
            }
            base.Dispose(disposing);
        }
    }
}
