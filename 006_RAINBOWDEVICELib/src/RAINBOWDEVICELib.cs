#pragma warning disable CS1591

namespace RAINBOWDEVICELib
{
    using System.Runtime.InteropServices;
    
    

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DRainbowBSPLoaderEvents_LoadStartEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DRainbowBSPLoaderEvents_LoadFinishedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Error);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DRainbowBSPLoaderEvents_ControlModifiedEventHandler(bool Modified);
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [System.Runtime.InteropServices.GuidAttribute("23CBCB42-1AFC-4C1F-85D5-6EA19B8EF3C2")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRainbowBSPLoader
    {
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
        /// DISPID -552 is the standard about-box method, which containers may invoke directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
    }
    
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
        /// Members are extern and InternalCall, so each call goes straight to the COM object
        /// through the runtime and has no managed body.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-518)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual   extern  string get_Caption();
        
        [System.Runtime.InteropServices.DispIdAttribute(-518)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual   extern  void set_Caption([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual   extern  void AboutBox();
    }
}
#pragma warning restore CS1591
