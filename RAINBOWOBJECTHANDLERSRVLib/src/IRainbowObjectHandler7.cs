/*
 * Declares a COM interop interface that managed code uses to call an unmanaged server through a
 * runtime callable wrapper. Each method has a DispId for late-bound IDispatch calls. Parameters
 * and results marshal as BSTRs, VARIANTs, SAFEARRAYs of VARIANT or interface pointers, as their
 * attributes state. Most methods end with an optional in/out VARIANT State passed by reference.
 * Many also take Language, SecLevel and UnitSystem arguments whose defaults are stored in
 * metadata, so callers may omit them.
 */
using System;
using System.Runtime.InteropServices;

namespace RAINBOWOBJECTHANDLERSRVLib;

/// <summary>
/// ComImport with this Guid makes the runtime match the interface by IID when a server object is
/// cast to it, so changing the Guid breaks those casts. FDual and FDispatchable allow both vtable
/// and IDispatch calls, and vtable slots follow declaration order, so reordering members breaks
/// early-bound calls.
/// </summary>
[ComImport]
[Guid("9E36E3CE-8547-433D-8273-3F71F50FA8B6")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface IRainbowObjectHandler7 : IRainbowObjectHandler6
{
    /// <summary>
    /// ComSrv marshals as a bare IUnknown pointer, so any COM object can be passed. The C# default
    /// "= 0" yields the same metadata default as the DefaultParameterValue attributes used
    /// elsewhere.
    /// </summary>
    [DispId(1)]
    void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

    /// <summary>
    /// The SAFEARRAY of VARIANT surfaces as System.Array, so each element arrives as object and
    /// must be cast. When an optional object parameter such as State is omitted in a COM call, the
    /// runtime supplies Type.Missing.
    /// </summary>
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
    Array GetAllObjectTypes(
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// ObjectType has no default here, unlike GetObjectTypeDescription, so callers must always pass
    /// it. The returned interface pointer is wrapped in a runtime callable wrapper.
    /// </summary>
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    RainbowObjectTypeInformation GetObjectTypeInformation(
        [In] int ObjectType,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// Async defaults to true, and a bool on a COM interface method marshals as VARIANT_BOOL by
    /// default.
    /// </summary>
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation(
        [In][Optional][DefaultParameterValue(true)] bool Async,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription(
        [In][Optional][DefaultParameterValue(0)] int ObjectType,
        [In][Optional][DefaultParameterValue(true)] bool Async,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// No return value: every result comes back through the ref VARIANT parameters. ObjectId is the
    /// only required one.
    /// </summary>
    [DispId(6)]
    void GetRootObject(
        [In][Out][MarshalAs(UnmanagedType.Struct)] ref object ObjectId,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object Name,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object OSVersion,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object SerNum,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// ParentObjectId is a BSTR, while GetRootObject hands back ObjectId as a VARIANT, so a caller
    /// holding that value must convert it to string first.
    /// </summary>
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
    Array GetChildObjects(
        [In][MarshalAs(UnmanagedType.BStr)] string ParentObjectId,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// Defaults are MemberId -1, Language -1, Separator "/" and Hierarchy true, so a call with only
    /// ObjectId uses all four.
    /// </summary>
    [DispId(8)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHierarchyName(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(-1)] int MemberId,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Optional][DefaultParameterValue("/")][MarshalAs(UnmanagedType.BStr)] string Separator,
        [In][Optional][DefaultParameterValue(true)] bool Hierarchy,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// MemberId defaults to 4352 here, unlike the -1 used by GetHierarchyName and ReadMember.
    /// </summary>
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetText(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(4352)] int MemberId,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// The VARIANT result arrives as object, and its runtime type depends on what the server puts
    /// in it.
    /// </summary>
    [DispId(10)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object ReadMember(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(-1)] int MemberId,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// Value is in/out, so anything the callee writes into it is visible to the caller after
    /// return.
    /// </summary>
    [DispId(11)]
    void WriteMember(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In] int MemberId,
        [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Value,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// ObjectTypeDesc is passed by ref but marked In only, so changes the callee makes to it are
    /// not copied back.
    /// </summary>
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRainbowObjectInstanceDataCollection ReadObject(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(true)] bool Dynamic,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// Takes no arguments and returns nothing, so the result of a call can only be observed through
    /// the interface's other methods.
    /// </summary>
    [DispId(13)]
    void Cancel();

    /// <summary>
    /// ObjectInstData is required and, like ObjectTypeDesc, marshals inbound only. WriteAllMembers
    /// defaults to true.
    /// </summary>
    [DispId(14)]
    void WriteObject(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][MarshalAs(UnmanagedType.Struct)] ref object ObjectInstData,
        [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc,
        [In][Optional][DefaultParameterValue(true)] bool WriteAllMembers,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// Each Security method takes its counterpart's parameters plus SecLevel, defaulting to 0,
    /// placed before State. For example, this one equals GetChildObjects with SecLevel added.
    /// </summary>
    [DispId(15)]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
    Array GetChildObjectsSecurity(
        [In][MarshalAs(UnmanagedType.BStr)] string ParentObjectId,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    [DispId(16)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHierarchyNameSecurity(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(-1)] int MemberId,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Optional][DefaultParameterValue("/")][MarshalAs(UnmanagedType.BStr)] string Separator,
        [In][Optional][DefaultParameterValue(true)] bool Hierarchy,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// UnitSystem defaults to UNITSYSTEM_NONE and marshals as the enum's underlying integer.
    /// ComAliasName only records the type library alias name.
    /// </summary>
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTextSecurity(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(4352)] int MemberId,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Optional][DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    [DispId(18)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object ReadMemberSecurity(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(-1)] int MemberId,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Optional][DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// Value keeps the in/out behaviour of WriteMember, and SecLevel and UnitSystem are optional
    /// after it.
    /// </summary>
    [DispId(19)]
    void WriteMemberSecurity(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In] int MemberId,
        [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Value,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Optional][DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    [DispId(20)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRainbowObjectInstanceDataCollection ReadObjectSecurity(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(true)] bool Dynamic,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Optional][DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// MemberId and Language have no defaults here. ObjectId and Index are both in/out VARIANTs, so
    /// the values the callee leaves in them are returned to the caller.
    /// </summary>
    [DispId(21)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNextObjectText(
        [In] int MemberId,
        [In] int Language,
        [In][Out][MarshalAs(UnmanagedType.Struct)] ref object ObjectId,
        [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Index,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    [DispId(22)]
    [return: MarshalAs(UnmanagedType.Interface)]
    RainbowMemberInstanceData ReadDataPropertyMember(
        [In][MarshalAs(UnmanagedType.BStr)] string ObjectId,
        [In][Optional][DefaultParameterValue(-1)] int MemberId,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Optional][DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// The DateTime return marshals as an OLE Automation DATE. Valid is an in/out VARIANT that the
    /// callee can set alongside the returned time.
    /// </summary>
    [DispId(23)]
    DateTime ReadTime(
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object Valid,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    [DispId(24)]
    void WriteTime(
        [In] DateTime Time,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// The Pin goes across as a BSTR, and the int result has the same type as the SecLevel
    /// parameters of the other methods.
    /// </summary>
    [DispId(25)]
    int GetSecurityLevel([In][MarshalAs(UnmanagedType.BStr)] string Pin);

    /// <summary>
    /// Returns the same kind of value as ReadTime but as a raw OLE Automation double.
    /// DateTime.FromOADate converts it: 1.5, for example, is one and a half days after the OLE
    /// Automation epoch.
    /// </summary>
    [DispId(26)]
    double ReadTimeOA(
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object Valid,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// Time is a raw OLE Automation double, so a DateTime must go through ToOADate before being
    /// passed.
    /// </summary>
    [DispId(27)]
    void WriteTimeOA(
        [In] double Time,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State);

    /// <summary>
    /// ViewNodeItemCollection is out only and follows State, so nothing the caller puts in it is
    /// sent. The VARIANT the callee fills is returned through it.
    /// </summary>
    [DispId(28)]
    [return: MarshalAs(UnmanagedType.Interface)]
    RainbowViewNode GetViewNode(
        [In][MarshalAs(UnmanagedType.BStr)] string ViewNodeObjectId,
        [In][MarshalAs(UnmanagedType.BStr)] string InheritedObjectId,
        [In][Optional][DefaultParameterValue(-1)] int Language,
        [In][Optional][DefaultParameterValue(0)] int SecLevel,
        [In][Optional][DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem,
        [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object State,
        [Optional][MarshalAs(UnmanagedType.Struct)] out object ViewNodeItemCollection);
}
