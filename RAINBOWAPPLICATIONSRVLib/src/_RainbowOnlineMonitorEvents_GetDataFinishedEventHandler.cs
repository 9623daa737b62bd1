using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the GetDataFinished event of a RAINBOWAPPLICATIONSRVLib._IRainbowOnlineMonitorEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowOnlineMonitorEvents_GetDataFinishedEventHandler([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText, [In] int Len, [In] ref byte Data);
}
