using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvveDex;

using RAINBOWAPPLICATIONSRVLib;
using EVVEDEXMANAGERSRVLib;
using RAINBOWOBJECTHANDLERSRVLib;
using RAINBOWUTILITYSRVLib;

using JRO;
using System.Drawing.Design;

namespace QuanoZa {
	/// <summary>
	/// Provides constants and functions to find/work with useful pathes and files in the
	/// rainbow environment. Any usage of hardcoded strings for file extensions is evil.
	/// Please use constants.
	/// </summary>
	public class ProjectInfo {

		/// <summary>HKCU Reg Entries should be Stored under this Key</summary>
		public const string Key = "4D438B4D-A1AA-4F74-92F7-6D1E21310A72";

		/// <summary>Name of the Project Folder</summary>
		public const string Project = "Project";

		/// <summary>Name of the OEM Folder</summary>
		public const string OemProject = "OEM";

		/// <summary>VVS9.4 profile</summary>
		public const string DefaultVvs9 = "Default";

		/// <summary>VVS10 Light</summary>
		public const string DefaultLight = "DefaultLight";

		/// <summary>VVS11 profile</summary>
		public const string Default = "DefaultVVS11";

		/// <summary>Input folder</summary>
		public const string Input = "Input";

		/// <summary>Output folder</summary>
		public const string Output = "Output";

		/// <summary>Cache folder</summary>
		public const string Cache = "Cache";

		/// <summary>Obsolete folder</summary>
		public const string Obsolete = "Obsolete";

		/// <summary>Version folder</summary>
		public const string Version = "Version";

		/// <summary>Name of the Template Folder</summary>
		public const string Template = "Templates";

		/// <summary>Name of the System Folder</summary>
		public const string System = "System";

		/// <summary>Name of the Web Folder</summary>
		public const string Web = "Web";

		/// <summary>Name of the Hmi Folder</summary>
		public const string Hmi = "HMI";

		/// <summary>Name of the Hmi4Web Folder</summary>
		public const string Hmi4Web = "HMI4Web";

		/// <summary>Name of the Mapping Folder</summary>
		public const string Mapping = "Mapping";

		/// <summary>Name of the Communcation Configuration File</summary>
		public const string CommunicationConfigFile = "ComConfig.xml";

		/// <summary>Name of the Project File</summary>
		public const string ProjectFile = "Project.rnp";

		/// <summary>Name of the Version file</summary>
		public const string ProjectFileVersion = "ProjectVersion.rnp";

		/// <summary>Extension of the Project File</summary>
		public const string ProjectFileExtension = ".rnp";

		/// <summary>Extension of the Vvs9 Project File</summary>
		public const string ProjectFileExtensionVvs8 = ".rsc";

		/// <summary>Name of the Project File</summary>
		public const string OemFile = "OEM.rnp";

		/// <summary>Name of the Company</summary>
		public const string CompanyName = "GARRITRO";

		/// <summary>Name of the Product</summary>
		public const string ProductName = "QuanoZa";

		/// <summary>Backup Format of the Version Directories</summary>
		public const string ProjectFileVersionFormat = "{0}_{1}.zip";

		/// <summary>Backup Extension of the Version Directories</summary>
		public const string ProjectFileVersionExtension = ".zip";

		/// <summary>
		/// Filename of version configuration data
		/// </summary>
		public const string VersionConfigFile = "Config.xml";

		/// <summary>
		/// Filename of the scope configuration file
		/// </summary>
		public const string ScopeConfigFile = "ScopeConfig.xml";

		/// <summary>
		/// Filename of the compiled scope configuration file
		/// </summary>
		public const string ScopeConfigCompFile = "ScopeConfig.bin";

		/// <summary>
		/// Filename of the ucf scope configuration file
		/// </summary>
		public const string ScopeConfigUcf = "ScopeConfig.ucf";

		/// <summary>
		/// Format of the ValidVersionSet folder.
		/// </summary>
		public const string ValidVersionSetFormat = "VVS{0:D2}";

