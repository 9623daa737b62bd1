/*
 * Shows a device clock read through COM wrappers and lets the user write either the picked date
 * and time or the PC clock back to it. SetInterface must be given a COM interface before Start or
 * any button runs, because every read and write goes through the two wrappers it creates: _obh
 * moves the time and _info turns error codes into text. The Online setter decides whether the
 * inputs are enabled, and DoUpdate reads nothing while offline. A read passes the device time
 * through error and validity checks into the two pickers. Both set buttons write twice with a
 * one-second pause and then read the clock back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// Time settings panel which shows the 
    /// hmi system time. There is a button
    /// to set the current pc time into the hmi
    /// system and retrieve it again.
    /// </summary>
    public sealed class TimeControl : UserControl
    {
        private const string PropertyCategory = "Misc";

        private IContainer components = null;
        private DateTimePicker dtTime;
        private DateTimePicker dtDate;
        private Button btnUpdate;
        private Button btnSet;
        private Button btnSetLoc;
        private HelpProvider helpProvider;
        private GroupBox gbTime;
        private Label lblInvalid;

        /// <summary>
        /// dtDate.MinDate (1970-01-01) is also the lower bound that DoUpdate uses to judge and
        /// clamp device times.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTime = new GroupBox();
            this.lblInvalid = new Label();
            this.dtTime = new DateTimePicker();
            this.btnSetLoc = new Button();
            this.btnUpdate = new Button();
            this.btnSet = new Button();
            this.dtDate = new DateTimePicker();
            this.helpProvider = new RainbowComponents.HelpProviderEx();
            this.gbTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTime
            // 
            this.gbTime.Controls.Add(this.lblInvalid);
            this.gbTime.Controls.Add(this.dtTime);
            this.gbTime.Controls.Add(this.btnSetLoc);
            this.gbTime.Controls.Add(this.btnUpdate);
            this.gbTime.Controls.Add(this.btnSet);
            this.gbTime.Controls.Add(this.dtDate);
            this.gbTime.Dock = DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.gbTime, "10033");
            this.helpProvider.SetHelpNavigator(this.gbTime, HelpNavigator.TopicId);
            this.gbTime.Location = new Point(3, 3);
            this.gbTime.Name = "gbTime";
            this.gbTime.Padding = new Padding(6);
            this.helpProvider.SetShowHelp(this.gbTime, true);
            this.gbTime.Size = new Size(330, 99);
            this.gbTime.TabIndex = 5;
            this.gbTime.TabStop = false;
            this.gbTime.Text = "Time";
            // 
            // lblInvalid
            // 
            this.lblInvalid.AutoSize = true;
            this.lblInvalid.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInvalid.ForeColor = Color.Red;
            this.lblInvalid.Location = new Point(10, 46);
            this.lblInvalid.Name = "lblInvalid";
            this.lblInvalid.Size = new Size(88, 13);
            this.lblInvalid.TabIndex = 5;
            this.lblInvalid.Text = "Time is invalid";
            this.lblInvalid.Visible = false;
            // 
            // dtTime
            // 
            this.dtTime.Format = DateTimePickerFormat.Time;
            this.dtTime.Location = new Point(6, 20);
            this.dtTime.Name = "dtTime";
            this.dtTime.ShowUpDown = true;
            this.dtTime.Size = new Size(89, 20);
            this.dtTime.TabIndex = 0;
            // 
            // btnSetLoc
            // 
            this.btnSetLoc.Location = new Point(223, 65);
            this.btnSetLoc.Name = "btnSetLoc";
            this.btnSetLoc.Size = new Size(90, 25);
            this.btnSetLoc.TabIndex = 4;
            this.btnSetLoc.Text = "Set Local Time";
            this.btnSetLoc.UseVisualStyleBackColor = true;
            this.btnSetLoc.Click += new EventHandler(this.btnSetLoc_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new Point(5, 65);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(90, 25);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnSet
            // 
            this.btnSet.Location = new Point(128, 65);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(90, 25);
            this.btnSet.TabIndex = 3;
            this.btnSet.Text = "Set Time";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // dtDate
            // 
            this.dtDate.Location = new Point(107, 20);
            this.dtDate.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtDate.Name = "dtDate";
            this.dtDate.Size = new Size(206, 20);
            this.dtDate.TabIndex = 1;
            this.dtDate.Value = new DateTime(2010, 8, 25, 0, 0, 0, 0);
            // 
            // TimeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbTime);
            this.Name = "TimeControl";
            this.Padding = new Padding(3);
            this.Size = new Size(336, 105);
            this.gbTime.ResumeLayout(false);
            this.gbTime.PerformLayout();
            this.ResumeLayout(false);
        }

        public TimeControl()
        {
            InitializeComponent();

            // -1 is passed straight to GetErrorText as the language until a caller sets one.
            Language = -1;
            // Until a caller sets it, 0 is the level passed to every ReadTime and WriteTime call.
            SecurityLevel = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose() and a container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Releases the COM wrappers whenever the control is disposed, whatever the disposing
            // flag.
            SetInterface(null);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Has no storage of its own; it reads and writes the help provider's namespace, which the
        /// group box's help topic uses.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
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

        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Online
        {
            set
            {
                _online = value;
                EnableControls();
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int Language
        {
            // Only readable inside the control, where it picks the language of error texts.
            private get;
            set;
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public int SecurityLevel
        {
            private get;
            set;
        }

        /// <summary>
        /// Log entries are tagged with the control's Text.
        /// </summary>
        private readonly LogWriter _log = LogWriter.GetInstance();

        private RainbowObjectHandler _obh;
        private RainbowInformation _info;

        /// <summary>
        /// Starts false, yet the inputs keep their designer-enabled state until Online is first
        /// set, while DoUpdate reads nothing until then.
        /// </summary>
        private bool _online;

        /// <summary>
        /// null releases both COM objects; a non-null value creates them on first use and rebinds
        /// both to the same interface.
        /// </summary>
        public void SetInterface(object com)
        {
            // The null path lets Dispose release everything; a later non-null call then builds new
            // wrappers.
            if (ReferenceEquals(com, null))
            {
                // data manager
                if (!ReferenceEquals(_obh, null))
                {
                    // FinalReleaseComObject drops every runtime reference to the COM object, not
                    // just one.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_obh);
                    _obh = null;
                }
                if (!ReferenceEquals(_info, null))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_info);
                    _info = null;
                }
            }
            else
            {
                // Existing wrappers are kept and only rebound, so repeated calls do not stack up
                // COM objects.
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_info, null)) { _info = new RainbowInformationClass(); }

                _obh.SetInterface(com, 0);
                _info.SetInterface(com, 0);
            }
        }

        public void Start()
        {
            DoUpdate();
        }

        private void EnableControls(bool bEnable = true)
        {
            // Offline always wins: bEnable can only disable controls, never enable them while
            // offline.
            dtDate.Enabled = !_online ? false : bEnable;
            dtTime.Enabled = !_online ? false : bEnable;
            btnUpdate.Enabled = !_online ? false : bEnable;
            btnSet.Enabled = !_online ? false : bEnable;
            btnSetLoc.Enabled = !_online ? false : bEnable;
        }

        private void DoUpdate()
        {
            // While offline the pickers keep whatever values they had.
            if (_online)
            {
                try
                {
                    // get error code
                    object bValid = false;
                    Object lErrCode = 0;
                    // Results come back through ref objects as COM variants; that is why they are
                    // converted below.
                    DateTime time = _obh.ReadTime(SecurityLevel, ref bValid, ref lErrCode);

                    // Only codes above zero count as errors; for example, a variant holding 5
                    // leads to a text lookup and a warning, while 0 or a negative code is treated
                    // as success.
                    int lError = Convert.ToInt32(lErrCode);

                    // check if we got an error
                    if (lError > 0)
                    {
                        String strError = _info.GetErrorText(lError, Language);
                        _log.WriteLog(string.Format("Reading time stamp, {0}!", strError), LogLevel.Warn, Text);

                        // Controls stay disabled after a read error until Online is set again.
                        EnableControls(false);
                    }
                    else
                    {
                        // Example: the device reports valid but returns a time in 1969, which is
                        // below MinDate, so the time is marked invalid, the label is shown and a
                        // warning is logged.
                        Boolean bIsValid = Convert.ToBoolean(bValid) && time >= dtDate.MinDate;
                        if (!bIsValid)
                        {
                            _log.WriteLog(Strings.TargetTimeInvalid, LogLevel.Warn, Text);
                        }

                        // A later valid read hides the label again.
                        lblInvalid.Visible = (bIsValid == false);

                        // set values, but not in rainbow format
                        dtTime.Value = time;
                        // Setting a DateTimePicker value below its MinDate throws, so the date is
                        // clamped; for 1969-12-31 23:59 the time picker shows 23:59 and the date
                        // picker shows 1970-01-01.
                        dtDate.Value = time < dtDate.MinDate ? dtDate.MinDate : time;
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only COM failures are caught here; any other exception reaches the caller.
                    _log.WriteLog(string.Format("Error reading time stamp, {0}!", ex.Message), LogLevel.Warn, Text);

                    // Shows the PC clock as a placeholder so the pickers never keep stale device
                    // values.
                    lblInvalid.Visible = true;
                    DateTime time = DateTime.Now;
                    dtTime.Value = time;
                    dtDate.Value = time;
                }
            }
        }

        //------------------------------------------------------------------------
        // callbacks triggered by user actions
        //------------------------------------------------------------------------
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            DoUpdate();
        }

        /// <summary>
        /// Example: the date picker's day combined with a time picker showing 14:07:33.800 is
        /// written as that day at 14:07:33.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // set time/date to HMI, set twice
                Object lErrCode = null;
                // Date and time come from separate pickers and are merged here; milliseconds are
                // dropped.
                DateTime time = new DateTime(dtDate.Value.Year, dtDate.Value.Month, dtDate.Value.Day,
                    dtTime.Value.Hour, dtTime.Value.Minute, dtTime.Value.Second);

                // Convert.ToInt32 of a null variant gives 0, so a code left unset reaches
                // ErrorFromState as 0.
                _obh.WriteTime(time, SecurityLevel, ref lErrCode);
                _info.ErrorFromState(Convert.ToInt32(lErrCode), Language);

                // The write is repeated after one second; DoUpdate then reads the clock back to
                // show the result.
                Thread.Sleep(1000);

                // The same merged value is written again, so the device gets the picker time a
                // second later than the first write.
                _obh.WriteTime(time, SecurityLevel, ref lErrCode);
                _info.ErrorFromState(Convert.ToInt32(lErrCode), Language);

                // Reading back refreshes the pickers and the invalid label with what the device
                // now holds.
                DoUpdate();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Write failures are logged as errors, and no read-back follows.
                _log.WriteLog(string.Format("Error writing time stamp, {0}!", ex.Message), LogLevel.Error, Text);
            }
        }

        private void btnSetLoc_Click(object sender, EventArgs e)
        {
            try
            {
                // set local computer time set twice 
                Object lErrCode = null;

                // DateTime.Now is taken again for the second write, so both writes carry the
                // current PC time.
                _obh.WriteTime(DateTime.Now, SecurityLevel, ref lErrCode);
                _info.ErrorFromState(Convert.ToInt32(lErrCode), Language);

                // The pause runs on the UI thread, so the panel does not respond during it.
                Thread.Sleep(1000);

                _obh.WriteTime(DateTime.Now, SecurityLevel, ref lErrCode);
                _info.ErrorFromState(Convert.ToInt32(lErrCode), Language);

                // The read-back shows the device time after both writes, not the PC time.
                DoUpdate();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                _log.WriteLog(string.Format("Error writing time stamp, {0}!", ex.Message), LogLevel.Error, Text);
            }
        }
    }
}
