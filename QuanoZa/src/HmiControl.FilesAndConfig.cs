/*
 * Manages the docked editor documents and the project's file list and settings files inside an HMI
 * user control. The document helpers collect tabs from the dock manager, look up each tab's editor
 * through GetEditFromTab, and save, stop, close or refresh it. FillFile fills lvFile with database
 * files from the input, snippet, OEM and system folders, and tags each item with a path or an
 * "mdb,csv" pair. ValidateFiles later splits that pair to refresh the time column. Version.xml in
 * the template folder fills the version and charset combo boxes. Two XML files in _inputDir
 * round-trip the web and import form fields.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TD.SandDock;
using ICSharpCode.SharpZipLib.Zip;

namespace QuanoZa
{
    public sealed partial class HmiControl : UserControl, EvveDex.IModifiable
    {
        /// <summary>
        /// Combines every document-docked control with only those floating controls that are
        /// TabbedDocument instances. The result is an array fixed at call time, so closing tabs
        /// while looping over it does not change what is visited.
        /// </summary>
        private IEnumerable<DockControl> GetTabbedDocuments()
        {
            var ds = new List<DockControl>();
            ds.AddRange(sandDockManager.GetDockControls(DockSituation.Document));
            ds.AddRange((sandDockManager.GetDockControls(DockSituation.Floating)).OfType<TabbedDocument>());

            return ds.ToArray();
        }

        /// <summary>
        /// Saves only the tabs that are marked modified and have an editor, then clears each tab's
        /// modified mark.
        /// </summary>
        private void SaveAllDocs()
        {
            var dcs = GetTabbedDocuments();
            // 更新被修改過的文件
            foreach (var dc in dcs)
            {
                if (!RainbowComponents.Functions.IsModifiedText(dc))
                    continue;
                
                // A tab with no editor is skipped and keeps its modified mark.
                var uc = GetEditFromTab(dc);
                if (object.ReferenceEquals(uc, null))
                    continue;

                uc.Save();
                // The mark is cleared only after Save returns, so a Save that throws leaves this
                // tab marked and stops the loop before the remaining tabs.
                RainbowComponents.Functions.ModifiedText(dc, false);
            }
        }

        /// <summary>
        /// Single-tab form of SaveAllDocs: a null tab, an unmodified tab or a tab without an editor
        /// leads to no action.
        /// </summary>
        private static void SaveDoc(DockControl dc)
        {
            if (object.ReferenceEquals(null, dc))
                return;

            if (!RainbowComponents.Functions.IsModifiedText(dc))
                return;
            
            var uc = GetEditFromTab(dc);
            if (object.ReferenceEquals(uc, null))
                return;

            uc.Save();
            RainbowComponents.Functions.ModifiedText(dc, false);
        }

        /// <summary>
        /// Calls Stop on the tab's editor whether or not the tab is modified; a null tab or a
        /// missing editor is ignored.
        /// </summary>
        private static void StopDoc(DockControl dc)
        {
            if (object.ReferenceEquals(null, dc))
                return;
                
            var uc = GetEditFromTab(dc);
            if (object.ReferenceEquals(uc, null))
                return;

            uc.Stop();
        }

        /// <summary>
        /// Unsaved edits are dropped: the modified mark is cleared without saving, then the editor
        /// is stopped, then the tab is closed, in that order for each tab.
        /// </summary>
        private void CloseAllDocs()
        {
            var dcs = GetTabbedDocuments();
            foreach (var dc in dcs)
            {
                RainbowComponents.Functions.ModifiedText(dc, false);
                StopDoc(dc);
                dc.Close();
            }
        }

        /// <summary>
        /// Finds the first tab whose Name equals the given name by ordinal, case-sensitive
        /// comparison and closes it the same way CloseAllDocs does. An unknown name does nothing.
        /// </summary>
        private void CloseDoc(string name)
        {
            var dcs = GetTabbedDocuments();
            var dc = dcs.FirstOrDefault(d => string.Equals(d.Name, name));
            if(object.ReferenceEquals(null, dc))
                return;

            RainbowComponents.Functions.ModifiedText(dc, false);
            StopDoc(dc);
            dc.Close();
        }

        private void UpdateAllLang()
        {
            var dcs = GetTabbedDocuments();
            // Lazy query from tab to editor with nulls dropped; it runs when the foreach below
            // enumerates it.
            var ucs = from dc in dcs
                      select GetEditFromTab(dc) into uc
                      where !object.ReferenceEquals(uc, null) 
                      select uc;
            foreach (var uc in ucs)
                uc.UpdateLang();
        }

        /// <summary>
        /// For each editor, SetEditProperties runs before UpdateEdit so the refresh sees the
        /// properties just applied.
        /// </summary>
        private void UpdateAllEdit()
        {
            var dcs = GetTabbedDocuments();
            var ucs = from dc in dcs
                      select GetEditFromTab(dc) into uc
                      where !object.ReferenceEquals(uc, null) 
                      select uc;
            
            foreach (var uc in ucs)
            {
                SetEditProperties(uc);
                uc.UpdateEdit();
            }
        }

        /// <summary>
        /// Rewrites the first row of each language CSV so that from column 2 onward it holds the
        /// _header values. The files are the project CSV, the DM and System CSVs under
        /// SystemDirectory, and the OEM CSV when OemDirectory is set.
        /// </summary>
        private void SetHeaderIntoFiles()
        {
            //For DraroniaLang.exe -util headline parameter
            var csvName = string.Format("{0}_Lang.csv", Path.GetFileNameWithoutExtension("HMI.mdb"));
            var csvPath = Path.Combine(_inputDir, csvName);
            var path = Path.Combine(SystemDirectory, "HMI", "HMI_DM_Lang.csv");
            // A missing optional file becomes an empty entry in the comma list and is filtered out
            // below. For example, with no OEM folder and neither system file present, the list is
            // "<input>\HMI_Lang.csv,," and splits into one real path and two skipped blanks.
            var dmCsvPath = File.Exists(path) ? path : string.Empty;
            path = Path.Combine(SystemDirectory, "HMI", "HMI_System_Lang.csv");
            var offCsvPath = File.Exists(path) ? path : string.Empty;
            if (string.IsNullOrEmpty(OemDirectory))
                csvPath = string.Format("{0},{1},{2}", csvPath, dmCsvPath, offCsvPath);
            else
            {
                path = Path.Combine(OemDirectory, "HMI", "HMI_SystemOEM_Lang.csv");
                var oemCsvPath = File.Exists(path) ? path : string.Empty;
                // With an OEM folder the OEM CSV sits between the DM and System CSVs, so the files
                // are processed in that order.
                csvPath = string.Format("{0},{1},{2},{3}", csvPath, dmCsvPath, oemCsvPath, offCsvPath);
            }
            
            //根據header.csv產生的header值，放入csv欄位表頭
            try
            {
                var csv = new EvveDex.Csv();
                // The project CSV is not checked for existence. If it is missing, ReadAllLines
                // throws, the catch logs the error, and no later file is processed.
                var arr = csvPath.Split(',');
                foreach (var item in arr.Where(cfile => !string.IsNullOrEmpty(cfile)))
                {
                    int c;
                    // Files are read and written back as UTF-16 (Encoding.Unicode).
                    var data = File.ReadAllLines(item, Encoding.Unicode);
                    var ss = data.Select(csv.ParseLine).ToList();
                    // Columns 0 and 1 keep their header text; _header values overwrite or extend
                    // the row from column 2. For example, with three header values and a
                    // four-column first row, columns 2 and 3 are overwritten, one column is
                    // appended, and c ends at 5.
                    c = 2;
                    // An empty file has no row 0, so this throws and the catch stops the whole
                    // run.
                    var list = ss[0];
                    foreach (var s in _header)
                    {
                        if (c < list.Count)
                            list[c] = s;
                        else
                            list.Add(s);
                        c++;
                    }
                    // Any row longer than c is cut back to c columns, so data rows match the new
                    // header width; shorter rows are not padded.
                    foreach (var row in ss.Where(r => r.Count > c))
                    {
                        row.RemoveRange(c, row.Count - c);
                    }
                    var newData = ss.Select(csv.BuildLine);
                    File.WriteAllLines(item, newData, Encoding.Unicode);
                }
            }
            catch (Exception ex)
            {
                // A failure in any file ends processing of all remaining files; only the message
                // is logged, with the control's Text as the source.
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Rebuilds lvFile in a fixed order: HMI, HMI_WP, snippet databases, the application
        /// database, then the OEM, System and DM targets. The project entries are added only when
        /// their file exists and get a bold name. The OEM, System and DM entries are added whenever
        /// their folder setting is non-empty, even if the database is missing, and use the normal
        /// font.
        /// </summary>
        private void FillFile()
        {
            lvFile.Items.Clear();
            var mdbPath = Path.Combine(_inputDir, "HMI.mdb");
            if (File.Exists(mdbPath))
            {
                var name = Path.GetFileNameWithoutExtension("HMI.mdb");
                // UseItemStyleForSubItems must be false, or the per-subitem bold font set below
                // would be ignored.
                var lvi = new ListViewItem(name){UseItemStyleForSubItems = false};
                var csvName = Path.GetFileNameWithoutExtension(mdbPath);
                csvName = string.Format("{0}_Lang.csv", csvName);
                csvName = Path.Combine(_inputDir, csvName);
                var t = EvveDex.Functions.GetFileTime(mdbPath);
                // The file-time string becomes the second subitem, the one ValidateFiles later
                // updates through colTime.Index.
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, t));
                lvi.SubItems[colName.Index].Font = new Font(lvi.Font, FontStyle.Bold);
                // The tag pairs the database path with its language CSV as "mdb,csv";
                // ValidateFiles keeps only the part before the comma.
                lvi.Tag = string.Format("{0},{1}", mdbPath, csvName);
                lvFile.Items.Add(lvi);
            }
            var mdbWpPath = Path.Combine(_inputDir, "HMI_WP.mdb");
            if (File.Exists(mdbWpPath))
            {
                var name = Path.GetFileNameWithoutExtension("HMI_WP.mdb");
                var lvi = new ListViewItem(name){UseItemStyleForSubItems = false};
                var csvName = Path.GetFileNameWithoutExtension(mdbWpPath);
                csvName = string.Format("{0}_Lang.csv", csvName);
                csvName = Path.Combine(_inputDir, csvName);
                var t = EvveDex.Functions.GetFileTime(mdbWpPath);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, t));
                lvi.SubItems[colName.Index].Font = new Font(lvi.Font, FontStyle.Bold);
                lvi.Tag = string.Format("{0},{1}", mdbWpPath, csvName);
                lvFile.Items.Add(lvi);
            }
            if (UseSnippet && Directory.Exists(SnippetRootDirectory))
            {
                var rootdi = new DirectoryInfo(SnippetRootDirectory);
                // Searches every subfolder of the snippet root for files named
                // SnippetDatabaseFile.
                var fis = rootdi.EnumerateFiles(SnippetDatabaseFile, SearchOption.AllDirectories);
                var rootUri = new Uri(SnippetRootDirectory);
                foreach (var fi in fis)
                {
                    // A database folder sitting at a drive root has no parent, so GetDirectoryName
                    // returns null and that file is skipped.
                    var parentDir = Path.GetDirectoryName(fi.DirectoryName);
                    if (object.ReferenceEquals(null, parentDir))
                        continue;

                    var uri = new Uri(parentDir);
                    // The label is the database folder's name plus its parent's path relative to
                    // the root. For example, root "C:\Snip\" with a file in "C:\Snip\Group\Lib"
                    // gives parent "C:\Snip\Group", relative "Group", and the label "Lib (Group)".
                    // UnescapeDataString turns escapes such as %20 back into spaces.
                    var relativeUri = rootUri.MakeRelativeUri(uri);
                    var prefix = Uri.UnescapeDataString(relativeUri.ToString());
                    // ChangeExtension with null strips any trailing extension-like part from the
                    // relative path, just as GetFileNameWithoutExtension does for the folder name.
                    prefix = Path.ChangeExtension(prefix, null);
                    var name = string.Format("{0} ({1})", Path.GetFileNameWithoutExtension(fi.DirectoryName), prefix);
                    var lvi = new ListViewItem(name){UseItemStyleForSubItems = false};
                    var t = EvveDex.Functions.GetFileTime(fi.FullName);
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, t));
                    lvi.SubItems[colName.Index].Font = new Font(lvi.Font, FontStyle.Bold);
                    // Snippet and application-database tags hold a single path with no comma,
                    // which ValidateFiles reads unchanged.
                    lvi.Tag = fi.FullName;
                    lvFile.Items.Add(lvi);
                }
            }
            var appdbStr = Path.Combine(_inputDir, ApplicationDatabaseFile);
            if (File.Exists(appdbStr))
            {
                var name = Path.GetFileNameWithoutExtension(ApplicationDatabaseFile);
                var lvi = new ListViewItem(name){UseItemStyleForSubItems = false};
                var t = EvveDex.Functions.GetFileTime(appdbStr);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, t));
                lvi.SubItems[colName.Index].Font = new Font(lvi.Font, FontStyle.Bold);
                lvi.Tag = appdbStr;
                lvFile.Items.Add(lvi);
            }
            
            #region OEM target
            // The OEM database lives under OemDirectory\HMI, with its language CSV next to it.
            if (!string.IsNullOrEmpty(OemDirectory))
            {
                var path = Path.Combine(OemDirectory, "HMI");
                var name = Path.GetFileNameWithoutExtension("HMI_SystemOEM.mdb");
                var lvi = new ListViewItem(name);
                var mdbP = Path.Combine(path, "HMI_SystemOEM.mdb");
                var csvName = Path.GetFileNameWithoutExtension(mdbP);
                csvName = string.Format("{0}_Lang.csv", csvName);
                csvName = Path.Combine(path, csvName);
                var t = EvveDex.Functions.GetFileTime(mdbP);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, t));
                lvi.Tag = string.Format("{0},{1}", mdbP, csvName);
                lvFile.Items.Add(lvi);
            }
            #endregion

            // The System and DM databases share the SystemDirectory\HMI folder and reuse the same
            // locals.
            var sDir = SystemDirectory;
            if (!string.IsNullOrEmpty(sDir))
            {
                #region System target
                var path = Path.Combine(sDir, "HMI");
                var name = Path.GetFileNameWithoutExtension("HMI_System.mdb");
                var lvi = new ListViewItem(name);
                var mdbP = Path.Combine(path, "HMI_System.mdb");
                var csvName = Path.GetFileNameWithoutExtension(mdbP);
                csvName = string.Format("{0}_Lang.csv", csvName);
                csvName = Path.Combine(path, csvName);
                var t = EvveDex.Functions.GetFileTime(mdbP);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, t));
                lvi.Tag = string.Format("{0},{1}", mdbP, csvName);
                lvFile.Items.Add(lvi);
                #endregion

                #region DM target
                name = Path.GetFileNameWithoutExtension("HMI_DM.mdb");
                lvi = new ListViewItem(name);
                mdbP = Path.Combine(path, "HMI_DM.mdb");
                csvName = Path.GetFileNameWithoutExtension(mdbP);
                csvName = string.Format("{0}_Lang.csv", csvName);
                csvName = Path.Combine(path, csvName);
                t = EvveDex.Functions.GetFileTime(mdbP);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, t));
                lvi.Tag = string.Format("{0},{1}", mdbP, csvName);
                lvFile.Items.Add(lvi);
                #endregion
            }
        }

        /// <summary>
        /// Refreshes only the time column of each item from its database file's current time; items
        /// whose Tag is not a string are left alone.
        /// </summary>
        private void ValidateFiles()
        {
            var n =lvFile.Items.Count;
            for (int i = 0; i < n; i++)
            {
                var lvi = lvFile.Items[i];
                var filepath = lvi.Tag as string;
                if (filepath !=null)
                {
                    // For an "mdb,csv" tag, element 0 is the database path; a single-path tag
                    // comes back whole.
                    filepath = filepath.Split(',')[0];
                    var t = EvveDex.Functions.GetFileTime(filepath);
                    lvFile.Items[i].SubItems[colTime.Index].Text = t;
                }
            }
        }

        /// <summary>
        /// Reads the version lists from Version.xml. If the file is missing, the method returns
        /// before clearing the combo boxes, so their earlier items remain.
        /// </summary>
        private void EvalVersion()
        {
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            var pathProjTemp = Path.Combine(ProjectInfo.TemplateDirectory, "Version.xml");
            if (!File.Exists(pathProjTemp))
            {
                return;
            }
            doc.Load(pathProjTemp);
            cbVersion.Items.Clear();
            cbVersionWeb.Items.Clear();

            var root = doc.DocumentElement;
            if (object.ReferenceEquals(null, root))
                return;
            // Only a direct child named HMI of the root element is used.
            var node = root.SelectSingleNode("HMI") as XmlElement;
            if (!object.ReferenceEquals(null, node))
            {
                var items = node.GetElementsByTagName("target");
                XmlElement ele = null;
                XmlElement def = null;
                // Each pass sets ele and resets it to null unless the id matches Target, so after
                // the loop ele is either the match or null. def holds the last id-0 target seen
                // before any break. For example, with ids 0, 3 and 5 and Target 5, ele is target
                // 5; with Target 7, ele ends null and falls back to target 0.
                foreach (var x in items.Cast<XmlElement>())
                {
                    ele = x;
                    var val = ele.Attributes["id"].Value;
                    // A target whose id is not numeric makes Convert.ToInt32 throw, and the
                    // exception leaves the method.
                    var tid = Convert.ToInt32(val);
                    if (tid == 0)
                    {
                        def = ele;
                    }
                    if (tid == Target)
                        break;
                    ele = null;
                }
                if (object.ReferenceEquals(null, ele))
                    ele = def;
                if (!object.ReferenceEquals(null, ele))
                {
                    var verItems = ele.GetElementsByTagName("version");
                    foreach (var x in verItems.Cast<XmlElement>())
                    {
                        //取得標籤中的name屬性
                        var name = x.Attributes["name"].Value;
                        var id = Convert.ToInt32(x.Attributes["id"].Value);

                        //放入ComboBox做選擇
                        var lItem = new EvveDex.ListItem(id, name);
                        cbVersion.Items.Add(lItem);
                    }
                    //兩種方式：indexOf或count -1
                    var ix = cbVersion.Items.IndexOf(new EvveDex.ListItem(Version));
                    if (ix < 0)
                        ix = cbVersion.Items.Count - 1;
                    cbVersion.SelectedIndex = ix;
                }
            }
            
            
            // Web versions are not split by target; every version under HMI4WEB is listed.
            var node2 = root.SelectSingleNode("HMI4WEB") as XmlElement;
            if (!object.ReferenceEquals(null, node2))
            {
                //取得節點
                var verItems = node2.GetElementsByTagName("version");
                //將值取出
                foreach (var verNode in verItems.Cast<XmlElement>())
                {
                    var name = verNode.Attributes["name"].Value;
                    var id = Convert.ToInt32(verNode.Attributes["id"].Value);
                    var item = new EvveDex.ListItem(id, name);
                    cbVersionWeb.Items.Add(item);
                }
                //兩種方式：indexOf或count -1
                var ix = cbVersionWeb.Items.IndexOf(new EvveDex.ListItem(VersionWeb));
                if (ix < 0)
                    ix = cbVersionWeb.Items.Count - 1;
                cbVersionWeb.SelectedIndex = ix;
            }
        }

        /// <summary>
        /// The font size, language and trend controls are shown only while VersionWeb is 10 or
        /// lower. Suspending layout lets the five visibility changes lay out once.
        /// </summary>
        private void EvalWebVersion()
        {
            tableVersionHMI.SuspendLayout();
            var vbool = VersionWeb <= 10;
            lblFontSize.Visible = vbool;
            tbFontSize.Visible = vbool;
            lblLang.Visible = vbool;
            cbxLang.Visible = vbool;
            chkTrend.Visible = vbool;
            tableVersionHMI.ResumeLayout();
        }

        /// <summary>
        /// Fills both charset combo boxes from the same Version.xml entries. The lookup covers
        /// charset elements under every HMI element at any depth, not only direct children of the
        /// root.
        /// </summary>
        private void EvalCharsets()
        {
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            string f = Path.Combine(ProjectInfo.TemplateDirectory, "Version.xml");
            if (!File.Exists(f))
            {
                return;
            }

            doc.Load(f);
            cbLatinCharSet.Items.Clear();
            cbUnicodeCharSet.Items.Clear();

            var root = doc.DocumentElement;
            if (object.ReferenceEquals(null, root))
                return;

            var elmnts = root.GetElementsByTagName("HMI");
            foreach (XmlElement top in elmnts.Cast<XmlElement>())
            {
                var items = top.GetElementsByTagName("charset");
                foreach (XmlElement node in items.Cast<XmlElement>())
                {
                    var name = node.Attributes["name"].Value;
                    var id = Convert.ToInt32(node.Attributes["id"].Value);
                    var item = new EvveDex.ListItem(id, name);
                    cbLatinCharSet.Items.Add(item);

                    // A separate ListItem is created for the second combo box, so the two lists
                    // hold distinct objects with equal ids and names.
                    var item2 = new EvveDex.ListItem(id, name);
                    cbUnicodeCharSet.Items.Add(item2);
                }
            }
            var ix = cbLatinCharSet.Items.IndexOf(new EvveDex.ListItem(LatinCharset));
            // When the saved charset is not found, index 1 is selected; with fewer than two
            // entries this assignment throws.
            if (ix < 0)
                ix = 1;
            cbLatinCharSet.SelectedIndex = ix;

            ix = cbLatinCharSet.Items.IndexOf(new EvveDex.ListItem(UnicodeCharset));
            if (ix < 0)
                ix = 1;
            cbUnicodeCharSet.SelectedIndex = ix;
        }

        /// <summary>
        /// The web settings page is enabled only when an OEM folder is set. This is applied before
        /// the file check, so it holds even when no web config file exists.
        /// </summary>
        private void LoadWebConfig()
        {
            dwWeb.Enabled = !string.IsNullOrEmpty(OemDirectory);
            var filepath = Path.Combine(_inputDir, WebConfigFile);
            if (!File.Exists(filepath))
                return;
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filepath);
            var roots = doc.DocumentElement;
            if (object.ReferenceEquals(null, roots))
                return;

            // Walks only the root's direct children and matches each by element name; unknown
            // names, and comment or text nodes, fall through the switch unchanged.
            for (var node = roots.FirstChild; !object.ReferenceEquals(null, node); node = node.NextSibling)
            {
                var value = node.InnerText.Trim();
                switch (node.Name)
                {
                    case "title":
                        tbTitle.Text = value;
                        break;
                    case "companypic":
                        tbPicture.Text = value;
                        break;
                    case "bkcolor":
                        // FromHtml accepts the "#RRGGBB" or named-color text that
                        // ColorTranslator.ToHtml writes in SaveWebConfig.
                        btnBgColor.BackColor = ColorTranslator.FromHtml(value);
                        break;
                    case "fontsize":
                        // SaveWebConfig stores the size with a "px" suffix; here the value goes
                        // through ConvertString.ToInt32 and is shown as a plain invariant-culture
                        // number.
                        tbFontSize.Text = EvveDex.ConvertString.ToInt32(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "companyname":
                        tbCompanyName.Text = value;
                        break;
                    case "companyurl":
                        tbCompanyUrl.Text = value;
                        break;
                    case "legaltext1":
                        tbLegalText1.Text = value;
                        break;
                    case "legalurl1":
                        tbLegalUrl1.Text = value;
                        break;
                    case "legaltext2":
                        tbLegalText2.Text = value;
                        break;
                    case "legalurl2":
                        tbLegalUrl2.Text = value;
                        break;
                    case "legaltext3":
                        tbLegalText3.Text = value;
                        break;
                    case "legalurl3":
                        tbLegalUrl3.Text = value;
                        break;
                    case "legaltext4":
                        tbLegalText4.Text = value;
                        break;
                    case "legalurl4":
                        tbLegalUrl4.Text = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes every web field, trimmed, under an HMI root, overwriting WebConfigFile in
        /// _inputDir. The element names must stay in line with the switch in LoadWebConfig for
        /// values to load back.
        /// </summary>
        private void SaveWebConfig()
        {
            var doc = new XmlDocument();
            // An empty standalone argument leaves the standalone attribute out of the declaration.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));

            var node = doc.AppendChild(doc.CreateElement("HMI"));
            node.AppendChild(doc.CreateElement("title")).InnerText = tbTitle.Text.Trim();
            node.AppendChild(doc.CreateElement("companypic")).InnerText = tbPicture.Text.Trim();
            // ToHtml writes a color name for known colors and "#RRGGBB" otherwise; both forms are
            // read back by FromHtml.
            node.AppendChild(doc.CreateElement("bkcolor")).InnerText = ColorTranslator.ToHtml(btnBgColor.BackColor);
            node.AppendChild(doc.CreateElement("fontsize")).InnerText = tbFontSize.Text.Trim() + "px";
            node.AppendChild(doc.CreateElement("companyname")).InnerText = tbCompanyName.Text.Trim();
            node.AppendChild(doc.CreateElement("companyurl")).InnerText = tbCompanyUrl.Text.Trim();
            node.AppendChild(doc.CreateElement("legaltext1")).InnerText = tbLegalText1.Text.Trim();
            node.AppendChild(doc.CreateElement("legalurl1")).InnerText = tbLegalUrl1.Text.Trim();
            node.AppendChild(doc.CreateElement("legaltext2")).InnerText = tbLegalText2.Text.Trim();
            node.AppendChild(doc.CreateElement("legalurl2")).InnerText = tbLegalUrl2.Text.Trim();
            node.AppendChild(doc.CreateElement("legaltext3")).InnerText = tbLegalText3.Text.Trim();
            node.AppendChild(doc.CreateElement("legalurl3")).InnerText = tbLegalUrl3.Text.Trim();
            node.AppendChild(doc.CreateElement("legaltext4")).InnerText = tbLegalText4.Text.Trim();
            node.AppendChild(doc.CreateElement("legalurl4")).InnerText = tbLegalUrl4.Text.Trim();

            var filepath = Path.Combine(_inputDir, WebConfigFile);
            doc.Save(filepath);
        }

        /// <summary>
        /// Loads the import settings from HMI_WP.xml by matching child element names. The root
        /// element's name is not checked, so the Import root written by SaveImportConfig loads
        /// back.
        /// </summary>
        private void LoadImportConfig()
        {
            var filepath = Path.Combine(_inputDir, "HMI_WP.xml");
            if (!File.Exists(filepath))
                return;

            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filepath);
            var root = doc.DocumentElement;
            if (object.ReferenceEquals(null, root))
                return;
            for (var node = root.FirstChild; !object.ReferenceEquals(null, node); node = node.NextSibling)
            {
                var value = node.InnerText.Trim();
                switch (node.Name)
                {
                    case "TextInput":
                        tbTextInput.Text = value;
                        break;
                    case "MaxPage":
                        tbMaxPage.Text = value;
                        break;
                    case "TextLength":
                        tbText.Text = value;
                        break;
                    case "Spaces":
                        tbTextSpaces.Text = value;
                        break;
                    case "ValueLength":
                        tbValLen.Text = value;
                        break;
                    case "UseEngUnit":
                        // Any value that converts to a number above zero checks the box, which
                        // covers the "1" written by SaveImportConfig.
                        cbValUseEngUnit.Checked = EvveDex.ConvertString.ToInt32(value) > 0;
                        break;
                    case "EngSpaces":
                        tbValSpaces.Text = value;
                        break;
                    case "UseEngUnitLength":
                        cbValUnitLen.Checked = EvveDex.ConvertString.ToInt32(value) > 0;
                        break;
                    case "EngUnitLength":
                        tbValUnitLen.Text = value;
                        break;
                    case "EnableEnum":
                        tbEnableEnum.Text = value;
                        break;
                    case "BACnetTimeFormat":
                        tbBnTimeFmt.Text = value;
                        break;
                    case "BACnetDateFormat":
                        tbBnDateFmt.Text = value;
                        break;
                    case "BACnetWeekOfMonth":
                        tbWNDayWOM.Text = value;
                        break;
                    case "BACnetDayOfWeek":
                        tbWNDayDOW.Text = value;
                        break;
                    case "BACnetMonthOfYear":
                        tbWNDayMOY.Text = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the import fields, trimmed, under an Import root in HMI_WP.xml, overwriting the
        /// file. Checkboxes are stored as "1" or "0" to fit the &gt; 0 test in LoadImportConfig.
        /// </summary>
        private void SaveImportConfig()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));

            var node = doc.AppendChild(doc.CreateElement("Import"));
            node.AppendChild(doc.CreateElement("TextInput")).InnerText = tbTextInput.Text.Trim();
            node.AppendChild(doc.CreateElement("MaxPage")).InnerText = tbMaxPage.Text.Trim();
            node.AppendChild(doc.CreateElement("TextLength")).InnerText = tbText.Text.Trim();
            node.AppendChild(doc.CreateElement("Spaces")).InnerText = tbTextSpaces.Text.Trim();
            node.AppendChild(doc.CreateElement("ValueLength")).InnerText = tbValLen.Text.Trim();
            node.AppendChild(doc.CreateElement("UseEngUnit")).InnerText = cbValUseEngUnit.Checked ? "1" : "0";
            node.AppendChild(doc.CreateElement("EngSpaces")).InnerText = tbValSpaces.Text.Trim();
            node.AppendChild(doc.CreateElement("UseEngUnitLength")).InnerText = cbValUnitLen.Checked ? "1" : "0";
            node.AppendChild(doc.CreateElement("EngUnitLength")).InnerText = tbValUnitLen.Text.Trim();

            node.AppendChild(doc.CreateElement("EnableEnum")).InnerText = tbEnableEnum.Text.Trim(); 

            node.AppendChild(doc.CreateElement("BACnetTimeFormat")).InnerText = tbBnTimeFmt.Text.Trim(); 
            node.AppendChild(doc.CreateElement("BACnetDateFormat")).InnerText = tbBnDateFmt.Text.Trim(); 
            node.AppendChild(doc.CreateElement("BACnetWeekOfMonth")).InnerText = tbWNDayWOM.Text.Trim(); 
            node.AppendChild(doc.CreateElement("BACnetDayOfWeek")).InnerText = tbWNDayDOW.Text.Trim(); 
            node.AppendChild(doc.CreateElement("BACnetMonthOfYear")).InnerText = tbWNDayMOY.Text.Trim();
            
            var filepath = Path.Combine(_inputDir, "HMI_WP.xml");
            doc.Save(filepath);
        }
    }
}
