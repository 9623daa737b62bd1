/*
 * Provides a dialog that reads or erases a device change log through a COM change log object and
 * writes what it reads to a CSV file and an XML documentation file. SetInterface must first be
 * called with a non-null interface, so that the COM object exists and its ReadStarted,
 * ReadProgress and ReadFinished events are wired to this form. The read click stores the output
 * file names, sort keys and CSV format in fields, then asks the COM object to read. The started
 * event resets the entry list and each progress event appends one entry. The finished event writes
 * the CSV in arrival order, sorts the entries, writes the XML and raises ReadingFinished. Erase is
 * answered at once by mapping its return code to an EraseFinished event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RainbowComponents;
using EvveDex;
using static EvveDex.Objects;
using RAINBOWAPPLICATIONSRVLib;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// This class implements the ChangeLog MDI child window.
    /// </summary>
    public sealed class ChangeLogForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Category name given to the public properties below through the Category attribute.
        /// </summary>
        private const string PropertyCategory = "Misc";

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtUUID;
        private System.Windows.Forms.Label lblUUID;
        private System.Windows.Forms.GroupBox gbxMain;
        private System.Windows.Forms.Button btnReadChangeLog;
        private System.Windows.Forms.Button btnEraseChangeLog;
        private System.Windows.Forms.ComboBox cbxSortOrder1;
        private System.Windows.Forms.Label lblSortOrder1;
        private System.Windows.Forms.ComboBox cbxCsvOutput;
        private System.Windows.Forms.Label lblCsvOutput;
        private System.Windows.Forms.GroupBox gbxCSV;
        private System.Windows.Forms.GroupBox gbxSorting;
        private System.Windows.Forms.ComboBox cbxSortOrder2;
        private System.Windows.Forms.Label lblSortOrder2;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TableLayoutPanel tableChangeLog;
        private System.Windows.Forms.TableLayoutPanel tableCSV;
        private System.Windows.Forms.TableLayoutPanel tableSorting;
        /// <summary>
        /// Holds the help namespace exposed by HelpNamespace and the topic id assigned when the
        /// form loads.
        /// </summary>
        private RainbowComponents.HelpProviderEx helpProvider;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtUUID = new System.Windows.Forms.TextBox();
            this.lblUUID = new System.Windows.Forms.Label();
            this.gbxMain = new System.Windows.Forms.GroupBox();
            this.tableChangeLog = new System.Windows.Forms.TableLayoutPanel();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnEraseChangeLog = new System.Windows.Forms.Button();
            this.btnReadChangeLog = new System.Windows.Forms.Button();
            this.gbxCSV = new System.Windows.Forms.GroupBox();
            this.tableCSV = new System.Windows.Forms.TableLayoutPanel();
            this.lblCsvOutput = new System.Windows.Forms.Label();
            this.cbxCsvOutput = new System.Windows.Forms.ComboBox();
            this.gbxSorting = new System.Windows.Forms.GroupBox();
            this.tableSorting = new System.Windows.Forms.TableLayoutPanel();
            this.cbxSortOrder2 = new System.Windows.Forms.ComboBox();
            this.lblSortOrder1 = new System.Windows.Forms.Label();
            this.cbxSortOrder1 = new System.Windows.Forms.ComboBox();
            this.lblSortOrder2 = new System.Windows.Forms.Label();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.gbxMain.SuspendLayout();
            this.tableChangeLog.SuspendLayout();
            this.gbxCSV.SuspendLayout();
            this.tableCSV.SuspendLayout();
            this.gbxSorting.SuspendLayout();
            this.tableSorting.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtUUID
            // 
            this.tableChangeLog.SetColumnSpan(this.txtUUID, 3);
            this.txtUUID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.txtUUID, "");
            this.helpProvider.SetHelpString(this.txtUUID, "");
            this.txtUUID.Location = new System.Drawing.Point(46, 3);
            this.txtUUID.Name = "txtUUID";
            this.txtUUID.Size = new System.Drawing.Size(488, 20);
            this.txtUUID.TabIndex = 0;
            // 
            // lblUUID
            // 
            this.lblUUID.AutoSize = true;
            this.lblUUID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblUUID, "");
            this.helpProvider.SetHelpString(this.lblUUID, "");
            this.lblUUID.Location = new System.Drawing.Point(3, 0);
            this.lblUUID.Name = "lblUUID";
            this.lblUUID.Size = new System.Drawing.Size(37, 26);
            this.lblUUID.TabIndex = 1;
            this.lblUUID.Text = "UUID:";
            this.lblUUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxMain
            // 
            this.gbxMain.Controls.Add(this.tableChangeLog);
            this.gbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbxMain, "");
            this.helpProvider.SetHelpString(this.gbxMain, "");
            this.gbxMain.Location = new System.Drawing.Point(5, 5);
            this.gbxMain.Name = "gbxMain";
            this.gbxMain.Padding = new System.Windows.Forms.Padding(5);
            this.gbxMain.Size = new System.Drawing.Size(547, 143);
            this.gbxMain.TabIndex = 2;
            this.gbxMain.TabStop = false;
            // 
            // tableChangeLog
            // 
            this.tableChangeLog.ColumnCount = 4;
            this.tableChangeLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableChangeLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableChangeLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableChangeLog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableChangeLog.Controls.Add(this.btnExit, 3, 3);
            this.tableChangeLog.Controls.Add(this.btnEraseChangeLog, 3, 2);
            this.tableChangeLog.Controls.Add(this.txtUUID, 1, 0);
            this.tableChangeLog.Controls.Add(this.btnReadChangeLog, 3, 1);
            this.tableChangeLog.Controls.Add(this.lblUUID, 0, 0);
            this.tableChangeLog.Controls.Add(this.gbxCSV, 2, 1);
            this.tableChangeLog.Controls.Add(this.gbxSorting, 0, 1);
            this.tableChangeLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableChangeLog, "");
            this.helpProvider.SetHelpString(this.tableChangeLog, "");
            this.tableChangeLog.Location = new System.Drawing.Point(5, 18);
            this.tableChangeLog.Name = "tableChangeLog";
            this.tableChangeLog.RowCount = 4;
            this.tableChangeLog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableChangeLog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableChangeLog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableChangeLog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableChangeLog.Size = new System.Drawing.Size(537, 120);
            this.tableChangeLog.TabIndex = 3;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpKeyword(this.btnExit, "");
            this.helpProvider.SetHelpString(this.btnExit, "");
            this.btnExit.Location = new System.Drawing.Point(459, 94);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 12;
            this.btnExit.Text = "&Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEraseChangeLog
            // 
            this.btnEraseChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpKeyword(this.btnEraseChangeLog, "");
            this.helpProvider.SetHelpString(this.btnEraseChangeLog, "");
            this.btnEraseChangeLog.Location = new System.Drawing.Point(459, 58);
            this.btnEraseChangeLog.Name = "btnEraseChangeLog";
            this.btnEraseChangeLog.Size = new System.Drawing.Size(75, 23);
            this.btnEraseChangeLog.TabIndex = 2;
            this.btnEraseChangeLog.Text = "Erase";
            this.btnEraseChangeLog.UseVisualStyleBackColor = true;
            this.btnEraseChangeLog.Click += new System.EventHandler(this.btnEraseChangeLog_Click);
            // 
            // btnReadChangeLog
            // 
            this.btnReadChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpKeyword(this.btnReadChangeLog, "");
            this.helpProvider.SetHelpString(this.btnReadChangeLog, "");
            this.btnReadChangeLog.Location = new System.Drawing.Point(459, 29);
            this.btnReadChangeLog.Name = "btnReadChangeLog";
            this.btnReadChangeLog.Size = new System.Drawing.Size(75, 23);
            this.btnReadChangeLog.TabIndex = 3;
            this.btnReadChangeLog.Text = "Read";
            this.btnReadChangeLog.UseVisualStyleBackColor = true;
            this.btnReadChangeLog.Click += new System.EventHandler(this.btnReadChangeLog_Click);
            // 
            // gbxCSV
            // 
            this.gbxCSV.Controls.Add(this.tableCSV);
            this.gbxCSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbxCSV, "");
            this.helpProvider.SetHelpString(this.gbxCSV, "");
            this.gbxCSV.Location = new System.Drawing.Point(230, 31);
            this.gbxCSV.Margin = new System.Windows.Forms.Padding(5);
            this.gbxCSV.Name = "gbxCSV";
            this.gbxCSV.Padding = new System.Windows.Forms.Padding(5);
            this.tableChangeLog.SetRowSpan(this.gbxCSV, 3);
            this.gbxCSV.Size = new System.Drawing.Size(215, 84);
            this.gbxCSV.TabIndex = 11;
            this.gbxCSV.TabStop = false;
            this.gbxCSV.Text = "CSV file";
            // 
            // tableCSV
            // 
            this.tableCSV.ColumnCount = 2;
            this.tableCSV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableCSV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCSV.Controls.Add(this.lblCsvOutput, 0, 0);
            this.tableCSV.Controls.Add(this.cbxCsvOutput, 1, 0);
            this.tableCSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableCSV, "");
            this.helpProvider.SetHelpString(this.tableCSV, "");
            this.tableCSV.Location = new System.Drawing.Point(5, 18);
            this.tableCSV.Name = "tableCSV";
            this.tableCSV.RowCount = 2;
            this.tableCSV.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableCSV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCSV.Size = new System.Drawing.Size(205, 61);
            this.tableCSV.TabIndex = 8;
            // 
            // lblCsvOutput
            // 
            this.lblCsvOutput.AutoSize = true;
            this.lblCsvOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblCsvOutput, "");
            this.helpProvider.SetHelpString(this.lblCsvOutput, "");
            this.lblCsvOutput.Location = new System.Drawing.Point(3, 0);
            this.lblCsvOutput.Name = "lblCsvOutput";
            this.lblCsvOutput.Size = new System.Drawing.Size(42, 27);
            this.lblCsvOutput.TabIndex = 6;
            this.lblCsvOutput.Text = "Format:";
            this.lblCsvOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxCsvOutput
            // 
            this.cbxCsvOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCsvOutput.DropDownWidth = 150;
            this.cbxCsvOutput.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxCsvOutput, "");
            this.helpProvider.SetHelpString(this.cbxCsvOutput, "");
            this.cbxCsvOutput.Location = new System.Drawing.Point(51, 3);
            this.cbxCsvOutput.Name = "cbxCsvOutput";
            this.cbxCsvOutput.Size = new System.Drawing.Size(151, 21);
            this.cbxCsvOutput.TabIndex = 7;
            // 
            // gbxSorting
            // 
            this.tableChangeLog.SetColumnSpan(this.gbxSorting, 2);
            this.gbxSorting.Controls.Add(this.tableSorting);
            this.gbxSorting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbxSorting, "");
            this.helpProvider.SetHelpString(this.gbxSorting, "");
            this.gbxSorting.Location = new System.Drawing.Point(5, 31);
            this.gbxSorting.Margin = new System.Windows.Forms.Padding(5);
            this.gbxSorting.Name = "gbxSorting";
            this.gbxSorting.Padding = new System.Windows.Forms.Padding(5);
            this.tableChangeLog.SetRowSpan(this.gbxSorting, 3);
            this.gbxSorting.Size = new System.Drawing.Size(215, 84);
            this.gbxSorting.TabIndex = 10;
            this.gbxSorting.TabStop = false;
            this.gbxSorting.Text = "Sorting";
            // 
            // tableSorting
            // 
            this.tableSorting.ColumnCount = 2;
            this.tableSorting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableSorting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSorting.Controls.Add(this.cbxSortOrder2, 1, 1);
            this.tableSorting.Controls.Add(this.lblSortOrder1, 0, 0);
            this.tableSorting.Controls.Add(this.cbxSortOrder1, 1, 0);
            this.tableSorting.Controls.Add(this.lblSortOrder2, 0, 1);
            this.tableSorting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.tableSorting, "");
            this.helpProvider.SetHelpString(this.tableSorting, "");
            this.tableSorting.Location = new System.Drawing.Point(5, 18);
            this.tableSorting.Name = "tableSorting";
            this.tableSorting.RowCount = 3;
            this.tableSorting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSorting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableSorting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableSorting.Size = new System.Drawing.Size(205, 61);
            this.tableSorting.TabIndex = 10;
            // 
            // cbxSortOrder2
            // 
            this.cbxSortOrder2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxSortOrder2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSortOrder2.DropDownWidth = 150;
            this.cbxSortOrder2.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxSortOrder2, "");
            this.helpProvider.SetHelpString(this.cbxSortOrder2, "");
            this.cbxSortOrder2.Location = new System.Drawing.Point(74, 30);
            this.cbxSortOrder2.Name = "cbxSortOrder2";
            this.cbxSortOrder2.Size = new System.Drawing.Size(128, 21);
            this.cbxSortOrder2.TabIndex = 9;
            // 
            // lblSortOrder1
            // 
            this.lblSortOrder1.AutoSize = true;
            this.lblSortOrder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblSortOrder1, "");
            this.helpProvider.SetHelpString(this.lblSortOrder1, "");
            this.lblSortOrder1.Location = new System.Drawing.Point(3, 0);
            this.lblSortOrder1.Name = "lblSortOrder1";
            this.lblSortOrder1.Size = new System.Drawing.Size(65, 27);
            this.lblSortOrder1.TabIndex = 4;
            this.lblSortOrder1.Text = "Sort order 1:";
            this.lblSortOrder1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxSortOrder1
            // 
            this.cbxSortOrder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxSortOrder1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSortOrder1.DropDownWidth = 150;
            this.cbxSortOrder1.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbxSortOrder1, "");
            this.helpProvider.SetHelpString(this.cbxSortOrder1, "");
            this.cbxSortOrder1.Location = new System.Drawing.Point(74, 3);
            this.cbxSortOrder1.Name = "cbxSortOrder1";
            this.cbxSortOrder1.Size = new System.Drawing.Size(128, 21);
            this.cbxSortOrder1.TabIndex = 5;
            // 
            // lblSortOrder2
            // 
            this.lblSortOrder2.AutoSize = true;
            this.lblSortOrder2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.lblSortOrder2, "");
            this.helpProvider.SetHelpString(this.lblSortOrder2, "");
            this.lblSortOrder2.Location = new System.Drawing.Point(3, 27);
            this.lblSortOrder2.Name = "lblSortOrder2";
            this.lblSortOrder2.Size = new System.Drawing.Size(65, 27);
            this.lblSortOrder2.TabIndex = 8;
            this.lblSortOrder2.Text = "Sort order 2:";
            this.lblSortOrder2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChangeLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(557, 158);
            this.ControlBox = false;
            this.Controls.Add(this.gbxMain);
            this.MinimumSize = new System.Drawing.Size(560, 170);
            this.Name = "ChangeLogForm";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Log";
            this.Load += new System.EventHandler(this.ChangeLogForm_Load);
            this.gbxMain.ResumeLayout(false);
            this.tableChangeLog.ResumeLayout(false);
            this.tableChangeLog.PerformLayout();
            this.gbxCSV.ResumeLayout(false);
            this.tableCSV.ResumeLayout(false);
            this.tableCSV.PerformLayout();
            this.gbxSorting.ResumeLayout(false);
            this.tableSorting.ResumeLayout(false);
            this.tableSorting.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region [Constructor & Destructor]

        /// <summary>
        /// Initialize the new instance of the <see cref="ChangeLogForm"/> class.
        /// </summary>
        public ChangeLogForm()
        {
            this.InitializeComponent();
            // Shows the empty GUID until a caller sets Guid or the user types one in.
            this.txtUUID.Text = Guid.Empty.ToString();

            // Both sort boxes list the SortedBy names in declaration order, so the selected index
            // can later be cast straight back to SortedBy; reordering or filtering these items
            // would break that cast.
            object[] comboBoxItems = Enum.GetNames(typeof(SortedBy)).Select(name => (object)name).ToArray();
            this.cbxSortOrder1.Items.AddRange(comboBoxItems);
            // Index 0 is Time for both keys, and with two equal keys the finished handler sorts by
            // that single key.
            this.cbxSortOrder1.SelectedIndex = 0;
            this.cbxSortOrder2.Items.AddRange(comboBoxItems);
            this.cbxSortOrder2.SelectedIndex = 0;

            // Filled in CsvOutput order for the same index-to-enum cast; index 0 picks English,
            // which means en-US formatting and a comma delimiter.
            this.cbxCsvOutput.Items.AddRange(Enum.GetNames(typeof(CsvOutput)));
            this.cbxCsvOutput.SelectedIndex = 0;

            this.Text = "Change Log";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer. The COM
            // change log is released through SetInterface(null), not here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// null releases the COM objects; a non-null value creates them on first use and binds
        /// them to the interface.
        /// </summary>
        public void SetInterface(object com)
        {
            // A null argument tears down: the event object is disposed before the COM reference is
            // finally released.
            if (ReferenceEquals(com, null))
            {
                // If nothing was created yet, a null call does nothing.
                if (!ReferenceEquals(_changeLog, null))
                {
                    ((IDisposable)_changeLogEvents).Dispose();
                    // FinalReleaseComObject drops every reference the runtime wrapper holds at
                    // once; the field is then nulled so the next non-null call builds a fresh
                    // object and subscribes again.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_changeLog);
                    _changeLog = null;
                }
            }
            else
            {
                // Only the first non-null call creates the object and subscribes the handlers, so
                // repeated calls don't add duplicate handlers.
                if (ReferenceEquals(_changeLog, null))
                {
                    _changeLog = new RainbowChangeLogClass();
                    // The change log's events reach the form through the interop's event provider.
                    _changeLogEvents = ComEvents.Provider<_IRainbowChangeLogEvents_Event>(_changeLog);
                    _changeLogEvents.ReadStarted += ochangeLog_ReadStarted;
                    _changeLogEvents.ReadProgress += ochangeLog_ReadProgress;
                    _changeLogEvents.ReadFinished += ochangeLog_ReadFinished;
                }

                // Every non-null call rebinds the same object to the given interface; the second
                // argument is always 0 here.
                _changeLog.SetInterface(com, 0);
            }
        }
        #endregion

        #region [Parameters]

        #region String
        /// <summary>
        /// Output folder for generated files; it stays empty until ProjectPath is set.
        /// </summary>
        private string _projectOutput = string.Empty;
        #endregion

        #region Guid
        /// <summary>
        /// GUID reported in the read events; set by the Guid property or by a successful parse on
        /// the read click.
        /// </summary>
        private Guid _guid = Guid.Empty;
        #endregion

        #endregion

        #region [Properties]

        #region String
        /// <summary>
        /// Set the project directory.
        /// </summary>
        public string ProjectPath
        {
            set
            {
                // Write-only: a value of Proj becomes Proj\Output on Windows, and the read click
                // creates its file names inside that folder.
                this._projectOutput = Path.Combine(value, "Output");
            }
        }
        #endregion

        #region object
        #region Help
        /// <summary>
        /// Gets or sets the name of a Help file to display when the user clicks
        /// Help in the user interface or presses the F1 key.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> specifying the path and name of the Help file to display for this
        /// form. The default is an empty string ("").
        /// </returns>
        /// <PermissionSet>
        /// 	<IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Read="$(TARGETPATH)" PathDiscovery="$(TARGETPATH)"/>
        /// 	<IPermission class="System.Security.Permissions.UIPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Window="SafeTopLevelWindows"/>
        /// </PermissionSet>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string HelpNamespace
        {
            get
            {
                // Passes straight through to the help provider; the form keeps no copy of its own.
                return this.helpProvider.HelpNamespace;
            }
            set
            {
                this.helpProvider.HelpNamespace = value;
            }
        }
        #endregion
        #endregion

        #region Guid
        /// <summary>
        /// Gets or sets the GUID to read out or to erase.
        /// </summary>
        public Guid Guid
        {
            get
            {
                return this._guid;
            }
            set
            {
                // Field and text box are set together to keep them in step; the read click parses
                // the text box, not this field.
                this._guid = value;
                this.txtUUID.Text = this._guid.ToString();
            }
        }
        #endregion

        #endregion

        #region [Events]

        #region ReadStarted
        /// <summary>Occurs when reading the ChangeLog is started.
        ///          <para>Subscribe to this ChangeLog reading event if you want to be
        ///          notified when the ChangeLog reading is beginning.</para>
        /// </summary>
        /// <remarks>
        ///          <note type="note">The Unit must be registered through <see cref="EVVEDEXMANAGERSRVLib.RainbowUnit"/> otherwise no events are fired from the <see cref="RAINBOWAPPLICATIONSRVLib.RainbowChangeLog"/> instance.
        ///          </note>
        /// </remarks>
        /// <example>This is an example for event handler method in your application:
        ///          <code><![CDATA[ void ochangeLog_ReadStarted(int number) { ... } ]]></code>
        /// </example>
        public event EventHandler<ReadChangeLogEventArgs> ReadingStarted;
        #endregion

        #region ReadFinished
        /// <summary>Occurs when reading the ChangeLog is finished.
        ///          <para>Subscribe to this ChangeLog reading event if you want to be notified when the ChangeLog reading has finished.</para>
        /// </summary>
        /// <remarks>
        ///          <note type="note">The Unit must be registered through <see cref="EVVEDEXMANAGERSRVLib.RainbowUnit"/> otherwise no events are fired from the <see cref="RAINBOWAPPLICATIONSRVLib.RainbowChangeLog"/> instance.
        ///          </note>
        /// </remarks>
        /// <example>This is an example for event handler method in your application:
        ///          <code><![CDATA[ void ochangeLog_ReadFinished(int result, string errorText) { ... } ]]></code>
        /// </example>
        public event EventHandler<ReadChangeLogEventArgs> ReadingFinished;
        #endregion

        #region EraseStarted

        /// <summary>Occurs when erasing the ChangeLog is started.
        ///          <para>Subscribe to this ChangeLog erasing event if you want to be notified
        ///          when the ChangeLog erasing is beginning.</para></summary>
        /// <remarks>
        ///          <note type="note">The Unit must be registered through <see cref="EVVEDEXMANAGERSRVLib.RainbowUnit"/> otherwise no events are fired from the <see cref="RAINBOWAPPLICATIONSRVLib.RainbowChangeLog"/> instance.</note>
        /// </remarks>
        /// <example>This is an example for event handler method in your application:
        ///          <code><![CDATA[ void ochangeLog_EraseStarted() { ... } ]]></code>
        /// </example>
        public event EventHandler<EraseChangeLogEventArgs> EraseStarted;
        #endregion

        #region EraseFinished
        /// <summary>Occurs when erasing the ChangeLog is finished.
        ///          <para>Subscribe to this ChangeLog erasing event if you want to be notified
        ///          when the ChangeLog erasing has finished.</para></summary>
        /// <remarks>
        ///          <note type="note">The Unit must be registered through <see cref="EVVEDEXMANAGERSRVLib.RainbowUnit"/> otherwise no events are fired from the <see cref="RAINBOWAPPLICATIONSRVLib.RainbowChangeLog"/> instance.</note>
        /// </remarks>
        /// <example>This is an example for event handler method in your application:
        ///          <code><![CDATA[ void ochangeLog_EraseFinished(int result, string errorText) { ... } ]]></code>
        /// </example>
        public event EventHandler<EraseChangeLogEventArgs> EraseFinished;
        #endregion

        #endregion

        #region [Internal] ([Attributes])

        #region RainbowChangeLog
        /// <summary>
        /// Exists between the first non-null SetInterface and SetInterface(null); the Read and
        /// Erase clicks call it without a null check, so SetInterface must come first.
        /// </summary>
        private RainbowChangeLog _changeLog;
        /// <summary>
        /// Event view of the same COM object; it is disposed before that object is released.
        /// </summary>
        private _IRainbowChangeLogEvents_Event _changeLogEvents;
        #endregion

        #region List <ChangeLogEntry>
        /// <summary>
        /// Filled by the read events: reset on ReadStarted, appended to on each ReadProgress, then
        /// written and sorted on ReadFinished.
        /// </summary>
        private List<ChangeLogEntry> _entries;
        #endregion

        #region CSV Format

        /// <summary>
        /// Paths are chosen on each read click and used later by the finished handler; _description
        /// is the XML file name without its extension.
        /// </summary>
        private string _docFilename;
        private string _csvFilename;
        private string _description;

        /// <summary>
        /// Member order matters: the combo index is cast to this enum, and its value then indexes
        /// both the culture list and the delimiter characters in WriteCsvFile.
        /// </summary>
        public enum CsvOutput
        {
            English,
            Others,
        }

        /// <summary>
        /// Captured from the combo box on each read click.
        /// </summary>
        CsvOutput _csvFormat;

        #endregion

        #region Sorting

        /// <summary>
        /// Member order matches the sort combo boxes; Unsorted in either key means no sorting at
        /// all.
        /// </summary>
        public enum SortedBy
        {
            Time,
            ObjectId,
            State,
            Unsorted,
        }

        /// <summary>
        /// Primary and secondary keys, captured on each read click for use by the finished handler.
        /// </summary>
        SortedBy _sort1By;
        SortedBy _sort2By;

        #endregion

        #endregion

        #region [Utils]

        /// <summary>
        /// Disables Read, Erase and Exit while a click is handled; the click handlers re-enable
        /// them in finally, even when the COM call throws.
        /// </summary>
        private void EnableControls(bool enable)
        {
            this.btnReadChangeLog.Enabled = enable;
            this.btnEraseChangeLog.Enabled = enable;

            this.btnExit.Enabled = enable;
        }

        /// <summary>
        /// Writes one header row and then one row per entry in the order given; the finished
        /// handler calls it before sorting, so the CSV keeps arrival order.
        /// </summary>
        private void WriteCsvFile(IEnumerable<ChangeLogEntry> entries)
        {
            // Dirty hack for using "."/"," as decimal separator ...
            string cultureName = "en-US|de-DE";
            string[] culture = cultureName.Split('|');

            // English (0) picks en-US and Others (1) picks de-DE, which decides the number
            // formatting of values, timestamps and access levels.
            CultureInfo cultureInfo = CultureInfo.GetCultureInfoByIetfLanguageTag(culture[(int)this._csvFormat]);
            // The same index picks the delimiter: a comma for English and a semicolon for Others,
            // so decimal commas don't collide with the separator.
            string delimiter = ",;"[(int)this._csvFormat].ToString(CultureInfo.InvariantCulture);

            // File.CreateText writes UTF-8 and replaces any existing file of that name.
            using (StreamWriter csvWriter = File.CreateText(this._csvFilename))
            {
                string line = "Member" + delimiter + "Timestamp" + delimiter + "Old value" + delimiter + "New value" + delimiter + "State" + delimiter + "Access level";
                csvWriter.WriteLine(line);

                foreach (ChangeLogEntry entry in entries)
                {
                    // A null ObjectId is written as an empty quoted field.
                    string objId = entry.Entry.ObjectId == null ? String.Empty : entry.Entry.ObjectId;
                    // The stored type codes are narrowed to a byte before being read as
                    // MDT_DATATYPES; MemberDescription then formats each value with the chosen
                    // culture.
                    string oldValue = MemberDescription.ToString(entry.Entry.OldValue, (MDT_DATATYPES)(byte)(entry.Entry.OldType), cultureInfo);
                    string newValue = MemberDescription.ToString(entry.Entry.NewValue, (MDT_DATATYPES)(byte)(entry.Entry.NewType), cultureInfo);

                    // Timestamps go out as OLE Automation dates, a day count with a fractional
                    // time of day, formatted with the chosen decimal separator. State names lose
                    // their ChangeLogState prefix, so ChangeLogState_WriteFilter becomes
                    // _WriteFilter.
                    line =
                        "\"" + objId + "\"" +
                        delimiter + entry.Entry.Date.ToOADate().ToString(cultureInfo) +
                        delimiter + oldValue +
                        delimiter + newValue +
                        delimiter + entry.Entry.State.ToString().Replace("ChangeLogState", "") +
                        delimiter + entry.Entry.AccessLevel.ToString(cultureInfo);

                    csvWriter.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// Writes the entries in their current, possibly sorted order as a documentation element
        /// with a six-column head and one row per entry, or several rows for a restore filter
        /// entry.
        /// </summary>
        private void WriteXmlDocumentationFile(IEnumerable<ChangeLogEntry> entries)
        {
            // Create documentation...
            using (StreamWriter fails = new StreamWriter(this._docFilename))
            {
                fails.Write(
                    @"<?xml version=""1.0"" encoding=""utf-8""?>" + Environment.NewLine +
                    @"<documentation>" + Environment.NewLine +
                    @"<head>" + Environment.NewLine +
                    @"<column width=""15"">Member</column>" + Environment.NewLine +
                    @"<column width=""10"">Timestamp</column>" + Environment.NewLine +
                    @"<column width=""10"">Old Value</column>" + Environment.NewLine +
                    @"<column width=""20"">New Value</column>" + Environment.NewLine +
                    @"<column width=""10"">State</column>" + Environment.NewLine +
                    @"<column width=""10"">Access Level</column>" + Environment.NewLine +
                    @"</head>" + Environment.NewLine +
                    @"<body>" + Environment.NewLine
                );

                // XML output always uses en-US, whatever CSV format was chosen.
                CultureInfo cultureInfo = CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");

                foreach (ChangeLogEntry entry in entries)
                {
                    // Unlike the CSV, the object id is also written as the row's object attribute.
                    string objId = entry.Entry.ObjectId ?? String.Empty;
                    string oldValue = MemberDescription.ToString(entry.Entry.OldValue, (MDT_DATATYPES)(byte)(entry.Entry.OldType), cultureInfo);
                    string newValue = MemberDescription.ToString(entry.Entry.NewValue, (MDT_DATATYPES)(byte)(entry.Entry.NewType), cultureInfo);

                    // An access level of -1 is written as a dash.
                    string accessLevel = entry.Entry.AccessLevel == -1 ? "-" : entry.Entry.AccessLevel.ToString(cultureInfo);

                    uint value = 0;
                    bool isRestoreFilter = false;

                    // For read and write filter entries, NewValue holds a packed number: the low
                    // 16 bits name a ParameterInfoStatus member and bits 16 to 18 flag restore
                    // filter targets.
                    switch (entry.Entry.State)
                    {
                        case RainbowChangeLogState_t.ChangeLogState_WriteFilter:
                            value = Convert.ToUInt32(entry.Entry.NewValue);
                            // Enum.GetName returns null when the low half matches no member.
                            newValue = Enum.GetName(typeof(ParameterInfoStatus), value & 0xFFFFu);

                            // Without any high bit, the entry applies to every object and its
                            // value shows the status name followed by "(all objects)".
                            if ((value & 0xFFFF0000u) != 0)
                            {
                                isRestoreFilter = true;
                            }
                            else
                            {
                                newValue = String.Format("{0} ({1})", newValue, "all objects");
                            }
                            break;
                        // Read filter entries are unpacked exactly like write filter entries.
                        case RainbowChangeLogState_t.ChangeLogState_ReadFilter:
                            value = Convert.ToUInt32(entry.Entry.NewValue);
                            newValue = Enum.GetName(typeof(ParameterInfoStatus), value & 0xFFFFu);

                            if ((value & 0xFFFF0000u) != 0)
                            {
                                isRestoreFilter = true;
                            }
                            else
                            {
                                newValue = String.Format("{0} ({1})", newValue, "all objects");
                            }
                            break;
                        default:
                            break;
                    }

                    // Entries that aren't restore filters produce exactly one row.
                    if (isRestoreFilter == false)
                    {
                        fails.Write(
                            @"<row object=""" + objId + @""">" +
                            @"<column>" + objId + @"</column>" +
                            @"<column>" + entry.Entry.Date.ToString(cultureInfo) + @"</column>" +
                            @"<column>" + oldValue + @"</column>" +
                            @"<column>" + newValue + @"</column>" +
                            @"<column>" + entry.Entry.State.ToString().Replace("ChangeLogState", "") + @"</column>" +
                            @"<column>" + accessLevel + @"</column>" +
                            @"</row>" + Environment.NewLine
                        );
                    }
                    else
                    {
                        // Each of bits 16, 17 and 18 produces its own row, labelled with that
                        // restore filter's description. Example: 0x00050003 has bits 16 and 18
                        // set, so two rows are written, both naming the status for 3. A value
                        // whose only high bits lie above bit 18 counts as a restore filter but
                        // writes no row.
                        if (((value >> 16) & 1u) != 0x00000000u)
                        {
                            string value0 = String.Format("{0} ({1})", newValue, EvveDex.Functions.GetDescriptionAttribute(ParameterInfoRestoreFilterStatus.TrendAndArchive));

                            fails.Write(
                                @"<row object=""" + objId + @""">" +
                                @"<column>" + objId + @"</column>" +
                                @"<column>" + entry.Entry.Date.ToString(cultureInfo) + @"</column>" +
                                @"<column>" + oldValue + @"</column>" +
                                @"<column>" + value0 + @"</column>" +
                                @"<column>" + entry.Entry.State.ToString().Replace("ChangeLogState", "") + @"</column>" +
                                @"<column>" + accessLevel + @"</column>" +
                                @"</row>" + Environment.NewLine
                            );
                        }

                        if (((value >> 17) & 1u) != 0x00000000u)
                        {
                            string value0 = String.Format("{0} ({1})", newValue, EvveDex.Functions.GetDescriptionAttribute(ParameterInfoRestoreFilterStatus.CalendarAndScheduler));

                            fails.Write(
                                @"<row object=""" + objId + @""">" +
                                @"<column>" + objId + @"</column>" +
                                @"<column>" + entry.Entry.Date.ToString(cultureInfo) + @"</column>" +
                                @"<column>" + oldValue + @"</column>" +
                                @"<column>" + value0 + @"</column>" +
                                @"<column>" + entry.Entry.State.ToString().Replace("ChangeLogState", "") + @"</column>" +
                                @"<column>" + accessLevel + @"</column>" +
                                @"</row>" + Environment.NewLine
                            );
                        }

                        if (((value >> 18) & 1u) != 0x00000000u)
                        {
                            string value0 = String.Format("{0} ({1})", newValue, EvveDex.Functions.GetDescriptionAttribute(ParameterInfoRestoreFilterStatus.AcComCardObject));

                            fails.Write(
                                @"<row object=""" + objId + @""">" +
                                @"<column>" + objId + @"</column>" +
                                @"<column>" + entry.Entry.Date.ToString(cultureInfo) + @"</column>" +
                                @"<column>" + oldValue + @"</column>" +
                                @"<column>" + value0 + @"</column>" +
                                @"<column>" + entry.Entry.State.ToString().Replace("ChangeLogState", "") + @"</column>" +
                                @"<column>" + accessLevel + @"</column>" +
                                @"</row>" + Environment.NewLine
                            );
                        }
                    }
                }

                // Closes body and root; the using block flushes and closes the file even if a row
                // write throws.
                fails.Write(
                    @"</body>" + Environment.NewLine +
                    @"</documentation>"
                );
            }
        }

        #endregion

        #region Events (Methods)

        private void ChangeLogForm_Load(object sender, EventArgs e)
        {
            // Assigns this form's help topic once it loads.
            this.helpProvider.SetTopicId(this, "10008");
        }

        private void btnReadChangeLog_Click(object sender, EventArgs e)
        {
            try
            {
                this.EnableControls(false);

                // Both file names are made in the project output folder before the GUID is
                // checked, so they are set even when the parse fails.
                this._docFilename = FileEx.CreateFileName(this._projectOutput, "ChangeLog{0}.xml", true, null);
                this._csvFilename = FileEx.CreateFileName(this._projectOutput, "ChangeLog{0}.csv", true, null);
                this._description = Path.GetFileNameWithoutExtension(this._docFilename);
                // The selections are copied into fields because the finished event, which uses
                // them, arrives through the COM callback rather than through this handler.
                this._sort1By = (SortedBy)this.cbxSortOrder1.SelectedIndex;
                this._sort2By = (SortedBy)this.cbxSortOrder2.SelectedIndex;
                this._csvFormat = (CsvOutput)this.cbxCsvOutput.SelectedIndex;

                Guid guid;
                // Only a parsable UUID reaches Read, and the trimmed text, not the parsed Guid, is
                // what is passed on.
                if (Guid.TryParse(this.txtUUID.Text.Trim(), out guid))
                {
                    // Stored before Read so that the started and finished events report this GUID.
                    this._guid = guid;
                    // Read the change log...
                    this._changeLog.Read(this.txtUUID.Text.Trim());
                }
                else
                {
                    // A malformed UUID shows a warning and raises no read events.
                    MessageBox.Show("GUID isn't in the correct format.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
            finally
            {
                this.EnableControls(true);
            }
        }

        private void btnEraseChangeLog_Click(object sender, EventArgs e)
        {
            try
            {
                this.EnableControls(false);

                // The default button is No, so pressing Enter alone doesn't erase.
                if (MessageBox.Show("Delete the entire change log?", this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The raw text goes to Erase even when it isn't a GUID; the returned code is
                    // mapped below.
                    short result = this._changeLog.Erase(this.txtUUID.Text.Trim());
                    // Erasing doesn't validate the UUID first, so a text that isn't one is
                    // reported with the empty GUID.
                    Guid guid;
                    Guid.TryParse(this.txtUUID.Text.Trim(), out guid);

                    // Codes 0 to 5 map to fixed messages and any other code reports Unknown error;
                    // EraseFinished is raised only after the user answers Yes.
                    switch (result)
                    {
                        #region Error code switch statement
                        case 0:
                            this.OnEraseFinished(guid, ChangeLogStatus.Succeeded, "Erasing Change Log successfully.");
                            break;

                        case 1:
                            this.OnEraseFinished(guid, ChangeLogStatus.Error, "Given UUID is wrong.");
                            break;

                        case 2:
                            this.OnEraseFinished(guid, ChangeLogStatus.Error, "Archive is busy.");
                            break;

                        case 3:
                            this.OnEraseFinished(guid, ChangeLogStatus.Error, "Flash error.");
                            break;

                        case 4:
                            this.OnEraseFinished(guid, ChangeLogStatus.Error, "Invalid requested value.");
                            break;

                        case 5:
                            this.OnEraseFinished(guid, ChangeLogStatus.Error, "Archive not in running state.");
                            break;

                        default:
                            this.OnEraseFinished(guid, ChangeLogStatus.Error, "Unknown error");
                            break;
                            #endregion
                    }
                }
            }
            finally
            {
                this.EnableControls(true);
            }
        }

        /// <summary>
        /// Handler for Exit, which is also the form's CancelButton, so Esc closes the form too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ochangeLog_ReadStarted(int number)
        {
            // The previous entries are cleared first so a new read doesn't append to an earlier
            // one. A new list is created when the device announces a positive count or when
            // there is none yet; otherwise the cleared list is reused.
            if (!ReferenceEquals(null, this._entries))
            {
                this._entries.Clear();
            }

            if (number > 0 || ReferenceEquals(null, this._entries))
            {
                this._entries = new List<ChangeLogEntry>(number);
            }

            // Reports index 0 and Succeeded, with the chosen XML path, before any entry arrives.
            this.OnReadingStarted(this._guid, 0, ChangeLogStatus.Succeeded, this._description, this._docFilename, String.Empty);
        }

        private void ochangeLog_ReadProgress(RainbowChangeLogEntry entry, int index)
        {
            // Wraps each COM entry; entries are kept in arrival order, not placed by the index
            // argument.
            this._entries.Add(new QuanoZa.ChangeLogEntry(entry));
        }

        /// <summary>
        /// Result 0 is success and 1 is cancellation; 257 to 261 carry fixed messages matching
        /// erase codes 1 to 5, and any other code passes the COM error text through.
        /// </summary>
        private void ochangeLog_ReadFinished(int result, string errorText)
        {
            switch (result)
            {
                case 0:
                    // The CSV is written before sorting, so it keeps device order.
                    this.WriteCsvFile(this._entries);

                    // Sorting happens only when neither key is Unsorted; for example Time with
                    // Unsorted leaves the list in arrival order.
                    if ((this._sort1By != SortedBy.Unsorted) && (this._sort2By != SortedBy.Unsorted))
                    {
                        // Two different keys are both handed to SortByAllClass, first key first.
                        if (this._sort1By != this._sort2By)
                        {
                            this._entries.Sort(new ChangeLogEntry.SortByAllClass(this._sort1By, this._sort2By));
                        }
                        else
                        {
                            // Equal keys need a single comparison; ObjectId and any other value
                            // fall through to the object id comparer.
                            switch (this._sort1By)
                            {
                                case SortedBy.Time:
                                    this._entries.Sort(ChangeLogEntry.SortByTime);
                                    break;
                                case SortedBy.State:
                                    this._entries.Sort(ChangeLogEntry.SortByState);
                                    break;
                                case SortedBy.ObjectId:
                                default:
                                    this._entries.Sort(ChangeLogEntry.SortByObjectId);
                                    break;
                            }
                        }
                    }

                    // Write XML documentation...
                    WriteXmlDocumentationFile(this._entries);

                    // ReadingFinished is raised only after both files are closed, so subscribers
                    // can open the XML path it carries.
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Succeeded, this._description, this._docFilename, errorText);
                    break;

                case 1:
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Cancelled, this._description, this._docFilename, errorText);
                    break;

                case 257:
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Error, this._description, this._docFilename, "Given UUID is wrong.");
                    break;

                case 258:
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Error, this._description, this._docFilename, String.Format("Change log is busy!{0}Try again.", Environment.NewLine));
                    break;

                case 259:
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Error, this._description, this._docFilename, String.Format("Change log Write/Read error (Flash)!{0}Erase change log and try again.", Environment.NewLine));
                    break;

                case 260:
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Error, this._description, this._docFilename, String.Format("Invalid requested value!{0}Erase change log and try again.", Environment.NewLine));
                    break;

                case 261:
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Error, this._description, this._docFilename, String.Format("Change log not in running state!{0}Erase change log and try again.", Environment.NewLine));
                    break;

                default:
                    this.OnReadingFinished(this._guid, 0, ChangeLogStatus.Error, this._description, this._docFilename, errorText);
                    break;
            }
        }
        #endregion

        #region [Event invocator]

        #region OnReadingStarted
        /// <summary>
        /// Copies the delegate to a local before the null check, so an unsubscribe between the
        /// check and the call can't leave a null to invoke; with no subscribers, no arguments
        /// object is built.
        /// </summary>
        private void OnReadingStarted(Guid uuid, int index, ChangeLogStatus state, string description, string filename, string errorText)
        {
            EventHandler<ReadChangeLogEventArgs> changeLogEvent = this.ReadingStarted;
            if (ReferenceEquals(null, changeLogEvent)) return;

            ReadChangeLogEventArgs e = new ReadChangeLogEventArgs(uuid, index, state, description, filename, errorText);
            changeLogEvent(this, e);
        }
        #endregion

        #region OnReadingFinished
        /// <summary>
        /// Same pattern as OnReadingStarted; every read outcome passes through here with index 0.
        /// </summary>
        private void OnReadingFinished(Guid uuid, int index, ChangeLogStatus state, string description, string filename, string errorText)
        {
            EventHandler<ReadChangeLogEventArgs> changeLogEvent = this.ReadingFinished;
            if (ReferenceEquals(null, changeLogEvent)) return;

            ReadChangeLogEventArgs e = new ReadChangeLogEventArgs(uuid, index, state, description, filename, errorText);
            changeLogEvent(this, e);
        }
        #endregion

        #region OnEraseFinished
        /// <summary>
        /// Raised synchronously from the erase click, for every result code, once the user
        /// confirms.
        /// </summary>
        private void OnEraseFinished(Guid uuid, ChangeLogStatus state, string errorText)
        {
            EventHandler<EraseChangeLogEventArgs> changeLogEvent = this.EraseFinished;
            if (ReferenceEquals(null, changeLogEvent)) return;

            EraseChangeLogEventArgs e = new EraseChangeLogEventArgs(uuid, state, errorText);
            changeLogEvent(this, e);
        }
        #endregion

        #endregion
    }
}
