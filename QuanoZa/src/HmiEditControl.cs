/*
 * Hosts an ActiveX HMI editor on one tab page and a language-table control on a second page. Each
 * page is shown or removed depending on whether the inputs it needs are present. The caller sets
 * the unmanaged object data, directories, global text files and header, then calls Start. Save,
 * UpdateEdit and UpdateLang later act only on pages still in the tab control. Editor events are
 * forwarded as this control's own events, language texts pass between the editor and the language
 * control as tab-separated strings, and changes from either child set the shared Modified flag.
 */
namespace QuanoZa {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using AxRAINBOWHMILib;
    using RainbowComponents;
    using EvveDex;
    using static EvveDex.GlobalText;
    using TD.SandDock.Rendering;

    /// <summary>
    /// HMI control for design and language.
    /// </summary>
    public sealed class HmiEditControl : UserControl, IModifiable {

        #region Constants

        private const string PropertyCategory = "Misc";

        #endregion

        #region Fields

        private IContainer components;
        private TD.SandDock.TabControl tabHMI;
        private TD.SandDock.TabPage tpEdit;
        private TD.SandDock.TabPage tpLang;
        private AxRainbowHMIEditor axEditor;
        private HmiLanguageControl ucLang;
        private HelpProviderEx helpProvider;

        /// <summary>
        /// Holds the value returned by OnControlModified, so a ControlModified handler that sets
        /// Modified back to false keeps this flag false.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Kept so that Start and UpdateLang can reapply the header to ucLang after the language
        /// page is added again; the Header setter stores it even while that page is absent.
        /// </summary>
        private string[] _header;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the control is modified.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// Occurs when the control reports a warning.
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;

        /// <summary>
        /// Occurs when the control create an error.
        /// </summary>
        public event EventHandler<ErrorMessageEventArgs> ControlError;

        /// <summary>
        /// Occurs when the control was created.
        /// </summary>
        public event EventHandler<FileEventArgs> ControlCreate;

        /// <summary>
        /// Occurs when the control was loaded.
        /// </summary>
        public event EventHandler<FileEventArgs> ControlLoaded;

        /// <summary>
        /// Occurs when a page was selected.
        /// </summary>
        public event EventHandler<InformationEventArgs> SelectPage;

        /// <summary>
        /// Occurs when a global text is required.
        /// </summary>
        public event EventHandler<GloblTextKeyEventArgs> GetGobalText;

