/*
 * A WinForms control for editing a list of security levels, each with a numeric level and a
 * description, in a ListViewEx grid. The host passes "level|description" strings through
 * SecurityDescriptions, which rebuilds the rows and tags each one with a ListItem holding the
 * level, the description and an input sequence number in Data. LoadControl then snapshots those
 * loaded rows. Context-menu, double-click and key edits change the rows and raise ControlModified
 * through the Modified setter. SaveControl matches current rows to the snapshot by Data to find
 * levels whose number changed, and, if the user agrees, raises SecurityLevelRenamed with an
 * old-to-new map so the host can update watch pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ListViewEx;
using EvveDex;

namespace QuanoZa
{
    public sealed class ConfigSecurityControl : UserControl, IModifiable
    {
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Sub-item column under the last mouse press, or -1 before any press or when the press
        /// missed a cell; Rename edits this column, and SelectedIndexChanged resets an out-of-range
        /// value to the description column.
        /// </summary>
        private int _currentSubitemIndex = -1;
        /// <summary>
        /// Snapshot of the rows loaded from SecurityDescriptions, refreshed by UpdateList;
        /// BuildRenamed pairs current rows with these by their Data value.
        /// </summary>
        private readonly List<ListItem> _itemsOrg = new List<ListItem>(20);
        private readonly LogWriter _log = LogWriter.GetInstance();

        #region Component Designer generated code

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvItems = new ListViewEx.ListViewEx();
            this.colLevel = new System.Windows.Forms.ColumnHeader();
            this.colDesc = new System.Windows.Forms.ColumnHeader();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnNew = new System.Windows.Forms.ToolStripMenuItem();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.sep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRename = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.GroupBox gpSet;
            gpSet = new System.Windows.Forms.GroupBox();
            gpSet.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpSet
            // 
            gpSet.Controls.Add(this.lvItems);
            gpSet.Dock = System.Windows.Forms.DockStyle.Fill;
            gpSet.Location = new System.Drawing.Point(3, 3);
            gpSet.Name = "gpSet";
            gpSet.Padding = new System.Windows.Forms.Padding(6);
            gpSet.Size = new System.Drawing.Size(380, 298);
            gpSet.TabIndex = 3;
            gpSet.TabStop = false;
            gpSet.Text = "Security Settings";
            // 
            // lvItems
            // 
            this.lvItems.AllowColumnReorder = true;
            this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLevel,
            this.colDesc});
            this.lvItems.ColumnWidths = "85,266";
            this.lvItems.ContextMenuStrip = this.ctxMenu;
            this.lvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.GridLines = true;
            this.lvItems.LabelWrap = false;
            this.lvItems.Location = new System.Drawing.Point(6, 19);
            this.lvItems.Name = "lvItems";
            this.lvItems.SortableColumns = new int[] {
        0,
        1};
            this.lvItems.Size = new System.Drawing.Size(368, 273);
            this.lvItems.TabIndex = 6;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvSecurityItems_SubItemBeginEditing);
            this.lvItems.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvSecurityItems_SubItemEndEditing);
            this.lvItems.ColumnSort += new System.EventHandler<System.Windows.Forms.ColumnClickEventArgs>(this.lvItems_ColumnSort);
            this.lvItems.SelectedIndexChanged += new System.EventHandler(this.lvItems_SelectedIndexChanged);
            this.lvItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvSecurityItems_MouseDown);
            // 
            // colLevel
            // 
            this.colLevel.Tag = "0";
            this.colLevel.Text = "Level";
            this.colLevel.Width = 85;
            // 
            // colDesc
            // 
            this.colDesc.Tag = "0";
            this.colDesc.Text = "Description";
            this.colDesc.Width = 266;
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.sep1,
            this.btnDelete,
            this.sep2,
            this.btnRename});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(153, 104);
            this.ctxMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenu_Opening);
            // 
            // btnNew
            // 
            this.btnNew.Name = "btnNew";
            this.btnNew.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.btnNew.Size = new System.Drawing.Size(152, 22);
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            this.sep1.Size = new System.Drawing.Size(149, 6);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnDelete.Size = new System.Drawing.Size(152, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sep2
            // 
            this.sep2.Name = "sep2";
            this.sep2.Size = new System.Drawing.Size(149, 6);
            // 
            // btnRename
            // 
            this.btnRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.btnRename.Name = "btnRename";
            this.btnRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.btnRename.Size = new System.Drawing.Size(152, 22);
            this.btnRename.Text = "Rename";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // ConfigSecurityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(gpSet);
            this.Name = "ConfigSecurityControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(386, 304);
            gpSet.ResumeLayout(false);
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private ColumnHeader colLevel;
        private ColumnHeader colDesc;
        private ToolStripMenuItem btnNew;
        private ToolStripMenuItem btnDelete;
        private ToolStripMenuItem btnRename;
        private ToolStripSeparator sep1;
        private ToolStripSeparator sep2;
        private ContextMenuStrip ctxMenu;
        private ListViewEx.ListViewEx lvItems;
        #endregion

        public ConfigSecurityControl()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Модифицирован ли контрол.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified { get { return _modified; } set { _modified = OnControlModified(value); } }

        /// <summary>
        ///     Описания элементов безопасности.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] SecurityDescriptions {
            // Returns rows sorted by ascending numeric level, whatever the grid's current sort, as
            // "Id|Name"; rows at levels 5 "Admin" and 1 "User" give {"1|User", "5|Admin"}.
            get {
                List<ListItem> items =
                    lvItems.Items.Cast<ListViewItem>().Select(i => i.Tag as ListItem).ToList();
                items.Sort((a, b) => Convert.ToInt32(a.Id) - Convert.ToInt32(b.Id));
                return items.Select(i => String.Format("{0}{1}{2}", i.Id, '|', i.Name)).ToArray();
            }
            // Installs an ascending level sorter before filling, so added rows show in level
            // order; a null value leaves the current rows untouched.
            set {
                lvItems.Ascending = true;
                lvItems.ListViewItemSorter = new ListItemComparer(true, colLevel.Index);
                bool bSave = false;
                if (!ReferenceEquals(null, value)) {
                    lvItems.BeginUpdate();
                    lvItems.Items.Clear();
                    int id = 0;
                    foreach (string s in value) {
                        // Entries without a '|' are skipped, and any parts after the second are
                        // ignored.
                        string[] strs = s.Split('|');
                        if (strs.Length < 2) {
                            continue;
                        }
                        int levelid = ConvertString.ToInt32(strs[0]);
                        string description = strs[1];
                        // A negative level is dropped with a warning, and the control is marked
                        // modified so the cleaned list gets saved back.
                        if (levelid < 0) {
                            _log.WriteLog(
                                String.Format("Security level '{0}' removed, not supported", description),
                                LogLevel.Warn, Text);
                            bSave = true;
                            continue;
                        }
                        // Data takes 1, 2, 3… in input order, counting only kept rows; this number
                        // is how BuildRenamed recognizes a row after its level is edited.
                        ListItem li = new ListItem(levelid, description, ++id);
                        ListViewItem lvi = new ListViewItem(levelid.ToString()) {Tag = li};
                        lvi.SubItems.Add(description);
                        lvItems.Items.Add(lvi);
                    }
                    lvItems.EndUpdate();
                }
                // A plain reload never sets Modified; only dropping an entry does.
                if (bSave) {
                    Modified = true;
                }
            }
        }

        /// <summary>
        ///     Ширина колонок списка.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string ColumnWidths { get { return lvItems.ColumnWidths; } set { lvItems.ColumnWidths = value; } }

        /// <summary>
        /// Re-raises ControlModified with the current flag so a listener sees pending changes; the
        /// return value is discarded, so _modified does not change here.
        /// </summary>
        public void Start()
        {
            OnControlModified(Modified);
        }

        public void Stop()
        {
        }

        /// <summary>
        /// Must run after SecurityDescriptions is set, because the snapshot is taken from the rows
        /// already in the grid.
        /// </summary>
        public void LoadControl()
        {
            UpdateList();
        }

        private void UpdateList()
        {
            _itemsOrg.Clear();
            // Rows added with New carry null Data, which Convert.ToInt32 turns into 0, so they are
            // never snapshotted.
            _itemsOrg.AddRange(
                lvItems.Items.Cast<ListViewItem>().Select(i => i.Tag as ListItem).Where(i => Convert.ToInt32(i.Data) > 0));
        }

        /// <summary>
        /// Prompts only if some loaded row now has a different level, with No as the default
        /// button.
        /// </summary>
        public void SaveControl()
        {
            Dictionary<int, int> renamed = BuildRenamed();
            if (renamed.Count <= 0) {
                return;
            }
            string strs = String.Format("Security level values have been changed!{0}" +
                                         "Do you want to change them in watch pages?", Environment.NewLine);
            DialogResult dr = MessageBox.Show(strs, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2);
            if (DialogResult.Yes == dr) {
                Tuple<bool, int> result = OnSecurityLevelRenamed(renamed);
                // A null result means no handler is attached, so nothing is reported.
                if (!ReferenceEquals(null, result)) {
                    MessageBox.Show(String.Format("{0} occurrence(s) replaced.", result.Item2), Text);
                    // The snapshot is refreshed only when the handler reports success; otherwise
                    // the same renames would be offered again on the next save.
                    if (result.Item1) {
                        UpdateList();
                    }
                }
            }
        }

        /// <summary>
        /// Builds an old-level to new-level map from rows that exist in both the grid and the
        /// snapshot. For example, if the row with Data 2 was loaded at level 3 and now shows 7, the
        /// map gets 3→7; new rows and deleted rows add nothing.
        /// </summary>
        private Dictionary<int, int> BuildRenamed()
        {
            List<ListItem> items =
                lvItems.Items.Cast<ListViewItem>().Select(i => i.Tag as ListItem).Where(i => Convert.ToInt32(i.Data) > 0).ToList();
            Dictionary<int, int> renamed = new Dictionary<int, int>(items.Count);
            foreach (ListItem item in items) {
                int id = Convert.ToInt32(item.Data);
                ListItem itemOld = _itemsOrg.Find(i => Convert.ToInt32(i.Data) == id);
                if (ReferenceEquals(null, itemOld)) {
                    continue;
                }
                int idOld = Convert.ToInt32(itemOld.Id);
                int idNew = Convert.ToInt32(item.Id);
                if (idOld != idNew) {
                    renamed.Add(idOld, idNew);
                }
            }
            return renamed;
        }

        /// <summary>
        /// Finds the smallest non-negative level not used by any row: for each candidate i the
        /// inner scan breaks on a match, and j reaching itemCount means i is free. With levels 0, 1
        /// and 3 present, i becomes 2. The new row is named "Security" plus i, has null Data, and
        /// opens straight into description editing.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            if (lvItems.IsEditing()) {
                return;
            }
            int i = 0, j = 0;
            try {
                for (; i <= Int16.MaxValue; ++i) {
                    int itemCount = lvItems.Items.Count;
                    for (j = 0; j < itemCount; ++j) {
                        ListItem li = lvItems.Items[j].Tag as ListItem;
                        if (ReferenceEquals(null, li)) {
                            continue;
                        }
                        int id = Convert.ToInt32(li.Id);
                        if (id == i) {
                            break;
                        }
                    }
                    if (j == itemCount) {
                        break;
                    }
                }
                string sLevel = String.Format("{0}", i);
                string name = "Security" + i.ToString(CultureInfo.InvariantCulture);
                ListViewItem item = new ListViewItem(sLevel) {Tag = new ListItem(i, name, null)};
                item.SubItems.Add(name);
                lvItems.Items.Add(item);
                lvItems.EnsureVisible(item.Index);
                lvItems.SelectedItems.Clear();
                item.Selected = true;
                lvItems.StartEditing(item, colDesc.Index);
                Modified = true;
            }
            catch (Exception ex) {
                // Exceptions from conversion or editing are logged and not rethrown, so the click
                // leaves any partly added row in place.
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// The confirmation names the row when exactly one is selected; otherwise a generic
        /// question is used. All selected rows are removed together.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvItems.IsEditing() || lvItems.SelectedItems.Count == 0) {
                return;
            }
            string s = Strings.QueryDeleteSecurityLevels;
            if (lvItems.SelectedItems.Count == 1) {
                ListViewItem item = lvItems.SelectedItems[0];
                ListItem li = item.Tag as ListItem;
                if (!ReferenceEquals(null, li)) {
                    s = String.Format(Strings.QueryDelete, li.Name);
                }
            }
            DialogResult dr = MessageBox.Show(s, Text, MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (DialogResult.No == dr) {
                return;
            }
            foreach (ListViewItem item in lvItems.SelectedItems.Cast<ListViewItem>()) {
                lvItems.Items.Remove(item);
            }
            Modified = true;
        }

        /// <summary>
        /// Edits the first selected row in the last clicked column, or in the description column
        /// after the SelectedIndexChanged fallback.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            if (lvItems.IsEditing() || lvItems.SelectedItems.Count == 0) {
                return;
            }
            ListViewItem item = lvItems.SelectedItems[0];
            lvItems.StartEditing(item, _currentSubitemIndex);
        }

        /// <summary>
        /// The local lvItems shadows the field; the column is recorded on every press, but editing
        /// starts only on a double-click that lands on a row.
        /// </summary>
        private void lvSecurityItems_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewEx.ListViewEx lvItems = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(null, lvItems)) {
                return;
            }
            ListViewItem lvi;
            _currentSubitemIndex = lvItems.GetSubItemAt(e.X, e.Y, out lvi);
            if (2 != e.Clicks || ReferenceEquals(null, lvi)) {
                return;
            }
            this.lvItems.StartEditing(lvi, _currentSubitemIndex);
        }

        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(null, lv) || lv.SelectedItems.Count == 0) {
                return;
            }
            ListViewItem lvi = lv.SelectedItems[0];
            // Keyboard selection or a press outside any cell leaves no valid column, so editing
            // falls back to the description.
            if (_currentSubitemIndex < 0 || _currentSubitemIndex >= lvi.SubItems.Count) {
                _currentSubitemIndex = colDesc.Index;
            }
        }

        private void lvSecurityItems_SubItemBeginEditing(object sender, SubItemEventArgs e)
        {
        }

        /// <summary>
        /// Trims the edit and cancels it when the result is empty, unchanged, or the row has no
        /// ListItem tag. The cell text and Modified are updated only if no check cancels the edit.
        /// </summary>
        private void lvSecurityItems_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            string displayText = e.DisplayText.Trim();
            int subItemIndex = e.SubItem;
            ListViewItem item = e.Item;
            string subItemText = item.SubItems[subItemIndex].Text;
            ListItem li = item.Tag as ListItem;
            if (ReferenceEquals(null, li) || String.IsNullOrEmpty(displayText) || String.Equals(subItemText, displayText)) {
                e.Cancel = true;
            }
            else {
                // A level is accepted only if it converts to zero or more and no other row already
                // has it; with rows at 0, 1 and 2, changing 2 to "1" is cancelled and changing it
                // to "5" is accepted. The replacement ListItem keeps Name and Data, so
                // BuildRenamed can still match the row.
                if (subItemIndex == colLevel.Index) {
                    int level = ConvertString.ToInt32(displayText, -1);
                    if (level >= 0) {
                        if (lvItems.Items.Cast<ListViewItem>().Where(i => !ReferenceEquals(i, item))
                               .Select(i => i.Tag as ListItem).All(i => Convert.ToInt32(i.Id) != level)) {
                            item.Tag = new ListItem(level, li.Name, li.Data);
                        }
                        else {
                            e.Cancel = true;
                        }
                    }
                    else {
                        e.Cancel = true;
                    }
                }
                // Descriptions need only be non-empty; duplicates are allowed.
                if (subItemIndex == colDesc.Index) {
                    item.Tag = new ListItem(li.Id, displayText, li.Data);
                }
            }
            if (e.Cancel) {
                return;
            }
            item.SubItems[subItemIndex].Text = displayText;
            Modified = true;
        }

        private void lvItems_ColumnSort(object sender, ColumnClickEventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(null, lv)) {
                return;
            }
            // Sorts by the clicked column in the list's current Ascending direction.
            lv.ListViewItemSorter = new ListItemComparer(lv.Ascending, e.Column);
        }

        private void ctxMenu_Opening(object sender, CancelEventArgs e)
        {
            int count = lvItems.SelectedItems.Count;
            // New stays visible always; Delete needs any selection, Rename exactly one, and each
            // separator follows the item below it.
            btnDelete.Visible = count > 0;
            btnRename.Visible = count == 1;
            sep1.Visible = count > 0;
            sep2.Visible = count == 1;
        }

        /// <summary>
        /// Compares rows by the displayed sub-item text, not by their tags: column 0 numerically,
        /// column 1 case-insensitively with invariant culture. Any other column, or a
        /// non-ListViewItem argument, compares as equal.
        /// </summary>
        internal class ListItemComparer : IComparer
        {
            public readonly bool Ascending;
            public readonly int Column;

            public ListItemComparer(bool asc, int column)
            {
                Ascending = asc;
                Column = column;
            }

            #region IComparer Members

            public int Compare(object x, object y)
            {
                int nRet = 0;
                ListViewItem lviX = x as ListViewItem;
                ListViewItem lviY = y as ListViewItem;
                if (ReferenceEquals(null, lviX) || ReferenceEquals(null, lviY)) {
                    return nRet;
                }
                string s1 = lviX.SubItems[Column].Text;
                string s2 = lviY.SubItems[Column].Text;
                switch (Column) {
                    case 0:
                        int n1 = ConvertString.ToInt32(s1);
                        int n2 = ConvertString.ToInt32(s2);
                        nRet = Ascending ? n1 - n2 : n2 - n1;
                        break;
                    case 1:
                        nRet = Ascending
                                   ? String.Compare(s1, s2, StringComparison.InvariantCultureIgnoreCase)
                                   : String.Compare(s2, s1, StringComparison.InvariantCultureIgnoreCase);
                        break;
                }
                return nRet;
            }

            #endregion
        }

        #region Modified event

        /// <summary>
        /// Holds whatever OnControlModified returned, not necessarily the value that was assigned.
        /// </summary>
        private bool _modified;

        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Without a listener the value is stored unchanged. With a listener, false is stored
        /// without raising the event, while true raises it and stores whatever the handler leaves
        /// in e.Modified, so the host can refuse the modified state.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            EventHandler<ModifiedEventArgs> handler = ControlModified;
            if (ReferenceEquals(null, handler)) {
                return modified;
            }
            if (!modified) {
                return false;
            }
            ModifiedEventArgs e = new ModifiedEventArgs(true);
            handler(this, e);
            return e.Modified;
        }
        #endregion

        #region SecurityLevelRenamed event

        public event EventHandler<DataEventArgs> SecurityLevelRenamed;

        /// <summary>
        /// Returns null when there is no listener. Otherwise it passes the rename map as Data in
        /// args built with true, then reads back e.Result as the success flag and the handler's
        /// replacement count from Data.
        /// </summary>
        private Tuple<bool, int> OnSecurityLevelRenamed(Dictionary<int, int> renamed)
        {
            EventHandler<DataEventArgs> handler = SecurityLevelRenamed;
            if (ReferenceEquals(null, handler)) {
                return null;
            }
            DataEventArgs e = new DataEventArgs(renamed, true);
            handler(this, e);
            return new Tuple<bool, int>(e.Result, Convert.ToInt32(e.Data));
        }

        #endregion
    }
}
