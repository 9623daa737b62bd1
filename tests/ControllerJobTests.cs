using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ControllerStandIn;
using Xunit;
using static QuanoZa.Tests.MainWindows;

namespace QuanoZa.Tests
{
    /// <summary>
    /// The main window's controller jobs against the controller stand-in: the window as Main makes
    /// it (full mode as after the licence check, or light mode) over a temporary project.
    /// </summary>
    [Collection("Main window")]
    public class ControllerJobTests : IDisposable
    {
        private readonly MainWindows _main = new MainWindows("ControllerJobTests");
        /// <summary>Answers a modal box itself (true), else the box gets its default button.</summary>
        private Func<Form, bool> _answer = f => false;

        public ControllerJobTests()
        {
            StandIn.Register();
        }

        public void Dispose()
        {
            _main.Dispose();
        }

        private Project Window(bool light)
        {
            return _main.Open(light, _main.NewProject("P" + _main.Count), f => _answer(f));
        }

        /// <summary>The project's communication set to the stand-in's USB device, then Connect.</summary>
        private static void Connect(Project window)
        {
            var com = Get<ProjectManagement>(window, "_projMgmt").ProjectFile.Communication;
            com.Kind = 7;
            com.IfType = "USB";
            com.IfPar = com.TargetStr = ControllerDevice.Current.UsbDeviceId;
            Click(window, "connectMenu_Click");
            Pump(() => Get<int>(window, "_conState") > 0);
        }

        /// <summary>A box of type T gets the text in its PIN field and its OK button pressed.</summary>
        private static Func<Form, bool> Enter<T>(string field, string text) where T : Form
        {
            return f =>
            {
                if (!(f is T))
                {
                    return false;
                }
                Get<TextBox>(f, field).Text = text;
                Get<Button>(f, "btnOK").PerformClick();
                return true;
            };
        }

        [Fact]
        public void ConnectAndDisconnectReachTheStandInAndTheStatus()
        {
            Project window = Window(false);
            // The device box lists the USB ids that the background worker queries.
            var devices = Get<ToolStripComboBox>(window, "tscbDevices");
            Pump(() => devices.Items.Cast<object>().Any(i => i.ToString().Contains(ControllerDevice.Current.UsbDeviceId)));
            Assert.Contains(devices.Items.Cast<object>(), i => i.ToString().Contains(ControllerDevice.Current.UsbDeviceId));

            int before = ControllerDevice.Current.Connections;
            Connect(window);
            Assert.Equal(1, Get<int>(window, "_conState"));
            Assert.Equal("Established", Get<object>(window, "_connStatus").ToString());
            Assert.Equal(before + 1, ControllerDevice.Current.Connections);
            Assert.Same(Get<ToolStripMenuItem>(window, "menuConnect").Image, Get<ToolStripStatusLabel>(window, "statusCommunication").Image);
            Assert.True(Get<ToolStripMenuItem>(window, "menuDisconnect").Enabled);

            Click(window, "disconnectMenu_Click");
            Pump(() => Get<int>(window, "_conState") == 0);
            Assert.Equal(0, Get<int>(window, "_conState"));
            Assert.Equal(before, ControllerDevice.Current.Connections);
            Assert.Same(Get<ToolStripMenuItem>(window, "menuDisconnect").Image, Get<ToolStripStatusLabel>(window, "statusCommunication").Image);

            // A device that does not answer: the attempt falls back to disconnected.
            var com = Get<ProjectManagement>(window, "_projMgmt").ProjectFile.Communication;
            com.IfType = "TCP";
            com.IfPar = "nohost,1";
            Click(window, "connectMenu_Click");
            Pump(() => Get<int>(window, "_conState") == 0);
            Assert.Equal(0, Get<int>(window, "_conState"));
            Assert.Equal(before, ControllerDevice.Current.Connections);
        }

