/*
 * Mirrors a native record with 4-byte packing. Group aligns to offset 4 after the 2-byte
 * ObjectType, and Name takes a fixed 20 bytes inline.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct RainbowMemberInformation_t
    {
        public ushort ObjectType;
        public int Group;
        public ushort MaxMember;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Name;
    }
}
