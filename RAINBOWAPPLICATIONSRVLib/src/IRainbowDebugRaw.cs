/*
 * Declares an IUnknown-only COM interface that moves data as raw bytes and GUID buffers instead of
 * BSTRs and VARIANTs. It has no DispIds, so it is reached solely through its vtable, and the order
 * of its methods is binding.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FHidden)]
[Guid("5D6C4AAB-9BFF-415C-B4D4-86FAFA3C48E4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IRainbowDebugRaw
{
    /// <summary>
    /// Data is a single byte passed by reference, so the native side gets only a pointer, and
    /// Length is the only size it receives.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetDataRaw([In] uint Address, [In] uint Length, out byte Data);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDataRaw([In] uint Address, [In] uint Length, [In] ref byte Data);

    [MethodImpl(MethodImplOptions.InternalCall)]
    ushort HardwareTestFunctionRaw([In] ushort Command, [In] int reqDataLength, [In] ref byte reqData, [In] int respDataLength, out byte respData, out int respWrittenDataLength, [In][Optional][DefaultParameterValue(0)] int Timeout);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ChangeSecurityIDRaw([In] ref byte guidActual, [In] ref byte guidNew, out ushort wResult);
}
