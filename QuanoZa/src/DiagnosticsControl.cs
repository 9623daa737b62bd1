/*
 * A WinForms panel that shows diagnostic values of the connected target in a two-column list.
 * SetInterface binds the object-handler and information COM servers to one interface, or releases
 * both on null. Start fills the list only when Online is true and an interface is bound, and Stop
 * clears it. ColumnWidths saves and restores this list's widths and carries other lists' width
 * groups through unchanged. Dispose releases the COM objects through SetInterface(null).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// Target diagnostics panel: a list of diagnostic values of the connected target.
    /// </summary>
    public sealed class DiagnosticsControl : UserControl
    {
        private const string PropertyCategory = "Misc";

        private IContainer components = null;
        private ListView lvDiag;
        private ColumnHeader colName;
        private ColumnHeader colValue;

        /// <summary>
        /// _obh and _info are created together and released together by SetInterface, so Start's
        /// check of _obh also covers _info.
        /// </summary>
        private RainbowObjectHandler _obh;
        private RainbowInformation _info;
        private bool _online;
        // Widths of lists other than lvDiag, kept as they were set ("a,b|c,d").
        private string _otherWidths = string.Empty;

        private void InitializeComponent()
        {
            this.lvDiag = new ListView();
            this.colName = new ColumnHeader();
            this.colValue = new ColumnHeader();
            this.SuspendLayout();
            // 
            // lvDiag
            // 
            this.lvDiag.Columns.AddRange(new ColumnHeader[] { this.colName, this.colValue });
            this.lvDiag.Dock = DockStyle.Fill;
            this.lvDiag.FullRowSelect = true;
            this.lvDiag.HideSelection = false;
            this.lvDiag.Name = "lvDiag";
            this.lvDiag.TabIndex = 0;
            this.lvDiag.UseCompatibleStateImageBehavior = false;
            this.lvDiag.View = View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 118;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 272;
            // 
            // DiagnosticsControl
            // 
            this.Controls.Add(this.lvDiag);
            this.Name = "DiagnosticsControl";
            this.Padding = new Padding(3);
            this.Size = new Size(714, 437);
            this.ResumeLayout(false);
        }

        public DiagnosticsControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whatever the value of disposing, so the COM references are released on every
            // Dispose call.
            SetInterface(null);
            base.Dispose(disposing);
        }

        [Category(PropertyCategory)]
        public string ProjectDirectory { get; set; }

        [Category(PropertyCategory)]
        public bool Online
        {
            get { return _online; }
            set
            {
                _online = value;
                // An offline panel shows a disabled list; Start applies the same flag again.
                lvDiag.Enabled = value;
            }
        }

        /// <summary>
        /// Application state as the main window keeps it (-1 unknown, 0 stopped, 1 running).
        /// </summary>
        [Category(PropertyCategory)]
        public int ApplicationState { get; set; }

        /// <summary>
        /// Column widths as "w1,w2|…": the first group is the diagnostics list.
        /// </summary>
        [Category(PropertyCategory)]
        public string ColumnWidths
        {
            get
            {
                // Example: widths 118 and 272 with _otherWidths "80,40" give "118,272|80,40".
                string widths = string.Join(",", lvDiag.Columns.Cast<ColumnHeader>().Select(c => c.Width.ToString()).ToArray());
                return string.IsNullOrEmpty(_otherWidths) ? widths : widths + "|" + _otherWidths;
            }
            set
            {
                // Splits into at most two pieces: "118,272|80,40|60" keeps "80,40|60" whole as the
                // other groups. A null value becomes one empty group, so no width changes and
                // _otherWidths is cleared.
                string[] groups = (value ?? string.Empty).Split(new char[] { '|' }, 2);
                string[] widths = groups[0].Split(',');
                for (int i = 0; i < widths.Length && i < lvDiag.Columns.Count; i++)
                {
                    int width;
                    // A non-numeric entry leaves that column's width as it was; entries beyond the
                    // column count are ignored.
                    if (int.TryParse(widths[i], out width))
                        lvDiag.Columns[i].Width = width;
                }
                _otherWidths = groups.Length > 1 ? groups[1] : string.Empty;
            }
        }

        /// <summary>
        /// null releases both COM objects; a non-null value creates them on first use and rebinds
        /// both to the same interface.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_obh, null))
                {
                    // FinalReleaseComObject drops every runtime reference, so the field is cleared
                    // at once to keep it from being used again.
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
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_info, null)) { _info = new RainbowInformationClass(); }

                // Both objects are rebound on every non-null call, including ones where they
                // already existed.
                _obh.SetInterface(com, 0);
                _info.SetInterface(com, 0);
            }
        }

        /// <summary>
        /// Online, lists the target's state and information: the application state through the
        /// information server, the system object's members (as the other panels name them)
        /// through the object handler; a member that cannot be read shows its error text.
        /// </summary>
        public void Start()
        {
            lvDiag.Enabled = _online;
            lvDiag.Items.Clear();
            if (!_online || ReferenceEquals(_obh, null))
                return;

            string state = ApplicationState < 0 ? "unknown" : (ApplicationState > 0 ? "running" : "stopped");
            try
            {
                state = _info.get_IsRunning(-1) ? "running" : "stopped";
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // A COMException puts its message in the value column in place of a state; other
                // exceptions propagate.
                state = ex.Message;
            }
            lvDiag.Items.Add(new ListViewItem(new string[] { "Application", state }));

            // Ids are hexadecimal strings; Convert.ToInt32 with base 16 accepts the 0x prefix, so
            // "0xA" gives 10.
            string[,] members = { { "Target name", "0xA" }, { "Engineering unit", "0x9" }, { "Number of archives", "0xB" } };
            for (int i = 0; i < members.GetLength(0); i++)
            {
                object error = null;
                object value = _obh.ReadMember("0x24 0x1", Convert.ToInt32(members[i, 1], 16), ref error);
                // An error code of zero means the read worked; any other code is turned into text
                // by the information server.
                string text = Convert.ToInt32(error) == 0 ? Convert.ToString(value) : _info.GetErrorText(Convert.ToInt32(error), -1);
                lvDiag.Items.Add(new ListViewItem(new string[] { members[i, 0], text }));
            }
        }

        public void Stop()
        {
            // Only the items are cleared; the list's enabled state stays as Online set it.
            lvDiag.Items.Clear();
        }
    }
}