        /// <summary>
        /// Occurs when a object id to select is determined.
        /// </summary>
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the user interface for the hmi design.
        /// </summary>
        public HmiEditControl() {
            this.Visible = false;
            InitializeComponent();
            axEditor.BringToFront();
            this.Visible = true;
            Text = "HMI-Edit";//Language Resources
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the two tab pages, restores the editor's OcxState from the resources and
        /// subscribes every editor handler below, which are reached only through these
        /// subscriptions; layout stays suspended until the end.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HmiEditControl));
            this.tabHMI = new TD.SandDock.TabControl();
            this.tpEdit = new TD.SandDock.TabPage();
            this.axEditor = new AxRainbowHMIEditor();
            this.tpLang = new TD.SandDock.TabPage();
            this.ucLang = new HmiLanguageControl();
            this.helpProvider = new HelpProviderEx();
            this.tabHMI.SuspendLayout();
            this.tpEdit.SuspendLayout();
            ((ISupportInitialize)(this.axEditor)).BeginInit();
            this.tpLang.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabHMI
            // 
            this.tabHMI.Controls.Add(this.tpEdit);
            this.tabHMI.Controls.Add(this.tpLang);
            this.tabHMI.Dock = DockStyle.Fill;
            this.tabHMI.Location = new Point(0, 0);
            this.tabHMI.Name = "tabHMI";
            this.tabHMI.Renderer = new Office2003Renderer();
            this.tabHMI.Size = new Size(725, 410);
            this.tabHMI.TabIndex = 1;
            // 
            // tpEdit
            // 
            this.tpEdit.Controls.Add(this.axEditor);
            this.tpEdit.Location = new Point(4, 32);
            this.tpEdit.Name = "tpEdit";
            this.tpEdit.Size = new Size(717, 374);
            this.tpEdit.TabIndex = 0;
            this.tpEdit.Text = "Edit";
            // 
            // axEditor
            // 
            this.axEditor.Dock = DockStyle.Fill;
            this.axEditor.Location = new Point(0, 0);
            this.axEditor.Name = "axEditor";
            this.axEditor.OcxState = ((AxHost.State)(resources.GetObject("axEditor.OcxState")));
            this.axEditor.Size = new Size(717, 374);
            this.axEditor.TabIndex = 0;
            this.axEditor.Error += new _DRainbowHMIEditorEvents_ErrorEventHandler(this.axEditor_Error);
            this.axEditor.ReadyStateChange += new _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler(this.axEditor_ReadyStateChange);
            this.axEditor.DoCreate += new EventHandler(this.axEditor_DoCreate);
            this.axEditor.ControlModified += new _DRainbowHMIEditorEvents_ControlModifiedEventHandler(this.axEditor_ControlModified);
            this.axEditor.SelectPage += new _DRainbowHMIEditorEvents_SelectPageEventHandler(this.axEditor_SelectPage);
            this.axEditor.GetLangText += new _DRainbowHMIEditorEvents_GetLangTextEventHandler(this.axEditor_GetLangText);
            this.axEditor.SetLangText += new _DRainbowHMIEditorEvents_SetLangTextEventHandler(this.axEditor_SetLangText);
            this.axEditor.GetGlobalText += new _DRainbowHMIEditorEvents_GetGlobalTextEventHandler(this.axEditor_GetGlobalText);
            this.axEditor.BrowseObjectId += new _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler(this.axEditor_BrowseObjectId);
            // 
            // tpLang
            // 
            this.tpLang.Controls.Add(this.ucLang);
            this.helpProvider.SetHelpKeyword(this.tpLang, "10206");
            this.helpProvider.SetHelpNavigator(this.tpLang, HelpNavigator.TopicId);
            this.tpLang.Location = new Point(4, 32);
            this.tpLang.Name = "tpLang";
            this.helpProvider.SetShowHelp(this.tpLang, true);
            this.tpLang.Size = new Size(717, 374);
            this.tpLang.TabIndex = 1;
            this.tpLang.Text = "Language";
            // 
            // ucLang
            // 
            this.ucLang.Dock = DockStyle.Fill;
            this.ucLang.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ucLang.Location = new Point(0, 0);
            this.ucLang.Modified = false;
            this.ucLang.Name = "ucLang";
            this.ucLang.Size = new Size(717, 374);
            this.ucLang.TabIndex = 0;
            this.ucLang.ControlModified += new EventHandler<ModifiedEventArgs>(this.ucLang_ControlModified);
            // 
            // HmiEditControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabHMI);
            this.helpProvider.SetHelpKeyword(this, "10205");
            this.helpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
            this.Name = "HmiEditControl";
            this.helpProvider.SetShowHelp(this, true);
            this.Size = new Size(725, 410);
            this.tabHMI.ResumeLayout(false);
            this.tpEdit.ResumeLayout(false);
            ((ISupportInitialize)(this.axEditor)).EndInit();
            this.tpLang.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Releases the unmanaged resources used and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            // InitializeComponent never assigns components, so the null check is needed; the
            // editor is disposed explicitly because it is not held in components.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
                axEditor.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control was modified.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public bool Modified {
            get { return _modified; }
            // Setting true raises ControlModified and stores whatever Modified value the handlers
            // leave; setting false stores false without raising the event.
            set { _modified = OnControlModified(value); }
        }

        /// <summary>
        /// Gets or sets the path to the help file.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string HelpNamespace {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }

        /// <summary>
        /// Sets the header.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string[] Header {
            // The value is always stored, but it is pushed into ucLang and the file reloaded only
            // when the language page is present; otherwise Start applies it later, once the
            // language file exists.
            set {
                _header = value;
                if (LanguageAvail) {
                    ucLang.Languages = value;
                    ucLang.UpdateHeader();
                    ucLang.LoadFile();
                }
            }
        }

