/*
 * Moves projects and OEM folders from older tool generations into the current folder and database
 * layout. FromVvs8 builds a new project tree beside an .rsc project folder, copies its subfolders,
 * turns each trend XML file and its dBASE table into an archive database, then fills the passed
 * ProjectFile from the .rsc file using the language count and parameter file names gathered while
 * copying. The version checks and the FromVvs9, ReassembleVvs9, FromVvs10 and FromVvs11 methods
 * upgrade a project or OEM folder step by step, moving replaced files into Obsolete and copying
 * Jet tables into SQL CE files. ProjectFile objects are changed in place.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using static QuanoZa.CcmLteData;
using RainbowComponents;
using EvveDex;
using QuanoZa.Properties;
using TrView20Lib;
using Datapoint = QuanoZa.CcmLteData.Datapoint;
using MessageBox = System.Windows.Forms.MessageBox;

// ReSharper disable CheckNamespace
namespace QuanoZa
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Converts projects from older tool generations into the current layout. The version checks
    /// rely on the project version numbers 100, 200 and 300.
    /// </summary>
    public static class Import
    {
        /// <summary>
        /// Single logger from LogWriter.GetInstance, shared by every method of this static class;
        /// in this file only UpdateArchive writes to it, as a warning when its update script fails.
        /// </summary>
        private static readonly LogWriter Log = LogWriter.GetInstance();
        /// <summary>
        /// Caption for the message boxes raised by FromVvs8 and CheckObsolete, and the source name
        /// given to the log; the web display prompts in UpdateHmiFromVvs10 pass the same word as a
        /// literal instead.
        /// </summary>
        private const string Text = "Import";

        /// <summary>
        /// A folder counts as an old project when it holds at least one .rsc file at its top level.
        /// </summary>
        public static bool IsProjectVvs8(string strOldProjectPath)
        {
            // A missing folder is answered with false here, because Directory.GetFiles below would
            // throw DirectoryNotFoundException for it; callers can therefore probe any path
            // without a try block.
            if (!Directory.Exists(strOldProjectPath))
            {
                return false;
            }

            const string strXmlExt = "*.rsc";
            const SearchOption option = SearchOption.TopDirectoryOnly;
            // Only the folder itself is searched, not its subfolders. With a three-letter
            // extension in the pattern, Windows also matches longer extensions that begin with it,
            // so a file ending in .rscx would count as well.
            string[] xmlFiles = Directory.GetFiles(strOldProjectPath, strXmlExt, option);
            // One match is enough to say yes; FromVvs8 later reads only the first of these files.
            return xmlFiles.Length > 0;
        }

        /// <summary>
        /// Builds a new project folder next to the old one, copies the known subfolders into it,
        /// converts trends and reads the .rsc settings. Returns the new path, or an empty string
        /// when the path cannot be split, the folder has no extension to drop (the new folder would
        /// be the old one) or the user declines to overwrite.
        /// </summary>
        public static string FromVvs8(string oldProjectPath, ProjectFile projectFile)
        {
            // creating names and folders
            //strOldprojectPath = f.rd Vvs8 project folder for example: ...\v8.03.08\Data\ -> old project path
            var oldProjectPathRoot = Path.GetDirectoryName(oldProjectPath);
            // For a path with a trailing separator, such as C:\Projects\Plant.v8\,
            // GetDirectoryName returns the folder itself and the name comes back empty, so the
            // check below returns an empty string; the folder path has to be passed without a
            // trailing separator.
            var oldProjectName = Path.GetFileNameWithoutExtension(oldProjectPath);
            // GetDirectoryName returns null for a drive root such as C:\, and the name is empty
            // for such a root too; either case leaves no place for a sibling folder, so nothing is
            // created.
            if ( ( ( oldProjectPathRoot == null ) || string.IsNullOrWhiteSpace(oldProjectPathRoot) ) ||
                 ( ( oldProjectName == null ) || string.IsNullOrWhiteSpace(oldProjectName) ))
            {
                // The empty string is the failure signal before the try block; no folder has been
                // touched at this point.
                return string.Empty;
            }

            // The new folder takes the old folder's name without its extension. Example:
            // C:\Projects\Plant.v8 gives C:\Projects\Plant.
            var newProjectPath = Path.Combine(oldProjectPathRoot, oldProjectName); //new project path
            // Without this guard a folder name without an extension would map onto itself, and the
            // overwrite branch below would offer to delete the old project that is about to be
            // read. Full paths are compared ignoring case, so relative and absolute spellings of
            // the same folder, or spellings differing only in case, also match.
            if (string.Equals(Path.GetFullPath(newProjectPath), Path.GetFullPath(oldProjectPath), StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            // Source folders inside the old project. Each is optional: every copy step below first
            // checks that its folder exists and skips it otherwise.
            var strFolderAlarms = Path.Combine(oldProjectPath, "Alarm");
            var strFolderHMI = Path.Combine(oldProjectPath, "HMI");
            // Path.Combine nests HMI\Web; this folder is copied as a whole, while the parent HMI
            // folder is handled file by file below.
            var strFolderHMIWeb = Path.Combine(oldProjectPath, Path.Combine("HMI", "Web"));
            var strFolderOBH = Path.Combine(oldProjectPath, "OBH");
            var strFolderOBHeng = Path.Combine(oldProjectPath, "OBHENG");
            var strFolderOnline = Path.Combine(oldProjectPath, "Online");
            var strFolderParam = Path.Combine(oldProjectPath, "PS");
            var strFolderTrend = Path.Combine(oldProjectPath, "Trend");

            // Target layout of the new project: Cache and Cache\Web receive binaries and web
            // files, Input the editable sources, Output the online files, while Version and OEM
            // complete the tree.
            var strCacheDir = Path.Combine(newProjectPath, "Cache");
            var strCacheWebDir = Path.Combine(newProjectPath, "Cache", "Web");
            var strInputDir = Path.Combine(newProjectPath, "Input");
            var strOutputDir = Path.Combine(newProjectPath, "Output");
            var strVersDir = Path.Combine(newProjectPath, "Version");
            var strOemDir = Path.Combine(newProjectPath, "OEM");

            // create directories, and subdirs
            try
            {
                // The existing-folder case is the only point where the user is asked. Answering No
                // returns an empty string without changing anything, and because that return does
                // not throw, the catch block's cleanup does not run.
                if (Directory.Exists(newProjectPath))
                {
                    // After the delete the folder is not recreated here; the CreateDirectory calls
                    // below create it again as the parent of each subfolder.
                    if (DialogResult.Yes == MessageBox.Show(string.Format(Strings.DirectoryExistsOverwrite, newProjectPath), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        Directory.Delete(newProjectPath, true);
                    else
                        return string.Empty;
                }
                else
                {
                    // CreateDirectory also creates missing parents and does nothing when the
                    // folder already exists, so the calls that follow need no existence checks of
                    // their own.
                    Directory.CreateDirectory(newProjectPath);
                }
                Directory.CreateDirectory(strCacheDir);
                Directory.CreateDirectory(strInputDir);
                Directory.CreateDirectory(strOutputDir);
                // Creating Cache\Web here makes it exist even when the old project has no HMI\Web
                // folder to copy into it.
                Directory.CreateDirectory(strCacheWebDir);
                // The Version folder is created empty; nothing in this method writes into it.
                Directory.CreateDirectory(strVersDir);
                // The OEM folder is filled from the template only when missing, so the HMI system
                // files below can be copied into its HMI subfolder.
                if (!Directory.Exists(strOemDir))
                {
                    // copy template project dir
                    DirectoryEx.CopyDirectory(ProjectInfo.OemProjectTemplateDirectory, strOemDir);
                }

                // copying files
                // alarms | *.csv
                if (Directory.Exists(strFolderAlarms))
                {
                    // Only top-level .csv files of the Alarm folder are taken; they go to Cache,
                    // not Input.
                    var astrFiles = Directory.GetFiles(strFolderAlarms, "*.csv", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        // Overwrite lets a later file with the same name replace an earlier one;
                        // Cache also receives font patterns, OBH binaries and parameter files
                        // below, so a name clash across these source folders ends with the copy
                        // made last.
                        FileEx.CopyToDirectory(strFile, strCacheDir, FileEx.OverwriteType.Overwrite);
                    }
                }

                // web hmi | all
                if (Directory.Exists(strFolderHMIWeb))
                {
                    // The HMI\Web folder is copied to Cache\Web through DirectoryEx.CopyDirectory,
                    // in addition to the file-by-file HMI handling below.
                    DirectoryEx.CopyDirectory(strFolderHMIWeb, strCacheWebDir);
                }

                // HMI
                var iLangNumHmi = 0;
                if (Directory.Exists(strFolderHMI))
                {
                    //  copy project files
                    string[] astrFiles;
                    // The main HMI database goes to Input, where the project's editable sources
                    // live; a missing file is skipped rather than treated as an error.
                    var strFilename = "HMI.mdb";
                    var strSource = Path.Combine(strFolderHMI, strFilename);
                    var strDest = Path.Combine(strInputDir, strFilename);
                    if (File.Exists(strSource))
                        File.Copy(strSource, strDest, true);

                    // copy system OEM files
                    var strActFolderSysOEM = Path.Combine(strOemDir,"HMI");
                    strFilename = "HMI_SystemOEM.mdb";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strActFolderSysOEM, strFilename);
                    if (File.Exists(strSource))
                        File.Copy(strSource, strDest, true);
                    strFilename = "HMI_System.mdb";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strActFolderSysOEM, strFilename);
                    if (File.Exists(strSource))
                        File.Copy(strSource, strDest, true);
                    strFilename = "HMI_DM.mdb";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strActFolderSysOEM, strFilename);
                    if (File.Exists(strSource))
                        File.Copy(strSource, strDest, true);

                    // copy HMI.xml
                    strFilename = "HMI.xml";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strInputDir, strFilename);
                    if (File.Exists(strSource))
                        File.Copy(strSource, strDest, true);

                    // copy font files
                    astrFiles = Directory.GetFiles(strFolderHMI, "CharFontPat*", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strCacheDir, FileEx.OverwriteType.Overwrite);
                    }

                    // copy language file
                    strFilename = "HMI_Lang.csv";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strInputDir, strFilename);
                    if (File.Exists(strSource))
                    {
                        // The copy in Input is converted in place by AddColumnToHmi; the file in
                        // the old project stays as it was.
                        File.Copy(strSource, strDest, true);
                        // Only the main language file decides the language count; the other
                        // language files only get their extra column.
                        iLangNumHmi = AddColumnToHmi(strDest);
                        // An empty language file makes AddColumnToHmi return 0, leaving -1 here,
                        // which adds no placeholder languages later.
                        iLangNumHmi--;
                    }
                    // copy language file
                    strFilename = "HMI_SystemOEM_Lang.csv";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strActFolderSysOEM, strFilename);
                    if (File.Exists(strSource))
                    {
                        File.Copy(strSource, strDest, true);
                        // The returned column count is ignored for the three system language
                        // files, which live in OEM\HMI and get the same extra column.
                        AddColumnToHmi(strDest);
                    }
                    // copy language file
                    strFilename = "HMI_System_Lang.csv";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strActFolderSysOEM, strFilename);
                    if (File.Exists(strSource))
                    {
                        File.Copy(strSource, strDest, true);
                        AddColumnToHmi(strDest);
                    }
                    // copy language file
                    strFilename = "HMI_DM_Lang.csv";
                    strSource = Path.Combine(strFolderHMI, strFilename);
                    strDest = Path.Combine(strActFolderSysOEM, strFilename);
                    if (File.Exists(strSource))
                    {
                        File.Copy(strSource, strDest, true);
                        AddColumnToHmi(strDest);
                    }
                }

                // obh | *.bin
                if (Directory.Exists(strFolderOBH))
                {
                    // OBH binaries go to Cache; only top-level .bin files are taken.
                    var astrFiles = Directory.GetFiles(strFolderOBH, "*.bin", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strCacheDir, FileEx.OverwriteType.Overwrite);
                    }
                }

                // obh eng | *.csv
                if (Directory.Exists(strFolderOBHeng))
                {
                    // These .csv files land in Input, where the CreateLangOBH settings later turn
                    // every .csv file not starting with MemLang into a mapping configuration
                    // entry, HMI_Lang.csv copied above included.
                    var astrFiles = Directory.GetFiles(strFolderOBHeng, "*.csv", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strInputDir, FileEx.OverwriteType.Overwrite);
                    }
                    // The .hdr files travel with the .csv files into Input but never appear in the
                    // mapping list, which looks at .csv files only.
                    astrFiles = Directory.GetFiles(strFolderOBHeng, "*.hdr", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strInputDir, FileEx.OverwriteType.Overwrite);
                    }
                }

                // online | *.bin, *.csv, *.txt
                if (Directory.Exists(strFolderOnline))
                {
                    // Online files of the three extensions go to Output; each extension is
                    // searched separately because GetFiles takes a single pattern.
                    var astrFiles = Directory.GetFiles(strFolderOnline, "*.bin", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strOutputDir, FileEx.OverwriteType.Overwrite);
                    }
                    astrFiles = Directory.GetFiles(strFolderOnline, "*.csv", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strOutputDir, FileEx.OverwriteType.Overwrite);
                    }
                    astrFiles = Directory.GetFiles(strFolderOnline, "*.txt", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strOutputDir, FileEx.OverwriteType.Overwrite);
                    }
                }

                // parameter | *.bin
                var parameterFiles = new List<string>();
                if (Directory.Exists(strFolderParam))
                {
                    var astrFiles = Directory.GetFiles(strFolderParam, "*.bin", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strCacheDir, FileEx.OverwriteType.Overwrite);
                        // Only the file name is kept because the copies now live in Cache under
                        // the same name.
                        parameterFiles.Add(Path.GetFileName(strFile));
                    }
                    astrFiles = Directory.GetFiles(strFolderParam, "*.par", SearchOption.TopDirectoryOnly);
                    foreach (var strFile in astrFiles)
                    {
                        FileEx.CopyToDirectory(strFile, strCacheDir, FileEx.OverwriteType.Overwrite);
                        parameterFiles.Add(Path.GetFileName(strFile));
                    }
                }

                // trend configs
                ConvertTrendFromVvs8(strFolderTrend, strInputDir);

                // The OEM folder is registered on the project together with the new project path
                // after all copying and trend conversion, and before the .rsc settings are read.
                projectFile.Project.SetOemDirectory(strOemDir, newProjectPath);

                // load and parse xml files
                var xmlFiles = Directory.GetFiles(oldProjectPath, "*.rsc", SearchOption.TopDirectoryOnly);
                // Without an .rsc file the ProjectFile keeps whatever values it had before the
                // import, apart from the three values set below.
                if (xmlFiles.Length > 0)
                {
                    // Only the first .rsc file in the folder is read.
                    SetProjectDataFromOldXmlFile(xmlFiles[0], newProjectPath, projectFile, iLangNumHmi, parameterFiles.ToArray());
                }

                // These three values are set after the .rsc settings are read, and
                // SetProjectDataFromOldXmlFile does not touch them: the project is marked as
                // imported, the web HMI version is set to 9 and the memory configuration location
                // to 0.
                projectFile.Project.Imported = true;
                projectFile.HMI.VersionWeb = 9;
                projectFile.Language.CurrentMemConfigLocation = 0;
            }
            catch (Exception ex)
            {
                // Any failure inside the try block removes the new folder completely, including
                // one the user agreed to overwrite. The old project folder is not deleted, and the
                // Import.DBF copies that ConvertTrendVvs8 wrote into its Trend folder stay there.
                Directory.Delete(newProjectPath, true);
                // The original exception is kept as InnerException, and its message is appended
                // after the formatted text naming the old project path.
                throw new Exception(string.Format(Errors.ProjectCanNotImported, oldProjectPath) + " " + ex.Message, ex);
            }
            // A non-empty return means the import finished and the ProjectFile holds the converted
            // settings.
            return newProjectPath;
        }

        /// <summary>
        /// The value is read as one 32-bit integer including alpha, so a value without an alpha
        /// byte gives a fully transparent color.
        /// </summary>
        private static Color GetColorFromHex(string value)
        {
            // How the text is parsed is up to ConvertString.ToInt32; the resulting integer is read
            // as packed ARGB with alpha in the top byte. Example: the integer whose bytes are FF
            // 00 00 FF gives an opaque color with red 0, green 0 and blue 255.
            var intColor = ConvertString.ToInt32(value);
            return Color.FromArgb(intColor);
        }

        /// <summary>
        /// Each TC_*.XML file becomes its own archive database, numbered by its position in the
        /// listing: ArchiveConfig00.sdf, ArchiveConfig01.sdf and so on.
        /// </summary>
        public static void ConvertTrendFromVvs8(string srcfolder, string dstfolder)
        {
            // A project without a Trend folder gets no archive databases, and FromVvs8 carries on.
            if (!Directory.Exists(srcfolder))
            {
                return;
            }

            const string searchPattern = "TC_*.XML";
            // Without a SearchOption only the top folder is searched. The returned order is not
            // guaranteed to be alphabetical, and it decides which ArchiveConfig number each trend
            // file receives.
            var trendfiles = Directory.GetFiles(srcfolder, searchPattern);

            var num = 0;
            foreach (var trendfile in trendfiles)
            {
                // The counter rises for every file, including one that returns early without
                // creating a database, so skipped files leave gaps. Example: with three files
                // where the second has no Trend element, ArchiveConfig00.sdf and
                // ArchiveConfig02.sdf are written.
                ConvertTrendVvs8(trendfile, dstfolder, index: num);
                ++num;
            }
        }

        /// <summary>
        /// Writes one archive database from a trend XML file and moves the matching dBASE values
        /// into it. A missing root, folder or Trend element returns without creating anything.
        /// </summary>
        private static void ConvertTrendVvs8(string configfile, string folder, int index)
        {
            var doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // trend file.
            doc.XmlResolver = null;
            if (!File.Exists(configfile))
            {
                // ConvertTrendFromVvs8 passes names it got from GetFiles, so this throw fires when
                // the file disappears in between or the method is called with another path.
                throw new FileNotFoundException(Errors.ProjectFileNotFound, configfile);
            }

            doc.Load(configfile);
            var root = doc.DocumentElement;
            if (ReferenceEquals(root, null))
            {
                return;
            }

            // The dBASE table is expected in the same folder as the XML file, and the dBASE
            // connection below uses this folder as its data source.
            var path = Path.GetDirectoryName(configfile);
            if (ReferenceEquals(path, null))
            {
                return;
            }

            // GetAttribute returns an empty string when the attribute is absent; the name is used
            // both for the ArchiveConfig and to build the dBASE file name.
            var name = root.GetAttribute("name");
            // "D02" pads the index to two digits; index 3 gives "03", index 123 stays "123".
            var number = index.ToString("D02");
            var dbfile = Path.Combine(folder, string.Format("ArchiveConfig{0}.sdf", number));
            // The whole string is upper-cased, prefix and extension included. Example: name Boiler
            // gives TD_BOILER.DBF, which on a case-insensitive file system still finds a file
            // stored as TD_Boiler.dbf.
            var dbf = string.Format("TD_{0}.DBF", name).ToUpper();

            // The indexer returns the first child element named Trend directly under the root;
            // Trend elements nested deeper are not found.
            var trend = root["Trend"];
            if (ReferenceEquals(trend, null))
            {
                return;
            }

            // The creation script comes from the template folder and is handed to the provider
            // that opens the new database file.
            var createSql = Path.Combine(ProjectInfo.TemplateDirectory, "ArchiveConfig_Create.sqlce");
            // Every insert and update for this trend goes through this one provider, which is
            // disposed after the archive values are transferred.
            using (var dp = new DatabaseProvider(dbfile, true, false, createSql))
            {
                // The archive configuration takes the trend name; its viewer colors are filled
                // from optional child elements of Trend before it is stored.
                var ac = new ArchiveConfig(name);

                // Each color element is optional; a missing one leaves the ArchiveConfig default
                // in place.
                var trendBackColor = trend["TrendBackColor"];
                if (trendBackColor != null)
                {
                    ac.Viewer.BackgroundColor = GetColorFromHex(trendBackColor.GetAttribute("value"));
                }
                var dwBackColor = trend["DWBackColor"];
                if (dwBackColor != null)
                {
                    ac.Viewer.DWBackColor = GetColorFromHex(dwBackColor.GetAttribute("value"));
                }
                var trendAuxLinesColor = trend["TrendAuxLinesColor"];
                if (trendAuxLinesColor != null)
                {
                    ac.Viewer.AuxLinesColor = GetColorFromHex(trendAuxLinesColor.GetAttribute("value"));
                }
                var oVBarsBackColor = trend["OVBarsBackColor"];
                if (oVBarsBackColor != null)
                {
                    ac.Viewer.OVBarsBackColor = GetColorFromHex(oVBarsBackColor.GetAttribute("value"));
                }
                var oVBarsRangeColor = trend["OVBarsRangeColor"];
                if (oVBarsRangeColor != null)
                {
                    ac.Viewer.OVBarsRangeColor = GetColorFromHex(oVBarsRangeColor.GetAttribute("value"));
                }
                var rulerColor = trend["RulerColor"];
                if (rulerColor != null)
                {
                    ac.Viewer.RulerColor = GetColorFromHex(rulerColor.GetAttribute("value"));
                }
                // The configuration is stored before scales and datapoints, because the datapoint
                // inserts below pass ac.Id as their parent.
                ac.Insert(dp);

                var yscales = trend["YScales"];
                if (!ReferenceEquals(yscales, null))
                {
                    // GetElementsByTagName searches all descendants of YScales, not just direct
                    // children, and returns them in document order, which becomes the insert
                    // order.
                    var yscalenodes = yscales.GetElementsByTagName("YScale");
                    foreach (var yscalenode in yscalenodes.Cast<XmlElement>())
                    {
                        var text = yscalenode.GetAttribute("text");
                        // Each scale starts with the element's text attribute as description and a
                        // dimension of "-"; the optional children below override the defaults one
                        // by one.
                        var tys = new TrendYScale { description = text, dimension = "-" };

                        var color = yscalenode["Color"];
                        if (color != null)
                        {
                            tys.scaleColor = GetColorFromHex(color.GetAttribute("value"));
                        }
                        var rangemin = yscalenode["RangeMin"];
                        if (rangemin != null)
                        {
                            tys.rangeMin = ConvertString.ToDouble(rangemin.GetAttribute("value"));
                        }
                        var rangemax = yscalenode["RangeMax"];
                        if (rangemax != null)
                        {
                            tys.rangeMax = ConvertString.ToDouble(rangemax.GetAttribute("value"));
                        }
                        var group = yscalenode["Group"];
                        if (group != null)
                        {
                            // The cast to the enum succeeds for any integer, which is why
                            // Enum.IsDefined is checked before the value is kept.
                            var enumval = (enumScaleGroupNumber)Convert.ToInt32(group.GetAttribute("value"));
                            // Group, column and row values outside their enums are ignored and the
                            // scale keeps its default.
                            if (Enum.IsDefined(typeof(enumScaleGroupNumber), enumval))
                            {
                                tys.group = enumval;
                            }
                        }
                        var column = yscalenode["Column"];
                        if (column != null)
                        {
                            var enumval = (enumScaleColumnNumber)Convert.ToInt32(column.GetAttribute("value"));
                            if (Enum.IsDefined(typeof(enumScaleColumnNumber), enumval))
                            {
                                tys.column = enumval;
                            }
                        }
                        var row = yscalenode["Row"];
                        if (row != null)
                        {
                            var enumval = (enumScaleRowNumber)Convert.ToInt32(row.GetAttribute("value"));
                            if (Enum.IsDefined(typeof(enumScaleRowNumber), enumval))
                            {
                                tys.row = enumval;
                            }
                        }
                        var scalesize = yscalenode["Size"];
                        if (scalesize != null)
                        {
                            // The size is taken as read, with no range check.
                            tys.scaleSize = Convert.ToInt32(scalesize.GetAttribute("value"));
                        }

                        // Each scale is written as soon as it is complete; the curves below pick
                        // scales by their position in the list read back from the database.
                        tys.Insert(dp);
                    }
                }

                // The list index of each ArchiveDatapoint is the zero-based position of its
                // Datapoint element, which is what the YDP values of the curves refer to.
                var adps = new List<ArchiveDatapoint>();
                // Scales are read back after all inserts so the curve entries can pick them by
                // index; this list is in whatever order TrendYScale.GetAll returns.
                var tysa = TrendYScale.GetAll(dp);
                var curves = trend["Datapoints"];
                if (!ReferenceEquals(curves, null))
                {
                    // As with the scales, Datapoint elements are found at any depth below
                    // Datapoints, in document order.
                    var datapoints = curves.GetElementsByTagName("Datapoint");
                    foreach (var datapointnode in datapoints.OfType<XmlElement>())
                    {
                        var text = datapointnode.GetAttribute("text");
                        // Datapoints are collected in memory here and written to the database only
                        // when a curve names them.
                        var adp = new ArchiveDatapoint { Description = text };
                        var objid = datapointnode["ObjectId"];
                        if (objid != null)
                        {
                            // Datapoints with an invalid object id stay in the list with empty
                            // ids, because curve positions depend on every entry keeping its
                            // place.
                            var oid = new ObjectId(objid.GetAttribute("value"), -1);
                            if (oid.Valid)
                            {
                                adp.ObjectType = oid.Type;
                                adp.ObjectUniqueId = oid.UniqueId;
                                adp.MemberId = oid.MemberId;
                            }
                        }
                        var cov = datapointnode["Cov"];
                        if (cov != null)
                        {
                            // Cov is optional and converted with ConvertString.ToSingle; without
                            // it the property keeps its default.
                            adp.Cov = ConvertString.ToSingle(cov.GetAttribute("value"));
                        }
                        // Every imported datapoint gets engineering unit 2.
                        adp.EngineeringUnit = 2;
                        // Every Datapoint element is added, also when it has no ObjectId element
                        // at all, so list positions stay aligned with the YDP indexes.
                        adps.Add(adp);
                    }
                }
                //<YDP type="xs:i4" value="0"/>
                var curve = trend["Curves"];
                if (!ReferenceEquals(curve, null))
                {
                    var curves2 = curve.GetElementsByTagName("Curve");
                    foreach (var curvenode in curves2.OfType<XmlElement>())
                    {
                        var ydpnode = curvenode["YDP"];
                        if (ReferenceEquals(ydpnode, null))
                        {
                            // A curve missing YDP or YScale is skipped without an error and links
                            // nothing.
                            continue;
                        }

                        // Convert.ToInt32 throws for text that is not a number; a negative value,
                        // like one past the end, makes the list indexer below throw
                        // ArgumentOutOfRangeException.
                        var num1 = Convert.ToInt32(ydpnode.GetAttribute("value"));

                        var yscalenode = curvenode["YScale"];
                        if (ReferenceEquals(yscalenode, null))
                        {
                            continue;
                        }
                        var num2 = Convert.ToInt32(yscalenode.GetAttribute("value"));

                        // YDP is a zero-based position in the Datapoint list above and YScale is a
                        // position in the scales read back from the database. An index past either
                        // list ends the whole import with an exception.
                        var adp = adps[num1];
                        var yscale = tysa[num2];
                        // The scale object from the database list is attached before the insert or
                        // update, so the stored datapoint carries it.
                        adp.YScale = yscale;
                        // The same datapoint can be named by more than one curve. The first curve
                        // inserts it and gives it an Id; later curves update it, so the scale of
                        // the last curve wins.
                        if (adp.Id > 0)
                        {
                            adp.Update(dp);
                        }
                        else
                        {
                            adp.Insert(dp, ac.Id);
                        }
                    }
                }
                // The trend's table file is copied under the fixed name Import.DBF in the same
                // folder, because the dBASE connection below uses that folder as its data source
                // and each file in it as a table. Querying the copy leaves the original TD_ file
                // untouched.
                File.Copy(Path.Combine(path, dbf), Path.Combine(path, "Import.DBF"), true);
                // The Jet provider with dBASE IV treats the folder given as Data Source as the
                // database and each .DBF file in it as a table, which is why the query names the
                // file directly. Share Deny None opens the files without locking out other
                // readers.
                var connectionString =
                    string.Format(
                        @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Mode=Share Deny None;Extended Properties=dBASE IV;"
                        , path
                    );
                using (var conn = new OleDbConnection(connectionString))
                {
                    // A failure to open throws out of both using blocks; in FromVvs8 the catch
                    // block then removes the new project folder.
                    conn.Open();

                    // transfer archive data
                    using (var oleDbCommand = new OleDbCommand(string.Format("SELECT * FROM {0}", "Import.DBF"), conn))
                    {
                        using (var reader = oleDbCommand.ExecuteReader())
                        {
                            if (!ReferenceEquals(null, reader))
                            {
                                // The row read here is discarded, so the first record of the table
                                // never becomes an archive value; reading starts with the second
                                // record.
                                reader.Read(); // work-around - there may be a "bug in visual studio" - but the first call to Open() is failing
                                while (reader.Read())
                                {
                                    // Columns are read by position: timestamp text, object type
                                    // text, unique id text and a double value. A column of another
                                    // type makes the typed getter throw, and a DBNull value throws
                                    // as well.
                                    var strTimestamp = reader.GetString(0);
                                    var strType = reader.GetString(1);
                                    var strUniqueId = reader.GetString(2);
                                    var dblValue = reader.GetDouble(3);
                                    // Type and unique id are joined with a space into the text
                                    // form ObjectId parses; rows that do not form a valid id are
                                    // skipped.
                                    var oid = new ObjectId(strType + " " + strUniqueId);
                                    if (!oid.Valid)
                                    {
                                        continue;
                                    }
                                    // Rows are matched on type, unique id and member id; rows for
                                    // unknown or unlisted objects are skipped.
                                    var adp = adps.Find(d => ( ( d.ObjectType == oid.Type ) && ( d.ObjectUniqueId == oid.UniqueId ) && ( d.MemberId == oid.MemberId ) ));
                                    if (adp == null)
                                    {
                                        continue;
                                    }
                                    // Hours use the 24-hour clock and the milliseconds follow a
                                    // colon, not a dot, so the common ISO round-trip form does not
                                    // match.
                                    const string DateFormat = @"yyyy-MM-dd HH:mm:ss:fff";
                                    // Timestamps must match this format exactly and are taken as
                                    // local time; any other form throws and ends the import.
                                    var timestamp = DateTime.ParseExact(strTimestamp, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                                    // Each row becomes one value record; the double is narrowed to
                                    // float with the invariant culture, so digits beyond float
                                    // precision are rounded, and every value gets Type 1.
                                    var dapov = new DatapointValue
                                    {
                                        Timestamp = timestamp,
                                        Value = Convert.ToSingle(dblValue, CultureInfo.InvariantCulture),
                                        Type = 1
                                    };

                                    // Raising the counter first makes it both the running total
                                    // and the number of this value; after the loop it holds the
                                    // count written by the final update.
                                    ++adp.TotalNumberOfValues;
                                    // Sequence numbers start at 1 and are counted per datapoint in
                                    // the order the table rows are read, not in timestamp order.
                                    dapov.SequenceNumber = Convert.ToUInt32(adp.TotalNumberOfValues);

                                    // Start and end dates only widen here, so the final range is
                                    // set by the earliest and latest values imported, whatever
                                    // their row order.
                                    if (adp.StartDate > dapov.Timestamp)
                                    {
                                        adp.StartDate = dapov.Timestamp;
                                    }
                                    if (adp.EndDate < dapov.Timestamp)
                                    {
                                        adp.EndDate = dapov.Timestamp;
                                    }

                                    // Values are stored under the datapoint's Id as it stands
                                    // after a curve inserted it.
                                    dapov.Insert(dp, adp.Id);
                                }
                            }
                        }
                    }
                    // update archive informations
                    foreach (var adp in adps)
                    {
                        // After all rows, each datapoint is updated once so the stored totals and
                        // start and end dates match what was imported; the per-row changes above
                        // only touch the objects in memory.
                        adp.Update(dp);
                    }
                }
            }
        }

        public static bool IsProjectVvs9(ProjectFile projectFile)
        {
            // Version 100 is the number ReassembleVvs9 writes.
            return projectFile.Version == 100;
        }

        public static bool IsProjectVvs10(ProjectFile projectFile)
        {
            // Version 200 is the number the project overload of FromVvs9 writes.
            return projectFile.Version == 200;
        }

        public static bool IsProjectVvs11(ProjectFile projectFile)
        {
            // Version 300 is the number the project overload of FromVvs10 writes.
            return projectFile.Version == 300;
        }

        public static bool IsProjectVvsFuture(ProjectFile projectFile)
        {
            // Any version above 300 counts as newer than the conversions in this class.
            return projectFile.Version > 300;
        }

        /// <summary>
        /// Moves HMI_Lang.csv to Output only if Output has none yet, so an existing output file is
        /// never replaced.
        /// </summary>
        public static void ReassembleVvs9(string projectPath, ProjectFile projectFile)
        {
            // Input and Output are built from the folder passed in, not from values stored in the
            // ProjectFile.
            var input = Path.Combine(projectPath, "Input");
            var output = Path.Combine(projectPath, "Output");
            // The OEM directory is resolved before the version changes and is then stored as
            // OEMPath.
            var oem = projectFile.Project.GetOemDirectory(projectPath);
            
            // move HMI_Lang.csv from Input to Output directory
            //copy missing language file to hmi output
            var csvOutputFile = Path.Combine(output, "HMI_Lang.csv");
            var csvInputFile = Path.Combine(input, "HMI_Lang.csv");
            // Input keeps its copy when Output already has one, so both files exist afterwards.
            if (File.Exists(csvInputFile) && !File.Exists(csvOutputFile))
            {
                File.Move(csvInputFile, csvOutputFile);
            }

            // The version and OEM path are set whether or not the language file moved.
            projectFile.Version = 100;
            projectFile.Project.OEMPath = oem;
        }

        /// <summary>
        /// Converts the Input folder and marks the project as version 300.
        /// </summary>
        public static string FromVvs10(string projectPath, ProjectFile projectFile)
        {
            var input = Path.Combine(projectPath, "Input");
            var oem = projectFile.Project.GetOemDirectory(projectPath);

            // The order is text, communication data, then archive files; each step checks for its
            // own files first and leaves the folder alone when they are absent.
            UpdateText(input);
            // UpdateCcm reads Mapping\CCMLTEOEM.sdf from the OEM folder, which the OEM overloads
            // of FromVvs10 and FromVvs9 create through UpdateOemCcm; if that file is not there
            // yet, the old CCMLTE.mdb stays in Input unconverted.
            UpdateCcm(input, oem);
            UpdateArchiveObsolete(input);

            // The version jumps straight to 300 after these steps.
            projectFile.Version = 300;
            return projectPath;
        }

        /// <summary>
        /// Runs the same conversions as FromVvs10 and adds the template Input files, without
        /// changing the version.
        /// </summary>
        public static string FromVvs11(string projectPath, ProjectFile projectFile)
        {
            var input = Path.Combine(projectPath, "Input");
            var oem = projectFile.Project.GetOemDirectory(projectPath);

            UpdateText(input);
            UpdateCcm(input, oem);
            UpdateArchiveObsolete(input);
            // The template Input folder is copied over the project's Input after the conversions;
            // the flags passed to CopyDirectory decide which existing files are kept.
            UpdateProject(input);
  
            return projectPath;
        }

        /// <summary>
        /// A GlobalText.csv file becomes ProjectText.csv unless that already exists.
        /// </summary>
        private static void UpdateText(string input)
        {
            // Obsolete is a subfolder of Input and receives the GlobalText.csv that loses to an
            // existing ProjectText.csv.
            var obsolete = Path.Combine(input, "Obsolete");
            var projectText = Path.Combine(input, "ProjectText.csv");
            var globalText = Path.Combine(input, "GlobalText.csv");
            if (File.Exists(globalText))
            {
                if (File.Exists(projectText)) // in rare cases the project contains both tables, project text takes precedence
                    FileEx.MoveToDirectory(globalText, obsolete, FileEx.OverwriteType.Leave);
                else
                    File.Move(globalText, projectText); 
            }
        }
        /// <summary>
        /// Copies the project template's Input folder into the project's Input through
        /// DirectoryEx.CopyDirectory with the pattern *.
        /// </summary>
        private static void UpdateProject(string input)
        {
            // The source is the Input folder of the project template, not of the OEM template.
            var projsource = Path.Combine(ProjectInfo.ProjectTemplateDirectory, "Input");
            DirectoryEx.CopyDirectory(projsource, input, false, false, "*");
        }

        /// <summary>
        /// Databases marked read-only are skipped. The version becomes 11 even when the script
        /// fails, so a failed update is only logged and is not tried again.
        /// </summary>
        private static void UpdateArchive(string input)
        {
            // All ArchiveConfig*.sdf files at the top of Input are candidates, which matches the
            // names ConvertTrendVvs8 writes.
            var archives = Directory.GetFiles(input, string.Format("ArchiveConfig{0}.sdf", "*"), SearchOption.TopDirectoryOnly);
            var script = Path.Combine(ProjectInfo.TemplateDirectory, "ArchiveConfig_UpdateVVS11.sqlce");
            // Read-only files are filtered out before any provider opens them.
            foreach (var archive in archives.Where(f => !DatabaseProvider.IsReadOnly(f)))
            {
                using (var dp = new DatabaseProvider(archive, false, false, null))
                {
                    var a = new ArchiveConfig();
                    // A database whose configuration cannot be read is left untouched.
                    if (a.Get(dp))
                    {
                        // The configuration is given the file path before it is updated.
                        a.Path = archive;
                        if (a.Version < 11)
                        {
                            try
                            {
                                // The update script from the template folder runs on the open
                                // connection; only SqlCeException is caught, so any other
                                // exception leaves the method.
                                DatabaseProvider.ExecuteScript(dp.Connection, script);
                            }
                            catch (System.Data.SqlServerCe.SqlCeException ex)
                            {
                                Log.WriteLog(string.Format("Cannot update {0}: {1}.", Path.GetFileName(archive), ex.Message), LogLevel.Warn, Text);
                            }
                            a.Version = 11;
                            a.Update(dp);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the old archive files into Obsolete, keeping any copy already there.
        /// </summary>
        private static void UpdateArchiveObsolete(string input)
        {
            var obsolete = Path.Combine(input, "Obsolete");
            // Only files named Archive*.bin.sav at the top of Input move; the pattern leaves the
            // ArchiveConfig databases alone.
            var bins = Directory.GetFiles(input, string.Format("Archive{0}.bin.sav", "*"), SearchOption.TopDirectoryOnly);
            foreach (var bin in bins)
            {
                FileEx.MoveToDirectory(bin, obsolete, FileEx.OverwriteType.Leave);
            }
            // The Jet archive database and the saved trend profile are passed to MoveToDirectory
            // by fixed name, without an existence check here; Leave keeps any copy already in
            // Obsolete.
            var mdb = Path.Combine(input, "ArchiveData.mdb");
            FileEx.MoveToDirectory(mdb, obsolete, FileEx.OverwriteType.Leave);
            // .sav is appended after the full file name, giving TrendCurveProfile.xml.sav.
            var profile = Path.Combine(input, "TrendCurveProfile.xml") + ".sav";
            FileEx.MoveToDirectory(profile, obsolete, FileEx.OverwriteType.Leave);
        }

        /// <summary>
        /// Updates an OEM folder; returns false when it is missing or the web display files cannot
        /// be written.
        /// </summary>
        public static bool FromVvs10(string oem, OemFile oemFile, bool confirm = false)
        {
            // A null or empty path and a missing folder both return false before anything is
            // written.
            if (string.IsNullOrEmpty(oem) || !Directory.Exists(oem))
            {
                return false;
            }
            ProjectInfo.CheckIconFont(oem);

            RainbowComponents.Functions.SetIcon(Path.Combine(oem, "Mapping"));

            // UpdateOemCcm runs before CheckObsolete, so the communication tables are copied out
            // of CCM\CCMLTEOEM.mdb before obsolete Mapping files are moved away.
            UpdateOemCcm(oem);

            CheckObsolete(oem, oemFile);

            // Template .csv files are copied into Mapping after the obsolete ones were moved out.
            UpdateOem(oem);

            // The result is that of the web display update: false when an index file is read-only,
            // true otherwise, also when the user declines the update.
            return UpdateHmiFromVvs10(oem, confirm);
        }

        /// <summary>
        /// Refreshes the OEM Mapping folder with the template's .csv files; the CopyDirectory flags
        /// decide whether existing files are replaced.
        /// </summary>
        private static void UpdateOem(string oem)
        {
            var oemTemplate = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, @"Mapping");
            var mapping = Path.Combine(oem, @"Mapping");
            DirectoryEx.CopyDirectory(oemTemplate, mapping, false, false, "*.csv");
        }

        /// <summary>
        /// Moves a fixed list of obsolete OEM files into Obsolete, drops mapping configurations
        /// that named them, and refreshes two template files.
        /// </summary>
        private static void CheckObsolete(string oem, OemFile oemFile)
        {
            // files that are obsolete
            var obsolete = new[] {@"WatchPagesSystem.xml", @"GlobalText.csv", @"GlobalText.xls", @"WatchPageSystemOEM.xml", 
                                  @"HMI\HMI_DM.mdb", @"HMI\HMI_System.mdb",
                                  @"Mapping\MemLang_Reduced.csv", @"Mapping\MemLang_System.csv", @"Mapping\ObjLang_System.csv", @"Mapping\ComDoc_All.csv"
                                 };
            // Only files that actually exist are listed, in the order of the array.
            var listObsoleteFiles = obsolete.Select(f => Path.Combine(oem, f)).Where(File.Exists).ToList();

            if (listObsoleteFiles.Count > 0)
            {
                // The notice appears once for all files, before they are moved, and offers no way
                // to decline.
                MessageBox.Show(string.Format("There are obsolete files in the OEM folder!{0}" +
                                              @"These files are copied into the '{1}' directory of the OEM folder.",
                                Environment.NewLine, "Obsolete"), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                var folder = Path.Combine(oem, "Obsolete");
                foreach (var path in listObsoleteFiles)
                {
                    // Each existing file is moved into the Obsolete folder with
                    // FileEx.MoveToDirectory.
                    FileEx.MoveToDirectory(path, folder);
                }

                // Only configurations that referred to the obsolete Mapping files are removed; the
                // rest keep their order.
                var mapob = obsolete.Where(f => f.StartsWith("Mapping")).Select(Path.GetFileNameWithoutExtension).ToList();
                // The configuration filter runs only when at least one obsolete file existed, so
                // entries naming these mappings stay in an OEM folder that has none of the files.
                var configs = oemFile.Mapping.Configuration.Where(c =>
                {
                    // Each configuration entry must have at least three '|' segments; the third is
                    // the mapping name compared with the obsolete mapping file names without
                    // extension.
                    var segments = c.Split('|');
                    var name = segments[2];
                    // The comparison ignores case, so an entry naming memlang_system is removed as
                    // well.
                    return !mapob.Any(f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase));
                }).ToArray();
                oemFile.Mapping.Configuration = configs;
            }

            // ensure new partial language table file is present, this covers old oem files that now got an a entry in mapping configurations
            var oemTemplate = ProjectInfo.OemProjectTemplateDirectory;
            // These template files always overwrite the OEM copies, whether or not anything was
            // obsolete.
            var olapFiles = new [] { "WatchPagesSystemOEM.xml", "OemText.csv" };
            foreach (var file in olapFiles)
            {
                var src = Path.Combine(oemTemplate, file);
                var dst = Path.Combine(oem, file);
                // A file missing from the template is skipped, and the OEM copy, if any, stays as
                // it is.
                if (File.Exists(src))
                {
                    File.Copy(src, dst, true);
                }
            }
        }

        /// <summary>
        /// Copies the web display template folders into the OEM folder and then refreshes the three
        /// index files when they are outdated or confirm is set.
        /// </summary>
        static bool UpdateHmiFromVvs10(string oem, bool confirm)
        {
            // Both web display generations are refreshed; the same names are reused below for the
            // fixed file copies.
            string[] folders = { "VVS10", "VVS11" };
            foreach (var folder in folders)
            {
                var source = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, "HMI4Web", folder);
                var destination = Path.Combine(oem, "HMI4Web", folder);
                // The template folders are copied before the index files are compared, so they
                // land even when the index update is later declined or blocked.
                DirectoryEx.CopyDirectory(source, destination, false, false, "*");
            }

            var index = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, "HMI4Web", "index.htm");
            var indexVvs10 = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, "HMI4Web", "VVS10", "index.htm");
            var indexVvs11 = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, "HMI4Web", "VVS11", "index.htm");
            // For a missing file GetLastWriteTimeUtc returns a fixed earliest time instead of
            // throwing, so a missing project index counts as older than any existing template
            // index.
            var consIndex = File.GetLastWriteTimeUtc(index);
            var consIndexVvs10 = File.GetLastWriteTimeUtc(indexVvs10);
            var consIndexVvs11 = File.GetLastWriteTimeUtc(indexVvs11);

            var projIndex = Path.Combine(oem, "HMI4Web", "index.htm");
            var projIndexVvs10 = Path.Combine(oem, "HMI4Web", "VVS10", "index.htm");
            var projIndexVvs11 = Path.Combine(oem, "HMI4Web", "VVS11", "index.htm");
            var projIndexWrite = File.GetLastWriteTimeUtc(projIndex);
            var projIndexWriteVvs10 = File.GetLastWriteTimeUtc(projIndexVvs10);
            var projIndexWriteVvs11 = File.GetLastWriteTimeUtc(projIndexVvs11);

            // A project index is older only when its write time is strictly earlier than the
            // template's; equal times count as current.
            var olderIndex = projIndexWrite < consIndex;
            var olderIndexVvs10 = projIndexWriteVvs10 < consIndexVvs10;
            var olderIndexVvs11 = projIndexWriteVvs11 < consIndexVvs11;

            // A missing project index counts as outdated even when the template index is missing
            // too, where the write-time test alone gives false.
            var index1Outdated = (!File.Exists(projIndex) || olderIndex);
            var index2Outdated = (!File.Exists(projIndexVvs10) || olderIndexVvs10);
            var index3Outdated = (!File.Exists(projIndexVvs11) || olderIndexVvs11);

            // This holds when the index file exists and is marked read-only. Any of the three
            // holding blocks the whole update and returns false before any file is copied.
            var readonlyIndex1 = File.Exists(projIndex) && ( 0 != ( File.GetAttributes(projIndex) & FileAttributes.ReadOnly ) );
            var readonlyIndex2 = File.Exists(projIndexVvs10) && ( 0 != ( File.GetAttributes(projIndexVvs10) & FileAttributes.ReadOnly ) );
            var readonlyIndex3 = File.Exists(projIndexVvs11) && ( 0 != ( File.GetAttributes(projIndexVvs11) & FileAttributes.ReadOnly ) );
            if (readonlyIndex1 || readonlyIndex2 || readonlyIndex3)
            {
                // The warning appears as soon as any index file is read-only, whether or not an
                // update is needed.
                MessageBox.Show(@"OEM HMI4Web is out of date, but cannot be updated! - Be sure that OEM project is writeable.", @"Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Without prior confirmation the user is asked only when at least one of the index
            // files is missing or older than its template.
            if ((index1Outdated || index2Outdated || index3Outdated) && !confirm)
            {
                var dr = MessageBox.Show("OEM HMI4Web is out of date. - Do you like to update?", @"Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering No leaves confirm false and leads to the write-time branch below;
                // confirm passed in as true skips the question entirely.
                if (DialogResult.Yes == dr) confirm = true;
            }

            // With confirm set, the files are copied even when nothing was outdated.
            if (confirm)
            {
                // Overwrite is allowed only when the target exists, so a target that appears
                // between the check and the copy makes the copy throw.
                File.Copy(index, projIndex, File.Exists(projIndex));
                File.Copy(indexVvs10, projIndexVvs10, File.Exists(projIndexVvs10));
                File.Copy(indexVvs11, projIndexVvs11, File.Exists(projIndexVvs11));

                // These fixed files are copied into both the VVS10 and VVS11 folders and always
                // overwrite the project's copies. A file missing from the template makes File.Copy
                // throw part way through.
                var files = new[] { "main.htm", "hmivn.css", "busy.gif", "busy_sm.gif", "bg_a.png", "bg_h.png", "bg_n.png", "down.png", "cancel.png", "ok.png", "pinch.png", "refresh.png", "right.png", "zoom.png" };
                foreach(var source in folders)
                {
                    foreach (var file in files)
                    {
                        var srccopy = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, "HMI4Web", source, file);
                        var dstcopy = Path.Combine(oem, "HMI4Web", source, file);
                        // Each fixed file is copied into VVS10 and VVS11 under the same name, 28
                        // copies in all.
                        File.Copy(srccopy, dstcopy, true);
                    }
                }
            }
            else
            {
                // When the update is declined, the project index files take the template's write
                // time. They then no longer count as older and the question is not asked again
                // until the templates change.
                if (olderIndex && File.Exists(projIndex)) File.SetLastWriteTimeUtc(projIndex, consIndex);
                if (olderIndexVvs10 && File.Exists(projIndexVvs10)) File.SetLastWriteTimeUtc(projIndexVvs10, consIndexVvs10);
                if (olderIndexVvs11 && File.Exists(projIndexVvs11)) File.SetLastWriteTimeUtc(projIndexVvs11, consIndexVvs11);
            }
            // True is returned after a copy, after a declined question and when nothing was
            // outdated.
            return true;
        }

        /// <summary>
        /// Leaves the project unchanged when CCMLTE.mdb is missing. When CCMLTE.sdf already exists
        /// the old file is only moved away, and without an OEM mapping database nothing happens and
        /// the mdb stays in place.
        /// </summary>
        private static void UpdateCcm(string inputFolder, string oemFolder)
        {
            var ccmmdb = Path.Combine(inputFolder, @"CCMLTE.mdb");
            if (!File.Exists(ccmmdb)) // no ccm present, nothing to do here
                return;
            // Obsolete under Input receives the mdb once it is converted or found superseded by
            // CCMLTE.sdf.
            var obsolete = Path.Combine(inputFolder, @"Obsolete");
            var ccmsdf = Path.Combine(inputFolder, @"CCMLTE.sdf");
            if (File.Exists(ccmsdf))
            {
                if (File.Exists(ccmmdb))
                    FileEx.MoveToDirectory(ccmmdb, obsolete, FileEx.OverwriteType.Leave);
                return;
            }

            // The OEM mapping database is required input: an empty OEM folder argument or a
            // missing sdf leaves ccmoemmdb empty and the method returns with the mdb still in
            // place.
            var ccmoemmdb = string.Empty;
            if (!string.IsNullOrEmpty(oemFolder))
            {
                ccmoemmdb = Path.Combine(oemFolder, @"Mapping\CCMLTEOEM.sdf");
                if (!File.Exists(ccmoemmdb))
                    ccmoemmdb = string.Empty;
            }
            if (string.IsNullOrEmpty(ccmoemmdb))
            {
                return;
            }
            // The project database is created from this script when CCMLTE.sdf is opened below.
            var createSql = Path.Combine(ProjectInfo.TemplateDirectory, @"CCMLTE_Create.sqlce");
            // The connection string names the mdb file itself as Data Source, unlike the dBASE
            // import, which names a folder.
            var connectionString = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Mode=Share Deny None;", ccmmdb);
            // transfer datapoints
            using (var dp = new DatabaseProvider(ccmoemmdb, true, false, null))
            {
                using (var dpOem = new DatabaseProvider(ccmsdf, true, false, createSql))
                {
                    using (var conn = new OleDbConnection(connectionString))
                    {
                        // The Jet connection opens after both SQL CE providers exist; if it fails,
                        // the using blocks dispose them and the mdb is not moved.
                        conn.Open();
                        dpOem.SetModified();

                        // Every row of the Datapoint table is read; Datapoint here is the
                        // CcmLteData type named in the alias at the top of the file.
                        using (var command = new OleDbCommand("SELECT * FROM Datapoint", conn))
                        {
                            using (var reader = command.ExecuteReader())
                            {
                                if (!ReferenceEquals(null, reader))
                                {
                                    while (reader.Read())
                                    {
                                        // Each row is built into a Datapoint from the reader's
                                        // current record.
                                        var dpInt = new Datapoint(reader);
                                        // A datapoint is copied only when its id can be resolved
                                        // against the OEM mapping database.
                                        if (dpInt.GetIdByProperty(dp))
                                        {
                                            dpInt.Insert(dpOem);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // move 'ccm.mdb' to Obsolete Folder
            FileEx.MoveToDirectory(ccmmdb, obsolete, FileEx.OverwriteType.Leave);
        }

        /// <summary>
        /// Adds doc="1" to every member with an id and a name but no doc attribute; the file is
        /// saved only when something was added.
        /// </summary>
        private static void AddDocVirtual (string strProjectDir)
        {
            // Only Input\VirtObj.xml under the given project folder is examined; without it the
            // method does nothing.
            var strInputDir = Path.Combine(strProjectDir,"Input");
            var strSource = Path.Combine(strInputDir, "VirtObj.xml");
            var doc = new XmlDocument();
            // No resolver means external DTDs or entities are not loaded.
            doc.XmlResolver = null;
            if (File.Exists(strSource))
            {
                doc.Load(strSource);
                bool blSave = false;

                XmlElement rootNode = doc.DocumentElement;
                if (rootNode != null)
                {
                    // Only the first memlist element in the document is used, wherever it sits;
                    // any further memlist elements stay unchanged.
                    XmlNodeList location = rootNode.GetElementsByTagName("memlist");
                    // Indexing an empty XmlNodeList returns null, so a file without memlist
                    // reaches the null check instead of throwing.
                    var memlist = location[0] as XmlElement;
                    if (memlist != null)
                    {
                        // member elements are found at any depth inside memlist.
                        XmlNodeList memberNodes = memlist.GetElementsByTagName("member");

                        for (Int32 i = 0; i < memberNodes.Count; i++)
                        {
                            XmlNode memberNode = memberNodes[i];

                            if (!ReferenceEquals(null, memberNode.Attributes))
                            {
                                // Every member must carry id and name attributes; a missing one
                                // makes .Value throw NullReferenceException and the file is not
                                // saved.
                                string strId = memberNode.Attributes["id"].Value;
                                string strName = memberNode.Attributes["name"].Value;

                                if ((!String.IsNullOrEmpty(strId)) &&
                                    (!String.IsNullOrEmpty(strName)) &&
                                    (ReferenceEquals(null, memberNode.Attributes["doc"])))
                                {
                                    //add new attribute
                                    memberNode.Attributes.Append(doc.CreateAttribute("doc")).InnerText = "1";
                                    blSave = true;
                                }
                            }
                        }
                    }
                }
                if (blSave == true)
                {
                    // Save writes back to the same path the document was loaded from.
                    doc.Save(strSource);
                }
            }

        }

        /// <summary>
        /// Converts a VVS9 project folder to VVS10: the virtual object members get their doc flag
        /// and the project is marked as version 200.
        /// </summary>
        public static string FromVvs9(string projectPath, ProjectFile projectFile)
        {
            // AddDocVirtual looks under projectPath\Input; the version is set to 200 whether or
            // not VirtObj.xml exists.
            AddDocVirtual(projectPath);
            projectFile.Version = 200;
            return projectPath;
        }

        /// <summary>
        /// Always overwrites the project's HMI_DM.mdb with the template and then rebuilds its
        /// language file from the project's HMI_DM_Lang.csv.
        /// </summary>
        public static string FromVvs9(string oemFolder)
        {
            // Files HMI_DM -> überschreiben!
            var strFolderNew = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, @"HMI\");
            var strFolderProject = Path.Combine(oemFolder, @"HMI\");
            // Without an HMI folder in the OEM folder the database steps are skipped, but the web
            // and communication steps below still run.
            if (Directory.Exists(strFolderProject))
            {
                var strFile = "HMI_DM.mdb";
                var strNewFile = Path.Combine(strFolderNew, strFile);
                var strOldFile = Path.Combine(strFolderProject, strFile);
                // The template file replaces the OEM copy; a template without HMI_DM.mdb makes
                // File.Copy throw FileNotFoundException.
                File.Copy(strNewFile, strOldFile, true);
                strFile = "HMI_DM_Lang.csv";
                // strNewFile2 is the freshly overwritten OEM database; the language file path gets
                // a leading plus before both go to the COM call.
                string strNewFile2 = strOldFile;
                string strOldFile2 = Path.Combine(strFolderProject, strFile);
                if (File.Exists(strOldFile2))
                {
                    string strLangInp = "+" + strOldFile2;
                    // A new COM object of the RainbowHMI class is created for this call and used
                    // through its IRainbowHMI8 interface.
                    EVVEDEXMANAGERSRVLib.RainbowHMI Rainbow = new EVVEDEXMANAGERSRVLib.RainbowHMIClass();
                    ((EVVEDEXMANAGERSRVLib.IRainbowHMI8)Rainbow).CreateLanguageFile(strNewFile2, strLangInp);
                }
            }
            // Files converted HMI4Web to vvs9 stuff ;-)!
            const bool copyDirectory = false;
            // Both flags are handed to DirectoryEx.CopyDirectory for the VVS10 copy at the end of
            // this block.
            const bool copyOnlyNewFiles = false;
            var strHMI4WebFolderNew = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, @"HMI4Web");
            var strHMI4WebFolderProject = Path.Combine(oemFolder, @"HMI4Web");
            // All HMI4Web steps need the OEM's HMI4Web folder; without it only UpdateOemCcm and
            // CheckIconFont run.
            if (Directory.Exists(strHMI4WebFolderProject))
            {
                var strOldFileHMI = Path.Combine(strHMI4WebFolderNew, "btnAlarmCritical.gif");
                var strNewFileHMI = Path.Combine(strHMI4WebFolderProject, "btnAlarmCritical.gif");
                // An existing btnAlarmCritical.gif marks the folder as converted, so the old alarm
                // images are deleted only on the first run.
                if (!File.Exists(strNewFileHMI))
                {
                    if (File.Exists(strOldFileHMI))
                    {
                        // The target is known not to exist here, so copying without overwrite does
                        // not fail on an existing file.
                        File.Copy(strOldFileHMI, strNewFileHMI);
                    }

                    // delete unecessary files
                    var strFiles = new[]
                    {
                        "btnAlarmCrtical1.gif", "btnAlarmCrtical2.gif", "btnAlarmCrtical3.gif"
                        // don't delete vvs9 test file (vvs9 doesn't support vvs10 alarm types)
                    };

                    string strFolderHMI = strHMI4WebFolderProject;
                    // The three old alarm images are deleted from the OEM HMI4Web folder by full
                    // path.
                    foreach (string strFile in strFiles.Select(f => Path.Combine(strFolderHMI, f)))
                    {
                        // File.Delete does not throw for a missing file, so files already gone are
                        // passed over.
                        File.Delete(strFile);
                    }
                }

                // delete proccessing files
                var strFiles2 = new[] { "HMI.js", "HMIinput.cgi", "HMIAlarmRead.cgi", "HMISecLevelRead.cgi", "HMIhead.inc" };
                // Unlike the alarm images, these five files are deleted on every run, whether or
                // not the folder already counted as converted.
                string strFolderHMI2 = strHMI4WebFolderProject;
                foreach (string strFile in strFiles2.Select(f => Path.Combine(strFolderHMI2, f)))
                {
                    File.Delete(strFile);
                }

                // move none minified files to own folder
                strHMI4WebFolderNew = Path.Combine(strHMI4WebFolderNew, "VVS10");
                strHMI4WebFolderProject = Path.Combine(strHMI4WebFolderProject, "VVS10");
                DirectoryEx.CopyDirectory(strHMI4WebFolderNew, strHMI4WebFolderProject, copyDirectory, copyOnlyNewFiles, "*");
            }
            // UpdateOemCcm runs whether or not the OEM has HMI or HMI4Web folders, and the
            // returned path is the one passed in.
            UpdateOemCcm(oemFolder);
            ProjectInfo.CheckIconFont(oemFolder);
            return oemFolder;
        }

        /// <summary>
        /// Copies the communication tables from CCM\CCMLTEOEM.mdb into Mapping\CCMLTEOEM.sdf and
        /// then moves the mdb into Obsolete. An existing sdf is never rebuilt.
        /// </summary>
        private static void UpdateOemCcm(string oemFolder)
        {
            // The relative path places the source mdb in the OEM folder's CCM subfolder.
            var ccmmdb = Path.Combine(oemFolder, @"CCM\CCMLTEOEM.mdb");
            if (!File.Exists(ccmmdb)) // no oem ccm, nothing to do here
                return;
            var obsolete = Path.Combine(oemFolder, @"Obsolete");
            var mapping = Path.Combine(oemFolder, @"Mapping");
            var ccmsdf = Path.Combine(mapping, @"CCMLTEOEM.sdf");
            // An existing sdf means the conversion already happened; the mdb is then only moved
            // out of the way.
            if (File.Exists(ccmsdf))
            {
                if (File.Exists(ccmmdb))
                    FileEx.MoveToDirectory(ccmmdb, obsolete, FileEx.OverwriteType.Leave);
                return;
            }

            // Mapping may be missing in older OEM folders; CreateDirectory does nothing when it
            // exists.
            Directory.CreateDirectory(mapping);
            var createSql = Path.Combine(ProjectInfo.TemplateDirectory, @"CCMLTEOEM_Create.sqlce");
            // The Jet connection opens the mdb file directly.
            var connectionString = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Mode=Share Deny None;", ccmmdb);
            using (var dp = new DatabaseProvider(ccmsdf, true, false, createSql))
            {
                using (var conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (var command = new OleDbCommand("SELECT * FROM ComSet", conn))
                    {
                        // Sets, groups and variables are read in three nested loops on the same
                        // Jet connection, parent before child, so each child can be given the new
                        // id of its parent.
                        var reader = command.ExecuteReader();
                        if (!ReferenceEquals(null, reader))
                        {
                            while (reader.Read())
                            {
                                var set = new ComSet(reader);
                                // The group query takes the set id read from the old table, while
                                // the groups are stored with set.Id as it stands after Insert;
                                // variables are linked to their groups the same way.
                                using (var command2 = new OleDbCommand("SELECT * FROM ComGroup WHERE IdSet = ?", conn))
                                {
                                    command2.Parameters.AddWithValue("?", set.Id);
                                    set.Insert(dp);

                                    var reader2 = command2.ExecuteReader();
                                    if (!ReferenceEquals(null, reader2))
                                    {
                                        while (reader2.Read())
                                        {
                                            var grp = new ComGroup(reader2);
                                            using (var command3 = new OleDbCommand("SELECT * FROM ComVariable WHERE IdGroup = ?", conn))
                                            {
                                                command3.Parameters.AddWithValue("?", grp.Id);
                                                // The group's set id is replaced by the set's
                                                // current id before the group is stored.
                                                grp.IdSet = set.Id;
                                                grp.Insert(dp);

                                                var reader3 = command3.ExecuteReader();
                                                if (!ReferenceEquals(null, reader3))
                                                {
                                                    while (reader3.Read())
                                                    {
                                                        var var = new ComVariable(reader3);
                                                        // Each variable is linked to the group's id as it
                                                        // stands after the group insert.
                                                        var.IdGrp = grp.Id;
                                                        var.Insert(dp);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The provider is closed explicitly before the connection and the provider are
                    // disposed and before the mdb is moved.
                    dp.Close();
                }
            }

            // move 'ccm.mdb' to Obsolete Folder
            FileEx.MoveToDirectory(ccmmdb, obsolete, FileEx.OverwriteType.Leave);
        }

        /// <summary>
        /// Inserts a copy of the second column into a tab-separated UTF-16 language file, titles it
        /// with Strings.FileTitle, and returns the header's column count from before the insert.
        /// </summary>
        private static int AddColumnToHmi(string strPath)
        {
            // Tab is the delimiter and double quotes quote a field; ParseLine and BuildLine below
            // use these same settings.
            var csv = new Csv { Delimiter = "\t", Quotes = "\"" };
            // The file is read and written back as UTF-16 tab-separated text with double-quote
            // quoting; another encoding would produce different columns.
            var hmi = File.ReadAllLines(strPath, Encoding.Unicode).Select(line => csv.ParseLine(line).ToList()).ToList();
            // Zero is returned for an empty file, whose contents are left as they are.
            var cntLang = 0;
            if (hmi.Count > 0)
            {
                // The column count comes from the header line before the extra column is inserted.
                // FromVvs8 subtracts one from it to get the language count, e.g. a header of 4
                // columns gives 3 languages.
                cntLang = hmi[0].Count;
                var secColumn = hmi[0][1];
                // The second column is duplicated only when its header is not the file title, so
                // running this again on an already converted file changes nothing. Every line must
                // have at least two columns, otherwise indexing fails.
                if (secColumn != Strings.FileTitle)
                {
                    foreach (var lang in hmi)
                    {
                        var file = lang[1];
                        // Each line gets a copy of its second column inserted at index 1. Example:
                        // header Id, Text, Lang1 becomes Id, Text, Text, Lang1, and the header's
                        // new second field is then replaced by the file title, giving Id, title,
                        // Text, Lang1; a data row 7, Hello, Hallo becomes 7, Hello, Hello, Hallo.
                        lang.Insert(1, file);
                    }
                    hmi[0][1] = Strings.FileTitle;
                    var lines = hmi.Select(csv.BuildLine);
                    // The file is written back only when columns were added, again as UTF-16.
                    File.WriteAllLines(strPath, lines, Encoding.Unicode);
                }
            }

            return cntLang;
        }

        /// <summary>
        /// Copies settings from the old .rsc file into the project; sections or elements that are
        /// missing keep the current values.
        /// </summary>
        private static void SetProjectDataFromOldXmlFile(string fileName, string newProjectPath, ProjectFile projectFile, int iLangNumHmi, string [] astrParamFiles)
        {
            // Input of the new project is where the CreateLangOBH handling looks for mapping
            // files.
            var strInput = Path.Combine(newProjectPath, "Input");
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            // One StringBuilder is reused for the margin, font and paper strings; its Length is
            // reset to 0 before each.
            var temp = new StringBuilder();
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(Errors.ProjectFileNotFound, fileName);
            }
            doc.Load(fileName);

            // FOOTLINE elements are taken from anywhere in the document, in document order.
            var elements = doc.GetElementsByTagName("FOOTLINE");
            // At least five FOOTLINE elements are needed; with fewer the footer keeps its previous
            // value, and any beyond the fifth are ignored.
            if (elements.Count > 4)
            {
                var node0 = elements.Item(0);
                var node1 = elements.Item(1);
                var node2 = elements.Item(2);
                var node3 = elements.Item(3);
                var node4 = elements.Item(4);
                // A footer entry would be empty for a null node; with more than four elements all
                // five nodes exist, so each entry is that node's text.
                projectFile.Footer = new []
                    {
                        ReferenceEquals(node0, null) ? string.Empty : node0.InnerText,
                        ReferenceEquals(node1, null) ? string.Empty : node1.InnerText,
                        ReferenceEquals(node2, null) ? string.Empty : node2.InnerText,
                        ReferenceEquals(node3, null) ? string.Empty : node3.InnerText,
                        ReferenceEquals(node4, null) ? string.Empty : node4.InnerText
                    };
            }

            // Each settings section is taken from the first element with its tag name; a missing
            // section leaves the matching ProjectFile values untouched.
            var element = doc.GetElementsByTagName(@"LAYOUTFIELD")[0] as XmlElement;
            if (element != null)
            {
                // The margin is built as "left,top,right,bottom"; a missing element simply drops
                // its part, which shifts the following values.
                temp.Length = 0;
                // Each part is looked up by tag anywhere under LAYOUTFIELD. Example: LEFT 10, TOP
                // 20, RIGHT 10 and BOTTOM 15 give 10,20,10,15; without TOP the result is 10,10,15,
                // and the remaining values move one place left.
                if (element.GetElementsByTagName(@"LEFT")[0] != null)
                    temp.Append(element.GetElementsByTagName(@"LEFT")[0].InnerText + @",");
                if (element.GetElementsByTagName(@"TOP")[0] != null)
                    temp.Append(element.GetElementsByTagName(@"TOP")[0].InnerText + @",");
                if (element.GetElementsByTagName(@"RIGHT")[0] != null)
                    temp.Append(element.GetElementsByTagName(@"RIGHT")[0].InnerText + @",");
                if (element.GetElementsByTagName(@"BOTTOM")[0] != null)
                    temp.Append(element.GetElementsByTagName(@"BOTTOM")[0].InnerText);
                // The margin is assigned even when none of the four elements exist, then as an
                // empty string.
                projectFile.DataPoints.DocumentationMargin = temp.ToString();

                temp.Length = 0;
                // The font text is the name and height followed by three zeros. Example: name F
                // and height 12 give F,12,0,0,0; without a height the result is F with a trailing
                // comma.
                if (element.GetElementsByTagName(@"FONTNAME")[0] != null)
                    temp.Append(element.GetElementsByTagName(@"FONTNAME")[0].InnerText + @",");
                if (element.GetElementsByTagName(@"FONTHEIGHT")[0] != null)
                    temp.Append(element.GetElementsByTagName(@"FONTHEIGHT")[0].InnerText + @",0,0,0");
                projectFile.DataPoints.DocumentationFont = temp.ToString();

                temp.Length = 0;
                if (element.GetElementsByTagName(@"ORIENTATION")[0] != null)
                {
                    // The paper setting is always A4 and only the orientation is taken from the
                    // file; any value other than "0" gives "True".
                    temp.Append(@"A4,8,827,1169,"); //papersize
                    bool b = (element.GetElementsByTagName(@"ORIENTATION")[0].InnerText != @"0");
                    temp.Append(b.ToString());
                    // DocumentationPaperKind is set only when ORIENTATION exists and otherwise
                    // keeps its previous value. Example: ORIENTATION 1 gives A4,8,827,1169,True.
                    projectFile.DataPoints.DocumentationPaperKind = temp.ToString();
                }
            }

            element = doc.GetElementsByTagName(@"COMMUNICATION")[0] as XmlElement;
            if (element != null)
            {
                // IFPAR, IFTYPE and TARGETSTR are copied as text; KIND and TARGET are converted
                // with ConvertString.ToInt32.
                if (element.GetElementsByTagName(@"IFPAR")[0] != null)
                    projectFile.Communication.IfPar = element.GetElementsByTagName(@"IFPAR")[0].InnerText;
                if (element.GetElementsByTagName(@"IFTYPE")[0] != null)
                    projectFile.Communication.IfType = element.GetElementsByTagName(@"IFTYPE")[0].InnerText;
                if (element.GetElementsByTagName(@"KIND")[0] != null)
                    projectFile.Communication.Kind = ConvertString.ToInt32(element.GetElementsByTagName(@"KIND")[0].InnerText);
                if (element.GetElementsByTagName(@"TARGET")[0] != null)
                    projectFile.Communication.Target = ConvertString.ToInt32(element.GetElementsByTagName(@"TARGET")[0].InnerText);
                if (element.GetElementsByTagName(@"TARGETSTR")[0] != null)
                    projectFile.Communication.TargetStr = element.GetElementsByTagName(@"TARGETSTR")[0].InnerText;

                // A known interface type overrides any KIND value read above; unknown types keep
                // the KIND from the file.
                switch (projectFile.Communication.IfType)
                {
                    // The match is exact and case-sensitive. Example: IFTYPE KNX with KIND 1 in
                    // the file ends with Kind 4, while an IFTYPE not listed here, or tcp in lower
                    // case, keeps KIND 1.
                    case @"TCP":
                        projectFile.Communication.Kind = 2;
                        break;
                    case @"KNX":
                        projectFile.Communication.Kind = 4;
                        break;
                    case @"KIP":
                        projectFile.Communication.Kind = 5;
                        break;
                    case @"LON":
                        projectFile.Communication.Kind = 6;
                        break;
                    case @"USB":
                        projectFile.Communication.Kind = 7;
                        break;
                }
            }

            element = doc.GetElementsByTagName(@"LANGUAGE")[0] as XmlElement;
            if (element != null)
            {
                // CURRENT is looked up inside LANGUAGE only, so the SECURITY section's CURRENT
                // element is not picked up here.
                if (element.GetElementsByTagName(@"CURRENT")[0] != null)
                    projectFile.Language.Current = ConvertString.ToInt32(element.GetElementsByTagName(@"CURRENT")[0].InnerText);
                if (element.GetElementsByTagName(@"ENGUNIT")[0] != null)
                    projectFile.Language.EngUnit = ConvertString.ToInt32(element.GetElementsByTagName(@"ENGUNIT")[0].InnerText);
                // Any text other than 0 sets these flags, including an empty element.
                if (element.GetElementsByTagName(@"SORTOBJTREE")[0] != null)
                    projectFile.Language.SortObjectTree = element.GetElementsByTagName(@"SORTOBJTREE")[0].InnerText != @"0";
                if (element.GetElementsByTagName(@"USELLF")[0] != null)
                    projectFile.Language.UseLocalFiles = element.GetElementsByTagName(@"USELLF")[0].InnerText != @"0";
                // The language names are replaced only when a NAMES element exists; otherwise the
                // current list is kept.
                element = element.GetElementsByTagName(@"NAMES")[0] as XmlElement;
                // The list is filled in the order the NAMES children appear.
                var langListOld = new List<string>();
                if (element != null)
                {
                    var list = element.ChildNodes;
                    // langMax tracks the highest plain decimal language number; the default and
                    // COM entries do not raise it.
                    Int16 langMax = -1;
                    for (var i = 0; i < list.Count; i++)
                    {
                        // The element name carries the language number, for example N3; TrimStart
                        // removes every leading N.
                        var languageText = list[i].Name;
                        var languageTextNumber = languageText.TrimStart(@"N".ToCharArray());
                        // The default language name is a hex code and is stored as its decimal
                        // value without the trailing "|0". The two COM entries keep the hex form
                        // with a "0x" prefix; all other names must be decimal numbers or
                        // Convert.ToInt16 throws.
                        if (languageTextNumber == Settings.Default.LanguageDEFValue)
                        {
                            langListOld.Add(Convert.ToInt16(@"0x" + languageTextNumber, 16).ToString(CultureInfo.InvariantCulture) + @"|" + list[i].InnerText);
                        }
                        else if (languageTextNumber == Settings.Default.LanguageCOM1Value)
                        {
                            langListOld.Add(@"0x" + Settings.Default.LanguageCOM1Value + @"|" + list[i].InnerText + @"|0");
                        }
                        else if (languageTextNumber == Settings.Default.LanguageCOM2Value)
                        {
                            langListOld.Add(@"0x" + Settings.Default.LanguageCOM2Value + @"|" + list[i].InnerText + @"|0");
                        }
                        else
                        {
                            var langNum = Convert.ToInt16(languageTextNumber);
                            // Example: an element N3 with text English gives 3|English|0 and
                            // raises langMax to 3.
                            langListOld.Add(langNum.ToString(CultureInfo.InvariantCulture) + @"|" + list[i].InnerText + @"|0");
                            if (langNum > langMax)
                                langMax = langNum;
                        }
                    }

                    // add missing languages from HMI_Lang.csv
                    langMax ++;
                    for (var langIndex = langMax; langIndex < iLangNumHmi; langIndex++)
                    {
                        langListOld.Add(langIndex.ToString(CultureInfo.InvariantCulture) + @"|" + @"Lang" + langIndex.ToString(CultureInfo.InvariantCulture) + @"|0");
                    }

                    // The whole language name list is replaced, not merged with the previous one.
                    projectFile.Language.Name = langListOld.ToArray();
                }
            }

            element = doc.GetElementsByTagName(@"SECURITY")[0] as XmlElement;
            if (element != null)
            {
                if (element.GetElementsByTagName(@"AVAIL")[0] != null)
                    projectFile.Security.Avail = element.GetElementsByTagName(@"AVAIL")[0].InnerText.Replace(@" ", string.Empty);

                // This CURRENT is searched inside SECURITY only.
                if (element.GetElementsByTagName(@"CURRENT")[0] != null)
                    projectFile.Security.Current = ConvertString.ToInt32(element.GetElementsByTagName(@"CURRENT")[0].InnerText);
                // The element variable is reused for DESC; the description list is replaced only
                // when DESC exists.
                element = element.GetElementsByTagName(@"DESC")[0] as XmlElement;
                if (element != null)
                {
                    var node = element.ChildNodes;
                    var descList = new List<string>();
                    // Each child's name must be D followed by hex digits that fit in Int16;
                    // Convert.ToInt16 throws for anything else, including a comment node, whose
                    // name is #comment.
                    for (var i = 0; i < node.Count; i++)
                    {
                        // Description element names are "D" followed by a hex number, stored as
                        // decimal. Example: D0A becomes "10|text".
                        descList.Add(Convert.ToInt16(@"0x" + node[i].Name.TrimStart("D".ToCharArray()), 16).ToString(CultureInfo.InvariantCulture) + @"|" + node[i].InnerText);
                    }
                    projectFile.Security.Description = descList.ToArray();
                }
            }

            // Marks that the values come from CACHE2 and are to be copied without rewriting.
            var isVersion8_xx = false;
            // A CACHE2 section is preferred and its values are taken as they stand; only the older
            // CACHE section has its values rewritten into the newer list form below.
            element = doc.GetElementsByTagName(@"CACHE2")[0] as XmlElement;
            if (element == null)
            {
                element = doc.GetElementsByTagName(@"CACHE")[0] as XmlElement;
            }
            else
            {
                isVersion8_xx = true;
            }
            if (element != null)
            {
                // Any text other than 0 turns ForceRead on.
                if (element.GetElementsByTagName(@"FORCEREAD")[0] != null)
                    projectFile.Cache.ForceRead = element.GetElementsByTagName(@"FORCEREAD")[0].InnerText != @"0";
                if (element.GetElementsByTagName(@"OBJINSTDATA")[0] != null)
                {
                    if (isVersion8_xx)
                    {
                        projectFile.Cache.ObjInstData = element.GetElementsByTagName(@"OBJINSTDATA")[0].InnerText;
                    }
                    else
                    {
                        // The old value is one or two file names. Example: "ParDef.bin" gives
                        // "ObjInstData.bin,ObjInstDataDef.bin,Par.bin,ParDef.bin"; with a second
                        // entry that entry becomes the fourth item instead.
                        var strOld = element.GetElementsByTagName(@"OBJINSTDATA")[0].InnerText;
                        // Only the first two comma-separated items are used; any further items are
                        // dropped.
                        var astrParam = strOld.Split(',');
                        // Replace removes every occurrence of Def in the first item, wherever it
                        // appears in the name.
                        var strParam1 = astrParam[0].Replace(@"Def", @"");
                        // Example with two items: A.bin,BDef.bin gives
                        // ObjInstData.bin,ObjInstDataDef.bin,A.bin,BDef.bin.
                        var strParam2 = astrParam.Length > 1 ? astrParam[1] : astrParam[0];
                        projectFile.Cache.ObjInstData = "ObjInstData.bin,ObjInstDataDef.bin," + strParam1 + "," + strParam2;
                    }
                }
                if (element.GetElementsByTagName(@"OBJTYPEDESC")[0] != null)
                {
                    if (isVersion8_xx)
                    {
                        projectFile.Cache.ObjTypeDesc = element.GetElementsByTagName(@"OBJTYPEDESC")[0].InnerText;
                    }
                    else
                    {
                        // The old value is kept after a fixed first item. Example: X.bin gives
                        // ObjTypeDesc.bin,X.bin.
                        projectFile.Cache.ObjTypeDesc = "ObjTypeDesc.bin," + element.GetElementsByTagName(@"OBJTYPEDESC")[0].InnerText;
                    }
                }
                if (element.GetElementsByTagName(@"OBJTYPEINFO")[0] != null)
                {
                    if (isVersion8_xx)
                    {
                        projectFile.Cache.ObjTypeInfo = element.GetElementsByTagName(@"OBJTYPEINFO")[0].InnerText;
                    }
                    else
                    {
                        // Same rule as ObjTypeDesc: ObjTypeInfo.bin is placed before the old text.
                        projectFile.Cache.ObjTypeInfo = "ObjTypeInfo.bin," + element.GetElementsByTagName(@"OBJTYPEINFO")[0].InnerText;
                    }
                }
            }

            // The alarm column widths go into the application settings, not into the project file.
            if (doc.GetElementsByTagName(@"ALARMCOL")[0] != null)
                Settings.Default.AlarmColumnWidths = doc.GetElementsByTagName(@"ALARMCOL")[0].InnerText;

            // Tag names match exactly, so ALARM does not pick up ALARMCOL, ALARMFILE or the other
            // longer names; each of these settings comes from the first element of its name
            // anywhere in the document. The AlarmColumnWidths change above is made on
            // Settings.Default in memory, and no Save call follows in this method.
            if (doc.GetElementsByTagName(@"ALARM")[0] != null)
                projectFile.Alarm.ViewerEnabled = doc.GetElementsByTagName(@"ALARM")[0].InnerText != @"0";
            if (doc.GetElementsByTagName(@"ALARMFILE")[0] != null)
                projectFile.Alarm.AlarmLogFile = doc.GetElementsByTagName(@"ALARMFILE")[0].InnerText;
            if (doc.GetElementsByTagName(@"ALARMSERVER")[0] != null)
                projectFile.Alarm.Server = doc.GetElementsByTagName(@"ALARMSERVER")[0].InnerText;
            if (doc.GetElementsByTagName(@"ALARMUNICODE")[0] != null)
                projectFile.Alarm.Unicode = doc.GetElementsByTagName(@"ALARMUNICODE")[0].InnerText != @"0";

            // load & set parameter
            var listParamUpAndDown = new List<ProjectFile.cParamUpAndDown>(astrParamFiles.Length);
            // astrParamFiles comes from FromVvs8 with .bin names first and .par names second; each
            // name becomes one entry.
            foreach (var strFilename in astrParamFiles)
            {
                var name = Path.GetFileNameWithoutExtension(strFilename);
                var strExtension = Path.GetExtension(strFilename);
                // Description and File both get the name without extension, so Par.bin and Par.par
                // produce two entries with the same File value that differ only in LoadType.
                var cParamUpAndDown = new ProjectFile.cParamUpAndDown {Description = name, File = name};
                // .bin files load as Normal and .par files as Image; the same list fills both
                // parameter arrays, each as its own array.
                if (@".bin" == strExtension)
                {
                    cParamUpAndDown.LoadType = ParameterUpAndDownloadVersion.Normal;
                }
                if (@".par" == strExtension)
                {
                    cParamUpAndDown.LoadType = ParameterUpAndDownloadVersion.Image;
                }
                listParamUpAndDown.Add(cParamUpAndDown);
            }
            projectFile.ParamUpAndDown = listParamUpAndDown.ToArray();
            projectFile.ParamDocBrowser = listParamUpAndDown.ToArray();

            // load & set loader addins
            var location = doc.GetElementsByTagName(@"ADDIN");
            // hasConfigHmi is set in the first pass over the engineering add-in's children and
            // read in the second, so CreateConfigHMI wins over CreateConfig whatever their order
            // in the file.
            var hasConfigHmi = false;

            // Every ADDIN element anywhere in the document is visited; add-in names not listed in
            // the switch are ignored.
            for (var max = 0; max < location.Count; max++)
            {
                var node = location[max] as XmlElement;
                if (ReferenceEquals(node, null))
                {
                    continue;
                }

                var list = node.ChildNodes;
                // Each ADDIN element and each child element must carry a name attribute; a missing
                // one throws a NullReferenceException and ends the import.
                switch (node.Attributes[@"name"].Value)
                {
                    // Two passes over the same children: the first only looks for CreateConfigHMI,
                    // the second applies the settings.
                    case "QuanoZaEngineering.QuanoZaAddIn":
                    {
                        //Pass 1 (CreateConfigHMI present)
                        for (var i = 0; i < list.Count; i++)
                        {
                            var element1 = list[i] as XmlElement;
                            // Once set, the flag stays true for any later ADDIN element of the
                            // same name as well, because it is declared outside the loop.
                            if (element1 != null && element1.Attributes[@"name"].Value == @"CreateConfigHMI") hasConfigHmi = true;
                        }
                        //Pass 2 - others
                        for (var i = 0; i < list.Count; i++)
                        {
                            var element1 = list[i] as XmlElement;
                            if (ReferenceEquals(element1, null))
                                continue;

                            var subnode = element1.ChildNodes;
                            switch (element1.Attributes[@"name"].Value)
                            {
                                case @"CreateConfig":
                                {
                                    // When CreateConfigHMI exists its settings take precedence and
                                    // CreateConfig contributes nothing.
                                    if (hasConfigHmi)
                                        break;
                                    for (var ii = 0; ii < subnode.Count; ii++)
                                    {
                                        var text = subnode[ii].InnerText;
                                        // Listed names are read and ignored; only CharSet, Font
                                        // and VersHMI change the project, and unknown names fall
                                        // through without effect.
                                        switch (subnode[ii].Attributes[@"name"].Value)
                                        {
                                            case @"CreateHMI":
                                            case @"ConfHMI":
                                            case @"ConfOBH":
                                            case @"Templ":
                                            case @"Lang":
                                            case @"CreateFont":
                                            case @"Latin":
                                            case @"UseMap":
                                            case @"MapChar":
                                            case @"Unicode":
                                            case @"Obj":
                                            case @"Mem":
                                            case @"CreateOBH":
                                                break;
                                            case @"CharSet":
                                                projectFile.HMI.UnicodeCS = ConvertString.ToInt32(text);
                                                break;
                                            case @"Font":
                                                projectFile.HMI.UnicodeFont = text;
                                                break;
                                            case @"VersHMI":
                                                projectFile.HMI.Version = ConvertString.ToInt32(text);
                                                break;
                                        }
                                    }
                                }
                                    break;
                                case "UniCharGen":
                                {
                                    for (var ii = 0; ii < subnode.Count; ii++)
                                    {
                                        var text = subnode[ii].Attributes[@"name"].Value;
                                        switch (text)
                                        {
                                            case "Start":
                                                break;
                                            case @"End":
                                                break;
                                        }
                                    }
                                }
                                    break;
                                case "UniCharPat":
                                {
                                    for (var ii = 0; ii < subnode.Count; ii++)
                                    {
                                        var text = subnode[ii].Attributes[@"name"].Value;
                                        switch (text)
                                        {
                                            case @"Font":
                                                break;
                                            case @"Start":
                                                break;
                                            case @"End":
                                                break;
                                        }
                                    }
                                }
                                    break;
                                // From ReadLangOBH only the virtual member and virtual object
                                // settings are kept, as text.
                                case @"ReadLangOBH":
                                {
                                    for (var ii = 0; ii < subnode.Count; ii++)
                                    {
                                        var text = subnode[ii].InnerText;
                                        switch (subnode[ii].Attributes[@"name"].Value)
                                        {
                                            case @"Obj":
                                            case @"Mem":
                                            case @"UseMap":
                                            case @"MapChar":
                                                break;
                                            case @"MemVirt":
                                                projectFile.Language.VirtualMember = text;
                                                break;
                                            case @"ObjVirt":
                                                projectFile.Language.VirtualObjects = text;
                                                break;
                                        }
                                    }
                                }
                                    break;
                                // HMIEdit contributes only the HMI object id.
                                case @"HMIEdit":
                                {
                                    for (var ii = 0; ii < subnode.Count; ii++)
                                    {
                                        var text = subnode[ii].InnerText;
                                        switch (subnode[ii].Attributes[@"name"].Value)
                                        {
                                            case @"Database":
                                                break;
                                            case @"ObjectId":
                                                projectFile.HMI.ObjectId = text;
                                                break;
                                        }
                                    }
                                }
                                    break;
                                case @"CreateLangOBH":
                                {
                                    for (var ii = 0; ii < subnode.Count; ii++)
                                    {
                                        var text = subnode[ii].InnerText;
                                        switch (subnode[ii].Attributes[@"name"].Value)
                                        {
                                            case @"ConfOBH":
                                                break;
                                            case @"Version":
                                                break;
                                            case @"Obj":
                                            {
                                                // The Obj setting is a pipe-separated list of .csv
                                                // file names marking which mappings are in use.
                                                var setobhs = new List<string>(text.Split('|'));
                                                var setstoremaps = new List<string>(setobhs.Count);
                                                // GetFiles returns full paths of the .csv files in
                                                // the new Input folder, which at this point holds
                                                // the files FromVvs8 copied there, HMI_Lang.csv and
                                                // the OBHENG .csv files included.
                                                var storedmaps = Directory.GetFiles(strInput, @"*.csv", SearchOption.TopDirectoryOnly);
                                                projectFile.Language.Configuration = new string[storedmaps.Length];
                                                // mapIndex counts every csv in the Input folder,
                                                // including skipped MemLang files, so the "Mapping
                                                // n" labels can have gaps. A file counts as used
                                                // only when its exact file name appears in the
                                                // pipe-separated Obj list.
                                                for (var mapIndex = 0; mapIndex < storedmaps.Length; mapIndex++)
                                                {
                                                    // Path.Combine returns its second argument when that
                                                    // is already absolute, so name is the full path from
                                                    // GetFiles.
                                                    var name = Path.Combine(strInput, storedmaps[mapIndex]);
                                                    var file = Path.GetFileName(name);
                                                    if (file.StartsWith(@"MemLang", StringComparison.OrdinalIgnoreCase)) continue;
                                                    // List.Contains compares exactly and with case, so
                                                    // Map.csv in the Obj list does not mark map.csv as
                                                    // used.
                                                    var used = setobhs.Contains(file);
                                                    var stored = Path.GetFileNameWithoutExtension(name);
                                                    var display = string.Format(@"Mapping {0}", mapIndex.ToString(CultureInfo.InvariantCulture)); 
                                                    // Each entry has the form
                                                    // "used|display|name|type|0"; CheckObsolete reads
                                                    // the name from the third segment.
                                                    var store = (used ? @"1" : @"0") + @"|" + display + @"|" + stored + @"|" + MappingControl.ConfigurationType.MappingConfiguration + @"|0";
                                                    // Example: Input holds A.csv, MemLang_X.csv and
                                                    // B.csv in that order and Obj is B.csv; the entries
                                                    // are 0|Mapping 0|A|MappingConfiguration|0 and
                                                    // 1|Mapping 2|B|MappingConfiguration|0.
                                                    setstoremaps.Add(store);
                                                }
                                                projectFile.Language.Configuration = setstoremaps.ToArray();
                                            }
                                                break;
                                            case @"Mem":
                                                // Mem keeps only the file name without extension;
                                                // any folder part is dropped too.
                                                projectFile.Language.CurrentMemConfig = Path.GetFileNameWithoutExtension(text);
                                                break;
                                            case "UseMem":
                                                // Any text other than 0 enables generation with
                                                // members.
                                                projectFile.Language.GenerateWithMember = text != @"0";
                                                break;
                                        }
                                    }
                                }
                                    break;
                                case @"CreateConfigHMI":
                                {
                                    for (var ii = 0; ii < subnode.Count; ii++)
                                    {
                                        var text = subnode[ii].InnerText;
                                        // Nine names are read and ignored; the others set HMI
                                        // fonts, character sets, version, language and the big
                                        // font range.
                                        switch (subnode[ii].Attributes[@"name"].Value)
                                        {
                                            case @"ConfHMI":
                                            case @"Templ":
                                            case @"Lang":
                                            case @"CreateFont":
                                            case @"Latin":
                                            case @"UseMap":
                                            case @"MapChar":
                                            case @"Unicode":
                                            case @"CharFontPattern":
                                                break;
                                            case @"LatinCharSet":
                                                projectFile.HMI.LatinCS = ConvertString.ToInt32(text);
                                                break;
                                            case @"CharSet":
                                                projectFile.HMI.UnicodeCS = ConvertString.ToInt32(text);
                                                break;
                                            case @"LatinFont":
                                                projectFile.HMI.LatinFont = text;
                                                break;
                                            case @"Font":
                                                projectFile.HMI.UnicodeFont = text;
                                                break;
                                            case @"VersHMI":
                                                projectFile.HMI.Version = ConvertString.ToInt32(text);
                                                break;
                                            case @"Language":
                                                projectFile.HMI.Language = ConvertString.ToInt32(text);
                                                break;
                                            case @"StartBigFont":
                                                projectFile.HMI.BigFontStart = ConvertString.ToInt32(text);
                                                break;
                                            case @"EndBigFont":
                                                projectFile.HMI.BigFontEnd = ConvertString.ToInt32(text);
                                                break;
                                        }
                                    }
                                }
                                    break;
                            }
                        }
                    }
                        break;
                    // The online add-in's LoadOS, LoadFiles and EraseFiles groups fill the BSP and
                    // loader settings; other child names are ignored.
                    case @"QuanoZaOnline.QuanoZaAddIn":
                    {
                        //Pass 1 - others
                        for (var i = 0; i < list.Count; i++)
                        {
                            var element1 = list[i] as XmlElement;
                            if (element1 == null)
                                continue;

                            var subnode = element1.ChildNodes;
                            switch (element1.Attributes[@"name"].Value)
                            {
                                case @"LoadOS":
                                {
                                    // The loop counter named prio serves only as an index into the
                                    // child nodes.
                                    for (var prio = 0; prio < subnode.Count; prio++)
                                    {
                                        var text = subnode[prio].InnerText;
                                        switch (subnode[prio].Attributes[@"name"].Value)
                                        {
                                            case @"Target":
                                                projectFile.BSP.Target = ConvertString.ToInt32(text);
                                                break;
                                            case @"Port":
                                                // Port and Baud go through ConvertString with a
                                                // second argument, 6 and 57600, unlike the other
                                                // integer settings here.
                                                projectFile.BSP.Port = ConvertString.ToInt16(text, 6);
                                                break;
                                            case @"Baud":
                                                projectFile.BSP.Baud = ConvertString.ToInt32(text, 57600);
                                                break;
                                            case @"OnlyOs":
                                                // On and off flags treat any text other than 0 as
                                                // true.
                                                projectFile.BSP.OnlyOS = text != @"0";
                                                break;
                                            case @"Fastload":
                                                projectFile.BSP.FastLoad = text != @"0";
                                                break;
                                            case @"Folder":
                                                projectFile.BSP.Folder = text;
                                                break;
                                            case @"FileBin":
                                                projectFile.BSP.FileBin = text;
                                                break;
                                            case @"FileRam":
                                                projectFile.BSP.FileRAM = text;
                                                break;
                                            case @"FileOs":
                                                projectFile.BSP.FileOS = text;
                                                break;
                                            case @"Type":
                                                projectFile.BSP.BSPType = text;
                                                break;
                                            case @"Parameter":
                                                projectFile.BSP.Parameter = text;
                                                break;
                                        }
                                    }
                                }
                                    break;
                                case @"LoadFiles":
                                {
                                    // Every load flag defaults to "0" and every file name to a
                                    // fixed default, so missing settings still yield four complete
                                    // entries in the order Application, HMI-Config, Mapping,
                                    // HMI4Web.
                                    var strTemp = new[] { @"0", @"0", @"0", @"0" };
                                    var strTemp2 = new[] { @"MBRTCode.bin", @"HMI.bin", @"OBH.bin", @"HMI4Web.bin" };
                                    for (var prio = 0; prio < subnode.Count; prio++)
                                    {
                                        var text = subnode[prio].InnerText;
                                        switch (subnode[prio].Attributes[@"name"].Value)
                                        {
                                            case @"NameApp":
                                                strTemp2[0] = text;
                                                break;
                                            case @"LoadApp":
                                                strTemp[0] = text;
                                                break;
                                            case @"NameHMI":
                                                strTemp2[1] = text;
                                                break;
                                            case @"NameOBH":
                                                strTemp2[2] = text;
                                                break;
                                            case @"LoadHMI":
                                                strTemp[1] = text;
                                                break;
                                            case @"LoadOBH":
                                                strTemp[2] = text;
                                                break;
                                            case @"NameFile":
                                                strTemp2[3] = text;
                                                break;
                                            case @"LoadFile":
                                                strTemp[3] = text;
                                                break;
                                        }
                                    }

                                    // Each entry is load flag, label and file name joined by
                                    // pipes. Example: LoadApp 1 with no NameApp gives
                                    // 1|Application|MBRTCode.bin.
                                    var files = new[] {@"0", @"0", @"0", @"0"};
                                    files[0] = strTemp[0] + @"|Application|" + strTemp2[0];
                                    files[1] = strTemp[1] + @"|HMI-Config|" + strTemp2[1];
                                    files[2] = strTemp[2] + @"|Mapping|" + strTemp2[2];
                                    files[3] = strTemp[3] + @"|HMI4Web|" + strTemp2[3];
                                    // The array replaces the whole loader application list.
                                    projectFile.Loader.Application = files;
                                }
                                    break;
                                case @"EraseFiles":
                                {
                                    for (var prio = 0; prio < subnode.Count; prio++)
                                    {
                                        var text = subnode[prio].InnerText;
                                        switch (subnode[prio].Attributes[@"name"].Value)
                                        {
                                            case @"App":
                                                // Each erase flag is set only when its element is
                                                // present, and then to true for any text other than
                                                // 0.
                                                projectFile.Loader.EraseApp = text != @"0";
                                                break;
                                            case @"HMI":
                                                projectFile.Loader.EraseHMI = text != @"0";
                                                break;
                                            case @"OBH":
                                                projectFile.Loader.EraseOBH = text != @"0";
                                                break;
                                            case @"File":
                                                projectFile.Loader.EraseFile = text != @"0";
                                                break;
                                        }
                                    }
                                }
                                    break;
                            }
                        }
                    }
                        break;
                    case "QuanoZaObjHandler.QuanoZaAddIn":
                    {
                        for (var i = 0; i < list.Count; i++)
                        {
                            var element1 = list[i] as XmlElement;
                            if (ReferenceEquals(element1, null))
                                continue;

                            var subnode = element1.ChildNodes;
                            switch (element1.Attributes[@"name"].Value)
                            {
                                case @"EditObjects":
                                    {
                                        for (var ii = 0; ii < subnode.Count; ii++)
                                        {
                                            switch (subnode[ii].Attributes[@"name"].Value)
                                            {
                                                case @"ObjectId":
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                                case @"Property":
                                    {
                                        for (var ii = 0; ii < subnode.Count; ii++)
                                        {
                                            switch (subnode[ii].Attributes[@"name"].Value)
                                            {
                                                case @"SortObjectTree":
                                                    break;
                                                case @"UseLocalLangFiles":
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                                case @"ParameterLoad":
                                    {
                                        for (var ii = 0; ii < subnode.Count; ii++)
                                        {
                                            switch (subnode[ii].Attributes[@"name"].Value)
                                            {
                                                case @"DocCreate":
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                                case "Trend":
                                    {
                                        for (var ii = 0; ii < subnode.Count; ii++)
                                        {
                                            switch (subnode[ii].Attributes[@"name"].Value)
                                            {
                                                case @"CurveProf":
                                                    break;
                                                case @"ObjectId":
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                        break;

                    case "QuanoZaArchive.QuanoZaAddIn":
                    {
                        for (var i = 0; i < list.Count; i++)
                        {
                            var element1 = list[i] as XmlElement;
                            if (ReferenceEquals(element1, null))
                                continue;

                            var subnode = element1.ChildNodes;
                            switch (element1.Attributes[@"name"].Value)
                            {
                                case "Config":
                                    {
                                        for (var ii = 0; ii < subnode.Count; ii++)
                                        {
                                            switch (subnode[ii].Attributes[@"name"].Value)
                                            {
                                                case @"ObjectId":
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                                case "Read":
                                    {
                                        for (var ii = 0; ii < subnode.Count; ii++)
                                        {
                                            switch (subnode[ii].Attributes[@"name"].Value)
                                            {
                                                case @"CreateNewProf":
                                                    break;
                                                case @"UseTimeSpan":
                                                    break;
                                                case @"DateStart":
                                                    break;
                                                case @"DateEnd":
                                                    break;
                                                case @"TimeSpan":
                                                    break;
                                                case @"Gran":
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                        break;
                }
            }
        }
    }
}
