namespace QuanoZa {
    using System;
    using System.ComponentModel;
    using RainbowComponents;
    using System.Windows.Forms;
    using System.Drawing;

    partial class BrowseControl {

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ToolStripMenuItem btnRename;
        private ToolStripMenuItem btnDelete;
        private ToolStripMenuItem btnDownload;
        private ToolStripMenuItem btnCopyOffline;
        private ToolStripMenuItem btnExport;
        private ToolStripMenuItem btnImport;
        private System.Windows.Forms.ContextMenuStrip ctxParameter;
        private TD.SandDock.SandDockManager sandDockManager;
        private System.Windows.Forms.ContextMenuStrip ctxWindow;
        private System.Windows.Forms.ToolStripMenuItem btnFloat;
        private System.Windows.Forms.ToolStripMenuItem btnDock;
        private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
        private ToolStripMenuItem btnReload;
        private TD.SandDock.DockableWindow dwObjData;
        private ListViewEx.ListViewEx lvFile;
        private System.Windows.Forms.ColumnHeader colDesc;
        private System.Windows.Forms.ColumnHeader colFile;
        private TD.SandDock.DockableWindow dwAdvanced;
        private CheckBox chkUseLocal;
        private ComboBox cbxMemFiles;
        private CheckBox ckbMember;
        private ComboBox cbxObjFiles;
        private TD.SandDock.DockContainer dcBrowser;
        private GroupBox gbMapping;
        private HelpProviderEx helpProvider;
        private ToolStripSeparator mnuSep1;
        private ToolStripSeparator mnuSep2;
        private CheckBox chkSortTree;
        private TableLayoutPanel tableObjHdl;
        private ObjectBrowserControl ucObjects;
        private ColumnHeader colTime;
        private ColumnHeader colLanguage;
        private ColumnHeader colSecurityLevel;
        private ColumnHeader colEngUnit;
        private CheckBox ckbObjects;
        private TableLayoutPanel tableAdvanced;
        private TableLayoutPanel tableLanguage;
        private ContextMenuStrip ctxLocalMap;
        private ToolStripMenuItem mnuRefresh;
        private Label lblMsg;
        private Button btnCancel;
        private CheckBox chkShowViewNodes;
        private CheckBox chkObjects;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                this._cacheFiles.Dispose();
                this.ucObjects.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Online", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Offline (cache files)", System.Windows.Forms.HorizontalAlignment.Left);
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.dwObjData = new TD.SandDock.DockableWindow();
            this.tableObjHdl = new System.Windows.Forms.TableLayoutPanel();
            this.lvFile = new ListViewEx.ListViewEx();
            this.colDesc = new System.Windows.Forms.ColumnHeader();
            this.colFile = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colLanguage = new System.Windows.Forms.ColumnHeader();
            this.colSecurityLevel = new System.Windows.Forms.ColumnHeader();
            this.colEngUnit = new System.Windows.Forms.ColumnHeader();
            this.ctxParameter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnReload = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCopyOffline = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExport = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImport = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRename = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dwAdvanced = new TD.SandDock.DockableWindow();
            this.tableAdvanced = new System.Windows.Forms.TableLayoutPanel();
            this.chkObjects = new System.Windows.Forms.CheckBox();
            this.chkSortTree = new System.Windows.Forms.CheckBox();
            this.gbMapping = new System.Windows.Forms.GroupBox();
            this.tableLanguage = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseLocal = new System.Windows.Forms.CheckBox();
            this.cbxMemFiles = new System.Windows.Forms.ComboBox();
            this.ctxLocalMap = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ckbMember = new System.Windows.Forms.CheckBox();
            this.ckbObjects = new System.Windows.Forms.CheckBox();
            this.cbxObjFiles = new System.Windows.Forms.ComboBox();
            this.chkShowViewNodes = new System.Windows.Forms.CheckBox();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.dcBrowser = new TD.SandDock.DockContainer();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.ucObjects = new RainbowComponents.ObjectBrowserControl();
            this.dwObjData.SuspendLayout();
            this.tableObjHdl.SuspendLayout();
            this.ctxParameter.SuspendLayout();
            this.dwAdvanced.SuspendLayout();
            this.tableAdvanced.SuspendLayout();
            this.gbMapping.SuspendLayout();
            this.tableLanguage.SuspendLayout();
            this.ctxLocalMap.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.dcBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(139, 6);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(139, 6);
            // 
            // dwObjData
            // 
            this.dwObjData.AllowClose = false;
            this.dwObjData.BorderStyle = TD.SandDock.Rendering.BorderStyle.FourSided;
            this.dwObjData.Controls.Add(this.tableObjHdl);
            this.dwObjData.FloatingSize = new System.Drawing.Size(400, 250);
            this.dwObjData.Guid = new System.Guid("8f8bbf61-af1d-4ed2-b24e-dd3e9c834504");
            helpProvider.SetHelpKeyword(this.dwObjData, "");
            helpProvider.SetHelpString(this.dwObjData, "");
            this.dwObjData.Location = new System.Drawing.Point(0, 0);
            this.dwObjData.Name = "dwObjData";
            this.dwObjData.PrimaryControl = this.lvFile;
            this.dwObjData.Size = new System.Drawing.Size(400, 244);
            this.dwObjData.TabImage = global::QuanoZa.Properties.Resources.Parameter16x16;
            this.dwObjData.TabIndex = 0;
            this.dwObjData.TabText = "Object Data";
            this.dwObjData.Text = "Object Data for Browser";
            this.dwObjData.ToolTipText = "Object Data for Browser";
            // 
            // tableObjHdl
            // 
            this.tableObjHdl.ColumnCount = 2;
            this.tableObjHdl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableObjHdl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableObjHdl.Controls.Add(this.lvFile, 0, 0);
            this.tableObjHdl.Controls.Add(this.lblMsg, 0, 1);
            this.tableObjHdl.Controls.Add(this.btnCancel, 1, 1);
            this.tableObjHdl.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.tableObjHdl, "");
            helpProvider.SetHelpString(this.tableObjHdl, "");
            this.tableObjHdl.Location = new System.Drawing.Point(2, 2);
            this.tableObjHdl.Name = "tableObjHdl";
            this.tableObjHdl.RowCount = 2;
            this.tableObjHdl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableObjHdl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableObjHdl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableObjHdl.Size = new System.Drawing.Size(353, 240);
            this.tableObjHdl.TabIndex = 46;
            // 
            // lvFile
            // 
            this.lvFile.AcceptOnLostFocus = false;
            this.lvFile.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvFile.AllowColumnReorder = true;
            this.lvFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDesc,
            this.colFile,
            this.colTime,
            this.colLanguage,
            this.colSecurityLevel,
            this.colEngUnit});
            this.tableObjHdl.SetColumnSpan(this.lvFile, 5);
            this.lvFile.ColumnWidths = "140,100,100,100,100,100";
            this.lvFile.ContextMenuStrip = this.ctxParameter;
            this.lvFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFile.DoubleClickActivation = true;
            this.lvFile.FullRowSelect = true;
            listViewGroup1.Header = "Online";
            listViewGroup1.Name = "online";
            listViewGroup2.Header = "Offline (cache files)";
            listViewGroup2.Name = "offline";
            this.lvFile.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvFile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            helpProvider.SetHelpKeyword(this.lvFile, "");
            helpProvider.SetHelpString(this.lvFile, "");
            this.lvFile.HideSelection = false;
            this.lvFile.KeepSelectionOnClick = true;
            this.lvFile.Location = new System.Drawing.Point(3, 3);
            this.lvFile.MultiSelect = false;
            this.lvFile.Name = "lvFile";
            this.lvFile.Size = new System.Drawing.Size(400, 205);
            this.lvFile.SortableColumns = null;
            this.lvFile.TabIndex = 1;
            this.lvFile.UseCompatibleStateImageBehavior = false;
            this.lvFile.View = System.Windows.Forms.View.Details;
            this.lvFile.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvFile_SubItemBeginEditing);
            this.lvFile.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvFile_SubItemEndEditing);
            this.lvFile.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvFile_ItemSelectionChanged);
            this.lvFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvFile_MouseDown);
            // 
            // colDesc
            // 
            this.colDesc.Text = "Description";
            this.colDesc.Width = 140;
            // 
            // colFile
            // 
            this.colFile.Text = "File";
            this.colFile.Width = 100;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 100;
            // 
            // colLanguage
            // 
            this.colLanguage.Text = "Language";
            this.colLanguage.Width = 100;
            // 
            // colSecurityLevel
            // 
            this.colSecurityLevel.Text = "SecurityLevel";
            this.colSecurityLevel.Width = 100;
            // 
            // colEngUnit
            // 
            this.colEngUnit.Text = "EngUnit";
            this.colEngUnit.Width = 100;
            // 
            // ctxParameter
            // 
            helpProvider.SetHelpKeyword(this.ctxParameter, "");
            helpProvider.SetHelpString(this.ctxParameter, "");
            this.ctxParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnReload,
            this.btnDownload,
            this.btnCopyOffline,
            this.btnExport,
            this.btnImport,
            this.mnuSep1,
            this.btnRename,
            this.mnuSep2,
            this.btnDelete});
            this.ctxParameter.Name = "contextMenuStrip1";
            this.ctxParameter.Size = new System.Drawing.Size(143, 104);
            this.ctxParameter.Text = "Parameter";
            this.ctxParameter.Opening += new System.ComponentModel.CancelEventHandler(this.ctxParameter_Opening);
            // 
            // btnReload
            // 
            this.btnReload.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadTargetToPC16x16;
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(142, 22);
            this.btnReload.Text = "Reload";
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadTargetToPC16x16;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(142, 22);
            this.btnDownload.Text = "Target -> PC";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            this.btnDownload.Visible = false;
            // 
            // btnCopyOffline
            // 
            this.btnCopyOffline.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownloadPCToTarget16x16;
            this.btnCopyOffline.Name = "btnCopyOffline";
            this.btnCopyOffline.Size = new System.Drawing.Size(142, 22);
            this.btnCopyOffline.Text = "Copy to Offline";
            this.btnCopyOffline.Click += new System.EventHandler(this.btnCopyOffline_Click);
            // 
            // btnExport
            // 
            this.btnExport.Image = global::QuanoZa.Properties.Resources.CopyFile16x16;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(142, 22);
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::QuanoZa.Properties.Resources.ImportCSVFile16x16;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(142, 22);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnRename
            // 
            this.btnRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.btnRename.Name = "btnRename";
            this.btnRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.btnRename.Size = new System.Drawing.Size(142, 22);
            this.btnRename.Text = "Rename";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnDelete.Size = new System.Drawing.Size(142, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.lblMsg, "");
            helpProvider.SetHelpString(this.lblMsg, "");
            this.lblMsg.Location = new System.Drawing.Point(3, 211);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(284, 29);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "###";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.btnCancel, "");
            helpProvider.SetHelpString(this.btnCancel, "");
            this.btnCancel.Location = new System.Drawing.Point(293, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(57, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dwAdvanced
            // 
            this.dwAdvanced.AllowClose = false;
            this.dwAdvanced.Controls.Add(this.tableAdvanced);
            this.dwAdvanced.Guid = new System.Guid("4094c294-3b9e-4f51-9f73-10ea4f711419");
            helpProvider.SetHelpKeyword(this.dwAdvanced, "");
            helpProvider.SetHelpString(this.dwAdvanced, "");
            this.dwAdvanced.Location = new System.Drawing.Point(0, 18);
            this.dwAdvanced.Name = "dwAdvanced";
            this.dwAdvanced.Size = new System.Drawing.Size(357, 287);
            this.dwAdvanced.TabImage = global::QuanoZa.Properties.Resources.Languages16x16;
            this.dwAdvanced.TabIndex = 0;
            this.dwAdvanced.TabText = "Advanced";
            this.dwAdvanced.Text = "Advanced Settings for Browser";
            this.dwAdvanced.ToolTipText = "Advanced Settings for Browser";
            // 
            // tableAdvanced
            // 
            this.tableAdvanced.ColumnCount = 1;
            this.tableAdvanced.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableAdvanced.Controls.Add(this.chkObjects, 0, 2);
            this.tableAdvanced.Controls.Add(this.chkSortTree, 0, 1);
            this.tableAdvanced.Controls.Add(this.gbMapping, 0, 0);
            this.tableAdvanced.Controls.Add(this.chkShowViewNodes, 0, 3);
            this.tableAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.tableAdvanced, "");
            helpProvider.SetHelpString(this.tableAdvanced, "");
            this.tableAdvanced.Location = new System.Drawing.Point(0, 0);
            this.tableAdvanced.Name = "tableAdvanced";
            this.tableAdvanced.RowCount = 5;
            this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableAdvanced.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableAdvanced.Size = new System.Drawing.Size(357, 287);
            this.tableAdvanced.TabIndex = 0;
            // 
            // chkObjects
            // 
            this.chkObjects.AutoSize = true;
            this.chkObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.chkObjects, "");
            helpProvider.SetHelpString(this.chkObjects, "");
            this.chkObjects.Location = new System.Drawing.Point(3, 207);
            this.chkObjects.Name = "chkObjects";
            this.chkObjects.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.chkObjects.Size = new System.Drawing.Size(351, 27);
            this.chkObjects.TabIndex = 2;
            this.chkObjects.Text = "Show objects if not supported by language";
            this.chkObjects.UseVisualStyleBackColor = true;
            this.chkObjects.CheckedChanged += new System.EventHandler(this.chkObjects_CheckedChanged);
            // 
            // chkSortTree
            // 
            this.chkSortTree.AutoSize = true;
            this.chkSortTree.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.chkSortTree, "");
            helpProvider.SetHelpString(this.chkSortTree, "");
            this.chkSortTree.Location = new System.Drawing.Point(3, 174);
            this.chkSortTree.Name = "chkSortTree";
            this.chkSortTree.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.chkSortTree.Size = new System.Drawing.Size(351, 27);
            this.chkSortTree.TabIndex = 1;
            this.chkSortTree.Text = "Sort items in object tree";
            this.chkSortTree.UseVisualStyleBackColor = true;
            this.chkSortTree.CheckedChanged += new System.EventHandler(this.chkSortTree_CheckedChanged);
            // 
            // gbMapping
            // 
            this.gbMapping.Controls.Add(this.tableLanguage);
            this.gbMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.gbMapping, "");
            helpProvider.SetHelpString(this.gbMapping, "");
            this.gbMapping.Location = new System.Drawing.Point(3, 3);
            this.gbMapping.Name = "gbMapping";
            this.gbMapping.Size = new System.Drawing.Size(351, 165);
            this.gbMapping.TabIndex = 0;
            this.gbMapping.TabStop = false;
            this.gbMapping.Text = "Language Support";
            // 
            // tableLanguage
            // 
            this.tableLanguage.ColumnCount = 2;
            this.tableLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLanguage.Controls.Add(this.chkUseLocal, 0, 0);
            this.tableLanguage.Controls.Add(this.cbxMemFiles, 1, 4);
            this.tableLanguage.Controls.Add(this.ckbMember, 1, 3);
            this.tableLanguage.Controls.Add(this.ckbObjects, 1, 1);
            this.tableLanguage.Controls.Add(this.cbxObjFiles, 1, 2);
            this.tableLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.tableLanguage, "");
            helpProvider.SetHelpString(this.tableLanguage, "");
            this.tableLanguage.Location = new System.Drawing.Point(3, 16);
            this.tableLanguage.Name = "tableLanguage";
            this.tableLanguage.RowCount = 5;
            this.tableLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLanguage.Size = new System.Drawing.Size(345, 146);
            this.tableLanguage.TabIndex = 5;
            // 
            // chkUseLocal
            // 
            this.chkUseLocal.AutoSize = true;
            this.tableLanguage.SetColumnSpan(this.chkUseLocal, 2);
            this.chkUseLocal.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.chkUseLocal, "");
            helpProvider.SetHelpString(this.chkUseLocal, "");
            this.chkUseLocal.Location = new System.Drawing.Point(5, 5);
            this.chkUseLocal.Margin = new System.Windows.Forms.Padding(5);
            this.chkUseLocal.Name = "chkUseLocal";
            this.chkUseLocal.Size = new System.Drawing.Size(335, 17);
            this.chkUseLocal.TabIndex = 0;
            this.chkUseLocal.Text = "Use local language files";
            this.chkUseLocal.UseVisualStyleBackColor = true;
            this.chkUseLocal.CheckedChanged += new System.EventHandler(this.chkUseLocal_CheckedChanged);
            // 
            // cbxMemFiles
            // 
            this.cbxMemFiles.ContextMenuStrip = this.ctxLocalMap;
            this.cbxMemFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxMemFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMemFiles.Enabled = false;
            this.cbxMemFiles.FormattingEnabled = true;
            helpProvider.SetHelpKeyword(this.cbxMemFiles, "");
            helpProvider.SetHelpString(this.cbxMemFiles, "");
            this.cbxMemFiles.Location = new System.Drawing.Point(28, 112);
            this.cbxMemFiles.Margin = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.cbxMemFiles.Name = "cbxMemFiles";
            this.cbxMemFiles.Size = new System.Drawing.Size(309, 21);
            this.cbxMemFiles.TabIndex = 4;
            this.cbxMemFiles.SelectedIndexChanged += new System.EventHandler(this.cbxMemFiles_SelectedIndexChanged);
            // 
            // ctxLocalMap
            // 
            helpProvider.SetHelpKeyword(this.ctxLocalMap, "");
            helpProvider.SetHelpString(this.ctxLocalMap, "");
            this.ctxLocalMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRefresh});
            this.ctxLocalMap.Name = "ctxLocalMap";
            this.ctxLocalMap.Size = new System.Drawing.Size(114, 26);
            this.ctxLocalMap.Opening += new System.ComponentModel.CancelEventHandler(this.ctxLocalMap_Opening);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = global::QuanoZa.Properties.Resources.Refresh16x16;
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Size = new System.Drawing.Size(113, 22);
            this.mnuRefresh.Text = "&Refresh";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // ckbMember
            // 
            this.ckbMember.AutoSize = true;
            this.ckbMember.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.ckbMember, "");
            helpProvider.SetHelpString(this.ckbMember, "");
            this.ckbMember.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbMember.Location = new System.Drawing.Point(23, 87);
            this.ckbMember.Name = "ckbMember";
            this.ckbMember.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.ckbMember.Size = new System.Drawing.Size(319, 22);
            this.ckbMember.TabIndex = 3;
            this.ckbMember.Text = "Use member names support";
            this.ckbMember.UseVisualStyleBackColor = true;
            this.ckbMember.CheckedChanged += new System.EventHandler(this.ckbMember_CheckedChanged);
            // 
            // ckbObjects
            // 
            this.ckbObjects.AutoSize = true;
            this.ckbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.ckbObjects, "");
            helpProvider.SetHelpString(this.ckbObjects, "");
            this.ckbObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbObjects.Location = new System.Drawing.Point(23, 30);
            this.ckbObjects.Name = "ckbObjects";
            this.ckbObjects.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.ckbObjects.Size = new System.Drawing.Size(319, 22);
            this.ckbObjects.TabIndex = 1;
            this.ckbObjects.Text = "Use object names support";
            this.ckbObjects.UseVisualStyleBackColor = true;
            this.ckbObjects.CheckedChanged += new System.EventHandler(this.ckbObjects_CheckedChanged);
            // 
            // cbxObjFiles
            // 
            this.cbxObjFiles.ContextMenuStrip = this.ctxLocalMap;
            this.cbxObjFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxObjFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxObjFiles.FormattingEnabled = true;
            helpProvider.SetHelpKeyword(this.cbxObjFiles, "");
            helpProvider.SetHelpString(this.cbxObjFiles, "");
            this.cbxObjFiles.IntegralHeight = false;
            this.cbxObjFiles.Location = new System.Drawing.Point(28, 55);
            this.cbxObjFiles.Margin = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.cbxObjFiles.Name = "cbxObjFiles";
            this.cbxObjFiles.Size = new System.Drawing.Size(309, 21);
            this.cbxObjFiles.TabIndex = 2;
            this.cbxObjFiles.SelectedIndexChanged += new System.EventHandler(this.cbxLang_SelectedIndexChanged);
            // 
            // chkShowViewNodes
            // 
            this.chkShowViewNodes.AutoSize = true;
            this.chkShowViewNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.chkShowViewNodes, "");
            helpProvider.SetHelpString(this.chkShowViewNodes, "");
            this.chkShowViewNodes.Location = new System.Drawing.Point(3, 240);
            this.chkShowViewNodes.Name = "chkShowViewNodes";
            this.chkShowViewNodes.Padding = new System.Windows.Forms.Padding(5);
            this.chkShowViewNodes.Size = new System.Drawing.Size(351, 27);
            this.chkShowViewNodes.TabIndex = 3;
            this.chkShowViewNodes.Text = "Show view nodes";
            this.chkShowViewNodes.UseVisualStyleBackColor = true;
            this.chkShowViewNodes.CheckedChanged += new System.EventHandler(this.chkHideViewNodes_CheckedChanged);
            // 
            // sandDockManager
            // 
            this.sandDockManager.AllowKeyboardNavigation = false;
            this.sandDockManager.BorderStyle = TD.SandDock.Rendering.BorderStyle.Etched;
            this.sandDockManager.DockSystemContainer = this;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            // 
            // ctxWindow
            // 
            helpProvider.SetHelpKeyword(this.ctxWindow, "");
            helpProvider.SetHelpString(this.ctxWindow, "");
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
            this.btnFloat.ToolTipText = "Float current dockable window";
            this.btnFloat.Click += new System.EventHandler(this.btnFloat_Click);
            // 
            // btnDock
            // 
            this.btnDock.Name = "btnDock";
            this.btnDock.Size = new System.Drawing.Size(128, 22);
            this.btnDock.Text = "&Dock";
            this.btnDock.ToolTipText = "Dock floating window to its original dock position";
            this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
            // 
            // btnAutoHide
            // 
            this.btnAutoHide.Name = "btnAutoHide";
            this.btnAutoHide.Size = new System.Drawing.Size(128, 22);
            this.btnAutoHide.Text = "&Auto Hide";
            this.btnAutoHide.ToolTipText = "Enable auto hide mode for dockable window";
            this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
            // 
            // dcBrowser
            // 
            this.dcBrowser.ContentSize = 357;
            this.dcBrowser.Controls.Add(this.dwObjData);
            this.dcBrowser.Controls.Add(this.dwAdvanced);
            this.dcBrowser.Dock = System.Windows.Forms.DockStyle.Left;
            helpProvider.SetHelpKeyword(this.dcBrowser, "");
            helpProvider.SetHelpString(this.dcBrowser, "");
            this.dcBrowser.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(500F, 150F), new TD.SandDock.DockControl[] {
            this.dwObjData,
            this.dwAdvanced}, this.dwAdvanced)});
            this.dcBrowser.Location = new System.Drawing.Point(0, 0);
            this.dcBrowser.Manager = this.sandDockManager;
            this.dcBrowser.Name = "dcBrowser";
            this.dcBrowser.Size = new System.Drawing.Size(361, 329);
            this.dcBrowser.TabIndex = 0;
            // 
            // ucObjects
            // 
            this.ucObjects.ColumnWidths = "80,100,100,60,70";
            this.ucObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            helpProvider.SetHelpKeyword(this.ucObjects, "");
            this.ucObjects.HelpNamespace = null;
            helpProvider.SetHelpString(this.ucObjects, "");
            this.ucObjects.Location = new System.Drawing.Point(361, 0);
            this.ucObjects.Modified = false;
            this.ucObjects.Name = "ucObjects";
            this.ucObjects.SelectedObjectId = null;
            this.ucObjects.ShowObjects = false;
            this.ucObjects.Size = new System.Drawing.Size(321, 329);
            this.ucObjects.TabIndex = 6;
            this.ucObjects.ControlModified += new System.EventHandler<EvveDex.ModifiedEventArgs>(this.ucObjects_ControlModified);
            this.ucObjects.ControlWarning += new System.EventHandler<EvveDex.ErrorMessageEventArgs>(this.ucObjects_ControlWarning);
            this.ucObjects.ControlError += new System.EventHandler<EvveDex.ErrorMessageEventArgs>(this.ucObjects_ControlError);
            this.ucObjects.ReadFinished += new System.EventHandler<EvveDex.InformationEventArgs>(this.ucObjects_ReadFinished);
            // 
            // BrowseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucObjects);
            this.Controls.Add(this.dcBrowser);
            helpProvider.SetHelpKeyword(this, "");
            helpProvider.SetHelpString(this, "");
            this.Name = "BrowseControl";
            this.Size = new System.Drawing.Size(682, 329);
            this.dwObjData.ResumeLayout(false);
            this.tableObjHdl.ResumeLayout(false);
            this.tableObjHdl.PerformLayout();
            this.ctxParameter.ResumeLayout(false);
            this.dwAdvanced.ResumeLayout(false);
            this.tableAdvanced.ResumeLayout(false);
            this.tableAdvanced.PerformLayout();
            this.gbMapping.ResumeLayout(false);
            this.tableLanguage.ResumeLayout(false);
            this.tableLanguage.PerformLayout();
            this.ctxLocalMap.ResumeLayout(false);
            this.ctxWindow.ResumeLayout(false);
            this.dcBrowser.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
