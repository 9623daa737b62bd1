/*
 * Declares the managed views through which .NET code drives a COM server: interfaces whose member
 * order fixes the vtable slots the runtime calls, classes whose extern members forward each call
 * to a created COM object, and the structs and enums those calls carry. A caller creates an object
 * through one of the CoClass-attributed interfaces, which maps `new` onto the matching class and
 * its class id, then calls through the interfaces that class implements. Events come back through
 * the _Event interfaces, whose providers connect C# handlers to the object's connection points.
 * Several members pass buffers as the address of a single byte with separate lengths, while others
 * exchange text as BSTRs and values as VARIANTs.
 */
namespace RAINBOWAPPLICATIONSRVLib {
    
    
    /// <summary>
    /// IUnknown-based interface: the runtime lays out only the members declared here, in
    /// declaration order, after QueryInterface, AddRef and Release, so AppInit is slot 3, AppLoad
    /// 4, AppExit 5 and AppInitUcf 6. Members of IRainbowLoaderApplication are not added to this
    /// layout, and inserting or reordering a member here sends every later call to a different
    /// native function. FHidden only hides the type from type library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B6E107EE-684F-4814-8043-3EDD18B0D8BE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRainbowLoaderApplication2 : IRainbowLoaderApplication {
        
        /// <summary>
        /// InternalCall without a body means the runtime forwards the call to the COM object; every
        /// method in this file follows that pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AppInit();
        
