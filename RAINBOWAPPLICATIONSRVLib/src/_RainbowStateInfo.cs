/*
 * Same fields, types and packing as RainbowStateInfo_t, so the two share one 248-byte layout.
 */
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct _RainbowStateInfo
    {
        public short Loaded;
        public short Running;
        public int ChkSum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public sbyte[] Time;
        /// <summary>
        /// EntryPoint always has six slots, whatever value EntryPointCount holds.
        /// </summary>
        public short EntryPointCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public _EntryPoint[] EntryPoint;
    }
}
