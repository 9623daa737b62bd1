/*
 * Declares a managed binding to a COM dual interface so .NET code can call a server object through
 * either vtable or IDispatch binding. Its members cover walking an object tree from a root through
 * children, reading and writing single members and whole objects, querying object type metadata,
 * and reading or setting a clock value. Most methods end with an optional in/out VARIANT State
 * that the server can fill and the caller receives back. Several methods come in pairs: the
 * Security form repeats the plain parameter list and adds an int SecLevel before State, often
 * followed by a UnitSystem choice.
 */
namespace RAINBOWOBJECTHANDLERSRVLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport with this Guid makes the runtime look the interface up by that IID on the COM
    /// object, and no managed body exists. FDual with FDispatchable lets callers bind either
    /// through the vtable or through IDispatch using the DispIds below. Declaration order therefore
    /// fixes vtable slots and each DispId must match the server's type library. Reordering members
    /// or renumbering a DispId compiles fine but calls the wrong server method.
    /// </summary>
    [ComImport]
    [Guid("C1D748C2-CE9B-4DC2-97D6-BE7820A78EE1")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowObjectHandler6 : RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler5 {
        /// <summary>
        /// InternalCall, used on every member, leaves each body to the runtime's COM call path.
        /// ComSrv is marshaled as a bare IUnknown pointer, so it is typed only as object. Target
        /// becomes 0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        /// <summary>
        /// The SAFEARRAY of VARIANTs surfaces as System.Array, so each element arrives as object
        /// and the caller must cast it. State is Optional and In/Out: a C# caller may leave it out,
        /// and whatever the server stores there is copied back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
        Array GetAllObjectTypes([In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Unlike GetObjectTypeDescription, ObjectType has no default here and must be supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowObjectTypeInformation GetObjectTypeInformation([In] int ObjectType, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Async becomes true when omitted, the same default GetObjectTypeDescription uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation([In] [Optional] [DefaultParameterValue(true)] bool Async, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// ObjectType becomes 0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription([In] [Optional] [DefaultParameterValue(0)] int ObjectType, [In] [Optional] [DefaultParameterValue(true)] bool Async, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// No return value: all results come back through the ref VARIANTs. Only ObjectId is
        /// required, while Name, OSVersion and SerNum can be left out when not needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void GetRootObject([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object ObjectId, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Name, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object OSVersion, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object SerNum, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// ParentObjectId is a BSTR string, whereas GetRootObject hands back ObjectId as a VARIANT,
        /// so a root id obtained there must be cast or converted to string before it is passed
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
        Array GetChildObjects([In] [MarshalAs(UnmanagedType.BStr)] string ParentObjectId, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// When omitted, MemberId and Language become -1, Separator becomes "/" and Hierarchy
        /// becomes true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyName([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DefaultParameterValue(-1)] int Language, [In] [Optional] [DefaultParameterValue("/")] [MarshalAs(UnmanagedType.BStr)] string Separator, [In] [Optional] [DefaultParameterValue(true)] bool Hierarchy, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// MemberId becomes 4352 when omitted rather than -1 as in ReadMember; GetTextSecurity
        /// keeps the same default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(4352)] int MemberId, [In] [Optional] [DefaultParameterValue(-1)] int Language, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// The result is unmarshaled from a VARIANT, so its CLR type depends on the variant type
        /// the server returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMember([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Value is In/Out, so the server may alter the caller's variable during the write.
        /// MemberId has no default here, unlike ReadMember.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void WriteMember([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object Value, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// ObjectTypeDesc is Optional but marked In only, unlike State. When omitted, Dynamic
        /// becomes true and Language becomes -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObject([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(true)] bool Dynamic, [In] [Optional] [DefaultParameterValue(-1)] int Language, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// This is the only member that has neither parameters nor a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Cancel();

        /// <summary>
        /// ObjectInstData is a required In-only VARIANT. WriteAllMembers becomes true when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void WriteObject([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [MarshalAs(UnmanagedType.Struct)] ref object ObjectInstData, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc, [In] [Optional] [DefaultParameterValue(true)] bool WriteAllMembers, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Same as GetChildObjects with SecLevel, 0 when omitted, inserted before State. Callers
        /// passing State positionally must account for the extra slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
        Array GetChildObjectsSecurity([In] [MarshalAs(UnmanagedType.BStr)] string ParentObjectId, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Same as GetHierarchyName, with SecLevel placed after Hierarchy and before State.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyNameSecurity([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DefaultParameterValue(-1)] int Language, [In] [Optional] [DefaultParameterValue("/")] [MarshalAs(UnmanagedType.BStr)] string Separator, [In] [Optional] [DefaultParameterValue(true)] bool Hierarchy, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// UnitSystem crosses as the enum's underlying integer. ComAliasName records the type
        /// library alias for that enum, and UNITSYSTEM_NONE is used when it is omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTextSecurity([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(4352)] int MemberId, [In] [Optional] [DefaultParameterValue(-1)] int Language, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Optional] [DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Same as ReadMember, with SecLevel and then UnitSystem inserted before State.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMemberSecurity([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Optional] [DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Value stays third, followed by SecLevel and UnitSystem, so named arguments are less
        /// error-prone than positional ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void WriteMemberSecurity([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object Value, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Optional] [DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Same as ReadObject, with SecLevel and UnitSystem placed between ObjectTypeDesc and
        /// State.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObjectSecurity([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(true)] bool Dynamic, [In] [Optional] [DefaultParameterValue(-1)] int Language, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Optional] [DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// ObjectId and Index are required In/Out VARIANTs, so the server can replace both on
        /// return and the caller can feed the new values into the next call. MemberId and Language
        /// have no defaults here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNextObjectText([In] int MemberId, [In] int Language, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object ObjectId, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object Index, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Returns a single RainbowMemberInstanceData interface instead of a raw VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowMemberInstanceData ReadDataPropertyMember([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DefaultParameterValue(-1)] int Language, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Optional] [DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// DateTime crosses as an OLE Automation DATE. Valid is an optional In/Out VARIANT the
        /// server can set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        DateTime ReadTime([In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Valid, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Time is marshaled to an OLE Automation DATE before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void WriteTime([In] DateTime Time, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Pin is sent as a BSTR, and the int result has the same type as the SecLevel parameters.
        /// Takes no State.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        int GetSecurityLevel([In] [MarshalAs(UnmanagedType.BStr)] string Pin);

        /// <summary>
        /// Same parameters as ReadTime, but returns the raw OLE Automation double. The whole part
        /// counts days and the fraction is the time of day, so a fraction of 0.5 means 12:00.
        /// DateTime.FromOADate converts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        double ReadTimeOA([In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Valid, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);

        /// <summary>
        /// Takes the raw double form of WriteTime's value. DateTime.ToOADate produces it; for
        /// example, a fraction of 0.25 means 06:00.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void WriteTimeOA([In] double Time, [In] [Optional] [DefaultParameterValue(0)] int SecLevel, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object State);
    }
}
