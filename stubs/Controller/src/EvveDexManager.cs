// Part of the stand-in for the controller's COM servers (see StandIn.cs): the EvveDex manager
// server (Interop.EVVEDEXMANAGERSRVLib): HMI generation, mapping (language) files and the
// documentation object handler. They work on the text files they are given (language, template
// and global text CSV files, web folders) and on the device's objects; an HMI database (.mdb) is
// the HMI editor's and is taken as a whole file here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using EVVEDEXMANAGERSRVLib;
using ICSharpCode.SharpZipLib.Zip;

namespace ControllerStandIn
{
    internal static class TextFiles
    {
        /// <summary>The files of a comma list ('+' marks an existing file; a '|' suffix holds languages).</summary>
        public static List<string> Of(string list)
        {
            string files = (list ?? string.Empty).Split('|')[0];
            return files.Split(',').Select(f => f.Trim().TrimStart('+')).Where(f => f.Length > 0).ToList();
        }

        /// <summary>The entries of a comma list by position, empty ones included ('+' marks dropped).</summary>
        public static string[] Entries(string list)
        {
            return (list ?? string.Empty).Split('|')[0].Split(',').Select(f => f.Trim().TrimStart('+')).ToArray();
        }

        public static List<string> Existing(string list)
        {
            return Of(list).Where(File.Exists).ToList();
        }

        public static void Require(string file)
        {
            if (!File.Exists(file))
            {
                // Its HRESULT (COR_E_FILENOTFOUND) is one that Mono's COM wrapper turns back into a
                // FileNotFoundException with a text; a COMException of another code arrives with none.
                throw new FileNotFoundException("File not found: " + file, file);
            }
        }

