/*
 * A dialog that asks for an optional PIN. When it is closed with OK in online mode, the PIN is
 * checked through the handler's security-level lookup. The caller supplies the starting PIN, the
 * online flag and the handler, then reads Pin and SecurityLevel after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RAINBOWOBJECTHANDLERSRVLib;
using RainbowComponents;

namespace QuanoZa
{
    public class CreateLightForm : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLight;
        private Button btnCancel;
        private Button btnOK;
        private HelpProviderEx helpProvider;
        private readonly RainbowObjectHandler _obh;
        private GroupBox gbPin;
        private TableLayoutPanel tablePassword;
        private Label lblStatus;
        private TextBox tbPin;

        private void InitializeComponent()
        {
            this.tableLight = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbPin = new System.Windows.Forms.GroupBox();
            this.tablePassword = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tbPin = new System.Windows.Forms.TextBox();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.tableLight.SuspendLayout();
            this.gbPin.SuspendLayout();
            this.tablePassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLight
            // 
            this.tableLight.BackColor = System.Drawing.Color.Transparent;
            this.tableLight.ColumnCount = 2;
            this.tableLight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLight.Controls.Add(this.btnCancel, 1, 1);
            this.tableLight.Controls.Add(this.btnOK, 0, 1);
            this.tableLight.Controls.Add(this.gbPin, 0, 0);
            this.tableLight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableLight, "");
            this.helpProvider.SetHelpString(this.tableLight, "");
            this.tableLight.Location = new System.Drawing.Point(0, 0);
            this.tableLight.Name = "tableLight";
            this.tableLight.Padding = new System.Windows.Forms.Padding(5);
            this.tableLight.RowCount = 2;
            this.tableLight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLight.Size = new System.Drawing.Size(204, 132);
            this.tableLight.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpKeyword(this.btnCancel, "");
            this.helpProvider.SetHelpString(this.btnCancel, "");
            this.btnCancel.Location = new System.Drawing.Point(128, 95);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 22);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpKeyword(this.btnOK, "");
            this.helpProvider.SetHelpString(this.btnOK, "");
            this.btnOK.Location = new System.Drawing.Point(10, 95);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 22);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // gbPin
            // 
            this.tableLight.SetColumnSpan(this.gbPin, 2);
            this.gbPin.Controls.Add(this.tablePassword);
            this.gbPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbPin, "");
            this.helpProvider.SetHelpString(this.gbPin, "");
            this.gbPin.Location = new System.Drawing.Point(8, 8);
            this.gbPin.Name = "gbPin";
            this.gbPin.Size = new System.Drawing.Size(188, 70);
            this.gbPin.TabIndex = 1;
            this.gbPin.TabStop = false;
            this.gbPin.Text = "Please enter PIN (optional)";
            // 
            // tablePassword
            // 
            this.tablePassword.ColumnCount = 1;
            this.tablePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePassword.Controls.Add(this.lblStatus, 0, 1);
            this.tablePassword.Controls.Add(this.tbPin, 0, 0);
            this.tablePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tablePassword, "");
            this.helpProvider.SetHelpString(this.tablePassword, "");
            this.tablePassword.Location = new System.Drawing.Point(3, 16);
            this.tablePassword.Name = "tablePassword";
            this.tablePassword.RowCount = 2;
            this.tablePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tablePassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePassword.Size = new System.Drawing.Size(182, 51);
            this.tablePassword.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.tablePassword.SetColumnSpan(this.lblStatus, 2);
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.helpProvider.SetHelpKeyword(this.lblStatus, "");
            this.helpProvider.SetHelpString(this.lblStatus, "");
            this.lblStatus.Location = new System.Drawing.Point(3, 29);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(3);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(176, 19);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Invalid PIN";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPin
            // 
            this.tbPin.AcceptsReturn = true;
            this.tablePassword.SetColumnSpan(this.tbPin, 2);
            this.tbPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tbPin, "");
            this.helpProvider.SetHelpString(this.tbPin, "");
            this.tbPin.Location = new System.Drawing.Point(3, 3);
            this.tbPin.MaxLength = 4;
            this.tbPin.Name = "tbPin";
            this.tbPin.PasswordChar = '*';
            this.tbPin.Size = new System.Drawing.Size(176, 20);
            this.tbPin.TabIndex = 0;
            this.tbPin.UseSystemPasswordChar = true;
            // 
            // CreateLightForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(204, 132);
            this.ControlBox = false;
            this.Controls.Add(this.tableLight);
            this.helpProvider.SetHelpKeyword(this, "");
            this.helpProvider.SetHelpString(this, "");
            this.Name = "CreateLightForm";
            this.Text = "Create Light Configuration File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateLightForm_FormClosing);
            this.Load += new System.EventHandler(this.CreateLightForm_Load);
            this.tableLight.ResumeLayout(false);
            this.gbPin.ResumeLayout(false);
            this.tablePassword.ResumeLayout(false);
            this.tablePassword.PerformLayout();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public CreateLightForm(string pin, bool online, RainbowObjectHandler obh)
        {
            InitializeComponent();
            tbPin.Text = pin;
            // The red label stays hidden until a lookup rejects the PIN.
            lblStatus.Visible = false;
            Online = online;
            _obh = obh;
        }

        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        public bool Online { private get; set; }

        public string Pin
        {
            // Trimming means " 12 " yields "12", and a PIN of only spaces counts as empty, so its
            // check is skipped.
            get { return tbPin.Text.Trim(); }
            set { tbPin.Text = value.Trim(); }
        }

        public int SecurityLevel { get; private set; }

        private void CreateLightForm_Load(object sender, EventArgs e)
        {
            helpProvider.SetTopicId(this, "10007");
            // -1 remains the result when offline, when the PIN is empty, or when the dialog is
            // cancelled.
            SecurityLevel = -1;
        }

        private void CreateLightForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
                return;
            if (DialogResult != DialogResult.OK)
                return;

            if (Online)
            {
                var pin = Pin;
                if (!String.IsNullOrEmpty(pin))
                {
                    // A negative level rejects the PIN: setting e.Cancel keeps the dialog open so
                    // the user can retry.
                    var sec = ((IRainbowObjectHandler7)_obh).GetSecurityLevel(pin);
                    if (sec < 0)
                    {
                        lblStatus.Visible = true;
                        e.Cancel = true;
                        return;
                    }

                    SecurityLevel = sec;
                }
            }
        }
    }
}
