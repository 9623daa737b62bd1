using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RainbowComponents
{
    /// <summary>
    /// Row filters on the columns of a grid: a row stays visible when the text of each filtered
    /// cell matches that column's pattern (* and ? wildcards, without regard to case; without
    /// wildcard the text only has to contain the pattern).
    /// </summary>
    public static class DataGridViewFiltering
    {
        /// <summary>
        /// Grid that keeps the filter pattern of each column and marks filtered column headers.
        /// </summary>
        public class DataGridViewFilter : DataGridView
        {
            internal readonly Dictionary<int, string> Filters = new Dictionary<int, string>();

            protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
            {
                base.OnCellPainting(e);
                if (e.RowIndex == -1 && e.ColumnIndex >= 0 && Filters.ContainsKey(e.ColumnIndex))
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    // A small funnel at the right edge shows that the column is filtered.
                    var r = e.CellBounds;
                    int x = r.Right - 12, y = r.Top + (r.Height - 8) / 2;
                    e.Graphics.FillPolygon(Brushes.SteelBlue, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 5, y + 4), new Point(x + 5, y + 8), new Point(x + 3, y + 8), new Point(x + 3, y + 4) });
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Text column whose header shows the filter mark of the grid.
        /// </summary>
        public class DataGridViewTextBoxColumnWithSpecialColumnHeader : DataGridViewTextBoxColumn
        {
        }

        /// <summary>
        /// Starts the grid without any filter.
        /// </summary>
        public static void InitFilter(DataGridViewFilter grid)
        {
            grid.Filters.Clear();
            DoFilter(grid);
        }

        /// <summary>
        /// Asks for the pattern of the column and filters the rows with it; an empty answer clears
        /// the column's filter.
        /// </summary>
        public static void DefineFilter(DataGridViewFilter grid, int column)
        {
            if (column < 0 || column >= grid.Columns.Count)
            {
                return;
            }
            string current;
            grid.Filters.TryGetValue(column, out current);
            string pattern = AskPattern(grid, grid.Columns[column].HeaderText, current);
            if (pattern == null)
            {
                return;
            }
            if (pattern.Length == 0)
            {
                grid.Filters.Remove(column);
            }
            else
            {
                grid.Filters[column] = pattern;
            }
            DoFilter(grid);
        }

        /// <summary>
        /// Removes the filter of the column; with refresh the rows are filtered again at once.
        /// </summary>
        public static void ClearFilter(DataGridViewFilter grid, bool refresh, int column)
        {
            grid.Filters.Remove(column);
            if (refresh)
            {
                DoFilter(grid);
            }
        }

        /// <summary>
        /// Shows the rows that match every column filter and hides the others.
        /// </summary>
        public static void DoFilter(DataGridViewFilter grid)
        {
            var filters = grid.Filters.Where(f => f.Key < grid.Columns.Count).Select(f => new { f.Key, Match = Matcher(f.Value) }).ToList();
            // The grid refuses to hide the row that holds the current cell.
            grid.CurrentCell = null;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                row.Visible = filters.All(f => f.Match(Convert.ToString(row.Cells[f.Key].FormattedValue) ?? string.Empty));
            }
            grid.Invalidate();
        }

        internal static Func<string, bool> Matcher(string pattern)
        {
            if (pattern.IndexOfAny(new[] { '*', '?' }) < 0)
            {
                return text => text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            var regex = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return regex.IsMatch;
        }

        private static string AskPattern(IWin32Window owner, string column, string current)
        {
            using (var form = new Form
            {
                Text = string.Format("Filter: {0}", column),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(300, 70)
            })
            {
                var text = new TextBox { Text = current ?? string.Empty, Location = new Point(10, 10), Width = 280 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 38) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 38) };
                form.Controls.AddRange(new Control[] { text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK ? text.Text.Trim() : null;
            }
        }
    }
}
