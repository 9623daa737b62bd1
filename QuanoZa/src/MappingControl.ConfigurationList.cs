/*
 * Implements the context-menu commands and list-view event handlers for three lists in the mapping
 * control: member rows in lvMem, object rows in lvObj, and mapping configurations in lvFiles. For
 * each list, a field holds the column last clicked, or -1 after Space or a click that hit no row.
 * The ItemCheck handlers accept a check change only while that field is -1 and otherwise put the
 * old state back. Configuration commands create, copy, import, export, rename and delete rows
 * through AddConfigList, set _importType and then start inline editing of the new row. Changes
 * raise Modified only when _init is not set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

using ICSharpCode.SharpZipLib.Zip;

using FileEx = EvveDex.FileEx;
using PathEx = EvveDex.PathEx;
using ListViewEx;
using TD.SandDock;
using EvveDex;

namespace QuanoZa {
    public sealed partial class MappingControl: UserControl, IUndoable, IModifiable {
        // read
        private void btnReadDelete_Click(object sender, EventArgs e) {
            // The handler only acts when at least one member row is selected; with none selected
            // it does nothing.
            if (lvMem.SelectedItems.Count > 0) {
                // deletion confirmation
                string msg = Strings.QueryDeleteVirtualMember;
                // With exactly one row selected the prompt names that member; with several it uses
                // the generic deletion query.
                if (lvMem.SelectedItems.Count == 1) {
                    ListViewItem mi = lvMem.SelectedItems[0];
                    // _memSubItemIndex is the column last clicked in lvMem. It is -1 when the
                    // click missed every item or Space was pressed, and then the first column
                    // names the member in the prompt.
                    string mmb = mi.SubItems[_memSubItemIndex >= 0 ? _memSubItemIndex : 0].Text;
                    msg = String.Format(Strings.QueryDelete, mmb);
                }
                // Button2 (No) is the default, so pressing Enter at the prompt keeps the rows, and
                // only an explicit Yes removes them.
                if (DialogResult.Yes == MessageBox.Show(msg, Text, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                    // delete items
                    foreach (ListViewItem i in lvMem.SelectedItems.Cast<ListViewItem>()) {
                        lvMem.Items.Remove(i);
                    }
                    // signalize modification
                    if (!_init) {
                        // Besides the general Modified flag, _modifiedMembers records that the
                        // member list itself changed. Both stay untouched while _init is set.
                        _modifiedMembers = true;
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Editing starts without any checks; all validation happens when editing ends.
        /// </summary>
        private void lvMem_SubItemBeginEditing(object sender, ListViewEx.SubItemEventArgs e) { }

        /// <summary>
        /// Validates the edited text when editing ends: the text is trimmed, and if nothing is left
        /// the edit is cancelled. For example, entering "   " trims to "" and is rejected.
        /// </summary>
        private void lvMem_SubItemEndEditing(object sender, ListViewEx.SubItemEndEditingEventArgs e) {
            // trim sub-item text
            string oldValue = e.Item.SubItems[e.SubItem].Text,
                   newValue = e.DisplayText.Trim();
            // if new value is empty cancel editing
            if (String.IsNullOrEmpty(newValue)) {
                e.Cancel = true;
                return;
            }
            // signalize modification
            if (!String.Equals(oldValue, newValue) && !_init) {
                _modifiedMembers = true;
                Modified = true;
            }
        }

        /// <summary>
        /// Records which column of lvMem was hit, so the delete prompt and lvMem_ItemCheck can read
        /// it. A left double-click on a valid sub-item also opens the inline editor there.
        /// </summary>
        private void lvMem_MouseDown(object sender, MouseEventArgs e) {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            // Clicks are ignored while an editor is open, so the stored column stays that of the
            // cell being edited.
            if (ReferenceEquals(lv, null) || lv.IsEditing()) return;
            ListViewItem item;
            int subItem = lv.GetSubItemAt(e.X, e.Y, out item);
            // A click on empty space hits no row, and the index goes back to -1.
            if (ReferenceEquals(item, null)) {
                // initial value (edit disabled)
                _memSubItemIndex = -1;
                return;
            }
            // set center item
            _memSubItemIndex = subItem;
            // GetSubItemAt may report a negative column even when a row was hit, so editing starts
            // only for a column index of 0 or more.
            if (subItem >= 0 && 2 == e.Clicks && e.Button == MouseButtons.Left) {
                // enable edit
                lv.StartEditing(item, subItem);
            }
        }

        private void lvMem_KeyDown(object sender, KeyEventArgs e) {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(lv, null) || lv.IsEditing()) return;
            // Space toggles the check box of a checked list view. Resetting the index here lets
            // the following lvMem_ItemCheck accept that toggle.
            if (e.KeyCode == Keys.Space) {
                // initial value (edit disabled)
                _memSubItemIndex = -1;
            }
        }

        /// <summary>
        /// Refuses check changes while a column index is recorded by restoring e.CurrentValue. Only
        /// after Space or a click beside the rows (index -1) is a toggle kept.
        /// </summary>
        private void lvMem_ItemCheck(object sender, ItemCheckEventArgs e) {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(lv, null) || e.CurrentValue == e.NewValue || _init) return;
            // if edit mode is active
            if (_memSubItemIndex >= 0) {
                e.NewValue = e.CurrentValue;
                return;
            }
            // A check toggle raises only Modified, not _modifiedMembers, unlike deleting or
            // renaming a member.
            Modified = true;
        }

        // object
        private void lvObj_MouseDown(object sender, MouseEventArgs e) {
            // Same column tracking as lvMem_MouseDown, but the object list never starts inline
            // editing from a click.
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(lv, null) || lv.IsEditing()) return;
            ListViewItem item;
            int subItem = lv.GetSubItemAt(e.X, e.Y, out item);
            if (ReferenceEquals(item, null)) {
                // initial value (edit disabled)
                _objSubItemIndex = -1;
                return;
            }
            // set center item
            _objSubItemIndex = subItem;
        }

        private void lvObj_KeyDown(object sender, KeyEventArgs e) {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(lv, null) || lv.IsEditing()) return;
            // Resets the object column index so the Space toggle that follows is accepted by
            // lvObj_ItemCheck.
            if (e.KeyCode == Keys.Space) {
                // initial value (edit disabled)
                _objSubItemIndex = -1;
            }
        }

        private void lvObj_ItemCheck(object sender, ItemCheckEventArgs e) {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            // Follows the same rule as lvMem_ItemCheck, using _objSubItemIndex.
            if (ReferenceEquals(lv, null) || e.CurrentValue == e.NewValue || _init) return;
            // if edit mode is active
            if (_objSubItemIndex >= 0) {
                e.NewValue = e.CurrentValue;
                return;
            }
            Modified = true;
        }

        // context
        private void ctxRead_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Rename and its separator need exactly one selected member, while delete needs at
            // least one. With two rows selected, only delete is shown.
            int n = lvMem.SelectedItems.Count;
            btnReadRename.Visible = n == 1;
            btnReadDelete.Visible = n > 0;
            readSeparator1.Visible = n == 1;
            readSeparator2.Visible = n > 0;
        }

        /// <summary>
        /// Creates a new project mapping entry: a CSV is named in _inputDir from the ObjLang{0}.csv
        /// pattern and filled from the template ObjLang.csv. If the template is missing, no file is
        /// copied, but the row is still added.
        /// </summary>
        private void btnConfNew_Click(object sender, EventArgs e) {
            // if list view is not edited
            if (!lvFiles.IsEditing()) {
                // create file
                string name = FileEx.CreateFileName(_inputDir, "ObjLang{0}.csv", true);
                // copy empty file
                string src = Path.Combine(ProjectInfo.TemplateDirectory, "ObjLang.csv");
                if (File.Exists(src)) File.Copy(src, name, true);
                // configuration number
                int num = lvFiles.Items.Count;
                // The number is the row count before the new row is added. With three rows the new
                // entry is called "Mapping 3".
                string desc = String.Format("Mapping {0}", num);
                // file name without path
                string file = Path.GetFileNameWithoutExtension(name);
                // create configuration item
                ListViewItem item = AddConfigList(desc, file, LocationType.Project,
                    new ConfigurationInfo(ConfigurationType.MappingConfiguration, 0)
                );
                // load file
                _importType = ImportType.External;
                // start edit description
                item.Selected = true;
                // _importType is set before StartEditing so the edit that follows runs as an
                // external import. The description column is opened so the user can name the entry
                // at once.
                item.EnsureVisible();
                lvFiles.StartEditing(item, colDescConf.Index);
            }
        }

        /// <summary>
        /// Duplicates the single selected configuration. Its CSV is copied under a new ObjLang
        /// name, and for Modbus and snippet types the database record is duplicated too. A new row
        /// is then added and its description opened for editing.
        /// </summary>
        private void btnConfCopy_Click(object sender, EventArgs e) {
            // if list view is edited or selected count is invalid
            if (lvFiles.IsEditing() || lvFiles.SelectedItems.Count != 1) return;
            // select first
            ListViewItem item = lvFiles.SelectedItems[0];
            // get projects configuration
            string file = item.SubItems[colFileConf.Index].Text, confDesc = "Default value";
            // copy file only if not empty
            if (!String.IsNullOrEmpty(file)) {
                // source file name
                string src = Path.Combine(_inputDir, file + ".csv");
                // destination file name
                file = FileEx.CreateFileName(_inputDir, "ObjLang{0}.csv", true);
                // copy file
                if (File.Exists(src)) File.Copy(src, file);
            }
            // define type and database ID
            ConfigurationInfo ci = item.Tag as ConfigurationInfo;
            // A row without a ConfigurationInfo tag is treated as MappingNone with ID 0. That type
            // matches no case below, so the description stays "Default value".
            ConfigurationType confType = ReferenceEquals(ci, null) ?
                ConfigurationType.MappingNone : ci.ConfigType;
            // From here on, file is either empty (no file column text) or the full path returned
            // by CreateFileName.
            int id = ReferenceEquals(ci, null) ? 0 : ci.DatabaseId;
            // database container
            int confId = 0;
            DatabaseProvider db;
            switch (confType) {
            case ConfigurationType.MappingConfiguration:
            case ConfigurationType.MappingMember:
            case ConfigurationType.MappingFileP2P:
                // set default description
                int num = lvFiles.Items.Count;
                confDesc = String.Format("Mapping {0}", num);
                break;
            // Modbus copies succeed only when CcmModbusData.Copy returns a positive ID. Otherwise
            // the error is logged, the CSV copied above is deleted, and no row is added.
            case ConfigurationType.MappingFileModbus:
                // open database
                using (db = OpenModbusDb()) {
                    // duplicate record
                    confId = CcmModbusData.Copy(db, id);
                    if (confId > 0) {
                        confDesc = MappingFileModbusFormat;
                    } else {
                        _log.WriteLog(String.Format("Mapping with database ID={0} not found. Copy cancelled.", id),
                            LogLevel.Error, Text);
                        // if file exists
                        if (!String.IsNullOrEmpty(file)) File.Delete(file);
                        return;
                    }
                    // close and save database
                    db.Close(); db.Save();
                }
                break;
            // The snippet copy gets its "Mapping n" description before the database call, because
            // CcmSnippetData.Copy takes it as an argument. Failure is signalled by a negative ID.
            case ConfigurationType.MappingSnippet:
                // set default description
                num = lvFiles.Items.Count;
                confDesc = String.Format("Mapping {0}", num);
                // open database
                using (db = OpenSnippetDb()) {
                    // duplicate record
                    confId = CcmSnippetData.Copy(db, id, confDesc);
                    if (confId < 0) {
                        _log.WriteLog(String.Format("Mapping with database ID={0} not found. Copy cancelled.", id),
                            LogLevel.Error, Text);
                        // if file exists
                        if (!String.IsNullOrEmpty(file)) File.Delete(file);
                        return;
                    }
                    // close and save database
                    db.Close(); db.Save();
                }
                break;
            }
            // file name without path
            file = Path.GetFileNameWithoutExtension(file);
            // create configuration item
            ci = new ConfigurationInfo(confType, confId);
            item = AddConfigList(confDesc, file, LocationType.Project, ci);
            // load file
            _importType = ImportType.External;
            // start edit description
            item.Selected = true;
            item.EnsureVisible();
            lvFiles.StartEditing(item, colDescConf.Index);
        }

        /// <summary>
        /// Opening the editor is skipped while an inline edit is active.
        /// </summary>
        private void btnConfEdit_Click(object sender, EventArgs e) {
            // if list view is edited
            if (!lvFiles.IsEditing()) EditConfItem();
        }

        /// <summary>
        /// Returns true when a row of the given location already has this file name in its file
        /// column. The extension is dropped and case is ignored, so "objlang2.csv" matches a row
        /// "ObjLang2". An empty name returns false.
        /// </summary>
        private bool CheckFile(string file, LocationType loc = LocationType.Project) {
            // file name
            file = Path.GetFileNameWithoutExtension(file);
            // invalid file name
            if (String.IsNullOrEmpty(file)) return false;
            // return
            return lvFiles.Items.Cast<ListViewItem>().Any(i => {
                    return GetLocationType(i) == loc && String.Equals(
                        i.SubItems[colFileConf.Index].Text, file,
                        StringComparison.OrdinalIgnoreCase);
                }
            );
        }

        /// <summary>
        /// Lists the CSV files at the top level of _inputDir that are not yet project rows. Member
        /// mapping files, names starting with HMI_, ProjectText.csv and blank names are excluded.
        /// </summary>
        private IList<string> GetImportList() {
            // get list of imported mapping files
            List<string> impFiles = lvFiles.Items.Cast<ListViewItem>()
                .Where(i => GetLocationType(i) == LocationType.Project)
                .Select(i => i.SubItems[colFileConf.Index].Text.ToUpper())
                .ToList();
            // create list of mapping files
            string[] files = Directory.GetFiles(_inputDir, "*.csv", SearchOption.TopDirectoryOnly);
            // Both sides are upper-cased for the lookup, so a file "ObjLang2.csv" is left out when
            // a project row shows "objlang2".
            List<string> expFiles = new List<string>(files.Length);
            // add not imported mapping files to list
            foreach(string file in files) {
                string nam = Path.GetFileName(file),
                       fil = Path.GetFileNameWithoutExtension(file);
                if (!(ReferenceEquals(nam, null) || ProjectInfo.IsMemberMappingFile(nam) || nam.StartsWith("HMI_", StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(nam, "ProjectText.csv", StringComparison.OrdinalIgnoreCase) ||
                    String.IsNullOrWhiteSpace(fil) || impFiles.Contains(fil.ToUpper()))) {
                   expFiles.Add(fil);
                }
            }
            return expFiles;
        }

        /// <summary>
        /// Builds the same kind of candidate list from the Mapping folder of OemDirectory, compared
        /// against OEM rows. A missing folder yields an empty list. Only member mapping files and
        /// blank names are excluded here; HMI_ files and ProjectText.csv are not.
        /// </summary>
        private IList<string> GetImportListOem() {
            // get list of imported mapping files
            List<string> impFiles = lvFiles.Items.Cast<ListViewItem>()
                .Where(i => GetLocationType(i) == LocationType.Oem)
                .Select(i => i.SubItems[colFileConf.Index].Text.ToUpper())
                .ToList();
            // create list of mapping files
            string dir = Path.Combine(OemDirectory, "Mapping");
            if (!Directory.Exists(dir)) return new List<string>();
            string[] files = Directory.GetFiles(dir, "*.csv", SearchOption.TopDirectoryOnly);
            List<string> expFiles = new List<string>(files.Length);
            // add not imported mapping files to list
            foreach (string file in files) {
                string nam = Path.GetFileName(file);
                string fil = Path.GetFileNameWithoutExtension(file);
                if (!ReferenceEquals(nam, null) && !ProjectInfo.IsMemberMappingFile(nam) &&
                    !String.IsNullOrWhiteSpace(fil) && !impFiles.Contains(fil.ToUpper())) {
                    expFiles.Add(fil);
                }
            }
            return expFiles;
        }

        /// <summary>
        /// Builds the candidate list from the Mapping folder of SystemDirectory, compared against
        /// System rows. It uses the same filter as the OEM variant, but the folder is read without
        /// checking first that it exists.
        /// </summary>
        private IList<string> GetImportListSystem() {
            // get list of imported mapping files
            List<string> impFiles = lvFiles.Items.Cast<ListViewItem>()
               .Where(i => GetLocationType(i) == LocationType.System)
               .Select(i => i.SubItems[colFileConf.Index].Text.ToUpper())
               .ToList();
            // create list of mapping files
            string dir = Path.Combine(SystemDirectory, "Mapping");
            string[] files = Directory.GetFiles(dir, "*.csv", SearchOption.TopDirectoryOnly);
            List<string> expFiles = new List<string>(files.Length);
            // add not imported mapping files to list
            foreach (string file in files) {
                string nam = Path.GetFileName(file);
                string fil = Path.GetFileNameWithoutExtension(file);
                if (!ReferenceEquals(nam, null) && !ProjectInfo.IsMemberMappingFile(nam) &&
                    !String.IsNullOrWhiteSpace(fil) && !impFiles.Contains(fil.ToUpper())) {
                    expFiles.Add(fil);
                }
            }
            return expFiles;
        }

        /// <summary>
        /// Adds a project row pre-filled with the first candidate file. The file column then opens
        /// with a drop-down list of all candidates, so the user picks which CSV to import. If there
        /// are no candidates, only a warning is logged and no row is added.
        /// </summary>
        private void mnuConfImportInt_Click(object sender, EventArgs e) {
            int num = lvFiles.Items.Count;
            string desc = String.Format("Mapping {0}", num);
            // create combo box
            ComboBox cb = new ComboBox() {
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            // get list of mapping files for import
            IList<string> files = GetImportList();
            // any file available for import
            if (files.Count > 0) {
                // add file list to combo box
                foreach (string file in files) cb.Items.Add(file);
                // create configuration item
                ListViewItem item = AddConfigList(desc, cb.Items[0].ToString(), LocationType.Project,
                    new ConfigurationInfo(ConfigurationType.MappingNone, 0)
                );
                // start edit
                item.Selected = true;
                item.EnsureVisible();
                // ImportType.Internal marks the row as referring to an existing file instead of a
                // newly copied one.
                _importType = ImportType.Internal;
                lvFiles.StartEditing(cb, item, colFileConf.Index);
            } else _log.WriteLog(Errors.ErrMappingNoImport, LogLevel.Warn, Text);
        }

        /// <summary>
        /// Same flow as mnuConfImportInt_Click, using the OEM candidate list and LocationType.Oem.
        /// </summary>
        private void mnuConfImportOEM_Click(object sender, EventArgs e) {
            int num = lvFiles.Items.Count;
            string desc = String.Format("Mapping {0}", num);
            // create combo box
            ComboBox cb = new ComboBox() {
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            // get list of mapping files for import
            IList<string> files = GetImportListOem();
            // any file available for import
            if (files.Count > 0) {
                // add file list to combo box
                foreach (string file in files) cb.Items.Add(file);
                // create configuration item
                ListViewItem item = AddConfigList(desc, cb.Items[0].ToString(), LocationType.Oem,
                    new ConfigurationInfo(ConfigurationType.MappingNone, 0)
                );
                // start edit
                item.Selected = true;
                item.EnsureVisible();
                _importType = ImportType.Internal;
                lvFiles.StartEditing(cb, item, colFileConf.Index);
            } else _log.WriteLog(Errors.ErrMappingNoImport, LogLevel.Warn, Text);
        }

        /// <summary>
        /// Same flow as mnuConfImportInt_Click, using the System candidate list and
        /// LocationType.System.
        /// </summary>
        private void mnuConfImportSystem_Click(object sender, EventArgs e) {
            int num = lvFiles.Items.Count;
            string desc = String.Format("Mapping {0}", num);
            // create combo box
            ComboBox cb = new ComboBox() {
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            // get list of mapping files for import
            IList<string> files = GetImportListSystem();
            // any file available for import
            if (files.Count > 0) {
                // add file list to combo box
                foreach (string file in files) cb.Items.Add(file);
                // create configuration item
                ListViewItem item = AddConfigList(desc, cb.Items[0].ToString(), LocationType.System,
                    new ConfigurationInfo(ConfigurationType.MappingNone, 0)
                );
                // start edit
                item.Selected = true;
                item.EnsureVisible();
                _importType = ImportType.Internal;
                lvFiles.StartEditing(cb, item, colFileConf.Index);
            } else _log.WriteLog(Errors.ErrMappingNoImport, LogLevel.Warn, Text);
        }

        /// <summary>
        /// Imports a snippet file. Its path relative to _inputDir is stored through
        /// AddOrUpdateSnippetDatabase, which returns the ID the row keeps. A new CSV is created
        /// from the template, named after the chosen file.
        /// </summary>
        private void mnuConfImportSnippet_Click(object sender, EventArgs e) {
            // backup old file name
            string fileName = dlgImport.FileName;
            // The dialog's previous file name is saved, cleared so the dialog opens empty, and
            // restored in finally. ValidateFiles runs after a cancel, a failure or a success
            // alike.
            try {
                // reset file name
                dlgImport.FileName = String.Empty;
                // show dialog
                if (dlgImport.ShowDialog(this) == DialogResult.OK) {
                    // configuration number
                    int num = lvFiles.Items.Count;
                    // configuration file name
                    string file = Path.GetFileNameWithoutExtension(dlgImport.FileName);
                    // Uses the chosen file's name instead of "Mapping". Picking "Pump.xml" with
                    // four rows present gives "Pump 4".
                    string desc = String.Format("{0} {1}", file, num);
                    // get relative path
                    string rel = PathEx.GetRelativePathFromAbsolute(dlgImport.FileName, _inputDir);
                    // add or update database
                    int id = AddOrUpdateSnippetDatabase(rel, 0);
                    // create file
                    string name = FileEx.CreateFileName(_inputDir, file + "{0}.csv", true);
                    // copy empty file
                    string src = Path.Combine(ProjectInfo.TemplateDirectory, "ObjLang.csv");
                    // The new CSV name follows the pattern file + "{0}.csv", so the snippet above
                    // gives a name starting with "Pump".
                    if (File.Exists(src)) File.Copy(src, name, true);
                    // file name without path
                    string fn = Path.GetFileNameWithoutExtension(name);
                    // create new list item
                    ListViewItem item = AddConfigList(desc, fn, LocationType.Project,
                        new ConfigurationInfo(ConfigurationType.MappingSnippet, id)
                    );
                    // start edit description
                    item.Selected = true;
                    item.EnsureVisible();
                    _importType = ImportType.External;
                    lvFiles.StartEditing(item, colDescConf.Index);
                    // modified
                    if (!_init) Modified = true;
                }
            } catch (Exception ex) {
                // Any failure in the import is logged with the selected path, and the dialog name
                // is still restored by finally.
                _log.WriteLog(String.Format(
                    "Can not import the snippet file {0}. Error: {1}.", dlgImport.FileName, ex.Message),
                    LogLevel.Error, Text);
            } finally {
                // restore old value
                dlgImport.FileName = fileName;
                // force validation
                ValidateFiles();
            }
        }

        /// <summary>
        /// Copies a user-chosen CSV into _inputDir and adds it as a project row. Any exception is
        /// logged instead of thrown.
        /// </summary>
        private void mnuConfImportExt_Click(object sender, EventArgs e) {
            try {
                if (dlgImport.ShowDialog(this) == DialogResult.OK) {
                    // configuration number
                    int num = lvFiles.Items.Count;
                    string desc = String.Format("Mapping {0}", num);
                    // source file name
                    string src = dlgImport.FileName;
                    // destination file name
                    string name = Path.GetFileName(src); if (String.IsNullOrEmpty(name)) return;
                    string file = Path.Combine(_inputDir, name);
                    // rename if file exists
                    if (File.Exists(file) || CheckFile(name)) {
                        if (DialogResult.No == MessageBox.Show(
                            String.Format(Strings.QueryFileExistRename, name), Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2)) return;
                        string frm = ProjectInfo.IsMemberMappingFile(Path.GetFileName(src)) ?
                            "MemLang{0}.csv" : "ObjLang{0}.csv";
                        file = FileEx.CreateFileName(_inputDir, frm, true);
                    }
                    // copy file
                    File.Copy(src, file);
                    name = Path.GetFileNameWithoutExtension(file);
                    // The configuration type is derived from the final name, so a renamed member
                    // file becomes MappingMember.
                    ConfigurationType type = ProjectInfo.IsMemberMappingFile(name) ?
                        ConfigurationType.MappingMember : ConfigurationType.MappingConfiguration;
                    // create new list item
                    ListViewItem item = AddConfigList(desc, name, LocationType.Project,
                        new ConfigurationInfo(type, 0)
                    );
                    // start edit
                    item.Selected = true;
                    item.EnsureVisible();
                    _importType = ImportType.External;
                    lvFiles.StartEditing(item, colDescConf.Index);
                }
            } catch (Exception ex) {
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Copies the file behind the single selected row to a place chosen in the export dialog,
        /// overwriting an existing target. The source path comes from GetPathFromLocation, using
        /// the row's location and file column.
        /// </summary>
        private void mnuConfExport_Click(object sender, EventArgs e) {
            // if list view is edited or selected count is invalid
            if (lvFiles.IsEditing() || lvFiles.SelectedItems.Count != 1) return;
            // select first
            ListViewItem item = lvFiles.SelectedItems[0];
            // location
            LocationType loc = GetLocationType(item);
            // configuration name
            string conf = item.SubItems[colFileConf.Index].Text;
            // file name
            string src = GetPathFromLocation(loc, conf);
            // A missing source file is logged and the export dialog is never shown.
            if (!File.Exists(src)) {
                _log.WriteLog(String.Format(Errors.ErrFileNotFound, conf), LogLevel.Error, Text);
                return;
            }
            // default name
            dlgExport.FileName = conf;
            // copy
            if (dlgExport.ShowDialog(this) == DialogResult.OK) {
                // destination file name
                string dst = dlgExport.FileName;
                // copy file
                File.Copy(src, dst, true);
                // name only
                string name = Path.GetFileName(dst);
                // log
                _log.WriteLog(String.Format(Strings.FileCopySuccess, name),
                    LogLevel.Info, Text);
            }
        }

        /// <summary>
        /// Reopens inline editing on the first selected row, in the column held by
        /// _confSubItemIndex. The description can always be renamed; the file name only for
        /// non-system rows, or when EditSystem is set.
        /// </summary>
        private void btnConfRename_Click(object sender, EventArgs e) {
            // if list view is edited or no file is selected
            if (lvFiles.IsEditing() || lvFiles.SelectedItems.Count == 0) return;
            // select first
            ListViewItem item = lvFiles.SelectedItems[0];
            // get type
            LocationType type = GetLocationType(item);
            // configuration file or description
            if (_confSubItemIndex == colDescConf.Index || (_confSubItemIndex == colFileConf.Index &&
                (type != LocationType.System || EditSystem))) {
                item.EnsureVisible();
                // ImportType.None tells the edit that follows that this is a rename, not an
                // import.
                _importType = ImportType.None;
                lvFiles.StartEditing(item, _confSubItemIndex);
            }
        }

        /// <summary>
        /// Removes the selected configuration rows after confirmation. A second question decides
        /// whether their files are deleted too.
        /// </summary>
        private void btnConfDelete_Click(object sender, EventArgs e) {
            // if list view is edited or no file is selected
            if (lvFiles.IsEditing() || lvFiles.SelectedItems.Count == 0) return;
            // any system file selected
            bool sys = lvFiles.SelectedItems.Cast<ListViewItem>().Any(i => {
                return GetLocationType(i) == LocationType.System;
            });
            // check system file delete
            if (sys && !EditSystem) return;
            // deletion confirmation
            string msg = Strings.QueryDeleteMappings;
            if (lvFiles.SelectedItems.Count == 1) {
                ListViewItem mi = lvFiles.SelectedItems[0];
                string mmb = mi.SubItems[colDescConf.Index].Text;
                msg = String.Format(Strings.QueryDelete, mmb);
            }
            if (DialogResult.Yes == MessageBox.Show(msg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2)) {
                // delet mapping files
                bool file = DialogResult.Yes == MessageBox.Show(Strings.QueryDeleteMappingFiles, Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                // delete items
                foreach(ListViewItem item in lvFiles.SelectedItems.Cast<ListViewItem>()) {
                    // remove list item
                    lvFiles.Items.Remove(item);
                    // close project item and delete file
                    if (file && CloseDoc(item)) DeleteFiles(item);
                }
                // signalize modification
                if (!_init) Modified = true;
            }
        }

        /// <summary>
        /// Shapes the configuration context menu from the selection, the types of the rows and
        /// database availability. Some items are assigned twice, and the later assignment near the
        /// end is the one that takes effect.
        /// </summary>
        private void ctxConf_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            int n = lvFiles.SelectedItems.Count;
            // new - always
            mnuSepConf0.Visible = n > 0;
            btnConfEdit.Visible = n > 0;
            // import
            mnuSepConf1.Visible = n > 0;
            // copy - first
            btnConfCopy.Visible = n == 1;
            // rename - first
            btnConfRename.Visible = n == 1;
            // delete - any
            btnConfDelete.Visible = n > 0;
            // export - first
            mnuSepConf2.Visible = n == 1;
            mnuConfExport.Visible = n == 1;
            // get first item
            ListViewItem item = n == 1 ? lvFiles.SelectedItems[0] : null;
            // get type
            ConfigurationInfo ci = ReferenceEquals(item, null) ? null : item.Tag as ConfigurationInfo;
            // check P2P
            bool canP2P = !ReferenceEquals(ci, null) && ci.ConfigType == ConfigurationType.MappingFileP2P;
            // create P2P
            bool canLte = CanOpenLteDb();
            // Creating a P2P channel is disabled as soon as any row in the list is already of type
            // MappingFileP2P, even if the database could be opened.
            if (canLte) {
                if (lvFiles.Items.Cast<ListViewItem>().Any(i => {
                    return ((ConfigurationInfo)i.Tag).ConfigType == ConfigurationType.MappingFileP2P;
                })) canLte = false;
            }
            btnNewComChannelP2P.Enabled = canLte;
            // check modbus
            bool canMb = !ReferenceEquals(ci, null) && ci.ConfigType == ConfigurationType.MappingFileModbus;
            mnuSepConf5.Visible = canMb;
            mnuConfProperties.Visible = canMb;
            // A P2P or Modbus row can be edited only when OemDirectory is set and exists. Every
            // other selection leaves Edit enabled.
            if (canP2P || canMb) {
                btnConfEdit.Enabled = !String.IsNullOrEmpty(OemDirectory) && Directory.Exists(OemDirectory);
            } else btnConfEdit.Enabled = true;
            // create modbus slave
            btnNewComChannelModbusSlave.Enabled = CanOpenModbusDb();
            // create snippet
            mnuConfImportSnippet.Enabled = CanOpenSnippetDb();
            // system file check
            bool sys = lvFiles.SelectedItems.Cast<ListViewItem>().Any(i => GetLocationType(i) == LocationType.System);
            // rename, delete
            btnConfRename.Visible = _confSubItemIndex != colFileConf.Index || !sys || EditSystem;
            btnConfDelete.Visible = !sys || EditSystem;
            // separators
            mnuSepConf3.Visible = !sys || EditSystem;
            btnConfEdit.Visible = !sys || EditSystem;
            mnuSepConf1.Visible = !sys || EditSystem;
        }

        /// <summary>
        /// Follows the same refusal rule as lvMem_ItemCheck, using _confSubItemIndex. An accepted
        /// toggle also updates the tab icon of the row's open document.
        /// </summary>
        private void lvConf_ItemCheck(object sender, ItemCheckEventArgs e) {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(lv, null) || e.CurrentValue == e.NewValue || _init) return;
            // if edit mode is active
            if (_confSubItemIndex >= 0) {
                e.NewValue = e.CurrentValue;
                return;
            }
            // set/reset edit icon
            SetEdit(e.NewValue == CheckState.Checked, e.Index);
            // signalize modification
            Modified = true;
        }

        /// <summary>
        /// Looks up the open tabbed document for the row at index and shows the checked or
        /// unchecked icon. If the row has no tab, nothing changes.
        /// </summary>
        private void SetEdit(bool value, int index) {
            // current item
            ListViewItem item = lvFiles.Items[index];
            // set icon
            DockControl dc = GetTabbedDocument(item);
            if (!ReferenceEquals(dc, null)) dc.TabImage = value ?
                QuanoZa.Properties.Resources.Checked16x16 :
                QuanoZa.Properties.Resources.Unchecked16x16;
        }

        /// <summary>
        /// Selecting any row sets the index to 0, and clearing the selection sets -1. While a row
        /// is selected, lvConf_ItemCheck therefore treats the list as being in edit mode.
        /// </summary>
        private void lvConf_SelectedIndexChanged(object sender, EventArgs e) {
            // if no file is selected
            _confSubItemIndex = lvFiles.SelectedItems.Count > 0 ? 0 : -1;
        }

        private void lvFiles_KeyDown(object sender, KeyEventArgs e) {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (ReferenceEquals(lv, null) || lv.IsEditing()) return;
            // Space resets the index so the check toggle that follows is accepted by
            // lvConf_ItemCheck.
            if (e.KeyCode == Keys.Space) {
                // initial value (edit disabled)
                _confSubItemIndex = -1;
            }
            // Return opens the editor for the configuration, and SuppressKeyPress keeps the key
            // from being processed further by the list view.
            if (e.KeyCode == Keys.Return) {
                // edit item
                EditConfItem();
                e.SuppressKeyPress = true;
            }
        }
    }
}
