/*
 * Callback interface for the completion of data writes and reads, each with a result code and
 * error text; reads also pass a length and bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// The interface is IUnknown-based with no DispIds, so callers bind by vtable slot, and
    /// reordering these two methods breaks that binding.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("B8D4E08E-873A-4392-A5B1-40E5434FBDF1")]
    public interface _IRainbowOnlineMonitorEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDataFinished([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDataFinished([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText, [In] int Len, [In] ref byte Data);
    }
}
