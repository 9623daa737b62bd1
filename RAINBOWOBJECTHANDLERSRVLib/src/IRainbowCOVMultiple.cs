using System;
using System.Runtime.InteropServices;

namespace RAINBOWOBJECTHANDLERSRVLib {
	/// <summary>
	/// This interface provides services that allow the client to communicate with the UDOH object handler in User Defined
	/// Process Value mode passing information about the Object ID, a data stucture for the COV value and retreiving
	/// a data structure containing the most recent information.
	/// </summary>
	[ComImport, Guid("F882772C-0FB5-4752-A834-D45A3C53BE80"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRainbowCOVMultiple : IRainbowCOVSecurity {
		/// <summary>
		/// Initializes the COV Component if the object handler is not secure.
		/// </summary>

		/// <param name="ComSrv">Rainbow ComServer interface.</param>
		[DispId(1)]
		new void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

		/// <summary>
		/// Opens the COV interface for communication with the object handler starting with Unit System and bit 0 change detection.
		/// </summary>
		[DispId(2)]
		void Open();

		/// <summary>
		/// Closes the COV interface for communication with the object handler.
		/// </summary>
		[DispId(3)]
		void Close();

		/// <summary>
		/// Registers the specified object ID with the object handler and triggers an immediate
		/// update of the supplied COV classes.
		/// </summary>

		/// <param name="ObjectId">Absolute Rainbow database path.</param>

		/// <param name="COV1">The COV class set1.</param>

		/// <param name="COV2">The COV class set2.</param>
		[DispId(4)]
		void Register([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, MarshalAs(UnmanagedType.Struct)] ref object COV1, [In, MarshalAs(UnmanagedType.Struct)] ref object COV2);

		/// <summary>
		/// Unregisters the specified object ID with the object handler.
		/// </summary>

		/// <param name="ObjectId">Absolute database path.</param>
		[DispId(5)]
		void Unregister([In, MarshalAs(UnmanagedType.BStr)] string ObjectId = "");

		/// <summary>
		/// Subscribes to a unit system change notification service.
		/// </summary>

		/// <param name="UnitSystem">Operator desired difference in unit system that will trigger a COVID3
		/// message to all registered objects.</param>
		[DispId(7)]
        void OpenSecurity([In, ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE);

		/// <summary>
		/// Registers the specified object ID with the object handler and triggers an immediate update of the supplied
		/// COV classes. The object handler will automatically include the object security level evaluation to determine
		/// weather or not to accept the writes.
		/// </summary>

		/// <param name="ObjectId">Absolute Rainbow database path.</param>

		/// <param name="COV1">The COV class set.</param>

		/// <param name="COV2">The COV class set.</param>

		/// <param name="SecLevel">Port security level to be applied to this transation.
		/// 0 represents supervisor and 2047 represents the lowest port security level.</param>
		[DispId(8)]
		void RegisterSecurity(
			[In, MarshalAs(UnmanagedType.BStr)] string ObjectId,
			[In, MarshalAs(UnmanagedType.Struct)] ref object COV1,
			[In, MarshalAs(UnmanagedType.Struct)] ref object COV2,
			[In] int SecLevel = 0
		);

		/// <summary>
		/// Opens the COV interface with notification services opens for communication with the object handler
		/// starting with Unit System and bit 1 change detection.
		/// </summary>

		/// <param name="UnitSystem">Operator desired difference in unit system that will trigger a COVID3
		/// message to all registered objects.</param>

		/// <param name="UpdateTime">Integer number of milliseconds between receipt of updates on registered objects.
		/// 0 represents no notification services.</param>
		[DispId(9)]
        void OpenMultiple(
			[In, ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")] RainbowUnitSystemType_t UnitSystem = RainbowUnitSystemType_t.UNITSYSTEM_NONE,
			[In] int UpdateTime = 0
		);
	}
}
