namespace QuanoZa
{
	partial class ProtocolControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Releases the unmanaged resources used by the Windows Forms designer and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; otherwise, <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ColumnHeader columnHeader1;
            System.Windows.Forms.ColumnHeader columnHeader4;
            System.Windows.Forms.ColumnHeader columnHeader3;
            System.Windows.Forms.ColumnHeader columnHeader2;
            System.Windows.Forms.ToolStripSeparator Sep2;
            System.Windows.Forms.ToolStripSeparator Sep3;
            TD.SandDock.DockingRules AlarmConfiguration_Fill = new TD.SandDock.DockingRules();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.btnError = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFatal = new System.Windows.Forms.ToolStripMenuItem();
            this.btnInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClearWin = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPrint = new System.Windows.Forms.ToolStripMenuItem();
            Sep2 = new System.Windows.Forms.ToolStripSeparator();
            Sep3 = new System.Windows.Forms.ToolStripSeparator();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.dcWindow = new TD.SandDock.DockContainer();
            this.dwConfig = new TD.SandDock.DockableWindow();
            this.btnDeleteFile = new System.Windows.Forms.Button();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.btnLoggingFile = new System.Windows.Forms.Button();
            this.txtLoggingFile = new System.Windows.Forms.TextBox();
            this.lblLoggingFile = new System.Windows.Forms.Label();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.lvMessages = new ListViewEx.ListViewEx();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ctxMenu.SuspendLayout();
            this.dcWindow.SuspendLayout();
            this.dwConfig.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Date";
            columnHeader1.Width = 142;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "Level";
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Information";
            columnHeader3.Width = 151;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Logger";
            columnHeader2.Width = 45;
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFilter,
            Sep2,
            this.btnClearWin,
            Sep3,
            this.btnPrint});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(149, 82);
            this.ctxMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenu_Opening);
            // 
            // btnFilter
            // 
            this.btnFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDebug,
            this.btnError,
            this.btnFatal,
            this.btnInfo,
            this.btnWarning});
            this.btnFilter.Image = global::QuanoZa.Properties.Resources.ProtocolFilter16x16;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(148, 22);
            this.btnFilter.Text = "Filter";
            // 
            // btnDebug
            // 
            this.btnDebug.Name = "btnDebug";
            this.btnDebug.Size = new System.Drawing.Size(119, 22);
            this.btnDebug.Text = "Debug";
            this.btnDebug.Visible = false;
            this.btnDebug.Click += new System.EventHandler(this.btnDebug_Click);
            // 
            // btnError
            // 
            this.btnError.Checked = true;
            this.btnError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnError.Name = "btnError";
            this.btnError.Size = new System.Drawing.Size(119, 22);
            this.btnError.Text = "Error";
            this.btnError.Click += new System.EventHandler(this.btnError_Click);
            // 
            // btnFatal
            // 
            this.btnFatal.Checked = true;
            this.btnFatal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnFatal.Name = "btnFatal";
            this.btnFatal.Size = new System.Drawing.Size(119, 22);
            this.btnFatal.Text = "Fatal";
            this.btnFatal.Click += new System.EventHandler(this.btnFatal_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Checked = true;
            this.btnInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(119, 22);
            this.btnInfo.Text = "Info";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnWarning
            // 
            this.btnWarning.Checked = true;
            this.btnWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.Size = new System.Drawing.Size(119, 22);
            this.btnWarning.Text = "Warning";
            this.btnWarning.Click += new System.EventHandler(this.btnWarning_Click);
            // 
            // btnClearWin
            // 
            this.btnClearWin.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.btnClearWin.Name = "btnClearWin";
            this.btnClearWin.Size = new System.Drawing.Size(148, 22);
            this.btnClearWin.Text = "Clear Window";
            this.btnClearWin.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::QuanoZa.Properties.Resources.Print16x16;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(148, 22);
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // Sep2
            // 
            Sep2.Name = "Sep2";
            Sep2.Size = new System.Drawing.Size(145, 6);
            // 
            // Sep3
            // 
            Sep3.Name = "Sep3";
            Sep3.Size = new System.Drawing.Size(145, 6);
            // 
            // sandDockManager
            // 
            this.sandDockManager.DockSystemContainer = this;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.ShowControlContextMenu += new TD.SandDock.ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlActivated);
            // 
            // dcWindow
            // 
            this.dcWindow.Controls.Add(this.dwConfig);
            this.dcWindow.Dock = System.Windows.Forms.DockStyle.Left;
            this.dcWindow.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            ((TD.SandDock.LayoutSystemBase)(new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(600F, 140F), new TD.SandDock.DockControl[] {
                        this.dwConfig}, this.dwConfig)))});
            this.dcWindow.Location = new System.Drawing.Point(0, 0);
            this.dcWindow.Manager = this.sandDockManager;
            this.dcWindow.Name = "dcWindow";
            this.dcWindow.Size = new System.Drawing.Size(174, 204);
            this.dcWindow.TabIndex = 3;
            this.dcWindow.ContentSize = 170;
            // 
            // dwConfig
            // 
            this.dwConfig.AllowClose = false;
            this.dwConfig.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwConfig.Controls.Add(this.btnDeleteFile);
            this.dwConfig.Controls.Add(this.chkEnable);
            this.dwConfig.Controls.Add(this.btnLoggingFile);
            this.dwConfig.Controls.Add(this.txtLoggingFile);
            this.dwConfig.Controls.Add(this.lblLoggingFile);
            AlarmConfiguration_Fill.AllowDockBottom = false;
            AlarmConfiguration_Fill.AllowDockLeft = true;
            AlarmConfiguration_Fill.AllowDockRight = true;
            AlarmConfiguration_Fill.AllowDockTop = false;
            AlarmConfiguration_Fill.AllowFloat = true;
            AlarmConfiguration_Fill.AllowTab = false;
            this.dwConfig.DockingRules = AlarmConfiguration_Fill;
            this.dwConfig.FloatingSize = new System.Drawing.Size(325, 250);
            this.dwConfig.Guid = new System.Guid("befaeb9e-37de-4e51-9494-b8c52255e145");
            this.dwConfig.Location = new System.Drawing.Point(0, 18);
            this.dwConfig.Name = "dwConfig";
            this.dwConfig.Size = new System.Drawing.Size(170, 162);
            this.dwConfig.TabImage = global::QuanoZa.Properties.Resources.AlarmConfiguration16x16;
            this.dwConfig.TabIndex = 0;
            this.dwConfig.TabText = "Configuration";
            this.dwConfig.ToolTipText = "Change configuration of Protocol";
            this.dwConfig.Text = "Configuration for Protocol";
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Location = new System.Drawing.Point(10, 75);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(115, 22);
            this.btnDeleteFile.TabIndex = 9;
            this.btnDeleteFile.Text = "Delete File";
            this.btnDeleteFile.UseVisualStyleBackColor = true;
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Location = new System.Drawing.Point(10, 10);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(59, 17);
            this.chkEnable.TabIndex = 0;
            this.chkEnable.Text = "Enable";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnableLogging_CheckedChanged);
            // 
            // btnLoggingFile
            // 
            this.btnLoggingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoggingFile.Location = new System.Drawing.Point(131, 47);
            this.btnLoggingFile.Name = "btnLoggingFile";
            this.btnLoggingFile.Size = new System.Drawing.Size(34, 24);
            this.btnLoggingFile.TabIndex = 8;
            this.btnLoggingFile.Text = "...";
            this.btnLoggingFile.UseVisualStyleBackColor = true;
            this.btnLoggingFile.Click += new System.EventHandler(this.btnLoggingFile_Click);
            // 
            // txtLoggingFile
            // 
            this.txtLoggingFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoggingFile.Location = new System.Drawing.Point(10, 50);
            this.txtLoggingFile.Name = "txtLoggingFile";
            this.txtLoggingFile.ReadOnly = true;
            this.txtLoggingFile.Size = new System.Drawing.Size(115, 20);
            this.txtLoggingFile.TabIndex = 7;
            this.txtLoggingFile.TextChanged += new System.EventHandler(this.txtLoggingFile_TextChanged);
            // 
            // lblLoggingFile
            // 
            this.lblLoggingFile.AutoSize = true;
            this.lblLoggingFile.Location = new System.Drawing.Point(7, 34);
            this.lblLoggingFile.Name = "lblLoggingFile";
            this.lblLoggingFile.Size = new System.Drawing.Size(67, 13);
            this.lblLoggingFile.TabIndex = 6;
            this.lblLoggingFile.Text = "Logging File:";
            // 
            // ctxWindow
            // 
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
            // lvMessages
            // 
            this.lvMessages.AllowColumnReorder = true;
            this.lvMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader4,
            columnHeader3,
            columnHeader2});
            this.lvMessages.ColumnWidths = "142,60,151,45";
            this.lvMessages.ContextMenuStrip = this.ctxMenu;
            this.lvMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMessages.FullRowSelect = true;
            this.lvMessages.GridLines = true;
            this.lvMessages.Location = new System.Drawing.Point(174, 0);
            this.lvMessages.Name = "lvMessages";
            this.lvMessages.Size = new System.Drawing.Size(570, 204);
            this.lvMessages.SortableColumns = new int[] {
        0,
        1,
        2,
        3};
            this.lvMessages.TabIndex = 5;
            this.lvMessages.UseCompatibleStateImageBehavior = false;
            this.lvMessages.View = System.Windows.Forms.View.Details;
            this.lvMessages.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvMessages_MouseDoubleClick);
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.FileName = "Protocol.csv";
            this.dlgOpenFile.Filter = "Protocol Files|*.csv|All Files|*.*";
            // 
            // ProtocolControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvMessages);
            this.Controls.Add(this.dcWindow);
            this.Name = "ProtocolControl";
            this.Size = new System.Drawing.Size(744, 204);
            this.ctxMenu.ResumeLayout(false);
            this.dcWindow.ResumeLayout(false);
            this.dwConfig.ResumeLayout(false);
            this.dwConfig.PerformLayout();
            this.ctxWindow.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem btnPrint;
        private System.Windows.Forms.ToolStripMenuItem btnFilter;
        private System.Windows.Forms.ToolStripMenuItem btnError;
        private System.Windows.Forms.ToolStripMenuItem btnInfo;
        private System.Windows.Forms.ToolStripMenuItem btnWarning;
        private System.Windows.Forms.ToolStripMenuItem btnFatal;
        private System.Windows.Forms.ToolStripMenuItem btnClearWin;
        private TD.SandDock.SandDockManager sandDockManager;
		private TD.SandDock.DockContainer dcWindow;
		private TD.SandDock.DockableWindow dwConfig;
		private System.Windows.Forms.Button btnDeleteFile;
		private System.Windows.Forms.CheckBox chkEnable;
		private System.Windows.Forms.Button btnLoggingFile;
		private System.Windows.Forms.TextBox txtLoggingFile;
		private System.Windows.Forms.Label lblLoggingFile;
		private System.Windows.Forms.ContextMenuStrip ctxWindow;
		private System.Windows.Forms.ToolStripMenuItem btnFloat;
		private System.Windows.Forms.ToolStripMenuItem btnDock;
		private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
		private ListViewEx.ListViewEx lvMessages;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
        private System.Windows.Forms.ToolStripMenuItem btnDebug;
	}
}
