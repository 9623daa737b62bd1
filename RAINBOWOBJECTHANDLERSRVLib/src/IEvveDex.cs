using System;
using System.Runtime.InteropServices;

namespace RAINBOWOBJECTHANDLERSRVLib
{
	/// <summary>
	/// This interface supports the ability to translate the Rainbow XML databases into the RainbowObjectDescription,
	/// RainbowObjectInformation, RainbowObjectInstanceData. Use the collection item to get the specific object type.
	/// </summary>
	[ComImport, Guid("DDA726D5-CF48-43E7-B4E2-9242C527309D"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IEvveDex
	{
		/// <summary>
		/// Save object information in a Rainbow or RainbowPX object information class (collection).
		/// </summary>

		/// <param name="ObjTypeInfo">The class that holds system database object information.</param>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRainbowObjectTypeInformationCollection CreateObjectTypeInformation([In, MarshalAs(UnmanagedType.Struct)] ref object ObjTypeInfo);

        /// <summary>
        /// Save object description in a Rainbow or RainbowPX object description class (collection).
        /// </summary>

        /// <param name="ObjTypeDesc">The class that holds system database object description.</param>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection CreateObjectTypeDescription([In, MarshalAs(UnmanagedType.Struct)] ref object ObjTypeDesc);

        /// <summary>
        /// A method that returns an instance data class.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection CreateObjectInstanceData([In, MarshalAs(UnmanagedType.Struct)] ref object ObjInstData);
        
        /// <summary>
		/// Reads object information from the specified database file.
		/// </summary>

		/// <param name="DatabaseFile">The path to the database file.</param>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRainbowObjectTypeInformationCollection ReadObjectTypeInformationFile([In, MarshalAs(UnmanagedType.BStr)] string DatabaseFile);

        /// <summary>
        /// Reads object description from the specified database file.
        /// </summary>

        /// <param name="DatabaseFile">The path to the database file.</param>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection ReadObjectTypeDescriptionFile([In, MarshalAs(UnmanagedType.BStr)] string DatabaseFile);

        /// <summary>
        /// Reads object instance data from the specified database file.
        /// </summary>

        /// <param name="DatabaseFile">The path to the database file.</param>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObjectInstanceDataFile([In, MarshalAs(UnmanagedType.BStr)] string DatabaseFile);
	}
}
