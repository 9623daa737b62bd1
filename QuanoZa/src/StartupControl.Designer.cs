namespace QuanoZa
{
	partial class StartupControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			System.Windows.Forms.PictureBox pbCreate;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupControl));
			System.Windows.Forms.PictureBox pbOpen;
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.cbShow = new System.Windows.Forms.CheckBox();
			this.cbClose = new System.Windows.Forms.CheckBox();
			this.lblCreate = new System.Windows.Forms.Label();
			this.lblOpen = new System.Windows.Forms.Label();
			this.lblHead = new System.Windows.Forms.Label();
			this.lvProject = new ListViewEx.ListViewEx();
			this.colProject = new System.Windows.Forms.ColumnHeader();
			this.ctxProject = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider = new RainbowComponents.HelpProviderEx();
			pbCreate = new System.Windows.Forms.PictureBox();
			pbOpen = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(pbCreate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pbOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.ctxProject.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbCreate
			// 
			pbCreate.BackColor = System.Drawing.Color.Transparent;
			pbCreate.Image = global::QuanoZa.Properties.Resources.New16x16;
			pbCreate.Location = new System.Drawing.Point(20, 40);
			pbCreate.Name = "pbCreate";
			pbCreate.Size = new System.Drawing.Size(16, 16);
			pbCreate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			pbCreate.TabIndex = 5;
			pbCreate.TabStop = false;
			// 
			// pbOpen
			// 
			pbOpen.BackColor = System.Drawing.Color.Transparent;
			pbOpen.Image = global::QuanoZa.Properties.Resources.Open16x16;
			pbOpen.Location = new System.Drawing.Point(20, 20);
			pbOpen.Name = "pbOpen";
			pbOpen.Size = new System.Drawing.Size(16, 16);
			pbOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			pbOpen.TabIndex = 4;
			pbOpen.TabStop = false;
			// 
			// splitContainer
			// 
			this.splitContainer.BackColor = System.Drawing.Color.Transparent;
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.splitContainer.Panel1.BackgroundImage = global::QuanoZa.Properties.Resources.Startup;
			this.splitContainer.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.splitContainer.Panel1.Controls.Add(this.cbShow);
			this.splitContainer.Panel1.Controls.Add(this.cbClose);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.splitContainer.Panel2.Controls.Add(this.lblCreate);
			this.splitContainer.Panel2.Controls.Add(pbCreate);
			this.splitContainer.Panel2.Controls.Add(pbOpen);
			this.splitContainer.Panel2.Controls.Add(this.lblOpen);
			this.splitContainer.Panel2.Controls.Add(this.lblHead);
			this.splitContainer.Panel2.Controls.Add(this.lvProject);
			this.splitContainer.Size = new System.Drawing.Size(570, 354);
			this.splitContainer.SplitterDistance = 235;
			this.splitContainer.TabIndex = 0;
			// 
			// cbShow
			// 
			this.cbShow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbShow.AutoSize = true;
			this.cbShow.BackColor = System.Drawing.Color.Transparent;
			this.cbShow.Checked = true;
			this.cbShow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbShow.Location = new System.Drawing.Point(8, 328);
			this.cbShow.Name = "cbShow";
			this.cbShow.Size = new System.Drawing.Size(130, 17);
			this.cbShow.TabIndex = 7;
			this.cbShow.Text = "Show page on startup";
			this.cbShow.UseVisualStyleBackColor = false;
			this.cbShow.CheckedChanged += new System.EventHandler(this.cbShow_CheckedChanged);
			// 
			// cbClose
			// 
			this.cbClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbClose.AutoSize = true;
			this.cbClose.BackColor = System.Drawing.Color.Transparent;
			this.cbClose.Checked = true;
			this.cbClose.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbClose.Location = new System.Drawing.Point(8, 310);
			this.cbClose.Name = "cbClose";
			this.cbClose.Size = new System.Drawing.Size(161, 17);
			this.cbClose.TabIndex = 6;
			this.cbClose.Text = "Close page after project load";
			this.cbClose.UseVisualStyleBackColor = false;
			this.cbClose.CheckedChanged += new System.EventHandler(this.cbClose_CheckedChanged);
			// 
			// lblCreate
			// 
			this.lblCreate.AutoSize = true;
			this.lblCreate.BackColor = System.Drawing.Color.Transparent;
			this.lblCreate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblCreate.Location = new System.Drawing.Point(35, 42);
			this.lblCreate.Name = "lblCreate";
			this.lblCreate.Size = new System.Drawing.Size(83, 13);
			this.lblCreate.TabIndex = 1;
			this.lblCreate.Text = "Create Project...";
			this.lblCreate.Click += new System.EventHandler(this.lblCreate_Click);
			// 
			// lblOpen
			// 
			this.lblOpen.AutoSize = true;
			this.lblOpen.BackColor = System.Drawing.Color.Transparent;
			this.lblOpen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblOpen.Location = new System.Drawing.Point(35, 22);
			this.lblOpen.Name = "lblOpen";
			this.lblOpen.Size = new System.Drawing.Size(78, 13);
			this.lblOpen.TabIndex = 0;
			this.lblOpen.TabStop = true;
			this.lblOpen.Text = "Open Project...";
			this.lblOpen.Click += new System.EventHandler(this.lblOpen_Click);
			// 
			// lblHead
			// 
			this.lblHead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblHead.AutoSize = true;
			this.lblHead.BackColor = System.Drawing.Color.Transparent;
			this.lblHead.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHead.Location = new System.Drawing.Point(13, 75);
			this.lblHead.Name = "lblHead";
			this.lblHead.Size = new System.Drawing.Size(98, 13);
			this.lblHead.TabIndex = 2;
			this.lblHead.Text = "Recent Projects";
			// 
			// lvProject
			// 
			this.lvProject.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lvProject.AllowColumnReorder = true;
			this.lvProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvProject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(180)))), ((int)(((byte)(190)))));
			this.lvProject.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvProject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProject});
			this.lvProject.ColumnWidths = "60";
			this.lvProject.ContextMenuStrip = this.ctxProject;
			this.lvProject.EditorType = ListViewEx.ListViewEx.EditorTypeEnum.None;
			this.lvProject.FullRowSelect = true;
			this.lvProject.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvProject.HideSelection = false;
			this.lvProject.Location = new System.Drawing.Point(17, 95);
			this.lvProject.MultiSelect = false;
			this.lvProject.Name = "lvProject";
			this.lvProject.ShowItemToolTips = true;
			this.lvProject.Size = new System.Drawing.Size(300, 250);
			this.lvProject.SmallImageList = this.imgList;
			this.lvProject.SortableColumns = null;
			this.lvProject.TabIndex = 3;
			this.lvProject.UseCompatibleStateImageBehavior = false;
			this.lvProject.View = System.Windows.Forms.View.Details;
			this.lvProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvProject_KeyDown);
			this.lvProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvProject_MouseClick);
			this.lvProject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvProject_MouseMove);
			// 
			// colProject
			// 
			this.colProject.Text = "Projects";
			// 
			// ctxProject
			// 
			this.ctxProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuSep1,
            this.mnuRemove});
			this.ctxProject.Name = "ctxProject";
			this.ctxProject.Size = new System.Drawing.Size(169, 76);
			this.ctxProject.Opening += new System.ComponentModel.CancelEventHandler(this.ctxProject_Opening);
			// 
			// mnuOpen
			// 
			this.mnuOpen.Image = global::QuanoZa.Properties.Resources.Open16x16;
			this.mnuOpen.Name = "mnuOpen";
			this.mnuOpen.ShortcutKeyDisplayString = "Enter";
			this.mnuOpen.Size = new System.Drawing.Size(152, 22);
			this.mnuOpen.Text = "&Open";
			this.mnuOpen.ToolTipText = "Open selected project";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuSep1
			// 
			this.mnuSep1.Name = "mnuSep1";
			this.mnuSep1.Size = new System.Drawing.Size(149, 6);
			// 
			// mnuRemove
			// 
			this.mnuRemove.Image = global::QuanoZa.Properties.Resources.Delete16x16;
			this.mnuRemove.Name = "mnuRemove";
			this.mnuRemove.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
			this.mnuRemove.Size = new System.Drawing.Size(168, 22);
			this.mnuRemove.Text = "&Remove";
			this.mnuRemove.ToolTipText = "Remove selected project from list";
			this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
			// 
			// imgList
			// 
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "Scope16x16.gif");
			// 
			// StartupControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(180)))), ((int)(((byte)(190)))));
			this.Controls.Add(this.splitContainer);
			this.helpProvider.SetHelpKeyword(this, "10100");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
			this.Name = "StartupControl";
			this.helpProvider.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(570, 354);
			this.Enter += new System.EventHandler(this.StartupControl_Enter);
			((System.ComponentModel.ISupportInitialize)(pbCreate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbOpen)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.ctxProject.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer;
		private ListViewEx.ListViewEx lvProject;
		private System.Windows.Forms.ColumnHeader colProject;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Label lblHead;
		private System.Windows.Forms.Label lblCreate;
		private System.Windows.Forms.Label lblOpen;
		private System.Windows.Forms.CheckBox cbShow;
		private System.Windows.Forms.CheckBox cbClose;
        private RainbowComponents.HelpProviderEx helpProvider;
        private System.Windows.Forms.ContextMenuStrip ctxProject;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuRemove;
	}
}
