/*
 * Declares a COM interface that .NET callers use to reach an object handler implemented outside
 * the runtime, extending IRainbowObjectHandler4. Callers hand it a server object through
 * SetInterface, find objects with GetRootObject and GetChildObjects, and read or write them as
 * single members, whole objects, text or hierarchy names. Most methods end with an optional in/out
 * State variant that the COM side can fill on return. The Security variants add a SecLevel that
 * defaults to 0, and some also add a UnitSystem that defaults to UNITSYSTEM_NONE. Optional
 * parameters carry default values, so C# callers can leave them out.
 */
namespace RAINBOWOBJECTHANDLERSRVLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the runtime queries for when a COM object is cast to this type,
    /// so it must match the server's registration. ComImport with FDual means calls go through
    /// vtable slots in the order the methods are declared, so reordering, inserting or removing a
    /// method shifts every later slot. Late-bound IDispatch callers use the DispIds 1 to 24
    /// instead. InternalCall marks each method as implemented by the runtime's COM stub rather than
    /// in managed code. Each ref object parameter is marshalled as a VARIANT, so an uninitialised
    /// argument reaches the server as VT_EMPTY.
    /// </summary>
    [System.Runtime.InteropServices.Guid(@"6E94B41B-87FD-409E-9D9D-4F94BD279900")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowObjectHandler5 : IRainbowObjectHandler4 {
        
        // Backing method for IRainbowObjectHandler5.SetInterface
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetInterface(
                    [In()]
                    [MarshalAs(UnmanagedType.IUnknown)]
                    object ComSrv, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int Target);
        
        // Backing method for IRainbowObjectHandler5.GetAllObjectTypes
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        System.Array GetAllObjectTypes(
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetObjectTypeInformation
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowObjectTypeInformation GetObjectTypeInformation(
                    [In()]
                    int ObjectType, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetAllObjectTypeInformation
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation(
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(true)]
                    bool Async, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetObjectTypeDescription
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription(
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int ObjectType, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(true)]
                    bool Async, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetRootObject
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetRootObject(
                    [In()]
                    [Out()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object ObjectId, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object Name, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object OSVersion, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object SerNum, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetChildObjects
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        System.Array GetChildObjects(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ParentObjectId, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetHierarchyName
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetHierarchyName(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int MemberId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int Language, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue("/")]
                    [MarshalAs(UnmanagedType.BStr)]
                    string Separator, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(true)]
                    bool Hierarchy, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetText
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue((int)(4352))]
                    int MemberId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int Language, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.ReadMember
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMember(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int MemberId, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.WriteMember
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteMember(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    int MemberId, 
                    [In()]
                    [Out()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object Value, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.ReadObject
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObject(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(true)]
                    bool Dynamic, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int Language, 
                    [In()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object ObjectTypeDesc, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);

        // Backing method for IRainbowObjectHandler5.Cancel
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Cancel();

        // Backing method for IRainbowObjectHandler5.WriteObject
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteObject(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object ObjectInstData, 
                    [In()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object ObjectTypeDesc, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(true)]
                    bool WriteAllMembers, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetChildObjectsSecurity
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        System.Array GetChildObjectsSecurity(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ParentObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetHierarchyNameSecurity
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetHierarchyNameSecurity(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int MemberId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int Language, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue("/")]
                    [MarshalAs(UnmanagedType.BStr)]
                    string Separator, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(true)]
                    bool Hierarchy, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetTextSecurity
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetTextSecurity(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue((int)(4352))]
                    int MemberId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int Language, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)]
                    [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")]
                    RainbowUnitSystemType_t UnitSystem, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.ReadMemberSecurity
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMemberSecurity(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int MemberId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)]
                    [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")]
                    RainbowUnitSystemType_t UnitSystem, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.WriteMemberSecurity
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteMemberSecurity(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    int MemberId, 
                    [In()]
                    [Out()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object Value, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)]
                    [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")]
                    RainbowUnitSystemType_t UnitSystem, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.ReadObjectSecurity
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObjectSecurity(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(true)]
                    bool Dynamic, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int Language, 
                    [In()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object ObjectTypeDesc, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)]
                    [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")]
                    RainbowUnitSystemType_t UnitSystem, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.GetNextObjectText
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetNextObjectText(
                    [In()]
                    int MemberId, 
                    [In()]
                    int Language, 
                    [In()]
                    [Out()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object ObjectId, 
                    [In()]
                    [Out()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object Index, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.ReadDataPropertyMember
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowMemberInstanceData ReadDataPropertyMember(
                    [In()]
                    [MarshalAs(UnmanagedType.BStr)]
                    string ObjectId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int MemberId, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(-1)]
                    int Language, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)]
                    [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")]
                    RainbowUnitSystemType_t UnitSystem, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.ReadTime
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.DateTime ReadTime(
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object Valid, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
        
        // Backing method for IRainbowObjectHandler5.WriteTime
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteTime(
                    [In()]
                    System.DateTime Time, 
                    [In()]
                    [Optional()]
                    [DefaultParameterValue(0)]
                    int SecLevel, 
                    [In()]
                    [Out()]
                    [Optional()]
                    [MarshalAs(UnmanagedType.Struct)]
                    ref object State);
    }
}
