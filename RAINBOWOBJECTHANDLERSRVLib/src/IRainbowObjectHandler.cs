/*
 * Declares two COM interfaces through which managed code calls an unmanaged object that reads and
 * writes typed objects and their members, addressed by string ids. The interop attributes set how
 * arguments cross the boundary: strings as BSTR, loose values and the shared State argument as
 * VARIANT, and lists as SAFEARRAYs of VARIANT. The second interface repeats every member of the
 * first, in the same order and with the same DispIds, and then adds one write method. Because both
 * are dual, calls can go through the vtable or through IDispatch by DispId.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the IID used by QueryInterface when a COM object is cast to this interface, so
    /// it must match the type library exactly. FDual means the vtable and the DispIds must both
    /// stay in step with the unmanaged side.
    /// </summary>
    [Guid("5817ACA5-A8A1-4F28-9924-CF16C67292C3")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IRainbowObjectHandler
    {
        
        /// <summary>
        /// Target is a plain int with a C# default of 0. ComSrv is passed as a raw IUnknown
        /// pointer, so any COM object can be handed in without a narrower managed interface.
        /// </summary>
        [DispId(1)]
        void SetInterface([MarshalAs(UnmanagedType.IUnknown), In()] object ComSrv, [In()] int Target = 0);
        
        /// <summary>
        /// Every optional ref State parameter is marshalled as an in/out VARIANT. When a caller
        /// omits it, COM interop passes Type.Missing, which the server receives as a missing
        /// argument. The SafeArray of VT_VARIANT arrives as a System.Array of boxed objects, so
        /// callers must cast each element.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        System.Array GetAllObjectTypes([Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// The result is marshalled as an interface pointer and wrapped in a runtime callable
        /// wrapper. Callers release it through Marshal.ReleaseComObject, or let the garbage
        /// collector do so.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowObjectTypeInformation GetObjectTypeInformation([In()] int ObjectType, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation([Optional()] [DefaultParameterValue(true)] [In()] bool Async, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription([Optional()] [DefaultParameterValue(0)] [In()] int ObjectType, [Optional()] [DefaultParameterValue(true)] [In()] bool Async, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// Returns nothing directly. ObjectId, Name, OSVersion and SerNum are all in/out VARIANTs,
        /// so results come back through the ref arguments, and only ObjectId must be supplied.
        /// </summary>
        [DispId(6)]
        void GetRootObject([MarshalAs(UnmanagedType.Struct), In(), Out()] ref object ObjectId, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object Name, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object OSVersion, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object SerNum, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// ParentObjectId is sent as a BSTR. The returned VARIANT array has the same element
        /// handling as GetAllObjectTypes.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        System.Array GetChildObjects([MarshalAs(UnmanagedType.BStr), In()] string ParentObjectId, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// The defaults are MemberId -1, Language -1, Separator "/" and Hierarchy true. A C# caller
        /// that names only ObjectId therefore sends exactly these values.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyName([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(-1)] [In()] int MemberId, [Optional()] [DefaultParameterValue(-1)] [In()] int Language, [Optional()] [DefaultParameterValue("/")] [MarshalAs(UnmanagedType.BStr), In()] string Separator, [Optional()] [DefaultParameterValue(true)] [In()] bool Hierarchy, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// The default MemberId here is 4352 rather than the -1 used by GetHierarchyName and
        /// ReadMember. Omitting it therefore selects a specific member, not the -1 value.
        /// </summary>
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(4352)] [In()] int MemberId, [Optional()] [DefaultParameterValue(-1)] [In()] int Language, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// The returned VARIANT becomes a boxed object whose runtime type depends on the VARIANT
        /// type the server fills in.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMember([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(-1)] [In()] int MemberId, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// Value is in/out, so after the call the server may have changed the caller's variable.
        /// </summary>
        [DispId(11)]
        void WriteMember([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [In()] int MemberId, [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object Value, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// ObjectTypeDesc is marked In only, unlike State. Changes the server makes to it are not
        /// copied back to the caller.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObject([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(true)] [In()] bool Dynamic, [Optional()] [DefaultParameterValue(-1)] [In()] int Language, [Optional()] [MarshalAs(UnmanagedType.Struct), In()] ref object ObjectTypeDesc, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        /// <summary>
        /// Takes no arguments and returns nothing. The interface carries no state, so any link to
        /// calls already in progress lies with the COM object.
        /// </summary>
        [DispId(13)]
        void Cancel();
    }
    
    /// <summary>
    /// Has its own IID, so a server object that supports only the first interface fails the cast to
    /// this one with an InvalidCastException. Interop does not lay out inherited COM methods in the
    /// derived vtable. That is why the inherited members are declared again with new, in the same
    /// slot order, and why hiding warning 108 is disabled around them.
    /// </summary>
    [Guid("62C15A3F-6CF5-4F62-8988-48AE8D982C23")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IRainbowObjectHandler2 : IRainbowObjectHandler
    {
        #pragma warning disable 108
        
        /// <summary>
        /// From here down to Cancel, each entry must mirror the base declaration exactly in order,
        /// signature, marshalling and DispId. Reordering or dropping one shifts every later vtable
        /// slot.
        /// </summary>
        [DispId(1)]
        new void SetInterface([MarshalAs(UnmanagedType.IUnknown), In()] object ComSrv, [In()] int Target = 0);
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        new System.Array GetAllObjectTypes([Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new RainbowObjectTypeInformation GetObjectTypeInformation([In()] int ObjectType, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation([Optional()] [DefaultParameterValue(true)] [In()] bool Async, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription([Optional()] [DefaultParameterValue(0)] [In()] int ObjectType, [Optional()] [DefaultParameterValue(true)] [In()] bool Async, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(6)]
        new void GetRootObject([MarshalAs(UnmanagedType.Struct), In(), Out()] ref object ObjectId, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object Name, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object OSVersion, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object SerNum, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        new System.Array GetChildObjects([MarshalAs(UnmanagedType.BStr), In()] string ParentObjectId, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetHierarchyName([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(-1)] [In()] int MemberId, [Optional()] [DefaultParameterValue(-1)] [In()] int Language, [Optional()] [DefaultParameterValue("/")] [MarshalAs(UnmanagedType.BStr), In()] string Separator, [Optional()] [DefaultParameterValue(true)] [In()] bool Hierarchy, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetText([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(4352)] [In()] int MemberId, [Optional()] [DefaultParameterValue(-1)] [In()] int Language, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object ReadMember([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(-1)] [In()] int MemberId, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(11)]
        new void WriteMember([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [In()] int MemberId, [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object Value, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IRainbowObjectInstanceDataCollection ReadObject([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [Optional()] [DefaultParameterValue(true)] [In()] bool Dynamic, [Optional()] [DefaultParameterValue(-1)] [In()] int Language, [Optional()] [MarshalAs(UnmanagedType.Struct), In()] ref object ObjectTypeDesc, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        
        [DispId(13)]
        new void Cancel();
        
        /// <summary>
        /// This is the only member added past the inherited thirteen, so it takes the next vtable
        /// slot after Cancel and DispId 14. ObjectInstData and ObjectTypeDesc are In-only VARIANTs.
        /// WriteAllMembers defaults to true when omitted.
        /// </summary>
        [DispId(14)]
        void WriteObject([MarshalAs(UnmanagedType.BStr), In()] string ObjectId, [MarshalAs(UnmanagedType.Struct), In()] ref object ObjectInstData, [Optional()] [MarshalAs(UnmanagedType.Struct), In()] ref object ObjectTypeDesc, [Optional()] [DefaultParameterValue(true)] [In()] bool WriteAllMembers, [Optional()] [MarshalAs(UnmanagedType.Struct), In(), Out()] ref object State);
        #pragma warning restore 108
    }
}
