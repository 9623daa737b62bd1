/*
 * Declares the .NET view of a COM type library: delegate types for event callbacks, dispatch event
 * interfaces, .NET event interfaces tied to provider classes, creatable coclass interfaces, dual
 * interfaces and records the program reads, and the creatable RainbowFileCacheClass. A caller uses
 * new on a coclass interface such as RainbowFileCache and gets an object whose calls go through
 * the interop marshaller to the COM server. Handlers added to its .NET events go through the
 * provider named in ComEventInterface, which turns each handler into a connection point
 * subscription whose callbacks invoke the delegate. In each dual interface, the order of members
 * fixes the vtable layout and DispId fixes late-bound calls, so neither may change.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    /// <summary>
    /// Delegate types for the .NET events below. ComVisible(false) keeps them out of what COM sees,
    /// and the MarshalAs attributes give the COM type of each argument: BStr for strings, Struct (a
    /// VARIANT) for object, and IDispatch for object collections.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowObjectHandlerEvents_ReadObjectProcessEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId, [In(), MarshalAs(UnmanagedType.BStr)] string ObjectName);

    [ComVisible(false)]
    public delegate void _IRainbowObjectHandlerEvents_ProgressObjectTypeInformationEventHandler([In()] int Progess, [In()] int ObjType, [In(), MarshalAs(UnmanagedType.BStr)] string ObjName);

    /// <summary>
    /// Its argument list matches _IRainbowHierarchyEvents.ReadHierarchy1 member for member, so a
    /// callback's values can be passed through unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowHierarchyEvents_ReadHierarchy1EventHandler([In(), MarshalAs(UnmanagedType.BStr)] string idHierarchyDset, [In()] int objectHandle, [In(), MarshalAs(UnmanagedType.BStr)] string Metaname, [In()] bool valid, [In(), MarshalAs(UnmanagedType.Struct)] object vParam);

    [ComVisible(false)]
    public delegate void _IRainbowHierarchyEvents_ReadHierarchyFinishedEventHandler([In()] int lStatus, [In(), MarshalAs(UnmanagedType.BStr)] string idHierarchyDset);

    /// <summary>
    /// This delegate has both MetaName and metaname. C# tells parameters apart by case, so they are
    /// two distinct arguments, in that order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowHierarchyEvents_ReadHierarchy2EventHandler([In(), MarshalAs(UnmanagedType.BStr)] string MetaName, [In()] int indexID, [In(), MarshalAs(UnmanagedType.BStr)] string metaname, [In()] bool valid, [In(), MarshalAs(UnmanagedType.Struct)] object vParam, [In(), MarshalAs(UnmanagedType.BStr)] string user);

    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId);

    /// <summary>
    /// ObjInstDataCol arrives as an IDispatch object. Casting it to a collection interface makes a
    /// QueryInterface call on the COM object, which fails if that interface is not supported.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_ReadObjectInstanceDataFinishedEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCol);

    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int Percent);

    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_WriteObjectInstanceDataFinishedEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.BStr)] string StateText);

    [ComVisible(false)]
    public delegate void _IRainbowCOVEvents_UpdateEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCOV);

    /// <summary>
    /// Value is a VARIANT passed by reference, so the handler receives a ref object; State is a
    /// 16-bit value.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowArchiveMultipleEvents_ReadValuesProgressStatusEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In()] System.DateTime TimeStamp, [In()] int SequenceNumber, [In()] short State, [In(), MarshalAs(UnmanagedType.Struct)] ref object Value, [In()] int Number);

    [ComVisible(false)]
    public delegate void _IRainbowArchiveMultipleEvents_ReadValuesFinishedEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId);

    /// <summary>
    /// TimeStamp arrives as a DateTime, converted from the COM DATE the server passes.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowArchiveEvents_ReadValuesProgressEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int MemberId, [In()] System.DateTime TimeStamp, [In()] [MarshalAs(UnmanagedType.Struct)] ref object Value, [In()] int SequenceNumber);

    [ComVisible(false)]
    public delegate void _IRainbowArchiveEvents_ReadValuesFinishedEventHandler([In()] int Result, [In()] [MarshalAs(UnmanagedType.BStr)] string ErrorText, [In()] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int MemberId, [In()] int NumberOfValues);

    /// <summary>
    /// Takes the arguments of ReadValuesFinished plus a trailing State.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowArchiveEvents_ReadValuesFinished2EventHandler([In()] int Result, [In()] [MarshalAs(UnmanagedType.BStr)] string ErrorText, [In()] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int MemberId, [In()] int NumberOfValues, [In()] short State);

    /// <summary>
    /// Starts with the same five arguments as ReadValuesProgress, then adds Index, Type, Status and
    /// Counter.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowArchiveEvents_ReadValuesProgress2EventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int MemberId, [In()] System.DateTime TimeStamp, [In()] [MarshalAs(UnmanagedType.Struct)] ref object Value, [In()] int SequenceNumber, [In()] int Index, [In()] short Type, [In()] short Status, [In()] int Counter);

    /// <summary>
    /// Update2 differs from Update only at the end: it adds EventMessageClass before the text, and
    /// the text is named EventText.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowAlarmEvents_UpdateEventHandler([In()] short ServerId, [In()] System.DateTime TimeStamp, [In()] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int EventMemberId, [In()] bool EventActive, [In()] int InfoMemberId, [In()] [MarshalAs(UnmanagedType.Struct)] ref object InfoValue, [In()] [MarshalAs(UnmanagedType.BStr)] string AlarmText);

    [ComVisible(false)]
    public delegate void _IRainbowAlarmEvents_Update2EventHandler([In()] short ServerId, [In()] System.DateTime TimeStamp, [In()] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int EventMemberId, [In()] bool EventActive, [In()] int InfoMemberId, [In()] [MarshalAs(UnmanagedType.Struct)] ref object InfoValue, [In()] short EventMessageClass, [In()] [MarshalAs(UnmanagedType.BStr)] string EventText);

    /// <summary>
    /// A dispatch-only interface: the server calls its members by DispId through IDispatch.Invoke,
    /// so the ids 1 to 3, not the declaration order, select the method.
    /// </summary>
    [ComImport()]
    [Guid("9A81E635-56B2-49B3-ADD7-1FA3BB844A39")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowHierarchyEvents
    {
        [DispId(1)]
        void ReadHierarchy1([In(), MarshalAs(UnmanagedType.BStr)] string idHierarchyDset, [In()] int objectHandle, [In(), MarshalAs(UnmanagedType.BStr)] string Metaname, [In()] bool valid, [In(), MarshalAs(UnmanagedType.Struct)] object vParam);

        [DispId(2)]
        void ReadHierarchyFinished([In()] int lStatus, [In(), MarshalAs(UnmanagedType.BStr)] string idHierarchyDset);

        [DispId(3)]
        void ReadHierarchy2([In(), MarshalAs(UnmanagedType.BStr)] string MetaName, [In()] int indexID, [In(), MarshalAs(UnmanagedType.BStr)] string metaname, [In()] bool valid, [In(), MarshalAs(UnmanagedType.Struct)] object vParam, [In(), MarshalAs(UnmanagedType.BStr)] string user);
    }

    /// <summary>
    /// Declares no members, so no handler here receives anything the server raises through it.
    /// </summary>
    [ComImport()]
    [Guid("971EF6E8-A345-4741-A557-5CA9528C52F1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IEvveDexEvents
    {
    }

    /// <summary>
    /// ComEventInterface ties each .NET event interface to its source interface and to a provider
    /// class. The runtime creates that provider the first time a handler is added through the
    /// wrapper and routes every add and remove to it, as _DRainbowBSPLoaderEvents_EventProvider
    /// does for the loader.
    /// </summary>
    [ComEventInterface(typeof(_IRainbowAlarmEvents), typeof(_IRainbowAlarmEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowAlarmEvents_Event
    {
        /// <summary>
        /// Each event takes a delegate of its own type, so Update and Update2 are separate
        /// subscriptions.
        /// </summary>
        event _IRainbowAlarmEvents_UpdateEventHandler Update;
        event _IRainbowAlarmEvents_KeepAliveErrorEventHandler KeepAliveError;
        event _IRainbowAlarmEvents_Update2EventHandler Update2;
    }

    [ComEventInterface(typeof(_IRainbowArchiveEvents), typeof(_IRainbowArchiveEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowArchiveEvents_Event
    {
        event _IRainbowArchiveEvents_ReadValuesStartedEventHandler ReadValuesStarted;
        event _IRainbowArchiveEvents_ReadValuesProgressEventHandler ReadValuesProgress;
        event _IRainbowArchiveEvents_ReadValuesFinishedEventHandler ReadValuesFinished;
        event _IRainbowArchiveEvents_ReadValuesFinished2EventHandler ReadValuesFinished2;
        event _IRainbowArchiveEvents_ReadValuesProgress2EventHandler ReadValuesProgress2;
    }

    [ComEventInterface(typeof(_IRainbowArchiveMultipleEvents), typeof(_IRainbowArchiveMultipleEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowArchiveMultipleEvents_Event
    {
        event _IRainbowArchiveMultipleEvents_ReadValuesStartedEventHandler ReadValuesStarted;
        event _IRainbowArchiveMultipleEvents_ReadValuesProgressEventHandler ReadValuesProgress;
        event _IRainbowArchiveMultipleEvents_ReadValuesProgressStatusEventHandler ReadValuesProgressStatus;
        event _IRainbowArchiveMultipleEvents_ReadValuesFinishedEventHandler ReadValuesFinished;
    }

    [ComEventInterface(typeof(_IRainbowCOVEvents), typeof(_IRainbowCOVEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowCOVEvents_Event
    {
        event _IRainbowCOVEvents_UpdateEventHandler Update;
        event _IRainbowCOVEvents_KeepAliveErrorEventHandler KeepAliveError;
        event _IRainbowCOVEvents_KeepAliveError2EventHandler KeepAliveError2;
        event _IRainbowCOVEvents_UpdateMultipleEventHandler UpdateMultiple;
    }

    [ComEventInterface(typeof(_IRainbowFileCacheEvents), typeof(_IRainbowFileCacheEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowFileCacheEvents_Event
    {
        event _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler ReadObjectTypeInformationProgress;
        event _IRainbowFileCacheEvents_ReadObjectTypeInformationFinishedEventHandler ReadObjectTypeInformationFinished;
        event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler ReadObjectTypeDescriptionProgress;
        event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionFinishedEventHandler ReadObjectTypeDescriptionFinished;
        event _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler ReadObjectInstanceDataProgress;
        event _IRainbowFileCacheEvents_ReadObjectInstanceDataFinishedEventHandler ReadObjectInstanceDataFinished;
        event _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler WriteObjectInstanceDataProgress;
        event _IRainbowFileCacheEvents_WriteObjectInstanceDataFinishedEventHandler WriteObjectInstanceDataFinished;
        event _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler ReadObjectFilesFinished;
        event _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler WriteObjectInstanceDataFileFinished;
    }

    [ComEventInterface(typeof(_IRainbowObjectHandlerEvents), typeof(_IRainbowObjectHandlerEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowObjectHandlerEvents_Event
    {
        event _IRainbowObjectHandlerEvents_ProgressObjectTypeInformationEventHandler ProgressObjectTypeInformation;
        event _IRainbowObjectHandlerEvents_FinishedObjectTypeInformationEventHandler FinishedObjectTypeInformation;
        event _IRainbowObjectHandlerEvents_ProgressObjectTypeDescriptionEventHandler ProgressObjectTypeDescription;
        event _IRainbowObjectHandlerEvents_FinishedObjectTypeDescriptionEventHandler FinishedObjectTypeDescription;
        event _IRainbowObjectHandlerEvents_ReadObjectProcessEventHandler ReadObjectProcess;
    }

    [ComEventInterface(typeof(_IRainbowHierarchyEvents), typeof(_IRainbowHierarchyEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowHierarchyEvents_Event
    {
        event _IRainbowHierarchyEvents_ReadHierarchy1EventHandler ReadHierarchy1;
        event _IRainbowHierarchyEvents_ReadHierarchyFinishedEventHandler ReadHierarchyFinished;
        event _IRainbowHierarchyEvents_ReadHierarchy2EventHandler ReadHierarchy2;
    }

    /// <summary>
    /// Has no events to subscribe to; it lets EvveDex be declared with an event part like the other
    /// coclass interfaces.
    /// </summary>
    [ComEventInterface(typeof(_IEvveDexEvents), typeof(_IEvveDexEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IEvveDexEvents_Event
    {
    }

    /// <summary>
    /// CoClass lets code write new RainbowObjectHandler(), which creates a
    /// RainbowObjectHandlerClass. A reference of this type offers both the server's methods and the
    /// .NET events.
    /// </summary>
    [ComImport, Guid("9E36E3CE-8547-433D-8273-3F71F50FA8B6"), CoClass(typeof(RainbowObjectHandlerClass))]
    public interface RainbowObjectHandler : IRainbowObjectHandler7, _IRainbowObjectHandlerEvents_Event
    {
    }

    /// <summary>
    /// No event interface is listed here; RainbowInformation exposes the members of
    /// IRainbowInformationSecurity.
    /// </summary>
    [ComImport, Guid("21032E4B-CC22-45E8-99FF-604F0B0BEEB3"), CoClass(typeof(RainbowInformationClass))]
    public interface RainbowInformation : IRainbowInformationSecurity
    {
    }

    [ComImport, Guid("9DEBCCCD-D950-4346-8604-0101997F88CB"), CoClass(typeof(RainbowAlarmClass))]
    public interface RainbowAlarm : IRainbowAlarm3, _IRainbowAlarmEvents_Event
    {
    }

    [ComImport, Guid("EE2CC372-9642-4ACF-B8C1-477747BDAE27"), CoClass(typeof(RainbowArchiveClass))]
    public interface RainbowArchive : IRainbowArchive4, _IRainbowArchiveEvents_Event
    {
    }

    [ComImport, Guid("ED6FC55D-58D6-4282-9E8E-90D2849B0FA7"), CoClass(typeof(RainbowArchiveMultipleClass))]
    public interface RainbowArchiveMultiple : IRainbowArchiveMultiple, _IRainbowArchiveMultipleEvents_Event
    {
    }

    /// <summary>
    /// Like RainbowInformation, this and the coclass interfaces after it that list no event
    /// interface are created with new and used through the single interface they list.
    /// </summary>
    [ComImport, Guid("D8E1B1F9-8A68-4247-9747-2C6F7432A9DF"), CoClass(typeof(RainbowArchiveConfigurationClass))]
    public interface RainbowArchiveConfiguration : IRainbowArchiveConfiguration
    {
    }

    [ComImport, Guid("81798392-C63E-4F3F-A110-BB5149D6099C"), CoClass(typeof(RainbowArchiveTrendConfigurationCollectionClass))]
    public interface RainbowArchiveTrendConfigurationCollection : IRainbowArchiveTrendConfigurationCollection
    {
    }

    [ComImport, Guid("F882772C-0FB5-4752-A834-D45A3C53BE80"), CoClass(typeof(RainbowCOVClass))]
    public interface RainbowCOV : IRainbowCOVMultiple, _IRainbowCOVEvents_Event
    {
    }

    [ComImport, Guid("7FC1242A-7D33-4A2D-A03B-64F37FD12474"), CoClass(typeof(RainbowMemberInstanceDataClass))]
    public interface RainbowMemberInstanceData : IRainbowMemberInstanceData2
    {
    }

    [ComImport, Guid("AEA03DC2-FA12-4DC8-A161-910E39FC1CF4"), CoClass(typeof(RainbowObjectInstanceDataCollectionClass))]
    public interface RainbowObjectInstanceDataCollection : IRainbowObjectInstanceDataCollection2
    {
    }

    [ComImport, Guid("9CEE9765-C217-45C9-9410-2093FAF30664"), CoClass(typeof(RainbowObjectTypeDescriptionCollectionClass))]
    public interface RainbowObjectTypeDescriptionCollection : IRainbowObjectTypeDescriptionCollection2
    {
    }

    [ComImport, Guid("A70CD8A5-9A1A-4E9C-B9BD-0D8EB1F909FB"), CoClass(typeof(RainbowObjectTypeInformationCollectionClass))]
    public interface RainbowObjectTypeInformationCollection : IRainbowObjectTypeInformationCollection2
    {
    }

    [ComImport, Guid("DDA726D5-CF48-43E7-B4E2-9242C527309D"), CoClass(typeof(EvveDexClass))]
    public interface EvveDex : IEvveDex, _IEvveDexEvents_Event
    {
    }

    /// <summary>
    /// Its interface id equals that of IRainbowFileCache, so a cast to either type asks the object
    /// for the same interface.
    /// </summary>
    [ComImport, Guid("15E762BE-6D40-47E6-A6E8-4213226F76F7"), CoClass(typeof(RainbowFileCacheClass))]
    public interface RainbowFileCache : IRainbowFileCache, _IRainbowFileCacheEvents_Event
    {
    }

    /// <summary>
    /// The identifiers of the declarations below are not in this project's sources; the ones given
    /// here are their own. IRainbowCOVSecurity and IRainbowHierarchy hold the members that their
    /// successors redeclare with new; the record types hold what the program reads of them.
    /// </summary>
    [ComImport, Guid("FC2AD412-8460-42B4-B27E-A611405032B7"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowCOVSecurity
    {
        /// <summary>
        /// Target defaults to 0, so callers may leave it out and C# passes 0 at the call site.
        /// </summary>
        [DispId(1)]
        void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);
    }

    /// <summary>
    /// A dual interface: early-bound calls use vtable slots in declaration order, after the three
    /// IUnknown and four IDispatch slots, so SetInterface is slot 7 and Cancel slot 8; late-bound
    /// calls use DispId 1 and 3. Reordering or inserting members changes which native method an
    /// early-bound call reaches.
    /// </summary>
    [ComImport, Guid("DFAB2A5B-80F7-4348-9CDF-01969A3A3C3C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowHierarchy
    {
        [DispId(1)]
        void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [DispId(3)]
        void Cancel();
    }

    /// <summary>
    /// Has no members and serves as a typed reference. A cast to it asks the object for this
    /// interface id.
    /// </summary>
    [ComImport, Guid("450801AD-7ABE-4769-BD25-3716ECC2E82F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface RainbowObjectTypeInformation
    {
    }

    /// <summary>
    /// Same kind of memberless typed reference as RainbowObjectTypeInformation.
    /// </summary>
    [ComImport, Guid("07234AB8-2441-43EE-A068-C92DA550244D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface RainbowMemberDescription
    {
    }

    /// <summary>
    /// Same kind of memberless typed reference, for a view node.
    /// </summary>
    [ComImport, Guid("7E1D81FD-1F74-47CB-8F57-1CC1EF088695"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface RainbowViewNode
    {
    }

    /// <summary>
    /// Read-only record of one archive. Every member is a property getter, and their declaration
    /// order gives vtable slots 7 to 15.
    /// </summary>
    [ComImport, Guid("29539D47-A0BC-4E61-A4B6-2BDEDC25B113"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface RainbowArchiveInfo
    {
        [DispId(1)]
        int AutoStoreCycle { get; }

        [DispId(2)]
        int TotalNumberOfValues { get; }

        [DispId(3)]
        float COV { get; }

        /// <summary>
        /// TimeStart and TimeEnd are COM DATE values converted to DateTime.
        /// </summary>
        [DispId(4)]
        DateTime TimeStart { get; }

        [DispId(5)]
        DateTime TimeEnd { get; }

        /// <summary>
        /// TrendName comes back as a BSTR, which the marshaller turns into a string.
        /// </summary>
        [DispId(6)]
        string TrendName { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// bool members are VARIANT_BOOL values on the COM side, converted to a .NET bool.
        /// </summary>
        [DispId(7)]
        bool UpdateMethod { get; }

        [DispId(8)]
        bool StopWhenFull { get; }

        /// <summary>
        /// Here TrendState is a raw short, while IRainbowArchiveTrendConfiguration returns it as
        /// RainbowArchiveTrendState_t.
        /// </summary>
        [DispId(9)]
        short TrendState { get; }
    }

    /// <summary>
    /// State of one trend slot of the multiple archive; Undefined is a slot not in use.
    /// </summary>
    public enum RainbowArchiveTrendState_t
    {
        /// <summary>
        /// Only 0 has a name. Any other state from the server still arrives as a
        /// RainbowArchiveTrendState_t value whose ToString gives the number, so code reading it
        /// cannot count on one of the named members.
        /// </summary>
        RainbowArchiveTrendState_Undefined = 0,
    }

    [ComImport, Guid("D3A2E2FC-D1C2-4DB6-963A-4F9552108FF6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowArchiveTrendConfiguration
    {
        [DispId(1)]
        string TrendObject { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// ComAliasName records the type library's name for the enum; the value is marshalled as a
        /// 32-bit integer.
        /// </summary>
        [DispId(2)]
        [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveTrendState_t")]
        RainbowArchiveTrendState_t TrendState { get; }

        [DispId(3)]
        int Interval { get; }

        [DispId(4)]
        bool UpdateMethod { get; }

        [DispId(5)]
        bool StoreApproach { get; }

        /// <summary>
        /// A SAFEARRAY of VARIANT comes back as a System.Array, and each element reads as an object
        /// because each one is a VARIANT.
        /// </summary>
        [DispId(6)]
        Array Objects { [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] get; }

        [DispId(7)]
        int FirstEntrySequence { get; }

        [DispId(8)]
        int LastEntrySequence { get; }

        [DispId(9)]
        float COV { get; }

        [DispId(10)]
        DateTime FirstEntryTime { get; }

        [DispId(11)]
        DateTime LastEntryTime { get; }
    }

    /// <summary>
    /// Has the same interface id as IRainbowArchiveTrendConfiguration and no members or CoClass of
    /// its own, so it gives that interface a second name.
    /// </summary>
    [ComImport, Guid("D3A2E2FC-D1C2-4DB6-963A-4F9552108FF6")]
    public interface RainbowArchiveTrendConfiguration : IRainbowArchiveTrendConfiguration
    {
    }

    /// <summary>
    /// Reads and writes object instance data between the controller and files; the results arrive
    /// through _IRainbowFileCacheEvents.
    /// </summary>
    [ComImport, Guid("15E762BE-6D40-47E6-A6E8-4213226F76F7"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowFileCache
    {
        /// <summary>
        /// Vtable slots follow declaration order here too: SetInterface 7, Cancel 8,
        /// ReadObjectInstanceData 9, WriteObjectInstanceDataFile 10. RainbowFileCacheClass declares
        /// the same four members with the same DispIds.
        /// </summary>
        [DispId(1)]
        void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [DispId(2)]
        void Cancel();

        /// <summary>
        /// The two collections are passed as IDispatch objects; Async is passed to the server as a
        /// flag.
        /// </summary>
        [DispId(3)]
        void ReadObjectInstanceData([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol, [In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, MarshalAs(UnmanagedType.BStr)] string Filter, [In] bool Async);

        /// <summary>
        /// FileName and ObjTypeDescFile are VARIANTs passed by reference, so a string has to be
        /// held in an object variable to be passed.
        /// </summary>
        [DispId(4)]
        void WriteObjectInstanceDataFile([In, MarshalAs(UnmanagedType.Struct)] ref object FileName, [In, MarshalAs(UnmanagedType.Struct)] ref object ObjTypeDescFile, [In] bool All, [In, MarshalAs(UnmanagedType.BStr)] string StateFile, [In] bool Async);
    }

    /// <summary>
    /// A ComImport class: new RainbowFileCacheClass() creates the COM object by its class id.
    /// ComSourceInterfaces names the source interface in a list ending in two null characters, and
    /// ClassInterface None gives the class no class interface of its own.
    /// </summary>
    [ComImport, Guid("C97806D5-1A19-43E4-8E4C-FCC522B868FD"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("RAINBOWOBJECTHANDLERSRVLib._IRainbowFileCacheEvents\0\0")]
    public class RainbowFileCacheClass : IRainbowFileCache, RainbowFileCache, _IRainbowFileCacheEvents_Event
    {
        /// <summary>
        /// extern with InternalCall: the runtime supplies the body, which calls the matching member
        /// on the COM object.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadObjectInstanceData([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol, [In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, MarshalAs(UnmanagedType.BStr)] string Filter, [In] bool Async);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteObjectInstanceDataFile([In, MarshalAs(UnmanagedType.Struct)] ref object FileName, [In, MarshalAs(UnmanagedType.Struct)] ref object ObjTypeDescFile, [In] bool All, [In, MarshalAs(UnmanagedType.BStr)] string StateFile, [In] bool Async);

        /// <summary>
        /// The events are extern as well; adding or removing a handler goes to the provider named
        /// for _IRainbowFileCacheEvents_Event.
        /// </summary>
        public virtual extern event _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler ReadObjectTypeInformationProgress;

        public virtual extern event _IRainbowFileCacheEvents_ReadObjectTypeInformationFinishedEventHandler ReadObjectTypeInformationFinished;

        public virtual extern event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler ReadObjectTypeDescriptionProgress;

        public virtual extern event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionFinishedEventHandler ReadObjectTypeDescriptionFinished;

        public virtual extern event _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler ReadObjectInstanceDataProgress;

        public virtual extern event _IRainbowFileCacheEvents_ReadObjectInstanceDataFinishedEventHandler ReadObjectInstanceDataFinished;

        public virtual extern event _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler WriteObjectInstanceDataProgress;

        public virtual extern event _IRainbowFileCacheEvents_WriteObjectInstanceDataFinishedEventHandler WriteObjectInstanceDataFinished;

        public virtual extern event _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler ReadObjectFilesFinished;

        /// <summary>
        /// As with every event of this class, only what the server raises after the handler is
        /// added reaches it, so a handler must be added before calling a method whose result
        /// arrives through the event.
        /// </summary>
        public virtual extern event _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler WriteObjectInstanceDataFileFinished;
    }
}
