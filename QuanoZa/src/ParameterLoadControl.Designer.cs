using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuanoZa.Properties;

namespace QuanoZa
{
    partial class ParameterLoadControl
    {
        #region Designer fields

        private IContainer components;
        private ContextMenuStrip ctxParameter;
        private ToolStripMenuItem mnuDelete;
        private ToolStripMenuItem mnuUpload;
        private ToolStripMenuItem mnuDownload;
        private ToolStripMenuItem mnuRename;
        private ToolStripSeparator mnuSep2;
        private ToolStripMenuItem mnuExportSD;
        private ToolStripMenuItem mnuImportSD;
        private ProgressBar prbParamLoading;
        private ListViewEx.ListViewEx lvFiles;
        private ColumnHeader colDesc;
        private ColumnHeader colFile;
        private ColumnHeader colTime;
        private ColumnHeader colType;
        private Button btnDownload;
        private Button btnCancel;
        private Label lblMsg;
        private Button btnUpload;
        private ToolStripMenuItem mnuExport;
        private ToolStripMenuItem mnuImport;
        private OpenFileDialog dlgImport;
        private SaveFileDialog dlgExport;
        private TableLayoutPanel tableParam;
        private Panel panelParam;
        private ToolTip ttParam;
        private ToolStripSeparator mnuSep3;
        private ToolStripMenuItem mnuArrange;
        private GroupBox gbRestore;
        private TableLayoutPanel tbRestore;
        private RadioButton rbRestNorm;
        private RadioButton rbRestAll;
        private RadioButton rbRestPart;
        private CheckBox chkRestCal;
        private CheckBox chkRestTrend;
        private CheckBox chkRestCOM;
        private ToolStripMenuItem mnuCopy;
        private ToolStripSeparator mnuSep4;
        private ToolStripMenuItem mnuImportInt;
        private ToolStripMenuItem mnuImportExport;
        private ToolStripSeparator mnuSep5;
        private GroupBox gbParam;
        private CheckBox chkRestEnableObj;

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            gbParam = new GroupBox();
            tableParam = new TableLayoutPanel();
            btnDownload = new Button();
            lvFiles = new ListViewEx.ListViewEx();
            colDesc = new ColumnHeader();
            colFile = new ColumnHeader();
            colTime = new ColumnHeader();
            colType = new ColumnHeader();
            ctxParameter = new ContextMenuStrip(components);
            mnuUpload = new ToolStripMenuItem();
            mnuDownload = new ToolStripMenuItem();
            mnuImportExport = new ToolStripMenuItem();
            mnuExport = new ToolStripMenuItem();
            mnuImport = new ToolStripMenuItem();
            mnuImportInt = new ToolStripMenuItem();
            mnuSep5 = new ToolStripSeparator();
            mnuImportSD = new ToolStripMenuItem();
            mnuExportSD = new ToolStripMenuItem();
            mnuSep2 = new ToolStripSeparator();
            mnuRename = new ToolStripMenuItem();
            mnuCopy = new ToolStripMenuItem();
            mnuSep3 = new ToolStripSeparator();
            mnuDelete = new ToolStripMenuItem();
            mnuSep4 = new ToolStripSeparator();
            mnuArrange = new ToolStripMenuItem();
            btnCancel = new Button();
            panelParam = new Panel();
            lblMsg = new Label();
            prbParamLoading = new ProgressBar();
            gbRestore = new GroupBox();
            tbRestore = new TableLayoutPanel();
            rbRestNorm = new RadioButton();
            rbRestAll = new RadioButton();
            rbRestPart = new RadioButton();
            chkRestCal = new CheckBox();
            chkRestTrend = new CheckBox();
            chkRestCOM = new CheckBox();
            chkRestEnableObj = new CheckBox();
            btnUpload = new Button();
            dlgImport = new OpenFileDialog();
            dlgExport = new SaveFileDialog();
            ttParam = new ToolTip(components);
            var mnuSep1 = new ToolStripSeparator();
            gbParam.SuspendLayout();
            tableParam.SuspendLayout();
            ctxParameter.SuspendLayout();
            panelParam.SuspendLayout();
            gbRestore.SuspendLayout();
            tbRestore.SuspendLayout();
            SuspendLayout();
            // 
            // mnuSep1
            // 
            mnuSep1.Name = "mnuSep1";
            mnuSep1.Size = new Size(202, 6);
            // 
            // gbParam
            // 
            gbParam.Controls.Add(tableParam);
            gbParam.Dock = DockStyle.Fill;
            gbParam.Location = new Point(0, 0);
            gbParam.Name = "gbParam";
            gbParam.Padding = new Padding(6);
            gbParam.Size = new Size(704, 455);
            gbParam.TabIndex = 0;
            gbParam.TabStop = false;
            gbParam.Text = "Parameter Loading";
            // 
            // tableParam
            // 
            tableParam.ColumnCount = 4;
            tableParam.ColumnStyles.Add(new ColumnStyle());
            tableParam.ColumnStyles.Add(new ColumnStyle());
            tableParam.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableParam.ColumnStyles.Add(new ColumnStyle());
            tableParam.Controls.Add(btnDownload, 3, 0);
            tableParam.Controls.Add(lvFiles, 0, 2);
            tableParam.Controls.Add(btnCancel, 3, 3);
            tableParam.Controls.Add(panelParam, 0, 3);
            tableParam.Controls.Add(gbRestore, 0, 0);
            tableParam.Controls.Add(btnUpload, 1, 0);
            tableParam.Dock = DockStyle.Fill;
            tableParam.Location = new Point(6, 19);
            tableParam.Name = "tableParam";
            tableParam.RowCount = 4;
            tableParam.RowStyles.Add(new RowStyle());
            tableParam.RowStyles.Add(new RowStyle());
            tableParam.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableParam.RowStyles.Add(new RowStyle());
            tableParam.Size = new Size(692, 430);
            tableParam.TabIndex = 14;
            // 
            // btnDownload
            // 
            btnDownload.Dock = DockStyle.Fill;
            btnDownload.Image = Resources.ParameterUpAndDownloadTargetToPC16x16;
            btnDownload.ImageAlign = ContentAlignment.MiddleLeft;
            btnDownload.ImeMode = ImeMode.NoControl;
            btnDownload.Location = new Point(568, 3);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new Size(121, 25);
            btnDownload.TabIndex = 2;
            btnDownload.Text = "Target -> PC";
            ttParam.SetToolTip(btnDownload, "Load Parameter from Target to PC");
            btnDownload.UseVisualStyleBackColor = true;
            btnDownload.Click += btnDownload_Click;
            // 
            // lvFiles
            // 
            lvFiles.AllowColumnReorder = true;
            lvFiles.Columns.AddRange(new[] { colDesc, colFile, colTime, colType });
            tableParam.SetColumnSpan(lvFiles, 4);
            lvFiles.ColumnWidths = "109,97,81,83";
            lvFiles.ContextMenuStrip = ctxParameter;
            lvFiles.Dock = DockStyle.Fill;
            lvFiles.FullRowSelect = true;
            lvFiles.HideSelection = false;
            lvFiles.Location = new Point(3, 189);
            lvFiles.Name = "lvFiles";
            lvFiles.Size = new Size(686, 207);
            lvFiles.SortableColumns = new[] { 0, 1, 2, 3 };
            lvFiles.TabIndex = 3;
            lvFiles.UseCompatibleStateImageBehavior = false;
            lvFiles.View = View.Details;
            lvFiles.SubItemBeginEditing += lvFile_SubItemBeginEditing;
            lvFiles.SubItemEndEditing += lvFile_SubItemEndEditing;
            lvFiles.ItemSelectionChanged += lvFile_ItemSelectionChanged;
            lvFiles.MouseDown += lvFile_MouseDown;
            // 
            // colDesc
            // 
            colDesc.Text = "Description";
            colDesc.Width = 109;
            // 
            // colFile
            // 
            colFile.Text = "File";
            colFile.Width = 97;
            // 
            // colTime
            // 
            colTime.Text = "Time";
            colTime.Width = 81;
            // 
            // colType
            // 
            colType.Text = "Type";
            colType.Width = 83;
            // 
            // ctxParameter
            // 
            ctxParameter.Items.AddRange(new ToolStripItem[]
            {
                mnuUpload, mnuDownload, mnuSep1, mnuImportExport, mnuSep2, mnuRename, mnuCopy, mnuSep3, mnuDelete, mnuSep4, mnuArrange
            });
            ctxParameter.Name = "ctxParameter";
            ctxParameter.Size = new Size(206, 182);
            ctxParameter.Opening += ctxParameter_Opening;
            // 
            // mnuUpload
            // 
            mnuUpload.Image = Resources.ParameterUpAndDownloadPCToTarget16x16;
            mnuUpload.Name = "mnuUpload";
            mnuUpload.Size = new Size(205, 22);
            mnuUpload.Text = "PC->Target";
            mnuUpload.ToolTipText = "Upload parameter file to controller";
            mnuUpload.Click += uploadToolStripMenuItem_Click;
            // 
            // mnuDownload
            // 
            mnuDownload.Image = Resources.ParameterUpAndDownloadTargetToPC16x16;
            mnuDownload.Name = "mnuDownload";
            mnuDownload.Size = new Size(205, 22);
            mnuDownload.Text = "Target -> PC";
            mnuDownload.ToolTipText = "Download parameter file from controller";
            mnuDownload.Click += downloadToolStripMenuItem_Click;
            // 
            // mnuImportExport
            // 
            mnuImportExport.DropDownItems.AddRange(new ToolStripItem[]
            {
                mnuExport, mnuImport, mnuImportInt, mnuSep5, mnuImportSD, mnuExportSD
            });
            mnuImportExport.Name = "mnuImportExport";
            mnuImportExport.Size = new Size(205, 22);
            mnuImportExport.Text = "Import and Export";
            mnuImportExport.DropDownOpening += mnuImportExport_DropDownOpening;
            // 
            // mnuExport
            // 
            mnuExport.Name = "mnuExport";
            mnuExport.Size = new Size(146, 22);
            mnuExport.Text = "Export...";
            mnuExport.ToolTipText = "Export parameter file to external folder";
            mnuExport.Click += mnuExport_Click;
            // 
            // mnuImport
            // 
            mnuImport.Name = "mnuImport";
            mnuImport.Size = new Size(146, 22);
            mnuImport.Text = "Import...";
            mnuImport.ToolTipText = "Import parameter file from external folder";
            mnuImport.Click += mnuImport_Click;
            // 
            // mnuImportInt
            // 
            mnuImportInt.Image = Resources.LanguageSupportImport16x16;
            mnuImportInt.Name = "mnuImportInt";
            mnuImportInt.Size = new Size(146, 22);
            mnuImportInt.Text = "&Import";
            mnuImportInt.ToolTipText = "Imports file from project";
            mnuImportInt.Click += mnuImportInt_Click;
            // 
            // mnuSep5
            // 
            mnuSep5.Name = "mnuSep5";
            mnuSep5.Size = new Size(143, 6);
            // 
            // mnuImportSD
            // 
            mnuImportSD.Name = "mnuImportSD";
            mnuImportSD.Size = new Size(146, 22);
            mnuImportSD.Text = "SD-Card->PC";
            mnuImportSD.ToolTipText = "Load parameter file from SD-Card";
            mnuImportSD.DropDownOpening += OnDropDownOpening;
            // 
            // mnuExportSD
            // 
            mnuExportSD.Name = "mnuExportSD";
            mnuExportSD.Size = new Size(146, 22);
            mnuExportSD.Text = "PC->SD-Card";
            mnuExportSD.ToolTipText = "Save parameter file to SD-Card";
            mnuExportSD.DropDownOpening += OnDropDownOpening;
            // 
            // mnuSep2
            // 
            mnuSep2.Name = "mnuSep2";
            mnuSep2.Size = new Size(202, 6);
            // 
            // mnuRename
            // 
            mnuRename.Image = Resources.Rename16x16;
            mnuRename.Name = "mnuRename";
            mnuRename.ShortcutKeys = Keys.F2;
            mnuRename.Size = new Size(205, 22);
            mnuRename.Text = "Rename";
            mnuRename.ToolTipText = "Rename description of parameter file";
            mnuRename.Click += mnuRename_Click;
            // 
            // mnuCopy
            // 
            mnuCopy.Image = Resources.Copy16x16;
            mnuCopy.Name = "mnuCopy";
            mnuCopy.ShortcutKeys = Keys.Control | Keys.C;
            mnuCopy.Size = new Size(205, 22);
            mnuCopy.Text = "Duplicate";
            mnuCopy.ToolTipText = "Duplicate selected parameter file and create new entry";
            mnuCopy.Click += mnuCopy_Click;
            // 
            // mnuSep3
            // 
            mnuSep3.Name = "mnuSep3";
            mnuSep3.Size = new Size(202, 6);
            // 
            // mnuDelete
            // 
            mnuDelete.Image = Resources.Delete16x16;
            mnuDelete.Name = "mnuDelete";
            mnuDelete.ShortcutKeys = Keys.Delete;
            mnuDelete.Size = new Size(205, 22);
            mnuDelete.Text = "Delete";
            mnuDelete.ToolTipText = "Delete parameter file";
            mnuDelete.Click += deleteToolStripMenuItem_Click;
            // 
            // mnuSep4
            // 
            mnuSep4.Name = "mnuSep4";
            mnuSep4.Size = new Size(202, 6);
            // 
            // mnuArrange
            // 
            mnuArrange.Image = Resources.ArrangeWindow16x16;
            mnuArrange.Name = "mnuArrange";
            mnuArrange.ShortcutKeys = Keys.Alt | Keys.A;
            mnuArrange.Size = new Size(205, 22);
            mnuArrange.Text = "&Arrange Columns";
            mnuArrange.ToolTipText = "Arranges the columns of the foreground window";
            mnuArrange.Click += mnuArrange_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.ImeMode = ImeMode.NoControl;
            btnCancel.Location = new Point(638, 405);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(51, 22);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // panelParam
            // 
            tableParam.SetColumnSpan(panelParam, 3);
            panelParam.Controls.Add(lblMsg);
            panelParam.Controls.Add(prbParamLoading);
            panelParam.Dock = DockStyle.Fill;
            panelParam.Location = new Point(3, 402);
            panelParam.Name = "panelParam";
            panelParam.Padding = new Padding(3);
            panelParam.Size = new Size(559, 25);
            panelParam.TabIndex = 4;
            panelParam.VisibleChanged += panelParam_VisibleChanged;
            // 
            // lblMsg
            // 
            lblMsg.Dock = DockStyle.Fill;
            lblMsg.Location = new Point(3, 3);
            lblMsg.Margin = new Padding(3);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new Size(553, 19);
            lblMsg.TabIndex = 0;
            lblMsg.Text = "###";
            lblMsg.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // prbParamLoading
            // 
            prbParamLoading.Dock = DockStyle.Fill;
            prbParamLoading.Location = new Point(3, 3);
            prbParamLoading.Name = "prbParamLoading";
            prbParamLoading.Size = new Size(553, 19);
            prbParamLoading.TabIndex = 4;
            // 
            // gbRestore
            // 
            gbRestore.Controls.Add(tbRestore);
            gbRestore.Dock = DockStyle.Fill;
            gbRestore.Location = new Point(3, 3);
            gbRestore.Name = "gbRestore";
            tableParam.SetRowSpan(gbRestore, 2);
            gbRestore.Size = new Size(220, 180);
            gbRestore.TabIndex = 0;
            gbRestore.TabStop = false;
            gbRestore.Text = "Restore Selection";
            // 
            // tbRestore
            // 
            tbRestore.ColumnCount = 2;
            tbRestore.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tbRestore.ColumnStyles.Add(new ColumnStyle());
            tbRestore.Controls.Add(rbRestNorm, 0, 0);
            tbRestore.Controls.Add(rbRestAll, 0, 1);
            tbRestore.Controls.Add(rbRestPart, 0, 2);
            tbRestore.Controls.Add(chkRestCal, 1, 3);
            tbRestore.Controls.Add(chkRestTrend, 1, 4);
            tbRestore.Controls.Add(chkRestCOM, 1, 5);
            tbRestore.Controls.Add(chkRestEnableObj, 1, 6);
            tbRestore.Dock = DockStyle.Fill;
            tbRestore.Location = new Point(3, 16);
            tbRestore.Name = "tbRestore";
            tbRestore.RowCount = 8;
            tbRestore.RowStyles.Add(new RowStyle());
            tbRestore.RowStyles.Add(new RowStyle());
            tbRestore.RowStyles.Add(new RowStyle());
            tbRestore.RowStyles.Add(new RowStyle());
            tbRestore.RowStyles.Add(new RowStyle());
            tbRestore.RowStyles.Add(new RowStyle());
            tbRestore.RowStyles.Add(new RowStyle());
            tbRestore.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tbRestore.Size = new Size(214, 161);
            tbRestore.TabIndex = 0;
            // 
            // rbRestNorm
            // 
            rbRestNorm.AutoSize = true;
            rbRestNorm.Checked = true;
            tbRestore.SetColumnSpan(rbRestNorm, 2);
            rbRestNorm.Dock = DockStyle.Fill;
            rbRestNorm.Location = new Point(3, 3);
            rbRestNorm.Name = "rbRestNorm";
            rbRestNorm.Size = new Size(208, 17);
            rbRestNorm.TabIndex = 0;
            rbRestNorm.TabStop = true;
            rbRestNorm.Text = "All instances with mandatory members";
            rbRestNorm.UseVisualStyleBackColor = true;
            rbRestNorm.CheckedChanged += rbRest_CheckedChanged;
            // 
            // rbRestAll
            // 
            rbRestAll.AutoSize = true;
            tbRestore.SetColumnSpan(rbRestAll, 2);
            rbRestAll.Dock = DockStyle.Fill;
            rbRestAll.Location = new Point(3, 26);
            rbRestAll.Name = "rbRestAll";
            rbRestAll.Size = new Size(208, 17);
            rbRestAll.TabIndex = 1;
            rbRestAll.Text = "All object instances with all members";
            rbRestAll.UseVisualStyleBackColor = true;
            rbRestAll.CheckedChanged += rbRest_CheckedChanged;
            // 
            // rbRestPart
            // 
            rbRestPart.AutoSize = true;
            tbRestore.SetColumnSpan(rbRestPart, 2);
            rbRestPart.Dock = DockStyle.Fill;
            rbRestPart.Location = new Point(3, 49);
            rbRestPart.Name = "rbRestPart";
            rbRestPart.Size = new Size(208, 17);
            rbRestPart.TabIndex = 2;
            rbRestPart.Text = "Only instances from type:";
            rbRestPart.UseVisualStyleBackColor = true;
            rbRestPart.CheckedChanged += rbRest_CheckedChanged;
            // 
            // chkRestCal
            // 
            chkRestCal.AutoSize = true;
            chkRestCal.Dock = DockStyle.Fill;
            chkRestCal.Location = new Point(23, 72);
            chkRestCal.Name = "chkRestCal";
            chkRestCal.Size = new Size(188, 17);
            chkRestCal.TabIndex = 3;
            chkRestCal.Tag = "1";
            chkRestCal.Text = "Calendar/Scheduler";
            ttParam.SetToolTip(chkRestCal, "Restore Calendar/Scheduler parameter");
            chkRestCal.UseVisualStyleBackColor = true;
            chkRestCal.CheckedChanged += rbRest_CheckedChanged;
            // 
            // chkRestTrend
            // 
            chkRestTrend.AutoSize = true;
            chkRestTrend.Dock = DockStyle.Fill;
            chkRestTrend.Location = new Point(23, 95);
            chkRestTrend.Name = "chkRestTrend";
            chkRestTrend.Size = new Size(188, 17);
            chkRestTrend.TabIndex = 4;
            chkRestTrend.Tag = "2";
            chkRestTrend.Text = "Trend";
            ttParam.SetToolTip(chkRestTrend, "Restore Trend parameter");
            chkRestTrend.UseVisualStyleBackColor = true;
            chkRestTrend.CheckedChanged += rbRest_CheckedChanged;
            // 
            // chkRestCOM
            // 
            chkRestCOM.AutoSize = true;
            chkRestCOM.Dock = DockStyle.Fill;
            chkRestCOM.Location = new Point(23, 118);
            chkRestCOM.Name = "chkRestCOM";
            chkRestCOM.Size = new Size(188, 17);
            chkRestCOM.TabIndex = 5;
            chkRestCOM.Tag = "3";
            chkRestCOM.Text = "COM-Module";
            ttParam.SetToolTip(chkRestCOM, "Restore COM-Module parameter");
            chkRestCOM.UseVisualStyleBackColor = true;
            chkRestCOM.CheckedChanged += rbRest_CheckedChanged;
            // 
            // chkRestEnableObj
            // 
            chkRestEnableObj.AutoSize = true;
            chkRestEnableObj.Dock = DockStyle.Fill;
            chkRestEnableObj.Location = new Point(23, 141);
            chkRestEnableObj.Name = "chkRestEnableObj";
            chkRestEnableObj.Size = new Size(188, 17);
            chkRestEnableObj.TabIndex = 6;
            chkRestEnableObj.Text = "Enabled Objects";
            ttParam.SetToolTip(chkRestEnableObj, "Restore enabled objects parameter");
            chkRestEnableObj.UseVisualStyleBackColor = true;
            chkRestEnableObj.CheckedChanged += rbRest_CheckedChanged;
            // 
            // btnUpload
            // 
            btnUpload.Dock = DockStyle.Fill;
            btnUpload.Image = Resources.ParameterUpAndDownloadPCToTarget16x16;
            btnUpload.ImageAlign = ContentAlignment.MiddleLeft;
            btnUpload.ImeMode = ImeMode.NoControl;
            btnUpload.Location = new Point(229, 3);
            btnUpload.Name = "btnUpload";
            btnUpload.Size = new Size(115, 25);
            btnUpload.TabIndex = 1;
            btnUpload.Text = "PC -> Target";
            ttParam.SetToolTip(btnUpload, "Write selected parameter from PC to Target");
            btnUpload.UseVisualStyleBackColor = true;
            btnUpload.Click += btnUpload_Click;
            // 
            // dlgImport
            // 
            dlgImport.DefaultExt = "bin";
            dlgImport.FileName = "Parameter.par";
            dlgImport.Filter = "Parameter files|*.par;*.bin;*.ucf|All Files|*.*";
            dlgImport.Title = "Import parameter file";
            // 
            // dlgExport
            // 
            dlgExport.DefaultExt = "bin";
            dlgExport.FileName = "Parameter.par";
            dlgExport.Filter = "Parameter Binary files|*.par|Parameter UCF files|*.ucf|All Files|*.*";
            dlgExport.Title = "Export parameter file";
            // 
            // ParameterLoadControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            Controls.Add(gbParam);
            Name = "ParameterLoadControl";
            Size = new Size(704, 455);
            gbParam.ResumeLayout(false);
            tableParam.ResumeLayout(false);
            ctxParameter.ResumeLayout(false);
            panelParam.ResumeLayout(false);
            gbRestore.ResumeLayout(false);
            tbRestore.ResumeLayout(false);
            tbRestore.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
