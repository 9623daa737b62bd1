/*
 * Shows five text boxes in a two-row, five-column grid and exposes them as one five-element string
 * array through FootLines. Editing any box sets Modified only after FootLines has been assigned at
 * least once. Setting Modified to true raises ControlModified, and the handler can change the
 * value that is stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoZa
{
    using EvveDex;

    /// <summary>
    /// Provides access to the PDF FootNote Controls
    /// </summary>
    public class FootNoteControl : UserControl, IModifiable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Controls
        private System.Windows.Forms.TextBox txtField5;
        private System.Windows.Forms.TextBox txtField4;
        private System.Windows.Forms.TextBox txtField3;
        private System.Windows.Forms.TextBox txtField2;
        private System.Windows.Forms.TextBox txtField1;
        private System.Windows.Forms.TableLayoutPanel tableFoot;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox gbFoot;
            this.tableFoot = new System.Windows.Forms.TableLayoutPanel();
            this.txtField5 = new System.Windows.Forms.TextBox();
            this.txtField4 = new System.Windows.Forms.TextBox();
            this.txtField3 = new System.Windows.Forms.TextBox();
            this.txtField2 = new System.Windows.Forms.TextBox();
            this.txtField1 = new System.Windows.Forms.TextBox();
            gbFoot = new System.Windows.Forms.GroupBox();
            gbFoot.SuspendLayout();
            this.tableFoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFoot
            // 
            gbFoot.Controls.Add(this.tableFoot);
            gbFoot.Dock = System.Windows.Forms.DockStyle.Fill;
            gbFoot.Location = new System.Drawing.Point(3, 3);
            gbFoot.Name = "gbFoot";
            gbFoot.Size = new System.Drawing.Size(613, 72);
            gbFoot.TabIndex = 5;
            gbFoot.TabStop = false;
            gbFoot.Text = "Config Foot Note";
            // 
            // tableFoot
            // 
            this.tableFoot.ColumnCount = 5;
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableFoot.Controls.Add(this.txtField3, 0, 1);
            this.tableFoot.Controls.Add(this.txtField2, 3, 0);
            this.tableFoot.Controls.Add(this.txtField5, 4, 1);
            this.tableFoot.Controls.Add(this.txtField1, 0, 0);
            this.tableFoot.Controls.Add(this.txtField4, 1, 1);
            this.tableFoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableFoot.Location = new System.Drawing.Point(3, 16);
            this.tableFoot.Name = "tableFoot";
            this.tableFoot.RowCount = 2;
            this.tableFoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableFoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableFoot.Size = new System.Drawing.Size(607, 53);
            this.tableFoot.TabIndex = 10;
            // 
            // txtField5
            // 
            this.txtField5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtField5.Location = new System.Drawing.Point(487, 29);
            this.txtField5.Name = "txtField5";
            this.txtField5.Size = new System.Drawing.Size(117, 20);
            this.txtField5.TabIndex = 9;
            this.txtField5.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField4
            // 
            this.tableFoot.SetColumnSpan(this.txtField4, 3);
            this.txtField4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtField4.Location = new System.Drawing.Point(124, 29);
            this.txtField4.Name = "txtField4";
            this.txtField4.Size = new System.Drawing.Size(357, 20);
            this.txtField4.TabIndex = 8;
            this.txtField4.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField3
            // 
            this.txtField3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtField3.Location = new System.Drawing.Point(3, 29);
            this.txtField3.Name = "txtField3";
            this.txtField3.Size = new System.Drawing.Size(115, 20);
            this.txtField3.TabIndex = 7;
            this.txtField3.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField2
            // 
            this.tableFoot.SetColumnSpan(this.txtField2, 2);
            this.txtField2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtField2.Location = new System.Drawing.Point(366, 3);
            this.txtField2.Name = "txtField2";
            this.txtField2.Size = new System.Drawing.Size(238, 20);
            this.txtField2.TabIndex = 6;
            this.txtField2.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // txtField1
            // 
            this.tableFoot.SetColumnSpan(this.txtField1, 2);
            this.txtField1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtField1.Location = new System.Drawing.Point(3, 3);
            this.txtField1.Name = "txtField1";
            this.txtField1.Size = new System.Drawing.Size(236, 20);
            this.txtField1.TabIndex = 5;
            this.txtField1.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // FootNoteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(gbFoot);
            this.Name = "FootNoteControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(619, 78);
            gbFoot.ResumeLayout(false);
            this.tableFoot.ResumeLayout(false);
            this.tableFoot.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private bool _modified = false;
        /// <summary>
        /// Stays false until the FootLines setter first finishes, so text changes during
        /// construction or loading never mark the control as modified.
        /// </summary>
        private bool _init = false;

        /// <summary>
        /// Raised only when Modified is set to true. A subscriber can change
        /// ModifiedEventArgs.Modified to decide whether the flag is kept.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FootNoteControl()
        {
            InitializeComponent();
        }

        #region IModifiable Members

        /// <summary>
        /// Reports whether or not this Control has been modified by the user.
        /// </summary>
        public bool Modified { get { return _modified; } set { _modified = OnControlModified(value);  } }

        #endregion

        [Browsable(false)]
        public string[] FootLines
        {
            get
            {
                // Element order follows the field numbers, not the grid: fields 1 and 2 fill the
                // top row, and fields 3, 4 and 5 fill the bottom row.
                string[] footLines = { this.txtField1.Text, this.txtField2.Text, this.txtField3.Text, this.txtField4.Text, this.txtField5.Text };
                return footLines;
            }
            set
            {
                // Clears _init so the five programmatic Text assignments below do not flag the
                // control as modified. The array must hold at least five elements; index 0 goes to
                // txtField1 and index 4 to txtField5.
                this._init = false;
                
                this.txtField1.Text = value[0];
                this.txtField2.Text = value[1];
                this.txtField3.Text = value[2];
                this.txtField4.Text = value[3];
                this.txtField5.Text = value[4];
                
                this._init = true;
            }
        }

        private void txtField_TextChanged(object sender, EventArgs e)
        {
            // All five text boxes share this handler, so any user edit after loading sets
            // Modified.
            if (this._init)
                this.Modified = true;
        }

        /// <summary>
        /// Processes the ControlModified event to ensure that the event is passed on as needed.
        /// </summary>
        /// <param name="modified">Whether or not the Control should report as having been modified.</param>
        /// <returns>True if the Control has been modified.</returns>
        private bool OnControlModified(bool modified)
        {
            // Copy event in a thread-safe manner.
            EventHandler<ModifiedEventArgs> modEvent = this.ControlModified;
            // Setting false skips the event and stores false directly. Setting true with no
            // subscribers stores true. With subscribers, the stored value is whatever e.Modified
            // holds after they run, so a handler that resets it leaves _modified false.
            if (modified && (!object.ReferenceEquals(modEvent, null)))
            {
                ModifiedEventArgs e = new ModifiedEventArgs(true);
                modEvent(this, e);
                modified = e.Modified;
            }
            return modified;
        }

    }
}
