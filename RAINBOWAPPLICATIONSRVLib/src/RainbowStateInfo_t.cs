/*
 * Fixed native layout for application state: Loaded, Running, a checksum, a 21-byte Time field and
 * six inline entry points.
 */
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// With Pack = 4, EntryPointCount sits at offset 30 and EntryPoint at offset 32, giving 248
    /// bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct RainbowStateInfo_t
    {
        public short Loaded;

        public short Running;

        public int ChkSum;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public sbyte[] Time;

        public short EntryPointCount;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public _EntryPoint[] EntryPoint;
    }
}
