/*
 * Declares two enums and RainbowCOVClass, whose methods and events are all extern, so each call
 * goes through the runtime's COM interop to the registered COM class with this Guid and no managed
 * body runs. SetInterface takes the server as a plain IUnknown, and the Open, Register and
 * Unregister variants pass object ids and settings to it. Every method returns void and its
 * arguments are input only, so values can reach the caller only through the four events sourced
 * from _IRainbowCOVEvents.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWOBJECTHANDLERSRVLib {
	/// <summary>
	/// Members take the implicit values 0, 1 and 2 in declaration order, so inserting or reordering
	/// members changes their numbers.
	/// </summary>
	public enum RainbowCOVKeepAliveErrorType_t {
		COVKEEPALLVEERROR_NONE,
		COVKEEPALLVEERROR_SEND,
		COVKEEPALLVEERROR_DEAD,
	}
	
	/// <summary>
	/// Implicit values run from 0 to 3 in declaration order, with RCOV_VALUE2 being 3.
	/// </summary>
	public enum RainbowCOV_t {
		RCOV_VALUE,
		RCOV_FORCE,
		RCOV_NO,
		RCOV_VALUE2,
	}
	
	[ComImport]
	[Guid("29066715-7DD5-47BF-863B-76200E5E6281")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("RAINBOWOBJECTHANDLERSRVLib._IRainbowCOVEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RainbowCOVClass : IRainbowCOVMultiple, RainbowCOV, _IRainbowCOVEvents_Event {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Open();
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Close();
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Register([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In][MarshalAs(UnmanagedType.Struct)] ref object COV1, [In][MarshalAs(UnmanagedType.Struct)] ref object COV2);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Unregister([In][MarshalAs(UnmanagedType.BStr)] string ObjectId = "");
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OpenSecurity([In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RegisterSecurity([In][MarshalAs(UnmanagedType.BStr)] string ObjectId, [In][MarshalAs(UnmanagedType.Struct)] ref object COV1, [In][MarshalAs(UnmanagedType.Struct)] ref object COV2, [In] int SecLevel = 0);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OpenMultiple([In][ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE, [In] int UpdateTime = 0);

		public virtual extern event _IRainbowCOVEvents_UpdateEventHandler Update;

		public virtual extern event _IRainbowCOVEvents_KeepAliveErrorEventHandler KeepAliveError;

		public virtual extern event _IRainbowCOVEvents_KeepAliveError2EventHandler KeepAliveError2;

		public virtual extern event _IRainbowCOVEvents_UpdateMultipleEventHandler UpdateMultiple;
	}
}
