/*
 * Displays an object type and property as read-only text and lets the user pick a data type from a
 * drop-down list, returning the choice through SelectedDatatype. Callers fill Datatypes before
 * setting SelectedDatatype, because the list only shows text that matches one of its items. OK and
 * Close set DialogResult to OK and Cancel, and Enter and Escape trigger them. CanEditDatatype can
 * lock the choice so the form only displays values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static QuanoZa.CcmLteControl;

namespace QuanoZa
{
    /// <summary>
    /// Shows the object type and property read-only and lets the user pick the variable's data type
    /// from the supplied list.
    /// </summary>
    public class CcmLteVariablePropertiesForm : Form
    {
        private string _objecttype;
        private string _property;

        public CcmLteVariablePropertiesForm()
        {
            InitializeComponent();
        }

        public string Objecttype
        {
            set
            {
                // Null or whitespace-only input becomes an empty string. Other text is kept
                // untrimmed, so " AI " stays " AI ".
                _objecttype = (!ReferenceEquals(null, value) && !String.IsNullOrEmpty(value.Trim())) ? value : String.Empty;
                txtObjecttype.Text = _objecttype;
            }
        }

        public string Property
        {
            set
            {
                // Same rule as Objecttype: null or "   " becomes "", while " Speed " is kept with
                // its spaces.
                _property = (!ReferenceEquals(null, value) && !String.IsNullOrEmpty(value.Trim())) ? value : String.Empty;
                txtProperty.Text = _property;
            }
        }

        public string SelectedDatatype
        {
            get
            {
                // Because the box is a drop-down list, this is the text of the selected item, or
                // empty when nothing is selected, for example after Datatypes replaced the list.
                return cbxDatatype.Text;
            }
            set
            {
                // Null or blank input leaves the current selection unchanged.
                if (ReferenceEquals(null, value) || String.IsNullOrEmpty(value.Trim()))
                {
                    return;
                }

                // Trimming lets " X " match a member named X. Enum.IsDefined compares names with
                // exact case, so "x" is rejected.
                var invalue = value.Trim();

                // Only names defined in MappingLteDatatypeEnum are accepted, and others are
                // silently ignored. The box is a drop-down list, so set Datatypes first.
                if (Enum.IsDefined(typeof(MappingLteDatatypeEnum), invalue))
                {
                    cbxDatatype.Text = invalue;
                }
            }
        }

        public string[] Datatypes
        {
            set
            {
                // Null keeps the existing items. Any other array replaces the whole list and drops
                // the current selection.
                if (!ReferenceEquals(null,value))
                {
                    cbxDatatype.Items.Clear();
                    // AddRange takes object[], so each string is cast. Duplicate strings become
                    // separate entries.
                    object[] vs = value.Select(dt => (object)dt).ToArray();
                    cbxDatatype.Items.AddRange(vs);
                }
            }
        }

        public bool CanEditDatatype
        {
            get
            {
                // Only the combo box is toggled. The two text boxes are always read-only.
                return cbxDatatype.Enabled;
            }
            set
            {
                cbxDatatype.Enabled = value;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both buttons only close the form. The result comes from the DialogResult set on each
        /// button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the check in
        /// Dispose skips it.
        /// </summary>
        private IContainer components;
        private Button btnClose;
        private Label lblObjecttype;
        private Label lblProperty;
        private TextBox txtObjecttype;
        private TextBox txtProperty;
        private ComboBox cbxDatatype;
        private Button btnOK;
        private TableLayoutPanel tableVariable;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base call also disposes the child controls added to the form.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new Button();
            this.lblObjecttype = new Label();
            this.lblProperty = new Label();
            this.txtObjecttype = new TextBox();
            this.txtProperty = new TextBox();
            this.cbxDatatype = new ComboBox();
            this.btnOK = new Button();
            this.tableVariable = new TableLayoutPanel();
            this.tableVariable.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(191, 90);
            this.btnClose.Margin = new Padding(5, 5, 5, 15);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblObjecttype
            // 
            this.lblObjecttype.AutoSize = true;
            this.lblObjecttype.Dock = DockStyle.Fill;
            this.lblObjecttype.Location = new System.Drawing.Point(8, 5);
            this.lblObjecttype.Name = "lblObjecttype";
            this.lblObjecttype.Padding = new Padding(5);
            this.lblObjecttype.Size = new System.Drawing.Size(71, 26);
            this.lblObjecttype.TabIndex = 1;
            this.lblObjecttype.Text = "Objecttype:";
            this.lblObjecttype.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProperty
            // 
            this.lblProperty.AutoSize = true;
            this.lblProperty.Dock = DockStyle.Fill;
            this.lblProperty.Location = new System.Drawing.Point(8, 31);
            this.lblProperty.Name = "lblProperty";
            this.lblProperty.Padding = new Padding(5);
            this.lblProperty.Size = new System.Drawing.Size(71, 26);
            this.lblProperty.TabIndex = 2;
            this.lblProperty.Text = "Property:";
            this.lblProperty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtObjecttype
            // 
            this.tableVariable.SetColumnSpan(this.txtObjecttype, 3);
            this.txtObjecttype.Dock = DockStyle.Fill;
            this.txtObjecttype.Location = new System.Drawing.Point(85, 8);
            this.txtObjecttype.Name = "txtObjecttype";
            this.txtObjecttype.ReadOnly = true;
            this.txtObjecttype.Size = new System.Drawing.Size(179, 20);
            this.txtObjecttype.TabIndex = 3;
            // 
            // txtProperty
            // 
            this.tableVariable.SetColumnSpan(this.txtProperty, 3);
            this.txtProperty.Dock = DockStyle.Fill;
            this.txtProperty.Location = new System.Drawing.Point(85, 34);
            this.txtProperty.Name = "txtProperty";
            this.txtProperty.ReadOnly = true;
            this.txtProperty.Size = new System.Drawing.Size(179, 20);
            this.txtProperty.TabIndex = 4;
            // 
            // cbxDatatype
            // 
            this.tableVariable.SetColumnSpan(this.cbxDatatype, 3);
            this.cbxDatatype.Dock = DockStyle.Fill;
            this.cbxDatatype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxDatatype.FormattingEnabled = true;
            this.cbxDatatype.Location = new System.Drawing.Point(85, 60);
            this.cbxDatatype.Name = "cbxDatatype";
            this.cbxDatatype.Size = new System.Drawing.Size(179, 21);
            this.cbxDatatype.TabIndex = 12;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(110, 90);
            this.btnOK.Margin = new Padding(5, 5, 5, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tableVariable
            // 
            this.tableVariable.BackColor = System.Drawing.Color.Transparent;
            this.tableVariable.ColumnCount = 4;
            this.tableVariable.ColumnStyles.Add(new ColumnStyle());
            this.tableVariable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableVariable.ColumnStyles.Add(new ColumnStyle());
            this.tableVariable.ColumnStyles.Add(new ColumnStyle());
            this.tableVariable.Controls.Add(this.lblObjecttype, 0, 0);
            this.tableVariable.Controls.Add(this.btnOK, 2, 3);
            this.tableVariable.Controls.Add(this.lblProperty, 0, 1);
            this.tableVariable.Controls.Add(this.btnClose, 3, 3);
            this.tableVariable.Controls.Add(this.txtProperty, 1, 1);
            this.tableVariable.Controls.Add(this.cbxDatatype, 1, 2);
            this.tableVariable.Controls.Add(this.txtObjecttype, 1, 0);
            this.tableVariable.Dock = DockStyle.Fill;
            this.tableVariable.Location = new System.Drawing.Point(0, 0);
            this.tableVariable.Name = "tableVariable";
            this.tableVariable.Padding = new Padding(5);
            this.tableVariable.RowCount = 4;
            this.tableVariable.RowStyles.Add(new RowStyle());
            this.tableVariable.RowStyles.Add(new RowStyle());
            this.tableVariable.RowStyles.Add(new RowStyle());
            this.tableVariable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableVariable.Size = new System.Drawing.Size(272, 133);
            this.tableVariable.TabIndex = 14;
            // 
            // CCMLTEVariablePropertiesForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(272, 133);
            this.ControlBox = false;
            this.Controls.Add(this.tableVariable);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 150);
            this.Name = "CCMLTEVariablePropertiesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Select variable properties";
            this.TopMost = true;
            this.tableVariable.ResumeLayout(false);
            this.tableVariable.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
