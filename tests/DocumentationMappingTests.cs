/*
 * Runs xUnit tests that drive the documentation, mapping, channel editor, HMI and configuration
 * panels through ProjectManagement's Load, Start and Save calls on a temporary project folder,
 * much as a user would. Each test gets a fresh instance. The constructor creates the Input, Output
 * and Cache folders, registers ControllerStandIn.StandIn and collects LogWriter messages so that
 * failed assertions can print them; Dispose undoes this. Panels are hosted in shown forms, and
 * their private handlers are called by reflection. Modal dialogs are answered by timers that poll
 * Application.OpenForms. Results are checked through files on disk and through PDF text extracted
 * by pdftotext.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvveDex;
using Microsoft.Win32;
using Xunit;

namespace QuanoZa.Tests
{
    /// <summary>Not run beside other tests: they share the controller stand-in and the open windows.</summary>
    [CollectionDefinition(nameof(DocumentationMappingTests), DisableParallelization = true)]
    public class DocumentationMappingCollection
    {
    }

    /// <summary>
    /// The documentation, mapping, CCM editor, HMI and configuration panels as the main window
    /// loads and starts them (ProjectManagement), on a project folder and against the controller
    /// stand-in.
    /// </summary>
    [Collection(nameof(DocumentationMappingTests))]
    public class DocumentationMappingTests : IDisposable
    {
        /// <summary>
        /// A folder under the temp path with a fresh GUID for each test instance, so runs never
        /// share files. Dispose deletes it recursively, together with everything created under it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "DocumentationMappingTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The project folder "Plant" inside _root. The OEM folders the tests make are siblings of
        /// it under _root, so they go away with it too.
        /// </summary>
        private readonly string _dir;
        /// <summary>
        /// LogWriter messages raised during the test, in order. Assertions pass Log as their
        /// message so that a failure shows what the panels reported, and one test clears the list
        /// to look only at later entries.
        /// </summary>
        private readonly List<string> _log = new List<string>();
        /// <summary>
        /// Built with false and pointed at _dir before any panel is loaded. Every Load, Start and
        /// Save helper below reads and writes the project through it.
        /// </summary>
        private readonly ProjectManagement _pm;

        /// <summary>
        /// xUnit creates a new instance for each Fact, so each test has its own folder, log and
        /// ProjectManagement.
        /// </summary>
        public DocumentationMappingTests()
        {
            _dir = Path.Combine(_root, "Plant");
            // The three subfolders the tests write to and read from. They exist before
            // ProjectManagement is built on the folder.
            foreach (string sub in new[] { "Input", "Output", "Cache" })
            {
                Directory.CreateDirectory(Path.Combine(_dir, sub));
            }
            // Registration runs before any test's Connect, which reads
            // ControllerStandIn.ControllerDevice.Current for its USB id.
            ControllerStandIn.StandIn.Register();
            // LogWriter.GetInstance returns a shared instance. The handler is removed again in
            // Dispose; otherwise later instances would keep feeding messages into this test's
            // list.
            LogWriter.GetInstance().LogEvent += Logged;
            _pm = new ProjectManagement(false) { CurrentProjectDirectory = _dir };
        }

        public void Dispose()
        {
            LogWriter.GetInstance().LogEvent -= Logged;
            // Sets the process-wide AutoInstall flag back to the WinForms default (true), so the
            // next test does not depend on how this one left it.
            WindowsFormsSynchronizationContext.AutoInstall = true;
            // The recursive delete removes the project, any OEM folder and all generated files in
            // one step.
            Directory.Delete(_root, true);
        }

        private void Logged(object sender, LogEventArgs e)
        {
            _log.Add(e.Message);
        }

        /// <summary>
        /// The collected messages, one per line. Used as the failure message of assertions.
        /// </summary>
        private string Log
        {
            get { return string.Join(Environment.NewLine, _log); }
        }

        #region helpers

        /// <summary>
        /// Reads a private instance field by name. A missing name makes GetField return null and
        /// GetValue throw NullReferenceException, and a wrong T throws InvalidCastException.
        /// Private fields declared in base classes are not found this way.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>A handler of the panel, as its button or menu item calls it.</summary>
        private static object Call(object o, string name, params object[] args)
        {
            // Picks the first non-public instance method whose name and parameter count match and
            // whose parameters each accept their argument. A null argument matches any parameter
            // type, which is how Click's null sender fits any handler. First throws if nothing
            // fits. Exceptions thrown by the invoked method arrive wrapped in
            // TargetInvocationException, and void methods return null.
            return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length
                    && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(x => x)).Invoke(o, args);
        }

        /// <summary>
        /// Calls an event handler as its control would, but with a null sender and EventArgs.Empty.
        /// This matches only handlers whose second parameter is EventArgs or object, since
        /// IsInstanceOfType must accept EventArgs.Empty.
        /// </summary>
        private static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>The panel hosted in a shown window, as the main window hosts it.</summary>
        private static T Show<T>(T uc) where T : Control
        {
            PanelTests.UiContext.Install();
            // A fixed 1000x700 size gives the docked panel a real client area, which the version
            // group box check later relies on.
            var form = new Form { Size = new System.Drawing.Size(1000, 700) };
            uc.Dock = DockStyle.Fill;
            form.Controls.Add(uc);
            // Showing the form creates the window handles that the panels' handlers and layout may
            // need.
            form.Show();
            // The host form lives as long as the panel. Disposing the panel at the end of a test's
            // using block also disposes its form, so hosts do not pile up in Application.OpenForms
            // between tests.
            uc.Disposed += (s, e) => form.Dispose();
            return uc;
        }

        /// <summary>The next modal form of type T is filled in and closed with the given result.</summary>
        private static void Answer<T>(Action<T> fill, DialogResult result = DialogResult.OK) where T : Form
        {
            // A WinForms timer ticks on the UI thread, including inside the modal dialog's own
            // message loop. That lets it reach the dialog the code under test is blocked on, so it
            // must be armed before the call that opens the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // Only a visible modal form of type T counts. Until one appears, each tick returns
                // and tries again 20 ms later. With T as Form, any modal dialog matches.
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal);
                if (f == null) return;
                // The timer is disposed before fill runs, so it answers exactly one dialog. A fill
                // that arms another Answer, as the security test does, leaves the next dialog to
                // that new timer.
                timer.Dispose();
                fill(f);
                // Setting DialogResult on a modal form closes it, and ShowDialog returns this
                // value.
                f.DialogResult = result;
            };
            timer.Start();
        }

        /// <summary>
        /// Processes messages until done returns true or ten seconds pass, whichever comes first.
        /// It does not fail on timeout, so callers assert their condition afterwards, for example
        /// Assert.True(read, Log).
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < until; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Opens a communication object over the USB interface, using the device id of
        /// ControllerDevice.Current. PanelTests.UiContext.Install runs first, as in Show.
        /// </summary>
        private static RAINBOWCOMHANDLERLib.RainbowCommunicationClass Connect()
        {
            PanelTests.UiContext.Install();
            var com = new RAINBOWCOMHANDLERLib.RainbowCommunicationClass();
            com.InterfaceType = "USB";
            com.InterfaceParameter = ControllerStandIn.ControllerDevice.Current.UsbDeviceId;
            com.Connect(false);
            return com;
        }

        private static string PdfText(string pdf)
        {
            // Runs pdftotext with -layout and "-" as the output, so the text comes back on
            // standard output with its columns kept and pages separated by form feeds, which the
            // page test splits on. The quotes keep paths with spaces, such as "Mapping-Process bus
            // P2P.pdf", as one argument.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // Reading all output before WaitForExit avoids blocking when the pipe buffer fills.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        private static IEnumerable<string> Rows(ListView list)
        {
            // Each item becomes its sub-item texts joined by '|', the first being the item's own
            // text. For example, an item "Commissioning" with sub-item "ObjInstDataPar1" and one
            // more column gives "Commissioning|ObjInstDataPar1|…". Tests cut that last column off
            // with LastIndexOf('|').
            return list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
        }

        private static void Select(ListView list, Func<ListViewItem, bool> which)
        {
            // Selected is set on every item, so items that do not match are deselected rather than
            // left as they were.
            foreach (ListViewItem item in list.Items)
            {
                item.Selected = which(item);
            }
        }

        private static T Tab<T>(Control uc) where T : Control
        {
            // Looks inside the document-style dock windows of the panel's sandDockManager and
            // returns the last control of type T in the order GetDockControls lists them, or null
            // if there is none.
            return Field<TD.SandDock.SandDockManager>(uc, "sandDockManager").GetDockControls(TD.SandDock.DockSituation.Document)
                .SelectMany(d => d.Controls.OfType<T>()).LastOrDefault();
        }

        private string Oem()
        {
            // Creates an "Oem" folder with a Mapping subfolder under _root, saves a default
            // OemFile there, makes it the project's current OEM directory and returns the folder.
            string oem = Path.Combine(_root, "Oem");
            Directory.CreateDirectory(Path.Combine(oem, "Mapping"));
            _pm.SaveOem(oem, new OemFile());
            _pm.CurrentOemDirectory = oem;
            return oem;
        }

        /// <summary>
        /// Acrobat's marks that the documentation asks for before it shows a PDF in its viewer
        /// (here the viewer's stand-in): its registry key and its ActiveX file under Common Files,
        /// which Mono gives as "" (so the folder "Adobe\Acrobat\ActiveX" of the current folder).
        /// </summary>
        private static IDisposable InstallViewer()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "Adobe\\Acrobat\\ActiveX");
            Directory.CreateDirectory(folder);
            // The marker file is made with touch and later removed with rm -r. Both are external
            // commands, so this helper needs a Unix-like host.
            Process.Start("touch", "'" + Path.Combine(folder, "AcroPDF.dll") + "'").WaitForExit();
            // Creating and closing the key is enough, since only its presence is set up.
            Registry.ClassesRoot.CreateSubKey("acrobat").Close();
            // Disposing the result removes the key tree and the folder, so tests wrap the call in
            // using. DeleteSubKeyTree throws if the key is already gone.
            return new Cleanup(() =>
            {
                Registry.ClassesRoot.DeleteSubKeyTree("acrobat");
                Process.Start("rm", "-r '" + folder + "'").WaitForExit();
            });
        }

        /// <summary>
        /// Runs its action on every Dispose call, so disposing twice runs the action twice.
        /// </summary>
        private sealed class Cleanup : IDisposable
        {
            private readonly Action _action;

            public Cleanup(Action action)
            {
                _action = action;
            }

            public void Dispose()
            {
                _action();
            }
        }

        /// <summary>
        /// Shows a DocumentationControl, loads it from the project and starts it with the given
        /// communication object. When online, it then pumps messages until _cacheFiles raises
        /// ControlFinished or ten seconds pass.
        /// </summary>
        private DocumentationControl Documentation(object com, bool online)
        {
            var uc = Show(new DocumentationControl());
            _pm.LoadDocumentationControl(uc);
            // Online, Start reads the controller's object data in the background first.
            bool read = !online;
            // Subscribed before Start so that an early ControlFinished is not missed. Offline,
            // read is already true and Pump returns at once.
            Field<RainbowComponents.CacheFiles>(uc, "_cacheFiles").ControlFinished += (s, e) => read = true;
            ProjectManagement.StartDocumentationControl(uc, com, online);
            Pump(() => read);
            return uc;
        }

        /// <summary>
        /// Shows a MappingControl, routes its ControlSave to the project, loads it, gives it
        /// default instance data for two members of one object and starts it.
        /// </summary>
        private MappingControl Mapping(object com, bool online)
        {
            var uc = Show(new MappingControl());
            // Every ControlSave the panel raises calls SaveMappingControl for this panel.
            uc.ControlSave += (s, e) => _pm.SaveMappingControl(uc);
            _pm.LoadMappingControl(uc);
            // Assigned between Load and Start, so Start already sees these defaults.
            uc.ObjectInstanceDataDefault = new Objects.ObjectInstanceData(new List<Objects.MemberInstanceData>
            {
                new Objects.MemberInstanceData(0x1001, 0x00010001, 0x0001, 12.5f, 0, 0, 0, string.Empty, 0),
                new Objects.MemberInstanceData(0x1001, 0x00010001, 0x5000, 0, 0, 0, 0, string.Empty, 0),
            });
            _pm.StartMappingControl(uc, com, online);
            return uc;
        }

        #endregion

        [Fact]
        public void ParameterSetAndChangeLogAreDocumentedAsReadablePdfsInTheCurrentPrintFont()
        {
            // Writes a parameter file into Cache for one object with two members, one numeric and
            // one text. The text member is what the PDF check looks for.
            new Objects.ObjectInstanceData(new List<Objects.MemberInstanceData>
            {
                new Objects.MemberInstanceData(0x1001, 1, 0x0001, 21.5f, 0, 0, 0, string.Empty, 0),
                new Objects.MemberInstanceData(0x1001, 1, 0x1100, "Outside temperature", 0, 0, 0, string.Empty, 0),
            }, null, "V11.02", Path.Combine(_dir, "Cache", "ObjInstDataPar1.bin")).WriteFile();
            // A change-log XML with one row whose second column is "35". That value is looked for
            // in ChangeLog1.pdf.
            File.WriteAllText(Path.Combine(_dir, "Output", "ChangeLog1.xml"),
                "<documentation><head><column width='15'>Member</column><column width='10'>New Value</column></head>" +
                "<body><row object='0x1002 0x00010003 0x0001'><column>0x1002 0x00010003 0x0001</column><column>35</column></row></body></documentation>");
            // Two documentation entries. File names the source without its extension, and LoadType
            // is Normal for the cached parameter file and ChangeLog for the XML.
            _pm.ProjectFile.ParamDocBrowser = new[]
            {
                new ProjectFile.cParamUpAndDown { Description = "Commissioning", File = "ObjInstDataPar1", LoadType = ParameterUpAndDownloadVersion.Normal },
                new ProjectFile.cParamUpAndDown { Description = "Changes", File = "ChangeLog1", LoadType = ParameterUpAndDownloadVersion.ChangeLog },
            };
            // The print font and margins are written and read back the same in a comma culture.
            _pm.ProjectFile.DataPoints.DocumentationFont = "Courier New,8.25,0,0,128";
            // "20.5" holds a decimal point, which de-DE treats as a group separator. It is
            // checked, like the font size 8.25 below, to round-trip under that culture.
            _pm.ProjectFile.DataPoints.DocumentationMargin = "20.5,20,20,20";
            // The thread culture is saved here and restored in finally, because the thread is
            // shared with other tests.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Offline, with a communication object that is not connected, so Documentation
                // does not wait. The usings dispose in reverse order: InstallViewer's cleanup runs
                // first, then the panel.
                using (var uc = Documentation(new RAINBOWCOMHANDLERLib.RainbowCommunicationClass(), false))
                using (InstallViewer())
                {
                    var files = Field<ListView>(uc, "lvFile");
                    // The last column is cut off before comparing, leaving the description and
                    // file name of each row.
                    Assert.Equal(new[] { "Commissioning|ObjInstDataPar1", "Changes|ChangeLog1" }, Rows(files).Select(r => r.Substring(0, r.LastIndexOf('|'))));
                    // Every row is selected, so a single Open produces both PDFs and one viewer
                    // tab for each.
                    Select(files, i => true);
                    Field<ToolStripMenuItem>(uc, "btnOpen").PerformClick();

                    // The parameter entry's PDF gets a "Docu_" prefix, while the change log's PDF
                    // keeps the entry's file name, as the two paths checked below show.
                    string pdf = Path.Combine(_dir, "Output", "Docu_ObjInstDataPar1.pdf");
                    Assert.True(File.Exists(pdf), Log);
                    Assert.Contains("Outside temperature", PdfText(pdf));
                    Assert.Contains("35", PdfText(Path.Combine(_dir, "Output", "ChangeLog1.pdf")));
                    // Tabs follow the order of the rows. Each must hold exactly one viewer, or
                    // Single throws, and that viewer's PdfPath must be the PDF of its row.
                    Assert.Equal(new[] { pdf, Path.Combine(_dir, "Output", "ChangeLog1.pdf") },
                        Field<TD.SandDock.SandDockManager>(uc, "sandDockManager").GetDockControls(TD.SandDock.DockSituation.Document)
                            .Select(d => d.Controls.OfType<DocumentationViewControl>().Single().PdfPath));

                    // Checks the font conversion both ways through _docData's private methods. The
                    // stored print font fills the dialog's Font and Color, giving size 8.25 and
                    // Color.B 128. Then the dialog is turned back into a string.
                    var dialog = new FontDialog();
                    Call(Field<object>(uc, "_docData"), "GetDrawingFontFromPdfSharpFont", dialog);
                    Assert.Equal(8.25f, dialog.Font.Size);
                    Assert.Equal(128, dialog.Color.B);
                    Call(Field<object>(uc, "_docData"), "GetPdfSharpFontFromDrawingFont", dialog);
                    // Only the tail of FontPrint is compared, so the font name is not checked.
                    Assert.EndsWith(",8.25,0,0,128", uc.FontPrint);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ATextDocumentWithEmptyLinesKeepsEachLineOnItsPageAboveTheFooter()
        {
            string txt = Path.Combine(_dir, "Output", "Docu_Empty.txt");
            File.WriteAllLines(txt, Enumerable.Range(1, 150).SelectMany(k => new[] { string.Empty, "Line " + k }));
            using (var uc = Documentation(new RAINBOWCOMHANDLERLib.RainbowCommunicationClass(), false))
            {
                object docData = Field<object>(uc, "_docData");
                // The value 0 of the private nested TypeEnum, built by reflection because the enum
                // is not accessible from here.
                object type = Enum.ToObject(docData.GetType().GetNestedType("TypeEnum", BindingFlags.NonPublic), 0);
                // CreatePdf is called directly with a name, the text file, that type, no mapping
                // configuration and an empty string. It returns the path of the PDF.
                string pdf = (string)Call(docData, "CreatePdf", "Empty", txt, type, MappingControl.ConfigurationType.MappingNone, string.Empty);
                // Each page's body lines stand above its footer, none is lost past the page's end.
                string[] pages = PdfText(pdf).Split('\f').Where(p => p.Trim().Length > 0).ToArray();
                Assert.Equal(Enumerable.Range(1, 150).Select(k => "Line " + k),
                    pages.SelectMany(p => p.Split('\n').Select(l => l.Trim()).TakeWhile(l => l.Length == 0 || l.StartsWith("Line ", StringComparison.Ordinal)).Where(l => l.Length > 0)));
            }
        }

        [Fact]
        public void TargetToPcReadsTheControllersObjectsIntoANewParameterFile()
        {
            // Online with a connected object, so Documentation waits for its initial object read
            // before returning.
            using (var uc = Documentation(Connect(), true))
            {
                var files = Field<ListViewEx.ListViewEx>(uc, "lvFile");
                bool read = false;
                // A second handler, added after that first read, sets read only when the finished
                // state is StateDone.
                Field<RainbowComponents.CacheFiles>(uc, "_cacheFiles").ControlFinished += (s, e) => read = e.State == RainbowComponents.CacheFiles.StateDone;
                // A cancelled read leaves no entry; the next one keeps the description typed.
                Click(uc, "btnDownload_Click");
                // EndEditing(false) closes the description editor the download button opened,
                // without accepting its text.
                Call(files, "EndEditing", false);
                // The second download opens the editor again. The text set into the private
                // _textEditor and accepted with EndEditing(true) becomes the description, and then
                // the read is awaited.
                Click(uc, "btnDownload_Click");
                Field<TextBox>(files, "_textEditor").Text = "Commissioning";
                Call(files, "EndEditing", true);
                Pump(() => read);
                Assert.True(read, Log);
                // Only one parameter entry exists, so the cancelled attempt left nothing behind.
                Assert.Equal(new[] { "Commissioning" }, uc.Parameter.Select(p => p.Description));
                // The new row's parameter file and its default file hold the controller's objects.
                string file = Path.Combine(_dir, "Cache", files.Items.Cast<ListViewItem>().Last().SubItems[1].Text);
                // The file name comes from the last row's second column. The .bin beside it is
                // loaded with false as the second argument.
                var data = new Objects.ObjectInstanceData(file + ".bin", false);
                // Counts the device's objects that have a known type and a value for at least one
                // of that type's members. The number of distinct Type/UniqueId pairs in the file
                // must equal that count.
                Assert.Equal(ControllerStandIn.ControllerDevice.Current.Objects.Count(o => ControllerStandIn.ControllerDevice.Current.TypeOf(o) != null && ControllerStandIn.ControllerDevice.Current.TypeOf(o).Members.Any(m => o.Values.ContainsKey(m.Id))), data.List.Select(m => m.ObjectId.Type + "/" + m.ObjectId.UniqueId).Distinct().Count());
                // The member addressed with ObjectId.MemberDisplayName holds the name read from
                // the device.
                Assert.Equal("Supply fan", data.Get(new ObjectId(0x1003, 0x00010004u, ObjectId.MemberDisplayName)).Value);
                // A companion file, named with "Def" appended to the parameter file's name, must
                // exist too.
                Assert.True(File.Exists(file + "Def.bin"));
            }
        }

        [Fact]
        public void DeviceMappingIsReadFromTheControllerAndKeepsItsAssignmentsOnUpdate()
        {
            // An assignment file tying one object to Boiler/Temps/Outside. The row the device read
            // adds below is named Mapping80074000, matching its memberid and language attributes.
            File.WriteAllText(Path.Combine(_dir, "Input", "ObjLang1.xml"),
                "<assignments memberid='8007' language='4000'><object set='Boiler' group='Temps' variable='Outside'>0x1001 0x00010001 0x0001</object></assignments>");
            // One configuration entry with '|'-separated fields: 0, the description "LTE channel",
            // the file ObjLang1 and the type MappingFileP2P. It becomes the first row of
            // lvMapping.
            _pm.ProjectFile.Language.Configuration = new[] { "0|LTE channel|ObjLang1|MappingFileP2P" };
            // The viewer markers exist before the panel starts and are removed only after it is
            // disposed, since the inner using ends first.
            using (InstallViewer())
            using (var uc = Documentation(Connect(), true))
            {
                // The mapping dock window is activated before its list and menu are used.
                Field<TD.SandDock.DockControl>(uc, "dwMapping").Activate();
                var list = Field<ListView>(uc, "lvMapping");
                // Armed before mnuNew so that the selection form New opens gets ObjLang1 as its
                // assignment and closes with OK.
                Answer<SelectMappingDocumentationForm>(f => f.ComVariableAssignment = "ObjLang1");
                Click(uc, "mnuNew_Click");
                // Two rows: the project's configured entry plus the new one read from the device.
                Assert.True(list.Items.Count == 2, Log);
                Assert.Equal(new[] { "LTE channel|ObjLang1", "COM LTE (Com 1)|Mapping80074000" }, Rows(list).Select(r => r.Substring(0, r.LastIndexOf('|'))));
                // uc.Mappings holds only the new entry, in the form description|name|assignment.
                Assert.Equal(new[] { "COM LTE (Com 1)|Mapping80074000|ObjLang1" }, uc.Mappings);

                string pdf = Path.Combine(_dir, "Output", "Mapping80074000.pdf");
                string text = PdfText(pdf);
                // The generated PDF must show the object with its path, the member tuple and the
                // assigned path, but must not contain "Heating valve".
                Assert.Contains("Demo controller/Outside", text);
                Assert.Contains("<0x0100,0xFFFF,52100,1,51,0,1,r>", text);
                Assert.Contains("Boiler/Temps/Outside", text);
                Assert.DoesNotContain("Heating valve", text);

                // The viewer's Update makes the PDF again, with the assignments of its row.
                File.Delete(pdf);
                // Tab returns the viewer opened for the new mapping. Its Update button must write
                // the deleted PDF again, still carrying the row's assignments.
                var view = Tab<DocumentationViewControl>(uc);
                Field<ToolStripButton>(view, "btnUpdate").PerformClick();
                Assert.Contains("Boiler/Temps/Outside", PdfText(pdf));
            }
        }

        [Fact]
        public void ReadMappingFromTheControllerIsEditedAndGeneratedWithTheCheckedFiles()
        {
            using (var uc = Mapping(Connect(), true))
            {
                var files = Field<ListView>(uc, "lvFiles");
                // The row count before reading marks the index where the new row will be appended.
                int count = files.Items.Count;
                Field<TextBox>(uc, "txtDesc").Text = "Device texts";
                // The members' names are read too, of the checked member COM LTE.
                Field<CheckBox>(uc, "chkReadMem").Checked = true;
                // Only members with a sub-item text of "0x8007" stay checked; all others are
                // unchecked.
                foreach (ListViewItem member in Field<ListView>(uc, "lvMem").Items)
                {
                    member.Checked = member.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(c => c.Text == "0x8007");
                }
                Click(uc, "btnRead_Click");
                // Waits until a row is appended, and then the new row is the one at the old count.
                Pump(() => files.Items.Count > count);
                var read = files.Items[count];
                Assert.Equal("Device texts", read.Text);
                // btnRead is enabled again once reading has finished.
                Assert.True(Field<Button>(uc, "btnRead").Enabled);
                // The row's second column names the mapping CSV in Input. It is read as UTF-16
                // with tab-separated fields.
                string csv = Path.Combine(_dir, "Input", read.SubItems[1].Text + ".csv");
                Assert.Contains(File.ReadAllLines(csv, Encoding.Unicode), l => l.StartsWith("0x1001 0x00010001\t0x1100\tOutside temperature\t", StringComparison.Ordinal));
                // Exactly one MemLang*.csv must exist, holding a single line for the one checked
                // member.
                Assert.Equal(new[] { "0x1001\t0x8007\tComLte" }, File.ReadAllLines(Directory.GetFiles(Path.Combine(_dir, "Input"), "MemLang*.csv").Single(), Encoding.Unicode));
                // The member file just read is the one selected: a Generate at once has its names.
                Click(uc, "btnGen_Click");
                // Generate writes OBH.bin in Output. Its fields are separated by ';' rather than
                // tabs, as the later checks show.
                string obh = Path.Combine(_dir, "Output", "OBH.bin");
                Assert.Contains(File.ReadAllLines(obh), l => l.Contains("ComLte"));

                // Edited in the mapping editor and saved.
                Select(files, i => i == read);
                // With only the new row selected, the edit button opens a MappingEditControl for
                // it as a document tab.
                Click(uc, "btnConfEdit_Click");
                var editor = Tab<MappingEditControl>(uc);
                var grid = editor.Controls.OfType<DataGridView>().Single();
                // The object's row is found by its first cell. Setting the third cell changes its
                // name, which marks the panel Modified.
                var row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "0x1001 0x00010001");
                row.Cells[2].Value = "Outdoor air";
                Assert.True(uc.Modified);
                // Save returns true and writes the edited name back into the same CSV.
                Assert.True(uc.Save());
                Assert.Contains(File.ReadAllLines(csv, Encoding.Unicode), l => l.StartsWith("0x1001 0x00010001\t0x1100\tOutdoor air\t", StringComparison.Ordinal));

                // Generate takes the checked mapping files only.
                Click(uc, "btnGen_Click");
                Assert.Contains(File.ReadAllLines(obh), l => l.StartsWith("0x1001 0x00010001;0x1100;Outdoor air;", StringComparison.Ordinal));
                // Once the row is unchecked, the next Generate leaves that object out of OBH.bin.
                read.Checked = false;
                Click(uc, "btnGen_Click");
                Assert.DoesNotContain(File.ReadAllLines(obh), l => l.StartsWith("0x1001 0x00010001;", StringComparison.Ordinal));
            }
        }

        [Fact]
        public void PeerToPeerChannelIsEditedAndDocumentedAsGroupTable()
        {
            // The OEM folder is created and made current before the mapping panel loads.
            Oem();
            using (var uc = Mapping(null, false))
            {
                var files = Field<ListViewEx.ListViewEx>(uc, "lvFiles");
                // The new P2P channel row opens in edit mode. EndEditing(true) accepts its text,
                // which the next line finds as "Process bus P2P".
                Click(uc, "btnNewComChannelP2P_Click");
                Call(files, "EndEditing", true);
                Select(files, i => i.Text == "Process bus P2P");
                Click(uc, "btnConfEdit_Click");
                // The channel editor opened as a tab. Its tree has set, group and variable levels,
                // built below by the New buttons with each parent selected first.
                var lte = Tab<CcmLteControl>(uc);
                var tree = Field<TreeView>(lte, "tvComChannel");
                Click(lte, "btnNewSet_Click");
                tree.SelectedNode = tree.Nodes[0];
                Click(lte, "btnNewGroup_Click");
                // Two variables are added to the first group. Each properties form is answered
                // with the data type for that pass.
                foreach (string type in new[] { "PT_UNSIGNED_INT", "PT_FLOAT" })
                {
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Answer<CcmLteVariablePropertiesForm>(f => f.SelectedDatatype = type);
                    Click(lte, "btnNewVariable_Click");
                }
                // Renumbered, the group's next variable takes the property after the last one.
                Click(lte, "btnRenumberAll_Click");
                // A third variable is added, with its properties form closed with OK unchanged.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Answer<CcmLteVariablePropertiesForm>(f => { });
                Click(lte, "btnNewVariable_Click");
                // The first variable gets an object by a simulated drop of its text form: object
                // type, unique id and member.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                var data = new DataObject(DataFormats.UnicodeText, "0x1001 0x00010001 0x0001");
                // The DragDrop handler is invoked directly with a DragEventArgs carrying Unicode
                // text. The null sender lets Call match it.
                Call(lte, "txtObject_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // After Save succeeds, SaveMappingControl stores the panel in the project, so the
                // documentation panel below lists the channel.
                Assert.True(uc.Save(), Log);
                _pm.SaveMappingControl(uc);
                string mapping = Path.Combine(_dir, "Input", "ObjLang.csv");
                // Object, LTE member, set/group/variable, then <member,state,object type,instance,property,...>.
                Assert.StartsWith("0x1001 0x00010001\t0x8007\tSet1/Group1/Variable1\t<0x0001,0x5000,52100,1,51,",
                    string.Join("\n", File.ReadAllLines(mapping, Encoding.Unicode)));
            }
            // A fresh offline documentation panel reads the project that now contains the channel.
            using (var uc = Documentation(null, false))
            {
                Field<TD.SandDock.DockControl>(uc, "dwMapping").Activate();
                Select(Field<ListView>(uc, "lvMapping"), i => i.Text == "Process bus P2P");
                try
                {
                    // The checks below read the PDF after this call, even when opening it throws
                    // Win32Exception, so the file must already be written at that point.
                    Field<ToolStripMenuItem>(uc, "mnuOpen").PerformClick();
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // Without Acrobat the PDF goes to the system's viewer, which this machine lacks.
                }
                // The group's name and object type span its variables' rows; a variable without a
                // data point has empty object cells.
                string[] lines = PdfText(Path.Combine(_dir, "Output", "Mapping-Process bus P2P.pdf")).Split('\n')
                    .Select(l => System.Text.RegularExpressions.Regex.Replace(l.Trim(), @"\s+", " ")).Where(l => l.Length > 0).ToArray();
                // Whitespace runs were collapsed to single spaces, so each row compares as plain
                // words. Variable2 and Variable3 end after their data type because their object
                // cells are empty.
                Assert.Contains("Group1 52100 Variable1 51 PT_UNSIGNED_INT 0x1001 0x00010001 0x0001", lines);
                Assert.Contains("Variable2 52 PT_FLOAT", lines);
                Assert.Contains("Variable3 53 PT_UNSIGNED_INT", lines);
                // The footer names the project, as the other documents' footers do.
                Assert.Contains(lines, l => l.StartsWith("Projectname: Plant "));
            }
        }

        /// <summary>The ListViewEx's in-place editor of a row's sub-item, ended with the text typed.</summary>
        private static void Edit(ListViewEx.ListViewEx list, ListViewItem item, int column, string text, Control editor = null)
        {
            if (!ReferenceEquals(item, null))
            {
                list.StartEditing(item, column);
            }
            editor = editor ?? list.Controls.OfType<TextBox>().Single(c => c.Visible);
            editor.Text = text;
            Call(list, "EndEditing", true);
        }

        [Fact]
        public void ConfigurationPanelsSaveSecurityLevelsLanguagesFootnotesAndProjectVersions()
        {
            // Security levels: a renamed level is handed on as old -> new, its description stays.
            var renamed = new Dictionary<int, int>();
            // The rename handler records each old-to-new pair and hands the data to
            // WatchPageChangeSecurityLevel, whose result replaces e.Data.
            using (var uc = Show(new ConfigSecurityControl()))
            {
                uc.SecurityLevelRenamed += (s, e) =>
                {
                    foreach (var pair in (Dictionary<int, int>)e.Data) renamed.Add(pair.Key, pair.Value);
                    e.Data = _pm.WatchPageChangeSecurityLevel((Dictionary<int, int>)e.Data, null, new RainbowComponents.CacheFiles());
                };
                _pm.LoadConfigSecurityControl(uc);
                var list = Field<ListViewEx.ListViewEx>(uc, "lvItems");
                // Level 4 is renamed to 5, a number not yet in use.
                Edit(list, list.Items.Cast<ListViewItem>().Single(i => i.Text == "4"), 0, "5");
                Edit(list, list.Items.Cast<ListViewItem>().Single(i => i.Text == "6"), 0, "2"); // taken: refused
                // Two dialogs are expected on save. The first, answered Yes, arms an answer for
                // the second, which closes with OK.
                Answer<Form>(f => Answer<Form>(g => { }), DialogResult.Yes);
                _pm.SaveConfigSecurityControl(uc);
                // Only the accepted rename reaches the event, so 6 to 2 is absent.
                Assert.Equal(new Dictionary<int, int> { { 4, 5 } }, renamed);
                // Every description is kept, and level 4's "Service" now stands under 5.
                Assert.Equal(new[] { "0|Full Access", "2|Factory", "5|Service", "6|User", "253|Enduser" }, _pm.ProjectFile.Security.Description);
            }

            // Languages: a new user language goes into the project's list and mapping file; the
            // project's global texts are edited in their catalog.
            string texts = Path.Combine(_dir, "Input", "ProjectText.csv");
            // A UTF-16 catalog with a header of key, comment and one language column, plus one
            // text.
            File.WriteAllLines(texts, new[] { "Key\tComment\tEnglish", "Greeting\t\tHello" }, Encoding.Unicode);
            using (var uc = Show(new ConfigLanguagesControl()))
            {
                _pm.LoadConfigLanguagesControl(uc);
                var list = Field<ListViewEx.ListViewEx>(uc, "lvLanguages");
                // New adds a row, and its editor is the cbxLang combo box, into which "Dutch" is
                // entered.
                Click(uc, "btnNew_Click");
                Edit(list, null, 0, "Dutch", Field<ComboBox>(uc, "cbxLang"));
                // The text grid is searched for among all nested controls of the tab's
                // GlobalTextControl, because All walks the whole tree.
                var grid = All(Tab<GlobalTextControl>(uc)).OfType<DataGridView>().Single();
                grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[0].Value) == "Greeting").Cells[2].Value = "Good morning";
                _pm.SaveConfigLanguagesControl(uc);
                Assert.Contains(_pm.ProjectFile.Language.Name, l => l.StartsWith("5|Dutch", StringComparison.Ordinal));
                // ReadAllLines without an encoding detects UTF-16 from the byte order mark that
                // WriteAllLines wrote with Encoding.Unicode.
                Assert.Contains("Greeting\t\tGood morning", File.ReadAllLines(texts));
            }

            // Footnotes: the typed lines go into the project.
            using (var uc = Show(new FootNoteControl()))
            {
                _pm.LoadFootNote(uc);
                // The second footer field lands at index 1 of ProjectFile.Footer.
                Field<TextBox>(uc, "txtField2").Text = "Plant room B";
                _pm.SaveFootNote(uc);
                Assert.Equal("Plant room B", _pm.ProjectFile.Footer[1]);
            }

            // Project versions: a created version is listed and recovered over later changes.
            _pm.ProjectSave();
            string input = Path.Combine(_dir, "Input", "ProjectText.csv");
            // "first" is what the version must bring back after the file is overwritten with
            // "second".
            File.WriteAllText(input, "first");
            using (var uc = Show(new ConfigProjectControl()))
            {
                // Creating a version saves a real one through ProjectManagement. The recover
                // handler only reports success, so restoring the file is left to the code that
                // runs after that event.
                uc.StartCreateVersion += (s, e) => { _pm.ProjectSaveVersion(); e.Result = true; };
                uc.StartRecoverVersion += (s, e) => e.Result = true;
                _pm.LoadConfigProjectControl(uc, false);
                // The recover button's bounds must lie inside the version group's client area in
                // the 1000x700 host.
                Assert.True(Field<GroupBox>(uc, "gbVersion").ClientRectangle.Contains(Field<Button>(uc, "btnRecoverVersion").Bounds));
                Field<TextBox>(uc, "txtComment").Text = "Before commissioning";
                Click(uc, "btnCreateVersion_Click");
                var versions = Field<ListView>(uc, "lvVersion");
                Assert.Equal("Before commissioning", versions.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
                File.WriteAllText(input, "second");
                // The single version row is selected before recovering.
                versions.Items[0].Selected = true;
                Click(uc, "btnRecoverVersion_Click");
                Assert.Equal("first", File.ReadAllText(input));
            }

            // A project file that cannot be read is kept beside its place; a version of the project
            // with an OEM folder is then refused and leaves no temporary Config.xml.
            string file = Path.Combine(_dir, "Project.rnp");
            // An unfinished XML start, which LoadProject cannot read, so it returns null.
            File.WriteAllText(file, "<ProjectFile");
            Assert.Null(_pm.LoadProject(file));
            // The unreadable content is copied unchanged to Project.rnp.bak.
            Assert.Equal("<ProjectFile", File.ReadAllText(file + ".bak"));
            string version;
            // SaveVersion gets a version name, a comment, the project folder and the OEM folder
            // that Oem() makes, and must return false here.
            Assert.False(_pm.SaveVersion("2020-01-01_10-00-00", "Broken", _dir, Oem(), false, out version));
            Assert.False(File.Exists(Path.Combine(_dir, "Version", "Config.xml")));
        }

        [Fact]
        public void OlderProjectsAreImportedOnOpen()
        {
            // VVS9 -> VVS10 -> VVS11, as the project's Open converts it (Project.ConvertProject).
            string input = Path.Combine(_dir, "Input");
            // A member list without a doc attribute. After the import it must carry doc="1".
            File.WriteAllText(Path.Combine(input, "VirtObj.xml"), "<virtual><memlist><member id='0x8007' name='COM LTE'/></memlist></virtual>");
            // GlobalText.csv is present before the import, and ProjectText.csv is expected
            // afterwards.
            File.WriteAllText(Path.Combine(input, "GlobalText.csv"), "Key\tEnglish");
            // A project saved with Version = 100 and loaded back is recognised by IsProjectVvs9.
            var project = new ProjectFile { Version = 100 };
            _pm.ProjectSave(Path.Combine(_dir, "Project.rnp"), project);
            project = _pm.LoadProject(Path.Combine(_dir, "Project.rnp"));
            Assert.True(Import.IsProjectVvs9(project));
            // Both steps run in order on the same project object, after which IsProjectVvs11
            // accepts it.
            Import.FromVvs9(_dir, project);
            Import.FromVvs10(_dir, project);
            Assert.True(Import.IsProjectVvs11(project));
            Assert.Contains("doc=\"1\"", File.ReadAllText(Path.Combine(input, "VirtObj.xml")));
            Assert.True(File.Exists(Path.Combine(input, "ProjectText.csv")));

            // (The LTE channel of an older project, Input\\CCMLTE.mdb, is read through Jet OLE DB,
            // which Mono does not have: its OleDbConnection throws, and so does its finalizer,
            // which ends the process. That step is not taken here.)
        }

        [Fact]
        public void AnOlderOemFolderTakesTheInstallsIconFontAndWebPagesOnOpen()
        {
            // A VVS10 project's OEM folder, as the project's Open converts it (Project.ConvertProject),
            // with a web entry page older than the install's OEM template: the update is answered Yes.
            string oem = Oem();
            string index = Path.Combine(oem, "HMI4Web", "index.htm");
            Directory.CreateDirectory(Path.GetDirectoryName(index));
            // The entry page gets different content and an old write time, so the template's copy
            // is newer.
            File.WriteAllText(index, "old");
            File.SetLastWriteTimeUtc(index, new DateTime(2015, 1, 1));
            var asked = new List<string>();
            // Each answered form records its title, and exactly one, "Import", must appear.
            Answer<Form>(f => asked.Add(f.Text), DialogResult.Yes);
            // FromVvs10 gets the OEM folder, its loaded OEM.rnp and false, and must report
            // success.
            Assert.True(Import.FromVvs10(oem, _pm.LoadOem(Path.Combine(oem, "OEM.rnp")), false));
            Assert.Equal(new[] { "Import" }, asked);
            Assert.True(File.Exists(Path.Combine(oem, "Mapping", "Icon.tte")) && File.Exists(Path.Combine(oem, "Mapping", "Icon.euf")));
            // The entry page must now equal the template copy under
            // ProjectInfo.OemProjectTemplateDirectory.
            Assert.Equal(File.ReadAllText(Path.Combine(ProjectInfo.OemProjectTemplateDirectory, "HMI4Web", "index.htm")), File.ReadAllText(index));
            // The folder for each web version gets main.htm and busy.gif.
            foreach (string web in new[] { "VVS10", "VVS11" })
            {
                Assert.True(File.Exists(Path.Combine(oem, "HMI4Web", web, "main.htm")) && File.Exists(Path.Combine(oem, "HMI4Web", web, "busy.gif")));
            }
            // A missing entry page is copied in as well.
            File.Delete(index);
            // A dialog answer is armed again in case the second run asks too. Only the recreated
            // file is checked.
            Answer<Form>(f => asked.Add(f.Text), DialogResult.Yes);
            Assert.True(Import.FromVvs10(oem, _pm.LoadOem(Path.Combine(oem, "OEM.rnp")), false));
            Assert.True(File.Exists(index));
        }

        /// <summary>
        /// Every descendant control, depth-first, each parent before its children. The control
        /// passed in is not included.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>The next file dialog takes the file and is closed with its Open button.</summary>
        private static void AnswerFile(string file)
        {
            // Works like Answer, but for the first visible modal form of any type. The file goes
            // into the first ComboBox of exactly that type with DropDown style, and then the
            // single button labelled Open or Save is clicked.
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Modal);
                if (f == null) return;
                timer.Dispose();
                All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                All(f).OfType<Button>().Single(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void SnippetTokensAreAutoNumberedByTheirType()
        {
            string snippet = Path.Combine(_root, "Pump.txt");
            // Four tab-separated lines, each an object, "1" and a token: two MB tokens with
            // addresses 0010 and 0011, and two NAME tokens with Out1.
            File.WriteAllLines(snippet, new[]
            {
                "0x1001 0x00010001\t1\tMB:<#2#'Register'#x#0010#>",
                "0x1001 0x00010002\t1\tMB:<#2#'Register'#x#0011#>",
                "0x1002 0x00010003\t1\tNAME:<#4#'Name'#x#Out1#>",
                "0x1003 0x00010004\t1\tNAME:<#4#'Name'#x#Out1#>",
            });
            using (var uc = Mapping(null, false))
            {
                var files = Field<ListViewEx.ListViewEx>(uc, "lvFiles");
                // The file dialog answer is armed before the import menu opens it.
                // EndEditing(true) then accepts the new row's name, which starts with "Pump".
                AnswerFile(snippet);
                Click(uc, "mnuConfImportSnippet_Click");
                Call(files, "EndEditing", true);
                Select(files, i => i.Text.StartsWith("Pump", StringComparison.Ordinal));
                // Exactly one row must match, so the editor opens for the imported snippet.
                Assert.Equal(1, files.SelectedItems.Count);
                Click(uc, "btnConfEdit_Click");
                var editor = Tab<CcmSnippetControl>(uc);
                var grid = Field<DataGridView>(editor, "dgvAddressResolvingEditor");
                var address = Field<DataGridViewColumn>(editor, "colAddress").Index;
                Assert.Equal(4, grid.Rows.Count);
                // Selects the given rows, answers the numbering form with start 5, step 2 and 3
                // digits, runs it and returns every Address cell. Start 5 and step 2 give 5 and 7,
                // and 3 digits pad them to "005" and "007".
                Func<int[], string[]> number = rows =>
                {
                    grid.ClearSelection();
                    foreach (int r in rows) grid.Rows[r].Selected = true;
                    Answer<CcmSnippetAutoNumberingForm>(f =>
                    {
                        Field<NumericUpDown>(f, "nudStartNumber").Value = 5;
                        Field<NumericUpDown>(f, "nudStep").Value = 2;
                        Field<NumericUpDown>(f, "nudNumberOfDigits").Value = 3;
                    });
                    Click(editor, "mnuAutoNumbering_Click");
                    return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[address].Value)).ToArray();
                };
                // Integers get the bare number, strings their trailing digits replaced.
                Assert.Equal(new[] { "005", "007" }, number(new[] { 0, 1 }).Take(2));
                // The NAME rows keep their text prefix, so Out1 loses its trailing digit and
                // becomes Out005 and Out007.
                Assert.Equal(new[] { "Out005", "Out007" }, number(new[] { 2, 3 }).Skip(2));
                // Rows of different types are not numbered together.
                _log.Clear();
                // Rows 1 and 2 mix the two token kinds. Every address stays as the previous runs
                // left it, and the log reports the mismatch.
                Assert.Equal(new[] { "005", "007", "Out005", "Out007" }, number(new[] { 1, 2 }));
                Assert.Contains(_log, l => l.Contains("has different datatype"));

                // An Address typed into its cell is checked and stored: Reload shows it again.
                grid.ClearSelection();
                // The cell is edited through its editing control, as typing would do, and
                // committed with EndEdit.
                grid.CurrentCell = grid.Rows[0].Cells[address];
                grid.Rows[0].Selected = true;
                grid.BeginEdit(true);
                grid.EditingControl.Text = "0020";
                grid.EndEdit();
                // Reload reads the snippet again, so seeing "0020" afterwards shows the value was
                // stored and not just displayed.
                Click(editor, "mnuReload_Click");
                Assert.Equal("0020", Convert.ToString(grid.Rows[0].Cells[address].Value));
            }
        }

        [Fact]
        public void ModbusSlaveChannelIsCreatedAndItsRegistersAssigned()
        {
            Oem();
            using (var uc = Mapping(null, false))
            {
                var files = Field<ListViewEx.ListViewEx>(uc, "lvFiles");
                // Armed for the form the new Modbus slave channel opens, which is closed with OK
                // unchanged.
                Answer<Form>(f => { });
                Click(uc, "btnNewComChannelModbusSlave_Click");
                Call(files, "EndEditing", true);
                var item = files.Items.Cast<ListViewItem>().Last();
                // The new row's fifth column must contain "Modbus". On failure, every row and the
                // log are shown.
                Assert.True(item.SubItems[4].Text.Contains("Modbus"), string.Join(";", Rows(files)) + Log);
                Select(files, i => i == item);
                Click(uc, "btnConfEdit_Click");
                var modbus = Tab<CcmModbusControl>(uc);
                Assert.NotNull(modbus);
                var tree = Field<TreeView>(modbus, "tvComChannel");
                Click(modbus, "btnNewSet_Click");
                tree.SelectedNode = tree.Nodes[0];
                Click(modbus, "btnNewGroup_Click");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // The variable's properties form is closed with OK unchanged.
                Answer<Form>(f => { });
                Click(modbus, "btnNewVariable_Click");
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                var data = new DataObject(DataFormats.UnicodeText, "0x1001 0x00010001 0x0001");
                // The object is dropped through the automation object list's handler while the
                // first variable is selected.
                Call(modbus, "lvAutomationObjects_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.True(uc.Save(), Log);
                string mapping = Path.Combine(_dir, "Input", item.SubItems[1].Text + ".csv");
                // Object, slave channel member, set/group/variable, <member,state,register,...>.
                Assert.Equal(new[] { "0x1001 0x00010001\t0x810A\tSet1/Group1/Variable1\t<0x0001,0xFFFF,H1,1>" }, File.ReadAllLines(mapping, Encoding.Unicode));
            }
        }

        [Fact]
        public void HmiIsGeneratedAsFarAsItsEditorRuns()
        {
            // A new project and its OEM project from the program's templates, on the HMI
            // databases the program ships; the project's own database as the HMI editor made it.
            _pm.CreateProject(_dir);
            // The OEM folder is set current and then filled from templates by CreateOem.
            string oem = Path.Combine(_root, "OEM");
            _pm.CurrentOemDirectory = oem;
            _pm.CreateOem(oem);
            string input = Path.Combine(_dir, "Input");
            // The shipped HMI database template becomes the project's own HMI.mdb.
            File.Copy(Path.Combine(ProjectInfo.TemplateDirectory, "HMI", HmiControl.DatabaseTemplateFile), Path.Combine(input, "HMI.mdb"));
            // "Supply air" is looked for in the generated HMI.bin, which shows that texts from
            // this language file reach the configuration.
            File.AppendAllLines(Path.Combine(input, "HMI_Lang.csv"), new[] { "1\tT1\tSupply air" }, Encoding.Unicode);
            string oemDatabase = Path.Combine(oem, "HMI", "HMI_SystemOEM.mdb");
            // HMI_SystemOEM.mdb is moved away for the first Generate and moved back before the
            // second.
            File.Move(oemDatabase, oemDatabase + ".away");
            using (var browse = Show(new BrowseControl()))
            using (var uc = Show(new HmiControl()))
            {
                // The HMI panel is loaded together with the browse panel and started before its
                // file list is read.
                _pm.LoadHmi(uc, browse);
                _pm.StartHmi(uc);
                var files = Field<ListView>(uc, "lvFile");
                Assert.Contains("HMI", Rows(files).Select(r => r.Split('|')[0]));
                Select(files, i => i.Text == "HMI");
                // A database missing: the server's error reaches the protocol with a text.
                Click(uc, "btnGenerate_Click");
                // The panel is disabled while generating, so Pump waits until it is enabled again.
                Pump(() => uc.Enabled);
                // The first Generate's error text reaches LogWriter.
                Assert.Contains("Unable to find the specified file.", Log);
                File.Move(oemDatabase + ".away", oemDatabase);
                Click(uc, "btnGenerate_Click");
                Pump(() => uc.Enabled);
                // The HMI configuration: the databases' templates and their languages.
                string config = File.ReadAllText(Path.Combine(_dir, "Output", "HMI.bin"));
                Assert.Contains("[Languages]", config);
                Assert.Contains("Supply air", config);
                // A template text file must appear in Cache after generating.
                Assert.True(File.Exists(Path.Combine(_dir, "Cache", "HMI_Templ.txt")), Log);
                // The web file: the OEM's HMI4Web pages of the web version. (The CAB after it needs
                // Cabwiz, which is not here.)
                using (var web = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(_dir, "Output", HmiControl.WebOutputFile)))
                {
                    // The web output is a zip archive with index.htm at its root.
                    Assert.NotNull(web.GetEntry("index.htm"));
                }
                // Without an OEM project the global languages are generated too.
                uc.OemDirectory = string.Empty;
                File.Delete(Path.Combine(_dir, "Output", "HMI.bin"));
                Answer<RainbowComponents.MessageForm>(f => { });
                Click(uc, "btnGenerate_Click");
                Pump(() => uc.Enabled);
                var lines = File.ReadAllLines(Path.Combine(_dir, "Output", "HMI.bin"));
                // The line after the "[GlobalLanguages]" heading must start with "Key;".
                Assert.StartsWith("Key;", lines[Array.IndexOf(lines, "[GlobalLanguages]") + 1]);
                // Languages: the language files' headers follow the project's languages.
                _pm.ProjectFile.Language.Name = new[] { "-1|Application", "0|English|0", "1|German|1", "0x4000|Com 1|0" };
                _pm.LoadLanguageHmi(uc);
                uc.UpdateLanguage();
                // The first line of HMI_Lang.csv becomes Key, Comment and the two language names,
                // separated by tabs.
                Assert.Equal("Key\tComment\tEnglish\tGerman", File.ReadAllLines(Path.Combine(input, "HMI_Lang.csv"), Encoding.Unicode)[0]);

                // (Opening a database shows it in the HMI editor, an ActiveX control: it cannot
                // make its window here (Mono's AxHost throws). Not taken here.)
            }
        }
    }
}
