/*
 * Declares a managed COM interop view of an alarm server interface that can be called both through
 * its vtable and through IDispatch, as the FDual and FDispatchable flags mark it. Every method and
 * accessor is InternalCall with no managed body, so each call goes through the runtime's COM
 * interop layer to the object that implements the interface. Vtable slots follow declaration
 * order, so inserting or reordering members shifts every later slot and breaks early-bound
 * callers. Parameters marked Optional with a DefaultParameterValue let C# callers leave them out,
 * and the compiler then supplies the listed default at the call site.
 */
using System;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    /// <summary>
    /// Derives from IRainbowAlarmSecurity and adds only GetText; the inherited members are declared
    /// again to keep the vtable layout.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9DEBCCCD-D950-4346-8604-0101997F88CB")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowAlarm3 : IRainbowAlarmSecurity
    {
        /// <summary>
        /// DispIds 1 to 3 and 5 repeat the base declarations, and 4 is unused in this chain, so any
        /// new member needs a fresh id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        new void SetInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In] object ComSrv, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int Target);
        /// <summary>
        /// ServerId is a 16-bit short and Language a 32-bit int. Unicode becomes true when omitted,
        /// so RegisterServer(3, 1033) sends Unicode as true. RegisterServerSecurity takes the same
        /// first three parameters and then adds SecLevel and UnitSystem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        new void RegisterServer([System.Runtime.InteropServices.In] short ServerId, [System.Runtime.InteropServices.In] int Language, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(true)] bool Unicode);
        /// <summary>
        /// With no argument, the compiler passes the default (short)-1 as ServerId. Any other value
        /// is passed through unchanged, and no range is checked on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        new void UnregisterServer([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue((short)-1)] short ServerId);
        /// <summary>
        /// SecLevel defaults to 0 and UnitSystem to UNITSYSTEM_NONE when they are omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        new void RegisterServerSecurity([System.Runtime.InteropServices.In] short ServerId, [System.Runtime.InteropServices.In] int Language, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(true)] bool Unicode, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int SecLevel, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] RainbowUnitSystemType_t UnitSystem);
        /// <summary>
        /// The text is returned as a BSTR and marshalled to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetText([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Format, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue((short)0)] short Type, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(-1)] int Language, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] RainbowUnitSystemType_t UnitSystem);

        /// <summary>
        /// The getter and setter share DispId 7, so late-bound callers reach them as the property
        /// get and put of one member. The setter's value is marked In and is only sent to the
        /// server. This property is separate from GetText's Language parameter, which defaults to
        /// -1 when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        int Language { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
    }
}
