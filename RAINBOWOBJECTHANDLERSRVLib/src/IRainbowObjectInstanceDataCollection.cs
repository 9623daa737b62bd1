/*
 * Declares the dual COM collection of object instance data that ReadObject and ReadObjectSecurity
 * return. Members enumerate the items, get or set them as a whole array, filter them by object id,
 * type or member, and write them to a file. GetChilds and GetData return further collections of
 * the same type, so queries can be chained. CS1591 is disabled because the public members have no
 * XML documentation.
 */
#pragma warning disable CS1591

namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    
    
    /// <summary>
    /// InterfaceIsDual with FDual allows both vtable and IDispatch callers. The declaration order
    /// fixes the vtable slots, so members must not be reordered or inserted.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("6B785CC8-72C9-4249-AEC5-145766D9C18A")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IRainbowObjectInstanceDataCollection : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 marks the standard enumerator member. The custom marshaler wraps the server's
        /// IEnumVARIANT as an IEnumerator, which lets foreach work on the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// get_List and set_List share DispId 3, so IDispatch clients see a single List property.
        /// The getter returns a SAFEARRAY of VARIANTs as System.Array, whose lower bound is not
        /// fixed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        System.Array get_List();
        
        /// <summary>
        /// The setter takes the whole array as one by-ref, in-only VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void set_List([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Array);
        
        /// <summary>
        /// Both parameters are optional, with DatabaseFile defaulting to "" and Xml to true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void WriteFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DatabaseFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool Xml);
        
        /// <summary>
        /// ObjectType is optional and defaults to 0 when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        System.Array GetObjectIds([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int ObjectType);
        
        /// <summary>
        /// Unlike GetObjectIds, ObjectType has no default here and must be given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        System.Array GetChildsOfType([System.Runtime.InteropServices.InAttribute()] int ObjectType);
        
        /// <summary>
        /// The result is another collection of the same interface, so the id lookups above can be
        /// applied to it again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection GetChilds([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId);
        
        /// <summary>
        /// Object is passed as an in-only VARIANT. MemberId defaults to -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection GetData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Object, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int MemberId);
        
        /// <summary>
        /// This method looks up one entry by ObjectId, with MemberId defaulting to -1, and returns
        /// the member instance data interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData Find([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int MemberId);
        
        /// <summary>
        /// Replace takes the same interface type that Find returns, so an entry obtained from Find
        /// can be passed back here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void Replace([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData MemInstData);
    }
}
