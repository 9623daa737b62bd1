/*
 * Unit tests for the EvveDex helper library: each Fact gives one helper a small fixed input and
 * checks the exact result. The helpers covered are CSV lines, checksums, BACnet date and time
 * packing, variant streams, object ids, number strings, schedulers, calendar rules, undo and redo,
 * path shortening, stored strings, language texts, watch pages and UCF files. The tests that touch
 * disk use a uniquely named temporary file or folder and delete it once done.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using EvveDex;
using Xunit;

namespace QuanoZa.Tests
{
    /// <summary>
    /// Each test builds its own objects, so the tests depend on no order among themselves.
    /// </summary>
    public class EvveDexTests
    {
        [Fact]
        public void CsvParsesQuotedFieldsAndBuildKeepsLeadingEmptyColumns()
        {
            // A tab as the only delimiter, double quotes as quote sign, and an empty comment
            // string set on this instance.
            var csv = new Csv { Delimiter = "\t", Quotes = "\"", Comment = "" };
            // The quoted middle field keeps its tab, so the line splits into three fields and not
            // four.
            Assert.Equal(new[] { "a", "b\tc", "d" }, csv.ParseLine("a\t\"b\tc\"\td"));
            // Empty fields are not dropped: two leading empty columns give two leading tabs before
            // "a".
            Assert.Equal("\t\ta", csv.BuildLine(new[] { "", "", "a" }));
            // Building and parsing again keeps the empty first and last columns, so three fields
            // come back.
            Assert.Equal(new[] { "", "x", "" }, csv.ParseLine(csv.BuildLine(new[] { "", "x", "" })));
            // The default settings, which the next two asserts show split on tabs, strip quotes
            // and drop the text from '#'.
            var plain = new Csv();
            // The trailing "#note" is cut off as a comment and the quotes around b are removed.
            Assert.Equal(new[] { "a", "b" }, plain.ParseLine("a\t\"b\"#note"));
            // Each item holds a sign the default settings treat as special (comma, '#', quotes),
            // so BuildLine must write them so that ParseLine returns them unchanged.
            var items = new[] { "a,b", "c#d", "\"e\" f", "g" };
            Assert.Equal(items, plain.ParseLine(plain.BuildLine(items)));
        }

        [Fact]
        public void CheckSumIsCrcCcittAndMakesObjectAddresses()
        {
            // The nine ASCII digits with start value 0xFFFF must give 0x29B1, the known check
            // value of the CRC-CCITT variant the test name refers to.
            Assert.Equal(0x29B1, CheckSum.Build(Encoding.ASCII.GetBytes("123456789"), 0xFFFF));
            // An id whose second part is a quoted 'UNIT\NAME' pair, not a number: its unique id is
            // built from checksums of the two names.
            var id = new ObjectId("0x2000 'UNIT\\NAME'");
            // The low word of the unique id is the checksum of the part after the backslash, the
            // high word that of the part before it.
            Assert.Equal(CheckSum.Build("NAME"), Functions.LoWord(id.UniqueId));
            Assert.Equal(CheckSum.Build("UNIT"), Functions.HiWord(id.UniqueId));
        }

        [Fact]
        public void TimeConvertPacksBacNetDateAndTime()
        {
            // A Friday, 15 March 2024, 13:05:30.250.
            var dt = new DateTime(2024, 3, 15, 13, 5, 30, 250);
            // Traced: bytes 0x05, 0x0F, 0x03, 0x7C are weekday 5 (Friday), day 15, month 3 and
            // year 2024 - 1900 = 124, with the weekday in the high byte.
            Assert.Equal(0x050F037Cu, dt.ToDateBacNet());
            // Traced: bytes 0x19, 0x1E, 0x05, 0x0D are 25 hundredths (the 250 ms), 30 s, 5 min and
            // 13 h, with the hundredths in the high byte.
            Assert.Equal(0x191E050Du, dt.ToTimeBacNet());
            // 15 March lies inside 1 to 31 March, so the range holds it; the next line's April
            // range does not.
            Assert.True(TimeConvert.CheckDateRange(new TimeConvert.Date(new DateTime(2024, 3, 1), true), new TimeConvert.Date(new DateTime(2024, 3, 31), true), dt));
            Assert.False(TimeConvert.CheckDateRange(new TimeConvert.Date(new DateTime(2024, 4, 1), true), new TimeConvert.Date(new DateTime(2024, 4, 30), true), dt));
        }

        [Fact]
        public void VariantStreamReadsBackEveryValueInOrder()
        {
            var date = new DateTime(2024, 3, 15, 13, 5, 30);
            // Values written one after another into one stream must come back in the same order
            // and type.
            var s = new MemoryStream();
            s.WriteVariant(date);
            // The int is cast to object so the object overload is called, as with any boxed value.
            s.WriteVariant((object)7);
            s.WriteVariant("text");
            // Rewound before reading; without it the first read would start at the end.
            s.Position = 0;
            // One buffer is reused for every read and is large enough for these values.
            var b = new byte[512];
            Assert.Equal(date, s.ReadVariant(b));
            Assert.Equal(7, s.ReadVariant(b));
            Assert.Equal("text", s.ReadVariant(b));
            // A read past the last value gives null instead of throwing.
            Assert.Null(s.ReadVariant(b));
        }

        [Fact]
        public void ObjectIdParsesAndCompares()
        {
            // Type, unique id and member id given as hex text, separated by spaces.
            var id = new ObjectId("0x0010 0x00000005 0x0100");
            Assert.Equal(0x10, id.Type);
            Assert.Equal(5u, id.UniqueId);
            Assert.Equal(0x100, id.MemberId);
            // Compare gives 0 for the same three parts built from numbers.
            Assert.Equal(0, ObjectId.Compare(id, new ObjectId(0x10, 5u, 0x100)));
            // Same type, lower unique id: the parsed id sorts first.
            Assert.True(ObjectId.Compare(id, new ObjectId(0x10, 6u, 0x100)) < 0);
            // A higher type sorts after, even with a lower unique id, so the type is compared
            // before the unique id.
            Assert.True(ObjectId.Compare(new ObjectId(0x11, 1u), id) > 0);
            // The set holds the id with member 0x0100 and finds an id without a member, so the
            // member does not take part in the equality the set uses.
            Assert.True(new System.Collections.Generic.HashSet<ObjectId> { id }.Contains(new ObjectId(0x10, 5u)));
        }

        [Fact]
        public void ConvertStringToBasePadsInFront()
        {
            // One byte of value 1 in base 10, padded in front with zeros to three digits.
            Assert.Equal("001", ConvertString.ToBase(new byte[] { 1 }, 10, 3));
            // The zero padding adds no bytes: "001" gives back the single byte 1.
            Assert.Equal(new byte[] { 1 }, ConvertString.FromBase("001", 10));
            // 300 does not fit a byte, so the default 7 is returned instead of a wrapped value.
            Assert.Equal((byte)7, ConvertString.ToUInt8("300", 7));
            // 99999999999 is above Int32.MaxValue (2147483647), so the default 5 comes back.
            Assert.Equal(5, ConvertString.ToInt32("99999999999", 5));
        }

        [Fact]
        public void SchedulerSelectRuleKeepsTheSelectedDays()
        {
            // A day with two switch rules, at 8:00 and at 17:00.
            var day = new Scheduler.Day(new ObjectId(0x11, 1u), new[] { new Scheduler.Rule(8, 0, 1), new Scheduler.Rule(17, 0) });
            // The selection covers 7:00 to 12:00 on days 1 to 3.
            var sel = new Scheduler.RuleRange(new Scheduler.Rule(7, 0), new Scheduler.Rule(12, 0), 1, 3);
            // The returned range keeps the selected days, while its rule start and end are the
            // day's 8:00 and 17:00 rules, as the asserts below check.
            var range = day.SelectRule(sel);
            Assert.Equal(1, range.DayStart);
            Assert.Equal(3, range.DayEnd);
            Assert.Equal(8, range.RuleStart.Time.Hour);
            Assert.Equal(17, range.RuleEnd.Time.Hour);
        }

        [Fact]
        public void SchedulerReadsBackTheNameItsSaveWritesAndShowsItAtEveryLevel()
        {
            // A folder of its own, so the saved file cannot meet one of another run.
            string dir = Path.Combine(Path.GetTempPath(), "Schedulers" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var saved = new Scheduler();
            // One scheduler whose element text is its name and whose read and write levels are -1.
            saved.Read("<schedulers><scheduler objectid='0x220A 0x00000001' seclevelread='-1' seclevelwrite='-1'>Heating times</scheduler></schedulers>");
            saved.Save(dir);
            var read = new Scheduler();
            read.Load(dir);
            // Deleted before the asserts, once Load has read the files back.
            Directory.Delete(dir, true);
            // At level 2 the scheduler is visible, and its display name is the text that Save
            // wrote and Load read.
            Assert.Equal(new[] { "Heating times" }, read.GetVisibleSchedulers(2).Select(w => w.DisplayName));
            // Object data with one display-name member holding "Heating" for the week's object
            // 0x220A / 1.
            var data = new Objects.ObjectInstanceData(new[] { new Objects.MemberInstanceData(0x220A, 1, ObjectId.MemberDisplayName, "Heating", 0, 0, 0, string.Empty, 0) });
            // The week's object name is looked up by member in the data given, so "Heating" comes
            // back.
            Assert.Equal("Heating", new Scheduler.Week(new ObjectId(0x220A, 1u)).GetObjectName(ObjectId.MemberDisplayName, data, data));
        }

        [Fact]
        public void CalendarRulesMatchDateRangeAndWeekday()
        {
            var dt = new DateTime(2024, 3, 15);
            // A Range rule from 1 to 20 March 2024, dates packed by Get().
            var rule = new CalendarData.Rule { Choice = CalendarData.Choice.Range, DateStart = new TimeConvert.Date(new DateTime(2024, 3, 1), true).Get(), DateEnd = new TimeConvert.Date(new DateTime(2024, 3, 20), true).Get() };
            // 15 March lies inside the range.
            Assert.True(CalendarData.Rule.EvalRuleCalendar(dt, rule));
            // 25 March lies after its end.
            Assert.False(CalendarData.Rule.EvalRuleCalendar(dt.AddDays(10), rule));
            rule.Choice = CalendarData.Choice.Cal;
            // With the Cal choice and no calendar behind it, the same date no longer matches.
            Assert.False(CalendarData.Rule.EvalRuleCalendar(dt, rule));
            // Year and weekday are left at 0xFF, and the range runs from 15 November over the year
            // end to 10 February.
            var wrapped = new CalendarData.Rule { Choice = CalendarData.Choice.Range, DateStart = new TimeConvert.Date(0xFF, 11, 15, 0xFF).Get(), DateEnd = new TimeConvert.Date(0xFF, 2, 10, 0xFF).Get() };
            // 5 February is inside the wrapped range; 20 February, after its end, is not.
            Assert.True(CalendarData.Rule.EvalRuleCalendar(new DateTime(2025, 2, 5), wrapped));
            Assert.False(CalendarData.Rule.EvalRuleCalendar(new DateTime(2025, 2, 20), wrapped));
        }

        [Fact]
        public void UndoRedoManagerHandsBackSavedOperations()
        {
            // The handlers capture the data each event hands out, so the test can check what Undo
            // and Redo return.
            var mgr = new UndoRedoManager();
            object undone = null, redone = null;
            mgr.HandleUndo += (s, e) => undone = e.Data;
            mgr.HandleRedo += (s, e) => redone = e.Data;
            mgr.Save(UndoRedoManager.Action.Add, "first", "data 1");
            mgr.Save(UndoRedoManager.Action.Delete, "second", "data 2");
            // What an event hands back: a tuple of the action, the object and the data given to
            // Save.
            var second = Tuple.Create(UndoRedoManager.Action.Delete, (object)"second", (object)"data 2");
            // Undo takes the most recent save, the Delete, not the first one.
            mgr.Undo();
            Assert.Equal(second, undone);
            // The first save is still there to undo, and the undone one can be redone.
            Assert.True(mgr.CanUndo);
            Assert.True(mgr.CanRedo);
            mgr.Redo();
            Assert.Equal(second, redone);
            // After the redo the redo list is empty again.
            Assert.False(mgr.CanRedo);
        }

        [Fact]
        public void ShortenPathnameDropsWholeFoldersUntilItFits()
        {
            // 31 characters, with forward slashes.
            var path = "/aaaa/bbbbbbbbbb/cc/dd/file.txt";
            // With 25 allowed, only the long folder is replaced by "...", giving 24 characters;
            // the result uses backslash separators (each "\\" in the literal is one backslash).
            Assert.Equal("/aaaa\\...\\cc\\dd\\file.txt", PathEx.ShortenPathname(path, 25));
            // With 20 allowed, "aaaa" goes too, giving 19 characters; whole folders are dropped,
            // never parts of a name.
            Assert.Equal("/...\\cc\\dd\\file.txt", PathEx.ShortenPathname(path, 20));
        }
            /// <summary>
            /// A comma is in the secret on purpose, so the stored form must hold it too.
            /// </summary>
            [Fact]
        public void StoredSecretsRoundTripAndPlainTextPassesThrough()
        {
            var stored = Functions.EncryptString("pass,word");
            Assert.NotEqual("pass,word", stored);
            Assert.Equal("pass,word", Functions.DecryptString(stored));
            // Text that is not in the stored form comes back from DecryptString as it is.
            Assert.Equal("plain", Functions.DecryptString("plain"));
        }

        [Fact]
        public void ObjectIdDataRoundTripsWithItsName()
        {
            // Two ids of different types, without member ids.
            var ids = new[] { new ObjectId(0x2000, 5u), new ObjectId(0x2001, 6u) };
            string name;
            // The name and the ids are packed into one data value and read back, with the name
            // returned by the out parameter.
            var back = Functions.GetObjectIdsFromData(Functions.SetObjectIdsToData("Profile", ids), out name);
            Assert.Equal("Profile", name);
            // Compared by their built text, so type, unique id and order all count.
            Assert.Equal(ids.Select(i => i.Build()), back.Select(i => i.Build()));
            Assert.Equal(ids[0].Build(), Functions.GetObjectIdFromData(ids[0].Build()).Build());
        }

        [Fact]
        public void WatchPageKeyRenameReachesEachOccurrence()
        {
            // The same long key twice, right next to each other.
            var page = new WatchPage { ObjectText = "<%LONGKEY%><%LONGKEY%>" };
            // The new key is shorter, so each replacement shifts the text after it, and every
            // occurrence must still be found.
            page.ReplaceLanguageKey("LONGKEY", "K");
            Assert.Equal("<%K%><%K%>", page.ObjectText);
        }

        [Fact]
        public void GlobalTextMappingLengthCountsTheTextAfterTheLastPlaceholder()
        {
            // "ab" (2) + "<%X%>" (5) + "c" (1) makes 8, the whole length including the text after
            // the placeholder.
            Assert.Equal(8, GlobalText.EvalMappingLength("ab<%X%>c"));
            // Without a placeholder the length is that of the plain text.
            Assert.Equal(4, GlobalText.EvalMappingLength("text"));
        }

        [Fact]
        public void GlobalTextFindsAndSetsTheKeyAtTheCursor()
        {
            // Placeholders at positions 0 to 4 and 8 to 12, with plain text between.
            var text = "<%A%> x <%B%> y";
            // Position 6 is in " x ", outside any placeholder, so no key is found.
            Assert.Equal("", GlobalText.EvalKeyFromText(6, text));
            // Position 11 lies inside "<%B%>", so its key B is found.
            Assert.Equal("B", GlobalText.EvalKeyFromText(11, text));
            // Only the placeholder under the cursor is rewritten; "<%A%>" stays.
            Assert.Equal("<%A%> x <%K%> y", GlobalText.SetKeyIntoText(11, text, "K"));
        }

        [Fact]
        public void GlobalTextReadsAndUpdatesPastBlankLinesAndOddRows()
        {
            string file = Path.GetTempFileName();
            try
            {
                // A leading blank line, a header row, and key B twice, each time with a trailing
                // tab.
                File.WriteAllLines(file, new[] { "", "Key\tComment\tEnglish", "A\tc\tHello", "B\tc\tBye\t", "B\tc\tBye now\t" });
                var text = new GlobalText { LanguageDescriptions = new[] { "0|English" }, Content = GlobalText.ReadFile(file).Item1 };
                // The header row is stored under its own key, the file's leading blank line
                // skipped.
                Assert.Equal(new[] { "Key", "Comment", "English" }, text.Content[GlobalText.TextHeaderKey]);
                // For a key that comes twice the later row wins, and the trailing empty column is
                // not kept.
                Assert.Equal(new[] { "B", "c", "Bye now" }, text.Content["B"]);
                // Sets up the language columns from the descriptions before the updates below use
                // them.
                text.EvalLangGlobal();
                // An HMI file with a "Nr" header, a row "7" of one field only, and a full row for
                // number 8.
                File.WriteAllLines(file, new[] { "", "Nr\tComment\tEnglish", "7", "8\tc\tEight" });
                text.UpdateFromHmi(file);
                // Number 8 becomes the key "Key1.0008", with the number padded to four digits.
                Assert.Equal(new[] { "Key1.0008", "c", "Eight" }, text.Content["Key1.0008"]);
                // Header, A, B and the new key: the one-field row "7" added nothing.
                Assert.Equal(4, text.Content.Count);
                // Plain lines of key, tab and text, with a blank line and a key "B" that has no
                // text.
                File.WriteAllLines(file, new[] { "A\tAlpha", "", "B", "C\tGamma" });
                text.UpdateFromPlain(file);
                // The text of C is stored both in the Comment column and in the English column.
                Assert.Equal(new[] { "C", "Gamma", "Gamma" }, text.Content["C"]);
            }
            finally
            {
                // In finally, so the temporary file goes even when an assert fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void GlobalTextLoadedFromXmlWithoutAHeadSavesItsKeys()
        {
            var input = new System.Xml.XmlDocument();
            // Only a key row under languages, with no header row.
            input.LoadXml("<data><languages><language><text>A</text><text>Hi</text></language></languages></data>");
            var text = new GlobalText { Content = GlobalText.Load(input.DocumentElement, "languages") };
            var output = new System.Xml.XmlDocument();
            var root = output.AppendChild(output.CreateElement("data"));
            // The keys array names the keys to write; "A" must be written even though no header
            // was read.
            text.Save(output, root, new[] { "A" });
            // Reading the saved XML back gives the key and its text.
            Assert.Equal(new[] { "A", "Hi" }, GlobalText.Load(root, "languages")["A"]);
        }

        [Fact]
        public void WatchPageDataReadsBackItsInstance()
        {
            // Data of a page made with instance 3 builds a new page that has instance 3 again.
            Assert.Equal(3, new WatchPage(new WatchPage { Name = "P", Instance = 3 }.Data).Instance);
        }

        [Fact]
        public void WatchFileUpdatePageReplacesTheOldPage()
        {
            var file = new WatchFileData();
            var old = new WatchPage { Name = "P1" };
            // Two pages, in the order P1 then P2.
            file.AddPage(old);
            file.AddPage(new WatchPage { Name = "P2" });
            // True when the old page was found; the new one takes its place.
            Assert.True(file.UpdatePage(old, new WatchPage { Name = "P3" }));
            // P3 stands where P1 stood, before P2.
            Assert.Equal(new[] { "P3", "P2" }, file.Pages.Select(p => p.Name));
        }

        [Fact]
        public void UcfHeaderRemovalLeavesTheWrappedBytes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Ucf" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string par = Path.Combine(dir, "a.par"), ucf = Path.Combine(dir, "a.ucf");
                // Three bytes, the middle one a line feed, which must come back unchanged.
                var payload = new byte[] { 0x41, 0x0A, 0x42 };
                File.WriteAllBytes(par, payload);
                // Wraps the par file in a UCF file under the name given.
                FileEx.WriteUcfFile(ucf, par, "a.par", 12, null);
                // Strips the header in place, in the same file.
                FileEx.RemoveUcfHeader(ucf);
                // What is left is exactly the wrapped bytes.
                Assert.Equal(payload, File.ReadAllBytes(ucf));
            }
            finally
            {
                // In finally, so the folder goes even when an assert fails.
                Directory.Delete(dir, true);
            }
        }
    }
}
