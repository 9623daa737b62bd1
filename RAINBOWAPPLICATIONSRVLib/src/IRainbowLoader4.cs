/*
 * Extends IRainbowLoader3 by one query, HasUpload, at DispId 15. Its fourteen inherited members
 * are listed again with `new`, in the same order and with the same DispIds, because the managed
 * vtable is built only from what this declaration lists. Changing that order, a DispId, or a
 * parameter's marshaling would send early-bound calls to the wrong native slot, or late-bound
 * calls to the wrong dispatch member.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("1CBCC318-FECA-466E-8914-E651EC7D4142")]
public interface IRainbowLoader4 : IRainbowLoader3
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

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    new void EraseAll();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    new void LoadAll([In][MarshalAs(UnmanagedType.BStr)] string MSRfile, [In][MarshalAs(UnmanagedType.BStr)] string HMIfile, [In][MarshalAs(UnmanagedType.BStr)] string OBHfile, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    new void LoadOsStart();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    new void Upload([In][MarshalAs(UnmanagedType.BStr)] string DstFile, [In][MarshalAs(UnmanagedType.BStr)] [Optional][DefaultParameterValue("")] string SrcFile, [In] int PersistantType = -1, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    new void FileLoad([In][MarshalAs(UnmanagedType.BStr)] string File, [In][MarshalAs(UnmanagedType.BStr)][Optional][DefaultParameterValue("")] string Guid, [In] int Version = 0, [In] int PersistantType = 0, [In] bool Async = true);

    /// <summary>
    /// The default is written as [Optional][DefaultParameterValue(0)] instead of `= 0`, but C#
    /// callers can still omit the argument and get 0, the same as in IRainbowLoader3.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    new void FileErase([In][Optional][DefaultParameterValue(0)] int PersistantType);

    /// <summary>
    /// HasUpload is the highest DispId and the last vtable slot, and it is the only member with no
    /// counterpart in IRainbowLoader3.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    bool HasUpload();
}
