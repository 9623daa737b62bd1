/*
 * Runs the full-mode main window against the shared ControllerDevice.Current, and also runs the
 * watch page, scheduler and calendar controls on their own, offline. Window first writes the four
 * cache files from the device's types and objects into a new project, so the browser has object
 * data without reading the controller. Connect then switches the project to USB and waits until
 * the connection and the application both report as running. Because every test uses the same
 * device object, tests that write to it take a snapshot with Keep and restore it in finally. The
 * offline tests build their data with ControllerData and reload it from the written file to check
 * what was saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ControllerStandIn;
using EvveDex;
using RainbowComponents;
using Xunit;
using static QuanoZa.Tests.MainWindows;

namespace QuanoZa.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, so this class never shares the main
    /// window and device with another test of the same collection at the same time.
    /// </summary>
    [Collection("Main window")]
    public class WatchSchedulerCalendarTests : IDisposable
    {
        /// <summary>
        /// Each entry is "number|text". The same array serves as SecurityDescriptions and as the
        /// table that LevelText(4, Levels) looks up.
        /// </summary>
        private static readonly string[] Levels = { "0|Full Access", "4|Service", "253|Enduser" };
        private readonly MainWindows _main = new MainWindows("WatchSchedulerCalendarTests");

        public WatchSchedulerCalendarTests()
        {
            // OpenWatchPages uses Input as its working directory and System as its system
            // directory.
            Directory.CreateDirectory(Path.Combine(_main.Root, "Input"));
            Directory.CreateDirectory(Path.Combine(_main.Root, "System"));
        }

        public void Dispose()
        {
            _main.Dispose();
        }

        #region The main window

        /// <summary>
        /// This is a static device shared by every test, so its values persist from one test to the
        /// next unless they are restored.
        /// </summary>
        private static ControllerDevice Device
        {
            get { return ControllerDevice.Current; }
        }

        /// <summary>
        /// The main window of full mode (as Main makes it after the licence check) over a new
        /// project holding the cache of the stand-in's controller, read before.
        /// </summary>
        private Project Window()
        {
            // The server is registered before the cache is built, because the cache is read from
            // Device.
            StandIn.Register();
            string dir = _main.NewProject("P" + _main.Count);
            string cache = Path.Combine(dir, "Cache");
            // Each name becomes a fixed 20-byte field, and at most 19 ASCII bytes are copied so
            // the last byte stays zero. For example, the 22-character "Supply air temperature" is
            // cut to its first 19 characters.
            Func<string, byte[]> name20 = n =>
            {
                var b = new byte[20];
                Encoding.ASCII.GetBytes(n.Length > 19 ? n.Substring(0, 19) : n).CopyTo(b, 0);
                return b;
            };
            // For each type this records its id, its name field, its member count and a group flag
            // of 1 or 0.
            new Objects.ObjectTypeInformation(Device.Types.Values.Select(t => new Objects.MemberInformation(t.Id, name20(t.Name), (ushort)t.Members.Count, t.IsGroup ? 1 : 0)).ToList(), null, Device.OsVersion, null)
                .WriteFile(Path.Combine(cache, "ObjTypeInfo.bin"));
            // This writes one description per member of every type, with its static flag stored as
            // 1 or 0.
            new Objects.ObjectTypeDescription(Device.Types.Values.SelectMany(t => t.Members.Select(m => new Objects.MemberDescription(t.Id, m.Id, name20(m.Name), m.DataType, (ushort)(m.Static ? 1 : 0), (ushort)m.CovType, m.Access, 0))).ToList(), null, Device.OsVersion, null)
                .WriteFile(Path.Combine(cache, "ObjTypeDesc.bin"));
            // This builds one instance entry for each value of each device object.
            var members = Device.Objects.SelectMany(o => o.Values.Select(v => new Objects.MemberInstanceData(o.Type, o.UniqueId, v.Key, v.Value, 0, 0, 0, (ushort[])null, 0))).ToList();
            new Objects.ObjectInstanceData(members, null, Device.OsVersion, null).WriteFile(Path.Combine(cache, "ObjInstData.bin"));
            // The same list is written as both current and default data, so both start equal.
            new Objects.ObjectInstanceData(members, null, Device.OsVersion, null).WriteFile(Path.Combine(cache, "ObjInstDataDef.bin"));

            // A modal box that a job opens is answered with its default button.
            return _main.Open(false, dir, f => false);
        }

        /// <summary>Connects the window to the stand-in's USB device and waits for the running application.</summary>
        private static void Connect(Project window)
        {
            var com = Get<ProjectManagement>(window, "_projMgmt").ProjectFile.Communication;
            // The number 7 is set together with the USB interface type. The chained assignment
            // makes the parameter and the target string both the device's USB id.
            com.Kind = 7;
            com.IfType = "USB";
            com.IfPar = com.TargetStr = Device.UsbDeviceId;
            Call(window, "connectMenu_Click", window, EventArgs.Empty);
            // Waiting for both values matters: a connection can report as up before the
            // application reports as running.
            Pump(() => Get<int>(window, "_conState") > 0 && Get<int>(window, "_appRun") > 0);
        }

        /// <summary>The members of the device's objects as they are now, put back by the action returned (all tests share the device).</summary>
        private static Action Keep(params string[] ids)
        {
            // ToList copies the value entries as they are now, so later writes to the object do
            // not change the snapshot. ToDictionary throws if two ids give the same object.
            var kept = ids.Select(id => Device.Find(id)).ToDictionary(o => o, o => o.Values.ToList());
            return () =>
            {
                foreach (var pair in kept)
                {
                    // This writes each saved value back by its key; keys added after the snapshot
                    // stay in place.
                    pair.Value.ForEach(v => pair.Key.Values[v.Key] = v.Value);
                }
            };
        }

        [Fact]
        public void OnlineAWatchPageShowsTheControllersValueAndFollowsItsChanges()
        {
            Project window = Window();
            Action restore = null;
            try
            {
                Connect(window);
                // Keep is called after Connect, so if Connect throws, restore is still null, and
                // the null-conditional call in finally skips it.
                restore = Keep("0x1001 0x00010002");
                Call(window, "OpenDoc", "tnWatchPages");
                var uc = Get<WatchPagesControl>(window, "ucWatchPages");
                Assert.True(uc.Online);
                uc.AddPage();
                uc.AddItem(new ObjectId("0x1001 0x00010002"));
                // The values are watched (COV) while the window is the active one.
                Get<TD.SandDock.DockControl>(window, "tdWatchPages").Activate();
                // Column 7 holds the value, which reaches the grid asynchronously, so the test
                // pumps messages until it appears.
                Pump(() => Equals(uc.Items.Rows[0].Cells[7].Value, "21"));
                Assert.Equal("21", uc.Items.Rows[0].Cells[7].Value);
                // The write happens while holding Device.Sync, the lock the device provides for
                // its values.
                lock (Device.Sync)
                {
                    Assert.Equal(DeviceState.Ok, Device.Write("0x1001 0x00010002", ObjectId.MemberPresentValue, 25f, 4));
                }
                // The new value reaches the page only through the change notification, so the test
                // waits for it here as well.
                Pump(() => Equals(uc.Items.Rows[0].Cells[7].Value, "25"));
                Assert.Equal("25", uc.Items.Rows[0].Cells[7].Value);
            }
            finally
            {
                restore?.Invoke();
                Call(window, "disconnectMenu_Click", window, EventArgs.Empty);
            }
        }

        [Fact]
        public void AMemberDroppedFromTheBrowserOnAWatchPageShowsItsNameAndMappingAtOnce()
        {
            Project window = Window();
            Call(window, "OpenDoc", "tnWatchPages");
            var uc = Get<WatchPagesControl>(window, "ucWatchPages");
            uc.AddPage();
            var dragged = ObjectBrowserControl.DragData(new ObjectId("0x1001 0x00010002 0x0100"));
            // The protected OnDragDrop is called directly with the browser's drag data, so no
            // mouse input is needed.
            Call(uc.Items, "OnDragDrop", new DragEventArgs(dragged, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // Columns 1 and 6 show the name and the mapping straight away, taken from the cache
            // with no connection.
            Assert.Equal(new object[] { "Supply air temperature - PresentValue", "SUPPLY AIR TEMP" }, new[] { 1, 6 }.Select(c => uc.Items.Rows[0].Cells[c].Value));
        }

        [Fact]
        public void OnlineASchedulerAndItsCalendarAreWrittenToTheControllerAndReadBack()
        {
            Project window = Window();
            Action restore = null;
            try
            {
                Connect(window);
                // Both the scheduler and its calendar are written in this test, so both are
                // snapshotted.
                restore = Keep("0x220A 0x00000001", "0x2209 0x00000001");
                Call(window, "OpenDoc", "tnSchedulers");
                var uc = Get<SchedulersControl>(window, "ucSchedulers");
                Assert.Equal("Heating times", uc.Schedulers.Rows[0].Cells[0].Value);
                uc.SelectScheduler(0);
                // While online, SetRange writes to the device at once: the start time goes to
                // member 514 and the value to member 520.
                Assert.True(uc.SetRange("08:00", "17:00", "21.5"));
                DeviceObject scheduler = Device.Find("0x220A 0x00000001");
                Assert.Equal<object>(new Scheduler.Rule(8, 0).TimeBacNet, scheduler.Values[514]);
                Assert.Equal<object>(21.5f, scheduler.Values[520]);
                // Read (the toolbar's) shows the switching times the controller holds now.
                lock (Device.Sync)
                {
                    // Changing member 515 on the device is not shown until Start and
                    // SelectScheduler read the scheduler again. After that, the range ends at
                    // 18:00.
                    Assert.Equal(DeviceState.Ok, Device.Write("0x220A 0x00000001", 515, new Scheduler.Rule(18, 0).TimeBacNet, 0));
                }
                uc.Start();
                uc.SelectScheduler(0);
                Assert.Equal(new[] { "08:00 18:00 21.5" }, Rows(uc));

                // The scheduler's calendar opens in its window, online: a rule reaches the controller.
                uc.OpenCalendar();
                Assert.Equal(TD.SandDock.DockSituation.Document, Get<TD.SandDock.DockControl>(window, "tdCalendars").DockSituation);
                var calendars = Get<CalendarsControl>(window, "ucCalendars");
                // Index -1 adds a new rule. The rule's choice reaches the device's member 532
                // without a save.
                Assert.True(calendars.SetRule(-1, "Range", "2024-03-01", "2024-03-20", string.Empty));
                Assert.Equal<object>((ushort)CalendarData.Choice.Range, Device.Find("0x2209 0x00000001").Values[532]);
            }
            finally
            {
                restore?.Invoke();
                Call(window, "disconnectMenu_Click", window, EventArgs.Empty);
            }
        }

        [Fact]
        public void AReopenedProjectShowsItsOpenWatchPagesSchedulersAndCalendarsWithTheirData()
        {
            Project window = Window();
            string dir = Get<ProjectManagement>(window, "_projMgmt").CurrentProjectDirectory;
            var pages = Get<WatchPagesControl>(window, "ucWatchPages");
            try
            {
                // Connected, the browser reads the controller's objects into the cache, whose
                // files the project keeps.
                Connect(window);
                // The test waits for the cache to finish loading so the save below writes complete
                // cache files into the project.
                Pump(() => !Get<BrowseControl>(window, "ucBrowse").CacheFiles.Loading);
                Call(window, "OpenDoc", "tnWatchPages");
                pages.AddPage();
                pages.AddItem(new ObjectId("0x1001 0x00010002 0x0100"));
                foreach (string node in new[] { "tnSchedulers", "tnCalendars", "tnHMI" })
                {
                    Call(window, "OpenDoc", node);
                }
                // Saving writes the open documents and the watch page, so the reopened project can
                // show them.
                Click(window, "btnSaveAll_Click");
            }
            finally
            {
                Call(window, "disconnectMenu_Click", window, EventArgs.Empty);
            }
            window.Dispose();

            // Opened again, the tabs come back while the browser reads the cache in the background.
            var shown = new List<string>();
            // The text of each box is recorded: from its label for a MessageForm, otherwise from
            // the window title.
            window = _main.Open(false, dir, f => { shown.Add(f is MessageForm ? Get<Label>(f, "_lblText").Text : f.Text); return false; });
            pages = Get<WatchPagesControl>(window, "ucWatchPages");
            pages.SelectPage("Page1");
            // The value 21 comes from the saved cache, because this window is not connected.
            Assert.Equal(new object[] { "Supply air temperature - PresentValue", "21" }, new[] { 1, 7 }.Select(c => pages.Items.Rows[0].Cells[c].Value));
            Assert.Equal("Heating times", Get<SchedulersControl>(window, "ucSchedulers").Schedulers.Rows[0].Cells[0].Value);
            Assert.Equal("Holidays", Get<CalendarsControl>(window, "ucCalendars").Calendars.Rows[0].Cells[0].Value);
            // Connected, HMI's Import Watch Page has the object data it checks for and makes the
            // HMI database of the watch pages (the HMI editor's database is taken as a whole file).
            try
            {
                Connect(window);
                var hmi = Get<HmiControl>(window, "ucHMI");
                // An empty HMI.mdb file is enough here, because the database is taken as a whole
                // file.
                File.WriteAllText(Path.Combine(dir, "Input", "HMI.mdb"), string.Empty);
                shown.Clear();
                Call(hmi, "btnImportWatchPage_Click", hmi, EventArgs.Empty);
                // The import must show exactly one distinct message, and it must be the success
                // message.
                Assert.StartsWith("Database imported successfully.", Assert.Single(shown.Distinct()));
                Assert.True(File.Exists(Path.Combine(dir, "Input", "HMI_WP.mdb")));
                Assert.Contains("0x1001 0x00010002 Supply air temperature", File.ReadAllText(Path.Combine(dir, "Cache", "HMI_WP.log")));
            }
            finally
            {
                Call(window, "disconnectMenu_Click", window, EventArgs.Empty);
            }
        }

        [Fact]
        public void ImportWatchPageMakesAPageOfTheHmiDatabase()
        {
            Project window = Window();
            var info = Get<ProjectManagement>(window, "_projMgmt").ProjectInfo;
            // The project's HMI database, as the HMI editor made it (the stand-in takes it whole).
            File.WriteAllText(Path.Combine(info.InputDirectory, "HMI.mdb"), string.Empty);
            Call(window, "OpenDoc", "tnWatchPages");
            var uc = Get<WatchPagesControl>(window, "ucWatchPages");
            // PerformClick runs the button's Click handlers, just as a user click would.
            Get<ToolStripItem>(uc, "_btnImport").PerformClick();
            var page = uc.Data.GetPage("HMI");
            Assert.Contains(page.Items, i => i.Item != null && i.Item.ObjectId.BuildNoMember() == "0x1001 0x00010002" && i.Item.MemberRead == ObjectId.MemberPresentValue);
            // The import adds the HMI page and a single link to it on the root page.
            Assert.Equal("HMI", uc.Data.RootPage.Items.Single().Page);
            Assert.Contains("read " + Path.Combine(info.InputDirectory, "HMI.mdb"), File.ReadAllText(Path.Combine(info.CacheDirectory, "WP_HMI.log")));
        }

        #endregion

        private string Input
        {
            get { return Path.Combine(_main.Root, "Input"); }
        }

        /// <summary>
        /// The watch pages window as the main window loads it (LoadWatchPagesControl), offline.
        /// </summary>
        private WatchPagesControl OpenWatchPages()
        {
            // The properties are set in the initializer, before LoadControl reads them.
            var uc = new WatchPagesControl
            {
                WorkingDirectory = Input,
                CommonDirectory = Path.Combine(_main.Root, "Oem"),
                SystemDirectory = Path.Combine(_main.Root, "System"),
                SecurityDescriptions = Levels,
                DefaultHome = "Page10",
                LanguageDescriptions = new[] { "0|English|0" },
            };
            uc.LoadControl(null);
            uc.Settings(0, 0, 0, false);
            // Online is false and the interface is null, so the control does not reach a
            // controller.
            uc.Online = false;
            uc.SetInterface(null);
            uc.Start();
            return uc;
        }

        private static Objects.MemberInstanceData Member(ushort type, int member, object value)
        {
            // The unique id is always 1, which matches the ObjectId that Value builds.
            return new Objects.MemberInstanceData(type, 1, member, value, 0, 0, 0, string.Empty, 0);
        }

        /// <summary>
        /// A controller's data: a scheduler of a real value (command 0x2200/5, calendar 0x2209/1)
        /// with no switching times yet, and the calendar with its ten rules unused (a second rule,
        /// member 0x0215, makes an object a calendar).
        /// </summary>
        private Objects.ObjectInstanceData ControllerData(string file)
        {
            var list = new List<Objects.MemberInstanceData>
            {
                Member(ObjectId.TypeSchedulerReal, ObjectId.MemberDisplayName, "Heating"),
                Member(ObjectId.TypeSchedulerReal, ObjectId.MemberPresentValue, 20f),
                Member(ObjectId.TypeSchedulerReal, ObjectId.MemberSchedCalendarType, (ushort)ObjectId.TypeCalendar),
                Member(ObjectId.TypeSchedulerReal, ObjectId.MemberSchedCalendarId, 1u),
                Member(ObjectId.TypeSchedulerReal, ObjectId.MemberSchedCommandType, (ushort)0x2200),
                new Objects.MemberInstanceData(ObjectId.TypeSchedulerReal, 1, ObjectId.MemberSchedCommandId, 5u, 0, 0, 0, string.Empty, 0),
                Member(ObjectId.TypeCalendar, ObjectId.MemberDisplayName, "Holidays"),
            };
            // Each switching time starts as uint.MaxValue with a NaN value, so the scheduler
            // starts with no switching times.
            for (int i = 0; i < Scheduler.MaxRules; i++)
            {
                list.Add(Member(ObjectId.TypeSchedulerReal, ObjectId.MemberScheduleDayTime + i, uint.MaxValue));
                list.Add(Member(ObjectId.TypeSchedulerReal, ObjectId.MemberScheduleDayValue + i, float.NaN));
            }
            // All ten calendar rules start as Choice.Cal with every date field at uint.MaxValue,
            // which means unused.
            for (int i = 0; i < 10; i++)
            {
                list.Add(Member(ObjectId.TypeCalendar, ObjectId.MemberCalendarChoice + i, (ushort)CalendarData.Choice.Cal));
                foreach (var member in new[] { ObjectId.MemberCalendarStart, ObjectId.MemberCalendarEnd, ObjectId.MemberCalendarWNday })
                {
                    list.Add(Member(ObjectId.TypeCalendar, member + i, uint.MaxValue));
                }
            }
            var data = new Objects.ObjectInstanceData(list, null, "V1", file);
            data.WriteFile();
            // The data is written and then read back from the file, so the test uses it exactly as
            // it is loaded.
            return new Objects.ObjectInstanceData(file, false);
        }

        private static object Value(Objects.ObjectInstanceData data, ushort type, int member)
        {
            return data.Get(new ObjectId(type, 1u, member)).Value;
        }

        private static string[] Rows(SchedulersControl uc)
        {
            // The cell values of each row are joined with spaces, for example "08:00 17:00 21.5".
            return uc.Rules.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        [Fact]
        public void WatchPagesAreSavedToTheProjectAndLoadedFromFilesAndFromTheDeviceConfiguration()
        {
            var uc = OpenWatchPages();
            Assert.Equal(new[] { "Root" }, uc.Data.Pages.Select(p => p.Name));
            var page = uc.AddPage();
            Assert.Equal("Page1", page.Name);
            // A new page's Home is the page it was added from, here Root.
            Assert.Equal("Root", page.Home);
            Assert.NotNull(uc.AddItem(new ObjectId("0x2200 0x00000005 0x0100")));
            uc.SelectPage("Root");
            Assert.NotNull(uc.AddLink("Page1"));
            uc.SaveControl();
            Assert.True(File.Exists(Path.Combine(Input, "WatchPages.xml")));

            var again = OpenWatchPages();
            Assert.Equal(new[] { "Root", "Page1" }, again.Data.Pages.Select(p => p.Name));
            var item = again.Data.GetPage("Page1").Items.Single().Item;
            // The member in the added id does not become part of the item's ObjectId. It is read
            // back as MemberRead instead.
            Assert.Equal(new ObjectId(0x2200, 5u), item.ObjectId);
            Assert.Equal(ObjectId.MemberPresentValue, item.MemberRead);
            Assert.Equal("Page1", again.Data.RootPage.Items.Single().Page);

            // Light mode shows the pages of the device configuration, which it cannot change.
            var config = new WatchPagesControl { Service = true, SecurityDescriptions = Levels };
            config.LoadControl(again.Data.Save().DocumentElement);
            config.Settings(0, 0, 0, false);
            Assert.Equal(new[] { "Root", "Page1" }, config.Data.Pages.Select(p => p.Name));
            Assert.Null(config.AddPage());
            Assert.False(config.SaveControl());
        }

        [Fact]
        public void WatchPageRemovalIsUndoneAndRedoneAndTheUndoneStateIsSaved()
        {
            var uc = OpenWatchPages();
            int undoEvents = 0, modifiedEvents = 0;
            uc.UndoModified += (s, e) => undoEvents++;
            uc.ControlModified += (s, e) => modifiedEvents++;
            uc.AddPage();
            Assert.True(uc.RemovePage());
            Assert.False(uc.Data.HasPage("Page1"));
            Assert.True(uc.Modified);
            // Two events are raised, one when the page is added and one when it is removed.
            Assert.Equal(2, modifiedEvents);

            uc.Undo();
            Assert.True(uc.Data.HasPage("Page1"));
            Assert.True(uc.CanRedo);
            uc.Redo();
            Assert.False(uc.Data.HasPage("Page1"));
            uc.Undo();
            // Five undo events are raised: add, remove, undo, redo and undo.
            Assert.Equal(5, undoEvents);

            uc.SaveControl();
            // The saved state is the undone one, so Page1 is present again after reloading.
            Assert.True(OpenWatchPages().Data.HasPage("Page1"));
        }

        [Fact]
        public void SchedulerRangesAreWrittenToTheSwitchingTimesSavedAndShownAgain()
        {
            string file = Path.Combine(_main.Root, "ObjInstData.bin");
            var data = ControllerData(file);
            var uc = new SchedulersControl { ProjectDirectory = Input, ObjectInstanceData = data, ObjectInstanceDataDefault = data, SecurityDescriptions = Levels };
            var errors = new List<string>();
            uc.ControlError += (s, e) => errors.Add(e.Text);
            uc.LoadControl(null);
            uc.Settings(0, 0, 0);
            uc.SetInterface(null);
            uc.Start();
            Assert.Equal("Heating", uc.Schedulers.Rows[0].Cells[0].Value);
            Assert.Equal("Holidays", uc.Schedulers.Rows[0].Cells[2].Value);

            uc.SelectScheduler(0);
            Assert.True(uc.SetRange("08:00", "17:00", "21.5"));
            // The range 08:00–17:00 becomes two switching times. The first is 08:00 with 21.5, and
            // the second is 17:00 with no value.
            Assert.Equal(new Scheduler.Rule(8, 0).TimeBacNet, Value(data, ObjectId.TypeSchedulerReal, ObjectId.MemberScheduleDayTime));
            Assert.Equal(21.5f, Value(data, ObjectId.TypeSchedulerReal, ObjectId.MemberScheduleDayValue));
            Assert.Equal(new Scheduler.Rule(17, 0).TimeBacNet, Value(data, ObjectId.TypeSchedulerReal, ObjectId.MemberScheduleDayTime + 1));
            // The end of a range switches to no value: NaN for a real command.
            Assert.True(float.IsNaN((float)Value(data, ObjectId.TypeSchedulerReal, ObjectId.MemberScheduleDayValue + 1)));

            // A time of day ends at 24:00.
            Assert.False(uc.SetRange("22:00", "30:00", "15"));
            Assert.Equal("Times are written as hh:mm.", errors.Single());
            errors.Clear();
            // A range inside another splits it; the seventh switching time is refused.
            Assert.True(uc.SetRange("12:00", "13:00", "18"));
            Assert.True(uc.SetRange("18:00", "19:00", "15"));
            Assert.False(uc.SetRange("20:00", "21:00", "15"));
            Assert.Single(errors);
            // Column 5 holds the access level as its text from Levels, and changing it marks the
            // control as modified.
            uc.Schedulers.Rows[0].Cells[5].Value = ObjectAccess.LevelText(4, Levels);
            Assert.True(uc.Modified);
            uc.SaveControl();

            var reloaded = new Objects.ObjectInstanceData(file, false);
            var again = new SchedulersControl { ProjectDirectory = Input, ObjectInstanceData = reloaded, ObjectInstanceDataDefault = reloaded, SecurityDescriptions = Levels };
            again.LoadControl(null);
            again.Settings(0, 0, 0);
            again.SelectScheduler(0);
            Assert.Equal(new[] { "08:00 12:00 21.5", "12:00 13:00 18", "13:00 17:00 21.5", "18:00 19:00 15" }, Rows(again));
            Assert.Equal(ObjectAccess.LevelText(4, Levels), again.Schedulers.Rows[0].Cells[5].Value);

            // Deleting a range leaves the time without a value.
            Assert.True(again.DeleteRange(1));
            Assert.Equal(new[] { "08:00 12:00 21.5", "13:00 17:00 21.5", "18:00 19:00 15" }, Rows(again));
        }

        [Fact]
        public void TheSchedulersCalendarOpensAndItsRulesAreWritten()
        {
            var data = ControllerData(Path.Combine(_main.Root, "ObjInstData.bin"));
            var schedulers = new SchedulersControl { ProjectDirectory = Input, ObjectInstanceData = data, ObjectInstanceDataDefault = data };
            var calendars = new CalendarsControl { ProjectDirectory = Input, ObjectInstanceData = data, ObjectInstanceDataDefault = data, SecurityDescriptions = Levels };
            // The scheduler's calendar is shown by selecting its object in the calendar control.
            schedulers.ControlCalendar += (s, e) => calendars.Select(e.ObjectId);
            schedulers.LoadControl(null);
            schedulers.Settings(0, 0, 0);
            calendars.LoadControl(null);
            calendars.Settings(0, 0, 0);
            schedulers.SelectScheduler(0);
            schedulers.OpenCalendar();
            Assert.Equal(10, calendars.Rules.Count);

            Assert.True(calendars.SetRule(-1, "Range", "2024-03-01", "2024-03-20", string.Empty));
            var monday = CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName(DayOfWeek.Monday);
            // The test uses the culture's shortest Monday name, so it passes in any culture.
            Assert.True(calendars.SetRule(-1, "Weekday", string.Empty, string.Empty, monday));
            // The first rule is stored in the choice member at index 0.
            Assert.Equal((ushort)CalendarData.Choice.Range, Value(data, ObjectId.TypeCalendar, ObjectId.MemberCalendarChoice));
            Assert.True(CalendarData.Rule.EvalRuleCalendar(new DateTime(2024, 3, 15), calendars.Rules[0]));
            Assert.False(CalendarData.Rule.EvalRuleCalendar(new DateTime(2024, 3, 25), calendars.Rules[0]));
            // The weekday rule matches a Monday and does not match the Tuesday after it.
            Assert.True(CalendarData.Rule.EvalRuleCalendar(new DateTime(2024, 3, 18), calendars.Rules[1]));
            Assert.False(CalendarData.Rule.EvalRuleCalendar(new DateTime(2024, 3, 19), calendars.Rules[1]));
            // The weekday as shown is read back to the same rule.
            uint week;
            // The week value formatted for display parses back to the same number.
            Assert.True(CalendarsControl.TryParseWeek(TimeConvert.GetBacNetWeek(calendars.Rules[1].Week), out week));
            Assert.Equal(calendars.Rules[1].Week, week);

            // A "-" rule returns rule 0 to Choice.Cal, its unused state.
            Assert.True(calendars.SetRule(0, "-", string.Empty, string.Empty, string.Empty));
            Assert.Equal(CalendarData.Choice.Cal, calendars.Rules[0].Choice);
            calendars.SaveControl();
            var saved = new CalendarData();
            saved.Load(Input);
            // After the save, the calendar object with unique id 1 is listed when the data is
            // loaded from Input.
            Assert.Equal(new[] { new ObjectId(ObjectId.TypeCalendar, 1u) }, saved.ListObjects.Select(o => new ObjectId(o.Type, o.UniqueId)));
        }
    }
}
