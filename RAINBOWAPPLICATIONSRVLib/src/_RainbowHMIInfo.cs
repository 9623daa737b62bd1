/*
 * Fixed native layout of an HMI record: delays, LED bytes, display settings and 214 ushort text
 * units.
 */
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Pack = 2 leaves one padding byte at offset 19, which puts Text at offset 20 and makes the
    /// struct 448 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct _RainbowHMIInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public byte[] Delay;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Led;
        public byte Bright;
        public byte Contrast;
        public byte Timeout;
        public byte Locked;
        public byte Display;
        public byte IsNonLatin;
        public byte NewPage;
        public byte Line;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 214)]
        public ushort[] Text;
    }
}
