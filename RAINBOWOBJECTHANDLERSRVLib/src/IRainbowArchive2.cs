/*
 * Extends the archive interface with ReadValues2, a read call that adds a Granularity argument and
 * a two-character default separator to the arguments ReadValues takes. All eight inherited methods
 * are redeclared with new, in IRainbowArchive's order and with its DispIds, because a .NET COM
 * import does not lay out inherited members in the derived vtable; ReadValues2 therefore takes the
 * slot after CancelReadValues. Calls go through InternalCall to the COM object, strings cross as
 * BSTRs, and every redeclared optional argument keeps the default it has in the base interface.
 */
using System;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    /// <summary>
    /// Casting a COM object to this interface makes the runtime query for this interface ID,
    /// separately from the one of IRainbowArchive.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9B279D86-872D-4E2B-B930-0CF4870BE882")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowArchive2 : IRainbowArchive
    {
        /// <summary>
        /// Redeclarations start here and must stay in the base interface's order; moving one would
        /// make calls land on the wrong vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        new void SetInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In] object ComSrv, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int Target);
        /// <summary>
        /// DispId 3 matches the base interface, so late-bound callers reach the same method through
        /// either interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        new void Erase();
        /// <summary>
        /// Defaults match the base Register: MemberId -1, both COV values 0.1 and AutoStoreCycle 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        new void Register([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(-1)] int MemberId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.1f)] float COV1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0.1f)] float COV2, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int AutoStoreCycle);
        /// <summary>
        /// ObjectId defaults to an empty BSTR and MemberId to -1, as in the base interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        new void Unregister([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] string ObjectId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(-1)] int MemberId);
        /// <summary>
        /// Separator still defaults to '|' here, unlike ReadValues2 below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetConfiguration([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("|")] string Separator);
        /// <summary>
        /// Both times carry the same DateTimeConstant default as in IRainbowArchive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        new void ReadValuesSingle([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(-1)] int MemberId, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime StartTime, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime EndTime);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        new void ReadValues([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] string Ids, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("|")] string Separator, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime StartTime, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime EndTime);
        /// <summary>
        /// Last redeclared base member; ReadValues2's slot depends on every base method sitting
        /// above it in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        new void CancelReadValues();
        /// <summary>
        /// DispId 10 in the last vtable slot; Separator defaults to the two-character '|;' rather
        /// than '|', Granularity to 0, and the time defaults match ReadValues, so omitting both
        /// passes equal start and end times.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void ReadValues2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] string Ids, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("|;")] string Separator, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime StartTime, [System.Runtime.InteropServices.In][System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)][System.Runtime.InteropServices.Optional] DateTime EndTime, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue((short)0)] short Granularity);
    }
}