		/// <summary>
		/// Extension of lock file
		/// </summary>
		public const string LockFileExtension = ".lck";

		/// <summary>
		/// Name of the virtual objects file
		/// </summary>
		public const string VirtualObjectsFile = "VirtObj.xml";

		/// <summary>
		/// Name of the version file in the project folder
		/// </summary>
		public const string VersionFile = "Version.xml";

		/// <summary>
		/// Name of the configuration file in the project folder
		/// </summary>
		public const string ConfigurationFile = "Config.xml";

		/// <summary>
		/// *.csv Alarms logging file name
		/// </summary>
		public const string AlarmLoggingFile = "AlarmLog.csv";

		/// <summary>
		/// *.csv Events logging file name
		/// </summary>
		public const string EventLoggingFile = "EventLog.csv";

		/// <summary>
		/// CacheFile Extension
		/// </summary>
		public const string CacheFileExtension = ".bin";

		/// <summary>
		/// ProjectDoc Extension
		/// </summary>
		public const string CacheFileDocExtension = ".xml";

		/// <summary>
		/// ProjectDoc Extension
		/// </summary>
		public const string CacheFileImageExtension = ".par";

		/// <summary>
		/// Extension to use on load images
		/// </summary>
		public const string CacheFileImageUcfExtension = ".ucf";

		/// <summary>
		/// Database file extension
		/// </summary>
		public const string DatabaseFileExt = ".mdb";

		/// <summary>
		/// (PROJECT|OEM)\Cache\ObjInstData.bin
		/// </summary>
		public const string LoaderFileExt = ".ucf";

		/// <summary>
		/// Global Text Source file
		/// </summary>
		public const string GlobalTextSourceExtension = ".xls";

		/// <summary>
		/// Rainbow HMI Web .cgi file extension
		/// </summary>
		public const string HmiWebExtCgi = ".cgi";

		/// <summary>
		/// Rainbow HMI Web font file
		/// </summary>
		public const string HmiWebFontFile = "HMI.TTE";

		/// <summary>
		/// Rainbow HMI Web font bitmap file
		/// </summary>
		public const string HmiWebFontBitmapFile = "HMI.EUF";

		/// <summary>
		/// Folder to store hmi web content 
		/// </summary>
		public const string HmiWebDirCgi = "Web";


		/// <summary>
		/// Registry key to store global settings for application
		/// </summary>
		public const string RegistryKey = @"Software\GARRITRO\QuanoZa";

		/// <summary>
		/// Database format to define archive db
		/// </summary>
		public const string ArchiveDatabaseFormat = @"ArchiveConfig{0}.sdf";

		/// <summary>
		/// Database format to define multiple archives db
		/// </summary>
		public const string ArchiveMultipleDatabaseFormat = @"ArchiveMultipleConfig{0}.sdf";

		/// <summary>
		/// Script to create archive database
		/// </summary>
		public const string ArchiveCreateScript = @"ArchiveConfig_Create.sqlce";

		/// <summary>
		/// Multiple Script to create archive database
		/// </summary>
		public const string ArchiveMultipleCreateScript = @"ArchiveMultipleConfig_Create.sqlce";

		/// <summary>
		/// Multiple Filename search pattern
		/// </summary>
		public const string ArchiveFilenamePattern = @"Archive*.bin";

		/// <summary>
		/// Multiple Filename search prefix
		/// </summary>
		public const string ArchiveFilenamePrefix = @"Archive";

		/// <summary>
		/// Name of the directory in the root directory of the sd card to store archive data
		/// </summary>
		public const string ArchiveDirectoryOnSdCard = @"Archive";

		/// <summary>
		/// Field separator chars of csv files
		/// </summary>
		public const string ArchiveCsvFileFieldSep = @",;";

		/// <summary>
		/// Name of the configuration file for trends
		/// </summary>
		public const string TrendConfigFile = @"TrendCurveProfile.xml";

