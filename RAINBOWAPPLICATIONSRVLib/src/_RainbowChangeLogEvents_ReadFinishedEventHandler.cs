using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the ReadFinished event of a RAINBOWAPPLICATIONSRVLib._IRainbowChangeLogEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowChangeLogEvents_ReadFinishedEventHandler([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText);
}
