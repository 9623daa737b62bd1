/*
 * Declares managed bindings to a COM server: two dispatch event interfaces, a delegate, a
 * unit-system enumeration with aliased values, and three collection classes. Every method on the
 * classes is an extern with a runtime-supplied body, so each call is forwarded to the COM object
 * created from the class GUID. Arguments cross the boundary as BSTR, VARIANT or SAFEARRAY, as each
 * MarshalAs attribute says. The event interfaces are reached through IDispatch, so the DispId
 * numbers and the parameter order are the contract. The collections share one pattern: foreach
 * through a NEWENUM enumerator, indexed Raw reads, a bulk List property, Find and FindEx lookups,
 * and WriteFile.
 */
namespace RAINBOWOBJECTHANDLERSRVLib {
    
    
    /// <summary>
    /// Calls on this interface go through IDispatch::Invoke and are matched by DispId, not by
    /// method name or declaration order, so changing 1, 2 or 3 stops the matching call from
    /// reaching its implementation. Arguments travel by position, so the parameter lists must not
    /// be reordered.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("58FDCC46-2D71-4554-925B-101E3AFFACAC")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowAlarmEvents {
        
        /// <summary>
        /// ObjectId and AlarmText arrive as BSTRs, TimeStamp as an OLE DATE, and EventActive as a
        /// VARIANT_BOOL under default COM marshaling. InfoValue is a VARIANT passed by reference,
        /// so the implementing method receives it as a ref object and could assign to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Update([System.Runtime.InteropServices.InAttribute()] short ServerId, [System.Runtime.InteropServices.InAttribute()] System.DateTime TimeStamp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int EventMemberId, 
                    [System.Runtime.InteropServices.InAttribute()] bool EventActive, [System.Runtime.InteropServices.InAttribute()] int InfoMemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object InfoValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AlarmText);
        
        /// <summary>
        /// Carries only the ServerId. Its signature matches the delegate declared below, so a
        /// handler of that delegate type has the right shape to receive this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void KeepAliveError([System.Runtime.InteropServices.InAttribute()] short ServerId);
        
        /// <summary>
        /// Differs from Update by an extra short EventMessageClass just before the text, and by
        /// naming the text EventText. Because it has its own DispId 3, both methods coexist, and an
        /// implementer must supply both to satisfy the interface even if it acts on only one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Update2([System.Runtime.InteropServices.InAttribute()] short ServerId, [System.Runtime.InteropServices.InAttribute()] System.DateTime TimeStamp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int EventMemberId, 
                    [System.Runtime.InteropServices.InAttribute()] bool EventActive, [System.Runtime.InteropServices.InAttribute()] int InfoMemberId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object InfoValue, [System.Runtime.InteropServices.InAttribute()] short EventMessageClass, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string EventText);
    }
    
    /// <summary>
    /// Takes a single short, the same parameter list as KeepAliveError. ComVisible(false) keeps the
    /// delegate out of what COM sees, so only managed code binds to it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IRainbowAlarmEvents_KeepAliveErrorEventHandler([System.Runtime.InteropServices.InAttribute()] short ServerId);
    
    
    /// <summary>
    /// Has five dispatch members, DispIds 1 to 5. Each one identifies its subject by an ObjectId
    /// BSTR and an int MemberId. The members suffixed with 2 repeat an earlier member's parameters
    /// and append more, so they can be told apart only by DispId and argument count.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("817D7C41-2B2D-4F8A-B3AF-3E18F7FBD7FC")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRainbowArchiveEvents {
        
        /// <summary>
        /// TimeStart and TimeEnd arrive as OLE DATE values. AutoStoreCycle and TotalNumberOfValues
        /// are plain ints; their units and meaning come from the server, and nothing here checks
        /// them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void ReadValuesStarted([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int MemberId, [System.Runtime.InteropServices.InAttribute()] System.DateTime TimeStart, [System.Runtime.InteropServices.InAttribute()] System.DateTime TimeEnd, [System.Runtime.InteropServices.InAttribute()] int AutoStoreCycle, 
                    [System.Runtime.InteropServices.InAttribute()] int TotalNumberOfValues);
        
        /// <summary>
        /// Delivers one Value as a VARIANT by reference, with its TimeStamp and a SequenceNumber.
        /// The implementing method sees it as a ref object whose runtime type depends on the
        /// VARIANT type the server sends.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void ReadValuesProgress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int MemberId, [System.Runtime.InteropServices.InAttribute()] System.DateTime TimeStamp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value, 
                    [System.Runtime.InteropServices.InAttribute()] int SequenceNumber);
        
        /// <summary>
        /// Unlike the other members, this one leads with Result and ErrorText and only then gives
        /// ObjectId and MemberId. Dispatch passes arguments by position, so reordering these
        /// parameters would silently swap values rather than fail.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void ReadValuesFinished([System.Runtime.InteropServices.InAttribute()] int Result, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorText, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, 
                    [System.Runtime.InteropServices.InAttribute()] int MemberId, [System.Runtime.InteropServices.InAttribute()] int NumberOfValues);
        
        /// <summary>
        /// Same parameters as ReadValuesFinished, with a short State appended last, under DispId 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void ReadValuesFinished2([System.Runtime.InteropServices.InAttribute()] int Result, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorText, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int MemberId, 
                    [System.Runtime.InteropServices.InAttribute()] int NumberOfValues, [System.Runtime.InteropServices.InAttribute()] short State);
        
        /// <summary>
        /// Extends ReadValuesProgress with Index, Type, Status and Counter after SequenceNumber.
        /// Type and Status are shorts, and Index and Counter are ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void ReadValuesProgress2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.InAttribute()] int MemberId, [System.Runtime.InteropServices.InAttribute()] System.DateTime TimeStamp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Value, 
                    [System.Runtime.InteropServices.InAttribute()] int SequenceNumber, [System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] short Type, [System.Runtime.InteropServices.InAttribute()] short Status, [System.Runtime.InteropServices.InAttribute()] int Counter);
    }
    
    /// <summary>
    /// Two naming schemes give names to the same values 0 to 3, so several names are aliases of one
    /// value. For example, (RainbowUnitSystemType_t)2 equals UNITSYSTEM_METRIC,
    /// rainbowUnitSystemANSI and RUST_Metric all at once. ToString on that value may return any of
    /// the three names, and a switch cannot list two aliases as separate case labels, since the
    /// compiler rejects duplicate case values.
    /// </summary>
    public enum RainbowUnitSystemType_t {
        
        /// <summary>
        /// Has the same value, 0, as rainbowUnitSystemNone, and is also the default value of an
        /// uninitialised field of this enum type.
        /// </summary>
        UNITSYSTEM_NONE = 0,
        
        /// <summary>
        /// Has the same value, 1, as rainbowUnitSystemDeviceCurrent.
        /// </summary>
        UNITSYSTEM_ON = 1,
        
        /// <summary>
        /// One of three names for the value 2; RUST_Metric and rainbowUnitSystemANSI are the other
        /// two.
        /// </summary>
        UNITSYSTEM_METRIC = 2,
        
        /// <summary>
        /// Has the same value, 3, as rainbowUnitSystemIMPERIAL, the highest value in the enum.
        /// </summary>
        UNITSYSTEM_IMPERIAL = 3,
        
        rainbowUnitSystemNone = 0,
        
        rainbowUnitSystemDeviceCurrent = 1,
        
        rainbowUnitSystemANSI = 2,
        
        /// <summary>
        /// A third alias of 2. Comparing with == against any of the three names gives the same
        /// result, and parsing any of them yields the same value.
        /// </summary>
        RUST_Metric = 2,
        
        rainbowUnitSystemIMPERIAL = 3,
    }
    
    /// <summary>
    /// A ComImport class. Its Guid is the class id that the runtime uses to create the COM object
    /// when code writes new on this type. ClassInterfaceType.None means no extra class interface is
    /// generated, so callers reach members only through the listed interfaces or the class itself.
    /// Implementing IEnumerable lets foreach walk the collection.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("04E1FF3B-BFCA-40CD-83F3-68A2B55660C4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RainbowObjectInstanceDataCollectionClass : IRainbowObjectInstanceDataCollection2, RainbowObjectInstanceDataCollection, IRainbowObjectInstanceDataCollectionRaw, System.Collections.IEnumerable {
        
        /// <summary>
        /// Has no DispId, so it is not reached through IDispatch. Index is unsigned, so a negative
        /// index cannot be passed, and the out struct is written by the server. As with the other
        /// externs here, a failing HRESULT from the server surfaces as an exception rather than a
        /// return code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInstanceDataRaw([System.Runtime.InteropServices.In()] uint Index, [System.Runtime.InteropServices.ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowMemberInstanceData_t")] out RAINBOWOBJECTHANDLERSRVLib.RainbowMemberInstanceData_t Data);
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the server's IEnumVARIANT as an
        /// IEnumerator, so foreach yields each VARIANT element converted to an object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Together with get_List, this forms the List property on one DispId, 3, the setter being
        /// the put side. The new content is passed as a VARIANT by reference, so the caller must
        /// supply an assignable variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void set_List([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Array);
        /// <summary>
        /// Returns a SAFEARRAY of VARIANTs as System.Array rather than object[], because a
        /// SAFEARRAY may have a non-zero lower bound. Iterate using GetLowerBound and GetUpperBound
        /// instead of assuming index 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        public virtual extern System.Array get_List();
        /// <summary>
        /// Both parameters are optional. A call with no arguments passes the empty string and true,
        /// and what the server does with those values is decided on its side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void WriteFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DatabaseFile = "", [System.Runtime.InteropServices.In()] bool Xml = true);
        /// <summary>
        /// Returns a SAFEARRAY of VARIANTs. If ObjectType is omitted, the call passes 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        public virtual extern System.Array GetObjectIds([System.Runtime.InteropServices.In()] int ObjectType = 0);
        /// <summary>
        /// ObjectType is required here, unlike GetObjectIds. The result is again a VARIANT
        /// SAFEARRAY, handled like get_List.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        public virtual extern System.Array GetChildsOfType([System.Runtime.InteropServices.In()] int ObjectType);
        /// <summary>
        /// Returns another IRainbowObjectInstanceDataCollection interface pointer, so the result
        /// can be queried again with GetChilds, Find and the other methods of that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection GetChilds([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId);
        /// <summary>
        /// Object is a VARIANT passed by reference, so any value that converts to a VARIANT can be
        /// supplied, but it must be held in a variable. If MemberId is omitted, the call passes -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectInstanceDataCollection GetData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Object, [System.Runtime.InteropServices.In()] int MemberId = -1);
        /// <summary>
        /// Returns an IRainbowMemberInstanceData interface for the ObjectId and MemberId pair. If
        /// MemberId is omitted, the call passes -1, the same default as GetData and FindEx.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData Find([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In()] int MemberId = -1);
        /// <summary>
        /// Takes the member instance data as an interface pointer, so the caller can pass an object
        /// obtained from Find or FindEx.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void Replace([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData MemInstData);
        /// <summary>
        /// Same lookup as Find plus a NoExceptionNotFound flag that defaults to true. What the
        /// server returns when the flag is set is not visible in this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.IRainbowMemberInstanceData FindEx([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In()] int MemberId = -1, [System.Runtime.InteropServices.In()] bool NoExceptionNotFound = true);
        /// <summary>
        /// Returns the member's value as a VARIANT converted to object, so value types arrive
        /// boxed. Callers must cast or convert to the type they expect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object FindValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In()] int MemberId = -1, [System.Runtime.InteropServices.In()] bool NoExceptionNotFound = true);
        /// <summary>
        /// MemberId has no default here, unlike the lookups above. Value is passed by value, not by
        /// reference as in GetData, so a literal or expression can be given directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void ReplaceValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectId, [System.Runtime.InteropServices.In()] int MemberId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value);
        /// <summary>
        /// ObjectIds is a VARIANT by reference. A managed array assigned to an object variable is
        /// marshaled as a VARIANT holding a SAFEARRAY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void RemoveObjects([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectIds);

        /// <summary>
        /// Read-only: it has only a getter, under DispId 15, and returns a BSTR as a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern string FileName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
    }
    
    /// <summary>
    /// Follows the same pattern as the instance-data collection class, with its own class GUID. It
    /// adds two hidden index accessors keyed by object type, and its lookups take the object type
    /// as a VARIANT rather than an ObjectId string.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("CAAC3738-70B4-48AA-B909-7AAF5FA00C99")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RainbowObjectTypeDescriptionCollectionClass : IRainbowObjectTypeDescriptionCollection2, RainbowObjectTypeDescriptionCollection, IRainbowObjectTypeDescriptionCollectionRaw, System.Collections.IEnumerable {
        
        /// <summary>
        /// Indexed read with no DispId, like GetInstanceDataRaw. The unsigned Index rules out
        /// negatives, and the description struct is written by the server through the out
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDecriptionRaw([System.Runtime.InteropServices.In()] uint Index, [System.Runtime.InteropServices.ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowMemberDescription_t")] out RAINBOWOBJECTHANDLERSRVLib.RainbowMemberDescription_t Description);
        
        /// <summary>
        /// DISPID_NEWENUM enumerator wrapped for foreach, as in the instance-data collection.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// A get_ accessor marked SpecialName that takes an argument, so it acts as a property
        /// indexed by ObjectType. FHidden only hides it from type-library browsers; it can still be
        /// called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int get_FirstTypeIndex([System.Runtime.InteropServices.In()] int ObjectType);
        /// <summary>
        /// The counterpart to get_FirstTypeIndex on DispId 4, taking the same ObjectType argument
        /// and returning an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern int get_LastTypeIndex([System.Runtime.InteropServices.In()] int ObjectType);
        /// <summary>
        /// The setter of the List property, here on DispId 5 because DispIds 3 and 4 are taken by
        /// the index accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void set_List([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Array);
        /// <summary>
        /// The getter of List on DispId 5. It returns a VARIANT SAFEARRAY whose lower bound should
        /// be read rather than assumed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        public virtual extern System.Array get_List();
        /// <summary>
        /// Unlike the instance-data collection, there is no Xml parameter. Omitting DatabaseFile
        /// passes the empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void WriteFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DatabaseFile = "");
        /// <summary>
        /// ObjectType is a VARIANT by reference, so it can hold whatever form the server accepts
        /// but must be a variable. The result is another description collection interface that can
        /// be queried again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.IRainbowObjectTypeDescriptionCollection GetDescription([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectType);
        /// <summary>
        /// MemberId is required here, unlike the instance-data Find. The result is a
        /// RainbowMemberDescription interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.RainbowMemberDescription Find([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectType, [System.Runtime.InteropServices.In()] int MemberId);
        /// <summary>
        /// Adds NoExceptionNotFound, defaulting to true, to the same ObjectType and MemberId lookup
        /// as Find.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.RainbowMemberDescription FindEx([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectType, [System.Runtime.InteropServices.In()] int MemberId, [System.Runtime.InteropServices.In()] bool NoExceptionNotFound = true);

        /// <summary>
        /// Read-only BSTR property on DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern string FileName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
    }
    
    /// <summary>
    /// Same pattern again with its own class GUID. It has no FileName property, and its lookups
    /// take only an object type, with no MemberId.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("4C7009F5-EAC5-4C09-8661-14EBB5DA4EDC")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RainbowObjectTypeInformationCollectionClass : IRainbowObjectTypeInformationCollection2, RainbowObjectTypeInformationCollection, IRainbowObjectTypeInformationCollectionRaw, System.Collections.IEnumerable {
        
        /// <summary>
        /// Unsigned index in and a struct out, written by the server. This is the non-dispatch
        /// indexed read for this collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInformationRaw([System.Runtime.InteropServices.In()] uint Index, [System.Runtime.InteropServices.ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowMemberInformation_t")] out RAINBOWOBJECTHANDLERSRVLib.RainbowMemberInformation_t Information);
        
        /// <summary>
        /// DISPID_NEWENUM enumerator wrapped as IEnumerator so foreach can walk the collection.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Setter of the List property on DispId 3, taking the new content as a VARIANT by
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void set_List([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Array);
        /// <summary>
        /// Getter of List on the same DispId 3. It returns a VARIANT SAFEARRAY as System.Array, so
        /// code should use its actual bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_VARIANT)]
        public virtual extern System.Array get_List();
        /// <summary>
        /// Single optional DatabaseFile argument, which is the empty string when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void WriteFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DatabaseFile = "");
        /// <summary>
        /// Looks up by ObjectType alone, passed as a VARIANT by reference, and returns a
        /// RainbowObjectTypeInformation interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.RainbowObjectTypeInformation Find([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectType);
        /// <summary>
        /// Same lookup as Find with a NoExceptionNotFound flag that defaults to true. This is the
        /// last member of the last class in the namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RAINBOWOBJECTHANDLERSRVLib.RainbowObjectTypeInformation FindEx([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ObjectType, [System.Runtime.InteropServices.In()] bool NoExceptionNotFound = true);
    }
}