        [Fact]
        public void ApplicationStopAndStartReachTheControllerAndComeBackAsItsState()
        {
            Project window = Window(false);
            Connect(window);
            // The shipped target list enables the application menu for the controller's target.
            Pump(() => Get<int>(window, "_appRun") >= 0);
            Assert.Equal(ControllerDevice.Current.TargetType, Get<ProjectManagement>(window, "_projMgmt").ProjectFile.Communication.Target);
            Assert.True(Get<ToolStripItem>(window, "btnAppState").Enabled);
            Assert.True(Get<ToolStripMenuItem>(window, "mnuApplication").Enabled);
            // Stop (always asked: the box is answered Yes) and Start reach the controller.
            Click(window, "mnuApplicationStop_Click");
            Assert.False(ControllerDevice.Current.Running);
            Click(window, "mnuApplicationStart_Click");
            Assert.True(ControllerDevice.Current.Running);
            Click(window, "mnuApplicationStop_Click");

            // The state's Changed event reaches StateChanged and the application state.
            var state = Get<RAINBOWAPPLICATIONSRVLib.RainbowState>(window, "_state");
            state.StartWatchState(0);
            Pump(() => Get<int>(window, "_appRun") == 0);
            Assert.Equal(0, Get<int>(window, "_appRun"));
            ControllerDevice.Current.SetRunning(true, 0);
            Pump(() => Get<int>(window, "_appRun") == 1);
            Assert.Equal(1, Get<int>(window, "_appRun"));
            Assert.True(Get<RAINBOWAPPLICATIONSRVLib.RainbowState>(window, "_state").GetInfo().IsRunning);
            state.StopWatchState();
            Click(window, "disconnectMenu_Click");
        }

        [Fact]
        public void ChangeLogReadWritesItsReportsAndEraseEmptiesIt()
        {
            Project window = Window(false);
            Connect(window);
            // The controller's clock set from the time panel (as StartApp starts it, twice) is logged too.
            var time = Get<TimeControl>(window, "ucTime");
            time.SetInterface(Get<object>(window, "_com"));
            time.Online = true;
            Call(time, "btnSetLoc_Click", time, EventArgs.Empty);
            time.SetInterface(null);
            ControllerDevice device = ControllerDevice.Current;
            device.Log("0x0024 0x00000001", 1, 2, 1, 2);
            // As the Change Log menu makes it, shown without blocking.
            var form = new ChangeLogForm();
            string project = Get<ProjectManagement>(window, "_projMgmt").CurrentProjectDirectory;
            form.ProjectPath = project;
            form.SetInterface(Get<object>(window, "_com"));
            form.Show();
            Get<TextBox>(form, "txtUUID").Text = device.SecurityId;
            // The CSV in the Others format: de-DE numbers, ";" between the fields.
            Get<ComboBox>(form, "cbxCsvOutput").SelectedItem = "Others";
            ReadChangeLogEventArgs read = null;
            form.ReadingFinished += (s, e) => read = e;
            Click(form, "btnReadChangeLog_Click");
            Pump(() => read != null);
            Assert.Equal(ChangeLogStatus.Succeeded, read.State);
            Assert.True(File.Exists(read.Filename));
            string[] csv = File.ReadAllLines(Directory.GetFiles(Path.Combine(project, "Output"), "ChangeLog*.csv").Single());
            Assert.StartsWith("Member;Timestamp;", csv[0]);
            Assert.Contains(csv, l => l.StartsWith("\"0x0024 0x00000001\";", StringComparison.Ordinal));
            Assert.Equal(2, csv.Count(l => l.StartsWith("\"\";", StringComparison.Ordinal) && l.EndsWith(";TimeChanged;0", StringComparison.Ordinal)));

            EraseChangeLogEventArgs erased = null;
            form.EraseFinished += (s, e) => erased = e;
            Click(form, "btnEraseChangeLog_Click");
            Pump(() => erased != null);
            Assert.Equal(ChangeLogStatus.Succeeded, erased.State);
            Assert.Single(device.ChangeLog);
            // A malformed UUID is refused by the controller and reported as an error.
            Get<TextBox>(form, "txtUUID").Text = "not a uuid";
            erased = null;
            Click(form, "btnEraseChangeLog_Click");
            Assert.Equal(ChangeLogStatus.Error, erased.State);
            Assert.Single(device.ChangeLog);
            form.SetInterface(null);
            form.Dispose();

            // The first read of a new form finds an empty change log: the CSV holds its header only.
            lock (device.Sync)
            {
                device.ChangeLog.Clear();
            }
            form = new ChangeLogForm();
            form.ProjectPath = project;
            form.SetInterface(Get<object>(window, "_com"));
            form.Show();
            Get<TextBox>(form, "txtUUID").Text = device.SecurityId;
            read = null;
            form.ReadingFinished += (s, e) => read = e;
            Call(form, "btnReadChangeLog_Click", form, EventArgs.Empty);
            // The UUID box edited while the read runs: the read reports the UUID it was started with.
            Get<TextBox>(form, "txtUUID").Text = "not a uuid";
            Pump(() => read != null);
            Assert.Equal(ChangeLogStatus.Succeeded, read.State);
            Assert.Equal(new Guid(device.SecurityId), read.Uuid);
            Assert.Single(File.ReadAllLines(Path.ChangeExtension(read.Filename, ".csv")));
            form.SetInterface(null);
            form.Dispose();
            Click(window, "disconnectMenu_Click");
        }

