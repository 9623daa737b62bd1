namespace QuanoZa
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    public class CcmSnippetAutoNumberingForm : Form
    {
        private IContainer components;
        private Button btnOK;
        private Button btnClose;
        private Label lblNumberOfDigits;
        private Label lblStep;
        private Label lblStartNumber;
        private NumericUpDown nudNumberOfDigits;
        private NumericUpDown nudStep;
        private NumericUpDown nudStartNumber;
        private TableLayoutPanel tableAutoNumbering;
        private GroupBox gbAutoNumbering;

        public CcmSnippetAutoNumberingForm()
        {
            this.InitializeComponent();
        }

        public int StartNumber
        {
            get { return (int)this.nudStartNumber.Value; }
        }

        public int Step
        {
            get { return (int)this.nudStep.Value; }
        }

        public int NumberOfDigits
        {
            get { return (int)this.nudNumberOfDigits.Value; }
        }

        private void CloseForm(DialogResult result)
        {
            this.DialogResult = result;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.CloseForm(DialogResult.OK);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.CloseForm(DialogResult.Cancel);
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing && (this.components != null) )
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }        

        // -------------------------------------------- CODE FROM FORM DESIGNER ----------------------------------------
        // ------------------------------ do not edit manually all further changes should take place  with the designer
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.nudNumberOfDigits = new System.Windows.Forms.NumericUpDown();
            this.nudStep = new System.Windows.Forms.NumericUpDown();
            this.nudStartNumber = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfDigits = new System.Windows.Forms.Label();
            this.lblStep = new System.Windows.Forms.Label();
            this.lblStartNumber = new System.Windows.Forms.Label();
            this.tableAutoNumbering = new System.Windows.Forms.TableLayoutPanel();
            this.gbAutoNumbering = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartNumber)).BeginInit();
            this.tableAutoNumbering.SuspendLayout();
            this.gbAutoNumbering.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(124, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 20);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(205, 90);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 20);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // nudNumberOfDigits
            // 
            this.tableAutoNumbering.SetColumnSpan(this.nudNumberOfDigits, 3);
            this.nudNumberOfDigits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudNumberOfDigits.Location = new System.Drawing.Point(110, 60);
            this.nudNumberOfDigits.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudNumberOfDigits.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfDigits.Name = "nudNumberOfDigits";
            this.nudNumberOfDigits.Size = new System.Drawing.Size(170, 20);
            this.nudNumberOfDigits.TabIndex = 5;
            this.nudNumberOfDigits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNumberOfDigits.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // nudStep
            // 
            this.tableAutoNumbering.SetColumnSpan(this.nudStep, 3);
            this.nudStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudStep.Location = new System.Drawing.Point(110, 34);
            this.nudStep.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStep.Name = "nudStep";
            this.nudStep.Size = new System.Drawing.Size(170, 20);
            this.nudStep.TabIndex = 3;
            this.nudStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudStartNumber
            // 
            this.tableAutoNumbering.SetColumnSpan(this.nudStartNumber, 3);
            this.nudStartNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudStartNumber.Location = new System.Drawing.Point(110, 8);
            this.nudStartNumber.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudStartNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStartNumber.Name = "nudStartNumber";
            this.nudStartNumber.Size = new System.Drawing.Size(170, 20);
            this.nudStartNumber.TabIndex = 1;
            this.nudStartNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudStartNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblNumberOfDigits
            // 
            this.lblNumberOfDigits.AutoSize = true;
            this.lblNumberOfDigits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumberOfDigits.Location = new System.Drawing.Point(8, 57);
            this.lblNumberOfDigits.Name = "lblNumberOfDigits";
            this.lblNumberOfDigits.Padding = new System.Windows.Forms.Padding(5);
            this.lblNumberOfDigits.Size = new System.Drawing.Size(96, 26);
            this.lblNumberOfDigits.TabIndex = 4;
            this.lblNumberOfDigits.Text = "Number of digits:";
            this.lblNumberOfDigits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStep.Location = new System.Drawing.Point(8, 31);
            this.lblStep.Name = "lblStep";
            this.lblStep.Padding = new System.Windows.Forms.Padding(5);
            this.lblStep.Size = new System.Drawing.Size(96, 26);
            this.lblStep.TabIndex = 2;
            this.lblStep.Text = "Step:";
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartNumber
            // 
            this.lblStartNumber.AutoSize = true;
            this.lblStartNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartNumber.Location = new System.Drawing.Point(8, 5);
            this.lblStartNumber.Name = "lblStartNumber";
            this.lblStartNumber.Padding = new System.Windows.Forms.Padding(5);
            this.lblStartNumber.Size = new System.Drawing.Size(96, 26);
            this.lblStartNumber.TabIndex = 0;
            this.lblStartNumber.Text = "Start number:";
            this.lblStartNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableAutoNumbering
            // 
            this.tableAutoNumbering.BackColor = System.Drawing.Color.Transparent;
            this.tableAutoNumbering.ColumnCount = 4;
            this.tableAutoNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableAutoNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableAutoNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableAutoNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableAutoNumbering.Controls.Add(this.lblStartNumber, 0, 0);
            this.tableAutoNumbering.Controls.Add(this.lblStep, 0, 1);
            this.tableAutoNumbering.Controls.Add(this.lblNumberOfDigits, 0, 2);
            this.tableAutoNumbering.Controls.Add(this.nudNumberOfDigits, 1, 2);
            this.tableAutoNumbering.Controls.Add(this.nudStep, 1, 1);
            this.tableAutoNumbering.Controls.Add(this.nudStartNumber, 1, 0);
            this.tableAutoNumbering.Controls.Add(this.btnClose, 3, 3);
            this.tableAutoNumbering.Controls.Add(this.btnOK, 2, 3);
            this.tableAutoNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableAutoNumbering.Location = new System.Drawing.Point(3, 16);
            this.tableAutoNumbering.Name = "tableAutoNumbering";
            this.tableAutoNumbering.Padding = new System.Windows.Forms.Padding(5);
            this.tableAutoNumbering.RowCount = 3;
            this.tableAutoNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableAutoNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableAutoNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableAutoNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableAutoNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableAutoNumbering.Size = new System.Drawing.Size(288, 118);
            this.tableAutoNumbering.TabIndex = 0;
            // 
            // gbAutoNumbering
            // 
            this.gbAutoNumbering.BackColor = System.Drawing.Color.Transparent;
            this.gbAutoNumbering.Controls.Add(this.tableAutoNumbering);
            this.gbAutoNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAutoNumbering.Location = new System.Drawing.Point(5, 5);
            this.gbAutoNumbering.Name = "gbAutoNumbering";
            this.gbAutoNumbering.Size = new System.Drawing.Size(294, 137);
            this.gbAutoNumbering.TabIndex = 0;
            this.gbAutoNumbering.TabStop = false;
            // 
            // CcmSnippetAutoNumberingForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(304, 152);
            this.ControlBox = false;
            this.Controls.Add(this.gbAutoNumbering);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 190);
            this.Name = "CcmSnippetAutoNumberingForm";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Auto numbering of addresses";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartNumber)).EndInit();
            this.tableAutoNumbering.ResumeLayout(false);
            this.tableAutoNumbering.PerformLayout();
            this.gbAutoNumbering.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        // -------------------------------------+++++ END OF CODE FROM FONM DESIGNER ----------------------------------------
        
                    
       
    }
}
