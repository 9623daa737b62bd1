/*
 * Extends the alarm interfaces with RegisterServerSecurity, a registration call that takes a
 * security level and a unit system on top of the server ID, language and Unicode flag that
 * RegisterServer takes. The three base methods are redeclared with new, in the base order, ahead
 * of it, so the new method lands in the vtable slot right after them and the inherited calls keep
 * their positions.
 */
using System;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("F0F8CDCA-10EE-4723-A956-4C7A2018CAC7")]
    [System.Runtime.InteropServices.TypeLibType((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IRainbowAlarmSecurity : IRainbowAlarm2
    {
        /// <summary>
        /// Same order and DispIds as IRainbowAlarm; a DispId only identifies the method for
        /// late-bound calls and is independent of the vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        new void SetInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In] object ComSrv, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int Target);
        /// <summary>
        /// When Unicode is omitted, true is passed, the same default RegisterServerSecurity uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        new void RegisterServer([System.Runtime.InteropServices.In] short ServerId, [System.Runtime.InteropServices.In] int Language, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(true)] bool Unicode);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        new void UnregisterServer([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue((short)-1)] short ServerId);
        /// <summary>
        /// Omitted arguments become Unicode true, SecLevel 0 and UNITSYSTEM_NONE; ComAliasName
        /// records that the enum parameter is the type library's RainbowUnitSystemType_t alias,
        /// while ServerId and Language must be given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void RegisterServerSecurity([System.Runtime.InteropServices.In] short ServerId, [System.Runtime.InteropServices.In] int Language, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(true)] bool Unicode, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0)] int SecLevel, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] RainbowUnitSystemType_t UnitSystem);
    }
}
