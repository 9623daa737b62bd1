/*
 * Manages the archive target list, the trend Y-scale list, the read time range and the docking
 * window menus. Deleting targets or erasing the archive runs on two background workers: EraseStart
 * or the delete path locks the target controls, the DoWork handlers call the archive and poll its
 * IsBusy flag, and the completion handlers unlock the UI through EraseDone and reload the data.
 * Y-scale edits are saved through TrendYScale to DbConnection, then passed to the viewer, and
 * Modified is set. Cancel cuts short any running read, delete or erase. Two raiser methods pass
 * modification and object selection to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TD.SandDock;
using EvveDex;
using TrView20Lib;
using ListViewEx;
using RAINBOWOBJECTHANDLERSRVLib;
using RainbowConfig;

namespace QuanoZa
{
	internal sealed partial class ArchiveSingleControl
	{
		#region Private methods

		#region Event handlers

		private void mnuTargetDelete_Click(object sender, EventArgs e)
		{
			// Nothing happens without a selection; a single item gets a confirmation that names
			// it, several get a generic one.
			if (lvTarget.SelectedItems.Count > 0)
			{
				string msg = Strings.ArchiveDeleteDataQuerySelected;
				if (1 == lvTarget.SelectedItems.Count)
				{
					ListViewItem item = lvTarget.SelectedItems[0];
					msg = string.Format(Strings.ArchiveDeleteDataQueryFmt, item.Text);
				}

				if (DialogResult.Yes == MessageBox.Show(msg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					// Items whose Tag is not an ArchiveDatapoint are left out, so the array can be
					// shorter than the selection.
					ArchiveDatapoint[] datapoints = lvTarget.SelectedItems
						.Cast<ListViewItem>()
						.Select(item => item.Tag as ArchiveDatapoint)
						.Where(dp => dp != null)
						.ToArray();

					StartUnregisterDatapoints(datapoints);
				}
			}
		}

		private void mnuTargetSearchBrowser_Click(object sender, EventArgs e)
		{
			// Only runs for exactly one selected item, so it is clear which object ID goes to
			// subscribers.
			if (1 == lvTarget.SelectedItems.Count)
			{
				ListViewItem item = lvTarget.SelectedItems[0];
				ArchiveDatapoint dp = item.Tag as ArchiveDatapoint;
				if (dp != null)
				{
					OnObjectIdSelect(dp.ObjectId);
				}
			}
		}

		private void mnuSearchEntryBrowser_Click(object sender, EventArgs e)
		{
			ListViewItem item = lvTarget.SelectedItems[0];
			ArchiveDatapoint dp = item.Tag as ArchiveDatapoint;
			if (dp != null)
			{
				// Selects the datapoint's trend object ID rather than its own ObjectId, which the
				// menu above uses.
				OnObjectIdSelect(dp.TrendObjectId);
			}
		}

		private void mnuArrangeTarget_Click(object sender, EventArgs e)
		{
			lvTarget.ArrangeColumns();
		}

		private void tsbTargetCheckAll_Click(object sender, EventArgs e)
		{
			// Each row takes the toolbar button's checked state, so the button acts as a check-all
			// or uncheck-all toggle.
			foreach (ListViewItem item in lvTarget.Items.Cast<ListViewItem>())
			{
				item.Checked = tsbTargetCheckAll.Checked;
			}
		}


		private void tsbTargetDownloadConfig_Click(object sender, EventArgs e)
		{
			ReadArchiveItems();
		}

		private void tsbTargetRefreshConfig_Click(object sender, EventArgs e)
		{
			UpdateTargetData();
		}

		private void tsbTargetUnregister_Click(object sender, EventArgs e)
		{
			int msgCount = lvTarget.Items.Count;
			if (msgCount > 0 && DialogResult.Yes == MessageBox.Show(Strings.ArchiveDeleteDataQuery, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				List<ArchiveDatapoint> datapoints = lvTarget.Items.Cast<ListViewItem>()
					.Where(item => item.Checked)
					.Select(item => item.Tag as ArchiveDatapoint)
					.Where(dp => null != dp)
					.ToList();

				// If every row in the list is checked and carries a datapoint, the whole archive
				// is erased instead of unregistering points one by one. For example, 5 rows with 5
				// checked datapoints leads to EraseStart; 5 rows with 3 checked leads to
				// StartUnregisterDatapoints with those 3.
				if (msgCount == datapoints.Count)
				{
					EraseStart();
				}
				else
				{
					StartUnregisterDatapoints(datapoints);
				}
			}
		}

		private void tsbTargetErase_Click(object sender, EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(Strings.ArchiveDeleteQuestion, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				EraseStart();
			}
		}

		private void tsbTargetCancel_Click(object sender, EventArgs e)
		{
			Cancel();
		}

		#endregion

		#region Private destroyer and creator method

		private void Cancel()
		{
			// Repeats CancelReadValues until the current-read field becomes null, and processes
			// messages in between so the code that clears it can run.
			if (!ReferenceEquals(_archive, null) && !ReferenceEquals(_currentDatapointRead, null))
			{
				while (!ReferenceEquals(_currentDatapointRead, null))
				{
					_archive.CancelReadValues();
					Application.DoEvents();
				}
			}

			// BackgroundWorker clears IsBusy only after its completion is handled on this UI
			// thread, so DoEvents is what lets these loops end.
			while (bgwDelete.IsBusy)
			{
				bgwDelete.CancelAsync();
				Application.DoEvents();
			}

			while (bgwErase.IsBusy)
			{
				bgwErase.CancelAsync();
				Application.DoEvents();
			}
		}

		#endregion

		#region Private methods

		#region Asynch unregistering methods

		private void EraseStart()
		{
			try
			{
				// The wait cursor is only turned on when _vvs8 is set, but EraseDone always turns
				// it off.
				if (_vvs8)
				{
					UseWaitCursor = true;
				}

				tsbTargetCancel.Visible = true;
				prbTarget.Visible = true;
				prbTarget.Style = ProgressBarStyle.Marquee;
				prbTarget.MarqueeAnimationSpeed = WaitRegister;

				// The list, its context menu and the target buttons stay disabled until EraseDone,
				// so no second operation can start while a worker runs.
				EnableTargetControls(false);
				ctxTarget.Enabled = false;
				lvTarget.Enabled = false;

				// RunWorkerAsync throws if the worker is already busy; that exception is caught
				// below and logged.
				bgwErase.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				_log.WriteLog(string.Format(Errors.ArchiveUnableToDelete, ex.Message), LogLevel.Error, Text);
			}
		}

		private void EraseDone()
		{
			// Shared by the erase and delete completion paths to undo every UI change EraseStart
			// makes.
			tsbTargetCancel.Visible = false;
			prbTarget.Style = ProgressBarStyle.Continuous;
			prbTarget.Visible = false;
			EnableTargetControls(true);
			ctxTarget.Enabled = true;
			lvTarget.Enabled = true;

			UseWaitCursor = false;

			_log.WriteLog(Strings.ArchiveEndErase, LogLevel.Info, Text);
		}

		private void bgwErase_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// The result stays -1 only if the sender is not a BackgroundWorker; once the erase has
			// been issued it becomes 0.
			e.Result = -1;

			System.ComponentModel.BackgroundWorker w = sender as System.ComponentModel.BackgroundWorker;
			if (!ReferenceEquals(w, null))
			{
				_log.WriteLog(Strings.ArchiveBeginErase, LogLevel.Info, Text);
				_archive.Erase();

				e.Result = 0;
				// Cancellation is checked before the first IsBusy poll, and the archive is then
				// polled every WaitBusy milliseconds. When _vvs8 is set, the worker returns right
				// after issuing Erase without waiting.
				do
				{
					if (w.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					else if (_vvs8)
					{
						return;
					}

					System.Threading.Thread.Sleep(WaitBusy);
				}
				while (_archive.IsBusy());
			}
		}

		private void bgwErase_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// A cancelled erase only restores the UI; the target data is reloaded only when the
			// worker ran to completion or failed.
			if (e.Cancelled)
			{
				EraseDone();
			}
			else
			{
				// An exception thrown by Erase arrives here as e.Error and is logged, and the list
				// is still refreshed.
				if (!ReferenceEquals(e.Error, null))
				{
					_log.WriteLog(string.Format(Errors.ArchiveUnableToDelete, e.Error.Message), LogLevel.Error, Text);
				}

				EraseDone();
				UpdateTargetData();
			}
		}

		/// <summary>
		/// Written by the delete worker thread and read by the completion handler on the UI thread.
		/// </summary>
		private string _deleteDescription;

		private void bgwDelete_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			System.ComponentModel.BackgroundWorker w = sender as System.ComponentModel.BackgroundWorker;
			ICollection<ArchiveDatapoint> items = e.Argument as ICollection<ArchiveDatapoint>;
			if (!ReferenceEquals(null, w) && !ReferenceEquals(null, items))
			{
				foreach (ArchiveDatapoint item in items)
				{
					// The description of the point being handled is also kept in a field, so the
					// completion handler can name it if Unregister throws.
					e.Result = item.Description;
					_deleteDescription = item.Description;
					// Each point is unregistered by its built object ID with -1 as the second
					// argument, then the archive is polled until it is idle before the next point.
					_archive.Unregister(item.ObjectId.Build(), -1);
					do
					{
						if (w.CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						else if (_vvs8)
						{
							// With _vvs8 set, only the wait is skipped; the loop goes straight on
							// to the next datapoint.
							break;
						}

						System.Threading.Thread.Sleep(WaitBusy);
					}
					while (_archive.IsBusy());
				}

				// Cleared after all items are processed, so a non-null result means the loop
				// stopped early.
				e.Result = null;
			}
		}

		private void bgwDelete_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			System.ComponentModel.BackgroundWorker w = sender as System.ComponentModel.BackgroundWorker;
			if (!ReferenceEquals(w, null))
			{
				// Cancellation goes through EraseDone without reloading, which matches the erase
				// completion path.
				if (e.Cancelled)
				{
					EraseDone();
				}
				else
				{
					// After an error, the stored description is used for the message, since
					// BackgroundWorker raises an exception when Result is read while Error is set.
					if (!ReferenceEquals(e.Error, null))
					{
						_log.WriteLog(string.Format(Errors.ErrDatapointCantUnRegistered, _deleteDescription, e.Error.Message), LogLevel.Error, Text);
					}

					EraseDone();
					UpdateTargetData();
				}
			}
		}

		#endregion

		#region Target data

		private void lvYScales_DragOver(object sender, DragEventArgs e)
		{
			// IsDatapointValidForTarget decides the drop effect, so dropping is only allowed where
			// it returns an effect other than none.
			e.Effect = IsDatapointValidForTarget(e);
		}

		private void lvYScales_DragDrop(object sender, DragEventArgs e)
		{
			// Only Unicode text drags are accepted; the text is parsed into an ObjectId and pasted
			// as a target.
			if (e.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				string dataStr = e.Data.GetData(DataFormats.UnicodeText).ToString();
				ObjectId objectId = EvveDex.Functions.GetObjectIdFromData(dataStr);

				DoPasteTarget(objectId);
			}
		}

		private void lvYScales_SubItemBeginEditing(object sender, SubItemEventArgs e)
		{
			// The text before editing is kept so that SubItemEndEditing can skip saving when
			// nothing changed.
			_editedText = e.Item.SubItems[e.SubItem].Text;
		}

		private void lvYScales_SubItemClicked(object sender, SubItemEventArgs e)
		{
			// Columns 1 and 2 open a text editor, column 3 is read-only, and column 4 opens a
			// combo box. Column 0, the description, is edited by double-click or Rename instead.
			switch (e.SubItem)
			{
				case 1:
				case 2:
					lvYScales.EnsureVisible(e.Item.Index);
					lvYScales.StartEditing(e.Item, e.SubItem);
					break;

				case 3:
					break;

				case 4:
					_cbxEditing.Items.Clear();
					// The list holds the enum names with their first three characters removed, and
					// the third entry is then dropped. The end-editing handler shifts the index
					// back to match.
					_cbxEditing.Items.AddRange(Enum.GetNames(typeof(enumCurveInterpolStyle)).Select(i => i.Substring(3)).ToArray());
					_cbxEditing.Items.RemoveAt(2);
					lvYScales.StartEditing(_cbxEditing, e.Item, e.SubItem);
					break;
			}
		}

		private void lvYScales_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
		{
			// Unchanged text does nothing. Otherwise the edit is marked cancelled up front, so the
			// old text comes back unless the database update succeeds.
			if (_editedText != (e.DisplayText ?? ""))
			{
				e.Cancel = true;
				if (!string.IsNullOrWhiteSpace(e.DisplayText))
				{
					// The row Tag holds the scale ID, and the scale is reloaded from the database
					// so that only the edited column changes.
					TrendYScale ys = new TrendYScale() { Id = (int)e.Item.Tag };

					if (ys.GetById(DbConnection))
					{
						int subItem = e.SubItem;
						if (subItem == colYScaleDescription.Index)
						{
							ys.description = e.DisplayText;
						}
						else if (subItem == colYScaleRangeMin.Index)
						{
							double rangeMin;
							// Text that does not parse leaves the edit cancelled. Text that parses
							// is written back in ConvertString's format, so the cell shows the
							// value as stored.
							if (ConvertString.ToDouble(e.DisplayText, out rangeMin))
							{
								ys.rangeMin = rangeMin;
								e.DisplayText = ConvertString.ToString(rangeMin);
							}
							else
							{
								return;
							}
						}
						else if (subItem == colYScaleRangeMax.Index)
						{
							double rangeMax;
							if (ConvertString.ToDouble(e.DisplayText, out rangeMax))
							{
								ys.rangeMax = rangeMax;
								e.DisplayText = ConvertString.ToString(rangeMax);
							}
							else
							{
								return;
							}
						}
						else if (colYScaleInterpolStyle.Index == subItem)
						{
							// The combo box position is mapped to the enum value, skipping the
							// third name that was removed from the list.
							int styleIndex = _cbxEditing.SelectedIndex;
							// Example: combo position 1 gives enum value 1, and position 2 gives
							// value 3. The cast treats enum values as consecutive from 0.
							enumCurveInterpolStyle style = (enumCurveInterpolStyle)(styleIndex >= 2 ? styleIndex + 1 : styleIndex);
							if (ys.interpolStyle != style)
							{
								ys.interpolStyle = style;
							}
						}

						// On success, the profile datapoints and the viewer are updated with the
						// changed scale and the control is marked modified. If the update fails,
						// the edit stays cancelled.
						if (ys.Update(DbConnection))
						{
							UpdateProfileDatapoint();
							_viewer.UpdateYScale(ys);
							Modified = true;
							e.Cancel = false;
						}
					}
				}
			}
		}

		private void lvYScales_MouseDown(object sender, MouseEventArgs e)
		{
			if (lvYScales.SelectedItems.Count > 0)
			{
				ListViewItem item = lvYScales.SelectedItems[0];
				// A double-click on the selected row starts editing its description.
				if ((2 == e.Clicks) && !ReferenceEquals(null, item))
				{
					lvYScales.EnsureVisible(item.Index);
					lvYScales.StartEditing(item, colYScaleDescription.Index);
				}
			}
		}

		#endregion

		#region Y-scale context menu

		private void ctxScale_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int count = lvYScales.SelectedItems.Count;

			// Rename needs exactly one selected scale. Delete and Capture need at least one.
			// Capture All is offered only with no selection.
			mnuScaleRename.Visible = ((1 == count));
			mnuScaleSep1.Visible = ((0 < count));
			mnuScaleDelete.Visible = ((0 < count));
			mnuScaleCapture.Visible = ((0 < count));

			mnuScaleCaptureAll.Visible = (0 == count);
		}

		private void mnuScaleNew_Click(object sender, EventArgs e)
		{
			// A negative Profile means no profile is loaded, so no scale is created.
			if (Profile >= 0)
			{
				TrendYScale ys = new TrendYScale()
				{
					description = CreateNewYScaleDescription(),
				};

				// Takes the first scale number for which CheckNumber returns false. If every
				// number fails that check, the loop never assigns one and yScaleNumber keeps its
				// default value.
				foreach(var scalenumber in Enum.GetValues(typeof(enumYScaleNumber)).Cast<enumYScaleNumber>().Where(scaleNumber => false == TrendYScale.CheckNumber(DbConnection, scaleNumber)))
				{
					ys.yScaleNumber = scalenumber;
					break;
				}

				ys.Insert(DbConnection);

				UpdateTrendScales();
				Modified = true;
			}
		}

		private void mnuScaleRename_Click(object sender, EventArgs e)
		{
			if (lvYScales.SelectedItems.Count > 0)
			{
				ListViewItem item = lvYScales.SelectedItems[0];
				lvYScales.EnsureVisible(item.Index);
				lvYScales.StartEditing(item, colYScaleDescription.Index);
			}
		}

		private void mnuScaleDelete_Click(object sender, EventArgs e)
		{
			if (lvYScales.SelectedItems.Count > 0 && Profile >= 0)
			{
				ListViewItem item = lvYScales.SelectedItems[0];
				// Only the first selected scale is handled, even when several are selected.
				int scaleId = (int)item.Tag;
				if (scaleId >= 0)
				{
					int countScales = ArchiveDatapoint.CountOfYScales(DbConnection, scaleId);

					// A scale is deleted only when CountOfYScales returns zero for it; otherwise
					// an error is logged and nothing changes.
					if (countScales == 0)
					{
						TrendYScale.Delete(DbConnection, scaleId);
						UpdateProfileDatapoint();
						UpdateTrendScales();
						Modified = true;
					}
					else
					{
						_log.WriteLog(Strings.TrendScaleCantBeDeleted, LogLevel.Error, Text);
					}
				}
			}
		}

		private void mnuScaleCapture_Click(object sender, EventArgs e)
		{
			int datapointCount = ArchiveDatapoint.Count(DbConnection);
			// With no selection, every scale in the database is captured. Otherwise only the
			// selected scales are loaded, and any ID that GetById cannot find is skipped.
			if (lvYScales.SelectedItems.Count == 0)
			{
				TrendYScale[] scales = TrendYScale.GetAll(DbConnection);
				if (_viewer.CaptureScales(scales, datapointCount))
				{
					UpdateTrendScales();
				}
			}
			else
			{
				List<TrendYScale> scales = lvYScales.SelectedItems.Cast<ListViewItem>()
					.Select(item => new TrendYScale() { Id = (int)item.Tag })
					.Where(ys => ys.GetById(DbConnection))
					.ToList();

				if (_viewer.CaptureScales(scales, datapointCount))
				{
					UpdateTrendScales();
				}
			}
		}

		#endregion

		#region Time settings

		private void GetStartAndEndDate(out DateTime startDate, out DateTime endDate)
		{
			// Both dates start at OLE Automation date 0.0, and with "read all values" checked they
			// stay there.
			startDate = System.DateTime.FromOADate(0.0);
			endDate = System.DateTime.FromOADate(0.0);

			if (rbTimeSpan.Checked)
			{
				object timesetAvailable = false;
				object timesetStatus = null;
				// The stored time is read from _obh. If it reports no time as available, the
				// current time is used and written back, and each status is passed to
				// ErrorFromState.
				startDate = _obh.ReadTime(0, ref timesetAvailable, ref timesetStatus);
				_info.ErrorFromState(Convert.ToInt32(timesetStatus), Language);

				bool stimeSummertimeAdjust = Convert.ToBoolean(timesetAvailable);
				if (!stimeSummertimeAdjust)
				{
					startDate = DateTime.Now;
					_obh.WriteTime(startDate, 0, ref timesetStatus);
					_info.ErrorFromState(Convert.ToInt32(timesetStatus), Language);
				}

				// Example: a reference time of day D at 10:00, with 2 days and a span time of
				// 01:30, gives end D 10:00 and start D-2 at 08:30.
				endDate = startDate;

				DateTime date = startDate.AddDays(-((int)nudTimeSpanDays.Value));
				DateTime dt = dtpTimeSpanTime.Value;
				startDate = date - dt.TimeOfDay;
			}
			else if (rbTimeStamps.Checked)
			{
				DateTime was = dtpStartDate.Value;
				// The date pickers supply year, month and day and the time pickers supply hour,
				// minute and second, so milliseconds are dropped.
				startDate = new DateTime(was.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, dtpStartTime.Value.Second);
				DateTime bis = dtpEndDate.Value;
				endDate = new DateTime(bis.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, dtpEndTime.Value.Second);
			}
		}

		private void rbReadAllValues_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			// Reacts only when this button becomes checked; the other two handlers below react to
			// both checking and unchecking.
			if (!ReferenceEquals(null, rb) && rb.Checked)
			{
				dtpStartDate.Enabled = false;
				dtpStartTime.Enabled = false;
				dtpEndDate.Enabled = false;
				dtpEndTime.Enabled = false;
				nudTimeSpanDays.Enabled = false;
				dtpTimeSpanTime.Enabled = false;
			}
		}

		private void rbTimeSpan_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			if (!ReferenceEquals(null, rb))
			{
				dtpStartDate.Enabled = false;
				dtpStartTime.Enabled = false;
				dtpEndDate.Enabled = false;
				dtpEndTime.Enabled = false;
				nudTimeSpanDays.Enabled = true;
				dtpTimeSpanTime.Enabled = true;
			}
		}

		private void rbTimeStamps_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			if (!ReferenceEquals(null, rb))
			{
				dtpStartDate.Enabled = true;
				dtpStartTime.Enabled = true;
				dtpEndDate.Enabled = true;
				dtpEndTime.Enabled = true;
				nudTimeSpanDays.Enabled = false;
				dtpTimeSpanTime.Enabled = false;
			}
		}

		#endregion

		private void txtRead_TextChanged(object sender, EventArgs e)
		{
			// Any change to the read text box updates the timer, whose tick reads the archive
			// items again.
			UpdateTimerRead();
		}

		private void timerRead_Tick(object sender, EventArgs e)
		{
			ReadArchiveItems();
		}

		#endregion

		#region Window handling

		private void sandDockManager_ActiveTabbedDocumentChanged(object sender, EventArgs e)
		{
			DockControl dock = this.sandDockManager.ActiveTabbedDocument;
			if (!ReferenceEquals(null, dock))
			{
				TabbedDocument tab = dock as TabbedDocument;
				if (!ReferenceEquals(null, tab) && !ReferenceEquals(null, _viewer))
				{
					// Tells the viewer whether its own tab is now the active tabbed document.
					_viewer.ActiveChanged = (tab == this.tdViewer);
				}
			}
		}

		private void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e)
		{
			// _dock is the window the context menus below act on. It is set here when a window is
			// activated, or by ctxDocMenu_Opening.
			_dock = e.DockControl;
		}

		private void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
		{
			DockControl dc = e.DockControl;
			// Tabbed documents get the document menu, and all other dock windows get the window
			// menu.
			if (dc is TabbedDocument)
			{
				this.ctxDocMenu.Show(dc, e.Position);
			}
			else
			{
				this.ctxWindow.Show(dc, e.Position);
			}
		}

		private void ctxWindow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool isDocked = (_dock.DockSituation == DockSituation.Docked);
			// A floating window offers Dock. A docked window offers Float and Auto Hide, with Auto
			// Hide checked when the window is collapsed.
			this.mnuDock.Visible = (_dock.DockSituation == DockSituation.Floating);
			this.mnuFloat.Visible = isDocked;
			this.mnuAutoHide.Visible = isDocked;
			this.mnuAutoHide.Checked = _dock.Collapsed;
		}

		private void mnuFloat_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _dock) && (_dock.DockSituation == DockSituation.Docked))
			{
				// The window is expanded before it is opened as floating.
				_dock.Collapsed = false;
				_dock.OpenFloating();
			}
		}

		private void mnuDock_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _dock) && (_dock.DockSituation == DockSituation.Floating))
			{
				_dock.OpenDocked(WindowOpenMethod.OnScreenActivate);
			}
		}

		private void mnuAutoHide_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _dock))
			{
				_dock.Collapsed = !_dock.Collapsed;
			}
		}

		private void ctxDocMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ContextMenuStrip menu = sender as ContextMenuStrip;
			if (!ReferenceEquals(null, menu))
			{
				TabbedDocument dock = menu.SourceControl as TabbedDocument;
				if (!ReferenceEquals(null, dock))
				{
					_dock = dock;
					mnuDockTab.Visible = (dock.DockSituation == DockSituation.Floating);
					mnuFloatTab.Visible = (dock.DockSituation == DockSituation.Document);
				}
			}
		}

		private void mnuFloatTab_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _dock) && _dock.DockSituation == DockSituation.Document)
			{
				_dock.OpenFloating();
			}
		}

		private void mnuDockTab_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _dock) && _dock.DockSituation == DockSituation.Floating)
			{
				// Floating tabs are docked back into the center document area.
				_dock.OpenDocked(ContainerDockLocation.Center, WindowOpenMethod.OnScreenActivate);
			}
		}

		#endregion

		private bool OnControlModified(bool modified)
		{
			EventHandler<ModifiedEventArgs> handler = ControlModified;
			// With no subscribers, the flag comes back unchanged. With subscribers, false stays
			// false, and true goes to the handlers, whose Modified value is returned.
			if (ReferenceEquals(handler, null))
			{
				return modified;
			}

			if (!modified)
			{
				return false;
			}

			ModifiedEventArgs e = new ModifiedEventArgs(true);

			handler(this, e);
			return e.Modified;
		}

		private void OnObjectIdSelect(ObjectId objectId)
		{
			EventHandler<ObjectId.ObjectEventArgs> handler = ObjectIdSelect;
			// With no subscribers, the selection has nothing to go to and no event arguments are
			// created.
			if (ReferenceEquals(handler, null))
			{
				return;
			}

			ObjectId.ObjectEventArgs e = new ObjectId.ObjectEventArgs(objectId);

			handler(this, e);
		}

		#endregion
	}
}
