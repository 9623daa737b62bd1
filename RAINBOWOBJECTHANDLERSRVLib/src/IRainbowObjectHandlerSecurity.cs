/*
 * Declares a dual COM interface for calling an object handler server from .NET, marking the
 * interop layout that the runtime uses to reach it by vtable or by IDispatch. The first fourteen
 * members redeclare the inherited IRainbowObjectHandler2 methods with the new modifier, and six
 * Security variants follow that add SecLevel and, in four of them, UnitSystem. Almost every call
 * carries a trailing by-ref State VARIANT that the server can overwrite. CS1591 is disabled
 * because none of these public members carry XML documentation.
 */
#pragma warning disable CS1591

namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    
    
    /// <summary>
    /// FDual with InterfaceIsDual lets callers bind through the vtable or through IDispatch by
    /// DispId. The runtime builds vtable slots from the order in which members are declared here.
    /// Base interfaces do not add their slots to a ComImport interface, which is why the inherited
    /// methods are declared again below. Reordering, removing or inserting members shifts every
    /// later slot and calls the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("A27CF907-407E-4251-899A-56E5EF5A4025")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IRainbowObjectHandlerSecurity : RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectHandler2
    {
        
        /// <summary>
        /// The new modifier hides the IRainbowObjectHandler2 member of the same name so that this
        /// interface gets its own slot in the same position. ComSrv is passed as a raw IUnknown
        /// pointer, so any COM object is accepted without a cast to a specific interface. Target
        /// falls back to 0 through an ordinary C# default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new void SetInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, [System.Runtime.InteropServices.InAttribute()] int Target = 0);
        
        /// <summary>
        /// The result is a SAFEARRAY of VARIANTs surfaced as System.Array, not object[], so its
        /// lower bound is not fixed at zero. Read it through GetLowerBound and GetUpperBound. State
        /// is an optional VARIANT passed both ways, so any value the server puts in it is copied
        /// back into the caller's variable after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        new System.Array GetAllObjectTypes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This method takes a single object type number and returns one
        /// RainbowObjectTypeInformation, marshaled as an interface pointer and wrapped in a runtime
        /// callable wrapper. Use Marshal.ReleaseComObject if the server object must be released
        /// before garbage collection. State behaves as in the other methods and carries server
        /// output back to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RAINBOWOBJECTHANDLERSRVLib.RainbowObjectTypeInformation GetObjectTypeInformation([System.Runtime.InteropServices.InAttribute()] int ObjectType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// Async defaults to true when the caller omits it, through DefaultParameterValue on an
        /// Optional parameter. The result is a collection interface rather than an array, unlike
        /// GetAllObjectTypes, which returns a plain SAFEARRAY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Async, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// Both ObjectType (default 0) and Async (default true) are optional. A call that passes
        /// only State therefore sends ObjectType 0 and Async true to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int ObjectType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Async, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This method has no return value. All five results come back through by-ref VARIANTs
        /// marked In and Out, so the caller must pass variables rather than values. ObjectId is the
        /// only one that is not optional, and the others may be left out by callers that do not
        /// need them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        new void GetRootObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object OSVersion, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object SerNum, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// ParentObjectId is marshaled as a BSTR. The child list returns as a SAFEARRAY of VARIANTs
        /// with the same bounds caveat as GetAllObjectTypes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        new System.Array GetChildObjects([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParentObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// Four optional parameters have declared defaults. For example, a call with only ObjectId
        /// and State sends MemberId -1, Language -1, Separator "/" and Hierarchy true. The result
        /// is a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetHierarchyName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Language, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("/")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Separator, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Hierarchy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// MemberId defaults to 4352 here, while the other member-reading methods default it to -1.
        /// Code that switches between GetText and ReadMember without passing MemberId explicitly
        /// therefore sends different member ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(4352)] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Language, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// The member value comes back as a VARIANT marshaled to object. Its runtime type depends
        /// on what the server returns, so cast or convert it only after checking the type. MemberId
        /// defaults to -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object ReadMember([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// Value is required and is passed by reference both ways. The caller must supply a
        /// variable, and after the call that variable holds whatever the server left in the
        /// VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        new void WriteMember([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// ObjectTypeDesc is by-ref but marked In only, so it is marshaled to the server and is not
        /// declared to carry changes back, unlike State. Dynamic defaults to true and Language to
        /// -1. The collection returned is the IRainbowObjectInstanceDataCollection declared
        /// alongside this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection ReadObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Dynamic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Language, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectTypeDesc, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// Cancel takes no arguments and returns nothing, so it cannot name which pending request
        /// to stop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        new void Cancel();
        
        /// <summary>
        /// ObjectInstData is required and passed by reference in only. ObjectTypeDesc is optional
        /// and also in only. WriteAllMembers defaults to true. Only State is declared to return
        /// data to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        new void WriteObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectInstData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectTypeDesc, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool WriteAllMembers, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This is the first member not redeclared from the base, so its DispId and slot follow
        /// directly after WriteObject. It mirrors GetChildObjects with an extra SecLevel that
        /// defaults to 0, placed before State.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        System.Array GetChildObjectsSecurity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParentObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int SecLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This method mirrors GetHierarchyName with the same defaults. SecLevel (default 0) is
        /// inserted after Hierarchy and before State. Positional callers moving from the base
        /// method must add the argument in that position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHierarchyNameSecurity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Language, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("/")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Separator, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Hierarchy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int SecLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This method mirrors GetText, keeping the 4352 MemberId default, and adds SecLevel
        /// (default 0) and UnitSystem. UnitSystem defaults to UNITSYSTEM_NONE. ComAliasName keeps
        /// the type library's alias name for the enum type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetTextSecurity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(4352)] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Language, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int SecLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [System.Runtime.InteropServices.ComAliasNameAttribute("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t UnitSystem, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This method mirrors ReadMember and adds SecLevel and UnitSystem between MemberId and
        /// State, with defaults 0 and UNITSYSTEM_NONE.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object ReadMemberSecurity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int SecLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [System.Runtime.InteropServices.ComAliasNameAttribute("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t UnitSystem, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This method mirrors WriteMember with a required, two-way Value. The optional SecLevel
        /// and UnitSystem come after Value, so MemberId and Value must still be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void WriteMemberSecurity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int MemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int SecLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [System.Runtime.InteropServices.ComAliasNameAttribute("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t UnitSystem, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
        
        /// <summary>
        /// This method mirrors ReadObject, with the in-only ObjectTypeDesc and defaults Dynamic
        /// true and Language -1. SecLevel and UnitSystem are appended before State. It is the last
        /// slot, so any further member must be added after it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection ReadObjectSecurity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Dynamic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Language, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectTypeDesc, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int SecLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [System.Runtime.InteropServices.ComAliasNameAttribute("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t UnitSystem, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object State);
    }
}
