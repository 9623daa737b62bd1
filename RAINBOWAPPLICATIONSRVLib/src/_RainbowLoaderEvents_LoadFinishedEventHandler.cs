using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the LoadFinished event of a RAINBOWAPPLICATIONSRVLib._IRainbowLoaderEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowLoaderEvents_LoadFinishedEventHandler([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText, [In] [MarshalAs(UnmanagedType.BStr)] string Kind);
}
