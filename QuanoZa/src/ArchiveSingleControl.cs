#region "Using directives"

// Standard directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Windows.Forms;

// Additional system directives
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.Serialization.Formatters.Soap;
using System.Reflection;
using Microsoft.Win32;

// Third-Party tools
using ICSharpCode.SharpZipLib.Zip;
using ListViewEx;

// RAINBOW specific directives
using RainbowComponents;
using RainbowConfig;
using EvveDex;
using TrView20Lib;
using RAINBOWOBJECTHANDLERSRVLib;
using static EvveDex.Objects;
using System.Xml.Serialization;

using RESULT = EVVEDEXMANAGERSRVLib.RESULT_TYPES_t;
using System.Security.Cryptography;

#endregion "Using directives"

namespace QuanoZa
{
    /// <summary>
    /// User Control for RainbowArchive
    /// </summary>
    internal sealed partial class ArchiveSingleControl : UserControl, IModifiable
    {
        #region "Methods"

        #region "Internal use"

        /// <summary>
        /// Releases the database provider.
        /// </summary>
        private void ReleaseDatabase()
        {
            // The connection is closed and disposed only when one exists, but both references are
            // cleared in every case, so the viewer is never left holding a disposed connection.
            if (!ReferenceEquals(this.DbConnection, null))
            {
                this.DbConnection.Close();
                this.DbConnection.Dispose();
            }

            this.DbConnection = null;
            this._viewer.DbConnection = null;
        }

