/*
 * Declares the COM interfaces through which .NET code drives the archive component.
 * IRainbowArchive3 and its extension IRainbowArchive4 register and unregister archived variables,
 * query configuration and info, and start or cancel value reads. IRainbowArchiveConfiguration
 * exposes read-only status values. All three are ComImport dual interfaces, so a call goes either
 * through the vtable in declared order or through IDispatch by its DispId. Strings cross as BSTR,
 * object parameters and results as VARIANT, and omitted arguments take the defaults written on
 * each parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    /// <summary>
    /// Schnittstelle der Archiv-Komponente (Version 3) zum Registrieren von Variablen und Lesen der archivierten Werte
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("537C7D4C-3FA7-4954-B623-9E0B3BC05180")]
    public interface IRainbowArchive3 : IRainbowArchive2
    {
        /// <summary>
        /// ComSrv is handed over as a raw IUnknown pointer rather than a typed interface, so any
        /// COM object can be passed; Target is 0 when omitted.
        /// </summary>
        [DispId(1)]
        void SetInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [DispId(3)]
        void Erase();

        /// <summary>
        /// With only ObjectId given, the call sends MemberId -1, COV1 and COV2 of 0.1 and an
        /// AutoStoreCycle of 0.
        /// </summary>
        [DispId(4)]
        void Register([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] float COV1 = 0.1f, [In] float COV2 = 0.1f, [In] int AutoStoreCycle = 0);

        /// <summary>
        /// Both arguments are optional, so Unregister() with no arguments sends an empty ObjectId
        /// together with MemberId -1.
        /// </summary>
        [DispId(5)]
        void Unregister([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId = "", [In] int MemberId = -1);

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string Separator = "|");

        /// <summary>
        /// Omitted StartTime and EndTime both receive the same fixed instant from the
        /// DateTimeConstant tick value; nothing comes back through the return value.
        /// </summary>
        [DispId(7)]
        void ReadValuesSingle([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime);

        /// <summary>
        /// Takes no ObjectId or MemberId, only one Ids string plus a Separator that defaults to
        /// "|"; the time bounds share the DateTimeConstant default.
        /// </summary>
        [DispId(8)]
        void ReadValues([In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string Ids, [In] [Optional] [DefaultParameterValue("|")] [MarshalAs(UnmanagedType.BStr)] string Separator, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime);

        [DispId(9)]
        void CancelReadValues();

        /// <summary>
        /// Same argument order as ReadValues plus a trailing Granularity of 0, but its Separator
        /// default is the two-character string "|;" instead of "|".
        /// </summary>
        [DispId(10)]
        void ReadValues2([In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string Ids, [In] [Optional] [DefaultParameterValue("|;")] [MarshalAs(UnmanagedType.BStr)] string Separator, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime, [In] short Granularity = 0);

        /// <summary>
        /// The four info arguments are VARIANTs passed by reference with In and Out, so the caller
        /// supplies variables whose contents the component may replace; only the bool comes back
        /// directly.
        /// </summary>
        [DispId(11)]
        bool GetInfo([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object TimeStart, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object TimeEnd, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object AutoStoreCycle, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object TotalNumberOfValues);

        /// <summary>
        /// Takes a StartTime and a Count instead of an end time; Count, EngUnit and Granularity all
        /// default to 0.
        /// </summary>
        [DispId(12)]
        void ReadValuesSingleCount([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);

        /// <summary>
        /// Differs from ReadValuesSingleCount only in starting from an int StartIndex instead of a
        /// DateTime.
        /// </summary>
        [DispId(13)]
        void ReadValuesSingleIndex([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] int StartIndex = 0, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);

        [DispId(14)]
        void ReadValuesSingleSequence([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] int Sequence = 0, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);
    }

    /// <summary>
    /// Schnittstelle der Archiv-Komponente (Version 4), ergänzt um GetInfo2, Register2 und IsBusy
    /// </summary>
    [ComImport]
    [Guid("EE2CC372-9642-4ACF-B8C1-477747BDAE27")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowArchive4 : IRainbowArchive3
    {
        /// <summary>
        /// Each IRainbowArchive3 member is declared again with new, in the same order and with the
        /// same DispIds. This makes the vtable of this dual interface begin with those slots,
        /// followed by GetInfo2, Register2 and IsBusy. Removing or reordering them would shift the
        /// slots the runtime calls.
        /// </summary>
        [DispId(1)]
        new void SetInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [DispId(3)]
        new void Erase();

        [DispId(4)]
        new void Register([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] float COV1 = 0.1f, [In] float COV2 = 0.1f, [In] int AutoStoreCycle = 0);

        [DispId(5)]
        new void Unregister([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId = "", [In] int MemberId = -1);

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string Separator = "|");

        [DispId(7)]
        new void ReadValuesSingle([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime);

        [DispId(8)]
        new void ReadValues([In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string Ids, [In] [Optional] [DefaultParameterValue("|")] [MarshalAs(UnmanagedType.BStr)] string Separator, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime);

        [DispId(9)]
        new void CancelReadValues();

        [DispId(10)]
        new void ReadValues2([In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string Ids, [In] [Optional] [DefaultParameterValue("|;")] [MarshalAs(UnmanagedType.BStr)] string Separator, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime EndTime, [In] short Granularity = 0);

        [DispId(11)]
        new bool GetInfo([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object TimeStart, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object TimeEnd, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object AutoStoreCycle, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object TotalNumberOfValues);

        [DispId(12)]
        new void ReadValuesSingleCount([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] [Optional] [DefaultParameterValue(-1)] int MemberId, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);

        [DispId(13)]
        new void ReadValuesSingleIndex([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] int StartIndex = 0, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);

        [DispId(14)]
        new void ReadValuesSingleSequence([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] int Sequence = 0, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);

        /// <summary>
        /// Returns a RainbowArchiveInfo interface instead of filling four by-reference VARIANTs as
        /// GetInfo does.
        /// </summary>
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveInfo GetInfo2([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId);

        /// <summary>
        /// Replaces Register's COV1 and COV2 with a single COV and adds the UpdateMethod and
        /// StopWhenFull flags, both true by default.
        /// </summary>
        [DispId(16)]
        void Register2([In] [MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] bool UpdateMethod = true, [In] float COV = 0.1f, [In] int AutoStoreCycle = 0, [In] bool StopWhenFull = true);

        [DispId(17)]
        bool IsBusy();
    }

    /// <summary>
    /// Schnittstelle der Konfiguration des Archives
    /// </summary>
    [ComImport]
    [Guid("D8E1B1F9-8A68-4247-9747-2C6F7432A9DF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowArchiveConfiguration
    {
        [DispId(1)]
        bool IsBusy();

        [DispId(2)]
        int MultipleState { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        short MultipleEntries { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The VARIANT is unpacked to a plain object, so the caller must cast it to whatever type
        /// the component put in.
        /// </summary>
        [DispId(4)]
        object MultipleObjects { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(5)]
        int Percentage { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        object SingleObjects { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}
