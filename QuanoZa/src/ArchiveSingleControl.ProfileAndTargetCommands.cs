/*
 * Handles the profile and target panels of an archive control. The profile list shows datapoints
 * stored in a local SQL CE database through DbConnection, and each row's Tag holds the integer
 * datapoint id. The target list shows datapoints registered on the connected device, and each
 * row's Tag holds an ArchiveDatapoint object. Edits and deletes write straight to the database and
 * then reload the lists through UpdateProfileDatapoint, UpdateTrendScales or UpdateTargetData.
 * Registration goes through RegisterArchiveDatapoints or _archive.Register2 and pauses for
 * WaitRegister before the target list is reloaded. DbConnection.Full is shared state: a failed
 * value insert sets it, and deleting values clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.Data.SqlServerCe;

using ListViewEx;
using ICSharpCode.SharpZipLib.Zip;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;
using RAINBOWAPPLICATIONSRVLib;
using RainbowComponents;

using IArchive = RAINBOWOBJECTHANDLERSRVLib.IRainbowArchive4;

using Strings = QuanoZa.Strings;
using Errors = QuanoZa.Errors;
using EvveDex;
using static EvveDex.Objects;

namespace QuanoZa
{
   #region - Classes -

   internal sealed partial class ArchiveSingleControl : UserControl, IModifiable
   {
      #region Profile EventHandlers
      /// <summary>
      /// Commits an inline cell edit to the database. _editedText holds the cell text from before
      /// the edit, and the record is written only when the text changed and is not blank. The
      /// record is loaded by id before one field is changed, so Update writes the other fields back
      /// as they were. If GetById finds no record, nothing is saved but the new text stays on
      /// screen.
      /// </summary>
      private void lvProfile_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
      {
         // Unchanged text leaves both the database and e.Cancel untouched.
         if (!String.Equals(_editedText, e.DisplayText))
         {
            if (!string.IsNullOrWhiteSpace(e.DisplayText))
            {
               e.Cancel = false;

               // The profile row Tag is the integer primary key of the datapoint.
               ArchiveDatapoint dp = new ArchiveDatapoint() { Id = (int)e.Item.Tag };
               if (dp.GetById(DbConnection))
               {
                  int subItem = e.SubItem;
                  // A new description also reloads the target view.
                  if (subItem == colProfileDescription.Index)
                  {
                     dp.Description = e.DisplayText;
                     dp.Update(DbConnection);
                     UpdateTargetData();
                  }
                  else if (subItem == colProfileCOV.Index)
                  {
                     float valCov;
                     // If parsing fails, the old text is restored and the edit is cancelled. If it
                     // succeeds, the cell shows the parsed value as ConvertString formats it, not
                     // the raw text that was typed.
                     if (ConvertString.ToSingle(e.DisplayText, out valCov))
                     {
                        dp.Cov = valCov;
                        dp.Update(DbConnection);
                        e.DisplayText = ConvertString.ToString(valCov);
                     }
                     else
                     {
                        e.DisplayText = _editedText;
                        e.Cancel = true;
                     }
                  }
                  else if (subItem == colProfileUpdateCycle.Index)
                  {
                     // Negative or non-numeric text fails the unsigned parse, and the cell goes
                     // back to its old text.
                     uint autoCycle = 0;
                     if (ConvertString.ToUInt32(e.DisplayText, ref autoCycle))
                     {
                        dp.AutoStoreCycle = autoCycle;
                        dp.Update(DbConnection);
                        e.DisplayText = ConvertString.ToString(autoCycle);
                     }
                     else
                     {
                        e.DisplayText = _editedText;
                        e.Cancel = true;
                     }
                  }
                  else if (subItem == colProfileUpdate.Index || subItem == colProfileBufferMode.Index)
                  {
                     // The selected combo index is cast straight to the enum, so the combo items
                     // must be listed in the same order as the enum values. For example, index 2
                     // is stored as (ArchiveUpdateMethodEnum)2.
                     var index = _cbxEditing.SelectedIndex;
                     // An index of -1 means nothing was selected, so the edit is rejected and no
                     // write happens.
                     if (index < 0)
                     {
                        e.DisplayText = _editedText;
                        e.Cancel = true;
                        return;
                     }
                     if (subItem == colProfileUpdate.Index)
                     {
                        dp.UpdateMethod = (ArchiveUpdateMethodEnum)index;
                     }
                     else if (subItem == colProfileBufferMode.Index)
                     {
                        dp.BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)index;
                     }
                     dp.Update(DbConnection);
                  }
                  else if (subItem == colProfileYScale.Index)
                  {
                     var index = _cbxEditing.SelectedIndex;
                     if (index < 0)
                     {
                        e.DisplayText = _editedText;
                        e.Cancel = true;
                        return;
                     }

                     // The scale is chosen by the Id of the ListItem, not by its index. If the
                     // item is not a ListItem, nothing is saved.
                     ListItem item = _cbxEditing.Items[index] as ListItem;
                     if (item != null)
                     {
                        // Saves the new scale reference on the datapoint first. It then loads that
                        // scale record, stamps the datapoint's dimension onto it, saves it and
                        // refreshes the trend scales.
                        dp.YScale.Id = (int)item.Id;
                        dp.Update(DbConnection);
                        if (dp.YScale.GetById(DbConnection))
                        {
                           dp.YScale.dimension = dp.Dimension;
                           dp.YScale.Update(DbConnection);
                           UpdateTrendScales();
                        }
                     }
                  }
               }
            }
            else
            {
               // Blank or whitespace-only input is rejected, and the cell keeps its previous text.
               e.Cancel = true;
            }
         }
      }

      /// <summary>
      /// Copies the toolbar toggle state to every profile row and saves it as ItemChecked. Rows
      /// whose record no longer exists keep their check state. An exception stops the loop and is
      /// logged as a warning, and the finally block always restores the cursor.
      /// </summary>
      private void tsbProfileCheckAll_Click(object sender, EventArgs e)
      {
         Cursor.Current = Cursors.WaitCursor;
         try
         {
            foreach (ListViewItem item in lvProfile.Items.Cast<ListViewItem>())
            {
               ArchiveDatapoint dp = new ArchiveDatapoint() { Id = (int)item.Tag };
               if (dp.GetById(DbConnection))
               {
                  item.Checked = tsbProfileCheckAll.Checked;
                  dp.ItemChecked = item.Checked;
                  dp.Update(DbConnection);
               }
            }
         }
         catch (Exception exc)
         {
            _log.WriteLog(string.Format("Cannot check all datapoints: {0} !", exc.Message), LogLevel.Warn, this.Text);
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// The Where filter calls RegisterArchiveDatapoints on every checked row as the loop runs,
      /// and rows that fail to register are unchecked. The code pauses once for WaitRegister and
      /// then reloads the target list whenever the profile is not empty, even if no row was
      /// checked.
      /// </summary>
      private void tsbProfileUploadConfig_Click(object sender, EventArgs e)
      {
         bool fail = false;
         foreach (ListViewItem item in lvProfile.Items.Cast<ListViewItem>().Where(item => item.Checked && !RegisterArchiveDatapoints((int)item.Tag)))
         {
            item.Checked = false;
            fail = true;
         }
         if (lvProfile.Items.Count > 0)
         {
            Thread.Sleep(WaitRegister);
            UpdateTargetData();
         }
         if (fail)
         {
            MessageBox.Show(string.Format("At least one datapoint cannot be registered!{0}Please check Protocol.", Environment.NewLine), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Deletes every checked datapoint, first its stored values and then the datapoint itself.
      /// Full is then reset, because removing rows frees space for later inserts. Modified is set
      /// so the change is reported.
      /// </summary>
      private void tsbProfileDelete_Click(object sender, EventArgs e)
      {
         if (lvProfile.Items.Count > 0)
         {
            DialogResult result = MessageBox.Show(Strings.ArchiveDeleteDataQuery, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
               foreach (int id in lvProfile.Items.Cast<ListViewItem>().Where(item => item.Checked).Select(item => (int)item.Tag))
               {
                  DatapointValue.Delete(DbConnection, id);
                  ArchiveDatapoint.Delete(DbConnection, id);
               }
               DbConnection.Full=false;
               UpdateProfileDatapoint();
               UpdateTrendScales();
               Modified = true;
            }
         }
      }

      /// <summary>
      /// Deletes only the stored values of checked rows and keeps the datapoint definitions. Full
      /// is cleared after each deletion.
      /// </summary>
      private void tsbProfileDeleteValues_Click(object sender, EventArgs e)
      {
         int items = lvProfile.Items.Count;
         if (items > 0)
         {
            DialogResult result = MessageBox.Show(Strings.ArchiveDeleteDataValuesQuery, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
               for (int i = 0; i < items; ++i)
               {
                  if (lvProfile.Items[i].Checked)
                  {
                     int id = (int)lvProfile.Items[i].Tag;
                     DatapointValue.Delete(DbConnection, id);
                     DbConnection.Full=false;
                  }
               }
               UpdateProfileDatapoint();
               Modified = true;
            }
         }
      }

      /// <summary>
      /// Exports only when the profile has rows, and uses whichever language toggle is already set.
      /// </summary>
      private void tsbProfileExport_ButtonClick(object sender, EventArgs e)
      {
         int items = lvProfile.Items.Count;
         if (items > 0)
         {
            ExportFile();
         }
      }

      /// <summary>
      /// Checks the English toggle and clears the German one, so exactly one is set, then exports.
      /// </summary>
      private void tsbProfileExportEn_Click(object sender, EventArgs e)
      {
         int items = lvProfile.Items.Count;
         if (items > 0)
         {
            tsbProfileExportEn.Checked = true;
            tsbProfileExportDe.Checked = false;
            ExportFile();
         }
      }

      /// <summary>
      /// Mirror of the English handler: checks the German toggle, clears the English one, then
      /// exports.
      /// </summary>
      private void tsbProfileExportDe_Click(object sender, EventArgs e)
      {
         int items = lvProfile.Items.Count;
         if (items > 0)
         {
            tsbProfileExportDe.Checked = true;
            tsbProfileExportEn.Checked = false;
            ExportFile();
         }
      }

      /// <summary>
      /// Imports every .csv file directly inside the chosen folder, without subfolders.
      /// CheckProfile runs once, and its ArchiveConfig is passed to every ImportFile call.
      /// </summary>
      private void tsbProfileImport_ButtonClick(object sender, EventArgs e)
      {
         FolderBrowserDialog fbdialog = new FolderBrowserDialog()
         {
            RootFolder = Environment.SpecialFolder.Desktop,
            Description = "Select Folder for Import",
            ShowNewFolderButton = false
         };
         if (DialogResult.OK == fbdialog.ShowDialog(this))
         {
            string[] files = Directory.GetFiles(fbdialog.SelectedPath, @"*.csv", SearchOption.TopDirectoryOnly);
            if (files.Length > 0)
            {
               prbProfile.Visible = true;
               prbProfile.Value = 0;
               prbProfile.Maximum = 100;
               ArchiveConfig archive = CheckProfile();
               var total = files.Length;
               int counter = 0;
               foreach (string path in files)
               {
                  ++counter;
                  prbProfile.ToolTipText = path;
                  // Integer percent of files handled so far. For example, the 3rd of 8 files gives
                  // 300 / 8 = 37. DoEvents lets the bar repaint between imports.
                  prbProfile.Value = (counter * 100) / total;
                  Application.DoEvents();
                  ImportFile(archive, path);
               }
               prbProfile.Value = 100;
               UpdateProfileDatapoint();
               UpdateTrendScales();
               prbProfile.Value = 0;
               prbProfile.Visible = false;
            }
         }
      }

      /// <summary>
      /// Rebuilds the storage-card submenu each time it opens. The dictionary key becomes the item
      /// Tag read by OnImportFromStorageCardClick, and the value becomes the item text. A disabled
      /// placeholder is shown when there are no cards.
      /// </summary>
      private void tsbProfileImportCard_DropDownOpening(object sender, EventArgs e)
      {
         var menu = sender as ToolStripMenuItem;
         if (menu != null)
         {
            Dictionary<string, string> cardlist = ProjectInfo.GetStorageCardNames();
            try
            {
               Cursor.Current = Cursors.WaitCursor;
               menu.DropDownItems.Clear();
               if (cardlist.Count > 0)
               {
                  foreach (var item in cardlist.Select((kp) => { return new ToolStripMenuItem(kp.Value, Properties.Resources.CommunicationConnected16x16, new EventHandler(OnImportFromStorageCardClick)) { Tag = kp.Key }; }))
                  {
                     menu.DropDownItems.Add(item);
                  }
                  // Second check so the menu is never left empty after the projection.
                  if (menu.DropDownItems.Count <= 0)
                  {
                     ToolStripMenuItem item = new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false };
                     menu.DropDownItems.Add(item);
                  }
               }
               else
               {
                  ToolStripMenuItem item = new ToolStripMenuItem(Strings.NoSDCard) { Enabled = false };
                  menu.DropDownItems.Add(item);
               }
            }
            finally
            {
               Cursor.Current = Cursors.Default;
            }
         }
      }

      /// <summary>
      /// Lists /Archive and its subfolders on the device over FTP, downloads each .csv file into
      /// _cacheDir and imports it. Any exception ends the whole import and is logged as an error.
      /// The original cursor is always restored.
      /// </summary>
      private void tsbProfileImportFtp_Click(object sender, EventArgs e)
      {
         Cursor orgCursor = this.Cursor;
         try
         {
            this.Cursor = Cursors.WaitCursor;
            const string ftpPath = @"/Archive";

            string login, password;
            ProjectInfo.GetFtpLogingCredentials(_obh, _info, Language, out login, out password);

            // The first comma-separated field of the interface parameter is used as the FTP host.
            // An empty string is passed on when the split yields nothing.
            var settings = _com.InterfaceParameter.Split(',');
            string iface = settings.Length > 0 ? settings[0] : string.Empty;
            FtpClient client = new FtpClient(iface, login, password);
            string[] files = client.GetFiles(ftpPath, SearchOption.AllDirectories);
            if (files.Length > 0)
            {
               prbProfile.Visible = true;
               prbProfile.Value = 0;
               prbProfile.Maximum = 100;
               ArchiveConfig archive = CheckProfile();
               var total = files.Length;
               int counter = 0;
               foreach (string path in files)
               {
                  string localFile = string.Empty;
                  ++counter;
                  try
                  {
                     // Files that are not .csv still advance counter, but the bar only moves on
                     // the next .csv file. For example, with 4 files and only the 2nd a .csv, the
                     // bar shows 50.
                     if (path.EndsWith(@".csv"))
                     {
                        string fileName = Path.GetFileName(path);
                        prbProfile.ToolTipText = path;
                        prbProfile.Value = (counter * 100) / total;
                        Application.DoEvents();
                        localFile = Path.Combine(_cacheDir, fileName);
                        // Any stale copy is removed before downloading, and the finally block
                        // deletes the cached copy again after import, even if the import throws.
                        File.Delete(localFile);
                        client.Download(path, localFile, true);
                        ImportFile(archive, localFile);
                     }
                  }
                  finally
                  {
                     if (!string.IsNullOrEmpty(localFile))
                     {
                        File.Delete(localFile);
                     }
                  }
               }
               prbProfile.Value = 100;
               UpdateProfileDatapoint();
               UpdateTrendScales();
               prbProfile.Value = 0;
               prbProfile.Visible = false;
            }
         }
         catch (Exception exc)
         {
            _log.WriteLog(string.Format("Cannot import from FTP: {0} !", exc.Message), LogLevel.Error, this.Text);
         }
         finally
         {
            this.Cursor = orgCursor;
         }
      }

      /// <summary>
      /// Sets menu entries from the selection count and the clipboard. Add needs a selection and an
      /// online connection. Paste appears only when the clipboard text parses to a valid ObjectId.
      /// </summary>
      private void ctxProject_Opening(object sender, CancelEventArgs e)
      {
         int items = lvProfile.SelectedItems.Count;
         string data = Clipboard.GetText(TextDataFormat.UnicodeText);
         ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);

         mnuProjectAdd.Visible = items > 0 && _online;
         mnuProjectRename.Visible = items == 1;
         mnuProjectCopy.Visible = items == 1;
         mnuProjectPaste.Visible = ObjectId.IsValid(objectId);
         mnuSepProject1.Visible = mnuProjectAdd.Visible || items == 1 || mnuProjectPaste.Visible;
         mnuProjectDelete.Visible = items > 0;
         mnuProjectDeleteValues.Visible = items > 0;
         mnuSepProject2.Visible = items > 0;
         mnuProjectSearchBrowser.Visible = items == 1;
         mnuSepProject3.Visible = items == 1;

         // Any stops at the first selected datapoint that has stored values, so there is one count
         // query per item up to that point.
         bool hasValue = lvProfile.SelectedItems.Cast<ListViewItem>().Select((item) => (int)item.Tag).Any(id => DatapointValue.CountOfValues(DbConnection, id) > 0);
         mnuProjectDeleteValues.Enabled = hasValue;
      }

      /// <summary>
      /// Registers each selected datapoint and pauses for WaitRegister after every attempt,
      /// failures included. N selected rows therefore wait N times WaitRegister before the single
      /// target reload.
      /// </summary>
      private void mnuProjectAdd_Click(object sender, EventArgs e)
      {
         if (lvProfile.SelectedItems.Count > 0)
         {
            bool success = true;
            foreach (ListViewItem lvitem in lvProfile.SelectedItems.Cast<ListViewItem>())
            {
               var result = RegisterArchiveDatapoints((int)lvitem.Tag);
               if (!result)
               {
                  success = false;
                  lvitem.Checked = false;
               }
               Thread.Sleep(WaitRegister);
            }
            UpdateTargetData();

            if (!success)
            {
               MessageBox.Show(String.Format("Datapoint cannot be registered!{0}Please check Protocol.", Environment.NewLine),
                               this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
      }

      /// <summary>
      /// Opens the inline editor on the description column. Committing it goes through
      /// lvProfile_SubItemEndEditing.
      /// </summary>
      private void mnuProjectRename_Click(object sender, EventArgs e)
      {
         if (lvProfile.SelectedItems.Count == 1)
         {
            ListViewItem item = lvProfile.SelectedItems[0];
            lvProfile.StartEditing(item, colProfileDescription.Index);
         }
      }

      /// <summary>
      /// Puts the datapoint's ObjectId text on the clipboard, in the form that GetObjectIdFromData
      /// parses on paste.
      /// </summary>
      private void mnuProjectCopy_Click(object sender, EventArgs e)
      {
         if (lvProfile.SelectedItems.Count == 1 && Profile >= 0)
         {
            ListViewItem item = lvProfile.SelectedItems[0];

            ArchiveDatapoint dp = new ArchiveDatapoint() { Id = (int)item.Tag };
            if (dp.GetById(DbConnection))
            {
               string data = dp.ObjectId.Build();
               Clipboard.SetText(data, TextDataFormat.UnicodeText);
            }
         }
      }

      /// <summary>
      /// The lists are reloaded only when AddDatapointToProject reports that it added the
      /// datapoint.
      /// </summary>
      private void mnuProjectPaste_Click(object sender, EventArgs e)
      {
         if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
         {
            string data = Clipboard.GetText(TextDataFormat.UnicodeText);
            ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);
            if (AddDatapointToProject(objectId))
            {
               UpdateProfileDatapoint();
               UpdateTrendScales();
            }
         }
      }

      /// <summary>
      /// Asks with the item's text when one row is selected, and with a generic message otherwise.
      /// It then deletes values and datapoints for all selected rows and clears Full.
      /// </summary>
      private void mnuProjectDelete_Click(object sender, EventArgs e)
      {
         if (lvProfile.SelectedItems.Count > 0 && Profile >= 0)
         {
            var message = Strings.ArchiveDeleteDataQuerySelected;
            if (lvProfile.SelectedItems.Count == 1)
            {
               ListViewItem item = lvProfile.SelectedItems[0];
               message = string.Format(Strings.ArchiveDeleteDataQueryFmt, item.Text);
            }
            DialogResult result = MessageBox.Show(message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
               foreach (int id in lvProfile.SelectedItems.Cast<ListViewItem>().Select((item) => (int)item.Tag))
               {
                  DatapointValue.Delete(DbConnection, id);
                  ArchiveDatapoint.Delete(DbConnection, id);
               }
               DbConnection.Full = false;
               UpdateProfileDatapoint();
               UpdateTrendScales();
            }
         }
      }

      /// <summary>
      /// Same confirmation pattern as the delete handler, but it removes only the stored values of
      /// the selected rows.
      /// </summary>
      private void mnuProjectDeleteValues_Click(object sender, EventArgs e)
      {
         if (lvProfile.SelectedItems.Count > 0 && Profile >= 0)
         {
            var message = Strings.ArchiveDeleteDataValuesQuerySelected;
            if (lvProfile.SelectedItems.Count == 1)
            {
               ListViewItem item = lvProfile.SelectedItems[0];
               message = string.Format(Strings.ArchiveDeleteDataValuesQueryFmt, item.Text);
            }
            DialogResult result = MessageBox.Show(message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
               foreach (int id in lvProfile.SelectedItems.Cast<ListViewItem>().Select((item) =>(int)item.Tag))
               {
                  DatapointValue.Delete(DbConnection, id);
               }
               DbConnection.Full = false;
               UpdateProfileDatapoint();
            }
         }
      }

      /// <summary>
      /// Passes the selected datapoint's ObjectId to OnObjectIdSelect, loaded from the database by
      /// the id in the row Tag.
      /// </summary>
      private void mnuProjectSearchBrowser_Click(object sender, EventArgs e)
      {
         if (lvProfile.SelectedItems.Count == 1 && Profile >= 0)
         {
            ListViewItem item = lvProfile.SelectedItems[0];
            ArchiveDatapoint dp = new ArchiveDatapoint() {Id = (int)item.Tag };
            if (dp.GetById(DbConnection))
            {
               OnObjectIdSelect(dp.ObjectId);
            }
         }
      }

      private void mnuArrangeProject_Click(object sender, EventArgs e)
      {
         lvProfile.ArrangeColumns();
      }

      #endregion

      #region Target functions
      private void ArchiveReadValuesProgress2(string objectId, int memberId, DateTime timeStamp, ref object value, int sequenceNumber, int index, short type, short status, int counter)
      {
         UpdateProgress(objectId, memberId, timeStamp, ref value, sequenceNumber, index, type, status, counter);

         if (!DatapointValue.Check(DbConnection, _currentDatapointRead.Id, sequenceNumber))
         {
            DatapointValue dpv = new DatapointValue()
            {
               Value = (value is string) ? ConvertString.ToDouble(value.ToString(), 0) : Convert.ToDouble(value),
               Timestamp = timeStamp,
               Type = type,
               SequenceNumber = (uint)sequenceNumber,
               State = status
            };

            try
            {
               // Once an insert has failed, Full stays set and later values are skipped without
               // querying. This lasts until a delete handler clears Full.
               if (!DbConnection.Full)
               {
                  dpv.Insert(DbConnection, _currentDatapointRead.Id);
               }
            }
            catch (SqlCeException exc)
            {
               _log.WriteLog(String.Format(Errors.ErrTrendWriteValue, exc.Message), LogLevel.Warn, this.Text);
               DbConnection.Full = true;
            }
         }
      }

      /// <summary>
      /// ToolStripProgressBar throws if value is outside its Minimum to Maximum range. The read
      /// counter passed here must therefore fit the range of prbTarget.
      /// </summary>
      private void UpdateProgress(int value, string text)
      {
         prbTarget.Value = value;
         prbTarget.ToolTipText = text;
      }

      /// <summary>
      /// Updates the bar only on every tenth value (counter 0, 10, 20 and so on). When called off
      /// the UI thread, it posts the update with BeginInvoke, and the lambda captures that call's
      /// counter and objectId.
      /// </summary>
      private void UpdateProgress(string objectId, int memberId, DateTime timeStamp, ref object value, int sequenceNumber, int index, short type,
                                     short status, int counter)
      {
         if ((counter % 10) == 0)
         {
            Action updateProgressBar = () =>
            {
               UpdateProgress(counter, objectId);
            };
            if (this.InvokeRequired)
            {
               BeginInvoke(updateProgressBar);
            }
            else {
               updateProgressBar();
            }
         }
      }

      /// <summary>
      /// During a read, the target buttons, the profile toolbar and the profile selector are
      /// disabled, so the profile cannot change while values are written for it.
      /// </summary>
      private void ReadStarted()
      {
         EnableTargetControls(false);
         tsProfile.Enabled = false;
         cbxProfile.Enabled = false;
      }

      /// <summary>
      /// Re-enables everything that ReadStarted disabled.
      /// </summary>
      private void ReadDone()
      {
         EnableTargetControls(true);
         tsProfile.Enabled = true;
         cbxProfile.Enabled = true;
      }

      private void EnableTargetControls(bool enable)
      {
         tsbTargetCheckAll.Enabled = enable;
         tsbTargetDownloadConfig.Enabled = enable;
         tsbTargetRefreshConfig.Enabled = enable;
         tsbTargetUnregister.Enabled = enable;
         tsbTargetErase.Enabled = enable;
      }



      #endregion

      #region Target EventHandlers
      /// <summary>
      /// Drag-over check. Dropped text is parsed to an ObjectId, and a copy effect is allowed only
      /// when that datapoint may be added to the target.
      /// </summary>
      private DragDropEffects IsDatapointValidForTarget(DragEventArgs e)
      {
         if (e.Data.GetDataPresent(DataFormats.UnicodeText))
         {
            string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
            ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);
            if(IsDatapointValidForTarget(objectId))
            {
               return DragDropEffects.All;
            }
         }
         return DragDropEffects.None;
      }

      /// <summary>
      /// Valid only when the device is online, the ObjectId is valid, the datapoint is not already
      /// in the target list (compared with ArchiveDatapoint.Equals on the Tag object), and its
      /// member datatype is scalar.
      /// </summary>
      private bool IsDatapointValidForTarget(ObjectId objectId)
      {
         if (Online && ObjectId.IsValid(objectId))
         {
            ArchiveDatapoint dp = new ArchiveDatapoint(objectId);
            if (lvTarget.Items.Cast<ListViewItem>().Any(i => ArchiveDatapoint.Equals(i.Tag as ArchiveDatapoint, dp)))
            {
               return false;
            }
            else
            {
               MDT_DATATYPES datatype = GetMemberDatatype(objectId.Type, objectId.MemberId);
               if (MemberDescription.IsScalarDataType(datatype))
               {
                  return true;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Finds an existing target row equal to the ObjectId, then scrolls to it, focuses it and
      /// selects it. Returns false when there is no such row.
      /// </summary>
      private bool SelectTargetDatapoint(ObjectId objectId)
      {
         bool status = false;
         if (ObjectId.IsValid(objectId))
         {
            ArchiveDatapoint dp = new ArchiveDatapoint(objectId);
            ListViewItem item = lvTarget.Items.Cast<ListViewItem>().FirstOrDefault(i => ArchiveDatapoint.Equals(i.Tag as ArchiveDatapoint, dp));
            if (!object.ReferenceEquals(item, null))
            {
               lvTarget.Focus();
               item.EnsureVisible();
               item.Selected = true;
               status = true;
            }
         }
         return status;
      }

      /// <summary>
      /// Registers an ObjectId on the device when online and not already listed. An existing entry
      /// is only selected.
      /// </summary>
      private void DoPasteTarget(ObjectId objectId)
      {
         if (ObjectId.IsValid(objectId))
         {
            try
            {
               if (_online)
               {
                  if (!SelectTargetDatapoint(objectId))
                  {
                     ArchiveUpdateMethodEnum method = GetDatapointUpdateMethod(objectId.Type, objectId.MemberId);
                     // The update method enum is turned into a bool, so 0 gives false and any
                     // other value gives true. The remaining arguments are passed as fixed values.
                     // The pause before the reload matches the other registration paths.
                     _archive.Register2(objectId.ToString(), -1, Convert.ToBoolean(Convert.ToInt32(method)), 0.1f, 0, true);
                     Thread.Sleep(WaitRegister);
                     UpdateTargetData();
                  }
               }
            }
            catch (Exception exc)
            {
               _log.WriteLog(string.Format("Cannot paste to target, {0} !", exc.Message), LogLevel.Error, this.Text);
            }
         }
      }

      /// <summary>
      /// A drop runs the same path as pasting from the clipboard.
      /// </summary>
      private void lvTarget_DragDrop(object sender, DragEventArgs e)
      {
         if (e.Data.GetDataPresent(DataFormats.UnicodeText))
         {
            string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
            ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);
            DoPasteTarget(objectId);
         }
      }

      private void lvTarget_DragOver(object sender, DragEventArgs e)
      {
         e.Effect = IsDatapointValidForTarget(e);
      }

      private void lvTarget_MouseDown(object sender, MouseEventArgs e)
      {
      }

      /// <summary>
      /// The menu is cancelled entirely when offline. Delete and its separator are hidden when
      /// _vvs8 is set, and Paste is only enabled when the clipboard holds a valid ObjectId.
      /// </summary>
      private void ctxTarget_Opening(object sender, CancelEventArgs e)
      {
         if (Online)
         {
            int items = lvTarget.SelectedItems.Count;
            string data = Clipboard.GetText(TextDataFormat.UnicodeText);
            ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);

            mnuTargetRead.Visible = items > 0;
            mnuSepTarget1.Visible = items > 0;
            mnuTargetCopy.Visible = items == 1;
            mnuTargetPaste.Enabled = ObjectId.IsValid(objectId);
            mnuTargetDelete.Visible = !_vvs8 && items > 0;
            mnuSepTarget3.Visible = !_vvs8 && items > 0;
            mnuTargetSearchBrowser.Enabled = items == 1;
         }
         else
         {
            e.Cancel = true;
         }
      }

      private void mnuTargetRead_Click(object sender, EventArgs e)
      {
         if (lvTarget.SelectedItems.Count > 0)
         {
            ReadSelectedArchiveItems();
         }
      }

      /// <summary>
      /// Target rows carry an ArchiveDatapoint in Tag, so no database lookup is needed. Rows
      /// without one are ignored.
      /// </summary>
      private void mnuTargetCopy_Click(object sender, EventArgs e)
      {
         if (lvTarget.SelectedItems.Count == 1)
         {
            ListViewItem item = lvTarget.SelectedItems[0];

            ArchiveDatapoint dp = item.Tag as ArchiveDatapoint;
            if (!object.ReferenceEquals(dp, null))
            {
               Clipboard.SetText(dp.ObjectId.Build(), TextDataFormat.UnicodeText);
            }
         }
      }

      /// <summary>
      /// Parses the clipboard text and hands it to DoPasteTarget, which checks validity and online
      /// state.
      /// </summary>
      private void mnuTargetPaste_Click(object sender, EventArgs e)
      {
         if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
         {
            string data = Clipboard.GetText(TextDataFormat.UnicodeText);
            ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);
            DoPasteTarget(objectId);
         }
      }

      #endregion
   }
   #endregion
}
