/*
 * Drives the window menu of the docking manager and raises this control's selection and modified
 * events. Activating a dock control stores it in _dock, and every menu action works on that stored
 * control. The menu is shown at the position the manager gives, and its items are set from the
 * control's dock situation while it opens.
 */
using System;
using System.Windows.Forms;
using EvveDex;

namespace QuanoZa
{
    internal sealed partial class ArchiveMultipleControl : UserControl, IModifiable
    {
        private void sandDockManager_DockControlActivated(object sender, TD.SandDock.DockControlEventArgs e)
        {
            _dock = e.DockControl;
        }
        
        private void sandDockManager_ShowControlContextMenu(object sender, TD.SandDock.ShowControlContextMenuEventArgs e)
        {
            ctxWindow.Show(e.DockControl, e.Position);
        }

        private void ctxWindow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            // A docked window offers Float and Auto Hide, and a floating one offers Dock. Auto
            // Hide is shown checked while the window is collapsed.
            bool isDocked = _dock.DockSituation == TD.SandDock.DockSituation.Docked;
            mnuDock.Visible = _dock.DockSituation == TD.SandDock.DockSituation.Floating;
            mnuFloat.Visible = isDocked;
            mnuAutoHide.Visible = isDocked;
            mnuAutoHide.Checked = _dock.Collapsed;
        }

        private void mnuFloat_Click(object sender, EventArgs e)
        {
            if (object.ReferenceEquals(null, _dock))
                return;
            if (_dock.DockSituation != TD.SandDock.DockSituation.Docked)
                return;
            // Expands the window out of auto-hide before it opens floating.
            _dock.Collapsed = false;
            _dock.OpenFloating();
        }

        private void mnuDock_Click(object sender, EventArgs e)
        {
            if (object.ReferenceEquals(null, _dock))
                return;
            if (_dock.DockSituation != TD.SandDock.DockSituation.Floating)
                return;
            _dock.OpenDocked(TD.SandDock.WindowOpenMethod.OnLastActiveSide);
        }

        private void mnuAutoHide_Click(object sender, EventArgs e)
        {
            if (object.ReferenceEquals(null, _dock))
                return;
            _dock.Collapsed = !_dock.Collapsed;
        }

        #region ObjectSelect Event

        void OnObjectIdSelect(ObjectId objectId)
        {
            // Copying the delegate to a local lets the null check and the call use the same
            // handler list.
            var evt = this.ObjectIdSelect;
            if (object.ReferenceEquals(null, evt))
                return;

            var eventArgs = new ObjectId.ObjectEventArgs(objectId);
            evt(this, eventArgs);
        }

        #endregion
        #region ModifiedChange Event

        /// <summary>
        /// If there is a listener of the ModifiedChange Event, raises the event
        /// </summary>
        /// <param name="modified">True, if the source is modified otherwise false</param>
        bool OnControlModified(bool modified)
        {
            // With no listeners, the passed flag comes back unchanged.
            var evt = this.ControlModified;
            if (object.ReferenceEquals(null, evt))
                return modified;

            // With listeners, false returns at once without raising the event. True raises the
            // event and returns the args' Modified value as it stands after the listeners have
            // run.
            if (!modified)
                return false;

            var eventArgs = new ModifiedEventArgs(true);
            evt(this, eventArgs);
            return eventArgs.Modified;
        }

        #endregion
    }
}
