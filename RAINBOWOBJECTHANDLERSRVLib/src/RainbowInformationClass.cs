/*
 * Declares a creatable COM class whose extern members run in the native server and are reached
 * through the interfaces it lists. The get_ members are property getters that take parameters, so
 * C# calls them as plain methods and passes the Language argument.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [Guid("804F2515-297F-47BC-BF32-446735D43F20")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RainbowInformationClass : IRainbowInformationSecurity, RainbowInformation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetErrorText([In] int State, [In] int Language = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void ErrorFromState([In] int State, [In] int Language = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_InstanceDataId([In] int Language = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(7)]
        public virtual extern bool get_IsRunning([In] int Language = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_InstanceDataIdSecurity([In] int Language = -1, [In] int SecLevel = 0, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
    }
}
