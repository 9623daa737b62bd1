using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvveDex;
using ICSharpCode.SharpZipLib.Zip;
using TD.SandDock;
using Xunit;
using static QuanoZa.Tests.MainWindows;

namespace QuanoZa.Tests
{
    /// <summary>
    /// The main window's project jobs, on the window as Main makes it (light mode, or full mode as
    /// Main makes it after the licence check) over temporary project folders. Alone, as one test
    /// points the user's local data elsewhere for a while.
    /// </summary>
    [CollectionDefinition("Main window", DisableParallelization = true)]
    [Collection("Main window")]
    public class ProjectTests : IDisposable
    {
        private readonly MainWindows _main = new MainWindows("ProjectTests");

        public ProjectTests()
        {
            ControllerStandIn.StandIn.Register();
        }

        public void Dispose()
        {
            _main.Dispose();
        }

        private static ProjectManagement Management(Project window)
        {
            return Get<ProjectManagement>(window, "_projMgmt");
        }

        /// <summary>
        /// Answers the modal dialogs that the next job opens, in turn: a path for a file or folder
        /// dialog (then OK; through the fields of Mono's dialog form), a DialogResult for any other.
        /// The type of each dialog is kept in seen.
        /// </summary>
        private static Timer Answer(List<string> seen, params object[] answers)
        {
            var queue = new Queue<object>(answers);
            var done = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !done.Contains(f));
                if (form == null)
                {
                    return;
                }
                done.Add(form);
                // A dialog more than expected is cancelled, so that the job ends rather than waits.
                object answer = queue.Count > 0 ? queue.Dequeue() : DialogResult.Cancel;
                object dialog = form.GetType().GetField("owner", Any)?.GetValue(form);
                seen?.Add((dialog ?? form).GetType().Name);
                var path = answer as string;
                if (dialog is FolderBrowserDialog)
                {
                    ((FolderBrowserDialog)dialog).SelectedPath = path;
                }
                else if (dialog is FileDialog)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = path;
                }
                if (path != null)
                {
                    ((Button)form.AcceptButton).PerformClick();
                }
                else
                {
                    Close(form, (DialogResult)answer);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Answers a dialog with its button of that result, else its default button.</summary>
        private static void Close(Form form, DialogResult result)
        {
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(all(k)));
            Button button = all(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == result || b.Text.Replace("&", string.Empty) == result.ToString())
                ?? (result == DialogResult.Cancel ? form.CancelButton : form.AcceptButton) as Button;
            if (button == null)
            {
                form.DialogResult = result;
            }
            else
            {
                button.PerformClick();
            }
        }

