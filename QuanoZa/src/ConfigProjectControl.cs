/*
 * A Windows Forms panel that shows the project's OEM folder and lists the zip archives in the
 * project's Version folder, where a new archive can be created or a selected one unpacked over the
 * project folder. ProjectFilename fixes both folders, so it and ProjectManagementClass must be set
 * before Start fills the list. Create and recover run only when a handler of the matching Start
 * event sets Result to true; the matching End event follows, then Start refreshes the list.
 * Choosing or creating an OEM folder asks the window through OemProjectSet or OemProjectCreated,
 * and only an accepted folder is stored and raises ControlModified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using EvveDex;

namespace QuanoZa
{
    /// <summary>
    /// Project configuration panel: the OEM project used by the project, and the saved versions of
    /// the project (Version\*.zip), which can be created and recovered.
    /// </summary>
    public sealed class ConfigProjectControl : UserControl
    {
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Fixed width with the year first, so version names made with it sort by time as plain
        /// text.
        /// </summary>
        private const string VersionDateFormat = "yyyy-MM-dd_HH-mm-ss";

        private IContainer components = null;
        private HelpProvider helpProvider;
        private GroupBox gbOem;
        private TextBox txtOem;
        private Button btnOemSet;
        private Button btnOemCreate;
        private GroupBox gbVersion;
        private ListView lvVersion;
        private ColumnHeader colDate;
        private ColumnHeader colComment;
        private Label lblComment;
        private TextBox txtComment;
        private Button btnCreateVersion;
        private Button btnRecoverVersion;

        /// <summary>
        /// Backing field of Modified; Stop and the property's false branch change it without
        /// raising ControlModified.
        /// </summary>
        private bool _modified;

        private void InitializeComponent()
        {
            this.helpProvider = new HelpProvider();
            this.gbOem = new GroupBox();
            this.txtOem = new TextBox();
            this.btnOemSet = new Button();
            this.btnOemCreate = new Button();
            this.gbVersion = new GroupBox();
            this.lvVersion = new ListView();
            this.colDate = new ColumnHeader();
            this.colComment = new ColumnHeader();
            this.lblComment = new Label();
            this.txtComment = new TextBox();
            this.btnCreateVersion = new Button();
            this.btnRecoverVersion = new Button();
            this.gbOem.SuspendLayout();
            this.gbVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbOem
            // 
            this.gbOem.Controls.Add(this.txtOem);
            this.gbOem.Controls.Add(this.btnOemSet);
            this.gbOem.Controls.Add(this.btnOemCreate);
            this.gbOem.Dock = DockStyle.Top;
            this.gbOem.Name = "gbOem";
            this.gbOem.Size = new Size(720, 56);
            this.gbOem.TabIndex = 0;
            this.gbOem.TabStop = false;
            this.gbOem.Text = "OEM project";
            // 
            // txtOem
            // 
            this.txtOem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtOem.Location = new Point(6, 22);
            this.txtOem.Name = "txtOem";
            this.txtOem.ReadOnly = true;
            this.txtOem.Size = new Size(508, 20);
            this.txtOem.TabIndex = 0;
            // 
            // btnOemSet
            // 
            this.btnOemSet.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOemSet.Location = new Point(520, 19);
            this.btnOemSet.Name = "btnOemSet";
            this.btnOemSet.Size = new Size(95, 25);
            this.btnOemSet.TabIndex = 1;
            this.btnOemSet.Text = "Select...";
            this.btnOemSet.UseVisualStyleBackColor = true;
            this.btnOemSet.Click += new EventHandler(this.btnOemSet_Click);
            // 
            // btnOemCreate
            // 
            this.btnOemCreate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOemCreate.Location = new Point(619, 19);
            this.btnOemCreate.Name = "btnOemCreate";
            this.btnOemCreate.Size = new Size(95, 25);
            this.btnOemCreate.TabIndex = 2;
            this.btnOemCreate.Text = "New...";
            this.btnOemCreate.UseVisualStyleBackColor = true;
            this.btnOemCreate.Click += new EventHandler(this.btnOemCreate_Click);
            // 
            // gbVersion
            // 
            this.gbVersion.Controls.Add(this.lvVersion);
            this.gbVersion.Controls.Add(this.lblComment);
            this.gbVersion.Controls.Add(this.txtComment);
            this.gbVersion.Controls.Add(this.btnCreateVersion);
            this.gbVersion.Controls.Add(this.btnRecoverVersion);
            this.gbVersion.Dock = DockStyle.Fill;
            this.gbVersion.Name = "gbVersion";
            this.gbVersion.Size = new Size(720, 387);
            this.gbVersion.TabIndex = 1;
            this.gbVersion.TabStop = false;
            this.gbVersion.Text = "Versions";
            // 
            // lvVersion
            // 
            this.lvVersion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvVersion.Columns.AddRange(new ColumnHeader[] { this.colDate, this.colComment });
            this.lvVersion.FullRowSelect = true;
            this.lvVersion.HideSelection = false;
            this.lvVersion.Location = new Point(6, 19);
            this.lvVersion.MultiSelect = false;
            this.lvVersion.Name = "lvVersion";
            this.lvVersion.Size = new Size(708, 300);
            this.lvVersion.TabIndex = 0;
            this.lvVersion.UseCompatibleStateImageBehavior = false;
            this.lvVersion.View = View.Details;
            this.lvVersion.SelectedIndexChanged += new EventHandler(this.lvVersion_SelectedIndexChanged);
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 150;
            // 
            // colComment
            // 
            this.colComment.Text = "Comment";
            this.colComment.Width = 500;
            // 
            // lblComment
            // 
            this.lblComment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new Point(6, 331);
            this.lblComment.Name = "lblComment";
            this.lblComment.Text = "Comment";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtComment.Location = new Point(66, 328);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new Size(448, 20);
            this.txtComment.TabIndex = 1;
            this.txtComment.Text = "Version";
            // 
            // btnCreateVersion
            // 
            this.btnCreateVersion.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCreateVersion.Location = new Point(520, 325);
            this.btnCreateVersion.Name = "btnCreateVersion";
            this.btnCreateVersion.Size = new Size(95, 25);
            this.btnCreateVersion.TabIndex = 2;
            this.btnCreateVersion.Text = "Create";
            this.btnCreateVersion.UseVisualStyleBackColor = true;
            this.btnCreateVersion.Click += new EventHandler(this.btnCreateVersion_Click);
            // 
            // btnRecoverVersion
            // 
            this.btnRecoverVersion.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRecoverVersion.Enabled = false;
            this.btnRecoverVersion.Location = new Point(619, 325);
            this.btnRecoverVersion.Name = "btnRecoverVersion";
            this.btnRecoverVersion.Size = new Size(95, 25);
            this.btnRecoverVersion.TabIndex = 3;
            this.btnRecoverVersion.Text = "Recover";
            this.btnRecoverVersion.UseVisualStyleBackColor = true;
            this.btnRecoverVersion.Click += new EventHandler(this.btnRecoverVersion_Click);
            // 
            // ConfigProjectControl
            // 
            this.Controls.Add(this.gbVersion);
            this.Controls.Add(this.gbOem);
            this.Name = "ConfigProjectControl";
            this.Size = new Size(720, 443);
            this.gbOem.ResumeLayout(false);
            this.gbOem.PerformLayout();
            this.gbVersion.ResumeLayout(false);
            this.gbVersion.PerformLayout();
            this.ResumeLayout(false);
        }

        public ConfigProjectControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Events

        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ResultEventArgs> StartCreateVersion;
        public event EventHandler EndCreateVersion;
        public event EventHandler<ResultEventArgs> StartRecoverVersion;
        public event EventHandler EndRecoverVersion;
        public event EventHandler<FileEventArgs> OemProjectCreated;
        public event EventHandler<FileEventArgs> OemProjectSet;

        #endregion

        #region Properties

        [Category(PropertyCategory)]
        public bool Service { get; set; }

        [Category(PropertyCategory)]
        public bool Online { get; set; }

        [Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// Setting true raises ControlModified.
        /// </summary>
        [Category(PropertyCategory)]
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                if (value)
                {
                    EventHandler<ModifiedEventArgs> handler = ControlModified;
                    if (handler != null)
                        handler(this, new ModifiedEventArgs(true));
                }
            }
        }

        /// <summary>
        /// Full name of the project file; its folder is the project folder.
        /// </summary>
        [Browsable(false)]
        public string ProjectFilename { get; set; }

        [Browsable(false)]
        public string ProjectPathOem
        {
            get { return txtOem.Text; }
            set { txtOem.Text = value ?? string.Empty; }
        }

        [Browsable(false)]
        public ProjectManagement ProjectManagementClass { get; set; }

        private string ProjectDirectory
        {
            // Empty without a project file; VersionDirectory would then be the relative "Version",
            // which is why Start tests this first.
            get { return string.IsNullOrEmpty(ProjectFilename) ? string.Empty : Path.GetDirectoryName(ProjectFilename); }
        }

        private string VersionDirectory
        {
            get { return Path.Combine(ProjectDirectory, "Version"); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the version list from the project's Version folder.
        /// </summary>
        public void Start()
        {
            // The list is cleared and Recover disabled before any check, so without a project or
            // Version folder the panel shows an empty list.
            lvVersion.Items.Clear();
            btnRecoverVersion.Enabled = false;
            if (string.IsNullOrEmpty(ProjectDirectory) || !Directory.Exists(VersionDirectory))
                return;

            // One temporary file serves every archive; it is deleted before each extraction so an
            // archive without Config.xml cannot show the previous archive's date and comment, and
            // deleted again at the end.
            string config = Path.Combine(Path.GetTempPath(), "Config.xml");
            foreach (string file in Directory.GetFiles(VersionDirectory, "*.zip"))
            {
                // Fallback when no config is read: an archive "A.zip" shows "A" with an empty
                // comment.
                string date = Path.GetFileNameWithoutExtension(file);
                string comment = string.Empty;
                if (!ReferenceEquals(ProjectManagementClass, null))
                {
                    File.Delete(config);
                    ProjectManagementClass.ExtractConfig(file, config);
                    ConfigFile cnf = File.Exists(config) ? ProjectManagementClass.ReadConfig(config) : null;
                    if (!ReferenceEquals(cnf, null))
                    {
                        date = cnf.Date;
                        comment = cnf.Comment;
                    }
                }
                // The full archive path rides in Tag; btnRecoverVersion_Click reads it back from
                // there.
                ListViewItem item = new ListViewItem(date) { Tag = file };
                item.SubItems.Add(comment);
                lvVersion.Items.Add(item);
            }
            File.Delete(config);
        }

        /// <summary>
        /// Ends editing; the OEM path is read through ProjectPathOem.
        /// </summary>
        public void Stop()
        {
            _modified = false;
        }

        private void lvVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRecoverVersion.Enabled = lvVersion.SelectedItems.Count == 1;
        }

        private void btnCreateVersion_Click(object sender, EventArgs e)
        {
            // Result starts false, so with no handler subscribed, or one that leaves it false, no
            // version is created.
            ResultEventArgs start = new ResultEventArgs(false);
            EventHandler<ResultEventArgs> handler = StartCreateVersion;
            if (handler != null)
                handler(this, start);
            if (!start.Result || ReferenceEquals(ProjectManagementClass, null))
                return;

            string path;
            // An empty comment box falls back to "Version".
            string comment = string.IsNullOrEmpty(txtComment.Text) ? "Version" : txtComment.Text;
            // The version name is the current local time in VersionDateFormat; the project and
            // current OEM folders are passed to SaveVersion.
            ProjectManagementClass.SaveVersion(DateTime.Now.ToString(VersionDateFormat), comment, ProjectDirectory, ProjectManagementClass.CurrentOemDirectory, false, out path);

            EventHandler end = EndCreateVersion;
            if (end != null)
                end(this, EventArgs.Empty);
            // Reloads the list so the new archive appears.
            Start();
        }

        /// <summary>
        /// The selected version archive is unpacked over the project folder.
        /// </summary>
        private void btnRecoverVersion_Click(object sender, EventArgs e)
        {
            if (lvVersion.SelectedItems.Count != 1)
                return;
            string file = lvVersion.SelectedItems[0].Tag as string;

            ResultEventArgs start = new ResultEventArgs(false);
            EventHandler<ResultEventArgs> handler = StartRecoverVersion;
            if (handler != null)
                handler(this, start);
            // As with creating, a handler must set Result to true before anything is unpacked.
            if (!start.Result)
                return;

            using (ZipInputStream zip = ZipUtil.ZipOpen(file, string.Empty))
            {
                ZipUtil.UnZipFiles(ProjectDirectory, zip);
            }
            // Config.xml describes the archive only.
            File.Delete(Path.Combine(ProjectDirectory, "Config.xml"));

            // Reached only when unpacking returns; an exception from it skips this event and the
            // refresh.
            EventHandler end = EndRecoverVersion;
            if (end != null)
                end(this, EventArgs.Empty);
            Start();
        }

        private void btnOemSet_Click(object sender, EventArgs e)
        {
            // Starts at the current OEM path; only existing folders can be chosen here.
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = ProjectPathOem, ShowNewFolderButton = false })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    ApplyOem(dlg.SelectedPath, OemProjectSet);
            }
        }

        private void btnOemCreate_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { ShowNewFolderButton = true })
            {
                // Without ProjectManagementClass the chosen folder is ignored; CreateOem runs
                // before the window is asked, so the folder is prepared even if the window then
                // rejects it.
                if (dlg.ShowDialog(this) == DialogResult.OK && !ReferenceEquals(ProjectManagementClass, null))
                {
                    ProjectManagementClass.CreateOem(dlg.SelectedPath);
                    ApplyOem(dlg.SelectedPath, OemProjectCreated);
                }
            }
        }

        /// <summary>
        /// The window checks the folder; only a folder it accepts becomes the OEM path.
        /// </summary>
        private void ApplyOem(string folder, EventHandler<FileEventArgs> handler)
        {
            // Result starts false, so with no handler subscribed the OEM path stays unchanged.
            FileEventArgs args = new FileEventArgs(folder, false);
            if (handler != null)
                handler(this, args);
            if (args.Result)
            {
                ProjectPathOem = folder;
                // Setting true raises ControlModified for the containing window.
                Modified = true;
            }
        }

        #endregion
    }
}
