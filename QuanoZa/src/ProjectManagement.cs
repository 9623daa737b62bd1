/*
 * Holds the in-memory project (ProjectFile), its OEM companion (OemFile) and path data
 * (ProjectInfo), and moves settings between them, XML files on disk and a set of editor controls.
 * Project and OEM files are read and written with XmlSerializer. CheckProject and CheckProjectOem
 * either load those files or create defaults by copying template folders. Each control has a
 * Load/Save pair that copies fields between the control and ProjectFile, many of them guarded by
 * the control's Modified flag, plus Start/Stop helpers that set Online and the communication
 * interface. The Service flag, fixed at construction, skips the HMI, browse and mapping work and,
 * once ConfigFile is loaded, takes languages and security level from that scope configuration.
 * Versions are zipped snapshots of the project folder, and the scope configuration is an XML
 * document compressed to a .bin file and wrapped in a .ucf file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using RainbowComponents;
using EvveDex;
using static EvveDex.Objects;
using RAINBOWCOMHANDLERLib;
using RAINBOWUTILITYSRVLib;

namespace QuanoZa
{
    public class ProjectManagement
    {
        #region Properties

        /// <summary>
        /// Path and directory data for the current project. The field is readonly, so this instance
        /// lives as long as the object and directory changes go through its properties, for example
        /// via CurrentProjectDirectory.
        /// </summary>
        public readonly ProjectInfo ProjectInfo;
        /// <summary>
        /// In-memory project settings. CreateProject and CheckProject replace it and ProjectSave
        /// serializes it. Most Load and Save methods below read and write its sections directly, so
        /// it must be non-null when they run; CheckProject can set it to null when the file on disk
        /// is unreadable.
        /// </summary>
        public ProjectFile ProjectFile;
        /// <summary>
        /// In-memory OEM project. CheckProjectOem (through LoadOem), CreateOem and every SaveOem or
        /// SaveOemFile call set it, even when writing the file failed, so memory and disk can
        /// differ after a logged error.
        /// </summary>
        public OemFile OemFile;

        /// <summary>
        /// Source tag passed with every log entry this class writes.
        /// </summary>
        private const string Text = "ProjectManagement";
        private readonly LogWriter _log = LogWriter.GetInstance();
        public string StartupPath = string.Empty;

        public string Pin = string.Empty;
        /// <summary>
        /// Security level used instead of ProjectFile.Security.Current when Service is true and
        /// ConfigFile is loaded. It is also handed to CacheFiles by LoadCacheFiles and to WatchData
        /// when the scope configuration is built. It starts at -1.
        /// </summary>
        public int SecLevel = -1;
        /// <summary>
        /// Set only by the constructor. When true, the HMI, browse, mapping-control and
        /// mapping-file paths do nothing. Together with a non-null ConfigFile it makes the scope
        /// configuration the source of languages, security level, watch pages, schedulers,
        /// calendars and alarm settings.
        /// </summary>
        public bool Service;

        /// <summary>
        /// Deferred mapping save. SaveSchedulersControl and SaveCalendarsControl set this flag and
        /// _oiddef, and the next parameterless ProjectSave passes them to SaveMapping and then
        /// clears all three fields. SaveWatchPagesControl clears them because it writes the mapping
        /// at once.
        /// </summary>
        private bool _createMapping;
        private ObjectInstanceData _oiddef;
        /// <summary>
        /// Type description passed to the deferred SaveMapping together with _oiddef, and reset to
        /// null with it.
        /// </summary>
        private ObjectTypeDescription _omd;

        /// <summary>
        /// Scope configuration document filled by LoadScopeConfigFile. ConfigLanguages and
        /// GetConfigPin read it without a null check, so it must be loaded before either is used.
        /// The control loaders check it against null before taking their service-mode branch.
        /// </summary>
        public XmlDocument ConfigFile;
        #endregion

        #region Pre-Processor Methods

        /// <summary>
        /// Creates empty ProjectInfo, ProjectFile and OemFile objects, so the properties and
        /// controls have objects to work on before any file is read. The service flag is passed on
        /// to ProjectFile as well.
        /// </summary>
        public ProjectManagement(bool service)
        {
            Service = service;
            ProjectInfo = new ProjectInfo();
            ProjectFile = new ProjectFile(service);
            OemFile = new OemFile();
        }

        #endregion

        #region Destructor Methods

        /// <summary>
        /// Dispose project data
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region OEM File Methods

        /// <summary>
        /// Load OEM project from file.
        /// </summary>
        /// <param name="path">Path of file</param>
        /// <returns>Return instance of OemFile</returns>
        public OemFile LoadOem(string path)
        {
            OemFile oemFile = null;

            // A null, empty or non-existent path gives null without a log entry. CheckProjectOem
            // then stores that null in OemFile.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;

            try
            {
                // FileShare.ReadWrite lets the file be opened even while another handle has it
                // open for writing.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    try
                    {
                        // Only FileNotFoundException is swallowed here. Malformed XML or a type
                        // mismatch, which XmlSerializer reports as InvalidOperationException,
                        // reaches the outer handler, is logged and leaves the result null.
                        var serial = new XmlSerializer(typeof (OemFile));
                        oemFile = (OemFile) serial.Deserialize(stream);
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike LoadProject, an unreadable OEM file stays where it is and is not renamed.
                _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject, path, e.Message), LogLevel.Error, Text);
            }

            // Null when the file could not be opened or deserialized.
            return oemFile;
        }

        /// <summary>
        /// Save OEM project to file
        /// </summary>
        /// <param name="path">Path for file</param>
        /// <param name="oemFile">Instance of OEM project</param>
        public void SaveOemFile(string path, OemFile oemFile)
        {
            try
            {
                // File.Delete does nothing when the file is missing. The Create mode below would
                // also truncate an existing file.
                File.Delete(path);
                using (var stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    var serial = new XmlSerializer(typeof (OemFile));
                    serial.Serialize(stream, oemFile);
                }
            }
            catch (SerializationException e)
            {
                // XmlSerializer wraps most of its errors in InvalidOperationException, so those
                // are logged by the general handler below with the save message.
                _log.WriteLog(string.Format(Errors.ErrSerialization, e.Message), LogLevel.Error, Text);
            }
            catch (Exception e)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToSaveProject, path, e.Message), LogLevel.Error, Text);
            }
            // The in-memory OEM project is replaced whether or not the file was written.
            OemFile = oemFile;
        }

        /// <summary>
        /// Save OEM project to folder
        /// </summary>
        /// <param name="folder">Name of project folder</param>
        /// <param name="oemFile">Instance of OEM project</param>
        public void SaveOem(string folder, OemFile oemFile)
        {
            // When the folder is empty or does not exist, nothing is written and only the
            // in-memory OemFile is replaced. For example, folder "OEM" gives the file
            // "OEM\OEM.rnp".
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                var pathOemFile = Path.Combine(folder, "OEM.rnp");
                SaveOemFile(pathOemFile, oemFile);
            }
            OemFile = oemFile;
        }

        /// <summary>
        /// Create default OEM project.
        /// </summary>
        /// <param name="destination">Name of project folder</param>
        public void CreateOem(string destination)
        {
            // The template folder is copied first so that SaveOem finds an existing directory. A
            // fresh OemFile stamped with the assembly version in both CreatedBy and ModifiedBy is
            // then written as OEM.rnp in the destination.
            DirectoryEx.CopyDirectory(ProjectInfo.OemProjectTemplateDirectory, destination);
            OemFile = new OemFile
                          {CreatedBy = ProjectInfo.AssemblyVersion, ModifiedBy = ProjectInfo.AssemblyVersion};
            SaveOem(destination, OemFile);
        }

        #endregion

        #region Project File Methods

        public string CurrentProjectDirectory
        {
            get { return ProjectInfo.ProjectDirectory; }
            set { ProjectInfo.ProjectDirectory = value; }
        }

        /// <summary>
        /// The OEM directory is computed by ProjectFile.Project from its stored OEM path and the
        /// current project directory, so the result follows changes to either. The setter stores
        /// the value through the same object, again relative to the project directory.
        /// </summary>
        public string CurrentOemDirectory
        {
            get { return ProjectFile.Project.GetOemDirectory(ProjectInfo.ProjectDirectory); }
            set { ProjectFile.Project.SetOemDirectory(value, ProjectInfo.ProjectDirectory); }
        }

        // get all text data files
        private string[] GetGlobalTextFiles(bool all = false)
        {
            // Builds the text file list in the fixed order system, OEM, project, with at most
            // three entries, matching the capacity. With all=false only files that exist are
            // returned, so the list can be empty. With all=true every candidate path is returned
            // even if it is missing; LoadWatchPagesControl uses that form. The OEM entry is left
            // out when no OEM directory is set.
            var oem = CurrentOemDirectory;
            var fileList = new List<string>(3);
            var file = Path.Combine(ProjectInfo.SystemDirectory, "SystemText.csv");
            if (File.Exists(file) || all) fileList.Add(file);
            if (!string.IsNullOrEmpty(oem))
            {
                file = Path.Combine(oem, "OemText.csv");
                if (File.Exists(file) || all) fileList.Add(file);
            }
            // The project text file lives in the input directory, not in the project root.
            file = Path.Combine(ProjectInfo.InputDirectory, "ProjectText.csv");
            if (File.Exists(file) || all) fileList.Add(file);
            return fileList.ToArray();
        }

        /// <summary>
        /// Create default project.
        /// </summary>
        /// <param name="destination">Name of project folder</param>
        public void CreateProject(string destination)
        {
            // The template is copied first so that the folder exists before saving. The nested
            // initializer sets CreatedBy on the Project object that the ProjectFile constructor
            // created, stamping it with the assembly version.
            DirectoryEx.CopyDirectory(ProjectInfo.ProjectTemplateDirectory, destination);
            ProjectFile = new ProjectFile(Service) { Project = { CreatedBy = ProjectInfo.AssemblyVersion } };
            // The directory must be set before ProjectSave, which writes the project file through
            // ProjectInfo and the OEM file into CurrentOemDirectory.
            CurrentProjectDirectory = destination;
            // The parameterless overload also writes OEM.rnp, using whatever OemFile is held at
            // this moment.
            ProjectSave();
        }

        /// <summary>
        /// Load project from file.
        /// </summary>
        /// <param name="path">Name for project file</param>
        public ProjectFile LoadProject(string path)
        {
            ProjectFile projectFile = null;

            // A missing file gives null without a log entry; a null path also fails File.Exists.
            if (!File.Exists(path))
                return null;

            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    try
                    {
                        // Deserialization errors other than FileNotFoundException go to the outer
                        // handler, which logs them and moves the file aside.
                        var serial = new XmlSerializer(typeof (ProjectFile));
                        projectFile = (ProjectFile) serial.Deserialize(stream);
                    }
                    catch (FileNotFoundException)
                    {
                    }
                }
            }
            catch (Exception e)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToLoadProject, path, e.Message), LogLevel.Error, Text);
                // A project file that cannot be read or deserialized is moved aside to
                // Project.rnp.bak, so a later CheckProject recreates a default project from the
                // template while the user's file is kept.
                File.Copy(path, path + ".bak", true);
                File.Delete(path);
            }

            // Null when the file is missing or unreadable. In the unreadable case the content
            // survives only in the .bak copy.
            return projectFile;
        }

        /// <summary>
        /// Check project and OEM project objects.
        /// </summary>
        public bool CheckProject()
        {
            // verify that project directory exists
            var projectPath = ProjectInfo.ProjectDirectory;
            // Project.rnp is expected directly inside the project directory.
            var filePath = Path.Combine(projectPath, "Project.rnp");

            // A missing folder or a missing file both lead to a fresh default project built in
            // place from the template.
            if (!Directory.Exists(projectPath) || !File.Exists(filePath))
            {
                // create a default project
                CreateProject(projectPath);
                // True is returned on both paths, so callers cannot tell from the result whether a
                // default project was created.
                return true;
            }

            // Load and check project
            ProjectFile = LoadProject(filePath);
            // ProjectFile is null after this when the file was unreadable. LoadProject has then
            // moved it to .bak, so the next CheckProject call finds no Project.rnp and creates a
            // default.
            return true;
        }

        /// <summary>
        /// Check project and OEM project objects.
        /// </summary>
        public void CheckProjectOem()
        {
            // Check and load a default OEM project
            if (string.IsNullOrEmpty(ProjectFile.Project.OEMPath))
                ProjectFile.Project.OEMPath = ProjectInfo.DefaultOemProjectDirectory;

            // An empty OEMPath has just been replaced by the default OEM directory, so this
            // resolves to a concrete location. ProjectFile must be non-null for this method.
            var oemPath = CurrentOemDirectory;
            var filePath = Path.Combine(oemPath, "OEM.rnp");

            // A missing OEM folder or OEM.rnp makes CreateOem copy the OEM template there and
            // write a new OEM.rnp. Otherwise the file is loaded, and OemFile becomes null if it
            // cannot be read.
            if (!Directory.Exists(oemPath) || !File.Exists(filePath))
            {
                // create OEM project
                CreateOem(oemPath);
                return;
            }

            // Load and check project
            OemFile = LoadOem(filePath);
        }

        /// <summary>
        /// Save project to file.
        /// </summary>
        /// <param name="name">Name of project file</param>
        /// <param name="projFile">Instance of project</param>
        public void ProjectSave(string name, ProjectFile projFile)
        {
            // A null or empty name writes nothing and logs nothing.
            if (string.IsNullOrEmpty(name))
                return;
            try
            {
                // The same delete-then-create pattern as SaveOemFile. Errors are logged and not
                // rethrown, so callers cannot see whether the write succeeded.
                File.Delete(name);
                using (var stream = new FileStream(name, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    var serial = new XmlSerializer(typeof(ProjectFile));
                    serial.Serialize(stream, projFile);
                }
            }
            catch (SerializationException e)
            {
                _log.WriteLog(string.Format(Errors.ErrSerialization, e.Message), LogLevel.Error, Text);
            }
            catch (Exception e)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToSaveProject, name, e.Message), LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Save in-memory project to file
        /// </summary>
        public void ProjectSave()
        {
            // ProjectSaveVersion writes the same two files with this flag set to true and leaves
            // ModifiedBy untouched. This overload stamps ModifiedBy with the current assembly
            // version.
            ProjectFile.Project.VersionFromArchive = false;
            ProjectFile.Project.ModifiedBy = ProjectInfo.AssemblyVersion;
            var oemPath = CurrentOemDirectory;
            // The OEM file is written first, then the project file. SaveOem skips writing when the
            // OEM directory does not exist.
            SaveOem(oemPath, OemFile);
            ProjectSave(ProjectInfo.ProjectPath, ProjectFile);
            // A mapping queued by the scheduler or calendar save is written only now, after the
            // project file. Passing null makes SaveMapping load fresh WatchData from disk. The
            // fields are reset afterwards so the queued request runs once.
            if (_createMapping)
            {
                SaveMapping(_oiddef, _omd, null);
                _oiddef = null;
                _omd = null;
                _createMapping = false;
            }
        }

        /// <summary>
        /// Save in-memory project to file
        /// </summary>
        public void ProjectSaveVersion()
        {
            // The OEM file and project file are written as in ProjectSave, but no queued mapping
            // is processed here.
            ProjectFile.Project.VersionFromArchive = true;
            SaveOem(CurrentOemDirectory, OemFile);
            ProjectSave(ProjectInfo.ProjectPath, ProjectFile);
        }

        #endregion

        #region Mapping Methods

        /// <summary>
        /// Check if new mapping file creation is required
        /// </summary>
        public void CheckMapping(BrowseControl ucBrowse)
        {
            // Outside service mode, CalendarData and Scheduler each check their files in the input
            // directory against the default instance data in the browse control's cache. ucBrowse
            // must be non-null in that case.
            if (!Service)
            {
                CalendarData.CheckFile(ProjectInfo.InputDirectory,
                                       ucBrowse.CacheFiles.ObjectInstanceDataDefault);
                EvveDex.Scheduler.CheckFile(ProjectInfo.InputDirectory,
                                                ucBrowse.CacheFiles.ObjectInstanceDataDefault);
            }
        }

        /// <summary>
        /// Check and save mapping
        /// </summary>
        public void SaveMapping(ObjectInstanceData oid, ObjectTypeDescription otd, WatchData wd = null)
        {
            // Service mode never writes mapping files.
            if (Service) return;
            try
            {
                // When no WatchData is supplied, as from ProjectSave and CheckMappingFile, one is
                // loaded from the input, OEM and system directories with -1 as the level argument.
                // SaveWatchPagesControl passes the control's own data instead, so the edits held
                // in memory are used.
                if (ReferenceEquals(wd, null))
                {
                    wd = new WatchData();
                    wd.Load(ProjectInfo.InputDirectory, CurrentOemDirectory, ProjectInfo.SystemDirectory,
                            ProjectFile.Language.Name, -1, otd, oid);
                }
                // Order of writes: watch mapping, calendar mapping, scheduler mapping with the
                // same WatchData, then FinalizeMappingFile on the input directory.
                wd.SaveMapping(ProjectInfo.InputDirectory, oid, otd);
                CalendarData.SaveMappingFile(ProjectInfo.InputDirectory);
                EvveDex.Scheduler.SaveMappingFile(ProjectInfo.InputDirectory, wd);
                EvveDex.Functions.FinalizeMappingFile(ProjectInfo.InputDirectory);
            }
            catch (InvalidOperationException e)
            {
                // Only InvalidOperationException is caught and logged here; other exceptions reach
                // the caller.
                _log.WriteLog(string.Format(Errors.ErrUnableToCreateMapping, e.Message), LogLevel.Error, Text);
            }
        }
        #endregion

        #region Version Methods

        /// <summary>
        /// Save scope config.
        /// </summary>
        public void SaveConfig(ConfigFile cnf, string cnfFile)
        {
            try
            {
                // Delete-then-create, as in the other save methods. Errors are logged and not
                // rethrown.
                File.Delete(cnfFile);
                using (var stream = new FileStream(cnfFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    var serial = new XmlSerializer(typeof(ConfigFile));
                    serial.Serialize(stream, cnf);
                    stream.Close();
                }
            }
            catch (SerializationException e)
            {
                _log.WriteLog(string.Format(Errors.ErrSerialization, e.Message), LogLevel.Error, Text);
            }
            catch (Exception e)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToSaveProject, cnfFile, e.Message), LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Load scope config.
        /// </summary>
        public ConfigFile ReadConfig(string cnfFile)
        {
            // There is no existence check, so a missing file raises FileNotFoundException, which
            // is logged by the general handler, and the method returns null. Any read or parse
            // error also gives null.
            ConfigFile cnf = null;
            try
            {
                using (var stream = new FileStream(cnfFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var serial = new XmlSerializer(typeof(ConfigFile));
                    cnf = serial.Deserialize(stream) as ConfigFile;
                    stream.Close();
                }
            }
            catch (SerializationException e)
            {
                _log.WriteLog(string.Format(Errors.ErrSerialization, e.Message), LogLevel.Error, Text);
            }
            catch (Exception e)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToSaveProject, cnfFile, e.Message), LogLevel.Error, Text);
            }
            return cnf;
        }

        /// <summary>
        /// Extract scope config from version file.
        /// </summary>
        public void ExtractConfig(string zipFile, string cnfFile)
        {
            try
            {
                // The archive is read as a forward-only entry stream.
                using (ZipInputStream zipStream = ZipUtil.ZipOpen(zipFile, string.Empty))
                {
                    ZipEntry entry;
                    // Entries are read in order until one named exactly "Config.xml" is found,
                    // compared with ordinal string equality. If none matches, entry ends as null
                    // and cnfFile is left untouched.
                    while ((entry = zipStream.GetNextEntry()) != null)
                        if (entry.Name == "Config.xml")
                            break;
                    if (entry != null)
                    {
                        File.Delete(cnfFile);
                        // The stream is now positioned at the matched entry, so UnzipFile writes
                        // that entry's data to cnfFile, which was deleted first.
                        ZipUtil.UnzipFile(cnfFile, zipStream);
                    }
                }
            }
            catch (Exception e)
            {
                _log.WriteLog(e.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Add scope config to version file.
        /// </summary>
        public void AddConfig(string zipFile, string cnfFile)
        {
            try
            {
                using (var zip = new ZipFile(zipFile))
                {
                    // Adds cnfFile to the existing archive under the entry name Config.xml in one
                    // update. The temporary cnfFile is deleted only after the commit succeeded; on
                    // an error it stays on disk and only the message is logged.
                    zip.BeginUpdate();
                    zip.Add(cnfFile, "Config.xml");
                    zip.CommitUpdate();
                    zip.Close();
                }
                File.Delete(cnfFile);
            }
            catch (Exception e)
            {
                _log.WriteLog(e.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Save version in archive format.
        /// </summary>
        public bool SaveVersion(string date, string comment, string project, string oem, bool export, out string path)
        {
            // Produces project\Version\<name>_<date>.zip. With export false the name is always
            // "Project". With export true it is the project folder name minus anything after its
            // last dot: folder Plant1 gives Plant1_<date>.zip, and folder My.Plant gives
            // My_<date>.zip.
            var success = false;
            // OEM files are included only when oem names an existing directory.
            var useOem = !string.IsNullOrEmpty(oem) && Directory.Exists(oem);
            var projectName = Path.GetFileNameWithoutExtension(export ? project : "Project.rnp");
            path = Path.Combine(project, "Version", string.Format("{0}_{1}.zip", projectName, date));

            // copy project to version folder
            var folder = Path.Combine(project, "Version");
            // The Version folder is created if missing; Directory.CreateDirectory does nothing
            // when it already exists.
            Directory.CreateDirectory(folder);
            var config = Path.Combine(folder, "Config.xml");
            // Temporary copy of the project file written into the project folder and deleted at
            // the end; with OEM it carries the redirected OEM path.
            var projectPath = Path.Combine(project, "ProjectVersion.rnp");
            // The config records the project folder name, the date string and the comment. OEM
            // holds only the last segment of the OEM folder path.
            var cnf = new ConfigFile {Project = Path.GetFileNameWithoutExtension(project), Date = date, Comment = comment};
            if (useOem)
                cnf.OEM = Path.GetFileName(oem);
             // Config.xml is written into the Version folder as a temporary file and removed once
             // the archive is built.
             SaveConfig(cnf, config);

            // modify project file
            var prj = LoadProject(Path.Combine(project, "Project.rnp"));
            // A missing or unreadable project file cannot be redirected: no version is made, and
            // the temporary Config.xml is removed.
            if (useOem && prj == null)
            {
                File.Delete(config);
                return false;
            }
            if (useOem)
                prj.Project.OEMPath = "OEM";
            // Written even without OEM. In that case the archive takes the original Project.rnp
            // below, and this copy is only deleted afterwards.
            ProjectSave(projectPath, prj);

            // create version file
            try
            {
                // ZipFile.Create creates or overwrites the archive at path. With
                // DynamicDiskDataSource the added files are opened only during CommitUpdate, so
                // config and projectPath must still exist until the commit; that is why they are
                // deleted after this block.
                using (ZipFile zipFile = ZipFile.Create(path))
                {
                    zipFile.BeginUpdate(new DiskArchiveStorage(zipFile, FileUpdateMode.Direct),
                                        new DynamicDiskDataSource());
                    // Entry names are given with a leading separator, so every entry sits at the
                    // archive root.
                    zipFile.Add(config, Path.DirectorySeparatorChar + "Config.xml");
                    // The Input, Output and Cache folders are added through ZipUtil.ZipFiles.
                    ZipUtil.ZipFiles(Path.Combine(project, "Input"), zipFile);
                    ZipUtil.ZipFiles(Path.Combine(project, "Output"), zipFile);
                    ZipUtil.ZipFiles(Path.Combine(project, "Cache"), zipFile);
                    // With OEM, the redirected temporary copy is stored under the name
                    // Project.rnp. Without OEM, the original Project.rnp goes in through
                    // ZipUtil.ZipFiles.
                    if (useOem)
                        zipFile.Add(projectPath, Path.DirectorySeparatorChar + "Project.rnp");
                    else
                        ZipUtil.ZipFiles(Path.Combine(project, "Project.rnp"), zipFile);
                    if (useOem)
                    {
                        // Each listed path is made relative by removing the oem prefix and is
                        // re-rooted under \OEM; the code expects every listed path to begin with
                        // oem exactly. Example: oem X\Oem1 and f X\Oem1\HMI\a.csv give o
                        // \HMI\a.csv and o1 \OEM\HMI\a.csv.
                        var fileList = ZipUtil.GenerateFileList(oem, false);
                        foreach (var f in fileList)
                        {
                            var o = f.Remove(0, oem.Length);
                            var o1 = Path.DirectorySeparatorChar + "OEM" + o;
                            var d = Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
                            var a = Path.AltDirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
                            // A listed path ending in either separator character is a folder and
                            // becomes a directory entry. Any other path is added as a file under
                            // its re-rooted name.
                            if (f.EndsWith(d) || f.EndsWith(a))
                                zipFile.AddDirectory(o1);
                            else
                                zipFile.Add(f, o1);
                        }
                    }
                    zipFile.CommitUpdate();
                    // success is set only after CommitUpdate returns, so any exception while
                    // adding or committing leaves it false and logs the archive path with the
                    // message.
                    success = true;
                    zipFile.Close();
                }
            }
            catch (Exception e)
            {
                _log.WriteLog(string.Format(Errors.ErrUnableToCreateVersion, path, e.Message), LogLevel.Error, Text);
            }
            // Both temporary files are removed on success and on failure.
            File.Delete(config);
            File.Delete(projectPath);
            return success;
        }

        /// <summary>
        /// Save version in archive format.
        /// </summary>
        public bool SaveVersionVvs(string project, string oem, string vvs)
        {
            var folder = Path.Combine(project, "Version");
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            // The local clock is formatted as yyyy-MM-dd_HH-mm-ss. The dashes and underscore keep
            // the text valid in file names, and the fixed-width fields make names sort in time
            // order.
            var date = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            // The comment is vvs followed by " - saved version".
            var comment = string.Format("{0} - saved version", vvs);
            string path;
            // export is false, so the archive is Version\Project_<timestamp>.zip. The out path is
            // discarded and only the success flag is returned.
            return SaveVersion(date, comment, project, oem, false, out path);
        }

        /// <summary>
        /// Add changelog entry to docbrowser parameter.
        /// </summary>
        public void AddChangeLog(ReadChangeLogEventArgs e)
        {
            // Works on a copy of ParamDocBrowser. Entries are matched by file name without
            // extension using ordinal comparison, so the match is case-sensitive; for example
            // Filename docs\Log.txt matches File "Log".
            var paramList = new List<ProjectFile.cParamUpAndDown>(ProjectFile.ParamDocBrowser);
            var param =
                paramList.Find(
                    elem => string.Compare(elem.File, Path.GetFileNameWithoutExtension(e.Filename), StringComparison.Ordinal) == 0);
            // If an entry already exists, nothing changes, not even its description. Otherwise a
            // ChangeLog entry is appended and the stored array is replaced with the longer one.
            if (ReferenceEquals(null, param))
            {
                param = new ProjectFile.cParamUpAndDown
                            {
                                LoadType = ParameterUpAndDownloadVersion.ChangeLog,
                                Description = e.Description,
                                File = Path.GetFileNameWithoutExtension(e.Filename)
                            };
                paramList.Add(param);
                ProjectFile.ParamDocBrowser = paramList.ToArray();
            }
        }

        #endregion

        #region Data Properties

        /// <summary>
        /// Each HasFeature property casts Communication.Features to the ComFeatures flag enum and
        /// tests one flag with HasFlag; other flags set in Features do not affect the result.
        /// </summary>
        public bool HasFeatureApplication
        {
            get
            {
                return
                    ((ProjectInfo.ComFeatures) ProjectFile.Communication.Features).HasFlag(
                        ProjectInfo.ComFeatures.SupportApplication);
            }
        }

        public bool HasFeatureLoadBsp
        {
            get
            {
                return
                    ((ProjectInfo.ComFeatures) ProjectFile.Communication.Features).HasFlag(
                        ProjectInfo.ComFeatures.LoadBsp);
            }
        }


        public bool HasFeatureAlarm
        {
            get
            {
                return
                    ((ProjectInfo.ComFeatures) ProjectFile.Communication.Features).HasFlag(
                        ProjectInfo.ComFeatures.SupportAlarm);
            }
        }

        public bool HasFeatureWeb
        {
            get
            {
                return
                    ((ProjectInfo.ComFeatures) ProjectFile.Communication.Features).HasFlag(
                        ProjectInfo.ComFeatures.SupportWeb);
            }
        }

        #endregion

        #region SettingsControl Methods

        /// <summary>
        /// Load from project file to SettingsControl object
        /// </summary>
        public void LoadSettingsControl(SettingsControl ucSet)
        {
            // A null control is ignored.
            if (!ReferenceEquals(null, ucSet))
            {
                // Directory and cache file name are pushed on every call, whether or not the
                // control has unsaved edits.
                ucSet.ProjectDirectory = CurrentProjectDirectory;
                ucSet.ObjectInstanceDataFile = ProjectFile.Cache.ObjInstData;
                // Descriptions, language, unit and level are loaded only while the control has no
                // unsaved edits, so a reload does not overwrite user changes.
                if (!ucSet.Modified)
                {
                    ucSet.SecurityDescriptions = ProjectFile.Security.Description;
                    // In service mode with a loaded scope configuration, the language list comes
                    // from ConfigLanguages and the level from SecLevel.
                    if (Service && !ReferenceEquals(ConfigFile, null))
                    {
                        ucSet.LanguageDescriptions = ConfigLanguages;
                        ucSet.SecurityLevel = SecLevel;
                    }
                    else
                    {
                        ucSet.LanguageDescriptions = ProjectFile.Language.Name;
                        ucSet.SecurityLevel = ProjectFile.Security.Current;
                    }
                    // Current language and engineering unit are taken from ProjectFile in both
                    // branches.
                    ucSet.Language = ProjectFile.Language.Current;
                    ucSet.EngineeringUnit = ProjectFile.Language.EngUnit;
                }
                ucSet.Communication = ProjectFile.Communication;
                // The parameter list is rebuilt from ParamDocBrowser on every call, independent of
                // Modified.
                ucSet.Parameters.Clear();
                foreach (var param in ProjectFile.ParamDocBrowser)
                    ucSet.Parameters.Add(param);
            }
        }

        /// <summary>
        /// Save from SettingsControl object to project file
        /// </summary>
        public void SaveSettingsControl(SettingsControl ucSet)
        {
            if (!ReferenceEquals(null, ucSet))
            {
                // Communication settings are copied back whether or not the control is marked
                // modified.
                ProjectFile.Communication = ucSet.Communication;
                if (ucSet.Modified)
                {
                    // Only current language, unit and security level are written back; language
                    // names and security descriptions are not.
                    ProjectFile.Language.Current = ucSet.Language;
                    ProjectFile.Language.EngUnit = ucSet.EngineeringUnit;
                    ProjectFile.Security.Current = ucSet.SecurityLevel;
                    // The control saves its own data before its Modified flag is cleared.
                    ucSet.Save();
                    ucSet.Modified = false;
                }
            }
        }

        #endregion

        #region FootNoteControl Methods

        /// <summary>
        /// Load from project file to FootNoteControl object
        /// </summary>
        public void LoadFootNote(FootNoteControl uc)
        {
            // The footer is loaded only while the control is unmodified and written back only when
            // it is modified, so an untouched control never overwrites the project footer.
            if (!ReferenceEquals(null, uc) && !uc.Modified)
            {
                uc.FootLines = ProjectFile.Footer;
            }
        }

        /// <summary>
        /// Save from FootNoteControl object to project file
        /// </summary>
        public void SaveFootNote(FootNoteControl uc)
        {
            if (!ReferenceEquals(null, uc) && uc.Modified)
            {
                ProjectFile.Footer = uc.FootLines;
            }
        }

        #endregion

        #region LoadBspForm Methods

        /// <summary>
        /// Load from project file to LoadBspForm object
        /// </summary>
        public void LoadLoadBsp(LoadBspForm frm)
        {
            if (!ReferenceEquals(null, frm))
            {
                // Field-for-field copy of ProjectFile.BSP into the form's control; FileBin maps to
                // FileBoot and OnlyOS to OnlyOs. SaveLoadBsp is the exact inverse.
                frm.Control.Target = ProjectFile.BSP.Target;
                frm.Control.Port = ProjectFile.BSP.Port;
                frm.Control.Baud = ProjectFile.BSP.Baud;
                frm.Control.OnlyOs = ProjectFile.BSP.OnlyOS;
                frm.Control.FastLoad = ProjectFile.BSP.FastLoad;
                frm.Control.Folder = ProjectFile.BSP.Folder;
                frm.Control.FileBoot = ProjectFile.BSP.FileBin;
                frm.Control.FileRam = ProjectFile.BSP.FileRAM;
                frm.Control.FileOs = ProjectFile.BSP.FileOS;
                frm.Control.InterfaceType = ProjectFile.BSP.BSPType;
                frm.Control.InterfaceParameter = ProjectFile.BSP.Parameter;
            }
        }

        /// <summary>
        /// Save from LoadBspForm object to project file
        /// </summary>
        public void SaveLoadBsp(LoadBspForm frm)
        {
            if (!ReferenceEquals(null, frm))
            {
                // No Modified check: every BSP field is written back on each call.
                ProjectFile.BSP.Target = frm.Control.Target;
                ProjectFile.BSP.Port = frm.Control.Port;
                ProjectFile.BSP.Baud = frm.Control.Baud;
                ProjectFile.BSP.OnlyOS = frm.Control.OnlyOs;
                ProjectFile.BSP.FastLoad = frm.Control.FastLoad;
                ProjectFile.BSP.Folder = frm.Control.Folder;
                ProjectFile.BSP.FileBin = frm.Control.FileBoot;
                ProjectFile.BSP.FileRAM = frm.Control.FileRam;
                ProjectFile.BSP.FileOS = frm.Control.FileOs;
                ProjectFile.BSP.BSPType = frm.Control.InterfaceType;
                ProjectFile.BSP.Parameter = frm.Control.InterfaceParameter;
            }
        }

        #endregion

        #region HmiControl Methods

        /// <summary>
        /// Load from project file to HmiControl object
        /// </summary>
        public void LoadProjectHmi(HmiControl uc)
        {
            // A null control or service mode skips HMI loading.
            if (!ReferenceEquals(null, uc) && !Service)
            {
                uc.ProjectDirectory = CurrentProjectDirectory;
                uc.OemDirectory = CurrentOemDirectory;
                uc.SystemDirectory = ProjectInfo.SystemDirectory;
                // The snippet root is the project's ApplicationPath.
                uc.SnippetRootDirectory = ProjectFile.Project.ApplicationPath;
            }
        }

        /// <summary>
        /// Load from project file to HmiControl object
        /// </summary>
        public void LoadLanguageHmi(HmiControl uc)
        {
            if (!ReferenceEquals(null, uc) && !Service)
            {
                uc.Language = ProjectFile.Language.Current;
                uc.Languages = ProjectFile.Language.Name;
                uc.LanguageConfiguration = ProjectFile.Language.Configuration;
                uc.LanguageGenMember = ProjectFile.Language.GenerateWithMember;
                // The member configuration is packed as name|location, with the number formatted
                // in the invariant culture; name Cfg and location 2 give "Cfg|2".
                // SaveBrowseControl and SaveMappingControl split this string back.
                uc.CurrentMemberConfig = ProjectFile.Language.CurrentMemConfig + '|' +
                                         ProjectFile.Language.CurrentMemConfigLocation.ToString(
                                             CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Load from project file to HmiControl object
        /// </summary>
        public void LoadHmi(HmiControl uc, BrowseControl ucBrowse)
        {
            if (!ReferenceEquals(null, uc) && !Service)
            {
                // Directories and language data are refreshed on every call. The remaining HMI
                // fields are loaded only when the control is unmodified, and Modified is reset
                // after that block.
                LoadProjectHmi(uc);
                LoadLanguageHmi(uc);
                if (!uc.Modified)
                {
                    uc.Version = ProjectFile.HMI.Version;
                    uc.VersionWeb = ProjectFile.HMI.VersionWeb;
                    uc.LatinCharset = ProjectFile.HMI.LatinCS;
                    uc.LatinFont = ProjectFile.HMI.LatinFont;
                    uc.UnicodeCharset = ProjectFile.HMI.UnicodeCS;
                    uc.UnicodeFont = ProjectFile.HMI.UnicodeFont;
                    uc.WebLanguage = ProjectFile.HMI.Language;
                    uc.UseWebTrend = ProjectFile.HMI.UseTrend;
                    uc.UseWebIcons = ProjectFile.HMI.UseIcons;
                    uc.BigFontStart = ProjectFile.HMI.BigFontStart;
                    uc.BigFontEnd = ProjectFile.HMI.BigFontEnd;
                    uc.UseSnippet = ProjectFile.HMI.UseSnippet;
                    uc.DocLineSuppression = ProjectFile.HMI.DocuLineSuppression;
                    uc.DocXsltFile = ProjectFile.HMI.DocuXsltFile;
                    uc.DocXsltProject = ProjectFile.HMI.DocuXsltProject;
                    uc.DocOutputFile = ProjectFile.HMI.DocuOutputFile;
                    uc.EditSystem = ProjectFile.Project.EditSystem;
                    uc.Modified = false;
                }
                // Cache handles, language file lists, existing global text files and the target
                // are set on every call. LoadControl runs last, after all of them are in place.
                uc.ObjectTypeInformationUnmanaged = ucBrowse.CacheFiles.ObjectTypeInformationUnmanaged;
                uc.ObjectTypeDescriptionUnmanaged = ucBrowse.CacheFiles.ObjectTypeDescriptionUnmanaged;
                uc.ObjectInstanceDataDefaultUnmanaged = ucBrowse.CacheFiles.ObjectInstanceDataDefaultUnmanaged;
                uc.LanguageObjectFiles = ucBrowse.LanguageObjectFiles;
                uc.LanguageMemberFiles = ucBrowse.LanguageMemberFiles;
                uc.GlobalTextFiles = GetGlobalTextFiles(false);
                uc.Target = ProjectFile.Communication.Target;
                uc.LoadControl();
            }
        }

        /// <summary>
        /// Save from HmiControl object to project file
        /// </summary>
        public void SaveHmi(HmiControl uc)
        {
            if (!ReferenceEquals(null, uc) && !Service && uc.Modified)
            {
                // Modified is cleared and SaveControl runs before the values are read back into
                // ProjectFile.HMI. Directories, language data and EditSystem are not written back.
                uc.Modified = false;
                uc.SaveControl();
                ProjectFile.HMI.Version = uc.Version;
                ProjectFile.HMI.VersionWeb = uc.VersionWeb;
                ProjectFile.HMI.LatinCS = uc.LatinCharset;
                ProjectFile.HMI.LatinFont = uc.LatinFont;
                ProjectFile.HMI.UnicodeCS = uc.UnicodeCharset;
                ProjectFile.HMI.UnicodeFont = uc.UnicodeFont;
                ProjectFile.HMI.Language = uc.WebLanguage;
                ProjectFile.HMI.UseTrend = uc.UseWebTrend;
                ProjectFile.HMI.UseIcons = uc.UseWebIcons;
                ProjectFile.HMI.BigFontStart = uc.BigFontStart;
                ProjectFile.HMI.BigFontEnd = uc.BigFontEnd;
                ProjectFile.HMI.UseSnippet = uc.UseSnippet;
                ProjectFile.HMI.DocuLineSuppression = uc.DocLineSuppression;
                ProjectFile.HMI.DocuXsltFile = uc.DocXsltFile;
                ProjectFile.HMI.DocuXsltProject = uc.DocXsltProject;
                ProjectFile.HMI.DocuOutputFile = uc.DocOutputFile;
            }
        }

        /// <summary>
        /// Start operation of HmiControl object
        /// </summary>
        public void StartHmi(HmiControl uc)
        {
            // Start and Stop are skipped for a null control and in service mode.
            if (!ReferenceEquals(null, uc) && !Service)
            {
                uc.Start();
            }
        }

        /// <summary>
        /// Stop operate of HmiControl object
        /// </summary>
        /// <param name="uc"></param>
        public void StopHmi(HmiControl uc)
        {
            if (!ReferenceEquals(null, uc) && !Service)
            {
                uc.Stop();
            }
        }
        #endregion

        #region LoaderControl Methods

        /// <summary>
        /// Load from project file to LoaderControl object
        /// </summary>
        public void LoadLoaderControl(LoaderControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                if (!uc.Modified)
                {
                    // Every loader field, including the project directory, is refreshed only when
                    // the control is unmodified. The target is updated on every call.
                    uc.ProjectDirectory = CurrentProjectDirectory;
                    uc.Application = ProjectFile.Loader.Application;
                    uc.EnableEraseFileApp = ProjectFile.Loader.EraseApp;
                    uc.EnableEraseFileHmi = ProjectFile.Loader.EraseHMI;
                    uc.EnableEraseFileObh = ProjectFile.Loader.EraseOBH;
                    uc.EnableEraseFile = ProjectFile.Loader.EraseFile;
                    uc.FileBsp = ProjectFile.Loader.FileBSP;
                    uc.Modified = false;
                }
                uc.Target = ProjectFile.Communication.Target;
            }
        }

        /// <summary>
        /// Start operation of LoaderControl object
        /// </summary>
        public static void StartLoaderControl(LoaderControl uc, object oCom, bool bConState, int iAppRun)
        {
            if (!ReferenceEquals(null, uc))
            {
                // Static because no project data is needed. Online and the application state are
                // assigned before SetInterface and Start, the order most Start helpers here
                // follow.
                uc.Online = bConState;
                uc.Running = iAppRun;

                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Save from LoaderControl object to project file
        /// </summary>
        public void SaveLoaderControl(LoaderControl uc)
        {
            if (!ReferenceEquals(null, uc) && uc.Modified)
            {
                ProjectFile.Loader.Application = uc.Application;
                ProjectFile.Loader.EraseApp = uc.EnableEraseFileApp;
                ProjectFile.Loader.EraseHMI = uc.EnableEraseFileHmi;
                ProjectFile.Loader.EraseOBH = uc.EnableEraseFileObh;
                ProjectFile.Loader.EraseFile = uc.EnableEraseFile;
                ProjectFile.Loader.FileBSP = uc.FileBsp;
                uc.Modified = false;
            }
        }

        /// <summary>
        /// Stop operation of LoaderControl object
        /// </summary>
        public static void StopLoaderControl(LoaderControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                // After stopping, Online is cleared and LoadControl runs again.
                uc.Stop();
                uc.Online = false;
                uc.LoadControl();
            }
        }
        #endregion

        #region DiagnosticsControl Methods

        /// <summary>
        /// Load from project file to DiagnosticsControl object
        /// </summary>
        public void LoadDiagnostics(DiagnosticsControl uc)
        {
            // Unlike the other loaders there is no null check here, so uc must be non-null.
            uc.ProjectDirectory = CurrentProjectDirectory;
        }

        /// <summary>
        /// Start operation of DiagnosticsControl object
        /// </summary>
        public static void StartDiagnostics(DiagnosticsControl uc, object oCom, bool bConState, int iAppRun)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Online = bConState;
                uc.ApplicationState = iAppRun;
                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Stop operation of DiagnosticsControl object
        /// </summary>
        public static void StopDiagnostic(DiagnosticsControl uc, bool bConState)
        {
            if (!ReferenceEquals(null, uc))
            {
                // Online is set to the passed state while Stop runs, then forced to false.
                uc.Online = bConState;
                uc.Stop();
                uc.Online = false;
            }
        }

        #endregion

        #region ParameterLoadControl Methods

        /// <summary>
        /// Load project data to ParameterLoadControl object
        /// </summary>
        public void LoadParameterControl(ParameterLoadControl uc, CacheFiles cacheFiles)
        {
            if (!ReferenceEquals(null, uc))
            {
                // Directory and cache handles are set on every call; the parameter list only when
                // unmodified.
                uc.ProjectDirectory = CurrentProjectDirectory;
                uc.ObjectTypeInformationUnmanaged = cacheFiles.ObjectTypeInformationUnmanaged;
                uc.ObjectTypeDescriptionUnmanaged = cacheFiles.ObjectTypeDescriptionUnmanaged;

                if (!uc.Modified)
                {
                    uc.Parameter = ProjectFile.ParamUpAndDown;
                    uc.Modified = false;
                }
            }
        }

        /// <summary>
        /// Save project data from ParameterLoadControl object
        /// </summary>
        public void SaveParameterControl(ParameterLoadControl uc)
        {
            if (!ReferenceEquals(null, uc) && uc.Modified)
            {
                // The control's Parameter array is stored as it is into ParamUpAndDown.
                ProjectFile.ParamUpAndDown = uc.Parameter;
                uc.Modified = false;
            }
        }

        /// <summary>
        /// Start operation of ParameterLoadControl object
        /// </summary>
        public static void StartParameterControl(ParameterLoadControl uc, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Online = bConState;
                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Stop operation of ParameterLoadControl object
        /// </summary>
        public static void StopParameterControl(ParameterLoadControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Stop();
                uc.Online = false;
            }
        } 
        #endregion

        #region ProtocolControl Methods

        /// <summary>
        /// Load from project file to ProtocolControl object
        /// </summary>
        public void LoadProtocolControl(ProtocolControl ucProto)
        {
            if (ucProto != null)
            {
                ucProto.ProjectDirectory = CurrentProjectDirectory;
                // The project name is the name of the folder that holds the project file; a
                // ProjectPath of ...\Plant1\Project.rnp gives Plant1.
                ucProto.ProjectName = Path.GetFileName(Path.GetDirectoryName(ProjectInfo.ProjectPath));
                ucProto.DebugSettings = ProjectFile.Protocol.Settings;
                ucProto.LoggingFile = ProjectFile.Protocol.File;
                ucProto.FootLines = ProjectFile.Footer;
            }
        }

        /// <summary>
        /// Save from ProtocolControl object to project file
        /// </summary>
        public void SaveProtocolControl(ProtocolControl ucProto)
        {
            if (ucProto != null)
            {
                // No Modified check: debug settings and log file name are written back on every
                // call. The footer is loaded here but not saved.
                ProjectFile.Protocol.Settings = ucProto.DebugSettings;
                ProjectFile.Protocol.File = ucProto.LoggingFile;
            }
        } 
        #endregion

        #region BrowseControl Methods

        /// <summary>
        /// Load from project file to BrowseControl object
        /// </summary>
        public void LoadBrowseControl(BrowseControl uc)
        {
            if (!ReferenceEquals(null, uc) && !Service)
            {
                // Directories are set on every call. File names, text files, languages, security,
                // parameters and view options are loaded only when the control is unmodified.
                uc.ProjectDirectory = CurrentProjectDirectory;
                uc.OemDirectory = CurrentOemDirectory;
                uc.SystemDirectory = ProjectInfo.SystemDirectory;
                if (!uc.Modified)
                {
                    uc.ObjTypeInfoFile = ProjectFile.Cache.ObjTypeInfo;
                    uc.ObjTypeDescFile = ProjectFile.Cache.ObjTypeDesc;
                    uc.ObjectInstanceDataFile = ProjectFile.Cache.ObjInstData;
                    // Only global text files that exist are passed.
                    uc.GlobalTextFile = GetGlobalTextFiles(false);
                    uc.Languages = ProjectFile.Language.Name;
                    uc.Language = ProjectFile.Language.Current;
                    uc.SecurityLevels = ProjectFile.Security.Description;
                    uc.SecurityLevel = ProjectFile.Security.Current;
                    uc.EngineeringUnit = ProjectFile.Language.EngUnit;
                    uc.Parameter = ProjectFile.ParamDocBrowser;
                    uc.LanguageUseLocal = ProjectFile.Language.UseLocalFiles;
                    uc.UseLangObjects = ProjectFile.Language.UseObjectFiles;
                    uc.UseLangMembers = ProjectFile.Language.GenerateWithMember;
                    uc.LanguageConfigurations = ProjectFile.Language.Configuration;
                    uc.CurrentConfiguration = ProjectFile.Language.CurrentConfig;
                    uc.SortObjectTree = ProjectFile.Language.SortObjectTree;
                    uc.ShowObjects = ProjectFile.Language.ShowObjects;
                    uc.ShowViewNodes = ProjectFile.Cache.ShowViewNodes;
                    uc.CurrentMemberConfig = ProjectFile.Language.CurrentMemConfig + '|' +
                                             ProjectFile.Language.CurrentMemConfigLocation.ToString(
                                                 CultureInfo.InvariantCulture);
                    uc.TargetType = ProjectFile.Communication.Target;
                }
                // ParameterEnable is forced on before every LoadControl.
                uc.ParameterEnable = true;
                uc.LoadControl();
            }
        }

        /// <summary>
        /// Save from BrowseControl object to project file
        /// </summary>
        public void SaveBrowseControl(BrowseControl uc)
        {
            if (!ReferenceEquals(null, uc) && !Service && uc.Modified)
            {
                ProjectFile.Cache.ObjTypeInfo = uc.ObjTypeInfoFile;
                ProjectFile.Cache.ObjTypeDesc = uc.ObjTypeDescFile;
                ProjectFile.Cache.ObjInstData = uc.ObjectInstanceDataFile;
                ProjectFile.ParamDocBrowser = uc.Parameter;
                ProjectFile.Language.UseLocalFiles = uc.LanguageUseLocal;
                ProjectFile.Language.GenerateWithMember = uc.UseLangMembers;
                ProjectFile.Language.UseObjectFiles = uc.UseLangObjects;
                ProjectFile.Language.CurrentConfig = uc.CurrentConfiguration;
                ProjectFile.Language.SortObjectTree = uc.SortObjectTree;
                ProjectFile.Language.ShowObjects = uc.ShowObjects;
                ProjectFile.Cache.ShowViewNodes = uc.ShowViewNodes;
                // Splits the packed member configuration on '|': "Cfg|2" gives name Cfg and
                // location 2, while "Cfg" alone gives location 0. Anything after a second '|' is
                // ignored.
                var member = uc.CurrentMemberConfig.Split(new[] {'|'});
                ProjectFile.Language.CurrentMemConfig = member[0];
                ProjectFile.Language.CurrentMemConfigLocation = 
                    member.Length > 1 ? ConvertString.ToInt32(member[1]) : 0;
                // Modified is cleared before the control saves its own data. Languages, security
                // and the target are not written back here.
                uc.Modified = false;
                uc.SaveControl();
            }
        }

        /// <summary>
        /// Start operation of BrowseControl object
        /// </summary>
        public void StartBrowseControl(BrowseControl uc, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, uc) && !Service)
            {
                uc.Online = bConState;
                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Stop operation of BrowseControl object
        /// </summary>
        public void StopBrowseControl(BrowseControl uc)
        {
            if (!ReferenceEquals(null, uc) && !Service)
            {
                uc.Stop();
                uc.Online = false;
            }
        }

        /// <summary>
        /// Select ObjectId in BrowseControl object
        /// </summary>
        public void SelectBrowseObjectId(BrowseControl uc, ObjectId objectId)
        {
            // uc must be non-null. When the object cannot be selected, a message box appears only
            // while the control is visible; a hidden control fails silently.
            if (!uc.SelectObjectId(objectId))
            {
                if (uc.Visible)
                {
                    var message = string.Format("Error search in browser object tree!{0}" +
                                                "Object id is not available={1}.",
                                                Environment.NewLine,
                                                objectId);
                    MessageBox.Show(message, uc.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Cache

        /// <summary>
        /// Load from project file to BrowseControl object
        /// </summary>
        public void LoadCacheFiles(CacheFiles cacheFiles)
        {
            // Runs only in service mode with a non-null cacheFiles. The local named oem holds the
            // project directory, and the cache file names from ProjectFile.Cache are combined with
            // its Cache subfolder by PathEx.BuildFilesWithFolder.
            if (!ReferenceEquals(null, cacheFiles) && Service)
            {
                var oem = CurrentProjectDirectory;
                var cacheFolder = Path.Combine(oem, "Cache");
                cacheFiles.ObjectTypeInformationFile = PathEx.BuildFilesWithFolder(cacheFolder,
                                                                                   ProjectFile.Cache.ObjTypeInfo);
                cacheFiles.ObjectTypeDescriptionFile = PathEx.BuildFilesWithFolder(cacheFolder,
                                                                                   ProjectFile.Cache.ObjTypeDesc);
                cacheFiles.ObjectInstanceDataFile = PathEx.BuildFilesWithFolder(cacheFolder,
                                                                                ProjectFile.Cache.ObjInstData);
                cacheFiles.Language = ProjectFile.Language.Current;
                cacheFiles.EngineeringUnit = ProjectFile.Language.EngUnit;
                // The service-mode security level, not the project's, is handed to the cache.
                cacheFiles.SecurityLevel = SecLevel;
            }
        }

        #endregion

        #region MappingControl Methods

        /// <summary>
        /// Load from project file to MappingControl object
        /// </summary>
        public void LoadMappingControl(MappingControl ucMap)
        {
            if (!ReferenceEquals(null, ucMap) && !Service)
            {
                // Directories, edit flag and language names are set before LoadControl; the cache
                // file names and text files are set after it.
                ucMap.ProjectDirectory = CurrentProjectDirectory;
                ucMap.OemDirectory = CurrentOemDirectory;
                ucMap.SystemDirectory = ProjectInfo.SystemDirectory;
                ucMap.EditSystem = ProjectFile.Project.EditSystem;
                ucMap.LanguageDescriptions = ProjectFile.Language.Name;
                ucMap.LoadControl();
                ucMap.ObjTypeInfoFile = ProjectFile.Cache.ObjTypeInfo;
                ucMap.ObjTypeDescFile = ProjectFile.Cache.ObjTypeDesc;
                // The instance data file name is fixed to ObjInstDataMap.bin instead of the
                // project's ObjInstData setting.
                ucMap.ObjInstDataFile = "ObjInstDataMap.bin";
                ucMap.GlobalTextFiles = GetGlobalTextFiles(false);
                if (!ucMap.Modified)
                {
                    ucMap.VirtualMembers = ProjectFile.Language.VirtualMember;
                    ucMap.VirtualObjects = ProjectFile.Language.VirtualObjects;
                    ucMap.ReadMembers = ProjectFile.Language.ReadMember;
                    ucMap.ReadVirtualOnly = ProjectFile.Language.ReadVirtualOnly;
                    ucMap.ReadUnmapOnly = ProjectFile.Language.ReadUnmapOnly;
                    ucMap.GenerateMembers = ProjectFile.Language.GenerateWithMember;
                    ucMap.CurrentMemberConfig = ProjectFile.Language.CurrentMemConfig + '|' +
                                             ProjectFile.Language.CurrentMemConfigLocation.ToString(
                                                 CultureInfo.InvariantCulture);
                    // Three configuration sets are passed: project, OEM from OemFile.Mapping, and
                    // system. OemFile must be non-null here.
                    ucMap.SetConfigurations(ProjectFile.Language.Configuration,
                                            OemFile.Mapping.Configuration,
                                            ProjectFile.Language.ConfigurationSystem);
                    ucMap.Modified = false;
                }
            }
        }

        /// <summary>
        /// Load From Cache to MappingControl object
        /// </summary>
        public static void LoadMappingControlFromCache(MappingControl ucMap, CacheFiles cacheFiles)
        {
            // No null checks; ucMap and cacheFiles must both be non-null.
            ucMap.ObjectTypeDescription = cacheFiles.ObjectTypeDescription;
            ucMap.ObjectInstanceDataDefault = cacheFiles.ObjectInstanceDataDefault;
        }

        /// <summary>
        /// Load From BrowseControl to MappingControl object
        /// </summary>
        public static void LoadMappingControlFromBrowser(MappingControl ucMap, BrowseControl ucBrowse)
        {
            LoadMappingControlFromCache(ucMap, ucBrowse.CacheFiles);
            ucMap.LanguageObjectFiles = ucBrowse.LanguageObjectFiles;
            ucMap.LanguageMemberFiles = ucBrowse.LanguageMemberFiles;
        }

        /// <summary>
        /// Save from MappingControl object to project file
        /// </summary>
        public bool SaveMappingControl(MappingControl ucMap)
        {
            // Returns true for a null control or in service mode. Otherwise it returns the result
            // of ucMap.Save, which runs even when nothing was modified.
            var modified = true;
            
            if (!ReferenceEquals(null, ucMap) && !Service)
            {
                if (ucMap.Modified)
                {
                    ProjectFile.Language.GenerateWithMember = ucMap.GenerateMembers;
                    ProjectFile.Language.ReadMember = ucMap.ReadMembers;
                    ProjectFile.Language.ReadVirtualOnly = ucMap.ReadVirtualOnly;
                    ProjectFile.Language.ReadUnmapOnly = ucMap.ReadUnmapOnly;
                    ProjectFile.Language.GenerateWithMember = ucMap.GenerateMembers;
                    string[] member = ucMap.CurrentMemberConfig.Split(new[] { '|' });
                    ProjectFile.Language.CurrentMemConfig = member[0];
                    ProjectFile.Language.CurrentMemConfigLocation =
                        member.Length > 1 ? ConvertString.ToInt32(member[1]) : 0;
                    ProjectFile.Language.VirtualMember = ucMap.VirtualMembers;
                    ProjectFile.Language.VirtualObjects = ucMap.VirtualObjects;
                    ProjectFile.Language.Configuration = ucMap.Configurations;
                    // OEM configurations go into OemFile and reach OEM.rnp only on the next
                    // ProjectSave.
                    OemFile.Mapping.Configuration = ucMap.ConfigurationsOem;
                    ProjectFile.Language.ConfigurationSystem = ucMap.ConfigurationsSystem;
                    ucMap.Modified = false;
                }
                modified = ucMap.Save();
            }
            
            return modified;
        }

        /// <summary>
        /// Start operation of MappingControl object
        /// </summary>
        public void StartMappingControl(MappingControl ucMap, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, ucMap) && !Service)
            {
                ucMap.Online = bConState;
                ucMap.SetInterface(oCom);
                ucMap.Start();
            }
        }

        /// <summary>
        /// Stop operation of StopMappingControl object
        /// </summary>
        public void StopMappingControl(MappingControl ucMap)
        {
            if (!ReferenceEquals(null, ucMap) && !Service)
            {
                ucMap.Stop();
            }
        }

        /// <summary>
        /// Check mapping file
        /// </summary>
        public void CheckMappingFile(BrowseControl ucBrowse)
        {
            // Runs the calendar and scheduler file check, then writes the mapping files at once
            // with WatchData loaded from disk. In service mode both steps do nothing.
            CheckMapping(ucBrowse);
            SaveMapping(ucBrowse.CacheFiles.ObjectInstanceDataDefault, 
                ucBrowse.CacheFiles.ObjectTypeDescription);
        }
        #endregion

        #region DocumentationControl Methods

        /// <summary>
        /// Load from project file to DocumentationControl object
        /// </summary>
        public void LoadDocumentationControl(DocumentationControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                // Project-specific settings are loaded only when the control is unmodified.
                // Language, unit and security are refreshed on every call.
                if (!uc.Modified)
                {
                    uc.ProjectDirectory = CurrentProjectDirectory;
                    uc.ObjTypeInfoFile = ProjectFile.Cache.ObjTypeInfo;
                    uc.ObjTypeDescFile = ProjectFile.Cache.ObjTypeDesc;
                    uc.MarginPrint = ProjectFile.DataPoints.DocumentationMargin;
                    uc.FontPrint = ProjectFile.DataPoints.DocumentationFont;
                    uc.PaperKindPrint = ProjectFile.DataPoints.DocumentationPaperKind;
                    uc.ParameterEnable = true;
                    uc.FootLines = ProjectFile.Footer;
                    uc.Parameter = ProjectFile.ParamDocBrowser;
                    uc.OemDirectory = CurrentOemDirectory;
                    // The project configurations and the stored documentation mapping go in;
                    // SaveDocumentationControl reads the result back through uc.Mappings.
                    uc.SetConfigurations(ProjectFile.Language.Configuration,
                                         ProjectFile.DataPoints.DocumentationMapping);
                }
                uc.EngineeringUnit = ProjectFile.Language.EngUnit;
                uc.Language = ProjectFile.Language.Current;
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    uc.Languages = ConfigLanguages;
                    uc.SecurityLevel = SecLevel;
                }
                else
                {
                    uc.Languages = ProjectFile.Language.Name;
                    uc.SecurityLevel = ProjectFile.Security.Current;
                }
            }
        }

        /// <summary>
        /// Start operation of DocumentationControl object
        /// </summary>
        public static void StartDocumentationControl(DocumentationControl uc, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Online = bConState;
                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Stop operation of DocumentationControl object
        /// </summary>
        public static void StopDocumentationControl(DocumentationControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Stop();
                uc.Online = false;
            }
        }

        /// <summary>
        /// Save from DocumentationControl object to project file
        /// </summary>
        public bool SaveDocumentationControl(DocumentationControl uc, BrowseControl ucBrowse)
        {
            // Returns false after copying from a non-null control and true for null. There is no
            // Modified check.
            var modified = true;
            if (!ReferenceEquals(null, uc))
            {
                ProjectFile.DataPoints.DocumentationMargin = uc.MarginPrint;
                ProjectFile.DataPoints.DocumentationFont = uc.FontPrint;
                ProjectFile.DataPoints.DocumentationPaperKind = uc.PaperKindPrint;
                ProjectFile.DataPoints.DocumentationMapping = uc.Mappings;
                ProjectFile.ParamDocBrowser = uc.Parameter;
                // The browse control receives the parameter array just stored, so ucBrowse must be
                // non-null whenever uc is.
                ucBrowse.Parameter = ProjectFile.ParamDocBrowser;
                ProjectFile.Footer = uc.FootLines;
                modified = false;
            }
            return modified;
        }

        #endregion

        #region WatchPagesControl Methods

        /// <summary>
        /// Load to WatchPagesControl object from project file.
        /// </summary>
        public void LoadWatchPagesControl(WatchPagesControl uc, CacheFiles cacheFiles)
        {
            if (!ReferenceEquals(null, uc))
            {
                // The working directory is the project's input directory. The common directory and
                // the font folder, oem\Mapping, come from the OEM directory.
                var oem = CurrentOemDirectory;
                uc.WorkingDirectory = ProjectInfo.InputDirectory;
                uc.CommonDirectory = oem;
                uc.SystemDirectory = ProjectInfo.SystemDirectory;
                uc.EditSystem = ProjectFile.Project.EditSystem;
                // Cache objects are attached before LoadControl below.
                LoadWatchPagesCache(uc, cacheFiles);
                uc.FontDirectory = Path.Combine(oem, "Mapping");
                uc.SecurityDescriptions = ProjectFile.Security.Description;
                uc.ColumnWidths = ProjectFile.WatchPages.ColumnWidths;
                uc.DefaultHome = ProjectFile.WatchPages.DefaultHome;
                int securityLevel;
                // In service mode with a loaded configuration, the pages come from the
                // <watchpages> child of the configuration root; if that child is absent the
                // indexer yields null. Otherwise LoadControl gets null, and every candidate text
                // file is passed, existing or not.
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    uc.LanguageDescriptions = ConfigLanguages;
                    securityLevel = SecLevel;
                    XmlElement mainNode = ConfigFile.DocumentElement;
                    if (mainNode != null)
                    {
                        uc.LoadControl(mainNode["watchpages"]);
                    }
                }
                else
                {
                    uc.LanguageDescriptions = ProjectFile.Language.Name;
                    uc.GlobalTextFiles = GetGlobalTextFiles(true);
                    securityLevel = ProjectFile.Security.Current;
                    uc.LoadControl(null);
                }
                // Settings are applied last with false as the fourth argument;
                // UpdateWatchPagesControl passes true.
                uc.Settings(ProjectFile.Language.Current, ProjectFile.Language.EngUnit, securityLevel, false);
            }
        }

        public static void LoadWatchPagesCache(WatchPagesControl uc, CacheFiles cacheFiles)
        {
            // No null checks; uc and cacheFiles must be non-null.
            uc.ObjectTypeInformation = cacheFiles.ObjectTypeInformation;
            uc.ObjectTypeDescription = cacheFiles.ObjectTypeDescription;
            uc.ObjectInstanceData = cacheFiles.ObjectInstanceData;
            uc.ObjectInstanceDataDefault = cacheFiles.ObjectInstanceDataDefault;
        }


        public void UpdateGlobalTextFromHmi()
        {
            // Rewrites ProjectText.csv in the input directory from the HMI language files.
            var project = ProjectInfo.InputDirectory;
            var oem = CurrentOemDirectory;
            var system = ProjectInfo.SystemDirectory;
            var filePrj = Path.Combine(project, "ProjectText.csv");
            var filesHmi = Path.Combine(project, "HMI_Lang.csv");
            // filesHmi is a single comma-joined string in the order project HMI_Lang.csv, OEM
            // HMI\HMI_SystemOEM_Lang.csv when an OEM directory is set, then system
            // HMI\HMI_System_Lang.csv. Without OEM it is
            // "<input>\HMI_Lang.csv,<system>\HMI\HMI_System_Lang.csv".
            if (!string.IsNullOrEmpty(oem))
                filesHmi += ',' + Path.Combine(oem, "HMI", "HMI_SystemOEM_Lang.csv");
            filesHmi += ',' + Path.Combine(system, "HMI", "HMI_System_Lang.csv");
            // Only the project text file is read and saved; Item1 of the ReadFile result is used
            // as the content.
            var text = new GlobalText
                           {
                               LanguageDescriptions = ProjectFile.Language.Name,
                               TextFiles = new[] {filePrj},
                               Content = GlobalText.ReadFile(new[] {filePrj}).Item1
                           };
            // EvalLangGlobal runs before UpdateFromHmi, and Save then writes the merged content
            // back.
            text.EvalLangGlobal();
            text.UpdateFromHmi(filesHmi);
            text.Save();
        }

        /// <summary>
        /// Update language and security information in WatchPagesControl object from project file.
        /// </summary>
        public void UpdateWatchPagesControl(WatchPagesControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                int securityLevel;
                // Only the language list and security level are refreshed here; the pages are not
                // reloaded.
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    uc.LanguageDescriptions = ConfigLanguages;
                    securityLevel = SecLevel;
                }
                else
                {
                    uc.LanguageDescriptions = ProjectFile.Language.Name;
                    securityLevel = ProjectFile.Security.Current;
                }
                uc.Settings(ProjectFile.Language.Current, ProjectFile.Language.EngUnit, securityLevel, true);
            }
        }

        /// <summary>
        /// Initialize data of WatchPagesControl object.
        /// </summary>
        public void StartWatchPagesControl(WatchPagesControl uc, object oCom, bool connection)
        {
            if (!ReferenceEquals(null, uc))
            {
                // Unlike most Start helpers this one is not static, though it uses no instance
                // data.
                uc.Online = connection;
                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Stop WatchPagesControl object.
        /// </summary>
        public static void StopWatchPagesControl(WatchPagesControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Stop();
                uc.Online = false;
            }
        }

        /// <summary>
        /// Handle watch pages when the security level is changed.
        /// </summary>
        public int WatchPageChangeSecurityLevel(Dictionary<int, int> levels, 
            WatchPagesControl uc, CacheFiles cf)
        {
            int modified;
            // With no control, the watch data is loaded from disk with -1 as the level argument
            // and changed with true as the second argument; cf must then be non-null. With a
            // control, the control's own data is changed. The returned count comes unchanged from
            // whichever call ran.
            if (ReferenceEquals(uc, null))
            {
                var data = new WatchData();
                data.Load(ProjectInfo.InputDirectory, CurrentOemDirectory, ProjectInfo.SystemDirectory,
                    ProjectFile.Language.Name, -1, cf.ObjectTypeDescription, cf.ObjectInstanceDataDefault);
                modified = data.ChangeSecurityLevel(levels, true);
            }
            else
            {
                modified = uc.ChangeSecurityLevel(levels);
            }
            return modified;
        }

        /// <summary>
        /// Save to project file from WatchPagesControl object.
        /// </summary>
        public bool SaveWatchPagesControl(WatchPagesControl uc, BrowseControl ucBrowse)
        {
            var modified = false;
            if (!ReferenceEquals(null, uc) && uc.Modified)
            {
                // Order: calendar and scheduler check, control save, then an immediate mapping
                // write using the control's in-memory WatchData.
                CheckMapping(ucBrowse);
                modified = uc.SaveControl();
                uc.Modified = false;
                SaveMapping(ucBrowse.CacheFiles.ObjectInstanceDataDefault, ucBrowse.CacheFiles.ObjectTypeDescription, uc.Data);
                ProjectFile.WatchPages.DefaultHome = uc.DefaultHome;
                // Any queued mapping from schedulers or calendars is dropped, since SaveMapping
                // has just written the calendar and scheduler mappings as well.
                _oiddef = null;
                _omd = null;
                _createMapping = false;
            }
            // The result of SaveControl, or false when the control was null or unmodified.
            return modified;
        }
        #endregion

        #region Scheduler Editor Methods

        /// <summary>
        /// Load settings to SchedulerControl object.
        /// </summary>
        public void LoadSchedulersControl(SchedulersControl uc, CacheFiles cacheFiles)
        {
            if (!ReferenceEquals(null, uc))
            {
                // For schedulers, ProjectDirectory is set to the input directory, not the project
                // root.
                uc.ProjectDirectory = ProjectInfo.InputDirectory;
                uc.ObjectTypeDescriptionUnmanaged = cacheFiles.ObjectTypeDescriptionUnmanaged;
                uc.ObjectInstanceData = cacheFiles.ObjectInstanceData;
                uc.ObjectInstanceDataDefault = cacheFiles.ObjectInstanceDataDefault;
                int securityLevel;
                // In service mode with a loaded configuration, the schedulers come from the
                // <schedulers> child of the root. Otherwise LoadControl gets null.
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    securityLevel = SecLevel;
                    // load scheduler data
                    XmlElement mainNode = ConfigFile.DocumentElement;
                    if (mainNode != null)
                    {
                        uc.LoadControl(mainNode["schedulers"]);
                    }
                }
                else
                {
                    securityLevel = ProjectFile.Security.Current;
                    // load scheduler data
                    uc.LoadControl(null);
                }
                // Security descriptions and settings are applied after LoadControl.
                uc.SecurityDescriptions = ProjectFile.Security.Description;
                uc.Settings(ProjectFile.Language.Current, ProjectFile.Language.EngUnit, securityLevel);
            }
        }

        /// <summary>
        /// Update language and security information in SchedulersControl object from project file.
        /// </summary>
        public void UpdateSchedulersControl(SchedulersControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                int securityLevel;
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    securityLevel = SecLevel;
                }
                else
                {
                    securityLevel = ProjectFile.Security.Current;
                }
                uc.Settings(ProjectFile.Language.Current, ProjectFile.Language.EngUnit, securityLevel);
            }
        }

        /// <summary>
        /// Initialize data of SchedulersControl object.
        /// </summary>
        public static void StartSchedulersControl(SchedulersControl uc, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Online = bConState;
                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Stop SchedulersControl object.
        /// </summary>
        public static void StopSchedulersControl(SchedulersControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Stop();
                uc.Online = false;
            }
        }

        /// <summary>
        /// Save to project file from SchedulersControl object.
        /// </summary>
        public void SaveSchedulersControl(SchedulersControl uc, BrowseControl ucBrowse)
        {
            if (!ReferenceEquals(null, uc) && uc.Modified)
            {
                // The mapping is not written now. _oiddef and _createMapping queue it for the next
                // parameterless ProjectSave.
                CheckMapping(ucBrowse);
                uc.SaveControl();
                uc.Modified = false;
                _oiddef = ucBrowse.CacheFiles.ObjectInstanceDataDefault;
                _createMapping = true;
            }
        }

        #endregion

        #region Calendars Methods

        /// <summary>
        /// Load settings to CalendarsControl object.
        /// </summary>
        public void LoadCalendarsControl(CalendarsControl ucCal, CacheFiles cacheFiles)
        {
            if (!ReferenceEquals(null, ucCal))
            {
                // Same pattern as the scheduler loader, using the <calendars> child of the scope
                // configuration.
                ucCal.ProjectDirectory = ProjectInfo.InputDirectory;
                ucCal.ObjectTypeDescriptionUnmanaged = cacheFiles.ObjectTypeDescriptionUnmanaged;
                ucCal.ObjectInstanceData = cacheFiles.ObjectInstanceData;
                ucCal.ObjectInstanceDataDefault = cacheFiles.ObjectInstanceDataDefault;
                int securityLevel;
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    securityLevel = SecLevel;
                    // load calendar data
                    XmlElement mainNode = ConfigFile.DocumentElement;
                    if (mainNode != null)
                    {
                        ucCal.LoadControl(mainNode["calendars"]);
                    }
                }
                else
                {
                    securityLevel = ProjectFile.Security.Current;
                    // load calendar data
                    ucCal.LoadControl(null);
                }
                ucCal.SecurityDescriptions = ProjectFile.Security.Description;
                // Settings are applied after the data has been loaded.
                ucCal.Settings(ProjectFile.Language.Current, ProjectFile.Language.EngUnit, securityLevel);
            }
        }

        /// <summary>
        /// Update language and security information in CalendarsControl object from project file.
        /// </summary>
        public void UpdateCalendarsControl(CalendarsControl ucCal)
        {
            if (!ReferenceEquals(null, ucCal))
            {
                int securityLevel;
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    securityLevel = SecLevel;
                }
                else
                {
                    securityLevel = ProjectFile.Security.Current;
                }
                ucCal.Settings(ProjectFile.Language.Current, ProjectFile.Language.EngUnit, securityLevel);
            }
        }

        /// <summary>
        /// Initialize data of CalendarsControl object.
        /// </summary>
        public static void StartCalendarsControl(CalendarsControl ucCal, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, ucCal))
            {
                ucCal.Online = bConState;
                ucCal.SetInterface(oCom);
                ucCal.Start();
            }
        }

        /// <summary>
        /// Stop CalendarsControl object.
        /// </summary>
        public static void StopCalendarsControl(CalendarsControl ucCal)
        {
            if (!ReferenceEquals(null, ucCal))
            {
                ucCal.Stop();
                ucCal.Online = false;
            }
        }

        /// <summary>
        /// Save to project file from CalendarsControl object.
        /// </summary>
        public void SaveCalendarsControl(CalendarsControl ucCal, BrowseControl ucBrowse)
        {
            if (!ReferenceEquals(null, ucCal) && ucCal.Modified)
            {
                // As with schedulers, the mapping write is queued for the next ProjectSave instead
                // of running here.
                CheckMapping(ucBrowse);
                ucCal.SaveControl();
                ucCal.Modified = false;
                _oiddef = ucBrowse.CacheFiles.ObjectInstanceDataDefault;
                _createMapping = true;
            }
        }

        #endregion

        #region ConfigLanguagesControl Methods

        /// <summary>
        /// Load from project file to ConfigLanguagesControl object
        /// </summary>
        public void LoadConfigLanguagesControl(ConfigLanguagesControl uc)
        {
            if (!ReferenceEquals(uc, null))
            {
                // Directories, languages and font folder are set, then Start runs and Modified is
                // cleared, so values set during start-up do not count as user edits.
                uc.InputDirectory = ProjectInfo.InputDirectory;
                uc.ProjectPathOem = CurrentOemDirectory;
                uc.Languages = ProjectFile.Language.Name;
                uc.FontDirectory = Path.Combine(CurrentOemDirectory, "Mapping");
                uc.EditSystem = ProjectFile.Project.EditSystem;
                uc.Start();
                uc.Modified = false;
            }
        }

        /// <summary>
        /// Save from ConfigLanguagesControl object to project file
        /// </summary>
        public void SaveConfigLanguagesControl(ConfigLanguagesControl uc)
        {
            if (!ReferenceEquals(uc, null) && uc.Modified)
            {
                // The control is stopped before its languages are read into ProjectFile, and saves
                // its own data afterwards.
                uc.Stop();
                ProjectFile.Language.Name = uc.Languages;
                uc.Save();
                uc.Modified = false;
            }
        } 
        #endregion

        #region ConfigSecurityControl Methods

        /// <summary>
        /// Load to ConfigSecurityControl object from project file.
        /// </summary>
        public void LoadConfigSecurityControl(ConfigSecurityControl uc)
        {
            if (!ReferenceEquals(uc, null))
            {
                uc.SecurityDescriptions = ProjectFile.Security.Description;
                uc.LoadControl();
            }
        }

        /// <summary>
        /// Save to project file from ConfigSecurityControl object.
        /// </summary>
        public void SaveConfigSecurityControl(ConfigSecurityControl uc)
        {
            if (!ReferenceEquals(uc, null) && uc.Modified)
            {
                // The control saves first, then its descriptions are copied into ProjectFile.
                uc.SaveControl();
                ProjectFile.Security.Description = uc.SecurityDescriptions;
                uc.Modified = false;
            }
        } 
        #endregion

        #region ConfigProjectControl Methods

        /// <summary>
        /// Load to ConfigProjectControl object from project file.
        /// </summary>
        public void LoadConfigProjectControl(ConfigProjectControl uc, bool bConState)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.ProjectFilename = ProjectInfo.ProjectPath;
                uc.ProjectPathOem = CurrentOemDirectory;
                // The control receives a reference to this instance.
                uc.ProjectManagementClass = this;
                uc.Online = bConState;
                uc.Start();
            }
        }

        /// <summary>
        /// Save to project file from ConfigProjectControl object.
        /// </summary>
        public bool SaveConfigProjectControl(ConfigProjectControl uc, bool modified)
        {
            if (!ReferenceEquals(null, uc))
            {
                // Returns the passed flag, cleared only when uc is non-null and the flag was set.
                // The new OEM directory goes through CurrentOemDirectory into ProjectFile.Project.
                if (modified)
                {
                    uc.Stop();
                    CurrentOemDirectory = uc.ProjectPathOem;
                    modified = false;
                }
            }
            return modified;
        } 
        #endregion

        #region Alarm Methods

        /// <summary>
        /// Load to AlarmControl object from project file.
        /// </summary>
        public void LoadAlarmControl(AlarmControl uc)
        {
            // The whole method is skipped while the control has unsaved edits.
            if (!ReferenceEquals(null, uc) && !uc.Modified)
            {
                uc.ProjectDirectory = CurrentProjectDirectory;
                if (Service && !ReferenceEquals(ConfigFile, null))
                {
                    XmlElement mainNode = ConfigFile.DocumentElement;
                    if (mainNode != null)
                    {
                        // In service mode with a loaded configuration, server and format come from
                        // the server and string attributes of <alarms>, the element
                        // CreateScopeConfigDocument writes.
                        var alarmNode = mainNode.SelectSingleNode("alarms");
                        if (alarmNode != null && alarmNode.Attributes != null)
                        {
                            uc.Server = alarmNode.Attributes["server"].Value;
                            uc.Format = alarmNode.Attributes["string"].Value;
                        }
                    }
                    // SecLevel is applied in service mode even when the root element is missing.
                    uc.SecurityLevel = SecLevel;
                }
                else
                {
                    uc.Server = ProjectFile.Alarm.Server;
                    uc.Format = ProjectFile.Alarm.String;
                    uc.SecurityLevel = ProjectFile.Security.Current;
                }

                // The current language is used both for Language and for LanguageError.
                uc.Language = ProjectFile.Language.Current;
                uc.EnableViewer = ProjectFile.Alarm.ViewerEnabled;
                uc.EnableTarget = ProjectFile.Alarm.TargetEnabled;
                uc.Unicode = ProjectFile.Alarm.Unicode;
                uc.AlarmLoggingFile = ProjectFile.Alarm.AlarmLogFile;
                uc.EventLoggingFile = ProjectFile.Alarm.EventLogFile;
                uc.LanguageError = ProjectFile.Language.Current;
                uc.UnitSystem = ProjectFile.Language.EngUnit;
                uc.LoadControl();
                uc.Modified = false;
            }
        }

        public static void LoadAlarmCache(AlarmControl uc, CacheFiles ucCache)
        {
            // No null checks; uc and ucCache must be non-null.
            uc.ObjectTypeDescriptionUnmanaged = ucCache.ObjectTypeDescriptionUnmanaged;
            uc.ObjectInstanceDataDefault = ucCache.ObjectInstanceDataDefault;
        }

        /// <summary>
        /// Save to project file from AlarmControl object.
        /// </summary>
        public void SaveAlarmControl(AlarmControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                // No Modified check. Server and format are written back only outside service mode,
                // so values from the scope configuration never reach the project file.
                ProjectFile.Alarm.ViewerEnabled = uc.EnableViewer;
                ProjectFile.Alarm.TargetEnabled = uc.EnableTarget;
                ProjectFile.Alarm.Unicode = uc.Unicode;
                ProjectFile.Alarm.AlarmLogFile = uc.AlarmLoggingFile;
                ProjectFile.Alarm.EventLogFile = uc.EventLoggingFile;
                if (!Service)
                {
                    ProjectFile.Alarm.Server = uc.Server;
                    ProjectFile.Alarm.String = uc.Format;
                }
                uc.Modified = false;
                uc.SaveControl();
            }
        }

        /// <summary>
        /// Initialize data of AlarmControl object.
        /// </summary>
        public static void StartAlarmControl(AlarmControl uc, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Online = bConState;
                uc.SetInterface(oCom);
                uc.Start();
            }
        }

        /// <summary>
        /// Stop AlarmControl object.
        /// </summary>
        public static void StopAlarmControl(AlarmControl uc)
        {
            if (!ReferenceEquals(null, uc))
            {
                uc.Stop();
                uc.Online = false;
            }
        }

        #endregion

        #region TrendControl Methods

        /// <summary>
        /// Load to TrendControl object from project file.
        /// </summary>
        public void LoadTrendControl(TrendControl ucTrend)
        {
            // Skipped entirely when the project directory does not exist or the control has
            // unsaved edits.
            if (!ReferenceEquals(null, ucTrend) && !ucTrend.Modified &&
                Directory.Exists(CurrentProjectDirectory))
            {
                ucTrend.ProjectDirectory = CurrentProjectDirectory;
                // The project name is derived as in LoadProtocolControl, and is empty when
                // ProjectPath is null.
                ucTrend.ProjectName = !ReferenceEquals(null, ProjectInfo.ProjectPath) ?
                    Path.GetFileName(Path.GetDirectoryName(ProjectInfo.ProjectPath)) : string.Empty;
                ucTrend.FootLines = ProjectFile.Footer;
                ucTrend.LanguageDescriptions = ProjectFile.Language.Name;
                ucTrend.GlobalTextFiles = GetGlobalTextFiles(false);
                ucTrend.Profile = ProjectFile.Trend.OnlineProfile;
                ucTrend.SecurityLevel = Service && !ReferenceEquals(ConfigFile, null) ? SecLevel : ProjectFile.Security.Current;
                ucTrend.Language = ProjectFile.Language.Current;
                ucTrend.EngineeringUnit = ProjectFile.Language.EngUnit;
                // Init runs after every property is set, and Modified is cleared afterwards.
                ucTrend.Init();
                ucTrend.Modified = false;
            }
        }

        public void LoadTrendFromCache(TrendControl ucTrend, CacheFiles cacheFiles)
        {
            ucTrend.ObjectTypeDescription = cacheFiles.ObjectTypeDescription;
            ucTrend.ObjectInstanceData = cacheFiles.ObjectInstanceData;
            ucTrend.ObjectInstanceDataDefault = cacheFiles.ObjectInstanceDataDefault;
        }

        public void LoadTrendFromBrowser(TrendControl ucTrend, BrowseControl ucBrowse)
        {
            LoadTrendFromCache(ucTrend, ucBrowse.CacheFiles);
            ucTrend.LanguageObjectFiles = ucBrowse.LanguageObjectFiles;
            ucTrend.LanguageMemberFiles = ucBrowse.LanguageMemberFiles;
        }

        /// <summary>
        /// Save from TrendControl object to project file.
        /// </summary>
        public void SaveTrendControl(TrendControl ucTrend)
        {
            // Written back only when the project file exists on disk. The control saves first,
            // then its online profile is copied.
            if (!ReferenceEquals(null, ucTrend) && ucTrend.Modified && File.Exists(ProjectInfo.ProjectPath))
            {
                ucTrend.Save();
                ProjectFile.Trend.OnlineProfile = ucTrend.Profile;
                ucTrend.Modified = false;
            }
        }

        /// <summary>
        /// Start operation of TrendControl object.
        /// </summary>
        public static void StartTrendControl(TrendControl ucTrend, object oCom, bool bConState)
        {
            if (!ReferenceEquals(null, ucTrend))
            {
                ucTrend.Online = bConState;
                ucTrend.SetInterface(oCom);
                ucTrend.Start();
            }
        }

        /// <summary>
        /// Stop operation of TrendControl object.
        /// </summary>
        public static void StopTrendControl(TrendControl ucTrend)
        {
            if (!ReferenceEquals(null, ucTrend))
            {
                ucTrend.Stop();
                ucTrend.Online = false;
            }
        }

        #endregion

        #region ArchiveControl Methods

        /// <summary>
        /// Load to ArchiveControl object from project file.
        /// </summary>
        public void LoadArchiveControl(ArchiveControl ucArchive)
        {
            if (!ReferenceEquals(null, ucArchive))
            {
                // The project name here is the project directory's own name.
                if (!ucArchive.Modified && Directory.Exists(CurrentProjectDirectory))
                {
                    ucArchive.ProjectDirectory = CurrentProjectDirectory;
                    ucArchive.ProjectName = Path.GetFileName(CurrentProjectDirectory);
                    ucArchive.FootLines = ProjectFile.Footer;
                    ucArchive.SingleProfile = ProjectFile.Trend.ArchiveProfile;
                    ucArchive.MultipleProfile = ProjectFile.Trend.MultipleProfile;
                    ucArchive.LanguageDescriptions = ProjectFile.Language.Name;
                    ucArchive.GlobalTextFiles = GetGlobalTextFiles(false);
                    ucArchive.SecurityLevel = Service && !ReferenceEquals(ConfigFile, null) ? SecLevel : ProjectFile.Security.Current;
                    ucArchive.Modified = false;
                }
                // Language, unit and Init(Service) run on every call, even when the directory is
                // missing or the control has unsaved edits.
                ucArchive.Language = ProjectFile.Language.Current;
                ucArchive.EngineeringUnit = ProjectFile.Language.EngUnit;
                ucArchive.Init(Service);
            }
        }

        public void LoadArchiveFromCache(ArchiveControl ucArchive, CacheFiles cacheFiles)
        {
            ucArchive.ObjectTypeDescription = cacheFiles.ObjectTypeDescription;
            ucArchive.ObjectInstanceData = cacheFiles.ObjectInstanceData;
            ucArchive.ObjectInstanceDataDefault = cacheFiles.ObjectInstanceDataDefault;
        }

        public void LoadArchiveFromBrowser(ArchiveControl ucArchive, BrowseControl ucBrowse)
        {
            LoadArchiveFromCache(ucArchive, ucBrowse.CacheFiles);
            ucArchive.LanguageObjectFiles = ucBrowse.LanguageObjectFiles;
            ucArchive.LanguageMemberFiles = ucBrowse.LanguageMemberFiles;
        }

        /// <summary>
        /// Save from ArchiveControl object to project file.
        /// </summary>
        public void SaveArchiveControl(ArchiveControl ucArchive)
        {
            // Same project-file existence guard as SaveTrendControl; both archive profiles are
            // copied after the control saves.
            if (!ReferenceEquals(null, ucArchive) && ucArchive.Modified && File.Exists(ProjectInfo.ProjectPath))
            {
                ucArchive.Save();
                ProjectFile.Trend.ArchiveProfile = ucArchive.SingleProfile;
                ProjectFile.Trend.MultipleProfile = ucArchive.MultipleProfile;
                ucArchive.Modified = false;
            }
        }

        /// <summary>
        /// Start operation of ArchiveControl object.
        /// </summary>
        public static void StartArchiveControl(ArchiveControl ucArchive, RainbowCommunication oCom, bool bConState)
        {
            if (!ReferenceEquals(null, ucArchive))
            {
                // Here the interface is set before Online, the reverse of the other Start helpers,
                // and it takes a RainbowCommunication rather than object.
                ucArchive.SetInterface(oCom);
                ucArchive.Online = bConState;
                ucArchive.Start();
            }
        }

        /// <summary>
        /// Stop operation of ArchiveControl object.
        /// </summary>
        public static void StopArchiveControl(ArchiveControl ucArchive)
        {
            if (!ReferenceEquals(null, ucArchive))
            {
                ucArchive.Stop();
                ucArchive.Online = false;
            }
        }


        #endregion

        #region Config

        public string ConfigPath
        {
            get
            {
                // ScopeConfig.bin in the cache directory, which LoadScopeConfigFile reads.
                // CreateScopeConfigFile writes its .bin to the output directory instead.
                return Path.Combine(ProjectInfo.CacheDirectory, "ScopeConfig.bin");
            }
        }

        public string[] ConfigLanguages
        {
            get
            {
                // Each <language> under <languages> becomes "id|name"; id en and name English give
                // "en|English". A node without attributes gives an empty string. ConfigFile must
                // be loaded.
                var langs = new List<string>();
                var mainNode = ConfigFile.DocumentElement;
                if (mainNode != null)
                {
                    var languageNodes = mainNode.SelectNodes("languages/language");
                    if (languageNodes != null)
                    {
                        langs.Capacity = languageNodes.Count;
                        langs.AddRange(from XmlNode node in languageNodes
                                       select ReferenceEquals(node.Attributes, null) ? string.Empty : 
                                       node.Attributes["id"].Value + '|' + node.Attributes["name"].Value);
                    }
                }
                return langs.ToArray();
            }
        }

        public string GetConfigPin
        {
            get
            {
                // Returns empty when the root or the pin attribute is absent. Otherwise the
                // attribute text goes through DecryptString; CreateScopeConfigDocument writes this
                // attribute with EncryptString.
                var mainNode = ConfigFile.DocumentElement;
                if (mainNode == null) 
                    return string.Empty;
                var attrNode = mainNode.Attributes["pin"];
                if (attrNode == null)
                    return string.Empty;
                return EvveDex.Functions.DecryptString(attrNode.InnerText);
            }
        }

        public XmlDocument CreateScopeConfigDocument(string pin, CacheFiles cf)
        {
            // Builds <configuration> with an optional pin attribute, then <languages> and
            // <alarms>, then the imported roots of Schedulers.xml and Calendars.xml, then the
            // watch-page root, in that order.
            var document = new XmlDocument();
            var dec = document.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
            document.AppendChild(dec);

            // config
            var root = document.AppendChild(document.CreateElement("configuration"));
            // No pin attribute is written for a null or empty pin.
            if (!string.IsNullOrEmpty(pin) && !ReferenceEquals(root.Attributes, null))
                root.Attributes.Append(document.CreateAttribute("pin")).InnerText = EvveDex.Functions.EncryptString(pin);

            // languages
            var languagesNode = root.AppendChild(document.CreateElement("languages"));
            var languages = ProjectFile.Language.Name;
            foreach (var lang in languages)
            {
                // Language entries have the form id|name, optionally with more '|' parts. Fewer
                // than two parts are skipped. If four or more parts are present, the fourth must
                // convert to a number above 0: "en|English" and "en|English|x|1" are included,
                // "en|English|x|0" is not.
                var values = lang.Split(new[] { '|' });
                if (values.Length < 2) continue;
                var include = values.Length < 4 || ConvertString.ToInt32(values[3]) > 0;
                if (!include) continue;
                var langNode = languagesNode.AppendChild(document.CreateElement("language"));
                if (langNode.Attributes == null) continue;
                langNode.Attributes.Append(document.CreateAttribute("id")).InnerText = values[0];
                langNode.Attributes.Append(document.CreateAttribute("name")).InnerText = values[1];
            }

            // alarms
            var alarmsNode = root.AppendChild(document.CreateElement("alarms"));
            if (alarmsNode.Attributes != null)
            {
                // These are the attributes LoadAlarmControl reads back in service mode.
                alarmsNode.Attributes.Append(document.CreateAttribute("server")).InnerText = ProjectFile.Alarm.Server;
                alarmsNode.Attributes.Append(document.CreateAttribute("string")).InnerText = ProjectFile.Alarm.String;
            }

            // schedulers
            foreach (var item in new[] { "Schedulers.xml", "Calendars.xml", })
            {                
                // A null XmlResolver keeps the loaded file from resolving external resources such
                // as DTDs.
                var doc = new XmlDocument { XmlResolver = null };
                var path = Path.Combine(CurrentProjectDirectory, "Input", item);
                // Missing files are skipped, so the document may lack either element.
                if(!File.Exists(path)) continue;
                doc.Load(path);
                if (doc.DocumentElement == null) continue;

                // ImportNode with deep=true copies the root and its subtree into this document;
                // nodes of another XmlDocument cannot be appended directly.
                var node = document.ImportNode(doc.DocumentElement, true);
                root.AppendChild(node);
            }

            // watchpages
            var wd = new WatchData();
            // The watch data is loaded with all project languages and SecLevel, serialized with
            // Save, and its root imported like the scheduler roots.
            wd.Load(ProjectInfo.InputDirectory, CurrentOemDirectory, ProjectInfo.SystemDirectory, languages,
                SecLevel, cf.ObjectTypeDescription, cf.ObjectInstanceDataDefault);
            var wpDoc = wd.Save();
            XmlNode wpNode;
            if (wpDoc.DocumentElement != null)
            {
               wpNode = document.ImportNode(wpDoc.DocumentElement, true);
               root.AppendChild(wpNode);
            }
            
            return document;
        }

        public void CreateScopeConfigFile(string pin, CacheFiles cf)
        {
            // Writes ScopeConfig.xml to the output directory, then compresses it to
            // ScopeConfig.bin with RainbowFileIO.
            var doc = CreateScopeConfigDocument(pin, cf);
            var pathDoc = Path.Combine(ProjectInfo.OutputDirectory, "ScopeConfig.xml");
            doc.Save(pathDoc);

            var file = new RainbowFileIO();
            var pathBin = Path.Combine(ProjectInfo.OutputDirectory, "ScopeConfig.bin");
            file.Compress(pathDoc, pathBin, -1);

            var pathUcf = Path.Combine(ProjectInfo.OutputDirectory, "ScopeConfig.ucf");
            var modified = false;

            // The .ucf file is a text header followed by the .bin bytes, so its last
            // newData.Length bytes match the new .bin when nothing changed. No .ucf, or one
            // shorter than the new data, counts as modified.
            if (File.Exists(pathUcf))
            {
                var newData = File.ReadAllBytes(pathBin);
                var oldData = File.ReadAllBytes(pathUcf);
                if (oldData.Length < newData.Length)
                    modified = true;
                else
                    for (var i = newData.Length - 1; i >= 0; i--)
                    {
                        if (newData[i] == oldData[i + (oldData.Length - newData.Length)]) continue;
                        modified = true;
                        break;
                    }
            }
            else
                modified = true;
            if(modified)
            {
                if (File.Exists(pathUcf))
                    File.Delete(pathUcf);

                // The header is written by File.CreateText as UTF-8 without a byte order mark,
                // with a new GUID on each rewrite. An unchanged .bin therefore keeps the old file
                // and its GUID.
                using (var stream = File.CreateText(pathUcf))
                {
                    stream.WriteLine("::UCFFile::");
                    stream.WriteLine("DeviceID=0");
                    stream.WriteLine("TYPE=0x9");
                    stream.WriteLine("UUID={0}", Guid.NewGuid());
                    stream.WriteLine("FileName={0}", Path.GetFileName(pathBin));
                    stream.WriteLine("END");
                }

                // The .bin bytes are appended in binary directly after the END line and its line
                // terminator.
                using (var stream = new FileStream(pathUcf, FileMode.Append))
                {
                    var data = File.ReadAllBytes(pathBin);
                    stream.Write(data, 0, data.Length);
                }
            }
        }

        public void LoadScopeConfigFile()
        {
            // Decompresses ConfigPath from the cache directory into ScopeConfig.xml in the output
            // directory, deletes the .bin, loads the XML into ConfigFile, then deletes the XML.
            // After one call the .bin is gone, so a second call needs a new file.
            var file = new RainbowFileIO();
            var pathDoc = Path.Combine(ProjectInfo.OutputDirectory, "ScopeConfig.xml");
            var pathBin = ConfigPath;

            file.Uncompress(pathBin, pathDoc);
            File.Delete(pathBin);

            // PreserveWhitespace keeps whitespace text nodes as stored, and a null XmlResolver
            // stops external resources from being resolved during Load.
            ConfigFile = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            ConfigFile.Load(pathDoc);
            File.Delete(pathDoc);
        }
        #endregion
    }
}
