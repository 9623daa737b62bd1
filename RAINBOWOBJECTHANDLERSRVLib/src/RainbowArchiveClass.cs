/*
 * Wraps an archive COM class whose members are all extern and forwarded by the runtime's COM
 * interop to the class with this Guid. Register and Register2 send an object id, a member and
 * storage settings to the server, and Unregister takes the same id and member keys. Only
 * GetConfiguration, GetInfo, GetInfo2 and IsBusy hand results back directly. The ReadValues
 * methods return void and take input-only arguments, so what they read can reach the caller only
 * through the five events sourced from _IRainbowArchiveEvents, and CancelReadValues is a separate
 * call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWOBJECTHANDLERSRVLib {
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("RAINBOWOBJECTHANDLERSRVLib._IRainbowArchiveEvents\0\0")]
	[Guid("054094E8-1FBD-4AE1-92B9-D4DCB11D3255")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RainbowArchiveClass : IRainbowArchive4, RainbowArchive, _IRainbowArchiveEvents_Event {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Erase();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Register([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] float COV1 = 0.1f, [In] float COV2 = 0.1f, [In] int AutoStoreCycle = 0);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Unregister([In][MarshalAs(UnmanagedType.BStr)] string ObjectId = "", [In] int MemberId = -1);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetConfiguration([In][MarshalAs(UnmanagedType.BStr)] string Separator = "|");
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesSingle([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In][Optional][DefaultParameterValue(-1)] int MemberId, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime StartTime, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime EndTime);
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValues([In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string Ids, [In][Optional][DefaultParameterValue("|")][MarshalAs(UnmanagedType.BStr)] string Separator, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime StartTime, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime EndTime);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CancelReadValues();
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValues2([In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string Ids, [In][Optional][DefaultParameterValue("|;")][MarshalAs(UnmanagedType.BStr)] string Separator, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime StartTime, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime EndTime, [In] short Granularity = 0);
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool GetInfo([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object TimeStart, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object TimeEnd, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object AutoStoreCycle, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object TotalNumberOfValues);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesSingleCount([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In][Optional][DefaultParameterValue(-1)] int MemberId, [In][Optional][DateTimeConstant(599264352000000000L)] DateTime StartTime, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesSingleIndex([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] int StartIndex = 0, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadValuesSingleSequence([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] int Sequence = 0, [In] int Count = 0, [In] short EngUnit = 0, [In] short Granularity = 0);
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RainbowArchiveInfo GetInfo2([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId);
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Register2([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId = -1, [In] bool UpdateMethod = true, [In] float COV = 0.1f, [In] int AutoStoreCycle = 0, [In] bool StopWhenFull = true);
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsBusy();

		public virtual extern event _IRainbowArchiveEvents_ReadValuesStartedEventHandler ReadValuesStarted;

		public virtual extern event _IRainbowArchiveEvents_ReadValuesProgressEventHandler ReadValuesProgress;

		public virtual extern event _IRainbowArchiveEvents_ReadValuesFinishedEventHandler ReadValuesFinished;

		public virtual extern event _IRainbowArchiveEvents_ReadValuesFinished2EventHandler ReadValuesFinished2;

		public virtual extern event _IRainbowArchiveEvents_ReadValuesProgress2EventHandler ReadValuesProgress2;
	}
}
