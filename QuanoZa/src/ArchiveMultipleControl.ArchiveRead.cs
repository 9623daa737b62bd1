/*
 * Pushes the trends of a local profile database into an archive's multiple-trend configuration,
 * and stores the values read back from the archive. AddTrendToTarget reads the archive's trend
 * configuration and gives free archive trend objects to profile trends that need one. It asks the
 * user how to settle conflicts, then writes each trend with SetTrendConfiguration. The read
 * callbacks arrive as Started, then Progress or ProgressStatus once per record, then Finished.
 * Started chooses _currentTrendRead, the progress handlers write rows under it, and Finished
 * clears it, with UI changes marshalled onto the UI thread. The remaining helpers name new trends
 * and add datapoints to the selected profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using RAINBOWOBJECTHANDLERSRVLib;
using EvveDex;

namespace QuanoZa
{
	/// <summary>
	/// Control for reading multiple trend values.
	/// </summary>
	internal sealed partial class ArchiveMultipleControl : UserControl, IModifiable
	{
		#region Private events
		/// <summary>
		/// Called to confirm objects to target trends.
		/// </summary>
		private void AddTrendToTarget(List<ArchiveMultipleTrend> trends)
		{
			// read trend configuration from arhcive/target
			RainbowArchiveConfiguration cfg = _archive.GetConfiguration();
			// maxObjects caps how many datapoints one trend may carry; it is checked against each
			// profile trend further down.
			object trendObjs = cfg.MultipleObjects;
			short maxObjects = cfg.MultipleEntries;
			// trendObjs is passed by reference, as the archive call requires.
			RainbowArchiveTrendConfigurationCollection rtc = _archive.GetTrendConfiguration(ref trendObjs, default(RainbowUnitSystemType_t));

			// Each tuple holds three things: Item1 is true when the archive trend state is
			// Undefined, which this method treats as free. Item2 is the archive trend object and
			// Item3 is the list of objects it currently records.
			List<Tuple<bool, ObjectId, List<ObjectId>>> configTarget = rtc.Cast<RainbowArchiveTrendConfiguration>()
				.Select(t => new Tuple<bool, ObjectId, List<ObjectId>>(
					t.TrendState == RainbowArchiveTrendState_t.RainbowArchiveTrendState_Undefined, 
					new ObjectId(t.TrendObject),
					ArchiveManager.ConvertObjects(t.Objects))).ToList();	

			// profile is already configured
			bool isConfigured = configTarget.All(t => t.Item1);
			
			// All returns true for an empty list as well. In this branch every profile trend has
			// its object id cleared by DeleteObjectId before the assignment loop below; the
			// duplicate check is skipped.
			if (isConfigured)
			{
				foreach (ArchiveMultipleTrend amt in trends)
				{
					amt.DeleteObjectId();
				}
			}
			else
			{
				// check object id multiple usage
				bool objIdMultipleUsage = trends.GroupBy(t => t.ObjectId).Any(c => c.Count() > 1);
				// Two profile trends on the same archive trend object abort the whole method
				// before anything is changed.
				if (objIdMultipleUsage)
				{
					MessageBox.Show(string.Format("The selection contains multiple trend objects!{0}Please change selection and try again.", Environment.NewLine),
						Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			

			// get target trend object used
			List<ObjectId> freeTargetTrendObjs = configTarget.Where(t => t.Item1).Select(t => t.Item2).ToList();
			// Free objects are handed out in list order. For example, with three free objects and
			// five trends at 0xFFFF, three are assigned, the message appears and the last two stay
			// unassigned. The same list also feeds the Yes branch below, so an object is never
			// given out twice.
			foreach (ArchiveMultipleTrend amt in trends.Where(t => t.ObjectType == 0xFFFF))
			{
				if (freeTargetTrendObjs.Count == 0)
				{
					MessageBox.Show(string.Format("There is no free space available for trend objects anymore!{0}Please check Protocol.", Environment.NewLine),
						Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
				ObjectId objId = freeTargetTrendObjs[0];
				amt.ObjectType = objId.Type;
				amt.ObjectUniqueId = objId.UniqueId;
				// The assignment is saved at once, so the profile database matches what is written
				// to the target.
				amt.Update(DbConnection);
				freeTargetTrendObjs.RemoveAt(0);
			}

			// set and/or adapt trend configuration
			foreach (ArchiveMultipleTrend amt in trends)
			{
				// read objects from profile trend
				List<ArchiveMultipleDatapoint> amds = ArchiveMultipleDatapoint.GetByTrend(DbConnection, amt.Id);
				List<ObjectId> objIds = amds.Select(d => d.ObjectId).ToList();
				// With maxObjects 10 and 12 datapoints, only this trend is skipped; the others are
				// still processed.
				if (objIds.Count > maxObjects)
				{
					MessageBox.Show(string.Format("Too many objects for trend={1}.{0}Please reduce object list.", Environment.NewLine, amt.Name),
						Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					continue;
				}
				// Comparing by ObjectId finds the archive entry this trend is assigned to; the
				// result is null if none matches.
				Tuple<bool, ObjectId, List<ObjectId>> existingCfg = configTarget.FirstOrDefault(c => EvveDex.ObjectId.Equals(amt.ObjectId, c.Item2));
				if (!object.ReferenceEquals(existingCfg, null))
				{
					List<ObjectId> existingObjs = existingCfg.Item3;
					// SequenceEqual depends on order, so the same objects in a different order
					// also count as a conflict. An empty target list never does.
					if ((existingObjs.Count > 0) && !existingObjs.SequenceEqual(objIds))
					{
						// With no free object left, Yes falls through to the value check and
						// overwrites the existing target trend. No skips this trend, and Cancel
						// stops the loop.
						if (freeTargetTrendObjs.Count == 0)
						{
							DialogResult diaR = MessageBox.Show(
								string.Format("Configuration in profile '{1}' differs from exiting target configuration. Values will be erased!{0}Do you want continue?", Environment.NewLine, amt.Name),
								Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
							switch (diaR)
							{
								case DialogResult.No: continue;
								case DialogResult.Cancel: goto EndAdd;
							}
						}
						else
						{
							// Yes moves the trend onto the next free object, No overwrites the
							// existing one, and Cancel stops. Both Yes and No jump straight to
							// SetCfg and so skip the stored-values question.
							DialogResult diaR = MessageBox.Show(
								string.Format("Configuration in profile '{1}' differs from exiting target configuration!{0}Do you want to add to another trend configuration?", Environment.NewLine, amt.Name),
								Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
							switch (diaR)
							{
								case DialogResult.No:  goto SetCfg;
								case DialogResult.Yes:
								{
									ObjectId objId = freeTargetTrendObjs[0];
									amt.ObjectType = objId.Type;
									amt.ObjectUniqueId = objId.UniqueId;
									amt.Update(DbConnection);
									freeTargetTrendObjs.RemoveAt(0);
								} goto SetCfg;
								case DialogResult.Cancel: goto EndAdd;
							}

						}
					}
				}
				// Deleting the values keeps the stored values in step with the new configuration.
				// No keeps them, and Cancel ends the whole operation.
				int valueCount = ArchiveMultipleTrendValue.CountOfValues(DbConnection, amt.Id);
				if (valueCount > 0)
				{
					DialogResult diaR = MessageBox.Show(
						string.Format("Configuration in profile '{1}' has already values. Shall the values be deleted?{0}Otherwise you get a mismatch in the profile configuration.", 
						Environment.NewLine, amt.Name),
						Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					switch (diaR)
					{
						case DialogResult.No: break;
						case DialogResult.Yes: 
						{
							DeleteValues(amt);
							UpdateProfileTrend();
						} break;
						case DialogResult.Cancel: goto EndAdd;
					}
				}
			
// Target of the goto jumps from the conflict dialogs; normal flow also reaches it.
SetCfg:
				SetTrendConfiguration(amt, objIds);
			}

// Reached both when the loop ends and on Cancel, so the target view is refreshed either way.
EndAdd:
			UpdateTargetData();
		}

		/// <summary>
		/// Starts a trend configuration.
		/// </summary>
		private void StartTrend(int number)
		{
			// Reads _currentTrendRead.Name, so it must run only after ArchiveReadValuesStarted has
			// set the trend.
			tsbTargetCancel.Visible = true;
			prbTarget.Visible = true;
			prbTarget.Value = 0;
			prbTarget.Style = ProgressBarStyle.Continuous;
			prbTarget.Maximum = number;
			prbTarget.ToolTipText = _currentTrendRead.Name;
		}

		/// <summary>
		/// Called before reading values processed
		/// </summary>
		private void ArchiveReadValuesStarted(string trendObjectId, Array objects, int totalNumber)
		{
			// Cleared first, so a trend from an earlier read is never reused when nothing matches.
			_currentTrendRead = null;
			ObjectId trendObj = new ObjectId(trendObjectId);
			List<ObjectId> objIds = ArchiveManager.ConvertObjects(objects);

			// Several profile trends can share one archive trend object. The first one whose
			// datapoint list equals the archive's object list, in the same order, is chosen.
			List<ArchiveMultipleTrend> amts = ArchiveMultipleTrend.GetByObjectId(DbConnection, trendObj);
			foreach (ArchiveMultipleTrend amt in amts)
			{
				List<ObjectId> ids = ArchiveMultipleDatapoint.GetByTrend(DbConnection, amt.Id).Select(d => d.ObjectId).ToList();

				_log.WriteLog(String.Format("Trend object '{0}': objs={1} ({2}).", amt.Name, ids.Count, objIds.Count), LogLevel.Debug, Text);
				if (objIds.SequenceEqual(ids))
				{
					_currentTrendRead = amt;
					break;
				}
			}

			// If no profile trend matches, the archive read is cancelled and the progress bar is
			// not started.
			if (object.ReferenceEquals(_currentTrendRead, null))
			{
				_archive.CancelReadValues();
				_log.WriteLog(string.Format("Trend object '{0}' is not valid to start reading.", trendObjectId), LogLevel.Warn, Text);
				return;
			}
			_log.WriteLog(string.Format("Reading of values for trend '{0}' started.", _currentTrendRead.Name), LogLevel.Info, Text);
			Action act = new Action(() =>
				{
					StartTrend(totalNumber);
				});
			// Invoke waits, so the progress bar is set up before this callback returns.
			if (this.InvokeRequired)
			{
				this.Invoke(act);
			}
			else
			{
				act();
			}
		}

		/// <summary>
		/// Called to handle read progress from trend.
		/// </summary>
		private void ArchiveReadValuesProgress(string trendObjectId, DateTime timeStamp, int sequenceNumber, Array objectValues, int number)
		{
			// Progress is updated first, so the bar still moves for records that are skipped.
			UpdateProgress(number);

			// A record whose sequence number is already stored for this trend is not inserted
			// again. Once Full is set, every later record is ignored.
			if (ArchiveMultipleTrendValue.Check(DbConnection, _currentTrendRead.Id, sequenceNumber) || DbConnection.Full)
			{
				return;
			}

			ArchiveMultipleTrendValue amtv = new ArchiveMultipleTrendValue()
			{
				SequenceNumber = (uint)sequenceNumber,
				Timestamp = timeStamp
			};
			try
			{
				amtv.Insert(DbConnection, _currentTrendRead.Id);
				// objectValues is two-dimensional: column 0 holds an object id string and column 1
				// its value, with one row per object. A value is stored only for a valid id that
				// has a datapoint in the current trend.
				for (int i = 0, msg = objectValues.GetLength(0); i < msg; i++)
				{
					string oid = objectValues.GetValue(i, 0).ToString();
					ObjectId obj = new ObjectId(oid);
					if (obj.Valid)
					{
						ArchiveMultipleDatapoint amd = new ArchiveMultipleDatapoint()
						{
							ObjectId = obj
						};
						if (amd.GetByObjectId(DbConnection, _currentTrendRead.Id))
						{
							double val = Convert.ToDouble(objectValues.GetValue(i, 1));
							ArchiveMultipleValue amv = new ArchiveMultipleValue()
							{
								Value = val
							};
							amv.Insert(DbConnection, amd.Id, amtv.Id);
						}
					}
				}
			}
			catch (System.Data.SqlServerCe.SqlCeException e)
			{
				// Setting Full stops the rest of this read from trying further inserts.
				_log.WriteLog(string.Format(Errors.ErrTrendWriteValue, e.Message), LogLevel.Warn, Text);
				DbConnection.Full = true;
			}
		}

		/// <summary>
		/// Called to handle read progress from trend with status.
		/// </summary>
		private void ArchiveReadValuesProgressStatus(string trendObjectId, DateTime timeStamp, int sequenceNumber, short state, ref object value, int number)
		{
			UpdateProgress(number);

			if (ArchiveMultipleTrendValue.Check(DbConnection, _currentTrendRead.Id, sequenceNumber) || DbConnection.Full)
			{
				return;
			}

			ArchiveMultipleTrendValue amtv = new ArchiveMultipleTrendValue()
			{
				SequenceNumber = (uint)sequenceNumber,
				Timestamp = timeStamp
			};
			try
			{
				amtv.Insert(DbConnection, _currentTrendRead.Id);

				// This variant stores one status and value per record against the trend itself,
				// not against a datapoint.
				ArchiveMultipleStatus amv = new ArchiveMultipleStatus()
				{
					Status = state,
					Value = Convert.ToDouble(value)
				};
				amv.Insert(DbConnection, _currentTrendRead.Id, amtv.Id);
			}
			catch (System.Data.SqlServerCe.SqlCeException e)
			{
				_log.WriteLog(string.Format(Errors.ErrTrendWriteValue, e.Message), LogLevel.Warn, Text);
				DbConnection.Full = true;
			}
		}
		
		/// <summary>
		/// Called after reading values finished.
		/// </summary>
		private void ArchiveReadValuesFinished(int result, string errorText, string trendObjectId)
		{
			// Finished can arrive with no current trend, for example after Started cancelled the
			// read; in that case nothing is logged. Result 0 means finished, 1 means cancelled,
			// and any other value is logged as an error with errorText.
			if (!object.ReferenceEquals(null, _currentTrendRead))
			{
				switch (result)
				{
					case 0: _log.WriteLog(string.Format("Reading of values for trend '{0}' ({1}) finished.", _currentTrendRead.Name, trendObjectId), LogLevel.Info, Text);
						break;
					case 1: _log.WriteLog(string.Format("Reading of values for trend '{0}' ({1}) cancelled.", _currentTrendRead.Name, trendObjectId), LogLevel.Warn, Text);
						break;
					default: _log.WriteLog(string.Format("Error while reading values for trend '{0}' ({1})! - {2}", _currentTrendRead.Name, trendObjectId, errorText), LogLevel.Error, Text);
						break;
				}
				_currentTrendRead = null;
			}
			// done is true on any non-zero result or an empty trend id. A successful result with a
			// trend id leaves done false.
			bool done = string.IsNullOrEmpty(trendObjectId) || (result != 0) ;
			Action act = new Action(() =>
				{
					FinishedTrend(done);
				});
			if (InvokeRequired)
			{
				// BeginInvoke does not wait, unlike the Invoke used when a read starts.
				BeginInvoke(act);
			}
			else
			{
				act();
			}
		}

		/// <summary>
		/// Hides and resets the progress bar back to a maximum of 100. ReadDone and
		/// UpdateProfileTrend run only when done is true.
		/// </summary>
		private void FinishedTrend(bool done)
		{
			tsbTargetCancel.Visible = false;
			prbTarget.Visible = false;
			prbTarget.Value = 0;
			prbTarget.Maximum = 100;
			prbTarget.ToolTipText = string.Empty;

			if (done)
			{
				ReadDone();
				UpdateProfileTrend();
			}
		}

		/// <summary>
		/// Updates progress value.
		/// </summary>
		private void UpdateProgress(int number)
		{
			// Only every tenth number inside the bar's range is shown, which keeps cross-thread
			// posts low. For example, with Maximum 95, the numbers 0, 10 … 90 are shown and 100 is
			// skipped.
			if (((number % 10) == 0) && ((number >= prbTarget.Minimum) && (number <= prbTarget.Maximum)))
			{
				Action act = new Action(() =>
					{
						prbTarget.Value = number;
					});
				if (InvokeRequired)
				{
					BeginInvoke(act);
				}
				else
				{
					act();
				}
			}
		}
		#endregion


		#region Private methods
		/// <summary>
		/// Get name for new trend configuration
		/// </summary>
		private string GetNewTrendName()
		{
			if (object.ReferenceEquals(DbConnection, null))
			{
				// Without a database connection, index 0 is used.
				return string.Format(TrendNameFmt, 0);
			}

			List<ArchiveMultipleTrend> amts = ArchiveMultipleTrend.GetAll(DbConnection);
			// Returns the first index from 1 whose name is unused; if names with 1 and 2 exist,
			// the result uses 3. Because the name list is finite, the loop always ends.
			for (int i = 1; ; i++)
			{
				string configName = String.Format(TrendNameFmt, i);
				if (!amts.Any(mt => string.Equals(configName, mt.Name)))
				{
					return configName;
				}
			}
		}

		/// <summary>
		/// Gets the data type of an object member.
		/// </summary>		
		private MDT_DATATYPES GetMemberDatatype(ushort objectType, ushort memberId)
		{
			EvveDex.Objects.MemberDescription md = ObjectTypeDescription.Get(objectType, memberId);
			if (!object.ReferenceEquals(md, null))
			{
				return md.GetEnumDataType();
			}
			// Returned when ObjectTypeDescription has no description for this member.
			return MDT_DATATYPES.MDT_UNKNOWN;
		}

		/// <summary>
		/// Adds a datapoint to the given trend, datapoint or selected profile.
		/// </summary>
		private Tuple<int, int> AddDatapointToProject(ListViewItem item, ObjectId obj)
		{
			// An invalid id returns null and leaves the database unchanged.
			if (!ObjectId.IsValid(obj)) return null;

			CheckProfile();
			ArchiveMultipleDatapoint datapoint = new ArchiveMultipleDatapoint(obj);

			if (!object.ReferenceEquals(item, null))
			{
				// When a trend item is the target, the new datapoint is appended to that trend
				// with TrendIndex 32767.
				ArchiveMultipleTrend amt = item.Tag as ArchiveMultipleTrend;
				if (!object.ReferenceEquals(amt, null))
				{
					datapoint.Description = GetDatapointDescription(obj);
					datapoint.TrendIndex = 32767;
					datapoint.Insert(DbConnection, amt.Id);
					return new Tuple<int, int>(amt.Id, datapoint.Id);
				}

				ArchiveMultipleDatapoint amd = item.Tag as ArchiveMultipleDatapoint;
				if (!object.ReferenceEquals(amd, null))
				{
					// A datapoint item that already has a valid id gets a sibling in the same
					// trend. One with an invalid id is filled in place and keeps its own Id.
					if (ObjectId.IsValid(amd.ObjectId))
					{
						datapoint.Description = GetDatapointDescription(obj);
						datapoint.TrendIndex = 32767;
						datapoint.Insert(DbConnection, amd.TrendId);
						return new Tuple<int, int>(amd.TrendId, datapoint.Id);
					}
					amd.ObjectId = obj;
					amd.Description = GetDatapointDescription(obj);
					amd.Update(DbConnection);
					return new Tuple<int, int>(amd.TrendId, amd.Id);
				}
			}

			// With no usable item, a new trend is created in the selected profile; without a
			// selected profile, the method returns null.
			ArchiveMultipleConfig amc = cbxProfile.SelectedItem as ArchiveMultipleConfig;
			if (object.ReferenceEquals(amc, null))
			{
				return null;
			}

			string trendName = GetNewTrendName();
			ArchiveMultipleTrend newTrend = new ArchiveMultipleTrend(trendName)
			{
				EngineeringUnit = GetCurrentEngUnit(),
				UpdateMethod = GetDatapointUpdateMethod(obj.Type, obj.MemberId)
			};
			newTrend.Insert(DbConnection, amc.Id);

			datapoint.Description = GetDatapointDescription(obj);
			datapoint.Insert(DbConnection, newTrend.Id);
			return new Tuple<int, int>(newTrend.Id, datapoint.Id);
		}
		/// <summary>
		/// Create a new profile and add datapoint from data (string stream - resource - DnD)
		/// </summary>
		private void CreateProfileFromData(String data)
		{
			string trendObjName;
			// Yields the object ids plus a trend object name, which is used to name the profile;
			// empty input does nothing.
			List<ObjectId> objs = EvveDex.Functions.GetObjectIdsFromData(data, out trendObjName);

			if (objs.Count > 0)
			{
				string profileName = GetNewProfileName(trendObjName);
				string profilePath = GetNewProfileFilePath();

				ArchiveMultipleConfig amc = CreateNewProfile(profileName, profilePath);
				// Items.Add returns the new index, and selecting it makes the new profile current.
				// That way AddDatapointToProject puts each object into its own new trend there.
				cbxProfile.SelectedIndex = cbxProfile.Items.Add(amc);

				foreach (ObjectId obj in objs)
				{
					AddDatapointToProject(null, obj);
				}

				UpdateProfileTrend();
			}
		}
		#endregion
	}
}
