/*
 * Builds the HMI configuration on a background worker and routes editor events from the hosted
 * edit controls to logging, the modified flag and outward events. workCreate_DoWork turns the
 * chosen database into ordered, comma-separated lists of databases, cache templates and language
 * files. It then calls the HMI component in a fixed order: language templates, global language
 * file, character set, then configuration file. When an OEM directory is set, it also assembles an
 * HMI4Web folder, creates documentation, writes the web file and builds the cab file. All steps
 * share _inputDir, _cacheDir, _outputDir, SystemDirectory and OemDirectory, and
 * workCreate_RunWorkerCompleted reports the outcome on the UI side.
 */
namespace QuanoZa {
    using RainbowComponents;
    using EvveDex;
    using static EvveDex.GlobalText;
    using static EvveDex.ObjectId;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml.Xsl;

    public sealed partial class HmiControl : UserControl, IModifiable {

        #region Operations

        /// <summary>
        /// Runs on the worker thread and reads everything it needs from the CreateArguments passed
        /// to RunWorkerAsync. Any exception thrown here ends the run and reaches
        /// workCreate_RunWorkerCompleted through e.Error.
        /// </summary>
        private void workCreate_DoWork(object sender, DoWorkEventArgs e) {
            var parameter = e.Argument as CreateArguments;

            // A missing or wrongly typed argument cancels the run before any file is touched.
            if (object.ReferenceEquals(parameter, null)) {
                e.Cancel = true;
                return;
            }

            string database = parameter.Database;
            string latinFont = parameter.LatinFont;
            string unicodeFont = parameter.UnicodeFont;
            int language = parameter.WebLanguage;
            bool suppress = parameter.LineSuppression;
            string xslt = parameter.Xslt;
            HmiControl.LocationType location = parameter.DocProject;
            bool currentTrend = parameter.ShowTrend;
            bool currentIcon = parameter.ShowIcons;
            string outFileName = parameter.DocOutput;

            string filename = Path.GetFileName(database);

            string databaseName = null;

            string templateFile = null;
            string langFile = null;
            string langGlobalFile = null;

            bool snippetUsed = false;

            string dbPath;

            // All four names come from the selected database's base name; for "D:\Proj\Line1.mdb"
            // they are Line1.mdb, Line1_Templ.txt, Line1_Lang.csv and Line1_Lang_Global.csv.
            databaseName = $"{Path.GetFileNameWithoutExtension(database)}.mdb";
            templateFile = $"{Path.GetFileNameWithoutExtension(database)}_Templ.txt";
            langFile = $"{Path.GetFileNameWithoutExtension(database)}_Lang.csv";
            langGlobalFile = $"{Path.GetFileNameWithoutExtension(database)}_Lang_Global.csv";

            // Selecting HMI.mdb or HMI_WP.mdb switches to the application database in the input
            // directory when that file exists. It is then treated as a snippet while the derived
            // HMI names above are kept.
            if (string.Equals(filename, "HMI.mdb", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(filename, "HMI_WP.mdb", StringComparison.OrdinalIgnoreCase)) {
                string applicationDatabase = Path.Combine(_inputDir, HmiControl.ApplicationDatabaseFile);
                if (File.Exists(applicationDatabase)) {
                    database = applicationDatabase;
                    filename = HmiControl.ApplicationDatabaseFile;
                    snippetUsed = true;
                }
            } else {
                // Choosing the snippet or application database directly also marks a snippet, and
                // the project names fall back to the fixed HMI file set.
                snippetUsed = string.Equals(filename, HmiControl.SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase) ||
                              string.Equals(filename, HmiControl.ApplicationDatabaseFile, StringComparison.OrdinalIgnoreCase);

                if (snippetUsed) {
                    databaseName = "HMI.mdb";
                    templateFile = "HMI_Templ.txt";
                    langFile = "HMI_Lang.csv";
                    langGlobalFile = "HMI_Lang_Global.csv";
                }
            }

            // The project database always comes from the input directory, even when the selected
            // database lives elsewhere.
            dbPath = Path.Combine(_inputDir, databaseName);

            // The database list always starts with the system DM database and ends with the system
            // database. The selected database is inserted after the project database only for
            // snippets, and the OEM system database goes before the system database only when an
            // OEM directory is set.
            if (string.IsNullOrEmpty(OemDirectory)) {
                if (snippetUsed) {

                    string dm = Path.Combine(SystemDirectory, @"HMI", @"HMI_DM.mdb");
                    string system = Path.Combine(SystemDirectory, @"HMI", @"HMI_System.mdb");

                    // Example without OEM, snippet:
                    // "<Sys>\HMI\HMI_DM.mdb,<In>\HMI.mdb,<selected>,<Sys>\HMI\HMI_System.mdb".
                    dbPath = dm + "," + dbPath + ","
                           + database + ","
                           + system;

                } else {

                    string dm = Path.Combine(SystemDirectory, @"HMI", @"HMI_DM.mdb");
                    string system = Path.Combine(SystemDirectory, @"HMI", @"HMI_System.mdb");

                    dbPath = dm + "," + dbPath + ","
                           + system;

                }
            } else {

                string dm = Path.Combine(SystemDirectory, @"HMI", @"HMI_DM.mdb");
                string system = Path.Combine(SystemDirectory, @"HMI", @"HMI_System.mdb");

                string systemOem = Path.Combine(OemDirectory, @"HMI", @"HMI_SystemOEM.mdb");

                if (snippetUsed) {

                    dbPath = dm + "," + dbPath + ","
                           + database + ","
                           + systemOem + ","
                           + system;

                } else {

                    dbPath = dm + "," + dbPath + ","
                           + systemOem + ","
                           + system;

                }
            }

            // The snippet template name is always derived from SnippetDatabaseFile, whichever
            // database was selected.
            string templateSnippetFile = $"{Path.GetFileNameWithoutExtension(HmiControl.SnippetDatabaseFile)}_Templ.txt";

            string templDb = Path.Combine(_cacheDir, templateFile);
            string templSnippet = Path.Combine(_cacheDir, templateSnippetFile);

            string templDm = Path.Combine(_cacheDir, @"HMI_DM_Templ.txt");
            string templSystem = Path.Combine(_cacheDir, @"HMI_System_Templ.txt");
            string templSystemOem = Path.Combine(_cacheDir, @"HMI_SystemOEM_Templ.txt");

            string templPath;

            // The template list mirrors the database list slot for slot, using the cached template
            // of each database in the same order.
            if (string.IsNullOrEmpty(OemDirectory)) {

                if (snippetUsed) {

                    templPath = templDm + "," + templDb + ","
                              + templSnippet + ","
                              + templSystem;

                } else {

                    templPath = templDm + "," + templDb + ","
                              + templSystem;

                }
            } else {

                if (snippetUsed) {

                    templPath = templDm + "," + templDb + ","
                              + templSnippet + ","
                              + templSystemOem + ","
                              + templSystem;

                } else {

                    templPath = templDm + "," + templDb + ","
                              + templSystemOem + ","
                              + templSystem;

                }
            }

            // In this first pass each language file that exists is prefixed with '+', and a
            // missing one leaves an empty entry so positions still match.
            string lang = Path.Combine(_inputDir, langFile);

            string langPath = File.Exists(lang)
                    ? '+' + lang
                    : string.Empty;

            lang = Path.Combine(SystemDirectory, @"HMI", @"HMI_DM_Lang.csv");

            var langDm = File.Exists(lang)
                    ? '+' + lang
                    : string.Empty;

            lang = Path.Combine(SystemDirectory, @"HMI", @"HMI_System_Lang.csv");

            var langSystem = File.Exists(lang)
                    ? '+' + lang
                    : string.Empty;

            if (string.IsNullOrEmpty(OemDirectory)) {

                // The doubled comma leaves an empty slot where the snippet sits in the template
                // list, so the language list keeps four entries: DM, project, empty, system.
                if (snippetUsed) {

                    langPath = langDm + "," + langPath + ","
                             + "," + langSystem;

                } else {

                    langPath = langDm + "," + langPath + ","
                             + langSystem;

                }
            } else {

                lang = Path.Combine(OemDirectory, @"HMI", @"HMI_SystemOEM_Lang.csv");

                var langSystemOem = File.Exists(lang)
                    ? '+' + lang
                    : string.Empty;

                if (snippetUsed) {

                    langPath = langDm + "," + langPath + ","
                             + "," + langSystemOem + ","
                             + langSystem;

                } else {

                    langPath = langDm + "," + langPath + ","
                             + langSystemOem + ","
                             + langSystem;

                }
            }

            ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateLangTemplateFile(dbPath, templPath, langPath);

            // Uses filename, which may have been replaced by the application database name above,
            // so the snippet global file follows the database actually used.
            string langSnippetGlobalFile = $"{Path.GetFileNameWithoutExtension(filename)}_Lang_Global.csv";

            string templDbGlobal     = Path.Combine(_cacheDir, langGlobalFile);
            string templSnippetGlobal = Path.Combine(_cacheDir, langSnippetGlobalFile);

            string templDmGlobal     = Path.Combine(_cacheDir, @"HMI_DM_Lang_Global.csv");
            string templSystemOemGlobal = Path.Combine(_cacheDir, @"HMI_SystemOEM_Lang_Global.csv");
            string templSystemGlobal = Path.Combine(_cacheDir, @"HMI_System_Lang_Global.csv");

            // Cached global templates are removed first so that only files regenerated by
            // CreateLangGlobalFile in this run can be found later. File.Delete raises no error
            // when the file itself is absent.
            File.Delete(templDbGlobal);
            File.Delete(templSnippetGlobal);
            File.Delete(templDmGlobal);
            File.Delete(templSystemOemGlobal);
            File.Delete(templSystemGlobal);
            
            string langFileGlobal  = Path.Combine(_inputDir, langGlobalFile);
            string langFileSnippetGlobal = Path.Combine(_inputDir, langSnippetGlobalFile);

            string langFileDmGlobal = Path.Combine(_inputDir, @"HMI_DM_Lang_Global.csv");
            string langFileSystemGlobal = Path.Combine(_inputDir, @"HMI_System_Lang_Global.csv");
            
            // Each global language source prefers a file in the input directory and otherwise
            // points at the cache template of the same name.
            string langPathGlobal = File.Exists(langFileGlobal)
                                  ? langFileGlobal
                                  : templDbGlobal;

            string langPathSnippetGlobal = File.Exists(langFileSnippetGlobal)
                                         ? langFileSnippetGlobal
                                         : templSnippetGlobal;

            string langPathDMGlobal = File.Exists(langFileDmGlobal)
                                    ? langFileDmGlobal
                                    : templDmGlobal;

            string langPathSystemGlobal = File.Exists(langFileSystemGlobal)
                                        ? langFileSystemGlobal
                                        : templSystemGlobal;
            
            // templDbGlobal is reused here to hold the full list of cache targets, in the same DM,
            // project, snippet, OEM, system order as the other lists.
            if (string.IsNullOrEmpty(OemDirectory)) {
                if (snippetUsed) {

                    templDbGlobal  = templDmGlobal     + ',' + templDbGlobal + ',' + templSnippetGlobal + ','
                                   + templSystemGlobal;

                    // Unlike the plain language list, the snippet slot here holds a real global
                    // file path instead of an empty entry.
                    langPathGlobal = langPathDMGlobal + "," + langPathGlobal + ","
                                   + langPathSnippetGlobal + ","
                                   + langPathSystemGlobal;

                } else {

                    templDbGlobal  = templDmGlobal     + ',' + templDbGlobal + ','
                                   + templSystemGlobal;

                    langPathGlobal = langPathDMGlobal + "," + langPathGlobal + ","
                                   + langPathSystemGlobal;

                }

            } else {

                string langFileSystemOemGlobal = Path.Combine(_inputDir, @"HMI_SystemOEM_Lang_Global.csv");

                string langPathSystemOemGlobal = File.Exists(langFileSystemOemGlobal)
                                               ? langFileSystemOemGlobal
                                               : templSystemOemGlobal;

                if (snippetUsed) {
                    
                    // The cache template path is widened to the full list, so CreateLangGlobalFile
                    // regenerates every global template in the same order as the other lists.
                    templDbGlobal  = templDmGlobal     + ',' + templDbGlobal + ',' + templSnippetGlobal + ','
                                   + templSystemOemGlobal + ',' + templSystemGlobal;

                    langPathGlobal = langPathDMGlobal + "," + langPathGlobal + "," 
                                   + langPathSnippetGlobal + "," 
                                   + langPathSystemOemGlobal + ","
                                   + langPathSystemGlobal;

                } else {

                    templDbGlobal  = templDmGlobal     + ',' + templDbGlobal + ','
                                   + templSystemOemGlobal + ',' + templSystemGlobal;

                    langPathGlobal = langPathDMGlobal + "," + langPathGlobal + ","
                                   + langPathSystemOemGlobal + ","
                                   + langPathSystemGlobal;
                
                }
            }

            // The global language file is generated only when global text files are configured.
            // The language argument is GlobalMapping, followed by "|" and UsedLanguages when that
            // is set, e.g. "<mapping>|<languages>".
            if (!object.ReferenceEquals(GlobalTextFiles, null)) {
                string languagesUsed = _mapping.GlobalMapping;
                if (!string.IsNullOrEmpty(_mapping.UsedLanguages)) {
                    languagesUsed += "|" + _mapping.UsedLanguages;
                }
                char separator = ',';
                var globalTextList = string.Join(separator.ToString(), GlobalTextFiles);
                ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateLangGlobalFile(dbPath, templDbGlobal, globalTextList, languagesUsed);
            }

            // If any entry in the global list does not exist, the whole list is dropped. For
            // example, with no input-directory global files and no CreateLangGlobalFile run, the
            // deleted cache templates are missing and the list becomes empty.
            if (langPathGlobal.Split(',').Any(f => !File.Exists(f))) {
                langPathGlobal = string.Empty;
            }


            // The language list is rebuilt without the '+' prefixes, keeping the same slot layout
            // for the character set and configuration calls.
            lang = Path.Combine(_inputDir, langFile);

            langPath = File.Exists(lang)
                     ? lang
                     : string.Empty;

            lang = Path.Combine(SystemDirectory, @"HMI", @"HMI_DM_Lang.csv");

            langDm = File.Exists(lang)
                   ? lang
                   : string.Empty;

            lang = Path.Combine(SystemDirectory, @"HMI", @"HMI_System_Lang.csv");

            langSystem = File.Exists(lang)
                       ? lang
                       : string.Empty;

            if (string.IsNullOrEmpty(OemDirectory)) {

                if (snippetUsed) {

                    langPath = langDm + "," + langPath + ","
                             + "," + langSystem;

                } else {

                    langPath = langDm + "," + langPath + ","
                             + langSystem;

                }
            } else {

                lang = Path.Combine(OemDirectory, @"HMI", @"HMI_SystemOEM_Lang.csv");

                var langSystemOem = File.Exists(lang)
                                  ? lang
                                  : string.Empty;

                if (snippetUsed) {

                    langPath = langDm + "," + langPath + ","
                             + "," + langSystemOem + ","
                             + langSystem;

                } else {

                    langPath = langDm + "," + langPath + ","
                             + langSystemOem + ","
                             + langSystem;

                }
            }

            // Every character set call writes to this one cache file. Only the call for the plain
            // language list passes false for the fourth argument; the others pass true.
            string charFont = Path.Combine(_cacheDir, HmiControl.CharFontFile);

            ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateCharacterSetFile(langPath, charFont, (short)Version, false, latinFont, (short)LatinCharset, unicodeFont, (short)UnicodeCharset);
            ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateCharacterSetFile(langPathGlobal, charFont, (short)Version, true, latinFont, (short)LatinCharset, unicodeFont, (short)UnicodeCharset);
            ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateCharacterSetFile(_objectFile, charFont, (short)Version, true, latinFont, (short)LatinCharset, unicodeFont, (short)UnicodeCharset);

            // The member configuration contributes characters only when LanguageGenMember is set.
            if (LanguageGenMember) {
                ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateCharacterSetFile(CurrentMemberConfig, charFont, (short)Version, true, latinFont, (short)LatinCharset, unicodeFont, (short)UnicodeCharset);
            }

            // Global text files whose path contains "SystemText.csv" (any case) are left out of
            // this character set pass.
            if (!object.ReferenceEquals(GlobalTextFiles, null)) {
                ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateCharacterSetFile(string.Join(",", GlobalTextFiles.Where(f => f.IndexOf("SystemText.csv", System.StringComparison.OrdinalIgnoreCase) == -1)), charFont, (short)Version, true, latinFont, (short)LatinCharset, unicodeFont, (short)UnicodeCharset);
            }

            // The configuration goes to the output directory, and its log goes to the cache
            // directory as the second entry of the same list.
            string outFile = Path.Combine(_outputDir, HmiControl.ConfigurationFile);
            string logFile = Path.Combine(_cacheDir, HmiControl.LoggingFile);

            string outPath = outFile + ',' + logFile;

            // The used languages are appended after "|" only after the character set calls, which
            // therefore received the bare list.
            if (!string.IsNullOrEmpty(_mapping.UsedLanguages)) {
                langPath += "|" + _mapping.UsedLanguages;
            }

            ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateConfigFileGlobal(templPath, langPath, langPathGlobal, charFont, outPath, (short)Version);

            // The whole HMI4Web and cab build runs only with an OEM directory; without one the run
            // ends after the configuration file.
            if (!string.IsNullOrEmpty(OemDirectory)) {

                {   // Create HMI4Web

                    string webDirCgi;

                    {   // Create Version source Directory

                        string vvs = string.Empty;

                        // Web versions below 10 copy from the HMI4Web root. From 10 up, a
                        // two-digit subfolder is used, so VersionWeb 12 gives "HMI4Web\VVS12".
                        if (VersionWeb >= 10) {
                            vvs = $"VVS{VersionWeb:D2}";
                        }

                        string webDst = Path.Combine(_cacheDir, @"Web");
                        string webSrc = Path.Combine(OemDirectory, @"HMI4Web", vvs);

                        // The cache Web folder is emptied first so files from a previous build
                        // cannot mix with the new copy.
                        DirectoryEx.DeleteFiles(webDst, @"*.*");

                        // A copy count of zero means the OEM web source is empty or missing. The
                        // exception ends the worker run and is logged as an error on completion.
                        if (0 == DirectoryEx.CopyDirectory(webSrc, webDst, true, false, "*")) {
                            throw new Exception($"Empty HMI4Web Folder in OEM-Project.{Environment.NewLine}HMI4Web file cannot be created!");
                        }

                        string[] strIndex =
                        { "index.htm", "default.htm", "index.html", "default.html" };

                        // At least one of the four standard entry pages must exist after the copy,
                        // or the build stops.
                        bool entryExists = strIndex.Select(strFile => Path.Combine(webDst, strFile)).Any(File.Exists);

                        if (!entryExists) {
                            throw new Exception($"No entry point page for HMI4Web.{Environment.NewLine}HMI4Web file cannot be created!");
                        }

                        var mainHtm = Path.Combine(webDst, "main.htm");
                        if (File.Exists(mainHtm)) {
                            // Every match of PatternVersion in main.htm is replaced by a script
                            // tag that carries the configured HmiVnJs version as a query string.
                            var version = new Regex(PatternVersion, RegexOptions.IgnoreCase);
                            string text = File.ReadAllText(mainHtm, Encoding.UTF8);
                            text = version.Replace(text, $"src=\"hmivn.js?v={QuanoZa.Properties.Settings.Default.HmiVnJsVersion}\"");
                            File.WriteAllText(mainHtm, text);
                        }

                        // Unlike the source folder above, the template folder always uses the
                        // two-digit form, so VersionWeb 9 gives "VVS09".
                        vvs = $"VVS{VersionWeb:D2}";

                        string webTemplSrc = Path.Combine(ProjectInfo.TemplateDirectory, "HMI4Web", vvs);

                        // Template files are copied after the OEM files and overwrite any file
                        // with the same name.
                        var templates = Directory.GetFiles(webTemplSrc, "*.*");

                        foreach (var file in templates) {
                            var fileName = Path.GetFileName(file);
                            if (!string.IsNullOrWhiteSpace(fileName)) {
                                var filePath = Path.Combine(webDst, fileName);
                                File.Copy(file, filePath, true);
                            }
                        }

                        webDirCgi = webDst;
                    }

                    {   // Create configuration for HMI4Web

                        // The web template list always includes the OEM system template, because
                        // this block runs only when an OEM directory is set.
                        templPath = Path.Combine(_cacheDir, templateFile);

                        if (snippetUsed) {

                            templPath = templDm + "," + templPath + ","
                                      + templSnippet + ","
                                      + templSystemOem + ","
                                      + templSystem;

                        } else {

                            templPath = templDm + "," + templPath + ","
                                      + templSystemOem + ","
                                      + templSystem;

                        }
                    }

                    {   // Create language configuration for HMI4Web

                        // The project language path is used here whether or not the file exists,
                        // while the DM, OEM system and system entries become empty when their
                        // files are absent.
                        langFile = Path.Combine(_inputDir, langFile);

                        langDm = Path.Combine(SystemDirectory, @"HMI", @"HMI_DM_Lang.csv");

                        langDm = File.Exists(langDm) ? langDm : string.Empty;

                        langPath = Path.Combine(OemDirectory, @"HMI", @"HMI_SystemOEM_Lang.csv");

                        string langSystemOem = File.Exists(langPath) ? langPath : string.Empty;

                        langSystem = Path.Combine(SystemDirectory, @"HMI", @"HMI_System_Lang.csv");

                        langSystem = File.Exists(langSystem) ? langSystem : string.Empty;

                        if (snippetUsed) {

                            // Keeps the empty snippet slot, as in the language lists built
                            // earlier.
                            langPath = langDm + "," + langFile + ","
                                     + "," + langSystemOem + ","
                                     + langSystem;

                        } else {

                            langPath = langDm + "," + langFile + ","
                                     + langSystemOem + ","
                                     + langSystem;

                        }
                    }

                    {   // Create HMI4Web config file and fill HMI4Web directory

                        string web = Path.Combine(_inputDir, HmiControl.WebConfigFile);

                        // The language argument gets the same "|" suffix as the configuration file
                        // did.
                        if (!string.IsNullOrEmpty(_mapping.UsedLanguages)) {
                            langPath += "|" + _mapping.UsedLanguages;
                        }

                        // Without default instance data, documentation is skipped with a warning,
                        // and the web build continues.
                        if (object.ReferenceEquals(ObjectInstanceDataDefaultUnmanaged, null)) {

                            _log.WriteLog("Error creating documentation: no valid instance data!", LogLevel.Warn, this.Text);

                        } else {

                            // Any failure while creating or transforming the documentation is
                            // logged as a warning and does not stop the web build.
                            try {

                                string doc = Path.Combine(_outputDir, HmiControl.DocumentationFile);

                                var instanceDataDefault2 = ObjectInstanceDataDefaultUnmanaged as RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection2;

                                // CreateDocumentation is called only when the instance data
                                // exposes the second collection interface, which supplies its file
                                // name.
                                if (!object.ReferenceEquals(instanceDataDefault2, null)) {

                                    string instanceDataPath = instanceDataDefault2.FileName;

                                    // Convert.ToInt16 turns the line suppression flag into 1 or 0.
                                    short includeLineSuppress = Convert.ToInt16(suppress);

                                    ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateDocumentation(dbPath, langPath, langPathGlobal,
                                                                                                      Language, instanceDataPath,
                                                                                                      doc, includeLineSuppress);
                                }

                                string iconFile = Path.Combine(_outputDir, @"Icon.tte");
                                string iconSrc = Path.Combine(OemDirectory, @"Mapping", @"Icon.tte");

                                if (File.Exists(iconSrc)) {
                                    File.Copy(iconSrc, iconFile, true);
                                }

                                // The XSLT target sits in the input directory for project location
                                // and under the OEM HMI folder otherwise. It is copied when
                                // absent, and replaced only when the template is newer and the
                                // target is not read-only.
                                var xsltSrc = Path.Combine(ProjectInfo.TemplateDirectory, @"HMI", DocumentationXsltFile);
                                var xsltDst = location == LocationType.Project
                                              ? Path.Combine(_inputDir, xslt)
                                              : Path.Combine(OemDirectory, @"HMI", xslt);

                                if (!File.Exists(xsltDst)) {
                                    File.Copy(xsltSrc, xsltDst);
                                } else {
                                    bool newer = File.GetLastWriteTime(xsltSrc) > File.GetLastWriteTime(xsltDst);
                                    bool writable = (File.GetAttributes(xsltDst) & FileAttributes.ReadOnly) == 0;
                                    if (newer && writable) {
                                        File.Copy(xsltSrc, xsltDst, true);
                                    }
                                }

                                // The documentation XML is transformed with the chosen XSLT into
                                // the requested output file in the output directory.
                                var transform = new XslCompiledTransform();
                                transform.Load(xsltDst);

                                var tr = Path.Combine(_outputDir, outFileName);
                                transform.Transform(doc, tr);

                            } catch (Exception ex) {
                                _log.WriteLog($"Error creating documentation='{outFileName}','{ex.Message}'!", LogLevel.Warn, this.Text);
                            }

                        }

                        // A Web folder in the project input directory is copied into the cache Web
                        // folder after the OEM and template files.
                        string dstDir = Path.Combine(_inputDir, @"Web");

                        if (Directory.Exists(dstDir)) {
                            string dscDir = Path.Combine(_cacheDir, @"Web");
                            DirectoryEx.CopyDirectory(dstDir, dscDir);
                        }

                        // Up to web version 10 the pages are generated by CreateWebPagesGlobal and
                        // keywords are replaced in htm, css, inc and cgi files. Newer versions
                        // only get keyword replacement in htm and css files.
                        if (VersionWeb <= 10) {
                            ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateWebPagesGlobal(templPath, langPath, langPathGlobal, language, 0, webDirCgi, web);
                            Hmi.ReplaceKeyWords(web, webDirCgi, "*.htm", "*.css", "*.inc", "*.cgi");
                        } else {
                            Hmi.ReplaceKeyWords(web, webDirCgi, "*.htm", "*.css");
                        }
                    }

                    {   // Copy Recipe Icon Data for HMI_WP_Basic

                        string trecipe = Path.Combine(webDirCgi, @"HMI.TTE");

                        // With icons enabled, HMI.TTE is refreshed from the OEM Mapping icon file
                        // when present; otherwise any HMI.TTE in the web folder is deleted.
                        if (currentIcon) {

                            string src = Path.Combine(OemDirectory, @"Mapping");
                            string srcWeb = Path.Combine(src, @"Icon.tte");

                            if (File.Exists(srcWeb)) {
                                File.Copy(srcWeb, trecipe, true);
                            }

                        } else {
                            File.Delete(trecipe);
                        }
                    }

                    {   // Delete Euromap File

                        string euromap = Path.Combine(webDirCgi, @"HMI.EUF");
                        File.Delete(euromap);
                    }

                    {   // Suppress Trend Generation

                        if (!currentTrend) {
                            // With trends disabled, each name in the comma-separated TrendFiles is
                            // deleted from the web folder before packing.
                            string[] trendNames = TrendFiles.Split(',');

                            foreach (string file in trendNames.Select(f => Path.Combine(webDirCgi, f))) {
                                File.Delete(file);
                            }
                        }
                    }

                    {   // Create HMI4Web file

                        // The web file is written both to the cache and to the output directory
                        // from the finished web folder.
                        outFile = Path.Combine(_cacheDir, HmiControl.WebOutputFile);
                        string outWebFile = Path.Combine(_outputDir, HmiControl.WebOutputFile);

                        outPath = outFile + ',' + outWebFile;

                        ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)_hmi).CreateWebFile(webDirCgi, outPath);
                    }
                }

                // The cab file is built last, after the web folder and web file are complete.
                BuildCabFile();
            }