        /// <summary>
        /// Data crosses as a single byte by reference, that is as an address, and Len is the only
        /// size passed with it. Blittable byref arguments are pinned and passed by address, so a
        /// caller handing over a buffer passes its first element, as in AppLoad(buf.Length, out
        /// buf[0]); because the parameter is out, C# does not require buf[0] to be set beforehand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AppLoad(
                [System.Runtime.InteropServices.InAttribute()] int Len, 
                out byte Data);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AppExit();
        
        /// <summary>
        /// File is converted to a BSTR for the call and freed by the marshaller afterwards. The
        /// default is inserted by the C# compiler at the call site, and a null string reaches the
        /// server as a null BSTR, which differs from passing the default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AppInitUcf(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string File = "");
    }
    
    /// <summary>
    /// Another IUnknown-only interface: SetInterface is slot 3, SetData 4, GetData 5,
    /// SetEntryPointState 6 and SetTaskState 7. RainbowOnlineMonitor carries the same GUID, so
    /// casting a RainbowOnlineMonitor to this interface asks the object for the same COM interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CEF72023-6567-402E-9E8C-7BD64B34FE50")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRainbowOnlineMonitor {
        
        /// <summary>
        /// ComSrv is passed as a bare IUnknown: a COM object wrapper yields the pointer it wraps,
        /// and a plain managed object is exposed through a COM callable wrapper. The same
        /// SetInterface signature recurs on IRainbowState, IRainbowState2, RainbowChangeLogClass,
        /// RainbowDebugClass and RainbowHMIClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetInterface(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, 
                [System.Runtime.InteropServices.InAttribute()] int Target = 0);
        
        /// <summary>
        /// Data is the address of the first byte sent, as in SetData(epid, 0, (uint)buf.Length, ref
        /// buf[0]); nothing in the declaration ties Length to the buffer's real size beyond its
        /// position. The In attribute marks Data as input only. Async is a ushort whose default 0
        /// is filled in by the compiler when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetData(
                [System.Runtime.InteropServices.InAttribute()] uint Epid, 
                [System.Runtime.InteropServices.InAttribute()] uint Offset, 
                [System.Runtime.InteropServices.InAttribute()] uint Length, 
                [System.Runtime.InteropServices.InAttribute()] ref byte Data, 
                [System.Runtime.InteropServices.InAttribute()] ushort Async = 0);
        
        /// <summary>
        /// Mirror of SetData with Data as out: the native side writes through the address, so
        /// passing out buf[0] exposes the array from its start. Offset and Length are uint, so
        /// values from 2,147,483,648 upward, which an int cannot hold, pass directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetData(
                [System.Runtime.InteropServices.InAttribute()] uint Epid, 
                [System.Runtime.InteropServices.InAttribute()] uint Offset, 
                [System.Runtime.InteropServices.InAttribute()] uint Length, 
                out byte Data, 
                [System.Runtime.InteropServices.InAttribute()] ushort Async = 0);
        
        /// <summary>
        /// State is a 16-bit unsigned value; casting a negative int such as -1 to ushort gives
        /// 65535, so check the range before narrowing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEntryPointState(
                [System.Runtime.InteropServices.InAttribute()] uint Epid, 
                [System.Runtime.InteropServices.InAttribute()] ushort State);
        
        /// <summary>
        /// Same shape as SetEntryPointState, keyed by a uint TaskId instead of Epid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTaskState(
                [System.Runtime.InteropServices.InAttribute()] uint TaskId, 
                [System.Runtime.InteropServices.InAttribute()] ushort State);
    }
    
    /// <summary>
    /// With no InterfaceTypeAttribute the runtime treats this interface as dual: slots 3 to 6
    /// belong to IDispatch, SetInterface sits at slot 7, and late-bound callers use the DispIds
    /// instead. Renumbering either the order or the DispIds breaks callers of that kind. bool
    /// parameters and results marshal as VARIANT_BOOL, two bytes with -1 for true.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("081E1EDB-DFAC-4CF5-B772-EA056D1511B1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowState {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetInterface(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, 
                [System.Runtime.InteropServices.InAttribute()] int Target = 0);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Stop();
        
        /// <summary>
        /// Warm defaults to true at the call site; as a VARIANT_BOOL, true crosses as -1 and false
        /// as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Start([System.Runtime.InteropServices.InAttribute()] bool Warm = true);
        
        /// <summary>
        /// The VARIANT_BOOL result becomes false for 0 and true otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool IsComActive();
        
        /// <summary>
        /// The result is marshalled as an interface pointer and wrapped as RainbowStateInfo; that
        /// type shares its GUID with IRainbowStateInfo, so the wrapper exposes IsRunning and the
        /// indexed entry point getters.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        RainbowStateInfo GetInfo();
    }
    
    /// <summary>
    /// Repeats the five IRainbowState members with the same DispIds before adding its own, because
    /// the runtime builds this interface's slots only from what is declared here: after IUnknown's
    /// three and IDispatch's four, SetInterface is slot 7, GetInfo 11, StartWatchState 12 and
    /// StopWatchState 13. Dropping the repeats would move StartWatchState to slot 7. RainbowState
    /// carries this same GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F8E8A715-55BF-4284-AA21-881AC5606978")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowState2 : IRainbowState {
        
        /// <summary>
        /// This redeclaration hides the inherited member in C#; calls through an IRainbowState2
        /// reference bind here and use this interface's slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetInterface(
                [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, 
                [System.Runtime.InteropServices.InAttribute()] int Target = 0);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Stop();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Start([System.Runtime.InteropServices.InAttribute()] bool Warm = true);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool IsComActive();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        RainbowStateInfo GetInfo();
        
        /// <summary>
        /// Only IRainbowState2 and RainbowState expose this pair; code holding a plain
        /// IRainbowState must cast, which queries for this GUID and throws InvalidCastException if
        /// the object lacks it. Timeout is an int defaulting to 0 at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void StartWatchState([System.Runtime.InteropServices.InAttribute()] int Timeout = 0);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void StopWatchState();
    }
    
    /// <summary>
    /// Dual interface: the IsRunning getter is slot 7, get_EntryPointState 8 and get_EntryPointName
    /// 9. Its DispIds are 2, 8 and 9, not consecutive, and late-bound calls must use exactly these
    /// numbers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1D37ED13-6276-489A-86EA-4C05790285E1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowStateInfo {
        
        /// <summary>
        /// True while the loaded application runs; it reads the Running field of RainbowStateInfo_t.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool IsRunning {
            // The getter returns a VARIANT_BOOL that the runtime turns into a bool.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// SpecialName and the get_ prefix mark a parameterized property in COM terms; no property
        /// is declared around it, so C# code calls it as a method, e.g.
        /// info.get_EntryPointState(3). Index is an int whose default 0 is supplied by the
        /// compiler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int get_EntryPointState([System.Runtime.InteropServices.InAttribute()] int Index = 0);
        
        /// <summary>
        /// The returned BSTR is copied into a string and freed by the runtime; a null BSTR becomes
        /// a null string, so check before using the name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string get_EntryPointName([System.Runtime.InteropServices.InAttribute()] int Index = 0);
    }
    
    /// <summary>
    /// IUnknown-only and hidden: GetInfo is its single member, at slot 3, and it returns a struct
    /// instead of the interface pointer that IRainbowState.GetInfo returns.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1CC7C114-4627-4AFB-9D50-399C5D164001")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IRainbowStateInfoRaw {
        
        /// <summary>
        /// The native struct is copied by value into the managed out variable; ComAliasName only
        /// records the type's type library name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetInfo(
                [System.Runtime.InteropServices.ComAliasNameAttribute("RAINBOWAPPLICATIONSRVLib.RainbowStateInfo_t")] out RainbowStateInfo_t Info);
    }
    
    /// <summary>
    /// ComImport class: its GUID is the class id used when it is created, and its extern members
    /// have no bodies because each call goes to the COM object through the interface it implements,
    /// so member order in the class does not set slots. The ComSourceInterfaces string names the
    /// event interface and ends in the double null that form requires; with
    /// _IRainbowChangeLogEvents_Event it lets += hook the three Read events.
    /// ClassInterfaceType.None adds no class interface of its own.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("76210D5B-ED68-4539-B7F1-4DEA28345CF6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("RAINBOWAPPLICATIONSRVLib._IRainbowChangeLogEvents\0\0")]
    public class RainbowChangeLogClass : IRainbowChangeLog, RainbowChangeLog, _IRainbowChangeLogEvents_Event {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void SetInterface(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, 
                        [System.Runtime.InteropServices.InAttribute()] int Target = 0);
        
        /// <summary>
        /// UUID is sent as a BSTR; a null string arrives as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Read([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UUID);
        
        /// <summary>
        /// The 16-bit result arrives as a signed short, so a native 0xFFFF reads as -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern short Erase([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UUID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void Cancel();

        /// <summary>
        /// Adding a handler makes the runtime connect to the object's connection point through the
        /// event provider named on _IRainbowChangeLogEvents_Event; removing it with -= disconnects
        /// it again.
        /// </summary>
        public virtual extern event _IRainbowChangeLogEvents_ReadStartedEventHandler ReadStarted;

        public virtual extern event _IRainbowChangeLogEvents_ReadProgressEventHandler ReadProgress;

        public virtual extern event _IRainbowChangeLogEvents_ReadFinishedEventHandler ReadFinished;
    }
    
    /// <summary>
    /// C# does not limit an enum to its named members, so a State read from a RainbowChangeLogEntry
    /// may hold a number outside 0 to 12; a switch over it needs a default branch. The underlying
    /// type is int.
    /// </summary>
    public enum RainbowChangeLogState_t {
        
        ChangeLogStateNone = 0,
        
        ChangeLogStateValue = 1,
        
        ChangeLogStateErased = 2,
        
        ChangeLogStateApplicationStart = 3,
        
        ChangeLogStateApplicationStop = 4,
        
        ChangeLogStateFail = 5,
        
        ChangeLogStateTimeChanged = 6,
        
        ChangeLogStateBspLoad = 7,
        
        ChangeLogStateApplicationLoad = 8,
        
        ChangeLogStateParameterSave = 9,
        
        ChangeLogStateParameterRestore = 10,
        
        ChangeLogState_ReadFilter = 11,
        
        ChangeLogState_WriteFilter = 12,
    }
    
    /// <summary>
    /// Getter-only class with no SetInterface; RainbowDebugClass.GetControllerInfo returns an
    /// object typed by its coclass interface, RainbowControllerInfo. String getters return BSTRs
    /// that the runtime copies and frees.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E61688C5-99E0-4A1B-946D-8023E5EFEEC1")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class RainbowControllerInfoClass : IRainbowControllerInfo, RainbowControllerInfo {
        
        /// <summary>
        /// Signed 16-bit result: a native 0xFFFF reads as -1, and unchecked((ushort)id) gives back
        /// 65535.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern short DeviceId();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string GetDeviceGuid();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern string GetDeviceRevision();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string GetDeviceName();
        
        /// <summary>
        /// Signed 32-bit result: a native 0x80000000 reads as -2147483648, and unchecked((uint)n)
        /// recovers 2147483648.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int GetSerialNumber();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string GetMacAddress();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern string GetApplicationGuid();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern string GetHmiGuid();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern string GetHmi4WebGuid();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern string GetObhGuid();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern string GetBspGuid();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int GetBspVersion();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int GetBuildVersion();
        
        /// <summary>
        /// Same short type that RainbowDebugClass.SetControllerMode takes and returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern short GetControllerMode();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern short GetResetCause();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern short GetCardState();
    }
    
    /// <summary>
    /// Creatable but hidden class offering two styles of call: DispId-numbered members that carry
    /// data as strings and VARIANTs with int addresses, and Raw members that pass uint addresses
    /// and lengths with byte addresses. Besides IRainbowDebug5 it implements IRainbowDebugRaw,
    /// which RainbowDebug does not extend.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("220AC729-9015-4D54-93E7-C6993C43EE15")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RainbowDebugClass : IRainbowDebug5, RainbowDebug, IRainbowDebugRaw {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void SetInterface(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, 
                        [System.Runtime.InteropServices.InAttribute()] int Target = 0);
        
        /// <summary>
        /// Address and Length are signed here, unlike GetDataRaw's uint: an address of 0x80000000
        /// must be passed as unchecked((int)0x80000000), that is -2147483648, which has the same 32
        /// bits. The data comes back as a string, not bytes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string GetData(
                        [System.Runtime.InteropServices.InAttribute()] int Address, 
                        [System.Runtime.InteropServices.InAttribute()] int Length);
        
        /// <summary>
        /// Data travels as a BSTR; SetDataRaw is the counterpart that takes a byte address and a
        /// uint length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void SetData(
                        [System.Runtime.InteropServices.InAttribute()] int Address, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Data);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void HardwareTestStart();
        
        /// <summary>
        /// Result is a VARIANT passed by reference in both directions: the caller supplies a
        /// variable, and the object left in it depends on the VARIANT type the server writes, a
        /// BSTR becoming a string. Optional marks it omittable for late-bound clients. Timeout
        /// defaults to 0 at the call site.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string HardwareTestFunction(
                        [System.Runtime.InteropServices.InAttribute()] int Command, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string reqData, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Result, 
                        [System.Runtime.InteropServices.InAttribute()] int Timeout = 0);
        
        /// <summary>
        /// Returns a signed short, while ChangeSecurityIDRaw reports its result as an unsigned
        /// ushort through wResult; the same 16 bits read as -1 here and 65535 there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern short ChangeSecurityID(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidCurrent, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidNew);
        
        /// <summary>
        /// TestStep and Blob are typed here as a short and a BSTR, but ModuleGetTestResult hands
        /// them back as VARIANTs, so the returned objects' runtime types must be checked before
        /// casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void ModuleInitTestStep(
                        [System.Runtime.InteropServices.InAttribute()] short CID, 
                        [System.Runtime.InteropServices.InAttribute()] short TestStep, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Blob);
        
        /// <summary>
        /// TestStep and Blob are VARIANTs passed by reference in both directions; each holds
        /// whatever object the server writes, and the short return value is separate from both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern short ModuleGetTestResult(
                        [System.Runtime.InteropServices.InAttribute()] short CID, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object TestStep, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Blob);
        
        /// <summary>
        /// Same shape as ChangeSecurityID, two BSTRs in and a signed short out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern short ChangeEncryptedSecurityID(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string encryptedCurrentUuid, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string encryptedNewUuid);
        
        /// <summary>
        /// Filename goes as a BSTR and PersistantType as an int; the result is a signed short.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern short CreateTraceFile(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, 
                        [System.Runtime.InteropServices.InAttribute()] int PersistantType);
        
        /// <summary>
        /// The returned pointer is wrapped as RainbowControllerInfo, whose coclass is
        /// RainbowControllerInfoClass, so callers reach the IRainbowControllerInfo members without
        /// creating an object themselves.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern RainbowControllerInfo GetControllerInfo();
        
        /// <summary>
        /// Mode and the result use the short type that GetControllerMode returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern short SetControllerMode([System.Runtime.InteropServices.InAttribute()] short Mode);
        
        /// <summary>
        /// Data is the address the native side writes to, so a caller passes out buf[0]; Length is
        /// the only size sent with that address. Address and Length are uint, so values above
        /// int.MaxValue pass as they are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDataRaw(
                        [System.Runtime.InteropServices.InAttribute()] uint Address, 
                        [System.Runtime.InteropServices.InAttribute()] uint Length, 
                        out byte Data);
        
        /// <summary>
        /// The In attribute marks the bytes behind Data as input only; pass ref buf[0] with Length
        /// set to the count of bytes from there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDataRaw(
                        [System.Runtime.InteropServices.InAttribute()] uint Address, 
                        [System.Runtime.InteropServices.InAttribute()] uint Length, 
                        [System.Runtime.InteropServices.InAttribute()] ref byte Data);
        
        /// <summary>
        /// Request and response are each an address with an int length, and respWrittenDataLength
        /// comes back separately from respDataLength, so the two counts can differ. Command is a
        /// ushort here but an int in HardwareTestFunction, and the result is a ushort instead of a
        /// string. Timeout defaults to 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ushort HardwareTestFunctionRaw(
                        [System.Runtime.InteropServices.InAttribute()] ushort Command, 
                        [System.Runtime.InteropServices.InAttribute()] int reqDataLength, 
                        [System.Runtime.InteropServices.InAttribute()] ref byte reqData, 
                        [System.Runtime.InteropServices.InAttribute()] int respDataLength, 
                        out byte respData, 
                        out int respWrittenDataLength, 
                        [System.Runtime.InteropServices.InAttribute()] int Timeout = 0);
        
        /// <summary>
        /// guidActual and guidNew are each passed as the address of their first byte; wResult is
        /// out, so C# treats it as assigned once the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ChangeSecurityIDRaw(
                        [System.Runtime.InteropServices.InAttribute()] ref byte guidActual, 
                        [System.Runtime.InteropServices.InAttribute()] ref byte guidNew, 
                        out ushort wResult);
    }
    
    /// <summary>
    /// Creatable, hidden class whose ComSourceInterfaces entry names _IRainbowHMIEvents; together
    /// with _IRainbowHMIEvents_Event it lets += hook Display and Identification.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("02869975-A4D3-4622-B982-10CB1B5F6D75")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("RAINBOWAPPLICATIONSRVLib._IRainbowHMIEvents\0\0")]
    public class RainbowHMIClass : IRainbowHMI, RainbowHMI, _IRainbowHMIEvents_Event {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void SetInterface(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, 
                        [System.Runtime.InteropServices.InAttribute()] int Target = 0);
        
        /// <summary>
        /// Bright, Contrast and Id are signed 16-bit values, while RainbowHMIInfo_t reports fields
        /// named Bright and Contrast as single bytes; a value such as 300 fits the parameter but
        /// not a byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void FunctionKey(
                        [System.Runtime.InteropServices.InAttribute()] int Key, 
                        [System.Runtime.InteropServices.InAttribute()] short Bright, 
                        [System.Runtime.InteropServices.InAttribute()] short Contrast, 
                        [System.Runtime.InteropServices.InAttribute()] short Id);

        /// <summary>
        /// Handlers are connected to the object's connection point through the provider named on
        /// _IRainbowHMIEvents_Event and disconnected with -=.
        /// </summary>
        public virtual extern event _IRainbowHMIEvents_DisplayEventHandler Display;

        public virtual extern event _IRainbowHMIEvents_IdentificationEventHandler Identification;
    }
    
    /// <summary>
    /// Its type library flags lack FCanCreate, unlike the other classes shown, so the type is not
    /// marked creatable; the CoClass attribute on RainbowHMIInfo still maps `new RainbowHMIInfo()`
    /// to this class id. GetInfo fills a RainbowHMIInfo_t.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("95032C69-6342-4045-A2A2-A7280272BDE8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RainbowHMIInfoClass : IRainbowHMIInfo, RainbowHMIInfo, IRainbowHMIInfoRaw {
        
        /// <summary>
        /// Indexed getter called as a method, e.g. get_LedState(1); the int-backed result may hold
        /// numbers outside the named members of RainbowHMILedState_t.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("RAINBOWAPPLICATIONSRVLib.RainbowHMILedState_t")]
        public virtual extern RainbowHMILedState_t get_LedState([System.Runtime.InteropServices.InAttribute()] short Led);
        
        /// <summary>
        /// The native struct is copied into Info, with each inline array allocated at its declared
        /// length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInfo(
                        [System.Runtime.InteropServices.ComAliasNameAttribute("RAINBOWAPPLICATIONSRVLib.RainbowHMIInfo_t")] out RainbowHMIInfo_t Info);
    }
    
    /// <summary>
    /// Sequential with Pack=2 gives this layout: Delay at offsets 0 to 8, Led 9 to 10, then the
    /// eight single bytes Bright to Line at 11 to 18, one padding byte at 19 so Text starts on an
    /// even offset at 20, and Text's 428 bytes end at 447, for 448 bytes in all. Adding, removing
    /// or reordering a field moves every later offset and no longer matches the native struct.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=2)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public struct RainbowHMIInfo_t {
        
        /// <summary>
        /// Inline array: on return from GetInfo the marshaller allocates a 9-element byte[]; in
        /// default(RainbowHMIInfo_t) the field is null.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=9)]
        public byte[] Delay;
        
        /// <summary>
        /// Inline 2-byte array directly after Delay, at offsets 9 and 10.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=2)]
        public byte[] Led;
        
        public byte Bright;
        
        public byte Contrast;
        
        public byte Timeout;
        
        public byte Locked;
        
        public byte Display;
        
        public byte IsNonLatin;
        
        public byte NewPage;
        
        public byte Line;
        
        /// <summary>
        /// Copied as 214 ushort values, 428 bytes starting at offset 20; the struct carries no
        /// separate length for it.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=214)]
        public ushort[] Text;
    }
    
    /// <summary>
    /// Int-backed enum running from -1 to 3; numbers outside that range still convert into it, so
    /// code switching on it needs a default branch.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum RainbowHMILedState_t {
        
        HMILED_INVALID = -1,
        
        HMILED_OFF = 0,
        
        HMILED_ON = 1,
        
        HMILED_FLASH1 = 2,
        
        HMILED_FLASH2 = 3,
    }
    
    /// <summary>
    /// CoClass interface: `new RainbowLoader()` compiles into creating RainbowLoaderClass by its
    /// class id, and the result is typed as this interface, combining IRainbowLoader4 with the
    /// LoadProgress and LoadFinished events.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1CBCC318-FECA-466E-8914-E651EC7D4142")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowLoaderClass))]
    public interface RainbowLoader : IRainbowLoader4, _IRainbowLoaderEvents_Event {
    }
    
    /// <summary>
    /// Shares its GUID with IRainbowState2, so it names that COM interface and adds the Changed and
    /// Error events; `new RainbowState()` creates RainbowStateClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F8E8A715-55BF-4284-AA21-881AC5606978")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowStateClass))]
    public interface RainbowState : IRainbowState2, _IRainbowStateEvents_Event {
    }
    
    /// <summary>
    /// Shares its GUID with IRainbowStateInfo; it is the type IRainbowState.GetInfo returns, and
    /// its coclass is RainbowStateInfoClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1D37ED13-6276-489A-86EA-4C05790285E1")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowStateInfoClass))]
    public interface RainbowStateInfo : IRainbowStateInfo {
    }
    
    /// <summary>
    /// `new RainbowChangeLog()` creates RainbowChangeLogClass; the interface adds the three Read
    /// events to IRainbowChangeLog.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D158D227-6104-4129-AE5D-AFC988DD3EE0")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowChangeLogClass))]
    public interface RainbowChangeLog : IRainbowChangeLog, _IRainbowChangeLogEvents_Event {
    }
    
    /// <summary>
    /// Type of the result of RainbowDebugClass.GetControllerInfo; `new RainbowControllerInfo()`
    /// creates RainbowControllerInfoClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("16476306-CE7F-475A-A0C5-CB9AC91C75F9")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowControllerInfoClass))]
    public interface RainbowControllerInfo : IRainbowControllerInfo {
    }
    
    /// <summary>
    /// Extends only IRainbowDebug5, so IRainbowDebugRaw, which RainbowDebugClass also implements,
    /// is reached by casting, which performs a QueryInterface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("26F6C56F-5032-495A-AC52-9D4385A9F579")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowDebugClass))]
    public interface RainbowDebug : IRainbowDebug5 {
    }
    
    /// <summary>
    /// `new RainbowHMI()` creates RainbowHMIClass; the interface adds Display and Identification to
    /// IRainbowHMI.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("43F0521E-26C8-4786-A29B-855C70370FFD")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowHMIClass))]
    public interface RainbowHMI : IRainbowHMI, _IRainbowHMIEvents_Event {
    }
    
    /// <summary>
    /// CoClass interface for RainbowHMIInfoClass, the class whose flags do not mark it creatable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9121A873-46A8-4130-9805-D5A6697884EF")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowHMIInfoClass))]
    public interface RainbowHMIInfo : IRainbowHMIInfo {
    }
    
    /// <summary>
    /// Shares its GUID with IRainbowOnlineMonitor and adds the SetDataFinished and GetDataFinished
    /// events; `new RainbowOnlineMonitor()` creates RainbowOnlineMonitorClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CEF72023-6567-402E-9E8C-7BD64B34FE50")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(RainbowOnlineMonitorClass))]
    public interface RainbowOnlineMonitor : IRainbowOnlineMonitor, _IRainbowOnlineMonitorEvents_Event {
    }
    
    /// <summary>
    /// ComEventInterface pairs the COM source interface with the provider type that turns += and -=
    /// into connection point connects and disconnects; ComVisible(false) keeps this managed-only
    /// interface out of COM.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IRainbowLoaderEvents), typeof(_IRainbowLoaderEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IRainbowLoaderEvents_Event {
        
        event _IRainbowLoaderEvents_LoadProgressEventHandler LoadProgress;
        
        event _IRainbowLoaderEvents_LoadFinishedEventHandler LoadFinished;
    }
    
    /// <summary>
    /// Same pattern for the Changed and Error events exposed on RainbowState.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IRainbowStateEvents), typeof(_IRainbowStateEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IRainbowStateEvents_Event {
        
        event _IRainbowStateEvents_ChangedEventHandler Changed;
        
        event _IRainbowStateEvents_ErrorEventHandler Error;
    }
    
    /// <summary>
    /// Same pattern for the three Read events that RainbowChangeLogClass implements.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IRainbowChangeLogEvents), typeof(_IRainbowChangeLogEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IRainbowChangeLogEvents_Event {
        
        event _IRainbowChangeLogEvents_ReadStartedEventHandler ReadStarted;
        
        event _IRainbowChangeLogEvents_ReadProgressEventHandler ReadProgress;
        
        event _IRainbowChangeLogEvents_ReadFinishedEventHandler ReadFinished;
    }
    
    /// <summary>
    /// Same pattern for the Display and Identification events that RainbowHMIClass implements.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IRainbowHMIEvents), typeof(_IRainbowHMIEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IRainbowHMIEvents_Event {
        
        event _IRainbowHMIEvents_DisplayEventHandler Display;
        
        event _IRainbowHMIEvents_IdentificationEventHandler Identification;
    }
    
    /// <summary>
    /// Same pattern for the two Finished events exposed on RainbowOnlineMonitor.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IRainbowOnlineMonitorEvents), typeof(_IRainbowOnlineMonitorEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IRainbowOnlineMonitorEvents_Event {
        
        event _IRainbowOnlineMonitorEvents_SetDataFinishedEventHandler SetDataFinished;
        
        event _IRainbowOnlineMonitorEvents_GetDataFinishedEventHandler GetDataFinished;
    }
    
    /// <summary>
    /// One change log record as ReadProgress delivers it. Its interface id and dispatch ids are not
    /// in this project's sources; the ones given here are this declaration's own.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2EABE5E5-59F0-413A-BCD3-859D8BC1CF12")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface RainbowChangeLogEntry {
        
        /// <summary>
        /// The BSTR is copied into a string; a null BSTR gives null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string ObjectId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The runtime converts the COM DATE into a DateTime whose Kind is Unspecified, so it
        /// carries no time zone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        System.DateTime Date {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// A VARIANT returned as object: its runtime type follows the VARIANT type, and an empty
        /// VARIANT becomes null, so test before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object OldValue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Converted the same way as OldValue, and may be null or of another runtime type than
        /// OldValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object NewValue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Plain int, read separately from OldValue; the object's own runtime type can be checked
        /// with GetType().
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int OldType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        int NewType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }
        
        /// <summary>
        /// Int-backed enum; entries may carry numbers outside its named members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        RainbowChangeLogState_t State {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int AccessLevel {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
    }
}
