/*
 * Native layout of one entry point: Id, State and a 30-byte Name.
 */
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// The struct is 36 bytes, with Id at offset 0, State at 4 and Name at 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _EntryPoint
    {
        public int Id;

        public short State;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public sbyte[] Name;
    }
}
