#pragma warning disable CS1591

namespace RAINBOWDEVICELib
{
    using System.Runtime.InteropServices;
    
    

    /// <summary>
    /// Each delegate's parameter list mirrors one method of _DRainbowBSPLoaderEvents with the same
    /// marshaling, so a forwarded event call lines up argument for argument. ComVisible(false)
    /// keeps these types out of what COM sees. This one matches LoadStart, which takes no
    /// arguments.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DRainbowBSPLoaderEvents_LoadStartEventHandler();
    
    /// <summary>
    /// Matches LoadFinished: the Error text comes in as a BSTR and reaches the handler as a managed
    /// string.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DRainbowBSPLoaderEvents_LoadFinishedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Error);
    
    /// <summary>
    /// Matches ControlModified; the single argument is converted from the COM boolean form to a
    /// managed bool before the handler sees it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DRainbowBSPLoaderEvents_ControlModifiedEventHandler(bool Modified);
    
    /// <summary>
    /// InterfaceIsIDispatch means every member is reached through IDispatch::Invoke by its DISPID
    /// rather than by vtable slot, so the DispId values, not the member order, must match the
    /// control. FHidden keeps the interface out of type browsers that honour the flag, and
    /// FDispatchable marks it as derived from IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.GuidAttribute("23CBCB42-1AFC-4C1F-85D5-6EA19B8EF3C2")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRainbowBSPLoader
    {
        /// <summary>
        /// Negative DISPIDs are the standard OLE stock-property ids. -504 is the stock BorderStyle,
        /// carried as a 16-bit value, and the getter and setter share the id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-504)]
        short BorderStyle { [System.Runtime.InteropServices.DispIdAttribute(-504)] get; [System.Runtime.InteropServices.DispIdAttribute(-504)] set; }
        
        /// <summary>
        /// DISPID -518 is the standard OLE caption property, so containers and scripts reach
        /// Caption through that fixed id rather than a name lookup.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-518)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName()]
        string get_Caption();
        
        /// <summary>
        /// The setter shares DISPID -518 with the getter, because a dispatch property put and get
        /// are told apart by invocation flags, not by id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-518)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void set_Caption([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
        
        /// <summary>
        /// -517 is the stock Text property. Unlike Caption it is a plain property, so its string
        /// passes by value, with BStr marshaling on both the return and the setter parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-517)]
        string Text { [System.Runtime.InteropServices.DispIdAttribute(-517)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(-517)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// -514 is the stock Enabled property; the COM boolean is converted to and from a managed
        /// bool at the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-514)]
        bool Enabled { [System.Runtime.InteropServices.DispIdAttribute(-514)] get; [System.Runtime.InteropServices.DispIdAttribute(-514)] set; }
        
        /// <summary>
        /// -520 is the stock Appearance property, carried as a 16-bit short like BorderStyle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-520)]
        short Appearance { [System.Runtime.InteropServices.DispIdAttribute(-520)] get; [System.Runtime.InteropServices.DispIdAttribute(-520)] set; }
        
        /// <summary>
        /// OLE_COLOR travels as an unsigned 32-bit value. For a plain RGB color the low three bytes
        /// hold red, green and blue from least to most significant, so pure red is 0x000000FF and
        /// pure blue 0x00FF0000; a high byte of 0x80 marks a system color index instead. The
        /// ComAliasName attribute only records the stdole type name and does not change how the
        /// value is marshaled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-501)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint BackColor { [System.Runtime.InteropServices.DispIdAttribute(-501)] [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] get; [System.Runtime.InteropServices.DispIdAttribute(-501)] [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] set; }
        
        /// <summary>
        /// ForeColor (-513) uses the same OLE_COLOR layout as BackColor, so the same byte packing
        /// applies to values written here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-513)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint ForeColor { [System.Runtime.InteropServices.DispIdAttribute(-513)] [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] get; [System.Runtime.InteropServices.DispIdAttribute(-513)] [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] set; }
        
        /// <summary>
        /// -512 is the stock Font. StdFont is marshaled as a COM interface pointer in both
        /// directions, not as a flat value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-512)]
        stdole.StdFont Font { [System.Runtime.InteropServices.DispIdAttribute(-512)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.InteropServices.DispIdAttribute(-512)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// -515 is the stock window-handle property. It is read-only and arrives as a 32-bit int
        /// under the OLE_HANDLE alias, so code that needs an IntPtr has to convert it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-515)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int hWnd { [System.Runtime.InteropServices.DispIdAttribute(-515)] [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] get; }
        
        /// <summary>
        /// -525 is the stock ReadyState and is read-only. Under the standard READYSTATE numbering,
        /// 0 is uninitialized and 4 is complete, with 1 to 3 for loading, loaded and interactive.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-525)]
        int ReadyState { [System.Runtime.InteropServices.DispIdAttribute(-525)] get; }
        
        /// <summary>
        /// DISPID -552 is the standard about-box method, which containers may invoke directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
        
        /// <summary>
        /// DISPIDs 1 to 11 are the control's own properties, not stock ones. Only their ids and
        /// types are fixed here; what each value means is decided inside the control. Port is a
        /// 16-bit short and Baud a 32-bit int, so a number beyond short's range cannot be passed to
        /// Port.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        short Port { [System.Runtime.InteropServices.DispIdAttribute(1)] get; [System.Runtime.InteropServices.DispIdAttribute(1)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int Baud { [System.Runtime.InteropServices.DispIdAttribute(2)] get; [System.Runtime.InteropServices.DispIdAttribute(2)] set; }
        
        /// <summary>
        /// OnlyOs and FastLoad are passed as COM booleans; any effect they have happens inside the
        /// control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool OnlyOs { [System.Runtime.InteropServices.DispIdAttribute(3)] get; [System.Runtime.InteropServices.DispIdAttribute(3)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool FastLoad { [System.Runtime.InteropServices.DispIdAttribute(4)] get; [System.Runtime.InteropServices.DispIdAttribute(4)] set; }
        
        /// <summary>
        /// The string properties with DISPIDs 5 to 8, 10 and 11 all use BStr marshaling in both
        /// directions, so a null managed string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string Folder { [System.Runtime.InteropServices.DispIdAttribute(5)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(5)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string FileBoot { [System.Runtime.InteropServices.DispIdAttribute(6)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(6)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string FileRam { [System.Runtime.InteropServices.DispIdAttribute(7)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(7)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        string FileOs { [System.Runtime.InteropServices.DispIdAttribute(8)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(8)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Target is a 32-bit int. No valid range is declared here, so any checking of its value
        /// happens inside the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int Target { [System.Runtime.InteropServices.DispIdAttribute(9)] get; [System.Runtime.InteropServices.DispIdAttribute(9)] set; }
        
        /// <summary>
        /// InterfaceType and InterfaceParameter take ids 10 and 11. As with the other custom
        /// members, each id must stay in step with the control, or the call reaches a different
        /// property or fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string InterfaceType { [System.Runtime.InteropServices.DispIdAttribute(10)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(10)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string InterfaceParameter { [System.Runtime.InteropServices.DispIdAttribute(11)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(11)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
    }
    
    /// <summary>
    /// The control calls this outgoing interface, and managed code does not call it. The runtime's
    /// event support supplies the sink object that receives these calls and passes them on to the
    /// delegates.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("3F34162D-5779-4AE9-99BC-6F48398C1C0B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRainbowBSPLoaderEvents
    {
        /// <summary>
        /// Event DISPIDs 1 to 3 must match the control's type library, since the control raises
        /// events by id and a mismatch calls the wrong handler or none.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadStart();
        
        /// <summary>
        /// Error arrives as a BSTR once loading ends; handlers should accept a null or empty string
        /// as well as error text.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFinished([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Error);
        
        /// <summary>
        /// Carries the control's "changed" flag as a dispatch bool, so handlers receive the flag
        /// itself rather than a separate notice that something changed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ControlModified(bool Modified);
    }
    
    /// <summary>
    /// FControl marks this as an ActiveX control meant for hosting in a container; FCanCreate
    /// allows it to be created directly from its CLSID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl))]
    [System.Runtime.InteropServices.GuidAttribute("3A027C45-8491-4DAE-8192-C6CBD2E1091F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("RAINBOWDEVICELib._DRainbowBSPLoaderEvents\0\0")]
    public class RainbowBSPLoaderClass : RAINBOWDEVICELib._DRainbowBSPLoader, RAINBOWDEVICELib.RainbowBSPLoader, _DRainbowBSPLoaderEvents_Event
    {
        
        /// <summary>
        /// The class repeats every member of _DRainbowBSPLoader with the same DISPIDs and
        /// marshaling, so a call made through the class or through either interface reaches the
        /// same dispatch id. ClassInterfaceType.None means no extra class interface is exposed. The
        /// ComSourceInterfaces string lists source interfaces separated by a null character and
        /// ended by a double null; here it names just the one events interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-504)]
        public virtual extern short BorderStyle { [System.Runtime.InteropServices.DispIdAttribute(-504)] get; [System.Runtime.InteropServices.DispIdAttribute(-504)] set; }
        
        /// <summary>
        /// Members are extern and InternalCall, so each call goes straight to the COM object
        /// through the runtime and has no managed body.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-518)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual   extern  string get_Caption();
        
        /// <summary>
        /// The setter takes its string by reference, which a C# property setter cannot express, so
        /// callers use get_Caption and set_Caption directly. set_Caption needs an assignable
        /// variable as its argument, and the In attribute limits marshaling of that argument to the
        /// inbound direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-518)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual   extern  void set_Caption([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
        
        [System.Runtime.InteropServices.DispIdAttribute(-517)]
        public virtual extern string Text { [System.Runtime.InteropServices.DispIdAttribute(-517)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(-517)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(-514)]
        public virtual extern bool Enabled { [System.Runtime.InteropServices.DispIdAttribute(-514)] get; [System.Runtime.InteropServices.DispIdAttribute(-514)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(-520)]
        public virtual extern short Appearance { [System.Runtime.InteropServices.DispIdAttribute(-520)] get; [System.Runtime.InteropServices.DispIdAttribute(-520)] set; }
        
        /// <summary>
        /// BackColor and ForeColor keep the uint type and OLE_COLOR alias of the interface, so the
        /// same RGB byte packing holds when they are called through the class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-501)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [System.Runtime.InteropServices.DispIdAttribute(-501)] [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] get; [System.Runtime.InteropServices.DispIdAttribute(-501)] [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(-513)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        public virtual extern uint ForeColor { [System.Runtime.InteropServices.DispIdAttribute(-513)] [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] get; [System.Runtime.InteropServices.DispIdAttribute(-513)] [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(-512)]
        public virtual extern stdole.StdFont Font { [System.Runtime.InteropServices.DispIdAttribute(-512)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.InteropServices.DispIdAttribute(-512)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// As on the interface, hWnd has only a getter, so code that assigns it through the class
        /// does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-515)] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [System.Runtime.InteropServices.DispIdAttribute(-515)] [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] get; }
        
        /// <summary>
        /// ReadyState is also get-only here, so the ready state can be read but not set through
        /// this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-525)]
        public virtual extern int ReadyState { [System.Runtime.InteropServices.DispIdAttribute(-525)] get; }

        /// <summary>
        /// AboutBox is an extern InternalCall stub like the other members. The dispatch call is
        /// synchronous, so it returns to the caller once the control's handler for id -552 returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual   extern  void AboutBox();
        
        /// <summary>
        /// The custom properties keep ids 1 to 11 exactly as on the interface. The events interface
        /// reuses ids 1 to 3 without conflict, because dispatch ids are scoped to each interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern short Port { [System.Runtime.InteropServices.DispIdAttribute(1)] get; [System.Runtime.InteropServices.DispIdAttribute(1)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Baud { [System.Runtime.InteropServices.DispIdAttribute(2)] get; [System.Runtime.InteropServices.DispIdAttribute(2)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern bool OnlyOs { [System.Runtime.InteropServices.DispIdAttribute(3)] get; [System.Runtime.InteropServices.DispIdAttribute(3)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern bool FastLoad { [System.Runtime.InteropServices.DispIdAttribute(4)] get; [System.Runtime.InteropServices.DispIdAttribute(4)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string Folder { [System.Runtime.InteropServices.DispIdAttribute(5)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(5)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string FileBoot { [System.Runtime.InteropServices.DispIdAttribute(6)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(6)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern string FileRam { [System.Runtime.InteropServices.DispIdAttribute(7)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(7)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern string FileOs { [System.Runtime.InteropServices.DispIdAttribute(8)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(8)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int Target { [System.Runtime.InteropServices.DispIdAttribute(9)] get; [System.Runtime.InteropServices.DispIdAttribute(9)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern string InterfaceType { [System.Runtime.InteropServices.DispIdAttribute(10)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(10)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern string InterfaceParameter { [System.Runtime.InteropServices.DispIdAttribute(11)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispIdAttribute(11)] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Subscribing goes through the event provider named on _DRainbowBSPLoaderEvents_Event,
        /// which connects a sink to the control's connection point for _DRainbowBSPLoaderEvents.
        /// The control then raises LoadStart by invoking id 1 on that sink.
        /// </summary>
        public virtual extern event _DRainbowBSPLoaderEvents_LoadStartEventHandler LoadStart;
        
        /// <summary>
        /// LoadFinished is raised through id 2, and its Error argument has already been converted
        /// from a BSTR to a managed string when the handler runs.
        /// </summary>
        public virtual extern event _DRainbowBSPLoaderEvents_LoadFinishedEventHandler LoadFinished;
        
        /// <summary>
        /// ControlModified is raised through id 3. The bool handed to handlers has already been
        /// converted from the COM boolean form, so handlers test it like any managed bool.
        /// </summary>
        public virtual extern event _DRainbowBSPLoaderEvents_ControlModifiedEventHandler ControlModified;
    }
    
    /// <summary>
    /// RainbowBSPLoader has the same GUID as _DRainbowBSPLoader and adds no members, so it stands
    /// for the same dispatch interface. Its CoClass attribute lets C# code write new
    /// RainbowBSPLoader(), which creates RainbowBSPLoaderClass and returns it typed as this
    /// interface, giving callers both the properties and the events through one type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("23CBCB42-1AFC-4C1F-85D5-6EA19B8EF3C2")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowBSPLoaderClass))]
    public interface RainbowBSPLoader : _DRainbowBSPLoader, _DRainbowBSPLoaderEvents_Event
    {
    }
    
    /// <summary>
    /// ComEventInterface ties the source interface to its event provider type. When a handler is
    /// added to one of these events, the runtime uses that provider to route the control's outgoing
    /// calls to the delegate. ComVisible(false) and FHidden keep the interface out of COM and out
    /// of type browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_DRainbowBSPLoaderEvents), typeof(_DRainbowBSPLoaderEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _DRainbowBSPLoaderEvents_Event
    {
        /// <summary>
        /// Each event uses one of the delegate types above, whose signatures match the source
        /// interface methods one for one.
        /// </summary>
        event _DRainbowBSPLoaderEvents_LoadStartEventHandler LoadStart;
        
        event _DRainbowBSPLoaderEvents_LoadFinishedEventHandler LoadFinished;
        
        /// <summary>
        /// These three events make up the whole set the class exposes, one for each method of
        /// _DRainbowBSPLoaderEvents.
        /// </summary>
        event _DRainbowBSPLoaderEvents_ControlModifiedEventHandler ControlModified;
    }
}
#pragma warning restore CS1591
