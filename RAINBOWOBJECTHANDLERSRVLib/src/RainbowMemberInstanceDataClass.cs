/*
 * Declares a COM class that exposes a single property, Value. Its getter and setter share dispatch
 * id 6, as the get and put of one property do, and both pass the value across as a VARIANT.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("3E9B0372-BB36-483D-B09A-9279252933C6")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RainbowMemberInstanceDataClass : IRainbowMemberInstanceData2, RainbowMemberInstanceData
    {
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Value();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Value([In][MarshalAs(UnmanagedType.Struct)] ref object Value);
    }
}
