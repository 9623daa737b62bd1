namespace QuanoZa
{
    partial class AlarmControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TD.SandDock.DockingRules dockingRules1 = new TD.SandDock.DockingRules();
            this.tssAlarm1 = new System.Windows.Forms.ToolStripSeparator();
            this.tssAlarm2 = new System.Windows.Forms.ToolStripSeparator();
            this.dwConfig = new TD.SandDock.DockableWindow();
            this.tableConfig = new System.Windows.Forms.TableLayoutPanel();
            this.gbConfigViewer = new System.Windows.Forms.GroupBox();
            this.tableConfigViewer = new System.Windows.Forms.TableLayoutPanel();
            this.btnEventLogFile = new System.Windows.Forms.Button();
            this.tbEventLogFile = new System.Windows.Forms.TextBox();
            this.lblEventLog = new System.Windows.Forms.Label();
            this.chkViewer = new System.Windows.Forms.CheckBox();
            this.lvServer = new ListViewEx.ListViewEx();
            this.colServer = new System.Windows.Forms.ColumnHeader();
            this.chkUseUnicode = new System.Windows.Forms.CheckBox();
            this.lblAlarmLogFile = new System.Windows.Forms.Label();
            this.tbAlarmLogFile = new System.Windows.Forms.TextBox();
            this.btnAlarmLogFile = new System.Windows.Forms.Button();
            this.gbConfigTarget = new System.Windows.Forms.GroupBox();
            this.tableConfigTarget = new System.Windows.Forms.TableLayoutPanel();
            this.tbFormat = new System.Windows.Forms.TextBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.chkTarget = new System.Windows.Forms.CheckBox();
            this.ctxServer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEditString = new System.Windows.Forms.ToolStripMenuItem();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.tscAlarm = new System.Windows.Forms.ToolStripContainer();
            this.tcEvents = new TD.SandDock.TabControl();
            this.tabViewer = new TD.SandDock.TabPage();
            this.tcViewer = new TD.SandDock.TabControl();
            this.tabViewerNotAvail = new TD.SandDock.TabPage();
            this.tableViewerNotAvail = new System.Windows.Forms.TableLayoutPanel();
            this.plNewPage = new System.Windows.Forms.Panel();
            this.lblViewerHint = new System.Windows.Forms.Label();
            this.lblEnableViewer = new System.Windows.Forms.LinkLabel();
            this.lblViewerNotAvail = new System.Windows.Forms.Label();
            this.tabActiveAlarm = new TD.SandDock.TabPage();
            this.lvActiveAlarm = new ListViewEx.ListViewEx();
            this.ctxAlarm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.sepAlarm0 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearchBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearchEntryBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.sepAlarm1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.sepAlarm2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClearWin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tabActiveEvent = new TD.SandDock.TabPage();
            this.lvActiveEvent = new ListViewEx.ListViewEx();
            this.tabAlarmLogging = new TD.SandDock.TabPage();
            this.lvAlarmLogging = new ListViewEx.ListViewEx();
            this.tabEventLogging = new TD.SandDock.TabPage();
            this.lvEventLogging = new ListViewEx.ListViewEx();
            this.tabTarget = new TD.SandDock.TabPage();
            this.tcTarget = new TD.SandDock.TabControl();
            this.tabTargetNotAvail = new TD.SandDock.TabPage();
            this.tableTargetNotAvail = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTargetHint = new System.Windows.Forms.Label();
            this.lblEnableTarget = new System.Windows.Forms.LinkLabel();
            this.lblTargetNotAvail = new System.Windows.Forms.Label();
            this.tabAlarmList = new TD.SandDock.TabPage();
            this.lvAlarmList = new ListViewEx.ListViewEx();
            this.tabSnapshot = new TD.SandDock.TabPage();
            this.lvAlarmSnap = new ListViewEx.ListViewEx();
            this.colSnapName = new System.Windows.Forms.ColumnHeader();
            this.colSnapValue = new System.Windows.Forms.ColumnHeader();
            this.tabAlarmHistory = new TD.SandDock.TabPage();
            this.lvAlarmHistory = new ListViewEx.ListViewEx();
            this.tabEventHistory = new TD.SandDock.TabPage();
            this.lvEventHistory = new ListViewEx.ListViewEx();
            this.dcWindow = new TD.SandDock.DockContainer();
            this.tsAlarm = new System.Windows.Forms.ToolStrip();
            this.tsbConnect = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbStop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbStart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbArrange = new System.Windows.Forms.ToolStripButton();
            this.tsbClearWin = new System.Windows.Forms.ToolStripButton();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.bgwRegister = new System.ComponentModel.BackgroundWorker();
            this.bgwRead = new System.ComponentModel.BackgroundWorker();
            this.dwConfig.SuspendLayout();
            this.tableConfig.SuspendLayout();
            this.gbConfigViewer.SuspendLayout();
            this.tableConfigViewer.SuspendLayout();
            this.gbConfigTarget.SuspendLayout();
            this.tableConfigTarget.SuspendLayout();
            this.ctxServer.SuspendLayout();
            this.tscAlarm.ContentPanel.SuspendLayout();
            this.tscAlarm.RightToolStripPanel.SuspendLayout();
            this.tscAlarm.SuspendLayout();
            this.tcEvents.SuspendLayout();
            this.tabViewer.SuspendLayout();
            this.tcViewer.SuspendLayout();
            this.tabViewerNotAvail.SuspendLayout();
            this.tableViewerNotAvail.SuspendLayout();
            this.plNewPage.SuspendLayout();
            this.tabActiveAlarm.SuspendLayout();
            this.ctxAlarm.SuspendLayout();
            this.tabActiveEvent.SuspendLayout();
            this.tabAlarmLogging.SuspendLayout();
            this.tabEventLogging.SuspendLayout();
            this.tabTarget.SuspendLayout();
            this.tcTarget.SuspendLayout();
            this.tabTargetNotAvail.SuspendLayout();
            this.tableTargetNotAvail.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabAlarmList.SuspendLayout();
            this.tabSnapshot.SuspendLayout();
            this.tabAlarmHistory.SuspendLayout();
            this.tabEventHistory.SuspendLayout();
            this.dcWindow.SuspendLayout();
            this.tsAlarm.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // tssAlarm1
            // 
            this.tssAlarm1.Name = "tssAlarm1";
            this.tssAlarm1.Size = new System.Drawing.Size(31, 6);
            // 
            // tssAlarm2
            // 
            this.tssAlarm2.Name = "tssAlarm2";
            this.tssAlarm2.Size = new System.Drawing.Size(31, 6);
            // 
            // dwConfig
            // 
            this.dwConfig.AllowClose = false;
            this.dwConfig.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwConfig.Controls.Add(this.tableConfig);
            dockingRules1.AllowDockBottom = false;
            dockingRules1.AllowDockLeft = true;
            dockingRules1.AllowDockRight = true;
            dockingRules1.AllowDockTop = false;
            dockingRules1.AllowFloat = true;
            dockingRules1.AllowTab = false;
            this.dwConfig.DockingRules = dockingRules1;
            this.dwConfig.FloatingSize = new System.Drawing.Size(325, 250);
            this.dwConfig.Guid = new System.Guid("befaeb9e-37de-4e51-9494-b8c52255e145");
            this.helpProvider.SetHelpKeyword(this.dwConfig, "");
            this.helpProvider.SetHelpString(this.dwConfig, "");
            this.dwConfig.Location = new System.Drawing.Point(0, 18);
            this.dwConfig.Name = "dwConfig";
            this.dwConfig.Size = new System.Drawing.Size(300, 358);
            this.dwConfig.TabImage = global::QuanoZa.Properties.Resources.AlarmConfiguration16x16;
            this.dwConfig.TabIndex = 0;
            this.dwConfig.TabText = "Configuration";
            this.dwConfig.Text = "Configuration for Alarm and Events";
            this.dwConfig.ToolTipText = "Change configuration of alarm and events";
            // 
            // tableConfig
            // 
            this.tableConfig.ColumnCount = 1;
            this.tableConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfig.Controls.Add(this.gbConfigViewer, 0, 0);
            this.tableConfig.Controls.Add(this.gbConfigTarget, 0, 1);
            this.tableConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableConfig, "");
            this.helpProvider.SetHelpString(this.tableConfig, "");
            this.tableConfig.Location = new System.Drawing.Point(2, 2);
            this.tableConfig.Name = "tableConfig";
            this.tableConfig.RowCount = 2;
            this.tableConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfig.Size = new System.Drawing.Size(296, 354);
            this.tableConfig.TabIndex = 0;
            // 
            // gbConfigViewer
            // 
            this.gbConfigViewer.Controls.Add(this.tableConfigViewer);
            this.gbConfigViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbConfigViewer, "");
            this.helpProvider.SetHelpString(this.gbConfigViewer, "");
            this.gbConfigViewer.Location = new System.Drawing.Point(3, 3);
            this.gbConfigViewer.Name = "gbConfigViewer";
            this.gbConfigViewer.Size = new System.Drawing.Size(290, 252);
            this.gbConfigViewer.TabIndex = 0;
            this.gbConfigViewer.TabStop = false;
            this.gbConfigViewer.Text = "Viewer";
            // 
            // tableConfigViewer
            // 
            this.tableConfigViewer.BackColor = System.Drawing.Color.Transparent;
            this.tableConfigViewer.ColumnCount = 4;
            this.tableConfigViewer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableConfigViewer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfigViewer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableConfigViewer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableConfigViewer.Controls.Add(this.btnEventLogFile, 2, 6);
            this.tableConfigViewer.Controls.Add(this.tbEventLogFile, 0, 6);
            this.tableConfigViewer.Controls.Add(this.lblEventLog, 0, 5);
            this.tableConfigViewer.Controls.Add(this.chkViewer, 0, 0);
            this.tableConfigViewer.Controls.Add(this.lvServer, 3, 0);
            this.tableConfigViewer.Controls.Add(this.chkUseUnicode, 1, 1);
            this.tableConfigViewer.Controls.Add(this.lblAlarmLogFile, 0, 3);
            this.tableConfigViewer.Controls.Add(this.tbAlarmLogFile, 0, 4);
            this.tableConfigViewer.Controls.Add(this.btnAlarmLogFile, 2, 4);
            this.tableConfigViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableConfigViewer, "");
            this.helpProvider.SetHelpString(this.tableConfigViewer, "");
            this.tableConfigViewer.Location = new System.Drawing.Point(3, 16);
            this.tableConfigViewer.Name = "tableConfigViewer";
            this.tableConfigViewer.Padding = new System.Windows.Forms.Padding(5);
            this.tableConfigViewer.RowCount = 7;
            this.tableConfigViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigViewer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfigViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigViewer.Size = new System.Drawing.Size(284, 233);
            this.tableConfigViewer.TabIndex = 0;
            // 
            // btnEventLogFile
            // 
            this.btnEventLogFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnEventLogFile, "");
            this.helpProvider.SetHelpString(this.btnEventLogFile, "");
            this.btnEventLogFile.Location = new System.Drawing.Point(136, 201);
            this.btnEventLogFile.Name = "btnEventLogFile";
            this.btnEventLogFile.Size = new System.Drawing.Size(34, 24);
            this.btnEventLogFile.TabIndex = 7;
            this.btnEventLogFile.Text = "...";
            this.btnEventLogFile.UseVisualStyleBackColor = true;
            this.btnEventLogFile.Click += new System.EventHandler(this.btnEventLogFile_Click);
            // 
            // tbEventLogFile
            // 
            this.tableConfigViewer.SetColumnSpan(this.tbEventLogFile, 2);
            this.tbEventLogFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tbEventLogFile, "");
            this.helpProvider.SetHelpString(this.tbEventLogFile, "");
            this.tbEventLogFile.Location = new System.Drawing.Point(10, 203);
            this.tbEventLogFile.Margin = new System.Windows.Forms.Padding(5);
            this.tbEventLogFile.Name = "tbEventLogFile";
            this.tbEventLogFile.ReadOnly = true;
            this.tbEventLogFile.Size = new System.Drawing.Size(118, 20);
            this.tbEventLogFile.TabIndex = 6;
            this.tbEventLogFile.Text = "EventLog.csv";
            // 
            // lblEventLog
            // 
            this.lblEventLog.AutoSize = true;
            this.tableConfigViewer.SetColumnSpan(this.lblEventLog, 2);
            this.lblEventLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblEventLog, "");
            this.helpProvider.SetHelpString(this.lblEventLog, "");
            this.lblEventLog.Location = new System.Drawing.Point(8, 179);
            this.lblEventLog.Name = "lblEventLog";
            this.lblEventLog.Padding = new System.Windows.Forms.Padding(3);
            this.lblEventLog.Size = new System.Drawing.Size(122, 19);
            this.lblEventLog.TabIndex = 5;
            this.lblEventLog.Text = "Event Logging File:";
            this.lblEventLog.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chkViewer
            // 
            this.chkViewer.AutoSize = true;
            this.tableConfigViewer.SetColumnSpan(this.chkViewer, 3);
            this.chkViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.chkViewer, "");
            this.helpProvider.SetHelpString(this.chkViewer, "");
            this.chkViewer.Location = new System.Drawing.Point(8, 8);
            this.chkViewer.Name = "chkViewer";
            this.chkViewer.Size = new System.Drawing.Size(162, 17);
            this.chkViewer.TabIndex = 0;
            this.chkViewer.Text = "Enable";
            this.chkViewer.UseVisualStyleBackColor = true;
            this.chkViewer.CheckedChanged += new System.EventHandler(this.chkViewer_CheckedChanged);
            // 
            // lvServer
            // 
            this.lvServer.AllowColumnReorder = true;
            this.lvServer.CheckBoxes = true;
            this.lvServer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colServer});
            this.lvServer.ColumnWidths = "85";
            this.lvServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvServer.FullRowSelect = true;
            this.lvServer.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider.SetHelpKeyword(this.lvServer, "");
            this.helpProvider.SetHelpString(this.lvServer, "");
            this.lvServer.Location = new System.Drawing.Point(176, 8);
            this.lvServer.MultiSelect = false;
            this.lvServer.Name = "lvServer";
            this.tableConfigViewer.SetRowSpan(this.lvServer, 7);
            this.lvServer.Size = new System.Drawing.Size(100, 217);
            this.lvServer.SortableColumns = null;
            this.lvServer.TabIndex = 8;
            this.lvServer.UseCompatibleStateImageBehavior = false;
            this.lvServer.View = System.Windows.Forms.View.Details;
            this.lvServer.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvServer_SubItemEndEditing);
            this.lvServer.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvServer_ItemChecked);
            this.lvServer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvServer_MouseDown);
            // 
            // colServer
            // 
            this.colServer.Text = "Server";
            this.colServer.Width = 85;
            // 
            // chkUseUnicode
            // 
            this.chkUseUnicode.AutoSize = true;
            this.tableConfigViewer.SetColumnSpan(this.chkUseUnicode, 2);
            this.chkUseUnicode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.chkUseUnicode, "");
            this.helpProvider.SetHelpString(this.chkUseUnicode, "");
            this.chkUseUnicode.Location = new System.Drawing.Point(18, 31);
            this.chkUseUnicode.Name = "chkUseUnicode";
            this.chkUseUnicode.Size = new System.Drawing.Size(152, 17);
            this.chkUseUnicode.TabIndex = 1;
            this.chkUseUnicode.Text = "Use Unicode";
            this.chkUseUnicode.UseVisualStyleBackColor = true;
            this.chkUseUnicode.CheckedChanged += new System.EventHandler(this.chkUseUnicode_CheckedChanged);
            // 
            // lblAlarmLogFile
            // 
            this.lblAlarmLogFile.AutoSize = true;
            this.tableConfigViewer.SetColumnSpan(this.lblAlarmLogFile, 2);
            this.lblAlarmLogFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblAlarmLogFile, "");
            this.helpProvider.SetHelpString(this.lblAlarmLogFile, "");
            this.lblAlarmLogFile.Location = new System.Drawing.Point(8, 130);
            this.lblAlarmLogFile.Name = "lblAlarmLogFile";
            this.lblAlarmLogFile.Padding = new System.Windows.Forms.Padding(3);
            this.lblAlarmLogFile.Size = new System.Drawing.Size(122, 19);
            this.lblAlarmLogFile.TabIndex = 2;
            this.lblAlarmLogFile.Text = "Alarm Logging File:";
            this.lblAlarmLogFile.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbAlarmLogFile
            // 
            this.tableConfigViewer.SetColumnSpan(this.tbAlarmLogFile, 2);
            this.tbAlarmLogFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tbAlarmLogFile, "");
            this.helpProvider.SetHelpString(this.tbAlarmLogFile, "");
            this.tbAlarmLogFile.Location = new System.Drawing.Point(10, 154);
            this.tbAlarmLogFile.Margin = new System.Windows.Forms.Padding(5);
            this.tbAlarmLogFile.Name = "tbAlarmLogFile";
            this.tbAlarmLogFile.ReadOnly = true;
            this.tbAlarmLogFile.Size = new System.Drawing.Size(118, 20);
            this.tbAlarmLogFile.TabIndex = 3;
            this.tbAlarmLogFile.Text = "AlarmLog.csv";
            // 
            // btnAlarmLogFile
            // 
            this.btnAlarmLogFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.btnAlarmLogFile, "");
            this.helpProvider.SetHelpString(this.btnAlarmLogFile, "");
            this.btnAlarmLogFile.Location = new System.Drawing.Point(136, 152);
            this.btnAlarmLogFile.Name = "btnAlarmLogFile";
            this.btnAlarmLogFile.Size = new System.Drawing.Size(34, 24);
            this.btnAlarmLogFile.TabIndex = 4;
            this.btnAlarmLogFile.Text = "...";
            this.btnAlarmLogFile.UseVisualStyleBackColor = true;
            this.btnAlarmLogFile.Click += new System.EventHandler(this.btnAlarmLogFile_Click);
            // 
            // gbConfigTarget
            // 
            this.gbConfigTarget.Controls.Add(this.tableConfigTarget);
            this.gbConfigTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbConfigTarget, "");
            this.helpProvider.SetHelpString(this.gbConfigTarget, "");
            this.gbConfigTarget.Location = new System.Drawing.Point(3, 261);
            this.gbConfigTarget.Name = "gbConfigTarget";
            this.gbConfigTarget.Size = new System.Drawing.Size(290, 90);
            this.gbConfigTarget.TabIndex = 1;
            this.gbConfigTarget.TabStop = false;
            this.gbConfigTarget.Text = "Target";
            // 
            // tableConfigTarget
            // 
            this.tableConfigTarget.ColumnCount = 3;
            this.tableConfigTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableConfigTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableConfigTarget.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfigTarget.Controls.Add(this.tbFormat, 2, 1);
            this.tableConfigTarget.Controls.Add(this.lblFormat, 1, 1);
            this.tableConfigTarget.Controls.Add(this.chkTarget, 0, 0);
            this.tableConfigTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableConfigTarget, "");
            this.helpProvider.SetHelpString(this.tableConfigTarget, "");
            this.tableConfigTarget.Location = new System.Drawing.Point(3, 16);
            this.tableConfigTarget.Name = "tableConfigTarget";
            this.tableConfigTarget.Padding = new System.Windows.Forms.Padding(5);
            this.tableConfigTarget.RowCount = 3;
            this.tableConfigTarget.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigTarget.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableConfigTarget.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableConfigTarget.Size = new System.Drawing.Size(284, 71);
            this.tableConfigTarget.TabIndex = 0;
            // 
            // tbFormat
            // 
            this.tbFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tbFormat, "");
            this.helpProvider.SetHelpString(this.tbFormat, "");
            this.tbFormat.Location = new System.Drawing.Point(66, 31);
            this.tbFormat.Name = "tbFormat";
            this.tbFormat.Size = new System.Drawing.Size(210, 20);
            this.tbFormat.TabIndex = 2;
            this.tbFormat.Text = "%T %N: %V";
            this.tbFormat.TextChanged += new System.EventHandler(this.tbFormat_TextChanged);
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblFormat, "");
            this.helpProvider.SetHelpString(this.lblFormat, "");
            this.lblFormat.Location = new System.Drawing.Point(18, 28);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(42, 26);
            this.lblFormat.TabIndex = 1;
            this.lblFormat.Text = "Format:";
            this.lblFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkTarget
            // 
            this.chkTarget.AutoSize = true;
            this.tableConfigTarget.SetColumnSpan(this.chkTarget, 5);
            this.chkTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.chkTarget, "");
            this.helpProvider.SetHelpString(this.chkTarget, "");
            this.chkTarget.Location = new System.Drawing.Point(8, 8);
            this.chkTarget.Name = "chkTarget";
            this.chkTarget.Size = new System.Drawing.Size(268, 17);
            this.chkTarget.TabIndex = 0;
            this.chkTarget.Text = "Enable";
            this.chkTarget.UseVisualStyleBackColor = true;
            this.chkTarget.CheckedChanged += new System.EventHandler(this.chkTarget_CheckedChanged);
            // 
            // ctxServer
            // 
            this.helpProvider.SetHelpKeyword(this.ctxServer, "");
            this.helpProvider.SetHelpString(this.ctxServer, "");
            this.ctxServer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditString});
            this.ctxServer.Name = "ctxServer";
            this.ctxServer.Size = new System.Drawing.Size(114, 26);
            // 
            // mnuEditString
            // 
            this.mnuEditString.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.mnuEditString.Name = "mnuEditString";
            this.mnuEditString.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuEditString.Size = new System.Drawing.Size(113, 22);
            this.mnuEditString.Text = "&Edit";
            this.mnuEditString.ToolTipText = "Edit alarm string";
            // 
            // sandDockManager
            // 
            this.sandDockManager.DockSystemContainer = this.tscAlarm.ContentPanel;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            // 
            // tscAlarm.BottomToolStripPanel
            // 
            this.helpProvider.SetHelpKeyword(this.tscAlarm.BottomToolStripPanel, "");
            this.helpProvider.SetHelpString(this.tscAlarm.BottomToolStripPanel, "");
            this.tscAlarm.BottomToolStripPanelVisible = false;
            // 
            // tscAlarm.ContentPanel
            // 
            this.tscAlarm.ContentPanel.Controls.Add(this.tcEvents);
            this.tscAlarm.ContentPanel.Controls.Add(this.dcWindow);
            this.helpProvider.SetHelpKeyword(this.tscAlarm.ContentPanel, "");
            this.helpProvider.SetHelpString(this.tscAlarm.ContentPanel, "");
            this.tscAlarm.ContentPanel.Size = new System.Drawing.Size(1168, 400);
            this.tscAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tscAlarm, "");
            this.helpProvider.SetHelpString(this.tscAlarm, "");
            // 
            // tscAlarm.LeftToolStripPanel
            // 
            this.helpProvider.SetHelpKeyword(this.tscAlarm.LeftToolStripPanel, "");
            this.helpProvider.SetHelpString(this.tscAlarm.LeftToolStripPanel, "");
            this.tscAlarm.LeftToolStripPanelVisible = false;
            this.tscAlarm.Location = new System.Drawing.Point(0, 0);
            this.tscAlarm.Name = "tscAlarm";
            // 
            // tscAlarm.RightToolStripPanel
            // 
            this.tscAlarm.RightToolStripPanel.Controls.Add(this.tsAlarm);
            this.helpProvider.SetHelpKeyword(this.tscAlarm.RightToolStripPanel, "");
            this.helpProvider.SetHelpString(this.tscAlarm.RightToolStripPanel, "");
            this.tscAlarm.Size = new System.Drawing.Size(1200, 400);
            this.tscAlarm.TabIndex = 3;
            this.tscAlarm.Text = "Alarm";
            // 
            // tscAlarm.TopToolStripPanel
            // 
            this.helpProvider.SetHelpKeyword(this.tscAlarm.TopToolStripPanel, "");
            this.helpProvider.SetHelpString(this.tscAlarm.TopToolStripPanel, "");
            this.tscAlarm.TopToolStripPanelVisible = false;
            // 
            // tcEvents
            // 
            this.tcEvents.Controls.Add(this.tabViewer);
            this.tcEvents.Controls.Add(this.tabTarget);
            this.tcEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tcEvents, "");
            this.helpProvider.SetHelpString(this.tcEvents, "");
            this.tcEvents.Location = new System.Drawing.Point(304, 0);
            this.tcEvents.Name = "tcEvents";
            this.tcEvents.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
            this.tcEvents.Size = new System.Drawing.Size(864, 400);
            this.tcEvents.TabIndex = 1;
            // 
            // tabViewer
            // 
            this.tabViewer.Controls.Add(this.tcViewer);
            this.helpProvider.SetHelpKeyword(this.tabViewer, "");
            this.helpProvider.SetHelpString(this.tabViewer, "");
            this.tabViewer.Location = new System.Drawing.Point(4, 25);
            this.tabViewer.Name = "tabViewer";
            this.tabViewer.Size = new System.Drawing.Size(856, 371);
            this.tabViewer.TabIndex = 0;
            this.tabViewer.Text = "Viewer";
            // 
            // tcViewer
            // 
            this.tcViewer.Controls.Add(this.tabViewerNotAvail);
            this.tcViewer.Controls.Add(this.tabActiveAlarm);
            this.tcViewer.Controls.Add(this.tabActiveEvent);
            this.tcViewer.Controls.Add(this.tabAlarmLogging);
            this.tcViewer.Controls.Add(this.tabEventLogging);
            this.tcViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tcViewer, "");
            this.helpProvider.SetHelpString(this.tcViewer, "");
            this.tcViewer.Location = new System.Drawing.Point(0, 0);
            this.tcViewer.Name = "tcViewer";
            this.tcViewer.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
            this.tcViewer.Size = new System.Drawing.Size(856, 371);
            this.tcViewer.TabIndex = 0;
            // 
            // tabViewerNotAvail
            // 
            this.tabViewerNotAvail.Controls.Add(this.tableViewerNotAvail);
            this.helpProvider.SetHelpKeyword(this.tabViewerNotAvail, "");
            this.helpProvider.SetHelpString(this.tabViewerNotAvail, "");
            this.tabViewerNotAvail.Location = new System.Drawing.Point(4, 25);
            this.tabViewerNotAvail.Name = "tabViewerNotAvail";
            this.tabViewerNotAvail.Size = new System.Drawing.Size(848, 342);
            this.tabViewerNotAvail.TabIndex = 4;
            this.tabViewerNotAvail.Text = "Not available";
            // 
            // tableViewerNotAvail
            // 
            this.tableViewerNotAvail.ColumnCount = 3;
            this.tableViewerNotAvail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableViewerNotAvail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableViewerNotAvail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableViewerNotAvail.Controls.Add(this.plNewPage, 1, 1);
            this.tableViewerNotAvail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableViewerNotAvail, "");
            this.helpProvider.SetHelpString(this.tableViewerNotAvail, "");
            this.tableViewerNotAvail.Location = new System.Drawing.Point(0, 0);
            this.tableViewerNotAvail.Name = "tableViewerNotAvail";
            this.tableViewerNotAvail.RowCount = 3;
            this.tableViewerNotAvail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableViewerNotAvail.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableViewerNotAvail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableViewerNotAvail.Size = new System.Drawing.Size(848, 342);
            this.tableViewerNotAvail.TabIndex = 0;
            // 
            // plNewPage
            // 
            this.plNewPage.Controls.Add(this.lblViewerHint);
            this.plNewPage.Controls.Add(this.lblEnableViewer);
            this.plNewPage.Controls.Add(this.lblViewerNotAvail);
            this.helpProvider.SetHelpKeyword(this.plNewPage, "");
            this.helpProvider.SetHelpString(this.plNewPage, "");
            this.plNewPage.Location = new System.Drawing.Point(294, 144);
            this.plNewPage.Name = "plNewPage";
            this.plNewPage.Size = new System.Drawing.Size(260, 53);
            this.plNewPage.TabIndex = 0;
            // 
            // lblViewerHint
            // 
            this.lblViewerHint.AutoSize = true;
            this.lblViewerHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblViewerHint, "");
            this.helpProvider.SetHelpString(this.lblViewerHint, "");
            this.lblViewerHint.Location = new System.Drawing.Point(5, 32);
            this.lblViewerHint.Name = "lblViewerHint";
            this.lblViewerHint.Size = new System.Drawing.Size(211, 13);
            this.lblViewerHint.TabIndex = 1;
            this.lblViewerHint.Text = "To activate the viewer, please click";
            // 
            // lblEnableViewer
            // 
            this.lblEnableViewer.AutoSize = true;
            this.lblEnableViewer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblEnableViewer, "");
            this.helpProvider.SetHelpString(this.lblEnableViewer, "");
            this.lblEnableViewer.Location = new System.Drawing.Point(216, 32);
            this.lblEnableViewer.Name = "lblEnableViewer";
            this.lblEnableViewer.Size = new System.Drawing.Size(44, 13);
            this.lblEnableViewer.TabIndex = 2;
            this.lblEnableViewer.TabStop = true;
            this.lblEnableViewer.Text = "here...";
            this.lblEnableViewer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEnableViewer_LinkClicked);
            // 
            // lblViewerNotAvail
            // 
            this.lblViewerNotAvail.AutoSize = true;
            this.lblViewerNotAvail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblViewerNotAvail, "");
            this.helpProvider.SetHelpString(this.lblViewerNotAvail, "");
            this.lblViewerNotAvail.Location = new System.Drawing.Point(5, 10);
            this.lblViewerNotAvail.Name = "lblViewerNotAvail";
            this.lblViewerNotAvail.Size = new System.Drawing.Size(160, 13);
            this.lblViewerNotAvail.TabIndex = 0;
            this.lblViewerNotAvail.Text = "The viewer is not available";
            // 
            // tabActiveAlarm
            // 
            this.tabActiveAlarm.Controls.Add(this.lvActiveAlarm);
            this.helpProvider.SetHelpKeyword(this.tabActiveAlarm, "");
            this.helpProvider.SetHelpString(this.tabActiveAlarm, "");
            this.tabActiveAlarm.Location = new System.Drawing.Point(4, 25);
            this.tabActiveAlarm.Name = "tabActiveAlarm";
            this.tabActiveAlarm.Size = new System.Drawing.Size(848, 342);
            this.tabActiveAlarm.TabIndex = 0;
            this.tabActiveAlarm.Text = "Active Alarm";
            // 
            // lvActiveAlarm
            // 
            this.lvActiveAlarm.AllowColumnReorder = true;
            this.lvActiveAlarm.AutoArrange = false;
            this.lvActiveAlarm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvActiveAlarm.ColumnWidths = "";
            this.lvActiveAlarm.ContextMenuStrip = this.ctxAlarm;
            this.lvActiveAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvActiveAlarm.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvActiveAlarm, "");
            this.helpProvider.SetHelpString(this.lvActiveAlarm, "");
            this.lvActiveAlarm.HideSelection = false;
            this.lvActiveAlarm.Location = new System.Drawing.Point(0, 0);
            this.lvActiveAlarm.MultiSelect = false;
            this.lvActiveAlarm.Name = "lvActiveAlarm";
            this.lvActiveAlarm.Size = new System.Drawing.Size(848, 342);
            this.lvActiveAlarm.SortableColumns = new int[] {
        2,
        3,
        5};
            this.lvActiveAlarm.TabIndex = 0;
            this.lvActiveAlarm.UseCompatibleStateImageBehavior = false;
            this.lvActiveAlarm.View = System.Windows.Forms.View.Details;
            this.lvActiveAlarm.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lv_ColumnWidthChanged);
            this.lvActiveAlarm.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // ctxAlarm
            // 
            this.helpProvider.SetHelpKeyword(this.ctxAlarm, "");
            this.helpProvider.SetHelpString(this.ctxAlarm, "");
            this.ctxAlarm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStart,
            this.mnuStop,
            this.sepAlarm0,
            this.mnuSearchBrowser,
            this.mnuSearchEntryBrowser,
            this.sepAlarm1,
            this.mnuArrange,
            this.sepAlarm2,
            this.mnuClearWin,
            this.mnuRefresh});
            this.ctxAlarm.Name = "ctxAlarm";
            this.ctxAlarm.Size = new System.Drawing.Size(206, 176);
            this.ctxAlarm.Opening += new System.ComponentModel.CancelEventHandler(this.ctxAlarm_Opening);
            // 
            // mnuStart
            // 
            this.mnuStart.Image = global::QuanoZa.Properties.Resources.AlarmStart16x16;
            this.mnuStart.Name = "mnuStart";
            this.mnuStart.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.mnuStart.Size = new System.Drawing.Size(205, 22);
            this.mnuStart.Text = "Start";
            this.mnuStart.ToolTipText = "Starts alarm logging";
            this.mnuStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // mnuStop
            // 
            this.mnuStop.Image = global::QuanoZa.Properties.Resources.Alarm16x16;
            this.mnuStop.Name = "mnuStop";
            this.mnuStop.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.mnuStop.Size = new System.Drawing.Size(205, 22);
            this.mnuStop.Text = "Stop";
            this.mnuStop.ToolTipText = "Stops alarm logging";
            this.mnuStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // sepAlarm0
            // 
            this.sepAlarm0.Name = "sepAlarm0";
            this.sepAlarm0.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuSearchBrowser
            // 
            this.mnuSearchBrowser.Name = "mnuSearchBrowser";
            this.mnuSearchBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B)));
            this.mnuSearchBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuSearchBrowser.Text = "Search in Browser";
            this.mnuSearchBrowser.Click += new System.EventHandler(this.mnuSearchBrowser_Click);
            // 
            // mnuSearchEntryBrowser
            // 
            this.mnuSearchEntryBrowser.Name = "mnuSearchEntryBrowser";
            this.mnuSearchEntryBrowser.Size = new System.Drawing.Size(205, 22);
            this.mnuSearchEntryBrowser.Text = "Search Entry in Browser";
            this.mnuSearchEntryBrowser.Click += new System.EventHandler(this.mnuSearchEntryBrowser_Click);
            // 
            // sepAlarm1
            // 
            this.sepAlarm1.Name = "sepAlarm1";
            this.sepAlarm1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuArrange
            // 
            this.mnuArrange.Image = global::QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.mnuArrange.Name = "mnuArrange";
            this.mnuArrange.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.mnuArrange.Size = new System.Drawing.Size(205, 22);
            this.mnuArrange.Text = "Arrange Columns";
            this.mnuArrange.ToolTipText = "Arranges the columns of the foreground window";
            this.mnuArrange.Click += new System.EventHandler(this.mnuArrange_Click);
            // 
            // sepAlarm2
            // 
            this.sepAlarm2.Name = "sepAlarm2";
            this.sepAlarm2.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuClearWin
            // 
            this.mnuClearWin.Image = global::QuanoZa.Properties.Resources.ClearWindow16x16;
            this.mnuClearWin.Name = "mnuClearWin";
            this.mnuClearWin.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.mnuClearWin.Size = new System.Drawing.Size(205, 22);
            this.mnuClearWin.Text = "Clear Window";
            this.mnuClearWin.ToolTipText = "Clears the content of the foreground window";
            this.mnuClearWin.Click += new System.EventHandler(this.mnuClearWin_Click);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = global::QuanoZa.Properties.Resources.Refresh16x16;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(205, 22);
            this.mnuRefresh.Text = "Refresh";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // tabActiveEvent
            // 
            this.tabActiveEvent.Controls.Add(this.lvActiveEvent);
            this.helpProvider.SetHelpKeyword(this.tabActiveEvent, "");
            this.helpProvider.SetHelpString(this.tabActiveEvent, "");
            this.tabActiveEvent.Location = new System.Drawing.Point(4, 25);
            this.tabActiveEvent.Name = "tabActiveEvent";
            this.tabActiveEvent.Size = new System.Drawing.Size(848, 342);
            this.tabActiveEvent.TabIndex = 1;
            this.tabActiveEvent.Text = "Active Events";
            // 
            // lvActiveEvent
            // 
            this.lvActiveEvent.AllowColumnReorder = true;
            this.lvActiveEvent.AutoArrange = false;
            this.lvActiveEvent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvActiveEvent.ColumnWidths = "";
            this.lvActiveEvent.ContextMenuStrip = this.ctxAlarm;
            this.lvActiveEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvActiveEvent.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvActiveEvent, "");
            this.helpProvider.SetHelpString(this.lvActiveEvent, "");
            this.lvActiveEvent.HideSelection = false;
            this.lvActiveEvent.Location = new System.Drawing.Point(0, 0);
            this.lvActiveEvent.MultiSelect = false;
            this.lvActiveEvent.Name = "lvActiveEvent";
            this.lvActiveEvent.Size = new System.Drawing.Size(848, 342);
            this.lvActiveEvent.SortableColumns = new int[] {
        2,
        3,
        5};
            this.lvActiveEvent.TabIndex = 1;
            this.lvActiveEvent.UseCompatibleStateImageBehavior = false;
            this.lvActiveEvent.View = System.Windows.Forms.View.Details;
            this.lvActiveEvent.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lv_ColumnWidthChanged);
            this.lvActiveEvent.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // tabAlarmLogging
            // 
            this.tabAlarmLogging.Controls.Add(this.lvAlarmLogging);
            this.helpProvider.SetHelpKeyword(this.tabAlarmLogging, "");
            this.helpProvider.SetHelpString(this.tabAlarmLogging, "");
            this.tabAlarmLogging.Location = new System.Drawing.Point(4, 25);
            this.tabAlarmLogging.Name = "tabAlarmLogging";
            this.tabAlarmLogging.Size = new System.Drawing.Size(848, 342);
            this.tabAlarmLogging.TabIndex = 2;
            this.tabAlarmLogging.Text = "Alarm Logging";
            // 
            // lvAlarmLogging
            // 
            this.lvAlarmLogging.AllowColumnReorder = true;
            this.lvAlarmLogging.AutoArrange = false;
            this.lvAlarmLogging.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvAlarmLogging.ColumnWidths = "";
            this.lvAlarmLogging.ContextMenuStrip = this.ctxAlarm;
            this.lvAlarmLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAlarmLogging.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvAlarmLogging, "");
            this.helpProvider.SetHelpString(this.lvAlarmLogging, "");
            this.lvAlarmLogging.HideSelection = false;
            this.lvAlarmLogging.Location = new System.Drawing.Point(0, 0);
            this.lvAlarmLogging.MultiSelect = false;
            this.lvAlarmLogging.Name = "lvAlarmLogging";
            this.lvAlarmLogging.Size = new System.Drawing.Size(848, 342);
            this.lvAlarmLogging.SortableColumns = new int[] {
        2,
        3,
        5};
            this.lvAlarmLogging.TabIndex = 0;
            this.lvAlarmLogging.UseCompatibleStateImageBehavior = false;
            this.lvAlarmLogging.View = System.Windows.Forms.View.Details;
            this.lvAlarmLogging.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lv_ColumnWidthChanged);
            this.lvAlarmLogging.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // tabEventLogging
            // 
            this.tabEventLogging.Controls.Add(this.lvEventLogging);
            this.helpProvider.SetHelpKeyword(this.tabEventLogging, "");
            this.helpProvider.SetHelpString(this.tabEventLogging, "");
            this.tabEventLogging.Location = new System.Drawing.Point(4, 25);
            this.tabEventLogging.Name = "tabEventLogging";
            this.tabEventLogging.Size = new System.Drawing.Size(848, 342);
            this.tabEventLogging.TabIndex = 3;
            this.tabEventLogging.Text = "Event Logging";
            // 
            // lvEventLogging
            // 
            this.lvEventLogging.AllowColumnReorder = true;
            this.lvEventLogging.AutoArrange = false;
            this.lvEventLogging.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvEventLogging.ColumnWidths = "";
            this.lvEventLogging.ContextMenuStrip = this.ctxAlarm;
            this.lvEventLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEventLogging.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvEventLogging, "");
            this.helpProvider.SetHelpString(this.lvEventLogging, "");
            this.lvEventLogging.HideSelection = false;
            this.lvEventLogging.Location = new System.Drawing.Point(0, 0);
            this.lvEventLogging.MultiSelect = false;
            this.lvEventLogging.Name = "lvEventLogging";
            this.lvEventLogging.Size = new System.Drawing.Size(848, 342);
            this.lvEventLogging.SortableColumns = new int[] {
        2,
        3,
        5};
            this.lvEventLogging.TabIndex = 1;
            this.lvEventLogging.UseCompatibleStateImageBehavior = false;
            this.lvEventLogging.View = System.Windows.Forms.View.Details;
            this.lvEventLogging.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lv_ColumnWidthChanged);
            this.lvEventLogging.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // tabTarget
            // 
            this.tabTarget.Controls.Add(this.tcTarget);
            this.helpProvider.SetHelpKeyword(this.tabTarget, "");
            this.helpProvider.SetHelpString(this.tabTarget, "");
            this.tabTarget.Location = new System.Drawing.Point(4, 25);
            this.tabTarget.Name = "tabTarget";
            this.tabTarget.Size = new System.Drawing.Size(856, 371);
            this.tabTarget.TabIndex = 1;
            this.tabTarget.Text = "Target";
            // 
            // tcTarget
            // 
            this.tcTarget.Controls.Add(this.tabTargetNotAvail);
            this.tcTarget.Controls.Add(this.tabAlarmList);
            this.tcTarget.Controls.Add(this.tabSnapshot);
            this.tcTarget.Controls.Add(this.tabAlarmHistory);
            this.tcTarget.Controls.Add(this.tabEventHistory);
            this.tcTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tcTarget, "");
            this.helpProvider.SetHelpString(this.tcTarget, "");
            this.tcTarget.Location = new System.Drawing.Point(0, 0);
            this.tcTarget.Name = "tcTarget";
            this.tcTarget.Renderer = new TD.SandDock.Rendering.WhidbeyRenderer();
            this.tcTarget.Size = new System.Drawing.Size(856, 371);
            this.tcTarget.TabIndex = 1;
            // 
            // tabTargetNotAvail
            // 
            this.tabTargetNotAvail.Controls.Add(this.tableTargetNotAvail);
            this.helpProvider.SetHelpKeyword(this.tabTargetNotAvail, "");
            this.helpProvider.SetHelpString(this.tabTargetNotAvail, "");
            this.tabTargetNotAvail.Location = new System.Drawing.Point(4, 25);
            this.tabTargetNotAvail.Name = "tabTargetNotAvail";
            this.tabTargetNotAvail.Size = new System.Drawing.Size(848, 342);
            this.tabTargetNotAvail.TabIndex = 7;
            this.tabTargetNotAvail.Text = "Not Available";
            // 
            // tableTargetNotAvail
            // 
            this.tableTargetNotAvail.ColumnCount = 3;
            this.tableTargetNotAvail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTargetNotAvail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableTargetNotAvail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTargetNotAvail.Controls.Add(this.panel1, 1, 1);
            this.tableTargetNotAvail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableTargetNotAvail, "");
            this.helpProvider.SetHelpString(this.tableTargetNotAvail, "");
            this.tableTargetNotAvail.Location = new System.Drawing.Point(0, 0);
            this.tableTargetNotAvail.Name = "tableTargetNotAvail";
            this.tableTargetNotAvail.RowCount = 3;
            this.tableTargetNotAvail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTargetNotAvail.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTargetNotAvail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableTargetNotAvail.Size = new System.Drawing.Size(848, 342);
            this.tableTargetNotAvail.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTargetHint);
            this.panel1.Controls.Add(this.lblEnableTarget);
            this.panel1.Controls.Add(this.lblTargetNotAvail);
            this.helpProvider.SetHelpKeyword(this.panel1, "");
            this.helpProvider.SetHelpString(this.panel1, "");
            this.panel1.Location = new System.Drawing.Point(294, 144);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 53);
            this.panel1.TabIndex = 0;
            // 
            // lblTargetHint
            // 
            this.lblTargetHint.AutoSize = true;
            this.lblTargetHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblTargetHint, "");
            this.helpProvider.SetHelpString(this.lblTargetHint, "");
            this.lblTargetHint.Location = new System.Drawing.Point(5, 32);
            this.lblTargetHint.Name = "lblTargetHint";
            this.lblTargetHint.Size = new System.Drawing.Size(207, 13);
            this.lblTargetHint.TabIndex = 1;
            this.lblTargetHint.Text = "To activate the target, please click";
            // 
            // lblEnableTarget
            // 
            this.lblEnableTarget.AutoSize = true;
            this.lblEnableTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblEnableTarget, "");
            this.helpProvider.SetHelpString(this.lblEnableTarget, "");
            this.lblEnableTarget.Location = new System.Drawing.Point(216, 32);
            this.lblEnableTarget.Name = "lblEnableTarget";
            this.lblEnableTarget.Size = new System.Drawing.Size(44, 13);
            this.lblEnableTarget.TabIndex = 2;
            this.lblEnableTarget.TabStop = true;
            this.lblEnableTarget.Text = "here...";
            this.lblEnableTarget.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEnableTarget_LinkClicked);
            // 
            // lblTargetNotAvail
            // 
            this.lblTargetNotAvail.AutoSize = true;
            this.lblTargetNotAvail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.lblTargetNotAvail, "");
            this.helpProvider.SetHelpString(this.lblTargetNotAvail, "");
            this.lblTargetNotAvail.Location = new System.Drawing.Point(5, 10);
            this.lblTargetNotAvail.Name = "lblTargetNotAvail";
            this.lblTargetNotAvail.Size = new System.Drawing.Size(156, 13);
            this.lblTargetNotAvail.TabIndex = 0;
            this.lblTargetNotAvail.Text = "The target is not available";
            // 
            // tabAlarmList
            // 
            this.tabAlarmList.Controls.Add(this.lvAlarmList);
            this.helpProvider.SetHelpKeyword(this.tabAlarmList, "");
            this.helpProvider.SetHelpString(this.tabAlarmList, "");
            this.tabAlarmList.Location = new System.Drawing.Point(4, 25);
            this.tabAlarmList.Name = "tabAlarmList";
            this.tabAlarmList.Size = new System.Drawing.Size(848, 342);
            this.tabAlarmList.TabIndex = 3;
            this.tabAlarmList.Text = "Alarm List";
            // 
            // lvAlarmList
            // 
            this.lvAlarmList.AllowColumnReorder = true;
            this.lvAlarmList.ColumnWidths = "";
            this.lvAlarmList.ContextMenuStrip = this.ctxAlarm;
            this.lvAlarmList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAlarmList.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvAlarmList, "");
            this.helpProvider.SetHelpString(this.lvAlarmList, "");
            this.lvAlarmList.Location = new System.Drawing.Point(0, 0);
            this.lvAlarmList.Name = "lvAlarmList";
            this.lvAlarmList.Size = new System.Drawing.Size(848, 342);
            this.lvAlarmList.SortableColumns = null;
            this.lvAlarmList.TabIndex = 0;
            this.lvAlarmList.UseCompatibleStateImageBehavior = false;
            this.lvAlarmList.View = System.Windows.Forms.View.Details;
            this.lvAlarmList.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // tabSnapshot
            // 
            this.tabSnapshot.Controls.Add(this.lvAlarmSnap);
            this.helpProvider.SetHelpKeyword(this.tabSnapshot, "");
            this.helpProvider.SetHelpString(this.tabSnapshot, "");
            this.tabSnapshot.Location = new System.Drawing.Point(4, 25);
            this.tabSnapshot.Name = "tabSnapshot";
            this.tabSnapshot.Size = new System.Drawing.Size(848, 342);
            this.tabSnapshot.TabIndex = 5;
            this.tabSnapshot.Text = "Alarm Snapshot";
            // 
            // lvAlarmSnap
            // 
            this.lvAlarmSnap.AllowColumnReorder = true;
            this.lvAlarmSnap.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSnapName,
            this.colSnapValue});
            this.lvAlarmSnap.ColumnWidths = "70,300";
            this.lvAlarmSnap.ContextMenuStrip = this.ctxAlarm;
            this.lvAlarmSnap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAlarmSnap.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvAlarmSnap, "");
            this.helpProvider.SetHelpString(this.lvAlarmSnap, "");
            this.lvAlarmSnap.Location = new System.Drawing.Point(0, 0);
            this.lvAlarmSnap.Name = "lvAlarmSnap";
            this.lvAlarmSnap.Size = new System.Drawing.Size(848, 342);
            this.lvAlarmSnap.SortableColumns = null;
            this.lvAlarmSnap.TabIndex = 1;
            this.lvAlarmSnap.UseCompatibleStateImageBehavior = false;
            this.lvAlarmSnap.View = System.Windows.Forms.View.Details;
            this.lvAlarmSnap.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // colSnapName
            // 
            this.colSnapName.Text = "Name";
            this.colSnapName.Width = 70;
            // 
            // colSnapValue
            // 
            this.colSnapValue.Text = "Value";
            this.colSnapValue.Width = 300;
            // 
            // tabAlarmHistory
            // 
            this.tabAlarmHistory.Controls.Add(this.lvAlarmHistory);
            this.helpProvider.SetHelpKeyword(this.tabAlarmHistory, "");
            this.helpProvider.SetHelpString(this.tabAlarmHistory, "");
            this.tabAlarmHistory.Location = new System.Drawing.Point(4, 25);
            this.tabAlarmHistory.Name = "tabAlarmHistory";
            this.tabAlarmHistory.Size = new System.Drawing.Size(848, 342);
            this.tabAlarmHistory.TabIndex = 4;
            this.tabAlarmHistory.Text = "Alarm History";
            // 
            // lvAlarmHistory
            // 
            this.lvAlarmHistory.AllowColumnReorder = true;
            this.lvAlarmHistory.ColumnWidths = "";
            this.lvAlarmHistory.ContextMenuStrip = this.ctxAlarm;
            this.lvAlarmHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAlarmHistory.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvAlarmHistory, "");
            this.helpProvider.SetHelpString(this.lvAlarmHistory, "");
            this.lvAlarmHistory.Location = new System.Drawing.Point(0, 0);
            this.lvAlarmHistory.Name = "lvAlarmHistory";
            this.lvAlarmHistory.Size = new System.Drawing.Size(848, 342);
            this.lvAlarmHistory.SortableColumns = null;
            this.lvAlarmHistory.TabIndex = 0;
            this.lvAlarmHistory.UseCompatibleStateImageBehavior = false;
            this.lvAlarmHistory.View = System.Windows.Forms.View.Details;
            this.lvAlarmHistory.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // tabEventHistory
            // 
            this.tabEventHistory.Controls.Add(this.lvEventHistory);
            this.helpProvider.SetHelpKeyword(this.tabEventHistory, "");
            this.helpProvider.SetHelpString(this.tabEventHistory, "");
            this.tabEventHistory.Location = new System.Drawing.Point(4, 25);
            this.tabEventHistory.Name = "tabEventHistory";
            this.tabEventHistory.Size = new System.Drawing.Size(848, 342);
            this.tabEventHistory.TabIndex = 6;
            this.tabEventHistory.Text = "Event History";
            // 
            // lvEventHistory
            // 
            this.lvEventHistory.AllowColumnReorder = true;
            this.lvEventHistory.ColumnWidths = "";
            this.lvEventHistory.ContextMenuStrip = this.ctxAlarm;
            this.lvEventHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEventHistory.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvEventHistory, "");
            this.helpProvider.SetHelpString(this.lvEventHistory, "");
            this.lvEventHistory.Location = new System.Drawing.Point(0, 0);
            this.lvEventHistory.Name = "lvEventHistory";
            this.lvEventHistory.Size = new System.Drawing.Size(848, 342);
            this.lvEventHistory.SortableColumns = null;
            this.lvEventHistory.TabIndex = 1;
            this.lvEventHistory.UseCompatibleStateImageBehavior = false;
            this.lvEventHistory.View = System.Windows.Forms.View.Details;
            this.lvEventHistory.VisibleChanged += new System.EventHandler(this.lv_VisibleChanged);
            // 
            // dcWindow
            // 
            this.dcWindow.ContentSize = 300;
            this.dcWindow.Controls.Add(this.dwConfig);
            this.dcWindow.Dock = System.Windows.Forms.DockStyle.Left;
            this.helpProvider.SetHelpKeyword(this.dcWindow, "");
            this.helpProvider.SetHelpString(this.dcWindow, "");
            this.dcWindow.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            ((TD.SandDock.LayoutSystemBase)(new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(600F, 140F), new TD.SandDock.DockControl[] {
                        ((TD.SandDock.DockControl)(this.dwConfig))}, this.dwConfig)))});
            this.dcWindow.Location = new System.Drawing.Point(0, 0);
            this.dcWindow.Manager = this.sandDockManager;
            this.dcWindow.Name = "dcWindow";
            this.dcWindow.Size = new System.Drawing.Size(304, 400);
            this.dcWindow.TabIndex = 0;
            // 
            // tsAlarm
            // 
            this.tsAlarm.Dock = System.Windows.Forms.DockStyle.None;
            this.tsAlarm.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsAlarm.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.helpProvider.SetHelpKeyword(this.tsAlarm, "");
            this.helpProvider.SetHelpString(this.tsAlarm, "");
            this.tsAlarm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbConnect,
            this.tssAlarm1,
            this.tsbArrange,
            this.tssAlarm2,
            this.tsbClearWin});
            this.tsAlarm.Location = new System.Drawing.Point(0, 3);
            this.tsAlarm.Name = "tsAlarm";
            this.tsAlarm.Padding = new System.Windows.Forms.Padding(0);
            this.tsAlarm.Size = new System.Drawing.Size(32, 83);
            this.tsAlarm.TabIndex = 3;
            this.tsAlarm.Text = "Text Strip";
            // 
            // tsbConnect
            // 
            this.tsbConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStop,
            this.tsbStart});
            this.tsbConnect.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tsbConnect.Image = global::QuanoZa.Properties.Resources.Alarm16x16;
            this.tsbConnect.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbConnect.Name = "tsbConnect";
            this.tsbConnect.Size = new System.Drawing.Size(31, 20);
            this.tsbConnect.Text = "Start";
            this.tsbConnect.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            this.tsbConnect.ToolTipText = "Starts or stops alarm logging";
            this.tsbConnect.ButtonClick += new System.EventHandler(this.btnConnect_Click);
            this.tsbConnect.DropDownOpening += new System.EventHandler(this.btnConnect_DropDownOpening);
            // 
            // tsbStop
            // 
            this.tsbStop.Enabled = false;
            this.tsbStop.Image = global::QuanoZa.Properties.Resources.Alarm16x16;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(98, 22);
            this.tsbStop.Text = "Stop";
            this.tsbStop.ToolTipText = "Stops alarm logging";
            this.tsbStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // tsbStart
            // 
            this.tsbStart.Image = global::QuanoZa.Properties.Resources.AlarmStart16x16;
            this.tsbStart.Name = "tsbStart";
            this.tsbStart.Size = new System.Drawing.Size(98, 22);
            this.tsbStart.Text = "Start";
            this.tsbStart.ToolTipText = "Starts alarm logging";
            this.tsbStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // tsbArrange
            // 
            this.tsbArrange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbArrange.Image = global::QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.tsbArrange.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbArrange.Name = "tsbArrange";
            this.tsbArrange.Size = new System.Drawing.Size(31, 20);
            this.tsbArrange.Text = "Arrange Columns";
            this.tsbArrange.Click += new System.EventHandler(this.mnuArrange_Click);
            // 
            // tsbClearWin
            // 
            this.tsbClearWin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClearWin.Image = global::QuanoZa.Properties.Resources.ClearWindow16x16;
            this.tsbClearWin.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbClearWin.Name = "tsbClearWin";
            this.tsbClearWin.Size = new System.Drawing.Size(31, 20);
            this.tsbClearWin.Text = "Clear Window";
            this.tsbClearWin.Click += new System.EventHandler(this.mnuClearWin_Click);
            // 
            // ctxWindow
            // 
            this.helpProvider.SetHelpKeyword(this.ctxWindow, "");
            this.helpProvider.SetHelpString(this.ctxWindow, "");
            this.ctxWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFloat,
            this.btnDock,
            this.btnAutoHide});
            this.ctxWindow.Name = "ctxWindow";
            this.ctxWindow.Size = new System.Drawing.Size(129, 70);
            this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
            // 
            // btnFloat
            // 
            this.btnFloat.Name = "btnFloat";
            this.btnFloat.Size = new System.Drawing.Size(128, 22);
            this.btnFloat.Text = "&Float";
            this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
            // 
            // btnDock
            // 
            this.btnDock.Name = "btnDock";
            this.btnDock.Size = new System.Drawing.Size(128, 22);
            this.btnDock.Text = "&Dock";
            this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
            // 
            // btnAutoHide
            // 
            this.btnAutoHide.Name = "btnAutoHide";
            this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
            this.btnAutoHide.Text = "&Auto Hide";
            this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
            // 
            // bgwRegister
            // 
            this.bgwRegister.WorkerReportsProgress = true;
            this.bgwRegister.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRegister_DoWork);
            this.bgwRegister.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwRegister_ProgressChanged);
            this.bgwRegister.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRegister_RunWorkerCompleted);
            // 
            // bgwRead
            // 
            this.bgwRead.WorkerReportsProgress = true;
            this.bgwRead.WorkerSupportsCancellation = true;
            this.bgwRead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRead_DoWork);
            this.bgwRead.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwRead_ProgressChanged);
            this.bgwRead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRead_RunWorkerCompleted);
            // 
            // AlarmControl
            // 
            this.Controls.Add(this.tscAlarm);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "AlarmControl";
            this.Size = new System.Drawing.Size(1200, 400);
            this.dwConfig.ResumeLayout(false);
            this.tableConfig.ResumeLayout(false);
            this.gbConfigViewer.ResumeLayout(false);
            this.tableConfigViewer.ResumeLayout(false);
            this.tableConfigViewer.PerformLayout();
            this.gbConfigTarget.ResumeLayout(false);
            this.tableConfigTarget.ResumeLayout(false);
            this.tableConfigTarget.PerformLayout();
            this.ctxServer.ResumeLayout(false);
            this.tscAlarm.ContentPanel.ResumeLayout(false);
            this.tscAlarm.RightToolStripPanel.ResumeLayout(false);
            this.tscAlarm.RightToolStripPanel.PerformLayout();
            this.tscAlarm.ResumeLayout(false);
            this.tscAlarm.PerformLayout();
            this.tcEvents.ResumeLayout(false);
            this.tabViewer.ResumeLayout(false);
            this.tcViewer.ResumeLayout(false);
            this.tabViewerNotAvail.ResumeLayout(false);
            this.tableViewerNotAvail.ResumeLayout(false);
            this.plNewPage.ResumeLayout(false);
            this.plNewPage.PerformLayout();
            this.tabActiveAlarm.ResumeLayout(false);
            this.ctxAlarm.ResumeLayout(false);
            this.tabActiveEvent.ResumeLayout(false);
            this.tabAlarmLogging.ResumeLayout(false);
            this.tabEventLogging.ResumeLayout(false);
            this.tabTarget.ResumeLayout(false);
            this.tcTarget.ResumeLayout(false);
            this.tabTargetNotAvail.ResumeLayout(false);
            this.tableTargetNotAvail.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabAlarmList.ResumeLayout(false);
            this.tabSnapshot.ResumeLayout(false);
            this.tabAlarmHistory.ResumeLayout(false);
            this.tabEventHistory.ResumeLayout(false);
            this.dcWindow.ResumeLayout(false);
            this.tsAlarm.ResumeLayout(false);
            this.tsAlarm.PerformLayout();
            this.ctxWindow.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TD.SandDock.SandDockManager sandDockManager;
        private TD.SandDock.DockableWindow dwConfig;
        private System.Windows.Forms.CheckBox chkViewer;
        private System.Windows.Forms.CheckBox chkUseUnicode;
        private System.Windows.Forms.Button btnAlarmLogFile;
        private System.Windows.Forms.TextBox tbAlarmLogFile;
        private System.Windows.Forms.Label lblAlarmLogFile;
        private ListViewEx.ListViewEx lvServer;
        private System.Windows.Forms.ColumnHeader colServer;
        private System.Windows.Forms.ContextMenuStrip ctxWindow;
        private System.Windows.Forms.ToolStripMenuItem btnFloat;
        private System.Windows.Forms.ToolStripMenuItem btnDock;
        private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
        private TD.SandDock.DockContainer dcWindow;
        private RainbowComponents.HelpProviderEx helpProvider;
        private ListViewEx.ListViewEx lvActiveAlarm;
        private ListViewEx.ListViewEx lvAlarmLogging;
        private System.Windows.Forms.ToolStripContainer tscAlarm;
        private System.Windows.Forms.ToolStrip tsAlarm;
        private System.Windows.Forms.ToolStripSplitButton tsbConnect;
        private System.Windows.Forms.ToolStripMenuItem tsbStart;
        private System.Windows.Forms.ToolStripMenuItem tsbStop;
        private System.Windows.Forms.ToolStripButton tsbArrange;
        private System.Windows.Forms.ToolStripButton tsbClearWin;
        private System.Windows.Forms.ContextMenuStrip ctxServer;
        private System.Windows.Forms.ToolStripMenuItem mnuEditString;
        private System.Windows.Forms.ContextMenuStrip ctxAlarm;
        private System.Windows.Forms.ToolStripMenuItem mnuStart;
        private System.Windows.Forms.ToolStripMenuItem mnuStop;
        private System.Windows.Forms.ToolStripSeparator sepAlarm1;
        private System.Windows.Forms.ToolStripMenuItem mnuArrange;
        private System.Windows.Forms.ToolStripSeparator sepAlarm2;
        private System.Windows.Forms.ToolStripMenuItem mnuClearWin;
        private TD.SandDock.TabControl tcTarget;
        private System.Windows.Forms.TableLayoutPanel tableConfigViewer;
        private ListViewEx.ListViewEx lvActiveEvent;
        private System.Windows.Forms.TextBox tbEventLogFile;
        private System.Windows.Forms.Label lblEventLog;
        private System.Windows.Forms.Button btnEventLogFile;
        private System.ComponentModel.BackgroundWorker bgwRegister;
        private System.Windows.Forms.ToolStripSeparator sepAlarm0;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchBrowser;
        private TD.SandDock.TabPage tabAlarmList;
        private TD.SandDock.TabPage tabAlarmHistory;
        private TD.SandDock.TabPage tabSnapshot;
        private ListViewEx.ListViewEx lvAlarmHistory;
        private TD.SandDock.TabPage tabEventHistory;
        private ListViewEx.ListViewEx lvAlarmList;
        private ListViewEx.ListViewEx lvAlarmSnap;
        private System.Windows.Forms.ColumnHeader colSnapName;
        private System.Windows.Forms.ColumnHeader colSnapValue;
        private ListViewEx.ListViewEx lvEventHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private TD.SandDock.TabControl tcEvents;
        private TD.SandDock.TabPage tabViewer;
        private TD.SandDock.TabControl tcViewer;
        private TD.SandDock.TabPage tabActiveAlarm;
        private TD.SandDock.TabPage tabActiveEvent;
        private TD.SandDock.TabPage tabAlarmLogging;
        private TD.SandDock.TabPage tabEventLogging;
        private ListViewEx.ListViewEx lvEventLogging;
        private TD.SandDock.TabPage tabTarget;
        private TD.SandDock.TabPage tabViewerNotAvail;
        private System.Windows.Forms.TableLayoutPanel tableViewerNotAvail;
        private System.Windows.Forms.Panel plNewPage;
        private System.Windows.Forms.Label lblViewerHint;
        private System.Windows.Forms.LinkLabel lblEnableViewer;
        private System.Windows.Forms.Label lblViewerNotAvail;
        private TD.SandDock.TabPage tabTargetNotAvail;
        private System.Windows.Forms.TableLayoutPanel tableTargetNotAvail;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTargetHint;
        private System.Windows.Forms.LinkLabel lblEnableTarget;
        private System.Windows.Forms.Label lblTargetNotAvail;
        private System.Windows.Forms.TableLayoutPanel tableConfig;
        private System.Windows.Forms.GroupBox gbConfigViewer;
        private System.Windows.Forms.GroupBox gbConfigTarget;
        private System.Windows.Forms.TableLayoutPanel tableConfigTarget;
        private System.Windows.Forms.TextBox tbFormat;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.CheckBox chkTarget;
        private System.ComponentModel.BackgroundWorker bgwRead;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchEntryBrowser;
        private System.Windows.Forms.ToolStripSeparator tssAlarm1;
        private System.Windows.Forms.ToolStripSeparator tssAlarm2;
    }
}