        /// <summary>
        /// All three unmanaged objects must be non-null for Start and UpdateEdit to show the editor
        /// page; they are handed to the editor before Build.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public object ObjectTypeInformationUnmanaged { private get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public object ObjectTypeDescriptionUnmanaged { private get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public object ObjectInstanceDataDefaultUnmanaged { private get; set; }

        [Category(PropertyCategory), Browsable(false)]
        public string[] LanguageObjectFiles {
            // Null clears the editor's list with an empty string; otherwise the names are combined
            // with CacheDirectory as it is at that moment, so a later change to CacheDirectory
            // does not update the editor.
            set { axEditor.LangObjFile = ReferenceEquals(value, null) ? String.Empty : PathEx.BuildFilesWithFolder(CacheDirectory, value); }
        }

        [Category(PropertyCategory), Browsable(false)]
        public string[] LanguageMemberFiles {
            set { axEditor.LangMemFile = ReferenceEquals(value, null) ? String.Empty : PathEx.BuildFilesWithFolder(CacheDirectory, value); }
        }

        /// <summary>
        /// Read only by the two language file setters, at the time they are assigned.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string CacheDirectory { private get; set; }

        /// <summary>
        /// Start combines this with "Mapping" for the font folder when the language file exists;
        /// Path.Combine throws on null, so it must be set before such a Start.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string OemDirectory { private get; set; }

        /// <summary>
        /// Start joins these with commas, and String.Join throws on a null array, so this must be
        /// set before Start.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string[] GlobalTextFiles { private get; set; }