            // The result is the base name of the originally selected database, even when the
            // application database was used instead.
            e.Result = Path.GetFileNameWithoutExtension(parameter.Database);
        }

        /// <summary>
        /// Runs on the UI thread once the worker ends and re-enables the control first, so it comes
        /// back even after a failure.
        /// </summary>
        private void workCreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            Enabled = true;

            // A worker exception is logged as an error and ends handling there, so no success
            // message, language update or generated event follows.
            if (!object.ReferenceEquals(e.Error, null)) {
                _log.WriteLog(e.Error.Message, LogLevel.Error, this.Text);
                return;
            }

            string database = e.Result.ToString();

            var sb = new StringBuilder();

            sb.AppendFormat(Strings.HMIConfigFilesCreated, database);

            _log.WriteLog(sb.ToString(), LogLevel.Info, this.Text);

            // After success the languages are refreshed before listeners are told the
            // configuration was generated.
            UpdateAllLang();

            OnControlGenerated();

            // The success dialog appears only while the setting allows it. Its "show again" choice
            // is stored only when the dialog closes with OK.
            if (Properties.Settings.Default.ShowHMICreateMessage) {

                var info = new MessageForm(this.Text, $"HMI configuration created successfully.{Environment.NewLine}{Environment.NewLine}See Protocol.") { Type = MessageForm.MessageType.Information, Bold = true };

                if (DialogResult.OK == info.ShowDialog()) {
                    QuanoZa.Properties.Settings.Default.ShowHMICreateMessage = info.ShowAgain;
                }
            }
        }

        /// <summary>
        /// Errors and warnings from the edit controls are both logged at warning level under this
        /// control's title.
        /// </summary>
        private void EditControlError(object sender, ErrorMessageEventArgs e) {
            _log.WriteLog(e.Text, LogLevel.Warn, this.Text);
        }

        private void EditControlWarning(object sender, ErrorMessageEventArgs e) {
            _log.WriteLog(e.Text, LogLevel.Warn, this.Text);
        }

        private void EditControlCreate(object sender, FileEventArgs e) {
            // A create request from an edit control starts the same creation path used by this
            // control for the given file.
            DoCreate(e.File);
        }

        private void EditControlLoaded(object sender, FileEventArgs e) {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call cannot cause a null invocation. The event is raised with this control as
            // sender.
            EventHandler<FileEventArgs> h = ControlLoaded;
            if (!object.ReferenceEquals(h, null)) {
                h(this, e);
            }
        }

        private void EditControlModified(object sender, ModifiedEventArgs e) {
            // Any edit marks the whole control modified, and when the sender is an edit control
            // its hosting tab is flagged as modified too.
            Modified = true;

            var control = sender as HmiEditControl;
            if (!object.ReferenceEquals(control, null)) {
                var page = control.Parent as TD.SandDock.TabbedDocument;
                RainbowComponents.Functions.ModifiedText(page, true);
            }

        }

        private void EditSelectPage(object sender, InformationEventArgs e) {
            // Only requests from an HMI edit control are handled: the database named in e.Text is
            // loaded and switched to the page in e.State.
            if (sender is HmiEditControl) {
                var control = LoadDatabase(e.Text);
                control.Page = e.State;
            }
        }

        private void EditGetGobalText(object sender, GloblTextKeyEventArgs e) {
            var form = new GlobalTextForm() {
                Key = e.Key,
                TextFiles = GlobalTextFiles,
                ReferenceControl = this
            };

            // The key is written back to the event only when the dialog closes with OK, so a
            // cancel leaves the caller's key unchanged.
            if (DialogResult.OK == form.ShowDialog()) {
                e.Key = form.Key;
            }
        }

        private void EditObjectIdSelect(object sender, ObjectEventArgs e) {
            // Forwards the event with the original sender rather than this control, unlike
            // EditControlLoaded.
            EventHandler<ObjectEventArgs> h = ObjectIdSelect;
            if (!object.ReferenceEquals(h, null)) {
                h(sender, e);
            }
        }

        private void chkLine_CheckedChanged(object sender, EventArgs e) {
            // Changes made while _init is set come from loading settings and do not mark the
            // control modified.
            if (!_init)
                Modified = true;
        }

        private void cbLocXSLT_SelectedIndexChanged(object sender, EventArgs e) {
            if (!_init)
                Modified = true;
        }

        private void btnXSLT_Click(object sender, EventArgs e) {
            // The dialog starts in the input directory for project location and in the OEM HMI
            // folder otherwise, and only the file name is kept in the text box.
            var location = (LocationType)DocXsltProject;

            dlgOpenXSLT.InitialDirectory = location == LocationType.Project ? _inputDir : Path.Combine(OemDirectory, "HMI");
            dlgOpenXSLT.FileName = tbXSLT.Text;

            if (dlgOpenXSLT.ShowDialog(this) == DialogResult.OK) {
                tbXSLT.Text = Path.GetFileName(dlgOpenXSLT.FileName);
                if (!_init)
                    Modified = true;
            }
        }

        private void dlgOpenXSLT_FileOk(object sender, CancelEventArgs e) {
            // A file chosen outside the starting folder is rejected with a warning, and cancelling
            // the FileOk event keeps the dialog open. A path with no directory part, where newDir
            // is null, is accepted.
            string newDir = Path.GetDirectoryName(dlgOpenXSLT.FileName);

            if (object.ReferenceEquals(newDir, null) || String.Equals(newDir, dlgOpenXSLT.InitialDirectory, StringComparison.OrdinalIgnoreCase))
                return;

            MessageBox.Show(Errors.ErrChangeFolder, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Cancel = true;
        }

        #endregion Operations
    }
}
