/*
 * Shows the controller's objects as a tree and lists the members of the selected object with
 * value, data type and access. Init walks the instance data list once, one entry per member: each
 * object gets one node, placed by its Hierarchy under the last node of a lower level. A selection
 * from the tree, from SelectObjectId or replayed by Start goes through ShowObject, which may swap
 * in an online read, refills the member list and raises ReadFinished. Ticked members live in a set
 * of full member ids, read from and written to ObjectCovFile, and ticking raises Modified. The
 * data and language properties must be set before Init, because it copies them into a new name
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvveDex;
using MemberInstanceData = EvveDex.Objects.MemberInstanceData;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;
using ObjectTypeDescription = EvveDex.Objects.ObjectTypeDescription;
using ObjectTypeInformation = EvveDex.Objects.ObjectTypeInformation;

namespace RainbowComponents
{
    /// <summary>
    /// The controller's objects as a tree (nested by the hierarchy of the instance data) and the
    /// members of the selected object with their values. Online the selected object is read from
    /// the controller, otherwise its cached data is shown. Names come from the language files, or
    /// else from the instance data; objects without a name in the language are shown only with
    /// ShowObjects. The members ticked for change-of-value watching are kept in ObjectCovFile.
    /// </summary>
    public partial class ObjectBrowserControl : UserControl
    {
        private readonly TreeView _tvObjects;
        private readonly ListView _lvMembers;
        private readonly Label _lblStatus;
        private readonly ProgressBar _progress;

        /// <summary>
        /// Full ids, member included, as built in FillMembers and read back from ObjectCovFile;
        /// they decide which boxes are ticked.
        /// </summary>
        private readonly HashSet<ObjectId> _covIds = new HashSet<ObjectId>();
        /// <summary>
        /// Keyed by the id without member. Hidden objects map to null, so later members of the same
        /// object are skipped in Init, and SelectObjectId still returns false for them.
        /// </summary>
        private readonly Dictionary<ObjectId, TreeNode> _nodes = new Dictionary<ObjectId, TreeNode>();
        /// <summary>
        /// Built again by each Init; FillMembers and Init use it to look up the names of objects
        /// and members.
        /// </summary>
        private Mapping _mapping = new Mapping();
        /// <summary>
        /// Either an object id (from ShowObject) or a member id (from the list selection or
        /// SelectObjectId); Start selects it again.
        /// </summary>
        private ObjectId _selected;
        /// <summary>
        /// Stays -1 until Settings is called, and is passed unchanged to the name mapping and to
        /// the online read.
        /// </summary>
        private int _language = -1;
        private int _engineeringUnit;
        private int _securityLevel;
        private bool _modified;
        /// <summary>
        /// Until Start, SelectedObjectId only stores the id, and ShowObject reads nothing from the
        /// controller.
        /// </summary>
        private bool _started;
        /// <summary>
        /// Set while the tree or the member list is rebuilt. Adding items that are already ticked
        /// can raise ItemChecked, and MembersItemChecked ignores it, so restoring the ticks never
        /// marks the control modified.
        /// </summary>
        private bool _init;

        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;
        public event EventHandler<ErrorMessageEventArgs> ControlError;
        public event EventHandler<InformationEventArgs> ReadFinished;

        public ObjectBrowserControl()
        {
            Text = "Objects";
            _tvObjects = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            _lvMembers = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true, HideSelection = false };
            // The order must match the sub-items added in FillMembers: the label first, then name,
            // value, type and access.
            foreach (var header in new[] { "Member", "Name", "Value", "Type", "Access" })
            {
                _lvMembers.Columns.Add(header);
            }
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(_tvObjects);
            split.Panel2.Controls.Add(_lvMembers);
            _lblStatus = new Label { Dock = DockStyle.Bottom, AutoEllipsis = true, Height = 18 };
            _progress = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Height = 10, Visible = false };
            Controls.Add(split);
            Controls.Add(_progress);
            Controls.Add(_lblStatus);

            // Tree nodes carry the object id without member, so a tree selection always shows the
            // whole object.
            _tvObjects.AfterSelect += (s, e) => ShowObject(e.Node.Tag as ObjectId);
            _tvObjects.ItemDrag += (s, e) => DoDragDrop(DragData((ObjectId)((TreeNode)e.Item).Tag), DragDropEffects.Copy);
            // A tree drag carries the object id, a member drag the member id; both use the text
            // form of DragData.
            _lvMembers.ItemDrag += (s, e) => DoDragDrop(DragData((ObjectId)((ListViewItem)e.Item).Tag), DragDropEffects.Copy);
            _lvMembers.ItemChecked += MembersItemChecked;
            // Only remembers the member for Start and SelectedObjectId; nothing is read again.
            _lvMembers.SelectedIndexChanged += (s, e) =>
            {
                if (_lvMembers.SelectedItems.Count > 0)
                {
                    _selected = _lvMembers.SelectedItems[0].Tag as ObjectId;
                }
            };
        }

        #region Properties

        [Browsable(false)]
        public ObjectTypeInformation ObjectTypeInformation { get; set; }

        [Browsable(false)]
        public ObjectTypeDescription ObjectTypeDescription { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceData { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceDataDefault { get; set; }

        [Browsable(false)]
        public string[] LanguageObjectFiles { get; set; }

        [Browsable(false)]
        public string[] LanguageMemberFiles { get; set; }

        [Browsable(false)]
        public string[] LanguageDescriptions { get; set; }

        [Browsable(false)]
        public string[] GlobalTextFile { get; set; }

        /// <summary>
        /// Text file with the members ticked for change-of-value watching, one object id a line.
        /// </summary>
        [Browsable(false)]
        public string ObjectCovFile { get; set; }

        /// <summary>
        /// Objects are read from the controller when selected (with Active).
        /// </summary>
        [Browsable(false)]
        public bool Online { get; set; }

        /// <summary>
        /// The window is shown; only then objects are read from the controller.
        /// </summary>
        [Browsable(false)]
        public bool Active { get; set; }

        /// <summary>
        /// Show objects that have no name in the selected language.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowObjects { get; set; }

        [DefaultValue(false)]
        public bool SortTree
        {
            get { return _tvObjects.Sorted; }
            set { _tvObjects.Sorted = value; }
        }

        /// <summary>
        /// Help file of the hosting window, whose help provider answers F1 on this control.
        /// </summary>
        [DefaultValue(null)]
        public string HelpNamespace { get; set; }

        /// <summary>
        /// A reading is going on: the tree is locked and the progress shows.
        /// </summary>
        [Browsable(false)]
        public bool Progress
        {
            get { return _progress.Visible; }
            set
            {
                _progress.Visible = value;
                // The tree is disabled so that no new selection, and with it no new read, starts
                // while one is going on.
                _tvObjects.Enabled = !value;
            }
        }

        [Browsable(false)]
        public string StatusText
        {
            get { return _lblStatus.Text; }
            set { _lblStatus.Text = value; }
        }

        /// <summary>
        /// Widths of the member columns, comma separated.
        /// </summary>
        public string ColumnWidths
        {
            get { return string.Join(",", _lvMembers.Columns.Cast<ColumnHeader>().Select(c => c.Width.ToString(CultureInfo.InvariantCulture))); }
            set
            {
                var widths = (value ?? string.Empty).Split(',');
                // Surplus entries are ignored and an unparsable one leaves its column as it is:
                // "100,x,50" sets only the first and third columns.
                for (int i = 0; i < widths.Length && i < _lvMembers.Columns.Count; i++)
                {
                    int width;
                    if (int.TryParse(widths[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out width))
                    {
                        _lvMembers.Columns[i].Width = width;
                    }
                }
            }
        }

        /// <summary>
        /// The watched members changed since LoadControl or SaveControl; a change is reported by
        /// ControlModified.
        /// </summary>
        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                var handler = ControlModified;
                // Only true is reported. Setting false clears the flag silently, as LoadControl
                // and SaveControl do through the field.
                if (value && !ReferenceEquals(handler, null))
                {
                    handler(this, new ModifiedEventArgs(true));
                }
            }
        }

        /// <summary>
        /// The selected member, or the selected object.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public ObjectId SelectedObjectId
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Before Start the id is only kept; Start selects it then.
                if (_started && !ReferenceEquals(value, null))
                {
                    SelectObjectId(value);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The values are only stored. The language reaches the names at the next Init, and all
        /// three reach the controller at the next online read.
        /// </summary>
        public void Settings(int language, int engineeringUnit, int securityLevel)
        {
            _language = language;
            _engineeringUnit = engineeringUnit;
            _securityLevel = securityLevel;
        }

        /// <summary>
        /// Builds the object tree from the data.
        /// </summary>
        public void Init()
        {
            // Marks the rebuild, because clearing and filling the member list can raise
            // ItemChecked.
            _init = true;
            _tvObjects.BeginUpdate();
            _tvObjects.Nodes.Clear();
            _nodes.Clear();
            _lvMembers.Items.Clear();
            // The mapping is made from the current properties, so changes to them show only after
            // the next Init.
            _mapping = new Mapping
            {
                ObjectTypeDescription = ObjectTypeDescription,
                ObjectInstanceData = ObjectInstanceData,
                ObjectInstanceDataDefault = ObjectInstanceDataDefault
            };
            _mapping.SetQuery(LanguageObjectFiles, LanguageMemberFiles, GlobalTextFile, LanguageDescriptions, _language);
            if (!ReferenceEquals(ObjectInstanceData, null) && !ReferenceEquals(ObjectInstanceData.List, null))
            {
                // Each object sits below the last object of a lower hierarchy level.
                var parents = new List<TreeNode>();
                foreach (var member in ObjectInstanceData.List)
                {
                    // The member part is dropped, so every member entry of an object maps to one
                    // key and only its first entry makes a node.
                    var id = new ObjectId(member.ObjectId.Type, member.ObjectId.UniqueId);
                    if (_nodes.ContainsKey(id))
                    {
                        continue;
                    }
                    string name = _mapping.QueryObjectName(id);
                    if (string.IsNullOrEmpty(name) && !ShowObjects)
                    {
                        // A hidden object is not pushed onto parents, so the objects that follow
                        // it hang below its own parent.
                        _nodes.Add(id, null);
                        continue;
                    }
                    // The level is clamped to the open parents, so a jump of several levels
                    // attaches to the deepest one. With parents [A, B], Hierarchy 1 removes B and
                    // adds the node below A; Hierarchy 5 adds it below B; Hierarchy 0 makes it a
                    // root.
                    int level = Math.Min(member.Hierarchy, parents.Count);
                    parents.RemoveRange(level, parents.Count - level);
                    // Without a name (possible only with ShowObjects) the node shows the id text
                    // instead.
                    var node = new TreeNode(string.IsNullOrEmpty(name) ? id.BuildNoMember() : name) { Tag = id, ToolTipText = id.BuildNoMember() };
                    (parents.Count == 0 ? _tvObjects.Nodes : parents[parents.Count - 1].Nodes).Add(node);
                    parents.Add(node);
                    _nodes.Add(id, node);
                }
            }
            _tvObjects.EndUpdate();
            _init = false;
        }

        public void Start()
        {
            // Replays the stored selection, which now reads the object from the controller when
            // Online and Active.
            _started = true;
            if (!ReferenceEquals(_selected, null))
            {
                SelectObjectId(_selected);
            }
        }

        public void Stop()
        {
            _started = false;
        }

        /// <summary>
        /// Selects the object (and its member) in the tree; false when the object is not shown.
        /// </summary>
        public bool SelectObjectId(ObjectId objectId)
        {
            if (ReferenceEquals(objectId, null))
            {
                return false;
            }
            TreeNode node;
            // The member part is dropped for the lookup, so a member id finds its object's node.
            if (!_nodes.TryGetValue(new ObjectId(objectId.Type, objectId.UniqueId), out node) || ReferenceEquals(node, null))
            {
                return false;
            }
            // Changing SelectedNode raises AfterSelect, which shows the object as well. The
            // explicit call below also covers a node that was already selected, where no event is
            // raised.
            _tvObjects.SelectedNode = node;
            node.EnsureVisible();
            ShowObject(node.Tag as ObjectId);
            // With a member id this selects and reveals that member's row in the list just filled.
            foreach (ListViewItem item in _lvMembers.Items)
            {
                if (Equals(item.Tag, objectId))
                {
                    item.Selected = true;
                    item.EnsureVisible();
                }
            }
            // Set after ShowObject, which had stored the object id, so a given member id is kept.
            _selected = objectId;
            return true;
        }

        public void LoadControl()
        {
            _covIds.Clear();
            // Without a file the set stays empty; blank lines and ids that fail IsValidFull are
            // dropped.
            if (!string.IsNullOrEmpty(ObjectCovFile) && File.Exists(ObjectCovFile))
            {
                foreach (var line in File.ReadAllLines(ObjectCovFile).Where(l => l.Trim().Length > 0))
                {
                    var id = new ObjectId(line.Trim());
                    if (id.IsValidFull())
                    {
                        _covIds.Add(id);
                    }
                }
            }
            // The flag is cleared without raising ControlModified.
            _modified = false;
        }

        public void SaveControl()
        {
            // The file is rewritten only after a tick changed.
            if (!_modified || string.IsNullOrEmpty(ObjectCovFile))
            {
                return;
            }
            // Sorted by ordinal order, so the file does not depend on the order of the hash set.
            File.WriteAllLines(ObjectCovFile, _covIds.Select(id => id.Build()).OrderBy(s => s, StringComparer.Ordinal).ToArray());
            _modified = false;
        }

        #endregion

        #region Members

        private void ShowObject(ObjectId objectId)
        {
            if (ReferenceEquals(objectId, null))
            {
                return;
            }
            _selected = objectId;
            // Starts with the cached data; ReadObject may replace it with the online read but
            // never changes the cache.
            ObjectInstanceData data = ObjectInstanceData;
            if (Online && Active && _started)
            {
                // Online the object is read from the controller; the cache stays as it is.
                ReadObject(objectId, ref data);
            }
            FillMembers(objectId, data);
            var handler = ReadFinished;
            if (!ReferenceEquals(handler, null))
            {
                // Raised after every showing, also offline or after a failed read, with the id of
                // the object shown.
                handler(this, new InformationEventArgs(0, objectId.Build()));
            }
        }

        private void FillMembers(ObjectId objectId, ObjectInstanceData data)
        {
            _init = true;
            _lvMembers.BeginUpdate();
            _lvMembers.Items.Clear();
            if (!ReferenceEquals(data, null) && !ReferenceEquals(data.List, null))
            {
                // Members of other objects in the same list are skipped by comparing type and
                // unique id.
                foreach (var member in data.List.Where(m => m.ObjectId.Type == objectId.Type && m.ObjectId.UniqueId == objectId.UniqueId))
                {
                    var description = ReferenceEquals(ObjectTypeDescription, null) ? null : ObjectTypeDescription.Get(member.ObjectId.Type, member.ObjectId.MemberId);
                    var id = new ObjectId(objectId, member.ObjectId.MemberId);
                    // The box is ticked when the full member id is in the set; _init keeps this
                    // from counting as a change.
                    var item = new ListViewItem(string.Format(CultureInfo.InvariantCulture, ObjectId.MemberFormat, member.ObjectId.MemberId)) { Tag = id, Checked = _covIds.Contains(id) };
                    item.SubItems.Add(_mapping.QueryMemberName(member.ObjectId.Type, member.ObjectId.MemberId));
                    item.SubItems.Add(member.GetValueText());
                    item.SubItems.Add(ReferenceEquals(description, null) ? string.Empty : description.GetDataTypeName());
                    // Type and access stay empty for members without a type description.
                    item.SubItems.Add(ReferenceEquals(description, null) ? string.Empty : description.Access.ToString(CultureInfo.InvariantCulture));
                    item.ToolTipText = member.PropertyText();
                    _lvMembers.Items.Add(item);
                }
            }
            _lvMembers.EndUpdate();
            _init = false;
        }

        /// <summary>
        /// What a dragged object or member carries: its object id as text, the form the drop
        /// targets (trend, archive, channel editors, watch pages) read.
        /// </summary>
        internal static DataObject DragData(ObjectId objectId)
        {
            return new DataObject(DataFormats.UnicodeText, objectId.Build());
        }

        private void MembersItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var id = e.Item.Tag as ObjectId;
            if (_init || ReferenceEquals(id, null))
            {
                return;
            }
            // HashSet Add and Remove return false when nothing changes, so ticking a member that
            // is already watched does not set Modified.
            bool changed = e.Item.Checked ? _covIds.Add(id) : _covIds.Remove(id);
            if (changed)
            {
                Modified = true;
            }
        }

        /// <summary>
        /// Replaces data by the object as read from the controller.
        /// </summary>
        partial void ReadObject(ObjectId objectId, ref ObjectInstanceData data);

        /// <summary>
        /// This and OnWarning are passed to the online read as its error and warning callbacks.
        /// </summary>
        private void OnError(string text)
        {
            var handler = ControlError;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, new ErrorMessageEventArgs(text));
            }
        }

        private void OnWarning(string text)
        {
            var handler = ControlWarning;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, new ErrorMessageEventArgs(text));
            }
        }

        #endregion
    }
}
