using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the Display event of a RAINBOWAPPLICATIONSRVLib._IRainbowHMIEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowHMIEvents_DisplayEventHandler([In] [MarshalAs(UnmanagedType.Interface)] RainbowHMIInfo Data);
}
