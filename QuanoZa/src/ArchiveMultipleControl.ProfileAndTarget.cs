/*
 * Lists the archive-multiple profiles and their trends, and shows the trends currently configured
 * in the live archive. Profiles are .sdf database files in _inputDir named
 * ArchiveMultipleConfigNN.sdf. UpdateProfile scans these files into cbxProfile and points
 * SetDatabase at the selected one, after which UpdateProfileTrend fills lvProfile from
 * DbConnection. When Online, the target side reads the archive configuration over COM into
 * lvTarget, and SetTrendConfiguration writes one trend back. Init is held true while either list
 * is rebuilt, and helpers resolve descriptions, engineering units and dimensions from the online
 * object handler or from offline instance data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using EvveDex;
using System.Data;
using System.Windows.Forms.VisualStyles;
using System.Globalization;
using static EvveDex.Objects;
using System.Linq;
using System.Runtime.InteropServices;
using RainbowComponents;

namespace QuanoZa
{
  internal sealed partial class ArchiveMultipleControl : UserControl, IModifiable
  {
    #region Class: ArchiveMultipleControl

    /// <summary>
    /// Check if there is no profile with the same configuration name. If there is one, so generate a new one
    /// </summary>
    private String GetNewProfileName(string format)
    {
      // Candidates start at the current item count: with 3 profiles and format "Profile {0}",
      // "Profile 3" is tried first, then 4 and so on until no item's ToString matches ignoring
      // case. Cast assumes every combo item is an ArchiveMultipleConfig.
      var i = cbxProfile.Items.Count;

      while (true)
      {
        String configName = string.Format(format, i);

        if (!cbxProfile.Items.Cast<ArchiveMultipleConfig>().Any(item => String.Equals(configName, item.ToString(), StringComparison.CurrentCultureIgnoreCase)))
        {
          return configName;
        }

        i++;
      }
    }

    /// <summary>
    /// Check if there is no config file with the same name. If there is one, so generate a new one (valid also for file names)
    /// </summary>
    private String GetNewProfileFilePath()
    {
      // The pattern becomes "ArchiveMultipleConfig*.sdf", matched only in the top directory.
      var configs = Directory.GetFiles(_inputDir, String.Format("ArchiveMultipleConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
      var paths = configs.ToList();
      var i = 0;

      while (true)
      {
        // "D02" pads to two digits: 0 gives "00" and 7 gives "07", while 123 stays "123".
        String configFileNum = i.ToString("D02");
        String configPath = Path.Combine(_inputDir, String.Format("ArchiveMultipleConfig{0}.sdf", configFileNum));

        // List.Contains uses ordinal, case-sensitive string equality, so a candidate matches only
        // if GetFiles returned exactly the same path text.
        if (!paths.Contains(configPath))
        {
          return configPath;
        }

        i++;
      }
    }

    /// <summary>
    /// Both branches call SetDatabase(path) first so that DbConnection refers to this file. An
    /// existing file is loaded with Get, and a new one receives the config through Insert.
    /// </summary>
    private ArchiveMultipleConfig CreateNewProfile(string config, string path)
    {
      // Create the profile
      var amc = new ArchiveMultipleConfig(path, config);

      if (File.Exists(path))
      {
        SetDatabase(path);
        amc.Get(DbConnection);
      }
      else
      {
        SetDatabase(path);
        amc.Insert(DbConnection);
      }

      return amc;
    }

    private void UpdateProfile()
    {
      cbxProfile.Items.Clear();
      cbxProfile.Text = String.Empty;

      var configs = Directory.GetFiles(_inputDir, String.Format("ArchiveMultipleConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);

      foreach (var config in configs)
      {
        // Each file is opened with its own provider that is disposed after reading. Files whose
        // Get returns false are left out of the combo, and Path is set to the scanned file path.
        using (var db = new DatabaseProvider(config))
        {
          // Load profile from file
          var profile = new ArchiveMultipleConfig(config);
          if (profile.Get(db))
          {
            profile.Path = config;
            cbxProfile.Items.Add(profile);
          }
        }
      }

      // Check range
      if ((Profile >= cbxProfile.Items.Count) && (cbxProfile.Items.Count == 0))
      {
        // With no profiles the index becomes -1, so the SelectedIndex assignment below clears the
        // selection.
        Profile = -1;
      }
      // An out-of-range index falls back to the first profile when there are any: Profile 5 with 2
      // items becomes 0.
      if ((Profile >= cbxProfile.Items.Count) || (Profile < 0))
      {
        if (cbxProfile.Items.Count > 0)
        {
          Profile = 0;
        }
      }

      // Assigning SelectedIndex can raise the combo box's SelectedIndexChanged event.
      cbxProfile.SelectedIndex = Profile;
      if (cbxProfile.SelectedItem is ArchiveMultipleConfig)
      {
        // With nothing selected SetDatabase is not called, so DbConnection keeps whatever it
        // pointed to before.
        SetDatabase(((ArchiveMultipleConfig)cbxProfile.SelectedItem).Path);
      }
    }

    /// <summary>
    /// tid and did name the trend and datapoint whose row is reselected and scrolled into view
    /// after the rebuild. The defaults of 0 select a row only if both ids are 0.
    /// </summary>
    private void UpdateProfileTrend(Int32 tid = 0, Int32 did = 0)
    {
      Init = true;
      ListViewItem selected = null;
      lvProfile.Items.Clear();

      // With no database open the list stays empty.
      if (!ReferenceEquals(DbConnection, null))
      {
        lvProfile.BeginUpdate();
        var trends = ArchiveMultipleTrend.GetAll(DbConnection);
        foreach (var trend in trends)
        {
          var updatedItem = UpdateProfileTrend(trend, tid, did);

          // If several rows match, the last one returned wins.
          if (!ReferenceEquals(updatedItem, null))
          {
            selected = updatedItem;
          }
        }

        lvProfile.EndUpdate();
      }

      if (!ReferenceEquals(selected, null))
      {
        selected.EnsureVisible();
        selected.Selected = true;
      }

      Init = false;
    }

    /// <summary>
    /// Each datapoint of the trend gets one row. The first datapoint shares the trend's row, which
    /// carries the trend as Tag, its checked state and the trend settings. Later datapoints get
    /// rows tagged with the datapoint and no state image. A trend without datapoints adds no row.
    /// The matching row for tid/did is returned, or null.
    /// </summary>
    private ListViewItem UpdateProfileTrend(ArchiveMultipleTrend amt, Int32 tid = 0, Int32 did = 0)
    {
      ListViewItem selected = null;
      var first = true;
      short sequence = 0;

      var datapoints = ArchiveMultipleDatapoint.GetByTrend(DbConnection, amt.Id);
      foreach (var datapoint in datapoints)
      {
        datapoint.Trend = amt;
        var oid = datapoint.ObjectId;

        // When default instance data exists, the id is rebuilt with a readable name before it is
        // displayed.
        if (oid.Valid && !ReferenceEquals(ObjectInstanceDataDefault, null))
        {
          oid = new ObjectId(oid, ObjectInstanceDataDefault.BuildName(oid));
        }

        if (first)
        {
          var item = new ListViewItem(amt.Name)
          {
            Name = amt.Name,
            Tag = amt,
            StateImageIndex = amt.ItemChecked ? 1 : 0,
          };

          amt.First = datapoint;

          if (oid.Valid)
          {
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, datapoint.Description ?? "-"));
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, oid.BuildNoMember()));
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ObjectId.Build(oid.MemberId)));
          }
          else
          {
            item.SubItems.Add("-");
            item.SubItems.Add("-");
            item.SubItems.Add("-");
          }

          // The bool is turned into 0 or 1 and the enum name for that value is shown.
          item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Enum.GetName(typeof(ArchiveBufferUpdateMethodEnum), amt.StoreApproach ? 1 : 0)));
          item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Enum.GetName(typeof(ArchiveMultipleUpdateMethod), amt.UpdateMethod ? 1 : 0)));
          item.SubItems.Add(new ListViewItem.ListViewSubItem(item, amt.IntervalTime.ToString()));
          // Strings.EngineeringUnit is a comma-separated list read with an offset of one, so an
          // EngineeringUnit of -1 shows the first entry and 0 the second. An index past the end
          // throws.
          item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Strings.EngineeringUnit.Split(',')[amt.EngineeringUnit + 1]));
          // Stored values are counted once per trend, on its first row only.
          var values = ArchiveMultipleTrendValue.CountOfValues(DbConnection, amt.Id);
          item.SubItems.Add(new ListViewItem.ListViewSubItem(item, values.ToString(CultureInfo.InvariantCulture)));

          lvProfile.Items.Add(item);

          if (amt.Id == tid && datapoint.Id == did)
          {
            selected = item;
          }

          first = false;
        }
        else
        {
          var item = new ListViewItem
            {
              Name = datapoint.Description,
              Tag = datapoint,
              StateImageIndex = -1,
            };

          if (oid.Valid)
          {
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, datapoint.Description ?? "-"));
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, oid.BuildNoMember()));
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ObjectId.Build(oid.MemberId)));
          }
          else
          {
            item.SubItems.Add("-");
            item.SubItems.Add("-");
            item.SubItems.Add("-");
          }

          lvProfile.Items.Add(item);
          if (amt.Id == tid && datapoint.Id == did)
          {
            selected = item;
          }
        }

        // Recalc index
        if (datapoint.TrendIndex != sequence)
        {
          datapoint.TrendIndex = sequence;
          datapoint.Update(DbConnection);
        }

        sequence++;
      }

      return selected;
    }

    private void UpdateTargetData()
    {
      // Offline there is no archive to read, so the target list is left untouched.
      if (!Online)
      {
        return;
      }

      try
      {
        _UpdateTargetData();

        // EraseDone runs only when the check-all button is disabled.
        if (tsbTargetCheckAll.Enabled == false)
        {
          EraseDone();
        }
      }
      catch (Exception x)
      {
        // Any failure is logged instead of being thrown to the caller.
        _log.WriteLog(String.Format("Cannot UpdateTargetData, {0} !", x.Message), LogLevel.Error, Text);
      }
    }

    /// <summary>
    /// Rebuilds lvTarget from the archive's live configuration and unchecks the check-all button.
    /// The list is enabled only when the archive is not busy, Percentage is above 0 and the
    /// multiple state is Stop, Ready or Running. Otherwise it is disabled and left empty.
    /// </summary>
    private void _UpdateTargetData()
    {
      Init = true;
      lvTarget.Items.Clear();
      tsbTargetCheckAll.Checked = false;

      var cfg = _archive.GetConfiguration();
      var state = (ArchiveMultipleState)cfg.MultipleState;

      if (!cfg.IsBusy() && cfg.Percentage > 0)
      {
        // Check multiple state
        if (state == ArchiveMultipleState.Stop || state == ArchiveMultipleState.Ready || state == ArchiveMultipleState.Running)
        {
          lvTarget.Enabled = true;

          var setUnit = GetCurrentEngUnit();
          var obj = cfg.MultipleObjects;
          // The current unit code is cast to the COM unit enum so the configuration is returned in
          // that unit system.
          var tcfgs = _archive.GetTrendConfiguration(ref obj, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)setUnit);
          lvTarget.BeginUpdate();
          // Trends with a TrendState of 0 or below are skipped.
          foreach (RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveTrendConfiguration tcfg in tcfgs.Cast<RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveTrendConfiguration>().Where(t => t.TrendState > 0))
          {
            var tid = new ObjectId(tcfg.TrendObject);
            var tname = _mapping.QueryObjectName(tid);

            // GetCurrentEngUnit runs again for each trend, which can mean one online member read
            // per trend.
            var amt = new ArchiveMultipleTrend(tname)
            {
              EngineeringUnit = GetCurrentEngUnit(),
              IntervalTime = (short)tcfg.Interval,
              UpdateMethod = tcfg.UpdateMethod,
              StoreApproach = tcfg.StoreApproach,
              ObjectType = tid.Type,
              ObjectUniqueId = tid.UniqueId
            };
            var first = true;

            // Show object references in trends
            var objrefs = ArchiveManager.ConvertObjects(tcfg.Objects);
            if (!ReferenceEquals(ObjectInstanceDataDefault, null))
            {
              objrefs = objrefs.Select(o => new ObjectId(o, ObjectInstanceDataDefault.BuildName(o))).ToList();
            }

            // Trend object references
            foreach (var dp in objrefs)
            {
              var dname = GetDatapointDescription(dp);

              var amd = new ArchiveMultipleDatapoint(dp)
                {
                  Trend = amt,
                  Description = dname,
                };

              if (first)
              {
                var item = new ListViewItem(amt.Name)
                {
                  Name = amt.Name,
                  Tag = amt,
                  StateImageIndex = 0,
                };

                amt.First = amd;

                // The value count spans the entry sequence range: first 10 and last 25 give 16. A
                // LastEntrySequence of 0 is taken as empty.
                var values = (tcfg.LastEntrySequence == 0) ? 0 : tcfg.LastEntrySequence - tcfg.FirstEntrySequence + 1;
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dname));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dp.BuildNoMember()));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ObjectId.Build(dp.MemberId)));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Enum.GetName(typeof(ArchiveBufferUpdateMethodEnum), amt.StoreApproach ? 1 : 0)));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Enum.GetName(typeof(ArchiveMultipleUpdateMethod), amt.UpdateMethod ? 1 : 0)));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ConvertString.ToString((float)tcfg.Interval)));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Enum.GetName(typeof(ArchiveTrendObjectStateEnum), (short)tcfg.TrendState)));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ConvertString.ToString((float)values)));

                lvTarget.Items.Add(item);
                first = false;
              }
              else
              {
                var item = new ListViewItem
                {
                  Name = dname,
                  Tag = amd,
                  StateImageIndex = -1,
                };

                // Secondary rows show object details only for valid ids whose type is below
                // UInt16.MaxValue; otherwise dashes are shown. The first row shows the details
                // unconditionally.
                if (dp.Valid && dp.Type < UInt16.MaxValue)
                {
                  item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dname));
                  item.SubItems.Add(new ListViewItem.ListViewSubItem(item, dp.BuildNoMember()));
                  item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ObjectId.Build(dp.MemberId)));
                }
                else
                {
                  item.SubItems.Add("-");
                  item.SubItems.Add("-");
                  item.SubItems.Add("-");
                }

                lvTarget.Items.Add(item);
              }
            }
          }
          lvTarget.EndUpdate();
          // The COM collection of trend configurations is released once the list has been built.
          if (Marshal.IsComObject(tcfgs)) Marshal.FinalReleaseComObject(tcfgs);
        }
        else
        {
          lvTarget.Enabled = false;
        }
      }
      else
      {
        lvTarget.Enabled = false;
      }

      // The configuration COM object is released on every path that completes without an
      // exception.
      Marshal.FinalReleaseComObject(cfg);
      Init = false;
    }

    private string GetDatapointDescription(ObjectId obj)
    {
      // An invalid id yields "-". A valid one yields the object name, and when that name is not
      // blank, a colon and the member name are appended.
      var description = "-";

      if (obj.Valid)
      {
        description = _mapping.QueryObjectName(obj);
        if (!string.IsNullOrWhiteSpace(description))
        {
          description += ":" + _mapping.QueryMemberName(obj.Type, obj.MemberId);
        }
      }

      return description;
    }

    private bool GetDatapointUpdateMethod(UInt16 objectType, UInt16 memberId)
    {
      MemberDescription retDesc = ObjectTypeDescription.Get(objectType, memberId);
      // True only when a member description exists and its CovType is Valid.
      return (!object.ReferenceEquals(retDesc, null) && retDesc.CovType == CovType.Valid);
    }

    /// <summary>
    /// Returns the unit code to use. Default becomes Metric. Enable reads a bool from the EngUnitId
    /// object, using the object handler when online and instance data when offline: true gives
    /// Imperial and false gives Metric. If the value is not a bool, Enable is returned as is. Any
    /// other setting is returned unchanged.
    /// </summary>
    private Int16 GetCurrentEngUnit()
    {
      // Refresh unit type - case if getting dispatch from online...
      var eng = (EngUnit)EngineeringUnit;

      switch (eng)
      {
        case EngUnit.Default:
          eng = EngUnit.Metric;
          break;
        case EngUnit.Enable:
          {
            // Is online ?
            object value = null;
            if (Online)
            {
              object actT = null;
              value = _obh.ReadMember(EngUnitId, -1, ref actT);
              // The read state returned by ReadMember is passed to _info.ErrorFromState.
              _info.ErrorFromState(Convert.ToInt32(actT), Language);
            }
            // Is offline ?
            else
            {
              var id = new ObjectId(EngUnitId);
              var obj = ObjectInstanceData.Get(id);
              if (!object.ReferenceEquals(obj, null))
              {
                value = obj.Value;
              }
            }

            if (value is bool)
            {
              var metric = (bool)value;
              eng = (metric ? EngUnit.Imperial : EngUnit.Metric);
            }
          }
          break;
      }

      return (short)eng;
    }

    private string GetDatapointDimension(ObjectId objectId)
    {
      var dimension = "-";

      try
      {
        MemberInstanceData data = null;
        // Use core library if online
        if (Online && (EngUnit)EngineeringUnit == EngUnit.Enable)
        {
          object missing = System.Reflection.Missing.Value;
          var choose = _obh.ReadDataPropertyMember(objectId.ToString(), -1, -1, 0, default(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t), ref missing);
          data = RainbowComponents.Functions.CreateMemberInstanceData(choose);
          // The COM result is released once its data has been copied into a MemberInstanceData.
          if (Marshal.IsComObject(choose)) Marshal.FinalReleaseComObject(choose);
        }
        // Use DP db table if offline
        else
        {
          if (!ReferenceEquals(null, ObjectInstanceData))
          {
            data = ObjectInstanceData.Get(objectId);
          }
        }

        // If have DP data and the type is enum, show text value
        if (!ReferenceEquals(null, data))
        {
          // Only enumerated members (EnumType 1) get a text. Everything else, and any failure,
          // keeps "-".
          if (data.EnumType == 1)
          {
            dimension = data.EnumText;
          }
        }
      }
      catch (Exception x)
      {
        _log.WriteLog(String.Format("Cannot determine dimension: DP={0}, {1} !", objectId, x.Message), LogLevel.Error, Text);
      }

      return dimension;
    }

    /// <summary>
    /// Sends one trend and its datapoint ids to the archive under a wait cursor, which is restored
    /// in finally. Only COMException is caught and logged, so other exceptions reach the caller.
    /// </summary>
    private void SetTrendConfiguration(ArchiveMultipleTrend mt, IEnumerable<ObjectId> objs)
    {
      var old = Cursor.Current;
      var id = ObjectId.Build(mt.ObjectType, mt.ObjectUniqueId);

      try
      {
        Cursor.Current = Cursors.WaitCursor;

        // The ids are built into strings and boxed as an object array, because the archive call
        // takes the list by reference as an object.
        object dps = objs.Select(o => o.Build()).Cast<object>().ToArray();
        _archive.SetTrendConfiguration(id, ref dps, mt.StoreApproach, mt.UpdateMethod, mt.IntervalTime, mt.Cov, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)mt.EngineeringUnit);
      }
      catch (COMException x)
      {
        _log.WriteLog(String.Format("Cannot set trend '{0}' ({1}). Error={2}.", mt.Name, id, x.Message), LogLevel.Error, Text);
      }
      finally
      {
        Cursor.Current = old;
      }
    }

    #endregion
  }
}
