using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the ReadStarted event of a RAINBOWAPPLICATIONSRVLib._IRainbowChangeLogEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowChangeLogEvents_ReadStartedEventHandler([In] int Number);
}
