/*
 * Mirrors a native record with 4-byte packing. The two ushorts sit at offsets 0 and 2, the 20-byte
 * name at 4, the four ushorts from 24, and LimitMember at 32, for 36 bytes in all.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct RainbowMemberDescription_t
    {
        public ushort ObjectType;
        public ushort MemberId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] MemberName;
        public ushort DataType;
        public ushort Access;
        public ushort Static;
        public ushort COVType;
        public uint LimitMember;
    }
}