		/// <summary>
		/// Database format to define trends db
		/// </summary>
		public const string TrendDatabaseFormat = @"TrendConfig{0}.sdf";

		/// <summary>
		/// Script to create trends database
		/// </summary>
		public const string TrendCreateScript = @"TrendConfig_Create.sqlce";

		/// <summary>
		/// Name format for the target files ObjTypeInfo.bin file
		/// </summary>
		public const string ObjectTypeInformationFileFormat = @"ObjTypeInfo{0}.bin";

		/// <summary>
		/// Name format for the target files ObjTypeDesc.bin file
		/// </summary>
		public const string ObjectTypeDescriptionFileFormat = @"ObjTypeDesc{0}.bin";

		/// <summary>
		/// Name format for the target files ObjInstData.bin file
		/// </summary>
		public const string ObjectInstanceDataFileFormat = @"ObjInstData{0}.bin";

		/// <summary>
		/// Name of the change-of-value file; unlike its neighbours this name has no {0}
		/// placeholder, so only one such file exists per folder.
		/// </summary>
		public const string CovFile = "ObjCOV.txt";

		/// <summary>Name format of Parameter.bin file</summary>
		public const string ParameterFileFormat = @"ObjInstDataPar{0}.bin";

		/// <summary>Name of Parameter files for import</summary>
		public const string ParameterFileImagePrefix = @"Parameter";

		/// <summary>Name format of Parameter.bin file</summary>
		public const string ParameterFileImageFormat = @"Parameter{0}";

		/// <summary>Name format of Parameter file for transfer</summary>
		public const string ParameterTarget = "PARAM.BIN";

		/// <summary>Name format of Parameter check file for transfer</summary>
		public const string ParameterTargetCheck = "PARAM.$$$";

		/// <summary>Name format of Parameter ucf file for transfer</summary>
		public const string ParameterTargetUcf = "PARAM.UCF";

		/// <summary>Type of parameter object</summary>
		public const int ParameterType = 17;

		/// <summary>Name format of mapping object file</summary>
		public const string MappingObjectFileFormat = @"ObjLang{0}.csv";

		/// <summary>Name format of mapping member file</summary>
		public const string MappingMemberFileFormat = @"MemLang{0}.csv";

		/// <summary>Name of the object template file</summary>
		public const string MappingObjectTemplateFile = @"ObjLang.csv";

		/// <summary>Name of the member template file</summary>
		public const string MappingMemberTemplateFile = @"MemLang.csv";

		/// <summary>Name of the prefix of member files</summary>
		public const string MappingMemberPrefix = "MemLang";

		/// <summary>Extension of mapping file</summary>
		public const string MappingFileExtension = @".csv";

		/// <summary>Extension of mapping doc file</summary>
		public const string MappingDocFileExtension = @".xml";

		/// <summary>Extension of mapping device file</summary>
		public const string MappingDeviceFileExtension = @".xml";

		/// <summary>Format of secondary .map file for SWBC</summary>
		public const string MappingConfigNameFormat = @"Mapping {0}";

		/// <summary>Format of mapping output</summary>
		public const string MappingOutputFormat = "{0} - ({1})";

		/// <summary>Format of mapping output separator</summary>
		public const string MappingSeparatorFormat = "---- {0} ----";

		/// <summary>Extension to export Documents</summary>
		public const string DocuFileExtension = @".pdf";

		/// <summary>OEM as VVS-11, enables Web3</summary>
		public const int OemVersion = 101;

		/// <summary>Naming pattern for mapping files on hmi</summary>
		public const string MappingFileFormat = "MappingFileP2P{0}.csv";

