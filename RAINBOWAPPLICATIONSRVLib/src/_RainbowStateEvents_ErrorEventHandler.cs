using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the Error event of a RAINBOWAPPLICATIONSRVLib._IRainbowStateEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowStateEvents_ErrorEventHandler([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText);
}
