using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControllerStandIn;
using RainbowConfig;
using Xunit;

namespace QuanoZa.Tests
{
    /// <summary>
    /// The Settings tab's communication control in the main window as Main makes it (light mode),
    /// over a temporary project: what the user sets there is what Connect uses, and closing
    /// asks nothing when nothing changed.
    /// </summary>
    [Collection("Main window")]
    public class SettingsTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "SettingsTests" + Guid.NewGuid().ToString("N"));
        private readonly List<Form> _windows = new List<Form>();
        private readonly System.Threading.SynchronizationContext _context = System.Threading.SynchronizationContext.Current;

        public SettingsTests()
        {
            StandIn.Register();
            new ProjectManagement(false).CreateProject(_dir);
        }

        public void Dispose()
        {
            foreach (Form window in _windows.Where(w => !w.IsDisposed))
            {
                Settle(window);
                window.Dispose();
            }
            System.Threading.SynchronizationContext.SetSynchronizationContext(_context);
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Directory.Delete(_dir, true);
        }

        private Project Window()
        {
            // As in the program, the window's workers report back through this thread's message
            // queue (Mono's own WinForms context posts to the first thread that made one).
            PanelTests.UiContext.Install();
            var window = new Project(true, Path.Combine(_dir, "Project.rnp"));
            _windows.Add(window);
            window.Show();
            Pump(() => !Get<BrowseControl>(window, "ucBrowse").CacheFiles.Loading);
            return window;
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (!done() && DateTime.Now < end);
        }

        /// <summary>Until the window's cache reads (the browser's, and the light mode's own) are done.</summary>
        private static void Settle(Form window)
        {
            DateTime start = DateTime.Now;
            Pump(() => DateTime.Now > start.AddSeconds(2) && !Get<RainbowComponents.CacheFiles>(window, "_cache").Loading
                && !Get<BrowseControl>(window, "ucBrowse").CacheFiles.Loading);
        }

        private static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        private static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true).Single();
        }

        /// <summary>Answers each modal box with No (OK for a message) and keeps its type name.</summary>
        private static Timer Answer(List<string> seen)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    seen.Add(modal.GetType().Name);
                    modal.DialogResult = DialogResult.No;
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>The split button (Connect or Disconnect), done when the window has the state given.</summary>
        private static void Press(Project window, int state)
        {
            window.GetType().GetMethod("btnConnection_ButtonClick", Any).Invoke(window, new object[] { window, EventArgs.Empty });
            Pump(() => Get<int>(window, "_conState") == state);
        }

        [Fact]
        public void TcpHostTypedInTheSettingsTabIsWhatConnectUsesAfterARestartToo()
        {
            ControllerDevice device = ControllerDevice.Current;
            string known = device.TcpHost;
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(Project).Assembly.GetType("QuanoZa.Properties.Settings").GetProperty("Default").GetValue(null);
            object stored = settings["Communication"];
            device.TcpHost = "plc-7";
            try
            {
                Project window = Window();
                var com = Find<ComConfig>(window, "comConfig");
                var kind = Find<ComboBox>(com, "cbKind");
                kind.SelectedIndex = kind.FindStringExact("TCP/IP");
                // Typing raises TextUpdate, which a program's Text does not.
                var host = Find<ComboBox>(com, "cbTcpAddr");
                host.Text = "plc-7";
                typeof(ComboBox).GetMethod("OnTextUpdate", Any).Invoke(host, new object[] { EventArgs.Empty });
                Press(window, 1);
                Assert.Equal("plc-7,4242", Get<RAINBOWCOMHANDLERLib.RainbowCommunication>(window, "_com").InterfaceParameter, StringComparer.OrdinalIgnoreCase);
                Assert.Equal(1, Get<int>(window, "_conState"));
                Press(window, 0);
                Settle(window);
                window.Dispose();
                // A new start: the user settings as they were, the project file as saved.
                settings["Communication"] = stored;
                window = Window();
                Assert.Equal("PLC-7", Find<ComboBox>(window, "cbTcpAddr").Text);
                Press(window, 1);
                Assert.Equal(1, Get<int>(window, "_conState"));
                Press(window, 0);
            }
            finally
            {
                device.TcpHost = known;
                settings["Communication"] = stored;
            }
        }

        /// <summary>
        /// A start of the program in an AppDomain of its own, with its own configuration file: run
        /// to its end at once (registration), where it saves its settings.
        /// </summary>
        private static AppDomain Start()
        {
            string folder = Path.GetDirectoryName(typeof(Project).Assembly.Location);
            var setup = new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = Path.Combine(folder, "QuanoZa.exe.config") };
            AppDomain domain = AppDomain.CreateDomain("QuanoZa", null, setup);
            domain.DoCallBack(StandIn.RegisterFromDomainData);
            domain.ExecuteAssembly(typeof(Project).Assembly.Location, new[] { "/regserver" });
            return domain;
        }

        private static System.Configuration.ApplicationSettingsBase ProgramSettings()
        {
            return (System.Configuration.ApplicationSettingsBase)typeof(Project).Assembly.GetType("QuanoZa.Properties.Settings").GetProperty("Default").GetValue(null);
        }

        private static void SetCommunication()
        {
            ProgramSettings()["Communication"] = AppDomain.CurrentDomain.GetData("Communication");
            ProgramSettings().Save();
        }

        private static void ReadCommunication()
        {
            AppDomain.CurrentDomain.SetData("Communication", ProgramSettings()["Communication"]);
        }

        [Fact]
        public void SavedCommunicationSettingsAreReadAtTheProgramsNextStart()
        {
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_dir, "UserData"));
            try
            {
                AppDomain first = Start();
                first.SetData("Communication", "<RecentHosts>plc-7</RecentHosts>");
                first.DoCallBack(SetCommunication);
                AppDomain.Unload(first);
                AppDomain next = Start();
                next.DoCallBack(ReadCommunication);
                Assert.Equal("<RecentHosts>plc-7</RecentHosts>", next.GetData("Communication"));
                AppDomain.Unload(next);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            }
        }

        [Fact]
        public void ClosingWithoutChangesAsksNothingButADomainTypedWrongIsStillReported()
        {
            var seen = new List<string>();
            Project window = Window();
            using (Answer(seen))
            {
                window.Close();
                Pump(() => window.IsDisposed);
            }
            Assert.True(window.IsDisposed);
            Assert.Empty(seen);

            // The LON domain a user types is still checked when it is left.
            window = Window();
            var domain = Find<TextBox>(window, "tbLonDomain");
            domain.Text = "123";
            domain.Modified = true;
            using (Answer(seen))
            {
                window.ValidateChildren();
            }
            Assert.Equal(new[] { "MessageBoxForm" }, seen);
        }
    }
}
