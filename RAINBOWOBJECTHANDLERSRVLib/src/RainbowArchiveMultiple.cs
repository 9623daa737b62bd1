/*
 * Declares the COM interfaces for the archive-multiple component. IRainbowArchiveMultiple
 * configures trend objects, reads their values by time or by sequence, cancels reads and erases
 * archives. IRainbowArchiveTrendConfigurationCollection returns trend configurations as an
 * enumerable, indexable list. Both are ComImport dual interfaces, so calls go through the vtable
 * in declared order or through IDispatch by DispId, and RainbowUnitSystemType_t arguments default
 * to UNITSYSTEM_NONE.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    /// <summary>
    /// Schnittstelle der Archive-Multiple-Komponente
    /// </summary>
    [ComImport]
    [Guid("ED6FC55D-58D6-4282-9E8E-90D2849B0FA7")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowArchiveMultiple
    {
        [DispId(1)]
        void SetInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [DispId(3)]
        bool IsSupported();

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveConfiguration GetConfiguration();

        /// <summary>
        /// TrendObjects is a VARIANT passed by reference even though it is marked only In, so C#
        /// callers must pass a variable, not a literal; the result is a COM collection interface.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveTrendConfigurationCollection GetTrendConfiguration([In] [MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, [In] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveTrendConfiguration GetOneTrendConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

        /// <summary>
        /// Every option after Objects has a default (both bools true, Interval 1, COV 0.1), so
        /// passing only the id and objects sends those values.
        /// </summary>
        [DispId(8)]
        void SetTrendConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In] [MarshalAs(UnmanagedType.Struct)] ref object Objects, [In] bool StoreApproach = true, [In] bool UpdateMethod = true, [In] int Interval = 1, [In] float COV = 0.1f, [In] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

        [DispId(9)]
        void ReadValuesByTime([In] [MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In] [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypes, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime, [In] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

        /// <summary>
        /// Replaces TrendObjectId and ObjectTypes with one TrendObjects VARIANT; like
        /// ReadValuesByTime, it returns nothing.
        /// </summary>
        [DispId(10)]
        void ReadValuesByTimeMultiple([In] [MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime, [In] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

        [DispId(11)]
        void ReadValuesBySequence([In] [MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In] [MarshalAs(UnmanagedType.Struct)] ref object ObjectTypes, [In] int StartSequence = 0, [In] int EndSequence = 0, [In] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

        [DispId(12)]
        void ReadValuesBySequenceMultiple([In] [MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, [In] int StartSequence = 0, [In] int EndSequence = 0, [In] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

        [DispId(13)]
        void CancelReadValues();

        /// <summary>
        /// All three flags default to true, so EraseAll() with no arguments sends true for Command,
        /// Single and Multiple.
        /// </summary>
        [DispId(14)]
        void EraseAll([In] bool Command = true, [In] bool Single = true, [In] bool Multiple = true);

        [DispId(15)]
        void Erase([In] [MarshalAs(UnmanagedType.BStr)] string TrendObjectId);

        /// <summary>
        /// A read-write property whose setter value is marked In only.
        /// </summary>
        [DispId(16)]
        int Language { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    /// <summary>
    /// Auflistung der Trend-Konfigurationen von mehreren Archiven
    /// </summary>
    [ComImport]
    [Guid("81798392-C63E-4F3F-A110-BB5149D6099C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowArchiveTrendConfigurationCollection : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler turns the component's
        /// IEnumVARIANT into an IEnumerator, which is what lets foreach walk the collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Each read of Count is a separate COM call, so reading it once before a loop saves one
        /// call per iteration.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The items are counted from 1.
        /// </summary>
        [DispId(0)]
        RainbowArchiveTrendConfiguration this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
