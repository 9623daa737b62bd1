/*
 * Handles the profile list of the archive control: clicks, drag and drop, in-place editing of
 * trend and datapoint rows, its context menu, and the background work that reads or erases archive
 * data. Each row's Tag holds either an ArchiveMultipleTrend or an ArchiveMultipleDatapoint, and
 * handlers branch on that type, load the record through GetById on the shared DbConnection, then
 * write changes back with Update. Drag, drop and paste all turn Unicode text into an ObjectId
 * through GetObjectIdFromData and pass it to AddDatapointToProject, whose result feeds
 * UpdateProfileTrend. Reads and erases lock the target toolbar through EnableTargetControls, and
 * ReadDone or EraseDone unlock it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvveDex;
using static EvveDex.Objects;
using Microsoft.Win32;


namespace QuanoZa
{
    internal sealed partial class ArchiveMultipleControl : UserControl, IModifiable
    {






        /// <summary>
        /// Toggles a row's check image by hand instead of relying on the ListView's own checkbox
        /// handling, and persists the new state to the trend record.
        /// </summary>
        private void lvProfile_MouseDown(object sender, MouseEventArgs e)
        {
            // ignores checkboxes being clicked when editing is taking place
            if (!lvProfile.IsEditing())
            {
                // A click on empty space gives a null item, and double clicks or non-left buttons
                // are ignored, so only one left click can toggle.
                ListViewItem item = lvProfile.GetItemAt(e.X, e.Y);
                if (!object.ReferenceEquals(null, item) && e.Clicks == 1 && e.Button == MouseButtons.Left)
                {
                    // Only a hit on the state image counts; clicking the row's text selects it
                    // without toggling.
                    ListViewHitTestInfo info = lvProfile.HitTest(e.X, e.Y);
                    if (info.Location == ListViewHitTestLocations.StateImage && item.StateImageIndex >= 0)
                    {
                        // Any index above 0 becomes 0 and 0 becomes 1; for example index 1 turns
                        // to 0, and 0 turns to 1.
                        item.StateImageIndex = item.StateImageIndex > 0 ? 0 : 1;

                        // check item checked property
                        ArchiveMultipleTrend mt = item.Tag as ArchiveMultipleTrend;
                        // The check state is saved only when the row is a trend and its record
                        // loads; datapoint rows change their image but nothing is stored.
                        if (mt != null && mt.GetById(DbConnection))
                        {
                            mt.ItemChecked = item.StateImageIndex > 0;
                            mt.Update(DbConnection);
                        }
                    }
                }
            }
        }

        


        private void lvProfile_DragOver(object sender, DragEventArgs e)
        {
            // Starts at None, so every early return below rejects the drop unless a branch sets
            // another effect first.
            e.Effect = DragDropEffects.None;
            if (object.ReferenceEquals(null, DbConnection)) {
                e.Effect = DragDropEffects.All;
                return;
            } else if (!e.Data.GetDataPresent(DataFormats.UnicodeText)) {
                return;
            }

            // Dragged text must parse into a valid ObjectId, and its member must be a scalar type;
            // anything else is refused.
            string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
            ObjectId oid = EvveDex.Functions.GetObjectIdFromData(data);
            if (!oid.Valid) {
                return;
            }

            MDT_DATATYPES datatype = GetMemberDatatype(oid.Type, oid.MemberId);
			if (!MemberDescription.IsScalarDataType(datatype)) {
                return;
            }

            // DragEventArgs gives screen coordinates, while GetItemAt expects client coordinates.
            Point clientPoint = lvProfile.PointToClient(new Point(e.X, e.Y));

            // point in empty area?
            ListViewItem dest = lvProfile.GetItemAt(clientPoint.X, clientPoint.Y);
            // Dropping on empty space is allowed; AddDatapointToProject then receives a null row.
            if (object.ReferenceEquals(null, dest))
            {
                e.Effect = DragDropEffects.All;
                return;   
            }

            // datapoint already exists?
            var newDp = new ArchiveMultipleDatapoint(oid);
            // Duplicates are checked against the trend the target row belongs to: a trend row uses
            // its own Id, a datapoint row uses its Trend's Id. If CheckObjectId returns true the
            // effect stays None.
            ArchiveMultipleTrend mt = dest.Tag as ArchiveMultipleTrend;
            if (!object.ReferenceEquals(null, mt)) {
                if (newDp.CheckObjectId(DbConnection, mt.Id))
                    return;
            } else {
                ArchiveMultipleDatapoint amd = dest.Tag as ArchiveMultipleDatapoint;
                if (!object.ReferenceEquals(null, amd))
                {
                    if (newDp.CheckObjectId(DbConnection, amd.Trend.Id))
                        return;
                }
            }
            // Rows whose Tag is neither a trend nor a datapoint also reach this line and accept
            // the drop.
            e.Effect = DragDropEffects.Move;
        }

        private void lvProfile_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                // Repeats the parsing from DragOver because the drop event carries no result from
                // it.
                string data = e.Data.GetData(DataFormats.UnicodeText).ToString();
                ObjectId oid = EvveDex.Functions.GetObjectIdFromData(data);
                Point clientPoint = lvProfile.PointToClient(new Point(e.X, e.Y));
                ListViewItem dest = lvProfile.GetItemAt(clientPoint.X, clientPoint.Y);

                // A null result means nothing was added, so the list is not redrawn.
                var res = AddDatapointToProject(dest, oid);
                if (!object.ReferenceEquals(null, res)) {
                    UpdateProfileTrend(res.Item1, res.Item2);
                }
            }
        }


        // if the editing control is a combo box, fill it on demand
        private void lvProfile_SubItemClicked(object sender, ListViewEx.SubItemEventArgs e) {
            // Without a connection nothing can be saved, and an index past the row's sub-items has
            // no text to edit.
            int subitem = e.SubItem;
            if (object.ReferenceEquals(null, DbConnection) || subitem >= e.Item.SubItems.Count)
                return;
            
            // edit datapoint description directly
            if (e.Item.Tag is ArchiveMultipleDatapoint && subitem == this.colProfileDescription.Index) {
            	lvProfile.StartEditing(e.Item, e.SubItem);	
            }
            
            // edit trend items
            if (e.Item.Tag is ArchiveMultipleTrend) {
                // Name, description and cycle columns of a trend row use the plain text editor.
                if (subitem == colProfileTrend.Index || subitem == colProfileDescription.Index || subitem == colProfileCycle.Index) {
                    lvProfile.StartEditing(e.Item, e.SubItem);
                    return;
                }
                // Update and buffer columns share one combo box, cleared and refilled with the
                // matching enum names on each click; SubItemEndEditing later reads only its
                // selected index.
                if (subitem == colProfileUpdate.Index || subitem == colProfileBuffer.Index) {
                    _cbxEditing.Items.Clear();
                    if (e.SubItem == colProfileUpdate.Index)
                        _cbxEditing.Items.AddRange(Enum.GetNames(typeof(ArchiveMultipleUpdateMethod)).Cast<object>().ToArray() );
                    else if (e.SubItem == colProfileBuffer.Index)
                        _cbxEditing.Items.AddRange(Enum.GetNames(typeof(ArchiveBufferUpdateMethodEnum)).Cast<object>().ToArray() );

                    lvProfile.StartEditing(_cbxEditing, e.Item, e.SubItem);
                }
            }
            

            
        }

        private void lvProfile_SubItemBeginEditing(Object sender, ListViewEx.SubItemEventArgs e) {
        	// Keeps the text from before editing, so SubItemEndEditing can tell whether anything
        	// changed and can restore it when input is rejected.
        	_editedText = e.Item.SubItems[e.SubItem].Text;
        }


        // save edited text
        private void lvProfile_SubItemEndEditing(object sender, ListViewEx.SubItemEndEditingEventArgs e) {
            // Unchanged text ends the edit without a database write; blank or whitespace-only text
            // cancels it.
            if (!String.Equals(_editedText, e.DisplayText)) {
                if (!String.IsNullOrWhiteSpace(e.DisplayText)) {
                    e.Cancel = false;

                    // check if archive multiple trend
                    var mt = e.Item.Tag as ArchiveMultipleTrend;
                    // Only a trend whose record loads is edited here; otherwise the row is tried
                    // as a datapoint.
                    if (mt != null && mt.GetById(DbConnection)) {
                        int subitem = e.SubItem;
                        if (subitem == colProfileTrend.Index) {
                        	// change trend name
                            mt.Name = e.DisplayText;
                        	mt.Update(DbConnection);
                        	return;
                        } else if (subitem == colProfileDescription.Index) {
                        	// A trend row shows the description of its first datapoint, so the
                        	// edit is written to the first entry returned by GetByTrend and the
                        	// target list is refreshed.
                        	var items = ArchiveMultipleDatapoint.GetByTrend(DbConnection, mt.Id);
                        	if (items.Count > 0) {
                        		var item = items[0];
                        		item.Description = e.DisplayText;
                        		item.Update(DbConnection);
                        		UpdateTargetData();
                            	return;
                        	}
                        } else if (subitem == colProfileCycle.Index) {
                            short newCycleTime = 0;
                        	// Text that ConvertString.ToInt16 accepts, such as "30", is stored and
                        	// shown again in its formatted form; rejected text puts back the old
                        	// display and cancels the edit.
                        	if (ConvertString.ToInt16(e.DisplayText, ref newCycleTime)) {
                                mt.IntervalTime = newCycleTime;
                        		mt.Update(DbConnection);
                                e.DisplayText = ConvertString.ToString(newCycleTime);
                                return;
                            }
                            // invalid text - restore display
                            e.DisplayText = _editedText;
                            e.Cancel = true;
                            return;
                        } else if (subitem == colProfileUpdate.Index || subitem == colProfileBuffer.Index) {
                            int sel = _cbxEditing.SelectedIndex;
                            // An index below 0 means no entry was chosen in the combo box, so the
                            // old text is restored.
                            if (sel < 0) {
                                // invalid text - restore display
                                e.DisplayText = _editedText;
                                e.Cancel = true;
                                return;
                            }

                            // Only index 0 maps to false, and any later index maps to true; for
                            // example index 0 stores false, while 1 or 2 store true.
                            if (subitem == colProfileUpdate.Index)
                                mt.UpdateMethod = sel > 0;
                            else if (subitem == colProfileBuffer.Index)
                                mt.StoreApproach = sel > 0;
                            
                            mt.Update(DbConnection);
                            return;
                        }
                    } else {
                        // check if archive multiple datapoint
                        var amd = e.Item.Tag as ArchiveMultipleDatapoint;
                    	if (amd != null && amd.GetById(DbConnection)) {
                    		int subitem = e.SubItem;
                            if (subitem == colProfileDescription.Index) {
                                amd.Description = e.DisplayText;
                                amd.Update(DbConnection);
                                UpdateTargetData();
                                return;
                            }
						}
                    }
                } else
                    e.Cancel = true;
            }
        }

        private void ctxProject_Opening(object sender, CancelEventArgs e) {
            // Without a connection no menu entry can work, so the menu does not open at all.
            if (object.ReferenceEquals(null, DbConnection)) {
                e.Cancel = true;
                return;
            }

            var selectedCount = lvProfile.SelectedItems.Count;
            // mts holds only selected trend rows; oids keeps the valid ObjectIds of those trends
            // whose records load.
            var mts = lvProfile.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag as ArchiveMultipleTrend).Where(mt => !object.ReferenceEquals(null, mt)).ToList();
            var oids = mts.Where(m => m.GetById(DbConnection)).Select(m => m.ObjectId).Where(o => o.Valid).ToList();
            // Paste is offered only when the clipboard text parses into a valid ObjectId.
            var clipboardText = Clipboard.GetText(TextDataFormat.UnicodeText);
            var oid = EvveDex.Functions.GetObjectIdFromData(clipboardText);

            mnuProjectAdd.Visible = (mts.Count > 0) && Online;
            mnuProjectRename.Visible = mts.Count == 1;
            mnuProjectCopy.Visible = selectedCount == 1;
            mnuProjectPaste.Visible = ObjectId.IsValid(oid);
            // The first separator appears when any entry above it is shown.
            mnuSepProject1.Visible = mnuProjectAdd.Visible || selectedCount == 1 || mnuProjectPaste.Visible;
            mnuProjectDelete.Visible = selectedCount > 0;
            mnuProjectDeleteValues.Visible = selectedCount > 0;
            mnuSepProject2.Visible = selectedCount > 0;
            mnuProjectSearchBrowser.Visible = selectedCount == 1;
            mnuProjectSearchEntryBrowser.Visible = oids.Count == 1;
            mnuSepProject3.Visible = selectedCount == 1;

            // Deleting values is enabled only when some selected trend has stored values; a
            // selection of datapoint rows alone leaves it disabled.
            bool delEnabled = lvProfile.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag as ArchiveMultipleTrend).Any(mt => {
                                                return mt != null && ArchiveMultipleTrendValue.CountOfValues(DbConnection, mt.Id) > 0;
                                            });
                        
            mnuProjectDeleteValues.Enabled = delEnabled;
        }

        private void mnuProjectAdd_Click(object sender, EventArgs e)
        {
            if (lvProfile.SelectedItems.Count == 0)
                return;

            // Datapoint rows in the selection are dropped; only trends are passed to
            // AddTrendToTarget.
            var mts = lvProfile.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleTrend).Where(t => !object.ReferenceEquals(null, t)).ToList();
            AddTrendToTarget(mts);
        }

        private void mnuProjectRename_Click(object sender, EventArgs e) {
            if (lvProfile.SelectedItems.Count == 1) {
                ListViewItem item = lvProfile.SelectedItems[0];
                // Only trend rows can be renamed, and only through the trend name column.
                if (item.Tag is ArchiveMultipleTrend)
                    // browse to trend name edit control
                    lvProfile.StartEditing(item, colProfileTrend.Index);
            }
        }

        private void mnuProjectCopy_Click(object sender, EventArgs e)
        {
            // A datapoint row copies its own ObjectId; a trend row copies that of its First
            // datapoint.
            if (lvProfile.SelectedItems.Count == 1 && Profile >= 0)
            {
                ListViewItem item = lvProfile.SelectedItems[0];
                var amd = item.Tag as ArchiveMultipleDatapoint;
                if (object.ReferenceEquals(null, amd)) {
                    var mt = item.Tag as ArchiveMultipleTrend;
                    if (!object.ReferenceEquals(null, mt)) {
                        amd = mt.First;
                    }
                }

                if (!object.ReferenceEquals(null, amd) && amd.GetById(DbConnection))
                {
                    // copy objectid to clipboard as unicode text
                    string data = amd.ObjectId.Build();
                    // Paste and drop read this Unicode text back through GetObjectIdFromData.
                    Clipboard.SetText(data, TextDataFormat.UnicodeText);
                }
            }
        }

        private void mnuProjectPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                string data = Clipboard.GetText(TextDataFormat.UnicodeText);
                ObjectId oid = EvveDex.Functions.GetObjectIdFromData(data);
                
                // The pasted datapoint goes next to the first selected row, or to no row when
                // nothing is selected.
                ListViewItem item = lvProfile.SelectedItems.Count > 0 ? lvProfile.SelectedItems[0] : null;

                var res = AddDatapointToProject(item, oid);
                if (!object.ReferenceEquals(null, res))
                    UpdateProfileTrend(res.Item1, res.Item2);
            }
        }

        private void mnuProjectDelete_Click(object sender, EventArgs e)
        {
            if (lvProfile.SelectedItems.Count > 0 && Profile >= 0)
            {   
                // One selected row names that row in the prompt; several rows use the generic
                // prompt.
                string text = Strings.ArchiveDeleteDataQuerySelected;
                if (lvProfile.SelectedItems.Count == 1) {
                    ListViewItem item = lvProfile.SelectedItems[0];
                    text = string.Format(Strings.ArchiveDeleteDataQueryFmt, item.Name);    
                }

                // Button2 makes No the default, so pressing Enter does not delete.
                DialogResult ret = MessageBox.Show(text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (ret == DialogResult.Yes)
                {
                    // Trend and datapoint rows call the matching Delete overload; rows of other
                    // types are skipped.
                    foreach (ListViewItem item in lvProfile.SelectedItems.Cast<ListViewItem>()) {
                        var mt = item.Tag as ArchiveMultipleTrend;
                        if (!object.ReferenceEquals(null, mt))
                            Delete(mt);

                        var amd = item.Tag as ArchiveMultipleDatapoint;
                        if (!object.ReferenceEquals(null, amd))
                            Delete(amd);
                    }

                    // Cleared after the deletes, before the list is rebuilt through
                    // UpdateProfileTrend(0, 0).
                    DbConnection.Full = false;
                    UpdateProfileTrend(0, 0);
                }
            }
        }

        private void mnuProjectDeleteValues_Click(object sender, EventArgs e)
        {
            if (lvProfile.SelectedItems.Count > 0 && Profile >= 0)
            {
                string text = Strings.ArchiveDeleteDataValuesQuerySelected;
                if (lvProfile.SelectedItems.Count == 1) {
                    ListViewItem item = lvProfile.SelectedItems[0];
                    // Unlike the delete prompt, this one shows the row's Text instead of its Name.
                    text = string.Format(Strings.ArchiveDeleteDataValuesQueryFmt, item.Text);
                }

                DialogResult ret = MessageBox.Show(text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (ret == DialogResult.Yes) {
                    foreach (ListViewItem item in lvProfile.SelectedItems.Cast<ListViewItem>()) {
                        var mt = item.Tag as ArchiveMultipleTrend;
                        if (!object.ReferenceEquals(null, mt))
                            DeleteValues(mt);

                        var amd = item.Tag as ArchiveMultipleDatapoint;
                        if (!object.ReferenceEquals(null, amd))
                            DeleteValues(amd);
                    }

                    // Mirrors the delete path: the flag is cleared and the list rebuilt after all
                    // values are removed.
                    DbConnection.Full = false;
                    UpdateProfileTrend(0, 0);
                }
            }
        }

        private void mnuProjectSearchBrowser_Click(object sender, EventArgs e)
        {
            if (lvProfile.SelectedItems.Count != 1 || object.ReferenceEquals(null, DbConnection))
                return;

            ListViewItem item = lvProfile.SelectedItems[0];

            // A trend row points the browser at its first datapoint from GetByTrend; a trend
            // without datapoints does nothing.
            var amd = item.Tag as ArchiveMultipleDatapoint;
            if (object.ReferenceEquals(null, amd)) {
                var mt = item.Tag as ArchiveMultipleTrend;
                if (object.ReferenceEquals(null, mt))
                    return;
                var amds = ArchiveMultipleDatapoint.GetByTrend(DbConnection, mt.Id);
                if (amds.Count == 0)
                    return;
                amd = amds[0];
            }
            OnObjectIdSelect(amd.ObjectId);
        }

        private void mnuProjectSearchEntryBrowser_Click(object sender, EventArgs e)
        {
            if (lvProfile.SelectedItems.Count != 1 || object.ReferenceEquals(null, DbConnection))
                return;

            ListViewItem item = lvProfile.SelectedItems[0];

            var mt = item.Tag as ArchiveMultipleTrend;
            if (object.ReferenceEquals(null, mt))
                return;

            // Uses the trend's own ObjectId, which is only available once its record loads.
            if (!mt.GetById(DbConnection))
                return;

            OnObjectIdSelect(mt.ObjectId);
        }

        private void mnuProjectRefresh_Click(object sender, EventArgs e) {
            UpdateProfileTrend(0, 0);
        }

        private void mnuProjectArrange_Click(object sender, EventArgs e) {
            lvProfile.ArrangeColumns();
        }


        /// <summary>
        /// Saves each target trend as a profile trend unless an identical one already exists. The
        /// datapoint list is the target rows whose Trend is this same trend object, with amt.First
        /// put in front, filtered through RemoveEmptyEntries on ObjectType below 65535. Stored
        /// trends of the same object, with member id -1, are compared by SequenceEqual, so order
        /// and element equality both count. On a match nothing is written; otherwise amt is
        /// inserted under the profile and every listed datapoint is inserted under its new Id.
        /// </summary>
        private void CreateProfileTrend(List<ArchiveMultipleTrend> amts) {
            // CheckProfile runs before the loop, and its Id is used for each inserted trend.
            var profile = CheckProfile();

            // get all profile trends associated with this object
            foreach (var amt in amts) {
                // make list of datapoints associated with target trend
                var thisAmds = lvTarget.Items.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleDatapoint).Where(d => !object.ReferenceEquals(null, d) && object.ReferenceEquals(d.Trend, amt)).ToList();
                // prepend master object
                thisAmds.Insert(0, amt.First);
                thisAmds = ArchiveManager.RemoveEmptyEntries(thisAmds, amd => amd.ObjectType < 65535).ToList();

                bool foundMatch = false;
                var targetOid = new ObjectId(amt.ObjectType, amt.ObjectUniqueId, -1);

                // get all trends of same object type and object id
                var foundTrends = ArchiveMultipleTrend.GetByObjectId(DbConnection, targetOid);

                // compare selected datapoints with datapoints of found trends to determine, 
                // if trend already exists
                var first = amt;
                foreach (var ft in foundTrends) {
                    var ftDatapoints = ArchiveMultipleDatapoint.GetByTrend(DbConnection, ft.Id);
                    foundMatch = thisAmds.SequenceEqual(ftDatapoints);
                    if (foundMatch) {
                        first = ft;
                        break;
                    }
                }

                // first stays amt when no match is found, so the new records belong to the target
                // trend object.
                if (!foundMatch) {
                    // create new profile trend
                    first.Insert(DbConnection, profile.Id);

                    foreach (var amd in thisAmds) {
                        // insert datapoints
                        amd.Insert(DbConnection, first.Id);
                    }
                }
            }
        }


        private void ReadArchiveItems()
        {
            // Reading needs an online connection and the download button enabled; that button is
            // turned off while a read or erase runs.
            if (!Online || !this.tsbTargetDownloadConfig.Enabled)
                return;

            // Takes every target row whose check image index is above 0.
            var items = lvTarget.Items.Cast<ListViewItem>().Where(i => i.StateImageIndex > 0).Select(i => i.Tag as ArchiveMultipleTrend).ToList();
            CreateProfileTrend(items);
                
            // redisplay profile - select current target
            UpdateProfileTrend(0, 0);

            if (items.Count > 0) {
                // Profile trends are created and the list redrawn before reading starts, even when
                // no row is checked.
                StartReadItems(items);
            }
        }

        private void ReadArchiveSelectedItems()
        {
            if (!Online || !this.tsbTargetDownloadConfig.Enabled)
                return;

            // Every selected row is taken. A row whose Tag is not a trend is skipped.
            var items = lvTarget.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as ArchiveMultipleTrend).Where(t => !object.ReferenceEquals(null, t)).ToList();
            CreateProfileTrend(items);

            // redisplay profile - select current target
            UpdateProfileTrend(0, 0);

            if (items.Count > 0) {
                StartReadItems(items);
            }
        }


        private void StartReadItems(ICollection<ArchiveMultipleTrend> mts) {
            // A disabled download button means a read or erase is already running.
            if (!tsbTargetDownloadConfig.Enabled || mts.Count == 0)
                return;

            // Controls stay locked after this returns; the read itself is started by the call
            // below.
            ReadStarted();

            DateTime start;
            DateTime end;
            GetStartAndEndDate(out start, out end);
            // The engineering unit of the first trend is used for the whole read, so all trends
            // are read in that one unit.
            short unitId = mts.First().EngineeringUnit;
            // The ids are packed as an object holding an object array because the call takes them
            // by ref.
            object ids = mts.Select(d => ObjectId.Build(d.ObjectType, d.ObjectUniqueId)).Cast<object>().ToArray();

            _archive.ReadValuesByTimeMultiple(ref ids, start, end, (RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t)unitId);
        }

        private void ReadStarted() {
            // Also locks the profile toolbar and combo box, so neither the profile nor its list
            // can change during a read.
            EnableTargetControls(false);
            tsProfile.Enabled = false;
            cbxProfile.Enabled = false;
        }


        private void ReadDone() {
            EnableTargetControls(true);
            tsProfile.Enabled = true;
            cbxProfile.Enabled = true;
        }


        /// <summary>
        /// Every target toolbar button that can start or change work is switched together, so one
        /// call covers both read and erase paths.
        /// </summary>
        private void EnableTargetControls(bool enable) {
            this.tsbTargetCheckAll.Enabled = enable;
            this.tsbTargetDownloadConfig.Enabled = enable;
            this.tsbTargetRefreshConfig.Enabled = enable;
            this.tsbTargetUnregister.Enabled = enable;
            this.tsbTargetErase.Enabled = enable;
        }


        /// <summary>
        /// Locks the target list and menu and shows a marquee bar while bgwDelete erases the given
        /// trends; an empty collection starts nothing.
        /// </summary>
        private void StartDeleteTrend(ICollection<ArchiveMultipleTrend> mts) {
            if (mts.Count > 0) {
            	tsbTargetCancel.Visible = true;
            	prbTarget.Visible = true;
            	prbTarget.Style = ProgressBarStyle.Marquee;
	            prbTarget.MarqueeAnimationSpeed = 500;
	            EnableTargetControls(false);
	            ctxTarget.Enabled = false;
	            lvTarget.Enabled = false;
	            bgwDelete.RunWorkerAsync(mts);
            }
        }


        /// <summary>
        /// Written on the worker thread for each trend, then read by the completed handler after
        /// the worker has finished.
        /// </summary>
        private string _deleteTrendName;

        /// <summary>
        /// Erases each trend by its object-level id. TakeWhile checks for cancellation before each
        /// trend, so a cancel stops before the next erase, not during the current one.
        /// </summary>
        private void bgwDelete_DoWork(object sender, DoWorkEventArgs e) 
        {
            var bgw = sender as BackgroundWorker;
            var mts = e.Argument as ICollection<ArchiveMultipleTrend>;
            if (object.ReferenceEquals(null, bgw) || object.ReferenceEquals(null, mts))
                return;

            foreach (var mt in mts.TakeWhile(t => !bgw.CancellationPending))
            {
                // The field holds the name of the trend being erased, so an error can be logged
                // with it. On an exception it keeps the failing trend's name.
                _deleteTrendName = mt.Name;
                e.Result = mt.Name;
                string oid = ObjectId.Build(mt.ObjectType, mt.ObjectUniqueId);
                _archive.Erase(oid);
            }

            // Setting e.Cancel makes RunWorkerCompleted see Cancelled instead of a result.
            if (bgw.CancellationPending)
                e.Cancel = true;

            // After a normal finish Result is null; when Erase throws, this line is never reached
            // and the exception reaches the completed handler as e.Error.
            e.Result = null;
        }

        private void bgwDelete_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BackgroundWorker bgw = sender as BackgroundWorker;
            if (object.ReferenceEquals(null, bgw))
                return;

            // A cancelled run unlocks the UI but does not refresh the target list.
            if (e.Cancelled)
            {
                EraseDone();
                return;
            }

            if (!object.ReferenceEquals(null, e.Error)) {
                // The failing trend's name is taken from the field set in the worker.
                _log.WriteLog(string.Format(Errors.ErrDatapointCantUnRegistered, _deleteTrendName, e.Error.Message), LogLevel.Error, this.Text);
            }

            // Both success and error reach here, so the UI is always unlocked and the target list
            // reloaded.
            EraseDone();
            UpdateTargetData();
        }



        /// <summary>
        /// Locks the same controls as StartDeleteTrend, then erases the whole archive on bgwErase.
        /// An exception from starting the worker, such as when it is already busy, is logged
        /// instead of thrown.
        /// </summary>
        private void EraseStart() {
            try {
                this.tsbTargetCancel.Visible = true;
				prbTarget.Visible = true;
				prbTarget.Style = ProgressBarStyle.Marquee;
	            prbTarget.MarqueeAnimationSpeed = 500;
	            
                EnableTargetControls(false);
                this.ctxTarget.Enabled = false;
                this.lvTarget.Enabled = false;
                this.bgwErase.RunWorkerAsync();
            }
            catch(Exception err)
            {
                _log.WriteLog(string.Format(Errors.ArchiveUnableToDelete, err.Message), LogLevel.Error, this.Text);
            }
        }

        /// <summary>
        /// Shared by erase-all and trend deletion, so the end-of-erase message is logged after
        /// either one.
        /// </summary>
        private void EraseDone() {
            tsbTargetCancel.Visible = false;
			// The bar is set back to Continuous before hiding, so the marquee animation stops.
			prbTarget.Style = ProgressBarStyle.Continuous;
        	prbTarget.Visible = false;
            
            EnableTargetControls(true);

            this.ctxTarget.Enabled = true;
            this.lvTarget.Enabled = true;
            this.UseWaitCursor = false;

            _log.WriteLog(Strings.ArchiveEndErase, LogLevel.Info, this.Text);
        }


        private void bgwErase_DoWork(object sender, DoWorkEventArgs e)
        {
            // Stays -1 when the worker argument is missing; only a finished, uncancelled erase
            // sets it to 0.
            e.Result = -1;

            var bgw = sender as BackgroundWorker;
            if (object.ReferenceEquals(null, bgw))
                return;

            _log.WriteLog(Strings.ArchiveBeginErase, LogLevel.Info, this.Text);
            this._archive.EraseAll(false, false, true);
            // Cancellation is checked only after EraseAll returns, so it cannot stop the erase
            // partway.
            if (bgw.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // no cancellation - true result = 0
            e.Result = 0;
        }
    }
}
