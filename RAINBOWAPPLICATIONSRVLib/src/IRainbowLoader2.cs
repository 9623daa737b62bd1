/*
 * Extends IRainbowLoader with EraseAll, LoadAll and LoadOsStart. The members with DispIds 1 to 8
 * are redeclared with `new` because a managed COM interface must list inherited methods again for
 * its vtable to match the native one. Deleting or reordering them would shift every later slot,
 * and calls would then reach the wrong native method.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("31072320-BBEA-4CDD-BA99-113BAE6EA817")]
public interface IRainbowLoader2 : IRainbowLoader
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    new void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    new void MSRErase();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    new void MSRLoad([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    new void HMIErase();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    new void HMILoad([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    new void OBHErase();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    new void OBHLoad([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    new void LoadCancel();

    /// <summary>
    /// The new members continue the DispId sequence at 9, after the eight inherited ones.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void EraseAll();

    /// <summary>
    /// LoadAll takes one file per target in the order MSR, HMI, OBH, matching the order of the
    /// single-target load methods, and keeps the same Async default of true.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    void LoadAll([In][MarshalAs(UnmanagedType.BStr)] string MSRfile, [In][MarshalAs(UnmanagedType.BStr)] string HMIfile, [In][MarshalAs(UnmanagedType.BStr)] string OBHfile, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    void LoadOsStart();
}
