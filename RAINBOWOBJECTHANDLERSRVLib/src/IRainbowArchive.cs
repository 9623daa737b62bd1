/*
 * Declares a dual COM interface for an archive: SetInterface passes in a COM object as IUnknown,
 * Register and Unregister take an object ID with an optional member ID, GetConfiguration returns
 * one string, ReadValuesSingle and ReadValues take a start and end time, and Erase and
 * CancelReadValues take no arguments. Every call goes to the COM object through InternalCall, and
 * strings cross as BSTRs. Both read methods return void, so nothing read comes back through these
 * calls themselves.
 */
using System;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    /// <summary>
    /// FDual and FDispatchable let the object be called by vtable slot or by DispId through
    /// IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9ED8CA90-198F-4467-A78F-BF57DB11C3D7")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowArchive
    {
        /// <summary>
        /// ComSrv is marshaled as a bare IUnknown pointer; Target defaults to 0 when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In] object ComSrv, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int Target);
        /// <summary>
        /// No arguments and no result; DispId 3 lets late-bound callers reach it by ID as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Erase();
        /// <summary>
        /// ObjectId has no default and must be passed; omitted arguments become MemberId -1, COV1
        /// and COV2 0.1 and AutoStoreCycle 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Register([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(-1)] int MemberId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.1f)] float COV1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.1f)] float COV2, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int AutoStoreCycle);
        /// <summary>
        /// Both arguments are optional: ObjectId defaults to an empty BSTR and MemberId to -1, the
        /// same member default Register uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void Unregister([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] string ObjectId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(-1)] int MemberId);
        /// <summary>
        /// Returns one BSTR produced by the COM object; Separator is sent along with the call and
        /// defaults to '|' when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetConfiguration([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("|")] string Separator);
        /// <summary>
        /// StartTime and EndTime both default to the same DateTimeConstant tick value, so a call
        /// that omits both passes equal start and end times.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void ReadValuesSingle([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(-1)] int MemberId, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime StartTime, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime EndTime);
        /// <summary>
        /// Ids is a single BSTR, empty by default, and Separator defaults to '|', the same default
        /// GetConfiguration uses; the time defaults match ReadValuesSingle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void ReadValues([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] string Ids, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("|")] string Separator, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime StartTime, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime EndTime);
        /// <summary>
        /// Takes no arguments and returns nothing; it is a call of its own, separate from the read
        /// methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void CancelReadValues();
    }
}