        [Fact]
        public void TimeShowsTheControllersClockAndDiagnosticsItsStateAndInformation()
        {
            Project window = Window(false);
            Connect(window);
            object com = Get<object>(window, "_com");
            ControllerDevice device = ControllerDevice.Current;
            device.ClockOffset = TimeSpan.FromDays(-3);
            try
            {
                // As StartApp starts the time panel.
                var time = Get<TimeControl>(window, "ucTime");
                time.SetInterface(com);
                time.Online = true;
                time.Start();
                Assert.Equal(DateTime.Now.AddDays(-3).Date, Get<DateTimePicker>(time, "dtDate").Value.Date);
            }
            finally
            {
                device.ClockOffset = TimeSpan.Zero;
            }

            var diag = Get<DiagnosticsControl>(window, "ucDiag");
            ProjectManagement.StartDiagnostics(diag, com, true, 1);
            var rows = Get<ListView>(diag, "lvDiag").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
            Assert.Equal(device.Running ? "running" : "stopped", rows["Application"]);
            Assert.Equal("POL638.00/DEMO", rows["Target name"]);
            Assert.Equal("1", rows["Number of archives"]);
            Click(window, "disconnectMenu_Click");
        }

        [Fact]
        public void LightModeConnectReadsTheConfigFileFromTheControllerAndThePinSetsTheSecurityLevel()
        {
            // Full mode (as Main makes it after the licence check): the config file for the light
            // version, made at the level of its PIN, and loaded into the controller as Scope Light.
            Project full = Window(false);
            Connect(full);
            // A wrong PIN is refused: the box stays open with its error shown, until the right one.
            bool refused = false;
            _answer = f =>
            {
                if (!(f is CreateLightForm))
                {
                    return false;
                }
                var pin = Get<TextBox>(f, "tbPin");
                refused = pin.Text == "9999" && Get<Label>(f, "lblStatus").Visible;
                pin.Text = refused ? "2222" : "9999";
                Get<Button>(f, "btnOK").PerformClick();
                return true;
            };
            Click(full, "mnuCreateConfig_Click");
            Assert.True(refused);
            var pm = Get<ProjectManagement>(full, "_projMgmt");
            Assert.True(File.Exists(Path.Combine(pm.CurrentProjectDirectory, "Output", "ScopeConfig.ucf")));
            var loader = Get<LoaderControl>(full, "ucLoader");
            pm.ProjectFile.Loader.Application = new[] { "1|Scope Light|ScopeConfig.ucf|UCF" };
            pm.LoadLoaderControl(loader);
            ProjectManagement.StartLoaderControl(loader, Get<object>(full, "_com"), true, 1);
            Get<TD.SandDock.TabControl>(loader, "tabTarget").SelectedPage = Get<TD.SandDock.TabPage>(loader, "tabAppUCF");
            bool loaded = false;
            loader.LoadFinished += (s, e) => loaded = true;
            Call(loader, "btnLoad_Click", loader, EventArgs.Empty);
            Pump(() => loaded);
            Click(full, "disconnectMenu_Click");

            // Light mode: connecting uploads it, the PIN is asked and opens its security level.
            Project light = Window(true);
            _answer = Enter<PinForm>("tbPIN", "2222");
            Connect(light);
            var lpm = Get<ProjectManagement>(light, "_projMgmt");
            Pump(() => lpm.SecLevel >= 0);
            Assert.Equal(2, lpm.SecLevel);
            Assert.Equal("2222", lpm.GetConfigPin);
            Assert.True(Get<TreeView>(light, "tvProject").Visible);
            Click(light, "disconnectMenu_Click");
        }
    }
}
