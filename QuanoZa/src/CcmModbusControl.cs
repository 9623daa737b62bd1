/*
 * A WinForms editor control for a three-level tree of communication sets, groups and variables
 * kept in an OEM database, and for assigning automation object ids to variables as datapoints kept
 * in a per-project user database. Start opens both databases through SetDatabase and fills the
 * tree with RefreshTreeView, which colours variables green when a datapoint of the current mapping
 * references them and adds not-found nodes for datapoints whose set, group or variable no longer
 * exists. Tree, list and menu handlers edit rows in either database and announce changes through
 * the Modified setter, which raises ControlModified. Save persists both databases, then writes the
 * tab-separated mapping text file and a companion XML file. Stop closes and disposes both
 * connections, and the _init flag is raised during programmatic updates so check and selection
 * handlers do not write back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ListViewEx;
using RainbowComponents;
using EvveDex;
using static EvveDex.Objects;

namespace QuanoZa
{
	/// <summary>
	/// Handlers that touch _dbConOem or _dbConUsr dereference them directly, so they depend on
	/// Start having created both connections and on Stop not yet having released them.
	/// </summary>
	public sealed class CcmModbusControl : UserControl, IModifiable
	{
		#region Members
		//	=============================================================================================================
		// PRIVATE MEMBERS
		//	=============================================================================================================
		private const string PropertyCategory = "Misc";

		/// <summary>
		/// The values match TreeNode.Level: root nodes are sets (0), their children groups (1) and
		/// grandchildren variables (2); the code compares Level both against these casts and
		/// against the literal 2.
		/// </summary>
		internal enum TreeViewLevels
		{
			Set,
			Group,
			Variable
		}

		private readonly LogWriter _log = LogWriter.GetInstance();

		/// <summary>
		/// Folder of the user database, set through ProjectDirectory as the project's Input
		/// subfolder; while empty, the user database path is just the bare file name.
		/// </summary>
		private string _inputDir = string.Empty;
		/// <summary>
		/// OEM project folder, kept only when it contains OEM.rnp; an empty value makes CheckStart
		/// refuse to start.
		/// </summary>
		private string _pathOem = string.Empty;
		/// <summary>
		/// Target of Save's text output; the XML output uses the same path with its extension
		/// replaced.
		/// </summary>
		private string _mappingFile = string.Empty;

		/// <summary>
		/// Backing value of Modified; it holds what ControlModified subscribers left in the event
		/// args, which need not be the value assigned.
		/// </summary>
		private bool _modified;
		/// <summary>
		/// Raised while the control changes list items, radio buttons or selections itself, so
		/// ItemChecked, CheckedChanged and SelectedIndexChanged handlers skip writing to the user
		/// database.
		/// </summary>
		private bool _init;

		/// <summary>
		/// Connection to the OEM database holding sets, groups and variables; null before Start and
		/// after Stop.
		/// </summary>
		DatabaseProvider _dbConOem;
		/// <summary>
		/// Connection to the project's user database holding the mapping and its datapoints; same
		/// lifetime as the OEM connection.
		/// </summary>
		DatabaseProvider _dbConUsr;

		/// <summary>
		/// Node last reported by AfterSelect; context-menu actions act on it, and btnDelete_Click
		/// clears it after removing the node.
		/// </summary>
		private TreeNode _currentNode;
		/// <summary>
		/// Set on every mouse press and cleared only in btnRename_Click, so BeforeLabelEdit lets an
		/// edit through only after the Rename command.
		/// </summary>
		private bool _simpleMouseClickOnTreeview;

		/// <summary>
		/// List item whose datapoint is shown in the mapping properties panel; null when nothing is
		/// selected, after the list is rebuilt, or after the item is deleted.
		/// </summary>
		private ListViewItem _autoObjectsItem;

		/// <summary>
		/// Starts true and is cleared at the first missing variable found by RefreshTreeView, so
		/// the summary error is logged once per control instance while each missing variable still
		/// gets its own warning.
		/// </summary>
		private bool _databaseMistmatch = true;
		#endregion Members

		#region Designer members
		private IContainer components;
		private SplitContainer splitContainer;
		private TreeView tvComChannel;
		private ContextMenuStrip ctxTreeView;
		private ToolStripMenuItem btnNewSet;
		private ToolStripMenuItem btnNewGroup;
		private ToolStripMenuItem btnNewVariable;
		private ToolStripMenuItem btnRefresh;
		private ToolStripSeparator btnSep1;
		private ToolStripMenuItem btnRename;
		private ToolStripMenuItem btnDelete;
		private ToolStripMenuItem btnUnassign;
		private ToolStripSeparator btnSep2;
		private ToolStripMenuItem btnVariableProperties;
		private GroupBox gbxVariablePath;
		private GroupBox gbxMappingProperties;
		private GroupBox gbxMappingPropState;
		private GroupBox gbxAutomationObjects;
		private RadioButton rbStateDisabled;
		private TextBox txtStateID;
		private RadioButton rbStateID;
		private RadioButton rbStateReliability;
		private ListViewEx.ListViewEx lvAutomationObjects;
		private ColumnHeader colID;
		private ContextMenuStrip ctxObjects;
		private ToolStripMenuItem mnuObjRefresh;
		private ToolStripSeparator mnuObjSep2;
		private ToolStripMenuItem mnuObjDelete;
		private SplitContainer splitVariable;
		private ToolStripMenuItem mnuObjSearch;
		private ToolStripSeparator mnuObjSep1;
		private ToolStripMenuItem mnuObjPaste;
		#endregion Designer members

		#region ctor & public interface
		//	=============================================================================================================
		// C'TOR
		//	=============================================================================================================
		#region CcmModbusControl
		public CcmModbusControl()
		{
			// The designer code checks rbStateDisabled, which fires rbState_CheckedChanged; with
			// _init raised that handler returns before touching _dbConUsr, which is still null
			// here.
			_init = true;
			InitializeComponent();
			// Both panels stay hidden until a variable node is selected.
			gbxVariablePath.Visible = false;
			gbxMappingProperties.Visible = false;
			_init = false;
		}
		#endregion CcmModbusControl
		#endregion ctor & public interface

		#region Enqueue data configuration
		//	=============================================================================================================
		// ENQUEUE DATA CONFIGURATION
		//	=============================================================================================================
		#region MappingFile
		[Browsable(false),
		Category(PropertyCategory)]
		public string MappingFile
		{
			get { return _mappingFile; }
			// Null, empty or whitespace-only input is stored as empty; any other value is kept
			// untrimmed.
			set { _mappingFile = (!string.IsNullOrEmpty(value) && (value.Trim().Length > 0)) ? value : string.Empty; }
		}//MappingFile
		#endregion MappingFile

		#region ProjectDirectory
		[Browsable(false),
		Category(PropertyCategory)]
		public string ProjectDirectory
		{
			set
			{
				// Null or empty input leaves the previous folder unchanged; otherwise the user
				// database is looked for in the Input subfolder, so a project folder Proj gives
				// Proj\Input.
				if (!string.IsNullOrEmpty(value))
					_inputDir = Path.Combine(value, "Input");
			}//set
		}//ProjectDirectory
		#endregion ProjectDirectory

		#region ProjectPathOem
		[Browsable(false),
		Category(PropertyCategory)]
		public string ProjectPathOem
		{
			private get { return _pathOem; }
			set
			{
				// Null or empty input clears the OEM path.
				if (string.IsNullOrEmpty(value))
				{
					_pathOem = string.Empty;
					return;
				}

				// The trimmed path survives only if OEM.rnp exists directly inside it; otherwise
				// the OEM path becomes empty and CheckStart reports the OEM project as
				// unavailable.
				_pathOem = value.Trim();
				string oemProjectFile = Path.Combine(_pathOem, "OEM.rnp");
				if (!File.Exists(oemProjectFile))
					_pathOem = string.Empty;
			}//set
		}//ProjectPathOEM
		#endregion ProjectPathOem

		#region Modified
		[Browsable(false),
		Category(PropertyCategory)]
		public bool Modified
		{
			get { return _modified; }
			// Assigning goes through OnControlModified: setting true raises ControlModified and
			// stores whatever the subscribers leave in e.Modified, while setting false raises
			// nothing.
			set { _modified = OnControlModified(value); }
		}//Modified
		#endregion Modified

		#region DatabaseId
		/// <summary>
		/// Id of the mapping row in the user database; datapoint queries, new assignments and Save
		/// all filter by it.
		/// </summary>
		[Browsable(false),
		Category(PropertyCategory)]
		public int DatabaseId { get; set; }
		#endregion DatabaseId

		#region ObjectInstanceDataDefault
		/// <summary>
		/// Used by InitEditorWithComVariable to build a display name for object ids that carry
		/// none, so it has to be set before a variable with such datapoints is selected.
		/// </summary>
		[Browsable(false),
		Category(PropertyCategory)]
		public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }
		#endregion ObjectInstanceDataDefault

		#region CheckStart
		/// <summary>
		/// Only tests the database files and opens nothing: it returns false with a message box
		/// when the OEM project is missing or either file is reported read-only, and true
		/// otherwise.
		/// </summary>
		public bool CheckStart()
		{
			bool ret = false;

			// The OEM database lives at Mapping\CCMModbusOEM.sdf under the OEM folder; an empty or
			// non-existent OEM folder yields an empty path, which is reported before the read-only
			// test.
			string pathName = !string.IsNullOrEmpty(ProjectPathOem) && Directory.Exists(_pathOem)
							  ? Path.Combine(ProjectPathOem, "Mapping", "CCMModbusOEM.sdf")
							  : string.Empty;
			string usrPathName = Path.Combine(_inputDir, "CCMModbus.sdf");

			if (string.IsNullOrEmpty(pathName))
			{
				MessageBox.Show("OEM project is not available!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (DatabaseProvider.IsReadOnly(pathName, true) || DatabaseProvider.IsReadOnly(usrPathName, false))
			{
				MessageBox.Show(String.Format("The Database is already opened by somebody else.{0}You have only read access to the database!", Environment.NewLine), Text,
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				ret = true;
			}//if...else

			return ret;
		}//CheckStart
		#endregion CheckStart

		#region Start
		/// <summary>
		/// Opens both databases and loads the tree; it returns true only when both connections are
		/// open and neither is read-only. If either is not open the tree is not loaded. _init is
		/// reset in finally, and exceptions propagate to the caller.
		/// </summary>
		public bool Start()
		{
			bool ret = false;

			try
			{
				_init = true;
				SetDatabase();

				if (_dbConOem.IsOpen() && _dbConUsr.IsOpen())
				{
					RefreshTreeView();

					// A database that opens read-only still gets the tree loaded for viewing, but
					// Start reports false.
					ret = !_dbConOem.IsOpenReadOnly() && !_dbConUsr.IsOpenReadOnly();
				}
			}
			finally
			{
				_init = false;
			}
			return ret;
		}//Start

		/// <summary>
		/// Rebuilds the whole tree: first every set, group and variable from the OEM database, then
		/// nodes for datapoints whose stored path is missing from the OEM data. Exceptions are
		/// logged rather than thrown, which can leave a partially built tree.
		/// </summary>
		private void RefreshTreeView()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				tvComChannel.Nodes.Clear();

				_dbConOem.Refresh();

				// Datapoints of the current mapping are read once and reused both for colouring
				// variables and for the not-found pass below.
				CcmModbusData.Datapoint[] datapoints = CcmModbusData.Datapoint.GetAllByIdMapping(_dbConUsr, DatabaseId);
				CcmModbusData.ComSet[] sets = CcmModbusData.ComSet.GetAll(_dbConOem);
				foreach (CcmModbusData.ComSet set in sets)
				{
					TreeNode tnSet = tvComChannel.Nodes.Add(set.Name);
					tnSet.Tag = set.Id;
					// The Name prefix tells the rename, delete and unassign handlers which table a
					// node belongs to, and the Tag carries the row id as an int that every handler
					// casts back.
					tnSet.Name = "tnComSet" + set.Id.ToString(CultureInfo.InvariantCulture);
				
					// Get and insert data for group list
					CcmModbusData.ComGroup[] groups = CcmModbusData.ComGroup.GetByIdSet(_dbConOem, set.Id);
					foreach (CcmModbusData.ComGroup group in groups)
					{
						TreeNode tnGroup = tnSet.Nodes.Add(group.Name);
						tnGroup.Tag = group.Id;
						tnGroup.Name = "tnComGroup" + group.Id.ToString(CultureInfo.InvariantCulture);

						// Get and insert data for variable list
						CcmModbusData.ComVariable[] variables = CcmModbusData.ComVariable.GetByIdGroup(_dbConOem, group.Id);
						foreach (CcmModbusData.ComVariable variable in variables)
						{
							TreeNode tnVariable = tnGroup.Nodes.Add(variable.Name);
							tnVariable.Tag = variable.Id;
							tnVariable.Name = "tnComVariable" + variable.Id.ToString(CultureInfo.InvariantCulture);
							// Grey marks a variable with no datapoint in this mapping; the inner
							// loop turns it green at the first match, so a variable with several
							// datapoints is coloured once.
							tnVariable.ForeColor = Color.Gray;

							// Get and insert a color for the variable list ~ assigned or not
							foreach (CcmModbusData.Datapoint dp in datapoints)
							{
								if (variable.Id == dp.IdVariable)
								{
									tnVariable.ForeColor = Color.Green;
									break;
								}//if
							}//foreach
						}//foreach
					}//foreach
				}//foroeach

				// process mappings on the system
				foreach (CcmModbusData.Datapoint datapoint in datapoints)
				{
					// get path to variable from mapping entry
					string[] paths = datapoint.TreeReference.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

					// make sure we have all three parts to the path
					if (paths.Length >= 3)
					{
						// Each TreeReference line has the form Name|Id, as written by
						// AddNewDatapointToDb; for example Set1|1, Group3|3 and Variable7|7 give
						// set tag 1, group tag 3 and variable tag 7. Each of the three lines has
						// to contain '|', since chunks[1] is read.
						var chunks = paths[0].Split(new char[] { '|' });
						string setText = chunks[0];
						int setTag = EvveDex.ConvertString.ToInt32(chunks[1], 0);
						chunks = paths[1].Split(new char[] { '|' });
						string grpText = chunks[0];
						int grpTag = EvveDex.ConvertString.ToInt32(chunks[1], 0);
						chunks = paths[2].Split(new char[] { '|' });
						string varText = chunks[0];
						int varTag = EvveDex.ConvertString.ToInt32(chunks[1], 0);

						bool found = false;

						// check if parent set exists on the tree - if not, create it
						TreeNode tnSet = null;
						// Matching is by id only, so a set, group or variable renamed in the OEM
						// database still finds its node even when the name stored in TreeReference
						// is out of date.
						for (int i = 0; i < tvComChannel.Nodes.Count; i++)
						{
							if ((int)tvComChannel.Nodes[i].Tag == setTag)
							{
								tnSet = tvComChannel.Nodes[i];
								found = true;
								break;
							}
						}
						if (!found)
						{
							// A set missing from the OEM database gets a NotFoundColor node built
							// from the stored name and id; groups and variables below follow the
							// same pattern, and later datapoints under the same missing set reuse
							// this node.
							tnSet = new TreeNode(setText) { Name = "tnComSet" + setTag.ToString(CultureInfo.InvariantCulture), ForeColor = RainbowComponents.Definitions.NotFoundColor, Tag = setTag };
							tvComChannel.Nodes.Add(tnSet);
						}

						// check if parent group exists on the tree as above
						found = false;
						TreeNode tnGroup = null;
						for (int i = 0; i < tnSet.Nodes.Count; i++)
						{
							if ((int)tnSet.Nodes[i].Tag == grpTag)
							{
								tnGroup = tnSet.Nodes[i];
								found = true;
								break;
							}
						}
						if (!found)
						{
							tnGroup = new TreeNode(grpText) { Name = "tnComGroup" + grpTag.ToString(CultureInfo.InvariantCulture), Tag = grpTag, ForeColor = RainbowComponents.Definitions.NotFoundColor };
							tnSet.Nodes.Add(tnGroup);
						}

						// check if variable exists on the tree as above
						found = false;
						for (int i = 0; i < tnGroup.Nodes.Count; i++)
						{
							if ((int)tnGroup.Nodes[i].Tag == varTag)
							{
								found = true;
								break;
							}
						}
						// Only a missing variable is logged; a missing set or group always leads
						// here too, because a newly created parent has no children yet.
						if (!found)
						{
							TreeNode tnVariable = new TreeNode(varText) { Name = "tnComVariable" + varTag.ToString(CultureInfo.InvariantCulture), Tag = varTag, ForeColor = RainbowComponents.Definitions.NotFoundColor };
							tnGroup.Nodes.Add(tnVariable);
							if (_databaseMistmatch)
							{
								_databaseMistmatch = false;
								_log.WriteLog("A mismatch between the local database and the OEM database found. " +
											  "See the protocol window for more information.", LogLevel.Error, Text);
							}
							_log.WriteLog(string.Format("Variable {0}/{1}/{2} not found.", setText, grpText, varText), LogLevel.Warn, Text);
						}
					}//if
				}// foreach

				// Every rebuild leaves only the set level visible.
				tvComChannel.CollapseAll();
			}
			catch (Exception e)
			{
				_log.WriteLog(string.Format("Error while refreshing the treeview. Error: {0}.", e.Message), LogLevel.Error, Text);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}//RefreshTreeView
		#endregion Start

		#region Stop
		/// <summary>
		/// Closes and disposes both connections; any exception is logged and reported as false
		/// instead of being thrown.
		/// </summary>
		public bool Stop()
		{
			bool ret = false;

			try
			{
				ReleaseDatabase();
				ret = true;
			}
			catch (Exception ex)
			{
				_log.WriteLog(ex.Message, LogLevel.Error, Text);
			}
			return ret;
		}//Stop
		#endregion Stop

		#region Save
		/// <summary>
		/// Persists both databases, then writes the mapping text file and the companion XML file
		/// for the mapping DatabaseId. It returns false when the mapping row is missing or an
		/// earlier step throws, logging the error with the target file name.
		/// </summary>
		public bool Save()
		{
			bool ret = false;
			try
			{
				// The databases are saved even when the mapping lookup then fails and no file is
				// written.
				SaveDatabase();
				CcmModbusData.Mapping mapping = CcmModbusData.Mapping.GetById(_dbConUsr, DatabaseId);
				if (!ReferenceEquals(null, mapping))
				{
					CcmModbusData.Datapoint[] datapoints = CcmModbusData.Datapoint.GetAllByIdMapping(_dbConUsr, DatabaseId);

					Encoding unicode = Encoding.Unicode;
					// The text file is overwritten (append is false) and encoded as UTF-16
					// little-endian through Encoding.Unicode, with a byte order mark.
					using (StreamWriter sw = new StreamWriter(_mappingFile, false, unicode, 4096))
					{
						foreach (CcmModbusData.Datapoint dp in datapoints)
						{
							// Unchecked list items store Enabled 0, and those datapoints get no
							// line in the text file.
							if (dp.Enabled == 0) //disable automation point (delete)
								continue;
							// A datapoint whose variable is missing from the OEM database is still
							// written from the register settings copied into the datapoint; only a
							// warning is logged.
							if (!CcmModbusData.ComVariable.CheckId(_dbConOem, dp.IdVariable))
							{
								_log.WriteLog(string.Format("Variable with the regsiter type={0} not found", dp.RegisterType), LogLevel.Warn, Text);
							}
							// Builds the fields member, state, register, datatype, an empty field,
							// gain, offset, another empty field and substitution inside angle
							// brackets. For MemberId 0x12, State -1, start register 100, datatype
							// 3, gain 1, offset 0 and no substitution this gives
							// <0x0012,0xFFFF,L100,3>, where L is the first letter of the register
							// type's enum name.
							StringBuilder sbTag = new StringBuilder("<");
							sbTag.AppendFormat("0x{0:X04}", dp.MemberId).Append(",");
							// Casting to UInt16 turns the disabled state -1 into 0xFFFF; other
							// states come from the reliability button or a dropped member id and
							// fit in 16 bits.
							sbTag.AppendFormat("0x{0:X04}", (UInt16)dp.State).Append(",");
							// Only the first character of the enum name is written, followed by
							// the start register number; the end register is not part of the tag.
							sbTag.Append(dp.RegisterType.ToString()[0]).Append(dp.RegisterStartNumber).Append(",");
							sbTag.Append((int)dp.Datatype).Append(",");
							sbTag.Append(",");
							// A gain of 1 and an offset of 0, each within Single.Epsilon, leave
							// their fields empty.
							if (Math.Abs(dp.Gain - 1.0) > Single.Epsilon)
								sbTag.Append(ConvertString.ToString(dp.Gain)).Append(",");
							else
								sbTag.Append(",");

							if (Math.Abs(dp.Offset) > Single.Epsilon)
								sbTag.Append(ConvertString.ToString(dp.Offset)).Append(",");
							else
								sbTag.Append(",");
							sbTag.Append(",");
							// An empty value or a lone '=' writes nothing; otherwise single quotes
							// at either end are stripped and the value is quoted again, so abc and
							// 'abc' both give 'abc'.
							if (dp.SubstitutionValue.Length > 0 && string.CompareOrdinal(dp.SubstitutionValue, "=") != 0)
								sbTag.Append("'" + dp.SubstitutionValue.Trim(new[] { '\'' }) + "'");
							// Trimming commas drops every empty trailing field, so the tag ends
							// after its last non-empty field; for example a gain of 2.5 with no
							// offset or substitution ends in 3,,2.5.
							string tag = sbTag.ToString().TrimEnd(new char[] { ',' }) + ">";

							StringBuilder sb = new StringBuilder();
							// Line layout: object id without member, TAB, channel id as 0x
							// followed by four hex digits, TAB, the Set/Group/Variable path, TAB,
							// then the tag in a column chosen by LanguageId.
							sb.Append(dp.ObjectId).Append('\t');
							sb.AppendFormat("0x{0:X04}", mapping.ChannelId).Append('\t');
							string variablePath = GetVariablePathOnlyFromTreeReference(dp.TreeReference);
							sb.Append(variablePath).Append('\t');
							// 0x4000 puts the tag in the first column after the path and 0x4001
							// one column later; any other id adds LanguageId + 2 tabs first, so
							// LanguageId 3 inserts five tabs before the tag.
							switch (mapping.LanguageId)
							{
								case 0x4000:
									sb.Append(tag);       // tag	                                   -> Length 129
									break;
								case 0x4001:
									sb.Append('\t').Append(tag);	//mapping->Alias; 					-> Length 65
									break;
								default:
									sb.Append('\t', mapping.LanguageId + 2);
									sb.Append(tag);	//mapping->Alias; 							-> Length 1
									break;
							}
							sw.WriteLine(sb);
						}//foreach
					}//using
					ret = true;

					// The XML file sits next to the text file with its extension replaced, so
					// map.txt gives map.xml.
					string xmlFile = Path.ChangeExtension(_mappingFile, ".xml");
					XmlDocument xmlDoc = new XmlDocument();

					// declaration header
					XmlDeclaration decl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
					xmlDoc.AppendChild(decl);

					// root element
					XmlElement xmlAssignments = xmlDoc.CreateElement("assignments");
					xmlDoc.AppendChild(xmlAssignments);
					// Both attributes hold four uppercase hex digits without a prefix, so a
					// channel id of 26 becomes 001A.
					xmlAssignments.Attributes.Append(xmlDoc.CreateAttribute("memberid")).InnerText = mapping.ChannelId.ToString("X4");
					xmlAssignments.Attributes.Append(xmlDoc.CreateAttribute("language")).InnerText = mapping.LanguageId.ToString("X4");

					// generate list of all automation objects and corresponding paths
					foreach (CcmModbusData.Datapoint dp in datapoints)
					{
						// This loop does not check Enabled, so disabled datapoints appear in the
						// XML but not in the text file; only datapoints with a three-part path are
						// listed.
						string variablePath = GetVariablePathOnlyFromTreeReference(dp.TreeReference);
						if (!string.IsNullOrWhiteSpace(variablePath))
						{
							// Indexes 0 to 2 exist because GetVariablePathOnlyFromTreeReference
							// returns either an empty string or three names joined by '/'.
							string [] setgrpvar = variablePath.Split('/');
							XmlElement xmlObj = xmlDoc.CreateElement("object");
							xmlAssignments.AppendChild(xmlObj);
							xmlObj.Attributes.Append(xmlDoc.CreateAttribute("set")).InnerText = setgrpvar[0];
							xmlObj.Attributes.Append(xmlDoc.CreateAttribute("group")).InnerText = setgrpvar[1];
							xmlObj.Attributes.Append(xmlDoc.CreateAttribute("variable")).InnerText = setgrpvar[2];
							ObjectId id = new ObjectId(dp.ObjectId, dp.MemberId);
							// The element text is the full object id rebuilt from the stored
							// object id and the datapoint's member id.
							xmlObj.InnerText = ObjectId.Build(id.Type, id.UniqueId, id.MemberId);
						}
					}

					// save entire XML doc - not pretty printed
					xmlDoc.Save(xmlFile);
				}
				else
				{
					_log.WriteLog("Mapping can not be found in the database. Generation cancelled!", LogLevel.Warn, Text);
				}//if...else
			}
			catch (Exception ex)
			{
				_log.WriteLog(String.Format("Unable to save mapping file '{0}': Error: {1}", _mappingFile, ex.Message), LogLevel.Error, Text);
			}//catch
			return ret;
		}//Save
		#endregion Save

		#region GetVariablePathOnlyFromTreeReference
		/// <summary>
		/// Turns a stored TreeReference into Set/Group/Variable by keeping the part before '|' on
		/// each of the first three lines, so Set1|1, Group3|3 and Variable7|7 give
		/// Set1/Group3/Variable7. Null input or fewer than three non-empty lines give an empty
		/// string.
		/// </summary>
		private static string GetVariablePathOnlyFromTreeReference(string treeReference)
		{
			if (ReferenceEquals(null, treeReference))
				return string.Empty;

			// Lines are split on Environment.NewLine, the separator AddNewDatapointToDb writes;
			// removing empty entries drops the trailing newline.
			string[] paths = treeReference.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			string variablePath = string.Empty;
			if (paths.Length >= 3)
			{
				variablePath = paths[0].Split(new char[] { '|' })[0] + "/" +
						   paths[1].Split(new char[] { '|' })[0] + "/" +
						   paths[2].Split(new char[] { '|' })[0];
			}//if
			return variablePath;
		}//GetVariablePathOnlyFromTreeReference
		#endregion GetVariablePathOnlyFromTreeReference
		#endregion Enqueue data configuration

		#region Private database methods
		//	=============================================================================================================
		// PRIVATE DATABASE METHODS
		//	=============================================================================================================
		#region SetDatabase
		void SetDatabase()
		{
			// Same OEM path rule as CheckStart, read from the field; an empty or missing OEM
			// folder passes an empty path to the provider.
			string pathName = !string.IsNullOrEmpty(_pathOem) && Directory.Exists(_pathOem)
							  ? Path.Combine(_pathOem, "Mapping", "CCMModbusOEM.sdf")
							  : string.Empty;
			string usrPathName = Path.Combine(_inputDir, "CCMModbus.sdf");
			// Each provider also receives a creation script from the template folder and
			// dbCon_InfoMessage, which forwards the provider's info messages to the log.
			string tmplPathOem = Path.Combine(ProjectInfo.TemplateDirectory, "CCMModbusSlaveOEM_Create.sqlce");
			string tmplPathUsr = Path.Combine(ProjectInfo.TemplateDirectory, "CCMModbusSlave_Create.sqlce");

			// The boolean argument is true for the OEM provider and false for the user one,
			// matching the IsReadOnly calls in CheckStart.
			_dbConOem = new DatabaseProvider(pathName, true, false, tmplPathOem, dbCon_InfoMessage);
			_dbConUsr = new DatabaseProvider(usrPathName, false, false, tmplPathUsr, dbCon_InfoMessage);
		}//SetDatabase
		#endregion SetDatabase

		#region ReleaseDatabase
		/// <summary>
		/// Closes, disposes and nulls each connection; the null checks make repeated calls
		/// harmless.
		/// </summary>
		private void ReleaseDatabase()
		{
			if (!ReferenceEquals(_dbConOem, null))
			{
				_dbConOem.Close();
				_dbConOem.Dispose();
				_dbConOem = null;
			}

			if (!ReferenceEquals(_dbConUsr, null))
			{
				_dbConUsr.Close();
				_dbConUsr.Dispose();
				_dbConUsr = null;
			}
		}//ReleaseDatabase
		#endregion ReleaseDatabase

		#region SaveDatabase
		/// <summary>
		/// Saves whichever connections exist; Save calls it before reading the mapping.
		/// </summary>
		private void SaveDatabase()
		{
			if (!ReferenceEquals(_dbConOem, null))
				_dbConOem.Save();

			if (!ReferenceEquals(_dbConUsr, null))
				_dbConUsr.Save();
		}//SaveDatabase
		#endregion SaveDatabase

		#region AddNewComSetToDB
		/// <summary>
		/// Inserts a set with a placeholder name to get its generated id, then renames it
		/// Set&lt;id&gt; and updates it, so id 5 yields Set5. Modified is raised only when the OEM
		/// provider reports changes.
		/// </summary>
		private CcmModbusData.ComSet AddNewComSetToDb()
		{
			CcmModbusData.ComSet set = new CcmModbusData.ComSet { Name = "Set$$$" };

			set.Insert(_dbConOem);

			set.Name = String.Format("Set{0}", set.Id.ToString(CultureInfo.InvariantCulture));
			set.Update(_dbConOem);

			if (_dbConOem.IsModified())
				Modified = true;

			return set;
		}//AddNewComSetToDB
		#endregion AddNewComSetToDB

		#region AddNewComGroupToDB
		/// <summary>
		/// Creates a group named Group&lt;id&gt; under idSet. When no set with that id exists, as
		/// for a not-found node, a new set is created first and the group goes under it; callers
		/// read the group's IdSet to learn which set was used.
		/// </summary>
		private CcmModbusData.ComGroup AddNewComGroupToDb(int idSet)
		{
			CcmModbusData.ComSet set = CcmModbusData.ComSet.GetById(_dbConOem, idSet);
			if (ReferenceEquals(null, set))
			{
				set = AddNewComSetToDb();
				if (ReferenceEquals(null, set))
				{
					_log.WriteLog("AddNewComGroupToDB: Can not add comSet to DB.", LogLevel.Error, Text);
					return null;
				}//if
			}//if

			CcmModbusData.ComGroup group = new CcmModbusData.ComGroup
			{
				IdSet = set.Id,
				Name = "Group$$$"
			};

			// Same insert-then-rename pattern as for sets; the placeholder name exists only
			// between Insert and Update.
			group.Insert(_dbConOem);

			group.Name = String.Format("Group{0}", group.Id.ToString(CultureInfo.InvariantCulture));
			group.Update(_dbConOem);

			if (_dbConOem.IsModified())
				Modified = true;

			return group;
		}//AddNewComGroupToDB
		#endregion AddNewComGroupToDB

		#region AddNewComVariableToDB
		/// <summary>
		/// Creates Variable&lt;id&gt; under idGroup, creating a missing group, and if needed a
		/// missing set, through AddNewComGroupToDb. Any exception is logged and null is returned.
		/// </summary>
		private CcmModbusData.ComVariable AddNewComVariableToDb(int idGroup, int idSet)
		{
			try
			{
				CcmModbusData.ComGroup group = CcmModbusData.ComGroup.GetById(_dbConOem, idGroup);
				if (ReferenceEquals(null, group))
				{
					group = AddNewComGroupToDb(idSet);
					if (ReferenceEquals(null, group))
					{
						_log.WriteLog("AddNewComVariableToDB: Can not add comGroup to DB.", LogLevel.Error, Text);
						return null;
					}//if
				}//if

				CcmModbusData.ComVariable variable = new CcmModbusData.ComVariable { IdGroup = group.Id, Name = "Variable$$$" };
				variable.Insert(_dbConOem);

				variable.Name = String.Format("Variable{0}", variable.Id.ToString(CultureInfo.InvariantCulture));
				variable.Update(_dbConOem);

				if (_dbConOem.IsModified())
					Modified = true;

				return variable;
			}
			catch (Exception e)
			{
				_log.WriteLog("AddNewComVariableToDB. Error: " + e.Message, LogLevel.Error, Text);
			}//catch

			return null;
		}//AddNewComVariableToDB
		#endregion AddNewComVariableToDB

		#region AddNewDatapointToDB
		/// <summary>
		/// Assigns objectId to idVariable in the current mapping. It requires a valid id and a
		/// selected node at variable level, and that node's path is what gets stored in
		/// TreeReference. It returns false silently when these checks fail, and logs an error when
		/// the variable is missing or the object is already assigned.
		/// </summary>
		private bool AddNewDatapointToDb(int idVariable, ObjectId objectId)
		{
			bool ret = false;

			if (ObjectId.IsValid(objectId) && (tvComChannel.SelectedNode.Level == 2))
			{
				CcmModbusData.ComVariable variable = CcmModbusData.ComVariable.GetById(_dbConOem, idVariable);
				if (!ReferenceEquals(variable, null))
				{
					// An object id may appear only once per mapping, whichever variable holds it;
					// the existing assignment's path is logged.
					CcmModbusData.Datapoint dp = CcmModbusData.Datapoint.GetByIdMappingObjectId(_dbConUsr, DatabaseId, objectId);
					if (!ReferenceEquals(null, dp))
					{
						string variablePath = GetVariablePathOnlyFromTreeReference(dp.TreeReference);
						_log.WriteLog(String.Format("Object already assigned to the following variable '{0}'.", variablePath), LogLevel.Error, Text);
					}
					else
					{
						// The datapoint gets a copy of the variable's register settings at
						// assignment time; later property edits are copied into it again by
						// ShowVariablePropertiesDialog.
						dp = new CcmModbusData.Datapoint
						{
							Datatype = variable.Datatype,
							Gain = variable.Gain,
							IdMapping = DatabaseId,
							IdVariable = idVariable,
							MemberId = objectId.MemberId,
							ObjectId = objectId.BuildNoMember(),
							Offset = variable.Offset,
							RegisterEndNumber = variable.RegisterEndNumber,
							RegisterStartNumber = variable.RegisterStartNumber,
							RegisterType = variable.RegisterType,
							SubstitutionValue = variable.SubstitutionValue
						};

						// Walks from the selected node up to its root, adding Text|Tag and a
						// newline for each node, then reverses the list so the set comes first;
						// Variable7 under Group3 under Set1 gives Set1|1, Group3|3, Variable7|7,
						// each followed by a newline.
						TreeNode tempNode = tvComChannel.SelectedNode;
						List<string> references = new List<string>();
						while (tempNode != null)
						{
							references.Add(tempNode.Text + '|' + tempNode.Tag + Environment.NewLine);
							tempNode = tempNode.Parent;
						}//while
						references.Reverse();

						StringBuilder buffer = new StringBuilder(references.Count);
						foreach (string s in references)
							buffer.Append(s);
						dp.TreeReference = buffer.ToString();

						// The list item added after the insert is plain text without a datapoint
						// Tag; on success PasteObjectId rebuilds the list with tagged items.
						dp.Insert(_dbConUsr);

						// now add item to list directly
						lvAutomationObjects.Items.Add(objectId.Build());
						lvAutomationObjects.ArrangeColumns();
						ret = true;

						Modified = true;
					}//if...else
				}
				else
				{
					_log.WriteLog(String.Format("Unable to add datapoint to the mapping. Variable not found."), LogLevel.Error, Text);
				}//if...else
			}//if
			return ret;
		}//AddNewDatapointToDB
		#endregion AddNewDatapointToDB
		#endregion Private database methods

		#region Event methods
		//	=============================================================================================================
		// EVENT METHODS
		//	=============================================================================================================
		#region OnDBcon_InfoMessage
		private void dbCon_InfoMessage(object sender, System.Data.SqlServerCe.SqlCeInfoMessageEventArgs e)
		{
			_log.WriteLog(e.Message, LogLevel.Info, Text);
		}//dbCon_InfoMessage
		#endregion OnDBcon_InfoMessage

		#region OnTreeView
		#region OnAfterSelect
		/// <summary>
		/// Selecting a variable node loads its datapoints into the right-hand panels; selecting a
		/// set or group hides them.
		/// </summary>
		private void tvComChannel_AfterSelect(object sender, TreeViewEventArgs e)
		{
			_currentNode = e.Node;
			if (_currentNode.Level == 2)
			{
				InitEditorWithComVariable((int)_currentNode.Tag);
				return;
			}
			gbxVariablePath.Visible = false;
			gbxMappingProperties.Visible = false;
		}//OnAfterSelect
		#endregion OnAfterSelect

		#region OnAfterLabelEdit
		/// <summary>
		/// Applies a finished label edit to the OEM row behind the node and rewrites the matching
		/// name inside every affected datapoint TreeReference. e.Label is null when the edit was
		/// cancelled or left unchanged, and such edits do nothing.
		/// </summary>
		private void tvComChannel_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (!ReferenceEquals(e.Label, null))
			{
				// Blank labels and a read-only OEM database cancel the edit, which restores the
				// old text.
				if ((e.Label.Trim().Length <= 0) || _dbConOem.IsOpenReadOnly())
				{
					e.CancelEdit = true;
				}
				else
				{
					string newText = e.Label.Replace("|", "-"); // | is used in treereference!!
					e.Node.Text = newText;

					bool hasUpdated = false;
					int tag = (int)e.Node.Tag;
					// The node's Name prefix decides which table is updated; the Tag is the row
					// id.
					if (e.Node.Name.Contains("tnComSet"))
					{
						CcmModbusData.ComSet set = CcmModbusData.ComSet.GetById(_dbConOem, tag);
						if (!ReferenceEquals(null, set))
						{
							set.Name = newText;
							set.Update(_dbConOem);

							// update name in existing mapping
							CcmModbusData.ComVariable[] comVariables = CcmModbusData.ComVariable.GetByIdSet(_dbConOem, set.Id);
							if (!ReferenceEquals(null, comVariables))
							{
								foreach (CcmModbusData.ComVariable comVariable in comVariables)
								{
									CcmModbusData.Datapoint[] dps = CcmModbusData.Datapoint.GetAllByIdVariable(_dbConUsr, comVariable.Id);
									foreach (CcmModbusData.Datapoint dp in dps)
									{
										// The set name is everything before the first '|';
										// renaming to Pumps turns Set1|1 and the lines after it
										// into Pumps|1 and the same lines.
										int subStringEnd = dp.TreeReference.IndexOf('|', 0);
										string tmp = newText + dp.TreeReference.Remove(0, subStringEnd);
										dp.TreeReference = tmp;
										dp.Update(_dbConUsr);
										hasUpdated = true;
									}//foreach
								}//foreach
							}//if
						}//if
					}
					else if (e.Node.Name.Contains("tnComGroup"))
					{
						CcmModbusData.ComGroup group = CcmModbusData.ComGroup.GetById(_dbConOem, tag);
						if (!ReferenceEquals(null, group))
						{
							group.Name = newText;
							group.Update(_dbConOem);

							// update name in existing mapping
							CcmModbusData.ComVariable[] variables = CcmModbusData.ComVariable.GetByIdGroup(_dbConOem, tag);
							if (!ReferenceEquals(null, variables))
							{
								foreach (CcmModbusData.ComVariable variable in variables)
								{
									CcmModbusData.Datapoint[] dps = CcmModbusData.Datapoint.GetAllByIdVariable(_dbConUsr, variable.Id);
									foreach (CcmModbusData.Datapoint dp in dps)
									{
										// The group name starts after the first newline and ends
										// at the next '|'; in Set1|1, Group3|3, Variable7|7 the
										// start is 8 and the length 6, so Group3 is replaced by
										// the new name.
										int subStringStart = dp.TreeReference.IndexOf(Environment.NewLine, StringComparison.Ordinal) + Environment.NewLine.Length;
										int subStringLength = dp.TreeReference.IndexOf('|', subStringStart) - subStringStart;
										string tmp = dp.TreeReference.Remove(subStringStart, subStringLength).Insert(subStringStart, newText);
										dp.TreeReference = tmp;
										dp.Update(_dbConUsr);
										hasUpdated = true;
									}//foreach
								}//foreach
							}//if
						}//if
					}
					else if (e.Node.Name.Contains("tnComVariable"))
					{
						CcmModbusData.ComVariable variable = CcmModbusData.ComVariable.GetById(_dbConOem, tag);
						if (!ReferenceEquals(null, variable))
						{
							variable.Name = newText;
							variable.Update(_dbConOem);

							// update name in existing mapping
							CcmModbusData.Datapoint[] dps = CcmModbusData.Datapoint.GetAllByIdVariable(_dbConUsr, variable.Id);
							if (!ReferenceEquals(null, dps))
							{
								foreach (CcmModbusData.Datapoint dp in dps)
								{
									// Same as for groups, but skipping two newlines so the name on
									// the third line is replaced.
									int subStringStart = dp.TreeReference.IndexOf(Environment.NewLine, StringComparison.Ordinal) + Environment.NewLine.Length;
									subStringStart = dp.TreeReference.IndexOf(Environment.NewLine, subStringStart, StringComparison.Ordinal) + Environment.NewLine.Length;
									int subStringLength = dp.TreeReference.IndexOf('|', subStringStart) - subStringStart;
									string tmp = dp.TreeReference.Remove(subStringStart, subStringLength).Insert(subStringStart, newText);
									dp.TreeReference = tmp;
									dp.Update(_dbConUsr);
									hasUpdated = true;
								}//foreach
							}//if
						}//if
					}//if...else

					// A change to the OEM row alone also marks the control modified, even when no
					// datapoint referenced it.
					if (_dbConOem.IsModified())
						hasUpdated = true;

					if (hasUpdated)
						Modified = true;
				}//if
			}//if
		}//OnAfterLabelEdit
		#endregion OnAfterLabelEdit

		#region OnBeforeLabelEdit
		/// <summary>
		/// Allows editing only after btnRename_Click cleared the mouse flag and only for nodes
		/// whose id still exists in the OEM database, so not-found nodes built by RefreshTreeView
		/// cannot be renamed.
		/// </summary>
		private void tvComChannel_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (_simpleMouseClickOnTreeview || _dbConOem.IsOpenReadOnly())
			{
				// allow only if   F2 was pressed or   double-click on item
				e.CancelEdit = true;
			}
			else
			{
				int tag = (int)e.Node.Tag;
				if (e.Node.Name.Contains("tnComSet"))
				{
					if (!CcmModbusData.ComSet.CheckId(_dbConOem, tag))
						e.CancelEdit = true;
				}
				else if (e.Node.Name.Contains("tnComGroup"))
				{
					if (!CcmModbusData.ComGroup.CheckId(_dbConOem, tag))
						e.CancelEdit = true;
				}
				else if (e.Node.Name.Contains("tnComVariable"))
				{
					if (!CcmModbusData.ComVariable.CheckId(_dbConOem, tag))
						e.CancelEdit = true;
				}//if...else
			}//if
		}//OnBeforeLabelEdit
		#endregion OnBeforeLabelEdit

		#region OnMouseDown
		/// <summary>
		/// Selects the node under the cursor for any button, so a right-click targets it, then
		/// marks the press so BeforeLabelEdit cancels edits started by clicking.
		/// </summary>
		private void tvComChannel_MouseDown(object sender, MouseEventArgs e)
		{
			TreeNode node = tvComChannel.GetNodeAt(e.X, e.Y);
			if (!ReferenceEquals(node, null))
			{
				tvComChannel.SelectedNode = node;
			}//if

			_simpleMouseClickOnTreeview = true;
		}//OnMouseDown
		#endregion OnMouseDown

		#region OnDoubleClick
		/// <summary>
		/// Uses _currentNode from the last AfterSelect, which the mouse-down selection has already
		/// updated.
		/// </summary>
		private void tvComChannel_DoubleClick(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _currentNode) && (_currentNode.Level == 2))
				ShowVariablePropertiesDialog();
		}//tvComChannel_DoubleClick
		#endregion OnDoubleClick

		#region InitEditorWithComVariable
		/// <summary>
		/// Fills the automation object list with this variable's datapoints in the current mapping,
		/// tags each item with its Datapoint and checks it when Enabled is non-zero, then selects
		/// the first item and shows its state. _init is held throughout so the Checked and Selected
		/// assignments do not write back.
		/// </summary>
		private void InitEditorWithComVariable(int idVariable)
		{
			try
			{
				_init = true;
				lvAutomationObjects.Items.Clear();
				_autoObjectsItem = null;

				CcmModbusData.Datapoint[] dps = CcmModbusData.Datapoint.GetAllByIdVariableIdMapping(_dbConUsr, idVariable, DatabaseId);
				if (!ReferenceEquals(dps, null) && (dps.Length > 0))
				{
					ObjectId objectId;
					ListViewItem item;

					foreach (CcmModbusData.Datapoint dp in dps)
					{
						objectId = new ObjectId(dp.ObjectId, dp.MemberId);
						// Ids without a name get one from ObjectInstanceDataDefault before being
						// displayed.
						if (string.IsNullOrEmpty(objectId.Name))
							objectId = new ObjectId(objectId, ObjectInstanceDataDefault.BuildName(objectId));

						item = new ListViewItem(objectId.Build())
						{
							Tag = dp,
							Checked = (dp.Enabled == 0) ? false : true
						};
						lvAutomationObjects.Items.Add(item);
					}//foreach

					if (lvAutomationObjects.Items.Count > 0)
					{
						_autoObjectsItem = lvAutomationObjects.Items[0];
						_autoObjectsItem.Selected = true;

						// now present information for this item
						CcmModbusData.Datapoint dp = (CcmModbusData.Datapoint)_autoObjectsItem.Tag;
						UpdateMappingInformation(dp);
						gbxMappingProperties.Visible = true;
						lvAutomationObjects.ArrangeColumns();
					}//if
				}
				else
				{
					// With no datapoints only the empty object list is shown, so objects can still
					// be dropped or pasted onto it.
					gbxMappingProperties.Visible = false;
				}//if...else

				gbxVariablePath.Visible = true;
			}
			finally
			{
				_init = false;
			}
		}//InitEditorWithComVariable
		#endregion InitEditorWithComVariable

		#region UpdateMappingInformation
		/// <summary>
		/// Shows a datapoint's State: -1 selects disabled, 0x3044 selects reliability, and any
		/// other value selects ID with the value in hex, so 258 shows 0x0102. A null datapoint
		/// leaves the controls unchanged.
		/// </summary>
		private void UpdateMappingInformation(CcmModbusData.Datapoint dp)
		{
			if (!ReferenceEquals(null, dp))
			{
				txtStateID.Text = string.Empty;
				if (dp.State == -1)
				{
					rbStateDisabled.Checked = true;
				}
				else if (dp.State == 0x3044)
				{
					rbStateReliability.Checked = true;
				}
				else //0x0000 <= dp.State< = 0xffff 
				{
					rbStateID.Checked = true;
					txtStateID.Text = string.Format("0x{0:X04}", (UInt16)dp.State); //as UInt16
				}//if...else
				// The ID box is enabled only in ID mode; only a drop onto it writes the state, and
				// no handler reads typed text.
				txtStateID.Enabled = rbStateID.Checked;
			}//if
		}//UpdateMappingInformation
		#endregion UpdateMappingInformation
		#endregion OnTreeView

		#region OnContextMenu
		#region OnOpening
		/// <summary>
		/// Hides every item, with rename and delete visible when the OEM database is writable, then
		/// shows the create commands that fit the level of _currentNode. With no current node only
		/// New Set remains. Refresh is never hidden, and Properties shows for variables even when
		/// the database is read-only.
		/// </summary>
		private void ctxTreeView_Opening(object sender, CancelEventArgs e)
		{
			bool allow = !_dbConOem.IsOpenReadOnly();

			btnNewSet.Visible = false;
			btnNewGroup.Visible = false;
			btnNewVariable.Visible = false;
			btnSep1.Visible = false;
			btnRename.Visible = allow;
			btnDelete.Visible = allow;
			btnUnassign.Visible = false;
			btnSep2.Visible = false;
			btnVariableProperties.Visible = false;

			if (!ReferenceEquals(_currentNode, null))
			{
				btnSep1.Visible = allow;
				int tag = (int)_currentNode.Tag;
				switch (_currentNode.Level)
				{
					case (int)TreeViewLevels.Set:
						btnNewSet.Visible = allow;
						btnNewGroup.Visible = allow;
						break;
					case (int)TreeViewLevels.Group:
						btnNewSet.Visible = false;
						btnNewGroup.Visible = allow;
						btnNewVariable.Visible = allow;
						break;
					case (int)TreeViewLevels.Variable:
						btnNewSet.Visible = false;
						btnNewGroup.Visible = false;
						btnNewVariable.Visible = allow;
						btnSep2.Visible = allow;
						btnVariableProperties.Visible = true;
						// Unassign appears only when the user database is writable and this
						// variable has at least one datapoint in the current mapping.
						btnUnassign.Visible = !_dbConUsr.IsOpenReadOnly() && CcmModbusData.Datapoint.CheckIdVariableIdMapping(_dbConUsr, tag, DatabaseId);
						break;
					default:
						break;
				}//switch
			}
			else
			{
				btnNewSet.Visible = allow;
				btnRename.Visible = false;
				btnDelete.Visible = false;
			}//if...else
		}//OnOpening
		#endregion OnOpening
		#endregion OnContextMenu

		#region OnClick
		#region btnNewSet_Click
		/// <summary>
		/// Creates the set in the database first, then appends its node and starts label editing so
		/// the generated Set&lt;id&gt; name can be changed at once.
		/// </summary>
		private void btnNewSet_Click(object sender, EventArgs e)
		{
			if (!_dbConOem.IsOpenReadOnly())
			{
				CcmModbusData.ComSet set = AddNewComSetToDb();
				if (!ReferenceEquals(null, set))
				{
					TreeNode node = new TreeNode(set.Name)
					{
						Tag = set.Id,
						Name = "tnComSet" + set.Id.ToString(CultureInfo.InvariantCulture)
					};
					tvComChannel.Nodes.Add(node);
					node.BeginEdit();
				}//if
			}//if
		}//btnNewSet_Click
		#endregion btnNewSet_Click

		#region btnNewGroup_Click
		private void btnNewGroup_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(_currentNode, null) && !_dbConOem.IsOpenReadOnly())
			{
				// New Group is offered only on set and group nodes, so a group node's parent is
				// its set.
				TreeNode nodeSet = (_currentNode.Level == (int)TreeViewLevels.Set) ? _currentNode : _currentNode.Parent;

				CcmModbusData.ComGroup group = AddNewComGroupToDb((int)nodeSet.Tag);
				if (!ReferenceEquals(null, group))
				{
					// AddNewComGroupToDb may have created a new set when the node's id was
					// missing, so the node takes the id of the set the group was really added to.
					nodeSet.Tag = group.IdSet;

					TreeNode node = new TreeNode(group.Name)
					{
						Tag = group.Id,
						Name = "tnComGroup" + group.Id.ToString(CultureInfo.InvariantCulture)
					};
					nodeSet.Nodes.Add(node);

					nodeSet.Expand();
					node.BeginEdit();
				}//if
			}//if
		}//btnNewGroup_Click
		#endregion btnNewGroup_Click

		#region btnNewVariable_Click
		/// <summary>
		/// Asks for register settings in CcmModbusVariablePropertiesForm; on OK it creates the
		/// variable, adds its grey node under the group, applies the settings, selects the node and
		/// starts label editing. Exceptions are logged.
		/// </summary>
		private void btnNewVariable_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(_currentNode, null) && !_dbConOem.IsOpenReadOnly())
			{
				try
				{
					// New Variable is offered on group and variable nodes; for a variable node its
					// parent is the group.
					TreeNode nodeGroup = (_currentNode.Level == (int)TreeViewLevels.Group) ? _currentNode : _currentNode.Parent;

					int idGroup = (int)nodeGroup.Tag;
					int idSet = (int)nodeGroup.Parent.Tag;

					CcmModbusData.ComGroup group = CcmModbusData.ComGroup.GetById(_dbConOem, idGroup);

					if (!ReferenceEquals(null, group))
					{
						// Registers already used by any variable in the whole set, not only in
						// this group, are passed to the dialog.
						CcmModbusData.ComVariable[] variables = CcmModbusData.ComVariable.GetByIdSet(_dbConOem, idSet);
						var assignedRegisterBits = BuildAssignedRegisterMap(variables);

						CcmModbusVariablePropertiesForm variableProperties = new CcmModbusVariablePropertiesForm
						{
							IsNewVariable = true,
							AssignedRegisterBits = assignedRegisterBits
						};

						Point pt = PointToScreen(nodeGroup.Bounds.Location);
						variableProperties.SetBounds(pt.X, pt.Y, variableProperties.Width, variableProperties.Height);
						if (DialogResult.OK == variableProperties.ShowDialog(this))
						{
							Type type = typeof(CcmModbusData.ComVariable.VariableRegisterType);
							// The dialog returns ints, and Enum.Parse of the numeric string maps,
							// for example, 2 to the enum member whose value is 2.
							var regType = (CcmModbusData.ComVariable.VariableRegisterType)Enum.Parse(type, variableProperties.RegisterType.RegisterType.ToString(CultureInfo.InvariantCulture));
							var dataType = (CcmModbusData.ComVariable.VariableDataType)Enum.Parse(typeof(CcmModbusData.ComVariable.VariableDataType), variableProperties.RegisterDatatype.Datatype.ToString(CultureInfo.InvariantCulture));

							// The row is created only after OK, so cancelling the dialog leaves
							// the database untouched.
							CcmModbusData.ComVariable variable = AddNewComVariableToDb(idGroup, idSet);
							TreeNode node = new TreeNode(variable.Name)
							{
								Tag = variable.Id,
								Name = "tnComVariable" + variable.Id.ToString(CultureInfo.InvariantCulture),
								ForeColor = Color.Gray
							};
							nodeGroup.Nodes.Add(node);

							nodeGroup.Expand();

							variable.RegisterType = regType;
							variable.Datatype = dataType;
							variable.RegisterStartNumber = variableProperties.RegisterStartNumber;
							variable.RegisterEndNumber = variableProperties.RegisterEndNumber;
							variable.Gain = variableProperties.Gain;
							variable.Offset = variableProperties.Offset;
							variable.SubstitutionValue = variableProperties.SubstitutionValue;
							variable.Update(_dbConOem);
							group.Update(_dbConOem);

							if (_dbConOem.IsModified())
								Modified = true;

							// select newly added node
							InitEditorWithComVariable((int)node.Tag);
							tvComChannel.SelectedNode = node;
							node.BeginEdit();
						}//if
					}//if
				}
				catch (Exception ex)
				{
					_log.WriteLog(ex.Message, LogLevel.Error, Text);
				}//catch
			}//if
		}//btnNewVariable_Click
		#endregion btnNewVariable_Click

		#region btnRefresh_Click
		/// <summary>
		/// Hides the variable panel and reloads the whole tree from both databases.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			gbxVariablePath.Visible = false;
			RefreshTreeView();
		}//btnRefresh_Click
		#endregion btnRefresh_Click

		#region btnRename_Click
		/// <summary>
		/// Clears the mouse flag first so BeforeLabelEdit accepts the edit.
		/// </summary>
		private void btnRename_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(_currentNode, null) && !_dbConOem.IsOpenReadOnly())
			{
				_simpleMouseClickOnTreeview = false;
				_currentNode.BeginEdit();
			}//if
		}//btnRename_Click
		#endregion btnRename_Click

		#region btnDelete_Click
		/// <summary>
		/// After confirmation it deletes the rows under the node and removes the node, whether or
		/// not the database reported a change.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(_currentNode, null) && !_dbConOem.IsOpenReadOnly())
			{
				if (DialogResult.Yes == MessageBox.Show(String.Format(Strings.QueryDelete, _currentNode.Text),
														Text,
														MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					DoDelete();
					tvComChannel.Nodes.Remove(_currentNode);
					_currentNode = null;
				}
			}//if
		}//btnDelete_Click
		#endregion btnDelete_Click

		#region BuildAssignedRegisterMap
		/// <summary>
		/// Builds one 2000-bit array per register type, keyed by the enum value, and sets bits
		/// start through end inclusive for every variable, so start 10 and end 13 set bits 10 to
		/// 13. Register numbers have to stay within 0 to 1999, or BitArray.Set throws; null input
		/// throws ArgumentNullException.
		/// </summary>
		private Dictionary<int, BitArray> BuildAssignedRegisterMap(IEnumerable<CcmModbusData.ComVariable> acv)
		{
			if (ReferenceEquals(null, acv))
				throw new ArgumentNullException("acv", "You have to provide a list of ComVariables.");

			var ret = new Dictionary<int, BitArray>(4);

			foreach (object o in Enum.GetValues(typeof(CcmModbusData.ComVariable.VariableRegisterType)))
				ret.Add((int)o, new BitArray(2000, false));

			foreach (CcmModbusData.ComVariable v in acv)
			{
				BitArray ba = ret[(int)v.RegisterType];
				for (int i = v.RegisterStartNumber; i <= v.RegisterEndNumber; i++)
					ba.Set(i, true);
			}

			return ret;
		}//BuildAssignedRegisterMap
		#endregion BuildAssignedRegisterMap

		#region DoDelete
		/// <summary>
		/// Deletes from child to parent: for a set, each group's variables, then its groups, then
		/// the set; for a group, its variables, then the group; or a single variable. Datapoints in
		/// the user database are left in place, so a later refresh shows their paths as not-found
		/// nodes.
		/// </summary>
		private void DoDelete()
		{
			int tag = (int)_currentNode.Tag;
			bool hasDeleted = false;
			if (_currentNode.Name.Contains("tnComSet"))
			{
				CcmModbusData.ComGroup[] groups = CcmModbusData.ComGroup.GetByIdSet(_dbConOem, tag);
				foreach (CcmModbusData.ComGroup group in groups)
				{
					CcmModbusData.ComVariable.DeleteByIdGroup(_dbConOem, group.Id);
				}//foreach

				CcmModbusData.ComGroup.DeleteByIdSet(_dbConOem, tag);
				CcmModbusData.ComSet.Delete(_dbConOem, tag);

				if (_dbConOem.IsModified())
					hasDeleted = true;
			}
			else if (_currentNode.Name.Contains("tnComGroup"))
			{
				CcmModbusData.ComVariable.DeleteByIdGroup(_dbConOem, tag);
				CcmModbusData.ComGroup.Delete(_dbConOem, tag);

				if (_dbConOem.IsModified())
					hasDeleted = true;
			}
			else if (_currentNode.Name.Contains("tnComVariable"))
			{
				CcmModbusData.ComVariable.Delete(_dbConOem, tag);

				if (_dbConOem.IsModified())
					hasDeleted = true;
			}//if...else

			if (hasDeleted)
				Modified = true;
		}//DoDelete
		#endregion DoDelete

		#region btnUnassign_Click
		/// <summary>
		/// Removes every datapoint of the current variable in this mapping, empties the list and
		/// greys the node, the colour RefreshTreeView gives to unassigned variables.
		/// </summary>
		private void btnUnassign_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(_currentNode, null) && !_dbConUsr.IsOpenReadOnly())
			{
				int tag = (int)_currentNode.Tag;

				if (_currentNode.Name.Contains("tnComVariable"))
				{
					CcmModbusData.Datapoint.DeleteByIdVariableIdMapping(_dbConUsr, tag, DatabaseId);
					lvAutomationObjects.Items.Clear();
					_currentNode.ForeColor = Color.Gray;                    // OEM marks the tag name with grey...
					Modified = true;
				}//if
			}//if
		}//btnUnassign_Click
		#endregion btnUnassign_Click

		#region ShowVariablePropertiesDialog
		/// <summary>
		/// Edits a variable's register settings, copies them into all of its datapoints in the
		/// current mapping, then reloads the editor. It does nothing for non-variable nodes,
		/// missing rows or a read-only OEM database.
		/// </summary>
		private void ShowVariablePropertiesDialog()
		{
			if (!ReferenceEquals(_currentNode, null) && (_currentNode.Level == 2) && !_dbConOem.IsOpenReadOnly())
			{
				bool hasUpdated = false;
				int tag = (int)_currentNode.Tag;

				CcmModbusData.ComVariable variable = CcmModbusData.ComVariable.GetById(_dbConOem, tag);
				if (!ReferenceEquals(null, variable))
				{
					CcmModbusData.ComGroup group = CcmModbusData.ComGroup.GetById(_dbConOem, variable.IdGroup);
					if (!ReferenceEquals(null, group))
					{
						// The register map includes the edited variable's own range, since that
						// variable belongs to the same set.
						CcmModbusData.ComVariable[] variables = CcmModbusData.ComVariable.GetByIdSet(_dbConOem, group.IdSet);
						var assignedRegisterBits = BuildAssignedRegisterMap(variables);

						var varProps = new CcmModbusVariablePropertiesForm
						{
							IsNewVariable = false,
							AssignedRegisterBits = assignedRegisterBits,
							RegisterType = new ModbusRegisterTypeItem(string.Empty, (int)variable.RegisterType, 0),
							RegisterDatatype = new ModbusRegisterDatatypeItem(string.Empty, (int)variable.Datatype, 0),
							RegisterStartNumber = variable.RegisterStartNumber,
							RegisterEndNumber = variable.RegisterEndNumber,
							Gain = variable.Gain,
							Offset = variable.Offset,
							SubstitutionValue = variable.SubstitutionValue
						};
						Point pt = PointToScreen(_currentNode.Bounds.Location);
						varProps.SetBounds(pt.X, pt.Y, varProps.Width, varProps.Height);

						if (varProps.ShowDialog(this) == DialogResult.OK)
						{
							Type type = typeof(CcmModbusData.ComVariable.VariableRegisterType);

							var regType = (CcmModbusData.ComVariable.VariableRegisterType)Enum.Parse(type, varProps.RegisterType.RegisterType.ToString(CultureInfo.InvariantCulture));
							var dataType = (CcmModbusData.ComVariable.VariableDataType)Enum.Parse(typeof(CcmModbusData.ComVariable.VariableDataType), varProps.RegisterDatatype.Datatype.ToString(CultureInfo.InvariantCulture));

							variable.RegisterType = regType;
							variable.Datatype = dataType;
							variable.RegisterStartNumber = varProps.RegisterStartNumber;
							variable.RegisterEndNumber = varProps.RegisterEndNumber;
							variable.Gain = varProps.Gain;
							variable.Offset = varProps.Offset;
							variable.SubstitutionValue = varProps.SubstitutionValue;
							variable.Update(_dbConOem);

							if (_dbConOem.IsModified())
								hasUpdated = true;

							// Only the datapoints of DatabaseId are updated; datapoints of other
							// mappings keep their earlier copy.
							CcmModbusData.Datapoint[] dps = CcmModbusData.Datapoint.GetAllByIdVariableIdMapping(_dbConUsr, variable.Id, DatabaseId);
							foreach (CcmModbusData.Datapoint dp in dps)
							{
								dp.RegisterType = variable.RegisterType;
								dp.Datatype = variable.Datatype;
								dp.RegisterStartNumber = variable.RegisterStartNumber;
								dp.RegisterEndNumber = variable.RegisterEndNumber;
								dp.Gain = variable.Gain;
								dp.Offset = variable.Offset;
								dp.SubstitutionValue = variable.SubstitutionValue;
								dp.Update(_dbConUsr);
								hasUpdated = true;
							}//foreach

							// update the information
							InitEditorWithComVariable(variable.Id);
						}//if
					}//if
				}//if

				if (hasUpdated)
					Modified = true;
			}//if
		}//ShowVariablePropertiesDialog
		#endregion ShowVariablePropertiesDialog

		#region btnVariableProperties_Click
		private void btnVariableProperties_Click(object sender, EventArgs e)
		{
			ShowVariablePropertiesDialog();
		}//btnVariableProperties_Click
		#endregion btnVariableProperties_Click
		#endregion OnClick

		#region OnListView
		#region lvAutomationObjects_DragOver
		/// <summary>
		/// Offers a copy effect only when the dragged Unicode text is a full object id and both
		/// databases are writable.
		/// </summary>
		private void lvAutomationObjects_DragOver(object sender, DragEventArgs e)
		{
			string objectId = e.Data.GetData(DataFormats.UnicodeText) as string;
			e.Effect = IsPasteObjectId(objectId) ? DragDropEffects.Copy : DragDropEffects.None;
		}//lvAutomationObjects_DragOver
		#endregion lvAutomationObjects_DragOver

		#region IsPasteObjectId
		/// <summary>
		/// Shared test for drag-over, drop, paste and the paste menu state: both databases have to
		/// be writable and the text has to be a full object id.
		/// </summary>
		private bool IsPasteObjectId(string data)
		{
			return !_dbConOem.IsOpenReadOnly() &&
				   !_dbConUsr.IsOpenReadOnly() &&
				   !string.IsNullOrEmpty(data) &&
				   ObjectId.IsValidFull(data);
		}//IsPasteObjectId
		#endregion IsPasteObjectId

		#region PasteObjectId
		/// <summary>
		/// Adds the id to the selected variable; on success it rebuilds the list with tagged items
		/// and turns the node green.
		/// </summary>
		private void PasteObjectId(string data)
		{
			if (IsPasteObjectId(data))
			{
				ObjectId id = new ObjectId(data, -1);
				if (AddNewDatapointToDb((int)tvComChannel.SelectedNode.Tag, id))
				{
					InitEditorWithComVariable((int)tvComChannel.SelectedNode.Tag);
					tvComChannel.SelectedNode.ForeColor = Color.Green;
					Modified = true;
				}//if
			}//if
		}//PasteObjectId
		#endregion PasteObjectId

		#region lvAutomationObjects_DragDrop
		private void lvAutomationObjects_DragDrop(object sender, DragEventArgs e)
		{
			string objectId = e.Data.GetData(DataFormats.UnicodeText) as string;
			PasteObjectId(objectId);
		}//lvAutomationObjects_DragDrop
		#endregion lvAutomationObjects_DragDrop

		#region rbState_CheckedChanged
		/// <summary>
		/// Shared by all three state radio buttons, so it runs for the button being cleared as well
		/// as the one being set. Choosing disabled or reliability writes -1 or 0x3044 into the
		/// selected datapoint; choosing ID only enables the text box and leaves State unchanged
		/// until an id is dropped.
		/// </summary>
		private void rbState_CheckedChanged(object sender, EventArgs e)
		{
			if (!_init && !_dbConUsr.IsOpenReadOnly())
			{
				txtStateID.Enabled = rbStateID.Checked;
				if (rbStateID.Checked)
					return;

				if (!ReferenceEquals(_currentNode, null) && (_currentNode.Level == 2))
				{
					for (int i = 0; i < lvAutomationObjects.SelectedItems.Count; i++)
					{
						CcmModbusData.Datapoint dp = (CcmModbusData.Datapoint)lvAutomationObjects.SelectedItems[i].Tag;
						if (!ReferenceEquals(null, dp))
						{
							int tmp = -1;
							if (rbStateReliability.Checked)
								tmp = 0x3044;
							dp.State = tmp;
							dp.Update(_dbConUsr);
							lvAutomationObjects.SelectedItems[i].Tag = dp;
							Modified = true;
						}//if
					}//for i...
				}//if
			}//if
		}//rbState_CheckedChanged
		#endregion rbState_CheckedChanged

		#region lvAutomationObjects_SelectedIndexChanged
		/// <summary>
		/// Shows the state of the newly selected datapoint under _init, so the radio buttons
		/// changed by UpdateMappingInformation do not write back.
		/// </summary>
		private void lvAutomationObjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_init)
			{
				try
				{
					_init = true;
					if (lvAutomationObjects.SelectedItems.Count > 0)
					{
						_autoObjectsItem = lvAutomationObjects.SelectedItems[0];
						CcmModbusData.Datapoint dp = (CcmModbusData.Datapoint)_autoObjectsItem.Tag;

						// now present information for this item
						UpdateMappingInformation(dp);
						gbxMappingProperties.Visible = true;
					}
					else
					{
						_autoObjectsItem = null;
						gbxMappingProperties.Visible = false;
					}//if...else
				}
				finally
				{
					_init = false;
				}
			}//if
		}//lvAutomationObjects_SelectedIndexChanged
		#endregion lvAutomationObjects_SelectedIndexChanged

		#region lvAutomationObjects_ItemChecked
		/// <summary>
		/// Writes the check box into Enabled, 1 when checked and 0 otherwise; Save leaves
		/// datapoints with Enabled 0 out of the text file.
		/// </summary>
		private void lvAutomationObjects_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (!_init && !_dbConUsr.IsOpenReadOnly())
			{
				CcmModbusData.Datapoint dp = (CcmModbusData.Datapoint)e.Item.Tag;
				if (!ReferenceEquals(null, dp))
				{
					dp.Enabled = (e.Item.Checked) ? 1 : 0;
					dp.Update(_dbConUsr);
					e.Item.Tag = dp;
					Modified = true;
				}//if
			}//if
		}//lvAutomationObjects_ItemChecked
		#endregion lvAutomationObjects_ItemChecked

		#region txtStateID_DragOver
		/// <summary>
		/// Accepts a drop only for a valid id with a member id other than 0xFFFF whose text starts,
		/// ignoring case, with the selected datapoint's object id, that is a member of the same
		/// object.
		/// </summary>
		private void txtStateID_DragOver(object sender, DragEventArgs e)
		{
			if (!_dbConUsr.IsOpenReadOnly())
			{
				string objectId = null;
				DragDropEffects effect = DragDropEffects.None;

				// If the string can be converted into an F item identifier...
				if (e.Data.GetDataPresent(DataFormats.UnicodeText))
					objectId = (string)e.Data.GetData(DataFormats.UnicodeText);
				if (!string.IsNullOrEmpty(objectId))
				{
					ObjectId data = new ObjectId(objectId, -1);
					if (data.Valid && (data.MemberId != 0xFFFF) && (lvAutomationObjects.SelectedItems.Count > 0))
					{
						CcmModbusData.Datapoint dp = (CcmModbusData.Datapoint)lvAutomationObjects.SelectedItems[0].Tag;
						if (!ReferenceEquals(null, dp) && objectId.StartsWith(dp.ObjectId, true, CultureInfo.InvariantCulture))
						{
							effect = DragDropEffects.Copy;
						}//if
					}//if
				}//if

				// Apply the drag-n-drop effect
				e.Effect = effect;
			}//if
		}//txtStateID_DragOver
		#endregion txtStateID_DragOver

		#region txtStateID_DragDrop
		/// <summary>
		/// Stores the dropped id's member id as the selected datapoint's State and shows it as four
		/// hex digits, so member id 0x0102 shows 0x0102.
		/// </summary>
		private void txtStateID_DragDrop(object sender, DragEventArgs e)
		{
			if (!_dbConUsr.IsOpenReadOnly())
			{
				string objectId = null;

				// If the string can be converted into an F item identifier...
				if (e.Data.GetDataPresent(DataFormats.UnicodeText))
					objectId = (string)e.Data.GetData(DataFormats.UnicodeText);
				if (!string.IsNullOrEmpty(objectId) && ObjectId.IsValidFull(objectId))
				{
					ObjectId data = new ObjectId(objectId, -1);
					if (data.Valid && (data.MemberId != 0xFFFF))
					{
						// it is an object id - update state with memberid
						txtStateID.Text = string.Format("0x{0:X04}", data.MemberId);

						if (lvAutomationObjects.SelectedItems.Count > 0)
						{
							CcmModbusData.Datapoint dp = lvAutomationObjects.SelectedItems[0].Tag as CcmModbusData.Datapoint;
							if (!ReferenceEquals(null, dp))
							{
								dp.State = data.MemberId;
								dp.Update(_dbConUsr);
							}//if
						}//if
						// Modified is raised even when no datapoint is selected and only the text
						// box changed.
						Modified = true;
					}//if
				}//if
			}//if
		}//txtStateID_DragDrop
		#endregion txtStateID_DragDrop
		#endregion OnListView

		#region OnContextMenu
		#region OnOpening
		/// <summary>
		/// Delete and its separator show only with a selected object and a writable user database;
		/// Paste is enabled by testing the clipboard text each time the menu opens.
		/// </summary>
		private void ctxObjects_Opening(object sender, CancelEventArgs e)
		{
			bool hasObject = !ReferenceEquals(null, _autoObjectsItem);
			bool allow = !_dbConUsr.IsOpenReadOnly();
			mnuObjDelete.Visible = hasObject && allow;
			mnuObjSep2.Visible = hasObject && allow;

			// get data from clipboard
			string data = Clipboard.GetData(DataFormats.UnicodeText) as string;

			mnuObjPaste.Enabled = IsPasteObjectId(data);
		}//OnOpening
		#endregion OnOpening

		#region mnuObjPaste_Click
		private void mnuObjPaste_Click(object sender, EventArgs e)
		{
			string objectId = Clipboard.GetData(DataFormats.UnicodeText) as string;
			PasteObjectId(objectId);
		}//mnuObjPaste_Click
		#endregion mnuObjPaste_Click

		#region mnuObjSearch_Click
		/// <summary>
		/// Raises ObjectIdSelect with the id parsed from the selected item's text, provided it is
		/// valid.
		/// </summary>
		private void mnuObjSearch_Click(object sender, EventArgs e)
		{
			if (ReferenceEquals(null, _autoObjectsItem))
				return;

			ObjectId objectId = new ObjectId(_autoObjectsItem.Text, -1);
			if (ObjectId.IsValid(objectId))
				OnObjectIdSelect(objectId);
		}//mnuObjSearch_Click
		#endregion mnuObjSearch_Click

		#region mnuObjRefresh_Click
		/// <summary>
		/// Reloads the list only when an object is selected on a variable node and the user
		/// database is writable; in every other case both panels are hidden.
		/// </summary>
		private void mnuObjRefresh_Click(object sender, EventArgs e)
		{
			if (!ReferenceEquals(null, _autoObjectsItem) && !ReferenceEquals(null, _currentNode) &&
				(_currentNode.Level == 2) && !_dbConUsr.IsOpenReadOnly())
			{
				InitEditorWithComVariable((int)_currentNode.Tag);
				return;
			}
			gbxVariablePath.Visible = false;
			gbxMappingProperties.Visible = false;
		}//mnuObjRefresh_Click
		#endregion mnuObjRefresh_Click

		#region mnuObjDelete_Click
		/// <summary>
		/// After confirmation it deletes the datapoint row and its list item; when the list becomes
		/// empty the variable node turns grey. Exceptions are logged.
		/// </summary>
		private void mnuObjDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (!ReferenceEquals(null, _autoObjectsItem) && !_dbConUsr.IsOpenReadOnly() &&
					(DialogResult.Yes == MessageBox.Show(String.Format(Strings.QueryDelete, _autoObjectsItem.Text), Text,
														 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
				{
					object o = _autoObjectsItem.Tag;
					CcmModbusData.Datapoint dp = o as CcmModbusData.Datapoint;
					if (!ReferenceEquals(null, dp))
						CcmModbusData.Datapoint.Delete(_dbConUsr, dp.Id);
					int index = _autoObjectsItem.Index;
					lvAutomationObjects.Items.RemoveAt(index);
					_autoObjectsItem = null;
					if (lvAutomationObjects.Items.Count <= 0)
						_currentNode.ForeColor = Color.Gray;   // OEM marks the tag name with grey...
					Modified = true;

				}//if
			}
			catch (Exception ex)
			{
				_log.WriteLog(string.Format("Unable to delete selected object. Error: {0}", ex.Message), LogLevel.Error, Text);
			}//catch
		}//mnuObjDelete_Click
		#endregion mnuObjDelete_Click
		#endregion OnContextMenu
		#endregion Event methods

		#region OnEvent methods
		//	=============================================================================================================
		// INTERFACE METHODS
		//	=============================================================================================================
		#region ControlModified
		bool OnControlModified(bool modified)
		{
			// Copying the delegate keeps the null check and the call on the same subscriber list.
			EventHandler<ModifiedEventArgs> del = ControlModified;

			// Only a change to true is announced; subscribers may set e.Modified to false to
			// refuse it, and the result becomes the stored value.
			if (modified && !ReferenceEquals(null, del))
			{
				ModifiedEventArgs e = new ModifiedEventArgs(true);
				del(this, e);
				modified = e.Modified;
			}//if

			return modified;
		}//OnControlModified

		public event EventHandler<ModifiedEventArgs> ControlModified;
		#endregion ControlModified

		#region OnObjectIdSelect
		private void OnObjectIdSelect(ObjectId objectId)
		{
			// Same local-copy pattern as OnControlModified; without subscribers nothing happens.
			EventHandler<ObjectId.ObjectEventArgs> del = ObjectIdSelect;
			if (!ReferenceEquals(del, null))
			{
				ObjectId.ObjectEventArgs e = new ObjectId.ObjectEventArgs(objectId);
				del(this, e);
			}
		}//OnObjectIdSelect

		public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;
		#endregion OnObjectIdSelect
		#endregion OnEvent methods

		#region Component Designer generated code
		/// <summary>
		/// Disposes the designer container, which owns both context menus, before the base
		/// disposal; database connections are released only by Stop.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}//Dispose

		/// <summary>
		/// Designer-generated layout: the tree sits in the left pane of splitContainer, and the
		/// automation object list and state radio buttons sit in the right pane. Every tree, list,
		/// menu and text box handler is wired here, all three radio buttons share
		/// rbState_CheckedChanged, and rbStateDisabled starts checked.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			splitContainer = new SplitContainer();
			tvComChannel = new TreeView();
			ctxTreeView = new ContextMenuStrip(components);
			btnNewSet = new ToolStripMenuItem();
			btnNewGroup = new ToolStripMenuItem();
			btnNewVariable = new ToolStripMenuItem();
			btnRefresh = new ToolStripMenuItem();
			btnSep1 = new ToolStripSeparator();
			btnRename = new ToolStripMenuItem();
			btnDelete = new ToolStripMenuItem();
			btnUnassign = new ToolStripMenuItem();
			btnSep2 = new ToolStripSeparator();
			btnVariableProperties = new ToolStripMenuItem();
			gbxVariablePath = new GroupBox();
			splitVariable = new SplitContainer();
			gbxAutomationObjects = new GroupBox();
			lvAutomationObjects = new ListViewEx.ListViewEx();
			colID = new ColumnHeader();
			ctxObjects = new ContextMenuStrip(components);
			mnuObjSearch = new ToolStripMenuItem();
			mnuObjSep1 = new ToolStripSeparator();
			mnuObjRefresh = new ToolStripMenuItem();
			mnuObjSep2 = new ToolStripSeparator();
			mnuObjDelete = new ToolStripMenuItem();
			gbxMappingProperties = new GroupBox();
			gbxMappingPropState = new GroupBox();
			txtStateID = new TextBox();
			rbStateID = new RadioButton();
			rbStateReliability = new RadioButton();
			rbStateDisabled = new RadioButton();
			mnuObjPaste = new ToolStripMenuItem();
			((ISupportInitialize)splitContainer).BeginInit();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			ctxTreeView.SuspendLayout();
			gbxVariablePath.SuspendLayout();
			((ISupportInitialize)splitVariable).BeginInit();
			splitVariable.Panel1.SuspendLayout();
			splitVariable.Panel2.SuspendLayout();
			splitVariable.SuspendLayout();
			gbxAutomationObjects.SuspendLayout();
			ctxObjects.SuspendLayout();
			gbxMappingProperties.SuspendLayout();
			gbxMappingPropState.SuspendLayout();
			SuspendLayout();
			// 
			// splitContainer
			// 
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Location = new Point(0, 0);
			splitContainer.Name = "splitContainer";
			splitContainer.Panel1.Controls.Add(tvComChannel);
			splitContainer.Panel2.Controls.Add(gbxVariablePath);
			splitContainer.Size = new Size(880, 357);
			splitContainer.SplitterDistance = 290;
			splitContainer.TabIndex = 3;
			// 
			// tvComChannel
			// 
			tvComChannel.AllowDrop = true;
			tvComChannel.ContextMenuStrip = ctxTreeView;
			tvComChannel.Dock = DockStyle.Fill;
			tvComChannel.HideSelection = false;
			tvComChannel.LabelEdit = true;
			tvComChannel.Location = new Point(0, 0);
			tvComChannel.Name = "tvComChannel";
			tvComChannel.PathSeparator = ".";
			tvComChannel.Size = new Size(290, 357);
			tvComChannel.TabIndex = 1;
			tvComChannel.BeforeLabelEdit += tvComChannel_BeforeLabelEdit;
			tvComChannel.AfterLabelEdit += tvComChannel_AfterLabelEdit;
			tvComChannel.AfterSelect += tvComChannel_AfterSelect;
			tvComChannel.DoubleClick += tvComChannel_DoubleClick;
			tvComChannel.MouseDown += tvComChannel_MouseDown;
			// 
			// ctxTreeView
			// 
			ctxTreeView.Items.AddRange(new ToolStripItem[] { btnNewSet, btnNewGroup, btnNewVariable, btnRefresh, btnSep1, btnRename, btnDelete, btnUnassign, btnSep2, btnVariableProperties });
			ctxTreeView.Name = "ctxTreeView";
			ctxTreeView.Size = new Size(144, 192);
			ctxTreeView.Opening += ctxTreeView_Opening;
			// 
			// btnNewSet
			// 
			btnNewSet.Name = "btnNewSet";
			btnNewSet.Size = new Size(143, 22);
			btnNewSet.Text = "New Set";
			btnNewSet.Click += btnNewSet_Click;
			// 
			// btnNewGroup
			// 
			btnNewGroup.Name = "btnNewGroup";
			btnNewGroup.Size = new Size(143, 22);
			btnNewGroup.Text = "New Group";
			btnNewGroup.Click += btnNewGroup_Click;
			// 
			// btnNewVariable
			// 
			btnNewVariable.Name = "btnNewVariable";
			btnNewVariable.Size = new Size(143, 22);
			btnNewVariable.Text = "New Variable";
			btnNewVariable.Click += btnNewVariable_Click;
			// 
			// btnRefresh
			// 
			btnRefresh.Image = Properties.Resources.ParameterUpAndDownload16x16;
			btnRefresh.Name = "btnRefresh";
			btnRefresh.ShortcutKeys = Keys.F5;
			btnRefresh.Size = new Size(143, 22);
			btnRefresh.Text = "Refresh";
			btnRefresh.Click += btnRefresh_Click;
			// 
			// btnSep1
			// 
			btnSep1.Name = "btnSep1";
			btnSep1.Size = new Size(140, 6);
			// 
			// btnRename
			// 
			btnRename.Image = Properties.Resources.Rename16x16;
			btnRename.Name = "btnRename";
			btnRename.ShortcutKeys = Keys.F2;
			btnRename.Size = new Size(143, 22);
			btnRename.Text = "Rename";
			btnRename.Click += btnRename_Click;
			// 
			// btnDelete
			// 
			btnDelete.Image = Properties.Resources.Delete16x16;
			btnDelete.Name = "btnDelete";
			btnDelete.ShortcutKeys = Keys.Delete;
			btnDelete.Size = new Size(143, 22);
			btnDelete.Text = "Delete";
			btnDelete.Click += btnDelete_Click;
			// 
			// btnUnassign
			// 
			btnUnassign.Name = "btnUnassign";
			btnUnassign.Size = new Size(143, 22);
			btnUnassign.Text = "Unassign";
			btnUnassign.Click += btnUnassign_Click;
			// 
			// btnSep2
			// 
			btnSep2.Name = "btnSep2";
			btnSep2.Size = new Size(140, 6);
			// 
			// btnVariableProperties
			// 
			btnVariableProperties.Name = "btnVariableProperties";
			btnVariableProperties.Size = new Size(143, 22);
			btnVariableProperties.Text = "Properties";
			btnVariableProperties.Click += btnVariableProperties_Click;
			// 
			// gbxVariablePath
			// 
			gbxVariablePath.Controls.Add(splitVariable);
			gbxVariablePath.Dock = DockStyle.Fill;
			gbxVariablePath.Location = new Point(0, 0);
			gbxVariablePath.Name = "gbxVariablePath";
			gbxVariablePath.Size = new Size(586, 357);
			gbxVariablePath.TabIndex = 4;
			gbxVariablePath.TabStop = false;
			// 
			// splitVariable
			// 
			splitVariable.Dock = DockStyle.Fill;
			splitVariable.Location = new Point(3, 16);
			splitVariable.Name = "splitVariable";
			splitVariable.Panel1.Controls.Add(gbxAutomationObjects);
			splitVariable.Panel1.Padding = new Padding(3);
			splitVariable.Panel2.Controls.Add(gbxMappingProperties);
			splitVariable.Panel2.Padding = new Padding(3);
			splitVariable.Size = new Size(580, 338);
			splitVariable.SplitterDistance = 261;
			splitVariable.TabIndex = 2;
			// 
			// gbxAutomationObjects
			// 
			gbxAutomationObjects.Controls.Add(lvAutomationObjects);
			gbxAutomationObjects.Dock = DockStyle.Fill;
			gbxAutomationObjects.Location = new Point(3, 3);
			gbxAutomationObjects.Name = "gbxAutomationObjects";
			gbxAutomationObjects.Padding = new Padding(6);
			gbxAutomationObjects.Size = new Size(255, 332);
			gbxAutomationObjects.TabIndex = 0;
			gbxAutomationObjects.TabStop = false;
			gbxAutomationObjects.Text = "Automation objects";
			// 
			// lvAutomationObjects
			// 
			lvAutomationObjects.AllowColumnReorder = true;
			lvAutomationObjects.AllowDrop = true;
			lvAutomationObjects.CheckBoxes = true;
			lvAutomationObjects.Columns.AddRange(new ColumnHeader[] { colID });
			lvAutomationObjects.ColumnWidths = "100";
			lvAutomationObjects.ContextMenuStrip = ctxObjects;
			lvAutomationObjects.Dock = DockStyle.Fill;
			lvAutomationObjects.FullRowSelect = true;
			lvAutomationObjects.HeaderStyle = ColumnHeaderStyle.None;
			lvAutomationObjects.HideSelection = false;
			lvAutomationObjects.Location = new Point(6, 19);
			lvAutomationObjects.MultiSelect = false;
			lvAutomationObjects.Name = "lvAutomationObjects";
			lvAutomationObjects.Size = new Size(243, 307);
			lvAutomationObjects.SortableColumns = null;
			lvAutomationObjects.TabIndex = 0;
			lvAutomationObjects.UseCompatibleStateImageBehavior = false;
			lvAutomationObjects.View = View.Details;
			lvAutomationObjects.ItemChecked += lvAutomationObjects_ItemChecked;
			lvAutomationObjects.SelectedIndexChanged += lvAutomationObjects_SelectedIndexChanged;
			lvAutomationObjects.DragDrop += lvAutomationObjects_DragDrop;
			lvAutomationObjects.DragOver += lvAutomationObjects_DragOver;
			// 
			// colID
			// 
			colID.Text = "ID";
			colID.Width = 100;
			// 
			// ctxObjects
			// 
			ctxObjects.Items.AddRange(new ToolStripItem[] { mnuObjSearch, mnuObjSep1, mnuObjPaste, mnuObjRefresh, mnuObjSep2, mnuObjDelete });
			ctxObjects.Name = "ctxTreeView";
			ctxObjects.Size = new Size(168, 126);
			ctxObjects.Opening += ctxObjects_Opening;
			// 
			// mnuObjSearch
			// 
			mnuObjSearch.Name = "mnuObjSearch";
			mnuObjSearch.Size = new Size(167, 22);
			mnuObjSearch.Text = "&Search in Browser";
			mnuObjSearch.Click += mnuObjSearch_Click;
			// 
			// mnuObjSep1
			// 
			mnuObjSep1.Name = "mnuObjSep1";
			mnuObjSep1.Size = new Size(164, 6);
			// 
			// mnuObjRefresh
			// 
			mnuObjRefresh.Image = Properties.Resources.ParameterUpAndDownload16x16;
			mnuObjRefresh.Name = "mnuObjRefresh";
			mnuObjRefresh.ShortcutKeys = Keys.F5;
			mnuObjRefresh.Size = new Size(167, 22);
			mnuObjRefresh.Text = "Refresh";
			mnuObjRefresh.Click += mnuObjRefresh_Click;
			// 
			// mnuObjSep2
			// 
			mnuObjSep2.Name = "mnuObjSep2";
			mnuObjSep2.Size = new Size(164, 6);
			// 
			// mnuObjDelete
			// 
			mnuObjDelete.Image = Properties.Resources.Delete16x16;
			mnuObjDelete.Name = "mnuObjDelete";
			mnuObjDelete.ShortcutKeys = Keys.Delete;
			mnuObjDelete.Size = new Size(167, 22);
			mnuObjDelete.Text = "Delete";
			mnuObjDelete.Click += mnuObjDelete_Click;
			// 
			// gbxMappingProperties
			// 
			gbxMappingProperties.Controls.Add(gbxMappingPropState);
			gbxMappingProperties.Dock = DockStyle.Fill;
			gbxMappingProperties.Location = new Point(3, 3);
			gbxMappingProperties.Name = "gbxMappingProperties";
			gbxMappingProperties.Padding = new Padding(5);
			gbxMappingProperties.Size = new Size(309, 332);
			gbxMappingProperties.TabIndex = 1;
			gbxMappingProperties.TabStop = false;
			gbxMappingProperties.Text = "Mapping properties";
			// 
			// gbxMappingPropState
			// 
			gbxMappingPropState.Controls.Add(txtStateID);
			gbxMappingPropState.Controls.Add(rbStateID);
			gbxMappingPropState.Controls.Add(rbStateReliability);
			gbxMappingPropState.Controls.Add(rbStateDisabled);
			gbxMappingPropState.Dock = DockStyle.Fill;
			gbxMappingPropState.Location = new Point(5, 18);
			gbxMappingPropState.Name = "gbxMappingPropState";
			gbxMappingPropState.Size = new Size(299, 309);
			gbxMappingPropState.TabIndex = 3;
			gbxMappingPropState.TabStop = false;
			gbxMappingPropState.Text = "State";
			// 
			// txtStateID
			// 
			txtStateID.AllowDrop = true;
			txtStateID.Enabled = false;
			txtStateID.Location = new Point(50, 66);
			txtStateID.Name = "txtStateID";
			txtStateID.Size = new Size(201, 20);
			txtStateID.TabIndex = 3;
			txtStateID.DragDrop += txtStateID_DragDrop;
			txtStateID.DragOver += txtStateID_DragOver;
			// 
			// rbStateID
			// 
			rbStateID.AutoSize = true;
			rbStateID.Location = new Point(7, 66);
			rbStateID.Name = "rbStateID";
			rbStateID.Size = new Size(36, 17);
			rbStateID.TabIndex = 2;
			rbStateID.Text = "ID";
			rbStateID.UseVisualStyleBackColor = true;
			rbStateID.CheckedChanged += rbState_CheckedChanged;
			// 
			// rbStateReliability
			// 
			rbStateReliability.AutoSize = true;
			rbStateReliability.Location = new Point(7, 43);
			rbStateReliability.Name = "rbStateReliability";
			rbStateReliability.Size = new Size(113, 17);
			rbStateReliability.TabIndex = 1;
			rbStateReliability.Text = "Reliability (0x3044)";
			rbStateReliability.UseVisualStyleBackColor = true;
			rbStateReliability.CheckedChanged += rbState_CheckedChanged;
			// 
			// rbStateDisabled
			// 
			rbStateDisabled.AutoSize = true;
			rbStateDisabled.Checked = true;
			rbStateDisabled.Location = new Point(7, 20);
			rbStateDisabled.Name = "rbStateDisabled";
			rbStateDisabled.Size = new Size(64, 17);
			rbStateDisabled.TabIndex = 0;
			rbStateDisabled.TabStop = true;
			rbStateDisabled.Text = "disabled";
			rbStateDisabled.UseVisualStyleBackColor = true;
			rbStateDisabled.CheckedChanged += rbState_CheckedChanged;
			// 
			// mnuObjPaste
			// 
			mnuObjPaste.Image = Properties.Resources.Paste16x16;
			mnuObjPaste.Name = "mnuObjPaste";
			mnuObjPaste.ShortcutKeys = Keys.Control | Keys.V;
			mnuObjPaste.Size = new Size(167, 22);
			mnuObjPaste.Text = "Paste";
			mnuObjPaste.Click += mnuObjPaste_Click;
			// 
			// CcmModbusControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(splitContainer);
			Name = "CcmModbusControl";
			Size = new Size(880, 357);
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer).EndInit();
			splitContainer.ResumeLayout(false);
			ctxTreeView.ResumeLayout(false);
			gbxVariablePath.ResumeLayout(false);
			splitVariable.Panel1.ResumeLayout(false);
			splitVariable.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitVariable).EndInit();
			splitVariable.ResumeLayout(false);
			gbxAutomationObjects.ResumeLayout(false);
			ctxObjects.ResumeLayout(false);
			gbxMappingProperties.ResumeLayout(false);
			gbxMappingPropState.ResumeLayout(false);
			gbxMappingPropState.PerformLayout();
			ResumeLayout(false);
		}//InitializeComponent
		#endregion Component Designer generated code
	}//CcmModbusControl
}//QuanoZa