		/// <summary>
		/// CCMLTE OEM database filename
		/// </summary>
		public const string OemDb = "CCMLTEOEM.mdb";
		/// <summary>
		/// CCMLTE USR database filename
		/// </summary>
		public const string UsrDb = "CCMLTE.mdb";
		/// <summary>
		/// CCMLTE OEM database filename
		/// </summary>
		public const string CcmLteOemDb = "CCMLTEOEM.sdf";
		/// <summary>
		/// CCMLTE User OEM database filename
		/// </summary>
		public const string CcmLteUsrDb = "CCMLTE.sdf";
		/// <summary>
		/// CCMLTE OEM database create script filename
		/// </summary>
		public const string CcmLteOemCreateScript = @"CCMLTEOEM_Create.sqlce";
		/// <summary>
		/// CCMLTE database create script filename
		/// </summary>
		public const string CcmLteCreateScript = @"CCMLTE_Create.sqlce";

		/// <summary>
		/// CCM-Modbus OEM database filename
		/// </summary>
		public const string CcmModbusOemDb = "CCMModbusOEM.sdf";
		/// <summary>
		/// CCM-Modbus USR database filename
		/// </summary>
		public const string CcmModbusUsrDb = "CCMModbus.sdf";
		/// <summary>
		/// CCM-Modbus OEM database create script filename
		/// </summary>
		public const string CcmModbusOemCreateScript = @"CCMModbusSlaveOEM_Create.sqlce";
		/// <summary>
		/// CCM-Modbus database create script filename
		/// </summary>
		public const string CcmModbusCreateScript = @"CCMModbusSlave_Create.sqlce";
		/// <summary>
		/// Configuration name format
		/// </summary>
		public const string CcmSnippetConfigNameFormat = @"{0} {1}";
		/// <summary>
		/// CCM-Snippet database create script filename
		/// </summary>
		public const string CcmSnippetCreateScript = @"CCMSnippet_Create.sqlce";
		/// <summary>
		/// CCM-Snippet USR database filename
		/// </summary>
		public const string CcmSnippetUsrDb = "CCMSnippet.sdf";
		/// <summary>
		/// Token for snippet embedded expressions
		/// Example <#RAD$BOOL#INPUTS#CHEST#MATTE#BLACK.BIN#>
		/// </summary>
		public const string CcmSnippetTokenRegexPattern = @"<\#[^#]*\#[^#]*\#[^#]*\#[^#]*\#>";

		/// <summary>Naming pattern for modbus mapping files on hmi</summary>
		public const string MappingFileModbusFormat = "ModbusSlave{0}.csv";

		/// <summary>Format of change log file name</summary>
		public const string ChangeLogFileFormat = @"ChangeLog{0}.csv";

		/// <summary>Extension of change log file</summary>
		public const string ChangeLogFileExtension = @".csv";

		/// <summary>Format of change log file name</summary>
		public const string ChangeLogDocumentationFileFormat = @"ChangeLog{0}.xml";

		/// <summary>Extension of the change log file for the documentation</summary>
		public const string ChangeLogDocumentationFileExtension = @".xml";

		/// <summary>
		/// Global Text string for search and replace actions
		/// </summary>
		public static string NoGlobalText = @"<Not Set>";

		/// <summary>
		/// Bit flags, so members may be combined with bitwise OR; each value is a distinct single
		/// bit and None (0) means no feature.
		/// </summary>
		[Flags]
		public enum ComFeatures : uint {
			None = 0x0,
			SupportApplication = 0x1,
			LoadBsp = 0x2,
			SupportTime = 0x4,
			SupportArchive = 0x8,
			SupportAlarm = 0x10,
			SupportWeb = 0x20,
		}

		/// <summary>
		/// Enumeration of VVS project supported versions
		/// </summary>
		public enum ProjectVersion : int {
			/// <summary>
			/// Values are spaced 100 apart, so ordered comparisons between versions keep working as
			/// they increase from Vvs9 to Vvs11.
			/// </summary>
			Vvs9 = 100,
			Vvs10 = 200,
			Vvs11 = 300
		}

