using RainbowComponents;

namespace QuanoZa
{
    partial class CcmSnippetControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvAddressResolvingEditor = new RainbowComponents.DataGridViewFiltering.DataGridViewFilter();
            this.colObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAssigned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInputtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxAddressResolving = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSortDescending = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSortAscending = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDefineFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInherit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoNumbering = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuReload = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddressResolvingEditor)).BeginInit();
            this.ctxAddressResolving.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAddressResolvingEditor
            // 
            this.dgvAddressResolvingEditor.AllowUserToAddRows = false;
            this.dgvAddressResolvingEditor.AllowUserToDeleteRows = false;
            this.dgvAddressResolvingEditor.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAddressResolvingEditor.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvAddressResolvingEditor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAddressResolvingEditor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colObject,
            this.colComment,
            this.colAddress,
            this.colDefault,
            this.colAssigned,
            this.colInputtype});
            this.dgvAddressResolvingEditor.ContextMenuStrip = this.ctxAddressResolving;
            this.dgvAddressResolvingEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAddressResolvingEditor.Location = new System.Drawing.Point(0, 0);
            this.dgvAddressResolvingEditor.Name = "dgvAddressResolvingEditor";
            this.dgvAddressResolvingEditor.RowHeadersVisible = false;
            this.dgvAddressResolvingEditor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAddressResolvingEditor.Size = new System.Drawing.Size(692, 405);
            this.dgvAddressResolvingEditor.TabIndex = 0;
            this.dgvAddressResolvingEditor.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddressResolvingEditor_CellContentClick);
            this.dgvAddressResolvingEditor.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddressResolvingEditor_CellDoubleClick);
            this.dgvAddressResolvingEditor.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAddressResolvingEditor_CellMouseDown);
            this.dgvAddressResolvingEditor.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dgvAddressResolvingEditor_CellParsing);
            this.dgvAddressResolvingEditor.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAddressResolvingEditor_ColumnHeaderMouseClick);
            // 
            // colObject
            // 
            this.colObject.HeaderText = "Object";
            this.colObject.Name = "colObject";
            this.colObject.ReadOnly = true;
            // 
            // colComment
            // 
            this.colComment.HeaderText = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.ReadOnly = true;
            // 
            // colAddress
            // 
            dataGridViewCellStyle1.NullValue = "\"\"";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddress.DefaultCellStyle = dataGridViewCellStyle1;
            this.colAddress.HeaderText = "Address";
            this.colAddress.Name = "colAddress";
            // 
            // colDefault
            // 
            this.colDefault.HeaderText = "Default";
            this.colDefault.Name = "colDefault";
            this.colDefault.ReadOnly = true;
            // 
            // colAssigned
            // 
            this.colAssigned.HeaderText = "Assigned";
            this.colAssigned.Name = "colAssigned";
            this.colAssigned.ReadOnly = true;
            this.colAssigned.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colInputtype
            // 
            this.colInputtype.HeaderText = "Input type";
            this.colInputtype.Name = "colInputtype";
            this.colInputtype.ReadOnly = true;
            // 
            // ctxAddressResolving
            // 
            this.ctxAddressResolving.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSort,
            this.mnuSep1,
            this.mnuDefineFilter,
            this.mnuClearFilter,
            this.mnuSep2,
            this.mnuInherit,
            this.mnuCopy,
            this.mnuAutoNumbering,
            this.mnuSep3,
            this.mnuEdit,
            this.mnuSep4,
            this.mnuReload});
            this.ctxAddressResolving.Name = "ctxGobal";
            this.ctxAddressResolving.Size = new System.Drawing.Size(175, 226);
            this.ctxAddressResolving.Opening += new System.ComponentModel.CancelEventHandler(this.ctxAddressResolving_Opening);
            // 
            // mnuSort
            // 
            this.mnuSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSortDescending,
            this.mnuSortAscending});
            this.mnuSort.Name = "mnuSort";
            this.mnuSort.Size = new System.Drawing.Size(174, 22);
            this.mnuSort.Text = "Sort";
            // 
            // mnuSortDescending
            // 
            this.mnuSortDescending.Name = "mnuSortDescending";
            this.mnuSortDescending.Size = new System.Drawing.Size(136, 22);
            this.mnuSortDescending.Text = "Descending";
            this.mnuSortDescending.Click += new System.EventHandler(this.mnuSortDescending_Click);
            // 
            // mnuSortAscending
            // 
            this.mnuSortAscending.Name = "mnuSortAscending";
            this.mnuSortAscending.Size = new System.Drawing.Size(136, 22);
            this.mnuSortAscending.Text = "Ascending";
            this.mnuSortAscending.Click += new System.EventHandler(this.mnuSortAscending_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuDefineFilter
            // 
            this.mnuDefineFilter.Image = global::QuanoZa.Properties.Resources.Filter16x16;
            this.mnuDefineFilter.Name = "mnuDefineFilter";
            this.mnuDefineFilter.Size = new System.Drawing.Size(174, 22);
            this.mnuDefineFilter.Text = "Define Filter";
            this.mnuDefineFilter.Click += new System.EventHandler(this.mnuDefineFilter_Click);
            // 
            // mnuClearFilter
            // 
            this.mnuClearFilter.Name = "mnuClearFilter";
            this.mnuClearFilter.Size = new System.Drawing.Size(174, 22);
            this.mnuClearFilter.Text = "Clear Filter";
            this.mnuClearFilter.Click += new System.EventHandler(this.mnuClearFilter_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuInherit
            // 
            this.mnuInherit.Name = "mnuInherit";
            this.mnuInherit.Size = new System.Drawing.Size(174, 22);
            this.mnuInherit.Text = "Inherit";
            this.mnuInherit.Click += new System.EventHandler(this.mnuInherit_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(174, 22);
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuAutoNumbering
            // 
            this.mnuAutoNumbering.Name = "mnuAutoNumbering";
            this.mnuAutoNumbering.Size = new System.Drawing.Size(174, 22);
            this.mnuAutoNumbering.Text = "Auto numbering ...";
            this.mnuAutoNumbering.Click += new System.EventHandler(this.mnuAutoNumbering_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(174, 22);
            this.mnuEdit.Text = "Edit";
            this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
            // 
            // mnuSep4
            // 
            this.mnuSep4.Name = "mnuSep4";
            this.mnuSep4.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuReload
            // 
            this.mnuReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuReload.Image = global::QuanoZa.Properties.Resources.Refresh16x16;
            this.mnuReload.Name = "mnuReload";
            this.mnuReload.Size = new System.Drawing.Size(174, 22);
            this.mnuReload.Text = "&Reload";
            this.mnuReload.ToolTipText = "Reload file content ";
            this.mnuReload.Click += new System.EventHandler(this.mnuReload_Click);
            // 
            // CcmSnippetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvAddressResolvingEditor);
            this.Name = "CcmSnippetControl";
            this.Size = new System.Drawing.Size(692, 405);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddressResolvingEditor)).EndInit();
            this.ctxAddressResolving.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridViewFiltering.DataGridViewFilter dgvAddressResolvingEditor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colObject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.ContextMenuStrip ctxAddressResolving;
        private System.Windows.Forms.ToolStripMenuItem mnuSort;
        private System.Windows.Forms.ToolStripMenuItem mnuSortDescending;
        private System.Windows.Forms.ToolStripMenuItem mnuSortAscending;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuDefineFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuClearFilter;
        private System.Windows.Forms.ToolStripSeparator mnuSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuReload;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuInherit;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripSeparator mnuSep4;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoNumbering;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAssigned;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInputtype;

    }
}
