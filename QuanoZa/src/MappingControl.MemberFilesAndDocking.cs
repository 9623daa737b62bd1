/*
 * Handles the user-interface events of the mapping control: in-place editing of the configuration
 * file list, the member language file selector, the docked and tabbed document windows, and the
 * creation and property editing of communication channel configurations. A list edit starts from a
 * mouse or sub-item click that opens an editor. The end-editing handler then checks the text,
 * renames or moves the .csv file with its header and .xml companions on disk, marks the control
 * modified and revalidates the files. The field _importType links these steps: handlers that
 * create a new entry set it to External before editing starts, so a cancelled edit removes the row
 * and hands it to DeleteFiles, while a click-started edit resets it to None. _lastActivatedWindow
 * holds the dock window that the context menu commands act on; it is set when a window is
 * activated or when a tab menu opens. While _init is set, changes do not mark the control
 * modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using static QuanoZa.CcmModbusData;
using ListViewEx;
using RainbowComponents;
using RainbowConfig;
using EvveDex;
using TD.SandDock;
using CommunicationChannelItem = QuanoZa.CommunicationChannelItem;

namespace QuanoZa
{
    public sealed partial class MappingControl : UserControl, IUndoable, IModifiable
    {
        #region Event Handlers

        /// <summary>
        /// Records in _confSubItemIndex the column under the cursor, or -1 when no row is hit, and
        /// opens the item editor on a left double-click over a valid column. Clicks are ignored
        /// while an in-place editor is active, so the edit in progress is not disturbed.
        /// </summary>
        private void lvConf_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(lv, null) || lv.IsEditing())
            {
                return;
            }
            ListViewItem item;
            // GetSubItemAt returns the column index and hands back the row through item; when no
            // row lies under the point, item is null.
            int i = lv.GetSubItemAt(e.X, e.Y, out item);
            if (object.ReferenceEquals(item, null))
            {
                _confSubItemIndex = -1;
                return;
            }

            _confSubItemIndex = i;
            // Only a left-button double-click on a column (index zero or more) opens the editor;
            // single clicks just update the stored index.
            if (i >= 0
                && e.Clicks == 2
                && e.Button == MouseButtons.Left)
            {
                EditConfItem();
            }
        }
        
        /// <summary>
        /// Starts an in-place editor for the clicked cell: a drop-down of location names for the
        /// location column of configuration and member rows, and the default text editor for the
        /// file name column. Rows in the System location stay read-only unless EditSystem is set,
        /// as do rows whose Tag is not a ConfigurationInfo.
        /// </summary>
        private void lvConf_SubItemClicked(object sender, SubItemEventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (object.ReferenceEquals(lv, null) || lv.IsEditing())
            {
                return;
            }

            int col = e.SubItem;
            ListViewItem item = e.Item;
            LocationType type = GetLocationType(item);
            bool system = (type == LocationType.System);
            if (system && !EditSystem)
            {
                return;
            }

            ConfigurationInfo confInfo = item.Tag as ConfigurationInfo;
            if (object.ReferenceEquals(confInfo, null))
            {
                return;
            }

            ConfigurationType confType = confInfo.ConfigType;
            // A click-started edit is never an import, so the end-editing handler treats a cancel
            // here as a plain cancel and neither removes the row nor passes it to DeleteFiles.
            _importType = ImportType.None;
            if (col == colLocConf.Index)
            {
                if ((ConfigurationType.MappingConfiguration == confType)
                    || (ConfigurationType.MappingMember == confType))
                {
                    var cb = new ComboBox()
                    {
                        DropDownStyle = ComboBoxStyle.DropDownList
                    };
                    // Each LocationType name is added and then taken out again when it is System
                    // and EditSystem is off, so without system edit rights the user cannot move a
                    // file into the System location.
                    string[] names = Enum.GetNames(typeof(LocationType));
                    foreach (string name in names)
                    {
                        cb.Items.Add(name);
                        // The parse ignores case, matching the parse of the chosen text in the
                        // end-editing handler.
                        if (((LocationType)Enum.Parse(typeof(LocationType), name, true) == LocationType.System)
                            && !EditSystem)
                        {
                            cb.Items.Remove(name);
                        }
                    }
                    lv.StartEditing(cb, item, col);
                }
            }

            // The file name column gets the text editor for every configuration type, but the
            // location column only for MappingConfiguration and MappingMember, so other rows
            // cannot be moved.
            if (col == colFileConf.Index)
            {
                lv.StartEditing(item, col);
            }
        }

        private void lvConf_SubItemBeginEditing(object sender, SubItemEventArgs e)
        {
        }

        private void lvConf_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
        }

        /// <summary>
        /// Commits or rejects an in-place edit and applies it to disk. A changed description closes
        /// the open editor of the mapping file, a changed file name renames the .xml, header and
        /// .csv files, and a changed location moves them to the folder of the new location. Any
        /// refusal sets e.Cancel, which drops the new text and, for an External import, passes the
        /// row to DeleteFiles. An accepted edit writes the text, types an untyped row and marks the
        /// control modified. ValidateFiles runs on every outcome.
        /// </summary>
        private void lvConf_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            // Set only when a location change actually moved the files; it chooses how the
            // modification is reported at the end.
            bool bFilesRenamed = false;
            ListViewItem item = e.Item;
            int subIndex = e.SubItem;
            // oldText is read before the row changes, so it still names the files on disk when a
            // rename or move is built from it.
            string oldText = item.SubItems[subIndex].Text;
            string newText = e.DisplayText.Trim();

            ConfigurationInfo confInfo = item.Tag as ConfigurationInfo;
            // Rows without a ConfigurationInfo cannot be edited; cancelling leaves the cell as it
            // was.
            if (object.ReferenceEquals(confInfo, null))
            {
                e.Cancel = true;
                return;
            }
            ConfigurationType confType = confInfo.ConfigType;

            // Empty or whitespace-only text is treated like a cancel. For a row created by an
            // import this removes the row itself, so an unnamed new entry never stays in the list.
            if (e.Cancel || string.IsNullOrEmpty(newText))
            {
                e.Cancel = true;
                if (ImportType.None != _importType)
                {
                    e.Item.Remove();
                    _confSubItemIndex = -1;
                }
            }
            else
            {
                switch (confType)
                {
                    case ConfigurationType.MappingNone:
                    case ConfigurationType.MappingConfiguration:
                    case ConfigurationType.MappingMember:
                    case ConfigurationType.MappingFileP2P:
                    case ConfigurationType.MappingFileModbus:
                    case ConfigurationType.MappingSnippet:
                        // A changed description first closes any open editor on the row's .csv in
                        // _inputDir. If CloseDoc returns false the edit is cancelled, and a row
                        // without a file name cannot get a new description.
                        if (colDescConf.Index == subIndex)
                        {
                            if (!string.Equals(oldText, newText))
                            {
                                string filename = item.SubItems[colFileConf.Index].Text;
                                if (string.IsNullOrEmpty(filename))
                                {
                                    e.Cancel = true;
                                }
                                else
                                {
                                    string mappingFile = Path.Combine(_inputDir, filename + ".csv");
                                    e.Cancel = !CloseDoc(mappingFile);
                                }
                            }
                        }
                        else if (colFileConf.Index == subIndex)
                        {
                            // Invalid path characters are replaced before any comparison, so the
                            // names compared and built below are ones that can exist on disk.
                            string newFullName = PathEx.ReplaceInvalidFileChars(newText);
                            // A name that differs only in case is not a rename: a plain edit is
                            // cancelled, while an import keeps the name as typed.
                            if (string.Equals(oldText, newFullName, StringComparison.OrdinalIgnoreCase))
                            {
                                e.Cancel = (ImportType.None == _importType);
                            }
                            else
                            {
                                // If cleaning changed the text, the user is asked whether to take
                                // the cleaned name. For example, when the typed name holds a
                                // character not allowed in file names, Yes stores newFullName as
                                // the display text and No cancels the edit.
                                if (!string.Equals(newText, newFullName, StringComparison.OrdinalIgnoreCase))
                                {
                                    DialogResult dr = MessageBox.Show(
                                        this,
                                        string.Format(
                                            Strings.QueryInvalidChars,
                                            Environment.NewLine,
                                            newFullName),
                                        Text,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question);
                                    switch (dr)
                                    {
                                        case DialogResult.No:
                                            e.Cancel = true;
                                            break;
                                        case DialogResult.Yes:
                                            e.DisplayText = newFullName;
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                if (!e.Cancel)
                                {
                                    // All three file names are built in the folder of the row's
                                    // current location, because a rename does not change the
                                    // location.
                                    LocationType oldLocationType = GetLocationType(item);
                                    string locationPath = GetPathFromLocation(oldLocationType, null);
                                    bool sys = (oldLocationType == LocationType.System);

                                    string oldMappingFile = Path.Combine(locationPath, oldText + ".csv");
                                    string newMappingFile = Path.Combine(locationPath, newFullName + ".csv");
                                    string oldInfoFile = Path.Combine(locationPath, oldText + HeaderFileExtension);
                                    string newInfoFile = Path.Combine(locationPath, newFullName + HeaderFileExtension);
                                    string oldXmlFile = Path.Combine(locationPath, oldText + ".xml");
                                    string newXmlFile = Path.Combine(locationPath, newFullName + ".xml");

                                    // Files are renamed only for a plain edit; for an import, the
                                    // new name is just written to the row and no file is moved.
                                    if (ImportType.None == _importType)
                                    {
                                        // System files need EditSystem. The rename goes ahead only
                                        // if the old .csv exists and no .csv of the new name does,
                                        // so no existing mapping is overwritten.
                                        if (sys && !EditSystem)
                                        {
                                            e.Cancel = true;
                                        }
                                        else if (File.Exists(oldMappingFile)
                                            && !File.Exists(newMappingFile))
                                        {
                                            // The editor holding the old .csv must close before
                                            // the move; CloseDoc returning false stops the rename.
                                            e.Cancel = !CloseDoc(oldMappingFile);

                                            // The .xml and header companions are moved before the
                                            // .csv, each only if it is present, and a file of the
                                            // new name already at the target cancels the rename.
                                            // The .csv itself is moved last, only after both
                                            // checks have passed.
                                            if (!e.Cancel && File.Exists(oldXmlFile))
                                            {
                                                if (!File.Exists(newXmlFile))
                                                {
                                                    File.Move(oldXmlFile, newXmlFile);
                                                }
                                                else
                                                {
                                                    e.Cancel = true;
                                                }
                                            }

                                            if (!e.Cancel && File.Exists(oldInfoFile))
                                            {
                                                if (!File.Exists(newInfoFile))
                                                {
                                                    File.Move(oldInfoFile, newInfoFile);
                                                }
                                                else
                                                {
                                                    e.Cancel = true;
                                                }
                                            }

                                            if (!e.Cancel)
                                            {
                                                File.Move(oldMappingFile, newMappingFile);
                                            }
                                        }
                                        else
                                        {
                                            e.Cancel = true;
                                        }
                                    }
                                }

                                // Every refused name change in this branch is logged with both
                                // names, whether it came from the user's No, a name conflict or
                                // missing system rights.
                                if (e.Cancel)
                                {
                                    _log.WriteLog(
                                        string.Format("Cannot rename file from '{0}' to '{1}'.", oldText, newFullName),
                                        LogLevel.Error,
                                        Text);
                                }
                            }
                        }
                        else if (colLocConf.Index == subIndex)
                        {
                            // The chosen name is parsed back to LocationType, ignoring case.
                            // Picking the current location leaves the files where they are but
                            // still commits the text.
                            LocationType oldLocationType = GetLocationType(item);
                            LocationType newLocationType = (LocationType)Enum.Parse(typeof(LocationType), e.DisplayText, true);
                            if (oldLocationType != newLocationType)
                            {
                                // Source and target paths share the file name and differ only in
                                // the folder returned for each location.
                                string oldLocationPath = GetPathFromLocation(oldLocationType, null);
                                string newLocationPath = GetPathFromLocation(newLocationType, null);
                                string fileName = item.SubItems[colFileConf.Index].Text;
                                string oldMappingFile = Path.Combine(oldLocationPath, fileName + ".csv");
                                string oldInfoFile = Path.Combine(oldLocationPath, fileName + HeaderFileExtension);
                                string newMappingFile = Path.Combine(newLocationPath, fileName + ".csv");
                                string newInfoFile = Path.Combine(newLocationPath, fileName + HeaderFileExtension);
                                string oldXmlFile = Path.Combine(oldLocationPath, fileName + ".xml");
                                string newXmlFile = Path.Combine(newLocationPath, fileName + ".xml");

                                // Moving a file out of System needs EditSystem; moving into System
                                // is already kept out by the drop-down built in
                                // lvConf_SubItemClicked.
                                if (oldLocationType == LocationType.System && !EditSystem)
                                {
                                    e.Cancel = true;
                                }
                                else
                                {
                                    // If the .csv, the header file or the .xml already exists at
                                    // the target, the move is refused, so that no file is
                                    // overwritten.
                                    if (File.Exists(newMappingFile) || File.Exists(newInfoFile)
                                        || (File.Exists(oldXmlFile) && File.Exists(newXmlFile)))
                                    {
                                        _log.WriteLog(
                                            string.Format(
                                                Errors.ErrFileExist,
                                                newLocationType,
                                                fileName),
                                            LogLevel.Error,
                                            Text);
                                        e.Cancel = true;
                                    }
                                    else
                                    {
                                        // With no conflict at the target, the editor on the old
                                        // .csv must close; if CloseDoc returns false, the move is
                                        // cancelled.
                                        e.Cancel = !CloseDoc(oldMappingFile);
                                    }

                                    if (!e.Cancel)
                                    {
                                        // The .csv is moved first, then the header and .xml files
                                        // when they exist at the old location.
                                        File.Move(oldMappingFile, newMappingFile);
                                        if (File.Exists(oldInfoFile))
                                        {
                                            File.Move(oldInfoFile, newInfoFile);
                                        }
                                        if (File.Exists(oldXmlFile))
                                        {
                                            File.Move(oldXmlFile, newXmlFile);
                                        }
                                        // This flag tells the commit step below to report the
                                        // change through the runUndoCommandHandler callback when one is set.
                                        bFilesRenamed = true;
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // A refused edit of a row created by an External import passes the row to DeleteFiles,
            // covering new channel rows whose template copy was made before the description edit
            // began.
            if (e.Cancel)
            {
                if (_importType == ImportType.External)
                {
                    DeleteFiles(e.Item);
                }
            }
            else
            {
                // e.DisplayText is written rather than newText, so the row shows the cleaned name
                // chosen in the invalid-characters prompt.
                item.SubItems[subIndex].Text = e.DisplayText;
                // An untyped row gets its type from the file name once the edit is committed:
                // member mapping files become MappingMember and all others MappingConfiguration,
                // with database id 0. The type column shows the comma-separated entry of
                // Strings.MappingConfigType at the enum's numeric value; for example, a value of 2
                // picks the third entry.
                if (ConfigurationType.MappingNone == confType)
                {
                    string filename = e.Item.SubItems[colFileConf.Index].Text;
                    confType = ProjectInfo.IsMemberMappingFile(filename)
                        ? ConfigurationType.MappingMember
                        : ConfigurationType.MappingConfiguration;
                    item.Tag = new ConfigurationInfo(confType, 0);
                    item.SubItems[colTypeConf.Index].Text = Strings.MappingConfigType.Split(',')[(int)confType];
                }

                if (bFilesRenamed)
                {
                    // If runUndoCommandHandler is set, the flag is set directly and the handler
                    // is raised. Otherwise the Modified setter is used.
                    if (runUndoCommandHandler != null)
                    {
                        _modified = true;
                        runUndoCommandHandler(this, EventArgs.Empty);
                    }
                    else
                    {
                        Modified = true;
                    }
                }
                else
                {
                    Modified = true;
                }
            }

            ValidateFiles();
        }

        /// <summary>
        /// The member file drop-down is usable only while the member check box is ticked. The
        /// toggle marks the control modified unless _init is set.
        /// </summary>
        private void ckbMember_CheckedChanged(object sender, EventArgs e)
        {
            cbxMemFiles.Enabled = ckbMember.Checked;
            if (!_init)
            {
                Modified = true;
            }
        }

        /// <summary>
        /// Choosing a member file that has a location in Data marks that file's open editor tab.
        /// Entries without Data are ignored.
        /// </summary>
        private void cbxMemFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                var item = cbxMemFiles.SelectedItem as ListItem;
                if (!object.ReferenceEquals(item, null)
                    && !object.ReferenceEquals(item.Data, null))
                {
                    SetMemEdit(item);
                }
            }
        }

        /// <summary>
        /// Moves the checked tab image to the tab of the chosen member file. First, every open tab
        /// whose MappingEditControl has UseMember set is shown unchecked. Then the tab whose string
        /// Tag equals the item's Id text is shown checked, if it holds a MappingEditControl. If
        /// that file has no open tab, all member tabs end up unchecked.
        /// </summary>
        private void SetMemEdit(ListItem item)
        {
            // The tabs are taken once into an array, so both passes and the lookup see the same
            // set of tabs.
            DockControl[] tabs = GetTabbedDocuments().ToArray();
            DockControl tab;
            MappingEditControl ctrl;
            for (int i = 0; i < tabs.Length; ++i)
            {
                tab = tabs[i];
                ctrl = tab.Controls.OfType<MappingEditControl>().FirstOrDefault();
                if (!object.ReferenceEquals(ctrl, null)
                    && ctrl.UseMember)
                {
                    tab.TabImage = Properties.Resources.Unchecked16x16;
                }
            }
            // The item Id is the member file path; the delete handler also uses it as the path of
            // the file to remove.
            string file = item.Id.ToString();
            tab = tabs.FirstOrDefault(td1 => (td1.Tag is string) && ((string)td1.Tag == file));
            if (!object.ReferenceEquals(tab, null))
            {
                ctrl = tab.Controls.OfType<MappingEditControl>().FirstOrDefault();
                if (!object.ReferenceEquals(ctrl, null))
                {
                    tab.TabImage = Properties.Resources.Checked16x16;
                }
            }
        }

        private void cbxMemFiles_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        /// <summary>
        /// Adjusts the member file menu to the selection. Edit and Delete are enabled only when an
        /// entry with a location is selected, and Delete with its separator is hidden for System
        /// entries unless EditSystem is set. Both are made visible first, so an earlier hide does
        /// not carry over.
        /// </summary>
        private void ctxMemFiles_Opening(object sender, CancelEventArgs e)
        {
            bool edit = EditSystem;
            ListItem item = cbxMemFiles.SelectedItem as ListItem;
            bool en = !object.ReferenceEquals(item, null)
                && !object.ReferenceEquals(item.Data, null);

            btnMemFilesDelete.Visible = true;
            mnuMemSep1.Visible = true;
            if (en)
            {
                var type = (LocationType)item.Data;
                if (!edit && type == LocationType.System)
                {
                    btnMemFilesDelete.Visible = false;
                    mnuMemSep1.Visible = false;
                }
            }

            btnMemFilesEdit.Enabled = en;
            btnMemFilesDelete.Enabled = en;
        }

        /// <summary>
        /// Opens the selected member file in an editor tab and marks that tab as the active member
        /// file. The title joins the name without extension and the location; for example, a file
        /// ending in MemLang2.csv in the Project location gives 'MemLang2 - (Project)'. The last
        /// argument tells OpenEdit whether the file lies in System.
        /// </summary>
        private void EditMemFile()
        {
            var item = cbxMemFiles.SelectedItem as ListItem;
            if (object.ReferenceEquals(item, null)
                || object.ReferenceEquals(item.Data, null))
            {
                return;
            }

            string file = item.Id.ToString();
            var locType = (LocationType)item.Data;
            string docTitle = string.Format(
                "{0} - ({1})",
                Path.GetFileNameWithoutExtension(file),
                locType);
            OpenEdit(docTitle, file, true, locType == LocationType.System);
            SetMemEdit(item);
        }

        private void btnMemFilesEdit_Click(object sender, EventArgs e)
        {
            EditMemFile();
        }

        /// <summary>
        /// Creates a member language file by copying the ObjLang.csv template under a new MemLang
        /// name in _inputDir, and makes it the current member configuration. The stored value is
        /// the file name without extension, a '|' and the invariant text of 0, so a file named
        /// MemLang3.csv would give 'MemLang3|0'. When the template is missing, nothing is created
        /// or selected; copy errors are logged.
        /// </summary>
        private void btnMemFilesNew_Click(object sender, EventArgs e)
        {
            string templateFile = Path.Combine(ProjectInfo.TemplateDirectory, "ObjLang.csv");
            string filename = FileEx.CreateFileName(_inputDir, "MemLang{0}.csv", true);
            try
            {
                if (File.Exists(templateFile))
                {
                    File.Copy(templateFile, filename, true);
                    CurrentMemberConfig = Path.GetFileNameWithoutExtension(filename) + '|' + 0.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(
                    string.Format(Errors.ErrCreatingMemlangFile, ex.Message),
                    LogLevel.Error,
                    Text);
            }
        }

        /// <summary>
        /// Deletes the selected member file and its header file after a confirmation whose default
        /// answer is No. It then refills the list and selects the first entry, if any remain.
        /// System files cannot be deleted without EditSystem, which matches the hidden menu entry.
        /// </summary>
        private void btnMemFilesDelete_Click(object sender, EventArgs e)
        {
            var item = cbxMemFiles.SelectedItem as ListItem;
            if (object.ReferenceEquals(item, null) || object.ReferenceEquals(item.Data, null))
            {
                return;
            }

            var locType = (LocationType)item.Data;
            if (!EditSystem && locType == LocationType.System)
            {
                return;
            }

            if (DialogResult.Yes ==
                MessageBox.Show(
                    this,
                    string.Format(Strings.QueryDelete, item.Name),
                    Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2))
            {
                string file = item.Id.ToString();
                File.Delete(file);
                // The header file shares the path of the .csv, with only the extension changed.
                File.Delete(Path.ChangeExtension(file, HeaderFileExtension));
                // Only the refill of the list is guarded; its errors are logged with the member
                // file error text.
                try
                {
                    FillMemFiles();
                    if (cbxMemFiles.Items.Count > 0)
                    {
                        cbxMemFiles.SelectedIndex = 0;
                    }
                }
                catch (Exception ex)
                {
                    _log.WriteLog(
                        string.Format(Errors.ErrCreatingMemlangFile, ex.Message),
                        LogLevel.Error,
                        Text);
                }
            }
        }

        /// <summary>
        /// Tabbed documents get the document menu with save, close and float commands; other dock
        /// windows get the window menu with dock, float and auto-hide.
        /// </summary>
        private void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
        {
            DockControl window = e.DockControl;
            if (window is TabbedDocument)
            {
                ctxDocMenu.Show(window, e.Position);
            }
            else
            {
                ctxWindow.Show(window, e.Position);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "object sender is used when using TD.SandDock standard lib")]
        private void sandDockManager_ShowActiveFilesList(object sender, ActiveFilesListEventArgs e)
        {
            // One ActiveFileMenuItem is built for each window the event lists, and the menu is
            // shown at the control and position given in the event arguments.
            var menuItems = e.Windows.Select(w => new ActiveFileMenuItem(w)).ToArray();
            var menu = new ContextMenu(menuItems);
            menu.Show(e.Control, e.Position);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "object sender is used when using TD.SandDock standard lib")]
        private void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            // Remembers the activated window as the target of the tab and window menu commands,
            // and moves focus into its content: the global text control for dwGlobalText, and the
            // description box with all its text selected for dwRead.
            _lastActivatedWindow = e.DockControl;

            if (object.ReferenceEquals(_lastActivatedWindow, dwGlobalText))
            {
                _globalTextControl.Select();
            }

            if (object.ReferenceEquals(_lastActivatedWindow, dwRead))
            {
                txtDesc.SelectionStart = 0;
                txtDesc.SelectionLength = txtDesc.Text.Length;
                txtDesc.Focus();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "object sender is used when using TD.SandDock standard lib")]
        private void sandDockManager_DockControlClosing(object sender, DockControlClosingEventArgs e)
        {
            // Before a tabbed document closes, a modified one asks whether to save, with Cancel as
            // the default button. Yes saves and revalidates the files, No discards the changes,
            // and Cancel keeps the tab open. Unless cancelled, CloseDoc then runs for the tab;
            // other dock windows close without this step.
            DockControl window = e.DockControl;
            if (window is TabbedDocument)
            {
                if (window.IsModifiedText())
                {
                    // The title passed through ModifiedText(false) is the name shown in the save
                    // prompt.
                    string text = window.Text.Trim();
                    text = text.ModifiedText(false);
                    DialogResult res = MessageBox.Show(
                        this,
                        string.Format(Strings.QuerySaveFile, text),
                        Text,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button3);
                    switch (res)
                    {
                        case DialogResult.Yes:
                            SaveDoc(window);
                            ValidateFiles();
                            break;
                        case DialogResult.No:
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                        default:
                            break;
                    }
                }

                if (!e.Cancel)
                {
                    CloseDoc(window);
                }
            }
        }

        private void dwRead_AutoHidePopupOpened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Points _lastActivatedWindow at the tab the menu was opened on, which need not be the
        /// active tab, so Save, Close and Float act on that tab. The save entry shows the document
        /// text, and only one of Dock and Float is visible, chosen by whether the tab floats or
        /// sits in the document area.
        /// </summary>
        private void ctxDocMenu_Opening(object sender, CancelEventArgs e)
        {
            var menu = sender as ContextMenuStrip;
            if (!object.ReferenceEquals(menu, null))
            {
                var dc = menu.SourceControl as TabbedDocument;
                if (!object.ReferenceEquals(dc, null))
                {
                    _lastActivatedWindow = dc;
                    string text = dc.GetDocText();
                    btnSaveTab.Text = string.Format(Strings.SaveMenuFormat, text);
                    btnDockTab.Visible = dc.DockSituation == DockSituation.Floating;
                    btnFloatTab.Visible = dc.DockSituation == DockSituation.Document;
                }
            }
        }

        /// <summary>
        /// Saves the targeted document and revalidates the files, as the Yes answer in the closing
        /// prompt does.
        /// </summary>
        private void btnSaveTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                SaveDoc(_lastActivatedWindow);
                ValidateFiles();
            }
        }

        private void btnCloseTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                _lastActivatedWindow.Close();
            }
        }

        /// <summary>
        /// Closes every tabbed document except the one the menu last targeted; with no target set,
        /// none matches null, so all are closed.
        /// </summary>
        private void btnCloseOtherTabs_Click(object sender, EventArgs e)
        {
            DockControl dcLeave = _lastActivatedWindow;
            IEnumerable<DockControl> tds = GetTabbedDocuments();
            foreach (DockControl td in tds.Where(td1 => !object.ReferenceEquals(td1, dcLeave)))
            {
                td.Close();
            }
        }

        private void btnCloseAllTabs_Click(object sender, EventArgs e)
        {
            IEnumerable<DockControl> tds = GetTabbedDocuments();
            foreach (DockControl td in tds)
            {
                td.Close();
            }
        }

        /// <summary>
        /// Floats the targeted tab only when it sits in the document area; btnDockTab_Click
        /// reverses this by docking it into the center area.
        /// </summary>
        private void btnFloatTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow)
                && _lastActivatedWindow.DockSituation == DockSituation.Document)
            {
                _lastActivatedWindow.OpenFloating();
            }
        }

        private void btnDockTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow)
                && _lastActivatedWindow.DockSituation == DockSituation.Floating)
            {
                _lastActivatedWindow.OpenDocked(ContainerDockLocation.Center, WindowOpenMethod.OnScreenActivate);
            }
        }

        /// <summary>
        /// Offers Float and Auto Hide for a docked window and Dock for a floating one. The Auto
        /// Hide check mark mirrors Collapsed, which btnAutoHide_Click toggles.
        /// </summary>
        private void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            bool docked = _lastActivatedWindow.DockSituation == DockSituation.Docked;

            btnDock.Visible = (_lastActivatedWindow.DockSituation == DockSituation.Floating);
            btnFloat.Visible = docked;

            btnAutoHide.Visible = docked;
            btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
        }

        /// <summary>
        /// Each import entry is enabled only when its import list has at least one entry, so an
        /// empty source cannot be chosen.
        /// </summary>
        private void mnuConfImportExport_DropDownOpening(object sender, EventArgs e)
        {
            mnuConfImportInt.Enabled = GetImportList().Count > 0;
            mnuConfImportOEM.Enabled = GetImportListOem().Count > 0;
            mnuConfImportSystem.Enabled = GetImportListSystem().Count > 0;
        }

        /// <summary>
        /// A window collapsed by Auto Hide is expanded first and then floated.
        /// </summary>
        private void btnFloat_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow)
                && _lastActivatedWindow.DockSituation == DockSituation.Docked)
            {
                _lastActivatedWindow.Collapsed = false;
                _lastActivatedWindow.OpenFloating();
            }
        }

        /// <summary>
        /// Docks a floating window again. Tabs floated from the document area use btnDockTab_Click,
        /// which docks them into the center instead.
        /// </summary>
        private void btnDock_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow)
                && _lastActivatedWindow.DockSituation == DockSituation.Floating)
            {
                _lastActivatedWindow.OpenDocked(WindowOpenMethod.OnScreenActivate);
            }
        }

        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                _lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
            }
        }

        /// <summary>
        /// Creates a point-to-point channel configuration only when CanOpenLteDb allows it. The
        /// ObjLang.csv template is copied under a new ObjLang name in _inputDir, CreateLteDb runs,
        /// and a Project row of type MappingFileP2P with database id 0 is added. _importType is set
        /// to External before the description editor opens, so cancelling that edit passes the row
        /// to DeleteFiles, and leaving it empty also removes the row.
        /// </summary>
        private void btnNewComChannelP2P_Click(object sender, EventArgs e)
        {
            if (CanOpenLteDb())
            {
                string filename = FileEx.CreateFileName(_inputDir, "ObjLang{0}.csv", true);
                string templateFile = Path.Combine(ProjectInfo.TemplateDirectory, "ObjLang.csv");
                if (File.Exists(templateFile))
                {
                    File.Copy(templateFile, filename, true);
                }

                CreateLteDb();

                string fileConf = Path.GetFileNameWithoutExtension(filename);
                ListViewItem lit = AddConfigList(
                    MappingFileP2PFormat,
                    fileConf,
                    LocationType.Project,
                    new ConfigurationInfo(ConfigurationType.MappingFileP2P, 0));
                _importType = ImportType.External;
                lit.Selected = true;
                lit.EnsureVisible();
                lvFiles.StartEditing(lit, colDescConf.Index);

                // The control is marked modified as soon as the row is added, before the
                // description edit ends.
                if (!_init)
                {
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Creates a Modbus slave configuration after the user picks a communication channel and a
        /// language in the properties dialog. The template is copied to a new ObjLang file, and a
        /// Mapping record holding the channel and language ids is inserted. Its Id, read after
        /// Insert, is stored in the row's ConfigurationInfo so mnuConfProperties_Click can find the
        /// record again. The row then goes through the same External description edit as a P2P
        /// channel. Any exception is logged, and a cancelled dialog changes nothing.
        /// </summary>
        private void btnNewComChannelModbusSlave_Click(object sender, EventArgs e)
        {
            try
            {
                var dlgProp = new CcmModbusConfigPropertiesForm
                    {
                        CommunicationChannels = _virtualMemberList,
                        Languages = _languageList
                    };
                if (dlgProp.ShowDialog() == DialogResult.OK)
                {
                    string fn = FileEx.CreateFileName(_inputDir, "ObjLang{0}.csv", true);
                    string templateFile = Path.Combine(ProjectInfo.TemplateDirectory, "ObjLang.csv");
                    if (File.Exists(templateFile))
                    {
                        File.Copy(templateFile, fn, true);
                    }
                    using (DatabaseProvider db = OpenModbusDb())
                    {
                        var mapping = new CcmModbusData.Mapping
                        {
                            ChannelId = dlgProp.CommunicationChannel.ChannelId,
                            LanguageId = (int)dlgProp.Language.Id
                        };
                        mapping.Insert(db);

                        string fileConf = Path.GetFileNameWithoutExtension(fn);
                        ListViewItem lit = AddConfigList(
                            MappingFileModbusFormat,
                            fileConf,
                            LocationType.Project,
                            new ConfigurationInfo(ConfigurationType.MappingFileModbus, mapping.Id));
                        _importType = ImportType.External;
                        lit.Selected = true;
                        lit.EnsureVisible();
                        lvFiles.StartEditing(lit, colDescConf.Index);
                    }

                    if (!_init)
                    {
                        Modified = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(
                    string.Format("Can not create modbus slave configuration. Error: {0}.", ex.Message),
                    LogLevel.Error,
                    Text);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "object sender is used when using System.Windows.Forms standard lib")]
        private void mnuConfProperties_Click(object sender, EventArgs e)
        {
            // Edits the channel and language of the selected Modbus slave row. The Mapping record
            // is looked up by the row's DatabaseId, and its stored ids preselect the dialog
            // through a ListItem and a CommunicationChannelItem. The record is updated, with the
            // current time, only when the user changes either id. Rows of other types, an empty
            // selection or an active in-place edit end the method at once.
            if (lvFiles.IsEditing()
                || lvFiles.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem item = lvFiles.SelectedItems[0];
            if (object.ReferenceEquals(item, null)
                || object.ReferenceEquals(item.Tag, null))
            {
                return;
            }

            var conf = item.Tag as ConfigurationInfo;
            if (object.ReferenceEquals(conf, null)
                || conf.ConfigType != ConfigurationType.MappingFileModbus)
            {
                return;
            }

            try
            {
                using (DatabaseProvider db = OpenModbusDb())
                {
                    CcmModbusData.Mapping mapping = CcmModbusData.Mapping.GetById(db, conf.DatabaseId);
                    if (object.ReferenceEquals(null, mapping))
                    {
                        _log.WriteLog(
                            string.Format("Can not find the selected modbus slave configuration in database. DatabaseID={0}", conf.DatabaseId),
                            LogLevel.Error,
                            Text);
                        return;
                    }

                    var language = new ListItem(mapping.LanguageId, string.Empty, null);
                    // The stored channel id is cast to ushort to build the channel item that
                    // preselects the dialog.
                    var channel = new CommunicationChannelItem(string.Empty, (ushort)mapping.ChannelId, -1);
                    var dlgProp = new CcmModbusConfigPropertiesForm(channel, language, false)
                    {
                        CommunicationChannels = _virtualMemberList,
                        Languages = _languageList
                    };
                    if (dlgProp.ShowDialog() == DialogResult.OK)
                    {
                        // Pressing OK without changing either id writes nothing and leaves the
                        // modified state as it is.
                        if (!object.Equals(language.Id, dlgProp.Language.Id)
                            || channel.ChannelId != dlgProp.CommunicationChannel.ChannelId)
                        {
                            mapping.LanguageId = (int)dlgProp.Language.Id;
                            mapping.ChannelId = dlgProp.CommunicationChannel.ChannelId;
                            mapping.Date = DateTime.Now;
                            // After a successful update the files are revalidated. Outside _init,
                            // the control is marked modified, and so is any open CcmModbusControl
                            // whose MappingFile equals the row's path, ignoring case, so the open
                            // editor is flagged as well.
                            if (mapping.Update(db))
                            {
                                ValidateFiles();

                                if (!_init)
                                {
                                    Modified = true;
                                    string fileConf = item.SubItems[colFileConf.Index].Text;
                                    LocationType locType = GetLocationType(item);
                                    string path = GetPathFromLocation(locType, fileConf);
                                    IEnumerable<DockControl> td1s = GetTabbedDocuments();
                                    // Each tab contributes its first CcmModbusControl for that
                                    // path, or null, and the first non-null one is taken.
                                    CcmModbusControl ctrl = td1s.Select(
                                        td => td.Controls.OfType<CcmModbusControl>().FirstOrDefault(
                                            ccm => string.Equals(ccm.MappingFile, path, StringComparison.OrdinalIgnoreCase)))
                                        .FirstOrDefault(ccm => !object.ReferenceEquals(ccm, null));
                                    if (!object.ReferenceEquals(ctrl, null))
                                    {
                                        ctrl.Modified = true;
                                    }
                                }
                            }
                            else
                            {
                                _log.WriteLog(
                                    string.Format("Can not change the selected modbus slave configuration."),
                                    LogLevel.Error,
                                    Text);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(
                    string.Format("Can not change the selected modbus slave configuration. Error: {0}", ex.Message),
                    LogLevel.Error,
                    Text);
            }
        }
        #endregion
    }
}
