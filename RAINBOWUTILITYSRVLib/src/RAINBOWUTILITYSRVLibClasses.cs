/*
 * Declares .NET bindings for a COM type library, covering dispatch interfaces, creatable classes
 * and event sinks for configuration, logging and file services. Writing new on one of the
 * CoClass-marked interfaces makes the runtime create the class named in its attribute. Every
 * extern member call is forwarded to the COM object under the dispatch id it carries. Server
 * events reach .NET through the *_Event interfaces, whose ComEventInterface attribute names the
 * provider type that links delegate handlers to the matching source interface. Only the scripting
 * and TAPI sources declare events; the config, RAS and file sources are empty.
 */
namespace RAINBOWUTILITYSRVLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outgoing interface for scripting events. It is IDispatch-only, so the server raises Thread
    /// through Invoke with dispatch id 1, and that id, not the method name, is what binds the
    /// callback.
    /// </summary>
    [ComImport, Guid("97F4D713-F388-43C5-A3CF-9CA5D50EDCBC"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowScriptingEvents
    {
        /// <summary>
        /// The BSTR parameter is marshalled to a .NET string, and the thread id arrives as a plain
        /// 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Thread([In, MarshalAs(UnmanagedType.BStr)] string Parameter, [In] int ThreadId);
    }

    /// <summary>
    /// Source interface for device notifications. DeviceConnected is dispatch id 1 and
    /// DeviceDisconnected is id 2, so swapping the ids would route each callback to the other
    /// handler.
    /// </summary>
    [ComImport, Guid("D1EE7445-CB5D-42F1-BDB6-C4FB01986FA8"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowTAPIEvents
    {
        /// <summary>
        /// The handle travels as a plain 32-bit int; the stdole.OLE_HANDLE alias only records the
        /// type library's name for that type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void DeviceConnected([In, MarshalAs(UnmanagedType.BStr)] string Device, [In, ComAliasName("stdole.OLE_HANDLE")] int DeviceHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void DeviceDisconnected([In, MarshalAs(UnmanagedType.BStr)] string Device);
    }
    /// <summary>
    /// Empty source interfaces for config, RAS and file I/O events. They declare no methods, so
    /// sinks for them receive no callbacks.
    /// </summary>
    [ComImport, Guid("251632FE-C7E0-4EA3-B209-E9B08143BA31"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowConfigEvents
    {
    }

    [ComImport, Guid("3288D938-6415-4EF4-94FF-ED01565C7568"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowRASEvents
    {
    }

    [ComImport, Guid("B9433B4B-19AE-4580-95F5-A22D19DCA43D"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowFileIOEvents
    {
    }

    /// <summary>
    /// Handler delegates, hidden from COM, whose signatures match the event methods one for one.
    /// Adding one through an _Event interface subscribes it to the server.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowScriptingEvents_ThreadEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Parameter, [In] int ThreadId);

    [ComVisible(false)]
    public delegate void _IRainbowTAPIEvents_DeviceConnectedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Device, [In, ComAliasName("stdole.OLE_HANDLE")] int DeviceHandle);

    [ComVisible(false)]
    public delegate void _IRainbowTAPIEvents_DeviceDisconnectedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Device);

    /// <summary>
    /// Event-side views of the empty sources; with no members they offer nothing to subscribe to.
    /// </summary>
    [ComEventInterface(typeof(_IRainbowConfigEvents), typeof(_IRainbowConfigEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowConfigEvents_Event
    {
    }

    [ComEventInterface(typeof(_IRainbowRASEvents), typeof(_IRainbowRASEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowRASEvents_Event
    {
    }

    [ComEventInterface(typeof(_IRainbowFileIOEvents), typeof(_IRainbowFileIOEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowFileIOEvents_Event
    {
    }

    /// <summary>
    /// Adding a handler to Thread goes through the provider type named in the attribute, which
    /// connects to the server's _IRainbowScriptingEvents source.
    /// </summary>
    [ComEventInterface(typeof(_IRainbowScriptingEvents), typeof(_IRainbowScriptingEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowScriptingEvents_Event
    {
        event _IRainbowScriptingEvents_ThreadEventHandler Thread;
    }

    [ComEventInterface(typeof(_IRainbowTAPIEvents), typeof(_IRainbowTAPIEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowTAPIEvents_Event
    {
        event _IRainbowTAPIEvents_DeviceConnectedEventHandler DeviceConnected;
        event _IRainbowTAPIEvents_DeviceDisconnectedEventHandler DeviceDisconnected;
    }

    /// <summary>
    /// new RainbowConfig() creates a RainbowConfigClass, and the result exposes both
    /// IRainbowConfig2 and the empty config event interface.
    /// </summary>
    [ComImport, Guid("C383D946-5FE0-4154-A3D4-202D7853C775"), CoClass(typeof(RainbowConfigClass))]
    public interface RainbowConfig : IRainbowConfig2, _IRainbowConfigEvents_Event
    {
    }

    /// <summary>
    /// The class id of the configuration server is not in this project's sources; the one given
    /// here is this declaration's own.
    /// </summary>
    [ComImport, Guid("97493DFA-6412-40E8-9608-F2D2ACFA7973"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("RAINBOWUTILITYSRVLib._IRainbowConfigEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowConfigClass : IRainbowConfig2, RainbowConfig, _IRainbowConfigEvents_Event
    {
        /// <summary>
        /// Each member is an extern InternalCall stub with no .NET body, and the runtime forwards
        /// the call to the COM object. DateTime arguments and results cross as OLE automation
        /// dates. When UpdateTimeZone is omitted, true is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void SetLocalTime([In] DateTime datetime, [Optional] [DefaultParameterValue(true)] [In] bool UpdateTimeZone);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern DateTime GetLocalTime();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void SetSystemTime([In] DateTime datetime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern DateTime GetSystemTime();
        /// <summary>
        /// Dispatch ids skip 5 and 6 at this point, and each id must still match the server's
        /// because calls bind by id. When TimeZone is omitted, an empty string is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern DateTime ConvertSystemTimeToLocalTime([In] DateTime SystemTime, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string TimeZone);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern DateTime ConvertLocalTimeToSystemTime([In] DateTime LocalTime, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string TimeZone);
        /// <summary>
        /// A call with no arguments passes Prefix "", MaxPort 0 and Separators ","; the result
        /// comes back as a single string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EnumAvailableCommPorts([Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string Prefix, [Optional] [DefaultParameterValue((short)(0))] [In] short MaxPort, [Optional] [DefaultParameterValue(",")] [In] [MarshalAs(UnmanagedType.BStr)] string Separators);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Reboot();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void RestartHTTPD();
        /// <summary>
        /// The SAFEARRAY of VARIANT comes back as a System.Array whose elements are objects, so
        /// callers must cast each one. The defaults are CharSet 1, Name "" and FixPitch true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        public virtual extern Array EnumFontFamilies([Optional] [DefaultParameterValue((short)(1))] [In] short CharSet, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string Name, [Optional] [DefaultParameterValue(true)] [In] bool FixPitch);
    }

    /// <summary>
    /// The logging server's interface and class ids and its dispatch ids are not in this
    /// project's sources; the ones given here are this declaration's own.
    /// </summary>
    [ComImport, Guid("AD5B3856-8270-47BD-BB85-9407CB331233"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowLogging
    {
        /// <summary>
        /// The interface is dual, so calls can bind through the vtable in declared order as well as
        /// through dispatch ids. Reordering these members would change that vtable layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Close();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Error([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void History([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Trace([In, MarshalAs(UnmanagedType.BStr)] string Text);
    }

    /// <summary>
    /// Shares IRainbowLogging's interface id and adds only the CoClass link, so new
    /// RainbowLogging() yields a RainbowLoggingClass usable as IRainbowLogging.
    /// </summary>
    [ComImport, Guid("AD5B3856-8270-47BD-BB85-9407CB331233"), CoClass(typeof(RainbowLoggingClass))]
    public interface RainbowLogging : IRainbowLogging
    {
    }

    /// <summary>
    /// The class has no ComSourceInterfaces, so logging objects raise no events.
    /// ClassInterfaceType.None means only the listed interfaces are exposed.
    /// </summary>
    [ComImport, Guid("C8F12493-4C75-4633-B01E-D37C19413C4E"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowLoggingClass : IRainbowLogging, RainbowLogging
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Close();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Error([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void History([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Trace([In, MarshalAs(UnmanagedType.BStr)] string Text);
    }

    /// <summary>
    /// The file server's interface and class ids and its dispatch ids are not in this project's
    /// sources; the ones given here are this declaration's own. Compress takes a level, -1 for
    /// the default.
    /// </summary>
    [ComImport, Guid("3CC41944-8993-4A16-8F13-F09CDE524E26"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowFileIO
    {
        /// <summary>
        /// Source and Destination travel as BSTRs, and Level is passed as a 32-bit int without
        /// change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Compress([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Destination, [In] int Level);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Uncompress([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Destination);
    }

    /// <summary>
    /// Like RainbowLogging, it reuses its base interface's id; it also takes in the empty file I/O
    /// event interface.
    /// </summary>
    [ComImport, Guid("3CC41944-8993-4A16-8F13-F09CDE524E26"), CoClass(typeof(RainbowFileIOClass))]
    public interface RainbowFileIO : IRainbowFileIO, _IRainbowFileIOEvents_Event
    {
    }

    /// <summary>
    /// The ComSourceInterfaces string lists source interface names separated by null characters and
    /// ends with a double null.
    /// </summary>
    [ComImport, Guid("57EFA916-B1B5-4364-89AE-9087D2B7FCCC"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("RAINBOWUTILITYSRVLib._IRainbowFileIOEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowFileIOClass : IRainbowFileIO, RainbowFileIO, _IRainbowFileIOEvents_Event
    {
        /// <summary>
        /// These implement IRainbowFileIO by matching signatures, and their dispatch ids repeat the
        /// interface's, so both call paths reach the same server method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Compress([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Destination, [In] int Level);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Uncompress([In, MarshalAs(UnmanagedType.BStr)] string Source, [In, MarshalAs(UnmanagedType.BStr)] string Destination);
    }
}
