using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the Changed event of a RAINBOWAPPLICATIONSRVLib._IRainbowStateEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowStateEvents_ChangedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] RainbowStateInfo Info);
}