        /// <summary>
        /// Sets the columns.
        /// </summary>
        /// <param name="widths">The widths.</param>
        private void SetColumns(string widths)
        {
            // Expects the format produced by GetColumns, "profileWidths|targetWidths": the first
            // part goes to lvProfile and the second to lvTarget. A string without '|' sets only
            // lvProfile, and an empty or null string changes nothing.
            if (!String.IsNullOrEmpty(widths))
            {
                string[] wds = widths.Split(new char[] { '|' });
                if (wds.Length > 0)
                {
                    this.lvProfile.ColumnWidths = wds[0];
                }

                if (wds.Length > 1)
                {
                    this.lvTarget.ColumnWidths = wds[1];
                }
            }
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <returns></returns>
        private string GetColumns()
        {
            // Joins both column width strings with '|' so that SetColumns can split them back in
            // the same order.
            return this.lvProfile.ColumnWidths + '|' + this.lvTarget.ColumnWidths;
        }

        /// <summary>
        /// Fills in the derived fields of a datapoint that has no database row yet and then inserts
        /// it under the given configuration id. The dimension is resolved first because the Y scale
        /// lookup is keyed by it, and Insert runs last so the row is written with every field set.
        /// </summary>
        private void CreateNewDatapoint(ArchiveDatapoint adp, int iIdConfig)
        {
            // Get dimension
            adp.Dimension = this.GetDatapointDimension(adp.ObjectId);

            // Get EngUnit
            adp.EngineeringUnit = this.GetCurrentEngUnit();

            // Determine YScale from list
            adp.YScale = this.GetYScaleForDatapoint(adp.Dimension);

            adp.Insert(this.DbConnection, iIdConfig);
        }

        private void StartReadItems(string id, string sep)
        {
            // Reads start only while the download button is enabled; otherwise the call does
            // nothing.
            if (!this.tsbTargetDownloadConfig.Enabled)
            {
                return;
            }

            // ReadStarted runs before the request is sent, and the date range and granularity are
            // taken from the current UI values at that moment.
            this.ReadStarted();
            DateTime startDate, endDate;
            this.GetStartAndEndDate(out startDate, out endDate);
            // The explicit cast throws InvalidCastException if the archive object does not
            // implement IRainbowArchive4.
            var noindex = (IRainbowArchive4)this._archive;
            noindex.ReadValues2(id, sep, startDate, endDate, ConvertString.ToInt16(this.txtGranularity.Text, 0));
        }

        private static bool CheckTimerRead()
        {
            var onlyOnce = false;
            // Returns true only when the registry key exists and EnableArchiveRead is stored as an
            // int with a non-zero value. A missing key, a missing value or a value of another type
            // all give false.
            var key = Registry.LocalMachine.OpenSubKey(@"Software\GARRITRO\QuanoZa");
            if (key != null)
            {
                var tmp = key.GetValue("EnableArchiveRead");
                if ((tmp != null) && (tmp is int))
                {
                    var value = Convert.ToUInt32(tmp);
                    onlyOnce = (value != 0U);
                }
            }

            return onlyOnce;
        }

        /// <summary>
        /// Updates the timer read.
        /// </summary>
        private void UpdateTimerRead()
        {
            // The timer is switched off first, so it stays off while offline or when the interval
            // text is not a positive whole number.
            timerRead.Enabled = false;
            if (this._online)
            {
                var t = 0;
                if (ConvertString.ToInt32(this.txtRead.Text, ref t) && t > 0)
                {
                    // The text field holds minutes and Interval takes milliseconds, so an entry of
                    // 5 gives 5 * 60000 = 300000.
                    this.timerRead.Interval = t * 60000;
                    this.timerRead.Enabled = true;
                }
            }
        }

        private void ReadArchiveItems()
        {
            // Reading is possible only while online and while the download button is enabled.
            if (!this._online || !this.tsbTargetDownloadConfig.Enabled)
            {
                return;
            }

            var sb = new StringBuilder();
            ArchiveConfig c;
            // Only checked rows of lvTarget are used, and their Tag holds the ArchiveDatapoint
            // that was built by ReadTargetData.
            foreach (var adp in this.lvTarget.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.Tag as ArchiveDatapoint))
            {
                // CheckProfile is called for each datapoint, and its Id becomes the configuration
                // id for any datapoint row created here.
                c = this.CheckProfile();

                // A datapoint that is not yet stored in the profile database gets its row created
                // before its values are requested.
                if (!adp.CheckObjectId(this.DbConnection))
                {
                    this.CreateNewDatapoint(adp, c.Id);
                }

                // Build parameter for ReadValues
                if (sb.Length > 0)
                {
                    // "|;"[0] is '|', which separates one datapoint from the next, and "|;"[1] is
                    // ';', which separates the id from the engineering unit. Two datapoints give
                    // "id1;unit1|id2;unit2", and StartReadItems passes the same "|;" on as the
                    // separator.
                    sb.Append("|;"[0]);
                }

                sb.Append(adp.ObjectId.Build() + "|;"[1] + adp.EngineeringUnit.ToString(CultureInfo.InvariantCulture));
            }

            // The profile list and the trend scales are refreshed before the read starts, so rows
            // and Y scales created in the loop are shown.
            this.UpdateProfileDatapoint();
            this.UpdateTrendScales();
            // No read is started when no row is checked.
            if (sb.Length > 0)
            {
                this.StartReadItems(sb.ToString(), "|;");
            }
        }

        /// <summary>
        /// Works like ReadArchiveItems but takes the selected rows rather than the checked ones.
        /// </summary>
        private void ReadSelectedArchiveItems()
        {
            if (!this._online || !this.tsbTargetDownloadConfig.Enabled)
            {
                return;
            }

            var sb = new StringBuilder();
            ArchiveConfig c;
            foreach (var adp in this.lvTarget.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as ArchiveDatapoint))
            {
                c = this.CheckProfile();

                if (!adp.CheckObjectId(this.DbConnection))
                {
                    this.CreateNewDatapoint(adp, c.Id);
                }

                // Build parameter for ReadValues
                if (sb.Length > 0)
                {
                    sb.Append("|;"[0]);
                }

                sb.Append(adp.ObjectId.Build() + "|;"[1] + adp.EngineeringUnit.ToString(CultureInfo.InvariantCulture));
            }

            this.UpdateProfileDatapoint();
            this.UpdateTrendScales();
            // Unlike ReadArchiveItems, StartReadItems is called even when nothing is selected, and
            // then it receives an empty id string.
            this.StartReadItems(sb.ToString(), "|;");
        }

