namespace RAINBOWUTILITYSRVLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only event interface: the native source calls it through IDispatch::Invoke by
    /// DispId, so the GUID and DispIds must match the type library exactly.
    /// </summary>
    [ComImport, Guid("97F4D713-F388-43C5-A3CF-9CA5D50EDCBC"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowScriptingEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Thread([In, MarshalAs(UnmanagedType.BStr)] string Parameter, [In] int ThreadId);
    }

    [ComImport, Guid("D1EE7445-CB5D-42F1-BDB6-C4FB01986FA8"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowTAPIEvents
    {
        /// <summary>
        /// DispIds, not declaration order, route each event; renumbering breaks delivery silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void DeviceConnected([In, MarshalAs(UnmanagedType.BStr)] string Device, [In, ComAliasName("stdole.OLE_HANDLE")] int DeviceHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void DeviceDisconnected([In, MarshalAs(UnmanagedType.BStr)] string Device);
    }
}
