/*
 * Lists calendar objects in one grid and the rules of the selected calendar in a second grid, and
 * edits one rule slot at a time. Show reads up to MaxRules slots from the calendar's data into
 * _rules and into the rules grid, so each row index is a slot index. SetRule parses the edit
 * fields with TryParseDate and TryParseWeek, then writes the slot's four members through the
 * inherited Write. While Show rebuilds the grid, _filling keeps the grid's selection handler from
 * copying cells into the edit fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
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
    public class CalendarsControl : ObjectListControl<CalendarData.Calendar>
    {
        /// <summary>
        /// Show stops reading after this many slots; each Member constant plus the slot gives that
        /// slot's member, so slot 3 uses 535, 545, 555 and 565.
        /// </summary>
        private const int MaxRules = 10;
        private const ushort MemberChoice = 532;
        private const ushort MemberStart = 542;
        private const ushort MemberEnd = 552;
        private const ushort MemberWeek = 562;

        /// <summary>
        /// Texts of the rule kinds, in the order of CalendarData.Choice (the last: unused).
        /// </summary>
        internal static readonly string[] ChoiceTexts = { "Date", "Range", "Weekday", "-" };

        private readonly ComboBox _cbxChoice;
        private readonly TextBox _txtStart;
        private readonly TextBox _txtEnd;
        private readonly TextBox _txtWeek;

        /// <summary>
        /// Holds the selected calendar's rules in slot order, matching the rule grid rows one to
        /// one; Show clears and refills it.
        /// </summary>
        private readonly CalendarData _data = new CalendarData();
        private readonly List<CalendarData.Rule> _rules = new List<CalendarData.Rule>();

        public CalendarsControl()
            : base(new[] { "Name", "Instance", "Object" }, new[] { "Kind", "Start", "End", "Weekday (week, day, month)" })
        {
            Text = "Calendars";
            Data(_data.Load, _data.Load, _data.Save, _data.Check, _data.GetVisibleCalendars);
            _cbxChoice = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            _cbxChoice.Items.AddRange(ChoiceTexts.Cast<object>().ToArray());
            _txtStart = new TextBox { Width = 110 };
            _txtEnd = new TextBox { Width = 110 };
            _txtWeek = new TextBox { Width = 110 };
            // The first action applies the edit fields to the selected row's slot, or passes -1 so
            // SetRule picks the first unused slot; the second resets the given row's slot to the
            // unused kind with empty texts.
            EditFields(() => SetRule(_dgvRules.SelectedRows.Count > 0 ? _dgvRules.SelectedRows[0].Index : -1, Convert.ToString(_cbxChoice.SelectedItem), _txtStart.Text, _txtEnd.Text, _txtWeek.Text),
                row => SetRule(row, ChoiceTexts[(int)CalendarData.Choice.Cal], string.Empty, string.Empty, string.Empty),
                _cbxChoice, new Label { Text = "Start", AutoSize = true }, _txtStart, new Label { Text = "End", AutoSize = true }, _txtEnd, new Label { Text = "Weekday", AutoSize = true }, _txtWeek);

            _dgvRules.SelectionChanged += (s, e) =>
            {
                // Skipped while Show fills the grid, so rebuilding rows does not overwrite the
                // edit fields.
                if (!_filling && _dgvRules.SelectedRows.Count > 0)
                {
                    var cells = _dgvRules.SelectedRows[0].Cells;
                    _cbxChoice.SelectedItem = cells[0].Value;
                    _txtStart.Text = Convert.ToString(cells[1].Value);
                    _txtEnd.Text = Convert.ToString(cells[2].Value);
                    _txtWeek.Text = Convert.ToString(cells[3].Value);
                }
            };
        }

        #region The calendars

        protected override ObjectId IdOf(CalendarData.Calendar calendar) => calendar.ObjectId;

        /// <summary>
        /// Whether a calendar can be written depends on the current security level.
        /// </summary>
        protected override bool IsWriteable(CalendarData.Calendar calendar) => calendar.IsWriteable(_securityLevel);

        protected override object[] Row(CalendarData.Calendar calendar)
        {
            // The first three values fill the three column names given to the base constructor;
            // the read level, write level and cloud flag follow.
            return new object[] { calendar.DisplayName, calendar.InstanceName, calendar.ObjectId.BuildNoMember(), calendar.SecurityLevelRead, calendar.SecurityLevelWrite, calendar.MappingCloud };
        }

        protected override void SetAccess(CalendarData.Calendar calendar, int readLevel, int writeLevel, bool cloud)
        {
            calendar.SecurityLevelRead = readLevel;
            calendar.SecurityLevelWrite = writeLevel;
            calendar.MappingCloud = cloud;
        }

        /// <summary>
        /// The calendars' warnings are reported as errors, which the main window takes.
        /// </summary>
        protected override void OnWarning(string text)
        {
            OnError(text);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the calendar (a scheduler's reference): its row is selected.
        /// </summary>
        public void Select(ObjectId objectId)
        {
            var row = _dgvObjects.Rows.Cast<DataGridViewRow>().FirstOrDefault(r =>
            {
                var cal = (CalendarData.Calendar)r.Tag;
                // Only type and unique id are compared, and an invalid id matches no row.
                return ObjectId.IsValid(objectId) && cal.ObjectId.Type == objectId.Type && cal.ObjectId.UniqueId == objectId.UniqueId;
            });
            if (ReferenceEquals(row, null))
            {
                // An unknown calendar leaves the selection as it is.
                return;
            }
            _dgvObjects.ClearSelection();
            row.Selected = true;
            Show((CalendarData.Calendar)row.Tag);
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
            if (!CanWrite(_selected))
            {
                return false;
            }
            // Any slot outside the list, including -1, falls back to the first slot of the unused
            // kind; if there is none, FindIndex gives -1 and the error below follows.
            if (slot < 0 || slot >= _rules.Count)
            {
                slot = _rules.FindIndex(r => r.Choice == CalendarData.Choice.Cal);
            }
            // The kind must equal one of ChoiceTexts exactly, so "date" gives -1 and is rejected.
            int choice = Array.IndexOf(ChoiceTexts, kind);
            if (slot < 0 || choice < 0)
            {
                OnError(slot < 0 ? "The calendar has no unused rule left." : string.Format(CultureInfo.CurrentCulture, "'{0}' is no kind of rule.", kind));
                return false;
            }
            // The old rule lets an unchanged date text keep its stored value.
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
            // Write returns null on success, so each ?? goes on only while the previous write
            // succeeded; the kind is written first and the first error text stops the chain.
            string error = Write((ushort)(MemberChoice + slot), (ushort)rule.Choice)
                ?? Write((ushort)(MemberStart + slot), rule.DateStart)
                ?? Write((ushort)(MemberEnd + slot), rule.DateEnd)
                ?? Write((ushort)(MemberWeek + slot), rule.Week);
            return Written(error);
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
            get { return _dgvObjects; }
        }

        /// <summary>
        /// A date as shown (unchanged: the old value), as yyyy-MM-dd or in the culture's form,
        /// optionally after a weekday and comma; empty or "Any": any date.
        /// </summary>
        internal static bool TryParseDate(string text, uint old, out uint value)
        {
            text = (text ?? string.Empty).Trim();
            value = old;
            // Text equal to how the stored value is shown returns that value unchanged, so a shown
            // date is accepted even if the parsers below could not read it.
            if (string.Equals(text, TimeConvert.GetBacNetDate(old), StringComparison.CurrentCulture))
            {
                return true;
            }
            // uint.MaxValue means any date; it is also what a failed parse leaves in value.
            value = uint.MaxValue;
            if (text.Length == 0 || string.Equals(text, "Any", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            // Anything before the first comma, such as a weekday name, is dropped.
            int comma = text.IndexOf(',');
            if (comma >= 0)
            {
                text = text.Substring(comma + 1).Trim();
            }
            DateTime date;
            // The invariant yyyy-MM-dd form is tried first, then the current culture's date form.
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
            // A single part is taken as the day, so "Monday" becomes "Any", "Monday", "Any".
            if (parts.Length == 1)
            {
                parts = new[] { "Any", parts[0], "Any" };
            }
            byte week, day, month;
            value = uint.MaxValue;
            // Anything other than three parts fails; each part is looked up in two lists joined
            // together, so a name from either list matches.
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
            // Names are trimmed and compared ignoring case in the current culture.
            var item = items.FirstOrDefault(i => string.Equals(i.Name.Trim(), name, StringComparison.CurrentCultureIgnoreCase));
            id = ReferenceEquals(item, null) ? (byte)0xFF : Convert.ToByte(item.Id, CultureInfo.InvariantCulture);
            // An empty part counts as found with id 0xFF, so ", Monday, " gives 0xFF for week and
            // month.
            return !ReferenceEquals(item, null) || name.Length == 0;
        }

        #endregion

        #region Display

        protected override void Show(CalendarData.Calendar calendar)
        {
            _selected = calendar;
            _rules.Clear();
            // Set before the rows are cleared, because clearing and adding rows can raise
            // SelectionChanged.
            _filling = true;
            try
            {
                _dgvRules.Rows.Clear();
                var data = ReferenceEquals(calendar, null) ? null : DataOf(calendar);
                // No data, or no calendar, leaves the list and the grid empty.
                for (int i = 0; !ReferenceEquals(data, null) && i < MaxRules; i++)
                {
                    var choice = calendar.GetValue((ushort)(MemberChoice + i), data);
                    // The first slot without a kind member ends the list, so later slots are not
                    // shown.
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
                    // A kind past the end of ChoiceTexts is shown with the last text.
                    _dgvRules.Rows.Add(ChoiceTexts[Math.Min((int)rule.Choice, ChoiceTexts.Length - 1)],
                        dated ? TimeConvert.GetBacNetDate(rule.DateStart) : string.Empty,
                        rule.Choice == CalendarData.Choice.Range ? TimeConvert.GetBacNetDate(rule.DateEnd) : string.Empty,
                        rule.Choice == CalendarData.Choice.WDay ? TimeConvert.GetBacNetWeek(rule.Week) : string.Empty);
                }
                _dgvRules.ClearSelection();
                // The edit panel is enabled only when the calendar can be written, matching the
                // check at the start of SetRule.
                _pnlEdit.Enabled = CanWrite(calendar);
            }
            finally
            {
                // Reset in finally so an exception while reading cannot leave the selection
                // handler switched off.
                _filling = false;
            }
        }

        private static uint ToUInt32(object value)
        {
            // A missing member reads as uint.MaxValue, the value TryParseDate uses for any date.
            return ReferenceEquals(value, null) ? uint.MaxValue : global::EvveDex.Functions.Int2Uint(value);
        }

        #endregion
    }
}
