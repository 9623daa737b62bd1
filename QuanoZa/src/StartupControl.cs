/*
 * Startup page control that lists recent project files and turns user actions into events for the
 * host to handle. The host fills the list through Files, and each item keeps its full path in Tag.
 * Clicking an item, pressing Enter or choosing Open raises LoadProject with that path. Remove
 * raises RemoveProject and drops the item only if the result allows it. Toggling either checkbox
 * sets Modified, which passes through ControlModified handlers that can override the flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvveDex;

namespace QuanoZa
{
    /// <summary>
    /// This class implements the startup page control
    /// </summary>
    public sealed partial class StartupControl : UserControl, IModifiable
    {
        #region Constants

        #region Strings

        /// <summary>
        /// Category name shared by the attributes on the public properties below.
        /// </summary>
        private const string PropertyCategory = "Misc";

        #endregion

        #endregion

        #region Member variables

        /// <summary>
        /// Backing field for Modified; it holds the value left after ControlModified handlers have
        /// run.
        /// </summary>
        private bool _modified = false;

        #endregion

        #region Events

        /// <summary>
        /// This event indicates that a control has been modified
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// This event is fired when a project file has been chosen to load
        /// </summary>
        public event EventHandler<FileEventArgs> LoadProject;

        /// <summary>
        /// This event is fired when a project file has been chosen to remove
        /// </summary>
        public event EventHandler<FileEventArgs> RemoveProject;

        /// <summary>
        /// This event is fired when a project is chosen to open
        /// </summary>
        public event EventHandler OpenProject;

        /// <summary>
        /// This event is fired when a project is chosen to create
        /// </summary>
        public event EventHandler CreateProject;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public StartupControl()
        {
            InitializeComponent();

            // Replaces the transparent back colour the designer gives the checkboxes with the
            // control's own colour, which InitializeComponent has already set.
            cbClose.BackColor = BackColor;
            cbShow.BackColor = BackColor;
        }

        #endregion

        #region Interface

        #region IModifiable Members

        [Browsable(false), Category(PropertyCategory)]
        public bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                // Setting true raises ControlModified and stores whatever e.Modified holds when
                // the handlers finish. Setting false skips the handlers and stores false.
                _modified = OnControlModified(value);
            }
        }

        #endregion

        [Browsable(false), Category(PropertyCategory)]
        public string HelpNamespace
        {
            get
            {
                return this.helpProvider.HelpNamespace;
            }
            set
            {
                this.helpProvider.HelpNamespace = value;
            }
        }

        #endregion

        #region Properties

        [Browsable(false), Category(PropertyCategory)]
        public string[] Files
        {
            set
            {
                // Write-only; a null array leaves the current list untouched because SetFiles
                // ignores null.
                SetFiles(value);
            }
        }

        [Category(PropertyCategory), Browsable(true)]
        public bool CloseLoad
        {
            // Writes go straight to the checkbox, so a real change fires cbClose_CheckedChanged
            // and marks the control modified.
            get { return cbClose.Checked; }
            set { cbClose.Checked = value; }
        }

        [Browsable(true), Category(PropertyCategory)]
        public bool ShowStart
        {
            get { return cbShow.Checked; }
            set { cbShow.Checked = value; }
        }

        #endregion

        #region Methods

        #region Control Helpers

        /// <summary>
        /// Rebuilds the list from scratch. Each path becomes an item that shows the file name, with
        /// the full path as Tag and tooltip and image 0 from imgList. An empty sequence leaves the
        /// list empty; null does nothing, not even focusing the list.
        /// </summary>
        private void SetFiles(IEnumerable<string> files)
        {
            if (!object.ReferenceEquals(null, files))
            {
                lvProject.Items.Clear();

                // For example, the path C:\Work\Demo.prj becomes an item showing Demo.prj, and its
                // Tag and tooltip hold the full path.
                foreach (ListViewItem item in from file in files
                                              select new ListViewItem(Path.GetFileName(file))
                                              {
                                                  Tag = file,
                                                  ToolTipText = file,
                                                  ImageIndex = 0
                                              })
                {
                    lvProject.Items.Add(item);
                }

                if (lvProject.Items.Count > 0)
                {
                    // Select first item in list
                    lvProject.AutoResizeColumn(colProject.Index, ColumnHeaderAutoResizeStyle.ColumnContent);
                    lvProject.Items[0].Selected = true;
                }

                lvProject.Focus();
            }
        }


        #endregion

        #region Event Handlers

        private void StartupControl_Enter(object sender, EventArgs e)
        {
        }

        private void lvProject_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = lvProject.GetItemAt(e.X, e.Y);
            // Shows the hand cursor only while the pointer is over an item, matching the one-click
            // activation of the list.
            Cursor.Current = object.ReferenceEquals(null, item) ? Cursors.Default : Cursors.Hand;
        }

        private void lvProject_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks load a project; a right click is left to the context menu.
            if (e.Button == MouseButtons.Left)
            {
                ListViewItem item = lvProject.GetItemAt(e.X, e.Y);

                if (!object.ReferenceEquals(null, item))
                {
                    // The Tag holds the full path set by SetFiles. The load result is not used
                    // here.
                    string file = item.Tag as string;
                    OnLoadProject(file);
                }
            }
        }

        private void lvProject_KeyDown(object sender, KeyEventArgs e)
        {
            // MultiSelect is off, so SelectedItems holds at most one item.
            if (e.KeyCode == Keys.Return && lvProject.SelectedItems.Count > 0)
            {
                ListViewItem item = lvProject.SelectedItems[0];

                if (!object.ReferenceEquals(null, item))
                {
                    string file = item.Tag as string;
                    OnLoadProject(file);
                }
            }
        }

        private void lblOpen_Click(object sender, EventArgs e)
        {
            OnOpenProject();
        }

        private void lblCreate_Click(object sender, EventArgs e)
        {
            OnCreateProject();
        }

        private void cbClose_CheckedChanged(object sender, EventArgs e)
        {
            Modified = true;
        }

        private void cbShow_CheckedChanged(object sender, EventArgs e)
        {
            Modified = true;
        }

        private void ctxProject_Opening(object sender, CancelEventArgs e)
        {
            // Cancels the menu when nothing is selected, so Open and Remove appear only with a
            // selection.
            e.Cancel = lvProject.SelectedItems.Count == 0;
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            if (lvProject.SelectedItems.Count > 0)
            {
                ListViewItem item = lvProject.SelectedItems[0];

                if (!object.ReferenceEquals(null, item))
                {
                    string file = item.Tag as string;
                    OnLoadProject(file);
                }
            }
        }

        private void mnuRemove_Click(object sender, EventArgs e)
        {
            if (lvProject.SelectedItems.Count > 0)
            {
                ListViewItem item = lvProject.SelectedItems[0];

                if (!object.ReferenceEquals(null, item))
                {
                    string file = item.Tag as string;

                    // The item leaves the list only when no handler is attached or the handlers
                    // leave Result true.
                    if (OnRemoveProject(file))
                    {
                        lvProject.SelectedItems[0].Remove();
                    }
                }
            }
        }


        #endregion

        #region Event Raisers

        private bool OnRemoveProject(string path)
        {
            // Reading the event into a local first means a handler removed between the check and
            // the call cannot cause a null invocation.
            EventHandler<FileEventArgs> handler = RemoveProject;

            if (object.ReferenceEquals(null, handler))
            {
                // With no subscriber, the removal counts as approved.
                return true;
            }

            FileEventArgs e = new FileEventArgs(path, true);
            // Handlers report the outcome through e.Result, which is returned to the caller.
            handler(this, e);
            return e.Result;
        }

        private bool OnControlModified(bool modified)
        {
            EventHandler<ModifiedEventArgs> handler = ControlModified;

            // Only a change to true is reported; false is returned as is without calling handlers.
            if (modified && !object.ReferenceEquals(null, handler))
            {
                ModifiedEventArgs e = new ModifiedEventArgs(true);

                handler(this, e);

                // A handler can veto the change; if it sets e.Modified to false, Modified stays
                // false.
                modified = e.Modified;
            }

            return modified;
        }

        private bool OnLoadProject(string path)
        {
            EventHandler<FileEventArgs> handler = LoadProject;
            
            if (object.ReferenceEquals(null, handler))
            {
                // With no subscriber the load counts as succeeded, although the callers in this
                // control ignore the result.
                return true;
            }

            FileEventArgs e = new FileEventArgs(path, true);
            handler(this, e);
            return e.Result;
        }

        private void OnOpenProject()
        {
            EventHandler handler = OpenProject;
            // Does nothing when no handler is attached.
            if (!object.ReferenceEquals(null, handler))
                handler(this, EventArgs.Empty);
        }

        private void OnCreateProject()
        {
            EventHandler handler = CreateProject;
            if (!object.ReferenceEquals(null, handler))
                handler(this, EventArgs.Empty);
        }

        #endregion
        #endregion
    }

}
