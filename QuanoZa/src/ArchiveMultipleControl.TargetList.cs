/*
 * Drives the target list of the multiple-archive control, where each row's Tag is either an
 * ArchiveMultipleTrend (a trend row) or an ArchiveMultipleDatapoint that points back to its trend
 * through its Trend reference. Drag-drop and clipboard paste both go through DoPasteTarget, which
 * either rebuilds an existing trend's object list (the trend's First datapoint, then its member
 * rows, then the new id) or claims the first undefined trend slot in the archive, then calls
 * SetTrendConfiguration. Callers refresh with UpdateTargetData only when the paste reports
 * success. The rest handles checkbox images, trend deletion and whole-archive erase, context-menu
 * visibility, and the read time range chosen by three radio buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RainbowComponents;
using RainbowConfig;
using EvveDex;
using static EvveDex.Objects;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    internal sealed partial class ArchiveMultipleControl : UserControl, IModifiable
    {
        /// <summary>
        /// EraseDone runs on every outcome: cancelled, failed or finished. A cancelled run returns
        /// without refreshing. A failed run is logged but still refreshes, so the list shows
        /// whatever the archive now holds.
        /// </summary>
        private void bgwErase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                EraseDone();
                return;
            }
            if (!ReferenceEquals(e.Error, null))
            {
                _log.WriteLog(String.Format(Errors.ArchiveUnableToDelete, e.Error.Message), LogLevel.Error, Text);
            }
            EraseDone();
            UpdateTargetData();
        }

        /// <summary>
        /// Looks for a row whose Tag equals a datapoint built from objectId, compared with
        /// ArchiveMultipleDatapoint.Equals; trend rows fail the cast and never match. On a match
        /// the list gets focus and that row becomes the only selection. DoPasteTarget uses the true
        /// result to reject a duplicate while showing the user where it already is.
        /// </summary>
        private bool SelectTargetDatapoint(ObjectId objectId)
        {
            var amd = new ArchiveMultipleDatapoint(objectId);
            ListViewItem item = lvTarget.Items.Cast<ListViewItem>().FirstOrDefault(i => ArchiveMultipleDatapoint.Equals(i.Tag as ArchiveMultipleDatapoint, amd));
            if (ReferenceEquals(item, null))
            {
                return false;
            }
            lvTarget.Focus();
            lvTarget.SelectedItems.Clear();
            item.EnsureVisible();
            item.Selected = true;
            return true;
        }

        /// <summary>
        /// Returns false when offline, when the id is invalid, when the id is already in the list,
        /// or when no undefined trend slot is free. It returns true once a configuration was built,
        /// even if the user then declines the confirmation dialog. A null item, as with a paste
        /// without selection or a drop on empty space, leaves newconfiguration null and so creates
        /// a new trend.
        /// </summary>
        private bool DoPasteTarget(ListViewItem item, ObjectId objectid)
        {
            if (!Online ||
                !ObjectId.IsValid(objectid) ||
                SelectTargetDatapoint(objectid))
            {
                return false;
            }
            var amd = new ArchiveMultipleDatapoint(objectid);
            ObjectId[] newconfiguration = null;
            ArchiveMultipleTrend trend = null;
            var mt = !ReferenceEquals(null, item) ? item.Tag as ArchiveMultipleTrend : null;
            if (!ReferenceEquals(null, mt))
            {
                amd.Description = GetDatapointDescription(objectid);
                amd.TrendIndex = 0x7fff;
                amd.Trend = mt;
                trend = mt;
                // Collects ids of every datapoint row sharing this exact trend instance, in list
                // order, then puts First in front and the new id at the end. Example: First A with
                // rows B and C gives [A, B, C, X].
                var l = lvTarget.Items.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleDatapoint).Where(d => !ReferenceEquals(d, null) &&
                    ReferenceEquals(d.Trend, trend)).Select(d => d.ObjectId).ToList();
                l.Insert(0, mt.First.ObjectId);
                l.Add(objectid);
                newconfiguration = l.ToArray();
            }
            else
            {
                var md = !ReferenceEquals(null, item) ? item.Tag as ArchiveMultipleDatapoint : null;
                if (!ReferenceEquals(null, md))
                {
                    // A datapoint row with a valid id means "add to this row's trend". An invalid
                    // id marks a placeholder row, which is filled in place in the else branch
                    // instead of appended.
                    if (ObjectId.IsValid(md.ObjectId))
                    {
                        amd.Description = GetDatapointDescription(objectid);
                        amd.TrendIndex = 0x7fff;
                        amd.Trend = md.Trend;
                        trend = md.Trend;
                        var l = lvTarget.Items.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleDatapoint).Where(d => !ReferenceEquals(d, null) &&
                            ReferenceEquals(d.Trend, trend)).ToList();
                        l.Insert(0, trend.First);
                        l.Add(amd);
                        newconfiguration = l.Select(d => d.ObjectId).ToArray();
                    }
                    else
                    {
                        // Mutating md directly means the list built below already holds the new id
                        // through the row's Tag, so the configuration keeps its length rather than
                        // growing.
                        md.ObjectId = objectid;
                        md.Description = GetDatapointDescription(objectid);
                        trend = md.Trend;
                        var l = lvTarget.Items.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleDatapoint).Where(d => !ReferenceEquals(d, null) &&
                            ReferenceEquals(d.Trend, trend)).ToList();
                        l.Insert(0, trend.First);
                        newconfiguration = l.Select(d => d.ObjectId).ToArray();
                    }
                }
            }
            // A non-null configuration means an existing trend is being rewritten, which erases
            // its stored values, hence the confirmation. Declining leaves the archive untouched.
            if (!ReferenceEquals(null, newconfiguration))
            {
                DialogResult result = MessageBox.Show("Target configuration will be changed and existing values will be erased!" +
                    Environment.NewLine + "Do you want to continue?.",
                    Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    SetTrendConfiguration(trend, newconfiguration);
                }
            }
            else
            {
                // New-trend path: asks the archive for trend configurations of its multiple
                // objects in the current engineering unit and takes the first whose state is
                // Undefined as a free slot.
                short unit = GetCurrentEngUnit();

                RainbowArchiveConfiguration cfg = _archive.GetConfiguration();
                object objects = cfg.MultipleObjects;
                RainbowArchiveTrendConfigurationCollection col = _archive.GetTrendConfiguration(ref objects, (RainbowUnitSystemType_t)unit);
                var tc = col.Cast<RainbowArchiveTrendConfiguration>().FirstOrDefault(t => t.TrendState == RainbowArchiveTrendState_t.RainbowArchiveTrendState_Undefined);
                if (ReferenceEquals(tc, null))
                {
                    return false;
                }
                // The slot's trend object becomes an ObjectId with member -1. Its Type and
                // UniqueId identify the new trend, and the update method is looked up from that
                // type and member id.
                var archiveobject = new ObjectId(tc.TrendObject, -1);
                string name = GetNewTrendName();
                trend = new ArchiveMultipleTrend(name)
                {
                    ObjectType = archiveobject.Type,
                    ObjectUniqueId = archiveobject.UniqueId,
                    EngineeringUnit = unit,
                    UpdateMethod = GetDatapointUpdateMethod(archiveobject.Type, archiveobject.MemberId),
                };
                amd.Description = GetDatapointDescription(objectid);
                amd.Trend = trend;
                // A brand-new trend has no stored values to lose, so its one-element configuration
                // is applied without asking.
                newconfiguration = new[] { objectid };
                SetTrendConfiguration(trend, newconfiguration);
            }
            return true;
        }

        private void tsbTargetCheckAll_Click(object sender, EventArgs e)
        {
            // Only rows with a non-negative StateImageIndex show a check image; index 1 means
            // checked and 0 unchecked, matching the toolbar button's state.
            foreach (var item in lvTarget.Items.Cast<ListViewItem>().Where(i => i.StateImageIndex >= 0))
            {
                item.StateImageIndex = tsbTargetCheckAll.Checked ? 1 : 0;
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
            // count includes every row, datapoint rows as well. The whole-archive erase is chosen
            // only when every row is a trend with Checked set; otherwise only the checked trends
            // go to StartDeleteTrend.
            int count = lvTarget.Items.Count;
            if (count == 0)
            {
                return;
            }
            if (DialogResult.Yes == MessageBox.Show(Strings.ArchiveDeleteDataQuery, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                var tl = lvTarget.Items.Cast<ListViewItem>().
                    Where(item => item.Checked).Select(item => item.Tag as ArchiveMultipleTrend).Where(dp => !ReferenceEquals(null, dp)).ToList();
                if (count == tl.Count)
                {
                    EraseStart();
                }
                else
                {
                    StartDeleteTrend(tl);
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
        }

        private void lvTarget_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks are ignored while a row label is being edited, so the click doesn't toggle a
            // check image mid-edit.
            if (lvTarget.IsEditing())
            {
                return;
            }
            ListViewItem item = lvTarget.GetItemAt(e.X, e.Y);
            if (ReferenceEquals(null, item))
            {
                return;
            }
            if (e.Clicks != 1 || e.Button != MouseButtons.Left)
            {
                return;
            }
            ListViewHitTestInfo hit = lvTarget.HitTest(e.X, e.Y);
            // Toggles between 1 and 0 only for a single left click on the state image itself; rows
            // with a negative index have no image and stay untouched.
            if (hit.Location == ListViewHitTestLocations.StateImage && item.StateImageIndex >= 0)
            {
                item.StateImageIndex = item.StateImageIndex > 0 ? 0 : 1;
            }
        }

        private void lvTarget_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts as None, so every early return refuses the drop. It is allowed
            // only when online and when the text parses to a valid id whose member has a scalar
            // data type.
            e.Effect = DragDropEffects.None;
            if (!Online ||
                !e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                return;
            }
            string dropped = e.Data.GetData(DataFormats.UnicodeText).ToString();
            var objectid = EvveDex.Functions.GetObjectIdFromData(dropped);
            if (!objectid.Valid)
            {
                return;
            }
            MDT_DATATYPES datatype = GetMemberDatatype(objectid.Type, objectid.MemberId);
            if (!MemberDescription.IsScalarDataType(datatype))
            {
                return;
            }
            // DragEventArgs carries screen coordinates, while GetItemAt expects client
            // coordinates.
            Point point = lvTarget.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = lvTarget.GetItemAt(point.X, point.Y);
            // Over a trend or datapoint row, the drop is refused if the id already belongs to that
            // row's trend (First plus its member rows). Over empty space the drop stays allowed,
            // and DoPasteTarget's own list-wide check applies later.
            if (!ReferenceEquals(null, item))
            {
                var amd = new ArchiveMultipleDatapoint(objectid);
                ArchiveMultipleTrend mt = item.Tag as ArchiveMultipleTrend;
                if (!ReferenceEquals(null, mt))
                {
                    var l = lvTarget.Items.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleDatapoint).Where(d => !ReferenceEquals(d, null) &&
                        ReferenceEquals(d.Trend, mt)).ToList();
                    l.Insert(0, mt.First);
                    if (l.Any(d => ArchiveMultipleDatapoint.Equals(amd, d)))
                    {
                        return;
                    }
                }
                else
                {
                    var md = item.Tag as ArchiveMultipleDatapoint;
                    if (!ReferenceEquals(null, md))
                    {
                        var l = lvTarget.Items.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleDatapoint).Where(d => !ReferenceEquals(d, null) &&
                            ReferenceEquals(d.Trend, md.Trend)).ToList();
                        l.Insert(0, md.Trend.First);
                        if (l.Any(d => ArchiveMultipleDatapoint.Equals(amd, d)))
                        {
                            return;
                        }
                    }
                }
            }
            e.Effect = DragDropEffects.All;
        }

        private void lvTarget_DragDrop(object sender, DragEventArgs e)
        {
            // Online state and id validity are not rechecked here because DoPasteTarget tests both
            // and returns false.
            if (!e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                return;
            }
            var data = e.Data.GetData(DataFormats.UnicodeText) as string;
            var objectid = EvveDex.Functions.GetObjectIdFromData(data);
            Point point = lvTarget.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = lvTarget.GetItemAt(point.X, point.Y);
            if (DoPasteTarget(item, objectid))
            {
                UpdateTargetData();
            }
        }

        private void ctxTarget_Opening(object sender, CancelEventArgs e)
        {
            // Offline the menu doesn't open at all.
            if (!Online)
            {
                e.Cancel = true;
                return;
            }
            int count = lvTarget.SelectedItems.Count;
            // "selection" counts only trend rows. Read and Delete need at least one, while Copy
            // and the search browser entry need exactly one selected row of any kind.
            List<ArchiveMultipleTrend> selected = lvTarget.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag as ArchiveMultipleTrend).Where(mt => !ReferenceEquals(mt, null)).ToList();
            bool selection = selected.Count > 0;
            // Only trends with a valid ObjectId count, so the entry-browser item shows when
            // exactly one such trend is selected.
            List<ObjectId> selectedobjectid = selected.Select(m => m.ObjectId).Where(o => o.Valid).ToList();
            string dropped = Clipboard.GetText(TextDataFormat.UnicodeText);
            var objectid = EvveDex.Functions.GetObjectIdFromData(dropped);
            mnuTargetRead.Visible = selection;
            mnuSepTarget1.Visible = selection;
            mnuTargetCopy.Visible = count == 1;
            // Paste is offered whenever the clipboard text parses to a valid id, with or without a
            // selection.
            mnuTargetPaste.Visible = ObjectId.IsValid(objectid);
            mnuSepTarget2.Visible = count == 1;
            mnuTargetDelete.Visible = selection;
            mnuSepTarget3.Visible = selection;
            mnuTargetSearchBrowser.Visible = count == 1;
            mnuTargetSearchEntryBrowser.Visible = selectedobjectid.Count == 1;
            mnuSepTarget4.Visible = count == 1;
        }

        private void mnuTargetRead_Click(object sender, EventArgs e)
        {
            if (lvTarget.SelectedItems.Count == 0)
            {
                return;
            }
            // Reads the selected items from the archive before refreshing, so the refresh shows
            // the values just read.
            ReadArchiveSelectedItems();
            UpdateTargetData();
        }

        private void mnuTargetCopy_Click(object sender, EventArgs e)
        {
            if (lvTarget.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem item = lvTarget.SelectedItems[0];
            // Copy acts only on a datapoint row; a selected trend row puts nothing on the
            // clipboard.
            var dp = item.Tag as ArchiveMultipleDatapoint;
            if (!ReferenceEquals(dp, null))
            {
                Clipboard.SetText(dp.ObjectId.Build(), TextDataFormat.UnicodeText);
            }
        }

        private void mnuTargetPaste_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                return;
            }
            string data = Clipboard.GetText(TextDataFormat.UnicodeText);
            var objectid = EvveDex.Functions.GetObjectIdFromData(data);
            // The first selected row decides which trend the paste extends. With no selection,
            // DoPasteTarget gets null and creates a new trend.
            ListViewItem item = lvTarget.SelectedItems.Count > 0 ? lvTarget.SelectedItems[0] : null;
            if (DoPasteTarget(item, objectid))
            {
                UpdateTargetData();
            }
        }

        private void mnuTargetDelete_Click(object sender, EventArgs e)
        {
            if (lvTarget.SelectedItems.Count == 0)
            {
                return;
            }
            string title = Strings.ArchiveDeleteDataQuerySelected;
            // A single selection names the row in the question; several rows get the generic text.
            if (lvTarget.SelectedItems.Count == 1)
            {
                ListViewItem item = lvTarget.SelectedItems[0];
                title = String.Format(Strings.ArchiveDeleteDataQueryFmt, item.Name);
            }
            if (DialogResult.Yes == MessageBox.Show(title, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // Only trend rows are deleted; selected datapoint rows fail the cast and are
                // dropped from the list.
                var tl = lvTarget.SelectedItems.Cast<ListViewItem>().
                    Select(item => item.Tag as ArchiveMultipleTrend).Where(mt => !ReferenceEquals(mt, null)).ToList();
                StartDeleteTrend(tl);
            }
        }

        private void mnuTargetSearchBrowser_Click(object sender, EventArgs e)
        {
            if (lvTarget.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem item = lvTarget.SelectedItems[0];
            var md = item.Tag as ArchiveMultipleDatapoint;
            // A trend row has no datapoint Tag, so its First datapoint stands in and the browser
            // opens on that id.
            if (ReferenceEquals(md, null))
            {
                var mt = item.Tag as ArchiveMultipleTrend;
                if (!ReferenceEquals(mt, null))
                {
                    md = mt.First;
                }
            }
            if (!ReferenceEquals(md, null))
            {
                OnObjectIdSelect(md.ObjectId);
            }
        }

        private void mnuTargetSearchEntryBrowser_Click(object sender, EventArgs e)
        {
            if (lvTarget.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem item = lvTarget.SelectedItems[0];
            var trend = item.Tag as ArchiveMultipleTrend;
            if (!ReferenceEquals(trend, null))
            {
                // Unlike the search browser, this uses the trend's own ObjectId rather than its
                // First datapoint's id.
                OnObjectIdSelect(trend.ObjectId);
            }
        }

        private void mnuTargetRefresh_Click(object sender, EventArgs e)
        {
            UpdateTargetData();
        }

        private void mnuTargetArrange_Click(object sender, EventArgs e)
        {
            lvTarget.ArrangeColumns();
        }

        /// <summary>
        /// Both dates default to FromOADate(0.0), the OLE Automation base date, and stay there when
        /// neither the time-span nor the time-stamps option is checked.
        /// </summary>
        private void GetStartAndEndDate(out DateTime startDate, out DateTime endDate)
        {
            var sd = DateTime.FromOADate(0.0);
            var ed = DateTime.FromOADate(0.0);
            if (rbTimeSpan.Checked)
            {
                object started = false;
                object state = null;
                // Reads a stored time from slot 0 together with a "started" flag, and passes the
                // returned state to _info.ErrorFromState after each call. If nothing was started
                // yet, the current time is written there so later reads reuse the same anchor.
                sd = _obh.ReadTime(0, ref started, ref state);
                _info.ErrorFromState(Convert.ToInt32(state), Language);
                bool start = Convert.ToBoolean(started);
                if (!start)
                {
                    sd = DateTime.Now;
                    _obh.WriteTime(sd, 0, ref state);
                    _info.ErrorFromState(Convert.ToInt32(state), Language);
                }
                // The anchor is the end. The start is the anchor minus the day count, minus the
                // time of day from the span picker. Example: anchor 10:00, 2 days, picker 01:30
                // gives 08:30 two days earlier.
                ed = sd;
                DateTime d1 = sd.AddDays(-(Int32)nudTimeSpanDays.Value);
                DateTime t = dtpTimeSpanTime.Value;
                sd = d1.Add(-t.TimeOfDay);
            }
            else if (rbTimeStamps.Checked)
            {
                DateTime d1 = dtpStartDate.Value;
                // Takes the date from the date picker and hour, minute and second from the
                // separate time picker, so milliseconds are dropped.
                sd = new DateTime(d1.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, dtpStartTime.Value.Hour, dtpStartTime.Value.Minute, dtpStartTime.Value.Second);
                DateTime d2 = dtpEndDate.Value;
                ed = new DateTime(d2.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, dtpEndTime.Value.Hour, dtpEndTime.Value.Minute, dtpEndTime.Value.Second);
            }
            startDate = sd;
            endDate = ed;
        }

        private void rbReadAllValues_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            // All range inputs are disabled only when this button becomes checked; unchecking it
            // changes nothing here.
            if (!ReferenceEquals(null, rb) &&
                rb.Checked)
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
            var rb = sender as RadioButton;
            // Unlike the read-all handler, this one doesn't test rb.Checked, so it sets the enable
            // states whenever the button's state changes.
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
            var rb = sender as RadioButton;
            // Like the time-span handler, this runs on both checking and unchecking. It enables
            // the four start/end pickers and disables the span inputs.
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

        private void sandDockManager_ActiveTabbedDocumentChanged(object sender, EventArgs e)
        {
        }
    }
}
