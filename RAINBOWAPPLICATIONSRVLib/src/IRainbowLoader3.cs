/*
 * Extends IRainbowLoader2 with three file operations: Upload, FileLoad and FileErase. All eleven
 * inherited members are repeated with `new`, so the managed vtable lists them before the three new
 * slots, in DispId order 1 to 14. The new calls pick their target through a PersistantType
 * argument, and Upload and FileLoad keep the Async flag with a default of true.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("E05E7688-A5AC-42EB-A8D5-1193BE03CE6D")]
public interface IRainbowLoader3 : IRainbowLoader2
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

    /// <summary>
    /// Upload is the one method whose PersistantType default is -1 rather than 0. SrcFile defaults
    /// to an empty string and Async to true, so Upload("a.bin") sends "a.bin", "", -1 and true.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void Upload([In][MarshalAs(UnmanagedType.BStr)] string DstFile, [In][MarshalAs(UnmanagedType.BStr)] [Optional][DefaultParameterValue("")] string SrcFile, [In] int PersistantType = -1, [In] bool Async = true);

    /// <summary>
    /// Guid is passed as a BSTR string, not as a System.Guid value. Version and PersistantType
    /// default to 0, so FileLoad("a.bin") sends "a.bin", "", 0, 0 and true.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void FileLoad([In][MarshalAs(UnmanagedType.BStr)] string File, [In][MarshalAs(UnmanagedType.BStr)] [Optional][DefaultParameterValue("")] string Guid, [In] int Version = 0, [In] int PersistantType = 0, [In] bool Async = true);

    /// <summary>
    /// The default of 0 matches FileLoad's PersistantType default rather than Upload's -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    void FileErase([In] int PersistantType = 0);
}
