/*
 * A Windows Forms grid of a text catalog read through GlobalText from TextFiles: the header entry
 * supplies the column captions and every other entry becomes one row. LoadControl rebuilds columns
 * and rows, Save turns the grid back into a dictionary for GlobalText.SaveFile, and UpdateControl
 * chains the two. Cell edits, deleted rows and renamed language headers set Modified, which raises
 * ControlModified; the _loading flag keeps filling the grid from counting as an edit.
 * GlobalTextForm hosts a control in selection mode, loads the files in OnLoad, preselects Key and
 * closes with OK once a row with a key is confirmed by the OK button or a double-click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvveDex;
using RainbowComponents;

namespace QuanoZa
{
    /// <summary>
    /// The global text catalog (key, comment and one text per language) of the text files, as a
    /// table. In EditMode texts and the names of the languages can be edited; in SelectionMode a
    /// double-click confirms the key of the row.
    /// </summary>
    public sealed class GlobalTextControl : UserControl, IModifiable
    {
        private const string PropertyCategory = "GlobalText";

        private readonly DataGridViewFiltering.DataGridViewFilter _grid = new DataGridViewFiltering.DataGridViewFilter();
        /// <summary>
        /// One reader reused by every load; its files and content are reset each time.
        /// </summary>
        private readonly GlobalText _text = new GlobalText();
        private bool _modified;
        /// <summary>
        /// True only while LoadControl fills the grid, so the CellValueChanged raised by filling
        /// does not set Modified.
        /// </summary>
        private bool _loading;

        public GlobalTextControl()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.RowHeadersWidth = 24;
            _grid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            _grid.CellValueChanged += (s, e) => { if (!_loading) Modified = true; };
            _grid.UserDeletedRow += (s, e) => Modified = true;
            _grid.CellFormatting += grid_CellFormatting;
            _grid.CellDoubleClick += grid_CellDoubleClick;
            _grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;
            _grid.ColumnHeaderMouseDoubleClick += grid_ColumnHeaderMouseDoubleClick;
            Controls.Add(_grid);
            // Starts read-only; the setter also turns adding and deleting rows on or off with
            // editing.
            EditMode = false;
            // Filtering is initialised after the grid has been set up and added.
            DataGridViewFiltering.InitFilter(_grid);
        }

        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler ControlConfirm;
        public event EventHandler<ChangeValueEventArgs> LanguageChanged;
        public event EventHandler<ErrorMessageEventArgs> ControlError;

        /// <summary>The text files; saving writes the first.</summary>
        [Category(PropertyCategory), Browsable(false)]
        public string[] TextFiles { get; set; }

        /// <summary>Column filters can be set with a right-click on the column header.</summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool EnableFilter { get; set; }

        /// <summary>Keys are shown as they are written into texts (&lt;%key%&gt;).</summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool KeyWithPattern { get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public bool EditMode
        {
            // Derived from the grid's ReadOnly; there is no separate field.
            get { return !_grid.ReadOnly; }
            set
            {
                _grid.ReadOnly = !value;
                _grid.AllowUserToAddRows = value;
                _grid.AllowUserToDeleteRows = value;
            }
        }

        /// <summary>A double-click on a row confirms its key.</summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool SelectionMode { get; set; }

        /// <summary>The folder of the icon font that the texts use.</summary>
        [Category(PropertyCategory), Browsable(false)]
        public string FontFolder { get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                var handler = ControlModified;
                if (value && !ReferenceEquals(handler, null))
                {
                    var args = new ModifiedEventArgs(true);
                    handler(this, args);
                    // The flag takes the value the handlers leave in the args, so a handler can
                    // keep the control unmodified; setting false raises nothing.
                    _modified = args.Modified;
                }
            }
        }

        /// <summary>The key of the current row; setting it moves to the row of that key.</summary>
        internal string SelectedKey
        {
            get
            {
                var row = _grid.CurrentRow;
                // Column 0 holds the key; the empty row for adding gives null.
                return ReferenceEquals(row, null) || row.IsNewRow ? null : Convert.ToString(row.Cells[0].Value);
            }
            set
            {
                // Only visible rows are searched, so a key hidden by a filter is not selected; a
                // null value matches no row, because Convert.ToString of a null cell is an empty
                // string.
                var row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !r.IsNewRow && r.Visible && string.Equals(Convert.ToString(r.Cells[0].Value), value));
                if (!ReferenceEquals(row, null))
                {
                    _grid.CurrentCell = row.Cells[0];
                }
            }
        }

        /// <summary>Reads the text files into the table.</summary>
        public void LoadControl()
        {
            // Commits a pending cell edit before the grid is cleared.
            _grid.EndEdit();
            _loading = true;
            try
            {
                _grid.Rows.Clear();
                _grid.Columns.Clear();
                if (!string.IsNullOrEmpty(FontFolder) && Directory.Exists(FontFolder))
                {
                    RainbowComponents.Functions.SetIcon(FontFolder);
                }
                _text.TextFiles = TextFiles;
                // Content is reset before reading so a read that yields nothing cannot leave the
                // previous catalog; null content is treated as empty.
                _text.Content = null;
                _text.Read();
                var content = _text.Content ?? new Dictionary<string, string[]>();
                string[] header;
                if (!content.TryGetValue(GlobalText.TextHeaderKey, out header))
                {
                    // Without a header entry only the key and comment columns exist, so no
                    // language columns are shown.
                    header = new[] { "Key", "Comment" };
                }
                foreach (var caption in header)
                {
                    _grid.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader { HeaderText = caption, SortMode = DataGridViewColumnSortMode.Automatic });
                }
                // Keeps the key column visible while scrolling through the languages.
                _grid.Columns[0].Frozen = true;
                foreach (var line in content.Where(c => c.Key != GlobalText.TextHeaderKey).Select(c => c.Value))
                {
                    // Values beyond the column count are dropped: with four captions, a line of
                    // five values loses the fifth; shorter lines leave the remaining cells empty.
                    _grid.Rows.Add(line.Take(_grid.Columns.Count).Cast<object>().ToArray());
                }
                // Reapplies the column filters to the refilled rows.
                DataGridViewFiltering.DoFilter(_grid);
                // Cleared directly, so loading raises no ControlModified.
                _modified = false;
            }
            catch (Exception ex)
            {
                // Errors are reported through ControlError instead of thrown; the grid keeps
                // whatever was filled before the failure.
                OnControlError(ex.Message);
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>
        /// Reads the text files again; with save, pending changes are written first.
        /// </summary>
        public void UpdateControl(bool save)
        {
            // Save(null) writes to the first text file; LoadControl runs whatever Save returns, so
            // the grid then shows the files' content.
            if (save && Modified)
            {
                Save(null);
            }
            LoadControl();
        }

        /// <summary>
        /// Writes the catalog into the file, or into the first text file when none is given.
        /// Rows without key are left out.
        /// </summary>
        public bool Save(string file)
        {
            _grid.EndEdit();
            if (string.IsNullOrEmpty(file))
            {
                file = ReferenceEquals(TextFiles, null) ? null : TextFiles.FirstOrDefault();
            }
            // The header entry is built from the current captions, so renamed languages are
            // written with their new names.
            var content = new Dictionary<string, string[]>
            {
                { GlobalText.TextHeaderKey, _grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray() }
            };
            foreach (var row in _grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
                var line = row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value) ?? string.Empty).ToArray();
                // Rows with a blank key are left out; a repeated key keeps the later row, e.g. two
                // rows with key "A" save only the second.
                if (!string.IsNullOrWhiteSpace(line[0]))
                {
                    content[line[0]] = line;
                }
            }
            try
            {
                // When SaveFile returns false, Modified stays set so the changes still count as
                // pending.
                if (!GlobalText.SaveFile(file, content))
                {
                    return false;
                }
                _modified = false;
                return true;
            }
            catch (Exception ex)
            {
                OnControlError(ex.Message);
                return false;
            }
        }

        /// <summary>Ends the editing and empties the table.</summary>
        public void ShutControl()
        {
            // Columns stay as they are; the flag is cleared without raising ControlModified.
            _grid.EndEdit();
            _grid.Rows.Clear();
            _modified = false;
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed text changes; the cell value keeps the plain key, so Save and
            // SelectedKey never see the pattern.
            if (KeyWithPattern && e.ColumnIndex == 0 && !string.IsNullOrEmpty(e.Value as string))
            {
                e.Value = GlobalText.CreateGlobalKey((string)e.Value);
                e.FormattingApplied = true;
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var handler = ControlConfirm;
            // Header clicks (row index -1) and the empty row for adding confirm nothing.
            if (SelectionMode && e.RowIndex >= 0 && !_grid.Rows[e.RowIndex].IsNewRow && !ReferenceEquals(handler, null))
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right-click on a header opens a filter, and only while EnableFilter is set.
            if (EnableFilter && e.Button == MouseButtons.Right)
            {
                DataGridViewFiltering.DefineFilter(_grid, e.ColumnIndex);
            }
        }

        /// <summary>In EditMode a double-click on a language header renames the language.</summary>
        private void grid_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Columns below GlobalText.StartLanguage cannot be renamed.
            if (!EditMode || e.Button != MouseButtons.Left || e.ColumnIndex < GlobalText.StartLanguage)
            {
                return;
            }
            var column = _grid.Columns[e.ColumnIndex];
            using (var form = new Form { Text = "Language", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new Size(300, 70) })
            {
                var text = new TextBox { Text = column.HeaderText, Location = new Point(10, 10), Width = 280 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 38) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 38) };
                form.Controls.AddRange(new Control[] { text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Cancel, a blank name or one equal to the current caption after trimming leaves
                // everything unchanged.
                if (form.ShowDialog(this) != DialogResult.OK || string.IsNullOrWhiteSpace(text.Text) || string.Equals(text.Text.Trim(), column.HeaderText))
                {
                    return;
                }
                // The args are built before the caption changes, so they carry both the old and
                // the new name.
                var args = new ChangeValueEventArgs(column.HeaderText, text.Text.Trim(), true);
                column.HeaderText = text.Text.Trim();
                // Modified is raised before LanguageChanged.
                Modified = true;
                var handler = LanguageChanged;
                if (!ReferenceEquals(handler, null))
                {
                    handler(this, args);
                }
            }
        }

        private void OnControlError(string text)
        {
            // Without a subscriber the error message is dropped.
            var handler = ControlError;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, new ErrorMessageEventArgs(text));
            }
        }
    }

    /// <summary>
    /// Dialog to choose a global text key from the text files, placed over the reference control.
    /// </summary>
    public sealed class GlobalTextForm : Form
    {
        /// <summary>
        /// Read-only selection with column filters; the control's text files are set in OnLoad.
        /// </summary>
        private readonly GlobalTextControl _control = new GlobalTextControl { Dock = DockStyle.Fill, SelectionMode = true, EnableFilter = true };

        public GlobalTextForm()
        {
            Text = "Global Text";
            ClientSize = new Size(800, 500);
            ShowInTaskbar = false;
            MinimizeBox = false;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            // OK has no DialogResult, so the dialog closes only when Confirm finds a key; Cancel
            // closes it directly.
            ok.Click += (s, e) => Confirm();
            panel.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(_control);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            // A double-click on a row takes the same path as the OK button.
            _control.ControlConfirm += (s, e) => Confirm();
        }

        /// <summary>The chosen key; when set before showing, its row is selected.</summary>
        public string Key { get; set; }

        public string[] TextFiles { get; set; }

        /// <summary>The control the dialog is shown over.</summary>
        public Control ReferenceControl { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!ReferenceEquals(ReferenceControl, null))
            {
                var area = ReferenceControl.RectangleToScreen(ReferenceControl.ClientRectangle);
                StartPosition = FormStartPosition.Manual;
                // Centres the dialog on the reference control in screen coordinates: an area 1000
                // wide starting at x 100 and a dialog 800 wide give x 100 + (1000 - 800) / 2 =
                // 200.
                Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
            }
            // The files are loaded on every showing, and only then can the preselected Key find
            // its row.
            _control.TextFiles = TextFiles;
            _control.LoadControl();
            _control.SelectedKey = Key;
        }

        private void Confirm()
        {
            var key = _control.SelectedKey;
            // With no key (the empty row or a blank key cell) the dialog stays open; setting
            // DialogResult closes the modal dialog.
            if (!string.IsNullOrEmpty(key))
            {
                Key = key;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