        /// <summary>
        /// Starts the user control.
        /// </summary>
        /// <param name="db">Name of the *.fwo file.</param>
        /// <param name="target">Name of the *.tfv file.</param>
        /// <param name="page">Name of the *.hmi file.</param>
        /// <param name="lang">Name of the languague file.</param>
        /// <param name="allowGen">Allow code generation.</param>
        public void Start(string db, string target, string page, string lang, bool allowGen) {
            axEditor.Text = Text;
            axEditor.Database = db;
            axEditor.TargetDatabases = target;
            axEditor.PageDatabases = page;
            // The list gets a "!" prefix when the language file does not exist: with files
            // {"a.txt","b.txt"} the editor receives "!a.txt,b.txt" if lang is missing and
            // "a.txt,b.txt" if it exists.
            string gfs = (File.Exists(lang) ? String.Empty : "!");
            gfs += String.Join(','.ToString(), GlobalTextFiles);
            axEditor.GlobalTextFile = gfs;
            // Is -1 when an earlier Start removed the edit page.
            int i = tabHMI.TabPages.IndexOf(tpEdit);
            if (!ReferenceEquals(ObjectTypeInformationUnmanaged, null) &&
                !ReferenceEquals(ObjectTypeDescriptionUnmanaged, null) &&
                !ReferenceEquals(ObjectInstanceDataDefaultUnmanaged, null)) {
                axEditor.Visible = true;
                // The edit page is re-added at the front and selected only when it was missing, so
                // repeated Start calls do not add it twice.
                if (i < 0) {
                    tabHMI.TabPages.Add(tpEdit);
                    tabHMI.TabPages.SetChildIndex(tpEdit, 0);
                    tabHMI.SelectedPage = tpEdit;
                }
                // The object data is assigned before Build, and AllowGenerate is set after it.
                axEditor.ObjTypeInfo = ObjectTypeInformationUnmanaged;
                axEditor.ObjTypeDesc = ObjectTypeDescriptionUnmanaged;
                axEditor.ObjInstData = ObjectInstanceDataDefaultUnmanaged;
                axEditor.Build();
                axEditor.AllowGenerate = allowGen;
            } else {
                // Without the object data the editor page is removed, so EditorAvail turns false
                // and Save skips the editor afterwards.
                axEditor.Visible = false;
                if (i >= 0) {
                    tabHMI.TabPages.RemoveAt(i);
                }
                MessageBox.Show(String.Format("HMI editor cannot be opened!{0}Please connect.", Environment.NewLine),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);//Language Resources
            }
            // The language page is present exactly when the language file exists; the header goes
            // in before UpdateHeader, and LangFile and FontFolder before LoadFile.
            i = tabHMI.TabPages.IndexOf(tpLang);
            if (File.Exists(lang)) {
                if (i < 0) {
                    tabHMI.TabPages.Add(tpLang);
                }
                ucLang.Languages = _header;
                ucLang.UpdateHeader();
                ucLang.LangFile = lang;
                ucLang.FontFolder = Path.Combine(OemDirectory, "Mapping");
                ucLang.LoadFile();
            } else {
                if (i >= 0) {
                    tabHMI.TabPages.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Stops the HMI control.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public void Stop() {
            // Only the language control is stopped; the editor is left running.
            ucLang.Stop();
        }

        /// <summary>
        /// Saves the control data.
        /// </summary>
        public void Save() {
            // Each child is saved only when its page is still in the tab control.
            if (EditorAvail) {
                axEditor.Save();
            }
            if (LanguageAvail) {
                ucLang.Save();
            }
        }

        /// <summary>
        /// Updates the editor.
        /// </summary>
        public void UpdateEdit() {
            // Repeats the editor branch of Start, but leaves AllowGenerate unchanged, and when the
            // data is missing it neither removes the page nor shows a message.
            int i = tabHMI.TabPages.IndexOf(tpEdit);
            if (!ReferenceEquals(ObjectTypeInformationUnmanaged, null) &&
                !ReferenceEquals(ObjectTypeDescriptionUnmanaged, null) &&
                !ReferenceEquals(ObjectInstanceDataDefaultUnmanaged, null)) {
                axEditor.Visible = true;
                if (i < 0) {
                    tabHMI.TabPages.Add(tpEdit);
                    tabHMI.TabPages.SetChildIndex(tpEdit, 0);
                    tabHMI.SelectedPage = tpEdit;
                }
                axEditor.ObjTypeInfo = ObjectTypeInformationUnmanaged;
                axEditor.ObjTypeDesc = ObjectTypeDescriptionUnmanaged;
                axEditor.ObjInstData = ObjectInstanceDataDefaultUnmanaged;
                axEditor.Build();
            }
        }

        /// <summary>
        /// Updates the language user control.
        /// </summary>
        public void UpdateLang() {
            // Reapplies the stored header and reloads the language file; nothing happens while the
            // language page is absent.
            if (LanguageAvail) {
                ucLang.Languages = _header;
                ucLang.UpdateHeader();
                ucLang.LoadFile();
            }
        }

        /// <summary>
        /// Passes straight through to the editor's CurrentPage.
        /// </summary>
        public int Page {
            get { return axEditor.CurrentPage; }
            set { axEditor.CurrentPage = value; }
        }

        /// <summary>
        /// Page membership in the tab control serves as the availability flag for Save, Header and
        /// the language text handlers.
        /// </summary>
        private bool EditorAvail {
            get { return tabHMI.TabPages.IndexOf(tpEdit) >= 0; }
        }

        private bool LanguageAvail {
            get { return tabHMI.TabPages.IndexOf(tpLang) >= 0; }
        }

        private void axEditor_DoCreate(object sender, EventArgs e) {
            AxRainbowHMIEditor editor = sender as AxRainbowHMIEditor;
            if (!ReferenceEquals(editor, null)) {
                    // The editor's Database is forwarded as the file name; the result of
                    // OnControlCreate is not used.
                    OnControlCreate(editor.Database);
            }
        }

        private void axEditor_Error(object sender, _DRainbowHMIEditorEvents_ErrorEvent e) {
            // A negative scode raises ControlError, and any other value raises ControlWarning; for
            // example -1 is an error and 0 a warning. The editor's own display is cancelled
            // whenever a handler was subscribed.
            if (e.scode < 0) {
                if (OnControlError(e.description)) {
                    e.cancelDisplay = true;
                }
            } else {
                if (OnControlWarning(e.description)) {
                    e.cancelDisplay = true;
                }
            }
        }

        private void axEditor_ReadyStateChange(object sender, _DRainbowHMIEditorEvents_ReadyStateChangeEvent e) {
            AxRainbowHMIEditor editor = sender as AxRainbowHMIEditor;
            if (!ReferenceEquals(editor, null)) {
                // Every ready-state change raises ControlLoaded, whatever the new state is.
                OnControlLoaded(editor.Database);
            }
        }

        private void axEditor_ControlModified(object sender, _DRainbowHMIEditorEvents_ControlModifiedEvent e) {
            AxRainbowHMIEditor editor = sender as AxRainbowHMIEditor;
            // A change counts only when the editor reports modified and its ReadyState is above
            // zero; a report of unmodified never clears the flag.
            if (!ReferenceEquals(editor, null) && e.modified && editor.ReadyState > 0) {
                Modified = true;
            }
        }

        private void axEditor_SelectPage(object sender, _DRainbowHMIEditorEvents_SelectPageEvent e) {
            OnSelectPage(e.page, e.database);
        }

        private void OnSelectPage(int page, string file) {
            EventHandler<InformationEventArgs> sp = SelectPage;
            if (!ReferenceEquals(sp, null)) {
                InformationEventArgs pn = new InformationEventArgs(page, file, null);
                sp(this, pn);
            }
        }

        private void axEditor_GetLangText(object sender, _DRainbowHMIEditorEvents_GetLangTextEvent e) {
            // For the ids "+" and "-" the request returns with e.text left unchanged.
            if (e.langId == "+") {
                return;
            } else if (e.langId == "-") {
                return;
            }
            if (LanguageAvail) {
                // The first element of the row is the id, as SetLangText shows, so it is dropped:
                // {"T1","Hello","Hallo"} becomes "Hello\tHallo". With no row, or no language page,
                // e.text stays unchanged.
                string[] texts = ucLang.GetContent(e.langId);
                if (!ReferenceEquals(texts, null)) {
                    var res = new System.Collections.Generic.List<string>(texts);
                    res.RemoveAt(0);
                    e.text = String.Join('\t'.ToString(CultureInfo.InvariantCulture), res.ToArray());
                }
            }
        }

        private void axEditor_SetLangText(object sender, _DRainbowHMIEditorEvents_SetLangTextEvent e) {
            if (e.langId == "+") {
                return;
            } else if (e.langId == "-") {
                return;
            }
            if (LanguageAvail) {
                // This mirrors GetLangText: id " T1 " with text "Hello\tHallo" becomes
                // SetContent("T1", {"T1","Hello","Hallo"}).
                string id = e.langId.Trim();
                var src = e.text.Split('\t');
                var res = new System.Collections.Generic.List<string>(src);
                res.Insert(0, id);
                ucLang.SetContent(id, res.ToArray());
            }
        }

        private void axEditor_GetGlobalText(object sender, _DRainbowHMIEditorEvents_GetGlobalTextEvent e) {
            // The key is replaced by the handlers' result, and stays as given when nobody
            // subscribed.
            e.key = OnGetGlobalText(e.key);
        }

        private void axEditor_BrowseObjectId(object sender, _DRainbowHMIEditorEvents_BrowseObjectIdEvent e) {
            // ObjectIdSelect is raised only for ids that ObjectId.IsValid accepts.
            ObjectId objectId = new ObjectId(e.objectId, -1);
            if (ObjectId.IsValid(objectId)) {
                OnObjectIdSelect(objectId);
            }
        }

        private void ucLang_ControlModified(object sender, ModifiedEventArgs e) {
            // Only a true report sets Modified; a false report leaves the flag as it is.
            if (e.Modified) {
                Modified = true;
            }
        }

        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);
            // The enabled state is copied to both children, so disabling this control also
            // disables the editor and the language table.
            axEditor.Enabled = Enabled;
            ucLang.Enabled = Enabled;
        }

        private void OnObjectIdSelect(ObjectId objectId) {
            EventHandler<ObjectId.ObjectEventArgs> h = ObjectIdSelect;
            if (!ReferenceEquals(h, null)) {
                ObjectId.ObjectEventArgs info = new ObjectId.ObjectEventArgs(objectId);
                h(this, info);
            }
        }

        /// <summary>
        /// Returns true when nobody subscribed; otherwise returns the handlers' Result, which
        /// starts as true. OnControlLoaded works the same way.
        /// </summary>
        private bool OnControlCreate(string file) {
            EventHandler<FileEventArgs> h = ControlCreate;
            if (ReferenceEquals(h, null)) {
                return true;
            }
            FileEventArgs info = new FileEventArgs(file, true);
            h(this, info);
            return info.Result;
        }

        private bool OnControlLoaded(string file) {
            EventHandler<FileEventArgs> h = ControlLoaded;
            if (ReferenceEquals(h, null)) {
                return true;
            }
            FileEventArgs info = new FileEventArgs(file, true);
            h(this, info);
            return info.Result;
        }

        /// <summary>
        /// Returns true whenever a handler was invoked, whatever it did; axEditor_Error uses this
        /// to cancel the editor's own display. OnControlError works the same way.
        /// </summary>
        private bool OnControlWarning(string message) {
            bool result = false;
            EventHandler<ErrorMessageEventArgs> h = ControlWarning;
            if (!ReferenceEquals(h, null)) {
                ErrorMessageEventArgs info = new ErrorMessageEventArgs(message);
                h(this, info);
                result = true;
            }
            return result;
        }

        private bool OnControlError(string message) {
            bool result = false;
            EventHandler<ErrorMessageEventArgs> h = ControlError;
            if (!ReferenceEquals(h, null)) {
                ErrorMessageEventArgs info = new ErrorMessageEventArgs(message);
                h(this, info);
                result = true;
            }
            return result;
        }

        private string OnGetGlobalText(string key) {
            EventHandler<GloblTextKeyEventArgs> h = GetGobalText;
            if (!ReferenceEquals(h, null)) {
                GloblTextKeyEventArgs gt = new GloblTextKeyEventArgs(key);
                h(this, gt);
                key = gt.Key;
            }
            return key;
        }

        /// <summary>
        /// Only true raises the event; the returned value lets a handler turn true into false
        /// before the Modified setter stores it.
        /// </summary>
        private bool OnControlModified(bool modified) {
            EventHandler<ModifiedEventArgs> h = ControlModified;
            if (modified && !ReferenceEquals(h, null)) {
                ModifiedEventArgs info = new ModifiedEventArgs(true);
                h(this, info);
                modified = info.Modified;
            }
            return modified;
        }

        public override bool PreProcessMessage(ref Message msg) {
            // The editor gets the first chance at each message, and the base class sees it only
            // when the editor did not handle it.
            if (axEditor.PreProcessMessage(ref msg)) {
                return true;
            }
            return base.PreProcessMessage(ref msg);
        }

        #endregion
    }
}
