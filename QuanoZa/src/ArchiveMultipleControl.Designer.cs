using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using EvveDex;

using TD.SandDock;

namespace QuanoZa
{
    internal sealed partial class ArchiveMultipleControl : UserControl, IModifiable
    {
        /// <summary>
        /// Builds the layout; the date and time-span pickers start disabled until their read mode
        /// is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveMultipleControl));
            this.tableMultiple = new System.Windows.Forms.TableLayoutPanel();
            this.lblProfiles = new System.Windows.Forms.Label();
            this.cbxProfile = new System.Windows.Forms.ComboBox();
            this.ctxConfiguration = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCompress = new System.Windows.Forms.ToolStripMenuItem();
            this.splitConfig = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lvProfile = new ListViewEx.ListViewEx();
            this.colProfileTrend = new System.Windows.Forms.ColumnHeader();
            this.colProfileDescription = new System.Windows.Forms.ColumnHeader();
            this.colProfileObject = new System.Windows.Forms.ColumnHeader();
            this.colProfileMember = new System.Windows.Forms.ColumnHeader();
            this.colProfileBuffer = new System.Windows.Forms.ColumnHeader();
            this.colProfileUpdate = new System.Windows.Forms.ColumnHeader();
            this.colProfileCycle = new System.Windows.Forms.ColumnHeader();
            this.colProfileEng = new System.Windows.Forms.ColumnHeader();
            this.colProfileValues = new System.Windows.Forms.ColumnHeader();
            this.ctxProject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuProjectAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepProject1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProjectDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectDeleteValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepProject2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProjectSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectSearchEntryBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepProject3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProjectRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepProject4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProjectArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.lblProfile = new System.Windows.Forms.Label();
            this.tsProfile = new ToolStripEx();
            this.tsbProfileCheckAll = new System.Windows.Forms.ToolStripButton();
            this.tsbProfileUploadConfig = new System.Windows.Forms.ToolStripButton();
            this.tsbProfileDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbProfileDeleteValues = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProfileExport = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbProfileExportEn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbProfileExportDe = new System.Windows.Forms.ToolStripMenuItem();
            this.prbProfile = new System.Windows.Forms.ToolStripProgressBar();
            this.tsbProfileImport = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbProfileImportCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbProfileImportFtp = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lvTarget = new ListViewEx.ListViewEx();
            this.colTargetTrend = new System.Windows.Forms.ColumnHeader();
            this.colTargetDescripiton = new System.Windows.Forms.ColumnHeader();
            this.colTargetObject = new System.Windows.Forms.ColumnHeader();
            this.colTargetMember = new System.Windows.Forms.ColumnHeader();
            this.colTargetBuffer = new System.Windows.Forms.ColumnHeader();
            this.colTargetUpdate = new System.Windows.Forms.ColumnHeader();
            this.colTargetCycle = new System.Windows.Forms.ColumnHeader();
            this.colTargetState = new System.Windows.Forms.ColumnHeader();
            this.colTargetValues = new System.Windows.Forms.ColumnHeader();
            this.ctxTarget = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTargetRead = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTargetPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTargetSearchEntryBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTarget = new ToolStripEx();
            this.tsbTargetCheckAll = new System.Windows.Forms.ToolStripButton();
            this.tsbTargetDownloadConfig = new System.Windows.Forms.ToolStripButton();
            this.tsbTargetRefreshConfig = new System.Windows.Forms.ToolStripButton();
            this.tsSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTargetUnregister = new System.Windows.Forms.ToolStripButton();
            this.tsbTargetErase = new System.Windows.Forms.ToolStripButton();
            this.prbTarget = new System.Windows.Forms.ToolStripProgressBar();
            this.tsbTargetCancel = new System.Windows.Forms.ToolStripButton();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.dwSettings = new TD.SandDock.DockableWindow();
            this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
            this.rbReadAllValues = new System.Windows.Forms.RadioButton();
            this.rbTimeSpan = new System.Windows.Forms.RadioButton();
            this.rbTimeStamps = new System.Windows.Forms.RadioButton();
            this.tableTimeStamp = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartDateTime = new System.Windows.Forms.Label();
            this.lblEndDateTime = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.tableTimeSpan = new System.Windows.Forms.TableLayoutPanel();
            this.lblTimeSpanDays = new System.Windows.Forms.Label();
            this.nudTimeSpanDays = new System.Windows.Forms.NumericUpDown();
            this.lblTimeSpanTime = new System.Windows.Forms.Label();
            this.dtpTimeSpanTime = new System.Windows.Forms.DateTimePicker();
            this.tableGranRead = new System.Windows.Forms.TableLayoutPanel();
            this.lblReadDim = new System.Windows.Forms.Label();
            this.txtRead = new System.Windows.Forms.TextBox();
            this.lblRead = new System.Windows.Forms.Label();
            this.lblGranularity = new System.Windows.Forms.Label();
            this.txtGranularity = new System.Windows.Forms.TextBox();
            this.lblGranDim = new System.Windows.Forms.Label();
            this.dockContainer1 = new TD.SandDock.DockContainer();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.bgwDelete = new System.ComponentModel.BackgroundWorker();
            this.bgwErase = new System.ComponentModel.BackgroundWorker();
            this.tableMultiple.SuspendLayout();
            this.ctxConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitConfig)).BeginInit();
            this.splitConfig.Panel1.SuspendLayout();
            this.splitConfig.Panel2.SuspendLayout();
            this.splitConfig.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ctxProject.SuspendLayout();
            this.tsProfile.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ctxTarget.SuspendLayout();
            this.tsTarget.SuspendLayout();
            this.dwSettings.SuspendLayout();
            this.tableSettings.SuspendLayout();
            this.tableTimeStamp.SuspendLayout();
            this.tableTimeSpan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeSpanDays)).BeginInit();
            this.tableGranRead.SuspendLayout();
            this.dockContainer1.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMultiple
            // 
            this.tableMultiple.ColumnCount = 2;
            this.tableMultiple.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMultiple.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMultiple.Controls.Add(this.lblProfiles, 0, 0);
            this.tableMultiple.Controls.Add(this.cbxProfile, 1, 0);
            this.tableMultiple.Controls.Add(this.splitConfig, 0, 1);
            this.tableMultiple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableMultiple, "");
            this.helpProvider.SetHelpString(this.tableMultiple, "");
            this.tableMultiple.Location = new System.Drawing.Point(283, 0);
            this.tableMultiple.Name = "tableMultiple";
            this.tableMultiple.RowCount = 2;
            this.tableMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMultiple.Size = new System.Drawing.Size(826, 441);
            this.tableMultiple.TabIndex = 1;
            // 
            // lblProfiles
            // 
            this.lblProfiles.AutoSize = true;
            this.lblProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblProfiles, "");
            this.helpProvider.SetHelpString(this.lblProfiles, "");
            this.lblProfiles.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblProfiles.Location = new System.Drawing.Point(3, 7);
            this.lblProfiles.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblProfiles.Name = "lblProfiles";
            this.lblProfiles.Size = new System.Drawing.Size(44, 27);
            this.lblProfiles.TabIndex = 12;
            this.lblProfiles.Text = "Profiles:";
            this.lblProfiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxProfile
            // 
            this.cbxProfile.AllowDrop = true;
            this.cbxProfile.ContextMenuStrip = this.ctxConfiguration;
            this.cbxProfile.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbxProfile.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxProfile, "");
            this.helpProvider.SetHelpString(this.cbxProfile, "");
            this.cbxProfile.Location = new System.Drawing.Point(53, 10);
            this.cbxProfile.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.cbxProfile.MaxDropDownItems = 10;
            this.cbxProfile.MaxLength = 50;
            this.cbxProfile.Name = "cbxProfile";
            this.cbxProfile.Size = new System.Drawing.Size(183, 21);
            this.cbxProfile.TabIndex = 13;
            this.cbxProfile.DropDown += new System.EventHandler(this.cbxProfile_DropDown);
            this.cbxProfile.SelectionChangeCommitted += new System.EventHandler(this.cbxProfile_SelectionChangeCommitted);
            this.cbxProfile.TextChanged += new System.EventHandler(this.cbxProfile_TextChanged);
            this.cbxProfile.DragDrop += new System.Windows.Forms.DragEventHandler(this.cbxProfile_DragDrop);
            this.cbxProfile.DragEnter += new System.Windows.Forms.DragEventHandler(this.cbxProfile_DragEnter);
            this.cbxProfile.DragOver += new System.Windows.Forms.DragEventHandler(this.cbxProfile_DragOver);
            this.cbxProfile.DragLeave += new System.EventHandler(this.cbxProfile_DragLeave);
            this.cbxProfile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxProfile_KeyDown);
            this.cbxProfile.Leave += new System.EventHandler(this.cbxProfile_Leave);
            // 
            // ctxConfiguration
            // 
            this.helpProvider.SetHelpKeyword(this.ctxConfiguration, "");
            this.helpProvider.SetHelpString(this.ctxConfiguration, "");
            this.ctxConfiguration.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.mnuConfigSep1,
            this.btnDuplicate,
            this.mnuConfigSep2,
            this.btnDelete,
            this.mnuConfigSep3,
            this.btnCompress});
            this.ctxConfiguration.Name = "ctxMenu";
            this.ctxConfiguration.Size = new System.Drawing.Size(167, 110);
            this.ctxConfiguration.Opening += new System.ComponentModel.CancelEventHandler(this.ctxConfiguration_Opening);
            // 
            // btnNew
            // 
            this.btnNew.Image = global::QuanoZa.Properties.Resources.New16x16;
            this.btnNew.Name = "btnNew";
            this.btnNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.btnNew.Size = new System.Drawing.Size(166, 22);
            this.btnNew.Text = "New";
            this.btnNew.ToolTipText = "Create a new archive configuration";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // mnuConfigSep1
            // 
            this.mnuConfigSep1.Name = "mnuConfigSep1";
            this.mnuConfigSep1.Size = new System.Drawing.Size(163, 6);
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Image = global::QuanoZa.Properties.Resources.CopyFile16x16;
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.btnDuplicate.Size = new System.Drawing.Size(166, 22);
            this.btnDuplicate.Text = "Duplicate";
            this.btnDuplicate.ToolTipText = "Copy an archive configuration into a new configuration";
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // mnuConfigSep2
            // 
            this.mnuConfigSep2.Name = "mnuConfigSep2";
            this.mnuConfigSep2.Size = new System.Drawing.Size(163, 6);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::QuanoZa.Properties.Resources.TrendArchiveErase16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(166, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTipText = "Delete selected configuration";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // mnuConfigSep3
            // 
            this.mnuConfigSep3.Name = "mnuConfigSep3";
            this.mnuConfigSep3.Size = new System.Drawing.Size(163, 6);
            // 
            // btnCompress
            // 
            this.btnCompress.Image = global::QuanoZa.Properties.Resources.ZipFolder16x16;
            this.btnCompress.Name = "btnCompress";
            this.btnCompress.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.btnCompress.Size = new System.Drawing.Size(166, 22);
            this.btnCompress.Text = "Compress";
            this.btnCompress.ToolTipText = "Compress all archive databases";
            this.btnCompress.Click += new System.EventHandler(this.btnCompress_Click);
            // 
            // splitConfig
            // 
            this.tableMultiple.SetColumnSpan(this.splitConfig, 2);
            this.splitConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.splitConfig, "");
            this.helpProvider.SetHelpString(this.splitConfig, "");
            this.splitConfig.Location = new System.Drawing.Point(3, 37);
            this.splitConfig.Name = "splitConfig";
            this.splitConfig.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitConfig.Panel1
            // 
            this.splitConfig.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitConfig.Panel1.Controls.Add(this.tsProfile);
            this.helpProvider.SetHelpKeyword(this.splitConfig.Panel1, "");
            this.helpProvider.SetHelpString(this.splitConfig.Panel1, "");
            // 
            // splitConfig.Panel2
            // 
            this.splitConfig.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.splitConfig.Panel2.Controls.Add(this.tsTarget);
            this.helpProvider.SetHelpKeyword(this.splitConfig.Panel2, "");
            this.helpProvider.SetHelpString(this.splitConfig.Panel2, "");
            this.splitConfig.Size = new System.Drawing.Size(820, 401);
            this.splitConfig.SplitterDistance = 188;
            this.splitConfig.SplitterWidth = 5;
            this.splitConfig.TabIndex = 14;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lvProfile, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblProfile, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, "");
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, "");
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(820, 163);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // lvProfile
            // 
            this.lvProfile.AllowColumnReorder = true;
            this.lvProfile.AllowDrop = true;
            this.lvProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProfileTrend,
            this.colProfileDescription,
            this.colProfileObject,
            this.colProfileMember,
            this.colProfileBuffer,
            this.colProfileUpdate,
            this.colProfileCycle,
            this.colProfileEng,
            this.colProfileValues});
            this.lvProfile.ColumnWidths = "74,107,98,77,79,90,73,60,60";
            this.lvProfile.ContextMenuStrip = this.ctxProject;
            this.lvProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProfile.DoubleClickActivation = true;
            this.lvProfile.FullRowSelect = true;
            this.lvProfile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider.SetHelpKeyword(this.lvProfile, "");
            this.helpProvider.SetHelpString(this.lvProfile, "");
            this.lvProfile.Location = new System.Drawing.Point(3, 22);
            this.lvProfile.Name = "lvProfile";
            this.lvProfile.Size = new System.Drawing.Size(814, 138);
            this.lvProfile.SortableColumns = new int[0];
            this.lvProfile.TabIndex = 8;
            this.lvProfile.UseCompatibleStateImageBehavior = false;
            this.lvProfile.View = System.Windows.Forms.View.Details;
            this.lvProfile.SubItemClicked += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvProfile_SubItemClicked);
            this.lvProfile.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvProfile_SubItemBeginEditing);
            this.lvProfile.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvProfile_SubItemEndEditing);
            this.lvProfile.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvProfile_DragDrop);
            this.lvProfile.DragOver += new System.Windows.Forms.DragEventHandler(this.lvProfile_DragOver);
            this.lvProfile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvProfile_MouseDown);
            // 
            // colProfileTrend
            // 
            this.colProfileTrend.Text = "Trend";
            this.colProfileTrend.Width = 74;
            // 
            // colProfileDescription
            // 
            this.colProfileDescription.Text = "Description";
            this.colProfileDescription.Width = 107;
            // 
            // colProfileObject
            // 
            this.colProfileObject.Text = "ObjectID";
            this.colProfileObject.Width = 98;
            // 
            // colProfileMember
            // 
            this.colProfileMember.Text = "Member";
            this.colProfileMember.Width = 77;
            // 
            // colProfileBuffer
            // 
            this.colProfileBuffer.Text = "Buffer mode";
            this.colProfileBuffer.Width = 79;
            // 
            // colProfileUpdate
            // 
            this.colProfileUpdate.Text = "Update method";
            this.colProfileUpdate.Width = 90;
            // 
            // colProfileCycle
            // 
            this.colProfileCycle.Text = "s/Cycle";
            this.colProfileCycle.Width = 73;
            // 
            // colProfileEng
            // 
            this.colProfileEng.Text = "Engineering Unit";
            // 
            // colProfileValues
            // 
            this.colProfileValues.Text = "# Values";
            // 
            // ctxProject
            // 
            this.helpProvider.SetHelpKeyword(this.ctxProject, "");
            this.helpProvider.SetHelpString(this.ctxProject, "");
            this.ctxProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProjectAdd,
            this.mnuProjectRename,
            this.mnuProjectCopy,
            this.mnuProjectPaste,
            this.mnuSepProject1,
            this.mnuProjectDelete,
            this.mnuProjectDeleteValues,
            this.mnuSepProject2,
            this.mnuProjectSearchBrowser,
            this.mnuProjectSearchEntryBrowser,
            this.mnuSepProject3,
            this.mnuProjectRefresh,
            this.mnuSepProject4,
            this.mnuProjectArrange});
            this.ctxProject.Name = "ctxProject";
            this.ctxProject.Size = new System.Drawing.Size(206, 248);
            this.ctxProject.Opening += new System.ComponentModel.CancelEventHandler(this.ctxProject_Opening);
            // 
            // mnuProjectAdd
            // 
            this.mnuProjectAdd.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadPCToTarget16x16;
            this.mnuProjectAdd.Name = "mnuProjectAdd";
            this.mnuProjectAdd.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectAdd.Text = "Add trend to archive";
            this.mnuProjectAdd.ToolTipText = "Register datapoint";
            this.mnuProjectAdd.Click += new System.EventHandler(this.mnuProjectAdd_Click);
            // 
            // mnuProjectRename
            // 
            this.mnuProjectRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.mnuProjectRename.Name = "mnuProjectRename";
            this.mnuProjectRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuProjectRename.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectRename.Text = "Rename";
            this.mnuProjectRename.ToolTipText = "Rename datapoint";
            this.mnuProjectRename.Click += new System.EventHandler(this.mnuProjectRename_Click);
            // 
            // mnuProjectCopy
            // 
            this.mnuProjectCopy.Image = global::QuanoZa.Properties.Resources.Copy16x16;
            this.mnuProjectCopy.Name = "mnuProjectCopy";
            this.mnuProjectCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuProjectCopy.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectCopy.Text = "Copy";
            this.mnuProjectCopy.ToolTipText = "Copy object id of data point into clipboard";
            this.mnuProjectCopy.Click += new System.EventHandler(this.mnuProjectCopy_Click);
            // 
            // mnuProjectPaste
            // 
            this.mnuProjectPaste.Image = global::QuanoZa.Properties.Resources.Paste16x16;
            this.mnuProjectPaste.Name = "mnuProjectPaste";
            this.mnuProjectPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuProjectPaste.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectPaste.Text = "Paste";
            this.mnuProjectPaste.ToolTipText = "Paste data point from clipboard into database";
            this.mnuProjectPaste.Click += new System.EventHandler(this.mnuProjectPaste_Click);
            // 
            // mnuSepProject1
            // 
            this.mnuSepProject1.Name = "mnuSepProject1";
            this.mnuSepProject1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuProjectDelete
            // 
            this.mnuProjectDelete.Image = global::QuanoZa.Properties.Resources.TrendArchiveErase16x16;
            this.mnuProjectDelete.Name = "mnuProjectDelete";
            this.mnuProjectDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuProjectDelete.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectDelete.Text = "Delete";
            this.mnuProjectDelete.ToolTipText = "Delete currently selected datapoint from database";
            this.mnuProjectDelete.Click += new System.EventHandler(this.mnuProjectDelete_Click);
            // 
            // mnuProjectDeleteValues
            // 
            this.mnuProjectDeleteValues.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.mnuProjectDeleteValues.Name = "mnuProjectDeleteValues";
            this.mnuProjectDeleteValues.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectDeleteValues.Text = "Delete Values";
            this.mnuProjectDeleteValues.ToolTipText = "Delete values from selected datapoint from the database";
            this.mnuProjectDeleteValues.Click += new System.EventHandler(this.mnuProjectDeleteValues_Click);
            // 
            // mnuSepProject2
            // 
            this.mnuSepProject2.Name = "mnuSepProject2";
            this.mnuSepProject2.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuProjectSearchBrowser
            // 
            this.mnuProjectSearchBrowser.Name = "mnuProjectSearchBrowser";
            this.mnuProjectSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B)));
            this.mnuProjectSearchBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectSearchBrowser.Text = "Search in Browser";
            this.mnuProjectSearchBrowser.ToolTipText = "Search object by id in object browser";
            this.mnuProjectSearchBrowser.Click += new System.EventHandler(this.mnuProjectSearchBrowser_Click);
            // 
            // mnuProjectSearchEntryBrowser
            // 
            this.mnuProjectSearchEntryBrowser.Name = "mnuProjectSearchEntryBrowser";
            this.mnuProjectSearchEntryBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectSearchEntryBrowser.Text = "Search Entry in Browser";
            this.mnuProjectSearchEntryBrowser.Click += new System.EventHandler(this.mnuProjectSearchEntryBrowser_Click);
            // 
            // mnuSepProject3
            // 
            this.mnuSepProject3.Name = "mnuSepProject3";
            this.mnuSepProject3.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuProjectRefresh
            // 
            this.mnuProjectRefresh.Image = global::QuanoZa.Properties.Resources.Refresh16x16;
            this.mnuProjectRefresh.Name = "mnuProjectRefresh";
            this.mnuProjectRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuProjectRefresh.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectRefresh.Text = "Refresh";
            this.mnuProjectRefresh.Click += new System.EventHandler(this.mnuProjectRefresh_Click);
            // 
            // mnuSepProject4
            // 
            this.mnuSepProject4.Name = "mnuSepProject4";
            this.mnuSepProject4.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuProjectArrange
            // 
            this.mnuProjectArrange.Image = global::QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.mnuProjectArrange.Name = "mnuProjectArrange";
            this.mnuProjectArrange.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.mnuProjectArrange.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectArrange.Text = "Arrange Columns";
            this.mnuProjectArrange.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuProjectArrange.Click += new System.EventHandler(this.mnuProjectArrange_Click);
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblProfile, "");
            this.helpProvider.SetHelpString(this.lblProfile, "");
            this.lblProfile.Location = new System.Drawing.Point(3, 3);
            this.lblProfile.Margin = new System.Windows.Forms.Padding(3);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(814, 13);
            this.lblProfile.TabIndex = 9;
            this.lblProfile.Text = "Profile Configuration";
            // 
            // tsProfile
            // 
            this.tsProfile.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.helpProvider.SetHelpKeyword(this.tsProfile, "");
            this.helpProvider.SetHelpString(this.tsProfile, "");
            this.tsProfile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbProfileCheckAll,
            this.tsbProfileUploadConfig,
            this.tsbProfileDelete,
            this.tsbProfileDeleteValues,
            this.toolStripSeparator2,
            this.tsbProfileExport,
            this.prbProfile,
            this.tsbProfileImport});
            this.tsProfile.Location = new System.Drawing.Point(0, 0);
            this.tsProfile.Name = "tsProfile";
            this.tsProfile.Size = new System.Drawing.Size(820, 25);
            this.tsProfile.TabIndex = 8;
            // 
            // tsbProfileCheckAll
            // 
            this.tsbProfileCheckAll.CheckOnClick = true;
            this.tsbProfileCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProfileCheckAll.Image = global::QuanoZa.Properties.Resources.TrendArchiveRegister16x16;
            this.tsbProfileCheckAll.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbProfileCheckAll.Name = "tsbProfileCheckAll";
            this.tsbProfileCheckAll.Size = new System.Drawing.Size(23, 22);
            this.tsbProfileCheckAll.Text = "Select All";
            this.tsbProfileCheckAll.ToolTipText = "Select all trend items";
            this.tsbProfileCheckAll.Click += new System.EventHandler(this.tsbProfileCheckAll_Click);
            // 
            // tsbProfileUploadConfig
            // 
            this.tsbProfileUploadConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProfileUploadConfig.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadPCToTarget16x16;
            this.tsbProfileUploadConfig.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbProfileUploadConfig.Name = "tsbProfileUploadConfig";
            this.tsbProfileUploadConfig.Size = new System.Drawing.Size(23, 22);
            this.tsbProfileUploadConfig.ToolTipText = "Register selected Datapoints into the Target.";
            this.tsbProfileUploadConfig.Click += new System.EventHandler(this.tsbProfileUploadConfig_Click);
            // 
            // tsbProfileDelete
            // 
            this.tsbProfileDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProfileDelete.Image = global::QuanoZa.Properties.Resources.TrendArchiveErase16x16;
            this.tsbProfileDelete.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbProfileDelete.Name = "tsbProfileDelete";
            this.tsbProfileDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbProfileDelete.ToolTipText = "Remove selected datapoints";
            this.tsbProfileDelete.Click += new System.EventHandler(this.tsbProfileDelete_Click);
            // 
            // tsbProfileDeleteValues
            // 
            this.tsbProfileDeleteValues.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProfileDeleteValues.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.tsbProfileDeleteValues.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbProfileDeleteValues.Name = "tsbProfileDeleteValues";
            this.tsbProfileDeleteValues.Size = new System.Drawing.Size(23, 22);
            this.tsbProfileDeleteValues.Text = "Delete Values";
            this.tsbProfileDeleteValues.ToolTipText = "Delete values only";
            this.tsbProfileDeleteValues.Click += new System.EventHandler(this.tsbProfileDeleteValues_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbProfileExport
            // 
            this.tsbProfileExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProfileExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbProfileExportEn,
            this.tsbProfileExportDe});
            this.tsbProfileExport.Image = global::QuanoZa.Properties.Resources.CopyFile16x16;
            this.tsbProfileExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbProfileExport.Name = "tsbProfileExport";
            this.tsbProfileExport.Size = new System.Drawing.Size(32, 22);
            this.tsbProfileExport.Text = "Export data to CSV file";
            this.tsbProfileExport.ButtonClick += new System.EventHandler(this.tsbProfileExport_ButtonClick);
            // 
            // tsbProfileExportEn
            // 
            this.tsbProfileExportEn.Name = "tsbProfileExportEn";
            this.tsbProfileExportEn.Size = new System.Drawing.Size(137, 22);
            this.tsbProfileExportEn.Text = "English (US)";
            this.tsbProfileExportEn.Click += new System.EventHandler(this.tsbProfileExportEn_Click);
            // 
            // tsbProfileExportDe
            // 
            this.tsbProfileExportDe.Name = "tsbProfileExportDe";
            this.tsbProfileExportDe.Size = new System.Drawing.Size(137, 22);
            this.tsbProfileExportDe.Text = "Others";
            this.tsbProfileExportDe.Click += new System.EventHandler(this.tsbProfileExportDe_Click);
            // 
            // prbProfile
            // 
            this.prbProfile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.prbProfile.Name = "prbProfile";
            this.prbProfile.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.prbProfile.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.prbProfile.Size = new System.Drawing.Size(140, 22);
            this.prbProfile.Step = 1;
            this.prbProfile.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prbProfile.Visible = false;
            // 
            // tsbProfileImport
            // 
            this.tsbProfileImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProfileImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbProfileImportCard,
            this.tsbProfileImportFtp});
            this.tsbProfileImport.Image = global::QuanoZa.Properties.Resources.ImportCSVFile16x16;
            this.tsbProfileImport.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbProfileImport.Name = "tsbProfileImport";
            this.tsbProfileImport.Size = new System.Drawing.Size(32, 22);
            this.tsbProfileImport.Text = "Import data from CSV file";
            this.tsbProfileImport.ButtonClick += new System.EventHandler(this.tsbProfileImport_ButtonClick);
            // 
            // tsbProfileImportCard
            // 
            this.tsbProfileImportCard.Name = "tsbProfileImportCard";
            this.tsbProfileImportCard.Size = new System.Drawing.Size(118, 22);
            this.tsbProfileImportCard.Text = "SD-Card";
            this.tsbProfileImportCard.ToolTipText = "Import from SD-Card";
            this.tsbProfileImportCard.DropDownOpening += new System.EventHandler(this.tsbProfileImportCard_DropDownOpening);
            // 
            // tsbProfileImportFtp
            // 
            this.tsbProfileImportFtp.Name = "tsbProfileImportFtp";
            this.tsbProfileImportFtp.Size = new System.Drawing.Size(118, 22);
            this.tsbProfileImportFtp.Text = "FTP";
            this.tsbProfileImportFtp.ToolTipText = "Import using FTP-Protocol";
            this.tsbProfileImportFtp.Click += new System.EventHandler(this.tsbProfileImportFtp_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lblTarget, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lvTarget, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel2, "");
            this.helpProvider.SetHelpString(this.tableLayoutPanel2, "");
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(820, 183);
            this.tableLayoutPanel2.TabIndex = 11;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblTarget, "");
            this.helpProvider.SetHelpString(this.lblTarget, "");
            this.lblTarget.Location = new System.Drawing.Point(3, 3);
            this.lblTarget.Margin = new System.Windows.Forms.Padding(3);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(814, 13);
            this.lblTarget.TabIndex = 10;
            this.lblTarget.Text = "Target Configuration";
            // 
            // lvTarget
            // 
            this.lvTarget.AllowColumnReorder = true;
            this.lvTarget.AllowDrop = true;
            this.lvTarget.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTargetTrend,
            this.colTargetDescripiton,
            this.colTargetObject,
            this.colTargetMember,
            this.colTargetBuffer,
            this.colTargetUpdate,
            this.colTargetCycle,
            this.colTargetState,
            this.colTargetValues});
            this.lvTarget.ColumnWidths = "79,114,149,77,95,89,73,60,60";
            this.lvTarget.ContextMenuStrip = this.ctxTarget;
            this.lvTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTarget.FullRowSelect = true;
            this.lvTarget.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider.SetHelpKeyword(this.lvTarget, "");
            this.helpProvider.SetHelpString(this.lvTarget, "");
            listViewItem1.StateImageIndex = 0;
            this.lvTarget.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lvTarget.Location = new System.Drawing.Point(3, 22);
            this.lvTarget.Name = "lvTarget";
            this.lvTarget.Size = new System.Drawing.Size(814, 158);
            this.lvTarget.SortableColumns = new int[0];
            this.lvTarget.TabIndex = 7;
            this.lvTarget.UseCompatibleStateImageBehavior = false;
            this.lvTarget.View = System.Windows.Forms.View.Details;
            this.lvTarget.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvTarget_DragDrop);
            this.lvTarget.DragOver += new System.Windows.Forms.DragEventHandler(this.lvTarget_DragOver);
            this.lvTarget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvTarget_MouseDown);
            // 
            // colTargetTrend
            // 
            this.colTargetTrend.Text = "Trend Object";
            this.colTargetTrend.Width = 79;
            // 
            // colTargetDescripiton
            // 
            this.colTargetDescripiton.Text = "Description";
            this.colTargetDescripiton.Width = 114;
            // 
            // colTargetObject
            // 
            this.colTargetObject.Text = "ObjectID";
            this.colTargetObject.Width = 149;
            // 
            // colTargetMember
            // 
            this.colTargetMember.Text = "MemberID";
            this.colTargetMember.Width = 77;
            // 
            // colTargetBuffer
            // 
            this.colTargetBuffer.Text = "Buffer mode";
            this.colTargetBuffer.Width = 95;
            // 
            // colTargetUpdate
            // 
            this.colTargetUpdate.Text = "Update method";
            this.colTargetUpdate.Width = 89;
            // 
            // colTargetCycle
            // 
            this.colTargetCycle.Text = "s/Cycle";
            this.colTargetCycle.Width = 73;
            // 
            // colTargetState
            // 
            this.colTargetState.Text = "State";
            // 
            // colTargetValues
            // 
            this.colTargetValues.Text = "# Values";
            // 
            // ctxTarget
            // 
            this.helpProvider.SetHelpKeyword(this.ctxTarget, "");
            this.helpProvider.SetHelpString(this.ctxTarget, "");
            this.ctxTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTargetRead,
            this.mnuSepTarget1,
            this.mnuTargetCopy,
            this.mnuTargetPaste,
            this.mnuSepTarget2,
            this.mnuTargetDelete,
            this.mnuSepTarget3,
            this.mnuTargetSearchBrowser,
            this.mnuTargetSearchEntryBrowser,
            this.mnuSepTarget4,
            this.mnuTargetRefresh,
            this.mnuSepTarget5,
            this.mnuTargetArrange});
            this.ctxTarget.Name = "ctxTarget";
            this.ctxTarget.Size = new System.Drawing.Size(206, 210);
            this.ctxTarget.Opening += new System.ComponentModel.CancelEventHandler(this.ctxTarget_Opening);
            // 
            // mnuTargetRead
            // 
            this.mnuTargetRead.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadTargetToPC16x16;
            this.mnuTargetRead.Name = "mnuTargetRead";
            this.mnuTargetRead.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetRead.Text = "Read trend";
            this.mnuTargetRead.ToolTipText = "Read data for selected datapoint";
            this.mnuTargetRead.Click += new System.EventHandler(this.mnuTargetRead_Click);
            // 
            // mnuSepTarget1
            // 
            this.mnuSepTarget1.Name = "mnuSepTarget1";
            this.mnuSepTarget1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuTargetCopy
            // 
            this.mnuTargetCopy.Image = global::QuanoZa.Properties.Resources.Copy16x16;
            this.mnuTargetCopy.Name = "mnuTargetCopy";
            this.mnuTargetCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuTargetCopy.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetCopy.Text = "Copy";
            this.mnuTargetCopy.ToolTipText = "Copy object id of data point into clipboard";
            this.mnuTargetCopy.Click += new System.EventHandler(this.mnuTargetCopy_Click);
            // 
            // mnuTargetPaste
            // 
            this.mnuTargetPaste.Image = global::QuanoZa.Properties.Resources.Paste16x16;
            this.mnuTargetPaste.Name = "mnuTargetPaste";
            this.mnuTargetPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuTargetPaste.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetPaste.Text = "Paste";
            this.mnuTargetPaste.ToolTipText = "Paste data point from clipboard into target";
            this.mnuTargetPaste.Click += new System.EventHandler(this.mnuTargetPaste_Click);
            // 
            // mnuSepTarget2
            // 
            this.mnuSepTarget2.Name = "mnuSepTarget2";
            this.mnuSepTarget2.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuTargetDelete
            // 
            this.mnuTargetDelete.Image = global::QuanoZa.Properties.Resources.TrendArchiveErase16x16;
            this.mnuTargetDelete.Name = "mnuTargetDelete";
            this.mnuTargetDelete.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetDelete.Text = "Delete";
            this.mnuTargetDelete.ToolTipText = "Delete selected datapoint from target";
            this.mnuTargetDelete.Click += new System.EventHandler(this.mnuTargetDelete_Click);
            // 
            // mnuSepTarget3
            // 
            this.mnuSepTarget3.Name = "mnuSepTarget3";
            this.mnuSepTarget3.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuTargetSearchBrowser
            // 
            this.mnuTargetSearchBrowser.Name = "mnuTargetSearchBrowser";
            this.mnuTargetSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B)));
            this.mnuTargetSearchBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetSearchBrowser.Text = "Search in Browser";
            this.mnuTargetSearchBrowser.ToolTipText = "Search object by id in object browser";
            this.mnuTargetSearchBrowser.Click += new System.EventHandler(this.mnuTargetSearchBrowser_Click);
            // 
            // mnuTargetSearchEntryBrowser
            // 
            this.mnuTargetSearchEntryBrowser.Name = "mnuTargetSearchEntryBrowser";
            this.mnuTargetSearchEntryBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetSearchEntryBrowser.Text = "Search Entry in Browser";
            this.mnuTargetSearchEntryBrowser.Click += new System.EventHandler(this.mnuTargetSearchEntryBrowser_Click);
            // 
            // mnuSepTarget4
            // 
            this.mnuSepTarget4.Name = "mnuSepTarget4";
            this.mnuSepTarget4.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuTargetRefresh
            // 
            this.mnuTargetRefresh.Image = global::QuanoZa.Properties.Resources.Refresh32x32;
            this.mnuTargetRefresh.Name = "mnuTargetRefresh";
            this.mnuTargetRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuTargetRefresh.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetRefresh.Text = "Refresh";
            this.mnuTargetRefresh.Click += new System.EventHandler(this.mnuTargetRefresh_Click);
            // 
            // mnuSepTarget5
            // 
            this.mnuSepTarget5.Name = "mnuSepTarget5";
            this.mnuSepTarget5.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuTargetArrange
            // 
            this.mnuTargetArrange.Image = global::QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.mnuTargetArrange.Name = "mnuTargetArrange";
            this.mnuTargetArrange.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.mnuTargetArrange.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetArrange.Text = "Arrange Columns";
            this.mnuTargetArrange.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuTargetArrange.Click += new System.EventHandler(this.mnuTargetArrange_Click);
            // 
            // tsTarget
            // 
            this.tsTarget.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.helpProvider.SetHelpKeyword(this.tsTarget, "");
            this.helpProvider.SetHelpString(this.tsTarget, "");
            this.tsTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbTargetCheckAll,
            this.tsbTargetDownloadConfig,
            this.tsbTargetRefreshConfig,
            this.tsSep1,
            this.tsbTargetUnregister,
            this.tsbTargetErase,
            this.prbTarget,
            this.tsbTargetCancel});
            this.tsTarget.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsTarget.Location = new System.Drawing.Point(0, 0);
            this.tsTarget.Name = "tsTarget";
            this.tsTarget.Size = new System.Drawing.Size(820, 25);
            this.tsTarget.TabIndex = 1;
            // 
            // tsbTargetCheckAll
            // 
            this.tsbTargetCheckAll.CheckOnClick = true;
            this.tsbTargetCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTargetCheckAll.Image = global::QuanoZa.Properties.Resources.TrendArchiveRegister16x16;
            this.tsbTargetCheckAll.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbTargetCheckAll.Name = "tsbTargetCheckAll";
            this.tsbTargetCheckAll.Size = new System.Drawing.Size(23, 22);
            this.tsbTargetCheckAll.Text = "Select All";
            this.tsbTargetCheckAll.ToolTipText = "Select all items";
            this.tsbTargetCheckAll.Click += new System.EventHandler(this.tsbTargetCheckAll_Click);
            // 
            // tsbTargetDownloadConfig
            // 
            this.tsbTargetDownloadConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTargetDownloadConfig.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadTargetToPC16x16;
            this.tsbTargetDownloadConfig.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbTargetDownloadConfig.Name = "tsbTargetDownloadConfig";
            this.tsbTargetDownloadConfig.Size = new System.Drawing.Size(23, 22);
            this.tsbTargetDownloadConfig.ToolTipText = "Save selected Datapoints into current Profile.";
            this.tsbTargetDownloadConfig.Click += new System.EventHandler(this.tsbTargetDownloadConfig_Click);
            // 
            // tsbTargetRefreshConfig
            // 
            this.tsbTargetRefreshConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTargetRefreshConfig.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownload32x32;
            this.tsbTargetRefreshConfig.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbTargetRefreshConfig.Name = "tsbTargetRefreshConfig";
            this.tsbTargetRefreshConfig.Size = new System.Drawing.Size(23, 22);
            this.tsbTargetRefreshConfig.Text = "Refresh target configuration.";
            this.tsbTargetRefreshConfig.Click += new System.EventHandler(this.tsbTargetRefreshConfig_Click);
            // 
            // tsSep1
            // 
            this.tsSep1.Name = "tsSep1";
            this.tsSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTargetUnregister
            // 
            this.tsbTargetUnregister.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTargetUnregister.Image = global::QuanoZa.Properties.Resources.TrendArchiveErase16x16;
            this.tsbTargetUnregister.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbTargetUnregister.Name = "tsbTargetUnregister";
            this.tsbTargetUnregister.Size = new System.Drawing.Size(23, 22);
            this.tsbTargetUnregister.Text = "Delete datapoints from archive";
            this.tsbTargetUnregister.ToolTipText = "Delete selected datapoints from archive";
            this.tsbTargetUnregister.Click += new System.EventHandler(this.tsbTargetUnregister_Click);
            // 
            // tsbTargetErase
            // 
            this.tsbTargetErase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTargetErase.Image = global::QuanoZa.Properties.Resources.TrendArchiveUnregister16x16;
            this.tsbTargetErase.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbTargetErase.Name = "tsbTargetErase";
            this.tsbTargetErase.Size = new System.Drawing.Size(23, 22);
            this.tsbTargetErase.ToolTipText = "Erase all archive data (from target)";
            this.tsbTargetErase.Click += new System.EventHandler(this.tsbTargetErase_Click);
            // 
            // prbTarget
            // 
            this.prbTarget.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.prbTarget.Name = "prbTarget";
            this.prbTarget.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.prbTarget.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.prbTarget.Size = new System.Drawing.Size(140, 22);
            this.prbTarget.Step = 1;
            this.prbTarget.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prbTarget.Visible = false;
            // 
            // tsbTargetCancel
            // 
            this.tsbTargetCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbTargetCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbTargetCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbTargetCancel.Image")));
            this.tsbTargetCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTargetCancel.Name = "tsbTargetCancel";
            this.tsbTargetCancel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsbTargetCancel.Size = new System.Drawing.Size(47, 22);
            this.tsbTargetCancel.Text = "&Cancel";
            this.tsbTargetCancel.Visible = false;
            this.tsbTargetCancel.Click += new System.EventHandler(this.tsbTargetCancel_Click);
            // 
            // dwSettings
            // 
            this.dwSettings.AllowClose = false;
            this.dwSettings.Controls.Add(this.tableSettings);
            this.dwSettings.Guid = new System.Guid("7379b1f2-1c4d-4e39-87f6-3a395cb46e3f");
            this.helpProvider.SetHelpKeyword(this.dwSettings, "");
            this.helpProvider.SetHelpString(this.dwSettings, "");
            this.dwSettings.Location = new System.Drawing.Point(0, 18);
            this.dwSettings.Name = "dwSettings";
            this.dwSettings.Size = new System.Drawing.Size(279, 399);
            this.dwSettings.TabImage = global::QuanoZa.Properties.Resources.TrendArchiveSettings16x16;
            this.dwSettings.TabIndex = 1;
            this.dwSettings.TabText = "Settings";
            this.dwSettings.Text = "Settings for Archive";
            // 
            // tableSettings
            // 
            this.tableSettings.ColumnCount = 2;
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSettings.Controls.Add(this.rbReadAllValues, 0, 0);
            this.tableSettings.Controls.Add(this.rbTimeSpan, 0, 2);
            this.tableSettings.Controls.Add(this.rbTimeStamps, 0, 4);
            this.tableSettings.Controls.Add(this.tableTimeStamp, 1, 5);
            this.tableSettings.Controls.Add(this.tableTimeSpan, 1, 3);
            this.tableSettings.Controls.Add(this.tableGranRead, 0, 7);
            this.tableSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableSettings, "");
            this.helpProvider.SetHelpString(this.tableSettings, "");
            this.tableSettings.Location = new System.Drawing.Point(0, 0);
            this.tableSettings.Name = "tableSettings";
            this.tableSettings.RowCount = 9;
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSettings.Size = new System.Drawing.Size(279, 399);
            this.tableSettings.TabIndex = 28;
            // 
            // rbReadAllValues
            // 
            this.rbReadAllValues.AutoSize = true;
            this.rbReadAllValues.Checked = true;
            this.tableSettings.SetColumnSpan(this.rbReadAllValues, 2);
            this.rbReadAllValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.rbReadAllValues, "");
            this.helpProvider.SetHelpString(this.rbReadAllValues, "");
            this.rbReadAllValues.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbReadAllValues.Location = new System.Drawing.Point(3, 3);
            this.rbReadAllValues.Name = "rbReadAllValues";
            this.rbReadAllValues.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.rbReadAllValues.Size = new System.Drawing.Size(273, 20);
            this.rbReadAllValues.TabIndex = 0;
            this.rbReadAllValues.TabStop = true;
            this.rbReadAllValues.Text = "All values";
            this.rbReadAllValues.UseVisualStyleBackColor = true;
            this.rbReadAllValues.CheckedChanged += new System.EventHandler(this.rbReadAllValues_CheckedChanged);
            // 
            // rbTimeSpan
            // 
            this.rbTimeSpan.AutoSize = true;
            this.tableSettings.SetColumnSpan(this.rbTimeSpan, 2);
            this.rbTimeSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.rbTimeSpan, "");
            this.helpProvider.SetHelpString(this.rbTimeSpan, "");
            this.rbTimeSpan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbTimeSpan.Location = new System.Drawing.Point(3, 59);
            this.rbTimeSpan.Name = "rbTimeSpan";
            this.rbTimeSpan.Padding = new System.Windows.Forms.Padding(3);
            this.rbTimeSpan.Size = new System.Drawing.Size(273, 23);
            this.rbTimeSpan.TabIndex = 1;
            this.rbTimeSpan.Text = "Define time span";
            this.rbTimeSpan.UseVisualStyleBackColor = true;
            this.rbTimeSpan.CheckedChanged += new System.EventHandler(this.rbTimeSpan_CheckedChanged);
            // 
            // rbTimeStamps
            // 
            this.rbTimeStamps.AutoSize = true;
            this.tableSettings.SetColumnSpan(this.rbTimeStamps, 2);
            this.rbTimeStamps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.rbTimeStamps, "");
            this.helpProvider.SetHelpString(this.rbTimeStamps, "");
            this.rbTimeStamps.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbTimeStamps.Location = new System.Drawing.Point(3, 128);
            this.rbTimeStamps.Name = "rbTimeStamps";
            this.rbTimeStamps.Padding = new System.Windows.Forms.Padding(3);
            this.rbTimeStamps.Size = new System.Drawing.Size(273, 23);
            this.rbTimeStamps.TabIndex = 2;
            this.rbTimeStamps.Text = "Define time stamps";
            this.rbTimeStamps.UseVisualStyleBackColor = true;
            this.rbTimeStamps.CheckedChanged += new System.EventHandler(this.rbTimeStamps_CheckedChanged);
            // 
            // tableTimeStamp
            // 
            this.tableTimeStamp.ColumnCount = 3;
            this.tableTimeStamp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableTimeStamp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTimeStamp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTimeStamp.Controls.Add(this.lblStartDateTime, 0, 0);
            this.tableTimeStamp.Controls.Add(this.lblEndDateTime, 0, 1);
            this.tableTimeStamp.Controls.Add(this.dtpStartDate, 1, 0);
            this.tableTimeStamp.Controls.Add(this.dtpEndDate, 1, 1);
            this.tableTimeStamp.Controls.Add(this.dtpStartTime, 2, 0);
            this.tableTimeStamp.Controls.Add(this.dtpEndTime, 2, 1);
            this.tableTimeStamp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableTimeStamp, "");
            this.helpProvider.SetHelpString(this.tableTimeStamp, "");
            this.tableTimeStamp.Location = new System.Drawing.Point(20, 154);
            this.tableTimeStamp.Margin = new System.Windows.Forms.Padding(0);
            this.tableTimeStamp.Name = "tableTimeStamp";
            this.tableTimeStamp.RowCount = 2;
            this.tableTimeStamp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTimeStamp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTimeStamp.Size = new System.Drawing.Size(259, 70);
            this.tableTimeStamp.TabIndex = 24;
            // 
            // lblStartDateTime
            // 
            this.lblStartDateTime.AutoSize = true;
            this.lblStartDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblStartDateTime, "");
            this.helpProvider.SetHelpString(this.lblStartDateTime, "");
            this.lblStartDateTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStartDateTime.Location = new System.Drawing.Point(3, 0);
            this.lblStartDateTime.Name = "lblStartDateTime";
            this.lblStartDateTime.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblStartDateTime.Size = new System.Drawing.Size(32, 26);
            this.lblStartDateTime.TabIndex = 0;
            this.lblStartDateTime.Text = "Start:";
            // 
            // lblEndDateTime
            // 
            this.lblEndDateTime.AutoSize = true;
            this.lblEndDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblEndDateTime, "");
            this.helpProvider.SetHelpString(this.lblEndDateTime, "");
            this.lblEndDateTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblEndDateTime.Location = new System.Drawing.Point(3, 26);
            this.lblEndDateTime.Name = "lblEndDateTime";
            this.lblEndDateTime.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblEndDateTime.Size = new System.Drawing.Size(32, 44);
            this.lblEndDateTime.TabIndex = 3;
            this.lblEndDateTime.Text = "End:";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpKeyword(this.dtpStartDate, "");
            this.helpProvider.SetHelpString(this.dtpStartDate, "");
            this.dtpStartDate.Location = new System.Drawing.Point(41, 3);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.ShowUpDown = true;
            this.dtpStartDate.Size = new System.Drawing.Size(104, 20);
            this.dtpStartDate.TabIndex = 1;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpKeyword(this.dtpEndDate, "");
            this.helpProvider.SetHelpString(this.dtpEndDate, "");
            this.dtpEndDate.Location = new System.Drawing.Point(41, 29);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.ShowUpDown = true;
            this.dtpEndDate.Size = new System.Drawing.Size(104, 20);
            this.dtpEndDate.TabIndex = 4;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpStartTime.Enabled = false;
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.helpProvider.SetHelpKeyword(this.dtpStartTime, "");
            this.helpProvider.SetHelpString(this.dtpStartTime, "");
            this.dtpStartTime.Location = new System.Drawing.Point(151, 3);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(105, 20);
            this.dtpStartTime.TabIndex = 2;
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpEndTime.Enabled = false;
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.helpProvider.SetHelpKeyword(this.dtpEndTime, "");
            this.helpProvider.SetHelpString(this.dtpEndTime, "");
            this.dtpEndTime.Location = new System.Drawing.Point(151, 29);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(105, 20);
            this.dtpEndTime.TabIndex = 5;
            // 
            // tableTimeSpan
            // 
            this.tableTimeSpan.ColumnCount = 4;
            this.tableTimeSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableTimeSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableTimeSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableTimeSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableTimeSpan.Controls.Add(this.lblTimeSpanDays, 0, 0);
            this.tableTimeSpan.Controls.Add(this.nudTimeSpanDays, 1, 0);
            this.tableTimeSpan.Controls.Add(this.lblTimeSpanTime, 2, 0);
            this.tableTimeSpan.Controls.Add(this.dtpTimeSpanTime, 3, 0);
            this.tableTimeSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableTimeSpan, "");
            this.helpProvider.SetHelpString(this.tableTimeSpan, "");
            this.tableTimeSpan.Location = new System.Drawing.Point(20, 85);
            this.tableTimeSpan.Margin = new System.Windows.Forms.Padding(0);
            this.tableTimeSpan.Name = "tableTimeSpan";
            this.tableTimeSpan.RowCount = 1;
            this.tableTimeSpan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTimeSpan.Size = new System.Drawing.Size(259, 40);
            this.tableTimeSpan.TabIndex = 25;
            // 
            // lblTimeSpanDays
            // 
            this.lblTimeSpanDays.AutoSize = true;
            this.lblTimeSpanDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblTimeSpanDays, "");
            this.helpProvider.SetHelpString(this.lblTimeSpanDays, "");
            this.lblTimeSpanDays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTimeSpanDays.Location = new System.Drawing.Point(3, 0);
            this.lblTimeSpanDays.Name = "lblTimeSpanDays";
            this.lblTimeSpanDays.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblTimeSpanDays.Size = new System.Drawing.Size(34, 40);
            this.lblTimeSpanDays.TabIndex = 0;
            this.lblTimeSpanDays.Text = "Days:";
            // 
            // nudTimeSpanDays
            // 
            this.nudTimeSpanDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudTimeSpanDays.Enabled = false;
            this.helpProvider.SetHelpKeyword(this.nudTimeSpanDays, "");
            this.helpProvider.SetHelpString(this.nudTimeSpanDays, "");
            this.nudTimeSpanDays.Location = new System.Drawing.Point(43, 3);
            this.nudTimeSpanDays.Name = "nudTimeSpanDays";
            this.nudTimeSpanDays.Size = new System.Drawing.Size(63, 20);
            this.nudTimeSpanDays.TabIndex = 1;
            // 
            // lblTimeSpanTime
            // 
            this.lblTimeSpanTime.AutoSize = true;
            this.lblTimeSpanTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblTimeSpanTime, "");
            this.helpProvider.SetHelpString(this.lblTimeSpanTime, "");
            this.lblTimeSpanTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTimeSpanTime.Location = new System.Drawing.Point(119, 0);
            this.lblTimeSpanTime.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblTimeSpanTime.Name = "lblTimeSpanTime";
            this.lblTimeSpanTime.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblTimeSpanTime.Size = new System.Drawing.Size(33, 40);
            this.lblTimeSpanTime.TabIndex = 2;
            this.lblTimeSpanTime.Text = "Time:";
            // 
            // dtpTimeSpanTime
            // 
            this.dtpTimeSpanTime.CustomFormat = "HH:mm";
            this.dtpTimeSpanTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTimeSpanTime.Enabled = false;
            this.dtpTimeSpanTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.helpProvider.SetHelpKeyword(this.dtpTimeSpanTime, "");
            this.helpProvider.SetHelpString(this.dtpTimeSpanTime, "");
            this.dtpTimeSpanTime.Location = new System.Drawing.Point(158, 3);
            this.dtpTimeSpanTime.Name = "dtpTimeSpanTime";
            this.dtpTimeSpanTime.ShowUpDown = true;
            this.dtpTimeSpanTime.Size = new System.Drawing.Size(98, 20);
            this.dtpTimeSpanTime.TabIndex = 3;
            this.dtpTimeSpanTime.Value = new System.DateTime(2009, 4, 3, 1, 0, 0, 0);
            // 
            // tableGranRead
            // 
            this.tableGranRead.ColumnCount = 3;
            this.tableSettings.SetColumnSpan(this.tableGranRead, 2);
            this.tableGranRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableGranRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableGranRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableGranRead.Controls.Add(this.lblReadDim, 2, 1);
            this.tableGranRead.Controls.Add(this.txtRead, 1, 1);
            this.tableGranRead.Controls.Add(this.lblRead, 0, 1);
            this.tableGranRead.Controls.Add(this.lblGranularity, 0, 0);
            this.tableGranRead.Controls.Add(this.txtGranularity, 1, 0);
            this.tableGranRead.Controls.Add(this.lblGranDim, 2, 0);
            this.tableGranRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableGranRead, "");
            this.helpProvider.SetHelpString(this.tableGranRead, "");
            this.tableGranRead.Location = new System.Drawing.Point(3, 247);
            this.tableGranRead.Name = "tableGranRead";
            this.tableGranRead.RowCount = 2;
            this.tableGranRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableGranRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableGranRead.Size = new System.Drawing.Size(273, 54);
            this.tableGranRead.TabIndex = 26;
            // 
            // lblReadDim
            // 
            this.lblReadDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblReadDim, "");
            this.helpProvider.SetHelpString(this.lblReadDim, "");
            this.lblReadDim.Location = new System.Drawing.Point(124, 26);
            this.lblReadDim.Name = "lblReadDim";
            this.lblReadDim.Size = new System.Drawing.Size(167, 28);
            this.lblReadDim.TabIndex = 5;
            this.lblReadDim.Text = "min";
            this.lblReadDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRead
            // 
            this.txtRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.txtRead, "");
            this.helpProvider.SetHelpString(this.txtRead, "");
            this.txtRead.Location = new System.Drawing.Point(80, 29);
            this.txtRead.Name = "txtRead";
            this.txtRead.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtRead.Size = new System.Drawing.Size(38, 20);
            this.txtRead.TabIndex = 4;
            this.txtRead.Text = "0";
            // 
            // lblRead
            // 
            this.lblRead.AutoSize = true;
            this.lblRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblRead, "");
            this.helpProvider.SetHelpString(this.lblRead, "");
            this.lblRead.Location = new System.Drawing.Point(3, 29);
            this.lblRead.Margin = new System.Windows.Forms.Padding(3);
            this.lblRead.Name = "lblRead";
            this.lblRead.Padding = new System.Windows.Forms.Padding(3);
            this.lblRead.Size = new System.Drawing.Size(71, 22);
            this.lblRead.TabIndex = 3;
            this.lblRead.Text = "Cycle Read:";
            this.lblRead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGranularity
            // 
            this.lblGranularity.AutoSize = true;
            this.lblGranularity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblGranularity, "");
            this.helpProvider.SetHelpString(this.lblGranularity, "");
            this.lblGranularity.Location = new System.Drawing.Point(3, 3);
            this.lblGranularity.Margin = new System.Windows.Forms.Padding(3);
            this.lblGranularity.Name = "lblGranularity";
            this.lblGranularity.Padding = new System.Windows.Forms.Padding(3);
            this.lblGranularity.Size = new System.Drawing.Size(71, 20);
            this.lblGranularity.TabIndex = 0;
            this.lblGranularity.Text = "Granularity:";
            this.lblGranularity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGranularity
            // 
            this.txtGranularity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.txtGranularity, "");
            this.helpProvider.SetHelpString(this.txtGranularity, "");
            this.txtGranularity.Location = new System.Drawing.Point(80, 3);
            this.txtGranularity.Name = "txtGranularity";
            this.txtGranularity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtGranularity.Size = new System.Drawing.Size(38, 20);
            this.txtGranularity.TabIndex = 1;
            this.txtGranularity.Text = "0";
            // 
            // lblGranDim
            // 
            this.lblGranDim.AutoSize = true;
            this.lblGranDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblGranDim, "");
            this.helpProvider.SetHelpString(this.lblGranDim, "");
            this.lblGranDim.Location = new System.Drawing.Point(124, 0);
            this.lblGranDim.Name = "lblGranDim";
            this.lblGranDim.Padding = new System.Windows.Forms.Padding(3);
            this.lblGranDim.Size = new System.Drawing.Size(167, 26);
            this.lblGranDim.TabIndex = 2;
            this.lblGranDim.Text = "s";
            this.lblGranDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dockContainer1
            // 
            this.dockContainer1.ContentSize = 279;
            this.dockContainer1.Controls.Add(this.dwSettings);
            this.dockContainer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.helpProvider.SetHelpKeyword(this.dockContainer1, "");
            this.helpProvider.SetHelpString(this.dockContainer1, "");
            this.dockContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                        this.dwSettings}, this.dwSettings)});
            this.dockContainer1.Location = new System.Drawing.Point(0, 0);
            this.dockContainer1.Manager = this.sandDockManager;
            this.dockContainer1.Name = "dockContainer1";
            this.dockContainer1.Size = new System.Drawing.Size(283, 441);
            this.dockContainer1.TabIndex = 3;
            // 
            // sandDockManager
            // 
            this.sandDockManager.DockSystemContainer = this;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            this.sandDockManager.ActiveTabbedDocumentChanged += new System.EventHandler(this.sandDockManager_ActiveTabbedDocumentChanged);
            // 
            // ctxWindow
            // 
            this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
            this.helpProvider.SetHelpString(this.ctxWindow, "");
            this.ctxWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFloat,
            this.mnuDock,
            this.mnuAutoHide});
            this.ctxWindow.Name = "ctxWindow";
            this.ctxWindow.Size = new System.Drawing.Size(129, 70);
            this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
            // 
            // mnuFloat
            // 
            this.mnuFloat.Name = "mnuFloat";
            this.mnuFloat.Size = new System.Drawing.Size(128, 22);
            this.mnuFloat.Text = "&Float";
            this.mnuFloat.Click += new System.EventHandler(this.mnuFloat_Click);
            // 
            // mnuDock
            // 
            this.mnuDock.Name = "mnuDock";
            this.mnuDock.Size = new System.Drawing.Size(128, 22);
            this.mnuDock.Text = "&Dock";
            this.mnuDock.Click += new System.EventHandler(this.mnuDock_Click);
            // 
            // mnuAutoHide
            // 
            this.mnuAutoHide.Name = "mnuAutoHide";
            this.mnuAutoHide.Size = new System.Drawing.Size(128, 22);
            this.mnuAutoHide.Text = "&Auto Hide";
            this.mnuAutoHide.Click += new System.EventHandler(this.mnuAutoHide_Click);
            // 
            // bgwDelete
            // 
            this.bgwDelete.WorkerSupportsCancellation = true;
            this.bgwDelete.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDelete_DoWork);
            this.bgwDelete.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDelete_RunWorkerCompleted);
            // 
            // bgwErase
            // 
            this.bgwErase.WorkerSupportsCancellation = true;
            this.bgwErase.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwErase_DoWork);
            this.bgwErase.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwErase_RunWorkerCompleted);
            // 
            // ArchiveMultipleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMultiple);
            this.Controls.Add(this.dockContainer1);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "ArchiveMultipleControl";
            this.Size = new System.Drawing.Size(1109, 441);
            this.tableMultiple.ResumeLayout(false);
            this.tableMultiple.PerformLayout();
            this.ctxConfiguration.ResumeLayout(false);
            this.splitConfig.Panel1.ResumeLayout(false);
            this.splitConfig.Panel1.PerformLayout();
            this.splitConfig.Panel2.ResumeLayout(false);
            this.splitConfig.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitConfig)).EndInit();
            this.splitConfig.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ctxProject.ResumeLayout(false);
            this.tsProfile.ResumeLayout(false);
            this.tsProfile.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ctxTarget.ResumeLayout(false);
            this.tsTarget.ResumeLayout(false);
            this.tsTarget.PerformLayout();
            this.dwSettings.ResumeLayout(false);
            this.tableSettings.ResumeLayout(false);
            this.tableSettings.PerformLayout();
            this.tableTimeStamp.ResumeLayout(false);
            this.tableTimeStamp.PerformLayout();
            this.tableTimeSpan.ResumeLayout(false);
            this.tableTimeSpan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeSpanDays)).EndInit();
            this.tableGranRead.ResumeLayout(false);
            this.tableGranRead.PerformLayout();
            this.dockContainer1.ResumeLayout(false);
            this.ctxWindow.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
