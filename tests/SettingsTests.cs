using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ControllerStandIn;
using RainbowConfig;
using Xunit;
using static QuanoZa.Tests.MainWindows;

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
        private readonly MainWindows _main = new MainWindows("SettingsTests", Settle);
        private readonly string _project;

        public SettingsTests()
        {
            StandIn.Register();
            _project = _main.NewProject("Plant");
        }

        public void Dispose()
        {
            _main.Dispose();
        }

        private Project Window()
        {
            return _main.Open(true, _project);
        }

        /// <summary>Until the window's cache reads (the browser's, and the light mode's own) are done.</summary>
        private static void Settle(Form window)
        {
            DateTime start = DateTime.Now;
            Pump(() => DateTime.Now > start.AddSeconds(2) && !Get<RainbowComponents.CacheFiles>(window, "_cache").Loading
                && !Get<BrowseControl>(window, "ucBrowse").CacheFiles.Loading);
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
            var settings = ProgramSettings();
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
