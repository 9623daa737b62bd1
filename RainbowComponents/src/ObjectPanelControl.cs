using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvveDex;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;

namespace RainbowComponents
{
    /// <summary>
    /// What the watch-page, scheduler and calendar windows share: the object data they show in
    /// the language, unit system and security level set, the security levels offered, the
    /// modified state, the events that report a change, a warning, an error and the object to
    /// show in the browser, and the grids they are made of.
    /// </summary>
    public class ObjectPanelControl : UserControl, IModifiable
    {
        protected int _language = -1;
        protected int _engineeringUnit;
        protected int _securityLevel = -1;
        protected bool _modified;
        protected bool _filling;
        protected bool _fromConfig;

        public event EventHandler<ModifiedEventArgs> ControlModified;
        public event EventHandler<ErrorMessageEventArgs> ControlWarning;
        public event EventHandler<ErrorMessageEventArgs> ControlError;
        public event EventHandler<ObjectId.ObjectEventArgs> ObjectIdSelect;

        [DefaultValue(null)]
        public string HelpNamespace { get; set; }

        /// <summary>
        /// Light mode: the data of the device configuration is shown; nothing is added from the
        /// object data and offline nothing is changed.
        /// </summary>
        [Browsable(false)]
        public bool Service { get; set; }

        /// <summary>
        /// Connected with a running application: the values come from the controller.
        /// </summary>
        [Browsable(false)]
        public bool Online { get; set; }

        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        /// <summary>
        /// The security levels as "level|name".
        /// </summary>
        [Browsable(false)]
        public string[] SecurityDescriptions { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceData { get; set; }

        [Browsable(false)]
        public ObjectInstanceData ObjectInstanceDataDefault { get; set; }

        internal static DataGridView NewGrid()
        {
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.SystemColors.Window,
            };
            // A value the cell cannot show stays as it is, without the grid's message box.
            grid.DataError += (s, e) => e.ThrowException = false;
            return grid;
        }

        protected void SetModified()
        {
            _modified = true;
            Raise(ControlModified, new ModifiedEventArgs(true));
        }

        protected virtual void OnWarning(string text)
        {
            Raise(ControlWarning, new ErrorMessageEventArgs(text));
        }

        protected void OnError(string text)
        {
            Raise(ControlError, new ErrorMessageEventArgs(text));
        }

        protected void SelectInBrowser(ObjectId objectId)
        {
            Raise(ObjectIdSelect, new ObjectId.ObjectEventArgs(objectId));
        }

        protected void Raise<T>(EventHandler<T> handler, T e)
        {
            if (!ReferenceEquals(handler, null))
            {
                handler(this, e);
            }
        }
    }
}
