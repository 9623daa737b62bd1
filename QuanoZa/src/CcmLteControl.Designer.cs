namespace QuanoZa
{
    partial class CcmLteControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView tvComChannel;
        private System.Windows.Forms.ContextMenuStrip ctxTreeView;
        private System.Windows.Forms.ToolStripMenuItem btnNewSet;
        private System.Windows.Forms.ToolStripMenuItem btnNewGroup;
        private System.Windows.Forms.ToolStripMenuItem btnNewVariable;
        private System.Windows.Forms.GroupBox gbxVariablePath;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblAddressIndex;
        private System.Windows.Forms.TextBox txtAddressIndex;
        internal System.Windows.Forms.CheckBox chkInitSupport;
        private System.Windows.Forms.Label lblSubstValue;
        private System.Windows.Forms.TextBox txtSubstValue;
        internal System.Windows.Forms.CheckBox chkHeartBeat;
        private System.Windows.Forms.RadioButton rbtnReceive;
        private System.Windows.Forms.RadioButton rbtnSend;
        private System.Windows.Forms.TextBox txtObject;
        private System.Windows.Forms.Label lblAutomationObject;
        private System.Windows.Forms.Label lblInstance;
        private System.Windows.Forms.TextBox txtInstance;
        private RainbowComponents.HelpProviderEx helpProvider;
        private System.Windows.Forms.ToolStripMenuItem btnRename;
        private System.Windows.Forms.ToolStripMenuItem btnDelete;
        private System.Windows.Forms.ToolStripSeparator btnSep1;
        internal System.Windows.Forms.CheckBox chkInfoReport;
        private System.Windows.Forms.ToolStripSeparator btnSep2;
        private System.Windows.Forms.ToolStripMenuItem btnVariableProperties;
        private System.Windows.Forms.ToolStripMenuItem btnRefresh;
        private System.Windows.Forms.ToolStripSeparator btnSep3;
        private System.Windows.Forms.ToolStripMenuItem btnRenumberGroups;
        private System.Windows.Forms.ToolStripMenuItem btnRenumberVariables;
        private System.Windows.Forms.ToolStripMenuItem btnRenumberAll;
        private System.Windows.Forms.ToolStripMenuItem btnUnassign;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tvComChannel = new System.Windows.Forms.TreeView();
            this.ctxTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnNewSet = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewVariable = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRename = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUnassign = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRenumberGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRenumberVariables = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRenumberAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnVariableProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxVariablePath = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkInfoReport = new System.Windows.Forms.CheckBox();
            this.txtInstance = new System.Windows.Forms.TextBox();
            this.lblInstance = new System.Windows.Forms.Label();
            this.lblAddressIndex = new System.Windows.Forms.Label();
            this.txtAddressIndex = new System.Windows.Forms.TextBox();
            this.chkInitSupport = new System.Windows.Forms.CheckBox();
            this.lblSubstValue = new System.Windows.Forms.Label();
            this.txtSubstValue = new System.Windows.Forms.TextBox();
            this.chkHeartBeat = new System.Windows.Forms.CheckBox();
            this.rbtnReceive = new System.Windows.Forms.RadioButton();
            this.rbtnSend = new System.Windows.Forms.RadioButton();
            this.txtObject = new System.Windows.Forms.TextBox();
            this.lblAutomationObject = new System.Windows.Forms.Label();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.ctxTreeView.SuspendLayout();
            this.gbxVariablePath.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tvComChannel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.gbxVariablePath);
            this.splitContainer.Size = new System.Drawing.Size(751, 163);
            this.splitContainer.SplitterDistance = 239;
            this.splitContainer.TabIndex = 0;
            // 
            // tvComChannel
            // 
            this.tvComChannel.AllowDrop = true;
            this.tvComChannel.ContextMenuStrip = this.ctxTreeView;
            this.tvComChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvComChannel.HideSelection = false;
            this.tvComChannel.LabelEdit = true;
            this.tvComChannel.Location = new System.Drawing.Point(0, 0);
            this.tvComChannel.Name = "tvComChannel";
            this.tvComChannel.PathSeparator = ".";
            this.tvComChannel.Size = new System.Drawing.Size(239, 163);
            this.tvComChannel.TabIndex = 0;
            this.tvComChannel.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvComChannel_BeforeLabelEdit);
            this.tvComChannel.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvComChannel_AfterLabelEdit);
            this.tvComChannel.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvComChannel_AfterSelect);
            this.tvComChannel.DoubleClick += new System.EventHandler(this.tvComChannel_DoubleClick);
            this.tvComChannel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvComChannel_MouseDown);
            // 
            // ctxTreeView
            // 
            this.ctxTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewSet,
            this.btnNewGroup,
            this.btnNewVariable,
            this.btnRefresh,
            this.btnSep1,
            this.btnRename,
            this.btnDelete,
            this.btnUnassign,
            this.btnSep3,
            this.btnRenumberGroups,
            this.btnRenumberVariables,
            this.btnRenumberAll,
            this.btnSep2,
            this.btnVariableProperties});
            this.ctxTreeView.Name = "ctxTreeView";
            this.ctxTreeView.Size = new System.Drawing.Size(180, 286);
            this.ctxTreeView.Opening += new System.ComponentModel.CancelEventHandler(this.ctxTreeView_Opening);
            // 
            // btnNewSet
            // 
            this.btnNewSet.Name = "btnNewSet";
            this.btnNewSet.Size = new System.Drawing.Size(179, 22);
            this.btnNewSet.Text = "New Set";
            this.btnNewSet.Click += new System.EventHandler(this.btnNewSet_Click);
            // 
            // btnNewGroup
            // 
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.Size = new System.Drawing.Size(179, 22);
            this.btnNewGroup.Text = "New Group";
            this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
            // 
            // btnNewVariable
            // 
            this.btnNewVariable.Name = "btnNewVariable";
            this.btnNewVariable.Size = new System.Drawing.Size(179, 22);
            this.btnNewVariable.Text = "New Variable";
            this.btnNewVariable.Click += new System.EventHandler(this.btnNewVariable_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::QuanoZa.Properties.Resources.ParameterUpAndDownload16x16;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.btnRefresh.Size = new System.Drawing.Size(179, 22);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSep1
            // 
            this.btnSep1.Name = "btnSep1";
            this.btnSep1.Size = new System.Drawing.Size(176, 6);
            // 
            // btnRename
            // 
            this.btnRename.Image = global::QuanoZa.Properties.Resources.Rename16x16;
            this.btnRename.Name = "btnRename";
            this.btnRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.btnRename.Size = new System.Drawing.Size(179, 22);
            this.btnRename.Text = "Rename";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::QuanoZa.Properties.Resources.Delete16x16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.btnDelete.Size = new System.Drawing.Size(179, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUnassign
            // 
            this.btnUnassign.Name = "btnUnassign";
            this.btnUnassign.Size = new System.Drawing.Size(179, 22);
            this.btnUnassign.Text = "Unassign";
            this.btnUnassign.Click += new System.EventHandler(this.btnUnassign_Click);
            // 
            // btnSep3
            // 
            this.btnSep3.Name = "btnSep3";
            this.btnSep3.Size = new System.Drawing.Size(176, 6);
            // 
            // btnRenumberGroups
            // 
            this.btnRenumberGroups.Name = "btnRenumberGroups";
            this.btnRenumberGroups.Size = new System.Drawing.Size(179, 22);
            this.btnRenumberGroups.Text = "Renumber Groups";
            this.btnRenumberGroups.Click += new System.EventHandler(this.btnRenumberGroups_Click);
            // 
            // btnRenumberVariables
            // 
            this.btnRenumberVariables.Name = "btnRenumberVariables";
            this.btnRenumberVariables.Size = new System.Drawing.Size(179, 22);
            this.btnRenumberVariables.Text = "Renumber Variables";
            this.btnRenumberVariables.Click += new System.EventHandler(this.btnRenumberVariables_Click);
            // 
            // btnRenumberAll
            // 
            this.btnRenumberAll.Name = "btnRenumberAll";
            this.btnRenumberAll.Size = new System.Drawing.Size(179, 22);
            this.btnRenumberAll.Text = "Renumber All";
            this.btnRenumberAll.Click += new System.EventHandler(this.btnRenumberAll_Click);
            // 
            // btnSep2
            // 
            this.btnSep2.Name = "btnSep2";
            this.btnSep2.Size = new System.Drawing.Size(176, 6);
            // 
            // btnVariableProperties
            // 
            this.btnVariableProperties.Name = "btnVariableProperties";
            this.btnVariableProperties.Size = new System.Drawing.Size(179, 22);
            this.btnVariableProperties.Text = "Properties";
            this.btnVariableProperties.Click += new System.EventHandler(this.btnVariableProperties_Click);
            // 
            // gbxVariablePath
            // 
            this.gbxVariablePath.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxVariablePath.Controls.Add(this.groupBox2);
            this.gbxVariablePath.Controls.Add(this.txtObject);
            this.gbxVariablePath.Controls.Add(this.lblAutomationObject);
            this.gbxVariablePath.Location = new System.Drawing.Point(2, 0);
            this.gbxVariablePath.Name = "gbxVariablePath";
            this.gbxVariablePath.Size = new System.Drawing.Size(503, 163);
            this.gbxVariablePath.TabIndex = 0;
            this.gbxVariablePath.TabStop = false;
            this.gbxVariablePath.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.chkInfoReport);
            this.groupBox2.Controls.Add(this.txtInstance);
            this.groupBox2.Controls.Add(this.lblInstance);
            this.groupBox2.Controls.Add(this.lblAddressIndex);
            this.groupBox2.Controls.Add(this.txtAddressIndex);
            this.groupBox2.Controls.Add(this.chkInitSupport);
            this.groupBox2.Controls.Add(this.lblSubstValue);
            this.groupBox2.Controls.Add(this.txtSubstValue);
            this.groupBox2.Controls.Add(this.chkHeartBeat);
            this.groupBox2.Controls.Add(this.rbtnReceive);
            this.groupBox2.Controls.Add(this.rbtnSend);
            this.groupBox2.Location = new System.Drawing.Point(6, 39);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(491, 118);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Properties";
            // 
            // chkInfoReport
            // 
            this.chkInfoReport.AutoSize = true;
            this.chkInfoReport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInfoReport.Location = new System.Drawing.Point(118, 85);
            this.chkInfoReport.Name = "chkInfoReport";
            this.chkInfoReport.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkInfoReport.Size = new System.Drawing.Size(74, 17);
            this.chkInfoReport.TabIndex = 12;
            this.chkInfoReport.Text = "Info report";
            this.chkInfoReport.UseVisualStyleBackColor = true;
            this.chkInfoReport.CheckedChanged += new System.EventHandler(this.chkInfoReport_CheckedChanged);
            // 
            // txtInstance
            // 
            this.txtInstance.Location = new System.Drawing.Point(330, 85);
            this.txtInstance.Name = "txtInstance";
            this.txtInstance.Size = new System.Drawing.Size(49, 20);
            this.txtInstance.TabIndex = 9;
            this.txtInstance.Text = "1";
            this.txtInstance.TextChanged += new System.EventHandler(this.txtInstance_TextChanged);
            this.txtInstance.Leave += new System.EventHandler(this.txtInstance_Leave);
            // 
            // lblInstance
            // 
            this.lblInstance.AutoSize = true;
            this.lblInstance.Location = new System.Drawing.Point(273, 88);
            this.lblInstance.Name = "lblInstance";
            this.lblInstance.Size = new System.Drawing.Size(51, 13);
            this.lblInstance.TabIndex = 8;
            this.lblInstance.Text = "Instance:";
            // 
            // lblAddressIndex
            // 
            this.lblAddressIndex.AutoSize = true;
            this.lblAddressIndex.Location = new System.Drawing.Point(247, 58);
            this.lblAddressIndex.Name = "lblAddressIndex";
            this.lblAddressIndex.Size = new System.Drawing.Size(77, 13);
            this.lblAddressIndex.TabIndex = 6;
            this.lblAddressIndex.Text = "Address Index:";
            // 
            // txtAddressIndex
            // 
            this.txtAddressIndex.Location = new System.Drawing.Point(330, 55);
            this.txtAddressIndex.Name = "txtAddressIndex";
            this.txtAddressIndex.Size = new System.Drawing.Size(49, 20);
            this.txtAddressIndex.TabIndex = 7;
            this.txtAddressIndex.Text = "2";
            this.txtAddressIndex.TextChanged += new System.EventHandler(this.txtAddressIndex_TextChanged);
            this.txtAddressIndex.Leave += new System.EventHandler(this.txtAddressIndex_Leave);
            // 
            // chkInitSupport
            // 
            this.chkInitSupport.AutoSize = true;
            this.chkInitSupport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInitSupport.Location = new System.Drawing.Point(118, 55);
            this.chkInitSupport.Name = "chkInitSupport";
            this.chkInitSupport.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkInitSupport.Size = new System.Drawing.Size(118, 17);
            this.chkInitSupport.TabIndex = 5;
            this.chkInitSupport.Text = "Initialization support";
            this.chkInitSupport.UseVisualStyleBackColor = true;
            this.chkInitSupport.CheckedChanged += new System.EventHandler(this.chkInitSupport_CheckedChanged);
            // 
            // lblSubstValue
            // 
            this.lblSubstValue.AutoSize = true;
            this.lblSubstValue.Enabled = false;
            this.lblSubstValue.Location = new System.Drawing.Point(259, 28);
            this.lblSubstValue.Name = "lblSubstValue";
            this.lblSubstValue.Size = new System.Drawing.Size(66, 13);
            this.lblSubstValue.TabIndex = 3;
            this.lblSubstValue.Text = "Subst value:";
            // 
            // txtSubstValue
            // 
            this.txtSubstValue.Enabled = false;
            this.txtSubstValue.Location = new System.Drawing.Point(330, 25);
            this.txtSubstValue.Name = "txtSubstValue";
            this.txtSubstValue.Size = new System.Drawing.Size(49, 20);
            this.txtSubstValue.TabIndex = 4;
            this.txtSubstValue.Text = "5.0";
            this.txtSubstValue.TextChanged += new System.EventHandler(this.txtSubstValue_TextChanged);
            this.txtSubstValue.Leave += new System.EventHandler(this.txtSubstValue_Leave);
            // 
            // chkHeartBeat
            // 
            this.chkHeartBeat.AutoSize = true;
            this.chkHeartBeat.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHeartBeat.Location = new System.Drawing.Point(118, 25);
            this.chkHeartBeat.Name = "chkHeartBeat";
            this.chkHeartBeat.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkHeartBeat.Size = new System.Drawing.Size(73, 17);
            this.chkHeartBeat.TabIndex = 2;
            this.chkHeartBeat.Text = "Heartbeat";
            this.chkHeartBeat.UseVisualStyleBackColor = true;
            this.chkHeartBeat.CheckedChanged += new System.EventHandler(this.chkHeartBeat_CheckedChanged);
            // 
            // rbtnReceive
            // 
            this.rbtnReceive.AutoSize = true;
            this.rbtnReceive.Location = new System.Drawing.Point(10, 25);
            this.rbtnReceive.Name = "rbtnReceive";
            this.rbtnReceive.Size = new System.Drawing.Size(65, 17);
            this.rbtnReceive.TabIndex = 1;
            this.rbtnReceive.Text = "Receive";
            this.rbtnReceive.UseVisualStyleBackColor = true;
            this.rbtnReceive.CheckedChanged += new System.EventHandler(this.rbtnReceive_CheckedChanged);
            // 
            // rbtnSend
            // 
            this.rbtnSend.AutoSize = true;
            this.rbtnSend.Checked = true;
            this.rbtnSend.Location = new System.Drawing.Point(10, 55);
            this.rbtnSend.Name = "rbtnSend";
            this.rbtnSend.Size = new System.Drawing.Size(50, 17);
            this.rbtnSend.TabIndex = 0;
            this.rbtnSend.TabStop = true;
            this.rbtnSend.Text = "Send";
            this.rbtnSend.UseVisualStyleBackColor = true;
            this.rbtnSend.CheckedChanged += new System.EventHandler(this.rbtnSend_CheckedChanged);
            // 
            // txtObject
            // 
            this.txtObject.AllowDrop = true;
            this.txtObject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtObject.Location = new System.Drawing.Point(106, 10);
            this.txtObject.Name = "txtObject";
            this.txtObject.Size = new System.Drawing.Size(391, 20);
            this.txtObject.TabIndex = 1;
            this.txtObject.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtObject_DragDrop);
            this.txtObject.DragOver += new System.Windows.Forms.DragEventHandler(this.txtObject_DragOver);
            // 
            // lblAutomationObject
            // 
            this.lblAutomationObject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAutomationObject.AutoSize = true;
            this.lblAutomationObject.Location = new System.Drawing.Point(3, 13);
            this.lblAutomationObject.Name = "lblAutomationObject";
            this.lblAutomationObject.Size = new System.Drawing.Size(97, 13);
            this.lblAutomationObject.TabIndex = 0;
            this.lblAutomationObject.Text = "Automation Object:";
            // 
            // CcmLteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "CcmlteControl";
            this.Size = new System.Drawing.Size(751, 163);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ctxTreeView.ResumeLayout(false);
            this.gbxVariablePath.ResumeLayout(false);
            this.gbxVariablePath.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
