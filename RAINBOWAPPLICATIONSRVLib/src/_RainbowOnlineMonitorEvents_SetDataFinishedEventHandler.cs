using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the SetDataFinished event of a RAINBOWAPPLICATIONSRVLib._IRainbowOnlineMonitorEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowOnlineMonitorEvents_SetDataFinishedEventHandler([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText);
}
