/*
 * Dialog listing unsaved items with Yes, No and Cancel buttons. Each button's DialogResult closes
 * the dialog with that result. Enter maps to Yes and Escape to Cancel.
 */
using System;
using System.Windows.Forms;

namespace QuanoZa
{
    public class SaveDocumentForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lbItems;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableSave;

        private void InitializeComponent()
        {
            this.lbItems = new System.Windows.Forms.ListBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableSave = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label lblQuery = new System.Windows.Forms.Label();
            this.tableSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblQuery
            // 
            lblQuery.AutoSize = true;
            this.tableSave.SetColumnSpan(lblQuery, 4);
            lblQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            lblQuery.Location = new System.Drawing.Point(5, 10);
            lblQuery.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            lblQuery.Name = "lblQuery";
            lblQuery.Size = new System.Drawing.Size(301, 13);
            lblQuery.TabIndex = 0;
            lblQuery.Text = "Save changes to the following items?";
            lblQuery.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbItems
            // 
            this.tableSave.SetColumnSpan(this.lbItems, 4);
            this.lbItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Location = new System.Drawing.Point(5, 33);
            this.lbItems.Margin = new System.Windows.Forms.Padding(5);
            this.lbItems.Name = "lbItems";
            this.lbItems.Size = new System.Drawing.Size(301, 185);
            this.lbItems.TabIndex = 1;
            // 
            // btnYes
            // 
            this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(61, 228);
            this.btnYes.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "&Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            // 
            // btnNo
            // 
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(146, 228);
            this.btnNo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "&No";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(231, 228);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tableSave
            // 
            this.tableSave.BackColor = System.Drawing.Color.Transparent;
            this.tableSave.ColumnCount = 4;
            this.tableSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableSave.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableSave.Controls.Add(lblQuery, 0, 0);
            this.tableSave.Controls.Add(this.btnYes, 1, 2);
            this.tableSave.Controls.Add(this.btnNo, 2, 2);
            this.tableSave.Controls.Add(this.btnCancel, 3, 2);
            this.tableSave.Controls.Add(this.lbItems, 0, 1);
            this.tableSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableSave.Location = new System.Drawing.Point(0, 0);
            this.tableSave.Name = "tableSave";
            this.tableSave.RowCount = 3;
            this.tableSave.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSave.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSave.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSave.Size = new System.Drawing.Size(311, 266);
            this.tableSave.TabIndex = 5;
            // 
            // SaveDocumentForm
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(311, 266);
            this.Controls.Add(this.tableSave);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveDocumentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuanoZa";
            this.tableSave.ResumeLayout(false);
            this.tableSave.PerformLayout();
            this.ResumeLayout(false);

        }

        public SaveDocumentForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void AddItem(string strItem)
        {
            // Strips one trailing asterisk before listing, so "Report*" is shown as "Report".
            if (strItem.Trim().EndsWith("*"))
                strItem = strItem.Substring(0, strItem.Length - 1);
            this.lbItems.Items.Add(strItem);
        }

        /// <summary>
        /// True once AddItem has been called at least once, letting a caller check whether there is
        /// anything to show.
        /// </summary>
        public bool ThereAreItems { get { return this.lbItems.Items.Count > 0; } }
    }
}
