using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    // Summary:
    //     Klasse RainbowStateInfoClass
    //     ProgId: RainbowStateInfo
    //     Description: Diese Klasse wird benötigt um die detailierten Informationen über
    //     den Zustand der geladenen Anwendung im Online Target lesen zu können.
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E0CCD02F-820C-4F06-9CE1-88CE9B9A8ACC")]
    public class RainbowStateInfoClass : IRainbowStateInfo, RainbowStateInfo, IRainbowStateInfoRaw
    {
        [DispId(2)]
        public extern virtual bool IsRunning { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        /// <summary>
        /// Gets the state of the entry point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [SpecialName]
        public extern virtual int get_EntryPointState([In] int Index = 0);

        /// <summary>
        /// Gets the name of the entry point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_EntryPointName([In] int Index = 0);

        /// <summary>
        /// This reads the whole state in one fixed-size struct. Only the first EntryPointCount of
        /// the 6 entry point slots hold valid data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetInfo([ComAliasName("RAINBOWAPPLICATIONSRVLib.RainbowStateInfo_t")] out RainbowStateInfo_t Info);
    }
}