        /// <summary>The lines of CSV files merged by their key (first field), the first file winning.</summary>
        public static List<string> Merge(IEnumerable<string> files)
        {
            var keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var lines = new List<string>();
            foreach (string file in files)
            {
                foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
                {
                    if (keys.Add(line.Split(';', ',')[0].Trim()))
                    {
                        lines.Add(line);
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// The rows of mapping files (tab-separated: object or type, member, texts) merged by
        /// their first two fields, the first file winning; '#' lines are comments. Fields are
        /// joined with ';'.
        /// </summary>
        public static List<string> MergeMapping(IEnumerable<string> files)
        {
            var keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var lines = new List<string>();
            foreach (string file in files)
            {
                foreach (string[] fields in File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && l[0] != '#').Select(l => l.Split('\t')))
                {
                    if (fields.Length > 1 && keys.Add(fields[0].Trim() + " " + fields[1].Trim()))
                    {
                        lines.Add(string.Join(";", fields));
                    }
                }
            }
            return lines;
        }

        public static void Write(string file, IEnumerable<string> lines)
        {
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllLines(file, lines, Encoding.UTF8);
        }
    }

    /// <summary>RainbowHMIClass (IRainbowHMI8).</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Hmi : IRainbowHMI8
    {
        private int _bigFontStart = -1;
        private int _bigFontEnd = -1;

        private static ControllerDevice Device
        {
            get { return ControllerDevice.Current; }
        }

        /// <summary>Characters in this range go to the big font of the character set file.</summary>
        public void SetBigFontRange(int Start, int End)
        {
            if (Start > End)
            {
                throw new ArgumentException("The start of the big font range lies after its end.");
            }
            _bigFontStart = Start;
            _bigFontEnd = End;
        }

        /// <summary>The database keeps its templates; the stand-in holds none of them, so only the database is checked.</summary>
        public void DeleteTemplateFromDatabase(string Database, int Template)
        {
            TextFiles.Require(Database);
        }

        /// <summary>Writes the address list: every object of the device that an HMI page can show, with its text.</summary>
        public bool CreateAddressListFromDatabase(string MappingFile, string Database)
        {
            if (!File.Exists(Database))
            {
                return false;
            }
            lock (Device.Sync)
            {
                TextFiles.Write(MappingFile, Device.Objects.Select(o => o.Id + ";" + Device.TextOf(o)));
            }
            return true;
        }

        /// <summary>The snippet database becomes the application database.</summary>
        public void CreateDatabaseFromSnippets(string SnippetFile, string Database)
        {
            TextFiles.Require(SnippetFile);
            File.Copy(SnippetFile, Database, true);
        }

        /// <summary>
        /// Imports the objects of the watch page files (a list: the project's first, which must
        /// exist, then the OEM's and the system's where they exist); the log (second entry of
        /// Config) lists each one with its text.
        /// </summary>
        public void CreateDatabaseFromWatchPage(string WatchPageFile, object ObjTypeDesc, object ObjInstData, string Config, string Database)
        {
            List<string> pages = TextFiles.Of(WatchPageFile);
            TextFiles.Require(pages.FirstOrDefault() ?? string.Empty);
            TextFiles.Require(Database);
            List<string> config = Config.Split(',').ToList();
            string text = string.Concat(pages.Where(File.Exists).Select(File.ReadAllText));
            lock (Device.Sync)
            {
                var found = Device.Objects.Where(o => text.IndexOf(o.Id, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                if (config.Count > 1)
                {
                    TextFiles.Write(config[1], new[] { "Watch page " + WatchPageFile + " into " + Database + ": " + found.Count + " object(s)" }
                        .Concat(found.Select(o => o.Id + " " + Device.TextOf(o))));
                }
            }
        }

        /// <summary>
        /// Imports the HMI database's page into the watch page file (the program's format): a page
        /// named after the first database with the value (first member after the text) of each
        /// device object, as the database's address list holds them, replacing a page of that name
        /// and linked from the root page; logs the databases it read.
        /// </summary>
        public void CreateWatchPageFromDatabase(string Database, object ObjTypeDesc, object ObjInstData, string Config, string WatchPageFile)
        {
            List<string> databases = TextFiles.Of(Database);
            TextFiles.Require(databases.FirstOrDefault() ?? string.Empty);
            List<string> config = Config.Split(',').ToList();
            var file = new EvveDex.WatchFileData { File = WatchPageFile, Name = EvveDex.WatchFileData.MainData };
            if (File.Exists(WatchPageFile))
            {
                var doc = new System.Xml.XmlDocument();
                doc.Load(WatchPageFile);
                file.Load(doc.DocumentElement, true);
            }
            var page = new EvveDex.WatchPage { Name = Path.GetFileNameWithoutExtension(databases[0]), FileData = file.Name };
            file.RemovePage(file.Pages.FirstOrDefault(p => p.Name == page.Name));
            EvveDex.WatchPage root = file.Pages.FirstOrDefault(p => p.Root);
            if (root != null && !root.Items.Any(i => i.Page == page.Name))
            {
                page.Home = root.Name;
                root.Items.Add(new EvveDex.WatchPageItem { Page = page.Name, Id = root.NewItemId, Description = EvveDex.WatchData.DescriptionPage });
            }
            lock (Device.Sync)
            {
                foreach (DeviceObject o in Device.Objects)
                {
                    ObjectType type = Device.TypeOf(o);
                    MemberType value = type == null ? null : type.Members.FirstOrDefault(m => m.Id != ControllerDevice.TextMember && o.Values.ContainsKey(m.Id));
                    if (value != null)
                    {
                        page.Items.Add(new EvveDex.WatchPageItem { Item = new EvveDex.WatchItem(new EvveDex.ObjectId(o.Type, o.UniqueId), value.Id, value.Id), Id = page.NewItemId, Description = EvveDex.WatchData.DescriptionObject, ObjectText = Device.TextOf(o) });
                    }
                }
            }
            file.AddPage(page);
            file.Save();
            if (config.Count > 1)
            {
                TextFiles.Write(config[1], databases.Select(d => (File.Exists(d) ? "read " : "missing ") + d));
            }
        }

        /// <summary>
        /// The language template of each database of the list (the lists go side by side): the
        /// database's language file (a '+' marks one that exists) merged by key.
        /// </summary>
        public void CreateLangTemplateFile(string Database, string TemplateFile, string LanguageFiles)
        {
            TextFiles.Of(Database).ForEach(TextFiles.Require);
            string[] templates = TextFiles.Entries(TemplateFile), languages = TextFiles.Entries(LanguageFiles);
            for (int i = 0; i < templates.Length; i++)
            {
                if (templates[i].Length > 0)
                {
                    TextFiles.Write(templates[i], TextFiles.Merge(TextFiles.Existing(i < languages.Length ? languages[i] : string.Empty)));
                }
            }
        }

        /// <summary>The global language template of each database of the list: the global text files merged by key, headed by the languages used.</summary>
        public void CreateLangGlobalFile(string Database, string TemplateFile, string GlobalTextFiles, string Languages)
        {
            TextFiles.Of(Database).ForEach(TextFiles.Require);
            foreach (string target in TextFiles.Of(TemplateFile))
            {
                TextFiles.Write(target, new[] { "Key;" + Languages.Replace('|', ';') }.Concat(TextFiles.Merge(TextFiles.Existing(GlobalTextFiles))));
            }
        }

        /// <summary>
        /// The characters the text files use: a header naming the fonts, then the characters of the
        /// small font and of the big font range; Append adds to the file's characters.
        /// </summary>
        public void CreateCharacterSetFile(string LanguageFiles, string CharacterSetFile, short Version, bool Append, string LatinFont, short LatinCharset, string UnicodeFont, short UnicodeCharset)
        {
            var chars = new SortedSet<char>();
            if (Append && File.Exists(CharacterSetFile))
            {
                foreach (string line in File.ReadAllLines(CharacterSetFile).Skip(1))
                {
                    chars.UnionWith(line.Substring(line.IndexOf(':') + 1));
                }
            }
            foreach (string file in TextFiles.Existing(LanguageFiles))
            {
                chars.UnionWith(File.ReadAllText(file).Where(c => !char.IsControl(c)));
            }
            Func<char, bool> big = c => c >= _bigFontStart && c <= _bigFontEnd;
            TextFiles.Write(CharacterSetFile, new[]
            {
                string.Format(CultureInfo.InvariantCulture, "Version {0};{1};{2};{3};{4}", Version, LatinFont, LatinCharset, UnicodeFont, UnicodeCharset),
                "Small:" + new string(chars.Where(c => !big(c)).ToArray()),
                "Big:" + new string(chars.Where(big).ToArray())
            });
        }

        /// <summary>
        /// The HMI configuration (first entry of Output): the templates, languages and global
        /// languages in sections, and the character set; the log (second entry) lists the inputs.
        /// </summary>
        public void CreateConfigFileGlobal(string TemplateFiles, string LanguageFiles, string GlobalLanguageFiles, string CharacterSetFile, string Output, short Version)
        {
            List<string> outputs = Output.Split(',').ToList();
            var lines = new List<string> { "[Version]", Version.ToString(CultureInfo.InvariantCulture) };
            var log = new List<string>();
            foreach (var section in new[] { Tuple.Create("Templates", TemplateFiles), Tuple.Create("Languages", LanguageFiles), Tuple.Create("GlobalLanguages", GlobalLanguageFiles), Tuple.Create("CharacterSet", CharacterSetFile) })
            {
                lines.Add("[" + section.Item1 + "]");
                foreach (string file in TextFiles.Of(section.Item2))
                {
                    bool exists = File.Exists(file);
                    log.Add((exists ? "used " : "missing ") + file);
                    if (exists && !string.Equals(Path.GetExtension(file), ".mdb", StringComparison.OrdinalIgnoreCase))
                    {
                        lines.AddRange(File.ReadAllLines(file));
                    }
                }
            }
            TextFiles.Write(outputs[0], lines);
            if (outputs.Count > 1)
            {
                TextFiles.Write(outputs[1], log);
            }
        }

        /// <summary>The documentation (XML): each member of the instance data file with its value, in the language given.</summary>
        public void CreateDocumentation(string Database, string LanguageFiles, string GlobalLanguageFiles, int Language, string InstanceDataFile, string Output, short IncludeLineSuppress)
        {
            TextFiles.Require(InstanceDataFile);
            var data = new EvveDex.Objects.ObjectInstanceData(InstanceDataFile, string.Equals(Path.GetExtension(InstanceDataFile), ".xml", StringComparison.OrdinalIgnoreCase));
            new XDocument(new XElement("Documentation",
                new XAttribute("database", Database), new XAttribute("language", Language),
                data.List.Select(m => new XElement("Member", new XAttribute("id", m.ObjectId.Build()), Convert.ToString(m.Value, CultureInfo.InvariantCulture))))).Save(Output);
        }

        /// <summary>The web pages: one page per template into the web folder, with the language's texts; the web configuration lists them.</summary>
        public void CreateWebPagesGlobal(string TemplateFiles, string LanguageFiles, string GlobalLanguageFiles, int Language, int Options, string WebDirectory, string WebConfig)
        {
            Directory.CreateDirectory(WebDirectory);
            List<string> texts = TextFiles.Merge(TextFiles.Existing(LanguageFiles).Concat(TextFiles.Existing(GlobalLanguageFiles)));
            var pages = new List<string>();
            foreach (string template in TextFiles.Existing(TemplateFiles))
            {
                string page = Path.Combine(WebDirectory, Path.GetFileNameWithoutExtension(template) + ".htm");
                TextFiles.Write(page, new[] { "<html><body><table>" }
                    .Concat(texts.Select(t => t.Split(';')).Select(f => "<tr><td>" + f[0] + "</td><td>" + (f.Length > Language + 1 && Language >= 0 ? f[Language + 1] : string.Empty) + "</td></tr>"))
                    .Concat(new[] { "</table></body></html>" }));
                pages.Add(Path.GetFileName(page));
            }
            TextFiles.Write(WebConfig, pages);
        }

        /// <summary>Packs the web folder into each file of the Output list (zip).</summary>
        public void CreateWebFile(string WebDirectory, string Output)
        {
            if (!Directory.Exists(WebDirectory))
            {
                throw new DirectoryNotFoundException("Folder not found: " + WebDirectory);
            }
            foreach (string file in Output.Split(',').Select(f => f.Trim()).Where(f => f.Length > 0))
            {
                new FastZip().CreateZip(file, WebDirectory, true, null);
            }
        }

        /// <summary>The language files go into the database's texts, which the HMI editor keeps; only the inputs are checked.</summary>
        public void CreateLanguageFile(string Database, string LanguageFiles)
        {
            TextFiles.Require(Database);
            TextFiles.Of(LanguageFiles).ForEach(TextFiles.Require);
        }
    }

    /// <summary>RainbowLanguageClass (IRainbowLanguage5): the mapping files of the device's objects.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Language : IRainbowLanguage5
    {
        /// <summary>The view mapping: each object of the device with its text, one column per language.</summary>
        public void CreateLanguageFileView(string ObjectNames, string MemberNames, string WatchPages, string GlobalFiles, string Languages, object ObjTypeDesc, object ObjInstData, string Output, string Options)
        {
            string[] languages = Languages.Split('|').Last().Split(',');
            ControllerDevice device = ControllerDevice.Current;
            lock (device.Sync)
            {
                TextFiles.Write(Output, new[] { "Id;" + string.Join(";", languages) }
                    .Concat(device.Objects.Select(o => o.Id + ";" + string.Join(";", languages.Select(l => device.TextOf(o))))));
            }
        }

        /// <summary>
        /// The global mapping, headed by the languages: the rows of the object mapping files, then
        /// those of the member mapping files (each merged by object and member, the first file
        /// winning), then the global text files merged by key.
        /// </summary>
        public void CreateLanguageFileGlobal(string ObjectNames, string MemberNames, string GlobalFiles, string Languages, string Output, int Version, string Options)
        {
            TextFiles.Write(Output, new[] { "Key;" + Languages.Replace('|', ';') }
                .Concat(TextFiles.MergeMapping(TextFiles.Existing(ObjectNames)))
                .Concat(TextFiles.MergeMapping(TextFiles.Existing(MemberNames)))
                .Concat(TextFiles.Merge(TextFiles.Existing(GlobalFiles))));
        }
    }

    /// <summary>RainbowObjectHandlerClass of the manager: reads the device's texts into language files; documentation.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class DocumentationHandler : DeviceServer, IRainbowObjectHandlerEx
    {
        private int _job;

        public DocumentationHandler() : base(typeof(_IRainbowObjectHandlerExEvents))
        {
        }

        /// <summary>A running read ends as canceled.</summary>
        public void Cancel()
        {
            _job++;
        }

        /// <summary>
        /// Writes the language files as the program reads them (UTF-16, tab-separated): the
        /// objects' texts (ObjectFile: object id, text member, the text once per language column of
        /// Options' third field; a leading '-' keeps objects without text too) and the members'
        /// names (MemberFile: type, member, name), limited to the ids listed in Objects and Members
        /// when those are given. ReadLanguageFilesFinished reports the end.
        /// </summary>
        public void ReadLanguageFiles(string ObjectFile, string MemberFile, string Members, string Objects, string Options, string Filter, bool Overwrite, string ObjTypeInfoFile, string ObjTypeDescFile, string ObjInstDataFile, bool Async = true)
        {
            CheckOnline(true);
            int job = ++_job;
            Action run = () =>
            {
                if (job != _job)
                {
                    Raise<_IRainbowObjectHandlerExEvents>(s => s.ReadLanguageFilesFinished(1, "The read was canceled."));
                    return;
                }
                bool unmapped = ObjectFile.StartsWith("-", StringComparison.Ordinal);
                string objectFile = ObjectFile.TrimStart('-');
                var objects = new HashSet<string>((Objects ?? string.Empty).Split(',').Where(s => s.Length > 0));
                var members = new HashSet<ushort>((Members ?? string.Empty).TrimStart('!').Split(',').Where(s => s.Length > 0).Select(s => EvveDex.ConvertString.ToUInt16(s.Trim())));
                string[] options = (Options ?? string.Empty).Split('|');
                int columns;
                if (options.Length < 3 || !int.TryParse(options[2], out columns) || columns < 1)
                {
                    columns = 1;
                }
                lock (Device.Sync)
                {
                    File.WriteAllLines(objectFile, Device.Objects
                        .Where(o => objects.Count == 0 || objects.Contains(o.Id))
                        .Where(o => unmapped || Device.TextOf(o).Length > 0)
                        .Select(o => o.Id + "\t" + EvveDex.ObjectId.Build(ControllerDevice.TextMember) + "\t" + string.Join("\t", Enumerable.Repeat(Device.TextOf(o), columns))), Encoding.Unicode);
                    if (!string.IsNullOrEmpty(MemberFile))
                    {
                        File.WriteAllLines(MemberFile, Device.Types.Values.SelectMany(t => t.Members
                            .Where(m => members.Count == 0 || members.Contains(m.Id))
                            .Select(m => string.Format(CultureInfo.InvariantCulture, "0x{0:X4}\t0x{1:X4}\t{2}", t.Id, m.Id, m.Name))), Encoding.Unicode);
                    }
                }
                Raise<_IRainbowObjectHandlerExEvents>(s => s.ReadLanguageFilesFinished(0, objectFile));
            };
            if (Async)
            {
                Later(run);
            }
            else
            {
                run();
            }
        }

        /// <summary>The documentation text: the template's lines, then each member of the instance data and its value.</summary>
        public void CreateDocumentation(string Template, ref object ObjInstData, string Output, int Language, bool Overwrite)
        {
            var data = ObjInstData as InstanceDataCollection;
            if (data == null)
            {
                throw new ArgumentException("No instance data.");
            }
            if (File.Exists(Output) && !Overwrite)
            {
                throw new IOException("The file exists: " + Output);
            }
            IEnumerable<string> head = File.Exists(Template) ? File.ReadAllLines(Template) : new string[0];
            TextFiles.Write(Output, head.Concat(data.Members.Select(m =>
                EvveDex.ObjectId.Build(m.ObjectType, m.UniqueId, m.MemberId) + "  " + Convert.ToString(m.Data, CultureInfo.InvariantCulture))));
        }
    }
}
