namespace QuanoZa
{
    using TD.SandDock;

    partial class TrendControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gbTrend;
        private System.Windows.Forms.ContextMenuStrip ctxProfile;
        private System.Windows.Forms.ToolStripMenuItem btnNew;
        private System.Windows.Forms.ToolStripMenuItem btnDelete;
        private System.Windows.Forms.ToolStripMenuItem btnCopy;
        private System.Windows.Forms.ContextMenuStrip ctxDatapoints;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointRename;
        private System.Windows.Forms.ToolStripSeparator mnuDatapointSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointDelete;
        private TD.SandDock.SandDockManager sandDockManager;
        private System.Windows.Forms.Label lblTrendProfiles;
        private System.Windows.Forms.ComboBox cbxProfiles;
        private DockableWindow dwSettings;
        private System.Windows.Forms.TextBox txtForceUpdateEach;
        private System.Windows.Forms.CheckBox chkForceUpdateEach;
        private System.Windows.Forms.ContextMenuStrip ctxWindow;
        private System.Windows.Forms.ToolStripMenuItem btnFloat;
        private System.Windows.Forms.ToolStripMenuItem btnDock;
        private System.Windows.Forms.ToolStripMenuItem btnAutoHide;
        private System.Windows.Forms.ToolStripSeparator mnuProfileSep1;
        private RainbowComponents.HelpProviderEx helpProvider;
        private TD.SandDock.DockableWindow dwDatapoints;
        private ListViewEx.ListViewEx lvDataPoints;
        private System.Windows.Forms.ColumnHeader colDataPointDescription;
        private System.Windows.Forms.ColumnHeader colObject;
        private System.Windows.Forms.ColumnHeader colMember;
        private System.Windows.Forms.ColumnHeader colCOV1;
        private System.Windows.Forms.ColumnHeader colCOV2;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colDimension;
        private TD.SandDock.DockableWindow dwYScales;
        private ListViewEx.ListViewEx lvYScales;
        private System.Windows.Forms.ColumnHeader colYScaleDescription;
        private System.Windows.Forms.ColumnHeader colYScaleRangeMin;
        private System.Windows.Forms.ColumnHeader colYScaleRangeMax;
        private System.Windows.Forms.ColumnHeader colYScaleDimension;
        private System.Windows.Forms.ColumnHeader colYScaleInterpolStyle;
        private TD.SandDock.DockContainer dockContainer2;
        private System.Windows.Forms.ColumnHeader colScale;
        private System.Windows.Forms.ContextMenuStrip ctxYScales;
        private System.Windows.Forms.ToolStripMenuItem mnuYScaleNew;
        private System.Windows.Forms.ToolStripMenuItem mnuYScaleRename;
        private System.Windows.Forms.ToolStripSeparator mnuYScalesSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuYScalesDelete;
        private System.Windows.Forms.ToolStripSeparator mnuYScalesSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuYScaleCapture;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointPaste;
        private System.Windows.Forms.ToolStripSeparator mnuDatapointSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointCaptureAll;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointDeleteValues;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointDeleteAllValues;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointCapture;
        private System.Windows.Forms.ToolStripMenuItem mnuYScaleCaptureAll;
        private System.Windows.Forms.Timer timerUpdateViewer;
        private System.Windows.Forms.Timer timerForceUpdate;
        private System.Windows.Forms.TableLayoutPanel tableTrend;
        private System.Windows.Forms.ToolStripSeparator mnuDatapointSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointSearch;
        private System.Windows.Forms.ToolStripMenuItem btnPaste;
        private System.Windows.Forms.ToolStripSeparator mnuProfileSep2;
        private System.Windows.Forms.ToolStripMenuItem btnDuplicate;
        private System.Windows.Forms.ToolStripSeparator mnuProfileSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuDatapointCopy;
        private System.Windows.Forms.Panel plViewer;
        private System.Windows.Forms.TableLayoutPanel tableSettings;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.Label lblGranDim;
        private System.Windows.Forms.TextBox tbGranularity;
        private System.Windows.Forms.Label lblGranularity;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            //save sizes and position of controls and windows
            this.sandDockManager.SaveLayout();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            this.plViewer.Controls.Clear();

