/*
 * Modal dialog that asks for a PIN and turns it into a security level. The constructor prefills
 * the text box. OK asks the object handler, through its IRainbowObjectHandler7 interface, for the
 * level of the entered text. A negative result counts as invalid and shows the red status label,
 * and typing hides it again. On closing, Cancel forces the level to -1, while OK repeats the check
 * and keeps the form open until the level is non-negative. Callers read Pin and Level afterwards.
 */
using System;
using System.Windows.Forms;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// Shows a small form to override dangerous actions
    /// </summary>
    public class PinForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbPIN;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private RainbowComponents.HelpProviderEx helpProvider;
        private TableLayoutPanel tablePIN;
        private readonly RainbowObjectHandler _obh;
        private Label lblStatus;
	    /// <summary>
	    /// -1 means no valid PIN, so callers can test Level &lt; 0 after the dialog returns.
	    /// </summary>
	    private int _secLevel = -1;

	    /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pin">The pin number that was tried to allow that caused this window to show</param>
	    /// <param name="obh">Required component for Pin-Check</param>
        public PinForm(string pin, RainbowObjectHandler obh)
        {
            InitializeComponent();

            // Prefilled with the PIN that was already tried, so pressing OK without editing checks
            // that same value again.
            tbPIN.Text = pin;
	        lblStatus.Visible = false;
	        _obh = obh;
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Namespace where the help HTMLs are.
        /// </summary>
        public string HelpNamespace
        {
            get
            {
                return helpProvider.HelpNamespace;
            }
            set
            {
                helpProvider.HelpNamespace = value;
            }
        }

        /// <summary>
        /// The Pin the user entered
        /// </summary>
        public string Pin
        {
            get
            {
                return tbPIN.Text;
            }
        }

	    /// <summary>
	    /// The Security level connected with the provided PIN
	    /// </summary>
	    public int Level
	    {
		    get
		    {
				return _secLevel;
		    }
	    }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPIN = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.tablePIN = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tablePIN.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbPIN
            // 
            this.tbPIN.AcceptsReturn = true;
            this.tablePIN.SetColumnSpan(this.tbPIN, 2);
            this.tbPIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tbPIN, "");
            this.helpProvider.SetHelpString(this.tbPIN, "");
            this.tbPIN.Location = new System.Drawing.Point(8, 8);
            this.tbPIN.Name = "tbPIN";
            this.tbPIN.PasswordChar = '*';
            this.tbPIN.Size = new System.Drawing.Size(158, 20);
            this.tbPIN.TabIndex = 0;
            this.tbPIN.UseSystemPasswordChar = true;
            this.tbPIN.TextChanged += new EventHandler(tbPIN_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpKeyword(this.btnOK, "");
            this.helpProvider.SetHelpString(this.btnOK, "");
            this.btnOK.Location = new System.Drawing.Point(10, 60);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 22);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpKeyword(this.btnCancel, "");
            this.helpProvider.SetHelpString(this.btnCancel, "");
            this.btnCancel.Location = new System.Drawing.Point(98, 60);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 22);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tablePIN
            // 
            this.tablePIN.BackColor = System.Drawing.Color.Transparent;
            this.tablePIN.ColumnCount = 2;
            this.tablePIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePIN.Controls.Add(this.tbPIN, 0, 0);
            this.tablePIN.Controls.Add(this.btnCancel, 1, 2);
            this.tablePIN.Controls.Add(this.btnOK, 0, 2);
            this.tablePIN.Controls.Add(this.lblStatus, 0, 1);
            this.tablePIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tablePIN, "");
            this.helpProvider.SetHelpString(this.tablePIN, "");
            this.tablePIN.Location = new System.Drawing.Point(0, 0);
            this.tablePIN.Name = "tablePIN";
            this.tablePIN.Padding = new System.Windows.Forms.Padding(5);
            this.tablePIN.RowCount = 3;
            this.tablePIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePIN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePIN.Size = new System.Drawing.Size(174, 97);
            this.tablePIN.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.tablePIN.SetColumnSpan(this.lblStatus, 2);
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.helpProvider.SetHelpKeyword(this.lblStatus, "");
            this.helpProvider.SetHelpString(this.lblStatus, "");
            this.lblStatus.Location = new System.Drawing.Point(8, 34);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(3);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(158, 13);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Invalid PIN";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PinForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(174, 97);
            this.ControlBox = false;
            this.Controls.Add(this.tablePIN);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.MinimumSize = new System.Drawing.Size(150, 80);
            this.Name = "PinForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please enter your PIN";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(PinForm_FormClosing);
            this.tablePIN.ResumeLayout(false);
            this.tablePIN.PerformLayout();
            this.ResumeLayout(false);
        }

		#endregion

	    /// <summary>
	    /// Hides the "Invalid PIN" message as soon as the user edits, so a stale error never shows
	    /// beside new input.
	    /// </summary>
	    private void tbPIN_TextChanged( object sender, EventArgs e )
	    {
		    lblStatus.Visible = false;
	    }

	    /// <summary>
	    /// The level is stored even when invalid. For example, a result of 3 hides the label and a
	    /// result of -1 shows it.
	    /// </summary>
	    private void btnOK_Click( object sender, EventArgs e )
	    {
		    // Check if pin is valid
			_secLevel = ( (IRainbowObjectHandler7)_obh ).GetSecurityLevel( Pin );
			lblStatus.Visible = _secLevel < 0;
	    }

	    private void PinForm_FormClosing( object sender, FormClosingEventArgs e )
	    {
		    // The buttons set DialogResult. Where the form closes before btnOK_Click runs (Mono
		    // closes it as the button sets DialogResult), the PIN is checked here.
		    switch ( this.DialogResult )
		    {
			    // Discards any level from an earlier check, so a cancelled dialog always reports
			    // -1.
			    case DialogResult.Cancel:
				    _secLevel = -1;
				    break;
			    case DialogResult.OK:
				    // On OK the check can run both in the click handler and here, so
				    // GetSecurityLevel may be called twice for one press.
				    btnOK_Click( sender, e );
				    // Cancelling the close keeps the dialog open with the error visible, so
				    // closing with OK needs a non-negative level.
				    if ( _secLevel < 0 )
					    e.Cancel = true;
				    break;
		    }
	    }
    }
}
