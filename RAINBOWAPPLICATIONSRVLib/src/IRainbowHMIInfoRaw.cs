/*
 * Declares a vtable-only COM interface whose sole method fills a RainbowHMIInfo_t structure
 * through an out parameter; a failing HRESULT surfaces as an exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FHidden)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E4E442A6-EE73-45D5-9765-FEFCF26B3550")]
public interface IRainbowHMIInfoRaw
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetInfo([ComAliasName("RAINBOWAPPLICATIONSRVLib.RainbowHMIInfo_t")] out RainbowHMIInfo_t Info);
}
