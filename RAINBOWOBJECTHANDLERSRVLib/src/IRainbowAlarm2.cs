/*
 * Extends the alarm interface under its own interface ID while keeping the same three methods and
 * DispIds 1 to 3, adding no new members. A .NET COM import does not carry inherited members into
 * its own vtable, so the three base methods are redeclared with new, in the base's order, to keep
 * slot positions matching the COM interface.
 */
using System;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("41511647-1D34-4044-9DC9-5223B9CB2F0C")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowAlarm2 : IRainbowAlarm
    {
        /// <summary>
        /// Redeclared first, so it takes the first slot after the IDispatch methods; reordering
        /// these three would send calls to the wrong COM methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        new void SetInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In] object ComSrv, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int Target);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        new void RegisterServer([System.Runtime.InteropServices.In] short ServerId, [System.Runtime.InteropServices.In] int Language, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(true)] bool Unicode);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        new void UnregisterServer([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue((short)-1)] short ServerId);
    }
}
