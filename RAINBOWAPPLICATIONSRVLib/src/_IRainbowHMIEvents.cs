/*
 * Callback interface for an HMI source, delivering display data as a RainbowHMIInfo object and a
 * parameterless Identification notice.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// The interface binds through IDispatch, so DispIds 1 and 2 identify the callbacks and must
    /// stay with their methods.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("04DF31EF-D1D0-4549-B59D-AC277163E66F")]
    public interface _IRainbowHMIEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Display([In] [MarshalAs(UnmanagedType.Interface)] RainbowHMIInfo Data);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Identification();
    }
}
