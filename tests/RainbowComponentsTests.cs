/*
 * Exercises the RainbowComponents classes through xUnit facts, each arranging real WinForms
 * controls, files or cache objects and then asserting on the visible result. xUnit builds a fresh
 * class instance per fact, so the constructor and Dispose give every test its own temporary folder
 * for the file-based cases. The menu and window-state facts share persisted user settings instead:
 * they save through one instance and read back through a new one. The cache facts wait on
 * ManualResetEvent signals raised from the ControlFinished handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvveDex;
using RainbowComponents;
using Xunit;

namespace QuanoZa.Tests
{
    public class RainbowComponentsTests : IDisposable
    {
        /// <summary>
        /// The "N" Guid format is 32 hex digits without hyphens, so parallel or repeated runs never
        /// share a folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "RainbowComponentsTests" + Guid.NewGuid().ToString("N"));

        public RainbowComponentsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Recursive delete is needed because the tests leave subfolders and cache files
            // behind.
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void StopWarningShowsItsWholeTextAndItsYesButton()
        {
            using (var form = new MessageForm("WARNING", "Stopping the Application can seriously harm your plant !") { Bold = true, Type = MessageForm.MessageType.YesNo, ShowAlways = true })
            {
                // DoEvents lets the shown form process its pending layout messages before any
                // bounds are measured.
                form.Show();
                Application.DoEvents();
                // Local recursive walk that yields each child before its own descendants, so
                // controls nested in panels are found too.
                IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));
                // Single fails unless exactly one label exists, so the whole message must sit in
                // one label.
                var text = All(form).OfType<Label>().Single();
                var yes = All(form).OfType<Button>().Single(b => b.Text == "Yes");
                // Bounds are relative to each control's own parent, so all rectangles are compared
                // in screen coordinates instead.
                Rectangle client = form.RectangleToScreen(form.ClientRectangle);
                Assert.True(client.Contains(text.RectangleToScreen(text.ClientRectangle)), client + " " + text.Bounds);
                Assert.True(client.Contains(yes.RectangleToScreen(yes.ClientRectangle)), client + " " + yes.Bounds);
            }
        }

        [Fact]
        public void MruStripMenuKeepsMostRecentFirstUpToEightAndPersists()
        {
            var menu = new ToolStripMenuItem();
            var placeholder = new ToolStripMenuItem("No Project Loaded");
            menu.DropDownItems.Add(placeholder);
            string clicked = null;
            var mru = new MruStripMenu(menu, placeholder, (s, e) => clicked = e.Text);
            // The list starts from whatever earlier runs saved in the user settings, so it is
            // emptied first.
            foreach (var file in mru.GetFiles())
                mru.RemoveFile(file);
            // With no files the placeholder item must be shown.
            Assert.True(placeholder.Available);

            mru.AddFile(@"C:\a");
            mru.AddFile(@"C:\b");
            // The expected list shows that c:\A matches C:\a without regard to case and is neither
            // added again nor moved to the front.
            mru.AddFile(@"c:\A");
            Assert.Equal(new[] { @"C:\b", @"C:\a" }, mru.GetFiles());
            // FindFilenameNumber gives the entry's index and SetFirstFile moves that entry to the
            // top.
            mru.SetFirstFile(mru.FindFilenameNumber(@"C:\a"));
            Assert.Equal(new[] { @"C:\a", @"C:\b" }, mru.GetFiles());
            // Eight new files push out C:\a and C:\b: the list holds at most eight, newest first,
            // so p7 leads and C:\b gives -1.
            for (int i = 0; i < 8; i++)
                mru.AddFile(@"C:\p" + i);
            Assert.Equal(8, mru.GetFiles().Length);
            Assert.Equal(@"C:\p7", mru.GetFiles()[0]);
            Assert.Equal(-1, mru.FindFilenameNumber(@"C:\b"));
            mru.RemoveFile(@"C:\p7");
            // One file is still listed, so the placeholder stays hidden.
            Assert.False(placeholder.Available);
            // The placeholder was added first and keeps index 0, so index 1 is the top file, now
            // p6 after p7 was removed.
            menu.DropDownItems[1].PerformClick();
            Assert.Equal(@"C:\p6", clicked);

            mru.SaveToUserSettings();
            // A new instance with no click handler reads the saved list back from the user
            // settings.
            var again = new MruStripMenu(new ToolStripMenuItem(), new ToolStripMenuItem(), null);
            Assert.Equal(mru.GetFiles(), again.GetFiles());
        }

        [Fact]
        public void PersistWindowStateRestoresTheBoundsOfTheLastClose()
        {
            var bounds = new Rectangle(60, 70, 320, 240);
            // Manual start position keeps the given Bounds instead of letting Windows place the
            // form.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(10, 10, 200, 150) })
            {
                var state = new PersistWindowState { Parent = form };
                state.LoadSettings();
                form.Show();
                form.Bounds = bounds;
                // Closing stores the last bounds, 60,70,320,240, which the second form must get
                // back.
                form.Close();
            }
            using (var form = new Form())
            {
                var state = new PersistWindowState { Parent = form };
                state.LoadSettings();
                // LoadSettings alone already yields the stored bounds, before the form is shown.
                Assert.Equal(bounds, state.Bounds);
                // The designer layout comes after LoadSettings; the stored place wins on load.
                form.ClientSize = new Size(100, 100);
                form.Show();
                // After Show the form takes the stored 320x240 place, not the 100x100 client size
                // set after loading.
                Assert.Equal(bounds, form.Bounds);
                Assert.Equal(bounds, state.Bounds);
            }
        }

        [Fact]
        public void RecentFilesStayWhenTheWindowPlaceIsSavedAfterThem()
        {
            using (var form = new Form())
            {
                var state = new PersistWindowState { Parent = form };
                state.LoadSettings();
                var mru = new MruStripMenu(new ToolStripMenuItem(), new ToolStripMenuItem(), null);
                // A unique name keeps a file left over from an earlier run from satisfying the
                // check.
                mru.AddFile(@"C:\kept" + Guid.NewGuid().ToString("N"));
                mru.SaveToUserSettings();
                form.Show();
                // Closing saves the window place after the recent files were saved, and that later
                // save must keep MruFiles.
                form.Close();
                // At the next start the settings are read from the user settings again.
                Assert.Equal(mru.GetFiles(), new ComponentSettings().MruFiles.Cast<string>());
            }
        }

        [Fact]
        public void DirectoryExCopiesByPatternSubfoldersAndOnlyNewFiles()
        {
            string src = Path.Combine(_dir, "src"), dst = Path.Combine(_dir, "dst");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            File.WriteAllText(Path.Combine(src, "b.csv"), "b");
            File.WriteAllText(Path.Combine(src, "sub", "c.txt"), "c");

            // Only a.txt matches *.txt, and with both flags false the sub folder is not copied.
            Assert.Equal(1, DirectoryEx.CopyDirectory(src, dst, false, false, "*.txt"));
            Assert.False(Directory.Exists(Path.Combine(dst, "sub")));
            File.WriteAllText(Path.Combine(dst, "a.txt"), "kept");
            // With both flags true, sub/c.txt and b.csv are copied but the existing a.txt is
            // skipped, giving 2.
            Assert.Equal(2, DirectoryEx.CopyDirectory(src, dst, true, true, "*"));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(dst, "a.txt")));
            // With the default arguments all three files are copied and a.txt is overwritten.
            Assert.Equal(3, DirectoryEx.CopyDirectory(src, dst));
            Assert.Equal("a", File.ReadAllText(Path.Combine(dst, "a.txt")));
            Assert.Equal("c", File.ReadAllText(Path.Combine(dst, "sub", "c.txt")));
            // DeleteFiles removes files only in the given folder; sub/c.txt stays.
            DirectoryEx.DeleteFiles(dst, "*.*");
            Assert.Empty(Directory.GetFiles(dst));
            Assert.True(File.Exists(Path.Combine(dst, "sub", "c.txt")));
        }

        [Fact]
        public void ModifiedMarkIsAddedOnceAndLeftOutOfTheDocumentName()
        {
            var window = new Control { Text = "Mapping" };
            // The static call and the extension call do the same thing, so calling twice checks
            // that the star is not doubled.
            RainbowComponents.Functions.ModifiedText(window, true);
            window.ModifiedText(true);
            Assert.Equal("Mapping*", window.Text);
            Assert.True(RainbowComponents.Functions.IsModifiedText(window));
            // GetDocText gives the name without the mark.
            Assert.Equal("Mapping", RainbowComponents.Functions.GetDocText(window));
            // A star set off by a space is also removed.
            Assert.Equal("Mapping", "Mapping *".ModifiedText(false));
            RainbowComponents.Functions.ModifiedText(window, false);
            Assert.Equal("Mapping", window.Text);
            Assert.False(window.IsModifiedText());
        }

        [Fact]
        public void DataGridViewFilterShowsOnlyRowsMatchingEveryColumnFilter()
        {
            // Without the new-row line the grid holds exactly the three added rows.
            var grid = new DataGridViewFiltering.DataGridViewFilter { AllowUserToAddRows = false };
            grid.Columns.Add("name", "Name");
            grid.Columns.Add("kind", "Kind");
            foreach (var row in new[] { new[] { "Alpha", "x" }, new[] { "Beta", "x" }, new[] { "Alphabet", "y" } })
                grid.Rows.Add(row);
            DataGridViewFiltering.InitFilter(grid);
            // The pattern matches Alpha and Alphabet, so matching ignores case and the star is a
            // wildcard.
            grid.Filters[0] = "alpha*";
            DataGridViewFiltering.DoFilter(grid);
            Assert.Equal(new[] { true, false, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
            // Filters combine: Alphabet is dropped because its kind is y.
            grid.Filters[1] = "X";
            DataGridViewFiltering.DoFilter(grid);
            Assert.Equal(new[] { true, false, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
            // Once column 0 is cleared only the X filter is left, so both x rows show.
            DataGridViewFiltering.ClearFilter(grid, true, 0);
            Assert.Equal(new[] { true, true, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
        }

        [Fact]
        public void FtpListingLinesGiveNamesAndFolders()
        {
            bool folder;
            string name;
            // Unix-style line: a leading d marks a folder, and the name may contain spaces after
            // the time field.
            Assert.True(FtpClient.Parse("drwxr-xr-x 1 owner group 0 Jan 01 12:00 Archive 2", out folder, out name));
            Assert.True(folder);
            Assert.Equal("Archive 2", name);
            Assert.True(FtpClient.Parse("-rw-r--r-- 1 owner group 1234 Mar 5 2024 trend.csv", out folder, out name));
            Assert.False(folder);
            Assert.Equal("trend.csv", name);
            // DOS-style line: <DIR> marks a folder, otherwise a size comes before the name.
            Assert.True(FtpClient.Parse("03-15-24  01:05PM       <DIR>          Logs", out folder, out name));
            Assert.True(folder);
            Assert.True(FtpClient.Parse("03-15-24  01:05PM                  42 a b.csv", out folder, out name));
            Assert.Equal("a b.csv", name);
            // A line that is not an entry returns false.
            Assert.False(FtpClient.Parse("total 3", out folder, out name));
        }

        private static Objects.MemberInstanceData Member(uint unique, int member, object value, int hierarchy)
        {
            // Every member built here belongs to object type 0x2001; the other fields are fixed to
            // zero or empty.
            return new Objects.MemberInstanceData(0x2001, (int)unique, member, value, 0, 0, 0, string.Empty, hierarchy);
        }

        [Fact]
        public void ObjectBrowserNestsByHierarchyAndHidesUnnamedObjects()
        {
            // Object 1 is at hierarchy 0 and object 2 below it; object 3 has a value but no
            // display name.
            var data = new Objects.ObjectInstanceData(new List<Objects.MemberInstanceData>
            {
                Member(1, ObjectId.MemberDisplayName, "Plant", 0),
                Member(2, ObjectId.MemberDisplayName, "Pump", 1),
                Member(2, ObjectId.MemberPresentValue, 1.5, 1),
                Member(3, ObjectId.MemberPresentValue, 7, 1),
            });
            var browser = new ObjectBrowserControl { ObjectInstanceData = data, ObjectInstanceDataDefault = data };
            browser.Init();
            browser.Start();
            Assert.True(browser.SelectObjectId(new ObjectId(0x2001, 2u, ObjectId.MemberPresentValue)));
            Assert.Equal(new ObjectId(0x2001, 2u, ObjectId.MemberPresentValue), browser.SelectedObjectId);
            // The unnamed object 3 cannot be selected while ShowObjects is off.
            Assert.False(browser.SelectObjectId(new ObjectId(0x2001, 3u)));
            browser.ShowObjects = true;
            // Init has to run again for the ShowObjects change to reach the tree.
            browser.Init();
            Assert.True(browser.SelectObjectId(new ObjectId(0x2001, 3u)));
        }

        [Fact]
        public void CacheFilesCancelEndsAnOnlineReadAsCanceled()
        {
            ControllerStandIn.StandIn.Register();
            var com = new RAINBOWCOMHANDLERLib.RainbowCommunicationClass { InterfaceType = "USB", InterfaceParameter = ControllerStandIn.ControllerDevice.Current.UsbDeviceId };
            // Connects over USB to the device id of ControllerDevice.Current after
            // ControllerStandIn.StandIn.Register().
            com.Connect(false);
            using (var cache = new CacheFiles { Online = true, ObjectInstanceDataFile = Path.Combine(_dir, "ObjInstData.bin") })
            {
                cache.SetInterface(com);
                var done = new ManualResetEvent(false);
                int state = -1;
                // Canceled while it reads the objects, as closing the browser cancels it.
                cache.ControlText += (s, e) => { if (e.Text.StartsWith("Reading 0x", StringComparison.Ordinal)) cache.Cancel(); };
                // The handler records the final state and signals the waiting test thread.
                cache.ControlFinished += (s, e) => { state = e.State; done.Set(); };
                // Read runs in the background, so the test waits up to ten seconds for
                // ControlFinished.
                cache.Read(false, true);
                Assert.True(done.WaitOne(10000));
                Assert.Equal(CacheFiles.StateCanceled, state);
                // A canceled read must not leave a partial instance data file.
                Assert.False(File.Exists(Path.Combine(_dir, "ObjInstData.bin")));
            }
            com.Disconnect(true);
        }

        [Fact]
        public void CacheFilesLoadsTheCacheAndSavesTheParameterSetTheBrowserCopies()
        {
            Func<string, string> path = name => Path.Combine(_dir, name);
            // Each cache file is written with version V1, which ReadVersion later returns.
            new Objects.ObjectTypeInformation(new List<Objects.MemberInformation> { new Objects.MemberInformation(0x2001, Encoding.ASCII.GetBytes("AI\0"), 16, 0) }, null, "V1", path("ObjTypeInfo.bin")).WriteFile();
            new Objects.ObjectTypeDescription(new List<Objects.MemberDescription> { new Objects.MemberDescription(0x2001, 0x100, Encoding.ASCII.GetBytes("PV\0"), 8, 0, 1, 3, 0) }, null, "V1", path("ObjTypeDesc.bin")).WriteFile();
            new Objects.ObjectInstanceData(new List<Objects.MemberInstanceData> { Member(1, 0x100, 1.5, 0) }, null, "V1", path("ObjInstData.bin")).WriteFile();
            new Objects.ObjectInstanceData(new List<Objects.MemberInstanceData> { Member(1, 0x1100, "AI 1", 0) }, null, "V1", path("ObjInstDataDef.bin")).WriteFile();

            var cache = new CacheFiles
            {
                ObjectTypeInformationFile = path("ObjTypeInfo.bin"),
                ObjectTypeDescriptionFile = path("ObjTypeDesc.bin"),
                ObjectInstanceDataFile = PathEx.BuildFilesWithFolder(_dir, "ObjInstData.bin")
            };
            Assert.Equal("ObjInstData.bin,ObjInstDataDef.bin,ObjInstData.bin,ObjInstDataDef.bin", cache.ObjectInstanceDataFile);
            Assert.Equal("V1", CacheFiles.ReadVersion(path("ObjTypeInfo.bin")));

            var done = new ManualResetEvent(false);
            int state = -1;
            cache.ControlFinished += (s, e) => { state = e.State; done.Set(); };
            // The offline read loads all four files.
            cache.Read(false, true);
            Assert.True(done.WaitOne(10000));
            Assert.Equal(CacheFiles.StateDone, state);
            Assert.False(cache.Loading);
            Assert.Equal(1.5, cache.ObjectInstanceData.Get(new ObjectId(0x2001, 1u, 0x100)).Value);
            Assert.Equal("AI 1", cache.ObjectInstanceDataDefault.Get(new ObjectId(0x2001, 1u, 0x1100)).Value);
            Assert.Equal("PV", cache.ObjectTypeDescription.Get(0x2001, 0x100).Name);
            Assert.Equal("AI", cache.ObjectTypeInformation.Get(0x2001).Name);
            // Nothing changed after loading, so the updated flag stays false.
            Assert.False(cache.ObjectInstanceDataUpdated);

            // "!" names the parameter file the controller's data goes to; Save writes the data in
            // use there, and the browser copies that third file.
            cache.ObjectInstanceDataFile = "!" + path("Par1.bin");
            // Only the third and fourth entries take the parameter file; the first two stay.
            Assert.Equal("ObjInstData.bin,ObjInstDataDef.bin,Par1.bin,Par1Def.bin", cache.ObjectInstanceDataFile);
            cache.Save();
            // The list holds bare names, so the folder is added back; index 2 is Par1.bin.
            var saved = new Objects.ObjectInstanceData(path(cache.ObjectInstanceDataFile.Split(',')[2]), false);
            Assert.Equal(1.5, saved.Get(new ObjectId(0x2001, 1u, 0x100)).Value);
            // Save also writes the matching Def file beside it.
            Assert.True(File.Exists(path("Par1Def.bin")));
        }
    }
}
