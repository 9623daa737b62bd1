/*
 * A WinForms control that edits a project's language list and hosts one tabbed text editor for
 * each global text file it finds. Each list row holds an int language id in its Tag. The Languages
 * setter parses "id|name|global|enabled" strings into rows sorted by id, and the getter rebuilds
 * those strings from the rows. The names offered for the Global column come from the header lines
 * of up to three CSV files (system, OEM, project), which are read from disk again on each use.
 * Edits reach the host through Modified, whose ControlModified handlers can veto the flag, and
 * through ControlConfirm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RainbowComponents;
using EvveDex;
using TD.SandDock;
using System.Globalization;
using System.IO;

namespace QuanoZa {
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class ConfigLanguagesControl : UserControl, IModifiable {
		private const string PropertyCategory = "Misc";
		private const string DefaultLanguage = "English";
		
		/// <summary>
		/// The two combo boxes are created here rather than in InitializeComponent; they are only
		/// shown as in-place editors through StartEditing. The state image list supplies the
		/// checkbox glyphs for the per-row enabled flag.
		/// </summary>
		public ConfigLanguagesControl() {
			InitializeComponent();
			cbxGlobal = new ComboBox() { 
				DropDownStyle = ComboBoxStyle.DropDownList,
				FormattingEnabled = true };
			cbxLang = new ComboBox() {	
				DropDownStyle = ComboBoxStyle.DropDownList,
				FormattingEnabled = true,
				Sorted = true };
			lvLanguages.StateImageList = RainbowComponents.Functions.GetCheckBoxImageList();
		}

		#region designer
		private IContainer components;
		private ContextMenuStrip ctxMenu;
		private ToolStripMenuItem btnNew;
		private ToolStripMenuItem btnRename;
		private ToolStripMenuItem btnDelete;
		private OpenFileDialog dlgOpenFile;
		private ToolStripSeparator sep2;
		private ToolStripSeparator sep1;
		private ComboBox cbxGlobal;
		private ComboBox cbxLang;
		private ListViewEx.ListViewEx lvLanguages;
		private ColumnHeader colName;
		private ColumnHeader colGlobal;
		private DockContainer dockContainer1;
		private SandDockManager sandDockManager;
		private ContextMenuStrip ctxWindow;
		private ToolStripMenuItem btnFloat;
		private ToolStripMenuItem btnDock;
		private ToolStripMenuItem btnAutoHide;
		private ContextMenuStrip ctxDocMenu;
		private ToolStripMenuItem mnuFloatTab;
		private ToolStripMenuItem mnuDockTab;
		private SplitContainer splitLang;
		private GroupBox gbCatalog;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// gbLang is a local variable, so after this method it is reachable only through Controls.
		/// sandDockManager docks into gbCatalog, where OpenEditor places the editor tabs.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			splitLang = new SplitContainer();
			lvLanguages = new ListViewEx.ListViewEx();
			colName = new ColumnHeader();
			colGlobal = new ColumnHeader();
			ctxMenu = new ContextMenuStrip(components);
			btnNew = new ToolStripMenuItem();
			sep1 = new ToolStripSeparator();
			btnRename = new ToolStripMenuItem();
			sep2 = new ToolStripSeparator();
			btnDelete = new ToolStripMenuItem();
			gbCatalog = new GroupBox();
			dockContainer1 = new DockContainer();
			sandDockManager = new SandDockManager();
			dlgOpenFile = new OpenFileDialog();
			ctxWindow = new ContextMenuStrip(components);
			btnFloat = new ToolStripMenuItem();
			btnDock = new ToolStripMenuItem();
			btnAutoHide = new ToolStripMenuItem();
			ctxDocMenu = new ContextMenuStrip(components);
			mnuFloatTab = new ToolStripMenuItem();
			mnuDockTab = new ToolStripMenuItem();
			GroupBox gbLang = new GroupBox();
			gbLang.SuspendLayout();
			((ISupportInitialize)splitLang).BeginInit();
			splitLang.Panel1.SuspendLayout();
			splitLang.Panel2.SuspendLayout();
			splitLang.SuspendLayout();
			ctxMenu.SuspendLayout();
			ctxWindow.SuspendLayout();
			ctxDocMenu.SuspendLayout();
			SuspendLayout();
			// gbLang
			gbLang.Controls.Add(splitLang);
			gbLang.Dock = DockStyle.Fill;
			gbLang.Location = new Point(3, 3);
			gbLang.Name = "gbLang";
			gbLang.Padding = new Padding(6);
			gbLang.Size = new Size(860, 492);
			gbLang.TabIndex = 0;
			gbLang.TabStop = false;
			gbLang.Text = "Languages";
			// splitLang
			splitLang.Dock = DockStyle.Fill;
			splitLang.FixedPanel = FixedPanel.Panel1;
			splitLang.Location = new Point(6, 19);
			splitLang.Name = "splitLang";
			splitLang.Panel1.Controls.Add(lvLanguages);
			splitLang.Panel2.Controls.Add(gbCatalog);
			splitLang.Size = new Size(848, 467);
			splitLang.SplitterDistance = 270;
			splitLang.TabIndex = 2;
			// lvLanguages
			lvLanguages.AllowColumnReorder = true;
			lvLanguages.Columns.AddRange(new ColumnHeader[] { colName, colGlobal });
			lvLanguages.ColumnWidths = "150,100";
			lvLanguages.ContextMenuStrip = ctxMenu;
			lvLanguages.Dock = DockStyle.Fill;
			lvLanguages.FullRowSelect = true;
			lvLanguages.GridLines = true;
			lvLanguages.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lvLanguages.Location = new Point(0, 0);
			lvLanguages.MultiSelect = false;
			lvLanguages.Name = "lvLanguages";
			lvLanguages.Size = new Size(270, 467);
			lvLanguages.SortableColumns = null;
			lvLanguages.TabIndex = 0;
			lvLanguages.UseCompatibleStateImageBehavior = false;
			lvLanguages.View = View.Details;
			lvLanguages.SubItemBeginEditing += new EventHandler<ListViewEx.SubItemEventArgs>(lvLanguages_SubItemBeginEditing);
			lvLanguages.SubItemEndEditing += new EventHandler<ListViewEx.SubItemEndEditingEventArgs>(lvLanguages_SubItemEndEditing);
			lvLanguages.SelectedIndexChanged += new EventHandler(lvLanguages_SelectedIndexChanged);
			lvLanguages.KeyPress += new KeyPressEventHandler(lvLanguages_KeyPress);
			lvLanguages.MouseDown += new MouseEventHandler(lvLanguages_MouseDown);
			// colName
			colName.Text = "Language";
			colName.Width = 150;
			// colGlobal
			colGlobal.Text = "Global";
			colGlobal.Width = 100;
			// ctxMenu
			ctxMenu.Items.AddRange(new ToolStripItem[] { btnNew, sep1, btnRename, sep2, btnDelete });
			ctxMenu.Name = "ctxMenu";
			ctxMenu.Size = new Size(137, 82);
			ctxMenu.Opening += new CancelEventHandler(ctxMenu_Opening);
			// btnNew
			btnNew.Name = "btnNew";
			btnNew.ShortcutKeys = Keys.Insert;
			btnNew.Size = new Size(136, 22);
			btnNew.Text = "New";
			btnNew.Click += new EventHandler(btnNew_Click);
			// sep1
			sep1.Name = "sep1";
			sep1.Size = new Size(133, 6);
			// btnRename
			btnRename.Image = Properties.Resources.Rename16x16;
			btnRename.Name = "btnRename";
			btnRename.ShortcutKeys = Keys.F2;
			btnRename.Size = new Size(136, 22);
			btnRename.Text = "Rename";
			btnRename.Click += new EventHandler(btnRename_Click);
			// sep2
			sep2.Name = "sep2";
			sep2.Size = new Size(133, 6);
			// btnDelete
			btnDelete.Image = Properties.Resources.Delete16x16;
			btnDelete.Name = "btnDelete";
			btnDelete.ShortcutKeys = Keys.Delete;
			btnDelete.Size = new Size(136, 22);
			btnDelete.Text = "Delete";
			btnDelete.Click += new EventHandler(btnDelete_Click);
			// gbCatalog
			gbCatalog.Dock = DockStyle.Fill;
			gbCatalog.Location = new Point(0, 0);
			gbCatalog.Name = "gbCatalog";
			gbCatalog.Size = new Size(574, 467);
			gbCatalog.TabIndex = 0;
			gbCatalog.TabStop = false;
			gbCatalog.Text = "Text Catalog";
			// dockContainer1
			dockContainer1.ContentSize = 400;
			dockContainer1.LayoutSystem = new SplitLayoutSystem(new SizeF(250f, 400f), Orientation.Horizontal, new LayoutSystemBase[0]);
			dockContainer1.Location = new Point(0, 0);
			dockContainer1.Manager = null;
			dockContainer1.Name = "dockContainer1";
			dockContainer1.Size = new Size(0, 0);
			dockContainer1.TabIndex = 0;
			// sandDockManager
			sandDockManager.DockSystemContainer = gbCatalog;
			sandDockManager.OwnerForm = null;
			sandDockManager.ShowControlContextMenu += new ShowControlContextMenuEventHandler(sandDockManager_ShowControlContextMenu);
			sandDockManager.DockControlActivated += new DockControlEventHandler(sandDockManager_DockControlActivated);
			// dlgOpenFile
			dlgOpenFile.DefaultExt = "csv";
			dlgOpenFile.Filter = "CSV files|*.csv";
			dlgOpenFile.RestoreDirectory = true;
			// ctxWindow
			ctxWindow.Items.AddRange(new ToolStripItem[] { btnFloat, btnDock, btnAutoHide });
			ctxWindow.Name = "ctxWindow";
			ctxWindow.Size = new Size(129, 70);
			ctxWindow.Opening += new CancelEventHandler(ctxWindow_Opening);
			// btnFloat
			btnFloat.Name = "btnFloat";
			btnFloat.Size = new Size(128, 22);
			btnFloat.Text = "&Float";
			btnFloat.ToolTipText = "Float current dockable window";
			btnFloat.Click += new EventHandler(btnFloat_Click);
			// btnDock
			btnDock.Name = "btnDock";
			btnDock.Size = new Size(128, 22);
			btnDock.Text = "&Dock";
			btnDock.ToolTipText = "Dock floating window to its original dock position";
			btnDock.Click += new EventHandler(btnDock_Click);
			// btnAutoHide
			btnAutoHide.Name = "btnAutoHide";
			btnAutoHide.Size = new Size(128, 22);
			btnAutoHide.Text = "&Auto Hide";
			btnAutoHide.ToolTipText = "Enable auto hide mode for dockable window";
			btnAutoHide.Click += new EventHandler(btnAutoHide_Click);
			// ctxDocMenu
			ctxDocMenu.Items.AddRange(new ToolStripItem[] { mnuFloatTab, mnuDockTab });
			ctxDocMenu.Name = "ctxMenue1";
			ctxDocMenu.Size = new Size(102, 48);
			ctxDocMenu.Opening += new CancelEventHandler(ctxDocMenu_Opening);
			// mnuFloatTab
			mnuFloatTab.Name = "mnuFloatTab";
			mnuFloatTab.Size = new Size(101, 22);
			mnuFloatTab.Text = "Float";
			mnuFloatTab.ToolTipText = "Float current document";
			mnuFloatTab.Click += new EventHandler(mnuFloatTab_Click);
			// mnuDockTab
			mnuDockTab.Name = "mnuDockTab";
			mnuDockTab.Size = new Size(101, 22);
			mnuDockTab.Text = "Dock";
			mnuDockTab.ToolTipText = "Dock current document";
			mnuDockTab.Click += new EventHandler(mnuDockTab_Click);
			// ConfigLanguagesControl
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Control;
			Controls.Add(gbLang);
			Name = "ConfigLanguagesControl";
			Padding = new Padding(3);
			Size = new Size(866, 498);
			gbLang.ResumeLayout(false);
			splitLang.Panel1.ResumeLayout(false);
			splitLang.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitLang).EndInit();
			splitLang.ResumeLayout(false);
			ctxMenu.ResumeLayout(false);
			ctxWindow.ResumeLayout(false);
			ctxDocMenu.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		#region events
		/// <summary>
		/// A handler can set the event args' Modified to false, and OnControlModified stores that
		/// result.
		/// </summary>
		public event EventHandler<ModifiedEventArgs> ControlModified;
		#endregion
		
		#region properties
		[Category(PropertyCategory)]
		[Browsable(false)]
		public bool Modified {
			get {
				return _modified;
			}
			set {
				_modified = OnControlModified(value); 
			}
		}

		[Browsable(false)]
		[Category(PropertyCategory)]
		public string InputDirectory { private get; set; }

		[Browsable(false)]
		[Category(PropertyCategory)]
		public string ProjectPathOem {
			set {
				if (string.IsNullOrEmpty(value)) {
					_pathOem = string.Empty;
				} else {
					_pathOem = value.Trim();
					string strPath = System.IO.Path.Combine(_pathOem, "OEM.rnp");
					if (!System.IO.File.Exists(strPath)) {
						_pathOem = string.Empty;
					}
				}
			}
		}

		[Browsable(false)]
		[Category(PropertyCategory)]
		public string FontDirectory { get; set; }

		[Category(PropertyCategory)]
		[Browsable(false)]
		public string[] Languages {
			get { return GetLanguages(); }
			set { SetLanguages(value); }
		}

		[Category(PropertyCategory)]
		[Browsable(false)]
		public string ColumnWidths {
			get { return lvLanguages.ColumnWidths; }
			set { lvLanguages.ColumnWidths = value; }
		}

		[Browsable(false)]
		[Category(PropertyCategory)]
		public bool EditSystem { private get; set; }
		#endregion
		
		#region methods
		/// <summary>
		/// Closing first keeps a second Start from opening duplicate tabs for the same files.
		/// </summary>
		public void Start() {
			CloseEditor();
			OpenEditor(); 
		}

		public void Stop() { }

		/// <summary>
		/// Writes the mapping before saving the editors, and returns true whenever it completes.
		/// </summary>
		public bool Save() {
			string[] languages = GetLanguages();
			Mapping.SaveLanguageMappingFile(languages, InputDirectory);
			SaveEditor();
			return true; 
		}
		
		/// <summary>
		/// Saves before closing so that pending editor changes are not lost when the tabs are
		/// rebuilt.
		/// </summary>
		public void UpdateGlobalText() {
			SaveEditor();
			CloseEditor();
			OpenEditor();
		}
		
		#endregion
		
		#region private
		/// <summary>
		/// Order is system, OEM, project, and it sets both the tab order and the order in which
		/// header languages are merged. A missing directory or file is skipped, so the list holds
		/// zero to three paths.
		/// </summary>
		private List<string> GlobalFiles() {
			List<string> files = new List<string>(3);
			string systemDir = ProjectInfo.SystemDirectory;
			if (!string.IsNullOrEmpty(systemDir)) {
				string file = System.IO.Path.Combine(systemDir, "SystemText.csv");
				if (System.IO.File.Exists(file)) {
					files.Add(file);
				}
			}
			if (!string.IsNullOrEmpty(_pathOem)) {
				string file = System.IO.Path.Combine(_pathOem, "OemText.csv");
				if (System.IO.File.Exists(file)) {
					files.Add(file);
				}
			}
			string projectDir = InputDirectory;
			if (!string.IsNullOrEmpty(projectDir)) {
				string file = System.IO.Path.Combine(projectDir,"ProjectText.csv");
				if (System.IO.File.Exists(file)) {
					files.Add(file);
				}
			}
			return files;
		}

		/// <summary>
		/// Reads only the first line of each file, and only when its first tab-separated cell is
		/// "key" in any case. The first two cells are dropped and the rest are language names,
		/// deduplicated by exact match. For example, headers "Key\ta\tEnglish\tGerman" and
		/// "key\tb\tGerman\tFrench" give [English, German, French]. An IOException is logged and
		/// that file is skipped.
		/// </summary>
		private string[] ReadGlobalLang() {
			List<string> files = GlobalFiles();
			var head = new List<string>();
			foreach (string file in files) {
				try {
					using (var fsIn = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
						using (var reader = new StreamReader(fsIn, true)) {
							string line = reader.ReadLine();
							if (!string.IsNullOrWhiteSpace(line)) {
								List<string> row = line.Split('\t').ToList();
								if (string.Equals(row[0], "key", StringComparison.InvariantCultureIgnoreCase)) {
									row.RemoveAt(0); row.RemoveAt(0);
									foreach (string lang in row.Where(lang => !string.IsNullOrWhiteSpace(lang) && !head.Contains(lang))) {
										head.Add(lang);
									}
								}
							}
						}
					}
				} catch(IOException ioe) {
					_log.WriteLog(string.Format("{0} Close the other process, please.", ioe.Message), LogLevel.Error);
				}
			}
			return head.ToArray();
		}

		/// <summary>
		/// Matches case-insensitively against each ListItem's text. If nothing matches, it retries
		/// once with English. If English is also absent, the current selection is left as it is;
		/// the inequality check ends the recursion.
		/// </summary>
		private void SelectLanguage(string language) {
			ListItem item = cbxLang.Items.Cast<ListItem>().FirstOrDefault(it => string.Equals(language, it.ToString(), StringComparison.InvariantCultureIgnoreCase));
			if (!object.ReferenceEquals(item, null)) {
				cbxLang.SelectedItem = item;
			} else {
				if (language != DefaultLanguage) {
					SelectLanguage(DefaultLanguage);
				}
			}
		}
		
		/// <summary>
		/// A null argument leaves the list untouched. Entries with fewer than two '|' fields are
		/// dropped, and a repeated id makes SortedList.Add throw.
		/// </summary>
		private void SetLanguages(string[] languages) {
			if (!object.ReferenceEquals(null, languages)) {				
				lvLanguages.Items.Clear();
				string[] globalText = ReadGlobalLang();
				CultureInfo[] Culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
				cbxLang.Items.Clear();
				
				foreach (CultureInfo ci in Culture) {
					cbxLang.Items.Add(new ListItem(ci.ToString(), ci.EnglishName, null));
				}
				SetGlobalLanguages();
				
				var sorted = new System.Collections.Generic.SortedList<int, string>(languages.Length);
				
				foreach (string lang in languages) {
					string[] astr = lang.Split(new char[] { '|' });
					if (astr.Length >= 2) {
						int n = ConvertString.ToInt32(astr[0]);
						sorted.Add(n, lang);
					}
				}
				foreach (var lang in sorted) {
					string[] astr = lang.Value.Split(new char[] { '|' });
					if (astr.Length >= 2) {
						string text = astr[1];
						// Ids from 0x4000 up show their hex id, e.g. 16385 gives "name (0x4001)".
						if (lang.Key >= 0x4000) {
							text += string.Format(" (0x{0:X04})", lang.Key);
						}
						ListViewItem item = new ListViewItem(text);
						string glob = string.Empty;
						// Negative ids get an empty Global cell. Other ids default to
						// NoGlobalText, take the header name at index field 3, and if that index
						// is out of range fall back to their own name when it matches a header
						// case-insensitively.
						if (lang.Key >= 0) {
							glob = ProjectInfo.NoGlobalText;
							if (astr.Length >= 3 && !object.ReferenceEquals(globalText, null)) {
								int iGlobal = ConvertString.ToInt32(astr[2]);
								if (iGlobal >= 0 && iGlobal < globalText.Length) {
									glob = globalText[iGlobal];
								} else  {
									if (globalText.Any(glob2 => string.Equals(astr[1], glob2, StringComparison.InvariantCultureIgnoreCase))) {
										glob = astr[1];
									}
								}
							}
						}
						// Non-user languages get -1, meaning no checkbox. User languages get 1 if
						// the fourth field is missing or greater than 0, and 0 otherwise.
						item.StateImageIndex = Mapping.IsUserLang(lang.Key) ? ((astr.Length >= 4) ? (ConvertString.ToInt32(astr[3]) > 0 ? 1 : 0) : 1) : -1;
						item.SubItems.Add(glob);
						// Tag is set on the item that Add returns. Other methods cast it back with
						// (int).
						item = lvLanguages.Items.Add(item);
						item.Tag = lang.Key;
					}
				}
			}
		}

		/// <summary>
		/// Index 0 is NoGlobalText and the header names follow, so combo index i means header index
		/// i-1. GetLanguages uses the same offset.
		/// </summary>
		private void SetGlobalLanguages() {
			string[] globalText = ReadGlobalLang();
			if (!object.ReferenceEquals(globalText, null)) {
				cbxGlobal.Items.Clear();
				cbxGlobal.Items.Add(ProjectInfo.NoGlobalText);
				foreach (string glob in globalText) {
					cbxGlobal.Items.Add(glob);
				}
			}
		}

		/// <summary>
		/// Builds "id|name[|global][|enabled]". Non-user ids take their name from the fixed table:
		/// -1 is Application, 0x4000 is Com 1, 0x4001 is Com 2. Any other non-user id gets an empty
		/// name.
		/// </summary>
		private string[] GetLanguages() {
			string[] globalText = ReadGlobalLang();
			var globs = new List<string>();
			if (!object.ReferenceEquals(globalText, null)) {
				globs.Add(ProjectInfo.NoGlobalText);
				globs.AddRange(globalText);
			}
			var list = new List<string>(lvLanguages.Items.Count);
			string sLanguages = "Application,Com 1,Com 2";
			string[] ss = sLanguages.Split(new char[] { ',' });
			var dd = new Dictionary<int, string>(ss.Length) { {-1, ss[0]}, {0x4000, ss[1]}, {0x4001, ss[2]}};
			foreach (ListViewItem item in lvLanguages.Items.Cast<ListViewItem>()) {
				int nLangId = (int)item.Tag;
				string sLang = nLangId.ToString(CultureInfo.InvariantCulture) + '|';
				if (Mapping.IsUserLang(nLangId)) {
					sLang += item.Text;
				} else {
					string str;
					if (dd.TryGetValue(nLangId, out str)) {
						sLang += str;
					}
				}
				if (nLangId >= 0) {
					// Position in globs minus one. With headers [English, German], "German" is at
					// 2 and is written as 1. NoGlobalText becomes -1, and text not found stays -1.
					int iGlobal = globs.IndexOf(item.SubItems[colGlobal.Index].Text);
					if (iGlobal >= 0) {
						iGlobal--;
					}
					sLang += '|' + iGlobal.ToString(CultureInfo.InvariantCulture);
				}
				if (Mapping.IsUserLang(nLangId)) {
					// State image 0 is written as "0" and any other value as "1", which
					// SetLanguages maps back the same way.
					sLang += '|' + ((item.StateImageIndex == 0) ? "0" : "1");
				}
				list.Add(sLang);
			}			
			return list.ToArray();
		}

		/// <summary>
		/// Only user languages can be renamed. The combo is preselected with the current name, and
		/// the result is applied in lvLanguages_SubItemEndEditing.
		/// </summary>
		private void RenameLanguage() {
			if (lvLanguages.SelectedItems.Count == 0) { 
				return; 
			} 
			ListViewItem item = lvLanguages.SelectedItems[0];
			int nLangId = (int)item.Tag;       
			if (Mapping.IsUserLang(nLangId)) {                   
				SelectLanguage(item.SubItems[colName.Index].Text);
				lvLanguages.StartEditing(cbxLang, item, colName.Index);
			} 
		}
		
		#region editor
		private void OpenEditor() {
			GetLanguages();
			IEnumerable<string> files = GlobalFiles();
			foreach (string file in files) {
				string name = System.IO.Path.GetFileName(file);
				// SystemText.csv becomes editable only when EditSystem is set.
				var enableEdit = EditSystem || !string.Equals(name, "SystemText.csv", StringComparison.OrdinalIgnoreCase);
				GlobalTextControl control = new GlobalTextControl() {	
					TabIndex = 0,
					Dock = DockStyle.Fill,
					EnableFilter = true,
					EditMode = enableEdit,
					SelectionMode = true,
					FontFolder = FontDirectory,
					TextFiles = new string[] { file }
				};
				control.LoadControl();
				control.ControlModified += uc_ControlModified;
				control.ControlConfirm += uc_ControlConfirm;
				control.LanguageChanged += uc_LanguageChanged;
				// The file name without its extension becomes the document key, e.g.
				// "ProjectText".
				string sharedKey = System.IO.Path.GetFileNameWithoutExtension(file);
				// Tabs cannot be closed or docked to an edge; they can only be tabbed or floated.
				TabbedDocument document = new TabbedDocument(sandDockManager, control, sharedKey) {
					AllowClose = false,
					ShowOptions = true,
					DockingRules = {
						AllowDockTop = false,
						AllowDockBottom = false,
						AllowDockLeft = false,
						AllowDockRight = false,
						AllowFloat = true,	
						AllowTab = true
					},
					FloatingSize = new Size(1100, 800)
				};
				document.Open();
			}
		}

		/// <summary>
		/// Also closes editors that were floated out, because GetTabbedDocuments includes them.
		/// </summary>
		private void CloseEditor() {
			IEnumerable<DockControl> textDocuments = GetTabbedDocuments();
			foreach (DockControl tabDoc in textDocuments) {
				tabDoc.Close();
			}
		}

		/// <summary>
		/// The array snapshot lets both loops walk the same set. Only modified editors are saved,
		/// but the modified marker is cleared on every tab.
		/// </summary>
		private void SaveEditor() {
			DockControl[] documents = GetTabbedDocuments().ToArray();
			IEnumerable<GlobalTextControl> modifiedControls = from t in documents from uc in t.Controls.OfType<GlobalTextControl>()
			                                                  where uc.Modified select uc;
			foreach (GlobalTextControl uc in modifiedControls)
            {
                uc.Save(null);
			}
			foreach (DockControl tabDoc in documents) {
				RainbowComponents.Functions.ModifiedText(tabDoc, false);
			}
		}

		/// <summary>
		/// Adds floating TabbedDocuments to the docked ones so that floated editors are still saved
		/// and closed.
		/// </summary>
		private IEnumerable<DockControl> GetTabbedDocuments() {
			var documents = new List<DockControl>();
			documents.AddRange(sandDockManager.GetDockControls(DockSituation.Document));
			documents.AddRange(sandDockManager.GetDockControls(DockSituation.Floating).OfType<TabbedDocument>());
			return documents.ToArray();
		}

		/// <summary>
		/// Marks the owning tab as modified, then sets Modified, which raises ControlModified for
		/// this control.
		/// </summary>
		private void uc_ControlModified(object sender, ModifiedEventArgs e) {
			GlobalTextControl control = sender as GlobalTextControl;
			if (!object.ReferenceEquals(control, null)) {
				TabbedDocument document = control.Parent as TabbedDocument;
				if (!object.ReferenceEquals(document, null)) {
					RainbowComponents.Functions.ModifiedText(document, true);
				}
			}
			Modified = true;
		}

		/// <summary>
		/// A confirmed editor is saved at once, its tab marker is cleared, and ControlConfirm is
		/// raised.
		/// </summary>
		private void uc_ControlConfirm(object sender, EventArgs e) {
			GlobalTextControl control = sender as GlobalTextControl;
			if (object.ReferenceEquals(control, null)) {
				return;
			}
			control.Save(null);
			TabbedDocument document = control.Parent as TabbedDocument;
			if (!object.ReferenceEquals(document, null)) {
				RainbowComponents.Functions.ModifiedText(document, false);
			}
			OnControlConfirm();
		}

		/// <summary>
		/// Saves first so the header on disk holds the change, then SetGlobalLanguages reads it
		/// back into cbxGlobal.
		/// </summary>
		private void uc_LanguageChanged(object sender, ChangeValueEventArgs e) {
			GlobalTextControl control = sender as GlobalTextControl;
			if (!object.ReferenceEquals(control, null)) {
				control.Save(null);
				TabbedDocument document = control.Parent as TabbedDocument;
				if (!object.ReferenceEquals(document, null)) {
					RainbowComponents.Functions.ModifiedText(document, false);
				}
				SetGlobalLanguages();
				OnControlConfirm();
			}
		}
		#endregion

		#region toolstrip functions
		/// <summary>
		/// Needs at least three rows. The row at Count-3 is taken as the last user language, and
		/// the new row gets its id plus one and is inserted before the final two rows. For example,
		/// ids [0,1,2,0x4000,0x4001] give a new id 3 at index 3. Ignored while an edit is open.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e) {
			if (!lvLanguages.IsEditing()) {
				ListViewItem item = lvLanguages.Items[lvLanguages.Items.Count - 3];
				int nLangId = (int)item.Tag + 1;
				item = new ListViewItem(DefaultLanguage) {
					Tag = nLangId, 
					StateImageIndex = 1
				};
				item.SubItems.Add(nLangId.ToString(CultureInfo.InvariantCulture));
				item.SubItems.Add(ProjectInfo.NoGlobalText);
				SelectLanguage(DefaultLanguage);
				lvLanguages.Items.Insert(lvLanguages.Items.Count - 2, item);
				lvLanguages.StartEditing(cbxLang, item, colName.Index);
				Modified = true;
			}
		}

		/// <summary>
		/// Ignored while an in-place edit is open or nothing is selected.
		/// </summary>
		private void btnRename_Click(object sender, EventArgs e) {
			if (lvLanguages.IsEditing() || lvLanguages.SelectedItems.Count == 0) { 
				return;
			} 
			lvLanguages.Focus();
			RenameLanguage();
		}

		/// <summary>
		/// After removal the previous row is selected, or row 0 if the first row was deleted. For
		/// example, deleting index 5 selects 4.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e) {
			if (lvLanguages.IsEditing() || lvLanguages.SelectedItems.Count == 0) { 
				return; 
			} 
			ListViewItem item = lvLanguages.SelectedItems[0];
			string name = item.SubItems[colName.Index].Text;
			int sel = item.Index;
			if (CanDeleteLanguageItem(sel)) {
				// The No button is the default.
				DialogResult result = MessageBox.Show(string.Format(Strings.QueryDeleteLanguage, name, Environment.NewLine),
					Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes) {
					lvLanguages.Items.RemoveAt(sel);
					if (lvLanguages.Items.Count > 0) {
						sel--;
						if (sel < 0 || sel >= lvLanguages.Items.Count) {
							sel = 0;
						}
						lvLanguages.Items[sel].Selected = true; 
					}
					Modified = true;
				}
			} else {
				// A row that cannot be deleted is only logged, with no message box.
				_log.WriteLog(string.Format(Errors.ErrLangNotDeleted, name), LogLevel.Warn);
			}
		}
		#endregion

		#region lv events
		private void lvLanguages_SubItemBeginEditing(object sender, ListViewEx.SubItemEventArgs e) { }

		/// <summary>
		/// Old text is compared with the untrimmed DisplayText, ignoring case. A case-only or
		/// unchanged edit leaves e.Cancel as it came in, and text that is empty after trimming
		/// cancels the edit.
		/// </summary>
		private void lvLanguages_SubItemEndEditing(object sender, ListViewEx.SubItemEndEditingEventArgs e) {
			string oldText = e.Item.SubItems[e.SubItem].Text;
			string newText = e.DisplayText.Trim();
			if (!string.Equals(oldText, e.DisplayText, StringComparison.InvariantCultureIgnoreCase)) {
				if (!string.IsNullOrEmpty(newText)) {
					e.Item.SubItems[e.SubItem].Text = newText;
					e.Cancel = false;
				} else {
					e.Cancel = true;
				}
			}
			if (!e.Cancel && e.SubItem == colName.Index) {
				int nLangId = (int)e.Item.Tag;
				if (Mapping.IsUserLang(nLangId)) {
					// After a user language is renamed, its Global cell becomes the header with
					// the same exact name if cbxGlobal has one past index 0, and NoGlobalText
					// otherwise.
					int iPos = cbxGlobal.Items.IndexOf(newText);
					e.Item.SubItems[colGlobal.Index].Text = cbxGlobal.Items[(iPos > 0) ? iPos : 0].ToString();
				}
			}
			if (!e.Cancel) {
				Modified = true;
			}
		}

		/// <summary>
		/// Ignored while editing. Any press selects the row under the cursor. A single left click
		/// on a checkbox toggles between 0 and 1. A double click on the name renames the language,
		/// and on the Global cell it opens cbxGlobal for ids of 0 and up after refreshing the list
		/// from disk.
		/// </summary>
		private void lvLanguages_MouseDown(object sender, MouseEventArgs e) {
			if (!lvLanguages.IsEditing()) {
				ListViewItem item;
				int subit = lvLanguages.GetSubItemAt(e.X, e.Y, out item);
				if (!object.ReferenceEquals(null, item)) {
					item.Selected = true;
					if (e.Clicks == 1 && e.Button == MouseButtons.Left) {
						ListViewHitTestInfo hit = lvLanguages.HitTest(e.X, e.Y);
						if (hit.Location == ListViewHitTestLocations.StateImage && item.StateImageIndex >= 0) {
							item.StateImageIndex = (item.StateImageIndex > 0) ? 0 : 1;
							Modified = true;
						}
					}
					if (2 == e.Clicks) {
						if (subit == colName.Index) {
							RenameLanguage();
							return;
						} 
						if (subit == colGlobal.Index) {
							int nLangId = (int)item.Tag;
							if (nLangId >= 0) {
								SetGlobalLanguages();
								lvLanguages.StartEditing(cbxGlobal, item, subit);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Space toggles the selected row's checkbox, the same way a click does, and rows without
		/// one are left alone.
		/// </summary>
		private void lvLanguages_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == ' ' && !lvLanguages.IsEditing() && lvLanguages.SelectedItems.Count > 0) {
				ListViewItem item = lvLanguages.SelectedItems[0];
				if (item.StateImageIndex >= 0) {
					item.StateImageIndex = (item.StateImageIndex > 0) ? 0 : 1;
					Modified = true;
				}
			}
		}

		private void lvLanguages_SelectedIndexChanged(object sender, EventArgs e) { }
		#endregion

		#region misc functions
		/// <summary>
		/// Only the row at Count-3 qualifies, and only if the selected row is a user language.
		/// Languages are therefore removed from the end, matching btnNew_Click, which appends after
		/// that row.
		/// </summary>
		private bool CanDeleteLanguageItem(int sel) {
			if (lvLanguages.SelectedItems.Count == 0) { 
				return false;
			}
			ListViewItem item = lvLanguages.SelectedItems[0];
			int nLangId = (int)item.Tag;          
			int max = lvLanguages.Items.Count - 3;
			return (sel == max && Mapping.IsUserLang(nLangId));
		}
		#endregion

		#region context menus
		/// <summary>
		/// New is always shown. Delete is shown when a row is selected but is enabled only if that
		/// row can be deleted. Rename and its separator appear only for user languages.
		/// </summary>
		private void ctxMenu_Opening(object sender, CancelEventArgs e) {
			bool visible = (lvLanguages.SelectedItems.Count > 0);
			btnDelete.Visible = visible;
			sep2.Visible = visible;
			if (visible) {
				ListViewItem item = lvLanguages.SelectedItems[0];
				btnDelete.Enabled = CanDeleteLanguageItem(item.Index);
				sep1.Visible = btnRename.Visible = Mapping.IsUserLang((int)item.Tag);
			} else {
				sep1.Visible = btnRename.Visible = false;
			}
		}

		/// <summary>
		/// Works on _dock, the last activated dock control. Dock is shown only when it is floating,
		/// Float and Auto Hide only when it is docked, and the Auto Hide check mirrors Collapsed.
		/// </summary>
		private void ctxWindow_Opening(object sender, CancelEventArgs e) {
			var dockControl = _dock.DockSituation == DockSituation.Docked;
			btnDock.Visible = _dock.DockSituation == DockSituation.Floating;
			btnFloat.Visible = dockControl;
			btnAutoHide.Visible = dockControl;
			btnAutoHide.Checked = _dock.Collapsed;
		}

		private void btnFloat_Click(object sender, EventArgs e) {
			if (!object.ReferenceEquals(null, _dock) && _dock.DockSituation == DockSituation.Docked) {
				// A collapsed window is expanded before it is floated.
				_dock.Collapsed = false;
				_dock.OpenFloating();
			}
		}

		private void btnDock_Click(object sender, EventArgs e) {
			if (!object.ReferenceEquals(null, _dock) && _dock.DockSituation == DockSituation.Floating) {
				_dock.OpenDocked(WindowOpenMethod.OnScreenActivate);
			}
		}

		private void btnAutoHide_Click(object sender, EventArgs e) {
			if (!object.ReferenceEquals(null, _dock)) {
				_dock.Collapsed = !_dock.Collapsed;
			}
		}

		/// <summary>
		/// Tabbed documents get ctxDocMenu and other dock controls get ctxWindow.
		/// </summary>
		private void sandDockManager_ShowControlContextMenu(object sender, ShowControlContextMenuEventArgs e) {
			DockControl control = e.DockControl;
			if (control is TabbedDocument) {
				ctxDocMenu.Show(control, e.Position);
			} else {
				ctxWindow.Show(control, e.Position);
			}
		}

		/// <summary>
		/// Remembers the last activated dock control as the target of the window menu commands.
		/// </summary>
		private void sandDockManager_DockControlActivated(object sender, DockControlEventArgs e) {
			_dock = e.DockControl;
		}

		/// <summary>
		/// Points _dock at the tab the menu was opened on, so Float and Dock act on that tab even
		/// if a different one was activated last.
		/// </summary>
		private void ctxDocMenu_Opening(object sender, CancelEventArgs e) {
			ContextMenuStrip menu = sender as ContextMenuStrip;
			if (menu != null) {
				TabbedDocument document = menu.SourceControl as TabbedDocument;
				if (document != null) {
					_dock = document;
					mnuDockTab.Visible = document.DockSituation == DockSituation.Floating;
					mnuFloatTab.Visible = document.DockSituation == DockSituation.Document;
				}
			}
		}

		private void mnuFloatTab_Click(object sender, EventArgs e) {
			if (!object.ReferenceEquals(null, _dock) && _dock.DockSituation == DockSituation.Document) {
				_dock.OpenFloating();
			}
		}

		private void mnuDockTab_Click(object sender, EventArgs e) {
			if (!object.ReferenceEquals(null, _dock) && _dock.DockSituation == DockSituation.Floating) {
				// Returns a floating document to the centre document area.
				_dock.OpenDocked(ContainerDockLocation.Center, WindowOpenMethod.OnScreenActivate);
			}
		}
		#endregion

		/// <summary>
		/// raises ControlModified event
		/// </summary>
		/// <param name="modified">if true, raises ControlModified event</param>
		/// <returns>value of control's modified property</returns>
		private bool OnControlModified(bool modified) {
			// The handler is copied into a local before the null check. The event is raised only
			// for true, and a handler may clear e.Modified to veto it.
			EventHandler<ModifiedEventArgs> controlModified = ControlModified;
			if (modified && !object.ReferenceEquals(controlModified, null)) {
				ModifiedEventArgs e = new ModifiedEventArgs(true);
				controlModified(this, e);
				modified = e.Modified;
			}
			return modified;
		}

		#region fields
		/// <summary>
		/// An empty value means no OEM text file is used.
		/// </summary>
		private string _pathOem = string.Empty;
		/// <summary>
		/// Null until a dock control is activated or the document menu is opened, so the click
		/// handlers check it first.
		/// </summary>
		private DockControl _dock;
		private bool _modified;
		private readonly LogWriter _log = LogWriter.GetInstance();
		#endregion
		#endregion
		
		#region EventHandler
		/// <summary>
		/// Raised after an editor has been saved on confirm or after a language change.
		/// </summary>
		public event EventHandler ControlConfirm;

		private void OnControlConfirm() {
			EventHandler controlConfirm = ControlConfirm;
			if (!object.ReferenceEquals(controlConfirm, null)) {
				controlConfirm(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
