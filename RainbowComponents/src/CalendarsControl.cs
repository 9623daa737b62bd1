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
    /// The controller's calendar objects (Calendars.xml of the project, completed from the
    /// object data): their security levels and cloud mapping, and the rules of the selected one
    /// (a date, a date range or a weekday; members 532-541 kind, 542-551 start, 552-561 end,
    /// 562-571 weekday). Online the objects are read from and written to the controller,
    /// offline the object data (the parameter set) is changed.
    /// </summary>
    public class CalendarsControl : UserControl, IModifiable
    {
        private const int MaxRules = 10;
        private const ushort MemberChoice = 532;
        private const ushort MemberStart = 542;
        private const ushort MemberEnd = 552;
        private const ushort MemberWeek = 562;

        /// <summary>
        /// Texts of the rule kinds, in the order of CalendarData.Choice (the last: unused).
        /// </summary>
        internal static readonly string[] ChoiceTexts = { "Date", "Range", "Weekday", "-" };

        private readonly DataGridView _dgvCalendars;
        private readonly DataGridView _dgvRules;
        private readonly DataGridViewComboBoxColumn _colRead;
        private readonly DataGridViewComboBoxColumn _colWrite;
        private readonly ComboBox _cbxChoice;
        private readonly TextBox _txtStart;
        private readonly TextBox _txtEnd;
        private readonly TextBox _txtWeek;
        private readonly Panel _pnlEdit;

        private readonly CalendarData _data = new CalendarData();
        private readonly ObjectAccess _access = new ObjectAccess();
        private readonly Dictionary<ObjectId, ObjectInstanceData> _online = new Dictionary<ObjectId, ObjectInstanceData>();
        private readonly List<CalendarData.Rule> _rules = new List<CalendarData.Rule>();
        private CalendarData.Calendar _calendar;
        private int _language = -1;
        private int _engineeringUnit;
        private int _securityLevel = -1;
        private bool _modified;
        private bool _filling;
        private bool _fromConfig;

        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ErrorMessageEventArgs> ControlError;
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        public CalendarsControl()
        {
            Text = "Calendars";
            _dgvCalendars = SchedulersControl.NewGrid();
            _colRead = ObjectAccess.LevelColumn("Read level");
            _colWrite = ObjectAccess.LevelColumn("Write level");
            _dgvCalendars.Columns.Add("Name", "Name");
            _dgvCalendars.Columns.Add("Instance", "Instance");
            _dgvCalendars.Columns.Add("Object", "Object");
            _dgvCalendars.Columns.AddRange(_colRead, _colWrite, new DataGridViewCheckBoxColumn { HeaderText = "Cloud" });
            for (int i = 0; i < 3; i++)
            {
                _dgvCalendars.Columns[i].ReadOnly = true;
            }
            _dgvRules = SchedulersControl.NewGrid();
            _dgvRules.ReadOnly = true;
            foreach (var header in new[] { "Kind", "Start", "End", "Weekday (week, day, month)" })
            {
                _dgvRules.Columns.Add(header, header);
            }

            _cbxChoice = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            _cbxChoice.Items.AddRange(ChoiceTexts.Cast<object>().ToArray());
            _txtStart = new TextBox { Width = 110 };
            _txtEnd = new TextBox { Width = 110 };
            _txtWeek = new TextBox { Width = 110 };
            var btnSet = new Button { Text = "Set", AutoSize = true };
            var btnDelete = new Button { Text = "Delete", AutoSize = true };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            flow.Controls.AddRange(new Control[] { _cbxChoice, new Label { Text = "Start", AutoSize = true }, _txtStart, new Label { Text = "End", AutoSize = true }, _txtEnd, new Label { Text = "Weekday", AutoSize = true }, _txtWeek, btnSet, btnDelete });
            _pnlEdit = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            _pnlEdit.Controls.Add(flow);

            var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            tools.Items.Add("Show in browser", null, (s, e) =>
            {
                var handler = ObjectIdSelect;
                if (!ReferenceEquals(_calendar, null) && !ReferenceEquals(handler, null))
                {
                    handler(this, new ObjectId.ObjectEventArgs(_calendar.ObjectId));
                }
            });
            tools.Items.Add("Read", null, (s, e) => Start());

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(_dgvCalendars);
            split.Panel2.Controls.Add(_dgvRules);
            split.Panel2.Controls.Add(_pnlEdit);
            Controls.Add(split);
            Controls.Add(tools);

            _dgvCalendars.SelectionChanged += (s, e) =>
            {
                if (!_filling && _dgvCalendars.SelectedRows.Count > 0)
                {
                    ShowCalendar(_dgvCalendars.SelectedRows[0].Tag as CalendarData.Calendar);
                }
            };
            _dgvCalendars.CurrentCellDirtyStateChanged += (s, e) => _dgvCalendars.CommitEdit(DataGridViewDataErrorContexts.Commit);
            _dgvCalendars.CellValueChanged += CalendarsCellValueChanged;
            _dgvRules.SelectionChanged += (s, e) =>
            {
                if (!_filling && _dgvRules.SelectedRows.Count > 0)
                {
                    var cells = _dgvRules.SelectedRows[0].Cells;
                    _cbxChoice.SelectedItem = cells[0].Value;
                    _txtStart.Text = Convert.ToString(cells[1].Value);
                    _txtEnd.Text = Convert.ToString(cells[2].Value);
                    _txtWeek.Text = Convert.ToString(cells[3].Value);
                }
            };
            btnSet.Click += (s, e) => SetRule(_dgvRules.SelectedRows.Count > 0 ? _dgvRules.SelectedRows[0].Index : -1, Convert.ToString(_cbxChoice.SelectedItem), _txtStart.Text, _txtEnd.Text, _txtWeek.Text);
            btnDelete.Click += (s, e) =>
            {
                if (_dgvRules.SelectedRows.Count > 0)
                {
                    SetRule(_dgvRules.SelectedRows[0].Index, ChoiceTexts[(int)CalendarData.Choice.Cal], string.Empty, string.Empty, string.Empty);
                }
            };
        }

        #region Properties

        [DefaultValue(null)]
        public string HelpNamespace { get; set; }

        /// <summary>
        /// Light mode: no calendars are added from the object data and offline nothing is changed.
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
        /// Folder of the project's Calendars.xml.
        /// </summary>
        [Browsable(false)]
        public string ProjectDirectory { get; set; }

        [Browsable(false)]
        public object ObjectTypeDescriptionUnmanaged { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceData { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceDataDefault { get; set; }

        [Browsable(false)]
        public string[] SecurityDescriptions { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the calendars: from the node (the device configuration of light mode), or with
        /// null from the project's Calendars.xml, completed by the calendars of the object data.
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
            _calendar = null;
            _modified = false;
            Fill();
        }

        /// <summary>
        /// Writes Calendars.xml, and the object data changed offline to its file.
        /// </summary>
        public void SaveControl()
        {
            if (!_fromConfig && !string.IsNullOrEmpty(ProjectDirectory))
            {
                Directory.CreateDirectory(ProjectDirectory);
                _data.Save(ProjectDirectory);
            }
            SchedulersControl.SaveObjectData(ObjectInstanceData);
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
        /// Online the shown calendars are read from the controller.
        /// </summary>
        public void Start()
        {
            _online.Clear();
            if (Online && _access.Connected)
            {
                foreach (var calendar in _data.GetVisibleCalendars(_securityLevel))
                {
                    var data = SchedulersControl.ReadOnline(_access, calendar.ObjectId, ObjectTypeDescriptionUnmanaged, _language, _securityLevel, _engineeringUnit, OnError, OnError);
                    if (!ReferenceEquals(data, null))
                    {
                        _online[calendar.ObjectId] = data;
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

        public void UpdateControl()
        {
            Check();
            Fill();
        }

        /// <summary>
        /// Shows the calendar (a scheduler's reference): its row is selected.
        /// </summary>
        public void Select(ObjectId objectId)
        {
            var row = _dgvCalendars.Rows.Cast<DataGridViewRow>().FirstOrDefault(r =>
            {
                var cal = (CalendarData.Calendar)r.Tag;
                return ObjectId.IsValid(objectId) && cal.ObjectId.Type == objectId.Type && cal.ObjectId.UniqueId == objectId.UniqueId;
            });
            if (ReferenceEquals(row, null))
            {
                return;
            }
            _dgvCalendars.ClearSelection();
            row.Selected = true;
            ShowCalendar((CalendarData.Calendar)row.Tag);
        }

        #endregion

        #region Editing

        /// <summary>
        /// Sets the rule in the slot (below 0: the first unused one) to the kind ("Date",
        /// "Range", "Weekday" or "-" for unused) with its dates ("Any" or empty for any) or its
        /// weekday ("week, day, month" or only the day), and writes it.
        /// </summary>
        internal bool SetRule(int slot, string kind, string start, string end, string week)
        {
            if (ReferenceEquals(_calendar, null) || !CanWrite(_calendar))
            {
                return false;
            }
            if (slot < 0 || slot >= _rules.Count)
            {
                slot = _rules.FindIndex(r => r.Choice == CalendarData.Choice.Cal);
            }
            int choice = Array.IndexOf(ChoiceTexts, kind);
            if (slot < 0 || choice < 0)
            {
                OnError(slot < 0 ? "The calendar has no unused rule left." : string.Format(CultureInfo.CurrentCulture, "'{0}' is no kind of rule.", kind));
                return false;
            }
            var old = _rules[slot];
            var rule = new CalendarData.Rule { Choice = (CalendarData.Choice)choice };
            uint value;
            if (rule.Choice == CalendarData.Choice.Date || rule.Choice == CalendarData.Choice.Range)
            {
                if (!TryParseDate(start, old.DateStart, out value))
                {
                    OnError(string.Format(CultureInfo.CurrentCulture, "'{0}' is no date.", start));
                    return false;
                }
                rule.DateStart = value;
            }
            if (rule.Choice == CalendarData.Choice.Range)
            {
                if (!TryParseDate(end, old.DateEnd, out value))
                {
                    OnError(string.Format(CultureInfo.CurrentCulture, "'{0}' is no date.", end));
                    return false;
                }
                rule.DateEnd = value;
            }
            if (rule.Choice == CalendarData.Choice.WDay)
            {
                if (!TryParseWeek(week, out value))
                {
                    OnError(string.Format(CultureInfo.CurrentCulture, "'{0}' is no weekday.", week));
                    return false;
                }
                rule.Week = value;
            }
            string error = Write((ushort)(MemberChoice + slot), (ushort)rule.Choice)
                ?? Write((ushort)(MemberStart + slot), rule.DateStart)
                ?? Write((ushort)(MemberEnd + slot), rule.DateEnd)
                ?? Write((ushort)(MemberWeek + slot), rule.Week);
            if (error != null)
            {
                OnError(error);
            }
            SetModified();
            ShowCalendar(_calendar);
            return error == null;
        }

        /// <summary>
        /// The rules of the selected calendar, by slot.
        /// </summary>
        internal IList<CalendarData.Rule> Rules
        {
            get { return _rules.AsReadOnly(); }
        }

        internal DataGridView Calendars
        {
            get { return _dgvCalendars; }
        }

        private string Write(ushort member, object value)
        {
            ObjectInstanceData online;
            bool isOnline = _online.TryGetValue(_calendar.ObjectId, out online);
            try
            {
                return _access.Write(_calendar.ObjectId, member, value, isOnline, _securityLevel, _engineeringUnit, online, ObjectInstanceData);
            }
            catch (COMException ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// A date as shown (unchanged: the old value), as yyyy-MM-dd or in the culture's form,
        /// optionally after a weekday and comma; empty or "Any": any date.
        /// </summary>
        internal static bool TryParseDate(string text, uint old, out uint value)
        {
            text = (text ?? string.Empty).Trim();
            value = old;
            if (string.Equals(text, TimeConvert.GetBacNetDate(old), StringComparison.CurrentCulture))
            {
                return true;
            }
            value = uint.MaxValue;
            if (text.Length == 0 || string.Equals(text, "Any", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            int comma = text.IndexOf(',');
            if (comma >= 0)
            {
                text = text.Substring(comma + 1).Trim();
            }
            DateTime date;
            if (!DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                && !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                return false;
            }
            value = TimeConvert.Date.Get(date, true);
            return true;
        }

        /// <summary>
        /// A weekday as shown ("week, day, month", each "Any" or a name) or only its day.
        /// </summary>
        internal static bool TryParseWeek(string text, out uint value)
        {
            var dtf = CultureInfo.CurrentCulture.DateTimeFormat;
            var parts = (text ?? string.Empty).Split(',').Select(p => p.Trim()).ToArray();
            if (parts.Length == 1)
            {
                parts = new[] { "Any", parts[0], "Any" };
            }
            byte week, day, month;
            value = uint.MaxValue;
            if (parts.Length != 3
                || !Find(TimeConvert.FillWeek(dtf, false, true).Concat(TimeConvert.FillWeek(dtf, true, true)), parts[0], out week)
                || !Find(TimeConvert.FillDow(dtf, true).Concat(TimeConvert.FillFullDow(dtf, true)), parts[1], out day)
                || !Find(TimeConvert.FillMonth(dtf, false, true).Concat(TimeConvert.FillMonth(dtf, true, true)), parts[2], out month))
            {
                return false;
            }
            value = TimeConvert.Week.Get(month, week, day);
            return true;
        }

        private static bool Find(IEnumerable<ListItem> items, string name, out byte id)
        {
            var item = items.FirstOrDefault(i => string.Equals(i.Name.Trim(), name, StringComparison.CurrentCultureIgnoreCase));
            id = ReferenceEquals(item, null) ? (byte)0xFF : Convert.ToByte(item.Id, CultureInfo.InvariantCulture);
            return !ReferenceEquals(item, null) || name.Length == 0;
        }

        private void CalendarsCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0)
            {
                return;
            }
            var row = _dgvCalendars.Rows[e.RowIndex];
            var calendar = (CalendarData.Calendar)row.Tag;
            var value = row.Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == _colRead.Index)
            {
                calendar.SecurityLevelRead = ObjectAccess.ParseLevel(Convert.ToString(value));
            }
            else if (e.ColumnIndex == _colWrite.Index)
            {
                calendar.SecurityLevelWrite = ObjectAccess.ParseLevel(Convert.ToString(value));
            }
            else if (e.ColumnIndex == _colWrite.Index + 1)
            {
                calendar.MappingCloud = Convert.ToBoolean(value);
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

        private ObjectInstanceData DataOf(CalendarData.Calendar calendar)
        {
            ObjectInstanceData data;
            return _online.TryGetValue(calendar.ObjectId, out data) ? data : ObjectInstanceData;
        }

        private bool CanWrite(CalendarData.Calendar calendar)
        {
            return calendar.IsWriteable(_securityLevel) && !ReferenceEquals(DataOf(calendar), null)
                && (_online.ContainsKey(calendar.ObjectId) || (!Online && !Service));
        }

        private void Fill()
        {
            var selected = _calendar;
            var calendars = _data.GetVisibleCalendars(_securityLevel);
            _filling = true;
            try
            {
                ObjectAccess.FillLevels(_colRead, SecurityDescriptions, calendars.Select(c => c.SecurityLevelRead));
                ObjectAccess.FillLevels(_colWrite, SecurityDescriptions, calendars.Select(c => c.SecurityLevelWrite));
                _dgvCalendars.Rows.Clear();
                foreach (var calendar in calendars)
                {
                    int index = _dgvCalendars.Rows.Add(calendar.DisplayName, calendar.InstanceName, calendar.ObjectId.BuildNoMember(),
                        ObjectAccess.LevelText(calendar.SecurityLevelRead, SecurityDescriptions), ObjectAccess.LevelText(calendar.SecurityLevelWrite, SecurityDescriptions), calendar.MappingCloud);
                    var row = _dgvCalendars.Rows[index];
                    row.Tag = calendar;
                    row.ReadOnly = _fromConfig;
                }
                _dgvCalendars.ClearSelection();
                var again = _dgvCalendars.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => CalendarData.Calendar.Equals((CalendarData.Calendar)r.Tag, selected));
                if (!ReferenceEquals(again, null))
                {
                    again.Selected = true;
                }
            }
            finally
            {
                _filling = false;
            }
            ShowCalendar(ReferenceEquals(selected, null) || !calendars.Contains(selected) ? null : selected);
        }

        private void ShowCalendar(CalendarData.Calendar calendar)
        {
            _calendar = calendar;
            _rules.Clear();
            _filling = true;
            try
            {
                _dgvRules.Rows.Clear();
                var data = ReferenceEquals(calendar, null) ? null : DataOf(calendar);
                for (int i = 0; !ReferenceEquals(data, null) && i < MaxRules; i++)
                {
                    var choice = calendar.GetValue((ushort)(MemberChoice + i), data);
                    if (ReferenceEquals(choice, null))
                    {
                        break;
                    }
                    var rule = new CalendarData.Rule
                    {
                        Choice = (CalendarData.Choice)Convert.ToUInt16(choice, CultureInfo.InvariantCulture),
                        DateStart = ToUInt32(calendar.GetValue((ushort)(MemberStart + i), data)),
                        DateEnd = ToUInt32(calendar.GetValue((ushort)(MemberEnd + i), data)),
                        Week = ToUInt32(calendar.GetValue((ushort)(MemberWeek + i), data)),
                        Modified = false,
                    };
                    _rules.Add(rule);
                    bool dated = rule.Choice == CalendarData.Choice.Date || rule.Choice == CalendarData.Choice.Range;
                    _dgvRules.Rows.Add(ChoiceTexts[Math.Min((int)rule.Choice, ChoiceTexts.Length - 1)],
                        dated ? TimeConvert.GetBacNetDate(rule.DateStart) : string.Empty,
                        rule.Choice == CalendarData.Choice.Range ? TimeConvert.GetBacNetDate(rule.DateEnd) : string.Empty,
                        rule.Choice == CalendarData.Choice.WDay ? TimeConvert.GetBacNetWeek(rule.Week) : string.Empty);
                }
                _dgvRules.ClearSelection();
                _pnlEdit.Enabled = !ReferenceEquals(calendar, null) && CanWrite(calendar);
            }
            finally
            {
                _filling = false;
            }
        }

        private static uint ToUInt32(object value)
        {
            return ReferenceEquals(value, null) ? uint.MaxValue : global::EvveDex.Functions.Int2Uint(value);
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
