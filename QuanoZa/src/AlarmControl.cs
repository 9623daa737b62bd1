/*
 * Shows alarms and events from alarm servers in a WinForms control with two docked areas: a viewer
 * that registers with the servers for live updates, and a target area that reads the stored alarm
 * list, alarm history, snapshots and event history. Live updates arrive as COM events, are
 * marshalled to the UI thread, and land in an active list and a capped logging list. Logging lists
 * are saved to and loaded from UTF-16, tab-separated files under the project's cache directory.
 * Registering and reading each run on their own BackgroundWorker, with results printed through
 * ProgressChanged on the UI thread. The _init flag marks changes made by code, so only user edits
 * set Modified. SetInterface must have been given a non-null object before Start, registering or
 * reading, because those use the COM objects it creates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.IO;
using EvveDex;
using static EvveDex.Objects;
using RainbowComponents;
using RAINBOWOBJECTHANDLERSRVLib;
using TD.SandDock;

namespace QuanoZa
{
    public sealed partial class AlarmControl : UserControl, IModifiable
    {
        #region Fields

        /// <summary>
        /// Category shared by every public property. Each property is also Browsable(false), so
        /// none of them appear in a designer property grid.
        /// </summary>
        const string PropertyCategory = "Misc";

        /// <summary>
        /// Placeholder text for the object and value columns of message rows, and for the object
        /// column when an update has no valid object id.
        /// </summary>
        public const string NoEntry = "-";
        /// <summary>
        /// The four markers are written as the first character of each logging row and parsed back
        /// by PrintLogging. Changing one makes rows in existing log files lose their colour and
        /// key.
        /// </summary>
        const char ItemEventActive = '+';
        const char ItemEventPassive = '-';
        const char ItemError = '!';
        const char ItemMessage = '*';

        /// <summary>
        /// Object id strings read with ReadMember to get entry counts (alarm history, alarm list,
        /// snapshot, event history) and the event message class used to tell events from alarms.
        /// </summary>
        const string ObjectIdNumAlarmHist = "0x25 0x1 0x0";
        const string ObjectIdNumAlarmList = "0x25 0x2 0x0";
        const string ObjectIdNumAlarmSnap = "0x2E 0x1 0x6";
        const string ObjectIdNumEventHist = "0x33 0x1 0x0";
        const string ObjectIdEventMsgClass = "0x33 0x1 0x7";

        /// <summary>
        /// Type numbers used as the first part of every entry ObjectId built in bgwRead_DoWork.
        /// Alarm and event entries share one type and are told apart only by their instance ranges.
        /// </summary>
        const ushort ObjectTypeAlarmEntry = 38;
        const ushort ObjectTypeEventEntry = 38;
        const ushort ObjectTypeSnapEntry = 47;

        /// <summary>
        /// Both the live logging views and logs loaded from file hold at most MaxLogEntries+1 rows,
        /// which is 100000.
        /// </summary>
        const int MaxLogEntries = 99999;

        /// <summary>
        /// Colours for the Text column. Active and error rows use the same dark red, passive rows
        /// dark green, and plain messages black.
        /// </summary>
        static readonly Color ColorActive = Color.FromArgb(0xC0, 0, 0);
        static readonly Color ColorPassive = Color.FromArgb(0, 0xC0, 0);
        static readonly Color ColorError = Color.FromArgb(0xC0, 0, 0);
        static readonly Color ColorMessage = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// _service hides the format and server settings and the browser menu items. _online is set
        /// by the host through Online. _init is raised while code, not the user, changes controls.
        /// </summary>
        bool _modified;
        bool _service;
        bool _online;
        bool _init;

        /// <summary>
        /// Dock layout captured in the constructor before any change, so ResetLayout can return to
        /// it.
        /// </summary>
        readonly string _layout;
        /// <summary>
        /// _viewer holds the four live views and _target the four read views. Their order fixes the
        /// order of entries in ColumnWidths and the order Connect searches for a visible view.
        /// </summary>
        readonly List<ListViewEx.ListViewEx> _viewer;
        readonly List<ListViewEx.ListViewEx> _target;

        /// <summary>
        /// Empty until ProjectDirectory is set. With an empty value, Path.Combine returns the bare
        /// file name, so log files would resolve against the process working directory.
        /// </summary>
        string _cacheDir = string.Empty;

        /// <summary>
        /// Read again on every register in bgwRegister_DoWork, and 0 when that read fails.
        /// AlarmUpdate2 sends an update to the event views only when its class equals this value.
        /// </summary>
        ushort _eventMsgClass;

        readonly LogWriter _log = LogWriter.GetInstance();

        /// <summary>
        /// Selects which entries bgwRead_DoWork reads and how ProgressChanged prints them.
        /// StartRead only accepts the four target views, so each read gets one of the four non-None
        /// values.
        /// </summary>
        enum ReadType
        {
            None,
            AlarmList,
            AlarmSnap,
            AlarmHistory,
            EventHistory,
        }

        /// <summary>
        /// Passed to bgwRead so the worker has the format text captured on the UI thread and does
        /// not read tbFormat itself.
        /// </summary>
        class ReadArguments
        {
            public readonly ReadType Type;
            public readonly string Format;

            public ReadArguments(ReadType type, string format)
            {
                Type = type;
                Format = format;
            }
        };

        /// <summary>
        /// Progress payload of the read worker. The first constructor fills AlarmItem and the
        /// second fills SnapItem, so exactly one of the two is set.
        /// </summary>
        class ReadUpdate
        {
            public readonly ReadType Type;
            public readonly AlarmItem AlarmItem;
            public readonly SnapItem SnapItem;

            public ReadUpdate(ReadType type, AlarmItem item)
            {
                Type = type;
                AlarmItem = item;
                SnapItem = null;
            }

            public ReadUpdate(SnapItem item)
            {
                Type = ReadType.AlarmSnap;
                AlarmItem = null;
                SnapItem = item;
            }
        }

        /// <summary>
        /// One alarm or event entry read from the target. PrintAlarmItem stores it in the row's
        /// Tag, where the context menu finds EntryId and ObjectId.
        /// </summary>
        class AlarmItem
        {
            /// <summary>
            /// Key has the same form as BuildHistoryKey. EntryId is the entry object that was read,
            /// and ObjectId is the object that entry refers to.
            /// </summary>
            public string Key;
            public ObjectId EntryId;
            public string Time;
            public ObjectId ObjectId;
            public string Value;
            public string Text;
            public bool Direction;
            public string Name;
        }

        /// <summary>
        /// One snapshot entry. Key is the time and the object id joined by '|', and Values holds
        /// one text per value member that was read.
        /// </summary>
        class SnapItem
        {
            public string Key;
            public ObjectId EntryId;
            public string Name;
            public string Time;
            public ObjectId ObjectId;
            public string State;
            public string Text;
            public string[] Values;
        }

        /// <summary>
        /// Snapshot of the settings taken on the UI thread in Register, so the register worker does
        /// not read the server list control.
        /// </summary>
        class RegisterArguments
        {
            public bool Register;
            public bool Online;
            public int Language;
            public List<short> Server;
        }

        /// <summary>
        /// Progress payload of the register worker, printed by PrintMessage. A Server of -1 leaves
        /// the server column empty.
        /// </summary>
        class RegisterMessage
        {
            public readonly bool Error;
            public readonly short Server;
            public readonly string Message;

            public RegisterMessage(bool error, short server, string message)
            {
                Error = error;
                Server = server;
                Message = message;
            }
        }

        /// <summary>
        /// Stored in each column's Tag, so PrintLogging finds columns by their role instead of
        /// their position. Color marks the text column whose colour shows the row's state.
        /// </summary>
        enum ColumnsType
        {
            None,
            Direction,
            Time,
            ObjectId,
            Color
        }

        /// <summary>
        /// The view the running read fills. It is set in StartRead and cleared only in
        /// bgwRead_RunWorkerCompleted, and StopRead waits until it is null again.
        /// </summary>
        ListView _lvRead;
        /// <summary>
        /// True once at least one server has registered. The register worker sets and clears it, a
        /// worker error clears it, and it drives the start, stop and connect buttons and menu
        /// items.
        /// </summary>
        bool _reg;

        /// <summary>
        /// Created and released only through SetInterface. _alarmEvents is the event source that
        /// delivers Update2 and KeepAliveError.
        /// </summary>
        RainbowAlarm _alarm;
        _IRainbowAlarmEvents_Event _alarmEvents;
        RainbowObjectHandler _obh;
        RainbowInformation _info;

        #endregion

        #region Constructors

        public AlarmControl()
        {
            InitializeComponent();

            // The configuration window starts collapsed and is opened a few lines below.
            dwConfig.Collapsed = true;

            _layout = sandDockManager.GetLayout();
            _viewer = new List<ListViewEx.ListViewEx> { lvActiveAlarm, lvActiveEvent, lvAlarmLogging, lvEventLogging } ;
            _target = new List<ListViewEx.ListViewEx> { lvAlarmList, lvAlarmHistory, lvAlarmSnap, lvEventHistory } ;

            // The active lists have no direction column, because a row is present only while its
            // alarm is active.
            foreach (ListViewEx.ListViewEx lv in new[] { lvActiveAlarm, lvActiveEvent })
            {
                lv.Columns.Add("Srv", 30).Tag = ColumnsType.None;
                lv.Columns.Add("Time", 120).Tag = ColumnsType.Time;
                lv.Columns.Add("Object", 250).Tag = ColumnsType.ObjectId;
                lv.Columns.Add("Value", 80).Tag = ColumnsType.None;
                lv.Columns.Add("Text", 250).Tag = ColumnsType.Color;
            }

            // The logging views get a leading Msg column tagged Direction. PrintMessage,
            // PrintUpdate, WriteLoggging and PrintLogging all assume this six-column layout.
            foreach (ListViewEx.ListViewEx lv in new[] { lvAlarmLogging, lvEventLogging })
            {
                lv.Columns.Add("Msg", 35).Tag = ColumnsType.Direction;
                lv.Columns.Add("Srv", 30).Tag = ColumnsType.None;
                lv.Columns.Add("Time", 120).Tag = ColumnsType.Time;
                lv.Columns.Add("Object", 250).Tag = ColumnsType.ObjectId;
                lv.Columns.Add("Value", 80).Tag = ColumnsType.None;
                lv.Columns.Add("Text", 250).Tag = ColumnsType.Color;
            }

            // The read views show one entry per row. lvAlarmSnap is not set up here; PrintSnapItem
            // fills it as groups of label and value rows.
            foreach (ListViewEx.ListViewEx lv in new[] { lvAlarmList, lvAlarmHistory, lvEventHistory })
            {
                lv.Columns.Add("State", 40).Tag = ColumnsType.Direction;
                lv.Columns.Add("Time", 120).Tag = ColumnsType.Time;
                lv.Columns.Add("Object", 250).Tag = ColumnsType.ObjectId;
                lv.Columns.Add("Value", 80).Tag = ColumnsType.None;
                lv.Columns.Add("Text", 250).Tag = ColumnsType.Color;
                lv.Columns.Add("Name", 120).Tag = ColumnsType.None;
            }

            // Online starts false, so EnableControls shows the read views with the menu colour and
            // tsbConnect disabled.
            Online = false;

            EnableControls();

            dwConfig.Open();
            dwConfig.Focus();

            tcViewer.SelectedPage = tabAlarmLogging;
            // Each tab control is switched to another page and back, so VisibleChanged fires and
            // the visible views and buttons get set up.
            tcViewer.SelectedPage = tabActiveAlarm;
            tabAlarmLogging.Focus();

            tcTarget.SelectedPage = tabEventHistory;
            tcTarget.SelectedPage = tabAlarmList;
            tabAlarmList.Focus();

            // The events tab control starts on the viewer page.
            tcEvents.SelectedPage = tabViewer;

            tscAlarm.RightToolStripPanelVisible = true;
            tsAlarm.Visible = true;

            // Error language default until the host sets it. It is passed to ErrorFromState and to
            // _alarm.Language.
            LanguageError = -1;

            SetHelp();
        }

#endregion

        #region Methods

        /// <summary>
        /// The dock layout is saved first, then the components are disposed, then the COM objects
        /// are released, and the base Dispose runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The dock layout is saved before the components are disposed.
            sandDockManager.SaveLayout();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Releases the COM objects through the null branch of SetInterface.
            SetInterface(null);

            base.Dispose(disposing);
        }

        /// <summary>
        /// null releases the COM objects; a non-null value creates them on first use and binds
        /// them to the interface.
        /// </summary>
        public void SetInterface(object com)
        {
            // Null branch: the event source is disposed before the alarm object it was created
            // from is released. Each field is nulled so a later non-null call creates new objects.
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_alarmEvents, null))
                {
                    ((IDisposable)_alarmEvents).Dispose();
                    _alarmEvents = null;
                }
                if (!ReferenceEquals(_alarm, null))
                {
                    // FinalReleaseComObject drops the runtime wrapper's reference count to zero,
                    // so any later call through an old reference throws InvalidComObjectException.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_alarm);
                    _alarm = null;
                }
                if (!ReferenceEquals(_obh, null))
                {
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
                // Objects are created only while the field is null. Repeated non-null calls rebind
                // the existing objects instead of creating new ones or adding the event handlers
                // twice.
                if (ReferenceEquals(_alarm, null))
                {
                    _alarm = new RainbowAlarmClass();
                    _alarmEvents = ComEvents.Provider<_IRainbowAlarmEvents_Event>(_alarm);
                    _alarmEvents.Update2 += AlarmUpdate2;
                    _alarmEvents.KeepAliveError += AlarmKeepAliveError;
                }
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                if (ReferenceEquals(_info, null)) { _info = new RainbowInformationClass(); }

                // Runs on every non-null call, including the first, so all three objects are bound
                // to the same interface object.
                _alarm.SetInterface(com, 0);
                _obh.SetInterface(com, 0);
                _info.SetInterface(com, 0);
            }
        }

        #region Events

        /// <summary>
        /// ControlModified is raised through OnControlModified, and ObjectIdSelect through
        /// OnObjectIdSelect from the context menu.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        #endregion

        #region Properties

        /// <summary>
        /// The setter goes through OnControlModified, so a true value can be turned back to false
        /// by a handler. A false value is stored without raising the event.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Modified
        {
            get { return _modified; }
            set { _modified = OnControlModified(value); }
        }

        /// <summary>
        /// Write-only. When true, the Format and Server getters return empty strings, the settings
        /// controls are hidden, and ctxAlarm_Opening hides the browser menu items.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Service
        {
            set
            {
                _service = value;
                lblFormat.Visible = !value;
                tbFormat.Visible = !value;
                lvServer.Visible = !value;
            }
        }

        /// <summary>
        /// Setting this does not connect anything. Start and Connect check it, and reads and
        /// lv_VisibleChanged do nothing while it is false.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Online
        {
            get { return _online; }
            set
            {
                // _init stops control events raised during this setter from setting Modified.
                _init = true;
                _online = value;
                tsbConnect.Enabled = value && (chkViewer.Checked);
                _init = false;
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string ProjectDirectory
        {
            set
            {
                _init = true;
                // The cache directory is set before the server list loads. The log files are found
                // relative to it later.
                _cacheDir = Path.Combine(value, "Cache");
                // The server list is reloaded while _init is raised, so the check marks taken from
                // the config file do not set Modified through lvServer_ItemChecked.
                LoadAlarmList();
                _init = false;
            }
        }

        /// <summary>
        /// Set by the host. The value is passed by reference as the type descriptions to each
        /// ReadObject call.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public object ObjectTypeDescriptionUnmanaged { private get; set; }

        /// <summary>
        /// Supplies object names through BuildName and the fallback display text for entries whose
        /// own text member is empty.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        /// <summary>
        /// Passed to RegisterServerSecurity for each server.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public int SecurityLevel { private get; set; }

        /// <summary>
        /// Language is used for reads, registering and GetText. LanguageError is used for error
        /// texts from ErrorFromState and _alarm.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public int Language { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public int LanguageError { private get; set; }

        [Browsable(false), Category(PropertyCategory)]
        public bool EnableViewer
        {
            get
            {
                return chkViewer.Checked;
            }
            set
            {
                _init = true;
                // The connect button depends on the new value together with Online.
                tsbConnect.Enabled = value && (Online);
                // DoViewer runs only on a real change. The checkbox is set with _init raised so
                // that its CheckedChanged handler does not run DoViewer a second time or mark the
                // control modified.
                if (EnableViewer != value) DoViewer(value);
                chkViewer.Checked = value;
                _init = false;
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public bool EnableTarget
        {
            get { return chkTarget.Checked; }
            set
            {
                _init = true;
                // Same pattern as EnableViewer: DoTarget runs only on a real change, and the
                // checkbox is set under _init so its handler does not repeat it.
                if (EnableTarget != value) DoTarget(value);
                chkTarget.Checked = value;
                _init = false;
            }
        }

        /// <summary>
        /// Read in bgwRegister_DoWork when servers are registered. A change marks the control
        /// modified and takes effect when Confirm re-registers.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public bool Unicode
        {
            get { return chkUseUnicode.Checked; }
            set { _init = true; chkUseUnicode.Checked = value; _init = false; }
        }

        /// <summary>
        /// Cast to RainbowUnitSystemType_t for registering and for each GetText call.
        /// </summary>
        [Browsable(false), Category(PropertyCategory)]
        public int UnitSystem { private get; set; }

        List<short> ServerId
        {
            get
            {
                // Only items whose Tag is an int are counted. LoadAlarmList stores the server
                // number there, and the value is narrowed to short.
                return lvServer.Items.Cast<ListViewItem>().Where(i => i.Checked && (i.Tag is int)).Select(i => Convert.ToInt16(i.Tag)).ToList();
            }
            // Every item with an int Tag is checked or unchecked to match the list. Example: items
            // 1, 2 and 3 with value {1, 3} leave 1 and 3 checked and 2 unchecked. Items without an
            // int Tag are left alone.
            set
            {
                lvServer.BeginUpdate();
                foreach (ListViewItem li in lvServer.Items.Cast<ListViewItem>().Where(i => (i.Tag is int)))
                {
                    var id = Convert.ToInt16(li.Tag);
                    li.Checked = value.Contains(id);
                }
                lvServer.EndUpdate();
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string Server
        {
            // Joins the checked server numbers with commas, for example "1,3" when servers 1 and 3
            // are checked. In service mode it is always empty.
            get 
            {
                string server = string.Empty;
                if (!_service)
                {
                    var id = ServerId;
                    server = string.Join(",", id.Select(s => s.ToString()));
                }
                return server;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _init = true;
                    // An empty or null value leaves the current check marks unchanged instead of
                    // clearing them all.
                    var id = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(ConvertString.ToInt16).ToList();
                    // The check marks are set while _init is raised, so lvServer_ItemChecked does
                    // not mark the control modified.
                    ServerId = id;
                    _init = false;
                }
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string Format
        {
            // The format string handed to the read worker. An empty value makes the reads use the
            // texts stored in the entries instead of GetText.
            get 
            {
                if (!_service)
                {
                    return tbFormat.Text;
                }
                return string.Empty;
            }
            set 
            {
                _init = true;
                tbFormat.Text = value;
                _init = false;
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string AlarmLoggingFile
        {
            get { return tbAlarmLogFile.Text.Trim(); }
            // A blank value is replaced with the default file name and sets Modified directly.
            // That assignment is not blocked by _init, so the host learns that the setting was
            // filled in.
            set
            {
                _init = true;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    tbAlarmLogFile.Text = value;
                }
                else
                {
                    tbAlarmLogFile.Text = "AlarmLog.csv";
                    Modified = true;
                }
                _init = false;
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string EventLoggingFile
        {
            get { return tbEventLogFile.Text.Trim(); }
            // Same rule as AlarmLoggingFile, with a different default name.
            set
            {
                _init = true;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    tbEventLogFile.Text = value;
                }
                else
                {
                    tbEventLogFile.Text = "EventLog.csv";
                    Modified = true;
                }
                _init = false;
            }
        }

        [Browsable(false), Category(PropertyCategory)]
        public string ColumnWidths
        {
            // Widths of all eight views joined with '|', in _viewer then _target order.
            get { return GetColumns(); }
            set { _init = true; SetColumns(value); _init = false; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Connect registers and starts a read when online. Confirm then prints its message, and
        /// Modified is cleared so the host sees the control as unchanged after starting.
        /// </summary>
        public void Start()
        {
            Connect();
            Confirm();
            Modified = false;
        }

        /// <summary>
        /// The running read is stopped before disconnecting, because its worker still calls the COM
        /// objects.
        /// </summary>
        public void Stop()
        {
            StopRead();
            Disconnect();
        }

        /// <summary>
        /// Replaces the rows of both logging views with the contents of their files in the cache
        /// directory.
        /// </summary>
        public void LoadControl()
        {
            PrintLogging(AlarmLoggingFile, lvAlarmLogging);
            PrintLogging(EventLoggingFile, lvEventLogging);
        }

        /// <summary>
        /// Rewrites both log files from the current rows of the logging views.
        /// </summary>
        public void SaveControl()
        {
            WriteLoggging(AlarmLoggingFile, lvAlarmLogging);
            WriteLoggging(EventLoggingFile, lvEventLogging);
        }

        /// <summary>
        /// Restores the layout saved in the constructor. A floating configuration window is docked
        /// again.
        /// </summary>
        public void ResetLayout()
        {
            sandDockManager.SetLayout(_layout);
            if (dwConfig.DockSituation == DockSituation.Floating)
            {
                dwConfig.OpenDocked(WindowOpenMethod.OnScreenSelect);
            }
        }

        #endregion

        #region Control methods

        /// <summary>
        /// Attaches help topic ids to the control and to the configuration window.
        /// </summary>
        void SetHelp()
        {
            helpProvider.SetTopicId(this, "10106");
            helpProvider.SetTopicId(dwConfig, "10110");
        }

        /// <summary>
        /// Viewer views get the window colour while registered and target views while online;
        /// otherwise both get the menu colour. tsbConnect copies its picture and texts from
        /// tsbStart or tsbStop according to _reg, so one button stands for both actions.
        /// </summary>
        void EnableControls()
        {
            Color color = _reg ? SystemColors.Window : SystemColors.Menu;
            foreach (ListViewEx.ListViewEx lv in _viewer) lv.BackColor = color;
            color = Online ? SystemColors.Window : SystemColors.Menu;
            foreach (ListViewEx.ListViewEx lv in _target) lv.BackColor = color;

            tsbConnect.Image = _reg ? tsbStart.Image : tsbStop.Image;
            tsbConnect.Text = _reg ? tsbStop.Text : tsbStart.Text;
            tsbConnect.ToolTipText = _reg ? tsbStop.ToolTipText : tsbStart.ToolTipText;

            tsbStart.Enabled = !_reg;
            tsbStop.Enabled = _reg;
        }

        /// <summary>
        /// Replaces the viewer tab pages as a set. Removing the pages hides their views, which
        /// fires lv_VisibleChanged. Turning the viewer off also unregisters if registered.
        /// </summary>
        void DoViewer(bool enable )
        {
            var pages = new[] { tabActiveAlarm, tabActiveEvent, tabAlarmLogging, tabEventLogging };
            tcViewer.TabPages.Clear();
            if (enable)
            {
                tcViewer.TabPages.AddRange(pages);
            }
            else
            {
                tcViewer.TabPages.Add(tabViewerNotAvail);
                if (_reg) Register(false);
            }
        }

        /// <summary>
        /// Same as DoViewer for the target tab pages. Turning the target off also unregisters the
        /// viewer when it is registered.
        /// </summary>
        void DoTarget(bool enable)
        {
            var pages = new[] { tabAlarmList, tabSnapshot, tabAlarmHistory, tabEventHistory };
            tcTarget.TabPages.Clear();
            if (enable)
            {
                tcTarget.TabPages.AddRange(pages);
            }
            else
            {
                tcTarget.TabPages.Add(tabTargetNotAvail);
                if (_reg) Register(false);
            }
        }

        #endregion

        #region ListView methods

        /// <summary>
        /// Key of a row in an active list. It is used as the row's Name so PrintUpdate can find and
        /// remove it with RemoveByKey. Example: server 2 with a valid object whose Build() text is
        /// T gives "2|T", and an invalid object gives "2".
        /// </summary>
        static string BuildCurrentKey(short server, ObjectId obj)
        {
            var key = new StringBuilder(100);
            key.Append(server.ToString(CultureInfo.InvariantCulture));
            if (ObjectId.IsValid(obj))
            {
                key.Append('|');
                key.Append(obj.Build());
            }
            return key.ToString();
        }

        /// <summary>
        /// Key of a logging or read row. Example: an active entry at time t for an object whose
        /// Build() text is T gives "+|t|T", a passive one "-|t|T", and an invalid object drops the
        /// last part.
        /// </summary>
        static string BuildHistoryKey(bool direction, string time, ObjectId obj)
        {
            var key = new StringBuilder(100);
            key.Append(direction ? ItemEventActive.ToString() : ItemEventPassive.ToString());
            key.Append('|');
            key.Append(time);
            if (ObjectId.IsValid(obj))
            {
                key.Append('|');
                key.Append(obj.Build());
            }
            return key.ToString();
        }

        /// <summary>
        /// Walks from the clicked menu item to the ContextMenuStrip that opened it and its source
        /// control, falling back to the active control. A toolbar button is not a drop-down item,
        /// so it gets null and the callers then pick a visible view.
        /// </summary>
        ListViewEx.ListViewEx GetListViewFromMenu(object sender)
        {
            var item = sender as ToolStripDropDownItem;
            if (!ReferenceEquals(item, null))
            {
                var opener = item.Owner as ContextMenuStrip;
                if (!ReferenceEquals(opener, null))
                {
                    var lv = opener.SourceControl as ListViewEx.ListViewEx;
                    if (ReferenceEquals(lv, null))
                    {
                        lv = ActiveControl as ListViewEx.ListViewEx;
                    }
                    return lv;
                }
            }
            return null;
        }

        #endregion

        #region List event methods

        void PrintLogging(string file, ListViewEx.ListViewEx lvLog)
        {
            // The view is cleared even when the file name is empty or the file is missing, so
            // loading with no file leaves an empty view.
            lvLog.Items.Clear();

            if (!string.IsNullOrEmpty(file))
            {
                string pathFile = Path.Combine(_cacheDir, file);
                if (File.Exists(pathFile))
                {
                    // The whole file is read into memory at once, in UTF-16 as WriteLoggging
                    // writes it.
                    var lines = File.ReadAllLines(pathFile, Encoding.Unicode);
                    int start = 1;
                    int end = lines.Length - 1;
                    // Keeps at most MaxLogEntries+1 rows from the end of the file. Example: 100005
                    // lines gives end=100004, start=5, so rows 5..100004 are loaded. Row 0 is
                    // always skipped because it is the header line written by WriteLoggging.
                    if (end > MaxLogEntries) start = end - MaxLogEntries;

                    // Columns are looked up by their ColumnsType tag. A role that no column has
                    // gives null, and the steps that need it are skipped.
                    var cols = lvLog.Columns.Cast<ColumnHeader>().ToList();
                    var cDirection = cols.Find(c => ((ColumnsType)c.Tag == ColumnsType.Direction));
                    var cTime = cols.Find(c => ((ColumnsType)c.Tag == ColumnsType.Time));
                    var cObject = cols.Find(c => ((ColumnsType)c.Tag == ColumnsType.ObjectId));
                    var cText = cols.Find(c => ((ColumnsType)c.Tag == ColumnsType.Color));

                    lvLog.BeginUpdate();
                    for (int line = start; line <= end; line++)
                    {
                        string text = lines[line];
                        string[] items = text.Split('\t');

                        // Lines with fewer tab-separated fields than the view has columns are
                        // skipped, so the cols[...].Index lookups below stay in range.
                        if (items.Length < cols.Count) continue;

                        // The first field becomes the item text and every other field a sub-item.
                        // UseItemStyleForSubItems is off so the text column can have its own
                        // colour.
                        var item = new ListViewItem(items[0]) { UseItemStyleForSubItems = false };
                        item.SubItems.AddRange(items.Skip(1).ToArray());

                        // The object id is parsed from the text of the object column. Without an
                        // object column, the history key is built without an object part.
                        ObjectId objectId = ReferenceEquals(cObject, null) ? null : new ObjectId(items[cObject.Index], -1);
                        string time = ReferenceEquals(cTime, null) ? string.Empty : items[cTime.Index];

                        if (!ReferenceEquals(cDirection, null))
                        {
                            string key = string.Empty;
                            string entry = items[cDirection.Index];

                            Color color = ColorMessage;
                            // The first character of the direction column picks the colour. Active
                            // and passive rows also get a history key as their Name, in the same
                            // form PrintAlarmItem uses, so loaded rows and freshly read rows share
                            // one key format.
                            switch (entry[0])
                            {
                                case ItemError:
                                    color = ColorError;
                                    break;
                                case ItemMessage:
                                    color = ColorMessage;
                                    break;
                                case ItemEventActive:
                                    color = ColorActive;
                                    key = BuildHistoryKey(true, time, objectId);
                                    break;
                                case ItemEventPassive:
                                    color = ColorPassive;
                                    key = BuildHistoryKey(false, time, objectId);
                                    break;
                                default:
                                    break;
                            }

                            item.Name = key;

                            // The colour is applied only when the view has both a direction and a
                            // text column.
                            if (!ReferenceEquals(cText, null)) item.SubItems[cText.Index].ForeColor = color;
                        }

                        lvLog.Items.Add(item);
                    }
                    lvLog.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Writes nothing when the file name is empty. The path is built in the same way as in
        /// PrintLogging, so a saved file is found again on load.
        /// </summary>
        void WriteLoggging(string file, ListView lvLog)
        {
            if (!string.IsNullOrEmpty(file))
            {
                string pathFile = Path.Combine(_cacheDir, file);
                // A file that does not exist yet counts as writable. An existing read-only file is
                // left untouched and nothing is written, with no message.
                bool writable = !File.Exists(pathFile) || ((File.GetAttributes(pathFile) & FileAttributes.ReadOnly) == 0);

                if (writable)
                {
                    // The file is fully rewritten (append=false) in UTF-16, the same encoding
                    // PrintLogging reads back. The first line holds the column headers, which
                    // PrintLogging skips.
                    using (var sw = new StreamWriter(pathFile, false, Encoding.Unicode))
                    {
                        var cols = lvLog.Columns.Cast<ColumnHeader>().ToList();
                        var line = string.Join('\t'.ToString(), cols.Select(c => c.Text));
                        sw.WriteLine(line);

                        // Fields are written in the order of the Columns collection, taken by
                        // column index, so the file layout matches the order PrintLogging expects.
                        // That holds even if the user has reordered the columns on screen.
                        Func<List<ListViewItem.ListViewSubItem>, string> getText = subitems => string.Join('\t'.ToString(), cols.Select(c => subitems[c.Index].Text));

                        // Each row's sub-items are copied to a list, then getText joins them in
                        // column order with tabs, one line per row.
                        var q = from item in lvLog.Items.Cast<ListViewItem>() select item.SubItems.Cast<ListViewItem.ListViewSubItem>().ToList() into subs select getText(subs);
                        foreach (string log in q)
                        {
                            sw.WriteLine(log);
                        }
                    }
                }
            }
        }

        #endregion

        #region Read methods

        /// <summary>
        /// ReadMember returns the value and reports its state through the ref argument. Example: a
        /// state of 0 and a value of 60 gives 60.
        /// </summary>
        int ReadNumber(string objectId)
        {
            object dummy = 0;
            var number = _obh.ReadMember(objectId, -1, ref dummy);
            int state = Convert.ToInt32(dummy);
            // Any state other than zero means the read failed and -1 is returned. Callers treat
            // values of zero or below as empty.
            if (state != 0) return -1;
            return Convert.ToInt32(number);
        }

        /// <summary>
        /// Reads one alarm or event entry as a whole object. Members used: 0 and 1 the low and high
        /// time parts, 2 class, 3 server number, 4 direction, 5 server group, 8 value, 9 text, plus
        /// the display name member. Returns null when the class member is missing or 0.
        /// </summary>
        AlarmItem ReadAlarmItem(ObjectId objectId, string format)
        {
            AlarmItem item = null;

            object typeDescriptions = ObjectTypeDescriptionUnmanaged;
            object state = 0;
            var objectData = _obh.ReadObject(objectId.Build(), false, Language, ref typeDescriptions, ref state) as IRainbowObjectInstanceDataCollection2;
            // The object state is checked for an error before the data is parsed.
            _info.ErrorFromState(Convert.ToInt32(state), LanguageError);

            // The member data is wrapped in ObjectInstanceData. The COM object is handed over only
            // when it really is one, and the using block disposes the wrapper when reading ends.
            var _members = RainbowComponents.Functions.GetObjectInstanceData(objectData);
            using (var data = new ObjectInstanceData(_members, System.Runtime.InteropServices.Marshal.IsComObject(objectData) ? objectData : null))
            {
                var md = data.Get(new ObjectId(objectId, 2));
                if (!ReferenceEquals(md, null))
                {
                    // Example: a class number of 0 skips everything below and returns null, which
                    // ends the read loop in bgwRead_DoWork.
                    UInt16 classNo = Convert.ToUInt16(md.Value);
                    // A class number of 0 marks an empty entry. null is returned, and the read
                    // loops take that as the end of the data.
                    if (classNo > 0)
                    {
                        md = data.Get(new ObjectId(objectId, 3));
                        // Missing members become MaxValue sentinels, so the ObjectId is built
                        // anyway and its Valid flag decides whether it gets a name.
                        UInt32 serverNo = ReferenceEquals(md, null) ? UInt32.MaxValue : EvveDex.Functions.Int2Uint(md.Value);

                        md = data.Get(new ObjectId(objectId, 5));
                        UInt16 serverGrp = ReferenceEquals(md, null) ? UInt16.MaxValue : Convert.ToUInt16(md.Value);

                        // The referenced object is built from class, server and group. Only a
                        // valid id gets a name from ObjectInstanceDataDefault.
                        var objId = new ObjectId(classNo, serverNo, serverGrp);
                        if (objId.Valid)
                        {
                            objId = new ObjectId(objId, ObjectInstanceDataDefault.BuildName(objId));
                        }

                        item = new AlarmItem { EntryId = objectId, ObjectId = objId };

                        md = data.Get(new ObjectId(objectId, 4));
                        // A missing direction member counts as passive.
                        item.Direction = !ReferenceEquals(md, null) && Convert.ToBoolean(md.Value);

                        md = data.Get(new ObjectId(objectId, 1));
                        // Missing time parts become UInt32.MaxValue. The time text is built from
                        // the high part, then the low part.
                        uint high = ReferenceEquals(md, null) ? UInt32.MaxValue : Convert.ToUInt32(md.Value);
                        md = data.Get(new ObjectId(objectId, 0));
                        uint low = ReferenceEquals(md, null) ? UInt32.MaxValue : Convert.ToUInt32(md.Value);

                        item.Time = EvveDex.Functions.GetTime(TimeConvert.Build(high, low));

                        md = data.Get(new ObjectId(objectId, 8));
                        // The value text stays empty when member 8 is missing.
                        item.Value = ReferenceEquals(md, null) ? string.Empty : md.Value.ToString();

                        // This key has the same form as the one PrintLogging builds from log
                        // files: direction, time, then the object id when it is valid.
                        item.Key = BuildHistoryKey(item.Direction, item.Time, item.ObjectId);

                        // The display name member of the entry. Its value, or the default instance
                        // data, fills the Name column.
                        var objIdText = new ObjectId(objectId, ObjectId.MemberDisplayName);
                        md = data.Get(objIdText);
                        item.Name = ReferenceEquals(md, null) ? string.Empty : md.Value.ToString();

                        // An empty text member falls back to the default instance data for the
                        // same member id.
                        if (string.IsNullOrEmpty(item.Name))
                        {
                            md = ObjectInstanceDataDefault.Get(objIdText);
                            if (!ReferenceEquals(md, null))
                            {
                                item.Name = md.Value.ToString();
                            }
                        }

                        // With no format string, the stored text member is used. Otherwise _alarm
                        // formats the text from the entry.
                        if (string.IsNullOrEmpty(format))
                        {
                            md = data.Get(new ObjectId(objectId, 9));
                            item.Text = ReferenceEquals(md, null) ? string.Empty : md.Value.ToString();
                        }
                        else
                        {
                            // Text index 0 selects the alarm text. ReadSnapItem uses 1 for the
                            // text, 2 for the name and 3 onward for values.
                            item.Text = _alarm.GetText(objectId.Build(), format, 0, Language, (RainbowUnitSystemType_t)UnitSystem);
                        }
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Reads one snapshot entry. Members used: 0 value count, 3 and 4 the low and high time
        /// parts, 5 class, 6 server, 7 group, 10 state, 11 text, 12 name, 13 onward values. Returns
        /// null when the class member is missing or 0.
        /// </summary>
        SnapItem ReadSnapItem(ObjectId objectId, string format)
        {
            SnapItem item = null;

            object typeDescriptions = ObjectTypeDescriptionUnmanaged;
            object state = 0;
            var objectData = _obh.ReadObject(objectId.Build(), false, Language, ref typeDescriptions, ref state) as IRainbowObjectInstanceDataCollection2;
            _info.ErrorFromState(Convert.ToInt32(state), LanguageError);

            var _members = RainbowComponents.Functions.GetObjectInstanceData(objectData);
            using (var data = new ObjectInstanceData(_members, System.Runtime.InteropServices.Marshal.IsComObject(objectData) ? objectData : null))
            {
                // Snapshot entries keep the class, server and group numbers at members 5..7, not
                // 2..5 as alarm entries do.
                var md = data.Get(new ObjectId(objectId, 5));
                if (!ReferenceEquals(md, null))
                {
                    UInt16 classNo = Convert.ToUInt16(md.Value);
                    if (classNo > 0)
                    {
                        md = data.Get(new ObjectId(objectId, 6));
                        UInt32 serverNo = ReferenceEquals(md, null) ? UInt32.MaxValue : EvveDex.Functions.Int2Uint(md.Value);

                        md = data.Get(new ObjectId(objectId, 7));
                        UInt16 serverGrp = ReferenceEquals(md, null) ? UInt16.MaxValue : Convert.ToUInt16(md.Value);

                        var objId = new ObjectId(classNo, serverNo, serverGrp);
                        if (objId.Valid)
                        {
                            objId = new ObjectId(objId, ObjectInstanceDataDefault.BuildName(objId));
                        }

                        item = new SnapItem { EntryId = objectId, ObjectId = objId};

                        md = data.Get(new ObjectId(objectId, 4));
                        uint high = ReferenceEquals(md, null) ? UInt32.MaxValue : Convert.ToUInt32(md.Value);
                        md = data.Get(new ObjectId(objectId, 3));
                        uint low = ReferenceEquals(md, null) ? UInt32.MaxValue : Convert.ToUInt32(md.Value);

                        item.Time = EvveDex.Functions.GetTime(TimeConvert.Build(high, low));
                        md = data.Get(new ObjectId(objectId, 10));
                        item.State = ReferenceEquals(md, null) ? string.Empty : md.Value.ToString();

                        // String concatenation uses the ObjectId's ToString, not Build, and this
                        // key becomes the name of the snapshot's group.
                        item.Key = item.Time + '|' + item.ObjectId;

                        if (string.IsNullOrEmpty(format))
                        {
                            md = data.Get(new ObjectId(objectId, 11));
                            item.Text = ReferenceEquals(md, null) ? string.Empty : md.Value.ToString();

                            md = data.Get(new ObjectId(objectId, 12));
                            item.Name = ReferenceEquals(md, null) ? string.Empty : md.Value.ToString();
                        }
                        else
                        {
                            // With a format, text and name both come from GetText, with indexes 1
                            // and 2.
                            item.Text = _alarm.GetText(objectId.Build(), format, 1, Language, (RainbowUnitSystemType_t)UnitSystem);
                            item.Name = _alarm.GetText(objectId.Build(), format, 2, Language, (RainbowUnitSystemType_t)UnitSystem);
                        }

                        md = data.Get(new ObjectId(objectId, 0));
                        // Member 0 holds the number of values. The values themselves start at
                        // member 13, or at text index 3 when a format is given.
                        var count = ReferenceEquals(md, null) ? 0 : Convert.ToUInt16(md.Value);

                        var values = new List<string>(count);
                        for (var i = 0; i < count; i++)
                        {
                            if (string.IsNullOrEmpty(format))
                            {
                                // Without a format, a missing value member is skipped, so Values
                                // can be shorter than count.
                                md = data.Get(new ObjectId(objectId, 13 + i));
                                if (!ReferenceEquals(md, null))
                                {
                                    values.Add(md.Value.ToString());
                                }
                            }
                            else
                            {
                                // Example: with a format and a count of 2, the values come from
                                // text indexes 3 and 4, so Values always has count entries here.
                                values.Add(_alarm.GetText(objectId.Build(), format, Convert.ToInt16(i + 3), Language, (RainbowUnitSystemType_t)UnitSystem));
                            }
                        }
                        item.Values = values.ToArray();
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Adds one row in the read-view column order: State, Time, Object, Value, Text and Name.
        /// The item is kept in the Tag for the context menu, and the text colour follows Direction.
        /// </summary>
        static void PrintAlarmItem(ListView lv, AlarmItem item)
        {
            string direction = item.Direction ? ItemEventActive.ToString() : ItemEventPassive.ToString();
            var lvi = new ListViewItem(direction) {Name = item.Key, UseItemStyleForSubItems = false, Tag = item};
            lvi.SubItems.Add(item.Time);
            lvi.SubItems.Add(item.ObjectId.Build());
            lvi.SubItems.Add(item.Value);
            var lvsiText = lvi.SubItems.Add(item.Text);
            lvsiText.ForeColor = item.Direction ? ColorActive : ColorPassive;
            lvi.SubItems.Add(item.Name);
            lv.Items.Add(lvi);
        }

        /// <summary>
        /// Each snapshot is shown as fixed label rows Time, Text, Object and Value, where Value
        /// holds the state, followed by one row per value. Example: three values add Value01,
        /// Value02 and Value03.
        /// </summary>
        static void PrintSnapItem(ListView lv, SnapItem item)
        {
            // Each snapshot becomes its own group. The group's Tag holds the SnapItem that the
            // context menu reads back.
            var lvg = new ListViewGroup(item.Key, item.Name) {Tag = item};
            lv.Groups.Add(lvg);

            var lvi = new ListViewItem("Time", lvg);
            lvi.SubItems.Add(item.Time);
            lv.Items.Add(lvi);

            lvi = new ListViewItem("Text", lvg);
            lvi.SubItems.Add(item.Text);
            lv.Items.Add(lvi);

            lvi = new ListViewItem("Object", lvg);
            lvi.SubItems.Add(item.ObjectId.Build());
            lv.Items.Add(lvi);

            lvi = new ListViewItem("Value", lvg);
            lvi.SubItems.Add(item.State);
            lv.Items.Add(lvi);

            int j = 1;
            foreach (string value in item.Values)
            {
                lvi = new ListViewItem(string.Format("Value{0:D2}", j++), lvg);
                lvi.SubItems.Add(value);
                lv.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Reads the event history count with the same member read as ReadNumber. Returns -1 when
        /// the state is not 0.
        /// </summary>
        int ReadEventHistoryNumber()
        {
            int number = -1;
            object dummy = 0;
            var num = _obh.ReadMember(ObjectIdNumEventHist, -1, ref dummy);
            int state = Convert.ToInt32(dummy);
            if (state == 0)
            {
                number = Convert.ToInt32(num);
            }
            return number;
        }

        /// <summary>
        /// Returns 0 when the read fails. The cast keeps only the low 16 bits, so a value of 65537
        /// becomes 1.
        /// </summary>
        UInt16 ReadEventMessageClass()
        {
            var cmpClass = (UInt16) 0;
            object dummy = 0;
            var type = _obh.ReadMember(ObjectIdEventMsgClass, -1, ref dummy);
            var state = Convert.ToInt32(dummy);
            if (state == 0)
            {
                var msgClass = Convert.ToInt32(type);
                cmpClass = (UInt16)msgClass;
            }
            return cmpClass;
        }

        #endregion

        #region Methods

        void Connect()
        {
            // When offline, only the control states are refreshed, and no message is printed.
            if (Online)
            {
                // Strings.AlarmEvent is a comma-separated list. Entry 0 is used for Confirm, entry
                // 1 for Connect and entry 2 for Disconnect.
                string[] messages = Strings.AlarmEvent.Split(',');
                string message = messages[1];
                PrintMessage(false, -1, message);
                if (EnableViewer)
                {
                    Register(true);
                }
                else
                {
                    EnableControls();
                }
                // The read starts on the first target view that is visible, if any.
                StartRead(_target.FirstOrDefault(l => l.Visible));
            }
            else
            {
                EnableControls();
            }
        }

        /// <summary>
        /// Prints the disconnect message and unregisters without waiting. EnableControls then runs
        /// from bgwRegister_RunWorkerCompleted. When not registered, the controls are refreshed at
        /// once.
        /// </summary>
        void Disconnect()
        {
            if (Online)
            {
                string[] messages = Strings.AlarmEvent.Split(',');
                string message = messages[2];
                PrintMessage(false, -1, message);
                if (_reg)
                {
                    Register(false);
                }
                else
                {
                    EnableControls();
                }
            }
            else
            {
                EnableControls();
            }
        }

        void Confirm()
        {
            // The confirm message is printed every time, whether or not anything changed.
            string[] messages = Strings.AlarmEvent.Split(',');
            string message = messages[0];
            PrintMessage(false, -1, message);
            bool go = false;
            // A re-register happens only when the settings changed while registered, so the new
            // servers, language and Unicode setting take effect.
            if (Modified)
            {
                if (_reg)
                {
                    // This waits for the unregister to finish. Otherwise Register(true) would spin
                    // in its busy loop and be working from a stale _reg.
                    Register(false, true);
                    go = Online && EnableViewer;
                }
                Modified = false;
            }
            if (go)
            {
                Register(true);
            }
        }

        void SetColumns(string widths)
        {
            if (!string.IsNullOrEmpty(widths))
            {
                var columns = new List<ListViewEx.ListViewEx>(_viewer.Count + _target.Count);
                columns.AddRange(_viewer);
                columns.AddRange(_target);

                var i = 0;
                // Widths go in the order _viewer then _target, the same order GetColumns writes.
                // Extra entries are ignored and missing ones leave those views unchanged.
                foreach (string width in widths.Split('|'))
                {
                    if (i >= columns.Count) return;

                    // Each entry is handed to the view's ColumnWidths property unchanged.
                    columns[i++].ColumnWidths = width;
                }
            }
        }

        string GetColumns()
        {
            // Example order of the eight entries: lvActiveAlarm, lvActiveEvent, lvAlarmLogging,
            // lvEventLogging, lvAlarmList, lvAlarmHistory, lvAlarmSnap, lvEventHistory.
            var widths = new List<string>(_viewer.Count + _target.Count);
            widths.AddRange(_viewer.Select(t => t.ColumnWidths));
            widths.AddRange(_target.Select(t => t.ColumnWidths));
            return string.Join('|'.ToString(), widths);
        }

        void LoadAlarmList()
        {
            string configFile = Path.Combine(ProjectInfo.TemplateDirectory, "Config.xml");
            // With no config file, the server list is not cleared and keeps its current items.
            if (File.Exists(configFile))
            {
                // A null XmlResolver keeps the loader from fetching external DTDs or entities
                // named in the file.
                var doc = new XmlDocument { XmlResolver = null };
                doc.Load(configFile);
                lvServer.Items.Clear();
                XmlElement root = doc.DocumentElement;
                if (root != null)
                {
                    XmlNodeList alarms = root.GetElementsByTagName("alarm");
                    // Only the first alarm element is used. With none, alarms[0] is null and the
                    // server list stays cleared.
                    var alarm = alarms[0] as XmlElement;
                    if (!ReferenceEquals(alarm, null))
                    {
                        XmlNodeList servers = alarm.GetElementsByTagName("server");
                        lvServer.BeginUpdate();
                        for (int i = 0; i < servers.Count; i++)
                        {
                            XmlNode server = servers[i];
                            // The id, name and checked attributes are required. A missing one
                            // throws when the indexer returns null and .Value is read. An
                            // unparsable checked value leaves the item unchecked.
                            if (!ReferenceEquals(server, null) && !ReferenceEquals(server.Attributes, null))
                            {
                                string id = server.Attributes["id"].Value;
                                string name = server.Attributes["name"].Value;
                                // A non-numeric id throws FormatException. The number is stored in
                                // Tag, which ServerId reads, and also as the item's Name.
                                int number = Convert.ToInt32(id);
                                bool check;
                                bool.TryParse(server.Attributes["checked"].Value, out check);
                                var li = new ListViewItem(name) { Tag = number, Name = number.ToString(CultureInfo.InvariantCulture), Checked = check };
                                li.SubItems.Add(string.Empty);
                                lvServer.Items.Add(li);
                            }
                        }
                        lvServer.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Adds one identical row to both logging views. Object and value show the placeholder, a
        /// negative server id leaves the server column empty, and the time is the local time now.
        /// </summary>
        void PrintMessage(bool error, short srvid, string alarm)
        {
            string time = EvveDex.Functions.GetTime(DateTime.Now);
            string server = srvid >= 0 ? srvid.ToString(CultureInfo.InvariantCulture) : string.Empty;
            string entry = error ? ItemError.ToString() : ItemMessage.ToString();

            foreach (ListViewEx.ListViewEx lv in new[] { lvAlarmLogging, lvEventLogging })
            {
                var item = new ListViewItem(entry) { UseItemStyleForSubItems = false };
                item.SubItems.Add(server);
                item.SubItems.Add(time);
                item.SubItems.Add(NoEntry);
                item.SubItems.Add(NoEntry);
                var lvsiText = item.SubItems.Add(alarm);
                lvsiText.ForeColor = error ? ColorError : ColorMessage;
                item = lv.Items.Add(item);
                // Each view is capped at MaxLogEntries+1 rows by dropping the oldest one. Example:
                // adding index 100000 removes row 0.
                if (item.Index > MaxLogEntries)
                {
                    lv.Items.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// An alarm or event of a registered server (events carry the event message class read at
        /// register). The viewer shows it in the active list while it is active and adds it to the
        /// logging list each time it comes or goes.
        /// </summary>
        void AlarmUpdate2(short serverId, DateTime timeStamp, string objectId, int eventMemberId, bool eventActive, int infoMemberId, ref object infoValue, short eventMessageClass, string eventText)
        {
            // A null info value is shown as an empty string.
            string value = ReferenceEquals(infoValue, null) ? string.Empty : infoValue.ToString();
            // Example: when _eventMsgClass is 5, an update with class 5 goes to the event views
            // and any other class goes to the alarm views.
            bool isEvent = eventMessageClass == _eventMsgClass;
            Action update = () => PrintUpdate(isEvent ? lvActiveEvent : lvActiveAlarm, isEvent ? lvEventLogging : lvAlarmLogging, serverId, timeStamp, new ObjectId(objectId, -1), eventActive, value, eventText);
            // BeginInvoke queues the update on the UI thread and returns without waiting for it.
            if (InvokeRequired)
            {
                BeginInvoke(update);
            }
            else
            {
                update();
            }
        }

        /// <summary>
        /// A keep-alive failure becomes an error row in both logging views, carrying the server
        /// number.
        /// </summary>
        void AlarmKeepAliveError(short serverId)
        {
            Action update = () => PrintMessage(true, serverId, "Keep alive error.");
            if (InvokeRequired)
            {
                BeginInvoke(update);
            }
            else
            {
                update();
            }
        }

        /// <summary>
        /// Updates the active list and appends a logging row. Example: server 2 reports object T
        /// active, so row "2|T" is removed if present and added again. Later T reports passive, so
        /// the row is removed and not added back. Each report also adds a '+' or '-' logging row.
        /// </summary>
        void PrintUpdate(ListView lvActive, ListView lvLog, short server, DateTime timeStamp, ObjectId objectId, bool active, string value, string text)
        {
            string srv = server.ToString(CultureInfo.InvariantCulture);
            string time = EvveDex.Functions.GetTime(timeStamp);
            // An invalid object id shows the placeholder and leaves the object part out of both
            // keys.
            string obj = ObjectId.IsValid(objectId) ? objectId.Build() : NoEntry;
            Color color = active ? ColorActive : ColorPassive;

            string key = BuildCurrentKey(server, objectId);
            lvActive.Items.RemoveByKey(key);
            if (active)
            {
                var current = new ListViewItem(srv) { Name = key, UseItemStyleForSubItems = false, Tag = objectId };
                current.SubItems.Add(time);
                current.SubItems.Add(obj);
                current.SubItems.Add(value);
                current.SubItems.Add(text).ForeColor = color;
                lvActive.Items.Add(current);
            }

            string direction = active ? ItemEventActive.ToString() : ItemEventPassive.ToString();
            // The Tag holds the ObjectId, which ctxAlarm_Opening and mnuSearchBrowser_Click read
            // for viewer rows.
            var item = new ListViewItem(direction) { Name = BuildHistoryKey(active, time, objectId), UseItemStyleForSubItems = false, Tag = objectId };
            item.SubItems.Add(srv);
            item.SubItems.Add(time);
            item.SubItems.Add(obj);
            item.SubItems.Add(value);
            item.SubItems.Add(text).ForeColor = color;
            item = lvLog.Items.Add(item);
            // Same cap as PrintMessage: the oldest row is removed once the new row's index passes
            // MaxLogEntries.
            if (item.Index > MaxLogEntries)
            {
                lvLog.Items.RemoveAt(0);
            }
        }

        #endregion

        void btnAlarmLogFile_Click(object sender, EventArgs e)
        {
            using (var frm = new SaveFileForm
                    {
                        Text = lblAlarmLogFile.Text,
                        Extension = "csv",
                        WorkingDirectory = _cacheDir,
                        FileName = tbAlarmLogFile.Text.Trim()
                    }
            )
            {
                var dr = frm.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    // The current log is flushed to the old file name before switching. A name
                    // equal to the other log's file is rejected, so the two logs never share one
                    // file.
                    WriteLoggging(AlarmLoggingFile, lvAlarmLogging);

                    if (!string.Equals(frm.FileName, EventLoggingFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The new file is not loaded. The current rows are written to it at the
                        // next SaveControl.
                        AlarmLoggingFile = frm.FileName;
                        Modified = true;
                    }
                    else
                    {
                        _log.WriteLog("File name is already defined for event log!", LogLevel.Error, Text);
                    }
                }
            }
        }

        void btnEventLogFile_Click(object sender, EventArgs e)
        {
            using (var frm = new SaveFileForm
                    {
                        Text = lblEventLog.Text,
                        Extension = "csv",
                        WorkingDirectory = _cacheDir,
                        FileName = tbEventLogFile.Text.Trim()
                    }
            )
            {
                var dr = frm.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    WriteLoggging(EventLoggingFile, lvEventLogging);

                    // Same rule as for the alarm log: the two log files must have different names,
                    // compared without regard to case.
                    if (!string.Equals(frm.FileName, AlarmLoggingFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        EventLoggingFile = frm.FileName;
                        Modified = true;
                    }
                    else
                    {
                        _log.WriteLog("File name is already defined for alarm log!", LogLevel.Error, Text);
                    }
                }
            }
        }

        /// <summary>
        /// Link shown on the viewer's not-available page. It turns the viewer on through the
        /// EnableViewer setter.
        /// </summary>
        void lblEnableViewer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EnableViewer = true;
        }

        void lblEnableTarget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EnableTarget = true;
        }

        #region Register methods

        void Register(bool reg, bool wait = false)
        {
            // Online is captured now. The loop below pumps messages until any earlier register run
            // ends, because RunWorkerAsync throws while the worker is busy.
            var arg = new RegisterArguments { Register = reg, Online = Online };
            while (bgwRegister.IsBusy) Application.DoEvents();

            if (reg)
            {
                // The error language is set on _alarm and the server list is captured on the UI
                // thread before starting, because the worker must not touch controls such as
                // lvServer.
                _alarm.Language = LanguageError;
                arg.Language = Language;
                arg.Server = ServerId;

                // The active lists are emptied so that, after registering, they show only what the
                // servers report from then on.
                lvActiveAlarm.Items.Clear();
                lvActiveEvent.Items.Clear();
            }

            bgwRegister.RunWorkerAsync(arg);

            // With wait=true the caller blocks until the register or unregister run has finished.
            // Confirm and Refresh rely on this so that an unregister completes before the next
            // register starts.
            if (wait)
            {
                UseWaitCursor = true;
                while (bgwRegister.IsBusy) Application.DoEvents();
                UseWaitCursor = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Registering calls RegisterServerSecurity for each selected
        /// server and reports a message for each. Unregistering calls UnregisterServer only when
        /// online.
        /// </summary>
        void bgwRegister_DoWork(object sender, DoWorkEventArgs e)
        {
            if (sender is BackgroundWorker && e.Argument is RegisterArguments)
            {
                var wk = (BackgroundWorker)sender;
                var r = (RegisterArguments)e.Argument;

                if (r.Register)
                {
                    // The event message class is read again on every register, before the server
                    // check, so even a register that reports an error updates it.
                    _eventMsgClass = ReadEventMessageClass();

                    // An empty server selection or an offline state reports an error and leaves
                    // _reg unchanged.
                    if (r.Server.Count > 0 && r.Online)
                    {
                        string message;
                        foreach (var id in r.Server)
                        {
                            try
                            {
                                _alarm.RegisterServerSecurity(id, r.Language, Unicode, SecurityLevel, (RainbowUnitSystemType_t)UnitSystem);
                                message = "Register succeeded.";
                                // _reg becomes true if at least one server registers. Failures for
                                // single servers are only reported as messages.
                                _reg = true;
                            }
                            catch (Exception ex)
                            {
                                message = ex.Message;
                            }
                            // The server id is passed as the progress value. ProgressChanged uses
                            // only the RegisterMessage.
                            wk.ReportProgress(id, new RegisterMessage(false, id, message));
                        }
                    }
                    else
                    {
                        // No exception is raised here, so RunWorkerCompleted only refreshes the
                        // controls and _reg keeps its previous value.
                        wk.ReportProgress(0, new RegisterMessage(true, -1, "No alarm server Id!"));
                        return;
                    }
                }
                else
                {
                    try
                    {
                        if (r.Online)
                        {
                            _alarm.UnregisterServer(-1);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrowing sends the failure to RunWorkerCompleted as e.Error. _reg is
                        // cleared in finally whether or not unregistering succeeded.
                        throw new Exception(string.Format("Error unregister: err={0}.", ex.Message));
                    }
                    finally
                    {
                        _reg = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so PrintMessage can change the logging views here.
        /// </summary>
        void bgwRegister_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is RegisterMessage)
            {
                var r = (RegisterMessage)e.UserState;
                PrintMessage(r.Error, r.Server, r.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread after each register or unregister run, including ones that
        /// returned early.
        /// </summary>
        void bgwRegister_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any worker exception means registration is treated as not active.
            if (!ReferenceEquals(e.Error, null))
            {
                _log.WriteLog(string.Format("Register: {0}", e.Error.Message), LogLevel.Warn, Text);
                PrintMessage(true, -1, e.Error.Message);
                _reg = false;
            }

            // Button states and view colours follow the final value of _reg.
            EnableControls();
        }

        #endregion

        #region Read methods

        void StartRead(ListView lv)
        {
            // Reads only run for the four target views and only while online. Any other view, or
            // null, is ignored.
            if (ReferenceEquals(lv, null) || !_target.Contains<ListView>(lv) || !Online) return;

            // Any running read is stopped first, because bgwRead cannot run twice at once and
            // _lvRead points to a single view.
            StopRead();

            lv.Items.Clear();

            // The read type is chosen by which target view was passed.
            ReadType typ = ReadType.None;
            if (ReferenceEquals(lv, lvAlarmList)) typ = ReadType.AlarmList;
            if (ReferenceEquals(lv, lvAlarmSnap)) typ = ReadType.AlarmSnap;
            if (ReferenceEquals(lv, lvAlarmHistory)) typ = ReadType.AlarmHistory;
            if (ReferenceEquals(lv, lvEventHistory)) typ = ReadType.EventHistory;

            _lvRead = lv;
            // Format is read here on the UI thread and travels to the worker inside ReadArguments.
            var arg = new ReadArguments(typ, Format);
            bgwRead.RunWorkerAsync(arg);
        }

        void StopRead()
        {
            // CancelAsync is repeated while the message loop is pumped, so progress and completion
            // callbacks keep reaching the UI thread. Blocking here instead would deadlock, because
            // the worker's completion has to run on this thread.
            while (bgwRead.IsBusy)
            {
                bgwRead.CancelAsync();
                Application.DoEvents();
            }
            while (!ReferenceEquals(_lvRead, null)) Application.DoEvents();
        }

        /// <summary>
        /// Runs on the worker thread and reads entries one at a time, reporting each as a
        /// ReadUpdate. The alarm list, alarm history and event history each read a first block of
        /// up to 50 entries, then continue in a second range for the rest.
        /// </summary>
        void bgwRead_DoWork(object sender, DoWorkEventArgs e)
        {
            var wk = sender as BackgroundWorker;
            var ra = e.Argument as ReadArguments;
            if (ReferenceEquals(wk, null) || ReferenceEquals(ra, null)) return;

            // go turns false when the first block ends early. progress only numbers the reports.
            bool go = true;
            int progress = 0;

            switch (ra.Type)
            {
                case ReadType.AlarmList:
                    // The count read from the target says how many entries to expect in the two
                    // blocks together.
                    int remain = ReadNumber(ObjectIdNumAlarmList);
                    if (remain > 0)
                    {
                        // The first block of up to 50 entries sits at instance 51..100. Any
                        // entries left over are read from instance 8193 upward. Example: remain=60
                        // reads 51..100 here, then 8193..8202 below.
                        for (uint loop = 1; loop <= 50 && !wk.CancellationPending; loop++)
                        {

                            // Example: loop 1 reads instance 51 and loop 50 reads instance 100.
                            ObjectId objectId = new ObjectId(ObjectTypeAlarmEntry, 50 + loop, -1);
                            AlarmItem item = ReadAlarmItem(objectId, ra.Format);
                            // A missing entry in the first block stops the whole read (go=false),
                            // so the second block is never tried.
                            if (ReferenceEquals(item, null))
                            {
                                go = false;
                                break;
                            }
                            wk.ReportProgress(progress++, new ReadUpdate(ra.Type, item));
                            // remain counts down only for entries read in the first block, so the
                            // second block reads the rest.
                            remain--;
                        }
                        if (go && remain > 0)
                        {
                            // loop is a uint and remain is an int, so the comparison is done in
                            // long. remain is already known to be positive here.
                            for (uint loop = 1; loop <= remain && !wk.CancellationPending; loop++)
                            {
                                // Example: remain 10 reads instances 8193 through 8202, or stops
                                // at the first entry that comes back null.
                                ObjectId objectId = new ObjectId(ObjectTypeAlarmEntry, 8192 + loop, -1);
                                AlarmItem item = ReadAlarmItem(objectId, ra.Format);
                                if (ReferenceEquals(item, null))
                                {
                                    break;
                                }
                                wk.ReportProgress(progress++, new ReadUpdate(ra.Type, item));
                            }
                        }
                    }
                    break;

                case ReadType.AlarmSnap:
                    var length = ReadNumber(ObjectIdNumAlarmSnap);
                    // When ReadNumber fails it returns -1, and -1 in the long comparison with a
                    // uint gives no iterations. Unlike the other cases, this loop does not check
                    // CancellationPending, so StopRead waits until every snapshot entry has been
                    // read.
                    for (uint loop = 1; loop <= length; loop++)
                    {
                        // Snapshot entries are numbered from instance 1 upward, with no second
                        // block.
                        ObjectId objectId = new ObjectId(ObjectTypeSnapEntry, loop, -1);
                        SnapItem item = ReadSnapItem(objectId, ra.Format);
                        if (ReferenceEquals(item, null))
                        {
                            break;
                        }
                        wk.ReportProgress(progress++, new ReadUpdate(item));
                    }
                    break;

                case ReadType.AlarmHistory:
                    // Reuses remain from the alarm list case, now holding the alarm history count.
                    remain = ReadNumber(ObjectIdNumAlarmHist);
                    if (remain > 0)
                    {
                        // Same two-block layout as the alarm list: instances 1..50 first, then
                        // from 4097 upward for the rest.
                        for (uint loop = 1; loop <= 50 && !wk.CancellationPending; loop++)
                        {

                            // Example: loop 1 reads instance 1 and loop 50 reads instance 50.
                            ObjectId objectId = new ObjectId(ObjectTypeAlarmEntry, loop, -1);
                            AlarmItem item = ReadAlarmItem(objectId, ra.Format);
                            if (ReferenceEquals(item, null))
                            {
                                go = false;
                                break;
                            }
                            wk.ReportProgress(progress++, new ReadUpdate(ra.Type, item));
                            remain--;
                        }
                        if (go && remain > 0)
                        {
                            for (uint loop = 1; loop <= remain && !wk.CancellationPending; loop++)
                            {
                                ObjectId objectId = new ObjectId(ObjectTypeAlarmEntry, 4096 + loop, -1);
                                AlarmItem item = ReadAlarmItem(objectId, ra.Format);
                                if (ReferenceEquals(item, null))
                                {
                                    break;
                                }
                                wk.ReportProgress(progress++, new ReadUpdate(ra.Type, item));
                            }
                        }
                    }
                    break;

                case ReadType.EventHistory:
                    // The event history count comes from ReadEventHistoryNumber and is -1 on
                    // failure, which skips this case.
                    remain = ReadEventHistoryNumber();
                    if (remain > 0)
                    {
                        // Same two-block layout: instances 101..150 first, then from 12289 upward.
                        for (uint loop = 1; loop <= 50 && !wk.CancellationPending; loop++)
                        {

                            // Event entries use the same type number as alarm entries, only in
                            // their own instance ranges.
                            ObjectId objectId = new ObjectId(ObjectTypeEventEntry, 100 + loop, -1);
                            AlarmItem item = ReadAlarmItem(objectId, ra.Format);
                            if (ReferenceEquals(item, null))
                            {
                                go = false;
                                break;
                            }
                            wk.ReportProgress(progress++, new ReadUpdate(ra.Type, item));
                            remain--;
                        }
                        if (go && remain > 0)
                        {
                            for (uint loop = 1; loop <= remain && !wk.CancellationPending; loop++)
                            {
                                ObjectId objectId = new ObjectId(ObjectTypeEventEntry, 12288 + loop, -1);
                                AlarmItem item = ReadAlarmItem(objectId, ra.Format);
                                if (ReferenceEquals(item, null))
                                {
                                    break;
                                }
                                wk.ReportProgress(progress++, new ReadUpdate(ra.Type, item));
                            }
                        }
                    }
                    break;

            }
            // Setting e.Cancel marks the run as cancelled. RunWorkerCompleted still runs and still
            // clears _lvRead either way.
            if (wk.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread and prints each entry into _lvRead. Updates that arrive while
        /// _lvRead is null are dropped.
        /// </summary>
        void bgwRead_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var update = e.UserState as ReadUpdate;
            if (!ReferenceEquals(update, null) && !ReferenceEquals(_lvRead, null))
            {
                switch (update.Type)
                {
                    case ReadType.AlarmList:
                    case ReadType.AlarmHistory:
                    case ReadType.EventHistory:
                        PrintAlarmItem(_lvRead, update.AlarmItem);
                        break;

                    case ReadType.AlarmSnap:
                        PrintSnapItem(_lvRead, update.SnapItem);
                        break;

                    case ReadType.None:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// _lvRead is cleared last, after any error message, which lets StopRead's second wait loop
        /// end.
        /// </summary>
        void bgwRead_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!ReferenceEquals(e.Error, null))
            {
                string msg = string.Format("Read: {0}.", e.Error.Message);
                _log.WriteLog(msg, LogLevel.Error, Text);
                PrintMessage(true, -1, msg);
            }
            _lvRead = null;
        }

        #endregion

        #region List events

        void lv_VisibleChanged(object sender, EventArgs e)
        {
            var lv = sender as ListView;
            // _init guards against re-entry. StartRead and StopRead pump messages, which can raise
            // further VisibleChanged events.
            if (!ReferenceEquals(lv, null) && !_init && Online)
            {
                _init = true;
                if (lv.Visible)
                {
                    // StartRead ignores viewer views, so only a target view starts a read here.
                    StartRead(lv);

                    // Clearing a window is possible only for the two logging views.
                    tsbClearWin.Enabled = ReferenceEquals(lv, lvAlarmLogging) || ReferenceEquals(lv, lvEventLogging);

                    // The connect button and its separator are shown only for viewer views. Start
                    // and stop follow _reg and Online there and are disabled on target views.
                    var viewerPage = _viewer.Contains<ListView>(lv);
                    tsbConnect.Visible = viewerPage;
                    tssAlarm1.Visible = viewerPage;
                    if (viewerPage)
                    {
                        tsbStart.Enabled = !_reg && Online;
                        tsbStop.Enabled = _reg;
                    }
                    else
                    {
                        tsbStart.Enabled = false;
                        tsbStop.Enabled = false;
                    }
                }
                else
                {
                    // Hiding the view currently being read stops the read before its rows are
                    // cleared, so later progress updates do not refill it.
                    if (ReferenceEquals(lv, _lvRead)) StopRead();
                    // Any view hidden here while online loses its rows, whether it is a viewer or
                    // a target view.
                    lv.Items.Clear();

                    tsbConnect.Visible = false;
                    tssAlarm1.Visible = false;
                    tsbClearWin.Enabled = false;
                    tsbStart.Enabled = false;
                    tsbStop.Enabled = false;
                }

                _init = false;
            }
        }

        /// <summary>
        /// Shows the register items only for viewer views, and the browser items only when the
        /// selected row leads to a valid object or entry id.
        /// </summary>
        void ctxAlarm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var lv = ctxAlarm.SourceControl as ListViewEx.ListViewEx;
            bool viewerPage = _viewer.Contains(lv);

            mnuStart.Visible = viewerPage;
            mnuStop.Visible = viewerPage;
            sepAlarm0.Visible = viewerPage;

            mnuClearWin.Visible = viewerPage;

            if (viewerPage)
            {
                mnuStart.Enabled = !_reg && Online;
                mnuStop.Enabled = _reg;
                mnuRefresh.Enabled = _reg;
                mnuClearWin.Enabled = ReferenceEquals(lv, lvAlarmLogging) || ReferenceEquals(lv, lvEventLogging);
            }

            if (_service)
            {
                sepAlarm1.Visible = mnuSearchBrowser.Visible = false;
                mnuSearchEntryBrowser.Visible = false;
            }
            else
            {
                ObjectId objId = null;
                ObjectId entryId = null;

                if (!ReferenceEquals(lv, null) && lv.SelectedItems.Count > 0)
                {
                    var li = lv.SelectedItems[0];
                    if (_viewer.Contains(lv))
                    {
                        // Rows added by PrintUpdate carry an ObjectId in Tag. Message rows and
                        // rows loaded from a file have none, so the browser item stays hidden for
                        // them.
                        objId = li.Tag as ObjectId;
                    }
                    else if (_target.Contains(lv))
                    {
                        if (ReferenceEquals(lv, lvAlarmSnap))
                        {
                            // Snapshot rows carry no Tag of their own, so the SnapItem is taken
                            // from the row's group.
                            var si = li.Group.Tag as SnapItem;
                            if (!ReferenceEquals(si, null))
                            {
                                objId = si.ObjectId;
                                entryId = si.EntryId;
                            }
                        }
                        else
                        {
                            var ai = li.Tag as AlarmItem;
                            if (!ReferenceEquals(ai, null))
                            {
                                objId = ai.ObjectId;
                                entryId = ai.EntryId;
                            }
                        }
                    }
                }
                // The separator is shown together with the object browser item.
                sepAlarm1.Visible = mnuSearchBrowser.Visible = ObjectId.IsValid(objId);
                mnuSearchEntryBrowser.Visible = ObjectId.IsValid(entryId);
            }
        }

        #endregion

        #region Menu events

        /// <summary>
        /// Toggles registration: registers when not registered and unregisters when registered,
        /// without waiting.
        /// </summary>
        void btnConnect_Click(object sender, EventArgs e)
        {
            Register(!_reg);
        }

        /// <summary>
        /// Refreshes the drop-down items just before they show. Start also requires the viewer to
        /// be enabled.
        /// </summary>
        void btnConnect_DropDownOpening(object sender, EventArgs e)
        {
            tsbStart.Enabled = !_reg && Online && EnableViewer;
            tsbStop.Enabled = _reg;
        }

        void btnStop_Click(object sender, EventArgs e)
        {
            Register(false);
        }

        void btnStart_Click(object sender, EventArgs e)
        {
            Register(true);
        }

        /// <summary>
        /// Finds the referenced object of the selected row in the same way as ctxAlarm_Opening and
        /// raises ObjectIdSelect with it.
        /// </summary>
        void mnuSearchBrowser_Click(object sender, EventArgs e)
        {
            var lv = GetListViewFromMenu(sender);
            if (!ReferenceEquals(lv, null) && lv.SelectedItems.Count > 0)
            {
                ObjectId objId = null;
                var li = lv.SelectedItems[0];
                if (_viewer.Contains(lv))
                {
                    objId = li.Tag as ObjectId;
                }
                else if (_target.Contains(lv))
                {
                    if (ReferenceEquals(lv, lvAlarmSnap))
                    {
                        var si = li.Group.Tag as SnapItem;
                        if (!ReferenceEquals(si, null))
                        {
                            objId = si.ObjectId;
                        }
                    }
                    else
                    {
                        var ai = li.Tag as AlarmItem;
                        if (!ReferenceEquals(ai, null))
                        {
                            objId = ai.ObjectId;
                        }
                    }
                }
                if (ObjectId.IsValid(objId))
                {
                    OnObjectIdSelect(objId);
                }
            }
        }

        /// <summary>
        /// Raises ObjectIdSelect with the entry id. Only target views have entry ids, so a viewer
        /// row does nothing.
        /// </summary>
        void mnuSearchEntryBrowser_Click(object sender, EventArgs e)
        {
            var lv = GetListViewFromMenu(sender);
            if (!ReferenceEquals(lv, null) && lv.SelectedItems.Count > 0)
            {
                ObjectId objId = null;
                var li = lv.SelectedItems[0];
                if (_target.Contains(lv))
                {
                    if (ReferenceEquals(lv, lvAlarmSnap))
                    {
                        var si = li.Group.Tag as SnapItem;
                        if (!ReferenceEquals(si, null))
                        {
                            objId = si.EntryId;
                        }
                    }
                    else
                    {
                        var ai = li.Tag as AlarmItem;
                        if (!ReferenceEquals(ai, null))
                        {
                            objId = ai.EntryId;
                        }
                    }
                }
                if (ObjectId.IsValid(objId))
                {
                    OnObjectIdSelect(objId);
                }
            }
        }

        /// <summary>
        /// Arranges the columns of the menu's view, otherwise of the first visible viewer view,
        /// otherwise of the first visible target view.
        /// </summary>
        void mnuArrange_Click(object sender, EventArgs e)
        {
            var lv = GetListViewFromMenu(sender);
            if (ReferenceEquals(lv, null))
            {
                lv = _viewer.Find(l => l.Visible);
            }
            if (ReferenceEquals(lv, null))
            {
                lv = _target.Find(l => l.Visible);
            }
            if (!ReferenceEquals(lv, null))
            {
                lv.ArrangeColumns();
            }
        }

        /// <summary>
        /// Only the two logging views are cleared, each after a Yes answer. Any other view does
        /// nothing.
        /// </summary>
        void mnuClearWin_Click(object sender, EventArgs e)
        {
            var lv = GetListViewFromMenu(sender);
            if (ReferenceEquals(lv, null))
            {
                lv = _viewer.Find(l => l.Visible);
            }
            if (ReferenceEquals(lv, lvAlarmLogging))
            {
                // Only the view is cleared here. The file is replaced with the emptied list on the
                // next WriteLoggging.
                if (DialogResult.Yes == MessageBox.Show(string.Format("Alarm logging file will also be deleted! Continue?"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    lv.Items.Clear();
                }
            }
            if (ReferenceEquals(lv, lvEventLogging))
            {
                if (DialogResult.Yes == MessageBox.Show(string.Format("Event logging file will also be deleted! Continue?"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    lv.Items.Clear();
                }
            }
        }

        /// <summary>
        /// A target view is preferred over a viewer view when no view comes from the menu.
        /// </summary>
        void mnuRefresh_Click(object sender, EventArgs e)
        {
            var lv = GetListViewFromMenu(sender);
            if (ReferenceEquals(lv, null))
            {
                lv = _target.Find(l => l.Visible);
            }
            if (ReferenceEquals(lv, null))
            {
                lv = _viewer.Find(l => l.Visible);
            }
            if (!ReferenceEquals(lv, null))
            {
                if (_target.Contains(lv))
                {
                    // Toggling Visible makes lv_VisibleChanged clear the view and start a fresh
                    // read.
                    lv.Visible = false;
                    lv.Visible = true;
                }
                else if (_viewer.Contains(lv) && _reg)
                {
                    // Both calls wait, so the unregister finishes before the register begins.
                    Register(false, true);
                    Register(true, true);
                }
            }
        }

        #endregion

        #region Config changed events

        /// <summary>
        /// A user change applies the tab pages at once and marks the control modified. Changes made
        /// under _init are skipped.
        /// </summary>
        void chkViewer_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                DoViewer(EnableViewer);
                Modified = true;
            }
        }

        void chkTarget_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                DoTarget(EnableTarget);
                Modified = true;
            }
        }

        /// <summary>
        /// A Unicode change only marks the control modified. It takes effect when Confirm
        /// re-registers.
        /// </summary>
        void chkUseUnicode_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        void tbFormat_TextChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        /// <summary>
        /// Server check changes only mark the control modified. The new selection is used at the
        /// next register.
        /// </summary>
        void lvServer_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!_init)
            {
                Modified = true;
            }
        }

        void lvServer_SubItemEndEditing(object sender, ListViewEx.SubItemEndEditingEventArgs e)
        {
        }

        #endregion

        void lvServer_MouseDown(object sender, MouseEventArgs e)
        {
        }

        void lv_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
        }

        #region Window docking events

        /// <summary>
        /// The window menu is shown only for dock windows that are not document windows.
        /// </summary>
        void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e)
        {
            DockControl dock = e.DockControl;
            if (dock.DockSituation != DockSituation.Document)
            {
                ctxWindow.Show(dock, e.Position);
            }
        }

        /// <summary>
        /// The last dock window that was activated. The window context menu and its buttons act on
        /// it.
        /// </summary>
        DockControl _lastActivatedWindow;
        void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            _lastActivatedWindow = e.DockControl;
        }

        void ctxWindow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This assumes a dock window has already been activated. Otherwise
            // _lastActivatedWindow is null here.
            var docked = _lastActivatedWindow.DockSituation == DockSituation.Docked;
            btnDock.Visible = _lastActivatedWindow.DockSituation == DockSituation.Floating;
            btnFloat.Visible = docked;
            btnAutoHide.Visible = docked;
            btnAutoHide.Checked = _lastActivatedWindow.Collapsed;
        }

        /// <summary>
        /// The window is expanded before it floats, so an auto-hidden window does not float
        /// collapsed.
        /// </summary>
        void btnFloat_Click(object sender, EventArgs e)
        {
            if ((null != _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == DockSituation.Docked))
            {
                _lastActivatedWindow.Collapsed = false;
                _lastActivatedWindow.OpenFloating();
            }
        }

        void btnDock_Click(object sender, EventArgs e)
        {
            if ((null != _lastActivatedWindow) && (_lastActivatedWindow.DockSituation == DockSituation.Floating))
            {
                _lastActivatedWindow.OpenDocked(WindowOpenMethod.OnScreenActivate);
            }
        }

        /// <summary>
        /// Toggles auto-hide for the last activated window.
        /// </summary>
        void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (null != _lastActivatedWindow)
            {
                _lastActivatedWindow.Collapsed = !_lastActivatedWindow.Collapsed;
            }
        }

        #endregion

        /// <summary>
        /// The handler is copied to a local first, so it cannot turn null between the check and the
        /// call.
        /// </summary>
        void OnObjectIdSelect(ObjectId objectId)
        {
            var handler = ObjectIdSelect;
            if (!ReferenceEquals(handler, null))
            {
                var arg = new ObjectId.ObjectEventArgs(objectId);
                handler(this, arg);
            }
        }

        /// <summary>
        /// Example: a handler that sets arg.Modified to false makes a Modified = true assignment
        /// store false.
        /// </summary>
        bool OnControlModified(bool modified)
        {
            var handler = ControlModified;
            if (modified && !ReferenceEquals(handler, null))
            {
                var arg = new ModifiedEventArgs(true);
                handler(this, arg);
                // A handler can veto the change through arg.Modified. Setting false never raises
                // the event.
                modified = arg.Modified;
            }
            return modified;
        }

        #endregion
    }
}