            SetInterface(null);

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
            TD.SandDock.DockingRules dockingRules1 = new TD.SandDock.DockingRules();
            TD.SandDock.DockingRules dockingRules2 = new TD.SandDock.DockingRules();
            //
            // ctxDatapoints
            //
            this.ctxDatapoints = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDatapointRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDatapointDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointDeleteValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointDeleteAllValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDatapointSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDatapointCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatapointCaptureAll = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // gbTrend
            // 
            this.gbTrend = new System.Windows.Forms.GroupBox();
            this.tableTrend = new System.Windows.Forms.TableLayoutPanel();
            this.lblTrendProfiles = new System.Windows.Forms.Label();
            this.cbxProfiles = new System.Windows.Forms.ComboBox();
            this.ctxProfile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProfileSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProfileSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProfileSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.plViewer = new System.Windows.Forms.Panel();
            this.dockContainer2 = new TD.SandDock.DockContainer();
            this.dwDatapoints = new TD.SandDock.DockableWindow();
            this.lvDataPoints = new ListViewEx.ListViewEx();
            this.colDataPointDescription = new System.Windows.Forms.ColumnHeader();
            this.colObject = new System.Windows.Forms.ColumnHeader();
            this.colMember = new System.Windows.Forms.ColumnHeader();
            this.colCOV1 = new System.Windows.Forms.ColumnHeader();
            this.colCOV2 = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colDimension = new System.Windows.Forms.ColumnHeader();
            this.colScale = new System.Windows.Forms.ColumnHeader();
            this.dwYScales = new TD.SandDock.DockableWindow();
            this.lvYScales = new ListViewEx.ListViewEx();
            this.colYScaleDescription = new System.Windows.Forms.ColumnHeader();
            this.colYScaleRangeMin = new System.Windows.Forms.ColumnHeader();
            this.colYScaleRangeMax = new System.Windows.Forms.ColumnHeader();
            this.colYScaleDimension = new System.Windows.Forms.ColumnHeader();
            this.colYScaleInterpolStyle = new System.Windows.Forms.ColumnHeader();
            this.ctxYScales = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuYScaleNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYScaleRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYScalesSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuYScalesDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYScalesSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuYScaleCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYScaleCaptureAll = new System.Windows.Forms.ToolStripMenuItem();
            this.dwSettings = new TD.SandDock.DockableWindow();
            this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblGranDim = new System.Windows.Forms.Label();
            this.tbGranularity = new System.Windows.Forms.TextBox();
            this.chkForceUpdateEach = new System.Windows.Forms.CheckBox();
            this.lblSec = new System.Windows.Forms.Label();
            this.txtForceUpdateEach = new System.Windows.Forms.TextBox();
            this.lblGranularity = new System.Windows.Forms.Label();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.ctxWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDock = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.timerUpdateViewer = new System.Windows.Forms.Timer(this.components);
            this.timerForceUpdate = new System.Windows.Forms.Timer(this.components);
            this.ctxDatapoints.SuspendLayout();
            this.gbTrend.SuspendLayout();
            this.tableTrend.SuspendLayout();
            this.ctxProfile.SuspendLayout();
            this.dockContainer2.SuspendLayout();
            this.dwDatapoints.SuspendLayout();
            this.dwYScales.SuspendLayout();
            this.ctxYScales.SuspendLayout();
            this.dwSettings.SuspendLayout();
            this.tableSettings.SuspendLayout();
            this.ctxWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            this.helpProvider.SetHelpKeyword(this.ctxDatapoints, "");
            this.helpProvider.SetHelpString(this.ctxDatapoints, "");
            // 
            // ctxDatapoints
            // 
            this.ctxDatapoints.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDatapointRename,
            this.mnuDatapointCopy,
            this.mnuDatapointPaste,
            this.mnuDatapointSep1,
            this.mnuDatapointDelete,
            this.mnuDatapointDeleteValues,
            this.mnuDatapointDeleteAllValues,
            this.mnuDatapointSep2,
            this.mnuDatapointSearch,
            this.mnuDatapointSep3,
            this.mnuDatapointCapture,
            this.mnuDatapointCaptureAll});
            this.ctxDatapoints.Name = "ctxMenulv";
            this.ctxDatapoints.Size = new System.Drawing.Size(241, 220);
            this.ctxDatapoints.Opening += new System.ComponentModel.CancelEventHandler(this.ctxDatapoints_Opening);
            //
            // mnuDatapointRename
            //
            this.mnuDatapointRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.mnuDatapointRename.Name = "mnuDatapointRename";
            this.mnuDatapointRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuDatapointRename.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointRename.Text = "Rename";
            this.mnuDatapointRename.ToolTipText = "Rename selected datapoint";
            this.mnuDatapointRename.Click += new System.EventHandler(this.mnuDatapointRename_Click);
            // 
            // mnuDatapointCopy
            // 
            this.mnuDatapointCopy.Image = global::QuanoZa.Properties.Resources.Copy16x16;
            this.mnuDatapointCopy.Name = "mnuDatapointCopy";
            this.mnuDatapointCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.mnuDatapointCopy.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointCopy.Text = "Copy";
            this.mnuDatapointCopy.ToolTipText = "Copy object id of data point into clipboard";
            this.mnuDatapointCopy.Click += new System.EventHandler(this.mnuDatapointCopy_Click);
            // 
            // mnuDatapointPaste
            // 
            this.mnuDatapointPaste.Image = global::QuanoZa.Properties.Resources.Paste16x16;
            this.mnuDatapointPaste.Name = "mnuDatapointPaste";
            this.mnuDatapointPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.mnuDatapointPaste.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointPaste.Text = "Paste";
            this.mnuDatapointPaste.ToolTipText = "Paste data point from clipboard";
            this.mnuDatapointPaste.Click += new System.EventHandler(this.mnuDatapointPaste_Click);
            // 
            // mnuDatapointSep1
            // 
            this.mnuDatapointSep1.Name = "mnuDatapointSep1";
            this.mnuDatapointSep1.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuDatapointDelete
            // 
            this.mnuDatapointDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.mnuDatapointDelete.Name = "mnuDatapointDelete";
            this.mnuDatapointDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuDatapointDelete.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointDelete.Text = "Delete";
            this.mnuDatapointDelete.ToolTipText = "Delete selected datapoint including its stored values";
            this.mnuDatapointDelete.Click += new System.EventHandler(this.mnuDatapointDelete_Click);
            // 
            // mnuDatapointDeleteValues
            // 
            this.mnuDatapointDeleteValues.Name = "mnuDatapointDeleteValues";
            this.mnuDatapointDeleteValues.ShortcutKeys = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt;
            this.mnuDatapointDeleteValues.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointDeleteValues.Text = "Delete Values";
            this.mnuDatapointDeleteValues.ToolTipText = "Delete stored values of selected datapoint";
            this.mnuDatapointDeleteValues.Click += new System.EventHandler(this.mnuDatapointDeleteValues_Click);
            // 
            // mnuDatapointDeleteAllValues
            // 
            this.mnuDatapointDeleteAllValues.Name = "mnuDatapointDeleteAllValues";
            this.mnuDatapointDeleteAllValues.ShortcutKeys = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift;
            this.mnuDatapointDeleteAllValues.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointDeleteAllValues.Text = "Delete All Values";
            this.mnuDatapointDeleteAllValues.ToolTipText = "Delete stored values of all datapoints";
            this.mnuDatapointDeleteAllValues.Click += new System.EventHandler(this.mnuDatapointDeleteAllValues_Click);
            // 
            // mnuDatapointSep2
            // 
            this.mnuDatapointSep2.Name = "mnuDatapointSep2";
            this.mnuDatapointSep2.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuDatapointSearch
            // 
            this.mnuDatapointSearch.Name = "mnuDatapointSearch";
            this.mnuDatapointSearch.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B;
            this.mnuDatapointSearch.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointSearch.Text = "&Search in Browser";
            this.mnuDatapointSearch.ToolTipText = "Search object by id in object browser";
            this.mnuDatapointSearch.Click += new System.EventHandler(this.mnuDatapointSearch_Click);
            // 
            // mnuDatapointSep3
            // 
            this.mnuDatapointSep3.Name = "mnuDatapointSep3";
            this.mnuDatapointSep3.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuDatapointCapture
            // 
            this.mnuDatapointCapture.Name = "mnuDatapointCapture";
            this.mnuDatapointCapture.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.mnuDatapointCapture.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointCapture.Text = "&Capture";
            this.mnuDatapointCapture.ToolTipText = "Capture range of values of selected datapoint";
            this.mnuDatapointCapture.Click += new System.EventHandler(this.mnuDatapointCapture_Click);
            // 
            // mnuDatapointCaptureAll
            // 
            this.mnuDatapointCaptureAll.Name = "mnuDatapointCaptureAll";
            this.mnuDatapointCaptureAll.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Shift;
            this.mnuDatapointCaptureAll.Size = new System.Drawing.Size(240, 22);
            this.mnuDatapointCaptureAll.Text = "&Capture All";
            this.mnuDatapointCaptureAll.ToolTipText = "Capture range of values of all datapoints";
            this.mnuDatapointCaptureAll.Click += new System.EventHandler(this.mnuDatapointCapture_Click);
            // 
            // gbTrend
            // 
            this.helpProvider.SetHelpKeyword(this.gbTrend, "");
            this.helpProvider.SetHelpString(this.gbTrend, "");
            this.gbTrend.Controls.Add(this.tableTrend);
            this.gbTrend.Controls.Add(this.dockContainer2);
            this.gbTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTrend.Location = new System.Drawing.Point(0, 0);
            this.gbTrend.Name = "gbTrend";
            this.gbTrend.Padding = new System.Windows.Forms.Padding(6);
            this.gbTrend.Size = new System.Drawing.Size(925, 492);
            this.gbTrend.TabIndex = 0;
            this.gbTrend.TabStop = false;
            this.gbTrend.Text = "Trend";
            // 
            // tableTrend
            // 
            this.tableTrend.ColumnCount = 3;
            this.tableTrend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableTrend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableTrend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableTrend.Controls.Add(this.lblTrendProfiles, 0, 0);
            this.tableTrend.Controls.Add(this.cbxProfiles, 1, 0);
            this.tableTrend.Controls.Add(this.plViewer, 0, 1);
            this.tableTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableTrend, "");
            this.helpProvider.SetHelpString(this.tableTrend, "");
            this.tableTrend.Location = new System.Drawing.Point(6, 19);
            this.tableTrend.Name = "tableTrend";
            this.tableTrend.RowCount = 2;
            this.tableTrend.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTrend.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableTrend.Size = new System.Drawing.Size(913, 286);
            this.tableTrend.TabIndex = 0;
            // 
            // lblTrendProfiles
            // 
            this.lblTrendProfiles.AutoSize = true;
            this.lblTrendProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblTrendProfiles, "");
            this.helpProvider.SetHelpString(this.lblTrendProfiles, "");
            this.lblTrendProfiles.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTrendProfiles.Location = new System.Drawing.Point(3, 3);
            this.lblTrendProfiles.Margin = new System.Windows.Forms.Padding(3);
            this.lblTrendProfiles.Name = "lblTrendProfiles";
            this.lblTrendProfiles.Size = new System.Drawing.Size(44, 21);
            this.lblTrendProfiles.TabIndex = 0;
            this.lblTrendProfiles.Text = "Profiles:";
            this.lblTrendProfiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxProfiles
            // 
            this.cbxProfiles.AllowDrop = true;
            this.cbxProfiles.ContextMenuStrip = this.ctxProfile;
            this.cbxProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxProfiles.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxProfiles, "");
            this.helpProvider.SetHelpString(this.cbxProfiles, "");
            this.cbxProfiles.Location = new System.Drawing.Point(53, 3);
            this.cbxProfiles.Name = "cbxProfiles";
            this.cbxProfiles.Size = new System.Drawing.Size(170, 21);
            this.cbxProfiles.TabIndex = 1;
            this.cbxProfiles.DropDown += new System.EventHandler(this.cbxTrendProfiles_DropDown);
            this.cbxProfiles.SelectionChangeCommitted += new System.EventHandler(this.cbxTrendProfiles_SelectionChangeCommitted);
            this.cbxProfiles.TextUpdate += new System.EventHandler(this.cbxProfiles_TextUpdate);
            this.cbxProfiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.cbxProfiles_DragDrop);
            this.cbxProfiles.DragOver += new System.Windows.Forms.DragEventHandler(this.cbxProfiles_DragOver);
            this.cbxProfiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxProfiles_KeyDown);
            this.cbxProfiles.Leave += new System.EventHandler(this.cbxProfiles_Leave);
            // 
            // ctxProfile
            // 
            this.helpProvider.SetHelpKeyword(this.ctxProfile, "");
            this.helpProvider.SetHelpString(this.ctxProfile, "");
            this.ctxProfile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.mnuProfileSep1,
            this.btnCopy,
            this.btnPaste,
            this.mnuProfileSep2,
            this.btnDuplicate,
            this.mnuProfileSep3,
            this.btnDelete});
            this.ctxProfile.Name = "ctxMenu";
            this.ctxProfile.Size = new System.Drawing.Size(167, 132);
            this.ctxProfile.Opening += new System.ComponentModel.CancelEventHandler(this.ctxProfile_Opening);

            // 
            // btnNew
            // 
            this.btnNew.Image = global::QuanoZa.Properties.Resources.New16x16;
            this.btnNew.Name = "btnNew";
            this.btnNew.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
            this.btnNew.Size = new System.Drawing.Size(166, 22);
            this.btnNew.Text = "New";
            this.btnNew.ToolTipText = "Create a new empty profile";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // mnuProfileSep1
            // 
            this.mnuProfileSep1.Name = "mnuProfileSep1";
            this.mnuProfileSep1.Size = new System.Drawing.Size(163, 6);
            // 
            // btnCopy
            // 
            this.btnCopy.Image = global::QuanoZa.Properties.Resources.Copy16x16;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.btnCopy.Size = new System.Drawing.Size(166, 22);
            this.btnCopy.Text = "Copy";
            this.btnCopy.ToolTipText = "Copy the selected profile into clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Image = global::QuanoZa.Properties.Resources.Paste16x16;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.btnPaste.Size = new System.Drawing.Size(166, 22);
            this.btnPaste.Text = "Paste";
            this.btnPaste.ToolTipText = "Paste watch page into a new profile";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // mnuProfileSep2
            // 
            this.mnuProfileSep2.Name = "mnuProfileSep2";
            this.mnuProfileSep2.Size = new System.Drawing.Size(163, 6);
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Image = global::QuanoZa.Properties.Resources.CopyFile16x16;
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
            this.btnDuplicate.Size = new System.Drawing.Size(166, 22);
            this.btnDuplicate.Text = "Duplicate";
            this.btnDuplicate.ToolTipText = "Copy the selected profile to a new profile";
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // mnuProfileSep3
            // 
            this.mnuProfileSep3.Name = "mnuProfileSep3";
            this.mnuProfileSep3.Size = new System.Drawing.Size(163, 6);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(166, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTipText = "Delete selected profile";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // plViewer
            // 
            this.tableTrend.SetColumnSpan(this.plViewer, 3);
            this.plViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.plViewer, "");
            this.helpProvider.SetHelpString(this.plViewer, "");
            this.plViewer.Location = new System.Drawing.Point(3, 30);
            this.plViewer.Name = "plViewer";
            this.plViewer.Size = new System.Drawing.Size(907, 253);
            this.plViewer.TabIndex = 2;
            // 
            // dockContainer2
            // 
            this.dockContainer2.ContentSize = 177;
            this.dockContainer2.Controls.Add(this.dwDatapoints);
            this.dockContainer2.Controls.Add(this.dwYScales);
            this.dockContainer2.Controls.Add(this.dwSettings);
            this.dockContainer2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpProvider.SetHelpKeyword(this.dockContainer2, "");
            this.helpProvider.SetHelpString(this.dockContainer2, "");
            this.dockContainer2.LayoutSystem = new TD.SandDock.SplitLayoutSystem(new System.Drawing.SizeF(250F, 400F), System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(new System.Drawing.SizeF(600F, 200F), new TD.SandDock.DockControl[] {
                                this.dwDatapoints,
                                this.dwYScales,
            this.dwSettings}, this.dwDatapoints)});
            this.dockContainer2.Location = new System.Drawing.Point(6, 305);
            this.dockContainer2.Manager = this.sandDockManager;
            this.dockContainer2.Name = "dockContainer2";
            this.dockContainer2.Size = new System.Drawing.Size(913, 181);
            this.dockContainer2.TabIndex = 0;
            // 
            // dwDatapoints
            // 
            this.dwDatapoints.AllowClose = false;
            this.dwDatapoints.Controls.Add(this.lvDataPoints);
            dockingRules1.AllowDockBottom = true;
            dockingRules1.AllowDockLeft = false;
            dockingRules1.AllowDockRight = false;
            dockingRules1.AllowDockTop = true;
            dockingRules1.AllowFloat = true;
            dockingRules1.AllowTab = false;
            this.dwDatapoints.DockingRules = dockingRules1;
            this.dwDatapoints.FloatingSize = new System.Drawing.Size(600, 200);
            this.dwDatapoints.Guid = new System.Guid("cec51c2f-0437-4985-91f5-896fbae8eb50");
            this.helpProvider.SetHelpKeyword(this.dwDatapoints, "");
            this.helpProvider.SetHelpString(this.dwDatapoints, "");
            this.dwDatapoints.Location = new System.Drawing.Point(0, 22);
            this.dwDatapoints.Name = "dwDatapoints";
            this.dwDatapoints.PrimaryControl = this.lvDataPoints;
            this.dwDatapoints.Size = new System.Drawing.Size(913, 135);
            this.dwDatapoints.TabImage = global::QuanoZa.Properties.Resources.TrendDatapointSettings16x16;
            this.dwDatapoints.TabIndex = 0;
            this.dwDatapoints.TabText = "Datapoints";
            this.dwDatapoints.Text = "Trend Datapoints";
            // 
            // lvDataPoints
            // 
            this.lvDataPoints.AllowColumnReorder = true;
            this.lvDataPoints.AllowDrop = true;
            this.lvDataPoints.CheckBoxes = true;
            this.lvDataPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDataPointDescription,
            this.colObject,
            this.colMember,
            this.colCOV1,
            this.colCOV2,
            this.colType,
            this.colDimension,
            this.colScale});
            this.lvDataPoints.ColumnWidths = "150,110,110,75,75,80,75,60";
            this.lvDataPoints.ContextMenuStrip = this.ctxDatapoints;
            this.lvDataPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDataPoints.DoubleClickActivation = true;
            this.lvDataPoints.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvDataPoints, "");
            this.helpProvider.SetHelpString(this.lvDataPoints, "");
            this.lvDataPoints.Location = new System.Drawing.Point(0, 0);
            this.lvDataPoints.Name = "lvDataPoints";
            this.lvDataPoints.Size = new System.Drawing.Size(913, 135);
            this.lvDataPoints.SortableColumns = null;
            this.lvDataPoints.TabIndex = 0;
            this.lvDataPoints.UseCompatibleStateImageBehavior = false;
            this.lvDataPoints.View = System.Windows.Forms.View.Details;
            this.lvDataPoints.SubItemClicked += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvDataPoints_SubItemClicked);
            this.lvDataPoints.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvDataPoints_SubItemBeginEditing);
            this.lvDataPoints.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvDataPoints_SubItemEndEditing);
            this.lvDataPoints.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvDataPoints_DragDrop);
            this.lvDataPoints.DragOver += new System.Windows.Forms.DragEventHandler(this.lvDataPoints_DragOver);
            // 
            // colDataPointDescription
            // 
            this.colDataPointDescription.Tag = "0";
            this.colDataPointDescription.Text = "Datapoint";
            this.colDataPointDescription.Width = 150;
            // 
            // colObject
            // 
            this.colObject.Text = "Object";
            this.colObject.Width = 110;
            // 
            // colMember
            // 
            this.colMember.Text = "Member";
            this.colMember.Width = 110;
            // 
            // colCOV1
            // 
            this.colCOV1.Tag = "0";
            this.colCOV1.Text = "COV 1";
            this.colCOV1.Width = 75;
            // 
            // colCOV2
            // 
            this.colCOV2.Tag = "0";
            this.colCOV2.Text = "COV 2";
            this.colCOV2.Width = 75;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 80;
            // 
            // colDimension
            // 
            this.colDimension.Text = "Dimension";
            this.colDimension.Width = 75;
            // 
            // colScale
            // 
            this.colScale.Text = "Scale";
            // 
            // dwYScales
            // 
            this.dwYScales.AllowClose = false;
            this.dwYScales.Controls.Add(this.lvYScales);
            dockingRules2.AllowDockBottom = true;
            dockingRules2.AllowDockLeft = false;
            dockingRules2.AllowDockRight = false;
            dockingRules2.AllowDockTop = true;
            dockingRules2.AllowFloat = true;
            dockingRules2.AllowTab = false;
            this.dwYScales.DockingRules = dockingRules2;
            this.dwYScales.FloatingSize = new System.Drawing.Size(600, 200);
            this.dwYScales.Guid = new System.Guid("472e5af6-5fd1-4472-ae6f-3a2b07429315");
            this.helpProvider.SetHelpKeyword(this.dwYScales, "");
            this.helpProvider.SetHelpString(this.dwYScales, "");
            this.dwYScales.Location = new System.Drawing.Point(0, 22);
            this.dwYScales.Name = "dwYScales";
            this.dwYScales.PrimaryControl = this.lvYScales;
            this.dwYScales.Size = new System.Drawing.Size(913, 135);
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
            this.lvYScales.ContextMenuStrip = this.ctxYScales;
            this.lvYScales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvYScales.DoubleClickActivation = true;
            this.lvYScales.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.lvYScales, "");
            this.helpProvider.SetHelpString(this.lvYScales, "");
            this.lvYScales.Location = new System.Drawing.Point(0, 0);
            this.lvYScales.Name = "lvYScales";
            this.lvYScales.Size = new System.Drawing.Size(913, 135);
            this.lvYScales.SortableColumns = null;
            this.lvYScales.TabIndex = 1;
            this.lvYScales.UseCompatibleStateImageBehavior = false;
            this.lvYScales.View = System.Windows.Forms.View.Details;
            this.lvYScales.SubItemClicked += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvYScales_SubItemClicked);
            this.lvYScales.SubItemBeginEditing += new System.EventHandler<ListViewEx.SubItemEventArgs>(this.lvYScales_SubItemBeginEditing);
            this.lvYScales.SubItemEndEditing += new System.EventHandler<ListViewEx.SubItemEndEditingEventArgs>(this.lvYScales_SubItemEndEditing);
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
            // ctxYScales
            // 
            this.helpProvider.SetHelpKeyword(this.ctxYScales, "");
            this.helpProvider.SetHelpString(this.ctxYScales, "");
            this.ctxYScales.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuYScaleNew,
            this.mnuYScaleRename,
            this.mnuYScalesSep1,
            this.mnuYScalesDelete,
            this.mnuYScalesSep2,
            this.mnuYScaleCapture,
            this.mnuYScaleCaptureAll});
            this.ctxYScales.Name = "ctxMenulv";
            this.ctxYScales.Size = new System.Drawing.Size(172, 126);
            this.ctxYScales.Opening += new System.ComponentModel.CancelEventHandler(this.ctxYScales_Opening);
            // 
            // mnuYScaleNew
            // 
            this.mnuYScaleNew.Name = "mnuYScaleNew";
            this.mnuYScaleNew.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.mnuYScaleNew.Size = new System.Drawing.Size(171, 22);
            this.mnuYScaleNew.Text = "New";
            this.mnuYScaleNew.ToolTipText = "Create new scale";
            this.mnuYScaleNew.Click += new System.EventHandler(this.mnuYScaleNew_Click);
            // 
            // mnuYScaleRename
            // 
            this.mnuYScaleRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.mnuYScaleRename.Name = "mnuYScaleRename";
            this.mnuYScaleRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuYScaleRename.Size = new System.Drawing.Size(171, 22);
            this.mnuYScaleRename.Text = "Rename";
            this.mnuYScaleRename.ToolTipText = "Rename selected scale";
            this.mnuYScaleRename.Click += new System.EventHandler(this.mnuYScaleRename_Click);
            // 
            // mnuYScalesSep1
            // 
            this.mnuYScalesSep1.Name = "mnuYScalesSep1";
            this.mnuYScalesSep1.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuYScalesDelete
            // 
            this.mnuYScalesDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.mnuYScalesDelete.Name = "mnuYScalesDelete";
            this.mnuYScalesDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuYScalesDelete.Size = new System.Drawing.Size(171, 22);
            this.mnuYScalesDelete.Text = "Delete";
            this.mnuYScalesDelete.ToolTipText = "Delete selected scale";
            this.mnuYScalesDelete.Click += new System.EventHandler(this.mnuYScalesDelete_Click);
            // 
            // mnuYScalesSep2
            // 
            this.mnuYScalesSep2.Name = "mnuYScalesSep2";
            this.mnuYScalesSep2.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuYScaleCapture
            // 
            this.mnuYScaleCapture.Name = "mnuYScaleCapture";
            this.mnuYScaleCapture.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.mnuYScaleCapture.Size = new System.Drawing.Size(171, 22);
            this.mnuYScaleCapture.Text = "&Capture";
            this.mnuYScaleCapture.ToolTipText = "Capture range of values for selected scale";
            this.mnuYScaleCapture.Click += new System.EventHandler(this.mnuYScaleCapture_Click);
            // 
            // mnuYScaleCaptureAll
            // 
            this.mnuYScaleCaptureAll.Name = "mnuYScaleCaptureAll";
            this.mnuYScaleCaptureAll.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.mnuYScaleCaptureAll.Size = new System.Drawing.Size(171, 22);
            this.mnuYScaleCaptureAll.Text = "&Capture All";
            this.mnuYScaleCaptureAll.ToolTipText = "Capture range of values for selected scale";
            this.mnuYScaleCaptureAll.Click += new System.EventHandler(this.mnuYScaleCapture_Click);
            // 
            // dwSettings
            // 
            this.dwSettings.AllowClose = false;
            this.dwSettings.Controls.Add(this.tableSettings);
            this.dwSettings.Guid = new System.Guid("8128ea5d-0971-4433-9f69-a256d9244225");
            this.helpProvider.SetHelpKeyword(this.dwSettings, "");
            this.helpProvider.SetHelpString(this.dwSettings, "");
            this.dwSettings.Location = new System.Drawing.Point(0, 0);
            this.dwSettings.Name = "dwSettings";
            this.dwSettings.PrimaryControl = this.txtForceUpdateEach;
            this.dwSettings.Size = new System.Drawing.Size(913, 135);
            this.dwSettings.TabImage = global::QuanoZa.Properties.Resources.TrendOnlineSettings16x16;
            this.dwSettings.TabIndex = 1;
            this.dwSettings.Text = "Settings Online Trend";
            // 
            // tableSettings
            // 
            this.tableSettings.ColumnCount = 5;
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSettings.Controls.Add(this.lblGranDim, 3, 2);
            this.tableSettings.Controls.Add(this.tbGranularity, 2, 2);
            this.tableSettings.Controls.Add(this.chkForceUpdateEach, 1, 1);
            this.tableSettings.Controls.Add(this.lblSec, 3, 1);
            this.tableSettings.Controls.Add(this.txtForceUpdateEach, 2, 1);
            this.tableSettings.Controls.Add(this.lblGranularity, 1, 2);
            this.tableSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableSettings, "");
            this.helpProvider.SetHelpString(this.tableSettings, "");
            this.tableSettings.Location = new System.Drawing.Point(0, 0);
            this.tableSettings.Name = "tableSettings";
            this.tableSettings.RowCount = 4;
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSettings.Size = new System.Drawing.Size(913, 135);
            this.tableSettings.TabIndex = 0;
            // 
            // lblGranDim
            // 
            this.lblGranDim.AutoSize = true;
            this.lblGranDim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblGranDim, "");
            this.helpProvider.SetHelpString(this.lblGranDim, "");
            this.lblGranDim.Location = new System.Drawing.Point(170, 39);
            this.lblGranDim.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.lblGranDim.Name = "lblGranDim";
            this.lblGranDim.Size = new System.Drawing.Size(24, 19);
            this.lblGranDim.TabIndex = 5;
            this.lblGranDim.Text = "sec";
            this.lblGranDim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbGranularity
            // 
            this.tbGranularity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tbGranularity, "");
            this.helpProvider.SetHelpString(this.tbGranularity, "");
            this.tbGranularity.Location = new System.Drawing.Point(126, 39);
            this.tbGranularity.Name = "tbGranularity";
            this.tbGranularity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tbGranularity.Size = new System.Drawing.Size(38, 20);
            this.tbGranularity.TabIndex = 4;
            this.tbGranularity.Text = "0";
            // 
            // chkForceUpdateEach
            // 
            this.chkForceUpdateEach.AutoSize = true;
            this.chkForceUpdateEach.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.chkForceUpdateEach, "");
            this.helpProvider.SetHelpString(this.chkForceUpdateEach, "");
            this.chkForceUpdateEach.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkForceUpdateEach.Location = new System.Drawing.Point(13, 13);
            this.chkForceUpdateEach.Name = "chkForceUpdateEach";
            this.chkForceUpdateEach.Size = new System.Drawing.Size(107, 20);
            this.chkForceUpdateEach.TabIndex = 0;
            this.chkForceUpdateEach.Text = "Force read each:";
            this.chkForceUpdateEach.UseVisualStyleBackColor = true;
            this.chkForceUpdateEach.CheckedChanged += new System.EventHandler(this.chkForceUpdateEach_CheckedChanged);
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblSec, "");
            this.helpProvider.SetHelpString(this.lblSec, "");
            this.lblSec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSec.Location = new System.Drawing.Point(170, 13);
            this.lblSec.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(24, 19);
            this.lblSec.TabIndex = 2;
            this.lblSec.Text = "sec";
            this.lblSec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtForceUpdateEach
            // 
            this.txtForceUpdateEach.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.txtForceUpdateEach, "");
            this.helpProvider.SetHelpString(this.txtForceUpdateEach, "");
            this.txtForceUpdateEach.Location = new System.Drawing.Point(126, 13);
            this.txtForceUpdateEach.Name = "txtForceUpdateEach";
            this.txtForceUpdateEach.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtForceUpdateEach.Size = new System.Drawing.Size(38, 20);
            this.txtForceUpdateEach.TabIndex = 1;
            this.txtForceUpdateEach.Text = "10";
            this.txtForceUpdateEach.TextChanged += new System.EventHandler(this.txtForceUpdateEach_TextChanged);
            // 
            // lblGranularity
            // 
            this.lblGranularity.AutoSize = true;
            this.lblGranularity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblGranularity, "");
            this.helpProvider.SetHelpString(this.lblGranularity, "");
            this.lblGranularity.Location = new System.Drawing.Point(30, 39);
            this.lblGranularity.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.lblGranularity.Name = "lblGranularity";
            this.lblGranularity.Size = new System.Drawing.Size(90, 20);
            this.lblGranularity.TabIndex = 3;
            this.lblGranularity.Text = "Granularity:";
            this.lblGranularity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sandDockManager
            // 
            this.sandDockManager.AllowKeyboardNavigation = false;
            this.sandDockManager.DockSystemContainer = this.gbTrend;
            this.sandDockManager.OwnerForm = null;
            this.sandDockManager.SelectTabsOnDrag = true;
            this.sandDockManager.ShowControlContextMenu += new ShowControlContextMenuEventHandler(this.sandDockManager_ShowControlContextMenu);
            this.sandDockManager.DockControlActivated += new DockControlEventHandler(this.sandDockManager_DockControlActivated);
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
            // timerUpdateViewer
            // 
            this.timerUpdateViewer.Interval = 2000;
            this.timerUpdateViewer.Tick += new System.EventHandler(this.timerUpdateViewer_Tick);
            // 
            // timerForceUpdate
            // 
            this.timerForceUpdate.Interval = 10000;
            this.timerForceUpdate.Tick += new System.EventHandler(this.timerForceUpdate_Tick);
            // 
            // TrendControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbTrend);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "TrendControl";
            this.Size = new System.Drawing.Size(925, 492);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.TrendControl_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.TrendControl_DragOver);
            this.ctxDatapoints.ResumeLayout(false);
            this.gbTrend.ResumeLayout(false);
            this.tableTrend.ResumeLayout(false);
            this.tableTrend.PerformLayout();
            this.ctxProfile.ResumeLayout(false);
            this.dockContainer2.ResumeLayout(false);
            this.dwDatapoints.ResumeLayout(false);
            this.dwYScales.ResumeLayout(false);
            this.ctxYScales.ResumeLayout(false);
            this.dwSettings.ResumeLayout(false);
            this.tableSettings.ResumeLayout(false);
            this.tableSettings.PerformLayout();
            this.ctxWindow.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
