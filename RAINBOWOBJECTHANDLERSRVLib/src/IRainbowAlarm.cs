/*
 * Declares a dual COM interface called straight through the runtime's interop layer: SetInterface
 * hands over a COM object as a bare IUnknown, RegisterServer takes a server ID, a language code
 * and a Unicode flag, and UnregisterServer takes a server ID that defaults to -1.
 */
using System;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    /// <summary>
    /// FDual and FDispatchable let the COM object be called through its vtable or late-bound
    /// through IDispatch using the DispIds below.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("FF7D7787-3FA1-446E-8689-45A5985E61AF")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowAlarm
    {
        /// <summary>
        /// InternalCall routes the call to the runtime's COM interop; when Target is omitted, 0 is
        /// passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In] object ComSrv, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int Target);
        /// <summary>
        /// When Unicode is omitted, true is passed; ServerId and Language must always be given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void RegisterServer([System.Runtime.InteropServices.In] short ServerId, [System.Runtime.InteropServices.In] int Language, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(true)] bool Unicode);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void UnregisterServer([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue((short)-1)] short ServerId);
    }
}
