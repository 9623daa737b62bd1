/*
 * Manages archive profiles in this control. Each profile is an ArchiveConfig backed by its own
 * ArchiveConfigNN.sdf database file in the input directory, and it is listed in the profile combo
 * box whose selected index is kept in Profile. Creating, duplicating, pasting, dropping or
 * deleting a profile goes through GetNewProfileName, GetNewProfileFilePath and CreateNewProfile,
 * and SetDatabase then moves DbConnection to that file before the profile and Y-scale lists are
 * rebuilt. Datapoints arrive by drag and drop or clipboard text, and CSV files from a storage card
 * are imported as datapoint values. The Init flag is raised during programmatic rebuilds so the
 * selection, text and check handlers skip their work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using RAINBOWAPPLICATIONSRVLib;
using RAINBOWCOMHANDLERLib;
using EvveDex;
using static EvveDex.Objects;
using RainbowComponents;
using RainbowConfig;
using EVVEDEXMANAGERSRVLib;
using RAINBOWOBJECTHANDLERSRVLib;
using RAINBOWUTILITYSRVLib;
using MemberDescription= EvveDex.Objects.MemberDescription;

namespace QuanoZa
{
    sealed partial class ArchiveSingleControl : UserControl, IModifiable
    {
        /// <summary>
        /// Rebuilds the target list from ReadTargetData, with one row per tuple of datapoint,
        /// operating state and archive datapoint name. Init stays true for the whole rebuild and is
        /// reset in finally even when reading or a database update throws, so handlers that test
        /// Init ignore the programmatic changes.
        /// </summary>
        private void _UpdateTargetData()
        {
            Init = true;
            try
            {
                lvTarget.Items.Clear();
                lvTarget.Enabled = true;
                tsbTargetCheckAll.Checked = false;
            
                List<Tuple<ArchiveDatapoint, short, string>> targetItems = ReadTargetData();

                lvTarget.BeginUpdate();

                foreach (Tuple<ArchiveDatapoint, short, string> tpl in targetItems)
                {
                    ArchiveDatapoint dp = tpl.Item1;
                    short operatingState = tpl.Item2;
                    string archiveDpName = tpl.Item3;
                    ObjectId objectId = dp.ObjectId;
                    // When default object instance data exists, a valid id is rebuilt with a
                    // generated name, and the Path column below is built from that named id.
                    // Invalid ids keep their original form.
                    if (objectId.Valid && ObjectInstanceDataDefault != null)
                    {
                        objectId = new ObjectId(objectId,
                                                ObjectInstanceDataDefault.BuildName(objectId));
                    }
                    ListViewItem lvi = new ListViewItem(dp.Description)
                    {
                        Tag = dp,
                        Checked = false
                    };
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, archiveDpName));
                    // The Path column shows the id without its member, and the Index column shows
                    // the member id alone.
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, objectId.BuildNoMember())); // Path
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ObjectId.Build(objectId.MemberId))); // Index
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, dp.UpdateMethod.ToString())); // Update
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, dp.BufferUpdateMethod.ToString())); // BufferUpdateMethod
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ConvertString.ToString(dp.Cov))); // COV
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ConvertString.ToString(dp.AutoStoreCycle))); // Cycle
                    // Enum.GetName yields null for an operating state value that has no
                    // ArchiveTrendObjectStateEnum member.
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, Enum.GetName(typeof(ArchiveTrendObjectStateEnum), operatingState))); // Operating State
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ConvertString.ToString(dp.TotalNumberOfValues)));
                    lvTarget.Items.Add(lvi);
                    // When a profile database connection exists, the profile row matching this
                    // target's object type, unique id and member takes over the target's update
                    // method, buffer mode, COV and store cycle. Targets with no matching profile
                    // row are skipped.
                    if (!Object.ReferenceEquals(DbConnection, null))
                    {
                        ArchiveDatapoint dpDb = new ArchiveDatapoint()
                        {
                            ObjectType = dp.ObjectType,
                            ObjectUniqueId = dp.ObjectUniqueId,
                            MemberId = dp.MemberId
                        };
                        if (dpDb.GetByObjectId(DbConnection))
                        {
                            dpDb.UpdateMethod = dp.UpdateMethod;
                            dpDb.BufferUpdateMethod = dp.BufferUpdateMethod;
                            dpDb.Cov = dp.Cov;
                            dpDb.AutoStoreCycle = dp.AutoStoreCycle;
                            dpDb.Update(DbConnection);
                        }
                    }
                }
                lvTarget.EndUpdate();

                // The profile list is refreshed only when at least one target was read, because
                // only then can the loop above have changed profile rows.
                if (targetItems.Count > 0)
                {
                    UpdateProfileDatapoint();
                }
            }
            finally
            {
                Init = false;
            }
        }

        

        /// <summary>
        /// Does nothing while offline. While the archive reports busy, the target list is only
        /// disabled and keeps its old rows; otherwise it is rebuilt. Any exception, whether from
        /// the busy check or the rebuild, is logged instead of thrown.
        /// </summary>
        private void UpdateTargetData()
        {
            if (Online)
            {
                try
                {
                    if (_archive.IsBusy())
                    {
                        lvTarget.Enabled = false;
                    }
                    else
                    {
                        _UpdateTargetData();

                        if (!tsbTargetCheckAll.Enabled && IsValid())
                        {
                            EraseDone();
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.WriteLog(string.Format("Cannot update target configuration, {0} !", ex.Message), LogLevel.Error,
                        Text);
                }
            }
        }

        /// <summary>
        /// Always clears the Y-scale list, and refills it from the current database only when
        /// Profile indexes an existing combo entry. With Profile at -1 the list stays empty.
        /// </summary>
        private void UpdateTrendScales()
        {
            lvYScales.Items.Clear();

            if (Profile >= 0 && Profile < cbxProfile.Items.Count)
            {
                ArchiveViewerConfiguration config = new ArchiveViewerConfiguration();
                config.GetYScales(DbConnection);
                foreach (TrendYScale yScale in config.YScales)
                {
                    ListViewItem lvi = new ListViewItem(yScale.description) { Tag = yScale.Id };
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ConvertString.ToString(yScale.rangeMin))); // Min
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ConvertString.ToString(yScale.rangeMax))); // Max
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, yScale.dimension)); // Dimension
                    // Drops the first three characters of the interpolation style's enum name for
                    // display.
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, yScale.interpolStyle.ToString().Substring(3))); // Interpol Style  
                    lvYScales.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// Makes sure a profile exists before datapoints are written. With Profile below zero, a
        /// new profile and database file are created, appended to the combo box and selected.
        /// Otherwise the selected profile is reloaded through DbConnection, and null is returned
        /// when the selected entry is not an ArchiveConfig.
        /// </summary>
        private ArchiveConfig CheckProfile()
        {
            ArchiveConfig config;
            if (Profile < 0)
            {
                string strConfig = GetNewProfileName("Configuration{0}");
                string strPath = GetNewProfileFilePath();
                config = CreateNewProfile(strConfig, strPath);
                // Items.Add returns the index of the new entry, so Profile and the selection both
                // point at it.
                Profile = cbxProfile.Items.Add(config);
                cbxProfile.SelectedIndex = Profile;
            }
            else
            {
                config = cbxProfile.SelectedItem as ArchiveConfig;
                if (!Object.ReferenceEquals(config, null))
                {
                    config.Get(DbConnection);
                }
            }
            return config;
        }

        /// <summary>
        /// Starts at the current item count and counts up until the formatted name matches no
        /// existing entry, compared case-insensitively in the current culture. Example: with
        /// entries Configuration2 and Configuration3 and the format Configuration{0}, idx starts at
        /// 2; 2 and 3 are taken, so Configuration4 is returned. The Cast throws if any combo item
        /// is not an ArchiveConfig.
        /// </summary>
        private string GetNewProfileName(string format)
        {
            int idx = cbxProfile.Items.Count;
            while (true)
            {
                string configName = string.Format(format, idx);
                if (!cbxProfile.Items.Cast<ArchiveConfig>().Any(item =>
                                                                String.Equals(configName, item.ToString(),
                                                                StringComparison.CurrentCultureIgnoreCase)))
                {
                    return configName;
                }
                idx++;
            }
        }

        /// <summary>
        /// Returns the first ArchiveConfigNN.sdf path in the input directory that no existing file
        /// uses, with the index padded to at least two digits. Example: with ArchiveConfig00.sdf
        /// and ArchiveConfig02.sdf present, index 0 is taken and ArchiveConfig01.sdf is returned.
        /// Past 99 the names continue as ArchiveConfig100.sdf and so on.
        /// </summary>
        private string GetNewProfileFilePath()
        {
            string[] paths = Directory.GetFiles(_inputDir, string.Format("ArchiveConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
            List<string> pathList = new List<string>(paths);
            int idx = 0;
            while (true)
            {
                string strIdx = idx.ToString("D02");
                string strPath = Path.Combine(_inputDir, string.Format("ArchiveConfig{0}.sdf", strIdx));
                if (!pathList.Contains(strPath))
                {
                    return strPath;
                }
                idx++;
            }
        }

        /// <summary>
        /// Points DbConnection at the file through SetDatabase in both branches. An existing file
        /// is read into the new ArchiveConfig; otherwise the config is inserted through the
        /// connection.
        /// </summary>
        private ArchiveConfig CreateNewProfile(string strConfig, string strPath)
        {
            ArchiveConfig config = new ArchiveConfig(strPath, strConfig);
            if (File.Exists(strPath))
            {
                SetDatabase(strPath);
                config.Get(DbConnection);
            }
            else
            {
                SetDatabase(strPath);
                config.Insert(DbConnection);
            }
            return config;
        }

        /// <summary>
        /// Loads each profile row by the id stored in its Tag and compares it with a datapoint
        /// built from objectId. The first match is focused, scrolled into view and selected.
        /// Returns false when no row matches, and AddDatapointToProject relies on this to avoid
        /// inserting the same datapoint twice. Each row costs one database lookup.
        /// </summary>
        private bool SelectProfileDatapoint(ObjectId objectId)
        {
            bool findMatch = false;
            ArchiveDatapoint dp = new ArchiveDatapoint(objectId);
            foreach (ListViewItem lvi in lvProfile.Items.Cast<ListViewItem>())
            {
                ArchiveDatapoint dbDp = new ArchiveDatapoint()
                {
                    Id = (int)lvi.Tag
                };
                if (dbDp.GetById(DbConnection) && ArchiveDatapoint.Equals(dbDp, dp))
                {
                    findMatch = true;
                    lvProfile.Focus();
                    lvi.EnsureVisible();
                    lvi.Selected = true;
                    break;
                }
            }
            return findMatch;
        }

        
        /// <summary>
        /// Parses object ids from dropped or pasted text, and creates nothing when none are found.
        /// Otherwise a new profile named after the object type is created and selected before the
        /// ids are added. This way the CheckProfile call inside AddDatapointToProject finds this
        /// profile instead of creating another one.
        /// </summary>
        private void CreateProfileFromData(string data)
        {
            string objType;
            List<ObjectId> ids = EvveDex.Functions.GetObjectIdsFromData(data, out objType);
            if (ids.Count > 0)
            {
                string strConfig = GetNewProfileName("Configuration_" + objType + "{0}");
                string strPath = GetNewProfileFilePath();
                ArchiveConfig config = CreateNewProfile(strConfig, strPath);
                Profile = cbxProfile.Items.Add(config);
                cbxProfile.SelectedIndex = Profile;
                foreach (ObjectId objectId in ids)
                {
                    AddDatapointToProject(objectId);
                }
                UpdateProfileDatapoint();
                UpdateTrendScales();
            }
        }

        /// <summary>
        /// Applies a name typed into the combo box. It acts only after cbxProfile_TextUpdate has
        /// flagged a change, a profile is selected and the trimmed text is not empty. The flag is
        /// cleared first, so the repeated calls from drop-down, Return and Leave do not rename
        /// twice.
        /// </summary>
        private void EvalRenameProfile()
        {
            string strName = cbxProfile.Text.Trim();
            if (Profile >= 0 && _configChanged && !String.IsNullOrEmpty(strName))
            {
                _configChanged = false;
                // A name that any profile already has, compared case-insensitively, is rejected:
                // UpdateProfile runs, an error is logged, and no rename happens. Example: renaming
                // Configuration1 to configuration1 is flagged as a change but rejected here,
                // because the current profile itself matches.
                if (cbxProfile.Items.Cast<ArchiveConfig>().Any(c => String.Equals(c.Name, strName, StringComparison.CurrentCultureIgnoreCase)))
                {
                    // don't allow existing name!
                    UpdateProfile();
                    _log.WriteLog(string.Format(Errors.ErrArchiveConfigExists, strName), LogLevel.Error, Text);
                    return;
                }
                if (!Object.ReferenceEquals(DbConnection, null) && Profile >= 0 && Profile < cbxProfile.Items.Count)
                {
                    ArchiveConfig config = cbxProfile.Items[Profile] as ArchiveConfig;
                    // Modified is set only when Rename reports success, while UpdateProfile runs
                    // in either case.
                    if (!Object.ReferenceEquals(config, null) && config.Rename(DbConnection, strName))
                    {
                        Modified = true;
                    }
                    UpdateProfile();
                }
            }
        }

        /// <summary>
        /// Offers a copy only for Unicode text that contains at least one object id; otherwise
        /// Effect is left unchanged.
        /// </summary>
        private void cbxProfile_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
                string objType;
                List<ObjectId> ids = EvveDex.Functions.GetObjectIdsFromData(data, out objType);
                if (ids.Count > 0)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// A drop always goes through CreateProfileFromData, which ignores text without object ids.
        /// </summary>
        private void cbxProfile_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
                CreateProfileFromData(data);
            }
        }

        private void cbxProfile_DropDown(object sender, EventArgs e)
        {
            EvalRenameProfile();
        }

        private void cbxProfile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                EvalRenameProfile();
            }
        }

        private void cbxProfile_Leave(object sender, System.EventArgs e)
        {
            EvalRenameProfile();
        }

        /// <summary>
        /// Switches to the chosen profile. Both this control and the viewer take the config, and
        /// DbConnection moves to its file before the profile, scale and target lists are rebuilt,
        /// so those rebuilds read the new database. Skipped while Init is set. The previous cursor
        /// is restored in finally even if a rebuild throws.
        /// </summary>
        private void cbxProfile_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (!Init)
            {
                Cursor cursor = this.Cursor;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    Profile = cbxProfile.SelectedIndex;
                    ArchiveConfig config = cbxProfile.SelectedItem as ArchiveConfig;
                    if (!Object.ReferenceEquals(config, null))
                    {
                        Configuration = config;
                        _viewer.Configuration = config;
                        SetDatabase(config.Path);
                    }
                    else
                    {
                        _viewer.Configuration = null;
                        Configuration = null;
                    }
                    UpdateProfileDatapoint();
                    UpdateTrendScales();
                    UpdateTargetData();
                    Modified = true;
                }
                finally
                {
                    this.Cursor = cursor;
                }
            }
        }

        /// <summary>
        /// Marks a pending rename when the trimmed text differs from the selected profile's name
        /// (an ordinal, case-sensitive comparison) and is not empty. EvalRenameProfile acts on the
        /// flag later.
        /// </summary>
        private void cbxProfile_TextUpdate(object sender, System.EventArgs e)
        {
            if (!Init)
            {
                ComboBox cb = sender as ComboBox;
                ArchiveConfig config = cbxProfile.SelectedItem as ArchiveConfig;
                if (!Object.ReferenceEquals(config, null) && !Object.ReferenceEquals(cb, null))
                {
                    string strName = cb.Text.Trim();
                    _configChanged = !String.Equals(config.Name, strName) &&
                        !String.IsNullOrEmpty(strName);
                }
            }
        }

        /// <summary>
        /// Recomputes the menu each time it opens. Copy, duplicate, delete and their separators are
        /// shown only while a profile is selected. Paste is enabled only when the clipboard text
        /// holds object ids, and compress is disabled while a datapoint read is in progress.
        /// </summary>
        private void ctxConfiguration_Opening(object sender, CancelEventArgs e)
        {
            bool enabled = Profile >= 0;
            bool dpRead = !Object.ReferenceEquals(null, _currentDatapointRead);
            string data = Clipboard.GetText(System.Windows.Forms.TextDataFormat.UnicodeText);
            string objType;
            List<ObjectId> ids = EvveDex.Functions.GetObjectIdsFromData(data, out objType);

            btnCopy.Visible = enabled;
            btnPaste.Enabled = ids.Count > 0;
            mnuConfigSep2.Visible = enabled;
            btnDuplicate.Visible = enabled;
            mnuConfigSep3.Visible = enabled;
            btnDelete.Visible = enabled;
            btnCompress.Enabled = !dpRead;
        }

        /// <summary>
        /// Forcing Profile to -1 makes CheckProfile create and select a new profile instead of
        /// reloading the current one.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            Profile = -1;
            CheckProfile();
            UpdateProfileDatapoint();
            UpdateTrendScales();
            Modified = true;
        }

        /// <summary>
        /// Puts the object ids of every datapoint in the current database on the clipboard as
        /// Unicode text, together with the selected profile's name. Nothing happens when the
        /// selection is not an ArchiveConfig.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            ArchiveConfig config = cbxProfile.SelectedItem as ArchiveConfig;
            if (!Object.ReferenceEquals(config, null))
            {
                List<ArchiveDatapoint> dps = ArchiveDatapoint.GetAll(DbConnection);
                var ids = dps.Select(dp => dp.ObjectId);
                string data = EvveDex.Functions.SetObjectIdsToData(config.Name, ids);
                Clipboard.SetText(data, System.Windows.Forms.TextDataFormat.UnicodeText);
            }
        }

        /// <summary>
        /// Pasting follows the same path as a drop and creates a new profile from the clipboard
        /// text.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText(System.Windows.Forms.TextDataFormat.UnicodeText))
            {
                string data = Clipboard.GetText(System.Windows.Forms.TextDataFormat.UnicodeText);
                CreateProfileFromData(data);
            }
        }

        /// <summary>
        /// Copies the selected profile's database file to the next free ArchiveConfigNN.sdf path
        /// and adds it under a new unique name. It keeps the source config's Id, which is the value
        /// datapoints are inserted with. Init is held for the whole step and reset in finally.
        /// </summary>
        private void btnDuplicate_Click(object sender, EventArgs e)
        {
            Init = true;
            try
            {
                ArchiveConfig config = cbxProfile.SelectedItem as ArchiveConfig;
                if (!Object.ReferenceEquals(config, null))
                {
                    string strConfig = GetNewProfileName("Configuration{0}");
                    string strPath = GetNewProfileFilePath();
                    // If a file already exists at the chosen path, nothing is duplicated.
                    if (!File.Exists(strPath))
                    {
                        File.Copy(config.Path, strPath);
                        ArchiveConfig newConfig = new ArchiveConfig(strPath, strConfig)
                        {
                            Id = config.Id
                        };
                        Profile = cbxProfile.Items.Add(newConfig);
                        cbxProfile.SelectedIndex = Profile;
                        SetDatabase(strPath);
                        UpdateProfileDatapoint();
                        UpdateTrendScales();
                    }
                }
            }
            finally
            {
                Init = false;
            }
        }

        /// <summary>
        /// Compresses every ArchiveConfig*.sdf file in the input directory, not only the current
        /// profile, and does nothing while a datapoint read is in progress. The shared connection
        /// is closed first and reopened afterwards only if it was open before. A file that fails to
        /// compress is logged as a warning, and the loop continues with the next file.
        /// </summary>
        private void btnCompress_Click(object sender, EventArgs e)
        {
            if (Object.ReferenceEquals(null, _currentDatapointRead))
            {
                Cursor.Current = Cursors.WaitCursor;

                bool isOpen = !Object.ReferenceEquals(DbConnection, null) && DbConnection.IsOpen();

                if (isOpen)
                {
                    DbConnection.Close();
                }

                string[] paths = Directory.GetFiles(_inputDir, string.Format("ArchiveConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
                foreach (string path in paths)
                {
                    try
                    {
                        DatabaseProvider.CompressDatabase(path);
                    }
                    catch (Exception exc)
                    {
                        _log.WriteLog(string.Format("Database could not be compressed. Error: {0}", exc.Message), LogLevel.Warn,
                                      Text);
                    }
                }

                if (isOpen)
                {
                    DbConnection.Open();
                }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletion needs a Yes answer, and No is the default button. The database is released
        /// before the file is deleted, so the connection no longer holds the file at that moment.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            Init = true;
            ArchiveConfig config = cbxProfile.SelectedItem as ArchiveConfig;
            if (!Object.ReferenceEquals(config, null) && MessageBox.Show(string.Format(Strings.QueryDeleteArchiveProfile, config.Name),
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                try
                {
                    ReleaseDatabase();
                    File.Delete(config.Path);
                    cbxProfile.Items.RemoveAt(Profile);
                    cbxProfile.Text = String.Empty;
                }
                catch
                {
                    // Any failure while releasing, deleting or removing is logged and the method
                    // continues. If the delete fails, the entry stays in the list and the first
                    // profile is reselected anyway.
                    _log.WriteLog(string.Format(Errors.ErrCantDeleteFile, config.Path), LogLevel.Error, Text);
                }
                // The first remaining profile becomes current and its database is opened. With no
                // profile left, Profile becomes -1 and the Y-scale list is rebuilt empty.
                if (cbxProfile.Items.Count > 0)
                {
                    Profile = cbxProfile.SelectedIndex = 0;
                    config = cbxProfile.SelectedItem as ArchiveConfig;
                    if (!Object.ReferenceEquals(config, null))
                    {
                        SetDatabase(config.Path);
                    }
                }
                else
                {
                    Profile = -1;
                }
                UpdateProfileDatapoint();
                UpdateTrendScales();
            }
            Init = false;
        }

        /// <summary>
        /// Ensures a profile exists, then inserts a datapoint for objectId unless a profile row
        /// already matches it (that row is selected instead) or the id is invalid. The Y-scale is
        /// chosen from the dimension, so it is set only after the initializer has filled Dimension.
        /// Returns true only when a row was inserted; any exception is logged and the method
        /// returns false.
        /// </summary>
        private bool AddDatapointToProject(ObjectId objectId)
        {
            bool add = false;
            try
            {
                ArchiveConfig config = CheckProfile();
                if (!SelectProfileDatapoint(objectId))
                {
                    if (ObjectId.IsValid(objectId))
                    {
                        ArchiveDatapoint dp = new ArchiveDatapoint(objectId)
                        {
                            Description = GetDatapointDescription(objectId, String.Empty),
                            Dimension = GetDatapointDimension(objectId),
                            EngineeringUnit = GetCurrentEngUnit(),
                            UpdateMethod = GetDatapointUpdateMethod(objectId.Type, objectId.MemberId)
                        };
                        dp.YScale = GetYScaleForDatapoint(dp.Dimension);
                        dp.Insert(DbConnection, config.Id);
                        add = true;
                    }
                }
            }
            catch (Exception e)
            {
                _log.WriteLog(string.Format("Cannot AddDatapointToProject, {0} !", e.Message), LogLevel.Error, Text);
            }
            return add;
        }

        /// <summary>
        /// Imports one CSV archive file into the current database. The header holds the object id,
        /// description, engineering unit and dimension. Every later line needs at least five
        /// fields: timestamp at index 1, sequence number at 2, value type name at 3 and value at 4.
        /// The file is skipped when it is missing or there is no connection.
        /// </summary>
        private void ImportFile(ArchiveConfig config, string file)
        {
            if (!File.Exists(file) || Object.ReferenceEquals(DbConnection, null))
            {
                return;
            }
            // Reads the whole file with UTF-7 decoding, and an empty file ends the import.
            string[] data = File.ReadAllLines(file, Encoding.UTF7);
            if (data.Length == 0)
            {
                return;
            }
            // Fields are split on either comma or semicolon and may be enclosed in double quotes.
            Csv csv = new Csv
            {
                Comment = "",
                Delimiter = ",;",
                Quotes = "\""
            };
            List<string> lnValues = csv.ParseLine(data[0]);
            // A header with fewer than four fields makes the whole file be skipped with a warning.
            if (lnValues.Count < 4)
            {
                _log.WriteLog(string.Format("header is corrupt, file={0}.", file), LogLevel.Warn, Text);
                return;
            }

            ObjectId objectId = new ObjectId(lnValues[0], -1);
            string description = lnValues[1];
            SByte engUnit = ConvertString.ToInt8(lnValues[2], (SByte)EngineeringUnit);
            string dimension = lnValues[3].Trim();

            // The header's datapoint is inserted into the profile when the database does not have
            // it yet.
            ArchiveDatapoint dp = new ArchiveDatapoint(objectId);
            if (!dp.GetByObjectId(DbConnection))
            {
                dp.Description = description;
                dp.Dimension = dimension;
                dp.EngineeringUnit = engUnit;
                dp.UpdateMethod = GetDatapointUpdateMethod(objectId.Type, objectId.MemberId);
                dp.YScale = GetYScaleForDatapoint(dimension);
                dp.Insert(DbConnection, config.Id);
            }

            // This check runs after a possible insert, so it fails only for a datapoint that
            // already existed with a different engineering unit.
            if (dp.EngineeringUnit != engUnit)
            {
                _log.WriteLog(string.Format("Can not import file '{0}'. It contains datapoint with a different engineering unit as defined in profile.", file), LogLevel.Warn, Text);
                return;
            }

            // Stored values are loaded once and grow with each accepted line, so duplicates
            // against the database and within the file are both dropped. The capacity is raised in
            // advance to cover every line.
            List<DatapointValue> dpValues = DatapointValue.GetValues(DbConnection, dp.Id);
            dpValues.Capacity = dpValues.Count + data.Length;
            List<DatapointValue> dpInsValues = new List<DatapointValue>(data.Length);
            
            // Starts at 1 to skip the header line.
            for (int i = 1; i < data.Length; i++)
            {
                lnValues = csv.ParseLine(data[i]);
                // A short line or an unknown type name stops the import at that line. The values
                // accepted before it are still inserted below.
                if (lnValues.Count < 5)
                {
                    _log.WriteLog(string.Format("line {0} is corrupt, file={1}", i, file), LogLevel.Error, Text);
                    break;
                }
                ArchiveValueTypeEnum type;
                if (!Enum.TryParse<ArchiveValueTypeEnum>(lnValues[3], out type))
                {
                    _log.WriteLog(string.Format("invalid type {0} in line {1}, file={2}.", lnValues[3], i, file), LogLevel.Error, Text);
                    break;
                }
                // Convert.ToUInt32 throws on a sequence number that is not a valid unsigned
                // integer. The exception leaves this method, so none of this file's values are
                // inserted and the caller's handler stops the remaining files.
                DatapointValue dpv = new DatapointValue()
                                         {
                                             TimestampRaw = ConvertString.ToDouble(lnValues[1]),
                                             SequenceNumber = Convert.ToUInt32(lnValues[2]),
                                             Type = (byte)(short)type
                                         };
                double dblValue;
                ArchiveValueStateEnum state;
                // Only TT_VALUE and TT_STATE fill a field. An unparsable value or state is logged,
                // but the line is still kept without it, and any other type is stored with no
                // value set.
                switch (dpv.Type)
                {
                    case (int)ArchiveValueTypeEnum.TT_VALUE:   // double
                        if (!ConvertString.ToDouble(lnValues[4], out dblValue))
                        {
                            _log.WriteLog(string.Format("invalid value {0} in line {1}, file={2}.", lnValues[4], i, file), LogLevel.Error, Text);
                        }
                        else
                        {
                            dpv.Value = dblValue;
                        }
                        break;

                    case (int)ArchiveValueTypeEnum.TT_STATE:   // state
                        if (!Enum.TryParse<ArchiveValueStateEnum>(lnValues[4], out state))
                        {
                            _log.WriteLog(string.Format("invalid state {0} in line {1}, file={2}.", lnValues[4], i, file), LogLevel.Error, Text);
                        }
                        else
                        {
                            dpv.State = (short)state;
                        }
                        break;
                }

                // Example: if the database holds sequence numbers 5 and 6 and the file has 6, 7
                // and 7, only the first 7 is inserted.
                if (dpValues.All(d => d.SequenceNumber != dpv.SequenceNumber))
                {
                    dpValues.Add(dpv);
                    dpInsValues.Add(dpv);
                }
            }
            if (dpInsValues.Count > 0)
            {
                DatapointValue.Insert(DbConnection, dp.Id, dpInsValues);
            }
        }

        /// <summary>
        /// Imports every .csv file at any depth under the folder named by the menu item's Tag text
        /// with Archive appended. All files go into one profile obtained by CheckProfile, which is
        /// the selected profile or a newly created one. Any exception stops the import, is logged,
        /// and the cursor is restored in finally.
        /// </summary>
        private void OnImportFromStorageCardClick(object sender, EventArgs e)
        {
            ToolStripMenuItem mnut = sender as ToolStripMenuItem;
            Cursor cursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!Object.ReferenceEquals(mnut, null))
                {
                    string folder = mnut.Tag + "Archive";
                    if (Directory.Exists(folder))
                    {
                        string[] filesArr = Directory.GetFiles(folder, "*.csv", SearchOption.AllDirectories);
                        if (filesArr.Length > 0)
                        {
                            prbProfile.Visible = true;
                            prbProfile.Value = 0;
                            prbProfile.Maximum = 100;
                            ArchiveConfig config = CheckProfile();
                            int count = filesArr.Length;
                            int reading = 0;
                            foreach (string file in filesArr)
                            {
                                prbProfile.ToolTipText = file;
                                // Progress is the percentage of files started. With 4 files the
                                // bar shows 25, 50, 75 and 100 before each import. DoEvents lets
                                // the bar and tooltip repaint during this synchronous loop.
                                prbProfile.Value = ((++reading) * 100) / count;
                                Application.DoEvents();
                                ImportFile(config, file);
                            }
                            prbProfile.Value = 100;
                            UpdateProfileDatapoint();
                            UpdateTrendScales();
                            prbProfile.Value = 0;
                            prbProfile.Visible = false;
                        }
                    }
                    else
                    {
                        _log.WriteLog(string.Format(Errors.ErrFileNotFound, folder), LogLevel.Error, Text);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(string.Format("Cannot import from storage card: {0} !", ex.Message), LogLevel.Error,
                    Text);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// Asks for a target folder and exports twice: a timestamp file always, then a file
        /// resampled by the granularity field, which is skipped with a warning when the field is 0.
        /// The progress bar is hidden in finally, whether the export fails, succeeds or the dialog
        /// is cancelled.
        /// </summary>
        private void ExportFile()
        {
            try
            {
                FolderBrowserDialog folder = new FolderBrowserDialog()
                {
                    RootFolder = Environment.SpecialFolder.Desktop,
                    Description = "Select Folder for Export",
                    ShowNewFolderButton = true
                };
                if (DialogResult.OK == folder.ShowDialog(this))
                {
                    // The mode starts at 0 and is set by the English and then the German button,
                    // so German wins when both are checked.
                    Int32 en_mode = 0;
                    if (tsbProfileExportEn.Checked)
                    {
                        en_mode = (Int32)ArchiveFileModeEnum.AFM_ENGLISH;
                    }
                    if (tsbProfileExportDe.Checked)
                    {
                        en_mode = (Int32)ArchiveFileModeEnum.AFM_GERMAN;
                    }
                    _data.ExportFileTimeStamp(folder.SelectedPath, en_mode, DbConnection);
                    UInt16 gran = ConvertString.ToUInt16(txtGranularity.Text);
                    if (gran == 0)
                    {
                        _log.WriteLog(string.Format(Errors.ErrArchiveDataNoGran, "ExportArchive.csv"), LogLevel.Warn, Text);
                    }
                    else
                    {
                        _data.ExportFileWithGran(folder.SelectedPath, gran, en_mode, DbConnection);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(string.Format("Cannot export file: {0} !", ex.Message), LogLevel.Error,
                    Text);
            }
            finally
            {
                prbProfile.Value = 0;
                prbProfile.Visible = false;
            }
        }

        /// <summary>
        /// Handles the export start: the bar's maximum comes from e.State, and ExportFileProgress
        /// then adds one per step.
        /// </summary>
        private void ExportFileStart(object sender, EvveDex.InformationEventArgs e)
        {
            prbProfile.Visible = true;
            prbProfile.ToolTipText = e.Text;
            prbProfile.Minimum = 0;
            prbProfile.Maximum = e.State;
            prbProfile.Value = 0;
        }

        private void ExportFileProgress(object sender, EventArgs e)
        {
            prbProfile.Increment(1);
        } 

        private void ExportFileEnd(object sender, FileEventArgs e)
        {
            _log.WriteLog(string.Format(Strings.ArchiveDataExportedToFile, e.File), LogLevel.Info, Text);
        }

        /// <summary>
        /// Accepts a drop when the text holds a valid object id that either already has a profile
        /// row or refers to a scalar member datatype; everything else shows no drop effect.
        /// CheckProfile runs first so a database is available to query. With no profile selected,
        /// this creates one during the drag.
        /// </summary>
        private void lvProfile_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
                ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);
                if (ObjectId.IsValid(objectId))
                {
                    ArchiveDatapoint dp = new ArchiveDatapoint(objectId);
                    CheckProfile();
                    if (dp.CheckObjectId(DbConnection))
                    {
                        e.Effect = DragDropEffects.All;
                    }
                    else
                    {
                        MDT_DATATYPES dType = GetMemberDatatype(dp.ObjectType, dp.MemberId);
                        if (MemberDescription.IsScalarDataType(dType))
                        {
                            e.Effect = DragDropEffects.All;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// AddDatapointToProject repeats the profile check, duplicate lookup and id validation. The
        /// lists are rebuilt only when a row was actually inserted.
        /// </summary>
        private void lvProfile_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                string data = e.Data.GetData(DataFormats.UnicodeText) as string;
                ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(data);
                if (AddDatapointToProject(objectId))
                {
                    UpdateProfileDatapoint();
                    UpdateTrendScales();
                }
            }
        }

        /// <summary>
        /// Saves a checkbox change to the datapoint row whose id is in the item's Tag. It is
        /// ignored while Init is set or when the state does not change, so programmatic refills do
        /// not rewrite the database.
        /// </summary>
        private void lvProfile_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue != e.NewValue && !Init)
            {
                ListViewItem lvi = lvProfile.Items[e.Index];
                if (!Object.ReferenceEquals(lvi, null))
                {
                    ArchiveDatapoint dp = new ArchiveDatapoint()
                    {
                        Id = (int)lvi.Tag
                    };
                    if (dp.GetById(DbConnection))
                    {
                        dp.ItemChecked = (e.NewValue == CheckState.Checked);
                        dp.Update(DbConnection);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the editor for a clicked cell, and starts no edit when no profile is selected or
        /// the column is not editable. Description, COV and update cycle use the default editor.
        /// Update method and buffer mode use the shared combo filled with the enum names.
        /// </summary>
        private void lvProfile_SubItemClicked(object sender, ListViewEx.SubItemEventArgs e)
        {
            if (Profile < 0)
            {
                return;
            }
            int subItem = e.SubItem;
            if (subItem == colProfileDescription.Index ||
                subItem == colProfileCOV.Index ||
                subItem == colProfileUpdateCycle.Index)
            {
                lvProfile.StartEditing(e.Item, e.SubItem);
            }
            else if (subItem == colProfileUpdate.Index ||
                subItem == colProfileBufferMode.Index)
            {
                string[] names = new string[0];
                if (e.SubItem == colProfileUpdate.Index)
                {
                    names = Enum.GetNames(typeof(ArchiveUpdateMethodEnum));
                }
                else if (e.SubItem == colProfileBufferMode.Index)
                {
                    names = Enum.GetNames(typeof(ArchiveBufferUpdateMethodEnum));
                }
                _cbxEditing.Items.Clear();
                foreach (string tgtName in names)
                {
                    _cbxEditing.Items.Add(tgtName);
                }
                lvProfile.StartEditing(_cbxEditing, e.Item, e.SubItem);
            }
            else if (subItem == colProfileYScale.Index)
            {
                _cbxEditing.Items.Clear();
                ArchiveViewerConfiguration config = new ArchiveViewerConfiguration();
                config.GetYScales(DbConnection);

                foreach (ListItem listItem in config.YScales.Select(yScale => new ListItem(yScale.Id, yScale.description)))
                {
                    _cbxEditing.Items.Add(listItem);
                }

                lvProfile.StartEditing(_cbxEditing, e.Item, e.SubItem);
            }
        }

        /// <summary>
        /// Stores the cell's text in _editedText when editing begins, before anything is typed.
        /// </summary>
        private void lvProfile_SubItemBeginEditing(object sender, ListViewEx.SubItemEventArgs e)
        {
            _editedText = e.Item.SubItems[e.SubItem].Text;
        }
    }
}
