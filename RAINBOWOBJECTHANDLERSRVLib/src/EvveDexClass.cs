/*
 * Declares a creatable COM class whose method bodies run in the native server. The runtime
 * activates the object from the GUID when the class is constructed, and forwards each extern call
 * through the interfaces the class implements. Three methods build a collection from a value
 * passed by reference as a VARIANT. The other three build the same three kinds of collection from
 * a file path passed as a BSTR.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("60AF5EA4-C636-4813-BE5B-BEEEA8B603DB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("RAINBOWOBJECTHANDLERSRVLib._IEvveDexEvents\0\0")]
    public class EvveDexClass : IEvveDex, EvveDex, _IEvveDexEvents_Event
    {
        /// <summary>
        /// ObjTypeInfo crosses by reference as a VARIANT, and the returned interface pointer is
        /// wrapped for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRainbowObjectTypeInformationCollection CreateObjectTypeInformation([In][MarshalAs(UnmanagedType.Struct)] ref object ObjTypeInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRainbowObjectTypeDescriptionCollection CreateObjectTypeDescription([In][MarshalAs(UnmanagedType.Struct)] ref object ObjTypeDesc);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRainbowObjectInstanceDataCollection CreateObjectInstanceData([In][MarshalAs(UnmanagedType.Struct)] ref object ObjInstData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRainbowObjectTypeInformationCollection ReadObjectTypeInformationFile([In][MarshalAs(UnmanagedType.BStr)] string DatabaseFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRainbowObjectTypeDescriptionCollection ReadObjectTypeDescriptionFile([In][MarshalAs(UnmanagedType.BStr)] string DatabaseFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRainbowObjectInstanceDataCollection ReadObjectInstanceDataFile([In][MarshalAs(UnmanagedType.BStr)] string DatabaseFile);
    }
}
