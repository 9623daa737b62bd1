/*
 * Manages the mapping files listed in lvFiles and the editors that show them. It saves, closes and
 * deletes those files, opens them in tabbed MappingEditControl editors, reads and writes the
 * virtual member and object lists in VirtObj.xml, and builds the combined mapping outputs. Checked
 * rows in lvFiles drive both saving and output creation. Each row's Tag holds a ConfigurationInfo
 * whose ConfigType picks the file layout and which helper control or database is used. Editor tabs
 * are found again either by their Tag, which holds the file path, or by the file path on their
 * child control. _inputDir, _header and the lvMem list are shared by most methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using RainbowComponents;
using EvveDex;
using static EvveDex.ObjectId;
using QuanoZa.Properties;
using EVVEDEXMANAGERSRVLib;
using TD.SandDock;
using FileInfo = System.IO.FileInfo;

namespace QuanoZa
{
    public sealed partial class MappingControl : UserControl, IUndoable, IModifiable
    {
        #region Methods

        /// <summary>
        /// Returns true only if every open tab saved. The tabs are saved in order by the
        /// FirstOrDefault predicate, so the first tab that fails to save stops the later tabs from
        /// being saved. The checked CCM files are still saved afterwards, and their outcome does
        /// not change the return value.
        /// </summary>
        private bool SaveAllDocs()
        {
            TD.SandDock.DockControl dockItem = GetTabbedDocuments().FirstOrDefault(t => !SaveDoc(t));
            bool ret = ReferenceEquals(dockItem, null);
            // Each checked row is saved through a short-lived helper control of its type: built,
            // started, saved, stopped and disposed. Configuration and member rows match no case
            // here and are left untouched.
            foreach (var item in lvFiles.Items.Cast<ListViewItem>().Where(i => i.Checked))
            {
                var file = item.SubItems[colFileConf.Index].Text;
                var loctype = GetLocationType(item);
                var path = GetPathFromLocation(loctype, file);
                var configInfo = item.Tag as ConfigurationInfo;
                // A row without a ConfigurationInfo counts as MappingNone with database id 0, so
                // no case below is taken for it.
                var configType = ReferenceEquals(configInfo, null) ? ConfigurationType.MappingNone : configInfo.ConfigType;
                var dbId = ReferenceEquals(configInfo, null) ? 0 : configInfo.DatabaseId;

                switch (configType)
                {
                    case ConfigurationType.MappingFileP2P:
                        using (var ctrl = new CcmLteControl
                        {
                            Text = "CCMLTE",
                            MappingFile = path,
                            ProjectDirectory = Path.GetDirectoryName(_inputDir),
                            ProjectPathOem = OemDirectory,
                            ObjectTypeDescription = ObjectTypeDescription,
                            ObjectInstanceDataDefault = ObjectInstanceDataDefault,
                            LanguageObjectFiles = LanguageObjectFiles,
                            LanguageMemberFiles = LanguageMemberFiles,
                            GlobalTextFiles = GlobalTextFiles,
                            Language = Language
                        })
                        {
                            ctrl.Start();
                            ctrl.Save();
                            ctrl.Stop();
                        }
                        break;
                    case ConfigurationType.MappingFileModbus:
                        using (var ctrl = new CcmModbusControl
                        {
                            Text = "CCMModbus",
                            MappingFile = path,
                            ObjectInstanceDataDefault = ObjectInstanceDataDefault,
                            ProjectDirectory = Path.GetDirectoryName(_inputDir),
                            ProjectPathOem = OemDirectory,
                            DatabaseId = dbId
                        })
                        {
                            ctrl.Start();
                            ctrl.Save();
                            ctrl.Stop();
                        }
                        break;
                    case ConfigurationType.MappingSnippet:
                        using (var ctrl = new CcmSnippetControl
                        {
                            Text = "CCMSnippet",
                            MappingFile = path,
                            ProjectDirectory = Path.GetDirectoryName(_inputDir),
                            DatabaseId = dbId
                        })
                        {
                            ctrl.Start();
                            ctrl.Save();
                            ctrl.Stop();
                        }
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Closes the first tab whose child control points at langFile and returns that result. For
        /// the CCM controls, Stop runs only when Close returned true, because &amp;&amp;
        /// short-circuits. When no tab shows the file, the method returns true, so callers can
        /// treat "nothing open" as closed.
        /// </summary>
        private bool CloseDoc(string langFile)
        {
            var docs = GetTabbedDocuments();
            foreach (var doc in docs)
            {
                foreach (var control in doc.Controls.Cast<Control>())
                {
                    var mappingCtrl = control as MappingEditControl;
                    if (!ReferenceEquals(mappingCtrl, null) && mappingCtrl.LangFile == langFile)
                    {
                        return doc.Close();
                    }
                    var ccmCtrl = control as CcmLteControl;
                    if (!ReferenceEquals(ccmCtrl, null) && ccmCtrl.MappingFile == langFile)
                    {
                        return doc.Close() && ccmCtrl.Stop();
                    }
                    var digiCtrl = control as CcmModbusControl;
                    if (!ReferenceEquals(digiCtrl, null) && digiCtrl.MappingFile == langFile)
                    {
                        return doc.Close() && digiCtrl.Stop();
                    }
                    var triCtrl = control as CcmSnippetControl;
                    if (!ReferenceEquals(triCtrl, null) && triCtrl.MappingFile == langFile)
                    {
                        return doc.Close() && triCtrl.Stop();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An empty file column means no file is attached to the row, so there is nothing to close
        /// and the method reports success. Otherwise the row's location is resolved to a full path
        /// and matched against the open tabs.
        /// </summary>
        private bool CloseDoc(ListViewItem item)
        {
            string file = item.SubItems[colFileConf.Index].Text;
            if (string.IsNullOrEmpty(file))
            {
                return true;
            }
            LocationType loctype = GetLocationType(item);
            string path = GetPathFromLocation(loctype, file);
            return CloseDoc(path);
        }

        private void CloseAllDocs()
        {
            var docs = GetTabbedDocuments();
            foreach (var doc in docs)
            {
                // The tab's modified marker is cleared before the tab is closed.
                RainbowComponents.Functions.ModifiedText(doc, false);
                CloseDoc(doc);
                doc.Close();
            }
        }

        /// <summary>
        /// Deletes a row's files from disk, and for Modbus and snippet rows also their database
        /// records. The row itself is not removed from the list. File.Delete does not throw when a
        /// file is absent, so partly deleted sets can be run again.
        /// </summary>
        private void DeleteFiles(ListViewItem item)
        {
            string file = item.SubItems[colFileConf.Index].Text;
            // loctype is read before the empty check but is only used by the configuration and
            // member case.
            LocationType loctype = GetLocationType(item);

            if (string.IsNullOrEmpty(file))
            {
                return;
            }

            var configInfo = item.Tag as ConfigurationInfo;
            var configType = ReferenceEquals(configInfo, null) ? ConfigurationType.MappingNone : configInfo.ConfigType;
            var dbId = ReferenceEquals(configInfo, null) ? 0 : configInfo.DatabaseId;

            switch (configType)
            {
                case ConfigurationType.MappingConfiguration:
                case ConfigurationType.MappingMember:
                    // Configuration and member files live in the directory of their location
                    // (project, OEM or system), as a .csv plus a header file with the same base
                    // name.
                    var dir = GetPathFromLocation(loctype, null);
                    var str = Path.Combine(dir, file + ".csv");
                    var map = Path.Combine(dir, file + HeaderFileExtension);
                    File.Delete(str);
                    File.Delete(map);
                    break;
                case ConfigurationType.MappingFileP2P:
                    File.Delete(Path.Combine(_inputDir, file + ".csv"));
                    File.Delete(Path.Combine(_inputDir, file + HeaderFileExtension));
                    // CCMLTE.sdf has a fixed name rather than one based on the file, so it is
                    // removed together with any P2P mapping.
                    File.Delete(Path.Combine(_inputDir, "CCMLTE.sdf"));
                    break;
                case ConfigurationType.MappingFileModbus:
                    using (var db = OpenModbusDb())
                    {
                        // Datapoints that belong to the mapping are deleted first, then the
                        // mapping row itself, so no datapoint is left pointing at a removed
                        // mapping.
                        var datapoints = CcmModbusData.Datapoint.GetAllByIdMapping(db, dbId);
                        foreach (var datapoint in datapoints)
                        {
                            CcmModbusData.Datapoint.Delete(db, datapoint.Id);
                        }
                        CcmModbusData.Mapping.Delete(db, dbId);
                    }
                    File.Delete(Path.Combine(_inputDir, file + ".csv"));
                    File.Delete(Path.Combine(_inputDir, file + HeaderFileExtension));
                    File.Delete(Path.Combine(_inputDir, file + ".xml"));
                    break;
                case ConfigurationType.MappingSnippet:
                    using (var db = OpenSnippetDb())
                    {
                        // Deletion runs from the leaves up: tokens of each line, then the line,
                        // then the mapping row.
                        var snippetlines = CcmSnippetData.Snippetline.GetAllByIdMapping(db, dbId);
                        foreach (var snippetline in snippetlines)
                        {
                            var snippettokens = CcmSnippetData.Snippettoken.GetAllByIdSnippetline(db, snippetline.Id);
                            foreach (var snippettoken in snippettokens)
                            {
                                CcmSnippetData.Snippettoken.Delete(db, snippettoken.Id);
                            }
                            CcmSnippetData.Snippetline.Delete(db, snippetline.Id);
                        }
                        CcmSnippetData.Mapping.Delete(db, dbId);
                    }
                    File.Delete(Path.Combine(_inputDir, file + ".csv"));
                    File.Delete(Path.Combine(_inputDir, file + HeaderFileExtension));
                    break;
            }
        }

        /// <summary>
        /// Pushes the current language header (_header) into every open editor and reloads its
        /// file, so the columns match the new languages. The reload happens whether or not the
        /// editor holds unsaved edits.
        /// </summary>
        private void UpdateHeader()
        {
            var docs = GetTabbedDocuments();
            foreach (var doc in docs)
            {
                foreach (var control in doc.Controls.Cast<Control>())
                {
                    var mappingCtrl = control as MappingEditControl;
                    if (!ReferenceEquals(mappingCtrl, null))
                    {
                        mappingCtrl.Languages = _header;
                        mappingCtrl.UpdateHeader();
                        mappingCtrl.LoadFile();
                    }
                }
            }
        }

        /// <summary>
        /// Refills the member file combo with MemLang*.csv files from three places in this order:
        /// the project input directory, the OEM Mapping folder and the system Mapping folder. Each
        /// non-empty group is preceded by a plain string header such as "---- Project ----". Those
        /// headers are not ListItem objects, so code that reads the selection must handle
        /// non-ListItem entries.
        /// </summary>
        private void FillMemFiles()
        {
            cbxMemFiles.Items.Clear();
            var filter = string.Format("MemLang{0}.csv", "*");
            if (!string.IsNullOrEmpty(_inputDir))
            {
                string[] files = Directory.GetFiles(_inputDir, filter, SearchOption.TopDirectoryOnly);
                if (files.Length > 0)
                {
                    cbxMemFiles.Items.Add(string.Format("---- {0} ----", LocationType.Project));
                    foreach (string file in files)
                    {
                        var text = ProjectInfo.TrimMemFile(file);
                        cbxMemFiles.Items.Add(new ListItem(file, text, LocationType.Project));
                    }
                }
            }
            // The OEM folder is checked for existence first. The system folder below only needs
            // SystemDirectory to be non-empty.
            if (!string.IsNullOrEmpty(OemDirectory) && Directory.Exists(Path.Combine(OemDirectory, "Mapping")))
            {
                string[] files = Directory.GetFiles(Path.Combine(OemDirectory, "Mapping"), filter, SearchOption.TopDirectoryOnly);
                if (files.Length > 0)
                {
                    cbxMemFiles.Items.Add(string.Format("---- {0} ----", LocationType.Oem));
                    foreach (string file in files)
                    {
                        var text = ProjectInfo.TrimMemFile(file);
                        cbxMemFiles.Items.Add(new ListItem(file, text, LocationType.Oem));
                    }
                }
            }
            if (!string.IsNullOrEmpty(SystemDirectory))
            {
                string[] files = Directory.GetFiles(Path.Combine(SystemDirectory, "Mapping"), filter, SearchOption.TopDirectoryOnly);
                if (files.Length > 0)
                {
                    cbxMemFiles.Items.Add(string.Format("---- {0} ----", LocationType.System));
                    foreach (string file in files)
                    {
                        var text = ProjectInfo.TrimMemFile(file);
                        cbxMemFiles.Items.Add(new ListItem(file, text, LocationType.System));
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the entry with the combo's IndexOf, using a ListItem built from the path alone.
        /// When nothing matches, the current selection is kept.
        /// </summary>
        private void SelectMemFile(string file)
        {
            int index = cbxMemFiles.Items.IndexOf(new ListItem(file));
            if (index >= 0)
            {
                cbxMemFiles.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Rebuilds lvMem and lvObj from the project VirtObj.xml, or from the template copy when
        /// the project has none. Errors are logged, not thrown, so the lists may be left partly
        /// filled. If any member lacks a "doc" attribute, the file is written back at once through
        /// SaveVirtualMembers, which adds the attribute for every member. The next load then finds
        /// none missing.
        /// </summary>
        private void LoadVirtual()
        {
            lvMem.Items.Clear();
            lvObj.Items.Clear();

            var inputFile = Path.Combine(_inputDir, "VirtObj.xml");
            var defaultFile = Path.Combine(ProjectInfo.TemplateDirectory, "VirtObj.xml");
            try
            {
                var xmlDoc = new XmlDocument();
                // A null XmlResolver stops the document from fetching external resources such as
                // DTDs while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(File.Exists(inputFile) ? inputFile : defaultFile);
                var profibusCoreData = xmlDoc.DocumentElement;
                if (profibusCoreData != null)
                {
                    var memListNodes = profibusCoreData.GetElementsByTagName("memlist");
                    // XmlNodeList's indexer returns null when the list is empty, so a file without
                    // a memlist simply skips the member part.
                    var memListNode = memListNodes[0] as XmlElement;
                    if (!ReferenceEquals(memListNode, null))
                    {
                        _virtualMemberList.Clear();
                        var memberNodes = memListNode.GetElementsByTagName("member");
                        foreach (var memberNode in memberNodes.Cast<XmlElement>())
                        {
                            string memId = memberNode.Attributes["id"].Value;
                            string memName = memberNode.Attributes["name"].Value;
                            if (!string.IsNullOrEmpty(memId) && !string.IsNullOrEmpty(memName))
                            {
                                // A member without a "doc" attribute counts as documented.
                                // Example: doc="0" gives false, doc="1" gives true, and a missing
                                // attribute gives true and marks the file for rewriting.
                                bool isDocumented = true;
                                var isUsedAtt = memberNode.Attributes["doc"];
                                if (ReferenceEquals(isUsedAtt, null))
                                {
                                    _modifiedMembers = true;
                                }
                                else
                                {
                                    isDocumented = ConvertString.ToInt32(isUsedAtt.Value) != 0;
                                }
                                // The documented flag is kept as a bool in the item's Tag so
                                // SaveVirtualMembers can write it back.
                                var item = new ListViewItem(memId)
                                {
                                    Tag = isDocumented
                                };
                                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, memName));
                                lvMem.Items.Add(item);

                                // _virtualMemberList is cleared only when a memlist exists, so it
                                // mirrors lvMem for the members loaded here.
                                _virtualMemberList.Add(
                                    new CommunicationChannelItem(memName, ConvertString.ToUInt16(memId, 0), Convert.ToInt32(isDocumented)));
                            }
                        }
                    }
                    var objListNodes = profibusCoreData.GetElementsByTagName("objlist");
                    var objListNode = objListNodes[0] as XmlElement;
                    if (objListNode != null)
                    {
                        var objectNodes = objListNode.GetElementsByTagName("object");
                        foreach (var objectNode in objectNodes.Cast<XmlElement>())
                        {
                            string objId = objectNode.Attributes["id"].Value;
                            string objName = objectNode.Attributes["name"].Value;
                            if (!string.IsNullOrEmpty(objId) && !string.IsNullOrEmpty(objName))
                            {
                                var item = new ListViewItem(objId);
                                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, objName));
                                lvObj.Items.Add(item);
                            }
                        }
                    }
                }
                // The flag is reset after saving so a later load starts clean.
                if (_modifiedMembers)
                {
                    SaveVirtualMembers();
                    _modifiedMembers = false;
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Writes the member list in lvMem back into VirtObj.xml. The list view, not the XML, is
        /// the source of the data. The file is loaded from the project copy or the template, but it
        /// is always saved to the project path. The template is therefore never changed, and a
        /// project copy is created on first save.
        /// </summary>
        private void SaveVirtualMembers()
        {
            var inputFile = Path.Combine(_inputDir, "VirtObj.xml");
            var defaultFile = Path.Combine(ProjectInfo.TemplateDirectory, "VirtObj.xml");
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(File.Exists(inputFile) ? inputFile : defaultFile);
                var rootNode = xmlDoc.DocumentElement;
                if (rootNode != null)
                {
                    var nodes = rootNode.GetElementsByTagName("memlist");
                    var memNode = nodes[0] as XmlElement;
                    if (memNode != null)
                    {
                        var memberNodes = memNode.GetElementsByTagName("member");
                        // GetElementsByTagName returns a live list, so removing index 0 repeatedly
                        // empties it. Removing in a forward loop would skip every other node.
                        while (memberNodes.Count > 0)
                        {
                            memNode.RemoveChild(memberNodes[0]);
                        }

                        for (int i = 0; i < lvMem.Items.Count; i++)
                        {
                            string varId = lvMem.Items[i].SubItems[colMemRead.Index].Text;
                            string varName = lvMem.Items[i].SubItems[colMemDescRead.Index].Text;
                            bool isDocumented = Convert.ToBoolean(lvMem.Items[i].Tag);
                            var newMemNode = xmlDoc.CreateNode(XmlNodeType.Element, "member", "");
                            if (newMemNode.Attributes != null)
                            {
                                newMemNode.Attributes.Append(xmlDoc.CreateAttribute("id")).InnerText = varId;
                                newMemNode.Attributes.Append(xmlDoc.CreateAttribute("name")).InnerText = varName;
                                // The documented flag is stored as "1" or "0", the form
                                // LoadVirtual parses back.
                                newMemNode.Attributes.Append(xmlDoc.CreateAttribute("doc")).InnerText = isDocumented ? "1" : "0";
                            }
                            memNode.AppendChild(newMemNode);
                        }
                    }
                }

                xmlDoc.Save(inputFile);
            }
            catch (Exception ex)
            {
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
            }
        }

        /// <summary>
        /// Checks each member row whose numeric id appears in the comma-separated list and unchecks
        /// all others. Ids are compared as integers and empty entries are dropped. Example: "3,,12"
        /// gives [3, 12], so rows "3" and "12" are checked. A null or empty argument leaves every
        /// check state unchanged rather than clearing it.
        /// </summary>
        private void SetCheckMembers(string memVirtual)
        {
            if (string.IsNullOrEmpty(memVirtual))
            {
                return;
            }

            string[] list = memVirtual.Split(',');
            var varList = list.Where(id => !string.IsNullOrEmpty(id)).Select(id => ConvertString.ToInt32(id)).ToList();

            foreach (var item in lvMem.Items.Cast<ListViewItem>())
            {
                string id = item.SubItems[colMemRead.Index].Text;
                int num = ConvertString.ToInt32(id);
                item.Checked = varList.Contains(num);
            }
        }

        /// <summary>
        /// Produces the inverse of SetCheckMembers: the ids of checked member rows in list order,
        /// joined by commas, for example "3,12". It returns an empty string when nothing is
        /// checked.
        /// </summary>
        private string GetCheckMembers()
        {
            var varList = lvMem.Items.Cast<ListViewItem>().Where(it => it.Checked).Select(it => it.SubItems[colMemRead.Index].Text);
            return string.Join(','.ToString(CultureInfo.InvariantCulture), varList);
        }

        /// <summary>
        /// Unlike SetCheckMembers, object ids are matched as exact strings, so "07" does not match
        /// "7". Rows with an empty id are always unchecked.
        /// </summary>
        private void SetCheckObjects(string virtObj)
        {
            if (string.IsNullOrEmpty(virtObj))
            {
                return;
            }

            var objList = virtObj.Split(',').ToList();
            foreach (var item in lvObj.Items.Cast<ListViewItem>())
            {
                string objId = item.SubItems[colObjRead.Index].Text;
                item.Checked = !string.IsNullOrEmpty(objId) && objList.Contains(objId);
            }
        }

        /// <summary>
        /// Joins the ids of checked object rows with commas in list order, in the form
        /// SetCheckObjects reads back.
        /// </summary>
        private string GetCheckObjects()
        {
            var memList = lvObj.Items.Cast<ListViewItem>().Where(it => it.Checked).Select(it => it.SubItems[colObjRead.Index].Text);
            return string.Join(','.ToString(CultureInfo.InvariantCulture), memList);
        }

        /// <summary>
        /// Adds a checked row with columns in this order: description, file, a "-" placeholder,
        /// location name and type name. The type name is taken from the comma-separated
        /// Strings.MappingConfigType by the enum's integer value. Example: a ConfigType whose value
        /// is 2 shows the third entry. configInfo must not be null, because its ConfigType is read
        /// here.
        /// </summary>
        private ListViewItem AddConfigList(string desc, string file, LocationType locType, ConfigurationInfo configInfo)
        {
            var item = new ListViewItem(desc)
            {
                Checked = true,
                Tag = configInfo
            };
            item.SubItems.Add(file);
            item.SubItems.Add("-");
            item.SubItems.Add(locType.ToString());
            item.SubItems.Add(Strings.MappingConfigType.Split(',')[(int)configInfo.ConfigType]);
            lvFiles.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Builds the mapping output files in folder through the RainbowLanguage COM object.
        /// objname and memname are comma-joined path lists. The languages string is the global
        /// mapping and the used languages joined by "|".
        /// </summary>
        private void Create(string objname, string memname, string[] watchpages, string[] global, string[] description, string folder)
        {
            var mapping = new Mapping();
            mapping.SetLanguages(description);
            char splitChar = '|';
            var langs = mapping.GlobalMapping + splitChar.ToString(CultureInfo.InvariantCulture) + mapping.UsedLanguages;
            RainbowLanguage rainbowLanguage = new RainbowLanguageClass();
            try
            {
                char sc = ',';
                var refs = string.Join(sc.ToString(CultureInfo.InvariantCulture), watchpages);
                var names = string.Join(sc.ToString(CultureInfo.InvariantCulture), global);
                // The view file needs both object descriptions. Without them only an error is
                // logged and the global file is still attempted.
                if (ReferenceEquals(ObjectTypeDescription, null)
                    || ReferenceEquals(ObjectInstanceDataDefault, null))
                {
                    var msg = string.Format("Cannot create mapping file with view nodes '{0}'! Please connect to device.", ConfigurationViewFile);
                    _log.WriteLog(msg, LogLevel.Error, Text);
                }
                else
                {
                    var filenameView = Path.Combine(folder, ConfigurationViewFile);
                    ((IRainbowLanguage5)rainbowLanguage).CreateLanguageFileView(objname, memname, refs, names, langs,
                        ObjectTypeDescription.Unmanaged,
                        ObjectInstanceDataDefault.Unmanaged,
                        filenameView, "");
                }
                // The global file has its own try, so its failure is logged without losing a view
                // file already written.
                try
                {
                    var filenameGlobal = Path.Combine(folder, ConfigurationFile);
                    ((IRainbowLanguage5)rainbowLanguage).CreateLanguageFileGlobal(objname, memname, names, langs, filenameGlobal, 7, string.Empty);
                }
                catch (Exception ex)
                {
                    var msg = string.Format("Cannot create legacy mapping file! {0}"
                        + ", Consider loading mapping file with view nodes 'OBHVNcomp.ucf'.", ex.Message);
                    _log.WriteLog(msg, LogLevel.Error, Text);
                }
            }
            finally
            {
                // The COM object is released in finally so it does not stay alive after a failure.
                Marshal.FinalReleaseComObject(rainbowLanguage);
            }
        }

        /// <summary>
        /// Collects the checked rows and generates the mapping outputs from them. Member rows go
        /// into the symbol list and all other checked rows into the memory list. Example: a checked
        /// configuration row A and a member row B give memAll = path of A and symAll = path of B.
        /// </summary>
        private void Create()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                int count = lvFiles.Items.Count;
                var memories = new List<string>(count);
                var symbols = new List<string>(count);
                foreach (var item in lvFiles.Items.Cast<ListViewItem>().Where(i => i.Checked))
                {
                    var file = item.SubItems[colFileConf.Index].Text;
                    var configInfo = item.Tag as ConfigurationInfo;
                    var configType = ReferenceEquals(configInfo, null) ? ConfigurationType.MappingNone : configInfo.ConfigType;
                    if (!string.IsNullOrEmpty(file))
                    {
                        LocationType loctype = GetLocationType(item);
                        string path = GetPathFromLocation(loctype, file);
                        if (!string.IsNullOrEmpty(path))
                        {
                            if (configType == ConfigurationType.MappingMember)
                            {
                                symbols.Add(path);
                            }
                            else
                            {
                                memories.Add(path);
                            }
                        }
                    }
                }
                if (ckbMember.Checked)
                {
                    // The selected combo entry is added as a symbol file only when it is a
                    // ListItem with data, so the group header strings are ignored.
                    if (cbxMemFiles.Items.Count > 0 && cbxMemFiles.SelectedIndex >= 0)
                    {
                        var item = cbxMemFiles.SelectedItem as ListItem;
                        if (!ReferenceEquals(item, null)
                            && !ReferenceEquals(item.Data, null))
                        {
                            symbols.Add(item.Id.ToString());
                        }
                    }
                }
                char splitChar = ',';
                var memAll = string.Join(splitChar.ToString(CultureInfo.InvariantCulture), memories.ToArray());
                var symAll = string.Join(splitChar.ToString(CultureInfo.InvariantCulture), symbols.ToArray());
                var refs = new[] {
                    Path.Combine(_inputDir, "WatchPages.xml"),
                    Path.Combine(OemDirectory, "WatchPagesSystemOEM.xml"),
                    Path.Combine(SystemDirectory, "WatchPagesSystem.xml")
                };
                var files = new[] { "OBH.bin",
                        "OBH.ucf",
                        "OBHcomp.ucf",
                        "OBHVNcomp.ucf"
                };
                // Old outputs are deleted from both folders first. File.Copy without overwrite
                // throws when the target exists, and stale files could otherwise be copied.
                foreach (var file in files)
                {
                    File.Delete(Path.Combine(_outputDir, file));
                    File.Delete(Path.Combine(_cacheDir, file));
                }
                // Generation writes into the cache folder. Only the files that actually appear
                // there are then copied to the output folder.
                Create(memAll, symAll, refs, GlobalTextFiles, LanguageDescriptions, _cacheDir);
                foreach (var file in files)
                {
                    var fileFrom = Path.Combine(_cacheDir, file);
                    var fileTo = Path.Combine(_outputDir, file);
                    if (File.Exists(fileFrom))
                    {
                        File.Copy(fileFrom, fileTo);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteLog(string.Format("Cannot create mapping file! {0}.", ex.Message), LogLevel.Error, Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Passes a mapping control's warning text to the log at warning level.
        /// </summary>
        private void _mapping_ControlWarning(object sender, ErrorMessageEventArgs e)
        {
            _log.WriteLog(e.Text, LogLevel.Warn, Text);
        }

        /// <summary>
        /// Brings the tab for path to the front, matching its Tag without regard to case. The file
        /// is reloaded only when the editor has no unsaved changes, so pending edits are kept.
        /// Nothing happens when no tab shows the path or its first control is not a
        /// MappingEditControl.
        /// </summary>
        private void UpdateEdit(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            var docs = GetTabbedDocuments();
            var doc = docs.FirstOrDefault(t => !ReferenceEquals(t.Tag, null) && t.Tag is string
                && string.Equals(t.Tag.ToString(), path, StringComparison.OrdinalIgnoreCase));
            if (ReferenceEquals(doc, null))
            {
                return;
            }
            doc.Activate();
            var ucEdit = doc.Controls[0] as MappingEditControl;
            if (ReferenceEquals(ucEdit, null))
            {
                return;
            }
            if (!ucEdit.Modified)
            {
                ucEdit.LoadFile();
            }
        }

        /// <summary>
        /// Opens path in a new editor tab, or activates the tab already showing it, matched by Tag
        /// with case-sensitive comparison. The tab title is the file name when desc is empty, desc
        /// alone for member files, otherwise "desc:filename". Example: desc "Main", path
        /// ...\Lang1.csv and mem false give "Main:Lang1".
        /// </summary>
        private void OpenEdit(string desc, string path, bool mem, bool system)
        {
            if (!string.IsNullOrEmpty(path))
            {
                var docs = GetTabbedDocuments();
                var doc = docs.FirstOrDefault(td1 => !ReferenceEquals(td1.Tag, null) && td1.Tag is string
                    && string.Equals(td1.Tag.ToString(), path));
                if (!ReferenceEquals(null, doc))
                {
                    doc.Activate();
                    return;
                }
                if (!File.Exists(path))
                {
                    _log.WriteLog(string.Format(Errors.ErrFileNotFound, path), LogLevel.Error, Text);
                    return;
                }
                var filename = Path.GetFileNameWithoutExtension(path);
                var text = string.IsNullOrEmpty(desc) ? filename : mem ? desc : desc + ":" + filename;
                var ucEdit = new MappingEditControl
                {
                    Name = "EditLang",
                    TabIndex = 0,
                    Dock = DockStyle.Fill,
                    EditMode = !system || EditSystem,
                    FontFolder = Path.Combine(OemDirectory, "Mapping")
                };
                ucEdit.ControlModified += ucEdit_ControlModified;
                ucEdit.ControlError += ucEdit_ControlError;
                ucEdit.ObjectIdSelect += uc_ObjectIdSelect;
                ucEdit.HelpNamespace = HelpNamespace;

                var newDocument = new TabbedDocument(sandDockManager, ucEdit, text)
                {
                    Tag = path,
                };
                // The tab may only be tabbed or floated, not docked to an edge.
                newDocument.DockingRules.AllowDockTop = false;
                newDocument.DockingRules.AllowDockBottom = false;
                newDocument.DockingRules.AllowDockLeft = false;
                newDocument.DockingRules.AllowDockRight = false;
                newDocument.DockingRules.AllowFloat = true;
                newDocument.DockingRules.AllowTab = true;
                newDocument.FloatingSize = new System.Drawing.Size(820,800);

                // The tab is opened first. The member mode, languages, header and file path are
                // then set before LoadFile, so the load uses them.
                newDocument.Open();
                ucEdit.UseMember = mem;
                ucEdit.Languages = _header;
                ucEdit.UpdateHeader();
                ucEdit.LangFile = path;
                ucEdit.LoadFile();
            }
        }

        /// <summary>
        /// Forwards object id selections from an editor to showObjectHandler when anything is subscribed. The
        /// handler is copied to a local first so an unsubscribe between the check and the call
        /// cannot cause a null call.
        /// </summary>
        private void uc_ObjectIdSelect(object sender, ObjectEventArgs e)
        {
            var handler = showObjectHandler;
            if (!ReferenceEquals(handler, null))
            {
                handler(sender, e);
            }
        }

        #endregion
    }
}
