/*
 * Edits a three-level catalog of sets, groups and variables kept in an OEM database, together with
 * the object assignments (datapoints) for those variables kept in a project database, and exports
 * the assignments as a tab-separated mapping file and an XML file. Start opens both databases and
 * fills the tree through RefreshTreeView; each node's Tag holds a database id and its Name prefix
 * tells which table the id belongs to. Selecting a variable loads its datapoint into the editor
 * panel, and dropping an object id on the text box creates or updates it. Edits write through at
 * once and raise ControlModified; Save commits both databases and rewrites both files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvveDex;
using static EvveDex.Objects;
using RainbowComponents;

namespace QuanoZa
{
    using ComSet = CcmLteData.ComSet;
    using ComGroup = CcmLteData.ComGroup;
    using ComVariable = CcmLteData.ComVariable;
    using Datapoint = CcmLteData.Datapoint;

    public sealed partial class CcmLteControl : UserControl, IModifiable
    {
        /// <summary>
        /// Datatype codes offered by name in the variable properties dialog and stored as the
        /// number in ComVariable.DataType. AddOrUpdateSelectedDatapoint copies that number into
        /// Datapoint.LteDatatype as a byte, and Save writes it into each mapping entry.
        /// </summary>
        public enum MappingLteDatatypeEnum
        {
            PT_CHAR = 1,
            PT_UNSIGNED_CHAR = 2,
            PT_INT = 3,
            PT_UNSIGNED_INT = 4,
            PT_EIB_FLOAT = 5,
            PT_DATE = 6,
            PT_TIME = 7,
            PT_LONG = 8,
            PT_UNSIGNED_LONG = 9,
            PT_FLOAT = 10,
            PT_STRING = 16
        }

        /// <summary>
        /// Bit form of the letter string kept in Datapoint.LteInfo: Read is 'r', Write is 'w',
        /// InfoReport is 'i', Init is 'R' or 'W' and Heartbeat is 'h' or 'H', the case of the last
        /// two following the direction. GetInfo and GetInfoString convert between the forms, so a
        /// check box handler can flip one bit and write the string back.
        /// </summary>
        [Flags]
        public enum MappingLteInfoEnum
        {
            None = 0x00,
            Read = 0x01,
            Write = 0x02,
            InfoReport = 0x04,
            Init = 0x08,
            Heartbeat = 0x10
        }

        public enum MappingStateIdEnum
        {
            IGNORE = -1,
            SUCCESS = 0,
            HARDWARE = 1,
            NO_INIT = 2,
            OUT_OF_MEMORY = 3,
            DOUBLE_OBJ = 4,
            RECEIVE = 5,
            ERR_UPDATE = 6,
            ERR_COV = 7,
            ERR_CONV = 8,
            ERR_CREATE = 9,
            NOBUS = 10,
            DOUBLE_ADDR = 11,
            SEND_HEARTBEAT = 12,
            REC_HEARTBEAT = 13,
            MSG_QUEUE_OVERFLOW = 0x4000,
            COM_ERROR = 0x8000,
            UNKNOWN = 0xffff
        }

        #region Private Fields

        /// <summary>
        /// Designer category used by every public property of the control; all of them are also
        /// marked Browsable(false).
        /// </summary>
        private const string PropertyCategory = "Misc";

        // min-max (hex): 0xCB84-0xCBE7
        private const ushort ObjectMinValue = 52100;
        /// <summary>
        /// Together with ObjectMinValue this bounds the object types that CreateObjectType and
        /// RenumberGroups give to groups: 52199 - 52100 + 1 = 100 values, one per group.
        /// </summary>
        private const ushort ObjectMaxValue = 52199;

        /// <summary>
        /// Range of the property byte given to each variable of a group by CreateProperty: 0xfe -
        /// 0x33 + 1 = 204 values. RenumberVariables tests the upper bound strictly, so it assigns
        /// no higher than 0xfd.
        /// </summary>
        private const byte PropertyMinValue = 0x33;
        private const byte PropertyMaxValue = 0xfe;

        /// <summary>
        /// Member id written into every mapping-file line through ObjectId.Build and, as the four
        /// hex digits "8007", into the memberid attribute of the XML root.
        /// </summary>
        private const ushort MemberIdLte = 0x8007;

        private readonly LogWriter _log = LogWriter.GetInstance();
        /// <summary>
        /// Resolves object names for new datapoints; InitLanguage must configure it before
        /// GetObjectDescription is used.
        /// </summary>
        private readonly Mapping _mapping = new Mapping();

        /// <summary>
        /// True until RefreshTreeView first finds an assignment whose variable is missing from the
        /// catalog; that run logs the summary error and clears it, so later refreshes log only the
        /// per-variable warnings for the rest of the control's lifetime.
        /// </summary>
        private bool _databaseMistmatch = true;
        /// <summary>
        /// Folder of the project database. If ProjectDirectory was never set it stays empty, and
        /// Path.Combine then yields just the relative name CCMLTE.sdf.
        /// </summary>
        private string _inputDir = string.Empty;
        /// <summary>
        /// OEM project folder, kept only when it holds OEM.rnp (see ProjectPathOem). Empty means
        /// SetDatabase passes an empty OEM file name and CheckStart refuses to start.
        /// </summary>
        private string _pathOem = string.Empty;
        private string _mappingFile = string.Empty;
        /// <summary>
        /// Node last reported by AfterSelect; null until the first selection, and each context-menu
        /// handler that needs a node tests it first.
        /// </summary>
        private TreeNode _currentNode;
        /// <summary>
        /// Catalog database with sets, groups and variables, created by SetDatabase during Start
        /// and released by Stop. Most handlers call it without a null test, so they rely on Start
        /// having run.
        /// </summary>
        private DatabaseProvider _dbConOem;
        /// <summary>
        /// Project database with the Datapoint rows that tie objects to catalog variables; it has
        /// the same lifetime as _dbConOem.
        /// </summary>
        private DatabaseProvider _dbConUsr;
        /// <summary>
        /// While true, the editor change handlers return before touching the database, so setting
        /// Checked or Text values in code produces no writes and no Modified events.
        /// </summary>
        private bool _init;
        private bool _modified;
        /// <summary>
        /// Set on every mouse down in the tree and cleared only by btnRename_Click.
        /// tvComChannel_BeforeLabelEdit cancels edits while it is set, so clicking a selected node
        /// does not start renaming, whereas the Rename item (F2) does.
        /// </summary>
        private bool _simpleMouseClickOnTreeview;

        #endregion

        #region Constructors

        /// <summary>
        /// _init is raised around InitializeComponent so that any change event fired while the
        /// designer assigns initial Checked or Text values stops at the _init test, before the
        /// handlers reach database fields that are still null.
        /// </summary>
        public CcmLteControl()
        {
            _init = true;
            InitializeComponent();
            _init = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised from the Modified setter only when it is set to true; a subscriber can clear
        /// ModifiedEventArgs.Modified to keep the flag false.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Raised by InitEditorWithComVariable when the loaded datapoint yields a valid object id,
        /// so a host can follow the selection.
        /// </summary>
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        #endregion

        #region Properties

        /// <summary>
        /// Set the modified flag.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            // False is stored without raising anything; true raises ControlModified and stores
            // whatever value the handlers leave in the event args.
            set { _modified = OnControlModified(value); }
        }

        /// <summary>
        /// Help namespace
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// Set the project directory (Needed for local DB).
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ProjectDirectory
        {
            set
            {
                // Null or empty input leaves the previous folder in place; otherwise the project
                // database is looked for in the "Input" subfolder.
                if (!string.IsNullOrEmpty(value)) { _inputDir = Path.Combine(value, "Input"); }
            }
        }

        /// <summary>
        /// Set the project path for the custom OEM.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ProjectPathOem
        {
            set
            {
                // An empty value clears the OEM path. A non-empty one is trimmed and kept only if
                // OEM.rnp exists in it, otherwise it is cleared as well, and SetDatabase and
                // CheckStart then see no OEM project.
                if (string.IsNullOrEmpty(value))
                {
                    _pathOem = string.Empty;
                    return;
                }
                _pathOem = value.Trim();
                string filename = Path.Combine(_pathOem, "OEM.rnp");
                if (!File.Exists(filename))
                {
                    _pathOem = string.Empty;
                }
            }
        }

        /// <summary>
        /// Set the ObjectTypeDescription.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public ObjectTypeDescription ObjectTypeDescription { private get; set; }

        /// <summary>
        /// Set the ObjectInstanceDataDefault.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        /// <summary>
        /// Get/Set the database files for object resolving.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageObjectFiles { private get; set; }

        /// <summary>
        /// Get/Set the database files for object member resolving.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageMemberFiles { private get; set; }

        /// <summary>
        /// Get/Set the database files for member state resolving.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public string[] LanguageDescriptions { private get; set; }

        /// <summary>
        /// Get/Set the database files for global texts resolving.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] GlobalTextFiles { private get; set; }

        /// <summary>
        /// Get/Set the language.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public int Language { private get; set; }

        /// <summary>
        /// Get/Set the mapping file.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string MappingFile
        {
            get { return _mappingFile; }
            // The trimmed value is the mapping file path in Save, which also derives the XML file
            // name from it by swapping the extension to .xml.
            set { _mappingFile = value.Trim(); }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Set the databases.
        /// </summary>
        private void SetDatabase()
        {
            // The OEM database lies in the "Mapping" subfolder of the OEM project; without a
            // usable OEM folder the name is empty. CheckStart builds the same two paths, so the
            // two methods must stay in step.
            string filenameOem = !string.IsNullOrEmpty(_pathOem) && Directory.Exists(_pathOem)
                ? Path.Combine(_pathOem, "Mapping", "CCMLTEOEM.sdf")
                : string.Empty;
            string filenameUsr = Path.Combine(_inputDir, "CCMLTE.sdf");
            // Creation scripts taken from the template directory, one per database, handed to each
            // provider together with its file name.
            string createSdfPathOem = Path.Combine(ProjectInfo.TemplateDirectory, "CCMLTEOEM_Create.sqlce");
            string createSdfPathUsr = Path.Combine(ProjectInfo.TemplateDirectory, "CCMLTE_Create.sqlce");

            // Both providers send their info messages to dbCon_InfoMessage. Each Start call builds
            // a new pair and overwrites the references held in these two fields.
            _dbConOem = new DatabaseProvider(
                filenameOem, true, false,createSdfPathOem, dbCon_InfoMessage);

            _dbConUsr = new DatabaseProvider(
                filenameUsr, false, false, createSdfPathUsr, dbCon_InfoMessage);
        }
      
        private void dbCon_InfoMessage(object sender, SqlCeInfoMessageEventArgs e)
        {
            // Info messages from either database go to the log at Info level, tagged with the
            // control's Text.
            _log.WriteLog(e.Message, LogLevel.Info, Text);
        }

        /// <summary>
        /// Release the databases.
        /// </summary>
        private void ReleaseDatabase()
        {
            // Each provider is closed, disposed and set to null, so a second Stop does nothing and
            // a later Start builds fresh providers.
            if (_dbConOem != null)
            {
                _dbConOem.Close();
                _dbConOem.Dispose();
                _dbConOem = null;
            }

            if (_dbConUsr != null)
            {
                _dbConUsr.Close();
                _dbConUsr.Dispose();
                _dbConUsr = null;
            }
            
        }

        /// <summary>
        /// Save all modifications in the database.
        /// </summary>
        private void SaveDatabase()
        {
            // Commits pending changes in both databases; a provider that is null because it was
            // never created or was already released is skipped.
            if (_dbConOem != null)
            {
                _dbConOem.Save();
            }

            if (_dbConUsr != null)
            {
                _dbConUsr.Save();
            }
        }

        /// <summary>
        /// Init the language setup.
        /// </summary>
        public void InitLanguage()
        {
            // Copies the host-set properties into _mapping and builds its queries. Start calls
            // this after filling the tree, so those properties must be assigned before Start.
            _mapping.ObjectTypeDescription = ObjectTypeDescription;
            _mapping.ObjectInstanceDataDefault = ObjectInstanceDataDefault;
            _mapping.SetQuery(LanguageObjectFiles, LanguageMemberFiles, GlobalTextFiles, LanguageDescriptions, Language);
        }

        /// <summary>
        /// Get the object text for the given objectType and objectUniqueId (only objectowner).
        /// </summary>
        /// <param name="objectType">Object type</param>
        /// <param name="objectUniqueId">Unique id</param>
        /// <returns>Name</returns>
        private string GetObjectDescription(ushort objectType, uint objectUniqueId)
        {
            // The id is built with member -1 and resolved through _mapping; the resulting text
            // becomes Datapoint.Name in AddOrUpdateSelectedDatapoint.
            var obj = new ObjectId(objectType, objectUniqueId, -1);
            return _mapping.QueryObjectName(obj, false);
        }

        /// <summary>
        /// Refresh the tree view of CA variables and datapoint assignments.
        /// </summary>
        private void RefreshTreeView()
        {
            try
            {
                // The tree is cleared and rebuilt purely from the databases, so node labels or
                // Tags changed only in the tree are replaced by stored values. The catalog
                // provider is refreshed before reading.
                Cursor = Cursors.WaitCursor;
                tvComChannel.Nodes.Clear();
                _dbConOem.Refresh();

                // All assignments are read once and used twice: to colour catalog variables and,
                // in the second pass, to add placeholder nodes for references the catalog lacks.
                var datapointsStg = Datapoint.GetAll(_dbConUsr);
                var comSets = ComSet.GetAll(_dbConOem);

                foreach (var comSet in comSets)
                {
                    TreeNode tnComSet = tvComChannel.Nodes.Add(comSet.Name);
                    // The int id in Tag is cast back with (int) by the handlers, and the
                    // "tnComSet", "tnComGroup" or "tnComVariable" prefix in Name tells them which
                    // table it belongs to.
                    tnComSet.Tag = comSet.Id;
                    tnComSet.Name = "tnComSet" + comSet.Id.ToString(CultureInfo.InvariantCulture);

                    var comGroups = ComGroup.GetByIdSet(_dbConOem, comSet.Id);

                    foreach (var comGroup in comGroups)
                    {
                        TreeNode tnComGroup = tnComSet.Nodes.Add(comGroup.Name);
                        tnComGroup.Tag = comGroup.Id;
                        tnComGroup.Name = "tnComGroup" + comGroup.Id.ToString(CultureInfo.InvariantCulture);

                        var comVariables = ComVariable.GetByIdGroup(_dbConOem, comGroup.Id);

                        foreach (var comVariable in comVariables)
                        {
                            TreeNode tnComVariable = tnComGroup.Nodes.Add(comVariable.Name);
                            tnComVariable.Tag = comVariable.Id;
                            tnComVariable.Name = "tnComVariable" + comVariable.Id.ToString(CultureInfo.InvariantCulture);
                            // Gray marks a variable with no assignment; the scan below turns it
                            // green as soon as any datapoint refers to the same variable id, the
                            // same colours AddOrUpdateSelectedDatapoint and btnUnassign_Click use.
                            tnComVariable.ForeColor = Color.Gray;

                            // set green if this variable is used in cross referencing of local database
                            foreach (var datapoint in datapointsStg)
                            {
                                if (comVariable.Id == datapoint.IdVar)
                                {
                                    tnComVariable.ForeColor = Color.Green;
                                    break;
                                }
                            }
                        } 
                    }
                }

                // check treeview datapoints with database comdata
                foreach (var datapoint in datapointsStg)
                {
                    // TreeReference holds one "name|id" line per level, set first, as built in
                    // AddOrUpdateSelectedDatapoint. For "Set1|1", "Group2|2", "Variable7|7" the
                    // parse below yields set 1, group 2 and variable 7 with their names at the
                    // time of storing. References with fewer than three non-empty lines are
                    // skipped.
                    string[] treeReference = datapoint.TreeReference
                                                      .Split(new[] {Environment.NewLine},
                                                             StringSplitOptions.RemoveEmptyEntries);

                    if (treeReference.Length < 3)
                    {
                        continue;
                    }

                    string[] treevalues = treeReference[0].Split('|');
                    string lteStg = treevalues[0];
                    // varIdStg receives the set id from the first line and varIdStg2 the variable
                    // id from the third; ids that do not parse are read with 0 passed to
                    // ConvertString as the default.
                    int varIdStg = ConvertString.ToInt32(treevalues[1], 0);
                    treevalues = treeReference[1].Split('|');
                    string groupStg = treevalues[0];
                    int grpIdStg = ConvertString.ToInt32(treevalues[1], 0);
                    treevalues = treeReference[2].Split('|');
                    string variableStg = treevalues[0];
                    int varIdStg2 = ConvertString.ToInt32(treevalues[1], 0);

                    bool nodeFound = false;
                    TreeNode tnSetStg = null;
                    TreeNode tnGrpStg = null;

                    // search reference node in set
                    for (int i = 0; i < tvComChannel.Nodes.Count; i++)
                    {
                        // Sets are matched by id only, so a renamed set still matches and the
                        // stored name is used only when a placeholder node has to be made.
                        if ((int) tvComChannel.Nodes[i].Tag == varIdStg)
                        {
                            tnSetStg = tvComChannel.Nodes[i];
                            nodeFound = true;
                            break;
                        }
                    }

                    // A reference to a set the catalog no longer has gets a placeholder node in
                    // NotFoundColor carrying the stored name and id, so the assignment stays
                    // visible. Later datapoints with the same set id find this placeholder in the
                    // search above and do not add a second one.
                    if (!nodeFound)
                    {
                        tnSetStg = new TreeNode(lteStg)
                        {
                            ForeColor = RainbowComponents.Definitions.NotFoundColor,
                            Name =
                                "tnComSet" +
                                varIdStg.ToString(
                                    CultureInfo.InvariantCulture)
                            ,
                            Tag = varIdStg
                        };
                        tvComChannel.Nodes.Add(tnSetStg);
                    }

                    // search reference node in group
                    nodeFound = false;
                    for (int i = 0; i < tnSetStg.Nodes.Count; i++)
                    {
                        if ((int) tnSetStg.Nodes[i].Tag == grpIdStg)
                        {
                            tnGrpStg = tnSetStg.Nodes[i];
                            nodeFound = true;
                            break;
                        }
                    }

                    // Same placeholder rule one level down, within whichever set node was found or
                    // created.
                    if (!nodeFound)
                    {
                        tnGrpStg = new TreeNode(groupStg)
                        {
                            ForeColor = RainbowComponents.Definitions.NotFoundColor,
                            Name =
                                "tnComGroup" +
                                grpIdStg.ToString(
                                    CultureInfo.InvariantCulture)
                            ,
                            Tag = grpIdStg
                        };
                        tnSetStg.Nodes.Add(tnGrpStg);
                    }

                    // search reference node in variable
                    nodeFound = false;
                    // For the variable only presence is checked; a found node keeps the colour
                    // given in the first pass.
                    for (int i = 0; i < tnGrpStg.Nodes.Count; i++)
                    {
                        if ((int) tnGrpStg.Nodes[i].Tag == varIdStg2)
                        {
                            nodeFound = true;
                            break;
                        }
                    }

                    // Only a missing variable counts as a database mismatch: the summary error is
                    // logged once for the control, followed by a warning per variable such as
                    // "Variable Set1/Group2/Variable7 not found." built from the stored names.
                    if (!nodeFound)
                    {
                        TreeNode tnVariable = new TreeNode(variableStg)
                        {
                            ForeColor = RainbowComponents.Definitions.NotFoundColor,
                            Name = "tnComVariable" + varIdStg2.ToString(CultureInfo.InvariantCulture),
                            Tag = varIdStg2
                        };
                        tnGrpStg.Nodes.Add(tnVariable);

                        if (_databaseMistmatch)
                        {
                            _databaseMistmatch = false;
                            _log.WriteLog(
                                "A mismatch between the local database and the OEM database found. See the protocol window for more information.",
                                LogLevel.Error, Text);
                        }

                        _log.WriteLog(
                            string.Format("Variable {0}/{1}/{2} not found.", lteStg, groupStg, variableStg),
                            LogLevel.Warn, Text);
                    }
                }

                // After every rebuild only the set nodes remain expanded into view.
                tvComChannel.CollapseAll();
            }
            catch (Exception ex)
            {
                // Any exception while reading or parsing ends the refresh with a logged error and
                // leaves the tree as far as it got; the finally block still restores the cursor.
                _log.WriteLog(string.Format("Error while refreshing the treeview. Error: {0}.", ex.Message),
                              LogLevel.Error, Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Checks if the described analyzing can be started.
        /// </summary>
        /// <returns>true if no error</returns>
        public bool CheckStart()
        {
            // Meant to run before Start: it builds the same paths as SetDatabase and returns
            // false, after a warning box, when there is no OEM project or
            // DatabaseProvider.IsReadOnly reports either file read-only.
            bool returnOk = false;
            string filenameOem = !string.IsNullOrEmpty(_pathOem) && Directory.Exists(_pathOem)
                ? Path.Combine(_pathOem, "Mapping", "CCMLTEOEM.sdf")
                : string.Empty;
            string filenameUsr = Path.Combine(_inputDir, "CCMLTE.sdf");

            if (string.IsNullOrEmpty(filenameOem))
            {
                MessageBox.Show("OEM project is not available!", Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
            else if (DatabaseProvider.IsReadOnly(filenameOem, true) ||
                     DatabaseProvider.IsReadOnly(filenameUsr, false))
            {
                MessageBox.Show(
                    "The Database is already opened by somebody else." + Environment.NewLine +
                    "You have only read access to the database!",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                returnOk = true;
            }
            return returnOk;
        }

        /// <summary>
        /// Starts the analyzing described in the control.
        /// </summary>
        /// <returns>true if no error</returns>
        public bool Start()
        {
            bool returnOk = false;
            // Creates both providers, then fills the tree and configures _mapping only if both are
            // open; otherwise false is returned at once. If both open but either is read-only the
            // tree is still shown and false is returned, and the handlers' IsOpenReadOnly tests
            // then block editing.
            SetDatabase();
            if (_dbConOem.IsOpen() && _dbConUsr.IsOpen())
            {
                RefreshTreeView();
                InitLanguage();
                returnOk = !_dbConOem.IsOpenReadOnly() && !_dbConUsr.IsOpenReadOnly();
            }
            return returnOk;
        }

        /// <summary>
        /// Stops any analyzing.
        /// </summary>
        /// <returns>true if no error</returns>
        public bool Stop()
        {
            // Only releases the providers, so the result is always true.
            ReleaseDatabase();
            return true;
        }

        /// <summary>
        /// Write the mapping file.
        /// </summary>
        /// <returns>true if ok</returns>
        public bool Save()
        {
            // Both databases are committed first so the datapoints read below match what is
            // stored. The mapping file is rewritten from scratch in UTF-16 (Encoding.Unicode), and
            // the XML file is saved while the writer is still open.
            SaveDatabase();
            Encoding unicoded = Encoding.Unicode;
            using (StreamWriter sw = new StreamWriter(_mappingFile, false, unicoded, 4096))
            {
                var datapoints = Datapoint.GetAll(_dbConUsr);
                // Counts datapoints per LTE object type: the 11th and later datapoints of one type
                // are left out of the mapping file with a warning, while the XML pass below still
                // lists every datapoint.
                var ltes = new Dictionary<int, int>();

                // write the mapping file
                foreach (var datapoint in datapoints)
                {
                    // A datapoint whose variable is missing from the catalog only causes a
                    // warning; it is still written, with an empty reference path because the
                    // lookup chain below then finds nothing.
                    if (!ComVariable.CheckId(_dbConOem, datapoint.IdVar))
                    {
                        _log.WriteLog(
                            string.Format("Variable with the Objecttype={0} not found",
                                          ConvertString.ToString(datapoint.LteObject)), LogLevel.Warn, Text);
                    }
                    if (!ltes.ContainsKey(datapoint.LteObject)) ltes.Add(datapoint.LteObject, 0);
                    if (++ltes[datapoint.LteObject] > 10)
                    {
                        _log.WriteLog(
                            string.Format(
                                "You can only assign 10 entries for each objecttype. Objecttype='{0}'",
                                ConvertString.ToString(datapoint.LteObject)),
                            LogLevel.Warn, Text);
                    }
                    else
                    {
                        // Builds
                        // "<member,0xSSSS,object,instance,property,addressIndex,datatype,info>".
                        // StateId is cast to ushort before hex formatting, so the -1 from
                        // GetStateId prints as 0xFFFF.
                        string modid = "<" + ObjectId.Build(datapoint.MemId) + ",0x" + ((ushort) datapoint.StateId).ToString("X04") + "," +
                                       ConvertString.ToString(datapoint.LteObject) + ',' +
                                       ConvertString.ToString(datapoint.LteObjectInst) + ',' +
                                       ConvertString.ToString(datapoint.LteProperty) + ',' +
                                       ConvertString.ToString(datapoint.LteAddressIndex) + ',' +
                                       ConvertString.ToString(datapoint.LteDatatype) + ',' +
                                       datapoint.LteInfo;

                        // Only a lowercase 'h' (heartbeat on Receive) adds "=" and the
                        // substitution value, the same case in which EnableControls makes that
                        // field editable.
                        if (datapoint.LteInfo.Contains("h"))
                        {
                            modid += "=" + ConvertString.ToString(datapoint.SubstitutionValue);
                        }
                        modid += ">";
                       
                        string refStg = string.Empty;
                        // Walks variable, group and set in the catalog to build
                        // "Set/Group/Variable" from the current names; a missing level leaves the
                        // reference empty.
                        var comVariable = ComVariable.GetById(_dbConOem, datapoint.IdVar);
                        if (comVariable != null)
                        {
                            var comGroup = ComGroup.GetById(_dbConOem, comVariable.IdGrp);
                            if (comGroup != null)
                            {
                                var comSet = ComSet.GetById(_dbConOem, comGroup.IdSet);
                                if (comSet != null)
                                {
                                    refStg = comSet.Name + "/" + comGroup.Name + "/" + comVariable.Name;
                                }
                            }
                        }

                        // One tab-separated line per datapoint: object id, LTE member id,
                        // reference path, then the same module string twice.
                        string stg = datapoint.ObjId + '\t' + ObjectId.Build(MemberIdLte) + '\t' + refStg +
                                     '\t' + modid + '\t' + modid;
                        sw.WriteLine(stg);
                    }
                }

                // write the XML file
                string xmlName = Path.ChangeExtension(_mappingFile, ".xml");
                // The XML sits beside the mapping file with extension .xml; its root "assignments"
                // carries memberid "8007" and language "4000", both as four-digit hex.
                var xmlDoc = new System.Xml.XmlDocument();
                var xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
                xmlDoc.AppendChild(xmlDeclaration);
                var xmlRcRoot = xmlDoc.CreateElement("assignments");
                xmlDoc.AppendChild(xmlRcRoot);

                var xmlAttributeMemberId = xmlRcRoot.Attributes.Append(xmlDoc.CreateAttribute("memberid"));
                xmlAttributeMemberId.InnerText = MemberIdLte.ToString("X4");
                var xmlAttributeLanguage = xmlRcRoot.Attributes.Append(xmlDoc.CreateAttribute("language"));
                xmlAttributeLanguage.InnerText = ((short) 0x4000).ToString("X4");

                foreach (var datapoint in datapoints)
                {
                    // Here names come from the stored TreeReference, not from the catalog, so they
                    // are as last written by AddOrUpdateSelectedDatapoint or the label-edit
                    // handler. Datapoints without a three-line reference get no element.
                    string variablePathOnly = GetVariablePathOnlyFromTreeReference(datapoint.TreeReference);
                    if (string.IsNullOrWhiteSpace(variablePathOnly))
                    {
                        continue;
                    }

                    var pathParts = variablePathOnly.Split('/');
                    var xmlRcNode = xmlDoc.CreateElement("object");
                    xmlRcRoot.AppendChild(xmlRcNode);
                    var xmlSetAttribute = xmlRcNode.Attributes.Append(xmlDoc.CreateAttribute("set"));
                    // A non-empty path is a join of three names, so splitting on '/' yields at
                    // least the three parts read here.
                    xmlSetAttribute.InnerText = pathParts[0];
                    var xmlGroupAttribute = xmlRcNode.Attributes.Append(xmlDoc.CreateAttribute("group"));
                    xmlGroupAttribute.InnerText = pathParts[1];
                    var xmlVariableAttribute = xmlRcNode.Attributes.Append(xmlDoc.CreateAttribute("variable"));
                    xmlVariableAttribute.InnerText = pathParts[2];
                    // The element text is the full id with member, built from ObjId and MemId.
                    xmlRcNode.InnerText = ObjectId.Build(datapoint.ObjId, datapoint.MemId);
                }

                xmlDoc.Save(xmlName);
            }

            return true;
        }

        /// <summary>
        /// Extract the path for a given tree reference (i.e. remove the subnode id).
        /// </summary>
        /// <param name="treeReference">tree reference of a datapoint db object</param>
        /// <returns>the variable path only (set/group/variable)</returns>
        private static string GetVariablePathOnlyFromTreeReference(string treeReference)
        {
            // Null gives an empty string, as does a reference with fewer than three non-empty
            // lines. Example: "Set1|1", "Group2|2", "Variable7|7" separated by newlines gives
            // "Set1/Group2/Variable7", the ids after '|' being dropped.
            if (null == treeReference) { return string.Empty; }
            var treeReferenceSplitted = treeReference.Split(new[] { Environment.NewLine },
                                                            StringSplitOptions.RemoveEmptyEntries);

            string variablePath = string.Empty;
            if (treeReferenceSplitted.Length >= 3)
            {
                variablePath = string.Join("/",
                                           treeReferenceSplitted[0].Split('|')[0],
                                           treeReferenceSplitted[1].Split('|')[0],
                                           treeReferenceSplitted[2].Split('|')[0]);
            }
            return variablePath;
        }

        /// <summary>
        /// Create an Object Type.
        /// </summary>
        /// <param name="id">Set database id</param>
        /// <returns>Created Object Type</returns>
        private int CreateObjectType(int id)
        {
            // The group's database id is mapped straight onto the range: id 1 gives 52100, id 100
            // gives 52199. From id 101 the value passes ObjectMaxValue, and the lowest type not
            // used by any stored group is searched for instead.
            int objectType = ObjectMinValue + id - 1;

            if (objectType > ObjectMaxValue)
            {
                var comGroups = ComGroup.GetAll(_dbConOem);
                // When there are already as many groups as the 100 types, the search is not
                // attempted and ErrCCMNoObjectType is thrown.
                if (comGroups.Length >= (ObjectMaxValue - ObjectMinValue + 1))
                {
                    throw new Exception(Errors.ErrCCMNoObjectType);
                }

                _log.WriteLog("A free LTE Objecttype will be reused.", LogLevel.Warn, Text);

                var usedObjectTypes = comGroups.Select(cg => cg.ObjectType).ToList();
                usedObjectTypes.Sort();

                // 0 lies outside the range, so it marks "nothing free" after the scan.
                objectType = 0;
                for (int i = ObjectMinValue; i <= ObjectMaxValue; i++)
                {
                    if (!usedObjectTypes.Contains(i))
                    {
                        objectType = i;
                        break;
                    }
                }

                if (objectType == 0) { throw new Exception(Errors.ErrCCMNoObjectType); }
            }

            return objectType;
        }

        /// <summary>
        /// Create a Property.
        /// </summary>
        /// <param name="iIdGroup">Group database id</param>
        /// <param name="propertyIdCounter">Counter id of properties</param>
        /// <returns>Propety</returns>
        private byte CreateProperty(int iIdGroup, int propertyIdCounter)
        {
            // Same scheme per group for variables: counter 1 gives 0x33 and counter 204 gives
            // 0xfe, while counter 205 computes 255 and falls back to the lowest byte no variable
            // of the group uses. The early byte cast only matters when the value is in range;
            // otherwise it is replaced.
            int propertyValue = PropertyMinValue + propertyIdCounter - 1;
            byte property = (byte) propertyValue;

            if (propertyValue > PropertyMaxValue)
            {
                var comVariables = ComVariable.GetByIdGroup(_dbConOem, iIdGroup);
                // A group that already has 204 variables has no free byte, so ErrCCMNoProperty is
                // thrown before searching.
                if (comVariables.Length >= (PropertyMaxValue - PropertyMinValue + 1))
                {
                    throw new Exception(Errors.ErrCCMNoProperty);
                }

                _log.WriteLog("A free LTE property will be reused.", LogLevel.Warn, Text);

                var usedProperties = new List<byte>(comVariables.Length);
                usedProperties.AddRange(comVariables.Select(cv => cv.Prop));
                usedProperties.Sort();

                property = 0;
                // The loop variable is a byte, but the bound 0xfe stays below 255, so the
                // increment ends the loop before it could wrap; 0 again marks "nothing free".
                for (byte i = PropertyMinValue; i <= PropertyMaxValue; i++)
                {
                    if (!usedProperties.Contains(i))
                    {
                        property = i;
                        break;
                    }
                }

                if (property == 0) { throw new Exception(Errors.ErrCCMNoProperty); }
            }

            return property;
        }

        /// <summary>
        /// Init the editor for the given variable id.
        /// </summary>
        /// <param name="iVarId">Variable database id</param>
        private void InitEditorWithComVariable(int iVarId)
        {
            // _init stays raised for the whole fill so the Checked and Text assignments below
            // reach no database code through the change handlers.
            _init = true;
            // With a read-only project database the editor panel is hidden rather than shown
            // disabled.
            if(_dbConUsr.IsOpenReadOnly() )
            {
                gbxVariablePath.Visible = false;
            }
            else
            {
                var dp = Datapoint.GetByIdVar(_dbConUsr, iVarId);
                ObjectId objectId = null;
                if (dp != null)
                {
                    // If the id is valid and ObjectInstanceDataDefault is set, the id is rebuilt
                    // with the name ObjectInstanceDataDefault builds for it, and that form is
                    // shown in the text box.
                    objectId = new ObjectId(dp.ObjId, dp.MemId);
                    if (objectId.Valid && ObjectInstanceDataDefault != null)
                    {
                        objectId = new ObjectId(objectId, ObjectInstanceDataDefault.BuildName(objectId));
                    }
                    txtObject.Text = objectId.Build();
                    txtAddressIndex.Text = ConvertString.ToString(dp.LteAddressIndex);
                    SetInfoValue(dp.LteInfo);
                    txtInstance.Text = ConvertString.ToString(dp.LteObjectInst);
                    txtSubstValue.Text = ConvertString.ToString(dp.SubstitutionValue);
                }
                else
                {
                    // Without an assignment the panel shows Send, no options, 5.0, 2 and 1, the
                    // designer's initial values and the same defaults used when parsing those
                    // boxes.
                    txtObject.Text = string.Empty;
                    SetInfoValue(MappingLteInfoEnum.None);
                    txtSubstValue.Text = @"5.0";
                    txtAddressIndex.Text = @"2";
                    txtInstance.Text = @"1";
                }
                gbxVariablePath.Visible = true;
                // Runs after the direction and heartbeat are loaded so the substitution field's
                // enabled state matches them.
                EnableControls();
                if (ObjectId.IsValid(objectId))
                {
                    OnObjectIdSelect(objectId);
                }
            }
            _init = false;
        }

        /// <summary>
        /// Add a new datapoint or update an existing for the currently selected tree view node.
        /// </summary>
        /// <param name="obj">Object id</param>
        private void AddOrUpdateSelectedDatapoint(ObjectId obj)
        {
            // Only variable nodes (level 2) take an assignment; invalid ids and other levels
            // return silently. A node must be selected, since SelectedNode is used without a null
            // test.
            if (!ObjectId.IsValid(obj) || tvComChannel.SelectedNode.Level != 2) { return; }

            int iVarId = (int) tvComChannel.SelectedNode.Tag;
            var comVariable = ComVariable.GetById(_dbConOem, iVarId);
            if (comVariable != null)
            {
                // get datatype checked by the relation table
                MappingLteDatatypeEnum datatype = (MappingLteDatatypeEnum) comVariable.DataType;
                var dp = Datapoint.GetByIdVar(_dbConUsr, iVarId);
                // An existing datapoint is overwritten with the dropped object and the current
                // panel values. LteObject, LteProperty and TreeReference are set only when the
                // datapoint is first created below, so they keep their values from then.
                if (dp != null)
                {
                    // Text that does not parse is read with the defaults handed to ConvertString:
                    // 2 for the address index, 1 for the instance and 5 for the substitution
                    // value.
                    dp.LteAddressIndex = ConvertString.ToInt16(txtAddressIndex.Text, 2);
                    dp.LteDatatype = (byte)datatype;
                    dp.LteInfo = GetInfoValueString();
                    dp.LteObjectInst = ConvertString.ToInt32(txtInstance.Text.Trim(), 1);
                    dp.Name = GetObjectDescription(obj.Type, obj.UniqueId);
                    dp.ObjId = ObjectId.Build(obj.Type, obj.UniqueId);
                    dp.MemId = obj.MemberId;
                    dp.StateId = GetStateId(obj);
                    dp.SubstitutionValue = ConvertString.ToDouble(txtSubstValue.Text, 5d);
                    dp.Update(_dbConUsr);
                    Modified = true;
                }
                else
                {
                    var comGroup = ComGroup.GetById(_dbConOem, comVariable.IdGrp);
                    if (comGroup != null)
                    {
                        var info = GetInfoValueString();
                        var name = GetObjectDescription(obj.Type, obj.UniqueId);
                        var stateId = GetStateId(obj);
                        // A new datapoint takes the group's object type and the variable's
                        // property byte from the catalog, plus the current panel values.
                        dp = new Datapoint
                             {
                                 IdVar = comVariable.Id,
                                 LteAddressIndex = ConvertString.ToInt16(txtAddressIndex.Text, 2),
                                 LteDatatype = (byte)datatype,
                                 LteInfo = info,
                                 LteObject = comGroup.ObjectType,
                                 LteObjectInst = ConvertString.ToInt16(txtInstance.Text.Trim(), 1),
                                 LteProperty = comVariable.Prop,
                                 Name = name,
                                 ObjId = ObjectId.Build(obj.Type, obj.UniqueId),
                                 MemId = obj.MemberId,
                                 StateId = stateId,
                                 SubstitutionValue = ConvertString.ToDouble(txtSubstValue.Text, 5d)
                             };

                        // TreeReference is built by walking from the selected node to the root and
                        // reversing, giving one "Text|Tag" line per level. For "Variable7" (id 7)
                        // in "Group2" (2) under "Set1" (1) the result is "Set1|1", "Group2|2",
                        // "Variable7|7", each ending in Environment.NewLine; RefreshTreeView, Save
                        // and the label-edit handler parse this layout.
                        TreeNode tn = tvComChannel.SelectedNode;
                        var treeReference = new List<string>();
                        while (tn != null)
                        {
                            treeReference.Add(tn.Text + '|' + tn.Tag + Environment.NewLine);
                            tn = tn.Parent;
                        }
                        treeReference.Reverse();
                        var sb = new StringBuilder(treeReference.Count);
                        foreach (string stg in treeReference)
                        {
                            sb.Append(stg);
                        }
                        dp.TreeReference = sb.ToString();

                        dp.Insert(_dbConUsr);
                        Modified = true;
                    }
                    else
                    {
                        // A variable whose group is missing from the catalog cannot be assigned;
                        // the exception is not caught here or in txtObject_DragDrop.
                        throw new Exception("Communication LTEObjecttype not found.");
                    }
                }
                // Green matches the colour RefreshTreeView gives to assigned variables.
                tvComChannel.SelectedNode.ForeColor = Color.Green;
                Modified = true;
            }
            else
            {
                throw new Exception("Communication variable not found.");
            }
        }

        /// <summary>
        /// Get the respective state ID for the given object ID (i.e. the event state text identifier).
        /// </summary>
        /// <param name="objectId">object ID from drop action</param>
        /// <returns>state ID (if returned -1 the overall state or the state of responses must be used)</returns>
        private int GetStateId(ObjectId objectId)
        {
            // Checks two fixed member ids on the dropped object in this order and returns the
            // first one ObjectInstanceDataDefault contains, or -1 when neither is present.
            // ObjectInstanceDataDefault must be set here, as it is used without a null test.
            if (ObjectInstanceDataDefault.Contains(new ObjectId(objectId, 12356))) { return 12356; }
            if (ObjectInstanceDataDefault.Contains(new ObjectId(objectId, 20480))) { return 20480; }

            return -1;
        }

        /// <summary>
        /// Get the info value.
        /// </summary>
        /// <returns>Info value</returns>
        private string GetInfoValueString()
        {
            // Letter order is 'i', then 'w' for Send or 'r' for Receive, then the init letter ('W'
            // Send, 'R' Receive) and the heartbeat letter ('H' Send, 'h' Receive). Receive with
            // all three boxes ticked gives "irRh"; Send with only init gives "wW".
            var returnStg = new StringBuilder();
            if (chkInfoReport.Checked) { returnStg.Append("i"); }
            returnStg.Append(rbtnSend.Checked ? 'w' : 'r');
            if (chkInitSupport.Checked) { returnStg.Append(rbtnSend.Checked ? 'W' : 'R'); }
            if (chkHeartBeat.Checked) { returnStg.Append(rbtnSend.Checked ? 'H' : 'h'); }
            return returnStg.ToString();
        }

        /// <summary>
        /// Get the info value from the ENUM.
        /// </summary>
        /// <param name="info">Info value for masked info value</param>
        /// <returns>Info value</returns>
        private string GetInfoString(MappingLteInfoEnum info)
        {
            // Same letter order as GetInfoString but from flags. The direction letter is 'r' only
            // when Read is set and 'w' otherwise, even if Write is also unset; the Init and
            // Heartbeat letters are written once per direction bit present, so
            // Read|Init|Heartbeat|InfoReport gives "irRh" and with no direction bit they add
            // nothing.
            var sb = new StringBuilder();
            if ((info & MappingLteInfoEnum.InfoReport) == MappingLteInfoEnum.InfoReport) { sb.Append("i"); }
            sb.Append((info & MappingLteInfoEnum.Read) == MappingLteInfoEnum.Read ? "r" : "w");
            if ((info & MappingLteInfoEnum.Init) == MappingLteInfoEnum.Init)
            {
                if ((info & MappingLteInfoEnum.Read) == MappingLteInfoEnum.Read) { sb.Append("R"); }
                if ((info & MappingLteInfoEnum.Write) == MappingLteInfoEnum.Write) { sb.Append("W"); }
            }
            if ((info & MappingLteInfoEnum.Heartbeat) == MappingLteInfoEnum.Heartbeat)
            {
                if ((info & MappingLteInfoEnum.Read) == MappingLteInfoEnum.Read) { sb.Append("h"); }
                if ((info & MappingLteInfoEnum.Write) == MappingLteInfoEnum.Write) { sb.Append("H"); }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Get the masked info value.
        /// </summary>
        /// <param name="info">Info value</param>
        /// <returns>Masked info value</returns>
        private MappingLteInfoEnum GetInfo(string info)
        {
            // Letters are recognised in any order: "R" or "W" both mean Init and "h" or "H" both
            // mean Heartbeat. Null or blank gives None. "irRh" gives
            // Read|Init|Heartbeat|InfoReport and "wW" gives Write|Init.
            var infoValue = MappingLteInfoEnum.None;
            if (null != info && info.Trim().Length > 0)
            {
                string s = info.Trim();
                if (s.Contains("w")) { infoValue |= MappingLteInfoEnum.Write; }
                if (s.Contains("r")) { infoValue |= MappingLteInfoEnum.Read; }
                if (s.Contains("H") || s.Contains("h")) { infoValue |= MappingLteInfoEnum.Heartbeat; }
                if (s.Contains("R") || s.Contains("W")) { infoValue |= MappingLteInfoEnum.Init; }
                if (s.Contains("i")) { infoValue |= MappingLteInfoEnum.InfoReport; }
            }

            return infoValue;
        }

        /// <summary>
        /// Set the info value.
        /// </summary>
        /// <param name="info">Masked info value</param>
        private void SetInfoValue(MappingLteInfoEnum info)
        {
            // Read selects Receive and anything else Send, so None shows as Send.
            if ((info & MappingLteInfoEnum.Read) == MappingLteInfoEnum.Read)
            {
                rbtnReceive.Checked = true;
            }
            else
            {
                rbtnSend.Checked = true;
            }
            chkHeartBeat.Checked = (info & MappingLteInfoEnum.Heartbeat) == MappingLteInfoEnum.Heartbeat;
            chkInitSupport.Checked = (info & MappingLteInfoEnum.Init) == MappingLteInfoEnum.Init;
            chkInfoReport.Checked = (info & MappingLteInfoEnum.InfoReport) == MappingLteInfoEnum.InfoReport;
        }

        /// <summary>
        /// Set the info value.
        /// </summary>
        /// <param name="info">Info value</param>
        private void SetInfoValue(string info)
        {
            // String form of the same mapping: only a lowercase 'r' selects Receive, while init
            // and heartbeat letters count in either case. A non-null string is expected, as read
            // from Datapoint.LteInfo.
            if (info.Contains("r"))
            {
                rbtnReceive.Checked = true;
            }
            else
            {
                rbtnSend.Checked = true;
            }
            if (info.Contains("h") || info.Contains("H"))
            {
                chkHeartBeat.Checked = true;
            }
            else
            {
                chkHeartBeat.Checked = false;
            }
            chkInitSupport.Checked = info.Contains("R") || info.Contains("W");
            chkInfoReport.Checked = info.Contains("i");
        }

        private ComSet AddNewComSetToDb()
        {
            // The row is inserted under a placeholder name because its id is known only after
            // Insert; the name is then rewritten as "Set" plus that id, such as "Set4", and
            // updated. Groups and variables below use the same two-step pattern.
            var comSet = new ComSet { Name = "Set$$$" };
            comSet.Insert(_dbConOem);
            comSet.Name = string.Format("Set{0}", comSet.Id.ToString(CultureInfo.InvariantCulture));
            comSet.Update(_dbConOem);
            Modified = true;
            return comSet;
        }

        private ComGroup AddNewComGroupToDb(int idSet)
        {
            // If the set id is not in the catalog, as for a placeholder node, a new set is created
            // and the group attached to it instead; btnNewGroup_Click then puts that set's id into
            // the parent node's Tag.
            var comSet = ComSet.GetById(_dbConOem, idSet);
            if (null == comSet)
            {
                comSet = AddNewComSetToDb();
                if (null == comSet)
                {
                    _log.WriteLog("AddNewComGroupToDB: Can not add comSet to DB.", LogLevel.Error, Text);
                    return null;
                }
            }

            // ObjectType starts at 0 and PropIdCnt at 1; the object type depends on the inserted
            // id, so it is computed after Insert. An exception from CreateObjectType leaves the
            // inserted row with type 0 and passes to the caller.
            var comGroup = new ComGroup
            {
                IdSet = comSet.Id,
                Name = "Group$$$",
                ObjectType = 0,
                PropIdCnt = 1
            };
            comGroup.Insert(_dbConOem);
            comGroup.Name = string.Format("Group{0}", comGroup.Id.ToString(CultureInfo.InvariantCulture));
            comGroup.ObjectType = CreateObjectType(comGroup.Id);
            comGroup.Update(_dbConOem);
            Modified = true;
            return comGroup;
        }

        private ComVariable AddNewComVariableToDb(int idGroup, int idSet)
        {
            // A missing group is created on demand, which may in turn create a set. Any exception,
            // including the "no free property" error, is logged and turned into a null return.
            try
            {
                var comGroup = ComGroup.GetById(_dbConOem, idGroup);
                if (null == comGroup)
                {
                    comGroup = AddNewComGroupToDb(idSet);
                    if (null == comGroup)
                    {
                        _log.WriteLog("AddNewComVariableToDB: Can not add comGroup to DB.", LogLevel.Error, Text);
                        return null;
                    }
                }

                // New variables start as PT_UNSIGNED_INT and take their property byte from the
                // group's counter; the counter itself is advanced by btnNewVariable_Click, not
                // here.
                var comVariable = new ComVariable
                {
                    DataType = (int) MappingLteDatatypeEnum.PT_UNSIGNED_INT,
                    IdGrp = comGroup.Id,
                    Name = "Variable$$$",
                    Prop = CreateProperty(comGroup.Id, comGroup.PropIdCnt)
                };
                comVariable.Insert(_dbConOem);
                comVariable.Name = string.Format("Variable{0}",
                                                 comVariable.Id.ToString(CultureInfo.InvariantCulture));
                comVariable.Update(_dbConOem);
                Modified = true;
                return comVariable;
            }
            catch (Exception ex)
            {
                _log.WriteLog("AddNewComVariableToDB. Error: " + ex.Message, LogLevel.Error, Text);
                return null;
            }
        }

        /// <summary>
        /// Gives object types to groups in the order ComGroup.GetAll returns them: the first gets
        /// 52100, the second 52101 and so on, and groups past the 100th keep their types. With
        /// renumberVariableAlso each group's PropIdCnt is set from RenumberVariables.
        /// </summary>
        private void RenumberGroups(bool renumberVariableAlso)
        {
            var comGroups = ComGroup.GetAll(_dbConOem);
            if (comGroups.Length > 0)
            {
                bool modified = false;
                for (int i = 0, j = ObjectMinValue; i < comGroups.Length && j <= ObjectMaxValue; i++, j++)
                {    
                    ComGroup comGroup = comGroups[i];
                    comGroup.ObjectType = j;
                    if (renumberVariableAlso)
                    {
                        // RenumberVariables works over every variable in the catalog, so it runs
                        // once per group here and returns the same count each time.
                        comGroup.PropIdCnt = RenumberVariables();
                    }
                    comGroup.Update(_dbConOem);
                    // Modified is raised only when the database reports changes, so a renumbering
                    // that changes nothing leaves the flag alone.
                    if (_dbConOem.IsModified())
                    {
                        modified = true;
                    }
                }
                if (modified)
                {
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Gives consecutive bytes from 0x33 to every variable returned by ComVariable.GetAll,
        /// stopping before 0xfe, and returns the next counter. Three variables get 0x33, 0x34 and
        /// 0x35 and the result is 4; with no variables the result is 1.
        /// </summary>
        private int RenumberVariables()
        {
            var comVariables = ComVariable.GetAll(_dbConOem);
            int propertyCount = 1;
            if (comVariables.Length > 0)
            {
                bool modified = false;
                for (int i = 0, j = PropertyMinValue; i < comVariables.Length && j < PropertyMaxValue; i++, j++)
                {
                    ComVariable comVariable = comVariables[i];
                    comVariable.Prop = (byte) j;

                    comVariable.Update(_dbConOem);
                    if (_dbConOem.IsModified())
                    {
                        modified = true;
                    }
                    // i + 2 is the 1-based counter following the byte just assigned, the form
                    // CreateProperty expects as propertyIdCounter.
                    propertyCount = i + 2;
                }
                if (modified)
                {
                    Modified = true;
                }
            }

            return propertyCount;
        }

        #endregion

        #region Eventhandler Methods

        /// <summary>
        /// Click Event of the new set button in the context menu.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="EventArgs" /></param>
        private void btnNewSet_Click(object sender, EventArgs e)
        {
            // The set row is created first, then a matching root node is added and its label
            // opened for editing; nothing happens with a read-only catalog.
            if (!_dbConOem.IsOpenReadOnly())
            {
                // create new database entry
                var comSet = AddNewComSetToDb();
                if (null != comSet)
                {
                    // create new tree entry
                    var tn = new TreeNode(comSet.Name) { Tag = comSet.Id };
                    tn.Name = "tnComSet" + comSet.Id.ToString(CultureInfo.InvariantCulture);
                    tvComChannel.Nodes.Add(tn);
                    tn.BeginEdit();
                }
            }
        }

        private void btnNewGroup_Click(object sender, EventArgs e)
        {
            if (null != _currentNode && !_dbConOem.IsOpenReadOnly())
            {
                // The menu shows this item only at levels 0 and 1, so the parent is the selected
                // set or the selected group's set.
                var tnParentNode = _currentNode.Level == 0 ? _currentNode : _currentNode.Parent;

                // create new database entry
                var comGroup = AddNewComGroupToDb((int) tnParentNode.Tag);
                if (null != comGroup)
                {
                    // create new tree entry
                    tnParentNode.Tag = comGroup.IdSet;
                    var tn = new TreeNode(comGroup.Name) { Tag = comGroup.Id };
                    tn.Name = "tnComGroup" + comGroup.Id.ToString(CultureInfo.InvariantCulture);
                    tnParentNode.Nodes.Add(tn);
                    tnParentNode.Expand();
                    tn.BeginEdit();
                }
            }
        }

        private void btnNewVariable_Click(object sender, EventArgs e)
        {
            if (null != _currentNode && !_dbConOem.IsOpenReadOnly())
            {
                try
                {
                    // The menu shows this item at levels 1 and 2, so tnParentNode is a group node
                    // and its Parent a set node; both ids let AddNewComVariableToDb create missing
                    // rows.
                    var tnParentNode = _currentNode.Level == 1 ? _currentNode : _currentNode.Parent;

                    // create new set/group if not already available and create new variable
                    var comVariable = AddNewComVariableToDb((int) tnParentNode.Tag, (int) tnParentNode.Parent.Tag);
                    if (null != comVariable)
                    {
                        var comGroup = ComGroup.GetById(_dbConOem, comVariable.IdGrp);
                        if (null != comGroup)
                        {
                            // create new tree entry
                            var tn = new TreeNode(comVariable.Name) { Tag = comVariable.Id };
                            tn.Name = "tnComVariable" + comVariable.Id.ToString(CultureInfo.InvariantCulture);
                            tn.ForeColor = Color.Gray;
                            tnParentNode.Nodes.Add(tn);
                            tnParentNode.Expand();

                            // show dialog for new variable
                            var frm = new CcmLteVariablePropertiesForm
                                      {
                                          CanEditDatatype = true,
                                          Datatypes = Enum.GetNames(typeof(MappingLteDatatypeEnum)),
                                          Objecttype = ConvertString.ToString(comGroup.ObjectType),
                                          Property = ConvertString.ToString(comVariable.Prop),
                                          SelectedDatatype =
                                              MappingLteDatatypeEnum.PT_UNSIGNED_INT.ToString()
                                      };
                            // The dialog opens at the new node's screen position.
                            var location = PointToScreen(tn.Bounds.Location);
                            frm.SetBounds(location.X, location.Y, frm.Width, frm.Height);
                            // The chosen datatype is parsed back from its enum name, ignoring
                            // case; cancelling keeps PT_UNSIGNED_INT.
                            if (DialogResult.OK == frm.ShowDialog(this))
                            {
                                comVariable.DataType =
                                    (int)
                                    Enum.Parse(typeof(MappingLteDatatypeEnum), frm.SelectedDatatype,
                                               true);
                                comVariable.Update(_dbConOem);
                            }

                            // advance the property counter of the group
                            comGroup.PropIdCnt++;
                            // The group's counter is advanced whether or not the dialog was
                            // confirmed, so the next new variable in this group gets the next
                            // property byte.
                            comGroup.Update(_dbConOem);

                            // Loading the panel first and then selecting the node means
                            // AfterSelect fires and loads it a second time.
                            InitEditorWithComVariable((int) tn.Tag);
                            tvComChannel.SelectedNode = tn;
                            tn.BeginEdit();
                            Modified = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Failures while creating rows or showing the dialog are only logged; a partly
                    // created set, group or variable stays in the catalog.
                    _log.WriteLog(exception.Message, LogLevel.Error, Text);
                }
            }
        }

        /// <summary>
        /// MouseDown Event of the tree view.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="MouseEventArgs" /></param>
        private void tvComChannel_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects the node under the cursor so a right click opens the context menu for that
            // node; _currentNode follows through AfterSelect.
            var treeNode = tvComChannel.GetNodeAt(e.X, e.Y);
            if (null != treeNode)
            {
                tvComChannel.SelectedNode = treeNode;
            }
            _simpleMouseClickOnTreeview = true;
        }

        /// <summary>
        /// AfterSelect Event of the tree view.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="TreeViewEventArgs" /></param>
        private void tvComChannel_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A variable node loads its assignment into the panel; any other level hides the
            // panel.
            _currentNode = e.Node;
            if (_currentNode.Level == 2)
            {
                InitEditorWithComVariable((int) _currentNode.Tag);
            }
            else
            {
                gbxVariablePath.Visible = false;
            }
        }

        /// <summary>
        /// DoubleClick Event of the treeview.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="EventArgs" /></param>
        private void tvComChannel_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a variable opens the properties dialog, in which the datatype cannot
            // be edited.
            if (null != _currentNode && _currentNode.Level == 2)
            {
                ShowVariablePropertiesDialog();
            }
        }

        /// <summary>
        /// Click Event of the rename button in the context menu.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="EventArgs" /></param>
        private void btnRename_Click(object sender, EventArgs e)
        {
            if (null != _currentNode && !_dbConOem.IsOpenReadOnly())
            {
                // Clears the mouse flag so tvComChannel_BeforeLabelEdit lets this edit through.
                _simpleMouseClickOnTreeview = false;
                _currentNode.BeginEdit();
            }
        }

        /// <summary>
        /// Removes catalog rows for the node's level child-first: each group's variables, the
        /// groups, then the set. Assignments in the project database are not removed, so after the
        /// following refresh they reappear as placeholder nodes.
        /// </summary>
        private void DoDelete()
        {
            int id = (int) _currentNode.Tag;
            bool modified = false;

            // The level is told apart by the Name prefix; "tnComGroup" and "tnComVariable" do not
            // contain "tnComSet", so exactly one branch matches each kind of node.
            if (_currentNode.Name.Contains("tnComSet"))
            {
                var comGroups = ComGroup.GetByIdSet(_dbConOem, id);
                foreach (var comGroup in comGroups)
                {
                    ComVariable.DeleteByIdGroup(_dbConOem, comGroup.Id);
                }

                ComGroup.DeleteByIdSet(_dbConOem, id);
                ComSet.Delete(_dbConOem, id);

                if (_dbConOem.IsModified())
                {
                    modified = true;
                }
            }
            else if (_currentNode.Name.Contains("tnComGroup"))
            {
                ComVariable.DeleteByIdGroup(_dbConOem, id);
                ComGroup.Delete(_dbConOem, id);

                if (_dbConOem.IsModified())
                {
                    modified = true;
                }
            }
            else if (_currentNode.Name.Contains("tnComVariable"))
            {
                ComVariable.Delete(_dbConOem, id);
                if (_dbConOem.IsModified())
                {
                    modified = true;
                }
            }

            if (modified)
            {
                Modified = true;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (null != _currentNode && !_dbConOem.IsOpenReadOnly())
            {
                // Button2 (No) is the default, so pressing Enter does not delete.
                if (DialogResult.Yes ==
                    MessageBox.Show(
                        string.Format(Strings.QueryDelete, _currentNode.Text),
                        Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2)) 
                {
                    DoDelete();
                    // The node is removed from the tree and the tree is then rebuilt from both
                    // databases.
                    tvComChannel.Nodes.Remove(_currentNode);
                    RefreshTreeView();
                }
            }
        }

        private void btnUnassign_Click(object sender, EventArgs e)
        {
            // Removes the variable's assignment from the project database and greys the node; only
            // variable nodes are affected.
            if (null != _currentNode && !_dbConUsr.IsOpenReadOnly())
            {
                int id = (int)_currentNode.Tag;

                if (_currentNode.Name.Contains("tnComVariable"))
                {
                    Datapoint.DeleteByIdVar(_dbConUsr, id);
                    txtObject.Text = string.Empty;
                    _currentNode.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// BeforeLabelEdit Event of the treeview.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="NodeLabelEditEventArgs" /></param>
        private void tvComChannel_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Blocks edits started by a mouse click and any edit while the catalog is read-only.
            // Edits are also cancelled for nodes whose id is no longer in the catalog, such as
            // placeholders added by RefreshTreeView.
            if (_simpleMouseClickOnTreeview || _dbConOem.IsOpenReadOnly())
            {
                e.CancelEdit = true;
                return;
            }

            int id = (int)e.Node.Tag;
            if (e.Node.Name.Contains("tnComSet"))
            {
                if (!ComSet.CheckId(_dbConOem, id))
                {
                    e.CancelEdit = true;
                    return;
                }
            }
            else if (e.Node.Name.Contains("tnComGroup"))
            {
                if (!ComGroup.CheckId(_dbConOem, id))
                {
                    e.CancelEdit = true;
                    return;
                }
            }
            else if (e.Node.Name.Contains("tnComVariable"))
            {
                if (!ComVariable.CheckId(_dbConOem, id))
                {
                    e.CancelEdit = true;
                    return;
                }
            }
        }

        /// <summary>
        /// AfterLabelEdit Event of the treeview.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="NodeLabelEditEventArgs" /></param>
        private void tvComChannel_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit ended without a change.
            if (null == e.Label) { return; }

            // check if name is valid
            if (e.Label.Trim().Length <= 0 || _dbConOem.IsOpenReadOnly())
            {
                e.CancelEdit = true;
                return;
            }

            // '|' separates name and id in TreeReference lines, so it is replaced to keep them
            // parseable: "A|B" is stored as "A-B".
            string name = e.Label.Replace("|", "-");
            e.Node.Text = name;
            bool modified = false;

            int id = (int) e.Node.Tag;
            if (e.Node.Name.Contains("tnComSet"))
            {
                var comSetDb = ComSet.GetById(_dbConOem, id);
                if (null != comSetDb)
                {
                    // update database oem
                    comSetDb.Name = name;
                    comSetDb.Update(_dbConOem);

                    // Each assignment under the renamed set has its TreeReference patched by
                    // replacing everything before the first '|'. With the name "Pumps", "Set1|1"
                    // then "Group2|2" becomes "Pumps|1" then "Group2|2".
                    var comDataVariables = ComVariable.GetByIdSet(_dbConOem, id);
                    if (null != comDataVariables)
                    {
                        // update database stg
                        foreach (var schemaComData in comDataVariables)
                        {
                            var datapoint = Datapoint.GetByIdVar(_dbConUsr, schemaComData.Id);
                            if (null == datapoint) { continue; }
                            int i = datapoint.TreeReference.IndexOf('|');
                            string stgObject = name + datapoint.TreeReference.Remove(0, i);
                            datapoint.TreeReference = stgObject;
                            datapoint.Update(_dbConUsr);
                            modified = true;
                        }
                    }
                    if (_dbConOem.IsModified())
                    {
                        modified = true;
                    }
                }
            }
            else if (e.Node.Name.Contains("tnComGroup"))
            {
                var comGroupDb = ComGroup.GetById(_dbConOem, id);
                if (null != comGroupDb)
                {
                    // update database
                    comGroupDb.Name = name;
                    comGroupDb.Update(_dbConOem);

                    var comDataVariables = ComVariable.GetByIdGroup(_dbConOem, id);
                    if (null != comDataVariables)
                    {
                        // update
                        foreach (var schemaComData in comDataVariables)
                        {
                            var datapoint = Datapoint.GetByIdVar(_dbConUsr, schemaComData.Id);
                            if (null == datapoint) { continue; }

                            // The group name is the text from just after the first newline up to
                            // the next '|'. With the name "Fans", "Set1|1", "Group2|2",
                            // "Variable7|7" becomes "Set1|1", "Fans|2", "Variable7|7".
                            int startIndex = datapoint.TreeReference.IndexOf(Environment.NewLine, StringComparison.Ordinal) +
                                             Environment.NewLine.Length;
                            int length = datapoint.TreeReference.IndexOf('|', startIndex) - startIndex;
                            string stgObject = datapoint.TreeReference
                                                        .Remove(startIndex, length)
                                                        .Insert(startIndex, name);

                            datapoint.TreeReference = stgObject;
                            datapoint.Update(_dbConUsr);
                            modified = true;
                        }
                    }
                }
            }
            else if (e.Node.Name.Contains("tnComVariable"))
            {
                var comVariableDb = ComVariable.GetById(_dbConOem, id);
                if (null != comVariableDb)
                {
                    // update database
                    comVariableDb.Name = name;
                    comVariableDb.Update(_dbConOem);

                    var datapoint = Datapoint.GetByIdVar(_dbConUsr, comVariableDb.Id);
                    if (null != datapoint)
                    {
                        // Same patch on the third line: index2 is the position after the second
                        // newline, and the replaced length runs to the next '|'.
                        int index1 = datapoint.TreeReference.IndexOf(Environment.NewLine, StringComparison.Ordinal) +
                                     Environment.NewLine.Length;
                        int index2 = datapoint.TreeReference.IndexOf(Environment.NewLine, index1, StringComparison.Ordinal) +
                                     Environment.NewLine.Length;
                        int length = datapoint.TreeReference.IndexOf('|', index2) - index2;
                        string stgObject = datapoint.TreeReference
                                                    .Remove(index2, length)
                                                    .Insert(index2, name);
                        datapoint.TreeReference = stgObject;
                        datapoint.Update(_dbConUsr);
                        modified = true;
                    }
                }
            }
            // A catalog change reported by the database also counts, and Modified is raised once
            // for the whole rename.
            if (_dbConOem.IsModified())
            {
                modified = true;
            }
            if (modified)
            {
                Modified = true;
            }
        }

        private void ctxTreeView_Opening(object sender, CancelEventArgs e)
        {
            // Visibility is rebuilt each time the menu opens: defaults first, then per selected
            // level. Refresh is never hidden; catalog actions follow the catalog's read-only state
            // and Unassign the project database's.
            bool isNotOpenReadOnlyOem = !_dbConOem.IsOpenReadOnly();
            bool isNotOpenReadOnlyUsr = !_dbConUsr.IsOpenReadOnly();

            btnNewSet.Visible = false;
            btnNewGroup.Visible = false;
            btnNewVariable.Visible = false;
            btnSep1.Visible = false;
            btnRename.Visible = isNotOpenReadOnlyOem;
            btnDelete.Visible = isNotOpenReadOnlyOem;
            btnUnassign.Visible = false;
            btnSep2.Visible = false;
            btnVariableProperties.Visible = false;
            btnSep3.Visible = false;
            btnRenumberAll.Visible = isNotOpenReadOnlyOem;
            btnRenumberGroups.Visible = isNotOpenReadOnlyOem;
            btnRenumberVariables.Visible = false;

            if (_currentNode != null)
            {
                btnSep1.Visible = isNotOpenReadOnlyOem;
                int id = (int)_currentNode.Tag;

                // Level 0 (set) adds New Set and New Group; level 1 (group) adds New Group, New
                // Variable and Renumber Variables; level 2 (variable) adds New Variable,
                // Properties, and Unassign only when an assignment exists.
                switch (_currentNode.Level)
                {
                    case 0:
                        {
                            btnNewSet.Visible = isNotOpenReadOnlyOem;
                            btnNewGroup.Visible = isNotOpenReadOnlyOem;
                            btnSep3.Visible = isNotOpenReadOnlyOem;
                            break;
                        }
                    case 1:
                        {
                            btnNewSet.Visible = false;
                            btnNewGroup.Visible = isNotOpenReadOnlyOem;
                            btnNewVariable.Visible = isNotOpenReadOnlyOem;
                            btnRenumberAll.Visible = false;
                            btnRenumberGroups.Visible = false;
                            btnRenumberVariables.Visible = isNotOpenReadOnlyOem;
                            btnSep3.Visible = isNotOpenReadOnlyOem;
                            break;
                        }
                    case 2:
                        {
                            btnNewSet.Visible = false;
                            btnNewGroup.Visible = false;
                            btnNewVariable.Visible = isNotOpenReadOnlyOem;
                            btnSep2.Visible = true;
                            btnVariableProperties.Visible = true;
                            btnRenumberAll.Visible = false;
                            btnRenumberGroups.Visible = false;
                            btnUnassign.Visible = isNotOpenReadOnlyUsr && Datapoint.CheckIdVar(_dbConUsr, id);
                            break;
                        }
                }
                return;
            }

            // Without a selection only New Set, the two global renumber items and Refresh are
            // offered.
            btnNewSet.Visible = isNotOpenReadOnlyOem;
            btnRename.Visible = false;
            btnDelete.Visible = false;
            btnRenumberAll.Visible = isNotOpenReadOnlyOem;
            btnRenumberGroups.Visible = isNotOpenReadOnlyOem;
            btnSep3.Visible = isNotOpenReadOnlyOem;
        }

        /// <summary>
        /// DragOver Event of the object textbox.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="DragEventArgs" /></param>
        private void txtObject_DragOver(object sender, DragEventArgs e)
        {
            // Copy is offered only with a node selected, a writable project database and dropped
            // text that parses to a valid ObjectId whose member is not 0xffff; text that parses
            // but fails the test sets None, and other cases leave Effect as it is.
            if(null != _currentNode && !_dbConUsr.IsOpenReadOnly())
            {
                string text = null;
                if (e.Data.GetDataPresent(DataFormats.UnicodeText))
                {
                    text = (string) e.Data.GetData(DataFormats.UnicodeText);
                }
                if (!string.IsNullOrEmpty(text))
                {
                    var obj = new ObjectId(text, -1);
                    if (obj.Valid && obj.MemberId != 0xffff)
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
        }

        /// <summary>
        /// DragDrop event of the object textbox.
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="e"><see cref="DragEventArgs" /></param>
        private void txtObject_DragDrop(object sender, DragEventArgs e)
        {
            if(null != _currentNode && !_dbConUsr.IsOpenReadOnly())
            {
                string text = string.Empty;
                if (e.Data.GetDataPresent(DataFormats.UnicodeText))
                {
                    text = e.Data.GetData(DataFormats.UnicodeText).ToString();
                }
                // IsValidFull is checked again at drop time. The assignment goes to the selected
                // node, which must be a variable node, and the text box then shows the id in its
                // named form.
                var obj = new ObjectId(text, -1);
                if (obj.IsValidFull())
                {
                    // add entry at right level
                    AddOrUpdateSelectedDatapoint(obj);
                    // display changed text
                    if(ObjectInstanceDataDefault != null)
                    {
                        obj = new ObjectId(obj, ObjectInstanceDataDefault.BuildName(obj));
                    }
                    txtObject.Text = obj.Build();
                }
            }
        }

        /// <summary>
        /// The substitution value is editable only for Receive with Heartbeat, the case that adds
        /// "=value" to the mapping entry in Save.
        /// </summary>
        private void EnableControls()
        {
            // heartbeat enable
            if (rbtnReceive.Checked)
            {
                if (chkHeartBeat.Checked)
                {
                    lblSubstValue.Enabled = true;
                    txtSubstValue.Enabled = true;
                }
                else
                {
                    lblSubstValue.Enabled = false;
                    txtSubstValue.Enabled = false;
                }
            }

            // heartbeat disable
            if (rbtnSend.Checked)
            {
                lblSubstValue.Enabled = false;
                txtSubstValue.Enabled = false;
            }
        }

        private void rbtnReceive_CheckedChanged(object sender, EventArgs e)
        {
            // Switching direction raises CheckedChanged on both radio buttons; only this handler
            // writes, setting Read and clearing Write or the reverse, so each switch causes one
            // database update.
            if (_init || _dbConUsr.IsOpenReadOnly()) return; 
            EnableControls();
            if (null != _currentNode && _currentNode.Level == 2)
            {
                var datapoint = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != datapoint)
                {
                    // The stored string is parsed, one flag changed and the string rebuilt by
                    // GetInfoString, which also normalises letter order and case: "wW" switched to
                    // Receive becomes Read|Init, stored as "rR".
                    var info = GetInfo(datapoint.LteInfo);
                    if (rbtnReceive.Checked)
                    {
                        info &= ~MappingLteInfoEnum.Write;
                        info |= MappingLteInfoEnum.Read;
                    }
                    else
                    {
                        info &= ~MappingLteInfoEnum.Read;
                        info |= MappingLteInfoEnum.Write;
                    }
                    datapoint.LteInfo = GetInfoString(info);
                    datapoint.Update(_dbConUsr);
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Only refreshes enabled states; the database write for a direction switch happens in
        /// rbtnReceive_CheckedChanged, which fires for the same switch.
        /// </summary>
        private void rbtnSend_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void chkHeartBeat_CheckedChanged(object sender, EventArgs e)
        {
            if (_init || _dbConUsr.IsOpenReadOnly()) return;
            // Applies the EnableControls rule directly, then toggles the Heartbeat flag in the
            // stored info string.
            if (chkHeartBeat.Checked && rbtnReceive.Checked)
            {
                lblSubstValue.Enabled = true;
                txtSubstValue.Enabled = true;
            }
            else
            {
                lblSubstValue.Enabled = false;
                txtSubstValue.Enabled = false;
            }

            if (null != _currentNode && _currentNode.Level == 2)
            {
                var datapoint = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != datapoint)
                {
                    var info = GetInfo(datapoint.LteInfo);
                    if (chkHeartBeat.Checked)
                    {
                        info |= MappingLteInfoEnum.Heartbeat;
                    }
                    else
                    {
                        info &= ~MappingLteInfoEnum.Heartbeat;
                    }
                    datapoint.LteInfo = GetInfoString(info);
                    datapoint.Update(_dbConUsr);
                    Modified = true;
                }
            }
        }

        private void chkInitSupport_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles the Init flag in the stored info string, leaving the direction and other
            // flags as they were.
            if (_init || _dbConUsr.IsOpenReadOnly()) return;
            if (null != _currentNode && _currentNode.Level == 2)
            {
                var datapoint = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != datapoint)
                {
                    var info = GetInfo(datapoint.LteInfo);
                    if (chkInitSupport.Checked)
                    {
                        info |= MappingLteInfoEnum.Init;
                    }
                    else
                    {
                        info &= ~MappingLteInfoEnum.Init;
                    }
                    datapoint.LteInfo = GetInfoString(info);
                    datapoint.Update(_dbConUsr);
                    Modified = true;
                }
            }
        }

        private void chkInfoReport_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles the InfoReport flag in the stored info string, leaving the other flags as
            // they were.
            if (_init || _dbConUsr.IsOpenReadOnly()) return;
            if (null != _currentNode && _currentNode.Level == 2)
            {
                var datapoint = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != datapoint)
                {
                    var info = GetInfo(datapoint.LteInfo);
                    if (chkInfoReport.Checked)
                    {
                        info |= MappingLteInfoEnum.InfoReport;
                    }
                    else
                    {
                        info &= ~MappingLteInfoEnum.InfoReport;
                    }
                    datapoint.LteInfo = GetInfoString(info);
                    datapoint.Update(_dbConUsr);
                    Modified = true;
                }
            }
        }

        private void ShowVariablePropertiesDialog()
        {
            // Shows the group's object type, the variable's property byte and its datatype name
            // from the catalog; the datatype cannot be changed here and the dialog result is
            // ignored.
            if (null != _currentNode && _currentNode.Level == 2)
            {
                // show properties
                var frm = new CcmLteVariablePropertiesForm
                          {
                              Datatypes = Enum.GetNames(typeof(MappingLteDatatypeEnum)),
                              CanEditDatatype = false
                          };
                int id = (int)_currentNode.Tag;
                var comVariable = ComVariable.GetById(_dbConOem, id);
                if (null != comVariable)
                {
                    var comGroup = ComGroup.GetById(_dbConOem, comVariable.IdGrp);
                    if (null != comGroup)
                    {
                        frm.Objecttype = ConvertString.ToString(comGroup.ObjectType);
                        frm.Property = ConvertString.ToString(comVariable.Prop);
                        frm.SelectedDatatype = Enum.GetName(typeof(MappingLteDatatypeEnum), comVariable.DataType);
                        var location = PointToScreen(_currentNode.Bounds.Location);
                        frm.SetBounds(location.X, location.Y, frm.Width, frm.Height);
                        frm.ShowDialog(this);
                    }
                }
            }
        }

        private void btnVariableProperties_Click(object sender, EventArgs e)
        {
            ShowVariablePropertiesDialog();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The panel is hidden because the refresh clears the tree and with it the node the
            // panel was showing.
            gbxVariablePath.Visible = false;
            RefreshTreeView();
        }

        private void btnRenumberGroups_Click(object sender, EventArgs e)
        {
            if (null != _currentNode && !_dbConOem.IsOpenReadOnly())
            {
                // assignment of groups to object types
                RenumberGroups(false);
            }
        }

        private void btnRenumberVariables_Click(object sender, EventArgs e)
        {
            if (null != _currentNode && !_dbConOem.IsOpenReadOnly())
            {
                // assignment of variables to properties
                RenumberVariables();
                // Modified is set here even when renumbering changed nothing, unlike
                // RenumberGroups, which checks the database first.
                Modified = true;
            }
        }

        /// <summary>
        /// No selection or read-only test of its own; the menu shows this item only when the
        /// catalog is writable.
        /// </summary>
        private void btnRenumberAll_Click(object sender, EventArgs e)
        {
            // assignment of groups to object types up to the groups
            // and on the way go the same to assign variables to properties
            RenumberGroups(true);
        }

        private void txtSubstValue_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            // Each keystroke writes straight through: the text is parsed with 5 as default and
            // stored, so unparsable text stores the default while the box keeps what was typed
            // until focus leaves.
            if (null != tb && !_init && !_dbConUsr.IsOpenReadOnly() && 
                null != _currentNode && _currentNode.Level == 2)
            {
                var data = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != data)
                {
                    data.SubstitutionValue = ConvertString.ToDouble(tb.Text, 5d);
                    data.Update(_dbConUsr);
                    Modified = true;
                }
            }
        }

        private void txtSubstValue_Leave(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            // On leaving, the box is reset to the stored value, so the user sees what was actually
            // saved.
            if (null != tb && !_init && null != _currentNode && _currentNode.Level == 2)
            {
                var data = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != data)
                {
                    tb.Text = ConvertString.ToString(data.SubstitutionValue);
                }
            }
        }

        private void txtAddressIndex_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (null != tb && !_init && !_dbConUsr.IsOpenReadOnly() &&
                null != _currentNode && _currentNode.Level == 2)
            {
                var data = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != data)
                {
                    // Parsed with 2 as the default, the same fallback as in
                    // AddOrUpdateSelectedDatapoint.
                    data.LteAddressIndex = ConvertString.ToInt16(tb.Text, 2);
                    data.Update(_dbConUsr);
                    Modified = true;
                }
            }
        }

        private void txtAddressIndex_Leave(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (null != tb && !_init && null != _currentNode && _currentNode.Level == 2)
            {
                var data = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != data)
                {
                    // Shows the stored address index after editing, replacing text that did not
                    // parse.
                    tb.Text = ConvertString.ToString(data.LteAddressIndex);
                }
            }
        }

        private void txtInstance_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (null != tb && !_init && !_dbConUsr.IsOpenReadOnly() && 
                null != _currentNode && _currentNode.Level == 2)
            {
                var data = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != data)
                {
                    // Parsed with 1 as the default, matching the designer's initial instance.
                    data.LteObjectInst = ConvertString.ToInt32(tb.Text, 1);
                    data.Update(_dbConUsr);
                    Modified = true;
                }
            }
        }

        private void txtInstance_Leave(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (null != tb && !_init && null != _currentNode && _currentNode.Level == 2)
            {
                var data = Datapoint.GetByIdVar(_dbConUsr, (int) _currentNode.Tag);

                if (null != data)
                {
                    // Shows the stored instance after editing, replacing text that did not parse.
                    tb.Text = ConvertString.ToString(data.LteObjectInst);
                }
            }
        }

        /// <summary>
        /// Returns the value to store: false passes through without raising the event, and true may
        /// be cleared by a handler through the event args.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            var handler = ControlModified;
            if (modified && null != handler)
            {
                var e = new ModifiedEventArgs(true);
                handler(this, e);
                modified = e.Modified;
            }
            return modified;
        }

        private void OnObjectIdSelect(ObjectId objectId)
        {
            // The handler is copied to a local before the null test, so an unsubscribe between
            // test and call cannot leave a null delegate.
            var handler = ObjectIdSelect;
            if (null != handler)
            {
                var e = new ObjectId.ObjectEventArgs(objectId);
                handler(this, e);
            }
        }

        #endregion
    }
}
