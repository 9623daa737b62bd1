/*
 * Imports archive CSV files into the current profile's database, exports that data, and manages
 * the profiles listed in the profile combobox, along with the trends shown in the profile list
 * view. Import comes from a chosen folder, a storage card or FTP. Each of these handlers gathers
 * the files, calls CheckProfile, runs ImportFile on each file and then refreshes the list with
 * UpdateProfileTrend(0, 0). Profile holds the index of the current combobox item. TextChanged sets
 * _configChanged and EvalRenameProfile consumes it, while Init stops the combobox handlers from
 * acting during a delete. Every database step goes through DbConnection, so a profile switch or a
 * delete first changes which database that connection points to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using EvveDex;
using RainbowComponents;

using QuanoZa.Properties;

using Csv = EvveDex.Csv;

namespace QuanoZa {
  /// <summary>
  /// A user control to display the archive multiple profile.
  /// </summary>
  internal sealed partial class ArchiveMultipleControl : UserControl, EvveDex.IModifiable {
    #region Method

    /// <summary>
    /// Returns without a message if the file is missing, CheckProfile returns no profile, or there
    /// is no connection. The file has three parts: one trend header line, then up to maxDataPoints
    /// datapoint lines, then data rows up to the end.
    /// </summary>
    private void ImportFile(String file) {
      ArchiveMultipleConfig cfg = CheckProfile();
      if(!File.Exists(file) || object.ReferenceEquals(cfg, null) || object.ReferenceEquals(DbConnection, null)) {
        return;
      }
      // import file ...
      String[] lines = File.ReadAllLines(file, Encoding.UTF7);
      // An empty file imports nothing and writes no log entry.
      if(lines.Length >= 1) {
        Csv csv = new Csv {
          Delimiter = ",",
          Quotes = "\"",
        };
        // first line trend header: GlobalObjectId, Trendname, Unit [id, unit]
        Int32 index = 0;
        List<String> parts = csv.ParseLine(lines[index++]);
        // The header needs at least id, trend name and unit. An optional fourth field sets how
        // many datapoint lines follow; without it DatapointPerTrend lines are read.
        if(parts.Count < 3) {
          throw new Exception(String.Format("Import file '{0}' has the wrong format.", file));
        }
        ObjectId trendId = new ObjectId(parts[0]);
        String trendname = parts[1];
        Byte engUnit = ConvertString.ToUInt8(parts[2], (Byte)this.EngineeringUnit);
        Int32 maxDataPoints = (parts.Count > 3) ? ConvertString.ToInt32(parts[3]) : DatapointPerTrend;
        // check if trend already exists
        List<ArchiveMultipleTrend> trends = ArchiveMultipleTrend.GetAll(this.DbConnection);
        // An existing trend is matched by name and unit only, not by the header's object id.
        // Importing the same trend twice therefore adds to one trend, and the header id is used
        // only when a new trend is created.
        ArchiveMultipleTrend trend = trends.FirstOrDefault(t => {
          return ((String.Equals(t.Name, trendname)) && (t.EngineeringUnit == engUnit));
        });
        if(object.ReferenceEquals(trend, null)) {
          trend = new ArchiveMultipleTrend(trendname) {
            ObjectId = trendId,
            EngineeringUnit = engUnit,
          };
          // The new trend's Id is used below to attach datapoints, timestamps and values.
          trend.Insert(this.DbConnection, cfg.Id);
        }

        // Meta Data Datapoint [Globalobjekt, Name, Description]
        List<ArchiveMultipleDatapoint> mds = new List<ArchiveMultipleDatapoint>(DatapointPerTrend);
        // Reading stops after maxDataPoints lines or at end of file. The loop counter becomes each
        // datapoint's TrendIndex, its position in the header block. Only fields 0 and 3 are read,
        // so each such line needs at least four fields.
        for(Int32 i = 0; i < maxDataPoints && index < lines.Length; i++) {
          parts = csv.ParseLine(lines[index++]);
          ObjectId goid = new ObjectId(parts[0]);
          ArchiveMultipleDatapoint md = new ArchiveMultipleDatapoint(goid) {
            Description = parts[3],
            TrendIndex = (Int16)i,
          };
          mds.Add(md);
        }
        // remove empty entries
        mds = ArchiveManager.RemoveEmptyEntries(mds, (id) => id.ObjectType < MemberTypeEnum.EMPTY).ToList();
        // index0 keeps the file's position because GetByObjectId may load the stored row into md.
        // A datapoint already in the trend gets its stored index rewritten only if the file moved
        // it; any other datapoint is inserted as new.
        foreach(ArchiveMultipleDatapoint md in mds) {
          Int16 index0 = md.TrendIndex;
          if((md.ObjectId.Valid) && (md.GetByObjectId(this.DbConnection, trend.Id))) {
            if(index0 != md.TrendIndex) {
              md.TrendIndex = index0;
              md.Update(this.DbConnection);
            }
          }
          else {
            md.TrendIndex = index0;
            md.Insert(this.DbConnection, trend.Id);
          }
        }

        // Data [Timestamp, AM Id, Value, ValueType, Status, Value, Status, Value, ...]
        List<ArchiveMultipleDatapoint> dbMds = ArchiveMultipleDatapoint.GetByTrend(this.DbConnection, trend.Id);
        // Existing timestamps are loaded once, and every new one is added to tvs. A sequence
        // number already in the database, or seen earlier in the same file, is therefore skipped.
        List<ArchiveMultipleTrendValue> tvs = ArchiveMultipleTrendValue.GetByTrend(this.DbConnection, trend.Id);
        for(; index < lines.Length; index++) {
          String line = lines[index];
          parts = csv.ParseLine(line);
          Double time;
          // Rows whose second field does not convert to a number are skipped. The number is read
          // as an OLE Automation date, and field 0 is not used. A non-numeric sequence number in
          // field 2 makes Convert.ToUInt32 throw, which ends the import of this file.
          if(ConvertString.ToDouble(parts[1], out time)) {
            UInt32 seqno = Convert.ToUInt32(parts[2]);
            Boolean exist = tvs.Any(d => d.SequenceNumber == seqno);
            if(!exist) {
              ArchiveMultipleTrendValue tv = new ArchiveMultipleTrendValue {
                Timestamp = DateTime.FromOADate(time),
                SequenceNumber = seqno,
              };
              tvs.Add(tv);
              tv.Insert(this.DbConnection, trend.Id);
              String valueType = parts[3];
              // A value type starting with "-" stores only the timestamp row, with no values or
              // status.
              if(!valueType.StartsWith("-")) {
                switch((ArchiveValueTypeEnum)(Int16)ConvertString.ToInt32(valueType)) {
                case ArchiveValueTypeEnum.TT_VALUE:
                  // Values start at field 4 and hold one column per valid datapoint, taken in the
                  // order GetByTrend returns them. empties shifts the column left for each
                  // datapoint without a valid id. Example with [A valid, B invalid, C valid]: A
                  // reads parts[4], B raises empties to 1, and C at i=2 reads parts[4+2-1] =
                  // parts[5].
                  Int32 ldp = Math.Min(maxDataPoints, dbMds.Count);
                  Int32 empties = 0;
                  for(Int32 i = 0; i < ldp; i++) {
                    ArchiveMultipleDatapoint md = dbMds[i];
                    if((md.ObjectId == null) || (!md.ObjectId.Valid)) {
                      empties++;
                      continue;
                    }
                    // A value is stored only when the datapoint's stored TrendIndex equals its
                    // position in dbMds.
                    if(md.TrendIndex == i) {
                      String value = parts[4 + i - empties];
                      // Any letter case of "nan" is passed to the conversion as "NaN".
                      if(value.Equals("nan", StringComparison.OrdinalIgnoreCase)) {
                        value = "NaN";
                      }
                      ArchiveMultipleValue amv = new ArchiveMultipleValue {
                        Value = ConvertString.ToDouble(value),
                      };
                      amv.Insert(this.DbConnection, md.Id, tv.Id);
                    }
                  }
                  break;
                case ArchiveValueTypeEnum.TT_STATE:
                  // A state row carries one status and value pair in fields 4 and 5, stored
                  // against the trend rather than a datapoint. A row with six or fewer fields
                  // keeps only its timestamp.
                  if(parts.Count > 5) {
                    String status = parts[4];
                    String value = parts[5];
                    ArchiveMultipleStatus s = new ArchiveMultipleStatus {
                      Status = ConvertString.ToInt16(status),
                      Value = ConvertString.ToDouble(value),
                    };
                    s.Insert(this.DbConnection, trend.Id, tv.Id);
                  }
                  break;
                }
              }
            }
          }
        }
        this._log.WriteLog(String.Format("Archive imported from file '{0}'", file), LogLevel.Info, this.Text);
      }
    }

    /// <summary>
    /// Imports every CSV found under the card's Archive folder, searching subfolders too. The menu
    /// item's Tag holds the card key set in tsbProfileImportCard_DropDownOpening.
    /// </summary>
    private void OnImportFromStorageCardClick(Object sender, EventArgs e) {
      ToolStripMenuItem mi = sender as ToolStripMenuItem;

      Boolean doNotify = false;
      Cursor bak = this.Cursor;
      try {
        this.Cursor = Cursors.WaitCursor;

        if(mi != null) {
          // "Archive" is appended directly to the Tag, with no separator added.
          String folder = mi.Tag + "Archive";
          if(Directory.Exists(folder)) {
            String[] files = Directory.GetFiles(folder, "*.csv", SearchOption.AllDirectories);
            if(files.Length > 0) {
              this.prbProfile.Visible = true;
              this.prbProfile.Value = 0;
              this.prbProfile.Maximum = 100;

              CheckProfile();
              Int32 sum = files.Length;
              Int32 count = 0;
              foreach(String file in files) {
                this.prbProfile.ToolTipText = file;
                // count is increased before the division, so with 3 files the bar shows 33, 66 and
                // then 100.
                this.prbProfile.Value = ((++count) * 100) / sum;
                // DoEvents lets the progress bar repaint, and other queued UI events also run
                // between files.
                Application.DoEvents();
                try {
                  ImportFile(file);
                }
                catch(Exception ex) {
                  this._log.WriteLog(String.Format("Couldn't import file: {0} Error: {1}", file, ex.Message), LogLevel.Warn, this.Text);
                  // With a single file the error is rethrown to the outer catch and logged as an
                  // error. With more files the loop goes on and the user is told at the end.
                  if(files.Count() == 1) {
                    throw;
                  }
                  else {
                    doNotify = true;
                  }
                }
              }
              this.prbProfile.Value = 100;
            }
          }
          else {
            this._log.WriteLog(String.Format(Errors.ErrFileNotFound, folder), LogLevel.Error, this.Text);
          }
        }
      }
      catch(Exception ex) {
        this._log.WriteLog(String.Format("Cannot import from storage card: {0} !", ex.Message), LogLevel.Error, this.Text);
      }
      finally {
        // The finally block runs whether or not the import succeeded. It restores the cursor,
        // reloads the trend list and hides the progress bar.
        this.Cursor = bak;

        this.UpdateProfileTrend(0, 0);

        this.prbProfile.Value = 0;
        this.prbProfile.Visible = false;

        if(doNotify) {
          MessageBox.Show("There was a problem during import. Please take a look at the protocol log for more details.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    /// <summary>
    /// Exports all trends of the current database to a folder the user picks. The finally block
    /// hides the progress bar that ExportFileStart and ExportFileProgress drive.
    /// </summary>
    private void ExportFile() {
      try {
        FolderBrowserDialog fb = new FolderBrowserDialog {
          RootFolder = System.Environment.SpecialFolder.Desktop,
          Description = "Select Folder for Export",
          ShowNewFolderButton = true,
        };
        if(DialogResult.OK == fb.ShowDialog(this)) {
          // English (0) is the default; if the German item is checked, German (1) is used, even
          // when English is also checked.
          Int32 lang = 0;
          if(this.tsbProfileExportEn.Checked) {
            lang = 0; // English
          }
          if(this.tsbProfileExportDe.Checked) {
            lang = 1; // German
          }
          this._data.ExportFileMultiple(fb.SelectedPath, lang, DbConnection);
        }
      }
      finally {
        this.prbProfile.Value = 0;
        this.prbProfile.Visible = false;
      }
    }

    private void ExportFileStart(Object sender, InformationEventArgs e) {
      this.prbProfile.Visible = true;
      this.prbProfile.ToolTipText = e.Text;
      this.prbProfile.Minimum = 0;
      // e.State gives the number of steps, and each ExportFileProgress call advances the bar by
      // one.
      this.prbProfile.Maximum = e.State;
      this.prbProfile.Value = 0;
    }

    private void ExportFileProgress(Object sender, EventArgs e) {
      this.prbProfile.Increment(1);
    }

    private void ExportFileEnd(Object sender, FileEventArgs e) {
      this._log.WriteLog(String.Format(Strings.ArchiveDataExportedToFile, e.File), LogLevel.Info, this.Text);
    }

    private void ExportDimension(Object sender, ArchiveData.DimensionEventArgs e) {
      // Answers the export's request for a datapoint's dimension using GetDatapointDimension.
      e.Dimension = GetDatapointDimension(e.ObjectId);
    }

    /// <summary>
    /// Enter, Leave and DropDown all call this method, but it acts only after
    /// cbxProfile_TextChanged has flagged a changed name. The flag is cleared first, so a second
    /// trigger for the same edit does nothing.
    /// </summary>
    private void EvalRenameProfile() {
      if(this.Profile >= 0 && this.Profile < this.cbxProfile.Items.Count) {
        String name = this.cbxProfile.Text.Trim();
        ArchiveMultipleConfig cfg = this.cbxProfile.Items[this.Profile] as ArchiveMultipleConfig;
        if(!object.ReferenceEquals(cfg, null) && this._configChanged && !String.IsNullOrEmpty(name)) {
          this._configChanged = false;
          // name has been changed
          if(this.cbxProfile.Items.Cast<ArchiveMultipleConfig>().Any(amc => String.Equals(amc.Name, name, StringComparison.OrdinalIgnoreCase))) {
            UpdateProfile();
            this._log.WriteLog(String.Format(Errors.ErrArchiveConfigExists, name), LogLevel.Error, this.Text);
            return;
          }
          if(!object.ReferenceEquals(this.DbConnection, null)) {
            cfg.Rename(this.DbConnection, name);
            this.Modified = true;
            // update Items combobox
            UpdateProfile();
          }
        }
      }
    }

    /// <summary>
    /// Handles the SelectionChangeComitted event of the cbxProfile control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void cbxProfile_SelectionChangeCommitted(Object sender, EventArgs e) {
      // Ignored while Init is set, as btnDelete_Click does. Otherwise it points the connection at
      // the chosen profile's database file and reloads the trends and target data.
      if(!this.Init) {
        Cursor bak = this.Cursor;
        try {
          this.Cursor = Cursors.WaitCursor;

          this.Profile = this.cbxProfile.SelectedIndex;
          ArchiveMultipleConfig cfg = this.cbxProfile.SelectedItem as ArchiveMultipleConfig;
          if(cfg != null) {
            SetDatabase(cfg.Path);
          }
          UpdateProfileTrend(0, 0);
          UpdateTargetData();

          this.Modified = true;
        }
        finally {
          this.Cursor = bak;
        }
      }
    }

    private void cbxProfile_TextChanged(Object sender, EventArgs e) {
      if(!this.Init) {
        if(this.Profile >= 0 && this.Profile < this.cbxProfile.Items.Count) {
          ComboBox box = sender as ComboBox;
          ArchiveMultipleConfig cfg = this.cbxProfile.Items[this.Profile] as ArchiveMultipleConfig;
          if(box != null && cfg != null) {
            String name = box.Text.Trim();
            // The flag is set only when the trimmed text is non-empty and differs,
            // case-sensitively, from the name of the item at Profile.
            this._configChanged = !String.Equals(cfg.Name, name) && !String.IsNullOrEmpty(name);
          }
        }
      }
    }

    private void cbxProfile_KeyDown(Object sender, KeyEventArgs e) {
      if(e.KeyCode == Keys.Return) {
        this.EvalRenameProfile();
      }
    }

    private void cbxProfile_Leave(Object sender, EventArgs e) {
      this.EvalRenameProfile();
    }

    private void cbxProfile_DropDown(Object sender, EventArgs e) {
      this.EvalRenameProfile();
    }

    private void cbxProfile_DragLeave(Object sender, EventArgs e) {
    }

    private void cbxProfile_DragEnter(Object sender, DragEventArgs e) {
    }

    /// <summary>
    /// Handles the DragOver event of the cbxProfile control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
    private void cbxProfile_DragOver(Object sender, DragEventArgs e) {
      // A copy drop is allowed only when the dragged text yields at least one object id.
      e.Effect = DragDropEffects.None;
      if(e.Data.GetDataPresent(DataFormats.UnicodeText)) {
        String clip = e.Data.GetData(DataFormats.UnicodeText).ToString();
        String cliptype;
        List<ObjectId> ids = EvveDex.Functions.GetObjectIdsFromData(clip, out cliptype);
        if(ids.Count > 0) {
          e.Effect = DragDropEffects.Copy;
        }
      }
    }

    /// <summary>
    /// Handles the DragDrop event of the cbxProfile control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
    private void cbxProfile_DragDrop(Object sender, DragEventArgs e) {
      if(e.Data.GetDataPresent(DataFormats.UnicodeText)) {
        String clip = e.Data.GetData(DataFormats.UnicodeText).ToString();
        // The dropped text is handed to CreateProfileFromData without the id check that DragOver
        // does.
        CreateProfileFromData(clip);
      }
    }

    /// <summary>
    /// Handles the Opening event of the ctxConfiguration control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>    
    /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
    private void ctxConfiguration_Opening(Object sender, CancelEventArgs e) {
      // Delete and Duplicate are shown only while a profile is selected. Compress is disabled
      // while a trend read is running, that is, while _currentTrendRead is set.
      Boolean cfg = this.Profile >= 0;
      Boolean cons = !object.ReferenceEquals(null, this._currentTrendRead);
      this.mnuConfigSep1.Visible = cfg; // Delete
      this.btnDelete.Visible = cfg;
      this.mnuConfigSep2.Visible = cfg; // Duplicate
      this.btnDuplicate.Visible = cfg;
      this.btnCompress.Enabled = !cons; // Compress
    }

    /// <summary>
    /// Handles the Click event of the btnNew control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnNew_Click(Object sender, EventArgs e) {
      // Profile is set to -1 so that CheckProfile runs with no profile selected.
      this.Profile = -1;
      CheckProfile();
      UpdateProfileTrend(0, 0);
      this.Modified = true;
    }

    /// <summary>
    /// Handles the Click event of the btnDuplicate control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnDuplicate_Click(Object sender, EventArgs e) {
      ArchiveMultipleConfig cfg = this.cbxProfile.SelectedItem as ArchiveMultipleConfig;
      if(cfg != null) {
        // The current database file is copied to a new path and added as a new item with the same
        // Id as the source config. Nothing happens if the target file already exists.
        String name = GetNewProfileName("Configuration{0}");
        String path = GetNewProfileFilePath();
        if(!File.Exists(path)) {
          File.Copy(cfg.Path, path);
          ArchiveMultipleConfig archiveMult = new ArchiveMultipleConfig(path, name) {
            Id = cfg.Id,
          };
          this.Profile = this.cbxProfile.Items.Add(archiveMult);
          this.cbxProfile.SelectedIndex = this.Profile;
          UpdateProfileTrend(0, 0);
        }
      }
    }

    /// <summary>
    /// Handles the Click event of the btnDelete control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnDelete_Click(Object sender, EventArgs e) {
      // Init stops the combobox handlers from reacting while items are removed and reselected. It
      // is reset at the end, also when the user answers No.
      this.Init = true;
      ArchiveMultipleConfig cfg = this.cbxProfile.SelectedItem as ArchiveMultipleConfig;
      if((cfg != null) && (DialogResult.Yes == MessageBox.Show(String.Format(Strings.QueryDeleteArchiveProfile, cfg.Name), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))) {
        try {
          // The database is released before its file is deleted. If the delete fails, the error is
          // logged, the item stays in the list, and the first item is still selected below.
          ReleaseDatabase();
          File.Delete(cfg.Path);
          this.cbxProfile.Items.RemoveAt(this.Profile);
          this.cbxProfile.Text = String.Empty;
        }
        catch {
          this._log.WriteLog(String.Format(Errors.ErrCantDeleteFile, cfg.Path), LogLevel.Error, this.Text);
        }
        // After a delete the first remaining profile is opened. If none remain, Profile becomes
        // -1.
        if(this.cbxProfile.Items.Count > 0) {
          this.cbxProfile.SelectedIndex = 0;
          cfg = this.cbxProfile.SelectedItem as ArchiveMultipleConfig;
          if(cfg != null) {
            SetDatabase(cfg.Path);
          }
        }
        else {
          this.Profile = -1;
        }
        UpdateProfileTrend(0, 0);
      }
      this.Init = false;
    }

    /// <summary>
    /// Handles the Click event of the btnCompress control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnCompress_Click(Object sender, EventArgs e) {
      // Runs only when no trend read is active, matching the Compress state set in
      // ctxConfiguration_Opening. An open connection is closed while the files are compressed and
      // reopened afterwards.
      if(object.ReferenceEquals(null, this._currentTrendRead)) {
        Cursor.Current = Cursors.WaitCursor;

        Boolean isOpen = (!object.ReferenceEquals(this.DbConnection, null)) && (this.DbConnection.IsOpen());
        if(isOpen) {
          this.DbConnection.Close();
        }
        // compress multiple archive database files
        String[] files = Directory.GetFiles(this._inputDir, String.Format("ArchiveMultipleConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
        // A file that fails to compress is logged as a warning, and the remaining files are still
        // processed.
        foreach(String file in files) {
          try {
            DatabaseProvider.CompressDatabase(file);
          }
          catch(Exception ex) {
            this._log.WriteLog(String.Format("Database '{0}' could not be compressed. Error: {1}!", file, ex.Message), LogLevel.Warn, this.Text);
          }
        }

        if(isOpen) {
          this.DbConnection.Open();
        }

        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Removes a trend with all its rows. Values, status, timestamps and datapoints go first, the
    /// trend row last.
    /// </summary>
    private void Delete(ArchiveMultipleTrend mt) {
      // delete values
      ArchiveMultipleValue.DeleteByTrend(this.DbConnection, mt.Id);
      // delete status
      ArchiveMultipleStatus.Delete(this.DbConnection, mt.Id);
      // delete time stamps
      ArchiveMultipleTrendValue.Delete(this.DbConnection, mt.Id);
      // delete datapoints
      ArchiveMultipleDatapoint.DeleteByTrend(this.DbConnection, mt.Id);
      // delete trend
      ArchiveMultipleTrend.Delete(this.DbConnection, mt.Id);
    }

    /// <summary>
    /// Clears a trend's recorded data but keeps its datapoints and the trend row.
    /// </summary>
    private void DeleteValues(ArchiveMultipleTrend mt) {
      // delete values
      ArchiveMultipleValue.DeleteByTrend(this.DbConnection, mt.Id);
      // delete status
      ArchiveMultipleStatus.Delete(this.DbConnection, mt.Id);
      // delete time stamps
      ArchiveMultipleTrendValue.Delete(this.DbConnection, mt.Id);
    }

    /// <summary>
    /// Deletes the datapoint's values and marks its row as empty. DeleteEmpty then removes every
    /// empty datapoint row of the trend, including this one.
    /// </summary>
    private void Delete(ArchiveMultipleDatapoint md) {
      // delete values
      ArchiveMultipleValue.Delete(this.DbConnection, md.Id);
      // reset metatdatapoint
      md.ObjectType = MemberTypeEnum.EMPTY;
      md.ObjectUniqueId = 0;
      md.MemberId = MemberEnum.NOT_SET;
      md.Update(this.DbConnection);
      // delete unused meta datapoints
      ArchiveMultipleDatapoint.DeleteEmpty(this.DbConnection, md.TrendId);
    }

    private void DeleteValues(ArchiveMultipleDatapoint md) {
      // delete values
      ArchiveMultipleValue.Delete(this.DbConnection, md.Id);
    }

    /// <summary>
    /// Applies the toolbar check state to every listed trend. State image 1 means checked and 0
    /// unchecked, and ItemChecked is saved. Trends not found by GetById are left unchanged.
    /// </summary>
    private void tsbProfileCheckAll_Click(Object sender, EventArgs e) {
      if(object.ReferenceEquals(this.DbConnection, null)) {
        return;
      }
      try {
        Cursor.Current = Cursors.WaitCursor;
        foreach(ListViewItem item in this.lvProfile.Items.Cast<ListViewItem>()) {
          ArchiveMultipleTrend trd = item.Tag as ArchiveMultipleTrend;
          if(!object.ReferenceEquals(trd, null) && trd.GetById(this.DbConnection)) {
            item.StateImageIndex = this.tsbProfileCheckAll.Checked ? 1 : 0;
            trd.ItemChecked = this.tsbProfileCheckAll.Checked;
            trd.Update(this.DbConnection);
          }
        }
      }
      finally {
        Cursor.Current = Cursors.Default;
      }
    }

    private void tsbProfileUploadConfig_Click(Object sender, EventArgs e) {
      // A trend counts as checked when its item's StateImageIndex is above 0.
      List<ArchiveMultipleTrend> trds = this.lvProfile.Items.Cast<ListViewItem>().
        Where(i => i.StateImageIndex > 0).Select(i => i.Tag as ArchiveMultipleTrend).
        Where(t => !object.ReferenceEquals(t, null)).ToList();
      if(trds.Count > 0) {
        this.AddTrendToTarget(trds);
      }
    }

    /// <summary>
    /// Deletes every checked trend with all its data after a confirmation whose default answer is
    /// No.
    /// </summary>
    private void tsbProfileDelete_Click(Object sender, EventArgs e) {
      if(this.lvProfile.Items.Count > 0) {
        DialogResult result = MessageBox.Show(Strings.ArchiveDeleteDataQuery, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        if(result == DialogResult.Yes) {
          foreach(ListViewItem item in this.lvProfile.Items.Cast<ListViewItem>()) {
            ArchiveMultipleTrend trd = item.Tag as ArchiveMultipleTrend;
            if(!object.ReferenceEquals(trd, null) && (item.StateImageIndex > 0)) {
              Delete(trd);
            }
          }
          // The connection's Full flag is cleared after the rows are removed.
          this.DbConnection.Full = false;
          this.UpdateProfileTrend(0, 0);

          this.Modified = true;
        }
      }
    }

    /// <summary>
    /// Deletes the recorded data of the checked trends but keeps the trends and their datapoints.
    /// </summary>
    private void tsbProfileDeleteValues_Click(Object sender, EventArgs e) {
      Int32 count = this.lvProfile.Items.Count;
      if(count == 0) {
        return;
      }
      DialogResult result = MessageBox.Show(Strings.ArchiveDeleteDataValuesQuery, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
      if(result == DialogResult.Yes) {
        foreach(ListViewItem item in this.lvProfile.Items.Cast<ListViewItem>()) {
          ArchiveMultipleTrend trd = item.Tag as ArchiveMultipleTrend;
          if(!object.ReferenceEquals(trd, null) && (item.StateImageIndex > 0)) {
            DeleteValues(trd);
          }
        }
        this.UpdateProfileTrend(0, 0);

        this.Modified = true;
      }
    }

    /// <summary>
    /// Export runs only when the list has at least one trend.
    /// </summary>
    private void tsbProfileExport_ButtonClick(Object sender, EventArgs e) {
      Int32 count = this.lvProfile.Items.Count;
      if(count > 0) {
        this.ExportFile();
      }
    }

    /// <summary>
    /// The two language items act as a pair, and choosing one also starts an export.
    /// </summary>
    private void tsbProfileExportEn_Click(Object sender, EventArgs e) {
      this.tsbProfileExportEn.Checked = true;
      this.tsbProfileExportDe.Checked = false;
      Int32 count = this.lvProfile.Items.Count;
      if(count > 0) {
        this.ExportFile();
      }
    }

    private void tsbProfileExportDe_Click(Object sender, EventArgs e) {
      this.tsbProfileExportDe.Checked = true;
      this.tsbProfileExportEn.Checked = false;
      Int32 count = this.lvProfile.Items.Count;
      if(count > 0) {
        this.ExportFile();
      }
    }

    /// <summary>
    /// Imports the CSV files directly in the chosen folder, without searching subfolders. Unlike
    /// the storage card import, there is no catch for each file here.
    /// </summary>
    private void tsbProfileImport_ButtonClick(Object sender, EventArgs e) {
      // import archive
      FolderBrowserDialog fb = new FolderBrowserDialog {
        RootFolder = System.Environment.SpecialFolder.Desktop,
        Description = "Select Folder for Import",
        ShowNewFolderButton = false,
      };
      if(DialogResult.OK == fb.ShowDialog(this)) {
        String[] files = Directory.GetFiles(fb.SelectedPath, "*.csv", SearchOption.TopDirectoryOnly);
        if(files.Length > 0) {
          this.prbProfile.Visible = true;
          this.prbProfile.Value = 0;
          this.prbProfile.Maximum = 100;

          CheckProfile();
          Int32 sum = files.Length;
          Int32 count = 0;
          foreach(String file in files) {
            count++;
            this.prbProfile.ToolTipText = file;
            this.prbProfile.Value = ((count * 100) / sum);
            Application.DoEvents();
            ImportFile(file);
          }
          this.prbProfile.Value = 100;
          this.UpdateProfileTrend(0, 0);

          this.prbProfile.Value = 0;
          this.prbProfile.Visible = false;
        }
      }
    }

    /// <summary>
    /// Rebuilds the card list each time the menu opens. Each card key becomes the item's Tag, used
    /// by OnImportFromStorageCardClick, and each value becomes its text. With no cards a single
    /// disabled placeholder is shown.
    /// </summary>
    private void tsbProfileImportCard_DropDownOpening(Object sender, EventArgs e) {
      ToolStripMenuItem mi = sender as ToolStripMenuItem;
      if(mi != null) {
        Dictionary<String, String> cards = ProjectInfo.GetStorageCardNames();
        try {
          Cursor.Current = Cursors.WaitCursor;
          mi.DropDownItems.Clear();
          if(cards.Count > 0) {
            foreach(ToolStripMenuItem item in cards.Select(kp => new ToolStripMenuItem(kp.Value, Resources.CommunicationConnected16x16, OnImportFromStorageCardClick) {
              Tag = kp.Key,
            })) {
              mi.DropDownItems.Add(item);
            }
            if(mi.DropDownItems.Count <= 0) {
              ToolStripMenuItem noItem = new ToolStripMenuItem(Strings.NoSDCard) {
                Enabled = false,
              };
              mi.DropDownItems.Add(noItem);
            }
          }
          else {
            ToolStripMenuItem noItem = new ToolStripMenuItem(Strings.NoSDCard) {
              Enabled = false,
            };
            mi.DropDownItems.Add(noItem);
          }
        }
        finally {
          Cursor.Current = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Downloads the CSV files under /Archive on the device, searching subfolders too, and imports
    /// them. Any error ends the whole import and is logged as an error.
    /// </summary>
    private void tsbProfileImportFtp_Click(Object sender, EventArgs e) {
      Cursor bak = this.Cursor;
      try {
        this.Cursor = Cursors.WaitCursor;

        // import events
        String folder = Path.AltDirectorySeparatorChar.ToString(CultureInfo.InvariantCulture) + "Archive";
        String username;
        String password;

        ProjectInfo.GetFtpLogingCredentials(this._obh, this._info, this.Language, out username, out password);
        String[] parts = this._com.InterfaceParameter.Split(new Char[] { ',' });
        // The device address is the first comma-separated field of the interface parameter.
        String ip = (parts.Length > 0) ? parts[0] : String.Empty;

        FtpClient fc = new FtpClient(ip, username, password);
        String[] files = fc.GetFiles(folder, SearchOption.AllDirectories);
        if(files.Length > 0) {
          this.prbProfile.Visible = true;
          this.prbProfile.Value = 0;
          this.prbProfile.Maximum = 100;

          CheckProfile();
          Int32 sum = files.Length;
          Int32 count = 0;
          foreach(String file in files) {
            String local = String.Empty;
            count++;
            try {
              // Only names ending in ".csv" are downloaded and imported, but count still goes up
              // for every listed file.
              if(file.EndsWith(".csv")) {
                String name = Path.GetFileName(file);
                this.prbProfile.ToolTipText = file;
                this.prbProfile.Value = ((count * 100) / sum);
                Application.DoEvents();
                // Each file is downloaded into _cacheDir under its bare name, and any earlier copy
                // is deleted first. Files with the same name in different folders reuse this path
                // one after another.
                local = Path.Combine(this._cacheDir, name);
                File.Delete(local);
                fc.Download(file, local, true);
                ImportFile(local);
              }
            }
            finally {
              // The local copy is deleted even when the download or import throws.
              if(!String.IsNullOrEmpty(local)) {
                File.Delete(local);
              }
            }
          }
          this.prbProfile.Value = 100;
          this.UpdateProfileTrend(0, 0);

          this.prbProfile.Value = 0;
          this.prbProfile.Visible = false;
        }
      }
      catch(Exception ex) {
        this._log.WriteLog(String.Format("Cannot import from FTP: {0} !", ex.Message), LogLevel.Error, this.Text);
      }
      finally {
        this.Cursor = bak;
      }
    }

    #endregion
  }
}
