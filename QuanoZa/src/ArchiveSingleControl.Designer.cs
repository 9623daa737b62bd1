namespace QuanoZa
{
    internal sealed partial class ArchiveSingleControl : System.Windows.Forms.UserControl, EvveDex.IModifiable
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TD.SandDock.DockingRules dockingRules1 = new TD.SandDock.DockingRules();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveSingleControl));
            TD.SandDock.DockingRules dockingRules2 = new TD.SandDock.DockingRules();
            TD.SandDock.DockingRules dockingRules3 = new TD.SandDock.DockingRules();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.dockContainer2 = new TD.SandDock.DockContainer();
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
            this.dockContainer3 = new TD.SandDock.DockContainer();
            this.dwYScales = new TD.SandDock.DockableWindow();
            this.lvYScales = new ListViewEx.ListViewEx();
            this.colYScaleDescription = new System.Windows.Forms.ColumnHeader();
            this.colYScaleRangeMin = new System.Windows.Forms.ColumnHeader();
            this.colYScaleRangeMax = new System.Windows.Forms.ColumnHeader();
            this.colYScaleDimension = new System.Windows.Forms.ColumnHeader();
            this.colYScaleInterpolStyle = new System.Windows.Forms.ColumnHeader();
            this.ctxScale = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuScaleNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScaleRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScaleSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuScaleDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScaleSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuScaleCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScaleCaptureAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tableConfig = new System.Windows.Forms.TableLayoutPanel();
            this.splitProfile = new System.Windows.Forms.SplitContainer();
            this.tableProfile = new System.Windows.Forms.TableLayoutPanel();
            this.lvProfile = new ListViewEx.ListViewEx();
            this.colProfileDescription = new System.Windows.Forms.ColumnHeader();
            this.colProfileObjectID = new System.Windows.Forms.ColumnHeader();
            this.colProfileMemberID = new System.Windows.Forms.ColumnHeader();
            this.colProfileUpdate = new System.Windows.Forms.ColumnHeader();
            this.colProfileBufferMode = new System.Windows.Forms.ColumnHeader();
            this.colProfileCOV = new System.Windows.Forms.ColumnHeader();
            this.colProfileUpdateCycle = new System.Windows.Forms.ColumnHeader();
            this.colProfileDimension = new System.Windows.Forms.ColumnHeader();
            this.colProfileEngUnit = new System.Windows.Forms.ColumnHeader();
            this.colProfileTotalNumberOfValues = new System.Windows.Forms.ColumnHeader();
            this.colProfileYScale = new System.Windows.Forms.ColumnHeader();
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
            this.mnuSepProject3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuArrangeProject = new System.Windows.Forms.ToolStripMenuItem();
            this.lblProfile = new System.Windows.Forms.Label();
            this.tsProfile = new QuanoZa.ToolStripEx();
            this.tsbProfileCheckAll = new System.Windows.Forms.ToolStripButton();
            this.tsbProfileUploadConfig = new System.Windows.Forms.ToolStripButton();
            this.tsbProfileDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbProfileDeleteValues = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProfileExport = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbProfileExportEn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbProfileExportDe = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbProfileImport = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbProfileImportCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbProfileImportFtp = new System.Windows.Forms.ToolStripMenuItem();
            this.prbProfile = new System.Windows.Forms.ToolStripProgressBar();
            this.tableTarget = new System.Windows.Forms.TableLayoutPanel();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lvTarget = new ListViewEx.ListViewEx();
            this.colTargetDescription = new System.Windows.Forms.ColumnHeader();
            this.colTargetTrend = new System.Windows.Forms.ColumnHeader();
            this.colTargetObjectId = new System.Windows.Forms.ColumnHeader();
            this.colTargetMemberId = new System.Windows.Forms.ColumnHeader();
            this.colTargetUpdate = new System.Windows.Forms.ColumnHeader();
            this.colTargetBufferMode = new System.Windows.Forms.ColumnHeader();
            this.colTargetCov = new System.Windows.Forms.ColumnHeader();
            this.colTargetUpdateCycle = new System.Windows.Forms.ColumnHeader();
            this.colTargetState = new System.Windows.Forms.ColumnHeader();
            this.colTargetTotalNumberOfValues = new System.Windows.Forms.ColumnHeader();
            this.ctxTarget = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTargetRead = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTargetPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTargetSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchEntryBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepTarget4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuArrangeTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTarget = new QuanoZa.ToolStripEx();
            this.tsbTargetCheckAll = new System.Windows.Forms.ToolStripButton();
            this.tsbTargetDownloadConfig = new System.Windows.Forms.ToolStripButton();
            this.tsbTargetRefreshConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTargetUnregister = new System.Windows.Forms.ToolStripButton();
            this.tsbTargetErase = new System.Windows.Forms.ToolStripButton();
            this.prbTarget = new System.Windows.Forms.ToolStripProgressBar();
            this.tsbTargetCancel = new System.Windows.Forms.ToolStripButton();
            this.lblTrendProfiles = new System.Windows.Forms.Label();
            this.cbxProfile = new System.Windows.Forms.ComboBox();
            this.ctxConfiguration = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCompress = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.tdConfig = new TD.SandDock.TabbedDocument();
            this.documentContainer1 = new TD.SandDock.DocumentContainer();
            this.tdViewer = new TD.SandDock.TabbedDocument();
            this.ctxDocMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFloatTab = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDockTab = new System.Windows.Forms.ToolStripMenuItem();
            this.timerRead = new System.Windows.Forms.Timer(this.components);
            this.bgwDelete = new System.ComponentModel.BackgroundWorker();
            this.bgwErase = new System.ComponentModel.BackgroundWorker();
            this.dockContainer2.SuspendLayout();
            this.dwSettings.SuspendLayout();
            this.tableSettings.SuspendLayout();
            this.tableTimeStamp.SuspendLayout();
            this.tableTimeSpan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeSpanDays)).BeginInit();
            this.tableGranRead.SuspendLayout();
            this.dockContainer3.SuspendLayout();
            this.dwYScales.SuspendLayout();
            this.ctxScale.SuspendLayout();
            this.tableConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitProfile)).BeginInit();
            this.splitProfile.Panel1.SuspendLayout();
            this.splitProfile.Panel2.SuspendLayout();
            this.splitProfile.SuspendLayout();
            this.tableProfile.SuspendLayout();
            this.ctxProject.SuspendLayout();
            this.tsProfile.SuspendLayout();
            this.tableTarget.SuspendLayout();
            this.ctxTarget.SuspendLayout();
            this.tsTarget.SuspendLayout();
            this.ctxConfiguration.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.tdConfig.SuspendLayout();
            this.documentContainer1.SuspendLayout();
            this.ctxDocMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // sandDockManager
            // 
            this.sandDockManager.AllowKeyboardNavigation = false;
            this.sandDockManager.DockSystemContainer = this;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.SelectTabsOnDrag = true;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            this.sandDockManager.ActiveTabbedDocumentChanged += new System.EventHandler(this.sandDockManager_ActiveTabbedDocumentChanged);
            // 
            // dockContainer2
            // 
            this.dockContainer2.AllowDrop = true;
            this.dockContainer2.ContentSize = 300;
            this.dockContainer2.Controls.Add(this.dwSettings);
            this.dockContainer2.Dock = System.Windows.Forms.DockStyle.Left;
            this.helpProvider.SetHelpKeyword(this.dockContainer2, "");
            this.helpProvider.SetHelpString(this.dockContainer2, "");
            this.dockContainer2.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                        this.dwSettings}, this.dwSettings)});
            this.dockContainer2.Location = new System.Drawing.Point(0, 0);
            this.dockContainer2.Manager = this.sandDockManager;
            this.dockContainer2.Name = "dockContainer2";
            this.dockContainer2.Size = new System.Drawing.Size(304, 425);
            this.dockContainer2.TabIndex = 0;
            // 
            // dwSettings
            // 
            this.dwSettings.AllowClose = false;
            this.dwSettings.Controls.Add(this.tableSettings);
            this.dwSettings.FloatingSize = new System.Drawing.Size(300, 400);
            this.dwSettings.Guid = new System.Guid("bf9745a0-cf04-4a0a-89df-c8e436ce7d27");
            this.helpProvider.SetHelpKeyword(this.dwSettings, "");
            this.helpProvider.SetHelpString(this.dwSettings, "");
            this.dwSettings.Location = new System.Drawing.Point(0, 18);
            this.dwSettings.Name = "dwSettings";
            this.dwSettings.Size = new System.Drawing.Size(300, 383);
            this.dwSettings.TabImage = global::QuanoZa.Properties.Resources.TrendArchiveSettings16x16;
            this.dwSettings.TabIndex = 0;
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
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSettings.Size = new System.Drawing.Size(300, 383);
            this.tableSettings.TabIndex = 0;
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
            this.rbReadAllValues.Size = new System.Drawing.Size(294, 20);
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
            this.rbTimeSpan.Size = new System.Drawing.Size(294, 23);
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
            this.rbTimeStamps.Size = new System.Drawing.Size(294, 23);
            this.rbTimeStamps.TabIndex = 3;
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
            this.tableTimeStamp.Size = new System.Drawing.Size(280, 70);
            this.tableTimeStamp.TabIndex = 4;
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
            this.dtpStartDate.Size = new System.Drawing.Size(115, 20);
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
            this.dtpEndDate.Size = new System.Drawing.Size(115, 20);
            this.dtpEndDate.TabIndex = 4;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpStartTime.Enabled = false;
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.helpProvider.SetHelpKeyword(this.dtpStartTime, "");
            this.helpProvider.SetHelpString(this.dtpStartTime, "");
            this.dtpStartTime.Location = new System.Drawing.Point(162, 3);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(115, 20);
            this.dtpStartTime.TabIndex = 2;
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpEndTime.Enabled = false;
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.helpProvider.SetHelpKeyword(this.dtpEndTime, "");
            this.helpProvider.SetHelpString(this.dtpEndTime, "");
            this.dtpEndTime.Location = new System.Drawing.Point(162, 29);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(115, 20);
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
            this.tableTimeSpan.Size = new System.Drawing.Size(280, 40);
            this.tableTimeSpan.TabIndex = 2;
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
            this.nudTimeSpanDays.Size = new System.Drawing.Size(71, 20);
            this.nudTimeSpanDays.TabIndex = 1;
            // 
            // lblTimeSpanTime
            // 
            this.lblTimeSpanTime.AutoSize = true;
            this.lblTimeSpanTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblTimeSpanTime, "");
            this.helpProvider.SetHelpString(this.lblTimeSpanTime, "");
            this.lblTimeSpanTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTimeSpanTime.Location = new System.Drawing.Point(127, 0);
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
            this.dtpTimeSpanTime.Location = new System.Drawing.Point(166, 3);
            this.dtpTimeSpanTime.Name = "dtpTimeSpanTime";
            this.dtpTimeSpanTime.ShowUpDown = true;
            this.dtpTimeSpanTime.Size = new System.Drawing.Size(111, 20);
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
            this.tableGranRead.Size = new System.Drawing.Size(294, 54);
            this.tableGranRead.TabIndex = 5;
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
            this.txtRead.TextChanged += new System.EventHandler(this.txtRead_TextChanged);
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
            // dockContainer3
            // 
            this.dockContainer3.AllowDrop = true;
            this.dockContainer3.ContentSize = 166;
            this.dockContainer3.Controls.Add(this.dwYScales);
            this.dockContainer3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpProvider.SetHelpKeyword(this.dockContainer3, "");
            this.helpProvider.SetHelpString(this.dockContainer3, "");
            this.dockContainer3.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(600F, 200F), new TD.SandDock.DockControl[] {
                        this.dwYScales}, this.dwYScales)});
            this.dockContainer3.Location = new System.Drawing.Point(0, 425);
            this.dockContainer3.Manager = this.sandDockManager;
            this.dockContainer3.Name = "dockContainer3";
            this.dockContainer3.Size = new System.Drawing.Size(1077, 170);
            this.dockContainer3.TabIndex = 2;
            // 
            // dwYScales
            // 
            this.dwYScales.AllowClose = false;
            this.dwYScales.Controls.Add(this.lvYScales);
            dockingRules1.AllowDockBottom = true;
            dockingRules1.AllowDockLeft = false;
            dockingRules1.AllowDockRight = false;
            dockingRules1.AllowDockTop = true;
            dockingRules1.AllowFloat = true;
            dockingRules1.AllowTab = false;
            this.dwYScales.DockingRules = dockingRules1;
            this.dwYScales.FloatingSize = new System.Drawing.Size(600, 200);
            this.dwYScales.Guid = new System.Guid("a6c35ec7-1056-4aa0-8b42-05129b19b576");
            this.helpProvider.SetHelpKeyword(this.dwYScales, "");
            this.helpProvider.SetHelpString(this.dwYScales, "");
            this.dwYScales.Location = new System.Drawing.Point(0, 22);
            this.dwYScales.Name = "dwYScales";
            this.dwYScales.PrimaryControl = this.lvYScales;
            this.dwYScales.Size = new System.Drawing.Size(1077, 124);
            this.dwYScales.TabImage = global::QuanoZa.Properties.Resources.TrendYScaleSettings16x16;
            this.dwYScales.TabIndex = 0;
            this.dwYScales.TabText = "Y-Scales";
            this.dwYScales.Text = "Trend Y-Scales";
            this.dwYScales.ToolTipText = "Y-Scales";
            // 
            // lvYScales
            // 
            this.lvYScales.AllowColumnReorder = true;
            this.lvYScales.AllowDrop = true;
            this.lvYScales.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colYScaleDescription,
            this.colYScaleRangeMin,
            this.colYScaleRangeMax,
            this.colYScaleDimension,
            this.colYScaleInterpolStyle});
            this.lvYScales.ColumnWidths = "100,120,120,80";
            this.lvYScales.ContextMenuStrip = this.ctxScale;
            this.lvYScales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvYScales.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvYScales, "");
            this.helpProvider.SetHelpString(this.lvYScales, "");
            this.lvYScales.Location = new System.Drawing.Point(0, 0);
            this.lvYScales.Name = "lvYScales";
            this.lvYScales.Size = new System.Drawing.Size(1077, 124);
            this.lvYScales.SortableColumns = new int[] {
        0,
        1,
        2,
        3};
            this.lvYScales.TabIndex = 0;
            this.lvYScales.UseCompatibleStateImageBehavior = false;
            this.lvYScales.View = System.Windows.Forms.View.Details;
            this.lvYScales.SubItemClicked += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvYScales_SubItemClicked);
            this.lvYScales.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvYScales_SubItemBeginEditing);
            this.lvYScales.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvYScales_SubItemEndEditing);
            this.lvYScales.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvYScales_DragDrop);
            this.lvYScales.DragOver += new System.Windows.Forms.DragEventHandler(this.lvYScales_DragOver);
            this.lvYScales.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvYScales_MouseDown);
            // 
            // colYScaleDescription
            // 
            this.colYScaleDescription.Tag = "0";
            this.colYScaleDescription.Text = "Y-Scale";
            this.colYScaleDescription.Width = 100;
            // 
            // colYScaleRangeMin
            // 
            this.colYScaleRangeMin.Tag = "0";
            this.colYScaleRangeMin.Text = "Low Range";
            this.colYScaleRangeMin.Width = 120;
            // 
            // colYScaleRangeMax
            // 
            this.colYScaleRangeMax.Tag = "0";
            this.colYScaleRangeMax.Text = "High Range";
            this.colYScaleRangeMax.Width = 120;
            // 
            // colYScaleDimension
            // 
            this.colYScaleDimension.Text = "Dimension";
            this.colYScaleDimension.Width = 80;
            // 
            // colYScaleInterpolStyle
            // 
            this.colYScaleInterpolStyle.Text = "Style";
            this.colYScaleInterpolStyle.Width = 80;
            // 
            // ctxScale
            // 
            this.helpProvider.SetHelpKeyword(this.ctxScale, "");
            this.helpProvider.SetHelpString(this.ctxScale, "");
            this.ctxScale.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuScaleNew,
            this.mnuScaleRename,
            this.mnuScaleSep1,
            this.mnuScaleDelete,
            this.mnuScaleSep2,
            this.mnuScaleCapture,
            this.mnuScaleCaptureAll});
            this.ctxScale.Name = "ctxMenulv";
            this.ctxScale.Size = new System.Drawing.Size(172, 126);
            this.ctxScale.Opening += new System.ComponentModel.CancelEventHandler(this.ctxScale_Opening);
            // 
            // mnuScaleNew
            // 
            this.mnuScaleNew.Name = "mnuScaleNew";
            this.mnuScaleNew.Size = new System.Drawing.Size(171, 22);
            this.mnuScaleNew.Text = "New";
            this.mnuScaleNew.Click += new System.EventHandler(this.mnuScaleNew_Click);
            // 
            // mnuScaleRename
            // 
            this.mnuScaleRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.mnuScaleRename.Name = "mnuScaleRename";
            this.mnuScaleRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuScaleRename.Size = new System.Drawing.Size(171, 22);
            this.mnuScaleRename.Text = "Rename";
            this.mnuScaleRename.Click += new System.EventHandler(this.mnuScaleRename_Click);
            // 
            // mnuScaleSep1
            // 
            this.mnuScaleSep1.Name = "mnuScaleSep1";
            this.mnuScaleSep1.Size = new System.Drawing.Size(168, 6);
            this.mnuScaleSep1.Visible = false;
            // 
            // mnuScaleDelete
            // 
            this.mnuScaleDelete.Image = global::QuanoZa.Properties.Resources.TrendArchiveErase16x16;
            this.mnuScaleDelete.Name = "mnuScaleDelete";
            this.mnuScaleDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuScaleDelete.Size = new System.Drawing.Size(171, 22);
            this.mnuScaleDelete.Text = "Delete";
            this.mnuScaleDelete.Click += new System.EventHandler(this.mnuScaleDelete_Click);
            // 
            // mnuScaleSep2
            // 
            this.mnuScaleSep2.Name = "mnuScaleSep2";
            this.mnuScaleSep2.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuScaleCapture
            // 
            this.mnuScaleCapture.Name = "mnuScaleCapture";
            this.mnuScaleCapture.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
            this.mnuScaleCapture.Size = new System.Drawing.Size(171, 22);
            this.mnuScaleCapture.Text = "&Capture";
            this.mnuScaleCapture.ToolTipText = "Capture range of values for selected scale";
            this.mnuScaleCapture.Click += new System.EventHandler(this.mnuScaleCapture_Click);
            // 
            // mnuScaleCaptureAll
            // 
            this.mnuScaleCaptureAll.Name = "mnuScaleCaptureAll";
            this.mnuScaleCaptureAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
            this.mnuScaleCaptureAll.Size = new System.Drawing.Size(171, 22);
            this.mnuScaleCaptureAll.Text = "&Capture All";
            this.mnuScaleCaptureAll.ToolTipText = "Capture range of values for selected scale";
            this.mnuScaleCaptureAll.Click += new System.EventHandler(this.mnuScaleCapture_Click);
            // 
            // tableConfig
            // 
            this.tableConfig.ColumnCount = 2;
            this.tableConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfig.Controls.Add(this.splitProfile, 0, 1);
            this.tableConfig.Controls.Add(this.lblTrendProfiles, 0, 0);
            this.tableConfig.Controls.Add(this.cbxProfile, 1, 0);
            this.tableConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableConfig, "");
            this.helpProvider.SetHelpString(this.tableConfig, "");
            this.tableConfig.Location = new System.Drawing.Point(0, 0);
            this.tableConfig.Name = "tableConfig";
            this.tableConfig.RowCount = 2;
            this.tableConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfig.Size = new System.Drawing.Size(771, 402);
            this.tableConfig.TabIndex = 0;
            // 
            // splitProfile
            // 
            this.splitProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableConfig.SetColumnSpan(this.splitProfile, 2);
            this.helpProvider.SetHelpKeyword(this.splitProfile, "");
            this.helpProvider.SetHelpString(this.splitProfile, "");
            this.splitProfile.Location = new System.Drawing.Point(3, 37);
            this.splitProfile.Name = "splitProfile";
            this.splitProfile.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitProfile.Panel1
            // 
            this.splitProfile.Panel1.Controls.Add(this.tableProfile);
            this.splitProfile.Panel1.Controls.Add(this.tsProfile);
            this.helpProvider.SetHelpKeyword(this.splitProfile.Panel1, "");
            this.helpProvider.SetHelpString(this.splitProfile.Panel1, "");
            // 
            // splitProfile.Panel2
            // 
            this.splitProfile.Panel2.Controls.Add(this.tableTarget);
            this.splitProfile.Panel2.Controls.Add(this.tsTarget);
            this.helpProvider.SetHelpKeyword(this.splitProfile.Panel2, "");
            this.helpProvider.SetHelpString(this.splitProfile.Panel2, "");
            this.splitProfile.Size = new System.Drawing.Size(765, 362);
            this.splitProfile.SplitterDistance = 170;
            this.splitProfile.SplitterWidth = 5;
            this.splitProfile.TabIndex = 10;
            // 
            // tableProfile
            // 
            this.tableProfile.ColumnCount = 1;
            this.tableProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableProfile.Controls.Add(this.lvProfile, 0, 1);
            this.tableProfile.Controls.Add(this.lblProfile, 0, 0);
            this.tableProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableProfile, "");
            this.helpProvider.SetHelpString(this.tableProfile, "");
            this.tableProfile.Location = new System.Drawing.Point(0, 25);
            this.tableProfile.Name = "tableProfile";
            this.tableProfile.RowCount = 2;
            this.tableProfile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableProfile.Size = new System.Drawing.Size(765, 145);
            this.tableProfile.TabIndex = 1;
            // 
            // lvProfile
            // 
            this.lvProfile.AllowColumnReorder = true;
            this.lvProfile.AllowDrop = true;
            this.lvProfile.CheckBoxes = true;
            this.lvProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProfileDescription,
            this.colProfileObjectID,
            this.colProfileMemberID,
            this.colProfileUpdate,
            this.colProfileBufferMode,
            this.colProfileCOV,
            this.colProfileUpdateCycle,
            this.colProfileDimension,
            this.colProfileEngUnit,
            this.colProfileTotalNumberOfValues,
            this.colProfileYScale});
            this.lvProfile.ColumnWidths = "60,98,77,149,60,111,73,60,60,60,60";
            this.lvProfile.ContextMenuStrip = this.ctxProject;
            this.lvProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProfile.DoubleClickActivation = true;
            this.lvProfile.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvProfile, "");
            this.helpProvider.SetHelpString(this.lvProfile, "");
            this.lvProfile.Location = new System.Drawing.Point(3, 22);
            this.lvProfile.Name = "lvProfile";
            this.lvProfile.Size = new System.Drawing.Size(759, 120);
            this.lvProfile.SortableColumns = new int[] {
        0,
        1,
        2,
        3,
        4,
        5,
        6,
        7,
        8,
        9,
        10};
            this.lvProfile.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvProfile.TabIndex = 1;
            this.lvProfile.UseCompatibleStateImageBehavior = false;
            this.lvProfile.View = System.Windows.Forms.View.Details;
            this.lvProfile.SubItemClicked += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvProfile_SubItemClicked);
            this.lvProfile.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvProfile_SubItemBeginEditing);
            this.lvProfile.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvProfile_SubItemEndEditing);
            this.lvProfile.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvProfile_ItemCheck);
            this.lvProfile.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvProfile_DragDrop);
            this.lvProfile.DragOver += new System.Windows.Forms.DragEventHandler(this.lvProfile_DragOver);
            // 
            // colProfileDescription
            // 
            this.colProfileDescription.Text = "Description";
            // 
            // colProfileObjectID
            // 
            this.colProfileObjectID.Text = "ObjectID";
            this.colProfileObjectID.Width = 98;
            // 
            // colProfileMemberID
            // 
            this.colProfileMemberID.Text = "Member";
            this.colProfileMemberID.Width = 77;
            // 
            // colProfileUpdate
            // 
            this.colProfileUpdate.Text = "Update method";
            this.colProfileUpdate.Width = 149;
            // 
            // colProfileBufferMode
            // 
            this.colProfileBufferMode.Text = "Buffer mode";
            // 
            // colProfileCOV
            // 
            this.colProfileCOV.Text = "COV";
            this.colProfileCOV.Width = 111;
            // 
            // colProfileUpdateCycle
            // 
            this.colProfileUpdateCycle.Text = "s/Cycle";
            this.colProfileUpdateCycle.Width = 73;
            // 
            // colProfileDimension
            // 
            this.colProfileDimension.Text = "Dimension";
            // 
            // colProfileEngUnit
            // 
            this.colProfileEngUnit.Text = "Engineering Unit";
            // 
            // colProfileTotalNumberOfValues
            // 
            this.colProfileTotalNumberOfValues.Text = "# Values";
            // 
            // colProfileYScale
            // 
            this.colProfileYScale.Text = "Scale";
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
            this.mnuSepProject3,
            this.mnuArrangeProject});
            this.ctxProject.Name = "ctxProject";
            this.ctxProject.Size = new System.Drawing.Size(206, 198);
            this.ctxProject.Opening += new System.ComponentModel.CancelEventHandler(this.ctxProject_Opening);
            // 
            // mnuProjectAdd
            // 
            this.mnuProjectAdd.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadPCToTarget16x16;
            this.mnuProjectAdd.Name = "mnuProjectAdd";
            this.mnuProjectAdd.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectAdd.Text = "Add datapoint to archive";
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
            this.mnuProjectCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.mnuProjectCopy.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectCopy.Text = "Copy";
            this.mnuProjectCopy.ToolTipText = "Copy object id of data point into clipboard";
            this.mnuProjectCopy.Click += new System.EventHandler(this.mnuProjectCopy_Click);
            // 
            // mnuProjectPaste
            // 
            this.mnuProjectPaste.Image = global::QuanoZa.Properties.Resources.Paste16x16;
            this.mnuProjectPaste.Name = "mnuProjectPaste";
            this.mnuProjectPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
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
            this.mnuProjectSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt)));
            this.mnuProjectSearchBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuProjectSearchBrowser.Text = "Search in Browser";
            this.mnuProjectSearchBrowser.ToolTipText = "Search object by id in object browser";
            this.mnuProjectSearchBrowser.Click += new System.EventHandler(this.mnuProjectSearchBrowser_Click);
            // 
            // mnuSepProject3
            // 
            this.mnuSepProject3.Name = "mnuSepProject3";
            this.mnuSepProject3.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuArrangeProject
            // 
            this.mnuArrangeProject.Image = global::QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.mnuArrangeProject.Name = "mnuArrangeProject";
            this.mnuArrangeProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt)));
            this.mnuArrangeProject.Size = new System.Drawing.Size(205, 22);
            this.mnuArrangeProject.Text = "Arrange Columns";
            this.mnuArrangeProject.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuArrangeProject.Click += new System.EventHandler(this.mnuArrangeProject_Click);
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
            this.lblProfile.Size = new System.Drawing.Size(759, 13);
            this.lblProfile.TabIndex = 0;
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
            this.toolStripSeparator1,
            this.tsbProfileExport,
            this.tsbProfileImport,
            this.prbProfile});
            this.tsProfile.Location = new System.Drawing.Point(0, 0);
            this.tsProfile.Name = "tsProfile";
            this.tsProfile.Size = new System.Drawing.Size(765, 25);
            this.tsProfile.TabIndex = 0;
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
            this.tsbProfileCheckAll.ToolTipText = "Select all items";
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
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
            // tableTarget
            // 
            this.tableTarget.ColumnCount = 1;
            this.tableTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableTarget.Controls.Add(this.lblTarget, 0, 0);
            this.tableTarget.Controls.Add(this.lvTarget, 0, 1);
            this.tableTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableTarget, "");
            this.helpProvider.SetHelpString(this.tableTarget, "");
            this.tableTarget.Location = new System.Drawing.Point(0, 25);
            this.tableTarget.Name = "tableTarget";
            this.tableTarget.RowCount = 2;
            this.tableTarget.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTarget.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableTarget.Size = new System.Drawing.Size(765, 162);
            this.tableTarget.TabIndex = 11;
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
            this.lblTarget.Size = new System.Drawing.Size(759, 13);
            this.lblTarget.TabIndex = 0;
            this.lblTarget.Text = "Target Configuration";
            // 
            // lvTarget
            // 
            this.lvTarget.AllowColumnReorder = true;
            this.lvTarget.AllowDrop = true;
            this.lvTarget.CheckBoxes = true;
            this.lvTarget.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTargetDescription,
            this.colTargetTrend,
            this.colTargetObjectId,
            this.colTargetMemberId,
            this.colTargetUpdate,
            this.colTargetBufferMode,
            this.colTargetCov,
            this.colTargetUpdateCycle,
            this.colTargetState,
            this.colTargetTotalNumberOfValues});
            this.lvTarget.ColumnWidths = "74,79,149,77,111,60,107,73,60,60";
            this.lvTarget.ContextMenuStrip = this.ctxTarget;
            this.lvTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTarget.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvTarget, "");
            this.helpProvider.SetHelpString(this.lvTarget, "");
            this.lvTarget.Location = new System.Drawing.Point(3, 22);
            this.lvTarget.Name = "lvTarget";
            this.lvTarget.Size = new System.Drawing.Size(759, 137);
            this.lvTarget.SortableColumns = new int[] {
        0,
        1,
        2,
        3,
        4,
        5,
        6,
        7,
        8,
        9};
            this.lvTarget.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvTarget.TabIndex = 1;
            this.lvTarget.UseCompatibleStateImageBehavior = false;
            this.lvTarget.View = System.Windows.Forms.View.Details;
            this.lvTarget.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvTarget_DragDrop);
            this.lvTarget.DragOver += new System.Windows.Forms.DragEventHandler(this.lvTarget_DragOver);
            this.lvTarget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvTarget_MouseDown);
            // 
            // colTargetDescription
            // 
            this.colTargetDescription.Text = "Description";
            this.colTargetDescription.Width = 74;
            // 
            // colTargetTrend
            // 
            this.colTargetTrend.Text = "Trend Object";
            this.colTargetTrend.Width = 79;
            // 
            // colTargetObjectId
            // 
            this.colTargetObjectId.Text = "ObjectID";
            this.colTargetObjectId.Width = 149;
            // 
            // colTargetMemberId
            // 
            this.colTargetMemberId.Text = "MemberID";
            this.colTargetMemberId.Width = 77;
            // 
            // colTargetUpdate
            // 
            this.colTargetUpdate.Text = "Update method";
            this.colTargetUpdate.Width = 111;
            // 
            // colTargetBufferMode
            // 
            this.colTargetBufferMode.Text = "Buffer mode";
            // 
            // colTargetCov
            // 
            this.colTargetCov.Text = "COV";
            this.colTargetCov.Width = 107;
            // 
            // colTargetUpdateCycle
            // 
            this.colTargetUpdateCycle.Text = "s/Cycle";
            this.colTargetUpdateCycle.Width = 73;
            // 
            // colTargetState
            // 
            this.colTargetState.Text = "State";
            // 
            // colTargetTotalNumberOfValues
            // 
            this.colTargetTotalNumberOfValues.Text = "# Values";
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
            this.mnuSearchEntryBrowser,
            this.mnuSepTarget4,
            this.mnuArrangeTarget});
            this.ctxTarget.Name = "ctxTarget";
            this.ctxTarget.Size = new System.Drawing.Size(206, 182);
            this.ctxTarget.Opening += new System.ComponentModel.CancelEventHandler(this.ctxTarget_Opening);
            // 
            // mnuTargetRead
            // 
            this.mnuTargetRead.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadTargetToPC16x16;
            this.mnuTargetRead.Name = "mnuTargetRead";
            this.mnuTargetRead.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetRead.Text = "Read datapoint";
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
            this.mnuTargetCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.mnuTargetCopy.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetCopy.Text = "Copy";
            this.mnuTargetCopy.ToolTipText = "Copy object id of data point into clipboard";
            this.mnuTargetCopy.Click += new System.EventHandler(this.mnuTargetCopy_Click);
            // 
            // mnuTargetPaste
            // 
            this.mnuTargetPaste.Image = global::QuanoZa.Properties.Resources.Paste16x16;
            this.mnuTargetPaste.Name = "mnuTargetPaste";
            this.mnuTargetPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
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
            this.mnuTargetSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt)));
            this.mnuTargetSearchBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuTargetSearchBrowser.Text = "Search in Browser";
            this.mnuTargetSearchBrowser.ToolTipText = "Search object by id in object browser";
            this.mnuTargetSearchBrowser.Click += new System.EventHandler(this.mnuTargetSearchBrowser_Click);
            // 
            // mnuSearchEntryBrowser
            // 
            this.mnuSearchEntryBrowser.Name = "mnuSearchEntryBrowser";
            this.mnuSearchEntryBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuSearchEntryBrowser.Text = "Search Entry in Browser";
            this.mnuSearchEntryBrowser.Click += new System.EventHandler(this.mnuSearchEntryBrowser_Click);
            // 
            // mnuSepTarget4
            // 
            this.mnuSepTarget4.Name = "mnuSepTarget4";
            this.mnuSepTarget4.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuArrangeTarget
            // 
            this.mnuArrangeTarget.Image = global::QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.mnuArrangeTarget.Name = "mnuArrangeTarget";
            this.mnuArrangeTarget.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt)));
            this.mnuArrangeTarget.Size = new System.Drawing.Size(205, 22);
            this.mnuArrangeTarget.Text = "Arrange Columns";
            this.mnuArrangeTarget.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuArrangeTarget.Click += new System.EventHandler(this.mnuArrangeTarget_Click);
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
            this.toolStripSeparator13,
            this.tsbTargetUnregister,
            this.tsbTargetErase,
            this.prbTarget,
            this.tsbTargetCancel});
            this.tsTarget.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsTarget.Location = new System.Drawing.Point(0, 0);
            this.tsTarget.Name = "tsTarget";
            this.tsTarget.Size = new System.Drawing.Size(765, 25);
            this.tsTarget.TabIndex = 0;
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
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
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
            // lblTrendProfiles
            // 
            this.lblTrendProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTrendProfiles.AutoSize = true;
            this.helpProvider.SetHelpKeyword(this.lblTrendProfiles, "");
            this.helpProvider.SetHelpString(this.lblTrendProfiles, "");
            this.lblTrendProfiles.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTrendProfiles.Location = new System.Drawing.Point(3, 7);
            this.lblTrendProfiles.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblTrendProfiles.Name = "lblTrendProfiles";
            this.lblTrendProfiles.Size = new System.Drawing.Size(44, 27);
            this.lblTrendProfiles.TabIndex = 0;
            this.lblTrendProfiles.Text = "Profiles:";
            this.lblTrendProfiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.cbxProfile.TabIndex = 1;
            this.cbxProfile.DropDown += new System.EventHandler(this.cbxProfile_DropDown);
            this.cbxProfile.SelectionChangeCommitted += new System.EventHandler(this.cbxProfile_SelectionChangeCommitted);
            this.cbxProfile.TextUpdate += new System.EventHandler(this.cbxProfile_TextUpdate);
            this.cbxProfile.DragDrop += new System.Windows.Forms.DragEventHandler(this.cbxProfile_DragDrop);
            this.cbxProfile.DragOver += new System.Windows.Forms.DragEventHandler(this.cbxProfile_DragOver);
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
            this.btnCopy,
            this.btnPaste,
            this.mnuConfigSep2,
            this.btnDuplicate,
            this.mnuConfigSep3,
            this.btnDelete,
            this.mnuConfigSep4,
            this.btnCompress});
            this.ctxConfiguration.Name = "ctxMenu";
            this.ctxConfiguration.Size = new System.Drawing.Size(167, 160);
            this.ctxConfiguration.Opening += new System.ComponentModel.CancelEventHandler(this.ctxConfiguration_Opening);
            // 
            // btnNew
            // 
            this.btnNew.Image = global::QuanoZa.Properties.Resources.New16x16;
            this.btnNew.Name = "btnNew";
            this.btnNew.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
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
            // btnCopy
            // 
            this.btnCopy.Image = global::QuanoZa.Properties.Resources.Copy16x16;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.btnCopy.Size = new System.Drawing.Size(166, 22);
            this.btnCopy.Text = "Copy";
            this.btnCopy.ToolTipText = "Copy an archive configuration into clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Image = global::QuanoZa.Properties.Resources.Paste16x16;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            this.btnPaste.Size = new System.Drawing.Size(166, 22);
            this.btnPaste.Text = "Paste";
            this.btnPaste.ToolTipText = "Paste watch page into a new archive configuration";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // mnuConfigSep2
            // 
            this.mnuConfigSep2.Name = "mnuConfigSep2";
            this.mnuConfigSep2.Size = new System.Drawing.Size(163, 6);
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Image = global::QuanoZa.Properties.Resources.CopyFile16x16;
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control;
            this.btnDuplicate.Size = new System.Drawing.Size(166, 22);
            this.btnDuplicate.Text = "Duplicate";
            this.btnDuplicate.ToolTipText = "Copy an archive configuration into a new configuration";
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // mnuConfigSep3
            // 
            this.mnuConfigSep3.Name = "mnuConfigSep3";
            this.mnuConfigSep3.Size = new System.Drawing.Size(163, 6);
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
            // mnuConfigSep4
            // 
            this.mnuConfigSep4.Name = "mnuConfigSep4";
            this.mnuConfigSep4.Size = new System.Drawing.Size(163, 6);
            // 
            // btnCompress
            // 
            this.btnCompress.Image = global::QuanoZa.Properties.Resources.ZipFolder16x16;
            this.btnCompress.Name = "btnCompress";
            this.btnCompress.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt;
            this.btnCompress.Size = new System.Drawing.Size(166, 22);
            this.btnCompress.Text = "Compress";
            this.btnCompress.ToolTipText = "Compress all archive databases";
            this.btnCompress.Click += new System.EventHandler(this.btnCompress_Click);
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
            // tdConfig
            // 
            this.tdConfig.AllowClose = false;
            this.tdConfig.Controls.Add(this.tableConfig);
            dockingRules2.AllowDockBottom = false;
            dockingRules2.AllowDockLeft = false;
            dockingRules2.AllowDockRight = false;
            dockingRules2.AllowDockTop = false;
            dockingRules2.AllowFloat = true;
            dockingRules2.AllowTab = true;
            this.tdConfig.DockingRules = dockingRules2;
            this.tdConfig.FloatingSize = new System.Drawing.Size(800, 600);
            this.tdConfig.Guid = new System.Guid("f0a3e458-cdb7-460e-bcd3-8cb23819ddb3");
            this.helpProvider.SetHelpKeyword(this.tdConfig, "");
            this.helpProvider.SetHelpString(this.tdConfig, "");
            this.tdConfig.Location = new System.Drawing.Point(1, 22);
            this.tdConfig.Name = "tdConfig";
            this.tdConfig.Size = new System.Drawing.Size(771, 402);
            this.tdConfig.TabIndex = 0;
            this.tdConfig.TabText = ConfigurationPrefix;
            this.tdConfig.Text = "Configuration for Archive";
            // 
            // documentContainer1
            // 
            this.documentContainer1.AllowDrop = true;
            this.documentContainer1.ContentSize = 200;
            this.documentContainer1.Controls.Add(this.tdConfig);
            this.documentContainer1.Controls.Add(this.tdViewer);
            this.helpProvider.SetHelpKeyword(this.documentContainer1, "");
            this.helpProvider.SetHelpString(this.documentContainer1, "");
            this.documentContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.DocumentLayoutSystem(new System.Drawing.SizeF(550F, 400F), new TD.SandDock.DockControl[] {
                            this.tdConfig,
                            this.tdViewer}, this.tdConfig)});
            this.documentContainer1.Location = new System.Drawing.Point(304, 0);
            this.documentContainer1.Manager = this.sandDockManager;
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.Size = new System.Drawing.Size(773, 425);
            this.documentContainer1.TabIndex = 1;
            // 
            // tdViewer
            // 
            this.tdViewer.AllowClose = false;
            dockingRules3.AllowDockBottom = false;
            dockingRules3.AllowDockLeft = false;
            dockingRules3.AllowDockRight = false;
            dockingRules3.AllowDockTop = false;
            dockingRules3.AllowFloat = true;
            dockingRules3.AllowTab = true;
            this.tdViewer.DockingRules = dockingRules3;
            this.tdViewer.FloatingSize = new System.Drawing.Size(800, 600);
            this.tdViewer.Guid = new System.Guid("76b4eae5-bfa7-4733-808b-7a1f60bc6ed1");
            this.helpProvider.SetHelpKeyword(this.tdViewer, "");
            this.helpProvider.SetHelpString(this.tdViewer, "");
            this.tdViewer.Location = new System.Drawing.Point(300, 300);
            this.tdViewer.Name = "tdViewer";
            this.tdViewer.Size = new System.Drawing.Size(579, 399);
            this.tdViewer.TabIndex = 1;
            this.tdViewer.TabText = "Viewer";
            this.tdViewer.Text = "Viewer for Archive";
            // 
            // ctxDocMenu
            //
            this.helpProvider.SetHelpKeyword(this.ctxDocMenu, "");
            this.helpProvider.SetHelpString(this.ctxDocMenu, "");
            this.ctxDocMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFloatTab,
            this.mnuDockTab});
            this.ctxDocMenu.Name = "ctxMenue1";
            this.ctxDocMenu.Size = new System.Drawing.Size(102, 48);
            this.ctxDocMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDocMenu_Opening);
            // 
            // mnuFloatTab
            // 
            this.mnuFloatTab.Name = "mnuFloatTab";
            this.mnuFloatTab.Size = new System.Drawing.Size(101, 22);
            this.mnuFloatTab.Text = "Float";
            this.mnuFloatTab.ToolTipText = "Float current document";
            this.mnuFloatTab.Click += new System.EventHandler(this.mnuFloatTab_Click);
            // 
            // mnuDockTab
            // 
            this.mnuDockTab.Name = "mnuDockTab";
            this.mnuDockTab.Size = new System.Drawing.Size(101, 22);
            this.mnuDockTab.Text = "Dock";
            this.mnuDockTab.ToolTipText = "Dock current document";
            this.mnuDockTab.Click += new System.EventHandler(this.mnuDockTab_Click);
            // 
            // timerRead
            // 
            this.timerRead.Tick += new System.EventHandler(this.timerRead_Tick);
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
            // ArchiveSingleControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.documentContainer1);
            this.Controls.Add(this.dockContainer2);
            this.Controls.Add(this.dockContainer3);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "ArchiveSingleControl";
            this.Size = new System.Drawing.Size(1077, 595);
            this.dockContainer2.ResumeLayout(false);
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
            this.dockContainer3.ResumeLayout(false);
            this.dwYScales.ResumeLayout(false);
            this.ctxScale.ResumeLayout(false);
            this.tableConfig.ResumeLayout(false);
            this.tableConfig.PerformLayout();
            this.splitProfile.Panel1.ResumeLayout(false);
            this.splitProfile.Panel1.PerformLayout();
            this.splitProfile.Panel2.ResumeLayout(false);
            this.splitProfile.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitProfile)).EndInit();
            this.splitProfile.ResumeLayout(false);
            this.tableProfile.ResumeLayout(false);
            this.tableProfile.PerformLayout();
            this.ctxProject.ResumeLayout(false);
            this.tsProfile.ResumeLayout(false);
            this.tsProfile.PerformLayout();
            this.tableTarget.ResumeLayout(false);
            this.tableTarget.PerformLayout();
            this.ctxTarget.ResumeLayout(false);
            this.tsTarget.ResumeLayout(false);
            this.tsTarget.PerformLayout();
            this.ctxConfiguration.ResumeLayout(false);
            this.ctxWindow.ResumeLayout(false);
            this.tdConfig.ResumeLayout(false);
            this.documentContainer1.ResumeLayout(false);
            this.ctxDocMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
