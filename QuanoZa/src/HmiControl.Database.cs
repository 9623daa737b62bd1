using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RainbowComponents;
using EvveDex;
using static EvveDex.GlobalText;
using static EvveDex.ObjectId;
using EVVEDEXMANAGERSRVLib;
using QuanoZa.Properties;
using TD.SandDock;

namespace QuanoZa
{
    /// <summary>
    /// HMI Control
    /// </summary>
    public sealed partial class HmiControl : UserControl, IModifiable
    {
        #region Properties

        /// <summary>
        /// Sets the language mapping
        /// </summary>
        /// <param name="languages">string array of languages</param>
        private void SetLanguages(string[] languages)
        {
            // A null array leaves the mapping, the combo and the header untouched.
            if (!ReferenceEquals(null, languages))
            {
                _mapping.SetLanguages(languages);
                cbxLang.Items.Clear();
                // -2 is the value for the "All" entry, kept apart from real language numbers,
                // which start at 0.
                cbxLang.Items.Add(new ListItem(-2, "All"));

                var header = new List<string>();
                var language = 0;
                var languageMapping = 0;

                Mapping.Item mappingItem;
                // Walks mapping entries by consecutive index starting at 0 and stops at the first
                // index with no item. The header keeps every name so its positions match the
                // mapping indices, while the combo lists only used languages, numbered 0, 1, 2…
                // without gaps.
                while (-1 != _mapping.Items.IndexOf(new Mapping.Item(languageMapping)))
                {
                    mappingItem = _mapping.Items[_mapping.Items.IndexOf(new Mapping.Item(languageMapping))];
                    if (mappingItem.Used)
                    {
                        cbxLang.Items.Add(new ListItem(language++, mappingItem.Name));
                    }
                    header.Add(mappingItem.Name);
                    languageMapping++;
                }
                _header = header.ToArray();

                // ReSharper disable LoopCanBeConvertedToQuery
                foreach (var ucEdit in from td in GetTabbedDocuments()
                                       select GetEditFromTab(td)
                                           into ucEdit
                                           where !ReferenceEquals(null, ucEdit)
                                           select ucEdit)
                // ReSharper restore LoopCanBeConvertedToQuery
                {
                    // Open editors receive the new header array, so their column names follow the
                    // current mapping.
                    ucEdit.Header = _header;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Load database according to the list of available databases
        /// </summary>
        /// <param name="lvItem">the item to load</param>
        private void LoadDatabase(ListViewItem lvItem)
        {
            var strDatabase = lvItem.Tag as string;
            if (strDatabase != null)
            {
                // The tag has the form "path" or "path,language"; without a comma the language is
                // empty.
                var splitted = strDatabase.Split(',');
                var database = splitted[0];
                var language = 1 < splitted.Length ? splitted[1] : string.Empty;
                // ReSharper disable ReturnValueOfPureMethodIsNotUsed
                LoadDatabase(lvItem.Text, database, language);
                // ReSharper restore ReturnValueOfPureMethodIsNotUsed
            }
        }

        /// <summary>
        /// Load database with the given filename
        /// </summary>
        /// <param name="database">the databse to load</param>
        /// <returns>the edit control for opened database</returns>
        private HmiEditControl LoadDatabase(string database)
        {
            var name = Path.GetFileNameWithoutExtension(database);
            var language = string.Empty;
            // Finds the language by matching the path in each list tag, ignoring case. If no entry
            // matches, the language stays empty.
            for (var index = 0; index < lvFile.Items.Count; index++)
            {
                var listViewItem = lvFile.Items[index];
                var strDatabase = listViewItem.Tag as string;
                if (strDatabase != null)
                {
                    var splitted = strDatabase.Split(',');
                    var db = splitted[0];
                    if (string.Equals(db, database, StringComparison.OrdinalIgnoreCase))
                    {
                        language = 1 < splitted.Length ? splitted[1] : string.Empty;
                        break;
                    }
                }
            }
            return LoadDatabase(name, database, language);
        }

        /// <summary>
        /// Open the edit control an load the given database
        /// </summary>
        /// <param name="text">the name of the database</param>
        /// <param name="db">the database to load</param>
        /// <param name="lang">the language</param>
        /// <returns></returns>
        private HmiEditControl LoadDatabase(string text, string db, string lang)
        {
            var target = string.Empty;
            var source = Path.GetFileName(db);

            var allowGeneration = AllowGenerate(source);
            var isSystem = string.Equals(source, "HMI_DM.mdb", StringComparison.OrdinalIgnoreCase)
                || string.Equals(source, "HMI_System.mdb", StringComparison.OrdinalIgnoreCase);

            // The target list always ends with the optional OEM database and then the system
            // database. For HMI.mdb with the application database present and an OEM directory
            // set, it is "db,appDb,oemDb,systemDb".
            if (string.Equals(source, "HMI.mdb", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(source, "HMI_WP.mdb", StringComparison.OrdinalIgnoreCase))
            {
                target = db;
                var nameHelper = Path.Combine(_inputDir, ApplicationDatabaseFile);
                if (File.Exists(nameHelper))
                {
                    target += ',' + nameHelper;
                }
            }
            else if (string.IsNullOrEmpty(lang))
            {
                target = db;
            }

            string nameOem;
            if (!string.IsNullOrEmpty(OemDirectory))
            {
                nameOem = Path.Combine(OemDirectory, "HMI", "HMI_SystemOEM.mdb");
                // Adds a separator only when something precedes it, so the list never starts with
                // a comma.
                if (!string.IsNullOrEmpty(target))
                    target += ',';
                target += nameOem;
            }

            var nameSystem = Path.Combine(SystemDirectory, "HMI", "HMI_System.mdb");
            if (!string.IsNullOrEmpty(target))
                target += ',';
            target += nameSystem;

            // The snippet database supplies its own pages; every other database takes its pages
            // from HMI.mdb in the input directory. The OEM and system databases always follow it.
            var page = string.Equals(source, SnippetDatabaseFile, StringComparison.OrdinalIgnoreCase) ? db : Path.Combine(_inputDir, "HMI.mdb");

            if (!string.IsNullOrEmpty(OemDirectory))
            {
                nameOem = Path.Combine(OemDirectory, "HMI", "HMI_SystemOEM.mdb");
                page += ',' + nameOem;
            }
            page += ',' + nameSystem;

            return OpenEdit(text, db, target, page, lang, allowGeneration, isSystem);
        }

        /// <summary>
        /// Create all HMI relevant files for 
        /// </summary>
        /// <param name="db">HMI database</param>
        private void DoCreate(string db)
        {
            // Stops when global text files exist but neither a global mapping nor used languages
            // are set, because generation would have no language assignment.
            if (!ReferenceEquals(null, GlobalTextFiles) &&
                string.IsNullOrEmpty(_mapping.GlobalMapping) &&
                string.IsNullOrEmpty(_mapping.UsedLanguages))
            {
                _log.WriteLog("Invalid global mapping for HMI languages!, Check tab 'Configuration->Languages'.", LogLevel.Error, Text);
                return;
            }

            // While a generation runs, further requests return without any message.
            if (!workCreate.IsBusy)
            {
                // Saves first so the background worker reads the current state of the databases.
                SaveControl();

                // The control stays disabled from here on; nothing in this method enables it
                // again.
                Enabled = false;
                _hmi.SetBigFontRange(BigFontStart, BigFontEnd);

                var args = new CreateArguments
                    {
                        Database = db,
                        LatinFont = cbLatinFont.Text,
                        UnicodeFont = cbUnicodeFont.Text,
                        WebLanguage = WebLanguage,
                        LineSuppression = DocLineSuppression,
                        Xslt = tbXSLT.Text,
                        DocProject = (LocationType) DocXsltProject,
                        ShowTrend = chkTrend.Checked,
                        ShowIcons = chkIcons.Checked,
                        DocOutput = tbOutput.Text
                    };
                workCreate.RunWorkerAsync(args);
            }
        }

        /// <summary>
        /// Build the CAB file
        /// </summary>
        private void BuildCabFile()
        {
            // only the cab file will be build and stored in output directory

            // create temporary inf file
            var infFile = Path.Combine(_cacheDir, WebCabInfFile);
            var webFolder = Path.Combine(_cacheDir, "Web");
            // Only files directly inside the Web folder are packed, because GetFiles does not
            // recurse into subfolders.
            var descFiles = Directory.GetFiles(webFolder);

            // Removes any old INF file first; File.Delete does not throw when the file is missing.
            File.Delete(infFile);
            using (var inf = File.CreateText(infFile))
            {
                inf.WriteLine("[Version]");
                inf.WriteLine("Signature = \"$Windows NT$\"");
                inf.WriteLine("Provider = \"Contoso\"");
                inf.WriteLine("CESignature = \"$Windows CE$\"");

                inf.WriteLine("[CEStrings]");
                inf.WriteLine("AppName = \"{0}\"", Path.GetFileNameWithoutExtension(WebCabOutputFile));
                inf.WriteLine("InstallDir = {0}", WebCabInstFolder);

                inf.WriteLine("[SourceDisksNames]");
                inf.WriteLine("1 = ,\"Web Files\",,{0}", "Web");

                inf.WriteLine("[DefaultInstall]");
                inf.WriteLine("CopyFiles = Files.IPSM");
                inf.WriteLine("AddReg = RegData");

                inf.WriteLine("[DestinationDirs]");
                inf.WriteLine("Files.IPSM = 0, %InstallDir%");

                inf.WriteLine("[SourceDisksFiles]");
                // Each file is listed twice: here it is assigned to source disk 1, the Web folder,
                // and below it is copied under its own name into the install directory.
                foreach (var file in descFiles)
                {
                    inf.WriteLine("{0}=1", Path.GetFileName(file));
                }

                inf.WriteLine("[Files.IPSM]");
                foreach (var file in descFiles)
                {
                    inf.WriteLine("{0},{0}", Path.GetFileName(file));
                }

                inf.WriteLine("[RegData]");
                // The flag 0x00010001 writes a DWORD value, so the version is stored as 1.0.
                inf.WriteLine("HKCU,Software\\%AppName%,MajorVersion,0x00010001,1");
                inf.WriteLine("HKCU,Software\\%AppName%,MinorVersion,0x00010001,0");
            }

            // create cab-file
            var arguments = string.Format("\"{0}\"", infFile);
            // With UseShellExecute the call may return null, and then there is no process to wait
            // for.
            var cabBuild = new ProcessStartInfo
            {
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                WorkingDirectory = _cacheDir,
                Arguments = arguments,
                FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cabwiz.exe")
            };

            // run cabwiz.exe
            var procCabwiz = Process.Start(cabBuild);
            // Waits in the calling thread, so the interface does not respond until Cabwiz
            // finishes.
            if (procCabwiz != null)
                procCabwiz.WaitForExit();

            // copy cab-file to output directory
            var sourceFile = Path.Combine(_cacheDir, WebCabOutputFile);
            var targetFile = Path.Combine(_outputDir, WebCabOutputFile);

            // When Cabwiz made no package, the output directory keeps any earlier file. Otherwise
            // the file is copied over an existing one and then removed from the cache.
            if (File.Exists(sourceFile))
            {
                File.Copy(sourceFile, targetFile, true);
                File.Delete(sourceFile);
            }
        }

        /// <summary>
        /// Perform database compaction
        /// </summary>
        /// <param name="strDatabase">the database to compre</param>
        private void DoCompress(string strDatabase)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                SaveControl();

                // Compares base names only, so a file called HMI_DM in any folder keeps its
                // templates.
                var nameDm = Path.GetFileNameWithoutExtension("HMI_DM.mdb");
                var nameHmi = Path.GetFileNameWithoutExtension(strDatabase);
                if (0 != string.Compare(nameDm, nameHmi, StringComparison.OrdinalIgnoreCase))
                {
                    _hmi.DeleteTemplateFromDatabase(strDatabase, 0);
                }
                if (!string.IsNullOrEmpty(strDatabase))
                {
                    // Compaction runs after the template removal, so the space freed by that
                    // removal is reclaimed.
                    ProjectInfo.CompressAccessDatabase(strDatabase);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (COMException ex)
            {
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
            catch (Exception ex)
            {
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Set the properties of the edit control
        /// </summary>
        /// <param name="ucEdit">the edit control</param>
        private void SetEditProperties(HmiEditControl ucEdit)
        {
            ucEdit.CacheDirectory = _cacheDir;
            ucEdit.OemDirectory = OemDirectory;

            ucEdit.LanguageObjectFiles = LanguageObjectFiles;
            ucEdit.LanguageMemberFiles = LanguageMemberFiles;
            ucEdit.Header = _header;

            ucEdit.ObjectTypeInformationUnmanaged = ObjectTypeInformationUnmanaged;
            ucEdit.ObjectTypeDescriptionUnmanaged = ObjectTypeDescriptionUnmanaged;
            ucEdit.ObjectInstanceDataDefaultUnmanaged = ObjectInstanceDataDefaultUnmanaged;
            ucEdit.GlobalTextFiles = GlobalTextFiles;
        }

        /// <summary>
        /// Open or focus a edit control
        /// </summary>
        /// <param name="name">the name of the control</param>
        /// <param name="database">the database to load</param>
        /// <param name="target">the databases to link</param>
        /// <param name="page">the pages used in the database</param>
        /// <param name="lang">the language to use</param>
        /// <param name="allowGen">allows the generation of data</param>
        /// <param name="isSystem">this file is a system file</param>
        /// <returns></returns>
        private HmiEditControl OpenEdit(string name, string database, string target, string page, string lang, bool allowGen, bool isSystem)
        {
            // This is only a warning; the system file opens anyway.
            if (isSystem && !EditSystem)
            {
                MessageBox.Show(string.Format("'{0}' is a system file. This file shouldn't be changed and might be overwritten by the next installation!", name),
                           Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            if (!string.IsNullOrEmpty(name))
            {
                // is the database already opened
                foreach (var td in GetTabbedDocuments()
                    .Where(td => td.Tag is string && string.Equals(td.Tag.ToString(), name)))
                {
                    // set focus
                    td.Activate();
                    td.Focus();

                    return GetEditFromTab(td);
                }

                // open a new edit control
                var ucEdit = new HmiEditControl();

                // Events are connected before the document opens and Start runs, so no
                // notification from loading is missed.
                ucEdit.ControlModified += EditControlModified;
                ucEdit.ControlWarning += EditControlWarning;
                ucEdit.ControlError += EditControlError;
                ucEdit.ControlLoaded += EditControlLoaded;
                ucEdit.ControlCreate += EditControlCreate;
                ucEdit.SelectPage += EditSelectPage;
                ucEdit.GetGobalText += EditGetGobalText;
                ucEdit.ObjectIdSelect += EditObjectIdSelect;
                ucEdit.HelpNamespace = HelpNamespace;

                ucEdit.Text = name;

                var document = new TabbedDocument(sandDockManager, ucEdit, name)
                    {
                        Name = name,
                        Tag = name,
                        TabImage = Resources.HMIFiles16x16,
                        DockingRules =
                            {
                                AllowDockTop = false,
                                AllowDockBottom = false,
                                AllowDockLeft = false,
                                AllowDockRight = false,
                                AllowFloat = true,
                                AllowTab = true
                            },
                        FloatingSize = new Size(820, 800)
                    };

                // opened event is executed before edit has finished loading
                document.Open();
                // Properties are set before Start so the load uses the cache, OEM and language
                // settings.
                SetEditProperties(ucEdit);
                ucEdit.Start(database, target, page, lang, allowGen);
                return ucEdit;
            }

            // An empty name opens nothing and returns null.
            return null;
        }

        /// <summary>
        /// Handles the Click event of the btnFont control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnFont_Click(object sender, EventArgs e)
        {
            // Opens the icon menu at the current mouse position relative to the button.
            ctxIcon.Show(btnFont, btnFont.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Handles the Opening event of the ctxIcon control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void ctxIcon_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var fileIcon = Path.Combine(OemDirectory, "Mapping", "Icon.tte");
            // Editing is offered only when the icon font file exists in the OEM mapping folder.
            mnuEditIcon.Enabled = File.Exists(fileIcon);
        }

        /// <summary>
        /// Handles the Click event of the mnuEditIcon control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuEditIcon_Click(object sender, EventArgs e)
        {
            var folder = Path.Combine(OemDirectory, "Mapping");
            if (RainbowComponents.Functions.CopyIcon(folder))
            {
                // The editor starts only when CopyIcon reports success. With EnableRaisingEvents,
                // Exited fires when the user closes the editor.
                _process = new Process {StartInfo = {FileName = "eudcedit.exe"}, EnableRaisingEvents = true};
                _process.Exited += process_Exited;
                _process.Start();
            }
        }

        /// <summary>
        /// Handles the Exited event of the process object.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void process_Exited(object sender, EventArgs e)
        {
            // Exited is raised on a worker thread, not on the UI thread, because no
            // SynchronizingObject is set. SaveIcon then runs once the editor has closed.
            var folder = Path.Combine(OemDirectory, "Mapping");
            RainbowComponents.Functions.SaveIcon(folder);
            _process = null;
        }

        /// <summary>
        /// Handles the Click event of the mnuClearIcon control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuClearIcon_Click(object sender, EventArgs e)
        {
            RainbowComponents.Functions.ClearEudc();
        }

        #endregion
    }
}
