using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the LoadProgress event of a RAINBOWAPPLICATIONSRVLib._IRainbowLoaderEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowLoaderEvents_LoadProgressEventHandler([In] int Progress, [In] [MarshalAs(UnmanagedType.BStr)] string Kind);
}