        private string CreateNewYScaleDescription()
        {
            string yNew;
            // Create new YScale;
            // - calculate next free yScale number
            var count = 0;
            // Tries "YScale0", "YScale1" and so on until CheckDescription returns false for a
            // name. If YScale0 and YScale1 are already stored, the result is "YScale2".
            do
            {
                yNew = "YScale" + count.ToString(CultureInfo.InvariantCulture);
                count++;
            }
            while (TrendYScale.CheckDescription(this.DbConnection, yNew));
            return yNew;
        }

        private TrendYScale GetYScaleForDatapoint(string strDim)
        {
            TrendYScale yNew;
            // Loops until a Y scale for the dimension is found in the database. When none is
            // found, a new one is inserted and the next pass loads it back, so the returned object
            // always comes from GetByDimension.
            while (true)
            {
                // Create scale
                yNew = new TrendYScale { dimension = strDim };
                // Check, if yScale for this dimension exists
                if (yNew.GetByDimension(this.DbConnection))
                {
                    return yNew;
                }
                yNew.description = CreateNewYScaleDescription();
                // Picks the first enumYScaleNumber value for which CheckNumber returns false. When
                // every number is taken, yScaleNumber keeps the value it was created with.
                foreach (var scaleNumber in Enum.GetValues(typeof(enumYScaleNumber)).Cast<enumYScaleNumber>().Where(scaleNumber => !TrendYScale.CheckNumber(this.DbConnection, scaleNumber)))
                {
                    yNew.yScaleNumber = scaleNumber;
                    break;
                }

                yNew.Insert(this.DbConnection);
            }
        }

        /// <summary>
        /// Registers the archive datapoints.
        /// </summary>
        /// <param name="iId">The i id.</param>
        /// <returns></returns>
        private bool RegisterArchiveDatapoints(int iId)
        {
            // Returns false when the datapoint id is not found, or when loading or registering
            // throws; an exception is logged as a warning and is not passed on.
            bool success = false;
            var adp = new ArchiveDatapoint();
            try
            {
                adp.Id = iId;
                if (adp.GetById(this.DbConnection))
                {
                    var noindex = (IRainbowArchive4)this._archive;
                    // Convert.ToBoolean maps an enum value of 0 to false and any other value to
                    // true, which is the reverse of how ReadTargetData turns the archive's
                    // booleans into 1 or 0. The second argument is always -1.
                    noindex.Register2(adp.ObjectId.Build(), -1, Convert.ToBoolean(adp.UpdateMethod), adp.Cov, (int)adp.AutoStoreCycle,
                                     Convert.ToBoolean(adp.BufferUpdateMethod));
                    success = true;
                }
            }
            catch (Exception ex)
            {
                this._log.WriteLog("Cannot register archive datapoint '" + adp.Description + "', err=" + ex.Message + " !", LogLevel.Warn, this.Text);
            }

            return success;
        }

        /// <summary>
        /// Starts the unregister datapoints.
        /// </summary>
        /// <param name="datapointsToUnregister">The datapoints to unregister.</param>
        private void StartUnregisterDatapoints(ICollection<ArchiveDatapoint> datapointsToUnregister)
        {
            // An empty list returns at once and leaves the UI unchanged.
            if (datapointsToUnregister.Count <= 0)
            {
                return;
            }
            if (this._vvs8)
            {
                Cursor.Current = Cursors.WaitCursor;
            }

            // Shows the marquee progress bar and Cancel button and locks the target toolbar,
            // context menu and list, and then hands the list to bgwDelete as its argument, so the
            // unregistering runs off the UI thread.
            this.tsbTargetCancel.Visible = true;
            this.prbTarget.Visible = true;
            this.prbTarget.Style = ProgressBarStyle.Marquee;
            this.prbTarget.MarqueeAnimationSpeed = WaitRegister;
            this.EnableTargetControls(false); // Deactivate other Toolstrip-Buttons
            this.ctxTarget.Enabled = false;
            this.lvTarget.Enabled = false; // block LV too
            this.bgwDelete.RunWorkerAsync(datapointsToUnregister);
        }

