/*
 * Declares the base dual COM loader interface. SetInterface hands in the server object as an
 * IUnknown, then paired erase and load calls act on three targets named MSR, HMI and OBH, and
 * LoadCancel takes no arguments. Every load method takes a file name and an Async flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("C2F014C9-20CB-404D-8208-4CBE21958E31")]
public interface IRainbowLoader
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void MSRErase();

    /// <summary>
    /// Async defaults to true, so a call such as MSRLoad("a.bin") passes true to the server; the
    /// HMI and OBH loads share the same default.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void MSRLoad([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void HMIErase();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void HMILoad([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void OBHErase();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void OBHLoad([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void LoadCancel();
}
