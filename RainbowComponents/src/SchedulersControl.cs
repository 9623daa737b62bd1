using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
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
    /// The controller's scheduler objects (Schedulers.xml of the project, completed from the
    /// object data): their security levels and cloud mapping, and the switching times of the
    /// selected one as ranges "from – to: value" (members 514-519 times, 520-525 values). The
    /// days it switches on and its exceptions come from the calendar it references, which opens
    /// through ControlCalendar. Online the objects are read from and written to the controller,
    /// offline the object data (the parameter set) is changed.
    /// </summary>
    public class SchedulersControl : UserControl, IModifiable
    {
        private const ushort MemberTime = 514;
        private const ushort MemberValue = 520;

        private readonly DataGridView _dgvSchedulers;
        private readonly DataGridView _dgvRules;
        private readonly DataGridViewComboBoxColumn _colRead;
        private readonly DataGridViewComboBoxColumn _colWrite;
        private readonly TextBox _txtFrom;
        private readonly TextBox _txtTo;
        private readonly TextBox _txtValue;
        private readonly Panel _pnlEdit;
        private readonly Label _lblInfo;

        private readonly Scheduler _data = new Scheduler();
        private readonly ObjectAccess _access = new ObjectAccess();
        private readonly Dictionary<ObjectId, ObjectInstanceData> _online = new Dictionary<ObjectId, ObjectInstanceData>();
        private Scheduler.Week _week;
        private Scheduler.Day _day;
        private int _language = -1;
        private int _engineeringUnit;
        private int _securityLevel = -1;
        private bool _modified;
        private bool _filling;
        private bool _fromConfig;

        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;
        public event EventHandler<ErrorMessageEventArgs> ControlError;
        public event EventHandler<ObjectId.ObjectEventArgs> ControlCalendar;
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        public SchedulersControl()
        {
            Text = "Schedulers";
            _dgvSchedulers = NewGrid();
            _colRead = ObjectAccess.LevelColumn("Read level");
            _colWrite = ObjectAccess.LevelColumn("Write level");
            _dgvSchedulers.Columns.Add("Name", "Name");
            _dgvSchedulers.Columns.Add("Object", "Object");
            _dgvSchedulers.Columns.Add("Calendar", "Calendar");
            _dgvSchedulers.Columns.Add("Command", "Command");
            _dgvSchedulers.Columns.AddRange(_colRead, _colWrite, new DataGridViewCheckBoxColumn { HeaderText = "Cloud" });
            for (int i = 0; i < 4; i++)
            {
                _dgvSchedulers.Columns[i].ReadOnly = true;
            }
            _dgvRules = NewGrid();
            _dgvRules.ReadOnly = true;
            _dgvRules.Columns.Add("From", "From");
            _dgvRules.Columns.Add("To", "To (empty: end of day)");
            _dgvRules.Columns.Add("Value", "Value");

            _txtFrom = new TextBox { Width = 60 };
            _txtTo = new TextBox { Width = 60 };
            _txtValue = new TextBox { Width = 100 };
            var btnSet = new Button { Text = "Set", AutoSize = true };
            var btnDelete = new Button { Text = "Delete", AutoSize = true };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            flow.Controls.AddRange(new Control[] { new Label { Text = "From", AutoSize = true }, _txtFrom, new Label { Text = "To", AutoSize = true }, _txtTo, new Label { Text = "Value", AutoSize = true }, _txtValue, btnSet, btnDelete });
            _pnlEdit = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            _pnlEdit.Controls.Add(flow);
            _lblInfo = new Label { Dock = DockStyle.Bottom, Height = 18, AutoEllipsis = true };

            var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add("Calendar", null, (s, e) => OpenCalendar());
            tools.Items.Add("Show in browser", null, (s, e) => SelectInBrowser());
            tools.Items.Add("Read", null, (s, e) => Start());

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(_dgvSchedulers);
            split.Panel2.Controls.Add(_dgvRules);
            split.Panel2.Controls.Add(_pnlEdit);
            split.Panel2.Controls.Add(_lblInfo);
            Controls.Add(split);
            Controls.Add(tools);

            _dgvSchedulers.SelectionChanged += (s, e) =>
            {
                if (!_filling && _dgvSchedulers.SelectedRows.Count > 0)
                {
                    ShowScheduler(_dgvSchedulers.SelectedRows[0].Tag as Scheduler.Week);
                }
            };
            _dgvSchedulers.CurrentCellDirtyStateChanged += (s, e) => _dgvSchedulers.CommitEdit(DataGridViewDataErrorContexts.Commit);
            _dgvSchedulers.CellValueChanged += SchedulersCellValueChanged;
            _dgvSchedulers.CellDoubleClick += (s, e) =>
            {
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    OpenCalendar();
                }
            };
            _dgvRules.SelectionChanged += (s, e) =>
            {
                if (!_filling && _dgvRules.SelectedRows.Count > 0)
                {
                    var cells = _dgvRules.SelectedRows[0].Cells;
                    _txtFrom.Text = Convert.ToString(cells[0].Value);
                    _txtTo.Text = Convert.ToString(cells[1].Value);
                    _txtValue.Text = Convert.ToString(cells[2].Value);
                }
            };
            btnSet.Click += (s, e) => SetRange(_txtFrom.Text, _txtTo.Text, _txtValue.Text);
            btnDelete.Click += (s, e) =>
            {
                if (_dgvRules.SelectedRows.Count > 0)
                {
                    DeleteRange(_dgvRules.SelectedRows[0].Index);
                }
            };
        }

        internal static DataGridView NewGrid()
        {
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.SystemColors.Window,
            };
            // A value the cell cannot show stays as it is, without the grid's message box.
            grid.DataError += (s, e) => e.ThrowException = false;
            return grid;
        }

        #region Properties

        [DefaultValue(null)]
        public string HelpNamespace { get; set; }

        /// <summary>
        /// Light mode: no schedulers are added from the object data and offline nothing is changed.
        /// </summary>
        [Browsable(false)]
        public bool Service { get; set; }

        [Browsable(false)]
        public bool Online { get; set; }

        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        /// <summary>
        /// Folder of the project's Schedulers.xml.
        /// </summary>
        [Browsable(false)]
        public string ProjectDirectory { get; set; }

        /// <summary>
        /// The object handler's type descriptions, with which objects are read online.
        /// </summary>
        [Browsable(false)]
        public object ObjectTypeDescriptionUnmanaged { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceData { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceDataDefault { get; set; }

        /// <summary>
        /// The security levels as "level|name".
        /// </summary>
        [Browsable(false)]
        public string[] SecurityDescriptions { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the schedulers: from the node (the device configuration of light mode), or with
        /// null from the project's Schedulers.xml, completed by the schedulers of the object data.
        /// </summary>
        public void LoadControl(XmlElement node)
        {
            _online.Clear();
            _fromConfig = !ReferenceEquals(node, null);
            if (_fromConfig)
            {
                _data.Load(node);
            }
            else
            {
                if (!string.IsNullOrEmpty(ProjectDirectory))
                {
                    _data.Load(ProjectDirectory);
                }
                Check();
            }
            _week = null;
            _modified = false;
            Fill();
        }

        /// <summary>
        /// Writes Schedulers.xml, and the object data changed offline to its file.
        /// </summary>
        public void SaveControl()
        {
            if (!_fromConfig && !string.IsNullOrEmpty(ProjectDirectory))
            {
                Directory.CreateDirectory(ProjectDirectory);
                _data.Save(ProjectDirectory);
            }
            SaveObjectData(ObjectInstanceData);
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
        /// Online the shown schedulers are read from the controller.
        /// </summary>
        public void Start()
        {
            _online.Clear();
            if (Online && _access.Connected)
            {
                foreach (var week in _data.GetVisibleSchedulers(_securityLevel))
                {
                    var data = ReadOnline(_access, week.ObjectId, ObjectTypeDescriptionUnmanaged, _language, _securityLevel, _engineeringUnit, OnWarning, OnError);
                    if (!ReferenceEquals(data, null))
                    {
                        _online[week.ObjectId] = data;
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
        /// Takes new object data: the schedulers are checked against it and shown again.
        /// </summary>
        public void UpdateControl()
        {
            Check();
            Fill();
        }

        #endregion

        #region Editing

        /// <summary>
        /// Sets the range "from – to" (to empty: up to the end of the day) to the value, merged
        /// into the switching times of the selected scheduler, and writes them.
        /// </summary>
        internal bool SetRange(string from, string to, string value)
        {
            if (ReferenceEquals(_day, null) || !CanWrite(_week))
            {
                return false;
            }
            Scheduler.Rule start, end = new Scheduler.Rule();
            if (!TryParseTime(from, out start) || (!string.IsNullOrWhiteSpace(to) && !TryParseTime(to, out end)))
            {
                OnError("Times are written as hh:mm.");
                return false;
            }
            if (end.IsValid() && Scheduler.Rule.Compare(end, start) <= 0)
            {
                OnError("A range ends after it starts.");
                return false;
            }
            object parsed = ParseValue(value);
            if (ReferenceEquals(parsed, null))
            {
                OnError(string.Format(CultureInfo.CurrentCulture, "'{0}' is no value of this scheduler.", value));
                return false;
            }
            if (!_day.AddRange(new Scheduler.RuleRange(new Scheduler.Rule(start, parsed), end)))
            {
                OnError(string.Format(CultureInfo.CurrentCulture, "A scheduler holds at most {0} switching times.", Scheduler.MaxRules));
                return false;
            }
            return WriteRules();
        }

        /// <summary>
        /// Removes the range shown in the row from the switching times and writes them.
        /// </summary>
        internal bool DeleteRange(int row)
        {
            if (ReferenceEquals(_day, null) || !CanWrite(_week) || row < 0 || row >= _dgvRules.Rows.Count)
            {
                return false;
            }
            _day.DeleteRules((Scheduler.RuleRange)_dgvRules.Rows[row].Tag);
            return WriteRules();
        }

        internal void SelectScheduler(int row)
        {
            _dgvSchedulers.ClearSelection();
            _dgvSchedulers.Rows[row].Selected = true;
            ShowScheduler(_dgvSchedulers.Rows[row].Tag as Scheduler.Week);
        }

        internal DataGridView Schedulers
        {
            get { return _dgvSchedulers; }
        }

        internal DataGridView Rules
        {
            get { return _dgvRules; }
        }

        private bool WriteRules()
        {
            var rules = Scheduler.Day.CheckRules(_day.Rules).ToArray();
            string error = null;
            for (int i = 0; i < Scheduler.MaxRules && error == null; i++)
            {
                var rule = i < rules.Length ? rules[i] : new Scheduler.Rule();
                error = Write((ushort)(MemberTime + i), rule.TimeBacNet) ?? Write((ushort)(MemberValue + i), _week.EvalValue(rule));
            }
            if (error != null)
            {
                OnError(error);
            }
            SetModified();
            ShowScheduler(_week);
            return error == null;
        }

        private string Write(ushort member, object value)
        {
            ObjectInstanceData online;
            bool isOnline = _online.TryGetValue(_week.ObjectId, out online);
            try
            {
                return _access.Write(_week.ObjectId, member, value, isOnline, _securityLevel, _engineeringUnit, online, ObjectInstanceData);
            }
            catch (COMException ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// A value of the scheduler's command: a name of its enumeration, or a number (NULL or
        /// empty: none).
        /// </summary>
        private object ParseValue(string text)
        {
            text = (text ?? string.Empty).Trim();
            if (text.Length == 0 || string.Equals(text, global::EvveDex.Definitions.NullValue, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            EnumType type;
            var names = _week.GetEnum(ObjectId.MemberSchedPresentValue, out type, DataOf(_week));
            if (type == EnumType.Enumeration && !string.IsNullOrEmpty(names))
            {
                int index = Array.FindIndex(names.Split('#'), n => string.Equals(n.Trim(), text, StringComparison.CurrentCultureIgnoreCase));
                if (index >= 0)
                {
                    return _week.EvalValue((uint)index);
                }
            }
            double number;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return null;
            }
            bool real = _week.NullTypeCmd == Scheduler.Week.NullType.RealValue || _week.NullTypeCmd == Scheduler.Week.NullType.Invalid;
            return _week.EvalValue(real ? (object)(float)number : (object)Convert.ToUInt32(Math.Max(0, number)));
        }

        internal static bool TryParseTime(string text, out Scheduler.Rule rule)
        {
            rule = null;
            var parts = (text ?? string.Empty).Trim().Split(':');
            byte hour, minute;
            // A time of day: 00:00 up to 24:00, the end of the day.
            if (parts.Length != 2 || !byte.TryParse(parts[0], out hour) || !byte.TryParse(parts[1], out minute) || minute >= 60 || hour * 60 + minute > Scheduler.HoursPerDay * 60)
            {
                return false;
            }
            rule = new Scheduler.Rule(hour, minute);
            return true;
        }

        private void SchedulersCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0)
            {
                return;
            }
            var row = _dgvSchedulers.Rows[e.RowIndex];
            var week = row.Tag as Scheduler.Week;
            var value = row.Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == _colRead.Index)
            {
                week.SecurityLevelRead = ObjectAccess.ParseLevel(Convert.ToString(value));
            }
            else if (e.ColumnIndex == _colWrite.Index)
            {
                week.SecurityLevelWrite = ObjectAccess.ParseLevel(Convert.ToString(value));
            }
            else if (e.ColumnIndex == _colWrite.Index + 1)
            {
                week.MappingCloud = Convert.ToBoolean(value);
            }
            else
            {
                return;
            }
            SetModified();
        }

        #endregion

        #region Display

        private void Check()
        {
            var oidl = ObjectInstanceData ?? ObjectInstanceDataDefault;
            var oida = ObjectInstanceDataDefault ?? ObjectInstanceData;
            _data.Check(oidl, oida, Service);
        }

        private ObjectInstanceData DataOf(Scheduler.Week week)
        {
            ObjectInstanceData data;
            return _online.TryGetValue(week.ObjectId, out data) ? data : ObjectInstanceData;
        }

        private bool CanWrite(Scheduler.Week week)
        {
            return !ReferenceEquals(week, null) && week.IsWriteable(_securityLevel) && !ReferenceEquals(DataOf(week), null)
                && (_online.ContainsKey(week.ObjectId) || (!Online && !Service));
        }

        private string NameOf(ObjectId objectId)
        {
            if (!ObjectId.IsValid(objectId))
            {
                return string.Empty;
            }
            string name = Objects.GetDisplayName(objectId, ObjectInstanceData ?? ObjectInstanceDataDefault, ObjectInstanceDataDefault);
            return string.IsNullOrEmpty(name) ? objectId.BuildNoMember() : name;
        }

        private void Fill()
        {
            var selected = _week;
            var weeks = _data.GetVisibleSchedulers(_securityLevel);
            _filling = true;
            try
            {
                ObjectAccess.FillLevels(_colRead, SecurityDescriptions, weeks.Select(w => w.SecurityLevelRead));
                ObjectAccess.FillLevels(_colWrite, SecurityDescriptions, weeks.Select(w => w.SecurityLevelWrite));
                _dgvSchedulers.Rows.Clear();
                foreach (var week in weeks)
                {
                    var data = DataOf(week);
                    if (!ReferenceEquals(data, null))
                    {
                        week.ReadReferences(data);
                    }
                    int index = _dgvSchedulers.Rows.Add(week.DisplayName, week.ObjectId.BuildNoMember(), NameOf(week.ObjectCal), NameOf(week.ObjectCmd),
                        ObjectAccess.LevelText(week.SecurityLevelRead, SecurityDescriptions), ObjectAccess.LevelText(week.SecurityLevelWrite, SecurityDescriptions), week.MappingCloud);
                    var row = _dgvSchedulers.Rows[index];
                    row.Tag = week;
                    row.ReadOnly = _fromConfig;
                }
                _dgvSchedulers.ClearSelection();
                var again = _dgvSchedulers.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Scheduler.Week.Equals(r.Tag as Scheduler.Week, selected));
                if (!ReferenceEquals(again, null))
                {
                    again.Selected = true;
                }
            }
            finally
            {
                _filling = false;
            }
            ShowScheduler(ReferenceEquals(selected, null) || !weeks.Contains(selected) ? null : selected);
        }

        private void ShowScheduler(Scheduler.Week week)
        {
            _week = week;
            _day = null;
            _filling = true;
            try
            {
                _dgvRules.Rows.Clear();
                var data = ReferenceEquals(week, null) ? null : DataOf(week);
                if (!ReferenceEquals(data, null))
                {
                    week.ReadReferences(data);
                    _day = new Scheduler.Day(week.ObjectId, (ObjectInstanceData)null);
                    week.ReadRules(_day, data);
                    foreach (var range in _day.ToRanges())
                    {
                        int index = _dgvRules.Rows.Add(range.RuleStart.ToString(), range.RuleEnd.IsValid() ? range.RuleEnd.ToString() : string.Empty, week.PrintValue(range.RuleStart, data));
                        _dgvRules.Rows[index].Tag = range;
                    }
                }
                _dgvRules.ClearSelection();
                _pnlEdit.Enabled = CanWrite(week);
                _lblInfo.Text = ReferenceEquals(week, null) ? string.Empty
                    : string.Format(CultureInfo.CurrentCulture, "Calendar: {0}   Command: {1}", NameOf(week.ObjectCal), NameOf(week.ObjectCmd));
            }
            finally
            {
                _filling = false;
            }
        }

        internal void OpenCalendar()
        {
            var handler = ControlCalendar;
            if (!ReferenceEquals(_week, null) && ObjectId.IsValid(_week.ObjectCal) && !ReferenceEquals(handler, null))
            {
                handler(this, new ObjectId.ObjectEventArgs(_week.ObjectCal));
            }
        }

        private void SelectInBrowser()
        {
            var handler = ObjectIdSelect;
            if (!ReferenceEquals(_week, null) && !ReferenceEquals(handler, null))
            {
                handler(this, new ObjectId.ObjectEventArgs(_week.ObjectId));
            }
        }

        #endregion

        #region Shared with the calendars

        internal static ObjectInstanceData ReadOnline(ObjectAccess access, ObjectId objectId, object typeDescription, int language, int securityLevel, int unit, Action<string> warning, Action<string> error)
        {
            try
            {
                string text;
                var data = access.Read(objectId, typeDescription, language, securityLevel, unit, out text);
                if (text != null)
                {
                    warning(text);
                }
                return data;
            }
            catch (COMException ex)
            {
                error(ex.Message);
                return null;
            }
        }

        internal static void SaveObjectData(ObjectInstanceData data)
        {
            if (!ReferenceEquals(data, null) && data.Modified && !string.IsNullOrEmpty(data.File))
            {
                data.WriteFile();
            }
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

        private void SetModified()
        {
            _modified = true;
            var handler = ControlModified;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, new ModifiedEventArgs(true));
            }
        }

        private void OnWarning(string text)
        {
            var handler = ControlWarning;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, new ErrorMessageEventArgs(text));
            }
        }

        private void OnError(string text)
        {
            var handler = ControlError;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, new ErrorMessageEventArgs(text));
            }
        }
    }
}