        private MDT_DATATYPES GetMemberDatatype(ushort objectType, ushort memberId)
        {
            // byte.MaxValue (255) is returned when there is no type description or the member is
            // not found.
            var dt = (MDT_DATATYPES)byte.MaxValue;
            if (!ReferenceEquals(this.ObjectTypeDescription, null))
            {
                MemberDescription md = this.ObjectTypeDescription.Get(objectType, memberId);
                if (!ReferenceEquals(md, null))
                {
                    dt = md.GetEnumDataType();
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds the text in this order. An invalid id gives an empty string. Otherwise the stored
        /// description is used when a database is open and has the datapoint; failing that, the
        /// text becomes "objectName:memberName" from the mapping, or stays empty when no object
        /// name is found. An optional name is then appended, so "Pump:Value" with name "Trend 1"
        /// gives "Pump:Value (Trend 1)", and an empty text gives " (Trend 1)".
        /// </summary>
        private string GetDatapointDescription(ObjectId objectId, string name = null)
        {
            string text = string.Empty;
            if (!ObjectId.IsValid(objectId))
            {
                return text;
            }

            var archPoint = new ArchiveDatapoint(objectId);
            if (!ReferenceEquals(this.DbConnection, null) && archPoint.GetByObjectId(this.DbConnection))
            {
                text = archPoint.Description;
            }

            if (String.IsNullOrEmpty(text))
            {
                text = this._mapping.QueryObjectName(objectId, true);
                if (String.IsNullOrWhiteSpace(text))
                {
                    text = string.Empty;
                }
                else
                {
                    text = text + ":" + this._mapping.QueryMemberName(archPoint.ObjectType, archPoint.MemberId);
                }
            }

            if (!String.IsNullOrEmpty(name))
            {
                text = text + " (" + name + ")";
            }

            return text;
        }

        private ArchiveUpdateMethodEnum GetDatapointUpdateMethod(ushort objectType, ushort memberId)
        {
            // Cov is the default; Cycle is chosen only when the member description exists and its
            // CovType is Cycle.
            var updateMethod = ArchiveUpdateMethodEnum.Cov;
            MemberDescription md;
            if (!ReferenceEquals(ObjectTypeDescription, null) && !ReferenceEquals((md = ObjectTypeDescription.Get(objectType, memberId)), null) && md.CovType == CovType.Cycle)
            {
                updateMethod = ArchiveUpdateMethodEnum.Cycle;
            }

            return updateMethod;
        }

        private sbyte GetCurrentEngUnit()
        {
            // The EngineeringUnit setting is mapped as follows: Default becomes Metric, Enable is
            // resolved from the EngUnitId member, and any other value is returned unchanged, cast
            // to sbyte.
            EngUnit value = (EngUnit)EngineeringUnit;
            switch (value)
            {
                case EngUnit.Default:
                    // Get current Metric from VVS...
                    value = EngUnit.Metric;
                    break;

                case EngUnit.Enable:
                    object obj = null;
                    // Online, the member is read from the device and any error is passed to _info.
                    // Offline, the cached instance data for EngUnitId is used.
                    if (this._online)
                    {
                        object err = null;
                        obj = this._obh.ReadMember(EngUnitId, -1, ref err);
                        this._info.ErrorFromState(Convert.ToInt32(err), Language);
                    }
                    else
                    {
                        var objData = ObjectInstanceData.Get(new ObjectId(EngUnitId, -1));
                        if (!ReferenceEquals(objData, null))
                        {
                            obj = objData.Value;
                        }
                    }

                    // Only a boolean result decides the unit, with true for Imperial and false for
                    // Metric; any other result leaves the value as Enable.
                    if (obj is bool)
                    {
                        var imp = (bool)obj;
                        value = imp ? EngUnit.Imperial : EngUnit.Metric;
                    }
                    break;
            }

            return (sbyte)value;
        }

        private ObjectInstanceData ReadObject(ObjectId objectId)
        {
            // No object is read when there is no type description, because its Unmanaged handle is
            // needed for the read.
            if (ReferenceEquals(this.ObjectTypeDescription, null))
            {
                return null;
            }
            object err = null;
            object unmanaged = this.ObjectTypeDescription.Unmanaged;
            // The read uses the current language, security level and unit system, and any error
            // code is reported through _info before the result is checked.
            var insData = this._obh.ReadObjectSecurity(objectId.Build(), false, Language, ref unmanaged,
                              SecurityLevel, (RainbowUnitSystemType_t)this.EngineeringUnit, ref err) as
                          IRainbowObjectInstanceDataCollection2;
            this._info.ErrorFromState(Convert.ToInt32(err), Language);
            // A failed read or cast gives null, and then no instance data is returned.
            if (ReferenceEquals(insData, null))
            {
                return null;
            }
            // The instance data list is wrapped in an ObjectInstanceData before the COM collection
            // is released, so the returned object does not depend on insData.
            var list = insData.GetObjectInstanceData();
            var objInst = new ObjectInstanceData(list);
            if (!ReferenceEquals(insData, null))
            {
                if (Marshal.IsComObject(insData)) Marshal.FinalReleaseComObject(insData);
            }

            return objInst;
        }

        private string GetDatapointDimension(ObjectId objectId)
        {
            // "-" is returned when no dimension can be found or when an error occurs.
            var dimension = "-";
            try
            {
                MemberInstanceData mid = null;
                // When online with EngineeringUnit 1, the property member is read from the device;
                // in all other cases the cached ObjectInstanceData is used when it exists.
                if (this.Online && this.EngineeringUnit == 1)
                { // metric
                    RainbowMemberInstanceData prop;
                    object unmanaged = Missing.Value;
                    prop = this._obh.ReadDataPropertyMember(objectId.ToString(), -1, -1, 0, 0, ref unmanaged);
                    mid = prop.CreateMemberInstanceData();
                    if (Marshal.IsComObject(prop)) Marshal.FinalReleaseComObject(prop);
                }
                else if (!ReferenceEquals(null, this.ObjectInstanceData))
                {
                    mid = this.ObjectInstanceData.Get(objectId);
                }

                // The text is used only when the member reports that it is a dimension; otherwise
                // "-" is kept.
                if (!ReferenceEquals(null, mid) && mid.IsDimension())
                {
                    dimension = mid.EnumText;
                }
            }
            catch (Exception ex)
            {
                this._log.WriteLog("Cannot determine dimension: DP=" + objectId + ", " + ex.Message + " !", LogLevel.Error, this.Text);
            }

            return dimension;
        }

        /// <summary>
        /// Gets the trend object name.
        /// </summary>
        /// <returns></returns>
        private SortedList<ObjectId, string> InitTrendObjectName()
        {
            // Maps the datapoint each enabled trend object records to that trend object's label,
            // and ReadTargetData uses it to name archive entries.
            var result = new SortedList<ObjectId, string>();
            try
            {
                // The trend object count stays -1 when the online read fails or no offline data is
                // found, and then the result is empty.
                var count = -1;
                if (this._online)
                {
                    object errorCode = 0, obj;
                    obj = this._obh.ReadMemberSecurity(ObjectIdNumberOfArchive, -1, SecurityLevel, (RainbowUnitSystemType_t)this.EngineeringUnit, ref errorCode);
                    var error = Convert.ToInt32(errorCode);
                    if (error == (int)RESULT.RAINBOW_OK)
                    {
                        count = Convert.ToInt32(obj);
                    }
                }
                else
                {
                    var objData = ObjectInstanceData.Get(new ObjectId(ObjectIdNumberOfArchive, -1));
                    if (!ReferenceEquals(objData, null))
                    {
                        count = Convert.ToInt32(objData.Value);
                    }
                }

                if (count > 0)
                {
                    result.Capacity = count; // reserve memory
                    // Trend objects are numbered from 1 up to the count and their ids are formed
                    // with ObjectIdTrendFmt.
                    for (var i = 1; i <= count; i++)
                    {
                        var ido = new ObjectId(string.Format(ObjectIdTrendFmt, i), -1);
                        var objData = this.ReadObject(ido);
                        if (!ReferenceEquals(objData, null))
                        {
                            var dataTmp = objData.Get(new ObjectId(ido, (ushort)MemberIds.ENABLE));
                            // ignore, if not enabled
                            var enable = !ReferenceEquals(dataTmp, null) && Convert.ToBoolean(dataTmp.Value);
                            // A trend object is skipped if it is disabled, if its object type is
                            // 0, or if its instance number is 0. A missing member reads as 0 for
                            // type, instance and member id.
                            if (enable)
                            {
                                dataTmp = objData.Get(new ObjectId(ido, (ushort)MemberIds.OBJECT_INDENTIFIER_OBJECT_TYPE));
                                var objectType = ReferenceEquals(dataTmp, null) ? (ushort)0 : Convert.ToUInt16(dataTmp.Value);
                                // ignore, if not valid object type
                                if (objectType > 0)
                                {
                                    dataTmp = objData.Get(new ObjectId(ido, (ushort)MemberIds.OBJECT_INDENTIFIER_INSTANCE_NUMBER));
                                    var instance = ReferenceEquals(dataTmp, null) ? 0U : EvveDex.Functions.Int2Uint(dataTmp.Value);
                                    // ignore, if not valid instance
                                    if (instance > 0)
                                    {
                                        dataTmp = objData.Get(new ObjectId(ido, (ushort)MemberIds.OBJECT_INDENTIFIER_MEMBER_ID));
                                        var memberId = ReferenceEquals(dataTmp, null) ? (ushort)0 : Convert.ToUInt16(dataTmp.Value);
                                        // The key is the datapoint that the trend records, built
                                        // from its type, instance and member id, rather than the
                                        // trend object's own id.
                                        var key = new ObjectId(objectType, instance, memberId);
                                        var name = string.Empty;
                                        var tmpId = new ObjectId(ido, (ushort)MemberIds.LABEL);
                                        dataTmp = objData.Get(tmpId);
                                        if (!ReferenceEquals(dataTmp, null))
                                        {
                                            name = dataTmp.Value.ToString();
                                            // An empty label is replaced by the default instance
                                            // data label for the same member id.
                                            if (string.IsNullOrEmpty(name))
                                            {
                                                // Maybe we didn't get Label values, because we weren't online. So read default value!
                                                dataTmp = this.ObjectInstanceDataDefault.Get(tmpId);
                                                if (!ReferenceEquals(dataTmp, null))
                                                {
                                                    name = dataTmp.Value.ToString();
                                                }
                                            }
                                        }
                                        // SortedList.Add throws on a duplicate key. The outer
                                        // catch then logs the error and ends the scan, and the
                                        // entries gathered so far are returned.
                                        result.Add(key, name);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this._log.WriteLog("Cannot init trend object name: " + ex.Message + " !", LogLevel.Error, this.Text);
            }

            return result;
        }

        /// <summary>
        /// Gets the engineering unit.
        /// </summary>
        /// <param name="objMemId">The object member id.</param>
        /// <returns></returns>
        private sbyte GetDatapointEngUnit(ObjectId objMemId)
        {
            // Returns -1 when there is no open database or the id is invalid. Otherwise it returns
            // the stored unit of a known datapoint, or the current unit for a new one.
            sbyte result = -1;

            if (!ReferenceEquals(this.DbConnection, null) && ObjectId.IsValid(objMemId))
            {
                var adp = new ArchiveDatapoint(objMemId);
                result = adp.GetByObjectId(this.DbConnection) ? adp.EngineeringUnit : this.GetCurrentEngUnit();
            }

            return result;
        }

        private void UpdateProfile()
        {
            this.cbxProfile.Items.Clear();
            this.cbxProfile.Text = string.Empty;
            // Each ArchiveConfig*.sdf file in the input directory is opened in turn, and only
            // files that hold a configuration row are listed, each with its file path recorded.
            var sa = Directory.GetFiles(this._inputDir, string.Format("ArchiveConfig{0}.sdf", "*"));
            if (sa.Length > 0)
            {
                foreach (var file in sa)
                {
                    using (var dbConnection = new DatabaseProvider(file))
                    {
                        var ac = new ArchiveConfig();
                        if (ac.Get(dbConnection))
                        {
                            ac.Path = file;
                            this.cbxProfile.Items.Add(ac);
                        }
                    }
                }
            }

            // Profile is normalised against the list: with no profiles it becomes -1, and with
            // profiles it is reset to 0 when out of range, so index 3 with two profiles becomes 0.
            if (this.Profile >= this.cbxProfile.Items.Count && this.cbxProfile.Items.Count == 0)
            {
                this.Profile = -1;
            }

            if (this.Profile >= this.cbxProfile.Items.Count || this.Profile < 0)
            {
                if (this.cbxProfile.Items.Count > 0)
                {
                    this.Profile = 0; // autoselect, because it is the only one available
                }
            }

            // Selecting a valid profile also makes it the current Configuration and switches the
            // database connection to its file.
            if (this.Profile >= 0 && this.Profile < this.cbxProfile.Items.Count)
            {
                this.cbxProfile.SelectedIndex = this.Profile;
                var config = this.cbxProfile.SelectedItem as ArchiveConfig;
                if (!ReferenceEquals(config, null))
                {
                    this.Configuration = config;
                    this.SetDatabase(config.Path);
                }
            }
        }

        private void UpdateProfileDatapoint()
        {
            // Init stays true while the list is rebuilt and is reset at the end.
            this.Init = true;
            this.lvProfile.Items.Clear();
            if (!ReferenceEquals(this.DbConnection, null))
            {
                var datapoints = ArchiveDatapoint.GetAll(this.DbConnection);
                this.lvProfile.BeginUpdate();
                foreach (ArchiveDatapoint adp in datapoints)
                {
                    // Unlike lvTarget, whose Tag holds the ArchiveDatapoint object, the Tag of
                    // each row here holds only the datapoint's database Id.
                    var lvitem = new ListViewItem(adp.Description) { Tag = adp.Id, Checked = adp.ItemChecked };
                    // Add nice names
                    var objMemId = adp.ObjectId;
                    // Update objectId, if defaults for it are available
                    if (objMemId.Valid && !ReferenceEquals(this.ObjectInstanceDataDefault, null))
                    {
                        // When default instance data is available, the object id is rebuilt with a
                        // display name from it, and that name is shown in the object and member
                        // columns.
                        objMemId = new ObjectId(objMemId, this.ObjectInstanceDataDefault.BuildName(objMemId));
                    }

                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, objMemId.BuildNoMember()));
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, ObjectId.Build(objMemId.MemberId)));
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, adp.UpdateMethod.ToString()));
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, adp.BufferUpdateMethod.ToString()));
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, ConvertString.ToString(adp.Cov)));
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, ConvertString.ToString(adp.AutoStoreCycle)));
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, adp.Dimension));
                    // Strings.EngineeringUnit is a comma-separated list indexed by unit + 1, so
                    // the unit -1 maps to the first entry and 0 maps to the second.
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, Strings.EngineeringUnit.Split(',')[adp.EngineeringUnit + 1]));
                    // The value count is read from the database for each row, so each row costs
                    // one extra query.
                    var count = DatapointValue.CountOfValues(this.DbConnection, adp.Id);
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, count.ToString(CultureInfo.InvariantCulture)));
                    lvitem.SubItems.Add(new ListViewItem.ListViewSubItem(lvitem, adp.YScale.description));
                    this.lvProfile.Items.Add(lvitem);
                }

                this.lvProfile.EndUpdate();
            }

            this.Init = false;
        }

        private List<Tuple<ArchiveDatapoint, short, string>> ReadTargetData()
        {
            // Each tuple holds the datapoint, its trend state and a trend name. When multiple
            // archiving is supported the trend configuration is read from there; otherwise the
            // single archive's configuration string is used.
            var result = new List<Tuple<ArchiveDatapoint, short, string>>();
            if (this._archiveMultiple.IsSupported())
            {
                var archConfig = this._archiveMultiple.GetConfiguration();
                object singleObjects = archConfig.SingleObjects;
                var trConfig = this._archiveMultiple.GetTrendConfiguration(ref singleObjects, (RainbowUnitSystemType_t)this.EngineeringUnit);
                // The trend configuration collection is indexed from 1, and only entries with a
                // trend state above 0 are kept.
                for (var i = 1; i <= trConfig.Count; i++)
                {
                    var trConfigItem = trConfig[i];
                    var trState = trConfigItem.TrendState;
                    if (trState > 0)
                    {
                        var name = new ObjectId(trConfigItem.TrendObject);
                        var trName = this._mapping.QueryObjectName(name);

                        // Only the first of the trend item's objects is used as the datapoint.
                        var dataPoint = new ObjectId(trConfigItem.Objects.GetValue(0).ToString());
                        // Total is 0 when the last sequence is 0; otherwise the count is
                        // inclusive, so first 5 and last 14 give 14 - 5 + 1 = 10.
                        var total = trConfigItem.LastEntrySequence == 0
                                   ? 0
                                   : trConfigItem.LastEntrySequence - trConfigItem.FirstEntrySequence + 1;
                        var adp = new ArchiveDatapoint(dataPoint)
                                          {
                                              AutoStoreCycle = Convert.ToUInt32(trConfigItem.Interval),
                                              TotalNumberOfValues = total,
                                              Cov = trConfigItem.COV,
                                              StartDate = trConfigItem.FirstEntryTime,
                                              EndDate = trConfigItem.LastEntryTime,
                                              EngineeringUnit = this.GetDatapointEngUnit(dataPoint),
                                              Description = this.GetDatapointDescription(dataPoint),
                                              Dimension = this.GetDatapointDimension(dataPoint),
                                              UpdateMethod = (ArchiveUpdateMethodEnum)(trConfigItem.UpdateMethod ? 1 : 0),
                                              BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)(trConfigItem.StoreApproach ? 1 : 0),
                                              TrendObjectId = name
                                          };
                        result.Add(new Tuple<ArchiveDatapoint, short, string>(adp, (short)trState, trName));
                    }

                    // Each COM item is released inside the loop, and the collection and
                    // configuration are released after it.
                    if (Marshal.IsComObject(trConfigItem)) Marshal.FinalReleaseComObject(trConfigItem);
                }

                if (Marshal.IsComObject(trConfig)) Marshal.FinalReleaseComObject(trConfig);
                Marshal.FinalReleaseComObject(archConfig);
            }
            else
            {
                const string separator = "|";
                var configString = this._archive.GetConfiguration(separator);
                // An empty configuration string means there are no archived datapoints, so an
                // empty list is returned.
                if (String.IsNullOrEmpty(configString))
                {
                    return result;
                }

                // The trend names are resolved once here, before the loop, and looked up for each
                // datapoint.
                var idxName = this.InitTrendObjectName();
                // The configuration string holds datapoint ids separated by '|', the same
                // separator that was passed to GetConfiguration.
                var dataPoints = configString.Split('|').Select(c => new ObjectId(c)).ToList();
                foreach (var dp in dataPoints)
                {
                    try
                    {
                        var archInfo = this._archive.GetInfo2(dp.Build(), -1);
                        var adp = new ArchiveDatapoint(dp)
                        {
                            AutoStoreCycle = Convert.ToUInt32(archInfo.AutoStoreCycle),
                            TotalNumberOfValues = archInfo.TotalNumberOfValues,
                            Cov = archInfo.COV,
                            StartDate = archInfo.TimeStart,
                            EndDate = archInfo.TimeEnd,
                            EngineeringUnit = this.GetDatapointEngUnit(dp),
                            Description = this.GetDatapointDescription(dp, archInfo.TrendName),
                            Dimension = this.GetDatapointDimension(dp),
                            UpdateMethod = (ArchiveUpdateMethodEnum)(archInfo.UpdateMethod ? 1 : 0),
                            BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)(archInfo.StopWhenFull ? 1 : 0)
                        };
                        var trState = archInfo.TrendState;
                        string archiveName;
                        // "---" is used when no enabled trend object records this datapoint.
                        if (!idxName.TryGetValue(dp, out archiveName))
                        {
                            archiveName = "---";
                        }

                        result.Add(new Tuple<ArchiveDatapoint, short, string>(adp, trState, archiveName));
                        if (Marshal.IsComObject(archInfo)) Marshal.FinalReleaseComObject(archInfo);
                    }
                    catch (Exception ex)
                    {
                        // A datapoint whose info cannot be read is logged and skipped, and the
                        // rest are still processed.
                        this._log.WriteLog(String.Format(Errors.ErrAddArchiveObjectFailed, dp, ex.Message), LogLevel.Error, this.Text);
                    }
                }
            }

            return result;
        }
        #endregion "Internal use"

        #endregion "Methods"
    }
}
