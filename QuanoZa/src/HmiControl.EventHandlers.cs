/*
 * Handles the events of an HMI control: the database file list and its context menu, the docked
 * document windows, and the project setting fields. A mouse click or selection in the file list
 * stores the item in _lvFileItem; the context menu and the file buttons then read it. That item's
 * Tag holds a comma-separated string whose first part is the database path. Window and tab menus
 * act on _lastActivatedWindow, which activation and the tab menu both update. Setting fields raise
 * Modified only when _init is false, and three helpers at the end raise the control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ListViewEx;

using RainbowConfig;

using RainbowComponents;

using EvveDex;

using QuanoZa.Properties;

using TD.SandDock;


namespace QuanoZa
{
    public sealed partial class HmiControl : UserControl, IModifiable
    {
        /// <summary>
        /// The save dialog opens in _outputDir with the current name filled in. Only the bare file
        /// name is written back to tbOutput, because dlgSaveDoc_FileOk refuses any other folder, so
        /// the directory is always _outputDir.
        /// </summary>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            dlgSaveDoc.InitialDirectory = _outputDir;
            dlgSaveDoc.FileName = tbOutput.Text;
            if (DialogResult.OK == dlgSaveDoc.ShowDialog(this))
            {
                tbOutput.Text = Path.GetFileName(dlgSaveDoc.FileName);
                if (!_init)
                {
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Runs before the save dialog closes. A path in any folder other than InitialDirectory is
        /// rejected. The folder match ignores case, so "C:\Out\a.doc" is accepted when
        /// InitialDirectory is "c:\out".
        /// </summary>
        private void dlgSaveDoc_FileOk(object sender, CancelEventArgs e)
        {
            string directory = Path.GetDirectoryName(dlgSaveDoc.FileName);
            // GetDirectoryName returns null for a root path. In that case the dialog closes
            // without the folder check.
            if (object.ReferenceEquals(directory, null))
            {
                return;
            }
            if (string.Equals(directory, dlgSaveDoc.InitialDirectory, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            MessageBox.Show(Errors.ErrChangeFolder, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Setting Cancel keeps the dialog open, so the user must pick again inside the
            // expected folder.
            e.Cancel = true;
        }

        /// <summary>
        /// Tabbed documents get the document menu (save, close, float or dock the tab). All other
        /// dock windows get the window menu.
        /// </summary>
        private void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
        {
            DockControl control = e.DockControl;
            if (control is TabbedDocument)
            {
                ctxDocMenu.Show(control, e.Position);
            }
            else
            {
                ctxWindow.Show(control, e.Position);
            }
        }

        private void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            // The window and tab menu buttons act on this remembered control, not on the one
            // currently under the mouse.
            _lastActivatedWindow = e.DockControl;
        }

        private void sandDockManager_ShowActiveFilesList(object sender, ActiveFilesListEventArgs e)
        {
            // Builds one ActiveFileMenuItem per window listed in the event. Each is cast to
            // MenuItem so the array fits the ContextMenu constructor.
            MenuItem[] items = (from w in e.Windows select (MenuItem)new ActiveFileMenuItem(w)).ToArray();
            ContextMenu menu = new ContextMenu(items);
            menu.Show(e.Control, e.Position);
        }

        /// <summary>
        /// Only tabbed documents with modified text are prompted; other dock windows close without
        /// a question. The default button is Cancel. Yes saves and then revalidates the files. No
        /// falls through and closes without saving.
        /// </summary>
        private void sandDockManager_DockControlClosing(object sender, DockControlClosingEventArgs e)
        {
            DockControl control = e.DockControl;
            if (control is TabbedDocument)
            {
                if (control.IsModifiedText())
                {
                    // The trimmed tab title is passed through ModifiedText(false) before it goes
                    // into the save prompt.
                    string text = control.Text.Trim().ModifiedText(false);
                    DialogResult dr = MessageBox.Show(string.Format(Strings.QuerySaveFile, text), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            SaveDoc(control);
                            ValidateFiles();
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                }
                // StopDoc runs for Yes, No and unmodified documents. It is skipped only when the
                // user cancelled, because the document then stays open.
                if (!e.Cancel)
                {
                    StopDoc(control);
                }
            }
        }

        /// <summary>
        /// Dock is offered only for floating windows, and Float and Auto Hide only for docked ones.
        /// In any other dock situation all three are hidden. The Auto Hide check mark mirrors
        /// Collapsed.
        /// </summary>
        private void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            bool visible = _lastActivatedWindow.DockSituation == DockSituation.Docked;
            btnDock.Visible = _lastActivatedWindow.DockSituation == DockSituation.Floating;
            btnFloat.Visible = visible;
            btnAutoHide.Visible = visible;
            btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
        }

        private void btnFloat_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                if (_lastActivatedWindow.DockSituation == DockSituation.Docked)
                {
                    // Collapsed is cleared first, so a window that is auto-hidden becomes expanded
                    // before it is floated.
                    _lastActivatedWindow.Collapsed = false;
                    _lastActivatedWindow.OpenFloating();
                }
            }
        }

        private void btnDock_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                if (_lastActivatedWindow.DockSituation == DockSituation.Floating)
                {
                    // A floating window is docked again and activated on screen; docked or
                    // document windows are left alone.
                    _lastActivatedWindow.OpenDocked(WindowOpenMethod.OnScreenActivate);
                }
            }
        }

        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                // Toggles auto-hide; this matches the check mark that ctxWindow_Opening sets from
                // Collapsed.
                _lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
            }
        }

        private void lvFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (!object.ReferenceEquals(lv, null))
            {
                // Tracks the first selected item. When the selection is cleared, the stored item
                // becomes null, so the file buttons do nothing.
                _lvFileItem = lv.SelectedItems.Count > 0 ? lv.SelectedItems[0] : null;
            }
        }

        private void lvFile_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (lv != null)
            {
                // On every mouse down, the item GetSubItemAt reports at the click point replaces
                // _lvFileItem. This happens before the context menu opens, so ctxFile_Opening sees
                // the item that was right-clicked.
                lv.GetSubItemAt(e.X, e.Y, out _lvFileItem);
            }
        }

        private void lvFile_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewEx.ListViewEx lv = sender as ListViewEx.ListViewEx;
            if (lv != null)
            {
                // The hit test repeats here so the database that opens is the one under the
                // cursor, not an earlier selection.
                lv.GetSubItemAt(e.X, e.Y, out _lvFileItem);
                if (_lvFileItem != null)
                {
                    LoadDatabase(_lvFileItem);
                }
            }
        }

        /// <summary>
        /// Enables menu entries for the clicked item. For example, a Tag of "C:\in\HMI_WP.mdb,x"
        /// gives the file name HMI_WP.mdb. That enables Generate and Delete, while Export stays
        /// disabled because HMI_WP.mdb is not the snippet database.
        /// </summary>
        private void ctxFile_Opening(object sender, CancelEventArgs e)
        {
            if (object.ReferenceEquals(_lvFileItem, null))
            {
                // With no item under the mouse, Open, Generate, Compress and Export are disabled.
                btnOpen.Enabled = false;
                btnGenerate.Enabled = false;
                btnCompress.Enabled = false;
                btnExport.Enabled = false;
            }
            else
            {
                btnOpen.Enabled = true;
                btnCompress.Enabled = true;
                string file = _lvFileItem.Tag as string;
                if (!object.ReferenceEquals(file, null))
                {
                    // Only the first comma-separated part of the Tag is the database path.
                    file = file.Split(',')[0];
                    string dbFile = Path.GetFileName(file);
                    btnGenerate.Enabled = AllowGenerate(dbFile);
                    // Delete is allowed for the watch page, snippet and application databases, but
                    // not for HMI.mdb.
                    bool isWatchPage = string.Equals(dbFile, "HMI_WP.mdb", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbFile, SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbFile, ApplicationDatabaseFile, StringComparison.OrdinalIgnoreCase);
                    btnDelete.Enabled = isWatchPage;
                    btnExport.Enabled = string.Equals(dbFile, SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase);
                }
            }
            // The watch page import does not depend on the clicked item. It only needs
            // WatchPages.xml in the input folder.
            string importFile = Path.Combine(_inputDir, "WatchPages.xml");
            btnImportWatchPage.Enabled = File.Exists(importFile);
            // Export and Create are hidden unless snippets are in use, even if Export was enabled
            // above.
            btnExport.Visible = UseSnippet;
            btnCreate.Visible = UseSnippet;
        }

        /// <summary>
        /// Checks the file name only, case-insensitively, against four names: HMI.mdb, HMI_WP.mdb,
        /// the snippet database and the application database. The directory plays no part.
        /// btnGenerate_Click repeats the same four-name test.
        /// </summary>
        private static bool AllowGenerate(string file)
        {
            bool result = string.Equals(file, "HMI.mdb", StringComparison.OrdinalIgnoreCase)
                || string.Equals(file, "HMI_WP.mdb", StringComparison.OrdinalIgnoreCase)
                || string.Equals(file, SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase)
                || string.Equals(file, ApplicationDatabaseFile, StringComparison.OrdinalIgnoreCase);
            return result;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(_lvFileItem, null))
            {
                LoadDatabase(_lvFileItem);
            }
        }

        /// <summary>
        /// Creates a snippet database by copying the HMI template into the folder chosen in the
        /// dialog. Any existing file there is overwritten. The file list is then reloaded.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (UseSnippet)
            {
                dlgSaveSnippet.FileName = SnippetDatabaseFile;
                dlgSaveSnippet.InitialDirectory = Path.GetFullPath(SnippetRootDirectory);
                if (DialogResult.OK == dlgSaveSnippet.ShowDialog(this))
                {
                    string source = Path.Combine(ProjectInfo.TemplateDirectory, "HMI", DatabaseTemplateFile);
                    string directory = Path.GetDirectoryName(dlgSaveSnippet.FileName);
                    if (!string.IsNullOrEmpty(directory))
                    {
                        // Only the chosen folder is used; the file always gets the
                        // SnippetDatabaseFile name, whatever name was typed.
                        string destination = Path.Combine(directory, SnippetDatabaseFile);
                        File.Copy(source, destination, true);
                    }
                    FillFile();
                }
            }
        }

        /// <summary>
        /// Export works only for the snippet database. Its mapping file has the same path as the
        /// database, with SnippetMappingFileExtension as its extension.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(_lvFileItem, null))
            {
                string file = _lvFileItem.Tag as string;
                if (object.ReferenceEquals(file, null))
                {
                    return;
                }
                file = file.Split(',')[0];
                string dbFile = Path.GetFileName(file);
                if (string.Equals(dbFile, SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase))
                {
                    string mfile = Path.ChangeExtension(file, SnippetMappingFileExtension);
                    // The form is built with the mapping path before the writability probe. It is
                    // shown only if the probe succeeds.
                    SnippetMappingForm form = new SnippetMappingForm(mfile);

                    bool result;
                    try
                    {
                        // OpenOrCreate creates an empty mapping file when none exists, so
                        // GetAttributes below has a file to read. The using block closes the
                        // stream before the attributes change. Any exception counts as not
                        // writable.
                        using (FileStream fs = new FileStream(mfile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                        {
                            result = fs.CanWrite;
                        }
                    }
                    catch
                    {
                        result = false;
                    }
                    if (!result)
                    {
                        _log.WriteLog(string.Format("File '{0}' cannot be written, may be it is opened by another application.", mfile), LogLevel.Error, Text);
                        return;
                    }
                    FileAttributes attributes = File.GetAttributes(mfile);
                    // The Hidden flag is cleared while the mapping file is in use and set again
                    // after the export.
                    attributes &= ~FileAttributes.Hidden;
                    File.SetAttributes(mfile, attributes);
                    // The address list is built once before the form is shown and again after OK.
                    // If the form is cancelled, the result of the first build is the one logged.
                    result = _hmi.CreateAddressListFromDatabase(mfile, file);
                    if (DialogResult.OK == form.ShowDialog(this))
                    {
                        result = _hmi.CreateAddressListFromDatabase(mfile, file);
                    }
                    // The log title is the name of the database's folder; for example,
                    // C:\snip\Pump\x.mdb gives "Pump".
                    string title = Path.GetFileName(Path.GetDirectoryName(file));
                    if (result)
                    {
                        _log.WriteLog(string.Format("HMI snippet exported successfully: {0}.", title), LogLevel.Info, Text);
                    }
                    else
                    {
                        _log.WriteLog(string.Format("HMI snippet exported only partial: {0}.", title), LogLevel.Warn, Text);
                    }
                    // The mapping file is hidden again whether the export succeeded fully or only
                    // partly.
                    attributes = File.GetAttributes(mfile);
                    attributes |= FileAttributes.Hidden;
                    File.SetAttributes(mfile, attributes);
                }
            }
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Unlike the menu check, an empty Tag is also rejected here. DoCreate receives only
            // the path part of the Tag.
            if (!object.ReferenceEquals(_lvFileItem, null))
            {
                string file = _lvFileItem.Tag as string;
                if (!string.IsNullOrEmpty(file))
                {
                    file = file.Split(',')[0];
                    string dbFile = Path.GetFileName(file);
                    if (string.Equals(dbFile, "HMI.mdb", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbFile, "HMI_WP.mdb", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbFile, SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbFile, ApplicationDatabaseFile, StringComparison.OrdinalIgnoreCase))
                    {
                        DoCreate(file);
                    }
                }
            }
        }

        private void btnCompress_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(_lvFileItem, null))
            {
                string file = _lvFileItem.Tag as string;
                if (!string.IsNullOrEmpty(file))
                {
                    file = file.Split(',')[0];
                    DoCompress(file);
                    // The same item is reloaded after DoCompress, so the database is opened again
                    // from its processed file.
                    LoadDatabase(_lvFileItem);
                }
            }
        }

        /// <summary>
        /// Deletes the watch page, snippet or application database only after a Yes/No prompt,
        /// where No is the default. HMI.mdb can never be deleted here.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(_lvFileItem, null))
            {
                string file = _lvFileItem.Tag as string;
                if (!string.IsNullOrEmpty(file))
                {
                    file = file.Split(',')[0];
                    string dbFile = Path.GetFileName(file);
                    bool isWatchPage = string.Equals(dbFile, "HMI_WP.mdb", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbFile, SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbFile, ApplicationDatabaseFile, StringComparison.OrdinalIgnoreCase);
                    if (isWatchPage)
                    {
                        string text = _lvFileItem.Text;
                        DialogResult result = MessageBox.Show(string.Format(Strings.QueryDelete, text), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (DialogResult.Yes == result)
                        {
                            // The open document is keyed by the file name without extension; for
                            // example, HMI_WP.mdb gives "HMI_WP". It is closed before the file is
                            // deleted.
                            string key = Path.GetFileNameWithoutExtension(dbFile);
                            CloseDoc(key);
                            File.Delete(file);
                            // The matching mapping file is deleted too. File.Delete does not throw
                            // when that file does not exist.
                            file = Path.ChangeExtension(file, SnippetMappingFileExtension);
                            File.Delete(file);
                            _lvFileItem.Remove();
                            // The stored item is cleared, so the menu and buttons no longer refer
                            // to the removed entry.
                            _lvFileItem = null;
                        }
                    }
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FillFile();
        }

        /// <summary>
        /// Rebuilds the application database from a snippet import file. All documents are saved
        /// and closed first, because the application database is overwritten with a fresh template
        /// copy.
        /// </summary>
        private void btnImportSnippet_Click(object sender, EventArgs e)
        {
            dlgImportSnippets.FileName = SnippetImportFile;
            dlgImportSnippets.InitialDirectory = Path.GetFullPath(SnippetRootDirectory);
            if (DialogResult.OK == dlgImportSnippets.ShowDialog(this))
            {
                SaveAllDocs();
                CloseAllDocs();
                string snippetFile = dlgImportSnippets.FileName;
                string outputFile = Path.Combine(_inputDir, ApplicationDatabaseFile);
                string source = Path.Combine(ProjectInfo.TemplateDirectory, "HMI", DatabaseTemplateFile);
                File.Copy(source, outputFile, true);
                try
                {
                    _hmi.CreateDatabaseFromSnippets(snippetFile, outputFile);
                    FillFile();
                }
                catch (COMException ex)
                {
                    // On a COM error, the template copy is deleted only when snippets are not in
                    // use; otherwise it stays in place. The file list is reloaded only on success.
                    if (!UseSnippet)
                    {
                        File.Delete(outputFile);
                    }
                    _log.WriteLog(string.Format("Error import snippets: {0}!", ex.Message), LogLevel.Error, Text);
                }
            }
        }

        private void btnImportWatchPage_Click(object sender, EventArgs e)
        {
            // Both unmanaged objects are required by the watch page conversion below; without them
            // the user is asked to connect.
            if (object.ReferenceEquals(null, ObjectTypeDescriptionUnmanaged) || object.ReferenceEquals(null, ObjectInstanceDataDefaultUnmanaged))
            {
                MessageBox.Show(string.Format("Watch page cannot be imported!{0}Please connect.", Environment.NewLine), 
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string wpFile = Path.Combine(_inputDir, "WatchPages.xml");
            int wpVersion = WatchData.GetVersion(wpFile);
            // Files older than version 11 are rejected before anything is copied or deleted.
            if (wpVersion < 11)
            {
                MessageBox.Show("Wrong version of watch page file, import aborted!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The sources form one comma-separated list, for example
            // "in\WatchPages.xml,oem\WatchPagesSystemOEM.xml,sys\WatchPagesSystem.xml". The OEM
            // entry is added only when that folder exists.
            if (!string.IsNullOrWhiteSpace(OemDirectory) && Directory.Exists(OemDirectory))
            {
                wpFile += ',' + Path.Combine(OemDirectory, "WatchPagesSystemOEM.xml");
            }
            wpFile += ',' + Path.Combine(SystemDirectory, "WatchPagesSystem.xml");
            string source = Path.Combine(ProjectInfo.TemplateDirectory, "HMI", DatabaseTemplateFile);
            string outputFile = Path.Combine(_inputDir, "HMI_WP.mdb");
            // An existing output database must be removed, because the File.Copy below does not
            // overwrite. Yes saves the control, closes all documents and deletes the old file. No
            // aborts the import.
            if (File.Exists(outputFile))
            {
                switch (MessageBox.Show("Import file exists. Overwrite?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    case DialogResult.Yes:
                        SaveControl();
                        CloseAllDocs();
                        File.Delete(outputFile);
                        break;
                    case DialogResult.No:
                        return;
                }
            }
            File.Copy(source, outputFile);
            // A default import configuration is written only when none exists. The log path is
            // then appended, so the converter receives "HMI_WP.xml,HMI_WP.log" style input.
            string config = Path.Combine(_inputDir, "HMI_WP.xml");
            if (!File.Exists(config))
            {
                SaveImportConfig();
            }
            string logFile = Path.Combine(_cacheDir, "HMI_WP.log");
            config += ',' + logFile;
            // The whole control is disabled during the import. The finally block enables it again
            // even when the import throws.
            Enabled = false;
            try
            {
                _hmi.CreateDatabaseFromWatchPage(wpFile, ObjectTypeDescriptionUnmanaged, ObjectInstanceDataDefaultUnmanaged, config, outputFile);
                FillFile();
                string key = Path.GetFileNameWithoutExtension(outputFile);
                _log.WriteLog(string.Format("Database '{0}' imported from watch page, see 'file:///{1}'.", key, logFile), LogLevel.Info, Text);
                // The success message is shown only while the setting allows it. The user's "show
                // again" choice is stored only when the form closes with OK.
                if (Settings.Default.ShowHMIImportMessage)
                {
                    using (MessageForm form = new MessageForm(Text, string.Format("Database imported successfully.{0}{0}See Protocol.", Environment.NewLine))
                    {
                        Type = MessageForm.MessageType.Information,
                        Bold = true
                    })
                    {
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            Settings.Default.ShowHMIImportMessage = form.ShowAgain;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(string.Format("Cannot import watch page, {0}.", ex.Message), LogLevel.Error, Text);
            }
            finally
            {
                Enabled = true;
            }
        }

        // HMI
        private void ctxDocMenu_Opening(object sender, CancelEventArgs e)
        {
            // SourceControl is the tab that was right-clicked. It replaces _lastActivatedWindow,
            // so Save, Close, Float and Dock act on that tab. Dock is shown only for floating
            // tabs, Float only for tabs in the document area.
            ContextMenuStrip ctx = sender as ContextMenuStrip;
            if (!object.ReferenceEquals(ctx, null))
            {
                TabbedDocument control = ctx.SourceControl as TabbedDocument;
                if (!object.ReferenceEquals(control, null))
                {
                    _lastActivatedWindow = control;
                    string text = control.GetDocText();
                    btnSaveTab.Text = string.Format(Strings.SaveMenuFormat, text);
                    btnDockTab.Visible = control.DockSituation == DockSituation.Floating;
                    btnFloatTab.Visible = control.DockSituation == DockSituation.Document;
                }
            }
        }

        private void btnSaveTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                SaveDoc(_lastActivatedWindow);
            }
        }

        private void btnCloseTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                _lastActivatedWindow.Close();
            }
        }

        private void btnCloseOtherTabs_Click(object sender, EventArgs e)
        {
            // The window to keep is copied to a local for the filter. Every other tabbed document
            // is closed.
            DockControl dcLeave = _lastActivatedWindow;
            var ctrl = GetTabbedDocuments().Where(l => l != dcLeave);
            foreach (DockControl dc in ctrl)
            {
                dc.Close();
            }
        }

        private void btnCloseAllTabs_Click(object sender, EventArgs e)
        {
            var ctrl = GetTabbedDocuments();
            foreach (DockControl dc in ctrl)
            {
                dc.Close();
            }
        }

        private void btnFloatTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                // Only tabs in the document area are floated; a docked tool window is handled by
                // btnFloat_Click instead.
                if (_lastActivatedWindow.DockSituation == DockSituation.Document)
                {
                    _lastActivatedWindow.OpenFloating();
                }
            }
        }

        private void btnDockTab_Click(object sender, EventArgs e)
        {
            if (!object.ReferenceEquals(null, _lastActivatedWindow))
            {
                if (_lastActivatedWindow.DockSituation == DockSituation.Floating)
                {
                    // Floating tabs return to the centre document area, unlike btnDock_Click,
                    // which uses the window's own dock location.
                    _lastActivatedWindow.OpenDocked(ContainerDockLocation.Center, WindowOpenMethod.OnScreenActivate);
                }
            }
        }

        //General
        private void cbVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem li = cbVersion.SelectedItem as ListItem;
            if (!object.ReferenceEquals(li, null))
            {
                // The combo holds ListItem objects whose Id is converted to the numeric version.
                Version = Convert.ToInt32(li.Id);
                if (!_init)
                {
                    Modified = true;
                }
            }
        }

        private void cbVersionWeb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem li = cbVersionWeb.SelectedItem as ListItem;
            if (!object.ReferenceEquals(li, null))
            {
                VersionWeb = Convert.ToInt32(li.Id);
                // The web version is evaluated right after it is stored, so dependent settings
                // follow the new value.
                EvalWebVersion();
                if (!_init)
                {
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Plain setting changes only mark the control modified, and never while _init is set.
        /// </summary>
        private void chkTrend_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void chkIcons_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void cbLatinCharSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem li = cbLatinCharSet.SelectedItem as ListItem;
            if (li != null)
            {
                // A charset change reloads the font list with the families that EnumFontFamilies
                // returns for that charset. Convert.ToInt16 throws for a charset outside the Int16
                // range.
                LatinCharset = Convert.ToInt32(li.Id);
                // IRainbowConfig2
                Array array = _conf.EnumFontFamilies(Convert.ToInt16(LatinCharset), "", true);
                cbLatinFont.Items.Clear();
                foreach (string font in array)
                {
                    cbLatinFont.Items.Add(font);
                }
                // The stored LatinFont is selected again if the new charset offers it. Selecting
                // it raises cbLatinFont_SelectedIndexChanged, which writes the same name back. If
                // the font is missing, the list is left without a selection.
                int index = cbLatinFont.Items.IndexOf(LatinFont);
                if (index >= 0)
                {
                    cbLatinFont.SelectedIndex = index;
                }
                if (!_init)
                {
                    Modified = true;
                }
            }
        }

        private void cbUnicodeCharSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem li = cbUnicodeCharSet.SelectedItem as ListItem;
            if (li != null)
            {
                // Same steps as the Latin charset, applied to the Unicode charset, font list and
                // stored font.
                UnicodeCharset = Convert.ToInt32(li.Id);
                // IRainbowConfig2
                Array array = _conf.EnumFontFamilies(Convert.ToInt16(UnicodeCharset), "", true);
                cbUnicodeFont.Items.Clear();
                foreach (string font in array)
                {
                    cbUnicodeFont.Items.Add(font);
                }
                int index = cbUnicodeFont.Items.IndexOf(UnicodeFont);
                if (index >= 0)
                {
                    cbUnicodeFont.SelectedIndex = index;
                }
                if (!_init)
                {
                    Modified = true;
                }
            }
        }

        private void cbxLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void cbLatinFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The font name is taken from the combo text, which becomes the stored Latin font.
            LatinFont = cbLatinFont.Text;
            if (!_init)
            {
                Modified = true;
            }
        }

        private void cbUnicodeFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnicodeFont = cbUnicodeFont.Text;
            if (!_init)
            {
                Modified = true;
            }
        }

        private void txtStartBF_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void txtEndBF_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        private void btnBgColor_Click(object sender, EventArgs e)
        {
            // The dialog starts from the button's current colour. The chosen colour is kept as the
            // button's BackColor.
            colDlgWeb.Color = btnBgColor.BackColor;
            if (DialogResult.OK == colDlgWeb.ShowDialog(this))
            {
                btnBgColor.BackColor = colDlgWeb.Color;
                if (!_init)
                {
                    Modified = true;
                }
            }
        }

        //Details
        private void tbText_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!object.ReferenceEquals(tb, null))
            {
                // Text that cannot be parsed falls back to 0, which is accepted. Values 0 to 29
                // are valid; "45", for example, is shown in NotFoundColor and does not mark the
                // control modified.
                uint x = ConvertString.ToUInt32(tb.Text.Trim(), 0);
                if (x < 30)
                {
                    tb.ForeColor = SystemColors.ControlText;
                    if (!_init)
                    {
                        Modified = true;
                    }
                }
                else
                {
                    tb.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                }
            }
        }

        private void tbMaxPage_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!object.ReferenceEquals(tb, null))
            {
                // Valid range is 1 to 65535. "0" and text that cannot be parsed both become 0 and
                // are shown in NotFoundColor.
                ushort x = ConvertString.ToUInt16(tb.Text.Trim(), 0);
                if (x > 0)
                {
                    tb.ForeColor = SystemColors.ControlText;
                    if (!_init)
                    {
                        Modified = true;
                    }
                }
                else
                {
                    tb.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                }
            }
        }

        private void tbValLen_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!object.ReferenceEquals(tb, null))
            {
                // Valid range is 1 to 29; 0 and text that cannot be parsed are rejected.
                uint x = ConvertString.ToUInt32(tb.Text.Trim(), 0);
                if (x > 0 && x < 30)
                {
                    tb.ForeColor = SystemColors.ControlText;
                    if (!_init)
                    {
                        Modified = true;
                    }
                }
                else
                {
                    tb.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                }
            }
        }

        private void tbValSpaces_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!object.ReferenceEquals(tb, null))
            {
                // The fallback is -1, so text that cannot be parsed is invalid. With LineLength
                // 40, "39" is accepted and "40" is rejected.
                int x = ConvertString.ToInt32(tb.Text.Trim(), -1);
                if (x >= 0 && x < LineLength)
                {
                    tb.ForeColor = SystemColors.ControlText;
                    if (!_init)
                    {
                        Modified = true;
                    }
                }
                else
                {
                    tb.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                }
            }
        }

        private void tbValUnitLen_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!object.ReferenceEquals(tb, null))
            {
                uint x = ConvertString.ToUInt32(tb.Text.Trim(), 0);
                if (x > 0 && x < 30)
                {
                    tb.ForeColor = SystemColors.ControlText;
                    if (!_init)
                    {
                        Modified = true;
                    }
                }
                else
                {
                    tb.ForeColor = RainbowComponents.Definitions.NotFoundColor;
                }
            }
        }

        private void cbValUseEngUnit_CheckedChanged(object sender, EventArgs e)
        {
            // Turning engineering units on enables the spaces field and the unit-length check box.
            // The unit-length box is enabled only when both check boxes are checked.
            bool val = cbValUseEngUnit.Checked;
            lblValSpaces.Enabled = val;
            tbValSpaces.Enabled = val;
            cbValUnitLen.Enabled = val;
            tbValUnitLen.Enabled = val && cbValUnitLen.Checked;
            if (!_init)
            {
                Modified = true;
            }
        }

        private void cbValUnitLen_CheckedChanged(object sender, EventArgs e)
        {
            tbValUnitLen.Enabled = cbValUnitLen.Checked;
            if (!_init)
            {
                Modified = true;
            }
        }

        private void OnControlSaved()
        {
            // The delegate is copied first, so a handler removed between the null test and the
            // call cannot cause a null call.
            EventHandler eh = ControlSaved;
            if (object.ReferenceEquals(eh, null))
            {
                return;
            }
            eh(this, EventArgs.Empty);
        }

        private void OnControlGenerated()
        {
            EventHandler eh = ControlGenerated;
            if (object.ReferenceEquals(eh, null))
            {
                return;
            }
            eh(this, EventArgs.Empty);
        }

        /// <summary>
        /// With no subscribers, the input is returned unchanged. A false flag returns false without
        /// raising the event. Otherwise handlers receive true and may change it, and their final
        /// e.Modified is the result.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            EventHandler<ModifiedEventArgs> eh = ControlModified;
            if (object.ReferenceEquals(eh, null))
            {
                return modified;
            }
            if (!modified)
            {
                return false;
            }
            ModifiedEventArgs e = new ModifiedEventArgs(true);
            eh(this, e);
            return e.Modified;
        }
    }
}
