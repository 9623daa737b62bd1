/*
 * Wraps a COM object that exchanges raw byte blocks with a target, addressed by Epid, Offset and
 * Length, and sets entry-point and task states. Every member is extern and runs in that COM
 * object, and the two events are sourced from _IRainbowOnlineMonitorEvents.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    // Summary:
    //     class RainbowOnlineMonitorClass RainbowOnlineMonitor
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FCanCreate)]
    [Guid("8152D5AF-72ED-4DB1-9226-3B38D73162BE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_IRainbowOnlineMonitorEvents))]
    public class RainbowOnlineMonitorClass : IRainbowOnlineMonitor, RainbowOnlineMonitor, _IRainbowOnlineMonitorEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        /// <summary>
        /// Data is a reference to one byte that marks the start of the buffer, so pass the first
        /// element of an array holding at least Length bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetData([In] uint Epid, [In] uint Offset, [In] uint Length, [In] ref byte Data, [In] ushort Async = 0);

        /// <summary>
        /// GetData uses the same buffer convention as SetData, but Data is an out parameter, so the
        /// buffer is written to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetData([In] uint Epid, [In] uint Offset, [In] uint Length, out byte Data, [In] ushort Async = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetEntryPointState([In] uint Epid, [In] ushort State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetTaskState([In] uint TaskId, [In] ushort State);

        public virtual extern event _IRainbowOnlineMonitorEvents_SetDataFinishedEventHandler SetDataFinished;

        public virtual extern event _IRainbowOnlineMonitorEvents_GetDataFinishedEventHandler GetDataFinished;
    }
}
