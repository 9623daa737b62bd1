using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace QuanoZa.Tests
{
    /// <summary>
    /// The main windows that a test opens as Main makes them, over project folders in one temporary
    /// folder; on Dispose each window still open is closed once its background work is done, and
    /// the folder is removed. With the helpers the main-window tests share.
    /// </summary>
    internal sealed class MainWindows : IDisposable
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly System.Threading.SynchronizationContext _context = System.Threading.SynchronizationContext.Current;
        private readonly List<Form> _windows = new List<Form>();
        private readonly Action<Form> _settle;

        /// <param name="settle">Waits until a window's background work is done (default: its browser's cache read).</param>
        public MainWindows(string name, Action<Form> settle = null)
        {
            Root = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            _settle = settle ?? (window => Pump(() => !Get<BrowseControl>(window, "ucBrowse").CacheFiles.Loading));
        }

        public string Root { get; }

        public int Count
        {
            get { return _windows.Count; }
        }

        /// <summary>A project folder as New makes it.</summary>
        public string NewProject(string name)
        {
            string dir = Path.Combine(Root, name);
            new ProjectManagement(false).CreateProject(dir);
            return dir;
        }

        /// <summary>
        /// The main window as Main makes it, shown: its Load opens the project folder given (none
        /// for null). With answer, a modal box that a job opens is answered by it (true), else with
        /// its default button.
        /// </summary>
        public Project Open(bool light, string project, Func<Form, bool> answer = null)
        {
            // As in the program, the window's workers report back through this thread's message
            // queue (Mono's own WinForms context posts to the first thread that made one).
            PanelTests.UiContext.Install();
            var window = new Project(light, project == null ? string.Empty : Path.Combine(project, "Project.rnp"));
            _windows.Add(window);
            window.Show();
            if (answer != null)
            {
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (modal != null && !answer(modal))
                    {
                        modal.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                window.Disposed += (s, e) => timer.Dispose();
            }
            Pump(() => !Get<BrowseControl>(window, "ucBrowse").CacheFiles.Loading);
            return window;
        }

        public void Dispose()
        {
            foreach (Form window in _windows.Where(w => !w.IsDisposed))
            {
                _settle(window);
                window.Dispose();
            }
            System.Threading.SynchronizationContext.SetSynchronizationContext(_context);
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Directory.Delete(Root, true);
        }

        /// <summary>Runs the window's messages until done (the browser reads its cache in the background).</summary>
        internal static void Pump(Func<bool> done, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (!done() && DateTime.Now < end);
        }

        internal static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        /// <summary>A method of the window or control, as its handler is called (its own exception thrown).</summary>
        internal static object Call(object o, string name, params object[] args)
        {
            MethodInfo method = o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            try
            {
                return method.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The program's user settings (QuanoZa.Properties.Settings.Default).</summary>
        internal static System.Configuration.ApplicationSettingsBase ProgramSettings()
        {
            return (System.Configuration.ApplicationSettingsBase)typeof(Project).Assembly.GetType("QuanoZa.Properties.Settings").GetProperty("Default").GetValue(null);
        }

        internal static void Click(Form window, string handler)
        {
            Call(window, handler, window, EventArgs.Empty);
            Application.DoEvents();
        }
    }
}
