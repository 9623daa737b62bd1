/*
 * Tests of the program's panels (protocol, alarm, loader, trend, archive, browser, parameters,
 * time and web), each driven as the main window drives it: ProjectManagement's Load*, Start*,
 * Stop* and Save* methods, with private handlers and fields reached by reflection. Every test
 * instance gets a fresh temporary project folder with Input, Output and Cache subfolders, and it
 * collects the program's log events. Online tests call Connect, which installs UiContext so that
 * the device's events and the workers' callbacks are posted to the test thread and run only while
 * Pump or Wait runs its message loop. Cache writes cache files from the device's objects so that
 * offline panels see the same data, and Dispose restores the thread's context and removes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvveDex;
using Xunit;

namespace QuanoZa.Tests
{
    /// <summary>
    /// The panels show forms and pump the message loop: under Mono one thread at a time may do
    /// so, so they run apart from the test classes that run in parallel.
    /// </summary>
    [CollectionDefinition(nameof(PanelTests), DisableParallelization = true)]
    public class PanelTestsCollection
    {
    }

    /// <summary>
    /// The panels' jobs, each through the panel as the main window joins it (ProjectManagement's
    /// Load*/Start*/Save*), on a temporary project folder, offline or against the controller
    /// stand-in (connected by USB).
    /// </summary>
    [Collection(nameof(PanelTests))]
    public class PanelTests : IDisposable
    {
        /// <summary>
        /// xunit makes a new instance for each test, so each test gets its own folder; the "N"
        /// format leaves out the dashes.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "PanelTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The project management the panels are loaded, started and saved through, over the folder
        /// set in the constructor.
        /// </summary>
        private readonly ProjectManagement _pm;
        /// <summary>
        /// Filled by OnLog and read by Logged and Wait, always under a lock on the list itself.
        /// </summary>
        private readonly List<LogEventArgs> _log = new List<LogEventArgs>();
        /// <summary>
        /// Set by Connect; Dispose disconnects it when a test connected.
        /// </summary>
        private RAINBOWCOMHANDLERLib.RainbowCommunication _com;
        /// <summary>
        /// The context the thread had when the test began, given back in Dispose because
        /// UiContext.Install replaces it.
        /// </summary>
        private readonly System.Threading.SynchronizationContext _context = System.Threading.SynchronizationContext.Current;

        /// <summary>
        /// The test thread as the panels' UI thread: what is posted to it (events of the stand-in's
        /// servers made on it, background workers' progress and completion) runs in its message
        /// loop. Mono's own WinForms context posts to the first thread that made one.
        /// </summary>
        internal sealed class UiContext : System.Threading.SynchronizationContext
        {
            /// <summary>
            /// A bare control whose handle belongs to the thread that made it, so calls through it
            /// run on that thread.
            /// </summary>
            private readonly Control _control = new Control();

            /// <summary>
            /// Created at once, because BeginInvoke and Invoke need the control's handle.
            /// </summary>
            public UiContext()
            {
                _control.CreateControl();
            }

            /// <summary>
            /// Queued for the owning thread; it runs when that thread's message loop processes
            /// messages (Pump or Wait in the tests).
            /// </summary>
            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                _control.BeginInvoke(d, state);
            }

            /// <summary>
            /// Invoke blocks the caller until the owning thread has run the callback.
            /// </summary>
            public override void Send(System.Threading.SendOrPostCallback d, object state)
            {
                _control.Invoke(d, state);
            }

            /// <summary>
            /// The same instance, so any copy a worker takes still posts to this thread's control.
            /// </summary>
            public override System.Threading.SynchronizationContext CreateCopy()
            {
                return this;
            }

            /// <summary>
            /// Makes the running test's thread the UI thread; set within the test, as xunit gives
            /// the thread's context back after it (its own steps between tests would be posted here).
            /// </summary>
            internal static void Install()
            {
                // Only once per thread: a second UiContext would bring a second control.
                if (!(Current is UiContext))
                {
                    // Off, so that creating a control later does not replace this context with
                    // WinForms' own.
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    SetSynchronizationContext(new UiContext());
                }
            }
        }

        public PanelTests()
        {
            // The stand-in's classes (the program's log writer makes one) and a fresh device.
            ControllerStandIn.StandIn.Register();
            // The panels write into Input, Output and Cache below the project folder, so all three
            // must exist first.
            _pm = new ProjectManagement(false);
            foreach (string sub in new[] { "Input", "Output", "Cache" })
            {
                Directory.CreateDirectory(Path.Combine(_dir, sub));
            }
            // Set before any panel is loaded, since the panels take their file paths from it.
            _pm.CurrentProjectDirectory = _dir;
            // Removed again in Dispose, as the log writer instance outlives the test.
            LogWriter.GetInstance().LogEvent += OnLog;
        }

        public void Dispose()
        {
            // The thread's context and WinForms' auto-install are given back first, before the
            // next test runs on this thread.
            System.Threading.SynchronizationContext.SetSynchronizationContext(_context);
            WindowsFormsSynchronizationContext.AutoInstall = true;
            LogWriter.GetInstance().LogEvent -= OnLog;
            if (_com != null)
            {
                // True is passed, as for every disconnect here.
                _com.Disconnect(true);
            }
            try
            {
                // An IOException while removing the folder is swallowed, so it does not fail a
                // test that has already passed.
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Under the same lock as Logged and Wait.
        /// </summary>
        private void OnLog(object sender, LogEventArgs e)
        {
            lock (_log)
            {
                _log.Add(e);
            }
        }

        /// <summary>
        /// Returns a copy, so callers can go through it after the lock is released.
        /// </summary>
        private string[] Logged(LogLevel level)
        {
            lock (_log)
            {
                return _log.Where(l => l.LogLevelValue == level).Select(l => l.Information).ToArray();
            }
        }

        /// <summary>The project's communication, connected to the stand-in's controller (fresh data).</summary>
        private object Connect()
        {
            // Installed before the communication object is made, so the events it raises on this
            // thread are posted to this thread's loop.
            UiContext.Install();
            _com = new RAINBOWCOMHANDLERLib.RainbowCommunicationClass();
            // The project's USB interface, with the device given by its serial parameter.
            _com.InterfaceType = "USB";
            _com.InterfaceParameter = "USB-100234";
            _com.Connect(false);
            return _com;
        }

        /// <summary>
        /// The device the communication talks to; tests read and change it under its Sync lock.
        /// </summary>
        private static ControllerStandIn.ControllerDevice Device => ControllerStandIn.ControllerDevice.Current;

        /// <summary>Pumps the message loop until the condition holds (events of the stand-in come through it).</summary>
        private static bool Pump(Func<bool> until, int milliseconds = 10000)
        {
            // The condition is checked before each round, so a condition that already holds
            // returns true at once without pumping.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until())
            {
                if (DateTime.Now > end)
                {
                    // False after the deadline (10 s by default) instead of throwing, so a caller
                    // can still clean up before asserting.
                    return false;
                }
                // Runs what was posted to this thread; the short sleep keeps the loop from
                // spinning at full speed.
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>Pump until the condition holds; fails with the log of the program when it does not.</summary>
        private void Wait(Func<bool> until)
        {
            // Like Pump, but a timeout fails the test with everything logged so far in the
            // message.
            if (!Pump(until))
            {
                lock (_log)
                {
                    Assert.True(false, "Timed out; log: " + string.Join(" | ", _log.Select(l => l.LogLevelValue + " " + l.Information)));
                }
            }
        }

        /// <summary>
        /// Goes up through the base types, because GetField on a derived type does not return
        /// private fields declared in its bases.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
            }
            // Thrown when no type in the chain declares the field.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Matched by name and parameter count; Single throws when two overloads have the same
            // count. Exceptions of the method arrive wrapped in a TargetInvocationException.
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(o, args);
        }

        /// <summary>A menu or button handler, as a click calls it.</summary>
        private static void Click(object o, string handler, object sender = null)
        {
            // Without a sender the control itself is passed, as most of the handlers take.
            Call(o, handler, sender ?? o, EventArgs.Empty);
        }

        private static string[] Rows(ListView lv, int column)
        {
            // Column 0 is the item's own text and the others are subitems; a row with fewer
            // subitems gives null there.
            return lv.Items.Cast<ListViewItem>().Select(i => column < i.SubItems.Count ? i.SubItems[column].Text : null).ToArray();
        }

        /// <summary>
        /// Answers the modal boxes the panel shows while the returned timer runs (a user pressing
        /// the given button).
        /// </summary>
        private static Timer Answer(DialogResult result)
        {
            // A WinForms timer ticks only while a message loop runs on this thread, including the
            // loop of a modal box, so it can answer a box that blocks the handler that opened it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Copied first, since setting DialogResult closes a form and changes OpenForms
                // while it is enumerated.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    open.DialogResult = result;
                }
            };
            timer.Start();
            // Disposing the timer, as the using blocks do, stops the answers.
            return timer;
        }

        /// <summary>Shows the panel in a form, as the main window docks it (its tabs and lists become visible).</summary>
        private static Form Host(Control panel)
        {
            // Installed before the form and its controls get their handles, so the panel's posts
            // reach this thread.
            UiContext.Install();
            // Large enough that the docked panel lays out its tabs and lists.
            var form = new Form { Size = new System.Drawing.Size(1000, 700) };
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            // Lets the panel's Load and first layout run before the test goes on.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The project's cache files of a controller read before (object types, their members and
        /// the objects' data, from the stand-in's device), loaded by the program's CacheFiles as the
        /// browser loads them offline.
        /// </summary>
        private RainbowComponents.CacheFiles Cache()
        {
            // The cache files are built from the device's types and objects, so offline panels see
            // what an online read would bring.
            string cache = Path.Combine(_dir, "Cache");
            var device = Device;
            // A zero-filled 20-byte name with at most 19 characters: a 25-character name keeps its
            // first 19, and the last byte stays zero.
            Func<string, byte[]> name20 = n =>
            {
                var b = new byte[20];
                Encoding.ASCII.GetBytes(n.Length > 19 ? n.Substring(0, 19) : n).CopyTo(b, 0);
                return b;
            };
            // One entry per type: id, name, member count, and 1 for a group type; "V11.02" is the
            // version the files carry.
            new Objects.ObjectTypeInformation(device.Types.Values.Select(t => new Objects.MemberInformation(t.Id, name20(t.Name), (ushort)t.Members.Count, t.IsGroup ? 1 : 0)).ToList(), null, "V11.02", null)
                .WriteFile(Path.Combine(cache, "ObjTypeInfo.bin"));
            // One entry per member of each type, with the program's data type, 1 for static
            // members, the change-of-value type and the access.
            new Objects.ObjectTypeDescription(device.Types.Values.SelectMany(t => t.Members.Select(m => new Objects.MemberDescription(t.Id, m.Id, name20(m.Name), ControllerStandIn.ControllerDevice.ProgramType(m.DataType), (ushort)(m.Static ? 1 : 0), (ushort)m.CovType, m.Access, 0))).ToList(), null, "V11.02", null)
                .WriteFile(Path.Combine(cache, "ObjTypeDesc.bin"));
            // One entry for each value of each object, keyed by the object's type, unique id and
            // member.
            var members = device.Objects.SelectMany(o => o.Values.Select(v => new Objects.MemberInstanceData(o.Type, o.UniqueId, v.Key, v.Value, 0, 0, 0, (ushort[])null, 0))).ToList();
            new Objects.ObjectInstanceData(members, null, "V11.02", null).WriteFile(Path.Combine(cache, "ObjInstData.bin"));
            // The same data also as the Def file, which other code reads from the Cache folder
            // even though the CacheFiles below is not given its name.
            new Objects.ObjectInstanceData(members, null, "V11.02", null).WriteFile(Path.Combine(cache, "ObjInstDataDef.bin"));

            var files = new RainbowComponents.CacheFiles
            {
                ObjectTypeInformationFile = Path.Combine(cache, "ObjTypeInfo.bin"),
                ObjectTypeDescriptionFile = Path.Combine(cache, "ObjTypeDesc.bin"),
                ObjectInstanceDataFile = Path.Combine(cache, "ObjInstData.bin"),
            };
            // The read ends asynchronously with ControlFinished, so Wait pumps until it has fired.
            bool done = false;
            files.ControlFinished += (s, e) => done = true;
            files.Read(false, true);
            Wait(() => done);
            return files;
        }

        #region Protocol

        [Fact]
        public void ProtocolShowsAndLogsOnlyTheLevelsItsFilterHolds()
        {
            // Six flags; the asserts below show the first turns the protocol on and off and the
            // fifth is Info, off here.
            _pm.ProjectFile.Protocol.Settings = "1,0,1,1,0,1";
            _pm.ProjectFile.Protocol.File = "Protocol.csv";
            using (var uc = new ProtocolControl())
            {
                // Loading applies the project's settings and file name to the panel.
                _pm.LoadProtocolControl(uc);
                var lv = Field<ListView>(uc, "lvMessages");
                uc.Print(new LogEventArgs(LogLevel.Info, string.Empty, "Test", "info entry"));
                uc.Print(new LogEventArgs(LogLevel.Debug, string.Empty, "Test", "debug entry"));
                uc.Print(new LogEventArgs(LogLevel.Warn, string.Empty, "Test", "warning entry"));
                // With these flags only the warning is shown; Info and Debug are filtered out
                // (column 2 holds the text).
                Assert.Equal(new[] { "warning entry" }, Rows(lv, 2));

                // The Filter menu's Info entry turns info on; the setting is saved with the project.
                Click(uc, "btnInfo_Click", Field<ToolStripMenuItem>(uc, "btnInfo"));
                // Printed after Info was turned on, so it is shown this time.
                uc.Print(new LogEventArgs(LogLevel.Info, string.Empty, "Test", "second info"));
                Assert.Equal(new[] { "warning entry", "second info" }, Rows(lv, 2));
                // Saving writes the panel's flags back: the fifth changes from 0 to 1, giving
                // "1,0,1,1,1,1".
                _pm.SaveProtocolControl(uc);
                Assert.Equal("1,0,1,1,1,1", _pm.ProjectFile.Protocol.Settings);
            }

            // Only what was shown went into the log file, which a new panel shows again.
            string[] lines = File.ReadAllLines(Path.Combine(_dir, "Cache", "Protocol.csv"), Encoding.Unicode);
            Assert.Equal(new[] { "warning entry", "second info" }, lines.Select(l => l.Split('\t')[3]));
            using (var uc = new ProtocolControl())
            {
                // A new panel loaded from the same project reads the file and shows its two
                // entries.
                _pm.LoadProtocolControl(uc);
                Assert.Equal(new[] { "warning entry", "second info" }, Rows(Field<ListView>(uc, "lvMessages"), 2));

                // Protocol off: nothing is shown or written.
                uc.DebugSettings = "0,1,1,1,1,1";
                uc.Print(new LogEventArgs(LogLevel.Warn, string.Empty, "Test", "not shown"));
                Assert.Equal(2, Field<ListView>(uc, "lvMessages").Items.Count);
            }
            // Still two lines, so the last print wrote nothing.
            Assert.Equal(2, File.ReadAllLines(Path.Combine(_dir, "Cache", "Protocol.csv"), Encoding.Unicode).Length);
        }

        [Fact]
        public void ProtocolShowsAnErrorInAMessageBoxOfTheWindowsOwnThread()
        {
            // All levels on, so the error is not filtered out before its box.
            _pm.ProjectFile.Protocol.Settings = "1,1,1,1,1,1";
            using (var uc = new ProtocolControl())
            using (Host(uc))
            {
                _pm.LoadProtocolControl(uc);
                // The box comes in this thread's message loop, the one modal window, and closes.
                string shown = null;
                // Looks for a modal form made on this thread (InvokeRequired false), takes its
                // caption and closes it; the timer disposes itself first so it answers only once.
                var timer = new System.Windows.Forms.Timer { Interval = 20 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                    if (box == null) return;
                    timer.Dispose();
                    shown = box.Text;
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                // The box's caption is the entry's source, "Mapping".
                uc.Print(new LogEventArgs(LogLevel.Error, string.Empty, "Mapping", "Cannot create mapping file"));
                // The box shows in this thread's loop, so the test must pump until the timer has
                // seen it.
                Wait(() => shown != null);
                Assert.Equal("Mapping", shown);
            }
        }

        #endregion

        #region Alarm

        [Fact]
        public void AlarmRegistersItsServersAndReadsTheControllersAlarmLists()
        {
            object com = Connect();
            RainbowComponents.CacheFiles cache = Cache();
            using (var uc = new AlarmControl())
            using (Host(uc))
            {
                // Loaded, given the cache, then started online, in the order the main window uses.
                _pm.LoadAlarmControl(uc);
                ProjectManagement.LoadAlarmCache(uc, cache);
                ProjectManagement.StartAlarmControl(uc, com, true);

                // Registering the checked server (Templates\Config.xml: server 1) brings the
                // device's alarm and its event into the viewer and its logging lists.
                var activeAlarm = Field<ListView>(uc, "lvActiveAlarm");
                var activeEvent = Field<ListView>(uc, "lvActiveEvent");
                var alarmLog = Field<ListView>(uc, "lvAlarmLogging");
                // Both lists are filled by events from the device, which arrive only while Wait
                // pumps.
                Wait(() => activeAlarm.Items.Count == 1 && activeEvent.Items.Count == 1);
                // Column 2 holds the object id and column 4 the alarm's text.
                Assert.Equal(new[] { "0x1001 0x00010002" }, Rows(activeAlarm, 2));
                Assert.Equal(new[] { "Supply air temperature too high" }, Rows(activeAlarm, 4));
                Assert.Equal(new[] { "Heating valve set by hand" }, Rows(activeEvent, 4));
                // The logging list holds the alarm's text and the registration's result.
                Assert.Contains("Supply air temperature too high", Rows(alarmLog, 5));
                Assert.Contains("Register succeeded.", Rows(alarmLog, 5));

                // The controller's lists are read when their tab is shown: the alarm list first.
                Field<TD.SandDock.TabControl>(uc, "tcEvents").SelectedPage = Field<TD.SandDock.TabPage>(uc, "tabTarget");
                var tcTarget = Field<TD.SandDock.TabControl>(uc, "tcTarget");
                var alarmList = Field<ListView>(uc, "lvAlarmList");
                Wait(() => alarmList.Items.Count == 1);
                Assert.Equal(new[] { "+" }, Rows(alarmList, 0));
                Assert.Equal(new[] { "High limit supply air" }, Rows(alarmList, 5));
                // The entry's group is the member the alarm is on.
                Assert.Equal(new[] { "0x1001 0x00010002 0x0100" }, Rows(alarmList, 2));
                // Compared with the current culture's general format, so the test passes under any
                // culture.
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9).ToString("G", CultureInfo.CurrentCulture), Rows(alarmList, 1)[0]);

                var history = Field<ListView>(uc, "lvAlarmHistory");
                // Each further list is read when its own tab is selected.
                tcTarget.SelectedPage = Field<TD.SandDock.TabPage>(uc, "tabAlarmHistory");
                Wait(() => history.Items.Count == 2);
                // The history shows two entries, in the order the device returns them.
                Assert.Equal(new[] { "-", "+" }, Rows(history, 0));
                Assert.Equal(new[] { "Fan fault", "High limit supply air" }, Rows(history, 5));

                var events = Field<ListView>(uc, "lvEventHistory");
                tcTarget.SelectedPage = Field<TD.SandDock.TabPage>(uc, "tabEventHistory");
                Wait(() => events.Items.Count == 1);
                Assert.Equal(new[] { "Heating valve manual" }, Rows(events, 5));

                var snap = Field<ListView>(uc, "lvAlarmSnap");
                tcTarget.SelectedPage = Field<TD.SandDock.TabPage>(uc, "tabSnapshot");
                Wait(() => snap.Items.Count == 5);
                // The snapshot's entries are grouped, with the object's name as the group header.
                Assert.Equal("Supply air temperature", snap.Groups[0].Header);
                Assert.Equal("0x1001 0x00010002 0x0100", Rows(snap, 1)[2]);

                // Stop unregisters; the logging lists go to the cache files on save.
                ProjectManagement.StopAlarmControl(uc);
                // Stop unregisters in the background; saving before bgwRegister ends could miss
                // the final log entries.
                Wait(() => !Field<System.ComponentModel.BackgroundWorker>(uc, "bgwRegister").IsBusy);
                _pm.SaveAlarmControl(uc);
            }
            // The logging list written to a Unicode, tab-separated file with a header row.
            string[] lines = File.ReadAllLines(Path.Combine(_dir, "Cache", "AlarmLog.csv"), Encoding.Unicode);
            Assert.Equal("Msg\tSrv\tTime\tObject\tValue\tText", lines[0]);
            // A line for the alarm, with "+" and server 1 first and the alarm's text last.
            Assert.Contains(lines, l => l.StartsWith("+\t1\t", StringComparison.Ordinal) && l.EndsWith("\tSupply air temperature too high", StringComparison.Ordinal));

            // A new panel shows the logged alarms again from the file.
            using (var uc = new AlarmControl())
            {
                _pm.LoadAlarmControl(uc);
                // One row per line after the header.
                Assert.Equal(lines.Length - 1, Field<ListView>(uc, "lvAlarmLogging").Items.Count);
            }
        }

        [Fact]
        public void AlarmSettingsAreSavedEachToItsOwnProjectValue()
        {
            using (var uc = new AlarmControl())
            {
                _pm.LoadAlarmControl(uc);
                // Three values of different kinds, each to be saved to its own project field.
                uc.EnableViewer = true;
                uc.EnableTarget = false;
                uc.Server = "2,3";
                _pm.SaveAlarmControl(uc);
            }
            // Each value landed in its own field, none mixed up with another.
            Assert.True(_pm.ProjectFile.Alarm.ViewerEnabled);
            Assert.False(_pm.ProjectFile.Alarm.TargetEnabled);
            Assert.Equal("2,3", _pm.ProjectFile.Alarm.Server);
            using (var uc = new AlarmControl())
            {
                // A new panel loaded from the project shows the saved values again.
                _pm.LoadAlarmControl(uc);
                Assert.True(uc.EnableViewer);
                Assert.False(uc.EnableTarget);
                Assert.Equal("2,3", uc.Server);
            }
        }

        #endregion

        #region Loader

        /// <summary>The loader as the main window has it: its lists from the template, started online, loads allowed.</summary>
        private LoaderControl Loader(object com, out Form form, params string[] application)
        {
            // Init builds the panel's lists before the project's application entries are loaded
            // into them.
            var uc = new LoaderControl();
            uc.Init();
            // Each load the panel asks about is allowed.
            uc.BeginLoad += (s, e) => e.Result = true;
            // Entries of checked flag, description, file name and type, split by '|'; a 0 flag
            // leaves the entry unchecked.
            _pm.ProjectFile.Loader.Application = application;
            _pm.LoadLoaderControl(uc);
            form = Host(uc);
            ProjectManagement.StartLoaderControl(uc, com, true, 0);
            // The binary files' tab is the one the tests load from.
            Field<TD.SandDock.TabControl>(uc, "tabTarget").SelectedPage = Field<TD.SandDock.TabPage>(uc, "tabAppBIN");
            return uc;
        }

        [Fact]
        public void LoaderLoadsTheCheckedFilesIntoTheControllerAndReportsTheEnd()
        {
            object com = Connect();
            string output = Path.Combine(_dir, "Output");
            // Files the checked entries name, in the Output folder.
            File.WriteAllText(Path.Combine(output, "Application.bin"), "application");
            File.WriteAllText(Path.Combine(output, "HMI.bin"), "hmi");
            File.WriteAllText(Path.Combine(output, "Web.zip"), "web pages");
            Form form;
            // The third entry is unchecked and its file does not exist.
            using (var uc = Loader(com, out form, "1|Application|Application.bin|BIN", "1|HMI|HMI.bin|BIN", "0|Object handler|OBH.bin|BIN", "1|Web pages|Web.zip|BIN"))
            using (form)
            {
                int finished = 0;
                uc.LoadFinished += (s, e) => finished++;
                Click(uc, "btnLoad_Click");
                // LoadFinished is raised once when the whole load has ended, and it comes through
                // the message loop.
                Wait(() => finished == 1);

                // Application and HMI go in one load, then the file under its name on the device.
                var list = Field<ListView>(uc, "listLoadBIN");
                // The unchecked entry gets no status text (column 3); the other three report
                // success.
                Assert.Equal(new[] { "Load succeeded.", "Load succeeded.", string.Empty, "Load succeeded." }, Rows(list, 3));
                Assert.Contains("Loading finished.", Logged(LogLevel.Info));
                // The device's files are read under its lock.
                lock (Device.Sync)
                {
                    // The application goes in as kind MSR, the HMI as kind HMI, and the web pages
                    // as a file under their own name.
                    Assert.Equal("application", Encoding.ASCII.GetString(Device.Files.Single(f => f.Kind == "MSR").Content));
                    Assert.Equal("hmi", Encoding.ASCII.GetString(Device.Files.Single(f => f.Kind == "HMI").Content));
                    Assert.Equal("web pages", Encoding.ASCII.GetString(Device.Files.Single(f => f.Kind == "FILE" && f.Name == "Web.zip").Content));
                }
                // Enabled again once the load has ended.
                Assert.True(Field<Button>(uc, "btnLoadBIN").Enabled);
                ProjectManagement.StopLoaderControl(uc);
            }
        }

        [Fact]
        public void LoaderStopCancelsARunningLoadAndReturns()
        {
            object com = Connect();
            File.WriteAllText(Path.Combine(_dir, "Output", "Application.bin"), "application");
            Form form;
            using (var uc = Loader(com, out form, "1|Application|Application.bin|BIN"))
            using (form)
            {
                int finished = 0;
                uc.LoadFinished += (s, e) => finished++;
                // The load runs after the click returns, so Stop is called while it is still
                // running.
                Click(uc, "btnLoad_Click");
                // The load runs after the call; Stop cancels it and waits for its end.
                ProjectManagement.StopLoaderControl(uc);
                // Stop cancels the load and returns only after its end, and LoadFinished has been
                // raised once by then.
                Assert.Equal(1, finished);
                // The cancelled load is logged as an error for 'ALL'.
                Assert.Contains(Logged(LogLevel.Error), l => l.StartsWith("Unable to load file 'ALL'.", StringComparison.Ordinal));
                lock (Device.Sync)
                {
                    // The cancelled file never reached the device.
                    Assert.DoesNotContain(Device.Files, f => f.Name == "Application.bin");
                }
            }
        }

        #endregion

        #region Trend

        [Fact]
        public void TrendShowsAndRecordsTheControllersValuesThroughCovAndExportsThem()
        {
            object com = Connect();
            RainbowComponents.CacheFiles cache = Cache();
            string export = Path.Combine(_dir, "Export");
            Directory.CreateDirectory(export);
            using (var uc = new TrendControl())
            using (Host(uc))
            {
                // Loaded, given the cache and started online, as the main window does.
                _pm.LoadTrendControl(uc);
                _pm.LoadTrendFromCache(uc, cache);
                ProjectManagement.StartTrendControl(uc, com, true);

                // A member dragged from the browser and dropped on the data points goes into a new
                // profile and is registered for change of value: the chart shows the controller's value.
                var dragged = RainbowComponents.ObjectBrowserControl.DragData(new ObjectId(0x1001, 0x00010001u, 0x0100));
                // The drop handler is called directly, as a drop from the browser would.
                Call(uc, "lvDataPoints_DragDrop", uc, new DragEventArgs(dragged, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // The new profile gets its own database file in the Input folder.
                Assert.True(File.Exists(Path.Combine(_dir, "Input", "TrendConfig00.sdf")));
                // Column 1 begins with the dropped object's id: "0x1001 0x00010001" is 6 + 1 + 10
                // = 17 characters.
                Assert.Equal(new[] { "0x1001 0x00010001" }, Rows(Field<ListView>(uc, "lvDataPoints"), 1).Select(t => t.Substring(0, 17)));
                // Force read each 30 s, kept in the profile.
                Field<TextBox>(uc, "txtForceUpdateEach").Text = "30";
                // A forced read every 30 s, kept with the profile and checked again at the end.
                Field<CheckBox>(uc, "chkForceUpdateEach").Checked = true;
                // The Y scale's interpolation, picked from its list: Step is kept and shown.
                var scales = Field<ListViewEx.ListViewEx>(uc, "lvYScales");
                var styles = Field<ComboBox>(uc, "_cbxEditing");
                int column = Field<ColumnHeader>(uc, "colYScaleInterpolStyle").Index;
                // A click on the interpolation cell opens the shared combo box with its choices.
                Call(uc, "lvYScales_SubItemClicked", scales, new ListViewEx.SubItemEventArgs(scales.Items[0], column));
                Assert.Equal(new[] { "Linear", "Step" }, styles.Items.Cast<string>());
                styles.SelectedIndex = 1;
                // EndEditing with true takes the chosen entry into the cell.
                Call(scales, "EndEditing", true);
                Assert.Equal("Step", Rows(scales, column)[0]);
                var viewer = Field<UserControl>(uc, "_viewer");
                var chart = Field<AxTrView20Lib.AxTrend>(viewer, "axTrend");
                double x0 = 0, x1 = 0, y0 = 0, y1 = 0;
                // Curve 0's upper value reaches 12.5 only once the device's value has come in.
                Wait(() => chart.GetDataRange(0, ref x0, ref x1, ref y0, ref y1) && y1 == 12.5);

                // Record, and start trending again after the controller's value changed: the new
                // value comes by change of value and goes into the profile's database.
                Click(viewer, "RecordOnlineData_Click");
                Click(viewer, "StartStopUpdateTrend_Click");
                lock (Device.Sync)
                {
                    // The device reports Ok for the write of the new value.
                    Assert.Equal(ControllerStandIn.DeviceState.Ok, Device.Write("0x1001 0x00010001", ObjectId.MemberPresentValue, 14.25f, 4));
                }
                // Trending started again: the changed value arrives by change of value and is
                // recorded.
                Click(viewer, "StartStopUpdateTrend_Click");
                Wait(() => chart.GetDataRange(0, ref x0, ref x1, ref y0, ref y1) && y1 == 14.25);

                // The recorded values, exported in the English format (one file per datapoint).
                object db = viewer.GetType().GetProperty("DbConnection").GetValue(viewer);
                // Format 0, the English one, with the profile's open database.
                Call(Field<object>(viewer, "_data"), "ExportFileTimeStamp", export, 0, 2, db);
                // One datapoint, so exactly one file is written.
                string[] lines = File.ReadAllLines(Directory.GetFiles(export, "*.csv").Single());
                // The first line holds the member's id, then its quoted name.
                Assert.StartsWith("0x1001 0x00010001 0x0100,\"", lines[0]);
                // Only rows whose fourth field is "1"; the value is in the fifth.
                string[] values = lines.Skip(1).Select(l => l.Split(',')).Where(f => f[3] == "1").Select(f => f[4]).ToArray();
                Assert.Contains("14.25", values);
                Assert.Equal("129", lines[1].Split(',')[4]);

                // A new profile without forced read (interval 0) trends too: the member dropped on
                // it is listed, and loaded again after the 30 s profile (its forced-read timer on at
                // 30 s) it shows the controller's value.
                var profiles = Field<ComboBox>(uc, "cbxProfiles");
                var timer = Field<Timer>(uc, "timerForceUpdate");
                // Yes answers the box that the New button shows.
                using (Answer(DialogResult.Yes))
                {
                    Click(uc, "btnNew_Click");
                }
                // Interval 0: the new profile has no forced read.
                Field<TextBox>(uc, "txtForceUpdateEach").Text = "0";
                Call(uc, "lvDataPoints_DragDrop", uc, new DragEventArgs(dragged, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // The dropped member is listed in the new profile.
                Assert.Single(Field<ListView>(uc, "lvDataPoints").Items.Cast<object>());
                foreach (int index in new[] { 0, 1 })
                {
                    profiles.SelectedIndex = index;
                    using (Answer(DialogResult.No))
                    {
                        // Switching profiles shows a box, which is answered No here.
                        Click(uc, "cbxTrendProfiles_SelectionChangeCommitted", profiles);
                    }
                    // Only profile 0, the 30 s one, has the forced-read timer running at 30 s,
                    // that is 30000 ms.
                    Assert.Equal(index == 0, timer.Enabled && timer.Interval == 30000);
                }
                // Back in the first profile the chart shows the controller's value again.
                Wait(() => chart.GetDataRange(0, ref x0, ref x1, ref y0, ref y1) && y1 == 14.25);

                ProjectManagement.StopTrendControl(uc);
            }

            // The profiles are kept: a new panel lists them with their datapoint. The profile
            // without forced read disables the box; switched back to the 30 s profile, the box is
            // enabled and checked again.
            using (var uc = new TrendControl())
            {
                _pm.LoadTrendControl(uc);
                _pm.LoadTrendFromCache(uc, cache);
                // Started offline: the profiles are read from the project alone.
                ProjectManagement.StartTrendControl(uc, null, false);
                var profiles = Field<ComboBox>(uc, "cbxProfiles");
                var force = Field<CheckBox>(uc, "chkForceUpdateEach");
                // Both profiles were saved with the project.
                Assert.Equal(2, profiles.Items.Count);
                // Profile 1 first, then 0, so the check sees the box turned back on after the
                // profile without forced read.
                foreach (int index in new[] { 1, 0 })
                {
                    profiles.SelectedIndex = index;
                    using (Answer(DialogResult.No))
                    {
                        Click(uc, "cbxTrendProfiles_SelectionChangeCommitted", profiles);
                    }
                    Assert.Single(Field<ListView>(uc, "lvDataPoints").Items.Cast<object>());
                    // Enabled and checked only in the 30 s profile.
                    Assert.Equal(index == 0, force.Enabled && force.Checked);
                }
                ProjectManagement.StopTrendControl(uc);
            }
        }

        [Fact]
        public void TrendProfileFileMakesOnlyTheTypesOfTheConfigurations()
        {
            // A profile file as the configurations serialize themselves is read.
            var config = new TrendConfiguration();
            // One curve with a data point and a Y scale, set by reflection on the configuration.
            typeof(TrendConfiguration).GetProperty("Curves").SetValue(config, new[] { new TrendCurveData(null) { YdataPoint = new DataPoint(null), Yscale = new TrendYScale() } });
            string file = Path.Combine(_dir, "Input", "TrendCurveProfile.xml");
            using (var fs = File.Create(file))
            {
                // Serialized as an array of configurations, the shape the reader takes in.
                new System.Runtime.Serialization.Formatters.Soap.SoapFormatter().Serialize(fs, new[] { config });
            }
            // The file is read back with its single curve.
            Assert.Single(TrendConfiguration.ReadTrendConfigurations(file)[0].Curves);

            // A file holding another type is refused, as are an archive file and the cache settings
            // of an imported zip holding one; the cache settings that the export writes are read.
            using (var fs = File.Create(file))
            {
                // Serialized a different type, which the reader must refuse.
                new System.Runtime.Serialization.Formatters.Soap.SoapFormatter().Serialize(fs, new Uri("http://localhost/"));
            }
            // Refused with a SerializationException instead of making the type.
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => TrendConfiguration.ReadTrendConfigurations(file));
            var stream = new MemoryStream();
            // A binary-formatted Uri written over the file.
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new Uri("http://localhost/"));
            File.WriteAllBytes(file, stream.ToArray());
            Assembly program = typeof(ProjectManagement).Assembly;
            // The archive reader, reached by reflection, so its exception comes wrapped in a
            // TargetInvocationException.
            var archive = Assert.Throws<TargetInvocationException>(() => program.GetType("QuanoZa.ArchiveConfiguration").GetMethod("ReadConfigFromFile").Invoke(null, new object[] { file }));
            Assert.IsType<System.Runtime.Serialization.SerializationException>(archive.InnerException);
            Type serializer = program.GetType("QuanoZa.Utils.BinarySerializer");
            // The settings reader made generic over MemoryStream and given the Uri's stream.
            MethodInfo read = serializer.GetMethod("DeserializeFromStream").MakeGenericMethod(typeof(MemoryStream));
            var settings = Assert.Throws<TargetInvocationException>(() => read.Invoke(null, new object[] { stream }));
            // Refused as well, with a SerializationException inside the wrapper.
            Assert.IsType<System.Runtime.Serialization.SerializationException>(settings.InnerException);
            object written = serializer.GetMethod("SerializeToStream").Invoke(null, new object[] { new ProjectFile.cParamUpAndDown() });
            // What the settings writer produced is read back as its own type.
            Assert.IsType<ProjectFile.cParamUpAndDown>(read.Invoke(null, new[] { written }));
        }

        #endregion

        #region Archive

        /// <summary>The archive window as the main window loads and starts it.</summary>
        private ArchiveControl Archive(RainbowComponents.CacheFiles cache, out Form form)
        {
            // The form is shown before loading, so the panel has its handles when its loads run.
            var uc = new ArchiveControl();
            form = Host(uc);
            _pm.LoadArchiveControl(uc);
            _pm.LoadArchiveFromCache(uc, cache);
            // Online only when a test connected before.
            ProjectManagement.StartArchiveControl(uc, _com, _com != null);
            return uc;
        }

        /// <summary>
        /// The job on the archive window connected to the stand-in, over its controller's cache;
        /// the window stopped after it, as the main window stops it.
        /// </summary>
        private void OnlineArchive(Action<ArchiveControl> job)
        {
            // Sets _com, which Archive then passes to the panel.
            Connect();
            Form form;
            using (var uc = Archive(Cache(), out form))
            using (form)
            {
                job(uc);
                ProjectManagement.StopArchiveControl(uc);
            }
        }

        /// <summary>The archive panel's Download button, until the read has ended.</summary>
        private void Download(UserControl panel)
        {
            Click(panel, "tsbTargetDownloadConfig_Click");
            // The button is enabled again when the read has ended.
            Wait(() => Field<ToolStripButton>(panel, "tsbTargetDownloadConfig").Enabled);
        }

        [Fact]
        public void ArchiveProfilesKeepTheirDatapointsAndValuesInTheProfileDatabase()
        {
            RainbowComponents.CacheFiles cache = Cache();
            string folder = Path.Combine(_dir, "Exchange");
            Directory.CreateDirectory(folder);
            // Values of a datapoint as the export writes them (and a storage card holds them).
            string csv = Path.Combine(folder, "Supply.csv");
            // A header of id, quoted name, a number and a unit, then rows of time, OLE date,
            // index, 1 and value; 2024-05-06 is day 45418, and 8:00 is one third of it.
            File.WriteAllLines(csv, new[]
            {
                "0x1001 0x00010002 0x0001,\"Supply air temperature\",2,°C",
                "2024-05-06 08:00:00.000,45418.3333333333,1,1,20.5",
                "2024-05-06 08:15:00.000,45418.34375,2,1,21.25",
            });
            Form form;
            using (var uc = Archive(cache, out form))
            using (form)
            {
                var single = Field<UserControl>(uc, "_single");
                // A new profile, a member dropped into it, and values imported from a folder.
                Click(single, "btnNew_Click");
                Assert.True((bool)Call(single, "AddDatapointToProject", new ObjectId("0x1001 0x00010001 0x0001")));
                // CheckProfile gives the configuration that the import writes into.
                object config = Call(single, "CheckProfile");
                // The file's datapoint is not yet in the profile; importing adds it with its
                // values.
                Call(single, "ImportFile", config, csv);
                // Refreshes the list, which now shows both datapoints.
                Call(single, "UpdateProfileDatapoint");
                var profile = Field<ListView>(single, "lvProfile");
                Assert.Equal(2, profile.Items.Count);
                Assert.True(File.Exists(Path.Combine(_dir, "Input", "ArchiveConfig00.sdf")));

                // The checked datapoints' values exported (English format), as the import read them.
                foreach (ListViewItem item in profile.Items)
                {
                    // Only checked datapoints are exported.
                    item.Checked = true;
                }
                string export = Path.Combine(_dir, "Export");
                Directory.CreateDirectory(export);
                object db = single.GetType().GetProperty("DbConnection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(single);
                // Format 0 (English); each file is named after its datapoint's name.
                Call(Field<object>(single, "_data"), "ExportFileTimeStamp", export, 0, db);
                string[] lines = File.ReadAllLines(Path.Combine(export, "Supply air temperature.csv"));
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("0x1001 0x00010002 0x0001,\"Supply air temperature\",2,", lines[0]);
                // The last three fields of each row, as the import read them; the time fields are
                // left out.
                Assert.Equal(new[] { "1,1,20.5", "2,1,21.25" }, lines.Skip(1).Select(l => string.Join(",", l.Split(',').Skip(2))));

                // The German format: semicolons and decimal commas.
                Call(Field<object>(single, "_data"), "ExportFileTimeStamp", export, 1, db);
                Assert.EndsWith(";2;1;21,25", File.ReadAllLines(Path.Combine(export, "Supply air temperature.csv"))[2]);
                // Saved, then stopped, as the main window does.
                _pm.SaveArchiveControl(uc);
                ProjectManagement.StopArchiveControl(uc);
            }

            // The profile database keeps both datapoints for the next start.
            using (var uc = Archive(cache, out form))
            using (form)
            {
                var single = Field<UserControl>(uc, "_single");
                // The next start reads the profile and both datapoints from its database.
                Assert.Single(Field<ComboBox>(single, "cbxProfile").Items.Cast<object>());
                Assert.Equal(2, Field<ListView>(single, "lvProfile").Items.Count);

                // The viewer tab, when shown, charts the checked datapoints' stored values (curve 1:
                // the second).
                Field<TD.SandDock.DockControl>(single, "tdViewer").Activate();
                var chart = Field<AxTrView20Lib.AxTrend>(Field<UserControl>(single, "_viewer"), "axViewer");
                double x0 = 0, x1 = 0, y0 = 0, y1 = 0;
                // Curve 1 is the second datapoint; its values run from 20.5 to 21.25.
                Assert.True(chart.GetDataRange((TrView20Lib.enumCurveNumber)1, ref x0, ref x1, ref y0, ref y1));
                Assert.Equal(new[] { 20.5, 21.25 }, new[] { y0, y1 });
                ProjectManagement.StopArchiveControl(uc);
            }
        }

        [Fact]
        public void ArchiveImportEndsWhenTheProfileNoLongerHoldsAFilesDatapoint()
        {
            RainbowComponents.CacheFiles cache = Cache();
            Form form;
            using (var uc = Archive(cache, out form))
            using (form)
            {
                // The New button makes the profile that the import below names "Configuration0".
                Click(Field<UserControl>(uc, "_single"), "btnNew_Click");
                ProjectManagement.StopArchiveControl(uc);
            }

            // An archive file left for the profile "Configuration0" by an earlier import, with the
            // values of a datapoint the profile does not hold.
            Assembly program = typeof(ProjectManagement).Assembly;
            // The archive types are built by reflection: a value, a datapoint holding it, and a
            // configuration holding the datapoint.
            object value = Activator.CreateInstance(program.GetType("QuanoZa.DatapointValue"));
            value.GetType().GetProperty("Value").SetValue(value, 20.5);
            Array values = Array.CreateInstance(value.GetType(), 1);
            values.SetValue(value, 0);
            // A datapoint that the profile does not hold.
            object dp = Activator.CreateInstance(program.GetType("QuanoZa.ArchiveDatapoint"), new ObjectId("0x1001 0x00010002 0x0100"));
            dp.GetType().GetProperty("Values").SetValue(dp, values);
            Array dps = Array.CreateInstance(dp.GetType(), 1);
            dps.SetValue(dp, 0);
            object config = Activator.CreateInstance(program.GetType("QuanoZa.ArchiveConfiguration"));
            config.GetType().GetProperty("Name").SetValue(config, "Configuration0");
            config.GetType().GetProperty("Datapoints").SetValue(config, dps);
            string input = Path.Combine(_dir, "Input");
            // Written into the Input folder, under the file name the import list gives.
            Call(config, "SaveConfigToFile", input);
            // The import list names the profile, its archive file and its database.
            File.WriteAllText(Path.Combine(input, "ArchiveImport.xml"),
                "<import><item><name>Configuration0</name><file>ArchiveConfiguration0.bin</file><db>ArchiveConfig00.sdf</db></item></import>");

            // The next start imports the file and ends; the values without a datapoint are dropped.
            using (var uc = Archive(cache, out form))
            using (form)
            {
                // Pump and not Wait, so the panel is stopped even when the import does not end
                // before the assert.
                bool ended = Pump(() => !Field<System.ComponentModel.BackgroundWorker>(uc, "bgwImport").IsBusy);
                ProjectManagement.StopArchiveControl(uc);
                Assert.True(ended);
            }
            // After the import both the archive file and the list are removed.
            Assert.False(File.Exists(Path.Combine(input, "ArchiveConfiguration0.bin")));
            Assert.False(File.Exists(Path.Combine(input, "ArchiveImport.xml")));
        }

        [Fact]
        public void ArchiveUploadsTheCheckedDatapointsAndTrendsToTheController()
        {
            OnlineArchive(uc =>
            {
                // Single archive: the checked datapoint is registered, and the controller's list
                // then shows it beside the one it had.
                var single = Field<UserControl>(uc, "_single");
                // A new profile with one datapoint, checked, then uploaded.
                Click(single, "btnNew_Click");
                Call(single, "AddDatapointToProject", new ObjectId("0x1001 0x00010002 0x0100"));
                Call(single, "UpdateProfileDatapoint");
                Field<ListView>(single, "lvProfile").Items[0].Checked = true;
                Click(single, "tsbProfileUploadConfig_Click");
                lock (Device.Sync)
                {
                    // The device holds a single trend on the object, with the member as its
                    // source.
                    Assert.Contains(Device.Trends, t => t.Single && t.ObjectId == "0x1001 0x00010002" && t.Sources[0].Value == ObjectId.MemberPresentValue);
                }
                var target = Field<ListView>(single, "lvTarget");
                // The controller's list is read back after the upload, sorted since its order is
                // not fixed.
                Assert.Equal(new[] { "0x1001 0x00010001", "0x1001 0x00010002" }, Rows(target, 2).OrderBy(x => x));

                // Multiple archive: a profile trend of two members goes into the controller's free
                // trend object, which then records them.
                var multiple = Field<UserControl>(uc, "_multiple");
                Click(multiple, "btnNew_Click");
                // Without a trend item, the member goes into a new trend in the profile.
                Call(multiple, "AddDatapointToProject", null, new ObjectId("0x1001 0x00010001 0x0100"));
                Call(multiple, "UpdateProfileTrend", 0, 0);
                var profile = Field<ListView>(multiple, "lvProfile");
                // The trend row is the item whose tag is an ArchiveMultipleTrend.
                ListViewItem trend = profile.Items.Cast<ListViewItem>().Single(i => i.Tag != null && i.Tag.GetType().Name == "ArchiveMultipleTrend");
                // The second member is added to that same trend.
                Call(multiple, "AddDatapointToProject", trend, new ObjectId("0x1002 0x00010003 0x0100"));
                Call(multiple, "UpdateProfileTrend", 0, 0);
                Assert.Equal(2, profile.Items.Count);
                // The handler reads the button's Checked state, so it is set before the click.
                Field<ToolStripButton>(multiple, "tsbProfileCheckAll").Checked = true;
                Click(multiple, "tsbProfileCheckAll_Click");
                Click(multiple, "tsbProfileUploadConfig_Click");
                lock (Device.Sync)
                {
                    // The trend went into the device's trend object 0x1004 0x00020002.
                    var slot = Device.Trends.Single(t => t.ObjectId == "0x1004 0x00020002");
                    // The trend object now records, and its sources are both members, 256 being
                    // member 0x0100 in decimal.
                    Assert.Equal(1, slot.State);
                    Assert.Equal(new[] { "0x1001 0x00010001:256", "0x1002 0x00010003:256" }, slot.Sources.Select(x => x.Key + ":" + x.Value));
                }
                // The list shows the single trends first, then the trend object's two sources.
                Assert.Equal(new[] { "0x1001 0x00010001", "0x1001 0x00010002", "0x1001 0x00010001", "0x1002 0x00010003" },
                    Rows(Field<ListView>(multiple, "lvTarget"), 2));
            });
            // No error was logged during either upload.
            Assert.DoesNotContain(Logged(LogLevel.Error), l => true);
        }

        [Fact]
        public void ArchiveDownloadStoresTheControllersValuesAndEnds()
        {
            OnlineArchive(uc =>
            {
                var single = Field<UserControl>(uc, "_single");
                Click(single, "btnNew_Click");
                var target = Field<ListView>(single, "lvTarget");
                // The controller's datapoint 0x1001 0x00010001 is checked for reading.
                target.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "0x1001 0x00010001").Checked = true;
                Download(single);
                // The read logs its end.
                Assert.Contains(Logged(LogLevel.Info), l => l.StartsWith("Reading of values for datapoint", StringComparison.Ordinal) && l.Contains("finished"));
                // No datapoint is still being read after the download.
                Assert.Null(Field<object>(single, "_currentDatapointRead"));
                // The viewer charts the controller's values of the datapoint.
                foreach (ListViewItem item in Field<ListView>(single, "lvProfile").Items)
                {
                    item.Checked = true;
                }
                // The viewer charts the checked datapoints once its tab is shown.
                Field<TD.SandDock.DockControl>(single, "tdViewer").Activate();
                var chart = Field<AxTrView20Lib.AxTrend>(Field<UserControl>(single, "_viewer"), "axViewer");
                double x0 = 0, x1 = 0, y0 = 0, y1 = 0;
                Assert.True(chart.GetDataRange(0, ref x0, ref x1, ref y0, ref y1));
                // The device's values for the datapoint, from 11.8 to 12.1.
                Assert.Equal(new[] { 11.8, 12.1 }, new[] { y0, y1 });
            });
        }

        [Fact]
        public void ArchiveDownloadOfATrendObjectStoresItsValuesAndEnds()
        {
            OnlineArchive(uc =>
            {
                var multiple = Field<UserControl>(uc, "_multiple");
                Click(multiple, "btnNew_Click");
                // The controller's recording trend object checked.
                Field<ListView>(multiple, "lvTarget").Items.Cast<ListViewItem>()
                    .First(i => i.Tag != null && i.Tag.GetType().Name == "ArchiveMultipleTrend" && Equals(i.Tag.GetType().GetProperty("ObjectUniqueId").GetValue(i.Tag), 0x00020001u)).StateImageIndex = 1;
                Download(multiple);
                // The read logs its end, with no warnings or errors.
                Assert.Contains(Logged(LogLevel.Info), l => l.StartsWith("Reading of values for trend", StringComparison.Ordinal) && l.Contains("finished"));
                Assert.Empty(Logged(LogLevel.Warn).Concat(Logged(LogLevel.Error)));
                string export = Path.Combine(_dir, "Export");
                Directory.CreateDirectory(export);
                Field<ToolStripButton>(multiple, "tsbProfileCheckAll").Checked = true;
                // All profile items are checked, so the export writes them all.
                Click(multiple, "tsbProfileCheckAll_Click");
                object db = multiple.GetType().GetProperty("DbConnection", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(multiple);
                // Exported in the English format into one file for the trend.
                Call(Field<object>(multiple, "_data"), "ExportFileMultiple", export, 0, db);
                // Both recorded objects' values of each sample, as the controller recorded them.
                string last = File.ReadAllLines(Path.Combine(export, "Temperatures.csv")).Last();
                // The last sample, 08:20, is day 45418 plus 8.333/24 = 0.3472222; it holds both
                // recorded values, 12.3 and 21.
                Assert.StartsWith("2024-05-06 08:20:00.000,45418.3472222222,3,1,12.3,21,", last);
            });
        }

        #endregion

        #region Browse

        [Fact]
        public void BrowserShowsTheCachedObjectsAndItsParameterSets()
        {
            Cache();
            string cache = Path.Combine(_dir, "Cache");
            // A parameter set of the cache (as a download or the parameter panel leaves it), with
            // the supply air temperature changed.
            var set = new Objects.ObjectInstanceData(Path.Combine(cache, "ObjInstData.bin"), false);
            set.Get(new ObjectId("0x1001 0x00010002 0x0100")).Value = 23.5f;
            set.WriteFile(Path.Combine(cache, "ObjInstDataPar1.bin"));
            // Each set has a Def file beside it, as the cache data has.
            File.Copy(Path.Combine(cache, "ObjInstDataDef.bin"), Path.Combine(cache, "ObjInstDataPar1Def.bin"));
            // The project lists the set, so the browser shows it.
            _pm.ProjectFile.ParamDocBrowser = new[] { new ProjectFile.cParamUpAndDown { Description = "Commissioning", File = "ObjInstDataPar1", LoadType = ParameterUpAndDownloadVersion.Normal } };
            using (var uc = new BrowseControl())
            using (Host(uc))
            {
                _pm.LoadBrowseControl(uc);
                _pm.StartBrowseControl(uc, null, false);
                // The browser reads its cache in the background; Wait pumps until it has done so.
                Wait(() => uc.CacheFiles.ObjectInstanceData != null && !uc.CacheFiles.Loading);
                var tree = Field<TreeView>(Field<Control>(uc, "ucObjects"), "_tvObjects");
                Wait(() => tree.GetNodeCount(true) > 0);
                var nodes = new List<string>();
                Action<TreeNodeCollection> walk = null;
                // Declared first as null, so the lambda can call itself for the child nodes.
                walk = c => { foreach (TreeNode n in c) { nodes.Add(n.Text); walk(n.Nodes); } };
                walk(tree.Nodes);
                Assert.Contains(nodes, n => n.Contains("Outside temperature"));
                // The cache's own value, not the parameter set's.
                Assert.Equal(21.0f, uc.CacheFiles.ObjectInstanceData.Get(new ObjectId("0x1001 0x00010002 0x0100")).Value);

                // Choosing the parameter set shows its data.
                var files = Field<ListView>(uc, "lvFile");
                // The entries after the first are the project's parameter sets.
                Assert.Equal(new[] { "Commissioning" }, files.Items.Cast<ListViewItem>().Skip(1).Select(i => i.Text));
                files.Items[1].Selected = true;
                // Selecting the set loads its data; Equals since Value is an object.
                Wait(() => !uc.CacheFiles.Loading && Equals(uc.CacheFiles.ObjectInstanceData.Get(new ObjectId("0x1001 0x00010002 0x0100")).Value, 23.5f));

                // Deleting the set removes its files and its entry.
                using (Answer(DialogResult.Yes))
                {
                    Click(uc, "btnDelete_Click");
                }
                Assert.False(File.Exists(Path.Combine(cache, "ObjInstDataPar1.bin")));
                Assert.False(File.Exists(Path.Combine(cache, "ObjInstDataPar1Def.bin")));
                Assert.Single(files.Items.Cast<ListViewItem>());
                _pm.SaveBrowseControl(uc);
                // Saving removes the set from the project too.
                Assert.Empty(_pm.ProjectFile.ParamDocBrowser);
                _pm.StopBrowseControl(uc);
            }
        }

        [Fact]
        public void BrowserReadsTheControllersObjectsOnlineIntoItsCacheFiles()
        {
            object com = Connect();
            string cache = Path.Combine(_dir, "Cache");
            using (var uc = new BrowseControl())
            using (Host(uc))
            {
                _pm.LoadBrowseControl(uc);
                _pm.StartBrowseControl(uc, com, true);
                // Read from the controller online, then loaded as a cache.
                Wait(() => uc.CacheFiles.ObjectInstanceData != null && !uc.CacheFiles.Loading);
                var tree = Field<TreeView>(Field<Control>(uc, "ucObjects"), "_tvObjects");
                Wait(() => tree.GetNodeCount(true) > 0);

                // Each object chosen shows its members with their data types.
                var nodes = new List<TreeNode>();
                Action<TreeNodeCollection> walk = null;
                walk = c => { foreach (TreeNode n in c) { nodes.Add(n); walk(n.Nodes); } };
                walk(tree.Nodes);
                var members = Field<ListView>(Field<Control>(uc, "ucObjects"), "_lvMembers");
                Func<string, string[]> types = id =>
                {
                    // Each object's node is found by its id tag and selected; the member list then
                    // shows its members.
                    tree.SelectedNode = nodes.Single(n => Equals(n.Tag, new ObjectId(id)));
                    // The member id and data type (column 3), joined by a space.
                    return members.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[3].Text).ToArray();
                };
                Assert.Equal(new[] { "0x0002 LONG", "0x0003 FLOAT", "0x0100 FLOAT", "0x1100 STR80", "0x8007 STR80" }, types("0x1001 0x00010001").OrderBy(t => t));
                Assert.Contains("0x0214 WORD", types("0x2209 0x00000001"));
                Assert.Contains("0x0202 ULONG", types("0x220A 0x00000001"));
                _pm.StopBrowseControl(uc);
            }

            // The cache files the browser loads offline: every object of the device once, the root
            // at depth 0 and the objects below it at depth 1, with their texts and values.
            var data = new Objects.ObjectInstanceData(Path.Combine(cache, "ObjInstData.bin"), false);
            // Every device object once, in the device's order.
            Assert.Equal(Device.Objects.Select(o => o.Type + "/" + o.UniqueId), data.List.Select(m => m.ObjectId.Type + "/" + m.ObjectId.UniqueId).Distinct());
            // One entry per member that has a value; an object without a type counts 0.
            Assert.Equal(Device.Objects.Sum(o => Device.TypeOf(o) == null ? 0 : Device.TypeOf(o).Members.Count(m => o.Values.ContainsKey(m.Id))), data.List.Count);
            // The root at depth 0, the objects below it at depth 1.
            Assert.Equal(new[] { 0, 1 }, data.List.Select(m => (int)m.Hierarchy).Distinct());
            Assert.Equal("Outside temperature", data.Get(new ObjectId(0x1001, 0x00010001u, ObjectId.MemberDisplayName)).Value);
            Assert.Equal(21.0f, data.Get(new ObjectId("0x1001 0x00010002 0x0100")).Value);
            Assert.True(File.Exists(Path.Combine(cache, "ObjInstDataDef.bin")));
            // The read writes the same version as the cache files.
            Assert.Equal("V11.02", RainbowComponents.CacheFiles.ReadVersion(Path.Combine(cache, "ObjTypeInfo.bin")));
            Assert.Equal("AnalogInput", new Objects.ObjectTypeInformation(Path.Combine(cache, "ObjTypeInfo.bin")).Get(0x1001).Name);
            Assert.Equal("PresentValue", new Objects.ObjectTypeDescription(Path.Combine(cache, "ObjTypeDesc.bin")).Get(0x1001, ObjectId.MemberPresentValue).Name);
            Assert.DoesNotContain(Logged(LogLevel.Error), l => true);
        }

        [Fact]
        public void BrowserCopiesTheControllersDataOfflineAsANewParameterSet()
        {
            Cache();
            string cache = Path.Combine(_dir, "Cache");
            using (var uc = new BrowseControl())
            using (Host(uc))
            {
                _pm.LoadBrowseControl(uc);
                _pm.StartBrowseControl(uc, null, false);
                Wait(() => uc.CacheFiles.ObjectInstanceData != null && !uc.CacheFiles.Loading);
                // OK answers the box of the copy.
                using (Answer(DialogResult.OK))
                {
                    Click(uc, "btnCopyOffline_Click");
                }
                Assert.DoesNotContain(Logged(LogLevel.Error), l => true);
                // The copy is added as the last entry; column 1 holds its file name.
                string set = Field<ListView>(uc, "lvFile").Items.Cast<ListViewItem>().Last().SubItems[1].Text;
                // The set's files are byte for byte those of the cache data.
                Assert.Equal(File.ReadAllBytes(Path.Combine(cache, "ObjInstData.bin")), File.ReadAllBytes(Path.Combine(cache, set + ".bin")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(cache, "ObjInstDataDef.bin")), File.ReadAllBytes(Path.Combine(cache, set + "Def.bin")));
                _pm.StopBrowseControl(uc);
            }
        }

        #endregion

        #region Parameters

        [Fact]
        public void ParameterImagesGoIntoTheControllerAndComeBack()
        {
            object com = Connect();
            string cache = Path.Combine(_dir, "Cache");
            File.WriteAllText(Path.Combine(cache, "SetA.par"), "parameters of set A");
            // Two image sets; only the file of set A exists.
            _pm.ProjectFile.ParamUpAndDown = new[]
            {
                new ProjectFile.cParamUpAndDown { Description = "Set A", File = "SetA", LoadType = ParameterUpAndDownloadVersion.Image },
                new ProjectFile.cParamUpAndDown { Description = "Set B", File = "SetB", LoadType = ParameterUpAndDownloadVersion.Image },
            };
            using (var uc = new ParameterLoadControl())
            using (Host(uc))
            {
                int loaded = 0;
                uc.ParameterLoaded += (s, e) => loaded++;
                _pm.LoadParameterControl(uc, new RainbowComponents.CacheFiles());
                ProjectManagement.StartParameterControl(uc, com, true);
                var list = Field<ListView>(uc, "lvFiles");
                var message = Field<Label>(uc, "lblMsg");

                // Set A written into the controller (all of it), as its parameter image.
                list.Items[0].Selected = true;
                // The whole set is written.
                Field<RadioButton>(uc, "rbRestAll").Checked = true;
                Click(uc, "btnUpload_Click");
                // ParameterLoaded is raised when the transfer has ended.
                Wait(() => loaded == 1);
                Assert.Equal("Load succeeded.", message.Text);
                lock (Device.Sync)
                {
                    // Set A's file arrives in the device as PARAM.BIN.
                    Assert.Equal("parameters of set A", Encoding.ASCII.GetString(Device.Files.Single(f => f.Name == "PARAM.BIN").Content));
                }

                // Read back from the controller into set B.
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                // Reading back into set B writes the device's image into SetB.par.
                Click(uc, "btnDownload_Click");
                Wait(() => loaded == 2);
                Assert.Equal("parameters of set A", File.ReadAllText(Path.Combine(cache, "SetB.par")));
                // The set's entry no longer shows "-" after the read.
                Assert.NotEqual("-", list.Items[1].SubItems[2].Text);

                // Stop returns at once when nothing runs.
                ProjectManagement.StopParameterControl(uc);
            }
        }

        [Fact]
        public void ParameterSetIsReadFromAControllerWithoutImageThroughTheBrowsersCache()
        {
            object com = Connect();
            lock (Device.Sync)
            {
                // The controller has no image, so a Normal set must be read from the objects.
                Device.Files.RemoveAll(f => f.Name == "PARAM.BIN");
            }
            _pm.ProjectFile.ParamUpAndDown = new[] { new ProjectFile.cParamUpAndDown { Description = "Set C", File = "SetC", LoadType = ParameterUpAndDownloadVersion.Normal } };
            using (var browse = new BrowseControl())
            using (Host(browse))
            using (var uc = new ParameterLoadControl())
            using (Host(uc))
            {
                // The browser's cache, read from the controller, as the parameter panel gets it.
                _pm.LoadBrowseControl(browse);
                _pm.StartBrowseControl(browse, com, true);
                Wait(() => browse.CacheFiles.ObjectInstanceData != null && !browse.CacheFiles.Loading);
                int loaded = 0;
                uc.ParameterLoaded += (s, e) => loaded++;
                // The parameter panel is given the browser's cache.
                _pm.LoadParameterControl(uc, browse.CacheFiles);
                ProjectManagement.StartParameterControl(uc, com, true);
                Field<ListView>(uc, "lvFiles").Items[0].Selected = true;
                Click(uc, "btnDownload_Click");
                Wait(() => loaded == 1);
                var set = new Objects.ObjectInstanceData(Path.Combine(_dir, "Cache", "SetC.bin"), false);
                // The set holds the device's value.
                Assert.Equal(21.0f, set.Get(new ObjectId("0x1001 0x00010002 0x0100")).Value);
                ProjectManagement.StopParameterControl(uc);
                _pm.StopBrowseControl(browse);
            }
        }

        [Fact]
        public void ParameterTransferThatTheControllerRefusesShowsItsErrorAndStopReturns()
        {
            object com = Connect();
            _pm.ProjectFile.ParamUpAndDown = new[] { new ProjectFile.cParamUpAndDown { Description = "Set B", File = "SetB", LoadType = ParameterUpAndDownloadVersion.Image } };
            using (var uc = new ParameterLoadControl())
            using (Host(uc))
            {
                int loaded = 0;
                uc.ParameterLoaded += (s, e) => loaded++;
                _pm.LoadParameterControl(uc, new RainbowComponents.CacheFiles());
                ProjectManagement.StartParameterControl(uc, com, true);
                lock (Device.Sync)
                {
                    // Removed after Start, so the refusal comes during the transfer.
                    Device.Files.RemoveAll(f => f.Name == "PARAM.BIN");
                }
                Field<ListView>(uc, "lvFiles").Items[0].Selected = true;
                Click(uc, "btnDownload_Click");
                // Stop waits for the end of the transfer, which fails: the controller has no image.
                ProjectManagement.StopParameterControl(uc);
                // A refused transfer raises no ParameterLoaded.
                Assert.Equal(0, loaded);
                Assert.NotEqual(string.Empty, Field<Label>(uc, "lblMsg").Text);
                // The refusal is logged as an error naming the set's file.
                Assert.Contains(Logged(LogLevel.Error), l => l.StartsWith("Unable to load file 'SetB'.", StringComparison.Ordinal));
            }
        }

        #endregion

        #region Time

        [Fact]
        public void TimeSetWritesTheChosenTimeIntoTheControllersClock()
        {
            object com = Connect();
            using (var uc = new TimeControl())
            using (Host(uc))
            {
                uc.SetInterface(com);
                uc.Online = true;
                uc.Start();
                Field<DateTimePicker>(uc, "dtDate").Value = new DateTime(2030, 1, 2);
                Field<DateTimePicker>(uc, "dtTime").Value = new DateTime(2030, 1, 2, 3, 4, 5);
                Click(uc, "btnSet_Click");
                // The device's clock runs on after the write, so a 10 s window is allowed.
                Assert.InRange(Device.Clock, new DateTime(2030, 1, 2, 3, 4, 5), new DateTime(2030, 1, 2, 3, 4, 15));
                // The date picker keeps the chosen date.
                Assert.Equal(new DateTime(2030, 1, 2), Field<DateTimePicker>(uc, "dtDate").Value.Date);
                uc.SetInterface(null);
            }
        }

        [Fact]
        public void TimeOpenedInTheWindowWritesAtTheProjectsSecurityLevel()
        {
            string dir = Path.Combine(_dir, "Window");
            new ProjectManagement(false).CreateProject(dir);
            // As in the program, the window's workers report back through its message queue.
            UiContext.Install();
            using (var window = new Project(false, Path.Combine(dir, "Project.rnp")))
            {
                window.Show();
                // The project's current security level, with which the time is written.
                Field<ProjectManagement>(window, "_projMgmt").ProjectFile.Security.Current = 2;
                // As the project tree opens it, then connected as StartApp starts it.
                typeof(Project).GetMethod("OpenDoc", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string) }, null).Invoke(window, new object[] { "tnTime" });
                var time = Field<TimeControl>(window, "ucTime");
                time.SetInterface(Connect());
                time.Online = true;
                Click(time, "btnSetLoc_Click");
                lock (Device.Sync)
                {
                    // The device's last change-log entry of state 6 carries level 2.
                    Assert.Equal(2, Device.ChangeLog.Last(c => c.State == 6).AccessLevel);
                }
                time.SetInterface(null);
                // The window's browser reads its cache in the background; Wait pumps until it has
                // ended before the window is disposed.
                Wait(() => !Field<BrowseControl>(window, "ucBrowse").CacheFiles.Loading);
            }
        }

        #endregion

        #region Web

        [Fact]
        public void WebShowsTheControllersPagesAtTheProjectsAddressOnly()
        {
            // The address is the project's target setting: here the controller answers on this
            // machine (the stand-in's TCP address).
            _pm.ProjectFile.Communication.TargetStr = "localhost";
            using (var uc = new WebControl())
            using (Host(uc))
            {
                var split = Field<SplitContainer>(uc, "splitContainer");
                // Disabled while offline.
                Assert.False(Field<Button>(uc, "btnConnect").Enabled);

                // As the main window starts it while connected over TCP with the application running.
                uc.Online = true;
                uc.Device = _pm.ProjectFile.Communication.TargetStr;
                Click(uc, "btnLoad_Click");
                // Loaded online: the Connect panel is hidden.
                Assert.True(split.Panel1Collapsed);
                Assert.Empty(Logged(LogLevel.Error));

                // Links lead only to pages of the controller.
                var own = new WebBrowserNavigatingEventArgs(new Uri("http://localhost/values.html"), string.Empty);
                var other = new WebBrowserNavigatingEventArgs(new Uri("http://example.org/"), string.Empty);
                // The handler is called with a page on the project's host, then with a page
                // elsewhere.
                Call(uc, "webBrowser_Navigating", uc, own);
                Call(uc, "webBrowser_Navigating", uc, other);
                Assert.False(own.Cancel);
                // Only the other host's page is cancelled.
                Assert.True(other.Cancel);

                // Offline the page goes and the Connect panel comes back.
                uc.Online = false;
                // Offline the Connect panel is shown again.
                Assert.False(split.Panel1Collapsed);
            }
        }

        #endregion
    }
}
