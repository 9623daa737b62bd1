/*
 * Lets the user edit the value field of each token in a snippet address list and writes the edited
 * tokens back into the same file. OnLoad parses the file and shows one grid row per token, with
 * the token object kept in the row's Tag. grid_CellValidating checks each edit in the Value column
 * against the token's datatype. ok_Click copies the grid values into the tokens, rebuilds each
 * address line by replacing its tokens in place, and swaps those lines into the file in order,
 * keeping the file's encoding.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvveDex;

namespace QuanoZa
{
    /// <summary>
    /// Dialog that assigns the values of the tokens (&lt;#type#'comment'#additional#value#&gt;)
    /// in the address list of an HMI snippet. OK writes the values into the tokens of the file.
    /// </summary>
    public sealed class SnippetMappingForm : Form
    {
        /// <summary>
        /// Path of the snippet file; OnLoad parses it, and ok_Click reads it again and overwrites
        /// it.
        /// </summary>
        private readonly string _file;
        /// <summary>
        /// Null until OnLoad runs. Its token objects are the ones the grid rows point to through
        /// Tag, so ok_Click writes the values into the same objects it then serializes.
        /// </summary>
        private SnippetMappingFile _mapping;
        /// <summary>
        /// Rows cannot be added or deleted, so they stay one to one with the tokens parsed in
        /// OnLoad.
        /// </summary>
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            RowHeadersVisible = false
        };

        public SnippetMappingForm(string file)
        {
            _file = file;
            Text = string.Format("Snippet mapping - {0}", Path.GetFileName(file));
            ClientSize = new Size(800, 500);
            ShowInTaskbar = false;
            MinimizeBox = false;
            _grid.Columns.Add("ObjectId", "Object");
            _grid.Columns.Add("Comment", "Comment");
            _grid.Columns.Add("Type", "Datatype");
            _grid.Columns.Add("Value", "Value");
            // Columns 0 to 2 are for display only. Column 3 (Value) is the only editable one,
            // which is why validation and ok_Click use index 3.
            for (int i = 0; i < 3; i++)
            {
                _grid.Columns[i].ReadOnly = true;
            }
            _grid.CellValidating += grid_CellValidating;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Unlike Cancel, OK has no DialogResult, so the form stays open until ok_Click sets it
            // after the file is written. A refused value therefore keeps the dialog up.
            var ok = new Button { Text = "OK" };
            ok.Click += ok_Click;
            panel.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(_grid);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list is read when shown, after the caller has built it from the database.
            _mapping = new SnippetMappingFile(_file);
            // There is one row per token, not per line: a line with three tokens gives three rows
            // sharing one ObjectId.
            foreach (var line in _mapping.SnippetLines)
            {
                foreach (var token in line.SnippetTokens)
                {
                    // Type is cast to SnippetTokenDatatype only to show its description;
                    // DefaultValue fills the editable Value column.
                    int row = _grid.Rows.Add(line.ObjectId, token.Comment,
                        EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)token.Type), token.DefaultValue);
                    // Tag links the row back to its token, for validation and for ok_Click.
                    _grid.Rows[row].Tag = token;
                }
            }
        }

        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var token = _grid.Rows[e.RowIndex].Tag as SnippetMappingFile.CommunicationSnippetToken;
            // Only the Value column is checked; a row without a token in Tag passes.
            if (e.ColumnIndex != 3 || ReferenceEquals(token, null))
            {
                return;
            }
            // Convert.ToString turns a null formatted value into an empty string.
            var value = Convert.ToString(e.FormattedValue);
            int i;
            double d;
            // A '#' would split the token into extra fields when it is rebuilt, so it is refused
            // for every type. Integer values must parse as int and Float values as double, both
            // with the invariant culture. For Float, "3.5" and "1e3" pass and "3,5" fails; for
            // Integer, "1.0" and an empty value fail. Other types accept any text without '#'.
            bool valid = value.IndexOf('#') < 0
                && (token.Type != (int)SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.Integer || int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                && (token.Type != (int)SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.Float || double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d));
            _grid.Rows[e.RowIndex].ErrorText = valid ? string.Empty : string.Format("'{0}' is no valid value.", value);
            // Cancel keeps the focus in the cell until the value is corrected, and the row shows
            // the error text set above.
            e.Cancel = !valid;
        }

        /// <summary>
        /// Writes each line with the values put into its tokens; the file keeps its encoding.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell being edited, which runs validation. False means the value
            // was refused, so nothing is written.
            if (!_grid.EndEdit())
            {
                return;
            }
            // Grid values go into the tokens before any line is rebuilt; an empty cell becomes an
            // empty string.
            foreach (DataGridViewRow row in _grid.Rows)
            {
                ((SnippetMappingFile.CommunicationSnippetToken)row.Tag).DefaultValue = Convert.ToString(row.Cells[3].Value) ?? string.Empty;
            }
            // Tab-separated fields, quoted with double quotes. This one instance both builds the
            // new lines and decides below which file lines are address lines.
            var csv = new Csv { Delimiter = "\t", Quotes = "\"", Comment = "" };
            var lines = _mapping.SnippetLines.Select(line =>
            {
                // The first two tab fields are copied as they are; tokens are searched only in the
                // remaining fields, joined back with tabs.
                var fields = line.Line.Split('\t');
                var text = string.Join("\t", fields.Skip(2));
                // pos moves past each replacement. Tokens are therefore replaced in order, and a
                // repeated token text, or a new value that looks like a token, is not matched
                // twice.
                int pos = 0;
                foreach (var token in line.SnippetTokens)
                {
                    // Dropping the leading "<#" and the trailing "#>" leaves the fields, and field
                    // 3 holds the value. Example: "<#2#'Level'#a#0#>" gives 2, 'Level', a, 0; with
                    // the value 5 it becomes "<#2#'Level'#a#5#>".
                    var parts = token.Token.Substring(2, token.Token.Length - 4).Split('#');
                    parts[3] = token.DefaultValue;
                    var updated = "<#" + string.Join("#", parts) + "#>";
                    int at = text.IndexOf(token.Token, pos, StringComparison.Ordinal);
                    text = text.Remove(at, token.Token.Length).Insert(at, updated);
                    pos = at + updated.Length;
                }
                // The kept fields and the edited fields are joined again through the Csv writer,
                // which applies its quoting rules.
                return csv.BuildLine(fields.Take(2).Concat(text.Split('\t')));
            }).ToList();
            Encoding encoding;
            // The encoding is detected from a byte order mark. CurrentEncoding is set only once
            // reading has started, hence the ReadToEnd; without a mark it stays the reader's
            // default UTF-8.
            using (var reader = new StreamReader(_file, true))
            {
                reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }
            // Lines that are no address lines (fewer than three fields) stay as they are.
            var rebuilt = new System.Collections.Generic.Queue<string>(lines);
            // This relies on the file's lines with at least three fields being exactly the parsed
            // snippet lines, in the same order: each such line takes the next rebuilt line from
            // the queue.
            var output = File.ReadAllLines(_file, encoding).Select(raw => csv.ParseLine(raw).Count >= 3 ? rebuilt.Dequeue() : raw).ToList();
            File.WriteAllLines(_file, output, encoding);
            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
