// Part of the stand-in for the controller's COM servers (see StandIn.cs): the servers' side of the
// interfaces whose members pass a DATE. Mono's COM wrapper hands no DateTime on to a managed callee,
// but it hands on a DATE as the double it is (an OLE date). Each interface here is the interop's
// interface (Interop.RAINBOWOBJECTHANDLERSRVLib) under the same interface id, with its members in
// the same order, and a double for each DATE; the servers turn it into a DateTime with
// DateTime.FromOADate. The program calls the interop's interfaces unchanged.
using System;
using System.Runtime.InteropServices;
using RAINBOWOBJECTHANDLERSRVLib;
using UnitSystemType = RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t;

namespace ControllerStandIn
{
    /// <summary>IRainbowObjectHandler7 (RainbowObjectHandler) as the object handler serves it.</summary>
    [ComVisible(true), Guid("9E36E3CE-8547-433D-8273-3F71F50FA8B6")]
    public interface IObjectHandlerServer
    {
        void SetInterface([MarshalAs(UnmanagedType.IUnknown)] object ComSrv, int Target);
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
        Array GetAllObjectTypes([MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowObjectTypeInformation GetObjectTypeInformation(int ObjectType, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeInformationCollection GetAllObjectTypeInformation(bool Async, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription(int ObjectType, bool Async, [MarshalAs(UnmanagedType.Struct)] ref object State);
        void GetRootObject([MarshalAs(UnmanagedType.Struct)] ref object ObjectId, [MarshalAs(UnmanagedType.Struct)] ref object Name, [MarshalAs(UnmanagedType.Struct)] ref object OSVersion, [MarshalAs(UnmanagedType.Struct)] ref object SerNum, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
        Array GetChildObjects([MarshalAs(UnmanagedType.BStr)] string ParentObjectId, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyName([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int Language, [MarshalAs(UnmanagedType.BStr)] string Separator, bool Hierarchy, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int Language, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMember([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, [MarshalAs(UnmanagedType.Struct)] ref object State);
        void WriteMember([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, [MarshalAs(UnmanagedType.Struct)] ref object Value, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObject([MarshalAs(UnmanagedType.BStr)] string ObjectId, bool Dynamic, int Language, [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc, [MarshalAs(UnmanagedType.Struct)] ref object State);
        void Cancel();
        void WriteObject([MarshalAs(UnmanagedType.BStr)] string ObjectId, [MarshalAs(UnmanagedType.Struct)] ref object ObjectInstData, [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc, bool WriteAllMembers, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)]
        Array GetChildObjectsSecurity([MarshalAs(UnmanagedType.BStr)] string ParentObjectId, int SecLevel, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyNameSecurity([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int Language, [MarshalAs(UnmanagedType.BStr)] string Separator, bool Hierarchy, int SecLevel, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTextSecurity([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int Language, int SecLevel, UnitSystemType UnitSystem, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMemberSecurity([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int SecLevel, UnitSystemType UnitSystem, [MarshalAs(UnmanagedType.Struct)] ref object State);
        void WriteMemberSecurity([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, [MarshalAs(UnmanagedType.Struct)] ref object Value, int SecLevel, UnitSystemType UnitSystem, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObjectSecurity([MarshalAs(UnmanagedType.BStr)] string ObjectId, bool Dynamic, int Language, [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc, int SecLevel, UnitSystemType UnitSystem, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNextObjectText(int MemberId, int Language, [MarshalAs(UnmanagedType.Struct)] ref object ObjectId, [MarshalAs(UnmanagedType.Struct)] ref object Index, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowMemberInstanceData ReadDataPropertyMember([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int Language, int SecLevel, UnitSystemType UnitSystem, [MarshalAs(UnmanagedType.Struct)] ref object State);
        /// <summary>
        /// Each double here is an OLE Automation date, the same eight bytes as a COM DATE: whole
        /// days since 30 December 1899 plus the fraction of the day, so 1.5 is noon on 31 December
        /// 1899. The interop maps a DATE to a DateTime, so its members take and return DateTime
        /// where this interface has double.
        /// </summary>
        double ReadTime(int SecLevel, [MarshalAs(UnmanagedType.Struct)] ref object Valid, [MarshalAs(UnmanagedType.Struct)] ref object State);
        void WriteTime(double Time, int SecLevel, [MarshalAs(UnmanagedType.Struct)] ref object State);
        int GetSecurityLevel([MarshalAs(UnmanagedType.BStr)] string Pin);
        double ReadTimeOA(int SecLevel, [MarshalAs(UnmanagedType.Struct)] ref object Valid, [MarshalAs(UnmanagedType.Struct)] ref object State);
        void WriteTimeOA(double Time, int SecLevel, [MarshalAs(UnmanagedType.Struct)] ref object State);
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowViewNode GetViewNode([MarshalAs(UnmanagedType.BStr)] string ViewNodeObjectId, [MarshalAs(UnmanagedType.BStr)] string InheritedObjectId, int Language, int SecLevel, UnitSystemType UnitSystem, [MarshalAs(UnmanagedType.Struct)] ref object State, [MarshalAs(UnmanagedType.Struct)] out object ViewNodeItemCollection);
    }

    /// <summary>IRainbowArchive4 (RainbowArchive) as the single archive serves it.</summary>
    [ComVisible(true), Guid("EE2CC372-9642-4ACF-B8C1-477747BDAE27")]
    public interface IArchiveServer
    {
        void SetInterface([MarshalAs(UnmanagedType.IUnknown)] object ComSrv, int Target);
        void Erase();
        void Register([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, float COV1, float COV2, int AutoStoreCycle);
        void Unregister([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfiguration([MarshalAs(UnmanagedType.BStr)] string Separator);
        void ReadValuesSingle([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, double StartTime, double EndTime);
        void ReadValues([MarshalAs(UnmanagedType.BStr)] string Ids, [MarshalAs(UnmanagedType.BStr)] string Separator, double StartTime, double EndTime);
        void CancelReadValues();
        void ReadValues2([MarshalAs(UnmanagedType.BStr)] string Ids, [MarshalAs(UnmanagedType.BStr)] string Separator, double StartTime, double EndTime, short Granularity);
        bool GetInfo([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, [MarshalAs(UnmanagedType.Struct)] ref object TimeStart, [MarshalAs(UnmanagedType.Struct)] ref object TimeEnd, [MarshalAs(UnmanagedType.Struct)] ref object AutoStoreCycle, [MarshalAs(UnmanagedType.Struct)] ref object TotalNumberOfValues);
        void ReadValuesSingleCount([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, double StartTime, int Count, short EngUnit, short Granularity);
        void ReadValuesSingleIndex([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int StartIndex, int Count, short EngUnit, short Granularity);
        void ReadValuesSingleSequence([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, int Sequence, int Count, short EngUnit, short Granularity);
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveInfo GetInfo2([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId);
        void Register2([MarshalAs(UnmanagedType.BStr)] string ObjectId, int MemberId, bool UpdateMethod, float COV, int AutoStoreCycle, bool StopWhenFull);
        bool IsBusy();
    }

    /// <summary>IRainbowArchiveMultiple (RainbowArchiveMultiple) as the multiple archive serves it.</summary>
    [ComVisible(true), Guid("ED6FC55D-58D6-4282-9E8E-90D2849B0FA7")]
    public interface IArchiveMultipleServer
    {
        void SetInterface([MarshalAs(UnmanagedType.IUnknown)] object ComSrv, int Target);
        bool IsSupported();
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveConfiguration GetConfiguration();
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveTrendConfigurationCollection GetTrendConfiguration([MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, UnitSystemType UnitSystem);
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveTrendConfiguration GetOneTrendConfiguration([MarshalAs(UnmanagedType.BStr)] string TrendObjectId, UnitSystemType UnitSystem);
        void SetTrendConfiguration([MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [MarshalAs(UnmanagedType.Struct)] ref object Objects, bool StoreApproach, bool UpdateMethod, int Interval, float COV, UnitSystemType UnitSystem);
        void ReadValuesByTime([MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypes, double StartTime, double EndTime, UnitSystemType UnitSystem);
        void ReadValuesByTimeMultiple([MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, double StartTime, double EndTime, UnitSystemType UnitSystem);
        void ReadValuesBySequence([MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypes, int StartSequence, int EndSequence, UnitSystemType UnitSystem);
        void ReadValuesBySequenceMultiple([MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, int StartSequence, int EndSequence, UnitSystemType UnitSystem);
        void CancelReadValues();
        void EraseAll(bool Command, bool Single, bool Multiple);
        void Erase([MarshalAs(UnmanagedType.BStr)] string TrendObjectId);
        int Language { get; set; }
    }
}