        [Fact]
        public void LightStartOpensStartupAndSettingsWithTheToolWindowsAndRestoresAFloatingProtocol()
        {
            // The start command's window: light mode, no project given, so the default light
            // project (under the user's local data, here a temporary one) is made and read.
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _main.Root);
            try
            {
                Project window = _main.Open(true, null);
                Assert.Equal("DefaultLight - QuanoZa (Light)", window.Text);
                Assert.True(File.Exists(Path.Combine(_main.Root, "GARRITRO", "QuanoZa", "DefaultLight", "Project.rnp")));
                Assert.Equal(DockSituation.Document, Get<DockControl>(window, "tdStartup").DockSituation);
                Assert.Equal(DockSituation.Document, Get<DockControl>(window, "tdSettings").DockSituation);
                Assert.Equal(DockSituation.Docked, Get<DockControl>(window, "dwProto").DockSituation);
                Assert.Equal(DockSituation.Docked, Get<DockControl>(window, "dwLoader").DockSituation);
                foreach (string com in new[] { "_com", "_state", "_load", "_info", "_obh", "_hmi", "_cache" })
                {
                    Assert.NotNull(Get<object>(window, com));
                }
                Assert.EndsWith("QuanoZaLight.chm", Get<RainbowComponents.HelpProviderEx>(window, "helpProvider").HelpNamespace);

                // Light mode opens Protocol as the window is made; the layout of this start, with
                // Protocol floated, then floats it at the next start once the window is shown.
                Get<DockControl>(window, "dwProto").Activate();
                Click(window, "btnFloat_Click");
                Get<SandDockManager>(window, "sandDockManager").SaveLayout();
                window.Dispose();
                var proto = Get<DockControl>(_main.Open(true, null), "dwProto");
                Pump(() => proto.DockSituation == DockSituation.Floating, 5);
                Assert.Equal(DockSituation.Floating, proto.DockSituation);
                Assert.True(proto.FindForm().Bounds.Contains(proto.RectangleToScreen(proto.ClientRectangle)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            }
        }

        [Fact]
        public void FullStartOpensTheGivenProjectWithItsTreeAndToolWindows()
        {
            Project window = _main.Open(false, _main.NewProject("Plant"));
            Assert.Equal("Plant - QuanoZa", window.Text);
            Assert.Equal("Plant", Get<TreeView>(window, "tvProject").Nodes["tnProject"].Text);
            foreach (string tool in new[] { "dwProject", "dwBrowser", "dwAlarm", "dwProto", "dwLoader" })
            {
                Assert.Equal(DockSituation.Docked, Get<DockControl>(window, tool).DockSituation);
            }
            Assert.EndsWith("QuanoZa.chm", Get<RainbowComponents.HelpProviderEx>(window, "helpProvider").HelpNamespace);

            // With Protocol shown in the bottom group and then the Project tree active, the menu
            // button of the bottom group's caption, pressed as a mouse does, gives Protocol's menu.
            var proto = Get<DockControl>(window, "dwProto");
            proto.Activate();
            Get<DockControl>(window, "dwProject").Activate();
            object group = proto.GetType().GetProperty("Group", Any).GetValue(proto);
            Control strip = proto.Parent.Controls.Cast<Control>().First(c => c.GetType().Name == "GroupStrip" && Get<object>(c, "_group") == group);
            Call(strip, "Compute");
            var options = Get<System.Drawing.Rectangle>(strip, "_options");
            var press = new MouseEventArgs(MouseButtons.Left, 1, options.X + options.Width / 2, options.Y + options.Height / 2, 0);
            Call(strip, "OnMouseDown", press);
            Call(strip, "OnMouseUp", press);
            Get<ToolStripMenuItem>(window, "btnFloat").PerformClick();
            Assert.Equal(DockSituation.Floating, proto.DockSituation);
            Assert.Equal(DockSituation.Docked, Get<DockControl>(window, "dwProject").DockSituation);
        }

        [Fact]
        public void NewAndOpenSwitchProjectsAndListThemAsRecent()
        {
            string first = _main.NewProject("First");
            Project window = _main.Open(false, first);
            // New: the file dialog names the new project folder.
            using (Answer(null, Path.Combine(_main.Root, "Second.rnp")))
            {
                Click(window, "btnNew_Click");
            }
            string second = Path.Combine(_main.Root, "Second");
            Assert.True(File.Exists(Path.Combine(second, "Project.rnp")));
            Assert.Equal(second, Management(window).CurrentProjectDirectory);
            Assert.Equal("Second - QuanoZa", window.Text);
            // Open: the file dialog picks a project file; its folder is opened.
            using (Answer(null, Path.Combine(first, "Project.rnp")))
            {
                Click(window, "btnOpen_Click");
            }
            Assert.Equal(first, Management(window).CurrentProjectDirectory);
            Assert.Equal(new[] { first, second }, Get<RainbowComponents.MruStripMenu>(window, "_mruMenu").GetFiles().Take(2));
        }

        [Fact]
        public void RecentProjectsOpenTheChosenOneAndDropAMissingOne()
        {
            string first = _main.NewProject("First");
            string second = _main.NewProject("Second");
            Project window = _main.Open(false, first);
            Call(window, "OnMruFile", null, new InformationEventArgs(0, second));
            Assert.Equal(second, Management(window).CurrentProjectDirectory);
            var recent = Get<RainbowComponents.MruStripMenu>(window, "_mruMenu");
            Assert.Equal(second, recent.GetFiles()[0]);
            // A project that is gone is taken off the list; the offer to browse is declined.
            Directory.Delete(first, true);
            recent.AddFile(first);
            using (Answer(null, DialogResult.No))
            {
                Call(window, "OnMruFile", null, new InformationEventArgs(0, first));
            }
            Assert.DoesNotContain(first, recent.GetFiles());
            Assert.Equal(second, Management(window).CurrentProjectDirectory);
        }

        [Fact]
        public void SaveAndSaveAllWriteTheOpenDocumentsIntoTheProjectFile()
        {
            string project = _main.NewProject("Plant");
            Project window = _main.Open(false, project);
            Call(window, "OpenDoc", "tnFootNote");
            var foot = Get<FootNoteControl>(window, "ucFoot");
            foot.FootLines = Footer("Saved by Save");
            foot.Modified = true;
            Click(window, "btnSave_Click");
            ProjectFile saved = Management(window).LoadProject(Path.Combine(project, "Project.rnp"));
            Assert.Equal(Footer("Saved by Save"), saved.Footer);
            Assert.Equal("!tdFootNote", saved.Project.Tabs);
            // Save All saves every open window, also one that is not the active document.
            Call(window, "OpenDoc", "tnSettings");
            foot.FootLines = Footer("Saved by Save All");
            foot.Modified = true;
            Click(window, "btnSaveAll_Click");
            saved = Management(window).LoadProject(Path.Combine(project, "Project.rnp"));
            Assert.Equal(Footer("Saved by Save All"), saved.Footer);
        }

        private static string[] Footer(string first)
        {
            return new[] { first, "2", "Projectname: $$$", "Page number: ###", "Date: @@@" };
        }

        [Fact]
        public void SaveAsCopiesTheProjectAndWorksOnTheCopy()
        {
            string project = _main.NewProject("Plant");
            string copy = Path.Combine(_main.Root, "Copy");
            Project window = _main.Open(false, project);
            using (Answer(null, copy))
            {
                Click(window, "btnMnuSaveAs_Click");
            }
            Assert.True(File.Exists(Path.Combine(copy, "Project.rnp")));
            Assert.True(File.Exists(Path.Combine(project, "Project.rnp")));
            Assert.Equal(copy, Management(window).CurrentProjectDirectory);
            Assert.Equal("Copy - QuanoZa", window.Text);
        }

        [Fact]
        public void ExportThenImportRoundTripsTheProjectThroughAVersionZip()
        {
            string project = _main.NewProject("Plant");
            File.WriteAllText(Path.Combine(project, "Input", "Note.txt"), "kept");
            Project window = _main.Open(false, project);
            string exports = Directory.CreateDirectory(Path.Combine(_main.Root, "Exports")).FullName;
            var seen = new List<string>();
            using (Answer(seen, exports, DialogResult.OK))
            {
                Click(window, "mnuExport_Click");
            }
            string zip = Directory.GetFiles(exports, "Plant_*.zip").Single();
            using (var archive = new ZipFile(zip))
            {
                Assert.NotNull(archive.GetEntry("Config.xml"));
                Assert.NotNull(archive.GetEntry("Project.rnp"));
                Assert.NotNull(archive.GetEntry("Input/Note.txt"));
            }
            // Import unpacks it under the chosen folder, named as its Config.xml names the project.
            string imports = Directory.CreateDirectory(Path.Combine(_main.Root, "Imports")).FullName;
            using (Answer(seen, zip, imports))
            {
                Click(window, "mnuImport_Click");
            }
            string imported = Path.Combine(imports, "Plant");
            Assert.Equal("kept", File.ReadAllText(Path.Combine(imported, "Input", "Note.txt")));
            Assert.Equal(imported, Management(window).CurrentProjectDirectory);
            Assert.Equal(new[] { "FolderBrowserDialog", "MessageForm", "OpenFileDialog", "FolderBrowserDialog" }, seen);
        }

        [Fact]
        public void F2OnTheProjectTreeRenamesTheProjectFolder()
        {
            string project = _main.NewProject("Plant");
            Project window = _main.Open(false, project);
            var tree = Get<TreeView>(window, "tvProject");
            TreeNode node = tree.Nodes["tnProject"];
            tree.SelectedNode = node;
            var key = new PreviewKeyDownEventArgs(Keys.F2);
            Call(window, "tvProject_PreviewKeyDown", tree, key);
            Assert.True(key.IsInputKey);
            Assert.True(node.IsEditing);
            var edit = new NodeLabelEditEventArgs(node, "Renamed");
            Call(window, "tvProject_AfterLabelEdit", tree, edit);
            node.EndEdit(true);
            string renamed = Path.Combine(_main.Root, "Renamed");
            Assert.False(edit.CancelEdit);
            Assert.False(Directory.Exists(project));
            Assert.True(File.Exists(Path.Combine(renamed, "Project.rnp")));
            Assert.Equal(renamed, Management(window).CurrentProjectDirectory);
            Assert.Equal("Renamed - QuanoZa", window.Text);
        }

        [Fact]
        public void UndoAndRedoActOnTheActiveDocument()
        {
            Project window = _main.Open(false, _main.NewProject("Plant"));
            // Opened from the project tree, which takes the user's focus into the document.
            var tree = Get<TreeView>(window, "tvProject");
            tree.SelectedNode = tree.Nodes.Find("tnWatchPages", true)[0];
            Application.DoEvents();
            var pages = Get<RainbowComponents.WatchPagesControl>(window, "ucWatchPages");
            int count = pages.Data.Pages.Count;
            pages.AddPage();
            Assert.True(Get<ToolStripButton>(window, "tsbUndo").Enabled);
            Click(window, "tsbUndo_Click");
            Assert.Equal(count, pages.Data.Pages.Count);
            Assert.True(Get<ToolStripButton>(window, "tsbRedo").Enabled);
            Click(window, "tsbRedo_Click");
            Assert.Equal(count + 1, pages.Data.Pages.Count);
        }

        [Fact]
        public void WindowLayoutFloatsDocksHidesClosesAndRestores()
        {
            Project window = _main.Open(false, _main.NewProject("Plant"));
            var settings = Get<DockControl>(window, "tdSettings");
            var alarm = Get<DockControl>(window, "dwAlarm");
            Click(window, "mnuSettings_Click");
            settings.Activate();
            Click(window, "btnFloatTab_Click");
            Assert.Equal(DockSituation.Floating, settings.DockSituation);
            Click(window, "btnDockTab_Click");
            Assert.Equal(DockSituation.Document, settings.DockSituation);
            alarm.Activate();
            Click(window, "btnAutoHide_Click");
            Assert.True(alarm.Collapsed);
            Click(window, "btnFloat_Click");
            Assert.Equal(DockSituation.Floating, alarm.DockSituation);
            Click(window, "btnMnuResetLayout_Click");
            Assert.Equal(DockSituation.Docked, alarm.DockSituation);
            // View menu: a tool window is hidden and shown again; the web window can be shown.
            Click(window, "mnuAlarm_Click");
            Assert.Equal(DockSituation.None, alarm.DockSituation);
            Click(window, "mnuAlarm_Click");
            Assert.Equal(DockSituation.Docked, alarm.DockSituation);
            Assert.True(Get<ToolStripMenuItem>(window, "mnuWeb").Available);
            Click(window, "mnuWeb_Click");
            Assert.NotEqual(DockSituation.None, Get<DockControl>(window, "dwWeb").DockSituation);
            // A window whose menu entry the project hides does not come back with the layout.
            Management(window).ProjectFile.Communication.Features = 0;
            Call(window, "SetServiceModeFeatures");
            alarm.Open();
            Click(window, "btnMnuResetLayout_Click");
            Assert.Equal(DockSituation.None, alarm.DockSituation);
            // Closing the tab of the active document.
            Click(window, "mnuSettings_Click");
            settings.Activate();
            Click(window, "btnCloseTab_Click");
            Assert.Equal(DockSituation.None, settings.DockSituation);
        }

        [Fact]
        public void AboutShowsTheAboutBox()
        {
            Project window = _main.Open(true, _main.NewProject("Plant"));
            var seen = new List<string>();
            using (Answer(seen, DialogResult.OK))
            {
                Click(window, "btnAbout_Click");
            }
            Assert.Equal(new[] { "AboutBox" }, seen);
        }

        [Fact]
        public void AnOlderProjectIsConvertedAfterAVersionOfItIsKeptAndABrokenOneIsNamed()
        {
            string project = _main.NewProject("Old");
            var management = new ProjectManagement(false);
            string file = Path.Combine(project, "Project.rnp");
            ProjectFile old = management.LoadProject(file);
            old.Version = 200;
            management.ProjectSave(file, old);
            Project window = _main.Open(false, _main.NewProject("Plant"));
            object[] args = { project, true, true };
            // The conversion asks for an OEM folder; there is none.
            using (Answer(null, DialogResult.No))
            {
                Assert.True((bool)Call(window, "ConvertProject", args));
            }
            Assert.Equal(300, management.LoadProject(file).Version);
            Assert.Single(Directory.GetFiles(Path.Combine(project, "Version"), "Project_*.zip"));

            // A VVS8 project whose .rsc is cut short is refused, naming the project and the cause.
            string broken = Path.Combine(_main.Root, "Broken.v8");
            Directory.CreateDirectory(broken);
            File.WriteAllText(Path.Combine(broken, "Broken.rsc"), "<PROJECT>");
            var error = Assert.Throws<Exception>(() => Call(window, "ConvertProject", new object[] { broken, true, true }));
            Assert.Equal("Unable to import project '" + broken + "'. " + error.InnerException.Message, error.Message);

            // One whose folder has no extension to drop is not converted into itself: it stays.
            string plain = Path.Combine(_main.Root, "Plain");
            Directory.CreateDirectory(plain);
            File.WriteAllText(Path.Combine(plain, "Plain.rsc"), "<PROJECT>");
            using (Answer(null, DialogResult.Yes))
            {
                Assert.False((bool)Call(window, "ConvertProject", new object[] { plain, true, true }));
            }
            Assert.True(File.Exists(Path.Combine(plain, "Plain.rsc")));
        }

        [Fact]
        public void AChangeLogReadTwiceIsListedOnce()
        {
            var management = new ProjectManagement(false);
            var read = new ReadChangeLogEventArgs(Guid.NewGuid(), 0, ChangeLogStatus.Succeeded, "Changes", Path.Combine(_main.Root, "Cache", "ChangeLog.bin"), string.Empty);
            management.AddChangeLog(read);
            management.AddChangeLog(read);
            Assert.Equal("ChangeLog", management.ProjectFile.ParamDocBrowser.Single().File);
        }

        /// <summary>
        /// An application domain for the program's own Main as the launcher runs it (QuanoZa.exe its
        /// entry assembly), after the launcher's part (component key, stand-in classes). Not
        /// unloaded: Mono's unload of a domain that ran WinForms can crash.
        /// </summary>
        private static AppDomain ProgramDomain()
        {
            ControllerStandIn.StandIn.WriteComponentKey();
            string folder = Path.GetDirectoryName(typeof(Project).Assembly.Location);
            var setup = new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = Path.Combine(folder, "QuanoZa.exe.config") };
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            AppDomain domain = AppDomain.CreateDomain("QuanoZa", null, setup);
            domain.DoCallBack(ControllerStandIn.StandIn.RegisterFromDomainData);
            return domain;
        }

