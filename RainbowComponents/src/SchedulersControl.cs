/*
 * Shows the scheduler objects in one grid and the switching times of the selected one as
 * from–to–value ranges in a second, and turns edits in the From, To and Value boxes into writes of
 * all switching-time members. Show rebuilds a Scheduler.Day from the selected object's data and
 * fills the rule rows, tagging each with its range. SetRange and DeleteRange change that day, then
 * WriteRules writes every slot back. Both need a day and CanWrite(_selected), so nothing is edited
 * while no object data is found. The Calendar button and a double-click in the Calendar column
 * raise ControlCalendar with the referenced calendar.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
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
    public class SchedulersControl : ObjectListControl<Scheduler.Week>
    {
        /// <summary>
        /// Times go to members from 514 upward and values to members from 520 upward, one pair per
        /// slot; with six members between the two bases, a slot index of six or more would reach
        /// the value members.
        /// </summary>
        private const ushort MemberTime = 514;
        private const ushort MemberValue = 520;

        /// <summary>
        /// SetRange reads the text of these boxes; selecting a rule row copies that row's three
        /// cells into them.
        /// </summary>
        private readonly TextBox _txtFrom;
        private readonly TextBox _txtTo;
        private readonly TextBox _txtValue;
        private readonly Label _lblInfo;

        /// <summary>
        /// Its Load, Save, Check and GetVisibleSchedulers methods are handed to the base list in
        /// the constructor.
        /// </summary>
        private readonly Scheduler _data = new Scheduler();
        /// <summary>
        /// Switching times of the shown scheduler, rebuilt by Show; null while nothing is shown or
        /// no object data exists, and SetRange and DeleteRange then refuse.
        /// </summary>
        private Scheduler.Day _day;

        /// <summary>
        /// Raised by OpenCalendar with the calendar id of the selected scheduler.
        /// </summary>
        public event EventHandler<ObjectId.ObjectEventArgs> ControlCalendar;

        public SchedulersControl()
            : base(new[] { "Name", "Object", "Calendar", "Command" }, new[] { "From", "To (empty: end of day)", "Value" })
        {
            Text = "Schedulers";
            Data(_data.Load, _data.Load, _data.Save, _data.Check, _data.GetVisibleSchedulers);
            _txtFrom = new TextBox { Width = 60 };
            _txtTo = new TextBox { Width = 60 };
            _txtValue = new TextBox { Width = 100 };
            EditFields(() => SetRange(_txtFrom.Text, _txtTo.Text, _txtValue.Text), row => DeleteRange(row),
                new Label { Text = "From", AutoSize = true }, _txtFrom, new Label { Text = "To", AutoSize = true }, _txtTo, new Label { Text = "Value", AutoSize = true }, _txtValue);
            _lblInfo = new Label { Dock = DockStyle.Bottom, Height = 18, AutoEllipsis = true };
            _split.Panel2.Controls.Add(_lblInfo);
            // Inserted at index 0, so it comes before the other tool strip buttons.
            _tools.Items.Insert(0, new ToolStripButton("Calendar", null, (s, e) => OpenCalendar()));

            _dgvObjects.CellDoubleClick += (s, e) =>
            {
                // Column 2 is Calendar in the header list; RowIndex >= 0 skips the header row.
                if (e.ColumnIndex == 2 && e.RowIndex >= 0)
                {
                    OpenCalendar();
                }
            };
            _dgvRules.SelectionChanged += (s, e) =>
            {
                // _filling is set while Show rebuilds the rows, so clearing and refilling them
                // does not overwrite what was typed.
                if (!_filling && _dgvRules.SelectedRows.Count > 0)
                {
                    var cells = _dgvRules.SelectedRows[0].Cells;
                    _txtFrom.Text = Convert.ToString(cells[0].Value);
                    _txtTo.Text = Convert.ToString(cells[1].Value);
                    _txtValue.Text = Convert.ToString(cells[2].Value);
                }
            };
        }

        #region The schedulers

        protected override ObjectId IdOf(Scheduler.Week week) => week.ObjectId;

        protected override bool IsWriteable(Scheduler.Week week) => week.IsWriteable(_securityLevel);

        /// <summary>
        /// References are read first so that the Calendar and Command cells show the objects the
        /// data points at; without data, the week's current references are shown.
        /// </summary>
        protected override object[] Row(Scheduler.Week week)
        {
            var data = DataOf(week);
            if (!ReferenceEquals(data, null))
            {
                week.ReadReferences(data);
            }
            return new object[] { week.DisplayName, week.ObjectId.BuildNoMember(), NameOf(week.ObjectCal), NameOf(week.ObjectCmd), week.SecurityLevelRead, week.SecurityLevelWrite, week.MappingCloud };
        }

        protected override void SetAccess(Scheduler.Week week, int readLevel, int writeLevel, bool cloud)
        {
            week.SecurityLevelRead = readLevel;
            week.SecurityLevelWrite = writeLevel;
            week.MappingCloud = cloud;
        }

        #endregion

        #region Editing

        /// <summary>
        /// Sets the range "from – to" (to empty: up to the end of the day) to the value, merged
        /// into the switching times of the selected scheduler, and writes them.
        /// </summary>
        internal bool SetRange(string from, string to, string value)
        {
            // A null day means no object data was found for the selection.
            if (ReferenceEquals(_day, null) || !CanWrite(_selected))
            {
                return false;
            }
            // end keeps a fresh Rule when to is blank, and only a valid end is checked against
            // start below; start gets its value from TryParseTime.
            Scheduler.Rule start, end = new Scheduler.Rule();
            if (!TryParseTime(from, out start) || (!string.IsNullOrWhiteSpace(to) && !TryParseTime(to, out end)))
            {
                OnError("Times are written as hh:mm.");
                return false;
            }
            // Compare <= 0 also rejects an empty range: 08:00 to 08:00 fails, as does 08:00 to
            // 07:30.
            if (end.IsValid() && Scheduler.Rule.Compare(end, start) <= 0)
            {
                OnError("A range ends after it starts.");
                return false;
            }
            // Null covers an empty or NULL entry as well as text that is neither an enumeration
            // name nor a number; all of them give this error.
            object parsed = ParseValue(value);
            if (ReferenceEquals(parsed, null))
            {
                OnError(string.Format(CultureInfo.CurrentCulture, "'{0}' is no value of this scheduler.", value));
                return false;
            }
            // The new rule carries start and the parsed value; AddRange returns false when the
            // merge would exceed Scheduler.MaxRules switching times.
            if (!_day.AddRange(new Scheduler.RuleRange(new Scheduler.Rule(start, parsed), end)))
            {
                OnError(string.Format(CultureInfo.CurrentCulture, "A scheduler holds at most {0} switching times.", Scheduler.MaxRules));
                return false;
            }
            // The whole rule set is written, not only the new range.
            return WriteRules();
        }

        /// <summary>
        /// Removes the range shown in the row from the switching times and writes them.
        /// </summary>
        internal bool DeleteRange(int row)
        {
            // The row's Tag holds the RuleRange that Show stored, which maps the grid row back to
            // the rules to drop.
            if (ReferenceEquals(_day, null) || !CanWrite(_selected) || row < 0 || row >= _dgvRules.Rows.Count)
            {
                return false;
            }
            _day.DeleteRules((Scheduler.RuleRange)_dgvRules.Rows[row].Tag);
            return WriteRules();
        }

        /// <summary>
        /// Selects the row in the object grid and shows it directly; a row whose Tag is no Week
        /// shows nothing.
        /// </summary>
        internal void SelectScheduler(int row)
        {
            _dgvObjects.ClearSelection();
            _dgvObjects.Rows[row].Selected = true;
            Show(_dgvObjects.Rows[row].Tag as Scheduler.Week);
        }

        internal DataGridView Schedulers
        {
            get { return _dgvObjects; }
        }

        internal DataGridView Rules
        {
            get { return _dgvRules; }
        }

        private bool WriteRules()
        {
            // Slot i gets rule i of CheckRules or an empty Rule, so slots past the last rule are
            // overwritten instead of keeping old times; three rules fill members 514–516 and
            // 520–522, and the later slots get empty rules.
            var rules = Scheduler.Day.CheckRules(_day.Rules).ToArray();
            string error = null;
            // The loop stops at the first error; a slot's value is written only when its time
            // write returned null.
            for (int i = 0; i < Scheduler.MaxRules && error == null; i++)
            {
                var rule = i < rules.Length ? rules[i] : new Scheduler.Rule();
                error = Write((ushort)(MemberTime + i), rule.TimeBacNet) ?? Write((ushort)(MemberValue + i), _selected.EvalValue(rule));
            }
            return Written(error);
        }

        /// <summary>
        /// A value of the scheduler's command: a name of its enumeration, or a number (NULL or
        /// empty: none).
        /// </summary>
        private object ParseValue(string text)
        {
            // Null text counts as empty.
            text = (text ?? string.Empty).Trim();
            if (text.Length == 0 || string.Equals(text, global::EvveDex.Definitions.NullValue, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            EnumType type;
            var names = _selected.GetEnum(ObjectId.MemberSchedPresentValue, out type, DataOf(_selected));
            // Names are '#'-separated; the match ignores case and surrounding spaces, and the
            // position becomes the value, so with 'Off#On#Auto' the entry 'auto' gives 2.
            if (type == EnumType.Enumeration && !string.IsNullOrEmpty(names))
            {
                int index = Array.FindIndex(names.Split('#'), n => string.Equals(n.Trim(), text, StringComparison.CurrentCultureIgnoreCase));
                if (index >= 0)
                {
                    return _selected.EvalValue((uint)index);
                }
            }
            double number;
            // Current culture first, then invariant: with a decimal-comma culture '21,5' parses at
            // once, while '21.5' fails there and is taken by the invariant attempt.
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return null;
            }
            // RealValue and Invalid take a float; the other types take an unsigned number, with
            // negatives clamped to 0 and fractions rounded by Convert, so -3 gives 0 and 3.7 gives
            // 4; a number above uint.MaxValue makes Convert throw.
            bool real = _selected.NullTypeCmd == Scheduler.Week.NullType.RealValue || _selected.NullTypeCmd == Scheduler.Week.NullType.Invalid;
            return _selected.EvalValue(real ? (object)(float)number : (object)Convert.ToUInt32(Math.Max(0, number)));
        }

        internal static bool TryParseTime(string text, out Scheduler.Rule rule)
        {
            rule = null;
            // Exactly one colon and two byte-sized parts: '7:30' passes, while '7:30:00', '7.30'
            // and '12:60' fail.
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

        #endregion

        #region Display

        /// <summary>
        /// Empty for an invalid id. The display name is looked up in ObjectInstanceData, or in the
        /// default data when that is null; with no name, the id without member is shown.
        /// </summary>
        private string NameOf(ObjectId objectId)
        {
            if (!ObjectId.IsValid(objectId))
            {
                return string.Empty;
            }
            string name = Objects.GetDisplayName(objectId, ObjectInstanceData ?? ObjectInstanceDataDefault, ObjectInstanceDataDefault);
            return string.IsNullOrEmpty(name) ? objectId.BuildNoMember() : name;
        }

        protected override void Show(Scheduler.Week week)
        {
            // The selection is set before filling, so CanWrite and later edits see the new week
            // even when no data is found.
            _selected = week;
            _day = null;
            // Keeps the rule grid's SelectionChanged from copying rows into the edit boxes during
            // the rebuild; finally resets it even if reading throws.
            _filling = true;
            try
            {
                _dgvRules.Rows.Clear();
                var data = ReferenceEquals(week, null) ? null : DataOf(week);
                if (!ReferenceEquals(data, null))
                {
                    week.ReadReferences(data);
                    // A fresh day for this object, filled by ReadRules and listed as merged
                    // ranges; an empty end cell means the range runs to the end of the day.
                    _day = new Scheduler.Day(week.ObjectId, (ObjectInstanceData)null);
                    week.ReadRules(_day, data);
                    foreach (var range in _day.ToRanges())
                    {
                        int index = _dgvRules.Rows.Add(range.RuleStart.ToString(), range.RuleEnd.IsValid() ? range.RuleEnd.ToString() : string.Empty, week.PrintValue(range.RuleStart, data));
                        _dgvRules.Rows[index].Tag = range;
                    }
                }
                _dgvRules.ClearSelection();
                // The edit panel follows CanWrite(week) even when no day was built; SetRange and
                // DeleteRange still refuse without one.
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
            // The handler is copied to a local before the null check; nothing is raised without a
            // selection or a valid calendar id.
            var handler = ControlCalendar;
            if (!ReferenceEquals(_selected, null) && ObjectId.IsValid(_selected.ObjectCal) && !ReferenceEquals(handler, null))
            {
                handler(this, new ObjectId.ObjectEventArgs(_selected.ObjectCal));
            }
        }

        #endregion
    }
}
