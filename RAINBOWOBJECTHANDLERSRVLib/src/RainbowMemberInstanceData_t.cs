/*
 * Mirrors a native record with 8-byte packing. It carries the member's value as a VARIANT, its low
 * and high limits as doubles, and its enumeration text inline.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct RainbowMemberInstanceData_t
    {
        public ushort ObjectType;
        public uint UniqueId;
        public ushort MemberId;
        [MarshalAs(UnmanagedType.Struct)]
        public object Value;
        public double LowLimit;
        public double HighLimit;
        public short EnumType;
        /// <summary>
        /// The enumeration text takes 500 ushort elements, or 1000 bytes, inside the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public ushort[] EnumText;
        public ushort Hierarchy;
    }
}
