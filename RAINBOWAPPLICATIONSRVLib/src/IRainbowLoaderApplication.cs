/*
 * Declares an IUnknown-only COM interface of three calls, AppInit, AppLoad and AppExit, reachable
 * solely through its vtable in this order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[Guid("34D8C87F-11FF-42AE-929C-B44530D5FE9D")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public interface IRainbowLoaderApplication
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AppInit();

    /// <summary>
    /// Data is one byte passed by reference, so the native side receives a pointer, and Len is the
    /// only size it is given.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AppLoad([In] int Len, out byte Data);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AppExit();
}
