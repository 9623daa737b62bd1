namespace QuanoZa
{
    partial class SelectMappingDocumentationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbEngUnit = new System.Windows.Forms.GroupBox();
            this.cbxUnitSupport = new System.Windows.Forms.ComboBox();
            this.gbMember = new System.Windows.Forms.GroupBox();
            this.cbxMember = new System.Windows.Forms.ComboBox();
            this.gbLanguage = new System.Windows.Forms.GroupBox();
            this.cbxLanguage = new System.Windows.Forms.ComboBox();
            this.gbComVariableAssignments = new System.Windows.Forms.GroupBox();
            this.cbxComVariableAssignments = new System.Windows.Forms.ComboBox();
            this.tableMapping = new System.Windows.Forms.TableLayoutPanel();
            this.gbTextLanguage = new System.Windows.Forms.GroupBox();
            this.cbxTextLanguage = new System.Windows.Forms.ComboBox();
            this.gbEngUnit.SuspendLayout();
            this.gbMember.SuspendLayout();
            this.gbLanguage.SuspendLayout();
            this.gbComVariableAssignments.SuspendLayout();
            this.tableMapping.SuspendLayout();
            this.gbTextLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(5, 296);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(241, 296);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbEngUnit
            // 
            this.tableMapping.SetColumnSpan(this.gbEngUnit, 2);
            this.gbEngUnit.Controls.Add(this.cbxUnitSupport);
            this.gbEngUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEngUnit.Location = new System.Drawing.Point(3, 175);
            this.gbEngUnit.Name = "gbEngUnit";
            this.gbEngUnit.Padding = new System.Windows.Forms.Padding(5);
            this.gbEngUnit.Size = new System.Drawing.Size(315, 50);
            this.gbEngUnit.TabIndex = 3;
            this.gbEngUnit.TabStop = false;
            this.gbEngUnit.Text = "Enginieering Unit Support";
            // 
            // cbxUnitSupport
            // 
            this.cbxUnitSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxUnitSupport.DropDownHeight = 200;
            this.cbxUnitSupport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUnitSupport.FormattingEnabled = true;
            this.cbxUnitSupport.IntegralHeight = false;
            this.cbxUnitSupport.Items.AddRange(new object[] {
            "none",
            "enable",
            "metric",
            "imperial"});
            this.cbxUnitSupport.Location = new System.Drawing.Point(5, 18);
            this.cbxUnitSupport.Name = "cbxUnitSupport";
            this.cbxUnitSupport.Size = new System.Drawing.Size(305, 21);
            this.cbxUnitSupport.TabIndex = 0;
            // 
            // gbMember
            // 
            this.tableMapping.SetColumnSpan(this.gbMember, 2);
            this.gbMember.Controls.Add(this.cbxMember);
            this.gbMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMember.Location = new System.Drawing.Point(3, 3);
            this.gbMember.Name = "gbMember";
            this.gbMember.Padding = new System.Windows.Forms.Padding(5);
            this.gbMember.Size = new System.Drawing.Size(315, 50);
            this.gbMember.TabIndex = 0;
            this.gbMember.TabStop = false;
            this.gbMember.Text = "Virtual Member";
            // 
            // cbxMember
            // 
            this.cbxMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxMember.DropDownHeight = 300;
            this.cbxMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMember.FormattingEnabled = true;
            this.cbxMember.IntegralHeight = false;
            this.cbxMember.Location = new System.Drawing.Point(5, 18);
            this.cbxMember.Name = "cbxMember";
            this.cbxMember.Size = new System.Drawing.Size(305, 21);
            this.cbxMember.TabIndex = 0;
            // 
            // gbLanguage
            // 
            this.tableMapping.SetColumnSpan(this.gbLanguage, 2);
            this.gbLanguage.Controls.Add(this.cbxLanguage);
            this.gbLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLanguage.Location = new System.Drawing.Point(3, 59);
            this.gbLanguage.Name = "gbLanguage";
            this.gbLanguage.Padding = new System.Windows.Forms.Padding(5);
            this.gbLanguage.Size = new System.Drawing.Size(315, 52);
            this.gbLanguage.TabIndex = 1;
            this.gbLanguage.TabStop = false;
            this.gbLanguage.Text = "Language";
            // 
            // cbxLanguage
            // 
            this.cbxLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxLanguage.DropDownHeight = 300;
            this.cbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLanguage.FormattingEnabled = true;
            this.cbxLanguage.IntegralHeight = false;
            this.cbxLanguage.Location = new System.Drawing.Point(5, 18);
            this.cbxLanguage.Name = "cbxLanguage";
            this.cbxLanguage.Size = new System.Drawing.Size(305, 21);
            this.cbxLanguage.TabIndex = 0;
            // 
            // gbComVariableAssignments
            // 
            this.tableMapping.SetColumnSpan(this.gbComVariableAssignments, 2);
            this.gbComVariableAssignments.Controls.Add(this.cbxComVariableAssignments);
            this.gbComVariableAssignments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbComVariableAssignments.Location = new System.Drawing.Point(3, 231);
            this.gbComVariableAssignments.Name = "gbComVariableAssignments";
            this.gbComVariableAssignments.Padding = new System.Windows.Forms.Padding(5);
            this.gbComVariableAssignments.Size = new System.Drawing.Size(315, 50);
            this.gbComVariableAssignments.TabIndex = 4;
            this.gbComVariableAssignments.TabStop = false;
            this.gbComVariableAssignments.Text = "COM Channel Mapper";
            // 
            // cbxComVariableAssignments
            // 
            this.cbxComVariableAssignments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxComVariableAssignments.DropDownHeight = 200;
            this.cbxComVariableAssignments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxComVariableAssignments.FormattingEnabled = true;
            this.cbxComVariableAssignments.IntegralHeight = false;
            this.cbxComVariableAssignments.Items.AddRange(new object[] {
            "none",
            "enable",
            "metric",
            "imperial"});
            this.cbxComVariableAssignments.Location = new System.Drawing.Point(5, 18);
            this.cbxComVariableAssignments.Name = "cbxComVariableAssignments";
            this.cbxComVariableAssignments.Size = new System.Drawing.Size(305, 21);
            this.cbxComVariableAssignments.TabIndex = 0;
            // 
            // tableMapping
            // 
            this.tableMapping.BackColor = System.Drawing.Color.Transparent;
            this.tableMapping.ColumnCount = 2;
            this.tableMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMapping.Controls.Add(this.gbTextLanguage, 0, 2);
            this.tableMapping.Controls.Add(this.gbMember, 0, 0);
            this.tableMapping.Controls.Add(this.btnCancel, 1, 5);
            this.tableMapping.Controls.Add(this.gbComVariableAssignments, 0, 4);
            this.tableMapping.Controls.Add(this.btnOK, 0, 5);
            this.tableMapping.Controls.Add(this.gbEngUnit, 0, 3);
            this.tableMapping.Controls.Add(this.gbLanguage, 0, 1);
            this.tableMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMapping.Location = new System.Drawing.Point(0, 0);
            this.tableMapping.Name = "tableMapping";
            this.tableMapping.RowCount = 6;
            this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMapping.Size = new System.Drawing.Size(321, 334);
            this.tableMapping.TabIndex = 0;
            // 
            // gbTextLanguage
            // 
            this.tableMapping.SetColumnSpan(this.gbTextLanguage, 2);
            this.gbTextLanguage.Controls.Add(this.cbxTextLanguage);
            this.gbTextLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTextLanguage.Location = new System.Drawing.Point(3, 117);
            this.gbTextLanguage.Name = "gbTextLanguage";
            this.gbTextLanguage.Padding = new System.Windows.Forms.Padding(5);
            this.gbTextLanguage.Size = new System.Drawing.Size(315, 52);
            this.gbTextLanguage.TabIndex = 2;
            this.gbTextLanguage.TabStop = false;
            this.gbTextLanguage.Text = "Text Language";
            // 
            // cbxTextLanguage
            // 
            this.cbxTextLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTextLanguage.DropDownHeight = 300;
            this.cbxTextLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTextLanguage.FormattingEnabled = true;
            this.cbxTextLanguage.IntegralHeight = false;
            this.cbxTextLanguage.Location = new System.Drawing.Point(5, 18);
            this.cbxTextLanguage.Name = "cbxTextLanguage";
            this.cbxTextLanguage.Size = new System.Drawing.Size(305, 21);
            this.cbxTextLanguage.TabIndex = 0;
            // 
            // SelectMappingDocumentationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 334);
            this.ControlBox = false;
            this.Controls.Add(this.tableMapping);
            this.MinimumSize = new System.Drawing.Size(16, 290);
            this.Name = "SelectMappingDocumentationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Mapping Documentation";
            this.Load += new System.EventHandler(this.SelectMappingDocumentation_Load);
            this.gbEngUnit.ResumeLayout(false);
            this.gbMember.ResumeLayout(false);
            this.gbLanguage.ResumeLayout(false);
            this.gbComVariableAssignments.ResumeLayout(false);
            this.tableMapping.ResumeLayout(false);
            this.gbTextLanguage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbEngUnit;
        private System.Windows.Forms.ComboBox cbxUnitSupport;
        private System.Windows.Forms.GroupBox gbMember;
        private System.Windows.Forms.ComboBox cbxMember;
        private System.Windows.Forms.GroupBox gbLanguage;
        private System.Windows.Forms.ComboBox cbxLanguage;
        private System.Windows.Forms.GroupBox gbComVariableAssignments;
        private System.Windows.Forms.ComboBox cbxComVariableAssignments;
        private System.Windows.Forms.TableLayoutPanel tableMapping;
        private System.Windows.Forms.GroupBox gbTextLanguage;
        private System.Windows.Forms.ComboBox cbxTextLanguage;
    }
}
