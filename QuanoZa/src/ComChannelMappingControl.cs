/*
 * Edits a three-level tree of communication sets, groups and variables kept in an OEM database,
 * and links each variable to an automation datapoint kept in a host database, then writes those
 * links to a tab-separated mapping file. Start calls RefreshTreeView to build the tree from the
 * ComSet, ComGroup and ComVariable tables, then adds nodes that exist only in a Datapoint row's
 * stored tree path. Selecting a variable node loads its datapoint into the editor panel; drag-drop
 * and the editor controls then write back to that Datapoint row and set Modified. The shared
 * enabled flag mutes those handlers while code fills the controls or saves, and Save writes the
 * datapoint rows to the mapping file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace QuanoZa
{
    // Public Events
    public delegate void ModifiedHandler();
    /// <summary>
    /// Signature of ObjectIdChanged, which InitEditorWithComVariable raises with the object ID text
    /// it has just put into txtObject, and only when that text is not empty.
    /// </summary>
    public delegate void ObjectIdChangedHandler(string id);

    public partial class ComChannelMappingControl : System.Windows.Forms.UserControl
    {
        #region Constants

        // Category in the PropertyGrid
        private const string PropertyCategory = "Misc";

        // required attribute for variables
        private const ushort ObjectMinValue = 52100;
        /// <summary>
        /// ObjectMinValue to ObjectMaxValue spans 100 object types (52199 - 52100 + 1);
        /// CreateObjectType and RenumberGroups give group object types only from this span.
        /// </summary>
        private const ushort ObjectMaxValue = 52199;
        /// <summary>
        /// PropertyMinValue to PropertyMaxValue spans 204 property numbers per group (254 - 51 +
        /// 1), used by CreateProperty; RenumberVariables assigns numbers only from 51 through 253.
        /// </summary>
        private const byte PropertyMinValue = 51;
        private const byte PropertyMaxValue = 254;
        private const byte ObjectInstanceMinValue = 1;
        private const byte ObjectInstanceMaxValue = 10;
        /// <summary>
        /// Written by Save as the second tab-separated column of each mapping line, formatted as
        /// four uppercase hex digits after "0x".
        /// </summary>
        private const ushort MemberIdLTE = 0x8007;

        // CSV separator
        private const string SeparatorCSV = "\t";

        #endregion

        /// <summary>
        /// Lock object for the add and remove accessors of ControlChanged, so handlers subscribing
        /// on different threads cannot overwrite each other's delegate combination; raising the
        /// event reads the field without this lock.
        /// </summary>
        private readonly object eventLock;
        /// <summary>
        /// Backing delegate for the ControlChanged event; OnControlChanged copies it to a local
        /// before testing it for null and invoking it.
        /// </summary>
        private EventHandler<ComMappingControlChangedEventArgs> eventControlChanged;
        /// <summary>
        /// Value behind the Modified property; the editor handlers set it to true after each write
        /// to the host database.
        /// </summary>
        private bool bIsModified;
        /// <summary>
        /// Not the Control.Enabled property: this flag is cleared while code fills the editor
        /// controls or saves, so the CheckedChanged and TextChanged handlers return early instead
        /// of writing to the database, and the Modified setter raises no events.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// Node that the context menu and editor handlers act on. MouseDown sets it to the node
        /// under the cursor, which is null on empty space, and AfterSelect sets it to the selected
        /// node.
        /// </summary>
        private TreeNode currentNode;

        /// <summary>
        /// RefreshTreeView points the set, group and variable adapters at the OEM database and the
        /// Datapoint adapter at the host database. Each DataTable is refilled by many different
        /// Fill and FillBy calls, so code that uses a table must fill it with the query it needs
        /// first.
        /// </summary>
        private QuanoZa.dsCCMLTETableAdapters.ComSetTableAdapter comSetTableAdapter;
        private dsCCMLTE.ComSetDataTable comSetDataTable;
        private QuanoZa.dsCCMLTETableAdapters.ComGroupTableAdapter comGroupTableAdapter;
        private dsCCMLTE.ComGroupDataTable comGroupDataTable;
        private QuanoZa.dsCCMLTETableAdapters.ComVariableTableAdapter comVariableTableAdapter;
        private dsCCMLTE.ComVariableDataTable comVariableDataTable;
        private QuanoZa.dsCCMLTETableAdapters.DatapointTableAdapter datapointTableAdapter;
        private dsCCMLTE.DatapointDataTable datapointDataTable;

        /// <summary>
        /// Language server used by InitLanguage and by GetObjectDescription to turn object IDs into
        /// display names.
        /// </summary>
        private EVVEDEXMANAGERSRVLib.RainbowLanguage oLang;
        /// <summary>
        /// Member name data source handed to the language server by InitLanguage; set through the
        /// ObjTypeDesc property.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeDescriptionCollection2 objTypeDescriptionCollection;
        /// <summary>
        /// Instance data used by InitLanguage for object names and by GetStateID to probe which
        /// state member an object has; set through ObjInstData.
        /// </summary>
        private RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection2 objInstDataCollection;
        private RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler oOBH;
        private RAINBOWOBJECTHANDLERSRVLib.RainbowInformation oInfo;
        /// <summary>
        /// Full path of the object name language file, built by LangObjFile from strInputDir and
        /// the file name given.
        /// </summary>
        private string strLangObj;
        private string strLangMem;

        /// <summary>
        /// Caption set through the Text setter; it is passed to every log.WriteLog call and used as
        /// the caption of the delete confirmation box.
        /// </summary>
        private string strText = string.Empty;

        /// <summary>
        /// Starts true and is cleared after the first variable missing from the OEM tree is logged,
        /// so the general mismatch error is written once per control instance while each missing
        /// variable still gets its own warning.
        /// </summary>
        private bool databaseMistmatch = true;

        /// <summary>
        /// Input subfolder of the project; the host database path and both language file paths are
        /// built from it, so Directory must be set before LangObjFile, LangMemFile and Start.
        /// </summary>
        private string strInputDir = string.Empty;
        /// <summary>
        /// Empty unless ProjectPathOEM was given a folder that contains OEM.rnp; RefreshTreeView
        /// looks for the OEM database below it.
        /// </summary>
        private string strPathOEM = string.Empty;
        /// <summary>
        /// Target file for Save and the file name passed with ControlChanged; set through
        /// MappingFile.
        /// </summary>
        private string strMappingFile = string.Empty;

        /// <summary>
        /// Shared writer for all messages from this control.
        /// </summary>
        private LogWriter log = LogWriter.GetInstance();

        /// <summary>
        /// Starts at -1 until the Language property sets it; InitLanguage passes it to both
        /// language queries.
        /// </summary>
        [Browsable(false)]
        [Description("current language id for messages.")]
        [Category(PropertyCategory)]
        private int iLang = -1;

        /// <summary>
        /// Builds the COM helpers and the four adapter/table pairs; connection strings are only
        /// assigned later in RefreshTreeView, so Start must run before other database work is done
        /// through this control.
        /// </summary>
        public ComChannelMappingControl()
        {
            // enabled stays false until everything below exists, so setting Modified during
            // construction raises no events.
            enabled = false;
            eventLock = new object();

            InitializeComponent();

            oLang = new EVVEDEXMANAGERSRVLib.RainbowLanguageClass();
            oOBH = new RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandlerClass();
            oInfo = new RAINBOWOBJECTHANDLERSRVLib.RainbowInformationClass();

            comSetTableAdapter = new QuanoZa.dsCCMLTETableAdapters.ComSetTableAdapter();
            comSetDataTable = new dsCCMLTE.ComSetDataTable();

            comGroupTableAdapter = new QuanoZa.dsCCMLTETableAdapters.ComGroupTableAdapter();
            comGroupDataTable = new dsCCMLTE.ComGroupDataTable();

            comVariableTableAdapter = new QuanoZa.dsCCMLTETableAdapters.ComVariableTableAdapter();
            comVariableDataTable = new dsCCMLTE.ComVariableDataTable();

            datapointTableAdapter = new QuanoZa.dsCCMLTETableAdapters.DatapointTableAdapter();
            datapointDataTable = new dsCCMLTE.DatapointDataTable();

            // From here on the editor handlers and the Modified setter are active.
            enabled = true;
        }

        /// <summary>
        /// Used for message boxes captions etc.
        /// </summary>
        [Browsable(true)]
        [Category(PropertyCategory)]
        [Description("set caption text for message boxes")]
        public override string Text
        {
            // Only the setter is overridden, so reading Text returns the base control text; the
            // stored value is the log and message box caption.
            set { strText = value; }
        }

        #region Properties

        /// <summary>
        /// Control modified.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        [Description("determines if control has been modified")]
        public bool Modified
        {
            get { return bIsModified; }
            // bIsModified is stored even when enabled is false; the events are only raised when
            // enabled is true.
            set
            {
                bIsModified = value;
                if (enabled)
                {
                    // ControlModified is raised only for true, while ControlChanged below is
                    // raised for both true and false together with the current mapping file.
                    OnControlModified(bIsModified);
                    FireControlChanged(strMappingFile, bIsModified);
                }
            }
        }

        /// <summary>
        /// Set the help namespace of the dialog.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        [Description("set help namespace for dialog")]
        public string HelpNamespace
        {
            get
            {
                return helpProvider.HelpNamespace;
            }
            set
            {
                // Null or empty values are ignored, so the previous help namespace is kept.
                if (!string.IsNullOrEmpty(value))
                {
                    helpProvider.HelpNamespace = value;
                }
            }
        }

        /// <summary>
        /// Set the root directory of the project.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        [Description("set root (project) directory")]
        public string Directory
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Only the Input subfolder is stored, for example "Proj" becomes "Proj\Input";
                    // null or empty leaves the previous value in place.
                    strInputDir = System.IO.Path.Combine(value, "Input");
                }
            }
        }

        /// <summary>  
        /// The directory of the OEM project
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        [Description("set OEM project directory")]
        public string ProjectPathOEM
        {
            set
            {
                // Null or empty clears the OEM path; RefreshTreeView then combines an empty path
                // with "CCM", which yields a path relative to the working directory.
                if (string.IsNullOrEmpty(value))
                {
                    strPathOEM = String.Empty;
                    return;
                }
                strPathOEM = value.Trim();

                string strOEMProject = System.IO.Path.Combine(strPathOEM, "OEM.rnp");

                // The OEM folder is accepted only if OEM.rnp exists in it; otherwise strPathOEM is
                // cleared again after having been set to the trimmed value.
                if (!System.IO.File.Exists(strOEMProject))
                {
                    strPathOEM = String.Empty;
                }
            }

        }

        /// <summary>
        /// the objecttype description of the project
        /// </summary>
        [Browsable(false)]
        [Description("object type description collection")]
        public object ObjTypeDesc
        {
            set
            {
                // The as-cast yields null for any object that does not implement the interface,
                // without an error; InitLanguage then passes null on.
                objTypeDescriptionCollection = value as RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeDescriptionCollection2;
            }
        }

        /// <summary>
        /// set the objectinstanceid of the project
        /// </summary>
        [Browsable(false)]
        [Description("object instance data collection")]
        public object ObjInstData
        {
            set
            {
                // Same as-cast pattern: a value of the wrong type leaves objInstDataCollection
                // null, which GetStateID turns into -1 through its catch block.
                objInstDataCollection = value as RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection2;
            }
        }

        /// <summary>
        /// sets the display language
        /// </summary>
        public int Language
        {
            // Display language id for both language queries; it only takes effect on the next
            // InitLanguage call.
            set { iLang = value; }
        }

        /// <summary>
        /// names of languageobject file
        /// </summary>
        [Browsable(false)]
        [Description("name of the file for language objects")]
        public string LangObjFile
        {
            set
            {
                // Null, empty or whitespace-only names clear the path; any other name is appended
                // to strInputDir as it stands when this setter runs, so Directory must be set
                // before.
                if (!ReferenceEquals(null, value) &&
                    !String.IsNullOrEmpty(value.Trim()))
                {
                    strLangObj = strInputDir + System.IO.Path.DirectorySeparatorChar + value;
                }
                else
                {
                    strLangObj = String.Empty;
                }
            }
        }

        /// <summary>
        /// names of members file
        /// </summary>
        [Browsable(false)]
        [Description("name of the file for language members")]
        public string LangMemFile
        {
            set
            {
                // Same rules as LangObjFile: the member name file path is built from the current
                // strInputDir, and blank names clear it.
                if (!ReferenceEquals(null, value) &&
                    !String.IsNullOrEmpty(value.Trim()))
                {
                    strLangMem = strInputDir + System.IO.Path.DirectorySeparatorChar + value;
                }
                else
                {
                    strLangMem = String.Empty;
                }
            }
        }

        /// <summary>
        /// the ccm file 
        /// </summary>
        [Browsable(true)]
        [Description("Gets or sets the mapping file that should be edited.")]
        public string MappingFile
        {
            get { return strMappingFile; }
            set
            {
                // Null, empty and whitespace-only values all become the empty string; other values
                // are stored untrimmed.
                if (!string.IsNullOrEmpty(value) && value.Trim().Length > 0)
                {
                    strMappingFile = value;
                }
                else
                {
                    strMappingFile = string.Empty;
                }
            }
        }

        #endregion

        #region Modified Events

        /// <summary>
        /// Bit flags for the direction and options of a datapoint. They are stored in the database
        /// as letters, not as numbers: GetInfoString and GetInfo convert between the two, with i
        /// for InfoReport, r or w for the direction, R for InitRead, h for ReceiveHeartbeat and H
        /// for SendHeartbeat.
        /// </summary>
        [Flags]
        public enum MappingLTEInfoEnum
        {
            None = 0x0000,
            ReadFromBus = 0x0001,
            WriteToBus = 0x0002,
            InfoReport = 0x0004,
            InitRead = 0x0008,
            ReceiveHeartbeat = 0x0010,
            SendHeartbeat = 0x0020
        }


        public event ModifiedHandler ControlModified;
        /// <summary>
        /// Raised only when modified is true, so subscribers never hear of a reset to false through
        /// this event.
        /// </summary>
        protected virtual void OnControlModified(bool modified)
        {
            ModifiedHandler eh = ControlModified;
            if (modified && (eh != null))
                ControlModified();
        }


        /// <summary>
        /// Explicit accessors so that adding and removing handlers happens under eventLock.
        /// </summary>
        public event EventHandler<ComMappingControlChangedEventArgs> ControlChanged
        {
            add
            {
                lock (eventLock)
                {
                    eventControlChanged += value;
                }
            }
            remove
            {
                lock (eventLock)
                {
                    eventControlChanged -= value;
                }
            }
        }
        /// <summary>
        /// Packs the file name and flag into the event arguments and raises ControlChanged.
        /// </summary>
        private void FireControlChanged(string mappingFile, bool modified)
        {
            ComMappingControlChangedEventArgs e = new ComMappingControlChangedEventArgs(mappingFile, modified);
            OnControlChanged(e);
        }
        /// <summary>
        /// The local copy keeps a handler removed on another thread between the null test and the
        /// call from causing a null invocation.
        /// </summary>
        private void OnControlChanged(ComMappingControlChangedEventArgs e)
        {
            EventHandler<ComMappingControlChangedEventArgs> eh = eventControlChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Raised by InitEditorWithComVariable so a properties window can follow the datapoint
        /// shown in the editor.
        /// </summary>
        public event ObjectIdChangedHandler ObjectIdChanged;

        #endregion        

        #region Misc methods

        /// <summary>
        /// Init the Rainbow language support
        /// </summary>
        public void InitLanguage()
        {
            // Init the RainbowLanguage
            ((EVVEDEXMANAGERSRVLib.IRainbowLanguage2)oLang).SetQueryObjectNameData(strLangObj, objInstDataCollection, iLang);
            ((EVVEDEXMANAGERSRVLib.IRainbowLanguage2)oLang).SetQueryMemberNameData(strLangMem, objTypeDescriptionCollection, iLang);
        }

        /// <summary>
        /// Returns the language server's name for an object ID, or an empty string when oLang is
        /// null or the query returns null, so callers never receive null.
        /// </summary>
        private string GetObjectDescription(string objectID)
        {
            string strRes = string.Empty;
            if (!ReferenceEquals(null, oLang))
            {
                strRes = ((EVVEDEXMANAGERSRVLib.IRainbowLanguage2)oLang).QueryObjectName(objectID);
                if (ReferenceEquals(null, strRes))
                {
                    strRes = string.Empty;
                }
            }
            return strRes;
        }

        /// <summary>
        /// Builds the object ID text from type and instance with ObjectId.Build and looks up its
        /// display name; used for the Name column of new and updated datapoints.
        /// </summary>
        private string GetObjectDescription(ushort objectType, uint objectUniqueID)
        {
            string strID;
            ObjectId.Build(out strID, objectType, objectUniqueID);

            return GetObjectDescription(strID);
        }

        private string GetMemberDescription(ushort objectID, ushort memberID)
        {
            string strRes = string.Empty;
            if (!ReferenceEquals(null, oLang))
            {
                strRes = ((EVVEDEXMANAGERSRVLib.IRainbowLanguage2)oLang).QueryMemberName(objectID, memberID);
                if (ReferenceEquals(null, strRes))
                {
                    strRes = string.Empty;
                }
            }
            return strRes;
        }

        /// <summary>
        /// Read ccm file and fill treeview
        /// </summary>
        /// <returns>true if read was successful, otherwise false.</returns>
        private bool RefreshTreeView()
        {
            // Returns false only when the OEM database file is missing. Any exception after that
            // is logged and the method still returns true, so Start treats a partly built tree as
            // loaded.
            try
            {
                Cursor = Cursors.WaitCursor;
                // The tree is rebuilt from scratch each call, so expansion state is lost;
                // CollapseAll at the end shows only the set level.
                tvComChannel.Nodes.Clear();

                // set path
                string strOEMFile = System.IO.Path.Combine(strPathOEM, "CCM");
                // The OEM database is CCM\CCMLTEOEM.mdb under the OEM folder; the host database is
                // CCMLTE.mdb in the Input folder.
                strOEMFile = System.IO.Path.Combine(strOEMFile, "CCMLTEOEM.mdb");
                string strHostFile = System.IO.Path.Combine(strInputDir, "CCMLTE.mdb");

                // Both databases are opened through the Jet OLE DB provider with the same
                // connection string pattern.
                string strOEMConnection = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=True;", strOEMFile);
                string strHostConnection = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=True;", strHostFile);

                // check for files -> if not exists, return from function
                if (!System.IO.File.Exists(strOEMFile))
                {
                    // Without the OEM database nothing is cleared besides the tree and no adapter
                    // connection is changed.
                    return false;
                }

                if (!System.IO.File.Exists(strHostFile))
                {
                    // A missing host database is created by copying the template from
                    // ProjectInfo.TemplateDirectory, so a new project starts with the template's
                    // Datapoint contents; the OEM database is never created here.
                    System.IO.File.Copy(System.IO.Path.Combine(ProjectInfo.TemplateDirectory, "CCMLTE.mdb"), strHostFile);
                }

                // fill data tables 
                comSetTableAdapter.Connection.ConnectionString = strOEMConnection;
                // Sets, groups and variables come from the OEM database, datapoints from the host
                // database; all later adapter calls in this control use these connections.
                comGroupTableAdapter.Connection.ConnectionString = strOEMConnection;
                comVariableTableAdapter.Connection.ConnectionString = strOEMConnection;

                datapointTableAdapter.Connection.ConnectionString = strHostConnection;

                // Datapoints are loaded before the tree so each variable node can be colored and
                // so the second pass below can find datapoints whose nodes are missing.
                datapointTableAdapter.Fill(datapointDataTable);
                // First pass: one root node per set, one child per group of that set, one
                // grandchild per variable of that group.
                comSetTableAdapter.Fill(comSetDataTable);
                foreach (dsCCMLTE.ComSetRow r in comSetDataTable.Rows)
                {
                    TreeNode tn = tvComChannel.Nodes.Add(r.Name);
                    tn.Tag = r.IdSet;
                    // Each node keeps its database id as an int in Tag and "tnComSet",
                    // "tnComGroup" or "tnComVariable" plus the id as Name; other handlers cast Tag
                    // to int and test the Name prefix to tell the level.
                    tn.Name = "tnComSet" + r.IdSet.ToString();

                    // get all groups of the set
                    comGroupTableAdapter.FillByIDSet(comGroupDataTable, r.IdSet);
                    // The inner loop walks comGroupDataTable as just filled for this set; the
                    // variable loop below refills comVariableDataTable for each group the same
                    // way.
                    foreach (dsCCMLTE.ComGroupRow gr in comGroupDataTable.Rows)
                    {
                        TreeNode gtn = tn.Nodes.Add(gr.Name);
                        gtn.Tag = gr.IdGroup;
                        gtn.Name = "tnComGroup" + gr.IdGroup.ToString();

                        // get all variables of the group
                        comVariableTableAdapter.FillByIdGroup(comVariableDataTable, gr.IdGroup);
                        foreach (dsCCMLTE.ComVariableRow vr in comVariableDataTable.Rows)
                        {
                            TreeNode vtn = gtn.Nodes.Add(vr.Name);
                            vtn.Tag = vr.IdVar;
                            vtn.Name = "tnComVariable" + vr.IdVar.ToString();

                            // search the variable in the local database
                            vtn.ForeColor = Color.Gray;
                            // Gray means no Datapoint row points at this variable, Green means at
                            // least one does; the search is a linear scan over all datapoints for
                            // every variable.
                            foreach (dsCCMLTE.DatapointRow dr in datapointDataTable.Rows)
                            {
                                if (vr.IdVar == dr.IdVar)
                                {
                                    vtn.ForeColor = Color.Green;
                                    break;
                                }
                            }
                        }
                    }
                }

                // search for unknown variables and fill with the information from the local database
                foreach (dsCCMLTE.DatapointRow dr in datapointDataTable.Rows)
                {
                    // TreeReference holds one "Text|Tag" line per tree level, root first, as
                    // written by AddOrUpdateSelectedDatapoint.
                    string strTreePath = dr.TreeReference;
                    // For example "Set1|1", "Group3|3" and "Variable7|7" on three lines give set
                    // tag 1, group tag 3 and variable tag 7; empty lines are dropped by
                    // RemoveEmptyEntries.
                    string[] strTreePaths = strTreePath.Split(new string[]{Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
                    // Rows whose path has fewer than three lines are skipped and get no node.
                    if (strTreePaths.Length >= 3)
                    {
                        string[] parts = strTreePaths[0].Split(new string[] { "|" }, StringSplitOptions.None);
                        string strSetText = parts[0];
                        // A line without "|" makes parts[1] throw, which ends the whole refresh
                        // through the catch below.
                        int iSetTag = ConvertString.ToInt(parts[1], 0);

                        parts = strTreePaths[1].Split(new string[] { "|" }, StringSplitOptions.None);
                        string strGroupText = parts[0];
                        int iGroupTag = ConvertString.ToInt(parts[1], 0);

                        parts = strTreePaths[2].Split(new string[] { "|" }, StringSplitOptions.None);
                        string strVariableText = parts[0];
                        int iVariableTag = ConvertString.ToInt(parts[1], 0);

                        bool bfound;
                        TreeNode tnSet, tnGroup, tnVariable;

                        bfound = false;
                        tnSet = null;
                        tnGroup = null;
                        tnVariable = null;

                        // Matches sets by Tag, not by text, so a renamed set is still found; the
                        // cast assumes every root node holds an int Tag.
                        for(int i = 0; i < tvComChannel.Nodes.Count; i++)
                        {
                            if((int)tvComChannel.Nodes[i].Tag == iSetTag)
                            {
                                tnSet = tvComChannel.Nodes[i];
                                bfound = true;
                                break;
                            }
                        }
                        if(!bfound)
                        {
                            // A set missing from the OEM database is recreated from the stored
                            // text and tag and shown in ProjectInfo.NotFoundColor.
                            tnSet = new TreeNode(strSetText);
                            tnSet.Name = "tnComSet" + iSetTag.ToString();
                            tnSet.Tag = iSetTag;
                            tvComChannel.Nodes.Add(tnSet);

                            tnSet.ForeColor = ProjectInfo.NotFoundColor;
                        }

                        bfound = false;
                        // tnSet is never null here: it was either found above or just created.
                        for (int j = 0; j < tnSet.Nodes.Count; j++)
                        {
                            if ((int)tnSet.Nodes[j].Tag == iGroupTag)
                            {
                                tnGroup = tnSet.Nodes[j];
                                bfound = true;
                                break;
                            }
                        }
                        if (!bfound)
                        {
                            // Missing groups are added under the found or recreated set in the
                            // same not-found color.
                            tnGroup = new TreeNode(strGroupText);
                            tnGroup.Name = "tnComGroup" + iGroupTag.ToString();
                            tnGroup.Tag = iGroupTag;
                            tnSet.Nodes.Add(tnGroup);
                            tnGroup.ForeColor = ProjectInfo.NotFoundColor;
                        }

                        bfound = false;
                        for (int k = 0; k < tnGroup.Nodes.Count; k++)
                        {
                            if ((int)tnGroup.Nodes[k].Tag == iVariableTag)
                            {
                                tnVariable = tnGroup.Nodes[k];
                                bfound = true;
                                break;
                            }
                        }
                        if (!bfound)
                        {
                            // A variable found only in the host database is added with the
                            // not-found color; BeforeLabelEdit refuses to rename such nodes
                            // because they have no OEM row.
                            tnVariable = new TreeNode(strVariableText);
                            tnVariable.Name = "tnComVariable" + iVariableTag.ToString();
                            tnVariable.Tag = iVariableTag;
                            tnGroup.Nodes.Add(tnVariable);
                            tnVariable.ForeColor = ProjectInfo.NotFoundColor;

                            // Only the first missing variable of this control's lifetime logs the
                            // general error.
                            if (databaseMistmatch)
                            {
                                databaseMistmatch = false;
                                log.WriteLog("A mismatch between the local database and the OEM databse found. See the protocol window for more information.", Log4PostSharp.LogLevel.Error, strText);
                            }
                            // Every missing variable is logged by its stored set, group and
                            // variable names.
                            log.WriteLog(String.Format("Variable {0}/{1}/{2} not found.", strSetText, strGroupText, strVariableText), Log4PostSharp.LogLevel.Warn, strText);
                        }
                    }
                }

                tvComChannel.CollapseAll();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the tree keeps whatever nodes were added before the
                // failure.
                log.WriteLog(String.Format("Error while refreshing the treeview. Error: {0}.", ex.Message), Log4PostSharp.LogLevel.Error, strText);
            }
            finally
            {
                // Runs on the early return as well, so the wait cursor never stays.
                Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Opens the input files and prepares some stuff in the dialog.
        /// </summary>
        public void Start()
        {
            try
            {
                // A missing OEM database disables the whole control through Control.Enabled and
                // logs a warning.
                if (RefreshTreeView() == false)
                {
                    Enabled = false;
                    log.WriteLog("Database not found.", Log4PostSharp.LogLevel.Warn, strText);
                    return;
                }

                // The language server is only set up after a successful refresh, so the language
                // file properties and the two collections must be set before Start.
                Enabled = true;
                InitLanguage();
            }
            catch (Exception ex)
            {
               // Exceptions from InitLanguage or from the file copy in RefreshTreeView end up here
               // and are only logged.
               log.WriteLog("Database error: " + ex.Message, Log4PostSharp.LogLevel.Error, strText );
            }
        }

        /// <summary>
        /// Rewrites the mapping file from the whole host Datapoint table. Each line holds the
        /// ObjectId, the constant 0x8007 and the same angle-bracketed entry three times, all
        /// tab-separated. Errors are logged, not thrown, and Modified is not reset here.
        /// </summary>
        public void Save()
        {
            try
            {
                // Keeps the editor handlers and the Modified setter quiet while the tables are
                // refilled; finally restores the flag.
                enabled = false;
                if (!System.IO.File.Exists(strMappingFile))
                {
                    // Creates an empty file first; the writer below opens it with append false, so
                    // old contents are replaced either way.
                    System.IO.File.Create(strMappingFile).Close();
                }

                // Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
                Encoding enc = Encoding.Unicode;
                System.IO.StreamWriter swMap = new System.IO.StreamWriter(strMappingFile, false, enc, 4096);

                string strentrieconnector = ",";

                // Counts lines per LTEObject (group object type) to enforce a limit of ten per
                // object type.
                Dictionary<int, int> dEntryCounter = new Dictionary<int, int>();
                datapointTableAdapter.Fill(datapointDataTable);
                // Both tables are filled without a filter so FindByIdVar can see every variable.
                comVariableTableAdapter.Fill(comVariableDataTable);
                for (int i = 0; i < datapointDataTable.Rows.Count; i++ )
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[i];

                    // get the variable
                    if (ReferenceEquals(null, comVariableDataTable.FindByIdVar(dr.IdVar)))
                    {
                        // A datapoint whose variable is gone from the OEM database is only warned
                        // about; its line is still written.
                        log.WriteLog(String.Format("Variable with the Objecttype={0} not found", dr.LTEObject.ToString()), Log4PostSharp.LogLevel.Warn, strText);
                    }

                    if (!dEntryCounter.ContainsKey(dr.LTEObject))
                    {
                        dEntryCounter.Add(dr.LTEObject, 0);
                    }
                    // Pre-increment: the first row of an object type counts 1 and the tenth 10,
                    // both written; the eleventh counts 11 and is logged and skipped, in table row
                    // order.
                    if (++dEntryCounter[dr.LTEObject] > 10)
                    {
                        log.WriteLog(String.Format("You can only assign 10 entries for each objecttype. Objecttype='{0}", dr.LTEObject.ToString()), Log4PostSharp.LogLevel.Warn, strText);
                        continue;
                    }

                    // For example MemberId 18, StateId 0x3044, object 52100, instance 1, property
                    // 51, address index 2, datatype 4, info "wR" and substitution 5 give
                    // "<0x0012,0x3044,52100,1,51,2,4,wR=5.0>"; the invariant culture keeps the
                    // decimal point for any locale.
                    string strCState  = "<" + "0x" + dr.MemberId.ToString("X04") + strentrieconnector + 
                               "0x" + dr.StateId.ToString("X04") + strentrieconnector + 
                               dr.LTEObject.ToString() + strentrieconnector + 
                               dr.LTEObjectInst.ToString() + strentrieconnector + 
                               dr.LTEProperty.ToString() + strentrieconnector + 
                               dr.LTEAddressIndex.ToString() + strentrieconnector + 
                               dr.LTEDatatype.ToString() + strentrieconnector + 
                               dr.LTEInfo + "=" +
                               dr.SubstitutionValue.ToString("0.0", CultureInfo.InvariantCulture) + ">";

                    // ObjectId, the fixed member code and the state entry three times, joined by
                    // tabs.
                    string strLine = dr.ObjectId + "\t0x" + MemberIdLTE.ToString("X04") + "\t" + strCState + "\t" + strCState + "\t" + strCState;
                    swMap.WriteLine(strLine);
                }

                swMap.Flush();
                swMap.Close();
            }
            catch (Exception ex)
            {
                // Failures are logged with the file name; the caller gets no exception.
                log.WriteLog(string.Format("Unable to save mapping file '{0}': Error: {1}", strMappingFile, ex.Message), Log4PostSharp.LogLevel.Error, strText);
            }
            finally
            {
                // Restores the handlers whether or not the save succeeded.
                enabled = true;
            }
        }


        #endregion

        /// <summary>
        /// The value for the objecttype is limited to 52100 - 52199. The ids are automatically created. If the currentid exceeds the max. value the id will be reassigned with the count value of the comchannelgroup.
        /// </summary>
        private int CreateObjectType(int iID)
        {
            // Derives the type from the group id: id 1 gives 52100 and id 100 gives 52199, while
            // id 101 gives 52200, which is above the maximum and triggers the search below.
            int objecttype = ObjectMinValue + iID - 1;
            if (objecttype > ObjectMaxValue)
            {
                // 100 types in the span; with that many groups in the database no free type can
                // exist.
                int objecttypeMax = ObjectMaxValue - ObjectMinValue + 1;

                // check if all free objecttypes are in use
                // then no objecttype can be created -> exception
                dsCCMLTE.ComGroupDataTable gTable = comGroupTableAdapter.GetData();
                // GetData reads every group of every set, because object types are unique across
                // all sets, not per set.
                if (gTable.Rows.Count >= objecttypeMax)
                {
                    // exception
                    throw new Exception(Errors.ErrCCMNoObjectType);
                }

                // for information in log
                log.WriteLog("A free LTE Objecttype will be reused.", Log4PostSharp.LogLevel.Warn, strText);

                // another objecttype available
                // search for free usable objecttype
                List<int> alID = new List<int>(gTable.Rows.Count);
                // Collects the object types already used by any group.
                foreach (dsCCMLTE.ComGroupRow r in gTable.Rows)
                {
                    alID.Add(r.ObjectType);
                }
                alID.Sort();

                // search for the first free space
                objecttype = 0;
                // Takes the lowest unused type; for example with 52100 to 52104 and 52106 used,
                // the result is 52105.
                for (int objtype = ObjectMinValue; objtype <= ObjectMaxValue; objtype++)
                {
                    if (!alID.Contains(objtype))
                    {
                        objecttype = objtype;
                        break;
                    }
                }

                // if no objecttype is free -> exception
                if (objecttype == 0)
                {
                    // exception
                    throw new Exception(Errors.ErrCCMNoObjectType);
                }
            }

            // A type computed inside the span is returned without comparing it to the types
            // already in use.
            return objecttype;
        }

        /// <summary>
        /// The value for the property is limited to 51 - 254. The ids are automatically created. If the currentid exceeds the max. value the id will be reassigned with the count value of the comvariableGroups.
        /// </summary>
        private int CreateProperty(int iIdGroup, int propertyIDCounter)
        {
            // Derives the property from the group's counter: counter 1 gives 51 and counter 204
            // gives 254, while counter 205 gives 255 and triggers the search below.
            int prop = PropertyMinValue + propertyIDCounter - 1;
            if (prop > PropertyMaxValue)
            {
                // 204 property numbers per group; a group with that many variables has none left.
                int propretyMax = PropertyMaxValue - PropertyMinValue + 1;

                // check if all free properties are in use
                // then no propeties can be created -> exception
                dsCCMLTE.ComVariableDataTable gTable = comVariableTableAdapter.GetDataByIdGroup(iIdGroup);
                // Only the variables of this group count, because property numbers only need to
                // differ within one group.
                if (gTable.Rows.Count >= propretyMax)
                {
                    // exception
                    throw new Exception(Errors.ErrCCMNoProperty);
                }

                // for information in log
                log.WriteLog("A free LTE property will be reused.", Log4PostSharp.LogLevel.Warn, strText);

                // another property available
                // search for free usable property
                List<int> alPropery = new List<int>(gTable.Rows.Count);
                // Collects the property numbers already used in the group.
                foreach (dsCCMLTE.ComVariableRow r in gTable.Rows)
                {
                    alPropery.Add(r.Property);
                }
                alPropery.Sort();

                // search for the first free space
                prop = 0;
                // Takes the lowest unused property, for example 53 when 51, 52 and 54 are taken.
                for(int property = PropertyMinValue; property <= PropertyMaxValue; property++)
                {
                    if (!alPropery.Contains(property))
                    {
                        prop = property;
                        break;
                    }
                }

                // if no property is free -> exception
                if (prop == 0)
                {
                    // exception
                    throw new Exception(Errors.ErrCCMNoProperty);
                }
            }

            // Callers cast the result to byte, which holds every value from 51 to 254.
            return prop;
        }

        #region Edit methods      

        /// <summary>
        /// Loads the datapoint of one variable into the editor panel, or the defaults when it has
        /// none. enabled is false while the controls are set, so their Checked and TextChanged
        /// handlers write nothing back.
        /// </summary>
        private void InitEditorWithComVariable(int iVarId)
        {
            enabled = false;

            // FillByIdVar leaves datapointDataTable holding only this variable's datapoints.
            datapointTableAdapter.FillByIdVar(datapointDataTable, iVarId);

            // Two or more datapoints for one variable are rejected with Errors.ErrCCMMultiDP after
            // the table is refilled with all rows.
            if (datapointDataTable.Count > 1)
            {
                datapointTableAdapter.Fill(datapointDataTable);
                throw new Exception( Errors.ErrCCMMultiDP );
            }
            else if (datapointDataTable.Count > 0)
            {
                dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                string strID = string.Empty;
                // Combines the stored object ID with the member id into the same kind of text that
                // drag-drop accepts.
                ObjectId.Build(out strID, dr.ObjectId, (ushort)dr.MemberId);
                txtObject.Text = strID;
                txtAddressIndex.Text = dr.LTEAddressIndex.ToString();
                // The string overload reads the stored letters, for example "irh" selects Receive
                // and checks Info report and Heartbeat.
                SetInfoValue(dr.LTEInfo);
                txtInstance.Text = dr.LTEObjectInst.ToString();
                // Formatted with the invariant culture so the text parses back the same way in the
                // TextChanged handler.
                txtSubstValue.Text = dr.SubstitutionValue.ToString("0.0", CultureInfo.InvariantCulture);
            }
            else
            {
                // The defaults match the designer defaults; SetInfoValue with None selects Send
                // and clears all three check boxes.
                txtObject.Text = String.Empty;
                SetInfoValue(MappingLTEInfoEnum.None);
                txtSubstValue.Text = "5.0";
                txtAddressIndex.Text = "2";
                txtInstance.Text = "1";
            }

            // Refills the whole table so code that scans or searches datapointDataTable afterwards
            // sees every row again.
            datapointTableAdapter.Fill(datapointDataTable); 
            
            enabled = true;
            gbxVariablePath.Visible = true;
            // Called after enabled is restored so the substitution fields match the direction and
            // heartbeat just loaded.
            EnableControls();

            // sende event for the properties window to update
            if (!String.IsNullOrEmpty(txtObject.Text) && ObjectIdChanged != null)
            {
                // Raised only when the variable is mapped, so a cleared editor sends nothing.
                ObjectIdChanged(txtObject.Text);
            }
        }

        /// <summary>
        /// Creates or updates the host Datapoint row of the selected variable node from a dropped
        /// object and member ID plus the editor's current values, then colors the node green and
        /// sets Modified. Unknown variables or groups throw.
        /// </summary>
        private void AddOrUpdateSelectedDatapoint(string objectIDMemberID)
        {
            ushort objectType, memberID;
            uint objectInstID;
            string strStateID = String.Empty;

            // because the following method will only save corectly if an operation is at the variable node, this method must be wrapped by an additional check
            // otherwise an exception will be raised
            if (ObjectId.Parse(objectIDMemberID, out objectType, out objectInstID, out memberID, out strStateID) &&
                tvComChannel.SelectedNode.Level == 2)
            {
                // At level 2 the selected node's Tag is the variable id.
                int iVarID = (int)tvComChannel.SelectedNode.Tag;

                comVariableTableAdapter.FillByID(comVariableDataTable, iVarID);
                if (comVariableDataTable.Count > 0)
                {
                    dsCCMLTE.ComVariableRow vr = comVariableDataTable.Rows[0] as dsCCMLTE.ComVariableRow;

                    string strObjectID = string.Empty;
                    // The datatype comes from the OEM variable row, not from the editor.
                    MappingLTEDatatypeEnum datatypetmp = (MappingLTEDatatypeEnum)vr.Datatype;

                    // With a state id in the dropped text the object ID is built from type and
                    // state id, otherwise from type and instance id.
                    if (string.IsNullOrEmpty(strStateID))
                    {
                        ObjectId.Build(out strObjectID, objectType, objectInstID);
                    }
                    else
                    {
                        ObjectId.Build(out strObjectID, objectType, strStateID);
                    }

                    dsCCMLTE.DatapointRow avtr = null;

                    datapointTableAdapter.FillByIdVar(datapointDataTable, iVarID);
                    // An existing row gets new editor values and object identity; IdVar,
                    // LTEObject, LTEProperty and TreeReference keep the values they got when the
                    // row was created.
                    if (datapointDataTable.Count > 0)
                    {
                        avtr = datapointDataTable.Rows[0] as dsCCMLTE.DatapointRow;

                        avtr.LTEAddressIndex = (short)ConvertString.ToInt(txtAddressIndex.Text, 2);
                        avtr.LTEDatatype = (byte)datatypetmp;
                        avtr.LTEInfo = GetInfoValueString();
                        // The instance text is trimmed before conversion; ConvertString.ToInt gets
                        // 0 as its second argument here.
                        avtr.LTEObjectInst = ConvertString.ToInt(txtInstance.Text.Trim(), 0);
                        avtr.MemberId = memberID;
                        avtr.Name = GetObjectDescription(objectType, objectInstID);
                        avtr.ObjectId = strObjectID;
                        // Stores 0x3044, 0x5000 or -1, depending on which state member GetStateID
                        // finds.
                        avtr.StateId = GetStateID(objectIDMemberID);
                        avtr.SubstitutionValue = ConvertString.ToDouble(txtSubstValue.Text, 5.0);
                    }
                    else
                    {
                        // The group table is reloaded before the lookup, so the groups of every
                        // set can be found.
                        comGroupTableAdapter.Fill(comGroupDataTable);
                        // Finds the group to copy its object type into the new datapoint.
                        dsCCMLTE.ComGroupRow gr = comGroupDataTable.FindByIdGroup((int)vr.IdGroup);
                        if (!ReferenceEquals(null, gr))
                        {
                            // The full table is refilled before NewDatapointRow so the new row
                            // joins a table holding all datapoints.
                            datapointTableAdapter.Fill(datapointDataTable);

                            avtr = datapointDataTable.NewDatapointRow();
                            avtr.IdVar = vr.IdVar;
                            avtr.LTEAddressIndex = (short)ConvertString.ToInt(txtAddressIndex.Text, 2);
                            avtr.LTEDatatype = (byte)datatypetmp;
                            avtr.LTEInfo = GetInfoValueString();
                            // The LTE object type and property are copied from the OEM group and
                            // variable at creation time only.
                            avtr.LTEObject = gr.ObjectType;
                            // ConvertString.ToInt gets 1 as its second argument here, the same
                            // value as the designer default of txtInstance.
                            avtr.LTEObjectInst = ConvertString.ToInt(txtInstance.Text.Trim(), 1);
                            avtr.LTEProperty = vr.Property;
                            avtr.MemberId = memberID;
                            avtr.Name = GetObjectDescription(objectType, objectInstID);
                            avtr.ObjectId = strObjectID;
                            avtr.StateId = GetStateID(objectIDMemberID);
                            avtr.SubstitutionValue = ConvertString.ToDouble(txtSubstValue.Text, 5.0);

                            TreeNode tn = tvComChannel.SelectedNode;
                            List<string> lTreePath = new List<string>();
                            while (tn != null)
                            {
                                // Walks from the variable up to the set, one "Text|Tag" line per
                                // node; AfterLabelEdit replaces "|" in labels so the text part
                                // cannot contain the separator.
                                lTreePath.Add(tn.Text + "|" + tn.Tag.ToString() + Environment.NewLine);
                                tn = tn.Parent;
                            }
                            // Reversed so the set comes first, for example "Set1|1", "Group3|3",
                            // "Variable7|7", the order RefreshTreeView parses.
                            lTreePath.Reverse();
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            for (int i = 0; i < lTreePath.Count; i++)
                            {
                                sb.Append(lTreePath[i]);
                            }
                            avtr.TreeReference = sb.ToString();

                            // Adds the row to the table; Update below inserts it into the host
                            // database.
                            datapointDataTable.AddDatapointRow(avtr);
                        }
                        else
                        {
                            throw new Exception("Communication LTEObjecttype not found.");
                        }
                    }

                    if (!ReferenceEquals(null, avtr))
                    {
                        // Writes only this row, whether it was updated or added.
                        datapointTableAdapter.Update(avtr);
                    }

                    // Green marks the variable as mapped, as RefreshTreeView does.
                    tvComChannel.SelectedNode.ForeColor = Color.Green;
                    Modified = true;
                }
                else
                {
                    // Reached when the selected node's Tag has no row in the OEM variable table.
                    throw new Exception("Communication variable not found.");
                }
            }

        }

        public enum MappingStateIDEnum
        {
            IGNORE = -1,
            SUCCESS = 0x0000,
            HARDWARE = 0x0001,
            NO_INIT = 0x0002,
            OUT_OF_MEMORY = 0x0003,
            DOUBLE_OBJ = 0x0004,
            RECEIVE = 0x0005,
            ERR_UPDATE = 0x0006,
            ERR_COV = 0x0007,
            ERR_CONV = 0x0008,
            ERR_CREATE = 0x0009,
            NOBUS = 0x000A,
            DOUBLE_ADDR = 0x000B,
            SEND_HEARTBEAT = 0x000C,
            REC_HEARTBEAT = 0x000D,
            MSG_QUEUE_OVERFLOW = 0x4000,
            COM_ERROR = unchecked((int)0x8000),
            UNKNOWN = unchecked((int)0xffff),
        }

        /// <summary>
        /// Returns -1 when the text cannot be parsed. Otherwise it returns the first of the member
        /// codes 0x3044 and 0x5000 that FindEx finds for the object, or -1 when neither is found or
        /// the lookup throws, for example on a null objInstDataCollection.
        /// </summary>
        private int GetStateID(string objectIDMemberID)
        {
            ushort objectType, memberID;
            uint objectInstID;
            string strObjectID = string.Empty;

            if (!ObjectId.Parse(objectIDMemberID, out objectType, out objectInstID, out memberID))
            {
                return -1;
            }

            try
            {
                // The state is probed on the object ID built from type and instance only, without
                // the member.
                ObjectId.Build(out strObjectID, objectType, objectInstID);
                
                if (!ReferenceEquals(null, objInstDataCollection.FindEx(strObjectID, 0x3044, true)))
                {
                    return 0x3044;
                }
                else if (!ReferenceEquals(null, objInstDataCollection.FindEx(strObjectID, 0x5000, true)))
                {
                    return 0x5000;
                }
            }
            catch { }

            return -1;
        }

        private MappingLTEInfoEnum GetInfoValue()
        {
            MappingLTEInfoEnum strReturn = MappingLTEInfoEnum.None;
            if (rbtnSend.Checked)
            {
                strReturn |= MappingLTEInfoEnum.WriteToBus;

                if (chkHeartBeat.Checked)
                {
                    strReturn |= MappingLTEInfoEnum.SendHeartbeat;
                }
            }
            else
            {
                strReturn |= MappingLTEInfoEnum.ReadFromBus;

                if (chkHeartBeat.Checked)
                {
                    strReturn |= MappingLTEInfoEnum.ReceiveHeartbeat;
                }
            }

            if (chkInitSupport.Checked)
            {
                strReturn |= MappingLTEInfoEnum.InitRead;
            }

            if (chkInfoReport.Checked)
            {
                strReturn |= MappingLTEInfoEnum.InfoReport;
            }

            return strReturn;
        }

        /// <summary>
        /// Turns the editor state into the stored letters in the order i, w or r, R, H or h. For
        /// example Send with heartbeat and init gives "wRH", and Receive with info report and
        /// heartbeat gives "irh".
        /// </summary>
        private string GetInfoValueString()
        {
            StringBuilder sbInfo = new StringBuilder();

            if (chkInfoReport.Checked)
            {
                sbInfo.Append("i");
            }

            if (rbtnSend.Checked)
            {
                sbInfo.Append("w");
            }
            else
            {
                sbInfo.Append("r");
            }

            if (chkInitSupport.Checked)
            {
                sbInfo.Append("R");
            }

            if (chkHeartBeat.Checked)
            {
                if (rbtnSend.Checked)
                {
                    sbInfo.Append("H");
                }
                else
                {
                    sbInfo.Append("h");
                }
            }

            return sbInfo.ToString();
        }

        /// <summary>
        /// Turns flags into letters in the order i, r or w, R, h, H. Without ReadFromBus the
        /// direction letter is w, so None yields "w"; for example ReadFromBus, InitRead and
        /// ReceiveHeartbeat give "rRh".
        /// </summary>
        private string GetInfoString( MappingLTEInfoEnum info )
        {
           StringBuilder sbInfo = new StringBuilder();

           if ((info & MappingLTEInfoEnum.InfoReport) == MappingLTEInfoEnum.InfoReport)
           {
               sbInfo.Append("i");
           }

           if( ( info & MappingLTEInfoEnum.ReadFromBus ) == MappingLTEInfoEnum.ReadFromBus )
           {
               sbInfo.Append( "r" );
           }
           else
           {
               sbInfo.Append( "w" );
           }

           if ( ( info & MappingLTEInfoEnum.InitRead ) == MappingLTEInfoEnum.InitRead )
           {
               sbInfo.Append( "R" );
           }

           if ( ( info & MappingLTEInfoEnum.ReceiveHeartbeat ) == MappingLTEInfoEnum.ReceiveHeartbeat )
           {
               sbInfo.Append( "h" );
           }

           if ( ( info & MappingLTEInfoEnum.SendHeartbeat ) == MappingLTEInfoEnum.SendHeartbeat )
           {
               sbInfo.Append( "H" );
           }

           return sbInfo.ToString();
        }

        /// <summary>
        /// Reverses GetInfoString by searching for each letter, case-sensitively, so "R" sets only
        /// InitRead and "r" only ReadFromBus; "wRH" gives WriteToBus, InitRead and SendHeartbeat.
        /// Null or blank strings give None.
        /// </summary>
        private MappingLTEInfoEnum GetInfo( string info )
        {
            MappingLTEInfoEnum iRetVal = MappingLTEInfoEnum.None;

            if( !ReferenceEquals( null, info ) && info.Trim().Length > 0 )
            {
                string strInfo = info.Trim();

                if( strInfo.Contains( "w" ) )
                {
                    iRetVal |= MappingLTEInfoEnum.WriteToBus;
                }

                if( strInfo.Contains( "r" ) )
                {
                    iRetVal |= MappingLTEInfoEnum.ReadFromBus;
                }

                if( strInfo.Contains( "H" ) )
                {
                    iRetVal |= MappingLTEInfoEnum.SendHeartbeat;
                }

                if( strInfo.Contains( "h" ) )
                {
                    iRetVal |= MappingLTEInfoEnum.ReceiveHeartbeat;
                }

                if( strInfo.Contains( "R" ) )
                {
                    iRetVal |= MappingLTEInfoEnum.InitRead;
                }

                if (strInfo.Contains("i"))
                {
                    iRetVal |= MappingLTEInfoEnum.InfoReport;
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Sets the editor from flags: Receive only when ReadFromBus is set, otherwise Send, and
        /// Heartbeat when either heartbeat flag is set. Callers clear enabled first so the Checked
        /// setters write nothing back.
        /// </summary>
        private void SetInfoValue(MappingLTEInfoEnum info)
        {
            if ((info & MappingLTEInfoEnum.ReadFromBus) == MappingLTEInfoEnum.ReadFromBus)
            {
                rbtnReceive.Checked = true;
            }
            else
            {
                rbtnSend.Checked = true;
            }

            if ((info & MappingLTEInfoEnum.ReceiveHeartbeat) == MappingLTEInfoEnum.ReceiveHeartbeat ||
                (info & MappingLTEInfoEnum.SendHeartbeat) == MappingLTEInfoEnum.SendHeartbeat)
            {
                chkHeartBeat.Checked = true;
            }
            else
            {
                chkHeartBeat.Checked = false;
            }

            if ((info & MappingLTEInfoEnum.InitRead) == MappingLTEInfoEnum.InitRead)
            {
                chkInitSupport.Checked = true;
            }
            else
            {
                chkInitSupport.Checked = false;
            }

            if ((info & MappingLTEInfoEnum.InfoReport) == MappingLTEInfoEnum.InfoReport)
            {
                chkInfoReport.Checked = true;
            }
            else
            {
                chkInfoReport.Checked = false;
            }

         }

        /// <summary>
        /// Sets the editor from stored letters: a lowercase "r" selects Receive, so "wR" selects
        /// Send with Initialization support checked. A null string makes Contains throw.
        /// </summary>
        private void SetInfoValue(string info)
        {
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

            if (info.Contains("R"))
            {
                chkInitSupport.Checked = true;
            }
            else
            {
                chkInitSupport.Checked = false;
            }

            if (info.Contains("i"))
            {
                chkInfoReport.Checked = true;
            }
            else
            {
                chkInfoReport.Checked = false;
            }

        }
        #endregion

        #region add new comtente methods

        /// <summary>
        /// Adds a set row to the OEM database and returns it, or logs and returns null on any
        /// error.
        /// </summary>
        private dsCCMLTE.ComSetRow AddNewComSetToDB()
        {
            dsCCMLTE.ComSetRow nSetRow = null;
            try
            {
                comSetTableAdapter.Fill(comSetDataTable);
                nSetRow = comSetDataTable.NewComSetRow();
                // The default name uses the IdSet value the new row holds before the insert.
                nSetRow.Name = string.Format("Set{0}", nSetRow.IdSet.ToString());

                comSetDataTable.AddComSetRow(nSetRow);
                // Writes just the new row to the OEM database.
                comSetTableAdapter.Update(nSetRow);
            }
            catch (Exception ex)
            {
                log.WriteLog("AddNewComSetToDB. Error: " + ex.Message, Log4PostSharp.LogLevel.Error, strText);
                return null;
            }

            return nSetRow;
        }

        /// <summary>
        /// Adds a group to set idSet and returns it, or null on failure. If idSet is not in the
        /// database a new set is created and used instead, which btnNewGroup_Click reflects in the
        /// set node's Tag.
        /// </summary>
        private dsCCMLTE.ComGroupRow AddNewComGroupToDB(int idSet)
        {
            dsCCMLTE.ComGroupRow nGroupRow = null;
            try
            {
                comGroupTableAdapter.Fill(comGroupDataTable);
                comSetTableAdapter.Fill(comSetDataTable);

                dsCCMLTE.ComSetRow setRow = comSetDataTable.FindByIdSet(idSet);
                if (ReferenceEquals(null, setRow))
                {
                    setRow = AddNewComSetToDB();
                    if (ReferenceEquals(null, setRow))
                    {
                        log.WriteLog("AddNewComGroupToDB: Can not add comSet to DB.", Log4PostSharp.LogLevel.Error, strText);
                        return null;
                    }
                }

                nGroupRow = comGroupDataTable.NewComGroupRow();
                nGroupRow.IdSet = setRow.IdSet;
                nGroupRow.Name = string.Format("Group{0}", nGroupRow.IdGroup.ToString());
                // The object type follows the group id through CreateObjectType, so IdGroup 3
                // gives 52102; when no type is free it throws and the catch discards the new row.
                nGroupRow.ObjectType = CreateObjectType(nGroupRow.IdGroup);

                comGroupDataTable.AddComGroupRow(nGroupRow);
                comGroupTableAdapter.Update(nGroupRow);
            }
            catch (Exception ex)
            {
                // RejectChanges drops the row added to comGroupDataTable so the table matches the
                // database again.
                comGroupDataTable.RejectChanges();
                log.WriteLog("AddNewComGroupToDB. Error: " + ex.Message, Log4PostSharp.LogLevel.Error, strText);
                return null;
            }

            return nGroupRow;
        }

        /// <summary>
        /// Adds a variable to group idGroup, creating a new group in set idSet if the group is not
        /// in the database, and returns the row or null after logging.
        /// </summary>
        private dsCCMLTE.ComVariableRow AddNewComVariableToDB(int idGroup, int idSet)
        {
            dsCCMLTE.ComVariableRow nVariableRow = null;
            try
            {
                comGroupTableAdapter.Fill(comGroupDataTable);

                dsCCMLTE.ComGroupRow groupRow = comGroupDataTable.FindByIdGroup(idGroup);
                if (ReferenceEquals(null, groupRow))
                {
                    groupRow = AddNewComGroupToDB(idSet);
                    if (ReferenceEquals(null, groupRow))
                    {
                        log.WriteLog("AddNewComVariableToDB: Can not add comGroup to DB.", Log4PostSharp.LogLevel.Error, strText);
                        return null;
                    }
                }

                comVariableTableAdapter.Fill(comVariableDataTable);

                nVariableRow = comVariableDataTable.NewComVariableRow();
                // New variables start as PT_UNSIGNED_INT (4); btnNewVariable_Click can change it
                // through the properties dialog.
                nVariableRow.Datatype = (int)MappingLTEDatatypeEnum.PT_UNSIGNED_INT;
                nVariableRow.IdGroup = groupRow.IdGroup;
                nVariableRow.Name = string.Format("Variable{0}", nVariableRow.IdVar.ToString());
                // The property comes from the group's PropertyIDCounter, not from the variable id:
                // counter 1 gives 51, counter 4 gives 54; the caller increments the counter
                // afterwards.
                nVariableRow.Property = (byte)CreateProperty(nVariableRow.IdGroup, groupRow.PropertyIDCounter);

                comVariableDataTable.AddComVariableRow(nVariableRow);
                comVariableTableAdapter.Update(nVariableRow);

            }
            catch (Exception ex)
            {
                // Discards the unsaved variable row when CreateProperty or the update throws.
                comVariableDataTable.RejectChanges();
                log.WriteLog("AddNewComVariableToDB. Error: " + ex.Message, Log4PostSharp.LogLevel.Error, strText);
                return null;
            }

            return nVariableRow;
        }

        #endregion

        #region renumbering

        /// <summary>
        /// Gives groups consecutive object types from 52100 in table row order, stopping after 100
        /// groups. With renumberVariableAlso each group's variables are renumbered too and its
        /// PropertyIDCounter is set to the next counter.
        /// </summary>
        private void RenumberGroups(bool renumberVariableAlso)
        {
            comGroupTableAdapter.Fill(comGroupDataTable);
            
            if (comGroupDataTable.Rows.Count > 0)
            {
                // i walks the rows and iNewObjectType the type span together; the loop ends at
                // whichever runs out first.
                for (int i = 0, iNewObjectType = ObjectMinValue; i < comGroupDataTable.Rows.Count && iNewObjectType <= ObjectMaxValue; i++, iNewObjectType++ )
                {
                    dsCCMLTE.ComGroupRow gr = (dsCCMLTE.ComGroupRow)comGroupDataTable.Rows[i];
                    gr.ObjectType = iNewObjectType;

                    if (renumberVariableAlso)
                    {
                        //Renumber also the LTE Property
                        gr.PropertyIDCounter = RenumberVariables(gr.IdGroup);
                    }

                    // Each group row is written as soon as it is renumbered.
                    comGroupTableAdapter.Update(gr);
                }
            }
        }

        /// <summary>
        /// Gives the group's variables consecutive properties from 51 in table row order and writes
        /// each one. It returns the next counter, so three variables get 51, 52 and 53 and the
        /// result is 4, which CreateProperty turns into 54; an empty group returns 1.
        /// </summary>
        private int RenumberVariables(int idGroup)
        {
            comVariableTableAdapter.FillByIdGroup(comVariableDataTable, idGroup);
            int propItem = 1;

            if (comVariableDataTable.Rows.Count > 0)
            {
                for (int i = 0, iNewProperty = PropertyMinValue; i < comVariableDataTable.Rows.Count && iNewProperty < PropertyMaxValue; i++, iNewProperty++)
                {
                    dsCCMLTE.ComVariableRow vr = (dsCCMLTE.ComVariableRow)comVariableDataTable.Rows[i];
                    vr.Property = (byte)iNewProperty;

                    comVariableTableAdapter.Update(vr);

                    // The returned value is stored as the group's property counter, the next
                    // counter after the last numbered variable. With a single variable it is 2.
                    propItem = i + 2;
                }
            }

            return propItem;
        }
        #endregion

        #region TreeView and context menu events

        /// <summary>
        /// Adds a set to the database, appends its node and opens label editing; the chosen name is
        /// saved by AfterLabelEdit.
        /// </summary>
        private void btnNewSet_Click(object sender, EventArgs e)
        {
            dsCCMLTE.ComSetRow comSetRow = AddNewComSetToDB();
            if (!ReferenceEquals(null, comSetRow))
            {
                TreeNode n = new TreeNode(comSetRow.Name);
                n.Tag = comSetRow.IdSet;
                n.Name = "tnComSet" + comSetRow.IdSet.ToString();
                tvComChannel.Nodes.Add(n);
                n.BeginEdit();
            }
        }

        /// <summary>
        /// The menu offers New Group only at levels 0 and 1, so setNode is the set itself or the
        /// parent of a group.
        /// </summary>
        private void btnNewGroup_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                TreeNode setNode = null;
                if (currentNode.Level == 0)
                {
                    setNode = currentNode;
                }
                else
                {
                    setNode = currentNode.Parent;
                }

                // The set id comes from the node's Tag; AddNewComGroupToDB may create a different
                // set when that id is gone.
                dsCCMLTE.ComGroupRow comGroupRow = AddNewComGroupToDB((int)setNode.Tag);
                if (!ReferenceEquals(null, comGroupRow))
                {
                    // Takes over the set id actually used, so the node points at the set the new
                    // group was stored in.
                    setNode.Tag = comGroupRow.IdSet;

                    TreeNode n = new TreeNode(comGroupRow.Name);
                    n.Tag = comGroupRow.IdGroup;
                    n.Name = "tnComGroup" + comGroupRow.IdGroup.ToString();
                    setNode.Nodes.Add(n);
                    setNode.Expand();
                    n.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Adds a variable to the group of the current node, shows the properties dialog to choose
        /// its datatype, increments the group's property counter and selects the new node for
        /// renaming.
        /// </summary>
        private void btnNewVariable_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                try
                {
                    TreeNode groupNode = null;
                    // At level 1 the node is the group; at level 2 its parent is.
                    if (currentNode.Level == 1)
                    {
                        groupNode = currentNode;
                    }
                    else
                    {
                        groupNode = currentNode.Parent;
                    }

                    // The set id lets AddNewComVariableToDB recreate the group in that set when
                    // the group row is gone.
                    dsCCMLTE.ComVariableRow comVarRow = AddNewComVariableToDB((int)groupNode.Tag, (int)groupNode.Parent.Tag);
                    if (!ReferenceEquals(null, comVarRow))
                    {
                        // change the tree node
                        TreeNode n = new TreeNode(comVarRow.Name);
                        n.Tag = comVarRow.IdVar;
                        n.Name = "tnComVariable" + comVarRow.IdVar.ToString();
                        n.ForeColor = Color.Gray;
                        groupNode.Nodes.Add(n);
                        groupNode.Expand();

                        // open the properties editor
                        ComChannelMapperVariableProperties dlg = new ComChannelMapperVariableProperties();
                        // Datatype can only be chosen here, when the variable is new;
                        // btnVariableProperties_Click shows it read-only.
                        dlg.CanEditDatatype = true;
                        dlg.Datatypes = Enum.GetNames(typeof(MappingLTEDatatypeEnum));

                        // comGroupDataTable was refilled by AddNewComVariableToDB, so the group
                        // row is found there.
                        dsCCMLTE.ComGroupRow groupRow = comGroupDataTable.FindByIdGroup(comVarRow.IdGroup);
                        if (!ReferenceEquals(null, groupRow))
                        {
                            dlg.Objecttype = groupRow.ObjectType.ToString();
                        }

                        dlg.Property = comVarRow.Property.ToString();
                        dlg.SelectedDatatype = MappingLTEDatatypeEnum.PT_UNSIGNED_INT.ToString();

                        // Places the dialog at the new node's screen position.
                        System.Drawing.Point loc = PointToScreen(n.Bounds.Location);
                        dlg.SetBounds(loc.X, loc.Y, dlg.Width, dlg.Height);

                        if (DialogResult.OK == dlg.ShowDialog(this))
                        {
                            // The chosen name is parsed case-insensitively back to its numeric
                            // value.
                            comVarRow.Datatype = (int)Enum.Parse(typeof(MappingLTEDatatypeEnum), dlg.SelectedDatatype, true);
                            comVariableTableAdapter.Update(comVarRow);
                        }

                        // increment the counter
                        groupRow.PropertyIDCounter += 1;
                        // The counter is stored whether the dialog was confirmed or cancelled, so
                        // the next new variable gets the next property.
                        comGroupTableAdapter.Update(groupRow);

                        // Loads the editor for the new, still unmapped variable before selecting
                        // its node.
                        InitEditorWithComVariable((int)n.Tag);
                        tvComChannel.SelectedNode = n;
                        n.BeginEdit();
                    }
                }
                catch (Exception ex)
                {
                    log.WriteLog(ex.Message, Log4PostSharp.LogLevel.Error, strText);
                }
            }
        }

        private void tvComChannel_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking empty space gives null, which makes the context menu show only the
            // root-level items.
            currentNode = tvComChannel.GetNodeAt(e.X, e.Y);
            if (!ReferenceEquals(null, currentNode))
            {
                // Selecting here fires AfterSelect, which loads or hides the editor panel.
                tvComChannel.SelectedNode = currentNode;
            }

            if (e.Button == MouseButtons.Right)
            {
                ctxTreeView.Show((Control)sender, e.X, e.Y);
            }
        }

        private void tvComChannel_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only variable nodes have an editor; sets and groups hide the panel.
            if (e.Node.Level == 2)
            {
                InitEditorWithComVariable((int)e.Node.Tag);
            }
            else
            {
                gbxVariablePath.Visible = false;
            }
            currentNode = e.Node;
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                currentNode.BeginEdit();
            }
        }

        /// <summary>
        /// Deletes the current node's rows, children before parents: a set removes the datapoints
        /// and variables of each group, then its groups and itself; a group removes its variables'
        /// datapoints, its variables and itself; a variable removes its datapoint and itself.
        /// </summary>
        private void DoDelete()
        {
            int iTag = (int)currentNode.Tag;

            // The level is told by the Name prefix set when the node was created.
            if (currentNode.Name.Contains("tnComSet"))
            {
                dsCCMLTE.ComGroupDataTable groupTable = comGroupTableAdapter.GetDataByIDSet(iTag);
                foreach (dsCCMLTE.ComGroupRow gr in groupTable.Rows)
                {
                    dsCCMLTE.ComVariableDataTable varTable = comVariableTableAdapter.GetDataByIdGroup((int)gr.IdGroup);
                    foreach (dsCCMLTE.ComVariableRow vr in varTable.Rows)
                    {
                        datapointTableAdapter.DeleteByIdVar(vr.IdVar);
                    }
                    comVariableTableAdapter.DeleteByGroupID(gr.IdGroup);
                }
                comGroupTableAdapter.DeleteBySetID(iTag);
                comSetTableAdapter.DeleteByID(iTag);
            }
            else if (currentNode.Name.Contains("tnComGroup"))
            {
                dsCCMLTE.ComVariableDataTable varTable = comVariableTableAdapter.GetDataByIdGroup(iTag);
                foreach (dsCCMLTE.ComVariableRow vr in varTable.Rows)
                {
                    datapointTableAdapter.DeleteByIdVar(vr.IdVar);
                }
                comVariableTableAdapter.DeleteByGroupID(iTag);
                comGroupTableAdapter.DeleteByID(iTag);
            }
            else if (currentNode.Name.Contains("tnComVariable"))
            {
                datapointTableAdapter.DeleteByIdVar(iTag);
                comVariableTableAdapter.DeleteByID(iTag);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                // No is the default button, so pressing Enter does not delete.
                if (DialogResult.Yes != MessageBox.Show(string.Format("Do you want to delete '{0}'?", currentNode.Text), strText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    return;
                }

                DoDelete();
                tvComChannel.Nodes.Remove(currentNode);

                // Rebuilding after the delete is safe because the datapoints were removed too, so
                // they do not come back as not-found nodes.
                RefreshTreeView();
            }
        }

        /// <summary>
        /// Removes only the datapoint link of a variable; the variable stays in the OEM database
        /// and its node turns gray.
        /// </summary>
        private void btnUnassign_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                int iTag = (int)currentNode.Tag;
                if (currentNode.Name.Contains("tnComVariable"))
                {
                    datapointTableAdapter.DeleteByIdVar(iTag);
                    txtObject.Text = string.Empty;
                    currentNode.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Cancels label editing for nodes without a row in the OEM database, such as the not-found
        /// nodes rebuilt from stored tree paths, so no rename targets a missing row.
        /// </summary>
        private void tvComChannel_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            int iTag = (int)e.Node.Tag;
            if (e.Node.Name.Contains("tnComSet"))
            {
                dsCCMLTE.ComSetDataTable t = comSetTableAdapter.GetDataByIdSet(iTag);
                if (t.Rows.Count == 0)
                {
                    e.CancelEdit = true;
                    return;
                }
            }
            else if (e.Node.Name.Contains("tnComGroup"))
            {
                dsCCMLTE.ComGroupDataTable t = comGroupTableAdapter.GetDataByIdGroup(iTag);
                if (t.Rows.Count == 0)
                {
                    e.CancelEdit = true;
                    return;
                }
            }
            else if (e.Node.Name.Contains("tnComVariable"))
            {
                dsCCMLTE.ComVariableDataTable t = comVariableTableAdapter.GetDataByID(iTag);
                if (t.Rows.Count == 0)
                {
                    e.CancelEdit = true;
                    return;
                }
            }
        }

        private void tvComChannel_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit ended without a change, so nothing is saved.
            if (e.Label != null)
            {
                if (e.Label.Trim().Length <= 0)
                {
                    // Blank names are refused and the node keeps its old text.
                    e.CancelEdit = true;
                    return;
                }

                // "|" separates text and tag in TreeReference, so it is replaced to keep stored
                // paths parseable; tree paths stored before the rename keep the old label.
                string strLabel = e.Label.Replace("|", "-");
                e.Node.Text = strLabel;

                int iTag = (int)e.Node.Tag;
                if (e.Node.Name.Contains("tnComSet"))
                {
                    // The full table is filled so FindByIdSet can find the row; the groups and
                    // variables below follow the same pattern.
                    comSetTableAdapter.Fill(comSetDataTable);
                    dsCCMLTE.ComSetRow r = comSetDataTable.FindByIdSet(iTag);
                    if (r != null)
                    {
                        r.Name = strLabel;
                        comSetTableAdapter.Update(r);
                        return;
                    }
                }
                else if (e.Node.Name.Contains("tnComGroup"))
                {
                    comGroupTableAdapter.Fill(comGroupDataTable);
                    dsCCMLTE.ComGroupRow r = comGroupDataTable.FindByIdGroup(iTag);
                    if (r != null)
                    {
                        r.Name = strLabel;
                        comGroupTableAdapter.Update(r);
                        return;
                    }
                }
                else if (e.Node.Name.Contains("tnComVariable"))
                {
                    comVariableTableAdapter.Fill(comVariableDataTable);
                    dsCCMLTE.ComVariableRow r = comVariableDataTable.FindByIdVar(iTag);
                    if (r != null)
                    {
                        r.Name = strLabel;
                        comVariableTableAdapter.Update(r);
                    }
                }
            }
        }

        /// <summary>
        /// Resets all items to the defaults, then shows what fits the clicked level. Sets offer new
        /// set, new group and renumber; groups offer new group, new variable and renumber
        /// variables; variables offer new variable, properties and unassign. Empty space offers new
        /// set and renumber only.
        /// </summary>
        private void ctxTreeView_Opening(object sender, CancelEventArgs e)
        {
            btnNewSet.Visible = false;
            btnNewGroup.Visible = false;
            btnNewVariable.Visible = false;
            btnSep1.Visible = false;

            btnRename.Visible = true;
            btnDelete.Visible = true;
            btnUnassign.Visible = false;
            btnSep2.Visible = false;

            btnVariableProperties.Visible = false;
            btnSep3.Visible = false;
            btnRenumberAll.Visible = true;
            btnRenumberGroups.Visible = true;
            btnRenumberVariables.Visible = false;

            if (currentNode != null)
            {
                btnSep1.Visible = true;
                int iTag = (int)currentNode.Tag;
                switch (currentNode.Level)
                {
                    case 0:
                        btnNewSet.Visible = true;
                        btnNewGroup.Visible = true;
                        btnSep3.Visible = true;
                        break;
                    case 1:
                        btnNewSet.Visible = false;
                        btnNewGroup.Visible = true;
                        btnNewVariable.Visible = true;
                        btnRenumberAll.Visible = false;
                        btnRenumberGroups.Visible = false;
                        btnRenumberVariables.Visible = true;
                        btnSep3.Visible = true;
                        break;
                    case 2:
                        btnNewSet.Visible = false;
                        btnNewGroup.Visible = false;
                        btnNewVariable.Visible = true;
                        btnSep2.Visible = true;
                        btnVariableProperties.Visible = true;
                        btnRenumberAll.Visible = false;
                        btnRenumberGroups.Visible = false;

                        datapointTableAdapter.FillByIdVar(datapointDataTable, iTag);
                        // Unassign appears only when the variable has a datapoint; FillByIdVar
                        // leaves datapointDataTable holding just this variable's rows.
                        btnUnassign.Visible = (datapointDataTable.Count > 0);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                btnNewSet.Visible = true;
                btnRename.Visible = false;
                btnDelete.Visible = false;
                btnRenumberAll.Visible = true;
                btnRenumberGroups.Visible = true;
                btnSep3.Visible = true;
            }
        }

        #endregion

        #region CCM Drag Drop

        /// <summary>
        /// Allows a copy only for text that ObjectId.Parse accepts with a member id; without text
        /// the Effect is left unchanged.
        /// </summary>
        private void txtObject_DragOver(object sender, DragEventArgs e)
        {
            string txt = null;
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                // droped text
                txt = (string)e.Data.GetData(DataFormats.UnicodeText);
            }

            if (!string.IsNullOrEmpty(txt))
            {
                ushort type = 0;
                uint instid = 0;
                ushort member = 0xFFFF;

                // member starts at 0xFFFF so text without a member keeps that value and is
                // refused.
                if (ObjectId.Parse(txt, out type, out instid, out member) &&
                    member != 0xFFFF)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Repeats the DragOver check, stores the datapoint for the selected variable node, then
        /// shows the trimmed text.
        /// </summary>
        private void txtObject_DragDrop(object sender, DragEventArgs e)
        {
            string txt = null;
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                // droped text
                txt = (string)e.Data.GetData(DataFormats.UnicodeText);
            }

            if (!string.IsNullOrEmpty(txt))
            {
                ushort type = 0;
                uint instid = 0;
                ushort member = 0xFFFF;
                // We can drop text that contains datainterface id
                if (ObjectId.Parse(txt, out type, out instid, out member) &&
                    member != 0xFFFF)
                {
                    // store the datapoint in the local database
                    AddOrUpdateSelectedDatapoint(txt.Trim());

                    // The text box is set after the database write, so it shows the new ID only
                    // when AddOrUpdateSelectedDatapoint completed without throwing.
                    txtObject.Text = txt.Trim();

                }
            }
        }

        #endregion

        #region GroupBox Datapoint  

        /// <summary>
        /// The substitution value can only be edited for Receive with Heartbeat checked; every
        /// other combination disables it.
        /// </summary>
        private void EnableControls()
        {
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

            if (rbtnSend.Checked)
            {
                lblSubstValue.Enabled = false;
                txtSubstValue.Enabled = false;
            }
        }

        /// <summary>
        /// Runs when Receive is checked and when it is unchecked. It sets the r or w direction from
        /// the current state while keeping the other stored flags, then saves the row.
        /// </summary>
        private void rbtnReceive_CheckedChanged(object sender, EventArgs e)
        {
            if (!enabled)
            {
                return;
            }

            EnableControls();

            if (currentNode != null && currentNode.Level == 2)
            {
                datapointTableAdapter.FillByIdVar(datapointDataTable, (int)currentNode.Tag);
                if (datapointDataTable.Rows.Count > 0)
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                    // Starts from the stored letters so the info, init and heartbeat flags survive
                    // the direction change.
                    MappingLTEInfoEnum i = GetInfo(dr.LTEInfo);
                    if (rbtnReceive.Checked)
                    {
                        i &= ~MappingLTEInfoEnum.WriteToBus;
                        i |= MappingLTEInfoEnum.ReadFromBus;
                    }
                    else
                    {
                        i &= ~MappingLTEInfoEnum.ReadFromBus;
                        i |= MappingLTEInfoEnum.WriteToBus;
                    }
                    // GetInfoString rebuilds the letters in their fixed order.
                    dr.LTEInfo = GetInfoString(i);
                    datapointTableAdapter.Update(dr);

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Only updates the substitution fields; the database write happens in
        /// rbtnReceive_CheckedChanged, which fires for the same radio change.
        /// </summary>
        private void rbtnSend_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// Enables the substitution value for Receive with Heartbeat, then updates the stored
        /// flags. Unchecking clears both heartbeat flags, and checking adds the one for the current
        /// direction, so "w" becomes "wH".
        /// </summary>
        private void chkHeartBeat_CheckedChanged(object sender, EventArgs e)
        {
            if (!enabled)
            {
                return;
            }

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

            if (currentNode != null && currentNode.Level == 2)
            {
                datapointTableAdapter.FillByIdVar(datapointDataTable, (int)currentNode.Tag);
                if (datapointDataTable.Rows.Count > 0)
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                    MappingLTEInfoEnum i = GetInfo(dr.LTEInfo);
                    if (!chkHeartBeat.Checked)
                    {
                        i &= ~MappingLTEInfoEnum.SendHeartbeat;
                        i &= ~MappingLTEInfoEnum.ReceiveHeartbeat;
                    }
                    else
                    {
                        if (rbtnReceive.Checked)
                        {
                            i |= MappingLTEInfoEnum.ReceiveHeartbeat;
                        }
                        else
                        {
                            i |= MappingLTEInfoEnum.SendHeartbeat;
                        }
                    }
                    dr.LTEInfo = GetInfoString(i);
                    datapointTableAdapter.Update(dr);

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Adds or removes InitRead on the stored datapoint, so "r" becomes "rR" when checked.
        /// </summary>
        private void chkInitSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (!enabled)
            {
                return;
            }

            if (currentNode != null && currentNode.Level == 2)
            {
                datapointTableAdapter.FillByIdVar(datapointDataTable, (int)currentNode.Tag);
                if (datapointDataTable.Rows.Count > 0)
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                    MappingLTEInfoEnum i = GetInfo(dr.LTEInfo);
                    if (chkInitSupport.Checked)
                    {
                        i |= MappingLTEInfoEnum.InitRead;
                    }
                    else
                    {
                        i &= ~MappingLTEInfoEnum.InitRead;
                    }
                    dr.LTEInfo = GetInfoString(i);
                    datapointTableAdapter.Update(dr);

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Adds or removes InfoReport on the stored datapoint, so "w" becomes "iw" when checked.
        /// </summary>
        private void chkInfoReport_CheckedChanged(object sender, EventArgs e)
        {
            if (!enabled)
            {
                return;
            }

            if (currentNode != null && currentNode.Level == 2)
            {
                datapointTableAdapter.FillByIdVar(datapointDataTable, (int)currentNode.Tag);
                if (datapointDataTable.Rows.Count > 0)
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                    MappingLTEInfoEnum i = GetInfo(dr.LTEInfo);
                    if (chkInfoReport.Checked)
                    {
                        i |= MappingLTEInfoEnum.InfoReport;
                    }
                    else
                    {
                        i &= ~MappingLTEInfoEnum.InfoReport;
                    }
                    dr.LTEInfo = GetInfoString(i);
                    datapointTableAdapter.Update(dr);

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Shows object type, property and datatype of the current variable read-only; the dialog
        /// result is not used, so nothing is written back.
        /// </summary>
        private void btnVariableProperties_Click(object sender, EventArgs e)
        {
            if (currentNode != null && currentNode.Level == 2)
            {
                ComChannelMapperVariableProperties dlg = new ComChannelMapperVariableProperties();
                dlg.Datatypes = Enum.GetNames(typeof(MappingLTEDatatypeEnum));
                dlg.CanEditDatatype = false;

                // Both tables are filled without a filter so the lookups below find the rows.
                comVariableTableAdapter.Fill(comVariableDataTable);
                comGroupTableAdapter.Fill(comGroupDataTable);

                int iTag = (int)currentNode.Tag;
                dsCCMLTE.ComVariableRow vr = comVariableDataTable.FindByIdVar(iTag);
                if (!ReferenceEquals(null, vr))
                {
                    dsCCMLTE.ComGroupRow gr = comGroupDataTable.FindByIdGroup((int)vr.IdGroup);

                    if (!ReferenceEquals(null, gr))
                    {
                        dlg.Objecttype = gr.ObjectType.ToString();
                        dlg.Property = vr.Property.ToString();
                        dlg.SelectedDatatype = Enum.GetName(typeof(MappingLTEDatatypeEnum), vr.Datatype);
                        
                        System.Drawing.Point loc = PointToScreen(currentNode.Bounds.Location);
                        dlg.SetBounds(loc.X, loc.Y, dlg.Width, dlg.Height);

                        dlg.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// The tree is rebuilt, so the editor panel is hidden until a variable is selected again.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            gbxVariablePath.Visible = false;
            RefreshTreeView();
        }

        private void btnRenumberGroups_Click(object sender, EventArgs e)
        {
            // Renumbers only the object types of the groups; the variables keep their properties.
            RenumberGroups(false);
        }

        private void btnRenumberVariables_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                TreeNode groupNode = null;
                // At level 1 the node is the group; at level 2 its parent is.
                if (currentNode.Level == 1)
                {
                    groupNode = currentNode;
                }
                else
                {
                    groupNode = currentNode.Parent;
                }

                RenumberVariables((int)groupNode.Tag);
            }
        }

        private void btnRenumberAll_Click(object sender, EventArgs e)
        {
            // Renumbers groups and the properties of every group's variables, storing each group's
            // next property counter.
            RenumberGroups(true);
        }

        private void txtSubstValue_TextChanged(object sender, EventArgs e)
        {
            if (!enabled)
            {
                return;
            }

            TextBox tbx = sender as TextBox;

            if (currentNode != null && currentNode.Level == 2)
            {
                datapointTableAdapter.FillByIdVar(datapointDataTable, (int)currentNode.Tag);

                if (datapointDataTable.Rows.Count > 0)
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                    dr.SubstitutionValue = ConvertString.ToDouble(tbx.Text, 5.0);
                    datapointTableAdapter.Update(dr);

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Each edit writes the address index right away; the result is cast to short, and
        /// ConvertString.ToInt gets 2 as its second argument.
        /// </summary>
        private void txtAddressIndex_TextChanged(object sender, EventArgs e)
        {
            if (!enabled)
            {
                return;
            }

            TextBox tbx = sender as TextBox;

            if (currentNode != null && currentNode.Level == 2)
            {
                datapointTableAdapter.FillByIdVar(datapointDataTable, (int)currentNode.Tag);
                if (datapointDataTable.Rows.Count > 0)
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                    dr.LTEAddressIndex = (short)ConvertString.ToInt(tbx.Text, 2);
                    datapointTableAdapter.Update(dr);

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Each edit writes the object instance right away; ConvertString.ToInt gets 1 as its
        /// second argument.
        /// </summary>
        private void txtInstance_TextChanged(object sender, EventArgs e)
        {
            if (!enabled)
            {
                return;
            }

            TextBox tbx = sender as TextBox;

            if (currentNode != null && currentNode.Level == 2)
            {
                datapointTableAdapter.FillByIdVar(datapointDataTable, (int)currentNode.Tag);
                if (datapointDataTable.Rows.Count > 0)
                {
                    dsCCMLTE.DatapointRow dr = (dsCCMLTE.DatapointRow)datapointDataTable.Rows[0];
                    dr.LTEObjectInst = ConvertString.ToInt(tbx.Text, 1);
                    datapointTableAdapter.Update(dr);

                    Modified = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Numeric values are stored in the variable's Datatype column and copied to LTEDatatype;
        /// the dialogs list the names through Enum.GetNames. The values are not contiguous: 11 to
        /// 15 are not defined.
        /// </summary>
        public enum MappingLTEDatatypeEnum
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
    }

    /// <summary>
    /// Carries the mapping file and modified flag of a ControlChanged event; both values are fixed
    /// at construction.
    /// </summary>
    [Serializable()]
    public class ComMappingControlChangedEventArgs : EventArgs
    {
        private string mappingFile;
        private bool modified;

        /// <summary>
        /// The parameterless form gives an empty file name and false.
        /// </summary>
        public ComMappingControlChangedEventArgs()
        {
            this.mappingFile = String.Empty;
            this.modified = false;
        }
        public ComMappingControlChangedEventArgs(string mappingFile, bool modified)
        {
            this.mappingFile = mappingFile;
            this.modified = modified;
        }

        public string MappingFile
        {
            get
            {
                return mappingFile;
            }
        }

        public bool Modified
        {
            get
            {
                return modified;
            }
        }
    }
}
