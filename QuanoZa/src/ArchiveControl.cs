/*
 * A WinForms control that hosts two archive viewers, ArchiveSingleControl and
 * ArchiveMultipleControl, as tabbed documents under a SandDock manager. It passes settings,
 * language data, online state and the project directory on to both viewers. Start copies language
 * settings, checks every ArchiveConfig*.sdf in the Input folder, starts both viewers and then
 * launches a background import of any Archive*.bin files found there. The import runs in two
 * phases on bgwImport: it first turns each archive file's configuration into a database, then
 * writes the archived values into it. Import items are kept in ArchiveImport.xml between runs.
 * ProjectDirectory must be set before Start, because the Input folder path is derived from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RainbowComponents;
using EvveDex;
using static EvveDex.ObjectId;
using static EvveDex.Objects;
using TD.SandDock;

namespace QuanoZa
{
    /// <summary>
    /// Implements IUndoable only nominally, since undo and redo are never available. IModifiable is
    /// answered by combining the Modified flags of the two viewers.
    /// </summary>
    public sealed class ArchiveControl : UserControl, IUndoable, IModifiable
    {
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Stored in the Input folder; the background import reads it first and rewrites it
        /// afterwards, so import items that are not finished carry over to the next run.
        /// </summary>
        private const string ImportFileName = "ArchiveImport.xml";

        private IContainer components;
        private GroupBox gbArchive;
        private CheckBox chkForceUpdateEach;
        private DockContainer dockContainer1;
        private HelpProviderEx helpProvider;
        private SandDockManager sandDockManager;
        private Panel plTrend;
        private ContextMenuStrip ctxWindow;
        private ToolStripMenuItem mnuFloat;
        private ToolStripMenuItem mnuDock;
        private ToolStripMenuItem mnuAutoHide;
        private BackgroundWorker bgwImport;
        private DocumentContainer dcArchive;
        private TabbedDocument tdSingle;
        private TableLayoutPanel tableConfig;
        private Panel plConfig;
        private ProgressBar prgImport;
        private TabbedDocument tdMultiple;
        private ContextMenuStrip ctxDocMenu;
        private ToolStripMenuItem mnuFloatTab;
        private ToolStripMenuItem mnuDockTab;

        // LogWriter object for logging support
        private readonly LogWriter _log = LogWriter.GetInstance();

        // The docking layout
        private readonly string _layout;

        // SandDockContainer associated with the SandDockManager of this control
        private DockControl _dock;

        // Input directory to import configuration and archive files
        private string _inputDir;

        // The single and multiple viewer control
        private ArchiveSingleControl _single;
        private ArchiveMultipleControl _multiple;

        /// <summary>
        /// Raised with this control as sender, whichever viewer changed.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;
        /// <summary>
        /// Forwarded with the original viewer as sender, unlike ControlModified.
        /// </summary>
        public event EventHandler<ObjectEventArgs> ObjectIdSelect;

        public ArchiveControl()
        {
            Text = @"Archive";
            InitializeComponent();
            FootLines = new string[] { @"", @"", @"", @"", @"" };
            // Language and both profile numbers start at -1 until a caller assigns them.
            Language = -1;
            SingleProfile = -1;
            MultipleProfile = -1;

            // The control is hidden while the viewers are added to the dock documents, and shown
            // again afterwards.
            Visible = false;
            AddViewer();
            Visible = true;

            // The layout is captured after the viewers exist but before LoadLayout applies the
            // persisted one, so ResetLayout returns to the built-in arrangement.
            _layout = sandDockManager.GetLayout();

            // Initial resisterd source dockcontainer
            sandDockManager.LoadLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // The layout is saved before any component is disposed, so the current docking
            // arrangement is persisted while the dock controls still exist.
            sandDockManager.SaveLayout();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Detaches the child controls of both tabbed documents before base disposal.
            tdSingle.Controls.Clear();
            tdMultiple.Controls.Clear();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The two tabbed documents may only tab or float, never dock to an edge; tdMultiple is the
        /// document shown first in dcArchive.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ToolStripSeparator toolStripSeparator9;
            DockingRules dockingRules1 = new DockingRules();
            DockingRules dockingRules2 = new DockingRules();
            gbArchive = new GroupBox();
            dcArchive = new DocumentContainer();
            tdSingle = new TabbedDocument();
            tableConfig = new TableLayoutPanel();
            plConfig = new Panel();
            prgImport = new ProgressBar();
            tdMultiple = new TabbedDocument();
            sandDockManager = new SandDockManager();
            plTrend = new Panel();
            chkForceUpdateEach = new CheckBox();
            dockContainer1 = new DockContainer();
            ctxWindow = new ContextMenuStrip(components);
            mnuFloat = new ToolStripMenuItem();
            mnuDock = new ToolStripMenuItem();
            mnuAutoHide = new ToolStripMenuItem();
            helpProvider = new HelpProviderEx();
            ctxDocMenu = new ContextMenuStrip(components);
            mnuFloatTab = new ToolStripMenuItem();
            mnuDockTab = new ToolStripMenuItem();
            bgwImport = new BackgroundWorker();
            toolStripSeparator9 = new ToolStripSeparator();
            gbArchive.SuspendLayout();
            dcArchive.SuspendLayout();
            tdSingle.SuspendLayout();
            tableConfig.SuspendLayout();
            ctxWindow.SuspendLayout();
            ctxDocMenu.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(6, 25);
            // 
            // gbArchive
            // 
            gbArchive.Controls.Add(dcArchive);
            gbArchive.Controls.Add(plTrend);
            gbArchive.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(gbArchive, "");
            helpProvider.SetHelpString(gbArchive, "");
            gbArchive.Location = new Point(0, 0);
            gbArchive.Name = "gbArchive";
            gbArchive.Padding = new Padding(6);
            gbArchive.Size = new Size(1145, 630);
            gbArchive.TabIndex = 0;
            gbArchive.TabStop = false;
            gbArchive.Text = "Archive";
            // 
            // dcArchive
            // 
            dcArchive.AllowDrop = true;
            dcArchive.ContentSize = 200;
            dcArchive.Controls.Add(tdSingle);
            dcArchive.Controls.Add(tdMultiple);
            helpProvider.SetHelpKeyword(dcArchive, "");
            helpProvider.SetHelpString(dcArchive, "");
            dcArchive.LayoutSystem = new SplitLayoutSystem(new SizeF(250F, 400F), Orientation.Horizontal,
                new LayoutSystemBase[]
                {
                    new DocumentLayoutSystem(new SizeF(550F, 400F), new DockControl[] { tdSingle, tdMultiple }, tdMultiple)
                });
            dcArchive.Location = new Point(6, 19);
            dcArchive.Manager = sandDockManager;
            dcArchive.Name = "dcArchive";
            dcArchive.Size = new Size(1133, 605);
            dcArchive.TabIndex = 1;
            // 
            // tdSingle
            // 
            tdSingle.AllowClose = false;
            tdSingle.Controls.Add(tableConfig);
            dockingRules1.AllowDockBottom = false;
            dockingRules1.AllowDockLeft = false;
            dockingRules1.AllowDockRight = false;
            dockingRules1.AllowDockTop = false;
            dockingRules1.AllowFloat = true;
            dockingRules1.AllowTab = true;
            tdSingle.DockingRules = dockingRules1;
            tdSingle.FloatingSize = new Size(800, 600);
            tdSingle.Guid = new Guid("74583a18-f398-48e4-9af0-cdf155d45180");
            helpProvider.SetHelpKeyword(tdSingle, "");
            helpProvider.SetHelpString(tdSingle, "");
            tdSingle.Location = new Point(1, 22);
            tdSingle.Name = "tdSingle";
            tdSingle.Size = new Size(1131, 582);
            tdSingle.TabIndex = 0;
            tdSingle.TabText = "Single Configuration";
            tdSingle.Text = "Single Configuration for Archive";
            tdSingle.Closing += new DockControlClosingEventHandler(tdSingle_Closing);
            // 
            // tableConfig
            // 
            tableConfig.ColumnCount = 1;
            tableConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableConfig.Controls.Add(plConfig, 0, 0);
            tableConfig.Controls.Add(prgImport, 0, 1);
            tableConfig.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(tableConfig, "");
            helpProvider.SetHelpString(tableConfig, "");
            tableConfig.Location = new Point(0, 0);
            tableConfig.Name = "tableConfig";
            tableConfig.RowCount = 2;
            tableConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableConfig.RowStyles.Add(new RowStyle());
            tableConfig.Size = new Size(1131, 582);
            tableConfig.TabIndex = 0;
            // 
            // plConfig
            // 
            plConfig.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(plConfig, "");
            helpProvider.SetHelpString(plConfig, "");
            plConfig.Location = new Point(3, 3);
            plConfig.Name = "plConfig";
            plConfig.Size = new Size(1125, 547);
            plConfig.TabIndex = 0;
            // 
            // prgImport
            // 
            prgImport.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(prgImport, "");
            helpProvider.SetHelpString(prgImport, "");
            prgImport.Location = new Point(3, 556);
            prgImport.Name = "prgImport";
            prgImport.Size = new Size(1125, 23);
            prgImport.TabIndex = 1;
            prgImport.Visible = false;
            // 
            // tdMultiple
            // 
            tdMultiple.AllowClose = false;
            tdMultiple.CloseAction = DockControlCloseAction.HideOnly;
            dockingRules2.AllowDockBottom = false;
            dockingRules2.AllowDockLeft = false;
            dockingRules2.AllowDockRight = false;
            dockingRules2.AllowDockTop = false;
            dockingRules2.AllowFloat = true;
            dockingRules2.AllowTab = true;
            tdMultiple.DockingRules = dockingRules2;
            tdMultiple.FloatingSize = new Size(800, 600);
            tdMultiple.Guid = new Guid("43e43e0d-ae39-4b1c-bedb-76803b3392be");
            helpProvider.SetHelpKeyword(tdMultiple, "");
            helpProvider.SetHelpString(tdMultiple, "");
            tdMultiple.Location = new Point(1, 22);
            tdMultiple.Name = "tdMultiple";
            tdMultiple.Size = new Size(1131, 582);
            tdMultiple.TabIndex = 2;
            tdMultiple.Text = "Multiple Configuration";
            // 
            // sandDockManager
            // 
            sandDockManager.AllowKeyboardNavigation = false;
            sandDockManager.DockSystemContainer = gbArchive;
            sandDockManager.OwnerForm = null;
            sandDockManager.SelectTabsOnDrag = true;
            sandDockManager.ShowControlContextMenu += new ShowControlContextMenuEventHandler(sandDockManager_ShowControlContextMenu);
            sandDockManager.DockControlActivated += new DockControlEventHandler(sandDockManager_DockControlActivated);
            sandDockManager.ActiveTabbedDocumentChanged += new EventHandler(sandDockManager_ActiveTabbedDocumentChanged);
            // 
            // plTrend
            // 
            plTrend.Dock = DockStyle.Fill;
            helpProvider.SetHelpKeyword(plTrend, "");
            helpProvider.SetHelpString(plTrend, "");
            plTrend.Location = new Point(6, 19);
            plTrend.Name = "plTrend";
            plTrend.Size = new Size(1133, 605);
            plTrend.TabIndex = 8;
            // 
            // chkForceUpdateEach
            // 
            chkForceUpdateEach.AutoSize = true;
            helpProvider.SetHelpKeyword(chkForceUpdateEach, "");
            helpProvider.SetHelpString(chkForceUpdateEach, "");
            chkForceUpdateEach.ImeMode = ImeMode.NoControl;
            chkForceUpdateEach.Location = new Point(16, 17);
            chkForceUpdateEach.Name = "chkForceUpdateEach";
            chkForceUpdateEach.Size = new Size(116, 17);
            chkForceUpdateEach.TabIndex = 9;
            chkForceUpdateEach.Text = "Force update each";
            chkForceUpdateEach.UseVisualStyleBackColor = true;
            // 
            // dockContainer1
            // 
            dockContainer1.ContentSize = 400;
            helpProvider.SetHelpKeyword(dockContainer1, "");
            helpProvider.SetHelpString(dockContainer1, "");
            dockContainer1.LayoutSystem = new SplitLayoutSystem(new SizeF(250F, 400F), Orientation.Horizontal, new LayoutSystemBase[0]);
            dockContainer1.Location = new Point(0, 0);
            dockContainer1.Manager = null;
            dockContainer1.Name = "dockContainer1";
            dockContainer1.Size = new Size(0, 0);
            dockContainer1.TabIndex = 0;
            // 
            // ctxWindow
            // 
            helpProvider.SetHelpKeyword(ctxWindow, "");
            helpProvider.SetHelpString(ctxWindow, "");
            ctxWindow.Items.AddRange(new ToolStripItem[] { mnuFloat, mnuDock, mnuAutoHide });
            ctxWindow.Name = "ctxWindow";
            ctxWindow.Size = new Size(129, 70);
            ctxWindow.Opening += new CancelEventHandler(ctxWindow_Opening);
            // 
            // mnuFloat
            // 
            mnuFloat.Name = "mnuFloat";
            mnuFloat.Size = new Size(128, 22);
            mnuFloat.Text = "&Float";
            mnuFloat.Click += new EventHandler(mnuFloat_Click);
            // 
            // mnuDock
            // 
            mnuDock.Name = "mnuDock";
            mnuDock.Size = new Size(128, 22);
            mnuDock.Text = "&Dock";
            mnuDock.Click += new EventHandler(mnuDock_Click);
            // 
            // mnuAutoHide
            // 
            mnuAutoHide.Name = "mnuAutoHide";
            mnuAutoHide.Size = new Size(128, 22);
            mnuAutoHide.Text = "&Auto Hide";
            mnuAutoHide.Click += new EventHandler(mnuAutoHide_Click);
            // 
            // ctxDocMenu
            // 
            helpProvider.SetHelpKeyword(ctxDocMenu, "");
            helpProvider.SetHelpString(ctxDocMenu, "");
            ctxDocMenu.Items.AddRange(new ToolStripItem[] { mnuFloatTab, mnuDockTab });
            ctxDocMenu.Name = "ctxMenue1";
            ctxDocMenu.Size = new Size(102, 48);
            ctxDocMenu.Opening += new CancelEventHandler(ctxDocMenu_Opening);
            // 
            // mnuFloatTab
            // 
            mnuFloatTab.Name = "mnuFloatTab";
            mnuFloatTab.Size = new Size(101, 22);
            mnuFloatTab.Text = "Float";
            mnuFloatTab.ToolTipText = "Float current document";
            mnuFloatTab.Click += new EventHandler(mnuFloatTab_Click);
            // 
            // mnuDockTab
            // 
            mnuDockTab.Name = "mnuDockTab";
            mnuDockTab.Size = new Size(101, 22);
            mnuDockTab.Text = "Dock";
            mnuDockTab.ToolTipText = "Dock current document";
            mnuDockTab.Click += new EventHandler(mnuDockTab_Click);
            // 
            // bgwImport
            // 
            bgwImport.WorkerReportsProgress = true;
            bgwImport.WorkerSupportsCancellation = true;
            bgwImport.DoWork += new DoWorkEventHandler(bgwImport_DoWork);
            bgwImport.ProgressChanged += new ProgressChangedEventHandler(bgwImport_ProgressChanged);
            bgwImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwImport_RunWorkerCompleted);
            // 
            // ArchiveControl
            // 
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gbArchive);
            helpProvider.SetHelpKeyword(this, "");
            helpProvider.SetHelpString(this, "");
            Name = "ArchiveControl";
            Size = new Size(1145, 630);
            gbArchive.ResumeLayout(false);
            dcArchive.ResumeLayout(false);
            tdSingle.ResumeLayout(false);
            tableConfig.ResumeLayout(false);
            ctxWindow.ResumeLayout(false);
            ctxDocMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string HelpNamespace
        {
            // Init copies this value to both viewers, so it must be set before Init to reach them.
            get => helpProvider.HelpNamespace;
            set => helpProvider.HelpNamespace = value;
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int SingleProfile { get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int MultipleProfile { get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int SecurityLevel { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int EngineeringUnit { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Modified
        {
            // True when either viewer reports a change; a viewer that is null counts as
            // unmodified.
            get => ((_single != null) && _single.Modified) || ((_multiple != null) && _multiple.Modified);
            // Assigning false clears both viewers, for example after a save.
            set
            {
                if (_single != null)
                {
                    _single.Modified = value;
                }

                if (_multiple != null)
                {
                    _multiple.Modified = value;
                }
            }
        }

        [Browsable(false)]
        public bool Online
        {
            set
            {
                if (_single != null)
                {
                    _single.Online = value;
                }

                if (_multiple != null)
                {
                    _multiple.Online = value;
                }
            }
        }

        [Browsable(false)]
        public string ProjectDirectory
        {
            set
            {
                if (_single != null)
                {
                    _single.ProjectDirectory = value;
                }

                if (_multiple != null)
                {
                    _multiple.ProjectDirectory = value;
                }

                // On null or empty the viewers still receive the value, but _inputDir keeps its
                // previous path; for example " D:\Proj " becomes "D:\Proj\Input".
                if (!string.IsNullOrEmpty(value))
                {
                    _inputDir = Path.Combine(value.Trim(), @"Input");
                }
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectTypeDescription ObjectTypeDescription { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceData { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Active
        {
            // Only the single viewer has an active state; it is also switched when the active tab
            // changes.
            set
            {
                if (_single != null)
                {
                    _single.Active = value;
                }
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int Language { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageObjectFiles { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageMemberFiles { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageDescriptions { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] GlobalTextFiles { private get; set; }

        /// <summary>
        /// The constructor fills this with five empty strings; Start hands it to the single viewer.
        /// </summary>
        [Browsable(true)]
        [Category(PropertyCategory)]
        public string[] FootLines { private get; set; }

        [Browsable(true)]
        [Category(PropertyCategory)]
        public string ProjectName { private get; set; }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string ColumnWidths
        {
            // Both viewers' widths are joined into one tab-separated string; see GetColumns and
            // SetColumns.
            get => GetColumns();
            set => SetColumns(value);
        }
        
        /// <summary>
        /// Undo and redo are never offered, so Undo and Redo do nothing.
        /// </summary>
        public bool CanRedo => false;

        public void Redo()
        {
        }

        public bool CanUndo => false;

        public void Undo()
        {
        }

        public void Init(bool service)
        {
            Visible = false;
            // The single-configuration tab is opened before the viewers initialise, so it is
            // present whatever layout was loaded.
            tdSingle.Open();

            if (_single != null)
            {
                // HelpNamespace is assigned before Initialize so each viewer starts with the help
                // source already in place.
                _single.HelpNamespace = HelpNamespace;
                _single.Initialize(service);
            }

            if (_multiple != null)
            {
                _multiple.HelpNamespace = HelpNamespace;
                _multiple.Initialize(service);
            }

            Visible = true;
        }

        /// <summary>
        /// Pushes every stored setting into both viewers before their own InitLanguage runs, since
        /// that call works from those values; Start calls this again each time.
        /// </summary>
        public void InitLanguage()
        {
            if (_single != null)
            {
                _single.Language = Language;
                _single.SecurityLevel = SecurityLevel;
                _single.EngineeringUnit = EngineeringUnit;
                _single.ObjectTypeDescription = ObjectTypeDescription;
                _single.ObjectInstanceData = ObjectInstanceData;
                _single.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
                _single.LanguageObjectFiles = LanguageObjectFiles;
                _single.LanguageMemberFiles = LanguageMemberFiles;
                _single.LanguageDescriptions = LanguageDescriptions;
                _single.GlobalTextFiles = GlobalTextFiles;
                _single.InitLanguage();
            }

            if (_multiple != null)
            {
                _multiple.Language = Language;
                _multiple.SecurityLevel = SecurityLevel;
                _multiple.EngineeringUnit = EngineeringUnit;
                _multiple.ObjectTypeDescription = ObjectTypeDescription;
                _multiple.ObjectInstanceData = ObjectInstanceData;
                _multiple.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
                _multiple.LanguageObjectFiles = LanguageObjectFiles;
                _multiple.LanguageMemberFiles = LanguageMemberFiles;
                _multiple.LanguageDescriptions = LanguageDescriptions;
                _multiple.GlobalTextFiles = GlobalTextFiles;
                _multiple.InitLanguage();
            }
        }

        public void SetInterface(object com)
        {
            if (_single != null)
            {
                _single.SetInterface(com);
            }

            if (_multiple != null)
            {
                _multiple.SetInterface(com);
            }
        }

        public void ResetLayout()
        {
            // Restores the arrangement captured in the constructor, not the layout saved on
            // disposal.
            sandDockManager.SetLayout(_layout);
        }

        public bool CheckStart()
        {
            // Only the single viewer is asked; if it is absent, starting is allowed.
            return (_single == null) || (_single.CheckStart());
        }

        public void Start()
        {
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Language data and the database check come before either viewer starts, and the
            // multiple viewer starts before the single one.
            InitLanguage();
            UpdateDb();

            if (_multiple != null)
            {
                _multiple.Profile = MultipleProfile;
                _multiple.Start();
            }

            if (_single != null)
            {
                _single.Profile = SingleProfile;
                _single.FootLines = FootLines;
                _single.ProjectName = ProjectName;
                _single.Start();
            }

            // Start import
            if (!bgwImport.IsBusy)
            {
                StartImport();
            }

            Cursor.Current = cursor;
        }

        public void Stop()
        {
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (_single != null)
            {
                _single.Stop();
            }

            if (_multiple != null)
            {
                _multiple.Stop();
            }

            // IsBusy only clears once the completion message has been processed on the UI thread,
            // so DoEvents pumps messages while cancellation is requested repeatedly.
            while (bgwImport.IsBusy)
            {
                bgwImport.CancelAsync();
                Application.DoEvents();
            }

            Cursor.Current = cursor;
        }

        public void Save()
        {
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (_single != null)
                {
                    SingleProfile = _single.Profile;
                    // While an import is running, the single viewer is not saved, but its profile
                    // number is still recorded; the multiple viewer is saved either way.
                    if (!bgwImport.IsBusy)
                    {
                        _single.Save();
                    }
                }

                if (_multiple != null)
                {
                    MultipleProfile = _multiple.Profile;
                    _multiple.Save();
                }
            }
            catch (Exception ex)
            {
                // Save failures are logged and not rethrown, so callers get no error; the finally
                // block still restores the cursor.
                _log.WriteLog($"Database could not be updated. Error: {ex.Message}", LogLevel.Error, Text);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        private void AddViewer()
        {
            // The single viewer goes into plConfig, above the import progress bar inside tdSingle;
            // the multiple viewer fills tdMultiple directly.
            _single = new ArchiveSingleControl
            {
                Dock = DockStyle.Fill
            };
            plConfig.Controls.Add(_single);
            _single.ControlModified += OnControlModified;
            _single.ObjectIdSelect += OnObjectIdSelect;

            _multiple = new ArchiveMultipleControl
            {
                Dock = DockStyle.Fill
            };
            tdMultiple.Controls.Add(_multiple);
            _multiple.ControlModified += OnControlModified;
            _multiple.ObjectIdSelect += OnObjectIdSelect;
        }

        private void OnControlModified(object sender, ModifiedEventArgs e)
        {
            ControlModified?.Invoke(this, e);
        }

        private void OnObjectIdSelect(object sender, ObjectEventArgs e)
        {
            ObjectIdSelect?.Invoke(sender, e);
        }

        private void SetColumns(string widths)
        {
            // The string is split on tabs: the first part goes to the single viewer and the second
            // to the multiple viewer. For "A\tB", single gets "A" and multiple gets "B"; with no
            // tab only single is set, and parts after the second are ignored.
            if (!string.IsNullOrEmpty(widths))
            {
                var columns = widths.Split('\t');
                if ((_single != null) && (columns.Length > 0))
                {
                    _single.ColumnWidths = columns[0];
                }

                if ((_multiple != null) && (columns.Length > 1))
                {
                    _multiple.ColumnWidths = columns[1];
                }
            }
        }

        private string GetColumns()
        {
            // Produces the format SetColumns reads back; if the multiple viewer is null and the
            // single viewer returns "A", the result is "A\t".
            return string.Concat((_single != null) ? _single.ColumnWidths : string.Empty, '\t',
                (_multiple != null) ? _multiple.ColumnWidths : string.Empty);
        }

        // Update the table version in all configuration files
        private void UpdateDb()
        {
            // Each matching configuration database in the Input folder (subfolders excluded) is
            // opened in turn so TrendYScale.CheckTable can bring its table up to date. The
            // provider is disposed before the next file is opened.
            var filePaths = Directory.GetFiles(_inputDir, $@"ArchiveConfig{"*"}.sdf", SearchOption.TopDirectoryOnly);
            foreach (var filePath in filePaths)
            {
                using (var db = new DatabaseProvider(filePath, false, false))
                {
                    TrendYScale.CheckTable(db);
                }
            }
        }

        private void StartImport()
        {
            // Import archived values
            var filePaths = Directory.GetFiles(_inputDir, $@"Archive{"*"}.bin", SearchOption.TopDirectoryOnly);
            // With no archive files, the progress bar stays hidden and no worker is started.
            if (filePaths.Length > 0)
            {
                prgImport.Visible = true;
                prgImport.Value = 0;
                bgwImport.RunWorkerAsync(filePaths);
            }
        }

        // Get a new configuration file path which is not used yet
        private string GetNewProfileFilePath()
        {
            // Tries ArchiveConfig00.sdf, ArchiveConfig01.sdf and so on, returning the first name
            // not present. If 00 and 01 exist, index 2 gives ArchiveConfig02.sdf; from 100 on the
            // number has three digits. A returned path counts as used only once a file is created
            // there, which DoImportDatapoints does straight away.
            var files = Directory.GetFiles(_inputDir, $@"ArchiveConfig{"*"}.sdf", SearchOption.TopDirectoryOnly).ToList();
            var index = 0;
            while (true)
            {
                var indexText = index.ToString(@"D02", CultureInfo.InvariantCulture);
                var filePath = Path.Combine(_inputDir, $@"ArchiveConfig{indexText}.sdf");
                if (!files.Contains(filePath))
                {
                    return filePath;
                }

                index++;
            }
        }

        // Import datapoints from configuration files
        private int DoImportDatapoints(ref List<ArchiveConfiguration> listConfig, ref List<ArchiveImportItem> listImport,
            string[] files, BackgroundWorker worker)
        {
            // Counts processed files for the progress percentage; with three files the reports are
            // 33, 66 and 100 because of integer division.
            var count = 0;

            foreach (var filePath in files)
            {
                // Increment the count of processed files
                count++;

                // Read the configuration from the file
                var configName = ArchiveConfiguration.ReadConfigFromFile(filePath);

                // Check if database already exists for file
                var import = new ArchiveImportItem(configName.Name);
                // The lookup uses an item built from the configuration name alone. When no
                // matching item exists, a database is created from the template under the next
                // free ArchiveConfigNN.sdf name and the configuration is saved into it.
                if (!listImport.Contains(import))
                {
                    // Create a secondary database for the configuration file
                    var createPath = Path.Combine(ProjectInfo.TemplateDirectory, @"ArchiveConfig_Create.sqlce");
                    var dbPath = GetNewProfileFilePath();
                    DatabaseProvider.CreateDatabase(dbPath, createPath);

                    // Save configuration to database
                    configName.SaveConfigToDatabase(dbPath);

                    // Add the import item to the import list
                    import = new ArchiveImportItem(configName.Name, Path.GetFileName(filePath), Path.GetFileName(dbPath));
                    // The new item records the archive file name and database file name without
                    // directories; later steps combine them with _inputDir.
                    listImport.Add(import);
                }

                // Add configuration to import list
                listConfig.Add(configName);

                // Increment progress
                worker.ReportProgress(count * 100 / files.Length, configName.Name);
                // Cancellation is checked after the current file has been fully handled and
                // reported; returning 0 makes the caller skip the value phase.
                if (worker.CancellationPending)
                {
                    return 0;
                }
            }

            // Because the caller passes an empty list, this equals the number of files processed.
            return listConfig.Count;
        }

        private int DoImportDatapointValues(ref List<ArchiveConfiguration> listConfig, ref List<ArchiveImportItem> listImport, BackgroundWorker worker)
        {
            // The entry at the head of the list is worked on until it is removed. An entry stays,
            // and is processed again, while its import item exists and its configuration still has
            // datapoints. It is removed when no matching item is found or when its item has been
            // dropped.
            while (listConfig.Count > 0)
            {
                // Get the first item in the configuration import list
                var configName = listConfig[0];

                // Get the import item for the configuration
                var index = listImport.IndexOf(new ArchiveImportItem(configName.Name));
                if (index >= 0)
                {
                    var item = listImport[index];

                    // Construct configuration file path
                    var backupDir = Path.Combine(_inputDir, @"Obsolete");
                    // Item file and database names are relative to the Input folder; the processed
                    // archive file is moved into its Obsolete subfolder.
                    var filePath = Path.Combine(_inputDir, item.File);
                    var dbPath = Path.Combine(_inputDir, item.Database);

                    // Import the datapoint values from archive file to database
                    worker.ReportProgress(0, item.Name);
                    configName.SaveValuesToDatabase(dbPath, worker);
                    FileEx.MoveToDirectory(filePath, backupDir);

                    // Remaining datapoints are written back to a configuration file in the Input
                    // folder; with none left, the import item is removed so it is not saved again.
                    if (configName.Datapoints.Length > 0)
                    {
                        // Save the datapoints not imported anymore
                        configName.SaveConfigToFile(_inputDir);
                    }
                    else
                    {
                        // Remove the import item
                        listImport.RemoveAt(index);
                        index = -1;
                    }

                    // Check if the work is cancelled
                    if (worker.CancellationPending)
                    {
                        // Cancellation is checked only when an item was found; breaking leaves the
                        // current configuration in the list, so the returned count is above zero.
                        break;
                    }
                }

                // Remove the configuration from list
                if (index < 0)
                {
                    listConfig.RemoveAt(0);
                }
            }

            return listConfig.Count;
        }

        /// <summary>
        /// Runs on the worker thread and must not touch controls; UI updates go through
        /// ReportProgress.
        /// </summary>
        private void bgwImport_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the background worker
            if (!(sender is BackgroundWorker worker))
            {
                return;
            }

            // Initialize the result
            e.Result = -1;

            // The result stays -1 when the argument is not a string array.
            var files = e.Argument as string[];
            if (files != null)
            {
                // Create list of configuration names and import items
                var listConfig = new List<ArchiveConfiguration>(files.Length);
                var listImport = new List<ArchiveImportItem>(files.Length);

                // Read import items from XML file
                var importPath = Path.Combine(_inputDir, ImportFileName);
                if (File.Exists(importPath))
                {
                    var doc = new XmlDocument();
                    // A null resolver stops the XML document from fetching external resources
                    // while loading.
                    doc.XmlResolver = null;
                    doc.Load(importPath);
                    if (doc.DocumentElement != null)
                    {
                        var itemNodes = doc.DocumentElement.SelectNodes(@"item");
                        if (itemNodes != null)
                        {
                            listImport.AddRange(from XmlNode item in itemNodes select new ArchiveImportItem(item));
                        }
                    }
                }

                // Import datapoints from configuration files
                var count = DoImportDatapoints(ref listConfig, ref listImport, files, worker);

                // Import datapoint values from archive files
                worker.ReportProgress(0, @"");
                if (count > 0)
                {
                    count = DoImportDatapointValues(ref listConfig, ref listImport, worker);
                }

                // Set the number of remaining configurations for the import
                e.Result = count;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }

                // Delete import file
                File.Delete(importPath);

                // Save updated imports
                if (listImport.Count > 0)
                {
                    var doc = new XmlDocument();
                    doc.AppendChild(doc.CreateXmlDeclaration(@"1.0", @"utf-8", string.Empty));
                    var importNode = doc.AppendChild(doc.CreateElement(@"import"));
                    foreach (var item in listImport)
                    {
                        var itemNode = importNode.AppendChild(doc.CreateElement(@"item"));
                        item.Save(doc, itemNode);
                    }
                    doc.Save(importPath);
                }
            }
        }

        private void bgwImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Empty user state marks a phase change and refreshes the single viewer; any other
            // report sets the bar to its percentage, which stays within 0 to 100 as computed by
            // the import steps.
            if (string.IsNullOrEmpty(e.UserState.ToString()))
            {
                if (_single != null)
                {
                    _single.UpdateControl();
                }
            }
            else
            {
                prgImport.Value = e.ProgressPercentage;
            }
        }

        private void bgwImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            GC.Collect();

            // The exception message is logged as an error; its inner exception's message and stack
            // trace follow at info level.
            if (e.Error != null)
            {
                _log.WriteLog(e.Error.Message, LogLevel.Error, Text);
                if (!ReferenceEquals(null, e.Error.InnerException))
                {
                    _log.WriteLog(e.Error.InnerException.Message, LogLevel.Info, Text);
                    _log.WriteLog(e.Error.InnerException.StackTrace, LogLevel.Info, Text);
                }
            }

            // The bar is hidden and the single viewer refreshed whether the import finished,
            // failed or was cancelled.
            prgImport.Visible = false;
            prgImport.Value = 0;
            if (_single != null)
            {
                _single.UpdateControl();
            }
        }

        private void sandDockManager_ActiveTabbedDocumentChanged(object sender, EventArgs e)
        {
            var document = sandDockManager.ActiveTabbedDocument;
            if (!ReferenceEquals(null, document))
            {
                var tabbedDocument = document as TabbedDocument;
                if (tabbedDocument != null)
                {
                    if (_single != null)
                    {
                        // The single viewer is active only while its own tab is the active
                        // document.
                        _single.Active = (tabbedDocument == tdSingle);
                    }
                }
            }
        }

        private void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
        {
            var dock = e.DockControl;
            // Tabbed documents get the float and dock document menu; other dock windows get the
            // float, dock and auto-hide menu.
            if (dock is TabbedDocument)
            {
                ctxDocMenu.Show(dock, e.Position);
            }
            else
            {
                ctxWindow.Show(dock, e.Position);
            }
        }

        private void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            // Remembers the last activated dock control, which the window menu items act on.
            _dock = e.DockControl;
        }

        private void ctxWindow_Opening(object sender, CancelEventArgs e)
        {
            // Dock shows only for a floating window, and Float and Auto Hide only for a docked
            // one; Auto Hide is checked when the window is collapsed.
            var docked = (_dock.DockSituation == DockSituation.Docked);
            mnuDock.Visible = (_dock.DockSituation == DockSituation.Floating);
            mnuFloat.Visible = docked;
            mnuAutoHide.Visible = docked;
            mnuAutoHide.Checked = _dock.Collapsed;
        }

        private void mnuFloat_Click(object sender, EventArgs e)
        {
            if (!ReferenceEquals(null, _dock) &&
                (_dock.DockSituation == DockSituation.Docked))
            {
                // A collapsed window is expanded before it is floated.
                _dock.Collapsed = false;
                _dock.OpenFloating();
            }
        }

        private void mnuDock_Click(object sender, EventArgs e)
        {
            if (!ReferenceEquals(null, _dock) &&
                (_dock.DockSituation == DockSituation.Floating))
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

        private void ctxDocMenu_Opening(object sender, CancelEventArgs e)
        {
            var menu = sender as ContextMenuStrip;
            if (menu != null)
            {
                var dock = menu.SourceControl as TabbedDocument;
                if (dock != null)
                {
                    // The clicked tab replaces the remembered control, so the tab menu items act
                    // on the tab the menu was opened for.
                    _dock = dock;
                    mnuDockTab.Visible = (dock.DockSituation == DockSituation.Floating);
                    // Float is offered only while the tab sits in the document area.
                    mnuFloatTab.Visible = (dock.DockSituation == DockSituation.Document);
                }
            }
        }

        private void mnuFloatTab_Click(object sender, EventArgs e)
        {
            if (!ReferenceEquals(null, _dock) &&
                (_dock.DockSituation == DockSituation.Document))
            {
                _dock.OpenFloating();
            }
        }

        private void mnuDockTab_Click(object sender, EventArgs e)
        {
            if (!ReferenceEquals(null, _dock) &&
                (_dock.DockSituation == DockSituation.Floating))
            {
                // A floating document is docked to the right-hand side of the container.
                _dock.OpenDocked(ContainerDockLocation.Right, WindowOpenMethod.OnScreenActivate);
            }
        }

        private void tdSingle_Closing(object sender, DockControlClosingEventArgs e)
        {
        }
    }
}
