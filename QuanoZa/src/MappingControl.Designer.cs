namespace QuanoZa
{
    partial class MappingControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TD.SandDock.DockContainer dcRead;
            TD.SandDock.DockingRules dockingRules1 = new TD.SandDock.DockingRules();
            System.Windows.Forms.SplitContainer scRead;
            System.Windows.Forms.Label lblDesc;
            TD.SandDock.DockContainer dcConfig;
            TD.SandDock.DockingRules dockingRules2 = new TD.SandDock.DockingRules();
            dcRead = new TD.SandDock.DockContainer();
            this.dwRead = new TD.SandDock.DockableWindow();
            this.tableRead = new System.Windows.Forms.TableLayoutPanel();
            this.chkReadVirtOnly = new System.Windows.Forms.CheckBox();
            scRead = new System.Windows.Forms.SplitContainer();
            this.lvMem = new ListViewEx.ListViewEx();
            this.colMemRead = new System.Windows.Forms.ColumnHeader();
            this.colMemDescRead = new System.Windows.Forms.ColumnHeader();
            this.ctxRead = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnReadNew = new System.Windows.Forms.ToolStripMenuItem();
            this.readSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReadRename = new System.Windows.Forms.ToolStripMenuItem();
            this.readSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReadDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lvObj = new ListViewEx.ListViewEx();
            this.colObjRead = new System.Windows.Forms.ColumnHeader();
            this.colObjDescRead = new System.Windows.Forms.ColumnHeader();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.chkReadMem = new System.Windows.Forms.CheckBox();
            lblDesc = new System.Windows.Forms.Label();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkReadUnmap = new System.Windows.Forms.CheckBox();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.gbMap = new System.Windows.Forms.GroupBox();
            this.dcEdit = new TD.SandDock.DocumentContainer();
            dcConfig = new TD.SandDock.DockContainer();
            this.dwFiles = new TD.SandDock.DockableWindow();
            this.tableFiles = new System.Windows.Forms.TableLayoutPanel();
            this.lvFiles = new ListViewEx.ListViewEx();
            this.colDescConf = new System.Windows.Forms.ColumnHeader();
            this.colFileConf = new System.Windows.Forms.ColumnHeader();
            this.colTimeConf = new System.Windows.Forms.ColumnHeader();
            this.colLocConf = new System.Windows.Forms.ColumnHeader();
            this.colTypeConf = new System.Windows.Forms.ColumnHeader();
            this.ctxFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnNewComChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewComChannelP2P = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewComChannelModbusSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.btnConfNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepConf0 = new System.Windows.Forms.ToolStripSeparator();
            this.btnConfEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepConf1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnConfCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnConfRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepConf2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnConfDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepConf3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConfRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepConf6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConfImportExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfImportExt = new System.Windows.Forms.ToolStripMenuItem();
            this.sepConf1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConfImportInt = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfImportOEM = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfImportSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfImportSnippet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSepConf5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConfProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGen = new System.Windows.Forms.Button();
            this.ckbMember = new System.Windows.Forms.CheckBox();
            this.cbxMemFiles = new System.Windows.Forms.ComboBox();
            this.ctxMemFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnMemFilesEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMemFilesNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMemFilesDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.dwGlobalText = new TD.SandDock.DockableWindow();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxDocMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnSaveTab = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCloseOtherTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCloseAllTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.sep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFloatTab = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDockTab = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.dlgImport = new System.Windows.Forms.OpenFileDialog();
            this.dlgExport = new System.Windows.Forms.SaveFileDialog();
            dcRead.SuspendLayout();
            this.dwRead.SuspendLayout();
            this.tableRead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scRead)).BeginInit();
            scRead.Panel1.SuspendLayout();
            scRead.Panel2.SuspendLayout();
            scRead.SuspendLayout();
            this.ctxRead.SuspendLayout();
            this.gbMap.SuspendLayout();
            dcConfig.SuspendLayout();
            this.dwFiles.SuspendLayout();
            this.tableFiles.SuspendLayout();
            this.ctxFiles.SuspendLayout();
            this.ctxMemFiles.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.ctxDocMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dcRead
            // 
            dcRead.ContentSize = 290;
            dcRead.Controls.Add(this.dwRead);
            dcRead.Dock = System.Windows.Forms.DockStyle.Left;
            this.helpProvider.SetHelpKeyword(dcRead, "");
            this.helpProvider.SetHelpString(dcRead, "");
            dcRead.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                        this.dwRead}, this.dwRead)});
            dcRead.Location = new System.Drawing.Point(6, 19);
            dcRead.Manager = this.sandDockManager;
            dcRead.Name = "dcRead";
            dcRead.Size = new System.Drawing.Size(294, 455);
            dcRead.TabIndex = 0;
            // 
            // dwRead
            // 
            this.dwRead.AllowClose = false;
            this.dwRead.BorderStyle = TD.SandDock.Rendering.BorderStyle.RaisedThin;
            this.dwRead.Controls.Add(this.tableRead);
            dockingRules1.AllowDockBottom = false;
            dockingRules1.AllowDockLeft = true;
            dockingRules1.AllowDockRight = true;
            dockingRules1.AllowDockTop = false;
            dockingRules1.AllowFloat = true;
            dockingRules1.AllowTab = false;
            this.dwRead.DockingRules = dockingRules1;
            this.dwRead.Guid = new System.Guid("0a6fd258-cdb4-40bd-8dcb-1644efab8d91");
            this.helpProvider.SetHelpKeyword(this.dwRead, "");
            this.helpProvider.SetHelpString(this.dwRead, "");
            this.dwRead.Location = new System.Drawing.Point(0, 18);
            this.dwRead.Name = "dwRead";
            this.dwRead.Size = new System.Drawing.Size(290, 413);
            this.dwRead.TabImage = global::QuanoZa.Properties.Resources.LanguageSupportRead16x16;
            this.dwRead.TabIndex = 0;
            this.dwRead.TabText = "Read";
            this.dwRead.Text = "Read Mapping";
            this.dwRead.ToolTipText = "Read Mapping";
            this.dwRead.AutoHidePopupOpened += new System.EventHandler(this.dwRead_AutoHidePopupOpened);
            // 
            // tableRead
            // 
            this.tableRead.ColumnCount = 3;
            this.tableRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableRead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableRead.Controls.Add(this.chkReadVirtOnly, 0, 2);
            this.tableRead.Controls.Add(scRead, 0, 5);
            this.tableRead.Controls.Add(this.txtDesc, 0, 1);
            this.tableRead.Controls.Add(this.chkReadMem, 0, 3);
            this.tableRead.Controls.Add(lblDesc, 0, 0);
            this.tableRead.Controls.Add(this.btnRead, 0, 6);
            this.tableRead.Controls.Add(this.btnCancel, 2, 6);
            this.tableRead.Controls.Add(this.lblInfo, 0, 7);
            this.tableRead.Controls.Add(this.chkReadUnmap, 0, 4);
            this.tableRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableRead, "");
            this.helpProvider.SetHelpString(this.tableRead, "");
            this.tableRead.Location = new System.Drawing.Point(2, 2);
            this.tableRead.Name = "tableRead";
            this.tableRead.Padding = new System.Windows.Forms.Padding(5);
            this.tableRead.RowCount = 8;
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableRead.Size = new System.Drawing.Size(286, 409);
            this.tableRead.TabIndex = 0;
            // 
            // chkReadVirtOnly
            // 
            this.chkReadVirtOnly.AutoSize = true;
            this.tableRead.SetColumnSpan(this.chkReadVirtOnly, 3);
            this.chkReadVirtOnly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.chkReadVirtOnly, "");
            this.helpProvider.SetHelpString(this.chkReadVirtOnly, "");
            this.chkReadVirtOnly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkReadVirtOnly.Location = new System.Drawing.Point(10, 57);
            this.chkReadVirtOnly.Margin = new System.Windows.Forms.Padding(5, 3, 0, 1);
            this.chkReadVirtOnly.Name = "chkReadVirtOnly";
            this.chkReadVirtOnly.Size = new System.Drawing.Size(271, 17);
            this.chkReadVirtOnly.TabIndex = 2;
            this.chkReadVirtOnly.Text = "Read only virtual members and objects";
            this.chkReadVirtOnly.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkReadVirtOnly.UseVisualStyleBackColor = true;
            this.chkReadVirtOnly.CheckedChanged += new System.EventHandler(this.cbReadVirtOnly_CheckedChanged);
            // 
            // scRead
            // 
            this.tableRead.SetColumnSpan(scRead, 3);
            scRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(scRead, "");
            this.helpProvider.SetHelpString(scRead, "");
            scRead.Location = new System.Drawing.Point(8, 118);
            scRead.Name = "scRead";
            scRead.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scRead.Panel1
            // 
            scRead.Panel1.Controls.Add(this.lvMem);
            this.helpProvider.SetHelpKeyword(scRead.Panel1, "");
            this.helpProvider.SetHelpString(scRead.Panel1, "");
            // 
            // scRead.Panel2
            // 
            scRead.Panel2.Controls.Add(this.lvObj);
            this.helpProvider.SetHelpKeyword(scRead.Panel2, "");
            this.helpProvider.SetHelpString(scRead.Panel2, "");
            scRead.Size = new System.Drawing.Size(270, 228);
            scRead.SplitterDistance = 129;
            scRead.TabIndex = 12;
            // 
            // lvMem
            // 
            this.lvMem.AllowColumnReorder = true;
            this.lvMem.CheckBoxes = true;
            this.lvMem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMemRead,
            this.colMemDescRead});
            this.lvMem.ColumnWidths = "64,167";
            this.lvMem.ContextMenuStrip = this.ctxRead;
            this.lvMem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMem.DoubleClickActivation = true;
            this.lvMem.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvMem, "");
            this.helpProvider.SetHelpString(this.lvMem, "");
            this.lvMem.Location = new System.Drawing.Point(0, 0);
            this.lvMem.Name = "lvMem";
            this.lvMem.Size = new System.Drawing.Size(270, 129);
            this.lvMem.SortableColumns = null;
            this.lvMem.TabIndex = 0;
            this.lvMem.UseCompatibleStateImageBehavior = false;
            this.lvMem.View = System.Windows.Forms.View.Details;
            this.lvMem.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvMem_SubItemBeginEditing);
            this.lvMem.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvMem_SubItemEndEditing);
            this.lvMem.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvMem_ItemCheck);
            this.lvMem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvMem_KeyDown);
            this.lvMem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvMem_MouseDown);
            // 
            // colMemRead
            // 
            this.colMemRead.Text = "Member ID";
            this.colMemRead.Width = 64;
            // 
            // colMemDescRead
            // 
            this.colMemDescRead.Text = "Description";
            this.colMemDescRead.Width = 167;
            // 
            // ctxRead
            // 
            this.helpProvider.SetHelpKeyword(this.ctxRead, "");
            this.helpProvider.SetHelpString(this.ctxRead, "");
            this.ctxRead.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnReadNew,
            this.readSeparator1,
            this.btnReadRename,
            this.readSeparator2,
            this.btnReadDelete});
            this.ctxRead.Name = "ctxMenu";
            this.ctxRead.Size = new System.Drawing.Size(137, 82);
            this.ctxRead.Opening += new System.ComponentModel.CancelEventHandler(this.ctxRead_Opening);
            // 
            // btnReadNew
            // 
            this.btnReadNew.Name = "btnReadNew";
            this.btnReadNew.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.btnReadNew.Size = new System.Drawing.Size(136, 22);
            this.btnReadNew.Text = "New";
            this.btnReadNew.ToolTipText = "Create new virtual member id";
            this.btnReadNew.Click += new System.EventHandler(this.btnReadNew_Click);
            // 
            // readSeparator1
            // 
            this.readSeparator1.Name = "readSeparator1";
            this.readSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // btnReadRename
            // 
            this.btnReadRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.btnReadRename.Name = "btnReadRename";
            this.btnReadRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.btnReadRename.Size = new System.Drawing.Size(136, 22);
            this.btnReadRename.Text = "Rename";
            this.btnReadRename.ToolTipText = "Rename description of virtual member";
            this.btnReadRename.Click += new System.EventHandler(this.btnReadRename_Click);
            // 
            // readSeparator2
            // 
            this.readSeparator2.Name = "readSeparator2";
            this.readSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // btnReadDelete
            // 
            this.btnReadDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.btnReadDelete.Name = "btnReadDelete";
            this.btnReadDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnReadDelete.Size = new System.Drawing.Size(136, 22);
            this.btnReadDelete.Text = "Delete";
            this.btnReadDelete.ToolTipText = "Delete virtual member";
            this.btnReadDelete.Click += new System.EventHandler(this.btnReadDelete_Click);
            // 
            // lvObj
            // 
            this.lvObj.AllowColumnReorder = true;
            this.lvObj.CheckBoxes = true;
            this.lvObj.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colObjRead,
            this.colObjDescRead});
            this.lvObj.ColumnWidths = "86,167";
            this.lvObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvObj.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvObj, "");
            this.helpProvider.SetHelpString(this.lvObj, "");
            this.lvObj.Location = new System.Drawing.Point(0, 0);
            this.lvObj.Name = "lvObj";
            this.lvObj.Size = new System.Drawing.Size(270, 95);
            this.lvObj.SortableColumns = null;
            this.lvObj.TabIndex = 0;
            this.lvObj.UseCompatibleStateImageBehavior = false;
            this.lvObj.View = System.Windows.Forms.View.Details;
            this.lvObj.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvObj_ItemCheck);
            this.lvObj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvObj_KeyDown);
            this.lvObj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvObj_MouseDown);
            // 
            // colObjRead
            // 
            this.colObjRead.Text = "Object ID";
            this.colObjRead.Width = 86;
            // 
            // colObjDescRead
            // 
            this.colObjDescRead.Text = "Description";
            this.colObjDescRead.Width = 167;
            // 
            // txtDesc
            // 
            this.tableRead.SetColumnSpan(this.txtDesc, 3);
            this.txtDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.txtDesc, "");
            this.helpProvider.SetHelpString(this.txtDesc, "");
            this.txtDesc.Location = new System.Drawing.Point(8, 31);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(270, 20);
            this.txtDesc.TabIndex = 1;
            this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
            // 
            // chkReadMem
            // 
            this.chkReadMem.AutoSize = true;
            this.tableRead.SetColumnSpan(this.chkReadMem, 3);
            this.helpProvider.SetHelpKeyword(this.chkReadMem, "");
            this.helpProvider.SetHelpString(this.chkReadMem, "");
            this.chkReadMem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkReadMem.Location = new System.Drawing.Point(10, 76);
            this.chkReadMem.Margin = new System.Windows.Forms.Padding(5, 1, 0, 1);
            this.chkReadMem.Name = "chkReadMem";
            this.chkReadMem.Size = new System.Drawing.Size(126, 17);
            this.chkReadMem.TabIndex = 3;
            this.chkReadMem.Text = "Read member names";
            this.chkReadMem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkReadMem.UseVisualStyleBackColor = true;
            this.chkReadMem.CheckedChanged += new System.EventHandler(this.cbReadMem_CheckedChanged);
            // 
            // lblDesc
            // 
            lblDesc.AutoSize = true;
            this.tableRead.SetColumnSpan(lblDesc, 3);
            lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(lblDesc, "");
            this.helpProvider.SetHelpString(lblDesc, "");
            lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblDesc.Location = new System.Drawing.Point(8, 5);
            lblDesc.Name = "lblDesc";
            lblDesc.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
            lblDesc.Size = new System.Drawing.Size(270, 23);
            lblDesc.TabIndex = 0;
            lblDesc.Text = "Description:";
            lblDesc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnRead
            // 
            this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpKeyword(this.btnRead, "");
            this.helpProvider.SetHelpString(this.btnRead, "");
            this.btnRead.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRead.Location = new System.Drawing.Point(10, 354);
            this.btnRead.Margin = new System.Windows.Forms.Padding(5);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(67, 22);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "&Read...";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpKeyword(this.btnCancel, "");
            this.helpProvider.SetHelpString(this.btnCancel, "");
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(202, 354);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 22);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblInfo, "");
            this.helpProvider.SetHelpString(this.lblInfo, "");
            this.lblInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInfo.Location = new System.Drawing.Point(10, 386);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(5);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(67, 13);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "Infotext";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkReadUnmap
            // 
            this.chkReadUnmap.AutoSize = true;
            this.tableRead.SetColumnSpan(this.chkReadUnmap, 3);
            this.chkReadUnmap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.chkReadUnmap, "");
            this.helpProvider.SetHelpString(this.chkReadUnmap, "");
            this.chkReadUnmap.Location = new System.Drawing.Point(10, 95);
            this.chkReadUnmap.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.chkReadUnmap.Name = "chkReadUnmap";
            this.chkReadUnmap.Size = new System.Drawing.Size(271, 17);
            this.chkReadUnmap.TabIndex = 13;
            this.chkReadUnmap.Text = "Read only unmapped objects";
            this.chkReadUnmap.UseVisualStyleBackColor = true;
            this.chkReadUnmap.CheckedChanged += new System.EventHandler(this.chkReadUnmap_CheckedChanged);
            // 
            // sandDockManager
            // 
            this.sandDockManager.AllowKeyboardNavigation = false;
            this.sandDockManager.DockSystemContainer = this.gbMap;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            this.sandDockManager.DockControlClosing += new TD.SandDock.DockControlClosingEventHandler(this.sandDockManager_DockControlClosing);
            this.sandDockManager.ShowActiveFilesList += new TD.SandDock.ActiveFilesListEventHandler(this.sandDockManager_ShowActiveFilesList);
            // 
            // gbMap
            // 
            this.gbMap.Controls.Add(this.dcEdit);
            this.gbMap.Controls.Add(dcConfig);
            this.gbMap.Controls.Add(dcRead);
            this.gbMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbMap, "");
            this.helpProvider.SetHelpString(this.gbMap, "");
            this.gbMap.Location = new System.Drawing.Point(0, 0);
            this.gbMap.Name = "gbMap";
            this.gbMap.Padding = new System.Windows.Forms.Padding(6);
            this.gbMap.Size = new System.Drawing.Size(819, 480);
            this.gbMap.TabIndex = 2;
            this.gbMap.TabStop = false;
            this.gbMap.Text = "Mapping Support";
            // 
            // dcEdit
            // 
            this.dcEdit.ContentSize = 200;
            this.helpProvider.SetHelpKeyword(this.dcEdit, "");
            this.helpProvider.SetHelpString(this.dcEdit, "");
            this.dcEdit.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[0]);
            this.dcEdit.Location = new System.Drawing.Point(300, 19);
            this.dcEdit.Manager = this.sandDockManager;
            this.dcEdit.Name = "dcEdit";
            this.dcEdit.Size = new System.Drawing.Size(513, 218);
            this.dcEdit.TabIndex = 5;
            // 
            // dcConfig
            // 
            dcConfig.ContentSize = 233;
            dcConfig.Controls.Add(this.dwFiles);
            dcConfig.Controls.Add(this.dwGlobalText);
            dcConfig.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpProvider.SetHelpKeyword(dcConfig, "");
            this.helpProvider.SetHelpString(dcConfig, "");
            dcConfig.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(250F, 400F), new TD.SandDock.DockControl[] {
                        this.dwFiles,
                        this.dwGlobalText}, this.dwFiles)});
            dcConfig.Location = new System.Drawing.Point(300, 237);
            dcConfig.Manager = this.sandDockManager;
            dcConfig.Name = "dcConfig";
            dcConfig.Size = new System.Drawing.Size(513, 237);
            dcConfig.TabIndex = 3;
            // 
            // dwFiles
            // 
            this.dwFiles.AllowClose = false;
            this.dwFiles.AllowKeyboardFocus = true;
            this.dwFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dwFiles.BorderStyle = TD.SandDock.Rendering.BorderStyle.RaisedThin;
            this.dwFiles.Controls.Add(this.tableFiles);
            dockingRules2.AllowDockBottom = true;
            dockingRules2.AllowDockLeft = false;
            dockingRules2.AllowDockRight = false;
            dockingRules2.AllowDockTop = true;
            dockingRules2.AllowFloat = true;
            dockingRules2.AllowTab = false;
            this.dwFiles.DockingRules = dockingRules2;
            this.dwFiles.FloatingSize = new System.Drawing.Size(400, 250);
            this.dwFiles.Guid = new System.Guid("ae754868-a421-4a45-b8e4-5fa74c17568b");
            this.helpProvider.SetHelpKeyword(this.dwFiles, "");
            this.helpProvider.SetHelpString(this.dwFiles, "");
            this.dwFiles.Location = new System.Drawing.Point(0, 22);
            this.dwFiles.Name = "dwFiles";
            this.dwFiles.Size = new System.Drawing.Size(513, 191);
            this.dwFiles.TabImage = global::QuanoZa.Properties.Resources.LanguageSupportConfiguration16x16;
            this.dwFiles.TabIndex = 0;
            this.dwFiles.TabText = "Files";
            this.dwFiles.Text = "Files for Mapping";
            this.dwFiles.ToolTipText = "Files for Mapping";
            // 
            // tableFiles
            // 
            this.tableFiles.ColumnCount = 4;
            this.tableFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableFiles.Controls.Add(this.lvFiles, 0, 0);
            this.tableFiles.Controls.Add(this.btnGen, 0, 1);
            this.tableFiles.Controls.Add(this.ckbMember, 2, 1);
            this.tableFiles.Controls.Add(this.cbxMemFiles, 3, 1);
            this.tableFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableFiles, "");
            this.helpProvider.SetHelpString(this.tableFiles, "");
            this.tableFiles.Location = new System.Drawing.Point(2, 2);
            this.tableFiles.Name = "tableFiles";
            this.tableFiles.RowCount = 2;
            this.tableFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableFiles.Size = new System.Drawing.Size(509, 187);
            this.tableFiles.TabIndex = 5;
            // 
            // lvFiles
            // 
            this.lvFiles.AllowColumnReorder = true;
            this.lvFiles.CheckBoxes = true;
            this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescConf,
            this.colFileConf,
            this.colTimeConf,
            this.colLocConf,
            this.colTypeConf});
            this.tableFiles.SetColumnSpan(this.lvFiles, 4);
            this.lvFiles.ColumnWidths = "150,100,100,60,60";
            this.lvFiles.ContextMenuStrip = this.ctxFiles;
            this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvFiles, "");
            this.helpProvider.SetHelpString(this.lvFiles, "");
            this.lvFiles.Location = new System.Drawing.Point(3, 3);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(503, 152);
            this.lvFiles.SortableColumns = new int[] {
        0,
        1,
        2,
        3,
        4};
            this.lvFiles.TabIndex = 4;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            this.lvFiles.SubItemClicked += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvConf_SubItemClicked);
            this.lvFiles.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvConf_SubItemBeginEditing);
            this.lvFiles.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvConf_SubItemEndEditing);
            this.lvFiles.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvConf_ColumnWidthChanged);
            this.lvFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvConf_ItemCheck);
            this.lvFiles.SelectedIndexChanged += new System.EventHandler(this.lvConf_SelectedIndexChanged);
            this.lvFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvFiles_KeyDown);
            this.lvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvConf_MouseDown);
            // 
            // colDescConf
            // 
            this.colDescConf.Text = "Description";
            this.colDescConf.Width = 150;
            // 
            // colFileConf
            // 
            this.colFileConf.Text = "File";
            this.colFileConf.Width = 100;
            // 
            // colTimeConf
            // 
            this.colTimeConf.Text = "Time";
            this.colTimeConf.Width = 100;
            // 
            // colLocConf
            // 
            this.colLocConf.Text = "Location";
            // 
            // colTypeConf
            // 
            this.colTypeConf.Text = "Type";
            // 
            // ctxFiles
            // 
            this.helpProvider.SetHelpKeyword(this.ctxFiles, "");
            this.helpProvider.SetHelpString(this.ctxFiles, "");
            this.ctxFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewComChannel,
            this.btnConfNew,
            this.mnuSepConf0,
            this.btnConfEdit,
            this.mnuSepConf1,
            this.btnConfCopy,
            this.btnConfRename,
            this.mnuSepConf2,
            this.btnConfDelete,
            this.mnuSepConf3,
            this.mnuConfRefresh,
            this.mnuSepConf6,
            this.mnuConfImportExport,
            this.mnuSepConf5,
            this.mnuConfProperties,
            this.mnuArrange});
            this.ctxFiles.Name = "ctxMenu";
            this.ctxFiles.Size = new System.Drawing.Size(206, 282);
            this.ctxFiles.Opening += new System.ComponentModel.CancelEventHandler(this.ctxConf_Opening);
            // 
            // btnNewComChannel
            // 
            this.btnNewComChannel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewComChannelP2P,
            this.btnNewComChannelModbusSlave});
            this.btnNewComChannel.Name = "btnNewComChannel";
            this.btnNewComChannel.Size = new System.Drawing.Size(205, 22);
            this.btnNewComChannel.Text = "New COM channel";
            this.btnNewComChannel.ToolTipText = "Create new COM channel mapping file";
            // 
            // btnNewComChannelP2P
            // 
            this.btnNewComChannelP2P.Name = "btnNewComChannelP2P";
            this.btnNewComChannelP2P.Size = new System.Drawing.Size(159, 22);
            this.btnNewComChannelP2P.Text = MappingFileP2PFormat;
            this.btnNewComChannelP2P.ToolTipText = "Create new mapping file for Konnex LTE";
            this.btnNewComChannelP2P.Click += new System.EventHandler(this.btnNewComChannelP2P_Click);
            // 
            // btnNewComChannelModbusSlave
            // 
            this.btnNewComChannelModbusSlave.Name = "btnNewComChannelModbusSlave";
            this.btnNewComChannelModbusSlave.Size = new System.Drawing.Size(159, 22);
            this.btnNewComChannelModbusSlave.Text = MappingFileModbusFormat;
            this.btnNewComChannelModbusSlave.Click += new System.EventHandler(this.btnNewComChannelModbusSlave_Click);
            // 
            // btnConfNew
            // 
            this.btnConfNew.Name = "btnConfNew";
            this.btnConfNew.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.btnConfNew.Size = new System.Drawing.Size(205, 22);
            this.btnConfNew.Text = "New &Mapping";
            this.btnConfNew.ToolTipText = "Create new mapping file";
            this.btnConfNew.Click += new System.EventHandler(this.btnConfNew_Click);
            // 
            // mnuSepConf0
            // 
            this.mnuSepConf0.Name = "mnuSepConf0";
            this.mnuSepConf0.Size = new System.Drawing.Size(202, 6);
            // 
            // btnConfEdit
            // 
            this.btnConfEdit.Name = "btnConfEdit";
            this.btnConfEdit.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.btnConfEdit.Size = new System.Drawing.Size(205, 22);
            this.btnConfEdit.Text = "&Edit";
            this.btnConfEdit.ToolTipText = "Edit mapping file";
            this.btnConfEdit.Click += new System.EventHandler(this.btnConfEdit_Click);
            // 
            // mnuSepConf1
            // 
            this.mnuSepConf1.Name = "mnuSepConf1";
            this.mnuSepConf1.Size = new System.Drawing.Size(202, 6);
            // 
            // btnConfCopy
            // 
            this.btnConfCopy.Image = global::QuanoZa.Properties.Resources.CopyFile16x16;
            this.btnConfCopy.Name = "btnConfCopy";
            this.btnConfCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.btnConfCopy.Size = new System.Drawing.Size(205, 22);
            this.btnConfCopy.Text = "&Copy";
            this.btnConfCopy.ToolTipText = "Copy mapping file";
            this.btnConfCopy.Click += new System.EventHandler(this.btnConfCopy_Click);
            // 
            // btnConfRename
            // 
            this.btnConfRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.btnConfRename.Name = "btnConfRename";
            this.btnConfRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.btnConfRename.Size = new System.Drawing.Size(205, 22);
            this.btnConfRename.Text = "&Rename";
            this.btnConfRename.ToolTipText = "Rename mapping description";
            this.btnConfRename.Click += new System.EventHandler(this.btnConfRename_Click);
            // 
            // mnuSepConf2
            // 
            this.mnuSepConf2.Name = "mnuSepConf2";
            this.mnuSepConf2.Size = new System.Drawing.Size(202, 6);
            // 
            // btnConfDelete
            // 
            this.btnConfDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.btnConfDelete.Name = "btnConfDelete";
            this.btnConfDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnConfDelete.Size = new System.Drawing.Size(205, 22);
            this.btnConfDelete.Text = "&Delete";
            this.btnConfDelete.ToolTipText = "Delete current mapping entry";
            this.btnConfDelete.Click += new System.EventHandler(this.btnConfDelete_Click);
            // 
            // mnuSepConf3
            // 
            this.mnuSepConf3.Name = "mnuSepConf3";
            this.mnuSepConf3.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuConfRefresh
            // 
            this.mnuConfRefresh.Image = global::QuanoZa.Properties.Resources.Refresh16x16;
            this.mnuConfRefresh.Name = "mnuConfRefresh";
            this.mnuConfRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuConfRefresh.Size = new System.Drawing.Size(205, 22);
            this.mnuConfRefresh.Text = "Refresh";
            this.mnuConfRefresh.ToolTipText = "Update selected mapping file";
            this.mnuConfRefresh.Click += new System.EventHandler(this.mnuConfRefresh_Click);
            // 
            // mnuSepConf6
            // 
            this.mnuSepConf6.Name = "mnuSepConf6";
            this.mnuSepConf6.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuConfImportExport
            // 
            this.mnuConfImportExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfExport,
            this.mnuConfImportExt,
            this.sepConf1,
            this.mnuConfImportInt,
            this.mnuConfImportOEM,
            this.mnuConfImportSystem,
            this.mnuConfImportSnippet});
            this.mnuConfImportExport.Name = "mnuConfImportExport";
            this.mnuConfImportExport.Size = new System.Drawing.Size(205, 22);
            this.mnuConfImportExport.Text = "Import and Export";
            this.mnuConfImportExport.ToolTipText = "Import or export mapping file";
            this.mnuConfImportExport.DropDownOpening += new System.EventHandler(this.mnuConfImportExport_DropDownOpening);
            // 
            // mnuConfExport
            // 
            this.mnuConfExport.Name = "mnuConfExport";
            this.mnuConfExport.Size = new System.Drawing.Size(180, 22);
            this.mnuConfExport.Text = "Export...";
            this.mnuConfExport.ToolTipText = "Exports file to external folder";
            this.mnuConfExport.Click += new System.EventHandler(this.mnuConfExport_Click);
            // 
            // mnuConfImportExt
            // 
            this.mnuConfImportExt.Name = "mnuConfImportExt";
            this.mnuConfImportExt.Size = new System.Drawing.Size(180, 22);
            this.mnuConfImportExt.Text = "Import...";
            this.mnuConfImportExt.ToolTipText = "Import file from external folder";
            this.mnuConfImportExt.Click += new System.EventHandler(this.mnuConfImportExt_Click);
            // 
            // sepConf1
            // 
            this.sepConf1.Name = "sepConf1";
            this.sepConf1.Size = new System.Drawing.Size(177, 6);
            // 
            // mnuConfImportInt
            // 
            this.mnuConfImportInt.Image = global::QuanoZa.Properties.Resources.LanguageSupportImport16x16;
            this.mnuConfImportInt.Name = "mnuConfImportInt";
            this.mnuConfImportInt.Size = new System.Drawing.Size(180, 22);
            this.mnuConfImportInt.Text = "&Import";
            this.mnuConfImportInt.ToolTipText = "Imports file from project";
            this.mnuConfImportInt.Click += new System.EventHandler(this.mnuConfImportInt_Click);
            // 
            // mnuConfImportOEM
            // 
            this.mnuConfImportOEM.Name = "mnuConfImportOEM";
            this.mnuConfImportOEM.Size = new System.Drawing.Size(180, 22);
            this.mnuConfImportOEM.Text = "Import from OEM";
            this.mnuConfImportOEM.ToolTipText = "Imports file from OEM project";
            this.mnuConfImportOEM.Click += new System.EventHandler(this.mnuConfImportOEM_Click);
            // 
            // mnuConfImportSystem
            // 
            this.mnuConfImportSystem.Name = "mnuConfImportSystem";
            this.mnuConfImportSystem.Size = new System.Drawing.Size(180, 22);
            this.mnuConfImportSystem.Text = "Import from System";
            this.mnuConfImportSystem.Click += new System.EventHandler(this.mnuConfImportSystem_Click);
            // 
            // mnuConfImportSnippet
            // 
            this.mnuConfImportSnippet.Image = global::QuanoZa.Properties.Resources.ImportCSVFile16x16;
            this.mnuConfImportSnippet.Name = "mnuConfImportSnippet";
            this.mnuConfImportSnippet.Size = new System.Drawing.Size(180, 22);
            this.mnuConfImportSnippet.Text = "Import Snippet";
            this.mnuConfImportSnippet.ToolTipText = "Imports file from SAPRO";
            this.mnuConfImportSnippet.Click += new System.EventHandler(this.mnuConfImportSnippet_Click);
            // 
            // mnuSepConf5
            // 
            this.mnuSepConf5.Name = "mnuSepConf5";
            this.mnuSepConf5.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuConfProperties
            // 
            this.mnuConfProperties.Name = "mnuConfProperties";
            this.mnuConfProperties.Size = new System.Drawing.Size(205, 22);
            this.mnuConfProperties.Text = "Properties";
            this.mnuConfProperties.ToolTipText = "Show the properties dialog of the selected mapping";
            this.mnuConfProperties.Click += new System.EventHandler(this.mnuConfProperties_Click);
            // 
            // mnuArrange
            // 
            this.mnuArrange.Image = global::QuanoZa.Properties.Resources.ArrangeWindow16x16;
            this.mnuArrange.Name = "mnuArrange";
            this.mnuArrange.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt;
            this.mnuArrange.Size = new System.Drawing.Size(205, 22);
            this.mnuArrange.Text = "&Arrange Columns";
            this.mnuArrange.ToolTipText = "Arrange Columns to content";
            this.mnuArrange.Click += new System.EventHandler(this.mnuArrange_Click);
            // 
            // btnGen
            // 
            this.helpProvider.SetHelpKeyword(this.btnGen, "");
            this.helpProvider.SetHelpString(this.btnGen, "");
            this.btnGen.Image = global::QuanoZa.Properties.Resources.HMIGenerate16x16;
            this.btnGen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGen.Location = new System.Drawing.Point(3, 161);
            this.btnGen.Name = "btnGen";
            this.btnGen.Size = new System.Drawing.Size(75, 23);
            this.btnGen.TabIndex = 5;
            this.btnGen.Text = "Generate";
            this.btnGen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGen.UseVisualStyleBackColor = true;
            this.btnGen.Click += new System.EventHandler(this.btnGen_Click);
            // 
            // ckbMember
            // 
            this.ckbMember.AutoSize = true;
            this.ckbMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.ckbMember, "");
            this.helpProvider.SetHelpString(this.ckbMember, "");
            this.ckbMember.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbMember.Location = new System.Drawing.Point(123, 161);
            this.ckbMember.Name = "ckbMember";
            this.ckbMember.Size = new System.Drawing.Size(157, 23);
            this.ckbMember.TabIndex = 8;
            this.ckbMember.Text = "Use member names support";
            this.ckbMember.UseVisualStyleBackColor = true;
            this.ckbMember.CheckedChanged += new System.EventHandler(this.ckbMember_CheckedChanged);
            // 
            // cbxMemFiles
            // 
            this.cbxMemFiles.ContextMenuStrip = this.ctxMemFiles;
            this.cbxMemFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxMemFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMemFiles.Enabled = false;
            this.cbxMemFiles.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxMemFiles, "");
            this.helpProvider.SetHelpString(this.cbxMemFiles, "");
            this.cbxMemFiles.Location = new System.Drawing.Point(286, 161);
            this.cbxMemFiles.Name = "cbxMemFiles";
            this.cbxMemFiles.Size = new System.Drawing.Size(220, 21);
            this.cbxMemFiles.TabIndex = 9;
            this.cbxMemFiles.SelectedIndexChanged += new System.EventHandler(this.cbxMemFiles_SelectedIndexChanged);
            this.cbxMemFiles.TextChanged += new System.EventHandler(this.cbxMemFiles_TextChanged);
            // 
            // ctxMemFiles
            // 
            this.helpProvider.SetHelpKeyword(this.ctxMemFiles, "");
            this.helpProvider.SetHelpString(this.ctxMemFiles, "");
            this.ctxMemFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMemFilesEdit,
            this.mnuMemSep0,
            this.btnMemFilesNew,
            this.mnuMemSep1,
            this.btnMemFilesDelete});
            this.ctxMemFiles.Name = "ctxMemFiles";
            this.ctxMemFiles.Size = new System.Drawing.Size(132, 82);
            this.ctxMemFiles.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMemFiles_Opening);
            // 
            // btnMemFilesEdit
            // 
            this.btnMemFilesEdit.Name = "btnMemFilesEdit";
            this.btnMemFilesEdit.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.btnMemFilesEdit.Size = new System.Drawing.Size(131, 22);
            this.btnMemFilesEdit.Text = "Edit";
            this.btnMemFilesEdit.ToolTipText = "Edit selected member file";
            this.btnMemFilesEdit.Click += new System.EventHandler(this.btnMemFilesEdit_Click);
            // 
            // mnuMemSep0
            // 
            this.mnuMemSep0.Name = "mnuMemSep0";
            this.mnuMemSep0.Size = new System.Drawing.Size(128, 6);
            // 
            // btnMemFilesNew
            // 
            this.btnMemFilesNew.Image = global::QuanoZa.Properties.Resources.New32x32;
            this.btnMemFilesNew.Name = "btnMemFilesNew";
            this.btnMemFilesNew.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.btnMemFilesNew.Size = new System.Drawing.Size(131, 22);
            this.btnMemFilesNew.Text = "New";
            this.btnMemFilesNew.ToolTipText = "Create new member file";
            this.btnMemFilesNew.Click += new System.EventHandler(this.btnMemFilesNew_Click);
            // 
            // mnuMemSep1
            // 
            this.mnuMemSep1.Name = "mnuMemSep1";
            this.mnuMemSep1.Size = new System.Drawing.Size(128, 6);
            // 
            // btnMemFilesDelete
            // 
            this.btnMemFilesDelete.Image = global::QuanoZa.Properties.Resources.Delete32x32;
            this.btnMemFilesDelete.Name = "btnMemFilesDelete";
            this.btnMemFilesDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnMemFilesDelete.Size = new System.Drawing.Size(131, 22);
            this.btnMemFilesDelete.Text = "Delete";
            this.btnMemFilesDelete.ToolTipText = "Delete selected member file";
            this.btnMemFilesDelete.Click += new System.EventHandler(this.btnMemFilesDelete_Click);
            // 
            // dwGlobalText
            // 
            this.dwGlobalText.AllowClose = false;
            this.dwGlobalText.AllowKeyboardFocus = true;
            this.dwGlobalText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dwGlobalText.FloatingSize = new System.Drawing.Size(400, 400);
            this.dwGlobalText.Guid = new System.Guid("2fc9f4fa-376e-4e2c-b330-07239a45e608");
            this.helpProvider.SetHelpKeyword(this.dwGlobalText, "");
            this.helpProvider.SetHelpString(this.dwGlobalText, "");
            this.dwGlobalText.Location = new System.Drawing.Point(0, 0);
            this.dwGlobalText.Name = "dwGlobalText";
            this.dwGlobalText.Size = new System.Drawing.Size(513, 191);
            this.dwGlobalText.TabImage = global::QuanoZa.Properties.Resources.Documentation16x16;
            this.dwGlobalText.TabIndex = 0;
            this.dwGlobalText.TabText = "Text Catalog";
            this.dwGlobalText.Text = "Text Catalog for Mapping";
            this.dwGlobalText.ToolTipText = "Text Catalog for Mapping";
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
            this.ctxWindow.Text = "Dock Window";
            this.ctxWindow.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWindow_Opening);
            // 
            // btnFloat
            // 
            this.btnFloat.Name = "btnFloat";
            this.btnFloat.Size = new System.Drawing.Size(128, 22);
            this.btnFloat.Text = "&Float";
            this.btnFloat.ToolTipText = "Float current window";
            this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
            // 
            // btnDock
            // 
            this.btnDock.Name = "btnDock";
            this.btnDock.Size = new System.Drawing.Size(128, 22);
            this.btnDock.Text = "&Dock";
            this.btnDock.ToolTipText = "Dock current window";
            this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
            // 
            // btnAutoHide
            // 
            this.btnAutoHide.Name = "btnAutoHide";
            this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
            this.btnAutoHide.Text = "&Auto Hide";
            this.btnAutoHide.ToolTipText = "Allow window to collapse";
            this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
            // 
            // ctxDocMenu
            // 
            this.helpProvider.SetHelpKeyword(this.ctxDocMenu, "");
            this.helpProvider.SetHelpString(this.ctxDocMenu, "");
            this.ctxDocMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveTab,
            this.btnCloseTab,
            this.btnCloseOtherTabs,
            this.btnCloseAllTabs,
            this.sep3,
            this.btnFloatTab,
            this.btnDockTab});
            this.ctxDocMenu.Name = "ctxMenue1";
            this.ctxDocMenu.Size = new System.Drawing.Size(167, 142);
            this.ctxDocMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDocMenu_Opening);
            // 
            // btnSaveTab
            // 
            this.btnSaveTab.Image = global::QuanoZa.Properties.Resources.Save16x16;
            this.btnSaveTab.Name = "btnSaveTab";
            this.btnSaveTab.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
            this.btnSaveTab.Size = new System.Drawing.Size(166, 22);
            this.btnSaveTab.Text = "Save";
            this.btnSaveTab.ToolTipText = "Saves current  document";
            this.btnSaveTab.Click += new System.EventHandler(this.btnSaveTab_Click);
            // 
            // btnCloseTab
            // 
            this.btnCloseTab.Name = "btnCloseTab";
            this.btnCloseTab.Size = new System.Drawing.Size(166, 22);
            this.btnCloseTab.Text = "Close";
            this.btnCloseTab.ToolTipText = "Closes the current  document";
            this.btnCloseTab.Click += new System.EventHandler(this.btnCloseTab_Click);
            // 
            // btnCloseOtherTabs
            // 
            this.btnCloseOtherTabs.Name = "btnCloseOtherTabs";
            this.btnCloseOtherTabs.Size = new System.Drawing.Size(166, 22);
            this.btnCloseOtherTabs.Text = "Close All But This";
            this.btnCloseOtherTabs.ToolTipText = "Closes all documents except current document";
            this.btnCloseOtherTabs.Click += new System.EventHandler(this.btnCloseOtherTabs_Click);
            // 
            // btnCloseAllTabs
            // 
            this.btnCloseAllTabs.Name = "btnCloseAllTabs";
            this.btnCloseAllTabs.Size = new System.Drawing.Size(166, 22);
            this.btnCloseAllTabs.Text = "Close All";
            this.btnCloseAllTabs.ToolTipText = "Closes all documents";
            this.btnCloseAllTabs.Click += new System.EventHandler(this.btnCloseAllTabs_Click);
            // 
            // sep3
            // 
            this.sep3.Name = "sep3";
            this.sep3.Size = new System.Drawing.Size(163, 6);
            // 
            // btnFloatTab
            // 
            this.btnFloatTab.Name = "btnFloatTab";
            this.btnFloatTab.Size = new System.Drawing.Size(166, 22);
            this.btnFloatTab.Text = "Float";
            this.btnFloatTab.ToolTipText = "Float current document";
            this.btnFloatTab.Click += new System.EventHandler(this.btnFloatTab_Click);
            // 
            // btnDockTab
            // 
            this.btnDockTab.Name = "btnDockTab";
            this.btnDockTab.Size = new System.Drawing.Size(166, 22);
            this.btnDockTab.Text = "Dock";
            this.btnDockTab.ToolTipText = "Dock current document";
            this.btnDockTab.Click += new System.EventHandler(this.btnDockTab_Click);
            // 
            // dlgImport
            // 
            this.dlgImport.DefaultExt = "csv";
            this.dlgImport.FileName = "ObjLang.csv";
            this.dlgImport.Filter = "Mapping files|*.csv|All Files|*.*";
            this.dlgImport.Title = "Import Mapping File";
            // 
            // dlgExport
            // 
            this.dlgExport.DefaultExt = "csv";
            this.dlgExport.FileName = "ObjLang.csv";
            this.dlgExport.Filter = "Mapping files|*.csv|All Files|*.*";
            this.dlgExport.Title = "Export Mapping File";
            // 
            // MappingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.Controls.Add(this.gbMap);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "MappingControl";
            this.Size = new System.Drawing.Size(819, 480);
            dcRead.ResumeLayout(false);
            this.dwRead.ResumeLayout(false);
            this.tableRead.ResumeLayout(false);
            this.tableRead.PerformLayout();
            scRead.Panel1.ResumeLayout(false);
            scRead.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(scRead)).EndInit();
            scRead.ResumeLayout(false);
            this.ctxRead.ResumeLayout(false);
            this.gbMap.ResumeLayout(false);
            dcConfig.ResumeLayout(false);
            this.dwFiles.ResumeLayout(false);
            this.tableFiles.ResumeLayout(false);
            this.tableFiles.PerformLayout();
            this.ctxFiles.ResumeLayout(false);
            this.ctxMemFiles.ResumeLayout(false);
            this.ctxWindow.ResumeLayout(false);
            this.ctxDocMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
