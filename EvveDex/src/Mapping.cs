/*
 * Loads localized names for objects and their members from tab-separated UTF-16 text files, merges
 * the rows for repeated keys, runs them through the global text table and then answers name
 * lookups in one selected language. SetQuery drives the loading: it reads both file sets, reads
 * and evaluates the GlobalText instance, stores the processed tables and the language, and finally
 * parses the language descriptions through SetLanguages. QueryObjectName and QueryMemberName use
 * those tables when a language of zero or more is set and the table is not empty. Otherwise they
 * fall back to the instance data and type description objects assigned through the write-only
 * properties. Separate static helpers write a generic language file and serialized mapping rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;


using System.Globalization;
using static EvveDex.Objects;

namespace EvveDex {
    public sealed partial class Mapping
    {

        /// <summary>
        /// Comma-separated "Id=GlobalId" pairs for every language with an Id of zero or more;
        /// rebuilt by SetLanguages.
        /// </summary>
        public string GlobalMapping { get; private set; }
        /// <summary>
        /// Comma-separated Ids of the languages marked as used, in ascending Id order; also rebuilt
        /// by SetLanguages.
        /// </summary>
        public string UsedLanguages { get; private set; }
        /// <summary>
        /// Parsed language descriptions sorted by Id; null after SetLanguages is given null.
        /// </summary>
        public List<Item> Items { get; private set; }

        /// <summary>
        /// Object name table: each ObjectId maps to one name per column, and MapLangToIndex chooses
        /// the column. Null until SetQuery runs.
        /// </summary>
        private IDictionary<ObjectId, string[]> _obj;
        /// <summary>
        /// Member name table keyed by (type, member) pairs, laid out like _obj.
        /// </summary>
        private IDictionary<ObjectId, string[]> _mem;
        /// <summary>
        /// Selected language id; a negative value makes both queries use the fallback sources
        /// instead of the tables.
        /// </summary>
        private int _language;

        public event EventHandler<ErrorMessageEventArgs> ControlWarning;

        // used to trigger local name function
        public ObjectTypeDescription ObjectTypeDescription { private get; set; }
        /// <summary>
        /// Instance data searched first for names in the fallback path of QueryObjectName.
        /// </summary>
        public ObjectInstanceData ObjectInstanceData { private get; set; }
        /// <summary>
        /// Second source in that fallback. It is consulted only when it is a different object from
        /// ObjectInstanceData and the first lookup gave an empty result.
        /// </summary>
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }



        /// <summary>
        /// Parses each existing file as one tab-separated row per line: the first two columns form
        /// the ObjectId and the remaining columns are names. A null array yields an empty
        /// dictionary, and missing files are skipped silently. A row whose key was already seen is
        /// merged column by column with the earlier row rather than replacing it.
        /// </summary>
        public static IDictionary<ObjectId, string[]> ReadObjectFile(params string[] files) {
            Csv parser = new Csv() { Delimiter = "\t", Quotes = "\"", Comment = "" };
            var pairs = new Dictionary<ObjectId, string[]>();
            if (ReferenceEquals(files, null)) { return pairs; }

            foreach (var file in files.Where(File.Exists)) {
                var lines = File.ReadAllLines(file, Encoding.Unicode);
                // Empty lines and lines beginning with '#' are treated as comments.
                foreach (var line in lines.Where(line => (line.Length != 0) && (line[0] != '#'))) {
                    var items = parser.ParseLine(line);
                    var id = new ObjectId(items[0], items[1]);
                    var names = items.Skip(2).ToArray();
                    string[] base_names;
                    if (pairs.TryGetValue(id, out base_names)) {
                        // Merge example: stored {"a","b"} and new {"c"} give {"ac","b"}, and
                        // stored {"a"} and new {"x","y"} give {"ax","y"}. A column present in only
                        // one of the rows is kept as it is.
                        int length = Math.Max(base_names.Length, names.Length);
                        var new_names = new List<string>(length);
                        for (int i = 0; i < length; i++) {
                            string name;
                            if (i >= base_names.Length) {
                                name = names[i];
                            } else if (i >= names.Length) {
                                name = base_names[i];
                            } else {
                                name = base_names[i] + names[i];
                            }
                            new_names.Add(name);
                        }
                        names = new_names.ToArray();
                        // The old entry is removed so that the Add below does not throw on the
                        // duplicate key.
                        pairs.Remove(id);
                    }
                    pairs.Add(id, names);
                }
            }

            return pairs;
        }

        /// <summary>
        /// Same reading and merging as ReadObjectFile, except that the first two columns are parsed
        /// as 16-bit numbers for the type and member ids.
        /// </summary>
        public static IDictionary<ObjectId, string[]> ReadMemberFile(params string[] files) {
            Csv parser = new Csv() { Delimiter = "\t", Quotes = "\"", Comment = "" };
            var pairs = new Dictionary<ObjectId, string[]>();
            if (ReferenceEquals(files, null)) { return pairs; }

            foreach (var file in files.Where(File.Exists)) {
                var lines = File.ReadAllLines(file, Encoding.Unicode);
                foreach (var line in lines.Where(line => (line.Length != 0) && (line[0] != '#'))) {
                    var items = parser.ParseLine(line);
                    ushort type = 0xFFFF, mem = 0xFFFF;
                    // A row whose type or member id does not parse as a 16-bit value is skipped.
                    if (!ConvertString.ToUInt16(items[0], ref type)) continue;
                    if (!ConvertString.ToUInt16(items[1], ref mem)) continue;
                    var id = new ObjectId(type, mem);
                    var names = items.Skip(2).ToArray();
                    string[] base_names;
                    if (pairs.TryGetValue(id, out base_names)) {
                        int length = Math.Max(base_names.Length, names.Length);
                        var new_names = new List<string>(length);
                        for (int i = 0; i < length; i++) {
                            string name;
                            if (i >= base_names.Length) {
                                name = names[i];
                            } else if (i >= names.Length) {
                                name = base_names[i];
                            } else {
                                name = base_names[i] + names[i];
                            }
                            new_names.Add(name);
                        }
                        names = new_names.ToArray();
                        pairs.Remove(id);
                    }
                    pairs.Add(id, names);
                }
            }

            return pairs;
        }




        /// <summary>
        /// Each entry has the form id|name[|globalId[|used]], and entries with fewer than two
        /// fields are ignored. A missing global id becomes -1 and a missing used flag means used; a
        /// present flag counts as used only when it is greater than zero. Example: {"1|English|9",
        /// "-1|Default"} gives Items ordered -1, 1, GlobalMapping "1=9" and UsedLanguages "-1,1". A
        /// null array leaves Items null and keeps the previous GlobalMapping and UsedLanguages.
        /// </summary>
        public void SetLanguages(string[] languages) {
            Items = null;
            if (!ReferenceEquals(null, languages)) {
                var list = new List<Item>(languages.Length);
                foreach (var line in languages) {
                    var arr = line.Split(new char[] { '|' });
                    if (arr.Length >= 2) {
                        var id = ConvertString.ToInt32(arr[0]);
                        var globid = (arr.Length >= 3) ? ConvertString.ToInt32(arr[2]) : -1;
                        var used = arr.Length < 4 || ConvertString.ToInt32(arr[3]) > 0;
                        var item = new Item(id, arr[1], globid, used);
                        list.Add(item);
                    }
                }
                // Sorts ascending by Id through Item.CompareTo. This fixes the order of Items and
                // of both joined strings.
                list.Sort();
                this.Items = list;
                {
                    var globalmap = new List<string>(list.Count);
                    // Languages with negative Ids are left out of the global mapping but still
                    // appear in UsedLanguages when used.
                    globalmap.AddRange(list.Where(item => item.Id >= 0).Select(item => string.Format("{0}={1}", item.Id, item.GlobalId)));
                    var sep = ','.ToString(CultureInfo.InvariantCulture);
                    this.GlobalMapping = string.Join(sep, globalmap);
                    this.UsedLanguages = string.Join(sep, list.Where(it => it.Used).Select(item => item.Id));
                }
            }
        }

        /// <summary>
        /// User languages are the ids 0 through 16383; 16384 and 16385 have their own columns in
        /// MapLangToIndex.
        /// </summary>
        public static bool IsUserLang(int language) {
            return language >= 0 && language < 16384;
        }

        /// <summary>
        /// Writes GenericLang.csv into dir in UTF-16, overwriting any existing file. Entries use
        /// the same id|name|globalId|used layout as SetLanguages and need at least two fields, and
        /// only user language ids are considered. For a used language whose name equals the English
        /// name of a neutral .NET culture, the culture name and its native name are written;
        /// otherwise the given name serves as both.
        /// </summary>
        public static void SaveLanguageMappingFile(string[] languages, string dir) {
            var lang_ge = new List<Tuple<string, string>>(languages.Length);

            var cult = CultureInfo.GetCultures(CultureTypes.NeutralCultures);

            foreach (var cur in languages) {
                var lang_dt = cur.Split(new char[] { '|' });
                var lang_id = ConvertString.ToInt32(lang_dt[0]);
                if (!IsUserLang(lang_id)) continue;
                var name = lang_dt[1];

                bool used = lang_dt.Length < 4 || ConvertString.ToInt32(lang_dt[3]) > 0;
                if (used) {
                    var ci = cult.FirstOrDefault(c => string.Equals(c.EnglishName, name));
                    lang_ge.Add(ReferenceEquals(ci, null)
                                ? new Tuple<string, string>(name, name)
                                : new Tuple<string, string>(ci.ToString().Split("-".ToCharArray())[0], ci.NativeName));
                } else {
                    // An unused language keeps an empty placeholder so that each language still
                    // gets its own tab-separated column in the rows below.
                    lang_ge.Add(new Tuple<string, string>(string.Empty, string.Empty));
                }
            }

            var sbField = new StringBuilder();
            var sbText = new StringBuilder();

            // sbField becomes "-" followed by ";code" for each used language, and sbText holds the
            // native names joined by '*'. Example: with German and French used, these give
            // "-;de;fr" and "Deutsch*français".
            sbField.Append("-");
            foreach (var ge in lang_ge) {
                if (!string.IsNullOrEmpty(ge.Item1)) { sbField.Append(';').Append(ge.Item1); }
                if (!string.IsNullOrEmpty(ge.Item2)) {
                    if (sbText.Length > 0) { sbText.Append('*'); }
                    sbText.Append(ge.Item2);
                }
            }

            string file = Path.Combine(dir, "GenericLang.csv");
            using (var sw = new StreamWriter(file, false, Encoding.Unicode)) {
                {
                    var row = new StringBuilder("0xE000 0x0007" + '\t' + "0x001" + '\t' + '\t' + sbField + '\t');
                    foreach (var ge in lang_ge) {
                        // Adds one column per language: a used language gets the complete sbText
                        // list, and an unused one stays empty.
                        row.Append('\t');
                        if (!string.IsNullOrEmpty(ge.Item2)) { row.Append(sbText); }
                    }
                    sw.WriteLine(row);
                }
                {
                    var row = new StringBuilder("0x27 0x1" + '\t' + "0x1101" + '\t' + '\t' + sbField + '\t');
                    foreach (var ge in lang_ge) {
                        row.Append('\t');
                        if (!string.IsNullOrEmpty(ge.Item2)) { row.Append(sbText); }
                    }
                    sw.WriteLine(row);
                }
                sw.WriteLine();
            }
        }

        /// <summary>
        /// Loads and prepares the name tables for the given language, and changes nothing when
        /// description is null. The global texts are read and evaluated before the tables are
        /// processed, because the processing sizes each name array from the language count of
        /// _global. SetLanguages runs last, so Items and the mapping strings reflect description.
        /// </summary>
        public void SetQuery(string[] objects, string[] members, string[] global, string[] description, int language) {
            if (ReferenceEquals(description, null)) { return; }

            var obj = ReadObjectFile(objects);
            var mem = ReadMemberFile(members);

            _global.TextFiles = global;
            _global.LanguageDescriptions = description;
            _global.Read();
            _global.EvalLangGlobal();

            this._obj = ReplaceMappingObjects(obj, _global);
            this._mem = ReplaceMappingObjects(mem, _global);
            this._language = language;

            SetLanguages(description);
        }
        /// <summary>
        /// Global text table shared by the processing steps; it keeps the state from the last
        /// SetQuery call.
        /// </summary>
        private readonly GlobalText _global = new GlobalText();

        /// <summary>
        /// Turns a language id into a column of a name array: -1 is column 0, 16384 is column 1,
        /// 16385 is column 2, and any other id moves up by three. So language 0 is column 3 and
        /// language 5 is column 8. This matches the Languages.Length + 3 array length set by
        /// ReplaceMappingObjects.
        /// </summary>
        static int MapLangToIndex(int lang) {
            int mapped;
            switch (lang) {
            case -1:
                mapped = 0;
                break;
            case 16384:
                mapped = 1;
                break;
            case 16385:
                mapped = 2;
                break;
            default:
                mapped = (lang + 3);
                break;
            }
            return mapped;
        }


        /// <summary>
        /// True when a language of zero or more is selected and the object table holds at least one
        /// entry. The queries therefore only read columns 3 and above of the tables.
        /// </summary>
        public bool IsObjectLocal() {
            return _language >= 0 && ReferenceEquals(_obj, null) == false && _obj.Count > 0;
        }

        /// <summary>
        /// Returns the name of an object in the current language, or an empty string when none is
        /// found. With instance set, the instance name is tried first and the display name is the
        /// fallback. In the local path, a row that is found but lacks a column for the language
        /// yields an empty string, not the display name. Without local tables, the same two keys
        /// are looked up in ObjectInstanceData and then ObjectInstanceDataDefault; with neither of
        /// these set, the result is empty.
        /// </summary>
        public string QueryObjectName(ObjectId objectId, bool instance = false) {
            string result = string.Empty;
            if (IsObjectLocal()) {
                string[] names = null;
                if (instance == true) {
                    ObjectId instanceid = new ObjectId(objectId, ObjectId.MemberInstanceName);
                    _obj.TryGetValue(instanceid, out names);
                }
                if (ReferenceEquals(names, null)) {
                    ObjectId namekey = new ObjectId(objectId, ObjectId.MemberDisplayName);
                    _obj.TryGetValue(namekey, out names);
                }
                // Neither key has a row, so there is no name.
                if (ReferenceEquals(names, null)) {
                    return result;
                }

                int mapped = MapLangToIndex(_language);
                if (mapped >= 0 && mapped < names.Length) {
                    result = names[mapped];
                }
            } else if (!ReferenceEquals(ObjectInstanceData, null)) {
                if (instance) {
                    ObjectId instanceid = new ObjectId(objectId, ObjectId.MemberInstanceName);
                    MemberInstanceData data = ObjectInstanceData.Get(instanceid);
                    if (!ReferenceEquals(data, null)) {
                        result = data.Value.ToString();
                    }
                    // The default data is only a second chance. It is skipped when it is the same
                    // object as ObjectInstanceData, since that lookup has just failed.
                    if (String.IsNullOrEmpty(result) && !ReferenceEquals(ObjectInstanceDataDefault, ObjectInstanceData)) {
                        if (!ReferenceEquals(ObjectInstanceDataDefault, null)) {
                            data = ObjectInstanceDataDefault.Get(instanceid);
                            if (!ReferenceEquals(data, null)) {
                                result = data.Value.ToString();
                            }
                        }
                    }
                }
                // Runs when no instance name was requested or none was found.
                if (string.IsNullOrEmpty(result)) {
                    ObjectId namekey = new ObjectId(objectId, ObjectId.MemberDisplayName);
                    MemberInstanceData data = ObjectInstanceData.Get(namekey);
                    if (!ReferenceEquals(data, null)) {
                        result = data.Value.ToString();
                    }
                    if (String.IsNullOrEmpty(result) && !ReferenceEquals(ObjectInstanceDataDefault, ObjectInstanceData)) {
                        if (!ReferenceEquals(ObjectInstanceDataDefault, null)) {
                            data = ObjectInstanceDataDefault.Get(namekey);
                            if (!ReferenceEquals(data, null)) {
                                result = data.Value.ToString();
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same test as IsObjectLocal, applied to the member table.
        /// </summary>
        public bool IsMemberLocal() {
            return _language >= 0 && ReferenceEquals(_mem, null) == false && _mem.Count > 0;
        }

        /// <summary>
        /// Returns a member name for the current language, or an empty string. Local tables are
        /// keyed by (type, mem). Otherwise the Name from ObjectTypeDescription is used when that
        /// description is set and knows the member.
        /// </summary>
        public string QueryMemberName(ushort type, ushort mem) {
            string result = string.Empty;
            if (IsMemberLocal()) {
                ObjectId id = new ObjectId(type, mem);
                string[] names;
                _mem.TryGetValue(id, out names);
                if (ReferenceEquals(names, null)) {
                    return result;
                }

                int mapped = MapLangToIndex(_language);
                if (mapped >= 0 && mapped < names.Length) {
                    result = names[mapped];
                }
            } else if (!ReferenceEquals(ObjectTypeDescription, null)) {
                MemberDescription description = ObjectTypeDescription.Get(type, mem);
                if (!ReferenceEquals(description, null)) {
                    result = description.Name;
                }
            }
            return result;
        }




        /// <summary>
        /// States of the Escape parser: outside an escape, right after a backslash, inside \x hex
        /// digits, and inside decimal digits.
        /// </summary>
        private enum Esc {
            None = 0,
            Start = 1,
            Hex = 2,
            Dec = 3
        }
        /// <summary>
        /// Replaces backslash escapes with the characters they denote. An \x or \X followed by up
        /// to four hex digits, or a backslash followed by decimal digits, becomes one character
        /// through ConvertString.ToUInt16 and Char.ConvertFromUtf32. Any other backslash pair, such
        /// as \n, is copied unchanged.
        /// </summary>
        private static string Escape(string unicode) {
            var sb = new StringBuilder(unicode.Length * 4);
            var hex = new StringBuilder(7);
            Esc esc = Esc.None;
            foreach (char ch in unicode) {
                switch (esc) {
                case Esc.None:
                    if (ch == '\\') esc = Esc.Start; else sb.Append(ch);
                    break;
                case Esc.Start:
                    if (ch == 'X' || ch == 'x') {
                        esc = Esc.Hex;
                        // The buffer starts as "0" plus the x as typed, so ConvertString.ToUInt16
                        // receives a 0x-prefixed hex string; a length of 2 means no digits were
                        // read.
                        hex.Append('0').Append(ch);
                    } else if (Char.IsDigit(ch)) {
                        esc = Esc.Dec;
                        hex.Append(ch);
                    } else { sb.Append('\\').Append(ch); esc = Esc.None; }
                    break;
                case Esc.Hex: {
                        bool write = false;
                        // Six characters is "0x" plus four digits. A fifth hex digit is not
                        // consumed; it is written as an ordinary character after the code.
                        if (hex.Length == 6) write = true;
                        else if (Functions.IsXDigit(ch)) hex.Append(ch); else write = true;
                        if (write) {
                            // An \x with no digits emits only the x itself, so "\xg" becomes "xg".
                            if (hex.Length == 2) { sb.Append(hex[1]); }
                            else {
                                var num = ConvertString.ToUInt16(hex.ToString());
                                sb.Append(Char.ConvertFromUtf32(num));
                            }
                            hex.Clear();
                            // The character that ended an escape is not part of it and is written
                            // out afterwards, unless it is a backslash starting the next escape.
                            if (ch == '\\') esc = Esc.Start; else { sb.Append(ch); esc = Esc.None; }
                        }
                    }
                    break;
                case Esc.Dec:
                    if (Char.IsDigit(ch)) hex.Append(ch);
                    else {
                        var num = ConvertString.ToUInt16(hex.ToString());
                        sb.Append(Char.ConvertFromUtf32(num));
                        hex.Clear();
                        if (ch == '\\') esc = Esc.Start; else { sb.Append(ch); esc = Esc.None; }
                    }
                    break;
                }
            }
            // An escape still open at the end of the input is flushed the same way. A lone
            // trailing backslash leaves the buffer empty and adds nothing.
            if (hex.Length > 0) {
                if (esc == Esc.Hex && 2 == hex.Length) {
                    sb.Append(hex[1]);
                } else {
                    var num = ConvertString.ToUInt16(hex.ToString());
                    sb.Append(Char.ConvertFromUtf32(num));
                }
            }
            return sb.ToString();
        }



        /// <summary>
        /// Runs each row through ReplaceMappingGlobal and keeps it only when some column after
        /// column 0 is non-empty; rows with text only in column 0, or with none at all, are
        /// dropped. Kept rows are resized to Languages.Length + 3, padding with null or cutting
        /// extra columns, so the columns for languages 0 through Languages.Length - 1 are in range.
        /// Example: two languages give arrays of five.
        /// </summary>
        internal IDictionary<ObjectId, string[]> ReplaceMappingObjects(IDictionary<ObjectId, string[]> obj, GlobalText global) {
            int count = global.Languages.Length + 3;
            var map = new Dictionary<ObjectId, string[]>(obj.Count);
            foreach (var item in obj) {
                var value = ReplaceMappingGlobal(item.Key, item.Value, global);
                var idx = Array.FindLastIndex(value, l => !string.IsNullOrEmpty(l));
                if (idx > 0) {
                    Array.Resize(ref value, count);
                    map.Add(item.Key, value);
                }
            }
            return map;
        }
        /// <summary>
        /// Same processing as ReplaceMappingObjects, applied to a member table.
        /// </summary>
        internal IDictionary<ObjectId, string[]> ReplaceMappingMembers(IDictionary<ObjectId, string[]> mem, GlobalText global) {
            int count = global.Languages.Length + 3;
            var map = new Dictionary<ObjectId, string[]>(mem.Count);
            foreach (var item in mem) {
                var value = ReplaceMappingGlobal(item.Key, item.Value, global);
                var idx = Array.FindLastIndex(value, l => !string.IsNullOrEmpty(l));
                if (idx > 0) {
                    Array.Resize(ref value, count);
                    map.Add(item.Key, value);
                }
            }
            return map;
        }



        /// <summary>
        /// Copies the delegate first, so a handler removed between the null check and the call
        /// cannot cause a null reference.
        /// </summary>
        private void OnControlWarning(string message) {
            var tmp = this.ControlWarning;
            if (tmp == null) { return; }
            var arg = new ErrorMessageEventArgs(message);
            tmp(this, arg);
        }

        /// <summary>
        /// One object to serialize with its read and write security levels. The default -1 means no
        /// level and leaves that field empty in the output.
        /// </summary>
        internal class Data {
            public Data(ObjectId objectId, int secRead = -1, int secWrite = -1) {
                this.ObjectId = objectId;
                SecLevelRead = secRead;
                SecLevelWrite = secWrite;
            }

            public ObjectId ObjectId { get; private set; }

            public int SecLevelRead { get; private set; }
            public int SecLevelWrite { get; private set; }

            /// <summary>
            /// Writes a "# text" header line and then one line per entry. Each line holds the built
            /// ObjectId, a tab, a fixed hex value, a tab, and an identifier encoded by
            /// ConvertString.ToBase from the type and unique id bytes, followed by the text in
            /// parentheses. After another tab comes a section in angle brackets that ends with the
            /// write and read levels. Example tail with write level 2 and no read level:
            /// ",,2,&gt;".
            /// </summary>
            internal static void WriteMappingData(IEnumerable<Mapping.Data> mapping, TextWriter tw, string text) {
                tw.WriteLine("{0} {1}", '#', text);

                foreach (var item in mapping) {
                    var bytes = new List<byte>(6);
                    var id = item.ObjectId;
                    // BitConverter uses the machine's byte order, so the encoded identifier
                    // depends on it.
                    bytes.AddRange(BitConverter.GetBytes(id.Type));
                    bytes.AddRange(BitConverter.GetBytes(id.UniqueId));
                    string uid = ConvertString.ToBase(bytes.ToArray(), 38, 0);


                    tw.Write("{0}{1}{2}{1}{3}{4}{1}{5}",
                        id.Build(), '\t', string.Format("0x{0:X04}", 0x8140), uid, " (" + text + ")", "<");

                    // Inside the brackets come 256 twice and then the identifier in single quotes.
                    tw.Write("{0},{0},{1}{2}{1}", 256, '\'', uid);

                    tw.Write(',');
                    tw.Write(',');
                    int sec = item.SecLevelWrite;
                    if (sec >= 0) tw.Write(sec.ToString(CultureInfo.InvariantCulture));
                    tw.Write(',');
                    sec = item.SecLevelRead;
                    if (sec >= 0) tw.Write(sec.ToString(CultureInfo.InvariantCulture));

                    tw.Write('>');
                    tw.WriteLine();
                }
            }
        }

        /// <summary>
        /// A language description. Ordering, equality and hashing all use Id only, so two items
        /// with the same Id and different names are equal.
        /// </summary>
        public class Item : IComparable {

            public int Id { get; private set; }
            public string Name { get; set; }
            public int GlobalId { get; set; }
            public bool Used { get; set; }

            public Item(int id, string name, int globid, bool used) {
                this.Id = id;
                this.Name = name;
                this.GlobalId = globid;
                this.Used = used;
            }

            /// <summary>
            /// Leaves Name null, GlobalId 0 and Used false.
            /// </summary>
            public Item(int id) {
                Id = id;
            }

            public Item(Item i) {
                Id = i.Id;
                Name = i.Name;
                GlobalId = i.GlobalId;
                Used = i.Used;
            }


            public override string ToString() {
                return Name;
            }

            public override bool Equals(object obj) {
                return Compare(this, obj as Item) == 0;
            }

            public override int GetHashCode() {
                return Id.GetHashCode();
            }

            public int CompareTo(object obj) {
                return Compare(this, obj as Item);
            }

            /// <summary>
            /// Orders by the difference of the Ids, and the same instance always compares as 0. A
            /// null on either side gives -1, so Equals with null or with a non-Item is false.
            /// </summary>
            public static int Compare(Item a, Item b) {
                int result = -1;
                if (!ReferenceEquals(null, a) && !ReferenceEquals(null, b)) {
                    if (ReferenceEquals(a, b)) return 0;
                    result = a.Id - b.Id;
                }
                return result;
            }
        }
    }
}