		/// <summary>
		/// The type of the drive of a root path, as the system's GetDriveType answers it (a share,
		/// \\server\share, is a network drive).
		/// </summary>
		public static DriveType GetDriveType(string lpRootPathName)
		{
			return lpRootPathName.StartsWith(@"\\", StringComparison.Ordinal) ? DriveType.Network : new DriveInfo(lpRootPathName).DriveType;
		}

		/// <summary>
		/// The struct is passed by reference and filled in place; cbFileInfo must carry its
		/// marshalled size.
		/// </summary>
		[DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr SHGetFileInfo(string pszPath, int dwFileAttributes,
		 ref ShFileInfo psfi, int cbFileInfo, uint flags);

		/// <summary>
		/// Check cache folder
		/// </summary>
		/// <param name="oem">Path to oem folder</param>
		/// <returns>true on success, otherwise false</returns>
		public static bool CheckIconFont(string oem) {
			// Stays false when the OEM folder does not exist, in which case nothing is copied.
			bool ret = false;
			if (String.IsNullOrEmpty(oem)) {
				// A null or empty argument falls back to the default OEM folder under common
				// application data.
				oem = ProjectInfo.DefaultOemProjectDirectory;
			}

			if (Directory.Exists(oem)) {
				string dstFolder = Path.Combine(oem, ProjectInfo.Mapping);
				string dstFileTte = Path.Combine(dstFolder, "Icon.tte");
				string dstFileEuf = Path.Combine(dstFolder, "Icon.euf");

				string srcFolder = Path.Combine(ProjectInfo.OemProjectTemplateDirectory, ProjectInfo.Mapping);
				string srcFileTte = Path.Combine(srcFolder, "Icon.tte");
				string srcFileEuf = Path.Combine(srcFolder, "Icon.euf");

				// Copying happens only when at least one of the two icon files is missing; when
				// both exist, nothing is overwritten.
				if (!File.Exists(dstFileTte) || !File.Exists(dstFileEuf)) {
					// notify about not supported HMI Web fonts
					string hmiDirectory = Path.Combine(oem, ProjectInfo.Hmi4Web);
					string hmiFileFont = Path.Combine(hmiDirectory, ProjectInfo.HmiWebFontFile);
					string hmiFileFontEuf = Path.Combine(hmiDirectory, ProjectInfo.HmiWebFontBitmapFile);
					// The old HMI4Web font files are only reported, never deleted or changed.
					if (File.Exists(hmiFileFont) || File.Exists(hmiFileFontEuf)) {
						global::System.Windows.Forms.MessageBox.Show("Existing icon font not longer supported!" + Environment.NewLine +
						                                     "New font file will be copyied from template folder into OEM folder." + Environment.NewLine +
						                                     "The existing font files remain unchanged, but can not be used anymore.", ProjectInfo.Project,
							global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Information);
					}

					// Overwrite is true, so one surviving icon file is replaced together with the
					// missing one and the pair stays matched. File.Copy throws if the template
					// files or the Mapping folder are missing.
					File.Copy(srcFileTte, dstFileTte, true);
					File.Copy(srcFileEuf, dstFileEuf, true);
				}
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Trims mapping member files
		/// </summary>
		/// <param name="file">File path or name</param>
		/// <returns>Trimmed filename</returns>
		public static string TrimMemFile(string file) {
			// Directory and extension are dropped first, so "C:\x\MemLang_EN.csv" gives
			// "MemLang_EN".
			string trimmedFile = Path.GetFileNameWithoutExtension(file);
			if (!String.IsNullOrEmpty(trimmedFile)) {
				// The prefix check is case-sensitive here, unlike IsMemberMappingFile. Example:
				// "MemLang_EN" becomes "_EN", then "EN" after trimming.
				if (trimmedFile.StartsWith(ProjectInfo.MappingMemberPrefix)) {
					trimmedFile = trimmedFile.Remove(0, ProjectInfo.MappingMemberPrefix.Length);
				}
				trimmedFile = trimmedFile.Trim().TrimStart(new char[] { '_' });
				if (String.IsNullOrEmpty(trimmedFile)) {
					// A bare "MemLang" file leaves nothing after the prefix and is shown as the
					// default mapping.
					trimmedFile = "<Default>";
				}
			}
			// Null or empty stays as it is and is not replaced by "<Default>".
			return trimmedFile;
		}

		public static bool IsMemberMappingFile(string file) {
			// Case-insensitive prefix test on the string as passed; a full path does not match,
			// and null throws.
			return file.StartsWith(ProjectInfo.MappingMemberPrefix, StringComparison.OrdinalIgnoreCase);
		}

		#region Assembly Attribute Accessors

		public static string AssemblyTitle {
			get {
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length > 0) {
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (!String.IsNullOrEmpty(titleAttribute.Title)) {
						return titleAttribute.Title;
					}
				}
				// Falls back to the assembly file name when no title attribute or only an empty
				// one is present; CodeBase is a URI, but the file name part is what is taken.
				return global::System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public static string AssemblyVersion {
			get {
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		
		public static string AssemblyCustomCopyright {
			get {
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(CustomAssemblyCopyrightAttribute), false);
				// The as-cast yields null rather than throwing if the attribute is of an
				// unexpected type.
				CustomAssemblyCopyrightAttribute attribute = attributes.Length > 0 ? attributes[0] as CustomAssemblyCopyrightAttribute : null;
				if (attribute == null) {
					return string.Empty;
				}
				// May still return null if the attribute was built with a null string.
				return attribute.CustomCopyright;
			}
		}

		/// <summary>
		/// Reads the linker timestamp from the executable's PE header and converts it from UTC into
		/// the target zone, which is local time when target is null.
		/// </summary>
		public static DateTime GetLinkerTime(TimeZoneInfo target = null)
		{
		    var filePath = Assembly.GetExecutingAssembly().Location;
		    // Offset 60 (0x3C) holds the file offset of the PE signature; the COFF TimeDateStamp
		    // sits 8 bytes past it.
		    const int c_PeHeaderOffset = 60;
		    const int c_LinkerTimestampOffset = 8;

		    // 2048 bytes is enough as long as the PE header starts within the first 2 KB of the
		    // file; otherwise the lookup below reads out of range and throws.
		    var b = new byte[2048];

		    using (var s = new FileStream(filePath, FileMode.Open, FileAccess.Read))
		    {
		        s.Read(b, 0, b.Length);
		    }

		    var i = BitConverter.ToInt32(b, c_PeHeaderOffset);
		    // The value is seconds since 1970-01-01 UTC; for example, 86400 gives 1970-01-02.
		    var secondsSince1970 = BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
		    var zero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		    var dt = zero.AddSeconds(secondsSince1970);

		    var tzi = target ?? TimeZoneInfo.Local;
		    return TimeZoneInfo.ConvertTimeFromUtc(dt, tzi);
		}
		#endregion

		#region Hardcoded Pathes

		/// <summary>ProjectDirectory in Rainbow AppData</summary>
		public static string DefaultProjectDirectory {
			get {
				// The user project folder is per user, under local application data.
				return Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					ProjectInfo.CompanyName,
					ProjectInfo.ProductName,
					ProjectInfo.Default);
			}
		}

		public static string DefaultProjectDirectoryVvs9 {
			get {
				return Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					ProjectInfo.CompanyName,
					ProjectInfo.ProductName,
					ProjectInfo.DefaultVvs9);
			}
		}

		public static string DefaultProjectLightDirectory {
			get {
				return Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					ProjectInfo.CompanyName,
					ProjectInfo.ProductName,
					ProjectInfo.DefaultLight);
			}
		}

		/// <summary>OemDirectory in Rainbow AppData</summary>
		public static string DefaultOemProjectDirectory {
			get {
				// The OEM folder is shared between users, under common application data.
				return Path.Combine(new string[] {
					Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
					ProjectInfo.CompanyName,
					ProjectInfo.ProductName,
					ProjectInfo.OemProject ,
					ProjectInfo.Default
				});
			}
		}

		/// <summary>Application Directory in Main Sourcepath</summary>
		public static string ApplicationDirectory {
			get {
				// The first module is the manifest module, so its folder is the folder the program
				// runs from.
				Module[] module = Assembly.GetExecutingAssembly().GetModules();
				return Path.GetDirectoryName(module[0].FullyQualifiedName);
			}
		}

		public static string ProjectTemplateDirectory {
			get {
				return Path.Combine(ApplicationDirectory, ProjectInfo.Project);
			}
		}

		public static string OemProjectTemplateDirectory
		{
			get
			{
				return Path.Combine(ApplicationDirectory, ProjectInfo.OemProject);
			}
		}

		public static string TemplateDirectory
		{
			get
			{
				return Path.Combine(ApplicationDirectory, ProjectInfo.Template);
			}
		}

		public static string SystemDirectory {
			get {
				return Path.Combine(ApplicationDirectory, ProjectInfo.System);
			}
		}

		public string InputDirectory {
			get {
				return Path.Combine(ProjectDirectory, ProjectInfo.Input);
			}
		}

		public string OutputDirectory {
			get {
				return Path.Combine(ProjectDirectory, ProjectInfo.Output);
			}
		}

		public string CacheDirectory {
			get {
				return Path.Combine(ProjectDirectory, ProjectInfo.Cache);
			}
		}

		public string ProjectPath {
			get {
				string ret = null;
				// Returns null when no project directory is set, rather than a bare file name.
				if (!String.IsNullOrEmpty(ProjectDirectory)) {
					ret = Path.Combine(ProjectDirectory, ProjectInfo.ProjectFile);
				}
				return ret;
			}
		}

		/// <summary>
		/// Returns removable, ready FAT drives keyed by root path, with the shell display name as
		/// the value.
		/// </summary>
		public static Dictionary<string, string> GetStorageCardNames()
		{
			Dictionary<string, string> storageCardNames = new Dictionary<string, string>();

			DriveInfo[] allDrives = DriveInfo.GetDrives();
			ShFileInfo shInfo = new ShFileInfo();

			foreach (DriveInfo driveInfo in allDrives) {
				DirectoryInfo directoryInfo = new DirectoryInfo(driveInfo.RootDirectory.FullName);
				// 1. Must be valid
				bool okFileSystem = false;
				// DriveFormat is read only after IsReady, because it throws on a drive that is not
				// ready.
				if (directoryInfo.Attributes > 0 && driveInfo.DriveType == DriveType.Removable && driveInfo.IsReady ) {
					// A FAT prefix covers FAT, FAT12, FAT16 and FAT32; other file systems, such as
					// NTFS or exFAT, are skipped.
					if (driveInfo.DriveFormat.StartsWith("FAT")) {
						okFileSystem = true; 
					}
					// 2. Must be a directory behind these requirements
					if (okFileSystem && (directoryInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory) {
						// DisplayName format <Drive Letter>: [<Drive Label>]
						IntPtr res = ProjectInfo.SHGetFileInfo(driveInfo.Name, 0, ref shInfo, Marshal.SizeOf(shInfo), (uint)Shgfi.SHGFI_DISPLAYNAME | (uint)Shgfi.SHGFI_TYPENAME | (uint)Shgfi.SHGFI_ATTRIBUTES);
						// A zero result means SHGetFileInfo failed; the drive is then left out.
						if (!storageCardNames.ContainsKey(directoryInfo.FullName) && res.ToInt32() != 0) {
							storageCardNames.Add(directoryInfo.FullName, shInfo.szDisplayName);
						}
						Marshal.FreeHGlobal(res);
					}
				}
			}
			return storageCardNames;
		}

		/// <summary>
		/// Reads the ftp user name and password from the rainbow environment
		/// </summary>
		/// <param name="obh">RB-OBH</param>
		/// <param name="info">RB-INFO</param>
		/// <param name="language">Language setting of OBH</param>
		/// <param name="ftpUser">Return FTP User</param>
		/// <param name="ftpPassword">Return FTP password (protected)</param>
		public static void GetFtpLogingCredentials(RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler obh, RainbowInformation info, int language, out string ftpUser, out string ftpPassword) {
			// The same error object is reused for both reads; each error is checked right after
			// its own read.
			object error = null;
			// Members 37 and 38 of the object "0x22 0x1" are read as user name and password.
			object user = ((IRainbowObjectHandler7)obh).ReadMember("0x22 0x1", 37, ref error);
			((IRainbowInformationSecurity)info).ErrorFromState(Convert.ToInt32(error), language);
			// Throws NullReferenceException if the read returns null.
			ftpUser = user.ToString();
			user = ((IRainbowObjectHandler7)obh).ReadMember("0x22 0x1", 38, ref error);
			((IRainbowInformationSecurity)info).ErrorFromState(Convert.ToInt32(error), language);
			ftpPassword = user.ToString();
		}

		/// <summary>
		/// Compact/repair JET4.0 (mdb) databases
		/// </summary>
		/// <param name="database">Path to database</param>
		public static void CompressAccessDatabase(string database) {
			// The compacted copy is written next to the database with the ".$$$" extension, so
			// "a.mdb" uses "a.$$$".
			string tmpName = Path.ChangeExtension(database, ".$$$");
			// Removes any stale temp file first; CompactDatabase fails if the destination already
			// exists.
			File.Delete(tmpName);
			JetEngine jro = new JetEngineClass();
			// Engine Type 5 selects the Jet 4.0 file format for the output.
			jro.CompactDatabase("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + tmpName + ";Jet OLEDB:Engine Type=5");
			// The original is replaced only after compaction succeeds; an exception leaves it in
			// place.
			File.Delete(database);
			File.Move(tmpName, database);
		}

		#endregion

		/// <summary>Current project directory</summary>
		public string ProjectDirectory = DefaultProjectDirectory;

		/// <summary>
		/// ProjectDirectory starts as the default per-user project folder.
		/// </summary>
		public ProjectInfo() {
		}

	}

	/// <summary>
	/// ToString returns an empty string for a null name, so list controls never see null.
	/// </summary>
	public struct CommunicationChannelItem {
		public string Name;
		public UInt16 ChannelId;
		public int Doc;

		public CommunicationChannelItem(string name, UInt16 channelId, int doc) {
			Name = name;
			ChannelId = channelId;
			Doc = doc;
		}

		public override string ToString() {
			if (System.Object.ReferenceEquals(null, Name)) {
				return string.Empty;
			}
			return Name;
		}
	}

	/// <summary>
	/// Name is the display text; ToString never returns null.
	/// </summary>
	public struct ModbusRegisterTypeItem {
		public string Name;
		public int RegisterType;
		public int RegisterBitLength;

		public ModbusRegisterTypeItem(string name, int registerType, int registerBitLength) {
			Name = name;
			RegisterType = registerType;
			RegisterBitLength = registerBitLength;
		}

		public override string ToString() {
			if (System.Object.ReferenceEquals(null, Name)) {
				return string.Empty;
			}
			return Name;
		}
	}

	/// <summary>
	/// A class, unlike the two structs above, so instances are shared by reference.
	/// </summary>
	public class ModbusRegisterDatatypeItem
	{
		public string Name;
		public int Datatype;
		public int DatatypeBitLength;

		public ModbusRegisterDatatypeItem(string name, int datatype, int datatypeBitLength)
		{
			Name = name;
			Datatype = datatype;
			DatatypeBitLength = datatypeBitLength;
		}

		public override string ToString()
		{
			if (Object.ReferenceEquals(null, Name))
			{
				return string.Empty;
			}
			return Name;
		}
	}

}
