/*
 * Edits snippet token values stored in a SQL Server Compact database and writes a mapping file
 * from them. Start opens the database under the project's Input directory and fills the grid with
 * one row per token of the lines that belong to DatabaseId; the row Tag holds the line and the
 * address cell Tag holds the token, and every edit handler reads the token back from there. Cell
 * edits, inherit, copy and auto numbering change the token, update it in the database at once and
 * set Modified, which can raise ControlModified. Save rebuilds the reference file's lines with the
 * tokens substituted and writes them to MappingFile, and Stop closes the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvveDex;
using RainbowComponents;

namespace QuanoZa
{
    public partial class CcmSnippetControl : UserControl, IModifiable
    {
        #region Constants

        /// <summary>
        /// Category under which the public properties are grouped in a property grid; all of them
        /// are also hidden from it by Browsable(false).
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Matches the trailing run of digits of a value: "Valve12" matches on "12", "Valve" does
        /// not match. Used both to validate the string-with-integer type and to find the part that
        /// auto numbering replaces.
        /// </summary>
        private const string RegexToMatchDatatype4 = @"\d+$";
        #endregion        
        #region Private fields

        /// <summary>
        /// Shared log; every message from this control is written with the control's Text as its
        /// source.
        /// </summary>
        private readonly LogWriter _log = LogWriter.GetInstance();

        /// <summary>
        /// Index of the column last clicked by header click, content click or mouse down; -1 means
        /// none yet. Sorting and filtering act on this column, so the context menu works on the
        /// column the user clicked.
        /// </summary>
        private int _curColumn = -1;

        /// <summary>
        /// Project's Input directory, or empty when no project directory was given; both the
        /// database file and the relative reference file path are resolved against it.
        /// </summary>
        private string _inputDir = string.Empty;

        /// <summary>
        /// Address cell style for a token with an assigned value.
        /// </summary>
        private readonly DataGridViewCellStyle _cellAssignedStyle = new DataGridViewCellStyle { ForeColor = Color.Black };
        /// <summary>
        /// Address cell style for a token that still uses its default value.
        /// </summary>
        private readonly DataGridViewCellStyle _cellUnassignedStyle =
            new DataGridViewCellStyle { ForeColor = Color.DimGray };
        /// <summary>
        /// Style applied to every cell of a row whose token is unassigned and has a blank default,
        /// so such rows stand out as having no usable value.
        /// </summary>
        private readonly DataGridViewCellStyle _cellUnassignedAndNoDefaultValueStyle =
            new DataGridViewCellStyle { ForeColor = RainbowComponents.Definitions.NotFoundColor };

        #endregion

        #region Construction

        /// <summary>
        /// Builds the grid, gives the default column its dim style and hooks the grid into the
        /// filtering component before any data is loaded.
        /// </summary>
        public CcmSnippetControl()
        {
            InitializeComponent();
            colDefault.DefaultCellStyle = _cellUnassignedStyle;
            DataGridViewFiltering.InitFilter(dgvAddressResolvingEditor);
            // Mono's DataGridView never raises CellParsing: there a changed edit reaches its
            // handler when the cell is validated.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // The handler compares the edited text with the committed text and only forwards a
                // real change, so merely leaving a cell does not write to the database.
                dgvAddressResolvingEditor.CellValidated += (s, e) =>
                {
                    DataGridViewCell cell = dgvAddressResolvingEditor[e.ColumnIndex, e.RowIndex];
                    if (!Equals(cell.EditedFormattedValue, cell.FormattedValue))
                        dgvAddressResolvingEditor_CellParsing(s, new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, null, typeof(string), null));
                };
            }
        }
        #endregion
        #region Public properties

        /// <summary>
        /// Path of the mapping file that Save overwrites.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string MappingFile
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only: stores the Input subdirectory of the given path. A null or blank value
        /// leaves the input directory empty, so the database file name becomes relative to the
        /// working directory.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public string ProjectDirectory
        {
            set
            {
                _inputDir = string.IsNullOrWhiteSpace(value) ? string.Empty : Path.Combine(value, @"Input");
            }
        }

        /// <summary>
        /// Setting true goes through OnControlModified, where a subscriber may turn the flag back
        /// to false; setting false is stored without raising the event.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                _modified = OnControlModified(value);
            }
        }

        /// <summary>
        /// Id of the mapping whose lines and tokens the editor loads and Save writes; it has to be
        /// set before Start and Save.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public int DatabaseId
        {
            get;
            set;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Instanziiert die Server Datenbank (*.sdf).
        /// Ist die Datenbank nicht vorhanden wird diese angelegt.
        /// </summary>
        private void SetDatabase()
        {
            // The creation script is looked up in the template directory; the database file itself
            // lives in the Input directory.
            string templateFilename = Path.Combine(ProjectInfo.TemplateDirectory, "CCMSnippet_Create.sqlce");
            string databaseFilename = Path.Combine(_inputDir, "CCMSnippet.sdf");

            // Datenbank anheften
            _dbConUsr = new DatabaseProvider(databaseFilename, false, false, templateFilename, dbCon_InfoMessage);
        }

        /// <summary>
        /// Closes and disposes the connection and clears the field, so a second call does nothing
        /// and Save afterwards returns false.
        /// </summary>
        private void ReleaseDatabase()
        {
            if (!ReferenceEquals(_dbConUsr, null))
            {
                _dbConUsr.Close();
                _dbConUsr.Dispose();
                _dbConUsr = null;
            }
        }

        /// <summary>
        /// Öffnet die Editor Control und läd die Daten.
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            // Opens the database before FillEditor, which queries it, and filters only after the
            // rows exist so the current filter applies to fresh data.
            SetDatabase();

            FillEditor();
            DataGridViewFiltering.DoFilter(dgvAddressResolvingEditor);
            // True only when the database was opened writable; callers can use a false result to
            // treat the editor as read-only.
            return !_dbConUsr.IsOpenReadOnly();
        }

        /// <summary>
        /// Gibt die Datenbank frei.
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            // Always reports success; releasing an editor that was never started is a no-op.
            ReleaseDatabase();
            return true;
        }

        /// <summary>
        /// Schreibt die Mapping-Datei mit den zugewiesenen Werten.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Stays false only when no open database exists; once the database is open the method
            // returns true even when generation is cancelled and only a warning is logged.
            bool ret = false;

            if (!ReferenceEquals(_dbConUsr, null) && _dbConUsr.IsOpen())
            {

                // Loads all tokens once and filters them per line in memory instead of querying
                // per line.
                CcmSnippetData.Mapping dbComMapping = CcmSnippetData.Mapping.GetById(_dbConUsr, DatabaseId);
                CcmSnippetData.Snippettoken[] dbSnippetLineTokens = CcmSnippetData.Snippettoken.GetAll(_dbConUsr);

                if (!ReferenceEquals(dbComMapping, null) && !ReferenceEquals(dbSnippetLineTokens, null))
                {
                    // original Referenz einlesen, um die Zeile und die einzelenen Sniplerts zu prüfen
                    string refFile = PathEx.GetAbsolutePathFromRelative(dbComMapping.OriginalFilename, _inputDir);
                    // A missing reference file aborts before MappingFile is opened, so an existing
                    // mapping file is left untouched in that case.
                    if (File.Exists(refFile))
                    {
                        // Overwrites the mapping file in UTF-16 (Encoding.Unicode); every line is
                        // written in the order of the reference file.
                        using (StreamWriter writer = new StreamWriter(MappingFile, false, Encoding.Unicode, 4096))
                        {
                            SnippetMappingFile origMappingFile = new SnippetMappingFile(refFile);

                            // The reference file drives the output: its lines are matched to
                            // database lines by mapping id and object id, so database lines with
                            // no counterpart in the file are never written.
                            foreach (SnippetMappingFile.CommunicationSnippetLine origCom in origMappingFile.SnippetLines)
                            {
                                // Jede Line Überprüfen / prüfen ob weitere Einträge vorhanden sind
                                CcmSnippetData.Snippetline[] dbSnpLines = CcmSnippetData.Snippetline.GetAllByMappingIdObjectId(_dbConUsr, dbComMapping.Id, origCom.ObjectId);
                                // One reference line can match several database lines; each one
                                // produces its own output line from the same original text.
                                if (dbSnpLines.Length > 0)
                                {
                                    foreach (CcmSnippetData.Snippetline dbComLine in dbSnpLines)
                                    {
                                        int lineId = dbComLine.Id;
                                        IEnumerable<CcmSnippetData.Snippettoken> dbSnippetLineTokens1 =
                                            dbSnippetLineTokens.Where(token => token.IdSnippetline == lineId);
                                        string curline = origCom.Line;
                                        // A line is written only when every token of the reference
                                        // line has a database token with the same text (ordinal
                                        // compare). Example: tokens "A" and "B" with only "A" in
                                        // the database drop the line, since All stops at the first
                                        // missing token.
                                        if (origCom.SnippetTokens.All(
                                            fileLineToken =>
                                            {
                                                CcmSnippetData.Snippettoken dbToken = dbSnippetLineTokens1.FirstOrDefault(
                                                    elem => 0 == string.CompareOrdinal(elem.Token, fileLineToken.Token));
                                                if (!ReferenceEquals(null, dbToken))
                                                {
                                                    // Assigned tokens contribute their assigned value,
                                                    // all others their default; every occurrence of the
                                                    // token text in the line is replaced.
                                                    string tokenVal = dbToken.Assigned ? dbToken.AssignedValue : dbToken.DefaultValue;
                                                    curline = curline.Replace(fileLineToken.Token, tokenVal);
                                                    return true;
                                                }
                                                return false;
                                            }
                                            ))
                                        {
                                            writer.WriteLine(curline);
                                        }
                                    }

                                }
                                else
                                {
                                    // Lines of the reference file that have no database entry are
                                    // skipped with a warning instead of stopping the whole save.
                                    _log.WriteLog(string.Format("The line with: ObjectID = '{0}', CommunicationType = '0x{1:X04}',Communicationstring = '{2}' is not in the database. Line will be skipped.", origCom.ObjectId, origCom.CommunicationType, origCom.CommunicationString), LogLevel.Warn, Text);
                                }
                            }
                        }
                    }
                    else
                    {
                        _log.WriteLog(string.Format("Reference filename '{0}' could not be found. Generation cancelled!", refFile), LogLevel.Warn, Text);
                    }
                }
                else
                {
                    _log.WriteLog(string.Format("Mapping can not be found in the database. Generation cancelled!"), LogLevel.Warn, Text);
                }
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the grid from the database, so Reload discards the grid state but keeps every
        /// value already written by the edit handlers.
        /// </summary>
        private void FillEditor()
        {
            dgvAddressResolvingEditor.Rows.Clear();

            CcmSnippetData.Snippetline[] dbComMappingLines = CcmSnippetData.Snippetline.GetAllByIdMapping(_dbConUsr, DatabaseId);
            CcmSnippetData.Snippettoken[] dbSnippetLineTokens = CcmSnippetData.Snippettoken.GetAll(_dbConUsr);

            // Produces one grid row per token, not per line; a line with three tokens yields three
            // rows that share the same row Tag and object id.
            foreach (CcmSnippetData.Snippetline dbComLine in dbComMappingLines)
            {
                int lineId = dbComLine.Id;
                IEnumerable<CcmSnippetData.Snippettoken> dbSnippetTokens = dbSnippetLineTokens.Where(tok => tok.IdSnippetline == lineId);
                foreach (CcmSnippetData.Snippettoken dbToken in dbSnippetTokens)
                {
                    int r = dgvAddressResolvingEditor.Rows.Add();
                    DataGridViewRow curRow = dgvAddressResolvingEditor.Rows[r];
                    // The row Tag keeps the line and the address cell Tag keeps the token; the
                    // edit, copy, inherit and auto numbering handlers depend on the token being in
                    // that cell.
                    curRow.Tag = dbComLine;
                    curRow.Cells[colObject.Index].Value = dbComLine.ObjectId;
                    curRow.Cells[colObject.Index].ToolTipText = dbToken.Additional;
                    curRow.Cells[colComment.Index].Value = dbToken.Comment;
                    curRow.Cells[colComment.Index].ToolTipText = dbToken.Additional;
                    // Shows what Save would use: the assigned value when assigned, otherwise the
                    // default.
                    curRow.Cells[colAddress.Index].Value = dbToken.Assigned
                                                               ? dbToken.AssignedValue
                                                               : dbToken.DefaultValue;
                    curRow.Cells[colAddress.Index].ToolTipText = dbToken.Additional;
                    curRow.Cells[colAddress.Index].Tag = dbToken;
                    curRow.Cells[colDefault.Index].Value = dbToken.DefaultValue;
                    curRow.Cells[colDefault.Index].ToolTipText = dbToken.Additional;
                    curRow.Cells[colAssigned.Index].Value = dbToken.Assigned;
                    curRow.Cells[colAssigned.Index].ToolTipText = dbToken.Additional;
                    curRow.Cells[colInputtype.Index].Value =
                        EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)dbToken.Type);
                    curRow.Cells[colInputtype.Index].ToolTipText = dbToken.Additional;
                    // Assigned wins over the empty-default case; only an unassigned token with a
                    // blank default colours the whole row.
                    if (dbToken.Assigned)
                    {
                        curRow.Cells[colAddress.Index].Style = _cellAssignedStyle;
                    }
                    else if(string.IsNullOrWhiteSpace(dbToken.DefaultValue))
                    {
                        SetCellsStyle(_cellUnassignedAndNoDefaultValueStyle, curRow.Index);    
                    }
                    else
                    {
                        curRow.Cells[colAddress.Index].Style = _cellUnassignedStyle;
                    }
                    // The check always uses the stored assigned value, even for an unassigned row
                    // where the default is displayed, so such a row is flagged only by what is
                    // stored as its assigned value.
                    bool isvalid = IsSnippetTokenInputValueValid(dbToken, dbToken.AssignedValue);
                    if (!isvalid)
                    {
                        curRow.Cells[colAddress.Index].ErrorText = string.Format(
                            "Given value '{0}' is not of type {1}", dbToken.AssignedValue,
                            EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)dbToken.Type));
                    }
                }
            }
        }

        /// <summary>
        /// Applies one style to every cell of a row; an index outside the grid is ignored.
        /// </summary>
        private void SetCellsStyle(DataGridViewCellStyle cellStyle, int rowIndex)
        {
            if ((rowIndex >= 0) && (rowIndex < dgvAddressResolvingEditor.Rows.Count))
            {
                DataGridViewRow currentRow = dgvAddressResolvingEditor.Rows[rowIndex];
                for (int i = 0; i < currentRow.Cells.Count; ++i)
                {
                    currentRow.Cells[i].Style = cellStyle;
                }
            }
        }
        #endregion
        #region Event Handlers
        #region Database Event Handlers

        /// <summary>
        /// Forwards the database's informational messages to the log at Info level.
        /// </summary>
        private void dbCon_InfoMessage(object sender, SqlCeInfoMessageEventArgs e)
        {
            _log.WriteLog(e.Message, LogLevel.Info, Text);
        }
        #endregion
        #region View Event Handlers

        /// <summary>
        /// Remembers the header column so the following sort or filter command from the context
        /// menu acts on it.
        /// </summary>
        private void dgvAddressResolvingEditor_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            _curColumn = e.ColumnIndex;
        }

        private void dgvAddressResolvingEditor_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            _curColumn = e.ColumnIndex;
        }

        /// <summary>
        /// A right click on a data row moves the current cell to that row's address column, so Edit
        /// and the context menu work on the clicked row.
        /// </summary>
        private void dgvAddressResolvingEditor_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            _curColumn = e.ColumnIndex;
            if ((e.RowIndex >= 0) && (e.RowIndex < dgvAddressResolvingEditor.Rows.Count) && (e.Button == MouseButtons.Right))
            {
                DataGridViewRow curRow = dgvAddressResolvingEditor.Rows[e.RowIndex];
                var selectedRows = dgvAddressResolvingEditor.SelectedRows;
                // Whether the clicked row was part of the selection before the click decides below
                // whether a multi-row selection survives the right click.
                bool alreadyMarked = false;

                for (int i = 0; i < selectedRows.Count; i++)
                {
                    if (e.RowIndex == selectedRows[i].Index)
                    {
                        alreadyMarked = true;
                    }
                }

                dgvAddressResolvingEditor.CurrentCell = curRow.Cells[colAddress.Index];
                // If the clicked row was already selected, the earlier selection is restored so a
                // context menu action covers all of it; otherwise those rows are deselected.
                for (int i = 0; i < selectedRows.Count; i++)
                {
                    dgvAddressResolvingEditor.Rows[selectedRows[i].Index].Selected = alreadyMarked;        
                }
            }
        }

        /// <summary>
        /// Applies the text just typed into the address cell to every visible selected row, so one
        /// edit can assign the same value to many tokens; rows hidden by the filter are left alone.
        /// </summary>
        private void dgvAddressResolvingEditor_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // The typed text is read from the edited row's address cell, the only editable column,
            // rather than from the event arguments, which the Mono path passes as null.
            var parsedValue = (string)dgvAddressResolvingEditor.Rows[e.RowIndex].Cells[colAddress.Index].EditedFormattedValue;
            var selectedRows = dgvAddressResolvingEditor.SelectedRows.Cast<DataGridViewRow>();

            foreach (var currentRow in selectedRows)
            {
                if (currentRow.Visible)
                {
                    var token = (CcmSnippetData.Snippettoken)currentRow.Cells[colAddress.Index].Tag;

                    if (!ReferenceEquals(null, token))
                    {
                        // Each row validates the text against its own token type, so in a mixed
                        // selection some rows can take the value while others only get an error
                        // mark.
                        var isvalid = IsSnippetTokenInputValueValid(token, parsedValue);

                        if (isvalid)
                        {
                            currentRow.Cells[colAddress.Index].ErrorText = string.Empty;
                            token.AssignedValue = parsedValue;
                            token.Assigned = true;
                            currentRow.Cells[colAddress.Index].Value = parsedValue;
                            // Resets the row to its default style first, clearing the no-default
                            // colouring, then marks the address cell as assigned.
                            SetCellsStyle(currentRow.DefaultCellStyle, currentRow.Index);
                            currentRow.Cells[colAddress.Index].Style = _cellAssignedStyle;
                            currentRow.Cells[colAssigned.Index].Value = token.Assigned;
                            // Writes the token immediately; Save later reads the database, not the
                            // grid.
                            token.Update(_dbConUsr);

                            Modified = true;
                        }
                        else
                        {
                            currentRow.Cells[colAddress.Index].ErrorText = string.Format("Given value '{0}' is not of type {1}",
                                parsedValue, EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)token.Type));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether an given input value is valid for its type.
        /// </summary>
        /// <param name="snippetLineToken">The token of the curent snippetline.</param>
        /// <param name="inputValue">The input value of the curent cell.</param>
        /// <returns></returns>
        private bool IsSnippetTokenInputValueValid(CcmSnippetData.Snippettoken snippetLineToken, string inputValue)
        {
            // Types without a case here, including any not listed, accept every value.
            var ret = true;

            switch (snippetLineToken.Type)
            {
                case (int)SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.Integer:
                    int val = 0;
                    // Integer and float use the project's own conversion helpers, so which formats
                    // count as valid (for example hex or separators) is decided there.
                    ret = ConvertString.ToInt32(inputValue, ref val);
                    break;
                case (int)SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.Float:
                    float value;
                    ret = ConvertString.ToSingle(inputValue, out value);
                    break;
                case (int)SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.StringWithIntegerAtTheEnd:
                    // Accepts any text that ends in at least one digit: "Pump3" passes, "Pump" and
                    // "3a" fail.
                    if (!Regex.IsMatch(inputValue, RegexToMatchDatatype4))
                    {
                        ret = false;
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// A double click anywhere in a data row starts editing the address cell of that row;
        /// header double clicks have row index -1 and are ignored.
        /// </summary>
        private void dgvAddressResolvingEditor_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewRow curRow = dgvAddressResolvingEditor.Rows[e.RowIndex];
                dgvAddressResolvingEditor.CurrentCell = curRow.Cells[colAddress.Index];
                dgvAddressResolvingEditor.BeginEdit(false);
            }
        }
        #endregion
        #region Context menu Event Handlers

        /// <summary>
        /// Updates the menu just before it opens: sort checks follow the grid's current sort order,
        /// and editing commands need a current row, a selection and no cell already being edited.
        /// </summary>
        private void ctxAddressResolving_Opening(object sender, CancelEventArgs e)
        {
            mnuSortDescending.Checked = (dgvAddressResolvingEditor.SortOrder == SortOrder.Descending);
            mnuSortAscending.Checked = (dgvAddressResolvingEditor.SortOrder == SortOrder.Ascending);

            DataGridViewRow curRow = dgvAddressResolvingEditor.CurrentRow;
            bool selected = (curRow != null) && (dgvAddressResolvingEditor.SelectedRows.Count > 0) &&
                            !curRow.Cells[colAddress.Index].IsInEditMode;
            
            mnuEdit.Enabled = selected;
            mnuInherit.Enabled = selected;
            mnuCopy.Enabled = selected;

            // Auto numbering needs at least two visible selected rows of one token type. Example:
            // three rows of type Integer enable it, while adding one Float row disables it.
            var visibleSelectedRows = dgvAddressResolvingEditor.SelectedRows.Cast<DataGridViewRow>().Where(row => row.Visible).ToArray();
            bool isvalid = (visibleSelectedRows.Length > 1);
            if(isvalid)
            {
                var commonToken = (CcmSnippetData.Snippettoken) visibleSelectedRows[0].Cells[colAddress.Index].Tag;
                var curType = (SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)(commonToken).Type;
                foreach (var row in visibleSelectedRows)
                {
                    commonToken = (CcmSnippetData.Snippettoken)row.Cells[colAddress.Index].Tag;
                    if (curType != (SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)commonToken.Type)
                    {
                        isvalid = false;
                        break;
                    }
                }
            }
            mnuAutoNumbering.Enabled = isvalid;
            
        }

        /// <summary>
        /// Sorts the current column descending.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSortDescending_Click(object sender, EventArgs e)
        {
            // Only a column index set by an earlier click is used, and only columns of the
            // filtering component's column type can be sorted; for any other column the cast gives
            // null and nothing happens.
            if ((_curColumn >= 0) && (_curColumn < dgvAddressResolvingEditor.Columns.Count))
            {
                DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader curColumn = dgvAddressResolvingEditor.Columns[_curColumn] as DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader;
                if (!ReferenceEquals(curColumn, null))
                {
                    dgvAddressResolvingEditor.Sort(curColumn, ListSortDirection.Descending);
                }
            }
        }

        /// <summary>
        /// Sorts the current column ascending.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSortAscending_Click(object sender, EventArgs e)
        {
            if ((_curColumn >= 0) && (_curColumn < dgvAddressResolvingEditor.Columns.Count))
            {
                DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader curColumn = dgvAddressResolvingEditor.Columns[_curColumn] as DataGridViewFiltering.DataGridViewTextBoxColumnWithSpecialColumnHeader;
                if (!ReferenceEquals(curColumn, null))
                {
                    dgvAddressResolvingEditor.Sort(curColumn, ListSortDirection.Ascending);
                }
            }
        }

        /// <summary>
        /// Context menu element to define filters for different columns.
        /// </summary>
        private void mnuDefineFilter_Click(object sender, EventArgs e)
        {
            // The filter is defined for the column last clicked; _curColumn may still be -1 here,
            // and the filtering component receives it unchanged.
            DataGridViewFiltering.DefineFilter(dgvAddressResolvingEditor, _curColumn);
        }

        /// <summary>
        /// Context menu element clear filters for the selected column.
        /// </summary>
        private void mnuClearFilter_Click(object sender, EventArgs e)
        {
            // Clears the filter of the column last clicked; the second argument is passed through
            // to the filtering component.
            DataGridViewFiltering.ClearFilter(dgvAddressResolvingEditor, true, _curColumn);
        }

        /// <summary>
        /// Reloads the rows from the database with F5 as shortcut.
        /// </summary>
        private void mnuReload_Click(object sender, EventArgs e)
        {
            FillEditor();
        }

        /// <summary>
        /// Inherit makes the token fall back to its default: the assigned value is overwritten with
        /// the default and the token is marked unassigned, for every visible selected row.
        /// </summary>
        private void mnuInherit_Click(object sender, EventArgs e)
        {
            var selectedRows = dgvAddressResolvingEditor.SelectedRows.Cast<DataGridViewRow>();

            foreach (var currentRow in selectedRows)
            {
                if (currentRow.Visible)
                {
                    var token = (CcmSnippetData.Snippettoken)currentRow.Cells[colAddress.Index].Tag;

                    if (!ReferenceEquals(null, token))
                    {
                        token.AssignedValue = token.DefaultValue;
                        token.Assigned = false;
                        currentRow.Cells[colAddress.Index].Value = token.DefaultValue;
                        currentRow.Cells[colAddress.Index].Style = _cellUnassignedStyle;
                        currentRow.Cells[colAssigned.Index].Value = token.Assigned;
                        currentRow.Cells[colAddress.Index].ErrorText = string.Empty;
                        token.Update(_dbConUsr);

                        // With a blank default the whole row gets the warning colour; otherwise
                        // the default is checked against the token type, since a default can still
                        // be invalid.
                        if(string.IsNullOrWhiteSpace(token.DefaultValue))
                        {
                            SetCellsStyle(_cellUnassignedAndNoDefaultValueStyle, currentRow.Index);
                        }
                        else
                        {
                            bool isvalid = IsSnippetTokenInputValueValid(token, token.AssignedValue);
                            if(!isvalid)
                            {
                                currentRow.Cells[colAddress.Index].ErrorText = string.Format(
                                    "Given value '{0}' is not of type {1}", token.AssignedValue,
                                    EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)token.Type));
                            }
                        }

                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copy takes the default as an explicit assignment: the token is marked assigned with the
        /// default as its value, so it no longer follows the default.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            var selectedRows = dgvAddressResolvingEditor.SelectedRows.Cast<DataGridViewRow>();

            foreach (var currentRow in selectedRows)
            {
                if (currentRow.Visible)
                {
                    var token = (CcmSnippetData.Snippettoken)currentRow.Cells[colAddress.Index].Tag;

                    if (!ReferenceEquals(null, token))
                    {
                        token.AssignedValue = token.DefaultValue;
                        token.Assigned = true;
                        currentRow.Cells[colAddress.Index].Value = token.DefaultValue;
                        SetCellsStyle(currentRow.DefaultCellStyle, currentRow.Index);
                        currentRow.Cells[colAddress.Index].Style = _cellAssignedStyle;
                        currentRow.Cells[colAssigned.Index].Value = token.Assigned;
                        currentRow.Cells[colAddress.Index].ErrorText = string.Empty;
                        token.Update(_dbConUsr);
                        
                        // Validation runs after the database update, so an invalid default is
                        // still stored and only gets an error mark in the grid.
                        bool isvalid = IsSnippetTokenInputValueValid(token, token.AssignedValue);
                        if (!isvalid)
                        {
                            currentRow.Cells[colAddress.Index].ErrorText = string.Format(
                                "Given value '{0}' is not of type {1}", token.AssignedValue,
                                EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)token.Type));
                        }

                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts editing the current cell, which the right click moved to the address column;
        /// false means the existing text is not selected as a whole.
        /// </summary>
        private void mnuEdit_Click(object sender, EventArgs e)
        {
            dgvAddressResolvingEditor.BeginEdit(false);
        }

        private void mnuAutoNumbering_Click(object sender, EventArgs e)
        {
            // Row indices are sorted below so numbers are handed out top to bottom in grid order,
            // regardless of the order in which rows were selected.
            var selectedRows = dgvAddressResolvingEditor.SelectedRows.Cast<DataGridViewRow>().Where(row => row.Visible).Select(row => row.Index).ToList();

            // -1 stands for a type not yet known; it stays so when the first row carries no token.
            int curType = -1;
            if (selectedRows.Count > 0)
            {
                selectedRows.Sort();

                var curToken = (CcmSnippetData.Snippettoken)dgvAddressResolvingEditor.Rows[selectedRows[0]].Cells[colAddress.Index].Tag;
                if (!ReferenceEquals(null, curToken))
                {
                    curType = curToken.Type;
                }

                // Checks again that every row has the first row's type, because the selection can
                // change after the menu opened; a mismatch is logged and nothing is numbered.
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    var row = dgvAddressResolvingEditor.Rows[selectedRows[i]];

                    curToken = (CcmSnippetData.Snippettoken)row.Cells[colAddress.Index].Tag;
                    if (!ReferenceEquals(null, curToken) && (curType != curToken.Type))
                    {
                        _log.WriteLog(string.Format("The line with: ObjectID = '{0}', comment = '{1}' has different datatype '{2}', should be '{3}'.",
                            row.Cells[colObject.Index].Value, row.Cells[colComment.Index].Value,
                            EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)curToken.Type),
                            EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)curType)),
                            LogLevel.Error,
                            Text);
                        return;
                    }
                }

                // Only Integer and string-with-integer-at-the-end tokens are numbered; every other
                // type is refused with an error in the log.
                if (curType == (int) SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.Integer ||
                    curType ==(int) SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.StringWithIntegerAtTheEnd)
                {
                    CcmSnippetAutoNumberingForm curNumbering = new CcmSnippetAutoNumberingForm();
                    // Opens the numbering dialog at the screen position derived from the menu
                    // item's bounds.
                    Point point = PointToScreen(mnuAutoNumbering.Bounds.Location);
                    
                    curNumbering.SetBounds(point.X, point.Y, curNumbering.Width, curNumbering.Height);
                    if (DialogResult.OK == curNumbering.ShowDialog())
                    {
                        // step holds the number for the current row and addition the increment
                        // between rows, as read from the dialog.
                        int step = curNumbering.StartNumber;
                        int addition = curNumbering.Step;
                        int numberOfDigits = curNumbering.NumberOfDigits;
                        // Builds a format with zero padding. Example: 3 digits give "{0:D3}", so
                        // start 5 and step 2 produce 005, 007, 009.
                        string stringFormat = "{0:D" + numberOfDigits.ToString(CultureInfo.InvariantCulture) + "}";

                        foreach(int index in selectedRows)
                        {
                            var row = dgvAddressResolvingEditor.Rows[index];
                            curToken = (CcmSnippetData.Snippettoken)row.Cells[colAddress.Index].Tag;
                            if (!ReferenceEquals(null, curToken))
                            {
                                // A blank assigned value starts from the default, so a string
                                // token still has a prefix for the trailing number.
                                if (string.IsNullOrWhiteSpace(curToken.AssignedValue))
                                {
                                    curToken.AssignedValue = curToken.DefaultValue;
                                }

                                switch (curType)
                                {
                                    case (int) SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.Integer:
                                        // For Integer the whole value becomes the format, so the
                                        // result is just the padded number.
                                        curToken.AssignedValue = stringFormat;
                                        break;
                                    case (int) SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype.StringWithIntegerAtTheEnd:
                                        // For the string type only the trailing digits are
                                        // replaced by the format: "Pump12" becomes "Pump{0:D3}"
                                        // and then "Pump005".
                                        curToken.AssignedValue = Regex.Replace(curToken.AssignedValue, RegexToMatchDatatype4, stringFormat);
                                        break;
                                }
                                
                                curToken.Assigned = true;
                                // Turns the format text stored just above into the final value for
                                // this row's number.
                                curToken.AssignedValue = string.Format(curToken.AssignedValue, step);
                                row.Cells[colAddress.Index].Value = curToken.AssignedValue;
                                SetCellsStyle(row.DefaultCellStyle, row.Index);
                                row.Cells[colAddress.Index].Style = _cellAssignedStyle;
                                row.Cells[colAssigned.Index].Value = curToken.Assigned;
                                row.Cells[colAddress.Index].ErrorText = string.Empty;
                                curToken.Update(_dbConUsr);

                                Modified = true;

                                // Only rows that carry a token consume a number, so rows without
                                // one do not leave gaps.
                                step += addition;
                            }
                        }
                    }
                }
                else
                {
                    _log.WriteLog(string.Format("Datatype '{0}' does not support auto numbering.", EvveDex.Functions.GetDescriptionAttribute((SnippetMappingFile.CommunicationSnippetToken.SnippetTokenDatatype)curType))
                        ,LogLevel.Error, Text);
                }
            }
        }
        #endregion
        #endregion

        #region Modified changed handling
        /// <summary>
        /// Raised when the control becomes modified; a subscriber can refuse the change through the
        /// event arguments.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;
        private bool _modified;
        private DatabaseProvider _dbConUsr;

        /// <summary>
        /// Raises ControlModified only for a change to true and only when someone listens, and
        /// returns the flag as the subscriber left it; false is returned unchanged without raising
        /// the event.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            EventHandler<ModifiedEventArgs> handler = ControlModified;
            if (modified && !ReferenceEquals(handler, null))
            {
                var args = new ModifiedEventArgs(true);
                handler(this, args);
                modified = args.Modified;
            }
            return modified;
        } 
        #endregion
    }
}
