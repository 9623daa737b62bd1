/*
 * Wraps a second archive COM class, again with every member extern and forwarded through COM
 * interop, built around trend object ids. IsSupported and the three configuration getters return
 * results directly, the getters as interface wrappers, while SetTrendConfiguration, Erase and
 * EraseAll send changes to the server. The four ReadValues methods return void, so the data they
 * read can reach the caller only through the events sourced from _IRainbowArchiveMultipleEvents.
 * CancelReadValues and the Language property are plain calls alongside them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWOBJECTHANDLERSRVLib {
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("27323C62-2229-4694-A789-23ADA9CD3EB9")]
	[ComSourceInterfaces("RAINBOWOBJECTHANDLERSRVLib._IRainbowArchiveMultipleEvents\0\0")]
	public class RainbowArchiveMultipleClass : IRainbowArchiveMultiple, RainbowArchiveMultiple, _IRainbowArchiveMultipleEvents_Event {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsSupported();
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RainbowArchiveConfiguration GetConfiguration();
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RainbowArchiveTrendConfigurationCollection GetTrendConfiguration([In][MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RainbowArchiveTrendConfiguration GetOneTrendConfiguration([In][MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTrendConfiguration([In][MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In][MarshalAs(UnmanagedType.Struct)] ref object Objects, [In] bool StoreApproach = true, [In] bool UpdateMethod = true, [In] int Interval = 1, [In] float COV = 0.1f, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesByTime([In][MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In][MarshalAs(UnmanagedType.Struct)] ref object ObjectTypes, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime StartTime, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime EndTime, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesByTimeMultiple([In][MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime StartTime, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime EndTime, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesBySequence([In][MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In][MarshalAs(UnmanagedType.Struct)] ref object ObjectTypes, [In] int StartSequence = 0, [In] int EndSequence = 0, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesBySequenceMultiple([In][MarshalAs(UnmanagedType.Struct)] ref object TrendObjects, [In] int StartSequence = 0, [In] int EndSequence = 0, [In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CancelReadValues();
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EraseAll([In] bool Command = true, [In] bool Single = true, [In] bool Multiple = true);
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Erase([In][MarshalAs(UnmanagedType.BStr)] string TrendObjectId);

		public virtual extern event _IRainbowArchiveMultipleEvents_ReadValuesStartedEventHandler ReadValuesStarted;

		public virtual extern event _IRainbowArchiveMultipleEvents_ReadValuesProgressEventHandler ReadValuesProgress;

		public virtual extern event _IRainbowArchiveMultipleEvents_ReadValuesProgressStatusEventHandler ReadValuesProgressStatus;

		public virtual extern event _IRainbowArchiveMultipleEvents_ReadValuesFinishedEventHandler ReadValuesFinished;

		[DispId(16)]
		public virtual extern int Language { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
	}
}
