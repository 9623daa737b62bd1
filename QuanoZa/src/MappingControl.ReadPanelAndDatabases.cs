/*
 * Opens the selected mapping entries as tabbed documents, locates SQL Server CE database files in
 * the input directory, merges a snippet mapping file into the snippet database, and runs the read
 * panel. EditConfItem and GetTabbedDocument both build a path from an item's file column and
 * location. They then choose their behaviour from the ConfigurationInfo in the item's Tag. For
 * P2P, Modbus and snippet entries, a tab already showing that path is activated rather than
 * duplicated. Editor controls report changes through ControlModified handlers that set Modified
 * and mark the owning tab. The read button starts _obhdm.ReadLanguageFiles and disables the read
 * inputs, re-enabling them if starting throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvveDex;
using RainbowComponents;
using TD.SandDock;

namespace QuanoZa
{
    public sealed partial class MappingControl : UserControl, IUndoable, IModifiable
    {
        #region methods
        #region private
        /// <summary>
        /// Returns the open tab that shows the item's file, or null. Configuration and member
        /// entries match a tab whose Tag is a string equal to the path, compared case-sensitively.
        /// P2P, Modbus and snippet entries match a tab with a child editor whose MappingFile equals
        /// the path ignoring case. For example, a Tag of "C:\a.xml" does not match a path of
        /// "c:\a.xml" for a configuration entry, but the same pair would match for a snippet entry.
        /// An item without a ConfigurationInfo tag falls to MappingNone and the default branch, so
        /// it yields null.
        /// </summary>
        private DockControl GetTabbedDocument(ListViewItem item)
        {
            DockControl curTabbedDocument = null;
            string filename = item.SubItems[colFileConf.Index].Text;
            LocationType type = GetLocationType(item);
            string path = GetPathFromLocation(type, filename);

            var dockControls = GetTabbedDocuments();
            
            var tag = item.Tag as ConfigurationInfo;
            ConfigurationType mode = tag == null ? ConfigurationType.MappingNone : tag.ConfigType;
            switch (mode)
            {
                case ConfigurationType.MappingConfiguration:
                case ConfigurationType.MappingMember:
                    {
                        // Tabs whose Tag is not a string are skipped before ToString is called,
                        // because the type check short-circuits.
                        curTabbedDocument =
                            dockControls.FirstOrDefault(
                                t => t.Tag is string && String.Equals(t.Tag.ToString(), path));
                        break;
                    }
                case ConfigurationType.MappingFileP2P:
                    {
                        curTabbedDocument =
                             dockControls.FirstOrDefault(
                                 t => t.Controls.OfType<CcmLteControl>().Any(
                                     uc => String.Equals(uc.MappingFile, path,
                                                         StringComparison.OrdinalIgnoreCase)));
                        break;
                    }
                case ConfigurationType.MappingFileModbus:
                    {
                        curTabbedDocument =
                            dockControls.FirstOrDefault(
                                t => t.Controls.OfType<CcmModbusControl>().Any(
                                    uc => String.Equals(uc.MappingFile, path,
                                                        StringComparison.OrdinalIgnoreCase)));
                        break;
                    }
                case ConfigurationType.MappingSnippet:
                    {
                        curTabbedDocument =
                            dockControls.FirstOrDefault(
                                t => t.Controls.OfType<CcmSnippetControl>().Any(
                                    uc => String.Equals(uc.MappingFile, path,
                                                        StringComparison.OrdinalIgnoreCase)));
                        break;
                    }
                default:
                    break;
            }
            return curTabbedDocument;
        }

        /// <summary>
        /// Opens or activates a tab for every selected entry in lvFiles, in selection order.
        /// SetEdit is called for each entry after its switch, whichever branch ran. Entries with no
        /// ConfigurationInfo tag get mode MappingNone and database id 0. MappingNone matches no
        /// case, so only SetEdit runs for them.
        /// </summary>
        private void EditConfItem()
        {
            // find tabbed document or create
            foreach (ListViewItem item in lvFiles.SelectedItems.Cast<ListViewItem>())
            {
                string desc = item.SubItems[colDescConf.Index].Text;
                string filename = item.SubItems[colFileConf.Index].Text;
                LocationType type = GetLocationType(item);
                string path = GetPathFromLocation(type, filename);
                // Entries in the System location are passed to OpenEdit as local through its
                // fourth argument.
                bool local = type == LocationType.System;

                var tag = item.Tag as ConfigurationInfo;
                var mode = tag == null ? ConfigurationType.MappingNone : tag.ConfigType;
                var dbId = tag == null ? 0 : tag.DatabaseId;
                switch (mode)
                {
                    case ConfigurationType.MappingConfiguration:
                        {
                            // Plain configuration and member entries differ only in the third
                            // OpenEdit argument: false here, true for members. An empty file
                            // column skips opening altogether.
                            if (filename.Length > 0) OpenEdit(desc, path, false, local);
                            break;
                        }
                    case ConfigurationType.MappingMember:
                        {
                            if (filename.Length > 0) OpenEdit(desc, path, true, local);
                            break;
                        }
                    case ConfigurationType.MappingFileP2P:
                        {
                            var dockControls = GetTabbedDocuments();
                            var doc = dockControls.FirstOrDefault(
                                t => t.Controls.OfType<CcmLteControl>().Any(
                                    uc => String.Equals(uc.MappingFile, path,
                                                        StringComparison.OrdinalIgnoreCase)));
                            // A P2P tab already showing the same file is brought to the front
                            // instead of creating a second editor.
                            if (!ReferenceEquals(doc, null))
                            {
                                doc.Activate();
                            }
                            else
                            {
                                string text = desc;
                        
                                // The P2P editor gets the parent of _inputDir as project
                                // directory, the OEM directory, and the object and language
                                // description data this control holds. Unlike the Modbus and
                                // snippet editors, it gets no DatabaseId.
                                var ucP2P = new CcmLteControl
                                                         {
                                                             Text = desc,
                                                             Name = "ucCCMLTE",
                                                             TabIndex = 0,
                                                             Dock = DockStyle.Fill,
                                                             MappingFile = path,
                                                             ProjectDirectory = Path.GetDirectoryName(_inputDir),
                                                             ProjectPathOem = OemDirectory,
                                                             ObjectTypeDescription = ObjectTypeDescription,
                                                             ObjectInstanceDataDefault = ObjectInstanceDataDefault,
                                                             LanguageDescriptions = LanguageDescriptions,
                                                             LanguageObjectFiles = LanguageObjectFiles,
                                                             LanguageMemberFiles = LanguageMemberFiles,
                                                             GlobalTextFiles = GlobalTextFiles,
                                                             Language = Language
                                                         };
                                ucP2P.ControlModified += comchannelControl_ControlModified;
                                ucP2P.ObjectIdSelect += uc_ObjectIdSelect;

                                // Both handlers are attached before CheckStart and Start run. Any
                                // ControlModified or ObjectIdSelect raised during startup
                                // therefore already reaches this control.
                                ucP2P.CheckStart();
                                ucP2P.Start();

                                // The tab can only be tabbed or floated, not docked to an edge. A
                                // floated tab starts at 800 by 400 pixels.
                                TabbedDocument currTabbedDocument = new TabbedDocument(sandDockManager, ucP2P, text) //create new tabbed document inside of the sandDock manager
                                {
                                    DockingRules =
                                        {
                                            AllowDockTop = false,
                                            AllowDockLeft = false,
                                            AllowDockBottom = false,
                                            AllowDockRight = false,
                                            AllowFloat = true,
                                            AllowTab = true
                                        },
                                    FloatingSize = new Size(800, 400)
                                };
                                currTabbedDocument.Open(); // show currTabbedDocument inside of sandDockManager; 

                            }
                            break;
                        }
                    case ConfigurationType.MappingFileModbus:
                        {
                            var dockControls = GetTabbedDocuments();
                            var doc = dockControls.FirstOrDefault(
                                t => t.Controls.OfType<CcmModbusControl>().Any(
                                    ccm => String.Equals(ccm.MappingFile, path,
                                                        StringComparison.OrdinalIgnoreCase)));
                            if (!ReferenceEquals(doc, null))
                            {
                                doc.Activate();
                                // Like the other cases, this break leaves only the switch, so
                                // later selected items are still opened and SetEdit still runs.
                                break;
                            }
                            // Reached only when no open tab shows this Modbus file, because the
                            // early break above skips creation.
                            string text = desc;
                        
                            // The Modbus editor gets the entry's DatabaseId and the default
                            // instance data. It gets none of the language properties the P2P
                            // editor receives.
                            var ucModbus = new CcmModbusControl
                                                        {
                                                            Text = desc,
                                                            Name = "ucCCMModbus",
                                                             TabIndex = 0,
                                                            Dock = DockStyle.Fill,
                                                            MappingFile = path,
                                                             ObjectInstanceDataDefault = ObjectInstanceDataDefault,                                                             
                                                            ProjectDirectory = Path.GetDirectoryName(_inputDir), 
                                                            ProjectPathOem = OemDirectory, 
                                                            DatabaseId = dbId
                                                        };
                            ucModbus.ControlModified += comchannelControl_ControlModified;
                            ucModbus.ObjectIdSelect += uc_ObjectIdSelect;
                            ucModbus.CheckStart();
                            ucModbus.Start();
                            TabbedDocument currTabbedDocument = new TabbedDocument(sandDockManager, ucModbus, text) //create new tabbed document inside of the sandDock manager
                            {
                                DockingRules =
                                    {
                                        AllowDockTop = false,
                                        AllowDockLeft = false,
                                        AllowDockBottom = false,
                                        AllowDockRight = false,
                                        AllowFloat = true,
                                        AllowTab = true
                                    },
                                FloatingSize = new Size(800, 400)
                            };
                            currTabbedDocument.Open(); // show currTabbedDocument inside of sandDockManager; 
                            break;
                        }
                    case ConfigurationType.MappingSnippet:
                        {
                            var dockControls = GetTabbedDocuments();
                            // Pairs each open tab with its first snippet editor for this path and
                            // keeps the first pair that has one. This keeps both the tab and the
                            // editor available for reuse.
                            var tabbedDoc = dockControls.Select(
                                    t =>
                                    new { Document = t, Control =
                                                                              t.Controls.OfType<CcmSnippetControl>().
                                                                                  FirstOrDefault(
                                                                                      uc =>
                                                                                      String.Equals(uc.MappingFile, path,
                                                                                                         StringComparison
                                                                                                             .
                                                                                                             OrdinalIgnoreCase)) })
                                    .
                                    FirstOrDefault(t => !ReferenceEquals(t.Control, null));
                            if (!ReferenceEquals(tabbedDoc, null))
                            {
                                // An already open snippet editor has Start called again before its
                                // tab is activated. Its return value is ignored here, unlike on
                                // first open.
                                tabbedDoc.Control.Start();
                                tabbedDoc.Document.Activate();
                            }
                            else
                            {
                                string text = desc;
                        
                                // Only a ControlModified handler is attached to the snippet
                                // editor; it gets no ObjectIdSelect handler.
                                var ucSnippet = new CcmSnippetControl
                                                            {
                                                                Text = desc,
                                                                 Name = "ucCCMSnippet",
                                                                 TabIndex = 0,
                                                                Dock = DockStyle.Fill,
                                                                MappingFile = path,                                                             
                                                                ProjectDirectory = Path.GetDirectoryName(_inputDir), 
                                                                DatabaseId = dbId
                                                            };
                                ucSnippet.ControlModified += comchannelControl_ControlModified;
                                // When Start returns false, the user is warned that the database
                                // is held by someone else and the tab title gets " [Read Only]".
                                // The editor still opens.
                                if (!ucSnippet.Start())
                                {
                                    MessageBox.Show(string.Format("The Database is already opened by somebody else.{0}You have only read access to the database!", Environment.NewLine), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    text += " [Read Only]";
                                }
                                TabbedDocument currTabbedDocument = new TabbedDocument(sandDockManager, ucSnippet, text) //create new tabbed document inside of the sandDock manager
                                {
                                    DockingRules =
                                        {
                                            AllowDockTop = false,
                                            AllowDockLeft = false,
                                            AllowDockBottom = false,
                                            AllowDockRight = false,
                                            AllowFloat = true,
                                            AllowTab = true
                                        },
                                    FloatingSize = new Size(800, 400)
                                };
                                currTabbedDocument.Open(); // show currTabbedDocument inside of sandDockManager; 
                            }
                            break;
                        }
                }

                // Runs with item.Checked and item.Index for every selected entry, including those
                // whose tab was only activated.
                SetEdit(item.Checked, item.Index);
            }
        }
        
        /// <summary>
        /// With bEnable false, the description box and both lists are disabled, Read turns off, and
        /// Cancel turns on only when Online. With bEnable true, the buttons swap. For example, when
        /// offline both buttons stay disabled whatever bEnable is.
        /// </summary>
        private void EnableReadControls(bool bEnable)
        {
            txtDesc.Enabled = bEnable;

            lvMem.Enabled = bEnable;
            lvObj.Enabled = bEnable;

            btnRead.Enabled = bEnable && Online;
            btnCancel.Enabled = !bEnable && Online;
        }
        /// <summary>
        /// True when DatabaseProvider.IsReadOnly reports CCMLTE.sdf in _inputDir as not read-only.
        /// The Modbus and snippet checks below follow the same pattern with their own file names.
        /// </summary>
        private bool CanOpenLteDb()
        {
            string databaseFile = Path.Combine(_inputDir, "CCMLTE.sdf");
            return !DatabaseProvider.IsReadOnly(databaseFile, false);
        }
        /// <summary>
        /// Builds CCMLTE.sdf in _inputDir from the creation script in the template directory.
        /// </summary>
        private void CreateLteDb()
        {
            string databaseFile = Path.Combine(_inputDir, "CCMLTE.sdf");
            string databaseProjectFile = Path.Combine(ProjectInfo.TemplateDirectory, "CCMLTE_Create.sqlce");
            DatabaseProvider.CreateDatabase(databaseFile, databaseProjectFile);
        }

        //  
        // CCMModbus //
        //
        private bool CanOpenModbusDb()
        {
            string databaseFile = Path.Combine(_inputDir, "CCMModbus.sdf");
            return !DatabaseProvider.IsReadOnly(databaseFile, false);
        }
        /// <summary>
        /// Returns a new provider for CCMModbus.sdf, passing the Modbus slave creation script from
        /// the template directory. The caller owns the provider and disposes it.
        /// </summary>
        private DatabaseProvider OpenModbusDb()
        {
            string databaseFile = Path.Combine(_inputDir, "CCMModbus.sdf");
            string databaseProjectFile = Path.Combine(ProjectInfo.TemplateDirectory, "CCMModbusSlave_Create.sqlce");

            return new DatabaseProvider(databaseFile, false, false, databaseProjectFile, null);
        }

        //  
        // CCMSnippet //
        //
        private bool CanOpenSnippetDb()
        {
            string databaseFile = Path.Combine(_inputDir, "CCMSnippet.sdf");
            return !DatabaseProvider.IsReadOnly(databaseFile, false);
        }
        /// <summary>
        /// Works like the Modbus opener but for CCMSnippet.sdf and its snippet script.
        /// AddOrUpdateSnippetDatabase disposes the result with a using block.
        /// </summary>
        private DatabaseProvider OpenSnippetDb()
        {
            string databaseFile = Path.Combine(_inputDir, "CCMSnippet.sdf");
            string databaseProjectFile = Path.Combine(ProjectInfo.TemplateDirectory, "CCMSnippet_Create.sqlce");

            return new DatabaseProvider(databaseFile, false, false, databaseProjectFile, null);
        }
       /// <summary>
       /// Merges a snippet mapping file into the snippet database and returns the mapping's id.
       /// filename may be relative to _inputDir; it is resolved for reading but stored as given in
       /// OriginalFilename on a new mapping. When refreshDatabaseId finds no mapping, a new one is
       /// inserted; otherwise its Date is set to now. Each file line is then matched or inserted
       /// and its tokens upserted. Finally, database lines and tokens absent from the file are
       /// deleted, all through one open provider.
       /// </summary>
       private int AddOrUpdateSnippetDatabase(string filename, int refreshDatabaseId)
       {
           string absoluteFilename = PathEx.GetAbsolutePathFromRelative(filename, _inputDir);
           var input = new SnippetMappingFile(absoluteFilename);

           int mappingId;

           // Declared outside the loop, but each file line sets it before use, either to a matched
           // database line or to a newly inserted one.
           CcmSnippetData.Snippetline snippetline = null;

           using (DatabaseProvider database = OpenSnippetDb())
           {
               // find mapping in db
               var mapping = CcmSnippetData.Mapping.GetById(database, refreshDatabaseId);
               if (ReferenceEquals(null, mapping))
               {
                   mapping = new CcmSnippetData.Mapping { Name = string.Empty, OriginalFilename = filename };
                   mapping.Insert(database);
               }
               else
               {
                   mapping.Date = DateTime.Now;
                   mapping.Update(database);
               }
               mappingId = mapping.Id;
               foreach (SnippetMappingFile.CommunicationSnippetLine val in input.SnippetLines)
               {
                   bool isFound = false;
                   // find for all objectids and lines the db items
                   CcmSnippetData.Snippetline[] snpLines =
                       CcmSnippetData.Snippetline.GetAllByMappingIdObjectIdCommunicationType(database, mappingId,
                                                                                             val.ObjectId,
                                                                                             val.CommunicationType);
                   foreach (CcmSnippetData.Snippetline line in snpLines)
                   {
                       CcmSnippetData.Snippettoken[] dTokens =
                           CcmSnippetData.Snippettoken.GetAllByIdSnippetline(database, line.Id);
                       // A database line matches when every file token's DefaultValue appears
                       // among its tokens, ignoring case; extra database tokens do not block a
                       // match. For example, file defaults {"A","B"} match a line holding
                       // {"a","b","c"}. A file line with no tokens matches the first candidate,
                       // because All over an empty list is true.
                       isFound =
                           val.SnippetTokens.All(
                               token =>
                               dTokens.Any(
                                   elem =>
                                   string.Equals(elem.DefaultValue, token.DefaultValue, StringComparison.OrdinalIgnoreCase)));
                       if (isFound)
                       {
                           snippetline = line;
                           break;
                       }
                   }

                   if (!isFound)
                   {
                       // A new line is created when no candidate with the same mapping, object id
                       // and communication type holds all the file tokens.
                       snippetline = new CcmSnippetData.Snippetline
                       {
                           Description = string.Empty,
                           ObjectId = val.ObjectId,
                           IdMapping = mappingId,
                           CommunicationType = val.CommunicationType,
                           CommunicationString = val.CommunicationString
                       };

                       snippetline.Insert(database);
                   }
                   else
                   {
                       // A matched line keeps its Description and takes only the communication
                       // type and string from the file.
                       snippetline.CommunicationType = val.CommunicationType;
                       snippetline.CommunicationString = val.CommunicationString;
                       snippetline.Update(database);
                   }

                   int snpLineId = snippetline.Id;

                   // Add Tokens
                   foreach (SnippetMappingFile.CommunicationSnippetToken token in val.SnippetTokens)
                   {
                       // Tokens are looked up by line id and DefaultValue. A DefaultValue changed
                       // in the file therefore produces a new token rather than an update.
                       var dToken = CcmSnippetData.Snippettoken.GetBySnippetlineDefaultValue(database, snpLineId,
                                                                                             token.DefaultValue);
                       if (ReferenceEquals(null, dToken))
                       {
                           // A new token's AssignedValue starts equal to its DefaultValue. The
                           // update branch below leaves AssignedValue and DefaultValue untouched,
                           // so a value assigned in the database survives a refresh.
                           dToken = new CcmSnippetData.Snippettoken
                           {
                               Token = token.Token,
                               Additional = token.Additional,
                               Comment = token.Comment,
                               DefaultValue = token.DefaultValue,
                               AssignedValue = token.DefaultValue,
                               IdSnippetline = snippetline.Id,
                               Type = token.Type
                           };
                           dToken.Insert(database);
                       }
                       else
                       {
                           dToken.Additional = token.Additional;
                           dToken.Comment = token.Comment;
                           dToken.Token = token.Token;
                           dToken.Type = token.Type;
                           dToken.Update(database);
                       }
                   }
               }

               // Now delete objects not used anymore:
               CcmSnippetData.Snippetline[] dbLines = CcmSnippetData.Snippetline.GetAllByIdMapping(database, mappingId);
               CcmSnippetData.Snippettoken[] dbTokens = CcmSnippetData.Snippettoken.GetAll(database);
               foreach (CcmSnippetData.Snippetline dbLine in dbLines)
               {
                   // A file line corresponds to a database line when the object id matches
                   // ignoring case and the communication type is equal. Several file lines can
                   // correspond to the same database line.
                   List<SnippetMappingFile.CommunicationSnippetLine> lines = input.SnippetLines.FindAll(
                       elem => string.Equals(elem.ObjectId, dbLine.ObjectId, StringComparison.OrdinalIgnoreCase) &&
                               elem.CommunicationType == dbLine.CommunicationType);
                   var lineId = dbLine.Id;
                   var objTokens = dbTokens.Where(token => token.IdSnippetline == lineId);
                   if (lines.Count > 0)
                   {
                       foreach (CcmSnippetData.Snippettoken token in objTokens)
                       {
                           // On a kept line, a token survives if any corresponding file line has a
                           // token with the same DefaultValue, ignoring case; the rest are
                           // deleted. For example, file defaults {"A"} against database tokens
                           // {"a","x"} delete only "x".
                           bool isFound2 =
                               lines.Select(
                                   l =>
                                   l.SnippetTokens.Find(
                                       elem =>
                                       string.Equals(elem.DefaultValue, token.DefaultValue,
                                                     StringComparison.OrdinalIgnoreCase))).Any(t => !ReferenceEquals(null, t));
                           if (!isFound2)
                           {
                               CcmSnippetData.Snippettoken.Delete(database, token.Id);
                           }
                       }
                       // Lines with at least one corresponding file line are kept. The code below
                       // runs only for lines with none, deleting their tokens first and then the
                       // line.
                       continue;
                   }
                   // delete all object in table Tokens
                   foreach (CcmSnippetData.Snippettoken token in objTokens)
                   {
                       CcmSnippetData.Snippettoken.Delete(database, token.Id);
                   }

                   CcmSnippetData.Snippetline.Delete(database, lineId);
               }
           }

           // The id was captured inside the using block and is returned after the provider is
           // disposed.
           return mappingId;
       }

        /// <summary>
        /// Shared ControlModified handler for the P2P, Modbus and snippet editors. Modified is set
        /// only outside _init, but the owning tab is marked modified even during _init.
        /// ucEdit_ControlModified, by contrast, ignores such events entirely. The three type checks
        /// are independent, so a sender of none of these types only affects Modified.
        /// </summary>
        private void comchannelControl_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (!_init) Modified = true;

            var csender = sender as CcmLteControl;
            if (!ReferenceEquals(csender, null))
            {
                var currTabbedDocument =
                    csender.Parent as TabbedDocument;
                if (!ReferenceEquals(currTabbedDocument, null))
                {
                    currTabbedDocument.ModifiedText(true);
                }
            }

            var ccmModbus = sender as CcmModbusControl;
            if (!ReferenceEquals(ccmModbus, null))
            {
                TabbedDocument currTabbedDocument = ccmModbus.Parent as TabbedDocument;
                if (!ReferenceEquals(currTabbedDocument, null))
                {
                    currTabbedDocument.ModifiedText(true);
                }
            }

            var ccmSnippet = sender as CcmSnippetControl;
            if (!ReferenceEquals(ccmSnippet, null))
            {
                TabbedDocument currTabbedDocument = ccmSnippet.Parent as TabbedDocument;
                if (!ReferenceEquals(currTabbedDocument, null))
                {
                    currTabbedDocument.ModifiedText(true);
                }
            }
        }
        #endregion
        #region Control Events

        /// <summary>
        /// Editor errors are logged at Error level with this control's Text as the source.
        /// </summary>
        private void ucEdit_ControlError(object sender, ErrorMessageEventArgs e)
        {
            _log.WriteLog(e.Text, LogLevel.Error, Text);
        }

        /// <summary>
        /// Ignores changes during _init and from senders that are not MappingEditControl. Otherwise
        /// it sets Modified and marks the tab, provided the editor sits directly in a
        /// TabbedDocument.
        /// </summary>
        private void ucEdit_ControlModified(object sender, ModifiedEventArgs e)
        {
            if (_init) return;
            var ucEdit = sender as MappingEditControl;
            if (ReferenceEquals(ucEdit, null)) return;
            Modified = true;
            var curTabbedDocument = ucEdit.Parent as TabbedDocument;
            if (!ReferenceEquals(curTabbedDocument, null))
            {
                curTabbedDocument.ModifiedText(true);
            }
        }

        private void ucGlobalText_ControlError(object sender, ErrorMessageEventArgs e)
        {
            _log.WriteLog(e.Text, LogLevel.Error, Text);
        }
        /// <summary>
        /// Starts ReadLanguageFiles with the names of the object and member CSV files to create in
        /// _inputDir, and does nothing when _inputDir does not exist. The options string joins
        /// three values with '|': the VirtObj.xml path (the project copy if present, else the
        /// template one), the used languages and _header.Length. For example, it reads
        /// "...\VirtObj.xml|&lt;languages&gt;|4" when _header.Length is 4.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(_inputDir)) return;
            string virtobj = Path.Combine(_inputDir, "VirtObj.xml");
            string std = Path.Combine(ProjectInfo.TemplateDirectory, "VirtObj.xml");
            string extOpt = File.Exists(virtobj) ? virtobj : std;

            extOpt += "|" + _mapping.UsedLanguages + "|" + _header.Length;
            try
            {
                // Each file name comes from a pattern with a {0} placeholder. Member languages are
                // read only when chkReadMem is checked; otherwise an empty name is passed. Setting
                // _langObjRead is what later lets btnCancel_Click call Cancel.
                _langObjRead = FileEx.CreateFileName(_inputDir, "ObjLang{0}.csv", true);
                _langMemRead = chkReadMem.Checked ? FileEx.CreateFileName(_inputDir, "MemLang{0}.csv", true) : string.Empty ;

                string strMbrChk = GetCheckMembers();
                string strObjChk = GetCheckObjects();
                
                string filename = _langObjRead;
                // The options travel as prefixes, not as separate arguments. chkReadUnmap puts '-'
                // before the object file name, and chkReadVirtOnly puts '!' before the member
                // check list.
                if (chkReadUnmap.Checked) filename = '-' + filename;
                if (chkReadVirtOnly.Checked) strMbrChk = '!' + strMbrChk;
                _obhdm.ReadLanguageFiles(filename, _langMemRead, strMbrChk, strObjChk, extOpt, "", false, _objTypeInfo, _objTypeDesc, _objInstData, true);

                // Read controls are disabled only after ReadLanguageFiles returns without
                // throwing. On an exception they are re-enabled and the message is logged.
                EnableReadControls(false);
            }
            catch (Exception ex)
            {
                _log.WriteLog(ex.Message, LogLevel.Error, Text);
                EnableReadControls(true);
            }
        }
        /// <summary>
        /// Cancels only when a read was started, detected by a non-empty _langObjRead. It then
        /// disables Cancel so it cannot be pressed twice.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_langObjRead))
            {
                _obhdm.Cancel();
                btnCancel.Enabled = false;
            }
        }
        private void cbReadMem_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init) Modified = true;
        }
        /// <summary>
        /// Checking the virtual-only option disables the member-read option.
        /// </summary>
        private void cbReadVirtOnly_CheckedChanged(object sender, EventArgs e)
        {
            chkReadMem.Enabled = !chkReadVirtOnly.Checked;
            if (!_init) Modified = true;
        }
        private void chkReadUnmap_CheckedChanged(object sender, EventArgs e)
        {
            if (!_init) Modified = true;
        }
        /// <summary>
        /// Read is enabled here by a non-empty description alone; EnableReadControls additionally
        /// ties it to Online.
        /// </summary>
        private void txtDesc_TextChanged(object sender, EventArgs e)
        {
            btnRead.Enabled = txtDesc.Text.Length > 0;
        }
  
        /// <summary>
        /// Adds a member row with the first unused id at or above 0xFF01, comparing each row's Text
        /// with the ObjectId.Build result. For example, with rows for 0xFF01 and 0xFF02 present,
        /// the new row uses 0xFF03. Nothing is added when lvMem is empty. Past 0xFFFF,
        /// Convert.ToUInt16 throws OverflowException, which the catch logs.
        /// </summary>
        private void btnReadNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvMem.Items.Count <= 0) return;
                int nObj = 0xFF01;
                string strObj = string.Empty;
                while (true)
                {
                    UInt16 iObj = Convert.ToUInt16(nObj);
                    strObj = ObjectId.Build(iObj);
                    if (lvMem.Items.Cast<ListViewItem>().Any(i => string.Equals(i.Text, strObj))) { nObj++; continue; }
                    break;
                }
                var item = new ListViewItem(strObj);
                item.SubItems.Add(string.Format("Description for member id '{0}'", strObj));
                lvMem.Items.Add(item);
                lvMem.EnsureVisible(item.Index);

                // Outside initialisation, _modifiedMembers records a member-list change in
                // addition to the general Modified flag.
                if (!_init)
                {
                    _modifiedMembers = true;
                    Modified = true;
                }
            }
            catch (Exception exc)
            {
                _log.WriteLog(exc.Message, LogLevel.Error, Text);
            }
        }
        /// <summary>
        /// Starts in-place editing of the description column for the first selected member, and
        /// does nothing when none is selected.
        /// </summary>
        private void btnReadRename_Click(object sender, EventArgs e)
        {
            if (lvMem.SelectedItems.Count <= 0) return;
            ListViewItem item = lvMem.SelectedItems[0];
            lvMem.StartEditing(item, colMemDescRead.Index);
        }
        #endregion
        #endregion
    }
}
