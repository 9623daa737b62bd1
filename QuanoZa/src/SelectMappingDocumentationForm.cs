/*
 * A dialog that lets the user pick a virtual member, a language, a text language, a unit system
 * and a COM channel mapper entry. Callers fill the lists through the write-only properties
 * ProjectDirectory, Languages and ComVariableAssignments, and read the choices back through
 * getters. Those getters return the selected item's id, name, index or data string, or -1 or an
 * empty string when nothing is selected. The selection setters only look among entries that are
 * already loaded, so the lists should be filled before they are called.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using EvveDex;


namespace QuanoZa
{
    public partial class SelectMappingDocumentationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Folder holding the project's VirtObj.xml; it stays empty until ProjectDirectory gets a
        /// non-empty value.
        /// </summary>
        string _inputDir = string.Empty;
        const string PropertyCategory = "Misc";

        public SelectMappingDocumentationForm()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string ProjectDirectory
        {
            set
            {
                // A null or empty path is ignored and the member list keeps its entries; each
                // non-empty assignment clears and reloads the list.
                if (!string.IsNullOrEmpty(value))
                {
                    _inputDir = Path.Combine(value, "Input");
                    LoadVirtual();
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] Languages
        {
            set { SetLanguages(value); }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int Member
        {
            get
            {
                ListItem li = cbxMember.SelectedItem as ListItem ;
                // Returns -1 when nothing is selected, for example when VirtObj.xml yielded no
                // documented members.
                return (!object.ReferenceEquals(li, null)) ? (int)li.Id : -1;
            }
            set
            {
                // Selection is done with a fresh ListItem that carries only the id, so an existing
                // entry is found only through ListItem's own equality.
                cbxMember.SelectedItem = new ListItem(value);
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public string MemberDescription
        {
            get
            {
                var li = cbxMember.SelectedItem as ListItem;
                return (!object.ReferenceEquals(li, null)) ? li.Name : string.Empty;
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public int Language
        {
            get
            {
                ListItem li = cbxLanguage.SelectedItem as ListItem;
                return (!object.ReferenceEquals(li, null)) ? (int)li.Id : -1;
            }
            set
            {
                cbxLanguage.SelectedItem = new ListItem(value);
                // If no entry matches the requested id, the first entry is selected, so a language
                // stays selected whenever the list is non-empty.
                if (cbxLanguage.SelectedIndex < 0 && cbxLanguage.Items.Count > 0) { cbxLanguage.SelectedIndex = 0; }
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int TextLanguage
        {
            get
            {
                ListItem li = cbxTextLanguage.SelectedItem as ListItem;
                return (!object.ReferenceEquals(li, null)) ? (int)li.Id : -1;
            }
            set
            {
                cbxTextLanguage.SelectedItem = new ListItem(value);
                // Same fallback as Language: an unmatched id selects the first text language.
                if (cbxTextLanguage.SelectedIndex < 0 && cbxTextLanguage.Items.Count > 0) { cbxTextLanguage.SelectedIndex = 0; }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string LanguageDescription
        {
            get
            {
                var li = cbxLanguage.SelectedItem as ListItem;
                return (!object.ReferenceEquals(li, null)) ? li.Name : string.Empty;
            }
        }

        [Browsable(false)]
        [Category(PropertyCategory)]
        public int UnitSystem
        {
            get
            {
                // Raw index into the four designer items (none, enable, metric, imperial), so 2
                // means metric and -1 means no selection.
                return cbxUnitSupport.SelectedIndex;
            }
            set
            {
                // Out-of-range values such as -1 or 4 are ignored and the previous selection is
                // kept.
                if (value >= 0 && value < cbxUnitSupport.Items.Count)
                {
                    cbxUnitSupport.SelectedIndex = value;
                }
            }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] ComVariableAssignments
        {
            set { SetComVariableAssignments(value); }
        }

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string ComVariableAssignment
        {
            get { return GetComVariableAssignment(); }
            set { SetComVariableAssignment(value); }
        }


        void LoadVirtual()
        {
            this.cbxMember.Items.Clear();
            string virtObjFile = Path.Combine(_inputDir, "VirtObj.xml") ;
            // The project's own copy in the Input folder wins, and the template copy is the
            // fallback. If the template is missing as well, XmlDocument.Load throws.
            string tmpVirtObjFile = Path.Combine(ProjectInfo.TemplateDirectory, "VirtObj.xml");

            XmlDocument virtObj = new XmlDocument();
            virtObj.Load(File.Exists(virtObjFile) ? virtObjFile : tmpVirtObjFile);

            XmlElement docE = virtObj.DocumentElement;
            if (docE != null)
            {
                // GetElementsByTagName searches descendants at any depth, and only the first
                // memlist found is read.
                XmlNodeList list = docE.GetElementsByTagName("memlist");
                if (list.Count > 0)
                {
                    XmlElement memList = list[0] as XmlElement;
                    if (!object.ReferenceEquals(memList, null))
                    {
                        XmlNodeList nodes = memList.GetElementsByTagName("member");
                        foreach (XmlNode node in nodes.Cast<XmlNode>())
                        {
                            if (!object.ReferenceEquals(node.Attributes, null))
                            {
                                // Every member element must carry id and name attributes; only doc
                                // may be absent, and such a member is skipped.
                                string idStr = node.Attributes["id"].Value;
                                string name = node.Attributes["name"].Value;
                                XmlAttribute docA = node.Attributes["doc"];
                                if (!string.IsNullOrEmpty(idStr) &&
                                    !string.IsNullOrEmpty(name) &&
                                    !object.ReferenceEquals(docA, null))
                                {
                                    string docAV = docA.Value;
                                    // A member is listed only when its doc value converts to a
                                    // non-zero number, so doc="1" is shown and doc="0" is left
                                    // out.
                                    bool doc = EvveDex.ConvertString.ToInt32(docAV) != 0;
                                    if (doc)
                                    {
                                        int id = EvveDex.ConvertString.ToInt32(idStr);

                                        ListItem li = new ListItem(id, name, null);
                                        this.cbxMember.Items.Add(li);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Preselects the first member so Member returns a real id right after loading.
            if (this.cbxMember.Items.Count > 0) { this.cbxMember.SelectedIndex = 0; }
        }


        void SetLanguages(string[] languages)
        {
            if (!object.ReferenceEquals(null, languages))
            {
                this.cbxLanguage.Items.Clear();
                this.cbxTextLanguage.Items.Clear();

                // Mapping turns the raw language strings into items, and only those flagged Used
                // appear in the lists.
                Mapping m = new Mapping();
                m.SetLanguages(languages);

                int langOffset = 0;
                foreach (var v in m.Items.Where(it => { return it.Used; }))
                {
                    // User languages get sequential ids in order of appearance, while the others
                    // keep their Mapping id. For example, used items built-in 5, user, user get
                    // the ids 5, 0, 1.
                    int id = (Mapping.IsUserLang(v.Id) ? langOffset++ : v.Id );
                    ListItem li = new ListItem(id, v.Name, null);
                    this.cbxLanguage.Items.Add(li);
                    // The same ListItem instance is added to both combo boxes, so both lists hold
                    // identical ids and names.
                    this.cbxTextLanguage.Items.Add(li);
                }

                if (this.cbxLanguage.Items.Count > 0) { this.cbxLanguage.SelectedIndex = 0; }
                if (this.cbxTextLanguage.Items.Count > 0) { this.cbxTextLanguage.SelectedIndex = 0; }
            }
        }
        
        
        void SetComVariableAssignments(string[] comVariableAssignments)
        {
            if (!object.ReferenceEquals(null, comVariableAssignments))
            {
                this.cbxComVariableAssignments.Items.Clear();
                // The <None> entry always comes first, with id 0 and empty data;
                // ComVariableAssignment maps a blank value to it.
                this.cbxComVariableAssignments.Items.Add(new ListItem(0, "<None>", string.Empty));
                for (int i = 0; i < comVariableAssignments.Length; i++)
                {
                    // Each entry is pipe-separated with at least four fields: field 1 is the
                    // display text, field 2 is the data string returned later, and field 3 is a
                    // ConfigurationType name. Entries with fewer fields are skipped.
                    string[] cva = comVariableAssignments[i].Split('|');
                    if (cva.Length >= 4)
                    {
                        MappingControl.ConfigurationType ct =
                            (MappingControl.ConfigurationType)Enum.Parse(typeof(MappingControl.ConfigurationType), cva[3], true);
                        if (ct == MappingControl.ConfigurationType.MappingFileP2P ||
                            ct == MappingControl.ConfigurationType.MappingFileModbus)
                        {
                            // The id is the entry's position in the input array plus one, so it
                            // never clashes with <None>. For example, the third entry (i = 2) gets
                            // id 3.
                            ListItem li = new ListItem(i + 1, cva[1], cva[2]);
                            this.cbxComVariableAssignments.Items.Add(li);
                        }
                    }
                }

                if (this.cbxComVariableAssignments.Items.Count > 0) { this.cbxComVariableAssignments.SelectedIndex = 0; }
                this.cbxComVariableAssignments.Enabled = this.cbxComVariableAssignments.Items.Count > 0;
            }
        }


        void SetComVariableAssignment(string objectFile)
        {
            int index = -1;
            for (int i = 0; i < this.cbxComVariableAssignments.Items.Count; i++)
            {
                var li = this.cbxComVariableAssignments.Items[i] as ListItem;
                if (!object.ReferenceEquals(li, null))
                {
                    // A blank or null objectFile selects index 0, the <None> entry, as soon as a
                    // blank-data item is reached.
                    if (string.IsNullOrWhiteSpace(li.Data.ToString()) && string.IsNullOrWhiteSpace(objectFile))
                    {
                        index = 0;
                        break;
                    }
                    // Otherwise the data string must match exactly and case-sensitively. If
                    // nothing matches, index stays -1 and the current selection is left unchanged.
                    if (string.Equals(li.Data.ToString(), objectFile, StringComparison.Ordinal))
                    {
                        index = i;
                        break;
                    }
                }
            }

            if (index >= 0)
            {
                this.cbxComVariableAssignments.SelectedIndex = index;
            }
        }


        string GetComVariableAssignment()
        {
            string s = string.Empty;
            // Returns the data string of the selected entry, which is empty for <None> and also
            // when nothing is selected.
            int i = this.cbxComVariableAssignments.SelectedIndex;
            if (i >= 0)
            {
                var li = this.cbxComVariableAssignments.Items[i] as ListItem;
                if (!object.ReferenceEquals(li, null))
                {
                    s = li.Data.ToString();
                }
            }

            return s;
        }

        /// <summary>
        /// Hooked to the form's Load event in InitializeComponent; it does no work, so all list
        /// filling happens through the property setters.
        /// </summary>
        private void SelectMappingDocumentation_Load(object sender, EventArgs e)
        {

        }
    }
}
