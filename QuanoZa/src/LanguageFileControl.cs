using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvveDex;
using RainbowComponents;

namespace QuanoZa
{
    /// <summary>
    /// Editor of a language file: a UTF-16 tab-separated table whose rows hold two key columns
    /// followed by one text column per language. Lines starting with '#' are kept as they are.
    /// </summary>
    public abstract class LanguageFileControl : UserControl, IModifiable
    {
        private const string PropertyCategory = "Language";
        protected const int KeyColumns = 2;

        protected readonly DataGridViewFiltering.DataGridViewFilter Grid = new DataGridViewFiltering.DataGridViewFilter();
        private readonly Csv _csv = new Csv { Delimiter = "\t", Quotes = "\"", Comment = "", Space = "" };
        private readonly List<string> _comments = new List<string>();
        private string[] _headerRow;
        private bool _modified;
        private bool _loading;

        protected LanguageFileControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.AllowUserToAddRows = true;
            Grid.AllowUserToDeleteRows = true;
            Grid.RowHeadersWidth = 24;
            Grid.CellValueChanged += (s, e) => { if (!_loading) Modified = true; };
            Grid.UserDeletedRow += (s, e) => Modified = true;
            Grid.ColumnHeaderMouseClick += (s, e) => { if (e.Button == MouseButtons.Right) DataGridViewFiltering.DefineFilter(Grid, e.ColumnIndex); };
            Controls.Add(Grid);
            DataGridViewFiltering.InitFilter(Grid);
        }

        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ErrorMessageEventArgs> ControlError;

        /// <summary>The language file.</summary>
        [Category(PropertyCategory), Browsable(false)]
        public string LangFile { get; set; }

