/*
 * Exposes one read-only indexed property, LedState, on a dual, non-extensible COM interface.
 * SpecialName with the get_ prefix marks the method as that property's getter, which takes a short
 * LED index and returns RainbowHMILedState_t.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

[ComImport]
[Guid("9121A873-46A8-4130-9805-D5A6697884EF")]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
public interface IRainbowHMIInfo
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(2)]
    [return: ComAliasName("RAINBOWAPPLICATIONSRVLib.RainbowHMILedState_t")]
    RainbowHMILedState_t get_LedState([In] short Led);
}