        /// <summary>
        /// In the program's domain: each form that opens is kept (its type and texts) and closed;
        /// the user settings are not written.
        /// </summary>
        private static void CloseEachForm()
        {
            ProgramSettings().SettingsSaving += (s, e) => e.Cancel = true;
            var forms = new List<string>();
            AppDomain.CurrentDomain.SetData("forms", forms);
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(all(k)));
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    // A message box draws its text itself (Mono keeps it in a field).
                    object text = form.GetType().GetField("msgbox_text", Any)?.GetValue(form);
                    forms.Add(form.GetType().Name + ": " + (text ?? string.Join("|", new[] { form }.Concat(all(form)).Where(c => c.Visible).Select(c => c.Text))));
                    form.Close();
                }
            };
            timer.Start();
        }

        private static void ShowSplashAndAbout()
        {
            new SplashForm().ShowDialog();
            new RainbowComponents.AboutBox().ShowDialog();
        }

        [Fact]
        public void SplashAndAboutShowTheProgramsVersionCopyrightCompanyAndDescription()
        {
            AppDomain domain = ProgramDomain();
            domain.DoCallBack(CloseEachForm);
            domain.ExecuteAssembly(typeof(Project).Assembly.Location, new[] { "/regserver" });
            domain.DoCallBack(ShowSplashAndAbout);
            Assert.Equal(new[]
            {
                "SplashForm: SplashForm|Copyright © " + DateTime.Now.Year + " GARRITRO",
                "AboutBox: About QuanoZa||QuanoZa|Version 11.0.0.0|Copyright © GARRITRO|GARRITRO|Engineering of building-automation controllers|OK",
            }, (List<string>)domain.GetData("forms"));
        }

        [Fact]
        public void AStartArgumentThatIsNoProjectFileIsRefused()
        {
            AppDomain domain = ProgramDomain();
            domain.DoCallBack(CloseEachForm);
            domain.ExecuteAssembly(typeof(Project).Assembly.Location, new[] { "notes.txt" });
            var forms = (List<string>)domain.GetData("forms");
            Assert.Single(forms);
            Assert.StartsWith("MessageBoxForm: File is not a", forms[0]);
        }

        [Fact]
        public void ExitFromTheStartCommandSavesProjectLayoutAndSettings()
        {
            // The program's own Main, in an application domain of its own as the launcher runs it,
            // with -lightmode and a project path (relative: a leading '/' is a switch to Main).
            string project = _main.NewProject("Plant");
            string file = Path.Combine(project, "Project.rnp");
            DateTime before = File.GetLastWriteTimeUtc(file);
            AppDomain domain = ProgramDomain();
            domain.DoCallBack(ExitWhenOpen);
            string relative = Uri.UnescapeDataString(new Uri(Environment.CurrentDirectory + "/").MakeRelativeUri(new Uri(file)).ToString());
            Assert.Equal(0, domain.ExecuteAssemblyByName(typeof(Project).Assembly.FullName, new[] { "-lightmode", relative }));
            Assert.Equal("Plant - QuanoZa (Light)", domain.GetData("title"));
            Assert.Equal(true, domain.GetData("settings saved"));
            Assert.Equal(true, domain.GetData("layout saved"));
            Assert.True(File.GetLastWriteTimeUtc(file) > before);
        }

        /// <summary>
        /// In the program's domain: once the window has opened, Exit; every question on the way
        /// out is answered No (keep the project as saved).
        /// </summary>
        private static void ExitWhenOpen()
        {
            var settings = ProgramSettings();
            settings.SettingsSaving += (s, e) =>
            {
                AppDomain.CurrentDomain.SetData("settings saved", true);
                e.Cancel = true;
            };
            Application.Idle += (s, e) =>
            {
                foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    Close(modal, DialogResult.No);
                }
                Project window = Application.OpenForms.OfType<Project>().FirstOrDefault(f => f.Visible);
                if (window != null && AppDomain.CurrentDomain.GetData("title") == null)
                {
                    AppDomain.CurrentDomain.SetData("title", window.Text);
                    // The dock layout is kept in the user's local data, under the window's name.
                    string layout = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SandDock", "QuanoZa.Project.ToolStripContentPanel.xml");
                    var dock = Get<SandDockManager>(window, "sandDockManager");
                    window.FormClosed += (o, a) =>
                    {
                        AppDomain.CurrentDomain.SetData("layout saved", File.ReadAllText(layout) == dock.GetLayout());
                        // The test thread's context keeps the loop from ending by itself.
                        Application.ExitThread();
                    };
                    window.BeginInvoke(new Action(() => Click(window, "btnExit_Click")));
                }
            };
        }
    }
}