        /// <summary>The names of the language columns, in file order.</summary>
        [Category(PropertyCategory), Browsable(false)]
        public string[] Languages { get; set; }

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
                    _modified = args.Modified;
                }
            }
        }

        /// <summary>True when the first line of the file names the columns.</summary>
        protected abstract bool HasHeaderRow { get; }

        /// <summary>The captions of the two key columns when the file gives none.</summary>
        protected abstract string[] KeyCaptions { get; }

        /// <summary>
        /// Builds the columns: the two key columns and one per language. Columns that a loaded
        /// row needs beyond these stay.
        /// </summary>
        public void UpdateHeader()
        {
            var captions = (ReferenceEquals(_headerRow, null) ? KeyCaptions : _headerRow.Take(KeyColumns).ToArray())
                .Concat(Languages ?? new string[0]).ToArray();
            while (Grid.Columns.Count < captions.Length)
            {
                Grid.Columns.Add(new DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader { SortMode = DataGridViewColumnSortMode.Automatic });
            }
            for (int i = 0; i < Grid.Columns.Count; i++)
            {
                Grid.Columns[i].HeaderText = i < captions.Length ? captions[i] : string.Format("{0}", i + 1);
                Grid.Columns[i].Frozen = i < KeyColumns;
            }
        }

        /// <summary>
        /// Reads the language file into the table; the icon font of FontFolder is loaded first.
        /// </summary>
        public void LoadFile()
        {
            Grid.EndEdit();
            Grid.Rows.Clear();
            _comments.Clear();
            _headerRow = null;
            if (string.IsNullOrEmpty(LangFile) || !File.Exists(LangFile))
            {
                return;
            }
            if (!string.IsNullOrEmpty(FontFolder) && Directory.Exists(FontFolder))
            {
                RainbowComponents.Functions.SetIcon(FontFolder);
            }
            _loading = true;
            try
            {
                var rows = new List<string[]>();
                foreach (var line in File.ReadAllLines(LangFile, Encoding.Unicode).Where(l => l.Length > 0))
                {
                    if (line[0] == Csv.CsvComment)
                        _comments.Add(line);
                    else if (HasHeaderRow && ReferenceEquals(_headerRow, null))
                        _headerRow = _csv.ParseLine(line).ToArray();
                    else
                        rows.Add(_csv.ParseLine(line).ToArray());
                }
                UpdateHeader();
                int width = rows.Select(r => r.Length).DefaultIfEmpty(0).Max();
                if (width > Grid.Columns.Count)
                {
                    Grid.ColumnCount = width;
                    UpdateHeader();
                }
                foreach (var row in rows)
                {
                    Grid.Rows.Add(row.Cast<object>().ToArray());
                }
                DataGridViewFiltering.DoFilter(Grid);
                _modified = false;
            }
            catch (Exception ex)
            {
                OnControlError(ex.Message);
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>Writes the table back into the language file.</summary>
        public bool Save()
        {
            Grid.EndEdit();
            try
            {
                var lines = new List<string>(_comments);
                if (!ReferenceEquals(_headerRow, null))
                {
                    lines.Add(_csv.BuildLine(_headerRow.Take(KeyColumns).Concat(Languages ?? _headerRow.Skip(KeyColumns))));
                }
                lines.AddRange(Rows().Select(r => _csv.BuildLine(r)));
                File.WriteAllLines(LangFile, lines, Encoding.Unicode);
                _modified = false;
                return true;
            }
            catch (Exception ex)
            {
                OnControlError(ex.Message);
                return false;
            }
        }

        /// <summary>Ends the editing of the table.</summary>
        public void Stop()
        {
            Grid.EndEdit();
        }

        /// <summary>The row whose first cell is the id, or null.</summary>
        public string[] GetContent(string id)
        {
            return Rows().FirstOrDefault(r => string.Equals(r[0], id, StringComparison.Ordinal));
        }

        /// <summary>Replaces the row whose first cell is the id, or adds it.</summary>
        public void SetContent(string id, string[] content)
        {
            var row = Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !r.IsNewRow && string.Equals(Convert.ToString(r.Cells[0].Value), id, StringComparison.Ordinal));
            if (content.Length > Grid.Columns.Count)
            {
                Grid.ColumnCount = content.Length;
                UpdateHeader();
            }
            if (ReferenceEquals(row, null))
            {
                Grid.Rows.Add(content.Cast<object>().ToArray());
            }
            else
            {
                for (int i = 0; i < Grid.Columns.Count; i++)
                {
                    row.Cells[i].Value = i < content.Length ? content[i] : string.Empty;
                }
            }
            Modified = true;
        }

        protected IEnumerable<string[]> Rows()
        {
            return Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value) ?? string.Empty).ToArray());
        }

        protected void OnControlError(string text)
        {
            var handler = ControlError;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, new ErrorMessageEventArgs(text));
            }
        }
    }

    /// <summary>
    /// The language table of an HMI database (*_Lang.csv): text id, then the texts per language;
    /// its first line names the columns.
    /// </summary>
    public sealed class HmiLanguageControl : LanguageFileControl
    {
        protected override bool HasHeaderRow { get { return true; } }

        protected override string[] KeyCaptions { get { return new[] { "Id", "Text" }; } }
    }

    /// <summary>
    /// A mapping language file: object and member (or object type and member), then the names
    /// per language. Double-clicking a row of an object file selects its object.
    /// </summary>
    public sealed class MappingEditControl : LanguageFileControl
    {
        private readonly HelpProviderEx _help = new HelpProviderEx();

        public MappingEditControl()
        {
            Grid.CellDoubleClick += Grid_CellDoubleClick;
            _help.SetShowHelp(this, true);
        }

        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        /// <summary>Texts can be edited; otherwise the table is read-only.</summary>
        [Browsable(false)]
        public bool EditMode
        {
            get { return !Grid.ReadOnly; }
            set
            {
                Grid.ReadOnly = !value;
                Grid.AllowUserToAddRows = value;
                Grid.AllowUserToDeleteRows = value;
            }
        }

        /// <summary>The file lists members (object type, member) instead of objects.</summary>
        [Browsable(false)]
        public bool UseMember { get; set; }

        [Browsable(false)]
        public string HelpNamespace
        {
            get { return _help.HelpNamespace; }
            set { _help.HelpNamespace = value; }
        }

        protected override bool HasHeaderRow { get { return false; } }

        protected override string[] KeyCaptions { get { return UseMember ? new[] { "Type", "Member" } : new[] { "Object", "Member" }; } }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var handler = ObjectIdSelect;
            if (UseMember || e.RowIndex < 0 || Grid.Rows[e.RowIndex].IsNewRow || ReferenceEquals(handler, null))
                return;
            var objectId = new ObjectId(Convert.ToString(Grid.Rows[e.RowIndex].Cells[0].Value));
            if (objectId.Valid)
            {
                handler(this, new ObjectId.ObjectEventArgs(objectId));
            }
        }
    }
}
