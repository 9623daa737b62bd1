/*
 * Declares .NET views of dual COM interfaces so managed code can call a COM server that reads
 * object hierarchies, reports error text and state, and gets or sets member values. Each interface
 * is ComImport with a fixed GUID, so the runtime builds no implementation and calls go through the
 * server's vtable, or through IDispatch using the DispId numbers. The derived interfaces repeat
 * their base members with new, because a derived COM interface in .NET does not inherit the base's
 * vtable slots. Declaration order must match the server's layout.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    // Original type: RAINBOWOBJECTHANDLERSRVLib.IRainbowHierarchy2
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("BDB1D323-7E3A-49F6-A44F-39D8D790771E")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowHierarchy2 : RAINBOWOBJECTHANDLERSRVLib.IRainbowHierarchy
    {
        /// <summary>
        /// Repeated here so this slot comes first in the derived vtable, as it does in the base.
        /// Target defaults to 0 when callers omit it, and ComSrv is passed as a raw IUnknown
        /// pointer, so any COM object can be handed over.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        new void SetInterface([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] System.Object ComSrv, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Target);
        
        /// <summary>
        /// Fills the two collection objects the caller passes in; the method returns nothing
        /// itself. RootObjectId defaults to an empty BSTR and Separator to "/". Language defaults
        /// to -1, and Members defaults to true. Parameters marked Optional may be left out by
        /// late-bound or COM-aware callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void ReadHierarchy(
                    [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeInformationCollection ObjTypeInfoCol, 
                    [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeDescriptionCollection ObjTypeDescCol, 
                    [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String RootObjectId, 
                    [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language, 
                    [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("/")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String Separator, 
                    [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] System.Boolean Members);

        /// <summary>
        /// Kept after ReadHierarchy because vtable slots follow declaration order. Moving it would
        /// make the managed call land on a different server method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        new void Cancel();
    }

    // Original type: RAINBOWOBJECTHANDLERSRVLib.IRainbowInformation
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("F6374EF7-8829-4462-81FD-2010271B3D52")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowInformation
    {
        /// <summary>
        /// This interface's first slot. IRainbowInformationSecurity repeats it with the same
        /// DispId, so both interfaces reach the same dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] System.Object ComSrv, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Target);

        /// <summary>
        /// The result comes back as a BSTR and is converted to a managed string. Language defaults
        /// to -1 here, as in every other Language parameter in this file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetErrorText([System.Runtime.InteropServices.In()] System.Int32 State, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);

        /// <summary>
        /// Takes the same inputs as GetErrorText but returns nothing. Any outcome shows up only as
        /// the HRESULT, which the runtime turns into an exception when it reports failure.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        void ErrorFromState([System.Runtime.InteropServices.In()] System.Int32 State, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);

        /// <summary>
        /// A property getter written as a plain method, so managed callers must call
        /// get_InstanceDataId(...) directly. DispId 6 is the dispatch id late-bound callers use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String get_InstanceDataId([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);

        /// <summary>
        /// Also a getter written as a method, at DispId 7. DispIds 4 and 5 are not used by this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        System.Boolean get_IsRunning([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);
    }

    // Original type: RAINBOWOBJECTHANDLERSRVLib.IRainbowInformationSecurity
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("21032E4B-CC22-45E8-99FF-604F0B0BEEB3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowInformationSecurity : RAINBOWOBJECTHANDLERSRVLib.IRainbowInformation
    {
        /// <summary>
        /// These five members are repeated in the same order as in IRainbowInformation. That keeps
        /// the base slots in place before get_InstanceDataIdSecurity is added at the end of the
        /// vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        new void SetInterface([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] System.Object ComSrv, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Target);

        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetErrorText([System.Runtime.InteropServices.In()] System.Int32 State, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);

        [System.Runtime.InteropServices.DispId(3)]
        new void ErrorFromState([System.Runtime.InteropServices.In()] System.Int32 State, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);

        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String get_InstanceDataId([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);

        [System.Runtime.InteropServices.DispId(7)]
        new System.Boolean get_IsRunning([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language);

        /// <summary>
        /// The only member this interface adds. It extends get_InstanceDataId with SecLevel, which
        /// defaults to 0, and UnitSystem, which defaults to UNITSYSTEM_NONE. ComAliasName ties
        /// UnitSystem to the type library's RainbowUnitSystemType_t alias, so tools show the
        /// library's type name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String get_InstanceDataIdSecurity(
                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] System.Int32 Language, 
                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 SecLevel, 
                    [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t"), System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t.UNITSYSTEM_NONE)] RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t UnitSystem);
    }

    // Original type: RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1B142836-5D31-465F-847B-B45B51BA8954")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowMemberInstanceData
    {
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. The server can therefore hand
        /// back a number, a string, an array or another COM object, and the caller must check the
        /// runtime type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        System.Object get_Value();

        /// <summary>
        /// Shares DispId 6 with get_Value, so IDispatch sees one Value property with a get and a
        /// put. The VARIANT is passed by reference but marked In, so changes the server makes are
        /// not copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        void set_Value([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref System.Object Value);
    }

    // Original type: RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData2
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("7FC1242A-7D33-4A2D-A03B-64F37FD12474")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowMemberInstanceData2 : RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData
    {
        /// <summary>
        /// Repeated in the derived interface to keep the getter in the first vtable slot, matching
        /// IRainbowMemberInstanceData.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new System.Object get_Value();

        /// <summary>
        /// Keeps the setter in the second slot with the same DispId 6. This lets an
        /// IRainbowMemberInstanceData2 reference be used wherever the base interface's Value is
        /// read or written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        new void set_Value([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref System.Object Value);
    }
}
