/*
 * Declares managed views of COM interfaces, plus one creatable COM class, so .NET code can call a
 * native object-handler server. None of these calls run managed code: the runtime routes each one
 * through the COM object's vtable, or for the dual interfaces also through IDispatch by DispId.
 * Strings cross as BSTRs, object arguments as VARIANTs and array results as SAFEARRAYs of
 * VARIANTs. Each collection comes in a base form, a derived "2" form and a hidden IUnknown-only
 * "Raw" form that returns one entry per index as a struct. The declared method order fixes the
 * vtable slot each call uses, so members must keep their present order.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using System.Collections;

    /// <summary>
    /// Dual interface extending IRainbowObjectInstanceDataCollection; casting a COM object to it
    /// makes the runtime query for this GUID, and the cast fails if the server lacks the interface.
    /// </summary>
    [ComImport, Guid("AEA03DC2-FA12-4DC8-A161-910E39FC1CF4"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowObjectInstanceDataCollection2 : IRainbowObjectInstanceDataCollection
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM slot. The server returns an IEnumVARIANT that
        /// the custom marshaler wraps as an IEnumerator, so foreach over the collection walks the
        /// server's items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// get_List and set_List share DispId 3 and are SpecialName, so late-bound callers see one
        /// List property; the SAFEARRAY of VARIANTs arrives as a System.Array whose element types
        /// come from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        new Array get_List();
        /// <summary>
        /// The new content goes as a VARIANT by reference, so a C# caller must pass a local object
        /// variable with ref rather than a literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [SpecialName]
        void set_List([In, MarshalAs(UnmanagedType.Struct)] ref object Array);
        /// <summary>
        /// Both arguments are optional: omitted from C#, DatabaseFile goes as an empty string and
        /// Xml as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void WriteFile([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string DatabaseFile, [In, Optional, DefaultParameterValue(true)] bool Xml);
        /// <summary>
        /// ObjectType is sent as 0 when omitted; the IDs come back as a SAFEARRAY of VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        Array GetObjectIds([In, Optional, DefaultParameterValue(0)] int ObjectType);
        /// <summary>
        /// Unlike GetObjectIds, ObjectType has no default here and must be supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        Array GetChildsOfType([In] int ObjectType);
        /// <summary>
        /// The result is typed as the base collection interface; casting it to this derived
        /// interface queries the server again and can fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection GetChilds([In, MarshalAs(UnmanagedType.BStr)] string ObjectId);
        /// <summary>
        /// Object is a VARIANT passed by reference, so it needs a ref object local; MemberId is
        /// sent as -1 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection GetData([In, MarshalAs(UnmanagedType.Struct)] ref object Object, [In, Optional, DefaultParameterValue(-1)] int MemberId);
        /// <summary>
        /// MemberId defaults to -1 as in GetData; the single result comes back as an
        /// IRainbowMemberInstanceData interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowMemberInstanceData Find([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId);
        /// <summary>
        /// Takes the member entry as an interface pointer, so the argument must be a COM object
        /// implementing IRainbowMemberInstanceData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Replace([In, MarshalAs(UnmanagedType.Interface)] IRainbowMemberInstanceData MemInstData);
        /// <summary>
        /// Same arguments as Find plus NoExceptionNotFound, which is sent as true when omitted. Any
        /// failing HRESULT from the server is raised in .NET as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowMemberInstanceData FindEx([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Optional, DefaultParameterValue(true)] bool NoExceptionNotFound);
        /// <summary>
        /// Same lookup arguments as FindEx, but returns the value itself as a VARIANT, which the
        /// marshaler turns into a boxed object or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object FindValue([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Optional, DefaultParameterValue(true)] bool NoExceptionNotFound);
        /// <summary>
        /// Unlike the lookups, MemberId has no default here, and Value is passed as a VARIANT by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void ReplaceValue([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        /// <summary>
        /// The IDs go in one VARIANT by reference, so the caller wraps them in a ref object local.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void RemoveObjects([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectIds);

        /// <summary>
        /// Read-only property under DispId 15; the getter returns a BSTR.
        /// </summary>
        [DispId(15)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// IUnknown-only interface, so it is reachable only through the vtable, never through
    /// IDispatch. FHidden keeps it out of type-library browsers; obtain it by casting a collection
    /// object.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden), Guid("59539B79-3118-4B30-AF15-87D4BF86BC5D")]
    public interface IRainbowObjectInstanceDataCollectionRaw
    {
        /// <summary>
        /// Index is a uint, so a negative int cast to it becomes a very large index. Data is
        /// written by the server and copied into the managed struct on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetInstanceDataRaw([In] uint Index, [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowMemberInstanceData_t"), Out] out RainbowMemberInstanceData_t Data);
    }

    /// <summary>
    /// Dual collection of type descriptions; being IEnumerable, it can be walked with foreach
    /// through the DISPID_NEWENUM member below.
    /// </summary>
    [ComImport, Guid("411D9513-2463-460A-A6B0-C5D7916AB0CE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowObjectTypeDescriptionCollection : IEnumerable
    {
        /// <summary>
        /// Same DISPID_NEWENUM enumeration as the instance collection: IEnumVARIANT wrapped as
        /// IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// FirstTypeIndex and LastTypeIndex are hidden, get-only properties keyed by ObjectType,
        /// with no matching setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [SpecialName]
        int get_FirstTypeIndex([In] int ObjectType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [SpecialName]
        int get_LastTypeIndex([In] int ObjectType);
        /// <summary>
        /// DispIds are per interface, so List sits at 5 here but at 3 on the instance collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        [SpecialName]
        Array get_List();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [SpecialName]
        void set_List([In, MarshalAs(UnmanagedType.Struct)] ref object Array);
        /// <summary>
        /// Unlike the instance collection's WriteFile, there is no Xml flag; only the file name is
        /// optional, sent as an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void WriteFile([In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] string DatabaseFile);
        /// <summary>
        /// ObjectType goes as a VARIANT by reference, and the result is another collection of this
        /// same interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection GetDescription([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType);
        /// <summary>
        /// MemberId is required; the matching RainbowMemberDescription comes back as an interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowMemberDescription Find([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType, [In] int MemberId);
    }

    /// <summary>
    /// Repeats every base member in the same order and with the same DispIds, then appends FindEx
    /// and FileName. Keeping that prefix identical lets one vtable serve both interfaces.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("9CEE9765-C217-45C9-9410-2093FAF30664")]
    public interface IRainbowObjectTypeDescriptionCollection2 : IRainbowObjectTypeDescriptionCollection
    {
        /// <summary>
        /// Redeclared with new so this interface binds to its own enumeration slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Redeclared at the same slot and DispId as in the base so the vtable prefix still lines
        /// up.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [SpecialName]
        int get_FirstTypeIndex([In] int ObjectType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [SpecialName]
        int get_LastTypeIndex([In] int ObjectType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        [SpecialName]
        new Array get_List();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [SpecialName]
        new void set_List([In, MarshalAs(UnmanagedType.Struct)] ref object Array);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        new void WriteFile([In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] string DatabaseFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IRainbowObjectTypeDescriptionCollection GetDescription([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new RainbowMemberDescription Find([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType, [In] int MemberId);
        /// <summary>
        /// Appended after the inherited slots under DispId 9; NoExceptionNotFound is sent as true
        /// when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowMemberDescription FindEx([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType, [In] int MemberId, [In, Optional, DefaultParameterValue(true)] bool NoExceptionNotFound);

        /// <summary>
        /// Read-only BSTR property at DispId 10, the last slot of this interface.
        /// </summary>
        [DispId(10)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Hidden, IUnknown-only companion of the description collection, obtained by casting a
    /// collection object.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6568E338-FBF6-4FD3-88BC-978ECA3084CC"), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IRainbowObjectTypeDescriptionCollectionRaw
    {
        /// <summary>
        /// The server fills a RainbowMemberDescription_t for the given unsigned index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDecriptionRaw([In] uint Index, [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowMemberDescription_t"), Out] out RainbowMemberDescription_t Description);
    }

    /// <summary>
    /// Dual collection of type information entries with the same List, WriteFile and enumeration
    /// pattern as the description collection.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("3F44EA73-690A-4740-B067-3963006D41AD")]
    public interface IRainbowObjectTypeInformationCollection : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Getter and setter share DispId 3 and form one List property for late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), SpecialName]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        Array get_List();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), SpecialName]
        void set_List([In, MarshalAs(UnmanagedType.Struct)] ref object Array);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void WriteFile([In, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] string DatabaseFile);
        /// <summary>
        /// ObjectType is a VARIANT by reference; the match comes back as a
        /// RainbowObjectTypeInformation interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        RainbowObjectTypeInformation Find([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType);
    }

    /// <summary>
    /// Repeats the five base members in order with their DispIds, then appends FindEx.
    /// </summary>
    [ComImport, Guid("A70CD8A5-9A1A-4E9C-B9BD-0D8EB1F909FB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowObjectTypeInformationCollection2 : IRainbowObjectTypeInformationCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), SpecialName]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
        new Array get_List();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), SpecialName]
        new void set_List([In, MarshalAs(UnmanagedType.Struct)] ref object Array);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        new void WriteFile([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string DatabaseFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new RainbowObjectTypeInformation Find([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType);
        /// <summary>
        /// New slot at DispId 6; NoExceptionNotFound is sent as true when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowObjectTypeInformation FindEx([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType, [In, Optional, DefaultParameterValue(true)] bool NoExceptionNotFound);
    }

    /// <summary>
    /// Hidden, IUnknown-only companion of the information collection; it supports vtable calls
    /// only.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden), Guid("246A3801-08F4-44B1-BE7D-871E878814C7")]
    public interface IRainbowObjectTypeInformationCollectionRaw
    {
        /// <summary>
        /// The server fills a RainbowMemberInformation_t for the given unsigned index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetInformationRaw([In] uint Index, [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowMemberInformation_t"), Out] out RainbowMemberInformation_t Information);
    }

    /// <summary>
    /// Dual collection whose only member is enumeration, so foreach is the only way to reach its
    /// items.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("7729FA4F-5F33-406F-926B-67C5288B6275")]
    public interface IRainbowViewNodeItemCollection : IEnumerable
    {
        /// <summary>
        /// DISPID_NEWENUM again: the server's IEnumVARIANT is exposed as an IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// ComImport class whose extern members forward to the COM object the runtime creates for this
    /// CLSID. FCanCreate allows new RainbowAlarmClass(). ComSourceInterfaces names the event
    /// interface as a null-terminated list.
    /// </summary>
    [ComImport, ComSourceInterfaces("RAINBOWOBJECTHANDLERSRVLib._IRainbowAlarmEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("12EAF2C1-3E11-4D87-9E80-D414CF18ED7E")]
    public class RainbowAlarmClass : IRainbowAlarm3, RainbowAlarm, _IRainbowAlarmEvents_Event
    {
        /// <summary>
        /// ComSrv is marshaled as a raw IUnknown pointer, so any COM object can be passed; Target
        /// is sent as 0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In, Optional, DefaultParameterValue(0)] int Target);
        /// <summary>
        /// ServerId is a 16-bit short and Language a 32-bit int; Unicode is sent as true when
        /// omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void RegisterServer([In] short ServerId, [In] int Language, [In, Optional, DefaultParameterValue(true)] bool Unicode);
        /// <summary>
        /// With no argument, ServerId is sent as -1, cast to short to match the parameter type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void UnregisterServer([In, Optional, DefaultParameterValue((short)-1)] short ServerId);
        /// <summary>
        /// Takes the same first three arguments as RegisterServer, adds SecLevel (default 0) and
        /// UnitSystem (default UNITSYSTEM_NONE), and is called at DispId 5.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegisterServerSecurity([In] short ServerId, [In] int Language, [In, Optional, DefaultParameterValue(true)] bool Unicode, [In, Optional, DefaultParameterValue(0)] int SecLevel, [In, Optional, DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE), ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem);
        /// <summary>
        /// ObjectId and Format are required BSTRs. Omitted, Type goes as 0, Language as -1 and
        /// UnitSystem as UNITSYSTEM_NONE; the text comes back as a BSTR.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetText([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, MarshalAs(UnmanagedType.BStr)] string Format, [In, Optional, DefaultParameterValue((short)0)] short Type, [In, Optional, DefaultParameterValue(-1)] int Language, [In, Optional, DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE), ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem);

        /// <summary>
        /// Adding a handler makes the runtime connect a sink to the server's connection point for
        /// _IRainbowAlarmEvents, and removing it disconnects that sink.
        /// </summary>
        public virtual extern event _IRainbowAlarmEvents_UpdateEventHandler Update;

        public virtual extern event _IRainbowAlarmEvents_KeepAliveErrorEventHandler KeepAliveError;

        public virtual extern event _IRainbowAlarmEvents_Update2EventHandler Update2;

        /// <summary>
        /// Read-write property at DispId 7; both accessors call the server directly.
        /// </summary>
        [DispId(7)]
        public virtual extern int Language { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
