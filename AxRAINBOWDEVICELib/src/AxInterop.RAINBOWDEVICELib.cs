/*
 * Wraps an ActiveX control in a Windows Forms AxHost so .NET code can set its properties, call its
 * methods and subscribe to its COM events. AxRainbowBSPLoader holds the typed COM interface in
 * ocx, which AttachInterfaces fills; CreateSink then connects an
 * AxRainbowBSPLoaderEventMulticaster to the control's event interface, and DetachSink disconnects
 * it. COM event calls arrive on the multicaster, which wraps the arguments in small event classes
 * and forwards them to the parent's RaiseOn methods, and those invoke whatever .NET handlers are
 * subscribed. Properties and methods forward to ocx and either throw or fall back to the base
 * control when ocx is not bound yet.
 */
namespace AxRAINBOWDEVICELib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// DefaultEvent makes LoadStart the event the designer wires up on double-click, and the
    /// ClsidAttribute carries the same class identifier string that the constructor passes to
    /// AxHost.
    /// </summary>
    [DefaultEvent("LoadStart"), System.Windows.Forms.AxHost.ClsidAttribute("{3a027c45-8491-4dae-8192-c6cbd2e1091f}"), DesignTimeVisible(true)]
    public class AxRainbowBSPLoader : AxHost
    {
        /// <summary>
        /// Typed COM interface of the hosted control; it stays null until AttachInterfaces binds
        /// it, and every property, method and CreateSink depends on it being set.
        /// </summary>
        private RAINBOWDEVICELib._DRainbowBSPLoader ocx;
        /// <summary>
        /// Receives the COM event callbacks; CreateSink creates it, and it keeps a reference back
        /// to this control so it can raise the .NET events.
        /// </summary>
        private AxRainbowBSPLoaderEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the connection between the COM event source and eventMulticaster; DetachSink
        /// uses it to break that connection.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate lists for the three public events, null while nobody is subscribed; the
        /// add and remove accessors replace them atomically.
        /// </summary>
        private EventHandler LoadStartEvent;
        private _DRainbowBSPLoaderEvents_LoadFinishedEventHandler LoadFinishedEvent;
        private _DRainbowBSPLoaderEvents_ControlModifiedEventHandler ControlModifiedEvent;
        
        /// <summary>
        /// Passes the control's class identifier to AxHost, which uses it to create the COM object
        /// when the control is realized.
        /// </summary>
        public AxRainbowBSPLoader(): 
                base("3a027c45-8491-4dae-8192-c6cbd2e1091f")
        {
            // Registers AboutBox with AxHost so the host's About action forwards to the control's
            // own about dialog.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        /// Properties in this style throw InvalidActiveXStateException whenever ocx is null, so
        /// reading or writing them before the control is created fails instead of returning a
        /// default. The negative DispId values are the standard OLE ids for stock properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-504)]
        public virtual short BorderStyle
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.BorderStyle;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.BorderStyle = value;
            }
        }
        
        /// <summary>
        /// Stock properties such as this one keep a copy in the base Control: the getter reads the
        /// COM value only when ocx is bound and PropsValid reports the properties can be read, and
        /// otherwise returns the base value, so no exception is thrown before creation.
        /// </summary>
        [DispId(-517), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true)]
        public override string Text
        {
            get
            {
                // When either check fails, the base property is returned, which holds the last
                // value set through the setter or the Control default.
                if (((ocx != null) 
                            && PropsValid()))
                    return ocx.Text;
                return base.Text;
            }
            set
            {
                // The base value is written first and always, so a value set before ocx exists is
                // not lost; it is forwarded to the COM object only when ocx is bound.
                base.Text = value;
                if ((ocx != null))
                    ocx.Text = value;
            }
        }
        
        [Browsable(true), DispId(-514), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                if (((ocx != null) 
                            && PropsValid()))
                    return ocx.Enabled;
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                if ((ocx != null))
                    ocx.Enabled = value;
            }
        }
        
        /// <summary>
        /// Pure pass-through to the control; a value of type short is forwarded unchanged and no
        /// range is checked here.
        /// </summary>
        [DispId(-520), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short Appearance
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Appearance", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Appearance;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Appearance", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.Appearance = value;
            }
        }
        
        /// <summary>
        /// ComAliasName marks the COM type as a 32-bit OLE color, so the getter converts it to
        /// System.Drawing.Color with GetColorFromOleColor and the setter converts back with
        /// GetOleColorFromColor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true), DispId(-501), ComAliasName("System.UInt32")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                if (((ocx != null) 
                            && PropsValid()))
                    return GetColorFromOleColor(ocx.BackColor);
                return base.BackColor;
            }
            set
            {
                // Same order as Text: the base color is stored first, then converted and sent to
                // the control only if ocx is bound.
                base.BackColor = value;
                if ((ocx != null))
                    ocx.BackColor = GetOleColorFromColor(value);
            }
        }
        
        [DispId(-513), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true), ComAliasName("System.UInt32")]
        public override System.Drawing.Color ForeColor
        {
            get
            {
                if (((ocx != null) 
                            && PropsValid()))
                    return GetColorFromOleColor(ocx.ForeColor);
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if ((ocx != null))
                    ocx.ForeColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// The COM side holds an OLE font, so the getter builds a System.Drawing.Font from it with
        /// GetFontFromIFont and the setter converts the other way.
        /// </summary>
        [DispId(-512), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true), ComAliasName("stdole.StdFont")]
        public override System.Drawing.Font Font
        {
            get
            {
                if (((ocx != null) 
                            && PropsValid()))
                    return GetFontFromIFont(ocx.Font);
                return base.Font;
            }
            set
            {
                base.Font = value;
                // GetIFontFromFont returns an object, which is cast to stdole.StdFont to match the
                // interface's property type; the base font has already been updated when this
                // runs.
                if ((ocx != null))
                    ocx.Font = ((stdole.StdFont)(GetIFontFromFont(value)));
            }
        }
        
        /// <summary>
        /// Read-only window handle of the COM control; Browsable(false) keeps it out of the
        /// property grid, and it throws before the control is created.
        /// </summary>
        [Browsable(false), DispId(-515), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.hWnd;
            }
        }
        
        /// <summary>
        /// Read-only state value reported by the control, forwarded as an int without
        /// interpretation here.
        /// </summary>
        [DispId(-525), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ReadyState
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("ReadyState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.ReadyState;
            }
        }
        
        /// <summary>
        /// Properties with positive DispIds 1 through 11 are specific to this control; each
        /// accessor forwards the value to ocx as is, so any validation or effect happens inside the
        /// COM object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual short Port
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Port", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Port;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Port", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.Port = value;
            }
        }
        
        [DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Baud
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Baud", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Baud;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Baud", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.Baud = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
        public virtual bool OnlyOs
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("OnlyOs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.OnlyOs;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("OnlyOs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.OnlyOs = value;
            }
        }
        
        [DispId(4), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FastLoad
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FastLoad", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.FastLoad;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FastLoad", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.FastLoad = value;
            }
        }
        
        /// <summary>
        /// String properties such as this one are passed straight through to the COM object; this
        /// wrapper keeps no copy, so values set before creation cannot be stored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5)]
        public virtual string Folder
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Folder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Folder;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Folder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.Folder = value;
            }
        }
        
        [DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FileBoot
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FileBoot", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.FileBoot;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FileBoot", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.FileBoot = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(7)]
        public virtual string FileRam
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FileRam", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.FileRam;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FileRam", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.FileRam = value;
            }
        }
        
        [DispId(8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FileOs
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FileOs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.FileOs;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("FileOs", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.FileOs = value;
            }
        }
        
        /// <summary>
        /// Int pass-through like the others; the wrapper attaches no meaning to particular values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(9)]
        public virtual int Target
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Target", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Target;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("Target", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.Target = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(10)]
        public virtual string InterfaceType
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("InterfaceType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.InterfaceType;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("InterfaceType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.InterfaceType = value;
            }
        }
        
        [DispId(11), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string InterfaceParameter
        {
            get
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("InterfaceParameter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.InterfaceParameter;
            }
            set
            {
                if ((ocx == null))
                    throw new AxHost.InvalidActiveXStateException("InterfaceParameter", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                ocx.InterfaceParameter = value;
            }
        }
        
        /// <summary>
        /// Subscriptions are changed lock-free so that concurrent add and remove calls from
        /// different threads cannot lose each other's handlers.
        /// </summary>
        public event EventHandler LoadStart
        {
            add
            {
                EventHandler handler;
                EventHandler prevHandler;
                // Snapshot of the current list; the loop builds a new combined list from this
                // snapshot and only installs it if the field still holds the snapshot.
                handler = LoadStartEvent;
                do
                {
                    prevHandler = handler;
                    EventHandler newHandler = ((EventHandler)(System.Delegate.Combine(prevHandler, value)));
                    // CompareExchange writes newHandler only when LoadStartEvent still equals
                    // prevHandler and returns the value it found. Example: threads A and B both
                    // read null; A installs [a]; B's exchange finds [a], not null, so B loops,
                    // combines [a] with b and installs [a, b].
                    handler = System.Threading.Interlocked.CompareExchange(ref LoadStartEvent, newHandler, prevHandler);
                } 
                while (((object)handler != (object)prevHandler));
            }
            // Same retry loop with Delegate.Remove; removing a handler that is not subscribed
            // leaves the list unchanged, and removing the last one sets the field back to null.
            remove
            {
                EventHandler handler;
                EventHandler prevHandler;
                handler = LoadStartEvent;
                do
                {
                    prevHandler = handler;
                    EventHandler newHandler = ((EventHandler)(System.Delegate.Remove(prevHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref LoadStartEvent, newHandler, prevHandler);
                } 
                while (((object)handler != (object)prevHandler));
            }
        }
        
        /// <summary>
        /// Same lock-free add and remove pattern as LoadStart, over the LoadFinishedEvent field;
        /// handlers receive the error string through the event argument object.
        /// </summary>
        public event _DRainbowBSPLoaderEvents_LoadFinishedEventHandler LoadFinished
        {
            add
            {
                _DRainbowBSPLoaderEvents_LoadFinishedEventHandler handler;
                _DRainbowBSPLoaderEvents_LoadFinishedEventHandler prevHandler;
                handler = LoadFinishedEvent;
                do
                {
                    prevHandler = handler;
                    _DRainbowBSPLoaderEvents_LoadFinishedEventHandler newHandler = ((_DRainbowBSPLoaderEvents_LoadFinishedEventHandler)(System.Delegate.Combine(prevHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref LoadFinishedEvent, newHandler, prevHandler);
                } 
                while (((object)handler != (object)prevHandler));
            }
            remove
            {
                _DRainbowBSPLoaderEvents_LoadFinishedEventHandler handler;
                _DRainbowBSPLoaderEvents_LoadFinishedEventHandler prevHandler;
                handler = LoadFinishedEvent;
                do
                {
                    prevHandler = handler;
                    _DRainbowBSPLoaderEvents_LoadFinishedEventHandler newHandler = ((_DRainbowBSPLoaderEvents_LoadFinishedEventHandler)(System.Delegate.Remove(prevHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref LoadFinishedEvent, newHandler, prevHandler);
                } 
                while (((object)handler != (object)prevHandler));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern again, over ControlModifiedEvent; handlers receive the modified
        /// flag through the event argument object.
        /// </summary>
        public event _DRainbowBSPLoaderEvents_ControlModifiedEventHandler ControlModified
        {
            add
            {
                _DRainbowBSPLoaderEvents_ControlModifiedEventHandler handler;
                _DRainbowBSPLoaderEvents_ControlModifiedEventHandler prevHandler;
                handler = ControlModifiedEvent;
                do
                {
                    prevHandler = handler;
                    _DRainbowBSPLoaderEvents_ControlModifiedEventHandler newHandler = ((_DRainbowBSPLoaderEvents_ControlModifiedEventHandler)(System.Delegate.Combine(prevHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref ControlModifiedEvent, newHandler, prevHandler);
                } 
                while (((object)handler != (object)prevHandler));
            }
            remove
            {
                _DRainbowBSPLoaderEvents_ControlModifiedEventHandler handler;
                _DRainbowBSPLoaderEvents_ControlModifiedEventHandler prevHandler;
                handler = ControlModifiedEvent;
                do
                {
                    prevHandler = handler;
                    _DRainbowBSPLoaderEvents_ControlModifiedEventHandler newHandler = ((_DRainbowBSPLoaderEvents_ControlModifiedEventHandler)(System.Delegate.Remove(prevHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref ControlModifiedEvent, newHandler, prevHandler);
                } 
                while (((object)handler != (object)prevHandler));
            }
        }
        
        /// <summary>
        /// Exposed as a method rather than a property because the COM interface declares it that
        /// way; it throws if ocx is not bound and returns the control's string unchanged.
        /// </summary>
        public virtual string get_Caption()
        {
            if ((ocx == null))
                throw new AxHost.InvalidActiveXStateException("get_Caption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            string temp0;
            temp0 = ocx.get_Caption();
            return temp0;
        }
        
        /// <summary>
        /// Invoked through the delegate registered in the constructor; throws if ocx is not bound.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((ocx == null))
                throw new AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.AboutBox();
        }
        
        /// <summary>
        /// Called by AxHost to hook up events; it passes this.ocx as the event source, so it
        /// depends on AttachInterfaces having bound ocx first. Any exception is caught, leaving the
        /// .NET events without a COM source, so they never fire.
        /// </summary>
        protected override void CreateSink()
        {
            // Create the event multicaster for this object
            try
            {
                this.eventMulticaster = new AxRainbowBSPLoaderEventMulticaster(this);
                // ConnectionPointCookie finds the connection point for the given event interface
                // on the COM object and advises eventMulticaster as its sink; from then on the
                // control calls the multicaster's methods.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RAINBOWDEVICELib._DRainbowBSPLoaderEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Breaks the event connection made in CreateSink; if cookie was never set, the call throws
        /// and the catch absorbs it, so teardown continues either way.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Called by AxHost once the COM object exists; it stores the object as the typed interface
        /// so the wrapper members can call it.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // Bind to the underlying ActiveX control.
            try
            {
                // If GetOcx fails or the object does not support the interface, the exception is
                // caught and ocx stays null, so the guarded members throw
                // InvalidActiveXStateException and the stock properties fall back to their base
                // values.
                this.ocx = ((RAINBOWDEVICELib._DRainbowBSPLoader)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Called only by the multicaster when the COM control fires LoadStart; a null field means
        /// no subscribers, and then nothing is invoked.
        /// </summary>
        internal void RaiseOnLoadStart(object sender, System.EventArgs e)
        {
            if ((this.LoadStartEvent != null))
                this.LoadStartEvent(sender, e);
        }
        
        /// <summary>
        /// Forwards the LoadFinished callback with its wrapped error string to all subscribed
        /// handlers, if any.
        /// </summary>
        internal void RaiseOnLoadFinished(object sender, _DRainbowBSPLoaderEvents_LoadFinishedEvent e)
        {
            if ((this.LoadFinishedEvent != null))
                this.LoadFinishedEvent(sender, e);
        }
        
        /// <summary>
        /// Forwards the ControlModified callback with its wrapped flag to all subscribed handlers,
        /// if any.
        /// </summary>
        internal void RaiseOnControlModified(object sender, _DRainbowBSPLoaderEvents_ControlModifiedEvent e)
        {
            if ((this.ControlModifiedEvent != null))
                this.ControlModifiedEvent(sender, e);
        }
    }
    
    /// <summary>
    /// Handler signature for LoadFinished; the COM argument arrives wrapped in the event class
    /// rather than as a plain string parameter.
    /// </summary>
    public delegate void _DRainbowBSPLoaderEvents_LoadFinishedEventHandler(object sender, _DRainbowBSPLoaderEvents_LoadFinishedEvent e);
    
    /// <summary>
    /// Handler signature for ControlModified, carrying the flag inside its event class.
    /// </summary>
    public delegate void _DRainbowBSPLoaderEvents_ControlModifiedEventHandler(object sender, _DRainbowBSPLoaderEvents_ControlModifiedEvent e);
    
    /// <summary>
    /// Argument holder built by the multicaster for each LoadFinished callback.
    /// </summary>
    public class _DRainbowBSPLoaderEvents_LoadFinishedEvent
    {
        /// <summary>
        /// Public field holding the string the control passed to LoadFinished, copied as received.
        /// </summary>
        public string error;
        public _DRainbowBSPLoaderEvents_LoadFinishedEvent(string error)
        {
            this.error = error;
        }
    }
    /// <summary>
    /// Argument holder built by the multicaster for each ControlModified callback.
    /// </summary>
    public class _DRainbowBSPLoaderEvents_ControlModifiedEvent
    {
        /// <summary>
        /// Public field holding the flag the control passed to ControlModified.
        /// </summary>
        public bool modified;
        public _DRainbowBSPLoaderEvents_ControlModifiedEvent(bool modified)
        {
            this.modified = modified;
        }
    }
    /// <summary>
    /// Implements the COM event interface so the control can call into .NET; ClassInterface None
    /// exposes only that interface and no generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxRainbowBSPLoaderEventMulticaster : RAINBOWDEVICELib._DRainbowBSPLoaderEvents
    {
        /// <summary>
        /// The wrapper whose RaiseOn methods each callback forwards to; it is set once by the
        /// constructor.
        /// </summary>
        private AxRainbowBSPLoader parent;
        public AxRainbowBSPLoaderEventMulticaster(AxRainbowBSPLoader parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// COM callback for LoadStart; it creates fresh empty EventArgs and raises the event with
        /// the wrapper, not the COM object, as sender.
        /// </summary>
        public virtual void LoadStart()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnLoadStart(parent, e);
        }
        
        /// <summary>
        /// COM callback carrying an error string; the string is wrapped and forwarded, and the
        /// redundant cast does not change the object.
        /// </summary>
        public virtual void LoadFinished(string error)
        {
            _DRainbowBSPLoaderEvents_LoadFinishedEvent e = new _DRainbowBSPLoaderEvents_LoadFinishedEvent(error);
            parent.RaiseOnLoadFinished(parent, ((_DRainbowBSPLoaderEvents_LoadFinishedEvent)(e)));
        }
        
        /// <summary>
        /// COM callback carrying the modified flag; it is wrapped and forwarded with the wrapper as
        /// sender, like the other two callbacks.
        /// </summary>
        public virtual void ControlModified(bool modified)
        {
            _DRainbowBSPLoaderEvents_ControlModifiedEvent e = new _DRainbowBSPLoaderEvents_ControlModifiedEvent(modified);
            parent.RaiseOnControlModified(parent, ((_DRainbowBSPLoaderEvents_ControlModifiedEvent)(e)));
        }
    }
}
