/*
 * Declares a dual COM interface with two calls. SetInterface takes the server object as a raw
 * IUnknown, with Target defaulting to 0, and FunctionKey passes an int key code with three short
 * values.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[Guid("43F0521E-26C8-4786-A29B-855C70370FFD")]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface IRainbowHMI
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void FunctionKey([In] int Key, [In] short Bright, [In] short Contrast, [In] short Id);
}
